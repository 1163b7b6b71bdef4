<%@ Control Language="C#" AutoEventWireup="true" Inherits="Dialogs_TabbedDialogs_Tabs_AppointmentBasicInfo" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<asp:Panel ID="ProgressPanel" runat="server">
  <asp:ScriptManager ID="ApptInfoScriptManager" runat="server" />
  <asp:Literal ID="CalendarHelperArea" runat="server" />
  <asp:PlaceHolder ID="VarDeclArea" runat="server" />
  <asp:HiddenField ID="CurrentDuration" runat="server" />
  <asp:Label ID="ProgressLabel" runat="server" />
  <asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="TableCell7" runat="server" /></asp:TableRow></asp:Table>
  <asp:Table runat="server"><asp:TableRow ID="TableRow2" runat="server" /></asp:Table>
  <asp:Table ID="Table2" runat="server" />
</asp:Panel>
<asp:Panel ID="QuestionPanel" runat="server">
  <asp:Label ID="QuestionLabel" runat="server" />
  <asp:Button ID="AnswerButton1" runat="server" />
  <asp:Button ID="AnswerButton2" runat="server" />
  <asp:Button ID="AnswerButton3" runat="server" />
</asp:Panel>
<asp:Panel ID="InfoPanel" runat="server">
  <asp:Button ID="btnSubTabBI" runat="server" />
  <asp:Button ID="btnSubTabUsers" runat="server" />
  <asp:Button ID="btnSubTabABEntries" runat="server" />
  <div id="abEntriesSubTabDiv" runat="server"></div>
  <asp:LinkButton ID="InfoLabel" runat="server" />
  <asp:Label ID="InfoStaticLabel" runat="server" />
  <vw:ImageLinkButton ID="InfoLinkButton" runat="server" />
