<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.CampaignPrintView" %>
<!DOCTYPE html>
<html>
<head><title>Campaign</title></head>
<body>
<form id="Form1" runat="server">
<asp:Panel ID="panelExpiredSession" runat="server">
</asp:Panel>
<asp:Panel ID="hid1" runat="server">
  <asp:Label ID="labelName" runat="server" />
  <asp:Label ID="fieldName" runat="server" />
  <asp:Label ID="labelProduct" runat="server" />
  <asp:Label ID="fieldProduct" runat="server" />
  <asp:Label ID="labelCategory" runat="server" />
  <asp:Label ID="fieldCategory" runat="server" />
  <asp:Label ID="labelDescription" runat="server" />
  <asp:Label ID="fieldDescription" runat="server" />
  <asp:Label ID="labelRevenue" runat="server" />
  <asp:Label ID="fieldRevenue" runat="server" />
  <asp:Label ID="labelBudget" runat="server" />
  <asp:Label ID="fieldBudget" runat="server" />
  <asp:Label ID="lblKeyFields" runat="server" />
  <asp:DropDownList ID="ddKeyFields" runat="server" AutoPostBack="true" />
</asp:Panel>
<asp:Panel ID="printViewPanel" runat="server">
  <asp:Label ID="labelKeyFields" runat="server" />
  <asp:Label ID="lblBIDetailSectTitle" runat="server" />
  <asp:Label ID="lblBIStatus" runat="server" />
  <asp:Label ID="lblBIStatusValue" runat="server" />
  <asp:Label ID="lblBIStartDate" runat="server" />
  <asp:Label ID="lblBIStartDateValue" runat="server" />
  <asp:Label ID="lblBICloseDate" runat="server" />
  <asp:Label ID="lblBICloseDateValue" runat="server" />
  <asp:Label ID="lblBIExpRevenue" runat="server" />
  <asp:Label ID="lblBIExpRevenueValue" runat="server" />
  <asp:Label ID="lblBIBudget2" runat="server" />
  <asp:Label ID="lblBIBudget2Value" runat="server" />
  <asp:Label ID="lblBITotSubscribers" runat="server" />
  <asp:Label ID="lblBITotSubscribersValue" runat="server" />
  <asp:Label ID="lblBIOpenedEmails" runat="server" />
  <asp:Label ID="lblBIOpenedEmailsValue" runat="server" />
  <asp:Label ID="lblBIUnsubscribed" runat="server" />
  <asp:Label ID="lblBIUnsubscribedValue" runat="server" />
  <asp:Label ID="lblBIVisitedPages" runat="server" />
  <asp:Label ID="lblBIVisitedPagesValue" runat="server" />
</asp:Panel>
</form>
</body>
</html>
