<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.contentUDFsView" %>
<%@ Register TagPrefix="mg" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title>
<script type="text/javascript" src="../../Dialogs.js"></script>
<script type="text/javascript">
function selectUdfTreeNode(node) { node.style.backgroundColor = "#dde4ee"; }
function deselectUdfTreeNode(node) { node.style.backgroundColor = ""; }
</script>
</head>
<body>
<form id="contentUDFListForm" runat="server">
<asp:CheckBox ID="chkShowBlanks" runat="server" AutoPostBack="true" OnCheckedChanged="chkShowBlanks_CheckedChanged" />
<asp:CheckBox ID="chkShowHidden" runat="server" AutoPostBack="true" OnCheckedChanged="chkShowHidden_CheckedChanged" />
<asp:Table ID="ContentTablehead" runat="server"><asp:TableRow runat="server">
<asp:TableCell runat="server"><asp:Label ID="lblColHeadField" runat="server" /></asp:TableCell>
<asp:TableCell runat="server"><asp:Label ID="lblColHeadValues" runat="server" /></asp:TableCell>
</asp:TableRow></asp:Table>
<asp:Table ID="ContentTable" runat="server"><asp:TableRow ID="ContentRow" runat="server"><asp:TableCell runat="server">
<asp:Table ID="TreeViewTable" runat="server"><asp:TableRow runat="server">
<asp:TableCell ID="TreeViewControlCell" runat="server" />
<asp:TableCell ID="TreeViewCell" runat="server"><asp:TreeView ID="UDFTreeView" runat="server" /></asp:TableCell>
</asp:TableRow></asp:Table>
</asp:TableCell></asp:TableRow></asp:Table>
<mg:MaxGrid2 ID="UdfsHiddenGrid" runat="server" Visible="false" />
</form>
</body>
</html>
