<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Calendar.ResourcesDlg" %>
<!DOCTYPE html>
<html>
<head><title>Resources</title></head>
<body>
<form id="Form1" runat="server">
<asp:ListBox ID="allRes" runat="server" />
<asp:Button ID="btnAdd" runat="server" />
<asp:Button ID="btnRemove" runat="server" />
<asp:ListBox ID="resList" runat="server" />
<asp:Button ID="btnOk" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
