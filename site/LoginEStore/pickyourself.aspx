<%@ Page Language="C#" AutoEventWireup="false" Inherits="LoginEStore.pickyourself" %>
<!DOCTYPE html>
<html>
<head><title>Pick yourself</title></head>
<body>
<form id="Form1" runat="server">
<asp:RadioButtonList ID="rblUsers" runat="server" />
<p><asp:Button ID="btnNext" runat="server" Text="Next" /></p>
</form>
</body>
</html>
