<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.CSCases.MonitorCase" %>
<!DOCTYPE html>
<html>
<head><title>MonitorCase</title></head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="labelTitle" runat="server" />
<asp:RadioButtonList ID="rbListChoice" runat="server" AutoPostBack="true">
  <asp:ListItem Value="1" Selected="True">Default monitors</asp:ListItem>
  <asp:ListItem Value="2">Selected users</asp:ListItem>
</asp:RadioButtonList>
<asp:Panel ID="panelUsers" runat="server">
  <asp:Label ID="labelListTitle" runat="server" />
  <asp:ListBox ID="selectedUsers" runat="server" />
  <asp:Button ID="btnAdd" runat="server" />
  <asp:Button ID="btnDelete" runat="server" />
</asp:Panel>
<asp:Button ID="btnOK" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
