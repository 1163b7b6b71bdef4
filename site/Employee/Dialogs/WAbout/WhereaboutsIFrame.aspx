<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.WAbout.WhereaboutsIFrame" %>
<!DOCTYPE html>
<html>
<head><title>Whereabouts</title>
<script type="text/javascript">
function showUserStatus(key) { window.open('WAboutDetails.aspx?key=' + key, 'wabout'); return false; }
</script>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="currentKey" runat="server" />
<input type="hidden" id="SelectedRowIndex" runat="server" />
<input type="hidden" id="SortExpression" runat="server" />
<asp:DataGrid ID="userGrid" runat="server" AllowSorting="true" />
<asp:ImageButton ID="HiddenSubmit" runat="server" ImageUrl="../../images/spacer.gif" style="display:none" />
</form>
</body>
</html>
