<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_PhoneDailer_PhoneCallTransfer" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server">Phone Call Transfer</title>
<script type="text/javascript">
function el(id) { return document.getElementById(id); }
// A user's row clicked: its row goes back on OK and its extension fills the box.
function selectEntry(key, row) {
  var rows = document.querySelectorAll('#gdvUser tr[onclick]');
  for (var i = 0; i < rows.length; i++) rows[i].style.backgroundColor = i == row ? '#dde4ee' : '';
  el('hidSelRow').value = row; el('txtExt').value = extArray[row];
}
// The first user stands chosen until another is clicked.
document.addEventListener('DOMContentLoaded', function () { if (el('gdvUser_row0')) selectEntry('', 0); });
// The chosen user's name or the number typed goes to the phone call window.
window.addEventListener('pagehide', function () { if (window.returnValue && window.opener && window.opener.onTransfer) window.opener.onTransfer(window.returnValue); });
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:Panel ID="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %></asp:Panel>
<table id="mainTable" runat="server"><tr><td>
<asp:Label ID="lblTransferTo" runat="server" /><br />
<asp:DataGrid ID="gdvUser" runat="server" />
<asp:Label ID="lblExt" runat="server" /> <asp:TextBox ID="txtExt" runat="server" />
</td></tr></table>
<table id="buttonTable" runat="server"><tr><td>
<asp:Button ID="btnOk" runat="server" /> <asp:Button ID="btnCancel" runat="server" OnClientClick="window.close(); return false;" />
</td></tr></table>
<input type="hidden" id="hidSelRow" runat="server" value="0" />
</form>
</body>
</html>
