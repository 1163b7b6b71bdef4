<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.CSCases.AssignCase" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Assign Case</title>
<script type="text/javascript">
function window_close(v) { if (v && window.opener && window.opener.dialogDone) window.opener.dialogDone(v); window.close(); }
// The case is stored: the dialog closes and tells its opener.
function closeWindow() { window_close('1'); }
// Another assignee: the assignee is told by e-mail only when the assignee has an address (userEmailArray, one an item of
// the list) and is not the user; the follow-up task for the user needs the case's follow-up date and another assignee.
function onAssignChange() {
  var list = document.getElementById('assignToList'), me = list.value == document.getElementById('CurrentUserKey').value;
  var notify = document.getElementById('actionsCbList_0'), task = document.getElementById('actionsCbList_3');
  notify.disabled = userEmailArray[list.selectedIndex] != '1';
  notify.checked = !notify.disabled && !me;
  task.disabled = me || document.getElementById('hidFollowUpDateSet').value != '1';
  if (task.disabled) task.checked = false;
}
</script>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="CurrentUserKey" runat="server" />
<input type="hidden" id="CaseOwnerKey" runat="server" />
<input type="hidden" id="hidOwnerDeleted" runat="server" />
<input type="hidden" id="hidOwnerHasEmail" runat="server" />
<input type="hidden" id="hidJustOpened" runat="server" />
<input type="hidden" id="hidFollowUpDateSet" runat="server" />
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
<asp:TextBox ID="NoteText" runat="server" TextMode="MultiLine" />
<asp:CheckBoxList ID="actionsCbList" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
