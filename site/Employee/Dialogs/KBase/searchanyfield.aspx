<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.KBase.SearchAnyField" %>
<%@ Register TagPrefix="mx" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Search</title>
<script type="text/javascript">
function window_close(v) { if (v && window.opener && window.opener.dialogDone) window.opener.dialogDone(v); window.close(); }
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
