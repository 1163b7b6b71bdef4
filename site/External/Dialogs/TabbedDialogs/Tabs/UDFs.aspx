<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.TabbedDialogs.Tabs.contentUDFsView" %>
<%@ Register TagPrefix="ie" Namespace="Microsoft.Web.UI.WebControls" Assembly="Microsoft.Web.UI.WebControls" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title>
<script type="text/javascript">
function ShowTableUDFValue(entryKey, defKey, mode) { var w = window.open("../../edittableudf.aspx?entrykey=" + entryKey + "&defkey=" + defKey + "&mode=" + mode, "udfEdit", "width=520,height=420,resizable=yes"); var t = setInterval(function () { if (w.closed) { clearInterval(t); document.forms[0].submit(); } }, 500); return false; }
function ShowSimpleUDFValue(entryKey, defKey, mode) { return ShowTableUDFValue(entryKey, defKey, mode); }
</script>
</head>
<body>
<form id="contentUDFListForm" runat="server">
<asp:CheckBox ID="chkShowBlanks" runat="server" AutoPostBack="true" />
<asp:Table ID="ContentTable" runat="server"><asp:TableRow ID="ContentRow" runat="server"><asp:TableCell runat="server">
<asp:Table ID="TreeViewTable" runat="server"><asp:TableRow runat="server">
<asp:TableCell ID="TreeViewControlCell" runat="server" />
<asp:TableCell ID="TreeViewCell" runat="server"><ie:TreeView ID="UDFTreeView" runat="server" /></asp:TableCell>
</asp:TableRow></asp:Table>
</asp:TableCell></asp:TableRow></asp:Table>
</form>
</body>
</html>
