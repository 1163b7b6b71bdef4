<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.CSCases.EscalateCase" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Escalate Case</title>
<script type="text/javascript">
function window_close(v) { if (v && window.opener && window.opener.dialogDone) window.opener.dialogDone(v); window.close(); }
// Another manager to escalate to: the manager is told by e-mail only when he has an address (userEmailArray, one an
// item of the list).
function onEscalateToChange() {
  var notify = document.getElementById('actionsCbList_0');
  notify.disabled = userEmailArray[document.getElementById('escalateTo').selectedIndex] != '1';
  notify.checked = !notify.disabled;
}
</script>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="CurrentUserKey" runat="server" />
<input type="hidden" id="CaseOwnerKey" runat="server" />
<input type="hidden" id="hidOwnerDeleted" runat="server" />
<input type="hidden" id="hidOwnerHasEmail" runat="server" />
<input type="hidden" id="hidFollowUpDateSet" runat="server" />
<asp:Label ID="caseNumber" runat="server" />
<asp:Label ID="clientName" runat="server" />
<asp:Label ID="contactName" runat="server" />
<asp:Label ID="assignedTo" runat="server" />
<asp:DropDownList ID="escalateTo" runat="server" />
<asp:DropDownList ID="status" runat="server" />
<asp:TextBox ID="noteText" runat="server" TextMode="MultiLine" />
<asp:CheckBoxList ID="actionsCbList" runat="server" />
<asp:Button ID="OkButton" runat="server" OnClick="OkButton_Click" />
<asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
