<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.AdvSearch.CatalogList" %>
<!DOCTYPE html>
<html>
<head id="head" runat="server"><title></title>
<script type="text/javascript" src="../Dialogs.js"></script>
<script type="text/javascript">
// Add and Properties: the saved search's properties; its OK lists the saved searches again (Add stores this search in the new one).
function showProperties(isNew, ownerType) {
	var key = document.getElementById('hidCurrentKey');
	if (!isNew && !key.value) return false;
	return openDialog('SavedSearchProperties.aspx?ot=' + ownerType + (isNew ? '' : '&key=' + key.value), function (savedKey) {
		if (!savedKey) return;
		if (isNew) key.value = encodeURIComponent(savedKey);
		postBack(isNew ? 'AddButton' : 'PropertiesButton');
	});
}
function AreYouSureTo(question) { return confirm(question); }
</script></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="LastEditedKey" runat="server" />
<input type="hidden" id="hidCurrentKey" runat="server" />
<input type="hidden" id="hidCurrentEditable" runat="server" />
<asp:Label ID="CatalogListLabel" runat="server" />
<asp:GridView ID="gdvCList" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="gdvCList_SelectedIndexChanged" OnRowDataBound="gdvCList_RowDataBound"><Columns><asp:TemplateField><ItemTemplate><asp:HiddenField ID="hdfKey" runat="server" Value='<%# Eval("Key") %>' /><asp:HiddenField ID="hdfEditable" runat="server" Value='<%# Eval("Editable") %>' /><asp:Label ID="lblName" runat="server" Text='<%# Eval("Name") %>' /></ItemTemplate></asp:TemplateField><asp:BoundField DataField="ColSetupName" /></Columns></asp:GridView>
<asp:ListBox ID="CatalogListbox" runat="server" />
<asp:Button ID="AddButton" runat="server" OnClick="AddButton_Click" />
<asp:Button ID="SaveButton" runat="server" OnClick="SaveButton_Click" />
<asp:Button ID="RetrieveButton" runat="server" OnClick="RetrieveButton_Click" />
<asp:Button ID="PropertiesButton" runat="server" OnClick="PropertiesButton_Click" />
<asp:Button ID="DeleteButton" runat="server" OnClick="DeleteButton_Click" />
<asp:Button ID="CloseButton" runat="server" OnClientClick="window.close(); return false;" />
<asp:CheckBox ID="RetrieveCheckBox" runat="server" OnCheckedChanged="RetrieveCheckBox_CheckedChanged" AutoPostBack="true" />
<asp:Label ID="lblDescription" runat="server" />
<asp:Label ID="DescriptionTextbox" runat="server" />
</form>
</body>
</html>
