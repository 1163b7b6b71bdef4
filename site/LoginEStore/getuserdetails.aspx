<%@ Page Language="C#" AutoEventWireup="true" Inherits="LoginEStore.getuserdetails" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="Form1" runat="server">
<h3><asp:Label ID="lblTitle" runat="server" /></h3>
<p><asp:Label ID="lblError" runat="server" ForeColor="Red" /></p>
<table>
  <tr><td>First name</td><td><asp:TextBox ID="txtFirstName" runat="server" /></td></tr>
  <tr><td>Last name</td><td><asp:TextBox ID="txtLastName" runat="server" /></td></tr>
  <tr><td>Company</td><td><asp:TextBox ID="txtCompany" runat="server" /></td></tr>
  <tr><td>Address</td><td><asp:TextBox ID="txtAddress1" runat="server" /><br /><asp:TextBox ID="txtAddress2" runat="server" /></td></tr>
  <tr><td>City</td><td><asp:TextBox ID="txtCity" runat="server" /></td></tr>
  <tr><td>State</td><td><asp:DropDownList ID="ddlState" runat="server" /></td></tr>
  <tr><td>Country</td><td><asp:DropDownList ID="ddlCountry" runat="server" /></td></tr>
  <tr><td>Zip</td><td><asp:TextBox ID="txtZip" runat="server" /></td></tr>
  <tr><td>Phone</td><td><asp:TextBox ID="txtPhone" runat="server" /></td></tr>
  <tr><td>Fax</td><td><asp:TextBox ID="txtFax" runat="server" /></td></tr>
  <tr><td>E-mail</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
</table>
<p><asp:Button ID="btnNext" runat="server" Text="Next" OnClick="btnNext_Click" /></p>
</form>
</body>
</html>
