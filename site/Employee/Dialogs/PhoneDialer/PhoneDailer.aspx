<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_PhoneDailer_PhoneTimer" %>
<%@ Register TagPrefix="ks" Namespace="Karamasoft.WebControls.UltimateSpell" Assembly="Karamasoft.WebControls" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title id="pageTitle" runat="server">Phone Call</title>
<script type="text/javascript">
var started = new Date(), pausedAt = null, paused = 0, bPersonalTask = false, showSaveResult = false;
function el(id) { return document.getElementById(id); }
function duration() { var ms = (pausedAt || new Date()) - started - paused, s = Math.floor(ms / 1000); return Math.floor(s / 3600) + ':' + ('0' + Math.floor(s / 60) % 60).slice(-2) + ':' + ('0' + s % 60).slice(-2); }
function tick() { if (el('hidTimer')) el('hidTimer').value = duration(); document.title = duration(); }
function onHangup() { pausedAt = new Date(); tick(); }
function trackDuration() { var r = new XMLHttpRequest(); r.open('GET', 'PhoneCallChangeTrack.aspx?duration=' + encodeURIComponent(duration()), false); r.send(null); }
function resultUrl(key, visible) { return 'PhoneCallResult.aspx?key=' + key + '&duration=' + encodeURIComponent(duration()) + '&subject=' + encodeURIComponent(el('txtSubject').value) + '&name=' + encodeURIComponent(el('txtName').value) + '&selectedPhoneNumber=' + encodeURIComponent(el('hidSelectedPhoneNumber').value) + '&receive=' + el('hidReceiveMode').value + '&selectedResult=' + encodeURIComponent(el('hidSelectedResult').value) + (visible ? '' : '&visible=false'); }
function onSave(switched, showResult) { trackDuration(); showSaveResult = showResult == 'True'; if (switched == 'true') window.open('PhoneCallSaving.aspx', 'phonesave', 'width=400,height=250'); else onSaveTo('_INITENTRY'); }
function onSaveTo(key) { if (key != 'cancel') window.open(resultUrl(key, showSaveResult), 'phoneresult', 'width=420,height=360'); }
function selectPhoneResultOnly() { window.open('PhoneCallResult.aspx?selectResultOnly=true', 'phoneresult', 'width=420,height=360'); }
function onCancel(state) { if (confirm(typeof JSS_CloseWithoutSave != 'undefined' ? JSS_CloseWithoutSave : 'Close without saving?')) { el('hidSaveResponse').value = '__discard'; document.forms[0].submit(); window.close(); } }
function onSubjectChosen(s) { el('txtSubject').value = s; }
// The call went to another user or number: the note tells so and is saved as the call ends.
function onTransfer(to) { el('txtNote').value += (el('txtNote').value ? '\r\n' : '') + JSS_CallTransferFrom + ' ' + el('hidCurrentUserName').value + ': ' + to; el('hidSaveResponse').value = '__discardAfterTransfer'; document.forms[0].submit(); }
function showHotlistPrompt() { }
function onSaveInKB() { }
// A posted-back page goes on from the time the call had reached (hidTimer keeps it as h:mm:ss).
document.addEventListener('DOMContentLoaded', function () { var t = el('hidTimer').value.split(':'); if (t.length == 3) started = new Date(new Date() - ((+t[0] * 60 + +t[1]) * 60 + +t[2]) * 1000); });
setInterval(tick, 1000);
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:Panel ID="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %></asp:Panel>
<table id="mainTable" runat="server"><tr><td>
<asp:Label ID="lblSubject" runat="server" /> <asp:TextBox ID="txtSubject" runat="server" /> <asp:Button ID="btnSubject" runat="server" Text="..." OnClientClick="window.open('EditSubjectList.aspx', 'subjects', 'width=420,height=360'); return false;" /><br />
<asp:Label ID="lblName" runat="server" /> <asp:TextBox ID="txtName" runat="server" ReadOnly="true" /> <asp:Label ID="lblDoNotSolicit" runat="server" /><br />
<div id="btnSpellDiv" runat="server"><ks:UltimateSpell ID="UltimateSpell" runat="server" /></div>
<asp:Button ID="btnHangup" runat="server" />
<asp:Button ID="btnPause" runat="server" OnClientClick="if (pausedAt) { paused += new Date() - pausedAt; pausedAt = null; } else pausedAt = new Date(); return false;" />
<asp:Button ID="btnReset" runat="server" OnClientClick="started = new Date(); paused = 0; pausedAt = null; return false;" />
<asp:Button ID="btnTransfer" runat="server" OnClientClick="window.open('PhoneCallTransfer.aspx', 'phonetransfer', 'width=420,height=360'); return false;" />
<asp:Button ID="btnResult" runat="server" Visible="false" />
<asp:Button ID="btnSave" runat="server" Visible="false" />
<asp:Button ID="btnCancel" runat="server" />
</td></tr></table>
<asp:TextBox ID="txtNote" runat="server" TextMode="MultiLine" Rows="8" Columns="50" />
<input type="hidden" id="hidCurrentUserName" runat="server" />
<input type="hidden" id="hidCurrentUserKey" runat="server" />
<input type="hidden" id="hidCurrentAbEntryKey" runat="server" />
<input type="hidden" id="hidCurrentEntryKey" runat="server" />
<input type="hidden" id="hidSelectedPhoneNumber" runat="server" />
<input type="hidden" id="hidTimer" runat="server" />
<input type="hidden" id="hidContactSwitched" runat="server" />
<input type="hidden" id="hidSessionExpired" runat="server" />
<input type="hidden" id="hidSaveResponse" runat="server" />
<input type="hidden" id="hidReceiveMode" runat="server" />
<input type="hidden" id="hidSelectedResult" runat="server" />
<input type="hidden" id="hidDialogMode" runat="server" />
<input type="hidden" id="hidShowResultButton" runat="server" />
<input type="hidden" id="hidTotalPausedTime" runat="server" />
<input type="hidden" id="hidNoLogging" runat="server" />
<iframe id="switchFrame" style="display:none" src="PhoneCallSwitch.aspx?init=true&amp;switchAbEntryKey=<%= Server.UrlEncode(hidCurrentAbEntryKey.Value) %>"></iframe>
</form>
</body>
</html>
