<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.Email" %>
<%@ Register TagPrefix="mg" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>Email</title>
<style type="text/css">.emenu span { cursor:pointer; text-decoration:underline; margin-right:8px }</style>
<script type="text/javascript" src="GridMenu.js"></script>
<script type="text/javascript">
var emailOk = false;
// The current row and the ticked rows of the message grid.
function curKey() { var r = document.querySelector('input[name="emails$cur"]:checked'); return r ? r.value : ''; }
function openDlg(url) { next = null; return window.open(new URL(url, location.href).href, '_blank', 'width=760,height=600,resizable=yes,scrollbars=yes'); }
// A dialog for the current message; its answer (dialogDone) goes on to then(answer, message's key).
var next = null;
function withKey(url, then) { var k = curKey(); if (k) { openDlg(url + encodeURIComponent(k)); next = then && function (v) { then(v, k); }; } }
function dialogDone(v) { var then = next; next = null; if (then && v && v != 'sessionexpired' && v != 'cancel' && v != 'notfound') then(v); }
// Open entry: the sender's entry (ViewEntry's answer) in the entry dialog. Save... and Save to case...: the document's
// details for the message, kept by the entry (the case) chosen. Save as address book entry...: a new entry of the kind
// chosen, filled with the sender (a company, then, as its dialog closes with the company stored, its contact).
// Create ...: the new record of the entry chosen (of no entry: personal), filled with the message's subject and text.
function openEntry(v) { openDlg('../Dialogs/TabbedDialogs/Dialog.aspx?key=' + encodeURIComponent(v)); }
function saveTo(v, k) { openDlg('../Dialogs/Email/SaveDocument.aspx?entry=' + encodeURIComponent(v) + '&key=' + encodeURIComponent(k)); }
function newEntry(v) {
  var company = v == 'Valraria.Data.CompanyAndContact';
  var w = openDlg('../Dialogs/TabbedDialogs/Dialog.aspx?fromEmail=1&entryType=' + (company ? 'Valraria.Data.Company' : v));
  var saved = '', t = company && setInterval(function () {
    if (w.closed) { clearInterval(t); if (/-./.test(saved)) openDlg('../Dialogs/TabbedDialogs/Dialog.aspx?fromEmail=1'); }
    else try { saved = w.document.getElementById('hidDialogKey').value; } catch (e) { }
  }, 500);
}
function newCase(v) { openDlg('../Dialogs/TabbedDialogs/CustomerCase.aspx?fromEmail=1&masterKey=' + encodeURIComponent(v)); }
function newAppt(v, k) { openDlg('../Dialogs/TabbedDialogs/Appointment.aspx?TabDialog=Appointment&s=Appointment&linkKey=' + encodeURIComponent(v) + '&currentEmailId=' + encodeURIComponent(k)); }
function newTask(v, k) { openDlg('../Dialogs/Hotlist/HotlistTask.aspx?mode=new&fromDialog=1&Key=' + encodeURIComponent(v) + '&currentEmailId=' + encodeURIComponent(k)); }
// A grid command of the grid data server (mark as read, flags ...) on the ticked messages, else the chosen one (sent as
// the data server takes them: selection and current), then the page again.
function gridExtra(code) {
  var k = curKey(); if (!k && !tickedKeys('emails').length) return;
  var r = new XMLHttpRequest();
  r.open('GET', '../MaxGrid/Server/MaxGridDataServer.aspx?gridId=emails&command=extra&codeId=' + code + '&current=' + encodeURIComponent(k) + '&selection=' + encodeURIComponent(tickedKeys('emails').join(',')));
  r.onload = function () { document.forms[0].submit(); }; r.send();
}
// Email delete: the grid's own Delete, on the ticked messages (else the current one).
function gridDelete() { var f = document.forms[0], c = document.createElement('input'); c.type = 'hidden'; c.name = 'emails$cmd'; c.value = 'DeleteButton'; f.appendChild(c); f.submit(); }
// The grid's toolbar Compose, Reply, Reply all, Forward, Delete, Appointment and Task act as the menu's items do.
toolbarAsMenu({ ComposeButton: 'EDIT_COMPOSE', ReplyButton: 'EDIT_REPLY', ReplyAllButton: 'EDIT_REPLYALL', ForwardButton: 'EDIT_FORWARD', DeleteButton: 'EDIT_DELETE', AppointmentButton: 'CREATE_APPT', TaskButton: 'CREATE_TASK' });
</script>
</head>
<body>
<form id="EmailForm" runat="server">
<input type="hidden" id="hidPreviewFlag" runat="server" /><input type="hidden" id="hidIsDeletedItemsSelected" runat="server" />
<input type="hidden" id="hidDeleteMessageAfterSave" runat="server" /><input type="hidden" id="hidTimerStarted" runat="server" />
<input type="hidden" id="hidPreviousShowAbEntryFilter" runat="server" /><input type="hidden" id="hidFolderColumnWidth" runat="server" />
<asp:Panel ID="panelLogin" runat="server">
  <p><asp:Label ID="lblUsage" runat="server" /><br /><asp:Label ID="lblUsage2" runat="server" /></p>
  <asp:Panel ID="panelIMAPLogin" runat="server">
    <asp:Label ID="lblServer" runat="server" /> <asp:TextBox ID="txtServer" runat="server" /><br />
    <asp:Label ID="lblUserID" runat="server" /> <asp:TextBox ID="txtUserId" runat="server" /><br />
    <asp:Label ID="lblPassword" runat="server" /> <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
  </asp:Panel>
  <asp:Panel ID="panelSMTPLogin" runat="server">
    <asp:Label ID="lblSMTPServer" runat="server" /> <asp:TextBox ID="txtSMTPServer" runat="server" /><br />
    <asp:Label ID="lblSMTPUserID" runat="server" /> <asp:TextBox ID="txtSMTPUserId" runat="server" /><br />
    <asp:Label ID="lblSMTPPassword" runat="server" /> <asp:TextBox ID="txtSMTPPassword" runat="server" TextMode="Password" />
  </asp:Panel>
  <asp:Button ID="btnLogin" runat="server" />
