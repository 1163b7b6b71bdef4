<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_TabbedDialogs_Tabs_SetupUDFs_UDFTableItems" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title id="pageTitle" runat="server"></title></head>
<body>
<form id="UdfDialogForm" runat="server">
<asp:ScriptManager ID="scriptManager" runat="server" />
<input type="hidden" id="hdnScrollTop" runat="server" />
<asp:HiddenField ID="ModifyAccess" runat="server" />
<asp:HiddenField ID="CurrentUdfKey" runat="server" />
<asp:HiddenField ID="CurrentItemKey" runat="server" />
<asp:HiddenField ID="DeleteMessage" runat="server" />
<asp:Label ID="HeaderTitleLabel" runat="server" />
<asp:Label ID="FieldNameLabel" runat="server" />
<vw:ImageLinkButton ID="imgLinkAddItem" runat="server" />
<vw:ImageLinkButton ID="imgLinkDelete" runat="server" />
<vw:ImageLinkButton ID="imgLinkMoveUp" runat="server" />
<vw:ImageLinkButton ID="imgLinkMoveDown" runat="server" />
<vw:ImageLinkButton ID="imgLinkClose" runat="server" />
<asp:GridView ID="ItemsGrid" runat="server" />
<asp:UpdatePanel ID="UdfTableItemsUpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
