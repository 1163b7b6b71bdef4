<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Administrator.Dialogs.MergeFieldList" %>
<!DOCTYPE html>
<html>
<head runat="server"><title><%= interfaceStringDialogTitle %></title>
<script type="text/javascript">
function displayField(value, label) { window.parent.document.getElementById('SelectedMergeField').value = '{U.' + value.substring(1) + '}'; }
</script></head>
<body>
<form id="form1" runat="server">
<span id="lblWait" runat="server"></span>
<asp:TreeView ID="TreeViewControl" runat="server" />
</form>
</body>
</html>
