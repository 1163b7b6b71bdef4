<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.CSCases.ResolveCase" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<%@ Register TagPrefix="mx" Namespace="MiveNex" Assembly="Valraria.Web" %>
<mobile:Form ID="Form1" runat="server" Title='<%# interfaceStringTitle %>'>
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Panel ID="ResolveCasePanel" runat="server">
    <mobile:DeviceSpecific ID="DeviceSpecific1" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Label ID="lblTitle" runat="server" Text='<%# interfaceStringTitle %>' />
          <mobile:Label ID="errorLabel" runat="server" />
          <mobile:Label ID="lblCaseNumber" runat="server" />
          <mobile:Label ID="caseNumber" runat="server" />
          <mobile:Label ID="lblCompanyIndividual" runat="server" />
          <mobile:Label ID="companyIndividual" runat="server" />
          <mobile:Label ID="lblAssignedTo" runat="server" />
          <mobile:Label ID="lblAssignedToSpace" runat="server" />
          <mobile:Label ID="assignedTo" runat="server" />
          <mobile:Label ID="lblResolution" runat="server" Text='<%# interfaceStringResolution %>' />
          <mobile:Label ID="lblResolvedBy" runat="server" />
          <mobile:Label ID="resolvedBy" runat="server" />
          <mobile:Label ID="lblResolutionDate" runat="server" />
          <mobile:Label ID="resolutionDate" runat="server" />
          <mobile:Label ID="lblStatus" runat="server" />
          <mobile:SelectionList ID="status" runat="server" />
          <mobile:Label ID="lblBillingType" runat="server" />
          <mobile:SelectionList ID="billingType" runat="server" />
          <mobile:Label ID="lblBillableTime" runat="server" />
          <mobile:TextBox ID="billableTime" runat="server" />
          <mobile:Label ID="lblBillingRate" runat="server" />
          <mobile:TextBox ID="billingRate" runat="server" />
          <mobile:Label ID="lblCaseFee" runat="server" />
          <mobile:TextBox ID="caseFee" runat="server" />
          <mobile:Label ID="lblSolutionNotes" runat="server" />
          <mx:MultiLineInput ID="solutionNotes" runat="server" />
          <textarea id="textareaSolutionNotes" runat="server" rows="5" cols="20"></textarea>
          <mobile:Label ID="lblActions" runat="server" Text='<%# interfaceStringActions %>' />
          <mobile:SelectionList ID="cbAction" runat="server" SelectType="CheckBox" />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
  <mobile:Command ID="btnOk" runat="server" Text='<%# interfaceStringOk %>' OnClick="btnOk_OnClick" BreakAfter="false" />
  <mobile:Command ID="btnCancel" runat="server" Text='<%# interfaceStringCancel %>' OnClick="btnCancel_OnClick" />
</mobile:Form>
