<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.CSCases.Modify" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<%@ Register TagPrefix="mn" Namespace="MiveNex" Assembly="Valraria.Web" %>
<mobile:Form ID="Form1" runat="server">
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Panel ID="ModifyDetailsPanel" runat="server">
    <mobile:DeviceSpecific ID="DeviceSpecific1" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Label ID="header" runat="server" />
          <mobile:Label ID="errorLabel" runat="server" />
          <mobile:Label ID="warningLabel" runat="server" />
          <mobile:Label ID="lblComIndCaption" runat="server" BreakAfter="false" /> <mobile:Label ID="lblComInd" runat="server" />
          <mobile:Label ID="lblContactCaption" runat="server" BreakAfter="false" /> <mobile:Label ID="lblContact" runat="server" />
          <mobile:Label ID="lblCaseDescription" runat="server" Text='<%# interfaceStringCaseDescription %>' />
          <mobile:Label ID="lblSubject" runat="server" /><mobile:TextBox ID="txtSubject" runat="server" />
          <mobile:Label ID="lblDescription" runat="server" /><mn:MultiLineInput ID="txtDescription" runat="server" />
          <textarea id="textareaDescription" runat="server"></textarea>
          <asp:PlaceHolder ID="BR" runat="server" Visible="false"><br /></asp:PlaceHolder>
          <mobile:Label ID="lblProductsCaption" runat="server" BreakAfter="false" /> <mobile:Label ID="lblProducts" runat="server" />
          <mobile:Label ID="lblCategoriesCaption" runat="server" BreakAfter="false" /> <mobile:Label ID="lblCategories" runat="server" />
          <mobile:Label ID="lblCaseDetails" runat="server" Text='<%# interfaceStringCaseDetails %>' />
          <mobile:Label ID="lblCaseQueue" runat="server" /><mobile:SelectionList ID="ddlCaseQueue" runat="server" />
          <mobile:Label ID="lblCaseType" runat="server" /><mobile:SelectionList ID="ddlCaseType" runat="server" />
          <mobile:Label ID="lblCaseReason" runat="server" /><mobile:SelectionList ID="ddlCaseReason" runat="server" />
          <mobile:Label ID="lblCaseOrigin" runat="server" /><mobile:SelectionList ID="ddlCaseOrigin" runat="server" />
          <mobile:Label ID="lblDeadline" runat="server" /><mobile:TextBox ID="txtDeadline" runat="server" />
          <mobile:Label ID="lblStatus" runat="server" /><mobile:SelectionList ID="ddlStatus" runat="server" />
          <mobile:Label ID="lblCaseOwner" runat="server" /><mobile:SelectionList ID="ddlCaseOwner" runat="server" />
          <mobile:Label ID="lblAssignedTo" runat="server" /><mobile:SelectionList ID="ddlAssignedTo" runat="server" />
          <mobile:Label ID="lblPriority" runat="server" /><mobile:SelectionList ID="ddlPriority" runat="server" />
          <mobile:Label ID="lblSeverity" runat="server" /><mobile:SelectionList ID="ddlSeverity" runat="server" />
          <asp:PlaceHolder ID="HR" runat="server" Visible="false"><hr /></asp:PlaceHolder>
          <mobile:Label ID="lblResolution" runat="server" Visible="false" Text='<%# interfaceStringResolution %>' />
          <mobile:Label ID="lblResolutionDate" runat="server" /><mobile:TextBox ID="txtResolutionDate" runat="server" />
          <mobile:Label ID="lblResolutionTime" runat="server" Visible="false" /><mobile:TextBox ID="txtResolutionTime" runat="server" Visible="false" />
          <asp:PlaceHolder ID="BR2" runat="server" Visible="false"><br /></asp:PlaceHolder>
          <mobile:Label ID="lblBilling" runat="server" Text='<%# interfaceStringBilling %>' />
          <mobile:Label ID="lblBillingType" runat="server" /><mobile:SelectionList ID="ddlBillingType" runat="server" />
          <mobile:Label ID="lblBillableTime" runat="server" /><mobile:TextBox ID="txtBillableTime" runat="server" />
          <mobile:Label ID="lblBillingRate" runat="server" /><mobile:TextBox ID="txtBillingRate" runat="server" />
          <mobile:Label ID="lblCaseFee" runat="server" /><mobile:TextBox ID="txtCaseFee" runat="server" />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
  <mobile:Command ID="btnOk" runat="server" Text='<%# interfaceStringOk %>' OnClick="btnOk_OnClick" BreakAfter="false" />
  <mobile:Command ID="btnCancel" runat="server" Text='<%# interfaceStringCancel %>' OnClick="btnCancel_OnClick" />
  <mobile:Image ID="backLink" runat="server" BreakAfter="false" />
  <mobile:Image ID="mainLink" runat="server" />
</mobile:Form>
