<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.WAbout.WhereaboutsIFrame" %>
<!DOCTYPE html>
<html>
<head><title>Whereabouts</title>
<script type="text/javascript">
function showUserStatus(key) { window.location.href = 'waboutdetails.aspx?key=' + key; return false; }
</script>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="currentKey" runat="server" />
<input type="hidden" id="SelectedRowIndex" runat="server" />
<input type="hidden" id="SortExpression" runat="server" />
<asp:DataGrid ID="userGrid" runat="server" AutoGenerateColumns="true" AllowSorting="true" />
<asp:ImageButton ID="HiddenSubmit" runat="server" Style="display:none" />
</form>
</body>
</html>
