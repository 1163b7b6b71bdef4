<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.AdminDialogs.NewsAdmin" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>News</title>
<script type="text/javascript">
function window_close(v) { if (v && window.opener && window.opener.dialogDone) window.opener.dialogDone(v); window.close(); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<span id="pageTitle" runat="server"></span>
<asp:Table ID="Table2" runat="server" />
<asp:CheckBox ID="chkStars" runat="server" />
<asp:CheckBox ID="chkAlerts" runat="server" />
<asp:TextBox ID="txtAlertFrom" runat="server" />
<asp:Label ID="txtFromWarning" runat="server" />
<asp:TextBox ID="txtSubjectPrefix" runat="server" />
<asp:TextBox ID="txtBodyPrefix" runat="server" />
<asp:TextBox ID="txtBodySuffix" runat="server" />
<asp:Table ID="Table3" runat="server" />
<asp:Table ID="Table4" runat="server" />
<asp:Button ID="btnOK" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
<asp:Table ID="Table1" runat="server" />
<asp:Panel ID="Panel1" runat="server" />
</form>
</body>
</html>
