<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.Preferences.Personalize" %>
<!DOCTYPE html>
<html>
<head runat="server"><title><%= PageCaption %></title></head>
<body>
<form id="Form1" runat="server">
<h3 id="pageTitle" runat="server"></h3>
<p><%= interfaceStringPersonalize %></p>
<asp:Table ID="Table1" runat="server">
  <asp:TableRow><asp:TableCell><%= interfaceStringPersonalInfo %></asp:TableCell></asp:TableRow>
</asp:Table>
<asp:Table ID="Table2" runat="server">
  <asp:TableRow><asp:TableCell><asp:TextBox ID="txtAddressInfo" runat="server" TextMode="MultiLine" ReadOnly="true" Rows="8" /></asp:TableCell>
    <asp:TableCell><asp:Button ID="btnEditPersonalInfo" runat="server" /></asp:TableCell></asp:TableRow>
</asp:Table>
<asp:Table ID="Table19" runat="server">
  <asp:TableRow><asp:TableCell><%= interfaceStringInterests %></asp:TableCell></asp:TableRow>
</asp:Table>
<asp:Table ID="Table4" runat="server">
  <asp:TableRow><asp:TableCell><asp:TextBox ID="txtInterests" runat="server" TextMode="MultiLine" ReadOnly="true" Rows="4" /></asp:TableCell>
    <asp:TableCell><asp:Button ID="btnEditInterests" runat="server" /></asp:TableCell></asp:TableRow>
</asp:Table>
<p><asp:Button ID="btnCommunication" runat="server" /> <asp:Button ID="btnPassword" runat="server" /> <asp:Button ID="btnCancel" runat="server" /></p>
</form>
</body>
</html>
