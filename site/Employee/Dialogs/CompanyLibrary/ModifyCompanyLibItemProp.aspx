<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_CompanyLibrary_ModifyCompanyLibItemProp" %>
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
  <asp:Label ID="lblDetailTitle" runat="server" /><br />
  <asp:Label ID="lblFolderTitle" runat="server" /> <asp:Label ID="lblFolderName" runat="server" /><br />
  <asp:Label ID="lblName" runat="server" /> <asp:TextBox ID="txtName" runat="server" />
  <asp:RequiredFieldValidator ID="vrqName" runat="server" ControlToValidate="txtName" Display="None" /><br />
  <asp:Label ID="lblRights" runat="server" /><br />
  <asp:Label ID="lblOwner" runat="server" /> <asp:DropDownList ID="ddlOwner" runat="server" /><br />
  <asp:Label ID="lblAttrTitle" runat="server" /><br />
  <asp:Label ID="lblCreated" runat="server" /> <asp:TextBox ID="txtDateCreated" runat="server" ReadOnly="true" /><br />
  <asp:Label ID="lblCreator" runat="server" /> <asp:TextBox ID="txtCreator" runat="server" ReadOnly="true" /><br />
  <asp:Label ID="lblCategory" runat="server" /> <vw:MaxCombo2 ID="mcbCategory" runat="server" /> <asp:DropDownList ID="ddlCategory" runat="server" Visible="false" /><br />
  <asp:Label ID="lblModified" runat="server" /> <asp:TextBox ID="txtDateModified" runat="server" ReadOnly="true" /><br />
  <asp:Label ID="lblSize" runat="server" /> <asp:TextBox ID="txtSize" runat="server" ReadOnly="true" /> <asp:Label ID="lblSizeUnit" runat="server" />
</asp:Panel>
</form>
</body>
</html>
