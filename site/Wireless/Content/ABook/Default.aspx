<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.ABook._Default" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="SearchForm" runat="server" Title='<%# interfaceStringSearchABook %>'>
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Panel ID="SearchPanel" runat="server">
    <mobile:DeviceSpecific ID="devSpec" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Label ID="lblSearchBy" runat="server" Text='<%# interfaceStringSearchBy %>' />
          <mobile:SelectionList ID="searchBy" runat="server" />
          <mobile:Label ID="lblSearchFor" runat="server" Text='<%# interfaceStringSearchFor %>' />
          <mobile:TextBox ID="searchFor" runat="server" />
          <mobile:Label ID="lblMatching" runat="server" Text='<%# interfaceStringMatching %>' />
          <mobile:SelectionList ID="findMatching" runat="server" SelectType="CheckBox" />
          <mobile:SelectionList ID="showPhones" runat="server" SelectType="CheckBox">
            <Item Text="Show phone numbers" Value="1" />
          </mobile:SelectionList>
          <mobile:Label ID="lblFavoriteList" runat="server" Text='<%# interfaceStringFavoriteList %>' />
          <mobile:SelectionList ID="favoriteList" runat="server" />
          <mobile:Command ID="Command1" runat="server" Text='<%# interfaceStringSearch %>' />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
</mobile:Form>
