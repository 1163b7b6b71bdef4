/*
 * Collects the metrics picked in a dashboard wizard, saves them and their click-through choices
 * through DsbG, and fills in default display settings and axis scaling for key indicators.
 * CollectSelectedChartMetrics reads each selected list item with GetSelectedMetricImageAndColor
 * and builds three parallel ";"-joined strings of IDs, images and colors. SaveMetric decides
 * whether the indicator uses a SQL metric or a catalog search metric, and SaveSearchMetric copies
 * the search criteria from the wizard controls. SetStartEndAndGridIntervalValues reads current
 * metric values to size the chart scale. Most property writes go through the FieldModified
 * overloads, which set the shared modified flag when a value changes. SessionExpired swaps the
 * wizard panels for an expiry panel when the session lacks its login entries.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Odbc;
using Valraria.Data;
using BrileDor;

namespace Valraria.Dashboard.Dialogs
{
    public partial class DashboardWizard : System.Web.UI.Page
    {
        /// <summary>
        /// String codes for the summary functions an indicator can apply; each is a plain
        /// upper-case constant, with no numeric value behind it.
        /// </summary>
        private struct FunctionType
        {
            public const string Average      = "AVERAGE";      //INDICATOR_FUNCTION_AVERAGE
            public const string Minimum      = "MINIMUM";      //INDICATOR_FUNCTION_MINIMUM 
            public const string Maximum      = "MAXIMUM";      //INDICATOR_FUNCTION_MAXIMUM
            public const string Range        = "RANGE";        //INDICATOR_FUNCTION_RANGE
            public const string RecordCount  = "RECORD_COUNT"; //INDICATOR_FUNCTION_RECORD_COUNT
            public const string Sum          = "SUM";          //INDICATOR_FUNCTION_SUM
        }

        /// <summary>
        /// Border color for a selected image, built from RGB 51, 153, 255 with full opacity.
        /// </summary>
        private Color SELECTED_IMAGE_BORDER_COLOR = System.Drawing.Color.FromArgb(51, 153, 255);

        //-------Interface strings-------
        protected string interfaceStringSessionTimeout = "";

        //-------End interface strings-------
        
        //-------Shared variables-------
        private string ProductUDFKey       = "";
        private string CategoryUDFKey      = "";

        /// <summary>
        /// These flags are kept in the session, so each user's wizard has its own; unset, they
        /// are false.
        /// </summary>
        private static bool startAtIndicatorPropertiesPage                      { get { return Stored<bool>(); } set { Store(value); } }
        private static bool fromStartToIndicatorPropertiesPage                  { get { return Stored<bool>(); } set { Store(value); } }
        private static bool fromControlSelectionToIndicatorMetricSelectionPage  { get { return Stored<bool>(); } set { Store(value); } }
        private static bool fromMetricToClickThroughPage                        { get { return Stored<bool>(); } set { Store(value); } }
        private static bool fromMetricToSummaryFunctionsPage                    { get { return Stored<bool>(); } set { Store(value); } }
        private static bool fromMetricToActivitiesPage                          { get { return Stored<bool>(); } set { Store(value); } }
        private static bool fromActivitiesToSummaryFunctionsPage                { get { return Stored<bool>(); } set { Store(value); } }
        private static bool fromActivitiesToListControlOptionsPage              { get { return Stored<bool>(); } set { Store(value); } }
        private static bool fromQuotaToListControlOptionsPage                   { get { return Stored<bool>(); } set { Store(value); } }
        private static bool fromMetricToQuotaPage                               { get { return Stored<bool>(); } set { Store(value); } }
        private static bool fromQuotaToSummaryFunctionsPage                     { get { return Stored<bool>(); } set { Store(value); } }
        private static bool fromSummaryFunctionsToListControlOptionsPage        { get { return Stored<bool>(); } set { Store(value); } }
        private static bool fromListControlOptionsToListControlDetailsPage      { get { return Stored<bool>(); } set { Store(value); } }
        private static bool fromListControlDetailsToClickThroughPage            { get { return Stored<bool>(); } set { Store(value); } }
        private static bool fromSummaryFunctionsToClickThroughPage              { get { return Stored<bool>(); } set { Store(value); } }
        private static bool fromGroupingToListControlDetailsPage                { get { return Stored<bool>(); } set { Store(value); } }
        private static bool fromClickThroughToIndicatorMetricSelectionPage      { get { return Stored<bool>(); } set { Store(value); } }
        private static bool fromClickThroughToIndicatorConfiguredPage           { get { return Stored<bool>(); } set { Store(value); } }
        private static bool fromClickThroughToReportClickThroughPage            { get { return Stored<bool>(); } set { Store(value); } }
        private static bool fromReportClickThroughToIndicatorMetricSelectionPage{ get { return Stored<bool>(); } set { Store(value); } }
        private static bool fromReportClickThroughToIndicatorConfiguredPage     { get { return Stored<bool>(); } set { Store(value); } }
        private static bool fromClickThroughToDashboardClickThroughPage         { get { return Stored<bool>(); } set { Store(value); } }
        private static bool fromDashboardClickThroughToIndicatorMetricSelectionPage { get { return Stored<bool>(); } set { Store(value); } }
        private static bool fromDashboardClickThroughToIndicatorConfiguredPage  { get { return Stored<bool>(); } set { Store(value); } }
        private static bool fromIndicatorMetricSelectionToIndicatorConfiguredPage { get { return Stored<bool>(); } set { Store(value); } }
        private static bool fromIndicatorMetricSelectionToMetricPage            { get { return Stored<bool>(); } set { Store(value); } }

        /// <summary>
        /// These placeholders, unlike the flags above, belong to the page object, so each request
        /// has its own.
        /// </summary>
        private Valraria.Data.CSCase dummyCase = new Valraria.Data.CSCase();
        private Valraria.Data.Appointment dummyAppt = new Valraria.Data.Appointment();

        /// <summary>
        /// Read and written through Stored/Store like the wizard flags above, and false until
        /// something stores it.
        /// </summary>
        private static bool newDashboardAndContinue { get { return Stored<bool>(); } set { Store(value); } }
        //-------End shared variables-------

        private void CollectSelectedChartMetrics(string searchMetricID, ref string metrics, ref string images, ref string colors) 
        {
            // With at least one selection, each selected item is matched against the SQL metrics
            // and its ID, image and color are appended to the three ref strings. With none, the
            // search metric ID becomes the whole result. Values are appended to what the caller
            // passes in, so the caller has to pass empty strings to get a fresh list.
            if (lbMetricsSelected.Items.Count > 0)
            {
                ArrayList metricArray = new ArrayList();
                // Every SQL metric for this page type, database and user is loaded once, and the
                // list is then scanned again for each selected item.
                DsbG.GetSQLMetrics(dashboardPageType, sDB, sUID, ref metricArray);

                //Build the updated MetricIDs and Image string
                foreach (ListItem item in lbMetricsSelected.Items)
                {
                    int ctr = 0;
                    for (ctr = 0; ctr < metricArray.Count; ctr++)
                    {
                        MetricProperties metric = (MetricProperties)metricArray[ctr];

                        String value = metric.MetricID;
                        String selectedImage = "";
                        String selectedColor = "";

                        // The match is a substring test, and the loop breaks on the first hit, so
                        // the first metric in metricArray whose ID appears anywhere in the item
                        // value is the one taken.
                        if(item.Value.Contains(value))   //e.g. value = NEW..2-13-2012_155004 and item.Value = metricID=NEW..2-13-2012_155004;metricImage=bullet.jpg;metricColor=#00cf07;clickthru...
                        {
                            //item.Value = "metricID=NEW..2-13-2012_155004;metricImage=bullet.jpg;metricColor=#00cf07"
                            GetSelectedMetricImageAndColor(item.Value, ref value, ref selectedImage, ref selectedColor);

                            // An empty image or color still adds a ";" once the metric list has
                            // content, which keeps the three lists aligned, even when the very
                            // first slot is blank.
                            images  = images  + (String.IsNullOrEmpty(metrics) ? selectedImage : ";" + selectedImage);
                            // metrics has to be extended after images and colors, because both of
                            // those lines test whether it is empty to decide on a separator.
                            // Example: item A with image a.gif and no color gives "A", "a.gif" and
                            // "". A second item B with color #fff then gives "A;B", "a.gif;" and
                            // ";#fff".
                            colors  = colors  + (String.IsNullOrEmpty(metrics) ? selectedColor : ";" + selectedColor);
                            metrics = metrics + (String.IsNullOrEmpty(metrics) ? value         : ";" + value);

                            //Update the clickthru field (if it is available)
                            if (clickThruTable.ContainsKey(value))
                            {
                                // value now holds the ID parsed from the item, so that is the key
                                // checked in clickThruTable. A pending click-through is copied
                                // onto the metric and saved at once, then removed so each entry is
                                // applied only once.
                                metric.ClickThru = clickThruTable[value].ToString();
                                DsbG.SaveMetric(dashboardPageType, sDB, sUID, metric);
                                clickThruTable.Remove(value);
                            }


                            // Because of the break, each selected item adds at most one entry. An
                            // item that matches no metric adds nothing to any of the three lists.
                            break;
                        }
                    }
                }
            }
            else
            {
                // No chart selection, so the search metric alone is the result and no image or
                // color is recorded.
                metrics = searchMetricID;
                images  = "";
                colors  = "";
            }
        }

        /// <summary>
        /// Splits the ";"-list and, for each ID that is not empty and not already an indicator of
        /// currentDashboard, creates a KeyIndicatorProperties and sets its display type to the
        /// rectangular gauge.
        /// </summary>
        private void AddMetricsToDashboard(DashboardProperties currentDashboard, string metrics) 
        {
            //Add the metrics to the dashboard
            String toParse = metrics;
            String[] metricArray = toParse.Split(new char[] { ';' });
           
            for (int ctr = 0; ctr < metricArray.Length; ctr++)
            {
                // Empty entries come from leading, trailing or doubled separators; for example,
                // "A;;B" yields "A", "" and "B".
                if (!String.IsNullOrEmpty(metricArray[ctr]) && currentDashboard.GetKeyIndicatorByID(metricArray[ctr]) == null)
                {
                    KeyIndicatorProperties indicator = new KeyIndicatorProperties();
                    indicator.IndicatorDisplayType = (int)KeyIndicatorProperties.IndicatorDisplay.I_RECTANGULAR_GAUGE;// Defalut value  
                }
            }
        }

        /// <summary>
        /// Splits the item value on ";" and then each token on "=". Only metricID, metricImage and
        /// metricColor are recognised, and other keys such as click-through settings are ignored. A
        /// token with no "=" or with more than one is skipped because the split must give exactly
        /// two parts. An empty value leaves the ref argument as the caller passed it. Example:
        /// "metricID=X;metricColor=#00cf07" sets the ID and color and leaves the image unchanged.
        /// </summary>
        private void GetSelectedMetricImageAndColor(string selectedItemValue, ref string metricID, ref string metricImage, ref string metricColor) 
        {
            //Example selectedItemValue1 = "metricID=Sales-Calls-2008;metricImage=bullet.gif;metricColor=#00cf07"
            //Example selectedItemValue2 = "metricID=Sales-Calls-2008;metricColor=#00cf07"
            //Example selectedItemValue3 = "metricID=Sales-Calls-2008"
            String toParse = selectedItemValue;
            String field = "";
            String fieldValue = "";
 
            //Tokenize
            String[] attributes = toParse.Split(new char[] { ';' });
            
            //Assign field and value of parsed tokens
            for (int ctr = 0; ctr < attributes.Length; ctr++) 
            {
                // Empty tokens from ";;" or a trailing ";" are skipped before splitting.
                if (attributes[ctr].Length > 0)
                {
                    field = "";
                    fieldValue = "";

                    String[] nameValuePair = attributes[ctr].Split(new char[] { '=' });
                    if (nameValuePair.Length == 2)
                    {
                        field = nameValuePair[0];
                        fieldValue = nameValuePair[1];

                        if (!String.IsNullOrEmpty(fieldValue)) 
                        {
                            // The switch compares keys case-sensitively, so "MetricID" would fall
                            // through and be ignored.
                            switch (field) 
                            {
                                case "metricID":
                                    metricID = fieldValue;
                                    break;

                                case "metricImage":
                                    metricImage = fieldValue;
                                    break;

                                case "metricColor":
                                    metricColor = fieldValue;
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks defaults by comparing hidIndicatorDisplayType, which holds the display enum's
        /// integer as text. Compound pie and compound bar get one fixed chart style. Every other
        /// type gets the shared gauge defaults first, and then size and background overrides for
        /// its own type.
        /// </summary>
        private void AssignDefaultProperties(ref KeyIndicatorProperties indicator) 
        {
            if (hidIndicatorDisplayType.Value == ((int)KeyIndicatorProperties.IndicatorDisplay.I_COMPOUND_PIE).ToString() ||
                hidIndicatorDisplayType.Value == ((int)KeyIndicatorProperties.IndicatorDisplay.I_COMPOUND_BAR).ToString())
            {
                indicator.IndicatorWidth  = 320;
                indicator.IndicatorHeight = 280;

                indicator.IndicatorColorBackground  = "#DCDCDC";
                indicator.IndicatorColorTitle       = "#000000";
                indicator.IndicatorTitleFontSize    = 10;
                indicator.IndicatorTitleFontBold    = false;
                indicator.IndicatorColorText        = "#000000";
                indicator.IndicatorLegendFontSize   = 10;
                indicator.IndicatorLegendPosition   = (int)KeyIndicatorProperties.ChartLegendPosition.LEGEND_POSITION_BOTTOM;

                indicator.CompoundIndicatorGridOn               = true;
                indicator.CompoundIndicatorBarWidth             = 60;
                indicator.CompoundIndicatorBarSpacer            = 20;  
                // Copied from the background set just above, so this line has to stay after that
                // assignment.
                indicator.IndicatorColorNeedle                  = indicator.IndicatorColorBackground;  //Color that divides pie slices
                indicator.CompoundIndicatorPieShowValueInLegend = true;
                indicator.CompoundIndicatorPieSliceSpacerOn     = false;
            }
            else
            {
                // Shared defaults come first so that the branches below only override what differs
                // for a given type.
                indicator.IndicatorWidth            = DEFAULT_WIDTH;
                indicator.IndicatorHeight           = DEFAULT_HEIGHT;
                indicator.IndicatorScalingUnit      = 1;
                indicator.IndicatorAlarmValue       = 0;    //Set to 0
                indicator.IndicatorEnableScale      = true;
                indicator.IndicatorNumberOfDecimals = (int)KeyIndicatorProperties.Decimal.TwoDecimalPoints;
                indicator.IndicatorTextSize         = p_IndicatorConfigured;

                indicator.IndicatorColorText   = DEFAULT_TEXT_COLOR;
                indicator.IndicatorColorNeedle = DEFAULT_NEEDLE_COLOR;
                indicator.IndicatorColorBand   = DEFAULT_ALARM_COLOR;
            

                if(hidIndicatorDisplayType.Value == ((int)KeyIndicatorProperties.IndicatorDisplay.I_BAR).ToString() ||
                   hidIndicatorDisplayType.Value == ((int)KeyIndicatorProperties.IndicatorDisplay.I_THERMOMETER).ToString()) 
                {
                    // Bar and thermometer keep the default width and use the long height. Only the
                    // bar gets the fixed color-bar image; the thermometer gets the default
                    // thermometer background.
                    indicator.IndicatorWidth  = DEFAULT_WIDTH;
                    indicator.IndicatorHeight = DEFAULT_LONG_HEIGHT;

                    if(hidIndicatorDisplayType.Value == ((int)KeyIndicatorProperties.IndicatorDisplay.I_BAR).ToString()) 
                    {
                        indicator.IndicatorBKImageFilename = "colorBar_1.jpg";
                    }
                    else 
                    {
                        indicator.IndicatorBKImageFilename = DEFAULT_THERMOMETER_BACKGROUND;
                    }
                }
                else if(hidIndicatorDisplayType.Value == ((int)KeyIndicatorProperties.IndicatorDisplay.I_LIST).ToString()) 
                {
                    // A list control replaces the gauge size with 320 x 280 and sets table
                    // styling: no border, alternating row backgrounds and a bold header.
                    indicator.IndicatorWidth  = 320;
                    indicator.IndicatorHeight = 280;

                    indicator.IndicatorDisplayBorder                = false;
                    indicator.IndicatorColorBackground              = "#DCDCDC";
                    indicator.IndicatorColorBorder                  = "#000000";
                    indicator.IndicatorColorTitle                   = DEFAULT_LIST_CONTROL_TITLE_COLOR;
                    indicator.IndicatorTitleFontSize                = 10;
                    indicator.IndicatorTitleFontBold                = true;
                    indicator.IndicatorColorTextRow                 = DEFAULT_TEXT_COLOR;
                    indicator.IndicatorTextRowFontSize              = 10;
                    indicator.IndicatorColorRowBackground           = "#C0C0C0";
                    indicator.IndicatorApplyBKColorALTRows          = true;
                    indicator.IndicatorColorTextColumnHeader        = DEFAULT_COLUMN_HEADER_TEXT_COLOR;
                    indicator.IndicatorTextColumnHeaderFontSize     = 10;
                    indicator.IndicatorTextColumnHeaderFontBold     = true;
                    indicator.IndicatorColorColumnHeaderBackground  = DEFAULT_COLUMN_HEADER_BACKGROUND_COLOR;
                }
                else if(hidIndicatorDisplayType.Value == ((int)KeyIndicatorProperties.IndicatorDisplay.I_ANGULAR_GAUGE).ToString()) 
                {
                    indicator.IndicatorBKImageFilename = DEFAULT_ANGULAR_BACKGROUND;
                }
                else 
                {
                    // Any other type, including the rectangular gauge, falls through to the
                    // rectangular background image.
                    indicator.IndicatorBKImageFilename = DEFAULT_RECTANGULAR_BACKGROUND;
                }
            }
        }

        /// <summary>
        /// Finds the largest current value of the indicator's metric or metrics, then derives
        /// IndicatorMaxValue, the major tick step and, for compound pie only, the minor tick step.
        /// IndicatorMinValue is always set to 0. The hidden display type, not
        /// indicator.IndicatorDisplayType, chooses the compound pie path.
        /// </summary>
        private void SetStartEndAndGridIntervalValues(ref KeyIndicatorProperties indicator) 
        {
            double maxValue = 0;   //To set things like the Y-axis max value and chart start/end values
            String metricID = "";
            String[] compoundMetrics = null;

            if(hidIndicatorDisplayType.Value == ((int)KeyIndicatorProperties.IndicatorDisplay.I_COMPOUND_PIE).ToString()) 
            {
                // For a compound pie, CompoundIndicators is a ";"-list. Its first ID decides
                // whether the metric counts as a search metric, and the non-search path below
                // reads every ID in the list.
                compoundMetrics = indicator.CompoundIndicators.Split(new char[] { ';' });

                metricID = compoundMetrics[0];
            }
            else 
            {
                metricID = indicator.IndicatorID;
            }

            MetricProperties metric = DsbG.GetMetric(dashboardPageType, sDB, sUID, metricID);

            if (metric.IsSearchMetric)
            {
                String metricValue = "";
                // The delimiter is the literal seven-character text, found with string IndexOf,
                // not a regular expression.
                String tokenDelimiter = "[s|e|p]";
                String mvalue = DsbG.GetMetricValue(dashboardPageType, sDB, sUID, metric.MetricID, indicator.IndicatorDisplayType);

                if (mvalue.Contains(tokenDelimiter))
                {
                    mvalue = mvalue.Substring(mvalue.IndexOf('=') + 1);  //Strip off "IndicatorValue=" 
                    mvalue = mvalue.Substring(0, mvalue.Length - 1); //Strip off "$"

                    //This section is for list controls
                    int tokenIndex = mvalue.IndexOf(tokenDelimiter);
                    // The loop reads alternate tokens, starting from the second. Example:
                    // "Jan[s|e|p]5[s|e|p]Feb[s|e|p]12" drops "Jan", takes 5, drops "Feb", takes
                    // 12, leaving maxValue at 12.
                    while (tokenIndex > -1)
                    {
                        mvalue.Substring(0, tokenIndex);
                        mvalue = mvalue.Substring(tokenIndex + tokenDelimiter.Length);

                        tokenIndex = mvalue.IndexOf(tokenDelimiter);
                        if (tokenIndex > -1)
                        {
                            metricValue = mvalue.Substring(0, tokenIndex);
                            mvalue = mvalue.Substring(tokenIndex + tokenDelimiter.Length);
                            tokenIndex = mvalue.IndexOf(tokenDelimiter);

                        }
                        else
                        {
                            metricValue = mvalue;
                        }

                        // double.Parse uses the current culture; a token that is not a number
                        // throws FormatException, which leaves the method without setting any
                        // scale.
                        if (!String.IsNullOrEmpty(metricValue) && double.Parse(metricValue) > maxValue)
                        {
                            maxValue = double.Parse(metricValue);
                        }
                    }
                }
                else
                {
                    maxValue = CompareMaxValueWithMetricValue(maxValue, mvalue);
                }
            }
            else if (hidIndicatorDisplayType.Value == ((int)KeyIndicatorProperties.IndicatorDisplay.I_COMPOUND_PIE).ToString())
            {
                // For a non-search compound pie, the maximum is taken across every metric named in
                // CompoundIndicators.
                foreach (String compoundMetric in compoundMetrics)
                {
                    String metricValue = DsbG.GetMetricValue(dashboardPageType, sDB, sUID, compoundMetric, indicator.IndicatorDisplayType);
                    maxValue = CompareMaxValueWithMetricValue(maxValue, metricValue);
                }
            }
            else
            {
                String stringMetricValue = DsbG.GetMetricValue(dashboardPageType, sDB, sUID, metric.MetricID, indicator.IndicatorDisplayType);

                maxValue = CompareMaxValueWithMetricValue(maxValue, stringMetricValue);
            }

            indicator.IndicatorMinValue = 0;
            // Example: a max of 87 becomes ceil(95.7) = 96, which rounds up to 100. That gives
            // dividedUpperLimit 10, 2 digits and digitMSB 1, so ticDelta is 10 and ticDeltaMinor
            // 5. A max of 283 gives 312, then 320, then digitMSB 3.2, so ticDelta is 50 and minor
            // 25. A max of 683 gives 760 and digitMSB 7.6, so ticDelta is 100 and minor 50.
            if (maxValue > 0) //Need to do this only if max value is not zero
            {
                maxValue = Math.Ceiling(maxValue * 1.10); //x coordinate upper limit increase max value by 10% to avoid a flush cut on the top of the chart 
                // Adds whatever brings the value up to the next multiple of 10; a value already on
                // a multiple is left as it is, so 96 becomes 100 and 320 stays 320.
                maxValue = maxValue + ((maxValue % 10) == 0 ? 0 : 10 - (maxValue % 10)); //round max value to a factor of 10

                int dividedUpperLimit = (int)(maxValue / 10);

                double digits = dividedUpperLimit.ToString().Length; //How many digits are there
                double digitMSB = maxValue / Math.Pow(10, digits); //Get most significant digit by dividing max value by order of magnitude

                double ticDelta = 1.0;
                double ticDeltaMinor = 0.0;

                if (digitMSB <= 1)
                {
                    ticDelta = Math.Pow(10, digits - 1);
                    ticDeltaMinor = ticDelta % 2 == 0 ? ticDelta / 2 : 0;
                }
                else if (digitMSB <= 5)
                {
                    ticDelta = 5 * Math.Pow(10, digits - 1);
                    ticDeltaMinor = ticDelta % 2 == 0 ? ticDelta / 2 : 1;
                }
                else
                {
                    ticDelta = Math.Pow(10, digits);
                    ticDeltaMinor = ticDelta / 2;
                }

                // FieldModified always returns the new value and flags modified when it differs.
                // Only the compound pie keeps the minor tick step.
                indicator.IndicatorMaxValue = FieldModified(indicator.IndicatorMaxValue, maxValue);
                indicator.IndicatorTicDelta = FieldModified(indicator.IndicatorTicDelta, ticDelta);

                if (hidIndicatorDisplayType.Value == ((int)KeyIndicatorProperties.IndicatorDisplay.I_COMPOUND_PIE).ToString())
                {
                    indicator.IndicatorTicDeltaMinor = FieldModified(indicator.IndicatorTicDeltaMinor, ticDeltaMinor);
                }
            }
            else
            {
                // With no positive value to scale from, a compound pie falls back to
                // DEFAULT_CHART_END_VALUE with ticks of 10 and 5, and every other type uses a 0 to
                // 10 scale with a step of 1.
                if (hidIndicatorDisplayType.Value == ((int)KeyIndicatorProperties.IndicatorDisplay.I_COMPOUND_PIE).ToString())
                {
                    indicator.IndicatorMaxValue = FieldModified(indicator.IndicatorMaxValue, DEFAULT_CHART_END_VALUE);
                    indicator.IndicatorTicDelta = FieldModified(indicator.IndicatorTicDelta, 10);
                    indicator.IndicatorTicDeltaMinor = FieldModified(indicator.IndicatorTicDeltaMinor, 5);
                }
                else
                {
                    indicator.IndicatorMaxValue = FieldModified(indicator.IndicatorMaxValue, 10);
                    indicator.IndicatorTicDelta = FieldModified(indicator.IndicatorTicDelta, 1);
                }
            }
        }

        /// <summary>
        /// Returns the larger of maxValue and the number carried in metricValue. Example: 30 and
        /// "IndicatorValue=42$" give 42. "IndicatorValue=$" strips down to "" and keeps maxValue.
        /// An empty input makes Substring throw ArgumentOutOfRangeException, and a string with no
        /// "=" keeps everything except its last character.
        /// </summary>
        private double CompareMaxValueWithMetricValue(double maxValue, string metricValue) 
        {
            metricValue = metricValue.Substring(metricValue.IndexOf('=') + 1);  //Strip off "IndicatorValue=" 
            metricValue = metricValue.Substring(0, metricValue.Length - 1); //Strip off "$"

            if (!String.IsNullOrEmpty(metricValue) && double.Parse(metricValue) > maxValue)
            {
                return double.Parse(metricValue);
            }
            return maxValue;
        }

        /// <summary>
        /// Stores the list-control settings on the indicator. Rows come from txtRowsToDisplay,
        /// defaulting to 20; zero or negative also becomes 20, and non-numeric text makes
        /// Convert.ToInt32 throw. The displayed fields, their widths and alignments come from five
        /// field dropdowns, and the sort settings from the sort dropdowns.
        /// </summary>
        private void SaveListControlProperties(ref KeyIndicatorProperties indicator) 
        {
            int numRowsToDisplay = 20;

            if (!String.IsNullOrEmpty(txtRowsToDisplay.Text)) 
            {
                numRowsToDisplay = Convert.ToInt32(txtRowsToDisplay.Text);
            }

            int totalRows = (0 < numRowsToDisplay ? numRowsToDisplay : 20); //Do not allow to delete all rows of the list control   

            indicator.IndicatorNumberOfRows = FieldModified(indicator.IndicatorNumberOfRows, totalRows);

            //----------------

            int totalFields = 0;    //needed to determine the column widths
            int columnWidthDivisor = 0;

            String fields = "";             //Semi-colon delimited string of fields that the user wants to display for this control
            String columnWidth = "";        //Semi-colon delimited string of column widths
            String columnAlignment = "";    //Semi-colon delimited string of column alignments

            //When saving fields order is important since that is the order in which they'll show up: 1st field = 1st column, 2nd field = 2nd column, etc.
            if (!String.IsNullOrEmpty(ddlField1.SelectedValue))
            {
                fields += ddlField1.SelectedValue;
                totalFields++;
            }

            if (!String.IsNullOrEmpty(ddlField2.SelectedValue)) 
            {
                fields += ";" + ddlField2.SelectedValue;
                totalFields++;
            }

            if (!String.IsNullOrEmpty(ddlField3.SelectedValue)) 
            {
                fields += ";" + ddlField3.SelectedValue;
                totalFields++;
            }
            
            if (!String.IsNullOrEmpty(ddlField4.SelectedValue)) 
            {
                fields += ";" + ddlField4.SelectedValue;
                totalFields++;
            }
            
            if (!String.IsNullOrEmpty(ddlField5.SelectedValue)) 
            {
                fields += ";" + ddlField5.SelectedValue;
                totalFields++;
            }

            if (totalFields != 0) 
            {// Division by zero crash 
                // Every column gets the same width, DEFAULT_HEIGHT split by integer division, so
                // any remainder is dropped. The guard keeps zero selected fields from dividing by
                // zero.
                columnWidthDivisor = DEFAULT_HEIGHT / totalFields;
            }

            // One width and one alignment entry is written per selected field, and the trailing
            // ";" is trimmed below. For example, three fields give "w;w;w" and "0;0;0".
            for (int ctr = 0; ctr < totalFields; ctr++) 
            {
                columnWidth += columnWidthDivisor.ToString() + ";";

                //Left-align 0=left, 1=center, 2=right
                columnAlignment += ((short)0).ToString() + ";";
            }

            indicator.IndicatorFields           = FieldModified(indicator.IndicatorFields, fields);
            indicator.IndicatorColumnWidth      = FieldModified(indicator.IndicatorColumnWidth, columnWidth.TrimEnd(new char[] { ';' }));
            indicator.IndicatorColumnAlignment  = FieldModified(indicator.IndicatorColumnAlignment, columnAlignment.TrimEnd(new char[] { ';' }));

            //-------------------------

            indicator.IndicatorSortBy               = FieldModified(indicator.IndicatorSortBy, ddlSortBy.SelectedValue);

            int sortOrder = 0;  //Ascending order
            
            try 
            {
                // A value that does not parse, such as an empty selection, is swallowed and leaves
                // the ascending default of 0.
                sortOrder = Convert.ToInt32( ddlSortOrder.SelectedValue);
            }
            catch {}

            indicator.IndicatorSortOrder = FieldModified(indicator.IndicatorSortOrder, sortOrder);
        }

        /// <summary>
        /// Returns the ID of the metric the indicator should use. When editing a dashboard or
        /// indicator, a catalog search choice updates the current search metric, or creates a new
        /// one if the current metric is a SQL metric. Choosing SQL instead deletes any current
        /// search metric and takes ddlSQLMetric. When creating, modified is set and either a new
        /// search metric or the SQL selection is used. Returns "" when editing with catalog search
        /// and GetIndicatorMetric yields null.
        /// </summary>
        private String SaveMetric(String currentDashboardID) 
        {
            String metricID = "";
            
            if (rbEditDashboard.Checked || rbEditIndicator.Checked) 
            {
                //When editing an existing metric, only show "Show records selected from other catalogs" option
                if (rbUseCatalogSearch.Checked) 
                {
                    MetricProperties searchMetric = GetIndicatorMetric();

                    if (searchMetric != null) 
                    {
                        // The current metric is a SQL one, so a separate search metric is built
                        // rather than passing it to SaveSearchMetric, which would mark it as a
                        // search metric.
                        if (!searchMetric.IsSearchMetric) 
                        {
                            MetricProperties newSearchMetric = new MetricProperties();

                            newSearchMetric.IndicatorTitle      = ddlIndicatorName.SelectedItem.Text;
                            newSearchMetric.MetricDescription   = "";
                            newSearchMetric.Owner               = "";
                            newSearchMetric.ReadAccess          = "";
                            
                            SaveSearchMetric(ref newSearchMetric);

                            DsbG.SaveMetric(dashboardPageType, sDB, sUID, newSearchMetric);
                            // The ID is read only after DsbG.SaveMetric has run on the new metric.
                            metricID = newSearchMetric.MetricID;
                        }
                        else 
                        {
                            SaveSearchMetric(ref searchMetric);

                            DsbG.SaveMetric(dashboardPageType, sDB, sUID, searchMetric);
                            metricID = searchMetric.MetricID;
                        }
                    }
                }
                else 
                {
                    //Delete catalog search metric
                    MetricProperties searchMetric = GetIndicatorMetric();

                    if (searchMetric != null && searchMetric.IsSearchMetric) 
                    {
                        // Switching an edited indicator from a catalog search back to SQL removes
                        // its search metric from this dashboard.
                        DsbG.DeleteMetric(dashboardPageType, sDB, sUID, currentDashboardID, searchMetric.MetricID);
                    }

                    metricID = ddlSQLMetric.SelectedValue;
                }
            }
            else 
            {
                // A new indicator always counts as changed, whatever FieldModified later reports.
                modified = true;

                if (rbUseCatalogSearch.Checked) 
                {
                    MetricProperties searchMetric = new MetricProperties();

                    searchMetric.IndicatorTitle     = txtIndicatorName.Text;
                    searchMetric.MetricDescription  = "";
                    searchMetric.Owner              = "";
                    searchMetric.ReadAccess         = "";

                    SaveSearchMetric(ref searchMetric);

                    DsbG.SaveMetric(dashboardPageType, sDB, sUID, searchMetric);
                    metricID = searchMetric.MetricID;
                }
                else
                {
                    metricID = ddlSQLMetric.SelectedValue;
                }
            }

            return metricID;
        }
        
        /// <summary>
        /// Copies the search criteria from the wizard controls onto metric. ACTIVITIES and QUOTA
        /// each fill their own fields, and any other record type stores the chosen saved search
        /// unless "*" is selected. Primary field, function and grouping are always written, and
        /// IsSearchMetric is set to true last.
        /// </summary>
        private void SaveSearchMetric(ref MetricProperties metric) 
        {
            metric.RecordsToSearch  = FieldModified(metric.RecordsToSearch, ddlRecordsToSearch.SelectedValue);

            if (ddlRecordsToSearch.SelectedValue == "ACTIVITIES") 
            {
                // For tasks, products, categories, location and resources are stored as empty
                // strings, whatever the controls hold.
                bool tasks = (ddlActivities.SelectedValue == TASKS);

                metric.Activities           = FieldModified(metric.Activities, ddlActivities.SelectedValue);
                metric.CompletionStatus     = FieldModified(metric.CompletionStatus, ddlCompletionStatus.SelectedValue);

                // The user key is translated to a user ID; if the lookup gives nothing, the raw
                // dropdown value is stored instead.
                String userId               = MaxData.GetUserIDByKey(this, userAccess, ddlUser.SelectedValue);
                String user                 = String.IsNullOrEmpty(userId) ? ddlUser.SelectedValue : userId;

                metric.User                 = FieldModified(metric.User, user);
                metric.SubjectActivities    = FieldModified(metric.SubjectActivities, txtSubject.Text);
                String productsServices     = (tasks ? "" : GetUdfValue(ProductUDFTypeID, txtProducts));
                metric.ProductsServices     = FieldModified(metric.ProductsServices, productsServices);
                String categories           = (tasks ? "" : GetUdfValue(CategoryUDFTypeID, txtCategories));
                metric.Categories           = FieldModified(metric.Categories, categories);
                metric.Priority             = FieldModified(metric.Priority, txtPriority.Text);
                String location             = (tasks ? "" : ddlLocation.SelectedValue);
                metric.Location             = FieldModified(metric.Location, location);
                String resources            = (tasks ? "" : txtResources.Text);
                metric.Resources            = FieldModified(metric.Resources, resources);
                metric.DateRange            = FieldModified(metric.DateRange, ddlDateRange.SelectedValue);
            }
            else if (ddlRecordsToSearch.SelectedValue == "QUOTA") {

                // The team value is split at position 4, so "ABCD123" stores "ABCD" and "123". A
                // value shorter than four characters makes Substring throw.
                metric.TeamTerritoryLeader      = FieldModified(metric.TeamTerritoryLeader, ddlTeam.SelectedValue.Substring(0, 4));
                metric.TeamTerritoryLeaderID    = FieldModified(metric.TeamTerritoryLeaderID, ddlTeam.SelectedValue.Substring(4));
                metric.DateRange                = FieldModified(metric.DateRange, ddlQuotaDateRange.SelectedValue);
            }
            else if (ddlSavedSearch.SelectedValue != "*") 
            {
                // Assigned directly rather than through FieldModified, so this change on its own
                // does not set modified.
                metric.SavedSearchToUse = ScAccess.ReadSearchCatalogAlternateID(Server.UrlDecode(ddlSavedSearch.SelectedValue));
            }

            metric.PrimaryField     = FieldModified(metric.PrimaryField, ddlPrimaryField.SelectedValue);
            metric.Function         = FieldModified(metric.Function, ddlFunction.SelectedValue);
            metric.GroupBy          = FieldModified(metric.GroupBy, ddlGroupBy.SelectedValue);
            metric.IsSearchMetric   = true;
        }

        /// <summary>
        /// Returns "" when the textbox is blank. Otherwise it finds, in the session's UDF
        /// definition list for the current address book, the first definition whose TypeId equals
        /// UdfId, and joins its options' display values with ", ". The textbox only decides whether
        /// to look; the returned text comes from the definition.
        /// </summary>
        private String GetUdfValue(int UdfId, TextBox TextboxControl)
        {
            String udfValue = "";

            if (TextboxControl.Text.Trim() == String.Empty)
            {
                return "";
            }

            Valraria.Data.CSCase c = new Valraria.Data.CSCase();
            // Session["currentAddressBookKey"] has to be set; if it is missing, ToString throws
            // NullReferenceException.
            c.SetFieldLabels(Session["currentAddressBookKey"].ToString());

            // The session key is derived from the case's Key after SetFieldLabels, so the
            // definition list has to be stored under that key. If it is missing, the foreach below
            // throws.
            Valraria.Data.UdfDefinitionList udfList = ((Valraria.Data.UdfDefinitionList)(Session[Valraria.Dashboard.Dialogs.UDF.UDFSessionID.DefineSystemUDFSessionID(c.Key)]));
            Valraria.Data.UdfDefinition udfDef = null;
                
            foreach (Valraria.Data.UdfDefinition def in udfList)
            {                
                if (def.TypeId == UdfId)
                {
                    udfDef = def;     
                    break;
                }
            }

            if (udfDef == null || udfDef.Field == null)
            {
                return "";
            }

            // The definition's Field has to be an MxTable; any other type makes the cast throw
            // InvalidCastException.
            Valraria.Data.MxTable tbl = (Valraria.Data.MxTable)(udfDef.Field);

            foreach (Valraria.Data.Option o in tbl.Items)
            { /* e.g. (A, B, C, )*/
                udfValue += o.DisplayValue + ", "; 
            }

            // TrimEnd treats ", " as a set of characters, so it removes every trailing comma and
            // space. "A, B, " becomes "A, B", and so would a last display value that itself ends
            // in a comma or space.
            udfValue = udfValue.TrimEnd(", ".ToCharArray()); //clear any remaining ", "
            
            return udfValue; 
        }

        /// <summary>
        /// Returns one more than the order of the indicator named by lastIndicatorID and advances
        /// lastIndicatorID to currentIdicatorID. Example: a last order of 3 returns 4. If
        /// lastIndicatorID is empty or not on this dashboard, it returns 0 and leaves
        /// lastIndicatorID unchanged.
        /// </summary>
        private int GenerateIndicatorOrder(DashboardProperties currentDashboard, string currentIdicatorID) {
            int indicatorOrder = 0;
            if (!String.IsNullOrEmpty(lastIndicatorID))
            {//existing dashboard
                KeyIndicatorProperties existingIndicator = currentDashboard.GetKeyIndicatorByID(lastIndicatorID);
                if (existingIndicator != null)
                {
                    indicatorOrder = existingIndicator.IndicatorOrder + 1;
                    lastIndicatorID = currentIdicatorID;
                }
            }
            return indicatorOrder;
        }

        /// <summary>
        /// Acts only on a search metric whose click-through already produces a list and whose saved
        /// search is not "*". The click-through is rebuilt and saved at once when no alternate ID
        /// is found or when the current click-through does not contain it.
        /// </summary>
        private void UpdateClickThrough(MetricProperties metric)
        {
            if (metric.IsSearchMetric && metric.ClickThru.Contains(CLICK_THROUGH_PRODUCE_LIST))
            {
                if (ddlSavedSearch.SelectedValue != "*")
                { //Not "All Records are checked"
                    String catalogAlternateID = "";

                    if (!String.IsNullOrEmpty(ddlSavedSearch.SelectedValue))
                    {
                        catalogAlternateID = ScAccess.ReadSearchCatalogAlternateID(Server.UrlDecode(ddlSavedSearch.SelectedValue));
                    }

                    if(String.IsNullOrEmpty(catalogAlternateID) || !metric.ClickThru.Contains(catalogAlternateID)){
                        // Example: records type ACTIVITIES with alternate ID X gives
                        // CLICK_THROUGH_PRODUCE_LIST followed by "ACTIVITIES|X".
                        metric.ClickThru = FieldModified(metric.ClickThru, CLICK_THROUGH_PRODUCE_LIST + ddlRecordsToSearch.SelectedValue + "|" + catalogAlternateID);
                        DsbG.SaveMetric(dashboardPageType, sDB, sUID, metric);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the metric, sets ClickThru from the first checked click-through radio button in
        /// the order tested here, and saves it. If the metric is not found, nothing is written.
        /// </summary>
        private void SaveClickThrough(String metricID) 
        {
            MetricProperties metric = DsbG.GetMetric(dashboardPageType, sDB, sUID, metricID);

            if(metric != null) 
            {
                if (rbNoClickThrough.Checked) 
                {
                    metric.ClickThru = FieldModified(metric.ClickThru, "");
                }
                else if (rbUseExistingClickThrough.Checked) 
                {
                    UpdateClickThrough(metric);
                }
                else if (rbProduceList.Checked) 
                {
                    // Built from the metric as stored, so it reflects this wizard run only if the
                    // search metric was saved earlier in the run.
                    metric.ClickThru = FieldModified(metric.ClickThru, CLICK_THROUGH_PRODUCE_LIST + metric.RecordsToSearch + "|" + metric.SavedSearchToUse);
                }
                else if (rbRunReport.Checked) 
                {
                    metric.ClickThru = FieldModified(metric.ClickThru, txtReportURL.Text);
                }
                else if (rbOpenDashboard.Checked) 
                {
                    metric.ClickThru = FieldModified(metric.ClickThru, CLICK_THROUGH_DASHBOARD + ddlClickThroughDashboardName.SelectedValue);
                }

                DsbG.SaveMetric(dashboardPageType, sDB, sUID, metric);
            }
        }

        /// <summary>
        /// Returns newValue and sets modified when it differs from originalValue, using ordinal
        /// string equality. A null original with "" is treated as unchanged, so clearing a value
        /// that was never set does not mark the indicator as changed. Example: null and "" leave
        /// modified as it is; "" and "x" set it.
        /// </summary>
        private String FieldModified(String originalValue, String newValue) 
        {
            if (originalValue == null && newValue == "") 
            {
                return "";
            }

            if (originalValue != newValue) 
            {
                modified = true;
            }

            return newValue;
        }

        private Boolean FieldModified(Boolean originalValue, Boolean newValue) 
        {
            if (originalValue != newValue) 
            {
                modified = true;
            }

            return newValue;
        }
        
        /// <summary>
        /// As with the other overloads, modified is only ever set to true here, never reset, so it
        /// stays true once any field has changed.
        /// </summary>
        private int FieldModified(int originalValue, int newValue) 
        {
            if (originalValue != newValue) 
            {
                modified = true;
            }
            
            return newValue;
        }

        /// <summary>
        /// Uses exact equality, so a recomputed value that differs only by rounding still counts as
        /// a change.
        /// </summary>
        private double FieldModified(double originalValue, double newValue) 
        {
            if (originalValue != newValue) 
            {
                modified = true;
            }
            
            return newValue;
        }
 
        #region Page events

        /// <summary>
        /// Returns true when the session is new or lacks loginString or maxAb, after showing the
        /// expiry panel and hiding the wizard panels and buttons. Callers are expected to stop
        /// processing when it returns true.
        /// </summary>
        private Boolean SessionExpired() 
        {
            if (Session.IsNewSession || Session["loginString"] == null || Session["maxAb"] == null) 
            {
                panelSessionExpired.Visible                 = true;
                panelStart.Visible                          = false;
                panelDashboardDetails.Visible               = false;
                panelIndicatorProperties.Visible            = false;
                panelControlSelection.Visible               = false;
                panelMetric.Visible                         = false;
                panelListControlOptions.Visible             = false;
                panelSummaryFunctions.Visible               = false;
                panelGrouping.Visible                       = false;
                panelSorting.Visible                        = false;
                panelListControlDetails.Visible             = false;
                panelActivitiesDefinition.Visible           = false;
                panelQuotaDefinition.Visible                = false;
                panelClickThrough.Visible                   = false;
                panelDashboardClickThrough.Visible          = false;
                panelReportClickThrough.Visible             = false;
                panelIndicatorMetricSelection.Visible       = false;
                panelIndicatorConfigured.Visible            = false;
                panelFinish.Visible                         = false;
                panelButtons.Visible                        = false;
                return true;
            }
            else 
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the MaxDashboards instance kept in the session, or null if there is none. A
        /// session entry of another type makes the cast throw.
        /// </summary>
        private MaxDashboards GetDashboardGenerator() 
        {
            MaxDashboards DsbG = null;
            
            if (Session["DashboardAssembly"] != null) 
            {
                DsbG = (MaxDashboards)Session["DashboardAssembly"];
            }

            return DsbG;
        }

        /// <summary>
        /// The page object is new on each request, so the click handlers are attached here every
        /// time, before base.OnInit raises the Init event. Interface strings are set first so that
        /// they are available to the rest of the page lifecycle.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            SetInterfaceStrings();

            btnProducts.Click += new EventHandler(btnProducts_Click);
            btnCategories.Click += new EventHandler(btnCategories_Click);
            btnFinish.Click += new EventHandler(btnFinish_Click);
            btnCancel.Click += new EventHandler(btnCancel_OnClick);
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            base.OnInit(e);
        }
        
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    

        }
        #endregion
    }
}
