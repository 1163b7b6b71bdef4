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
    }
}
