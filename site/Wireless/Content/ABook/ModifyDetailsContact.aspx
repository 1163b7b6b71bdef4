<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.ABook.ModifyDetailsContact" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="Form1" runat="server">
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Label ID="lblWarningMessage" runat="server" />
  <mobile:Panel ID="modifyDetailsPanel" runat="server">
    <mobile:DeviceSpecific ID="DeviceSpecific1" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Label ID="header" runat="server" />
          <mobile:SelectionList ID="cbMrMs" runat="server" SelectType="DropDown" />
          <mobile:TextBox ID="txtFirstName" runat="server" />
          <mobile:TextBox ID="txtMiddleName" runat="server" />
          <mobile:TextBox ID="txtLastName" runat="server" />
          <mobile:TextBox ID="txtPosition" runat="server" />
          <mobile:TextBox ID="txtDepartment" runat="server" />
          <mobile:TextBox ID="txtDivision" runat="server" />
          <mobile:SelectionList ID="cbAddressDesignator" runat="server" SelectType="DropDown" />
          <mobile:TextBox ID="txtAddressLine1" runat="server" />
          <mobile:TextBox ID="txtAddressLine2" runat="server" />
          <mobile:TextBox ID="txtCity" runat="server" />
          <mobile:TextBox ID="txtStateProvince" runat="server" />
          <mobile:TextBox ID="txtZipCode" runat="server" />
          <mobile:SelectionList ID="cbCountry" runat="server" SelectType="DropDown" />
          <mobile:TextBox ID="txtWebsite" runat="server" />
          <mobile:SelectionList ID="cbPhone1Description" runat="server" SelectType="DropDown" />
          <mobile:TextBox ID="txtPh1" runat="server" />
          <mobile:TextBox ID="txtPh1Extension" runat="server" />
          <mobile:SelectionList ID="cbPhone2Description" runat="server" SelectType="DropDown" />
          <mobile:TextBox ID="txtPh2" runat="server" />
          <mobile:TextBox ID="txtPh2Extension" runat="server" />
          <mobile:SelectionList ID="cbPhone3Description" runat="server" SelectType="DropDown" />
          <mobile:TextBox ID="txtPh3" runat="server" />
          <mobile:TextBox ID="txtPh3Extension" runat="server" />
          <mobile:SelectionList ID="cbPhone4Description" runat="server" SelectType="DropDown" />
          <mobile:TextBox ID="txtPh4" runat="server" />
          <mobile:TextBox ID="txtPh4Extension" runat="server" />
          <mobile:SelectionList ID="cbEmailAddress1Description" runat="server" SelectType="DropDown" />
          <mobile:TextBox ID="txtEmailAddress1" runat="server" />
          <mobile:SelectionList ID="cbEmailAddress2Description" runat="server" SelectType="DropDown" />
          <mobile:TextBox ID="txtEmailAddress2" runat="server" />
          <mobile:SelectionList ID="cbEmailAddress3Description" runat="server" SelectType="DropDown" />
          <mobile:TextBox ID="txtEmailAddress3" runat="server" />
          <mobile:Label ID="txtOwner" runat="server" />
          <mobile:Label ID="txtReadAccess" runat="server" />
          <mobile:TextBox ID="txtOwnerKeys" runat="server" />
          <mobile:TextBox ID="txtReadAccessKeys" runat="server" />
          <mobile:SelectionList ID="cbSalesLead" runat="server" SelectType="DropDown" />
          <mobile:SelectionList ID="cbLeadStatus" runat="server" SelectType="DropDown" />
          <mobile:Label ID="lblMrMs" runat="server" />
          <mobile:Label ID="lblFirstName" runat="server" />
          <mobile:Label ID="lblMiddleName" runat="server" />
          <mobile:Label ID="lblLastName" runat="server" />
          <mobile:Label ID="lblPosition" runat="server" />
          <mobile:Label ID="lblCompanyName" runat="server" />
          <mobile:Label ID="lblParentAddress1" runat="server" />
          <mobile:Label ID="lblParentAddress2" runat="server" />
          <mobile:Label ID="lblParentCityStateZip" runat="server" />
          <mobile:Label ID="lblParentCountry" runat="server" />
          <mobile:Label ID="lblAddressDesignator" runat="server" />
          <mobile:Label ID="lblDepartment" runat="server" />
          <mobile:Label ID="lblDivision" runat="server" />
          <mobile:Label ID="lblAddressLine1" runat="server" />
          <mobile:Label ID="lblAddressLine2" runat="server" />
          <mobile:Label ID="lblCity" runat="server" />
          <mobile:Label ID="lblStateProvince" runat="server" />
          <mobile:Label ID="lblZipCode" runat="server" />
          <mobile:Label ID="lblCountry" runat="server" />
          <mobile:Label ID="lblWebsite" runat="server" />
          <mobile:Command ID="lblOwner" runat="server" OnClick="lblOwner_OnClick" />
          <mobile:Command ID="lblReadAccess" runat="server" OnClick="lblReadAccess_OnClick" />
          <mobile:Label ID="lblSalesLead" runat="server" />
          <mobile:Label ID="lblLeadStatus" runat="server" />
          <mobile:Label ID="errorLabel" runat="server" />
          <mobile:Label ID="warningLabel" runat="server" Visible="false" />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
  <mobile:Command ID="btnOk" runat="server" OnClick="btnOk_OnClick" />
  <mobile:Command ID="btnCancel" runat="server" OnClick="btnCancel_OnClick" />
  <mobile:Image ID="backLink" runat="server" />
  <mobile:Image ID="mainLink" runat="server" />
</mobile:Form>
