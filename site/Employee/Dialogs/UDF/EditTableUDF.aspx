<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.EditTableUDF" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title></title>
<style type="text/css">/* an item's "hidden" tells an inactive item ("1") from an active one ("0"), which is shown */ input.udfItem[hidden="0"] { display: inline-block; }</style>
<script type="text/javascript">
// An item's box ticked or cleared: the item listed among the selected values or taken off, their values ("a|b") in
// hidSelectedValues for OK.
function SelectOption(id, value, text) {
	var list = document.getElementById('SelectedValues'), values = [];
	for (var i = list.options.length - 1; i >= 0; i--) if (list.options[i].value == value) list.remove(i);
	if (document.getElementById(id).checked) list.options[list.options.length] = new Option(text, value);
	for (var j = 0; j < list.options.length; j++) values.push(list.options[j].value);
	document.getElementById('hidSelectedValues').value = values.join('|');
}
// As the editor closes, its answer (window.returnValue: the values picked, null when cancelled) goes to the opener that
// waits for it (dialogDone).
window.addEventListener('pagehide', function () {
	if (window.returnValue !== undefined && window.opener && !window.opener.closed && window.opener.dialogDone) window.opener.dialogDone(window.returnValue);
});
</script></head>
<body onload="if (window.initItems) initItems();">
<form id="TableUDFForm" runat="server">
<input type="hidden" id="hidSelectedValues" runat="server" />
<asp:TextBox ID="udfName" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell3" runat="server" /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell5" runat="server" /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell6" runat="server" /></asp:TableRow></asp:Table>
<asp:Table ID="AvailableValues" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell7" runat="server" /></asp:TableRow></asp:Table>
<asp:ListBox ID="SelectedValues" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell8" runat="server" /></asp:TableRow></asp:Table>
<asp:Table ID="ValueTable" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell1" runat="server" /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow ID="Tablerow1" runat="server" /></asp:Table>
<asp:CheckBox ID="ShowHiddenCheckBox" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
<asp:Table ID="ShowHiddenTable" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell2" runat="server" /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow ID="Tablerow2" runat="server" /></asp:Table>
<asp:Table ID="MainTable" runat="server" />
</form>
</body>
</html>
