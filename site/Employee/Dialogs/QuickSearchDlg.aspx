<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.QuickSearchDlg" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title id="pageTitle" runat="server"></title>
<script type="text/javascript" src="DatePicker.js"></script>
<script type="text/javascript">
var submitButton = null, IsCancelFocused = false;
function window_close(v) { try { if (window.opener && v && v != 'sessionexpired') window.opener.location.reload(); } catch (e) {} window.close(); }
function enableCreationRange(cb) { document.getElementById('<%= CreationRangeFromTextBox.ClientID %>').disabled = cb.checked; document.getElementById('<%= CreationRangeUntilTextBox.ClientID %>').disabled = cb.checked; }
function ShowRangeDialog(low, high, currency) { window.open('QuickSearchRangeDlg.aspx?low=' + encodeURIComponent(low) + '&high=' + encodeURIComponent(high) + '&currency=' + currency, '_blank', 'width=400,height=200'); return false; }
function openEntryPicker(p) { window.open('EntryPicker.aspx?' + p, '_blank', 'width=600,height=500'); return false; }
</script>
</head>
<body>
<form id="QuickSearchDlg" runat="server">
<input type="hidden" id="dlgSearchCode" runat="server" />
<input type="hidden" id="hdfSearchItem" runat="server" />
<input type="hidden" id="EntryPickerResult" runat="server" />
<table>
  <tr><td colspan="2">
    <asp:PlaceHolder ID="LabelAndTextPlaceHolder" runat="server">
      <asp:Label ID="dlgSearchBy" runat="server" />
      <asp:TextBox ID="dlgSearchText" runat="server" />
      <vw:MaxCombo2 ID="mcbSearchText" runat="server" Visible="false" />
    </asp:PlaceHolder>
    <asp:DropDownList ID="dlgSearchDDL" runat="server" Visible="false" />
    <asp:DropDownList ID="ddlSearchItem" runat="server" Visible="false" />
    <asp:DropDownList ID="dlgUserList" runat="server" Visible="false" />
    <asp:Label ID="dlgReadAccessLabel" runat="server" Visible="false" />
    <asp:DropDownList ID="dlgReadAccessList" runat="server" Visible="false" />
    <asp:PlaceHolder ID="EntryPickerButtonPlaceHolder" runat="server" Visible="false"><asp:Button ID="EntryPickerButton" runat="server" Text="..." /></asp:PlaceHolder>
    <asp:Button ID="btnEntryPicker2" runat="server" Text="..." Visible="false" />
    <asp:PlaceHolder ID="RangeButtonPlaceHolder" runat="server" Visible="false"><asp:Button ID="RangeButton" runat="server" /></asp:PlaceHolder>
  </td></tr>
</table>
<asp:Table ID="Table1" runat="server">
  <asp:TableRow>
    <asp:TableCell ID="TablecellFindMatchingAbEntryType"><b><%= interfaceStringFindMatch %></b><asp:CheckBoxList ID="FindMatching" runat="server" /></asp:TableCell>
    <asp:TableCell ID="TablecellLeadsConditions"><b><%= interfaceStringLeadConditions %></b><asp:RadioButtonList ID="LeadConditions" runat="server" /></asp:TableCell>
    <asp:TableCell ID="TablecellFindMatchingOppStatus"><b><%= interfaceStringFindMatchStatus %></b><asp:CheckBoxList ID="FindMatchingOppStatus" runat="server" /></asp:TableCell>
    <asp:TableCell ID="TablecellFindMatchingOppReasonStatus"><asp:RadioButtonList ID="FindMatchingOppReasonStatus" runat="server" AutoPostBack="true" /></asp:TableCell>
    <asp:TableCell ID="TablecellFindMatchingCampStatus"><b><%= interfaceStringFindMatchStatus %></b><asp:CheckBoxList ID="FindMatchingCampStatus" runat="server" /></asp:TableCell>
    <asp:TableCell ID="TablecellFindMatchingCampReasonStatus"><asp:RadioButtonList ID="FindMatchingCampReasonStatus" runat="server" AutoPostBack="true" /></asp:TableCell>
    <asp:TableCell ID="TablecellFindMatchingCSStatus"><b><%= interfaceStringFindMatchStatus %></b><asp:CheckBoxList ID="FindMatchingCSStatus" runat="server" /></asp:TableCell>
  </asp:TableRow>
  <asp:TableRow>
    <asp:TableCell ID="TablecellCSCreationRange" ColumnSpan="2"><b><%= interfaceStringCreationDate %></b>
      <asp:CheckBox ID="SearchAllDatesCheckBox" runat="server" Checked="true" />
      <asp:Panel ID="CreationDateRangePanel" runat="server"><%= interfaceStringFrom %> <asp:TextBox ID="CreationRangeFromTextBox" runat="server" /> <%= interfaceStringUntil %> <asp:TextBox ID="CreationRangeUntilTextBox" runat="server" /></asp:Panel>
    </asp:TableCell>
  </asp:TableRow>
  <asp:TableRow>
    <asp:TableCell ID="TablecellMCL" />
    <asp:TableCell ID="TablecellMCLCS" />
  </asp:TableRow>
</asp:Table>
<asp:Button ID="searchButton" runat="server" /> <asp:Button ID="cancelButton" runat="server" />
</form>
</body>
</html>
