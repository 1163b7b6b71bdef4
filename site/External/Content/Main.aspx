<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Content.MyWorkDay.MyWorkDay" %>
<%@ Register TagPrefix="mx" TagName="Header" Src="../Header.ascx" %>
<!DOCTYPE html>
<html>
<head>
<title><%= PageSectionName %></title>
<script type="text/javascript">
// The shortcuts of the menu panel name their section; secswitcher (written by the header) gives its page.
function sh_up(el, id) { var url = secswitcher(id); if (url) document.location.href = url; }
function sh_upex(el, url) { window.open(url); }
function sh_setbg(el, id) {} function sh_clearbg(el, id) {} function sh_down(el) {}
function sh(id, ml) { var c = document.getElementById('menublockcontent' + id); if (c) c.style.display = c.style.display == 'none' ? '' : 'none'; }
</script>
</head>
<body>
<form id="MainForm" runat="server">
<mx:Header ID="hdr" runat="server" />
<table width="100%">
  <tr>
    <td id="cellAnnouncements" runat="server" valign="top">
      <asp:PlaceHolder ID="phNewsFrame" runat="server"><iframe src="MyWorkDay/mwdAnnouncements.aspx" width="100%" height="400" frameborder="0"></iframe></asp:PlaceHolder>
    </td>
    <td id="cellEvents" runat="server" valign="top">
      <asp:PlaceHolder ID="phEventsFrame" runat="server"><iframe src="MyWorkDay/mwdAppointments.aspx" width="100%" height="400" frameborder="0"></iframe></asp:PlaceHolder>
    </td>
  </tr>
</table>
</div>
</form>
</body>
</html>
