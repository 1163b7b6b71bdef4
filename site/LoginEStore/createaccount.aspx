<%@ Page Language="C#" AutoEventWireup="true" Inherits="LoginEStore.createaccount" %>
<!DOCTYPE html>
<html>
<head><title>Create Account</title></head>
<body>
<form id="Form1" runat="server">
<p><asp:Label ID="lblError" runat="server" /></p>
<table>
  <tr><td>Account type</td><td><asp:DropDownList ID="ddlUserType" runat="server" /></td></tr>
  <tr><td>User ID</td><td><asp:TextBox ID="txtUserId" runat="server" /></td></tr>
  <tr><td>Password</td><td><asp:TextBox ID="txtUserPwd" runat="server" TextMode="Password" /></td></tr>
  <tr><td>Confirm password</td><td><asp:TextBox ID="txtUserPwd2" runat="server" TextMode="Password" /></td></tr>
  <tr><td>Question</td><td><asp:TextBox ID="txtQuestion" runat="server" /></td></tr>
  <tr><td>Answer</td><td><asp:TextBox ID="txtAnswer" runat="server" /></td></tr>
</table>
<p><asp:Button ID="btnNext" runat="server" Text="Next" OnClick="btnNext_Click" /></p>
</form>
</body>
</html>
