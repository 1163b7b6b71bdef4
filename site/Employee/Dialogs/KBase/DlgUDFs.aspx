<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.KBase.DlgUDFs" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Fields</title>
<script type="text/javascript">
function window_close(v) { if (v && window.opener && window.opener.dialogDone) window.opener.dialogDone(v); window.close(); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="lblName" runat="server" />
<asp:CheckBoxList ID="chkItems" runat="server" />
<asp:Panel ID="Panel1" runat="server" />
</form>
</body>
</html>
