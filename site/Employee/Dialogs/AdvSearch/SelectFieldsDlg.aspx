<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.AdvSearch.SelectFieldsDlg" %>
<!DOCTYPE html>
<html>
<head><title>Select Fields</title><script type="text/javascript" src="../Dialogs.js"></script>
<script type="text/javascript">
function validateInput(n) { return true; }
// OK posts the fields chosen in the field list's frame ("_5|_7a"); the server keeps them and answers doSubmit().
function prepareResultString(ownerType, searchAll) {
	var fields = document.getElementsByTagName('iframe')[0].contentWindow.document.getElementById('SelectedIdList').value;
	document.getElementById('dlgResult').value = fields;
	return fields != '';
}
function doSubmit() { window_close(document.getElementById('dlgResult').value); }
function doCancel() { document.getElementById('dlgResult').value = ''; }
</script></head>
<body>
<form id="form1" runat="server">
<div id="pageTitle" runat="server"></div>
<input type="hidden" id="dlgResult" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
<asp:PlaceHolder ID="IFramePlaceHolder" runat="server" />
</form>
</body>
</html>
