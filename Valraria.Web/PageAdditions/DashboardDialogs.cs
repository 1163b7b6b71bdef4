/*
 * Adds to the dashboard code the constants, enums, comparers and page control fields that its
 * dialogs refer to. These cover indicator display types, read-only modes, alias names for object
 * types and wizard pages, comparers that sort fields by label or by sort index, and the server
 * controls of the dashboard and indicator property dialogs. Most aliases are defined through
 * existing constants, so their values follow their sources. Only the comparers contain logic.
 */
using BrileDor;

namespace Valraria.Dashboard
{
	/// <summary>The display types as the indicator style page lists its style images (the values of IndicatorType).</summary>
	public static class GaugeFeature
	{
		public enum IndicatorType
		{
			/// <summary>
			/// Values start at 1, so 0, the default value of an IndicatorType, is none of the named
			/// types.
			/// </summary>
			AngularGauge = 1,
			LinearGauge = 2,
			NumericLEDGauge = 3,
			NumericGauge = 4,
			ThermometerGauge = 5,
			ColorBar = 6,
			BarChart = 7,
			PieChart = 8
		}
	}

	/// <summary>What a dashboard's dialogs let the user change: everything, or an indicator only.</summary>
	public static class DashboardConstants
	{
		/// <summary>
		/// READ_WRITE is 0, so it is the value a new READONLY_MODE takes by default.
		/// </summary>
		public enum READONLY_MODE { READ_WRITE = 0, INDICATOR = 1 }
	}

	public partial class ObjectType
	{
		// the kinds of record under the names that the UDF dialogs' session ids use
		public const int ENTRYTYPE_AB = AbEntry;
		public const int ENTRYTYPE_CON = Contact;
		/// <summary>
		/// Maps to Company while ENTRYTYPE_AB maps to AbEntry, and ENTRYTYPE_SMGROUP below maps to
		/// Individual.
		/// </summary>
		public const int ENTRYTYPE_ORG = Company;
		public const int ENTRYTYPE_SMGROUP = Individual;
		public const int ENTRYTYPE_CASE = CsCase;
		public const int ENTRYTYPE_OPPORTUNITY = Opportunity;
		public const int ENTRYTYPE_CAMPAIGN = Campaign;
		public const int ENTRYTYPE_KB = Article;
		public const int ENTRYTYPE_APPOINTMENT = Appointment;
	}

	public partial class MaxData
	{
		/// <summary>The type ids of user-defined fields that the indicator dialogs leave out: notes are records of their own here, so no field is stored under a note's type id (0).</summary>
		public enum IDUDFTYPE { IDTYPENOTE = 0 }
	}
}

namespace Valraria.Dashboard.Comparers
{
	/// <summary>
	/// These subclasses add nothing: the dashboard namespace gets the employee comparers under its
	/// own names with the same ordering.
	/// </summary>
	public class ListitemTextComparer : Valraria.Employee.Comparers.ListitemTextComparer { }

	public class UDFComparer : Valraria.Employee.Comparers.UDFComparer { }

	public class UDFItemComparerBySortIndex : Valraria.Employee.Comparers.UDFItemComparerBySortIndex { }

	/// <summary>Sorts the dashboards' fields by label.</summary>
	public class MaxFieldComparerByName : System.Collections.IComparer
	{
		/// <summary>
		/// Casts both arguments to MaxField, so any other object throws InvalidCastException.
		/// Labels compare through Comparer.DefaultInvariant, so the order does not change with the
		/// user's culture, and a null label sorts before any other.
		/// </summary>
		public int Compare(object x, object y) { return System.Collections.Comparer.DefaultInvariant.Compare(((MaxField)x).Label, ((MaxField)y).Label); }
	}

	/// <summary>Sorts the dashboards' user-defined fields by sort index.</summary>
	public class MaxFieldUDFComparer : System.Collections.IComparer
	{
		/// <summary>
		/// Same cast rule; sort indices compare through their own IComparable under the invariant
		/// culture.
		/// </summary>
		public int Compare(object x, object y) { return System.Collections.Comparer.DefaultInvariant.Compare(((MaxField)x).SortIndex, ((MaxField)y).SortIndex); }
	}
}

