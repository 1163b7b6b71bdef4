<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.EntrySelector" %>
<!DOCTYPE html>
<html>
<head><title>Entry Selector</title><script type="text/javascript">
function window_close(r) { window.close(); }
function validateInput(n) { return true; }
</script></head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<input type="hidden" id="currentKey" runat="server" />
<asp:RadioButtonList ID="searchForEntry" runat="server" />
<asp:Button ID="searchButton" runat="server" />
<asp:CheckBox ID="ignoreLeads" runat="server" />
<asp:CheckBox ID="partnersOnly" runat="server" />
<input type="button" id="OkButton" runat="server" />
<input type="button" id="CancelButton" runat="server" />
<asp:Label ID="labelForGrid" runat="server" />
<asp:DataGrid ID="contactGrid" runat="server" />
</form>
</body>
</html>
