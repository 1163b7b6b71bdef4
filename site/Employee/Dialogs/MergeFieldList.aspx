<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.MergeFieldList" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title>
<script type="text/javascript">
// A field is merged by its name (a user-defined field by its folder path) in brackets: "[First Name]", "[Folder\Field]".
function displayField(id, label) { parent.document.getElementById('SelectedMergeField').value = '[' + label + ']'; }
</script></head>
<body>
<form id="FieldsList" runat="server">
<span id="pageTitle" runat="server"></span>
<span id="lblWait" runat="server"></span>
<asp:Panel ID="LoadingPanel" runat="server"></asp:Panel>
<asp:TreeView ID="TreeViewControl" runat="server" />
<asp:Panel ID="TreeViewPanel" runat="server"></asp:Panel>
</form>
</body>
</html>
