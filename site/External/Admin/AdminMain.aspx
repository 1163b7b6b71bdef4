<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.AdminMain" %>
<%@ Register TagPrefix="mx" TagName="Header" Src="../Header.ascx" %>
<!DOCTYPE html>
<html>
<head>
<title><%= PageCaption %></title>
<script type="text/javascript">
function sh_up(el, id) { var url = secswitcher(id); if (url) document.location.href = url; }
function sh_upex(el, url) { window.open(url); }
function sh_setbg(el, id) {} function sh_clearbg(el, id) {} function sh_down(el) {}
function sh(id, ml) { var c = document.getElementById('menublockcontent' + id); if (c) c.style.display = c.style.display == 'none' ? '' : 'none'; }
</script>
</head>
<body>
<form id="AdminMainForm" runat="server">
<mx:Header ID="hdr" runat="server" />
<asp:Table ID="SectionListTable" runat="server" />
<asp:ImageButton ID="btnLinkMgr" runat="server" Visible="false" />
</div>
</form>
</body>
</html>
