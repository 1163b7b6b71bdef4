<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.Whereabouts" %>
<!DOCTYPE html>
<html>
<head><title>Whereabouts</title>
<script type="text/javascript">
function emergencyExit() { window.location.href = '../Default.aspx'; }
function showOutOnlyChanged(cb) { document.getElementById('pegboard').src = 'WAbout/whereaboutsiframe.aspx' + (cb.checked ? '?soo=1' : ''); }
</script>
</head>
<body>
<form id="wAboutsForm" runat="server">
<asp:CheckBox ID="showOutOnly" runat="server" Text="Out only" onclick="showOutOnlyChanged(this)" />
<iframe id="pegboard" src="WAbout/whereaboutsiframe.aspx" width="100%" height="300" frameborder="0"></iframe>
<asp:Button ID="CloseButton" runat="server" Text="Close" />
</form>
</body>
</html>
