<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_ColoringRules_ColoringRuleProperties" %>
<!DOCTYPE html>
<html>
<head><title>Coloring Rule Properties</title><script type="text/javascript">
function window_close(r) { window.close(); }
function validateInput(n) { return true; }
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
<asp:Button ID="FieldPickerButton" runat="server" />
<asp:ListBox ID="RuleDataListBox" runat="server" />
<asp:Button ID="btnMoveUp" runat="server" />
<asp:Button ID="btnMoveDown" runat="server" />
<asp:Button ID="AddButton" runat="server" />
<asp:Button ID="ChangeButton" runat="server" />
<asp:Button ID="RemoveButton" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
