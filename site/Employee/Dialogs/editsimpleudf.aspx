<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.EditSimpleUDF" %>
<!DOCTYPE html>
<html>
<head runat="server"><title><%= interfaceStringEditVal %></title>
<script type="text/javascript" src="Dialogs.js"></script>
<script type="text/javascript">function SetFocusTo(id) { document.getElementById(id).focus(); }</script>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="hidShowHidden" runat="server" />
<input type="hidden" id="currentDateFormat" runat="server" />
<asp:Table ID="MainTable" runat="server">
<asp:TableRow ID="TableRow1" runat="server"><asp:TableCell ID="TableCell1" runat="server"><%= interfaceStringEditFld %> <asp:TextBox ID="udfName" runat="server" ReadOnly="true" /></asp:TableCell></asp:TableRow>
<asp:TableRow ID="TableRow2" runat="server"><asp:TableCell ID="TableCell2" runat="server"><%= interfaceStringEditVal %>
<asp:TextBox ID="dlgValue" runat="server" />
<asp:DropDownList ID="dlgTableValue" runat="server" />
<asp:DropDownList ID="ddlRemove" runat="server" Visible="false" />
</asp:TableCell></asp:TableRow>
</asp:Table>
<asp:Table ID="ValueTable" runat="server" />
<asp:Panel ID="CalendarPopup" runat="server" />
<asp:Table ID="ButtonsTable" runat="server"><asp:TableRow runat="server"><asp:TableCell runat="server">
<asp:Button ID="OkButton" runat="server" /> <asp:Button ID="CancelButton" runat="server" />
</asp:TableCell></asp:TableRow></asp:Table>
</form>
</body>
</html>
