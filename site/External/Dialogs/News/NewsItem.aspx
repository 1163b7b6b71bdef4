<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.News.NewsItem" %>
<!DOCTYPE html>
<html>
<head><title><%= PageCaption %></title>
<script type="text/javascript">
function window_close(v) { if (v && window.opener && window.opener.dialogDone) window.opener.dialogDone(v); window.close(); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="lblDate" runat="server" />
<asp:HyperLink ID="hlnkAttachment" runat="server" />
<asp:TextBox ID="txtStory" runat="server" />
<asp:Button ID="btnClose" runat="server" />
<asp:Panel ID="Panel1" runat="server" />
</form>
</body>
</html>
