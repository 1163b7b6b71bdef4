/*
 * Keeps one indicator's display, alarm, layout and colour settings with the fields of its metric
 * query, and converts them to and from a block of CRLF-separated key=value lines. Write appends
 * every field to a caller's string in a fixed order that ends with the SQL statement. Read walks
 * such a block line by line, matches each key in a switch and parses the value back into its
 * field. Free text is escaped on the way out and unescaped on the way in. Colours are hex Win32
 * numbers on disk but HTML strings in memory, and Read depends on Write's key order.
 */
using System;
using System.Xml.XPath;
using System.Data.SqlClient;
using System.Web;
using System.Drawing;

namespace BrileDor
{
    /// <summary>
    /// Holds one indicator's display settings and metric query. Read and Write must stay in step:
    /// every key Write emits has to be recognised by Read under the same spelling, or the value is
    /// dropped on the next load.
    /// </summary>
    public class MetricProperties
    {
        /// <summary>
        /// Stored and written back as plain text, and Read never checks it. If it is null, Write
        /// emits "Version=" and a later Read leaves the field untouched.
        /// </summary>
        public String Version;

        /// <summary>
        /// The numbers match the values held in IndicatorDisplayType. The enum is private, so only
        /// Read refers to it, using BarChart (7) as the threshold from which the background colour
        /// is taken.
        /// </summary>
        private enum IndicatorType
        {
            AngularGauge = 1,
            LinearGauge = 2,
            NumericLED = 3,
            NumericGauge = 4,
            Thermometer = 5,
            ColorBar = 6,
            BarChart = 7,
            PieChart = 8,
            ListControl = 9
        }

        /// <summary>
        /// Holds an IndicatorType number as a plain int, and nothing in this class checks that it
        /// lies between 1 and 9. Read must set it before it reaches the background colour line for
        /// that colour to be applied, and Write's order makes sure of that.
        /// </summary>
        public int IndicatorDisplayType;
        public bool IndicatorVisible;
        public bool IndicatorEnableScale;

        /// <summary>
        /// Read parses this one with Int32.Parse, while IndicatorDisplayType goes through
        /// Int16.Parse despite both fields being int.
        /// </summary>
        public int IndicatorOrder;
        public String IndicatorTitle;
        public int IndicatorWidth;
        public int IndicatorHeight;

        public bool IndicatorShowCurrency;
        public Int16 IndicatorNumberOfDecimals;
        /// <summary>
        /// Read parses it with Int16.Parse, so text such as "40000" throws OverflowException and
        /// stops the load.
        /// </summary>
        public Int16 IndicatorTextSize;
        /// <summary>
        /// Text size presets, largest first. Read falls back to the middle entry (16) when
        /// IndicatorTextSize is empty.
        /// </summary>
        static Int16 [] TEXTSIZE = {24, 20, 16, 12, 8}; 
        
        public double IndicatorScalingUnit;

        public double IndicatorAlarmValue;
        /// <summary>
        /// IndicatorEnable, IndicatorNotify, IndicatorBeep and IndicatorPlayWave are flags stored
        /// as "1" or "0". This class only keeps them alongside IndicatorAlarmValue and does not act
        /// on them itself.
        /// </summary>
        public bool IndicatorEnable;
        public bool IndicatorNotify;
        public bool IndicatorBeep;
        public bool IndicatorPlayWave;

        public bool CompoundUseImage;

        /// <summary>
        /// To this class the value is opaque text: Read assigns it as it stands and Write emits it
        /// as it stands.
        /// </summary>
        public String CompoundIndicators;
        /// <summary>
        /// The bar and control sizes are Int64 and parsed with Int64.Parse, so they accept a far
        /// wider range than the Int32 width and height fields.
        /// </summary>
        public Int64 CompoundIndicatorBarWidth;
        public Int64 CompoundIndicatorBarHeight;
        public Int64 CompoundIndicatorBarSpacer;
        public bool CompoundIndicatorGridOn;
        public bool CompoundIndicatorPieSliceSpacerOn;
        public bool CompoundIndicatorPieShowValueInLegend;
        public Int64 CompoundControlWidth;
        public Int64 CompoundControlHeight;
        public Int64 CompoundControlSpacer;

        /// <summary>
        /// Read normalises Min and Max when it reaches IndicatorFixTotal and derives a zero
        /// IndicatorTicDelta from them, so these four fields are linked through Read's key order.
        /// </summary>
        public double IndicatorFixTotal;
        public double IndicatorMinValue;
        public double IndicatorMaxValue;
        public double IndicatorTicDelta;

        /// <summary>
        /// Held in memory in the text form Read produces with ColorTranslator, and turned back into
        /// a hex Win32 value by Write. Read only replaces it for display types 7 and up.
        /// </summary>
        public String IndicatorColorBackground;
        /// <summary>
        /// IndicatorLegendPosition, the two font sizes and ChartFloatStyle are Int16, so Read
        /// rejects stored values outside -32768 to 32767 by throwing.
        /// </summary>
        public Int16 IndicatorLegendPosition;
        public Int16 IndicatorTitleFontSize;
        public bool IndicatorTitleFontBold;
        public Int16 IndicatorLegendFontSize;
        public Int16 ChartFloatStyle;

        public String IndicatorColorTitle;
        public String IndicatorColorText;

        public String IndicatorColorNeedle;
        public String IndicatorColorBand;

