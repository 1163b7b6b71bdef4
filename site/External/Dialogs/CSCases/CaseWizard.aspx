<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.CSCases.CaseWizard" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Case</title>
<script type="text/javascript">
function window_close(v) { if (v && window.opener && window.opener.dialogDone) window.opener.dialogDone(v); window.close(); }
// Next and Previous (set by the code) name the step to show, which the post-back reads from CurrentPage
function SetCurrPage(page) { document.getElementById('CurrentPage').value = page; }
function onFinish() { }
</script>
</head>
<body>
<form id="CaseWizardForm" runat="server">
<span id="pageTitle" runat="server"></span>
<input type="hidden" id="CurrentPage" runat="server" value="0" />
<input type="hidden" id="CurrentMode" runat="server" />
<asp:Label ID="lblStep" runat="server" />
<asp:Panel ID="panelStart" runat="server">
<asp:Table ID="TableStart" runat="server">
  <asp:TableRow ID="rowOriginLabel" runat="server"><asp:TableCell ID="cellOriginLabel" runat="server" /><asp:TableCell><asp:DropDownList ID="cmbOrigin" runat="server" /></asp:TableCell></asp:TableRow>
  <asp:TableRow ID="rowTypeLabel" runat="server"><asp:TableCell ID="cellTypeLabel" runat="server" /><asp:TableCell><asp:DropDownList ID="cmbType" runat="server" /></asp:TableCell></asp:TableRow>
  <asp:TableRow ID="rowProductLabel" runat="server"><asp:TableCell ID="cellProductLabel" runat="server" /><asp:TableCell><asp:DropDownList ID="cmbProduct" runat="server" /></asp:TableCell></asp:TableRow>
  <asp:TableRow ID="rowCategoryLabel" runat="server"><asp:TableCell ID="cellCategoryLabel" runat="server" /><asp:TableCell><asp:DropDownList ID="cmbCategory" runat="server" /></asp:TableCell></asp:TableRow>
  <asp:TableRow ID="rowPriorityLabel" runat="server"><asp:TableCell ID="cellPriorityLabel" runat="server" /><asp:TableCell><asp:DropDownList ID="cmbPriority" runat="server" /></asp:TableCell></asp:TableRow>
  <asp:TableRow ID="rowSeverityLabel" runat="server"><asp:TableCell ID="cellSeverityLabel" runat="server" /><asp:TableCell><asp:DropDownList ID="cmbSeverity" runat="server" /></asp:TableCell></asp:TableRow>
  <asp:TableRow ID="rowUdf1" runat="server"><asp:TableCell ID="cellUdf1" runat="server" /><asp:TableCell><asp:DropDownList ID="cmbUdf1" runat="server" /></asp:TableCell></asp:TableRow>
  <asp:TableRow ID="rowUdf2" runat="server"><asp:TableCell ID="cellUdf2" runat="server" /><asp:TableCell><asp:DropDownList ID="cmbUdf2" runat="server" /></asp:TableCell></asp:TableRow>
  <asp:TableRow ID="rowUdf3" runat="server"><asp:TableCell ID="cellUdf3" runat="server" /><asp:TableCell><asp:DropDownList ID="cmbUdf3" runat="server" /></asp:TableCell></asp:TableRow>
</asp:Table>
</asp:Panel>
<asp:Panel ID="panelDescription" runat="server">
<asp:Table ID="Table8" runat="server">
  <asp:TableRow><asp:TableCell ID="cellSubjectLabel" runat="server" /><asp:TableCell><asp:TextBox ID="txtSummary" runat="server" /></asp:TableCell></asp:TableRow>
  <asp:TableRow ID="rowDescription1Label" runat="server"><asp:TableCell ID="cellDescription1Label" runat="server" ColumnSpan="2" /></asp:TableRow>
  <asp:TableRow ID="rowDescription1Text" runat="server"><asp:TableCell ColumnSpan="2"><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></asp:TableCell></asp:TableRow>
  <asp:TableRow ID="rowDescription2Label" runat="server"><asp:TableCell ID="cellDescription2Label" runat="server" ColumnSpan="2" /></asp:TableRow>
  <asp:TableRow ID="rowDescription2Text" runat="server"><asp:TableCell ColumnSpan="2"><asp:TextBox ID="txtDescription2" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></asp:TableCell></asp:TableRow>
</asp:Table>
</asp:Panel>
<asp:Panel ID="panelFinish" runat="server">
<asp:TextBox ID="txtFinish" runat="server" TextMode="MultiLine" Rows="14" Columns="60" ReadOnly="true" />
<asp:TextBox ID="txtFinalDesc" runat="server" TextMode="MultiLine" style="display:none" />
</asp:Panel>
<asp:Panel ID="panelButtons" runat="server">
<asp:Table ID="Table1" runat="server">
  <asp:TableRow><asp:TableCell><asp:Button ID="btnPrevious" runat="server" /> <asp:Button ID="btnNext" runat="server" /> <asp:Button ID="btnFinish" runat="server" /> <asp:Button ID="btnCancel" runat="server" /></asp:TableCell></asp:TableRow>
</asp:Table>
</asp:Panel>
</form>
</body>
</html>
