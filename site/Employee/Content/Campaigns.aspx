<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.Campaigns" %>
<%@ Register TagPrefix="mg" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>Campaigns</title>
<script type="text/javascript" src="GridMenu.js"></script>
<script type="text/javascript">
toolbarAsMenu({ DeleteBtn: 'ddDeleteCamp' }); // the toolbar's Delete asks first, as the menu's Delete
function currentKey() { var f = document.forms[0]; for (var i = 0; i < f.elements.length; i++) { var e = f.elements[i]; if (e.type == 'radio' && e.checked) return e.value; } return ''; }
function openDlg(url) { window.open('../Dialogs/' + url, '_blank', 'width=780,height=600,resizable=yes,scrollbars=yes'); }
// The grid's toolbar Add opens the new campaign's dialog; Search by name the quick search on the campaign's name; Message editor a new message.
document.addEventListener('click', function (e) {
  var b = e.target.closest ? e.target.closest('button') : null;
  var handler = b && /\$cmd$/.test(b.name) && { AddBtn: function () { openDlg('TabbedDialogs/Campaign.aspx'); }, BtnSearchName: function () { openDlg('QuickSearchDlg.aspx?t=Campaign&r=1&c=Name&s=' + encodeURIComponent(JSS_SearchByName)); }, MessageEditorBtn: function () { openDlg('Campaign/MessageEditor.aspx?src=grid'); } }[b.value];
  if (handler) { e.preventDefault(); handler(); }
}, true);
</script></head>
<body>
<form id="Form1" runat="server">
<div id="menus">
<ul id="menuEdit">
  <li><span id="ddEditAddAutoCamp" runat="server" onclick="openDlg('TabbedDialogs/Campaign.aspx'); return false;"></span></li>
  <li><span onclick="openDlg('TabbedDialogs/Campaign.aspx?key=' + currentKey()); return false;">Open</span></li>
  <li><span id="ddDeleteCamp" runat="server" onclick="if (confirmDelete(JSS_MsgConfirmDelCamps, JSS_MsgConfirmDelCamp)) menuAction('ddDeleteCamp'); return false;"></span></li>
  <li><span id="DEFAULT_NOTE" runat="server" onclick="openDlg('defaultnote.aspx?type=campaign'); return false;"></span></li>
  <li><span id="ddmenucmd005" runat="server" onclick="tickRows(true); return false;"></span></li>
  <li><span id="ddmenucmd006" runat="server" onclick="tickRows(false); return false;"></span></li>
  <li><span id="ddmenucmd007" runat="server" onclick="tickRows(); return false;"></span></li>
</ul>
<ul id="menuView">
  <li><span id="VIEW_COLUMNSETUP" runat="server" onclick="openDlg('ColumnSetups.aspx?windowmode=4&amp;colsetpreviewkey=' + encodeURIComponent(currentKey())); return false;"></span></li>
  <li><span id="ddViewClearList" runat="server" onclick="menuAction('CLEAR_LIST'); return false;"></span></li>
</ul>
<ul id="menuSearch">
  <li><span id="ddSearchAll" runat="server" onclick="openDlg('AdvSearchDlg.aspx?ownertype=Campaign'); return false;"></span></li>
  <li><span id="ddSearchStatus" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=Campaign&amp;c=Status&amp;s=' + encodeURIComponent(JSS_SearchByStatus)); return false;"></span></li>
  <li><span id="ddSearchName" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=Campaign&amp;r=1&amp;c=Name&amp;s=' + encodeURIComponent(JSS_SearchByName)); return false;"></span></li>
  <li><span id="ddSearchRevenue" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=Campaign&amp;r=1&amp;c=Revenue&amp;s=' + encodeURIComponent(JSS_SearchByRevenue)); return false;"></span></li>
  <li><span id="ddSearchTemplate" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=Campaign&amp;c=Template&amp;s=' + encodeURIComponent(JSS_SearchByTemplate)); return false;"></span></li>
  <li><span id="ddSearchCompDate" runat="server" onclick="openDlg('QuickSearchDlgDate.aspx?t=Campaign&amp;c=CompletionDate&amp;s=' + encodeURIComponent(JSS_SearchByCloseDate)); return false;"></span></li>
  <li><span id="ddSearchCompReason" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=Campaign&amp;c=Reason&amp;s=' + encodeURIComponent(JSS_SearchByCompReason)); return false;"></span></li>
  <li><span id="ddSearchCreator" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=Campaign&amp;c=Creator&amp;s=' + encodeURIComponent(JSS_SearchByCreator)); return false;"></span></li>
  <li><span id="ddSearchID" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=Campaign&amp;c=CampaignId&amp;s=' + encodeURIComponent(JSS_SearchByCampaignId)); return false;"></span></li>
</ul>
<ul id="menuActions">
  <li><span id="ACTION_CREATEAPPT" runat="server" onclick="openDlg('TabbedDialogs/TabDialogFrame.aspx?TabDialog=Appointment&amp;s=Appointment&amp;linkKey=' + encodeURIComponent(currentKey())); return false;"></span></li>
  <li><span id="ddActScheduleToDo" runat="server" onclick="openDlg('Hotlist/HotlistTask.aspx?mode=new&amp;key=' + encodeURIComponent(currentKey())); return false;"></span></li>
  <li><span id="ACTION_TIMETASK" runat="server" onclick="openDlg('TimerHelper.aspx?gridID=CAMPAIGNS&amp;selKey=' + encodeURIComponent(currentKey())); return false;"></span></li>
  <li><span id="PRINT_COLUMNREPORT" runat="server" onclick="openDlg('ColumnReport/PrintOptions.aspx?emp=1&amp;gridId=campaigns'); return false;"></span></li>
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
