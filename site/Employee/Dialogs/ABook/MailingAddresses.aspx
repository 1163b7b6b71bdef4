<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.ABook.MailingAddresses" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title>
<script type="text/javascript" src="../Dialogs.js"></script>
<script type="text/javascript">
// The address chosen in the list: its lines shown (addressDetails), its key kept for Modify and Delete.
function changePreview() {
	var list = document.getElementById('AddressesListBox');
	document.getElementById('CurrentSelectedIndex').value = list.selectedIndex;
	document.getElementById('CurrentSelectedAddress').value = list.value;
	document.getElementById('SelectedMATextBox').innerHTML = list.selectedIndex < 0 ? '' : addressDetails[list.selectedIndex];
}
// A new address of the entry, or the one chosen modified: the list is shown again with it (Add's and Modify's postback).
function openMailingAddress(key, mode) {
	var url = 'MailingAddress.aspx?entrykey=' + key + '&Mode=' + mode;
	if (mode == 'edit') url += '&addresskey=' + document.getElementById('AddressesListBox').value;
	return openDialog(url, function (answer) { if (answer == '1') postBack(mode == 'edit' ? 'ModifyButton' : 'AddButton'); });
}
function ConfirmDeletion(message) { return confirm(message); }
window.addEventListener('load', function () { if (window.addressDetails) changePreview(); });
</script></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="hidTitleSelectedAddr" runat="server" />
<input type="hidden" id="hidTitleAvailableAddr" runat="server" />
<input type="hidden" id="CurrentSelectedIndex" runat="server" />
<input type="hidden" id="CurrentSelectedAddress" runat="server" />
<input type="hidden" id="SelectedAddress" runat="server" />
<input type="hidden" id="SelectedAddressIndex" runat="server" />
<asp:CheckBox ID="ReceivesMailCheckBox" runat="server" />
<asp:Table ID="CorrespondenceTable" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:ListBox ID="AddressesListBox" runat="server" />
<asp:Button ID="AddButton" runat="server" Text="<%# interfaceStringAdd %>" />
<asp:Button ID="ModifyButton" runat="server" Text="<%# interfaceStringModify %>" />
<asp:Button ID="DeleteButton" runat="server" Text="<%# interfaceStringDel %>" />
<asp:Button ID="SelectButton" runat="server" Text="<%# interfaceStringSel %>" />
<asp:Table ID="Table1" runat="server" />
<asp:Label ID="Literal1" runat="server" />
<asp:Table ID="Table2x" runat="server" />
<asp:CheckBox ID="UseCompanyNameCheckBox" runat="server" />
<asp:Table ID="Table2" runat="server" />
<asp:Button ID="btnOk" runat="server" Text="<%# interfaceStringOK %>" />
<asp:Button ID="btnCancel" runat="server" Text="<%# interfaceStringCancel %>" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="SelectedMATextBox" runat="server" /></asp:TableRow></asp:Table>
</form>
</body>
</html>
