<%@ Page Language="C#" AutoEventWireup="true" Inherits="LoginEStore.login" %>
<!DOCTYPE html>
<html>
<head><title>Store login</title></head>
<body>
<form id="Form1" runat="server">
<table>
  <tr><td>User ID</td><td><asp:TextBox ID="txtUserId" runat="server" /></td></tr>
  <tr><td>Password</td><td><asp:TextBox ID="txtUserPwd" runat="server" TextMode="Password" /></td></tr>
  <tr><td colspan="2"><asp:CheckBox ID="cbEditUserInfo" runat="server" Text="Edit my details" /></td></tr>
</table>
<p><asp:Button ID="btnNext" runat="server" Text="Next" OnClick="btnNext_Click" /></p>
</form>
</body>
</html>
