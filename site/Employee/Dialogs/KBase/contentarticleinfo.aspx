<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.KBase.AricleInfo" %>
<%@ Register TagPrefix="ks" Namespace="Karamasoft.WebControls.UltimateSpell" Assembly="Karamasoft.WebControls" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Article</title>
<script type="text/javascript" src="../CSCases/CSCases.js"></script>
<script type="text/javascript">
function window_close(v) { if (v && window.opener && window.opener.dialogDone) window.opener.dialogDone(v); window.close(); }
// OK posts the form to store the article.
function GoToSaveMode() { document.getElementById('curAction').value = 'save'; return true; }
function setFocus(id) { var e = document.getElementById(id); if (e) e.focus(); }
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
<input type="hidden" id="iType" runat="server" />
<input type="hidden" id="curAction" runat="server" />
<asp:Table runat="server"><asp:TableRow ID="DetTitleRow" runat="server"><asp:TableCell /></asp:TableRow></asp:Table>
<asp:TextBox ID="txtArticleNumber" runat="server" />
<asp:TextBox ID="txtFileType" runat="server" />
<asp:DropDownList ID="cmbStatus" runat="server" />
<asp:DropDownList ID="cmbOwner" runat="server" />
<asp:TextBox ID="txtCreator" runat="server" />
<asp:TextBox ID="txtLastModified" runat="server" />
<asp:Table ID="tableDetails" runat="server" />
<asp:Table runat="server"><asp:TableRow ID="DescTitleRow" runat="server"><asp:TableCell /></asp:TableRow></asp:Table>
<asp:TextBox ID="txtTitle" runat="server" />
<asp:TextBox ID="txtKeywords" runat="server" />
<asp:TextBox ID="txtProduct" runat="server" />
<asp:Button ID="btnProduct" runat="server" />
<asp:TextBox ID="txtCategory" runat="server" />
<asp:Button ID="btnCategory" runat="server" />
<asp:Table ID="tableDescription" runat="server" />
<asp:TextBox ID="txtArticle" runat="server" />
<asp:Table runat="server"><asp:TableRow><asp:TableCell ID="ArticleContentCell" runat="server" /></asp:TableRow></asp:Table>
<asp:Table ID="TableArticleContent" runat="server" />
<asp:Table runat="server"><asp:TableRow><asp:TableCell ID="CellArticleContentBinary" runat="server" /></asp:TableRow></asp:Table>
<input type="file" id="fieldAttachment" runat="server" />
<asp:Table runat="server"><asp:TableRow><asp:TableCell ID="ArticleContentBinaryCell" runat="server" /></asp:TableRow></asp:Table>
<asp:Table ID="TableArticleContentBinary" runat="server" />
<ks:UltimateSpell ID="UltimateSpell1" runat="server" />
<span id="btnSpellDiv1" runat="server"></span>
<asp:Button ID="btnDownLoad2" runat="server" />
<asp:Button ID="btnOK2" runat="server" />
<asp:Button ID="btnCancel2" runat="server" />
<asp:Table runat="server"><asp:TableRow ID="ButtonRowContent" runat="server"><asp:TableCell /></asp:TableRow></asp:Table>
<asp:Table ID="TableButtonsContent" runat="server" />
<asp:Button ID="btnDownLoad1" runat="server" />
<asp:Button ID="btnOK1" runat="server" />
<asp:Button ID="btnCancel1" runat="server" />
<asp:Table ID="TableButtonsInfo" runat="server" />
<asp:Table ID="TableArticleInfo" runat="server" />
<asp:Panel ID="panelInfo" runat="server" />
</form>
</body>
</html>
