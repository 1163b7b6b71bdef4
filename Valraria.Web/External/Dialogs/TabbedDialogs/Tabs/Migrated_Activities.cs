/*
 * Lists the tasks linked to the entry in the "key" query string, plus its appointments when
 * enabled, in one MaxGridBase grid with date-range and owner filters, sorting, paging, completion
 * checkboxes and deletion. Page_Load reads the login and query parameters, writes the client
 * script and builds the filters. It then acts on the Command hidden field, which the client
 * functions fill before calling fakepostback. Display clears those fields and rebuilds the grid
 * through FillGrid. Filter choices, the custom-range flag, carry-forward and show-appointments
 * settings are kept in Session or Storage, so they persist across requests.
 */
#pragma warning disable 1591

#region Condition: CODEBEHIND

using System;
using System.Data;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Web.UI;
using Valraria.Web.UI.MaxGrid;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs {
    
    
    public partial class Migrated_Activities : Activities {
        private const string hotlist_currentUserKey = "hotlist_currentUserKey";
        /// <summary>
        /// Also the element id the client functions OCDR and callBuildListDialog look up, so the
        /// two must stay identical.
        /// </summary>
        private const string DateRangeFilterID = "ActivityDateRangeFilter";
        private const string OwnerFilterID = "ActivityOwnerFilter";
        /// <summary>
        /// Session key for the flag that forces the date filter to show "Custom" after the custom
        /// filter dialog has been used.
        /// </summary>
        private const string CustomRangeSessionID = "CustomRangeIsOn";
        private const string CarryForwardSessionID = "HotlistCarryForward";
        /// <summary>
        /// Name of a hidden field that carries the sort expression from one postback to the next.
        /// FillGrid writes it and ReadParameters reads it.
        /// </summary>
        private const string HiddenFieldForSorting = "taskSortExpr";

        /// <summary>
        /// Parameter1 to Parameter4 and Command are written by the client functions doComplete and
        /// doCompleteAppt and read back through Request.Form. Display blanks them after each use.
        /// </summary>
        protected HtmlInputHidden Parameter1;
        protected HtmlInputHidden Parameter2;
        protected HtmlInputHidden Parameter3;
        protected HtmlInputHidden Parameter4;
        protected HtmlInputHidden Command;
        protected PlaceHolder scriptHolder;
        protected Label SelectorLabel;
        protected DropDownList ActivitiesSelector;
        protected Button DetailsButton;
        protected MaxGridBase ActivitiesGrid;
        protected HtmlForm Form1;

        /// <summary>
        /// Created once per request by SetFilters. Its null checks keep repeated SetFilters calls
        /// from adding the same filter or toolbar item twice.
        /// </summary>
        private MaxGridFilter DateRangeFilter;
        private MaxGridFilter OwnerFilter;
        protected MaxGridToolbarButton BuildListButton;
        protected MaxGridToolbarButton MoreButton;
        protected MaxGridToolbarCheckbox ShowAppointmentsCheckbox;

        private string SortExpression;
        private TaskAccess taskAccess;
        private AppointmentAccess apptAccess;
        private Valraria.Data.UserAccess userAccess;
        private string LoginString;
        private AddressBookMaster Master;
        private Valraria.Data.User CurrentUser;
        private string CurrentEntryKey;
        private string CurrentMode;

        /// <summary>
        /// On first read the getter stores false, so the session key exists from then on. The
        /// setter uses Session.Add, which replaces any earlier value.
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
        /// Defaults to the user's calendar ForwardUnfinished setting (1 means true) the first time
        /// it is read in a session. CurrentUser must already be set, as Page_Load does.
        /// </summary>
        private bool CarryForward {
            get {
                if (Session[CarryForwardSessionID] == null) {
                    CarryForward = CurrentUser.Calendar.ForwardUnfinished.Value == 1;
                }
                return Convert.ToBoolean(Session[CarryForwardSessionID]);
            }
            set {
                Session.Add(CarryForwardSessionID, value);
            }
        }

        /// <summary>
        /// Returns false until the toolbar checkbox has been changed once. Only
        /// ActivitiesGrid_FilterChange writes it.
        /// </summary>
        private bool ShowAppointments {
            get {
                if (Session["ShowAppointments"] == null) {
                    return false;
                }
                return Convert.ToBoolean(Session["ShowAppointments"]);
            }
            set {
                Session["ShowAppointments"] = value;
            }
        }

        /// <summary>
        /// Filters must exist before any command runs, because each command ends in Display, which
        /// uses them in FillGrid. Each command value is compared separately, and every command
        /// redisplays the grid. A first request with no command simply displays it.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            LoginString = Valraria.External.UserAccess.CheckLogin(this);
            Master = (AddressBookMaster)Session["maxAb"];
            CurrentUser = (Valraria.Data.User)Session["loggedInUser"];
            ReadParameters();
            PrepareJavascript();
            SetFilters();
            if (Request.Form["Command"] == "ddDelete") {
                DeleteActivities();
            }
            if (Request.Form["Command"] == "COMPLETETASK") {
                // Parameter2 is the checkbox's checked state as "true" or "false". This overload
                // passes ReverseCurrentState as true, so the stored state is flipped and that
                // value is not used.
                DoComplete(Request.Form["Parameter1"], Convert.ToBoolean(Request.Form["Parameter2"]));
            }
            if (Request.Form["Command"] == "REFRESH") {
                Display();
            }
            if (!IsPostBack) {
                Display();
            }
        }

        /// <summary>
        /// Object type 9 keys are handled as tasks and type 8 keys as appointments, matching what
        /// GetTask and GetAppointment accept. GetTask and GetAppointment also create the access
        /// object that Update then uses. With ReverseCurrentState, Math.Abs(value - 1) flips 0 to 1
        /// and 1 to 0. For appointments, Parameter3 and Parameter4 carry the client's answers on
        /// updating the whole group or the recurring series.
        /// </summary>
        private void DoComplete(string key, bool IsCompleted, bool ReverseCurrentState) {
            if (key == null) {
                return;
            }
            int completed = IsCompleted ? 1 : 0;
            if (ObjectType.GetObjectType(key) == 9) {
                Task task = GetTask(key);
                if (task != null) {
                    if (ReverseCurrentState) {
                        completed = Math.Abs(task.Completed.Value - 1);
                    }
                    task.Completed.Value = completed;
                    try {
                        taskAccess.Update(task);
                        ActivitiesGrid.RemoveSelection(key);
                    } catch {
                    }
                }
            } else if (ObjectType.GetObjectType(key) == 8) {
                bool updateGroup = Request.Form["Parameter3"] == "true";
                bool updateRecurring = Request.Form["Parameter4"] == "true";
                Appointment appt = GetAppointment(key);
                if (appt != null) {
                    if (ReverseCurrentState) {
                        completed = Math.Abs(appt.Completed.Value - 1);
                    }
                    appt.Completed.Value = completed;
                    try {
                        apptAccess.Update(appt, updateGroup, updateRecurring);
                        ActivitiesGrid.RemoveSelection(key);
                    } catch {
                    }
                }
            }
            Display();
        }

        private void DoComplete(string key, bool IsCompleted) {
            DoComplete(key, IsCompleted, true);
        }

        /// <summary>
        /// Deletes every selected key, clears the grid's selection, and redisplays even when
        /// nothing was selected.
        /// </summary>
        private void DeleteActivities() {
            if (ActivitiesGrid.Selection.Count > 0) {
                for (int i = 0; i < ActivitiesGrid.Selection.Count; i++) {
                    DeleteActivity(ActivitiesGrid.Selection[i] as string);
                }
                ActivitiesGrid.RemoveSelections();
            }
            Display();
        }

        /// <summary>
        /// Any key whose object type is not 9 is deleted as an appointment. A failed delete is
        /// reported with an alert, and the remaining keys are still processed.
        /// </summary>
        private void DeleteActivity(string key) {
            if (apptAccess == null) {
                apptAccess = Master.CreateAppointmentAccess(LoginString);
            }
            if (taskAccess == null) {
                taskAccess = Master.CreateTaskAccess(LoginString);
            }
            if (ObjectType.GetObjectType(key) == 9) {
                try {
                    taskAccess.Delete(key);
                } catch (Exception ex) {
                    jscript.alert(this, "Unable to delete a task - probably it has been deleted by another user." + ex.ToString());
                }
            } else {
                try {
                    apptAccess.Delete(key);
                } catch {
                    jscript.alert(this, "Unable to delete an appointment - probably it has been deleted by another user.");
                }
            }
        }

        /// <summary>
        /// Never returns null: it throws when the key is not a type 9 key or when the search finds
        /// no task.
        /// </summary>
        private Task GetTask(string key) {
            int objectType = ObjectType.GetObjectType(key);
            if (objectType == 9) {
                if (taskAccess == null) {
                    taskAccess = Master.CreateTaskAccess(LoginString);
                }
                TaskList list = taskAccess.ReadList(Search.KEY(key));
                if (list.Count > 0) {
                    return list[0];
                }
                throw new Exception("Activities::GetTask::Task not found (key=" + key + " )");
            }
            throw new Exception("Activities::GetTask::Expected key of a Task (key=" + key + ", RealObjectType=" + objectType + " )");
        }

        /// <summary>
        /// Reads the appointment by passing only the key to ReadListSpecial. Like GetTask, it
        /// throws rather than returning null.
        /// </summary>
        private Appointment GetAppointment(string key) {
            int objectType = ObjectType.GetObjectType(key);
            if (objectType == 8) {
                if (apptAccess == null) {
                    apptAccess = Master.CreateAppointmentAccess(LoginString);
                }
                AppointmentList list = apptAccess.ReadListSpecial(key, "", "", "", "", false, 0);
                if (list.Count > 0) {
                    return list[0];
                }
                throw new Exception("Activities::GetAppointment::Appointment not found (key=" + key + " )");
            }
            throw new Exception("Activities::GetAppointment::Expected key of a Appointment (key=" + key + ", RealObjectType=" + objectType + " )");
        }

        private void ReadParameters() {
            Images.SetPortalFolderName(this);
            CurrentEntryKey = Request.QueryString["key"];
            CurrentMode = Request.QueryString["mode"];
            // When the hidden sort field is absent, Request returns null, so SortExpression can
            // end up null. FillGrid treats null and "" the same.
            SortExpression = "";
            if (Page.Request[HiddenFieldForSorting] != "") {
                SortExpression = Convert.ToString(Page.Request[HiddenFieldForSorting]);
            }
        }

        /// <summary>
        /// Clearing the command fields keeps the next postback from sending the last command back
        /// to Page_Load.
        /// </summary>
        private void Display() {
            ActivitiesSelector.Items.Add("All Appointments and Tasks");
            ClearCommandAndParams();
            DetailsButton.Enabled = false;
            SetFilters();
            FillGrid();
        }

        private void FillGrid() {
            // Position of the date column in the DataDisseminator column set. The other column
            // positions below are derived from it: icons go to columns 4 and 2, and checkboxes to
            // columns 11 and 12.
            int dateColumn = 5;
            if (taskAccess == null) {
                taskAccess = Master.CreateTaskAccess(LoginString);
            }
            if (apptAccess == null) {
                apptAccess = Master.CreateAppointmentAccess(LoginString);
            }
            if (userAccess == null) {
                userAccess = Master.CreateUserAccess(LoginString);
            }
            taskAccess.CarryForward = CarryForward;

            // A custom search stored in HotlistSearchText replaces the default search, which is by
            // the current entry's key.
            string searchString = Session["HotlistSearchText"] as string;
            if (searchString == null) {
                searchString = Search.KEY(CurrentEntryKey);
            }
            // DateRange is configured statically on each call so it builds the range condition for
            // the DateTime field in the current culture's short date format.
            DateRange.page = this;
            DateRange.fieldName = "DateTime";
            DateRange.IsForTasks = true;
            DateRange.DateFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
            Storage storage = new Storage(this);
            // The date-range condition is joined to any search with AND. On its own it becomes the
            // whole search.
            if (searchString != "") {
                searchString = Search.AND(searchString, DateRange.CreateFilterRange(DateRangeFilter.Value, storage.HotlistCustomRangeStart, storage.HotlistCustomRangeEnd));
            } else {
                searchString = DateRange.CreateFilterRange(DateRangeFilter.Value, storage.HotlistCustomRangeStart, storage.HotlistCustomRangeEnd);
            }
            // Adds the Owner condition when a user is chosen. The "(Everyone)" option has value ""
            // and leaves the search unrestricted.
            searchString = OwnerFilter.FilterStringAndDecode(searchString, this);

            DataTable table = PrepareTable();
            TaskList taskList = taskAccess.ReadList(searchString);
            AppointmentList apptList = null;
            // Users whose hotlists the current user may modify. PrepareTaskRow uses this list to
            // decide whether each completion checkbox is enabled.
            UserList userList = userAccess.ReadHotlistUserModifyList(CurrentUser.Key);
            foreach (Task task in taskList) {
                PrepareTaskRow(table, task, userList);
            }
            // apptList stays null when appointments are hidden. FindActivityByKey reads it only
            // under the same ShowAppointments condition.
            if (ShowAppointments) {
                apptList = GetAppointmentsList();
                foreach (Appointment appt in apptList) {
                    PrepareAppointmentRow(table, appt);
                }
            }

            // The default sort is the date column. Any other column sorts on its SORT-prefixed
            // companion; for example, "Priority" becomes "SORTPriority".
            if (SortExpression == "" || SortExpression == null) {
                SortExpression = table.Columns[dateColumn].ColumnName;
            }
            if (SortExpression != table.Columns[dateColumn].ColumnName) {
                table.DefaultView.Sort = "SORT" + SortExpression;
            } else {
                table.DefaultView.Sort = SortExpression;
            }
            // Writes the expression back so ReadParameters gets it on the next postback.
            Page.RegisterHiddenField(HiddenFieldForSorting, SortExpression);

            ActivitiesGrid.HideSortingColumns = true;
            ActivitiesGrid.DataSource = table.DefaultView;
            ActivitiesGrid.EnableViewState = true;
            ActivitiesGrid.DataBind();
            ActivitiesGrid.ResetCurrentRow(SortExpression);

            DataView view = (DataView)ActivitiesGrid.DataSource;
            // Visits only the rows shown on the current page. With page index 1 and page size 10,
            // rows 10 to 19 are visited, stopping earlier at the end of the view or of the grid's
            // items. gridRow is the row's position on the page, 0 to 9.
            for (int row = ActivitiesGrid.CurrentPageIndex * ActivitiesGrid.PageSize; row < view.Count && row - ActivitiesGrid.CurrentPageIndex * ActivitiesGrid.PageSize < ActivitiesGrid.Items.Count; row++) {
                object activity = FindActivityByKey(view[row][0] as string, taskList, apptList);
                int gridRow = row - ActivitiesGrid.CurrentPageIndex * ActivitiesGrid.PageSize;
                ActivitiesGrid.AddCustomIcon(gridRow, dateColumn - 1, GetIconTypeUrl(activity));
                // The type icon's file name comes from the object's class name, for example
                // "iconTask.gif" or "iconAppointment.gif".
                ActivitiesGrid.AddCustomIcon(gridRow, dateColumn - 3, string.Format("../../../images/icon{0}.gif", activity.GetType().Name));
            }
            ActivitiesGrid.ConvertToCheckboxType2(dateColumn + 6);
            ActivitiesGrid.ConvertToCheckboxType2(dateColumn + 7);
        }

        /// <summary>
        /// Appointments use the start and end dates stored in the session for the current filter
        /// range. With carry-forward on, the start moves back to 1 January 1900 so earlier
        /// unfinished items are included. The owner filter holds a user ID, which is converted to a
        /// user key here.
        /// </summary>
        private AppointmentList GetAppointmentsList() {
            string startDate = Session["StartDateOfFilterRange"] as string;
            Storage storage = new Storage(this);
            if (CarryForward) {
                startDate = MaxData.ParseStringToMxDate(new DateTime(1900, 1, 1).ToShortDateString());
            }
            string ownerKey = "";
            if (OwnerFilter.Value != "") {
                ownerKey = MaxData.GetUserByID(userAccess, OwnerFilter.Value).Key;
            }
            // The sixth argument is !ActivityShowDone, so the "show done" setting filters
            // appointments here. PrepareTaskRow filters tasks itself.
            return apptAccess.ReadListSpecial("", ownerKey, CurrentEntryKey, startDate, Session["EndDateOfFilterRange"] as string, !storage.ActivityShowDone, 0);
        }

        private DataTable PrepareTable() {
            DataTable table = new DataTable("list");
            table.Columns.AddRange(new DataDisseminator().ColumnSet());
            return table;
        }

        private void PrepareTaskRow(DataTable table, Task taskEntry, UserList uList) {
            Storage storage = new Storage(this);
            // A completed task is dropped when the user has chosen not to show done activities.
            if (taskEntry.Completed.Value == 1 && !storage.ActivityShowDone) {
                return;
            }
            DataDisseminator row = new DataDisseminator(table.NewRow());
            string owner = MaxData.GetUserDisplayNameByID(Page, userAccess, Valraria.Data.User.GetUserIdFromKey(taskEntry.Owner.Value));
            string text = TrimActivityText(taskEntry.Text.Value);
            // TimeValue is parsed with the invariant culture and shown in the current culture. A
            // timeless task shows only its date.
            string time = DateTime.Parse(taskEntry.DateTime.TimeValue, CultureInfo.InvariantCulture).ToShortTimeString();
            // The completion checkbox is enabled only if the task owner is the current user or
            // appears in uList. Otherwise the box is shown read-only.
            bool canModify = CanModifyTasksOfThisOwnerLight(Valraria.Data.User.GetUserIdFromKey(taskEntry.Owner.Value), uList);
            string checkboxCode = MaxGridBase.PrepareCheckboxCodeType2(taskEntry.Completed.Value, canModify, "doComplete(this);");
            if (taskEntry.Timeless.Value) {
                time = "";
            }
            row.Type(9);
            row.Key(taskEntry.Key);
            row.Text(text);
            row.DateTime(MaxData.ParseMxDateToSortDateTime(taskEntry.DateTime), DateTime.Parse(taskEntry.DateTime.DateValue).ToShortDateString() + " " + time);
            row.User(owner);
            row.Priority(taskEntry.Priority.Value);
            row.Complete(checkboxCode);
            table.Rows.Add(row.Row);
        }

        private void PrepareAppointmentRow(DataTable table, Appointment apptEntry) {
            // Registers this appointment's group, recurrence and description data.
            // doCompleteAppt's askAboutGroup and askAboutReccurring calls look it up by record id.
            PrepareCompleteInfo(apptEntry);
            DataDisseminator row = new DataDisseminator(table.NewRow());
            string users = GenerateUsersList(apptEntry);
            string text = TrimActivityText(apptEntry.Text.Value);
            string time = DateTime.Parse(apptEntry.DateTime.TimeValue, CultureInfo.InvariantCulture).ToShortTimeString();
            string encodedKey = Server.HtmlEncode(apptEntry.Key);
            // The appointment checkbox is always enabled. It calls doCompleteAppt with the
            // HTML-encoded key and the record id.
            string completeScript = string.Format("doCompleteAppt ('{0}', '{1}');", encodedKey, apptEntry.RecordId.Value);
            string checkboxCode = MaxGridBase.PrepareCheckboxCodeType2(apptEntry.Completed.Value, true, completeScript);
            row.Type(8);
            row.Key(apptEntry.Key);
            row.Text(text);
            row.DateTime(MaxData.ParseMxDateToSortDateTime(apptEntry.DateTime), DateTime.Parse(apptEntry.DateTime.DateValue).ToShortDateString() + " " + time);
            row.User(users);
            row.Priority(apptEntry.Priority.Value);
            row.Complete(checkboxCode);
            table.Rows.Add(row.Row);
        }

        /// <summary>
        /// Joins the display names of the appointment's users with ", ", then trims the result with
        /// TrimLongString to a 20-character limit. Returns "" when there are no users.
        /// </summary>
        private string GenerateUsersList(Appointment appt) {
            if (appt == null || appt.Users.Count == 0) {
                return "";
            }
            string users = "";
            for (int i = 0; i < appt.Users.Count; i++) {
                users += MaxData.GetUserDisplayNameByID(Page, userAccess, appt.Users[i].Id);
                if (i < appt.Users.Count - 1) {
                    users += ", ";
                }
            }
            return MaxData.TrimLongString(users, 20);
        }

        private string TrimActivityText(string Text) {
            int maxLength = 40;
            // The limit is 40 characters when the current entry's object type is 1, 10, 11 or 12,
            // and 60 otherwise.
            switch (ObjectType.GetObjectType(CurrentEntryKey)) {
            case 1:
            case 10:
            case 11:
            case 12:
                break;
            default:
                maxLength = 60;
                break;
            }
            int position = 0;
            Text = Text.Trim();
            // Removes line breaks at the very start. The loop ends as soon as IndexOf returns
            // anything other than 0, including -1 for text without a line break.
            while (position == 0) {
                if ((position = Text.IndexOf("\r\n")) == 0) {
                    Text = Text.Remove(0, 2);
                }
            }
            // Cuts the text to the limit and then at its first line break. "..." marks text that
            // continued. Example with a limit of 40: "Call back\r\nabout invoice" has a break at
            // position 9, before the last index (23), so the result is "Call back...".
            if (Text.Length > maxLength) {
                Text = Text.Substring(0, maxLength) + "...";
            }
            if ((position = Text.IndexOf("\r\n")) > 0) {
                int lastIndex = Text.Length - 1;
                Text = Text.Substring(0, position);
                if (position < lastIndex) {
                    Text += "...";
                }
            }
            return Text;
        }

        /// <summary>
        /// True when the owner is the current user or appears in uList. An empty list allows only
        /// the current user's own tasks.
        /// </summary>
        private bool CanModifyTasksOfThisOwnerLight(string userID, UserList uList) {
            if (userID == CurrentUser.UserId.Value) {
                return true;
            }
            foreach (Valraria.Data.User user in uList) {
                if (user.UserId.Value == userID) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Tasks are searched first. Appointments are searched only when shown. Returns null when
        /// no object has the key.
        /// </summary>
        private object FindActivityByKey(string key, TaskList taskList, AppointmentList apptList) {
            foreach (Task task in taskList) {
                if (task.Key == key) {
                    return task;
                }
            }
            if (ShowAppointments) {
                foreach (Appointment appt in apptList) {
                    if (appt.Key == key) {
                        return appt;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A non-zero icon type gives a calendar icon; for example, type 3 gives
        /// "../../../images/calendar/icon3_off.gif". Zero or a null activity gives the spacer path,
        /// whose trailing quote and width="15" only work where the grid places the URL inside a
        /// double-quoted attribute.
        /// </summary>
        private string GetIconTypeUrl(object activity) {
            if (activity != null) {
                string format = "../../../images/calendar/icon{0}_off.gif";
                int iconType;
                if (activity.GetType().Name == "Task") {
                    iconType = ((Task)activity).IconType.Value;
                } else {
                    iconType = ((Appointment)activity).IconType.Value;
                }
                if (iconType != 0) {
                    return string.Format(format, iconType);
                }
            }
            return "../../../images/spacer.gif\" width=\"15";
        }

        /// <summary>
        /// Grid events are wired before base.OnInit, so postback events such as paging, sorting and
        /// filter changes reach the handlers below.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            InitializeComponent();
            ActivitiesGrid.PageIndexChanged += new DataGridPageChangedEventHandler(ActivitiesGrid_PageIndexChanged);
            ActivitiesGrid.SortCommand += new DataGridSortCommandEventHandler(ActivitiesGrid_SortCommand);
            ActivitiesGrid.FilterChange += new MaxGridBase.FilterChangeEventHandler(ActivitiesGrid_FilterChange);
            base.OnInit(e);
        }

        private void InitializeComponent() {
        }

        private void SetFilters() {
            Storage storage = new Storage(this);
            if (DateRangeFilter == null) {
                // The fixed order matters: "Custom" is the sixth option, index 5, which the client
                // functions OCDR and callBuildListDialog select and test by index.
                OptionList ranges = new OptionList();
                ranges.Add(new Option(0, "Today", "Today"));
                ranges.Add(new Option(0, "Tomorrow", "Tomorrow"));
                ranges.Add(new Option(0, "Yesterday", "Yesterday"));
                ranges.Add(new Option(0, "This week", "ThisWeek"));
                ranges.Add(new Option(0, "Next week", "NextWeek"));
                ranges.Add(new Option(0, "Custom", "Custom"));
                string selectedRange = storage.ActivityDateRangeFilter;
                // Forces the dropdown to "Custom" after a custom range was chosen, whatever range
                // Storage holds.
                if (IsCustomRangeOn) {
                    selectedRange = "Custom";
                }
                DateRangeFilter = new MaxGridFilter(DateRangeFilterID, "Filter:", ranges, selectedRange);
                DateRangeFilter.FilterFormatString = "";
                DateRangeFilter.AllOption = false;
                ActivitiesGrid.AddFilter(DateRangeFilter);
                // The doubled braces are literal braces in string.Format. The script defines
                // onDateRangeFilterChange as the grid's postback for this filter and sets OCDR as
                // the dropdown's onchange handler.
                Page.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(string.Format("function onDateRangeFilterChange() {{ " + GetPostBackClientEvent(ActivitiesGrid, DateRangeFilter.PostBackChangeValue) + "}}\nGBI(\"{0}\").onchange = OCDR;", DateRangeFilterID))));
            }
            if (OwnerFilter == null) {
                OptionAccess optionAccess = Master.CreateOptionAccess(LoginString);
                // Options are the users whose hotlists the logged-in user can see or modify. The
                // filter's value is a user ID, which GetAppointmentsList converts to a key.
                OptionList owners = optionAccess.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(false);
                OwnerFilter = new MaxGridFilter(OwnerFilterID, "User:", owners, storage.ActivityOwnerFilter);
                OwnerFilter.FilterFormatString = Search.EQ("Owner", "{0}");
                OwnerFilter.AllOption = true;
                OwnerFilter.AllOptionText = "(Everyone)";
                OwnerFilter.AllOptionValue = "";
                ActivitiesGrid.AddFilter(OwnerFilter);
                // Exposes the chosen owner to the client in URL-encoded form.
                // ActivitiesGrid_FilterChange registers it again with the updated value.
                Page.RegisterHiddenField(hotlist_currentUserKey, Server.UrlEncode(OwnerFilter.Value));
            }
            if (BuildListButton == null) {
                BuildListButton = new MaxGridToolbarButton("BuildList", "../../../images/HotlistGrid/btn_buildTask.gif", "Custom Filter", "callBuildListDialog()");
                ActivitiesGrid.AddToolbarButton(BuildListButton);
            }
            if (ShowAppointmentsCheckbox == null) {
                ShowAppointmentsCheckbox = new MaxGridToolbarCheckbox("ShowAppts", "Show Appointments", ShowAppointments, "");
                ActivitiesGrid.AddToolbarButton(ShowAppointmentsCheckbox);
            }
            if (MoreButton == null) {
                MoreButton = new MaxGridToolbarButton("MoreButton", "More >>", "onMoreButtonClick()", true);
                MoreButton.AlignToRight = true;
                ActivitiesGrid.AddToolbarButton(MoreButton);
            }
        }

        private void PrepareJavascript() {
            string nextHour = MaxData.Date2StringNextHour();
            // Defines the client functions the grid uses. fakepostback posts back through
            // __doPostBack when it exists, or else submits the first form. doComplete and
            // doCompleteAppt fill Command and the parameters for Page_Load. callBuildListDialog
            // switches the date filter to Custom (index 5) when the filter dialog returns '1',
            // refreshes on '2', and does nothing otherwise. createTask and createAppt open modal
            // dialogs linked to the current entry.
            string script =
                "\r\n\r\n\t\t\t\tfunction fakepostback(id)\r\n\t\t\t\t{\r\n\t\t\t\t\tif ( typeof ( __doPostBack ) != 'undefined' )\r\n\t\t\t\t\t{\r\n\t\t\t\t\t\t__doPostBack( id,'')\r\n\t\t\t\t\t}\r\n\t\t\t\t\telse\r\n\t\t\t\t\t{\r\n\t\t\t\t\t\tvar theform = document.forms[0];\r\n\t\t\t\t\t\ttheform.submit();\r\n\t\t\t\t\t}\r\n\t\t\t\t}\r\n\r\n" +
                "\t\t\t\tfunction doComplete( obj )\r\n\t\t\t\t{\r\n\t\t\t\t\tvar key = MG2_getCurrentKey ( GridID );\r\n\t\t\t\t\t\r\n\t\t\t\t\tGBI (\"Parameter1\").value = key;\r\n\t\t\t\t\tGBI (\"Parameter2\").value = obj.checked;\r\n\t\t\t\t\tGBI (\"Command\").value = \"COMPLETETASK\";\r\n\t\t\t\t\tfakepostback('searchButton');\r\n\t\t\t\t}\r\n\r\n" +
                "\t\t\t\tfunction doCompleteAppt ( key, id )\r\n\t\t\t\t{\r\n\t\t\t\t\tGBI (\"Parameter1\").value = key;\r\n\t\t\t\t\tGBI (\"Parameter2\").value = 'true';\r\n\t\t\t\t\tGBI (\"Parameter3\").value = 'false';\r\n\t\t\t\t\tGBI (\"Parameter4\").value = 'false';\r\n\t\t\t\t\tGBI (\"Command\").value = \"COMPLETETASK\";\r\n\t\t\t\t\t\r\n\t\t\t\t\tif ( askAboutGroup ( id, 'modify' ) )\r\n\t\t\t\t\t{\t\r\n\t\t\t\t\t\tGBI (\"Parameter3\").value = 'true';\r\n\t\t\t\t\t}\r\n\t\t\t\t\tif ( askAboutReccurring ( id, 'change complete status for' ) )\r\n\t\t\t\t\t{\r\n\t\t\t\t\t\tGBI (\"Parameter4\").value = 'true';\r\n\t\t\t\t\t}\r\n\t\t\t\t\tfakepostback('searchButton');\r\n\t\t\t\t}\r\n\r\n\r\n" +
                "\t\t\t\tfunction callBuildListDialog()\r\n\t\t\t\t{\r\n\t\t\t\t\tvar bldRes = buildListDialog();\r\n\t\t\t\t\tif( bldRes == '1')\r\n\t\t\t\t\t{\r\n\t\t\t\t\t\tvar dd= GBI(\"ActivityDateRangeFilter\");\t// this has been set in the .cs code\r\n\t\t\t\t\t\tdd.selectedIndex = 5;\r\n\t\t\t\t\t\tonDateRangeFilterChange();\r\n\t\t\t\t\t\treturn;\r\n\t\t\t\t\t} \r\n\t\t\t\t\telse if ( bldRes == '2' )\r\n\t\t\t\t\t{\r\n\t\t\t\t\t\tfakepostback('searchButton');\r\n\t\t\t\t\t\treturn true;\r\n\t\t\t\t\t}\r\n\t\t\t\t\telse\r\n\t\t\t\t\t{\r\n\t\t\t\t\t\treturn false;\t// #46477 - do not refresh the list on Cancel\r\n\t\t\t\t\t}\r\n\t\t\t\t}\r\n\r\n" +
                "\t\t\t\tfunction OCDR()\r\n\t\t\t\t{\r\n\t\t\t\t\tvar dd= GBI(\"ActivityDateRangeFilter\");\t// this has been set in the .cs code\r\n\t\t\t\t\tif ( dd.selectedIndex != 5 )\r\n\t\t\t\t\t{\r\n\t\t\t\t\t\tonDateRangeFilterChange();\r\n\t\t\t\t\t\treturn;\r\n\t\t\t\t\t}\r\n\t\t\t\t\treturn callBuildListDialog();\r\n\t\t\t\t}\r\n\r\n" +
                "\t\t\t\tfunction openModalWindow(url,w,h)\r\n\t\t\t\t{\r\n\t\t\t\t\treturn window.showModalDialog(\r\n\t\t\t\t\t\turl, \r\n\t\t\t\t\t\twindow, \r\n\t\t\t\t\t\t\"edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:\"+w+\"px;dialogHeight:\"+(h)+\"px;\");\r\n\t\t\t\t}\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t   \r\n" +
                "\t\t\t\tfunction buildListDialog()\r\n\t\t\t\t{\r\n\t\t\t\t\tvar result = openModalWindow(\"../../Hotlist/ActivitiesFilter.aspx\", 280, 300);\r\n\t\t\t\t\treturn result;\r\n\t\t\t\t}\r\n\r\n" +
                "\t\t\t\tfunction stub (obj){}\r\n\r\n" +
                "\t\t\t\tfunction createTask ()\r\n\t\t\t\t{\r\n\t\t\t\t\tvar key = \"" + Server.UrlEncode(CurrentEntryKey) + "\";\t// this has been set in the .cs code\r\n\t\t\t\t\tvar result = window.showModalDialog(\"../../Hotlist/HotlistTask.aspx?mode=new&forActivities=1&key=\"  + key, \r\n\t\t\t\t\t\twindow, dialogWH(465,510) );\r\n\t\t\t\t\tif ( result == null ) result = '';\t\t\r\n\t\t\t\t\treturn ( result.toString() == '1');\r\n\t\t\t\t}\r\n\r\n" +
                "\t\t\t\tfunction createAppt ()\r\n\t\t\t\t{\r\n\t\t\t\t\tvar key = \"" + Server.UrlEncode(CurrentEntryKey) + "\";\t// this has been set in the .cs code\r\n\t\t\t\t\tvar nextHour = \"" + nextHour + "\";\t\t\t\t\t\t// this has been set in the .cs code\r\n\t\t\t\t\tvar result = window.showModalDialog( \"../../Calendar/Appointment.aspx?sParam=\" + nextHour + \"&forActivities=1&s=Appointment&linkKey=\" + key, \r\n\t\t\t\t\t\twindow, dialogWH(600,535) );\t\t\r\n\t\t\t\t\tif ( result == null ) result = '';\r\n\t\t\t\t\treturn ( result.toString() == '1');\r\n\t\t\t\t}\r\n\t\t\t";
            scriptHolder.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(script)));
        }

        /// <summary>
        /// On the first call in a request, declares the shared client arrays and counters by
        /// writing them straight to the response. An empty "startupScriptBlock" is registered only
        /// as a marker that they exist. Each appointment then adds its own block, keyed by record
        /// id, so a repeated record id is registered once. Quotes are escaped and line breaks
        /// become \n to fit the double-quoted string.
        /// </summary>
        private void PrepareCompleteInfo(Appointment appt) {
            string script = "";
            // An appointment with more than one user counts as a group appointment. IsRecurring
            // equal to 1 marks it as recurring.
            bool isGroup = appt.Users.Count > 1;
            bool isRecurring = appt.IsRecurring.Value == 1;
            if (!IsClientScriptBlockRegistered("startupScriptBlock")) {
                Response.Write(SessionVars.ScriptEnclose("\r\n\t\t\t\t\t\tvar GroupAppsCount = 0; \r\n\t\t\t\t\t\tvar RecAppsCount = 0; \r\n\t\t\t\t\t\tvar ApptInfoCount = 0;\r\n\t\t\t\t\t\tvar GroupApps = new Array(); \r\n\t\t\t\t\t\tvar RecApps = new Array();\r\n\t\t\t\t\t\tvar ApptInfo = new Array();\r\n\t\t\t\t\t\tvar GroupAppKeys = new Array(); \r\n\t\t\t\t\t\tvar RecAppKeys = new Array();\r\n\t\t\t\t\t\tvar RecAppDates = new Array();"));
                RegisterClientScriptBlock("startupScriptBlock", "");
            }
            string description = "\\\"" + Server.HtmlEncode(appt.Text.Value) + "\\\" on ";
            description = description + DateTime.Parse(appt.DateTime.DateValue).ToLongDateString() + " at ";
            description = description + DateTime.Parse(appt.DateTime.TimeValue).ToShortTimeString() + " ";
            description = description.Replace("\r\n", "\\n");
            script = "\tApptInfo[ApptInfoCount++] = \"" + appt.RecordId.Value + "|" + description + "\";";
            if (isGroup) {
                script = script + "GroupApps[GroupAppsCount] = '" + appt.RecordId.Value + "';GroupAppKeys[GroupAppsCount++] = '" + appt.RecordId.Value + "';";
            }
            if (isRecurring) {
                script = script + "RecApps[RecAppsCount] = '" + appt.RecordId.Value + "';RecAppDates[RecAppsCount] = '" + appt.DateTime.DateValue + "';RecAppKeys[RecAppsCount++] = '" + appt.RecordId.Value + "';";
            }
            RegisterClientScriptBlock("apptBlock" + appt.RecordId.Value, SessionVars.ScriptEnclose(script));
        }

        private void ClearCommandAndParams() {
            Command.Value = "";
            Parameter1.Value = "";
            Parameter2.Value = "";
            Parameter3.Value = "";
            Parameter4.Value = "";
        }

        private void ActivitiesGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e) {
            // Sets the new page and redisplays it. FillGrid's icon loop uses this index to pick
            // the visible rows.
            ActivitiesGrid.CurrentPageIndex = e.NewPageIndex;
            Display();
        }

        private void ActivitiesGrid_SortCommand(object source, DataGridSortCommandEventArgs e) {
            // SortExpressionManager works out the new expression from the clicked column and the
            // current one. Display then applies it and writes it to the hidden sort field.
            SortExpression = new SortExpressionManager(e, SortExpression).SortExpression;
            Display();
        }

        /// <summary>
        /// Saves both filter values to Storage and sets the custom-range flag when "Custom" is
        /// chosen. It also saves the show-appointments checkbox and re-exposes the owner key before
        /// refilling the grid. It calls FillGrid directly, so the command fields are not cleared
        /// here.
        /// </summary>
        private void ActivitiesGrid_FilterChange(object sender, string filterID) {
            Storage storage = new Storage(this);
            storage.ActivityDateRangeFilter = DateRangeFilter.Value;
            storage.ActivityOwnerFilter = OwnerFilter.Value;
            IsCustomRangeOn = DateRangeFilter.Value == "Custom";
            ShowAppointments = ShowAppointmentsCheckbox.Checked;
            SetFilters();
            Page.RegisterHiddenField(hotlist_currentUserKey, Server.UrlEncode(OwnerFilter.Value));
            FillGrid();
        }
    }
}
#endregion

#pragma warning restore 1591
