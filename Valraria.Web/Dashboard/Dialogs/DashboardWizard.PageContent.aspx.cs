/*
 * Builds and gates the pages of a multi-step dashboard wizard whose current step number is kept in
 * the CurrentPage hidden field. SetViewState hides every panel, and ShowPanel then reveals the
 * panel for that number and decides whether Next or Finish gets focus. Each Load...Page method
 * fills one page, either from blank defaults for a new dashboard or indicator, or from the
 * DashboardProperties held in Session[dashboardToUse]. DetermineAccess turns owner and read-access
 * IDs into FULL, READ or NOAC. Read-only state is passed between pages in three hidden fields
 * (dashboard, indicator, metric) holding "1" or "0". Each Enable...Controls method writes its own
 * level and honours the levels above it, so a page's controls depend on the flags set when earlier
 * pages were loaded.
 */
using System;
using System.Data;
using System.Collections;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Text;
using System.Security.Policy;

using MaxContainerCompatibility;
using BrileDor;
using Valraria;
using Valraria.Data;
using Valraria.Web;


namespace Valraria.Dashboard.Dialogs {
	public partial class DashboardWizard : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    #region Helpers

        #region Page Control State Managers

        /// <summary>
        /// Maps each wizard step to its page constant in the 17-slot states array, whose indices
        /// run from 0 to 16. The last six slots are indexed by the page constants themselves, so
        /// each of those constants must lie between 0 and 16, or the assignment throws
        /// IndexOutOfRangeException.
        /// </summary>
        private void SetAllowedStates()
        {
            // The size matches the seventeen steps, so a new step needs both a larger array and a
            // matching case in ShowPanel.
            states = new object[17];

            states[0] = p_Start;
            states[1] = p_DashboardProperties;
            states[2] = p_IndicatorProperties;
            states[3] = p_ControlSelection;
            states[4] = p_Metric;
            states[5] = p_ListControlOptions;
            states[6] = p_SummaryFunctions;
            states[7] = p_Grouping;
            states[8] = p_Sorting;
            states[9] = p_ListControlDetails;
            states[10] = p_ActivitiesDefinition;
            states[p_QuotaDefinition] = p_QuotaDefinition;
            states[p_ClickThrough] = p_ClickThrough;
            states[p_DashboardClickThrough] = p_DashboardClickThrough;
            states[p_ReportClickThrough] = p_ReportClickThrough;
            states[p_IndicatorMetricSelection] = p_IndicatorMetricSelection;
            states[p_IndicatorConfigured] = p_IndicatorConfigured;
        }

        /// <summary>
        /// Hides all eighteen panels, including the Finish panel, then shows the one named by the
        /// CurrentPage hidden field. One step panel ends up visible, or none if that number matches
        /// no case in ShowPanel.
        /// </summary>
        private void SetViewState(int iPage)
        {
            //First, make sure all the panels are hidden
            panelStart.Visible = false;
            panelDashboardDetails.Visible = false;
            panelIndicatorProperties.Visible = false;
            panelControlSelection.Visible = false;
            panelMetric.Visible = false;
            panelListControlOptions.Visible = false;
            panelSummaryFunctions.Visible = false;
            panelGrouping.Visible = false;
            panelSorting.Visible = false;
            panelListControlDetails.Visible = false;
            panelActivitiesDefinition.Visible = false;
            panelQuotaDefinition.Visible = false;
            panelClickThrough.Visible = false;
            panelDashboardClickThrough.Visible = false;
            panelReportClickThrough.Visible = false;
            panelIndicatorMetricSelection.Visible = false;
            panelIndicatorConfigured.Visible = false;
            panelFinish.Visible = false;
            
            // int.Parse throws FormatException on an empty or non-numeric value, so the hidden
            // field must always carry a step number.
            ShowPanel(int.Parse(CurrentPage.Value));
        }

        /// <summary>
        /// Makes one panel visible and settles the Next button. Every call first resets Next to
        /// visible and enabled. Next is then switched off on the indicator-properties page when
        /// editing with an empty indicator list, and always on the indicator-configured page.
        /// </summary>
        private void ShowPanel(int pageID)
        {
            //Show the Next button in case it was hidden during the Preview screen
            btnNext.Visible = true;
            btnNext.Enabled = true;

            // The last six cases use the literals 11 to 16 rather than page constants, so
            // renumbering those pages means editing these cases as well.
            switch (pageID) {
                case p_Start: 
                    this.panelStart.Visible = true;
                    break;
                case p_DashboardProperties: //Dashboard details
                    this.panelDashboardDetails.Visible = true;
                    break;
                case p_IndicatorProperties:
                    this.panelIndicatorProperties.Visible = true;
                    //If atleast one indicator existed then we need to also make sure that we disable the
                    //Next button (like we did for the initial loading of the page). This is in the case that we are editing the
                    //indicator properties page, change the selected indicator to the one that had no rights, and hitting Next.
                    if (rbEditDashboard.Checked || rbEditIndicator.Checked) {
                        // The drop-down is empty when no visible indicator grants FULL or READ
                        // access, because LoadIndicatorPropertiesPage adds only those entries.
                        if (ddlIndicatorName.Items.Count <= 0)
                            btnNext.Enabled = false;
                    }
                    break;
                case p_ControlSelection:
                    this.panelControlSelection.Visible = true;
                    break;
                case p_Metric:
                    this.panelMetric.Visible = true;
                    break;
                case p_ListControlOptions:
                    this.panelListControlOptions.Visible = true;
                    break;
                case p_SummaryFunctions:
                    this.panelSummaryFunctions.Visible = true;
                    break;
                case p_Grouping:
                    this.panelGrouping.Visible = true;
                    break;
                case p_Sorting:
                    this.panelSorting.Visible = true;
                    break;
                case p_ListControlDetails:
                    this.panelListControlDetails.Visible = true;
                    break;
                case p_ActivitiesDefinition:
                    this.panelActivitiesDefinition.Visible = true;
                    break;
                case 11:
                    this.panelQuotaDefinition.Visible = true;
                    break;
                case 12:
                    this.panelClickThrough.Visible = true;
                    break;
                case 13:
                    this.panelDashboardClickThrough.Visible = true;
                    break;
                case 14:
                    this.panelReportClickThrough.Visible = true;
                    break;
                case 15:
                    this.panelIndicatorMetricSelection.Visible = true;
                    break;
                // Next is turned off on the indicator-configured page, which sends focus to Finish
                // below.
                case 16:
                    this.panelIndicatorConfigured.Visible = true;
                    btnNext.Enabled = false;
                    break;
            }

            // Focus follows whichever button is usable, so a page that ends with Next disabled
            // puts the cursor on Finish.
            if (btnNext.Enabled)
                btnNext.Focus();
            else
                btnFinish.Focus();
            
        }

        #endregion

        #region Load Page Content

