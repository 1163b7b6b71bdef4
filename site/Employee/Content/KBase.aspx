<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.KBase" %>
<%@ Register TagPrefix="mg" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>Knowledge Base</title>
<script type="text/javascript" src="GridMenu.js"></script>
<script type="text/javascript">
function currentKey() { var f = document.forms[0]; for (var i = 0; i < f.elements.length; i++) { var e = f.elements[i]; if (e.type == 'radio' && e.checked) return e.value; } return ''; }
function openDlg(url) { window.open('../Dialogs/' + url, '_blank', 'width=780,height=600,resizable=yes,scrollbars=yes'); }
function dialogDone(v) {
  if (v != '1') { document.forms[0].submit(); return; }
  searchList('ddSearchPhrase');
}
// A command that leaves the grid a new list (a search, Make selected list current, Clear list): the status list shows the search, whose list the grid reads.
function searchList(cmd) {
  var s = document.getElementsByName('articles$tb$StatusFilter')[0];
  if (s) { var o = document.createElement('option'); o.value = 'CUSTOM_SEARCH_DD_ID'; o.text = 'Search'; s.add(o); s.value = o.value; var n = document.createElement('input'); n.type = 'hidden'; n.name = s.name + '$new'; n.value = '1'; s.form.appendChild(n); }
  menuAction(cmd);
}
function openArticle() { var k = currentKey(); if (k != '') openDlg('KBase/contentarticleinfo.aspx?mode=edit&_key=' + k.substring(1)); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<div id="menus">
<ul id="ddmenulist1" runat="server">
  <li><span id="ddAddArticle" runat="server" onclick="openDlg('KBase/contentarticleinfo.aspx?mode=addNew&amp;_key='); return false;"></span></li>
  <li><span id="ddAddArticleBinary" runat="server" onclick="openDlg('KBase/contentarticleinfo.aspx?mode=addNewBinary&amp;_key='); return false;"></span></li>
  <li><span id="ddDeleteArticle" runat="server" onclick="if (confirmDelete(JSS_MsgConfirmDelArts, JSS_MsgConfirmDelArt)) menuAction('ddDeleteArticle'); return false;"></span></li>
  <li><a href="#" onclick="openArticle(); return false;">Open</a></li>
  <li><span id="ddmenucmd005" runat="server" onclick="tickRows(true); return false;"></span></li>
  <li><span id="ddmenucmd006" runat="server" onclick="tickRows(false); return false;"></span></li>
  <li><span id="ddmenucmd007" runat="server" onclick="tickRows(); return false;"></span></li>
  <li><span id="MAKE_SELECTED_LIST_CURRENT" runat="server" onclick="searchList('MAKE_SELECTED_LIST_CURRENT'); return false;"></span></li>
  <li><span id="CLEAR_LIST" runat="server" onclick="searchList('CLEAR_LIST'); return false;"></span></li>
</ul>
<ul id="ddmenulist2" runat="server">
  <li><span id="ddSearchAny" runat="server" onclick="openDlg('KBase/searchanyfield.aspx'); return false;"></span></li>
  <li><span id="ddSearchPhrase" runat="server" onclick="openDlg('ArticleSearch.aspx'); return false;"></span></li>
</ul>
<ul id="ddmenulist3" runat="server">
  <li><span id="ACTION_MAKECALL" runat="server" onclick="openDlg('PhoneDialer/PhoneDailer.aspx?gridID=ARTICLES&amp;selectedEntryKey=' + encodeURIComponent(currentKey().substring(1))); return false;"></span></li>
  <li><span id="ACTION_RECVCALL" runat="server" onclick="openDlg('PhoneDialer/PhoneDailer.aspx?mode=RECEIVE&amp;gridID=ARTICLES'); return false;"></span></li>
  <li><span id="ACTION_TIMETASK" runat="server" onclick="openDlg('TimerHelper.aspx?gridID=ARTICLES&amp;selKey=' + encodeURIComponent(currentKey().substring(1))); return false;"></span></li>
  <li><span id="PRINT_COLUMNREPORT" runat="server" onclick="openDlg('ColumnReport/PrintOptions.aspx?emp=1&amp;gridId=articles'); return false;"></span></li>
</ul>
</div>
<input type="hidden" id="hidContactSwitched" runat="server" />
<input type="hidden" id="hidTimerStarted" runat="server" />
<mg:MaxGrid2 ID="articles" runat="server" />
<asp:Panel ID="ScriptHolder" runat="server" />
</form>
</body>
</html>
