<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.AdminDialogs.KBaseAdmin" %>
<!DOCTYPE html>
<html>
<head><title id="pageTitle" runat="server"></title></head>
<body>
<form id="Form1" runat="server">
<asp:Panel ID="Panel1" runat="server">
  <asp:Table ID="Table1" runat="server"><asp:TableRow><asp:TableCell><h3><%= interfaceStringInnerTitle %></h3><p><%= interfaceStringInstruction %></p><p><%= ErrorLine %></p></asp:TableCell></asp:TableRow></asp:Table>
  <asp:Table ID="Table2" runat="server" />
  <asp:Table ID="Table4" runat="server"><asp:TableRow><asp:TableCell><asp:Button ID="btnOK" runat="server" Text="OK" /> <asp:Button ID="btnCancel" runat="server" Text="Cancel" /></asp:TableCell></asp:TableRow></asp:Table>
</asp:Panel>
</form>
</body>
</html>
