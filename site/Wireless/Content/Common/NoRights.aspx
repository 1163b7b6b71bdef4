<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.NoRights" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="Form1" runat="server">
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice>
      <FooterTemplate>
        <mobile:Image ID="backLink" runat="server" />
        <mobile:Image ID="mainLink" runat="server" />
      </FooterTemplate>
    </Choice>
  </mobile:DeviceSpecific>
  <mobile:Label ID="justaLabel" runat="server" />
  <mobile:Label ID="errorMessage" runat="server" />
</mobile:Form>
