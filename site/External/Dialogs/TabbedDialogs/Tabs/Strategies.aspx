<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategies" %>
<!DOCTYPE html>
<html>
<head><title>Strategies</title></head>
<body>
<form id="StrategiesIFrameForm" runat="server">
<div id="pageTitle" runat="server"></div>
<asp:Label ID="SelectorLabel" runat="server" />
<asp:DropDownList ID="StratsSelector" runat="server" AutoPostBack="true" />
<asp:Button ID="DetailsButton" runat="server" />
<asp:Button ID="ScheduleButton" runat="server" />
</form>
</body>
</html>
