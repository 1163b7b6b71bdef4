/*
 * Serves the dialog for editing one dashboard indicator. Page_Load reads the indicator ID from the
 * request and the working DashboardProperties from session. It then works out the indicator kind
 * (bar or pie chart, list control, or gauge) and loads only that kind's tabs, filling controls
 * from stored values on the first request and leaving posted values alone afterwards. Event
 * handlers reshape the controls on the server, and btnSwitchMetric's caption doubles as the flag
 * telling single search-catalog mode from multi-metric SQL mode. OK and Wizard validate with
 * CheckFields, then the Save methods write the controls back through the FieldModified overloads,
 * whose flags GetReturnValue turns into the string handed back to the opening window.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using Valraria.Administrator;
using Valraria.Dashboard;
using Valraria.Data;
using Valraria.Web;
using BrileDor;
using MaxField = Valraria.Dashboard.MaxField;


public partial class IndicatorProperties : Page, IRequiresSessionState
{
    /// <summary>
    /// Groups aggregate function names as string constants whose values are the upper-case words
    /// themselves.
    /// </summary>
    private struct FunctionType
    {
        public const string Average = "AVERAGE";
        public const string Minimum = "MINIMUM";
        public const string Maximum = "MAXIMUM";
        public const string Range = "RANGE";
        public const string RecordCount = "RECORD_COUNT";
        public const string Sum = "SUM";
    }

    /// <summary>
    /// Login string read from session in Page_Load and passed to every access object created from
    /// abMaster. Like every instance field here it lives for one request only, since ASP.NET builds
    /// a new page object for each request.
    /// </summary>
    private string LoginString;
    /// <summary>
    /// Address book master taken from session; it creates the search catalog, option, group, user,
    /// UDF and AB entry access objects used by the loaders and save methods.
    /// </summary>
    private AddressBookMaster abMaster;
    private SearchCatalogAccess ScAccess;
    private OptionAccess optionAccess;
    private GroupAccess groupAccess;
    private UserAccess userAccess;
    /// <summary>
    /// Turns UDF definition keys into the alternate IDs that LoadSearchFields uses as dropdown item
    /// values, which is also the form in which list control fields are saved.
    /// </summary>
    private UdfAccess udfAccess;
    /// <summary>
    /// The signed-in user; its rights and group list decide FULL, READ or NOAC in DetermineAccess
    /// and whether LoadFullAndReadAccess enables the controls.
    /// </summary>
    private User CurrentUser;
    /// <summary>
    /// Dashboard generator from session, returned by GetDashboardGenerator; every metric lookup,
    /// metric value read and metric deletion on this page goes through it together with
    /// dashboardPageType, sDB and sUID.
    /// </summary>
    private MaxDashboards DsbG;
    private string sDB;
    private string sUID;
    /// <summary>
    /// Parsed from the session's string value and passed as the first argument to every DsbG call.
    /// </summary>
    private int dashboardPageType;
    /// <summary>
    /// Key of the indicator being edited, taken from the request; empty when the request has none.
    /// Every GetKeyIndicatorByID lookup of the edited indicator uses it.
    /// </summary>
    private string indicatorID;
    /// <summary>
    /// Passed unchanged into the wizard URL; empty when the request has no order value.
    /// </summary>
    private string indicatorOrder;
    /// <summary>
    /// Set by any FieldModified overload whose old and new values differ and by SaveMetricsTab when
    /// the metric is swapped; SaveCurrentIndicator returns it, and OK marks the dashboard Modified
    /// only when it is true.
    /// </summary>
    private bool modified = false;
    /// <summary>
    /// Set only inside EnableControls, which runs through LoadFullAndReadAccess on the first load.
    /// On a postback it keeps the int default, and the Enable helpers compare it with READ_WRITE to
    /// decide whether anything may be switched on.
    /// </summary>
    private int readOnlyMode;
    /// <summary>
    /// True when the dashboard ID contains openedKINFile; EnableControls then keeps the Wizard
    /// button disabled even when editing is otherwise allowed.
    /// </summary>
    private bool isKINFile = false;
    /// <summary>
    /// True when DetermineAccess on the dashboard's owner and read access gives anything but FULL;
    /// it turns off editing in LoadFullAndReadAccess and keeps OK disabled in EnablebtnOk.
    /// </summary>
    private bool readOnlyDashboard = false;
    /// <summary>
    /// Resource manager read from session in OnInit. When the session lost it, the captions are not
    /// set and Page_Load is left to show the session expired panel.
    /// </summary>
    private StrResourceMgr m_StrMgr;

    /// <summary>
    /// Module argument passed with every resource key to m_StrMgr.GetString.
    /// </summary>
    private const int STRING_MODULE = -1;

    /// <summary>
    /// Height set on the style preview iframe and also passed to it in the query string by
    /// Loadiframe.
    /// </summary>
    private const string IFRAME_HEIGHT = "95";
    private const string CHART_IFRAME_HEIGHT = "88";

    /// <summary>
    /// Percentage width and pixel height for panelDetails on the first load; charts get both, list
    /// controls only the width, and gauges keep the sizes from the markup.
    /// </summary>
    private const int CHART_PANEL_DETAILS_WIDTH = 54;
    private const int CHART_PANEL_DETAILS_HEIGHT = 210;
    /// <summary>
    /// Pixel sizes written as style values on divIndicatorProperties on the first load of charts
    /// and list controls.
    /// </summary>
    private const string CHART_DIV_INDICATOR_PROPERTIES_HEIGHT = "440";
    private const string CHART_DIV_INDICATOR_PROPERTIES_WIDTH = "674";

    /// <summary>
    /// Swatch color that SelectMetricImageAndColor shows when the selected metric item carries no
    /// metricColor, including when nothing is selected.
    /// </summary>
    private const string INITIAL_SOLID_COLOR = "#C0C0C0";
    private const string INITIAL_BAR_WIDTH = "20";
    private const string INITIAL_BAR_SPACE = "20";
    private const string INITIAL_START_VALUE = "0";
    private const string INITIAL_END_VALUE = "50";
    private const string INITIAL_TICK_INTERVAL = "5";
    private const string INITIAL_TICK_INTERVAL_MINOR = "1";
    /// <summary>
    /// Decimals value filled in when the user switches the gauge type to numeric LED, replacing
    /// whatever the box held.
    /// </summary>
    private const string INITIAL_DECIMALS = "2";

    /// <summary>
    /// DEFAULT_UNIT_EQUIVALENT and DEFAULT_ALARM_LEVEL refill txtUnit and txtAlarmLevel when they
    /// arrive empty on a postback or a save, so the double.Parse calls that follow always get text.
    /// </summary>
    private const string DEFAULT_UNIT_EQUIVALENT = "1";
    private const string DEFAULT_ALARM_LEVEL = "0";
    private const string DEFAULT_START_VALUE = "0";
    /// <summary>
    /// Fallbacks that SetStartEndAndGridIntervalValues stores for a non-bar indicator when no
    /// metric value above zero is found.
    /// </summary>
    private const string DEFAULT_END_VALUE = "10";
    private const string DEFAULT_TICK_INTERVAL = "1";
    /// <summary>
    /// Image names put into a SQL metric's list item value when the stored indicator has none for
    /// it; bar charts get the bar image and every other type the pie image.
    /// </summary>
    private const string DEFAULT_BAR_CHART_IMAGE = "colorBar_1.jpg";
    private const string DEFAULT_PIE_CHART_IMAGE = "pie_BG1.jpg";
    /// <summary>
    /// Color put into a SQL metric's list item value when CompoundIndicatorValueColors has no
    /// non-empty entry at that metric's position.
    /// </summary>
    private const string DEFAULT_SOLID_COLOR = "#C0C0C0";
    private const string DEFAULT_CHART_START_VALUE = "0";
    /// <summary>
    /// Bar chart fallbacks: the end value for SetStartEndAndGridIntervalValues, and the major and
    /// minor gadget intervals used when those text boxes arrive empty or no metric value above zero
    /// is found.
    /// </summary>
    private const string DEFAULT_CHART_END_VALUE = "50";
    private const string DEFAULT_CHART_TICK_INTERVAL = "10";
    private const string DEFAULT_CHART_TICK_INTERVAL_MINOR = "5";
    /// <summary>
    /// Halved wherever it is used: 10 / 2 gives the five column slots (field, width, alignment) of
    /// the list settings group.
    /// </summary>
    private const int DEFAULT_NUMBER_OF_ROWS = 10;
    /// <summary>
    /// Row count saved for a list control when txtNumOfRows is empty, zero or negative.
    /// </summary>
    private const int DEFAULT_MAX_NUMBER_OF_ROWS = 20;
    private const short DEFAULT_COLUMN_ALIGNMENT = (short)EnhancedListView.ColumnAlignmentType.Center;

    /// <summary>
    /// Set by the int and string FieldModifiedRequirePostback overloads and by a metric swap in
    /// SaveMetricsTab; it makes GetReturnValue answer postback, which takes priority over DBRead.
    /// </summary>
    private bool postbackRequired = false;
    /// <summary>
    /// Set by the FieldModifiedRequireDBRead overloads; GetReturnValue answers DBRead when it is
    /// set and postbackRequired is not.
    /// </summary>
    private bool DBReadRequired = false;

    /// <summary>
    /// Option list IDs passed to optionAccess.ReadList; the first list fills ddlFullAccess and the
    /// second ddlReadAccess.
    /// </summary>
    private const int OPTIONLIST_OWNER = 82001;
    private const int OPTIONLIST_READACCESS = 82054;
    /// <summary>
    /// Values of MetricProperties.Activities that LoadActivitiesFields switches on; any other value
    /// adds no activity fields.
    /// </summary>
    private const string APPOINTMENTS = "appointments";
    private const string TASKS = "tasks";
    private const string APPOINTMENTS_AND_TASKS = "appointmentsandtasks";

    private static DashboardProperties originalDashboardProp;

    /// <summary>
    /// The message to display if the session times out.
    /// </summary>
    protected string interfaceStringSessionTimeout = "";

    /// <summary>
    /// Sets every label, checkbox and button caption from the resource manager and registers the
    /// client string table. OnInit calls it only when m_StrMgr exists. Several captions set here,
    /// btnSwitchMetric's above all, are later compared with fresh GetString results, so their
    /// resource keys must stay the same in both places.
    /// </summary>
    private void SetInterfaceStrings()
    {
        pageTitle.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES");
        // Only this caption is HTML-decoded, so character entities in its resource text show as
        // the characters themselves.
        btnSubTabDetails.Text = Server.HtmlDecode(m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_DETAILS"));
        lblName.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_NAME");
        lblDescription.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_DESCRIPTION");
        lblFullAccess.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_DASHBOARD_FULL_ACCESS");
        lblReadAccess.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_DASHBOARD_READ_ACCESS");
        lblType.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_CHART_TYPE");
        btnSubTabIndicatorType.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_INDICATOR_TYPE_TAB");
        lblTypeAndScaling.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_TYPE_AND_SCALING");
        lblIndicatorType.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_INDICATOR_TYPE");
        lblUnit.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_UNIT_EQUIVALENT");        
        lblSelectStyle.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_SELECT_STYLE");
        btnSubTabAlarmSettings.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_ALARM_SETTINGS");
        lblAlarmLevel.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_ALARM_LEVEL");
        chkEnabled.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_ENABLED");
        lblNotificationType.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_NOTIFICATION_TYPE");
        btnSubTabColorSettings.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_COLOR_SETTINGS");
        lblColor.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_COLOR_TITLE");
        lblApplyToAll.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_APPLY_ALL");
        lblTextColor.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_TEXT_COLOR");
        lblNeedleColor.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_NEEDLE_COLOR");
        lblAlarmColor.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_ALARM_COLOR");
        btnSubTabGaugeSettings.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_GAUGE_SETTINGS");
        lblCurrency.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_CURRENCY");
        chkCurrency.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_DISPLAY_CURRENCY");
        lblRange.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_RANGE");
        lblTickInterval.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_TICK_INTERVAL");
        chkDisplayScale.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_DISPLAY_SCALE");
        lblProperties.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_PROPERTIES");
        chkDisplayCurrency.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_DISPLAY_CURRENCY");
        lblDecimals.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_DECIMALS");
        lblTextSize.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_TEXT_SIZE");
        lblListSettings.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_SETTINGS");
        lblNumOfRows.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_NUMBER_OF_ROWS");
        lblField1.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_FIELD1");
        lblWidth1.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_COLUMN_SETTINGS_WIDTH");
        lblAlignment1.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_COLUMN_SETTINGS_ALIGN");
        lblField2.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_FIELD2");
        lblWidth2.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_COLUMN_SETTINGS_WIDTH");
        lblAlignment2.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_COLUMN_SETTINGS_ALIGN");
        lblField3.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_FIELD3");
        lblWidth3.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_COLUMN_SETTINGS_WIDTH");
        lblAlignment3.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_COLUMN_SETTINGS_ALIGN");
        lblField4.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_FIELD4");
        lblWidth4.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_COLUMN_SETTINGS_WIDTH");
        lblAlignment4.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_COLUMN_SETTINGS_ALIGN");
        lblField5.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_FIELD5");
        lblWidth5.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_COLUMN_SETTINGS_WIDTH");
        lblAlignment5.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_COLUMN_SETTINGS_ALIGN");
        lblSortBy.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_SORT_BY");
        lblSortOrder.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_SORT_ORDER");
        btnSubTabMetrics.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_METRICS");
        rbUseSQL.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_USE_SQL_METRIC");
        rbUseSearchCatalog.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_USE_SEARCH_CATALOG");
        // Starts the button with the USE_SQL caption. The metric code reads this caption back as
        // its mode flag: USE_SQL means a search catalog metric is in use, USE_SEARCH means SQL
        // metrics are in use.
        btnSwitchMetric.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_USE_SQL");
        lblAvailableMetrics.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_AVAILABLE_METRICS");
        lblSelectedMetrics.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_SELECTED_METRICS");
        // The arrows are added outside the resource text, so the localized strings stay free of
        // them and the four move buttons show their direction in every language.
        btnAdd.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_ADD") + " >";
        btnAddAll.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_ADD_ALL") + " >>";
        btnRemove.Text = "< " + m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_REMOVE");
        btnRemoveAll.Text = "<< " + m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_REMOVE_ALL");
        btnUp.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_UP");
        btnDown.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_DOWN");
        lblStyleForSelectedMetric.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_STYLE_FOR_SELECTED_METRICS");
        lblSolidColor.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_SOLID_COLOR");
        chkGradient.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_GRADIENT");
        btnSubTabSettings.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_SETTINGS");
        lblSettings.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_COLOR_FONT_LAYOUT");
        lblChartBgColor.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_CHART_BACKGROUND_COLOR");
        chkDisplayGrid.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_DISPLAY_GRID");
        lblTitleSettings.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_TITLE_SETTINGS");
        lblTitleColor.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_COLOR");
        lblTitleFontSize.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_FONT_SIZE");
        lblTitlePixels.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_PIXELS");
        lblTextStyle.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_TEXT_STYLE");
        chkBold.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_BOLD");
        lblLegendSettings.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_LEGEND_SETTINGS");
        lblLegendColor.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_COLOR");
        lblLegendFontSize.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_FONT_SIZE");
        lblLegendPixels.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_PIXELS");
        lblPosition.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_POSITION");
        chkShowPercentage.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_SHOW_PERCENTAGE");
        chkDisplayLegend.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_DISPLAY_LEGEND");
        chkChartDisplayCurrency.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_DISPLAY_CURRENCY");
        lblOtherSettings.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_OTHER_SETTINGS");
        chkShowSpace.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_SHOW_SPACE");
        chkDisplayHorizontally.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_DISPLAY_HORIZONTALLY");
        chk3DBar.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_3D");
        chk3DPie.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_3D");
        lblGadgetSettings.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_GADGET_SETTINGS");
        lblGadgetMajorInterval.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_MAJOR_INTERVAL");
        lblGadgetMinorInterval.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_MINOR_INTERVAL");
        btnSubTabDisplaySettings.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_DISPLAY_SETTINGS");
        lblChartSettings.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_CHART_SETTINGS");
        lblBackgroundColor.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_BACKGROUND_COLOR");
        chkDisplayBorder.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_DISPLAY_BORDER");
        lblBorderColor.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_BORDER_COLOR");
        lblTitleSettings1.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_TITLE_SETTINGS");
        lblTitleTextColor.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_TEXT_COLOR");
        lblTitleFontSize1.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_FONT_SIZE");
        lblTitleFontPixels1.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_PIXELS");
        lblTitleTextStyle.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_TEXT_STYLE");
        chkTitleTextBold.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_BOLD");
        lblRowSettings.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_ROW_SETTINGS");
        lblRowTextColor.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_TEXT_COLOR");
        lblRowFontSize.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_FONT_SIZE");
        lblRowFontPixels.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_PIXELS");
        lblRowTextStyle.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_TEXT_STYLE");
        chkRowTextBold.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_BOLD");
        lblRowBgColor.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_BACKGROUND_COLOR");
        chkApplyBgColorAltRows.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_APPLY_BG_COLOR_ALT_ROWS");
        lblColumnHeaderSettings.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_COLUMN_HEADER_SETTINGS");
        lblColumnHeaderTextColor.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_TEXT_COLOR");
        lblColumnHeaderFontSize.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_FONT_SIZE");
        lblColumnHeaderFontPixels.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_PIXELS");
        lblColumnHeaderTextStyle.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_TEXT_STYLE");
        chkColumnHeaderTextBold.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_BOLD");
        lblColumnHeaderBgColor.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_BACKGROUND_COLOR");
        btnWizard.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_DIALOG_WIZARD");
        btnOk.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_DIALOG_OK");
        btnCancel.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_DIALOG_CANCEL");

        // Each row pairs a client-side name with a resource key; JSStringBuilder turns the table
        // into script text, looking the messages up in m_StrMgr.
        string[,] strings =
        {
            { "JJS_MsgConfirmMetricChange", "MSG_METRIC_SETTINGS_WARNING" }
        };

        JSStringBuilder JSString = new JSStringBuilder(strings);
        // Registered under a fixed type and key, so ClientScriptManager ignores any second
        // registration with the same pair in one request.
        Page.ClientScript.RegisterClientScriptBlock(GetType(), "__DASHBOARD_JSSTRING_SCRIPT__", JSString.GetGeneratedString(m_StrMgr, true));
    }

    /// <summary>
    /// Shared click handler for the eight sub-tab buttons. Every tab div is reset to the plain
    /// class first so only one ends up highlighted, then the sender is matched by ClientID to pick
    /// the MultiView index. Indexes 0 to 7 follow the order of the buttons tested below; a sender
    /// matching none leaves every tab plain and the view unchanged.
    /// </summary>
    protected void SwitchSubTab(object sender, EventArgs e)
    {
        divSubTabDetails.Attributes["class"] = "mwintb";
        divSubTabIndicatorType.Attributes["class"] = "mwintb";
        divSubTabAlarmSettings.Attributes["class"] = "mwintb";
        divSubTabColorSettings.Attributes["class"] = "mwintb";
        divSubTabGaugeSettings.Attributes["class"] = "mwintb";
        divSubTabMetrics.Attributes["class"] = "mwintb";
        divSubTabSettings.Attributes["class"] = "mwintb";
        divSubTabDisplaySettings.Attributes["class"] = "mwintb";

        // The cast throws an InvalidCastException if this handler is ever wired to something other
        // than a Button.
        Button btn = (Button)sender;

        if (btn.ClientID == btnSubTabDetails.ClientID)
        {
            SubTabMultiView.ActiveViewIndex = 0;
            divSubTabDetails.Attributes["class"] = "mwintb_selected";
        }
        else if (btn.ClientID == btnSubTabIndicatorType.ClientID)
        {
            SubTabMultiView.ActiveViewIndex = 1;
            divSubTabIndicatorType.Attributes["class"] = "mwintb_selected";
        }
        else if (btn.ClientID == btnSubTabAlarmSettings.ClientID)
        {
            SubTabMultiView.ActiveViewIndex = 2;
            divSubTabAlarmSettings.Attributes["class"] = "mwintb_selected";
        }
        else if (btn.ClientID == btnSubTabColorSettings.ClientID)
        {
            SubTabMultiView.ActiveViewIndex = 3;
            divSubTabColorSettings.Attributes["class"] = "mwintb_selected";
        }
        else if (btn.ClientID == btnSubTabGaugeSettings.ClientID)
        {
            SubTabMultiView.ActiveViewIndex = 4;
            divSubTabGaugeSettings.Attributes["class"] = "mwintb_selected";
        }
        else if (btn.ClientID == btnSubTabMetrics.ClientID)
        {
            SubTabMultiView.ActiveViewIndex = 5;
            divSubTabMetrics.Attributes["class"] = "mwintb_selected";
        }
        else if (btn.ClientID == btnSubTabSettings.ClientID)
        {
            SubTabMultiView.ActiveViewIndex = 6;
            divSubTabSettings.Attributes["class"] = "mwintb_selected";
        }
        else if (btn.ClientID == btnSubTabDisplaySettings.ClientID)
        {
            SubTabMultiView.ActiveViewIndex = 7;
            divSubTabDisplaySettings.Attributes["class"] = "mwintb_selected";
        }
    }

    /// <summary>
    /// This function is the indicatorproperties.aspx page load. 
    /// It is responsible for setting the page settings based on the user clicking on a dashboard to setup.
    /// There are several tabs which have different settings. The settings are initialized based on the different tabs.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // If session timed out, error message will be shown and return directly.
        if (Session.IsNewSession == true || Session["loginString"] == null || Session["maxAb"] == null)
        {
            // Hiding the update panel and returning skips every loader below, all of which read
            // session values that are gone after a timeout.
            panelSessionExpired.Visible = true;
            IndicatorPropertiesUpdatePanel.Visible = false;
            return;
        }

        try // Get indicatorOrder number.
        {
            // Request returns null for a missing key, so ToString throws and the catch leaves an
            // empty string.
            indicatorOrder = Request["order"].ToString();
        }
        catch
        {
            indicatorOrder = "";
        }

        try // Get indicatorID.
        {
            indicatorID = Request["indicatorID"].ToString();
        }
        catch
        {
            indicatorID = "";
        }
        // Let the description text box scroll its content.
        txtDescription.Attributes.Add("style", "overflow:auto");

        // Access objects are rebuilt on every request from the session login, because page fields
        // do not survive between requests; the loaders, event handlers and save methods all use
        // them.
        LoginString = SessionManagement.GetLoginString(this);
        abMaster = SessionManagement.GetABMaster(this);
        ScAccess = abMaster.CreateSearchCatalogAccess(LoginString);
        optionAccess = abMaster.CreateOptionAccess(LoginString);
        groupAccess = abMaster.CreateGroupAccess(LoginString);
        userAccess = abMaster.CreateUserAccess(LoginString);
        udfAccess = abMaster.CreateUdfAccess(LoginString);
        CurrentUser = SessionManagement.GetCurrentUser(this);
        // GetDashboardGenerator returns the generator stored in session, or null when the session
        // has none.
        DsbG = GetDashboardGenerator();
        sDB = abMaster.GetCurrentSqlDatabaseName();
        sUID = CurrentUser.UserId.ToString();

        // The page type is kept in session as an object and parsed through its string form;
        // short.Parse throws on text that is not a number.
        dashboardPageType = short.Parse(Session["dashboardPageType"].ToString());
        DashboardProperties dashboardProperties = (DashboardProperties)Session["dashboardProperties"];
        // The dialog title gets the stored indicator title appended after a dash, for example
        // "Indicator Properties - Sales".
        KeyIndicatorProperties currentIndicatorProp = dashboardProperties.GetKeyIndicatorByID(indicatorID);
        pageTitle.Text += " - " + currentIndicatorProp.IndicatorTitle;

        // Check if the dashboard is read-only.
        string dashboardAccess = DetermineAccess(dashboardProperties.Owner, dashboardProperties.ReadAccess);
        // A dashboard whose ID contains openedKINFile keeps the Wizard button disabled via
        // EnableControls.
        isKINFile = dashboardProperties.Dashboard_ID.Contains("openedKINFile");
        // Only FULL access allows editing; READ and NOAC both make the whole dialog read-only
        // through readOnlyDashboard.
        if (dashboardAccess != "FULL")
        {
            readOnlyDashboard = true;
        }

        if (!IsPostBack)
        {
            // Snapshot taken once, before any edit, through the DashboardProperties copy
            // constructor; btnCancel_OnClick writes it back as the working dashboard.
            Session["originalDashboardProperties"] = new DashboardProperties(dashboardProperties);
        }

        int indicatorType;
        // On a postback the kind is inferred from which dropdown the first load filled:
        // ddlIndicatorType exists only for gauges and ddlType only for charts, so both empty means
        // a list control. Example: a pie chart posts ddlType as the PIE_CHART number with an empty
        // ddlIndicatorType, so the third branch parses ddlType. On the first load the stored
        // IndicatorDisplayType is used instead.
        if (IsPostBack)
        {
            if (String.IsNullOrEmpty(ddlIndicatorType.SelectedValue) && String.IsNullOrEmpty(ddlType.SelectedValue))
            {
                indicatorType = (int)MaxDashboards.INDICATORTYPE.CONTROL_LIST;
            }
            else if (!String.IsNullOrEmpty(ddlIndicatorType.SelectedValue))
            {
                indicatorType = Int32.Parse(ddlIndicatorType.SelectedValue);
            }
            else
            {
                indicatorType = Int32.Parse(ddlType.SelectedValue);
            }
        }
        else
        {
            indicatorType = currentIndicatorProp.IndicatorDisplayType;
        }

        // Indicator type is chart type.
        // bar chart and pie chart
        if (indicatorType == (int)MaxDashboards.INDICATORTYPE.BAR_CHART || indicatorType == (int)MaxDashboards.INDICATORTYPE.PIE_CHART)
        {
            // Order matters here: LoadDetailsTab fills ddlType, which the chart LoadMetricsTab
            // reads on postbacks and LoadSettingsTab reads to tell bar from pie.
            LoadDetailsTab(currentIndicatorProp);
            LoadMetricsTab(currentIndicatorProp);
            LoadSettingsTab(currentIndicatorProp);

            // Charts keep only the Details, Metrics and Settings tabs; the gauge and list tabs are
            // hidden.
            divSubTabIndicatorType.Visible = false;
            divSubTabAlarmSettings.Visible = false;
            divSubTabColorSettings.Visible = false;
            divSubTabGaugeSettings.Visible = false;
            divSubTabDisplaySettings.Visible = false;
        }
            // Indicator type is list control type.
        else if (indicatorType == (int)MaxDashboards.INDICATORTYPE.CONTROL_LIST)
        {
            LoadDetailsTab(currentIndicatorProp);
            // List controls use the single-metric LoadMetricsTab, which fills ddlSearchMetrics;
            // LoadGaugeSettingsTab reads that dropdown's selected value to list the fields, so
            // this call has to come first.
            LoadMetricsTab(dashboardProperties);
            LoadGaugeSettingsTab(currentIndicatorProp);
            LoadDisplaySettingsTab(currentIndicatorProp);

            divSubTabIndicatorType.Visible = false;
            divSubTabAlarmSettings.Visible = false;
            divSubTabColorSettings.Visible = false;
            divSubTabSettings.Visible = false;
        }
            // Indicator type is gauge type.
        else
        {
            // LoadIndicatorTypeTab fills ddlIndicatorType before LoadGaugeSettingsTab reads it to
            // decide whether the display scale checkbox stays enabled.
            LoadDetailsTab(currentIndicatorProp);
            LoadIndicatorTypeTab(currentIndicatorProp);
            LoadAlarmSettingsTab(currentIndicatorProp);
            LoadColorSettingsTab(currentIndicatorProp);
            LoadGaugeSettingsTab(currentIndicatorProp);
            LoadMetricsTab(dashboardProperties);

            divSubTabSettings.Visible = false;
            divSubTabDisplaySettings.Visible = false;
        }
    }

    /// <summary>
    /// Wires the Wizard, OK and Cancel handlers on every request so they fire on postbacks, after
    /// setting the captions from the session's resource manager.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        // The resource manager comes from the session before the session check in Page_Load. A
        // missing entry skips the strings, so Page_Load can show the expired panel.
        m_StrMgr = (StrResourceMgr)Session["stringResourceMgr"];
        if (m_StrMgr != null)
        {
            // The protected field is reachable from the page markup, which derives from this
            // class.
            interfaceStringSessionTimeout = m_StrMgr.GetString(STRING_MODULE, "MSG_SESSION_TIME_OUT");
            SetInterfaceStrings();
        }

        // Register events.
        btnWizard.Click += new System.EventHandler(btnWizard_OnClick);
        btnOk.Click += new System.EventHandler(btnOk_OnClick);
        btnCancel.Click += new System.EventHandler(btnCancel_OnClick);

        // Catch custom session exception and display proper message
        try
        {
            // A SessionExpireException raised during base initialization only reveals the expired
            // panel; Page_Load then repeats its own session test and stops there.
            base.OnInit(e);
        }
        catch (SessionExpireException)
        {
            panelSessionExpired.Visible = true;
        }

    }

    #region Details tab

    /// <summary>
    /// On the first load copies name and description into the controls, sizes the panels by kind,
    /// fills the access dropdowns, and for charts fills the bar/pie list. On postbacks it only
    /// keeps ddlReadAccess in step with ddlFullAccess.
    /// </summary>
    private void LoadDetailsTab(KeyIndicatorProperties currentIndicatorProp)
    {
        if (!IsPostBack)
        {
            txtName.Text = currentIndicatorProp.IndicatorTitle;
            txtDescription.Text = currentIndicatorProp.IndicatorDescription;

            // Indicator is a chart.
            if (currentIndicatorProp.IndicatorDisplayType == (int)MaxDashboards.INDICATORTYPE.BAR_CHART || currentIndicatorProp.IndicatorDisplayType == (int)MaxDashboards.INDICATORTYPE.PIE_CHART)
            {
                // Charts get the wider details panel, a fixed panel height and the larger dialog
                // area that holds the chart settings.
                panelDetails.Width = Unit.Percentage(CHART_PANEL_DETAILS_WIDTH);
                panelDetails.Height = Unit.Pixel(CHART_PANEL_DETAILS_HEIGHT);
                divIndicatorProperties.Style.Add(HtmlTextWriterStyle.Height, CHART_DIV_INDICATOR_PROPERTIES_HEIGHT);
                divIndicatorProperties.Style.Add(HtmlTextWriterStyle.Width, CHART_DIV_INDICATOR_PROPERTIES_WIDTH);

                // Runs for every kind; EnableControls is called inside it, so this is where
                // readOnlyMode is set for the request.
                LoadFullAndReadAccess(currentIndicatorProp.Owner, currentIndicatorProp.ReadAccess);

                rowType.Visible = true;
                // Only charts offer the bar/pie choice here; gauges choose their type on the
                // Indicator Type tab.
                LoadTypeDropDownList(currentIndicatorProp.IndicatorDisplayType.ToString());
            }
                // Indicator is a list control, show default dashboard properties.
            else if (currentIndicatorProp.IndicatorDisplayType == (int)MaxDashboards.INDICATORTYPE.CONTROL_LIST)
            {
                panelDetails.Width = Unit.Percentage(CHART_PANEL_DETAILS_WIDTH);
                divIndicatorProperties.Style.Add(HtmlTextWriterStyle.Height, CHART_DIV_INDICATOR_PROPERTIES_HEIGHT);
                divIndicatorProperties.Style.Add(HtmlTextWriterStyle.Width, CHART_DIV_INDICATOR_PROPERTIES_WIDTH);

                LoadFullAndReadAccess(currentIndicatorProp.Owner, currentIndicatorProp.ReadAccess);
            }
                // Indicator is a gauge.
            else
            {
                LoadFullAndReadAccess(currentIndicatorProp.Owner, currentIndicatorProp.ReadAccess);
            }
        }
        else
        {// JavaScript will not always work ( especially when user uses tab indexes ), 
            // so fill empty fields with defaults
            if (String.IsNullOrEmpty(ddlFullAccess.SelectedValue)) {
                // With no owner chosen, read access cannot be set: it is put back on its first
                // item and locked. Example: clearing Full Access and posting leaves ddlReadAccess
                // at index 0 and disabled; choosing an owner again unlocks it.
                ddlReadAccess.Enabled = false;
                ddlReadAccess.SelectedIndex = 0;
            }
            else
            {
                ddlReadAccess.Enabled = true;
            }
        }
    }

    /// <summary>
    /// Resolves the owner and read-access keys to display names, fills both dropdowns and decides
    /// whether the user may edit. A key matching a user shows the user's display name; otherwise
    /// the group name in square brackets, so a group named Sales shows as [Sales]; a lookup that
    /// throws shows the localized removed text. Empty keys leave the name empty, so nothing extra
    /// is preselected.
    /// </summary>
    private void LoadFullAndReadAccess(string owner, string readAccess)
    {
        string ownerName = "";
        User user;
        string readAccessName = "";

        OptionList optionLists = optionAccess.ReadList(OPTIONLIST_OWNER, "", "", 0, true);
        OptionList optionListsReadAccess = optionAccess.ReadList(OPTIONLIST_READACCESS, "", "", 0, true);

        // Owner
        if (!String.IsNullOrEmpty(owner))
        {
            try
            {
                user = MaxData.GetUserByID(userAccess, owner);

                if (user != null)
                {
                    ownerName = user.DisplayName;
                }
                else
                {
                    ownerName = MaxData.GetGroupDisplayNameByID(this, groupAccess, owner);
                    // append square brackets if it's a group
                    if (ownerName != "")
                    {
                        ownerName= "[" + ownerName + "]";
                    }
                }
            }
            catch (Exception ex)
            {
                ownerName = m_StrMgr.GetString(STRING_MODULE, "GEN_REMOVED");
            }
        }

        // Read access
        if (!String.IsNullOrEmpty(readAccess))
        {
            try
            {
                user = MaxData.GetUserByID(userAccess, readAccess);

                if (user != null)
                {
                    readAccessName = user.DisplayName;

                }
                else
                {
                    readAccessName = MaxData.GetGroupDisplayNameByID(this, groupAccess, readAccess);
                    // append square brackets if it's a group
                    if (readAccessName != "") 
                    {
                        readAccessName= "[" + readAccessName + "]";
                    }
                }
            }
            catch (Exception ex)
            {
                readAccessName = m_StrMgr.GetString(STRING_MODULE, "GEN_REMOVED");
            }
        }

        optionLists = optionAccess.ReadList(OPTIONLIST_OWNER, "", "", 0, true);
        optionListsReadAccess = optionAccess.ReadList(OPTIONLIST_READACCESS, "", "", 0, true);

        // FillDropDownList selects by display text, so the names built above must match the option
        // lists' item texts exactly, brackets included.
        FillDropDownList(optionLists, ddlFullAccess, ownerName);
        FillDropDownList(optionListsReadAccess, ddlReadAccess, readAccessName);

        // The user's own ID plus each group's Key form the set the owner key is checked against.
        ArrayList currentUserGroups = new ArrayList();
        currentUserGroups.Add(CurrentUser.UserId.Value);
        GroupList groupList = userAccess.ReadGroupList(CurrentUser);
        foreach (Group group in groupList)
        {
            currentUserGroups.Add(group.Key);
        }

        // Editing is allowed when the user may modify others' private entries, owns the indicator
        // directly or through a group, or the indicator has no owner; even then the
        // DashboardModify right and a writable dashboard are both required.
        if (CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value || currentUserGroups.Contains(owner) || owner == "")
        {
            EnableControls(CurrentUser.Rights.DashboardModify.Value && !readOnlyDashboard);
        }
        else
        {
            EnableControls(false);
        }
        // readOnlyMode, just set by EnableControls, is passed to the client function both as the
        // Full Access onchange handler and as a script block that runs when the page loads.
        string readOnlyModeInScript = "controlReadAccess(" + Convert.ToString(readOnlyMode) + ");";
        ddlFullAccess.Attributes.Add("onchange", readOnlyModeInScript);
        this.Controls.Add(new LiteralControl(SessionManagement.ScriptEnclose(readOnlyModeInScript)));
    }

    /// <summary>
    /// Binds the option list, then selects the item whose text equals textValue. A name that is not
    /// listed but not blank, such as the removed text, is appended with value * and selected so the
    /// current holder still shows. A blank name leaves the default selection.
    /// </summary>
    private void FillDropDownList(OptionList optList, DropDownList dropDownList, string textValue)
    {
        MaxData.BindOptionList(dropDownList, optList);
        ListItem item = dropDownList.Items.FindByText(textValue);
        if (item != null)
        {
            dropDownList.SelectedIndex = dropDownList.Items.IndexOf(item);
        }
        else if (textValue.Trim() != "")
        {
            dropDownList.Items.Add(new ListItem(textValue, "*"));
            item = dropDownList.Items.FindByText(textValue);
            dropDownList.SelectedIndex = dropDownList.Items.IndexOf(item);
        }
    }

    /// <summary>
    /// Sets readOnlyMode and toggles every editable control on all tabs at once, hidden tabs
    /// included. Wizard also needs a dashboard that is not a KIN file. The later Enable helpers
    /// read readOnlyMode rather than these Enabled values, so the two must agree.
    /// </summary>
    private void EnableControls(Boolean enable)
    {
        readOnlyMode = (enable == true ? (int)DashboardConstants.READONLY_MODE.READ_WRITE : (int)DashboardConstants.READONLY_MODE.INDICATOR);

        // Details tab
        txtName.Enabled = enable;
        txtDescription.Enabled = enable;
        ddlFullAccess.Enabled = enable;
        ddlReadAccess.Enabled = enable;
        ddlType.Enabled = enable;

        // Indicator type tab
        ddlIndicatorType.Enabled = enable;
        txtUnit.Enabled = enable;
        iframeStyle.Visible = enable;

        // Alarm settings tab
        txtAlarmLevel.Enabled = enable;
        chkEnabled.Enabled = enable;

        // Color settings tab
        btnTextColorPicker.Enabled = enable;
        chkTextColorApplyToAll.Enabled = enable;
        btnNeedleColorPicker.Enabled = enable;
        chkNeedleColorApplyToAll.Enabled = enable;
        btnAlarmColorPicker.Enabled = enable;
        chkAlarmColorApplyToAll.Enabled = enable;

        // Gauge settings tab.
        chkCurrency.Enabled = enable;
        txtTickInterval.Enabled = enable;
        chkDisplayScale.Enabled = enable;

        // Gauge settings tab, properties group.
        chkDisplayCurrency.Enabled = enable;
        txtDecimals.Enabled = enable;
        ddlTextSize.Enabled = enable;

        // Gauge settings tab, list settings group.
        txtNumOfRows.Enabled = enable;
        ddlField1.Enabled = enable;
        ddlField2.Enabled = enable;
        ddlField3.Enabled = enable;
        ddlField4.Enabled = enable;
        ddlField5.Enabled = enable;
        ddlSortBy.Enabled = enable;
        ddlSortOrder.Enabled = enable;

        // Metrics tab
        rbUseSQL.Enabled = enable;
        ddlSQLMetrics.Enabled = enable;
        rbUseSearchCatalog.Enabled = enable;
        ddlSearchMetrics.Enabled = enable;
        btnSwitchMetric.Enabled = enable;
        AvailableList.Enabled = enable;
        SelectedList.Enabled = enable;
        btnAdd.Enabled = enable;
        btnAddAll.Enabled = enable;
        btnRemove.Enabled = enable;
        btnRemoveAll.Enabled = enable;
        btnUp.Enabled = enable;
        btnDown.Enabled = enable;
        btnSolidColorPicker.Enabled = enable;
        chkGradient.Enabled = enable;

        // Settings tab
        btnChartBgColorPicker.Enabled = enable;
        chkDisplayGrid.Enabled = enable;
        btnTitleColorPicker.Enabled = enable;
        txtTitleFontSize.Enabled = enable;
        chkBold.Enabled = enable;
        btnLegendColorPicker.Enabled = enable;
        txtLegendFontSize.Enabled = enable;
        ddlPosition.Enabled = enable;
        chkShowPercentage.Enabled = enable;
        chkDisplayLegend.Enabled = enable;
        chkChartDisplayCurrency.Enabled = enable;
        chkDisplayHorizontally.Enabled = enable;
        chk3DBar.Enabled = enable;
        chk3DPie.Enabled = enable;
        chkShowSpace.Enabled = enable;
        txtGadgetMajorInterval.Enabled = enable;
        txtGadgetMinorInterval.Enabled = enable;

        // Display settings tab
        btnBackgroundColor.Enabled = enable;
        chkDisplayBorder.Enabled = enable;
        btnBorderColor.Enabled = enable;
        btnTitleTextColor.Enabled = enable;
        txtTitleFontSize1.Enabled = enable;
        chkTitleTextBold.Enabled = enable;
        btnRowTextColor.Enabled = enable;
        txtRowFontSize.Enabled = enable;
        chkRowTextBold.Enabled = enable;
        btnRowBgColor.Enabled = enable;
        chkApplyBgColorAltRows.Enabled = enable;
        btnColumnHeaderTextColor.Enabled = enable;
        txtColumnHeaderFontSize.Enabled = enable;
        chkColumnHeaderTextBold.Enabled = enable;
        btnColumnHeaderBgColor.Enabled = enable;

        // OK button.
        btnWizard.Enabled = (enable && isKINFile == false);
        btnOk.Enabled = enable;
    }

    /// <summary>
    /// Rebuilds ddlType with bar and pie items whose values are the INDICATORTYPE numbers as text,
    /// and marks the one equal to indicatorType. A value matching neither marks nothing, and the
    /// dropdown then shows its first item, bar.
    /// </summary>
    private void LoadTypeDropDownList(string indicatorType)
    {
        ddlType.Items.Clear();
        ddlType.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_TYPE_BAR_CHART"), ((int)MaxDashboards.INDICATORTYPE.BAR_CHART).ToString()));
        ddlType.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_TYPE_PIE_CHART"), ((int)MaxDashboards.INDICATORTYPE.PIE_CHART).ToString()));

        foreach (ListItem item in ddlType.Items)
        {
            if (item.Value == indicatorType)
            {
                item.Selected = true;
            }
        }
    }

    #endregion

    #region Indicator Type tab

    /// <summary>
    /// First load: fills the gauge type list, limits txtUnit to decimal input and copies the
    /// scaling unit and background image name. Postback: refills an empty unit with 1 and takes the
    /// preview type from the posted dropdown. Either way the preview iframe is pointed at the
    /// current type with the image name kept in hidStyleImgFilename.
    /// </summary>
    private void LoadIndicatorTypeTab(KeyIndicatorProperties currentIndicatorProp)
    {
        string iframeStyleInitialValue = "";
        if (!IsPostBack)
        {
            LoadIndicatorTypeDropDownList(currentIndicatorProp.IndicatorDisplayType.ToString());
            MaxData.RestrictInputForDouble(txtUnit);
            txtUnit.Text = currentIndicatorProp.IndicatorScalingUnit.ToString();
            iframeStyleInitialValue = currentIndicatorProp.IndicatorDisplayType.ToString();

            hidStyleImgFilename.Value = currentIndicatorProp.IndicatorBKImageFilename;
        }
        else
        {
            // JavaScript will not always work ( especially when user uses tab indexes ), 
            // so fill empty fields with defaults
            AssignEmptyFieldDefaultValue(txtUnit, DEFAULT_UNIT_EQUIVALENT);

            iframeStyleInitialValue = ddlIndicatorType.SelectedValue;
        }
        Loadiframe(iframeStyle, IFRAME_HEIGHT, iframeStyleInitialValue, hidStyleImgFilename.Value);
    }

    /// <summary>
    /// Only a null or empty text is replaced; spaces or non-numeric text pass through unchanged.
    /// </summary>
    private void AssignEmptyFieldDefaultValue(TextBox field, String defaultValue)
    {
        if (String.IsNullOrEmpty(field.Text))
        {
            field.Text = defaultValue;
        }
    }
    /// <summary>
    /// Rebuilds ddlIndicatorType with the six gauge types, values being the INDICATORTYPE numbers
    /// as text, and marks the stored one; an unknown value leaves the first item, angular gauge,
    /// shown.
    /// </summary>
    private void LoadIndicatorTypeDropDownList(string indicatorType)
    {
        ddlIndicatorType.Items.Clear();
        ddlIndicatorType.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_TYPE_ANGULAR_GAUGE"), ((int)MaxDashboards.INDICATORTYPE.ANGULAR_GAUGE).ToString()));
        ddlIndicatorType.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_TYPE_LINEAR_GAUGE"), ((int)MaxDashboards.INDICATORTYPE.LINEAR_GAUGE).ToString()));
        ddlIndicatorType.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_TYPE_NUMERIC_LED"), ((int)MaxDashboards.INDICATORTYPE.NUMERIC_LED).ToString()));
        ddlIndicatorType.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_TYPE_NUMERIC_GAUGE"), ((int)MaxDashboards.INDICATORTYPE.NUMERIC_GAUGE).ToString()));
        ddlIndicatorType.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_TYPE_TEHRMOMETER"), ((int)MaxDashboards.INDICATORTYPE.THERMOMETER).ToString()));
        ddlIndicatorType.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_TYPE_COLOR_BAR"), ((int)MaxDashboards.INDICATORTYPE.COLOR_BAR).ToString()));

        foreach (ListItem item in ddlIndicatorType.Items)
        {
            if (item.Value == indicatorType)
            {
                item.Selected = true;
            }
        }
    }

    /// <summary>
    /// Points the preview iframe at IndicatorStyle.aspx with height, type and image name in the
    /// query. The extension rewrite looks at ddlIndicatorType, not at the indicatorType argument:
    /// for COLOR_BAR bmp becomes jpg, for other types bmp and jpg become png. Example: style2.bmp
    /// is requested as style2.png for an angular gauge. String.Replace rewrites every occurrence in
    /// the name, not only the extension.
    /// </summary>
    private void Loadiframe(HtmlGenericControl iframe, string iframeHeight, string indicatorType, string selectedImg)
    {
        String _selectedValue = ddlIndicatorType.SelectedValue;

        if (_selectedValue == ((int)MaxDashboards.INDICATORTYPE.COLOR_BAR).ToString())
        {
            selectedImg = selectedImg.Replace("bmp", "jpg");
        }
        else
        {
            selectedImg = selectedImg.Replace("bmp", "png").Replace("jpg", "png");
        }

        iframe.Attributes.Add("height", iframeHeight);
        iframe.Attributes.Add("src", "../../Content/IndicatorStyle.aspx?iframeHeight=" + iframeHeight + "&indicatorType=" + indicatorType + "&selectedImg=" + selectedImg);
    }

    /// <summary>
    /// Reshapes the Gauge Settings tab for the newly chosen gauge type and relabels the alarm
    /// fields. Numeric LED shows only the properties table and resets decimals to 2 and text size
    /// to medium; numeric gauge shows only the currency table; every other type shows currency and
    /// range.
    /// </summary>
    protected void ddlIndicatorType_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlIndicatorType.SelectedValue == ((int)MaxDashboards.INDICATORTYPE.NUMERIC_LED).ToString())
        {
            tblCurrency.Visible = false;
            tblRange.Visible = false;
            tblProperties.Visible = true;

            // The LED and non-LED layouts have separate currency checkboxes, so each switch copies
            // one into the other and the user's choice carries across.
            chkDisplayCurrency.Checked = chkCurrency.Checked;
            MaxData.RestrictInputForInteger(txtDecimals, false);
            txtDecimals.Text = INITIAL_DECIMALS;
            LoadTextSizeDropDownList(KeyIndicatorProperties.TEXTSIZE[(int)MaxDashboards.TEXTSIZE.MEDIUM].ToString());
        }
        else if (ddlIndicatorType.SelectedValue == ((int)MaxDashboards.INDICATORTYPE.NUMERIC_GAUGE).ToString())
        {
            tblCurrency.Visible = true;
            tblRange.Visible = false;
            tblProperties.Visible = false;

            chkCurrency.Checked = chkDisplayCurrency.Checked;
        }
        else
        {
            tblCurrency.Visible = true;
            tblRange.Visible = true;
            tblProperties.Visible = false;

            chkCurrency.Checked = chkDisplayCurrency.Checked;
            MaxData.RestrictInputForDouble(txtTickInterval);

            // Display scale is forced on; only the color bar lets the user turn it off again.
            chkDisplayScale.Checked = true;
            chkDisplayScale.Enabled = (ddlIndicatorType.SelectedValue == ((int)MaxDashboards.INDICATORTYPE.COLOR_BAR).ToString() ? true : false);
        }

        // Thermometer and color bar use target wording for the alarm level and alarm color; other
        // types switch back to alarm wording.
        if (ddlIndicatorType.SelectedValue == ((int)MaxDashboards.INDICATORTYPE.THERMOMETER).ToString() || ddlIndicatorType.SelectedValue == ((int)MaxDashboards.INDICATORTYPE.COLOR_BAR).ToString())
        {
            lblAlarmLevel.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_TARGET_LEVEL");
            lblAlarmColor.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_TARGET_POINTER_COLOR");
        }
        else
        {
            lblAlarmLevel.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_ALARM_LEVEL");
            lblAlarmColor.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_ALARM_COLOR");
        }

        // Reloads the preview for the new type with the image name chosen earlier.
        Loadiframe(iframeStyle, IFRAME_HEIGHT, ddlIndicatorType.SelectedValue, hidStyleImgFilename.Value);
    }

    #endregion

    #region Alarm settings tab

    /// <summary>
    /// First load fills the alarm level, limited to decimal input, and the enabled flag, with
    /// target wording for thermometers and color bars. On postbacks it only refills an empty level
    /// with 0.
    /// </summary>
    private void LoadAlarmSettingsTab(KeyIndicatorProperties currentIndicatorProp)
    {
        if (!IsPostBack)
        {
            if (currentIndicatorProp.IndicatorDisplayType == (int)MaxDashboards.INDICATORTYPE.THERMOMETER || currentIndicatorProp.IndicatorDisplayType == (int)MaxDashboards.INDICATORTYPE.COLOR_BAR)
            {
                lblAlarmLevel.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_TARGET_LEVEL");
            }

            MaxData.RestrictInputForDouble(txtAlarmLevel);
            txtAlarmLevel.Text = currentIndicatorProp.IndicatorAlarmValue.ToString();
            chkEnabled.Checked = currentIndicatorProp.IndicatorEnable;
        }
        else
        {
            // JavaScript will not always work ( especially when user uses tab indexes ), 
            // so fill empty fields with defaults
            AssignEmptyFieldDefaultValue(txtAlarmLevel, DEFAULT_ALARM_LEVEL);
        }
    }

    #endregion

    #region Color settings tab

    /// <summary>
    /// Colors are held in hidden fields so the chosen values survive postbacks; the swatch divs are
    /// repainted from those fields on every request, which keeps a color chosen before a postback
    /// visible after it.
    /// </summary>
    private void LoadColorSettingsTab(KeyIndicatorProperties currentIndicatorProp)
    {
        if (!IsPostBack)
        {
            if (currentIndicatorProp.IndicatorDisplayType == (int)MaxDashboards.INDICATORTYPE.THERMOMETER || currentIndicatorProp.IndicatorDisplayType == (int)MaxDashboards.INDICATORTYPE.COLOR_BAR)
            {
                lblAlarmColor.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_TARGET_POINTER_COLOR");
            }

            hidTextColor.Value = currentIndicatorProp.IndicatorColorText;
            hidNeedleColor.Value = currentIndicatorProp.IndicatorColorNeedle;
            hidAlarmColor.Value = currentIndicatorProp.IndicatorColorBand;
        }

        divTextColor.Style.Add(HtmlTextWriterStyle.BackgroundColor, hidTextColor.Value);
        divNeedleColor.Style.Add(HtmlTextWriterStyle.BackgroundColor, hidNeedleColor.Value);
        divAlarmColor.Style.Add(HtmlTextWriterStyle.BackgroundColor, hidAlarmColor.Value);
    }

    #endregion

    #region Gauge settings tab

    /// <summary>
    /// Runs its work on the first load only; afterwards the posted values stand. Decides from the
    /// stored display type which of the currency, range, properties and list tables to show, then
    /// fills the visible ones.
    /// </summary>
    private void LoadGaugeSettingsTab(KeyIndicatorProperties currentIndicatorProp)
    {
        if (!IsPostBack)
        {
            if (currentIndicatorProp.IndicatorDisplayType == (int)MaxDashboards.INDICATORTYPE.CONTROL_LIST)
            {
                tblCurrency.Visible = false;
                tblRange.Visible = false;
                tblProperties.Visible = false;
                tblListSettings.Visible = true;

                MaxData.RestrictInputForInteger(txtNumOfRows, false);
                txtNumOfRows.Text = currentIndicatorProp.IndicatorNumberOfRows.ToString();

                // Reads ddlSearchMetrics, which the metrics tab has already filled, and adds every
                // preselected field to ddlSortBy, which is why the stored sort field can be
                // selected right afterwards.
                LoadFieldAndSortByDropDownLists(currentIndicatorProp.IndicatorFields);
                ddlSortBy.SelectedValue = currentIndicatorProp.IndicatorSortBy;

                MaxData.RestrictInputForInteger(txtWidth1, false);
                MaxData.RestrictInputForInteger(txtWidth2, false);
                MaxData.RestrictInputForInteger(txtWidth3, false);
                MaxData.RestrictInputForInteger(txtWidth4, false);
                MaxData.RestrictInputForInteger(txtWidth5, false);

                // Stored as semicolon lists in column order, for example widths 40;30;30 with
                // alignment numbers in the same positions.
                string[] width = null;
                string[] alignment = null;

                if (!String.IsNullOrEmpty(currentIndicatorProp.IndicatorColumnWidth))
                {
                    width = currentIndicatorProp.IndicatorColumnWidth.Split(';');
                }

                if (!String.IsNullOrEmpty(currentIndicatorProp.IndicatorColumnAlignment))
                {
                    alignment = currentIndicatorProp.IndicatorColumnAlignment.Split(';');
                }

                // 10 / 2 gives five passes, one per column slot. Slots past the end of the stored
                // lists get an empty width and an alignment value that matches nothing, so that
                // list shows its first item, left.
                for (int i = 0; i < DEFAULT_NUMBER_OF_ROWS / 2; i++)
                {
                    switch (i)
                    {
                        case 0:
                            txtWidth1.Text = width != null && i < width.Length ? width[i] : "";
                            LoadAlignmentDropDownList(ddlAlignment1, alignment != null && i < alignment.Length ? alignment[i] : "");
                            break;
                        case 1:
                            txtWidth2.Text = width != null && i < width.Length ? width[i] : "";
                            LoadAlignmentDropDownList(ddlAlignment2, alignment != null && i < alignment.Length ? alignment[i] : "");
                            break;
                        case 2:
                            txtWidth3.Text = width != null && i < width.Length ? width[i] : "";
                            LoadAlignmentDropDownList(ddlAlignment3, alignment != null && i < alignment.Length ? alignment[i] : "");
                            break;
                        case 3:
                            txtWidth4.Text = width != null && i < width.Length ? width[i] : "";
                            LoadAlignmentDropDownList(ddlAlignment4, alignment != null && i < alignment.Length ? alignment[i] : "");
                            break;
                        case 4:
                            txtWidth5.Text = width != null && i < width.Length ? width[i] : "";
                            LoadAlignmentDropDownList(ddlAlignment5, alignment != null && i < alignment.Length ? alignment[i] : "");
                            break;
                    }
                }

                // The sort order is stored as the SortOrderType number and matched against the
                // item values as text.
                LoadSortOrderDropDownList(currentIndicatorProp.IndicatorSortOrder.ToString());
            }
            else if (currentIndicatorProp.IndicatorDisplayType == (int)MaxDashboards.INDICATORTYPE.NUMERIC_LED)
            {
                // Numeric LED
                tblCurrency.Visible = false;
                tblRange.Visible = false;
                tblProperties.Visible = true;
                tblListSettings.Visible = false;

                // The LED layout reads currency from chkDisplayCurrency, while the other gauges
                // use chkCurrency; SaveGaugeSettingsTab reads the same pairing back.
                chkDisplayCurrency.Checked = currentIndicatorProp.IndicatorShowCurrency;
                MaxData.RestrictInputForInteger(txtDecimals, false);
                txtDecimals.Text = currentIndicatorProp.IndicatorNumberOfDecimals.ToString();
                LoadTextSizeDropDownList(currentIndicatorProp.IndicatorTextSize.ToString());
            }
            else if (currentIndicatorProp.IndicatorDisplayType == (int)MaxDashboards.INDICATORTYPE.NUMERIC_GAUGE)
            {
                // Numeric gauge
                tblCurrency.Visible = true;
                tblRange.Visible = false;
                tblProperties.Visible = false;
                tblListSettings.Visible = false;

                chkCurrency.Checked = currentIndicatorProp.IndicatorShowCurrency;
            }
            else
            {
                // Angular gauge, linear gauge color bar, thermometer.
                tblCurrency.Visible = true;
                tblRange.Visible = true;
                tblProperties.Visible = false;
                tblListSettings.Visible = false;

                chkCurrency.Checked = currentIndicatorProp.IndicatorShowCurrency;
                MaxData.RestrictInputForDouble(txtTickInterval);
                txtTickInterval.Text = currentIndicatorProp.IndicatorTicDelta.ToString();

                chkDisplayScale.Checked = currentIndicatorProp.IndicatorEnableScale;
                // Reads the dropdown that LoadIndicatorTypeTab filled, because Page_Load calls
                // that loader first for gauges; only the color bar lets the user switch the scale
                // off.
                chkDisplayScale.Enabled = (ddlIndicatorType.SelectedValue == ((int)MaxDashboards.INDICATORTYPE.COLOR_BAR).ToString() ? true : false);
            }
        }
    }


    /// <summary>
    /// Item values come from KeyIndicatorProperties.TEXTSIZE indexed by the TEXTSIZE enum, and the
    /// item whose value equals textSize is marked; an unknown size leaves the first item, largest,
    /// shown.
    /// </summary>
    private void LoadTextSizeDropDownList(string textSize)
    {
        ddlTextSize.Items.Clear();
        ddlTextSize.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_TEXT_SIZE_LARGEST"), KeyIndicatorProperties.TEXTSIZE[(int)MaxDashboards.TEXTSIZE.LARGEST].ToString()));
        ddlTextSize.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_TEXT_SIZE_LARGER"), KeyIndicatorProperties.TEXTSIZE[(int)MaxDashboards.TEXTSIZE.LARGER].ToString()));
        ddlTextSize.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_TEXT_SIZE_MEDIUM"), KeyIndicatorProperties.TEXTSIZE[(int)MaxDashboards.TEXTSIZE.MEDIUM].ToString()));
        ddlTextSize.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_TEXT_SIZE_SMALLER"), KeyIndicatorProperties.TEXTSIZE[(int)MaxDashboards.TEXTSIZE.SMALLER].ToString()));
        ddlTextSize.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_TEXT_SIZE_SMALLEST"), KeyIndicatorProperties.TEXTSIZE[(int)MaxDashboards.TEXTSIZE.SMALLEST].ToString()));

        foreach (ListItem item in ddlTextSize.Items)
        {
            if (item.Value == textSize)
            {
                item.Selected = true;
            }
        }
    }

    /// <summary>
    /// Fills the five field dropdowns from the metric selected in ddlSearchMetrics, preselecting
    /// the semicolon-separated indicatorFields in slot order: Name;City selects Name in slot 1 and
    /// City in slot 2. Nothing changes when DsbG returns no metric. A metric with a GroupBy pins
    /// slot 1 to it and slot 2 to its primary field or the record count, and locks all five.
    /// </summary>
    private void LoadFieldAndSortByDropDownLists(string indicatorFields)
    {
        MetricProperties metric = DsbG.GetMetric(dashboardPageType, sDB, sUID, ddlSearchMetrics.SelectedValue);

        if (metric != null)
        {
            string[] fieldsToDisplay = null;

            if (!String.IsNullOrEmpty(indicatorFields))
            {
                fieldsToDisplay = indicatorFields.Split(';');
            }

            for (int i = 0; i < DEFAULT_NUMBER_OF_ROWS / 2; i++)
            {
                string selectedValue = "";
                if (fieldsToDisplay != null && i < fieldsToDisplay.Length)
                {
                    selectedValue = fieldsToDisplay[i];
                }
                switch (i)
                {
                    case 0:
                        LoadFieldAndSortByDropDownList(metric, ddlField1, selectedValue);
                        break;
                    case 1:
                        LoadFieldAndSortByDropDownList(metric, ddlField2, selectedValue);
                        break;
                    case 2:
                        LoadFieldAndSortByDropDownList(metric, ddlField3, selectedValue);
                        break;
                    case 3:
                        LoadFieldAndSortByDropDownList(metric, ddlField4, selectedValue);
                        break;
                    case 4:
                        LoadFieldAndSortByDropDownList(metric, ddlField5, selectedValue);
                        break;
                }
            }
            if (!String.IsNullOrEmpty(metric.GroupBy))
            {
                ddlField1.SelectedValue = metric.GroupBy;
                if (!String.IsNullOrEmpty(metric.PrimaryField))
                {
                    ddlField2.SelectedValue = metric.PrimaryField;
                }
                else
                {
                    // Record count is matched by its localized text, because
                    // LoadFieldAndSortByDropDownList uses that text as both item text and value.
                    ddlField2.SelectedValue = m_StrMgr.GetString(STRING_MODULE, "GEN_TEXT_RECORD_COUNT");
                }
                ddlField1.Enabled = false;
                ddlField2.Enabled = false;
                ddlField3.Enabled = false;
                ddlField4.Enabled = false;
                ddlField5.Enabled = false;
            }
        }
    }

    /// <summary>
    /// Fills one field dropdown with a blank first item and then the fields of the metric's record
    /// type: activities through LoadActivitiesFields, everything else through LoadSearchFields by
    /// the RecordsToSearch name.
    /// </summary>
    private void LoadFieldAndSortByDropDownList(MetricProperties metric, DropDownList ddl, string selectedValue)
    {
        string owner = metric.RecordsToSearch;

        ddl.Items.Clear();
        ddl.Items.Add(new ListItem("", ""));

        if (owner == "ACTIVITIES")
        {
            LoadActivitiesFields(metric.Activities, ddl, selectedValue);
        }
        else
        {
            LoadSearchFields(ddl, owner, false, selectedValue);
        }

        // A grouped metric may only show its group field and primary field, so the full list is
        // filtered into a scratch dropdown and the real one rebuilt as blank, then record count
        // when there is no primary field, then the kept items.
        if (!String.IsNullOrEmpty(metric.GroupBy))
        {
            DropDownList temp = new DropDownList();
            foreach (ListItem item in ddl.Items)
            {
                if (item.Value == metric.GroupBy ||
                    !String.IsNullOrEmpty(metric.PrimaryField) && item.Value == metric.PrimaryField)
                {
                    ListItem newItem = new ListItem(item.Text, item.Value);
                    if (newItem.Value == selectedValue)
                    {
                        newItem.Selected = true;
                    }
                    temp.Items.Add(newItem);
                }
            }
            ddl.Items.Clear();
            ddl.Items.Add(new ListItem("",""));
            // Need to have record count displayed
            if (String.IsNullOrEmpty(metric.PrimaryField))
            {
                ListItem item = new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_TEXT_RECORD_COUNT"), m_StrMgr.GetString(STRING_MODULE, "GEN_TEXT_RECORD_COUNT"));
                item.Selected = (selectedValue == m_StrMgr.GetString(STRING_MODULE, "GEN_TEXT_RECORD_COUNT") ? true : false);

                ddl.Items.Add(item);
            }
            foreach (ListItem item in temp.Items)
            {
                ddl.Items.Add(item);
            }
        }

        // The chosen field is offered in ddlSortBy unless an equal item is already there; ListItem
        // equality compares text and value, so two slots picking the same field add it once.
        if (!String.IsNullOrEmpty(selectedValue))
        {
            ListItem temp = ddl.Items.FindByValue(selectedValue);
            if (temp != null && !ddlSortBy.Items.Contains(temp))
            {
                ddlSortBy.Items.Add(new ListItem(temp.Text, temp.Value));
            }
        }
    }

    /// <summary>
    /// Lists the basic fields, then the UDFs, of the record type named by ownerType. Item values
    /// are what a saved indicator stores: a basic field's key, or the UDF alternate ID from
    /// udfAccess. Mandatory UDFs get " (*)" after the name. An unknown ownerType keeps the plain
    /// MaxFields created first. With numericOnly set only numeric fields pass; this page always
    /// passes false.
    /// </summary>
    private void LoadSearchFields(DropDownList ddl, string ownerType, bool numericOnly, string selectedValue)
    {
        MaxFields fields = new MaxFields();

        switch (ownerType)
        {
            case "ABENTRY":
                fields = new MaxAbEntryFields(Session, abMaster, LoginString, CurrentUser.Rights.UdfRead.Value);
                break;
            case "CSCASE":
                fields = new MaxCSCaseFields(Session, abMaster, LoginString, CurrentUser.Rights.UdfRead.Value);
                break;
            case "OPPORTUNITY":
                fields = new MaxOpportunityFields(Session, abMaster, LoginString, CurrentUser.Rights.UdfRead.Value);
                break;
            case "CAMPAIGN":
                fields = new MaxCampaignFields(Session, abMaster, LoginString, CurrentUser.Rights.UdfRead.Value);
                break;
            case "QUOTA":
                fields = new MaxQuotaFields(Session, abMaster, LoginString, CurrentUser.Rights.UdfRead.Value);
                break;
        }

        IEnumerator BasicFields = fields.GetBasicFields(true);
        // Currency fields are offered only when a corporate currency key is set; a field with a
        // null label always passes this test.
        bool showCurrencyFields = (0 < abMaster.CreateAbEntryAccess(LoginString).ReadCorporateCurrencyKey().Length);
        while (BasicFields.MoveNext())
        {
            if (showCurrencyFields || ((MaxField)BasicFields.Current).Label == null || ((MaxField)BasicFields.Current).Label.ToUpper().CompareTo("CURRENCY") != 0)
            {
                MaxField field = (MaxField)BasicFields.Current;
                string fieldLabel = field.Label;
                string fieldID = "";
                if (field.Definition == null)
                {
                    fieldID = field.Key;
                }
                else
                {
                    fieldID = udfAccess.ReadUdfDefinitionAlternateID(field.Definition.Key);
                }
                if (field.Definition != null)
                {
                    UdfDefinition def = field.Definition;
                    fieldLabel = def.FieldName + (def.Mandatory ? " (*)" : "");
                }

                if (!numericOnly || (numericOnly && field.IsNumeric))
                {
                    ListItem item = new ListItem(fieldLabel, fieldID);
                    if (fieldID == selectedValue)
                    {
                        item.Selected = true;
                    }
                    ddl.Items.Add(item);
                }
            }
        }

        ArrayList udfs = fields.GetUDFs();
        foreach (MaxField field in udfs)
        {
            UdfDefinition def = field.Definition;
            // Encrypted, note-type, annually recurring and inactive UDFs, including those in
            // inactive folders, are never offered as columns.
            if (!def.Encrypted && field.UdfTypeId != (int)MaxData.IDUDFTYPE.IDTYPENOTE && def.AnnuallyRecurringNoYear == false && def.AnnuallyRecurringWithYear == false
    && def.Inactive == false && def.InInactiveFolder == false)
            {
                string udfLabel = field.Label;
                string udfID = udfAccess.ReadUdfDefinitionAlternateID(field.Key);

                udfLabel = def.FieldName + (def.Mandatory ? " (*)" : "");
                if (!numericOnly || (numericOnly && def.DataType == (int)UdfDefinition.DATATYPE.NUM))
                {
                    ListItem item = new ListItem(udfLabel, udfID);

                    if (udfID == selectedValue)
                    {
                        item.Selected = true;
                    }

                    ddl.Items.Add(item);
                }
            }
        }

    }

    /// <summary>
    /// Adds the appointment fields, the task fields or the shared set for both, chosen by the
    /// metric's Activities value. Labels and names come from Task and Appointment objects set up
    /// for the address book key in session; several items use fixed names such as Date or Users.
    /// Any other value adds nothing, leaving only the blank item.
    /// </summary>
    private void LoadActivitiesFields(string activities, DropDownList ddl, string selectedValue)
    {
        Task t = new Task();
        Appointment a = new Appointment();
        t.SetFieldLabels(Session["currentAddressBookKey"].ToString());
        a.SetFieldLabels(Session["currentAddressBookKey"].ToString());

        switch (activities)
        {
            case APPOINTMENTS:
                ddl.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_TEXT_SUBJECT"), a.Text.FieldName));
                ddl.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_TEXT_LOCATION"), "Location"));
                ddl.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_TEXT_RESOURCES"), "Resources"));
                ddl.Items.Add(new ListItem(a.Priority.FieldLabel, a.Priority.FieldName));
                ddl.Items.Add(new ListItem(a.Completed.FieldLabel, a.Completed.FieldName));
                ddl.Items.Add(new ListItem(a.Private.FieldLabel, a.Private.FieldName));
                ddl.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_TEXT_DATE"), "Date"));
                ddl.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_TEXT_FROM"), "From"));
                ddl.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_TEXT_UNTIL"), "Until"));
                ddl.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "FLD_APPT_PROD_SERV"), "Products"));
                ddl.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "FLD_APPT_CATEGORY"), "Categories"));
                ddl.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_TEXT_USERS"), "Users"));
                ddl.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_TEXT_AB_ENTRY_NAME"), "ABEntryName"));
                break;
            case TASKS:
                ddl.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_TEXT_DATE"), "Date"));
                ddl.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_TEXT_TIME"), "Time"));
                ddl.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_TEXT_ACTIVITY"), t.Text.FieldName));
                ddl.Items.Add(new ListItem(t.Priority.FieldLabel, t.Priority.FieldName));
                ddl.Items.Add(new ListItem(t.Completed.FieldLabel, t.Completed.FieldName));
                ddl.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_TEXT_PERSONAL"), t.PersonalActivity.FieldName));
                ddl.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_TEXT_ASSIGNED_TO"), t.Owner.FieldName));
                ddl.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_TEXT_AB_ENTRY_NAME"), "ABEntryName"));
                break;
            case APPOINTMENTS_AND_TASKS:
                ddl.Items.Add(new ListItem(t.Priority.FieldLabel, "Priority"));
                ddl.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_TEXT_DATE"), "Date"));
                ddl.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_TEXT_TIME_START_TIME"), "Time"));
                ddl.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_TEXT_ACTIVITY_SUBJECT"), "ActivitySubject"));
                ddl.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_TEXT_PERSONAL_PRIVATE"), "PersonalPrivate"));
                ddl.Items.Add(new ListItem(t.Completed.FieldLabel, "Completed"));
                ddl.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_TEXT_USERS"), "Users"));
                ddl.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_TEXT_AB_ENTRY_NAME"), "ABEntryName"));
                break;
        }

        // Preselects the stored field by value; a value not listed leaves the blank first item.
        SelectDropDownListItem(ddl, selectedValue);
    }

    /// <summary>
    /// Selects the item with the given value; a missing value leaves the selection as it was.
    /// </summary>
    private void SelectDropDownListItem(DropDownList dropDownList, string textValue)
    {
        ListItem item = dropDownList.Items.FindByValue(textValue);
        if (item != null)
        {
            dropDownList.SelectedIndex = dropDownList.Items.IndexOf(item);
        }
    }

    /// <summary>
    /// Rebuilds ddlSortBy from the field dropdowns in slot order, skipping blank and duplicate
    /// choices, and keeps the earlier sort field when it is still offered. Example: fields Name,
    /// City, Name with sort City give the sort items Name and City with City still selected;
    /// removing City from every slot leaves Name selected instead.
    /// </summary>
    protected void ddlField_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        string oldValue = ddlSortBy.SelectedValue;

        ddlSortBy.Items.Clear();

        if (!String.IsNullOrEmpty(ddlField1.SelectedValue) && !ddlSortBy.Items.Contains(ddlField1.SelectedItem))
        {
            ddlSortBy.Items.Add(new ListItem(ddlField1.SelectedItem.Text, ddlField1.SelectedItem.Value));
        }
        if (!String.IsNullOrEmpty(ddlField2.SelectedValue) && !ddlSortBy.Items.Contains(ddlField2.SelectedItem))
        {
            ddlSortBy.Items.Add(new ListItem(ddlField2.SelectedItem.Text, ddlField2.SelectedItem.Value));
        }
        if (!String.IsNullOrEmpty(ddlField3.SelectedValue) && !ddlSortBy.Items.Contains(ddlField3.SelectedItem))
        {
            ddlSortBy.Items.Add(new ListItem(ddlField3.SelectedItem.Text, ddlField3.SelectedItem.Value));
        }
        if (!String.IsNullOrEmpty(ddlField4.SelectedValue) && !ddlSortBy.Items.Contains(ddlField4.SelectedItem))
        {
            ddlSortBy.Items.Add(new ListItem(ddlField4.SelectedItem.Text, ddlField4.SelectedItem.Value));
        }
        if (!String.IsNullOrEmpty(ddlField5.SelectedValue) && !ddlSortBy.Items.Contains(ddlField5.SelectedItem))
        {
            ddlSortBy.Items.Add(new ListItem(ddlField5.SelectedItem.Text, ddlField5.SelectedItem.Value));
        }
        if (!String.IsNullOrEmpty(oldValue) && ddlSortBy.Items.FindByValue(oldValue) != null)
        {
            ddlSortBy.SelectedValue = oldValue;
        }
    }

    /// <summary>
    /// Acts for list controls only. Picking another metric reloads the fields with nothing
    /// preselected and empties ddlSortBy; picking the indicator's own metric again restores its
    /// stored fields and sort field.
    /// </summary>
    protected void ddlSearchMetrics_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        DashboardProperties dashboardProperties = (DashboardProperties)Session["dashboardProperties"];
        KeyIndicatorProperties currentIndicatorProp = dashboardProperties.GetKeyIndicatorByID(indicatorID);
        
        if (currentIndicatorProp.IndicatorDisplayType == (int)BrileDor.MaxDashboards.INDICATORTYPE.CONTROL_LIST)
        {
            if (currentIndicatorProp.IndicatorID != ddlSearchMetrics.SelectedValue)
            {
                LoadFieldAndSortByDropDownLists("");
                ddlSortBy.Items.Clear();
            }
            else
            {
                LoadFieldAndSortByDropDownLists(currentIndicatorProp.IndicatorFields);
                ddlSortBy.SelectedValue = currentIndicatorProp.IndicatorSortBy;                
            }
        }
    }

    /// <summary>
    /// Rebuilds the ascending/descending list with SortOrderType numbers as values and marks the
    /// stored one.
    /// </summary>
    private void LoadSortOrderDropDownList(string order)
    {
        ddlSortOrder.Items.Clear();
        ddlSortOrder.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_SORT_ORDER_ASCENDING"), ((int)EnhancedListView.SortOrderType.Ascending).ToString()));
        ddlSortOrder.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_SORT_ORDER_DESCENDING"), ((int)EnhancedListView.SortOrderType.Descending).ToString()));

        foreach (ListItem item in ddlSortOrder.Items)
        {
            if (item.Value == order)
            {
                item.Selected = true;
            }
        }
    }

    /// <summary>
    /// Values are the ColumnAlignmentType numbers as text; an empty or unknown selectedValue leaves
    /// the first item, left, shown.
    /// </summary>
    private void LoadAlignmentDropDownList(DropDownList ddl, string selectedValue)
    {
        ddl.Items.Clear();
        ddl.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_COLUMN_SETTINGS_ALIGN_LEFT"), ((int)EnhancedListView.ColumnAlignmentType.Left).ToString()));
        ddl.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_COLUMN_SETTINGS_ALIGN_CENTER"), ((int)EnhancedListView.ColumnAlignmentType.Center).ToString()));
        ddl.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_COLUMN_SETTINGS_ALIGN_RIGHT"), ((int)EnhancedListView.ColumnAlignmentType.Right).ToString()));

        SelectDropDownListItem(ddl, selectedValue);
    }

    #endregion

    #region Metrics tab

    /// <summary>
    /// Metrics tab for gauges and list controls, where a single metric backs the indicator and is
    /// chosen from either the SQL or the search catalog dropdown by radio button. Its loading work
    /// runs on the first request only; postbacks keep the posted lists.
    /// </summary>
    private void LoadMetricsTab(DashboardProperties currentDashboardProp)
    {
        // The chart section is hidden on every request here, just as the chart overload hides the
        // single-metric section.
        tblCompoundIndicator.Visible = false;

        if (!IsPostBack)
        {
            KeyIndicatorProperties currentIndicatorProp = currentDashboardProp.GetKeyIndicatorByID(indicatorID);
            MetricProperties currentMetric = DsbG.GetMetric(dashboardPageType, sDB, sUID, currentIndicatorProp.IndicatorID);

            // Indicator type is a list control.
            if (currentIndicatorProp.IndicatorDisplayType == (int)BrileDor.MaxDashboards.INDICATORTYPE.CONTROL_LIST)
            {
                // List controls can only use search catalog metrics, so the SQL choice is hidden
                // and the method returns before the enabling logic below.
                rbUseSQL.Visible = false;
                rbUseSQL.Checked = false;
                ddlSQLMetrics.Visible = false;
                rbUseSearchCatalog.Visible = true;
                rbUseSearchCatalog.Checked = true;
                ddlSearchMetrics.Visible = true;
                LoadSearchMetricsDropDownList(currentDashboardProp);
                return;
            }
            else
            {
                if (currentMetric != null)
                {
                    if (currentMetric.IsSearchMetric)
                    {
                        rbUseSearchCatalog.Checked = true;
                    }
                    else
                    {
                        rbUseSQL.Checked = true;
                    }
                }
            }

            LoadSQLMetricsDropDownList(currentDashboardProp);
            LoadSearchMetricsDropDownList(currentDashboardProp);

            EnableSimpleIndicatorMetricsTabFields();

            // Without a stored metric, the first non-empty list is chosen; with both empty OK is
            // disabled, since there is nothing to save.
            if (currentMetric == null)
            {
                if (ddlSQLMetrics.Items.Count > 0)
                {
                    rbUseSQL.Checked = true;
                }
                else if (ddlSearchMetrics.Items.Count > 0)
                {
                    rbUseSearchCatalog.Checked = true;
                }
                else
                {
                    btnOk.Enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Fills ddlSQLMetrics with the SQL metrics free to use here: those not on the dashboard, on it
    /// but hidden, or backing this indicator, and readable by the user (FULL or READ) unless it is
    /// the current one. Items are sorted by text; the radio and dropdown are disabled when none
    /// qualify. Returns whether the current metric was listed.
    /// </summary>
    private bool LoadSQLMetricsDropDownList(DashboardProperties currentDashboardProp)
    {
        bool selectedFound = false;

        ArrayList metrics = new ArrayList();
        DsbG.GetSQLMetrics(dashboardPageType, sDB, sUID, ref metrics);

        KeyIndicatorProperties currentIndicatorProp = currentDashboardProp.GetKeyIndicatorByID(indicatorID);

        ddlSQLMetrics.Items.Clear();
        for (int i = 0; i < metrics.Count; i++)
        {
            MetricProperties metric = (MetricProperties)metrics[i];
            string metricName = metric.IndicatorTitle;
            string metricID = metric.MetricID;
            string access = DetermineAccess(metric.Owner, metric.ReadAccess);
            bool selected = (metricID == currentIndicatorProp.IndicatorID ? true : false);
            
            KeyIndicatorProperties indicatorProp = currentDashboardProp.GetKeyIndicatorByID(metricID);

            // A metric already shown as another visible indicator is skipped, so this list never
            // offers a metric that is visible elsewhere on the dashboard.
            if ((indicatorProp == null) || (!indicatorProp.IndicatorVisible) || (metricID == currentIndicatorProp.IndicatorID))
            {

                if (access == "FULL" || access == "READ" || selected)
                {
                    ListItem item = new ListItem(metricName, metricID);
                    item.Selected = selected;
                    ddlSQLMetrics.Items.Add(item);

                    if (item.Selected)
                    {
                        selectedFound = true;
                    }
                }
            }
        }
        // Sorting moves the same item objects, so the current metric stays marked as selected.
        SortDropDownList(ddlSQLMetrics);

        if (ddlSQLMetrics.Items.Count < 1)
        {
            rbUseSQL.Enabled = false;
            ddlSQLMetrics.Enabled = false;
        }
        return selectedFound;
    }

    /// <summary>
    /// Same filter, sorting and disabling as the SQL list, applied to the search catalog metrics
    /// and ddlSearchMetrics.
    /// </summary>
    private bool LoadSearchMetricsDropDownList(DashboardProperties currentDashboardProp)
    {
        bool selectedFound = false;

        ArrayList metrics = new ArrayList();
        DsbG.GetSearchMetrics(dashboardPageType, sDB, sUID, ref metrics);

        KeyIndicatorProperties currentIndicatorProp = currentDashboardProp.GetKeyIndicatorByID(indicatorID);

        ddlSearchMetrics.Items.Clear();
        for (int i = 0; i < metrics.Count; i++)
        {
            MetricProperties metric = (MetricProperties)metrics[i];
            string metricName = metric.IndicatorTitle;
            string metricID = metric.MetricID;
            string access = DetermineAccess(metric.Owner, metric.ReadAccess);
            bool selected = (metricID == currentIndicatorProp.IndicatorID ? true : false);
            
            KeyIndicatorProperties indicatorProp = currentDashboardProp.GetKeyIndicatorByID(metricID);

            if ((indicatorProp == null) || (!indicatorProp.IndicatorVisible) || (metricID == currentIndicatorProp.IndicatorID))
            {

                if (access == "FULL" || access == "READ" || selected)
                {
                    ListItem item = new ListItem(metricName, metricID);
                    item.Selected = selected;
                    ddlSearchMetrics.Items.Add(item);

                    if (item.Selected)
                    {
                        selectedFound = true;
                    }
                }
            }
        }
        SortDropDownList(ddlSearchMetrics);

        if (ddlSearchMetrics.Items.Count < 1)
        {
            rbUseSearchCatalog.Enabled = false;
            ddlSearchMetrics.Enabled = false;
        }
        return selectedFound;
    }

    /// <summary>
    /// Returns FULL, READ or NOAC for something with the given owner and read-access keys. FULL
    /// when the user may modify others' private entries, the owner is the user or one of the user's
    /// groups, or no owner is set; else READ when read access is the user, a group or empty; else
    /// NOAC. Example: another user's metric with empty read access gives READ. Group membership is
    /// read afresh on every call.
    /// </summary>
    private string DetermineAccess(string owner, string readAccess)
    {
        string accessString = "";
        ArrayList currentUserGroups = new ArrayList();
        currentUserGroups.Add(CurrentUser.UserId.Value);
        GroupList groupList = userAccess.ReadGroupList(CurrentUser);
        foreach (Group group in groupList)
        {
            // Groups are matched by InternalGroupId here, whereas LoadFullAndReadAccess matches
            // the owner against group.Key.
            currentUserGroups.Add(group.InternalGroupId.Value);
        }

        if (CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value || currentUserGroups.Contains(owner) || owner == "")
        {
            accessString = "FULL";
        }
        else if (currentUserGroups.Contains(readAccess) || readAccess == "")
        {
            accessString = "READ";
        }
        else
        {
            accessString = "NOAC";
        }

        return accessString;
    }

    /// <summary>
    /// Copies the items out, sorts them with ListitemTextComparer and adds the same objects back,
    /// so values and Selected flags survive the reordering.
    /// </summary>
    private void SortDropDownList(DropDownList ddl)
    {
        ArrayList temp = new ArrayList();
        foreach (ListItem item in ddl.Items)
        {
            temp.Add(item);
        }

        temp.Sort(new Valraria.Dashboard.Comparers.ListitemTextComparer());
        ddl.Items.Clear();
        foreach (ListItem item in temp)
        {
            ddl.Items.Add(item);
        }
    }

    /// <summary>
    /// Read-only mode disables both choices; otherwise only the dropdown of the checked radio is
    /// enabled, so the radios decide which metric SaveMetricsTab will read.
    /// </summary>
    private void EnableSimpleIndicatorMetricsTabFields()
    {
        bool enable = (readOnlyMode != (int)DashboardConstants.READONLY_MODE.READ_WRITE) ? false : true;
        if (!enable)
        {
            rbUseSQL.Enabled = false;
            ddlSQLMetrics.Enabled = false;
            rbUseSearchCatalog.Enabled = false;
            ddlSearchMetrics.Enabled = false;
        }
        else if (rbUseSQL.Checked)
        {
            ddlSQLMetrics.Enabled = true;
            ddlSearchMetrics.Enabled = false;
        }
        else
        {
            ddlSQLMetrics.Enabled = false;
            ddlSearchMetrics.Enabled = true;
        }
    }

    /// <summary>
    /// Both radio handlers only refresh which dropdown is enabled; the chosen metric is read when
    /// saving.
    /// </summary>
    protected void rbUseSQL_OnCheckedChanged(object sender, EventArgs e)
    {
        EnableSimpleIndicatorMetricsTabFields();
    }

    protected void rbUseSearchCatelog_OnCheckedChanged(object sender, EventArgs e)
    {
        EnableSimpleIndicatorMetricsTabFields();
    }

    /// <summary>
    /// Metrics tab for bar and pie charts. The first ID in CompoundIndicators decides the mode: a
    /// search catalog metric allows one selected metric, SQL metrics allow several with Add All,
    /// Remove All, Up and Down. On postbacks it acts on hidRefreshCmd: updateItemValue stores the
    /// style chosen for the selected metric, searchCatalog and SQL switch modes and reload both
    /// lists; each is cleared once handled.
    /// </summary>
    private void LoadMetricsTab(KeyIndicatorProperties currentIndicatorProp)
    {
        tblSimpleIndicator.Visible = false;
        string currentIndicatorDisplayTypeStr = "";

        string[] metricIDs = null;
        if (!String.IsNullOrEmpty(currentIndicatorProp.CompoundIndicators))
        {
            metricIDs = currentIndicatorProp.CompoundIndicators.Split(';');
        }

        // With no compound IDs the lookup uses an empty ID. A null result is handled like SQL mode
        // for the onclick handling and like search mode for loading the lists.
        MetricProperties currentMetric = DsbG.GetMetric(dashboardPageType, sDB, sUID, metricIDs != null ? metricIDs[0] : "");
        if (currentMetric != null)
        {
            // The inline onclick re-enables btnAdd on the client whenever an available metric is
            // clicked; it is removed in search mode once one metric is selected, because only one
            // is allowed there.
            if (!currentMetric.IsSearchMetric || (currentMetric.IsSearchMetric && SelectedList.Items.Count == 0))
            {
                AvailableList.Attributes.Add("onclick", "document.getElementById('btnAdd').disabled = false;");
            }
            else
            {
                AvailableList.Attributes.Remove("onclick");
            }
        }
        else
        {
            AvailableList.Attributes.Add("onclick", "document.getElementById('btnAdd').disabled = false;");
        }

        if (!IsPostBack)
        {
            if (currentMetric != null)
            {
                if (currentMetric.IsSearchMetric)
                {
                    btnSwitchMetric.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_USE_SQL");
                    HideListControlButtons(true);
                }
                else
                {
                    btnSwitchMetric.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_USE_SEARCH");
                    HideListControlButtons(false);
                }
            }

            if (currentMetric != null)
            {
                LoadAvailableAndSelectedMetricsList(currentIndicatorProp, currentMetric.IsSearchMetric);
            }
            else
            {
                LoadAvailableAndSelectedMetricsList(currentIndicatorProp, true);
            }            
            EnableAddButtons();
            EnableRemoveButtons();
            EnableUpAndDownButtons();
            EnableStyleSection();

            // Repeated after the lists are loaded, because the search-mode case depends on how
            // many items LoadAvailableAndSelectedMetricsList has just put into SelectedList.
            if (currentMetric != null)
            {
                if (!currentMetric.IsSearchMetric || (currentMetric.IsSearchMetric && SelectedList.Items.Count == 0))
                {
                    AvailableList.Attributes.Add("onclick", "document.getElementById('btnAdd').disabled = false;");
                }
                else
                {
                    AvailableList.Attributes.Remove("onclick");
                }
            }
            else
            {
                AvailableList.Attributes.Add("onclick", "document.getElementById('btnAdd').disabled = false;");
            }                     

            // For pie charts gradient and 3D exclude each other, so a stored 3D pie shows the
            // gradient unchecked even when CompoundUseImage is set.
            if (currentIndicatorProp.IndicatorDisplayType == (int)BrileDor.MaxDashboards.INDICATORTYPE.PIE_CHART)
            {
                chkGradient.Checked = (currentIndicatorProp.CompoundUseImage && !currentIndicatorProp.CompoundIndicator3D);
            }
            else
            {
                chkGradient.Checked = currentIndicatorProp.CompoundUseImage;
            }

            currentIndicatorDisplayTypeStr = currentIndicatorProp.IndicatorDisplayType.ToString();
        }
        else
        {
            currentIndicatorDisplayTypeStr = ddlType.SelectedValue;

            // Update the metric in selecteditem property.
            if (hidRefreshCmd.Value == "updateItemValue")
            {
                // Keeps the metricID part, up to the first semicolon, and appends the posted image
                // and color. Example: metricID=12;metricImage=a.jpg;metricColor=#C0C0C0; with
                // hidSolidColor #336699 becomes metricID=12;metricImage= followed by
                // hidStyleImgFilename, then ;metricColor=#336699;.
                string currentSelectedValue = SelectedList.SelectedValue;
                ListItem currentSelectedItem = SelectedList.SelectedItem;
                currentSelectedItem.Value = currentSelectedValue.Substring(0, currentSelectedValue.IndexOf(";")) + ";metricImage=" + hidStyleImgFilename.Value + ";metricColor=" + hidSolidColor.Value + ";";
                hidRefreshCmd.Value = "";
            }
            else if (hidRefreshCmd.Value == "searchCatalog")
            {
                // The same switch btnSwitchMetric_OnClick makes directly when nothing is selected:
                // search mode, one metric at most, list buttons hidden.
                btnSwitchMetric.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_USE_SQL");
                LoadAvailableAndSelectedMetricsList(currentIndicatorProp, true);
                EnableAddButtons();
                EnableRemoveButtons();
                EnableUpAndDownButtons();
                EnableStyleSection();
                HideListControlButtons(true);

                if (SelectedList.Items.Count == 0)
                {
                    AvailableList.Attributes.Add("onclick", "document.getElementById('btnAdd').disabled = false;");
                }
                else
                {
                    AvailableList.Attributes.Remove("onclick");
                }

                hidRefreshCmd.Value = "";
            }
            else if (hidRefreshCmd.Value == "SQL")
            {
                btnSwitchMetric.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_USE_SEARCH");
                LoadAvailableAndSelectedMetricsList(currentIndicatorProp, false);
                EnableAddButtons();
                EnableRemoveButtons();
                EnableUpAndDownButtons();
                EnableStyleSection();
                HideListControlButtons(false);

                AvailableList.Attributes.Add("onclick", "document.getElementById('btnAdd').disabled = false;");
                hidRefreshCmd.Value = "";
            }
        }

        // Runs on every request so the swatch always shows the color of the currently selected
        // metric.
        SelectMetricImageAndColor(currentIndicatorDisplayTypeStr);
    }

    /// <summary>
    /// Add All, Remove All, Up and Down only make sense with several metrics, so search mode hides
    /// them and SQL mode shows them.
    /// </summary>
    private void HideListControlButtons(bool hide)
    {
        btnAddAll.Visible = !hide;
        btnRemoveAll.Visible = !hide;
        btnUp.Visible = !hide;
        btnDown.Visible = !hide;
    }

    /// <summary>
    /// Rebuilds both list boxes for one mode. In search mode item values are bare metric IDs and at
    /// most one item, the indicator's metric when it is a search metric, goes to SelectedList. In
    /// SQL mode values look like metricID=..;metricImage=..;metricColor=..; and every metric named
    /// in CompoundIndicators is selected regardless of access. Available metrics need FULL or READ
    /// and are sorted by name.
    /// </summary>
    private void LoadAvailableAndSelectedMetricsList(KeyIndicatorProperties currentIndicatorProp, bool isSearchMetric)
    {
        ArrayList metrics = new ArrayList();

        if (isSearchMetric)
        {
            DsbG.GetSearchMetrics(dashboardPageType, sDB, sUID, ref metrics);
            MetricProperties metric = new MetricProperties();
            // The whole CompoundIndicators string is passed as the metric ID here, without
            // splitting it.
            metric = DsbG.GetMetric(dashboardPageType, sDB, sUID, currentIndicatorProp.CompoundIndicators);

            SelectedList.Items.Clear();
            AvailableList.Items.Clear();

            if (metric != null && metric.IsSearchMetric)
            {
                SelectedList.Items.Add(new ListItem(metric.IndicatorTitle, metric.MetricID));
            }

            for (int i = 0; i < metrics.Count; i++)
            {
                MetricProperties currentMetric = (MetricProperties)metrics[i];
                string access = DetermineAccess(currentMetric.Owner, currentMetric.ReadAccess);

                if (metric == null || currentMetric.MetricID != metric.MetricID)
                {
                    if (access == "FULL" || access == "READ")
                    {
                        AvailableList.Items.Add(new ListItem(currentMetric.IndicatorTitle, currentMetric.MetricID));
                    }
                }
            }

            SortListBox(AvailableList);
            EnablebtnOk();
        }
        else
        {
            DsbG.GetSQLMetrics(dashboardPageType, sDB, sUID, ref metrics);

            string[] metricIDs = null;
            string[] metricImages = null;
            string[] metricColors = null;

            if (!String.IsNullOrEmpty(currentIndicatorProp.CompoundIndicators))
            {
                metricIDs = currentIndicatorProp.CompoundIndicators.Split(';');
            }

            if (!String.IsNullOrEmpty(currentIndicatorProp.CompoundIndicatorValueColors))
            {
                metricColors = currentIndicatorProp.CompoundIndicatorValueColors.Split(';');
            }

            SelectedList.Items.Clear();
            AvailableList.Items.Clear();
            for (int i = 0; i < metrics.Count; i++)
            {
                MetricProperties currentMetric = (MetricProperties)metrics[i];
                string metricName = currentMetric.IndicatorTitle;
                string metricID = currentMetric.MetricID;
                string metricImage = "";
                string metricColor = "";
                string access = DetermineAccess(currentMetric.Owner, currentMetric.ReadAccess);
                bool selected = false;

                if (metricIDs != null)
                {
                    for (int j = 0; j < metricIDs.Length; j++)
                    {
                        if (metricIDs[j] == metricID)
                        {
                            if (metricImages != null && !String.IsNullOrEmpty(metricImages[j]))
                            {
                                metricImage = metricImages[j];
                            }
                            // Colors are matched by position: the j-th ID in CompoundIndicators
                            // takes the j-th color. Example: IDs 5;9 with colors "#FF0000;" give
                            // metric 5 red and metric 9 the default #C0C0C0, since the second
                            // color piece is empty.
                            if (metricColors != null && j < metricColors.Length && !String.IsNullOrEmpty(metricColors[j]))
                            {
                                metricColor = metricColors[j];
                            }
                            selected = true;
                            break;
                        }
                    }
                }

                if (String.IsNullOrEmpty(metricImage))
                {
                    metricImage = (currentIndicatorProp.IndicatorDisplayType == (int)MaxDashboards.INDICATORTYPE.BAR_CHART ? DEFAULT_BAR_CHART_IMAGE : DEFAULT_PIE_CHART_IMAGE);
                }

                if (String.IsNullOrEmpty(metricColor))
                {
                    metricColor = DEFAULT_SOLID_COLOR;
                }

                // Keeping ID, image and color in one item value lets a metric carry its style
                // while it moves between the lists; GetSelectedMetricImageAndColor reads it back.
                string metricAttr = "metricID=" + metricID + ";metricImage=" + metricImage + ";metricColor=" + metricColor + ";";
                ListItem item;
                item = new ListItem(metricName, metricAttr);

                if (selected)
                {
                    SelectedList.Items.Add(item);
                }
                else if (access == "FULL" || access == "READ")
                {
                    AvailableList.Items.Add(item);
                }
            }

            SortListBox(AvailableList);
            EnablebtnOk();

            // SelectedList was filled in the order DsbG returned the metrics; this pass puts it
            // into the stored CompoundIndicators order, so stored 9;5 with metrics returned as 5
            // then 9 shows 9 first. The first item is then selected so the swatch has a metric to
            // show.
            if (SelectedList.Items.Count > 0)
            {
                ArrayList temp = new ArrayList();
                for (int i = 0; i < metricIDs.Length; i++)
                {
                    foreach (ListItem item in SelectedList.Items)
                    {
                        string metricID = "";
                        string image = "";
                        string color = "";
                        GetSelectedMetricImageAndColor(item.Value, ref metricID, ref image, ref color);

                        if (metricIDs[i] == metricID)
                        {
                            temp.Add(item);
                        }
                    }
                }
                
                SelectedList.Items.Clear();
                foreach(ListItem item in temp){
                    SelectedList.Items.Add(item);
                }

                SelectedList.Items[0].Selected = true;
            }
        }
    }

    /// <summary>
    /// Same sort as SortDropDownList, for list boxes: the same item objects go back in text order
    /// with their values and selection intact.
    /// </summary>
    private void SortListBox(ListBox listBox)
    {
        ArrayList temp = new ArrayList();
        foreach (ListItem item in listBox.Items)
        {
            temp.Add(item);
        }

        temp.Sort(new Valraria.Dashboard.Comparers.ListitemTextComparer());
        listBox.Items.Clear();
        foreach (ListItem item in temp)
        {
            listBox.Items.Add(item);
        }
    }

    /// <summary>
    /// Paints the solid color swatch from the selected item's metricColor and stores it in
    /// hidSolidColor, falling back to #C0C0C0 when there is none, which includes the case where
    /// nothing is selected and SelectedValue is empty.
    /// </summary>
    private void SelectMetricImageAndColor(string indicatorType)
    {
        string metricID = "";
        string metricImage = "";
        string metricColor = "";

        GetSelectedMetricImageAndColor(SelectedList.SelectedValue, ref metricID, ref metricImage, ref metricColor);

        // Show color.
        if (!String.IsNullOrEmpty(metricColor))
        {
            hidSolidColor.Value = metricColor;
        }
        else
        {
            hidSolidColor.Value = INITIAL_SOLID_COLOR;
        }
        divSolidColor.Style.Add(HtmlTextWriterStyle.BackgroundColor, hidSolidColor.Value);
    }

    /// <summary>
    /// Parses a list item value of semicolon-separated name=value pieces into the three ref
    /// arguments; unknown names are skipped.
    /// </summary>
    private void GetSelectedMetricImageAndColor(string selectedItemValue, ref string metricID, ref string metricImage, ref string metricColor)
    {
        string[] metricAndImage = selectedItemValue.Split(';');
        foreach (string meticAttr in metricAndImage)
        {
            if (meticAttr.Length > 0)
            {
                string attrName = "";
                string attrValue = "";

                string[] attrs = meticAttr.Split('=');
                // A piece with no '=' or more than one, or with an empty value, is ignored and
                // leaves its argument as passed in. Example:
                // metricID=12;metricImage=;metricColor=#C0C0C0; sets metricID to 12 and
                // metricColor to #C0C0C0 and leaves metricImage alone; a bare search-mode ID such
                // as 12 sets nothing.
                if (attrs.Length == 2)
                {
                    attrName = attrs[0];
                    attrValue = attrs[1];

                    if (!String.IsNullOrEmpty(attrValue))
                    {
                        switch (attrName)
                        {
                            case "metricID":
                                {
                                    metricID = attrValue;
                                    break;
                                }
                            case "metricImage":
                                {
                                    metricImage = attrValue;
                                    break;
                                }
                            case "metricColor":
                                {
                                    metricColor = attrValue;
                                    break;
                                }
                            default:
                                break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// In read-write mode Add follows the selection in AvailableList, except in search mode
    /// (caption USE_SQL) with one metric already chosen. Add All is only offered in SQL mode
    /// (caption USE_SEARCH). An empty AvailableList disables both.
    /// </summary>
    private void EnableAddButtons()
    {
        bool enable = (readOnlyMode != (int)DashboardConstants.READONLY_MODE.READ_WRITE) ? false : true;
        if (!enable)
        {
            btnAdd.Enabled = false;
            btnAddAll.Enabled = false;
        }
        else
        {
            if (AvailableList.Items.Count == 0)
            {
                btnAdd.Enabled = false;
                btnAddAll.Enabled = false;
                return;
            }
            btnAdd.Enabled = (AvailableList.SelectedIndex > -1 ? true : false);
            if (btnSwitchMetric.Text == m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_USE_SQL") && SelectedList.Items.Count >= 1)
            {
                btnAdd.Enabled = false;
            }

            btnAddAll.Enabled = (btnSwitchMetric.Text == m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_USE_SEARCH") ? true : false);
        }
    }

    /// <summary>
    /// Besides setting the buttons, selects the first item of a non-empty SelectedList in
    /// read-write mode, which the Up/Down and style helpers called next rely on. Remove is enabled
    /// only in SQL mode, Remove All whenever the list has items.
    /// </summary>
    private void EnableRemoveButtons()
    {
        bool enable = (readOnlyMode != (int)DashboardConstants.READONLY_MODE.READ_WRITE) ? false : true;
        if (!enable)
        {
            btnRemove.Enabled = false;
            btnRemoveAll.Enabled = false;
        }
        else
        {
            if (SelectedList.Items.Count == 0)
            {
                btnRemove.Enabled = false;
                btnRemoveAll.Enabled = false;
                return;
            }
            SelectedList.SelectedIndex = 0;
            btnRemove.Enabled = (btnSwitchMetric.Text == m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_USE_SEARCH") ? true : false);
            btnRemoveAll.Enabled = true;
        }
    }

    /// <summary>
    /// Up and Down are both off for zero or one item; the first item may only move down and the
    /// last only up; any middle item may move either way.
    /// </summary>
    private void EnableUpAndDownButtons()
    {
        bool enable = (readOnlyMode != (int)DashboardConstants.READONLY_MODE.READ_WRITE) ? false : true;
        if (!enable)
        {
            btnUp.Enabled = false;
            btnDown.Enabled = false;
        }
        else
        {
            if (SelectedList.Items.Count <= 1)
            {
                btnUp.Enabled = false;
                btnDown.Enabled = false;
                return;
            }

            if (SelectedList.SelectedIndex == 0)
            {
                btnUp.Enabled = false;
                btnDown.Enabled = true;
                return;
            }
            if (SelectedList.SelectedIndex == SelectedList.Items.Count - 1)
            {
                btnUp.Enabled = true;
                btnDown.Enabled = false;
                return;
            }

            btnUp.Enabled = true;
            btnDown.Enabled = true;
        }
    }

    /// <summary>
    /// In read-write mode the swatch and picker follow whether a metric is selected, but the last
    /// three lines run in every mode and set the visibility again: the swatch, its label and its
    /// picker show only while the caption reads USE_SEARCH, that is in SQL mode.
    /// </summary>
    private void EnableStyleSection()
    {
        bool enable = (readOnlyMode != (int)DashboardConstants.READONLY_MODE.READ_WRITE) ? false : true;
        if (!enable)
        {
            btnSolidColorPicker.Enabled = false;
        }
        else
        {
            if (SelectedList.Items.Count > 0 && SelectedList.SelectedIndex > -1)
            {
                divSolidColor.Visible = true;
                btnSolidColorPicker.Enabled = true;
            }
            else
            {
                divSolidColor.Visible = false;
                btnSolidColorPicker.Enabled = false;
            }
        }

        // Enable only for search metric.
        bool enableSolidColor = (btnSwitchMetric.Text == m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_USE_SEARCH") ? true : false);
        lblSolidColor.Visible = enableSolidColor;
        divSolidColor.Visible = enableSolidColor;
        btnSolidColorPicker.Visible = enableSolidColor;
    }

    /// <summary>
    /// OK needs a writable dashboard, read-write mode and at least one selected metric.
    /// </summary>
    private void EnablebtnOk()
    {
        bool enable = (readOnlyMode != (int)DashboardConstants.READONLY_MODE.READ_WRITE) ? false : true;

        btnOk.Enabled = (!readOnlyDashboard && enable && (SelectedList.Items.Count > 0));
    }

    /// <summary>
    /// Refreshes the move buttons and the swatch for the newly selected metric.
    /// </summary>
    protected void SelectedList_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        EnableUpAndDownButtons();
        SelectMetricImageAndColor(ddlType.SelectedValue);
    }

    /// <summary>
    /// Moves the selected available items to SelectedList, walking backwards so removals do not
    /// shift the indexes still to visit; position ends as the lowest moved index. Example:
    /// Available A, B, C, D with B and D selected appends D then B, leaves A, C, and selects C at
    /// index 1. ClearSelection keeps the moved items from arriving selected.
    /// </summary>
    protected void btnAdd_OnClick(object sender, EventArgs e)
    {
        int position = 0;
        for (int i = AvailableList.Items.Count - 1; i >= 0; i--)
        {
            if (AvailableList.Items[i].Selected)
            {
                position = i;
                SelectedList.Items.Add(AvailableList.Items[i]);
                // Clear selected items as well when using SQL/Search catalog metrics.
                SelectedList.ClearSelection();
                AvailableList.Items.Remove(AvailableList.Items[i]);
            }
        }
        if (AvailableList.Items.Count > 0)
        {
            if (position <= (AvailableList.Items.Count - 1))
            {
                AvailableList.SelectedIndex = position;
            }
            else
            {
                AvailableList.SelectedIndex = 0;
            }
        }
        EnableAddButtons();
        EnableRemoveButtons();
        EnableUpAndDownButtons();
        EnableStyleSection();
        EnablebtnOk();

        // Can't add more than one SQL metrics.
        if (btnSwitchMetric.Text == m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_USE_SQL"))
        {
            AvailableList.Attributes.Remove("onclick");
        }
    }

    /// <summary>
    /// Moves every available item, last first, so A, B, C arrive in SelectedList as C, B, A; the
    /// order can then be fixed with Up and Down.
    /// </summary>
    protected void btnAddAll_OnClick(object sender, EventArgs e)
    {
        for (int i = AvailableList.Items.Count - 1; i >= 0; i--)
        {
            SelectedList.Items.Add(AvailableList.Items[i]);
            // Clear selected items as well when using SQL/Search catalog metrics.
            SelectedList.ClearSelection();
            AvailableList.Items.Remove(AvailableList.Items[i]);
        }
        EnableAddButtons();
        EnableRemoveButtons();
        EnableUpAndDownButtons();
        EnableStyleSection();
        EnablebtnOk();

        // Can't add more than one SQL metrics.
        AvailableList.Attributes.Remove("onclick");
    }

    /// <summary>
    /// Moves the selected metrics back, walking backwards for the same index reason as Add, then
    /// re-sorts AvailableList by name.
    /// </summary>
    protected void btnRemove_OnClick(object sender, EventArgs e)
    {
        for (int i = SelectedList.Items.Count - 1; i >= 0; i--)
        {
            if (SelectedList.Items[i].Selected)
            {
                AvailableList.Items.Add(SelectedList.Items[i]);
                // Clear selected items as well when using SQL/Search catalog metrics.
                AvailableList.ClearSelection();
                SelectedList.Items.Remove(SelectedList.Items[i]);
            }
        }
        SortListBox(AvailableList);
        EnableAddButtons();
        EnableRemoveButtons();
        EnableUpAndDownButtons();
        EnableStyleSection();
        EnablebtnOk();

        // The client-side re-enabling of Add comes back in SQL mode, or in search mode once
        // nothing is selected.
        if ((btnSwitchMetric.Text == m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_USE_SEARCH")) || (btnSwitchMetric.Text == m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_USE_SQL") && SelectedList.Items.Count == 0))
        {
            AvailableList.Attributes.Add("onclick", "document.getElementById('btnAdd').disabled = false;");
        }
    }

    /// <summary>
    /// Moves every selected metric back to AvailableList, which is then re-sorted by name.
    /// </summary>
    protected void btnRemoveAll_OnClick(object sender, EventArgs e)
    {
        for (int i = SelectedList.Items.Count - 1; i >= 0; i--)
        {
            AvailableList.Items.Add(SelectedList.Items[i]);
            // Clear selected items as well when using SQL/Search catalog metrics.
            AvailableList.ClearSelection();
            SelectedList.Items.Remove(SelectedList.Items[i]);
        }
        SortListBox(AvailableList);
        EnableAddButtons();
        EnableRemoveButtons();
        EnableUpAndDownButtons();
        EnableStyleSection();
        EnablebtnOk();

        if ((btnSwitchMetric.Text == m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_USE_SEARCH")) || (btnSwitchMetric.Text == m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_USE_SQL") && SelectedList.Items.Count == 0))
        {
            AvailableList.Attributes.Add("onclick", "document.getElementById('btnAdd').disabled = false;");
        }
    }

    /// <summary>
    /// Swaps the selected item with the one above. Example: A, B, C with B selected: A is inserted
    /// after B giving A, B, A, C, then the A at index 0 is removed, leaving B, A, C with B still
    /// selected.
    /// </summary>
    protected void btnUp_OnClick(object sender, EventArgs e)
    {
        SelectedList.Items.Insert(SelectedList.SelectedIndex + 1, SelectedList.Items[SelectedList.SelectedIndex - 1]);
        SelectedList.Items.RemoveAt(SelectedList.SelectedIndex - 1);
        EnableUpAndDownButtons();
    }

    /// <summary>
    /// Swaps the selected item with the one below. Example: A, B, C with B selected: C is inserted
    /// at B's index giving A, C, B, C, B's index becomes 2, and the C at index 3 is removed,
    /// leaving A, C, B.
    /// </summary>
    protected void btnDown_OnClick(object sender, EventArgs e)
    {
        SelectedList.Items.Insert(SelectedList.SelectedIndex, SelectedList.Items[SelectedList.SelectedIndex + 1]);
        SelectedList.Items.RemoveAt(SelectedList.SelectedIndex + 1);
        EnableUpAndDownButtons();
    }

    /// <summary>
    /// Switches the chart between search catalog and SQL metrics. With metrics selected the switch
    /// is left to the client, which runs ChangeMetricsType after the page loads; with none selected
    /// it happens here at once.
    /// </summary>
    protected void btnSwitchMetric_OnClick(object sender, EventArgs e)
    {
        if (SelectedList.Items.Count > 0)
        {
            if (btnSwitchMetric.Text == m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_USE_SEARCH"))
            {
                // The strings searchCatalog and SQL are the same values LoadMetricsTab looks for
                // in hidRefreshCmd.
                string script = string.Format("window.onload=function() {{ ChangeMetricsType('{0}'); }}", "searchCatalog");
                ClientScript.RegisterStartupScript(GetType(), "useSearchMetrics", SessionManagement.ScriptEnclose(script.ToString()));
            }
            else if (btnSwitchMetric.Text == m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_USE_SQL"))
            {
                string script = string.Format("window.onload=function() {{ ChangeMetricsType('{0}'); }}", "SQL");
                ClientScript.RegisterStartupScript(GetType(), "useSQLMetrics", SessionManagement.ScriptEnclose(script.ToString()));
            }
        }
        else
        {
            // Empty scripts are registered under both keys; ClientScriptManager ignores any later
            // registration with the same type and key in this request.
            ClientScript.RegisterStartupScript(GetType(), "useSQLMetrics", "");
            ClientScript.RegisterStartupScript(GetType(), "useSearchMetrics", "");
            DashboardProperties dashboardProperties = (DashboardProperties)Session["dashboardProperties"];
            KeyIndicatorProperties currentIndicatorProp = dashboardProperties.GetKeyIndicatorByID(indicatorID);
            // The caption is flipped to the opposite of the new mode, both lists reloaded, and the
            // buttons and onclick handling reset exactly as LoadMetricsTab does for the matching
            // hidRefreshCmd.
            if (btnSwitchMetric.Text == m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_USE_SEARCH"))
            {
                btnSwitchMetric.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_USE_SQL");
                LoadAvailableAndSelectedMetricsList(currentIndicatorProp, true);
                EnableAddButtons();
                EnableRemoveButtons();
                EnableUpAndDownButtons();
                EnableStyleSection();
                HideListControlButtons(true);

                if (SelectedList.Items.Count == 0)
                {
                    AvailableList.Attributes.Add("onclick", "document.getElementById('btnAdd').disabled = false;");
                }
                else
                {
                    AvailableList.Attributes.Remove("onclick");
                }
            }
            else if (btnSwitchMetric.Text == m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_USE_SQL"))
            {
                btnSwitchMetric.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_USE_SEARCH");
                LoadAvailableAndSelectedMetricsList(currentIndicatorProp, false);
                EnableAddButtons();
                EnableRemoveButtons();
                EnableUpAndDownButtons();
                EnableStyleSection();
                HideListControlButtons(false);

                AvailableList.Attributes.Add("onclick", "document.getElementById('btnAdd').disabled = false;");
            }
        }
    }

    #endregion

    #region Settings tab

    /// <summary>
    /// First load fills the Settings tab for bar or pie from the stored indicator and hides the
    /// other type's rows; on postbacks a bar chart's empty gadget intervals are refilled with 10
    /// and 5. Swatches are repainted from the hidden color fields every time.
    /// </summary>
    private void LoadSettingsTab(KeyIndicatorProperties currentIndicatorProp)
    {
        if (!IsPostBack)
        {
            if (ddlType.SelectedValue == ((int)MaxDashboards.INDICATORTYPE.BAR_CHART).ToString())
            {
                tablePieChartColor.Visible = false;
                chkDisplayGrid.Checked = currentIndicatorProp.CompoundIndicatorGridOn;

                LoadPositionDropDownList(false, currentIndicatorProp.IndicatorLegendPosition.ToString());

                chkDisplayLegend.Checked = currentIndicatorProp.CompoundIndicatorDisplayLegend;

                trShowPercentage.Visible = false;
                
                lblOtherSettings.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_BAR_SETTINGS");
                trOtherSettings.Visible = false;

                chkDisplayHorizontally.Checked = currentIndicatorProp.CompoundIndicatorBarHorizontal;
                chk3DBar.Checked = currentIndicatorProp.CompoundIndicator3D;

                // Gadget settings.
                MaxData.RestrictInputForInteger(txtGadgetMajorInterval, false);
                // The bar chart's gadget intervals live in IndicatorTicDelta and
                // IndicatorTicDeltaMinor, the same properties SetStartEndAndGridIntervalValues
                // fills.
                txtGadgetMajorInterval.Text = currentIndicatorProp.IndicatorTicDelta.ToString();
                MaxData.RestrictInputForInteger(txtGadgetMinorInterval, false);
                txtGadgetMinorInterval.Text = currentIndicatorProp.IndicatorTicDeltaMinor.ToString();
            }
            else
            {
                tableDisplayGrid.Visible = false;

                LoadPositionDropDownList(true, currentIndicatorProp.IndicatorLegendPosition.ToString());
                
                chkShowPercentage.Checked = currentIndicatorProp.CompoundIndicatorPieShowValueInLegend;
                
                trDisplayLegend.Visible = false;

                trBarSettings.Visible = false;

                chkShowSpace.Checked = currentIndicatorProp.CompoundIndicatorPieSliceSpacerOn;
                // The 3D pie box is checked only when the image option is off, mirroring how
                // LoadMetricsTab shows the gradient box.
                chk3DPie.Checked = (currentIndicatorProp.CompoundIndicator3D && !currentIndicatorProp.CompoundUseImage);

                panelGadgetSettings.Visible = false;
            }

            hidChartBgColor.Value = currentIndicatorProp.IndicatorColorBackground;
            hidTitleColor.Value = currentIndicatorProp.IndicatorColorTitle;
            MaxData.RestrictInputForInteger(txtTitleFontSize, false);
            txtTitleFontSize.Text = currentIndicatorProp.IndicatorTitleFontSize.ToString();
            chkBold.Checked = currentIndicatorProp.IndicatorTitleFontBold;
            // The legend color is stored in IndicatorColorText, the same property the gauge text
            // color uses.
            hidLegendColor.Value = currentIndicatorProp.IndicatorColorText;
            MaxData.RestrictInputForInteger(txtLegendFontSize, false);
            txtLegendFontSize.Text = currentIndicatorProp.IndicatorLegendFontSize.ToString();
            chkChartDisplayCurrency.Checked = currentIndicatorProp.IndicatorShowCurrency;
        }
        else
        {
            if (ddlType.SelectedValue == ((int)MaxDashboards.INDICATORTYPE.BAR_CHART).ToString())
            {
                AssignEmptyFieldDefaultValue(txtGadgetMajorInterval, DEFAULT_CHART_TICK_INTERVAL);
                AssignEmptyFieldDefaultValue(txtGadgetMinorInterval, DEFAULT_CHART_TICK_INTERVAL_MINOR);
            }
        }

        // Repainted on every request from the hidden fields, so a color chosen before a postback
        // stays visible.
        divChartBgColor.Style.Add(HtmlTextWriterStyle.BackgroundColor, hidChartBgColor.Value);
        divTitleColor.Style.Add(HtmlTextWriterStyle.BackgroundColor, hidTitleColor.Value);
        divLegendColor.Style.Add(HtmlTextWriterStyle.BackgroundColor, hidLegendColor.Value);
    }

    /// <summary>
    /// Fills the list control's colors, fonts and border on the first load and repaints the
    /// swatches every time. The title color shares hidTitleColor with the chart Settings tab; only
    /// one of the two tabs is loaded for any indicator.
    /// </summary>
    private void LoadDisplaySettingsTab(KeyIndicatorProperties currentIndicatorProp)
    {
        if (!IsPostBack)
        {
            hidBackgroundColor.Value = currentIndicatorProp.IndicatorColorBackground;
            chkDisplayBorder.Checked = currentIndicatorProp.IndicatorDisplayBorder;
            hidBorderColor.Value = currentIndicatorProp.IndicatorColorBorder;

            hidTitleColor.Value = currentIndicatorProp.IndicatorColorTitle;
            MaxData.RestrictInputForInteger(txtTitleFontSize1, false);
            txtTitleFontSize1.Text = currentIndicatorProp.IndicatorTitleFontSize.ToString();
            chkTitleTextBold.Checked = currentIndicatorProp.IndicatorTitleFontBold;

            hidRowTextColor.Value = currentIndicatorProp.IndicatorColorTextRow;
            MaxData.RestrictInputForInteger(txtRowFontSize, false);
            txtRowFontSize.Text = currentIndicatorProp.IndicatorTextRowFontSize.ToString();
            chkRowTextBold.Checked = currentIndicatorProp.IndicatorTextRowFontBold;
            hidRowBgColor.Value = currentIndicatorProp.IndicatorColorRowBackground;
            chkApplyBgColorAltRows.Checked = currentIndicatorProp.IndicatorApplyBKColorALTRows;

            hidColumnHeaderTextColor.Value = currentIndicatorProp.IndicatorColorTextColumnHeader;
            MaxData.RestrictInputForInteger(txtColumnHeaderFontSize, false);
            txtColumnHeaderFontSize.Text = currentIndicatorProp.IndicatorTextColumnHeaderFontSize.ToString();
            chkColumnHeaderTextBold.Checked = currentIndicatorProp.IndicatorTextColumnHeaderFontBold;
            hidColumnHeaderBgColor.Value = currentIndicatorProp.IndicatorColorColumnHeaderBackground;
        }

        divBackgroundColor.Style.Add(HtmlTextWriterStyle.BackgroundColor, hidBackgroundColor.Value);
        divBorderColor.Style.Add(HtmlTextWriterStyle.BackgroundColor, hidBorderColor.Value);
        divTitleTextColor.Style.Add(HtmlTextWriterStyle.BackgroundColor, hidTitleColor.Value);
        divRowTextColor.Style.Add(HtmlTextWriterStyle.BackgroundColor, hidRowTextColor.Value);
        divRowBgColor.Style.Add(HtmlTextWriterStyle.BackgroundColor, hidRowBgColor.Value);
        divColumnHeaderTextColor.Style.Add(HtmlTextWriterStyle.BackgroundColor, hidColumnHeaderTextColor.Value);
        divColumnHeaderBgColor.Style.Add(HtmlTextWriterStyle.BackgroundColor, hidColumnHeaderBgColor.Value);
    }

    /// <summary>
    /// Reshapes the Settings tab for bar or pie without reading stored values. Bar turns the grid
    /// on and recomputes the gadget intervals from the selected metrics; pie turns show percentage
    /// on and hides the gadget panel. The legend position list is rebuilt with the pie-only choices
    /// added or dropped, keeping the current position when it still exists.
    /// </summary>
    protected void ddlType_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlType.SelectedValue == ((int)MaxDashboards.INDICATORTYPE.BAR_CHART).ToString())
        {
            tableDisplayGrid.Visible = true;
            chkDisplayGrid.Checked = true;
            tablePieChartColor.Visible = false;

            LoadPositionDropDownList(false, ddlPosition.SelectedValue);

            trShowPercentage.Visible = false;

            trDisplayLegend.Visible = true;

            lblOtherSettings.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_BAR_SETTINGS");
            trBarSettings.Visible = true;
            trOtherSettings.Visible = false;

            panelGadgetSettings.Visible = true;
            SetGridIntervalValues();
        }
        else
        {
            tableDisplayGrid.Visible = false;
            tablePieChartColor.Visible = true;

            LoadPositionDropDownList(true, ddlPosition.SelectedValue);

            trShowPercentage.Visible = true;
            chkShowPercentage.Checked = true;

            trDisplayLegend.Visible = false;

            lblOtherSettings.Text = m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_OTHER_SETTINGS");
            trBarSettings.Visible = false;
            trOtherSettings.Visible = true;

            panelGadgetSettings.Visible = false;
        }
    }

    /// <summary>
    /// Bar and pie share left, right, top and bottom; pie also gets the in-chart and outside-chart
    /// locations. Values are the ALIGNMENT numbers as text, and the item equal to position is
    /// marked.
    /// </summary>
    private void LoadPositionDropDownList(bool isPieChart, string position)
    {
        ddlPosition.Items.Clear();
        ddlPosition.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_POSITION_LEFT"), ((int)BrileDor.MaxDashboards.ALIGNMENT.LEFT).ToString()));
        ddlPosition.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_POSITION_RIGHT"), ((int)BrileDor.MaxDashboards.ALIGNMENT.RIGHT).ToString()));
        ddlPosition.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_POSITION_TOP"), ((int)BrileDor.MaxDashboards.ALIGNMENT.TOP).ToString()));
        ddlPosition.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_POSITION_BOTTOM"), ((int)BrileDor.MaxDashboards.ALIGNMENT.BOTTOM).ToString()));

        if (isPieChart)
        {
            ddlPosition.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_POSITION_DISPLAY_IN_CHART"), ((int)BrileDor.MaxDashboards.ALIGNMENT.DISPLAY_LOCATION_IN_CHART).ToString()));
            ddlPosition.Items.Add(new ListItem(m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_POSITION_DISPLAY_OUTSIDE_CHART"), ((int)BrileDor.MaxDashboards.ALIGNMENT.DISPLAY_LOCATION_OUTSIDE_CHART).ToString()));
        }

        foreach (ListItem item in ddlPosition.Items)
        {
            if (item.Value == position)
            {
                item.Selected = true;
            }
        }
    }

    /// <summary>
    /// Keeps gradient and 3D pie mutually exclusive: checking either one clears the other, and
    /// unchecking changes nothing.
    /// </summary>
    protected void GradientAnd3D_OnCheckChanged(object sender, EventArgs e)
    {
        CheckBox chkBox = (CheckBox)sender;

        if (chkBox.ID == chkGradient.ID)
        {
            if (chkGradient.Checked)
            {
                chk3DPie.Checked = false;
            }
        }
        else if (chkBox.ID == chk3DPie.ID)
        {
            if (chk3DPie.Checked)
            {
                chkGradient.Checked = false;
            }
        }
    }
    #endregion

    #region Buttons

    /// <summary>
    /// Validates, applies the edits to a copy of the session dashboard stored as
    /// Session["tempDashboard"], then opens the wizard at page 2 through client script. The ID sent
    /// is the metric chosen in the checked radio's dropdown, or the indicator's own ID when neither
    /// radio is checked, as for charts.
    /// </summary>
    protected void btnWizard_OnClick(object sender, EventArgs e)
    {
        // If session timed out, error message will be shown and return directly.
        if (Session.IsNewSession == true || Session["loginString"] == null || Session["maxAb"] == null)
        {
            panelSessionExpired.Visible = true;
            IndicatorPropertiesUpdatePanel.Visible = false;
            return;
        }

        int indicatorType;
        // Same kind detection as Page_Load uses on postbacks.
        if (String.IsNullOrEmpty(ddlIndicatorType.SelectedValue) && String.IsNullOrEmpty(ddlType.SelectedValue))
        {
            indicatorType = (int)MaxDashboards.INDICATORTYPE.CONTROL_LIST;
        }
        else if (!String.IsNullOrEmpty(ddlIndicatorType.SelectedValue))
        {
            indicatorType = Int32.Parse(ddlIndicatorType.SelectedValue);
        }
        else
        {
            indicatorType = Int32.Parse(ddlType.SelectedValue);
        }

        if (CheckFields(indicatorType))
        {
            DashboardProperties tempDashboard = new DashboardProperties((DashboardProperties)Session["dashboardProperties"]);
            SaveCurrentIndicator(indicatorType, ref tempDashboard);
            Session["tempDashboard"] = tempDashboard;

            string id = indicatorID;
            if (rbUseSearchCatalog.Checked)
            {
                id = ddlSearchMetrics.SelectedValue;
            }
            else if (rbUseSQL.Checked)
            {
                id = ddlSQLMetrics.SelectedValue;
            }

            AddbtnWizardScript(id);
        }
    }

    private void AddbtnWizardScript(string id)
    {
        // Order and ID are escaped with JavaScriptStringEncode before going into the script
        // literal. The fallback return value is computed now, after SaveCurrentIndicator has set
        // the flags, and is used when the wizard returns nothing or notModified.
        string script =
            "var result = window.showModalDialog('../DashboardWizard.aspx?order=" + HttpUtility.JavaScriptStringEncode(indicatorOrder) + "&indicatorID=" + HttpUtility.JavaScriptStringEncode(id) + "&startPage=2', window, DashboardWizardDialogParams);" +
        @"if (result && (result != 'notModified')){
			// Indicator has been changed in Dashboard Wizard.
			window.returnValue = 'postbackToShowSavedDashboard';
			window.close();
    	}
        else
        {
            // Indicator has been changed in Indicator Properties.
			window.returnValue = '" + GetReturnValue() + @"';
			window.close();
        }";
        ClientScript.RegisterStartupScript(GetType(), "wizard", SessionManagement.ScriptEnclose(script));
    }

    /// <summary>
    /// Validates and writes the edits into the session dashboard; only when a field changed is the
    /// dashboard marked Modified. The dialog then closes returning notModified, or postback, DBRead
    /// or modified from GetReturnValue.
    /// </summary>
    protected void btnOk_OnClick(object sender, EventArgs e)
    {
        DashboardProperties dashboardProp;
        // If session timed out, error message will be shown and return directly.
        if (Session.IsNewSession == true || Session["loginString"] == null || Session["maxAb"] == null)
        {
            panelSessionExpired.Visible = true;
            IndicatorPropertiesUpdatePanel.Visible = false;
            return;
        }

        int indicatorType;
        if (String.IsNullOrEmpty(ddlIndicatorType.SelectedValue) && String.IsNullOrEmpty(ddlType.SelectedValue))
        {
            indicatorType = (int)MaxDashboards.INDICATORTYPE.CONTROL_LIST;
        }
        else if (!String.IsNullOrEmpty(ddlIndicatorType.SelectedValue))
        {
            indicatorType = Int32.Parse(ddlIndicatorType.SelectedValue);
        }
        else
        {
            indicatorType = Int32.Parse(ddlType.SelectedValue);
        }

        if (CheckFields(indicatorType))
        {
            string returnValue = "notModified";
            dashboardProp = (DashboardProperties)Session["dashboardProperties"];
            if (SaveCurrentIndicator(indicatorType, ref dashboardProp))
            {
                dashboardProp.Modified = true;
                Session["dashboardProperties"] = dashboardProp;
                returnValue = GetReturnValue();
            }

            ClientScript.RegisterStartupScript(GetType(), "ok", SessionManagement.ScriptEnclose("window.returnValue='" + returnValue + "'; window.close();"));
        }
    }

    /// <summary>
    /// postback wins over DBRead, and DBRead over modified. Example: a changed metric list sets
    /// postbackRequired and a changed color list sets DBReadRequired, so the answer is postback.
    /// </summary>
    private string GetReturnValue()
    {
        if (postbackRequired)
        {
            return "postback";
        }
        if (DBReadRequired)
        {
            return "DBRead";
        }
        return "modified";
    }

    /// <summary>
    /// Puts the first-load snapshot back as the working dashboard and closes the dialog returning
    /// notModified; this handler runs no session check.
    /// </summary>
    protected void btnCancel_OnClick(object sender, EventArgs e)
    {
        Session["dashboardProperties"] = (DashboardProperties)Session["originalDashboardProperties"];
        ClientScript.RegisterStartupScript(GetType(), "close", SessionManagement.ScriptEnclose("window.returnValue='notModified'; window.close();"));
    }

    /// <summary>
    /// Checks only what each kind needs and stops at the first failure with an alert: the name
    /// always; chart title and legend font sizes, plus both gadget intervals for bars; list column
    /// widths, their total and the three font sizes; decimals for numeric LED. Other gauges need
    /// only the name.
    /// </summary>
    private bool CheckFields(int indicatorType)
    {
        if (String.IsNullOrEmpty(txtName.Text))
        {
            SessionManagement.Alert(this, m_StrMgr.GetString(STRING_MODULE, "MSG_EMPTY_NAME_FIELD"));
            return false;
        }

        // Chart indicator
        if (indicatorType == (int)MaxDashboards.INDICATORTYPE.PIE_CHART || indicatorType == (int)MaxDashboards.INDICATORTYPE.BAR_CHART)
        {
            if (String.IsNullOrEmpty(txtTitleFontSize.Text))
            {
                SessionManagement.Alert(this, m_StrMgr.GetString(STRING_MODULE, "MSG_EMPTY_TITLE_FONT_SIZE_FIELD"));
                return false;
            }
            if (String.IsNullOrEmpty(txtLegendFontSize.Text))
            {
                SessionManagement.Alert(this, m_StrMgr.GetString(STRING_MODULE, "MSG_EMPTY_LEGEND_FONT_SIZE_FIELD"));
                return false;
            }
            // Check for empty gadget settings.
            if (indicatorType == (int)MaxDashboards.INDICATORTYPE.BAR_CHART)
            {
                if (String.IsNullOrEmpty(txtGadgetMajorInterval.Text))
                {
                    SessionManagement.Alert(this, m_StrMgr.GetString(STRING_MODULE, "MSG_EMPTY_MAJOR_INTERVAL_FIELD"));
                    return false;
                }
                if (String.IsNullOrEmpty(txtGadgetMinorInterval.Text))
                {
                    SessionManagement.Alert(this, m_StrMgr.GetString(STRING_MODULE, "MSG_EMPTY_MINOR_INTERVAL_FIELD"));
                    return false;
                }
            }
        }
        else if (indicatorType == (int)MaxDashboards.INDICATORTYPE.CONTROL_LIST)
        {
            // A chosen field must have a width. && binds tighter than ||, so each line is one
            // field/width pair.
            if (!String.IsNullOrEmpty(ddlField1.SelectedValue) && String.IsNullOrEmpty(txtWidth1.Text) ||
                !String.IsNullOrEmpty(ddlField2.SelectedValue) && String.IsNullOrEmpty(txtWidth2.Text) ||
                !String.IsNullOrEmpty(ddlField3.SelectedValue) && String.IsNullOrEmpty(txtWidth3.Text) ||
                !String.IsNullOrEmpty(ddlField4.SelectedValue) && String.IsNullOrEmpty(txtWidth4.Text) ||
                !String.IsNullOrEmpty(ddlField5.SelectedValue) && String.IsNullOrEmpty(txtWidth5.Text))
            {
                SessionManagement.Alert(this, m_StrMgr.GetString(STRING_MODULE, "MSG_EMPTY_COLUMN_WIDTH_FIELD"));
                return false;
            }

            int width1 = String.IsNullOrEmpty(txtWidth1.Text) ? 0 : Convert.ToInt32(txtWidth1.Text);
            int width2 = String.IsNullOrEmpty(txtWidth2.Text) ? 0 : Convert.ToInt32(txtWidth2.Text);
            int width3 = String.IsNullOrEmpty(txtWidth3.Text) ? 0 : Convert.ToInt32(txtWidth3.Text);
            int width4 = String.IsNullOrEmpty(txtWidth4.Text) ? 0 : Convert.ToInt32(txtWidth4.Text);
            int width5 = String.IsNullOrEmpty(txtWidth5.Text) ? 0 : Convert.ToInt32(txtWidth5.Text);

            // The total of all widths must stay at 100 or less; empty slots count as 0. Example:
            // 40 + 35 + 30 = 105 is rejected, 40 + 30 + 30 = 100 passes.
            if (width1 + width2 + width3 + width4 + width5 > 100)
            {
                SessionManagement.Alert(this, m_StrMgr.GetString(STRING_MODULE, "MSG_TOTAL_COLUMN_WIDTH_OVER_LIMIT"));
                return false;
            }

            if (String.IsNullOrEmpty(txtTitleFontSize1.Text))
            {
                SessionManagement.Alert(this, m_StrMgr.GetString(STRING_MODULE, "MSG_EMPTY_TITLE_FONT_SIZE_FIELD"));
                return false;
            }

            if (String.IsNullOrEmpty(txtRowFontSize.Text))
            {
                SessionManagement.Alert(this, m_StrMgr.GetString(STRING_MODULE, "MSG_EMPTY_ROW_FONT_SIZE_FIELD"));
                return false;
            }

            if (String.IsNullOrEmpty(txtColumnHeaderFontSize.Text))
            {
                SessionManagement.Alert(this, m_StrMgr.GetString(STRING_MODULE, "MSG_EMPTY_COLUMN_FONT_SIZE_FIELD"));
                return false;
            }
        }
        // Simple indicator.
        else if (indicatorType == (int)MaxDashboards.INDICATORTYPE.NUMERIC_LED)
        {
            if (String.IsNullOrEmpty(txtDecimals.Text))
            {
                SessionManagement.Alert(this, m_StrMgr.GetString(STRING_MODULE, "MSG_EMPTY_DECIMALS_FIELD"));
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Writes the controls back into the dashboard in the same tab grouping Page_Load used, and
    /// returns whether anything changed. For list controls and gauges SaveMetricsTab runs first,
    /// because a new metric can replace the indicator object the other tabs then write into.
    /// </summary>
    private bool SaveCurrentIndicator(int indicatorType, ref DashboardProperties dashboardProperties)
    {
        KeyIndicatorProperties indicator = dashboardProperties.GetKeyIndicatorByID(indicatorID);

        // The indicator displaytype is chart type.
        if (indicatorType == (int)MaxDashboards.INDICATORTYPE.PIE_CHART || indicatorType == (int)MaxDashboards.INDICATORTYPE.BAR_CHART)
        {
            SaveDetailsTab(indicatorType, ref indicator);
            SaveMetricsTab(dashboardProperties.Dashboard_ID, ref indicator);
            SaveSettingsTab(indicatorType, ref indicator);
        }
        else if (indicatorType == (int)MaxDashboards.INDICATORTYPE.CONTROL_LIST)
        {
            indicator = SaveMetricsTab(ref dashboardProperties);
            indicator.IndicatorDisplayType = (int)MaxDashboards.INDICATORTYPE.CONTROL_LIST;

            SaveDetailsTab(indicatorType, ref indicator);
            SaveGaugeSettingsTab(indicatorType, ref indicator);
            SaveDisplaySettingsTab(indicatorType, ref indicator);
        }
        else
        {
            indicator = SaveMetricsTab(ref dashboardProperties);
            SaveDetailsTab(indicatorType, ref indicator);
            SaveIndicatorTypeTab(ref indicator);
            SaveAlarmSettingsTab(ref indicator);
            SaveColorSettingsTab(ref indicator);
            SaveGaugeSettingsTab(indicatorType, ref indicator);
            // Gauge edits are written back into the dashboard with UpdateKeyIndicator before the
            // apply-to-all pass below.
            dashboardProperties.UpdateKeyIndicator(indicator);

            // Need to check "Apply to all" checkbox in color, alarm, currency and tick interval section.
            if (chkAlarmSettingsApplyToAll.Checked || chkTextColorApplyToAll.Checked || chkNeedleColorApplyToAll.Checked || chkAlarmColorApplyToAll.Checked)
            {
                // Every other indicator, of any kind, takes the alarm level and enabled flag, and
                // the text, needle and alarm colors, from this page when the matching box is
                // checked; differences there also count toward modified.
                for (int i = 0; i < dashboardProperties.GetNumberOfKeyIndicators(); i++)
                {
                    KeyIndicatorProperties indicatorToApply = dashboardProperties.GetKeyIndicatorByIndex(i);
                    if (indicatorToApply.IndicatorID != indicator.IndicatorID)
                    {
                        if (chkAlarmSettingsApplyToAll.Checked)
                        {
                            SaveAlarmSettings(ref indicatorToApply);
                        }

                        if (chkTextColorApplyToAll.Checked)
                        {
                            SaveTextColor(ref indicatorToApply);
                        }

                        if (chkNeedleColorApplyToAll.Checked)
                        {
                            SaveNeedleColor(ref indicatorToApply);
                        }

                        if (chkAlarmColorApplyToAll.Checked)
                        {
                            SaveAlarmColor(ref indicatorToApply);
                        }

                        dashboardProperties.UpdateKeyIndicator(indicatorToApply);
                    }
                }
            }
        }

        return modified;
    }

    /// <summary>
    /// Owner and read access are turned from the selected option keys into user IDs by
    /// MaxData.GetUserIDByKey. Only charts save their type here; gauges save it in
    /// SaveIndicatorTypeTab and list controls are set to CONTROL_LIST by SaveCurrentIndicator.
    /// </summary>
    private void SaveDetailsTab(int indicatorType, ref KeyIndicatorProperties currentIndicatorProp)
    {
        currentIndicatorProp.IndicatorTitle = FieldModified(currentIndicatorProp.IndicatorTitle, txtName.Text);
        currentIndicatorProp.IndicatorDescription = FieldModified(currentIndicatorProp.IndicatorDescription, txtDescription.Text);
        currentIndicatorProp.Owner = FieldModified(currentIndicatorProp.Owner, MaxData.GetUserIDByKey(this, userAccess, ddlFullAccess.SelectedValue));
        currentIndicatorProp.ReadAccess = FieldModified(currentIndicatorProp.ReadAccess, MaxData.GetUserIDByKey(this, userAccess, ddlReadAccess.SelectedValue));

        if (indicatorType == (int)MaxDashboards.INDICATORTYPE.BAR_CHART || indicatorType == (int)MaxDashboards.INDICATORTYPE.PIE_CHART)
        {
            // Uses the postback variant, so switching between bar and pie makes GetReturnValue
            // answer postback.
            currentIndicatorProp.IndicatorDisplayType = FieldModifiedRequirePostback(currentIndicatorProp.IndicatorDisplayType, Int32.Parse(ddlType.SelectedValue));
        }
    }

    /// <summary>
    /// Saves the gauge type with the postback variant, the scaling unit parsed as a double after
    /// empty input is refilled with 1, and the chosen background image name.
    /// </summary>
    private void SaveIndicatorTypeTab(ref KeyIndicatorProperties currentIndicatorProp)
    {
        // JavaScript will not always work ( especially when user uses tab indexes ), 
        // so fill empty fields with defaults
        AssignEmptyFieldDefaultValue(txtUnit, DEFAULT_UNIT_EQUIVALENT);

        currentIndicatorProp.IndicatorDisplayType = FieldModifiedRequirePostback(currentIndicatorProp.IndicatorDisplayType, Int32.Parse(ddlIndicatorType.SelectedValue));
        currentIndicatorProp.IndicatorScalingUnit = FieldModifiedRequirePostback(currentIndicatorProp.IndicatorScalingUnit, double.Parse(txtUnit.Text));
        currentIndicatorProp.IndicatorBKImageFilename = FieldModified(currentIndicatorProp.IndicatorBKImageFilename, hidStyleImgFilename.Value);
    }

    private void SaveAlarmSettingsTab(ref KeyIndicatorProperties currentIndicatorProp)
    {
        SaveAlarmSettings(ref currentIndicatorProp);
    }

    /// <summary>
    /// Also used by the apply-to-all pass, so it always reads txtAlarmLevel and chkEnabled from
    /// this page, whichever indicator it writes into.
    /// </summary>
    private void SaveAlarmSettings(ref KeyIndicatorProperties currentIndicatorProp)
    {
        // JavaScript will not always work ( especially when user uses tab indexes ), 
        // so fill empty fields with defaults
        AssignEmptyFieldDefaultValue(txtAlarmLevel, DEFAULT_ALARM_LEVEL);

        currentIndicatorProp.IndicatorAlarmValue = FieldModified(currentIndicatorProp.IndicatorAlarmValue, double.Parse(txtAlarmLevel.Text));
        currentIndicatorProp.IndicatorEnable = FieldModified(currentIndicatorProp.IndicatorEnable, chkEnabled.Checked);
    }

    /// <summary>
    /// Each color setter also serves the apply-to-all pass and reads its hidden field from this
    /// page.
    /// </summary>
    private void SaveColorSettingsTab(ref KeyIndicatorProperties currentIndicatorProp)
    {
        SaveTextColor(ref currentIndicatorProp);
        SaveNeedleColor(ref currentIndicatorProp);
        SaveAlarmColor(ref currentIndicatorProp);
    }

    private void SaveTextColor(ref KeyIndicatorProperties currentIndicatorProp)
    {
        currentIndicatorProp.IndicatorColorText = FieldModified(currentIndicatorProp.IndicatorColorText, hidTextColor.Value);
    }

    private void SaveNeedleColor(ref KeyIndicatorProperties currentIndicatorProp)
    {
        currentIndicatorProp.IndicatorColorNeedle = FieldModified(currentIndicatorProp.IndicatorColorNeedle, hidNeedleColor.Value);
    }

    private void SaveAlarmColor(ref KeyIndicatorProperties currentIndicatorProp)
    {
        currentIndicatorProp.IndicatorColorBand = FieldModified(currentIndicatorProp.IndicatorColorBand, hidAlarmColor.Value);
    }

    /// <summary>
    /// List controls save their column setup; numeric LED saves currency from chkDisplayCurrency,
    /// decimals and text size; other gauges save chkCurrency and the display scale flag.
    /// </summary>
    private void SaveGaugeSettingsTab(int indicatorType, ref KeyIndicatorProperties currentIndicatorProp)
    {
        if (indicatorType == (int)BrileDor.MaxDashboards.INDICATORTYPE.CONTROL_LIST)
        {
            SaveListControlProperties(ref currentIndicatorProp);
        }
        else if (indicatorType == (int)MaxDashboards.INDICATORTYPE.NUMERIC_LED)
        {
            currentIndicatorProp.IndicatorShowCurrency = FieldModified(currentIndicatorProp.IndicatorShowCurrency, chkDisplayCurrency.Checked);
            currentIndicatorProp.IndicatorNumberOfDecimals = FieldModified(currentIndicatorProp.IndicatorNumberOfDecimals, Int16.Parse(txtDecimals.Text));
            currentIndicatorProp.IndicatorTextSize = FieldModified(currentIndicatorProp.IndicatorTextSize, Int16.Parse(ddlTextSize.SelectedValue));
        }
        else
        {
            currentIndicatorProp.IndicatorShowCurrency = FieldModified(currentIndicatorProp.IndicatorShowCurrency, chkCurrency.Checked);
            currentIndicatorProp.IndicatorEnableScale = FieldModified(currentIndicatorProp.IndicatorEnableScale, chkDisplayScale.Checked);
        }
    }

    /// <summary>
    /// Row count: empty, 0 or negative gives 20. Fields, widths and alignments are joined with
    /// semicolons in slot order, skipping slots with no field: fields Name and City with widths 60
    /// and 40 give Name;City and 60;40. Field list, sort field, sort order and row count use the
    /// DBRead variant, so changing any of them makes GetReturnValue answer DBRead.
    /// </summary>
    private void SaveListControlProperties(ref KeyIndicatorProperties indicator)
    {
        int numOfRows = DEFAULT_MAX_NUMBER_OF_ROWS;
        if (!String.IsNullOrEmpty(txtNumOfRows.Text))
        {
            numOfRows = Convert.ToInt32(txtNumOfRows.Text);
        }
        int i = 0 < numOfRows ? numOfRows : DEFAULT_MAX_NUMBER_OF_ROWS;
        indicator.IndicatorNumberOfRows = FieldModifiedRequireDBRead(indicator.IndicatorNumberOfRows, i);

        string fields = "";
        string widths = "";
        string alignments = "";
        if (!String.IsNullOrEmpty(ddlField1.SelectedValue))
        {
            fields += ddlField1.SelectedValue;
            widths += txtWidth1.Text;
            alignments += ddlAlignment1.SelectedValue;
        }

        if (!String.IsNullOrEmpty(ddlField2.SelectedValue))
        {
            fields += ";" + ddlField2.SelectedValue;
            widths += ";" + txtWidth2.Text;
            alignments += ";" + ddlAlignment2.SelectedValue;
        }

        if (!String.IsNullOrEmpty(ddlField3.SelectedValue))
        {
            fields += ";" + ddlField3.SelectedValue;
            widths += ";" + txtWidth3.Text;
            alignments += ";" + ddlAlignment3.SelectedValue;
        }

        if (!String.IsNullOrEmpty(ddlField4.SelectedValue))
        {
            fields += ";" + ddlField4.SelectedValue;
            widths += ";" + txtWidth4.Text;
            alignments += ";" + ddlAlignment4.SelectedValue;
        }

        if (!String.IsNullOrEmpty(ddlField5.SelectedValue))
        {
            fields += ";" + ddlField5.SelectedValue;
            widths += ";" + txtWidth5.Text;
            alignments += ";" + ddlAlignment5.SelectedValue;
        }
        indicator.IndicatorFields = FieldModifiedRequireDBRead(indicator.IndicatorFields, fields);
        indicator.IndicatorColumnWidth = FieldModified(indicator.IndicatorColumnWidth, widths);
        indicator.IndicatorColumnAlignment = FieldModified(indicator.IndicatorColumnAlignment, alignments);

        indicator.IndicatorSortBy = FieldModifiedRequireDBRead(indicator.IndicatorSortBy, ddlSortBy.SelectedValue);
        indicator.IndicatorSortOrder = FieldModifiedRequireDBRead(indicator.IndicatorSortOrder, Convert.ToInt16(ddlSortOrder.SelectedValue));
    }

    /// <summary>
    /// For gauges and list controls. When the chosen metric differs from indicatorID, that metric's
    /// indicator takes over: an existing one is reused, otherwise a copy of the current one gets
    /// the new ID and is added. It becomes visible, takes the current size, and swaps order and
    /// float style with the current one, which is hidden. A replaced search metric is deleted.
    /// Returns the indicator the other tabs write into.
    /// </summary>
    private KeyIndicatorProperties SaveMetricsTab(ref DashboardProperties currentDashboardProp)
    {
        string newMetric = "";
        if (rbUseSearchCatalog.Checked)
        {
            newMetric = ddlSearchMetrics.SelectedValue;
        }
        else
        {
            newMetric = ddlSQLMetrics.SelectedValue;
        }

        // When the metric is unchanged this is the edited indicator itself, because its ID equals
        // indicatorID.
        KeyIndicatorProperties newIndicator = currentDashboardProp.GetKeyIndicatorByID(newMetric);
        if (newMetric != indicatorID)
        {
            postbackRequired = true;
            KeyIndicatorProperties currentIndicator = currentDashboardProp.GetKeyIndicatorByID(indicatorID);
            if ((currentDashboardProp.GetKeyIndicatorByID(newMetric)) != null)
            {
                newIndicator = currentDashboardProp.GetKeyIndicatorByID(newMetric);
            }
            else
            {
                newIndicator = new KeyIndicatorProperties(currentIndicator);
                newIndicator.IndicatorID = newMetric;
                newIndicator.ChartFloatStyle = (int)EnhancedListView.ChartFloatStyleType.Left;
                // A brand-new indicator starts with Left float and First order, which the swap
                // below hands to the old, now hidden, indicator.
                newIndicator.IndicatorOrder = (int)EnhancedListView.IndicatorOrder.First;                
                currentDashboardProp.AddKeyIndicator(newIndicator);
            }
            newIndicator.IndicatorVisible = true;
            newIndicator.IndicatorHeight = currentIndicator.IndicatorHeight;
            newIndicator.IndicatorWidth = currentIndicator.IndicatorWidth;
            int order = currentIndicator.IndicatorOrder;
            short floatStyle = currentIndicator.ChartFloatStyle;
            currentIndicator.IndicatorOrder = newIndicator.IndicatorOrder;
            currentIndicator.ChartFloatStyle = newIndicator.ChartFloatStyle;
            newIndicator.IndicatorOrder = order;
            newIndicator.ChartFloatStyle = floatStyle;
            currentIndicator.IndicatorVisible = false;
            currentDashboardProp.UpdateKeyIndicator(currentIndicator);
            modified = true;

            // If the replaced indicator is a search metric, delete it from the database.
            MetricProperties currentMetric = DsbG.GetMetric(dashboardPageType, sDB, sUID, currentIndicator.IndicatorID);
            if (currentMetric != null)
            {
                if (currentMetric.IsSearchMetric)
                {
                    DsbG.DeleteMetric(dashboardPageType, sDB, sUID, currentDashboardProp.Dashboard_ID, currentMetric.MetricID);
                }
            }
        }

        return newIndicator;
    }

    /// <summary>
    /// For charts: builds CompoundIndicators and CompoundIndicatorValueColors from SelectedList. In
    /// SQL mode each item is matched to a metric from DsbG.GetMetrics and its ID, image and color
    /// collected in list order, so two items can give 5;9 and #C0C0C0;#336699. In search mode the
    /// single item's value, a bare ID, is stored with no colors. A search metric that was first
    /// before and differs from the new ID list is deleted.
    /// </summary>
    private void SaveMetricsTab(string currentDashboardID, ref KeyIndicatorProperties currentIndicatorProp)
    {
        // Combine all the metricIDs, than save it in the Indicator structure. 
        string metricIDs = "";
        string imageFiles = "";
        string colors = "";
        if (btnSwitchMetric.Text == m_StrMgr.GetString(STRING_MODULE, "GEN_INDICATOR_PROPERTIES_USE_SEARCH"))
        {
            ArrayList metrics = new ArrayList();

            DsbG.GetMetrics(dashboardPageType, sDB, sUID, ref metrics);
            foreach (ListItem item in SelectedList.Items)
            {
                for (int i = 0; i < metrics.Count; i++)
                {
                    MetricProperties currentMetric = (MetricProperties)metrics[i];
                    string metricID = currentMetric.MetricID;
                    string metricImage = "";
                    string metricColor = "";

                    // The break keeps one metric per item: the first in DsbG's list whose ID
                    // appears in the item value.
                    if (item.Value.Contains(metricID))
                    {
                        GetSelectedMetricImageAndColor(item.Value, ref metricID, ref metricImage, ref metricColor);
                        
                        // Image and color are appended before metricIDs because the separator test
                        // checks whether metricIDs is still empty; this keeps the three lists
                        // aligned by position.
                        imageFiles += String.IsNullOrEmpty(metricIDs) ? metricImage : ";" + metricImage;
                        colors += String.IsNullOrEmpty(metricIDs) ? metricColor : ";" + metricColor;
                        metricIDs += String.IsNullOrEmpty(metricIDs) ? metricID : ";" + metricID;

                        break;
                    }
                }
            }
        }
        else
        {
            metricIDs = SelectedList.Items[0].Value;
            imageFiles = "";
            colors = "";
        }

        string[] previousMetricsIDs = null;
        if (!String.IsNullOrEmpty(currentIndicatorProp.CompoundIndicators))
        {
            previousMetricsIDs = currentIndicatorProp.CompoundIndicators.Split(';');
        }
        MetricProperties previousMetric = DsbG.GetMetric(dashboardPageType, sDB, sUID, previousMetricsIDs[0]);
        if (previousMetric != null)
        {
            if (previousMetric.IsSearchMetric && previousMetric.MetricID != metricIDs)
            {
                DsbG.DeleteMetric(dashboardPageType, sDB, sUID, currentDashboardID, previousMetric.MetricID);
            }
        }

        currentIndicatorProp.CompoundUseImage = FieldModified(currentIndicatorProp.CompoundUseImage, chkGradient.Checked);
        // The ID list uses the postback variant and the color list the DBRead variant, so a
        // changed metric set wins in GetReturnValue over a changed color alone.
        currentIndicatorProp.CompoundIndicators = FieldModifiedRequirePostback(currentIndicatorProp.CompoundIndicators, metricIDs);
        currentIndicatorProp.CompoundIndicatorValueColors = FieldModifiedRequireDBRead(currentIndicatorProp.CompoundIndicatorValueColors, colors);
    }

    /// <summary>
    /// Bar charts save legend display, horizontal bars, 3D, grid and both gadget intervals; pies
    /// save show percentage, slice spacing and 3D. Both then save background, title, legend and
    /// currency settings.
    /// </summary>
    private void SaveSettingsTab(int indicatorType, ref KeyIndicatorProperties currentIndicatorProp)
    {
        if (indicatorType == (int)MaxDashboards.INDICATORTYPE.BAR_CHART)
        {
            currentIndicatorProp.CompoundIndicatorDisplayLegend = FieldModified(currentIndicatorProp.CompoundIndicatorDisplayLegend, chkDisplayLegend.Checked);
            currentIndicatorProp.CompoundIndicatorBarHorizontal = FieldModified(currentIndicatorProp.CompoundIndicatorBarHorizontal, chkDisplayHorizontally.Checked);
            currentIndicatorProp.CompoundIndicator3D = FieldModified(currentIndicatorProp.CompoundIndicator3D, chk3DBar.Checked);

            // JavaScript will not always work ( especially when user uses tab indexes ), 
            // so fill empty fields with defaults
            AssignEmptyFieldDefaultValue(txtGadgetMajorInterval, DEFAULT_CHART_TICK_INTERVAL);
            AssignEmptyFieldDefaultValue(txtGadgetMinorInterval, DEFAULT_CHART_TICK_INTERVAL_MINOR);

            currentIndicatorProp.CompoundIndicatorGridOn = FieldModified(currentIndicatorProp.CompoundIndicatorGridOn, chkDisplayGrid.Checked);
            // Both interval boxes were refilled just above when empty, so double.Parse always has
            // text to read here.
            currentIndicatorProp.IndicatorTicDelta = FieldModified(currentIndicatorProp.IndicatorTicDelta, double.Parse(txtGadgetMajorInterval.Text));
            currentIndicatorProp.IndicatorTicDeltaMinor = FieldModified(currentIndicatorProp.IndicatorTicDeltaMinor, double.Parse(txtGadgetMinorInterval.Text));
        }
        else
        {
            currentIndicatorProp.CompoundIndicatorPieShowValueInLegend = FieldModified(currentIndicatorProp.CompoundIndicatorPieShowValueInLegend, chkShowPercentage.Checked);
            currentIndicatorProp.CompoundIndicatorPieSliceSpacerOn = FieldModified(currentIndicatorProp.CompoundIndicatorPieSliceSpacerOn, chkShowSpace.Checked);
            currentIndicatorProp.CompoundIndicator3D = FieldModified(currentIndicatorProp.CompoundIndicator3D, chk3DPie.Checked);
        }

        // Background, title, legend color, legend size, legend position and currency are shared by
        // both chart types.
        currentIndicatorProp.IndicatorColorBackground = FieldModified(currentIndicatorProp.IndicatorColorBackground, hidChartBgColor.Value);
        currentIndicatorProp.IndicatorColorTitle = FieldModified(currentIndicatorProp.IndicatorColorTitle, hidTitleColor.Value);
        currentIndicatorProp.IndicatorTitleFontSize = FieldModified(currentIndicatorProp.IndicatorTitleFontSize, Int16.Parse(txtTitleFontSize.Text));
        currentIndicatorProp.IndicatorTitleFontBold = FieldModified(currentIndicatorProp.IndicatorTitleFontBold, chkBold.Checked);
        currentIndicatorProp.IndicatorColorText = FieldModified(currentIndicatorProp.IndicatorColorText, hidLegendColor.Value);
        currentIndicatorProp.IndicatorLegendFontSize = FieldModified(currentIndicatorProp.IndicatorLegendFontSize, Int16.Parse(txtLegendFontSize.Text));
        currentIndicatorProp.IndicatorLegendPosition = FieldModified(currentIndicatorProp.IndicatorLegendPosition, Int16.Parse(ddlPosition.SelectedValue));
        currentIndicatorProp.IndicatorShowCurrency = FieldModified(currentIndicatorProp.IndicatorShowCurrency, chkChartDisplayCurrency.Checked);
    }

    /// <summary>
    /// Saves the list control's background, border, title, row and column header settings from the
    /// Display Settings tab; font sizes are parsed as Int16 after CheckFields has rejected empty
    /// boxes.
    /// </summary>
    private void SaveDisplaySettingsTab(int indicatorType, ref KeyIndicatorProperties currentIndicatorProp)
    {
        currentIndicatorProp.IndicatorColorBackground = FieldModified(currentIndicatorProp.IndicatorColorBackground, hidBackgroundColor.Value);
        currentIndicatorProp.IndicatorDisplayBorder = FieldModified(currentIndicatorProp.IndicatorDisplayBorder, chkDisplayBorder.Checked);
        currentIndicatorProp.IndicatorColorBorder = FieldModified(currentIndicatorProp.IndicatorColorBorder, hidBorderColor.Value);

        currentIndicatorProp.IndicatorColorTitle = FieldModified(currentIndicatorProp.IndicatorColorTitle, hidTitleColor.Value);
        currentIndicatorProp.IndicatorTitleFontSize = FieldModified(currentIndicatorProp.IndicatorTitleFontSize, Int16.Parse(txtTitleFontSize1.Text));
        currentIndicatorProp.IndicatorTitleFontBold = FieldModified(currentIndicatorProp.IndicatorTitleFontBold, chkTitleTextBold.Checked);

        currentIndicatorProp.IndicatorColorTextRow = FieldModified(currentIndicatorProp.IndicatorColorTextRow, hidRowTextColor.Value);
        currentIndicatorProp.IndicatorTextRowFontSize = FieldModified(currentIndicatorProp.IndicatorTextRowFontSize, Int16.Parse(txtRowFontSize.Text));
        currentIndicatorProp.IndicatorTextRowFontBold = FieldModified(currentIndicatorProp.IndicatorTextRowFontBold, chkRowTextBold.Checked);
        currentIndicatorProp.IndicatorColorRowBackground = FieldModified(currentIndicatorProp.IndicatorColorRowBackground, hidRowBgColor.Value);
        currentIndicatorProp.IndicatorApplyBKColorALTRows = FieldModified(currentIndicatorProp.IndicatorApplyBKColorALTRows, chkApplyBgColorAltRows.Checked);

        currentIndicatorProp.IndicatorColorTextColumnHeader = FieldModified(currentIndicatorProp.IndicatorColorTextColumnHeader, hidColumnHeaderTextColor.Value);
        currentIndicatorProp.IndicatorTextColumnHeaderFontSize = FieldModified(currentIndicatorProp.IndicatorTextColumnHeaderFontSize, Int16.Parse(txtColumnHeaderFontSize.Text));
        currentIndicatorProp.IndicatorTextColumnHeaderFontBold = FieldModified(currentIndicatorProp.IndicatorTextColumnHeaderFontBold, chkColumnHeaderTextBold.Checked);
        currentIndicatorProp.IndicatorColorColumnHeaderBackground = FieldModified(currentIndicatorProp.IndicatorColorColumnHeaderBackground, hidColumnHeaderBgColor.Value);
    }

    /// <summary>
    /// Derives the range and tick intervals from current metric values: bar charts read every
    /// compound metric, others their own metric, and a search metric gives one value or a tagged
    /// series. The maximum is raised by 10%, rounded up to a multiple of ten, and the intervals
    /// follow from its leading digit. Example: 37 becomes 40.7, 41, then 50; with no value above 0
    /// the DEFAULT_ constants are stored instead.
    /// </summary>
    private void SetStartEndAndGridIntervalValues(ref KeyIndicatorProperties indicator)
    {
        double maxValue = 0.0;
        string metricID = "";
        string[] compoundMetricIDs = null;
        if (indicator.IndicatorDisplayType == (int)BrileDor.MaxDashboards.INDICATORTYPE.BAR_CHART)
        {
            compoundMetricIDs = indicator.CompoundIndicators.Split(';');
            metricID = compoundMetricIDs[0];
        }
        else
        {
            metricID = indicator.IndicatorID;
        }

        MetricProperties currentMetric = DsbG.GetMetric(dashboardPageType, sDB, sUID, metricID);
        if (currentMetric.IsSearchMetric)
        {
            string percentage = "";
            string tag = "[s|e|p]";
            string metricValue = DsbG.GetMetricValue(dashboardPageType, sDB, sUID, currentMetric.MetricID, indicator.IndicatorDisplayType);

            // The tagged form is cut after the first '=' and its last character dropped, then
            // split on the tag. Each pass reads the piece after a tag and skips the piece after
            // the next one: in [s|e|p]12[s|e|p]7[s|e|p]30 the values 12 and 30 are compared and 7
            // is not.
            if (metricValue.Contains(tag))
            {
                metricValue = metricValue.Substring(metricValue.IndexOf('=') + 1);
                metricValue = metricValue.Substring(0, metricValue.Length - 1);

                int index = metricValue.IndexOf(tag);

                while (index > -1)
                {
                    metricValue = metricValue.Substring(index + tag.Length);
                    index = metricValue.IndexOf(tag);

                    if (index > -1)
                    {
                        percentage = metricValue.Substring(0, index);
                        metricValue = metricValue.Substring(index + tag.Length);
                        index = metricValue.IndexOf(tag);
                    }
                    else
                    {
                        percentage = metricValue;
                    }

                    if (!String.IsNullOrEmpty(percentage) && double.Parse(percentage) > maxValue)
                    {
                        maxValue = double.Parse(percentage);
                    }
                }
            }
            else
            {
                maxValue = CompareMaxValueWithMetricValue(maxValue, metricValue);
            }
        }
        else if (indicator.IndicatorDisplayType == (int)BrileDor.MaxDashboards.INDICATORTYPE.BAR_CHART)
        {
            foreach (string id in compoundMetricIDs)
            {
                string metricValue = DsbG.GetMetricValue(dashboardPageType, sDB, sUID, id, indicator.IndicatorDisplayType);
                maxValue = CompareMaxValueWithMetricValue(maxValue, metricValue);
            }
        }
        else
        {
            string metricValue = DsbG.GetMetricValue(dashboardPageType, sDB, sUID, currentMetric.MetricID, indicator.IndicatorDisplayType);
            maxValue = CompareMaxValueWithMetricValue(maxValue, metricValue);
        }

        indicator.IndicatorMinValue = 0.0;

        // Worked example: 85 gives 93.5, then 94, then 100. mvLength counts the digits of 100 / 10
        // = 10, which is 2, so firstDigit = 100 / 100 = 1, the major interval 10 and the minor 5.
        if (maxValue > 0)
        {
            maxValue = System.Math.Ceiling(maxValue * 1.1);
            maxValue += (maxValue % 10 == 0 ? 0 : (10 - (maxValue % 10)));

            // maxValue is a multiple of ten here, so firstDigit always lies in [1, 10). Example:
            // 70 has mvLength 1 and firstDigit 7, giving major 10 and minor 5; 40 gives firstDigit
            // 4, major 5 and minor 1.
            double mvLength = ((int)(maxValue / 10)).ToString().Length;
            double firstDigit = maxValue / System.Math.Pow(10, mvLength);
            double majorInt = 1.0;
            double minorInt = 0.0;

            if (firstDigit <= 1)
            {
                majorInt = System.Math.Pow(10, mvLength - 1);
                minorInt = (majorInt % 2 == 0 ? majorInt / 2 : 0.0);
            }
            else if (firstDigit <= 5)
            {
                majorInt = 5 * System.Math.Pow(10, mvLength - 1);
                minorInt = (majorInt % 2 == 0 ? majorInt / 2 : 1.0);
            }
            else
            {
                majorInt = System.Math.Pow(10, mvLength);
                minorInt = majorInt / 2;
            }

            // The minor interval is stored only for bar charts.
            indicator.IndicatorMaxValue = FieldModified(indicator.IndicatorMaxValue, maxValue);
            indicator.IndicatorTicDelta = FieldModified(indicator.IndicatorTicDelta, majorInt);
            if (indicator.IndicatorDisplayType == (int)BrileDor.MaxDashboards.INDICATORTYPE.BAR_CHART)
            {
                indicator.IndicatorTicDeltaMinor = FieldModified(indicator.IndicatorTicDeltaMinor, minorInt);
            }
        }
        else
        {
            if (indicator.IndicatorDisplayType == (int)MaxDashboards.INDICATORTYPE.BAR_CHART)
            {
                indicator.IndicatorMaxValue = FieldModified(indicator.IndicatorMaxValue, Convert.ToDouble(DEFAULT_CHART_END_VALUE));
                indicator.IndicatorTicDelta = FieldModified(indicator.IndicatorTicDelta, Convert.ToDouble(DEFAULT_CHART_TICK_INTERVAL));
                indicator.IndicatorTicDeltaMinor = FieldModified(indicator.IndicatorTicDeltaMinor, Convert.ToDouble(DEFAULT_CHART_TICK_INTERVAL_MINOR));
            }
            else
            {
                indicator.IndicatorMaxValue = FieldModified(indicator.IndicatorMaxValue, Convert.ToDouble(DEFAULT_END_VALUE));
                indicator.IndicatorTicDelta = FieldModified(indicator.IndicatorTicDelta, Convert.ToDouble(DEFAULT_TICK_INTERVAL));
            }
        }
    }

    /// <summary>
    /// Same rounding as SetStartEndAndGridIntervalValues, but driven by SelectedList and written
    /// into the gadget text boxes instead of the indicator. The metric ID is the first semicolon
    /// piece of the selected value without metricID=, so a bare search-mode ID passes through
    /// unchanged. No selection gives an empty ID and the defaults 10 and 5.
    /// </summary>
    private void SetGridIntervalValues()
    {
        double maxValue = 0.0;

        // Separate metric IDs.
        string[] metricAndImage = SelectedList.SelectedValue.Split(';');
        string metricID = metricAndImage[0].Replace("metricID=", "");

        if (!String.IsNullOrEmpty(metricID))
        {
            MetricProperties currentMetric = DsbG.GetMetric(dashboardPageType, sDB, sUID, metricID);
            if (currentMetric.IsSearchMetric)
            {
                string percentage = "";
                string tag = "[s|e|p]";
                string metricValue = DsbG.GetMetricValue(dashboardPageType, sDB, sUID, currentMetric.MetricID, (int)BrileDor.MaxDashboards.INDICATORTYPE.BAR_CHART);

                if (metricValue.Contains(tag))
                {
                    metricValue = metricValue.Substring(metricValue.IndexOf('=') + 1);
                    metricValue = metricValue.Substring(0, metricValue.Length - 1);

                    int index = metricValue.IndexOf(tag);

                    while (index > -1)
                    {
                        metricValue = metricValue.Substring(index + tag.Length);
                        index = metricValue.IndexOf(tag);

                        if (index > -1)
                        {
                            percentage = metricValue.Substring(0, index);
                            metricValue = metricValue.Substring(index + tag.Length);
                            index = metricValue.IndexOf(tag);
                        }
                        else
                        {
                            percentage = metricValue;
                        }

                        if (!String.IsNullOrEmpty(percentage) && double.Parse(percentage) > maxValue)
                        {
                            maxValue = double.Parse(percentage);
                        }
                    }
                }
                else
                {
                    maxValue = CompareMaxValueWithMetricValue(maxValue, metricValue);
                }
            }
            else
            {
                // For SQL metrics every item in SelectedList counts toward the maximum, not only
                // the selected one.
                foreach (ListItem item in SelectedList.Items)
                {
                    metricAndImage = item.Value.Split(';');
                    metricID = metricAndImage[0].Replace("metricID=", "");

                    string metricValue = DsbG.GetMetricValue(dashboardPageType, sDB, sUID, metricID, (int)BrileDor.MaxDashboards.INDICATORTYPE.BAR_CHART);
                    maxValue = CompareMaxValueWithMetricValue(maxValue, metricValue);
                }

            }
            if (maxValue > 0)
            {
                maxValue = System.Math.Ceiling(maxValue * 1.1);
                maxValue += (maxValue % 10 == 0 ? 0 : (10 - (maxValue % 10)));

                double mvLength = ((int)(maxValue / 10)).ToString().Length;
                double firstDigit = maxValue / System.Math.Pow(10, mvLength);
                double majorInt = 1.0;
                double minorInt = 0.0;

                if (firstDigit <= 1)
                {
                    majorInt = System.Math.Pow(10, mvLength - 1);
                    minorInt = (majorInt % 2 == 0 ? majorInt / 2 : 0.0);
                }
                else if (firstDigit <= 5)
                {
                    majorInt = 5 * System.Math.Pow(10, mvLength - 1);
                    minorInt = (majorInt % 2 == 0 ? majorInt / 2 : 1.0);
                }
                else
                {
                    majorInt = System.Math.Pow(10, mvLength);
                    minorInt = majorInt / 2;
                }

                txtGadgetMajorInterval.Text = majorInt.ToString();
                txtGadgetMinorInterval.Text = minorInt.ToString();
            }
            else
            {
                // Default values.
                txtGadgetMajorInterval.Text = DEFAULT_CHART_TICK_INTERVAL;
                txtGadgetMinorInterval.Text = DEFAULT_CHART_TICK_INTERVAL_MINOR;
            }
        }
        else
        {
            // Default values.
            txtGadgetMajorInterval.Text = DEFAULT_CHART_TICK_INTERVAL;
            txtGadgetMinorInterval.Text = DEFAULT_CHART_TICK_INTERVAL_MINOR;
        }
    }

    /// <summary>
    /// Takes the text after the first '=' and drops its last character, then returns the larger of
    /// that number and maxValue. Example: x=42; with maxValue 30 returns 42; an empty remainder
    /// keeps maxValue. Text with no '=' is used whole before the last character is dropped.
    /// </summary>
    private double CompareMaxValueWithMetricValue(double maxValue, string metricValue)
    {
        metricValue = metricValue.Substring(metricValue.IndexOf('=') + 1);
        metricValue = metricValue.Substring(0, metricValue.Length - 1);

        if (!String.IsNullOrEmpty(metricValue) && double.Parse(metricValue) > maxValue)
        {
            return double.Parse(metricValue);
        }
        else
        {
            return maxValue;
        }
    }


    /// <summary>
    /// Returns newValue and flags a change when it differs from the original, except that a null
    /// original and an empty new value count as equal. Example: null against "" leaves modified
    /// alone, null against "a" sets it, "a" against "" sets it.
    /// </summary>
    private string FieldModified(string originalValue, string newValue)
    {
        if (originalValue != null || newValue != "")
        {
            if (originalValue != newValue)
            {
                modified = true;
            }
        }
        return newValue;
    }

    /// <summary>
    /// Same comparison as FieldModified for strings; a change also sets postbackRequired.
    /// </summary>
    private string FieldModifiedRequirePostback(string originalValue, string newValue)
    {
        if (originalValue != null || newValue != "")
        {
            if (originalValue != newValue)
            {
                modified = postbackRequired = true;
            }
        }
        return newValue;
    }

    /// <summary>
    /// Same comparison as FieldModified for strings; a change also sets DBReadRequired.
    /// </summary>
    private string FieldModifiedRequireDBRead(string originalValue, string newValue)
    {
        if (originalValue != null || newValue != "")
        {
            if (originalValue != newValue)
            {
                modified = DBReadRequired = true;
            }
        }
        return newValue;
    }

    /// <summary>
    /// The value-type overloads compare with != only; C# picks the overload from the argument
    /// types, so an Int16.Parse result for a short property uses the short one.
    /// </summary>
    private bool FieldModified(bool originalValue, bool newValue)
    {
        if (originalValue != newValue)
        {
            modified = true;
        }
        return newValue;
    }

    private int FieldModified(int originalValue, int newValue)
    {
        if (originalValue != newValue)
        {
            modified = true;
        }
        return newValue;
    }

    /// <summary>
    /// A changed int sets both modified and postbackRequired; used for the indicator display type.
    /// </summary>
    private int FieldModifiedRequirePostback(int originalValue, int newValue)
    {
        if (originalValue != newValue)
        {
            modified = postbackRequired = true;
        }
        return newValue;
    }

    /// <summary>
    /// A changed int sets both modified and DBReadRequired; used for the list row count.
    /// </summary>
    private int FieldModifiedRequireDBRead(int originalValue, int newValue)
    {
        if (originalValue != newValue)
        {
            modified = DBReadRequired = true;
        }
        return newValue;
    }

    private short FieldModified(short originalValue, short newValue)
    {
        if (originalValue != newValue)
        {
            modified = true;
        }
        return newValue;
    }

    private long FieldModified(long originalValue, long newValue)
    {
        if (originalValue != newValue)
        {
            modified = true;
        }
        return newValue;
    }

    private double FieldModifiedRequirePostback(double originalValue, double newValue)
    {
        if (originalValue != newValue)
        {
            modified = DBReadRequired = true;
        }
        return newValue;
    }

    /// <summary>
    /// Doubles are compared exactly, so a value that prints the same but differs in its last bit,
    /// such as 0.1 + 0.2 against 0.3, counts as a change.
    /// </summary>
    private double FieldModified(double originalValue, double newValue)
    {
        if (originalValue != newValue)
        {
            modified = true;
        }
        return newValue;
    }

    #endregion

    /// <summary>
    /// Returns the dashboard generator stored in Session['DashboardAssembly'],
    /// or null if the session holds none.
    /// </summary>
    /// <returns>The dashboard generator of the current session.</returns>
    private MaxDashboards GetDashboardGenerator()
    {
        MaxDashboards dashboardsAssembly = null;

        if (Session["DashboardAssembly"] != null)
        {
            dashboardsAssembly = (MaxDashboards)Session["DashboardAssembly"];
        }

        return dashboardsAssembly;
    }
}
