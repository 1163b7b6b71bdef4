<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_ColoringRules_ColoringRuleProperties" %>
<!DOCTYPE html>
<html>
<head><title>Coloring Rule Properties</title><script type="text/javascript" src="../Dialogs.js"></script>
<script type="text/javascript">
function validateInput(n) { return true; }
function field(id) { return document.getElementById(id); }
// The match field: the field dialog's first field, then FieldPickerButton's post-back (which clears the rows).
function pickField() {
	if (field('RuleCriteriaSize').value > 0 && !confirm(JSS_MsgConfirmClearColoringRuleData)) return false;
	return openDialog(field('SelectFieldUrlHiddenField').value, function (fields) { if (fields) { field('fieldID').value = fields.split('|')[0]; postBack('FieldPickerButton'); } });
}
// A row's value is "key|text colour|back colour|condition|priority".
function selectedRow() { var list = field('RuleDataListBox'); return list.selectedIndex < 0 ? null : list.value.split('|'); }
// Add and Change: the criteria dialog of the match field; its answer goes to the LastResult fields for the button's post-back.
function editCriteria(button) {
	var row = button == 'ChangeButton' ? selectedRow() : [''];
	if (!row || !field('fieldID').value) return false;
	var query = '?fc=' + field('fieldID').value + '&ownertype=' + field('OwnerTypeHiddenField').value;
	if (button == 'ChangeButton') query += '&modify=1&t=' + encodeURIComponent(row[1]) + '&b=' + encodeURIComponent(row[2]) + '&c=' + encodeURIComponent(row[3]);
	return openDialog('ColoringRulesSetupCriteria.aspx' + query, function (answer) {
		if (!answer || answer.condition === undefined) return;
		field('LastResultKey').value = row[0];
		field('LastResultTextColor').value = answer.textColor;
		field('LastResultBackColor').value = answer.backColor;
		field('LastResultCondition').value = answer.condition;
		field('LastResultConditionValue').value = answer.conditionValue;
		postBack(button);
	});
}
function removeCriteria() {
	var row = selectedRow();
	if (!row || !confirm(JSS_MsgConfirmDelColoringRuleData)) return false;
	field('LastResultKey').value = row[0];
	return true;
}
function moveCriteria() { var list = field('RuleDataListBox'); field('RuleDataSelectedIndex').value = list.selectedIndex; return list.selectedIndex >= 0; }
</script></head>
<body>
<form id="formColoringRuleProperties" runat="server">
<input type="hidden" id="OwnerTypeHiddenField" runat="server" />
<input type="hidden" id="SelectFieldUrlHiddenField" runat="server" />
<input type="hidden" id="fieldName" runat="server" />
<input type="hidden" id="fieldID" runat="server" />
<input type="hidden" id="LastResultKey" runat="server" />
<input type="hidden" id="LastResultTextColor" runat="server" />
<input type="hidden" id="LastResultBackColor" runat="server" />
<input type="hidden" id="LastResultCondition" runat="server" />
<input type="hidden" id="LastResultConditionValue" runat="server" />
<input type="hidden" id="RuleDataSelectedIndex" runat="server" />
<input type="hidden" id="RuleCriteriaSize" runat="server" />
<asp:Label ID="DetailsLabel" runat="server" />
<asp:Label ID="NameLabel" runat="server" />
<asp:TextBox ID="NameTextBox" runat="server" />
<asp:Label ID="DescriptionLabel" runat="server" />
<asp:TextBox ID="DescriptionTextBox" runat="server" TextMode="MultiLine" />
<asp:Label ID="FullAccessLabel" runat="server" />
<asp:DropDownList ID="FullAccessList" runat="server" />
<asp:Label ID="ReadAccessLabel" runat="server" />
<asp:DropDownList ID="ReadAccessList" runat="server" />
<asp:Label ID="CriteriaLabel" runat="server" />
<asp:Label ID="MatchFieldLabel" runat="server" />
<asp:TextBox ID="MatchFieldTextBox" runat="server" />
<asp:Button ID="FieldPickerButton" runat="server" OnClientClick="return pickField();" />
<asp:ListBox ID="RuleDataListBox" runat="server" />
<asp:Button ID="btnMoveUp" runat="server" OnClientClick="return moveCriteria();" />
<asp:Button ID="btnMoveDown" runat="server" OnClientClick="return moveCriteria();" />
<asp:Button ID="AddButton" runat="server" OnClientClick="return editCriteria('AddButton');" />
<asp:Button ID="ChangeButton" runat="server" OnClientClick="return editCriteria('ChangeButton');" />
<asp:Button ID="RemoveButton" runat="server" OnClientClick="return removeCriteria();" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
