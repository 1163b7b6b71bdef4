<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.Reporter" %>
<!DOCTYPE html>
<html>
<head><title>Reporter</title></head>
<body><form id="ReporterForm" runat="server"><asp:PlaceHolder ID="pHolder" runat="server" /></form></body>
</html>
