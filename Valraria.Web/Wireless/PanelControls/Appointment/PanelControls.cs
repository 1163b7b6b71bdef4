/*
 * Binds the child controls of an appointment mobile panel to typed public fields, then fills their
 * lists with default choices. The constructor must run first, because PrefillLists uses those
 * fields. Prefilling builds its display text from the resource manager and preselects today's
 * date. It computes a start and end time from the current clock, rounded to the timeSpan step. It
 * then loads locations, resources and priorities through the data access objects. A control id
 * absent from the panel leaves its field null, and PrefillLists would then fail on that list.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using System.Web.UI.MobileControls;
using System.Collections.Generic;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Wireless;
using Valraria.Wireless.Comparers;
using MaxData = Valraria.Wireless.MaxData;

namespace Valraria.Wireless.PanelControls.Appointment
{
    public class PanelControls
    {
        private const string HEADER_CTRL_ID = "header";
        private const string ERR_MSG_CTRL_ID = "errorMessage";
        private const string DATE_MONTH_CTRL_ID = "dateMonth";
        private const string DATE_DAY_CTRL_ID = "dateDay";
        private const string DATE_YEAR_CTRL_ID = "dateYear";
        private const string FROM_HR_CTRL_ID = "fromHour";
        private const string FROM_MIN_CTRL_ID = "fromMinute";
        private const string FROM_AMPM_CTRL_ID = "fromAmPm";
        private const string UNTIL_HR_CTRL_ID = "untilHour";
        private const string UNTIL_MIN_CTRL_ID = "untilMinute";
        private const string UNTIL_AMPM_CTRL_ID = "untilAmPm";
        private const string LOCATION_CTRL_ID = "location";
        private const string RESOURCES_CTRL_ID = "resources";
        private const string EMAILREMINDER_CTRL_ID = "emailReminder";
        private const string EMAILREMINDERVALUE_CTRL_ID = "emailReminderValue";
        private const string EMAILREMINDERUNIT_CTRL_ID = "emailReminderUnit";
        private const string ACITIVITY_CTRL_ID = "activity";
        private const string NOTE_CTRL_ID = "note";
        private const string PRIORITY_CTRL_ID = "priority";
        private const string COMPLETION_CTRL_ID = "completion";
        private const string PRIVATE_CTRL_ID = "private";
        private const string PARENTLINK_CTRL_ID = "parentLink";
        private const string CONTACTS_CTRL_ID = "contacts";
        private const string OPPCONTACT_CTRL_ID = "oppContact";
        private const string OPPLABEL_CTRL_ID = "oppLabel";
        private const string OPPPARENT_CTRL_ID = "oppParent";
        private const string OPPOBJECTIVELABEL_CTRL_ID = "oppObjectiveLabel";
        private const string OPPOBJECTIVE_CTRL_ID = "oppObjective";
        private const string CSCASECONTACT_CTRL_ID = "csCaseContact";
        private const string CSCASELABEL_CTRL_ID = "csCaseLabel";
        private const string CSCASEPARENT_CTRL_ID = "csCaseParent";
        private const string CSCASESUBJECTLABEL_CTRL_ID = "csCaseSubjectLabel";
        private const string CSCASESUBJECT_CTRL_ID = "csCaseSubject";
        private const string CSCASEDEADLINELABEL_CTRL_ID = "csCaseDeadlineLabel";
        private const string CSCASEDEADLINE_CTRL_ID = "csCaseDeadline";
        private const string PARENT_CTRL_ID = "personal";
        private const string WARNING_CTRL_ID = "warningLabel";
        private const string OK_CTRL_ID = "okBtn";
        private const string CANCEL_CTRL_ID = "cancelBtn";
        /// <summary>
        /// Kept only so PrefillLists can pass it to MaxData.ReadOptionList.
        /// </summary>
        private MobilePage page;

        public Label Header;
        public Label ErrorMessage;
        public SelectionList DateMonth;
        public SelectionList DateDay;
        public SelectionList DateYear;
        public SelectionList FromHour;
        public SelectionList FromMinute;
        public SelectionList FromAmPm;
        public SelectionList UntilHour;
        public SelectionList UntilMinute;
        public SelectionList UntilAmPm;
        public SelectionList Location;
        public SelectionList Resources;
        public SelectionList EmailReminder;
        public TextBox EmailReminderValue;
        public SelectionList EmailReminderUnit;
        public MiveNex.MultiLineInput Activity;
        public MiveNex.MultiLineInput Note;
        public SelectionList Priority;
        public SelectionList Completion;
        public SelectionList Private;
        public SelectionList ParentLink;
        public List ContactsList;
        public Label OppContact;
        public Label OppLabel;
        public Label OppParent;
        public Label OppObjectiveLabel;
        public Label OppObjective;
        public Label CSCaseContact;
        public Label CSCaseLabel;
        public Label CSCaseParent;
        public Label CSCaseSubjectLabel;
        public Label CSCaseSubject;
        public Label CSCaseDeadlineLabel;
        public Label CSCaseDeadline;
        public Label ParentLabel;
        public Label WarningLabel;
        public Command Ok;
        public Command Cancel;

        /// <summary>
        /// Each lookup searches panel.Content by id. A missing id yields null, and a control of
        /// another type throws InvalidCastException at the cast.
        /// </summary>
        public PanelControls(Panel panel)
        {
            page = panel.MobilePage;
            Header = (Label)panel.Content.FindControl(HEADER_CTRL_ID);
            ErrorMessage = (Label)panel.Content.FindControl(ERR_MSG_CTRL_ID);
            DateMonth = (SelectionList)panel.Content.FindControl(DATE_MONTH_CTRL_ID);
            DateDay = (SelectionList)panel.Content.FindControl(DATE_DAY_CTRL_ID);
            DateYear = (SelectionList)panel.Content.FindControl(DATE_YEAR_CTRL_ID);
            FromHour = (SelectionList)panel.Content.FindControl(FROM_HR_CTRL_ID);
            FromMinute = (SelectionList)panel.Content.FindControl(FROM_MIN_CTRL_ID);
            FromAmPm = (SelectionList)panel.Content.FindControl(FROM_AMPM_CTRL_ID);
            UntilHour = (SelectionList)panel.Content.FindControl(UNTIL_HR_CTRL_ID);
            UntilMinute = (SelectionList)panel.Content.FindControl(UNTIL_MIN_CTRL_ID);
            UntilAmPm = (SelectionList)panel.Content.FindControl(UNTIL_AMPM_CTRL_ID);
            Location = (SelectionList)panel.Content.FindControl(LOCATION_CTRL_ID);
            Resources = (SelectionList)panel.Content.FindControl(RESOURCES_CTRL_ID);
            EmailReminder = (SelectionList)panel.Content.FindControl(EMAILREMINDER_CTRL_ID);
            EmailReminderValue = (TextBox)panel.Content.FindControl(EMAILREMINDERVALUE_CTRL_ID);
            EmailReminderUnit = (SelectionList)panel.Content.FindControl(EMAILREMINDERUNIT_CTRL_ID);
            Activity = (MiveNex.MultiLineInput)panel.Content.FindControl(ACITIVITY_CTRL_ID);
            Note = (MiveNex.MultiLineInput)panel.Content.FindControl(NOTE_CTRL_ID);
            Priority = (SelectionList)panel.Content.FindControl(PRIORITY_CTRL_ID);
            Completion = (SelectionList)panel.Content.FindControl(COMPLETION_CTRL_ID);
            Private = (SelectionList)panel.Content.FindControl(PRIVATE_CTRL_ID);
            ParentLink = (SelectionList)panel.Content.FindControl(PARENTLINK_CTRL_ID);
            ContactsList = (List)panel.Content.FindControl(CONTACTS_CTRL_ID);
            OppContact = (Label)panel.Content.FindControl(OPPCONTACT_CTRL_ID);
            OppLabel = (Label)panel.Content.FindControl(OPPLABEL_CTRL_ID);
            OppParent = (Label)panel.Content.FindControl(OPPPARENT_CTRL_ID);
            OppObjectiveLabel = (Label)panel.Content.FindControl(OPPOBJECTIVELABEL_CTRL_ID);
            OppObjective = (Label)panel.Content.FindControl(OPPOBJECTIVE_CTRL_ID);
            CSCaseContact = (Label)panel.Content.FindControl(CSCASECONTACT_CTRL_ID);
            CSCaseLabel = (Label)panel.Content.FindControl(CSCASELABEL_CTRL_ID);
            CSCaseParent = (Label)panel.Content.FindControl(CSCASEPARENT_CTRL_ID);
            CSCaseSubjectLabel = (Label)panel.Content.FindControl(CSCASESUBJECTLABEL_CTRL_ID);
            CSCaseSubject = (Label)panel.Content.FindControl(CSCASESUBJECT_CTRL_ID);
            CSCaseDeadlineLabel = (Label)panel.Content.FindControl(CSCASEDEADLINELABEL_CTRL_ID);
            CSCaseDeadline = (Label)panel.Content.FindControl(CSCASEDEADLINE_CTRL_ID);
            ParentLabel = (Label)panel.Content.FindControl(PARENT_CTRL_ID);
            WarningLabel = (Label)panel.Content.FindControl(WARNING_CTRL_ID);
            Ok = (Command)panel.Content.FindControl(OK_CTRL_ID);
            Cancel = (Command)panel.Content.FindControl(CANCEL_CTRL_ID);
        }

        /// <summary>
        /// timeSpan is the minute step for the default times and must be positive; with zero the
        /// rounding loop never advances m.
        /// </summary>
        public void PrefillLists(AppointmentAccess apptAccess, OptionAccess optAccess, int timeSpan, StrResourceMgr strResourceMgr)
        {
            // Populate the month, day and year lists - using the current locale settings
            string[] abbreviatedMonthNames = Common.GetAbreviatedMonthNames();

            // Yes comes first and No second, so index 1 means No in the Completion and Private
            // lists.
            string[] yesNoItems = new string[] { strResourceMgr.GetString(-1, "GEN_TXT_YES"), strResourceMgr.GetString(-1, "GEN_TXT_NO") };
            string[] amPmItems = new string[] { strResourceMgr.GetString(-1, "GEN_TXT_AM"), strResourceMgr.GetString(-1, "GEN_TXT_PM") };
            string[] unitListDiaplayText = new string[] {strResourceMgr.GetString(-1, "GEN_CAL_MINUTE"),
                                    strResourceMgr.GetString(-1, "GEN_CAL_HOUR"),
                                    strResourceMgr.GetString(-1, "GEN_CAL_DAY"),
                                    strResourceMgr.GetString(-1, "GEN_CAL_WEEK")};
            // Paired by position with unitListDiaplayText: the display text becomes the item text
            // and this entry becomes its value.
            string[] unitListFieldValue = new string[] {strResourceMgr.GetString(-1, "GEN_CAL_MINUTE_COUNT"),
                                    strResourceMgr.GetString(-1, "GEN_CAL_HOUR_COUNT"),
                                    strResourceMgr.GetString(-1, "GEN_CAL_DAY_COUNT"),
                                    strResourceMgr.GetString(-1, "GEN_CAL_WEEK_COUNT")};
            DateTime date = DateTime.Now;

            // i advances only on non-empty names, so it equals the month number of the name being
            // added. In May, for example, i is 5 when May is added and index 4 is selected.
            int i = 1;//used to skip month names - abbreviatedMonthNames might contain empty string 
            foreach (string month in abbreviatedMonthNames)
            {
                if (0 < month.Length)
                {
                    DateMonth.Items.Add(month);
                    if (i == date.Month)
                    {
                        DateMonth.SelectedIndex = i - 1;
                    }
                    i++;
                }
            }

            // i is reused here as the position into unitListFieldValue.
            i = 0;
            // Prefill Email Reminder listboxe
            EmailReminder.Items.Add(strResourceMgr.GetString(-1, "GEN_APPT_EMAIL_REMINDER"));
            foreach (string item in unitListDiaplayText)
            {
                // Both arrays hold four entries, so i++ stays in range.
                MobileListItem lItem = new MobileListItem(item, unitListFieldValue[i++]);
                EmailReminderUnit.Items.Add(lItem);
            }
            // Caps the reminder amount at three characters.
            EmailReminderValue.MaxLength = 3;

            // Prefill Completion and Private listboxes
            foreach (string item in yesNoItems)
            {
                Completion.Items.Add(item);
                Private.Items.Add(item);
            }
            // Both lists default to No.
            Completion.SelectedIndex = 1;
            Private.SelectedIndex = 1;

            // Always 31 day items whatever the month; day d sits at index d - 1.
            for (int day = 1; day <= 31; day++)
            {
                DateDay.Items.Add(day.ToString());
                if (day == date.Day)
                {
                    DateDay.SelectedIndex = day - 1;
                }
            }

            // Items are two-digit offsets from 2000, running from 2000 to the current year,
            // which is preselected.
            for (int y = 0; y <= date.Year - 2000; y++)
            {
                // When the current year is 2000 + n, this adds n + 1 items and selects index n.
                DateYear.Items.Add(y.ToString(strResourceMgr.GetString(-1, "GEN_STR_FROMAT_00")));
                if (y == date.Year - 2000)
                {
                    DateYear.SelectedIndex = y;
                }
            }

            // set the StartTime and EndTime lists
            // compute the start time and end times based on current time
            int hourFrom24 = date.Hour;
            // Start time begins as the current clock time before rounding.
            int minuteFrom = date.Minute;

            // This variable is used to set the minutes of the 'From' field
            int rem_m = 0;

            // 0 for AM, 1 for PM
            int amPmFrom = date.Hour < 12 ? 0 : 1;
            // Converts 12..23 to 0..11 so hourFrom24 is a 12-hour value from here on.
            if (amPmFrom == 1)
            {
                hourFrom24 -= 12;
            }
            int hourFrom = hourFrom24;
            // Midnight and noon (0 after conversion) are shown as hour 12.
            if (hourFrom == 0)
            {
                hourFrom = 12;
            }

            // Round the minutes up to the next multiple of timeSpan,
            // moving on to the next hour when past the last one
            for (int m = 0; m < 60; m += timeSpan)
            {
                if (minuteFrom > m && minuteFrom <= m + timeSpan)
                {
                    rem_m = m + timeSpan;
                    break;
                }
                else if (minuteFrom > 60 - timeSpan)
                {
                    // hourFrom24 is 0..11 at this point because of the conversion above.
                    if (hourFrom24 < 12)
                    {
                        hourFrom = hourFrom24 + 1;
                        if (hourFrom == 12)
                        {
                            // Math.Abs(x - 1) toggles 0 and 1, switching AM and PM when the start
                            // rolls onto 12.
                            amPmFrom = Math.Abs(amPmFrom - 1);
                        }
                        break;
                    }
                    hourFrom = 1;
                    break;
                }
            }

            // Set the hour, minutes and AM/PM of the 'To' field
            int hourTo = hourFrom;
            // The end time is one timeSpan after the start. Example: a start of 3:45 with timeSpan
            // 15 gives 60, which rolls to 4:00, and hour 12 wraps to 1.
            int rem_to_m = rem_m + timeSpan;
            int amPmTo = amPmFrom;
            if (rem_to_m == 60)
            {
                hourTo = hourFrom + 1;
                if (hourTo > 12)
                {
                    hourTo = 1;
                }
                rem_to_m = 0;
            }
            // An end landing on 12:00 crosses noon or midnight: 11:45 AM plus 15 gives 12:00 PM.
            if (hourTo == 12 && rem_to_m == 0)
            {
                amPmTo = Math.Abs(amPmTo - 1);
            }

            // Hour items run 1..12, so hour h is at index h - 1 in both lists.
            for (int hour = 1; hour <= 12; hour++)
            {
                FromHour.Items.Add(hour.ToString(strResourceMgr.GetString(-1, "GEN_STR_FROMAT_00")));
                if (hour == hourFrom)
                {
                    FromHour.SelectedIndex = hour - 1;
                }

                UntilHour.Items.Add(hour.ToString(strResourceMgr.GetString(-1, "GEN_STR_FROMAT_00")));
                if (hour == hourTo)
                {
                    UntilHour.SelectedIndex = hour - 1;
                }
            }

            // Populate the start minute and end minute lists - using the current locale settings
            for (int minute = 0; minute <= 59; minute++)
            {
                FromMinute.Items.Add(minute.ToString(strResourceMgr.GetString(-1, "GEN_STR_FROMAT_00")));
                if (minute == rem_m)
                {
                    FromMinute.SelectedIndex = minute;
                }

                UntilMinute.Items.Add(minute.ToString(strResourceMgr.GetString(-1, "GEN_STR_FROMAT_00")));
                if (minute == rem_to_m)
                {
                    UntilMinute.SelectedIndex = minute;
                }
            }

            // One counter serves both lists. FromAmPm compares before the increment and UntilAmPm
            // compares with the post-increment, so both test the same index for each item.
            int amPmIndex = 0;
            foreach (string item in amPmItems)
            {
                FromAmPm.Items.Add(item);
                if (amPmFrom == amPmIndex)
                {
                    FromAmPm.SelectedIndex = amPmFrom;
                }
                UntilAmPm.Items.Add(item);
                if (amPmTo == amPmIndex++)
                {
                    UntilAmPm.SelectedIndex = amPmTo;
                }
            }

            // populate the Location list
            AppMemberList locationList = new AppMemberList();
            // The list built on the line above is replaced by this call's result.
            locationList = apptAccess.GetAllLocations();
            ArrayList al = new ArrayList(locationList);
            // Sorting first means office entries keep their sorted order among themselves.
            // inserted_items advances after each one, so each new office entry goes after the
            // earlier ones. For example, sorted A, Head Office, B, Office 2 ends as Head Office,
            // Office 2, A, B.
            al.Sort(new LocationComparer());
            int inserted_items = 0;
            foreach (AppMember location in al)
            {
                MobileListItem locationItem = new MobileListItem(location.DisplayName, location.Key);
                // ToUpper makes the match case-insensitive for "office" in any casing.
                if (location.DisplayName.ToUpper().Contains("OFFICE"))
                {
                    //insert office related items at the beginning of list
                    Location.Items.Insert(inserted_items, locationItem);
                    ++inserted_items;
                }
                else
                {
                    Location.Items.Add(locationItem);
                }
            }
            // Added after the loop so the empty choice sits above the office entries at index 0,
            // with an empty key as its value.
            Location.Items.Insert(0, new MobileListItem("", ""));

            // populate the Resource list
            AppMemberList resouceList = new AppMemberList();
            resouceList = apptAccess.GetAllResources();
            ArrayList al2 = new ArrayList(resouceList);
            // Resources are sorted with ResourceComparer and, unlike locations, get no blank first
            // entry or reordering.
            al2.Sort(new ResourceComparer());
            foreach (AppMember resource in al2)
            {
                 MobileListItem li = new MobileListItem(resource.DisplayName, resource.Key);
                Resources.Items.Add(li);
            }
            // populate the Priority list
            Priority.DataSource = MaxData.ReadOptionList(page, optAccess,
                new Valraria.Data.Appointment().Priority);
            // Item values come from FieldValue and item text from DisplayValue; DataBind then
            // creates the items.
            Priority.DataValueField = "FieldValue";
            Priority.DataTextField = "DisplayValue";
            Priority.DataBind();
        }
    }
}
