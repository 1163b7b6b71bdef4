<%@ Page Language="C#" AutoEventWireup="false" Inherits="Valraria.Wireless.Content.UDFs.DeleteUDF" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="Form1" runat="server">
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Panel ID="deletePanel" runat="server">
    <mobile:DeviceSpecific ID="DeviceSpecific1" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Label ID="lblPrompt" runat="server" />
          <mobile:SelectionList ID="rbSelection" runat="server" SelectType="Radio" />
          <mobile:Command ID="btnOk" runat="server" Text="<%# interfaceStringOk %>" />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
</mobile:Form>
