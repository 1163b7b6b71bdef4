<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_TabbedDialogs_Tabs_SetupUDFs_UDFMoveTo" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title id="pageTitle" runat="server"></title></head>
<body>
<form id="UdfDialogForm" runat="server">
<asp:HiddenField ID="UdfMoveToMandatory" runat="server" />
<asp:Label ID="HeaderTitleLabel" runat="server" />
<vw:ImageLinkButton ID="imgLinkSave" runat="server" />
<vw:ImageLinkButton ID="imgLinkCancel" runat="server" />
<asp:Label ID="FieldPropertiesGroupHeaderLabel" runat="server" />
<asp:Label ID="NameLabel" runat="server" />
<asp:TextBox ID="Name" runat="server" />
<asp:Label ID="FolderNameLabel" runat="server" />
<asp:DropDownList ID="FolderList" runat="server" />
<asp:Table runat="server"><asp:TableRow ID="FolderNameRow" runat="server" /></asp:Table>
<asp:Table ID="FieldPropertiesTable" runat="server" />
</form>
</body>
</html>