        public String IndicatorBKImageFilename;

        /// <summary>
        /// Holds the link text unescaped in memory. Only the file form uses "#MXEQ#" in place of
        /// "=".
        /// </summary>
        public String ClickThru;

        /// <summary>
        /// Holds the statement with its real line breaks. Read copies everything after its key to
        /// the end of the section, so it has to be the last entry Write emits.
        /// </summary>
        public String KIND_SQL_STATEMENT;

        /// <summary>
        /// Escape tokens for "=" and CRLF in free-text values. Without them a value holding "="
        /// would split into more than two parts in Read and be skipped, and a value holding CRLF
        /// would break into separate lines. ClickThru and KIND_SQL_STATEMENT use a different token,
        /// "#MXEQ#", so the two escapes must not be swapped.
        /// </summary>
        String szEqual = "[MXEQ]";
        String szNewLine = "[MXNL]";

//      Metric properties for indicators
        public String MetricID;
        public String MetricDescription;
        /// <summary>
        /// The only non-string field Reset clears. Read sets it to true only for the exact text
        /// "1".
        /// </summary>
        public bool IsSearchMetric;
        public String RecordsToSearch;
        public String SavedSearchToUse;
        public String Function;
        public String PrimaryField;
        public String GroupBy;
        public String Activities;
        public String CompletionStatus;
        public String User;
        public String SubjectActivities;
        public String ProductsServices;
        public String Categories;
        public String Priority;
        public String Location;
        public String Resources;
        public String DateRange;
        public String TeamTerritoryLeader;
        public String TeamTerritoryLeaderID;
        public String Owner;
        public String ReadAccess;

        /// <summary>
        /// Only the fields Reset assigns get values here. The rest keep their type defaults until
        /// Read runs: numbers are 0, flags are false, and Version, the colour strings,
        /// CompoundIndicators, the image file name and the statement are null.
        /// </summary>
        public MetricProperties()
        {
            Reset();
        }

        /// <summary>
        /// Copy constructor. Every field is copied by assignment, so strings are shared between the
        /// two instances. Reset runs first, so a field added to the class but left out of this list
        /// keeps Reset's value, or the type default if Reset does not set it.
        /// </summary>
        public MetricProperties(MetricProperties mp)
        {
            Reset();

            this.Version = mp.Version;

            this.IndicatorDisplayType = mp.IndicatorDisplayType;
            this.IndicatorVisible = mp.IndicatorVisible;
            this.IndicatorEnableScale = mp.IndicatorEnableScale;

            this.IndicatorOrder = mp.IndicatorOrder;
            this.IndicatorTitle = mp.IndicatorTitle;
            this.IndicatorWidth = mp.IndicatorWidth;
            this.IndicatorHeight = mp.IndicatorHeight;

            this.IndicatorShowCurrency = mp.IndicatorShowCurrency;
            this.IndicatorNumberOfDecimals = mp.IndicatorNumberOfDecimals;
            this.IndicatorTextSize = mp.IndicatorTextSize;
            
            this.IndicatorScalingUnit = mp.IndicatorScalingUnit;

            this.IndicatorAlarmValue = mp.IndicatorAlarmValue;
            this.IndicatorEnable = mp.IndicatorEnable;
            this.IndicatorNotify = mp.IndicatorNotify;
            this.IndicatorBeep = mp.IndicatorBeep;
            this.IndicatorPlayWave = mp.IndicatorPlayWave;

            this.CompoundUseImage = mp.CompoundUseImage;

            this.CompoundIndicators = mp.CompoundIndicators;
            this.CompoundIndicatorBarWidth = mp.CompoundIndicatorBarWidth;
            this.CompoundIndicatorBarHeight = mp.CompoundIndicatorBarHeight;
            this.CompoundIndicatorBarSpacer = mp.CompoundIndicatorBarSpacer;
            this.CompoundIndicatorGridOn = mp.CompoundIndicatorGridOn;
            this.CompoundIndicatorPieSliceSpacerOn = mp.CompoundIndicatorPieSliceSpacerOn;
            this.CompoundIndicatorPieShowValueInLegend = mp.CompoundIndicatorPieShowValueInLegend;
            this.CompoundControlWidth = mp.CompoundControlWidth;
            this.CompoundControlHeight = mp.CompoundControlHeight;
            this.CompoundControlSpacer = mp.CompoundControlSpacer;

            this.IndicatorFixTotal = mp.IndicatorFixTotal;
            this.IndicatorMinValue = mp.IndicatorMinValue;
            this.IndicatorMaxValue = mp.IndicatorMaxValue;
            this.IndicatorTicDelta = mp.IndicatorTicDelta;

            // The colour strings are copied in their in-memory HTML form with no hex conversion,
            // so Write on either instance emits the same values.
            this.IndicatorColorBackground = mp.IndicatorColorBackground;
            this.IndicatorLegendPosition = mp.IndicatorLegendPosition;
            this.IndicatorTitleFontSize = mp.IndicatorTitleFontSize;
            this.IndicatorTitleFontBold = mp.IndicatorTitleFontBold;
            this.IndicatorLegendFontSize =mp.IndicatorLegendFontSize;
            this.ChartFloatStyle = mp.ChartFloatStyle;

            this.IndicatorColorTitle = mp.IndicatorColorTitle;
            this.IndicatorColorText = mp.IndicatorColorText;

            this.IndicatorColorNeedle = mp.IndicatorColorNeedle;
            this.IndicatorColorBand = mp.IndicatorColorBand;

            this.IndicatorBKImageFilename = mp.IndicatorBKImageFilename;

            this.ClickThru = mp.ClickThru;

            this.KIND_SQL_STATEMENT = mp.KIND_SQL_STATEMENT;

            // Metric properties for indicators
            this.MetricID = mp.MetricID;
            this.MetricDescription = mp.MetricDescription;
            this.IsSearchMetric = mp.IsSearchMetric;
            this.RecordsToSearch = mp.RecordsToSearch;
            this.SavedSearchToUse = mp.SavedSearchToUse;
            this.Function = mp.Function;
            this.PrimaryField = mp.PrimaryField;
            this.GroupBy = mp.GroupBy;
            this.Activities = mp.Activities;
            this.CompletionStatus = mp.CompletionStatus;
            this.User = mp.User;
            this.SubjectActivities = mp.SubjectActivities;
            this.ProductsServices = mp.ProductsServices;
            this.Categories = mp.Categories;
            this.Priority = mp.Priority;
            this.Location = mp.Location;
            this.Resources = mp.Resources;
            this.DateRange = mp.DateRange;
            this.TeamTerritoryLeader = mp.TeamTerritoryLeader;
            this.TeamTerritoryLeaderID = mp.TeamTerritoryLeaderID;
            this.Owner = mp.Owner;
            this.ReadAccess = mp.ReadAccess;
        }

