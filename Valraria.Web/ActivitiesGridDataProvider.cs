/*
 * Feeds an activities grid for one parent record. It builds the toolbar and columns, then answers
 * the grid's callbacks by reading tasks and, optionally, appointments, converting each into a
 * twelve-column row and filtering out records the logged-in user may not see. The toolbar elements
 * are created once and kept in fields. Their values (date range, owner, checkboxes and the
 * action-plan selector) drive ConstructSearchString, GetTaskList and GetAppointmentList on each
 * full load in OnInitAll. Row keys carry a one-letter prefix from PrepareKey, which OnUpdateEntry,
 * OnRowExtraData, OnClientCommand and OnDeleteRecords strip again. A separate action-plan menu is
 * sent as a Plans table and remembered in LastServedActionPlanList so later commands can rebuild
 * it.
 */
using System;
using System.Collections;
using System.Web;
using System.Data;
using System.Text;
using Valraria.Web.UI.MaxGrid;
using Valraria.Data;
using Valraria.Employee;
using UserAccess = Valraria.Data.UserAccess;
using Valraria.Administrator;
using DataTable = System.Data.DataTable;

public class ActivitiesGridDataProvider : MaxGrid2DataProvider
{
    /// <summary>
    /// Key of the record whose activities are shown. It scopes the search string, the action plans
    /// read for the menu and the task list, and the report helper, so it must be set before
    /// OnInitAll runs.
    /// </summary>
    public string ParentKey;
    /// <summary>
    /// Reads the string resource manager from the page session on every access, so localized labels
    /// follow whatever object is stored under that session key at the time of the call.
    /// </summary>
    private StrResourceMgr m_StrResMgr
    {
        get
        {
            return ((StrResourceMgr)(Page).Session["StringResourceManager"]);
        }
    }

    /// <summary>
    /// These toolbar elements are created lazily in OnToolbarData and kept for the provider's
    /// lifetime. The other handlers read their Value and Checked states, so they rely on
    /// OnToolbarData having run first.
    /// </summary>
    MaxGrid2ToolbarElement AddTaskButton, AddAppointmentButton, DeleteButton;
    MaxGrid2ToolbarElement DateFilterElement, OwnerElement, BuildListElement, MoreButtonElement;
    MaxGrid2ToolbarCheckboxElement CarryForwardCheckboxElement, ShowCompletedCheckboxElement, ShowAppointmentsCheckboxElement;
    /// <summary>
    /// Plans most recently sent in the Plans table, in the order they were sent.
    /// RecreateCurrentPlanList rebuilds the menu from this list after a plan is added or updated.
    /// </summary>
    ArrayList LastServedActionPlanList;
    /// <summary>
    /// Seven logical columns: indexes 0 and 1 are the key and type, and 2 to 6 are the visible ones
    /// whose empty names OnColumnData fills with localized titles. columnWidths runs in parallel,
    /// so both arrays must keep the same length.
    /// </summary>
    string[] columnNames = new string[] { "Key", "Type", "", "", "", "", "" };
    int[] columnWidths = new int[] { 0, 0, 270, 80, 50, 40, 25 };

    public ActivitiesGridDataProvider(AddressBookMaster addressBookMaster, string loginString, User currentUser)
        : base(addressBookMaster, loginString, currentUser)
    {
    }

    /// <summary>
    /// Sets the initial sort column only on the first load, so a sort the user picks later is not
    /// reset by subsequent requests.
    /// </summary>
    public override void OnBeforeExtraData()
    {
        if (IsFirstLoad)
        {
            Grid.SortColumnIndex = 1;
        }
    }

    /// <summary>
    /// Each element is built only while its field is still null, so repeated toolbar requests reuse
    /// the existing elements instead of adding duplicates. The order of the AddElement calls is the
    /// order in which elements join the toolbar.
    /// </summary>
    public override void OnToolbarData()
    {
        if (DateFilterElement == null)
        {
            DateFilterElement = new MaxGrid2ToolbarElement("DateFilter", m_StrResMgr.GetString(-1, "GEN_ACT_FILTER") + " ", "Select");
            DateFilterElement.Width = 113;
            PopulateDateFilterElement();
            Toolbar.AddElement(DateFilterElement);
        }

        if (BuildListElement == null)
        {
            BuildListElement = new MaxGrid2ToolbarElement("BuildListBtn", m_StrResMgr.GetString(-1, "MNU_ACT_CUSTOM_FILTER"), "Button", "..\\..\\..\\images\\HotlistGrid\\btn_buildTask.gif", "..\\..\\..\\images\\HotlistGrid\\btn_buildTask.gif");
            Toolbar.AddElement(BuildListElement);
        }

        if (OwnerElement == null)
        {
            OwnerElement = new MaxGrid2ToolbarElement("OwnerFilter", m_StrResMgr.GetString(-1, "GEN_ACT_USER") + " ", "Select");
            OwnerElement.Width = 141;
            PopulateOwnerFilterElement();
            Toolbar.AddElement(OwnerElement);
        }

        if (MoreButtonElement == null)
        {
            MoreButtonElement = new MaxGrid2ToolbarElement("MoreMenu", m_StrResMgr.GetString(-1, "GEN_ACT_MORE") + " >>", "Menu");
            MoreButtonElement.Alignment = "right";
            MoreButtonElement.Width = 70;
        }

        if (AddAppointmentButton == null)
        {
            AddAppointmentButton = new MaxGrid2ToolbarElement("AddAppointmentBtn", m_StrResMgr.GetString(-1, "GEN_DIALOG_ADD_APPOINTMENT"), "button", Page.ResolveUrl("~\\images\\AllGrids\\btnAdd_Appointment.png"), "");
            AddAppointmentButton.ShowLabel = true;
            Toolbar.AddElement(AddAppointmentButton);
        }

        if (AddTaskButton == null)
        {
            AddTaskButton = new MaxGrid2ToolbarElement("AddTaskBtn", m_StrResMgr.GetString(-1, "GEN_DIALOG_ADD_TASK"), "button", Page.ResolveUrl("~\\images\\AllGrids\\btnAdd_Task.png"), "");
            AddTaskButton.ShowLabel = true;
            Toolbar.AddElement(AddTaskButton);
        }

        if (DeleteButton == null)
        {
            DeleteButton = new MaxGrid2ToolbarElement("DeleteBtn", m_StrResMgr.GetString(-1, "GEN_DIALOG_DEL"), "button", Page.ResolveUrl("~\\images\\AllGrids\\btnDelete.png"), Page.ResolveUrl("~\\images\\AllGrids\\Ico_Delete_disable.png"));
            DeleteButton.ShowLabel = true;
            Toolbar.AddElement(DeleteButton);
        }

        if (CarryForwardCheckboxElement == null)
        {
            CarryForwardCheckboxElement = new MaxGrid2ToolbarCheckboxElement("CarryForwardChk", m_StrResMgr.GetString(-1, "GEN_ACT_CARRY_FORWARD"));
            CarryForwardCheckboxElement.Enabled = false;
            // The carry-forward box starts disabled and mirrors the user's calendar setting, where
            // 1 means checked. OnToolbarChange enables it once a date range other than All is
            // chosen and writes changes back to the same setting.
            CarryForwardCheckboxElement.Checked = (CurrentUser.Calendar.ForwardUnfinished.Value == 1);
            Toolbar.AddElement(CarryForwardCheckboxElement);
        }

        if (ShowAppointmentsCheckboxElement == null)
        {
            ShowAppointmentsCheckboxElement = new MaxGrid2ToolbarCheckboxElement("ShowAppointmentsChk", m_StrResMgr.GetString(-1, "GEN_ACT_SHOW_APPT"));
            Toolbar.AddElement(ShowAppointmentsCheckboxElement);
        }

        if (ShowCompletedCheckboxElement == null)
        {
            ShowCompletedCheckboxElement = new MaxGrid2ToolbarCheckboxElement("ShowCompletedChk", m_StrResMgr.GetString(-1, "GEN_ACT_SHOW_COMPLETED"));
            Toolbar.AddElement(ShowCompletedCheckboxElement);
        }
    }