</asp:Panel>
<asp:Panel ID="panelMain" runat="server">
  <div class="emenu">
    <span id="EDIT_COMPOSE" runat="server" onclick="openDlg('../Dialogs/EmailDialog/SendEmail.aspx')"></span>
    <span id="EDIT_REPLY" runat="server" onclick="withKey('../Dialogs/EmailDialog/SendEmail.aspx?answer=1&m=')"></span>
    <span id="EDIT_REPLYALL" runat="server" onclick="withKey('../Dialogs/EmailDialog/SendEmail.aspx?answer=2&m=')"></span>
    <span id="EDIT_FORWARD" runat="server" onclick="withKey('../Dialogs/EmailDialog/SendEmail.aspx?answer=3&m=')"></span>
    <span id="EDIT_DELETE" runat="server" onclick="if (document.forms[0].hidIsDeletedItemsSelected.value != '1' || confirmDelete(JSS_MsgConfirmDelEmails)) gridDelete()"></span>
    <span id="EDIT_MOVETO" runat="server" onclick="withKey('../Dialogs/Email/MoveTo.aspx?key=')"></span>
    <span id="EDIT_MARKASREAD" runat="server" onclick="gridExtra('MARKASREAD')"></span>
    <span id="EDIT_MARKASUNREAD" runat="server" onclick="gridExtra('MARKASUNREAD')"></span>
    <span id="EDIT_FLAGMESSAGE" runat="server" onclick="gridExtra('FLAG')"></span>
    <span id="EDIT_FLAGCOMPLETE" runat="server" onclick="gridExtra('FLAGCOMPLETED')"></span>
    <span id="EDIT_CLEARFLAG" runat="server" onclick="gridExtra('CLEARFLAG')"></span>
    <span id="EDIT_OPENABENTRY" runat="server" onclick="withKey('../Dialogs/Email/ViewEntry.aspx?key=', openEntry)"></span>
    <span id="PRINT_MESSAGE" runat="server" onclick="withKey('../Dialogs/Email/PrintMessage.aspx?key=')"></span>
    <span id="SAVE_SELEMAILMSG" runat="server" onclick="withKey('../Dialogs/EntrySelector.aspx?type=all&key=', saveTo)"></span>
    <span id="SAVE_SELEMAILMSGTOCASE" runat="server" onclick="withKey('../Dialogs/caseselector.aspx?key=', saveTo)"></span>
    <span id="SAVE_ASNEWABENTRY" runat="server" onclick="withKey('../Dialogs/Email/SaveToABook.aspx?key=', newEntry)"></span>
    <span id="CREATE_CASE_FROM_EMAIL" runat="server" onclick="withKey('../Dialogs/EntrySelector.aspx?type=all&key=', newCase)"></span>
    <span id="CREATE_APPT" runat="server" onclick="withKey('../Dialogs/EntrySelector.aspx?type=all&key=', newAppt)"></span>
    <span id="CREATE_TASK" runat="server" onclick="withKey('../Dialogs/EntrySelector.aspx?type=all&key=', newTask)"></span>
    <span id="CREATE_PERSONALAPPT" runat="server" onclick="withKey('../Dialogs/TabbedDialogs/Appointment.aspx?TabDialog=Appointment&s=Appointment&currentEmailId=')"></span>
    <span id="CREATE_PERSONALTASK" runat="server" onclick="withKey('../Dialogs/Hotlist/HotlistTask.aspx?mode=new&currentEmailId=')"></span><span id="ACTION_TIMETASK" runat="server" onclick="openDlg('../Dialogs/TimerHelper.aspx')"></span>
    <span id="EDIT_SELECTALL" runat="server" onclick="tickRows(true)"></span><span id="EDIT_DESELECTALL" runat="server" onclick="tickRows(false)"></span><span id="EDIT_INVERTSELECTION" runat="server" onclick="tickRows()"></span>
  </div>
  <table><tr>
    <td id="folderColumn" runat="server" valign="top"><asp:TreeView ID="FolderTree" runat="server" /></td>
    <td valign="top"><mg:MaxGrid2 ID="emails" runat="server" /></td>
  </tr></table>
</asp:Panel>
</form>
</body>
</html>
