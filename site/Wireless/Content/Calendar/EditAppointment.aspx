<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.Calendar.EditAppointment" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<%@ Register TagPrefix="mx" Namespace="MiveNex" Assembly="Valraria.Web" %>
<mobile:Form ID="EditApptForm" runat="server">
  <mobile:Panel ID="detailsApptPanel" runat="server">
    <mobile:DeviceSpecific ID="detailsSpec" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Label ID="header" runat="server" />
          <mobile:Label ID="errorMessage" runat="server" />
          <mobile:Label ID="warningLabel" runat="server" />
          <mobile:Label ID="lblDate" runat="server" BreakAfter="false" Text='<%# interfaceStringDate %>' />
          <mobile:SelectionList ID="dateMonth" runat="server" BreakAfter="false" />
          <mobile:SelectionList ID="dateDay" runat="server" BreakAfter="false" />
          <mobile:SelectionList ID="dateYear" runat="server" />
          <mobile:Label ID="lblFrom" runat="server" BreakAfter="false" Text='<%# interfaceStringFrom %>' />
          <mobile:SelectionList ID="fromHour" runat="server" BreakAfter="false" />
          <mobile:SelectionList ID="fromMinute" runat="server" BreakAfter="false" />
          <mobile:SelectionList ID="fromAmPm" runat="server" />
          <mobile:Label ID="lblUntil" runat="server" BreakAfter="false" Text='<%# interfaceStringUntil %>' />
          <mobile:SelectionList ID="untilHour" runat="server" BreakAfter="false" />
          <mobile:SelectionList ID="untilMinute" runat="server" BreakAfter="false" />
          <mobile:SelectionList ID="untilAmPm" runat="server" />
          <mobile:Label ID="lblLocation" runat="server" Text='<%# interfaceStringLocation %>' />
          <mobile:SelectionList ID="location" runat="server" />
          <mobile:Label ID="lblResources" runat="server" Text='<%# interfaceStringResources %>' />
          <mobile:SelectionList ID="resources" runat="server" SelectType="MultiSelectListBox" />
          <mobile:SelectionList ID="emailReminder" runat="server" BreakAfter="false" />
          <mobile:TextBox ID="emailReminderValue" runat="server" BreakAfter="false" />
          <mobile:SelectionList ID="emailReminderUnit" runat="server" />
          <mobile:Label ID="lblSubj" runat="server" Text='<%# interfaceStringSubj %>' />
          <mx:MultiLineInput ID="activity" runat="server" />
          <textarea id="textareaActivity" runat="server"></textarea>
          <mobile:Label ID="lblNote" runat="server" Text='<%# interfaceStringNote %>' />
          <mx:MultiLineInput ID="note" runat="server" />
          <textarea id="textareaNote" runat="server"></textarea>
          <mobile:Label ID="lblPriority" runat="server" Text='<%# interfaceStringPriority %>' />
          <mobile:SelectionList ID="priority" runat="server" />
          <mobile:SelectionList ID="completion" runat="server" />
          <mobile:SelectionList ID="private" runat="server" />
          <mobile:SelectionList ID="parentLink" runat="server" />
          <mobile:List ID="contacts" runat="server" />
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
