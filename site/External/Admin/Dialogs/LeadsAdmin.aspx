<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.AdminDialogs.LeadsAdmin" %>
<!DOCTYPE html>
<html>
<head><title id="pageTitle" runat="server"></title></head>
<body>
<form id="Form1" runat="server">
<asp:Panel ID="Panel1" runat="server">
  <asp:Table ID="Table1" runat="server"><asp:TableRow><asp:TableCell><h3><%= interfaceStringInnerText %></h3><p><%= interfaceStringInstruction %></p><p><%= ErrorLine %></p></asp:TableCell></asp:TableRow></asp:Table>
  <asp:Table ID="Table2" runat="server">
    <asp:TableRow><asp:TableCell><%= interfaceStringNoteCategory %></asp:TableCell><asp:TableCell><asp:DropDownList ID="cbNoteCategory" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow><asp:TableCell><%= interfaceStringDocCategory %></asp:TableCell><asp:TableCell><asp:DropDownList ID="cbDocCategory" runat="server" /></asp:TableCell></asp:TableRow>
  </asp:Table>
  <asp:Table ID="Table3" runat="server">
    <asp:TableRow ID="rowLabelCompany"><asp:TableCell><%= interfaceStringCoKeyFld %></asp:TableCell></asp:TableRow>
    <asp:TableRow ID="rowListCompany"><asp:TableCell><asp:CheckBoxList ID="cklistKeyFieldListsCompany" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow ID="rowLabelCompanyLead"><asp:TableCell><%= interfaceStringCoLeadKeyFld %></asp:TableCell></asp:TableRow>
    <asp:TableRow ID="rowListCompanyLead"><asp:TableCell><asp:CheckBoxList ID="cklistKeyFieldListsCompanyLead" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow ID="rowLabelIndividual"><asp:TableCell><%= interfaceStringIndKeyFld %></asp:TableCell></asp:TableRow>
    <asp:TableRow ID="rowListIndividual"><asp:TableCell><asp:CheckBoxList ID="cklistKeyFieldListsIndividual" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow ID="rowLabelIndividualLead"><asp:TableCell><%= interfaceStringIndLeadKeyFld %></asp:TableCell></asp:TableRow>
    <asp:TableRow ID="rowListIndividualLead"><asp:TableCell><asp:CheckBoxList ID="cklistKeyFieldListsIndividualLead" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow ID="rowLabelContact"><asp:TableCell><%= interfaceStringContactKeyFld %></asp:TableCell></asp:TableRow>
    <asp:TableRow ID="rowListContact"><asp:TableCell><asp:CheckBoxList ID="cklistKeyFieldListsContact" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow ID="rowLabelContactLead"><asp:TableCell><%= interfaceStringContactLeadKeyFld %></asp:TableCell></asp:TableRow>
    <asp:TableRow ID="rowListContactLead"><asp:TableCell><asp:CheckBoxList ID="cklistKeyFieldListsContactLead" runat="server" /></asp:TableCell></asp:TableRow>
  </asp:Table>
  <asp:Table ID="Table5" runat="server" />
  <asp:Table ID="Table4" runat="server"><asp:TableRow><asp:TableCell><asp:Button ID="btnOK" runat="server" Text="OK" /> <asp:Button ID="btnCancel" runat="server" Text="Cancel" /></asp:TableCell></asp:TableRow></asp:Table>
</asp:Panel>
</form>
</body>
</html>
