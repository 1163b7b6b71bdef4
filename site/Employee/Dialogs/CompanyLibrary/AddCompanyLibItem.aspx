<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_CompanyLibrary_AddCompanyLibItem" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="ke" Namespace="Karamasoft.WebControls.UltimateEditor" Assembly="Karamasoft.WebControls" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title><script>var bEdited = false;</script></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<input type="hidden" id="hidExistingNote" runat="server" />
<input type="hidden" id="hidHtmlMode" runat="server" />
<asp:Label ID="HeaderTitleLabel" runat="server" />
<vw:ImageLinkButton ID="imgLinkSave" runat="server" OnClick="imgLinkSave_OnClick" />
<vw:ImageLinkButton ID="imgLinkCancel" runat="server" CausesValidation="false" OnClientClick="return ConfirmClose();" />
<asp:CustomValidator ID="vcmError" runat="server" Display="None" />
<asp:ValidationSummary ID="vsmMessage" runat="server" />
<asp:Panel ID="panContent" runat="server">
  <asp:Label ID="lblDetailsTitle" runat="server" /><br />
  <asp:Label ID="lblFolderNameTitle" runat="server" /> <asp:Label ID="lblFolderName" runat="server" /><br />
  <asp:Label ID="lblName" runat="server" /> <asp:TextBox ID="txtName" runat="server" />
  <asp:RequiredFieldValidator ID="vrqName" runat="server" ControlToValidate="txtName" Display="None" /><br />
  <asp:Label ID="lblCategory" runat="server" /> <asp:DropDownList ID="ddlCategory" runat="server" /><br />
  <asp:Label ID="lblRightTitle" runat="server" /><br />
  <asp:Label ID="lblOwnerTitle" runat="server" /> <asp:DropDownList ID="ddlOwner" runat="server" /><br />
  <asp:Panel ID="panNoteText" runat="server">
    <ke:UltimateEditor ID="UltimateEditor1" runat="server" OnToolbarItemRender="UltimateEditor1_ToolbarItemRender" />
  </asp:Panel>
  <asp:Panel ID="panUploadFile" runat="server">
    <asp:Label ID="lblUploadTitle" runat="server" /><br />
    <asp:Label ID="lblUpNameTitle" runat="server" /> <asp:FileUpload ID="fulDoc" runat="server" /><br />
    <asp:Label ID="lblDocSizeInfo" runat="server" />
  </asp:Panel>
</asp:Panel>
</form>
</body>
</html>
