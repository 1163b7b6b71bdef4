/*
 * Renders a mobile calendar page that lists one user's tasks and appointments for a chosen day or
 * week. Page_Load checks access, builds the data-access objects, settles the view as DailyView or
 * WeeklyView and saves it both as a per-user config setting and in session, then calls
 * DisplayCalendar. DisplayCalendar reads the date from the y/m/d query string and lets the action
 * list handle a command before anything is drawn. Rendering appends literal HTML table markup and
 * mobile controls to calendarPanel in a fixed order: actions, date navigator, tasks, then
 * appointments, with rules between them. CurrentDate and bCarryForwardFlag are shared fields that
 * must be set before any Display method runs.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Valraria.Wireless.Content.Calendar
{
    /// <summary>
    /// Needs session state because the string resource manager, the current view and the current
    /// date are kept in session items.
    /// </summary>
    public class _Default : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Sentinel for newDateUrl: passing this value as the day increment produces a link to
        /// today instead of an offset from CurrentDate.
        /// </summary>
        private const int Date_Today           = -921;
        /// <summary>
        /// Nominal character width of the screen; item link text is cut to screenWidth - 15, which
        /// is 25 characters.
        /// </summary>
        private const int screenWidth          = 40;
        private const bool bShowTodayLink      = false;
        private const bool DoNotShowApptsExplicitly = false;
        private const bool DoNotShowTasksExplicitly = false;
        protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
        protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
        protected System.Web.UI.MobileControls.Panel calendarPanel;
        protected System.Web.UI.MobileControls.Image backLink;
        protected System.Web.UI.MobileControls.Image mainLink;
        protected System.Web.UI.MobileControls.Label lblABSpace;
        protected System.Web.UI.MobileControls.Image mainABLink;
        protected System.Web.UI.MobileControls.Label lblOppSpace;
        protected System.Web.UI.MobileControls.Image mainOppLink;
        protected System.Web.UI.MobileControls.Label lblCSCasesSpace;
        protected System.Web.UI.MobileControls.Image mainCSCasesLink;
        protected System.Web.UI.MobileControls.Image mainCalendarLink;
        protected System.Web.UI.MobileControls.Label lblCLibrarySpace;
        protected System.Web.UI.MobileControls.Image mainCLibraryLink;
        protected System.Web.UI.MobileControls.Label lblDashBoardsSpace;
        protected System.Web.UI.MobileControls.Image mainDashboardsLink;
        protected System.Web.UI.MobileControls.Form Form1;
        /// <summary>
        /// Day being displayed, with no time part; set by GetCurrentDate and read by every Display
        /// method and URL builder.
        /// </summary>
        private DateTime CurrentDate;
        private Valraria.Administrator.StrResourceMgr m_StrMgr;
        private Valraria.Data.AppointmentAccess appAccess;
        private Valraria.Data.TaskAccess        taskAccess;
        private Valraria.Data.ConfigSettingAccess cfgAccess;
        private Valraria.Data.User CurrentUser;
        /// <summary>
        /// When true, the task query is told to carry forward tasks; set from the cf query
        /// parameter or the ShowAllUnfinishedTasks action, and consumed in DisplayTasks.
        /// </summary>
        private bool             bCarryForwardFlag = false;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Access is checked before anything else so that the session-backed lookups below run
            // only for a valid session.
            Valraria.Wireless.SessionManagement.CheckAccess(this);
            Valraria.Wireless.BackLinkManagement.Set(this, "blCalDefault");
            m_StrMgr     = (Valraria.Administrator.StrResourceMgr)this.Session["StringResourceManager"];
            Valraria.Data.AddressBookMaster oMaster = Valraria.Wireless.SessionManagement.ABMaster(this);
            CurrentUser = Valraria.Wireless.SessionManagement.CurrentUser(this);
            appAccess   = oMaster.CreateAppointmentAccess(Valraria.Wireless.SessionManagement.LoginString(this));
            taskAccess  = oMaster.CreateTaskAccess(Valraria.Wireless.SessionManagement.LoginString(this));
            cfgAccess   = oMaster.CreateConfigSettingAccess(Valraria.Wireless.SessionManagement.LoginString(this));

            // On the first GET the back links of the pages reached from here are cleared, so their
            // back buttons start fresh from this page.
            if (!IsPostBack)
            {
                Valraria.Wireless.BackLinkManagement.Clear(this, "blCalDatePicker");
                Valraria.Wireless.BackLinkManagement.Clear(this, "blCalApptDetails");
                Valraria.Wireless.BackLinkManagement.Clear(this, "blCalTaskDetails");
            }

            // With no view cached in session, the user's default calendar view decides it: 1 gives
            // DailyView, and 2 or any other value gives WeeklyView.
            if (Valraria.Wireless.SessionManagement.GetSessionItem(this, "__config_calendarview") == null)
            {
                int iView = CurrentUser.Calendar.DefaultCalendarView.Value;

                if (iView == 1)
                {
                    SetView("DailyView");
                }
                else if (iView == 2)
                {
                    SetView("WeeklyView");
                }
                else
                {
                    SetView("WeeklyView");
                }
            }
            else
            {
                // A cached view is written back through SetView, so the config setting row is
                // created or refreshed on every load and GetView can later rely on it.
                SetView(Valraria.Wireless.SessionManagement.GetSessionItem(this, "__config_calendarview").ToString());
            }

            // Runs on both GET and postback, so the panel is rebuilt from scratch on every
            // request.
            DisplayCalendar();
        }

        /// <summary>
        /// Sets CurrentDate from the y, m and d query parameters, falling back to today.
        /// </summary>
        private void GetCurrentDate()
        {
            // All three parts are required; if any is missing the method returns early, leaving
            // the cf flag unread and the session date unchanged.
            if ((Request.QueryString["y"] == null) || (Request.QueryString["m"] == null) || (Request.QueryString["d"] == null))
            {
                CurrentDate = DateTime.Today;
                return;
            }

            string y = Request.QueryString["y"];
            string m = Request.QueryString["m"];
            string d = Request.QueryString["d"];

            if(Request.QueryString["cf"] != null){
                // Only the exact string "true" turns carry-forward on; any other value turns it
                // off.
                bCarryForwardFlag = 0 == Request.QueryString["cf"].ToString().CompareTo("true");
            }

            try
            {
                // Non-numeric or out-of-range parts (for example m=13 or d=31 in a 30-day month)
                // throw here and fall back to today.
                CurrentDate = new DateTime(int.Parse(y), int.Parse(m), int.Parse(d));
            }
            catch
            {
                CurrentDate = DateTime.Today;
            }

            Valraria.Wireless.SessionManagement.SetCurrentDate(this, CurrentDate);
        }

        /// <summary>
        /// Returns true when the action has fully handled the request (a redirect or its own
        /// rendering), so the caller must not draw the normal calendar; false means draw it.
        /// </summary>
        private bool ManageActions(Valraria.Wireless.CalendarListOutput calOut)
        {
            string action = calOut.GetAction(this);

            // No pending action, so the normal calendar is drawn.
            if (action == "-none-") return false;

            switch (action)
            {
                case "AddAPPT":
                    // The edit page's back link is cleared before redirecting so the new
                    // appointment starts without a stale return target.
                    Valraria.Wireless.BackLinkManagement.Clear(this, "blCalApptEditDetails");
                    RedirectToMobilePage(Valraria.Wireless.UrlManagement.EditAppointmentUrl());
                    break;

                case "AddTASK":
                    Valraria.Wireless.BackLinkManagement.Clear(this, "blCalTaskEditDetails");
                    RedirectToMobilePage(Valraria.Wireless.UrlManagement.EditTaskUrl());
                    break;

                case "ShowAllUnfinishedTasks":
                    // Returns false so the normal calendar is drawn, this time with DisplayTasks
                    // passing carry-forward to the task query.
                    bCarryForwardFlag = true;
                    return false;

                case "ViewDaily":
                    // The new view is saved first and DisplayCalendarContent then draws it;
                    // returning true stops DisplayCalendar from drawing a second copy.
                    SetView("DailyView");
                    DisplayCalendarContent();
                    break;

                case "ViewWeekly":
                    SetView("WeeklyView");
                    DisplayCalendarContent();
                    break;

                // An unrecognized action still returns true, so nothing is drawn for it.
                default:
                    break;
            }

            return true;
        }

        /// <summary>
        /// Search for this user's calendar view setting: application code MA_WIRELESS, TaskCode set
        /// to the user id, and key DefaultCalendarView; SetView writes rows with the same three
        /// values.
        /// </summary>
        private string GetSettingSearchString()
        {
            return Valraria.Wireless.Search.AND(Valraria.Wireless.Search.EQ("ApplicationCode", "MA_WIRELESS"), Valraria.Wireless.Search.EQ("TaskCode", CurrentUser.UserId.Value), Valraria.Wireless.Search.EQ("KeyCode", "DefaultCalendarView"));
        }

        /// <summary>
        /// Reads the saved view from the config setting and refreshes the session copy.
        /// </summary>
        private string GetView()
        {
            string strSearchString = GetSettingSearchString();

            // Indexing element 0 assumes at least one matching row exists; Page_Load's SetView
            // call writes one earlier in the same request.
            Valraria.Data.ConfigSettingList lstCfgSettings = cfgAccess.ReadList(strSearchString);
            Valraria.Wireless.SessionManagement.SetSessionItem(this, "__config_calendarview", lstCfgSettings[0].StringValue.ToString());

            return lstCfgSettings[0].StringValue.ToString();
        }

        /// <summary>
        /// Creates or updates the per-user view setting, then caches the view in session.
        /// </summary>
        private void SetView(string view)
        {
            Valraria.Data.ConfigSetting cfgSetting = new Valraria.Data.ConfigSetting();

            // Any failure to read an existing row, including an empty list, leaves a fresh unsaved
            // setting, which then goes down the Insert path.
            try
            {
                string strSearchString = GetSettingSearchString();
                Valraria.Data.ConfigSettingList lstCfgSettings = cfgAccess.ReadList(strSearchString);
                cfgSetting = lstCfgSettings[0];
            }
            catch (Exception)
            {
                cfgSetting = new Valraria.Data.ConfigSetting();
            }

            cfgSetting.ApplicationCode.Value = "MA_WIRELESS";
            cfgSetting.TaskCode.Value = CurrentUser.UserId.Value;
            cfgSetting.KeyCode.Value = "DefaultCalendarView";
            cfgSetting.Flag.Value = 0;
            cfgSetting.StringValue.Value = view;

            try
            {
                // A positive RecordId marks a row loaded from storage, so it is updated; a new
                // setting is inserted.
                if (cfgSetting.RecordId.Value > 0)
                {
                    cfgAccess.Update(cfgSetting);
                }
                else
                {
                    cfgAccess.Insert(cfgSetting);
                }
            }
            catch (Valraria.Data.MxFindObjectException)
            {
                // If the row to update can no longer be found, it is inserted instead.
                cfgAccess.Insert(cfgSetting);
            }

            Valraria.Wireless.SessionManagement.SetSessionItem(this, "__config_calendarview", view);
        }

        private void DisplayCalendar()
        {
            //---------------------------------------------
            // Get Current Date
            //---------------------------------------------

            string view = GetView();

            // Must run before ManageActions: it sets CurrentDate and the cf-based carry-forward
            // flag, and the action may then turn carry-forward on.
            GetCurrentDate();
            // One output helper both reports the pending action and, when none claims the request,
            // draws the action list into calendarPanel.
            Valraria.Wireless.CalendarListOutput calOut = new Valraria.Wireless.CalendarListOutput(calendarPanel, m_StrMgr);
            if (!ManageActions(calOut))
            {
                calOut.DisplayActions();

                //---------------------------------------------
                // Date Picker
                //---------------------------------------------

                DisplayDatePicker();

                //---------------------------------------------
                // Display Tasks
                //---------------------------------------------

                calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<hr>"));

                DisplayTasks();

                //---------------------------------------------
                // Display Appointments
                //---------------------------------------------

                calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<hr>"));

                // DailyView lists the current day's appointments; every other view value gets the
                // weekly layout.
                if (view == "DailyView")
                {
                    DisplayAppointments();
                }
                else
                {
                    DisplayWeeklyAppointments();
                }

                calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<hr>"));
            }
        }

        /// <summary>
        /// Same layout as DisplayCalendar without action handling, used after a view change so the
        /// newly saved view is the one drawn.
        /// </summary>
        private void DisplayCalendarContent()
        {
            string view = GetView();

            Valraria.Wireless.CalendarListOutput calOut = new Valraria.Wireless.CalendarListOutput(calendarPanel, m_StrMgr);
            calOut.DisplayActions();

            //---------------------------------------------
            // Date Picker
            //---------------------------------------------

            DisplayDatePicker();

            //---------------------------------------------
            // Display Tasks
            //---------------------------------------------

            calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<hr>"));

            DisplayTasks();

            //---------------------------------------------
            // Display Appointments
            //---------------------------------------------

            calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<hr>"));

            if (view == "DailyView")
            {
                DisplayAppointments();
            }
            else
            {
                DisplayWeeklyAppointments();
            }


            calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<hr>"));
        }

        /// <summary>
        /// Draws a table with a count header and one row per appointment on CurrentDate.
        /// </summary>
        private void DisplayAppointments()
        {
            string strHeader = m_StrMgr.GetString(-1, "MSG_NO_APPTS_FOR_THIS_DATE");
         
            calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<table>"));
             
            // The same date is used as both range bounds, which limits the query to a single day.
            Valraria.Data.AppointmentList appList   = appAccess.ReadListSpecial("", CurrentUser.Key, "", CurrentDate.ToString("yyyy-MM-dd"), CurrentDate.ToString("yyyy-MM-dd"), DoNotShowApptsExplicitly, 100);
             
            if (appList.Count == 0)
            {
                // CurrentDate has no time part, so this equality is true only when the page shows
                // today, and then the today-specific message replaces the generic one.
                if (CurrentDate == System.DateTime.Today)
                {
                    strHeader = m_StrMgr.GetString(-1, "MSG_NO_APPTS_FOR_TODAY");
                }
            }
            else
            {
                // Header counts the appointments, for example 3 appointments gives "3 " followed
                // by the plural label and a colon.
                strHeader = string.Format("1 {0}:", m_StrMgr.GetString(-1, "GEN_APPTS_SINGULAR"));

                if (appList.Count > 1)
                {
                    strHeader = string.Format("{0} {1}:", appList.Count, m_StrMgr.GetString(-1, "GEN_APPTS_PLURAL"));
                }
            }

            // colspan=2 matches the two cells per appointment row, icon and time-plus-link.
            calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl(string.Format("<tr><td colspan=2><b>{0}</b></td></tr>", strHeader))); 
             
            DisplayApptList(appList);
             
            calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</table>"));
        }

        /// <summary>
        /// Weeks start on Sunday because DayOfWeek numbers Sunday as 0; for a Wednesday (3) three
        /// days are subtracted.
        /// </summary>
        private DateTime GetStartOfCurrentWeek()
        {
            int iDayOfWeek = (int)CurrentDate.DayOfWeek;

            DateTime dStartOfWeek = CurrentDate.Subtract(TimeSpan.FromDays(iDayOfWeek));

            // Rebuilt from year, month and day so the result is midnight with no time part.
            return new DateTime(dStartOfWeek.Year, dStartOfWeek.Month, dStartOfWeek.Day);
        }

        public DateTime GetEndOfCurrentWeek()
        {
            // Six days after Sunday is Saturday; the time is set to the last millisecond of that
            // day so the whole day falls in the week.
            DateTime dEndOfWeek = GetStartOfCurrentWeek().AddDays(6);

            return new DateTime(dEndOfWeek.Year, dEndOfWeek.Month, dEndOfWeek.Day, 23, 59, 59, 999);
        }

        /// <summary>
        /// Draws one dated section for each working day of the week containing CurrentDate, with
        /// one query per day.
        /// </summary>
        private void DisplayWeeklyAppointments()
        {
            calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<table>"));

            DateTime dCurrent = GetStartOfCurrentWeek();

            bool bWorkDay;
            Valraria.Data.AppointmentList app;

            for (int i = 0; i <= 6; i++)
            {
                bWorkDay = false;

                // The loop index matches the DayOfWeek numbering, so i = 0 checks the user's
                // Sunday flag and i = 6 Saturday; days off are skipped entirely.
                switch (i)
                {
                    case 0: if (CurrentUser.Calendar.WorkSunday.Value)    bWorkDay = true; break;
                    case 1: if (CurrentUser.Calendar.WorkMonday.Value)    bWorkDay = true; break;
                    case 2: if (CurrentUser.Calendar.WorkTuesday.Value)   bWorkDay = true; break;
                    case 3: if (CurrentUser.Calendar.WorkWednesday.Value) bWorkDay = true; break;
                    case 4: if (CurrentUser.Calendar.WorkThursday.Value)  bWorkDay = true; break;
                    case 5: if (CurrentUser.Calendar.WorkFriday.Value)    bWorkDay = true; break;
                    case 6: if (CurrentUser.Calendar.WorkSaturday.Value)  bWorkDay = true; break;

                    default: break;
                }

                if (bWorkDay)
                {
                    app = appAccess.ReadListSpecial("", CurrentUser.Key, "", dCurrent.AddDays(i).ToString("yyyy-MM-dd"), dCurrent.AddDays(i).ToString("yyyy-MM-dd"), DoNotShowApptsExplicitly, 100);

                    calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl(string.Format("<tr><td colspan=2><b>{0}</b></td></tr>", dCurrent.AddDays(i).ToString("ddd, MMM dd, yyyy"))));

                    DisplayApptList(app);

                    // An empty working day still gets a blank spacer row under its date header.
                    if (app.Count == 0)
                    {
                        calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<tr><td colspan=2>&nbsp;</td></tr>"));
                    }
                }
            }

            calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</table>"));
        }

        /// <summary>
        /// Sorts the appointments with AppointmentComparer and adds one two-cell table row for
        /// each.
        /// </summary>
        private void DisplayApptList(Valraria.Data.AppointmentList appList)
        {
            // Copied into an ArrayList so the list can be sorted with an IComparer.
            ArrayList arrayList = new ArrayList(appList);
            arrayList.Sort(new AppointmentComparer());

            foreach (Valraria.Data.Appointment app in arrayList)
            {
                System.Web.UI.MobileControls.Image icon = new System.Web.UI.MobileControls.Image();
                icon.BreakAfter = false;
                icon.ImageUrl = Valraria.Wireless.MaxData.getIconUrl(app);

                System.Web.UI.MobileControls.Label lblTime = new System.Web.UI.MobileControls.Label();
                lblTime.BreakAfter = false;
                // Shows the start and end times, for example "9:00 AM-10:00 AM" under a US
                // culture.
                lblTime.Text = string.Format("{0}-{1}", Valraria.Wireless.MaxData.ParseMxDateToTimeOnly(app.DateTime).ToShortTimeString(), Valraria.Wireless.MaxData.ParseMxDateToTimeOnly(app.EndDateTime).ToShortTimeString());

                System.Web.UI.MobileControls.Link lnkApp = new System.Web.UI.MobileControls.Link();                
                lnkApp.BreakAfter = false;
                // Carriage returns are dropped and line feeds become spaces so a multi-line text
                // stays on one line before it is cut to 25 characters.
                lnkApp.Text = Valraria.Wireless.Common.CutOff(app.Text.Value.Replace("\r", "").Replace("\n", " "), screenWidth - 15);
                // The key is URL-encoded because it is placed in the details page's query string.
                lnkApp.NavigateUrl = Valraria.Wireless.UrlManagement.AppointmentDetailsUrl(this.Server.UrlEncode(app.Key));

                calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<tr><td nowrap=nowrap valign=top>"));

                // An icon is added only for a positive icon type; otherwise the first cell stays
                // empty.
                if (app.IconType.Value > 0)
                {
                    calendarPanel.Content.Controls.Add(icon);
                }

                calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</td><td nowrap=nowrap valign=top>"));
                calendarPanel.Content.Controls.Add(lblTime);
                calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("&nbsp;"));
                calendarPanel.Content.Controls.Add(lnkApp);
                calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</td></tr>"));
            }
        }

        /// <summary>
        /// Draws a table with a count header and the tasks dated CurrentDate for the current user.
        /// </summary>
        private void DisplayTasks()
        {
            string strHeader = m_StrMgr.GetString(-1, "MSG_NO_TASKS_FOR_THIS_DATE");

            calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<table>")); 
            // Must be set before ReadList so the carry-forward choice applies to this query.
            taskAccess.CarryForward = bCarryForwardFlag;

            Valraria.Data.TaskList taskList = taskAccess.ReadList(Valraria.Wireless.Search.AND(
                                                              Valraria.Wireless.Search.EQ("Owner", CurrentUser.Key),
                                                              Valraria.Wireless.Search.RANGE("DateTime",
                                                              CurrentDate.ToString("yyyy-MM-dd"),
                                                              CurrentDate.ToString("yyyy-MM-dd"))));

            if (taskList.Count == 0)
            {
                if (CurrentDate == System.DateTime.Today)
                {
                    strHeader = m_StrMgr.GetString(-1, "MSG_NO_TASKS_FOR_TODAY");
                }
            }
            else
            {
                strHeader = string.Format("1 {0}:", m_StrMgr.GetString(-1, "GEN_TASKS_SINGULAR"));

                if (taskList.Count > 1)
                {
                    strHeader = string.Format("{0} {1}:", taskList.Count, m_StrMgr.GetString(-1, "GEN_TASKS_PLURAL"));
                }
            }

            // colspan=3 matches the three cells of each task row: icon, time and link.
            calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl(string.Format("<tr><td colspan=3><b>{0}</b></td></tr>", strHeader)));
            DisplayTaskList(taskList);
            calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</table>"));
        }

        /// <summary>
        /// Sorts the tasks with TaskComparer and adds one three-cell table row for each.
        /// </summary>
        private void DisplayTaskList(Valraria.Data.TaskList taskList)
        {
            ArrayList arrayList = new ArrayList(taskList);
            arrayList.Sort(new Valraria.Wireless.Comparers.TaskComparer());

            foreach (Valraria.Data.Task task in arrayList)
            {
                System.Web.UI.MobileControls.Image icon = new System.Web.UI.MobileControls.Image();
                icon.BreakAfter = false;
                icon.ImageUrl = Valraria.Wireless.MaxData.getIconUrl(task);

                System.Web.UI.MobileControls.Label lblTime = new System.Web.UI.MobileControls.Label();
                lblTime.BreakAfter = false;
                lblTime.Text = string.Format("{0}", Valraria.Wireless.MaxData.ParseMxDateToTimeOnly(task.DateTime).ToShortTimeString());

                // Timeless tasks show an empty time cell instead of a clock time.
                if (task.Timeless.Value)
                {
                    lblTime.Text = "";                
                }

                System.Web.UI.MobileControls.Link lnkTask = new System.Web.UI.MobileControls.Link();
                lnkTask.BreakAfter = false;
                lnkTask.Text = Valraria.Wireless.Common.CutOff(task.Text.Value.Replace("\r", "").Replace("\n", " "), screenWidth - 15);
                lnkTask.NavigateUrl = Valraria.Wireless.UrlManagement.TaskDetailsUrl(this.Server.UrlEncode(task.Key));

                calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<tr><td nowrap=nowrap valign=top>"));

                if (task.IconType.Value > 0)
                {
                    calendarPanel.Content.Controls.Add(icon);
                }

                // The time cell is right-aligned so times line up in their own column, unlike
                // appointments where time and link share a cell.
                calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</td><td nowrap=nowrap valign=top align=right>"));
                calendarPanel.Content.Controls.Add(lblTime);
                calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</td><td nowrap=nowrap valign=top>"));
                calendarPanel.Content.Controls.Add(lnkTask);
                calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</td></tr>"));
            }
        }

        /// <summary>
        /// Draws the navigation row: back arrow, calendar icon, period label, forward arrow, plus
        /// the server's current time on the right.
        /// </summary>
        private void DisplayDatePicker()
        {
            string view = GetView();

            System.Web.UI.MobileControls.Link left = new System.Web.UI.MobileControls.Link();
            left.BreakAfter = false;

            // Arrows step by one day in the daily view and seven days in the weekly view; a step
            // from a Wednesday lands on the next or previous Wednesday, whose week is worked out
            // on the next request.
            if (view == "DailyView")
            {
                left.NavigateUrl = newDateUrl(-1);
            }
            else
            {
                left.NavigateUrl = newDateUrl(-7);
            }

            left.Text = "<";

            System.Web.UI.MobileControls.Link right = new System.Web.UI.MobileControls.Link();
            right.BreakAfter = false;

            if (view == "DailyView")
            {
                right.NavigateUrl = newDateUrl(+1);
            }
            else
            {
                right.NavigateUrl = newDateUrl(+7);
            }

            right.Text = ">";

            System.Web.UI.MobileControls.Link MiddleLink = new System.Web.UI.MobileControls.Link();
            MiddleLink.BreakAfter = false;
            MiddleLink.NavigateUrl = datePickerUrl();

            if (view == "DailyView")
            {
                // Prefixes the culture's month-day pattern with the abbreviated weekday name.
                MiddleLink.Text = string.Format("{0}", CurrentDate.ToString("ddd, " + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern));
            }
            else
            {
                // Weekly label spans Sunday to Saturday of the current week, each part shown as
                // abbreviated month and two-digit day.
                MiddleLink.Text = string.Format("{0} - {1}", GetStartOfCurrentWeek().ToString("MMM dd"), GetEndOfCurrentWeek().ToString("MMM dd"));
            }

            System.Web.UI.MobileControls.Image calendar = new System.Web.UI.MobileControls.Image();
            // Both the icon and the middle label open the date picker at the current date.
            calendar.NavigateUrl = datePickerUrl();
            calendar.ImageUrl    = "images/calendar16_16.gif";
            calendar.BreakAfter  = false;

            calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("\n\n<table width=\"100%\">"));
            calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<tr>"));
            calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<td align=left>["));
            calendarPanel.Content.Controls.Add(left);
            calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("]&nbsp;["));
            calendarPanel.Content.Controls.Add(calendar);
            calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("&nbsp;"));
            calendarPanel.Content.Controls.Add(MiddleLink);
            calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl(" &nbsp;]&nbsp;["));
            calendarPanel.Content.Controls.Add(right);
            calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("]</td>"));
            calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<td align=right>"));
            // Shows the server's local time when the page was built, not the device's time.
            calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl(DateTime.Now.ToShortTimeString()));
            calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</td>"));
            calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</tr>"));
            calendarPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("\n\n</table>\n\n"));
        }

        /// <summary>
        /// Builds a link back to this page for CurrentDate shifted by dayInc days; GetCurrentDate
        /// parses these y/m/d parameters on the next request.
        /// </summary>
        private string newDateUrl(int dayInc)
        {
            DateTime date = CurrentDate.AddDays(dayInc);

            if (dayInc == Date_Today)
            {
                date = DateTime.Today;
            }

            // Month and day are written without zero padding, for example m=3&d=5, which int.Parse
            // reads back directly.
            return string.Format("Default.aspx?y={0}&m={1}&d={2}", date.Year, date.Month, date.Day);
        }

        /// <summary>
        /// Link to the date picker that carries the current date in the same y/m/d form.
        /// </summary>
        private string datePickerUrl()
        {
            return string.Format("DatePicker.aspx?y={0}&m={1}&d={2}", CurrentDate.Year, CurrentDate.Month, CurrentDate.Day);
        }

        protected override void OnInit(EventArgs e)
        {
            // Runs before base.OnInit, following the designer's initialization order for this
            // page.
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
