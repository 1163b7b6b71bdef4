<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Preferences.changePassword" %>
<!DOCTYPE html>
<html>
<head runat="server"><title><%# interfaceStringDialogTitle %></title>
<script type="text/javascript">function window_close() { window.close(); }</script></head>
<body>
<form id="Form1" runat="server">
<h3><%# interfaceStringInnerTitle %></h3>
<asp:Table ID="Table1" runat="server">
  <asp:TableRow><asp:TableCell><%# interfaceStringOldPswd %></asp:TableCell><asp:TableCell><asp:TextBox ID="oldPassword" runat="server" TextMode="Password" /></asp:TableCell></asp:TableRow>
  <asp:TableRow><asp:TableCell><%# interfaceStringNewPswd %></asp:TableCell><asp:TableCell><asp:TextBox ID="newPassword" runat="server" TextMode="Password" /></asp:TableCell></asp:TableRow>
  <asp:TableRow><asp:TableCell><%# interfaceStringNewPswdConfirm %></asp:TableCell><asp:TableCell><asp:TextBox ID="newPasswordConfirm" runat="server" TextMode="Password" /></asp:TableCell></asp:TableRow>
</asp:Table>
<p><asp:CheckBox ID="ChangeInAllDB" runat="server" /></p>
<p><asp:Button ID="OkButton" runat="server" /> <asp:Button ID="CancelButton" runat="server" UseSubmitBehavior="false" /></p>
</form>
</body>
</html>
