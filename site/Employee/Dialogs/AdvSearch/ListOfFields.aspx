<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.AdvSearch.ListOfFields" %>
<!DOCTYPE html>
<html>
<head><title>Fields</title><script type="text/javascript">
function window_close(r) { window.close(); }
function validateInput(n) { return true; }
</script></head>
<body>
<form id="FieldsList" runat="server">
<div id="pageTitle" runat="server"></div>
<input type="hidden" id="SelectedIdList" runat="server" />
<asp:TreeView ID="TreeViewControl" runat="server" />
<asp:PlaceHolder ID="placeholder" runat="server" />
<asp:CheckBox ID="ShowHiddenCheckBox" runat="server" />
</form>
</body>
</html>
