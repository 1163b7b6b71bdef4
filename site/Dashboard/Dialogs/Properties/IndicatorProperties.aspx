<%@ Page Language="C#" AutoEventWireup="true" Inherits="IndicatorProperties" %>
<!DOCTYPE html>
<html>
<head><title>Indicator Properties</title><script type="text/javascript" src="../../Scripts/Dashboard.js"></script></head>
<body>
<form id="IndicatorPropertiesForm" runat="server">
<asp:Label ID="pageTitle" runat="server" />
<input type="hidden" id="hidRefreshCmd" runat="server" />
<input type="hidden" id="hidStyleImgFilename" runat="server" />
<input type="hidden" id="hidSolidColor" runat="server" />
<asp:Panel ID="panelGadgetSettings" runat="server"></asp:Panel>
<input type="hidden" id="hidChartBgColor" runat="server" />
<input type="hidden" id="hidTitleColor" runat="server" />
<input type="hidden" id="hidLegendColor" runat="server" />
<input type="hidden" id="hidBackgroundColor" runat="server" />
<input type="hidden" id="hidBorderColor" runat="server" />
<input type="hidden" id="hidRowTextColor" runat="server" />
<input type="hidden" id="hidRowBgColor" runat="server" />
<input type="hidden" id="hidColumnHeaderTextColor" runat="server" />
<input type="hidden" id="hidColumnHeaderBgColor" runat="server" />
<asp:Panel ID="panelSessionExpired" runat="server"></asp:Panel>
<input type="hidden" id="hidTextColor" runat="server" />
<input type="hidden" id="hidNeedleColor" runat="server" />
<input type="hidden" id="hidAlarmColor" runat="server" />
<asp:Panel ID="panelDetails" runat="server"></asp:Panel>
<asp:TextBox ID="txtWidth3" runat="server" />
<asp:DropDownList ID="ddlAlignment3" runat="server" />
<asp:TextBox ID="txtWidth4" runat="server" />
<asp:DropDownList ID="ddlAlignment4" runat="server" />
<asp:TextBox ID="txtWidth5" runat="server" />
<asp:DropDownList ID="ddlAlignment5" runat="server" />
<table id="tblCurrency" runat="server"><tr><td></td></tr></table>
<table id="tblRange" runat="server"><tr><td></td></tr></table>
<table id="tblProperties" runat="server"><tr><td></td></tr></table>
<table id="tblListSettings" runat="server"><tr><td></td></tr></table>
<asp:CheckBox ID="chkDisplayCurrency" runat="server" />
<asp:TextBox ID="txtDecimals" runat="server" />
<asp:CheckBox ID="chkCurrency" runat="server" />
<asp:Button ID="btnSubTabDetails" runat="server" OnClick="SwitchSubTab" />
<asp:TextBox ID="txtTickInterval" runat="server" />
<asp:CheckBox ID="chkDisplayScale" runat="server" />
<asp:DropDownList ID="ddlIndicatorType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlIndicatorType_OnSelectedIndexChanged" />
<asp:Label ID="lblName" runat="server" />
<asp:DropDownList ID="ddlTextSize" runat="server" />
<asp:Label ID="lblDescription" runat="server" />
<asp:Label ID="lblFullAccess" runat="server" />
<asp:DropDownList ID="ddlSearchMetrics" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSearchMetrics_OnSelectedIndexChanged" />
<asp:Label ID="lblReadAccess" runat="server" />
<asp:Label ID="lblType" runat="server" />
<asp:DropDownList ID="ddlField1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlField_OnSelectedIndexChanged" />
<asp:Button ID="btnSubTabIndicatorType" runat="server" OnClick="SwitchSubTab" />
<asp:DropDownList ID="ddlField2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlField_OnSelectedIndexChanged" />
<asp:DropDownList ID="ddlField3" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlField_OnSelectedIndexChanged" />
<asp:DropDownList ID="ddlField4" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlField_OnSelectedIndexChanged" />
<asp:Label ID="lblTypeAndScaling" runat="server" />
<asp:DropDownList ID="ddlField5" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlField_OnSelectedIndexChanged" />
<asp:Label ID="lblIndicatorType" runat="server" />
<asp:Label ID="lblUnit" runat="server" />
<asp:Label ID="lblSelectStyle" runat="server" />
<asp:Button ID="btnSubTabAlarmSettings" runat="server" OnClick="SwitchSubTab" />
<asp:Label ID="lblAlarmLevel" runat="server" />
<asp:CheckBox ID="chkEnabled" runat="server" />
<asp:Label ID="lblNotificationType" runat="server" />
<asp:Button ID="btnSubTabColorSettings" runat="server" OnClick="SwitchSubTab" />
<asp:DropDownList ID="ddlSortBy" runat="server" />
<asp:Label ID="lblColor" runat="server" />
<asp:Label ID="lblApplyToAll" runat="server" />
<asp:Label ID="lblTextColor" runat="server" />
<asp:Label ID="lblNeedleColor" runat="server" />
<asp:Label ID="lblAlarmColor" runat="server" />
<asp:Button ID="btnSubTabGaugeSettings" runat="server" OnClick="SwitchSubTab" />
<asp:Label ID="lblCurrency" runat="server" />
<asp:Label ID="lblRange" runat="server" />
<asp:Label ID="lblTickInterval" runat="server" />
<asp:Label ID="lblProperties" runat="server" />
<asp:Label ID="lblDecimals" runat="server" />
<asp:Label ID="lblTextSize" runat="server" />
<asp:Label ID="lblListSettings" runat="server" />
<asp:Label ID="lblNumOfRows" runat="server" />
<asp:Label ID="lblField1" runat="server" />
<asp:Label ID="lblWidth1" runat="server" />
<asp:Label ID="lblAlignment1" runat="server" />
<asp:Label ID="lblField2" runat="server" />
<asp:Label ID="lblWidth2" runat="server" />
<asp:DropDownList ID="ddlSortOrder" runat="server" />
<asp:Label ID="lblAlignment2" runat="server" />
<asp:Label ID="lblField3" runat="server" />
<asp:Label ID="lblWidth3" runat="server" />
<table id="tblCompoundIndicator" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblAlignment3" runat="server" />
<asp:RadioButton ID="rbUseSQL" runat="server" AutoPostBack="true" OnCheckedChanged="rbUseSQL_OnCheckedChanged" GroupName="metric" />
<asp:DropDownList ID="ddlSQLMetrics" runat="server" />
<asp:RadioButton ID="rbUseSearchCatalog" runat="server" AutoPostBack="true" OnCheckedChanged="rbUseSearchCatelog_OnCheckedChanged" GroupName="metric" />
<asp:Label ID="lblField4" runat="server" />
<asp:Label ID="lblWidth4" runat="server" />
<asp:Label ID="lblAlignment4" runat="server" />
<asp:Label ID="lblField5" runat="server" />
<asp:Button ID="btnOk" runat="server" />
<asp:Label ID="lblWidth5" runat="server" />
<asp:Label ID="lblAlignment5" runat="server" />
<asp:Label ID="lblSortBy" runat="server" />
<asp:Label ID="lblSortOrder" runat="server" />
<asp:Button ID="btnSubTabMetrics" runat="server" OnClick="SwitchSubTab" />
<asp:Button ID="btnSwitchMetric" runat="server" OnClick="btnSwitchMetric_OnClick" />
<asp:Label ID="lblAvailableMetrics" runat="server" />
<asp:Label ID="lblSelectedMetrics" runat="server" />
<asp:Button ID="btnAdd" runat="server" OnClick="btnAdd_OnClick" />
<asp:Button ID="btnAddAll" runat="server" OnClick="btnAddAll_OnClick" />
<asp:Button ID="btnRemove" runat="server" OnClick="btnRemove_OnClick" />
<asp:Button ID="btnRemoveAll" runat="server" OnClick="btnRemoveAll_OnClick" />
<asp:Button ID="btnUp" runat="server" OnClick="btnUp_OnClick" />
<asp:Button ID="btnDown" runat="server" OnClick="btnDown_OnClick" />
<asp:Label ID="lblStyleForSelectedMetric" runat="server" />
<asp:Label ID="lblSolidColor" runat="server" />
<asp:CheckBox ID="chkGradient" runat="server" AutoPostBack="true" OnCheckedChanged="GradientAnd3D_OnCheckChanged" />
<asp:Button ID="btnSubTabSettings" runat="server" OnClick="SwitchSubTab" />
<table id="tblSimpleIndicator" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblSettings" runat="server" />
<asp:Label ID="lblChartBgColor" runat="server" />
<asp:ListBox ID="SelectedList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="SelectedList_OnSelectedIndexChanged" />
<asp:ListBox ID="AvailableList" runat="server" />
<asp:CheckBox ID="chkDisplayGrid" runat="server" />
<asp:Label ID="lblTitleSettings" runat="server" />
<asp:Label ID="lblTitleColor" runat="server" />
<asp:Label ID="lblTitleFontSize" runat="server" />
<asp:Label ID="lblTitlePixels" runat="server" />
<asp:Label ID="lblTextStyle" runat="server" />
<asp:CheckBox ID="chkBold" runat="server" />
<asp:DropDownList ID="ddlType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlType_OnSelectedIndexChanged" />
<asp:Label ID="lblLegendSettings" runat="server" />
<asp:Label ID="lblLegendColor" runat="server" />
<asp:Label ID="lblLegendFontSize" runat="server" />
<asp:Label ID="lblLegendPixels" runat="server" />
<asp:Label ID="lblPosition" runat="server" />
<asp:CheckBox ID="chkShowPercentage" runat="server" />
<asp:CheckBox ID="chkDisplayLegend" runat="server" />
<asp:CheckBox ID="chkChartDisplayCurrency" runat="server" />
<asp:Label ID="lblOtherSettings" runat="server" />
<asp:CheckBox ID="chkShowSpace" runat="server" />
<asp:CheckBox ID="chkDisplayHorizontally" runat="server" />
<asp:CheckBox ID="chk3DBar" runat="server" />
<asp:CheckBox ID="chk3DPie" runat="server" AutoPostBack="true" OnCheckedChanged="GradientAnd3D_OnCheckChanged" />
<asp:Label ID="lblGadgetSettings" runat="server" />
<asp:Label ID="lblGadgetMajorInterval" runat="server" />
<asp:Label ID="lblGadgetMinorInterval" runat="server" />
<asp:Button ID="btnSubTabDisplaySettings" runat="server" OnClick="SwitchSubTab" />
<asp:Label ID="lblChartSettings" runat="server" />
<asp:Label ID="lblBackgroundColor" runat="server" />
<asp:CheckBox ID="chkDisplayBorder" runat="server" />
<asp:Label ID="lblBorderColor" runat="server" />
<asp:Label ID="lblTitleSettings1" runat="server" />
<asp:Label ID="lblTitleTextColor" runat="server" />
<asp:Label ID="lblTitleFontSize1" runat="server" />
<asp:Label ID="lblTitleFontPixels1" runat="server" />
<div id="divSolidColor" runat="server"></div>
<asp:Label ID="lblTitleTextStyle" runat="server" />
<asp:CheckBox ID="chkTitleTextBold" runat="server" />
<asp:Label ID="lblRowSettings" runat="server" />
<asp:Label ID="lblRowTextColor" runat="server" />
<asp:Label ID="lblRowFontSize" runat="server" />
<asp:Label ID="lblRowFontPixels" runat="server" />
<asp:Label ID="lblRowTextStyle" runat="server" />
<asp:CheckBox ID="chkRowTextBold" runat="server" />
<asp:Label ID="lblRowBgColor" runat="server" />
<asp:CheckBox ID="chkApplyBgColorAltRows" runat="server" />
<asp:Label ID="lblColumnHeaderSettings" runat="server" />
<asp:Label ID="lblColumnHeaderTextColor" runat="server" />
<asp:Label ID="lblColumnHeaderFontSize" runat="server" />
<asp:Label ID="lblColumnHeaderFontPixels" runat="server" />
<asp:Label ID="lblColumnHeaderTextStyle" runat="server" />
<asp:Button ID="btnSolidColorPicker" runat="server" />
<asp:CheckBox ID="chkColumnHeaderTextBold" runat="server" />
<asp:Label ID="lblColumnHeaderBgColor" runat="server" />
<asp:Button ID="btnWizard" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
<div id="divSubTabDetails" runat="server"></div>
<div id="divSubTabIndicatorType" runat="server"></div>
<div id="divSubTabAlarmSettings" runat="server"></div>
<div id="divSubTabColorSettings" runat="server"></div>
<table id="tablePieChartColor" runat="server"><tr><td></td></tr></table>
<div id="divSubTabGaugeSettings" runat="server"></div>
<table><tr id="trShowPercentage" runat="server"><td></td></tr></table>
<table><tr id="trOtherSettings" runat="server"><td></td></tr></table>
<div id="divSubTabMetrics" runat="server"></div>
<asp:TextBox ID="txtGadgetMajorInterval" runat="server" />
<asp:TextBox ID="txtGadgetMinorInterval" runat="server" />
<table id="tableDisplayGrid" runat="server"><tr><td></td></tr></table>
<div id="divSubTabSettings" runat="server"></div>
<table><tr id="trDisplayLegend" runat="server"><td></td></tr></table>
<table><tr id="trBarSettings" runat="server"><td></td></tr></table>
<div id="divSubTabDisplaySettings" runat="server"></div>
<asp:TextBox ID="txtTitleFontSize" runat="server" />
<asp:TextBox ID="txtLegendFontSize" runat="server" />
<div id="divChartBgColor" runat="server"></div>
<div id="divTitleColor" runat="server"></div>
<div id="divLegendColor" runat="server"></div>
<asp:TextBox ID="txtTitleFontSize1" runat="server" />
<asp:TextBox ID="txtRowFontSize" runat="server" />
<asp:TextBox ID="txtColumnHeaderFontSize" runat="server" />
<div id="divBackgroundColor" runat="server"></div>
<div id="divBorderColor" runat="server"></div>
<asp:MultiView ID="SubTabMultiView" runat="server" ActiveViewIndex="0"><asp:View runat="server" /><asp:View runat="server" /><asp:View runat="server" /><asp:View runat="server" /><asp:View runat="server" /><asp:View runat="server" /><asp:View runat="server" /><asp:View runat="server" /></asp:MultiView>
<div id="divTitleTextColor" runat="server"></div>
<div id="divRowTextColor" runat="server"></div>
<div id="divRowBgColor" runat="server"></div>
<div id="divColumnHeaderTextColor" runat="server"></div>
<div id="divColumnHeaderBgColor" runat="server"></div>
<asp:DropDownList ID="ddlPosition" runat="server" />
<div id="IndicatorPropertiesUpdatePanel" runat="server"></div>
<asp:TextBox ID="txtName" runat="server" />
<asp:TextBox ID="txtWidth1" runat="server" />
<asp:TextBox ID="txtWidth2" runat="server" />
<asp:CheckBox ID="chkAlarmColorApplyToAll" runat="server" />
<asp:CheckBox ID="chkAlarmSettingsApplyToAll" runat="server" />
<asp:CheckBox ID="chkTextColorApplyToAll" runat="server" />
<asp:CheckBox ID="chkNeedleColorApplyToAll" runat="server" />
<asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" />
<asp:DropDownList ID="ddlFullAccess" runat="server" />
<asp:DropDownList ID="ddlReadAccess" runat="server" />
<asp:TextBox ID="txtUnit" runat="server" />
<asp:TextBox ID="txtAlarmLevel" runat="server" />
<asp:TextBox ID="txtNumOfRows" runat="server" />
<asp:DropDownList ID="ddlAlignment1" runat="server" />
<asp:DropDownList ID="ddlAlignment2" runat="server" />
<div id="divIndicatorProperties" runat="server"></div>
<div id="rowType" runat="server"></div>
<iframe id="iframeStyle" runat="server"></iframe>
<asp:Button ID="btnTextColorPicker" runat="server" />
<asp:Button ID="btnNeedleColorPicker" runat="server" />
<asp:Button ID="btnAlarmColorPicker" runat="server" />
<asp:Button ID="btnChartBgColorPicker" runat="server" />
<asp:Button ID="btnTitleColorPicker" runat="server" />
<asp:Button ID="btnLegendColorPicker" runat="server" />
<asp:Button ID="btnBackgroundColor" runat="server" />
<asp:Button ID="btnBorderColor" runat="server" />
<asp:Button ID="btnTitleTextColor" runat="server" />
<asp:Button ID="btnRowTextColor" runat="server" />
<asp:Button ID="btnRowBgColor" runat="server" />
<asp:Button ID="btnColumnHeaderTextColor" runat="server" />
<asp:Button ID="btnColumnHeaderBgColor" runat="server" />
<div id="divTextColor" runat="server"></div>
<div id="divNeedleColor" runat="server"></div>
<div id="divAlarmColor" runat="server"></div>
</form>
</body>
</html>
