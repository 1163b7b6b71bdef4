<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Email.IMAPLogin" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="Form1" runat="server">
<asp:TextBox ID="txtServer" runat="server" />
<asp:TextBox ID="txtUserId" runat="server" />
<asp:TextBox ID="txtPassword" runat="server" />
<asp:Table ID="Table1" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
<asp:Table runat="server"><asp:TableRow ID="serverRow" runat="server"><asp:TableCell /></asp:TableRow></asp:Table>
</form>
</body>
</html>
