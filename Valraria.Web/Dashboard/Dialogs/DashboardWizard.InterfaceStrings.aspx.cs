/*
 * Fills the dashboard wizard's captions, buttons, radio options and explanation labels with
 * localized text, and passes a few localized messages to the page's client script.
 * SetInterfaceStrings first takes the string resource manager from the session. It then looks up
 * one resource key for each control, one group of controls after another, and assigns the result
 * to that control's Text. The manager is stored in the m_StrMgr field, which the rest of the
 * partial class shares. Last, it builds a script of named client strings from the same manager and
 * registers it on the page.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Administrator;

namespace Valraria.Dashboard.Dialogs
{
    public partial class DashboardWizard : Page, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Assigns text only and reads no control values; beyond the captions it sets m_StrMgr and
        /// interfaceStringSessionTimeout and registers one script block. Calling it again rewrites
        /// the same text.
        /// </summary>
        private void SetInterfaceStrings()
        {
			// The session entry "stringResourceMgr" must already hold a StrResourceMgr before this
			// runs; otherwise the cast or the first GetString call below throws. Every lookup in
			// this method passes -1 as its first argument, so only the key tells the strings
			// apart.
			m_StrMgr = (StrResourceMgr)Session["stringResourceMgr"];

			// Set the page title.
			pageTitle.InnerText = m_StrMgr.GetString(-1, "GEN_DASHBOARD_WIZARD");
            // Kept in a field rather than put on a control, so other members of the class can use
            // the session-timeout message later.
            interfaceStringSessionTimeout = m_StrMgr.GetString(-1, "MSG_SESSION_TIME_OUT");

			// Set the button titles.  Back gets a leading < and Next a trailing >.
			btnBack.Text = "< " + m_StrMgr.GetString(-1, "GEN_BTN_BACK");
			// For example, if the resource returns "Next", the button reads "Next >". The arrows
			// are added here, so resource text that already had them would show them twice.
			btnNext.Text = m_StrMgr.GetString(-1, "GEN_BTN_NEXT") + " >";
			// Finish and Cancel show their resource text unchanged.
			btnFinish.Text = m_StrMgr.GetString(-1, "GEN_BTN_FINISH");
			btnCancel.Text = m_StrMgr.GetString(-1, "GEN_BTN_CANCEL");

			// Set the strings on the page.
            lblTableStartTitle.Text = m_StrMgr.GetString(-1, "GEN_DASHBOARD");
            // Task-choice section: each heading is followed by a create and an edit radio button,
            // and each radio button has its own explanation label.
            lblWorkWithDashboard.Text = m_StrMgr.GetString(-1, "GEN_WORK_WITH_DASHBOARDS");
			rbNewDashboard.Text = m_StrMgr.GetString(-1, "GEN_CREATE_A_NEW_DASHBOARD");
            lblNewDashboardExplanations.Text = m_StrMgr.GetString(-1, "GEN_CREATE_A_NEW_DASHBOARD_EXPLANATIONS");
			rbEditDashboard.Text = m_StrMgr.GetString(-1, "GEN_EDIT_CURRENT_DASHBOARD");
            lblEditDashboardExplanations.Text = m_StrMgr.GetString(-1, "GEN_EDIT_CURRENT_DASHBOARD_EXPLANATIONS");

            lblWorkWithIndicators.Text = m_StrMgr.GetString(-1, "GEN_WORK_WITH_INDICATORS");
			rbNewIndicator.Text = m_StrMgr.GetString(-1, "GEN_CREATE_A_NEW_INDICATOR");
            lblNewIndicatorExplanations.Text = m_StrMgr.GetString(-1, "GEN_CREATE_A_NEW_INDICATOR_EXPLANATIONS");
			rbEditIndicator.Text = m_StrMgr.GetString(-1, "GEN_EDIT_EXISTING_INDICATOR");
            lblEditIndicatorExplanations.Text = m_StrMgr.GetString(-1, "GEN_EDIT_EXISTING_INDICATOR_EXPLANATIONS");

            // Dashboard details section; these are captions only, and the values the user types
            // are not touched here.
            lblTableDashboardDetailsTitle.Text = m_StrMgr.GetString(-1, "GEN_DASHBOARD_DETAILS");
            lblDashboardInstructions1.Text = m_StrMgr.GetString(-1, "GEN_DASHBOARD_INSTRUCTIONS1");
            lblDashboardInstructions2.Text = m_StrMgr.GetString(-1, "GEN_DASHBOARD_INSTRUCTIONS2");
            lblDashboardName.Text = m_StrMgr.GetString(-1, "GEN_DASHBOARD_NAME");
            // The full-access and read-access keys are reused for the indicator access labels
            // below, so one resource change alters both sections.
            lblFullAccess.Text = m_StrMgr.GetString(-1, "GEN_DASHBOARD_FULL_ACCESS");
            lblReadAccess.Text = m_StrMgr.GetString(-1, "GEN_DASHBOARD_READ_ACCESS");
            lblDescription.Text = m_StrMgr.GetString(-1, "GEN_DASHBOARD_DESCRIPTION");
            ckbWireless.Text = m_StrMgr.GetString(-1, "GEN_DASHBOARD_AVAILABLE_FOR_WIRELESS");

            // GEN_TXT_INDICATOR_PROPERTIES is also the title of the metrics section and of the
            // configured section, so all three titles always match.
            lblIndicatorProperties.Text = m_StrMgr.GetString(-1, "GEN_TXT_INDICATOR_PROPERTIES");
            lblIndicatorInstructions.Text = m_StrMgr.GetString(-1, "GEN_INDICATOR_PROPERTIES_INSTRUCTIONS");
            lblIndicatorName.Text = m_StrMgr.GetString(-1, "GEN_INDICATOR_NAME");
            lblIndicatorDescription.Text = m_StrMgr.GetString(-1, "GEN_INDICATOR_PROPERTIES_DESCRIPTION");
            lblIndicatorFullAccess.Text = m_StrMgr.GetString(-1, "GEN_DASHBOARD_FULL_ACCESS");
            lblIndicatorReadAccess.Text = m_StrMgr.GetString(-1, "GEN_DASHBOARD_READ_ACCESS");

            // Each data-source option, catalog search and SQL metric, gets a radio caption
            // followed by the labels for that option's own inputs.
            lblControlSelection.Text = m_StrMgr.GetString(-1, "GEN_CONTROL_SELECTION");
            lblControlSelectionInstructions.Text = m_StrMgr.GetString(-1, "GEN_CONTROL_SELECTION_INSTRUCTIONS");
            lblWhatToReport.Text = m_StrMgr.GetString(-1, "GEN_WHAT_TO_REPORT");
            lblWhatToReportExplanations.Text = m_StrMgr.GetString(-1, "GEN_WHAT_TO_REPORT_EXPLANATIONS");
            rbUseCatalogSearch.Text = m_StrMgr.GetString(-1, "GEN_USE_CATALOG_SEARCH");
            lblRecordsToSearch.Text = m_StrMgr.GetString(-1, "GEN_INDICATOR_PROPERTIES_RECORDS_TO_SEARCH");
            lblSavedSearch.Text = m_StrMgr.GetString(-1, "GEN_INDICATOR_PROPERTIES_SAVED_SEARCH_TO_USE");
            rbUseSQLMetric.Text = m_StrMgr.GetString(-1, "GEN_USE_EXISTING_SQL_METRIC");
            lblSQLMetric.Text = m_StrMgr.GetString(-1, "GEN_SQL_METRIC");

            // rbReportDirectly and rbSummarizedData each have three numbered explanation labels,
            // filled from the keys ending in 1, 2 and 3 in the same order.
            lblListControlOptions.Text = m_StrMgr.GetString(-1, "GEN_LIST_CONTROL_OPTIONS");
            lblControlOptionsExplanations.Text = m_StrMgr.GetString(-1, "GEN_LIST_CONTROL_OPTIONS_EXPLANATIONS");
            lblListControlDataType.Text = m_StrMgr.GetString(-1, "GEN_LIST_CONTROL_DATA_TYPE");
            rbReportDirectly.Text = m_StrMgr.GetString(-1, "GEN_LIST_CONTROL_REPORT_DIRECTLY");
            lblReportDirectlyExplanations1.Text = m_StrMgr.GetString(-1, "GEN_LIST_CONTROL_REPORT_DIRECTLY_EXPLANATIONS1");
            lblReportDirectlyExplanations2.Text = m_StrMgr.GetString(-1, "GEN_LIST_CONTROL_REPORT_DIRECTLY_EXPLANATIONS2");
            lblReportDirectlyExplanations3.Text = m_StrMgr.GetString(-1, "GEN_LIST_CONTROL_REPORT_DIRECTLY_EXPLANATIONS3");
            rbSummarizedData.Text = m_StrMgr.GetString(-1, "GEN_LIST_CONTROL_SUMMARIZED_DATA");
            lblSummarizedDataExplanations1.Text = m_StrMgr.GetString(-1, "GEN_LIST_CONTROL_SUMMARIZED_DATA_EXPLANATIONS1");
            lblSummarizedDataExplanations2.Text = m_StrMgr.GetString(-1, "GEN_LIST_CONTROL_SUMMARIZED_DATA_EXPLANATIONS2");
            lblSummarizedDataExplanations3.Text = m_StrMgr.GetString(-1, "GEN_LIST_CONTROL_SUMMARIZED_DATA_EXPLANATIONS3");

            // Summary, grouping and sorting captions follow. Each explanation label pairs with the
            // caption set just before it.
            lblSummaryFunctions.Text = m_StrMgr.GetString(-1, "GEN_ADVANCED_INDICATOR_OPTIONS_SUMMARY_FUNCTIONS");
            lblSummaryFunctionsExplanations.Text = m_StrMgr.GetString(-1, "GEN_SUMMARY_FUNCTIONS_EXPLANATIONS");
            lblPrimaryField.Text = m_StrMgr.GetString(-1, "GEN_INDICATOR_PROPERTIES_PRIMARY_FIELD");
            lblPrimaryFieldExplanations.Text = m_StrMgr.GetString(-1, "GEN_PRIMARY_FIELD_EXPLANATIONS");
            lblFunction.Text = m_StrMgr.GetString(-1, "GEN_INDICATOR_PROPERTIES_FUNCTION");
            lblFunctionExplanations.Text = m_StrMgr.GetString(-1, "GEN_FUNCTION_EXPLANATIONS");
            lblGrouping.Text = m_StrMgr.GetString(-1, "GEN_ADVANCED_INDICATOR_OPTIONS_GROUPING");
            lblGroupBy.Text = m_StrMgr.GetString(-1, "GEN_INDICATOR_PROPERTIES_GROUP_BY");
            lblGroupByExplanations.Text = m_StrMgr.GetString(-1, "GEN_GROUP_BY_EXPLANATIONS");
            lblSorting.Text = m_StrMgr.GetString(-1, "GEN_ADVANCED_INDICATOR_OPTIONS_SORTING");
            // The SORT_BY and SORT_ORDER keys are used again for lblSortBy and lblSortOrder in the
            // list details section, so both sorting areas share captions.
            lblSortingSortBy.Text = m_StrMgr.GetString(-1, "GEN_INDICATOR_PROPERTIES_SORT_BY");
            lblSortingSortOrder.Text = m_StrMgr.GetString(-1, "GEN_INDICATOR_PROPERTIES_SORT_ORDER");
            lblSortingExplanations.Text = m_StrMgr.GetString(-1, "GEN_SORTING_EXPLANATIONS");

            // List control details section: lblField1 to lblField5 map one to one to the keys
            // FIELD1 to FIELD5.
            lblListControlDetails.Text = m_StrMgr.GetString(-1, "GEN_LIST_CONTROL_DETAILS");
            lblListControlExplanations.Text = m_StrMgr.GetString(-1, "GEN_LIST_CONTROL_EXPLANATIONS");
            lblRowsToDisplay.Text = m_StrMgr.GetString(-1, "GEN_ROWS_TO_DISPLAY");
            lblField1.Text = m_StrMgr.GetString(-1, "GEN_INDICATOR_PROPERTIES_FIELD1");
            lblField2.Text = m_StrMgr.GetString(-1, "GEN_INDICATOR_PROPERTIES_FIELD2");
            lblField3.Text = m_StrMgr.GetString(-1, "GEN_INDICATOR_PROPERTIES_FIELD3");
            lblField4.Text = m_StrMgr.GetString(-1, "GEN_INDICATOR_PROPERTIES_FIELD4");
            lblField5.Text = m_StrMgr.GetString(-1, "GEN_INDICATOR_PROPERTIES_FIELD5");
            lblSortBy.Text = m_StrMgr.GetString(-1, "GEN_INDICATOR_PROPERTIES_SORT_BY");
            lblSortOrder.Text = m_StrMgr.GetString(-1, "GEN_INDICATOR_PROPERTIES_SORT_ORDER");

            // Activities metric section: one caption for each filter, ending with the date range.
            lblActivitiesMetricDefinition.Text = m_StrMgr.GetString(-1, "GEN_ACTIVITIES_METRIC_DEFINITION");
            lblActivitiesExplanations.Text = m_StrMgr.GetString(-1, "GEN_ACTIVITIES_EXPLANATIONS");
            lblActivities.Text = m_StrMgr.GetString(-1, "GEN_ACTIVITIES");
            lblCompletionStatus.Text = m_StrMgr.GetString(-1, "GEN_COMPLETION_STATUS");
            lblUser.Text = m_StrMgr.GetString(-1, "GEN_USERS");
            lblSubject.Text = m_StrMgr.GetString(-1, "GEN_SUBJECT_ACTIVITY");
            lblProducts.Text = m_StrMgr.GetString(-1, "GEN_PRODUCTS_SERVICES");
            lblCategories.Text = m_StrMgr.GetString(-1, "GEN_CATEGORIES");
            lblPriority.Text = m_StrMgr.GetString(-1, "GEN_PRIORITY");
            lblLocation.Text = m_StrMgr.GetString(-1, "GEN_LOCATION");
            lblResources.Text = m_StrMgr.GetString(-1, "GEN_RESOURCES");
            lblDateRange.Text = m_StrMgr.GetString(-1, "GEN_DATE_RANGE");

            // Quota and sales metric section. Its date-range label reuses GEN_DATE_RANGE from the
            // activities section, so both metrics show the same caption.
            lblQuotaMetricDefinition.Text = m_StrMgr.GetString(-1, "GEN_QUOTA_AND_SALES_METRIC_DEFINITION");
            lblQuotaExplanations.Text = m_StrMgr.GetString(-1, "GEN_QUOTA_EXPLANATIONS");
            lblTeamTerritoryLeader.Text = m_StrMgr.GetString(-1, "GEN_TEAM_TERRITORY_LEADER");
            lblQuotaDateRange.Text = m_StrMgr.GetString(-1, "GEN_DATE_RANGE");

            // Click-through choices: five radio buttons, from no click-through to opening another
            // dashboard. Only their captions are set here.
            lblClickThrough.Text = m_StrMgr.GetString(-1, "GEN_CLICK_THROUGH");
            lblClickThroughInstructions.Text = m_StrMgr.GetString(-1, "GEN_CLICK_THROUGH_INSTURCTIONS");
            rbNoClickThrough.Text = m_StrMgr.GetString(-1, "GEN_NO_CLICK_THROUGH");
            rbUseExistingClickThrough.Text = m_StrMgr.GetString(-1, "GEN_USE_EXISTING_CLICK_THROUGH");
            rbProduceList.Text = m_StrMgr.GetString(-1, "GEN_PRODUCE_LIST");
            rbRunReport.Text = m_StrMgr.GetString(-1, "GEN_RUN_REPORT");
            rbOpenDashboard.Text = m_StrMgr.GetString(-1, "GEN_OPEN_ANOTHER_DASHBOARD");

            lblDashboardClickThrough.Text = m_StrMgr.GetString(-1, "GEN_DASHBOARD_CLICK_THROUGH");
            lblDashboardClickThroughInstructions.Text = m_StrMgr.GetString(-1, "GEN_DASHBOARD_CLICK_THROUGH_INSTRUCTIONS");
            // Reuses GEN_DASHBOARD_NAME, the same caption as the name field in the dashboard
            // details section.
            lblClickThroughDashboardName.Text = m_StrMgr.GetString(-1, "GEN_DASHBOARD_NAME");

            // Four report click-through instruction labels, filled in key order 1 to 4, then the
            // caption for the report URL.
            lblReportClickThrough.Text = m_StrMgr.GetString(-1, "GEN_REPORT_CLICK_THROUGH");
            lblReportClickThroughInstructions1.Text = m_StrMgr.GetString(-1, "GEN_REPORT_CLICK_THROUGH_INSTRUCTIONS1");
            lblReportClickThroughInstructions2.Text = m_StrMgr.GetString(-1, "GEN_REPORT_CLICK_THROUGH_INSTRUCTIONS2");
            lblReportClickThroughInstructions3.Text = m_StrMgr.GetString(-1, "GEN_REPORT_CLICK_THROUGH_INSTRUCTIONS3");
            lblReportClickThroughInstructions4.Text = m_StrMgr.GetString(-1, "GEN_REPORT_CLICK_THROUGH_INSTRUCTIONS4");
            lblReportURL.Text = m_StrMgr.GetString(-1, "GEN_REPORT_URL");

            lblIndicatorMetrics.Text = m_StrMgr.GetString(-1, "GEN_TXT_INDICATOR_PROPERTIES");
            lblIndicatorMetricsExplanations.Text = m_StrMgr.GetString(-1, "GEN_CHOOSE_MORE_METRICS_INSTRUCTIONS");
            // Metric selection step: a count caption and three radio buttons for finishing,
            // choosing another metric or removing the selected ones.
            lblMetricsSelected.Text = m_StrMgr.GetString(-1, "GEN_METRICS_SELECTED");
            rbFinished.Text = m_StrMgr.GetString(-1, "GEN_FINISHED_SELECTING_METRICS");
            rbChooseAnother.Text = m_StrMgr.GetString(-1, "GEN_CHOOSE_ANOTHER_METRIC");
            rbRemove.Text = m_StrMgr.GetString(-1, "GEN_REMOVE_SELECTED_METRICS");

            lblIndicatorConfigured.Text = m_StrMgr.GetString(-1, "GEN_TXT_INDICATOR_PROPERTIES");
            lblIndicatorConfiguredInstructions1.Text = m_StrMgr.GetString(-1, "GEN_INDICATOR_CONFIGURED1");
            lblIndicatorConfiguredInstructions2.Text = m_StrMgr.GetString(-1, "GEN_INDICATOR_CONFIGURED2");
            // The last step offers two choices: view the dashboard, or work with another
            // indicator.
            rbDone.Text = m_StrMgr.GetString(-1, "GEN_DONE_AND_VIEW_DASHBOARD");
            rbContinue.Text = m_StrMgr.GetString(-1, "GEN_WORK_WITH_ANOTHER_INDICATOR");

            // Register the script block holding the strings used by the client side code.
            JSStringBuilder jss = new JSStringBuilder(new string[,] 
                                {{"JSS_MsgEmptyDashboardName", "MSG_SAVE_AS_EMPTY_DASHBOARD_NAME"},
                                {"JSS_MsgEmptyIndicatorName", "MSG_EMPTY_INDICATOR_NAME"},
                                {"JSS_MsgEmptyMetricName", "MSG_EMPTY_METRIC_NAME"},
                                {"JSS_MsgEmptyReportURL", "MSG_EMPTY_REPORT_URL"},
                                {"JSS_MsgConfirmClose", "MSG_CONFIRM_CLOSE"}});
            // Each row of the array above pairs a name on the left with a resource key on the
            // right, written in the same MSG_ style as the lookups here. GetGeneratedString
            // receives m_StrMgr, so the script text comes from the same manager as the captions.
            // The block is keyed by this page type and "__DASHBOARD_JSSTRING_SCRIPT__". ASP.NET
            // ignores a second registration with the same type and key, so a page emits one copy
            // of the block.
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__DASHBOARD_JSSTRING_SCRIPT__", jss.GetGeneratedString(m_StrMgr, true));
        }
    }
}
