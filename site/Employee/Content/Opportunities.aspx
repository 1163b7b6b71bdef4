<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.Opportunities" %>
<%@ Register TagPrefix="mg" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>Opportunities</title>
<style type="text/css">.ddmenulist { display:none; position:absolute; background:#fff; border:1px solid #808080 } .ddmenucommand { cursor:pointer }</style>
<script type="text/javascript" src="GridMenu.js"></script>
<script type="text/javascript">
toolbarAsMenu({ DeleteBtn: 'EDIT__DELETE' }); // the toolbar's Delete asks first, as the menu's Delete
function openddmenu(el, id) { var m = document.getElementById(id); if (m) m.style.display = m.style.display == 'block' ? 'none' : 'block'; return false; }
var emailOk = false;
function currentKey() { var f = document.forms[0]; for (var i = 0; i < f.elements.length; i++) { var e = f.elements[i]; if (e.type == 'radio' && e.checked) return e.value; } return ''; }
function openDlg(url) { window.open('../Dialogs/' + url, '_blank', 'width=780,height=600,resizable=yes,scrollbars=yes'); }
function openTicked(url) { openTickedOf('oppGrid', url); }
function dialogDone(v) { document.forms[0].submit(); }
// A dialog of the chosen opportunity (its key ends the address).
function oppDlg(url) { var k = currentKey(); if (k == '') { alert(JSS_NoneOppSelected); return; } openDlg(url + encodeURIComponent(k)); }
// The chosen opportunity's entry (its contact, else its company), as the grid's data server gives it.
function oppEntry() { var k = currentKey(); if (k == '') { alert(JSS_NoneOppSelected); return null; } var r = new XMLHttpRequest(); r.open('GET', '../MaxGrid/Server/MaxGridDataServer.aspx?gridId=oppGrid&command=extra&codeId=VIEWINABBTN&key=' + encodeURIComponent(k), false); r.send(null); var t = JSON.parse(r.responseText).tables.ExtraData; return t ? t[0][0] : null; }
// View in address book: the chosen opportunity's entry opens in the entry dialog.
function viewInAb() { var e = oppEntry(); if (e) openDlg('TabbedDialogs/Dialog.aspx?key=' + encodeURIComponent(e)); }
// A command of the grid's provider (with its parameter p, if any), posted with the ticked and the chosen rows.
function gridCmd(c, p) { gridPost('oppGrid', c, p); }
// Search > Last catalog searches: the grid's provider lists them; a chosen one runs as its command.
function lastSearches() { fillLastSearches('oppGrid'); }
document.addEventListener('DOMContentLoaded', lastSearches);
// Undo search: the grid's provider shows the list before the last search, when it keeps one.
function undoSearch() { gridPostIf('oppGrid', 'UNDOSEARCHSTATUS', false, 'UndoSearch'); }
// Repeat all fields: the grid's provider runs the last all-fields search again, when there is one.
function repeatAllFields() { gridPostIf('oppGrid', 'LASTSEARCHAVAILABLE', true, 'LastSearch'); }
// The column setups dialog's "Use now" (or Close after a change): the grid reads its column setups again.
function refreshColumnSetup() { gridCmd('RefreshColumnSetup'); }
function favListDlg(mode, cmd) { favoriteListDialog('oppGrid', 2, mode, cmd); }
// The grid's toolbar Add opens the new opportunity's dialog, as the menu's command does; View in address book the chosen one's entry.
document.addEventListener('click', function (e) {
  var b = e.target.closest ? e.target.closest('button') : null;
  var handler = b && /\$cmd$/.test(b.name) && { AddBtn: function () { openDlg('TabbedDialogs/OpportunityTabDlg.aspx'); }, ViewInAbBtn: viewInAb }[b.value];
  if (handler) { e.preventDefault(); handler(); }
}, true);
</script>
</head>
<body>
<form id="Form1" runat="server">
<div class="headermenu"><% if (TopMenus != null) for (int i = 0; i < TopMenus.Count; i++) { %><span class="ddmenuhead" onclick="openddmenu(this, 'ddmenulist<%= i %>')"><%= ((Valraria.Web.UI.TopMenu)TopMenus[i]).Text %></span> <% } %></div>
<div id="ddmenulist0" class="ddmenulist" runat="server">
<div id="EDIT__ADDNEW" class="ddmenucommand" runat="server" onclick="openDlg('TabbedDialogs/OpportunityTabDlg.aspx')"></div>
<div class="ddmenucommand" onclick="openDlg('TabbedDialogs/OpportunityTabDlg.aspx?key=' + currentKey())">Open</div>
<div id="EDIT__DELETE" class="ddmenucommand" runat="server" onclick="if (confirmDelete(JSS_MsgConfirmDelOpps, JSS_MsgConfirmDelOpp)) menuAction('EDIT__DELETE')"></div>
<div id="EDIT__GLOBAL_EDIT" class="ddmenucommand" runat="server" onclick="openTicked('TabbedDialogs/OppGlobalEdit.aspx')"></div>
<div id="EDIT_DEFAULTENTRY" class="ddmenucommand" runat="server" onclick="openDlg('TabbedDialogs/OpportunityTabDlg.aspx?entryType=DEFAULTENTRY')"></div>
<div id="DEFAULT_NOTE" class="ddmenucommand" runat="server" onclick="openDlg('defaultnote.aspx?type=opportunity')"></div>
<div id="EDIT_OPP_MONITORING" class="ddmenucommand" runat="server" onclick="oppDlg('CSCases/monitorcase.aspx?key=')"></div>
<div id="ddmenucmd008" class="ddmenucommand" runat="server" onclick="tickRows(true)"></div>
<div id="ddmenucmd009" class="ddmenucommand" runat="server" onclick="tickRows(false)"></div>
<div id="ddmenucmd010" class="ddmenucommand" runat="server" onclick="tickRows(null)"></div>
<div id="MAKE_SELECTED_LIST_CURRENT" class="ddmenucommand" runat="server" onclick="menuAction('MAKE_SELECTED_LIST_CURRENT')"></div>
</div>
<div id="ddmenulist1" class="ddmenulist" runat="server">
<div id="VIEW_COLORINGRULES" class="ddmenucommand" runat="server" onclick="openDlg('ColoringRules/ColoringRules.aspx?gridId=oppGrid')"></div>
<div id="VIEW_COLUMNSETUP" class="ddmenucommand" runat="server" onclick="openDlg('ColumnSetups.aspx?windowmode=2&amp;colsetpreviewkey=' + encodeURIComponent(currentKey()))"></div>
<div id="VIEW_FAVLISTS" class="ddmenucommand" runat="server" onclick="openDlg('FavoriteLists.aspx?usgctx=2')"></div>
<div id="ADDTO_FAVLIST" class="ddmenucommand" runat="server" onclick="favListDlg('ADD', 'AddToFavoriteList')"></div>
<div id="REMFR_FAVLIST" class="ddmenucommand" runat="server" onclick="favListDlg('REM', 'RemoveFromFavoriteList')"></div>
<div id="CLEAR_LIST" class="ddmenucommand" runat="server" onclick="menuAction('CLEAR_LIST')"></div>
</div>
<div id="ddmenulist2" class="ddmenulist" runat="server">
<div id="UNDO_SEARCH" class="ddmenucommand" runat="server" onclick="undoSearch()"></div>
<div id="UNDO_CLEAR" class="ddmenucommand" runat="server" onclick="gridCmd('ClearUndo')"></div>
<div id="REPEAT_ALL_FIELDS" class="ddmenucommand" runat="server" onclick="repeatAllFields()"></div>
<div id="LAST_CATALOG_SEARCHES" class="ddmenucommand" runat="server" onclick="lastSearches()"></div>
<div id="LastSearchesEmpty" class="ddmenucommand" runat="server" onclick="return false"></div>
<div id="LastCatalogSearch0" class="ddmenucommand" runat="server" onclick="gridCmd('RunLastCatalogSearch', this.getAttribute('data-key'))"></div>
<div id="LastCatalogSearch1" class="ddmenucommand" runat="server" onclick="gridCmd('RunLastCatalogSearch', this.getAttribute('data-key'))"></div>
<div id="LastCatalogSearch2" class="ddmenucommand" runat="server" onclick="gridCmd('RunLastCatalogSearch', this.getAttribute('data-key'))"></div>
<div id="LastCatalogSearch3" class="ddmenucommand" runat="server" onclick="gridCmd('RunLastCatalogSearch', this.getAttribute('data-key'))"></div>
<div id="LastCatalogSearch4" class="ddmenucommand" runat="server" onclick="gridCmd('RunLastCatalogSearch', this.getAttribute('data-key'))"></div>
<div id="LastCatalogSearch5" class="ddmenucommand" runat="server" onclick="gridCmd('RunLastCatalogSearch', this.getAttribute('data-key'))"></div>
<div id="LastCatalogSearch6" class="ddmenucommand" runat="server" onclick="gridCmd('RunLastCatalogSearch', this.getAttribute('data-key'))"></div>
<div id="LastCatalogSearch7" class="ddmenucommand" runat="server" onclick="gridCmd('RunLastCatalogSearch', this.getAttribute('data-key'))"></div>
<div id="LastCatalogSearch8" class="ddmenucommand" runat="server" onclick="gridCmd('RunLastCatalogSearch', this.getAttribute('data-key'))"></div>
<div id="LastCatalogSearch9" class="ddmenucommand" runat="server" onclick="gridCmd('RunLastCatalogSearch', this.getAttribute('data-key'))"></div>
<div id="RESET_LAST_SEARCHES" class="ddmenucommand" runat="server" onclick="gridCmd('ClearLastSearches')"></div>
<div id="Search_AllFields" class="ddmenucommand" runat="server" onclick="openDlg('AdvSearchDlg.aspx?ownertype=OPPORTUNITY')"></div>
<div id="Search_Status" class="ddmenucommand" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=Opportunity&amp;c=Status&amp;s=' + encodeURIComponent(JSS_SearchByStatus))"></div>
<div id="Search_CompanyIndividual" class="ddmenucommand" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=Opportunity&amp;c=ParentName&amp;s=' + encodeURIComponent(JSS_SearchByCompany))"></div>
<div id="Search_ContactName" class="ddmenucommand" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=Opportunity&amp;c=ContactName&amp;s=' + encodeURIComponent(JSS_SearchByContactName))"></div>
<div id="Search_Objective" class="ddmenucommand" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=Opportunity&amp;c=Objective&amp;s=' + encodeURIComponent(JSS_SearchByObjective))"></div>
<div id="Search_TeamName" class="ddmenucommand" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=Opportunity&amp;c=Team&amp;s=' + encodeURIComponent(JSS_SearchByTeamName))"></div>
<div id="Search_Leader" class="ddmenucommand" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=Opportunity&amp;c=TeamLeader&amp;s=' + encodeURIComponent(JSS_SearchByTeamLeader))"></div>
<div id="Search_Stage" class="ddmenucommand" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=Opportunity&amp;c=Rating&amp;s=' + encodeURIComponent(JSS_SearchByStage))"></div>
<div id="Search_Rating" class="ddmenucommand" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=Opportunity&amp;c=60045&amp;s=' + encodeURIComponent(JSS_SearchByConfRating))"></div>
<div id="Search_Revenue" class="ddmenucommand" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=Opportunity&amp;r=1&amp;c=ActualRevenue&amp;s=' + encodeURIComponent(JSS_SearchByRevenue))"></div>
<asp:PlaceHolder ID="phSearchCurrency" runat="server"><div id="Search_Currency" class="ddmenucommand" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=Opportunity&amp;m=1&amp;c=RevenueCurrencyKey')"></div></asp:PlaceHolder>
<div id="Search_Strategy" class="ddmenucommand" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=Opportunity&amp;c=StrategyKey&amp;s=' + encodeURIComponent(JSS_SearchByStrategy))"></div>
<div id="Search_Partner" class="ddmenucommand" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=Opportunity&amp;c=PartnerOnly&amp;s=' + encodeURIComponent(JSS_SearchByPartner))"></div>
<div id="Search_Competitor" class="ddmenucommand" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=Opportunity&amp;c=CompetitorOnly&amp;s=' + encodeURIComponent(JSS_SearchByCompetitor))"></div>
<div id="Search_CloseDate" class="ddmenucommand" runat="server" onclick="openDlg('QuickSearchDlgDate.aspx?t=Opportunity&amp;c=CloseDate&amp;s=' + encodeURIComponent(JSS_SearchByCloseDate))"></div>
<div id="Search_Reason" class="ddmenucommand" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=Opportunity&amp;c=Reason&amp;s=' + encodeURIComponent(JSS_SearchByCompReason))"></div>
<div id="Search_Creator" class="ddmenucommand" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=Opportunity&amp;c=Creator&amp;s=' + encodeURIComponent(JSS_SearchByCreator))"></div>
<div id="Search_Identification" class="ddmenucommand" runat="server" onclick="openDlg('QuickSearchDlg.aspx?t=Opportunity&amp;c=OpportunityId&amp;s=' + encodeURIComponent(JSS_SearchByOpportunityId))"></div>
<div id="SEARCH_NOTES" class="ddmenucommand" runat="server" onclick="openDlg('AdvSearch/SearchNotes.aspx?ctx=1')"></div>
<div id="SEARCH_DOCUMENTS" class="ddmenucommand" runat="server" onclick="openDlg('AdvSearch/SearchDocuments.aspx?ctx=1')"></div>
</div>
<div id="ddmenulist3" class="ddmenulist" runat="server">
<div id="ACTION_MAKECALL" class="ddmenucommand" runat="server" onclick="openDlg('PhoneDialer/PhoneDailer.aspx?gridID=OPPGRID&amp;selectedEntryKey=' + encodeURIComponent(currentKey()))"></div>
<div id="ACTION_RECVCALL" class="ddmenucommand" runat="server" onclick="openDlg('PhoneDialer/PhoneDailer.aspx?mode=RECEIVE')"></div>
<div id="ACTION_TIMETASK" class="ddmenucommand" runat="server" onclick="oppDlg('TimerHelper.aspx?gridID=OPPGRID&amp;selKey=')"></div>
<div id="ACTION_CREATEAPPT" class="ddmenucommand" runat="server" onclick="oppDlg('TabbedDialogs/TabDialogFrame.aspx?TabDialog=Appointment&amp;src=OPP&amp;s=Appointment&amp;linkKey=')"></div>
<div id="ACTION_CREATETASK" class="ddmenucommand" runat="server" onclick="oppDlg('Hotlist/HotlistTask.aspx?mode=new&amp;key=')"></div>
<div id="ACTION_WRITEEMAIL" class="ddmenucommand" runat="server" onclick="if (!emailOk) alert(JSS_MsgEmailNotSetupProfile); else openTicked('EmailDialog/SendEmail.aspx?gridID=oppGrid&amp;entrySelection=1&amp;currentEntryKey=' + encodeURIComponent(currentKey()))"></div>
<div id="ACTION_DRAWMAP" class="ddmenucommand" runat="server" onclick="var e = oppEntry(); if (e) openDlg('DrawMap.aspx?selectedEntryKey=' + encodeURIComponent(e))"></div>
</div>
<div id="ddmenulist4" class="ddmenulist" runat="server">
<div id="PRINT_COLUMNREPORT" class="ddmenucommand" runat="server" onclick="openDlg('ColumnReport/PrintOptions.aspx?emp=1&amp;gridId=oppGrid')"></div>
</div>
<asp:PlaceHolder ID="ActiveXHolder" runat="server" />
<input type="hidden" id="hidCurrentSortExpression" runat="server" />
<input type="hidden" id="hidContactSwitched" runat="server" />
<input type="hidden" id="hidTimerStarted" runat="server" />
<input type="hidden" id="hidCurrentColSetupKey" runat="server" />
<mg:MaxGrid2 ID="oppGrid" runat="server" />
<asp:Panel ID="ScriptHolder" runat="server" />
</form>
</body>
</html>
