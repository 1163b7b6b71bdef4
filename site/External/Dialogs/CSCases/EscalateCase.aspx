<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.CSCases.EscalateCase" %>
<!DOCTYPE html>
<html>
<head><title>EscalateCase</title>
<script type="text/javascript">
function GBI(id) { return document.getElementById(id); }
// The last action (unread for the new assignee) is not offered when the case goes to the user himself.
function onEscalateToChange() { var cb = GBI('actionsCbList_3'); if (cb) { cb.disabled = GBI('escalateTo').value == GBI('CurrentUserKey').value; if (cb.disabled) cb.checked = false; } }
</script>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="CurrentUserKey" runat="server" />
<asp:Label ID="caseNumber" runat="server" />
<asp:Label ID="clientName" runat="server" />
<asp:Label ID="contactName" runat="server" />
<asp:Label ID="assignedTo" runat="server" />
<asp:DropDownList ID="escalateTo" runat="server" />
<asp:DropDownList ID="status" runat="server" />
<asp:TextBox ID="noteText" runat="server" TextMode="MultiLine" />
<asp:CheckBoxList ID="actionsCbList" runat="server">
  <asp:ListItem>Notify the assignee by e-mail</asp:ListItem>
  <asp:ListItem>Notify the case owner by e-mail</asp:ListItem>
  <asp:ListItem>Notify the customer by e-mail</asp:ListItem>
  <asp:ListItem>Create a follow-up task</asp:ListItem>
</asp:CheckBoxList>
<asp:Button ID="OkButton" runat="server" OnClick="OkButton_Click" />
<asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
