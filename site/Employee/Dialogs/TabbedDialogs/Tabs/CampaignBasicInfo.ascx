<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.CampaignBasicInfo" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="mg" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<input type="hidden" id="NumberOfKUDFsToShow" runat="server" />
<input type="hidden" id="UdfCollectionCodeHolder" runat="server" />
<input type="hidden" id="hidTemplateKey" runat="server" />
<input type="hidden" id="hidCampaignKey" runat="server" />
<input type="hidden" id="hidLoginUserTmOffset" runat="server" />
<input type="hidden" id="hidMsgUnscribeSelEntries" runat="server" />
<input type="hidden" id="hidMsgUnscribeFavList" runat="server" />
<input type="hidden" id="hidTestStatus" runat="server" />
<asp:Button ID="btnSubTabBI" runat="server" OnClick="SwitchToBasicInfo" />
<asp:Button ID="btnSubTabUDFs" runat="server" OnClick="SwitchToUDFs" />
<asp:Button ID="btnSubTabActivities" runat="server" OnClick="SwitchToActs" />
<asp:Button ID="btnSubTabSubscribers" runat="server" OnClick="SwitchToSubscribers" />
<asp:Button ID="btnSubTabStatus" runat="server" OnClick="SwitchToStatus" />
<asp:Button ID="btnSubTabTest" runat="server" OnClick="SwitchToTest" />
<asp:MultiView ID="mtvCampaign" runat="server" ActiveViewIndex="0">
<asp:View ID="vueBasicInfo" runat="server">
<asp:Label ID="lblBINameSectTitle" runat="server" />
<asp:Label ID="lblBICampName" runat="server" />
<asp:TextBox ID="txtBICampName" runat="server" />
<asp:Label ID="lblBICampNameValue" runat="server" />
<asp:Label ID="lblBIProduct" runat="server" />
<asp:TextBox ID="txtBIProduct" runat="server" />
<asp:Button ID="btnPickupProdSvs" runat="server" />
<asp:Label ID="lblBIProductValue" runat="server" />
<asp:Label ID="lblBICategory" runat="server" />
<asp:TextBox ID="txtBICategory" runat="server" />
<asp:Button ID="btnPickupCategory" runat="server" />
<asp:Label ID="lblBICategoryValue" runat="server" />
<asp:Label ID="lblBICampDesc" runat="server" />
<asp:TextBox ID="txtBICampDesc" runat="server" TextMode="MultiLine" />
<asp:TextBox ID="lblBICampDescValue" runat="server" TextMode="MultiLine" />
<asp:Label ID="lblBIReveSectTitle" runat="server" />
<asp:Label ID="lblBIRevenue" runat="server" />
<asp:TextBox ID="txtBIRevenue" runat="server" />
<asp:Label ID="lblBIRevenueValue" runat="server" />
<asp:Label ID="lblBIBudget" runat="server" />
<asp:TextBox ID="txtBIBudget" runat="server" />
<asp:Label ID="lblBIBudgetValue" runat="server" />
<asp:Label ID="lblBIKFSectTitle" runat="server" />
<asp:DropDownList ID="ddlBIKeyFields" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBIKeyFields_SelectedIndexChanged" />
<asp:Label ID="labelEditKeyFields" runat="server" />
<asp:Label ID="kudfLabel0" runat="server" />
<asp:TextBox ID="kudf0fld" runat="server" />
<asp:Button ID="kudf0btn" runat="server" />
<asp:Label ID="kudfLabel1" runat="server" />
<asp:TextBox ID="kudf1fld" runat="server" />
<asp:Button ID="kudf1btn" runat="server" />
<asp:Label ID="kudfLabel2" runat="server" />
<asp:TextBox ID="kudf2fld" runat="server" />
<asp:Button ID="kudf2btn" runat="server" />
<asp:Label ID="kudfLabel3" runat="server" />
<asp:TextBox ID="kudf3fld" runat="server" />
<asp:Button ID="kudf3btn" runat="server" />
<asp:Label ID="kudfLabel4" runat="server" />
<asp:TextBox ID="kudf4fld" runat="server" />
<asp:Button ID="kudf4btn" runat="server" />
<asp:Label ID="kudfLabel5" runat="server" />
<asp:TextBox ID="kudf5fld" runat="server" />
<asp:Button ID="kudf5btn" runat="server" />
<asp:Label ID="kudfLabel6" runat="server" />
<asp:TextBox ID="kudf6fld" runat="server" />
<asp:Button ID="kudf6btn" runat="server" />
<asp:Label ID="kudfLabel7" runat="server" />
<asp:TextBox ID="kudf7fld" runat="server" />
<asp:Button ID="kudf7btn" runat="server" />
<asp:Panel ID="panBIKFEdit" runat="server"><asp:Panel ID="panelKeyFieldsEdit" runat="server"><table id="keyUdfsTable" runat="server"><tr><td></td></tr></table></asp:Panel></asp:Panel>
<asp:Panel ID="panBIKFView" runat="server"><asp:Label ID="lblKFContainer" runat="server" /></asp:Panel>
<asp:Label ID="lblBIDetailSectTitle" runat="server" />
<asp:Label ID="lblBIStatus" runat="server" />
<asp:TextBox ID="txtBIStatus" runat="server" />
<asp:Label ID="lblBIStatusValue" runat="server" />
<asp:Label ID="lblBIStartDate" runat="server" />
<asp:Panel ID="panBIStartDate" runat="server"><vw:MaxDatePicker ID="txtBIStartDate" runat="server" /></asp:Panel>
<asp:Label ID="lblBIStartDateValue" runat="server" />
<asp:Label ID="lblBICloseDate" runat="server" />
<asp:Panel ID="panBICloseDate" runat="server"><vw:MaxDatePicker ID="txtBICloseDate" runat="server" /></asp:Panel>
<asp:Label ID="lblBICloseDateValue" runat="server" />
<asp:Label ID="lblBIExpRevenue" runat="server" />
<asp:TextBox ID="txtBIExpRevenue" runat="server" />
<asp:Label ID="lblBIExpRevenueValue" runat="server" />
<asp:Label ID="lblBIBudget2" runat="server" />
<asp:TextBox ID="txtBIBudget2" runat="server" />
<asp:Label ID="lblBIBudget2Value" runat="server" />
<asp:Label ID="lblBITotSubscribers" runat="server" />
<asp:TextBox ID="txtBITotSubscribers" runat="server" />
<asp:Label ID="lblBITotSubscribersValue" runat="server" />
<asp:Label ID="lblBIOpenedEmails" runat="server" />
<asp:TextBox ID="txtBIOpenedEmails" runat="server" />
<asp:Label ID="lblBIOpenedEmailsValue" runat="server" />
<asp:Label ID="lblBIUnsubscribed" runat="server" />
<asp:TextBox ID="txtBIUnsubscribed" runat="server" />
<asp:Label ID="lblBIUnsubscribedValue" runat="server" />
<asp:Label ID="lblBIVisitedPages" runat="server" />
<asp:TextBox ID="txtBIVisitedPages" runat="server" />
<asp:Label ID="lblBIVisitedPagesValue" runat="server" />
</asp:View>
<asp:View ID="vueUDFs" runat="server">
<asp:Panel ID="panelViewUDFs" runat="server"></asp:Panel>
</asp:View>
<asp:View ID="vueActs" runat="server">
<asp:MultiView ID="mtvActs" runat="server" ActiveViewIndex="0">
<asp:View ID="vueActsCampaign" runat="server">
<asp:Label ID="lblActsSelTempTitle" runat="server" />
<asp:Label ID="lblActsSelTempText" runat="server" />
<asp:Button ID="btnActsTempDetail" runat="server" />
<asp:Label ID="lblActsCampActs" runat="server" />
<asp:Button ID="btnActsCampMore" runat="server" />
<mg:MaxGrid2 ID="mgdCampActs" runat="server" />
<asp:Label ID="lblActsCampActDesc" runat="server" />
<asp:TextBox ID="txtActsCampActDesc" runat="server" TextMode="MultiLine" />
</asp:View>
</asp:MultiView>
</asp:View>
<asp:View ID="vueSubscribers" runat="server">
<asp:Label ID="lblSubsTitle" runat="server" />
<asp:Label ID="lblSubsTotalTitle" runat="server" />
<asp:Label ID="lblSubsTotalValue" runat="server" />
<asp:Button ID="btnSubsAdd" runat="server" />
<asp:Button ID="btnSubsRemove" runat="server" />
<mg:MaxGrid2 ID="mgdSubscribers" runat="server" />
</asp:View>
<asp:View ID="vueStatus" runat="server">
<asp:Label ID="lblStatDateSectTitle" runat="server" />
<asp:Label ID="lblStatCreationDateTitle" runat="server" />
<asp:Label ID="lblStatCreationDateValue" runat="server" />
<asp:Label ID="lblStatStartDateTitle" runat="server" />
<asp:Label ID="lblStatStartDateValue" runat="server" />
<asp:Label ID="lblStatStatusSectTitle" runat="server" />
<asp:RadioButton ID="rbStatNew" runat="server" GroupName="grp" />
<asp:RadioButton ID="rbStatWon" runat="server" GroupName="grp" />
<asp:Label ID="lblStatRevenue" runat="server" />
<asp:Label ID="lblStatRevenueValue" runat="server" />
<asp:TextBox ID="txtStatRevenue" runat="server" />
<asp:RadioButton ID="rbStatInProgress" runat="server" GroupName="grp" />
<asp:RadioButton ID="rbStatAbandoned" runat="server" GroupName="grp" />
<asp:RadioButton ID="rbStatUpdate" runat="server" GroupName="grp" />
<asp:RadioButton ID="rbStatSuspended" runat="server" GroupName="grp" />
<asp:Label ID="lblStatDetailsSectTitle" runat="server" />
<asp:Label ID="lblStatCompDate" runat="server" />
<asp:Label ID="lblStatCompDateValue" runat="server" />
<asp:Panel ID="panStatCompDate" runat="server"><vw:MaxDatePicker ID="txtStatCompDate" runat="server" /></asp:Panel>
<asp:Label ID="lblStatReason" runat="server" />
<asp:DropDownList ID="ddlStatReason" runat="server" />
<asp:Label ID="lblStatComment" runat="server" />
<asp:TextBox ID="txtStatComment" runat="server" TextMode="MultiLine" />
</asp:View>
<asp:View ID="vueTest" runat="server">
<asp:Label ID="lblTestTitle" runat="server" />
<mg:MaxGrid2 ID="mgdTestors" runat="server" />
<asp:Button ID="btnTestRunTest" runat="server" OnClick="btnTestRunTest_Click" />
<asp:Label ID="lblTestStatusTitle" runat="server" />
<asp:Label ID="lblTestStatusLine" runat="server" />
<asp:Button ID="btnTestAdd" runat="server" />
<asp:Button ID="btnTestRemove" runat="server" />
</asp:View>
<asp:View ID="NoUse" runat="server">
<asp:Label ID="labelName" runat="server" />
<asp:Label ID="fieldName" runat="server" />
<asp:Label ID="labelProduct" runat="server" />
<asp:Label ID="fieldProduct" runat="server" />
<asp:Label ID="labelCategory" runat="server" />
<asp:Label ID="fieldCategory" runat="server" />
<asp:Label ID="labelDescription" runat="server" />
<asp:Label ID="fieldDescription" runat="server" />
<asp:Label ID="labelRevenue" runat="server" />
<asp:Label ID="fieldRevenue" runat="server" />
<asp:Label ID="labelBudget" runat="server" />
<asp:Label ID="fieldBudget" runat="server" />
<asp:Label ID="lblKeyFieldsLabel" runat="server" />
<asp:DropDownList ID="ddKeyFields" runat="server" AutoPostBack="true" />
<asp:Label ID="labelKeyFields" runat="server" />
<asp:Label ID="labelCreateDate" runat="server" />
<asp:Label ID="fieldCreateDate" runat="server" />
<asp:Label ID="labelStartDate" runat="server" />
<asp:Label ID="fieldStartDate" runat="server" />
<asp:Label ID="labelCurrentStatus" runat="server" />
<asp:Label ID="fieldCurrentStatus" runat="server" />
<asp:Label ID="labelTemplateName" runat="server" />
<asp:Label ID="fieldTemplateName" runat="server" />
<asp:Label ID="labelTemplateDescription" runat="server" />
<asp:Table ID="tblUdfContent" runat="server"><asp:TableRow ID="ContentRow" runat="server"><asp:TableCell ID="cellUdf" runat="server"><asp:Table ID="tblUdfTreeView" runat="server"><asp:TableRow ID="TableRow1" runat="server"><asp:TableCell ID="TableCell1" runat="server"><asp:Panel ID="panelBasicInfo" runat="server"><asp:Panel ID="panelViewBasicInfo" runat="server"><asp:Label ID="fieldTemplateDescription" runat="server" /></asp:Panel></asp:Panel></asp:TableCell><asp:TableCell ID="TableCell2" runat="server"></asp:TableCell><asp:TableCell ID="TableCell3" runat="server"></asp:TableCell><asp:TableCell ID="TableCell4" runat="server"></asp:TableCell><asp:TableCell ID="TableCell5" runat="server"></asp:TableCell></asp:TableRow><asp:TableRow ID="TableRow2" runat="server"><asp:TableCell ID="cellTreeView" runat="server"><asp:TreeView ID="tvwUdfs" runat="server" /></asp:TableCell></asp:TableRow></asp:Table></asp:TableCell></asp:TableRow><asp:TableRow ID="TableRow3" runat="server"><asp:TableCell ID="TableCell6" runat="server"><asp:CheckBox ID="chkShowHidden" runat="server" AutoPostBack="true" OnCheckedChanged="chkShowHidden_CheckedChanged" /></asp:TableCell></asp:TableRow></asp:Table>
</asp:View>
</asp:MultiView>
<asp:Button ID="btnEdit" runat="server" OnClientClick="doAction(ACTION.Edit);return false;" />
<asp:Button ID="btnSave" runat="server" OnClientClick="doAction(ACTION.Update);return false;" />
<asp:Button ID="btnCancel" runat="server" OnClientClick="doAction(ACTION.Cancel);return false;" />
