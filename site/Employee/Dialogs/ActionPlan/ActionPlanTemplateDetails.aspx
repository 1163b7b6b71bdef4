<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_ActionPlan_ActionPlanTemplateDetails" %>
<%@ Register TagPrefix="ks" Namespace="Karamasoft.WebControls.UltimateSpell" Assembly="Karamasoft.WebControls" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title>
<script type="text/javascript">
// An activity's dialog opens in a window; when that window is closed, Modify shows the list again with the new activity chosen.
if (!window.showModalDialog) window.showModalDialog = function (url) { var w = window.open(url, '_blank', 'width=720,height=620,resizable=yes,scrollbars=yes'), t = setInterval(function () { if (w.closed) { clearInterval(t); __doPostBack('ModifyButton', ''); } }, 500); };
var taskDialogParams = 'dialogWidth:465px;dialogHeight:510px', apptDialogParams = 'dialogWidth:720px;dialogHeight:620px';
function selectCurRow() { var r = document.getElementById('ActivitiesDataGrid_row' + document.getElementById('currentActivityRow').value); if (r) r.className = 'gridRowCurrentSelected'; }
function selectEntry(key, row) { document.getElementById('currentActivityKey').value = key; document.getElementById('currentActivityRow').value = row; document.getElementById('SelectActivityButton').click(); }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" OnAsyncPostBackError="ScriptManager1_AsyncPostBackError" />
<asp:PlaceHolder ID="scriptHolder" runat="server" />
<asp:Label ID="pageTitle" runat="server" />
<asp:Panel ID="panelExpiredSession" runat="server" Visible="false" />
<asp:Panel ID="MainPanel" runat="server">
<input type="hidden" id="__currkey" runat="server" />
<input type="hidden" id="IsRequestedByChanged" runat="server" />
<input type="hidden" id="confirmationDeleteMessage" runat="server" />
<input type="hidden" id="currentActivityKey" runat="server" />
<input type="hidden" id="currentActivityRow" runat="server" />
<input type="hidden" id="currentActivityType" runat="server" />
<input type="hidden" id="currentUserKey" runat="server" />
<input type="hidden" id="previousActivityKey" runat="server" />
<asp:Label ID="TemplateNameLabel" runat="server" /> <asp:TextBox ID="TemplateName" runat="server" /><br />
<asp:Label ID="DescriptionLabel" runat="server" /> <asp:TextBox ID="Description" runat="server" TextMode="MultiLine" /><br />
<ks:UltimateSpell ID="UltimateSpell" runat="server" />
<asp:Label ID="TemplateAccessLabel" runat="server" /><br />
<asp:Label ID="FullAccessLabel" runat="server" /> <asp:DropDownList ID="FullAccess" runat="server" AutoPostBack="true" OnSelectedIndexChanged="FullAccess_SelectedIndexChanged" /><br />
<asp:Label ID="ReadAccessLabel" runat="server" /> <asp:DropDownList ID="ReadAccess" runat="server" /><br />
<asp:Label ID="TemplateActivitiesLabel" runat="server" /><br />
<asp:UpdatePanel ID="ActivitiesUpdatePanel" runat="server"><ContentTemplate>
<asp:DataGrid ID="ActivitiesDataGrid" runat="server" />
<asp:Button ID="AddButton" runat="server" OnClientClick="document.getElementById('addMenu').style.display='block'; return false;" />
<span id="addMenu" style="display:none"><span id="ddAddAppointment" runat="server" onclick="createAppt()"></span> <span id="ddAddTask" runat="server" onclick="createTask()"></span></span>
<asp:Button ID="ModifyButton" runat="server" OnClick="ModifyButton_Click" />
<asp:Button ID="DeleteButton" runat="server" OnClick="DeleteButton_Click" />
<asp:Button ID="PropertiesButton" runat="server" OnClientClick="return false;" /><br />
<asp:Label ID="ScheduleActivityLabel" runat="server" />
<asp:TextBox ID="DateOffset" runat="server" AutoPostBack="true" />
<asp:DropDownList ID="DateOffsetUnit" runat="server" AutoPostBack="true" />
<asp:DropDownList ID="DateOffsetPosition" runat="server" AutoPostBack="true" /><br />
<asp:Label ID="AssignedToLabel" runat="server" /> <asp:TextBox ID="AssignedTo" runat="server" ReadOnly="true" />
<input type="hidden" id="AssignedToHiddenValue" runat="server" />
<asp:Button ID="AssignedToButton" runat="server" Text="..." OnClick="AssignedToButton_Click" />
<asp:CheckBox ID="PersonalCheckBox" runat="server" AutoPostBack="true" /><br />
<asp:Button ID="SelectActivityButton" runat="server" OnClick="SelectActivityButton_Click" style="display:none" />
</ContentTemplate></asp:UpdatePanel>
<asp:Button ID="OKButton" runat="server" OnClick="OKButton_Click" />
<asp:Button ID="CancelButton" runat="server" OnClientClick="window.close(); return false;" />
</asp:Panel>
</form>
</body>
</html>
