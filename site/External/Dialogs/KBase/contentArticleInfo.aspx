<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.PopupContent.KBase.AricleInfo" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Article</title>
<script type="text/javascript">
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
<input type="hidden" id="iType" runat="server" />
<input type="hidden" id="curAction" runat="server" />
<asp:Panel ID="panelInfo" runat="server">
<asp:Table ID="TableArticleInfo" runat="server"><asp:TableRow ID="DetTitleRow" runat="server"><asp:TableCell><%= interfaceStringArtDetails %></asp:TableCell></asp:TableRow></asp:Table>
<asp:Table ID="tableDetails" runat="server" />
<%= interfaceStringArtNum %> <asp:TextBox ID="txtArticleNumber" runat="server" ReadOnly="true" />
<%= interfaceStringFileType %> <asp:TextBox ID="txtFileType" runat="server" ReadOnly="true" />
<%= interfaceStringCreator %> <asp:TextBox ID="txtCreator" runat="server" ReadOnly="true" />
<%= interfaceStringLastModify %> <asp:TextBox ID="txtLastModified" runat="server" ReadOnly="true" />
<asp:Table ID="tableDescription" runat="server"><asp:TableRow ID="DescTitleRow" runat="server"><asp:TableCell><%= interfaceStringArtDescription %></asp:TableCell></asp:TableRow></asp:Table>
<%= interfaceStringTitle %> <asp:TextBox ID="txtTitle" runat="server" ReadOnly="true" />
<%= interfaceStringKeywords %> <asp:TextBox ID="txtKeywords" runat="server" ReadOnly="true" />
<%= interfaceStringProduct %> <asp:TextBox ID="txtProduct" runat="server" ReadOnly="true" /><asp:Button ID="btnProduct" runat="server" />
<%= interfaceStringCategory %> <asp:TextBox ID="txtCategory" runat="server" ReadOnly="true" /><asp:Button ID="btnCategory" runat="server" />
<asp:Table ID="TableArticleContent" runat="server"><asp:TableRow><asp:TableCell ID="ArticleContentCell" runat="server"><%= interfaceStringArtContent %></asp:TableCell></asp:TableRow></asp:Table>
<asp:TextBox ID="txtArticle" runat="server" TextMode="MultiLine" ReadOnly="true" />
<asp:Table ID="TableButtonsContent" runat="server"><asp:TableRow ID="ButtonRowContent" runat="server"><asp:TableCell><asp:Button ID="btnCancel2" runat="server" /></asp:TableCell></asp:TableRow></asp:Table>
</asp:Panel>
<asp:Panel ID="panelButtons" runat="server">
<asp:Table ID="TableButtonsInfo" runat="server"><asp:TableRow><asp:TableCell><asp:Button ID="btnDownLoad" runat="server" /> <asp:Button ID="btnCancel1" runat="server" /></asp:TableCell></asp:TableRow></asp:Table>
</asp:Panel>
</form>
</body>
</html>
