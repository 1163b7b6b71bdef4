<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Dashboard.Intro" %>
<!DOCTYPE html>
<html>
<head><title>Dashboard</title></head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="ErrorMessageLine" runat="server" />
</form>
</body>
</html>
