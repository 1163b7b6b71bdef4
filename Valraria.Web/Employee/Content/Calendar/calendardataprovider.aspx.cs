/*
 * Answers the calendar page's background requests. Page_Load returns early unless the request
 * carries a "command" parameter. Otherwise it creates the data access object and loads the
 * per-user CalendarSession, and ProcessCommand calls the one handler named by the command.
 * Handlers read further request parameters, read or change calendarSession, the user's calendar
 * preferences and Session entries, and store the reply, built with jsonObject and jsonArray, in
 * the Result field. ProcessCommand then clears the buffered output and writes Result. Appointment
 * reads and changes go through AppointmentReader, while this page handles tasks, holidays, legend
 * state and conflict checks itself. AppMemberClone keeps one legend member's earlier check state
 * so that the next dropdown selection can restore it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Employee.Comparers;
using Valraria.Employee.Content.CalendarContent;
using DateRange = Valraria.Employee.Content.CalendarContent.DateRange;
using Valraria.Employee.SharedSources;
using Valraria.Portal.Shared;
using Valraria.Web;
using Task=Valraria.Data.Task;

public partial class Content_Calendar_CalendarDataProvider : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    #region global variables

    private const string DATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
    /// <summary>
    /// Created in Page_Load only when a command is present, so every handler can assume it is set.
    /// </summary>
    private ValrariaDataAccess mda;
    /// <summary>
    /// Per-user calendar state: current calendar key and user ID, view, date, the three legend
    /// member lists and the previous dropdown member. Page_Load loads it, and handlers read and
    /// assign it directly.
    /// </summary>
    private CalendarSession calendarSession;
    /// <summary>
    /// Localized string lookup taken from the session; only the legend command uses it.
    /// </summary>
    private StrResourceMgr m_strRes;
    /// <summary>
    /// Set only by CALENDARPRINTDATA and passed to every AppointmentReader this page creates.
    /// </summary>
    private bool PrintMode = false;
    /// <summary>
    /// Reply text. It stays as this placeholder when the command is unknown or a handler returns
    /// without assigning it.
    /// </summary>
    string Result = "<html></html>";

    #endregion global variables

    #region initialization

    protected void Page_Load(object sender, EventArgs e)
    {
        // Replies depend on per-session state that the handlers also change, so they are marked
        // non-cacheable first.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        string command = Request["command"];

        // Without a command no handler runs and this class writes nothing.
        if (command == null)
        {
            return;
        }

        mda = new ValrariaDataAccess(this);
        calendarSession = new CalendarSession();
        m_strRes = (StrResourceMgr) Session["StringResourceManager"];
        // Loading the session needs the data access object, so mda must be built first.
        calendarSession.Load(this, mda);

        ProcessCommand();
    }

    /// <summary>
    /// Commands are upper-cased before matching, so the client may send any casing. PrintMode must
    /// be set before ProcessCalendarData because AppointmentReader receives it when it is
    /// constructed.
    /// </summary>
    private void ProcessCommand()
    {
        string command = Request["command"];
        command = command.ToUpperInvariant();

        switch (command)
        {
            case "CALENDARCONFIG":
                ProcessConfig();
                break;
            case "CALENDARCONFIGSET":
                ProcessConfigSet();
                break;
            case "CALENDARPRINTDATA":
                PrintMode = true;
                ProcessCalendarData();
                break;
            case "CALENDARDATA":
                ProcessCalendarData();
                break;
            case "CALENDARTASKS":
                ProcessCalendarTasks();
                break;
            case "CALENDARLEGEND":
                ProcessCalendarLegend();
                break;
            case "CALENDARLEGENDCHANGE":
                ProcessCalendarLegendChange();
                break;
            case "CALENDARRESCHEDULE":
                ProcessCalendarReschedule();
                break;
            case "CALENDARDELETE":
                ProcessCalendarDelete();
                break;
            case "CALENDARCOMPLETE":
                ProcessCalendarComplete();
                break;
            case "CALENDARCARRYFORWARD":
                ProcessCalendarCarryForward();
                break;
            case "CALENDARCONFLICTCHECK":
                ProcessConflictCheck();
                break;
        }

        // Clearing discards anything buffered earlier in the request, so Result is the text this
        // class writes.
        Response.Clear();
        Response.Write(Result);
    }

    #endregion initialization

    #region process commands

    /// <summary>
    /// Turns a count of half-hour slots into an hour:minute string. p=0 gives "00:00" and p=1 gives
    /// "00:30". p=3 gives "1:30" because 3/2.0 differs from the integer 3/2=1, and p=18 gives
    /// "9:00". Hours of one or more are not zero-padded.
    /// </summary>
    private String GetHourMinuteString(int p)
    {
        if (p == 0)
        {
            return "00:00";
        }
        else if (p == 1)
        {
            return "00:30";
        }
        else if ((float)p/2 != p/2)
            return (p/2) + ":30";
        else
            return (p/2) + ":00";
    }
    /// <summary>
    /// Builds the client's configuration object: current view, date and calendar, the calendar
    /// preferences, localized day and month names, date and time patterns, and whether the open
    /// calendar may be modified.
    /// </summary>
    private void ProcessConfig()
    {
        User currentUser = mda.CurrentUser;
        bool isFullAccess = true;

        // Need additional check to see if user has write priviledge to modify the calendar record
        if (ObjectType.GetObjectType(calendarSession.CurrentCalendarKey) == ObjectType.User)
        {
            // When another user's calendar is open, currentUser becomes that owner, so every
            // preference below is the owner's. Access is full only if the owner appears in
            // CalendarAppMemberModifyList. For one's own calendar, or a calendar key that is not a
            // user, the logged-in user's preferences and full access apply.
            if (calendarSession.CurrentCalendarKey != currentUser.Key)
            {
                currentUser = MaxData.GetUserByKey(mda.UserAccess, calendarSession.CurrentCalendarKey, false);
                UserList CalendarAppMemberModifyList = calendarSession.CalendarAppMemberModifyList;
                isFullAccess = false;
                foreach (User user in CalendarAppMemberModifyList)
                {
                    if (currentUser.Key == user.Key)
                    {
                        isFullAccess = true;
                        break;
                    }
                }
            }
        }

        jsonObject config = new jsonObject();
        config.AddAttribute(new jsonAttribute("currentView", calendarSession.CurrentView));
        config.AddAttribute(new jsonAttribute("currentDate", MaxData.ParseDateTimeToMxDateTime(calendarSession.CurrentDate)));
        config.AddAttribute(new jsonAttribute("currentCalendarKey", calendarSession.CurrentCalendarKey));
        config.AddAttribute(new jsonAttribute("Time_Interval", currentUser.Calendar.IntervalMinutes.Value));
        config.AddAttribute(new jsonAttribute("First_Day_Of_View", currentUser.Calendar.StartOfWeekDay.Value));
        config.AddAttribute(new jsonAttribute("FirstWeekOfYear", currentUser.Calendar.FirstWeekOfYear.Value));
        config.AddAttribute(new jsonAttribute("ignoreConflict", currentUser.Calendar.IgnoreConflictChecking.Value));
        config.AddAttribute(new jsonAttribute("currentDateFormat", (currentUser.Calendar.UseShortDateFormat.Value? 1:0)));
        // Sent as the lowercase text "true" or "false", not as a boolean as in
        // ProcessCalendarLegendChange.
        config.AddAttribute(new jsonAttribute("isFullAccess", isFullAccess.ToString().ToLowerInvariant()));
        config.AddAttribute(new jsonAttribute("suppressFollowUp", currentUser.Calendar.SuppressFollowUp.Value));

        TimeZoneHelper userTimeZoneHelper =
            TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");
        // "Today" is computed in the logged-in user's time zone, not the server's.
        DateTime localToday = userTimeZoneHelper.ConvertServerTimeToUserTime(DateTime.Now);
        config.AddAttribute(new jsonAttribute("localToday", MaxData.ParseDateTimeToMxDateTime(localToday)));
        // A short time pattern without the "t" AM/PM specifier is taken to mean 24-hour display.
        config.AddAttribute("show24Hours", CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern.IndexOf("t") == -1);

        jsonObject workDays = new jsonObject("Work_Days");
        workDays.AddAttribute(new jsonAttribute("Show_Non_Work_Days", currentUser.Calendar.ShowNonWorkDays.Value));
        // The ternary followed by == 1 yields the same boolean as the preference value itself.
        workDays.AddAttribute(new jsonAttribute("Sunday", (currentUser.Calendar.WorkSunday.Value ? 1 : 0) == 1));
        workDays.AddAttribute(new jsonAttribute("Monday", (currentUser.Calendar.WorkMonday.Value ? 1 : 0) == 1));
        workDays.AddAttribute(new jsonAttribute("Tuesday", (currentUser.Calendar.WorkTuesday.Value ? 1 : 0) == 1));
        workDays.AddAttribute(new jsonAttribute("Wednesday", (currentUser.Calendar.WorkWednesday.Value ? 1 : 0) == 1));
        workDays.AddAttribute(new jsonAttribute("Thursday", (currentUser.Calendar.WorkThursday.Value ? 1 : 0) == 1));
        workDays.AddAttribute(new jsonAttribute("Friday", (currentUser.Calendar.WorkFriday.Value ? 1 : 0) == 1));
        workDays.AddAttribute(new jsonAttribute("Saturday", (currentUser.Calendar.WorkSaturday.Value ? 1 : 0) == 1));
        config.AddAttribute(workDays);

        jsonObject dayNames = new jsonObject("weekdayNames");
        // .NET DayNames is Sunday-first, so index 0 is Sunday and index 6 is Saturday.
        dayNames.AddAttribute(new jsonAttribute("sunday", CultureInfo.CurrentCulture.DateTimeFormat.DayNames[0]));
        dayNames.AddAttribute(new jsonAttribute("monday", CultureInfo.CurrentCulture.DateTimeFormat.DayNames[1]));
        dayNames.AddAttribute(new jsonAttribute("tuesday", CultureInfo.CurrentCulture.DateTimeFormat.DayNames[2]));
        dayNames.AddAttribute(new jsonAttribute("wednesday", CultureInfo.CurrentCulture.DateTimeFormat.DayNames[3]));
        dayNames.AddAttribute(new jsonAttribute("thursday", CultureInfo.CurrentCulture.DateTimeFormat.DayNames[4]));
        dayNames.AddAttribute(new jsonAttribute("friday", CultureInfo.CurrentCulture.DateTimeFormat.DayNames[5]));
        dayNames.AddAttribute(new jsonAttribute("saturday", CultureInfo.CurrentCulture.DateTimeFormat.DayNames[6]));
        config.AddAttribute(dayNames);

        string monthNamesFull = "";
        string monthNamesShort = "";
        string tmp;
        // Builds comma-separated quoted lists for the two arrays. .NET MonthNames has thirteen
        // entries, and the last is empty for twelve-month calendars, so both arrays end with an
        // empty string. A short name is the first three characters, or the whole name if it is
        // shorter.
        foreach (string monthName in CultureInfo.CurrentCulture.DateTimeFormat.MonthNames)
        {
            monthNamesFull += String.Format("\"{0}\",", monthName);

            tmp = monthName;
            if (monthName.Length > 3)
            {
                tmp = monthName.Substring(0, 3);
            }

            monthNamesShort += String.Format("\"{0}\",", tmp);
        }
        // Removes the trailing comma the loop leaves after the last name.
        monthNamesFull = monthNamesFull.Substring(0, monthNamesFull.Length-1);
        monthNamesShort = monthNamesShort.Substring(0, monthNamesShort.Length - 1);

        config.AddArrayAttribute("monthNamesFull", monthNamesFull);
        config.AddArrayAttribute("monthNamesShort", monthNamesShort);

        jsonObject workingHours = new jsonObject("Working_Hours");
        // Working hours are stored as half-hour slot counts, so 17 becomes "8:30".
        workingHours.AddAttribute("Start", GetHourMinuteString(currentUser.Calendar.WorkingHoursFrom.Value));
        workingHours.AddAttribute("End", GetHourMinuteString(currentUser.Calendar.WorkingHoursTo.Value));
        config.AddAttribute(workingHours);

        config.AddAttribute(new jsonAttribute("dateLongFormat", CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern));
        config.AddAttribute(new jsonAttribute("dateShortFormat", CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern));
        config.AddAttribute(new jsonAttribute("timeLongFormat", CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern));
        config.AddAttribute(new jsonAttribute("timeShortFormat", CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern));

        Result = config.ToString();
    }

    /// <summary>
    /// Sets one calendarSession preference, named by Parameter1, to Parameter2. Result keeps its
    /// default. Parameter1 must be present, and names not listed below are ignored.
    /// </summary>
    private void ProcessConfigSet()
    {
        string parameter1 = Request["Parameter1"];
        string parameter2 = Request["Parameter2"];

        // switch because we may expand this method to set more user preferences in the future
        switch (parameter1.ToUpperInvariant())
        {
            case "CURRENTCALENDAR":
                calendarSession.CurrentCalendarKey = parameter2;
                // The key and the user ID are kept together because BuildLegendElement compares
                // member ids with CurrentCalendarUserID.
                calendarSession.CurrentCalendarUserID = MaxData.GetUserIDByKey(this, mda.UserAccess, parameter2);
                break;
            case "CURRENTVIEW":
                calendarSession.CurrentView = parameter2;
                break;
            case "CURRENTDATE":
                // Parsed with the current culture; text that cannot be parsed throws
                // FormatException.
                DateTime dateTime = DateTime.Parse(parameter2);
                calendarSession.CurrentDate = dateTime;
                break;
        }
    }

    /// <summary>
    /// Routes calendar data by the "type" parameter. A missing or unrecognized type leaves Result
    /// at its default.
    /// </summary>
    private void ProcessCalendarData()
    {
        jsonArray days = new jsonArray();

        string type = Request["type"];
        if (type == null)
        {
            return;
        }

        switch (type.ToUpperInvariant())
        {
            case "APPOINTMENT":
                ProcessAppointments();
                break;
            case "HOLIDAY":
                ProcessCalendarHolidays();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Applies a legend checkbox change or a user-dropdown selection, then replies. "checked" goes
    /// through Convert.ToBoolean, so an absent value counts as false. A missing id skips the change
    /// but still returns "ok".
    /// </summary>
    private void ProcessCalendarLegendChange()
    {
        string id = Request["id"];
        jsonObject result = new jsonObject();

        if (id != null)
        {
            var stateOn = Convert.ToBoolean(Request["checked"]);
            var viaDropdown = Request["dropdownflag"];
            // Only the presence of dropdownflag matters; its value is never read.
            bool viaDropdownFlag = viaDropdown != null;

            OnLegendChange(id, stateOn, viaDropdownFlag);

            if (viaDropdownFlag)
            {
                // The dropdown sends a user ID. It is converted to a key so the reply can say
                // whether that user's calendar may be modified.
                var userkey = MaxData.GetUserKeyByID(this, mda.UserAccess, id);
                UserList CalendarAppMemberModifyList = calendarSession.CalendarAppMemberModifyList;
                bool isFullAccess = false;
                foreach (User user in CalendarAppMemberModifyList)
                {
                    if (user.Key == userkey)
                    {
                        isFullAccess = true;
                        break;
                    }
                }
                result.AddAttribute(new jsonAttribute("isFullAccess", isFullAccess));
            }
        }

        result.AddAttribute(new jsonAttribute("ok", "true"));
        Result = result.ToString();
    }

    /// <summary>
    /// Returns the current calendar key, the user's own key, localized labels and one member array
    /// each for users, locations and resources.
    /// </summary>
    private void ProcessCalendarLegend()
    {
        jsonObject legend = new jsonObject();

        legend.AddAttribute(new jsonAttribute("currentCalendarKey", calendarSession.CurrentCalendarKey));
        legend.AddAttribute(new jsonAttribute("myKey", mda.CurrentUser.Key));

        jsonObject labels = new jsonObject("labels");
        labels.AddAttribute(new jsonAttribute("showMyCalendar",
            m_strRes.GetString(StringBank.AppType.WebAdmin, "GEN_CAL_SHOWMYCAL")));
        // The "users" label is the GEN_CAL_USER_LABEL string plus a colon; "userLabel" below is
        // the same string without one.
        labels.AddAttribute(new jsonAttribute("users",
            m_strRes.GetString(StringBank.AppType.WebAdmin, "GEN_CAL_USER_LABEL") + ":"));
        labels.AddAttribute(new jsonAttribute("checkAll",
            m_strRes.GetString(StringBank.AppType.WebAdmin, "GEN_CAL_CHECK_ALL")));
        labels.AddAttribute(new jsonAttribute("uncheckAll",
            m_strRes.GetString(StringBank.AppType.WebAdmin, "GEN_CAL_UNCHECK_ALL")));
        labels.AddAttribute(new jsonAttribute("editList",
            m_strRes.GetString(StringBank.AppType.WebAdmin, "GEN_CAL_EDIT_LIST")));
        labels.AddAttribute(new jsonAttribute("usersLegend",
            m_strRes.GetString(StringBank.AppType.WebAdmin, "GEN_CAL_USERS")));
        labels.AddAttribute(new jsonAttribute("locresLegend",
            m_strRes.GetString(StringBank.AppType.WebAdmin, "GEN_CAL_LOC_RES")));
        labels.AddAttribute("withLabel", m_strRes.GetString(StringBank.AppType.WebAdmin, "GEN_CAL_WITH"));
        labels.AddAttribute("userLabel", m_strRes.GetString(StringBank.AppType.WebAdmin, "GEN_CAL_USER_LABEL"));
        labels.AddAttribute("usersLabel", m_strRes.GetString(StringBank.AppType.WebAdmin, "GEN_CAL_USERS_LABEL"));
        labels.AddAttribute("resourceLabel", m_strRes.GetString(StringBank.AppType.WebAdmin, "GEN_CAL_RESOURCE_LABEL"));
        labels.AddAttribute("resourcesLabel", m_strRes.GetString(StringBank.AppType.WebAdmin, "GEN_CAL_RESOURCES_LABEL"));
        labels.AddAttribute("locationsLabel", m_strRes.GetString(StringBank.AppType.WebAdmin, "GEN_CAL_LOCATION_LABEL"));
        legend.AddAttribute(labels);

        BuildLegend(legend);

        Result = legend.ToString();
    }
    

    /// <summary>
    /// Updates and saves legend check states in the users, locations and resources lists. An empty
    /// id applies StateOn to every member. A dropdown selection first restores the previously
    /// selected member, then snapshots the newly selected member into
    /// calendarSession.PreviousAppMember before changing it. A legend click keeps that snapshot in
    /// step.
    /// </summary>
    private void OnLegendChange(string id, bool StateOn, bool viaDropdown)
    {
        AppMemberList users = calendarSession.Users;
        AppMemberList locations = calendarSession.Locations;
        AppMemberList resources = calendarSession.Resources;

        // Drops the stored calendar user read list from the session before any check state
        // changes.
        Session.Remove("CalendarSession_CalendarUserReadList");

        AppMemberList[] list = { users, locations, resources };
        bool checkAll = id.Length == 0;
        // A check-all from the legend also rewrites the saved snapshot, so the next dropdown
        // restore does not bring back the old state.
        bool persistStateCheckAll = checkAll && !viaDropdown;

        // Before a new dropdown choice takes effect, the member chosen last time gets back the
        // check state saved in its snapshot.
        if (viaDropdown && calendarSession.PreviousAppMember != null)
        {
            string clearId = calendarSession.PreviousAppMember.Id;
            foreach (AppMemberList aml in list)
            {
                foreach (AppMember am in aml)
                {
                    if (am.Id == clearId)
                    {
                        // Only members with a colour are in the legend, so only they are restored
                        // and saved. The break leaves only the inner list, so a member with the
                        // same id in another list is still restored.
                        if(am.ColorRef.Length != 0)
                        {
                            am.LegendCheck = calendarSession.PreviousAppMember.LegendCheck;
                            mda.AppointmentAccess.UpdateAppMember(am);
                            break;
                        }
                    }
                }
            }
        }

        if (persistStateCheckAll && calendarSession.PreviousAppMember != null)
        {
            calendarSession.PreviousAppMember.LegendCheck = StateOn ? 1 : 0;
        }

        foreach (AppMemberList aml in list)
        {
            foreach (AppMember am in aml)
            {
                if (am.Id == id || checkAll)
                {
                    if (viaDropdown)
                    {
                        // The snapshot is taken before LegendCheck is changed below, so it holds
                        // the state from before the selection. With an empty id and the dropdown
                        // flag, each member overwrites it in turn and the last one remains.
                        calendarSession.PreviousAppMember = new AppMemberClone(am);
                    }
                    else if (!checkAll)
                    {
                        // Ticking the snapshotted member in the legend updates the snapshot, so a
                        // later restore keeps the user's choice.
                        if (calendarSession.PreviousAppMember != null && calendarSession.PreviousAppMember.Id == id)
                        {
                            calendarSession.PreviousAppMember.LegendCheck = StateOn ? 1 : 0;
                        }
                        // A member ticked in the legend without a colour gets one. It then passes
                        // the colour checks in the dropdown paths and in BuildLegendElement.
                        if (am.ColorRef.Length == 0)
                        {
                            am.ColorRef = "FF0000";
                        }
                    }
                    am.LegendCheck = StateOn ? 1 : 0;

                    //only run update app member if its in the legend
                    if (!viaDropdown || am.ColorRef.Length != 0)
                    {
                        mda.AppointmentAccess.UpdateAppMember(am);
                    }

                    // For a single id only the first match is changed, searching users, then
                    // locations, then resources.
                    if (!checkAll)
                    {
                        return;
                    }
                }
            }
        }
    }

    private void BuildLegend(jsonObject legend)
    {
        AppMemberList users = calendarSession.Users;
        AppMemberList locations = calendarSession.Locations;
        AppMemberList resources = calendarSession.Resources;

        legend.AddAttribute(BuildLegendGroup(users, "users"));
        legend.AddAttribute(BuildLegendGroup(locations, "locations"));
        legend.AddAttribute(BuildLegendGroup(resources, "resources"));
    }

    /// <summary>
    /// Builds one legend array. isCurrentUserInUserList becomes false only when a member whose Id
    /// equals the current user's UserId has an empty ColorRef. In that case a fixed entry for the
    /// current user is added first and that member is skipped. If the current user is absent from
    /// the list, no extra entry is added.
    /// </summary>
    private jsonArray BuildLegendGroup(AppMemberList amList, string groupName)
    {
        jsonArray group = new jsonArray(groupName);

        bool isCurrentUserInUserList = true;
        string currentUserLabel = mda.CurrentUser.UserId.Value;
        foreach (AppMember am in amList)
        {
            if(am.Id == currentUserLabel)
            {
                isCurrentUserInUserList = true;                
                if (am.ColorRef != "")
                    break;
                isCurrentUserInUserList = false;
                break;
            }
        }

        string currentUserId = "";
        // Example: members "ann" with ColorRef "" and "bob" with "FF", and the current user is
        // "ann". The result is the fixed "ann" entry followed by bob's element.
        if (!isCurrentUserInUserList)
        {
            group.AddObject(BuildCurrentUserLegendElement());
            currentUserId = mda.CurrentUser.UserId.Value;
        }

        foreach (AppMember appMember in amList)
        {
            if (currentUserId != appMember.Id)
            {
                group.AddObject(BuildLegendElement(appMember));
            }
        }
        return group;
    }

    /// <summary>
    /// Fixed legend entry for the logged-in user: checked, marked as not in the legend, colour
    /// "#0000ff".
    /// </summary>
    private jsonObject BuildCurrentUserLegendElement()
    {
        jsonObject element = new jsonObject();
        element.AddAttribute(new jsonAttribute("id", mda.CurrentUser.UserId.Value));
        element.AddAttribute(new jsonAttribute("key", mda.CurrentUser.Key));
        // Backslashes are doubled so the name survives as JSON string text.
        element.AddAttribute(new jsonAttribute("text", mda.CurrentUser.DisplayName.Replace("\\", "\\\\")));
        element.AddAttribute(new jsonAttribute("color", "#0000ff"));
        element.AddAttribute(new jsonAttribute("checked", "true"));
        element.AddAttribute(new jsonAttribute("inlegend", "false"));

        return element;
    }

    /// <summary>
    /// Three cases. A member with a colour, or one matching the logged-in user or the current
    /// calendar's user, gets a colour derived from ColorRef, except the calendar owner without a
    /// colour. That owner gets a fixed unchecked entry. Every other member is marked as not in the
    /// legend, keeps its check state and gets a fixed colour.
    /// </summary>
    private jsonObject BuildLegendElement(AppMember appMember)
    {
        jsonObject element = new jsonObject();
        element.AddAttribute(new jsonAttribute("id", appMember.Id));
        element.AddAttribute(new jsonAttribute("key", appMember.Key));
        element.AddAttribute(new jsonAttribute("text", appMember.DisplayName.Replace("\\", "\\\\")));
        string color;

        // only for the color defined in the legend user is added
        if (appMember.ColorRef.ToString().CompareTo("") != 0 ||
            mda.CurrentUser.UserId.Value == appMember.Id || 
            calendarSession.CurrentCalendarUserID == appMember.Id)
        {
            // The current calendar's owner without a stored colour: the fixed value "FF0000"
            // becomes "#0000FF" after the byte-pair swap below.
            if (calendarSession.CurrentCalendarUserID == appMember.Id && appMember.ColorRef.CompareTo("") == 0)
            {
                element.AddAttribute(new jsonAttribute("inlegend", "false"));
                element.AddAttribute(new jsonAttribute("checked", "false")); // because of product coding (default to red color)
                color = "FF0000";
            }
            else
            {
                element.AddAttribute(new jsonAttribute("inlegend", "true"));
                element.AddAttribute(new jsonAttribute("checked", (appMember.LegendCheck == 1 ? "true" : "false")));

                color = appMember.ColorRef;
                // for css, we need to prepend #, also need reverse because of product coding
                color = color.PadLeft(6, '0');
            }
                // Swaps the first and third character pairs for both branches above. "0000FF"
                // becomes "FF0000", and "FF8000" becomes "0080FF".
                color = color.Substring(4, 2) + color.Substring(2, 2) + color.Substring(0, 2);
                element.AddAttribute(new jsonAttribute("color", "#" + color));
        }
        else
        {
            // Members outside the legend keep their check state and get "#FF0000", with no pair
            // swap.
            element.AddAttribute(new jsonAttribute("inlegend", "false"));
            element.AddAttribute(new jsonAttribute("checked", (appMember.LegendCheck == 1 ? "true" : "false")));
            color = "FF0000";
            element.AddAttribute(new jsonAttribute("color", "#" + color));
        }
        return element;
    }

    /// <summary>
    /// With a "key" parameter, returns that single task and first toggles its completion when
    /// "complete" is present and the task is modifiable. Otherwise it returns the open calendar
    /// owner's tasks for the day of calendarSession.CurrentDate.
    /// </summary>
    private void ProcessCalendarTasks()
    {
        jsonArray tasksArray = new jsonArray();

        string taskKey = Request["key"];
        if (taskKey != null)
        {
            TaskList tl = mda.TaskAccess.ReadList(
                                Search.KEY(taskKey),
                                MaxData.GetLimitForAppsAndTasks());

            // An unknown key yields an empty array.
            if(tl.Count > 0)
            {
                Task task = tl[0];
                if(Request["complete"] != null && task.IsModifiable)
                {
                    // Completed toggles between 0 and 1 and is saved before the task is
                    // serialized, so the reply shows the new state.
                    task.Completed.Value = (task.Completed.Value == 1) ? 0 : 1;
                    mda.TaskAccess.Update(task);
                }
                tasksArray.AddObject(TaskToJsonObject(task));
            }
            Result = tasksArray.ToString();
            return;
        }

        // A daily range built from the current date. The week-start preference is passed to
        // DateRange plus one, as text.
        DateRange range =
           new DateRange(
                "daily",
                Convert.ToString(mda.CurrentUser.Calendar.StartOfWeekDay.Value + 1));

        DateTime start = DateTime.Now;
        DateTime end = DateTime.Now;

        // CreateRange fills start and end and returns a search clause, which is combined with the
        // owner condition below.
        string existence = range.CreateRange(calendarSession.CurrentDate, ref start, ref end);

        //SetTaskCarryForward
        bool carryForward = mda.CurrentUser.Calendar.ForwardUnfinished.Value == 1;

        // A session value set by the carry-forward command overrides the user's ForwardUnfinished
        // preference.
        if (Session["CarryForward"] != null)
        {
            carryForward = Session["CarryForward"].ToString() == "1";
        }

        // Must be set before ReadList so that the read applies it.
        mda.TaskAccess.CarryForward = carryForward;

        TaskList tasks = mda.TaskAccess.ReadList(
            Search.AND(
                Search.EQ("Owner", calendarSession.CurrentCalendarKey),
                existence
            ),
            MaxData.GetLimitForAppsAndTasks()
        );

        // Copied into an ArrayList so it can be sorted with TaskComparer.
        ArrayList sortedTask = new ArrayList(tasks);
        sortedTask.Sort(new TaskComparer());

        // Completed tasks are listed only when the viewed date is today. Open tasks are always
        // listed.
        bool todayIsTheDay = TodayIsTheDay();
        foreach (Task task in sortedTask)
        {
            if(task.Completed.Value == 0 || todayIsTheDay)
            {
                tasksArray.AddObject(TaskToJsonObject(task));
            }
        }

        Result = tasksArray.ToString();
    }

    private jsonObject TaskToJsonObject(Task task)
    {
        jsonObject taskObj = new jsonObject();

        taskObj.AddAttribute(new jsonAttribute("key", task.Key));
        taskObj.AddAttribute(new jsonAttribute("readonly", (task.IsModifiable) ? "false" : "true"));
        taskObj.AddAttribute(new jsonAttribute("completed", (task.Completed.Value == 0) ? "false" : "true"));
        taskObj.AddAttribute(new jsonAttribute("icon", task.IconType.Value));
        taskObj.AddAttribute(new jsonAttribute("alarm", (task.Alarm.Value == 0) ? "false" : "true"));
        taskObj.AddAttribute(new jsonAttribute("datestring", task.DateTime.ToFriendlyString()));
        // The stored date text is parsed with the invariant culture, then converted to the
        // client's date format.
        taskObj.AddAttribute(new jsonAttribute("date", MaxData.ParseDateTimeToMxDateTime(DateTime.Parse(task.DateTime.Value, CultureInfo.InvariantCulture))));

        string allday = "false";
        if (task.Timeless.Value)
            allday = "true";

        taskObj.AddAttribute(new jsonAttribute("allday", allday));
        // Order matters: CRLF pairs are removed, backslashes are doubled, then the text is
        // HTML-encoded.
        taskObj.AddAttribute(new jsonAttribute("text", Server.HtmlEncode(task.Text.Value.Replace("\r\n", "").Replace("\\", "\\\\"))));

        return taskObj;
    }

    /// <summary>
    /// Returns the holidays inside the current week or month as {date, name} objects. When the user
    /// ignores holidays, it returns an empty array.
    /// </summary>
    private void ProcessCalendarHolidays()
    {
        jsonArray calendarHolidays = new jsonArray();

        if (mda.CurrentUser.Calendar.IgnoreHolidays.Value == 0)
        {
            DateTime start = default(DateTime);
            DateTime end = default(DateTime);

            // Any view other than "monthly", including daily, uses the weekly range.
            string view = (calendarSession.CurrentView != "monthly") ? "weekly" : "monthly";
            DateRange range =
                new DateRange(view, Convert.ToString(mda.CurrentUser.Calendar.StartOfWeekDay.Value + 1));

            range.CreateRange(calendarSession.CurrentDate, ref start, ref end);

            OptionList holidays = mda.AppointmentAccess.GetHolidays(MaxData.ParseDateTimeToMxDate(start), MaxData.ParseDateTimeToMxDate(end));
            foreach (Option holiday in holidays)
            {
                // Holiday dates are stored as invariant-culture text.
                DateTime holDate = DateTime.Parse(holiday.FieldValue, CultureInfo.InvariantCulture);

                // Year 9999 marks a holiday that repeats every year. It is placed in the range's
                // start year if that lands inside the range, otherwise in the end year. For a week
                // from 29 December to 4 January, a 1 January holiday falls outside the range in
                // the start year, so the end year is used.
                if (holDate.Year == 9999)
                {
                    if (DateInRange(new DateTime(start.Year, holDate.Month, holDate.Day), start, end))
                    {
                        holDate = new DateTime(start.Year, holDate.Month, holDate.Day);
                    }
                    else
                    {
                        holDate = new DateTime(end.Year, holDate.Month, holDate.Day);
                    }
                }

                // After the move, a date still outside the range is dropped.
                if (DateInRange(holDate, start, end))
                {
                    jsonObject holidayObj = HolidayToJsonObject(holDate, holiday.DisplayValue);
                    calendarHolidays.AddObject(holidayObj);
                }
            }
        }

        Result = calendarHolidays.ToString();
    }

    private jsonObject HolidayToJsonObject(DateTime holDate, string holidayName)
    {
        jsonObject holidayObj = new jsonObject();
        holidayObj.AddAttribute(new jsonAttribute("date", holDate.ToString("yyyy-MM-dd")));
        holidayObj.AddAttribute(new jsonAttribute("name", holidayName));
        return holidayObj;
    }

    /// <summary>
    /// Inclusive at both ends, so holidays on the first and last day of the range count.
    /// </summary>
    private bool DateInRange(DateTime dt, DateTime start, DateTime end)
    {
        if (dt.CompareTo(start) >= 0 && dt.CompareTo(end) <= 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Compares only the calendar date of CurrentDate with the server's DateTime.Today; time of day
    /// and the user's time zone play no part.
    /// </summary>
    private bool TodayIsTheDay()
    {
        DateTime current = calendarSession.CurrentDate;
        DateTime today = DateTime.Today;

        return (current.Day == today.Day && current.Month == today.Month && current.Year == today.Year);
    }

    /// <summary>
    /// An absent key reads the whole range. A key that is present, even if empty, reads a single
    /// appointment.
    /// </summary>
    private void ProcessAppointments()
    {
        string key = Request["key"];
        if (key == null)
        {
            ProcessAppointmentsInRange();
        }
        else
        {
            ProcessSingleAppointment(key);
        }
    }

    private void ProcessAppointmentsInRange()
    {
        AppointmentReader appmtRdr =
            new AppointmentReader(mda, calendarSession, this.Page, PrintMode);

        Result = appmtRdr.ReadList().ToString();
    }

    /// <summary>
    /// An empty key means the newly added appointment: its key comes from NewlyAddedEntryManager,
    /// and afterupdate is forced to true. Otherwise afterupdate is true whenever the parameter is
    /// present.
    /// </summary>
    private void ProcessSingleAppointment(string key)
    {
        bool afterupdate = !(Request["afterupdate"] == null);
        if (key == string.Empty)
        {
            key = new NewlyAddedEntryManager(this.Page).GrabKey(MxDataType.APPOINTMENT);
            afterupdate = true;
        }

        // If no new key can be taken, Result keeps its default.
        if (key != null)
        {
            AppointmentReader appmtRdr =
                new AppointmentReader(mda, calendarSession, this.Page, PrintMode);

            Result = appmtRdr.ReadSingle(key, afterupdate).ToString();
        }
    }

    /// <summary>
    /// Moves an appointment through AppointmentReader. newStartDate is required and is parsed with
    /// the current culture.
    /// </summary>
    private void ProcessCalendarReschedule()
    {
        string key = Request["key"];
        string forAllUsers = Request["forAllUsers"];
        string forAllRec = Request["forAllRec"];
        string strNewStartDate = Request["newStartDate"];
        DateTime newStartDate = DateTime.Parse(strNewStartDate);

        string strNewEndDate = Request["newEndDate"];
        // An absent or empty newEndDate is passed to Reschedule as DateTime.MinValue.
        DateTime newEndDate = DateTime.MinValue;
        if (strNewEndDate != null && strNewEndDate != "")
        {
            newEndDate = DateTime.Parse(strNewEndDate);
        }

        // forAllUsers and forAllRec must both be present. Only the text "true", in any casing,
        // counts as true.
        bool isForAllUsers = forAllUsers.ToLower() == "true";
        bool isForAllRec = forAllRec.ToLower() == "true";

        AppointmentReader appmtRdr =
            new AppointmentReader(mda, calendarSession, this.Page, PrintMode);

        Result = appmtRdr.Reschedule(key, newStartDate, newEndDate, isForAllUsers, isForAllRec).ToString();
    }

    /// <summary>
    /// Mode "SET" stores the client's choice in the session. Any other mode reports the session
    /// value, seeding it from the user's ForwardUnfinished preference the first time.
    /// </summary>
    private void ProcessCalendarCarryForward()
    {
        string mode = Request["mode"];

        if (mode.ToUpper() == "SET")
        {
            string value = Request["value"];
            bool val = Convert.ToBoolean(value);
            // Stored as the int 1 or 0. ProcessCalendarTasks and the branch below compare its
            // ToString() with "1".
            Session["CarryForward"] = val ? 1 : 0;

            jsonObject result = new jsonObject();
            result.AddAttribute("carryForward", val);

            Result = result.ToString();
        }
        else
        {
            bool val = mda.CurrentUser.Calendar.ForwardUnfinished.Value == 1;

            if (Session["CarryForward"] != null)
            {
                val = (Session["CarryForward"].ToString() == "1");
            }
            else
            {
                // Seeding the session makes the value read by later task requests match what this
                // reply reports.
                Session["CarryForward"] = mda.CurrentUser.Calendar.ForwardUnfinished.Value;
            }

            jsonObject result = new jsonObject();
            result.AddAttribute("carryForward", val);

            Result = result.ToString();
        }
    }

    /// <summary>
    /// Checks the stored appointment with this key against the proposed start and end. Returns an
    /// array of conflict groups, or an empty array when there is no conflict. An unknown key leaves
    /// Result at its default.
    /// </summary>
    private void ProcessConflictCheck()
    {
        jsonArray conflictList = new jsonArray();

        // The ListBox is only a bindable container. Data binding turns the appointment's users
        // into Key/DisplayName items, which PrepareCheckForAppointments takes.
        ListBox userKeySource = new ListBox();

        string key = Request["key"];
        string strStart = Request["start"];
        string strEnd = Request["end"];

        DateTime start = DateTime.Parse(strStart);
        DateTime end = DateTime.MinValue;
        // An empty end is passed on as DateTime.MinValue.
        if (strEnd != "")
        {
            end = DateTime.Parse(strEnd);
        }

        AppointmentList appointments = mda.AppointmentAccess.ReadListSpecial(key, "", "", "", "", false, 0);
        if (appointments.Count == 0)
        {
            return;
        }

        Appointment appmt = appointments[0];

        string location = "";

        if (appmt.Locations.Count > 0)
        {
            Object loc = appmt.Locations[0];
            // The first location may be an AppMember, which contributes its display name, or a
            // plain string. The test compares the full runtime type name.
            if (loc.GetType().ToString().CompareTo("Valraria.Data.AppMember") == 0)
            {
                location = ((AppMember)appmt.Locations[0]).DisplayName;
            }
            else
            {
                location = loc as String;
            }
        }

        userKeySource.DataSource = appmt.Users;
        userKeySource.DataValueField = "Key";
        userKeySource.DataTextField = "DisplayName";
        userKeySource.DataBind();

        ConflictCheck conflictCheck = new ConflictCheck();

        // the special read requires setting up the sorted user list first, force it
        mda.AppointmentAccess.SetSortedUserList(Session["__optionAccessUserCache"]);

        conflictCheck.PrepareCheckForAppointments(
            Page,
            mda.UserAccess,
            mda.AppointmentAccess,
            mda.TaskAccess,
            appmt,
            userKeySource.Items,
            mda.CurrentUser.Key,
            location
            );

        // Groups are emitted only when a conflict is found and ConflictGroups is not null.
        if (conflictCheck.IsThereAConflict(start, end) && conflictCheck.ConflictGroups != null)
        {
            foreach (ConflictRecordGroup crg in conflictCheck.ConflictGroups.Values)
            {
                conflictList.AddObject(crg.ToJson());
            }
        }

        Result = conflictList.ToString();
    }

    /// <summary>
    /// Marks an appointment completed or not completed through AppointmentReader. Only the type
    /// "APPOINTMENT" is handled; other types leave Result at its default. forAllUsers, forAllRec
    /// and completed must be present, and only "true" in any casing counts as true.
    /// </summary>
    private void ProcessCalendarComplete()
    {
        string key = Request["key"];
        string type = Request["type"];

        if (type.ToUpper() == "APPOINTMENT")
        {
            string forAllUsers = Request["forAllUsers"];
            string forAllRec = Request["forAllRec"];

            bool isForAllUsers = forAllUsers.ToLower() == "true";
            bool isForAllRec = forAllRec.ToLower() == "true";

            string completed = Request["completed"];
            bool complete = completed.ToLower() == "true";

            AppointmentReader appmtRdr =
                new AppointmentReader(mda, calendarSession, this.Page, PrintMode);

            Result = appmtRdr.Complete(key, complete, isForAllUsers, isForAllRec).ToString();
        }
    }

    /// <summary>
    /// Deletes an appointment through AppointmentReader. forAllUsers and forAllRec must be present,
    /// and only "true" in any casing counts as true.
    /// </summary>
    private void ProcessCalendarDelete()
    {
        string key = Request["key"];
        string forAllUsers = Request["forAllUsers"];
        string forAllRec = Request["forAllRec"];

        bool isForAllUsers = forAllUsers.ToLower() == "true";
        bool isForAllRec = forAllRec.ToLower() == "true";

        AppointmentReader appmtRdr =
            new AppointmentReader(mda, calendarSession, this.Page, PrintMode);

        Result = appmtRdr.Delete(key, isForAllUsers, isForAllRec).ToString();
    }

    #endregion process commands
}

/// <summary>
/// A separate object holding a member's Id, ColorRef and LegendCheck. Later changes to that
/// AppMember's fields do not alter it, so OnLegendChange can restore the saved state.
/// </summary>
public class AppMemberClone
{
    // buffer - members added for storing previous checkstate for legend
    public string Id;
    public string ColorRef;
    public int LegendCheck;

    public AppMemberClone() {}
    public AppMemberClone(AppMember copy)
    {
        this.Id = copy.Id;
        this.ColorRef = copy.ColorRef;
        this.LegendCheck = copy.LegendCheck;
    }
}
