<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.Opportunities.EntryRemover" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="Form1" runat="server">
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Panel ID="unassignPanel" runat="server">
    <mobile:DeviceSpecific ID="DeviceSpecific1" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Label ID="errorLabel" runat="server" />
          <mobile:Label ID="lblUnassign" runat="server" />
          <mobile:SelectionList ID="cbSelection" runat="server" SelectType="CheckBox" />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
  <mobile:Command ID="btnUnassign" runat="server" Text='<%# interfaceStringUnassign %>' OnClick="btnUnassign_OnClick" BreakAfter="false" />
  <mobile:Command ID="btnCancel" runat="server" Text='<%# interfaceStringCancel %>' OnClick="btnCancel_OnClick" />
</mobile:Form>
