<%@ Page Language="C#" AutoEventWireup="false" Inherits="Valraria.Wireless.Content.ABook.ModifyFullReadAccess" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="Form1" runat="server">
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Label ID="pageTitle" runat="server" />
  <mobile:Label ID="errorLabel" runat="server" />
  <mobile:Panel ID="detailsPanel" runat="server">
    <mobile:DeviceSpecific ID="Devicespecific2" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Label ID="lblNote" runat="server" />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
  <mobile:Panel ID="fieldsPanel" runat="server">
    <mobile:DeviceSpecific ID="DeviceSpecific1" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:SelectionList ID="clstOwner" runat="server" SelectType="CheckBox" />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
  <mobile:Command ID="btnOk" runat="server" Text='<%# interfaceStringOk %>' OnClick="btnOk_OnClick" />
  <mobile:Command ID="btnCancel" runat="server" Text='<%# interfaceStringCancel %>' OnClick="btnCancel_OnClick" />
  <mobile:Image ID="backLink" runat="server" />
  <mobile:Image ID="mainLink" runat="server" />
</mobile:Form>