namespace Valraria.Dashboard.Dialogs
{
	public partial class DashboardWizard
	{
		/// <summary>
		/// Each constant copies the int value of its MaxDashboards.INDICATORTYPE member and follows
		/// it if the enum changes; the cast is needed because a const int cannot hold an enum
		/// value.
		/// </summary>
		private const int IND_DISPLAY_TYPE_ANGULAR_GAUGE = (int)MaxDashboards.INDICATORTYPE.ANGULAR_GAUGE;
		private const int IND_DISPLAY_TYPE_LINEAR_GAUGE = (int)MaxDashboards.INDICATORTYPE.LINEAR_GAUGE;
		private const int IND_DISPLAY_TYPE_NUMERIC_LED = (int)MaxDashboards.INDICATORTYPE.NUMERIC_LED;
		private const int IND_DISPLAY_TYPE_NUMERIC_GAUGE = (int)MaxDashboards.INDICATORTYPE.NUMERIC_GAUGE;
		private const int IND_DISPLAY_TYPE_THERMOMETER = (int)MaxDashboards.INDICATORTYPE.THERMOMETER;
		private const int IND_DISPLAY_TYPE_COLOR_BAR = (int)MaxDashboards.INDICATORTYPE.COLOR_BAR;
		private const int IND_DISPLAY_TYPE_BAR_CHART = (int)MaxDashboards.INDICATORTYPE.BAR_CHART;
		private const int IND_DISPLAY_TYPE_PIE_CHART = (int)MaxDashboards.INDICATORTYPE.PIE_CHART;
		private const int IND_DISPLAY_TYPE_LIST_CONTROL = (int)MaxDashboards.INDICATORTYPE.CONTROL_LIST;

		// the wizard's pages under the names that its steps use
		private const int p_DashboardProperties = p_DashboardDetails;
		/// <summary>
		/// Each alias has the same value as its page constant, so code using either name reaches
		/// the same step.
		/// </summary>
		private const int p_SortingOptions = p_Sorting;
		private const int p_ActivitiesDefintion = p_ActivitiesDefinition;

		/// <summary>
		/// The members take the values of the page constants, so a page type cast to int is the
		/// page it names; for example, DSB_PAGE_START equals p_DashboardDetails.
		/// </summary>
		private enum dashboardPageTypes
		{
			DSB_PAGE_START = p_DashboardDetails,
			DSB_PAGE_INDICATOR_DETAILS = p_IndicatorProperties
		}
	}
}

namespace Valraria.Dashboard.Dialogs.Properties
{
	public partial class DashboardProperties
	{
		/// <summary>
		/// ASP.NET fills each field with the control of the same ID in the dialog's markup, so a
		/// field renamed without its control stays null.
		/// </summary>
		protected System.Web.UI.WebControls.Button btnSubTabGeneral;
		/// <summary>
		/// A MultiView shows only one of its views at a time; each sub-tab, General and Indicators,
		/// has its own button and div.
		/// </summary>
		protected System.Web.UI.WebControls.MultiView SubTabMultiView;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divSubTabGeneral;
		protected System.Web.UI.WebControls.Button btnSubTabIndicators;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divSubTabIndicators;
		protected System.Web.UI.WebControls.Panel panelSessionExpired;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DashboardPropertiesUpdatePanel;
		protected System.Web.UI.WebControls.Button btnDelete;
		protected System.Web.UI.WebControls.TextBox txtDescription;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.TextBox txtDashboardName;
		protected System.Web.UI.WebControls.DropDownList ddlFullAccess;
		protected System.Web.UI.WebControls.DropDownList ddlReadAccess;
		protected System.Web.UI.WebControls.CheckBox ckbWireless;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divBackColor;
		/// <summary>
		/// Holds the background color as a hidden input, whose value is posted back with the form;
		/// divBackColor and btnBackColorPicker are its companions.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidDashboardBackgroundColor;
		protected System.Web.UI.WebControls.Button btnBackColorPicker;
		protected System.Web.UI.WebControls.ListBox IndicatorsList;
		protected System.Web.UI.WebControls.Button btnAdd;
		protected System.Web.UI.WebControls.Button btnRemove;
		protected System.Web.UI.WebControls.Button btnRemoveAll;
		protected System.Web.UI.WebControls.Button btnProperties;
		protected System.Web.UI.WebControls.Label pageTitle;
		protected System.Web.UI.WebControls.Label lblGeneralSettings;
		protected System.Web.UI.WebControls.Label lblDashboardName;
		protected System.Web.UI.WebControls.Label lblFullAccess;
		protected System.Web.UI.WebControls.Label lblReadAccess;
		protected System.Web.UI.WebControls.Label lblDescription;
		protected System.Web.UI.WebControls.Label lblBackgroundColor;
		protected System.Web.UI.WebControls.Label lblCurrentIndicators;
		/// <summary>
		/// Also a hidden input, so its value comes back with each postback.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidIndicatorsModified;
		protected System.Web.UI.WebControls.Label lblGroupIndicator;
	}
}

