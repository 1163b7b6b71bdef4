<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy.StrategyDetails" %>
<!DOCTYPE html>
<html>
<head><title>StrategyDetails</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="StrategyName" runat="server" />
<asp:Label ID="StrategyDescription" runat="server" />
<asp:Label ID="StrategyCost" runat="server" />
<asp:Label ID="StrategyDuration" runat="server" />
<asp:Label ID="StrategyDurationUnit" runat="server" />
<asp:Button ID="CloseButton" runat="server" />
</form>
</body>
</html>
