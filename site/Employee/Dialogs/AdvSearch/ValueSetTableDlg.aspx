<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.AdvSearch.ValueSetTableDlg" %>
<!DOCTYPE html>
<html>
<head><title>Values</title><script type="text/javascript" src="../Dialogs.js"></script>
<script type="text/javascript">
// the server's OK closes with window_close(): the values are in the session
function window_close() { window.returnValue = '1'; window.close(); }
function validateInput(n) { return true; }
// The values listed ("text~value|..."), as the server's OK reads them; the codes' frame and "no value" tick them.
function prepareResultString(isNew) {
	var list = document.getElementById('ValuesList'), values = [];
	for (var i = 0; i < list.options.length; i++) values.push(list.options[i].text + '~' + list.options[i].value);
	document.getElementById('dlgResult').value = values.join('|');
	return true;
}
function listValue(text, value, listed) {
	var list = document.getElementById('ValuesList');
	for (var i = list.options.length - 1; i >= 0; i--) if (list.options[i].value == value) list.remove(i);
	if (listed) list.options[list.options.length] = new Option(text, value);
}
function ckSearchNoVal_Click(id, code, text) { listValue(text, code, document.getElementById(id).checked); }
</script></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="dlgResult" runat="server" />
<input type="hidden" id="dlgShowHidden" runat="server" />
<asp:Label ID="FieldName" runat="server" />
<asp:PlaceHolder ID="IFramePlaceHolder" runat="server" />
<div id="SearchConditionsLegend" runat="server"></div>
<asp:RadioButtonList ID="SearchConditions" runat="server" />
<div id="SearchConditionsFieldset" runat="server"></div>
<asp:ListBox ID="ValuesList" runat="server" />
<asp:CheckBox ID="ckSearchNoVal" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
