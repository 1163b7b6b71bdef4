<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.AddressBook.MoveContact.PickAddress" %>
<!DOCTYPE html>
<html>
<head><title>Pick Address</title><script type="text/javascript">
function window_close(r) { window.close(); }
// The dialog closes with its answer in returnValue ('1' an address copied): the move contact dialog goes on with it.
window.addEventListener('unload', function () { if (window.returnValue !== undefined && window.opener && window.opener.addressPicked) window.opener.addressPicked(window.returnValue); });
function validateInput(n) { return true; }
</script></head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<asp:Panel ID="panelExpiredSession" runat="server">
</asp:Panel>
<asp:Table ID="tblAddress" runat="server"><asp:TableRow runat="server"><asp:TableCell ID="tcAddress" runat="server" /></asp:TableRow></asp:Table>
<asp:Label ID="lblDescription" runat="server" />
<asp:DropDownList ID="ddlDescription" runat="server" />
<asp:Label ID="lblDepartment" runat="server" />
<asp:TextBox ID="tbDepartment" runat="server" />
<asp:Label ID="lblDivision" runat="server" />
<asp:TextBox ID="tbDivision" runat="server" />
<asp:Label ID="lblAddress1" runat="server" />
<asp:TextBox ID="tbAddress1" runat="server" />
<asp:Label ID="lblAddress2" runat="server" />
<asp:TextBox ID="tbAddress2" runat="server" />
<asp:Label ID="lblCity" runat="server" />
<asp:TextBox ID="tbCity" runat="server" />
<asp:Label ID="lblStProv" runat="server" />
<asp:TextBox ID="tbStProv" runat="server" />
<asp:Label ID="lblZIPPostal" runat="server" />
<asp:TextBox ID="tbZIPPostal" runat="server" />
<asp:Label ID="lblCountry" runat="server" />
<asp:TextBox ID="tbCountry" runat="server" />
<asp:Table ID="Table1" runat="server" />
<asp:Button ID="btnOK" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
