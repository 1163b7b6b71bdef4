<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.AdvSearch.SelectFieldsDlg" %>
<!DOCTYPE html>
<html>
<head><title>Select Fields</title><script type="text/javascript">
function window_close(r) { window.close(); }
function validateInput(n) { return true; }
</script></head>
<body>
<form id="form1" runat="server">
<div id="pageTitle" runat="server"></div>
<input type="hidden" id="dlgResult" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
<asp:PlaceHolder ID="IFramePlaceHolder" runat="server" />
</form>
</body>
</html>
