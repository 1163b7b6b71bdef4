<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.EntrySelector" %>
<!DOCTYPE html>
<html>
<head><title>Entry Selector</title><script type="text/javascript">
function window_close(r) { window.close(); }
function validateInput(n) { return true; }
// The grid's row chosen, a text box's search option, the status of a search, the texts typed before it.
function selectEntry(k, i) {
  document.getElementById('currentKey').value = k;
  var rows = document.getElementById('contactGrid').rows;
  for (var j = 1; j < rows.length; j++) rows[j].style.backgroundColor = (j - 1 == i) ? '#c8d8f0' : '';
}
function selectListItem(i) { document.getElementById('searchForEntry_' + i).checked = true; }
function showStatus() { document.body.style.cursor = 'wait'; return true; }
function fillTextBoxes(l, c) { var t = document.getElementById('lastNameTB'); if (t) t.value = l; t = document.getElementById('companyTB'); if (t) t.value = c; }
function entryChosen() { var k = document.getElementById('currentKey').value; if (window.opener && window.opener.dialogDone) window.opener.dialogDone(k); window.returnValue = k; window.close(); }
</script></head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<input type="hidden" id="currentKey" runat="server" />
<asp:RadioButtonList ID="searchForEntry" runat="server" />
<asp:Button ID="searchButton" runat="server" />
<asp:CheckBox ID="ignoreLeads" runat="server" />
<asp:CheckBox ID="partnersOnly" runat="server" />
<input type="button" id="OkButton" runat="server" onclick="entryChosen()" />
<input type="button" id="CancelButton" runat="server" onclick="window.close()" />
<asp:Label ID="labelForGrid" runat="server" />
<asp:DataGrid ID="contactGrid" runat="server" />
</form>
</body>
</html>
