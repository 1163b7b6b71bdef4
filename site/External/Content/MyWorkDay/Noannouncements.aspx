<%@ Page Language="C#" AutoEventWireup="true" Inherits="Content_MyWorkDay_Noannouncements" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="lblWelcomeMsg" runat="server" /></h3>
<p><asp:Label ID="lblLine_1" runat="server" /></p>
<p><asp:Label ID="lblLine_2" runat="server" /></p>
</form>
</body>
</html>
