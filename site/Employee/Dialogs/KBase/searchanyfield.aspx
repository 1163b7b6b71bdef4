<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.KBase.SearchAnyField" %>
<%@ Register TagPrefix="mx" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Search</title>
<script type="text/javascript" src="../CSCases/CSCases.js"></script>
<script type="text/javascript">
function window_close(v) { if (v && window.opener && window.opener.dialogDone) window.opener.dialogDone(v); window.close(); }
// The search is stored: the knowledge base page lists its articles.
function doSubmit() { window_close('1'); }
// Products or categories picked in the table-field editor (products answer "values|categories left"): shown and kept
// in the hidden fields, which the page reads back as the button posts.
function showUDFItems(url, field, products, categories) {
  var answered = dialogAnswer !== undefined, answer = openModalWindow_Gen(url, 460, 360);
  if (!answered || answer == null) return;
  var values = String(answer).split('|');
  var target = field == 'Product' ? ['txtProduct', 'sProductValue'] : ['txtCategory', 'sCategoryValue'];
  document.getElementById(target[0]).value = document.getElementById(target[1]).value = values[0];
  if (field == 'Product' && values.length > 1) document.getElementById('txtCategory').value = document.getElementById('sCategoryValue').value = values[1];
}
</script>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="currMode" runat="server" />
<input type="hidden" id="sUdfName" runat="server" />
<input type="hidden" id="sProductValue" runat="server" />
<input type="hidden" id="sCategoryValue" runat="server" />
<input type="hidden" id="keyValue" runat="server" />
<asp:TextBox ID="txtArticleNumber" runat="server" />
<asp:DropDownList ID="txtFileType" runat="server" />
<asp:DropDownList ID="cmbStatus" runat="server" />
<asp:DropDownList ID="cmbOwner" runat="server" />
<asp:DropDownList ID="txtCreator" runat="server" />
<mx:MaxDatePicker ID="txtLastModified" runat="server" />
<asp:Table ID="tableDetails" runat="server" />
<asp:TextBox ID="txtTitle" runat="server" />
<asp:TextBox ID="txtKeywords" runat="server" />
<asp:TextBox ID="txtProduct" runat="server" />
<asp:Button ID="btnProduct" runat="server" />
<asp:TextBox ID="txtCategory" runat="server" />
<asp:Button ID="btnCategory" runat="server" />
<asp:Table ID="tableDescription" runat="server" />
<asp:RadioButtonList ID="ModifyCurrentListOptions" runat="server" />
<asp:Button ID="btnOK1" runat="server" />
<asp:Button ID="btnCancel1" runat="server" />
<asp:Table ID="TableButtonsInfo" runat="server" />
<asp:Table ID="TableArticleInfo" runat="server" />
<asp:Panel ID="panelInfo" runat="server" />
<asp:Panel ID="panelButtons" runat="server" />
<input type="hidden" id="iType" runat="server" />
<input type="hidden" id="curAction" runat="server" />
</form>
</body>
</html>
