<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.AdvSearch.SelectFieldsDlg" %>
<!DOCTYPE html>
<html>
<head><title>SelectFieldsDlg</title><script type="text/javascript">
function window_close(r) { window.close(); }
function validateInput(n) { return true; }
</script></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="dlgResult" runat="server" />
<asp:ListBox ID="FieldsList" runat="server" />
<asp:PlaceHolder ID="IFramePlaceHolder" runat="server" />
<asp:ListBox ID="SelectedList" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
