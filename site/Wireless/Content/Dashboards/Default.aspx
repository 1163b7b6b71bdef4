<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.Dashboards._Default" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="DashboardsForm" runat="server">
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Panel ID="DashboardsPanel" runat="server">
    <mobile:DeviceSpecific ID="devSpec" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Image ID="backLink" runat="server" />
          <mobile:Image ID="mainLink" runat="server" />
          <mobile:SelectionList ID="DashboardsMenu" runat="server" SelectType="DropDown" />
          <mobile:Command ID="GetDashboard" runat="server" Text="OK" />
          <asp:Literal ID="DashboardData" runat="server" Text='<%# dashboardsData %>' />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
</mobile:Form>
