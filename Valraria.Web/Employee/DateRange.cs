/*
 * Builds a text RANGE filter over one date field from a named choice such as Today, ThisWeek or
 * Custom, for either notes or tasks. Init stores the page, field name, task flag and format in
 * per-thread fields. The public CreateFilterRange picks a start and an end from the user's local
 * today. It then passes them through the private overloads to the DateTime one, which formats both
 * ends, saves them in session and returns the clause. Those saved strings are what a later Custom
 * request reads when a bound is empty.
 */
using System;
using System.Web.UI;
using Valraria.Portal.Shared;

namespace Valraria.Employee
{
    public class DateRange
    {
        // Kept per thread, so each request sets its own; they take no initializers, which would
        // run on one thread only and reset the values set before the first call.
        [ThreadStatic]
        public static Page page;
        public static string startDateFmted = "";
        public static string endDateFmted = "";
        [ThreadStatic]
        public static string fieldName;  // "DateTime" is for Notes, and it's the default.
        [ThreadStatic]
        public static bool IsForTasks;  

        [ThreadStatic]
        public static string DateFormat;

        public DateRange()
        {
        }

        /// <summary>
        /// Must run on the request's thread before CreateFilterRange, because each field it sets is
        /// thread-static; a thread that never called it sees a null page and a null format and gets
        /// the exceptions below.
        /// </summary>
        static public void Init(Page Page, string FieldName, bool isForTasks, string dateFormat)
        {
            page = Page;                                // for accessing session data, for example
            fieldName = FieldName;
            IsForTasks = isForTasks;
            DateFormat = dateFormat;
        }