        /// <summary>
        /// Prepares the dashboard details page. A new dashboard gets an empty name, description and
        /// access, wireless turned off, and editable controls. An existing dashboard is read from
        /// Session[dashboardToUse] and is editable only when DetermineAccess returns FULL and the
        /// user holds the DashboardModify right. Both paths end by filling the two access
        /// drop-downs from option lists and preselecting the resolved display names.
        /// </summary>
        private void LoadDashboardPropertiesPage() {
            string strFullAccess = "";
            string strReadAccess = "";

            if (rbNewDashboard.Checked) {
                txtDashboardName.Text = "";
                txtDescription.Text = "";

                strFullAccess = "";
                strReadAccess = "";

                ckbWireless.Checked = false;

                EnableDashboardDetailsControls(true);
            }
            else {
                // When the new-dashboard option is not checked, the session entry must already
                // hold a DashboardProperties; otherwise the cast yields null and the next line
                // throws.
                DashboardProperties dashboard = (DashboardProperties)Session[dashboardToUse];

                txtDashboardName.Text = dashboard.Dashboard_Name;
                // Turns the stored owner and read-access IDs into display text for preselection.
                // An empty ID leaves its string as "".
                GetFullAccessAndReadAccess(dashboard.Owner, dashboard.ReadAccess, ref strFullAccess, ref strReadAccess);
                txtDescription.Text = dashboard.Dashboard_Description;

                ckbWireless.Checked = dashboard.AvailableForWireless;

                // Both READ and NOAC lead to read-only controls; only FULL can make the dashboard
                // editable.
                string indicatorAccess = DetermineAccess(dashboard.Owner, dashboard.ReadAccess);

                // Passing false writes "1" to hidReadOnlyModeDashboard, which every later
                // Enable...Controls method reads. It also disables Next, which stays disabled
                // until ShowPanel next re-enables it.
                if (indicatorAccess == "FULL")
                    EnableDashboardDetailsControls(CurrentUser.Rights.DashboardModify.Value);
                else
                    EnableDashboardDetailsControls(false);
            }

            //Access
            OptionList olFullAccess = this.optionAccess.ReadList(OPTIONLIST_OWNER, "", "", 0, true);
            OptionList olReadAccess = this.optionAccess.ReadList(OPTIONLIST_READACCESS, "", "", 0, true);
            FillDropDownList(olFullAccess, ddlFullAccess, strFullAccess);
            FillDropDownList(olReadAccess, ddlReadAccess, strReadAccess);
        }

        /// <summary>
        /// Checks if the dashboard has at least 1 indicator associated with it
        /// </summary>
        /// <param name="dashboard">Dashboard to check for indicators</param>
        /// <returns>True/false</returns>
        private bool IndicatorExists(BrileDor.DashboardProperties dashboard)
        {
            bool indicatorExists = false;

            // Stops at the first visible indicator with FULL or READ access. A dashboard with no
            // indicators, or only hidden or inaccessible ones, returns false.
            for (int i = 0; i < dashboard.GetNumberOfKeyIndicators(); i++)
            {
                BrileDor.KeyIndicatorProperties ki = dashboard.GetKeyIndicatorByIndex(i);

                string indicatorAccess = DetermineAccess(ki.Owner, ki.ReadAccess);

                if (ki.IndicatorVisible && indicatorAccess != "NOAC")
                {
                    indicatorExists = true;
                    break;
                }
            }

            return indicatorExists;
        }

        /// <summary>
        /// Prepares the indicator properties page. A new dashboard or new indicator gets an empty
        /// name text box. Editing swaps in a drop-down of the dashboard's visible indicators that
        /// the user can read or fully access, and marks selectedIndicatorID as selected when it is
        /// among them.
        /// </summary>
        private void LoadIndicatorPropertiesPage(string selectedIndicatorID)
        {
            string strFullAccess = "";
            string strReadAccess = "";
            
            // Either "new" option means there is no stored indicator to show, so the name is typed
            // in and every property starts blank and editable.
            if (rbNewDashboard.Checked || rbNewIndicator.Checked)
            {
                txtIndicatorName.Visible = true;
                ddlIndicatorName.Visible = false;

                txtIndicatorName.Text = "";
                txtIndicatorDescription.Text = "";
                
                strFullAccess = "";
                strReadAccess = "";

                EnableIndicatorPropertiesControls(true);
            }
            else
            {
                txtIndicatorName.Visible = false;
                ddlIndicatorName.Visible = true;

                // Clearing first stops entries from an earlier load of this page from being listed
                // twice.
                ddlIndicatorName.Items.Clear();

                //Load the indicators in the indicator name drop down list that have visibility set to true
                DashboardProperties dashboard = (DashboardProperties)Session[dashboardToUse];

                for (int i = 0; i < dashboard.GetNumberOfKeyIndicators(); i++)
                {
                    BrileDor.KeyIndicatorProperties ki = dashboard.GetKeyIndicatorByIndex(i);

                    if (ki.IndicatorVisible)
                    {
                        string indicatorAccess = DetermineAccess(ki.Owner, ki.ReadAccess);
                        if (indicatorAccess == "FULL" || indicatorAccess == "READ")
                        {
                            // The item value is the four-letter access code followed by the
                            // indicator ID; for example, "READ" plus "42" gives "READ42". Later
                            // code recovers the ID with Substring(4), which relies on every code
                            // being exactly four characters.
                            ListItem li = new ListItem(ki.IndicatorTitle, indicatorAccess + ki.IndicatorID);
                            // If selectedIndicatorID matches no listed indicator, no item is
                            // marked here and the drop-down keeps its default selection.
                            if (ki.IndicatorID == selectedIndicatorID)
                                li.Selected = true;
                            ddlIndicatorName.Items.Add(li);
                        }
                    }
                }

                //If there were indicators in the list, then display the first one's properties, otherwise
                //disable the indicator properties controls
                if (ddlIndicatorName.Items.Count > 0)
                {
                    SortDropDownListBox(ddlIndicatorName);
                    LoadSelectedIndicatorProperties(ref strFullAccess, ref strReadAccess);
                }
                else
                {
                    // With nothing listed, the indicator is flagged read-only in
                    // hidReadOnlyModeIndicator. The metric, grouping and other indicator pages
                    // then honour that flag.
                    EnableIndicatorPropertiesControls(false);
                }
            }

            //Access
            OptionList olFullAccess = this.optionAccess.ReadList(OPTIONLIST_OWNER, "", "", 0, true);
            OptionList olReadAccess = this.optionAccess.ReadList(OPTIONLIST_READACCESS, "", "", 0, true);
            FillDropDownList(olFullAccess, ddlIndicatorFullAccess, strFullAccess);
            FillDropDownList(olReadAccess, ddlIndicatorReadAccess, strReadAccess);
        }

