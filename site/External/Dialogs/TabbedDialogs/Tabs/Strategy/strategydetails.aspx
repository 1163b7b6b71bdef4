<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy.StrategyDetails" %>
<!DOCTYPE html>
<html>
<head><title>StrategyDetails</title></head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<asp:TextBox ID="StrategyName" runat="server" />
<asp:TextBox ID="StrategyDescription" runat="server" TextMode="MultiLine" />
<asp:TextBox ID="StrategyCost" runat="server" />
<asp:TextBox ID="StrategyDuration" runat="server" />
<asp:TextBox ID="StrategyDurationUnit" runat="server" />
<asp:Button ID="CloseButton" runat="server" />
</form>
</body>
</html>