    /// <summary>
    /// Item values are the range names later passed to DateRange.CreateFilterRange. All is the
    /// default, and Custom relies on the custom start and end kept in session Storage.
    /// </summary>
    private void PopulateDateFilterElement()
    {
        DateFilterElement.AddItem("All", m_StrResMgr.GetString(-1, "GEN_ACT_ALL_DATES"));
        DateFilterElement.AddItem("Today", "Today");
        DateFilterElement.AddItem("Tomorrow", "Tomorrow");
        DateFilterElement.AddItem("Yesterday", "Yesterday");
        DateFilterElement.AddItem("ThisWeek", m_StrResMgr.GetString(-1, "MNU_ACT_THIS_WEEK"));
        DateFilterElement.AddItem("NextWeek", m_StrResMgr.GetString(-1, "MNU_ACT_NEXT_WEEK"));
        DateFilterElement.AddItem("Custom", "Custom");
        DateFilterElement.Value = "All";
    }

    /// <summary>
    /// Builds the owner list as the union of users whose hot list or calendar the current user can
    /// read, sorted, with the current user taken out. Two entries are then inserted at index 0 in
    /// turn, so the final order is: my activities (value CurrentUser.Key), all users (empty value),
    /// then the others. The permission checks treat the empty value as all users.
    /// </summary>
    private void PopulateOwnerFilterElement()
    {
        OptionAccess optAccess = Master.CreateOptionAccess(LoginString);
        OptionList readableUsers = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(Session, false, optAccess);
        OptionList readableCalendarUsers = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(Session, false, optAccess);
        readableUsers = MaxData.MergeOptionLists(readableUsers, readableCalendarUsers);
        readableUsers = MaxData.SortOptionList(readableUsers);
        int count = 0;
        // Counts entries to find the current user's position. The loop breaks right after Remove,
        // so enumeration does not continue over the changed list.
        foreach (Option opt in readableUsers)
        {
            if (opt.FieldValue == CurrentUser.Key)
            {
                readableUsers.Remove(count);
                break;
            }
            count++;
        }

        // Inserted before the my-activities entry, which then pushes it down to position 1.
        readableUsers.Insert(0, new Option(0, m_StrResMgr.GetString(-1, "GEN_ACT_ALL_USERS"), string.Empty));
        readableUsers.Insert(0, new Option(0, m_StrResMgr.GetString(-1, "GEN_ACT_SHOW_MY_ACTIVITIES"), CurrentUser.Key));
        foreach (Option opt in readableUsers)
        {
            OwnerElement.AddItem(opt);
        }
        // Defaults the filter to the current user's own activities.
        OwnerElement.Value = CurrentUser.Key;
    }

    public override void OnToolbarChange(string Id, string Value)
    {
        // Date range and owner are saved to session Storage so they outlive this provider.
        // Carry-forward only applies to a bounded range, so the box is disabled whenever the range
        // is All.
        if (Id == BuildListElement.ID || Id == DateFilterElement.ID)
        {
            Storage s = new Storage(Session);
            s.ActivityDateRangeFilter = DateFilterElement.Value;
            s.ActivityOwnerFilter = OwnerElement.Value;
            CarryForwardCheckboxElement.Enabled = DateFilterElement.Value != "All";
        }

        if (Id == OwnerElement.ID)
        {
            // The owner value is stored before EnableShowAppointmentsCheckbox runs, because that
            // method reads OwnerElement.Value.
            OwnerElement.Value = Value;
            EnableShowAppointmentsCheckbox();
        }

        if (Id == CarryForwardCheckboxElement.ID)
        {
            // Writes the checkbox state back as 1 or 0 to the calendar setting the box was
            // initialized from.
            CurrentUser.Calendar.ForwardUnfinished.Value = CarryForwardCheckboxElement.Checked ? 1 : 0;
        }
    }

    /// <summary>
    /// Enables the show-appointments box only when the selected owner's calendar is readable. An
    /// empty owner (all users) always counts as readable; otherwise the owner's key must appear in
    /// the readable-calendar list. When not readable, the box is also unchecked, so OnInitAll will
    /// not fetch appointments.
    /// </summary>
    private void EnableShowAppointmentsCheckbox()
    {
        OptionAccess optAccess = Master.CreateOptionAccess(LoginString);

        string ownerFilter = OwnerElement.Value;
        OptionList readableCalendarUsers = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(Session, false, optAccess);
        bool bReadable = false;
        if (ownerFilter == "")
        {
            bReadable = true;
        }
        else
        {
            foreach (Option opt in readableCalendarUsers)
            {
                if (opt.FieldValue == ownerFilter)
                {
                    bReadable = true;
                    break;
                }
            }
        }

        if (!bReadable)
        {
            ShowAppointmentsCheckboxElement.Checked = false;
        }
        ShowAppointmentsCheckboxElement.Enabled = bReadable;
    }

    /// <summary>
    /// Builds the columns only once, while the grid's column set is empty. Only indexes 2 to 6
    /// become grid columns; key and type travel as data fields instead (see GridColumns). The first
    /// visible column gets an icon and the last one a checkbox.
    /// </summary>
    public override void OnColumnData()
    {
        if (ColumnSet.IsEmpty())
        {
            columnNames[2] = m_StrResMgr.GetString(-1, "GEN_ACT_COL_TASK_APPT");
            columnNames[3] = m_StrResMgr.GetString(-1, "GEN_ACT_COL_DATE_TIME");
            columnNames[4] = m_StrResMgr.GetString(-1, "GEN_ACT_COL_USER");
            columnNames[5] = m_StrResMgr.GetString(-1, "GEN_ACT_COL_PRIORITY");
            columnNames[6] = m_StrResMgr.GetString(-1, "GEN_ACT_COL_COMPLETE");

            for (int i = 2; i < columnNames.Length; i++)
            {
                MaxGrid2Column col = new MaxGrid2Column(columnNames[i], columnWidths[i]);
                if (i == 2)
                {
                    col.HasIcon = true;
                }
                if (i == columnNames.Length - 1)
                {
                    col.HasCheckbox = true;
                }

                ColumnSet.AddColumn(col);
            }
        }
    }

    /// <summary>
    /// Resets the cached where clause; InitializeSearchString also clears it at the start of every
    /// rebuild.
    /// </summary>
    public void ClearSearchString()
    {
        SearchString = null;
    }

    /// <summary>
    /// SearchString is the full where clause: parent scope, date range and owner.
    /// SearchFilterString holds only the date-range and owner conditions, without the parent scope,
    /// and GetTaskList uses it to read action-plan tasks that match the filters.
    /// </summary>
    string SearchString = null;
    string SearchFilterString = null;

    /// <summary>
    /// Rebuilds both search strings from the current toolbar state. Example: with a range producing
    /// clause R and owner K, SearchString becomes AND(AND(scope, R), EQ(Owner, K)) and
    /// SearchFilterString becomes AND(R, EQ(Owner, K)). With an empty range result and an empty
    /// owner, SearchFilterString stays empty.
    /// </summary>
    private void ConstructSearchString()
    {
        InitializeSearchString();
        SearchFilterString = string.Empty;
        string dateRange = DateFilterElement.Value;
        // DateRange is configured through static fields, so these must be set before
        // CreateFilterRange is called. The date pattern comes from the current thread's culture.
        DateRange.page = Page;
        DateRange.fieldName = "DateTime";
        DateRange.IsForTasks = true;
        DateRange.DateFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;

        Storage store = new Storage(Session);

        // The custom start and end from Storage are passed for every range. Only an empty result
        // skips the date condition.
        string filterRange = DateRange.CreateFilterRange(dateRange, store.HotlistCustomRangeStart, store.HotlistCustomRangeEnd);
        if (filterRange.Length > 0)
        {
            SearchString = Search.AND(SearchString, filterRange);
            SearchFilterString = filterRange;
        }

        // An empty owner value means all users, so no owner condition is added.
        string owner = OwnerElement.Value;
        if (owner != string.Empty)
        {
            owner = Search.EQ("Owner", owner);
            SearchString = Search.AND(SearchString, owner);
            if (SearchFilterString.Length > 0)
            {
                SearchFilterString = Search.AND(SearchFilterString, owner);
            }
            else
            {
                SearchFilterString = owner;
            }
        }
    }

