<%@ Page Language="C#" AutoEventWireup="false" Inherits="Valraria.Employee.Dialogs.QuickSearchRangeDlg" %>
<!DOCTYPE html>
<html>
<head><title><%# interfaceStringDialogTitle %></title></head>
<body>
<form id="QuickSearchRangeForm" runat="server">
<asp:Table ID="RangeTable" runat="server">
  <asp:TableRow><asp:TableCell><asp:Label ID="RangeStartLabel" runat="server" /></asp:TableCell><asp:TableCell><asp:TextBox ID="RangeStartTextbox" runat="server" /></asp:TableCell></asp:TableRow>
  <asp:TableRow><asp:TableCell><asp:Label ID="RangeEndLabel" runat="server" /></asp:TableCell><asp:TableCell><asp:TextBox ID="RangeEndTextbox" runat="server" /></asp:TableCell></asp:TableRow>
</asp:Table>
<asp:Button ID="OkButton" runat="server" /> <asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
