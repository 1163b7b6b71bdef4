<%@ Control Language="C#" AutoEventWireup="true" Inherits="Dialogs_TabbedDialogs_Tabs_AppointmentBasicInfo" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<asp:ScriptManager ID="ApptInfoScriptManager" runat="server" OnAsyncPostBackError="ApptInfoScriptManager_AsyncPostBackError" />
<asp:Literal ID="CalendarHelperArea" runat="server" />
<asp:PlaceHolder ID="VarDeclArea" runat="server" />
<asp:HiddenField ID="CurrentDuration" runat="server" />
<script type="text/javascript">
function showProgress() { return true; }
function showResourcesDlg() { window.open('../Calendar/ResourcesDlg.aspx', '_blank', 'width=420,height=400,resizable=yes'); return false; }
</script>
<asp:Panel ID="ProgressPanel" runat="server" style="display:none"><asp:Label ID="ProgressLabel" runat="server" /></asp:Panel>
<asp:Panel ID="QuestionPanel" runat="server" Visible="false">
  <asp:Label ID="QuestionLabel" runat="server" /><br />
  <asp:Button ID="AnswerButton1" runat="server" OnClick="AnswerButton1_Click" />
  <asp:Button ID="AnswerButton2" runat="server" OnClick="AnswerButton2_Click" />
  <asp:Button ID="AnswerButton3" runat="server" OnClick="AnswerButton3_Click" />