    /// <summary>
    /// Current action-plan selector: All, AllActionPlans, or any other string received through
    /// ACTIONPLANLISTCOMMAND, such as a plan key. GetTaskList, GetAppointmentList and
    /// InitializeSearchString branch on it.
    /// </summary>
    public string ActivitiesSelectorValue = ActivitiesSelectorValues.All.ToString();
    /// <summary>
    /// Values are compared by their ToString names, so renaming a member changes the strings
    /// exchanged with the client.
    /// </summary>
    enum ActivitiesSelectorValues { All, AllActionPlans, DoDisplayAllActionPlans, DoClearActionPlans, DoFilterActionPlans, NewPlanScheduled, RefreshAfterUpdate };
    private string GetActionPlanOption()
    {
        return this.ActivitiesSelectorValue;
    }
    /// <summary>
    /// Constructs the where clause from the combination of the scoping and filtering conditions
    /// </summary>
    private string InitializeSearchString()
    {
        // Clearing first means the null test below always passes, so the scope is rebuilt from the
        // current ParentKey and selector on every call.
        SearchString = null;

        if (SearchString == null)
        {
            SearchString = Search.KEY(ParentKey);

            string actPlanOption = GetActionPlanOption();

            // When the selector is an object of type 18 or is AllActionPlans, the scope widens to
            // OR(KEY("ACTIONPLAN"), KEY(ParentKey)) in place of the plain parent key.
            if (ObjectType.GetObjectType(actPlanOption) == 18 || actPlanOption == ActivitiesSelectorValues.AllActionPlans.ToString())
            {
                SearchString = Search.OR(Search.KEY("ACTIONPLAN"), Search.KEY(ParentKey));
            }

            // Contacts of the same client are OR-ed into the scope, so activities of those
            // contacts also fall within it.
            string contactKeys = GetContactKeys(ParentKey);

            if (contactKeys.Length > 0)
            {
                SearchString = Search.OR(SearchString, contactKeys);
            }
        }
        return SearchString;
    }

    /// <summary>
    /// Returns an empty string unless the key is of object type 10 or 12 and its entry can be read.
    /// Otherwise it reads every Contact entry sharing that entry's ClientId and returns their key
    /// conditions as a comma-joined list.
    /// </summary>
    private string GetContactKeys(string CurrentEntryKey)
    {
        if (ObjectType.GetObjectType(CurrentEntryKey) != 10 && ObjectType.GetObjectType(CurrentEntryKey) != 12)
        {
            return string.Empty;
        }

        AbEntryAccess entryAccess = Master.CreateAbEntryAccess(LoginString);
        AbEntry currentEntry = MaxData.getEntryByKey(entryAccess, CurrentEntryKey);

        if (currentEntry == null)
        {
            return string.Empty;
        }

        string ClientKeyCriteria = Search.AND(Search.EQ("ClientId", currentEntry.ClientId.Value), Search.EQ("AbEntryType", "Contact"));
        AbEntryList contactList = entryAccess.ReadList(ClientKeyCriteria, 0);
        return BuildContactKeyList(contactList);
    }

    /// <summary>
    /// Joins Search.KEY conditions with commas and drops the trailing comma. For contacts a, b and
    /// c the loop yields KEY(a),KEY(b),KEY(c), with a final comma that Remove cuts off. An empty
    /// list returns an empty string, so the caller adds no OR.
    /// </summary>
    static private string BuildContactKeyList(AbEntryList contactList)
    {
        if (contactList.Count < 1)
        {
            return string.Empty;
        }

        StringBuilder sb = new StringBuilder();

        foreach (AbEntry entry in contactList)
        {
            sb.AppendFormat("{0},", Search.KEY(entry.Key));
        }

        if (sb.Length > 0)
        {
            sb = sb.Remove(sb.Length - 1, 1);
        }

        return sb.ToString();
    }

    /// <summary>
    /// Sends an IconData table that maps each row type string to an image. One spacer row for type
    /// "0" is followed by 2 types × 2 flag values × 10 icon numbers = 40 rows, keyed like
    /// Task__ICON3_ALARM1. Icon number 0 maps to the spacer and n to calendar icon n. Convert*
    /// build the same key from IconType and Alarm, so a row finds its icon only when IconType is 0
    /// to 9 and Alarm is 0 or 1.
    /// </summary>
    private void AddIconData()
    {
        DataTable IconData = new DataTable("IconData");
        DataColumnCollection cols = IconData.Columns;
        DataColumn[] Columns = new DataColumn[] { new DataColumn("Type"), new DataColumn("Url"), new DataColumn("Width") };
        cols.AddRange(Columns);

        DataRow iconRow = IconData.NewRow();
        iconRow[0] = "0";
        iconRow[1] = Page.ResolveUrl("~\\images\\spacer.gif");
        iconRow[2] = "15";
        IconData.Rows.Add(iconRow);

        string[] IconTypes = { "Appointment", "Task" };
        foreach (string type in IconTypes)
        {
            for (int flags = 0; flags < 2; flags++)
            {
                for (int alarm = 0; alarm < 10; alarm++)
                {
                    string IconKey = type + "__ICON" + alarm + "_ALARM" + flags;
                    DataRow IconRow = IconData.NewRow();
                    IconRow[0] = IconKey;
                    if (alarm == 0)
                    {
                        IconRow[1] = Page.ResolveUrl("~\\images\\spacer.gif");
                    }
                    else
                    {
                        IconRow[1] = Page.ResolveUrl("~\\images\\calendar\\icon" + alarm + "_off.gif");
                    }
                    IconRow[2] = "15";
                    IconData.Rows.Add(IconRow);
                }
            }
        }
        AddTableToResultSet(IconData);
    }

    /// <summary>
    /// Builds the data table's columns: KEY and TYPE, then a SORT and DATA pair per visible column.
    /// With 7 names that gives 7 × 2 − 2 = 12 columns, from SORT0001/DATA0001 for the text to
    /// SORT0005/DATA0005 for completion. This is why the Convert methods fill indexes 2 to 11 in
    /// pairs.
    /// </summary>
    private DataColumn[] GridColumns()
    {
        DataColumn[] cols = new DataColumn[columnNames.Length * 2 - 2];
        cols[0] = new DataColumn("KEY");
        cols[1] = new DataColumn("TYPE");
        int index = 2;
        for (int i = 2; i < columnNames.Length; i++)
        {
            cols[index++] = new DataColumn("SORT" + (i - 1).ToString("D4"));
            cols[index++] = new DataColumn("DATA" + (i - 1).ToString("D4"));
        }

        return cols;
    }

    /// <summary>
    /// Full load. The icon table is sent first, then the search strings are built, because
    /// GetTaskList reads them from the fields. Tasks follow, then appointments appended to the same
    /// table, but only when the show-appointments box is checked. Keys of the parent's action plans
    /// are passed so plan activities can be included.
    /// </summary>
    public override DataTable OnInitAll()
    {
        AddIconData();
        DataTable taskTable = new DataTable();
        taskTable.Columns.AddRange(GridColumns());

        ConstructSearchString();

        TaskList taskList = null;

        ActionPlanAccess planAccess = Master.CreateActionPlanAccess(LoginString);
        ArrayList planKeys = new ArrayList();
        ActionPlanList currentEntryPlans = planAccess.ReadList(this.ParentKey);
        foreach (ActionPlan Plan in currentEntryPlans)
        {
            planKeys.Add(Plan.Key);
        }
        string sSearchString = SearchString;
        string sSearchFilterString = SearchFilterString;
        taskList = GetTaskList(planKeys, sSearchString, sSearchFilterString);

        ConvertTaskList(taskList, ref taskTable, false);

        if (ShowAppointmentsCheckboxElement.Checked)
        {
            AppointmentList apptList = null;
            apptList = GetAppointmentList(planKeys);
            ConvertAppointmentList(apptList, ref taskTable, false);
        }

        return taskTable;
    }

    /// <summary>
    /// Refreshes a single row. The first key character, upper-cased so both modifiable and
    /// read-only prefixes match, selects task (T) or appointment (anything else); the rest is the
    /// record key. Rows are converted with the show-completed filter ignored, so a row just marked
    /// complete still comes back. The table is named GridData.
    /// </summary>
    public override void OnUpdateEntry(string UpdatedKey)
    {
        string SpanType = UpdatedKey.Substring(0, 1).ToUpper();
        string Key = UpdatedKey.Substring(1);
        DataTable updatedTable = new DataTable();
        updatedTable.Columns.AddRange(GridColumns());
        if (SpanType == "T")
        {
            TaskAccess taskAccess = Master.CreateTaskAccess(LoginString);
            TaskList taskList = taskAccess.ReadList(Search.KEY(Key));

            ConvertTaskList(taskList, ref updatedTable, true);
        }
        else
        {
            AppointmentAccess appAccess = Master.CreateAppointmentAccess(LoginString);
            AppointmentList appointmentList = appAccess.ReadListSpecial(Key, "", "", "", "", false, 0);

            ConvertAppointmentList(appointmentList, ref updatedTable, true);
        }

        updatedTable.TableName = "GridData";
        AddTableToResultSet(updatedTable);
    }

