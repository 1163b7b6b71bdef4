<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.KeyIndicators" %>
<!DOCTYPE html>
<html>
<head><title>Key Indicators</title></head>
<body><form id="KeyIndicatorsForm" runat="server"><asp:PlaceHolder ID="pHolder" runat="server" /></form></body>
</html>
