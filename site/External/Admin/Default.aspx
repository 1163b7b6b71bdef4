<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.LoginFormAdmin" %>
<!DOCTYPE html>
<html>
<head>
<title><%= PageCaption %></title>
</head>
<body>
<form id="MxLogin" runat="server">
<input type="hidden" id="sMode" runat="server" />
<input type="hidden" id="hidBrowserTimezoneOffSet" runat="server" value="0" />
<script type="text/javascript">document.getElementById('hidBrowserTimezoneOffSet').value = new Date().getTimezoneOffset();</script>
<p><asp:Image ID="MainGraphic" runat="server" /> <img id="imgViewPortal" runat="server" alt="" /></p>
<asp:Panel ID="panelLogin" runat="server">
  <table>
    <tr><td><%= interfaceStringUserID %></td><td><asp:TextBox ID="LoginName" runat="server" /></td></tr>
    <tr><td><%= interfaceStringPassword %></td><td><asp:TextBox ID="LoginPassword" runat="server" TextMode="Password" /></td></tr>
    <tr><td colspan="2"><asp:CheckBox ID="cbRememberMe" runat="server" /></td></tr>
  </table>
  <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Login" />
  <asp:Button ID="btnSubmit" runat="server" Text="Login" />
  <p><asp:Label ID="lblMainErrorLine" runat="server" /></p>
  <p><asp:Label ID="lblSecondErrorLine" runat="server" /></p>
  <% if (LogoImage.Length > 0) { %><img src="<%= LogoImage %>" alt="" /><% } %>
</asp:Panel>
</form>
</body>
</html>
