<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Dashboard.Dialogs.DashboardWizard" %>
<!DOCTYPE html>
<html>
<head><title>Dashboard Wizard</title><script type="text/javascript" src="../Scripts/Dashboard.js"></script></head>
<body>
<form id="DashboardWizardForm" runat="server">
<div id="pageTitle" runat="server"></div>
<input type="hidden" id="CurrentPage" runat="server" value="0" />
<input type="hidden" id="hidReadOnlyModeDashboard" runat="server" />
<input type="hidden" id="hidReadOnlyModeIndicator" runat="server" />
<input type="hidden" id="hidReadOnlyModeMetric" runat="server" />
<input type="hidden" id="hidSelectedIndicatorImg" runat="server" />
<input type="hidden" id="hidIndicatorDisplayType" runat="server" />
<input type="hidden" id="UdfNewValue" runat="server" />
<asp:Panel ID="panelSessionExpired" runat="server">
</asp:Panel>
<asp:Panel ID="panelStart" runat="server">
  <asp:Label ID="lblTableStartTitle" runat="server" />
  <asp:Label ID="lblWorkWithDashboard" runat="server" />
  <asp:RadioButton ID="rbNewDashboard" runat="server" GroupName="panelStart" />
  <asp:Label ID="lblNewDashboardExplanations" runat="server" />
  <asp:RadioButton ID="rbEditDashboard" runat="server" GroupName="panelStart" />
  <asp:Label ID="lblEditDashboardExplanations" runat="server" />
  <asp:Label ID="lblWorkWithIndicators" runat="server" />
  <asp:RadioButton ID="rbNewIndicator" runat="server" GroupName="panelStart" />
  <asp:Label ID="lblNewIndicatorExplanations" runat="server" />
  <asp:RadioButton ID="rbEditIndicator" runat="server" GroupName="panelStart" />
  <asp:Label ID="lblEditIndicatorExplanations" runat="server" />
  <asp:Table ID="tableStart" runat="server" />
</asp:Panel>
<asp:Panel ID="panelDashboardDetails" runat="server">
  <asp:Label ID="lblTableDashboardDetailsTitle" runat="server" />
  <asp:Label ID="lblDashboardInstructions1" runat="server" />
  <asp:Label ID="lblDashboardInstructions2" runat="server" />
  <asp:Label ID="lblDashboardName" runat="server" />
  <asp:TextBox ID="txtDashboardName" runat="server" />
  <asp:Label ID="lblFullAccess" runat="server" />
  <asp:DropDownList ID="ddlFullAccess" runat="server" />
  <asp:Label ID="lblReadAccess" runat="server" />
  <asp:DropDownList ID="ddlReadAccess" runat="server" />
  <asp:Label ID="lblDescription" runat="server" />
  <asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" />
  <asp:CheckBox ID="ckbWireless" runat="server" />
  <asp:Table ID="tableDashboardDetails" runat="server" />
</asp:Panel>
<asp:Panel ID="panelIndicatorProperties" runat="server">
  <asp:Label ID="lblIndicatorProperties" runat="server" />
  <asp:Label ID="lblIndicatorInstructions" runat="server" />
  <asp:Label ID="lblIndicatorName" runat="server" />
  <asp:TextBox ID="txtIndicatorName" runat="server" />
  <asp:DropDownList ID="ddlIndicatorName" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlIndicatorName_OnSelectedIndexChanged" />
  <asp:Label ID="lblIndicatorDescription" runat="server" />
  <asp:TextBox ID="txtIndicatorDescription" runat="server" TextMode="MultiLine" />
  <asp:Label ID="lblIndicatorFullAccess" runat="server" />
  <asp:DropDownList ID="ddlIndicatorFullAccess" runat="server" />
  <asp:Label ID="lblIndicatorReadAccess" runat="server" />
  <asp:DropDownList ID="ddlIndicatorReadAccess" runat="server" />
  <asp:Table ID="tableIndicatorProperties" runat="server" />
</asp:Panel>
<asp:Panel ID="panelControlSelection" runat="server">
  <asp:Label ID="lblControlSelection" runat="server" />
  <asp:Label ID="lblControlSelectionInstructions" runat="server" />
  <asp:Image ID="imgBarChart" runat="server" ImageUrl="../images/barChart.png" />
  <asp:Image ID="imgPieChart" runat="server" ImageUrl="../images/pieChart.png" />
  <asp:Image ID="imgListControl" runat="server" ImageUrl="../images/listControl.png" />
  <asp:Image ID="imgNumericGauge" runat="server" ImageUrl="../images/numericGauge.png" />
  <asp:Image ID="imgNumericLED" runat="server" ImageUrl="../images/numericLED.png" />
  <asp:Image ID="imgLinearGauge" runat="server" ImageUrl="../images/linearGauge.png" />
  <asp:Image ID="imgAngularGauge" runat="server" ImageUrl="../images/angularGauge.png" />
  <asp:Image ID="imgThermometer" runat="server" ImageUrl="../images/thermometer.png" />
  <asp:Image ID="imgColorBar" runat="server" ImageUrl="../images/colorBar.png" />
  <asp:Table ID="tableControlSelection" runat="server" />
