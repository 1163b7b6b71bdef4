<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.EditTableUDF" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title></title>
<style type="text/css">/* an item's "hidden" tells an inactive item ("1") from an active one ("0"), which is shown */ input.udfItem[hidden="0"] { display: inline-block; }</style>
<script type="text/javascript" src="../Dialogs.js"></script>
<script type="text/javascript" src="EditTableUDF.js"></script></head>
<body onload="if (window.initItems) initItems();">
<form id="TableUDFForm" runat="server">
<input type="hidden" id="hidSelectedValues" runat="server" />
<asp:TextBox ID="udfName" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell3" runat="server" /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell5" runat="server" /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell6" runat="server" /></asp:TableRow></asp:Table>
<asp:Table ID="AvailableValues" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell7" runat="server" /></asp:TableRow></asp:Table>
<asp:ListBox ID="SelectedValues" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell8" runat="server" /></asp:TableRow></asp:Table>
<asp:Table ID="ValueTable" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell1" runat="server" /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow ID="Tablerow1" runat="server" /></asp:Table>
<asp:CheckBox ID="ShowHiddenCheckBox" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
<asp:Table ID="ShowHiddenTable" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="Tablecell2" runat="server" /></asp:TableRow></asp:Table>
<asp:Table runat="server"><asp:TableRow ID="Tablerow2" runat="server" /></asp:Table>
<asp:Table ID="MainTable" runat="server" />
</form>
</body>
</html>
