<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Migrated_Activities" %>
<%@ Register TagPrefix="mg" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>Activities</title>
<script type="text/javascript">
function post(cmd, p1, p2) { var f = document.forms[0]; f.Command.value = cmd; f.Parameter1.value = p1 || ''; f.Parameter2.value = p2 || ''; f.submit(); }
function rowKey(el) { while (el && el.tagName != 'TR') el = el.parentNode; var r = el ? el.getElementsByTagName('input') : []; for (var i = 0; i < r.length; i++) if (r[i].type == 'radio') return r[i].value; return ''; }
function doComplete(cb) { post('COMPLETETASK', rowKey(cb), cb.checked ? 'true' : 'false'); }
function refreshActivities() { post('REFRESH'); }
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
  <span id="ddAddAppointment" runat="server"></span>
  <span id="ddAddTask" runat="server"></span>
  <span id="ddModify" runat="server"></span>
  <span id="ddDelete" runat="server" onclick="post('ddDelete'); return false;"></span>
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
