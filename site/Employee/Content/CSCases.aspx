<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.CSCases" %>
<%@ Register TagPrefix="mg" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>Customer Service</title>
<script type="text/javascript" src="GridMenu.js"></script>
<script type="text/javascript">
toolbarAsMenu({ DeleteBtn: 'EDIT_DELETE_CASE' }); // the toolbar's Delete asks first, as the menu's Delete
var emailOk = false;
function currentKey() { var f = document.forms[0]; for (var i = 0; i < f.elements.length; i++) { var e = f.elements[i]; if (e.type == 'radio' && e.checked) return e.value; } return ''; }
function openDlg(url) { window.open('../Dialogs/' + url, '_blank', 'width=780,height=600,resizable=yes,scrollbars=yes'); }
function openTicked(url) { openTickedOf('cases', url); }
function favListDlg(mode, cmd) { favoriteListDialog('cases', 1, mode, cmd); }
function caseDlg(url) { var k = currentKey(); if (k == '') { alert(JSS_MsgSelCaseResolve); return; } openDlg(url + k); }
function dialogDone(v) { document.forms[0].submit(); }
// Undo search and Clear undo: the grid's provider shows the list from before the last search (if it keeps one) or forgets those lists.
function gridCommand(id, param) { gridPost('cases', id, param); }
function undoSearch() { gridPostIf('cases', 'UNDOSEARCHSTATUS', false, 'UNDOSEARCH'); }
// Last catalog searches: the grid's provider lists them; a chosen one runs as its command.
document.addEventListener('DOMContentLoaded', function () { fillLastSearches('cases'); });
function resolveCaseHandler() { caseDlg('CSCases/ResolveCase.aspx?key='); }
function assignCaseHandler() { caseDlg('CSCases/AssignCase.aspx?key='); }
function escalateCaseHandler() { caseDlg('CSCases/EscalateCase.aspx?key='); }
// View in address book: the grid's data server gives the chosen case's entry, which opens in the entry dialog.
function viewInAb() { var k = currentKey(); if (k == '') return; var r = new XMLHttpRequest(); r.open('GET', '../MaxGrid/Server/MaxGridDataServer.aspx?gridId=cases&command=extra&codeId=VIEWINABBTN&key=' + encodeURIComponent(k), false); r.send(null); var t = JSON.parse(r.responseText).tables.ExtraData; if (t) openDlg('TabbedDialogs/Dialog.aspx?key=' + encodeURIComponent(t[0][0])); }
// The grid's toolbar buttons open the dialogs on the chosen case, as the menu's commands do.
document.addEventListener('click', function (e) {
  var b = e.target.closest ? e.target.closest('button') : null;
  var handler = b && /\$cmd$/.test(b.name) && { AddBtn: function () { openDlg('TabbedDialogs/CustomerCase.aspx'); }, ResolveBtn: resolveCaseHandler, AssignBtn: assignCaseHandler, EscalateBtn: escalateCaseHandler, ViewInAbBtn: viewInAb }[b.value];
  if (handler) { e.preventDefault(); handler(); }
}, true);
</script>
</head>
<body>
<form id="Form1" runat="server">
<div id="menus">
<ul id="ddmenulist1" runat="server">
  <li><span onclick="var k = currentKey(); if (k != '') openDlg('TabbedDialogs/TabDialogFrame.aspx?TabDialog=CustomerCase&amp;key=' + encodeURIComponent(k)); return false;">Open</span></li>
  <li><span id="EDIT_ADD_CASE" runat="server" onclick="openDlg('TabbedDialogs/CustomerCase.aspx'); return false;"></span></li>
  <li><span id="EDIT_DELETE_CASE" runat="server" onclick="if (confirmDelete(JSS_MsgConfimDelCases, JSS_MsgConfimDelCase)) menuAction('EDIT_DELETE_CASE'); return false;"></span></li>
  <li><span id="EDIT__GLOBAL_EDIT" runat="server" onclick="openTicked('TabbedDialogs/csglobaledit.aspx'); return false;"></span></li>
  <li><span id="EDIT_CASE_MONITORING" runat="server" onclick="caseDlg('CSCases/monitorcase.aspx?mode=case&amp;key='); return false;"></span></li>
  <li><span id="DEFAULT_ENTRY" runat="server" onclick="openDlg('TabbedDialogs/CustomerCase.aspx?entryType=defaultEntry'); return false;"></span></li>
  <li><span id="DEFAULT_NOTE" runat="server" onclick="openDlg('defaultnote.aspx?type=cscase'); return false;"></span></li>
  <li><span id="ddmenucmd005" runat="server" onclick="tickRows(true); return false;"></span></li>
  <li><span id="ddmenucmd006" runat="server" onclick="tickRows(false); return false;"></span></li>
  <li><span id="ddmenucmd007" runat="server" onclick="tickRows(); return false;"></span></li>
  <li><span id="MAKE_SELECTED_LIST_CURRENT" runat="server" onclick="menuAction('MAKE_SELECTED_LIST_CURRENT'); return false;"></span></li>
  <li><a href="#" onclick="resolveCaseHandler(); return false;">Resolve</a></li>
  <li><a href="#" onclick="assignCaseHandler(); return false;">Assign</a></li>
  <li><a href="#" onclick="escalateCaseHandler(); return false;">Escalate</a></li>
  <li><a href="#" onclick="caseDlg('TabbedDialogs/cs_print_view.aspx?key='); return false;">Print view</a></li>
  <li><a href="#" onclick="caseDlg('TabbedDialogs/CSProperties.aspx?key='); return false;">Properties</a></li>
