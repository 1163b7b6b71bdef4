<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.Calendar.DetailsRecAppt" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="Form1" runat="server">
  <mobile:Panel ID="detailsRecApptPanel" runat="server">
    <mobile:DeviceSpecific ID="devSpec" runat="server">
      <Choice><ContentTemplate></ContentTemplate></Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
</mobile:Form>
