<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Calendar.AskAboutGroup" %>
<!DOCTYPE html>
<html>
<head><title>Group appointment</title></head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="userName" runat="server" />
<asp:Button ID="btnJustUser" runat="server" />
<asp:Button ID="btnAllUsers" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
