<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.AdvSearch.ListOfFields" %>
<!DOCTYPE html>
<html>
<head><title>ListOfFields</title><script type="text/javascript">
function window_close(r) { window.close(); }
function validateInput(n) { return true; }
</script></head>
<body>
<form id="FieldsList" runat="server">
<asp:PlaceHolder ID="placeholder" runat="server" />
</form>
</body>
</html>
