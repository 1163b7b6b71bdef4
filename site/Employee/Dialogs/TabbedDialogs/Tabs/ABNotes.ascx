<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.ABNotes" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="mg" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="ked" Namespace="Karamasoft.WebControls.UltimateEditor" Assembly="Karamasoft.WebControls" %>
<%@ Register TagPrefix="ksp" Namespace="Karamasoft.WebControls.UltimateSpell" Assembly="Karamasoft.WebControls" %>
<script type="text/javascript">
function UnbindConfirmClose() { window.onbeforeunload = null; }
function ConfirmSaveNote(hid) { document.getElementById(hid).value = confirm('Save the note?') ? 'yes' : 'no'; UnbindConfirmClose(); return true; }
function noteGridCommand(e) {
  var b = e.target.closest ? e.target.closest('button') : null;
  if (!b || !/\$cmd$/.test(b.name)) return;
  if (b.value == 'AddBtn') { e.preventDefault(); tabAction(ACTION.Add); }
}
document.addEventListener('click', noteGridCommand, true);
</script>
<input type="hidden" id="hidHtmlMode" runat="server" />
<input type="hidden" id="hidMarkImportant" runat="server" />
<input type="hidden" id="hidSaveNote" runat="server" />
<input type="hidden" id="hidEditorReadOnly" runat="server" />
<input type="hidden" id="hidInvalidDateTime" runat="server" />
<input type="hidden" name="noteSortExpr" value="" />
<div id="winTabContent" runat="server">
<asp:Panel ID="panelView" runat="server">
  <mg:MaxGrid2 ID="notesGrid" runat="server" />
  <input type="button" value="Edit" onclick="tabAction(ACTION.Edit)" />
</asp:Panel>
<asp:Panel ID="panelEdit" runat="server">
  <div>
    <asp:ImageButton ID="PreviousNoteButton" runat="server" AlternateText="&lt;" ImageUrl="~/images/prev.gif" />
    <asp:ImageButton ID="NextNoteButton" runat="server" AlternateText="&gt;" ImageUrl="~/images/next.gif" />
    <asp:Label ID="noteLabel" runat="server" />
  </div>
  <asp:Table ID="Table1" runat="server">
    <asp:TableRow ID="tableRowEditUltimate" runat="server"><asp:TableCell>
      <ked:UltimateEditor ID="UltimateEditor1" runat="server" Rows="10" Columns="70" />
      <ksp:UltimateSpell ID="UltimateSpell" runat="server" />
    </asp:TableCell></asp:TableRow>
  </asp:Table>
  <asp:Table ID="bottomRightSection" runat="server">
    <asp:TableRow runat="server">
      <asp:TableCell ID="tcProp" runat="server" />
      <asp:TableCell ID="tcDate" runat="server" /><asp:TableCell runat="server"><vw:MaxDatePicker ID="noteDate" runat="server" /></asp:TableCell>
      <asp:TableCell ID="tcTime" runat="server" /><asp:TableCell runat="server"><asp:TextBox ID="noteTime" runat="server" /></asp:TableCell>
    </asp:TableRow>
    <asp:TableRow runat="server">
      <asp:TableCell ID="tcCreator" runat="server" /><asp:TableCell runat="server"><asp:TextBox ID="noteCreator" runat="server" ReadOnly="true" /><asp:DropDownList ID="ddlCreator" runat="server" /></asp:TableCell>
      <asp:TableCell ID="tcDetails" runat="server" />
    </asp:TableRow>
    <asp:TableRow runat="server">
      <asp:TableCell ID="tcFullAccess" runat="server" /><asp:TableCell runat="server"><asp:DropDownList ID="noteOwner" runat="server" /></asp:TableCell>
      <asp:TableCell ID="tcReadAccess" runat="server" /><asp:TableCell runat="server"><asp:DropDownList ID="noteReadAccess" runat="server" /></asp:TableCell>
    </asp:TableRow>
    <asp:TableRow runat="server">
      <asp:TableCell ID="noteCategoryCell" runat="server" /><asp:TableCell runat="server"><asp:DropDownList ID="noteCategory" runat="server" /></asp:TableCell>
      <asp:TableCell ID="noteTypeCell" runat="server" /><asp:TableCell runat="server"><asp:DropDownList ID="noteType" runat="server" /></asp:TableCell>
    </asp:TableRow>
  </asp:Table>
  <asp:Table ID="TableBottomOfTab" runat="server"><asp:TableRow runat="server"><asp:TableCell runat="server">
    <asp:Button ID="btnSave" runat="server" OnClientClick="UnbindConfirmClose();tabAction(ACTION.Save);return false;" />
    <asp:Button ID="btnCancel" runat="server" OnClientClick="UnbindConfirmClose();tabAction(ACTION.Cancel);return false;" />
  </asp:TableCell></asp:TableRow></asp:Table>
</asp:Panel>
</div>
