<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.Calendar.EditTask" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<%@ Register TagPrefix="mx" Namespace="MiveNex" Assembly="Valraria.Web" %>
<mobile:Form ID="Form1" runat="server">
  <mobile:Panel ID="detailsTaskPanel" runat="server">
    <mobile:DeviceSpecific ID="devSpec" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Label ID="header" runat="server" />
          <mobile:Label ID="errorMessage" runat="server" />
          <mobile:Label ID="date" runat="server" BreakAfter="false" Text='<%# interfaceStringDate %>' />
          <mobile:SelectionList ID="dateMonth" runat="server" BreakAfter="false" />
          <mobile:SelectionList ID="dateDay" runat="server" BreakAfter="false" />
          <mobile:SelectionList ID="dateYear" runat="server" />
          <mobile:Label ID="time" runat="server" BreakAfter="false" Text='<%# interfaceStringTime %>' />
          <mobile:SelectionList ID="fromHour" runat="server" BreakAfter="false" />
          <mobile:SelectionList ID="fromMinute" runat="server" BreakAfter="false" />
          <mobile:SelectionList ID="fromAmPm" runat="server" />
          <mobile:Label ID="lblActivity" runat="server" Text='<%# interfaceStringActivity %>' />
          <mx:MultiLineInput ID="activity" runat="server" />
          <textarea id="textareaActivity" runat="server"></textarea>
          <mobile:Label ID="lblPriority" runat="server" Text='<%# interfaceStringPriority %>' />
          <mobile:SelectionList ID="priority" runat="server" />
          <mobile:SelectionList ID="completion" runat="server" />
          <mobile:SelectionList ID="parentLink" runat="server" />
          <mobile:Label ID="oppLabel" runat="server" /><mobile:Label ID="oppParent" runat="server" /><mobile:Label ID="oppContact" runat="server" />
          <mobile:Label ID="oppObjectiveLabel" runat="server" /><mobile:Label ID="oppObjective" runat="server" />
          <mobile:Label ID="csCaseLabel" runat="server" /><mobile:Label ID="csCaseParent" runat="server" /><mobile:Label ID="csCaseContact" runat="server" />
          <mobile:Label ID="csCaseSubjectLabel" runat="server" /><mobile:Label ID="csCaseSubject" runat="server" />
          <mobile:Label ID="csCaseDeadlineLabel" runat="server" /><mobile:Label ID="csCaseDeadline" runat="server" />
          <mobile:Label ID="personal" runat="server" />
          <mobile:Command ID="okBtn" runat="server" BreakAfter="false" Text='<%# interfaceStringOk %>' />
          <mobile:Command ID="cancelBtn" runat="server" Text='<%# interfaceStringCancel %>' />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
</mobile:Form>
