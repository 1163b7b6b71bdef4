<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_ActionPlan_ActionPlanLibrary" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server"></title>
<script type="text/javascript">
function openTemplate(query) {
	var list = document.getElementById('TemplateListBox');
	var key = list && list.selectedIndex >= 0 ? list.options[list.selectedIndex].value : '';
	window.open('ActionPlanTemplateDetails.aspx' + query.replace('{key}', encodeURIComponent(key)), '_blank', 'width=760,height=620,resizable=yes');
	return false;
}
</script>
</head>
<body>
<form id="ActionPlanLibraryForm" runat="server">
<asp:ScriptManager ID="Scriptmanager1" runat="server" />
<input type="hidden" id="DeleteConfimHidden" runat="server" />
<asp:Panel ID="SessionExpiryPanel" runat="server" Visible="false" />
<asp:Panel ID="MainPanel" runat="server">
<asp:UpdatePanel ID="LibraryTemplateUpdatePanel" runat="server"><ContentTemplate>
<asp:Table ID="MainTable" runat="server"><asp:TableRow><asp:TableCell>
<asp:Table ID="TemplateListTable" runat="server"><asp:TableRow><asp:TableCell ID="TemplateListTableCell">
<asp:Label ID="TemplateListLabel" runat="server" /><br />
<asp:ListBox ID="TemplateListBox" runat="server" Rows="10" AutoPostBack="true" OnSelectedIndexChanged="TemplateListBox_SelectedIndexChanged" /><br />
<asp:Button ID="AddButton" runat="server" OnClientClick="return openTemplate('');" />
<asp:Button ID="CopyButton" runat="server" OnClientClick="return openTemplate('?key2copy={key}');" />
<asp:Button ID="ModifyButton" runat="server" OnClientClick="return openTemplate('?APLibraryMode=_MOD&amp;key={key}');" />
<asp:Button ID="DeleteButton" runat="server" OnClick="DeleteButton_Click" />
</asp:TableCell></asp:TableRow></asp:Table>
</asp:TableCell><asp:TableCell>
<asp:Table ID="DescriptionTable" runat="server"><asp:TableRow><asp:TableCell ID="DescriptionTableCell">
<asp:Label ID="DescriptionMainLabel" runat="server" /><br />
<asp:Label ID="DescriptionLabel" runat="server" /><br />
<asp:TextBox ID="DescriptionTextBox" runat="server" TextMode="MultiLine" ReadOnly="true" /><br />
<asp:DataGrid ID="ActivitiesDataGrid" runat="server" />
</asp:TableCell></asp:TableRow></asp:Table>
<asp:Table ID="TemplateAccessTable" runat="server"><asp:TableRow><asp:TableCell ID="TemplateAccessTableCell">
<asp:Label ID="TemplateAccessLabel" runat="server" /><br />
<asp:Label ID="FullAccessLabel" runat="server" /> <asp:Label ID="FullAccessValueLabel" runat="server" /><br />
<asp:Label ID="ReadAccessLabel" runat="server" /> <asp:Label ID="ReadAccessValueLabel" runat="server" />
</asp:TableCell></asp:TableRow></asp:Table>
</asp:TableCell></asp:TableRow>
<asp:TableRow><asp:TableCell ID="FooterTableCell" ColumnSpan="2">
<asp:Button ID="CloseButton" runat="server" OnClientClick="window.close(); return false;" />
</asp:TableCell></asp:TableRow></asp:Table>
</ContentTemplate></asp:UpdatePanel>
</asp:Panel>
</form>
</body>
</html>
