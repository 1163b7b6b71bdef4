<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.CSCases.MonitorCase" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Case Monitoring</title>
<script type="text/javascript">
function window_close(v) { if (v && window.opener && window.opener.dialogDone) window.opener.dialogDone(v); window.close(); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="labelTitle" runat="server" />
<asp:RadioButtonList ID="rbListChoice" runat="server" />
<asp:Label ID="labelListTitle" runat="server" />
<asp:ListBox ID="selectedUsers" runat="server" />
<asp:Button ID="btnAdd" runat="server" />
<asp:Button ID="btnDelete" runat="server" />
<asp:Panel ID="panelUsers" runat="server" />
<asp:Button ID="btnOK" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
