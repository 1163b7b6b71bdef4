<%@ Control Language="C#" AutoEventWireup="true" Inherits="Dialogs_TabbedDialogs_Tabs_AutoCampaignAct" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="mg" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<div id="divMain" runat="server">
<asp:PlaceHolder ID="phScript" runat="server" />
<asp:Button ID="btnSubTabGeneral" runat="server" OnClick="btnSubTabGeneral_Click" />
<asp:Button ID="btnSubTabEmailAddrs" runat="server" OnClick="btnSubTabEmailAddrs_Click" />
<asp:Button ID="btnSubTabAttachments" runat="server" OnClick="btnSubTabAttachments_Click" />
<asp:Button ID="btnSubTabLandingUrls" runat="server" OnClick="btnSubTabLandingUrls_Click" />
<asp:MultiView ID="mtvActivity" runat="server" ActiveViewIndex="0">
<asp:View ID="vueGeneral" runat="server">
<asp:Label ID="lblGenName" runat="server" />
<asp:TextBox ID="txtGenName" runat="server" />
<asp:Label ID="lblGenDesc" runat="server" />
<asp:TextBox ID="txtGenDesc" runat="server" TextMode="MultiLine" />
<asp:Label ID="lblGenSub" runat="server" />
<asp:DropDownList ID="ddlGenPrn" runat="server" />
<asp:TextBox ID="txtGenSub" runat="server" />
<asp:Button ID="btnSubjectMergeField" runat="server" />
<asp:Label ID="lblGenStartDate" runat="server" />
<vw:MaxDatePicker ID="txtStartDate" runat="server" />
<asp:TextBox ID="txtGenDelayStart" runat="server" />
<asp:Label ID="lblGenDelayStartDesc" runat="server" />
<asp:Label ID="lblGenStartTime" runat="server" />
<vw:MaxCombo2 ID="mcbStartTime" runat="server" />
<asp:Label ID="lblGenMsgBodyTitle" runat="server" />
<asp:Label ID="lblGenMsgName" runat="server" />
<asp:HiddenField ID="hdfGenMsgKey" runat="server" />
<asp:HiddenField ID="hdfGenMsgKeyTemplateToClone" runat="server" />
<asp:Button ID="hidPostBackNow" runat="server" />
<asp:TextBox ID="txtGenMsgName" runat="server" />
<input type="submit" id="MoreButton" runat="server" />
<asp:Label ID="lblGenLoggingTitle" runat="server" />
<asp:CheckBox ID="ckGenLogSuccessNotes" runat="server" />
<asp:CheckBox ID="ckGenLogUnSuccessNotes" runat="server" />
</asp:View>
<asp:View ID="vueEmailAddrs" runat="server">
<asp:Image ID="imgEmInfo" runat="server" />
<asp:Label ID="lblEmInfo" runat="server" />
<asp:Label ID="lblEmFromTitle" runat="server" />
<asp:Label ID="lblEmFromName" runat="server" />
<asp:TextBox ID="txtEmFromName" runat="server" />
<asp:Label ID="lblEmFromEmail" runat="server" />
<asp:TextBox ID="txtEmFromEmail" runat="server" />
<asp:Label ID="lblEmReplyTitle" runat="server" />
<asp:Label ID="lblEmReplyName" runat="server" />
<asp:TextBox ID="txtEmReplyName" runat="server" />
<asp:Label ID="lblEmReplyEmail" runat="server" />
<asp:TextBox ID="txtEmReplyEmail" runat="server" />
<asp:Label ID="lblEmCcTitle" runat="server" />
<asp:Label ID="lblEmCcName" runat="server" />
<asp:TextBox ID="txtEmCcName" runat="server" />
<asp:Label ID="lblEmCcEmail" runat="server" />
<asp:TextBox ID="txtEmCcEmail" runat="server" />
<asp:RadioButton ID="rdEmCcIncAll" runat="server" GroupName="grp" />
<asp:RadioButton ID="rdEmCcIncFirst" runat="server" GroupName="grp" />
<asp:Label ID="lblEmBccTitle" runat="server" />
<asp:Label ID="lblEmBccEmail" runat="server" />
<asp:TextBox ID="txtEmBccEmail" runat="server" />
<asp:RadioButton ID="rdEmBccIncAll" runat="server" GroupName="grp" />
<asp:RadioButton ID="rdEmBccIncFirst" runat="server" GroupName="grp" />
</asp:View>
<asp:View ID="vueAttachments" runat="server">
<asp:Label ID="lblAttaTitle" runat="server" />
<asp:ListBox ID="lstAttaAttachments" runat="server" />
<asp:Button ID="btnAttaAdd" runat="server" />
<asp:Button ID="btnAttaRemove" runat="server" OnClick="btnAttaRemove_Click" />
<asp:Button ID="btnAttaDownload" runat="server" OnClick="btnAttaDownload_Click" />
</asp:View>
<asp:View ID="vueLandingURLs" runat="server">
<asp:Label ID="lblUrlTitle" runat="server" />
<asp:Label ID="lblUrlPage" runat="server" />
<asp:TextBox ID="txtUrlPage" runat="server" />
<asp:Label ID="lblUrlPage1" runat="server" />
<asp:TextBox ID="txtUrlPage1" runat="server" />
<asp:Label ID="lblUrlPage2" runat="server" />
<asp:TextBox ID="txtUrlPage2" runat="server" />
<asp:Label ID="lblUrlPage3" runat="server" />
<asp:TextBox ID="txtUrlPage3" runat="server" />
<asp:Label ID="lblUrlPage4" runat="server" />
<asp:TextBox ID="txtUrlPage4" runat="server" />
</asp:View>
</asp:MultiView>

</div>
