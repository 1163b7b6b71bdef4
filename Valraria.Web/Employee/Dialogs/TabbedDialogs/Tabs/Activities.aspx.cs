/*
 * Serves the Activities tab of an entry dialog. It lists the tasks and appointments linked to the
 * entry whose key arrives in the "key" query string, and it handles completing and deleting them
 * and choosing which action plan's activities to show. Page_Load checks the login and reads the
 * query string, then emits client script. It builds the toolbar filters once per request through
 * SetFilters and then runs any command posted in the hidden Command field, while Display rebuilds
 * the action plan dropdown and the grid. Rows reach the grid through an
 * ActivitiesGridDataProvider, and the filter, carry-forward and show-completed choices live in
 * session state so they survive postbacks. Grid keys carry an "A" or "T" prefix that PrepareKey
 * adds and GetPreparedKey strips before any data access.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

using Valraria.Administrator;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Web.UI.MaxGrid;
using Valraria.Web.UI;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
    /// <summary>
    /// Implements IRequiresSessionState because nearly every step reads or writes Session: the
    /// string resource manager, the logged-in user, the address book master, the user cache and the
    /// filter flags.
    /// </summary>
    public class Migrated_Activities : Activities, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Accumulates, for every row built by PrepareTaskRow and PrepareAppointmentRow, a pair of
        /// quoted values: the prefixed key and a modifiable flag. The text looks like "\"T12\",
        /// \"True\", ", and each row appends to the end, so the text grows over the request.
        /// </summary>
        private string modDelStrArray = "";
        /// <summary>
        /// The first two values are real selections (every activity, or every action plan
        /// activity). The three Do values are commands that reopen the action plan selector rather
        /// than filter the grid, and OnActivitiesSelectorSelect tells them apart by their ToString
        /// names.
        /// </summary>
        private enum ActivitiesSelectorValues
        {
            All,
            AllActionPlans,
            DoDisplayAllActionPlans,
            DoClearActionPlans,
            DoFilterActionPlans
        }

        private const string hotlist_currentUserKey = "hotlist_currentUserKey";

        #region Constants

        /// <summary>
        /// Control IDs of the toolbar filters. DateRangeFilterID is also spliced into the client
        /// script, where GBI looks the dropdown up by this ID, so the two must match.
        /// </summary>
        private const string DateRangeFilterID = "ActivityDateRangeFilter";
        private const string OwnerFilterID = "ActivityOwnerFilter";
        /// <summary>
        /// Zero-based index of the attendee cell that ActivitiesGrid_ItemDataBound fixes at 100
        /// pixels, the same width as the div built by GenerateUsersList.
        /// </summary>
        private const int ATTENDEE_COLUMN_NUMBER = 6;
        /// <summary>
        /// Session keys behind the properties in the "tied to session vars" region; keeping the
        /// values in session lets the choices outlast one request.
        /// </summary>
        private const string CustomRangeSessionID = "CustomRangeIsOn";
        private const string CarryForwardSessionID = "ActionPlanCarryForward";
        private const string ShowCompletedActivitiesSessionVariable = "ActivitiesTab!_ShowCompletedActivities";

        private const string LastActivitySelectorCommandSessionID = "ActivitiesTab!_LastActivitySelectorCommand";
        /// <summary>
        /// Name of the posted form field that carries the client's sort expression; ReadParameters
        /// reads it.
        /// </summary>
        private const string HiddenFieldForSorting = "taskSortExpr";

        /// <summary>
        /// Mode codes returned by GetModeCode, passed to the appointment dialog as src and used to
        /// pick the report title. ModeCode_Empty means the entry key is of none of the four known
        /// kinds.
        /// </summary>
        private const string NO_METHOD = "";
        private const string ModeCode_Empty = "";
        private const string ModeCode_AddressBook = "AB";
        private const string ModeCode_CSCase = "CSC";
        private const string ModeCode_Opportunity = "OPP";
        private const string ModeCode_Campaign = "CAMP";

        #endregion

        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;

        protected System.Web.UI.HtmlControls.HtmlGenericControl ddAddAppointment;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddAddTask;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddModify;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddDelete;

        /// <summary>
        /// Hidden fields through which client script posts a command and its arguments.
        /// ExecuteCommand and DoComplete read them from Request.Form, and ClearCommandAndParams
        /// empties them.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden Parameter1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Parameter2;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Parameter3;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Parameter4;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Command;
        /// <summary>
        /// Flags exchanged with client script. The server writes doOpenActivitySelector and
        /// doHideModules, and it reads hidAPOption as an override of the action plan dropdown.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden doOpenActivitySelector;
        protected System.Web.UI.HtmlControls.HtmlInputHidden doHideModules;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidAPOption;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSuppressFollowup; // Suppress ActivityCompletion Followup
        protected System.Web.UI.HtmlControls.HtmlInputHidden entryTypeCode;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidNotificationSetting;

        protected System.Web.UI.WebControls.PlaceHolder scriptHolder;

        protected DropDownList ActivitiesSelector;
        protected Button ActivitiesSelectorButton;
        protected Button ActivitiesSelectorButtonAsync;
        protected Label SelectorLabel;
        protected Button DetailsButton;
        protected Button ScheduleButton;

        protected Valraria.Web.UI.MaxGrid.MaxGrid2 ActivitiesGrid;

        // We need this because otherwise "Cannot use MaxPopupMenuButton outside a form" will display
        // and the page will crash.
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// StringResourceManager for localization
        /// </summary>
        private StrResourceMgr m_StrResMgr;
        /// <summary>
        /// Set the first time OnFilterChange runs in a request, so a second filter or toolbar event
        /// in the same postback neither saves nor refills a second time.
        /// </summary>
        private bool FilterChangeAlreadyBeingHandled;

        /// <summary>
        /// Both filters are built once per request by SetFilters. Their posted Value drives the
        /// owner and date choices used by the queries and by CanModifyThisAppointment.
        /// </summary>
        private MaxGridFilter DateRangeFilter;
        private MaxGridFilter OwnerFilter;

        protected MaxGridToolbarButton BuildListButton;
        protected MaxGridToolbarButton MoreButton;

        protected MaxGridToolbarCheckbox CarryForwardCheckbox;
        protected MaxGridToolbarCheckbox ShowCompletedCheckbox;
        protected MaxGridToolbarCheckbox ShowAppointmentsCheckbox;

        private string SortExpression;
        /// <summary>
        /// taskAccess and apptAccess are created on first use by GetTask, GetAppointment and
        /// DeleteActivity. abEntryAccess and optAccess are created in Page_Load, all from ABMaster
        /// and LoginString.
        /// </summary>
        private TaskAccess taskAccess;
        private AppointmentAccess apptAccess;
        private Valraria.Data.UserAccess userAccess;
        private string LoginString;
        private AddressBookMaster ABMaster;
        private Valraria.Data.User CurrentUser;
        private string CurrentEntryKey;
        private string CurrentMode;
        private AbEntryAccess abEntryAccess;
        private OptionAccess optAccess;

        private void SetInterfaceStrings()
        {
            // Runs from OnInit, before Page_Load, and is the only place m_StrResMgr is assigned.
            // Every later GetString call therefore needs the session to already hold a
            // StrResourceMgr.
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

            pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_ACT_TAB_DIALOG_TITLE");

            SelectorLabel.Text = m_StrResMgr.GetString(-1, "GEN_ACT_PLAN_OPTIONS");

            DetailsButton.Text = m_StrResMgr.GetString(-1, "GEN_ACT_DETAILS");
            ScheduleButton.Text = m_StrResMgr.GetString(-1, "GEN_ACT_SCHEDULE");

            ddAddAppointment.InnerText = m_StrResMgr.GetString(-1, "MNU_APPT_ADD");
            ddAddTask.InnerText = m_StrResMgr.GetString(-1, "MNU_ADD_TASK");
            ddModify.InnerText = m_StrResMgr.GetString(-1, "GEN_ACT_MODIFY");
            ddDelete.InnerText = m_StrResMgr.GetString(-1, "GEN_ACT_DEL");

        }

        #region tied to session vars

        private bool IsCustomRangeOn
        {
            get
            {
                // A missing session value is first stored as false through the setter, so the read
                // below always finds a value, which Convert.ToBoolean unboxes.
                if (Session[CustomRangeSessionID] == null)
                {
                    IsCustomRangeOn = false;
                }

                return Convert.ToBoolean(Session[CustomRangeSessionID]);
            }
            set
            {
                Session.Add(CustomRangeSessionID, value);
            }
        }

        private bool CarryForward
        {
            get
            {
                // With no stored choice, the default comes from the user's calendar setting:
                // ForwardUnfinished of 1 gives true and any other value gives false. That default
                // is saved, so later reads skip the lookup.
                if (Session[CarryForwardSessionID] == null)
                {
                    CarryForward = (CurrentUser.Calendar.ForwardUnfinished.Value == 1) ? true : false;
                }

                return Convert.ToBoolean(Session[CarryForwardSessionID]);
            }
            set
            {
                Session.Add(CarryForwardSessionID, value);
            }
        }

        private bool ShowAppointments
        {
            get
            {
                // A missing value defaults to true, so appointments are shown. OnFilterChange
                // overwrites it from the toolbar checkbox.
                if (Session["ShowAppointments"] == null)
                {
                    Session["ShowAppointments"] = true;
                }
                return Convert.ToBoolean(Session["ShowAppointments"]);
            }
            set
            {
                Session["ShowAppointments"] = value;
            }
        }

        private bool ShowCompletedActivities
        {
            get
            {
                // Defaults to true when unset. PrepareTaskRow reads it to skip rows, and
                // GetAppointmentsList passes its negation to ReadListSpecial.
                if (Session[ShowCompletedActivitiesSessionVariable] == null)
                {
                    Session[ShowCompletedActivitiesSessionVariable] = true;
                }
                return Convert.ToBoolean(Session[ShowCompletedActivitiesSessionVariable]);
            }
            set
            {
                Session[ShowCompletedActivitiesSessionVariable] = value;
            }
        }

        private string LastActivitySelectorCommand
        {
            get
            {
                // Returns an empty string rather than null when unset. ListActionPlans treats the
                // empty string like the filter command, so a fresh session shows the filtered plan
                // list.
                if (Session[LastActivitySelectorCommandSessionID] == null)
                {
                    return string.Empty;
                }
                return Session[LastActivitySelectorCommandSessionID] as string;
            }
            set
            {
                Session.Add(LastActivitySelectorCommandSessionID, value);
            }
        }

        #endregion

        //************************* Event Handlers *******************

        #region Page Load

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // If the login check fails, the page asks the parent document to resubmit its form and
            // stops, so nothing below runs without LoginString.
            try
            {
                LoginString = UserAccess.CheckLogin(this);
            }
            catch
            {
                Page.ClientScript.RegisterStartupScript(GetType(), "_sessionexpired", "parent.document.forms[0].submit();", true);
                return;
            }

            // This is to support loading from master pages.
            RegisterRequiresPostBack(ActivitiesGrid);

            // These session objects are cast without null checks, so the page needs a session that
            // already holds the address book master and the logged-in user.
            ABMaster = (AddressBookMaster)Session["maxAb"];
            CurrentUser = (User)Session["loggedInUser"];

            abEntryAccess = ABMaster.CreateAbEntryAccess(LoginString);
            optAccess = ABMaster.CreateOptionAccess(LoginString);
            // The sorted user list is seeded from the session cache and written back once the
            // access object has it, so the cache carries across requests.
            optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);	// This is off to improve performance...
            Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();

            // The order matters. ReadParameters sets CurrentEntryKey, which PrepareJavascript
            // embeds in script. SetFilters must build OwnerFilter before ExecuteCommand, because
            // completing an appointment reads OwnerFilter.Value.
            ReadParameters();

            // Set Javascript etc...
            PrepareJavascript();

            SetFilters();
            ExecuteCommand();

            string reportTitleDefaultResourceId = GetDefaultReportTitleResourceId();

            // Registers the localized client messages. The report title entry uses the resource ID
            // chosen from the entry's kind.
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "__JSSTRING_SCRIPT__",
                new JSStringBuilder( new string[,] {
                    { "JSS_MsgConfirmDelEntries", "MSG_CONFIRM_DEL_ENTRIES" },
                    { "JSS_MsgConfirmDelEntry", "MSG_CONFIRM_DEL_ENTRY" },
                    { "JSS_MsgSelEntryToDel", "MSG_DEL_ENTRY_SEL_NONE" },
                    { "JSS_MsgSelEntryToMod", "MSG_MOD_ENTRY_SEL_NONE" },
                    { "JSS_MsgConfrimDelTasks", "MSG_CONFIRM_DEL_TASKS" },
                    { "JSS_MsgConfrimDelTask", "MSG_CONFIRM_DEL_TASK" },
                    { "JSS_MsgDelTaskSelNone", "MSG_DEL_TASK_SEL_NONE" },
                    { "JSS_MsgCompTaskSelNone", "MSG_COMP_TASK_SEL_NONE" },
                    { "JSS_MsgAssignTaskSelNone", "MSG_ASSIGN_TASK_SEL_NONE" },
                    { "JSS_MsgActionNotAllowed", "MSG_HOTLIST_NOTALLOWED" },
                    { "JSS_MsgCannotReassignAppt", "MSG_HOTLIST_CANNOTREASSIGNAPPT" },
                    { "JSS_MsgEmailNotSetupProfile", "MSG_EMAIL_NOT_SETUP_PROFILE" },
                    { "JSS_MsgHotlistNotSupport", "MSG_PHONE_HOTLISTNOTSUPPORT" },
                    { "JSS_REPORT_ACTIVITIES_TITLE", reportTitleDefaultResourceId }
                } ).GetGeneratedString( m_StrResMgr, true ) );
                

            // The grid is built here only on the first request. On postbacks it is rebuilt by
            // whichever command or event handler caused the postback.
            if ( !IsPostBack )
            {
                Display();
            }
        }

        private string GetDefaultReportTitleResourceId()
        {
            // An empty mode code, for an entry of no known kind, falls through to the default and
            // gets the address book title.
            string modeCode = GetModeCode();

            switch ( modeCode )
            {
                case ModeCode_AddressBook:
                    return "GEN_AB_ACTIVITIES_REPORT_TITLE";
                case ModeCode_CSCase:
                    return "GEN_CS_ACTIVITIES_REPORT_TITLE";
                case ModeCode_Opportunity:
                    return "GEN_OPP_ACTIVITIES_REPORT_TITLE";
                case ModeCode_Campaign:
                    return "GEN_CAMP_ACTIVITIES_REPORT_TITLE";
                default:
                    return "GEN_AB_ACTIVITIES_REPORT_TITLE";
            }
        }

        #endregion

        //************************* Methods *******************

        #region Execute Commands...

        private void ExecuteCommand()
        {
            // Commands come from hidden fields filled by the client functions doComplete and
            // doCompleteAppt; an unknown or missing command does nothing. For COMPLETETASK,
            // Parameter2 holds the checkbox state as "true" or "false", and Convert.ToBoolean of a
            // missing (null) string gives false.
            string cmd = Request.Form["Command"];
            string param1 = Request.Form["Parameter1"];
            string param2 = Request.Form["Parameter2"];

            switch (cmd)
            {
                case "ddDelete":
                    DeleteActivities(); // Removed params as the args were never used.
                    break;
                case "COMPLETETASK":
                    DoComplete(param1, Convert.ToBoolean(param2));
                    break;
                case "REFRESH":
                    Display();
                    break;
                default:
                    break;
            }
        }

        // Suppress ActivityCompletion Followup
        // bReverseCurrentState is added because Js passing it wrongly and to fix that would have knock-ons elsewhere. (Options)
        private void DoComplete(string key, bool IsCompleted, bool ReverseCurrentState)
        {
            // A missing key ends the call without refreshing the grid.
            if (key == null)
            {
                return;
            }

            // This value is used only when ReverseCurrentState is false; with true, the new state
            // is computed from the stored one instead.
            int Completed = ((IsCompleted) ? 1 : 0);

            KeyType keyType;
            // The grid key loses its "A"/"T" prefix here. The record kind is then taken from the
            // bare key through ObjectType, not from keyType.
            key = GetPreparedKey(key, out keyType);

            if (ObjectType.GetObjectType(key) == (int)ObjectType.ObjectTypes.TaskType)
            {
                Task aTask = GetTask(key);

                if (aTask != null)
                {
                    if (ReverseCurrentState)
                    {
                        // Toggles the stored state: |1 - 1| = 0 and |0 - 1| = 1. A completed task
                        // becomes open and an open one becomes completed, whatever was posted in
                        // Parameter2.
                        Completed = Math.Abs(aTask.Completed.Value - 1);
                    }

                    aTask.Completed.Value = Completed;
                    try
                    {
                        taskAccess.Update(aTask);
                    }
                    catch
                    {
                    }
                }
            }
            else if (ObjectType.GetObjectType(key) == (int)ObjectType.ObjectTypes.AppointmentType)
            {
                // doCompleteAppt sets Parameter3 and Parameter4 to "true" when askAboutGroup and
                // askAboutReccurring return true. The two flags go straight to Update.
                bool Option3 = (Request.Form["Parameter3"] == "true");
                bool Option4 = (Request.Form["Parameter4"] == "true");

                Appointment appt = GetAppointment(key);

                if (appt != null)
                {
                    if (ReverseCurrentState)
                    {
                        Completed = Math.Abs(appt.Completed.Value - 1);
                    }
                    appt.Completed.Value = Completed;
                    try
                    {
                        apptAccess.Update(appt, Option3, Option4);
                    }
                    catch
                    {
                        // If updating the appointment throws and the owner filter is on all users
                        // (empty value), the key is translated to the current user's copy with
                        // TranslateKeyForUser. The same toggle is then applied to that copy, and a
                        // failure of this retry is swallowed.
                        try
                        {
                            string selectedOwnerKey = OwnerFilter.Value;

                            if (selectedOwnerKey == "")
                            {
                                string key2 = apptAccess.TranslateKeyForUser(appt.Key, CurrentUser.UserId.Value);
                                Appointment appt2 = GetAppointment(key2);
                                if (appt2 != null)
                                {
                                    if (ReverseCurrentState)
                                    {
                                        Completed = Math.Abs(appt2.Completed.Value - 1);
                                    }
                                    appt2.Completed.Value = Completed;
                                    apptAccess.Update(appt2, Option3, Option4);
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            // The grid is refreshed whether or not the update worked, since failures above are
            // swallowed.
            Display();
        }


        // Suppress ActivityCompletion Followup
        // bReverseCurrentState is added because Js passing it wrongly and to fix that would have knock-ons elsewhere. (Options)
        private void DoComplete(string key, bool IsCompleted)
        {
            // Always passes true, so the stored state is toggled and IsCompleted has no effect on
            // the outcome.
            DoComplete(key, IsCompleted, true);
        }

        private void DeleteActivities()
        {
            // Each key is deleted on its own, and DeleteActivity swallows its own errors, so one
            // failing row does not stop the others. An exception while reading the chosen keys
            // ends the loop silently, and the grid is still refreshed.
            try
            {
                // The ticked rows, else the current row.
                foreach (string key in MaxGrid2.ChosenKeysOf(this, ActivitiesGrid.UniqueID))
                {
                    DeleteActivity(key);
                }
            }
            catch (Exception)
            {
            }
            Display();
        }

        private void DeleteActivity(string key)
        {
            KeyType keyType;
            key = GetPreparedKey(key, out keyType);

            // These may not exist yet, because a delete command runs from Page_Load before
            // anything else in the request has created them.
            if (apptAccess == null)
            {
                apptAccess = ABMaster.CreateAppointmentAccess(LoginString);
            }

            if (taskAccess == null)
            {
                taskAccess = ABMaster.CreateTaskAccess(LoginString);
            }

            if (ObjectType.GetObjectType(key) == (int)ObjectType.ObjectTypes.TaskType)
            {
                // move to the task-table, do unspecialized
                try
                {
                    taskAccess.Delete(key);
                }
                catch (Exception)
                {
                    // Do nothing ... we should catch this when we attempt to delete
                }
            }
            else
            {
                // Any key that is not a task key, including one of unknown kind, goes to the
                // appointment delete.
                try
                {
                    apptAccess.Delete(key);
                }
                catch
                {
                    // Do Nothing
                }
            }
        }

        private Task GetTask(string key)
        {
            // Throws rather than returning null, both when the key is not a task key and when no
            // task matches it.
            if (ObjectType.GetObjectType(key) == (int)ObjectType.ObjectTypes.TaskType)
            {
                if (taskAccess == null)
                {
                    taskAccess = ABMaster.CreateTaskAccess(LoginString);
                }

                TaskList taskList = taskAccess.ReadList(Search.KEY(key));

                if (taskList.Count > 0)
                {
                    return taskList[0];
                }
                throw new Exception("Activities::GetTask::Task not found (key=" + key + " )");
            }
            throw new Exception("Activities::GetTask::Expected key of a Task (key=" + key + ", RealObjectType=" + ObjectType.GetObjectType(key) + " )");
        }

        private Valraria.Data.Appointment GetAppointment(string key)
        {
            if (ObjectType.GetObjectType(key) == (int)ObjectType.ObjectTypes.AppointmentType)
            {
                if (apptAccess == null)
                {
                    apptAccess = ABMaster.CreateAppointmentAccess(LoginString);
                }

                // Reads by key through ReadListSpecial with empty filters. The first match is
                // returned, and an empty result throws.
                AppointmentList apptList = apptAccess.ReadListSpecial(key, "", "", "", "", false, 0);

                if (apptList.Count > 0)
                {
                    return apptList[0];
                }
                throw new Exception("Activities::GetAppointment::Appointment not found (key=" + key + " )");
            }
            throw new Exception("Activities::GetAppointment::Expected key of a Appointment (key=" + key + ", RealObjectType=" + ObjectType.GetObjectType(key) + " )");
        }

        #endregion

        #region Shared Grid Methods

        //**Parameter Setting*************************
        private void ReadParameters()
        {
            // CurrentEntryKey and CurrentMode are read from the query string on every request,
            // postbacks included, because instance fields start empty each time.
            Images.SetPortalFolderName( this );
            CurrentEntryKey = Request.QueryString["key"];

            //
            // For client page refresh events we need to push the current key back to clientside
            //
            Page.ClientScript.RegisterHiddenField( "__currkey", CurrentEntryKey );


            
            CurrentMode = Request.QueryString["mode"];

            SortExpression = "";

            // When the sorting field was posted with a value, that value replaces the empty
            // default.
            if (Page.Request[HiddenFieldForSorting] != "")
            {
                SortExpression = Convert.ToString(Page.Request[HiddenFieldForSorting]);
            }
        }
        #endregion

        #region Update

        public void InitialGridData()
        {
            // There is no initial grid data
        }

        // Refresh
        private void Display()
        {
            // Clears any posted command first, so the refreshed page does not post it again. The
            // dropdown is rebuilt before FillGrid, because FillGrid selects the provider's value
            // in it and that needs the items present.
            PopulateActionPlanOptionsDropdown();

            ClearCommandAndParams();
            SetFilters();
            FillGrid();
        }

        #region handle events

        protected void OnActivitiesSelectorSelect(object sender, System.EventArgs e)
        {
            // A non-empty hidden hidAPOption wins over the dropdown selection (see
            // GetActionPlanOption).
            string selectedValue = GetActionPlanOption();

            if (selectedValue == ActivitiesSelectorValues.DoDisplayAllActionPlans.ToString() ||
                selectedValue == ActivitiesSelectorValues.DoFilterActionPlans.ToString() ||
                selectedValue == ActivitiesSelectorValues.DoClearActionPlans.ToString())
            {
                // doOpenActivitySelector tells client script to reopen the selector. The command
                // is stored before the dropdown is rebuilt, because ListActionPlans reads it to
                // decide which plans to list. The carry-forward checkbox is disabled while the
                // date filter is on "All".
                doOpenActivitySelector.Value = "1";
                LastActivitySelectorCommand = selectedValue;
                PopulateActionPlanOptionsDropdown();
                DetailsButton.Enabled = false;
                if (DateRangeFilter != null)
                {
                    CarryForwardCheckbox.Disabled = (DateRangeFilter.Value == "All");
                }
            }
            else
            {
                // Make sure that the Carry forward function is handled correctly.
                doOpenActivitySelector.Value = "0";
                // A real selection clears any pending command and queries the grid again with the
                // new plan choice.
                ClearCommandAndParams();
                DetailsButton.Enabled = true;
                SetFilters();
                FillGrid();
            }
        }

        private void PopulateActionPlanOptionsDropdown()
        {
            // Items are rebuilt from scratch each time, so a caller that must keep the selection
            // has to save and restore it, as DetailsButtonClick does. The fixed order is: all
            // activities, all action plan activities, a "-" divider, the display-all command, then
            // whatever ListActionPlans adds.
            ActivitiesSelector.Items.Clear();

            //
            // Default selection:
            //
            ActivitiesSelector.Items.Add(
                new ListItem(m_StrResMgr.GetString(-1, "MNU_ACT_ALL_APPT_TASK"), ActivitiesSelectorValues.All.ToString()));

            //
            // All Action Plan sub-menu:
            //
            ActivitiesSelector.Items.Add(
                new ListItem(m_StrResMgr.GetString(-1, "MNU_ACT_ACTION_PLAN_ACTIVITIES"), ActivitiesSelectorValues.AllActionPlans.ToString()));

            ActivitiesSelector.Items.Add(new ListItem("-", "-")); // some sort of divider

            //
            // Action options:
            //
            ActivitiesSelector.Items.Add(
                new ListItem("<" + m_StrResMgr.GetString(-1, "MNU_ACT_DISPALLAP") + ">", ActivitiesSelectorValues.DoDisplayAllActionPlans.ToString()));


            
            // Read live list of actionplans
            ListActionPlans();
        }

        private void ListActionPlans()
        {
            // Without an address book master, no plans are read, and the dropdown keeps only the
            // fixed items added so far.
            if ( ABMaster == null )
            {
                return;
            }

            ActionPlanAccess planAccess = ABMaster.CreateActionPlanAccess(LoginString);

            // Read filter from session:
            ActionPlanFilter filter = new ActionPlanFilter(); // default filter is empty
            // The filter lives in session under "ActionPlan!_Filter"; when it is absent, an empty
            // filter is used.
            if (Session["ActionPlan!_Filter"] != null)
            {
                filter = (ActionPlanFilter)Session["ActionPlan!_Filter"];
            }

            ActionPlanList planList = new ActionPlanList();

            // The last selector command picks the query. Display-all reads every plan of the
            // entry. The filter command, or no command yet, applies the session filter. The clear
            // command matches neither branch, so the list stays empty and only the filter item is
            // added below.
            if (LastActivitySelectorCommand == ActivitiesSelectorValues.DoDisplayAllActionPlans.ToString())
            {
                // All Action Plans:
                planList = planAccess.ReadList(CurrentEntryKey);
            }
            else if (LastActivitySelectorCommand == ActivitiesSelectorValues.DoFilterActionPlans.ToString() ||
                     LastActivitySelectorCommand == string.Empty)
            {
                // Filter session:
                string fromDateQuery = "1/1/1900";

                // A year of 1 is DateTime.MinValue and means the date was never set. Otherwise the
                // from date must fall after 1900 to replace the default, so a from date in 1850
                // still queries from "1/1/1900".
                if( filter.FromDate.Year != 1 && filter.FromDate.Year > 1900 ) // 1 = not set,
                    // < 1900 has problems with MaxMatch: The number 01-01-0001 assigned to AbEntryActionPlan has bypassed all the range checks. ... Value was not a valid DateTime.
                    
                    fromDateQuery = MaxData.ParseDateTimeToMxString( filter.FromDate );
                
                string untilDateQuery = "1/1/2199";

                // An unset until date keeps "1/1/2199". A set date in or before 1900 is pinned to
                // "31/12/1900" instead of being sent as is, so 5 March 1850 becomes "31/12/1900".
                if (filter.UntilDate.Year != 1)
                {
                    if (filter.UntilDate.Year > 1900)
                    {
                        untilDateQuery = MaxData.ParseDateTimeToMxString(filter.UntilDate);
                    }
                    else
                    {
                        untilDateQuery = "31/12/1900";

                    }
                }

                // abModule is set only when the entry is neither a case nor an opportunity and the
                // filter asks for address book plans. The other two flags likewise combine the
                // entry kind with the filter's module flags.
                bool abModule = false;
                bool cscModule = false;
                bool oppModule = false;

                if ( ObjectType.GetObjectType(CurrentEntryKey) != (int)ObjectType.ObjectTypes.CSCaseType
                    && ObjectType.GetObjectType(CurrentEntryKey) != (int)ObjectType.ObjectTypes.OpportunityType
                    && filter.ABModule)
                    abModule = true;

                if (ObjectType.GetObjectType(CurrentEntryKey) == (int)ObjectType.ObjectTypes.CSCaseType
                    || ObjectType.GetObjectType(CurrentEntryKey) != (int)ObjectType.ObjectTypes.OpportunityType
                    && filter.CSCaseModule)
                    cscModule = true;

                if (
                    ObjectType.GetObjectType(CurrentEntryKey) == (int)ObjectType.ObjectTypes.OpportunityType
                    || ObjectType.GetObjectType(CurrentEntryKey) != (int)ObjectType.ObjectTypes.CSCaseType
                    && filter.OpportunityModule)
                    oppModule = true;

                planList = planAccess.ReadList(
                    CurrentEntryKey,
                    fromDateQuery,
                    untilDateQuery,
                    abModule,
                    cscModule,
                    oppModule,
                    filter.Users
                    );
            }

            // The clear command is offered only when there are plans to clear, and a second
            // divider then separates the commands from the plan entries.
            if (planList.Count > 0)
            {
                ActivitiesSelector.Items.Add(new ListItem("<" + m_StrResMgr.GetString(-1, "MNU_ACT_CLEARAPLIST") + ">", ActivitiesSelectorValues.DoClearActionPlans.ToString()));
            }

            ActivitiesSelector.Items.Add(new ListItem("[" + m_StrResMgr.GetString(-1, "MNU_ACT_FILTERPLANLIST") + "...]", ActivitiesSelectorValues.DoFilterActionPlans.ToString()));

            if (planList.Count > 0)
            {
                ActivitiesSelector.Items.Add(new ListItem("-", "-"));
            }

            System.Collections.ArrayList planArrayList = new System.Collections.ArrayList();
            planArrayList.AddRange(planList);

            // Plans without activities are left out. Each item's text is "type|name", with the
            // name HTML-decoded and cut to 50 characters plus "...", so a 60-character name shows
            // its first 50. Each item's value is the plan key, which InitializeSearchString and
            // the list readers recognise as an action plan key.
            foreach (ActionPlan aPlan in planArrayList)
	        {
                if (aPlan.ActivitiesCount != 0)
                {
                    string planString = Server.HtmlDecode(aPlan.Name.Value);
                    if (planString.Length > 50)
                        planString = planString.Substring(0, 50) + "...";

                    int type = aPlan.EntityType.Value;
                    
                    // A plan whose client is an address book entry that is a contact gets type 4
                    // in place of its stored entity type.
                    if ( ObjectType.GetObjectType( aPlan.ClientKey.Value ) == (int)ObjectType.ObjectTypes.AddressBookType
                        && MaxData.IsContact( MaxData.getEntryByKey( abEntryAccess, aPlan.ClientKey.Value ) ) )
                        type = 4; // Contact Actionplans
                    
                    ActivitiesSelector.Items.Add(
                        new ListItem(
                        type + "|" + planString,
                        aPlan.Key
                        ));
                }

            }
        }

        private string GetActionPlanOption()
        {
            // The hidden field overrides the dropdown whenever client script has filled it.
            if (hidAPOption.Value == "")
            {
                return ActivitiesSelector.SelectedValue;
            }
            else
            {
                return hidAPOption.Value;

            }
        }

        protected void DetailsButtonClick(object sender, System.EventArgs e)
        {

            // PopulateActionPlanOptionsDropdown clears and re-adds the items, which would lose the
            // selection, so the index is saved and restored. Restoring by index keeps the same
            // choice only if the rebuilt list has the same order.
            int selectedIndexForPlanDropDown = ActivitiesSelector.SelectedIndex;
            PopulateActionPlanOptionsDropdown();
            ActivitiesSelector.SelectedIndex = selectedIndexForPlanDropDown;
            SetFilters();
            FillGrid();
        }

        #endregion


        /// <summary>
        /// Hands the grid a data provider rather than rows. The provider does the reading, with
        /// ParentKey set to the current entry.
        /// </summary>
        private void FillGrid()
        {
            // This will happen for the ActionPlan Custom Filter Dialogs
            if (ABMaster == null)
            {
                return;
            }

            // Name of components to be used for caching of data provider.
            ActivitiesGridDataProvider provider = (ActivitiesGridDataProvider)MaxGrid2DataServer.FindDataProvider(Page, "activitiesGrid");
            // A provider that MaxGrid2DataServer finds for this page under "activitiesGrid" is
            // reused, so anything it holds carries into this call. Otherwise a new one is built
            // for the logged-in user.
            if (provider == null)
            {
                provider = new ActivitiesGridDataProvider(ABMaster, LoginString, CurrentUser);
            }

            provider.ParentKey = CurrentEntryKey;

            ActivitiesGrid.EmptyGridReporterErrorText = m_StrResMgr.GetString(-1, "MSG_REPORTER_EMPTY_GRID_ERROR");
            ActivitiesGrid.AllowSorting = true;
            ActivitiesGrid.DataProvider = provider;

            try
            {
                // Setting SelectedValue to a value not among the items throws
                // ArgumentOutOfRangeException. The exception is ignored, so the dropdown keeps its
                // current selection.
                ActivitiesSelector.SelectedValue = provider.ActivitiesSelectorValue;
            }
            catch (ArgumentOutOfRangeException) // This happens when default values are in the select box, not a concern so no need to give feedback!
            {}
        }

        private string InitializeSearchString(string SearchString)
        {
            // A search string passed in is returned unchanged; only null builds the default search
            // on the current entry key.
            if (SearchString == null)
            {
                SearchString = Search.KEY(CurrentEntryKey);

                string selectedValue = GetActionPlanOption();

                if (ObjectType.GetObjectType(selectedValue) == (int)ObjectType.ObjectTypes.ActionPlanType 
                    || selectedValue == ActivitiesSelectorValues.AllActionPlans.ToString())
                {
                    // When one action plan or all action plans is selected, the key search for
                    // "ACTIONPLAN" is ORed with the entry's own key.
                    SearchString = Search.OR(Search.KEY("ACTIONPLAN"), Search.KEY(CurrentEntryKey));
                }

                // now add the search for contacts (just get all linked contacts here, we'll filter later)
                string contactKeys = GetContactKeys(CurrentEntryKey);
                // GetContactKeys gives an empty string for entries that are not persons or
                // contacts, and the search is then left as it is.
                if (contactKeys.Length > 0)
                {
                    SearchString = Search.OR(SearchString, contactKeys);
                }
            }

            return SearchString;
        }

        /// <summary>
        /// If this entry is a person, select all contacts for that person's account
        /// </summary>
        /// <returns></returns>
        private string GetContactKeys(string CurrentEntryKey)
        {
            // must account for abentrytype "Contact" 
            if (ObjectType.GetObjectType(CurrentEntryKey) != (int)ObjectType.ObjectTypes.AddressBookAccountPersonType
            && ObjectType.GetObjectType(CurrentEntryKey) != (int)ObjectType.ObjectTypes.AddressBookAccountContactType)
            {
                // Only account person and account contact entries have sibling contacts; any other
                // kind gives an empty string.
                return string.Empty;
            }

            // step 1: get the abentryparent
            AbEntry aEntry = MaxData.getEntryByKey(abEntryAccess, CurrentEntryKey);
            // Siblings are found through the entry's ClientId: every entry of type "Contact" with
            // the same ClientId is read. An unknown entry, or no such contacts, gives an empty
            // string.
            if (aEntry == null)
            {
                return string.Empty;
            }

            // step2: read the list of entries with the same parentid
            string Query = Search.AND(
                    Search.EQ("ClientId", aEntry.ClientId.Value),
                    Search.EQ("AbEntryType", "Contact")
                    );

            AbEntryList aEntryList = abEntryAccess.ReadList(Query, 0);
            if (aEntryList.Count < 1)
            {
                return string.Empty;
            }

            StringBuilder sBuilder = new StringBuilder();
            // Builds one Search.KEY term per contact. For example, three contacts give three terms
            // joined by commas, and the trailing comma is removed below.
            foreach (AbEntry anEntry in aEntryList)
            {
                sBuilder.AppendFormat("{0},", Search.KEY(anEntry.Key));
            }

            // remove the last comma
            if (sBuilder.Length > 0)
            {
                sBuilder = sBuilder.Remove(sBuilder.Length - 1, 1);
            }

            return sBuilder.ToString();
        }

        /// <summary>
        /// Read all appointments
        /// </summary>
        /// <param name="PlanKeys">a list of all actionplans that are attached to the parent contact(if parent or an individual contact is passed)</param>
        /// <returns></returns>
        private AppointmentList GetAppointmentsList(System.Collections.ArrayList PlanKeys)
        {
            // The start date comes from session. With carry-forward on, it is replaced by 1
            // January 1900, so appointments dated before the filter range are read too.
            AppointmentList appts = new AppointmentList();

            string startDate = Session["StartDateOfFilterRange"] as string;
            Storage storage = new Storage(this);
            if (CarryForward)
            {
                startDate = MaxData.ParseStringToMxDate(new DateTime(1900, 1, 1).ToShortDateString());
            }

            string selectedValue = GetActionPlanOption();
            ActionPlanList currentPlans = new ActionPlanList();

            System.Collections.ArrayList grabAll = new System.Collections.ArrayList();
            grabAll.Add("_ALLAPPT");

            // The selection picks the query. "All" reads the entry's appointments together with
            // those of the plan keys. "AllActionPlans" reads only the plan keys' appointments, and
            // nothing when there are none. A single plan key reads that plan's appointments. Any
            // other value, such as a divider or a command, leaves the list empty.
            if (selectedValue == ActivitiesSelectorValues.All.ToString())
            {
                apptAccess.SetSortedUserList(Session["__optionAccessUserCache"]);		// This is off to improve performance...
                appts = apptAccess.ReadListSpecial(
                    "",
                    OwnerFilter.Value,
                    CurrentEntryKey,
                    PlanKeys,
                    startDate,
                    Session["EndDateOfFilterRange"] as string,
                    !ShowCompletedActivities,
                    true,
                    0);
            }
            else if (selectedValue == ActivitiesSelectorValues.AllActionPlans.ToString())
            {
                if (PlanKeys.Count > 0)
                {
                    appts = apptAccess.ReadListSpecial(
                        "",
                        OwnerFilter.Value,
                        "",
                        PlanKeys,
                        startDate,
                        Session["EndDateOfFilterRange"] as string,
                        !ShowCompletedActivities,
                        0);
                }
            }
            else if (ObjectType.GetObjectType(selectedValue) == (int)ObjectType.ObjectTypes.ActionPlanType)
            {
                appts = apptAccess.ReadListSpecial(
                    "",
                    OwnerFilter.Value,
                    "",
                    selectedValue,
                    startDate,
                    Session["EndDateOfFilterRange"] as string,
                    !ShowCompletedActivities,
                    0);
            }

            // Every result then passes through WeedOutInvalidAppointments, so only appointments
            // visible to the current user are returned.
            return WeedOutInvalidAppointments(appts);
        }

        // This is to get around weirdness to do with the way AppointmentAccess.ReadList() works.
        private AppointmentList WeedOutInvalidAppointments(AppointmentList InputList)
        {
            // The two user lists are read once per call, not once per appointment. The false-flag
            // list is passed as readOnlyUsers and the true-flag list as writableUsers.
            AppointmentList OutputList = new AppointmentList();

            OptionList users = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(Session, false, optAccess);
            OptionList users2 = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(Session, true, optAccess);

            foreach (Appointment appt in InputList)
            {
                if (IsAppointmentVisibleToMe(appt, users, users2))
                {
                    OutputList.Add(appt);
                }
            }
            return OutputList;
        }

        private bool IsAppointmentVisibleToMe(Appointment Appt, OptionList readOnlyUsers, OptionList writableUsers)
        {
            // An appointment is visible as soon as one attendee is the current user, compared by
            // numeric Id, or appears by key in either user list. An appointment with no attendees
            // is not visible.
            AppMemberList appMembers = Appt.Users;
            foreach (AppMember member in appMembers)
            {
                if (member.Id == CurrentUser.UserId.Value)
                {
                    return true;
                }

                foreach (Option user in readOnlyUsers)
                {
                    if (user.FieldValue == member.Key)
                    {
                        return true;
                    }
                }

                foreach (Option user in writableUsers)
                {
                    if (user.FieldValue == member.Key)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private TaskList WeedOutInvalidTasks(TaskList InputList)
        {
            // Same filtering as for appointments, but it uses the hotlist user lists and checks
            // the task's single owner.
            TaskList OutputList = new TaskList();

            OptionList users = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(Session, false, optAccess);
            OptionList users2 = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(Session, true, optAccess);

            foreach (Task task in InputList)
            {
                if (IsTaskVisibleToMe(task, users, users2))
                {
                    OutputList.Add(task);
                }
            }
            return OutputList;
        }

        private bool IsTaskVisibleToMe(Task task, OptionList readOnlyUsers, OptionList writableUsers)
        {
            // Visibility depends only on the owner key: the current user's own tasks, or tasks
            // whose owner is in either list.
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

        private TaskList GetTaskList(System.Collections.ArrayList PlanKeys, string SearchString, string SearchFilterString)
        {
            TaskList tasks = new TaskList();

            string selectedValue = GetActionPlanOption();

            // For "All", three reads are merged: tasks matching the search, plan-key tasks
            // matching the search, and plan-key tasks matching SearchFilterString. Without plan
            // keys, the plain list is filtered and returned at once.
            if (selectedValue == ActivitiesSelectorValues.All.ToString())
            {
                TaskList plainList = taskAccess.ReadList(SearchString, 0);
                TaskList planList = new TaskList();
                TaskList planListWithFilter = new TaskList();

                if (PlanKeys.Count > 0)
                {
                    planList = taskAccess.ReadList(SearchString, PlanKeys, 0);
                    planListWithFilter = taskAccess.ReadList(SearchFilterString, PlanKeys, 0);
                }
                else
                {
                    return WeedOutInvalidTasks(plainList);
                }

                // The Hashtable drops duplicates by task key, so a task found by several reads
                // appears once. Hashtable.Add throws on a repeated key, so the plain list must
                // hold each key once. The final order follows the Hashtable, not the reads.
                Hashtable hashTable = new Hashtable();

                foreach (Task tempTask in plainList)
                {
                    hashTable.Add(tempTask.Key, tempTask);
                }

                foreach (Task tempTask in planList)
                {
                    if (!hashTable.ContainsKey(tempTask.Key))
                    {
                        hashTable.Add(tempTask.Key, tempTask);
                    }
                }

                foreach (Task tempTask in planListWithFilter)
                {
                    if (!hashTable.ContainsKey(tempTask.Key))
                    {
                        hashTable.Add(tempTask.Key, tempTask);
                    }
                }

                foreach (object t in hashTable.Values)
                {
                    tasks.Add((Task)t);
                }
            }
            else if (selectedValue == ActivitiesSelectorValues.AllActionPlans.ToString())
            {
                // All action plans with no plan keys yields an empty list.
                if (PlanKeys.Count > 0)
                {
                    tasks = taskAccess.ReadList(SearchString, PlanKeys, 0);
                }
            }
            else if (ObjectType.GetObjectType(selectedValue) == (int)ObjectType.ObjectTypes.ActionPlanType)
            {
                // Reads the tasks of the one selected plan key.
                tasks = taskAccess.ReadList(SearchString, selectedValue, 0);
            }

            return WeedOutInvalidTasks(tasks);
        }


        //**PrepareTable*************************
        private DataTable PrepareTable()
        {
            DataTable table = new DataTable("list");

            // Columns come from DataDisseminator.ColumnSet, and PrepareTaskRow and
            // PrepareAppointmentRow fill rows through DataDisseminator, so both sides share the
            // same column layout.
            table.Columns.AddRange( (new DataDisseminator()).ColumnSet( m_StrResMgr ) );
            
            return table;
        }

        private void PrepareTaskRow(DataTable table, Task taskEntry)
        {
            Storage st = new Storage(this);
            
            // Completed tasks are skipped while completed activities are hidden, so the table may
            // hold fewer rows than the list.
            if (taskEntry.Completed.Value == 1 && !ShowCompletedActivities)
            {
                return;
            }
            DataDisseminator ddiss = new DataDisseminator(table.NewRow());

            string sUser;

            sUser = sUser = MaxData.GetUserDisplayNameByKey(this.Page, userAccess, taskEntry.Owner.Value);
            
            string sText = TrimActivityText(taskEntry.Text.Value);
            string sTime;
            
            // Date and time strings are parsed with the invariant culture and displayed in the
            // current culture's short formats.
            DateTime tempTime = DateTime.Parse(taskEntry.DateTime.TimeValue, CultureInfo.InvariantCulture);
            sTime = tempTime.ToShortTimeString();

            bool Editable = false;

            // The task counts as editable only when its owner is in the list of users whose
            // hotlist the current user may modify.
            OptionList users = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(Session, true, optAccess);
            foreach (Option user in users)
            {
                if ( user.FieldValue.CompareTo( taskEntry.Owner.Value ) == 0)
                {
                    Editable = true;
                    break;
                }
            }

            // Do readonly: since this is always editable for the user, then this is true
            bool ReadOnly = Editable;

            string sCompleted = Valraria.Web.UI.MaxGridBase.PrepareCheckboxCodeType2( taskEntry.Completed.Value , ReadOnly, "doComplete(this);");

            // Midnight, in any of these common short time formats, is treated as no time and left
            // blank, so the row shows only the date.
            if (sTime == "12:00 AM" || sTime == "0:00" || sTime == "00:00")
            {
                sTime = "";
            }

            // Row keys carry the "T" prefix, so task key "123" becomes "T123"; GetPreparedKey
            // strips it again when the key comes back in a command.
            ddiss.Key( PrepareKey( taskEntry.Key, KeyType.Task ) );
            ddiss.Text( sText );
            ddiss.DateTime( MaxData.ParseMxDateToSortDateTime( taskEntry.DateTime ), DateTime.Parse(taskEntry.DateTime.DateValue, CultureInfo.InvariantCulture).ToShortDateString() + " " + sTime );
            ddiss.User( sUser );
            ddiss.Priority( taskEntry.Priority.Value );
            ddiss.Complete( sCompleted );

            modDelStrArray += string.Format( "\"{0}\", \"{1}\", ", PrepareKey(taskEntry.Key, KeyType.Task), ReadOnly );

            table.Rows.Add(ddiss.Row);
        }

        private void PrepareAppointmentRow(DataTable table, Appointment apptEntry)
        {
            // Registers the client data used by doCompleteAppt before the row that calls it is
            // built.
            PrepareCompleteInfo(apptEntry);

            DataDisseminator ddiss = new DataDisseminator(table.NewRow());

            string sUser = GenerateUsersList(apptEntry);
            string sText = TrimActivityText(apptEntry.Text.Value);

            string sTime;

            DateTime tempTime = DateTime.Parse(apptEntry.DateTime.TimeValue, CultureInfo.InvariantCulture);
            sTime = tempTime.ToShortTimeString();

            // The key is HTML-encoded before going into the onclick script. The RecordId is passed
            // alongside it, matching the ids that PrepareCompleteInfo puts in the client arrays.
            string apptKey = Server.HtmlEncode(apptEntry.Key);

            string sOnClick = string.Format("doCompleteAppt ('{0}', '{1}', this);", apptKey, apptEntry.RecordId.Value);
            bool complete = apptEntry.Completed.Value.ToString() == "1";
            bool modifiable = CanModifyThisAppointment(apptEntry);

            // The checkbox is active only when CanModifyThisAppointment allows it.
            string sCompleted = Valraria.Web.UI.MaxGridBase.PrepareCheckboxCodeType2( apptEntry.Completed.Value, modifiable, sOnClick );

            // A private appointment the user may not modify keeps its row but shows a fixed
            // private-appointment text instead of its own.
            if (!modifiable && (apptEntry.Private.Value == 1))
            {
                sText = m_StrResMgr.GetString(-1, "GEN_CAL_PRIV_APPT");
            }

            ddiss.Key( PrepareKey(apptEntry.Key, KeyType.Appointment) );
            ddiss.Text( sText );
            ddiss.DateTime( MaxData.ParseMxDateToSortDateTime( apptEntry.DateTime ), DateTime.Parse( apptEntry.DateTime.DateValue, CultureInfo.InvariantCulture ).ToShortDateString() + " " + sTime );
            ddiss.User( sUser );
            ddiss.Priority( apptEntry.Priority.Value );
            ddiss.Complete( sCompleted );

            // Here the flag comes from the appointment's IsModifiable, not from
            // CanModifyThisAppointment.
            modDelStrArray += string.Format( "\"{0}\", \"{1}\", ", PrepareKey( apptEntry.Key, KeyType.Appointment ), apptEntry.IsModifiable );

            table.Rows.Add(ddiss.Row);
        }

        /// <summary>
        /// Kind of record a grid key points to; Unknown marks a key with neither prefix.
        /// </summary>
        private enum KeyType
        {
            Appointment,
            Task,
            Unknown
        }

        /// <summary>
        /// Picks the prefix from the key itself: task keys get "T" and any other key gets "A".
        /// </summary>
        private string PrepareKey(string Key)
        {
            KeyType keyType = KeyType.Appointment;

            if (ObjectType.GetObjectType(Key) == (int)ObjectType.ObjectTypes.TaskType)
            {
                keyType = KeyType.Task;
            }

            return PrepareKey(Key, keyType);
        }
        
        /// <summary>
        /// PrepareKey("55", KeyType.Appointment) gives "A55". Unknown falls into the else branch
        /// like Task and gives "T55".
        /// </summary>
        private string PrepareKey(string Key, KeyType keyType)
        {
            string letter;

            if (keyType == KeyType.Appointment)
            {
                letter = "A";
            }
            else
            {
                letter = "T";
            }

            return letter + Key;
        }

        private string GetPreparedKey(string PreparedKey, out KeyType keyType)
        {
            // Reverses PrepareKey: "T123" gives "123" with KeyType.Task, and "A55" gives "55" with
            // Appointment. A key with neither prefix is returned whole, with Unknown.
            if (PreparedKey.StartsWith("A"))
                keyType = KeyType.Appointment;
            else if (PreparedKey.StartsWith("T"))
                keyType = KeyType.Task;
            else // old style - just return key
            {
                keyType = KeyType.Unknown;
                return PreparedKey;
            }

            return PreparedKey.Substring(1);
        }

        private string GenerateUsersList(Appointment appt)
        {
            // A missing appointment, or one with no attendees, gives an empty cell.
            if (appt == null || appt.Users.Count == 0)
            {
                return "";
            }
            string userNames = "";
            // Names are joined with ", ", passed to TrimLongString with 17, HTML-encoded, and
            // wrapped in a 100-pixel no-wrap div, so the attendee column cannot grow.
            for (int i = 0; i < appt.Users.Count; i++)
            {
                userNames = userNames + MaxData.GetUserDisplayNameByID(this.Page, userAccess, appt.Users[i].Id);
                if (i < appt.Users.Count - 1)
                {
                    userNames = userNames + ", ";
                }
            }

            return "<div style='overflow:hidden;white-space:nowrap;width:100px;'>" + Server.HtmlEncode(MaxData.TrimLongString(userNames, 17)) + "</div>";
        }

        private string TrimActivityText(string Text)
        {
            // Starts at 40 characters. Entries that are none of the address book, accessory,
            // account person or account contact kinds get 40 + 20 = 60.
            int TEXT_LENGTH = 40; //15% of 215

            int currentEntryKeyType = ObjectType.GetObjectType(CurrentEntryKey);

            if (currentEntryKeyType != (int)ObjectType.ObjectTypes.AddressBookType
                && (currentEntryKeyType != (int)ObjectType.ObjectTypes.AddressBookAccessoryType) )
            {
                // If its opps/camps then we have more room for text...
                if ((currentEntryKeyType != (int)ObjectType.ObjectTypes.AddressBookAccountPersonType)
                    && (currentEntryKeyType != (int)ObjectType.ObjectTypes.AddressBookAccountContactType))
                {
                    TEXT_LENGTH += 20;
                }
            }

            int i = 0;
            // After trimming, leading CRLF pairs are removed one at a time while the text starts
            // with one. IndexOf returns -1 on text without a break, which ends the loop.
            Text = Text.Trim();

            while (i == 0)
            {
                i = Text.IndexOf("\r\n");
                if (i == 0)
                {
                    Text = Text.Remove(0, 2);
                }
            }

            // Length is capped first, then the text is cut at its first line break. At limit 40, a
            // 70-character single line becomes its first 40 characters plus "...". "Call\r\nAbout
            // price" becomes "Call..." because text followed the break.
            if (Text.Length > TEXT_LENGTH)
            {
                Text = Text.Substring(0, TEXT_LENGTH) + "...";
            }

            i = Text.IndexOf("\r\n");
            if (i > 0)
            {
                int len = Text.Length - 1;

                Text = Text.Substring(0, i);

                if (i < len)
                {
                    Text = Text.Trim() + "...";
                }
            }

            return Text;
        }

        // Just like in Single Day View
        private bool CanModifyThisAppointment(Appointment oAppointment)
        {
            // Checks run in order and the first that decides wins. An appointment that is not
            // modifiable at all gives false. Viewing one's own calendar gives true. Viewing
            // another user whose calendar is not writable gives false. Being an attendee, or
            // having a writable attendee, gives true. Otherwise only non-private appointments are
            // modifiable.
            if (!oAppointment.IsModifiable)
            {
                return false;
            }

            // An empty owner filter means all users; it matches neither the own-calendar check nor
            // the other-calendar check below.
            string sCurrentCalendarUserKey = OwnerFilter.Value;

            // We should always be able to modify our own calendar
            if (sCurrentCalendarUserKey == CurrentUser.Key)
            {
                return true;
            }

            Hashtable writableUsers = new Hashtable();
            OptionList users2 = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(Session, true, optAccess);
            foreach (Option user in users2)
            {
                // Hashtable.Add throws on a repeated key, so the writable list must hold each user
                // once.
                writableUsers.Add(user.FieldValue, user.FieldValue);
            }

            // If we are viewing another User's calendar, then we can see private appointments,
            // but not modify them, unless we are g/tr
            if (sCurrentCalendarUserKey != "" && !writableUsers.ContainsKey(sCurrentCalendarUserKey))
            {
                return false;
            }

            // If we are viewing beyond our own calendar we can only see private appointments if they are ours
            // If we are not invited to the appointment then we can only see private appointments if we are g/t rights
            AppMemberList appMembers = oAppointment.Users;
            foreach (AppMember member in appMembers)
            {
                if (member.Key == CurrentUser.Key)
                {
                    return true;
                }
            }

            foreach (AppMember member in appMembers)
            {
                if (writableUsers.ContainsKey(member.Key))
                {
                    return true;
                }
            }

            return (oAppointment.Private.Value != 1);
        }

        //**FindActivityByKey**********************************
        /**
         * This method takes an Activity key as a parameter and returns the activity as an object.
         * It first searches the tasks then the events to find the key. If it cannot find the activity
         * it returns null. 
         * @param - key - the key to search for
         * @param - taskList - all the tasks for this project
         * @param - apptList - all the appts for this project
         * @return - the activity found
        **/
        private object FindActivityByKey(string key, TaskList taskList, AppointmentList apptList)
        {
            // Tasks are searched before appointments, and appointments only while ShowAppointments
            // is on. The key may carry an "A"/"T" prefix or none.
            KeyType keyType;
            key = GetPreparedKey(key, out keyType);
            foreach (Task taskEntry1 in taskList)
            {
                if (taskEntry1.Key == key)
                {
                    return taskEntry1;
                }
            }

            if (ShowAppointments)
            {
                foreach (Appointment ae in apptList)
                {
                    if (ae.Key == key)
                    {
                        return ae;
                    }
                }
            }

            return null;
        }

        private string GetIconTypeUrl(object activity)
        {
            if (activity != null)
            {
                string whereHttpImagesDirWillbe = "../../../images/{0}";
                string filename = "calendar/icon{0}_off.gif";

                int type;
                // The choice is made by the runtime type name "Task"; anything else is cast to
                // Appointment.
                if( activity.GetType().Name == "Task" )
                {
                    type = ((Task) activity).IconType.Value;
                }
                else
                {
                    type = ((Appointment) activity).IconType.Value;
                }
                // Icon type 0 means no icon; type 3 gives
                // "../../../images/calendar/icon3_off.gif". The fallback text closes its own quote
                // and adds a width of 15, so it only fits inside a double-quoted src attribute.
                if( type != 0 )
                    return string.Format( whereHttpImagesDirWillbe, string.Format(filename, type) );
            }
            return "../../../images/spacer.gif\" width=\"15";
        }

        #endregion
        #region Init Grid

        protected override void OnInit(EventArgs e)
        {
            // Strings are set before base.OnInit, so the controls carry localized text from the
            // start; this call also loads m_StrResMgr for the rest of the request.
            SetInterfaceStrings();

            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        
        private void ActivitiesGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Only data rows are touched; header, footer and pager rows keep their own layout.
            if ((e.Item.ItemType == ListItemType.AlternatingItem) ||
                (e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.SelectedItem))
            {
                TableCell Cell = e.Item.Cells[ATTENDEE_COLUMN_NUMBER];
                Cell.Width = Unit.Pixel(100);
                Cell.Wrap = false;
            }
        }

        #endregion

        #region Filters and Toolbar items...
        
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        private bool AreFiltersSet = false;
        /// <summary>
        /// Guarded by AreFiltersSet, so only the first call in a request builds anything, and later
        /// calls from Display, OnActivitiesSelectorSelect or OnFilterChange return at once. Each
        /// control is also built only if it is still null.
        /// </summary>
        private void SetFilters()
        {
            // This will happen for the ActionPlan Custom Filter Dialogs
            if (ABMaster == null || AreFiltersSet)
            {
                return;
            }

            AreFiltersSet = true;

            Storage storage = new Storage(this);

            if (DateRangeFilter == null)
            {
                OptionList dateOptions = new OptionList();

                // The client script in PrepareJavascript selects index 6 to mean Custom. Any
                // change to this list, or to the All option, must keep Custom at the index that
                // script expects.
                dateOptions.Add(new Option(0, "Today", "Today"));
                dateOptions.Add(new Option(0, "Tomorrow", "Tomorrow"));
                dateOptions.Add(new Option(0, "Yesterday", "Yesterday"));
                dateOptions.Add(new Option(0, m_StrResMgr.GetString(-1, "MNU_ACT_THIS_WEEK"), "ThisWeek"));
                dateOptions.Add(new Option(0, m_StrResMgr.GetString(-1, "MNU_ACT_NEXT_WEEK"), "NextWeek"));
                dateOptions.Add(new Option(0, "Custom", "Custom"));

                // The saved choice comes from Storage and defaults to "All", and a custom range
                // flagged in session overrides it.
                string selectedFilter = storage.ActivityDateRangeFilter;
                if (MaxData.IsNullOrIsEmpty(selectedFilter))
                {
                    selectedFilter = "All";
                }
                if (IsCustomRangeOn)
                {
                    selectedFilter = "Custom";
                }

                DateRangeFilter = new MaxGridFilter(DateRangeFilterID, m_StrResMgr.GetString(-1, "GEN_ACT_FILTER"),
                    dateOptions, selectedFilter);

                DateRangeFilter.AllOption = true;
                DateRangeFilter.AllOptionText = m_StrResMgr.GetString(-1, "GEN_ACT_ALL_DATES");
                DateRangeFilter.AllOptionValue = "All";

                DateRangeFilter.FilterFormatString = string.Empty;
                DateRangeFilter.Width = Unit.Pixel(120);
            }

            // Button for the activities search dialog
            if (BuildListButton == null)
            {
                BuildListButton = new MaxGridToolbarButton("BuildList", "..\\..\\..\\images\\HotlistGrid\\btn_buildTask.gif",
                    m_StrResMgr.GetString(-1, "MNU_ACT_CUSTOM_FILTER"), "callBuildListDialog()");
            }

            if (OwnerFilter == null)
            {
                // Owners are the users whose hotlist or calendar the current user can see, merged
                // and sorted. The current user is then removed and reinserted at the top as "show
                // my activities", above "all users" with an empty value. The final order is: my
                // activities, all users, then everyone else.
                OptionList ownerOptions = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(Session, false, optAccess);
                OptionList ownerOptions2 = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(Session, false, optAccess);

                ownerOptions = MaxData.SortOptionList(MaxData.MergeOptionLists(ownerOptions, ownerOptions2));

                int i = 0;
                foreach (Option option2 in ownerOptions)
                {
                    if (option2.FieldValue == CurrentUser.Key)
                    {
                        ownerOptions.Remove(i);
                        break;
                    }
                    i++;
                }

                ownerOptions.Insert(0, new Option(0, m_StrResMgr.GetString(-1, "GEN_ACT_ALL_USERS"), string.Empty));
                ownerOptions.Insert(0, new Option(0, m_StrResMgr.GetString(-1, "GEN_ACT_SHOW_MY_ACTIVITIES"), CurrentUser.Key));

                OwnerFilter = new MaxGridFilter(OwnerFilterID, m_StrResMgr.GetString(-1, "GEN_ACT_USER"), ownerOptions, storage.ActivityOwnerFilter);
                // The owner filter gets an owner comparison with {0} for the selected value, while
                // the date filter's format string is empty.
                OwnerFilter.FilterFormatString = Search.EQ("Owner", "{0}");
                OwnerFilter.AllOption = false;
                OwnerFilter.AllOptionText = m_StrResMgr.GetString(-1, "GEN_ACT_ALL_USERS");
                OwnerFilter.AllOptionValue = "";
                OwnerFilter.Width = Unit.Pixel(120);
            }

            if (MoreButton == null)
            {
                MoreButton = new MaxGridToolbarButton("MoreButton",
                    m_StrResMgr.GetString(-1, "GEN_ACT_MORE") + " >>", "onMoreButtonClick()", true);
                MoreButton.AlignToRight = true;
            }

            if (CarryForwardCheckbox == null)
            {
                // The checkboxes start from the session-backed properties, so their first state
                // follows the last saved choice.
                CarryForwardCheckbox = new MaxGridToolbarCheckbox("CarryFwd", m_StrResMgr.GetString(-1, "GEN_ACT_CARRY_FORWARD"), CarryForward, "");
            }

            if (ShowCompletedCheckbox == null)
            {
                ShowCompletedCheckbox = new MaxGridToolbarCheckbox("ShowCompletedActivities", m_StrResMgr.GetString(-1, "GEN_ACT_SHOW_COMPLETED"), ShowCompletedActivities, "");
            }

            if (ShowAppointmentsCheckbox == null)
            {
                ShowAppointmentsCheckbox = new MaxGridToolbarCheckbox("ShowAppts", m_StrResMgr.GetString(-1, "GEN_ACT_SHOW_APPT"), ShowAppointments, "");
            }
        }

        private string GetModeCode()
        {
            // All four address book kinds map to the address book code, and a key of any other
            // kind gives the empty code.
            if (ObjectType.GetObjectType(CurrentEntryKey) == (int)ObjectType.ObjectTypes.AddressBookType
                || ObjectType.GetObjectType(CurrentEntryKey) == (int)ObjectType.ObjectTypes.AddressBookAccountPersonType
                || ObjectType.GetObjectType(CurrentEntryKey) == (int)ObjectType.ObjectTypes.AddressBookAccessoryType
                || ObjectType.GetObjectType(CurrentEntryKey) == (int)ObjectType.ObjectTypes.AddressBookAccountContactType)
            {
                return ModeCode_AddressBook;
            }
            else if (ObjectType.GetObjectType(CurrentEntryKey) == (int)ObjectType.ObjectTypes.CSCaseType)
            {
                return ModeCode_CSCase;
            }
            else if (ObjectType.GetObjectType(CurrentEntryKey) == (int)ObjectType.ObjectTypes.OpportunityType)
            {
                return ModeCode_Opportunity;
            }
            else if (ObjectType.GetObjectType(CurrentEntryKey) == (int)ObjectType.ObjectTypes.CampaignType)
            {
                return ModeCode_Campaign;
            }

            return ModeCode_Empty;
        }

        private void PrepareJavascript()
        {
            string modeCode = GetModeCode();

            // Modules are hidden everywhere except on address book entries. The schedule button
            // needs both an address book entry and the action plan library read right.
            doHideModules.Value = ((modeCode == ModeCode_AddressBook) ? "0" : "1");

            ScheduleButton.Visible = modeCode == ModeCode_AddressBook && CurrentUser.Rights.ActionPlanLibRead.Value;

            // Suppress ActivityCompletion Followup
            hidSuppressFollowup.Value = CurrentUser.Calendar.SuppressFollowUp.Value.ToString().ToUpper();
            
            // hidSuppressFollowup, set above, holds the bool upper-cased as "TRUE" or "FALSE",
            // which is the value the script compares against. Dialog paths in the script are
            // relative to this page.
            string activitiesFilterDialogRelativePath = "../../Hotlist/";

            // doComplete posts the current grid key and checkbox state as COMPLETETASK;
            // doCompleteAppt also posts the group and recurrence answers. Both then show the
            // follow-up prompt when the box is checked, unless suppression is on.
            // callBuildListDialog switches the date filter to Custom when the filter dialog
            // returns '1', and createTask and createAppt report success for a result of '1' or
            // '2'. CurrentEntryKey is URL-encoded before being spliced in.
            string jsStringBuilder = @"

				function fakepostback(id)
				{
					if ( typeof ( __doPostBack ) != 'undefined' )
					{
						__doPostBack( id,'')
					}
					else
					{
						var theform = document.forms[0];
						theform.submit();
					}
				}

				function doComplete( obj )
				{
					var key = MG2_getCurrentKey ( GridID );
					
					GBI (""Parameter1"").value = key;
					GBI (""Parameter2"").value = obj.checked;
					GBI (""Command"").value = ""COMPLETETASK"";
					fakepostback('searchButton');
                    if(obj.checked)
                    {
                        var h = global_IE6 ? '210' : '170';
                        if(GBI('hidSuppressFollowup').value != 'TRUE')
                        {
                            window.showModalDialog(""../../../Dialogs/FollowupPrompt.aspx?activityType=TASK&key=""+key, window, 
                                ""edge:raised;help:no;resizable:no;status:no;scroll:no;dialogWidth:270px;dialogHeight:""+(h)+""px;"");
                        }
                    }
				}

				function doCompleteAppt ( key, id, obj )
				{
					GBI (""Parameter1"").value = key;
					GBI (""Parameter2"").value = 'true';
					GBI (""Parameter3"").value = 'false';
					GBI (""Parameter4"").value = 'false';
					GBI (""Command"").value = ""COMPLETETASK"";
					
					if ( askAboutGroup ( id, 'modify' ) )
					{	
						GBI (""Parameter3"").value = 'true';
					}
					if ( askAboutReccurring ( id, 'change complete status for' ) )
					{
						GBI (""Parameter4"").value = 'true';
					}
					fakepostback('searchButton');
                    if(obj.checked)
                    {
                        var h = global_IE6 ? '210' : '170';
                        if(GBI('hidSuppressFollowup').value != 'TRUE')
                        {
                            window.showModalDialog(""../../../Dialogs/FollowupPrompt.aspx?key=""+key, window, 
                                ""edge:raised;help:no;resizable:no;status:no;scroll:no;dialogWidth:270px;dialogHeight:""+(h)+""px;"");
                        }
                    }
				}


				function callBuildListDialog()
				{
					var bldRes = buildListDialog();
					if( bldRes == '1')
					{
						var dd= GBI(""" + DateRangeFilterID + @""");	// this has been set in the .cs code
						dd.selectedIndex = 6;
						onDateRangeFilterChange();
						return;
					} 
					else if ( bldRes == '2' )
					{
						//fakepostback('searchButton');
						return true;
					}
					else
					{
						return false;	// #46477 - do not refresh the list on Cancel
					}
				}

				function OCDR()
				{
					var dd= GBI(""" + DateRangeFilterID + @""");	// this has been set in the .cs code
					if ( dd.selectedIndex != 6 )
					{
						onDateRangeFilterChange();
						return;
					}
					return callBuildListDialog();
				}

				function openModalWindow(url,w,h)
				{
					return window.showModalDialog(
						url, 
						window, 
							""edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:""+w+""px;dialogHeight:""+(h)+""px;"");
				}

				function buildListDialog()
				{
					var height = 300;
					if ( global_IE6 )
					{
						height = 340;
					}
					var result = openModalWindow(""" + activitiesFilterDialogRelativePath + @"ActivitiesFilter.aspx"", 280, height);
					return result;
				}

				function stub (obj){}

				function createTask ()
				{
					var sCurrentUserKey = activitiesMaxGrid.getToolbarElementValue('OwnerFilter');
					var key = """ + Server.UrlEncode(CurrentEntryKey) + @""";	// this has been set in the .cs code
					var result = window.showModalDialog(""" + activitiesFilterDialogRelativePath + @"HotlistTask.aspx?mode=new&forActivities=1&forUser="" + sCurrentUserKey + ""&key=""  + key, 
						window, taskDialogParams );
					if ( result == null ) {result = '';	}	
					return ( result.toString() == '1' || result.toString() == '2');
				}

				function createAppt ()
				{
					var sCurrentUserKey = activitiesMaxGrid.getToolbarElementValue('OwnerFilter');
					var key = """ + Server.UrlEncode(CurrentEntryKey) + @""";	// this has been set in the .cs code
					var result = window.showModalDialog( ""../../TabbedDialogs/TabDialogFrame.aspx?TabDialog=Appointment&src=" + modeCode + @"&forActivities=1&s=Appointment&forUser="" + sCurrentUserKey + ""&linkKey="" + key, 
						window, apptDialogParams );		
					if ( result == null ) {result = '';}
					return ( result.toString() == '1' || result.toString() == '2');
				}
				
				$(function () { resizeGridContainer(); });

			";

            // Added to scriptHolder rather than registered, so the script is emitted wherever that
            // placeholder sits in the markup.
            scriptHolder.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(jsStringBuilder)));
        }

        private void AddJavascriptForTaskMenu(string selectedOwnerEntryKey)
        {
            // Builds a task creator bound to one owner; the owner key and entry key are
            // URL-encoded into the dialog URL.
            string jsStringBuilder = @"
				function createTaskForCurrentOwner ()
				{
					var key = """ + Server.UrlEncode(CurrentEntryKey) + @""";	// this has been set in the .cs code
					var result = window.showModalDialog(""../../Hotlist/HotlistTask.aspx?mode=new&forActivities=1&forUser=" + Server.UrlEncode(selectedOwnerEntryKey) + @"&key=""  + key, 
						window, taskDialogParams );
					if ( result == null ) {result = '';	}	
					return ( result.toString() == '1' || result.toString() == '2');
				}";

            scriptHolder.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(jsStringBuilder)));
        }

        private void AddJavascriptForApptMenu(string selectedOwnerEntryKey)
        {
            // Same as the task creator, but for appointments, with the mode code passed as src.
            string jsStringBuilder = @"
				function createApptForCurrentOwner ()
				{
					var key = """ + Server.UrlEncode(CurrentEntryKey) + @""";	// this has been set in the .cs code
					var result = window.showModalDialog( ""../../TabbedDialogs/TabDialogFrame.aspx?TabDialog=Appointment&forUser=" + Server.UrlEncode(selectedOwnerEntryKey) + @"&src=" + GetModeCode() + @"&forActivities=1&s=Appointment&linkKey="" + key, 
						window, apptDialogParams );		
					if ( result == null ) {result = '';}
					return ( result.toString() == '1' || result.toString() == '2');
				}";

            scriptHolder.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(jsStringBuilder)));
        }

        #endregion

        private void PrepareCompleteInfo(Appointment appt)
        {
            string completeInfo = "";

            // An appointment counts as grouped when it has more than one attendee, and as
            // recurring when IsRecurring is 1.
            bool isGrouped = appt.Users.Count > 1;
            bool isRecurring = appt.IsRecurring.Value == 1;
            // The first appointment in a request writes the global client arrays straight to the
            // response. It then registers an empty "startupScriptBlock" purely as a marker, so
            // later appointments skip this step.
            if (!Page.ClientScript.IsClientScriptBlockRegistered("startupScriptBlock"))
            {
                Response.Write(SessionVars.ScriptEnclose(@"
						var GroupAppsCount = 0; 
						var RecAppsCount = 0; 
						var ApptInfoCount = 0;
						var GroupApps = new Array(); 
						var RecApps = new Array();
						var ApptInfo = new Array();
						var GroupAppKeys = new Array(); 
						var RecAppKeys = new Array();
						var RecAppDates = new Array();"));
                Page.ClientScript.RegisterClientScriptBlock(Page.GetType(), "startupScriptBlock", "");
            }

            // Builds a JavaScript string literal: quotes are written as \" and CRLF as \n, so the
            // text stays on one script line. Text "Lunch" at 1 PM becomes \"Lunch\" on the long
            // date, followed by "at 1:00 PM".
            string DescriptionString = "\\\"" + Server.HtmlEncode(appt.Text.Value) + "\\\" on ";
            DescriptionString += DateTime.Parse(appt.DateTime.DateValue, CultureInfo.InvariantCulture).ToLongDateString()
                        + " at ";
            DescriptionString += DateTime.Parse(appt.DateTime.TimeValue, CultureInfo.InvariantCulture).ToShortTimeString() + " ";
            DescriptionString = DescriptionString.Replace("\r\n", "\\n");

            // ApptInfo gets "recordId|description". Grouped and recurring appointments are also
            // pushed into their arrays by RecordId, and recurring ones record their date. The
            // block key includes the RecordId, so an appointment met twice is registered once.
            completeInfo = "\tApptInfo[ApptInfoCount++] = \"" + appt.RecordId.Value + "|" + DescriptionString + "\";";
            if (isGrouped)
            {
                completeInfo = completeInfo + "GroupApps[GroupAppsCount] = '" + appt.RecordId.Value + "';" +
                    "GroupAppKeys[GroupAppsCount++] = '" + appt.RecordId.Value + "';";
            }
            if (isRecurring)
            {
                completeInfo = completeInfo + "RecApps[RecAppsCount] = '" + appt.RecordId.Value + "';" +
                    "RecAppDates[RecAppsCount] = '" + appt.DateTime.DateValue + "';" +
                    "RecAppKeys[RecAppsCount++] = '" + appt.RecordId.Value + "';";
            }

            Page.ClientScript.RegisterClientScriptBlock(Page.GetType(), "apptBlock" + appt.RecordId.Value, SessionVars.ScriptEnclose( completeInfo ) );
        }

        // This is to support multiple refreshes on paging, sorting...
        private void ClearCommandAndParams()
        {
            // Cleared so that a later refresh, paging or sorting postback does not post the
            // previous command again to ExecuteCommand.
            Command.Value = "";
            Parameter1.Value = "";
            Parameter2.Value = "";
            Parameter3.Value = "";
            Parameter4.Value = "";
        }

        private void ActivitiesGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            Display();

        }
        private void ActivitiesGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            // SortExpressionManager derives the new expression from the sort event and the current
            // expression before the refresh.
            SortExpression = new SortExpressionManager(e, SortExpression).SortExpression;
            Display();
        }

        private void ActivitiesGrid_FilterChange(object sender, string filterID)
        {
            OnFilterChange();
        }

        private void OnFilterChange()
        {
            // Re-entry within one request is ignored. The flag is never reset, so the second of
            // two events in one postback does nothing.
            if (FilterChangeAlreadyBeingHandled)
            {
                return;
            }

            // This will happen for the "Single Day" and "Filter" (Action Plan custom filter) dialogs, but we need
            // to set the session manually
            if (ABMaster == null)
            {
                return;
            }

            FilterChangeAlreadyBeingHandled = true;

            // The chosen date range and owner are saved to Storage, so SetFilters restores them on
            // later requests. A "Custom" date range also turns IsCustomRangeOn on.
            Storage storage = new Storage(Page);
            storage.ActivityDateRangeFilter = DateRangeFilter.Value;
            storage.ActivityOwnerFilter = OwnerFilter.Value;

            IsCustomRangeOn = DateRangeFilter.Value == "Custom";

            string selectedOwnerKey = OwnerFilter.Value;

            OptionList users = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(Session, false, optAccess);
            bool usersCanSeeUserCalendar = false;

            // An empty value means all users and counts as visible; otherwise the selected owner
            // must be among the users whose calendar the current user can see.
            if (selectedOwnerKey == "")
            {
                usersCanSeeUserCalendar = true;
            }
            else
            {
                foreach (Option userlet in users)
                {
                    if (userlet.FieldValue == selectedOwnerKey)
                    {
                        usersCanSeeUserCalendar = true;
                        break;
                    }
                }
            }

            // The session value is taken from the posted checkbox before the box may be forced off
            // below, so the saved choice is what the user posted.
            ShowAppointments = ShowAppointmentsCheckbox.Checked;

            if (!usersCanSeeUserCalendar)
            {
                ShowAppointmentsCheckbox.Checked = false;
            }

            ShowAppointmentsCheckbox.Disabled = !usersCanSeeUserCalendar;

            // SetFilters does nothing if it already ran in this request, so the grid is refilled
            // with the filters as they were posted.
            SetFilters();
            FillGrid();
        }

        private void ActivitiesGrid_ToolbarButtonClick(object sender, string buttonID)
        {
            // Every toolbar button, like the schedule button below, just reapplies the filters and
            // refills the grid.
            OnFilterChange();
        }

        protected void ScheduleButton_Click(object sender, System.EventArgs e)
        {
            OnFilterChange();
        }

        #region still in use

        private bool HasHotlistFullAccess(string selectedOwnerKey)
        {
            // Reads the owner's HotlistUserModify setting. "*" grants everyone, the current user's
            // key grants that user, and any other value is treated as a group key and checked by
            // CheckGroupAccess.
            User user = MaxData.GetUserByKey(ABMaster.CreateUserAccess(LoginString), selectedOwnerKey);

            String modifyAccess = user.Calendar.HotlistUserModify.Value;

            // I need to have the entry key of the user who is logged in to check if the user is a member of the group
            if (modifyAccess == "*" || modifyAccess == CurrentUser.Key)
            {
                return true;
            }

            GroupAccess grpAccess = ABMaster.CreateGroupAccess(LoginString);

            return CheckGroupAccess(grpAccess, modifyAccess);
        }

        private bool HasAppointmentFullAccess(string selectedOwnerKey)
        {
            User user = MaxData.GetUserByKey(ABMaster.CreateUserAccess(LoginString), selectedOwnerKey);

            // Same rule as the hotlist check, applied to the owner's calendar UserModify setting.
            String modifyAccess = user.Calendar.UserModify.Value;

            //I need to have the entry key of the user who is logged in to check if the user is a member of the group
            if (modifyAccess == "*" || modifyAccess == CurrentUser.Key)
            {
                return true;
            }
            GroupAccess grpAccess = ABMaster.CreateGroupAccess(LoginString);

            return CheckGroupAccess(grpAccess, modifyAccess);
        }


        private bool CheckGroupAccess(GroupAccess grpAccess, string modifyAccess)
        {
            // Reads every group and grants access only if one has the given key and the current
            // user is a member of it.
            GroupList grpList = grpAccess.ReadList();
            foreach (Group grp in grpList)
            {
                if (modifyAccess == grp.Key && grpAccess.IsMemberOf(grp.Key, CurrentUser.Key))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
