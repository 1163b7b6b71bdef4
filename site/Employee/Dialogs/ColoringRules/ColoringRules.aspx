<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_ColoringRules_ColoringRules" %>
<!DOCTYPE html>
<html>
<head><title>Coloring Rules</title><script type="text/javascript">
function window_close(r) { window.close(); }
function validateInput(n) { return true; }
</script></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="OwnerTypeHiddenField" runat="server" />
<input type="hidden" id="CurrentAppliedRule" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:ListBox ID="ColoringRulesList" runat="server" />
<asp:Button ID="AddButton" runat="server" />
<asp:Button ID="PropertiesButton" runat="server" />
<asp:Button ID="SaveButton" runat="server" />
<asp:Button ID="DeleteButton" runat="server" />
<asp:Button ID="ApplyButton" runat="server" />
<asp:Button ID="CloseButton" runat="server" />
</form>
</body>
</html>
