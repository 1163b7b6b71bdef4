<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.PortalNav" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="Form1" runat="server" Title='<%# interfaceStringNavigation %>'>
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <asp:PlaceHolder ID="phCategoryHeader" runat="server" />
  <mobile:Label ID="header" runat="server" Text='<%# interfaceStringNavigation %>' />
  <mobile:Image ID="imgIconABook" runat="server" BreakAfter="false" />
  <mobile:Label ID="lblABookSpace" runat="server" BreakAfter="false" Text=" " />
  <mobile:Link ID="linkABook" runat="server" NavigateUrl="Content/ABook/Default.aspx" Text='<%# interfaceStringABook %>' />
  <mobile:Image ID="imgIconOpportunity" runat="server" BreakAfter="false" />
  <mobile:Label ID="lblOpportunitySpace" runat="server" BreakAfter="false" Text=" " />
  <mobile:Link ID="linkOpportunities" runat="server" NavigateUrl="Content/Opportunities/Default.aspx" Text='<%# interfaceStringOpps %>' />
  <mobile:Image ID="imgIconCSCases" runat="server" BreakAfter="false" />
  <mobile:Label ID="lblCSCasesSpace" runat="server" BreakAfter="false" Text=" " />
  <mobile:Link ID="linkCSCases" runat="server" NavigateUrl="Content/CSCases/Default.aspx" Text='<%# interfaceStringCSCases %>' />
  <mobile:Image ID="imgIconCalendar" runat="server" BreakAfter="false" />
  <mobile:Label ID="lblCalendarSpace" runat="server" BreakAfter="false" Text=" " />
  <mobile:Link ID="linkCalendar" runat="server" NavigateUrl="Content/Calendar/Default.aspx" Text='<%# interfaceStringCal %>' />
  <mobile:Image ID="imgIconCLibrary" runat="server" BreakAfter="false" />
  <mobile:Label ID="lblCLibrarySpace" runat="server" BreakAfter="false" Text=" " />
  <mobile:Link ID="linkCLibrary" runat="server" NavigateUrl="Content/CompanyLibrary/Default.aspx" Text='<%# interfaceStringCLibrary %>' />
  <mobile:Image ID="imgIconDashboards" runat="server" BreakAfter="false" />
  <mobile:Label ID="lblDashboardsSpace" runat="server" BreakAfter="false" Text=" " />
  <mobile:Link ID="linkDashboards" runat="server" NavigateUrl="Content/Dashboards/Default.aspx" Text='<%# interfaceStringDashboards %>' />
  <mobile:Image ID="imgIconMaxMobileSettings" runat="server" BreakAfter="false" />
  <mobile:Label ID="lblMaxMobileSettingsSpace" runat="server" BreakAfter="false" Text=" " />
  <mobile:Link ID="linkMaxMobileSettings" runat="server" NavigateUrl="Content/MaxMobile/Default.aspx" Text='<%# interfaceStringMaxMobile %>' />
  <mobile:Label ID="lblQuickSearch" runat="server" Text='<%# interfaceStringQuickSearch %>' />
  <mobile:Label ID="lblSearchCompany" runat="server" Text='<%# interfaceStringSearchCoByName %>' />
  <mobile:TextBox ID="txtSearchCompanyName" runat="server" />
  <mobile:Label ID="lblSearchPeople" runat="server" Text='<%# interfaceStringSearchPersonByLName %>' />
  <mobile:TextBox ID="txtSearchLastName" runat="server" />
  <mobile:Label ID="lblSearchError" runat="server" Visible="false" />
  <mobile:Command ID="btnSearch" runat="server" />
  <mobile:Image ID="imgIconCreateShortcut" runat="server" BreakAfter="false" />
  <mobile:Label ID="lblCreateShortcutSpace" runat="server" BreakAfter="false" Text=" " />
  <mobile:Link ID="linkCreateShortcut" runat="server" NavigateUrl="MaxWebShortcutDownload/Default.aspx" Text='<%# interfaceStringCreateShortcut %>' />
  <mobile:Image ID="imgIconLogout" runat="server" BreakAfter="false" />
  <mobile:Label ID="lblLogoutSpace" runat="server" BreakAfter="false" Text=" " />
  <mobile:Link ID="logoutLink" runat="server" NavigateUrl="default.aspx" />
  <mobile:Link ID="actionsAb" runat="server" Visible="false" />
  <mobile:Link ID="actionsCal" runat="server" Visible="false" />
  <mobile:Link ID="todayTask" runat="server" Visible="false" />
  <mobile:Link ID="actionsTask" runat="server" Visible="false" />
</mobile:Form>
