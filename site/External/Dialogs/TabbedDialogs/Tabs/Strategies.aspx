<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategies" %>
<!DOCTYPE html>
<html>
<head><title>Strategies</title>
<script type="text/javascript">
// the chosen strategy in the tree view below (written by the page)
function setStratViewSrc(mode, key) { var f = document.getElementById("stratView"); if (f) f.src = "Strategy/strategytreeview.aspx?mode=" + mode + "&key=" + key; }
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
<iframe id="stratView" style="width:100%;height:400px"></iframe>
</form>
</body>
</html>
