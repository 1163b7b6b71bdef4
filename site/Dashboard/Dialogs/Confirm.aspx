<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Dashboard.Dialogs.Confirm" %>
<!DOCTYPE html>
<html>
<head><title>Confirm</title></head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<asp:Panel ID="panelSessionExpired" runat="server">
</asp:Panel>
<asp:Panel ID="panelConfirmMessage" runat="server">
  <asp:Label ID="lblConfirmMessage" runat="server" />
  <asp:Button ID="btnYes" runat="server" />
  <asp:Button ID="btnNo" runat="server" />
</asp:Panel>
</form>
</body>
</html>
