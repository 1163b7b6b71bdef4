// The grid pages' menus. Select all, Deselect all and Invert selection tick the rows of the page's grids
// (how: true, false, or none to invert).
function tickRows(how) { var b = document.querySelectorAll('input[type="checkbox"][name$="$sel"]'); for (var i = 0; i < b.length; i++) b[i].checked = how == null ? !b[i].checked : how; }
// Make selected list current ends by running the page's Select all item on the new list (the page class calls ddmenucmd
// with that item's id).
function ddmenucmd(id) { document.getElementById(id).onclick(); }
// A command of the grid's data provider (undo search, repeat the last all-fields search ...), with its parameter if any:
// the page is posted with it, with the ticked and the chosen rows, and shows the list again.
function gridPost(grid, cmd, param) { var f = document.forms[0]; f.appendChild(hiddenField(grid + '$cmd', cmd)); if (param != null) f.appendChild(hiddenField(grid + '$params', param)); f.submit(); }
// The keys of the grid's ticked rows.
function tickedKeys(grid) { var k = [], b = document.querySelectorAll('input[name="' + grid + '$sel"]:checked'); for (var i = 0; i < b.length; i++) k.push(b[i].value); return k; }
// A dialog on the ticked rows: the ticks go to the grid's data server (its selection) before the dialog reads them.
function openTickedOf(grid, url) { var r = new XMLHttpRequest(); r.open('GET', '../MaxGrid/Server/MaxGridDataServer.aspx?gridId=' + grid + '&pageSize=0&selection=' + encodeURIComponent(tickedKeys(grid).join(',')), false); r.send(null); openDlg(url); }
function hiddenField(n, v) { var i = document.createElement('input'); i.type = 'hidden'; i.name = n; i.value = v; return i; }
// The grid data server's answer to codeId (its ExtraData).
function gridAnswer(grid, codeId) { var r = new XMLHttpRequest(); r.open('GET', '../MaxGrid/Server/MaxGridDataServer.aspx?gridId=' + grid + '&command=extra&codeId=' + codeId, false); r.send(null); return JSON.parse(r.responseText).extra.ExtraData; }
// The command only when the grid's answer to codeId is as wanted: undo when its undo list is not empty, repeat when there
// is a last all-fields search.
function gridPostIf(grid, codeId, want, cmd) { if (gridAnswer(grid, codeId)[0] === want) gridPost(grid, cmd); }
// Last catalog searches: the saved searches last run (the grid's list: their count, then "key|name" each) name the items
// LastCatalogSearch0-9, each running its search again (RunLastCatalogSearch with its key); with none, the empty item shows.
function fillLastSearches(grid) {
  var list = gridAnswer(grid, 'LASTCATALOGSEARCHES') || ['0'];
  for (var i = 0, e; (e = document.getElementById('LastCatalogSearch' + i)); i++) {
    var s = list[i + 1] || ''; e.style.display = s ? '' : 'none'; e.textContent = s.substring(s.indexOf('|') + 1); e.setAttribute('data-key', s.split('|')[0]);
  }
  var empty = document.getElementById('LastSearchesEmpty');
  if (empty) empty.style.display = list.length > 1 ? 'none' : '';
}
// The next dialog's answer (dialogDone) goes to then, once; the page's own dialogDone, if any, answers those after it.
function onceDialogDone(then) { var done = window.dialogDone; window.dialogDone = function (v) { window.dialogDone = done; then(v); }; }
// Add to / Remove from favourite list: the dialog chooses the list (of the lists' usage context ctx) and the rows (the
// ticked ones, else the chosen one), kept in the session for the grid's command.
function favoriteListDialog(grid, ctx, mode, cmd) { onceDialogDone(function (v) { if (v != '0') gridPost(grid, cmd); }); openDlg('FavoriteListsModify.aspx?usgctx=' + ctx + '&mode=' + mode + (tickedKeys(grid).length ? '' : '&emp=1')); }
// A menu's Delete asks first, with the page's text for several ticked rows (many), else for one (one, or many when the
// page has one text); true on OK.
function confirmDelete(many, one) { return confirm(one && document.querySelectorAll('input[type="checkbox"][name$="$sel"]:checked').length < 2 ? one : many); }
// Grid toolbar buttons that go the way of the page's menu items (items: the button's command -> the item's id): the
// item's onclick runs instead of the grid's own command, so a toolbar Delete asks first as the menu's Delete does.
function toolbarAsMenu(items) {
  document.addEventListener('click', function (e) {
    var b = e.target.closest ? e.target.closest('button') : null, item = b && /\$cmd$/.test(b.name) && document.getElementById(items[b.value]);
    if (item) { e.preventDefault(); item.onclick(); }
  }, true);
}