        /// <summary>
        /// Highlights one chart-type image and records the choice in two hidden fields. A new
        /// indicator starts on the bar chart with every image clickable. An edited indicator
        /// highlights its stored display type, and EnableIndicatorImages leaves only compatible
        /// types clickable.
        /// </summary>
        private void LoadControlSelectionPage()
        {
            //First, de-select all the images
            DeselectImages();

            // These defaults remain if no visible indicator matches the selection. In that case
            // the border is set on an image that was never added to the page, and the hidden
            // display type becomes "0".
            Image selectedImage = new Image();
            int selectedImageValue = 0;

            //If it was a new indicator, then highlight bar chart
            if (rbNewDashboard.Checked || rbNewIndicator.Checked)
            {
                selectedImage = imgBarChart;
                selectedImageValue = IND_DISPLAY_TYPE_BAR_CHART;
                EnableIndicatorImages(-1);
            }
            else //Otherwise find the appropriate image to highlight based on the indicator selected
            {
                DashboardProperties dashboard = (DashboardProperties)Session[dashboardToUse];

                for (int i = 0; i < dashboard.GetNumberOfKeyIndicators(); i++)
                {
                    BrileDor.KeyIndicatorProperties ki = dashboard.GetKeyIndicatorByIndex(i);

                    // Hidden indicators are skipped, and so is every indicator when the name
                    // drop-down has no selection, which happens when it has no items.
                    if (ki.IndicatorVisible && !string.IsNullOrEmpty(ddlIndicatorName.SelectedValue))
                    {
                        // Strips the four-letter access prefix added in
                        // LoadIndicatorPropertiesPage, so "FULL17" becomes "17" before it is
                        // compared with the indicator ID.
                        string selectedIndicatorID = ddlIndicatorName.SelectedValue.Substring(4, ddlIndicatorName.SelectedValue.Length - 4);
                        if (ki.IndicatorID == selectedIndicatorID)
                        {
                            // After the loop this value is overwritten by selectedImageValue, so a
                            // display type not covered by the switch ends up stored as "0".
                            hidIndicatorDisplayType.Value = ki.IndicatorDisplayType.ToString();

                            switch (ki.IndicatorDisplayType)
                            {
                                case IND_DISPLAY_TYPE_ANGULAR_GAUGE:
                                    selectedImage = imgAngularGauge;
                                    selectedImageValue = IND_DISPLAY_TYPE_ANGULAR_GAUGE;
                                    EnableIndicatorImages(IND_DISPLAY_TYPE_ANGULAR_GAUGE);
                                    break;
                                case IND_DISPLAY_TYPE_LINEAR_GAUGE:
                                    selectedImage = imgLinearGauge;
                                    selectedImageValue = IND_DISPLAY_TYPE_LINEAR_GAUGE;
                                    EnableIndicatorImages(IND_DISPLAY_TYPE_LINEAR_GAUGE);
                                    break;
                                case IND_DISPLAY_TYPE_NUMERIC_LED:
                                    selectedImage = imgNumericLED;
                                    selectedImageValue = IND_DISPLAY_TYPE_NUMERIC_LED;
                                    EnableIndicatorImages(IND_DISPLAY_TYPE_NUMERIC_LED);
                                    break;
                                case IND_DISPLAY_TYPE_NUMERIC_GAUGE:
                                    selectedImage = imgNumericGauge;
                                    selectedImageValue = IND_DISPLAY_TYPE_NUMERIC_GAUGE;
                                    EnableIndicatorImages(IND_DISPLAY_TYPE_NUMERIC_GAUGE);
                                    break;
                                case IND_DISPLAY_TYPE_THERMOMETER:
                                    selectedImage = imgThermometer;
                                    selectedImageValue = IND_DISPLAY_TYPE_THERMOMETER;
                                    EnableIndicatorImages(IND_DISPLAY_TYPE_THERMOMETER);
                                    break;
                                case IND_DISPLAY_TYPE_COLOR_BAR:
                                    selectedImage = imgColorBar;
                                    selectedImageValue = IND_DISPLAY_TYPE_COLOR_BAR;
                                    EnableIndicatorImages(IND_DISPLAY_TYPE_COLOR_BAR);
                                    break;
                                case IND_DISPLAY_TYPE_BAR_CHART:
                                    selectedImage = imgBarChart;
                                    selectedImageValue = IND_DISPLAY_TYPE_BAR_CHART;
                                    EnableIndicatorImages(IND_DISPLAY_TYPE_BAR_CHART);
                                    break;
                                case IND_DISPLAY_TYPE_PIE_CHART:
                                    selectedImage = imgPieChart;
                                    selectedImageValue = IND_DISPLAY_TYPE_PIE_CHART;
                                    EnableIndicatorImages(IND_DISPLAY_TYPE_PIE_CHART);
                                    break;
                                case IND_DISPLAY_TYPE_LIST_CONTROL:
                                    selectedImage = imgListControl;
                                    selectedImageValue = IND_DISPLAY_TYPE_LIST_CONTROL;
                                    EnableIndicatorImages(IND_DISPLAY_TYPE_LIST_CONTROL);
                                    break;
                            }

                            // Leaves the loop once the selected indicator is found; the breaks
                            // inside the switch only leave the switch.
                            break;
                        }
                    }
                }
            }

            //Select the appropriate image
            selectedImage.BorderColor = SELECTED_IMAGE_BORDER_COLOR;
            // The client ID and type number stored here form the same pair that SelectImage
            // receives when an image is clicked.
            hidSelectedIndicatorImg.Value = selectedImage.ClientID;
            hidIndicatorDisplayType.Value = selectedImageValue.ToString();
        }

