<%@ Page Language="C#" AutoEventWireup="false" Inherits="LoginEStore.getusertype" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="Form1" runat="server">
<p><asp:DropDownList ID="ddlUserType" runat="server" /></p>
<p><asp:Button ID="btnNext" runat="server" Text="Next" /></p>
</form>
</body>
</html>
