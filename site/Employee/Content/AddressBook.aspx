<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.AddressBook" %>
<%@ Register TagPrefix="mg" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>Address Book</title>
<script type="text/javascript" src="../ClientScript/JSStrings.js"></script>
<script type="text/javascript" src="GridMenu.js"></script>
<script type="text/javascript">
toolbarAsMenu({ DeleteButton: 'EDIT__DELETE' }); // the toolbar's Delete asks first, as the menu's Delete
var emailOk = false;
function currentKey() { var f = document.forms[0]; for (var i = 0; i < f.elements.length; i++) { var e = f.elements[i]; if (e.type == 'radio' && e.checked) return e.value; } return ''; }
function openDlg(url) { window.open('../Dialogs/' + url, '_blank', 'width=780,height=600,resizable=yes,scrollbars=yes'); }
function openTicked(url) { openTickedOf('abGrid', url); }
// The chosen row is the address-book key that a new case or opportunity takes: the grid's data server makes it the current row and the page key manager's key.
document.addEventListener('change', function (e) { if (e.target.name == 'abGrid$cur') { var r = new XMLHttpRequest(); r.open('GET', '../MaxGrid/Server/MaxGridDataServer.aspx?gridId=abGrid&pageSize=0&current=' + encodeURIComponent(e.target.value), false); r.send(null); } });
function favListDlg(mode, cmd) { favoriteListDialog('abGrid', 0, mode, cmd); }
function showStartupList() { openDlg('AddressBook/StartupList.aspx'); }
// Move selected contact: the entry picker gives the company or individual that the current contact moves to.
function moveSelectedContact() { var source = currentKey(); window.entryPicked = function (target) { openDlg('AddressBook/movecontact.aspx?sourceKey=' + encodeURIComponent(source) + '&targetKey=' + encodeURIComponent(target)); }; openDlg('entrypicker.aspx?type=all_but_contacts&targetpicker=1'); }
// The grid's toolbar Company, Individual and Contact add an entry as the Edit menu's commands do.
document.addEventListener('click', function (e) {
  var b = e.target.closest ? e.target.closest('button') : null;
  var item = b && /\$cmd$/.test(b.name) && document.getElementById({ AddCompanyButton: 'EDIT_ADDCOMPANY', AddIndividualButton: 'EDIT_ADDINDIVIDUAL', AddContactButton: 'EDIT_ADDCONTACT' }[b.value]);
  if (item) { e.preventDefault(); item.onclick(); }
}, true);
// A command of the grid's data provider (undo search, repeat the last all-fields search ...), then the list again.
function gridCmd(cmd, param) { gridPost('abGrid', cmd, param); }
document.addEventListener('DOMContentLoaded', function () { fillLastSearches('abGrid'); });
// The column setups dialog's "Use now" (or Close after a change): the grid reads its column setups again.
function refreshColumnSetup() { var f = document.forms[0], c = document.createElement('input'); c.type = 'hidden'; c.name = 'abGrid$cmd'; c.value = 'RefreshColumnSetup'; f.appendChild(c); f.submit(); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<div id="menus">
<ul id="ddmenulist1" runat="server">
  <li><span id="EDIT_ADDCOMPANY" runat="server" onclick="openDlg('TabbedDialogs/Dialog.aspx?entryType=Valraria.Data.Company'); return false;"></span></li>
  <li><span id="EDIT_ADDINDIVIDUAL" runat="server" onclick="openDlg('TabbedDialogs/Dialog.aspx?entryType=Valraria.Data.Individual'); return false;"></span></li>
  <li><span id="EDIT_ADDCONTACT" runat="server" onclick="if (currentKey() == '') alert(JSS_MsgSelEntryToAddContact); else openDlg('TabbedDialogs/Dialog.aspx?entryType=Valraria.Data.Contact&amp;masterkey=' + currentKey()); return false;"></span></li>
  <li><span id="EDIT_ADDCOMPANYLEAD" runat="server" onclick="openDlg('TabbedDialogs/Dialog.aspx?entryType=Valraria.Data.Company&amp;isLead=1'); return false;"></span></li>
  <li><span id="EDIT_ADDINDIVIDUALLEAD" runat="server" onclick="openDlg('TabbedDialogs/Dialog.aspx?entryType=Valraria.Data.Individual&amp;isLead=1'); return false;"></span></li>
  <li><span id="EDIT_ADDCONTACTLEAD" runat="server" onclick="if (currentKey() == '') alert(JSS_MsgSelEntryToAddContact); else openDlg('TabbedDialogs/Dialog.aspx?entryType=Valraria.Data.Contact&amp;isLead=1&amp;masterkey=' + currentKey()); return false;"></span></li>
  <li><span onclick="var k = currentKey(); if (k != '') openDlg('TabbedDialogs/Dialog.aspx?key=' + encodeURIComponent(k)); return false;">Open</span></li>
  <li><span id="EDIT__DELETE" runat="server" onclick="if (confirmDelete(JSS_MsgConfirmDelEntries, JSS_MsgConfirmDelEntry)) menuAction('EDIT__DELETE'); return false;"></span></li>
  <li><span id="EDIT__GLOBAL_EDIT" runat="server" onclick="openTicked('TabbedDialogs/AbGlobalEdit.aspx'); return false;"></span></li>
  <li><span id="DEFAULT_ENTRY" runat="server" onclick="openDlg('TabbedDialogs/Dialog.aspx?entryType=defaultEntry'); return false;"></span></li>
  <li><span id="DEFAULT_NOTE" runat="server" onclick="openDlg('defaultnote.aspx'); return false;"></span></li>
  <li><span id="EDIT_TERRITORY_MANAGEMENT" runat="server" onclick="openDlg('Territory/TerritoryProperties.aspx'); return false;"></span></li>
  <li><hr id="divBelowTM" runat="server" /></li>
  <li><span id="ddmenucmd008" runat="server" onclick="tickRows(true); return false;"></span></li>
  <li><span id="ddmenucmd009" runat="server" onclick="tickRows(false); return false;"></span></li>
  <li><span id="ddmenucmd010" runat="server" onclick="tickRows(); return false;"></span></li>
  <li><span id="MAKE_SELECTED_LIST_CURRENT" runat="server" onclick="menuAction('MAKE_SELECTED_LIST_CURRENT'); return false;"></span></li>
  <li><span id="MOVE_SELECTED_CONTACT" runat="server" onclick="moveSelectedContact(); return false;"></span></li>
</ul>
<ul id="ddmenulist2" runat="server">
  <li><span id="VIEW_COLORINGRULES" runat="server" onclick="openDlg('ColoringRules/ColoringRules.aspx?gridId=abGrid'); return false;"></span></li>
  <li><span id="VIEW_COLUMNSETUP" runat="server" onclick="openDlg('ColumnSetups.aspx?windowmode=1&amp;colsetpreviewkey=' + encodeURIComponent(currentKey())); return false;"></span></li>
  <li><span id="VIEW_FAVLIST" runat="server" onclick="onceDialogDone(function () { document.forms[0].submit(); }); openDlg('FavoriteLists.aspx'); return false;"></span></li>
  <li><span id="ADDTO_FAVLIST" runat="server" onclick="favListDlg('ADD', 'AddToFavoriteList'); return false;"></span></li>
  <li><span id="REMFR_FAVLIST" runat="server" onclick="favListDlg('REM', 'RemoveFromFavoriteList'); return false;"></span></li>
  <li><span id="CLEAR_LIST" runat="server" onclick="menuAction('CLEAR_LIST'); return false;"></span></li>
</ul>
<ul id="ddmenulist3" runat="server">
  <li><span id="UNDO_SEARCH" runat="server" onclick="gridPostIf('abGrid', 'UNDOSEARCHSTATUS', false, 'UndoSearch'); return false;"></span></li>
  <li><span id="UNDO_CLEAR" runat="server" onclick="gridCmd('ClearUndo'); return false;"></span></li>
  <li><span id="REPEAT_ALL_FIELDS" runat="server" onclick="gridPostIf('abGrid', 'LASTSEARCHAVAILABLE', true, 'LastSearch'); return false;"></span></li>
  <li><span id="LAST_CATALOG_SEARCHES" runat="server"></span></li>
  <li><span id="LastSearchesEmpty" runat="server"></span></li>
  <li><span id="LastCatalogSearch0" runat="server" onclick="gridCmd('RunLastCatalogSearch', this.getAttribute('data-key')); return false;"></span></li>
  <li><span id="LastCatalogSearch1" runat="server" onclick="gridCmd('RunLastCatalogSearch', this.getAttribute('data-key')); return false;"></span></li>
  <li><span id="LastCatalogSearch2" runat="server" onclick="gridCmd('RunLastCatalogSearch', this.getAttribute('data-key')); return false;"></span></li>
  <li><span id="LastCatalogSearch3" runat="server" onclick="gridCmd('RunLastCatalogSearch', this.getAttribute('data-key')); return false;"></span></li>
  <li><span id="LastCatalogSearch4" runat="server" onclick="gridCmd('RunLastCatalogSearch', this.getAttribute('data-key')); return false;"></span></li>
  <li><span id="LastCatalogSearch5" runat="server" onclick="gridCmd('RunLastCatalogSearch', this.getAttribute('data-key')); return false;"></span></li>
  <li><span id="LastCatalogSearch6" runat="server" onclick="gridCmd('RunLastCatalogSearch', this.getAttribute('data-key')); return false;"></span></li>
  <li><span id="LastCatalogSearch7" runat="server" onclick="gridCmd('RunLastCatalogSearch', this.getAttribute('data-key')); return false;"></span></li>
  <li><span id="LastCatalogSearch8" runat="server" onclick="gridCmd('RunLastCatalogSearch', this.getAttribute('data-key')); return false;"></span></li>
  <li><span id="LastCatalogSearch9" runat="server" onclick="gridCmd('RunLastCatalogSearch', this.getAttribute('data-key')); return false;"></span></li>
  <li><span id="RESET_LAST_SEARCHES" runat="server" onclick="gridCmd('ClearLastSearches'); return false;"></span></li>
  <li><span id="ddmenucmd201" runat="server" onclick="openDlg('AdvSearchDlg.aspx'); return false;"></span></li>
  <li><span id="ddmenucmd202" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=AbEntry&amp;r=1&amp;c=LastName&amp;s=' + encodeURIComponent(this.innerText)); return false;"></span></li>
  <li><span id="ddmenucmd203" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=AbEntry&amp;r=1&amp;c=FirstName&amp;s=' + encodeURIComponent(this.innerText)); return false;"></span></li>
  <li><span id="ddmenucmd204" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=AbEntry&amp;r=1&amp;c=CompanyName&amp;s=' + encodeURIComponent(this.innerText)); return false;"></span></li>
  <li><span id="ddmenucmd205" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=AbEntry&amp;r=1&amp;c=EmailAddresses&amp;s=' + encodeURIComponent(this.innerText)); return false;"></span></li>
  <li><span id="ddmenucmd206" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=AbEntry&amp;r=1&amp;c=City&amp;s=' + encodeURIComponent(this.innerText)); return false;"></span></li>
  <li><span id="ddmenucmd207" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=AbEntry&amp;r=1&amp;c=StateProvince&amp;s=' + encodeURIComponent(this.innerText)); return false;"></span></li>
  <li><span id="ddmenucmd208" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=AbEntry&amp;r=1&amp;c=ZipCode&amp;s=' + encodeURIComponent(this.innerText)); return false;"></span></li>
  <li><span id="ddmenucmd209" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=AbEntry&amp;r=1&amp;c=ClientId&amp;s=' + encodeURIComponent(this.innerText)); return false;"></span></li>
  <li><span id="ddmenucmd210" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=AbEntry&amp;r=1&amp;c=Phones&amp;s=' + encodeURIComponent(this.innerText)); return false;"></span></li>
  <li><span id="ddmenucmd211" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=AbEntry&amp;r=1&amp;c=AddressLine1&amp;s=' + encodeURIComponent(this.innerText)); return false;"></span></li>
  <li><span id="ddmenucmd212" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=AbEntry&amp;r=1&amp;c=AddressLine2&amp;s=' + encodeURIComponent(this.innerText)); return false;"></span></li>
  <li><span id="ddmenucmd213" runat="server" onclick="openDlg('QuickSearchDlgDate.aspx?t=AbEntry&amp;doRange=true&amp;c=LastModifyDate&amp;s=' + encodeURIComponent(this.innerText)); return false;"></span></li>
  <li><span id="ddmenucmd214" runat="server" onclick="openDlg('QuickSearchDlgDate.aspx?t=AbEntry&amp;c=LastModifyDate&amp;s=' + encodeURIComponent(this.innerText)); return false;"></span></li>
  <li><span id="ddmenucmd215" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=AbEntry&amp;r=1&amp;c=Owner&amp;s=' + encodeURIComponent(this.innerText)); return false;"></span></li>
  <li><span id="SEARCH_NOTES" runat="server" onclick="openDlg('AdvSearch/SearchNotes.aspx'); return false;"></span></li>
  <li><span id="SEARCH_DOCUMENTS" runat="server" onclick="openDlg('AdvSearch/SearchDocuments.aspx'); return false;"></span></li>
</ul>
<ul id="ddmenulist4" runat="server">
  <li><span id="ACTION_CREATEOPP" runat="server" onclick="openDlg('TabbedDialogs/OpportunityTabDlg.aspx'); return false;"></span></li>
  <li><span id="ACTION_CREATECASE" runat="server" onclick="openDlg('TabbedDialogs/CustomerCase.aspx'); return false;"></span></li>
  <li><span id="ACTION_MAKECALL" runat="server" onclick="openDlg('PhoneDialer/PhoneDailer.aspx?gridID=ABGRID&amp;selectedEntryKey=' + encodeURIComponent(currentKey())); return false;"></span></li>
  <li><span id="ACTION_RECVCALL" runat="server" onclick="openDlg('PhoneDialer/PhoneDailer.aspx?mode=RECEIVE'); return false;"></span></li>
  <li><span id="ACTION_TIMETASK" runat="server" onclick="openDlg('TimerHelper.aspx?gridID=ABGRID&amp;selKey=' + encodeURIComponent(currentKey())); return false;"></span></li>
  <li><span id="ACTION_CREATEAPPT" runat="server" onclick="openDlg('TabbedDialogs/TabDialogFrame.aspx?TabDialog=Appointment&amp;src=AB&amp;s=Appointment&amp;linkKey=' + encodeURIComponent(currentKey())); return false;"></span></li>
  <li><span id="ACTION_CREATETASK" runat="server" onclick="openDlg('Hotlist/HotlistTask.aspx?mode=new&amp;key=' + encodeURIComponent(currentKey())); return false;"></span></li>
  <li><span id="ACTION_SCHEDULEACTIONPLAN" runat="server" onclick="openDlg('ActionPlan/ScheduleActionPlan.aspx?currentEntryKey=' + encodeURIComponent(currentKey())); return false;"></span></li>
  <li><span id="ACTION_WRITEEMAIL" runat="server" onclick="if (!emailOk) alert(JSS_MsgEmailNotSetupProfile); else openTicked('EmailDialog/SendEmail.aspx?gridID=abGrid&amp;entrySelection=1&amp;currentEntryKey=' + encodeURIComponent(currentKey())); return false;"></span></li>
  <li><span id="ACTION_DRAWMAP" runat="server" onclick="openDlg('DrawMap.aspx?selectedEntryKey=' + encodeURIComponent(currentKey())); return false;"></span></li>
</ul>
<ul id="ddmenulist5" runat="server">
  <li><span id="PRINT_COLUMNREPORT" runat="server" onclick="openDlg('ColumnReport/PrintOptions.aspx?emp=1&amp;gridId=abGrid'); return false;"></span></li>
</ul>
</div>
<asp:PlaceHolder ID="ActiveXHolder" runat="server" />
<input type="hidden" id="hidContactSwitched" runat="server" />
<input type="hidden" id="hidCurrentSortExpression" runat="server" />
<input type="hidden" id="hidTimerStarted" runat="server" />
<input type="hidden" id="hidCurrentColSetupKey" runat="server" />
<mg:MaxGrid2 ID="abGrid" runat="server" />
<asp:Panel ID="ScriptHolder" runat="server" />
</form>
</body>
</html>
