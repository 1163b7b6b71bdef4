<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.Campaigns" %>
<%@ Register TagPrefix="mg" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>Campaigns</title>
<script type="text/javascript">
function currentKey() { var f = document.forms[0]; for (var i = 0; i < f.elements.length; i++) { var e = f.elements[i]; if (e.type == 'radio' && e.checked) return e.value; } return ''; }
function openDlg(url) { window.open('../Dialogs/' + url, '_blank', 'width=780,height=600,resizable=yes,scrollbars=yes'); }
// The grid's toolbar Add opens the new campaign's dialog; Search by name the quick search on the campaign's name; Message editor a new message.
document.addEventListener('click', function (e) {
  var b = e.target.closest ? e.target.closest('button') : null;
  var handler = b && /\$cmd$/.test(b.name) && { AddBtn: function () { openDlg('TabbedDialogs/Campaign.aspx'); }, BtnSearchName: function () { openDlg('QuickSearchDlg.aspx?t=Campaign&r=1&c=Name&s=' + encodeURIComponent(b.title)); }, MessageEditorBtn: function () { openDlg('Campaign/MessageEditor.aspx?src=grid'); } }[b.value];
  if (handler) { e.preventDefault(); handler(); }
}, true);
</script></head>
<body>
<form id="Form1" runat="server">
<div id="menus">
<ul id="menuEdit">
  <li><span id="ddEditAddAutoCamp" runat="server" onclick="openDlg('TabbedDialogs/Campaign.aspx'); return false;"></span></li>
  <li><span onclick="openDlg('TabbedDialogs/Campaign.aspx?key=' + currentKey()); return false;">Open</span></li>
  <li><span id="ddDeleteCamp" runat="server" onclick="menuAction('ddDeleteCamp'); return false;"></span></li>
  <li><span id="DEFAULT_NOTE" runat="server" onclick="menuAction('DEFAULT_NOTE'); return false;"></span></li>
  <li><span id="ddmenucmd005" runat="server" onclick="menuAction('ddmenucmd005'); return false;"></span></li>
  <li><span id="ddmenucmd006" runat="server" onclick="menuAction('ddmenucmd006'); return false;"></span></li>
  <li><span id="ddmenucmd007" runat="server" onclick="menuAction('ddmenucmd007'); return false;"></span></li>
</ul>
<ul id="menuView">
  <li><span id="VIEW_COLUMNSETUP" runat="server" onclick="menuAction('VIEW_COLUMNSETUP'); return false;"></span></li>
  <li><span id="ddViewClearList" runat="server" onclick="menuAction('CLEAR_LIST'); return false;"></span></li>
</ul>
<ul id="menuSearch">
  <li><span id="ddSearchAll" runat="server" onclick="menuAction('ddSearchAll'); return false;"></span></li>
  <li><span id="ddSearchStatus" runat="server" onclick="menuAction('ddSearchStatus'); return false;"></span></li>
  <li><span id="ddSearchName" runat="server" onclick="menuAction('ddSearchName'); return false;"></span></li>
  <li><span id="ddSearchRevenue" runat="server" onclick="menuAction('ddSearchRevenue'); return false;"></span></li>
  <li><span id="ddSearchTemplate" runat="server" onclick="menuAction('ddSearchTemplate'); return false;"></span></li>
  <li><span id="ddSearchCompDate" runat="server" onclick="menuAction('ddSearchCompDate'); return false;"></span></li>
  <li><span id="ddSearchCompReason" runat="server" onclick="menuAction('ddSearchCompReason'); return false;"></span></li>
  <li><span id="ddSearchCreator" runat="server" onclick="menuAction('ddSearchCreator'); return false;"></span></li>
  <li><span id="ddSearchID" runat="server" onclick="menuAction('ddSearchID'); return false;"></span></li>
</ul>
<ul id="menuActions">
  <li><span id="ACTION_CREATEAPPT" runat="server" onclick="menuAction('ACTION_CREATEAPPT'); return false;"></span></li>
  <li><span id="ddActScheduleToDo" runat="server" onclick="menuAction('ddActScheduleToDo'); return false;"></span></li>
  <li><span id="ACTION_TIMETASK" runat="server" onclick="menuAction('ACTION_TIMETASK'); return false;"></span></li>
  <li><span id="PRINT_COLUMNREPORT" runat="server" onclick="menuAction('PRINT_COLUMNREPORT'); return false;"></span></li>
</ul>
</div>
<asp:PlaceHolder ID="ActiveXHolder" runat="server" />
<input type="hidden" id="hidCurrentSortExpression" runat="server" />
<input type="hidden" id="hidTimerStarted" runat="server" />
<input type="hidden" id="hidCurrentColSetupKey" runat="server" />
<mg:MaxGrid2 ID="campaigns" runat="server" />
<asp:Panel ID="ScriptHolder" runat="server" />
</form>
</body>
</html>
