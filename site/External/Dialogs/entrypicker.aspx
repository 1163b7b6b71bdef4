<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.EntryPicker" %>
<!DOCTYPE html>
<html>
<head><title>Entry Picker</title>
<script type="text/javascript">
function GBI(id) { return document.getElementById(id); }
// A search box's focus chooses its kind of search; the boxes get back what was typed in them after a post-back.
function selectListItem(i) { var r = GBI('searchForEntry_' + i); if (r) r.checked = true; return true; }
function fillTextBoxes(lastName, company) { if (GBI('lastNameTB')) GBI('lastNameTB').value = lastName; if (GBI('companyTB')) GBI('companyTB').value = company; }
function showStatus() { GBI('labelForGrid').innerHTML = '...'; return true; }
// A row's click chooses its entry; OK (submit, called by the page) answers with it.
function selectEntry(key, row) { GBI('currentKey').value = key; var rows = document.querySelectorAll('tr[onclick^="selectEntry"]'); for (var i = 0; i < rows.length; i++) rows[i].style.backgroundColor = i == row ? 'highlight' : ''; }
function submit() { window.returnValue = GBI('currentKey').value; window.close(); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<input type="hidden" id="currentKey" runat="server" />
<asp:RadioButtonList ID="searchForEntry" runat="server" />
<asp:CheckBox ID="ignoreLeads" runat="server" />
<asp:CheckBox ID="partnersOnly" runat="server" />
<asp:Button ID="searchButton" runat="server" />
<asp:Label ID="labelForGrid" runat="server" />
<asp:DataGrid ID="contactGrid" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
