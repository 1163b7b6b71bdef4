<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Email.SelectEntryToSendEmail" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="Form1" runat="server">
<span id="pageTitle" runat="server"></span>
<asp:Panel ID="panelExpiredSession" runat="server"></asp:Panel>
<asp:Label ID="lblToWhom" runat="server" />
<asp:RadioButtonList ID="rblSelectEntryOption" runat="server" />
<asp:Table ID="Table1" runat="server" />
<asp:Button ID="btnOK" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="tcEmailOptions" runat="server" /></asp:TableRow></asp:Table>
</form>
</body>
</html>
