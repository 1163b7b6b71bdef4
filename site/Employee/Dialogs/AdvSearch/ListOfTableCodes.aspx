<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.AdvSearch.ListOfTableCodes" %>
<!DOCTYPE html>
<html>
<head><title>Table Codes</title><style type="text/css">/* a code's "hidden" tells an inactive code ("1") from an active one ("0"), which is shown */ td[hidden="0"] { display: table-cell; }</style><script type="text/javascript">
function window_close(r) { window.close(); }
function validateInput(n) { return true; }
// a ticked code (its box FV<value>) is listed in the value-set dialog's values
function __updateParent(box, text) { parent.listValue(text, box.id.substring(2), box.checked); }
</script></head>
<body>
<form id="Form1" runat="server">
<asp:Table ID="CodeList" runat="server" />
<asp:CheckBox ID="ShowHiddenCheckBox" runat="server" />
</form>
</body>
</html>
