<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.AddressBook.FavoriteList.ViewLists" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title></title>
<script type="text/javascript">function window_close() { window.close(); }</script></head>
<body>
<form id="Form1" runat="server">
<span id="pageTitle" runat="server"></span>
<asp:Label ID="listTitle" runat="server" />
<asp:ListBox ID="FavoriteListBox" runat="server" AutoPostBack="true" />
<asp:Table ID="Table4" runat="server" />
<asp:Table ID="Table3" runat="server" />
<asp:Table ID="Table6" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:TextBox ID="txtEntries" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:TextBox ID="txtDescription" runat="server" />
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
