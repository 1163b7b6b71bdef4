<%@ Page Language="C#" AutoEventWireup="false" Inherits="Valraria.Wireless.Content.UDFs.ModifyUDF" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="Form1" runat="server">
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Label ID="pageTitle" runat="server" />
  <mobile:Panel ID="detailsPanel" runat="server">
    <mobile:DeviceSpecific ID="Devicespecific2" runat="server">
      <Choice><ContentTemplate></ContentTemplate></Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
  <mobile:Label ID="lblNote" runat="server" Visible="false" />
  <mobile:Label ID="ProductItemsMessage" runat="server" Visible="false" />
  <mobile:Panel ID="fieldsPanel" runat="server">
    <mobile:DeviceSpecific ID="DeviceSpecific1" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Command ID="ShowHiddenItems" runat="server" />
          <mobile:SelectionList ID="singleSelectTable" runat="server" SelectType="DropDown" />
          <mobile:SelectionList ID="multiSelectTable" runat="server" SelectType="CheckBox" />
          <mobile:TextBox ID="alphaNumeric" runat="server" />
          <mobile:Label ID="lblYear" runat="server" />
          <mobile:SelectionList ID="ddlYear" runat="server" SelectType="DropDown" />
          <mobile:Label ID="lblMonth" runat="server" />
          <mobile:SelectionList ID="ddlMonth" runat="server" SelectType="DropDown" />
          <mobile:Label ID="lblDay" runat="server" />
          <mobile:SelectionList ID="ddlDay" runat="server" SelectType="DropDown" />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
  <mobile:Label ID="errorLabel" runat="server" />
  <mobile:Command ID="btnOk" runat="server" Text="<%# interfaceStringOk %>" OnClick="btnOk_OnClick" />
  <mobile:Command ID="btnCancel" runat="server" Text="<%# interfaceStringCancel %>" OnClick="btnCancel_OnClick" />
  <mobile:Image ID="backLink" runat="server" />
  <mobile:Image ID="mainLink" runat="server" />
</mobile:Form>
