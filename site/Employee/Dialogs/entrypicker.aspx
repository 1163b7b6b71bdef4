<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.EntryPicker" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title></title>
<script type="text/javascript" src="Dialogs.js"></script>
<script type="text/javascript">
function el(id) { return document.getElementById(id); }
// The first load posts back once for the columns' headers (hdfRefreshCmd), which also lists the current entry.
function updateColumnHeaderText() { el('hdfRefreshCmd').value = 'PostBackToUpdateColumnHeaderText'; document.forms[0].submit(); }
function showStatus() { document.body.style.cursor = 'wait'; return true; }
// The search texts posted, written back in their boxes (plain inputs the page does not keep).
function fillTextBoxes(name, company) { if (el('lastNameTB')) el('lastNameTB').value = name; if (el('companyTB')) el('companyTB').value = company; }
// The e-mail picker's search needs a name or a company ("%" alone is none), as typed.
function searchButtonStatus() {
	var text = ['lastNameTB', 'companyTB'].map(function (id) { return el(id) ? el(id).value.replace(/%/g, '').trim() : ''; }).join('');
	el('searchButton').disabled = text == '';
	document.forms[0].oninput = searchButtonStatus;
}
// A row clicked is the entry chosen (currentKey), shown marked.
function selectEntry(key, row) {
	el('currentKey').value = key;
	var rows = el('contactGrid').rows;
	for (var i = 0; i < rows.length; i++) rows[i].style.backgroundColor = new RegExp('row' + row + '$').test(rows[i].id) ? '#dde4ee' : '';
}
// The e-mail picker: the address chosen in a row's list, for that row's entry.
function selectEmail(row, ddlId) {
	var list = el('contactGrid').rows[row + 1].getElementsByTagName('select')[0];
	el('selectedEmail').value = list.value;
	el('entryKeyOfSelectedEmail').value = el('currentKey').value;
}
// OK: the entry chosen (the e-mail picker: the address line) is the dialog's answer; a page that moves a contact takes it as entryPicked(key).
function submit() { var key = el('currentKey').value; if (key && window.opener && window.opener.entryPicked) { window.opener.entryPicked(key); window.close(); } else window_close(key); }
function submitEmailAddressLine(line) { window_close(line); }
function cancelAndClose() { window_close(); return false; }
</script></head>
<body>
<form id="Form1" runat="server">
<span id="pageTitle" runat="server"></span>
<input type="hidden" id="currentKey" runat="server" />
<input type="hidden" id="entryKeyOfSelectedEmail" runat="server" />
<input type="hidden" id="selectedEmail" runat="server" />
<asp:HiddenField ID="hdfRefreshCmd" runat="server" />
<asp:RadioButtonList ID="searchForEntry" runat="server" />
<asp:Button ID="searchButton" runat="server" />
<asp:CheckBox ID="ignoreLeads" runat="server" />
<asp:CheckBox ID="partnersOnly" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
<asp:Label ID="labelForGrid" runat="server" />
<asp:DataGrid ID="contactGrid" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"><Columns><asp:BoundColumn DataField="Name" /><asp:BoundColumn DataField="Column2" /><asp:TemplateColumn><ItemTemplate><asp:Label ID="lblCol3" runat="server" Text='<%# Eval("Column3") %>' /><asp:DropDownList ID="ddlEmail" runat="server" /></ItemTemplate></asp:TemplateColumn><asp:TemplateColumn><ItemTemplate><asp:Label ID="lblHiddenKey" runat="server" Text='<%# Eval("HiddenKey") %>' /></ItemTemplate></asp:TemplateColumn></Columns></asp:DataGrid>
<span id="pleaseWaitIframe" runat="server"></span>
</form>
</body>
</html>
