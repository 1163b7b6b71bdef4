<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_Campaign_CampaignTemplateInfo" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Template</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lblSectTitle" runat="server" />
<asp:Label ID="lblName" runat="server" />
<asp:TextBox ID="txtName" runat="server" />
<asp:Label ID="lblDesc" runat="server" />
<asp:TextBox ID="txtDesc" runat="server" />
<asp:Label ID="lblDuration" runat="server" />
<asp:TextBox ID="txtDuration" runat="server" />
<asp:TextBox ID="txtUnit" runat="server" />
<asp:Button ID="btnClose" runat="server" />
</form>
</body>
</html>
