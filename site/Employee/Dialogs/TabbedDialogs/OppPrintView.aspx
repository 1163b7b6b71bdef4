<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.OppPrintView" %>
<!DOCTYPE html>
<html>
<head><title><%= interfaceStringDialogTitle %></title></head>
<body>
<form id="Form1" runat="server">
<asp:Panel ID="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %> <%= interfaceStringExpireReason %></asp:Panel>
<asp:Panel ID="printViewPanel" runat="server">
<asp:Panel ID="panelViewBasicInfo" runat="server">
<div><asp:Label ID="labelCompany" runat="server" /></div>
<div><asp:Label ID="fieldCompany" runat="server" /></div>
<div><asp:Label ID="labelContact" runat="server" /></div>
<div><asp:Label ID="fieldContact" runat="server" /></div>
<div><asp:Label ID="labelObjective" runat="server" /></div>
<div><asp:Label ID="fieldObjective" runat="server" /></div>
<div><asp:Label ID="labelProduct" runat="server" /></div>
<div><asp:Label ID="fieldProduct" runat="server" /></div>
<div><asp:Label ID="labelCategory" runat="server" /></div>
<div><asp:Label ID="fieldCategory" runat="server" /></div>
<div><asp:Label ID="labelDescription" runat="server" /></div>
<div><asp:Label ID="fieldDescription" runat="server" /></div>
<div><asp:Label ID="labelStage" runat="server" /></div>
<div><asp:Label ID="fieldStage" runat="server" /></div>
<div><asp:Label ID="labelConfidence" runat="server" /></div>
<div><asp:Label ID="fieldConfidence" runat="server" /></div>
<div><asp:Label ID="lblKeyFields" runat="server" /></div>
<div><asp:DropDownList ID="ddKeyFields" runat="server" AutoPostBack="true" /></div>
<div><asp:Label ID="labelKeyFields" runat="server" /></div>
<div><asp:Label ID="labelOpportunityDetails" runat="server" /></div>
<div><input type="hidden" id="hidStatus" runat="server" /></div>
<div><input type="hidden" id="hidAlreadyClosed" runat="server" /></div>
<div><input type="hidden" id="hidCloseDate" runat="server" /></div>
<div><asp:Label ID="labelCreatedDate" runat="server" /></div>
<div><asp:Label ID="fieldCreatedDate" runat="server" /></div>
<div><asp:Label ID="labelCloseDate" runat="server" /></div>
<div><asp:Label ID="fieldCloseDate" runat="server" /></div>
</asp:Panel>
<asp:Panel ID="panelStatus" runat="server">
<div><asp:Label ID="labelStatus" runat="server" /></div>
<div><asp:Label ID="fieldStatus" runat="server" /></div>
<div><asp:Label ID="labelCompletionDate" runat="server" /></div>
<div><asp:TextBox ID="fieldCompletionDate" runat="server" /></div>
<div><asp:Label ID="labelReason" runat="server" /></div>
<div><asp:DropDownList ID="fieldReason" runat="server" /></div>
<div><asp:Label ID="labelComment" runat="server" /></div>
<div><asp:TextBox ID="fieldComment" runat="server" /></div>
<div><asp:Label ID="labelRevenue" runat="server" /></div>
<div><asp:TextBox ID="fieldRevenue" runat="server" /></div>
<div><asp:DropDownList ID="dropdownCompetitors" runat="server" /></div>
</asp:Panel>
</asp:Panel>
</form>
</body>
</html>
