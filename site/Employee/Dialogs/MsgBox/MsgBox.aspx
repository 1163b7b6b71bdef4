<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_MsgBox_MsgBox" %>
<!DOCTYPE html>
<html>
<head><title><asp:Literal ID="pageTitle" runat="server" /></title></head>
<body>
<form id="form1" runat="server">
<p><asp:Label ID="MessageText" runat="server" /></p>
<asp:Button ID="Option1" runat="server" Visible="false" /> <asp:Button ID="Option2" runat="server" Visible="false" /> <asp:Button ID="Option3" runat="server" Visible="false" />
</form>
</body>
</html>
