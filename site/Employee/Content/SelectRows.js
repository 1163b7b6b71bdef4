// The grids' Edit menu: Select all, Deselect all and Invert selection tick the rows of the page's grids
// (how: true, false, or none to invert).
function tickRows(how) { var b = document.querySelectorAll('input[type="checkbox"][name$="$sel"]'); for (var i = 0; i < b.length; i++) b[i].checked = how == null ? !b[i].checked : how; }
// Make selected list current ends by running the page's Select all item on the new list (the page class calls ddmenucmd
// with that item's id).
function ddmenucmd(id) { document.getElementById(id).onclick(); }
