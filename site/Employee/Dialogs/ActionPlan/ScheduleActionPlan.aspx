<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_ActionPlan_ScheduleActionPlan" %>
<%@ Register TagPrefix="ks" Namespace="Karamasoft.WebControls.UltimateSpell" Assembly="Karamasoft.WebControls" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title id="pageTitle" runat="server"></title>
<script type="text/javascript">
function progress(message) { document.title = message; document.body.style.cursor = 'wait'; }
function window_close(v) { window.returnValue = v; if (v && window.opener && window.opener.dialogDone) window.opener.dialogDone(v); window.close(); }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="PreferencesScriptManager" runat="server" />
<asp:PlaceHolder ID="scriptHolder" runat="server" />
<asp:Panel ID="panelExpiredSession" runat="server" Visible="false" />
<asp:UpdatePanel ID="ScheduleAPUpdatePanel" runat="server"><ContentTemplate>
<input type="hidden" id="currentActivityKey" runat="server" />
<input type="hidden" id="previousActivityKey" runat="server" />
<input type="hidden" id="openedActivityKey" runat="server" />
<input type="hidden" id="currentActivityRow" runat="server" />
<input type="hidden" id="selectedKeyToDel" runat="server" />
<input type="hidden" id="menuCommand" runat="server" />
<input type="hidden" id="hidPrevValidDate" runat="server" />
<input type="hidden" id="UpdateFlag" runat="server" />
<input type="hidden" id="OneOffActionPlanKey" runat="server" />
<asp:Label ID="lblHeader" runat="server" />
<table>
<tr><td><asp:Label ID="lblPlanTemp" runat="server" /></td><td><asp:DropDownList ID="lstPlanTemp" runat="server" AutoPostBack="true" /></td></tr>
<tr><td><asp:Label ID="lblDescription" runat="server" /></td><td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" ReadOnly="true" /></td></tr>
<tr><td><asp:Label ID="lblPlanName" runat="server" /></td><td><asp:TextBox ID="txtPlanName" runat="server" AutoPostBack="true" /> <asp:Button ID="btnSaveAs" runat="server" OnClick="btnSaveAs_Click" /></td></tr>
<tr><td><asp:Label ID="lblStartPlanOn" runat="server" /></td><td><vw:MaxDatePicker ID="txtStartPlanOn" runat="server" AutoPostBack="true" /> <asp:Button ID="btnAdvanced" runat="server" /></td></tr>
<tr id="rowPadding" runat="server"><td colspan="2"></td></tr>
<tr id="rowAdv" runat="server"><td><asp:Label ID="lblReplaceCurrUserWith" runat="server" /></td><td><asp:DropDownList ID="lstUser" runat="server" AutoPostBack="true" OnSelectedIndexChanged="lstUser_SelectedIndexChanged" /> <asp:CheckBox ID="chkSkipNonWorkDays" runat="server" AutoPostBack="true" /></td></tr>
<tr id="rowAdv1" runat="server"><td><asp:Label ID="lblDescription1" runat="server" /></td><td><asp:TextBox ID="txtDescription1" runat="server" TextMode="MultiLine" /></td></tr>
<tr id="rowDetails" runat="server"><td colspan="2"><div id="divAdv" runat="server"></div><asp:Label ID="lblAPActivity" runat="server" /> <asp:Label ID="NoRightsLabel" runat="server" />
<span id="ddAddAppointment" runat="server"></span> <span id="ddAddTask" runat="server"></span> <span id="ddModify" runat="server"></span> <span id="ddDelete" runat="server"></span></td></tr>
<tr id="rowGrid" runat="server"><td colspan="2"><div id="gridScrollController" runat="server"><asp:DataGrid ID="apActivityGrid" runat="server" /></div><asp:Label ID="lblDenote" runat="server" /></td></tr>
<tr id="rowBtn" runat="server"><td colspan="2"><div id="btnSpellDiv" runat="server"><ks:UltimateSpell ID="UltimateSpell" runat="server" /></div>
<asp:Button ID="btnMore" runat="server" OnClientClick="return false;" />
<asp:Button ID="btnOk" runat="server" OnClick="btnOkClick" />
<asp:Button ID="btnCancel" runat="server" />
<asp:Button ID="SelectActivityButton" runat="server" OnClick="SelectActivityButton_Click" style="display:none" /></td></tr>
</table>
</ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
