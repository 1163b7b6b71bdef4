<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.CaseSelector" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title>
<script type="text/javascript">
// A row clicked (or the first one, chosen by the page): its case is the one OK hands back.
function selectEntry(key, row) {
  document.getElementById('currentKey').value = key;
  var rows = document.getElementById('contactGrid').rows;
  for (var i = 0; i < rows.length; i++) rows[i].style.backgroundColor = rows[i].id.match(/row\d+$/) == 'row' + row ? '#dde4ee' : '';
}
function window_close(r) { window.close(); }
function caseChosen() { var k = document.getElementById('currentKey').value; if (window.opener && window.opener.dialogDone) window.opener.dialogDone(k); window.returnValue = k; window.close(); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<script type="text/javascript">
// The search is posted: the grid's line says so meanwhile.
function showStatus() { document.getElementById('labelForGrid').innerHTML = '<%= interfaceStringSearching %>'; return true; }
</script>
<input type="hidden" id="currentKey" runat="server" />
<script type="text/javascript">
// The case chosen is one of the list shown: none until a row (or the page, its first) is chosen.
document.getElementById('currentKey').value = '';
</script>
<asp:RadioButtonList ID="searchForEntry" runat="server" AutoPostBack="true" />
<asp:CheckBox ID="chkShowUnresolvedOnly" runat="server" />
<asp:Panel ID="panelSearch" runat="server">
<table>
<tr><td><asp:Label ID="lblCaseNumber" runat="server" /></td><td><asp:TextBox ID="txtCaseNumber" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblParentName" runat="server" /></td><td><asp:TextBox ID="txtParentName" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblContactName" runat="server" /></td><td><asp:TextBox ID="txtContactName" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblSubject" runat="server" /></td><td><asp:TextBox ID="txtSubject" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblStatus" runat="server" /></td><td><asp:DropDownList ID="ddlStatus" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblAssignedTo" runat="server" /></td><td><asp:DropDownList ID="ddlAssignedTo" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Button ID="searchButton" runat="server" />
<br /><asp:Label ID="labelForGrid" runat="server" />
<asp:DataGrid ID="contactGrid" runat="server" AllowPaging="true" />
<iframe id="pleaseWaitIframe" runat="server" style="display:none"></iframe>
<input type="button" id="OkButton" runat="server" onclick="caseChosen()" />
<input type="button" id="CancelButton" runat="server" onclick="window.close()" />
</form>
</body>
</html>
