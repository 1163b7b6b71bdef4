<%@ Page Language="C#" AutoEventWireup="true" Inherits="Content_GridPopups_OpportunityPopup" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>Content_GridPopups_OpportunityPopup</title></head>
<body>
<form id="form1" runat="server">
<asp:Panel ID="OppInfoPart1Panel" runat="server">
  <asp:PlaceHolder ID="LinksPlaceHolder" runat="server" />
  <asp:Label ID="OpportunityInformationHeaderLabel" runat="server" />
</asp:Panel>
<asp:Panel ID="OppInfoPart2Panel" runat="server">
</asp:Panel>
<asp:Panel ID="OppInfoPart3Panel" runat="server">
</asp:Panel>
<asp:Panel ID="MonitoringUsersPanel" runat="server">
  <asp:Label ID="MonitoringHeaderLabel" runat="server" />
  <asp:Label ID="MonitoringUsersSectionHeaderLabel" runat="server" />
</asp:Panel>
<asp:Panel ID="OpportunityStrategyPanel" runat="server">
  <asp:Label ID="StrategyHeaderLabel" runat="server" />
  <asp:Label ID="StrategyDescriptionLabel" runat="server" />
  <asp:Label ID="StrategyDescriptionText" runat="server" />
  <asp:Label ID="CostLabel" runat="server" />
  <asp:Label ID="CostText" runat="server" />
  <asp:Label ID="DurationLabel" runat="server" />
  <asp:Label ID="DurationText" runat="server" />
</asp:Panel>
</form>
</body>
</html>
