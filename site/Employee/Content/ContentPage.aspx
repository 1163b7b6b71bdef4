<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Web.UI.MaxPage" %>
<%@ Register TagPrefix="emp" TagName="Header" Src="~/header.ascx" %>
<!DOCTYPE html>
<html>
<head>
<title>Employee portal</title>
<style type="text/css">
.hidden { display:none } .visible { display:inline }
.ddmenulist { display:none; position:absolute; background:#fff; border:1px solid #808080 }
#menupanelCompact { display:none }
#shell { display:flex } #menupanels { width:230px } #contentarea { flex:1 }
</style>
<script type="text/javascript">
// The header's client calls: icon bar shortcuts (secswitcher gives a section's page), drop-down
// menus, the help and log-out commands.
function sh_setbg(el, id) {} function sh_clearbg(el, id) {} function sh_down(el) {}
function sh_up(el, id) { var url = secswitcher(id); if (url) document.getElementById('content').src = '../' + url; loadMenu(id); }
// The navigation: the module's menus as menumanager.aspx writes them ([{id, title, items:[{id, title}]}]).
function loadMenu(id) {
  var r = new XMLHttpRequest();
  r.open('GET', 'menumanager.aspx?id=' + encodeURIComponent(id));
  r.onload = function () {
    var nav = document.getElementById('navigation'), html = '', text = r.responseText.replace(/<[\s\S]*$/, '');
    var menus = text ? new Function('return ' + text)() : [];
    for (var i = 0; i < menus.length; i++) {
      html += '<span class="navmenu"><b>' + menus[i].title + '</b><select>';
      for (var j = 0; j < menus[i].items.length; j++) html += '<option value="' + menus[i].items[j].id + '">' + menus[i].items[j].title + '</option>';
      html += '</select></span> ';
    }
    nav.innerHTML = html;
  };
  r.send();
}
function sh_upex(el, url) { window.open(url); }
function ddmh(el, state) {}
// The menu panel's blocks: sh toggles a block, showhide_icon (the header's script for a hidden block) sets it once the page is read.
function sh(id, ml) { var c = document.getElementById('menublockcontent' + id); if (c) c.style.display = c.style.display == 'none' ? '' : 'none'; return false; }
function showhide_icon(id, show, ml) { var f = function () { var c = document.getElementById('menublockcontent' + id); if (c) c.style.display = show ? '' : 'none'; }; if (document.readyState == 'loading') document.addEventListener('DOMContentLoaded', f); else f(); }
function openddmenu(el, id) { var m = document.getElementById(id); if (m) m.style.display = m.style.display == 'block' ? 'none' : 'block'; return false; }
function HM(cmd, url) { if (cmd == 'o') { top.location.href = url; } else if (cmd == 'a') { window.open('../Dialogs/HelpAbout.aspx', 'about', 'width=520,height=480'); } return false; }
function openPreferences() { document.getElementById('content').src = '../Dialogs/Preferences/preferences.aspx'; }
function openTimeZone() { openPreferences(); }
function hideTimeZone() { var t = document.getElementById('timezonereminder'); if (t) t.style.display = 'none'; }
var mp = { switchMode: function () {} };
// Alarms and notifications: CheckAlarms.aspx answers 1 when alarms are due, 2 when appointments wait for an answer.
function checkAlarms() {
  var r = new XMLHttpRequest();
  r.open('GET', '../Dialogs/CheckAlarms.aspx');
  r.onload = function () {
    var c = r.responseText.replace(/\s+/g, '');
    if (c == '1') window.open('../Dialogs/reminder.aspx', 'reminder', 'width=640,height=520');
    else if (c == '2') window.open('../Dialogs/Notification.aspx', 'notification', 'width=520,height=460');
  };
  r.send();
}
setInterval(checkAlarms, 60000);
</script>
</head>
<body>
<form id="Form1" runat="server">
<emp:Header ID="hdr" runat="server" />
<div id="navigation"></div>
<div id="shell">
<div id="contentarea"><iframe id="content" name="content" src="about:blank" data-module="<%= Session["CurrentModule"] %>" width="100%" height="600" frameborder="0"></iframe></div>
</div>
</form>
<script type="text/javascript">var m = document.getElementById('content').getAttribute('data-module'); if (m) sh_up(null, m);</script>
</body>
</html>
