<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.ColumnSetups" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title></title><script type="text/javascript">
if (!window.showModalDialog) window.showModalDialog = function (url) { window.open(url, '_blank', 'width=540,height=580,resizable=yes'); };
</script></head>
<body>
<form id="FavListsForm" runat="server">
<input type="hidden" id="hidSelectedValues" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:ListBox ID="cbColumnSetups" runat="server" />
<asp:Table ID="Table4" runat="server" />
<asp:Table ID="Table3" runat="server" />
<asp:Button ID="AddButton" runat="server" />
<asp:Button ID="PropertiesButton" runat="server" />
<asp:Button ID="SaveButton" runat="server" />
<asp:Button ID="DeleteButton" runat="server" />
<asp:Button ID="RetrieveButton" runat="server" />
<asp:Button ID="CloseButton" runat="server" />
<asp:Table ID="Table2" runat="server" />
<asp:Table ID="Table999" runat="server" />
</form>
</body>
</html>
