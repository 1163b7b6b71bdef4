<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.CSCases.EscalateCase" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<%@ Register TagPrefix="mx" Namespace="MiveNex" Assembly="Valraria.Web" %>
<mobile:Form ID="Form1" runat="server" Title='<%# interfaceStringTitle %>'>
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Panel ID="EscalateCasePanel" runat="server">
    <mobile:DeviceSpecific ID="DeviceSpecific1" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Label ID="lblTitle" runat="server" Text='<%# interfaceStringTitle %>' />
          <mobile:Label ID="errorLabel" runat="server" />
          <mobile:Label ID="lblCaseNumber" runat="server" />
          <mobile:Label ID="caseNumber" runat="server" />
          <mobile:Label ID="lblCompanyIndividual" runat="server" />
          <mobile:Label ID="companyIndividual" runat="server" />
          <mobile:Label ID="lblContact" runat="server" />
          <mobile:Label ID="contact" runat="server" />
          <mobile:Label ID="lblCurrentlyAssignedTo" runat="server" />
          <mobile:Label ID="currentlyAssignedTo" runat="server" />
          <mobile:Label ID="lblAssignment" runat="server" Text='<%# interfaceStringAssignment %>' />
          <mobile:Label ID="lblEscalateTo" runat="server" />
          <mobile:SelectionList ID="escalateTo" runat="server" />
          <mobile:Label ID="lblStatus" runat="server" />
          <mobile:SelectionList ID="status" runat="server" />
          <mobile:Label ID="lblNote" runat="server" />
          <mx:MultiLineInput ID="noteText" runat="server" />
          <textarea id="textareaNoteText" runat="server" rows="5" cols="20"></textarea>
          <mobile:Label ID="lblActions" runat="server" Text='<%# interfaceStringActions %>' />
          <mobile:SelectionList ID="cbAction" runat="server" SelectType="CheckBox" />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
  <mobile:Command ID="btnOk" runat="server" Text='<%# interfaceStringOk %>' OnClick="btnOk_OnClick" BreakAfter="false" />
  <mobile:Command ID="btnCancel" runat="server" Text='<%# interfaceStringCancel %>' OnClick="btnCancel_OnClick" />
</mobile:Form>
