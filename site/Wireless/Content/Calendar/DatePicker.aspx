<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.Calendar.DatePicker" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="Form1" runat="server">
  <mobile:DeviceSpecific ID="DeviceSpecific1" runat="server">
    <Choice>
      <FooterTemplate>
        <mobile:Image ID="backLink" runat="server" />
        <mobile:Image ID="mainLink" runat="server" />
        <mobile:Label ID="lblABSpace" runat="server" BreakAfter="false" Visible="false" Text=" " />
        <mobile:Image ID="mainABLink" runat="server" />
        <mobile:Label ID="lblOppSpace" runat="server" BreakAfter="false" Visible="false" Text=" " />
        <mobile:Image ID="mainOppLink" runat="server" />
        <mobile:Label ID="lblCSCasesSpace" runat="server" BreakAfter="false" Visible="false" Text=" " />
        <mobile:Image ID="mainCSCasesLink" runat="server" />
        <mobile:Label ID="lblCLibrarySpace" runat="server" BreakAfter="false" Visible="false" Text=" " />
        <mobile:Image ID="mainCLibraryLink" runat="server" />
        <mobile:Image ID="mainCalendarLink" runat="server" />
        <mobile:Label ID="lblDashBoardsSpace" runat="server" BreakAfter="false" Visible="false" Text=" " />
        <mobile:Image ID="mainDashboardsLink" runat="server" />
      </FooterTemplate>
    </Choice>
  </mobile:DeviceSpecific>
  <mobile:Panel ID="datePickerPanel" runat="server">
    <mobile:DeviceSpecific ID="datePickerSpec" runat="server"><Choice><ContentTemplate></ContentTemplate></Choice></mobile:DeviceSpecific>
  </mobile:Panel>
</mobile:Form>
