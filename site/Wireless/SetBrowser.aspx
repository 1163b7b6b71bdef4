<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.SetBrowser" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="SetBrowserForm" runat="server" Title='<%# interfaceStringSetBrowser %>'>
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Panel ID="SetBrowserPanel" runat="server">
    <mobile:DeviceSpecific ID="DeviceSpecific1" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Label ID="lblSetBrowser" runat="server" Text='<%# interfaceStringSetBrowser %>' />
          <mobile:Label ID="lblInstruction1" runat="server" Text='<%# interfaceStringInstruction1 %>' />
          <mobile:Label ID="lblInstruction2" runat="server" Text='<%# interfaceStringInstruction2 %>' />
          <mobile:Label ID="lblInstruction3" runat="server" Text='<%# interfaceStringInstruction3 %>' />
          <mobile:Command ID="btnOk" runat="server" Text='<%# interfaceStringOK %>' OnClick="btnOk_Click" />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
</mobile:Form>
