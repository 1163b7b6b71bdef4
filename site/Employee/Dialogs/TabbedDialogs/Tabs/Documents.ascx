<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.ABDocuments" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="mg" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<script type="text/javascript">
function deleteCurrentRows() { var b = document.querySelector('button[value="DeleteBtn"]'); if (b) b.click(); }
function docGridCommand(e) {
  var b = e.target.closest ? e.target.closest('button') : null;
  if (!b || !/\$cmd$/.test(b.name)) return;
  if (b.value == 'AddBtn') { e.preventDefault(); tabAction(ACTION.Add); }
  else if (b.value == 'DownloadBtn') { e.preventDefault(); tabAction(ACTION.Download); }
}
document.addEventListener('click', docGridCommand, true);
// The document's name box takes the caret; Save keeps a description of at most max characters.
function setFocus(id) { var e = document.getElementById(id); if (e) e.focus(); }
function checkInput(max, msg) { var e = document.getElementById(docDesc); if (e && e.value.length > max) { alert(msg); return false; } return true; }
</script>
<input type="hidden" name="docSortExpr" value="" />
<div id="winTabContent" runat="server">
<asp:MultiView ID="DocsMultiView" runat="server" ActiveViewIndex="0">
<asp:View ID="panelView" runat="server">
  <mg:MaxGrid2 ID="docsGrid" runat="server" />
  <input type="button" value="Add" onclick="tabAction(ACTION.Add)" />
  <input type="button" value="Edit" onclick="tabAction(ACTION.Edit)" />
  <input type="button" value="Download" onclick="tabAction(ACTION.Download)" />
</asp:View>
<asp:View ID="panelEdit" runat="server">
  <div><asp:Label ID="docLabel" runat="server" /></div>
  <asp:Table ID="Table2" runat="server">
    <asp:TableRow runat="server"><asp:TableCell ID="tcNameAndDescription" runat="server" ColumnSpan="2" /></asp:TableRow>
    <asp:TableRow runat="server"><asp:TableCell ID="tcName" runat="server" /><asp:TableCell runat="server"><asp:TextBox ID="docName" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow runat="server"><asp:TableCell ID="tcCategory" runat="server" /><asp:TableCell runat="server"><asp:DropDownList ID="docCategory" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow runat="server"><asp:TableCell ID="tcDescription" runat="server" /><asp:TableCell runat="server"><asp:TextBox ID="docDesc" runat="server" TextMode="MultiLine" /></asp:TableCell></asp:TableRow>
  </asp:Table>
  <asp:Table ID="Table3" runat="server">
    <asp:TableRow runat="server"><asp:TableCell ID="tcProperties" runat="server" ColumnSpan="2" /></asp:TableRow>
    <asp:TableRow runat="server"><asp:TableCell ID="tcDate" runat="server" /><asp:TableCell runat="server"><vw:MaxDatePicker ID="docDate" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow runat="server"><asp:TableCell ID="tcTime" runat="server" /><asp:TableCell runat="server"><asp:TextBox ID="docTime" runat="server" /></asp:TableCell></asp:TableRow>
  </asp:Table>
  <asp:Table ID="detailSection" runat="server">
    <asp:TableRow runat="server"><asp:TableCell ID="tcDetails" runat="server" ColumnSpan="2" /></asp:TableRow>
    <asp:TableRow runat="server"><asp:TableCell ID="tcOwner" runat="server" /><asp:TableCell runat="server"><asp:DropDownList ID="docOwner" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow runat="server"><asp:TableCell ID="tcCreator" runat="server" /><asp:TableCell runat="server"><asp:TextBox ID="docCreator" runat="server" ReadOnly="true" /></asp:TableCell></asp:TableRow>
  </asp:Table>
  <div><asp:Label ID="UploadReplaceLabel" runat="server" /></div>
  <asp:Table ID="Table5" runat="server">
    <asp:TableRow runat="server"><asp:TableCell ID="tcName1" runat="server" /><asp:TableCell runat="server"><asp:FileUpload ID="fileAttachment" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow runat="server"><asp:TableCell ID="tcUploadLimit" runat="server" ColumnSpan="2" /></asp:TableRow>
  </asp:Table>
  <asp:Table ID="Table6" runat="server">
    <asp:TableRow runat="server"><asp:TableCell ID="tcName2" runat="server" /><asp:TableCell runat="server"><asp:Label ID="NoteLabel" runat="server" /></asp:TableCell></asp:TableRow>
  </asp:Table>
  <asp:Table ID="Table1" runat="server"><asp:TableRow runat="server"><asp:TableCell runat="server">
    <asp:Button ID="btnDownload" runat="server" OnClientClick="tabAction(ACTION.Download);return false;" />
    <asp:Button ID="btnSave" runat="server" OnClientClick="tabAction(ACTION.Update);return false;" />
    <asp:Button ID="btnCancel" runat="server" OnClientClick="tabAction(ACTION.Cancel);return false;" />
  </asp:TableCell></asp:TableRow></asp:Table>
</asp:View>
</asp:MultiView>
</div>
