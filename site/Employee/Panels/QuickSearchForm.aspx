<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Panels.QuickSearchForm" %>
<!DOCTYPE html>
<html>
<head><title><%# interfaceStringAdvSearch %></title>
<script type="text/javascript">
function quicksearchOnEnter() { return true; }
function quicserarch() { top.document.getElementById('content').src = '../Content/AddressBook.aspx'; }
</script>
</head>
<body>
<form id="Form1" runat="server">
<%# interfaceStringSearchTxt %> <asp:TextBox ID="searchText" runat="server" /><br />
<%# interfaceStringSearchBy %> <asp:DropDownList ID="searchByCombo" runat="server" /><br />
<%# interfaceStringSearchFor %> <asp:DropDownList ID="searchForCombo" runat="server" /><br />
<asp:Button ID="searchButton" runat="server" />
</form>
</body>
</html>
