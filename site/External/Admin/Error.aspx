<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Error" %>
<!DOCTYPE html>
<html>
<head><title>Error</title></head>
<body>
<form id="MxError" runat="server">
<p><asp:Label ID="lblMessage" runat="server" /></p>
<p><%= LoginPage %></p>
</form>
</body>
</html>
