<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.CSCases.AssignCase" %>
<!DOCTYPE html>
<html>
<head><title>AssignCase</title>
<script type="text/javascript">
function GBI(id) { return document.getElementById(id); }
// The last action (unread for the assignee) is not offered when the case goes to the user himself, as the page sets it up.
function onAssignChange() { var cb = GBI('actionsCbList_3'); if (cb) { cb.disabled = GBI('assignToList').value == GBI('CurrentUserKey').value; if (cb.disabled) cb.checked = false; } }
// The case is assigned: the list that opened the dialog shows it again.
function closeWindow() { window.returnValue = '1'; if (window.opener && window.opener.dialogDone) window.opener.dialogDone('1'); window.close(); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="CurrentUserKey" runat="server" />
<asp:Label ID="caseNumberLabel" runat="server" />
<asp:Label ID="caseNumberValueLabel" runat="server" />
<asp:Label ID="clientLabel" runat="server" />
<asp:Label ID="clientValueLabel" runat="server" />
<asp:Label ID="contactNameLabel" runat="server" />
<asp:Label ID="contactNameValueLabel" runat="server" />
<asp:Label ID="curAssigneeLabel" runat="server" />
<asp:Label ID="curAssigneeValueLabel" runat="server" />
<asp:Label ID="assignToLabel" runat="server" />
<asp:DropDownList ID="assignToList" runat="server" />
<asp:Label ID="statusLabel" runat="server" />
<asp:DropDownList ID="status" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:TextBox ID="NoteText" runat="server" />
<asp:CheckBoxList ID="actionsCbList" runat="server">
  <asp:ListItem>Notify the assignee by e-mail</asp:ListItem>
  <asp:ListItem>Notify the case owner by e-mail</asp:ListItem>
  <asp:ListItem>Notify the customer by e-mail</asp:ListItem>
  <asp:ListItem>Create a follow-up task</asp:ListItem>
</asp:CheckBoxList>
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
