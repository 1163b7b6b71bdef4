<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.FavoriteListsModify" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title></title>
<script type="text/javascript">
// OK answers the chosen list's key, Cancel '0': the answer goes to the page that opened the dialog.
function window_close(v) { if (v && window.opener && window.opener.dialogDone) window.opener.dialogDone(v); window.close(); }
</script></head>
<body>
<form id="FavListsForm" runat="server">
<span id="PageCaption" runat="server"></span>
<asp:Label ID="lbTopCaption" runat="server" />
<asp:RadioButtonList ID="rdClientList" runat="server" />
<asp:Table ID="Table1" runat="server" />
<asp:Table ID="Table5" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:ListBox ID="FavoriteListBox" runat="server" />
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
<asp:Table ID="Table9" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
<asp:Table ID="Table2" runat="server" />
</form>
</body>
</html>
