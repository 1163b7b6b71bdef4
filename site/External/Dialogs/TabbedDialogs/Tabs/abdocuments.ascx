<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.ABDocuments" %>
<%@ Register TagPrefix="mg" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<input type="hidden" name="docSortExpr" value="" />
<div id="winTabContent" runat="server">
<asp:Panel ID="panelView" runat="server">
  <mg:MaxGrid2 ID="docsGrid" runat="server" />
  <input type="button" value="Add" onclick="tabAction(ACTION.Add)" />
  <input type="button" value="Edit" onclick="tabAction(ACTION.Edit)" />
  <input type="button" value="Download" onclick="tabAction(ACTION.Download)" />
  <script type="text/javascript">
  // A click on a document's row (not on its tick box or choice) opens it, as Edit does with the row chosen.
  document.addEventListener('click', function (e) { var r = e.target.closest ? e.target.closest('tr') : null, c = r && r.querySelector('input[type=radio][name$="docsGrid$cur"]');
    if (c && e.target.tagName != 'INPUT') { c.checked = true; tabAction(ACTION.Edit); } });
  </script>
</asp:Panel>
<asp:Panel ID="panelEdit" runat="server">
  <div><asp:Label ID="docLabel" runat="server" /></div>
  <asp:Table ID="Table2" runat="server">
    <asp:TableRow runat="server"><asp:TableCell runat="server">Name</asp:TableCell><asp:TableCell runat="server"><asp:TextBox ID="docName" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow runat="server"><asp:TableCell runat="server">Description</asp:TableCell><asp:TableCell runat="server"><asp:TextBox ID="docDesc" runat="server" TextMode="MultiLine" /></asp:TableCell></asp:TableRow>
  </asp:Table>
  <asp:Table ID="Table3" runat="server">
    <asp:TableRow runat="server"><asp:TableCell runat="server"><asp:TextBox ID="docDate" runat="server" /> <asp:TextBox ID="docTime" runat="server" /></asp:TableCell></asp:TableRow>
  </asp:Table>
  <div><asp:Label ID="UploadReplaceLabel" runat="server" /></div>
  <asp:Table ID="Table5" runat="server">
    <asp:TableRow ID="rowUpload" runat="server"><asp:TableCell runat="server"><input type="file" id="fieldAttachment" runat="server" /></asp:TableCell></asp:TableRow>
  </asp:Table>
  <asp:Table ID="Table6" runat="server">
    <asp:TableRow runat="server"><asp:TableCell runat="server"><asp:Label ID="NoteLabel" runat="server" /></asp:TableCell></asp:TableRow>
  </asp:Table>
  <asp:Table ID="Table1" runat="server"><asp:TableRow runat="server"><asp:TableCell runat="server">
    <input type="button" value="Save" onclick="tabAction(ACTION.Save)" />
    <input type="button" value="Cancel" onclick="tabAction(ACTION.Cancel)" />
  </asp:TableCell></asp:TableRow></asp:Table>
</asp:Panel>
</div>
