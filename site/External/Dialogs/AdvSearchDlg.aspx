<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.AdvSearchDlg" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="RowCount" runat="server" />
<input type="hidden" id="SearchString" runat="server" />
<input type="hidden" id="hidOwnerType" runat="server" />
<input type="hidden" id="addResult" runat="server" />
<asp:ListBox ID="SearchInputList" runat="server" />
<asp:Button ID="ActionAdd" runat="server" />
<asp:Button ID="ActionChange" runat="server" />
<asp:Button ID="ActionRemove" runat="server" />
<asp:Button ID="ActionExpression" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell4" runat="server" /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow ID="Tablerow4" runat="server" /></asp:Table>
<asp:Table ID="SearchInputTable" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell1" runat="server" /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow ID="Tablerow1" runat="server" /></asp:Table>
<asp:RadioButtonList ID="SearchConditions" runat="server" />
<asp:CheckBoxList ID="FindMatchingStatus1" runat="server" />
<asp:CheckBoxList ID="FindMatchingStatus2" runat="server" />
<asp:PlaceHolder ID="FindMatchingStatusPlaceHolder" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell8" runat="server" /></asp:TableRow></asp:Table>
<asp:CheckBoxList ID="FindMatching" runat="server" />
<asp:PlaceHolder ID="FindMatchingPlaceHolder" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell5" runat="server" /></asp:TableRow></asp:Table>
<asp:RadioButtonList ID="LeadConditions" runat="server" />
<asp:PlaceHolder ID="LeadsPlaceHolder" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell7" runat="server" /></asp:TableRow></asp:Table>
<asp:Table ID="OptionsTable" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell2" runat="server" /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow ID="Tablerow2" runat="server" /></asp:Table>
<asp:Button ID="LastSearchButton" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
<asp:Table ID="ButtonsTable" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell3" runat="server" /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow ID="Tablerow3" runat="server" /></asp:Table>
<asp:Table ID="MainTable" runat="server" />
<span id="ModifyListMode" runat="server"></span>
<span id="Tablecell6" runat="server"></span>
</form>
</body>
</html>
