/*
 * Answers a request by checking whether the date in query value "s" is a non-working day for the
 * current user. Page_Load parses the date and passes it to NonWorkdayCheck as both start and end.
 * That method checks holidays first, unless the user's calendar ignores them, and then the user's
 * weekday work flags. A match writes a localized conflict message; a working day writes nothing.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Employee;
using Valraria.Administrator;
using Valraria.Data;
using System.Web.SessionState;

public partial class Content_Calendar_CalendarNonWorkdayCheck : System.Web.UI.Page, IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Clearing first and ending at the end leaves only this check's text in the body. The
        // caller sees one of three results: a message, an empty body, or "No".
        Response.Clear();

        string strDate = Request["s"];

        try
        {
            // A null or unparsable value throws here, so the catch writes "No".
            DateTime dt = DateTime.Parse(strDate);

            string dayName = "";

            if (NonWorkdayCheck(dt, dt, ref dayName))
            {
                // A missing resource manager casts to null and then throws on GetString, which
                // also ends in "No".
                StrResourceMgr strResourceMgr = (StrResourceMgr)Session["StringResourceManager"];
				Response.Write(String.Format(strResourceMgr.GetString(-1, "MSG_APPT_CONFLICT_HOLIDAY"), dayName + ", " + dt.ToShortDateString()));
            }
        }
        catch
        {
            Response.Write("No");
        }

        Response.End();
    }

    private bool NonWorkdayCheck(DateTime dtStart, DateTime dtUntil, ref string dayName)
    {
        ValrariaDataAccess MxDataAccess = new ValrariaDataAccess(this);
        User CurrentUser = MxDataAccess.CurrentUser;

        // When IgnoreHolidays is nonzero, only the weekday flags below decide.
        if (CurrentUser.Calendar.IgnoreHolidays.Value == 0)
        {
            OptionList holidays = MxDataAccess.AppointmentAccess.GetHolidays(MaxData.ParseDateTimeToMxDate(dtStart), MaxData.ParseDateTimeToMxDate(dtUntil));

            if (holidays.Count > 0)
            {
                foreach (Option opt in holidays)
                {
                    DateTime holiday = DateTime.Parse(opt.FieldValue);
                    // Day and month must match. A stored year of 9999 matches that day in any
                    // year; any other year must equal the checked year.
                    if (holiday.Day == dtStart.Day && holiday.Month == dtStart.Month)
                    {
                        if (holiday.Year == 9999 || holiday.Year == dtStart.Year)
                        {
                            dayName = opt.DisplayValue;
                            return true;
                        }
                    }
                }
            }
        }

        // The enum name, such as "Saturday", becomes the day name for a weekday that is not
        // worked.
        DayOfWeek day = dtStart.DayOfWeek;
        dayName = day.ToString();
        if (!CurrentUser.Calendar.WorkMonday.Value && day == DayOfWeek.Monday)
        {
            return true;
        }

        if (!CurrentUser.Calendar.WorkTuesday.Value && day == DayOfWeek.Tuesday)
        {
            return true;
        }

        if (!CurrentUser.Calendar.WorkWednesday.Value && day == DayOfWeek.Wednesday)
        {
            return true;
        }

        if (!CurrentUser.Calendar.WorkThursday.Value && day == DayOfWeek.Thursday)
        {
            return true;
        }

        if (!CurrentUser.Calendar.WorkFriday.Value && day == DayOfWeek.Friday)
        {
            return true;
        }

        if (!CurrentUser.Calendar.WorkSaturday.Value && day == DayOfWeek.Saturday)
        {
            return true;
        }

        if (!CurrentUser.Calendar.WorkSunday.Value && day == DayOfWeek.Sunday)
        {
            return true;
        }

        return false;
    }
}
