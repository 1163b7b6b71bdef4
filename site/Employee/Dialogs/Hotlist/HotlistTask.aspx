<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Hotlist.HotlistForm" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="ks" Namespace="Karamasoft.WebControls.UltimateSpell" Assembly="Karamasoft.WebControls" %>
<!DOCTYPE html>
<html>
<head><title>Task</title>
<script type="text/javascript" src="../ConflictCheck.js"></script>
<script type="text/javascript" src="../IntegerInput.js"></script>
<script type="text/javascript">
function $(f) { if (document.readyState == 'loading') document.addEventListener('DOMContentLoaded', f); else f(); }
function setFocus(id) { var e = document.getElementById(id); if (e) e.focus(); }
function window_close(v) { window.returnValue = v; if (v && window.opener && window.opener.dialogDone) window.opener.dialogDone(v); window.close(); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<input type="hidden" id="hidStartDate" runat="server" />
<input type="hidden" id="currentIcon" runat="server" />
<input type="hidden" id="CCRequired" runat="server" />
<input type="hidden" id="CanAskAboutConflict" runat="server" />
<input type="hidden" id="AssignedToHiddenField" runat="server" />
<input type="hidden" id="ActionPlanTaskFlag" runat="server" />
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="DateLabel" runat="server" />
<vw:MaxDatePicker ID="DateTextBox" runat="server" />
<asp:Label ID="TimeLabel" runat="server" />
<vw:MaxCombo2 ID="TimeTextBox" runat="server" />
<asp:PlaceHolder ID="ShowTaskStartTimePlaceholder" runat="server" />
<asp:Label ID="Label7" runat="server" />
<asp:Label ID="lblScheAct" runat="server" />
<asp:TextBox ID="ScheduleActivityUnitText" runat="server" />
<asp:DropDownList ID="ScheduleActivityUnitTypeList" runat="server" />
<asp:DropDownList ID="ScheduleActivityPositionList" runat="server" />
<asp:Label ID="Label9" runat="server" />
<vw:MaxCombo2 ID="ScheduleStartTimeText" runat="server" />
<asp:PlaceHolder ID="ShowSchedulingTimePlaceholder" runat="server" />
<asp:CheckBox ID="chkSetAlarm" runat="server" AutoPostBack="true" OnCheckedChanged="chkSetAlarm_CheckedChanged" />
<asp:TextBox ID="taskAlarmUnits" runat="server" />
<asp:DropDownList ID="taskAlarmUnitType" runat="server" />
<asp:Label ID="lblPriorToTask" runat="server" />
<asp:PlaceHolder ID="SetAlarmPlaceholder" runat="server" />
<asp:Label ID="Label6" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:TextBox ID="ActivityTextbox" runat="server" TextMode="MultiLine" Rows="4" Columns="50" />
<asp:Label ID="Label4" runat="server" />
<asp:DropDownList ID="PriorityCombo" runat="server" />
<asp:CheckBox ID="CompletedCheck" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:PlaceHolder ID="iconImages" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:TextBox ID="AssignedToTextBox" runat="server" />
<asp:Button ID="AssignTo" runat="server" OnClick="AssignUser" />
<asp:PlaceHolder ID="AssignedToPlaceholder" runat="server" />
<asp:CheckBox ID="PersonalTaskCheckbox" runat="server" />
<asp:RadioButtonList ID="RelatedToRadio" runat="server" />
<asp:Button ID="OpenButton" runat="server" />
<asp:Label ID="lblMandatoryFld" runat="server" />
<ks:UltimateSpell ID="UltimateSpell" runat="server" />
<div id="btnSpellDiv" runat="server"></div>
<asp:Label ID="NonModifiableLabel" runat="server" />
<asp:Button ID="btnOk" runat="server" OnClick="btnOk_Click" />
<asp:Button ID="btnCancel" runat="server" OnClick="btnCancel_Click" />
</form>
</body>
</html>
