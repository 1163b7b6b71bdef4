<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.ABook.MailingAddresses" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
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
