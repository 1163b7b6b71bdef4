<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.ConfirmClose" %>
<!DOCTYPE html>
<html>
<head><title id="pageTitle" runat="server"></title>
<script type="text/javascript" src="../Dialogs.js"></script></head>
<body>
<form id="Form1" runat="server">
<asp:Panel ID="panelExpiredSession" runat="server" Visible="false" />
<asp:Panel ID="panelConfirmMessage" runat="server">
<asp:Image ID="imgIco" runat="server" /> <asp:Label ID="lblConfirmMessage" runat="server" /><br />
<asp:Button ID="btnYes" runat="server" /> <asp:Button ID="btnNo" runat="server" /> <asp:Button ID="btnCancel" runat="server" />
</asp:Panel>
</form>
</body>
</html>
