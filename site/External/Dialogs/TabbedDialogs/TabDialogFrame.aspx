<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.TabDialogFrame" %>
<!DOCTYPE html>
<html>
<head><title id="PageTitle" runat="server"></title>
<script type="text/javascript">
function loadingEnded() { document.getElementById('loading').style.display = 'none'; document.getElementById('ifrm').style.display = 'block'; }
</script>
</head>
<body style="margin:0">
<form id="Form1" runat="server">
<p id="loading"><%= interfaceStringLoading %></p>
<iframe id="ifrm" name="ifrm" style="display:none;width:100%;height:98vh;border:0"></iframe>
</form>
</body>
</html>