    /// <summary>
    /// Answers two kinds of client request. APPOINTMENTACCESS returns a JSON object with canView
    /// and canModify for appointments and tasks of the selected owner; task viewing is always
    /// reported as true. DOCOMPLETE and DODELETE describe the clicked row so the client can choose
    /// which confirmations to show.
    /// </summary>
    public override void OnRowExtraData(string CodeId, string RowKey)
    {
        if (CodeId.ToUpper() == "APPOINTMENTACCESS")
        {
            OptionAccess optAccess = Master.CreateOptionAccess(LoginString);
            bool bCanViewAppointmentsOfSelectedUser = CanSeeAppointmentsOfSelectedUser(optAccess);
            bool bCanModifyAppointmentsOfSelectedUser = CanModifySelectedUsersAppointment(optAccess);
            bool bCanModifyTasksOfSelectedUser = CanModifySelectedUsersTask(optAccess);

            jsonObject obj = new jsonObject();

            jsonObject apptObj = new jsonObject("appointments");
            apptObj.AddAttribute(new jsonAttribute("canView", bCanViewAppointmentsOfSelectedUser.ToString().ToLowerInvariant()));
            apptObj.AddAttribute(new jsonAttribute("canModify", bCanModifyAppointmentsOfSelectedUser.ToString().ToLowerInvariant()));
            obj.AddAttribute(apptObj);

            jsonObject taskObj = new jsonObject("tasks");
            taskObj.AddAttribute(new jsonAttribute("canView", "true"));
            // The task canModify flag is sent with the task-modify value computed above.
            taskObj.AddAttribute(new jsonAttribute("canModify", bCanModifyTasksOfSelectedUser.ToString().ToLowerInvariant()));
            obj.AddAttribute(taskObj);

            SendDataToClientAndMakeSureItIsExpected("ExtraData", obj.ToString());
        }
        else if (CodeId.ToUpper() == "DOCOMPLETE" || CodeId.ToUpper() == "DODELETE")
        {
            // Drops the A/T prefix added by PrepareKey; an empty key is left as it is.
            if (RowKey.Length > 0)
            {
                RowKey = RowKey.Substring(1);
            }
            // Any key not recognized as object type 9 is treated as an appointment.
            bool bIsAppointmentRow = !(ObjectType.IsForObject(RowKey, 9));
            // The follow-up question is on unless the user's calendar suppresses it, and it is
            // turned off for records that are already completed.
            bool bAskMarkAsDone = !CurrentUser.Calendar.SuppressFollowUp.Value;
            bool bAskForDeletingAllOccurences = false;
            bool bAskForUndoingAllOccurences = false;
            string apptText = "";
            bool bFinishedOrFailed = false;
            bool bCanModifySelectedRecord = false;
            // bFinishedOrFailed becomes true only when the record is found, telling the client
            // whether the lookup succeeded. With no match, the defaults (not modifiable, empty
            // text) are sent.
            if (bIsAppointmentRow)
            {
                AppointmentAccess apptAccess = Master.CreateAppointmentAccess(LoginString);
                AppointmentList apptList = apptAccess.ReadListSpecial(RowKey, "", "", "", "", false, 0);
                if (apptList.Count != 0)
                {
                    Appointment selectedAppt = apptList[0];
                    apptText = selectedAppt.Text.Value;
                    bAskForDeletingAllOccurences = selectedAppt.IsRecurring.Value == 1;
                    bFinishedOrFailed = true;
                    bCanModifySelectedRecord = selectedAppt.IsModifiable;
                    if (selectedAppt.Completed.Value == 1)
                    {
                        bAskMarkAsDone = false;
                    }
                }
            }
            else
            {
                TaskAccess taskAccess = Master.CreateTaskAccess(LoginString);
                TaskList taskList = taskAccess.ReadList(Search.KEY(RowKey), 1);
                if (taskList.Count != 0)
                {
                    bFinishedOrFailed = true;
                    bCanModifySelectedRecord = taskList[0].IsModifiable;
                    if (taskList[0].Completed.Value == 1)
                    {
                        bAskMarkAsDone = false;
                    }
                }
            }

            // Mark-as-done is asked only for DOCOMPLETE; for DODELETE it is always sent as false.
            // The undo-all-occurrences flag is sent as false.
            SendDataToClientAndMakeSureItIsExpected("ExtraData",
                RowKey, 
                bIsAppointmentRow, 
                bAskForUndoingAllOccurences, 
                bAskForDeletingAllOccurences, 
                apptText, 
                CodeId.ToUpper() == "DOCOMPLETE" ? bAskMarkAsDone : false, 
                bFinishedOrFailed, 
                bCanModifySelectedRecord);
        }
    }

    /// <summary>
    /// Runs client commands. COMPLETE changes the completion state of a task or appointment row.
    /// ACTIONPLANLISTCOMMAND drives the action-plan menu, either changing the selector for the next
    /// load or sending a new Plans table.
    /// </summary>
    public override void OnClientCommand(string CommandId, string RowKey, ArrayList ExtraParamsArray)
    {
        if (CommandId.ToUpper() == "COMPLETE")
        {
            // Strips the A/T row prefix. The three extra parameters are the text values true or
            // false; any other count ends the command without a change.
            RowKey = RowKey.Substring(1);
            bool bIsCompleted = false, bForAllUsers = false, bForAllOccurences = true;
            if (ExtraParamsArray.Count != 3) return;

            bIsCompleted = (ExtraParamsArray[0] as string).ToLower() == "true";
            bForAllUsers = (ExtraParamsArray[1] as string).ToLower() == "true";
            bForAllOccurences = (ExtraParamsArray[2] as string).ToLower() == "true";

            bool bIsAppointmentRow = !(ObjectType.IsForObject(RowKey, 9));
            if (bIsAppointmentRow)
            {
                // The three flags are those of the hot list grid's COMPLETE command (for all
                // users, for all occurrences, reverse the current state); they follow the
                // completed value in CompleteAppt's parameters, and the task branch below reads
                // the third one the same way.
                CompleteAppt(RowKey, true, bIsCompleted, bForAllUsers, bForAllOccurences);
            }
            else
            {
                // The third client flag is passed as ReverseCurrentState, so when it is true the
                // task's current completed state is flipped instead of being set to the passed
                // value.
                CompleteTask(RowKey, true, bForAllOccurences);
            }
        }

        if (CommandId.ToUpper() == "ACTIONPLANLISTCOMMAND")
        {
            // The selectors All and AllActionPlans, and any unrecognized value such as a plan key,
            // only change ActivitiesSelectorValue, which the next full load uses. The Do* values
            // and NewPlanScheduled send a Plans table right away.
            if (ExtraParamsArray.Count < 1) return;

            string actionSelected = ExtraParamsArray[0] as string;

            if ((actionSelected == ActivitiesSelectorValues.All.ToString()) || (actionSelected == ActivitiesSelectorValues.AllActionPlans.ToString()) )
            {
                this.ActivitiesSelectorValue = actionSelected;
            }
            else if (actionSelected == ActivitiesSelectorValues.DoDisplayAllActionPlans.ToString())
            {
                DisplayAllActionPlans();
            }
            else if (actionSelected == ActivitiesSelectorValues.DoFilterActionPlans.ToString())
            {
                DisplayFilteredActionPlans();
            }
            else if (actionSelected == ActivitiesSelectorValues.DoClearActionPlans.ToString())
            {
                // Serving an empty list trims the menu to its fixed commands and empties
                // LastServedActionPlanList.
                ServePlansTable(new ActionPlanList());
            }
            else if (actionSelected == ActivitiesSelectorValues.NewPlanScheduled.ToString())
            {
                ServePlansTable();
            }
            else if (actionSelected == ActivitiesSelectorValues.RefreshAfterUpdate.ToString())
            {
                // RefreshAfterUpdate needs the updated plan key as the second parameter; any other
                // count is ignored.
                if (ExtraParamsArray.Count != 2) return;

                string updatedPlanKey = ExtraParamsArray[1] as string;

                RecreateCurrentPlanList(updatedPlanKey);
            }
            else
            {
                this.ActivitiesSelectorValue = actionSelected;
            }
        }
    }

