<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.MaxMobile.EditNavigationSettings" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="EditSyncSettingsForm" runat="server">
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Image ID="backLink" runat="server" />
  <mobile:Image ID="mainLink" runat="server" />
  <mobile:Panel ID="EditNavSettingsPanel" runat="server">
    <mobile:DeviceSpecific ID="DeviceSpecific1" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Label ID="lblNavigationSettings" runat="server" />
          <mobile:SelectionList ID="chkViewActionsAsLinks" runat="server" SelectType="CheckBox" />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
  <mobile:Panel ID="ButtonPanel" runat="server">
    <mobile:DeviceSpecific ID="DeviceSpecific4" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Command ID="btnOk" runat="server" OnClick="btnOk_Click" />
          <mobile:Command ID="btnCancel" runat="server" OnClick="btnCancel_Click" />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
</mobile:Form>
