<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.FavoriteListsProperties" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title></title>
<script type="text/javascript">
// a modal dialog is given the window that opened it as its dialogArguments (the list of favourite lists, whose selection a new list takes)
var dialogArguments = window.dialogArguments || window.opener || window;
</script>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="hidSelectedValues" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:TextBox ID="txtName" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:TextBox ID="txtDescription" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:DropDownList ID="ddlOwner" runat="server" />
<asp:Table ID="Table1" runat="server" />
<asp:Table ID="Table9" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
<asp:Table ID="Table2" runat="server" />
</form>
</body>
</html>