    /// <summary>
    /// Sends every action plan of the parent record.
    /// </summary>
    private void DisplayAllActionPlans()
    {
        ActionPlanAccess planAccess = Master.CreateActionPlanAccess(LoginString);
        ActionPlanList currentEntryPlans = new ActionPlanList();
        currentEntryPlans = planAccess.ReadList(this.ParentKey);
        ServePlansTable(currentEntryPlans);
    }

    /// <summary>
    /// Reads the parent's plans through the filter saved in session; with no saved filter, an empty
    /// list is served, which clears the menu. A FromDate or UntilDate with year 1 (the default
    /// DateTime) counts as unset, giving 1/1/1900 and 1/1/2199. An UntilDate at or before 1900
    /// becomes 31/12/1900.
    /// </summary>
    private void DisplayFilteredActionPlans()
    {
        ActionPlanAccess planAccess = Master.CreateActionPlanAccess(LoginString);
        ActionPlanList currentEntryPlans = new ActionPlanList();
        ActionPlanFilter filterState = new ActionPlanFilter();
        if (Session["ActionPlan!_Filter"] != null)
        {
            filterState = (ActionPlanFilter)Session["ActionPlan!_Filter"];

            string selectedFromDate = "1/1/1900";
            if (filterState.FromDate.Year != 1 && filterState.FromDate.Year > 1900)
            {
                selectedFromDate = MaxData.ParseDateTimeToMxString(filterState.FromDate);
            }

            string selectedToDate = "1/1/2199";
            if (filterState.UntilDate.Year != 1)
            {
                if (filterState.UntilDate.Year > 1900)
                {
                    selectedToDate = MaxData.ParseDateTimeToMxString(filterState.UntilDate);
                }
                else
                {
                    selectedToDate = "31/12/1900";
                }
            }

            // A parent of type 2 forces case plans only, and type 3 forces opportunity plans only,
            // whatever the saved module flags say. Example: a type 2 parent gives AB false, CSC
            // true, Opp false. Any other type uses the three saved flags, with AB also depending
            // on its flag.
            bool bABAvailable = ObjectType.GetObjectType(this.ParentKey) != 2 && ObjectType.GetObjectType(this.ParentKey) != 3 && filterState.ABModule;
            bool bCSCAvailable = ObjectType.GetObjectType(this.ParentKey) == 2 || (ObjectType.GetObjectType(this.ParentKey) != 3 && filterState.CSCaseModule);
            bool bOppAvailable = ObjectType.GetObjectType(this.ParentKey) == 3 || (ObjectType.GetObjectType(this.ParentKey) != 2 && filterState.OpportunityModule);

            currentEntryPlans = planAccess.ReadList(this.ParentKey, selectedFromDate, selectedToDate, bABAvailable, bCSCAvailable, bOppAvailable, filterState.Users);
        }
        ServePlansTable(currentEntryPlans);
    }

    /// <summary>
    /// Adds a menu row holding a key and HTML-encoded text. With addBrackets, the text is wrapped
    /// in angle brackets after encoding, so the brackets themselves are not escaped.
    /// </summary>
    private void AddActionPlanCommand(DataTable table, string Text, string KeyValue)
    {
        AddActionPlanCommand(table, Text, KeyValue, false);
    }
    private void AddActionPlanCommand(DataTable table, string Text, string KeyValue, bool addBrackets)
    {
        string encodedString = Page.Server.HtmlEncode(Text);
        if (addBrackets)
        {
            encodedString = "<" + encodedString + ">";
        }
        DataRow row = table.NewRow();
        row[0] = KeyValue;
        row[1] = encodedString;
        table.Rows.Add(row);
    }

    /// <summary>
    /// Writes the fixed menu rows ahead of the plans: All, AllActionPlans, a "-" separator,
    /// display-all, clear (only when some plan has activities), filter, and a closing separator
    /// only when plans will follow.
    /// </summary>
    private void ServeActionPlanCommands(DataTable table, bool PlanListEmpty)
    {
        AddActionPlanCommand(table, m_StrResMgr.GetString(-1, "MNU_ACT_ALL_APPT_TASK"), ActivitiesSelectorValues.All.ToString());
        AddActionPlanCommand(table, m_StrResMgr.GetString(-1, "MNU_ACT_ACTION_PLAN_ACTIVITIES"), ActivitiesSelectorValues.AllActionPlans.ToString());

        AddActionPlanCommand(table, "-", "-");

        AddActionPlanCommand(table, m_StrResMgr.GetString(-1,"MNU_ACT_DISPALLAP"), ActivitiesSelectorValues.DoDisplayAllActionPlans.ToString(), true);

        if (!PlanListEmpty)
        {
            AddActionPlanCommand(table, m_StrResMgr.GetString(-1,"MNU_ACT_CLEARAPLIST"), ActivitiesSelectorValues.DoClearActionPlans.ToString(), true);
        }
        AddActionPlanCommand(table, "[" + m_StrResMgr.GetString(-1,"MNU_ACT_FILTERPLANLIST") + "...]", ActivitiesSelectorValues.DoFilterActionPlans.ToString());

        if (!PlanListEmpty)
        {
            AddActionPlanCommand(table, "-", "-");
        }
    }

    /// <summary>
    /// Handles NewPlanScheduled. The new plan key is taken from session and removed at once, so
    /// only one call consumes it. Nothing is served when no key is stored or the key is not among
    /// the parent's plans. Otherwise the plan is appended to the last served list and the menu is
    /// rebuilt.
    /// </summary>
    private void ServePlansTable()
    {
        string newPlanKey = null;
        if (Page.Session["ActionPlanLibrary_!newPlanKey"] != null)
        {
            newPlanKey = Page.Session["ActionPlanLibrary_!newPlanKey"] as string;
            Page.Session.Remove("ActionPlanLibrary_!newPlanKey");
        }

        if (newPlanKey == null) return;

        ActionPlanAccess planAccess = Master.CreateActionPlanAccess(LoginString);
        ActionPlanList currentEntryPlans = planAccess.ReadList(this.ParentKey);

        ActionPlan newPlan = null;
        foreach (ActionPlan plan in currentEntryPlans)
        {
            if (plan.Key == newPlanKey)
            {
                newPlan = plan;
                break;
            }
        }
        if (newPlan != null)
        {
            RecreateCurrentPlanListAndAddTheNewOne(newPlan);
        }
    }

    /// <summary>
    /// Appends to the previous list instead of re-reading all plans, so the menu keeps the same set
    /// plus the new plan.
    /// </summary>
    private void RecreateCurrentPlanListAndAddTheNewOne(ActionPlan NewPlan)
    {
        if (LastServedActionPlanList == null)
        {
            LastServedActionPlanList = new ArrayList();
        }
        LastServedActionPlanList.Add(NewPlan);

        RecreateCurrentPlanList();
    }

    /// <summary>
    /// Re-reads the parent's plans, finds the updated one, and puts it into
    /// LastServedActionPlanList at the index of the entry with the same key, so its position in the
    /// menu stays the same.
    /// </summary>
    private void RecreateCurrentPlanList(string updatedPlanKey)
    {
        ActionPlanAccess planAccess = Master.CreateActionPlanAccess(LoginString);
        ActionPlanList currentEntryPlans = planAccess.ReadList(this.ParentKey);

        ActionPlan updatedPlan = null;
        foreach (ActionPlan plan in currentEntryPlans)
        {
            if (plan.Key == updatedPlanKey)
            {
                updatedPlan = plan;
                break;
            }
        }

        int index = 0;
        foreach (ActionPlan plan in LastServedActionPlanList)
        {
            if (plan.Key == updatedPlan.Key)
            {
                // The list changes during enumeration, so the loop must break right after the
                // swap.
                LastServedActionPlanList.Remove(plan);
                LastServedActionPlanList.Insert(index, updatedPlan);
                break;
            }
            index++;
        }

        RecreateCurrentPlanList();
    }

    /// <summary>
    /// Copies LastServedActionPlanList into a new list first, because ServePlansTable clears
    /// LastServedActionPlanList before walking its argument. Passing the stored list itself would
    /// serve nothing.
    /// </summary>
    private void RecreateCurrentPlanList()
    {
        ActionPlanList planList = new ActionPlanList();
        foreach (ActionPlan p in LastServedActionPlanList)
        {
            planList.Add(p);
        }
        ServePlansTable(planList);
    }

