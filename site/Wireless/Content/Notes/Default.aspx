<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.Notes._Default" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="SearchForm" runat="server">
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Panel ID="SearchPanel" runat="server">
    <mobile:DeviceSpecific ID="devSpec" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Label ID="Label1" runat="server" />
          <mobile:Label ID="lblType" runat="server" Text='<%# interfaceStringType %>' />
          <mobile:SelectionList ID="searchBy" runat="server" SelectType="DropDown" />
          <asp:PlaceHolder ID="phCategoryHeader" runat="server" Visible="false">
            <mobile:Label ID="lblCategory" runat="server" Text='<%# interfaceStringCategory %>' />
          </asp:PlaceHolder>
          <mobile:SelectionList ID="searchCategory" runat="server" SelectType="DropDown" Visible="false" />
          <mobile:Command ID="enterLink" runat="server" Text='<%# interfaceStringSearch %>' />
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
</mobile:Form>
