<%@ Page Language="C#" AutoEventWireup="true" Inherits="LoginEStore.Default" %>
<!DOCTYPE html>
<html>
<head><title>Store login</title></head>
<body>
<form id="Form1" runat="server">
<p><asp:Label ID="ErrorLabel" runat="server" /></p>
<p><asp:Button ID="btnLogin" runat="server" Text="Login" OnClick="btnLogin_Click" /></p>
<p><asp:Button ID="btnCreateAccount" runat="server" Text="Create Account" OnClick="btnCreateAccount_Click" /></p>
<p><asp:Button ID="btnEdit" runat="server" Text="Edit Info" OnClick="btnEdit_Click" /></p>
<p><asp:Button ID="btnRemind" runat="server" Text="Remind me" OnClick="btnRemind_Click" /></p>
<p><asp:Button ID="btnCreateProfile" runat="server" Text="Create Profile" Visible="false" /></p>
</form>
</body>
</html>
