<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Calendar.RecurringDlg" %>
<!DOCTYPE html>
<html>
<head><title>Recurrence</title></head>
<body>
<form id="Form1" runat="server">
<div>Start <asp:TextBox ID="recStartDate" runat="server" /> End <asp:TextBox ID="recEndDate" runat="server" /></div>
<div>Frequency <asp:DropDownList ID="recFrequency" runat="server" AutoPostBack="true" /></div>
<asp:Panel ID="occurence_Daily" runat="server"><asp:CheckBox ID="recSkipWeekends" runat="server" Text="Skip weekends" /></asp:Panel>
<asp:Panel ID="occurence_Weekly" runat="server"><asp:DropDownList ID="recWeeklyDayNumber" runat="server" /> <asp:DropDownList ID="recWeeklyDayName" runat="server" /></asp:Panel>
<asp:Panel ID="occurence_DayOfMonth" runat="server"><asp:DropDownList ID="recDayOfMonthDayNumber" runat="server" /> <asp:DropDownList ID="recDayOfMonthDayType" runat="server" /></asp:Panel>
<asp:Panel ID="occurence_Monthly" runat="server"><asp:DropDownList ID="recMonthlyDayNumber" runat="server" /> <asp:DropDownList ID="recMonthlyDayName" runat="server" /></asp:Panel>
<asp:Panel ID="occurence_Yearly" runat="server"><asp:CheckBox ID="recMoveToNearestWeekday" runat="server" Text="Move to the nearest weekday" /></asp:Panel>
<asp:Button ID="btnOk" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