</ul>
<ul id="ddmenulist2" runat="server">
  <li><span id="VIEW_COLORINGRULES" runat="server" onclick="openDlg('ColoringRules/ColoringRules.aspx?gridId=cases'); return false;"></span></li>
  <li><span id="VIEW_COLUMNSETUP" runat="server" onclick="openDlg('ColumnSetups.aspx?windowmode=3&amp;colsetpreviewkey=' + encodeURIComponent(currentKey())); return false;"></span></li>
  <li><span id="VIEW_FAVLIST" runat="server" onclick="openDlg('FavoriteLists.aspx?usgctx=1'); return false;"></span></li>
  <li><span id="ADDTO_FAVLIST" runat="server" onclick="favListDlg('ADD', 'AddToFavoriteList'); return false;"></span></li>
  <li><span id="REMFR_FAVLIST" runat="server" onclick="favListDlg('REM', 'RemoveFromFavoriteList'); return false;"></span></li>
  <li><span id="CLEAR_LIST" runat="server" onclick="menuAction('CLEAR_LIST'); return false;"></span></li>
</ul>
<ul id="ddmenulist3" runat="server">
  <li><span id="UNDO_SEARCH" runat="server" onclick="undoSearch(); return false;"></span></li>
  <li><span id="UNDO_CLEAR" runat="server" onclick="gridCommand('CLEARUNDO'); return false;"></span></li>
  <li><span id="REPEAT_ALL_FIELDS" runat="server" onclick="menuAction('REPEAT_ALL_FIELDS'); return false;"></span></li>
  <li><span id="LAST_CATALOG_SEARCHES" runat="server"></span></li>
  <li><span id="LastSearchesEmpty" runat="server"></span></li>
  <li><span id="LastCatalogSearch0" runat="server" onclick="gridCommand('RUNLASTCATALOGSEARCH', this.getAttribute('data-key')); return false;"></span></li>
  <li><span id="LastCatalogSearch1" runat="server" onclick="gridCommand('RUNLASTCATALOGSEARCH', this.getAttribute('data-key')); return false;"></span></li>
  <li><span id="LastCatalogSearch2" runat="server" onclick="gridCommand('RUNLASTCATALOGSEARCH', this.getAttribute('data-key')); return false;"></span></li>
  <li><span id="LastCatalogSearch3" runat="server" onclick="gridCommand('RUNLASTCATALOGSEARCH', this.getAttribute('data-key')); return false;"></span></li>
  <li><span id="LastCatalogSearch4" runat="server" onclick="gridCommand('RUNLASTCATALOGSEARCH', this.getAttribute('data-key')); return false;"></span></li>
  <li><span id="LastCatalogSearch5" runat="server" onclick="gridCommand('RUNLASTCATALOGSEARCH', this.getAttribute('data-key')); return false;"></span></li>
  <li><span id="LastCatalogSearch6" runat="server" onclick="gridCommand('RUNLASTCATALOGSEARCH', this.getAttribute('data-key')); return false;"></span></li>
  <li><span id="LastCatalogSearch7" runat="server" onclick="gridCommand('RUNLASTCATALOGSEARCH', this.getAttribute('data-key')); return false;"></span></li>
  <li><span id="LastCatalogSearch8" runat="server" onclick="gridCommand('RUNLASTCATALOGSEARCH', this.getAttribute('data-key')); return false;"></span></li>
  <li><span id="LastCatalogSearch9" runat="server" onclick="gridCommand('RUNLASTCATALOGSEARCH', this.getAttribute('data-key')); return false;"></span></li>
  <li><span id="RESET_LAST_SEARCHES" runat="server" onclick="gridCommand('CLEARLASTSEARCHES'); return false;"></span></li>
  <li><span id="ddSearchAll" runat="server" onclick="openDlg('AdvSearchDlg.aspx?ownertype=CSCase'); return false;"></span></li>
  <li><span id="ddSearch_CaseNumber" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=CSCase&amp;c=CaseNumber&amp;s=' + encodeURIComponent(JSS_SearchByCaseNum)); return false;"></span></li>
  <li><span id="ddSearch_CaseOwner" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=CSCase&amp;c=CaseOwner&amp;s=' + encodeURIComponent(JSS_SearchByCaseOwner)); return false;"></span></li>
  <li><span id="ddSearch_Creator" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=CSCase&amp;c=Creator&amp;s=' + encodeURIComponent(JSS_SearchByCreator)); return false;"></span></li>
  <li><span id="ddSearch_LastModifiedDate" runat="server" onclick="openDlg('QuickSearchDlgDate.aspx?t=CSCase&amp;c=LastModifyDate&amp;s=' + encodeURIComponent(JSS_SearchByLastModifiedDate)); return false;"></span></li>
  <li><span id="SEARCH_NOTES" runat="server" onclick="openDlg('AdvSearch/SearchNotes.aspx?ctx=2'); return false;"></span></li>
  <li><span id="ddSearch_BasicFields" runat="server" onclick="openDlg('CSCases/SearchBasicFields.aspx'); return false;"></span></li>