        /// <summary>
        /// Prepares the metric page, where an indicator is based either on a catalog search
        /// (records to search plus a saved search) or on a predefined SQL metric. For an edited
        /// indicator, the stored metric decides which option is checked and what is preselected.
        /// The choices are then narrowed: selected chart metrics rule out catalog search, a list
        /// control rules out SQL metrics, and a read-only indicator disables everything.
        /// </summary>
        private void LoadMetricPage() {
            // Enabling first also writes "0" to hidReadOnlyModeMetric. This clears a read-only
            // flag left from an earlier indicator before the check at the end can set it again.
            EnableMetricControls(true);
            string selectedRecordsToSearch = "";
            string selectedSavedSearch = "";
            string strMetricID = "";
            if (rbNewDashboard.Checked || rbNewIndicator.Checked) {
                rbUseCatalogSearch.Checked = true;
                this.ddlRecordsToSearch.Focus();
            }
            else {
                MetricProperties metric = this.GetIndicatorMetric();

                if (metric != null) {
                    if (metric.IsSearchMetric) {
                        this.rbUseCatalogSearch.Checked = true;
                        this.ddlRecordsToSearch.Focus();

                        selectedRecordsToSearch = metric.RecordsToSearch;
                        // The saved-search drop-down is preselected with the key that
                        // ReadSearchCatalogKey returns for the stored saved search.
                        selectedSavedSearch = this.ScAccess.ReadSearchCatalogKey(metric.SavedSearchToUse);
                    }
                    else {
                        this.rbUseSQLMetric.Checked = true;
                        this.ddlSQLMetric.Focus();
                        
                        // Bar and pie charts on SQL metrics leave strMetricID empty, so no SQL
                        // metric is preselected; their metrics are gathered in lbMetricsSelected
                        // instead.
                        bool imageIndicatorType = (hidIndicatorDisplayType.Value == IND_DISPLAY_TYPE_BAR_CHART.ToString() ||
                                                   hidIndicatorDisplayType.Value == IND_DISPLAY_TYPE_PIE_CHART.ToString());

                        if (!imageIndicatorType) {
                            strMetricID = metric.MetricID;
                        }
                    }
                }
            }

            LoadRecordsToSearchDropDownList(selectedRecordsToSearch);
            LoadSavedSearchDropDownList(selectedSavedSearch);

            // For a list control, the SQL drop-down is emptied instead of filled, and the SQL
            // option is disabled further down.
            if (hidIndicatorDisplayType.Value == IND_DISPLAY_TYPE_LIST_CONTROL.ToString()) {
                this.ddlSQLMetric.Items.Clear();
            }
            else {
                LoadSQLMetricDropDownList(strMetricID);
            }

            // Once any chart metric is in the list, the catalog-search option is unchecked and
            // locked, which leaves the SQL metric path.
            if (lbMetricsSelected.Items.Count > 0) {
                this.rbUseCatalogSearch.Checked = false;
                this.rbUseCatalogSearch.Enabled = false;
                this.lblRecordsToSearch.Enabled = false;
                this.ddlRecordsToSearch.Enabled = false;
                this.lblSavedSearch.Enabled = false;
                this.ddlSavedSearch.Enabled = false;
            }

            if (hidIndicatorDisplayType.Value == IND_DISPLAY_TYPE_LIST_CONTROL.ToString()) {
                this.rbUseSQLMetric.Checked = false;
                this.rbUseSQLMetric.Enabled = false;
                this.lblSQLMetric.Enabled = false;
                this.ddlSQLMetric.Enabled = false;
            }

            // For a read-only indicator, EnableMetricControls(false) also sets
            // hidReadOnlyModeMetric to "1". The list-control, summary, grouping and click-through
            // pages check that flag.
            if (hidReadOnlyModeIndicator.Value == "1")
            {
                EnableMetricControls(false);
            }
        }

        /// <summary>
        /// Chooses between reporting records directly and showing summarized data. An edited
        /// indicator whose metric is a catalog search with a non-empty GroupBy opens on summarized
        /// data; every other case opens on report directly.
        /// </summary>
        private void LoadListControlOptionsPage() {
            EnableListControlOptionsControls(true);

            string summarizeData = "";

            if (rbEditDashboard.Checked || rbEditIndicator.Checked) {
                MetricProperties metric = GetIndicatorMetric();

                if (metric != null && metric.IsSearchMetric)
                    summarizeData = metric.GroupBy;
            }

            rbReportDirectly.Checked = string.IsNullOrEmpty(summarizeData);
            // The two options are always set opposite to each other, so exactly one is checked.
            rbSummarizedData.Checked = !rbReportDirectly.Checked;

            // This page and the following metric pages check the metric-level flag, which
            // LoadMetricPage derived from the indicator-level flag.
            if (hidReadOnlyModeMetric.Value == "1")
            {
                EnableListControlOptionsControls(false);
            }
        }

        /// <summary>
        /// Preselects the primary field and the summary function. For an edited indicator backed by
        /// a catalog search, both come from the stored metric; otherwise both lists load with "" as
        /// the selection.
        /// </summary>
        private void LoadSummaryFunctionsPage() {
            EnableSummaryFunctionsControls(true);

            string strFunction = "";
            string strPrimaryField = "";

            if (rbEditDashboard.Checked || rbEditIndicator.Checked) {
                MetricProperties metric = GetIndicatorMetric();

                if (metric != null && metric.IsSearchMetric) {
                    strFunction = metric.Function;
                    strPrimaryField = metric.PrimaryField;
                }
            }

            LoadPrimaryFieldDropDownList(strPrimaryField);
            LoadFunctionDropDownList(strFunction);

            if (hidReadOnlyModeMetric.Value == "1")
            {
                EnableSummaryFunctionsControls(false);
            }
        }

        /// <summary>
        /// Preselects the group-by field from the stored metric for an edited catalog-search
        /// indicator, and leaves it unselected otherwise. The same GroupBy value also decides which
        /// option LoadListControlOptionsPage checks.
        /// </summary>
        private void LoadGroupingPage() {
            EnableGroupingControls(true);

            string groupBy = "";

            if (rbEditDashboard.Checked || rbEditIndicator.Checked) {
                MetricProperties metric = GetIndicatorMetric();

                if (metric != null && metric.IsSearchMetric)
                    groupBy = metric.GroupBy;
            }

            LoadGroupByDropDownList(groupBy);

            if (hidReadOnlyModeMetric.Value == "1")
            {
                EnableGroupingControls(false);
            }
        }

