<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.QuickSearchDlgDate" %>
<!DOCTYPE html>
<html>
<head><title>Search</title></head>
<body>
<form id="QuickSearchDlg" runat="server">
<input type="hidden" id="dlgSearchCode" runat="server" />
<asp:Table ID="Table1" runat="server">
  <asp:TableRow>
    <asp:TableCell><asp:Label ID="dlgSearchBy" runat="server" /></asp:TableCell>
    <asp:TableCell><asp:Label ID="lblFrom" runat="server" /> <asp:TextBox ID="dlgSearchText" runat="server" /> <asp:Label ID="Label1" runat="server" />
      <asp:PlaceHolder ID="phDateTo" runat="server"><asp:Label ID="lblTo" runat="server" /> <asp:TextBox ID="dlgSearchTextTo" runat="server" /></asp:PlaceHolder></asp:TableCell>
  </asp:TableRow>
  <asp:TableRow>
    <asp:TableCell ID="Tablecell1">
      <asp:CheckBoxList ID="FindMatching" runat="server">
        <asp:ListItem Value="Company" Selected="True">Companies</asp:ListItem>
        <asp:ListItem Value="Individual" Selected="True">Individuals</asp:ListItem>
        <asp:ListItem Value="Contact" Selected="True">Contacts</asp:ListItem>
      </asp:CheckBoxList>
    </asp:TableCell>
    <asp:TableCell ID="Tablecell2">
      <asp:RadioButtonList ID="LeadConditions" runat="server">
        <asp:ListItem Value="0">Unassigned leads</asp:ListItem>
        <asp:ListItem Value="1" Selected="True">All</asp:ListItem>
        <asp:ListItem Value="2">Assigned leads</asp:ListItem>
        <asp:ListItem Value="3">My leads</asp:ListItem>
      </asp:RadioButtonList>
    </asp:TableCell>
  </asp:TableRow>
  <asp:TableRow>
    <asp:TableCell ID="cellButtons" ColumnSpan="2"><asp:Button ID="searchButton" runat="server" Text="Search" /> <asp:Button ID="cancelButton" runat="server" Text="Cancel" /></asp:TableCell>
  </asp:TableRow>
</asp:Table>
</form>
</body>
</html>
