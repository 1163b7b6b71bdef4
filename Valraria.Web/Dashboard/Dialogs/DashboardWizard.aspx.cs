/*
 * Declares the state behind a multi-step wizard page for building dashboards and their indicators.
 * It holds numbered step indices, default sizes, colours and scales for new gauges, charts and
 * lists, fixed option-list and field-type IDs, and the server controls of every step's panel. The
 * seventeen step constants run from 0 to 16 and match the seventeen step panels in the order they
 * are declared; a last Finish panel has no constant. Plain instance fields last for one request
 * only. Members that must survive postbacks go through the generic Stored and Store helpers, which
 * keep them in the ASP.NET session under a key built from the member's name.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using Valraria;
using Valraria.Data;
using BrileDor;
using Valraria.Administrator;


namespace Valraria.Dashboard.Dialogs
{
	public partial class DashboardWizard : System.Web.UI.Page
    {
        /// <summary>
        /// ASP.NET binds this to the markup element with the same ID, as it does for every control
        /// field below, and the reference is good only for the current request.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;

		//access to wizard pages 
		private const int p_Start = 0;
		/// <summary>
		/// The step values are consecutive integers with no gaps, so inserting a new step means
		/// renumbering every constant after it and keeping the panel blocks below in the same
		/// order.
		/// </summary>
		private const int p_DashboardDetails = 1;
		/// <summary>
		/// Each step index lines up with the panel block of the same name further down, from
		/// panelStart at 0 to panelIndicatorConfigured at 16.
		/// </summary>
		private const int p_IndicatorProperties = 2;
		private const int p_ControlSelection = 3;
		private const int p_Metric = 4;
		private const int p_ListControlOptions = 5;
		private const int p_SummaryFunctions = 6;
		private const int p_Grouping = 7;
		private const int p_Sorting = 8;
		private const int p_ListControlDetails = 9;
		/// <summary>
		/// Activities and quota each have their own step and panel, right after the list-control
		/// steps.
		/// </summary>
		private const int p_ActivitiesDefinition = 10;
		private const int p_QuotaDefinition = 11;
		/// <summary>
		/// Click-through is followed by its two detail steps: 13 pairs with the dashboard
		/// click-through panel and 14 with the report click-through panel.
		/// </summary>
		private const int p_ClickThrough = 12;
		private const int p_DashboardClickThrough = 13;
		private const int p_ReportClickThrough = 14;
		/// <summary>
		/// The last two indices belong to the metric-selection list step and the configured step.
		/// </summary>
		private const int p_IndicatorMetricSelection = 15;
		/// <summary>
		/// 16 is the highest step index; panelFinish has no index of its own.
		/// </summary>
		private const int p_IndicatorConfigured = 16;

		//Default indicator design values 
		private const int DEFAULT_WIDTH = 162;
		/// <summary>
		/// Two heights share the single indicator width of 162: 100 for the standard shape and 360
		/// for the tall one, 3.6 times as high.
		/// </summary>
		private const int DEFAULT_HEIGHT = 100;	
		private const int DEFAULT_LONG_HEIGHT = 360;		
		private const bool DEFAULT_ENABLE_SCALE = true;		
		/// <summary>
		/// Declared as short, like the text, font and legend sizes and the legend position and
		/// column alignment below, rather than as int.
		/// </summary>
		private const short INITIAL_DECIMALS = 2;
		private const short DEFAULT_TEXT_SIZE = 16;		
		/// <summary>
		/// The default gauge scale runs from 0 to 10 with a tick every 1.0. That gives 10 intervals
		/// and 11 marks, with the alarm level starting at 0, the bottom of the range.
		/// </summary>
		private const double DEFAULT_ALARM_LEVEL = 0.0;
		private const double DEFAULT_START_VALUE = 0.0;
		private const double DEFAULT_END_VALUE = 10.0;
		private const double DEFAULT_TICK_INTERVAL = 1.0;
		private const double DEFAULT_UNIT_EQUIVALENT = 1.0;
		/// <summary>
		/// Colour defaults come in three forms: this one is six hex digits with no '#', most others
		/// are '#'-prefixed hex, and the alarm colour is a colour name.
		/// </summary>
		private const string DEFAULT_TEXT_COLOR = "000000";	
		private const string DEFAULT_NEEDLE_COLOR = "#000040";	
		private const string DEFAULT_ALARM_COLOR = "Red";	
		/// <summary>
		/// Background defaults are bare image file names with no folder, one per gauge style.
		/// </summary>
		private const string DEFAULT_ANGULAR_BACKGROUND = "angular_1.jpg";	
		private const string DEFAULT_RECTANGULAR_BACKGROUND = "numeric_1.jpg";	
		private const string DEFAULT_THERMOMETER_BACKGROUND = "Thermo_BG.jpg";	
		private const string DEFAULT_COLOR_BAR_BACKGROUND = "colorBar_1.jpg";	
		/// <summary>
		/// A new chart defaults to 320 by 280, the same size the list-control defaults use further
		/// down.
		/// </summary>
		private const int DEFAULT_CHART_WIDTH = 320;	
		private const int DEFAULT_CHART_HEIGHT = 280;	
		private const int DEFAULT_BAR_WIDTH = 60; 	
		private const int DEFAULT_BAR_SPACE = 20;	
		private const bool DEFAULT_DISPLAY_GRID = true; 	
		private const bool DEFAULT_TITLE_FONT_BOLD = false; 	
		private const bool DEFAULT_SHOW_PERCENTAGE_IN_LEGEND = true; 	
		private const bool DEFAULT_SHOW_SPACE_BETWEEN_SLICES = false; 
		private const short DEFAULT_TITLE_FONT_SIZE = 10;
		private const short DEFAULT_LEGEND_FONT_SIZE = 10;
		private const short DEFAULT_LEGEND_POSITION = 1;	
		/// <summary>
		/// The chart scale runs from 0 to 50 with major ticks every 10 and minor ticks every 5.
		/// That gives 5 major intervals, each split once, for 10 minor intervals.
		/// </summary>
		private const double DEFAULT_CHART_START_VALUE = 0.0;
		private const double DEFAULT_CHART_END_VALUE = 50.0;
		private const double DEFAULT_CHART_TICK_INTERVAL = 10.0;
		private const double DEFAULT_CHART_TICK_INTERVAL_MINOR = 5.0;
		/// <summary>
		/// The chart, pie and general background defaults all use the same grey, #DCDCDC.
		/// </summary>
		private const string DEFAULT_CHART_BACKGROUND = "#DCDCDC";	
		private const string DEFAULT_PIE_BACKGROUND = "#DCDCDC";	
		private const string DEFAULT_TITLE_COLOR = "#000000";	
		private const string DEFAULT_LEGEND_COLOR = "#000000";	
		private const string DEFAULT_SOLID_COLOR = "#C0C0C0";	
		private const string DEFAULT_PIE_CHART_IMAGE = "pie_BG1.jpg";	
		/// <summary>
		/// Same file name as DEFAULT_COLOR_BAR_BACKGROUND, so bar charts and colour bars start from
		/// one image.
		/// </summary>
		private const string DEFAULT_BAR_CHART_IMAGE = "colorBar_1.jpg";
		/// <summary>
		/// Matches DEFAULT_CHART_WIDTH and DEFAULT_CHART_HEIGHT, so a list control starts at the
		/// same 320 by 280 as a chart.
		/// </summary>
		private const int DEFAULT_LIST_WIDTH = 320;	
		private const int DEFAULT_LIST_HEIGHT = 280;	
		private const short DEFAULT_ROW_FONT_SIZE = 10;
		private const short DEFAULT_COLUMN_HEADER_FONT_SIZE = 10;
		private const string DEFAULT_BACKGROUND_COLOR = "#DCDCDC";	
		private const string DEFAULT_BORDER_COLOR = "#000000";	
		private const string DEFAULT_LIST_CONTROL_TITLE_COLOR = "#008000";	
		private const string DEFAULT_ROW_BACKGROUND_COLOR = "#C0C0C0";	
		private const string DEFAULT_COLUMN_HEADER_TEXT_COLOR = "#FFFFFF";	
		private const string DEFAULT_COLUMN_HEADER_BACKGROUND_COLOR = "#0000FF";	
		/// <summary>
		/// The default of 10 rows is half the 20-row cap given by DEFAULT_MAX_NUMBER_OF_ROWS.
		/// </summary>
		private const int DEFAULT_NUMBER_OF_ROWS = 10;
		private const int DEFAULT_MAX_NUMBER_OF_ROWS = 20;
		private const short DEFAULT_COLUMN_ALIGNMENT = 0;	
		private const int DEFAULT_SORT_ORDER = 0;	

		//Predefined options value 
		private const int OPTIONLIST_OWNER = 82001;
		/// <summary>
		/// These IDs are used as fixed numbers; nothing in this class derives one from another.
		/// </summary>
		private const int OPTIONLIST_OWNER_SPECIAL = 82066;
		private const int OPTIONLIST_READACCESS = 82054;
		private const int OPTIONLIST_USERS_WE_CAN_SEE_CALENDAR_OF = 82002;
		private const int OPTIONLIST_TERRITORY = 82059;

		//reporting on Activities
		private const string APPOINTMENTS = "appointments";
		/// <summary>
		/// Activity kinds are lowercase tokens, and APPOINTMENTS_AND_TASKS is its own token rather
		/// than a join of the other two, so testing for either kind alone does not match it.
		/// </summary>
		private const string TASKS = "tasks";
		private const string APPOINTMENTS_AND_TASKS = "appointmentsandtasks";
		
		/// <summary>
		/// Completion status is kept as text, "0" and "1", not as an int or bool.
		/// </summary>
		private const string INCOMPLETE = "0";
		private const string COMPLETED = "1";
		private const string INCOMPLETE_AND_COMPLETED = "";
		
		/// <summary>
		/// Each prefix ends in '=', ready to have a value appended to form key=value text; the two
		/// prefixes differ, so they can tell a list click-through from a dashboard one.
		/// </summary>
		private const string CLICK_THROUGH_PRODUCE_LIST = "CLICK_THROUGH_LIST=";
		private const string CLICK_THROUGH_DASHBOARD = "CLICK_THROUGH_DASHBOARD=";
		
		/// <summary>
		/// Public, unlike every other constant here, so other classes can read these UDF type IDs
		/// through DashboardWizard.
		/// </summary>
		public const int CategoryUDFTypeID = 60025;
		public const int ProductUDFTypeID = 60028;

		//ID for the control containing the current page index
		protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentPage;
		//ID for the controls containing the user's "Read-Only" statuses	
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidReadOnlyModeDashboard;
		/// <summary>
		/// There is one read-only flag per object kind (dashboard, indicator, metric), so each can
		/// be locked on its own.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidReadOnlyModeIndicator;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidReadOnlyModeMetric;
		//ID for the control containing the indicator image selected above
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedIndicatorImg;
		//ID for controls containing hidden data
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidIndicatorDisplayType;
		//ID used to identify user defined fields in dropdown lists
		protected System.Web.UI.HtmlControls.HtmlInputHidden UdfNewValue;

        //ID of the panel hiding the controls when dashboards page timeout
        protected System.Web.UI.WebControls.Panel panelSessionExpired;

		//Start
		protected System.Web.UI.WebControls.Label lblTableStartTitle;
		/// <summary>
		/// Each step's controls end with a Table and a Panel; the Panel holds the step, and hiding
		/// it hides all its child controls.
		/// </summary>
		protected System.Web.UI.WebControls.Label lblWorkWithDashboard;
		/// <summary>
		/// Four radio buttons choose new or edit for a dashboard or an indicator. RadioButtons act
		/// as one exclusive set only when they share a GroupName in the markup.
		/// </summary>
		protected System.Web.UI.WebControls.RadioButton rbNewDashboard;
		protected System.Web.UI.WebControls.Label lblNewDashboardExplanations;
		protected System.Web.UI.WebControls.RadioButton rbEditDashboard;
		protected System.Web.UI.WebControls.Label lblEditDashboardExplanations;
		protected System.Web.UI.WebControls.Label lblWorkWithIndicators;
		protected System.Web.UI.WebControls.RadioButton rbNewIndicator;
		protected System.Web.UI.WebControls.Label lblNewIndicatorExplanations;
		protected System.Web.UI.WebControls.RadioButton rbEditIndicator;
		protected System.Web.UI.WebControls.Label lblEditIndicatorExplanations;
		protected System.Web.UI.WebControls.Table tableStart;
		protected System.Web.UI.WebControls.Panel panelStart;

		//Dashboard Details
		protected System.Web.UI.WebControls.Label lblTableDashboardDetailsTitle;
		protected System.Web.UI.WebControls.Label lblDashboardInstructions1;
		protected System.Web.UI.WebControls.Label lblDashboardInstructions2;
		protected System.Web.UI.WebControls.Label lblDashboardName;
		/// <summary>
		/// The dashboard name and description are free text, while both access choices are
		/// drop-down lists.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox txtDashboardName;
		protected System.Web.UI.WebControls.Label lblFullAccess;
		protected System.Web.UI.WebControls.DropDownList ddlFullAccess;
		protected System.Web.UI.WebControls.Label lblReadAccess;
		protected System.Web.UI.WebControls.DropDownList ddlReadAccess;
		protected System.Web.UI.WebControls.Label lblDescription;
		protected System.Web.UI.WebControls.TextBox txtDescription;
		/// <summary>
		/// The only CheckBox in the whole wizard.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox ckbWireless;
		protected System.Web.UI.WebControls.Table tableDashboardDetails;
		protected System.Web.UI.WebControls.Panel panelDashboardDetails;
		
		//Indicator Properties
		protected System.Web.UI.WebControls.Label lblIndicatorProperties;
		protected System.Web.UI.WebControls.Label lblIndicatorInstructions;
		protected System.Web.UI.WebControls.Label lblIndicatorName;
		/// <summary>
		/// The indicator name has both a TextBox and a DropDownList on the same step.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox txtIndicatorName;
		protected System.Web.UI.WebControls.DropDownList ddlIndicatorName;
		protected System.Web.UI.WebControls.Label lblIndicatorDescription;
		protected System.Web.UI.WebControls.TextBox txtIndicatorDescription;
		protected System.Web.UI.WebControls.Label lblIndicatorFullAccess;
		protected System.Web.UI.WebControls.DropDownList ddlIndicatorFullAccess;
		protected System.Web.UI.WebControls.Label lblIndicatorReadAccess;
		protected System.Web.UI.WebControls.DropDownList ddlIndicatorReadAccess;
		protected System.Web.UI.WebControls.Table tableIndicatorProperties;
		protected System.Web.UI.WebControls.Panel panelIndicatorProperties;
		
		//Control Selection
		protected System.Web.UI.WebControls.Label lblControlSelection;
		protected System.Web.UI.WebControls.Label lblControlSelectionInstructions;
		/// <summary>
		/// Nine images, one per control type, with no radio button among them; the choice is
		/// carried by the hidden indicator-image field.
		/// </summary>
		protected System.Web.UI.WebControls.Image imgBarChart;
		protected System.Web.UI.WebControls.Image imgPieChart;
		protected System.Web.UI.WebControls.Image imgListControl;
		protected System.Web.UI.WebControls.Image imgNumericGauge;
		protected System.Web.UI.WebControls.Image imgNumericLED;
		protected System.Web.UI.WebControls.Image imgLinearGauge;
		protected System.Web.UI.WebControls.Image imgAngularGauge;
		protected System.Web.UI.WebControls.Image imgThermometer;
		protected System.Web.UI.WebControls.Image imgColorBar;
		protected System.Web.UI.WebControls.Table tableControlSelection;
		protected System.Web.UI.WebControls.Panel panelControlSelection;

		//Metric
		protected System.Web.UI.WebControls.Label lblWhatToReport;
		protected System.Web.UI.WebControls.Label lblWhatToReportExplanations;
		protected System.Web.UI.WebControls.Image imgCatalogSearch;
		/// <summary>
		/// The metric step offers two sources, each with its own radio button and image: a saved
		/// search picked by record type, or a SQL metric picked from a list.
		/// </summary>
		protected System.Web.UI.WebControls.RadioButton rbUseCatalogSearch;
		protected System.Web.UI.WebControls.Label lblRecordsToSearch;
		protected System.Web.UI.WebControls.DropDownList ddlRecordsToSearch;
		protected System.Web.UI.WebControls.Label lblSavedSearch;
		protected System.Web.UI.WebControls.DropDownList ddlSavedSearch;
		protected System.Web.UI.WebControls.Image imgSQLMetric;
		protected System.Web.UI.WebControls.RadioButton rbUseSQLMetric;
		protected System.Web.UI.WebControls.Label lblSQLMetric;
		protected System.Web.UI.WebControls.DropDownList ddlSQLMetric;
		protected System.Web.UI.WebControls.Table tableMetric;
		protected System.Web.UI.WebControls.Panel panelMetric;
		
		//List Control Options
		protected System.Web.UI.WebControls.Label lblListControlOptions;
		protected System.Web.UI.WebControls.Label lblControlOptionsExplanations;
		protected System.Web.UI.WebControls.Image imgListControlDataType;
		protected System.Web.UI.WebControls.Label lblListControlDataType;
		/// <summary>
		/// Two radio buttons, each with three explanation labels, choose how the list control
		/// presents its data.
		/// </summary>
		protected System.Web.UI.WebControls.RadioButton rbReportDirectly;
		protected System.Web.UI.WebControls.Label lblReportDirectlyExplanations1;
		protected System.Web.UI.WebControls.Label lblReportDirectlyExplanations2;
		protected System.Web.UI.WebControls.Label lblReportDirectlyExplanations3;
		protected System.Web.UI.WebControls.RadioButton rbSummarizedData;
		protected System.Web.UI.WebControls.Label lblSummarizedDataExplanations1;
		protected System.Web.UI.WebControls.Label lblSummarizedDataExplanations2;
		protected System.Web.UI.WebControls.Label lblSummarizedDataExplanations3;
		protected System.Web.UI.WebControls.Table tableControlOptions;
		protected System.Web.UI.WebControls.Panel panelListControlOptions;

		//Summary Functions 
		protected System.Web.UI.WebControls.Label lblSummaryFunctions;
		protected System.Web.UI.WebControls.Label lblSummaryFunctionsExplanations;
		protected System.Web.UI.WebControls.Image imgPrimaryField;
		protected System.Web.UI.WebControls.Label lblPrimaryField;
		/// <summary>
		/// The summary step pairs a primary-field list with a function list, each with an image and
		/// an explanation label.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList ddlPrimaryField;
		protected System.Web.UI.WebControls.Label lblPrimaryFieldExplanations;
		protected System.Web.UI.WebControls.Image imgFunction;
		protected System.Web.UI.WebControls.Label lblFunction;
		protected System.Web.UI.WebControls.DropDownList ddlFunction;
		protected System.Web.UI.WebControls.Label lblFunctionExplanations;
		protected System.Web.UI.WebControls.Table tableSummaryFunctions;
		protected System.Web.UI.WebControls.Panel panelSummaryFunctions;

		//Grouping
		protected System.Web.UI.WebControls.Label lblGrouping;
		protected System.Web.UI.WebControls.Image imgGroupBy;
		protected System.Web.UI.WebControls.Label lblGroupBy;
		/// <summary>
		/// Grouping is a single drop-down list.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList ddlGroupBy;
		protected System.Web.UI.WebControls.Label lblGroupByExplanations;
		protected System.Web.UI.WebControls.Table tableGrouping;
		protected System.Web.UI.WebControls.Panel panelGrouping;
		
		//Sorting 
		protected System.Web.UI.WebControls.Label lblSorting;		
		protected System.Web.UI.WebControls.Image imgSortingSortBy;
		protected System.Web.UI.WebControls.Label lblSortingSortBy;
		/// <summary>
		/// These are separate controls from ddlSortBy and ddlSortOrder on the list-control details
		/// step, and each pair holds its own values.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList ddlSortingSortBy;
		protected System.Web.UI.WebControls.Image imgSortingSortOrder;
		protected System.Web.UI.WebControls.Label lblSortingSortOrder;
		protected System.Web.UI.WebControls.DropDownList ddlSortingSortOrder;
		protected System.Web.UI.WebControls.Label lblSortingExplanations;
		protected System.Web.UI.WebControls.Table tableSorting;
		protected System.Web.UI.WebControls.Panel panelSorting;
		
		//List Control Details
		protected System.Web.UI.WebControls.Label lblListControlDetails;
		protected System.Web.UI.WebControls.Label lblListControlExplanations;
		protected System.Web.UI.WebControls.Image imgRowsToDisplay;
		protected System.Web.UI.WebControls.Label lblRowsToDisplay;
		/// <summary>
		/// The row count is entered as text, so a number has to be parsed from it before it can be
		/// checked against the 10-row default or the 20-row cap.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox txtRowsToDisplay;
		protected System.Web.UI.WebControls.Image imgFieldsToDisplay;
		protected System.Web.UI.WebControls.Label lblField1;
		/// <summary>
		/// Exactly five field slots, each a separate drop-down list, so the number of displayed
		/// fields is fixed by these declarations.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList ddlField1;
		protected System.Web.UI.WebControls.Label lblField2;
		protected System.Web.UI.WebControls.DropDownList ddlField2;
		protected System.Web.UI.WebControls.Label lblField3;
		protected System.Web.UI.WebControls.DropDownList ddlField3;
		protected System.Web.UI.WebControls.Label lblField4;
		protected System.Web.UI.WebControls.DropDownList ddlField4;
		protected System.Web.UI.WebControls.Label lblField5;
		protected System.Web.UI.WebControls.DropDownList ddlField5;
		protected System.Web.UI.WebControls.Image imgSortBy;
		protected System.Web.UI.WebControls.Label lblSortBy;
		protected System.Web.UI.WebControls.DropDownList ddlSortBy;
		protected System.Web.UI.WebControls.Image imgSortOrder;
		protected System.Web.UI.WebControls.Label lblSortOrder;
		protected System.Web.UI.WebControls.DropDownList ddlSortOrder;
		protected System.Web.UI.WebControls.Table tableListControlDetails;
		protected System.Web.UI.WebControls.Panel panelListControlDetails;
		
		//Activities  
		protected System.Web.UI.WebControls.Label lblActivitiesMetricDefinition;
		protected System.Web.UI.WebControls.Label lblActivitiesExplanations;
		protected System.Web.UI.WebControls.Label lblActivities;
		/// <summary>
		/// User, location and date range are drop-down lists and subject and priority are plain
		/// text boxes. Products, categories and resources each pair a TextBox with a Button.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList ddlActivities;
		protected System.Web.UI.WebControls.Label lblCompletionStatus;
		protected System.Web.UI.WebControls.DropDownList ddlCompletionStatus;
		protected System.Web.UI.WebControls.Label lblUser;
		protected System.Web.UI.WebControls.DropDownList ddlUser;
		protected System.Web.UI.WebControls.Label lblSubject;
		protected System.Web.UI.WebControls.TextBox txtSubject;
		protected System.Web.UI.WebControls.Label lblProducts;
		protected System.Web.UI.WebControls.TextBox txtProducts;
		protected System.Web.UI.WebControls.Button btnProducts;
		protected System.Web.UI.WebControls.Label lblCategories;
		protected System.Web.UI.WebControls.TextBox txtCategories;
		protected System.Web.UI.WebControls.Button btnCategories;
		protected System.Web.UI.WebControls.Label lblPriority;
		protected System.Web.UI.WebControls.TextBox txtPriority;
		protected System.Web.UI.WebControls.Label lblLocation;
		protected System.Web.UI.WebControls.DropDownList ddlLocation;
		protected System.Web.UI.WebControls.Label lblResources;
		protected System.Web.UI.WebControls.TextBox txtResources;
		protected System.Web.UI.WebControls.Button btnResources;
		protected System.Web.UI.WebControls.Label lblDateRange;
		protected System.Web.UI.WebControls.DropDownList ddlDateRange;
		protected System.Web.UI.WebControls.Table tableActivitiesDefinition;
		protected System.Web.UI.WebControls.Panel panelActivitiesDefinition;

		//Quota
		protected System.Web.UI.WebControls.Label lblQuotaMetricDefinition;
		protected System.Web.UI.WebControls.Label lblQuotaExplanations;
		protected System.Web.UI.WebControls.Label lblTeamTerritoryLeader;
		/// <summary>
		/// The quota step has just two choices: the team drop-down list and a date range.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList ddlTeam;
		protected System.Web.UI.WebControls.Label lblQuotaDateRange;
		protected System.Web.UI.WebControls.DropDownList ddlQuotaDateRange;
		protected System.Web.UI.WebControls.Table tableQuotaDefinition;
		protected System.Web.UI.WebControls.Panel panelQuotaDefinition;

		//Click-Through 
		protected System.Web.UI.WebControls.Label lblClickThrough;
		protected System.Web.UI.WebControls.Label lblClickThroughInstructions;
		protected System.Web.UI.WebControls.Image imgNoClickThrough;
		/// <summary>
		/// Five radio buttons, each with an image, choose between no click-through, an existing
		/// one, a list, a report or a dashboard.
		/// </summary>
		protected System.Web.UI.WebControls.RadioButton rbNoClickThrough;
		protected System.Web.UI.WebControls.Image imgUseExistingClickThrough;
		protected System.Web.UI.WebControls.RadioButton rbUseExistingClickThrough;
		protected System.Web.UI.WebControls.Image imgProduceList;
		protected System.Web.UI.WebControls.RadioButton rbProduceList;
		protected System.Web.UI.WebControls.Image imgRunReport;
		protected System.Web.UI.WebControls.RadioButton rbRunReport;
		protected System.Web.UI.WebControls.Image imgOpenDashboard;
		protected System.Web.UI.WebControls.RadioButton rbOpenDashboard;
		protected System.Web.UI.WebControls.Table tableClickThrough;
		protected System.Web.UI.WebControls.Panel panelClickThrough;

		//Dashboard Click-Through
		protected System.Web.UI.WebControls.Label lblDashboardClickThrough;
		protected System.Web.UI.WebControls.Label lblDashboardClickThroughInstructions;
		protected System.Web.UI.WebControls.Label lblClickThroughDashboardName;
		/// <summary>
		/// The dashboard click-through step needs only the target dashboard chosen from this list.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList ddlClickThroughDashboardName;
		protected System.Web.UI.WebControls.Table tableDashboardClickThrough;
		protected System.Web.UI.WebControls.Panel panelDashboardClickThrough;

		//Report Click-Through
		protected System.Web.UI.WebControls.Label lblReportClickThrough;
		protected System.Web.UI.WebControls.Label lblReportClickThroughInstructions1;
		protected System.Web.UI.WebControls.Label lblReportClickThroughInstructions2;
		protected System.Web.UI.WebControls.Label lblReportClickThroughInstructions3;
		protected System.Web.UI.WebControls.Label lblReportClickThroughInstructions4;
		protected System.Web.UI.WebControls.Label lblReportURL;
		/// <summary>
		/// The report target is typed as free text, with four instruction labels above it.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox txtReportURL;
		protected System.Web.UI.WebControls.Table tableReportClickThrough;
		protected System.Web.UI.WebControls.Panel panelReportClickThrough;

		//Indicator Metric Selection
		protected System.Web.UI.WebControls.Label lblIndicatorMetrics;
		protected System.Web.UI.WebControls.Label lblIndicatorMetricsExplanations;
		protected System.Web.UI.WebControls.Label lblMetricsSelected;
		/// <summary>
		/// The only ListBox in the wizard, showing the metrics chosen so far.
		/// </summary>
		protected System.Web.UI.WebControls.ListBox lbMetricsSelected;
		protected System.Web.UI.WebControls.Image imgFinished;
		/// <summary>
		/// Three radio buttons follow the list: finish, choose another metric, or remove one.
		/// </summary>
		protected System.Web.UI.WebControls.RadioButton rbFinished;
		protected System.Web.UI.WebControls.Image imgChooseAnother;
		protected System.Web.UI.WebControls.RadioButton rbChooseAnother;
		protected System.Web.UI.WebControls.Image imgRemove;
		protected System.Web.UI.WebControls.RadioButton rbRemove;
		protected System.Web.UI.WebControls.Table tableIndicatorMetricSelection;
		protected System.Web.UI.WebControls.Panel panelIndicatorMetricSelection;

		//Indicator Configured
		protected System.Web.UI.WebControls.Label lblIndicatorConfigured;
		protected System.Web.UI.WebControls.Label lblIndicatorConfiguredInstructions1;
		protected System.Web.UI.WebControls.Label lblIndicatorConfiguredInstructions2;
		protected System.Web.UI.WebControls.Image imgDone;
		/// <summary>
		/// Done and continue are the two exits from the configured step.
		/// </summary>
		protected System.Web.UI.WebControls.RadioButton rbDone;
		protected System.Web.UI.WebControls.Image imgContinue;
		protected System.Web.UI.WebControls.RadioButton rbContinue;
		protected System.Web.UI.WebControls.Table tableIndicatorConfigured;
		protected System.Web.UI.WebControls.Panel panelIndicatorConfigured;

		//Finish
		protected System.Web.UI.WebControls.TextBox txtFinish;
		/// <summary>
		/// The Finish panel holds only these two text boxes.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox txtFinalDesc;
		protected System.Web.UI.WebControls.Panel panelFinish;

		//Buttons 
		protected System.Web.UI.WebControls.Button btnBack;
		/// <summary>
		/// The four navigation buttons sit in their own table and panel, apart from every step
		/// panel.
		/// </summary>
		protected System.Web.UI.WebControls.Button btnNext;
		protected System.Web.UI.WebControls.Button btnFinish;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Table tableButtons;
		protected System.Web.UI.WebControls.Panel panelButtons;

		//Global Variable Declarations 
		protected System.Web.UI.HtmlControls.HtmlForm DashboardWizardForm;
		
		/// <summary>
		/// Instance fields like these belong to the page object created for each request, so they
		/// start empty every time and nothing in them survives a postback.
		/// </summary>
		private string LoginString;
		private AddressBookMaster abMaster;
		private User CurrentUser;
		private UdfAccess udfAccess;
		private UserAccess userAccess;
		private GroupAccess groupAccess;
		private TerritoryAccess tAccess;		//territories
		private QuotaAccess quotaAccess;
		private OptionAccess optionAccess;
		private DetailFieldAccess dfAccess;
		private AppointmentAccess appAccess;
		private SearchCatalogAccess ScAccess;
		private MaxDashboards DsbG;
		private string sDB;
		private string sUID;

		/// <summary>
		/// A plain int, so it reads 0 at the start of each request until something sets it.
		/// </summary>
		private int dashboardPageType;			//page origin switch for determining which new dashboard page (if any) to go back to 
		/// <summary>
		/// The wizard's state is kept in the session under "DashboardWizard." and the member's name, so
		/// each user's wizard has its own; an unset member reads as its type's default.
		/// </summary>
		private static T Stored<T>([CallerMemberName] string name = null)
		{
			// A missing session key reads as null and is turned into default(T). stateIndex then
			// reads 0 and the reference-typed members read null, so callers must allow for null
			// arrays and tables.
			object o = HttpContext.Current.Session["DashboardWizard." + name];
			// The cast unboxes or converts exactly to T, so an object of another type under the
			// same key, such as a long stored for stateIndex, throws InvalidCastException.
			return o == null ? default(T) : (T)o;
		}

		/// <summary>
		/// Storing null makes Stored later return default(T), just as for a key that was never set.
		/// </summary>
		private static void Store(object value, [CallerMemberName] string name = null)
		{
			// The key uses the same prefix and name as Stored, so a property's getter and setter
			// meet at one entry. Renaming a property changes its key and leaves any value stored
			// under the old name unread.
			HttpContext.Current.Session["DashboardWizard." + name] = value;
		}

		/// <summary>
		/// Session-backed members such as this one keep their values between postbacks without view
		/// state. Each user session holds its own value.
		/// </summary>
		private static object[] states { get { return Stored<object[]>(); } set { Store(value); } }			//remembers user selections until they are finalized 
		/// <summary>
		/// Though static, it reads and writes the current request's session, so each user has their
		/// own index. Outside a request, HttpContext.Current is null and any access fails.
		/// </summary>
		private static int stateIndex { get { return Stored<int>(); } set { Store(value); } }			//index of current indicator to edit 
		/// <summary>
		/// Like states and stateIndex, this is kept in the session, so it persists across the wizard's
		/// postbacks until Finish turns its entries into real indicators and controls.
		/// </summary>
		private static ArrayList metricsArray { get { return Stored<ArrayList>(); } set { Store(value); } }	//Keeps track of indicators and controls selected for a new dashboard, since Indicators 
		//and Controls are not created until later, Finish. This replaces Indicators and Controls objects 
		//placed in states[]
		private string indicatorOrder;			//used to keep track of indicator order within dashboard 

		/// <summary>
		/// Unlike the session-backed members, its value is gone at the end of each request.
		/// </summary>
		private string startPage;				//"Start" -> dashboard list; "Dashboard" -> view_edit_dashboard 

		/// <summary>
		/// Being kept in the session, the ID recorded by one Finish is still there on the next request.
		/// A second Finish carrying the same indicator ID can then be recognised.
		/// </summary>
		private static string lastIndicatorID { get { return Stored<string>(); } set { Store(value); } }	//used for detecting duplicate <Finish> clicks 

		//variables needed for Click-Through
		private static string dashboardToUse { get { return Stored<string>(); } set { Store(value); } }	
		/// <summary>
		/// A null result means no table is in this session yet. A new Hashtable has to be assigned
		/// through the setter before later requests can see it.
		/// </summary>
		private static Hashtable clickThruTable { get { return Stored<Hashtable>(); } set { Store(value); } }
		/// <summary>
		/// An instance field, so it starts false on each request.
		/// </summary>
		private bool modified;					//Used to indicate that this indicator has already been saved and either modified or has individual control information
		private bool newDashboard;
		/// <summary>
		/// An instance field like the access objects above, so it is not shared between requests.
		/// </summary>
		private StrResourceMgr m_StrMgr;		//string resource manager
	}
}
