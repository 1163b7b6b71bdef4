<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.ABook.MailingAddresses" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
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
<asp:Button ID="AddButton" runat="server" />
<asp:Button ID="ModifyButton" runat="server" />
<asp:Button ID="DeleteButton" runat="server" />
<asp:Button ID="SelectButton" runat="server" />
<asp:Table ID="Table1" runat="server" />
<asp:Label ID="Literal1" runat="server" />
<asp:Table ID="Table2x" runat="server" />
<asp:CheckBox ID="UseCompanyNameCheckBox" runat="server" />
<asp:Table ID="Table2" runat="server" />
<asp:Button ID="btnOk" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="SelectedMATextBox" runat="server" /></asp:TableRow></asp:Table>
</form>
</body>
</html>
