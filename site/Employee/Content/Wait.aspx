<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.Wait" %>
<!DOCTYPE html>
<html>
<head><title><%= interfaceStringTitle %></title></head>
<body><form id="Form1" runat="server"><p><%= interfaceStringLoading %></p></form></body>
</html>
