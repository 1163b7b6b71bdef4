<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_CompanyLibrary_AddCompanyLibFolder" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="Title1" runat="server"></title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="HeaderTitleLabel" runat="server" />
<vw:ImageLinkButton ID="imgLinkSave" runat="server" OnClick="imgLinkSave_OnClick" />
<vw:ImageLinkButton ID="imgLinkCancel" runat="server" CausesValidation="false" OnClientClick="window.close(); return false;" />
<asp:CustomValidator ID="vcmError" runat="server" Display="None" />
<asp:ValidationSummary ID="vsmMessage" runat="server" />
<asp:Panel ID="panContent" runat="server">
  <asp:Label ID="lblPropTitle" runat="server" /><br />
  <asp:Label ID="lblFolderTitle" runat="server" /> <asp:Label ID="lblFolderName" runat="server" /><br />
  <asp:Label ID="lblName" runat="server" /> <asp:TextBox ID="txtName" runat="server" />
  <asp:RequiredFieldValidator ID="vrfName" runat="server" ControlToValidate="txtName" Display="None" />
</asp:Panel>
</form>
</body>
</html>
