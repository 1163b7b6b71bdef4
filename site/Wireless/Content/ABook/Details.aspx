<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.ABook.Details" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="Form1" runat="server">
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Panel ID="detailsPanel" runat="server">
    <mobile:DeviceSpecific ID="DeviceSpecific1" runat="server">
      <Choice><ContentTemplate></ContentTemplate></Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
  <mobile:Image ID="backLink" runat="server" BreakAfter="false" />
  <mobile:Image ID="mainLink" runat="server" BreakAfter="false" />
  <mobile:Image ID="mainABLink" runat="server" BreakAfter="false" /><mobile:Label ID="lblABSpace" runat="server" BreakAfter="false" Text=" " />
  <mobile:Image ID="mainOppLink" runat="server" BreakAfter="false" /><mobile:Label ID="lblOppSpace" runat="server" BreakAfter="false" Text=" " />
  <mobile:Image ID="mainCSCasesLink" runat="server" BreakAfter="false" /><mobile:Label ID="lblCSCasesSpace" runat="server" BreakAfter="false" Text=" " />
  <mobile:Image ID="mainCalendarLink" runat="server" BreakAfter="false" />
  <mobile:Image ID="mainCLibraryLink" runat="server" BreakAfter="false" /><mobile:Label ID="lblCLibrarySpace" runat="server" BreakAfter="false" Text=" " />
  <mobile:Image ID="mainDashboardsLink" runat="server" BreakAfter="false" /><mobile:Label ID="lblDashBoardsSpace" runat="server" BreakAfter="false" Text=" " />
</mobile:Form>