        /// <summary>
        /// creates the date range filter for the selected range, for notes or tasks
        /// </summary>
        static public string CreateFilterRange(string SelectedValue, string CustomStart, string CustomEnd)
        {
            if (page == null)
            {
               throw new Exception("DateRange: Set page first.");
            }

            // DateFormat only has to be non-null here; the strings built below use fixed patterns.
            if (DateFormat == null)
            {
                throw new Exception("DateRange: Set DateFormat first.");
            }

            TimeZoneHelper uTZ = TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");
            DateTime today = uTZ.GetUserLocalToday();  

            // For notes, every range except a Custom one with both bounds starts at 1900-01-01, so
            // each choice only sets an end point: Yesterday means everything up to today minus 1
            // ms, the last instant of yesterday.
            if (!IsForTasks)
            {
                switch (SelectedValue)
                {
                    case "Tomorrow":
                        // Today plus two days minus 1 ms is the last instant of tomorrow, which is
                        // written as 23:59:59.99.
                        return CreateFilterRange(DateTime.Parse("1900-01-01"), today.AddDays(2).AddMilliseconds(-1));
                    case "Yesterday":
                        return CreateFilterRange(DateTime.Parse("1900-01-01"), today.AddMilliseconds(-1));
                    case "ThisWeek":
                        return CreateFilterRange(DateTime.Parse("1900-01-01"), LastDayOfWeek(today));
                    case "NextWeek":
                        return CreateFilterRange(DateTime.Parse("1900-01-01"), LastDayOfWeek(today.AddDays(7)));
                    case "Custom":
                        if (CustomStart == null || CustomEnd == null)
                        {
                            throw new Exception("DateRange: Custom date range not set. CustomStart or CustomEnd is null.");
                        }
                        else
                        {
                            // An empty bound falls back to the last range saved in session by the
                            // DateTime overload; if none is saved, the range ends today.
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
                                return CreateFilterRange(DateTime.Parse("1900-01-01"), today);
                            }
                            return CreateFilterRange(CustomStart, CustomEnd);
                        }
                    case "Today":
                        return CreateFilterRange(DateTime.Parse("1900-01-01"), today);
                    case "All":
                        return CreateFilterRange(DateTime.Parse("1900-01-01"), DateTime.Parse("2999-12-31"));
                    default:
                        return CreateFilterRange(DateTime.Parse("1900-01-01"), today);
                }
            }
            else   // this is for tasks
            {
                switch (SelectedValue)
                {
                    case "Today":
                        // Purposefully ignore today as the code after the switch will handle this
                        break;
                    case "Tomorrow":
                        return CreateFilterRange(today.AddDays(1));
                    case "Yesterday":
                        return CreateFilterRange(today.AddDays(-1));
                    case "ThisWeek":
                        // Sunday through Saturday of the current week: for a Wednesday,
                        // FirstDayOfWeek goes back three days to Sunday and LastDayOfWeek adds six
                        // days to reach Saturday, both at today's time of day.
                        return CreateFilterRange(FirstDayOfWeek(today), LastDayOfWeek(today));
                    case "NextWeek":
                        return CreateFilterRange(FirstDayOfWeek(today.AddDays(7)), LastDayOfWeek(today.AddDays(7)));
                    case "Custom":
                        if (CustomStart == null || CustomEnd == null)
                        {
                            // Uses DateTime.Today, the server's date, not the user's local today
                            // used by the other cases.
                            return CreateFilterRange(DateTime.Today);
                        }
                        else
                        {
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
                                return CreateFilterRange(DateTime.Today);
                            }
                            return CreateFilterRange(CustomStart, CustomEnd);
                        }
                    case "All":
                        return CreateFilterRange(DateTime.Parse("1900-01-01"), DateTime.Parse("2999-12-31"));
                    default:
                        return CreateFilterRange(today);
                }
                return CreateFilterRange(today);
            }
        }

        /// <summary>
        /// Covers one day: the end is the start plus one day minus 1 ms, so the end has a time of
        /// day and the full timestamp format is used.
        /// </summary>
        static private string CreateFilterRange(DateTime StartDate)
        {
            return CreateFilterRange(StartDate, StartDate.AddDays(1).AddMilliseconds(-1));  
        }

        static private string CreateFilterRange(string StartDate, string EndDate)
        {
            return CreateFilterRange(DateTime.Parse(StartDate), DateTime.Parse(EndDate));
        }
            
         
        static private string CreateFilterRange(DateTime StartDate, DateTime EndDate)
        {
            // A null fieldName falls back to DateTime; the finished clause reads RANGE(field,
            // "from", "to") with a trailing space.
            string filter_clause = "RANGE(" + (fieldName ?? "DateTime") + ", ";
            string fromStr = StartDate.ToString("yyyy-MM-dd HH:mm:ss.ff");
            string toStr = EndDate.ToString("yyyy-MM-dd HH:mm:ss.ff");
            // Dates are written without a time only when both ends have hour, minute and second at
            // zero; milliseconds are not checked. Task ThisWeek from a midnight today gives two
            // midnights and date-only text, while a single day gives full timestamps.
            if (StartDate.Hour == 0 && StartDate.Minute == 0 && StartDate.Second == 0 && EndDate.Hour == 0 && EndDate.Minute == 0 && EndDate.Second == 0)
            {
                fromStr = StartDate.ToString("yyyy-MM-dd");
                toStr = EndDate.ToString("yyyy-MM-dd");
            }
            // Session.Add replaces any earlier value, so these keys hold the most recent range,
            // which Custom reads back when a bound is empty.
            page.Session.Add("StartDateOfFilterRange", fromStr);
            page.Session.Add("EndDateOfFilterRange", toStr);
            filter_clause += "\"" + fromStr + "\", ";
            filter_clause += "\"" + toStr + "\") ";
            return filter_clause;
        }

        static private DateTime FirstDayOfWeek(DateTime aDay)
        {
            DateTime firstDay = aDay;
            // Steps back one day at a time, at most six times, until Sunday; a Sunday returns
            // itself, and the time of day is kept.
            while (firstDay.DayOfWeek != System.DayOfWeek.Sunday)
            {
                firstDay = firstDay.AddDays(-1);
            }
            return firstDay;
        }

        static private DateTime LastDayOfWeek(DateTime aDay)
        {
            // Saturday of the same week, keeping the input's time of day.
            return FirstDayOfWeek(aDay).AddDays(6);
        }
    }

}
