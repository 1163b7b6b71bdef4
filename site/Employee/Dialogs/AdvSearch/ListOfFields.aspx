<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.AdvSearch.ListOfFields" %>
<!DOCTYPE html>
<html>
<head><title>Fields</title><script type="text/javascript">
function window_close(r) { window.close(); }
function validateInput(n) { return true; }
// The chosen fields' ids ("_5|_7a") in SelectedIdList, which the field dialog's OK reads: the field whose link was
// clicked, or the ticked ones.
function displayField(id, fullLabel, label) { document.getElementById('SelectedIdList').value = id; }
function displayFieldFromChBox(box, id, fullLabel) {
	var list = document.getElementById('SelectedIdList'), ids = list.value ? list.value.split('|') : [], at = ids.indexOf(id);
	if (box.checked && at < 0) ids.push(id);
	if (!box.checked && at >= 0) ids.splice(at, 1);
	list.value = ids.join('|');
}
</script></head>
<body>
<form id="FieldsList" runat="server">
<div id="pageTitle" runat="server"></div>
<input type="hidden" id="SelectedIdList" runat="server" />
<asp:TreeView ID="TreeViewControl" runat="server" />
<asp:PlaceHolder ID="placeholder" runat="server" />
<asp:CheckBox ID="ShowHiddenCheckBox" runat="server" />
</form>
</body>
</html>
