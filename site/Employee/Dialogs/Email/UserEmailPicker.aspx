<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Email.UserEmailPicker" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="Form1" runat="server">
<span id="pageTitle" runat="server"></span>
<input type="hidden" id="currentKey" runat="server" />
<asp:Label ID="lblName" runat="server" />
<asp:TextBox ID="txtName" runat="server" />
<asp:CheckBox ID="ckFirstName" runat="server" />
<asp:CheckBox ID="ckLastName" runat="server" />
<asp:CheckBox ID="ckGroupName" runat="server" />
<asp:Button ID="searchButton" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
<asp:Label ID="labelForGrid" runat="server" />
<asp:DataGrid ID="contactGrid" runat="server" />
</form>
</body>
</html>
