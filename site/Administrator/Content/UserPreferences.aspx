<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Content/MasterPages/leftpanelmenu.master" Inherits="Content_UserPreferences" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="uc" TagName="PageTabs" Src="~/Controls/PageTabs.ascx" %>
<asp:Content ContentPlaceHolderID="MaxAdminPageContent" runat="server">
<script type="text/javascript">
// Full access to the calendar (or hot list) for all users leaves no read access to give: the read list is closed then.
function controlReadAccess(fullId, readId) { var full = document.getElementById(fullId); document.getElementById(readId).disabled = full.options[full.selectedIndex].text.toUpperCase() == 'ALL USERS'; }
</script>
<asp:Label ID="SectionTitle" runat="server" />
<asp:HiddenField ID="hdfUserKey" runat="server" />
<asp:Label ID="SectionSubTitle" runat="server" />
<uc:PageTabs ID="pgtTabs" runat="server" OnTabClickedHandler="pgtTabs_TabClicked" />
<asp:MultiView ID="mtvPreferences" runat="server" ActiveViewIndex="0">
  <asp:View ID="vueLogging" runat="server">
    <vw:ImageLinkButton ID="btnLogSave" runat="server" OnClick="btnSave_Click" />
    <vw:ImageLinkButton ID="btnLogCancel" runat="server" OnClick="btnCancel_Click" />
    <asp:Label ID="lblLogDocuments" runat="server" />
    <asp:Label ID="lblLogOpportunities" runat="server" />
    <asp:Label ID="lblLogLabels" runat="server" />
    <asp:Label ID="lblLogEnvelopes" runat="server" />
    <asp:Label ID="lblLogTimers" runat="server" />
    <asp:RadioButtonList ID="rdlLogDocs" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:RadioButtonList>
    <asp:RadioButtonList ID="rdlLogOpportunities" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:RadioButtonList>
    <asp:RadioButtonList ID="rdlLogLabels" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:RadioButtonList>
    <asp:RadioButtonList ID="rdlLogEnvelopes" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:RadioButtonList>
    <asp:RadioButtonList ID="rdlLogTimers" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:RadioButtonList>
    <asp:Label ID="lblLogSchTasks" runat="server" />
    <asp:Label ID="lblLogComTasks" runat="server" />
    <asp:Label ID="lblLogCSs" runat="server" />
    <asp:Label ID="lblLogCampaigns" runat="server" />
    <asp:RadioButtonList ID="rdlLogSchTasks" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:RadioButtonList>
    <asp:RadioButtonList ID="rdlLogComTasks" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:RadioButtonList>
    <asp:RadioButtonList ID="rdlLogCS" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:RadioButtonList>
    <asp:RadioButtonList ID="rdlLogCampaigns" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem></asp:RadioButtonList>
    <asp:Label ID="lblLogCalls" runat="server" />
    <asp:Label ID="lblLogEmail" runat="server" />
    <asp:RadioButtonList ID="rdlLogPhoneCalls" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:RadioButtonList>
    <asp:CheckBox ID="chkLogViewOnHangup" runat="server" />
    <asp:RadioButtonList ID="rdlLogEmail" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:RadioButtonList>
  </asp:View>
  <asp:View ID="vueFormat" runat="server">
    <vw:ImageLinkButton ID="btnFormatInsert" runat="server" />
    <vw:ImageLinkButton ID="btnFormatSave" runat="server" OnClick="btnSave_Click" />
    <vw:ImageLinkButton ID="btnFormatCancel" runat="server" OnClick="btnCancel_Click" />
    <asp:Label ID="lblFormatDate" runat="server" />
    <asp:RadioButton ID="rdoFormatDateLong" runat="server" GroupName="rdoFormatDate" />
    <asp:RadioButton ID="rdoFormatDateShort" runat="server" GroupName="rdoFormatDate" />
    <asp:Label ID="lblFormatAddr" runat="server" />
    <asp:TextBox ID="txtFormatAddr" runat="server" />
  </asp:View>
  <asp:View ID="vueCalendarHotlist" runat="server">
    <vw:ImageLinkButton ID="btnCHSave" runat="server" OnClick="btnSave_Click" />
    <vw:ImageLinkButton ID="btnCHCancel" runat="server" OnClick="btnCancel_Click" />
    <asp:Label ID="lblCHDefSettings" runat="server" />
    <asp:Label ID="lblCHOptions" runat="server" />
    <asp:Label ID="lblCHAlarmLead" runat="server" />
    <asp:TextBox ID="txtCHAlarmLead" runat="server" />
    <asp:DropDownList ID="ddlCHAleamLeadUnit" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lblCHDefInterval" runat="server" />
    <asp:DropDownList ID="ddlCHDefInterval" runat="server"><asp:ListItem Value="5">5</asp:ListItem><asp:ListItem Value="10">10</asp:ListItem><asp:ListItem Value="15">15</asp:ListItem><asp:ListItem Value="20">20</asp:ListItem><asp:ListItem Value="30">30</asp:ListItem><asp:ListItem Value="60">60</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lblCHDefIntervalUnit" runat="server" />
    <asp:CheckBox ID="chkCHSetAlarm" runat="server" />
    <asp:Label ID="lblCHDefView" runat="server" />
    <asp:DropDownList ID="ddlCHDefView" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lblCHFirstDay" runat="server" />
    <asp:DropDownList ID="ddlCHFirstDay" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem><asp:ListItem Value="6">6</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lblCHWorkingFrom" runat="server" />
    <asp:DropDownList ID="ddlCHWorkingFrom" runat="server"><asp:ListItem Value="00:00">00:00</asp:ListItem><asp:ListItem Value="01:00">01:00</asp:ListItem><asp:ListItem Value="02:00">02:00</asp:ListItem><asp:ListItem Value="03:00">03:00</asp:ListItem><asp:ListItem Value="04:00">04:00</asp:ListItem><asp:ListItem Value="05:00">05:00</asp:ListItem><asp:ListItem Value="06:00">06:00</asp:ListItem><asp:ListItem Value="07:00">07:00</asp:ListItem><asp:ListItem Value="08:00">08:00</asp:ListItem><asp:ListItem Value="09:00">09:00</asp:ListItem><asp:ListItem Value="10:00">10:00</asp:ListItem><asp:ListItem Value="11:00">11:00</asp:ListItem><asp:ListItem Value="12:00">12:00</asp:ListItem><asp:ListItem Value="13:00">13:00</asp:ListItem><asp:ListItem Value="14:00">14:00</asp:ListItem><asp:ListItem Value="15:00">15:00</asp:ListItem><asp:ListItem Value="16:00">16:00</asp:ListItem><asp:ListItem Value="17:00">17:00</asp:ListItem><asp:ListItem Value="18:00">18:00</asp:ListItem><asp:ListItem Value="19:00">19:00</asp:ListItem><asp:ListItem Value="20:00">20:00</asp:ListItem><asp:ListItem Value="21:00">21:00</asp:ListItem><asp:ListItem Value="22:00">22:00</asp:ListItem><asp:ListItem Value="23:00">23:00</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lblCHWorkingTo" runat="server" />
    <asp:DropDownList ID="ddlCHWorkingTo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCHWorkingTo_SelectedIndexChanged" ><asp:ListItem Value="00:00">00:00</asp:ListItem><asp:ListItem Value="01:00">01:00</asp:ListItem><asp:ListItem Value="02:00">02:00</asp:ListItem><asp:ListItem Value="03:00">03:00</asp:ListItem><asp:ListItem Value="04:00">04:00</asp:ListItem><asp:ListItem Value="05:00">05:00</asp:ListItem><asp:ListItem Value="06:00">06:00</asp:ListItem><asp:ListItem Value="07:00">07:00</asp:ListItem><asp:ListItem Value="08:00">08:00</asp:ListItem><asp:ListItem Value="09:00">09:00</asp:ListItem><asp:ListItem Value="10:00">10:00</asp:ListItem><asp:ListItem Value="11:00">11:00</asp:ListItem><asp:ListItem Value="12:00">12:00</asp:ListItem><asp:ListItem Value="13:00">13:00</asp:ListItem><asp:ListItem Value="14:00">14:00</asp:ListItem><asp:ListItem Value="15:00">15:00</asp:ListItem><asp:ListItem Value="16:00">16:00</asp:ListItem><asp:ListItem Value="17:00">17:00</asp:ListItem><asp:ListItem Value="18:00">18:00</asp:ListItem><asp:ListItem Value="19:00">19:00</asp:ListItem><asp:ListItem Value="20:00">20:00</asp:ListItem><asp:ListItem Value="21:00">21:00</asp:ListItem><asp:ListItem Value="22:00">22:00</asp:ListItem><asp:ListItem Value="23:00">23:00</asp:ListItem></asp:DropDownList>
    <asp:HiddenField ID="hdfLastWorkingToIdx" runat="server" />
    <asp:CheckBox ID="chkCHNoConflictChecking" runat="server" />
    <asp:CheckBox ID="chkCHNoAlarms" runat="server" />
    <asp:CheckBox ID="chkCHEditUserApp" runat="server" />
    <asp:CheckBox ID="chkCHNoDispHolidays" runat="server" />
    <asp:CheckBox ID="chkCHCarryOn" runat="server" />
    <asp:CheckBox ID="chkCHShowNonWorkDays" runat="server" />
    <asp:CheckBox ID="chkCHSuppressFollowUp" runat="server" />
    <asp:CheckBox ID="chkCHIncAbEntries" runat="server" />
    <asp:Label ID="lblCHEmailAppNoti" runat="server" />
    <asp:DropDownList ID="ddlCHEmailNotification" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem></asp:DropDownList>
    <asp:Label ID="lblCHAccessCalendar" runat="server" />
    <asp:Label ID="lblCHFullCal" runat="server" />
    <asp:DropDownList ID="ddlCHFullCal" runat="server" />
    <asp:Label ID="lblCHReadCal" runat="server" />
    <asp:DropDownList ID="ddlCHReadCal" runat="server" />
    <asp:Label ID="lblCHAccessHotlist" runat="server" />
    <asp:Label ID="lblCHFullHot" runat="server" />
    <asp:DropDownList ID="ddlCHFullHot" runat="server" />
    <asp:Label ID="lblCHReadHot" runat="server" />
    <asp:DropDownList ID="ddlCHReadHot" runat="server" />
    <asp:Label ID="lblCHWorkdays" runat="server" />
    <asp:CheckBox ID="chkCHSunday" runat="server" />
    <asp:CheckBox ID="chkCHMonday" runat="server" />
    <asp:CheckBox ID="chkCHTuesday" runat="server" />
    <asp:CheckBox ID="chkCHWednesday" runat="server" />
    <asp:CheckBox ID="chkCHThursday" runat="server" />
    <asp:CheckBox ID="chkCHFriday" runat="server" />
    <asp:CheckBox ID="chkCHSaturday" runat="server" />
  </asp:View>
  <asp:View ID="vueTransfer" runat="server">
    <vw:ImageLinkButton ID="btnTransSave" runat="server" OnClick="btnSave_Click" />
    <vw:ImageLinkButton ID="btnTransCancel" runat="server" OnClick="btnCancel_Click" />
  </asp:View>
  <asp:View ID="vueOverview" runat="server">
    <vw:ImageLinkButton ID="btnOverSave" runat="server" OnClick="btnSave_Click" />
    <vw:ImageLinkButton ID="btnOverCancel" runat="server" OnClick="btnCancel_Click" />
    <asp:Label ID="lblStarup" runat="server" />
    <asp:CheckBox ID="chkGoToMWD" runat="server" />
    <asp:DropDownList ID="ddlGoToMWD" runat="server" />
    <asp:Label ID="lblOptions" runat="server" />
    <asp:CheckBox ID="chkShowDashboards" runat="server" />
    <asp:CheckBox ID="chkShowTasksAndAppts" runat="server" />
    <asp:CheckBox ID="chkShowAnnouncements" runat="server" />
  </asp:View>
</asp:MultiView>
<asp:Label ID="lblErrMsg" runat="server" />
</asp:Content>
