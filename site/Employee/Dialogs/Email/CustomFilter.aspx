<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_Email_CustomFilter" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server"></title></head>
<body>
<form id="form1" runat="server">
<p><asp:Label ID="lblPromptSubject" runat="server" /> <asp:TextBox ID="txtSubject" runat="server" /></p>
<asp:Panel ID="ButtonPanel" runat="server"><asp:Button ID="btnOk" runat="server" /> <asp:Button ID="btnCancel" runat="server" /></asp:Panel>
</form>
</body>
</html>