    /// <summary>
    /// Sends the Plans table: the command rows, then one row per plan with activities.
    /// LastServedActionPlanList is rebuilt from exactly the plans sent.
    /// </summary>
    private void ServePlansTable(ActionPlanList Plans)
    {
        DataTable PlansTable = new DataTable("Plans");
        DataColumnCollection cols = PlansTable.Columns;
        DataColumn[] Columns = new DataColumn[] { new DataColumn("Key"), new DataColumn("Name") };
        cols.AddRange(Columns);

        ServeActionPlanCommands(PlansTable, IsPlanListEmpty(Plans));

        if (LastServedActionPlanList == null)
        {
            LastServedActionPlanList = new ArrayList();
        }
        LastServedActionPlanList.Clear();

        AbEntryAccess entryAccess = Master.CreateAbEntryAccess(LoginString);
        foreach (ActionPlan plan in Plans)
        {
            // Plans with an activities count of zero are neither sent nor remembered.
            if (plan.ActivitiesCount != 0)
            {
                int entityType = plan.EntityType.Value;
                // When the plan's client key is object type 1 and that entry is a contact, the
                // entity type sent is 4 instead of the plan's own type.
                if (ObjectType.GetObjectType(plan.ClientKey.Value) == 1)
                {
                    if (MaxData.IsContact(MaxData.getEntryByKey(entryAccess, plan.ClientKey.Value)))
                    {
                        entityType = 4;
                    }
                }

                DataRow row = PlansTable.NewRow();
                row[0] = plan.Key;
                // The Name column carries the type and the encoded name as entityType|name, for
                // example 4|Follow up for a contact's plan.
                row[1] = entityType + "|" + Page.Server.HtmlEncode(plan.Name.Value);
                PlansTable.Rows.Add(row);
                LastServedActionPlanList.Add(plan);
            }
        }
        AddTableToResultSet(PlansTable);
    }

