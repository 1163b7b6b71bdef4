<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.ABook.MailingAddresses" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title>
<script type="text/javascript">
function GBI(id) { return document.getElementById(id); }
// The dialog's answer (its window.returnValue, set as it closes) goes to the dialogDone of the window that opened it.
window.addEventListener('pagehide', function () { if (window.returnValue !== undefined && window.opener && window.opener.dialogDone) window.opener.dialogDone(window.returnValue); });
// The chosen address: its details (addressDetails, written by the page) and its key for Delete.
function changePreview() { var list = GBI('AddressesListBox'), i = list.selectedIndex; GBI('CurrentSelectedIndex').value = i; GBI('CurrentSelectedAddress').value = i < 0 ? '' : list.value; GBI('SelectedMATextBox').innerHTML = i < 0 || typeof addressDetails == 'undefined' ? '' : addressDetails[i]; }
// Add ("new") and Modify ("edit", the chosen address; the first is the main one) open the address dialog; its OK ("1") shows the list again as the button's click.
function openMailingAddress(key, mode) {
	var list = GBI('AddressesListBox'), edit = mode == 'edit', button = GBI(edit ? 'ModifyButton' : 'AddButton');
	if (edit && list.selectedIndex < 0) return false;
	window.dialogDone = function (v) { window.dialogDone = null; if (v == '1') setTimeout(function () { button.onclick = null; button.click(); }, 0); };
	window.open('MailingAddress.aspx?entrykey=' + key + '&Mode=' + mode + (edit ? '&addresskey=' + list.value + '&isMain=' + (list.selectedIndex == 0 ? 1 : 0) : ''), '_blank', 'width=460,height=380,resizable=yes');
	return false;
}
function ConfirmDeletion(message) { return GBI('AddressesListBox').selectedIndex >= 0 && confirm(message); }
</script>
</head>
<body onload="changePreview();">
<form id="Form1" runat="server">
<span id="pageTitle" runat="server"></span>
<input type="hidden" id="hidLabelSelMailAddr" runat="server" />
<input type="hidden" id="hidLabelAvailMailAddr" runat="server" />
<input type="hidden" id="CurrentSelectedIndex" runat="server" />
<input type="hidden" id="CurrentSelectedAddress" runat="server" />
<input type="hidden" id="SelectedAddress" runat="server" />
<input type="hidden" id="SelectedAddressIndex" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:CheckBox ID="ReceivesMailCheckBox" runat="server" />
<asp:Table ID="CorrespondenceTable" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:ListBox ID="AddressesListBox" runat="server" />
<asp:Button ID="AddButton" runat="server" />
<asp:Button ID="ModifyButton" runat="server" />
<asp:Button ID="DeleteButton" runat="server" />
<asp:Button ID="SelectButton" runat="server" />
<asp:Table ID="Table2" runat="server" />
<asp:Table ID="Table1" runat="server" />
<asp:Literal ID="Literal1" runat="server" />
<asp:Table ID="Table2x" runat="server" />
<asp:CheckBox ID="UseCompanyNameCheckBox" runat="server" />
<asp:Table ID="Table3" runat="server" />
<asp:Button ID="btnOk" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
<asp:Table runat="server"><asp:TableRow ID="Tablerow1" runat="server"><asp:TableCell /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="SelectedMATextBox" runat="server" /></asp:TableRow></asp:Table>
</form>
</body>
</html>
