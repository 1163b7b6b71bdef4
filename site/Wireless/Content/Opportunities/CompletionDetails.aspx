<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.Opportunities.CompletionDetails" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<%@ Register TagPrefix="mn" Namespace="MiveNex" Assembly="Valraria.Web" %>
<mobile:Form ID="SearchForm" runat="server">
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Panel ID="CompletionDetailsPanel" runat="server">
    <mobile:DeviceSpecific ID="devSpec" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Label ID="lblTitle" runat="server" />
          <mobile:Label ID="errorLabel" runat="server" Visible="false" />
          <mobile:Label ID="lblStatus" runat="server" />
          <mobile:Label ID="lblRevenue" runat="server" Visible="false" /><mobile:TextBox ID="txtRevenue" runat="server" Visible="false" />
          <mobile:Label ID="lblLostTo" runat="server" Visible="false" /><mobile:SelectionList ID="ddlLostTo" runat="server" Visible="false" />
          <mobile:Label ID="lblDate" runat="server" /><mobile:SelectionList ID="ddlMonth" runat="server" BreakAfter="false" /><mobile:SelectionList ID="ddlDay" runat="server" BreakAfter="false" /><mobile:SelectionList ID="ddlYear" runat="server" />
          <mobile:Label ID="lblReason" runat="server" /><mobile:SelectionList ID="ddlReason" runat="server" />
          <mobile:Label ID="lblComment" runat="server" /><mn:MultiLineInput ID="txtComment" runat="server" />
          <textarea id="textareaComment" runat="server"></textarea>
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
  <mobile:Command ID="btnOk" runat="server" Text='<%# interfaceStringOk %>' OnClick="btnOk_OnClick" BreakAfter="false" />
  <mobile:Command ID="btnCancel" runat="server" Text='<%# interfaceStringCancel %>' OnClick="btnCancel_OnClick" />
</mobile:Form>