        /// <summary>
        /// Prepares the list-control details: number of rows, up to five display fields, sort field
        /// and sort order. A new indicator starts with 10 rows and no fields; an edited one reads
        /// the stored indicator found through the selected drop-down item. When a group-by field is
        /// chosen, the first two fields are forced and locked, and both are offered for sorting.
        /// </summary>
        private void LoadListControlDetailsPage()
        {
            EnableListControlDetailsControls(true);

            // Restricts the rows box to whole numbers before any value is placed in it.
            MaxData.RestrictInputForInteger(txtRowsToDisplay, false);

            string strSortOrder = "";

            //Need to reset sort grid in case it contains values from previous indicator
            ddlSortBy.Items.Clear();

            if (rbNewDashboard.Checked || rbNewIndicator.Checked)
            {
                txtRowsToDisplay.Text = 10.ToString();

                LoadFieldAndSortByDropDownList(ddlField1, "");
                LoadFieldAndSortByDropDownList(ddlField2, "");
                LoadFieldAndSortByDropDownList(ddlField3, "");
                LoadFieldAndSortByDropDownList(ddlField4, "");
                LoadFieldAndSortByDropDownList(ddlField5, "");
                LoadSortOrderDropDownList(ddlSortOrder, strSortOrder);
            }
            else
            {
                DashboardProperties dashboard = (DashboardProperties)Session[dashboardToUse];
                // This is the same four-character prefix strip used elsewhere. An empty selection
                // would make Substring throw, so this branch needs an indicator chosen in the
                // drop-down.
                string selectedIndicatorID = ddlIndicatorName.SelectedValue.Substring(4, ddlIndicatorName.SelectedValue.Length - 4);
                BrileDor.KeyIndicatorProperties ki = dashboard.GetKeyIndicatorByID(selectedIndicatorID);

                txtRowsToDisplay.Text = ki.IndicatorNumberOfRows.ToString();

                string[] arrField = null;
                // IndicatorFields is a semicolon-separated list. For example, "Name;Phone" puts
                // Name in Field1 and Phone in Field2, and Fields 3 to 5 get "". Any entries after
                // the fifth are ignored.
                if (!string.IsNullOrEmpty(ki.IndicatorFields))
                    arrField = ki.IndicatorFields.Split(new char[] { ';' });

                // The switch maps the loop index onto the five separate drop-downs, from 0 for
                // ddlField1 up to 4 for ddlField5.
                for (int i = 0; i < 5;++i )
                {
                    string selectedField = "";
                    if (arrField != null && i < arrField.Length)
                        selectedField = arrField[i];

                    switch (i)
                    {
                        case 0:
                            LoadFieldAndSortByDropDownList(ddlField1, selectedField);
                            break;
                        case 1:
                            LoadFieldAndSortByDropDownList(ddlField2, selectedField);
                            break;
                        case 2:
                            LoadFieldAndSortByDropDownList(ddlField3, selectedField);
                            break;
                        case 3:
                            LoadFieldAndSortByDropDownList(ddlField4, selectedField);
                            break;
                        case 4:
                            LoadFieldAndSortByDropDownList(ddlField5, selectedField);
                            break;
                    }

                }

                SelectDropDownListItem(ddlSortBy, ki.IndicatorSortBy);
                strSortOrder = ki.IndicatorSortOrder.ToString();
                LoadSortOrderDropDownList(ddlSortOrder, strSortOrder);

                // Only the edit branch checks the read-only flag; a new indicator leaves these
                // controls enabled.
                if (hidReadOnlyModeIndicator.Value == "1")
                {
                    EnableListControlDetailsControls(false);
                }
            }

            //If the indicator has a summarized data (group by), then we want to force the
            //first field to be the group by field, and the second to be the primary field or
            //record count (if no primary field selected)
            if (!string.IsNullOrEmpty(ddlGroupBy.SelectedValue))
            {
                // For example, grouping by Region with primary field Amount gives Region in Field1
                // and Amount in Field2. With no primary field, Field2 is set to the localized
                // record-count text.
                ddlField1.SelectedValue = ddlGroupBy.SelectedValue;

                if (!string.IsNullOrEmpty(ddlPrimaryField.SelectedValue))
                    ddlField2.SelectedValue = ddlPrimaryField.SelectedValue;
                else
                    ddlField2.SelectedValue = m_StrMgr.GetString(-1, "GEN_TEXT_RECORD_COUNT");

                // All five fields are locked, not only the two forced ones, so Fields 3 to 5 keep
                // whatever they were loaded with but cannot be changed.
                ddlField1.Enabled = false;
                ddlField2.Enabled = false;
                ddlField3.Enabled = false;
                ddlField4.Enabled = false;
                ddlField5.Enabled = false;

                // ListItem equality compares both text and value, so each forced field is added to
                // the sort list only when an identical entry is not already there.
                if (!ddlSortBy.Items.Contains(ddlField1.SelectedItem))
                    ddlSortBy.Items.Add(new ListItem(ddlField1.SelectedItem.Text, ddlField1.SelectedItem.Value));
                if (!ddlSortBy.Items.Contains(ddlField2.SelectedItem))
                    ddlSortBy.Items.Add(new ListItem(ddlField2.SelectedItem.Text, ddlField2.SelectedItem.Value));
            }
        }

		/// <summary>
		/// Sets up the click-through choice. The metric is the stored one for an edited
		/// catalog-search indicator, or the selected SQL metric otherwise. With no metric, the page
		/// offers only "no click-through" or "produce a list" and returns before the read-only
		/// check. With a metric, a non-empty ClickThru value preselects "use existing", and
		/// "produce a list" stays available only for catalog-search metrics.
		/// </summary>
		private void LoadClickThroughPage() {
            EnableClickThroughControls(true);

            //Reset radio buttons
            rbNoClickThrough.Checked = false;
            // All five options are cleared, so a choice left from an earlier indicator cannot stay
            // checked next to the new default.
            rbUseExistingClickThrough.Checked = false;
            rbProduceList.Checked = false;
            rbRunReport.Checked = false;
            rbOpenDashboard.Checked = false;

			MetricProperties metric = null;

			// The search choice on the metric page decides where the metric comes from. For SQL
			// metrics the lookup uses the current value of the SQL drop-down, for new indicators
			// as well.
			if (rbUseCatalogSearch.Checked) {
                if (rbEditDashboard.Checked || rbEditIndicator.Checked) {
                    metric = this.GetIndicatorMetric();
                    // A stored SQL metric is dropped here because it does not match the catalog
                    // search now chosen on the metric page.
                    if (metric != null && !metric.IsSearchMetric)
                        metric = null;
                }
			}
            else {
                //Get the metric associated with this SQL indicator
                metric = DsbG.GetMetric(dashboardPageType, sDB, sUID, ddlSQLMetric.SelectedValue);
            }

			// Without a metric there is nothing to reuse, so "use existing" is disabled and "no
			// click-through" becomes the default.
			if (metric == null) {
                this.rbNoClickThrough.Checked = true;
                this.rbUseExistingClickThrough.Enabled = false;
                this.rbProduceList.Enabled = true;
                return;
			}
			else {
				if (string.IsNullOrEmpty(metric.ClickThru)) {
                    this.rbNoClickThrough.Checked = true;
                    this.rbUseExistingClickThrough.Enabled = false;
				}
				else {
                    this.rbUseExistingClickThrough.Checked = true;
				}

                // A produced list is built from the records-to-search and saved-search values,
                // which only catalog-search metrics use.
                this.rbProduceList.Enabled = metric.IsSearchMetric;
			}

            if (hidReadOnlyModeMetric.Value == "1")
            {
                EnableClickThroughControls(false);
            }
		}

