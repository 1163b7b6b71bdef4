using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


namespace Valraria.External
{
    /// <summary>
    /// Helper class to get start and end dates for usage in the AdvSearch function.
    /// </summary>
    public class DateRange
    {
        /// The page to store the new search date interval to.
        [ThreadStatic]
        public static Page page;

        public static string startDateFmted = "";
        public static string endDateFmted = "";

        /// The field for which to add the RANGE() filter to.
        [ThreadStatic]
        public static string fieldName;

        /// <summary>
        /// When true, CreateFilterRange builds bounded ranges from the start of a day or week.
        /// Otherwise every preset except All starts at 1900-01-01.
        /// </summary>
        [ThreadStatic]
        public static bool IsForTasks;
        [ThreadStatic]
        public static string DateFormat;

        public DateRange() { }

        /// <summary>
        /// Initializes the date range helper class.
        /// </summary>
        /// <param name="Page">
        /// Page to which the Session to the new filter should be applied.
        /// </param>
        /// <param name="FieldName">
        /// The field on which to apply the filter.
        /// </param>
        /// <param name="isForTasks">
        /// Whether the range is built for tasks.
        /// </param>
        /// <param name="dateFormat">
        /// The date format.
        /// </param>
        public static void Init(Page Page, string FieldName, bool isForTasks, string dateFormat)
        {
            // These values are kept per thread, so every later CreateFilterRange call on this
            // thread uses them until Init is called again. They take no initializers, which would
            // run on one thread only.
            page = Page;
            fieldName = FieldName;
            IsForTasks = isForTasks;
            DateFormat = dateFormat;
        }

        /// <summary>
        /// Creates a filter range.
        /// Stores the start and end dates in a Session variable so that they can be retrieved
        /// later on.
        ///  SelectedValue:
        ///		Tomorrow
        ///		Yesterday
        ///		ThisWeek
        ///		NextWeek
        ///		Custom
        ///		Today
        ///		All
        /// </summary>
        /// <param name="SelectedValue">
        /// Literal string value for the selected range. Used in the switch case statement.
        /// </param>
        /// <param name="CustomStart">
        /// Custom date range start date.
        /// </param>
        /// <param name="CustomEnd">
        /// Custom date range end date.
        /// </param>
        /// <returns>
        ///		RANGE(field, ["start_date"], ["end_date"]) 
        /// where:
        ///		field:		The property of the object being searched on (Must only be defined once)
        ///		start_date: [Optional] The first value to include in the search. 
        ///					Specify the date in yyyy-mm-dd format bounded by double quotation marks.
        ///		end_date:	[Optional] The last value to include in the search. 
        ///					Specify the date in yyyy-mm-dd format bounded by double quotation marks.
        /// Displays all available contacts by default when: 
        ///		start_date = "1900-01-01"
        ///		end_date = the current date 
        /// </returns>
        public static String CreateFilterRange(string SelectedValue, string CustomStart, string CustomEnd)
        {
            // Both checks run before any branch, so even "All" throws until Init has supplied a
            // page and a non-null format.
            if (page == null)
            {
                throw new Exception("DateRange: Set page first.");
            }
            if (DateFormat == null)
            {
                throw new Exception("DateRange: Set DateFormat first.");
            }
            if (IsForTasks == false)
            {
                switch (SelectedValue)
                {
                    case "Tomorrow":
                        // Non-task presets keep 1900-01-01 as the start and move only the end
                        // date. Here the end is the day after today.
                        DateTime tomorrowDateTime = DateTime.Parse("1900-01-01");
                        DateTime today = System.DateTime.Today;
                        return CreateFilterRange(tomorrowDateTime, today.AddDays(1));

                    case "Yesterday":
                        DateTime yesterdayDateTime = DateTime.Parse("1900-01-01");
                        today = System.DateTime.Today;
                        return CreateFilterRange(yesterdayDateTime, today.AddDays(-1));

                    case "ThisWeek":
                        DateTime thisWeekDateTime = DateTime.Parse("1900-01-01");
                        // The range ends on the Saturday of the current week, so a Wednesday gives
                        // an end date three days later.
                        return CreateFilterRange(thisWeekDateTime, LastDayOfWeek(System.DateTime.Today));

                    case "NextWeek":
                        DateTime nextWeekDateTime = DateTime.Parse("1900-01-01");
                        return CreateFilterRange(nextWeekDateTime, LastDayOfWeek(System.DateTime.Today.AddDays(7)));

                    // Null is rejected, but an empty string means "keep the session value" for
                    // that bound.
                    case "Custom":
                        if (CustomStart == null || CustomEnd == null)
                        {
                            throw new Exception("DateRange: Custom date range not set. CustomStart or CustomEnd is null.");
                        }
                        // This reads the bound stored by the last CreateFilterRange call in this
                        // session. If none was stored, the range runs up to today.
                        if (CustomStart == "")
                        {
                            CustomStart = (string)page.Session["StartDateOfFilterRange"];
                        }
                        if (CustomEnd == "")
                        {
                            CustomEnd = (string)page.Session["EndDateOfFilterRange"];
                        }
                        if (CustomStart == null || CustomEnd == null)
                        {
                            return CreateFilterRange(DateTime.Parse("1900-01-01"), System.DateTime.Today);
                        }
                        // Both strings go through DateTime.Parse, which uses the current culture,
                        // so the text must be readable in that culture.
                        return CreateFilterRange(CustomStart, CustomEnd);

                    case "Today":
                        return CreateFilterRange(DateTime.Parse("1900-01-01"), System.DateTime.Today);

                    // An empty filter means no RANGE clause. The session bounds are left
                    // unchanged.
                    case "All":
                        return "";

                    default:
                        return CreateFilterRange(DateTime.Parse("1900-01-01"), System.DateTime.Today);
                }
            }
            else
            {
                // The task presets produce closed windows. Single days use the same date for both
                // start and end.
                switch (SelectedValue)
                {
                    case "Tomorrow":
                        return CreateFilterRange(System.DateTime.Today.AddDays(1));

                    case "Yesterday":
                        return CreateFilterRange(System.DateTime.Today.AddDays(-1));

                    case "ThisWeek":
                        // Sunday through Saturday, so a Wednesday gives a start three days back
                        // and an end three days ahead.
                        return CreateFilterRange(FirstDayOfWeek(System.DateTime.Today), LastDayOfWeek(System.DateTime.Today));

                    case "NextWeek":
                        return CreateFilterRange(FirstDayOfWeek(System.DateTime.Today.AddDays(7)), LastDayOfWeek(System.DateTime.Today.AddDays(7)));

                    // A bound that is null, or empty with none stored in the session, gives today.
                    case "Custom":
                        if (CustomStart == "")
                        {
                            CustomStart = (string)page.Session["StartDateOfFilterRange"];
                        }
                        if (CustomEnd == "")
                        {
                            CustomEnd = (string)page.Session["EndDateOfFilterRange"];
                        }
                        if (CustomStart == null || CustomEnd == null)
                        {
                            return CreateFilterRange(System.DateTime.Today);
                        }
                        return CreateFilterRange(CustomStart, CustomEnd);

                    case "Today":
                        return CreateFilterRange(System.DateTime.Today);

                    default:
                        return CreateFilterRange(System.DateTime.Today);
                }
            }
        }

