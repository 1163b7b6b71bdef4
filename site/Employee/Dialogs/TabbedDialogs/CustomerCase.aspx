<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.CustomerCase" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="vwt" Namespace="Valraria.Web.UI.WindowTabs" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="vwa" Namespace="Valraria.Web.UI.ActionsFooter" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="ked" Namespace="Karamasoft.WebControls.UltimateEditor" Assembly="Karamasoft.WebControls" %>
<!DOCTYPE html>
<html>
<head><title>Case</title>
<script type="text/javascript" src="../CSCases/CSCases.js"></script>
<script type="text/javascript">
var emailOk = false;
function openDialog(url, w, h) { window.open(url, '_blank', 'width=' + w + ',height=' + h + ',resizable=yes,scrollbars=yes'); }
function BindConfirmClose() { window.onbeforeunload = function () { return 'The note is not saved.'; }; }
function UnbindConfirmClose() { }
function HideMenu(id) { document.getElementById(id).style.display = 'none'; }
// The toolbar's resolve: the case is read again once the resolve dialog has stored it.
function ResolveCaseDialog(key) { return '1' == openModalWindow_Gen('../CSCases/ResolveCase.aspx?key=' + key, 450, 600); }
function doPrinting(key) { openDialog('cs_print_view.aspx?key=' + key, 740, 540); }
// The Actions menu: an opportunity, task or appointment about the case, an e-mail to its contact, its map, calls.
function createOpp(caseKey, contactKey) { openDialog('OpportunityTabDlg.aspx?masterKey=' + caseKey, 700, 600); return false; }
function createTask(key) { openDialog('../Hotlist/HotlistTask.aspx?mode=new&key=' + key, 465, 510); return false; }
function createAppt(key, showAs) { openDialog('../Calendar/Appointment.aspx?s=Appointment&linkKey=' + key, 600, 535); return false; }
function writeEmail(key, emailParameter) {
  if (!emailOk) { alert(JSS_MsgEmailNotSetupProfile); return false; }
  openDialog('../EmailDialog/SendEmail.aspx?gridID=cases&e=' + emailParameter + '&k=' + key, 760, 600);
  return false;
}
function openDrawMapDialog(key) { openDialog('../DrawMap.aspx?selectedEntryKey=' + key, 700, 560); }
function openPhoneMakeCallFromDialog(key, gridID) { openDialog('../PhoneDialer/PhoneDailer.aspx?fromDialog=true&gridID=' + gridID + '&selectedEntryKey=' + key, 600, 500); return false; }
function openPhoneTimerFromDialog(key, gridID) { openDialog('../PhoneDialer/PhoneDailer.aspx?mode=RECEIVE&fromDialog=true&gridID=' + gridID + '&selectedEntryKey=' + key, 600, 500); return false; }
// The timer helper starts the task timer; the case dialog stays open.
function openTimerHelperDialog(gridID, key) { openDialog('../TimerHelper.aspx?gridID=' + gridID + '&selKey=' + key, 400, 300); return true; }
// The basic tab's start-up script runs through $(fn) once the page is loaded.
function $(fn) { window.addEventListener('load', fn); }
</script>
</head>
<body>
<form id="Form1" runat="server">
  <div id="pageTitle" runat="server"></div>
  <input type="hidden" id="hidDialogKey" runat="server" />
  <input type="hidden" id="hidEntryName" runat="server" />
  <asp:Panel ID="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %> <%= interfaceStringExpireReason %></asp:Panel>
  <asp:Panel ID="SavedNoteTextPanel" runat="server" Visible="false"><%= interfaceStringNoteNotSaved %> <%= interfaceStringNoteSaveHint %></asp:Panel>
  <asp:Panel ID="panelNothingSelected" runat="server" Visible="false"><%= interfaceStringUnableCreateCase %> <%= interfaceStringCreateCaseRequire %> <%= interfaceStringSelABook %></asp:Panel>
  <ked:UltimateEditor ID="UltimateEditor1" runat="server" style="display:none" />
  <asp:Panel ID="Toolbar" runat="server" CssClass="toolbar" />
  <vwt:MaxWindowTabs ID="WindowTabs" runat="server" />
  <vw:MaxTabbedDialogContent ID="Content" runat="server" />
  <vwa:MaxActionsFooter ID="ActionsFooter" runat="server" />
  <asp:Panel ID="ScriptHolder" runat="server" />
</form>
</body>
</html>
