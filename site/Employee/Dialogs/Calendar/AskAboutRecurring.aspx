<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Calendar.AskAboutRecurring" %>
<!DOCTYPE html>
<html>
<head><title>Recurring appointment</title></head>
<body>
<form id="Form1" runat="server">
<asp:Button ID="btnYes" runat="server" />
<asp:Button ID="btnNo" runat="server" />
</form>
</body>
</html>
