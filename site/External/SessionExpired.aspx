<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.SessionExpired" %>
<!DOCTYPE html>
<html>
<head><title id="pageTitle" runat="server"></title></head>
<body>
<form id="Form1" runat="server">
<p><%= interfaceStringSessionExpired %></p>
<input type="button" id="btnLogin" runat="server" />
</form>
</body>
</html>
