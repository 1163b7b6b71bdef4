<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.CompanyLibrary.SearchDoc" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="SearchForm" runat="server">
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Panel ID="SearchPanel" runat="server">
    <mobile:DeviceSpecific ID="devSpec" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Label ID="lblDocumentSearch" runat="server" />
          <mobile:Label ID="errorLabel" runat="server" />
          <mobile:Label ID="lblFileName" runat="server" Visible="false" />
          <mobile:TextBox ID="txtFileName" runat="server" Visible="false" />
          <mobile:Label ID="lblAuthor" runat="server" Visible="false" />
          <mobile:SelectionList ID="ddlAuthor" runat="server" SelectType="DropDown" Visible="false" />
          <mobile:Label ID="lblStartDate" runat="server" Visible="false" />
          <mobile:TextBox ID="txtStartDate" runat="server" Visible="false" />
          <mobile:Label ID="lblEndDate" runat="server" Visible="false" />
          <mobile:TextBox ID="txtEndDate" runat="server" Visible="false" />
          <mobile:Label ID="lblScope" runat="server" />
          <mobile:SelectionList ID="rblScope" runat="server" SelectType="Radio" />
          <mobile:Image ID="backLink" runat="server" />
          <mobile:Image ID="mainLink" runat="server" />
          <mobile:Label ID="lblABSpace" runat="server" BreakAfter="false" Text=" " />
          <mobile:Image ID="mainABLink" runat="server" />
          <mobile:Label ID="lblOppSpace" runat="server" BreakAfter="false" Text=" " />
          <mobile:Image ID="mainOppLink" runat="server" />
          <mobile:Label ID="lblCSCasesSpace" runat="server" BreakAfter="false" Text=" " />
          <mobile:Image ID="mainCSCasesLink" runat="server" />
          <mobile:Image ID="mainCalendarLink" runat="server" />
          <mobile:Label ID="lblCLibrarySpace" runat="server" BreakAfter="false" Text=" " />
          <mobile:Image ID="mainCLibraryLink" runat="server" />
          <mobile:Label ID="lblDashBoardsSpace" runat="server" BreakAfter="false" Text=" " />
          <mobile:Image ID="mainDashboardsLink" runat="server" />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
  <mobile:Command ID="btnOk" runat="server" Text='<%# interfaceStringOk %>' OnClick="btnOk_OnClick" />
  <mobile:Command ID="btnCancel" runat="server" Text='<%# interfaceStringCancel %>' OnClick="btnCancel_OnClick" />
</mobile:Form>