</asp:Panel>
<asp:Panel ID="panelMetric" runat="server">
  <asp:Label ID="lblWhatToReport" runat="server" />
  <asp:Label ID="lblWhatToReportExplanations" runat="server" />
  <asp:Image ID="imgCatalogSearch" runat="server" />
  <asp:RadioButton ID="rbUseCatalogSearch" runat="server" GroupName="panelMetric" />
  <asp:Label ID="lblRecordsToSearch" runat="server" />
  <asp:DropDownList ID="ddlRecordsToSearch" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlRecordsToSearch_OnSelectedIndexChanged" />
  <asp:Label ID="lblSavedSearch" runat="server" />
  <asp:DropDownList ID="ddlSavedSearch" runat="server" />
  <asp:Image ID="imgSQLMetric" runat="server" />
  <asp:RadioButton ID="rbUseSQLMetric" runat="server" GroupName="panelMetric" />
  <asp:Label ID="lblSQLMetric" runat="server" />
  <asp:DropDownList ID="ddlSQLMetric" runat="server" />
  <asp:Table ID="tableMetric" runat="server" />
</asp:Panel>
<asp:Panel ID="panelListControlOptions" runat="server">
  <asp:Label ID="lblListControlOptions" runat="server" />
  <asp:Label ID="lblControlOptionsExplanations" runat="server" />
  <asp:Image ID="imgListControlDataType" runat="server" />
  <asp:Label ID="lblListControlDataType" runat="server" />
  <asp:RadioButton ID="rbReportDirectly" runat="server" GroupName="panelListControlOptions" />
  <asp:Label ID="lblReportDirectlyExplanations1" runat="server" />
  <asp:Label ID="lblReportDirectlyExplanations2" runat="server" />
  <asp:Label ID="lblReportDirectlyExplanations3" runat="server" />
  <asp:RadioButton ID="rbSummarizedData" runat="server" GroupName="panelListControlOptions" />
  <asp:Label ID="lblSummarizedDataExplanations1" runat="server" />
  <asp:Label ID="lblSummarizedDataExplanations2" runat="server" />
  <asp:Label ID="lblSummarizedDataExplanations3" runat="server" />
  <asp:Table ID="tableControlOptions" runat="server" />
</asp:Panel>
<asp:Panel ID="panelSummaryFunctions" runat="server">
  <asp:Label ID="lblSummaryFunctions" runat="server" />
  <asp:Label ID="lblSummaryFunctionsExplanations" runat="server" />
  <asp:Image ID="imgPrimaryField" runat="server" />
  <asp:Label ID="lblPrimaryField" runat="server" />
  <asp:DropDownList ID="ddlPrimaryField" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPrimaryField_OnSelectedIndexChanged" />
  <asp:Label ID="lblPrimaryFieldExplanations" runat="server" />
  <asp:Image ID="imgFunction" runat="server" />
  <asp:Label ID="lblFunction" runat="server" />
  <asp:DropDownList ID="ddlFunction" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlFunction_OnSelectedIndexChanged" />
  <asp:Label ID="lblFunctionExplanations" runat="server" />
  <asp:Table ID="tableSummaryFunctions" runat="server" />
</asp:Panel>
<asp:Panel ID="panelGrouping" runat="server">
  <asp:Label ID="lblGrouping" runat="server" />
  <asp:Image ID="imgGroupBy" runat="server" />
  <asp:Label ID="lblGroupBy" runat="server" />
  <asp:DropDownList ID="ddlGroupBy" runat="server" />
  <asp:Label ID="lblGroupByExplanations" runat="server" />
  <asp:Table ID="tableGrouping" runat="server" />
</asp:Panel>
<asp:Panel ID="panelSorting" runat="server">
  <asp:Label ID="lblSorting" runat="server" />
  <asp:Image ID="imgSortingSortBy" runat="server" />
  <asp:Label ID="lblSortingSortBy" runat="server" />
  <asp:DropDownList ID="ddlSortingSortBy" runat="server" />
  <asp:Image ID="imgSortingSortOrder" runat="server" />
  <asp:Label ID="lblSortingSortOrder" runat="server" />
  <asp:DropDownList ID="ddlSortingSortOrder" runat="server" />
  <asp:Label ID="lblSortingExplanations" runat="server" />
  <asp:Table ID="tableSorting" runat="server" />
