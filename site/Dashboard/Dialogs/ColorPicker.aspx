<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Dashboard.Dialogs.ColorPicker" %>
<!DOCTYPE html>
<html>
<head><title>Color</title></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="ColorSelection" runat="server" />
<asp:Panel ID="panelSessionExpired" runat="server">
</asp:Panel>
<asp:Panel ID="panelColor" runat="server">
  <asp:Label ID="label" runat="server" />
  <asp:Table ID="colorTable" runat="server" />
  <asp:Button ID="btnOk" runat="server" />
  <asp:Button ID="btnCancel" runat="server" />
</asp:Panel>
</form>
</body>
</html>
