<%@ Page Language="C#" AutoEventWireup="true" Inherits="LoginEStore.error" %>
<!DOCTYPE html>
<html>
<head><title>Error</title></head>
<body>
<form id="Form1" runat="server">
<p><asp:Label ID="lblMessage" runat="server" /></p>
<p><asp:Button ID="btnOk" runat="server" Text="OK" OnClick="btnOk_Click" /></p>
</form>
</body>
</html>
