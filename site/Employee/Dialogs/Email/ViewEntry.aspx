<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Email.ViewEntry" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title><script type="text/javascript" src="../Dialogs.js"></script></head>
<body>
<form id="Form1" runat="server">
<span id="pageTitle" runat="server"></span>
<asp:Label ID="lblMessage" runat="server" />
<asp:Button ID="OkButton" runat="server" />
</form>
</body>
</html>
