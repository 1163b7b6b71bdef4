<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Email.PrintMessage" %>
<!DOCTYPE html>
<html>
<head><title id="pageTitle" runat="server"></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="mid" runat="server" />
<p><%= interfaceStringPrintHint %></p>
<asp:PlaceHolder ID="phMessage" runat="server" />
</form>
</body>
</html>
