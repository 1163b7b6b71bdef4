<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Content.Campaigns" %>
<%@ Register TagPrefix="mx" TagName="Header" Src="../Header.ascx" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head>
<title><%= PageSectionName %></title>
<script type="text/javascript">
function sh_up(el, id) { var url = secswitcher(id); if (url) document.location.href = url; }
function sh_upex(el, url) { window.open(url); }
function sh_setbg(el, id) {} function sh_clearbg(el, id) {} function sh_down(el) {}
function sh(id, ml) { var c = document.getElementById('menublockcontent' + id); if (c) c.style.display = c.style.display == 'none' ? '' : 'none'; }
function menuAction(id) { var f = document.forms[0]; var a = f.__MENUACTION; if (!a) { a = document.createElement('input'); a.type = 'hidden'; a.name = '__MENUACTION'; f.appendChild(a); } a.value = id; f.submit(); }
function tickAll(v) { var f = document.forms[0]; for (var i = 0; i < f.elements.length; i++) if (f.elements[i].type == 'checkbox') f.elements[i].checked = v == 2 ? !f.elements[i].checked : v == 1; }
</script>
</head>
<body>
<form id="CampaignsForm" runat="server">
<mx:Header ID="hdr" runat="server" />
<ul id="menuEdit">
  <li><span id="ddDeleteCamp" runat="server" onclick="menuAction('ddDeleteCamp'); return false;"></span></li>
  <li><span id="ddmenucmd005" runat="server" onclick="tickAll(1); return false;"></span></li>
  <li><span id="ddmenucmd006" runat="server" onclick="tickAll(0); return false;"></span></li>
  <li><span id="ddmenucmd007" runat="server" onclick="tickAll(2); return false;"></span></li>
</ul>
<ul id="menuView">
  <li><span id="VIEW_COLUMNSETUP" runat="server" onclick="window.open('../Dialogs/ColumnSetups.aspx?windowmode=4', '_blank', 'width=600,height=500'); return false;"></span></li>
</ul>
<vw:MaxGridBase ID="campaigns" runat="server" AllowSorting="true" />
</form>
</body>
</html>
