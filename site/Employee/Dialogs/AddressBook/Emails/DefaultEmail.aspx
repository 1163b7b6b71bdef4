<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.AddressBook.Emails.DefaultEmail" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title>
<script type="text/javascript" src="../../Dialogs.js"></script></head>
<body>
<form id="DefaultEmailForm" runat="server">
<asp:Label ID="labelTitle" runat="server" />
<asp:RadioButtonList ID="cblEmails" runat="server"><asp:ListItem /><asp:ListItem /><asp:ListItem /></asp:RadioButtonList>
<asp:Button ID="btnOk" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
