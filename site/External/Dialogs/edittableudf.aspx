<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.EditTableUDF" %>
<!DOCTYPE html>
<html>
<head runat="server"><title><%= interfaceStringDialogTitle %></title>
<script type="text/javascript">
// The dialog's answer (its window.returnValue, set as it closes) goes to the dialogDone of the window that opened it.
window.addEventListener('pagehide', function () { if (window.returnValue !== undefined && window.opener && window.opener.dialogDone) window.opener.dialogDone(window.returnValue); });
function window_close() { window.close(); }
function SelectOption(id, value, text) {
	var list = document.getElementById("SelectedValues"), hid = document.getElementById("hidSelectedValues");
	for (var i = 0; i < list.options.length; i++) if (list.options[i].value == value) { list.remove(i); value = null; break; }
	if (value != null) list.options[list.options.length] = new Option(text, value);
	var vals = []; for (var j = 0; j < list.options.length; j++) vals.push(list.options[j].value);
	hid.value = vals.join("|");
}
</script>
</head>
<body>
<form id="TableUDFForm" runat="server">
<h3 id="pageTitle" runat="server"></h3>
<input type="hidden" id="hidSelectedValues" runat="server" />
<asp:Table ID="MainTable" runat="server">
<asp:TableRow ID="Tablerow1" runat="server"><asp:TableCell ID="Tablecell1" runat="server"><%= interfaceStringFld %> <asp:TextBox ID="udfName" runat="server" ReadOnly="true" /></asp:TableCell></asp:TableRow>
<asp:TableRow runat="server"><asp:TableCell ID="Tablecell3" runat="server"><%= interfaceStringAvailableVals %></asp:TableCell><asp:TableCell ID="Tablecell5" runat="server" /><asp:TableCell ID="Tablecell6" runat="server"><%= interfaceStringSelVals %></asp:TableCell></asp:TableRow>
<asp:TableRow runat="server"><asp:TableCell ID="Tablecell7" runat="server"><asp:Table ID="AvailableValues" runat="server" /></asp:TableCell><asp:TableCell ID="Tablecell8" runat="server"><asp:ListBox ID="SelectedValues" runat="server" SelectionMode="Multiple" /></asp:TableCell></asp:TableRow>
</asp:Table>
<asp:Table ID="ValueTable" runat="server" />
<asp:Table ID="ButtonsTable" runat="server"><asp:TableRow ID="Tablerow2" runat="server"><asp:TableCell ID="Tablecell2" runat="server">
<asp:Button ID="OkButton" runat="server" /> <asp:Button ID="CancelButton" runat="server" />
</asp:TableCell></asp:TableRow></asp:Table>
</form>
</body>
</html>
