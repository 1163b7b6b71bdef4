<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.UrlMerge" %>
<!DOCTYPE html>
<html>
<head><title><%# interfaceStringDialogTitle %></title></head>
<body>
<form id="Form1" runat="server"><%# interfaceStringLoginWait %></form>
</body>
</html>
