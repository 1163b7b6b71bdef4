<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.ChangeEmailPassword" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="Form1" runat="server">
<asp:TextBox ID="newPassword" runat="server" />
<asp:TextBox ID="newPasswordConfirm" runat="server" />
<asp:Table ID="Table1" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
