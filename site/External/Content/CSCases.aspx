<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Content.CSCases" %>
<%@ Register TagPrefix="mx" TagName="Header" Src="../Header.ascx" %>
<%@ Register TagPrefix="mg" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head>
<title><%= PageSectionName %></title>
<script type="text/javascript">
function sh_up(el, id) { var url = secswitcher(id); if (url) document.location.href = url; }
function sh_upex(el, url) { window.open(url); }
function sh_setbg(el, id) {} function sh_clearbg(el, id) {} function sh_down(el) {}
function sh(id, ml) { var c = document.getElementById('menublockcontent' + id); if (c) c.style.display = c.style.display == 'none' ? '' : 'none'; }
function currentKey() { var f = document.forms[0]; for (var i = 0; i < f.elements.length; i++) { var e = f.elements[i]; if (e.type == 'radio' && e.checked) return e.value; } return ''; }
function openModalWindow(url, w, h) { window.open(url, '_blank', 'width=' + w + ',height=' + h + ',resizable=yes,scrollbars=yes'); return ''; }
// the case wizard's window: the answer it closes with (its window.returnValue, '1' after Finish) goes to dialogDone, which shows the list again
if (!window.showModalDialog) window.showModalDialog = function (url, arg, features) { var w = /dialogWidth:(\d+)/.exec(features), h = /dialogHeight:(\d+)/.exec(features), d = window.open(url, '_blank', 'width=' + (w ? w[1] : 600) + ',height=' + (h ? h[1] : 500) + ',resizable=yes,scrollbars=yes'), t = setInterval(function () { if (!d || d.closed) { clearInterval(t); if (d && d.returnValue) dialogDone(d.returnValue); } }, 300); return ''; };
function menuAction(id) { var f = document.forms[0]; var a = f.__MENUACTION; if (!a) { a = document.createElement('input'); a.type = 'hidden'; a.name = '__MENUACTION'; f.appendChild(a); } a.value = id; f.submit(); }
var csMaxGrid = { Reload: function () { document.forms[0].submit(); } };
var GridID = 'cases';
function gridBoxes(id) { return document.getElementsByName(id + '$sel'); }
function MG2_selectAll(id) { var b = gridBoxes(id); for (var i = 0; i < b.length; i++) b[i].checked = true; }
function MG2_deselectAll(id) { var b = gridBoxes(id); for (var i = 0; i < b.length; i++) b[i].checked = false; }
function MG2_inverseSelection(id) { var b = gridBoxes(id); for (var i = 0; i < b.length; i++) b[i].checked = !b[i].checked; }
function dialogDone(v) { document.forms[0].submit(); }
function addCustomSearchItem() {
  var s = document.getElementsByName('cases$tb$QueueFilter')[0];
  if (s) { var o = document.createElement('option'); o.value = 'CUSTOM_SEARCH_DD_ID'; o.text = 'Search'; s.add(o); s.value = o.value; var n = document.createElement('input'); n.type = 'hidden'; n.name = s.name + '$new'; n.value = '1'; s.form.appendChild(n); }
}
// View in address book (the grid's toolbar): the chosen case's entry, which the grid's data server answers, opens in the entry dialog; with no case chosen nothing opens
function viewInAbHandler() { var k = currentKey(); if (k == '') return; var r = new XMLHttpRequest(); r.open('GET', '../MaxGrid/Server/MaxGridDataServer.aspx?gridId=cases&command=extra&codeId=VIEWINABBTN&key=' + encodeURIComponent(k), false); r.send(null); var t = JSON.parse(r.responseText).tables.ExtraData; if (t && t.length) openModalWindow('../Dialogs/TabbedDialogs/Dialog.aspx?key=' + encodeURIComponent(t[0][0]), 780, 600); }
// Add (the grid's toolbar): the Edit menu's Create case item, which opens the case wizard
function addCaseHandler() { var a = document.querySelector('a[href*="CaseWizard%2easpx\\""]'); if (a) a.click(); }
document.addEventListener('click', function (e) { var b = e.target.closest ? e.target.closest('button') : null; var handler = b && b.name == 'cases$cmd' && { AddBtn: addCaseHandler, ViewInAbBtn: viewInAbHandler }[b.value]; if (handler) { e.preventDefault(); handler(); } }, true);
function viewCase() { var k = currentKey(); if (k != '') openModalWindow('../Dialogs/TabbedDialogs/CSPrintView.aspx?key=' + k, 700, 600); }
</script>
</head>
<body>
<form id="CasesForm" runat="server">
<mx:Header ID="hdr" runat="server" />
<asp:Menu ID="ContentMenu" runat="server" Orientation="Horizontal" />
<span id="ddSearchAny" runat="server"></span>
<a href="#" onclick="viewCase(); return false;">View</a>
<mg:MaxGrid2 ID="cases" runat="server" />
</div>
</form>
</body>
</html>
