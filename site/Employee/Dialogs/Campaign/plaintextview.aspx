<%@ Page Language="C#" AutoEventWireup="false" Inherits="Valraria.Employee.Dialogs.Campaign.PlainTextView" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Plain text</title></head>
<body>
<form id="PlainTextForm" runat="server">
<input type="hidden" id="hidSumbitted" runat="server" />
<asp:Literal ID="litDescription" runat="server" />
<asp:TextBox ID="BigTextbox" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
<asp:Table ID="PlainTextTable" runat="server" />
<asp:Table ID="Table1" runat="server" />
</form>
</body>
</html>
