<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.Hotlist" %>
<%@ Register TagPrefix="mg" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>Hot List</title>
<script type="text/javascript" src="GridMenu.js"></script>
<style type="text/css">.ddmenulist { display:none; position:absolute; background:#fff; border:1px solid #808080 } .ddmenucommand { cursor:pointer }</style>
<script type="text/javascript">
toolbarAsMenu({ DeleteBtn: 'ddDelete' }); // the toolbar's Delete asks first, as the menu's Delete
function openddmenu(el, id) { var m = document.getElementById(id); if (m) m.style.display = m.style.display == 'block' ? 'none' : 'block'; return false; }
var emailOk = false;
function currentKey() { var f = document.forms[0]; for (var i = 0; i < f.elements.length; i++) { var e = f.elements[i]; if (e.type == 'radio' && e.checked) return e.value; } return ''; }
function openDlg(url) { return window.open('../Dialogs/' + url, '_blank', 'width=780,height=600,resizable=yes,scrollbars=yes'); }
function gridCommand(id, key, params) { var r = new XMLHttpRequest(); r.open('GET', '../MaxGrid/Server/MaxGridDataServer.aspx?gridId=tasks&command=client&commandId=' + id + '&key=' + encodeURIComponent(key) + '&params=' + (params || ''), false); r.send(null); document.forms[0].submit(); }
function withKey(msg, f) { var k = currentKey(); if (k == '') { alert(msg); return; } f(k); }
function markCompleted() { withKey(JSS_MsgCompTaskSelNone, function (k) { gridCommand('COMPLETE', k, 'false,false,true'); }); }
function reassign() { withKey(JSS_MsgAssignTaskSelNone, function (k) { openDlg('Hotlist/ReassignTask.aspx?key=' + encodeURIComponent(k)); }); }
function openTicked(url) { openTickedOf('tasks', url); }
function dialogDone(v) { document.forms[0].submit(); }
function onReassignClosed(v) { if (v == '1') gridCommand('REASSIGN', currentKey()); }
function makeCall() { withKey(JSS_MsgActionNotAllowed, function (k) { openDlg('PhoneDialer/PhoneDailer.aspx?gridID=TASKS&selectedEntryKey=' + encodeURIComponent(k)); }); }
function timeTask() { withKey(JSS_MsgActionNotAllowed, function (k) { openDlg('TimerHelper.aspx?gridID=TASKS&selKey=' + encodeURIComponent(k)); }); }
function columnSetupDlg() { openDlg('ColumnSetups.aspx?windowmode=5&colsetpreviewkey=' + encodeURIComponent(currentKey())); }
// Build list: the dialog stores the custom range ('1'), which the date range list then shows.
function buildListDialogButton() { openDlg('Hotlist/BuildHotlist.aspx'); }
function buildListDone(v) { if (v != '1') return; document.getElementsByName('tasks$tb$DateRange')[0].value = 'Custom'; document.forms[0].submit(); }
// View in address book: the grid's data server gives the chosen activity's entry, which opens in the entry dialog.
function viewInAb() { withKey(JSS_MsgActionNotAllowed, function (k) { var r = new XMLHttpRequest(); r.open('GET', '../MaxGrid/Server/MaxGridDataServer.aspx?gridId=tasks&command=extra&codeId=VIEWINABBTN&key=' + encodeURIComponent(k), false); r.send(null); var x = JSON.parse(r.responseText).extra.ExtraData; if (!x || !x[0]) alert(JSS_MsgActionNotAllowed); else openDlg('TabbedDialogs/Dialog.aspx?key=' + encodeURIComponent(x[0])); }); }
document.addEventListener('click', function (e) {
  var b = e.target.closest ? e.target.closest('button') : null;
  var handler = b && /\$cmd$/.test(b.name) && { AddBtn: function () { openDlg('Hotlist/HotlistTask.aspx?Mode=new'); }, BuildListBtn: buildListDialogButton, ViewInAbBtn: viewInAb }[b.value];
  if (handler) { e.preventDefault(); handler(); }
}, true);
</script>
</head>
<body>
<form id="Form1" runat="server">
<div class="headermenu"><% if (TopMenus != null) for (int i = 0; i < TopMenus.Count; i++) { %><span class="ddmenuhead" onclick="openddmenu(this, 'ddmenulist<%= i %>')"><%= ((Valraria.Web.UI.TopMenu)TopMenus[i]).Text %></span> <% } %></div>
<div id="ddmenulist0" class="ddmenulist">
<div id="ddAddTask" class="ddmenucommand" runat="server" onclick="openDlg('Hotlist/HotlistTask.aspx?Mode=new')"></div>
<div id="ddDelete" class="ddmenucommand" runat="server" onclick="if (confirmDelete(JSS_MsgConfrimDelTasks, JSS_MsgConfrimDelTask)) menuAction('ddDelete')"></div>
<div id="ddReassign" class="ddmenucommand" runat="server" onclick="reassign()"></div>
<div id="ddMarkCompleted" class="ddmenucommand" runat="server" onclick="markCompleted()"></div>
<div id="ddmenucmd005" class="ddmenucommand" runat="server" onclick="tickRows(true)"></div>
<div id="ddmenucmd006" class="ddmenucommand" runat="server" onclick="tickRows(false)"></div>
<div id="ddmenucmd007" class="ddmenucommand" runat="server" onclick="tickRows()"></div>
<div id="ddCarryForward" class="ddmenucommand" runat="server" onclick="menuAction('ddCarryForwardOn')"></div>
</div>
<div id="ddmenulist1" class="ddmenulist">
<div id="VIEW_COLORINGRULES" class="ddmenucommand" runat="server" onclick="openDlg('ColoringRules/ColoringRules.aspx?gridId=tasks')"></div>
<div id="VIEW_COLUMNSETUP" class="ddmenucommand" runat="server" onclick="columnSetupDlg()"></div>
</div>
<div id="ddmenulist2" class="ddmenulist">
<div id="ACTION_MAKECALL" class="ddmenucommand" runat="server" onclick="makeCall()"></div>
<div id="ACTION_RECVCALL" class="ddmenucommand" runat="server" onclick="openDlg('PhoneDialer/PhoneDailer.aspx?mode=RECEIVE')"></div>
<div id="ACTION_WRITEEMAIL" class="ddmenucommand" runat="server" onclick="if (!emailOk) alert(JSS_MsgEmailNotSetupProfile); else openTicked('EmailDialog/SendEmail.aspx?gridID=tasks&amp;entrySelection=1&amp;currentEntryKey=' + encodeURIComponent(currentKey()))"></div>
<div id="ACTION_TIMETASK" class="ddmenucommand" runat="server" onclick="timeTask()"></div>
</div>
<div id="ddmenulist3" class="ddmenulist">
<div id="PRINT_COLUMNREPORT" class="ddmenucommand" runat="server" onclick="openDlg('ColumnReport/PrintOptions.aspx?emp=1&amp;gridId=tasks')"></div>
</div>
<asp:PlaceHolder ID="ActiveXHolder" runat="server" />
<input type="hidden" id="StartDateOfFilterRange" runat="server" />
<input type="hidden" id="EndDateOfFilterRange" runat="server" />
<input type="hidden" id="hidContactSwitched" runat="server" />
<input type="hidden" id="hidCurrentSortExpression" runat="server" />
<input type="hidden" id="hidTimerStarted" runat="server" />
<input type="hidden" id="hidCurrentColSetupKey" runat="server" />
<input type="hidden" id="forAllUsers" runat="server" value="false" />
<input type="hidden" id="forAllOccurences" runat="server" value="false" />
<input type="hidden" id="hidSuppressFollowup" runat="server" />
<mg:MaxGrid2 ID="tasks" runat="server" />
<asp:Panel ID="ScriptHolder" runat="server" />
</form>
</body>
</html>
