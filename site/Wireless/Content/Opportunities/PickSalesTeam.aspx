<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.Opportunities.PickSalesTeam" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="SearchForm" runat="server">
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Panel ID="SalesTeamPanel" runat="server">
    <mobile:DeviceSpecific ID="devSpec" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Label ID="lblTitle" runat="server" />
          <%# interfaceStringSalesTeam %>
          <mobile:SelectionList ID="salesTeamList" runat="server" />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
  <mobile:Command ID="btnOk" runat="server" Text='<%# interfaceStringOk %>' OnClick="btnOk_OnClick" BreakAfter="false" />
  <mobile:Command ID="btnCancel" runat="server" Text='<%# interfaceStringCancel %>' OnClick="btnCancel_OnClick" />
</mobile:Form>
