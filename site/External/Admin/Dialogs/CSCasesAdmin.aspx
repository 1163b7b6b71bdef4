<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.AdminDialogs.CSCasesAdmin" %>
<!DOCTYPE html>
<html>
<head><title id="pageTitle" runat="server"></title></head>
<body>
<form id="Form1" runat="server">
<asp:Panel ID="Panel1" runat="server">
  <asp:Table ID="Table1" runat="server"><asp:TableRow><asp:TableCell><h3><%= interfaceStringInnerTitle %></h3><p><%= interfaceStringInstruction %></p><p><%= ErrorLine %></p></asp:TableCell></asp:TableRow></asp:Table>
  <asp:Table ID="Table2" runat="server">
    <asp:TableRow><asp:TableCell><asp:CheckBox ID="chkAllowViewAll" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow><asp:TableCell><asp:CheckBox ID="chkAllowAdding" runat="server" /></asp:TableCell></asp:TableRow>
  </asp:Table>
  <asp:Table ID="Table3" runat="server">
    <asp:TableRow><asp:TableCell><%= interfaceStringNoteCategory %></asp:TableCell><asp:TableCell><asp:DropDownList ID="cbNoteCategory" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow><asp:TableCell><%= interfaceStringDocCategory %></asp:TableCell><asp:TableCell><asp:DropDownList ID="cbDocCategory" runat="server" /></asp:TableCell></asp:TableRow>
  </asp:Table>
  <asp:Table ID="Table6" runat="server">
    <asp:TableRow><asp:TableCell ColumnSpan="2"><%= interfaceStringDefaultFld %></asp:TableCell></asp:TableRow>
    <asp:TableRow><asp:TableCell><%= interfaceStringQueue %></asp:TableCell><asp:TableCell><asp:DropDownList ID="cbInitialQueue" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow><asp:TableCell><%= interfaceStringAssignedTo %></asp:TableCell><asp:TableCell><asp:DropDownList ID="cbInitialAssignedTo" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow><asp:TableCell><%= interfaceStringOwner %></asp:TableCell><asp:TableCell><asp:DropDownList ID="cbInitialOwner" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow><asp:TableCell><%= interfaceStringOrigin %></asp:TableCell><asp:TableCell><asp:DropDownList ID="cbInitialOrigin" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow><asp:TableCell><%= interfaceStringStatus %></asp:TableCell><asp:TableCell><asp:DropDownList ID="cbInitialStatus" runat="server" /></asp:TableCell></asp:TableRow>
  </asp:Table>
  <asp:Table ID="Table7" runat="server"><asp:TableRow><asp:TableCell><%= interfaceStringListExposed %><asp:CheckBoxList ID="cklistKeyFieldLists" runat="server" /></asp:TableCell></asp:TableRow></asp:Table>
  <asp:Table ID="Table5" runat="server" />
  <asp:Table ID="Table4" runat="server"><asp:TableRow><asp:TableCell><asp:Button ID="btnOK" runat="server" Text="OK" /> <asp:Button ID="btnCancel" runat="server" Text="Cancel" /></asp:TableCell></asp:TableRow></asp:Table>
</asp:Panel>
</form>
</body>
</html>
