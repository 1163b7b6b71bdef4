<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.CSCases.ResolveCase" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Resolve Case</title>
<script type="text/javascript" src="CSCases.js"></script>
<script type="text/javascript">
function window_close(v) { if (v && window.opener && window.opener.dialogDone) window.opener.dialogDone(v); window.close(); }
// An article number that names no article is kept once the user confirms it: OK is posted again.
function confirmArticle(message) {
  if (!confirm(message)) return;
  document.getElementById('UserConfirmedToUseThisArticle').value = '1';
  document.getElementById('OkButton').click();
}
// "A solution exists": its article number and the article's Browse and Details buttons are open only then.
function enableArticleNumber() { document.getElementById('articleNumber').disabled = false; }
function disableArticleNumber() { document.getElementById('articleNumber').disabled = true; }
function articleButtonsDisable(disable) { document.getElementById('BrowseButton').disabled = disable; document.getElementById('DetailsButton').disabled = disable; }
</script>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="UserConfirmedToUseThisArticle" runat="server" />
<asp:Label ID="caseNumber" runat="server" />
<asp:Label ID="clientName" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
<asp:Label ID="assignedTo" runat="server" />
<asp:Label ID="resolvedBy" runat="server" />
<asp:Label ID="resolutionDate" runat="server" />
<asp:DropDownList ID="statusList" runat="server" />
<asp:DropDownList ID="billingType" runat="server" />
<asp:TextBox ID="billableTime" runat="server" />
<asp:TextBox ID="billingRate" runat="server" />
<asp:TextBox ID="caseFee" runat="server" />
<asp:TextBox ID="resolutionDetails" runat="server" TextMode="MultiLine" />
<asp:CheckBox ID="createDraftArticle" runat="server" AutoPostBack="true" />
<asp:CheckBox ID="useArticle" runat="server" AutoPostBack="true" />
<asp:Label ID="lblArticleNumer" runat="server" />
<asp:TextBox ID="articleNumber" runat="server" />
<asp:Label ID="lblArticleTitle" runat="server" />
<asp:TextBox ID="articleTitle" runat="server" />
<asp:Button ID="BrowseButton" runat="server" />
<asp:Button ID="DetailsButton" runat="server" />
<span id="KBRelatedFunctions" runat="server"></span>
<asp:CheckBoxList ID="caseUsersNotification" runat="server" />
<asp:CheckBoxList ID="abEntryNotification" runat="server" />
</form>
</body>
</html>
