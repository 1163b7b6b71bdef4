<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.ABook.EntryPicker" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="SearchForm" runat="server">
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Panel ID="SearchPanel" runat="server">
    <mobile:DeviceSpecific ID="devSpec" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Label ID="lblTitle" runat="server" />
          <mobile:Label ID="lblSearchBy" runat="server" Text='<%# interfaceStringSearchBy %>' />
          <mobile:SelectionList ID="searchBy" runat="server" />
          <mobile:Label ID="lblSearchFor" runat="server" Text='<%# interfaceStringSearchFor %>' />
          <mobile:TextBox ID="searchFor" runat="server" />
          <mobile:SelectionList ID="ignoreLeads" runat="server" SelectType="CheckBox" />
          <mobile:SelectionList ID="competitorsOnly" runat="server" SelectType="CheckBox" />
          <mobile:SelectionList ID="partnersOnly" runat="server" SelectType="CheckBox" />
          <mobile:Command ID="btnSearch" runat="server" Text='<%# interfaceStringSearch %>' OnClick="btnSearch_OnClick" />
          <mobile:Command ID="btnRemove" runat="server" Visible="false" Text='<%# interfaceStringRemove %>' OnClick="btnRemove_OnClick" />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
  <mobile:Panel ID="ResultPanel" runat="server">
    <mobile:DeviceSpecific ID="DeviceSpecific1" runat="server">
      <Choice>
        <ContentTemplate>
          <asp:PlaceHolder ID="HR" runat="server" Visible="false"><hr /></asp:PlaceHolder>
          <mobile:Label ID="lblEntriesAvailable" runat="server" Visible="false" />
          <mobile:SelectionList ID="rbSearchResultList" runat="server" SelectType="Radio" />
          <mobile:SelectionList ID="cbSearchResultList" runat="server" SelectType="CheckBox" />
          <mobile:Command ID="btnOk" runat="server" Visible="false" Text='<%# interfaceStringOk %>' OnClick="btnOk_OnClick" />
          <mobile:Command ID="btnCancel" runat="server" Text='<%# interfaceStringCancel %>' OnClick="btnCancel_OnClick" />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
</mobile:Form>