</asp:Panel>
<asp:UpdatePanel ID="ApptInfoUpdatePanel" runat="server"><ContentTemplate>
<asp:Panel ID="ContentPanel" runat="server">
  <asp:Panel ID="InfoPanel" runat="server">
    <asp:Label ID="InfoStaticLabel" runat="server" /> <asp:LinkButton ID="InfoLabel" runat="server" OnClick="InfoLabel_Click" />
    <vw:ImageLinkButton ID="InfoLinkButton" runat="server" OnClick="InfoLinkButton_Click" />
  </asp:Panel>
  <div>
    <asp:Button ID="btnSubTabBI" runat="server" CssClass="subTabSelected" OnClick="SwitchSubTab" />
    <asp:Button ID="btnSubTabUsers" runat="server" CssClass="subTab" OnClick="SwitchSubTab" />
    <span id="abEntriesSubTabDiv" runat="server"><asp:Button ID="btnSubTabABEntries" runat="server" CssClass="subTab" OnClick="SwitchSubTab" /></span>
  </div>
  <asp:MultiView ID="SubTabMultiView" runat="server" ActiveViewIndex="0">
    <asp:View ID="BasicInfoView" runat="server">
      <table>
        <tr><td><asp:Label ID="SubjectLabel" runat="server" /></td><td colspan="3"><asp:TextBox ID="SubjectText" runat="server" Width="400" /></td></tr>
        <tr><td colspan="4"><asp:Label ID="DetailsSectionLabel" runat="server" /></td></tr>
        <asp:TableRow ID="ApptStartDate" runat="server">
          <asp:TableCell runat="server"><asp:Label ID="DateLabel" runat="server" /></asp:TableCell>
          <asp:TableCell runat="server"><vw:MaxDatePicker ID="DateText" runat="server" /></asp:TableCell>
        </asp:TableRow>
        <asp:TableRow ID="ActivityStartDate" runat="server" Visible="false">
          <asp:TableCell runat="server" ColumnSpan="4"><asp:Label ID="ScheduleStartLabel" runat="server" />
            <asp:TextBox ID="ScheduleActivityUnitText" runat="server" Width="30" />
            <asp:DropDownList ID="ScheduleActivityUnitTypeList" runat="server" />
            <asp:DropDownList ID="ScheduleActivityPositionList" runat="server" /></asp:TableCell>
        </asp:TableRow>
        <tr><td></td><td></td>
          <td><asp:Label ID="FromLabel" runat="server" /> <vw:MaxCombo2 ID="FromText" runat="server" AutoPostBack="true" OnTextChanged="OnFromChange" /></td>
          <td><asp:Label ID="UntilLabel" runat="server" /> <vw:MaxCombo2 ID="UntilText" runat="server" AutoPostBack="true" OnTextChanged="OnUntilChange" /></td></tr>
        <tr><td><asp:Label ID="PriorityLabel" runat="server" /></td><td><vw:MaxCombo2 ID="PriorityList" runat="server" /></td>
          <td colspan="2"><asp:CheckBox ID="PrivateCheckBox" runat="server" />
            <asp:CheckBox ID="AlarmCheckBox" runat="server" OnCheckedChanged="SetAlarmAndReminder" />
            <asp:CheckBox ID="ReminderCheckBox" runat="server" OnCheckedChanged="SetAlarmAndReminder" /></td></tr>
        <tr><td><asp:Label ID="LocationLabel" runat="server" /></td><td><vw:MaxCombo2 ID="LocationDropDownList" runat="server" /></td>
          <td><asp:Label ID="ResourcesLabel" runat="server" /></td>
          <td><asp:TextBox ID="ResourcesText" runat="server" ReadOnly="true" /><asp:Button ID="ResourcesButton" runat="server" Text="..." OnClick="ResourcesButton_OnClick" /></td></tr>
        <tr><td><asp:Label ID="ProductLabel" runat="server" /></td><td><asp:TextBox ID="ProductText" runat="server" ReadOnly="true" /><asp:Button ID="ProductButton" runat="server" Text="..." /></td>
          <td><asp:Label ID="CategoryLabel" runat="server" /></td><td><asp:TextBox ID="CategoryText" runat="server" ReadOnly="true" /><asp:Button ID="CategoryButton" runat="server" Text="..." /></td></tr>
      </table>
      <asp:Label ID="AttendeesSection" runat="server" />
      <asp:GridView ID="AttendeesGrid" runat="server" AutoGenerateColumns="false" OnRowDataBound="AttendeesGrid_DataBound">
        <Columns>
          <asp:CommandField ShowSelectButton="true" Visible="false" />
          <asp:BoundField DataField="Key" Visible="false" />
          <asp:ImageField DataImageUrlField="Icon" />
          <asp:TemplateField><ItemTemplate><asp:Label ID="AttendeeNameLabel" runat="server" /></ItemTemplate></asp:TemplateField>
          <asp:TemplateField><ItemTemplate><asp:Label ID="ResponseLabel" runat="server" />
            <asp:DropDownList ID="ResponseDropdownList" runat="server" OnSelectedIndexChanged="ResponseDropdownList_SelectedIndexChanged" /></ItemTemplate></asp:TemplateField>
        </Columns>
      </asp:GridView>
      <asp:CheckBox ID="ckBINotifyUsers" runat="server" /><br />
      <asp:Label ID="DescriptionLabel" runat="server" /><br />
      <asp:TextBox ID="DescriptionText" runat="server" TextMode="MultiLine" Rows="5" Width="500" />
    </asp:View>
    <asp:View ID="UsersView" runat="server">
      <iframe id="usersFrame" src="Tabs/Appointment/AppointmentUsers.aspx" style="width:100%;height:360px;border:0"></iframe>
    </asp:View>
    <asp:View ID="AbEntriesView" runat="server">
      <asp:Label ID="EntrySearchLabel" runat="server" />
      <asp:RadioButtonList ID="EntrySearchTypeSelector" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="EntrySearchTypeSelector_OnSelectedIndexChanged" />
      <asp:TextBox ID="SearchLastNameText" runat="server" /> <asp:TextBox ID="SearchCompanyNameText" runat="server" />
      <asp:CheckBox ID="IgnoreLeadsCheckbox" runat="server" />
      <asp:Button ID="EntrySearchButton" runat="server" OnClick="EntrySearchButton_OnClick" />
      <asp:Panel ID="PleaseWaitEntrySearchPanel" runat="server" style="display:none"><asp:Label ID="PleaseWaitEntrySearchLabel" runat="server" /></asp:Panel>
      <asp:Panel ID="SearchResultsGridPanel" runat="server">
        <asp:GridView ID="SearchResultsGrid" runat="server" AutoGenerateColumns="false" Visible="false">
          <Columns>
            <asp:CommandField ShowSelectButton="true" />
            <asp:BoundField DataField="Name" HtmlEncode="false" />
            <asp:BoundField DataField="Position" HtmlEncode="false" />
            <asp:BoundField DataField="Company" HtmlEncode="false" />
          </Columns>
        </asp:GridView>
      </asp:Panel>
      <asp:Button ID="AssignAbEntryButton" runat="server" OnClick="AssignAbEntryButton_OnClick" />
      <asp:Button ID="UnassignAbEntryButton" runat="server" OnClick="UnassignAbEntryButton_OnClick" /><br />
      <asp:Label ID="lblAssignedAttd" runat="server" />
      <asp:GridView ID="AttendeesAbEntriesGrid" runat="server" AutoGenerateColumns="false" OnRowDataBound="AttendeesAbEntriesGrid_RowDataBound" OnSelectedIndexChanged="AttendeesAbEntriesGrid_OnSelectedIndexChanged">
        <Columns>
          <asp:CommandField ShowSelectButton="true" />
          <asp:BoundField DataField="Key" Visible="false" />
          <asp:ImageField DataImageUrlField="Icon" />
          <asp:BoundField DataField="Name" HtmlEncode="false" />
          <asp:BoundField DataField="Phone" />
        </Columns>
      </asp:GridView>
    </asp:View>
  </asp:MultiView>
  <asp:Button ID="SaveButton" runat="server" Text="OK" />
  <asp:Button ID="CancelButton" runat="server" Text="Cancel" />
</asp:Panel>
</ContentTemplate></asp:UpdatePanel>
