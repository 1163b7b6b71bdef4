<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.Preferences.ChangePassword" %>
<!DOCTYPE html>
<html>
<head runat="server"><title><%= PageCaption %></title></head>
<body>
<form id="Form1" runat="server">
<h3 id="pageTitle" runat="server"><%= interfaceStringHeader %></h3>
<p><%= interfaceStringIntruction %></p>
<asp:Table ID="Table1" runat="server">
  <asp:TableRow><asp:TableCell><%= interfaceStringCurrPass %></asp:TableCell><asp:TableCell><asp:TextBox ID="txtOldPwd" runat="server" TextMode="Password" /></asp:TableCell></asp:TableRow>
  <asp:TableRow><asp:TableCell><%= interfaceStringNewPass %></asp:TableCell><asp:TableCell><asp:TextBox ID="txtNewPwd" runat="server" TextMode="Password" /></asp:TableCell></asp:TableRow>
  <asp:TableRow><asp:TableCell><%= interfaceStringConfirmNewPass %></asp:TableCell><asp:TableCell><asp:TextBox ID="txtConfirmNewPwd" runat="server" TextMode="Password" /></asp:TableCell></asp:TableRow>
</asp:Table>
<p style="color:red"><%= ErrorLine %></p>
<p><asp:Button ID="btnOK" runat="server" /> <asp:Button ID="btnCancel" runat="server" /></p>
</form>
</body>
</html>
