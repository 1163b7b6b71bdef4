<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Quotas.QuotaProperties" %>
<!DOCTYPE html>
<html>
<head><title>Quota</title>
<script type="text/javascript">// the dialog's answer ('doRefresh' once stored, 'canceled' else) goes to the page that opened it (dialogDone)
function window_close(result) { if (window.opener && window.opener.dialogDone) window.opener.dialogDone(result === undefined ? 'canceled' : result); window.close(); }
// the milestone row clicked in the grid (its number from 0, in the months' order) is the one the modify button changes
function selectEntry(n) {
  document.getElementById('selectedMilestone').value = n;
  var rows = document.getElementById('MilestoneGrid').rows;
  for (var i = 1; i < rows.length; i++) rows[i].style.backgroundColor = i == n + 1 ? '#c0d0f0' : '';
}
// the weight dialog (a window of its own) shows the chosen month's weight; the weight it gives back (dialogDone) is
// posted by the modify button, and the grid shows it
function onModifyButtonClick() {
  var n = document.getElementById('selectedMilestone').value;
  if (n === '') return false;
  var weight = document.getElementById('weightM' + (parseInt(n, 10) + 1));
  window.dialogDone = function (result) {
    window.dialogDone = null;
    if (result == undefined || result === '') return;
    weight.value = result;
    var button = document.getElementById('btnModifyMilestoneWeight'); button.onclick = null; button.click();
  };
  window.open('SetQuotaMilestoneWeight.aspx?weight=' + encodeURIComponent(weight.value), '_blank', 'width=320,height=180');
  return false;
}
// the quota as typed (without its currency prefix) is what the page reads
var quotaTextOnFocus = '';
function OnFocusQuotaTextBox() { quotaTextOnFocus = document.getElementById('txtQuota').value; }
function OnChangeQuotaTextBox() {
  var text = document.getElementById('txtQuota').value;
  if (text != quotaTextOnFocus) document.getElementById('hidSimpleDoubleQuota').value = text.replace(/[^0-9.,\-]/g, '');
  return true;
}
</script>
</head>
<body>
<form id="Form1" runat="server">
<h3 id="pageTitle" runat="server"></h3>
<input type="hidden" id="weightM1" runat="server" />
<input type="hidden" id="weightM2" runat="server" />
<input type="hidden" id="weightM3" runat="server" />
<input type="hidden" id="weightM4" runat="server" />
<input type="hidden" id="weightM5" runat="server" />
<input type="hidden" id="weightM6" runat="server" />
<input type="hidden" id="weightM7" runat="server" />
<input type="hidden" id="weightM8" runat="server" />
<input type="hidden" id="weightM9" runat="server" />
<input type="hidden" id="weightM10" runat="server" />
<input type="hidden" id="weightM11" runat="server" />
<input type="hidden" id="weightM12" runat="server" />
<input type="hidden" id="selectedMilestone" runat="server" />
<input type="hidden" id="currMode" runat="server" />
<input type="hidden" id="keyValue" runat="server" />
<input type="hidden" id="iType" runat="server" />
<input type="hidden" id="curAction" runat="server" />
<input type="hidden" id="ctx" runat="server" />
<asp:HiddenField ID="hidSimpleDoubleQuota" runat="server" />
<asp:HiddenField ID="hidCurrencyKey" runat="server" />
<asp:Panel ID="panelInfo" runat="server">
<asp:Table ID="TableQuotaInfo" runat="server" />
<asp:Table ID="tableDetails" runat="server">
  <asp:TableRow ID="DetTitleRow" runat="server"><asp:TableCell><%= interfaceStringQuotaOptionsHeader %></asp:TableCell></asp:TableRow>
  <asp:TableRow runat="server"><asp:TableCell ID="namePrompt" runat="server"><%= interfaceStringQuotaNamePrompt %></asp:TableCell>
    <asp:TableCell runat="server"><asp:DropDownList ID="ddlTemplate" runat="server" AutoPostBack="true" /><asp:TextBox ID="txtTemplateName" runat="server" /></asp:TableCell></asp:TableRow>
  <asp:TableRow runat="server"><asp:TableCell runat="server"><%= interfaceStringQuotaParentPrompt %></asp:TableCell><asp:TableCell runat="server"><asp:DropDownList ID="ddlParent" runat="server" /></asp:TableCell></asp:TableRow>
  <asp:TableRow runat="server"><asp:TableCell runat="server"><%= interfaceStringQuotaQuotaPrompt %></asp:TableCell><asp:TableCell runat="server"><asp:TextBox ID="txtQuota" runat="server" /><asp:Button ID="btnCurrency" runat="server" /></asp:TableCell></asp:TableRow>
  <asp:TableRow runat="server"><asp:TableCell runat="server"><%= interfaceStringFiscalYearPrompt %></asp:TableCell><asp:TableCell runat="server"><asp:DropDownList ID="ddlFiscalYear" runat="server" /></asp:TableCell></asp:TableRow>
  <asp:TableRow runat="server"><asp:TableCell runat="server"><%= interfaceStringFullAccessPrompt %></asp:TableCell><asp:TableCell runat="server"><asp:DropDownList ID="cmbOwner" runat="server" /></asp:TableCell></asp:TableRow>
  <asp:TableRow runat="server"><asp:TableCell runat="server"><%= interfaceStringReadAccessPrompt %></asp:TableCell><asp:TableCell runat="server"><asp:DropDownList ID="cmbReadAccess" runat="server" /></asp:TableCell></asp:TableRow>
</asp:Table>
<asp:Table ID="tableMilestones" runat="server">
  <asp:TableRow runat="server"><asp:TableCell runat="server"><%= interfaceStringQuotaMilestonesHeader %>
    <asp:RadioButtonList ID="rbMilestoneView" runat="server" AutoPostBack="true" />
    <asp:DataGrid ID="MilestoneGrid" runat="server" AutoGenerateColumns="false">
      <Columns><asp:BoundColumn DataField="Name" /><asp:BoundColumn DataField="Column2" /><asp:BoundColumn DataField="HiddenKey" Visible="false" /></Columns>
    </asp:DataGrid>
    <asp:Button ID="btnModifyMilestoneWeight" runat="server" />
    <%= interfaceStringMilestoneTotalsPrompt %> <asp:Label ID="lblMilestoneSummary" runat="server" /></asp:TableCell></asp:TableRow>
</asp:Table>
<%= interfaceStringQuotaDescriptionPrompt %><br />
<asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" />
<asp:Table ID="Table" runat="server" />
<asp:Label ID="lblErrorMsg" runat="server" />
</asp:Panel>
<asp:Panel ID="panelButtons" runat="server">
<asp:Table ID="TableButtonsContent" runat="server"><asp:TableRow ID="ButtonRowContent" runat="server"><asp:TableCell runat="server">
<asp:Button ID="btnOK2" runat="server" /><asp:Button ID="btnCancel2" runat="server" />
</asp:TableCell></asp:TableRow></asp:Table>
</asp:Panel>
</form>
</body>
</html>
