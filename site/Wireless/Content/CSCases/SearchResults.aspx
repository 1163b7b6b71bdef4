<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.CSCases.SearchResults" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="SearchResultForm" runat="server">
  <mobile:DeviceSpecific ID="DeviceSpecific1" runat="server">
    <Choice>
      <HeaderTemplate><mobile:Label ID="SearchResultLabel" runat="server" /></HeaderTemplate>
      <FooterTemplate><mobile:Image ID="backLink" runat="server" /> <mobile:Image ID="mainLink" runat="server" /></FooterTemplate>
    </Choice>
  </mobile:DeviceSpecific>
  <mobile:Panel ID="bPanel" runat="server" />
</mobile:Form>
