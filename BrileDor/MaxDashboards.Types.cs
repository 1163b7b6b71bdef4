namespace BrileDor
{
    public partial class MaxDashboards
    {
        /// <summary>The display types of a key indicator, as IndicatorDisplayType holds them.</summary>
        public enum INDICATORTYPE
        {
            ANGULAR_GAUGE = 1,
            LINEAR_GAUGE = 2,
            NUMERIC_GAUGE = 3,
            NUMERIC_LED = 4,
            THERMOMETER = 5,
            COLOR_BAR = 6,
            BAR_CHART = 7,
            PIE_CHART = 8,
            CONTROL_LIST = 9
        }

        /// <summary>The compound display types: a key indicator made of several metrics.</summary>
        public enum KI_DISPLAY
        {
            COMP_BAR = 7,
            COMP_NUMERIC = 8
        }

        /// <summary>A legend's or label's place, as IndicatorLegendPosition holds it (IndicatorImg: 0 left, 1 right, 2 top, 3 bottom; a pie's labels 4 inside, 6 outside).</summary>
        public enum ALIGNMENT
        {
            LEFT = 0,
            RIGHT = 1,
            TOP = 2,
            BOTTOM = 3,
            DISPLAY_LOCATION_IN_CHART = 4,
            DISPLAY_LOCATION_OUTSIDE_CHART = 6
        }

        /// <summary>The indices of KeyIndicatorProperties.TEXTSIZE, from the largest size.</summary>
        public enum TEXTSIZE
        {
            LARGEST = 0,
            LARGER,
            MEDIUM,
            SMALLER,
            SMALLEST
        }
    }

    public partial class KeyIndicatorProperties
    {
        /// <summary>The display types under their names in the wizard's saving code (the values of IndicatorType).</summary>
        public enum IndicatorTypes
        {
            ANGULAR_GAUGE = 1,
            LINEAR_GAUGE = 2,
            DIGITAL_GAUGE = 3,
            NUMERIC = 4,
            THERMOMETER = 5,
            INSTRUMENTALGAUGE = 6,
            CHART = 7,
            LIST = 8,
            LIST_CONTROL = 9
        }

        /// <summary>The display types under their names in the wizard's default settings (the values of IndicatorType; the chart's start, end and grid are set from the compound metrics of type 7).</summary>
        public enum IndicatorDisplay
        {
            I_ANGULAR_GAUGE = 1,
            I_RECTANGULAR_GAUGE = 2,
            I_THERMOMETER = 5,
            I_BAR = 6,
            I_COMPOUND_PIE = 7,
            I_COMPOUND_BAR = 8,
            I_LIST = 9
        }

        /// <summary>The number of decimals an indicator shows.</summary>
        public enum Decimal
        {
            TwoDecimalPoints = 2
        }

        /// <summary>Where a chart's legend stands (the values of MaxDashboards.ALIGNMENT).</summary>
        public enum ChartLegendPosition
        {
            LEGEND_POSITION_BOTTOM = 3
        }
    }
}
