<%@ Page Language="C#" AutoEventWireup="false" Inherits="Valraria.Employee.Dialogs.CompanyLibrary.SearchCompanyLibrary" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title><script>function window_close(v) { window.returnValue = v; window.close(); }</script></head>
<body>
<form id="Form1" runat="server">
<asp:Panel ID="panelDocumentSearch" runat="server">
<asp:Table ID="Table1" runat="server"><asp:TableRow runat="server"><asp:TableCell ID="cellMainHeader" runat="server" /></asp:TableRow></asp:Table>
<asp:Panel ID="panelSimpleText" runat="server">
  <asp:Table ID="Table3" runat="server"><asp:TableRow runat="server"><asp:TableCell runat="server">
    <asp:Label ID="lblSimpleText" runat="server" /> <asp:TextBox ID="txtSimpleText" runat="server" />
  </asp:TableCell></asp:TableRow></asp:Table>
</asp:Panel>
<asp:Panel ID="panelSimpleDropDown" runat="server">
  <asp:Table ID="Table4" runat="server"><asp:TableRow runat="server"><asp:TableCell runat="server">
    <asp:Label ID="lblSimpleDropDown" runat="server" /> <asp:DropDownList ID="cbSimpleDropDown" runat="server" />
  </asp:TableCell></asp:TableRow></asp:Table>
</asp:Panel>
<asp:Panel ID="panelDateRange" runat="server">
  <asp:Table ID="Table2" runat="server"><asp:TableRow runat="server"><asp:TableCell runat="server">
    <asp:Label ID="lblDate1" runat="server" /> <vw:MaxDatePicker ID="txtDate1" runat="server" />
    <asp:Label ID="lblDate2" runat="server" /> <vw:MaxDatePicker ID="txtDate2" runat="server" />
  </asp:TableCell></asp:TableRow></asp:Table>
</asp:Panel>
<%= interfaceStringSearchScope %>
<asp:RadioButtonList ID="rbScope" runat="server" />
<asp:Button ID="btnOK" runat="server" Text="OK" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" />
</asp:Panel>
</form>
</body>
</html>
