/*
 * Serves the employee task list page: a grid of tasks, and optionally appointments, filtered by a
 * date range and an owner. The grid's data comes from a grid data provider that the page looks up,
 * or creates, each time it fills the grid. The custom-range flag, carry-forward flag,
 * show-appointment flag and selected owner live in session state, so they persist across requests.
 * OnInit loads the string resource manager from session and wires the postback handlers. Page_Load
 * then sets labels and client strings, rebuilds the filters and fills the grid on first load.
 * Every panel, menu, personalize or filter postback does its work and then refills the grid.
 */
namespace Valraria.Employee.Content
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Valraria.Administrator;
    using Valraria.Data;
    using Valraria.Web;
    using Valraria.Web.UI;
    using Valraria.Web.UI.MaxGrid;

    /// <summary>
    /// Implementing IRequiresSessionState gives the handler read/write session access, which every
    /// session-backed property below depends on.
    /// </summary>
    public class Hotlist : MaxPage, IRequiresSessionState
    {
        public Hotlist()
        {
            
        }

        #region Handle HiddenField
        /// <summary>
        /// Name of the form field that carries the current sort column between round trips:
        /// SortRecords registers it and Page_Load reads it back from the request.
        /// </summary>
        private const string HiddenFieldForSorting = "taskSortExpr";
        private const string DateRangeFilterID = "DateRangeFilter";
        private const string OwnerFilterID = "OwnerFilter";
        /// <summary>
        /// Session keys rather than form fields, so the custom-range and carry-forward choices
        /// stored under them outlive a single postback and last for the whole session.
        /// </summary>
        private const string CarryForwardSessionID = "HotlistCarryForward";
        private const string CustomRangeSessionID = "CustomRangeIsOn";


        #endregion
        private const string ShowAppointmentInHotlistSessionID = "ShowAppointmentInHotlist";

        private const string hotlist_currentUserKey = "hotlist_currentUserKey";

        private const bool Completed = true;

        #region Form fields
        /// <summary>
        /// Gets the global HttpContext profile.
        /// </summary>
        /// <value>The global HttpContext profile.</value>
        protected new DefaultProfile Profile {
            // Hides the base Profile with a typed view; the cast throws InvalidCastException if
            // the context profile is not a DefaultProfile.
            get { return (DefaultProfile) Context.Profile; }
        }

        /// <summary>
        /// Gets the global application instance.
        /// </summary>
        /// <value>The global application instance.</value>
        protected ASP.global_asax ApplicationInstance {
            get { return (ASP.global_asax) Context.ApplicationInstance; }
        }

        /// <summary>
        /// Grid declared in markup. Its ID locates the data provider registered for this page, and
        /// its UniqueID locates the keys chosen for deletion.
        /// </summary>
        protected MaxGrid2 tasks;
        protected HtmlInputHidden StartDateOfFilterRange;
        protected HtmlInputHidden EndDateOfFilterRange;

        protected PlaceHolder ActiveXHolder;
        protected HtmlGenericControl ddAddTask;
        protected HtmlGenericControl ddDelete;
        protected HtmlGenericControl ddReassign;
        protected HtmlGenericControl ddMarkCompleted;
        protected HtmlGenericControl ddmenucmd005;
        protected HtmlGenericControl ddmenucmd006;
        protected HtmlGenericControl ddmenucmd007;
        protected HtmlGenericControl ddCarryForward;
        protected HtmlGenericControl VIEW_COLORINGRULES;
        protected HtmlGenericControl VIEW_COLUMNSETUP;
        protected HtmlGenericControl ACTION_MAKECALL;
        protected HtmlGenericControl ACTION_RECVCALL;
        protected HtmlGenericControl ACTION_WRITEEMAIL;
        protected HtmlGenericControl ACTION_TIMETASK;
        protected HtmlGenericControl PRINT_COLUMNREPORT;
        protected HtmlInputHidden hidContactSwitched;
        protected HtmlInputHidden hidCurrentSortExpression;
        protected HtmlInputHidden hidTimerStarted;
        protected HtmlInputHidden hidCurrentColSetupKey;
        /// <summary>
        /// CompleteAppt parses these two with Convert.ToBoolean inside its try block, so text other
        /// than true or false ends in the modify-error message instead of escaping the page.
        /// </summary>
        protected HtmlInputHidden forAllUsers;
        protected HtmlInputHidden forAllOccurences;
        /// <summary>
        /// Refreshed on every load from the user's calendar setting, upper-cased, so client script
        /// sees TRUE or FALSE.
        /// </summary>
        protected HtmlInputHidden hidSuppressFollowup;

        protected Panel ScriptHolder;

        #endregion

        #region Private fields
        private StrResourceMgr m_StrResMgr;
        private string SortExpression;
        private TaskAccess taskAccess;
        private AppointmentAccess apptAccess;
        private OptionAccess optAccess;
        private MaxGridFilter DateRangeFilter;
        private MaxGridFilter OwnerFilter;
        private MaxGridToolbarButton BuildListButton;
        private MaxGridToolbarButton ViewInAbButton;
        private MaxGridToolbarButton btnColumnSetup;
        private MaxGridToolbarButton btnExportToExcel;
        private MaxGridToolbarButton btnAdvExportToExcel;
        private MaxGridToolbarCheckbox ckShowAppointment;

        private Preferences prefs;
        private string g_ClientArrayScript;

        /// <summary>
        /// Keys of tasks and appointments that were already completed before this request changed
        /// them. Hashtable.Add throws ArgumentException if the same key is added twice in one
        /// request.
        /// </summary>
        private Hashtable htCompletedActivities = new Hashtable();

        #endregion

        /// <summary>
        /// When the session holds no value, the getter first stores false through the setter, so
        /// this read and later requests both find an entry; Convert.ToBoolean then unboxes it.
        /// </summary>
        private bool IsCustomRangeOn {
            get {
                if (Session[CustomRangeSessionID] == null) {
                    IsCustomRangeOn = false;
                }
                return Convert.ToBoolean(Session[CustomRangeSessionID]);
            }
            set {
                Session.Add(CustomRangeSessionID, value);
            }
        }

        /// <summary>
        /// The first read seeds the session from the user's calendar: ForwardUnfinished of 1 gives
        /// true, any other value gives false. After that only the session value counts, and the
        /// menu commands overwrite it.
        /// </summary>
        private bool CarryForward
        {
            get
            {
                if (Session[CarryForwardSessionID] == null)
                {
                    CarryForward = (CurrentUser.Calendar.ForwardUnfinished.Value == 1);
                }
                return Convert.ToBoolean(Session[CarryForwardSessionID]);
            }
            set
            {
                Session.Add(CarryForwardSessionID, value);
            }
        }

        private bool ShowAppointment
        {
            get
            {
                // A missing entry reads as false. A non-bool value stored under this key would
                // throw InvalidCastException at the cast.
                return Session[ShowAppointmentInHotlistSessionID] != null && (bool)Session[ShowAppointmentInHotlistSessionID];
            }
            set
            {
                Session[ShowAppointmentInHotlistSessionID] = value;
            }
        }
        /// <summary>
        /// Falls back to the current user's key without storing it, so the session entry stays
        /// empty until an owner filter change sets it.
        /// </summary>
        private string SelectedUserKey {
            get {
                if (Session["__hotlistSelectedUserKey"] != null)
                    return (string)Session["__hotlistSelectedUserKey"];
                return CurrentUser.Key;
            }
            set {
                Session["__hotlistSelectedUserKey"] = value;
            }
        }

        /// <summary>
        /// Needs m_StrResMgr, which OnInit loads, so it must not run before OnInit. Every lookup
        /// uses -1 as the first argument. Three action items get a trailing ellipsis.
        /// </summary>
        private void SetInterfaceStrings(){
            ddAddTask.InnerText = m_StrResMgr.GetString(-1,"MNU_ADD_TASK");
            ddDelete.InnerText = m_StrResMgr.GetString(-1,"MNU_DEL_SEL_TASK");
            ddReassign.InnerText = m_StrResMgr.GetString(-1,"MNU_REASSIGN");
            ddMarkCompleted.InnerText = m_StrResMgr.GetString(-1,"MNU_MARK_COMPLETED");
            ddmenucmd005.InnerText = m_StrResMgr.GetString(-1,"MNU_SEL_ALL_CURR_PAGE");
            ddmenucmd006.InnerText = m_StrResMgr.GetString(-1,"MNU_DISSELECT_ALL");
            ddmenucmd007.InnerText = m_StrResMgr.GetString(-1,"MNU_INV_SEL_CURR_PAGE");
            ddCarryForward.InnerText = m_StrResMgr.GetString(-1,"MNU_ACT_CARRY_FORWARD");
            VIEW_COLUMNSETUP.InnerText = m_StrResMgr.GetString(-1,"MNU_COL_SETUP");
            ACTION_MAKECALL.InnerText = String.Format("{0}...",m_StrResMgr.GetString(-1,"MNU_AB_MAKECALL"));
            ACTION_RECVCALL.InnerText = String.Format("{0}...",m_StrResMgr.GetString(-1,"MNU_AB_RECVCALL"));
            ACTION_TIMETASK.InnerText = String.Format("{0}...",m_StrResMgr.GetString(-1,"MNU_TIMETASK"));
            ACTION_WRITEEMAIL.InnerText =m_StrResMgr.GetString(-1,"MNU_WRITE_EMAIL");
            PRINT_COLUMNREPORT.InnerText = m_StrResMgr.GetString(-1,"MNU_PRINT_COLUMNREPORT");

            // Each row pairs a script-side name with a resource key, and the generated block below
            // is built with m_StrResMgr.
            JSStringBuilder sb = new JSStringBuilder (
                new string[,]
                {
                    {"JSS_MsgConfrimDelTasks", "MSG_CONFIRM_DEL_TASKS"}
                    , {"JSS_MsgConfrimDelTask", "MSG_CONFIRM_DEL_TASK"}
                    , {"JSS_MsgDelTaskSelNone", "MSG_DEL_TASK_SEL_NONE"}
                    , {"JSS_MsgCompTaskSelNone", "MSG_COMP_TASK_SEL_NONE"}
                    , {"JSS_MsgAssignTaskSelNone", "MSG_ASSIGN_TASK_SEL_NONE"}
                    , {"JSS_MsgActionNotAllowed", "MSG_HOTLIST_NOTALLOWED"}
                    , {"JSS_MsgCannotReassignAppt", "MSG_HOTLIST_CANNOTREASSIGNAPPT"}
                    , {"JSS_MsgEmailNotSetupProfile", "MSG_EMAIL_NOT_SETUP_PROFILE"}
                    , {"JSS_MsgHotlistNotSupport", "MSG_PHONE_HOTLISTNOTSUPPORT"}
                    }
                );
            // Registered under a fixed type and key, so a second registration in the same request
            // is ignored by ClientScriptManager.
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", sb.GetGeneratedString(m_StrResMgr, true));
        }

        protected void Page_Load (object sender, EventArgs e)
        {
            // Labels and client strings are set on every load, postbacks included, because the
            // controls do not keep the text between requests here.
            SetInterfaceStrings();
            RegisterHiddenField("StatusLineLabel", m_StrResMgr.GetString(-1, "GEN_OPPT_STATUS") + ": ");
            SortExpression = "";
            // When the field is absent, the request indexer returns null, which passes this test;
            // Convert.ToString then keeps it null. SortRecords treats null the same as empty.
            if (Page.Request [HiddenFieldForSorting] != "")
            {
                SortExpression = Convert.ToString (Page.Request [HiddenFieldForSorting]);
            }
            // Must run before the IsPostBack block, because DateRangeFilter is only created here
            // and is assigned just below.
            SetFilters();
            prefs = new Preferences(this);
            prefs.Load(Master, LoginString, CurrentUser, false);

            if (!IsPostBack)
            {
                // On first load the date filter defaults to Today. If the session says a custom
                // range is on, SetFilters has already preselected Custom, and that choice is left
                // alone.
                if (!IsCustomRangeOn) {
                    DateRangeFilter.Value = "Today";
                }
                // Only the first load fills the grid from here. Postbacks refill it through their
                // own handlers.
                FillGrid();
            }

            // Adds the 1-pixel embedded object under the same condition that creates the advanced
            // export button in SetFilters.
            if (MaxData.IsAdvancedExportEnabled())
            {
                ActiveXHolder.Controls.Add(new LiteralControl("<object id=\"MaThinIEActiveX\" classid=\"clsid:DD3F0167-1D1A-4898-9F3C-56D726C1D7A0\" codebase=\"..\\MaThinIEActiveX.ocx#Version=9,9,9,9\" width=\"1px\" height=\"1px\"></object>"));
            }
            if (Session["__timerStarted"] != null)
            {
                // The as cast yields null if the session holds a non-string value.
                hidTimerStarted.Value = Session["__timerStarted"] as string;
            }
            hidSuppressFollowup.Value = CurrentUser.Calendar.SuppressFollowUp.Value.ToString().ToUpper();
        }

        /// <summary>
        /// generates the datasource that ties all of the tasks and appointments toegther,
        /// and then show them
        /// </summary>
        private void FillGrid ()
        {
            // Reuses a provider already registered for this page and grid ID. Otherwise it builds
            // one from the session's address book master and login string. The cast throws if a
            // provider of another type is registered.
            TaskGridDataProvider tgProvider = (TaskGridDataProvider)MaxGrid2DataServer.FindDataProvider(this, tasks.ID);
            if (tgProvider == null)
                tgProvider = new TaskGridDataProvider((AddressBookMaster)Session["maxab"], Session["loginstring"] as string, this.CurrentUser, this.m_StrResMgr);
            tasks.DataProvider = tgProvider;

            #region Email server check
            // Emits the script only when the trimmed email address is non-empty; an address of
            // spaces, for example, trims to length 0 and leaves emailOk unset.
            if (0 < this.CurrentUser.Details.EmailAddress.ToString().Trim().Length) {
                LiteralControl lc = new LiteralControl (@"<script>emailOk = true;</script>");
                Controls.Add (lc);
            }
            #endregion
        }

        /// <summary>
        /// Takes an appointment and generates the script that goes into the client come down
        /// </summary>
        /// <param name="apptInfoBlockScript">the stringbuilder to throw all of the resulting script into</param>
        /// <param name="appt">The appointment to get the info out of</param>
        private void PrepareCompleteInfo (StringBuilder apptInfoBlockScript, Appointment appt)
        {
            bool IsMultiUserAppt = appt.Users.Count > 1;
            bool IsRecurring = appt.IsRecurring.Value == 1;
            // Builds the body of a double-quoted script literal: each C# \\\" writes a backslash
            // and a quote, so the quotes around the subject survive inside that literal. The
            // subject text itself is HTML-encoded.
            string sSubjectMsg = "\\\"" + Page.Server.HtmlEncode(appt.Text.Value) + "\\\" on ";
            // Date and time strings are parsed with the invariant culture but formatted with the
            // server's current culture.
            sSubjectMsg += DateTime.Parse(appt.DateTime.DateValue, System.Globalization.CultureInfo.InvariantCulture).ToLongDateString() + " at ";
            sSubjectMsg += DateTime.Parse(appt.DateTime.TimeValue, System.Globalization.CultureInfo.InvariantCulture).ToShortTimeString() + " ";

            sSubjectMsg = sSubjectMsg.Replace("\r\n", "\\n");   // need \n to remain escaped so the C# isnt going to unescape them
            int acKey = appt.RecordId.Value;
            // Every appointment goes into ApptInfo and AllApptKeys. Group and recurring keys also
            // go into their own arrays, so one appointment can appear in both.
            apptInfoBlockScript.AppendFormat("ApptInfo.push(\"{0}\");", sSubjectMsg);
            if (IsMultiUserAppt) {
                apptInfoBlockScript.AppendFormat("GroupAppKeys.push('{0}');", appt.Key);
            }
            if (IsRecurring) {
                apptInfoBlockScript.AppendFormat("RecAppKeys.push('{0}');", appt.Key);
            }
            apptInfoBlockScript.AppendFormat("AllApptKeys.push('{0}');", appt.Key);
        }

        /// <summary>
        /// Returns true on the first user whose value equals the owner filter's selection. Passing
        /// true includes the logged-in user, so their own calendar always qualifies when they are
        /// selected.
        /// </summary>
        private bool CanModifySelectedUsersAppointment ()
        {
            OptionList users = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(Session, /* include self */ true, optAccess);
            foreach (Option userOption in users)
            {
                if (userOption.FieldValue.CompareTo(OwnerFilter.Value) == 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same check as above, but against the users whose hotlist the logged-in user may see or
        /// modify.
        /// </summary>
        private bool CanModifySelectedUsersTask()
        {
            OptionList users = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(Session, /* include self */ true, optAccess);

            foreach(Option userOption in users)
            {
                if (userOption.FieldValue.CompareTo(OwnerFilter.Value) == 0)
                {
                    return true;
                }
            }
            return false;
        }
        

        private void SortRecords (DataTable tblEntries)
        {
            // With no sort requested, falls back to column 2 when the table has more than two
            // columns, otherwise to column 0. In the layout built by AddTableCols, index 2 is the
            // friendly date/time column.
            if (SortExpression == "" || SortExpression == null) 
            {
                int col = tblEntries.Columns.Count > 2 ? 2 : 0;
                SortExpression = tblEntries.Columns [col].ColumnName;
            }
            string sort = "";
            try 
            {
                // In the expression returned, every DATA is replaced with the SORT prefix, which
                // matches the names of the hidden twin columns that AddTableCols creates.
                sort = MaxGridBase.GetRealSortExpression (tblEntries, SortExpression).Replace ("DATA", SORT_PREFIX);
                tblEntries.DefaultView.Sort = sort;
            }
            catch	// sorting might have errored out if the field isnt allowed for sorting
            {
                // Retries with the default column. If that also fails, the exception propagates
                // out of SortRecords.
                int col = tblEntries.Columns.Count > 2 ? 2 : 0;
                SortExpression = tblEntries.Columns[col].ColumnName;
                sort = MaxGridBase.GetRealSortExpression (tblEntries, SortExpression).Replace ("DATA", SORT_PREFIX);
                tblEntries.DefaultView.Sort = sort;
            }
            // The resolved sort goes to the hidden input, and the plain column name to the hidden
            // field that Page_Load reads on the next request.
            hidCurrentSortExpression.Value = sort;

            Page.RegisterHiddenField (HiddenFieldForSorting, SortExpression);
        }

        private const string SORT_PREFIX = "SORT";
        /// <summary>
        /// Creates the columns for the taskset and puts them into the given dat table
        /// </summary>
        /// <param name="t1">the datatable to put in columns</param>
        private void AddTableCols(DataTable t1)
        {
            string col_date_time = m_StrResMgr.GetString(-1,"GEN_HOTLIST_COL_DATE_TIME");
            string col_priority = m_StrResMgr.GetString(-1,"GEN_HOTLIST_COL_PRIORITY");
            string col_task = m_StrResMgr.GetString(-1,"GEN_HOTLIST_COL_TASK");
            string col_name = m_StrResMgr.GetString(-1,"GEN_HOTLIST_COL_NAME");
            string col_co = m_StrResMgr.GetString(-1,"GEN_HOTLIST_COL_CO");
            string col_comp = m_StrResMgr.GetString(-1,"GEN_HOTLIST_COL_COMPL");

            // Key sits at index 0, then each visible column follows its hidden SORT-prefixed twin,
            // thirteen columns in all. The twin must come first for the duplicate numbering below
            // to match.
            DataColumn [] cols =
            {
                new DataColumn ("Key"),               // actual appointment key
                new DataColumn (SORT_PREFIX + col_date_time),           // sortable date/time
                new DataColumn (col_date_time),   // friendly date/time (handles sorting differently)
                new DataColumn (SORT_PREFIX + col_priority), //invisible priority for appt sort
                new DataColumn (col_priority),   // user friendly priority
                new DataColumn (SORT_PREFIX + col_task),
                new DataColumn (col_task),
                new DataColumn (SORT_PREFIX + col_name),
                new DataColumn (col_name),
                new DataColumn (SORT_PREFIX + col_co),
                new DataColumn (col_co),
                new DataColumn (SORT_PREFIX + col_comp),
                new DataColumn (col_comp)
            };

            // c counts collisions among SORT columns only. Example: if two resource strings both
            // return "X", the second SORTX raises c to 1 and becomes SORTX_DupErr_1, and its twin
            // X becomes X_DupErr_1. A renamed column that still collides throws from the second
            // Add.
            int c = 0;
            foreach (DataColumn col in cols)
            {
                try 
                {
                    t1.Columns.Add (col);
                }
                catch (DuplicateNameException) 
                {
                    if (col.ColumnName.StartsWith(SORT_PREFIX)) { ++c;}
                    col.ColumnName = col.ColumnName + "_DupErr_" + c;
                    t1.Columns.Add(col);
                }
            }
        }

        /// <summary>
        /// Appends one script statement per call; += on the initially null string starts it
        /// cleanly. The client key is URL-encoded, while obj.Key is inserted as it is.
        /// </summary>
        private void PrepareClientArray(MxAbObject obj, string sClientKey)
        {
            // if this appointment doesn't have an associated ab object then we can skip the pre/post fetching of the window
            if (sClientKey == "") {return;}

            g_ClientArrayScript += 
                String.Format(
                "clientArray[caCount++] = new clientArrayItem(\"{0}\", \"{1}\");"
				, obj.Key
                , Page.Server.UrlEncode(sClientKey)
                );
        }


        /// <summary>
        /// The string manager must come from session before the menus are added and before
        /// Page_Load runs. If the session entry is missing, the first GetString call throws
        /// NullReferenceException.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];
            AddMenu(new TopMenu(m_StrResMgr.GetString(-1, "MNU_HOTLIST_EDIT"), "../images/header/dd/edit_ico.gif"));
            AddMenu(new TopMenu(m_StrResMgr.GetString(-1, "MNU_HOTLIST_VIEW"), "../images/header/dd/view_ico.gif"));
            AddMenu(new TopMenu(m_StrResMgr.GetString(-1, "MNU_ABOOK_ACTIONS"), "../images/header/dd/actions_ico.gif"));
            AddMenu(new TopMenu(m_StrResMgr.GetString(-1, "MNU_ABOOK_PRINT"), "../images/header/dd/print_ico.gif"));
            this.pageSectionName = m_StrResMgr.GetString(-1, "GEN_SHORTCUT_TITLE_TASK");   //Task List
            // Handlers are attached before base.OnInit so they are in place for the postback
            // events the base page raises.
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {
            this.PanelPostBack += new MaxPage.PanelPostBackEventHandler(Hotlist_PanelPostBack);
            this.MenuPostBack += new MaxPage.MenuPostBackEventHandler(Hotlist_MenuPostBack);
            this.PersonalizePostBack += new MaxPage.PersonalizePostBackEventHandler(Hotlist_PersonalizePostBack);
        }

        private void tasks_ColumnSetupChange(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Parameter1 is the record key. Parameter2 goes through Convert.ToBoolean, so a missing
        /// value reads as false. Tasks and appointments pass different first arguments to
        /// KeyManager.Update. The grid is refilled whatever the command was.
        /// </summary>
        private void Hotlist_PanelPostBack ()
        {
            if (Request.Form ["Command"] == "COMPLETETASK")
            {
                this.CompleteTask(Request.Form["Parameter1"], Convert.ToBoolean (Request.Form["Parameter2"]));
                KeyManager.Update(9, Request.Form["Parameter1"]);
            }
            if (Request.Form ["Command"] == "COMPLETEAPPT")
            {
                this.CompleteAppt(Request.Form["Parameter1"], Convert.ToBoolean (Request.Form["Parameter2"]));
                KeyManager.Update(8, Request.Form["Parameter1"]);
            }
            FillGrid ();
        }
        /// <summary>
        /// A null key does nothing. The task access object is created once per request and reused
        /// by the menu handler. Nothing is written when the completed value already matches; a
        /// failed update sets ErrorMessage instead of throwing.
        /// </summary>
        private void CompleteTask (string key, bool IsCompleted, bool ReverseCurrentState)
        {
            if (key == null)
                return;
            if (taskAccess == null)
            {
                taskAccess = Master.CreateTaskAccess (LoginString);
            }
            TaskList TL = taskAccess.ReadList (Search.KEY(key));
            Valraria.Data.Task Task = TL[0];
            int NewCompleteValue = IsCompleted ? 1 : 0;
            if (Task != null) 
            {
                // Reversing ignores IsCompleted. A stored value of 2, for example, gives Abs(1) =
                // 1.
                if (ReverseCurrentState)
                {
                    NewCompleteValue = Math.Abs(Task.Completed.Value - 1); // 1 - 1 = 0, 0 - 1 = Abs(-1) = 1
                }
                if (Task.Completed.Value > 0)
                {
                    htCompletedActivities.Add (Task.Key, Task.Key);
                }
                if (Task.Completed.Value != NewCompleteValue)
                {
                    Task.Completed.Value = NewCompleteValue;
                    try
                    {
                        taskAccess.Update (Task);
                    }
                    catch {ErrorMessage = m_StrResMgr.GetString(-1,"MSG_EXP_HOTLIST_TASK_MODIFY");}
                }
            }
        }
        private void CompleteTask (string key, bool IsCompleted)
        {
            CompleteTask(key, IsCompleted, false);
        }
        private void CompleteAppt (string key, bool isCompleted, bool ReverseCurrentState)
        {
            if (key == null)
                return;
            // A new appointment access object is created on every call, unlike the lazily cached
            // task access.
            apptAccess = Master.CreateAppointmentAccess (LoginString);
            AppointmentList apptList = apptAccess.ReadListSpecial (key, "", "", "", "", false, 0);
            // appt == null is more precise.  But if key is invalid, AppointmentAccess.ReadList() will generate NotFound exception.  
            // if AppointmentAccess.ReadListSpecial() can't find the key, then apptList.Count will be == 0. 
            if (apptList.Count > 0)
            {
                Valraria.Data.Appointment appt = apptList[0];
                int NewCompleteValue = isCompleted ? 1 : 0;
                if (appt != null)
                {
                    if (ReverseCurrentState)
                    {
                        NewCompleteValue = Math.Abs(appt.Completed.Value - 1); // 1 - 1 = 0, 0 - 1 = Abs(-1) = 1
                    }
                    if (appt.Completed.Value > 0)
                    {
                        htCompletedActivities.Add (appt.Key, appt.Key);
                    }
                    if (appt.Completed.Value != NewCompleteValue)
                    {
                        appt.Completed.Value = NewCompleteValue;
                        try
                        {
                            // The update's scope, all users and all occurrences, comes from the
                            // hidden inputs set on the client.
                            apptAccess.Update (appt, Convert.ToBoolean (forAllUsers.Value), Convert.ToBoolean (forAllOccurences.Value));
                        }
                        catch {ErrorMessage = m_StrResMgr.GetString(-1,"MSG_EXP_HOTLIST_APPT_MODIFY");}
                    }
                }
            }
        }
        private void CompleteAppt (string key, bool IsCompleted)
        {
            CompleteAppt (key, IsCompleted, false);
        }

        /// <summary>
        /// Each filter and button is built only while its field is null. A second call in the same
        /// request, from tasks_FilterChange, keeps the existing objects, while a new request builds
        /// them all again.
        /// </summary>
        private void SetFilters()
        {
            if (DateRangeFilter == null) 
            {
                OptionList dateRange = new OptionList();
                // Option values are fixed identifiers, and only the two week labels are localized.
                // Page_Load and tasks_FilterChange compare against the values Today and Custom.
                dateRange.Add (new Option (0, "Today", "Today"));
                dateRange.Add (new Option (0, "Tomorrow", "Tomorrow"));
                dateRange.Add (new Option (0, "Yesterday", "Yesterday"));
                dateRange.Add (new Option (0, m_StrResMgr.GetString(-1, "MNU_HOTLIST_THIS_WEEK"), "ThisWeek"));
                dateRange.Add (new Option (0, m_StrResMgr.GetString(-1, "MNU_HOTLIST_NEXT_WEEK"), "NextWeek"));
                dateRange.Add (new Option (0, "Custom", "Custom"));
                string dateSelected ="";
                if (IsCustomRangeOn) {
                    dateSelected = "Custom";
                }
                DateRangeFilter = new MaxGridFilter(DateRangeFilterID, m_StrResMgr.GetString(-1, "MNU_HOTLIST_FILTER"), dateRange, dateSelected);
                DateRangeFilter.FilterFormatString = "";
                DateRangeFilter.AllOption = false;
            }
            if (OwnerFilter == null)
            {
                // The options are copied into a new list so that removing and inserting entries
                // below does not alter the returned list.
                OptionList users = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(Session, false, optAccess);
                OptionList doppleUsers = new OptionList();
                // Assign only those users can be viewed by the login user.
                foreach (Option userOption in users)
                {
                    doppleUsers.Add(userOption);
                }

                // remove the current user and then readd him at the top of the list
                int index = 0;
                // Removes the first option carrying the current user's key. The break stops
                // enumeration right after the removal.
                foreach (Option userOption in doppleUsers) 
                {
                    if (userOption.FieldValue == CurrentUser.Key) {                    
                        doppleUsers.Remove(index);
                        break;
                    }
                    ++index;
                }
                
                // On first load a separator is inserted, and then the heading goes above it. The
                // list reads heading, separator, other users, and both top rows select the current
                // user. Postbacks get no separator.
                if (!IsPostBack)
                {
                    doppleUsers.Insert(0, new Option(0, "---------------------", CurrentUser.Key));
                }
                doppleUsers.Insert(0, new Option(0, Server.HtmlDecode(m_StrResMgr.GetString(-1,"GEN_HOTLIST_SHOW")), CurrentUser.Key));
                // The initial selection comes from the session, or is the current user when the
                // session holds none.
                OwnerFilter = new MaxGridFilter (OwnerFilterID, m_StrResMgr.GetString(-1, "MNU_HOTLIST_USER"), doppleUsers, SelectedUserKey);
                // The owner filter is an equality search on OwnerKey with a {0} placeholder. The
                // date filter's format string is empty.
                OwnerFilter.FilterFormatString = Search.EQ("OwnerKey", "{0}");
                OwnerFilter.AllOption = false;

            }

            if (btnColumnSetup == null) {
                btnColumnSetup = new MaxGridToolbarButton (
                    "HotListColSetup", 
                    "..\\images\\HotlistGrid\\btnColumnSetup.gif", 
                    m_StrResMgr.GetString(-1,"GEN_COL_SETUP_DIALOG_TITLE"), 
                    "columnSetupDlg()"
                    );
                btnColumnSetup.Disabled = false;
            }

            if (BuildListButton == null)
            {
                BuildListButton = new MaxGridToolbarButton("BuildList", "..\\images\\HotlistGrid\\btn_buildTask.gif", m_StrResMgr.GetString(-1, "GEN_HOTLIST_BUILD"), "buildListDialogButton()");
            }

            if (ViewInAbButton == null)
            {
                // Starts disabled, with its own disabled image and a script of false.
                ViewInAbButton = new MaxGridToolbarButton("ViewInAb", "..\\images\\HotlistGrid\\btnViewInAB_enable.gif", m_StrResMgr.GetString(-1, "GEN_HOTLIST_VIEW_ABOOK"), "false");
                ViewInAbButton.Disabled = true;
                ViewInAbButton.DisabledImageUrl = "..\\images\\HotlistGrid\\btnViewInAB_disable.gif";
            }

            if (btnExportToExcel == null) 
            {
                btnExportToExcel = new MaxGridToolbarButton (
                    "ExportToExcel", 
                    "..\\images\\Grid\\btn_exportToExcel.gif",
                    m_StrResMgr.GetString(-1,"MNU_EXPORTTO_EXCEL"),
                    "ExportToExcel('Hotlist')"
                    );
                btnExportToExcel.Disabled = false;
                btnExportToExcel.DisabledImageUrl = "\\images\\Grid\\btn_exportToExcel.gif";
            }
            // only create the adv export button if adv export is enabled
            if (btnAdvExportToExcel == null && MaxData.IsAdvancedExportEnabled()) 
            {
                btnAdvExportToExcel = new MaxGridToolbarButton (
                    "ExportToExcel",
                    "..\\images\\Grid\\btn_advExportToExcel.gif",
                    m_StrResMgr.GetString(-1,"MNU_EXPORTTO_EXCEL_WITHFORMAT"),
                    "ExportToExcel('Hotlist', 'true')"
                    );
                btnAdvExportToExcel.Disabled = false;
                btnAdvExportToExcel.DisabledImageUrl = "\\images\\Grid\\btn_exportToExcel.gif";
            }

            if (ckShowAppointment == null) 
            {
                // The checkbox is created unchecked.
                ckShowAppointment = new MaxGridToolbarCheckbox("ShowAppointment", m_StrResMgr.GetString(-1,"GEN_ACT_SHOW_APPT"), false,"");
                ckShowAppointment.Disabled = false;
            }

        }

        /// <summary>Event for when a filter changes</summary>
        private void tasks_FilterChange (object sender, string filterID ) 
        {
            if (filterID.Equals(ckShowAppointment.ID))
            {
                ShowAppointment = ckShowAppointment.Checked;
            }
            if (filterID.Equals(OwnerFilter.ID))
            {
                SelectedUserKey = OwnerFilter.Value;
            }
            IsCustomRangeOn = (DateRangeFilter.Value == "Custom");
            SetFilters();
            FillGrid();
        }

        /// <summary>
        /// Creates the task access object if needed. Every menu ID, recognised or not, ends in a
        /// grid refill.
        /// </summary>
        private void Hotlist_MenuPostBack (string menuId)
        {
            if (taskAccess == null)
            {
                taskAccess = Master.CreateTaskAccess (LoginString);
            }
            

            switch (menuId)
            {
                case "ddCarryForwardOn" :
                {
                    CarryForward = true;
                    break;
                }
                case "ddCarryForwardOff" :
                {
                    CarryForward = false;
                    break;
                }
                case "ddAddTask":
                {
                    break;
                }
                case "ddDelete":
                {
                    DeleteTasks();
                    break;
                }
                case "ddMarkCompleted":
                {
                    MarkCompleted();
                    break;
                }
                case "ddReassign":
                {

                    this.Reassign();
                    break;
                }
                case "ddModifyTask":
                {
                    break;
                }
                case "MAKE_SELECTED_LIST_CURRENT" :
                {
                    // Passes the grid name, the search session ID, the script panel and a menu ID
                    // to the shared helper.
                    Common.MakeSelectedListCurrent(this, "tasks", SearchStringSessionID, this.ScriptHolder, "ddmenucmd005");
                    break;
                }                
                case "CLEAR_LIST" :
                {
                    DoClearList = true;
                    break;
                }
            }
            FillGrid ();
        }
        private void Reassign () 
        {
            string User = Session["ReassignToUser"] as string;
            // A missing or empty target user in the session ends the reassignment immediately.
            if (User == null || User == "")
            {
                return;
            }
        }
        private void MarkCompleted ()
        {
        }
        private void DeleteTasks() 
        {
            // Ticked rows take precedence; the current row is deleted only when nothing is ticked.
            foreach (string key in MaxGrid2.ChosenKeysOf(this, tasks.UniqueID))
            {
                DeleteTask(key);
            }
        }
        /// <summary>
        /// Each key goes to the provider in its own one-element list, so deletions happen one call
        /// at a time. This relies on a provider already being registered for the grid.
        /// </summary>
        private void DeleteTask(string key)
        {
            // The grid's provider deletes a task or an appointment as the toolbar's Delete does.
            MaxGrid2DataServer.FindDataProvider(this, tasks.ID).OnDeleteRecords(new ArrayList(new string[] { key }));
        }
        /// <summary>
        /// Personalization changes only trigger a refill, so the grid redraws with the updated
        /// settings.
        /// </summary>
        private void Hotlist_PersonalizePostBack()
        {
            FillGrid();
        }
    }
}
