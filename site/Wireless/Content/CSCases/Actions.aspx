<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.CSCases.Actions" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="Form1" runat="server">
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Panel ID="ActionsPanel" runat="server">
    <mobile:DeviceSpecific ID="DeviceSpecific1" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Label ID="title" runat="server" />
          <mobile:Label ID="errorLabel" runat="server" />
          <mobile:Label ID="lblActions" runat="server" Text='<%# interfaceStringActions %>' />
          <mobile:SelectionList ID="actionsCb1" runat="server" SelectType="CheckBox" />
          <mobile:SelectionList ID="actionsCb2" runat="server" SelectType="CheckBox" />
          <mobile:SelectionList ID="actionsCb3" runat="server" SelectType="CheckBox" />
          <mobile:SelectionList ID="actionsCb4" runat="server" SelectType="CheckBox" />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
  <mobile:Command ID="btnOk" runat="server" Text='<%# interfaceStringOk %>' OnClick="btnOk_OnClick" BreakAfter="false" />
  <mobile:Command ID="btnCancel" runat="server" Text='<%# interfaceStringCancel %>' OnClick="btnCancel_OnClick" />
</mobile:Form>
