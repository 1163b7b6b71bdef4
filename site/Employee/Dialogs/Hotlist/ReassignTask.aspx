<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Hotlist.ReassignTask" %>
<%@ Register TagPrefix="mu" Namespace="Valraria.Web.UI.MultiUser" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head runat="server"><title><%= interfaceStringPageTitle %></title>
<script type="text/javascript">
function window_close(v) { window.returnValue = v; if (window.opener && window.opener.onReassignClosed) window.opener.onReassignClosed(v); window.close(); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<%= interfaceStringReassignTo %><br />
<mu:MultiUserControl ID="userList" runat="server" OnSelectedNodeChanged="userList_SelectedNodeChanged" />
<asp:Button ID="btnOk" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