        /// <summary>
        /// Runs when leaving the click-through page and picks the next step by writing CurrentPage.
        /// For a bar or pie chart on a SQL metric, it adds the metric to lbMetricsSelected, stores
        /// the metric's click-through URL in clickThruTable under the metric ID, and goes to metric
        /// selection. All other cases go to the indicator-configured page. The from... flags record
        /// which route was taken.
        /// </summary>
        private void LoadClickThroughNextPage() {
            //Reset
            fromClickThroughToReportClickThroughPage = false;
            // Both the report and dashboard click-through routes are reset, because leaving
            // through this method leads to neither page.
            fromClickThroughToDashboardClickThroughPage = false;

            bool showMetricSelection = false;

            //Only bar and pie charts built on a SQL metric go on to the indicator metric selection screen,
            //all other indicators go straight to the indicator configured screen
            bool imageIndicatorType = (hidIndicatorDisplayType.Value == IND_DISPLAY_TYPE_BAR_CHART.ToString() ||
                                       hidIndicatorDisplayType.Value == IND_DISPLAY_TYPE_PIE_CHART.ToString());

            if (imageIndicatorType) {
                // Coming back from the metric-selection page counts as the SQL route even when the
                // SQL option is not checked.
                if (rbUseSQLMetric.Checked || fromIndicatorMetricSelectionToMetricPage) {
                    MetricProperties metric = new MetricProperties();

                    //Get the metric associated with this SQL indicator
                    string metricID = ddlSQLMetric.SelectedValue;
                    // The metric is looked up again from the SQL drop-down rather than reused from
                    // LoadClickThroughPage, which keeps no copy of it.
                    metric = DsbG.GetMetric(dashboardPageType, sDB, sUID, metricID);

                    showMetricSelection = !metric.IsSearchMetric;

                    if (!metric.IsSearchMetric) {
                        string image = "";
                        if (hidIndicatorDisplayType.Value == IND_DISPLAY_TYPE_BAR_CHART.ToString()) {
                            image = "colorBar_1.jpg";
                        }
                        else if (hidIndicatorDisplayType.Value == IND_DISPLAY_TYPE_PIE_CHART.ToString()) {
                            image = DEFAULT_PIE_CHART_IMAGE;
                        }
                        // Each chosen metric is stored in its list item's value as
                        // semicolon-separated key=value pairs, with a starting image and the gray
                        // color #C0C0C0. For example, metric 7 on a bar chart gives
                        // "metricID=7;metricImage=colorBar_1.jpg;metricColor=#C0C0C0;".
                        string metadata = "metricID=" + metric.MetricID +
                                          ";metricImage=" + image +
                                          ";metricColor=#C0C0C0;";

                        // Items are matched by title, so a metric whose title is already listed
                        // adds no new item, but its click-through entry below is still written.
                        if (lbMetricsSelected.Items.FindByText(metric.IndicatorTitle) == null)
                            lbMetricsSelected.Items.Add(new ListItem(metric.IndicatorTitle, metadata));

                        string clickThruURL = "";
                        //Update click through table with no click through, use existing, produce list, or report
                        if (rbNoClickThrough.Checked) {
                            clickThruURL = "";
                        }
                        else if (rbUseExistingClickThrough.Checked) {
                            clickThruURL = metric.ClickThru;
                        }
                        else if (rbProduceList.Checked) {
                            string strAlternateID = "";
                            if (ddlSavedSearch.SelectedValue != "*") {
                                strAlternateID = this.ScAccess.ReadSearchCatalogAlternateID(Server.UrlDecode(ddlSavedSearch.SelectedValue));
                            }

                            // For example, a records-to-search value "Contacts" with saved search
                            // "*" gives the produce-list prefix plus "Contacts|", with an empty
                            // alternate ID after the bar.
                            clickThruURL = CLICK_THROUGH_PRODUCE_LIST + this.ddlRecordsToSearch.SelectedValue + @"|" + strAlternateID;
                        }
                        else if (rbRunReport.Checked) {
                            clickThruURL = txtReportURL.Text;
                        }
                        else if (rbOpenDashboard.Checked) {
                            clickThruURL = CLICK_THROUGH_DASHBOARD + ddlClickThroughDashboardName.SelectedValue;
                        }


                        // Assigning through the indexer replaces any earlier URL for the same
                        // metric ID, so the table holds one click-through per metric; "no
                        // click-through" is stored as "".
                        clickThruTable[metric.MetricID] = clickThruURL;
                    }
                }
            }

            // The matching from... flag is set together with CurrentPage, so code handling the
            // next step can tell it was reached from the click-through page.
            if (showMetricSelection) {
                fromClickThroughToIndicatorMetricSelectionPage = true;
                CurrentPage.Value = p_IndicatorMetricSelection.ToString();
            }
            else {
                fromClickThroughToIndicatorConfiguredPage = true;
                CurrentPage.Value = p_IndicatorConfigured.ToString();
            }
        }

        /// <summary>
        /// Resets the metric-selection choice to "finished". When the dashboard or indicator is
        /// read-only, it also locks the metric list, the three options and Finish. The list keeps
        /// the metrics gathered by LoadClickThroughNextPage.
        /// </summary>
        private void LoadIndicatorMetricSelectionPage() {
            rbFinished.Checked = true;
            rbChooseAnother.Checked = false;
            rbRemove.Checked = false;

            if (hidReadOnlyModeDashboard.Value == "1" || hidReadOnlyModeIndicator.Value == "1")
            {
                this.lbMetricsSelected.Enabled = false;
                this.rbFinished.Enabled = false;
                this.rbChooseAnother.Enabled = false;
                this.rbRemove.Enabled = false;
                btnFinish.Enabled = false;
            }
            else
            {
                this.lbMetricsSelected.Enabled = true;
                this.rbFinished.Enabled = true;
                this.rbChooseAnother.Enabled = true;
                this.rbRemove.Enabled = true;
            }
        }

        /// <summary>
        /// Defaults to "done", and locks both options and Finish only when the dashboard itself is
        /// read-only. An indicator-level read-only flag does not block Finish here.
        /// </summary>
        private void LoadIndicatorConfiguredPage() {
            bool readOnlyMode = (hidReadOnlyModeDashboard.Value == "1");

            this.rbDone.Checked = true;
            this.rbContinue.Checked = false;

            this.rbDone.Enabled = !readOnlyMode;
            this.rbContinue.Enabled = !readOnlyMode;
            btnFinish.Enabled = !readOnlyMode;
        }

        #endregion

        /// <summary>
        /// Get the full and read access details
        /// </summary>
        /// <param name="fullAccess"></param>
        /// <param name="readAccess"></param>
        /// <param name="textFullAccess"></param>
        /// <param name="textReadAccess"></param>
        private void GetFullAccessAndReadAccess(string fullAccess, string readAccess,
                                                ref string textFullAccess, ref string textReadAccess)
        {
            //Get Full Access
            if (!string.IsNullOrEmpty(fullAccess))
            {
                try
                {
                    // Each ID is tried first as a user. When no user is returned, the ID is
                    // treated as a group and the group name is wrapped in brackets, so "Sales"
                    // becomes "[Sales]". An empty group name is left without brackets.
                    User userDetails = MaxData.GetUserByID(this.userAccess, fullAccess);
                    if (userDetails != null)
                    {
                        textFullAccess = userDetails.DisplayName;
                    }
                    else //Try as a group
                    {
                        textFullAccess = MaxData.GetGroupDisplayNameByID(this, this.groupAccess, fullAccess);
                        if (textFullAccess != "")
                            textFullAccess = "[" + textFullAccess + "]";
                    }
                }
                catch (Exception ex)
                {
                    // Any failure during the lookup shows the localized "removed" text in place of
                    // the ID.
                    textFullAccess = m_StrMgr.GetString(-1, "GEN_REMOVED");
                }
            }
            //Read Access
            if (!string.IsNullOrEmpty(readAccess))
            {
                // Read access follows the same user-then-group order as full access, and writes
                // only textReadAccess.
                try
                {
                    User userDetails = MaxData.GetUserByID(this.userAccess, readAccess);
                    if (userDetails != null)
                    {
                        textReadAccess = userDetails.DisplayName;
                    }
                    else //Try as a group
                    {
                        textReadAccess = MaxData.GetGroupDisplayNameByID(this, this.groupAccess, readAccess);
                        if (textReadAccess != "")
                            textReadAccess = "[" + textReadAccess + "]";
                    }
                }
                catch (Exception ex)
                {
                    textReadAccess = m_StrMgr.GetString(-1, "GEN_REMOVED");
                }
            }
        }

