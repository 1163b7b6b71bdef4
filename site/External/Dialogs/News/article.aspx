<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.News.Article" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Article</title>
<script type="text/javascript">
function window_close(v) { if (v && window.opener && window.opener.dialogDone) window.opener.dialogDone(v); window.close(); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="currMode" runat="server" />
<input type="hidden" id="iType" runat="server" />
</form>
</body>
</html>
