<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.SessionExpired" %>
<!DOCTYPE html>
<html>
<head><title><%# interfaceStringPageTitle %></title></head>
<body>
<form id="Form1" runat="server">
<p><%# interfaceStringExpire %></p>
<p><%# interfaceStringExpireLogin %></p>
<input type="button" id="LoginButton" runat="server" value="Log in" />
</form>
</body>
</html>