public partial class IndicatorProperties
{
	/// <summary>
	/// Each of list fields 1 to 5 has a ddlFieldN, a txtWidthN and a ddlAlignmentN with matching
	/// labels; the number ties each group together.
	/// </summary>
	protected System.Web.UI.WebControls.TextBox txtWidth3;
	protected System.Web.UI.WebControls.DropDownList ddlAlignment3;
	protected System.Web.UI.WebControls.TextBox txtWidth4;
	protected System.Web.UI.WebControls.DropDownList ddlAlignment4;
	protected System.Web.UI.WebControls.TextBox txtWidth5;
	protected System.Web.UI.WebControls.DropDownList ddlAlignment5;
	protected System.Web.UI.HtmlControls.HtmlTable tblCurrency;
	protected System.Web.UI.HtmlControls.HtmlTable tblRange;
	protected System.Web.UI.HtmlControls.HtmlTable tblProperties;
	protected System.Web.UI.HtmlControls.HtmlTable tblListSettings;
	protected System.Web.UI.WebControls.CheckBox chkDisplayCurrency;
	protected System.Web.UI.WebControls.TextBox txtDecimals;
	protected System.Web.UI.WebControls.CheckBox chkCurrency;
	protected System.Web.UI.WebControls.Label pageTitle;
	protected System.Web.UI.WebControls.Button btnSubTabDetails;
	protected System.Web.UI.WebControls.TextBox txtTickInterval;
	protected System.Web.UI.WebControls.CheckBox chkDisplayScale;
	protected System.Web.UI.WebControls.DropDownList ddlIndicatorType;
	protected System.Web.UI.WebControls.Label lblName;
	protected System.Web.UI.WebControls.DropDownList ddlTextSize;
	protected System.Web.UI.WebControls.Label lblDescription;
	protected System.Web.UI.WebControls.Label lblFullAccess;
	protected System.Web.UI.WebControls.DropDownList ddlSearchMetrics;
	protected System.Web.UI.WebControls.Label lblReadAccess;
	protected System.Web.UI.WebControls.Label lblType;
	protected System.Web.UI.WebControls.DropDownList ddlField1;
	protected System.Web.UI.WebControls.Button btnSubTabIndicatorType;
	protected System.Web.UI.WebControls.DropDownList ddlField2;
	protected System.Web.UI.WebControls.DropDownList ddlField3;
	protected System.Web.UI.WebControls.DropDownList ddlField4;
	protected System.Web.UI.WebControls.Label lblTypeAndScaling;
	protected System.Web.UI.WebControls.DropDownList ddlField5;
	protected System.Web.UI.WebControls.Label lblIndicatorType;
	protected System.Web.UI.WebControls.Label lblUnit;
	protected System.Web.UI.WebControls.Label lblSelectStyle;
	protected System.Web.UI.WebControls.Button btnSubTabAlarmSettings;
	protected System.Web.UI.WebControls.Label lblAlarmLevel;
	protected System.Web.UI.WebControls.CheckBox chkEnabled;
	protected System.Web.UI.WebControls.Label lblNotificationType;
	protected System.Web.UI.WebControls.Button btnSubTabColorSettings;
	protected System.Web.UI.WebControls.DropDownList ddlSortBy;
	protected System.Web.UI.WebControls.Label lblColor;
	protected System.Web.UI.WebControls.Label lblApplyToAll;
	protected System.Web.UI.WebControls.Label lblTextColor;
	protected System.Web.UI.WebControls.Label lblNeedleColor;
	protected System.Web.UI.WebControls.Label lblAlarmColor;
	protected System.Web.UI.WebControls.Button btnSubTabGaugeSettings;
	protected System.Web.UI.WebControls.Label lblCurrency;
	protected System.Web.UI.WebControls.Label lblRange;
	protected System.Web.UI.WebControls.Label lblTickInterval;
	protected System.Web.UI.WebControls.Label lblProperties;
	protected System.Web.UI.WebControls.Label lblDecimals;
	protected System.Web.UI.WebControls.Label lblTextSize;
	protected System.Web.UI.WebControls.Label lblListSettings;
	protected System.Web.UI.WebControls.Label lblNumOfRows;
	protected System.Web.UI.WebControls.Label lblField1;
	protected System.Web.UI.WebControls.Label lblWidth1;
	protected System.Web.UI.WebControls.Label lblAlignment1;
	protected System.Web.UI.WebControls.Label lblField2;
	protected System.Web.UI.WebControls.Label lblWidth2;
	protected System.Web.UI.WebControls.DropDownList ddlSortOrder;
	protected System.Web.UI.WebControls.Label lblAlignment2;
	protected System.Web.UI.WebControls.Label lblField3;
	protected System.Web.UI.WebControls.Label lblWidth3;
	protected System.Web.UI.HtmlControls.HtmlTable tblCompoundIndicator;
	protected System.Web.UI.WebControls.Label lblAlignment3;
	protected System.Web.UI.WebControls.RadioButton rbUseSQL;
	protected System.Web.UI.WebControls.DropDownList ddlSQLMetrics;
	protected System.Web.UI.WebControls.RadioButton rbUseSearchCatalog;
	protected System.Web.UI.WebControls.Label lblField4;
	protected System.Web.UI.WebControls.Label lblWidth4;
	protected System.Web.UI.WebControls.Label lblAlignment4;
	protected System.Web.UI.WebControls.Label lblField5;
	protected System.Web.UI.WebControls.Button btnOk;
	protected System.Web.UI.WebControls.Label lblWidth5;
	protected System.Web.UI.WebControls.Label lblAlignment5;
	protected System.Web.UI.WebControls.Label lblSortBy;
	protected System.Web.UI.WebControls.Label lblSortOrder;
	protected System.Web.UI.WebControls.Button btnSubTabMetrics;
	protected System.Web.UI.WebControls.Button btnSwitchMetric;
	protected System.Web.UI.WebControls.Label lblAvailableMetrics;
	protected System.Web.UI.WebControls.Label lblSelectedMetrics;
	protected System.Web.UI.WebControls.Button btnAdd;
	protected System.Web.UI.WebControls.Button btnAddAll;
	protected System.Web.UI.WebControls.Button btnRemove;
	protected System.Web.UI.WebControls.Button btnRemoveAll;
	protected System.Web.UI.WebControls.Button btnUp;
	protected System.Web.UI.WebControls.Button btnDown;
	protected System.Web.UI.WebControls.Label lblStyleForSelectedMetric;
	protected System.Web.UI.WebControls.Label lblSolidColor;
	protected System.Web.UI.WebControls.CheckBox chkGradient;
	protected System.Web.UI.WebControls.Button btnSubTabSettings;
	protected System.Web.UI.HtmlControls.HtmlTable tblSimpleIndicator;
	protected System.Web.UI.WebControls.Label lblSettings;
	protected System.Web.UI.WebControls.Label lblChartBgColor;
	protected System.Web.UI.WebControls.ListBox SelectedList;
	protected System.Web.UI.WebControls.ListBox AvailableList;
	protected System.Web.UI.WebControls.CheckBox chkDisplayGrid;
	protected System.Web.UI.WebControls.Label lblTitleSettings;
	protected System.Web.UI.WebControls.Label lblTitleColor;
	protected System.Web.UI.WebControls.Label lblTitleFontSize;
	protected System.Web.UI.WebControls.Label lblTitlePixels;
	protected System.Web.UI.WebControls.Label lblTextStyle;
	protected System.Web.UI.WebControls.CheckBox chkBold;
	protected System.Web.UI.WebControls.DropDownList ddlType;
	/// <summary>
	/// Hidden inputs like these post their values back with the form, so what they hold survives a
	/// round trip to the server.
	/// </summary>
	protected System.Web.UI.HtmlControls.HtmlInputHidden hidRefreshCmd;
	protected System.Web.UI.WebControls.Label lblLegendSettings;
	protected System.Web.UI.HtmlControls.HtmlInputHidden hidStyleImgFilename;
	protected System.Web.UI.HtmlControls.HtmlInputHidden hidSolidColor;
	protected System.Web.UI.WebControls.Label lblLegendColor;
	protected System.Web.UI.WebControls.Label lblLegendFontSize;
	protected System.Web.UI.WebControls.Label lblLegendPixels;
	protected System.Web.UI.WebControls.Label lblPosition;
	protected System.Web.UI.WebControls.CheckBox chkShowPercentage;
	protected System.Web.UI.WebControls.CheckBox chkDisplayLegend;
	protected System.Web.UI.WebControls.CheckBox chkChartDisplayCurrency;
	protected System.Web.UI.WebControls.Label lblOtherSettings;
	protected System.Web.UI.WebControls.CheckBox chkShowSpace;
	protected System.Web.UI.WebControls.CheckBox chkDisplayHorizontally;
	protected System.Web.UI.WebControls.CheckBox chk3DBar;
	protected System.Web.UI.WebControls.CheckBox chk3DPie;
	protected System.Web.UI.WebControls.Label lblGadgetSettings;
	protected System.Web.UI.WebControls.Label lblGadgetMajorInterval;
	protected System.Web.UI.WebControls.Label lblGadgetMinorInterval;
	protected System.Web.UI.WebControls.Button btnSubTabDisplaySettings;
	protected System.Web.UI.WebControls.Label lblChartSettings;
	protected System.Web.UI.WebControls.Label lblBackgroundColor;
	protected System.Web.UI.WebControls.CheckBox chkDisplayBorder;
	protected System.Web.UI.WebControls.Label lblBorderColor;
	protected System.Web.UI.WebControls.Label lblTitleSettings1;
	protected System.Web.UI.WebControls.Label lblTitleTextColor;
	protected System.Web.UI.WebControls.Label lblTitleFontSize1;
	protected System.Web.UI.WebControls.Label lblTitleFontPixels1;
	protected System.Web.UI.HtmlControls.HtmlGenericControl divSolidColor;
	protected System.Web.UI.WebControls.Label lblTitleTextStyle;
	protected System.Web.UI.WebControls.CheckBox chkTitleTextBold;
	protected System.Web.UI.WebControls.Label lblRowSettings;
	protected System.Web.UI.WebControls.Label lblRowTextColor;
	protected System.Web.UI.WebControls.Label lblRowFontSize;
	protected System.Web.UI.WebControls.Label lblRowFontPixels;
	protected System.Web.UI.WebControls.Label lblRowTextStyle;
	protected System.Web.UI.WebControls.CheckBox chkRowTextBold;
	protected System.Web.UI.WebControls.Label lblRowBgColor;
	protected System.Web.UI.WebControls.CheckBox chkApplyBgColorAltRows;
	protected System.Web.UI.WebControls.Label lblColumnHeaderSettings;
	protected System.Web.UI.WebControls.Label lblColumnHeaderTextColor;
	protected System.Web.UI.WebControls.Label lblColumnHeaderFontSize;
	protected System.Web.UI.WebControls.Label lblColumnHeaderFontPixels;
	protected System.Web.UI.WebControls.Label lblColumnHeaderTextStyle;
	protected System.Web.UI.WebControls.Button btnSolidColorPicker;
	protected System.Web.UI.WebControls.CheckBox chkColumnHeaderTextBold;
	protected System.Web.UI.WebControls.Label lblColumnHeaderBgColor;
	protected System.Web.UI.WebControls.Button btnWizard;
	protected System.Web.UI.WebControls.Button btnCancel;
	protected System.Web.UI.HtmlControls.HtmlGenericControl divSubTabDetails;
	protected System.Web.UI.HtmlControls.HtmlGenericControl divSubTabIndicatorType;
	protected System.Web.UI.HtmlControls.HtmlGenericControl divSubTabAlarmSettings;
	protected System.Web.UI.HtmlControls.HtmlGenericControl divSubTabColorSettings;
	protected System.Web.UI.HtmlControls.HtmlTable tablePieChartColor;
	protected System.Web.UI.HtmlControls.HtmlGenericControl divSubTabGaugeSettings;
	protected System.Web.UI.HtmlControls.HtmlTableRow trShowPercentage;
	protected System.Web.UI.HtmlControls.HtmlTableRow trOtherSettings;
	protected System.Web.UI.HtmlControls.HtmlGenericControl divSubTabMetrics;
	protected System.Web.UI.WebControls.TextBox txtGadgetMajorInterval;
	protected System.Web.UI.WebControls.TextBox txtGadgetMinorInterval;
	protected System.Web.UI.HtmlControls.HtmlTable tableDisplayGrid;
	protected System.Web.UI.HtmlControls.HtmlGenericControl divSubTabSettings;
	protected System.Web.UI.HtmlControls.HtmlTableRow trDisplayLegend;
	protected System.Web.UI.HtmlControls.HtmlTableRow trBarSettings;
	protected System.Web.UI.HtmlControls.HtmlGenericControl divSubTabDisplaySettings;
	protected System.Web.UI.WebControls.Panel panelGadgetSettings;
	/// <summary>
	/// Each color setting follows one pattern: a hidden input holding the posted value, a div and a
	/// button, matched by the shared part of their names, for example hidTitleColor, divTitleColor
	/// and btnTitleColorPicker.
	/// </summary>
	protected System.Web.UI.HtmlControls.HtmlInputHidden hidChartBgColor;
	protected System.Web.UI.HtmlControls.HtmlInputHidden hidTitleColor;
	protected System.Web.UI.WebControls.TextBox txtTitleFontSize;
	protected System.Web.UI.HtmlControls.HtmlInputHidden hidLegendColor;
	protected System.Web.UI.WebControls.TextBox txtLegendFontSize;
	protected System.Web.UI.HtmlControls.HtmlGenericControl divChartBgColor;
	protected System.Web.UI.HtmlControls.HtmlGenericControl divTitleColor;
	protected System.Web.UI.HtmlControls.HtmlGenericControl divLegendColor;
	protected System.Web.UI.HtmlControls.HtmlInputHidden hidBackgroundColor;
	protected System.Web.UI.HtmlControls.HtmlInputHidden hidBorderColor;
	protected System.Web.UI.WebControls.TextBox txtTitleFontSize1;
	protected System.Web.UI.HtmlControls.HtmlInputHidden hidRowTextColor;
	protected System.Web.UI.WebControls.TextBox txtRowFontSize;
	protected System.Web.UI.HtmlControls.HtmlInputHidden hidRowBgColor;
	protected System.Web.UI.HtmlControls.HtmlInputHidden hidColumnHeaderTextColor;
	protected System.Web.UI.WebControls.TextBox txtColumnHeaderFontSize;
	protected System.Web.UI.HtmlControls.HtmlInputHidden hidColumnHeaderBgColor;
	protected System.Web.UI.HtmlControls.HtmlGenericControl divBackgroundColor;
	protected System.Web.UI.HtmlControls.HtmlGenericControl divBorderColor;
	/// <summary>
	/// Like the dashboard dialog's MultiView, this shows one sub-tab view at a time, each sub-tab
	/// having a btnSubTab button and a divSubTab element.
	/// </summary>
	protected System.Web.UI.WebControls.MultiView SubTabMultiView;
	protected System.Web.UI.HtmlControls.HtmlGenericControl divTitleTextColor;
	protected System.Web.UI.HtmlControls.HtmlGenericControl divRowTextColor;
	protected System.Web.UI.HtmlControls.HtmlGenericControl divRowBgColor;
	protected System.Web.UI.HtmlControls.HtmlGenericControl divColumnHeaderTextColor;
	protected System.Web.UI.HtmlControls.HtmlGenericControl divColumnHeaderBgColor;
	protected System.Web.UI.WebControls.DropDownList ddlPosition;
	protected System.Web.UI.WebControls.Panel panelSessionExpired;
	protected System.Web.UI.HtmlControls.HtmlGenericControl IndicatorPropertiesUpdatePanel;
	protected System.Web.UI.WebControls.TextBox txtName;
	protected System.Web.UI.WebControls.TextBox txtWidth1;
	protected System.Web.UI.WebControls.TextBox txtWidth2;
	/// <summary>
	/// Four "apply to all" check boxes, one each for alarm color, alarm settings, text color and
	/// needle color.
	/// </summary>
	protected System.Web.UI.WebControls.CheckBox chkAlarmColorApplyToAll;
	protected System.Web.UI.WebControls.CheckBox chkAlarmSettingsApplyToAll;
	protected System.Web.UI.WebControls.CheckBox chkTextColorApplyToAll;
	protected System.Web.UI.WebControls.CheckBox chkNeedleColorApplyToAll;
	protected System.Web.UI.WebControls.TextBox txtDescription;
	protected System.Web.UI.WebControls.DropDownList ddlFullAccess;
	protected System.Web.UI.WebControls.DropDownList ddlReadAccess;
	protected System.Web.UI.WebControls.TextBox txtUnit;
	protected System.Web.UI.WebControls.TextBox txtAlarmLevel;
	protected System.Web.UI.HtmlControls.HtmlInputHidden hidTextColor;
	protected System.Web.UI.HtmlControls.HtmlInputHidden hidNeedleColor;
	protected System.Web.UI.HtmlControls.HtmlInputHidden hidAlarmColor;
	protected System.Web.UI.WebControls.TextBox txtNumOfRows;
	protected System.Web.UI.WebControls.DropDownList ddlAlignment1;
	protected System.Web.UI.WebControls.DropDownList ddlAlignment2;
	protected System.Web.UI.WebControls.Panel panelDetails;
	protected System.Web.UI.HtmlControls.HtmlGenericControl divIndicatorProperties;
	protected System.Web.UI.HtmlControls.HtmlGenericControl rowType;
	protected System.Web.UI.HtmlControls.HtmlGenericControl iframeStyle;
	protected System.Web.UI.WebControls.Button btnTextColorPicker;
	protected System.Web.UI.WebControls.Button btnNeedleColorPicker;
	protected System.Web.UI.WebControls.Button btnAlarmColorPicker;
	protected System.Web.UI.WebControls.Button btnChartBgColorPicker;
	protected System.Web.UI.WebControls.Button btnTitleColorPicker;
	protected System.Web.UI.WebControls.Button btnLegendColorPicker;
	protected System.Web.UI.WebControls.Button btnBackgroundColor;
	protected System.Web.UI.WebControls.Button btnBorderColor;
	protected System.Web.UI.WebControls.Button btnTitleTextColor;
	protected System.Web.UI.WebControls.Button btnRowTextColor;
	protected System.Web.UI.WebControls.Button btnRowBgColor;
	protected System.Web.UI.WebControls.Button btnColumnHeaderTextColor;
	protected System.Web.UI.WebControls.Button btnColumnHeaderBgColor;
	protected System.Web.UI.HtmlControls.HtmlGenericControl divTextColor;
	protected System.Web.UI.HtmlControls.HtmlGenericControl divNeedleColor;
	protected System.Web.UI.HtmlControls.HtmlGenericControl divAlarmColor;
}