        /// <summary>
        /// Clears only the title, the link and the metric query fields to empty strings. Numeric,
        /// boolean and colour fields are left as they are, so a reused instance keeps its old
        /// display settings until Read overwrites them.
        /// </summary>
        public void Reset()
        {
            this.IndicatorTitle = "";

            this.ClickThru = "";

            // Metric related tag settings
            this.MetricID = "";
            this.MetricDescription = "";
            this.IsSearchMetric = false;
            this.RecordsToSearch = "";
            this.SavedSearchToUse = "";
            this.Function = "";
            this.PrimaryField = "";
            this.GroupBy = "";
            this.Activities = "";
            this.CompletionStatus = "";
            this.User = "";
            this.SubjectActivities = "";
            this.ProductsServices = "";
            this.Categories = "";
            this.Priority = "";
            this.Location = "";
            this.Resources = "";
            this.DateRange = "";
            this.TeamTerritoryLeader = "";
            this.TeamTerritoryLeaderID = "";
            this.Owner = "";
            this.ReadAccess = "";
        }

        // Loads the metric settings from a block of key=value lines
        public void Read(String section)
        {
            // Splitting on '\r' and '\n' separately turns each CRLF into an empty entry between
            // them. The Length check below skips those entries.
            String[] keyPairs = section.Split(new char[] { '\r', '\n' });
            // Keys are applied in the order they appear. A key that occurs twice ends with the
            // later value, and a key that matches no case falls through the switch, which has no
            // default, and is ignored.
            foreach (String s in keyPairs)
            {
                if (s.Length > 0)
                {
                    // Look for "ClickThru" to parse differently because the html code assigned could contain "=" characters
                    if (s.IndexOf("ClickThru=") == 0)
                        this.ClickThru = s.Replace("ClickThru=", "").Replace("#MXEQ#", "=");
                    // Look for KIND_SQL_STATEMENT to parse differently because it could contain "\r\n characters
                    else if (s.IndexOf("KIND_SQL_STATEMENT") == 0)
                    {
                        // The statement is written last, so it runs to the end of the section.
                        this.KIND_SQL_STATEMENT = section.Substring(section.IndexOf(s)).Replace("KIND_SQL_STATEMENT=", "").Replace("#MXEQ#", "=");
                        // Leaving the loop means no line after the statement is ever parsed as a
                        // setting. For example, with a section ending
                        // "ReadAccess=x\r\nKIND_SQL_STATEMENT=SELECT a\r\nFROM b", the substring
                        // starts at the statement line. Once the key is removed, the field holds
                        // "SELECT a\r\nFROM b". The test above matches the prefix without "=", so
                        // any line starting with that text ends the loop.
                        break;
                    }
                    else
                    {
                        String name = "";
                        String value = "";
                        // For example, "IndicatorWidth=150" splits into two parts and is applied.
                        // "IndicatorTitle=a=b" splits into three and is dropped, while
                        // "IndicatorTitle=a[MXEQ]b" splits into two and becomes "a=b" in the title
                        // case.
                        String[] keyValue = s.Split('=');
                        // Lines holding no "=" or more than one unescaped "=" are silently
                        // ignored. This is why free-text values are escaped on write.
                        if (keyValue.Length == 2)
                        {
                            // The name is matched exactly, including case and spaces, so
                            // "IndicatorWidth =150" matches no case and is ignored.
                            name = keyValue[0];
                            value = keyValue[1];
                            // Empty values never reach the switch, so a key written as "Key="
                            // leaves the field unchanged. The "value.Length <= 0" defaults inside
                            // the cases therefore never apply.
                            if (!String.IsNullOrEmpty(value))
                            {
                                switch (name)
                                {
                                    case "Version":
                                        this.Version = value;
                                        break;
                                    case "IndicatorDisplayType":
                                        if (value.Length <= 0) { value = "1"; }
                                        // The value is parsed as Int16 and widened to int, so
                                        // values outside the Int16 range throw even though the
                                        // field is an int. Any parse failure here or in the other
                                        // cases aborts the whole Read, leaving the keys before it
                                        // applied.
                                        this.IndicatorDisplayType = System.Int16.Parse(value);
                                        break;
                                    case "IndicatorVisible":
                                        if (value.Length <= 0) { value = "0"; }
                                        // Only the exact text "1" gives true. Any other non-empty
                                        // text, such as "true" or "01", gives false, and the same
                                        // rule holds for every flag below.
                                        this.IndicatorVisible = (value == "1") ? true : false;
                                        break;
                                    case "IndicatorEnableScale":
                                        if (value.Length <= 0) { value = "1"; }
                                        this.IndicatorEnableScale = (value == "1") ? true : false;
                                        break;
                                    case "IndicatorOrder":
                                        if (value.Length <= 0) { value = "0"; }
                                        // Int32.Parse accepts only whole numbers here, so "3"
                                        // gives 3 while "3.0" throws FormatException.
                                        this.IndicatorOrder = System.Int32.Parse(value);
                                        break;
                                    case "IndicatorTitle":
                                        if (value.Length > 0)
                                        {
                                            value = value.Replace(szEqual, "=");
                                            value = value.Replace(szNewLine, "\r\n");
                                            this.IndicatorTitle = value;
                                        }
                                        break;
                                    case "IndicatorWidth":
                                        if (value.Length <= 0) { value = "150"; }
                                        this.IndicatorWidth = System.Int32.Parse(value);
                                        break;
                                    case "IndicatorHeight":
                                        if (value.Length <= 0) { value = "100"; }
                                        this.IndicatorHeight = System.Int32.Parse(value);
                                        break;
                                    case "IndicatorShowCurrency":
                                        if (value.Length <= 0) { value = "0"; }
                                        this.IndicatorShowCurrency = (value == "1") ? true : false;
                                        break;
                                    // The key keeps the spelling "Nuber". Write uses the same
                                    // spelling, so renaming it on only one side would lose the
                                    // decimals setting.
                                    case "IndicatorNuberOfDecimals":
                                        if (value.Length <= 0) { value = "2"; }
                                        this.IndicatorNumberOfDecimals = System.Int16.Parse(value);
                                        break;
                                    case "IndicatorTextSize":
                                        this.IndicatorTextSize = (value.Length <= 0) ? TEXTSIZE[2] : Int16.Parse(value);
                                        break;
                                    case "IndicatorScalingUnit":
                                        if (value.Length <= 0) { value = "1"; }
                                        // float.Parse narrows the value to single precision before
                                        // it is stored in a double. It also uses the current
                                        // culture, so text written under one decimal separator may
                                        // fail to parse under another.
                                        this.IndicatorScalingUnit = float.Parse(value);
                                        break;
                                    case "IndicatorAlarmValue":
                                        if (value.Length <= 0) { value = "0"; }
                                        // As with the scaling unit, the text passes through a
                                        // float. "1234567.89" becomes 1234567.875, the nearest
                                        // single-precision value, and Write later emits that
                                        // narrowed value.
                                        this.IndicatorAlarmValue = float.Parse(value);
                                        break;
                                    case "IndicatorEnable":
                                        if (value.Length <= 0) { value = "0"; }
                                        this.IndicatorEnable = (value == "1") ? true : false;
                                        break;
                                    case "IndicatorNotify":
                                        if (value.Length <= 0) { value = "0"; }
                                        this.IndicatorNotify = (value == "1") ? true : false;
                                        break;
                                    case "IndicatorBeep":
                                        if (value.Length <= 0) { value = "0"; }
                                        this.IndicatorBeep = (value == "1") ? true : false;
                                        break;
                                    case "IndicatorPlayWave":
                                        if (value.Length <= 0) { value = "0"; }
                                        this.IndicatorPlayWave = (value == "1") ? true : false;
                                        break;
                                    case "CompoundUseImage":
                                        if (value.Length <= 0) { value = "0"; }
                                        this.CompoundUseImage = (value == "1") ? true : false;
                                        break;
                                    case "CompoundIndicators":
                                        this.CompoundIndicators = value;
                                        break;
                                    case "CompoundIndicatorBarWidth":
                                        if (value.Length <= 0) { value = "40"; }
                                        // Int64.Parse takes whole numbers only, so "40" gives 40
                                        // while "40.5" throws and ends the load.
                                        this.CompoundIndicatorBarWidth = Int64.Parse(value);
                                        break;
                                    case "CompoundIndicatorBarHeight":
                                        if (value.Length <= 0) { value = "200"; }
                                        this.CompoundIndicatorBarHeight = Int64.Parse(value);
                                        break;
                                    case "CompoundIndicatorBarSpacer":
                                        if (value.Length <= 0) { value = "0"; }
                                        this.CompoundIndicatorBarSpacer = Int64.Parse(value);
                                        break;
                                    case "CompoundIndicatorGridOn":
                                        if (value.Length <= 0) { value = "1"; }
                                        this.CompoundIndicatorGridOn = (value == "1") ? true : false;
                                        break;
                                    case "CompoundIndicatorPieSliceSpacerOn":
                                        if (value.Length <= 0) { value = "0"; }
                                        this.CompoundIndicatorPieSliceSpacerOn = (value == "1") ? true : false;
                                        break;
                                    case "CompoundIndicatorPieShowValueInLegend":
                                        if (value.Length <= 0) { value = "1"; }
                                        this.CompoundIndicatorPieShowValueInLegend = (value == "1") ? true : false;
                                        break;
                                    case "CompoundControlWidth":
                                        if (value.Length <= 0) { value = "300"; }
                                        this.CompoundControlWidth = Int64.Parse(value);
                                        break;
                                    case "CompoundControlHeight":
                                        if (value.Length <= 0) { value = "10"; }
                                        this.CompoundControlHeight = Int64.Parse(value);
                                        break;
                                    case "CompoundControlSpacer":
                                        if (value.Length <= 0) { value = "0"; }
                                        this.CompoundControlSpacer = Int64.Parse(value);
                                        break;
                                    case "IndicatorFixTotal":
                                        // Write emits IndicatorFixTotal before Min and Max, so
                                        // this range check runs against the previous Min and Max,
                                        // or the defaults. Values read afterwards are not checked.
                                        // Equal bounds are widened first, for example Min 5 and
                                        // Max 5 become 5 and 15, and then reversed bounds are
                                        // swapped.
                                        if (value.Length <= 0) { value = "0"; }
                                        this.IndicatorFixTotal = float.Parse(value);
                                        if (this.IndicatorMinValue == this.IndicatorMaxValue)
                                            this.IndicatorMaxValue = this.IndicatorMinValue + 10;
                                        // Ensures that Min is always less than Max
                                        if (this.IndicatorMinValue > this.IndicatorMaxValue)
                                        {
                                            // For example, a previous Min of 50 and Max of 10 are
                                            // swapped to 10 and 50 before any later Min and Max
                                            // lines replace them.
                                            double temp = this.IndicatorMinValue;
                                            this.IndicatorMinValue = this.IndicatorMaxValue;
                                            this.IndicatorMaxValue = temp;
                                        }
                                        break;
                                    case "IndicatorMinValue":
                                        if (value.Length <= 0) { value = "0"; }
                                        this.IndicatorMinValue = float.Parse(value);
                                        break;
                                    case "IndicatorMaxValue":
                                        if (value.Length <= 0) { value = "0"; }
                                        // For example, starting from a fresh instance with both
                                        // bounds at 0, the IndicatorFixTotal case sets Max to 10.
                                        // This case then overwrites it with the stored value, such
                                        // as 100.
                                        this.IndicatorMaxValue = float.Parse(value);
                                        break;
                                    // A zero tick step is replaced by one tenth of the range, for
                                    // example Min 0 and Max 200 give 20. Write emits TicDelta
                                    // after Min and Max, so this uses the freshly read bounds. If
                                    // Min and Max are equal the result stays 0.
                                    case "IndicatorTicDelta":
                                        if (value.Length <= 0) { value = "0"; }
                                        this.IndicatorTicDelta = float.Parse(value);
                                        if (this.IndicatorTicDelta == 0)
                                            this.IndicatorTicDelta = (this.IndicatorMaxValue - this.IndicatorMinValue) / 10;
                                        break;
                                    // Write emits IndicatorDisplayType near the top, so in a full
                                    // section the type is known by the time this case runs. For
                                    // example, with type 3 (NumericLED) the stored colour is
                                    // skipped, and with type 8 (PieChart) it is converted and
                                    // kept.
                                    case "IndicatorColorBackground":
                                        // The background colour is only taken for bar charts and
                                        // later types (7 and up). For gauges the field keeps its
                                        // earlier value. Write passes this field to
                                        // ColorTranslator.FromHtml for every type.
                                        if (IndicatorDisplayType >= (int)IndicatorType.BarChart)
                                        {
                                            if (value.Length <= 0) { value = "#ffdcc8"; this.IndicatorColorBackground = System.Drawing.ColorTranslator.FromHtml(value).Name; }
                                            else
                                            {
                                                // Stored colours are hex Win32 values, with red in
                                                // the low byte. They are converted to HTML "#rrggbb"
                                                // form for use in memory, and Write converts back
                                                // with ToWin32. For example, "FF" becomes "#FF0000".
                                                int color = int.Parse(value, System.Globalization.NumberStyles.HexNumber);
                                                this.IndicatorColorBackground = System.Drawing.ColorTranslator.ToHtml(System.Drawing.ColorTranslator.FromWin32(color));
                                            }
                                        }
                                        break;
                                    case "IndicatorLegendPosition":
                                        if (value.Length <= 0) { value = "0"; }
                                        // Parsed with Int16.Parse and kept as it stands. No range
                                        // check is made here.
                                        this.IndicatorLegendPosition = System.Int16.Parse(value);
                                        break;
                                    case "IndicatorTitleFontSize":
                                        if (value.Length <= 0) { value = "12"; }
                                        this.IndicatorTitleFontSize = System.Int16.Parse(value);
                                        break;
                                    case "IndicatorTitleFontBold":
                                        if (value.Length <= 0) { value = "0"; }
                                        this.IndicatorTitleFontBold = (value == "1") ? true : false;
                                        break;
                                    case "IndicatorLegendFontSize":
                                        if (value.Length <= 0) { value = "10"; }
                                        this.IndicatorLegendFontSize = System.Int16.Parse(value);
                                        break;
                                    case "ChartFloatStyle":
                                        if (value.Length <= 0) { value = "0"; }
                                        this.ChartFloatStyle = System.Int16.Parse(value);
                                        break;
                                    case "IndicatorColorTitle":
                                        if (value.Length <= 0) { value = "000000"; this.IndicatorColorTitle = System.Drawing.ColorTranslator.FromHtml("#" + value).Name; }
                                        else
                                        {
                                            // The hex text is read as a 32-bit number and handed
                                            // to FromWin32, which takes red from the low byte. For
                                            // example, "FF0000" is 0xFF0000, whose high byte is
                                            // blue, so the title colour becomes "#0000FF".
                                            // NumberStyles.HexNumber accepts no "#" or "0x"
                                            // prefix, so text with one throws FormatException.
                                            int color = int.Parse(value, System.Globalization.NumberStyles.HexNumber);
                                            this.IndicatorColorTitle = System.Drawing.ColorTranslator.ToHtml(System.Drawing.ColorTranslator.FromWin32(color));
                                        }
                                        break;
                                    case "IndicatorColorText":
                                        // There is no else here. The braces that follow always
                                        // run, so the hex value is parsed whether or not the
                                        // default was applied.
                                        if (value.Length <= 0) { value = "000000"; }
                                        {
                                            int color = int.Parse(value, System.Globalization.NumberStyles.HexNumber);
                                            this.IndicatorColorText = System.Drawing.ColorTranslator.ToHtml(System.Drawing.ColorTranslator.FromWin32(color));
                                        }
                                        break;
                                    case "IndicatorColorNeedle":
                                        if (value.Length <= 0) { value = "400000"; }
                                        {
                                            // As with the text colour, the needle colour is parsed
                                            // on every path. Hex text longer than eight digits
                                            // overflows Int32 and throws OverflowException.
                                            int color = int.Parse(value, System.Globalization.NumberStyles.HexNumber);
                                            this.IndicatorColorNeedle = System.Drawing.ColorTranslator.ToHtml(System.Drawing.ColorTranslator.FromWin32(color));
                                        }
                                        break;
                                    case "IndicatorColorBand":
                                        if (value.Length <= 0) { value = "0000ff"; }
                                        {
                                            int color = int.Parse(value, System.Globalization.NumberStyles.HexNumber);
                                            this.IndicatorColorBand = System.Drawing.ColorTranslator.ToHtml(System.Drawing.ColorTranslator.FromWin32(color));
                                        }
                                        break;
                                    case "IndicatorBKImageFilename":
                                        this.IndicatorBKImageFilename = value;
                                        break;
                                    case "MetricID":
                                        this.MetricID = value;
                                        break;
                                    case "MetricDescription":
                                        // Only the title and the description restore line breaks.
                                        // The other query fields restore "=" alone.
                                        this.MetricDescription = value.Replace(szEqual, "=").Replace(szNewLine, "\r\n");
                                        break;
                                    case "IsSearchMetric":
                                        if (value.Length <= 0) { value = "0"; }
                                        this.IsSearchMetric = (value == "1") ? true : false;
                                        break;
                                    case "RecordsToSearch":
                                        this.RecordsToSearch = value;
                                        break;
                                    case "SavedSearchToUse":
                                        // Only "=" is restored for this field, mirroring Write,
                                        // which escapes "=" but not line breaks. A literal
                                        // "[MXNL]" in the text therefore stays as typed.
                                        this.SavedSearchToUse = value.Replace(szEqual, "=");
                                        break;
                                    case "Function":
                                        this.Function = value;
                                        break;
                                    case "PrimaryField":
                                        this.PrimaryField = value;
                                        break;
                                    case "GroupBy":
                                        this.GroupBy = value;
                                        break;
                                    case "Activities":
                                        this.Activities = value;
                                        break;
                                    case "CompletionStatus":
                                        this.CompletionStatus = value;
                                        break;
                                    case "User":
                                        this.User = value.Replace(szEqual, "=");
                                        break;
                                    case "SubjectActivities":
                                        this.SubjectActivities = value.Replace(szEqual, "=");
                                        break;
                                    case "ProductsServices":
                                        this.ProductsServices = value;
                                        break;
                                    case "Categories":
                                        this.Categories = value;
                                        break;
                                    case "Priority":
                                        this.Priority = value.Replace(szEqual, "=");
                                        break;
                                    case "Location":
                                        this.Location = value.Replace(szEqual, "=");
                                        break;
                                    case "Resources":
                                        this.Resources = value.Replace(szEqual, "=");
                                        break;
                                    case "DateRange":
                                        this.DateRange = value;
                                        break;
                                    case "TeamTerritoryLeader":
                                        this.TeamTerritoryLeader = value;
                                        break;
                                    case "TeamTerritoryLeaderID":
                                        // The leader ID is unescaped, but the leader name above is
                                        // taken as it stands, matching how Write treats the two.
                                        this.TeamTerritoryLeaderID = value.Replace(szEqual, "=");
                                        break;
                                    case "Owner":
                                        this.Owner = value;
                                        break;
                                    case "ReadAccess":
                                        this.ReadAccess = value;
                                        break;
                                }
                            }
                        }
                    }
                }
            }
        }

