<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.AdminDialogs.OppsAdmin" %>
<!DOCTYPE html>
<html>
<head><title>OppsAdmin</title></head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<asp:Panel ID="Panel1" runat="server">
  <asp:Table ID="Table2" runat="server" />
  <asp:DropDownList ID="cbNoteCategory" runat="server" />
  <asp:DropDownList ID="cbDocCategory" runat="server" />
  <asp:Table ID="Table3" runat="server" />
  <asp:DropDownList ID="cbDefaultTeam" runat="server" />
  <asp:Table ID="Table7" runat="server" />
  <asp:DropDownList ID="cbDefaultTeamLeader" runat="server" />
  <asp:Table ID="Table6" runat="server" />
  <asp:Table runat="server"><asp:TableRow ID="rowKeyFieldHeader" runat="server" /></asp:Table>
  <asp:CheckBoxList ID="cklistKeyFieldLists" runat="server" />
  <asp:Table runat="server"><asp:TableRow ID="rowKeyFieldBody" runat="server" /></asp:Table>
  <asp:Table runat="server"><asp:TableRow ID="rowStrategyHeader" runat="server" /></asp:Table>
  <asp:CheckBoxList ID="cklistStrategies" runat="server" />
  <asp:Table runat="server"><asp:TableRow ID="rowStrategyBody" runat="server" /></asp:Table>
  <asp:Table runat="server"><asp:TableRow ID="rowSalesTeamHeader" runat="server" /></asp:Table>
  <asp:CheckBoxList ID="cklistSalesTeams" runat="server" />
  <asp:Table runat="server"><asp:TableRow ID="rowSalesTeamBody" runat="server" /></asp:Table>
  <asp:Table ID="Table5" runat="server" />
  <asp:Table ID="Table4" runat="server" />
  <asp:Button ID="btnOK" runat="server" />
  <asp:Button ID="btnCancel" runat="server" />
  <asp:Table ID="Table1" runat="server" />
</asp:Panel>
</form>
</body>
</html>
