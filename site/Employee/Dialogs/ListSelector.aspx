<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_ListSelector" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server"></title></head>
<body>
<form id="form1" runat="server">
<asp:Panel ID="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %></asp:Panel>
<asp:Panel ID="mainPanel" runat="server">
<asp:Label ID="lblField" runat="server" /> <asp:TextBox ID="txtField" runat="server" /><br />
<asp:Label ID="lblValue" runat="server" /> <asp:DropDownList ID="ddlSubject" runat="server" /><br />
<input type="hidden" id="hidSelectedSubject" runat="server" />
<input type="hidden" id="hidSelectedIndex" runat="server" />
<asp:Button ID="btnOk" runat="server" /> <asp:Button ID="btnCancel" runat="server" OnClientClick="window.close(); return false;" />
</asp:Panel>
</form>
</body>
</html>
