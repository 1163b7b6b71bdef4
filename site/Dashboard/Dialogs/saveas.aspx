<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Dashboard.Dialogs.SaveAs" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server">Save As</title><script type="text/javascript" src="../Scripts/Dashboard.js"></script></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="hidMessageFolderPath" runat="server" />
<asp:Panel ID="panelSessionExpired" runat="server">
</asp:Panel>
<asp:Panel ID="panelSaveAs" runat="server">
  <asp:TextBox ID="dashboardName" runat="server" />
  <asp:Table ID="BrowseTable" runat="server" />
  <asp:Table ID="MainTable" runat="server" />
  <asp:Button ID="OkButton" runat="server" OnClick="btnOk_Click" />
  <asp:Button ID="CancelButton" runat="server" />
</asp:Panel>
</form>
</body>
</html>
