<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.LoginForm" %>
<!DOCTYPE html>
<html>
<head>
<title><%= interfaceStringTitle %></title>
</head>
<body>
<form id="MxLogin" runat="server">
<input type="hidden" id="hidBrowserTimezoneOffSet" runat="server" value="0" />
<script type="text/javascript">document.getElementById('hidBrowserTimezoneOffSet').value = new Date().getTimezoneOffset();</script>
<asp:Image ID="logoImage" runat="server" />
<span id="loggingMessage" style="display:none"><%= interfaceStringLogging %></span>

<asp:Panel ID="panelMain" runat="server">
  <h3><%= interfaceStringLogIn %></h3>
  <asp:DropDownList ID="cmbAbList" runat="server" />
  <asp:Label ID="txtAbHardcode" runat="server" />
  <asp:Label ID="ntAbHardCode" runat="server" style="display:none" />
  <p><%= interfaceStringUserID %> <asp:TextBox ID="LoginName" runat="server" /></p>
  <p><%= interfaceStringPswd %> <asp:TextBox ID="LoginPassword" runat="server" TextMode="Password" /></p>
  <p><asp:CheckBox ID="cbRememberMe" runat="server" /> <%= interfaceStringRememberMe %></p>
  <p><asp:DropDownList ID="GoToPage" runat="server" /></p>
  <p><asp:Button ID="ImageButton1" runat="server" /></p>
  <p><asp:Label ID="ErrorLabel" runat="server" /></p>
</asp:Panel>

<asp:Panel ID="panelPW" runat="server">
  <p><%= interfaceStringPswdExpired %></p>
  <p><%= interfaceStringCreateNewPswd %></p>
  <p><%= interfaceStringNewPswd %> <asp:TextBox ID="txtPW1" runat="server" TextMode="Password" /></p>
  <p><%= interfaceStringConfirmPswd %> <asp:TextBox ID="txtPW2" runat="server" TextMode="Password" /></p>
  <p><asp:Button ID="btnChangePW" runat="server" /> <asp:Button ID="btnCancel" runat="server" /></p>
  <p><asp:Label ID="ErrorLabelPW" runat="server" /></p>
</asp:Panel>

<asp:Panel ID="panelNT" runat="server">
  <p><asp:Label ID="NtLoginLabel" runat="server" /></p>
  <p><%= interfaceStringUserID %> <asp:TextBox ID="LoginUserNt" runat="server" /></p>
  <p><%= interfaceStringPswd %> <asp:TextBox ID="LoginPasswordNt" runat="server" TextMode="Password" /></p>
  <p><asp:Button ID="BtnLoginNt" runat="server" /> <asp:Button ID="btnCancelNt" runat="server" /></p>
  <p><asp:Label ID="ErrorLabelNTLogin" runat="server" /></p>
</asp:Panel>
</form>
</body>
</html>
