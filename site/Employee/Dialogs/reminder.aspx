<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Dialogs_Reminder" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title id="pageTitle" runat="server"></title>
<script type="text/javascript">
function window_close() { window.close(); }
function followUpPrompt(key, count) { window.open('FollowupPrompt.aspx?key=' + encodeURIComponent(key) + '&activityCount=' + count, 'followup', 'width=420,height=260'); }
</script>
</head>
<body>
<form id="formMain" runat="server">
<input type="hidden" id="hdfCommand" runat="server" />
<input type="hidden" id="hdfCurrentUserKey" runat="server" />
<input type="hidden" id="hdfCurrentAlarmKey" runat="server" />
<input type="hidden" id="hdfSelectedAlarmKeys" runat="server" />
<asp:LinkButton ID="lnkPostBack" runat="server" />
<asp:Label ID="lblHintMsg" runat="server" />
<asp:Label ID="AlarmDialogLabel" runat="server" /> <asp:Label ID="CurrentDateTimeLabel" runat="server" />
<asp:GridView ID="gdvAlarms" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
  OnPageIndexChanging="gdvAlarms_PageIndexChanging" OnSelectedIndexChanged="gdvAlarms_SelectedIndexChanged" OnRowDataBound="gdvAlarms_RowDataBound">
<Columns>
<asp:TemplateField><ItemTemplate>
<asp:CheckBox ID="chkItemSelected" runat="server" AutoPostBack="true" OnCheckedChanged="chkItemSelected_CheckedChanged" />
<asp:HiddenField ID="hdfItemKey" runat="server" Value='<%# Eval("Key") %>' />
<asp:HiddenField ID="hdfItemConcerning" runat="server" Value='<%# Eval("Concerning") %>' />
<asp:HiddenField ID="hdfItemScheduledTime" runat="server" Value='<%# Eval("ScheduledTime") %>' />
<asp:HiddenField ID="hdfItemFinishTime" runat="server" Value='<%# Eval("FinishTime") %>' />
<asp:HiddenField ID="hdfItemTooltip" runat="server" Value='<%# Eval("AlarmTooltip") %>' />
</ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="AlarmTypeName" />
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="lnbItemText" runat="server" Text='<%# Eval("AlarmText") %>' OnClick="lnbItemText_Click" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="ScheduledTime" />
</Columns>
</asp:GridView>
<asp:Label ID="lblAlarmDetailsTitle" runat="server" /><br />
<asp:Label ID="lblConcerningTitle" runat="server" /> <asp:TextBox ID="lblConcerningText" runat="server" ReadOnly="true" /><br />
<asp:Label ID="lblScheduledFromTitle" runat="server" /> <asp:TextBox ID="lblScheduledFromText" runat="server" ReadOnly="true" />
<asp:Label ID="lblScheduledOnTitle" runat="server" /> <asp:TextBox ID="lblScheduledOnText" runat="server" ReadOnly="true" /><br />
<asp:Label ID="lblAlarmOptionsTitle" runat="server" /><br />
<asp:RadioButton ID="rdoApplySelected" runat="server" GroupName="apply" AutoPostBack="true" OnCheckedChanged="rdoApplyAllSelected_CheckedChanged" /> <asp:Label ID="lblRdoApplySelected" runat="server" />
<asp:RadioButton ID="rdoApplyAll" runat="server" GroupName="apply" AutoPostBack="true" OnCheckedChanged="rdoApplyAllSelected_CheckedChanged" /> <asp:Label ID="lblRdoApplyAll" runat="server" /><br />
<asp:Label ID="snoozePeriodLabel" runat="server" /> <asp:DropDownList ID="ddlSnoozePeriod" runat="server" />
<asp:Button ID="btnSnooze" runat="server" OnClick="btnSnooze_Click" />
<asp:Button ID="btnAlarmOff" runat="server" OnClick="btnAlarmOff_Click" />
<asp:Button ID="btnComplete" runat="server" OnClick="btnComplete_Click" />
<asp:Button ID="btnClose" runat="server" OnClick="btnClose_Click" />
</form>
</body>
</html>
