<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_Calendar_AppointmentOptions" %>
<!DOCTYPE html>
<html>
<head><title>Appointment options</title></head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="AlarmLeadTimeLabel" runat="server" />
<asp:TextBox ID="AlarmLeadTimeText" runat="server" />
<asp:DropDownList ID="AlarmLeadTimeUnitList" runat="server" />
<asp:Label ID="ReminderLeadTimeLabel" runat="server" />
<asp:TextBox ID="ReminderLeadTimeText" runat="server" />
<asp:DropDownList ID="ReminderLeadTimeUnitList" runat="server" />
<asp:CheckBox ID="NotifyOthersCheckbox" runat="server" />
<asp:CheckBox ID="ckIncAbsInReminders" runat="server" />
<asp:CheckBox ID="PegBoardCheckbox" runat="server" />
<asp:Button ID="btnOk" runat="server" OnClick="Save" />
<asp:Button ID="btnCancel" runat="server" OnClientClick="window.close();return false;" />
</form>
</body>
</html>