        // Appends the metric settings as key=value lines
        public void Write(ref String KINFile)
        { 
            // Reused for each colour's hex text before that text is appended.
            string sTemp;
            // Lines are appended to whatever the caller's string already holds, and nothing is
            // cleared. Concatenating a null field adds nothing, so a null Version is written as
            // "Version=", which Read then skips.
            KINFile += "Version=" + Version + "\r\n";

            // Written early so that Read knows the display type before it reaches the background
            // colour line.
            KINFile += "IndicatorDisplayType=" + IndicatorDisplayType.ToString() + "\r\n";
            // Each flag is written as "1" or "0". Read treats "1" as true and everything else as
            // false, so both values round-trip.
            String szClick = (IndicatorVisible) ? "1" : "0";
            KINFile += "IndicatorVisible=" + szClick + "\r\n";
            String szIndicatorEnableScale = (IndicatorEnableScale) ? "1" : "0";
            KINFile += "IndicatorEnableScale=" + szIndicatorEnableScale + "\r\n";

            KINFile += "IndicatorOrder=" + IndicatorOrder.ToString() + "\r\n";
            // Escapes must mirror Read. Fields escaped here are exactly those unescaped there, and
            // fields written raw must never contain "=" or line breaks.
            KINFile += "IndicatorTitle=" + IndicatorTitle.Replace("=", szEqual).Replace("\r\n", szNewLine) + "\r\n";
            KINFile += "IndicatorWidth=" + IndicatorWidth.ToString() + "\r\n";
            KINFile += "IndicatorHeight=" + IndicatorHeight.ToString() + "\r\n";

            String szIndicatorShowCurrency = (IndicatorShowCurrency) ? "1" : "0";
            KINFile += "IndicatorShowCurrency=" + szIndicatorShowCurrency + "\r\n";
            KINFile += "IndicatorNuberOfDecimals=" + IndicatorNumberOfDecimals.ToString() + "\r\n";
            // Written as a plain Int16, so any value this field holds reads back without loss.
            KINFile += "IndicatorTextSize=" + IndicatorTextSize.ToString() + "\r\n";

            // ToString uses the current culture, matching the culture-dependent float.Parse in
            // Read only when both run under the same culture.
            KINFile += "IndicatorScalingUnit=" + IndicatorScalingUnit.ToString() + "\r\n";

            KINFile += "IndicatorAlarmValue=" + IndicatorAlarmValue.ToString() + "\r\n";
            String szIndicatorEnable = (IndicatorEnable) ? "1" : "0";
            KINFile += "IndicatorEnable=" + szIndicatorEnable + "\r\n";
            String szIndicatorNotify = (IndicatorNotify) ? "1" : "0";
            KINFile += "IndicatorNotify=" + szIndicatorNotify + "\r\n";
            String szIndicatorBeep = (IndicatorBeep) ? "1" : "0";
            KINFile += "IndicatorBeep=" + szIndicatorBeep + "\r\n";
            String szIndicatorPlayWave = (IndicatorPlayWave) ? "1" : "0";
            KINFile += "IndicatorPlayWave=" + szIndicatorPlayWave + "\r\n";

            String szCompoundUseImage = (CompoundUseImage) ? "1" : "0";
            KINFile += "CompoundUseImage=" + szCompoundUseImage + "\r\n";
            KINFile += "CompoundIndicators=" + CompoundIndicators + "\r\n";
            KINFile += "CompoundIndicatorBarWidth=" + CompoundIndicatorBarWidth.ToString() + "\r\n";
            KINFile += "CompoundIndicatorBarHeight=" + CompoundIndicatorBarHeight.ToString() + "\r\n";
            KINFile += "CompoundIndicatorBarSpacer=" + CompoundIndicatorBarSpacer.ToString() + "\r\n";
            String szCompoundIndicatorGridOn = (CompoundIndicatorGridOn) ? "1" : "0";
            KINFile += "CompoundIndicatorGridOn=" + szCompoundIndicatorGridOn + "\r\n";
            String szCompoundIndicatorPieSliceSpacerOn = (CompoundIndicatorPieSliceSpacerOn) ? "1" : "0";
            KINFile += "CompoundIndicatorPieSliceSpacerOn=" + szCompoundIndicatorPieSliceSpacerOn + "\r\n";
            String szCompoundIndicatorPieShowValueInLegend = (CompoundIndicatorPieShowValueInLegend) ? "1" : "0";
            KINFile += "CompoundIndicatorPieShowValueInLegend=" + szCompoundIndicatorPieShowValueInLegend + "\r\n";
            KINFile += "CompoundControlWidth=" + CompoundControlWidth.ToString() + "\r\n";
            KINFile += "CompoundControlHeight=" + CompoundControlHeight.ToString() + "\r\n";
            KINFile += "CompoundControlSpacer=" + CompoundControlSpacer.ToString() + "\r\n";

            // Keep FixTotal ahead of Min and Max, and TicDelta after them. Moving TicDelta above
            // Min and Max would make Read compute a zero step from the previous bounds instead of
            // these.
            KINFile += "IndicatorFixTotal=" + IndicatorFixTotal.ToString() + "\r\n";
            KINFile += "IndicatorMinValue=" + IndicatorMinValue.ToString() + "\r\n";
            KINFile += "IndicatorMaxValue=" + IndicatorMaxValue.ToString() + "\r\n";
            KINFile += "IndicatorTicDelta=" + IndicatorTicDelta.ToString() + "\r\n";
            // Converts the in-memory HTML colour back to Win32 form and prints it as uppercase hex
            // with no leading zeros. For example, "#0000FF" gives 0xFF0000 and is written
            // "FF0000". Pure green "#00FF00" gives 0xFF00 and is written "FF00", which Read parses
            // back to the same green.
            sTemp = System.Drawing.ColorTranslator.ToWin32(System.Drawing.ColorTranslator.FromHtml(IndicatorColorBackground)).ToString("X");
            KINFile += "IndicatorColorBackground=" + sTemp + "\r\n";
            KINFile += "IndicatorLegendPosition=" + IndicatorLegendPosition.ToString() + "\r\n";
            KINFile += "IndicatorTitleFontSize=" + IndicatorTitleFontSize.ToString() + "\r\n";
            String szchkBoldTitle = (IndicatorTitleFontBold) ? "1" : "0";
            KINFile += "IndicatorTitleFontBold=" + szchkBoldTitle + "\r\n";
            KINFile += "IndicatorLegendFontSize=" + IndicatorLegendFontSize.ToString() + "\r\n";
            KINFile += "ChartFloatStyle=" + ChartFloatStyle.ToString() + "\r\n";

            // The title, text, needle and band colours use the same conversion. Unlike the
            // background, Read converts these back for every display type.
            sTemp = System.Drawing.ColorTranslator.ToWin32(System.Drawing.ColorTranslator.FromHtml(IndicatorColorTitle)).ToString("X");
            KINFile += "IndicatorColorTitle=" + sTemp + "\r\n";
            sTemp = System.Drawing.ColorTranslator.ToWin32(System.Drawing.ColorTranslator.FromHtml(IndicatorColorText)).ToString("X");
            KINFile += "IndicatorColorText=" + sTemp + "\r\n";
            sTemp = System.Drawing.ColorTranslator.ToWin32(System.Drawing.ColorTranslator.FromHtml(IndicatorColorNeedle)).ToString("X");
            KINFile += "IndicatorColorNeedle=" + sTemp + "\r\n";
            sTemp = System.Drawing.ColorTranslator.ToWin32(System.Drawing.ColorTranslator.FromHtml(IndicatorColorBand)).ToString("X");
            KINFile += "IndicatorColorBand=" + sTemp + "\r\n";

            // Written as it stands, with no escaping of the file name.
            KINFile += "IndicatorBKImageFilename=" + IndicatorBKImageFilename + "\r\n";
            // Read removes every occurrence of "ClickThru=" from this line, not just the key.
            // Escaping "=" keeps such text inside the link intact: "x?ClickThru=1" is stored as
            // "x?ClickThru#MXEQ#1", so only the leading key is stripped.
            KINFile += "ClickThru=" + ClickThru.Replace("=", "#MXEQ#") + "\r\n";

            KINFile += "MetricID=" + MetricID + "\r\n";
            KINFile += "MetricDescription=" + MetricDescription.Replace("=", szEqual).Replace("\r\n", szNewLine) + "\r\n";

            String szIsSearchMetric = (IsSearchMetric) ? "1" : "0";
            KINFile += "IsSearchMetric=" + szIsSearchMetric + "\r\n";
            KINFile += "RecordsToSearch=" + RecordsToSearch + "\r\n";
            KINFile += "SavedSearchToUse=" + SavedSearchToUse.Replace("=", szEqual) + "\r\n";
            KINFile += "Function=" + Function + "\r\n";
            KINFile += "PrimaryField=" + PrimaryField + "\r\n";
            KINFile += "GroupBy=" + GroupBy + "\r\n";
            KINFile += "Activities=" + Activities + "\r\n";
            KINFile += "CompletionStatus=" + CompletionStatus + "\r\n";
            // User, SubjectActivities, Priority, Location, Resources and the leader ID are escaped
            // for "=" only, and Read restores just that token for each. Values in these fields
            // must therefore not hold line breaks.
            KINFile += "User=" + User.Replace("=", szEqual) + "\r\n";
            KINFile += "SubjectActivities=" + SubjectActivities.Replace("=", szEqual) + "\r\n";
            KINFile += "ProductsServices=" + ProductsServices + "\r\n";
            KINFile += "Categories=" + Categories + "\r\n";
            KINFile += "Priority=" + Priority.Replace("=", szEqual) + "\r\n";
            KINFile += "Location=" + Location.Replace("=", szEqual) + "\r\n";
            KINFile += "Resources=" + Resources.Replace("=", szEqual) + "\r\n";
            KINFile += "DateRange=" + DateRange + "\r\n";
            KINFile += "TeamTerritoryLeader=" + TeamTerritoryLeader + "\r\n";
            KINFile += "TeamTerritoryLeaderID=" + TeamTerritoryLeaderID.Replace("=", szEqual) + "\r\n";
            KINFile += "Owner=" + Owner + "\r\n";
            // New keys belong above this point. A key appended after the statement line would be
            // read back as part of the statement text.
            KINFile += "ReadAccess=" + ReadAccess + "\r\n"; 
            // This line is written last and without a trailing CRLF, because Read takes the rest
            // of the section, line breaks included, as the statement.
            KINFile += "KIND_SQL_STATEMENT=" + KIND_SQL_STATEMENT;
        }
    }
}
