<%@ Page Language="C#" AutoEventWireup="true" Inherits="LoginEStore.remind" %>
<!DOCTYPE html>
<html>
<head><title>Remind me</title></head>
<body>
<form id="Form1" runat="server">
<table>
  <tr><td>Last name</td><td><asp:TextBox ID="txtLastName" runat="server" /></td></tr>
  <tr><td>User ID</td><td><asp:TextBox ID="txtLoginId" runat="server" /></td></tr>
  <tr><td>E-mail address</td><td><asp:TextBox ID="txtEmailAddress" runat="server" /></td></tr>
</table>
<p><asp:Button ID="btnNext" runat="server" Text="Next" OnClick="btnNext_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" /></p>
</form>
</body>
</html>