</asp:Panel>
<asp:Panel ID="SearchResultsGridPanel" runat="server">
  <asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="TableCell1" runat="server" /></asp:TableRow></asp:Table>
  <asp:Table runat="server"><asp:TableRow ID="TableRow1" runat="server" /></asp:Table>
  <asp:Table ID="Table1" runat="server" />
  <asp:Label ID="SubjectLabel" runat="server" />
  <asp:TextBox ID="SubjectText" runat="server" />
  <asp:Table ID="SubjectTable" runat="server" />
  <asp:Label ID="DetailsSectionLabel" runat="server" />
  <asp:Label ID="DateLabel" runat="server" />
  <asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="TableCell8" runat="server" /></asp:TableRow></asp:Table>
  <vw:MaxDatePicker ID="DateText" runat="server" />
  <asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="TableCell11" runat="server" /></asp:TableRow></asp:Table>
  <asp:Table runat="server"><asp:TableRow ID="TableRow3" runat="server" /></asp:Table>
  <asp:Table ID="Table3" runat="server" />
  <asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="dateCell" runat="server" /></asp:TableRow></asp:Table>
  <asp:Table runat="server"><asp:TableRow ID="ApptStartDate" runat="server" /></asp:Table>
  <asp:Label ID="FromLabel" runat="server" />
  <asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="TableCell2" runat="server" /></asp:TableRow></asp:Table>
  <vw:MaxCombo2 ID="FromText" runat="server" />
  <asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="TableCell6" runat="server" /></asp:TableRow></asp:Table>
  <asp:Label ID="UntilLabel" runat="server" />
  <asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="TableCell13" runat="server" /></asp:TableRow></asp:Table>
  <vw:MaxCombo2 ID="UntilText" runat="server" />
  <asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="TableCell14" runat="server" /></asp:TableRow></asp:Table>
  <asp:Table runat="server"><asp:TableRow ID="TableRow6" runat="server" /></asp:Table>
  <asp:Table ID="Table4" runat="server" />
  <asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="TableCell4" runat="server" /></asp:TableRow></asp:Table>
  <asp:Table runat="server"><asp:TableRow ID="TableRow5" runat="server" /></asp:Table>
  <asp:Label ID="PriorityLabel" runat="server" />
  <asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="TableCell15" runat="server" /></asp:TableRow></asp:Table>
  <vw:MaxCombo2 ID="PriorityList" runat="server" />
  <asp:CheckBox ID="PrivateCheckBox" runat="server" />
  <asp:CheckBox ID="AlarmCheckBox" runat="server" />
  <asp:CheckBox ID="ReminderCheckBox" runat="server" />
  <asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="TableCell16" runat="server" /></asp:TableRow></asp:Table>
  <asp:Table runat="server"><asp:TableRow ID="TableRow7" runat="server" /></asp:Table>
  <asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="TableCell12" runat="server" /></asp:TableRow></asp:Table>
  <asp:Table runat="server"><asp:TableRow ID="TableRow4" runat="server" /></asp:Table>
  <asp:Label ID="LocationLabel" runat="server" />
  <vw:MaxCombo2 ID="LocationDropDownList" runat="server" />
  <asp:Label ID="ResourcesLabel" runat="server" />
  <asp:TextBox ID="ResourcesText" runat="server" />
  <asp:Button ID="ResourcesButton" runat="server" />
  <asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="TableCell3" runat="server" /></asp:TableRow></asp:Table>
  <asp:Label ID="ScheduleStartLabel" runat="server" />
  <asp:TextBox ID="ScheduleActivityUnitText" runat="server" />
  <asp:DropDownList ID="ScheduleActivityUnitTypeList" runat="server" />
  <asp:DropDownList ID="ScheduleActivityPositionList" runat="server" />
  <asp:Table runat="server"><asp:TableRow ID="ActivityStartDate" runat="server" /></asp:Table>
  <asp:Label ID="ProductLabel" runat="server" />
  <asp:TextBox ID="ProductText" runat="server" />
  <asp:Button ID="ProductButton" runat="server" />
  <asp:Label ID="CategoryLabel" runat="server" />
  <asp:TextBox ID="CategoryText" runat="server" />
  <asp:Button ID="CategoryButton" runat="server" />
  <asp:Label ID="AttendeesSection" runat="server" />
  <asp:GridView ID="AttendeesGrid" runat="server" />
  <asp:CheckBox ID="ckBINotifyUsers" runat="server" />
  <asp:Table ID="DetailsAndAttendeesTable" runat="server" />
  <asp:Label ID="DescriptionLabel" runat="server" />
  <asp:TextBox ID="DescriptionText" runat="server" TextMode="MultiLine" />
  <asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="TableCell5" runat="server" /></asp:TableRow></asp:Table>
  <asp:Table ID="DescriptionTable" runat="server" />
  <asp:Label ID="EntrySearchLabel" runat="server" />
  <asp:RadioButtonList ID="EntrySearchTypeSelector" runat="server" />
  <asp:TextBox ID="SearchLastNameText" runat="server" />
  <asp:TextBox ID="SearchCompanyNameText" runat="server" />
  <asp:CheckBox ID="IgnoreLeadsCheckbox" runat="server" />
  <asp:Button ID="EntrySearchButton" runat="server" />
  <asp:GridView ID="SearchResultsGrid" runat="server" />
</asp:Panel>
<asp:Panel ID="PleaseWaitEntrySearchPanel" runat="server">
  <asp:Label ID="PleaseWaitEntrySearchLabel" runat="server" />
</asp:Panel>
<asp:Panel ID="ContentPanel" runat="server">
  <asp:Button ID="AssignAbEntryButton" runat="server" />
  <asp:Button ID="UnassignAbEntryButton" runat="server" />
  <asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="TableCell9" runat="server" /></asp:TableRow></asp:Table>
  <asp:Label ID="lblAssignedAttd" runat="server" />
  <asp:GridView ID="AttendeesAbEntriesGrid" runat="server" />
  <asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="TableCell10" runat="server" /></asp:TableRow></asp:Table>
  <asp:MultiView ID="SubTabMultiView" runat="server"><asp:View ID="BasicInfoView" runat="server" /><asp:View ID="UsersView" runat="server" /><asp:View ID="AbEntriesView" runat="server" /></asp:MultiView>
</asp:Panel>
<asp:UpdatePanel ID="ApptInfoUpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Button ID="SaveButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
