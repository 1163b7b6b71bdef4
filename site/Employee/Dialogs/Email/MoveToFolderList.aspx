<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Email.MoveToFolderList" %>
<!DOCTYPE html>
<html>
<body>
<form id="FieldsList" runat="server">
<asp:TreeView ID="TreeViewControl" runat="server" />
</form>
</body>
</html>
