<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Content.Opportunities" %>
<%@ Register TagPrefix="mx" TagName="Header" Src="../Header.ascx" %>
<%@ Register TagPrefix="mg" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head>
<title><%= PageSectionName %></title>
<script type="text/javascript">
var GridID = 'oppGrid';
function sh_up(el, id) { var url = secswitcher(id); if (url) document.location.href = url; }
function sh_upex(el, url) { window.open(url); }
function sh_setbg(el, id) {} function sh_clearbg(el, id) {} function sh_down(el) {}
function sh(id, ml) { var c = document.getElementById('menublockcontent' + id); if (c) c.style.display = c.style.display == 'none' ? '' : 'none'; }
function openModalWindow(url, w, h) { window.open(url, '_blank', 'width=' + w + ',height=' + h + ',resizable=yes,scrollbars=yes'); return ''; }
if (!window.showModalDialog) window.showModalDialog = function (url, arg, features) { var w = /dialogWidth:(\d+)/.exec(features), h = /dialogHeight:(\d+)/.exec(features); return openModalWindow(url, w ? w[1] : 600, h ? h[1] : 500); };
function menuAction(id) { var f = document.forms[0]; var a = f.__MENUACTION; if (!a) { a = document.createElement('input'); a.type = 'hidden'; a.name = '__MENUACTION'; f.appendChild(a); } a.value = id; f.submit(); }
var oppMaxGrid = { Reload: function () { document.forms[0].submit(); } };
function gridBoxes(id) { return document.getElementsByName(id + '$sel'); }
function MG2_getCurrentxKey(id) { var r = document.getElementsByName(id + '$cur'); for (var i = 0; i < r.length; i++) if (r[i].checked) return r[i].value; return ''; }
function MG2_selectAll(id) { var b = gridBoxes(id); for (var i = 0; i < b.length; i++) b[i].checked = true; }
function MG2_deselectAll(id) { var b = gridBoxes(id); for (var i = 0; i < b.length; i++) b[i].checked = false; }
function MG2_inverseSelection(id) { var b = gridBoxes(id); for (var i = 0; i < b.length; i++) b[i].checked = !b[i].checked; }
function deleteCurrentRows() { menuAction('EDIT__DELETE'); }
function addCustomSearchItem() { }
function openOpp(query) { openModalWindow('../Dialogs/TabbedDialogs/TabDialogFrame.aspx?TabDialog=Opportunity&' + query, 700, 600); }
function OpenAddOppDlg() { openOpp('masterKey=' + encodeURIComponent('<%= Session["visitorParentKey"] %>')); }
function OpenOppDlg() { var k = MG2_getCurrentxKey(GridID); if (k != '') openOpp('key=' + encodeURIComponent(k)); }
function dialogDone(v) { document.forms[0].submit(); }
// View in address book: the grid's data server names the chosen opportunity's entry (its contact, else its company), opened in the entry dialog.
function ViewInAb() { var k = MG2_getCurrentxKey(GridID); if (k == '') return; var r = new XMLHttpRequest(); r.open('GET', '../MaxGrid/Server/MaxGridDataServer.aspx?gridId=' + GridID + '&command=extra&codeId=VIEWINABBTN&key=' + encodeURIComponent(k), false); r.send(null); var t = JSON.parse(r.responseText).tables.ExtraData; if (t && t.length) openModalWindow('../Dialogs/TabbedDialogs/Dialog.aspx?key=' + encodeURIComponent(t[0][0]), 780, 600); }
// The grid's toolbar buttons Add and View in address book act as the Edit menu's item does, on the chosen opportunity.
document.addEventListener('click', function (e) {
  var b = e.target.closest ? e.target.closest('button') : null;
  var handler = b && /\$cmd$/.test(b.name) && { AddBtn: OpenAddOppDlg, ViewInAbBtn: ViewInAb }[b.value];
  if (handler) { e.preventDefault(); handler(); }
}, true);
</script>
</head>
<body>
<form id="OppForm" runat="server">
<mx:Header ID="hdr" runat="server" />
<asp:Menu ID="ContentMenu" runat="server" Orientation="Horizontal" />
<span id="EDIT__ADDNEW" runat="server" style="display:none"></span>
<span id="EDIT__DELETE" runat="server" style="display:none"></span>
<span id="ddmenucmd008" runat="server" style="display:none"></span>
<span id="ddmenucmd009" runat="server" style="display:none"></span>
<span id="ddmenucmd010" runat="server" style="display:none"></span>
<a href="#" onclick="OpenOppDlg(); return false;">Open</a>
<input type="hidden" name="oppSortExpr" value="" />
<mg:MaxGrid2 ID="oppGrid" runat="server" />
</form>
</body>
</html>
