<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Dashboard._Default" %>
<!DOCTYPE html>
<html>
<head>
<title><%# interfaceStringPageCaption %></title>
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="lblPageCaption" runat="server" Text='<%# interfaceStringPageCaption %>' /></h3>
<p><asp:Label ID="lblLoginTo" runat="server" Text='<%# interfaceStringLoginTo %>' />
   <asp:DropDownList ID="ddlDBList" runat="server" /></p>
<p><asp:Label ID="lblUserID" runat="server" Text='<%# interfaceStringUserID %>' />
   <asp:TextBox ID="txtUserID" runat="server" /></p>
<p><asp:Label ID="lblPassword" runat="server" Text='<%# interfaceStringPswd %>' />
   <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
<p><asp:Button ID="btnEnter" runat="server" Text='<%# interfaceStringEnter %>' OnClick="btnEnter_OnClick" /></p>
<p><asp:Label ID="lblErrorMessage" runat="server" /></p>
</form>
</body>
</html>
