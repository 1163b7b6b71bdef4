<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Administrator.Dialogs.MergeFieldList" %>
<!DOCTYPE html>
<html>
<head runat="server"><title><%= interfaceStringDialogTitle %></title></head>
<body>
<form id="form1" runat="server">
<span id="lblWait" runat="server"></span>
<asp:TreeView ID="TreeViewControl" runat="server" />
</form>
</body>
</html>
