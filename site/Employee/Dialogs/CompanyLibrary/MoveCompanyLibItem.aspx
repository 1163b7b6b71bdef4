<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_CompanyLibrary_MoveCompanyLibItem" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="Title1" runat="server"></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidSelNodeKeys" runat="server" />
<input type="hidden" id="hidConfirmMsg" runat="server" />
<script type="text/javascript">
// the items to move are the ones ticked in the company library that opened the dialog
var sel = document.getElementById('hidSelNodeKeys');
if (sel.value == '' && window.opener && window.opener.document.getElementById('hidSelectedNodeKeys')) sel.value = window.opener.document.getElementById('hidSelectedNodeKeys').value;
</script>
<asp:Label ID="HeaderTitleLabel" runat="server" />
<vw:ImageLinkButton ID="imgLinkSave" runat="server" OnClick="imgLinkSave_OnClick" />
<vw:ImageLinkButton ID="imgLinkCancel" runat="server" CausesValidation="false" OnClientClick="window.close(); return false;" />
<asp:CustomValidator ID="vcmError" runat="server" Display="None" />
<asp:ValidationSummary ID="vsmMessage" runat="server" />
<asp:Panel ID="panContent" runat="server">
  <asp:Label ID="lblPropTitle" runat="server" /><br />
  <asp:Label ID="lblFolderTitle" runat="server" /> <asp:DropDownList ID="ddlFolderList" runat="server" />
</asp:Panel>
</form>
</body>
</html>
