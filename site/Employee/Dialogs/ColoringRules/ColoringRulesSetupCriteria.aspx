<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_ColoringRules_ColoringRulesSetupCriteria" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>Coloring Rule Criteria</title><script type="text/javascript" src="../Dialogs.js"></script>
<script type="text/javascript">
function validateInput(n) { return true; }
// A colour button: the colour picker's answer ("#rrggbb") in the colour's field.
function pickColor(colorField) {
	return openDialog(document.getElementById('ColorPickerUrlHolder').value + '?donotconvert=1', function (color) { if (color) document.getElementById(colorField).value = color; });
}
</script></head>
<body>
<form id="formColoringRuleSetupCriteria" runat="server">
<input type="hidden" id="ColorPickerUrlHolder" runat="server" />
<input type="hidden" id="TextColorField" runat="server" />
<input type="hidden" id="BackColorField" runat="server" />
<asp:Panel ID="TableFieldPanel" runat="server">
  <asp:Label ID="DetailsLabel" runat="server" />
  <asp:Label ID="NameLabel" runat="server" />
  <asp:TextBox ID="NameTextBox" runat="server" />
  <asp:CheckBox ID="ckRollingDateRange" runat="server" />
  <asp:Label ID="ValueLabel" runat="server" />
  <asp:DropDownList ID="TableValueList" runat="server" />
</asp:Panel>
<asp:Panel ID="DateFieldPanel" runat="server">
  <vw:MaxDatePicker ID="DateValueTextBox" runat="server" />
  <div id="divDateValueTextBoxWrapper" runat="server"></div>
  <asp:DropDownList ID="ddlRollingDate" runat="server" />
</asp:Panel>
<asp:Panel ID="RegularFieldPanel" runat="server">
  <asp:TextBox ID="RegularValueTextBox" runat="server" />
</asp:Panel>
<asp:Panel ID="BooleanFieldPanel" runat="server">
  <asp:DropDownList ID="BooleanFieldDropdown" runat="server" />
</asp:Panel>
<asp:Label ID="ColorSettingsLabel" runat="server" />
<asp:Label ID="TextColorLabel" runat="server" />
<asp:Button ID="TextColorPickerButton" runat="server" OnClientClick="return pickColor('TextColorField');" />
<asp:Label ID="BackColorLabel" runat="server" />
<asp:Button ID="BackColorPickerButton" runat="server" OnClientClick="return pickColor('BackColorField');" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