</ul>
<ul id="ddmenulist4" runat="server">
  <li><span id="ACTION_MAKECALL" runat="server" onclick="openDlg('PhoneDialer/PhoneDailer.aspx?gridID=CASES&amp;selectedEntryKey=' + encodeURIComponent(currentKey())); return false;"></span></li>
  <li><span id="ACTION_RECVCALL" runat="server" onclick="openDlg('PhoneDialer/PhoneDailer.aspx?mode=RECEIVE'); return false;"></span></li>
  <li><span id="ACTION_TIMETASK" runat="server" onclick="openDlg('TimerHelper.aspx?gridID=CASES&amp;selKey=' + encodeURIComponent(currentKey())); return false;"></span></li>
  <li><span id="ACTION_CREATEAPPT" runat="server" onclick="openDlg('TabbedDialogs/TabDialogFrame.aspx?TabDialog=Appointment&amp;src=CSC&amp;s=Appointment&amp;linkKey=' + encodeURIComponent(currentKey())); return false;"></span></li>
  <li><span id="ACTION_CREATETASK" runat="server" onclick="openDlg('Hotlist/HotlistTask.aspx?mode=new&amp;key=' + encodeURIComponent(currentKey())); return false;"></span></li>
  <li><span id="ACTION_WRITEEMAIL" runat="server" onclick="if (!emailOk) alert(JSS_MsgEmailNotSetupProfile); else openTicked('EmailDialog/SendEmail.aspx?gridID=cases&amp;entrySelection=1&amp;currentEntryKey=' + encodeURIComponent(currentKey())); return false;"></span></li>
  <li><span id="ACTION_DRAWMAP" runat="server" onclick="openDlg('DrawMap.aspx?selectedEntryKey=' + encodeURIComponent(currentKey())); return false;"></span></li>
</ul>
<ul id="ddmenulist5" runat="server">
  <li><span id="PRINT_COLUMNREPORT" runat="server" onclick="openDlg('ColumnReport/PrintOptions.aspx?emp=1&amp;gridId=cases'); return false;"></span></li>
</ul>
</div>
<asp:PlaceHolder ID="ActiveXHolder" runat="server" />
<input type="hidden" id="hidContactSwitched" runat="server" />
<input type="hidden" id="hidCurrentSortExpression" runat="server" />
<input type="hidden" id="hidTimerStarted" runat="server" />
<input type="hidden" id="hidCurrentColSetupKey" runat="server" />
<mg:MaxGrid2 ID="cases" runat="server" />
<asp:Panel ID="ScriptHolder" runat="server" />
</form>
</body>
</html>
