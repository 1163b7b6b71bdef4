<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.EntryPicker" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title></title>
<script type="text/javascript">
// The picked entry (its row's key in currentKey) goes to the page that opened the picker: entryPicked(key).
function selectEntry(key, row) { document.getElementById('currentKey').value = key; var rows = document.querySelectorAll('#contactGrid tr'); for (var i = 0; i < rows.length; i++) rows[i].style.backgroundColor = rows[i].id.split('_').pop() == 'row' + row ? '#c0d8f0' : ''; }
function submit() { var key = document.getElementById('currentKey').value; window.returnValue = key; if (key && window.opener && window.opener.entryPicked) window.opener.entryPicked(key); window.close(); }
function cancelAndClose() { window.close(); return false; }
function showStatus() { document.body.style.cursor = 'wait'; return true; }
function fillTextBoxes(name, company) { var n = document.getElementById('lastNameTB'), c = document.getElementById('companyTB'); if (n) n.value = name; if (c) c.value = company; }
function updateColumnHeaderText() { document.getElementById('hdfRefreshCmd').value = 'PostBackToUpdateColumnHeaderText'; document.forms[0].submit(); }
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
