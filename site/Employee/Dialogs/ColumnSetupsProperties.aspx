<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.ColumnSetupProperties" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>Column Setup Properties</title><script type="text/javascript">
function window_close(r) { window.close(); }
function validateInput(n) { return true; }
function trim(s) { return s.replace(/^\s+|\s+$/g, ''); }
function checkForMinimumColumns(message) { if (document.getElementById('cbColumnList').options.length > 0) return true; alert(message); return false; }
// Another column chosen: the page posts back to show its details.
function ShowProgress(list) { document.body.style.cursor = 'wait'; list.form.submit(); }
// Everyone with full access (*) may read too: the read-access list follows the full-access list.
function controlReadAccess(readOnly) { var full = document.getElementById('fieldFullAccess'); if (full && full.value == '*') document.getElementById('fieldReadAccess').value = '*'; }
// Preview saves the column setup first: unless it is read-only, it needs a column and the user's consent, else the tab stays.
function onPreview(saveMessage, noColumnMessage, readOnly) { if (!readOnly && !(checkForMinimumColumns(noColumnMessage) && confirm(saveMessage))) window.event.preventDefault(); }
// The merge-field dialog hands back the field as the template box writes it ("[Name]"); opportunity and case setups list the entry's fields too (addab).
function callMergeFieldDlg(wm, newColumnHeader) { window.newColumnHeader = newColumnHeader; window.open('SelectMergeFieldsDlg.aspx?ownertype=' + wm + (wm == '2' || wm == '3' ? '&targ=addab' : ''), 'mergefields', 'width=420,height=520,resizable=yes'); return false; }
// A column still under its new-column header takes the field's name.
function mergeFieldChosen(v) { var h = document.getElementById('txtHeader'); document.getElementById('txtTemplate').value += v; if (h.value == window.newColumnHeader) h.value = v.replace(/^\[|\]$/g, ''); }
</script></head>
<body>
<form id="ColumnSetupsProperties" runat="server">
<div id="pageTitle" runat="server"></div>
<input type="hidden" id="hidCurrentKey" runat="server" />
<input type="hidden" id="hidSelectedValues" runat="server" />
<input type="hidden" id="hidColListDirty" runat="server" />
<asp:Panel ID="panelEdit" runat="server">
  <asp:Label ID="lblDetailView" runat="server" />
  <asp:Label ID="lblName" runat="server" />
  <asp:TextBox ID="txtName" runat="server" />
  <asp:Label ID="lblDescription" runat="server" />
  <asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" />
  <asp:Label ID="lblSecurity" runat="server" />
  <asp:RadioButtonList ID="rbSecurity" runat="server" />
  <asp:Label ID="lblFullAccess" runat="server" />
  <asp:Label ID="labelFullAccess" runat="server" />
  <asp:DropDownList ID="fieldFullAccess" runat="server" />
  <asp:Label ID="lblReadAccess" runat="server" />
  <asp:Label ID="labelReadAccess" runat="server" />
  <asp:DropDownList ID="fieldReadAccess" runat="server" />
  <asp:Table ID="Table1" runat="server" />
  <asp:Label ID="lblColumn" runat="server" />
  <asp:Button ID="btnTabEdit" runat="server" />
  <asp:Button ID="btnTabPreview" runat="server" />
  <asp:Label ID="lblDefinedCol" runat="server" />
  <asp:ImageButton ID="MoveUpButton" runat="server" />
  <asp:ImageButton ID="MoveDownButton" runat="server" />
  <asp:Table ID="Table11" runat="server" />
  <asp:ListBox ID="cbColumnList" runat="server" />
  <asp:Button ID="AddButton" runat="server" />
  <asp:Button ID="DeleteButton" runat="server" />
  <asp:Label ID="lblSelColDetails" runat="server" />
  <asp:Label ID="lblContentTemp" runat="server" />
  <asp:Button ID="MergeButton" runat="server" />
  <asp:TextBox ID="txtTemplate" runat="server" />
  <asp:Label ID="lblHeader" runat="server" />
  <asp:Label ID="lblWidth" runat="server" />
  <asp:TextBox ID="txtHeader" runat="server" />
  <asp:TextBox ID="txtWidth" runat="server" />
  <asp:Table ID="Table8" runat="server" />
  <asp:Table ID="Table7" runat="server" />
</asp:Panel>
<asp:Panel ID="panelPreview" runat="server">
  <vw:MaxGridBase ID="previewGrid" runat="server" />
  <div id="gridframe" runat="server"></div>
</asp:Panel>
<asp:Panel ID="panelMain" runat="server">
</asp:Panel>
<asp:Table ID="Table6" runat="server" />
<asp:Table ID="Table5" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
<asp:Table ID="Table2" runat="server" />
<asp:Table ID="Table9" runat="server" />
<asp:Table ID="Table4" runat="server" />
<asp:Table ID="Table3" runat="server" />
</form>
</body>
</html>
