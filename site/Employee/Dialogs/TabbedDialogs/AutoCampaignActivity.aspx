<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_TabbedDialogs_AutoCampaignActivity" %>
<%@ Register TagPrefix="vwt" Namespace="Valraria.Web.UI.WindowTabs" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="vwa" Namespace="Valraria.Web.UI.ActionsFooter" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>Campaign activity</title>
<script type="text/javascript">
function onMoreButtonClick(b) { var k = document.getElementById(hdfGenMsgKey).value; window.open('../Campaign/MessageEditor.aspx?src=activity' + (k ? '&key=' + encodeURIComponent(k) : ''), 'msgeditor', 'width=700,height=560,resizable=yes'); return false; }
function setMessageBody(key) { document.getElementById(hdfGenMsgKey).value = key; document.getElementById('hidPageLoadMessage').value = ''; document.forms[0].submit(); }
window.onload = function () { var m = document.getElementById('hidPageLoadMessage'); if (m && m.value) alert(m.value); };
</script>
</head>
<body>
<form id="Form1" runat="server">
  <asp:HiddenField ID="hidFakePostbackCmd" runat="server" />
  <asp:HiddenField ID="hidFakePostbackParams" runat="server" />
  <asp:HiddenField ID="hidPageLoadMessage" runat="server" />
  <asp:Panel ID="Toolbar" runat="server" CssClass="toolbar" />
  <vwt:MaxWindowTabs ID="WindowTabs" runat="server" />
  <vw:MaxTabbedDialogContent ID="Content" runat="server" />
  <vwa:MaxActionsFooter ID="ActionsFooter" runat="server" />
</form>
</body>
</html>
