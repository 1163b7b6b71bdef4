<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.PhoneList" %>
<!DOCTYPE html>
<html>
<head><title>Phone list</title></head>
<body>
<form id="Form1" runat="server">
<h3 id="pageTitle" runat="server"></h3>
<input type="hidden" id="SortExpression" runat="server" />
<asp:Table ID="Table1" runat="server" />
<asp:DataGrid ID="dgPhoneList" runat="server" />
</form>
</body>
</html>