</asp:Panel>
<asp:Panel ID="panelListControlDetails" runat="server">
  <asp:Label ID="lblListControlDetails" runat="server" />
  <asp:Label ID="lblListControlExplanations" runat="server" />
  <asp:Image ID="imgRowsToDisplay" runat="server" />
  <asp:Label ID="lblRowsToDisplay" runat="server" />
  <asp:TextBox ID="txtRowsToDisplay" runat="server" />
  <asp:Image ID="imgFieldsToDisplay" runat="server" />
  <asp:Label ID="lblField1" runat="server" />
  <asp:DropDownList ID="ddlField1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlField_OnSelectedIndexChanged" />
  <asp:Label ID="lblField2" runat="server" />
  <asp:DropDownList ID="ddlField2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlField_OnSelectedIndexChanged" />
  <asp:Label ID="lblField3" runat="server" />
  <asp:DropDownList ID="ddlField3" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlField_OnSelectedIndexChanged" />
  <asp:Label ID="lblField4" runat="server" />
  <asp:DropDownList ID="ddlField4" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlField_OnSelectedIndexChanged" />
  <asp:Label ID="lblField5" runat="server" />
  <asp:DropDownList ID="ddlField5" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlField_OnSelectedIndexChanged" />
  <asp:Image ID="imgSortBy" runat="server" />
  <asp:Label ID="lblSortBy" runat="server" />
  <asp:DropDownList ID="ddlSortBy" runat="server" />
  <asp:Image ID="imgSortOrder" runat="server" />
  <asp:Label ID="lblSortOrder" runat="server" />
  <asp:DropDownList ID="ddlSortOrder" runat="server" />
  <asp:Table ID="tableListControlDetails" runat="server" />
</asp:Panel>
<asp:Panel ID="panelActivitiesDefinition" runat="server">
  <asp:Label ID="lblActivitiesMetricDefinition" runat="server" />
  <asp:Label ID="lblActivitiesExplanations" runat="server" />
  <asp:Label ID="lblActivities" runat="server" />
  <asp:DropDownList ID="ddlActivities" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlActivities_OnSelectedIndexChanged" />
  <asp:Label ID="lblCompletionStatus" runat="server" />
  <asp:DropDownList ID="ddlCompletionStatus" runat="server" />
  <asp:Label ID="lblUser" runat="server" />
  <asp:DropDownList ID="ddlUser" runat="server" />
  <asp:Label ID="lblSubject" runat="server" />
  <asp:TextBox ID="txtSubject" runat="server" />
  <asp:Label ID="lblProducts" runat="server" />
  <asp:TextBox ID="txtProducts" runat="server" />
  <asp:Button ID="btnProducts" runat="server" />
  <asp:Label ID="lblCategories" runat="server" />
  <asp:TextBox ID="txtCategories" runat="server" />
  <asp:Button ID="btnCategories" runat="server" />
  <asp:Label ID="lblPriority" runat="server" />
  <asp:TextBox ID="txtPriority" runat="server" />
  <asp:Label ID="lblLocation" runat="server" />
  <asp:DropDownList ID="ddlLocation" runat="server" />
  <asp:Label ID="lblResources" runat="server" />
  <asp:TextBox ID="txtResources" runat="server" />
  <asp:Button ID="btnResources" runat="server" OnClick="ResourcesButton_OnClick" />
  <asp:Label ID="lblDateRange" runat="server" />
  <asp:DropDownList ID="ddlDateRange" runat="server" />
  <asp:Table ID="tableActivitiesDefinition" runat="server" />
</asp:Panel>
<asp:Panel ID="panelQuotaDefinition" runat="server">
  <asp:Label ID="lblQuotaMetricDefinition" runat="server" />
  <asp:Label ID="lblQuotaExplanations" runat="server" />
  <asp:Label ID="lblTeamTerritoryLeader" runat="server" />
  <asp:DropDownList ID="ddlTeam" runat="server" />
  <asp:Label ID="lblQuotaDateRange" runat="server" />
  <asp:DropDownList ID="ddlQuotaDateRange" runat="server" />
  <asp:Table ID="tableQuotaDefinition" runat="server" />
