<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.CSCases.ResolveCase" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Resolve Case</title>
<script type="text/javascript">
function window_close(v) { if (v && window.opener && window.opener.dialogDone) window.opener.dialogDone(v); window.close(); }
// A number field takes digits and one decimal separator.
function restrictInputForDouble(field, separator) {
  var e = window.event, c = String.fromCharCode(e.which || e.keyCode);
  if ((e.which || e.keyCode) < 32 || (c >= '0' && c <= '9')) return true;
  return c == separator && field.value.indexOf(separator) < 0;
}
// The case fee is the billable time times the billing rate, when both are numbers.
function calculateCaseFee(time, rate, fee, groupSeparator, decimalSeparator) {
  var t = parseFloat(time.value.split(groupSeparator).join('').replace(decimalSeparator, '.'));
  var r = parseFloat(rate.value.split(groupSeparator).join('').replace(decimalSeparator, '.'));
  if (!isNaN(t) && !isNaN(r)) fee.value = (t * r).toFixed(2).replace('.', decimalSeparator);
}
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
<asp:CheckBox ID="createDraftArticle" runat="server" />
<asp:CheckBox ID="useArticle" runat="server" />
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
