<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.QuickSearchDlgDate" %>
<!DOCTYPE html>
<html>
<head><script type="text/javascript" src="Dialogs.js"></script>
<script type="text/javascript" src="DatePicker.js"></script></head>
<body>
<form id="QuickSearchDlg" runat="server">
<input type="hidden" id="dlgSearchCode" runat="server" />
<asp:Table ID="Table1" runat="server">
  <asp:TableRow>
    <asp:TableCell><asp:Label ID="dlgSearchBy" runat="server" /></asp:TableCell>
    <asp:TableCell><asp:Label ID="lblFrom" runat="server" /> <asp:TextBox ID="dlgSearchText" runat="server" /> <asp:Label ID="Label1" runat="server" />
      <asp:PlaceHolder ID="phDateTo" runat="server"><asp:Label ID="lblTo" runat="server" /> <asp:TextBox ID="dlgSearchTextTo" runat="server" /></asp:PlaceHolder></asp:TableCell>
  </asp:TableRow>
  <asp:TableRow>
    <asp:TableCell ID="TableCellFindMatchingAbEntryType"><%# interfaceStringFindMatch %><asp:CheckBoxList ID="FindMatching" runat="server" /></asp:TableCell>
    <asp:TableCell ID="TableCellLeadsConditions"><%# interfaceStringLeadConditions %><asp:RadioButtonList ID="LeadConditions" runat="server" /></asp:TableCell>
    <asp:TableCell ID="TablecellFindMatchingOppStatus"><%# interfaceStringFindMatchStatus %><asp:CheckBoxList ID="FindMatchingOppStatus" runat="server" /></asp:TableCell>
    <asp:TableCell ID="TablecellFindMatchingCampStatus"><%# interfaceStringFindMatchStatus %><asp:CheckBoxList ID="FindMatchingCampStatus" runat="server" /></asp:TableCell>
    <asp:TableCell ID="TablecellFindMatchingCSStatus"><%# interfaceStringFindMatchStatus %><asp:CheckBoxList ID="FindMatchingCSStatus" runat="server" /></asp:TableCell>
    <asp:TableCell ID="TablecellCSChangedBy"><asp:Label ID="ChangedByLabel" runat="server" /><asp:DropDownList ID="ChangedByDropDownList" runat="server" /></asp:TableCell>
  </asp:TableRow>
  <asp:TableRow>
    <asp:TableCell ID="TablecellMCL" /><asp:TableCell ID="TablecellMCLCS" />
  </asp:TableRow>
  <asp:TableRow>
    <asp:TableCell ID="cellButtons" ColumnSpan="2"><asp:Button ID="searchButton" runat="server" OnClick="searchButton_Click" /> <asp:Button ID="cancelButton" runat="server" /></asp:TableCell>
  </asp:TableRow>
</asp:Table>
</form>
</body>
</html>