</asp:Panel>
<asp:Panel ID="panelClickThrough" runat="server">
  <asp:Label ID="lblClickThrough" runat="server" />
  <asp:Label ID="lblClickThroughInstructions" runat="server" />
  <asp:Image ID="imgNoClickThrough" runat="server" />
  <asp:RadioButton ID="rbNoClickThrough" runat="server" GroupName="panelClickThrough" />
  <asp:Image ID="imgUseExistingClickThrough" runat="server" />
  <asp:RadioButton ID="rbUseExistingClickThrough" runat="server" GroupName="panelClickThrough" />
  <asp:Image ID="imgProduceList" runat="server" />
  <asp:RadioButton ID="rbProduceList" runat="server" GroupName="panelClickThrough" />
  <asp:Image ID="imgRunReport" runat="server" />
  <asp:RadioButton ID="rbRunReport" runat="server" GroupName="panelClickThrough" />
  <asp:Image ID="imgOpenDashboard" runat="server" />
  <asp:RadioButton ID="rbOpenDashboard" runat="server" GroupName="panelClickThrough" />
  <asp:Table ID="tableClickThrough" runat="server" />
</asp:Panel>
<asp:Panel ID="panelDashboardClickThrough" runat="server">
  <asp:Label ID="lblDashboardClickThrough" runat="server" />
  <asp:Label ID="lblDashboardClickThroughInstructions" runat="server" />
  <asp:Label ID="lblClickThroughDashboardName" runat="server" />
  <asp:DropDownList ID="ddlClickThroughDashboardName" runat="server" />
  <asp:Table ID="tableDashboardClickThrough" runat="server" />
</asp:Panel>
<asp:Panel ID="panelReportClickThrough" runat="server">
  <asp:Label ID="lblReportClickThrough" runat="server" />
  <asp:Label ID="lblReportClickThroughInstructions1" runat="server" />
  <asp:Label ID="lblReportClickThroughInstructions2" runat="server" />
  <asp:Label ID="lblReportClickThroughInstructions3" runat="server" />
  <asp:Label ID="lblReportClickThroughInstructions4" runat="server" />
  <asp:Label ID="lblReportURL" runat="server" />
  <asp:TextBox ID="txtReportURL" runat="server" />
  <asp:Table ID="tableReportClickThrough" runat="server" />
</asp:Panel>
<asp:Panel ID="panelIndicatorMetricSelection" runat="server">
  <asp:Label ID="lblIndicatorMetrics" runat="server" />
  <asp:Label ID="lblIndicatorMetricsExplanations" runat="server" />
  <asp:Label ID="lblMetricsSelected" runat="server" />
  <asp:ListBox ID="lbMetricsSelected" runat="server" />
  <asp:Image ID="imgFinished" runat="server" />
  <asp:RadioButton ID="rbFinished" runat="server" GroupName="panelIndicatorMetricSelection" />
  <asp:Image ID="imgChooseAnother" runat="server" />
  <asp:RadioButton ID="rbChooseAnother" runat="server" GroupName="panelIndicatorMetricSelection" />
  <asp:Image ID="imgRemove" runat="server" />
  <asp:RadioButton ID="rbRemove" runat="server" GroupName="panelIndicatorMetricSelection" />
  <asp:Table ID="tableIndicatorMetricSelection" runat="server" />
</asp:Panel>
<asp:Panel ID="panelIndicatorConfigured" runat="server">
  <asp:Label ID="lblIndicatorConfigured" runat="server" />
  <asp:Label ID="lblIndicatorConfiguredInstructions1" runat="server" />
  <asp:Label ID="lblIndicatorConfiguredInstructions2" runat="server" />
  <asp:Image ID="imgDone" runat="server" />
  <asp:RadioButton ID="rbDone" runat="server" AutoPostBack="true" OnCheckedChanged="groupConfigured_OnCheckedChanged" GroupName="panelIndicatorConfigured" />
  <asp:Image ID="imgContinue" runat="server" />
  <asp:RadioButton ID="rbContinue" runat="server" AutoPostBack="true" OnCheckedChanged="groupConfigured_OnCheckedChanged" GroupName="panelIndicatorConfigured" />
  <asp:Table ID="tableIndicatorConfigured" runat="server" />
</asp:Panel>
<asp:Panel ID="panelFinish" runat="server">
  <asp:TextBox ID="txtFinish" runat="server" />
  <asp:TextBox ID="txtFinalDesc" runat="server" TextMode="MultiLine" />
</asp:Panel>
<asp:Panel ID="panelButtons" runat="server">
  <asp:Button ID="btnBack" runat="server" />
  <asp:Button ID="btnNext" runat="server" />
  <asp:Button ID="btnFinish" runat="server" />
  <asp:Button ID="btnCancel" runat="server" />
  <asp:Table ID="tableButtons" runat="server" />
</asp:Panel>
</form>
</body>
</html>
