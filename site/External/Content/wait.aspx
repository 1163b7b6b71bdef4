<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Content.Wait" %>
<!DOCTYPE html>
<html>
<head><title id="pageTitle" runat="server"></title></head>
<body>
<form id="Form1" runat="server">
<p><%= interfaceStringLoading %></p>
</form>
</body>
</html>
