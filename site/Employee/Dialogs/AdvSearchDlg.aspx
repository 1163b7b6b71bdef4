<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.AdvSearchDlg" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title></title>
<script type="text/javascript" src="Dialogs.js"></script>
<script type="text/javascript">
// Add: the field dialog, then the value-set dialog of each field chosen ("_5", an entry's field of a case or
// opportunity "_5a"); the values wait in the session for Add's post-back.
function callValueSetDlg(key, ownerType, askThere) {
	return openDialog('AdvSearch/SelectFieldsDlg.aspx?ownertype=' + ownerType, function (fields) { if (fields) askValues(fields.split('|'), ownerType); });
}
function askValues(fields, ownerType) {
	var field = fields.shift(), type = ownerType;
	if (field.charAt(field.length - 1) == 'a') { field = field.substring(0, field.length - 1); type += '_A'; }
	openDialog('AdvSearch/ValueSetDlg.aspx?fc=' + field + '&ownertype=' + type, function () { if (fields.length > 0) askValues(fields, ownerType); else postBack('ActionAdd'); });
}
// Change: the value-set dialog of the selected row.
function callValueSetChangeDlg(ownerType) {
	var row = document.getElementById('SearchInputList').selectedIndex;
	if (row < 0) return false;
	return openDialog('AdvSearch/ValueSetDlg.aspx?i=' + row + '&ownertype=' + ownerType, function () { postBack('ActionChange'); });
}
// Catalog: the saved searches, with this search's settings; a retrieved one comes back through Catalog's post-back.
function checkedIndex(name) { var items = document.getElementsByName(name); for (var i = 0; i < items.length; i++) if (items[i].checked) return i; return 0; }
function showCatalog(ownerType) {
	var ticks = [], lists = ['FindMatching', 'FindMatchingOppStatus', 'FindMatchingCampStatus'];
	for (var i = 0; i < lists.length && ticks.length == 0; i++) {
		var list = document.getElementById(lists[i]), boxes = list ? list.getElementsByTagName('input') : [];
		for (var j = 0; j < boxes.length; j++) ticks.push(boxes[j].checked ? 1 : 0);
	}
	return openDialog('AdvSearch/CatalogList.aspx?ot=' + ownerType + '&matchall=' + checkedIndex('SearchConditions') + '&mcl=' + checkedIndex('ModifyCurrentListOptions')
		+ '&leads=' + checkedIndex('LeadConditions') + '&findmatch=' + ticks.join(','), function (retrieved) { if (retrieved == '1') postBack('CatalogButton'); });
}
function enableButtons() {
	var none = document.getElementById('SearchInputList').selectedIndex < 0;
	document.getElementById('ActionChange').disabled = document.getElementById('ActionRemove').disabled = document.getElementById('ActionExpression').disabled = none;
}
function setListBoxIndex(row) { document.getElementById('SearchInputList').selectedIndex = row; enableButtons(); }
</script></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="RowCount" runat="server" />
<input type="hidden" id="SearchString" runat="server" />
<input type="hidden" id="hidOwnerType" runat="server" />
<asp:ListBox ID="SearchInputList" runat="server" />
<asp:Label ID="lblColSetup" runat="server" />
<asp:DropDownList ID="ddlColSetups" runat="server" />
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
<asp:CheckBoxList ID="FindMatchingOppStatus" runat="server" />
<asp:PlaceHolder ID="FindMatchingOppStatusPlaceHolder" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell9" runat="server" /></asp:TableRow></asp:Table>
<asp:CheckBoxList ID="FindMatchingCampStatus" runat="server" />
<asp:PlaceHolder ID="FindMatchingCampStatusPlaceHolder" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell6" runat="server" /></asp:TableRow></asp:Table>
<asp:RadioButtonList ID="ModifyCurrentListOptions" runat="server" />
<asp:PlaceHolder ID="ModifyCurrentListOptionsPlaceHolder" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="TablecellMCLO" runat="server" /></asp:TableRow></asp:Table>
<asp:RadioButtonList ID="LeadConditions" runat="server" />
<asp:PlaceHolder ID="LeadsPlaceHolder" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell7" runat="server" /></asp:TableRow></asp:Table>
<asp:Table ID="OptionsTable" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell2" runat="server" /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow ID="Tablerow2" runat="server" /></asp:Table>
<asp:Button ID="LastSearchButton" runat="server" />
<asp:Button ID="CatalogButton" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
<asp:Table ID="ButtonsTable" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell3" runat="server" /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow ID="Tablerow3" runat="server" /></asp:Table>
<asp:Table ID="MainTable" runat="server" />
<input type="hidden" id="addResult" runat="server" />
</form>
</body>
</html>
