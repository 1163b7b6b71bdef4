<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Administrator.LoginPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title id="pageTitle" runat="server"></title>
<script type="text/javascript">
// The address book chosen: one kept with Windows logon ("W" before its key) needs no user name and password, nor does
// the new address book in the editions that log in to it with their own account.
function applyWindowsAuth() { var windows = document.getElementById('cmbAbList').value.charAt(0) == 'W'; document.getElementById('LoginName').disabled = windows; document.getElementById('LoginPassword').disabled = windows; }
function SetLoginPageByEdition(byEdition) { if (byEdition && document.getElementById('cmbAbList').value.substring(1, 7) == 'NewAB ') { document.getElementById('LoginName').disabled = true; document.getElementById('LoginPassword').disabled = true; } }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="logoImage" runat="server" />
<asp:Panel ID="panelMain" runat="server">
  <p><%= interfaceStringLoginTo %>
     <asp:DropDownList ID="cmbAbList" runat="server" />
     <asp:Label ID="txtAbHardcode" runat="server" /></p>
  <p><%= interfaceStringUserID %> <asp:TextBox ID="LoginName" runat="server" /></p>
  <p><%= interfaceStringPswd %> <asp:TextBox ID="LoginPassword" runat="server" TextMode="Password" /></p>
  <p><asp:CheckBox ID="cbRememberMe" runat="server" /></p>
  <p><asp:DropDownList ID="GoToPage" runat="server" /></p>
  <p><asp:ImageButton ID="btnLogin" runat="server" AlternateText="Login" /></p>
  <p><asp:Label ID="ErrorLabel" runat="server" /></p>
</asp:Panel>
<asp:Panel ID="panelNT" runat="server">
  <p><asp:Label ID="NtLoginMessage" runat="server" /></p>
  <p><%= interfaceStringUserID %> <asp:TextBox ID="LoginNameNt" runat="server" /></p>
  <p><%= interfaceStringPswd %> <asp:TextBox ID="LoginPasswordNt" runat="server" TextMode="Password" /></p>
  <p><asp:ImageButton ID="btnLoginNt" runat="server" AlternateText="Login" />
     <asp:ImageButton ID="btnCancelNt" runat="server" AlternateText="Cancel" /></p>
  <p><asp:Label ID="ErrorLabelNt" runat="server" /></p>
</asp:Panel>
<p style="display:none"><%= interfaceStringWait %></p>
</form>
</body>
</html>
