<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.KBase.CaseArticleBrowse" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title>
<script type="text/javascript" src="../CSCases/CSCases.js"></script>
<script type="text/javascript">
function window_close(v) { if (v && window.opener && window.opener.dialogDone) window.opener.dialogDone(v); window.close(); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<input type="hidden" id="WrappingDivHeight" runat="server" />
<asp:Label ID="Label1" runat="server" />
<table>
<tr><td><asp:Label ID="labelArticleNumber" runat="server" /></td><td><asp:TextBox ID="fieldArticleNumber" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelTitle" runat="server" /></td><td><asp:TextBox ID="fieldTitle" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelKeywords" runat="server" /></td><td><asp:TextBox ID="fieldKeywords" runat="server" /></td></tr>
</table>
<asp:Panel ID="panelAdvanced" runat="server">
<table>
<tr><td><asp:Label ID="labelProduct" runat="server" /></td><td><asp:TextBox ID="fieldProduct" runat="server" /><asp:Button ID="btnProduct" runat="server" Text="..." /></td></tr>
<tr><td><asp:Label ID="labelCategory" runat="server" /></td><td><asp:TextBox ID="fieldCategory" runat="server" /><asp:Button ID="btnCategory" runat="server" Text="..." /></td></tr>
<tr><td><asp:Label ID="labelFileType" runat="server" /></td><td><asp:DropDownList ID="fieldFileType" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelLastModified" runat="server" /></td><td><vw:MaxDatePicker ID="fieldLastModified" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelStatus" runat="server" /></td><td><asp:DropDownList ID="fieldStatus" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelCreator" runat="server" /></td><td><asp:DropDownList ID="fieldCreator" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelOwner" runat="server" /></td><td><asp:DropDownList ID="fieldOwner" runat="server" /></td></tr>
</table>
<asp:Label ID="labelSearchConditions" runat="server" /><asp:RadioButtonList ID="rbConditions" runat="server" />
</asp:Panel>
<asp:Button ID="btnSearch" runat="server" /> <asp:Button ID="btnSearchMode" runat="server" />
<br /><asp:Label ID="labelResultsTitle" runat="server" />
<vw:MaxGridBase ID="articlesGrid" runat="server" AllowSorting="true" />
<asp:CheckBox ID="chkPreview" runat="server" AutoPostBack="true" /> <asp:Button ID="btnDetails" runat="server" />
<br /><asp:Label ID="fieldPreview" runat="server" />
<br /><asp:Button ID="btnOK" runat="server" /> <asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
