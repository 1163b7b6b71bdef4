<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.AdvSearch.ValueSetTableDlg" %>
<!DOCTYPE html>
<html>
<head><title>ValueSetTableDlg</title><script type="text/javascript">
function window_close(r) { window.close(); }
function validateInput(n) { return true; }
</script></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="dlgResult" runat="server" />
<asp:Panel ID="Panel1" runat="server">
  <asp:Label ID="FieldName" runat="server" />
  <asp:PlaceHolder ID="IFramePlaceHolder" runat="server" />
  <asp:RadioButtonList ID="SearchConditions" runat="server" />
</asp:Panel>
<asp:ListBox ID="ValuesList" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
