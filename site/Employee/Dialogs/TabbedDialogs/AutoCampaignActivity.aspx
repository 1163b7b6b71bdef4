<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_TabbedDialogs_AutoCampaignActivity" %>
<%@ Register TagPrefix="vwt" Namespace="Valraria.Web.UI.WindowTabs" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="vwa" Namespace="Valraria.Web.UI.ActionsFooter" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>Campaign activity</title>
<script type="text/javascript">
function onMoreButtonClick(b) { window.open('../Campaign/MessageLibrary.aspx', '_blank', 'width=600,height=500,resizable=yes'); return false; }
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
