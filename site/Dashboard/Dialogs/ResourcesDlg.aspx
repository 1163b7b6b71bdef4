<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Dashboard.Dialogs.ResourcesDlg" %>
<!DOCTYPE html>
<html>
<head><title>Resources</title></head>
<body>
<form id="Form1" runat="server">
<asp:ListBox ID="allRes" runat="server" />
<asp:Button ID="btnAdd" runat="server" OnClick="btnAdd_Click" />
<asp:Button ID="btnRemove" runat="server" OnClick="btnRemove_Click" />
<asp:ListBox ID="resList" runat="server" />
<asp:Button ID="btnOk" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
