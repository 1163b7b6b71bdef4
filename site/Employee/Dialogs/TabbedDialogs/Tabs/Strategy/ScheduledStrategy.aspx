<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy.ScheduledStrategy" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>ScheduledStrategy</title>
<script type="text/javascript" src="../../../Dialogs.js"></script>
<script type="text/javascript">
function apply() { window_close("1"); }
function cancel() { window_close(); }
</script>
</head>
<body>
<form id="Form1" runat="server">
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