        /// <summary>
        /// Rates the current user's rights on an item from its owner and read-access IDs. The
        /// user's ID and all of the user's group IDs form the member list. The result is FULL for
        /// users allowed to modify others' private entries, for an owner in the list, or for an
        /// empty owner. Otherwise it is READ when the read-access ID is in the list or empty, and
        /// NOAC in every other case. For example, an owner who is another user combined with
        /// readAccess "" gives READ.
        /// </summary>
        private string DetermineAccess(string owner, string readAccess)
        {
            string access = "";

            ArrayList securityMembers = new ArrayList();
            securityMembers.Add((CurrentUser.UserId.Value));

            // Group membership is read on every call, so callers that loop over indicators fetch
            // the group list once per indicator.
            GroupList groupList = this.userAccess.ReadGroupList(CurrentUser);
            foreach (Group grp in groupList)
            {
                securityMembers.Add(grp.InternalGroupId.Value);
            }

            if (CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value ||
                securityMembers.Contains(owner) || owner == "")
                access = "FULL";
            else if (securityMembers.Contains(readAccess) || readAccess == "")
                access = "READ";
            else
                access = "NOAC";

            return access;
        }

        /// <summary>
        /// Sets the dashboard-level flag to "1" when disabling and "0" when enabling, together with
        /// the detail controls and the Next button.
        /// </summary>
        private void EnableDashboardDetailsControls(bool enable)
        {
            hidReadOnlyModeDashboard.Value = enable ? "0" : "1";
            txtDashboardName.Enabled = enable;
            txtDescription.Enabled = enable;
            ddlFullAccess.Enabled = enable;
            ddlReadAccess.Enabled = enable;
            ckbWireless.Enabled = enable;
            btnNext.Enabled = enable;
        }

        /// <summary>
        /// Indicator fields are editable only when this call enables them and the dashboard is not
        /// read-only. The hidden flag records only this call's value, so an indicator can be
        /// flagged "0" while the dashboard flag still locks its controls.
        /// </summary>
        private void EnableIndicatorPropertiesControls(bool enable)
        {
            bool dashboardReadMode = (hidReadOnlyModeDashboard.Value == "1");
            
            hidReadOnlyModeIndicator.Value = enable ? "0" : "1";
            txtIndicatorName.Enabled = (enable && !dashboardReadMode);
            txtIndicatorDescription.Enabled = (enable && !dashboardReadMode);
            ddlIndicatorFullAccess.Enabled = (enable && !dashboardReadMode);
            ddlIndicatorReadAccess.Enabled = (enable && !dashboardReadMode);
        }

        /// <summary>
        /// Decides which chart-type images stay clickable. In read-only mode every image is greyed
        /// and Finish is turned off. Otherwise -1 opens every type, a list control allows only
        /// itself, the six gauge-style types can switch among themselves, and any other value (bar
        /// or pie chart) can switch only between bar and pie.
        /// </summary>
        private void EnableIndicatorImages(int indicatorType)
        {
            //Check first if we are not in read only mode
            if (hidReadOnlyModeDashboard.Value == "1" ||
                hidReadOnlyModeIndicator.Value == "1")
            {
                DisableIndicatorImage(imgAngularGauge);
                DisableIndicatorImage(imgLinearGauge);
                DisableIndicatorImage(imgNumericLED);
                DisableIndicatorImage(imgNumericGauge);
                DisableIndicatorImage(imgThermometer);
                DisableIndicatorImage(imgColorBar);
                DisableIndicatorImage(imgBarChart);
                DisableIndicatorImage(imgPieChart);
                DisableIndicatorImage(imgListControl);

                btnFinish.Enabled = false;
            }
            else
            {
                // -1 is what LoadControlSelectionPage passes for a new dashboard or a new
                // indicator.
                if (indicatorType == -1) //New indicator, enable all images
                {
                    EnableIndicatorImage(imgAngularGauge, IND_DISPLAY_TYPE_ANGULAR_GAUGE);
                    EnableIndicatorImage(imgLinearGauge, IND_DISPLAY_TYPE_LINEAR_GAUGE);
                    EnableIndicatorImage(imgNumericLED, IND_DISPLAY_TYPE_NUMERIC_LED);
                    EnableIndicatorImage(imgNumericGauge, IND_DISPLAY_TYPE_NUMERIC_GAUGE);
                    EnableIndicatorImage(imgThermometer, IND_DISPLAY_TYPE_THERMOMETER);
                    EnableIndicatorImage(imgColorBar, IND_DISPLAY_TYPE_COLOR_BAR);
                    EnableIndicatorImage(imgBarChart, IND_DISPLAY_TYPE_BAR_CHART);
                    EnableIndicatorImage(imgPieChart, IND_DISPLAY_TYPE_PIE_CHART);
                    EnableIndicatorImage(imgListControl, IND_DISPLAY_TYPE_LIST_CONTROL);
                }
                else if (indicatorType == IND_DISPLAY_TYPE_LIST_CONTROL)
                {
                    DisableIndicatorImage(imgAngularGauge);
                    DisableIndicatorImage(imgLinearGauge);
                    DisableIndicatorImage(imgNumericLED);
                    DisableIndicatorImage(imgNumericGauge);
                    DisableIndicatorImage(imgThermometer);
                    DisableIndicatorImage(imgColorBar);
                    DisableIndicatorImage(imgBarChart);
                    DisableIndicatorImage(imgPieChart);
                    EnableIndicatorImage(imgListControl, IND_DISPLAY_TYPE_LIST_CONTROL);
                }
                else 
                {
                    if (indicatorType == IND_DISPLAY_TYPE_ANGULAR_GAUGE ||
                        indicatorType == IND_DISPLAY_TYPE_LINEAR_GAUGE ||
                        indicatorType == IND_DISPLAY_TYPE_NUMERIC_LED ||
                        indicatorType == IND_DISPLAY_TYPE_NUMERIC_GAUGE ||
                        indicatorType == IND_DISPLAY_TYPE_THERMOMETER ||
                        indicatorType == IND_DISPLAY_TYPE_COLOR_BAR)
                    {
                        EnableIndicatorImage(imgAngularGauge, IND_DISPLAY_TYPE_ANGULAR_GAUGE);
                        EnableIndicatorImage(imgLinearGauge, IND_DISPLAY_TYPE_LINEAR_GAUGE);
                        EnableIndicatorImage(imgNumericLED, IND_DISPLAY_TYPE_NUMERIC_LED);
                        EnableIndicatorImage(imgNumericGauge, IND_DISPLAY_TYPE_NUMERIC_GAUGE);
                        EnableIndicatorImage(imgThermometer, IND_DISPLAY_TYPE_THERMOMETER);
                        EnableIndicatorImage(imgColorBar, IND_DISPLAY_TYPE_COLOR_BAR);
                        DisableIndicatorImage(imgBarChart);
                        DisableIndicatorImage(imgPieChart);
                        DisableIndicatorImage(imgListControl);
                    }
                    else
                    {
                        DisableIndicatorImage(imgAngularGauge);
                        DisableIndicatorImage(imgLinearGauge);
                        DisableIndicatorImage(imgNumericLED);
                        DisableIndicatorImage(imgNumericGauge);
                        DisableIndicatorImage(imgThermometer);
                        DisableIndicatorImage(imgColorBar);
                        EnableIndicatorImage(imgBarChart, IND_DISPLAY_TYPE_BAR_CHART);
                        EnableIndicatorImage(imgPieChart, IND_DISPLAY_TYPE_PIE_CHART);
                        DisableIndicatorImage(imgListControl);
                    }
                }

                // Finish is enabled for every editable indicator, whatever its type.
                btnFinish.Enabled = true;
            }
        }

