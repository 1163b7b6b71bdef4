<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.LoginForm" %>
<!DOCTYPE html>
<html>
<head>
<title><%= PageCaption %></title>
<script type="text/javascript">
// The buttons' onclick (set by the code) names the action in the hidden field sMode.
function SetMode(mode) { document.getElementById('sMode').value = mode; }
</script>
</head>
<body>
<form id="MxLogin" runat="server">
<input type="hidden" id="sMode" runat="server" />
<input type="hidden" id="hidBrowserTimezoneOffSet" runat="server" value="0" />
<script type="text/javascript">document.getElementById('hidBrowserTimezoneOffSet').value = new Date().getTimezoneOffset();</script>
<asp:Table ID="Table1" runat="server">
  <asp:TableRow>
    <asp:TableCell><asp:Image ID="MainGraphic" runat="server" /></asp:TableCell>
  </asp:TableRow>
</asp:Table>

<asp:Panel ID="panelLogin" runat="server">
  <asp:Table ID="Table2" runat="server">
    <asp:TableRow>
      <asp:TableCell><%= interfaceStringLoginUserID %></asp:TableCell>
      <asp:TableCell><asp:TextBox ID="LoginName" runat="server" /></asp:TableCell>
    </asp:TableRow>
    <asp:TableRow>
      <asp:TableCell><%= interfaceStringLoginPSWD %></asp:TableCell>
      <asp:TableCell><asp:TextBox ID="LoginPassword" runat="server" TextMode="Password" /></asp:TableCell>
    </asp:TableRow>
    <asp:TableRow>
      <asp:TableCell ColumnSpan="2"><asp:CheckBox ID="cbRememberMe" runat="server" /></asp:TableCell>
    </asp:TableRow>
  </asp:Table>
  <asp:Table ID="Table3" runat="server">
    <asp:TableRow>
      <asp:TableCell><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Login" /></asp:TableCell>
      <asp:TableCell><asp:Button ID="btnSubmit" runat="server" Text="Login" /></asp:TableCell>
    </asp:TableRow>
    <asp:TableRow>
      <asp:TableCell><asp:LinkButton ID="btnForgottenPwd" runat="server"><%= interfaceStringLoginForgotCredential %></asp:LinkButton></asp:TableCell>
      <asp:TableCell><asp:LinkButton ID="btnCreateAccount" runat="server"><%= interfaceStringLoginRegisterNow %></asp:LinkButton></asp:TableCell>
    </asp:TableRow>
  </asp:Table>
  <p><asp:Label ID="lblMainErrorLine" runat="server" /></p>
  <p><asp:Label ID="lblSecondErrorLine" runat="server" /></p>
  <% if (LogoImage.Length > 0) { %><img src="<%= LogoImage %>" alt="" /><% } %>
</asp:Panel>

<asp:Panel ID="panelCreateAcct" runat="server" Visible="false">
  <h3><%= interfaceStringRegisterTitle %></h3>
  <p><%= interfaceStringRegisterNewUserIDPswd %></p>
  <p><%= ErrorLine %></p>
  <asp:Table ID="Table4" runat="server">
    <asp:TableRow>
      <asp:TableCell><%= interfacestringRegisterLName %></asp:TableCell>
      <asp:TableCell><asp:TextBox ID="txtLastName" runat="server" /></asp:TableCell>
    </asp:TableRow>
    <asp:TableRow>
      <asp:TableCell><%= interfaceStringRegisterEmail %></asp:TableCell>
      <asp:TableCell><asp:TextBox ID="txtEmail" runat="server" /></asp:TableCell>
    </asp:TableRow>
    <asp:TableRow>
      <asp:TableCell><%= interfaceStringRegisterPIN %></asp:TableCell>
      <asp:TableCell><asp:TextBox ID="txtPIN" runat="server" /></asp:TableCell>
    </asp:TableRow>
    <asp:TableRow>
      <asp:TableCell><%= interfaceStringRegisterUserID %></asp:TableCell>
      <asp:TableCell><asp:TextBox ID="txtUID" runat="server" /></asp:TableCell>
    </asp:TableRow>
    <asp:TableRow>
      <asp:TableCell><%= interfaceStringRegisterPSWD %></asp:TableCell>
      <asp:TableCell><asp:TextBox ID="txtPwd" runat="server" TextMode="Password" /></asp:TableCell>
    </asp:TableRow>
    <asp:TableRow>
      <asp:TableCell><%= interfaceStringRegisterCofirmPSWD %></asp:TableCell>
      <asp:TableCell><asp:TextBox ID="txtConfirmPwd" runat="server" TextMode="Password" /></asp:TableCell>
    </asp:TableRow>
  </asp:Table>
  <p><%= interfaceStringRegisterInfo %></p>
  <asp:Table ID="Table5" runat="server">
    <asp:TableRow>
      <asp:TableCell><asp:ImageButton ID="btnOK" runat="server" AlternateText="OK" /></asp:TableCell>
      <asp:TableCell><asp:ImageButton ID="btnCancel" runat="server" AlternateText="Cancel" /></asp:TableCell>
    </asp:TableRow>
  </asp:Table>
</asp:Panel>

<asp:Panel ID="panelForgottenPwd" runat="server" Visible="false">
  <h3><%= interfaceStringForgetCredentialTitle %></h3>
  <p><%= ErrorLine %></p>
  <asp:Table ID="Table6" runat="server">
    <asp:TableRow>
      <asp:TableCell><%= interfaceStringForgetLName %></asp:TableCell>
      <asp:TableCell><asp:TextBox ID="txtForgottenPwdLastName" runat="server" /></asp:TableCell>
    </asp:TableRow>
    <asp:TableRow>
      <asp:TableCell><%= interfaceStringForgetUserID %></asp:TableCell>
      <asp:TableCell><asp:TextBox ID="txtForgottenPwdUserID" runat="server" /></asp:TableCell>
    </asp:TableRow>
    <asp:TableRow>
      <asp:TableCell><%= interfaceStringForgetEmail %></asp:TableCell>
      <asp:TableCell><asp:TextBox ID="txtForgottenPwdEmail" runat="server" /></asp:TableCell>
    </asp:TableRow>
  </asp:Table>
  <asp:Table ID="Table7" runat="server">
    <asp:TableRow>
      <asp:TableCell><asp:ImageButton ID="btnForgottenPwdOK" runat="server" AlternateText="OK" /></asp:TableCell>
      <asp:TableCell><asp:ImageButton ID="btnForgottenPwdCancel" runat="server" AlternateText="Cancel" /></asp:TableCell>
    </asp:TableRow>
  </asp:Table>
</asp:Panel>

<asp:Table ID="Table8" runat="server" />
</form>
</body>
</html>
