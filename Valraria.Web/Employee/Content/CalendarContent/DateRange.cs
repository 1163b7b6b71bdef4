/*
 * Turns a selected date into a start and end span for one calendar view mode, and returns that
 * span as a range expression string with two quoted yyyy-MM-dd dates. The constructor fixes the
 * view mode, matched against the ViewModeType strings, and a first-weekday code from "1" to "7".
 * CreateRange drops the time of day, picks the span for the mode, writes start and end back
 * through its ref parameters and then formats them. Every week alignment walks backward one day at
 * a time until the weekday matches.
 */
using System;

using Valraria.Employee.Dialogs.TabbedDialogs.Tabs;

namespace Valraria.Employee.Content.CalendarContent
{
    /// <summary>
    /// Mode strings that CreateRange switches on; any other value, null included, falls to the
    /// single-day default.
    /// </summary>
    public class ViewModeType
    {
        public const string Agenda = "agenda";
        public const string Weekly = "weekly";
        public const string Today = "today";
        public const string Daily = "daily";
        public const string Monthly = "monthly";
    }
    
    public class DateRange
    {
        /// <summary>
        /// Chooses the span shape in CreateRange; it is fixed for the object's lifetime.
        /// </summary>
        string m_sViewMode;
        /// <summary>
        /// A "1"–"7" code decoded by paramFirstDayOfWeek on every use; unknown codes mean Monday.
        /// </summary>
        string m_sFirstDayOfWeek;

        public DateRange(string ViewMode, string FirstDayOfWeek)
        {
            m_sViewMode = ViewMode;
            m_sFirstDayOfWeek = FirstDayOfWeek;
        }


        #region public method
        // string sInpSelDate = "yyyy-MM-dd HH:mm:ss" or "yyyy-MM-dd"
        public string CreateRange(string sInpSelDate, ref DateTime start, ref DateTime end)
        {
            // DateTime.Parse follows the current culture and throws on null or unparseable text,
            // so input that does not parse never reaches the range logic.
            return CreateRange(DateTime.Parse(sInpSelDate), ref start, ref end);
        }
        

        public string CreateRange(DateTime InpSelDate, ref DateTime start, ref DateTime end)
        {
            string sRange = "RANGE(DateTime, ";

            // Formatting and reparsing drops the time of day, so every start below lands at
            // midnight.
            DateTime SelDate = DateTime.Parse(InpSelDate.ToString("yyyy-MM-dd"));

            switch (m_sViewMode)
            {
                case ViewModeType.Daily:
                case ViewModeType.Today:
                    start = SelDate;
                    // Ends one second before the next midnight, at 23:59:59 of the same day.
                    end = SelDate.AddDays(1).AddSeconds(-1);
                    break;

                case ViewModeType.Weekly:
                    // For a selected Wednesday with first-day code "2", start is the Monday two
                    // days earlier and end is 23:59:59 on the following Sunday.
                    start = getFirstDayOfWeek(SelDate);
                    DateTime tmpEnd = start.AddDays(7);
                    end = tmpEnd.AddSeconds(-1);
                    break;

                case ViewModeType.Agenda:
                    // Agenda ignores the configured first weekday and always starts on Monday; end
                    // is exactly seven days later at midnight, so the formatted end date is the
                    // next Monday.
                    start = getFirstDayOfWeek(SelDate, DayOfWeek.Monday);
                    end = start.AddDays(7);
                    break;

                case ViewModeType.Monthly:
                    // Start is the first configured weekday on or before the month's 1st; end is
                    // the last day of the week after the one that holds the month's last day.
                    start = getFirstDayOfMonth(SelDate);
                    end = getLastDayOfMonth(SelDate);

                    // to adjust according to the outlook way.
                    if (start.Month == SelDate.Month && start.Day == 1)
                    {
                        // Runs only when the 1st itself falls on the configured first weekday, so
                        // the grid gains a full leading week from the previous month; end moves
                        // back too, unless that move would land on the 28th.
                        start = start.AddDays(-7);
                        DateTime tmp_date = end.AddDays(-7);

                        //exception
                        if (tmp_date.Day != 28)
                        {
                            end = end.AddDays(-7);
                        }
                    }
                    break;

                default:
                    start = SelDate;
                    end = SelDate.AddDays(1).AddSeconds(-1);
                    break;
            }

            // Only dates are written, so the 23:59:59 carried by end in some modes is dropped from
            // the string.
            sRange += "\"" + start.ToString("yyyy-MM-dd") + "\", ";
            sRange += "\"" + end.ToString("yyyy-MM-dd") + "\")";

            return sRange;
        }
        #endregion



        #region private method
        /// ***********  view Date, always be MON ~ Sun or SUN ~ Sat         
        DateTime getFirstDayOfMonth(DateTime aDay)
        {
            // Adding 1 − Day gives the month's 1st; on the 17th this adds −16.
            return getFirstDayOfWeek(aDay.AddDays((-1) * aDay.Day + 1));
        }

        // end date of the outlook whole-month view
        DateTime getLastDayOfMonth(DateTime aDay)
        {
            int days = DateTime.DaysInMonth(aDay.Year, aDay.Month);
            // If the month ends on a Thursday and weeks start on Monday, that Monday plus 13 days
            // is the Sunday of the following week.
            return getFirstDayOfWeek(new DateTime(aDay.Year, aDay.Month, days)).AddDays(13);
        }

        /// ***********  view Date
        DateTime getFirstDayOfWeek(DateTime aDay)
        {
            // Returns aDay unchanged when it already matches, otherwise walks back at most six
            // days; the time of day is kept.
            DateTime desDay = aDay;

            while (desDay.DayOfWeek != paramFirstDayOfWeek(m_sFirstDayOfWeek)) desDay = desDay.AddDays(-1);

            return desDay;
        }

        /// <summary>
        /// Same backward walk, fixed to Sunday whatever the configured first weekday is.
        /// </summary>
        DateTime getFirstSundayOfWeek(DateTime aDay)
        {
            DateTime desDay = aDay;

            // always starts with SUN
            while (desDay.DayOfWeek != System.DayOfWeek.Sunday) desDay = desDay.AddDays(-1);
            return desDay;
        }
        /// ***********  view 
        DateTime getFirstDayOfWeek(DateTime aDay, DayOfWeek FirstDay)
        {
            // Same walk with the weekday passed in explicitly, as the Agenda mode needs.
            DateTime desDay = aDay;

            while (desDay.DayOfWeek != FirstDay) desDay = desDay.AddDays(-1);
            return desDay;
        }
        #endregion

        /// <summary>
        /// Maps "1" to Sunday through "7" to Saturday; null, empty or any other code gives Monday.
        /// </summary>
        private DayOfWeek paramFirstDayOfWeek(string day) 
        {

            switch (day)
            {
                case "1": 
                    return DayOfWeek.Sunday;
                case "2":
                    return DayOfWeek.Monday;
                case "3":
                    return DayOfWeek.Tuesday;
                case "4":
                    return DayOfWeek.Wednesday;
                case "5":
                    return DayOfWeek.Thursday;
                case "6":
                    return DayOfWeek.Friday;
                case "7":
                    return DayOfWeek.Saturday;
                default:
                    return DayOfWeek.Monday;
            }
        }
    }
}
