<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Whereabouts" %>
<!DOCTYPE html>
<html>
<head><title>Whereabouts</title>
<script type="text/javascript">
function emergencyExit() { window.close(); }
function window_close() { window.close(); }
function showOut(cb) { document.getElementById('board').src = 'WAbout/WhereaboutsIFrame.aspx?soo=' + (cb.checked ? '1' : '0'); }
</script>
</head>
<body>
<form id="wAboutsForm" runat="server">
<asp:CheckBox ID="showOutOnly" runat="server" onclick="showOut(this)" />
<iframe id="board" src="WAbout/WhereaboutsIFrame.aspx" width="100%" height="400" frameborder="0"></iframe>
<asp:Button ID="CloseButton" runat="server" />
</form>
</body>
</html>
