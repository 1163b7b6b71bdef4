<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.ArticleSearch" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Article Search</title>
<script type="text/javascript">
function window_close(v) { if (v && window.opener && window.opener.dialogDone) window.opener.dialogDone(v); window.close(); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<span id="pageTitle" runat="server"></span>
<asp:Table runat="server"><asp:TableRow ID="DetTitleRow" runat="server"><asp:TableCell /></asp:TableRow></asp:Table>
<asp:TextBox ID="txtArticleNumber" runat="server" />
<asp:DropDownList ID="cmbFileType" runat="server" />
<asp:DropDownList ID="cmbCreator" runat="server" />
<asp:TextBox ID="txtLastModified" runat="server" />
<asp:Table ID="tableDetails" runat="server" />
<asp:Table runat="server"><asp:TableRow ID="DescTitleRow" runat="server"><asp:TableCell /></asp:TableRow></asp:Table>
<asp:TextBox ID="txtTitle" runat="server" />
<asp:TextBox ID="txtKeywords" runat="server" />
<asp:DropDownList ID="cmbProduct" runat="server" />
<asp:DropDownList ID="cmbCategory" runat="server" />
<asp:Table ID="tableDescription" runat="server" />
<asp:Table ID="Table2" runat="server" />
<asp:Panel ID="panelDetailedSearch" runat="server" />
<asp:TextBox ID="txtPhrase" runat="server" />
<asp:RadioButtonList ID="rblSearchOptions" runat="server" />
<asp:CheckBox ID="chkSearchBody" runat="server" />
<asp:Button ID="btnOK" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
<asp:Table ID="tablePhrase" runat="server" />
<asp:Table ID="tblPhraseMain" runat="server" />
<asp:Panel ID="panelPhraseSearch" runat="server" />
<asp:Table ID="Table1" runat="server" />
</form>
</body>
</html>
