<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_CSCases_MonitorCaseUserPicker" %>
<%@ Register TagPrefix="mu" Namespace="Valraria.Web.UI.MultiUser" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head runat="server"><title><%= interfaceStringPageTitle %></title>
<script type="text/javascript">
function window_close(v) { if (v && window.opener && window.opener.dialogDone) window.opener.dialogDone(v); window.close(); }
// The user picked has no e-mail address: the page's warning, and the user is added only once he confirms it.
function checkEmail() { return confirm(document.getElementById('NoEmailMessageField').value); }
</script>
</head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="NoEmailMessageField" runat="server" />
<table>
<tr>
  <td><mu:MultiUserControl ID="userList" runat="server" OnSelectedNodeChanged="userList_SelectedNodeChanged" /></td>
  <td><asp:Button ID="AssignButton" runat="server" Text="&gt;&gt;" OnClick="AssignButton_Click" /><br />
    <asp:Button ID="UnassignButton" runat="server" Text="&lt;&lt;" OnClick="UnassignButton_Click" /></td>
  <td><%= interfaceStringReassignTo %><br /><asp:ListBox ID="AssignedUsers" runat="server" OnSelectedIndexChanged="AssignedUsers_SelectedIndexChanged" /></td>
</tr>
</table>
<asp:Button ID="btnOk" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
