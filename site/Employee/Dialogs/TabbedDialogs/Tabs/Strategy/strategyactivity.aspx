<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy.StrategyActivity" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="ks" Namespace="Karamasoft.WebControls.UltimateSpell" Assembly="Karamasoft.WebControls" %>
<!DOCTYPE html>
<html>
<head><title>StrategyActivity</title>
<script type="text/javascript" src="../../../Dialogs.js"></script>
<script type="text/javascript">
// The activity was just done: a follow-up task of its step is offered in the task dialog, which adds it to the step.
function askAboutFollowUp(question) {
	if (confirm(question)) location.href = "../../../Hotlist/HotlistTask.aspx?Mode=add&Key=" + encodeURIComponent(new URLSearchParams(location.search).get("key"));
	else window_close("1");
}
</script>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="currentIcon" runat="server" />
<input type="hidden" id="currentKey" runat="server" />
<input type="hidden" id="currentRoleKey" runat="server" />
<div id="Title" runat="server"></div>
<asp:TextBox ID="ActivityName" runat="server" />
<vw:MaxDatePicker ID="ActivityDate" runat="server" />
<asp:TextBox ID="ActivityTime" runat="server" />
<asp:CheckBox ID="chkSetAlarm" runat="server" />
<asp:TextBox ID="taskAlarmUnits" runat="server" />
<asp:DropDownList ID="taskAlarmUnitType" runat="server" />
<asp:Label ID="lblPriorToTask" runat="server" />
<asp:TextBox ID="ActivityText" runat="server" />
<asp:TextBox ID="ActivityEffort" runat="server" />
<asp:DropDownList ID="ActivityEffortUnit" runat="server" />
<asp:TextBox ID="ActivityCost" runat="server" />
<asp:DropDownList ID="ActivityPriority" runat="server" />
<asp:CheckBox ID="ActivityDone" runat="server" />
<asp:PlaceHolder ID="iconImages" runat="server" />
<asp:DropDownList ID="ActivityRole" runat="server" AutoPostBack="true" />
<asp:Label ID="ActivityContactLabel" runat="server" />
<asp:DropDownList ID="ActivityContact" runat="server" />
<asp:DropDownList ID="ActivityTeamMember" runat="server" />
<ks:UltimateSpell ID="UltimateSpell" runat="server" />
<div id="btnSpellDiv" runat="server"></div>
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CloseButton" runat="server" />
</form>
</body>
</html>
