<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Calendar.ColorPicker" %>
<!DOCTYPE html>
<html>
<head><title>Colour</title><script type="text/javascript" src="../Dialogs.js"></script>
<script type="text/javascript">
// a colour's cell chosen: its colour ("rrggbb") in ColorSelection for OK, the cell framed
function selectColor(color) {
	var last = document.getElementById('color' + document.getElementById('ColorSelection').value);
	if (last) last.style.outline = '';
	document.getElementById('ColorSelection').value = color;
	document.getElementById('color' + color).style.outline = '2px solid black';
}
</script></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="ColorSelection" runat="server" />
<asp:Label ID="label" runat="server" />
<asp:Table ID="colorTable" runat="server" />
<asp:Button ID="btnOk" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
