<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Logging" %>
<!DOCTYPE html>
<html>
<head>
<title></title>
</head>
<body>
<form id="Form1" runat="server">
</form>
</body>
</html>
