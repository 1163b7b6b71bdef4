<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.AddressBook.FavoriteList.ViewLists" %>
<!DOCTYPE html>
<html>
<head><title>Favorite Lists</title></head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<asp:Label ID="listTitle" runat="server" />
<asp:ListBox ID="FavoriteListBox" runat="server" />
<asp:Table ID="Table4" runat="server" />
<asp:Table ID="Table3" runat="server" />
<asp:Table ID="Table6" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:TextBox ID="txtEntries" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" />
<asp:Table ID="Table8" runat="server" />
<asp:Table ID="Table7" runat="server" />
<asp:Button ID="btnAdd" runat="server" />
<asp:Button ID="btnRemove" runat="server" />
<asp:Button ID="CloseButton" runat="server" />
<asp:Table ID="Table2" runat="server" />
<asp:Table ID="Table999" runat="server" />
</form>
</body>
</html>