        /// <summary>
        /// Restores the normal image by removing every "_disabled" from its URL. It then attaches
        /// the click handler that passes the image's client ID and type number to SelectImage.
        /// </summary>
        private void EnableIndicatorImage(Image indicatorImg, int indicatorType)
        {
            //Remove the _disabled references
            indicatorImg.ImageUrl = indicatorImg.ImageUrl.Replace("_disabled", "");

            indicatorImg.Attributes.Add("onclick", "SelectImage('" + indicatorImg.ClientID + "', '" +
                                                    indicatorType + "');");
        }

        /// <summary>
        /// Greys an image by inserting "_disabled" before the file extension, so "gauge.gif"
        /// becomes "gauge_disabled.gif", and removes its click handler. The Contains check keeps a
        /// second call from adding the suffix twice.
        /// </summary>
        private void DisableIndicatorImage(Image indicatorImg)
        {
            //Append _disabled to the end of the filename
            if (!indicatorImg.ImageUrl.Contains("_disabled"))
            {
                // LastIndexOf finds the final dot, so only the last extension counts; for example,
                // ".gif" in "a.b.gif".
                string extension = indicatorImg.ImageUrl.Substring(indicatorImg.ImageUrl.LastIndexOf("."));
                indicatorImg.ImageUrl = indicatorImg.ImageUrl.Replace(extension, "_disabled" + extension);
                indicatorImg.Attributes.Remove("onclick");
            }
        }

        /// <summary>
        /// The metric flag is recorded from the enable argument alone, while the controls also stay
        /// locked when the dashboard or indicator flag is "1".
        /// </summary>
        private void EnableMetricControls(bool enable)
        {
            bool dashboardReadMode = (hidReadOnlyModeDashboard.Value == "1");
            bool indicatorReadMode = (hidReadOnlyModeIndicator.Value == "1");

            hidReadOnlyModeMetric.Value = enable ? "0" : "1";
            rbUseCatalogSearch.Enabled = (enable && !dashboardReadMode && !indicatorReadMode);
            ddlRecordsToSearch.Enabled = (enable && !dashboardReadMode && !indicatorReadMode);
            ddlSavedSearch.Enabled = (enable && !dashboardReadMode && !indicatorReadMode);
            rbUseSQLMetric.Enabled = (enable && !dashboardReadMode && !indicatorReadMode);
            ddlSQLMetric.Enabled = (enable && !dashboardReadMode && !indicatorReadMode);
        }

        /// <summary>
        /// The radio buttons follow the dashboard and indicator flags, and Finish is turned off on
        /// every call.
        /// </summary>
        private void EnableListControlOptionsControls(bool enable)
        {
            bool dashboardReadMode = (hidReadOnlyModeDashboard.Value == "1");
            bool indicatorReadMode = (hidReadOnlyModeIndicator.Value == "1");

            rbReportDirectly.Enabled = (enable && !dashboardReadMode  && !indicatorReadMode);
            rbSummarizedData.Enabled = (enable && !dashboardReadMode && !indicatorReadMode);

            btnFinish.Enabled = false;
        }

        /// <summary>
        /// The two drop-downs lock when either the dashboard or the indicator is read-only, and
        /// Finish is turned off on every call.
        /// </summary>
        private void EnableSummaryFunctionsControls(bool enable)
        {
            bool dashboardReadMode = (hidReadOnlyModeDashboard.Value == "1");
            bool indicatorReadMode = (hidReadOnlyModeIndicator.Value == "1");

            ddlPrimaryField.Enabled = (enable && !dashboardReadMode && !indicatorReadMode);
            ddlFunction.Enabled = (enable && !dashboardReadMode && !indicatorReadMode);

            btnFinish.Enabled = false;
        }

        /// <summary>
        /// Unlike the two methods above, Finish here depends only on the dashboard flag, so an
        /// indicator-level read-only state still leaves Finish enabled.
        /// </summary>
        private void EnableGroupingControls(bool enable)
        {
            bool dashboardReadMode = (hidReadOnlyModeDashboard.Value == "1");
            bool indicatorReadMode = (hidReadOnlyModeIndicator.Value == "1");

            ddlGroupBy.Enabled = (enable && !dashboardReadMode && !indicatorReadMode);
            btnFinish.Enabled = !dashboardReadMode;
        }

        /// <summary>
        /// Both sort drop-downs lock under either read-only flag, and, as in grouping, Finish is
        /// enabled unless the dashboard is read-only.
        /// </summary>
        private void EnableSortingControls(bool enable)
        {
            bool dashboardReadMode = (hidReadOnlyModeDashboard.Value == "1");
            bool indicatorReadMode = (hidReadOnlyModeIndicator.Value == "1");

            ddlSortingSortBy.Enabled = (enable && !dashboardReadMode && !indicatorReadMode);
            ddlSortingSortOrder.Enabled = (enable && !dashboardReadMode && !indicatorReadMode);

            btnFinish.Enabled = !dashboardReadMode;
        }

		#endregion

		}
}
