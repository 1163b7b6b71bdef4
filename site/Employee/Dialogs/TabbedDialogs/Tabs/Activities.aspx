<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Migrated_Activities" %>
<%@ Register TagPrefix="mg" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>Activities</title>
<script type="text/javascript" src="../../../Content/GridMenu.js"></script>
<script type="text/javascript">
toolbarAsMenu({ DeleteBtn: 'ddDelete' }); // the toolbar's Delete asks first, as the menu's Delete
function post(cmd, p1, p2) { var f = document.forms[0]; f.Command.value = cmd; f.Parameter1.value = p1 || ''; f.Parameter2.value = p2 || ''; f.submit(); }
function rowKey(el) { while (el && el.tagName != 'TR') el = el.parentNode; var r = el ? el.getElementsByTagName('input') : []; for (var i = 0; i < r.length; i++) if (r[i].type == 'radio') return r[i].value; return ''; }
function doComplete(cb) { post('COMPLETETASK', rowKey(cb), cb.checked ? 'true' : 'false'); }
function refreshActivities() { post('REFRESH'); }
// Add appointment and Add task (the menu's and the grid's): the dialog of a new activity of the entry, for the user that
// the owner filter shows; the list is read again when the dialog has stored it.
function activityQuery() { var o = document.getElementsByName('ActivitiesGrid$tb$OwnerFilter')[0]; return '&forActivities=1&forUser=' + encodeURIComponent(o ? o.value : '') + '&'; }
function activityKey() { return encodeURIComponent(new URLSearchParams(location.search).get('key') || ''); }
function addTask() { window.dialogDone = refreshActivities; window.open('../../Hotlist/HotlistTask.aspx?mode=new' + activityQuery() + 'key=' + activityKey(), '_blank', 'width=560,height=520,resizable=yes,scrollbars=yes'); return false; }
function addAppt() { window.dialogDone = refreshActivities; window.open('../TabDialogFrame.aspx?TabDialog=Appointment&src=AB&s=Appointment' + activityQuery() + 'linkKey=' + activityKey(), '_blank', 'width=700,height=560,resizable=yes,scrollbars=yes'); return false; }
// Build list: the activities filter dialog; a custom range stored ('1') shows in the date filter, else ('2') the list is read again.
function buildList() { window.open('../../Hotlist/ActivitiesFilter.aspx', '_blank', 'width=320,height=340,resizable=yes'); return false; }
function buildListDone(v) { if (v == '1') document.getElementsByName('ActivitiesGrid$tb$DateFilter')[0].value = 'Custom'; if (v == '1' || v == '2') refreshActivities(); }
document.addEventListener('click', function (e) {
  var b = e.target.closest ? e.target.closest('button') : null;
  if (b && /\$cmd$/.test(b.name) && (b.value == 'AddTaskBtn' || b.value == 'AddAppointmentBtn' || b.value == 'BuildListBtn')) { e.preventDefault(); if (b.value == 'AddTaskBtn') addTask(); else if (b.value == 'BuildListBtn') buildList(); else addAppt(); }
}, true);
function $(f) { if (document.readyState == 'loading') document.addEventListener('DOMContentLoaded', f); else f(); }
function resizeGridContainer() { var g = document.getElementById('ActivitiesGrid'); if (g) g.style.width = '100%'; }
</script>
</head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<input type="hidden" id="Parameter1" runat="server" />
<input type="hidden" id="Parameter2" runat="server" />
<input type="hidden" id="Parameter3" runat="server" />
<input type="hidden" id="Parameter4" runat="server" />
<input type="hidden" id="Command" runat="server" />
<input type="hidden" id="doOpenActivitySelector" runat="server" />
<input type="hidden" id="doHideModules" runat="server" />
<input type="hidden" id="hidAPOption" runat="server" />
<input type="hidden" id="hidSuppressFollowup" runat="server" />
<input type="hidden" id="entryTypeCode" runat="server" />
<input type="hidden" id="hidNotificationSetting" runat="server" />
<div id="menus">
  <span id="ddAddAppointment" runat="server" onclick="return addAppt();"></span>
  <span id="ddAddTask" runat="server" onclick="return addTask();"></span>
  <span id="ddModify" runat="server"></span>
  <span id="ddDelete" runat="server" onclick="if (confirmDelete(JSS_MsgConfirmDelEntries, JSS_MsgConfirmDelEntry)) post('ddDelete'); return false;"></span>
</div>
<asp:PlaceHolder ID="scriptHolder" runat="server" />
<asp:Label ID="SelectorLabel" runat="server" /> <asp:DropDownList ID="ActivitiesSelector" runat="server" />
<asp:Button ID="ActivitiesSelectorButton" runat="server" style="display:none" />
<asp:Button ID="ActivitiesSelectorButtonAsync" runat="server" style="display:none" />
<asp:Button ID="DetailsButton" runat="server" style="display:none" />
<asp:Button ID="ScheduleButton" runat="server" style="display:none" />
<mg:MaxGrid2 ID="ActivitiesGrid" runat="server" />
</form>
</body>
</html>
