<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.FavoriteLists" %>
<!DOCTYPE html>
<html>
<head id="head" runat="server"><title></title>
<script type="text/javascript">
// Add and Properties: the list's properties; when they are stored (the dialog's answer), the button's postback shows the lists again.
function openProperties(query, button) {
	window.dialogDone = function () { var b = document.getElementById(button); b.onclick = null; b.click(); };
	window.open('FavoriteListsProperties.aspx?' + query, '_blank', 'width=440,height=320');
	return false;
}
// Retrieve answers the list's key (the list's search is kept in the session), Close 'canceled': the page that opened the dialog shows its list again.
function window_close(v) { if (v && window.opener && window.opener.dialogDone) window.opener.dialogDone(v); window.close(); }
</script></head>
<body>
<form id="FavListsForm" runat="server">
<input type="hidden" id="hidUSGCTX" runat="server" />
<input type="hidden" id="hidCurrentFavListKey" runat="server" />
<input type="hidden" id="hidCurrentFavListColSetupKey" runat="server" />
<input type="hidden" id="hidCurrentFavListAccCtl" runat="server" />
<input type="hidden" id="hidSelectedValues" runat="server" />
<asp:Label ID="lblAvailableFavList" runat="server" />
<asp:GridView ID="gdvFList" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="gdvFList_SelectedIndexChanged" OnRowDataBound="gdvFList_RowDataBound"><Columns><asp:TemplateField><ItemTemplate><asp:HiddenField ID="hdfKey" runat="server" Value='<%# Eval("Key") %>' /><asp:HiddenField ID="hdfColSetupKey" runat="server" Value='<%# Eval("ColSetupKey") %>' /><asp:Label ID="lblName" runat="server" Text='<%# Eval("Name") %>' /></ItemTemplate></asp:TemplateField><asp:BoundField DataField="ColSetupName" /></Columns></asp:GridView>
<asp:CheckBox ID="ckRetrieve" runat="server" OnCheckedChanged="ckRetrieve_CheckedChanged" AutoPostBack="true" />
<asp:CheckBox ID="ckNoColSetup" runat="server" />
<asp:Table ID="Table4" runat="server" />
<asp:Table ID="Table3" runat="server" />
<asp:Table ID="Table6" runat="server" />
<asp:Label ID="lblFavListDetails" runat="server" />
<asp:Label ID="lblVisEntriesNum" runat="server" />
<asp:TextBox ID="txtEntries" runat="server" />
<asp:Label ID="lblDesc" runat="server" />
<asp:TextBox ID="txtDescription" runat="server" />
<asp:Table ID="Table8" runat="server" />
<asp:Table ID="Table7" runat="server" />
<asp:Button ID="AddButton" runat="server" OnClick="AddButton_Click" OnClientClick="return openProperties('mode=ADD', 'AddButton');" />
<asp:Button ID="SaveButton" runat="server" OnClick="SaveButton_Click" />
<asp:Button ID="RetrieveButton" runat="server" OnClick="RetrieveButton_Click" />
<asp:Button ID="PropertiesButton" runat="server" OnClick="PropertiesButton_Click" OnClientClick="return openProperties('mode=PROP&amp;key=' + encodeURIComponent(document.getElementById('hidCurrentFavListKey').value), 'PropertiesButton');" />
<asp:Button ID="DeleteButton" runat="server" OnClick="DeleteButton_Click" />
<asp:Button ID="CloseButton" runat="server" OnClick="CloseButton_Click" />
<asp:Table ID="Table2" runat="server" />
<asp:Table ID="Table999" runat="server" />
<asp:Button ID="DummyButton" runat="server" />
</form>
</body>
</html>
