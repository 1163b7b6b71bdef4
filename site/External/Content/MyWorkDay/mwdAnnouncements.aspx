<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Content.MyWorkDay.mwdAnnouncements" %>
<!DOCTYPE html>
<html>
<head><title>News</title>
<script type="text/javascript">
// the news item's "full story" link (written by the code with the item's key, already encoded) opens the news reader
function openNewsItem(key) { window.open('../../Dialogs/News/NewsItem.aspx?key=' + key, '_blank', 'width=600,height=500,resizable=yes,scrollbars=yes'); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<asp:Table ID="Table1" runat="server"><asp:TableRow><asp:TableCell ID="Tablecell1"><asp:Label ID="lblNews" runat="server" /></asp:TableCell></asp:TableRow></asp:Table>
<asp:Table ID="Table2" runat="server"><asp:TableRow><asp:TableCell>
<asp:ImageButton ID="PrevAnnouncement" runat="server" AlternateText="&lt;" />
<asp:DropDownList ID="AnnouncementList" runat="server" AutoPostBack="true" />
<asp:ImageButton ID="NextAnnouncement" runat="server" AlternateText="&gt;" />
<asp:CheckBox ID="ckShowAll" runat="server" AutoPostBack="true" />
</asp:TableCell></asp:TableRow><asp:TableRow><asp:TableCell ID="annText"></asp:TableCell></asp:TableRow></asp:Table>
</form>
</body>
</html>
