<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.ABook.Delete" %>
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
          <mobile:Command ID="btnOk" runat="server" Text="OK" />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
</mobile:Form>
