<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_Preferences" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server"></title>
<script type="text/javascript">
function window_close(result) { window.returnValue = result; window.close(); }
function ChangePassword(protocol) { window.open('../TabbedDialogs/ChangeEmailPassword.aspx?protocol=' + protocol, 'chgemailpwd', 'width=420,height=300'); return false; }
// the working hours: "to" stays after "from", else the last good choice comes back
function ValidateWorkingHourSelection() {
	var from = document.getElementById('ddlWorkingHoursFrom'), to = document.getElementById('ddlWorkingHoursTo');
	if (from.selectedIndex >= to.selectedIndex) { from.selectedIndex = lastGoodSelectionWorkHourFrom; to.selectedIndex = lastGoodSelectionWorkHourTo; return false; }
	lastGoodSelectionWorkHourFrom = from.selectedIndex; lastGoodSelectionWorkHourTo = to.selectedIndex;
	return true;
}
</script></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="PreferencesScriptManager" runat="server" />
<asp:Panel ID="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %> <%= interfaceStringExpireReason %></asp:Panel>
<asp:UpdatePanel ID="PreferencesUpdatePanel" runat="server"><ContentTemplate>
<div id="divSubTabCalendar" runat="server" class="mwintb_selected"><asp:Button ID="btnSubTabCalendar" runat="server" OnClick="SwitchSubTab" /></div>
<div id="divSubTabLogging" runat="server" class="mwintb"><asp:Button ID="btnSubTabLogging" runat="server" OnClick="SwitchSubTab" /></div>
<div id="divSubTabEmail" runat="server" class="mwintb"><asp:Button ID="btnSubTabEmail" runat="server" OnClick="SwitchSubTab" /></div>
<div id="divSubTabOverview" runat="server" class="mwintb"><asp:Button ID="btnSubTabOverview" runat="server" OnClick="SwitchSubTab" /></div>
<asp:Panel ID="ContentPanel" runat="server">
<asp:MultiView ID="SubTabMultiView" runat="server" ActiveViewIndex="0">
  <asp:View ID="CalendarView" runat="server">
    <h4><asp:Label ID="pnlDefaultSettingTitle" runat="server" /></h4>
    <p><%= interfaceStringAlarmLeadTime %> <asp:TextBox ID="txtAlarmLeadTimeField" runat="server" /> <asp:DropDownList ID="ddlAlarmLeadTimeUnit" runat="server" /></p>
    <p><%= interfaceStringDefaultInterval %> <asp:DropDownList ID="ddlDefaultInterval" runat="server" /> <asp:Label ID="Label12" runat="server" /></p>
    <p><asp:CheckBox ID="cbSetAlarmOnWhenAddingAppt" runat="server" /></p>
    <p><%= interfaceStringDefaultView %> <asp:DropDownList ID="ddlDefaultView" runat="server" /></p>
    <p><%= interfaceStringFirstDayOfMonthView %> <asp:DropDownList ID="ddlFirstDayOfMonthlyView" runat="server" /></p>
    <p><asp:Label ID="Label13" runat="server" /> <%= interfaceStringWorkingHrFrom %> <asp:DropDownList ID="ddlWorkingHoursFrom" runat="server" />
       <%= interfaceStringWorkingHrTo %> <asp:DropDownList ID="ddlWorkingHoursTo" runat="server" /></p>
    <h4><asp:Label ID="pnlOptionsTitle" runat="server" /></h4>
    <asp:CheckBoxList ID="cblCalOptions" runat="server" />
    <p><asp:Label ID="lblFirstWeekOfYear" runat="server" /> <asp:DropDownList ID="ddlFirstWeekOfYear" runat="server" /></p>
    <p><asp:Label ID="lblEmailNotification" runat="server" /> <asp:DropDownList ID="ddlEmailNotification" runat="server" /></p>
    <h4><asp:Label ID="pnlAccessCalTitle" runat="server" /></h4>
    <p><%= interfaceStringFullAccess %> <asp:DropDownList ID="ddlCalFullAccess" runat="server" AutoPostBack="true" />
       <%= interfaceStringReadAccess %> <asp:DropDownList ID="ddlCalReadAccess" runat="server" /></p>
    <h4><asp:Label ID="pnlWorkDaysTitle" runat="server" /></h4>
    <asp:CheckBoxList ID="cblWorkDays" runat="server" RepeatDirection="Horizontal" />
    <h4><asp:Label ID="pnlAccessHotlistTitle" runat="server" /></h4>
    <p><%= interfaceStringFullAccess %> <asp:DropDownList ID="ddlHotlistFullAccess" runat="server" AutoPostBack="true" />
       <%= interfaceStringReadAccess %> <asp:DropDownList ID="ddlHotlistReadAccess" runat="server" /></p>
  </asp:View>
  <asp:View ID="LoggingView" runat="server">
    <asp:Table ID="loggingTbl1" runat="server"><asp:TableRow><asp:TableCell ID="TableCell4" runat="server">
      <p><asp:Label ID="Label1" runat="server" /> <asp:RadioButtonList ID="rblDoc" runat="server" RepeatDirection="Horizontal" /></p>
      <p><asp:Label ID="Label2" runat="server" /> <asp:RadioButtonList ID="rblOpp" runat="server" RepeatDirection="Horizontal" /></p>
      <p><asp:Label ID="Label3" runat="server" /> <asp:RadioButtonList ID="rblLabel" runat="server" RepeatDirection="Horizontal" /></p>
      <p><asp:Label ID="Label4" runat="server" /> <asp:RadioButtonList ID="rblEnvelope" runat="server" RepeatDirection="Horizontal" /></p>
      <p><asp:Label ID="Label5" runat="server" /> <asp:RadioButtonList ID="rblTimer" runat="server" RepeatDirection="Horizontal" /></p>
    </asp:TableCell></asp:TableRow></asp:Table>
    <asp:Table ID="loggingTbl2" runat="server"><asp:TableRow><asp:TableCell>
      <asp:Panel ID="Panel2" runat="server"><asp:Label ID="Label6" runat="server" /> <asp:RadioButtonList ID="rblScheTask" runat="server" RepeatDirection="Horizontal" />
        <asp:Label ID="Label7" runat="server" /> <asp:RadioButtonList ID="rblCompTask" runat="server" RepeatDirection="Horizontal" /></asp:Panel>
      <asp:Panel ID="Panel3" runat="server"><asp:Label ID="Label8" runat="server" /> <asp:RadioButtonList ID="rblCS" runat="server" RepeatDirection="Horizontal" /></asp:Panel>
      <asp:Panel ID="Panel4" runat="server"><asp:Label ID="Label9" runat="server" /> <asp:RadioButtonList ID="rblCamp" runat="server" RepeatDirection="Horizontal" /></asp:Panel>
    </asp:TableCell></asp:TableRow></asp:Table>
    <asp:Table ID="Table2" runat="server"><asp:TableRow><asp:TableCell>
      <asp:Panel ID="Panel1" runat="server"><asp:Label ID="Label10" runat="server" /> <asp:RadioButtonList ID="rblPhoneCall" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" />
        <asp:CheckBox ID="cbViewResultTbl" runat="server" /></asp:Panel>
      <asp:Panel ID="Panel5" runat="server"><asp:Label ID="Label11" runat="server" /> <asp:RadioButtonList ID="rblEmail" runat="server" RepeatDirection="Horizontal" /></asp:Panel>
    </asp:TableCell></asp:TableRow></asp:Table>
  </asp:View>
  <asp:View ID="EmailView" runat="server">
    <asp:Table ID="Table1" runat="server"><asp:TableRow><asp:TableCell>
      <h4><asp:Label ID="lblOptionsHeader" runat="server" /></h4>
      <asp:CheckBoxList ID="cblOptions" runat="server" />
      <asp:DropDownList ID="cbAutoSaveTime" runat="server" /> <asp:Label ID="lblMinutesIndicator" runat="server" />
    </asp:TableCell></asp:TableRow></asp:Table>
    <asp:Table ID="EmailFolderSetting" runat="server"><asp:TableRow><asp:TableCell>
      <h4><asp:Label ID="lblEmailFolderHeader" runat="server" /></h4>
      <asp:Label ID="lblWidth" runat="server" /> <asp:TextBox ID="txtWidth" runat="server" /> <asp:Label ID="lblUnit" runat="server" />
    </asp:TableCell></asp:TableRow></asp:Table>
    <asp:Table ID="IMAPTable" runat="server"><asp:TableRow><asp:TableCell>
      <h4><asp:Label ID="IMAPHeader" runat="server" /></h4>
      <asp:Label ID="IMAPUserIDLabel" runat="server" /> <asp:TextBox ID="IMAPUserID" runat="server" />
      <asp:Label ID="IMAPPasswordLabel" runat="server" /> <asp:TextBox ID="IMAPPassword" runat="server" ReadOnly="true" />
      <asp:Button ID="btnChangeIMAPPassword" runat="server" UseSubmitBehavior="false" />
    </asp:TableCell></asp:TableRow></asp:Table>
    <asp:Table ID="SMTPTable" runat="server"><asp:TableRow><asp:TableCell>
      <h4><asp:Label ID="SMTPHeader" runat="server" /></h4>
      <asp:Label ID="SMTPUserIDLabel" runat="server" /> <asp:TextBox ID="SMTPUserID" runat="server" />
      <asp:Label ID="SMTPPasswordLabel" runat="server" /> <asp:TextBox ID="SMTPPassword" runat="server" ReadOnly="true" />
      <asp:Button ID="btnChangeSMTPPassword" runat="server" UseSubmitBehavior="false" />
    </asp:TableCell></asp:TableRow></asp:Table>
    <p><asp:Button ID="btnAutoSignature" runat="server" UseSubmitBehavior="false" /></p>
  </asp:View>
  <asp:View ID="OverviewView" runat="server">
    <asp:Panel ID="Panel6" runat="server"><asp:Table ID="StartUpTable" runat="server"><asp:TableRow><asp:TableCell>
      <h4><asp:Label ID="StartUpHeaderLabel" runat="server" /></h4>
      <asp:CheckBox ID="StartUpMyWorkPage" runat="server" AutoPostBack="true" /> <asp:DropDownList ID="startUpOverPageOptions" runat="server" />
    </asp:TableCell></asp:TableRow></asp:Table></asp:Panel>
    <asp:Panel ID="Panel7" runat="server"><asp:Table ID="MyWorkDayOptionsTable" runat="server"><asp:TableRow><asp:TableCell>
      <h4><asp:Label ID="MyWorkDayOptionsLabel" runat="server" /></h4>
      <asp:CheckBox ID="ShowDashboards" runat="server" AutoPostBack="true" /><br />
      <asp:CheckBox ID="ShowActivities" runat="server" AutoPostBack="true" /><br />
      <asp:CheckBox ID="ShowAnnouncements" runat="server" AutoPostBack="true" />
    </asp:TableCell></asp:TableRow></asp:Table></asp:Panel>
  </asp:View>
</asp:MultiView>
</asp:Panel>
</ContentTemplate></asp:UpdatePanel>
<asp:Panel ID="ButtonPanel" runat="server"><asp:Button ID="btnOk" runat="server" /> <asp:Button ID="btnCancel" runat="server" UseSubmitBehavior="false" /></asp:Panel>
</form>
</body>
</html>
