<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.CSCases.SearchAnyField" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Search</title>
<script type="text/javascript">
function window_close(v) { if (v && window.opener && window.opener.dialogDone) window.opener.dialogDone(v); window.close(); }
// The criteria are kept: the cases list shows what they find.
function doSubmit() { window_close('1'); }
// The product and category buttons: the field's items dialog; its answer (the items' text) goes to the field's box and to the hidden value the page keeps for it.
function showUDFItems(url, name, product, category) { var g = function (id) { return document.getElementById(id); }; g('sUdfName').value = name; g('sProductValue').value = product; g('sCategoryValue').value = category; window.dialogDone = function (v) { window.dialogDone = null; g('s' + name + 'Value').value = g('txt' + name).value = v; }; window.open(url + '&mode=edit', '_blank', 'width=520,height=420,resizable=yes'); return false; }
</script>
</head>
<body>
<form id="Form1" runat="server">
<span id="pageTitle" runat="server"></span>
<input type="hidden" id="currMode" runat="server" />
<input type="hidden" id="sUdfName" runat="server" />
<input type="hidden" id="sProductValue" runat="server" />
<input type="hidden" id="sCategoryValue" runat="server" />
<input type="hidden" id="keyValue" runat="server" />
<asp:Table runat="server"><asp:TableRow ID="DetTitleRow" runat="server"><asp:TableCell /></asp:TableRow></asp:Table>
<asp:TextBox ID="txtCaseNumber" runat="server" />
<asp:DropDownList ID="cmbCaseType" runat="server" />
<asp:Table ID="tableDetails" runat="server" />
<asp:Table runat="server"><asp:TableRow ID="DescTitleRow" runat="server"><asp:TableCell /></asp:TableRow></asp:Table>
<asp:TextBox ID="txtSubject" runat="server" />
<asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" />
<asp:TextBox ID="txtProduct" runat="server" />
<asp:Button ID="btnProduct" runat="server" />
<asp:TextBox ID="txtCategory" runat="server" />
<asp:Button ID="btnCategory" runat="server" />
<asp:DropDownList ID="cmbPriority" runat="server" />
<asp:DropDownList ID="cmbSeverity" runat="server" />
<asp:DropDownList ID="cmbStatus" runat="server" />
<asp:Table ID="tableDescription" runat="server" />
<asp:Button ID="btnOK1" runat="server" />
<asp:Button ID="btnCancel1" runat="server" />
<asp:Table ID="TableButtonsInfo" runat="server" />
<asp:Table ID="TableCaseInfo" runat="server" />
<asp:Panel ID="panelInfo" runat="server" />
<asp:Panel ID="panelButtons" runat="server" />
<input type="hidden" id="iType" runat="server" />
<input type="hidden" id="curAction" runat="server" />
</form>
</body>
</html>
