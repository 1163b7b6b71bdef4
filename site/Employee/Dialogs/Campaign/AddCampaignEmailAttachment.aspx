<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_Campaign_AddCampaignEmailAttachment" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lblTitle" runat="server" />
<asp:Label ID="lblName" runat="server" />
<asp:FileUpload ID="fupFile" runat="server" />
<asp:Label ID="lblWarningMsg" runat="server" />
<asp:Button ID="btnOK" runat="server" OnClick="btnOK_Click" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
