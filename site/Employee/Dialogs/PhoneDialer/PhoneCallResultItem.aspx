<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_PhoneDailer_PhoneCallResultItem" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Result Item</title></head>
<body>
<form id="form1" runat="server">
<asp:Panel ID="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %></asp:Panel>
<fieldset><legend><asp:Label ID="lblItemDetails" runat="server" /></legend>
<asp:Label ID="lblItem" runat="server" /> <asp:TextBox ID="txtItem" runat="server" MaxLength="64" /><br />
<asp:Label ID="lblCreator" runat="server" /> <asp:TextBox ID="txtCreator" runat="server" ReadOnly="true" /><br />
<asp:Label ID="lblReqBy" runat="server" /> <asp:DropDownList ID="ddlUser" runat="server" />
</fieldset>
<asp:Button ID="btnOk" runat="server" /> <asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
