<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategies" %>
<!DOCTYPE html>
<html>
<head><title>Strategies</title>
<script type="text/javascript" src="../../Dialogs.js"></script>
<script type="text/javascript">
var CurrentStrategyKey = "CurrentStrategyKey", IsScheduled = "IsScheduled";
function setStratViewSrc(mode, rights, key) { var f = document.getElementById("stratView"); if (f) f.src = "Strategy/StrategyTreeView.aspx?mode=" + mode + "&fr=" + rights + "&key=" + key; }
function showStrategyDetails(key) { window.open("Strategy/StrategyDetails.aspx?key=" + key, "_blank", "width=500,height=400"); return false; }
// The schedule dialog's OK ("1") posts the Schedule button back: the list marks the strategy scheduled and the tree turns to edit mode.
function ScheduleStrategy(key) { return openDialog("Strategy/ScheduledStrategy.aspx?key=" + key, function (v) { if (v == "1") postBack("ScheduleButton"); }); }
function ScheduleStrategyWithoutSteps(key) { return ScheduleStrategy(key); }
</script></head>
<body>
<form id="StrategiesIFrameForm" runat="server">
<asp:Label ID="SelectorLabel" runat="server" />
<asp:DropDownList ID="StratsSelector" runat="server" AutoPostBack="true" />
<asp:Button ID="DetailsButton" runat="server" />
<asp:Button ID="ScheduleButton" runat="server" />
<iframe id="stratView" style="width:100%;height:400px"></iframe>
</form>
</body>
</html>
