<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Dialog" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="vwt" Namespace="Valraria.Web.UI.WindowTabs" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="vwc" Namespace="Valraria.Web.UI.ContactList" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="vwa" Namespace="Valraria.Web.UI.ActionsFooter" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="ked" Namespace="Karamasoft.WebControls.UltimateEditor" Assembly="Karamasoft.WebControls" %>
<!DOCTYPE html>
<html>
<head><title>Address Book</title>
<script type="text/javascript" src="../Dialogs.js"></script>
<script type="text/javascript">
var emailOk = false;
function $(a) { if (typeof a == 'function') { window.addEventListener('load', a); return; } var els = a.charAt(0) == '#' ? [document.getElementById(a.substring(1))] : document.getElementsByClassName(a.substring(1)); var o = { attr: function (m) { for (var i = 0; i < els.length; i++) for (var k in m) if (els[i]) els[i].setAttribute(k, m[k]); return o; }, addClass: function (c) { for (var i = 0; i < els.length; i++) els[i].classList.add(c); return o; }, removeClass: function (c) { for (var i = els.length - 1; i >= 0; i--) els[i].classList.remove(c); return o; }, hide: function () { for (var i = 0; i < els.length; i++) if (els[i]) els[i].style.display = 'none'; return o; } }; els = Array.prototype.slice.call(els); return o; }
$.browser = {};
function action_createCase(key) { window.open('TabDialogFrame.aspx?TabDialog=CustomerCase&masterKey=' + key, '_blank', 'width=680,height=560,resizable=yes,scrollbars=yes'); return false; }
function action_createOpportunity(key) { window.open('OpportunityTabDlg.aspx?masterKey=' + key, '_blank', 'width=680,height=570,resizable=yes,scrollbars=yes'); return false; }
function doPrinting(key) { openDialog('ABPrintView.aspx?key=' + key, 740, 540); }
function BindConfirmClose() { window.onbeforeunload = function () { return 'The note is not saved.'; }; }
function UnbindConfirmClose() { window.onbeforeunload = null; }
// The duplicates found: the merge is offered only for a duplicate the user may change (allReadOnlies lists the others).
function enableMergeButtonForItem() {
	var merge = document.getElementById('rbDupeOptions_0');
	merge.disabled = allReadOnlies.indexOf(',' + document.getElementById('lbDuplicates').value + ',') >= 0;
	if (merge.disabled && merge.checked) document.getElementById('rbDupeOptions_1').checked = true;
}
function scheduleActionPlan(key) { window.open('../ActionPlan/ScheduleActionPlan.aspx?currentEntryKey=' + encodeURIComponent(key), '_blank', 'width=760,height=620,resizable=yes'); return false; }
</script></head>
<body>
<form id="Form1" runat="server">
  <div id="pageTitle" runat="server"></div>
  <input type="hidden" id="hidSelectedValues" runat="server" />
  <input type="hidden" id="hidDialogKey" runat="server" />
  <input type="hidden" id="hidEntryName" runat="server" />
  <asp:Panel ID="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %> <%= interfaceStringExpireReason %></asp:Panel>
  <asp:Panel ID="SavedNoteTextPanel" runat="server" Visible="false"><%= interfaceStringNoteNotSaved %> <%= interfaceStringNoteSaveHint %></asp:Panel>
  <ked:UltimateEditor ID="UltimateEditor1" runat="server" style="display:none" />
  <asp:Panel ID="Toolbar" runat="server" CssClass="toolbar" />
  <asp:Panel ID="panelDuplicateEntries" runat="server">
    <asp:Panel ID="panelDupeDecor" runat="server">
      <div><%= interfaceStringDuplicateEntry %></div>
      <asp:ListBox ID="lbDuplicates" runat="server" Rows="6" />
      <asp:PlaceHolder ID="phExtraNotes" runat="server" />
      <asp:RadioButtonList ID="rbDupeOptions" runat="server" />
      <asp:Button ID="btnDupeCheckOk" runat="server" OnClick="btnDupeCheckOk_Click" />
      <asp:Button ID="btnDupeCheckCancel" runat="server" OnClick="btnDupeCheckCancel_Click" />
    </asp:Panel>
  </asp:Panel>
  <table width="100%"><tr>
    <td valign="top" width="200"><vwc:MaxContactList ID="ContactList" runat="server" /></td>
    <td valign="top">
      <vwt:MaxWindowTabs ID="WindowTabs" runat="server" />
      <vw:MaxTabbedDialogContent ID="Content" runat="server" />
    </td>
  </tr></table>
  <vwa:MaxActionsFooter ID="ActionsFooter" runat="server" />
  <asp:Panel ID="ScriptHolder" runat="server" />
</form>
</body>
</html>
