<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Content.AddressBook" %>
<%@ Register TagPrefix="mx" TagName="Header" Src="../Header.ascx" %>
<%@ Register TagPrefix="mg" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head>
<title><%= PageSectionName %></title>
<script type="text/javascript">
var GridID = 'abGrid';
function sh_up(el, id) { var url = secswitcher(id); if (url) document.location.href = url; }
function sh_upex(el, url) { window.open(url); }
function sh_setbg(el, id) {} function sh_clearbg(el, id) {} function sh_down(el) {}
function sh(id, ml) { var c = document.getElementById('menublockcontent' + id); if (c) c.style.display = c.style.display == 'none' ? '' : 'none'; }
function openModalWindow(url, w, h) { window.open(url, '_blank', 'width=' + w + ',height=' + h + ',resizable=yes,scrollbars=yes'); return ''; }
// the search dialog's OK (its returnValue) reloads the list with the search, as the dialog's answer '1' does
if (!window.showModalDialog) window.showModalDialog = function (url, arg, features) { var w = /dialogWidth:(\d+)/.exec(features), h = /dialogHeight:(\d+)/.exec(features), d = window.open(url, '_blank', 'width=' + (w ? w[1] : 600) + ',height=' + (h ? h[1] : 500) + ',resizable=yes,scrollbars=yes'), t = setInterval(function () { if (!d || d.closed) { clearInterval(t); if (d && d.returnValue) dialogDone(d.returnValue); } }, 300); return ''; };
var abMaxGrid = { Reload: function () { document.forms[0].submit(); } };
function gridBoxes(id) { return document.getElementsByName(id + '$sel'); }
function MG2_getCurrentxKey(id) { var r = document.getElementsByName(id + '$cur'); for (var i = 0; i < r.length; i++) if (r[i].checked) return r[i].value; return ''; }
function MG2_selectAll(id) { var b = gridBoxes(id); for (var i = 0; i < b.length; i++) b[i].checked = true; }
function MG2_deselectAll(id) { var b = gridBoxes(id); for (var i = 0; i < b.length; i++) b[i].checked = false; }
function MG2_inverseSelection(id) { var b = gridBoxes(id); for (var i = 0; i < b.length; i++) b[i].checked = !b[i].checked; }
function AddEntryDialog(type, lead, masterKey) { return openModalWindow('../Dialogs/TabbedDialogs/Dialog.aspx?entryType=' + encodeURIComponent(type) + '&isLead=' + lead + '&masterkey=' + encodeURIComponent(masterKey), 780, 600); }
function dialogDone(v) { document.forms[0].submit(); }
function OpenAbDlg() { var k = MG2_getCurrentxKey(GridID); if (k != '') openModalWindow('../Dialogs/TabbedDialogs/Dialog.aspx?key=' + encodeURIComponent(k), 780, 600); }
</script>
</head>
<body>
<form id="AbForm" runat="server">
<mx:Header ID="hdr" runat="server" />
<asp:Menu ID="ContentMenu" runat="server" Orientation="Horizontal" />
<span id="EDIT_ADDCOMPANYLEAD" runat="server" style="display:none"></span>
<span id="EDIT_ADDINDIVIDUALLEAD" runat="server" style="display:none"></span>
<span id="EDIT_ADDCONTACTLEAD" runat="server" style="display:none"></span>
<span id="ddmenucmd008" runat="server" style="display:none"></span>
<span id="ddmenucmd009" runat="server" style="display:none"></span>
<span id="ddmenucmd010" runat="server" style="display:none"></span>
<span id="ddmenucmd201" runat="server" style="display:none"></span>
<span id="ddmenucmd202" runat="server" style="display:none"></span>
<span id="ddmenucmd203" runat="server" style="display:none"></span>
<span id="ddmenucmd204" runat="server" style="display:none"></span>
<span id="ddmenucmd205" runat="server" style="display:none"></span>
<span id="ddmenucmd206" runat="server" style="display:none"></span>
<span id="ddmenucmd207" runat="server" style="display:none"></span>
<span id="ddmenucmd208" runat="server" style="display:none"></span>
<span id="ddmenucmd209" runat="server" style="display:none"></span>
<span id="ddmenucmd210" runat="server" style="display:none"></span>
<span id="ddmenucmd211" runat="server" style="display:none"></span>
<span id="ddmenucmd212" runat="server" style="display:none"></span>
<span id="ddmenucmd213" runat="server" style="display:none"></span>
<span id="ddmenucmd214" runat="server" style="display:none"></span>
<span id="ddmenucmd215" runat="server" style="display:none"></span>
<a href="#" onclick="OpenAbDlg(); return false;">Open</a>
<input type="hidden" name="abSortExpr" value="" />
<mg:MaxGrid2 ID="abGrid" runat="server" />
</form>
</body>
</html>