        /// <summary>
        /// Creates a one day filter range.
        /// </summary>
        /// <param name="StartDate">
        /// Start and End date.
        /// </param>
        /// <returns>
        ///		RANGE(field, ["start_date"], ["end_date"]) 
        /// </returns>
        private static String CreateFilterRange(DateTime StartDate)
        {
            // Start and end are both this date, so the result covers exactly one day.
            return CreateFilterRange(StartDate, StartDate);
        }

        /// <summary>
        /// Creates a filter range.
        /// </summary>
        /// <param name="StartDate">
        /// First date in range.
        /// </param>
        /// <param name="EndDate">
        /// Last date in range.
        /// </param>
        /// <returns>
        ///		RANGE(field, ["start_date"], ["end_date"]) 
        /// </returns>
        private static String CreateFilterRange(string StartDate, string EndDate)
        {
            // Parse errors from either string propagate to the caller, and nothing is stored in
            // the session.
            return CreateFilterRange(DateTime.Parse(StartDate), DateTime.Parse(EndDate));
        }

        /// <summary>
        /// Creates a filter range.
        /// </summary>
        /// <param name="StartDate">
        /// First date in range.
        /// </param>
        /// <param name="EndDate">
        /// Last date in range.
        /// </param>
        /// <returns>
        ///		RANGE(field, ["start_date"], ["end_date"]) 
        /// </returns>
        private static String CreateFilterRange(DateTime StartDate, DateTime EndDate)
        {
            string DateRange = "RANGE(" + fieldName + ", ";

            // Output is always yyyy-MM-dd, which matches the quoted format RANGE expects, whatever
            // DateFormat holds.
            string StartDateStr = StartDate.ToString("yyyy-MM-dd");
            string EndDateStr = EndDate.ToString("yyyy-MM-dd");

            // Storing the search date interval in the session, allows us to modify
            // the interval later on without having to use hidden variables.
            page.Session.Add("StartDateOfFilterRange", StartDate.ToString("yyyy-MM-dd"));
            // Session.Add replaces any earlier value, so these keys always hold the last range
            // built. Custom mode reads them back.
            page.Session.Add("EndDateOfFilterRange", EndDate.ToString("yyyy-MM-dd"));

            // Example: fieldName "DateTime" with one day gives RANGE(DateTime, "2000-01-05",
            // "2000-01-05") plus a trailing space.
            DateRange += "\"" + StartDateStr + "\", ";
            DateRange += "\"" + EndDateStr + "\") ";

            // Each call also writes the filter into the response as an HTML comment.
            page.Response.Write("<!-- " + DateRange + " --> ");

            return DateRange;
        }

        /// <summary>
        /// Returns the first day (Sunday) of the week which the given day is in
        /// </summary>
        /// <param name="aDay">Day to find the week of</param>
        /// <returns>Sunday of the week which the day is in</returns>
        private static DateTime FirstDayOfWeek(DateTime aDay)
        {
            // The loop steps back at most six days. A Sunday input is returned unchanged.
            DateTime aStart = aDay;  // aStart is the start of a week

            // Scrolling backwards until the day is Sunday
            while (aStart.DayOfWeek != DayOfWeek.Sunday)
                aStart = aStart.AddDays(-1);

            return aStart;
        }

        /// <summary>
        /// Returns the last day (Saturday) of the week given any date in that week
        /// </summary>
        /// <param name="aDay">A date in the week</param>
        /// <returns>The day of the last day of the week </returns>
        private static DateTime LastDayOfWeek(DateTime aDay)
        {
            // Saturday is always six days after the Sunday found.
            return (FirstDayOfWeek(aDay).AddDays(6));
        }

    }
}
