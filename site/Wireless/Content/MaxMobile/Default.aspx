<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.MaxMobile._Default" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="MaxMobileSettingsForm" runat="server">
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Panel ID="MaxMobileSettingsPanel" runat="server">
    <mobile:DeviceSpecific ID="devSpec" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Image ID="backLink" runat="server" />
          <mobile:Image ID="mainLink" runat="server" />
          <mobile:Label ID="lblWirelessAccessPreferences" runat="server" />
          <mobile:Link ID="linkNavigation" runat="server" NavigateUrl="EditNavigationSettings.aspx" />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
</mobile:Form>
