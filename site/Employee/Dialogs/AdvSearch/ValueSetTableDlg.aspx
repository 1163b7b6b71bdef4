<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.AdvSearch.ValueSetTableDlg" %>
<!DOCTYPE html>
<html>
<head><title>Values</title><script type="text/javascript">
function window_close(r) { window.close(); }
function validateInput(n) { return true; }
</script></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="dlgResult" runat="server" />
<input type="hidden" id="dlgShowHidden" runat="server" />
<asp:Label ID="FieldName" runat="server" />
<asp:PlaceHolder ID="IFramePlaceHolder" runat="server" />
<div id="SearchConditionsLegend" runat="server"></div>
<asp:RadioButtonList ID="SearchConditions" runat="server" />
<div id="SearchConditionsFieldset" runat="server"></div>
<asp:ListBox ID="ValuesList" runat="server" />
<asp:CheckBox ID="ckSearchNoVal" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
