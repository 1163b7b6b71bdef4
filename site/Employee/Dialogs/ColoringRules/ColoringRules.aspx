<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_ColoringRules_ColoringRules" %>
<!DOCTYPE html>
<html>
<head><title>Coloring Rules</title><script type="text/javascript" src="../Dialogs.js"></script>
<script type="text/javascript">
function validateInput(n) { return true; }
// Add, Properties and Save As: the rule's properties (a new rule has an empty key) for the list's kind of records;
// their OK lists the rules again.
function ruleProperties(button, query) {
	var key = document.getElementById('ColoringRulesList').value.replace(/^READ/, '');
	if (button != 'AddButton' && !key) return false;
	return openDialog('ColoringRuleProperties.aspx?ownertype=' + document.getElementById('OwnerTypeHiddenField').value + '&key=' + (button == 'AddButton' ? '' : encodeURIComponent(key)) + query,
		function (saved) { if (saved == '1') postBack(button); });
}
</script></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="OwnerTypeHiddenField" runat="server" />
<input type="hidden" id="CurrentAppliedRule" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:ListBox ID="ColoringRulesList" runat="server" />
<asp:Button ID="AddButton" runat="server" OnClientClick="return ruleProperties('AddButton', '');" />
<asp:Button ID="PropertiesButton" runat="server" OnClientClick="return ruleProperties('PropertiesButton', '');" />
<asp:Button ID="SaveButton" runat="server" OnClientClick="return ruleProperties('SaveButton', '&saveas=1');" />
<asp:Button ID="DeleteButton" runat="server" />
<asp:Button ID="ApplyButton" runat="server" />
<asp:Button ID="CloseButton" runat="server" />
</form>
</body>
</html>
