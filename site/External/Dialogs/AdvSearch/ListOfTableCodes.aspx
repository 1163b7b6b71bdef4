<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.AdvSearch.ListOfTableCodes" %>
<!DOCTYPE html>
<html>
<head><title>ListOfTableCodes</title><script type="text/javascript">
function window_close(r) { window.close(); }
function validateInput(n) { return true; }
</script></head>
<body>
<form id="Form1" runat="server">
<asp:Table ID="CodeList" runat="server" />
</form>
</body>
</html>
