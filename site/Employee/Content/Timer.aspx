<%@ Page Language="C#" AutoEventWireup="true" Inherits="Content_Timer" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server"></title>
<script type="text/javascript">function window_close() { window.close(); }
// The timer: its start (hidStartTime), pause (hidPauseTime) and paused total (hidTotalPausedTime) in ms and its state
// (hidDialogMode 1 running, 2 paused, 3 stopped) go with each post; hidTimer holds "hh:mm:ss <title>", the time the note is given.
var tStart = null, tPaused = null, totalPausedTime = 0;
function $(f) { if (document.readyState == 'loading') document.addEventListener('DOMContentLoaded', f); else f(); }
function el(id) { return document.getElementById(id); }
function pad(n) { return ('0' + n).slice(-2); }
function UpdateTimer() {
	if (!tStart) return;
	var s = Math.max(0, Math.floor(((tPaused || new Date()) - tStart - totalPausedTime) / 1000));
	var t = pad(Math.floor(s / 3600)) + ':' + pad(Math.floor(s / 60) % 60) + ':' + pad(s % 60) + ' ' + (typeof JSS_TimerTitle != 'undefined' ? JSS_TimerTitle : 'Timer');
	el('hidTimer').value = t; document.title = t;
}
function Start() { tStart = new Date(); tPaused = null; totalPausedTime = 0; el('hidStartTime').value = tStart.getTime(); el('hidTotalPausedTime').value = 0; el('hidDialogMode').value = '1'; UpdateTimer(); }
function onStart() { Start(); }
function onStop() { el('hidDialogMode').value = '3'; }
function pauseTimer() {
	if (tPaused) { totalPausedTime += new Date() - tPaused; tPaused = null; el('hidDialogMode').value = '1'; el('btnPause').value = typeof JSS_BtnTextPause != 'undefined' ? JSS_BtnTextPause : 'Pause'; }
	else { tPaused = new Date(); el('hidPauseTime').value = tPaused.getTime(); el('hidDialogMode').value = '2'; el('btnPause').value = typeof JSS_BtnTextResume != 'undefined' ? JSS_BtnTextResume : 'Resume'; }
	el('hidTotalPausedTime').value = totalPausedTime; UpdateTimer();
}
function resetTimer() { tStart = new Date(); totalPausedTime = 0; if (tPaused) tPaused = tStart; el('hidStartTime').value = tStart.getTime(); el('hidTotalPausedTime').value = 0; el('hidPauseTime').value = tPaused ? tPaused.getTime() : ''; UpdateTimer(); }
setInterval(function () { if (el('hidDialogMode') && el('hidDialogMode').value == '1') UpdateTimer(); }, 1000);
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Panel ID="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %></asp:Panel>
<input type="hidden" id="hidSes" runat="server" />
<input type="hidden" id="hidSessionExpired" runat="server" />
<input type="hidden" id="hidTimer" runat="server" />
<input type="hidden" id="hidDialogMode" runat="server" />
<input type="hidden" id="hidSelectedSubject" runat="server" />
<input type="hidden" id="hidStartTime" runat="server" />
<input type="hidden" id="hidPauseTime" runat="server" />
<input type="hidden" id="hidTotalPausedTime" runat="server" />
<asp:Panel ID="mainPanel" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:Label ID="lblName" runat="server" /> <asp:TextBox ID="txtName" runat="server" ReadOnly="true" /><br />
<asp:Label ID="lblSubject" runat="server" /> <asp:TextBox ID="txtSubject" runat="server" /> <asp:Button ID="btnSubject" runat="server" OnClientClick="return false;" /><br />
<asp:Button ID="btnPrev" runat="server" /> <asp:Button ID="btnNext" runat="server" />
</ContentTemplate></asp:UpdatePanel>
<asp:Button ID="btnStart" runat="server" /> <asp:Button ID="btnPause" runat="server" OnClientClick="pauseTimer(); return false;" /> <asp:Button ID="btnReset" runat="server" OnClientClick="resetTimer(); return false;" />
<asp:Button ID="btnClose" runat="server" OnClientClick="window_close(); return false;" />
</asp:Panel>
</form>
</body>
</html>
