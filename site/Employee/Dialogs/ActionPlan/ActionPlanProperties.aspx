<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_ActionPlan_ActionPlanProperties" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server"></title></head>
<body>
<form id="form1" runat="server">
<asp:Panel ID="panelExpiredSession" runat="server" Visible="false" />
<asp:Panel ID="panelBasicProperty" runat="server">
<asp:Label ID="lblBasicProperty" runat="server" /><br />
<asp:Label ID="lblId" runat="server" /> <asp:TextBox ID="txtId" runat="server" ReadOnly="true" />
</asp:Panel>
<asp:Panel ID="panelCreationDetails" runat="server">
<asp:Label ID="lblCreationDetails" runat="server" /><br />
<asp:Label ID="lblDateCreated" runat="server" /> <asp:TextBox ID="txtDateCreated" runat="server" ReadOnly="true" />
<asp:Label ID="lblTimeCreated" runat="server" /> <asp:TextBox ID="txtTimeCreated" runat="server" ReadOnly="true" /><br />
<asp:Label ID="lblRequestor" runat="server" /> <asp:DropDownList ID="ddlRequestor" runat="server" />
<asp:Label ID="lblCreator" runat="server" /> <asp:DropDownList ID="ddlCreator" runat="server" />
</asp:Panel>
<asp:Panel ID="panelLastModification" runat="server">
<asp:Label ID="lblLastModification" runat="server" /><br />
<asp:Label ID="lblDateModified" runat="server" /> <asp:TextBox ID="txtDateModified" runat="server" ReadOnly="true" />
<asp:Label ID="lblTimeModified" runat="server" /> <asp:TextBox ID="txtTimeModified" runat="server" ReadOnly="true" /><br />
<asp:Label ID="lblModifiedBy" runat="server" /> <asp:TextBox ID="txtModifiedBy" runat="server" ReadOnly="true" />
</asp:Panel>
<asp:Panel ID="panelButton" runat="server">
<asp:Button ID="btnOk" runat="server" /> <input type="button" id="btnCancel" runat="server" value="Cancel" />
</asp:Panel>
</form>
</body>
</html>
