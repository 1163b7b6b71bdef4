<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Calendar.ResourcesDlg" %>
<!DOCTYPE html>
<html>
<head><title>Resources</title></head>
<body>
<form id="Form1" runat="server">
<asp:ListBox ID="allRes" runat="server" SelectionMode="Multiple" />
<asp:Button ID="btnAdd" runat="server" Text="&gt;&gt;" OnClick="btnAdd_Click" />
<asp:Button ID="btnRemove" runat="server" Text="&lt;&lt;" OnClick="btnRemove_Click" />
<asp:ListBox ID="resList" runat="server" SelectionMode="Multiple" />
<asp:Button ID="btnOk" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
