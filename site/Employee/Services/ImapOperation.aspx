<%@ Page Language="C#" AutoEventWireup="false" Inherits="Valraria.Employee.Services.ImapOperation" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="Form1" runat="server">

</form>
</body>
</html>
