<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Campaign" %>
<%@ Register TagPrefix="vwt" Namespace="Valraria.Web.UI.WindowTabs" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="vwa" Namespace="Valraria.Web.UI.ActionsFooter" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="ked" Namespace="Karamasoft.WebControls.UltimateEditor" Assembly="Karamasoft.WebControls" %>
<!DOCTYPE html>
<html>
<head><title>Campaign</title>
<script type="text/javascript">
function openDialog(url, w, h) { window.open(url, '_blank', 'width=' + w + ',height=' + h + ',resizable=yes,scrollbars=yes'); }
function BindConfirmClose() { window.onbeforeunload = function () { return 'The note is not saved.'; }; }
function UnbindConfirmClose() { }
function doPrinting(key) { openDialog('CampaignPrintView.aspx?key=' + key, 740, 540); }
function createAppt(key, showAs) { openDialog('../Calendar/Appointment.aspx?regarding=' + key, 700, 560); return false; }
function gridField(grid, suffix) { var f = document.forms[0]; for (var i = 0; i < f.elements.length; i++) { var n = f.elements[i].name || ''; var j = n.indexOf(grid + '$'); if (j >= 0) return n.substring(0, j + grid.length) + suffix; } return null; }
function gridCurrent(grid) { var n = gridField(grid, '$cur'); var r = n ? document.getElementsByName(n) : []; for (var i = 0; i < r.length; i++) if (r[i].checked) return r[i].value; return ''; }
function gridCommand(grid, cmd) { var n = gridField(grid, '$cmd'); if (!n) return; var f = document.forms[0]; var c = document.createElement('input'); c.type = 'hidden'; c.name = n; c.value = cmd; f.appendChild(c); f.submit(); }
function showMenu(id) { document.getElementById(id).style.display = 'block'; return false; }
function OnActsTabCampMore_Click(btn) { return showMenu('menuActivities'); }
function OnSubsTabAdd_Click(btn) { return showMenu('menuSubscribers'); }
function OnSubsTabRemove_Click(btn) { return showMenu('menuSubscribers'); }
function OnTestTabAdd_Click(btn) { return showMenu('menuTesters'); }
function OnTestTabRemove_Click(btn) { return showMenu('menuTesters'); }
// A status chosen: a completing one (Completed, Abandoned, Suspended) takes its completion date, reason and comment, Completed its revenue too.
function OnStatusState_Changed() {
  var won = document.getElementById(rbStatWon).checked, done = won || document.getElementById(rbStatAbandoned).checked || document.getElementById(rbStatSuspended).checked;
  document.getElementById(txtStatRevenue).disabled = !won;
  document.getElementById(txtStatCompDate).disabled = document.getElementById(ddlStatReason).disabled = document.getElementById(txtStatComment).disabled = !done;
}
function OnCampTemplateDetail_Click(key) { openDialog('../Campaign/CampaignTemplateInfo.aspx?key=' + encodeURIComponent(key), 480, 360); return false; }
function fakePostback(cmd, params) { document.getElementById(hidFakePostbackCmd).value = cmd; document.getElementById(hidFakePostbackParams).value = params; document.forms[0].submit(); }
</script>
</head>
<body>
<form id="Form1" runat="server">
  <div id="pageTitle" runat="server"></div>
  <asp:Panel ID="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %> <%= interfaceStringExpireReason %></asp:Panel>
  <asp:Panel ID="SavedNoteTextPanel" runat="server" Visible="false"><%= interfaceStringNoteNotSaved %> <%= interfaceStringNoteSaveHint %></asp:Panel>
  <ked:UltimateEditor ID="UltimateEditor1" runat="server" style="display:none" />
  <asp:HiddenField ID="hidFakePostbackCmd" runat="server" />
  <asp:HiddenField ID="hidFakePostbackParams" runat="server" />
  <asp:Panel ID="Toolbar" runat="server" CssClass="toolbar" />
  <vwt:MaxWindowTabs ID="WindowTabs" runat="server" />
  <vw:MaxTabbedDialogContent ID="Content" runat="server" />
  <vwa:MaxActionsFooter ID="ActionsFooter" runat="server" />
  <ul id="menuSubscribers">
    <li id="ddmSubsSearchForAbs" runat="server" onclick="var k = prompt('Entry key'); if (k) fakePostback('ddmSubsSearchForAbs', k);"></li>
    <li id="ddmSubsAddFromFavList" runat="server" onclick="var k = prompt('Favorite list key'); if (k) fakePostback('ddmSubsAddFromFavList', k);"></li>
    <li id="ddmSubsRemoveSels" runat="server"></li>
    <li id="ddmSubsRemoveOnFavList" runat="server" onclick="var k = prompt('Favorite list key'); if (k) fakePostback('ddmSubsRemoveOnFavList', k);"></li>
  </ul>
  <ul id="menuTesters">
    <li id="ddmTestSearchForAbs" runat="server" onclick="var k = prompt('Entry key'); if (k) fakePostback('ddmTestSearchForAbs', k);"></li>
    <li id="ddmTestAddFromFavList" runat="server" onclick="var k = prompt('Favorite list key'); if (k) fakePostback('ddmTestAddFromFavList', k);"></li>
    <li id="ddmTestRemoveSels" runat="server"></li>
    <li id="ddmTestRemoveOnFavList" runat="server" onclick="var k = prompt('Favorite list key'); if (k) fakePostback('ddmTestRemoveOnFavList', k);"></li>
  </ul>
  <ul id="menuActivities">
    <li id="ddmActActMoreAddPrint" runat="server" onclick="openDialog('AutoCampaignActivity.aspx?Type=PRINT&amp;template=' + encodeURIComponent(document.getElementById(hidTemplateKey).value), 700, 560);"></li>
    <li id="ddmActActMoreAddFax" runat="server" onclick="openDialog('AutoCampaignActivity.aspx?Type=FAX&amp;template=' + encodeURIComponent(document.getElementById(hidTemplateKey).value), 700, 560);"></li>
    <li id="ddmActActMoreAddEmail" runat="server" onclick="openDialog('AutoCampaignActivity.aspx?Type=EMAIL&amp;template=' + encodeURIComponent(document.getElementById(hidTemplateKey).value), 700, 560);"></li>
    <li id="ddmActActMoreModify" runat="server" onclick="openDialog('AutoCampaignActivity.aspx?key=' + encodeURIComponent(gridCurrent('mgdCampActs')), 700, 560);"></li>
    <li id="ddmActActMoreDelete" runat="server"></li>
    <li id="ddmActActMoreResume" runat="server" onclick="gridCommand('mgdCampActs', 'ResumeActivity');"></li>
  </ul>
  <asp:Panel ID="ScriptHolder" runat="server" />
</form>
</body>
</html>
