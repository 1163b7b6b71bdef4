<%@ Page Language="C#" AutoEventWireup="true" Inherits="Content_GridPopups_CampaignPopup" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Campaign</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="CampaignName" runat="server" />
<asp:PlaceHolder ID="LinksPlaceHolder" runat="server" />
<asp:Label ID="CampaignInfoHeaderLabel" runat="server" />
<asp:Label ID="StatusLabel" runat="server" />
<asp:Label ID="StatusValue" runat="server" />
<asp:Label ID="StartDateLabel" runat="server" />
<asp:Label ID="StartDateValue" runat="server" />
<asp:Label ID="ProductsLabel" runat="server" />
<asp:Label ID="ProductsValue" runat="server" />
<asp:Label ID="BudgetLabel" runat="server" />
<asp:Label ID="BudgetValue" runat="server" />
<asp:Label ID="TemplateLabel" runat="server" />
<asp:Label ID="TemplateValue" runat="server" />
<asp:Label ID="CloseDateLabel" runat="server" />
<asp:Label ID="CloseDateValue" runat="server" />
<asp:Label ID="CategoriesLabel" runat="server" />
<asp:Label ID="CategoriesValue" runat="server" />
<asp:Label ID="ExpectedRevenueLabel" runat="server" />
<asp:Label ID="ExpectedRevenueValue" runat="server" />
<asp:Label ID="GeneratedRevenueLabel" runat="server" />
<asp:Label ID="GeneratedRevenueValue" runat="server" />
<asp:Label ID="DescriptionLabel" runat="server" />
<asp:Label ID="DescriptionValue" runat="server" />
<asp:Label ID="SubscribersHeaderLabel" runat="server" />
<asp:Label ID="SubscribersTotalLabel" runat="server" />
<asp:Label ID="SubscribersTotalValue" runat="server" />
<asp:Label ID="UnsuccessfulLabel" runat="server" />
<asp:Label ID="UnsuccessfulValue" runat="server" />
<asp:Label ID="OpenedEmailsLabel" runat="server" />
<asp:Label ID="OpenedEmailsValue" runat="server" />
<asp:Label ID="LandingPagesVisitedLabel" runat="server" />
<asp:Label ID="LandingPagesVisitedValue" runat="server" />
</form>
</body>
</html>
