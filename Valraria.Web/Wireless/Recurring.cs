/*
 * Turns an appointment's recurrence settings into display text. Frequency maps the stored
 * frequency number to a label. Occurrence builds an "Every …" phrase or a weekend note depending
 * on that same number. The two date range methods join the recurrence start and end dates with a
 * hyphen, one in the portal's friendly format and one in short date format.
 */
using System;
using Valraria.Data;

namespace Valraria.Wireless
{
    public class Recurring
    {
        public const string RFQ_Daily = "Daily";
        public const string RFQ_Weekly = "Weekly";
        public const string RFQ_DayOfMonth = "Day of month";
        public const string RFQ_Monthly = "Monthly";
        public const string RFQ_Yearly = "Yearly";
        public const string RFQ_Unknown = "Unknown";
        /// <summary>
        /// For example, 2 gives "Day of month", while any value outside 0 to 4, such as -1 or 5,
        /// gives "Unknown".
        /// </summary>
        public static string Frequency(int intValue)
        {
            switch (intValue)
            {
                case 0:
                    return (RFQ_Daily);
                case 1:
                    return (RFQ_Weekly);
                case 2:
                    return (RFQ_DayOfMonth);
                case 3:
                    return (RFQ_Monthly);
                case 4:
                    return (RFQ_Yearly);
                default:
                    return (RFQ_Unknown);
            }
        }
        public static string Frequency(Appointment appt)
        {
            return Frequency(appt.RecurringFrequency.Value);
        }
        public static string Occurrence(Appointment appt)
        {
            int freqIndex = appt.RecurringFrequency.Value;
            string temp = "";
            // Only frequencies 1 to 3 (Weekly, Day of month, Monthly) build the phrase. If the
            // matching options display as X and Y, the result is "Every X Y".
            if (freqIndex > 0 && freqIndex < 4)
            {
                string sNum = "";
                string sDayOfWeek = "";
                OptionList lstRecurringOccurrencesList = new OptionList();
                lstRecurringOccurrencesList = appt.GetRecurringOccurrencesList(appt.RecurringFrequency);
                OptionList lstRecurringDayOfWeekList = new OptionList();
                lstRecurringDayOfWeekList = appt.GetRecurringDayOfWeekList(appt.RecurringFrequency);
                // An option matches when its FieldValue text equals the stored number's ToString,
                // and the first match wins. If no option matches, sNum stays empty.
                foreach (Option opt in lstRecurringOccurrencesList)
                {
                    if (opt.FieldValue == appt.RecurringOccurrences.Value.ToString())
                    {
                        sNum = opt.DisplayValue + " ";
                        break;
                    }
                }

                foreach (Option opt in lstRecurringDayOfWeekList)
                {
                    if (opt.FieldValue == appt.RecurringDayOfWeek.Value.ToString())
                    {
                        sDayOfWeek = opt.DisplayValue;
                        break;
                    }
                }
                // With no matching options at all, the result is just "Every ".
                temp = "Every " + sNum + sDayOfWeek;
            }
            else
            {
                // Frequency 0 (Daily) with skip-weekend equal to 1 gives "Skips weekends", and 4
                // (Yearly) with move-to-weekday equal to 1 gives "On nearest weekday". Every other
                // case returns the empty string.
                if (freqIndex == 0 && appt.RecurringSkipWeekend.Value == 1)
                {
                    temp = "Skips weekends";
                }
                if (freqIndex == 4 && appt.RecurringMoveToWeekday.Value == 1)
                {
                    temp = "On nearest weekday";
                }
            }
            return (temp);
        }
        /// <summary>
        /// This returns the date in a friendly format.
        /// </summary>
        public static string DateRangeFriendly(Appointment appt)
        {
            // Both ends are formatted with the portal culture string, fetched once for each date.
            return appt.RecurringStartDate.ToFriendlyString(MaxData.GetPortalCultureString()) + "-" +
                    appt.RecurringEndDate.ToFriendlyString(MaxData.GetPortalCultureString());
        }

        /// <summary>
        /// This returns the date in the short date format.
        /// </summary>
        public static string DateRange(Appointment appt)
        {
            // DateTime.Parse reads the text with the current thread culture and throws
            // FormatException on text it cannot parse. ToShortDateString also formats with that
            // culture.
            DateTime startDate = DateTime.Parse(appt.RecurringStartDate.DateValue);
            DateTime endDate = DateTime.Parse(appt.RecurringEndDate.DateValue);
            return startDate.ToShortDateString() + "-" + endDate.ToShortDateString();
        }
    }
}
