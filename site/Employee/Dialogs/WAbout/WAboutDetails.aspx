<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.WAbout.WAboutDetails" %>
<!DOCTYPE html>
<html>
<head><title><%# interfaceStringDialogTitle %></title>
<script type="text/javascript">
function emergencyExit() { window.close(); }
function window_close() { window.close(); }
</script>
</head>
<body>
<form id="wAboutDetailsForm" runat="server">
<p><%# interfaceStringUser %> <asp:Label ID="userName" runat="server" /></p>
<p><%# interfaceStringBoardStatus %> <asp:RadioButtonList ID="status" runat="server" /></p>
<p><%# interfaceStringRemark %> <asp:TextBox ID="remarks" runat="server" /></p>
<asp:Button ID="OkButton" runat="server" /> <asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
