<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.CSCases._Default" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="SearchForm" runat="server">
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Panel ID="SearchPanel" runat="server">
    <mobile:DeviceSpecific ID="devSpec" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Image ID="backLink" runat="server" />
          <mobile:Image ID="mainLink" runat="server" />
          <mobile:Label ID="Label1" runat="server" />
          <mobile:Label ID="lblStatus" runat="server" Text='<%# interfaceStringSearchColumn %>' />
          <mobile:SelectionList ID="searchBy" runat="server" />
          <mobile:Label ID="lblAssignedTo" runat="server" Text='<%# interfaceStringAssignedTo %>' />
          <mobile:SelectionList ID="assignedTo" runat="server" />
          <asp:PlaceHolder ID="phHR" runat="server"><hr /></asp:PlaceHolder>
          <asp:PlaceHolder ID="phFavoriteListHeader" runat="server"><mobile:Label ID="lblFavoriteList" runat="server" Text='<%# interfaceStringFavoriteList %>' /></asp:PlaceHolder>
          <mobile:SelectionList ID="favoriteList" runat="server" />
          <mobile:Command ID="enterLink" runat="server" Text='<%# interfaceStringSearch %>' />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
</mobile:Form>
