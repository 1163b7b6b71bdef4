<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy.ScheduledStrategy" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>ScheduledStrategy</title>
<script type="text/javascript">
// The dialog's answer (its window.returnValue, set as it closes) goes to the dialogDone of the window that opened it.
window.addEventListener('pagehide', function () { if (window.returnValue !== undefined && window.opener && window.opener.dialogDone) window.opener.dialogDone(window.returnValue); });
// OK scheduled the strategy: the caller shows it; Close leaves it as it is.
function apply() { window.returnValue = '1'; window.close(); }
function cancel() { window.close(); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<asp:Panel ID="ScheduleForm" runat="server">
  <asp:Label ID="StrategyName" runat="server" />
  <vw:MaxDatePicker ID="StrategyStartDate" runat="server" />
</asp:Panel>
<asp:Panel ID="ThankYouPanel" runat="server">
  <asp:Label ID="ThankYouLabel" runat="server" />
</asp:Panel>
<asp:Button ID="OkButton" runat="server" OnClick="OkButton_Click" />
<asp:Button ID="CloseButton" runat="server" />
</form>
</body>
</html>
