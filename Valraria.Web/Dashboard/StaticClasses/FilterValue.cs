namespace Valraria.Dashboard.StaticClasses
{
    /// <summary>
    /// Names of the date-range filters; the values are plain strings, so they have to match
    /// whatever is compared against them.
    /// </summary>
    public class FilterValue
    {
        /// <summary>
        /// All
        /// </summary>
        public const string All = "All";

        /// <summary>
        /// Today
        /// </summary>
        public const string Today = "Today";

        /// <summary>
        /// Tomorrow
        /// </summary>
        public const string Tomorrow = "Tomorrow";

        /// <summary>
        /// Yesterday
        /// </summary>
        public const string Yesterday = "Yesterday";

        /// <summary>
        /// This week
        /// </summary>
        public const string ThisWeek = "ThisWeek";

        /// <summary>
        /// This month
        /// </summary>
        public const string ThisMonth = "ThisMonth";

        /// <summary>
        /// Next week
        /// </summary>
        public const string NextWeek = "NextWeek";

        /// <summary>
        /// Custom
        /// </summary>
        public const string Custom = "Custom";
    }
}
