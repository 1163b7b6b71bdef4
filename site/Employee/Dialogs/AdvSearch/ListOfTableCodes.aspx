<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.AdvSearch.ListOfTableCodes" %>
<!DOCTYPE html>
<html>
<head><title>Table Codes</title><script type="text/javascript">
function window_close(r) { window.close(); }
function validateInput(n) { return true; }
</script></head>
<body>
<form id="Form1" runat="server">
<asp:Table ID="CodeList" runat="server" />
<asp:CheckBox ID="ShowHiddenCheckBox" runat="server" />
</form>
</body>
</html>