    /// <summary>
    /// True when no plan has a positive activities count, including for an empty list. It decides
    /// whether the clear command and the trailing separator are shown.
    /// </summary>
    private bool IsPlanListEmpty(ActionPlanList Plans)
    {
        foreach (ActionPlan p in Plans)
        {
            if (p.ActivitiesCount > 0)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Sets a task's completed value to 1 or 0. With ReverseCurrentState the passed value is
    /// replaced by Math.Abs(v − 1), which turns 0 into 1 and 1 into 0. The task is written only
    /// when the value changes, and any exception from the update is caught and dropped, so the
    /// caller sees no error. A null key does nothing.
    /// </summary>
    private void CompleteTask(string key, bool IsCompleted, bool ReverseCurrentState)
    {
        if (key == null) return;

        TaskAccess taskAccess = Master.CreateTaskAccess(LoginString);
        TaskList tl = taskAccess.ReadList(Search.KEY(key));
        Task t = tl[0];

        int completedStatus = IsCompleted ? 1 : 0;
        if (t != null)
        {
            if (ReverseCurrentState)
            {
                completedStatus = Math.Abs(t.Completed.Value - 1);
            }
            if (t.Completed.Value != completedStatus)
            {
                t.Completed.Value = completedStatus;
                try
                {
                    taskAccess.Update(t);
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// Sets the given state without reversing it.
    /// </summary>
    private void CompleteTask(string key, bool IsCompleted)
    {
        CompleteTask(key, IsCompleted, false);
    }

    /// <summary>
    /// Follows the same pattern as CompleteTask for appointments: it reads by key with
    /// ReadListSpecial, does nothing when no appointment is found, and hands forAllUsers and
    /// forAllOccurences to Update.
    /// </summary>
    private void CompleteAppt(string key, bool isCompleted, bool forAllUsers, bool forAllOccurences, bool ReverseCurrentState)
    {
        if (key == null) return;

        AppointmentAccess apptAccess = Master.CreateAppointmentAccess(LoginString);
        AppointmentList apptTarget = apptAccess.ReadListSpecial(key, "", "", "", "", false, 0);
        if (apptTarget.Count > 0)
        {
            Appointment a = apptTarget[0];
            int completedStatus = isCompleted ? 1 : 0;
            if (a != null)
            {
                if (ReverseCurrentState)
                {
                    completedStatus = Math.Abs(a.Completed.Value - 1);
                }
                if (a.Completed.Value != completedStatus)
                {
                    a.Completed.Value = completedStatus;
                    try
                    {
                        apptAccess.Update(a, forAllUsers, forAllOccurences);
                    }
                    catch
                    {
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets the given state without reversing it.
    /// </summary>
    private void CompleteAppt(string key, bool IsCompleted, bool forAllUsers, bool forAllOccurences)
    {
        CompleteAppt(key, IsCompleted, forAllUsers, forAllOccurences, false);
    }

    /// <summary>
    /// An empty owner means all users and is always allowed. Otherwise the owner must appear among
    /// the calendars the user can read (the false argument).
    /// </summary>
    private bool CanSeeAppointmentsOfSelectedUser(OptionAccess optAccess)
    {
        if (OwnerElement.Value == string.Empty)
        {
            return true;
        }

        bool bReadable = false;
        OptionList readableCalendarUsers = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(Session, false, optAccess);

        foreach (Option opt in readableCalendarUsers)
        {
            if (opt.FieldValue.CompareTo(OwnerElement.Value) == 0)
            {
                bReadable = true;
                break;
            }
        }

        return bReadable;
    }

    /// <summary>
    /// Same rule as CanSeeAppointmentsOfSelectedUser, but against calendars the user can modify
    /// (the true argument).
    /// </summary>
    private bool CanModifySelectedUsersAppointment(OptionAccess optAccess)
    {
        if (OwnerElement.Value == string.Empty)
        {
            return true;
        }

        OptionList writableCalendarUsers = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(Session, true, optAccess);

        foreach (Option opt in writableCalendarUsers)
        {
            if (opt.FieldValue.CompareTo(OwnerElement.Value) == 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same rule, checked against hot lists the user can modify, which govern tasks.
    /// </summary>
    private bool CanModifySelectedUsersTask(OptionAccess optAccess)
    {
        if (OwnerElement.Value == string.Empty)
        {
            return true;
        }

        OptionList writableHotlistUsers = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(Session, true, optAccess);

        foreach (Option opt in writableHotlistUsers)
        {
            if (opt.FieldValue.CompareTo(OwnerElement.Value) == 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Creates the user and option access once and reuses them for every appointment in the list.
    /// </summary>
    private void ConvertAppointmentList(AppointmentList apptList, ref DataTable dataTable, bool bIgnoreShowCompleted)
    {
        UserAccess userAccess = Master.CreateUserAccess(LoginString);
        OptionAccess optAccess = Master.CreateOptionAccess(LoginString);

        foreach (Appointment appt in apptList)
        {
            ConvertAppointment(appt, ref dataTable, userAccess, optAccess, bIgnoreShowCompleted);
        }
    }

    /// <summary>
    /// Appends one grid row for an appointment. Completed appointments are skipped when
    /// show-completed is off, unless bIgnoreShowCompleted is set; the row from NewRow is then never
    /// added. A private appointment the user cannot modify shows a localized placeholder instead of
    /// its text.
    /// </summary>
    private void ConvertAppointment(Appointment appt, ref DataTable dataTable, UserAccess userAccess, OptionAccess optAccess, bool bIgnoreShowCompleted)
    {
        DataRow gridRow = dataTable.NewRow();
        if (!bIgnoreShowCompleted)
        {
            if (appt.Completed.Value == 1 && !ShowCompletedCheckboxElement.Checked)
            {
                return;
            }
        }

        string users = GenerateUsersList(appt, userAccess);
        string strText = appt.Text.Value;

        string apptTime;

        // Time and date strings are parsed with the invariant culture and then formatted in the
        // current culture for display.
        DateTime dApptTime = DateTime.Parse(appt.DateTime.TimeValue, System.Globalization.CultureInfo.InvariantCulture);
        apptTime = dApptTime.ToShortTimeString();

        bool bIsModifiableAppointment = CanModifyThisAppointment(appt, optAccess);

        if (!bIsModifiableAppointment && appt.Private.Value == 1)
        {
            strText = m_StrResMgr.GetString(-1, "GEN_CAL_PRIV_APPT");
        }

        // Column pairs follow GridColumns: 2/3 text, 4 sort key and 5 display date-time, 6/7
        // users, 8/9 priority, 10/11 completed|modifiable. For example, a completed read-only
        // appointment gets 1|0.
        gridRow[0] = PrepareKey(appt.Key, KeyType.Appointment, appt.IsModifiable);
        gridRow[1] = "Appointment" + "__ICON" + appt.IconType.Value + "_ALARM" + appt.Alarm.Value;
        gridRow[2] = gridRow[3] = strText;
        gridRow[4] = MaxData.ParseMxDateToSortDateTime(appt.DateTime);
        gridRow[5] = DateTime.Parse(appt.DateTime.DateValue, System.Globalization.CultureInfo.InvariantCulture).ToShortDateString() + " " + apptTime;
        gridRow[6] = gridRow[7] = users;
        gridRow[8] = gridRow[9] = appt.Priority.Value;
        gridRow[10] = gridRow[11] = appt.Completed.Value + "|" + (appt.IsModifiable ? "1" : "0");
        dataTable.Rows.Add(gridRow);
    }

    /// <summary>
    /// Joins the display names of all members with ", " and leaves no trailing separator. A null
    /// appointment or one with no members gives an empty string.
    /// </summary>
    private string GenerateUsersList(Appointment appt, UserAccess userAccess)
    {
        if (appt == null || appt.Users.Length == 0)
            return "";

        string users = "";
        for (int i = 0; i < appt.Users.Length; i++)
        {
            users += MaxData.GetUserDisplayNameByID(Page, userAccess, appt.Users[i].Id);
            if (i < appt.Users.Length - 1)
                users += ", ";
        }
        return users;
    }

    /// <summary>
    /// Decides whether a private appointment's text may be shown. It returns false when the
    /// appointment is not modifiable and true when the owner filter is the current user. A specific
    /// owner whose calendar the user cannot write gives false. Otherwise the result is true if the
    /// current user or any writable-calendar user is a member; failing that, it is true only for
    /// non-private appointments.
    /// </summary>
    private bool CanModifyThisAppointment(Appointment oAppointment, OptionAccess optAccess)
    {
        if (!oAppointment.IsModifiable)
            return false;

        string selectedCalendarOwner = OwnerElement.Value;
        String loggedIn = CurrentUser.Key;

        if (selectedCalendarOwner == loggedIn)
            return true;

        // Writable calendar users go into a Hashtable keyed by user key for lookup; Hashtable.Add
        // throws if the same key appears twice in the list.
        Hashtable listWriteableCalendar = new Hashtable();
        OptionList writeableCalendarList = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(Session, true, optAccess); 
        foreach (Option opt in writeableCalendarList)
        {
            listWriteableCalendar.Add(opt.FieldValue, opt.FieldValue);
        }

        if (selectedCalendarOwner != "")
        {
            if (!listWriteableCalendar.ContainsKey(selectedCalendarOwner))
                return false;
        }

        AppMemberList appointmentUsers = oAppointment.Users;
        foreach (AppMember au in appointmentUsers)
        {
            if (au.Key == CurrentUser.Key)
            {
                return true;
            }
        }

        foreach (AppMember au in appointmentUsers)
        {
            if (listWriteableCalendar.ContainsKey(au.Key))
            {
                return true;
            }
        }

        if (oAppointment.Private.Value == 1)
            return false;

        return true;
    }

    /// <summary>
    /// Creates the user and option access once and reuses them for every task in the list.
    /// </summary>
    private void ConvertTaskList(TaskList taskList, ref DataTable dataTable, bool bIgnoreShowCompleted)
    {
        UserAccess userAccess = Master.CreateUserAccess(LoginString);
        OptionAccess optAccess = Master.CreateOptionAccess(LoginString);

        foreach (Task task in taskList)
        {
            ConvertTask(task, ref dataTable, userAccess, optAccess, bIgnoreShowCompleted);
        }
    }

    /// <summary>
    /// Uses the same row layout as ConvertAppointment, but the user column shows the task owner,
    /// and timeless tasks show only the date followed by a space.
    /// </summary>
    private void ConvertTask(Task task, ref DataTable dataTable, UserAccess userAccess, OptionAccess optAccess, bool bIgnoreShowCompleted)
    {
        DataRow gridRow = dataTable.NewRow();
        if (!bIgnoreShowCompleted)
        {
            if (task.Completed.Value == 1 && !ShowCompletedCheckboxElement.Checked)
            {
                return;
            }
        }

        string users;
        users = MaxData.GetUserDisplayNameByKey(Page, userAccess, task.Owner.Value);

        string strText = task.Text.Value;

        string taskTime;

        DateTime dTaskTime = DateTime.Parse(task.DateTime.TimeValue, System.Globalization.CultureInfo.InvariantCulture);
        taskTime = dTaskTime.ToShortTimeString();

        if (task.Timeless.Value)
        {
            taskTime = "";
        }

        gridRow[0] = PrepareKey(task.Key, KeyType.Task, task.IsModifiable);
        gridRow[1] = "Task" + "__ICON" + task.IconType.Value + "_ALARM" + task.Alarm.Value;
        gridRow[2] = gridRow[3] = strText;

        // The display date-time goes into index 5 and the sort key into index 4.
        gridRow[5] = DateTime.Parse(task.DateTime.DateValue, System.Globalization.CultureInfo.InvariantCulture).ToShortDateString() + " " + taskTime;
        gridRow[4] = MaxData.ParseMxDateToSortDateTime(task.DateTime);

        gridRow[6] = gridRow[7] = users;
        gridRow[8] = gridRow[9] = task.Priority.Value;
        gridRow[10] = gridRow[11] = task.Completed.Value + "|" + (task.IsModifiable ? "1" : "0");
        dataTable.Rows.Add(gridRow);
    }

    /// <summary>
    /// Selects tasks for the current action-plan selector, with CarryForward following the
    /// checkbox. All gives the scoped tasks plus tasks of the parent's plans matching either the
    /// full or the filter-only search, merged by key. AllActionPlans gives only plan tasks matching
    /// the full search, and none if the parent has no plans. A type 18 selector gives that one
    /// plan's tasks; any other selector gives an empty list. Every result passes
    /// WeedOutInvalidTasks.
    /// </summary>
    private TaskList GetTaskList(ArrayList PlanKeys, string sSearchString, string sSearchFilterString)
    {
        TaskList tl = new TaskList();
        TaskAccess taskAccess = Master.CreateTaskAccess(LoginString);
        taskAccess.CarryForward = CarryForwardCheckboxElement.Checked;
        OptionAccess optAccess = Master.CreateOptionAccess(LoginString);

        string actionPlanType = GetActionPlanOption();

        if (actionPlanType == ActivitiesSelectorValues.All.ToString())
        {
            TaskList ownTasks = taskAccess.ReadList(sSearchString, 0);
            TaskList scopedAppTasks = new TaskList();
            TaskList filteredAppTasks = new TaskList();
            if (PlanKeys.Count > 0)
            {
                scopedAppTasks = taskAccess.ReadList(sSearchString, PlanKeys, 0);
                filteredAppTasks = taskAccess.ReadList(sSearchFilterString, PlanKeys, 0);
            }
            else
            {
                // Without plans, only the scoped tasks are returned.
                return WeedOutInvalidTasks(ownTasks, optAccess);
            }

            // Merging through a Hashtable keeps the first copy of each key. Its enumeration order
            // is not defined, so the resulting list does not keep the read order.
            Hashtable htTasks = new Hashtable();

            foreach (Task task in ownTasks)
            {
                htTasks.Add(task.Key, task);
            }

            foreach (Task task in scopedAppTasks)
            {
                if (!htTasks.ContainsKey(task.Key))
                {
                    htTasks.Add(task.Key, task);
                }
            }

            foreach (Task task in filteredAppTasks)
            {
                if (!htTasks.ContainsKey(task.Key))
                {
                    htTasks.Add(task.Key, task);
                }
            }

            foreach (Task task in htTasks.Values)
            {
                tl.Add(task);
            }
            return WeedOutInvalidTasks(tl, optAccess);
        }

        if (actionPlanType == ActivitiesSelectorValues.AllActionPlans.ToString())
        {
            if (PlanKeys.Count > 0)
            {
                tl = taskAccess.ReadList(sSearchString, PlanKeys, 0);
            }
        }
        else
        {
            if (ObjectType.GetObjectType(actionPlanType) == 18)
            {
                tl = taskAccess.ReadList(sSearchString, actionPlanType, 0);
            }
        }

        return WeedOutInvalidTasks(tl, optAccess);
    }

    /// <summary>
    /// Keeps tasks whose owner is the current user or appears among the readable or writable
    /// hot-list users. Both lists are read once per call.
    /// </summary>
    private TaskList WeedOutInvalidTasks(TaskList InputList, OptionAccess optAccess)
    {
        TaskList weededList = new TaskList();

        OptionList readOnlyUsers = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(Session, false, optAccess);
        OptionList writableUsers = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(Session, true, optAccess);

        foreach (Task task in InputList)
        {
            if (IsTaskVisibleToMe(task, readOnlyUsers, writableUsers))
            {
                weededList.Add(task);
            }
        }
        return weededList;
    }

    private bool IsTaskVisibleToMe(Task task, OptionList readOnlyUsers, OptionList writableUsers)
    {
        string taskOwner = task.Owner.Value;
        if (taskOwner == CurrentUser.Key)
        {
            return true;
        }

        foreach (Option user in readOnlyUsers)
        {
            if (user.FieldValue == taskOwner)
            {
                return true;
            }
        }

        foreach (Option user in writableUsers)
        {
            if (user.FieldValue == taskOwner)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Selects appointments with the same selector as GetTaskList. Date bounds come from the
    /// session values StartDateOfFilterRange and EndDateOfFilterRange, and the owner filter is
    /// passed through. All reads the parent's and its plans' appointments using the session user
    /// cache; AllActionPlans reads only plan appointments; a type 18 selector reads one plan's;
    /// anything else gives an empty list. Completed ones are excluded at read time when
    /// show-completed is off.
    /// </summary>
    private AppointmentList GetAppointmentList(ArrayList PlanKeys)
    {
        AppointmentAccess appAccess = Master.CreateAppointmentAccess(LoginString);
        OptionAccess optAccess = Master.CreateOptionAccess(LoginString);
        AppointmentList al = new AppointmentList();
        bool bIgnoreCompleted = !ShowCompletedCheckboxElement.Checked;

        string startDateFilterClause = Session["StartDateOfFilterRange"] as string;
        Storage store = new Storage(Session);
        string actionPlanType = GetActionPlanOption();

        if (actionPlanType == ActivitiesSelectorValues.All.ToString())
        {
            appAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
            al = appAccess.ReadListSpecial("", OwnerElement.Value, ParentKey, PlanKeys, startDateFilterClause, Session["EndDateOfFilterRange"] as string, bIgnoreCompleted, true, 0);
        }
        else if (actionPlanType == ActivitiesSelectorValues.AllActionPlans.ToString())
        {
            if (PlanKeys.Count > 0)
            {
                al = appAccess.ReadListSpecial("", OwnerElement.Value, "", PlanKeys, startDateFilterClause, Session["EndDateOfFilterRange"] as string, !ShowCompletedCheckboxElement.Checked, 0);
            }
        }
        else
        {
            if (ObjectType.GetObjectType(actionPlanType) == 18)
            {
                al = appAccess.ReadListSpecial("", OwnerElement.Value, "", actionPlanType, startDateFilterClause, Session["EndDateOfFilterRange"] as string, !ShowCompletedCheckboxElement.Checked, 0);
            }
        }

        return WeedOutInvalidAppointments(al, optAccess);
    }

    /// <summary>
    /// Keeps appointments with at least one member the user may see, checked against the readable
    /// and writable calendar lists.
    /// </summary>
    private AppointmentList WeedOutInvalidAppointments(AppointmentList InputList, OptionAccess optAccess)
    {
        AppointmentList weededList = new AppointmentList();

        OptionList readOnlyUsers = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(Session, false, optAccess);
        OptionList writableUsers = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(Session, true, optAccess);

        foreach (Appointment appt in InputList)
        {
            if (IsAppointmentVisibleToMe(appt, readOnlyUsers, writableUsers))
            {
                weededList.Add(appt);
            }
        }
        return weededList;
    }

    /// <summary>
    /// Members are checked in order: the current user matches by numeric Id, everyone else by key
    /// against the two lists. An appointment with no members is never visible.
    /// </summary>
    private bool IsAppointmentVisibleToMe(Appointment Appt, OptionList readOnlyUsers, OptionList writableUsers)
    {
        AppMemberList assignees = Appt.Users;
        foreach (AppMember member in assignees)
        {
            if (member.Id == CurrentUser.UserId.Value)
            {
                return true;
            }
            foreach (Option opt in readOnlyUsers)
            {
                if (opt.FieldValue == member.Key)
                {
                    return true;
                }
            }
            foreach (Option opt in writableUsers)
            {
                if (opt.FieldValue == member.Key)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Prefixes the key with A for appointments and T for anything else, upper-case when modifiable
    /// and lower-case when read-only. For example, a task key K that cannot be modified becomes tK.
    /// The handlers strip this first character again.
    /// </summary>
    private string PrepareKey(string Key, KeyType keyType, bool bModifiable)
    {
        string prefix;
        if (keyType == KeyType.Appointment)
            prefix = "A";
        else
            prefix = "T";

        prefix = (bModifiable ? prefix : prefix.ToLower());

        return prefix + Key;
    }

    /// <summary>
    /// Deletes the selected rows and reports which keys to remove from the grid. Each key loses its
    /// one-letter prefix. Keys of object type 8 are deleted as appointments and all others as
    /// tasks. With AllRecs, keys of the affected appointments are added to ToDelete before the
    /// delete, so those rows are removed as well.
    /// </summary>
    public override void OnDeleteRecords(ArrayList ToDelete)
    {
        if (RequestParameters.ContainsKey("AllUsers"))
        {
            Convert.ToBoolean(RequestParameters["AllUsers"]);
        }

        bool bAllRecs = false;
        if (RequestParameters.ContainsKey("AllRecs"))
        {
            bAllRecs = Convert.ToBoolean(RequestParameters["AllRecs"]);
        }

        AppointmentAccess apptAccess = Master.CreateAppointmentAccess(LoginString);
        TaskAccess taskAccess = Master.CreateTaskAccess(LoginString);
        // The loop runs over a copy because ToDelete grows with affected appointment keys and
        // shrinks when a delete fails.
        ArrayList recordsToDelete = new ArrayList();
        recordsToDelete.AddRange(ToDelete);

        foreach (string ObjectToDelete in recordsToDelete)
        {
            string Key = ObjectToDelete.Substring(1);
            try
            {
                if (8 == ObjectType.GetObjectType(Key))
                {
                    if (bAllRecs)
                    {
                        ArrayList apptKeys = apptAccess.GetAppointmentKeysAffected(Key, bAllRecs, true);
                        ToDelete.AddRange(apptKeys);
                    }
                    apptAccess.Delete(Key);
                }
                else
                {
                    taskAccess.Delete(Key);
                }
            }
            catch
            {
                // A failed delete is dropped from the result, so its row stays in the grid.
                ToDelete.Remove(ObjectToDelete);
            }
        }
        RecordsToRemove.AddRange(ToDelete);
    }

    /// <summary>
    /// Report extra data is the tombstone XML of the parent record, built by ColumnReportHelper.
    /// </summary>
    protected override void OnReportExtraDataInXml(bool doShowTotals, System.Collections.ArrayList Keys)
    {
        ColumnReportHelper crh = new ColumnReportHelper(Page.Page, Master, LoginString, ParentKey);
        SetResultXml(crh.GetTombstoneXml());
    }

    #region grid size helper methods
    /// <summary>
    /// Uses the page-size helper from session, under the grid name ActivitiesGrid, when one is
    /// present; otherwise falls back to the base default.
    /// </summary>
    public override int OnGetDefaultPageSize()
    {
        MaxGridPageSizeHelper msh = (MaxGridPageSizeHelper)Session["__MaxGridSizeHelper"];
        if (msh != null)
        {
            return msh.GetDefaultPageSize("ActivitiesGrid");
        }
        else
        {
            return base.OnGetDefaultPageSize();
        }
    }

    /// <summary>
    /// Stores the new size through the session helper for this user and grid name, and falls back
    /// to the base handling when no helper is in session.
    /// </summary>
    public override void OnPageSizeChange(int newPageSize)
    {
        MaxGridPageSizeHelper msh = (MaxGridPageSizeHelper)Session["__MaxGridSizeHelper"];
        if (msh != null)
        {
            msh.SetDefaultPageSize(Master, LoginString, CurrentUser.UserId.Value, "ActivitiesGrid", newPageSize);
        }
        else
        {
            base.OnPageSizeChange(newPageSize);
        }
    }
    #endregion

    /// <summary>
    /// PrepareKey gives A only to Appointment; Task and Unknown both get T.
    /// </summary>
    private enum KeyType { Appointment, Task, Unknown };
}
