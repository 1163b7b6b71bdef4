<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategies" %>
<!DOCTYPE html>
<html>
<head><title>Strategies</title>
<script type="text/javascript">
function showStrategyDetails(key) { window.open("Strategy/strategydetails.aspx?key=" + key, "_blank", "width=500,height=400"); return false; }
function ScheduleStrategy(key) { window.open("Strategy/ScheduledStrategy.aspx?key=" + key, "_blank", "width=500,height=400"); return false; }
function ScheduleStrategyWithoutSteps(key) { return true; }
</script>
</head>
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
