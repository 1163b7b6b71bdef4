<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Content/MasterPages/leftpanelmenu.master" Inherits="Content_UserDetails" %>
<asp:Content ContentPlaceHolderID="MaxAdminPageContent" runat="server">
<h2><asp:Label ID="SectionTitle" runat="server" /></h2>
<h3><asp:Label ID="SectionSubTitle" runat="server" /></h3>
<asp:HiddenField ID="hdfUserKey" runat="server" />
<table>
  <tr><td>User ID</td><td><asp:TextBox ID="txtUserID" runat="server" /></td></tr>
  <tr><td>First name</td><td><asp:TextBox ID="txtFirstName" runat="server" /></td></tr>
  <tr><td>Last name</td><td><asp:TextBox ID="txtLastName" runat="server" /></td></tr>
  <tr><td>Department</td><td><asp:TextBox ID="txtDepartment" runat="server" /></td></tr>
  <tr><td>E-mail</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
  <tr><td>Password</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
  <tr><td>Confirm password</td><td><asp:TextBox ID="txtConfirmPassword" runat="server" TextMode="Password" /></td></tr>
  <tr><td colspan="2"><asp:CheckBox ID="chkValrariaAccess" runat="server" Text="Windows access" />
    <asp:CheckBox ID="chkPortalAccess" runat="server" Text="Web access" /></td></tr>
</table>
<p><asp:Label ID="lblErrMsg" runat="server" ForeColor="Red" /></p>
<p><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
   <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" /></p>
</asp:Content>
