<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.UDFs._Default" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="Form1" runat="server">
  <mobile:DeviceSpecific ID="devSpec" runat="server">
    <Choice>
      <HeaderTemplate>
        <mobile:Label ID="pageTitle" runat="server" />
        <mobile:Command ID="ShowBlankUDFs" runat="server" />
        <mobile:Command ID="ShowHiddenUDFs" runat="server" />
      </HeaderTemplate>
      <FooterTemplate>
        <mobile:Image ID="backLink" runat="server" />
        <mobile:Image ID="mainLink" runat="server" />
      </FooterTemplate>
    </Choice>
  </mobile:DeviceSpecific>
  <mobile:Panel ID="udfsPanel" runat="server" />
</mobile:Form>
