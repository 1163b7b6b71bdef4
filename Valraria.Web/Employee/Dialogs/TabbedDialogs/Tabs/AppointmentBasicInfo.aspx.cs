/*
 * Drives the basic-information tab of a tabbed appointment dialog. It fills the subject, location,
 * priority, date and time, description and product/category controls from the dialog's
 * appointment, lists attendees in two grids, and searches address-book entries to assign. On save
 * it copies the form back into the appointment and writes it. State that must outlive a postback
 * lives in session or ViewState: the appointment under "CurrentAppointment", calendar users,
 * assigned entry keys, the regarding key, UDF lists and the question queue. Plain fields such as
 * IsActionPlanAppointment, cCheck and the UDF guard last for one request only. Page_Load sets
 * localized text on every request and runs LoadAppointmentData only on the first; saving flows
 * DoAction, SaveAppointment, ValidateAppointmentData, Save, DoRequireAskQuestions, then either
 * WriteToDatabase at once or yes/no questions answered one per postback until AskNextQuestion
 * writes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using Valraria.Employee;
using Valraria.Employee.Dialogs.Calendar;
using Valraria.Employee.Dialogs.UDF;
using Valraria.Administrator;
using Valraria.Data;
using UserAccess = Valraria.Data.UserAccess;
using Valraria.Web.UI;
using ActionsFooter = Valraria.Web.UI.ActionsFooter;
using Valraria.Web.UI.MultiUser;

public partial class Dialogs_TabbedDialogs_Tabs_AppointmentBasicInfo : MaxAppointmentContentControl
{
    #region properties
    /// <summary>
    /// Session key behind the Users property; because the list lives in session, it stays in place
    /// for the whole session until LoadAppointmentData replaces it with the next loaded
    /// appointment's users.
    /// </summary>
    private const string UsersSessionID = "__AppointmentUsersSession";
    // for passing calendar users from edit to search.
    private const string AbEntryKeysSessionID = "__AppointmentAbEntryKeysSession";
    /// <summary>
    /// Session key behind AbEntryKeysModifiedFlag, which BuildInfoPanel reads while adding to
    /// decide whether the remove-link button is shown.
    /// </summary>
    private readonly string AbEntryKeysModifiedFlagSessionID = "__AbEntryKeysModifiedFlagSession";
    // for passing calendar users from edit to search.
    private const string ParentKeySessionID = "__ApptParentKeySession";
    /// <summary>
    /// Resource manager taken from session by SetInterfaceStrings; every localized text in this
    /// class is read through it, so it is null until that method has run in the current request.
    /// </summary>
    private StrResourceMgr m_StrResMgr;
    /// <summary>
    /// Localized hour and minute words, refilled by SetInterfaceStrings on every request and held
    /// in fields rather than assigned to a control.
    /// </summary>
    private string hoursStringLocalized;
    private string hourStringLocalized;
    private string minutesStringLocalized;
    /// <summary>
    /// Localized calendar-picker tooltip; it is protected so the page markup can reach it, and it
    /// is refilled on every request.
    /// </summary>
    protected string interfaceCalendarPickerTootlip;
    /// <summary>
    /// User access object rebuilt in Page_Load on every request; GetMaxSyncUsers and AskQuestions
    /// use it to look users up.
    /// </summary>
    private UserAccess uAccess;
    /// <summary>
    /// True when the appointment key's object type is an action-plan appointment, which is placed
    /// by an offset from the plan start instead of by a date. As a plain field it starts false on
    /// every request and is only set in requests where LoadAppointmentData or
    /// RemoveEmailAndWebUsers runs.
    /// </summary>
    private bool IsActionPlanAppointment;

    /// <summary>
    /// Sets every label, button and tooltip text from the session resource manager. It must run
    /// before any other member uses m_StrResMgr, which is why Page_Load calls it first.
    /// </summary>
    private void SetInterfaceStrings()
    {
        // A missing "StringResourceManager" session entry leaves m_StrResMgr null, and the first
        // GetString call below then throws.
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        // Labels
        btnSubTabBI.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_BASIC_INFO");
        btnSubTabUsers.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_USERS");
        btnSubTabABEntries.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_ENTRIES");
        SubjectLabel.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_SUBJ");
        DetailsSectionLabel.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_APPT_DETAILS");
        LocationLabel.Text = m_StrResMgr.GetString(-1, "FLD_APPT_LOCATION");
        ResourcesLabel.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_RESOUCES");
        PriorityLabel.Text = m_StrResMgr.GetString(-1, "FLD_APPT_PRIORITY");
        PrivateCheckBox.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_PRIVATE");
        AlarmCheckBox.Text = m_StrResMgr.GetString(-1, "GEN_APPT_ALARM");
        ReminderCheckBox.Text = m_StrResMgr.GetString(-1, "GEN_APPT_REMINDER");
        DateLabel.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_DATE");
        FromLabel.Text = m_StrResMgr.GetString(-1, "FLD_APPT_FROM");
        UntilLabel.Text = m_StrResMgr.GetString(-1, "FLD_APPT_UNTIL");
        // The product, category, schedule-start and description labels get a colon appended in
        // code, while most other labels take their resource text unchanged.
        ProductLabel.Text = m_StrResMgr.GetString(-1, "FLD_APPT_PROD_SERV") + ":";
        CategoryLabel.Text = m_StrResMgr.GetString(-1, "FLD_APPT_CATEGORY") + ":";

        AttendeesSection.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_ATTD_RESPONSE");
        EntrySearchLabel.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_SEARCH_ENTRIES_ASSIGNED_APPT");
        IgnoreLeadsCheckbox.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_IGNORE_LEADS");
        EntrySearchButton.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_SERACH");
        lblAssignedAttd.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_ASSIGNED_ATTD");
        AssignAbEntryButton.ToolTip = m_StrResMgr.GetString(-1, "GEN_APPT_ASSIGN_AB_ENTRY_TOOLTIP");
        UnassignAbEntryButton.ToolTip = m_StrResMgr.GetString(-1, "GEN_APPT_UNASSIGN");
        ScheduleStartLabel.Text = m_StrResMgr.GetString(-1, "FLD_HOTLIST_SCHEACTIVITY") + ":";
        hoursStringLocalized = m_StrResMgr.GetString(-1, "GEN_APPT_HOURS_STRING");
        hourStringLocalized = m_StrResMgr.GetString(-1, "GEN_APPT_HOUR_STRING");
        minutesStringLocalized = m_StrResMgr.GetString(-1, "GEN_APPT_MINUTES_STRING");
        interfaceCalendarPickerTootlip = m_StrResMgr.GetString(-1, "GEN_CALENDAR_PICKER_TOOLTIP");
        ckBINotifyUsers.Text = m_StrResMgr.GetString(-1, "FLD_APPT_NOTIFY_OTHERS");
    }
    /// <summary>
    /// Users are calendar users the appointment is assigend to.
    /// </summary>
    private Valraria.Data.AppMemberList Users
    {
        // On the first read in a session, TabDialog.CurrentEntry.Users is stored under
        // UsersSessionID. Later reads return whatever session holds, so LoadAppointmentData,
        // UnassignAbEntryButton_OnClick and the save code all work against that session value
        // across postbacks.
        get
        {
            if (Session[UsersSessionID] == null)
            {
                Session.Add(UsersSessionID, TabDialog.CurrentEntry.Users);
            }
            return (Valraria.Data.AppMemberList)Session[UsersSessionID];
        }
        set
        {
            // HttpSessionState.Add replaces the value when the key already exists, so this setter
            // also overwrites.
            Session.Add(UsersSessionID, value);
        }
    }

    /// <summary>
    /// RSVP code chosen for the current user's attendee row. It is kept in ViewState so it survives
    /// postbacks of this page and reads as 0 until set. LoadAppointmentData seeds it from
    /// Appt.Rsvp, and Save copies it back into Appt.Rsvp.
    /// </summary>
    protected int SavedResponse
    {
        get
        {
            // The first read stores the 0 default, so later reads find a value and the cast cannot
            // meet null.
            if (ViewState["SavedResponse"] == null)
            {
                ViewState["SavedResponse"] = 0;
            }
            return (int)ViewState["SavedResponse"];
        }
        set
        {
            ViewState["SavedResponse"] = value;
        }
    }


    /// <summary>
    /// Attendee count taken at load. WriteToDatabase compares it with the count after saving to
    /// flag that every other attendee was removed. It reads 0 when never set.
    /// </summary>
    private int NumberOfAttendeesBefore
    {
        get
        {
            if (ViewState["NumberOfAttendeesBefore"] == null)
            {
                return 0;
            }
            return (int)ViewState["NumberOfAttendeesBefore"];
        }
        set
        {
            ViewState["NumberOfAttendeesBefore"] = value;
        }
    }


    /// <summary>
    /// abEntryKeys have been seleted by user from EntryBox but not yet saved yet.
    /// </summary>
    private ArrayList AbEntryKeys
    {
        // Seeded from TabDialog.CurrentEntry.AbEntryKeys on the first read in a session, and
        // overwritten by LoadAppointmentData with the loaded appointment's keys. The assign,
        // unassign and link buttons edit this list, while LoadAttendeesDataView, BuildInfoPanel
        // and UpdateAssignButtonsStatus read it.
        get
        {
            if (Session[AbEntryKeysSessionID] == null)
            {
                Session.Add(AbEntryKeysSessionID, TabDialog.CurrentEntry.AbEntryKeys);
            }
            return (ArrayList)Session[AbEntryKeysSessionID];
        }
        set
        {
            Session.Add(AbEntryKeysSessionID, value);
        }
    }

    /// <summary>
    /// Set true by ClearAbEntryParentKey when entries are assigned or removed while adding, and
    /// reset to false by LoadAppointmentData. BuildInfoPanel hides the remove-link button while it
    /// is true.
    /// </summary>
    private bool AbEntryKeysModifiedFlag
    {
        get
        {
            // A missing session value counts as false.
            bool flag = false;
            if (Session[AbEntryKeysModifiedFlagSessionID] != null)
            {
                flag = (bool)Session[AbEntryKeysModifiedFlagSessionID];
            }
            return flag;
        }
        set
        {
            Session[AbEntryKeysModifiedFlagSessionID] = value;
        }
    }

    /// <summary>
    /// Cache of apptParentKey.
    /// </summary>
    private string ApptParentKey
    {
        // Key of the object the appointment regards; empty means it regards nothing. It is seeded
        // from CurrentEntry.ParentKey on the first read and replaced by LoadAppointmentData and
        // the link button. The remove link and SetInfoLabelText (for entry-type keys) clear it,
        // and Save copies it into Appt.ParentKey.
        get
        {
            if (Session[ParentKeySessionID] == null)
            {
                Session.Add(ParentKeySessionID, TabDialog.CurrentEntry.ParentKey.Value);
            }
            // The as-cast gives null rather than throwing if the stored value is not a string.
            return Session[ParentKeySessionID] as string;
        }
        set
        {
            Session.Add(ParentKeySessionID, value);
        }
    }
    #endregion

    #region Event Handlers

    /// <summary>
    /// Runs on every request. Interface text and user access come first, then either first-request
    /// loading or postback restoration, then the client script variables, button scripts and field
    /// limits.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Must come first: the search-type items and LoadAppointmentData below read strings
        // through m_StrResMgr, which this call sets.
        SetInterfaceStrings();
        // uAccess is a plain field, so it is rebuilt on each request before anything uses it.
        uAccess = ((Valraria.Web.UI.MaxPage)TabDialog).Master.CreateUserAccess(((Valraria.Web.UI.MaxPage)TabDialog).LoginString);
        if (!IsPostBack)
        {

            // Item 0 searches by last name and item 1 by company. EnableSearchTextBoxes,
            // BuildSearchString and BuildSearchResultDataView all treat SelectedIndex 0 as the
            // last-name case, so the order matters. Items are added only on the first request and
            // kept by the list's view state afterwards.
            EntrySearchTypeSelector.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "FLD_APPT_AB_ENTRIES_LNAME"), "LastName"));
            EntrySearchTypeSelector.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "FLD_APPT_AB_ENTRIES_CO"), "CompanyName"));
            // An exception anywhere in loading returns from Page_Load itself. The script block,
            // button scripts and length limits further down are then also skipped for that
            // request.
            try
            {
                LoadAppointmentData();

                LoadSearchControls();

                //Create javascript variables to hold client refs to the controls to be passed
                //to Calendar Picker.
                CalendarHelperArea.Text =
                    SessionVars.ClientIDDeclaration(DateText) +
                    SessionVars.ClientIDDeclaration(ResourcesText) +
                    SessionVars.ClientIDDeclaration(ProductText) +
                    SessionVars.ClientIDDeclaration(CategoryText);
            }
            catch (System.Exception) //The tab is hidden. no need to continue on loading the tab.
            {
                return;
            }
        }
        else
        {
            // On postbacks the recurring start date is re-applied to DateText and FromText before
            // any event handler reads them.
            SetRecurringDate();

            // These are the standard ASP.NET hidden postback fields naming the control and
            // argument that caused a script-driven postback.
            string eventTarget = (Request["__EVENTTARGET"]);
            string eventArg = (Request["__EVENTARGUMENT"]);

            // Replacing underscores with dollar signs turns the grid's ClientID into the
            // '$'-separated name carried in __EVENTTARGET. Only postbacks aimed at
            // SearchResultsGrid reach the selection code, and that includes the row clicks wired
            // in AttendeesAbEntriesGrid_RowDataBound.
            if (eventTarget.CompareTo(SearchResultsGrid.ClientID.ToString().Replace("_", "$")) == 0)
            {
                // The grid argument looks like "Select$3": offset is 6, Substring(6) is "$3", and
                // trimming '$' leaves "3", so row 3 becomes selected.
                int offset = eventArg.IndexOf("$");
                if (offset > -1)
                {
                    int index = 0;
                    try
                    {
                        index = (int.Parse(eventArg.Substring(offset).Trim("$".ToCharArray())));
                    }
                    catch (System.Exception)
                    {
                        // A non-numeric tail falls back to row 0 instead of failing the postback.
                        index = 0;
                    }
                    // Page_Load runs before control event handlers, so handlers such as
                    // AssignAbEntryButton_OnClick see this selection.
                    SearchResultsGrid.SelectedIndex = index;
                }
            }
            // Selections may have changed on this postback, so the assign and unassign buttons are
            // re-evaluated.
            UpdateAssignButtonsStatus();
        }

        // ASP.NET does not recreate controls added at run time on postback, so this script block
        // of client id variables is added on every request.
        VarDeclArea.Controls.Add(new LiteralControl("<script type=\"text/javascript\">" +
            SessionVars.ClientIDDeclaration(PleaseWaitEntrySearchPanel, false) +
            SessionVars.ClientIDDeclaration(SearchResultsGridPanel, false) +
            SessionVars.ClientIDDeclaration(ProgressPanel, false) +
            SessionVars.ClientIDDeclaration(QuestionPanel, false)
            + SessionVars.ClientIDDeclaration(FromText, false) +
              SessionVars.ClientIDDeclaration(UntilText, false) +
            "</script>"));
        // The button posts back only when showProgress does not return false.
        EntrySearchButton.Attributes["onclick"] = "return showProgress()";

        // Activity dialogs give the schedule-start label a fixed width.
        if (TabDialog.IsForActivities)
        {
            ScheduleStartLabel.Width = Unit.Pixel(95);
        }
        // The users sub-tab is shown only when the logged-in user's calendar rights allow adding
        // or modifying multi-user appointments.
        btnSubTabUsers.Visible = ((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.Calendar.AddModifyMultiUserAppointments.Value;

        // Two characters fit a two-digit offset; eight fit a short time such as "12:30 PM".
        ScheduleActivityUnitText.MaxLength = 2;
        FromText.MaxLength = 8;
        UntilText.MaxLength = 8;
        // The limit comes from the field metadata of a fresh Appointment, so it follows the data
        // layer's priority length.
        PriorityList.MaxLength = new Valraria.Data.Appointment().Priority.MaximumCharacters;
        LocationDropDownList.MaxLength = 127;

        // Depends on IsActionPlanAppointment, which only holds a value in requests where
        // LoadAppointmentData or RemoveEmailAndWebUsers has already run.
        ChangeSizeForActionPlanAppointment();

        // Both buttons hand control to the client doAction function; "return false" stops the
        // browser's own submit.
        CancelButton.OnClientClick = "doAction(ACTION.Close);return false;";
        SaveButton.OnClientClick = "doAction(ACTION.Save);return false;";
        // Spell checking starts with no controls; SwitchSubTab adds the subject and description
        // when the Basic Info view is active.
        TabDialog.spell.ControlIdsToCheck = "";
    }

    /// <summary>
    /// Widens the description and sizes the resources box for action-plan appointments.
    /// OnFromChange, OnUntilChange and SwitchToBasicInfoTab call it again after their changes.
    /// </summary>
    private void ChangeSizeForActionPlanAppointment()
    {
        if (IsActionPlanAppointment)
        {
            DescriptionText.Width = Unit.Pixel(644);
            ResourcesText.Width = Unit.Pixel(210);
        }
    }

    /// <summary>
    /// Only delegates to the base render.
    /// </summary>
    protected override void Render(HtmlTextWriter writer)
    {
        base.Render(writer); 
    }
    #endregion

    #region AppointmentData
    // Functions relative to loading and saving appt.
    /// <summary>
    /// Load the Calendar appointment and retrieve the date from database.
    /// </summary>
    private void LoadAppointmentData()
    {
        // With no current entry the controls stay empty and no session state is seeded.
        if (TabDialog.CurrentEntry == null)
        {
            return;
        }
        // The controls are filled from this appointment, while the grid, save and question code
        // read Session["CurrentAppointment"] instead.
        Appointment appt = TabDialog.CurrentEntry;
        // An action plan appointment is shown with an offset instead of a
        // date.
        IsActionPlanAppointment = Valraria.Employee.ObjectType.GetObjectType(appt.Key) == Valraria.Employee.ObjectType.ActionPlanAppointment;
        AppointmentAccess apptAccess = TabDialog.ApptAccess;
        // All locations are sorted by MaxData.SortAppMemberList below and fill the location
        // drop-down by display name.
        AppMemberList locations = apptAccess.GetAllLocations();
        // Priority options are read for the appointment's own priority field, which names the
        // option list.
        OptionList priorities = TabDialog.OptAccess.ReadList(appt.Priority);
        // Order matters: ApptParentKey and Users must be set before NumberOfAttendeesBefore. That
        // value adds the parent key's character count (0 when empty) to the user count; for
        // example, no parent and three users gives 3.
        ApptParentKey = appt.ParentKey.Value;
        Users = appt.Users;
        NumberOfAttendeesBefore = ApptParentKey.Length + Users.Count;
        SubjectText.Text = appt.Text.Value;
        AppMemberList locationsSorted = MaxData.SortAppMemberList(locations);
        foreach (AppMember member in locationsSorted)
        {
            LocationDropDownList.Items.Add(member.DisplayName);
        }
        // The blank first item lets the location be cleared; Save stores no location when the text
        // is empty.
        LocationDropDownList.Items.Insert(0, "");
        string apptLocationAppMemberDisplayName = string.Empty;

        // Only the first stored location is shown. An AppMember shows its display name, a plain
        // string is shown as typed, and any other type throws a localized error that ends loading.
        if (appt.Locations.Count > 0)
        {
            if (appt.Locations[0].GetType() == typeof(AppMember))
            {
                AppMember location = (AppMember)appt.Locations[0];
                LocationDropDownList.Text = location.DisplayName;
            }
            else if (appt.Locations[0].GetType() == typeof(string))
            {
                //Display the original string
                apptLocationAppMemberDisplayName = (string)appt.Locations[0];
                LocationDropDownList.Text = apptLocationAppMemberDisplayName;
            }
            else
            {
                throw new System.Exception(m_StrResMgr.GetString(-1, "MSG_APPT_UNKNOW_LOC_TYPE"));
            }
        }

        string currentUserPlaceName = "";
        // Localized office text that is combined with the current user's display name in one of
        // the two ways below.
        string currentUserOfficeString = m_StrResMgr.GetString(-1, "GEN_APPT_LOCATION_USER_OFFICE");
        // If the string does not contain {0} then the instance is using the customized
        // string which just contains the interface language word for " Office" so we
        // add the current user name ahead of it.
        if (currentUserOfficeString.IndexOf("{0}") == -1)
        {
            currentUserPlaceName = ((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.DisplayName + currentUserOfficeString;
        }
        else
        {
            // We have {0} within the instance interface language string, so proceed with insert.
            currentUserPlaceName = string.Format(currentUserOfficeString, ((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.DisplayName);
        }
        // Current user's office.
        //If user office happen to coincide with last place entry ignore to not have it twice.
        if (apptLocationAppMemberDisplayName != currentUserPlaceName)
        {
            // Index 1 puts the user's office right after the blank item and before the sorted
            // locations. The duplicate check above only catches a stored free-text location,
            // because apptLocationAppMemberDisplayName stays empty for an AppMember.
            LocationDropDownList.Items.Insert(1, currentUserPlaceName);
        }

        // Resource display names are joined with ", " by GetResourcesListText.
        ResourcesText.Text = GetResourcesListText(appt.Resources);
        // The client dialog's return value decides whether the button posts back;
        // ResourcesButton_OnClick then refreshes this text from the session appointment.
        ResourcesButton.OnClientClick = "return showResourcesDlg();";

        // Items are rebuilt from the option list, showing display values only, so the text is also
        // what Save stores.
        PriorityList.Items.Clear();
        foreach (Option opt in priorities)
        {
            //HACK FIX: Currently dataavailablefrom option is extended to have fieldvalue as customizationoptionname property. 
            //In the future, maybe an option object will have an object that represents customization option name.
            PriorityList.Items.Add(opt.DisplayValue);
        }
        // Text is set to the stored value even when it matches none of the listed display values.
        PriorityList.Text = appt.Priority.Value;
        PriorityList.MinWidth = 55;

        SavedResponse = appt.Rsvp.Value;

        // Private is checked for any non-zero value, Alarm only for exactly 1, and Email for any
        // non-zero value. This matches SetAlarmAndReminder, which may store 1 or 2.
        PrivateCheckBox.Checked = (appt.Private.Value == 0) ? false : true;
        PrivateCheckBox.Enabled = true;

        AlarmCheckBox.Checked = (appt.Alarm.Value == 1) ? true : false;
        ReminderCheckBox.Checked = (appt.Email.Value == 0) ? false : true;

        DateTime currentDate;
        try
        {
            // The date and time strings are parsed with the invariant culture and shown in the
            // server's short date format. A parse failure is rethrown with a localized message
            // ending in the raw date value.
            currentDate = DateTime.Parse((appt.DateTime.DateValue + " " + appt.DateTime.TimeValue), System.Globalization.CultureInfo.InvariantCulture);
            DateText.Text = currentDate.ToShortDateString();
            currentDate.AddMinutes(appt.DurationMinutes.Value);
        }
        catch
        {
            throw new System.Exception(m_StrResMgr.GetString(-1, "GEN_APPT_INVALID_START_DATE") + appt.DateTime.DateValue);
        }

        string startTime;
        string endTime;

        // Regular appointments derive the end from start plus duration; for example, 09:00 with 90
        // minutes gives 10:30. Action-plan appointments carry their own scheduled start and end
        // strings.
        if (!IsActionPlanAppointment)
        {
            startTime = appt.DateTime.TimeValue;
            DateTime startDateTime = DateTime.Parse((appt.DateTime.DateValue + " " + appt.DateTime.TimeValue), System.Globalization.CultureInfo.InvariantCulture);
            DateTime EndDateTime = startDateTime.AddMinutes(appt.DurationMinutes.Value);
            endTime = EndDateTime.ToShortTimeString();
        }
        else
        {
            startTime = appt.ScheduledStartTime.Value;
            endTime = appt.ScheduledEndTime.Value;
        }
        // The From list must exist before FromText.Text is set.
        LoadFromTimeCombo();

        // This parse uses the current culture, unlike the invariant parse above.
        FromText.Text = DateTime.Parse(startTime).ToShortTimeString();
        string untilTimeString;
        // Edit mode shows the stored end time. Other modes propose one hour after the start; for
        // example, 2:00 PM gives 3:00 PM.
        if (TabDialog.AppointmentMode == MaxTabbedAppointmentDialog.AppointmentDialogMode.Edit)
        {
            // Parsing a time-only string gives today's date; only the time of day is shown.
            DateTime CurrentEndDate = DateTime.Parse(endTime);
            untilTimeString = CurrentEndDate.ToShortTimeString();
        }
        else
        {
            double DurationToSet = 60;
            DateTime StartTime = DateTime.Parse(startTime);
            untilTimeString = StartTime.AddMinutes(DurationToSet).ToShortTimeString();
        }
        UntilText.Text = untilTimeString;
        // Order required: SetCurrentDuration needs DateText, FromText and UntilText filled.
        // LoadUntilTimeCombo then reads CurrentDuration to rebuild the Until list and recompute
        // UntilText.
        SetCurrentDuration();
        LoadUntilTimeCombo();

        // Must follow ApptParentKey being set, since PopulateProductAndCategory chooses the UDF
        // owner key from it.
        PopulateProductAndCategory(appt);

        // ClearUdfs false keeps any stored product and category items on display.
        SetUDFButtons(appt, false);

        // Resets the entry list to the loaded appointment, so keys left from another appointment
        // in the same session are not carried over; the modified flag restarts as false.
        AbEntryKeys = appt.AbEntryKeys;
        AbEntryKeysModifiedFlag = false;

        // The grids are built from Session["CurrentAppointment"]; if that key is unset, nothing is
        // bound.
        UpdateAttendeeGrids();

        // Outside Add mode the description is read from storage. Templated appointments instead
        // prefer the description held by ActionAppointmentDataManager and fall back to storage
        // when none is held.
        if (TabDialog.AppointmentMode != MaxTabbedAppointmentDialog.AppointmentDialogMode.Add)
        {
            if (!appt.IsTemplated)
            {
                DescriptionText.Text = apptAccess.GetDescription(appt.Key);
            }
            else
            {
                // The manager is built over the session and looked up by the appointment key; a
                // record created here is only used for this display.
                ActionAppointmentDataManager dataManager = new ActionAppointmentDataManager(Session);
                ActionAppointmentData data = dataManager.Retrieve(appt.Key);
                if (data == null || data.Description == null)
                {
                    if (data == null)
                    {
                        data = new ActionAppointmentData(appt.Key);
                    }
                    data.Description = apptAccess.GetDescription(appt.Key);
                }
                DescriptionText.Text = data.Description;
            }
        }
        else
        {
            // In Add mode, a default description left in session is used once and removed, so it
            // does not reach a later new appointment.
            if (Session["_appDescriptionDefault"] != null)
            {
                DescriptionText.Text = Session["_appDescriptionDefault"].ToString();
                Session.Remove("_appDescriptionDefault");
            }
        }
        DescriptionLabel.Text = m_StrResMgr.GetString(-1, "FLD_APPOINTMENT_DIALOG_DESCRIPTION") + ":";
        //Store CC data
        new AppointmentCCData().Store(Session, appt);

        // Initial focus goes to the subject box.
        ApptInfoScriptManager.SetFocus(SubjectText);
        ChangeLayoutForActionPlanTemplate();
        // The notify checkbox can be changed only when adding and always starts checked;
        // WriteToDatabase passes its value to Insert.
        ckBINotifyUsers.Enabled = TabDialog.AppointmentMode == MaxTabbedAppointmentDialog.AppointmentDialogMode.Add;
        ckBINotifyUsers.Checked = true;
    }

    /// <summary>
    /// Fills the From list with times from midnight, stepping by the user's calendar interval until
    /// the date rolls over. For example, 30 minutes gives 48 entries from 12:00 AM to 11:30 PM, and
    /// 45 gives 32 entries ending at 11:15 PM. The interval must be positive for the loop to reach
    /// the next day.
    /// </summary>
    private void LoadFromTimeCombo()
    {
        // Get the user's calendar incremental interval minutes. 
        int interval = ((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.Calendar.IntervalMinutes.Value;

        // Only the time of day matters; the date is a fixed base that lets the loop detect the
        // rollover.
        DateTime startTime = new DateTime(1900, 1, 1, 0, 0, 0);
        do
        {
            FromText.Items.Add(startTime.ToShortTimeString());
            startTime = startTime.AddMinutes(interval);
        } while (startTime.Day < 2);
    }
    
    /// <summary>
    /// Builds the same time list for Until, then recomputes UntilText as From plus CurrentDuration,
    /// so the appointment length stays fixed when From moves. CurrentDuration must already hold an
    /// integer string, or int.Parse throws.
    /// </summary>
    private void LoadUntilTimeCombo()
    {
        // Get the user's calendar incremental interval minutes. 
        int interval = ((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.Calendar.IntervalMinutes.Value;

        DateTime startTime = new DateTime(1900, 1, 1, 0, 0, 0);
        do
        {
            UntilText.Items.Add(startTime.ToShortTimeString());
            startTime = startTime.AddMinutes(interval);
        } while (startTime.Day < 2);
        // The From text is attached to a fixed date so minutes can be added to a full DateTime.
        DateTime fromTimeWithDate = DateTime.Parse((new DateTime(1900,1,1)).ToShortDateString() + " " + FromText.Text.ToUpper());
        int untilDuration = int.Parse(CurrentDuration.Value);
        // For example, From 9:00 AM with a stored 1530 (see SetCurrentDuration) lands on 10:30 AM
        // the next day, and only "10:30 AM" is shown.
        DateTime untilTimeWithDate = fromTimeWithDate.AddMinutes(untilDuration);
        UntilText.Text = untilTimeWithDate.ToShortTimeString();
    }

    /// <summary>
    /// Changing From keeps the stored duration and moves Until.
    /// </summary>
    protected void OnFromChange(object sender, EventArgs e)
    {
        LoadUntilTimeCombo();
        ChangeSizeForActionPlanAppointment();
    }

    /// <summary>
    /// Changing Until keeps From and recomputes the stored duration.
    /// </summary>
    protected void OnUntilChange(object sender, EventArgs e)
    {
        SetCurrentDuration();
        ChangeSizeForActionPlanAppointment();
    }

    /// <summary>
    /// Strip the trailing colon.
    /// </summary>
    /// <param name="label"></param>
    /// <returns></returns>
    private string StripColon(string label)
    {
        // Null labels become empty, so callers can always format the result.
        if (label == null)
        {
            return "";
        }
        // Trims, then drops one trailing colon; for example, " From: " becomes "From".
        label = label.Trim();
        if (label.EndsWith(":"))
        {
            label = label.Substring(0, label.Length - 1);
        }
        return label;
    }

    /// <summary>
    /// Computes the span between From and Until on DateText's date and stores it in the
    /// CurrentDuration hidden field, which LoadUntilTimeCombo reads. On a parse error it reports
    /// through the script manager instead of throwing.
    /// </summary>
    private void SetCurrentDuration()
    {
        DateTime StartTime;
        DateTime EndTime;

        // label names the field being parsed so the error message names it; it switches to the
        // Until label just before Until is parsed.
        string label = StripColon(FromLabel.Text);
        string error;
        Exception ex;
        try
        {
            DateTime apptDate = DateTime.Parse(DateText.Text);
            // Both times share DateText's date, so only their time-of-day difference counts.
            StartTime = DateTime.Parse(apptDate.ToShortDateString() + " " + FromText.Text.ToUpper());
            
            label = StripColon(UntilLabel.Text);
            DateTime endDate = DateTime.Parse(DateText.Text);
            EndTime = DateTime.Parse(endDate.ToShortDateString() + " " + UntilText.Text.ToUpper());

            // An Until of midnight on the same date is read as 23:59 that day, so 9:00 AM until
            // 12:00 AM gives 14 h 59 min instead of wrapping.
            if (EndTime == DateTime.Parse(DateText.Text + " 00:00"))
                EndTime = EndTime.AddDays(1).AddMinutes(-1);
        }
        catch
        {
            // The message goes to AsyncPostBackErrorMessage. The exception object is built, but
            // the method returns and leaves CurrentDuration as it was.
            error = string.Format(m_StrResMgr.GetString(-1, "MSG_APPT_INVALID_TIME_FORMAT"), label);
            ex = new Exception(error);
            ex.Data["Async"] = true;
            ApptInfoScriptManager.AsyncPostBackErrorMessage = error;
            return;
        }


        // An end earlier than the start moves to the next day; for example, 10:00 PM until 1:00 AM
        // spans 3 hours.
        if (EndTime.Ticks < StartTime.Ticks)
        {
            EndTime = EndTime.AddDays(1);
        }

        // A DateTime built from ticks starts on day 1, so for any span under a day Day is 1 and
        // the result includes an extra 1440: 90 minutes is stored as 1530. LoadUntilTimeCombo
        // shows only the time of day, so the displayed Until is unaffected, and Save takes its
        // duration from CalculateStartEndTimes instead.
        DateTime endDatetime = new DateTime(EndTime.Ticks - StartTime.Ticks);
        int duration = (endDatetime.Day) * 24 * 60 + endDatetime.Hour * 60 + endDatetime.Minute;

        // The duration is stored only when both time boxes have text.
        if (FromText.Text == string.Empty || UntilText.Text == string.Empty)
        {
            return;
        }

        CurrentDuration.Value = duration.ToString();
    }


    /// <summary>
    /// Change layout if Templated / ActionPlan
    /// </summary>
    private void ChangeLayoutForActionPlanTemplate()
    {
        // Only action-plan appointments change layout: the entries sub-tab and date picker are
        // hidden and the offset controls are shown.
        if (!IsActionPlanAppointment)
        {
            return;
        }
        Appointment appt = TabDialog.CurrentEntry;
        if (IsActionPlanAppointment)
        {
            btnSubTabABEntries.Visible = false;
            ApptStartDate.Visible = false;
            ActivityStartDate.Visible = true;
            // The offset is shown as a magnitude, with the sign moved to the position list; for
            // example, -3 shows "3" with "Before Plan Start Date".
            ScheduleActivityUnitText.Text = Math.Abs(appt.DateOffset.Value).ToString();

            // Restricts the offset box to integers; Save and ValidateAppointmentData both
            // int.Parse it.
            MaxData.RestrictInputForInteger(ScheduleActivityUnitText, false);
            abEntriesSubTabDiv.Visible = false;

            // Items are built only on the first request; on postbacks the lists keep their items
            // and selection from view state.
            if (!IsPostBack)
            {
                ScheduleActivityUnitTypeList.Items.Clear();
                // Item values 0, 1 and 2 follow DateOffsetUnit. The unit is selected by index here
                // and read back by SelectedValue in Save, so index and value must stay aligned.
                ScheduleActivityUnitTypeList.Items.Add(new ListItem("Day(s)", "0"));
                ScheduleActivityUnitTypeList.Items.Add(new ListItem("Week(s)", "1"));
                ScheduleActivityUnitTypeList.Items.Add(new ListItem("Month(s)", "2"));
                // The stored unit must be 0, 1 or 2 to select one of the three items.
                ScheduleActivityUnitTypeList.SelectedIndex = appt.DateOffsetUnit.Value;

                ScheduleActivityPositionList.Items.Clear();
                ScheduleActivityPositionList.Items.Add(new ListItem("After Plan Start Date", "0"));
                ScheduleActivityPositionList.Items.Add(new ListItem("Before Plan Start Date", "1"));
                // Non-negative offsets select "After" and negative ones "Before"; Save negates the
                // number when value "1" is selected.
                ScheduleActivityPositionList.SelectedIndex = (appt.DateOffset.Value >= 0) ? 0 : 1;
            }
        }
    }
    #endregion

    // For attendee

    #region Attendees Load
    private bool isMaxSyncEnabled = false;
    /// <summary>
    /// Per-request cache: it is null at the start of each request, so InitUserTypeInfo fills it
    /// once per request from the session table.
    /// </summary>
    private Hashtable maxSyncUsers = null;

    /// <summary>
    /// Computes the MaxSync flag and user table at most once per request. LoadAttendeesDataView
    /// passes both to MultiUserControlData for icon choice.
    /// </summary>
    private void InitUserTypeInfo(ArrayList allUsersListCropped)
    {
        if (maxSyncUsers == null)
        {
            isMaxSyncEnabled = ((Valraria.Web.UI.MaxPage)TabDialog).Master.IsMaxSyncEnabled(((Valraria.Web.UI.MaxPage)TabDialog).LoginString);
            // The table comes from GetMaxSyncUsers, which computes it only once per session.
            maxSyncUsers = GetMaxSyncUsers(uAccess, allUsersListCropped);
        }
    }

    private Hashtable GetMaxSyncUsers(UserAccess uAccess, ArrayList allUsersListCropped)
    {

        // The table is cached in session after the first build, so later calls ignore the list
        // they are given. It maps sUserKey to the user, and Hashtable.Add throws if a key repeats.
        if (Session["__AllMaxSyncUsersSession"] == null)
        {
            Hashtable table = new Hashtable();
            foreach (OptionListUser cur in allUsersListCropped)
            {
                if (uAccess.IsMaxSyncUser(cur.sUserKey))
                {
                    table.Add(cur.sUserKey, cur);
                }
            }
            Session.Add("__AllMaxSyncUsersSession", table);
        }

        return (Hashtable)Session["__AllMaxSyncUsersSession"];
    }

    /// <summary>
    /// Returns the user list without the "EMAILUSER" and "WEBUSER" ids, preceded by a placeholder
    /// current-user record for action plans. It also sets IsActionPlanAppointment from the session
    /// appointment.
    /// </summary>
    private ArrayList RemoveEmailAndWebUsers(ArrayList allUsersList)
    {
        Appointment appt = (Appointment)Session["CurrentAppointment"];
        // Recomputing the flag here means code running later in the same request sees it set, even
        // on postbacks where LoadAppointmentData did not run.
        IsActionPlanAppointment = Valraria.Employee.ObjectType.GetObjectType(appt.Key) == Valraria.Employee.ObjectType.ActionPlanAppointment;

        ArrayList users = new ArrayList();

        if (IsActionPlanAppointment)
        {
            // So current user get first places in content
            OptionListUser genericCurrentUserRec = new OptionListUser();
            // The placeholder carries only the generic current-user key; every text field is
            // empty.
            genericCurrentUserRec.sUserKey = ActionPlan.ComposeGenericCurrentUserKey();
            genericCurrentUserRec.sUserId = "";
            genericCurrentUserRec.sDisplayName = "";
            genericCurrentUserRec.sHotlistRead = "";
            genericCurrentUserRec.sHotlistModify = "";
            genericCurrentUserRec.sCalendarRead = "";
            genericCurrentUserRec.sCalendarModify = "";
            genericCurrentUserRec.sDepartment = "";
            genericCurrentUserRec.sDivision = "";


            users.Add(genericCurrentUserRec);
        }

        // Sort works on the caller's list in place, so LoadAttendeesDataView's allUsersList is
        // sorted too; the elements must be comparable for ArrayList.Sort.
        allUsersList.Sort();
        foreach (object obj in allUsersList)
        {
            OptionListUser user = (OptionListUser)obj;
            if (user.sUserId != "EMAILUSER" && user.sUserId != "WEBUSER")
            {
                users.Add(user);
            }
        }

        return users;
    }

    /// <summary>
    /// Builds one table of every attendee for both grids. Rows are added for the current user (or
    /// placeholder), then the regarding object's related entries, then assigned address-book
    /// entries, then the other calendar users. The returned view sorts entries (AttendeeKind 1)
    /// above users (0), each group alphabetically by name.
    /// </summary>
    private DataView LoadAttendeesDataView(Valraria.Data.Appointment Appt)
    {
        ArrayList allUsersList = GetAllUsers();

        // Called for its side effects: it fills isMaxSyncEnabled and maxSyncUsers and sets
        // IsActionPlanAppointment before the rows are built.
        InitUserTypeInfo(RemoveEmailAndWebUsers(allUsersList));

        // The manager picks each row's icon by user type, using the MaxSync flag and table.
        MultiUserControlData infoData = new MultiUserControlData(this.isMaxSyncEnabled, this.maxSyncUsers);
        MultiUserUserTypeManager manager = new MultiUserUserTypeManager(infoData);

        string GenericCurrentUserKey = ActionPlan.ComposeGenericCurrentUserKey();


        // Key, Icon, Name, Response and Phone are string columns. Type and AttendeeKind are ints,
        // and RSVP is a bool that AttendeesGrid_DataBound reads to offer the response drop-down.
        DataTable dtResponses = new DataTable();
        DataColumnCollection columns = dtResponses.Columns;
        columns.AddRange(new DataColumn[]{new DataColumn("Key"), new DataColumn("Icon"),new DataColumn("Name"),
                    new DataColumn("Response"),new DataColumn("Phone"),new DataColumn("Type",typeof(int)),
                    new DataColumn("AttendeeKind",typeof(int)),new DataColumn("RSVP",typeof(bool))});

        // apptKey picks whose row counts as the current user: the calendar user being viewed, else
        // the generic key for action plans, else the logged-in user.
        string apptKey;
        if (TabDialog.CurrentCalendarUser != null)
        {
            apptKey = TabDialog.CurrentCalendarUser.Key;
        }
        else if (IsActionPlanAppointment)
        {
            apptKey = GenericCurrentUserKey;
        }
        else
        {
            apptKey = ((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.Key;
        }

        Images.SetPortalFolderName(Page);

        // The first pass only takes users matching apptKey or the generic key. For example, with
        // users A (apptKey) and B, A is added here and B in the last loop.
        foreach (AppMember u in Users)
        {
            if (u.Key == apptKey || u.Key == GenericCurrentUserKey)
            {
                DataRow r = dtResponses.NewRow();
                r["Key"] = u.Key;
                r["Response"] = "";
                string displayName = u.DisplayName;
                // A linear lookup in the full user list supplies name, icon and phone; a user not
                // found keeps its AppMember display name and gets no icon here.
                foreach (object oul in allUsersList)
                {
                    OptionListUser cur = (OptionListUser)oul;
                    if (cur.sUserKey == u.Key)
                    {
                        displayName = cur.sDisplayName;

                        // Icon choice goes through the user-type manager and becomes a "~/images/"
                        // path.
                        r["Icon"] = GetUserImageByUserType(manager, cur);
                        r["Phone"] = cur.sPhone1;

                        // The RSVP drop-down and numeric response are offered only for ordinary,
                        // non-template appointments; AttendeesGrid_DataBound later shows the
                        // option text for that number.
                        r["RSVP"] = (!IsActionPlanAppointment && !Appt.IsTemplated);

                        r["Response"] = (!IsActionPlanAppointment && !Appt.IsTemplated) ? Appt.Rsvp.Value.ToString() : "";

                        break;
                    }
                }
                // In plans and templates, the generic current-user member shows as "Current User",
                // always "Accepted", with no RSVP.
                if (IsActionPlanAppointment || Appt.IsTemplated)
                {
                    if (u.Key == ActionPlan.ComposeGenericCurrentUserKey())
                    {
                        displayName = "Current User";

                        OptionListUser genericUserRec = new OptionListUser();
                        genericUserRec.sUserKey = ActionPlan.ComposeGenericCurrentUserKey();
                        genericUserRec.bAllowValrariaOrPortalLogin = true;


                        r["Icon"] = GetUserImageByUserType(manager, genericUserRec);
                        r["Response"] = "Accepted";
                        r["Key"] = ActionPlan.ComposeGenericCurrentUserKey();
                        r["Phone"] = "";
                        r["RSVP"] = false;
                    }
                }
                // Names are HTML-encoded when stored, so the grids and the name sort work on
                // encoded text.
                r["Name"] = Server.HtmlEncode(displayName);
                // The CurrentUser type makes UpdateAssignButtonsStatus disable unassign for this
                // row.
                r["Type"] = AttendeeType.CurrentUser;
                r["AttendeeKind"] = 0;
                dtResponses.Rows.Add(r);
            }
        }
        // Remembers which entry stands for the regarding object, so the assigned-entries loop
        // below does not list it twice.
        string parentReadAccessibleKey = string.Empty;

        if (ApptParentKey != string.Empty)
        {
            AbEntry ContactEntry = null;
            // GetRelatedAbEntry returns the case's or opportunity's parent entry and sets
            // ContactEntry to its contact, if any; other types give null.
            AbEntry ForLinkAbEntry = GetRelatedAbEntry(ApptParentKey, ref ContactEntry);

            // When the regarding object has a readable contact, the contact is the parent row;
            // otherwise a case, opportunity or campaign shows its related parent entry.
            if (ContactEntry != null)
            {
                parentReadAccessibleKey = ContactEntry.Key;
                DataRow r = dtResponses.NewRow();
                // "key" reaches the "Key" column because DataRow column lookup falls back to a
                // case-insensitive match.
                r["key"] = ContactEntry.Key;
                r["Icon"] = MaxData.getImageUrlForRelatedEntry(ContactEntry);
                r["Name"] = Server.HtmlEncode(MaxData.getEntryNameDashCompany(((Valraria.Web.UI.MaxPage)TabDialog).Master, ((Valraria.Web.UI.MaxPage)TabDialog).LoginString, ContactEntry));
                r["Phone"] = ContactEntry.Phone1.Value;
                r["Response"] = "";
                r["Type"] = AttendeeType.Parent;
                // AttendeeKind 1 groups address-book rows above calendar users in the view sort.
                r["AttendeeKind"] = 1;
                dtResponses.Rows.Add(r);
            }
            else if ((IsCaseOrOpportunity(ApptParentKey)) && //Case or Opp
                (ForLinkAbEntry != null)) // But the contact has no access
            {
                parentReadAccessibleKey = ForLinkAbEntry.Key;
                DataRow r = dtResponses.NewRow();
                r["key"] = ForLinkAbEntry.Key;
                r["Icon"] = MaxData.getImageUrlForRelatedEntry(ForLinkAbEntry);
                r["Name"] = Server.HtmlEncode(MaxData.getEntryNameDashCompany(((Valraria.Web.UI.MaxPage)TabDialog).Master, ((Valraria.Web.UI.MaxPage)TabDialog).LoginString, ForLinkAbEntry));
                r["Phone"] = ForLinkAbEntry.Phone1.Value;
                r["Response"] = "";
                r["Type"] = AttendeeType.Parent;
                r["AttendeeKind"] = 1;
                dtResponses.Rows.Add(r);
            }

            // A further parent row is added for parents that are not cases, opportunities or
            // campaigns, when the related entry's ClientId differs from the contact's.
            if (!IsCaseOrOpportunity(ApptParentKey)//Activity or Campaign or Personal
                && (ForLinkAbEntry != null)
                && (ForLinkAbEntry.ClientId.Value != ContactEntry.ClientId.Value))
            {
                DataRow r = dtResponses.NewRow();
                r["key"] = ForLinkAbEntry.Key;
                r["Icon"] = MaxData.getImageUrlForRelatedEntry(ForLinkAbEntry);
                r["Name"] = Server.HtmlEncode(MaxData.getEntryNameDashCompany(((Valraria.Web.UI.MaxPage)TabDialog).Master, ((Valraria.Web.UI.MaxPage)TabDialog).LoginString, ForLinkAbEntry));
                r["Phone"] = ForLinkAbEntry.Phone1.Value;
                r["Response"] = "";
                r["Type"] = AttendeeType.Parent;
                r["AttendeeKind"] = 1;
                dtResponses.Rows.Add(r);
            }
        }


        // Assigned entries are fetched in one read. The keys become ",KEY(k1),KEY(k2)", the
        // leading comma is dropped, and the whole is wrapped as "OR(KEY(k1),KEY(k2))". A key whose
        // ToAbEntryKey form equals the parent row's is skipped, and a key already in the statement
        // text is not added again.
        if (AbEntryKeys.Count > 0)
        {
            string statement = "";
            foreach (string AbEntryKey in AbEntryKeys)
            {
                if (AbEntry.ToAbEntryKey(AbEntryKey) != AbEntry.ToAbEntryKey(parentReadAccessibleKey))
                {
                    if (statement.IndexOf(AbEntryKey) < 0) statement += string.Format(",KEY({0})", AbEntryKey);
                }
            }

            if (statement != string.Empty)
            {
                statement = statement.Substring(1); //Remove first ','
                string readStatement = "OR(" + statement + ")";

                // Rows follow the order ReadList returns; the view sort reorders them.
                AbEntryList entries = TabDialog.abEntryAccess.ReadList(readStatement);
                foreach (AbEntry entry in entries)
                {
                    DataRow r = dtResponses.NewRow();
                    r["key"] = entry.Key;
                    // Assigned entries take their icon from the entry itself; parent rows above
                    // use the related-entry image.
                    r["Icon"] = MaxData.getImageUrlByEntry(entry);
                    r["Name"] = Server.HtmlEncode(MaxData.getEntryNameDashCompany(((Valraria.Web.UI.MaxPage)TabDialog).Master, ((Valraria.Web.UI.MaxPage)TabDialog).LoginString, entry));
                    r["Phone"] = entry.Phone1.Value;
                    r["Response"] = "";

                    //entry type in the form of enum.
                    r["Type"] = (AttendeeType)((MaxData.GetEntryTypeString(entry, m_StrResMgr) == m_StrResMgr.GetString(-1, "GEN_TXT_COMPANY"))
                        ? AttendeeType.Company : ((MaxData.GetEntryTypeString(entry, m_StrResMgr) == m_StrResMgr.GetString(-1, "GEN_TXT_IND"))
                        ? AttendeeType.Individual : AttendeeType.Contact));
                    // Type above is chosen by comparing the entry's localized type string with the
                    // company and individual strings; anything else counts as Contact.
                    r["AttendeeKind"] = 1;
                    dtResponses.Rows.Add(r);
                }
            }
        }

        // The second pass over the same Users adds everyone who is not the current-user row.
        foreach (AppMember u in Users)
        {
            if (u.Key != apptKey && u.Key != GenericCurrentUserKey)
            {
                DataRow r = dtResponses.NewRow();
                r["Key"] = u.Key;
                r["Response"] = "";
                string displayName = u.DisplayName;
                foreach (object o in allUsersList)
                {
                    OptionListUser cur = (OptionListUser)o;
                    if (cur.sUserKey == u.Key)
                    {
                        displayName = cur.sDisplayName;

                        r["Icon"] = GetUserImageByUserType(manager, cur);
                        r["Phone"] = cur.sPhone1;

                        if (cur.sUserKey == apptKey)
                        {
                            r["RSVP"] = true;
                        }

                        // Other users show their stored display response as text.
                        r["Response"] = u.DisplayRsvp;

                        break;
                    }
                }
                if (IsActionPlanAppointment || Appt.IsTemplated)
                {
                    // In plans and templates, the member with id "@CUSER" is shown as the generic
                    // current user, accepted.
                    if (u.Id == "@CUSER")
                    {
                        OptionListUser genericUserRec = new OptionListUser();
                        genericUserRec.sUserKey = ActionPlan.ComposeGenericCurrentUserKey();
                        genericUserRec.bAllowValrariaOrPortalLogin = true;


                        r["Icon"] = GetUserImageByUserType(manager, genericUserRec);
                        r["Response"] = "Accepted";
                        r["Key"] = ActionPlan.ComposeGenericCurrentUserKey();
                        r["Phone"] = "";
                    }
                }
                // Users absent from the full user list get the manager's unknown-user icon.
                if (r["Icon"] == System.DBNull.Value)
                {
                    r["Icon"] = this.GetUnknownUserImage(manager);
                }
                r["Name"] = Server.HtmlEncode(displayName);
                r["Type"] = AttendeeType.User;
                r["AttendeeKind"] = 0;
                dtResponses.Rows.Add(r);
            }
        }
        // For example, entries "Acme" and "Brown" and users "Ann" and "Zed" list as Acme, Brown,
        // Ann, Zed.
        dtResponses.DefaultView.Sort = "AttendeeKind DESC, Name ASC";
        return dtResponses.DefaultView;
    }

    /// <summary>
    /// Hands the option access the sorted user list cached in session (null the first time), stores
    /// whatever list it then holds back into session, and returns its filtered users.
    /// ApptAccess.SetSortedUserList reads the same session key before insert and conflict checks.
    /// </summary>
    private ArrayList GetAllUsers()
    {
        TabDialog.OptAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
        Session["__optionAccessUserCache"] = TabDialog.OptAccess.GetSortedUserList();
        return TabDialog.OptAccess.GetSortedUsersFiltered();
    }

    /// <summary>
    /// An empty key returns false without asking ObjectType.
    /// </summary>
    private bool IsCase(string key)
    {
        return key != String.Empty && (Valraria.Employee.ObjectType.GetObjectType(key) == Valraria.Employee.ObjectType.CsCase);
    }

    private bool IsOpportunity(string key)
    {
        return key != String.Empty && (Valraria.Employee.ObjectType.GetObjectType(key) == Valraria.Employee.ObjectType.Opportunity);
    }

    /// <summary>
    /// Campaign also counts here, unlike IsCase and IsOpportunity. This lets campaign parents
    /// take the same branch.
    /// </summary>
    private bool IsCaseOrOpportunity(string key)
    {
        return key != String.Empty && ((Valraria.Employee.ObjectType.GetObjectType(key) == Valraria.Employee.ObjectType.CsCase) || (Valraria.Employee.ObjectType.GetObjectType(key) == Valraria.Employee.ObjectType.Opportunity) || (Valraria.Employee.ObjectType.GetObjectType(key) == Valraria.Employee.ObjectType.Campaign));
    }

    /// <summary>
    /// Get ApptParentKey related company, based on the ApptParentKey type
    /// </summary>
    /// <param name="ParentKey"></param>
    /// <returns></returns>
    private AbEntry GetRelatedAbEntry(string ParentKey, ref AbEntry ContactEntry)
    {
        // ContactEntry is reset first, so callers can test it on every path, including the early
        // returns.
        ContactEntry = null;
        if (ParentKey != string.Empty)
        {
            switch (Valraria.Employee.ObjectType.GetObjectType(ParentKey))
            {
                case Valraria.Employee.ObjectType.CsCase:
                    {
                        // A missing case returns null with no contact.
                        CSCase MyCase = MaxData.getCSCaseByKey(TabDialog.CscAccess, ParentKey);
                        if (MyCase == null)
                        {
                            return null;
                        }
                        if (MyCase.ContactKey.Value != string.Empty)
                        {
                            ContactEntry = MaxData.getEntryByKey(TabDialog.abEntryAccess, MyCase.ContactKey.Value);
                        }
                        // Returns the entry named by the case's own parent key.
                        return (MaxData.getEntryByKey(TabDialog.abEntryAccess, MyCase.ParentKey));
                    }
                case Valraria.Employee.ObjectType.Opportunity:
                    {
                        Opportunity Opp = MaxData.getOppEntryByKey(TabDialog.OppAccess, ParentKey);
                        if (Opp == null)
                        {
                            return null;
                        }
                        if (Opp.ContactKey.Value != string.Empty)
                        {
                            ContactEntry = MaxData.getEntryByKey(TabDialog.abEntryAccess, Opp.ContactKey.Value);
                        }
                        return (MaxData.getEntryByKey(TabDialog.abEntryAccess, Opp.ParentKey));
                    }
                case Valraria.Employee.ObjectType.Campaign:
                    {
                        // Campaigns, like every other unlisted type, give no entry.
                        return null; // can't figure out a way to link this back to entry. on callback, we try extract abentry as campaign is a possbile parent key object. it cannot be extracted.
                    }
            }
        }
        return null;
    }

    /// <summary>
    /// Response options for the drop-down, built on the first DataBound call of a request and
    /// reused for every row.
    /// </summary>
    protected DataView ResponseDataView;

    /// <summary>
    /// For each row, shows the name and strikes it through when the response is "DECLINED". For
    /// RSVP rows it binds the response options and either shows the saved choice as text or
    /// replaces the label with a drop-down.
    /// </summary>
    protected void AttendeesGrid_DataBound(object sender, GridViewRowEventArgs e)
    {
        if (ResponseDataView == null)
        {
            DataTable dtResponses = new DataTable();
            DataColumnCollection columns = dtResponses.Columns;
            columns.AddRange(new DataColumn[] { new DataColumn("Key"), new DataColumn("Name") });

            // A fresh Appointment's Rsvp field names the option list; each option becomes Key =
            // stored value and Name = display text.
            OptionList responses = TabDialog.OptAccess.ReadList(new Valraria.Data.Appointment().Rsvp);
            foreach (Option response in responses)
            {
                dtResponses.Rows.Add(new string[] { response.FieldValue, response.DisplayValue });
            }

            ResponseDataView = dtResponses.DefaultView;
        }

        if (e.Row.RowType == DataControlRowType.DataRow)
        {

            DropDownList ddlResponse = (DropDownList)e.Row.FindControl("ResponseDropdownList");
            Label Response = (Label)e.Row.FindControl("ResponseLabel");
            Label AttendeeName = (Label)e.Row.FindControl("AttendeeNameLabel");

            // Hidden by default; only the multi-user edit branch below shows it.
            ddlResponse.Visible = false;

            DataRowView row = (DataRowView)e.Row.DataItem;
            DataRow mainRow = row.Row;

            if (mainRow.IsNull("Name") == false)
            {
                AttendeeName.Text = mainRow["Name"] as string;
            }

            if (mainRow.IsNull("Response") == false)
            {
                Response.Text = mainRow["Response"] as string;
                // The comparison ignores case, so "Declined" also strikes the name through.
                if (Response.Text.ToUpper() == "DECLINED")
                {
                    AttendeeName.Font.Strikeout = true;
                }
            }

            // Only rows with RSVP true get response options; other rows keep their plain label.
            if (mainRow.IsNull("RSVP") == false && (bool)mainRow["RSVP"] == true)
            {
                ddlResponse.DataSource = ResponseDataView;
                ddlResponse.DataValueField = "Key";
                ddlResponse.DataTextField = "Name";
                ddlResponse.DataBind();

                // When adding, or with fewer than two users, the response stays a label showing
                // the saved choice's text; for example, SavedResponse 1 shows the option whose
                // value is "1". Otherwise the drop-down replaces the label.
                if (TabDialog.AppointmentMode == MaxTabbedAppointmentDialog.AppointmentDialogMode.Add || Users.Count < 2)
                {
                    // select which one should be the initial selected choice
                    ListItem ResponseItem = ddlResponse.Items.FindByValue(SavedResponse.ToString());
                    // A saved value with no matching option leaves nothing selected and the label
                    // as stored.
                    if (ResponseItem != null)
                    {
                        ResponseItem.Selected = true;
                        Response.Text = ResponseItem.Text;
                    }
                }
                else
                {
                    if (ddlResponse.Visible == false)
                    {
                        // In multi-user edit, the drop-down replaces the label, with SavedResponse
                        // preselected when the row has a response.
                        Response.Visible = false;
                        ddlResponse.Visible = true;
                        if (mainRow.IsNull("Response") == false)
                        {
                            ListItem ResponseItem = ddlResponse.Items.FindByValue(SavedResponse.ToString());
                            if (ResponseItem != null)
                            {
                                ResponseItem.Selected = true;
                            }
                        }
                    }
                }
            }
        }
    }

    protected void ResponseDropdownList_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Stores the chosen value for Save; a non-numeric value is ignored and SavedResponse keeps
        // its previous value.
        if (((DropDownList)sender).SelectedIndex > -1)
        {
            try
            {
                SavedResponse = System.Convert.ToInt32(((DropDownList)sender).SelectedValue);
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Hook up attendees to grid
    /// if sending appt parentkey, the first element must be the appt parent key. if this is null, make sure appt cc data is null.
    /// </summary>
    /// <param name="AttendeesDataView"></param>
    private void BindAttendeeGrids(System.Data.DataView AttendeesDataView)
    {
        // Column indexes 3 and 4 follow the grids' markup layout. Both grids get the same view,
        // and the second header reads Response in one grid and Phone in the other.
        AttendeesGrid.Columns[3].HeaderText = m_StrResMgr.GetString(-1, "GEN_APPT_BASIC_INFO_COL_NAME");
        AttendeesGrid.Columns[4].HeaderText = m_StrResMgr.GetString(-1, "GEN_APPT_BASIC_INFO_COL_RESPONSE");

        BindAttendeeGrid(AttendeesGrid, AttendeesDataView);

        AttendeesAbEntriesGrid.Columns[3].HeaderText = m_StrResMgr.GetString(-1, "GEN_APPT_BASIC_INFO_COL_NAME");
        AttendeesAbEntriesGrid.Columns[4].HeaderText = m_StrResMgr.GetString(-1, "GEN_APPT_BASIC_INFO_COL_PHONE");

        BindAttendeeGrid(AttendeesAbEntriesGrid, AttendeesDataView);
    }

    /// <summary>
    /// Key and Type become the data keys: SelectedValue yields Key, and SelectedDataKey[1] yields
    /// the AttendeeType read by UpdateAssignButtonsStatus.
    /// </summary>
    private void BindAttendeeGrid(GridView AttGrid, System.Data.DataView AttView)
    {
        AttGrid.DataSource = AttView;
        AttGrid.DataKeyNames = new string[] { "Key", "Type" };
        AttGrid.DataBind();
    }


    /// <summary>
    /// Rebuilds both grids, the button states and the info panel from
    /// Session["CurrentAppointment"]; with no session appointment nothing changes.
    /// </summary>
    private void UpdateAttendeeGrids()
    {
        Appointment ApptAlias = (Appointment)Session["CurrentAppointment"];
        if (ApptAlias != null)
        {
            // Grids are bound before the button states because UpdateAssignButtonsStatus reads
            // AttendeesAbEntriesGrid's rows and selection.
            BindAttendeeGrids(LoadAttendeesDataView(ApptAlias));
            UpdateAssignButtonsStatus();
            // The info panel comes last; through SetInfoLabelText it may clear ApptParentKey for
            // later requests, without touching the grids just bound.
            BuildInfoPanel(ApptAlias);
        }
    }


    /// <summary>
    /// Unassign is enabled only for a selected row that is neither the parent nor the current-user
    /// row. Assign is enabled only when a search result is selected whose key is not already in
    /// AbEntryKeys.
    /// </summary>
    private void UpdateAssignButtonsStatus()
    {
        //if the attendee is from the Calendar user list, then grey out the removel button
        //if the attendee is the parent key, then grey out the removel button

        UnassignAbEntryButton.Enabled = true;

        if (AttendeesAbEntriesGrid.Rows.Count < 1)
        {
            UnassignAbEntryButton.Enabled = false;
        }

        if (AttendeesAbEntriesGrid.SelectedIndex < 0)
        {
            UnassignAbEntryButton.Enabled = false;
        }
        else if (AttendeesAbEntriesGrid.SelectedDataKey != null)
        {
            // The Type data key holds the enum's int value, so both sides are compared as ints.
            if (((Convert.ToInt32(AttendeesAbEntriesGrid.SelectedDataKey[1]) == Convert.ToInt32(AttendeeType.Parent)) || (Convert.ToInt32(AttendeesAbEntriesGrid.SelectedDataKey[1]) == Convert.ToInt32(AttendeeType.CurrentUser))))
            {
                UnassignAbEntryButton.Enabled = false;
            }
        }
        //if the attendee is from the AB Entry list, then grey out the AssignAbEntry button

        AssignAbEntryButton.Enabled = false;
        // Assign starts disabled and is enabled only when a search row is selected.
        if (SearchResultsGrid.SelectedIndex > -1)
        {
            AssignAbEntryButton.Enabled = true;
            // Key comparison here is exact and case-sensitive.
            foreach (string abEntryKey in AbEntryKeys)
            {
                if (abEntryKey == (SearchResultsGrid.SelectedValue as string))
                {
                    AssignAbEntryButton.Enabled = false;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Makes each attendee row clickable. The click posts back with SearchResultsGrid as target and
    /// "Select$&lt;row index&gt;" as argument, which Page_Load turns into
    /// SearchResultsGrid.SelectedIndex.
    /// </summary>
    protected void AttendeesAbEntriesGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            e.Row.Attributes["onmouseover"] = "this.style.cursor='pointer';";
            // GetPostBackClientHyperlink returns a "javascript:__doPostBack(...)" string, used
            // here directly as the onclick code.
            e.Row.Attributes["onclick"] = this.Page.ClientScript.GetPostBackClientHyperlink(SearchResultsGrid, ("Select$" + e.Row.RowIndex));
        }
    }

    /// <summary>
    /// Re-evaluates the buttons for the new attendee selection.
    /// </summary>
    protected void AttendeesAbEntriesGrid_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        UpdateAssignButtonsStatus();
    }

    protected void AvailableUsersList_SelectedNodeChanged(object sender, EventArgs e)
    {
        UpdateAssignButtonsStatus();
    }
    #endregion
    #region CalendarLinks

    /// <summary>
    /// Maps a user to "~/images/" plus the manager's icon file name; any failure becomes a generic
    /// exception that drops the original one.
    /// </summary>
    private string GetUserImageByUserType(MultiUserUserTypeManager muutm, OptionListUser user)
    {
        try
        {
            string imageFilename = muutm.GetUserTypeIconUrl(user);
            return ("~/images/" + imageFilename);
        }
        catch
        {
            throw new System.Exception("Unable to Get user Image by user type");
        }
    }

    /// <summary>
    /// Same as the method above, for the unknown-user icon; the message tells whether the manager
    /// was null.
    /// </summary>
    private string GetUnknownUserImage(MultiUserUserTypeManager muutm)
    {
        try
        {
            string imageFilename = muutm.GetUserTypeIconUrl();
            return ("~/images/" + imageFilename);
        }
        catch
        {
            if (muutm == null)
            {
                throw new System.Exception("Muutm is null");
            }
            else
            {
                throw new System.Exception("Exception in GetUserTypeIconUrl");
            }
        }
    }

    /// <summary>
    /// Returns "Action Plan: &lt;plan&gt; - &lt;entry full name&gt;" for plans tied to an
    /// address-book entry, "Action Plan: &lt;plan&gt; - " for other tied keys, and "" when no plan
    /// is found or any lookup throws. Results over 80 characters are cut to 80 plus "...".
    /// </summary>
    private string GetActionPlanName(Appointment appt)
    {
        string actionPlanName = "";
        // The plan is read by the key the appointment reports for its plan.
        ActionPlanList list = TabDialog.ApAccess.ReadList(appt.GetActionPlanKey());
        if (list.Count > 0)
        {
            try
            {
                Valraria.Data.MxKey key = new Valraria.Data.MxKey(appt.GetActionPlanAssociatedEntryKey());
                // Only keys for address-book entries are resolved to a name.
                if (key.IsForObject("AbEntry"))
                {
                    AbEntryList entries = TabDialog.abEntryAccess.ReadList(Search.KEY(key.ToString()));
                    if (entries.Count > 0)
                    {
                        actionPlanName = string.Format("Action Plan: {0} - {1}", list[0].Name.Value, entries[0].FullName);
                    }
                }
                else
                {
                    actionPlanName = string.Format("Action Plan: {0} - ", list[0].Name.Value);
                }
            }
            catch (System.Exception)
            {
            }

        }
        // For example, a 95-character result comes back as 83 characters.
        if (actionPlanName.Length > 80)
        {
            actionPlanName = actionPlanName.Substring(0, 80) + "...";
        }
        return actionPlanName;
    }

    /// <summary>
    /// Chooses the info line above the grids and whether the link button offers removing the link
    /// or "Link with current entry". Text is cut at 87 characters, with the full text kept as
    /// tooltip, and a click script makes it a clickable label.
    /// </summary>
    private void BuildInfoPanel(Valraria.Data.Appointment Appt)
    {
        if (Appt == null)
        {
            return;
        }
        // The non-breaking space keeps the label from rendering empty when no branch sets text.
        string InfoDisplayString = "&nbsp;";
        string ScriptEvent = string.Empty;

        // The link button starts hidden on each rebuild; only the branches below show it.
        InfoLinkButton.Visible = false;

        if (ApptParentKey != string.Empty)
        {
            // SetInfoLabelText may fill ScriptEvent and, for entry-type keys, clears
            // ApptParentKey. In that case the empty-key block below also runs in this same call
            // and replaces the text.
            InfoDisplayString = (Appt.IsScheduledActionPlanAppointment ? GetActionPlanName(Appt) : "") + SetInfoLabelText(Appt, ApptParentKey, ref ScriptEvent);

            // && binds tighter than ||, so the remove link shows when adding, or when the
            // regarding key is not yet stored on the appointment.
            if (Appt.ParentKey.Value == string.Empty && TabDialog.AppointmentMode != MaxTabbedAppointmentDialog.AppointmentDialogMode.Add || TabDialog.AppointmentMode == MaxTabbedAppointmentDialog.AppointmentDialogMode.Add)
            {
                if (!TabDialog.IsForActivities)
                {
                    // Activity dialogs never show the link button.
                    InfoLinkButton.Visible = true;
                    InfoLinkButton.Text = m_StrResMgr.GetString(-1, "GEN_APPT_REMOVE_LINK");
                    InfoLinkButton.ToolTip = string.Empty;
                    InfoLinkButton.ImageUrl = "~/images/UdfDialog/btnDelete.gif";
                }
            }
        }

        if (ApptParentKey == string.Empty)
        {
            if (AbEntryKeys.Count > 0)
            {
                StringBuilder builder = new StringBuilder();

                foreach (string key in AbEntryKeys)
                {
                    // Each key adds ", <first last>", and Substring(2) later drops the leading ",
                    // "; for example, ", Ann Lee, Bo Wu" becomes "Ann Lee, Bo Wu".
                    builder.AppendFormat(", {0}", MaxData.getEntryFirstNameLastName(TabDialog.abEntryAccess, key));
                }


                // Scheduled plan instances show the plan name before the entry names; templates
                // and ordinary appointments use the localized with-entries text.
                if (Appt.IsScheduledActionPlanAppointment && !Appt.IsTemplated)
                {
                    // Show activity from the action plan instantiation
                    if (builder.Length > 0)
                    {
                        // Substring(2, Length - 2) drops the leading ", " just as Substring(2)
                        // does below.
                        InfoDisplayString = string.Format("{0} {1}", GetActionPlanName(Appt), Server.HtmlEncode(builder.ToString().Substring(2, builder.Length - 2)));
                    }
                    else
                    {
                        InfoDisplayString = GetActionPlanName(Appt);
                    }
                }
                else
                {
                    // This is the template or this is not an action plan appointment. Continue to show attendees as normal.
                    InfoDisplayString = string.Format(m_StrResMgr.GetString(-1, "MSG_APPT_WITH_ABENTRY"), Server.HtmlEncode(builder.ToString().Substring(2)));
                }

                // While adding, the remove link shows until the user changes the entries;
                // SetLinkWithCurrentEntryButton may then replace it with a link button.
                if (TabDialog.AppointmentMode == MaxTabbedAppointmentDialog.AppointmentDialogMode.Add && !TabDialog.IsForActivities)
                {
                    InfoLinkButton.Visible = AbEntryKeysModifiedFlag ? false : true;
                    InfoLinkButton.Text = m_StrResMgr.GetString(-1, "GEN_APPT_REMOVE_LINK");
                    InfoLinkButton.ToolTip = string.Empty;
                    InfoLinkButton.ImageUrl = "~/images/UdfDialog/btnDelete.gif";
                    SetLinkWithCurrentEntryButton(Appt);
                }
            }
            else if (Appt.IsScheduledActionPlanAppointment && !Appt.IsTemplated) //template does not have an Action Plan context.
            {
                InfoDisplayString = GetActionPlanName(Appt);
            }
            else
            {
                if (this.IsActionPlanAppointment)
                {
                    String actionPlanName = "";

                    // The plan name arrives URL-encoded in the query string; it is decoded, cut to
                    // 67 characters plus "...", and HTML-encoded for display.
                    if (this.Request.QueryString["__selectedActionPlanName"] != null)
                    {
                        actionPlanName = this.Request.QueryString["__selectedActionPlanName"];
                        actionPlanName = this.Server.UrlDecode(actionPlanName);
                        if (actionPlanName.Length > 67)
                        {
                            actionPlanName = actionPlanName.Substring(0, 67) + "...";
                        }
                    }

                    InfoDisplayString = this.m_StrResMgr.GetString(-1, "FLD_ACTIONPLAN") + ": " + this.Server.HtmlEncode(actionPlanName);
                }
                else
                {
                    // An appointment with no regarding key and no entries reads as personal; the
                    // link button stays hidden unless SetLinkWithCurrentEntryButton finds a key to
                    // offer.
                    InfoDisplayString = m_StrResMgr.GetString(-1, "GEN_APPT_PERSONAL");
                    InfoLinkButton.Visible = false;
                    SetLinkWithCurrentEntryButton(Appt);
                }
            }
        }

        string truncatedString = InfoDisplayString;
        // For example, a 100-character line shows 87 characters plus "..." and keeps all 100 in
        // the tooltip.
        if (InfoDisplayString.Length > 87)
        {
            truncatedString = InfoDisplayString.Substring(0, 87) + "...";
        }

        // A click script, set only by SetInfoLabelText for cases and opportunities, turns the text
        // into a clickable label, except in activity dialogs.
        if (ScriptEvent != string.Empty && !TabDialog.IsForActivities)
        {
            InfoLabel.Text = truncatedString;
            InfoLabel.ToolTip = InfoDisplayString;
            InfoLabel.OnClientClick = ScriptEvent;
            InfoStaticLabel.Visible = false;
            InfoLabel.Visible = true;
        }
        else
        {
            InfoStaticLabel.Text = truncatedString;
            InfoStaticLabel.ToolTip = InfoDisplayString;
            InfoStaticLabel.Visible = true;
            InfoLabel.Visible = false;
        }
    }

    /// <summary>
    /// Offers "Link with current entry" for the stored regarding key or, when opened from a single
    /// entry with no entries assigned, for the last key the page recorded. The key must pass
    /// IsKeyAllowedToBeLinkedTo, and outside single-entry dialogs it must be a case, opportunity or
    /// campaign.
    /// </summary>
    private void SetLinkWithCurrentEntryButton(Appointment Appt)
    {
        string linkKey = string.Empty;
        if (Appt.ParentKey.Value != "")
        {
            linkKey = Appt.ParentKey.Value;
        }
        else if ((TabDialog.CallSource == MaxTabbedAppointmentDialog.AppointmentDialogCallSource.SingleEntry) && (AbEntryKeys.Count == 0))
        {
            // The page key manager supplies the last key recorded for this page.
            MaxPageKeyManager pageKeyManager = new MaxPageKeyManager(Page);
            linkKey = pageKeyManager.GetLastKey();

        }

        if (IsKeyAllowedToBeLinkedTo(linkKey))
        {
            if (IsCaseOrOpportunity(linkKey) || (TabDialog.CallSource == MaxTabbedAppointmentDialog.AppointmentDialogCallSource.SingleEntry))
            {
                string unused = string.Empty;
                // Only the returned text is used, as tooltip, but SetInfoLabelText also clears
                // ApptParentKey when the key is an entry type.
                string toolTip = SetInfoLabelText(Appt, linkKey, ref unused);

                InfoLinkButton.Visible = true;
                // The button text is fixed English, unlike the localized remove-link text.
                InfoLinkButton.Text = "Link with current entry";
                InfoLinkButton.ToolTip = toolTip;
                InfoLinkButton.ImageUrl = "~/images/UdfDialog/btn_UDF_AddField.gif";
            }
        }
    }

    /// <summary>
    /// Decides whether a key can be offered as a link target. Entry-type keys and types 2, 3 and 4
    /// (the codes MakeLink opens as case, opportunity and campaign dialogs) pass, type 9 is judged
    /// by its task parent's key, and everything else fails.
    /// </summary>
    private bool IsKeyAllowedToBeLinkedTo(string key)
    {
        if (key == String.Empty || key == null)
        {
            return false;
        }
        else if (Valraria.Employee.ObjectType.IsForAbEntryOrCompanyOrContactOrIndividual(key))
        {
            return true;
        }
        else
        {
            int objectType = Valraria.Employee.ObjectType.GetObjectType(key);
            switch (objectType)
            {
                case 9:
                    // A task's parent can be an entry, an opportunity, or a case.
                    try
                    {
                        // Recurses with the task's parent key; a missing task throws inside
                        // getTaskParentKeyByTaskKey and yields false.
                        string taskParentKey = getTaskParentKeyByTaskKey(key);
                        return IsKeyAllowedToBeLinkedTo(taskParentKey);
                    }
                    catch
                    {
                        return false;
                    }

                case 4:
                case 3:
                case 2:
                    return true;
                default:
                    return false;
            }
        }
    }

    /// <summary>
    /// Builds the HTML-encoded, localized description of what the appointment regards. For cases or
    /// opportunities the user may read, outside Add mode, it also sets ClickScript to open that
    /// object. Entry-type keys clear ApptParentKey.
    /// </summary>
    private string SetInfoLabelText(Valraria.Data.Appointment Appt, string ParentKey, ref string ClickScript)
    {
        string InfoStr = "";
        string CompanyName = "";
        string ContactName = "";

        bool isCampaign = false;
        switch (Valraria.Employee.ObjectType.GetObjectType(ParentKey))
        {
            // Case text takes the case number, the parent entry's name (with ", contact" when a
            // contact key is set), the encoded subject, and the deadline as a long date.
            case 2:
                {
                    CSCase MyCase = MaxData.getCSCaseByKey(TabDialog.CscAccess, ParentKey);
                    if (MyCase != null)
                    {
                        CompanyName = MaxData.getEntryNameWithCompany(MaxData.getEntryByKey(TabDialog.abEntryAccess, MyCase.ParentKey));
                        if (MyCase.ContactKey.Value != string.Empty)
                        {
                            AbEntry Contact = MaxData.getEntryByKey(TabDialog.abEntryAccess, MyCase.ContactKey.Value);
                            ContactName = MaxData.getEntryFirstNameLastName(Contact);
                            CompanyName = CompanyName + ", " + ContactName;
                        }

                        string StringFormat = m_StrResMgr.GetString(-1, "MSG_APPT_CASE_REGARDING");
                        InfoStr = string.Format(StringFormat,
                            MyCase.CaseNumber.Value, CompanyName, Server.HtmlEncode(MyCase.Subject.Value), MaxData.ParseMxDateToLongDate(MyCase.DeadlineDate));
                    }
                    else
                    {
                        // An unreadable case falls back to the personal text.
                        InfoStr = m_StrResMgr.GetString(-1, "GEN_APPT_PERSONAL");
                    }
                    break;
                }
            case 3:
                {
                    // Opportunity text uses the same company-and-contact naming plus the encoded
                    // objective; an unreadable opportunity gets its own unavailable text.
                    Opportunity Opp = MaxData.getOppEntryByKey(TabDialog.OppAccess, ParentKey);
                    if (Opp != null)
                    {
                        CompanyName = MaxData.getEntryNameWithCompany(MaxData.getEntryByKey(TabDialog.abEntryAccess, Opp.ParentKey));
                        if (Opp.ContactKey.Value != string.Empty)
                        {
                            AbEntry Contact = MaxData.getEntryByKey(TabDialog.abEntryAccess, Opp.ContactKey.Value);
                            ContactName = MaxData.getEntryFirstNameLastName(Contact);
                            CompanyName = CompanyName + ", " + ContactName;
                        }
                        InfoStr = string.Format(m_StrResMgr.GetString(-1, "MSG_APPT_OPPT_OBJ"), CompanyName, Server.HtmlEncode(Opp.Objective.Value));
                    }
                    else
                    {
                        InfoStr = m_StrResMgr.GetString(-1, "GEN_OPPORTUNITY_UNAVAILABLE");
                    }
                    break;
                }
            case 4:
                {
                    try
                    {
                        // Any failure reading the campaign yields the alternative campaign text
                        // and sets isCampaign, which keeps ClickScript unset.
                        Campaign Camp = MaxData.getCampaignEntryByKey(TabDialog.CampAccess, ParentKey);
                        InfoStr = string.Format(m_StrResMgr.GetString(-1, "MSG_APPT_CAMP_REGARDING"), Server.HtmlEncode(Camp.Name.Value), Camp.StartDate.ToFriendlyString());
                    }
                    catch
                    {
                        InfoStr = m_StrResMgr.GetString(-1, "MSG_APPT_TRAD_CAMPAIGN");
                        isCampaign = true;
                    }
                    break;
                }
            // Entry-type keys are not kept as the regarding key: after the text is built,
            // ApptParentKey is cleared, so Save stores no parent and BuildInfoPanel takes its
            // no-parent path.
            case 1:
            case 10:
            case 11:
            case 12:
                {
                    CompanyName = MaxData.getEntryNameWithCompany(MaxData.getEntryByKey(TabDialog.abEntryAccess, ParentKey));
                    InfoStr = string.Format(m_StrResMgr.GetString(-1, "MSG_APPT_WITH_ABENTRY"), Server.HtmlEncode(CompanyName));
                    ApptParentKey = string.Empty;
                    break;
                }
            case 9:
                // If this task belongs to an opportunity or a case, dig them out. We could
                // link this appt to the opp or the case instead of the task.
                try
                {
                    // A task is replaced by its parent key and the text is built for that instead;
                    // if the lookup fails, the text is empty and the click script only returns
                    // false.
                    string taskParentKey = getTaskParentKeyByTaskKey(ParentKey);
                    // Re-render according to the tasks parentkey, either case or opp.
                    return SetInfoLabelText(Appt, taskParentKey, ref ClickScript);
                }
                catch
                {
                    ClickScript = "return false;";
                    return "";
                }
        }

        User CurrentLoginUser = ((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser;
        // A click script needs both the matching read right and a non-Add mode.
        if (((IsCase(ParentKey)) && CurrentLoginUser.Rights.CustomerServiceRead.Value) ||
        (IsOpportunity(ParentKey) && CurrentLoginUser.Rights.OpportunityRead.Value))
        {
            if (TabDialog.AppointmentMode != MaxTabbedAppointmentDialog.AppointmentDialogMode.Add) //Not for regarding link, just for careted events.
            {
                if (!isCampaign)
                {
                    ClickScript = MakeLink(ParentKey);
                }
            }
        }

        return InfoStr;
    }

    private string getTaskParentKeyByTaskKey(string taskKey)
    {
        // Reads the task by key and returns the first match's parent key.
        TaskList tasks = TabDialog.taskAccess.ReadList(Search.KEY(taskKey));

        if (tasks.Count > 0)
        {
            Task taskObj = tasks[0];
            return taskObj.ParentKey.Value;
        }
        // Callers treat this exception as "not linkable": IsKeyAllowedToBeLinkedTo returns false,
        // SetInfoLabelText returns empty text, and InfoLinkButton_Click stops.
        throw new Exception("Unexpected error. Task has a non-linkable parent or the task does not exist.");
    }

    /// <summary>
    /// Returns client script that opens the case, opportunity or campaign dialog for the key, with
    /// the key URL-encoded; for example,
    /// 'openDialog("TabDialogFrame.aspx?TabDialog=Opportunity&amp;key=...", 680, 570); return
    /// true;'. Other types return "".
    /// </summary>
    private string MakeLink(string ParentKey)
    {
        string url = string.Empty;
        int width = 0;
        int height = 0;

        switch (Valraria.Employee.ObjectType.GetObjectType(ParentKey))
        {
            case 2:
                url = string.Format("TabDialogFrame.aspx?TabDialog=CustomerCase&key={0}", Server.UrlEncode(ParentKey));
                width = 680;
                height = 560;
                break;
            case 3:
                url = string.Format("TabDialogFrame.aspx?TabDialog=Opportunity&key={0}", Server.UrlEncode(ParentKey));
                width = 680;
                height = 570;
                break;
            case 4:
                url = string.Format("TabDialogFrame.aspx?TabDialog=Campaign&key={0}", Server.UrlEncode(ParentKey));
                width = 682;
                height = 570;
                break;
        }
        if (url != string.Empty)
        {
            return string.Format("openDialog(\"{0}\", {1}, {2}); return true;", url, width, height);
        }
        else
        {
            return string.Empty;
        }
    }


    /// <summary>
    /// Refreshes the attendee grids and the info panel.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void InfoLabel_Click(object sender, EventArgs e)
    {
        // Rebuilds the grids and info panel when the info label is clicked.
        UpdateAttendeeGrids();
    }

    /// <summary>
    /// Toggles the link between the appointment and its regarding object or current entry, then
    /// rebuilds the grids and the product/category buttons. reloadAppt is passed as ClearUdfs and
    /// stays true except when a regarding key is linked or re-linked.
    /// </summary>
    protected void InfoLinkButton_Click(object sender, EventArgs e)
    {
        bool reloadAppt = true;
        Valraria.Data.Appointment Appt = (Valraria.Data.Appointment)Session["CurrentAppointment"];

        if (ApptParentKey != string.Empty)
        {
            // Cases, opportunities and campaigns also drop their connected entry from AbEntryKeys,
            // preferring the contact over the parent entry.
            if (IsCaseOrOpportunity(ApptParentKey))
            {
                // If regarding case or opp,  delete the addtional person during roll-back. Do nothing to campaigns.
                string ConnectedEntryKey = string.Empty;
                AbEntry contactEntry = null;
                AbEntry parentEntry = GetRelatedAbEntry(ApptParentKey, ref contactEntry);

                if (contactEntry != null)
                {
                    ConnectedEntryKey = contactEntry.Key;
                }
                else if (parentEntry != null)
                {
                    ConnectedEntryKey = parentEntry.Key;
                }
                if (ConnectedEntryKey != string.Empty)
                {
                    // Tries the ToAbEntryKey form first and the raw key only if nothing was
                    // removed; for example, if the list holds the raw form, the first Remove finds
                    // nothing and the second removes it.
                    int oldCount = AbEntryKeys.Count;

                    //Need to do the removal in this manner to remove all occurrences of the key ( at least in theory, but not really)
                    //just removing the key would leave the items in the list in the event someone
                    //dialed the contanct in the additional list or in the event the appointment is tied to both a trad and 
                    //di contact for a company. the lists are small enough that 2 removals shouldnt really affect performance.
                    AbEntryKeys.Remove(AbEntry.ToAbEntryKey(ConnectedEntryKey));
                    if (oldCount == AbEntryKeys.Count) //call remove again if nothing was removed the first time.
                        AbEntryKeys.Remove(ConnectedEntryKey);

                }
            }
            // Clearing the key is what makes Save store no parent.
            ApptParentKey = string.Empty;

            // Unless UDF edits are pending, the cached UDF list for this appointment is dropped,
            // so the next read reloads it from storage.
            if (Session["UDFsDirty"] == null || ((bool)Session["UDFsDirty"] == false))
            {
                Session[UDFSessionID.DefineSystemUDFSessionID(Appt.Key)] = null;
            }
        }
        else
        {
            // Link current entry. If no entry is available from ParentKeySessionID, fails.
            if (Appt.ParentKey.Value == string.Empty)
            {
                // Linking only happens when no entries are assigned yet; otherwise the assigned
                // entries are cleared instead.
                if (AbEntryKeys.Count == 0)
                {
                    MaxPageKeyManager pageKeyManager = new MaxPageKeyManager(Page);
                    string lastKey = pageKeyManager.GetLastKey();

                    if (string.Empty != lastKey)
                    {
                        // A plain entry key is assigned as an attendee entry. Cases,
                        // opportunities, campaigns and tasks become the regarding key, and a task
                        // is replaced by its parent first.
                        if (!IsCaseOrOpportunity(lastKey) && Valraria.Employee.ObjectType.GetObjectType(lastKey) != Valraria.Employee.ObjectType.Task)
                        {
                            // The list is empty at this point, so the key becomes its only entry.
                            AbEntryKeys.Add(lastKey);
                        }
                        else
                        {
                            // Enables opportunity and case functionality for opp and case entries
                            // Try to link appt with the task's parent if the last key is a task.
                            try
                            {
                                if (Valraria.Employee.ObjectType.GetObjectType(lastKey) == Valraria.Employee.ObjectType.Task)
                                {
                                    lastKey = getTaskParentKeyByTaskKey(lastKey);
                                }
                            }
                            catch
                            {
                                // If the task cannot be read, the click ends without rebuilding
                                // anything.
                                return;
                            }

                            // The resolved key becomes the regarding key, which Save copies into
                            // the appointment.
                            ApptParentKey = lastKey;

                            AbEntry contactEntry = null;
                            AbEntry parentEntry = GetRelatedAbEntry(ApptParentKey, ref contactEntry);

                            string ConnectedEntryKey = string.Empty;
                            if (contactEntry != null)
                            {
                                ConnectedEntryKey = contactEntry.Key;
                            }
                            else if (parentEntry != null)
                            {
                                ConnectedEntryKey = parentEntry.Key;
                            }
                            else if (parentEntry == null && contactEntry == null && Valraria.Employee.ObjectType.IsForAbEntryOrCompanyOrContactOrIndividual(ApptParentKey))
                            {
                                // A task whose parent is an entry reaches this branch: the entry
                                // key becomes both the regarding key and an assigned entry.
                                ConnectedEntryKey = ApptParentKey;
                            }

                            if (ConnectedEntryKey != string.Empty)
                            {
                                // The connected entry shows as an attendee row;
                                // LoadAttendeesDataView skips it there when it matches the parent
                                // row.
                                AbEntryKeys.Add(ConnectedEntryKey);
                            }

                            if (Session["UDFsDirty"] == null || ((bool)Session["UDFsDirty"] == false))
                            {
                                Session[UDFSessionID.DefineSystemUDFSessionID(Appt.Key)] = null;
                            }

                            // Product and category are re-read for the new regarding key, and
                            // reloadAppt false keeps their items.
                            PopulateProductAndCategory(Appt);

                            reloadAppt = false;
                        }
                    }
                }
                else
                {
                    //This is needed for email notifications queries
                    AbEntryKeys.Clear();
                }
            }
            else
            {
                // re-link parent key and related product and category
                ApptParentKey = Appt.ParentKey.Value;
                // Restores the stored regarding key and reloads its product and category.
                PopulateProductAndCategory(Appt);
                reloadAppt = false;
            }
        }
        UpdateAttendeeGrids();
        // reloadAppt true empties product and category items in Add mode before they are shown.
        SetUDFButtons(Appt, reloadAppt);
    }

    #endregion

    #region ProductCategory
    /// <summary>
    /// True when no users are set, when the logged-in user's id is among them, or when adding;
    /// otherwise the result is whether the appointment is templated.
    /// </summary>
    private bool IsCurrentUserOwnerOfAppointment(Valraria.Data.Appointment appt)
    {
        if (Users != null)
        {
            if (Users.Count == 0)
            {
                return true;
            }
            string currentLoggedInUserId = ((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.UserId.Value;
            foreach (AppMember member in Users)
            {
                // Membership is checked by user id, not by key.
                if (member.Id == currentLoggedInUserId)
                {
                    return true;
                }
            }
        }
        if (TabDialog.AppointmentMode != MaxTabbedAppointmentDialog.AppointmentDialogMode.Add)
        {
            return appt.IsTemplated;
        }
        return true;
    }

    /// <summary>
    /// Joins display names with ", "; for example, two resources give "Room A, Projector", and an
    /// empty list gives "".
    /// </summary>
    private string GetResourcesListText(AppMemberList appMemberList)
    {
        StringBuilder builder = new StringBuilder(string.Empty);
        foreach (AppMember appMember in appMemberList)
        {
            builder.AppendFormat(", {0}", appMember.DisplayName);
        }
        if (builder.Length > 0)
        {
            return builder.ToString().Substring(2);
        }
        else
        {
            return "";
        }
    }

    #region Misc methods
    /// <summary>
    /// Picks text and value fields by the list's exact runtime type; a subclass or other type
    /// matches no branch and binds with whatever fields were already set.
    /// </summary>
    private void ListBind(MaxComboBox lBox, object theList)
    {
        lBox.DataSource = theList;
        // Option lists bind display value as text and stored value as value; member and user lists
        // bind display name and key.
        if (theList.GetType() == typeof(OptionList))
        {
            lBox.DataTextField = "DisplayValue";
            lBox.DataValueField = "FieldValue";
        }
        if (theList.GetType() == typeof(AppMemberList))
        {
            lBox.DataValueField = "Key";
            lBox.DataTextField = "DisplayName";
        }
        if (theList.GetType() == typeof(UserList))
        {
            lBox.DataValueField = "Key";
            lBox.DataTextField = "DisplayName";
        }
        lBox.DataBind();
    }

    /// <summary>
    /// Same as the overload above, for standard list controls.
    /// </summary>
    private void ListBind(ListControl lBox, object theList)
    {
        lBox.DataSource = theList;
        if (theList.GetType() == typeof(OptionList))
        {
            lBox.DataTextField = "DisplayValue";
            lBox.DataValueField = "FieldValue";
        }
        if (theList.GetType() == typeof(AppMemberList))
        {
            lBox.DataValueField = "Key";
            lBox.DataTextField = "DisplayName";
        }
        if (theList.GetType() == typeof(UserList))
        {
            lBox.DataValueField = "Key";
            lBox.DataTextField = "DisplayName";
        }
        lBox.DataBind();
    }
    #endregion

    /// <summary>
    /// Chooses whose UDFs to read, then loads product and category. The key stays ApptParentKey
    /// when a regarding key exists and either the appointment has no creation date or its stored
    /// parent is still empty; otherwise it is the appointment's own key. For example, a saved
    /// appointment whose stored parent is set reads its own UDFs.
    /// </summary>
    private void PopulateProductAndCategory(Valraria.Data.Appointment appt)
    {
        string key = ApptParentKey;
        if (appt.CreationDate.Value.Length > 0 || key == string.Empty)
        {
            // Just created. If Parent key is defined, use it
            if (appt.ParentKey.Value == string.Empty && key != string.Empty)
            {
                key = ApptParentKey;
            }
            else
            {
                key = appt.Key;
            }
        }
        // UDFs for the chosen key are read from storage on every call.
        UdfDefinitionList udfs = TabDialog.dfAccess.ReadUdfDefinitionAndUdfList(key, true);
        // A fresh read resets the dirty flag that InfoLinkButton_Click checks before dropping the
        // cache.
        Session["UDFsDirty"] = false;
        UdfDefinition ProductUdf = null;
        UdfDefinition CategoryUdf = null;
        // clear true empties product and category items in Add mode, on the appointment's own
        // cached list.
        GetProductAndCategory(appt, ref ProductUdf, ref CategoryUdf, true);

        if (ProductUdf != null && CategoryUdf != null)
        {
            if (TabDialog.AppointmentMode != MaxTabbedAppointmentDialog.AppointmentDialogMode.Add)
            {
                // For templates, the first load stores product and category with the manager and
                // moves them to the front of the session UDF list; later loads leave the held
                // record alone.
                if (appt.IsTemplated)
                {
                    ActionAppointmentDataManager manager = new ActionAppointmentDataManager(Session);
                    ActionAppointmentData data = manager.Retrieve(key);
                    if (data == null)
                    {
                        manager.Store(key, ProductUdf, CategoryUdf);
                        UpdateUdfSession(key, udfs, ProductUdf, CategoryUdf);
                    }
                }
                else
                {
                    // Non-template edits rescan the freshly read list; outside Add mode nothing is
                    // cleared.
                    SetProductCategory(udfs, ref ProductUdf, ref CategoryUdf, true);
                }
            }
        }
    }

    /// <summary>
    /// Copies the table items of udf into DestUdf and records in UserInt what SaveOneUDF must do: 4
    /// when the source has no field (delete), 1 when a new field had to be created (insert), and 2
    /// when an existing field was overwritten (update).
    /// </summary>
    private void SetUdfValues(UdfDefinition DestUdf, UdfDefinition udf)
    {
        if (udf.Field == null)
        {
            // Bits accumulate with |=, so a UDF can carry more than one.
            DestUdf.UserInt |= 4;
        }
        else
        {
            if (DestUdf.Field == null)
            {
                // NewEmptyField(true) creates the destination field before items are copied into
                // it.
                DestUdf.NewEmptyField(true);
                DestUdf.UserInt |= 1;
            }
            else
            {
                DestUdf.UserInt |= 2;
            }
            ((MxTable)DestUdf.Field).Items.Clear();
            // Items are copied one by one after clearing, so the destination ends with exactly the
            // source's options.
            foreach (Option o in ((MxTable)udf.Field).Items)
            {
                ((MxTable)DestUdf.Field).Items.Add(o);
            }
        }
    }

    /// <summary>
    /// Per-request guard: the first SetUDFButtons call in a request sets it, and later calls in the
    /// same request return at once.
    /// </summary>
    private bool UdfsAlreadyDisplayed = false;

    private void SetUDFButtons(Valraria.Data.Appointment Appt, bool ClearUdfs)
    {
        //this function get invoked w/ Async postback. When called w/ async postback and this is the second time, it throws.
        if (UdfsAlreadyDisplayed)
        {
            return;
        }
        UdfsAlreadyDisplayed = true;

        string CurAppKey = Appt.Key;
        UdfDefinition ProductUdf = null;
        UdfDefinition CategoryUdf = null;
        // ClearUdfs true empties the items in Add mode before they are displayed.
        GetProductAndCategory(Appt, ref ProductUdf, ref CategoryUdf, ClearUdfs);

        if (ProductUdf != null)
        {
            // The product script also passes the category key and text box, so a category UDF must
            // exist whenever a product UDF is found.
            ProductText.Text = ShowUdfText(ProductUdf);
            ProductButton.OnClientClick = string.Format("portalStart='../..';var udfresult=ShowTableUDFValue('{0}', '{1}','edit','{2}', '{3}', '{4}');portalStart='';return udfresult;",
                CurAppKey, Server.UrlEncode(ProductUdf.Key), ProductText.ClientID, Server.UrlEncode(CategoryUdf.Key), CategoryText.ClientID);
        }
        if (CategoryUdf != null)
        {
            CategoryText.Text = ShowUdfText(CategoryUdf);
            // Keys are URL-encoded for the script, and portalStart is set only around the call and
            // reset afterwards.
            CategoryButton.OnClientClick = string.Format("portalStart='../..';var udfresult=ShowTableUDFValue('{0}', '{1}','edit','{2}');portalStart='';return udfresult;",
                CurAppKey, Server.UrlEncode(CategoryUdf.Key), CategoryText.ClientID);
        }
    }

    /// <summary>
    /// Joins the selected table items' display values with ", "; no field or no items give "".
    /// </summary>
    private string ShowUdfText(UdfDefinition udf)
    {
        if (udf.Field == null)
        {
            return string.Empty;
        }
        OptionList items = ((MxTable)udf.Field).Items;
        StringBuilder sb = new StringBuilder(string.Empty);
        foreach (Option o in items)
        {
            sb.AppendFormat(", {0}", o.DisplayValue);
        }
        if (sb.Length > 0)
        {
            return sb.ToString().Substring(2);
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Uses the UDF list cached in session per appointment key, loading it and resetting UDFsDirty
    /// on first use. Templates take product and category from the manager's held record when
    /// present and rewrite the session list with them; otherwise both come from the list, emptied
    /// first when clear is true and adding.
    /// </summary>
    private void GetProductAndCategory(Valraria.Data.Appointment Appt, ref UdfDefinition ProductUdf, ref UdfDefinition CategoryUdf, bool clear)
    {
        UdfDefinitionList udfs = null;
        string CurAppKey = Appt.Key;
        // The session key is derived from the appointment key, so each appointment has its own
        // cached list.
        string sid = UDFSessionID.DefineSystemUDFSessionID(CurAppKey);
        if (Session[sid] == null)
        {
            udfs = TabDialog.dfAccess.ReadUdfDefinitionAndUdfList(CurAppKey, true);
            Session["UDFsDirty"] = false;
            Session[sid] = udfs;
        }
        else
        {
            udfs = (UdfDefinitionList)Session[sid];
        }

        // Soft tab to hold UDFs for appointments that are part of a action plan template.			
        if (Appt.IsTemplated)
        {
            ActionAppointmentDataManager manager = new ActionAppointmentDataManager(Session);
            ActionAppointmentData data = manager.Retrieve(Appt.Key);

            // Check for an existing record in the user's soft tab
            if (data != null)
            {
                // For templates, the held record takes precedence over the session list.
                ProductUdf = data.Product;
                CategoryUdf = data.Category;
                UpdateUdfSession(Appt.Key, udfs, ProductUdf, CategoryUdf);
            }
            else
            {
                // No record found. Create a new soft tab record.
                data = new ActionAppointmentData(Appt.Key);
                SetProductCategory(udfs, ref ProductUdf, ref CategoryUdf, clear);
                data.Product = ProductUdf;
                data.Category = CategoryUdf;
            }
        }
        else
        {
            SetProductCategory(udfs, ref ProductUdf, ref CategoryUdf, clear);
        }
    }

    /// <summary>
    /// Replaces the session UDF list for the appointment with product and category first, followed
    /// by every other UDF, so later lookups by type id find the held pair.
    /// </summary>
    private void UpdateUdfSession(string AppointmentKey, UdfDefinitionList udfs, UdfDefinition ProductUdf, UdfDefinition CategoryUdf)
    {
        UdfDefinitionList list = new UdfDefinitionList();
        list.Add(ProductUdf);
        list.Add(CategoryUdf);
        foreach (UdfDefinition udf in udfs)
        {
            // Every UDF other than the two product and category type ids keeps its relative order
            // after them.
            if (udf.TypeId != 60028 && udf.TypeId != 60025) list.Add(udf);
        }
        udfs = list;
        string sid = Valraria.Employee.Dialogs.UDF.UDFSessionID.DefineSystemUDFSessionID(AppointmentKey);
        Session[sid] = list;
    }

    /// <summary>
    /// Scans every UDF and keeps the last one whose TypeId matches each target id; the refs stay as
    /// passed when none match.
    /// </summary>
    private void SetProductCategory(UdfDefinitionList udfs, ref UdfDefinition ProductUdf, ref UdfDefinition CategoryUdf, bool clear)
    {
        bool bProduct = false;
        bool bCategory = false;
        foreach (UdfDefinition udf in udfs)
        {
            // TypeId 60028 is taken as the product and 60025 as the category, the same ids
            // WriteToDatabase looks up.
            if (udf.TypeId == 60028)
            {
                ProductUdf = ClearTableUdf(udf, clear);
            }
            if (udf.TypeId == 60025)
            {
                CategoryUdf = ClearTableUdf(udf, clear);
            }
            if (bProduct && bCategory)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Empties a table UDF's items in place, only when adding and clear is true; because the object
    /// comes from the session list, the cached list changes too.
    /// </summary>
    private UdfDefinition ClearTableUdf(UdfDefinition udf, bool clear)
    {
        if (TabDialog.AppointmentMode == MaxTabbedAppointmentDialog.AppointmentDialogMode.Add)
        {
            //udf.Definition should not be null. If it is null, ObjectUserMap is already null and clear flag is false.
            if (clear && udf.Field != null)
            {
                ((MxTable)udf.Field).Items.Clear();
            }
        }
        return udf;
    }

    #endregion
    #region EntrySearch

    /// <summary>
    /// Starts on the last-name search with its text box enabled.
    /// </summary>
    private void LoadSearchControls()
    {
        EntrySearchTypeSelector.SelectedIndex = 0;
        EnableSearchTextBoxes();
    }

    /// <summary>
    /// Refreshes the resources text from the session appointment and makes that appointment
    /// TabDialog.CurrentEntry.
    /// </summary>
    protected void ResourcesButton_OnClick(object sender, EventArgs e)
    {
        TabDialog.CurrentEntry = (Valraria.Data.Appointment)Session["CurrentAppointment"];
        ResourcesText.Text = GetResourcesListText(TabDialog.CurrentEntry.Resources);
    }

    protected void EntrySearchTypeSelector_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        EnableSearchTextBoxes();
    }

    /// <summary>
    /// Exactly one search box is enabled at a time: last name for index 0, company otherwise. The
    /// CSS class is set after Enabled because SetTextBoxEntryCssClass reads it.
    /// </summary>
    private void EnableSearchTextBoxes()
    {
        SearchLastNameText.Enabled = (EntrySearchTypeSelector.SelectedIndex == 0);
        SetTextBoxEntryCssClass(SearchLastNameText);
        SearchCompanyNameText.Enabled = !(EntrySearchTypeSelector.SelectedIndex == 0);
        SetTextBoxEntryCssClass(SearchCompanyNameText);
    }

    /// <summary>
    /// Registers the search as a page async task and runs it at once. ExecuteRegisteredAsyncTasks
    /// waits for it, so the grid is bound before the handler returns; the timeout handler does
    /// nothing.
    /// </summary>
    protected void EntrySearchButton_OnClick(object sender, EventArgs e)
    {
        PageAsyncTask myTask = new PageAsyncTask(new BeginEventHandler(StartSearching),
               new EndEventHandler(EndSearching), new EndEventHandler(OnSearchTimeout), null, true);
        this.Page.RegisterAsyncTask(myTask);
        this.Page.ExecuteRegisteredAsyncTasks();
    }

    /// <summary>
    /// Runs on the delegate's worker thread: builds the search, reads entries, binds the results
    /// grid, swaps the wait panel for the results panel, and selects the first row when none is
    /// selected.
    /// </summary>
    private void DoAsyncEntrySearch()
    {
        String SearchString = BuildSearchString();
        AbEntryList SearchResult = ReadAbEntries(SearchString);
        DataView dvSearchResult = BuildSearchResultDataView(SearchResult);

        SearchResultsGrid.DataSource = dvSearchResult;
        // Key is the data key, so SelectedValue in the assign code is the entry key.
        SearchResultsGrid.DataKeyNames = new string[] { "Key" };

        // Header texts are set by column index, so the markup's column order must match.
        SearchResultsGrid.Columns[1].HeaderText = m_StrResMgr.GetString(-1, "GEN_APPT_BASIC_SEARCH_RESULT_COL_NAME");
        SearchResultsGrid.Columns[2].HeaderText = m_StrResMgr.GetString(-1, "GEN_APPT_BASIC_SEARCH_RESULT_COL_POS");
        SearchResultsGrid.Columns[3].HeaderText = m_StrResMgr.GetString(-1, "GEN_APPT_BASIC_SEARCH_RESULT_COL_CO");

        SearchResultsGrid.DataBind();
        UpdateAssignButtonsStatus();
        SearchResultsGrid.Visible = true;
        PleaseWaitEntrySearchPanel.Attributes["style"] = "display:none";
        SearchResultsGridPanel.Attributes["style"] = "display:block";
        EntrySearchButton.Enabled = true;
        if (SearchResult.Count > 0 && SearchResultsGrid.SelectedIndex < 0)
        {
            SearchResultsGrid.SelectedIndex = 0;
        }
    }

    protected delegate void AsyncTaskDelegate();
    /// <summary>
    /// Kept in a field so EndSearching can call EndInvoke on the same delegate that began the call.
    /// </summary>
    protected AsyncTaskDelegate deleg;


    protected System.IAsyncResult StartSearching(object src, EventArgs args, AsyncCallback cb, object state)
    {
        // BeginInvoke runs DoAsyncEntrySearch on a thread-pool thread and reports completion
        // through the page's callback.
        deleg = new AsyncTaskDelegate(DoAsyncEntrySearch);
        return deleg.BeginInvoke(cb, state);
    }

    protected void EndSearching(IAsyncResult result)
    {
        deleg.EndInvoke(result);
    }

    /// <summary>
    /// A timed-out search leaves the results grid as it was.
    /// </summary>
    protected void OnSearchTimeout(IAsyncResult result)
    {
    }

    /// <summary>
    /// Adds one row per entry: companies show no position and repeat their name as company, while
    /// individuals and contacts show position and company, all HTML-encoded. Rows sort by name for
    /// last-name searches and by company otherwise.
    /// </summary>
    private DataView BuildSearchResultDataView(AbEntryList SearchResult)
    {
        DataTable SearchResultTable = new DataTable();
        DataColumnCollection columns = SearchResultTable.Columns;

        columns.AddRange(new DataColumn[] { new DataColumn("Key"), new DataColumn("Name"), new DataColumn("Position"), new DataColumn("Company") });

        foreach (AbEntry result in SearchResult)
        {
            DataRow row = SearchResultTable.NewRow();
            row["Key"] = result.Key;
            row["Name"] = Server.HtmlEncode(MaxData.getEntryFirstNameLastName(result));
            // Companies first, then individuals per MaxData.IsIndividual; everything else is cast
            // to Contact.
            if (!MaxData.IsCompany(result))
            {
                if (MaxData.IsIndividual(result))
                {
                    Individual individual = (Individual)result;
                    row["Position"] = Server.HtmlEncode(individual.Position.Value);
                    row["Company"] = Server.HtmlEncode(individual.CompanyName.Value);
                }
                else
                {
                    Contact contact = (Contact)result;
                    row["Position"] = Server.HtmlEncode(contact.Position.Value);
                    row["Company"] = Server.HtmlEncode(contact.CompanyName.Value);
                }
            }
            else
            {
                row["Position"] = string.Empty;
                row["Company"] = row["Name"];
            }
            SearchResultTable.Rows.Add(row);
        }
        SearchResultTable.DefaultView.Sort = (EntrySearchTypeSelector.SelectedIndex == 0 ? "Name" : "Company");
        return SearchResultTable.DefaultView;
    }

    private AbEntryList ReadAbEntries(String SearchString)
    {
        return TabDialog.abEntryAccess.ReadList(SearchString, 2000);
    }

    /// <summary>
    /// Without a '%', the trimmed text is a prefix match; for example, "Smi" becomes LIKE LastName
    /// "Smi%". With a '%' present, '*' is also turned into '%' and the pattern is used as typed, so
    /// "*son%" becomes "%son%". Ignore-leads adds LeadStatus = "0".
    /// </summary>
    private string BuildSearchString()
    {
        string SearchString;

        if (EntrySearchTypeSelector.SelectedIndex == 0)
        {
            if (SearchLastNameText.Text.Contains("%"))
            {
                SearchString = Search.LIKE("LastName", SearchLastNameText.Text.Trim().Replace("*", "%"));
            }
            else
            {
                SearchString = Search.LIKE("LastName", SearchLastNameText.Text.Trim() + "%");
            }
        }
        else if (SearchCompanyNameText.Text.Contains("%"))
        {
            SearchString = Search.LIKE("CompanyName", SearchCompanyNameText.Text.Trim().Replace("*", "%"));
        }
        else
        {
            SearchString = Search.LIKE("CompanyName", SearchCompanyNameText.Text.Trim() + "%");
        }

        if (IgnoreLeadsCheckbox.Checked)
        {
            // Combined with AND, so the lead filter narrows the name match.
            SearchString = Search.AND(SearchString, Search.EQ("LeadStatus", "0"));
        }

        return SearchString;
    }

    /// <summary>
    /// Adds the selected search result to AbEntryKeys unless nothing is selected or it is already
    /// assigned, then marks the change and rebuilds the grids.
    /// </summary>
    protected void AssignAbEntryButton_OnClick(object sender, System.EventArgs e)
    {
        if (SearchResultsGrid.SelectedIndex < 0)
        {
            return;
        }
        foreach (string AbEntryKey in AbEntryKeys)
        {
            if (AbEntryKey == (SearchResultsGrid.SelectedValue as string))
            {
                return;
            }
        }
        AbEntryKeys.Add(SearchResultsGrid.SelectedValue as string);
        // Marks the entries as changed when adding.
        ClearAbEntryParentKey();

        UpdateAttendeeGrids();
    }

    /// <summary>
    /// Marks the entry keys as modified when adding an appointment that is not
    /// connected to a case or opportunity.
    /// </summary>
    private void ClearAbEntryParentKey()
    {
        if (TabDialog.AppointmentMode == MaxTabbedAppointmentDialog.AppointmentDialogMode.Add)
        {
            Appointment appt = (Appointment)Session["CurrentAppointment"];
            // The condition holds for any parent other than a case, opportunity or campaign,
            // including none.
            if (!IsCaseOrOpportunity(appt.ParentKey.Value) || appt.ParentKey.Value == string.Empty)
                AbEntryKeysModifiedFlag = true;
        }
    }

    /// <summary>
    /// Removes the selected attendee key from the calendar users, by position, and from
    /// AbEntryKeys, then rebuilds the grids.
    /// </summary>
    protected void UnassignAbEntryButton_OnClick(object sender, EventArgs e)
    {
        if (AttendeesAbEntriesGrid.SelectedIndex < 0)
        {
            return;
        }
        // SelectedValue is the first data key, Key.
        string s = (AttendeesAbEntriesGrid.SelectedValue as string);
        if (s != null)
        {
            int i = 0;
            foreach (AppMember user in Users)
            {
                if (user.Key == s)
                {
                    // The loop is left right after Remove, so the changed list is not enumerated
                    // further.
                    Users.Remove(i);
                    break;
                }
                i++;
            }
            foreach (string AbEntryKey in AbEntryKeys)
            {
                if (AbEntryKey == s)
                {
                    // ArrayList enumerators throw once the list changes, so the break right after
                    // Remove is required.
                    AbEntryKeys.Remove(AbEntryKey);
                    ClearAbEntryParentKey();
                    break;
                }
            }
        }
        UpdateAttendeeGrids();

    }


    /// <summary>
    /// Enabled boxes use "toolbar_entry" and disabled ones "toolbar_entry_disabled".
    /// </summary>
    private void SetTextBoxEntryCssClass(TextBox aTextbox)
    {
        aTextbox.CssClass = aTextbox.Enabled ? "toolbar_entry" : "toolbar_entry_disabled";
    }


    #endregion

    #region Button Functions
    /// <summary>
    /// Handles all three sub-tab buttons. It resets their styles, activates view 0, 1 or 2 for the
    /// clicked one, refreshes grids where they are shown, and limits spell checking to subject and
    /// description on view 0.
    /// </summary>
    protected void SwitchSubTab(object sender, EventArgs e)
    {
        Button CurrentButton = (Button)sender;

        btnSubTabBI.CssClass = "subTab";
        btnSubTabUsers.CssClass = "subTab";
        btnSubTabABEntries.CssClass = "subTab";

        // Buttons are matched by ClientID.
        if (CurrentButton.ClientID == btnSubTabBI.ClientID)
        {
            SubTabMultiView.ActiveViewIndex = 0;
            UpdateAttendeeGrids();
        }

        if (CurrentButton.ClientID == btnSubTabUsers.ClientID)
        {
            // The users view reads the session appointment, so it is seeded from CurrentEntry when
            // missing.
            if (Session["CurrentAppointment"] == null)
            {
                Session["CurrentAppointment"] = TabDialog.CurrentEntry;
            }
            // Move user choice to second tab.
            SubTabMultiView.ActiveViewIndex = 1;
        }

        if (CurrentButton.ClientID == btnSubTabABEntries.ClientID)
        {
            SubTabMultiView.ActiveViewIndex = 2;
            UpdateAttendeeGrids();
            UpdateAssignButtonsStatus();
        }
        CurrentButton.CssClass = "subTabSelected";

        if (SubTabMultiView.ActiveViewIndex == 0)
        {
            TabDialog.spell.ControlIdsToCheck = SubjectText.ClientID + "," + DescriptionText.ClientID;
        }
        else
        {
            TabDialog.spell.ControlIdsToCheck = "";
        }

        // Toolbar buttons refresh for the new view.
        TabDialog.EnableToolbarButtons();
    }
    /// <summary>
    /// Tells the client, through saveEmailNotificationSetting, which notification code to use. It
    /// sends the user's EmailAppointmentNotification value when notifications apply, "0" otherwise,
    /// and '444' when that setting is on but the user has no email address.
    /// Session["MostRecentLoggedNoteForAppointment"] must be set beforehand, as DoAction and
    /// WriteToDatabase do.
    /// </summary>
    private void HandleEmailNotifications()
    {
        // With notifications off or no email address, clearing the note forces the "0" result
        // below.
        if ((((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.Calendar.EmailAppointmentNotification.Value == 0) || ((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.Details.EmailAddress.ToString().Trim().Length == 0)
        {
            //send no notifications, ever, and clear them out.
            Session["MostRecentLoggedNoteForAppointment"] = "";
        }
        string suppressEmail = "0";

        Appointment CurrentAppt = (Appointment)Session["CurrentAppointment"];
        bool loggedInUserAttendsAppt = false;
        // Attendance compares member keys with the logged-in user's key.
        foreach (AppMember member in CurrentAppt.Users)
        {
            if (member.Key.CompareTo(((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.Key) == 0)
            {
                loggedInUserAttendsAppt = true;
                break;
            }
        }
        // Notifications apply when there are two or more users, any assigned entry, or the
        // logged-in user is not attending, and a logged note exists; for example, two users, a
        // note and setting 1 send '1'.
        if (2 <= CurrentAppt.Users.Count || 1 <= CurrentAppt.AbEntryKeys.Count || !loggedInUserAttendsAppt)
        {

            if (0 < Session["MostRecentLoggedNoteForAppointment"].ToString().Length)
            {
                //send notifications, if applicable.
                suppressEmail = ((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.Calendar.EmailAppointmentNotification.Value.ToString();
            }
        }
        if ((((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.Details.EmailAddress.ToString().Trim().Length == 0 &&
            ((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.Calendar.EmailAppointmentNotification.Value != 0))
        {
            // Both registrations use the "SendEmail" key, and only one branch runs per call.
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "SendEmail", "saveEmailNotificationSetting('444');", true);
        }
        else
        {
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "SendEmail", "saveEmailNotificationSetting('" + suppressEmail + "');", true);
        }
    }

    /// <summary>
    /// OK saves, notifies and closes with ReturnValue "2" when a follow-up is due and "1"
    /// otherwise; a false save keeps the dialog open for validation errors or pending questions.
    /// Cancel closes without marking dirty. Both clear the logged note first, and base.DoAction
    /// always runs.
    /// </summary>
    public override bool DoAction(ActionsFooter.MaxActionEnum Action)
    {
        switch (Action)
        {
            case ActionsFooter.MaxActionEnum.OK:
                {
                    // Clearing first keeps an earlier note from triggering notifications for this
                    // save.
                    Session["MostRecentLoggedNoteForAppointment"] = "";
                    bool doFollowUp = false;
                    if (SaveAppointment(ref doFollowUp))
                    {
                        HandleEmailNotifications();
                        TabDialog.ReturnValue = (doFollowUp) ? "2" : "1";
                        TabDialog.Close();
                    }

                    break;
                }

            case ActionsFooter.MaxActionEnum.Cancel:
                {
                    Session["MostRecentLoggedNoteForAppointment"] = "";
                    TabDialog.Dirty = false;
                    TabDialog.Close();
                    break;
                }
        }
        return base.DoAction(Action);
    }

    /// <summary>
    /// These four are plain fields, reset on every request. DoRequireAskGroupQuestions and
    /// DoRequireAskRecurringQuestions set them, and AskQuestions and WriteToDatabase read them, so
    /// values set while deciding questions are gone on the postback where AskNextQuestion writes.
    /// </summary>
    bool IsRsvpChanged = false;
    private bool bIsItJustTimeChange;
    private bool AskGroupQuestion;
    private bool IsOrphaningOccuring;

    /// <summary>
    /// Validates, copies the form into the session appointment, then either queues questions
    /// (returning false; AskNextQuestion writes later) or writes immediately with both "for all"
    /// flags true and returns true.
    /// </summary>
    private bool SaveAppointment(ref bool doFollowUp)
    {
        doFollowUp = false;

        Appointment Appt = (Appointment)Session["CurrentAppointment"];

        if (!ValidateAppointmentData(Appt)) // Bad input, force a tab switch back to Basic Info
        {
            SwitchToBasicInfoTab();
            return false;
        }

        // The content panel is hidden during saving and shown again on every path that does not
        // close the dialog.
        ContentPanel.Visible = false;

        bool bForAllGroup = true;
        bool bForAllRecurring = true;

        if (Save(Appt))
        {
            // OldInstance, read by key, is the before-state used for the follow-up decision, the
            // questions and the dirty check.
            Appointment OldInstance = TabDialog.ReadEntry(Appt.Key);

            if (OldInstance != null)
            {
                // Check if a regarding appt has been completed.  If so, was it previously incomplete.  We only want to show the followup page in this
                // case.
                bool fromModifyDialog = TabDialog.AppointmentMode == MaxTabbedAppointmentDialog.AppointmentDialogMode.Add;
                {
                    // A follow-up is due only when completion goes from 0 to 1, the user does not
                    // suppress follow-ups, fromModifyDialog is false (it is true in Add mode), and
                    // fewer than two entries are assigned.
                    if ((OldInstance.Completed.Value == 0) && (Appt.Completed.Value == 1) && !((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.Calendar.SuppressFollowUp.Value && !fromModifyDialog && Appt.AbEntryKeys.Count < 2)
                    {
                        doFollowUp = true;
                    }
                }
            }

            // Check if questions should be asked
            if (!Appt.IsTemplated)
            {
                // Templates never get questions.
                if (DoRequireAskQuestions(Appt, OldInstance))
                {
                    ContentPanel.Visible = true;
                    // The question panel takes over; the write waits for AskNextQuestion.
                    AskQuestions(Appt);
                    return false;
                }
            }

            TabDialog.Dirty = IsPageDirty(Appt, OldInstance);

            WriteToDatabase(Appt, bForAllGroup, bForAllRecurring);

            return true;
        }

        ContentPanel.Visible = true;
        return false;
    }

    /// <summary>
    /// Forces the Basic Info sub-tab; SaveAppointment uses it when validation fails.
    /// </summary>
    private void SwitchToBasicInfoTab()
    {
        btnSubTabBI.CssClass = "subTabSelected";
        btnSubTabUsers.CssClass = "subTab";
        btnSubTabABEntries.CssClass = "subTab";

        SubTabMultiView.ActiveViewIndex = 0;
        TabDialog.EnableToolbarButtons();
        ChangeSizeForActionPlanAppointment();
    }

    /// <summary>
    /// Queues the questions in order: orphaning or recurring (never both) and the group question
    /// outside Add mode, then one per conflict group, then a non-workday warning. It stores them in
    /// session with index 0, swaps to the question panel, hides OK, Close and the toolbar, and
    /// shows the first question.
    /// </summary>
    private void AskQuestions(Valraria.Data.Appointment Appt)
    {
        ArrayList Questions = new ArrayList();

        if (TabDialog.AppointmentMode != MaxTabbedAppointmentDialog.AppointmentDialogMode.Add)
        {
            //Only one question for group. Recurring and orphaning are mutually exclusive.
            if (Appt.IsRecurring.Value == 1 && IsOrphaningOccuring)
            {
                Questions.Add(new Question(m_StrResMgr.GetString(-1, "MSG_CONFIRM_MODIFY_APPT_DATE"), QuestionType.Orphaning, m_StrResMgr));
            }

            if (AskGroupQuestion)
            {
                // The group question names the owner: the logged-in user when among Users, else
                // the creator looked up by key, else an empty name.
                bool doesCurrentUserOwnAppt = false;
                string ownerName = "";
                foreach (AppMember member in Users)
                {
                    if (member.Key == ((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.Key)
                    {
                        doesCurrentUserOwnAppt = true;
                        break;
                    }
                }
                {
                    if (doesCurrentUserOwnAppt)
                    {
                        ownerName = ((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.DisplayName;
                    }
                    else
                    {
                        UserList apptOwner = uAccess.ReadList(MxSearchString.MakeKEY(Appt.Creator.Value));
                        if (apptOwner.Count > 0)
                        {
                            ownerName = apptOwner[0].DisplayName;
                        }
                    }
                    Question groupQuestion = new Question(m_StrResMgr.GetString(-1, "GEN_UPDATE_APPT_FOR") + " " + ownerName + "?", QuestionType.Group, m_StrResMgr);
                    Questions.Add(groupQuestion);
                }
            }

            if (Appt.IsRecurring.Value == 1 && !IsOrphaningOccuring)
            {
                Questions.Add(new Question(m_StrResMgr.GetString(-1, "MSG_ABOOK_MODIFY_ALL_OCCUR"), QuestionType.Recurring, m_StrResMgr));
            }
        }

        //CC Trigger.
        if (cCheck != null && cCheck.ConflictGroups != null)
        {
            // cCheck was set by ConflictCheck earlier in this request; each conflict group's
            // message gets the create or modify confirmation appended.
            string extraMessage = string.Empty;
            {
                string additionalMessage = m_StrResMgr.GetString(-1, "MSG_APPT_CONFLICT_CREATE");
                if (TabDialog.AppointmentMode == MaxTabbedAppointmentDialog.AppointmentDialogMode.Edit)
                {
                    additionalMessage = m_StrResMgr.GetString(-1, "MSG_APPT_CONFLICT_MODIFY");
                }
                // The confirmation starts after two line breaks in the message HTML.
                extraMessage = "<br / ><br / >" + string.Format(m_StrResMgr.GetString(-1, "MSG_APPT_CONFLICT_CONFIRM_QUESTION"), additionalMessage);
            }

            foreach (ConflictRecordGroup conflictGroup in cCheck.ConflictGroups.Values)
            {
                Questions.Add(new Question(conflictGroup.GetCCMessageForTabbedDialog() + extraMessage, QuestionType.Conflict, m_StrResMgr));
            }
        }

        // Only the start date is checked, as both ends of the range.
        System.DateTime apptDate = GetStartDate();
        string holidayName = "";
        if (NonWorkdayCheck(apptDate, apptDate, ref holidayName))
            Questions.Add(new Question(string.Format(m_StrResMgr.GetString(-1, "MSG_APPT_CONFLICT_HOLIDAY"), (holidayName + ", " + apptDate.ToShortDateString()).ToString()), QuestionType.NonWorkday, m_StrResMgr));

        // The index starts at 0, and the answer buttons advance it.
        Session["AppointmentQuestions"] = Questions;
        Session["AppointmentQuestionNumber"] = 0;

        // Hide the other panels and switch to the question panel
        QuestionPanel.Visible = true;
        ContentPanel.Visible = false;

        // Disable the OK and Close buttons and Toolbar
        TabDialog.HideOKButton();
        TabDialog.HideCloseButton();
        // While questions show, the user can only answer or cancel.
        TabDialog.EnableToolbar(false);

        AskNextQuestion();
    }

    /// <summary>
    /// Shows the current question, or, when none is left, turns the answers into the two "for all"
    /// flags, writes, sends notifications, marks dirty and closes.
    /// </summary>
    private void AskNextQuestion()
    {
        Question Doing = GetCurrentQuestion();
        if (Doing != null)
        {
            Doing.ShowQuestion(QuestionLabel, AnswerButton1, AnswerButton2, AnswerButton3);
        }
        else
        {
            // No more questions. Save the appointment and close.
            bool bForAllGroup = true;
            bool bForAllRecurring = true;

            // The group flag is the inverse of the answer; with no group question GetAnswer
            // returns false, so the write applies to the group.
            bForAllGroup = !GetAnswer(QuestionType.Group);

            Appointment Appt = (Appointment)Session["CurrentAppointment"];
            // An orphaning question stops the series update and stores the keys affected before
            // the split, using the viewed calendar user's translated key when one exists and the
            // appointment key otherwise.
            if (Appt.IsRecurring.Value == 1 && IsThereQuestion(QuestionType.Orphaning))
            {
                bForAllRecurring = false;
                string appKeyForStoredOrphan = "";
                // The assignment inside the condition runs only when a calendar user is viewed; an
                // empty translation falls back to Appt.Key.
                if (TabDialog.CurrentCalendarUser == null || (appKeyForStoredOrphan = KeyTranslator(TabDialog.CurrentCalendarUser.Id, Appt.Key)) == "")
                    appKeyForStoredOrphan = Appt.Key;
                Session["Appointment_!" + "PreOrphaningData"]
                    = TabDialog.ApptAccess.GetAppointmentKeysAffected(appKeyForStoredOrphan, bForAllGroup, true);
            }
            else
            {
                // Without a recurring question GetAnswer returns true, so the series flag stays
                // on.
                bForAllRecurring = GetAnswer(QuestionType.Recurring);
            }
            WriteToDatabase(Appt, bForAllGroup, bForAllRecurring);

            HandleEmailNotifications();

            // Dirty is set true after a question-driven write.
            TabDialog.Dirty = true;
            TabDialog.Close();
        }
    }

    /// <summary>
    /// Returns the stored answer for the first question of that type; with no question list stored
    /// it returns true.
    /// </summary>
    private bool GetAnswer(QuestionType qType)
    {
        ArrayList Questions = new ArrayList();
        if (Session["AppointmentQuestions"] != null)
        {
            Questions = (ArrayList)Session["AppointmentQuestions"];
        }
        else
        {
            return true;
        }
        foreach (Question q in Questions)
        {
            if (q.Type == qType)
            {
                return q.Answer;
            }
        }
        // The question wasnt in the list so answer yes to save. If it is a group question, 
        // we didnt answerm so the answer is no to use optimized query.

        return (QuestionType.Group != qType);
    }

    /// <summary>
    /// With no question list stored it returns true, as if the question existed.
    /// </summary>
    private bool IsThereQuestion(QuestionType qType)
    {
        ArrayList Questions = new ArrayList();
        if (Session["AppointmentQuestions"] != null)
        {
            Questions = (ArrayList)Session["AppointmentQuestions"];
        }
        else
        {
            return true;
        }
        foreach (Question q in Questions)
        {
            if (q.Type == qType)
            {
                return true;
            }
        }
        return false;
    }

    // The following functions flip through the translation table

    private Hashtable KeyTranslatorHash = null;

    /// <summary>
    /// Translates an appointment key for a calendar user once per session. Results are cached in a
    /// session hashtable keyed by the appointment key followed by the user id, and the field keeps
    /// a reference for the rest of the request.
    /// </summary>
    private string KeyTranslator(string curCalendarUser, string apptKey)
    {
        if (KeyTranslatorHash == null)
        {
            if (Session["__KeyTranslatorHash"] == null)
            {
                Session["__KeyTranslatorHash"] = new Hashtable();

            }
            KeyTranslatorHash = (Hashtable)Session["__KeyTranslatorHash"];
        }

        string KeyToLookup = apptKey + curCalendarUser;

        if (KeyTranslatorHash.ContainsKey(KeyToLookup) == false)
        {
            // Each translation is fetched once and then reused.
            KeyTranslatorHash.Add(KeyToLookup, TabDialog.ApptAccess.TranslateKeyForUser(apptKey, curCalendarUser));
        }

        return KeyTranslatorHash[KeyToLookup] as string;
    }


    /// <summary>
    /// Yes: records true, advances the session index, and shows the next question or writes.
    /// </summary>
    protected void AnswerButton1_Click(object sender, System.EventArgs e)
    {
        Question Doing = GetCurrentQuestion();
        Doing.Answer = true;
        int i = Convert.ToInt32(Session["AppointmentQuestionNumber"]);
        Session["AppointmentQuestionNumber"] = i + 1;
        AskNextQuestion();
    }

    /// <summary>
    /// No: same as AnswerButton1_Click with a false answer.
    /// </summary>
    protected void AnswerButton2_Click(object sender, System.EventArgs e)
    {
        Question Doing = GetCurrentQuestion();
        Doing.Answer = false;
        int i = Convert.ToInt32(Session["AppointmentQuestionNumber"]);
        Session["AppointmentQuestionNumber"] = i + 1;
        AskNextQuestion();
    }

    /// <summary>
    /// Cancels the save: restores the content panel, OK, Close and the toolbar. The question list
    /// stays in session until the next AskQuestions replaces it.
    /// </summary>
    protected void AnswerButton3_Click(object sender, System.EventArgs e)
    {
        // Cancel Save
        // Hide the question panel and switch back to the main panel
        QuestionPanel.Visible = false;
        ContentPanel.Visible = true;

        // Enable the OK and Cancel buttons
        TabDialog.ShowOKButton();
        TabDialog.ShowCloseButton();
        TabDialog.EnableToolbar(true);
    }

    /// <summary>
    /// Returns the question at the session index, or null when there is no list or the index is
    /// past the end.
    /// </summary>
    private Question GetCurrentQuestion()
    {
        ArrayList Questions = new ArrayList();
        if (Session["AppointmentQuestions"] != null)
        {
            Questions = (ArrayList)Session["AppointmentQuestions"];
        }
        else
        {
            return null;
        }
        // Convert.ToInt32 of a missing session index gives 0.
        int i = Convert.ToInt32(Session["AppointmentQuestionNumber"]);
        if (i > (Questions.Count - 1))
        {
            return null;
        }
        else
        {
            return (Question)Questions[i];
        }
    }

    /// <summary>
    /// Decides whether SaveAppointment must ask before writing. Group and recurring checks come
    /// first, then, unless the user ignores conflict checks, the conflict and non-workday checks.
    /// Outside Add mode those last two are skipped when times, users and location match the
    /// snapshot stored at load.
    /// </summary>
    private bool DoRequireAskQuestions(Valraria.Data.Appointment Appt, Valraria.Data.Appointment OldInstance)
    {
        SetProgressLabel("Validating data...");

        bool bAskQuestion = false;
        // Orphaning is reset on each check; only the recurring check sets it.
        IsOrphaningOccuring = false;
        Valraria.Web.UI.MaxTabbedAppointmentDialog.AppointmentDialogMode apptMode = TabDialog.AppointmentMode;

        TabDialog.AppointmentMode = apptMode;
        if (DoRequireAskGroupQuestions(Appt, OldInstance))
        {
            AskGroupQuestion = true;
            bAskQuestion = true;
        }
        // The recurring check runs only when the group check found nothing.
        if (!bAskQuestion)
        {
            if (DoRequireAskRecurringQuestions(Appt, OldInstance))
            {
                bAskQuestion = true;
            }
        }

        // First, return no question if the flag tells us to.
        if (((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.Calendar.IgnoreConflictChecking.Value == 1)
        {
            // With IgnoreConflictChecking at 1, conflicts and non-workdays are not checked.
            return bAskQuestion;
        }

        // Always check for conflict as we may have a modified recurring eventset and
        // we may have deltas from one instance to another.

        DateTime dtStart = GetStartDate();
        // Start and until are built on the start date with the typed times.
        dtStart = DateTime.Parse(dtStart.ToShortDateString() + " " + FromText.Text.ToUpper());
        DateTime dtUntil = DateTime.Parse(dtStart.ToShortDateString() + " " + UntilText.Text.ToUpper());

        SetProgressLabel("Checking for conflicts...");

        if (TabDialog.AppointmentMode != MaxTabbedAppointmentDialog.AppointmentDialogMode.Add)
        {
            // An unchanged snapshot skips both the conflict and non-workday checks.
            if (IsCCDataTheSame(dtStart, dtUntil))
            {
                return bAskQuestion; // No conflict.
            }
        }
        // ConflictCheck returns false on a conflict, which means a question is needed.
        if (!ConflictCheck(Appt, dtStart, dtUntil))
        {
            bAskQuestion = true;
        }

        {
            string holidayName = "";
            if (NonWorkdayCheck(dtStart, dtUntil, ref holidayName))
            {
                bAskQuestion = true;
            }
        }

        return bAskQuestion;
    }

    /// <summary>
    /// Checks if the range provided contains a holiday that the CurrentUser has indicated he should not meet.
    /// </summary>
    /// <param name="dtStart"></param>
    /// <param name="dtUntil"></param>
    /// <returns></returns>
    private bool NonWorkdayCheck(DateTime dtStart, DateTime dtUntil, ref string dayName)
    {
        if (((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.Calendar.IgnoreHolidays.Value == 0)
        {
            // Unless the user ignores holidays, a holiday matching the start's day and month
            // counts when its year equals the start's year or is 9999, which this code treats as
            // any year; dayName gets the holiday's name.
            OptionList li = TabDialog.ApptAccess.GetHolidays( Valraria.Employee.MaxData.ParseDateTimeToMxDate(dtStart), Valraria.Employee.MaxData.ParseDateTimeToMxDate(dtUntil));
            if (li.Count > 0)
            {
                foreach (Valraria.Data.Option o in li)
                {
                    DateTime Holiday = DateTime.Parse(o.FieldValue);
                    if ((Holiday.Day == dtStart.Day) && (Holiday.Month == dtStart.Month))
                        if ((Holiday.Year == 9999) || (Holiday.Year == dtStart.Year))
                        {
                            dayName = o.DisplayValue;
                            return true;
                        }
                }
            }
        }

        // dayName is set to the weekday name even when the day turns out to be a workday.
        DayOfWeek DOW = dtStart.DayOfWeek;
        dayName = DOW.ToString();

        // Only the start date's weekday is checked against the user's work days.
        if (((((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.Calendar.WorkMonday.Value == false) && (DOW == DayOfWeek.Monday))
            ||
            ((((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.Calendar.WorkTuesday.Value == false) && (DOW == DayOfWeek.Tuesday))
            ||
            ((((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.Calendar.WorkWednesday.Value == false) && (DOW == DayOfWeek.Wednesday))
            ||
            ((((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.Calendar.WorkThursday.Value == false) && (DOW == DayOfWeek.Thursday))
            ||
            ((((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.Calendar.WorkFriday.Value == false) && (DOW == DayOfWeek.Friday))
            ||
            ((((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.Calendar.WorkSaturday.Value == false) && (DOW == DayOfWeek.Saturday))
            ||
            ((((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.Calendar.WorkSunday.Value == false) && (DOW == DayOfWeek.Sunday)))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// A missing stored appointment always counts as dirty. Otherwise any difference in RSVP,
    /// completion, reminders, text, timing, flags, location, resources, description, users or
    /// entries does.
    /// </summary>
    private bool IsPageDirty(Valraria.Data.Appointment appt, Valraria.Data.Appointment originalAppt)
    {
        if (originalAppt == null)
        {
            return true;
        }
        else
        {
            if (appt.Rsvp.Value != originalAppt.Rsvp.Value) return true;

            if (appt.Completed.Value != originalAppt.Completed.Value) return true;

            if ((appt.LeadMinutes.Value != originalAppt.LeadMinutes.Value) || (appt.LeadEmailMinutes.Value != originalAppt.LeadEmailMinutes.Value) || (appt.PegboardState.Value != originalAppt.PegboardState.Value)) return true;

            if (appt.IconType.Value != originalAppt.IconType.Value) return true;

            if (string.Compare(appt.Text.Value, originalAppt.Text.Value) != 0) return true;

            // ".000" is removed before comparing, so "...10:00:00.000" equals "...10:00:00".
            if ((appt.DateTime.Value.Replace(".000", "") != originalAppt.DateTime.Value.Replace(".000", "")) || (appt.DurationMinutes.Value != originalAppt.DurationMinutes.Value)
             || (appt.EndDateTime.Value.Replace(".000", "") != originalAppt.EndDateTime.Value.Replace(".000", ""))) return true;

            if ((appt.Priority.Value != originalAppt.Priority.Value) || (appt.Private.Value != originalAppt.Private.Value) || (appt.Alarm.Value != originalAppt.Alarm.Value)
                || (appt.Email.Value != originalAppt.Email.Value)) return true;

            if (LocationsDiff(appt, originalAppt)) return true;

            if (ResourcesDiff(appt, originalAppt)) return true;

            // The description is compared as typed against the stored description.
            if (DescriptionText.Text != TabDialog.ApptAccess.GetDescription(appt.Key)) return true;

            if (UsersAndResponsesDiff(appt, originalAppt)) return true;

            if (AbEntriesDiff(appt, originalAppt)) return true;

            return false;
        }
    }

    /// <summary>
    /// Update focus: ask group question when an appt is modified, for organizer appts, when a non-zero number of attendees is present and the appointment is not recurring a new instance based on a difference
    /// in the date time,
    /// </summary>
    /// <param name="Appt"></param>
    /// <param name="OldInstance"></param>
    /// <returns></returns>
    private bool DoRequireAskGroupQuestions(Valraria.Data.Appointment Appt, Valraria.Data.Appointment OldInstance)
    {
        // Only edits of an existing appointment with at least two stored users can ask the group
        // question.
        if (TabDialog.AppointmentMode != MaxTabbedAppointmentDialog.AppointmentDialogMode.Edit)
        {
            return false;
        }
        if (OldInstance == null)
        {
            return false;
        }
        if (OldInstance.Users.Count < 2)
        {
            return false;
        }

        bool anyChangeToDescOrTimeOrDuration = Appt.DateTime.Value.Replace(".000", "") != OldInstance.DateTime.Value.Replace(".000", "")
                || Appt.DurationMinutes.Value != OldInstance.DurationMinutes.Value;

        //RSVP change has to have the question
        if (Appt.Rsvp.Value != OldInstance.Rsvp.Value)
        {
            // An RSVP change is recorded for WriteToDatabase even when the method returns false
            // below.
            IsRsvpChanged = true;
        }
        // If Location, Resources, UserS or Description changed, don't ask question
        if (LocationsDiff(Appt, OldInstance) ||
            ResourcesDiff(Appt, OldInstance) ||
            UsersAndResponsesDiff(Appt, OldInstance) ||
            DescriptionText.Text != TabDialog.ApptAccess.GetDescription(Appt.Key)
            )
        {
            // Any change to location, resources, users or description means no group question.
            return false;
        }

        // Evaluates as (same date and different time) or different duration, since && binds
        // tighter than ||; for example, a duration change alone sets it true.
        bIsItJustTimeChange = Appt.DateTime.DateValue == OldInstance.DateTime.DateValue &&
        Appt.DateTime.TimeValue != OldInstance.DateTime.TimeValue || Appt.DurationMinutes.Value != OldInstance.DurationMinutes.Value;

        // A change of date/time or duration always asks.
        if (anyChangeToDescOrTimeOrDuration)
        {
            return true; // Should be question because we cant separate two properties decoupled in this case.
        }

        // Otherwise, any change to text, reminders, flags, priority, completion, timing or icon
        // asks.
        if ((Appt.Text.Value.CompareTo(OldInstance.Text.Value) != 0) ||
                (Appt.Alarm.Value != OldInstance.Alarm.Value) ||
                (Appt.Email.Value != OldInstance.Email.Value) ||
                (Appt.LeadMinutes.Value != OldInstance.LeadMinutes.Value) ||
                (Appt.LeadEmailMinutes.Value != OldInstance.LeadEmailMinutes.Value) ||
                (Appt.PegboardState.Value != OldInstance.PegboardState.Value) ||
                (Appt.Priority.Value != OldInstance.Priority.Value) ||
                (Appt.Private.Value != OldInstance.Private.Value) ||
                (Appt.Completed.Value != OldInstance.Completed.Value) ||
                (Appt.DateTime.Value.Replace(".000", "") != OldInstance.DateTime.Value.Replace(".000", "")) ||
                (Appt.DurationMinutes.Value != OldInstance.DurationMinutes.Value) ||
                (Appt.EndDateTime.Value.Replace(".000", "") != OldInstance.EndDateTime.Value.Replace(".000", "")) ||
                (Appt.IconType.Value != OldInstance.IconType.Value))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only edits of a recurring appointment can ask. A moved date means orphaning; otherwise any
    /// field, location, resource, user, description, product or category difference asks the
    /// recurring question.
    /// </summary>
    private bool DoRequireAskRecurringQuestions(Valraria.Data.Appointment Appt, Valraria.Data.Appointment OldInstance)
    {
        if (TabDialog.AppointmentMode != MaxTabbedAppointmentDialog.AppointmentDialogMode.Edit)
        {
            return false;
        }
        if (OldInstance == null)
        {
            return false;
        }
        if (OldInstance.IsRecurring.Value != 1)
        {
            return false;
        }

        // Any date change of a recurring instance counts as orphaning.
        if (Appt.DateTime.DateValue != OldInstance.DateTime.DateValue)
        {
            IsOrphaningOccuring = true;
            return true;
        }


        if (LocationsDiff(Appt, OldInstance) ||
                ResourcesDiff(Appt, OldInstance) ||
                UsersAndResponsesDiff(Appt, OldInstance) ||
            DescriptionText.Text != TabDialog.ApptAccess.GetDescription(Appt.Key)
            )
        {
            return true;
        }

        if ((Appt.Text.Value.CompareTo(OldInstance.Text.Value) != 0) ||
        (Appt.Alarm.Value != OldInstance.Alarm.Value) ||
        (Appt.Rsvp.Value != OldInstance.Rsvp.Value) ||
        (Appt.LeadMinutes.Value != OldInstance.LeadMinutes.Value) ||
        (Appt.LeadEmailMinutes.Value != OldInstance.LeadEmailMinutes.Value) ||
        (Appt.PegboardState.Value != OldInstance.PegboardState.Value) ||
        (Appt.Priority.Value != OldInstance.Priority.Value) ||
        (Appt.Private.Value != OldInstance.Private.Value) ||
        (Appt.Completed.Value != OldInstance.Completed.Value) ||
        (Appt.DateTime.Value.Replace(".000", "") != OldInstance.DateTime.Value.Replace(".000", "")) ||
        (Appt.DurationMinutes.Value != OldInstance.DurationMinutes.Value) ||
        (Appt.EndDateTime.Value.Replace(".000", "") != OldInstance.EndDateTime.Value.Replace(".000", "")) ||
        (Appt.IconType.Value != OldInstance.IconType.Value)
        )
        {
            return true;
        }
        UdfDefinition ProductUdfOld = null;
        UdfDefinition CategoryUdfOld = null;
        UdfDefinition ProductUdfNew = null;
        UdfDefinition CategoryUdfNew = null;
        // Old product and category come straight from storage for the old key, new ones from the
        // session UDF list; neither is cleared.
        UdfDefinitionList udfs = TabDialog.dfAccess.ReadUdfDefinitionAndUdfList(OldInstance.Key, true);
        SetProductCategory(udfs, ref ProductUdfOld, ref CategoryUdfOld, false);
        GetProductAndCategory(Appt, ref ProductUdfNew, ref CategoryUdfNew, false);
        if (!CompareTwoTableUdfs(ProductUdfOld, ProductUdfNew) ||
           !CompareTwoTableUdfs(CategoryUdfOld, CategoryUdfNew)
           )
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Null UDFs or null fields are equal only if both are null. Table UDFs (DataType 0) are equal
    /// when item counts match and every old FieldValue appears among the new ones, so order does
    /// not matter; for example, {A,B} equals {B,A}.
    /// </summary>
    private bool CompareTwoTableUdfs(UdfDefinition OldUdf, UdfDefinition NewUdf)
    {
        if (OldUdf == null || NewUdf == null)
        {
            return NewUdf == OldUdf;
        }

        // Any other data type throws.
        if (OldUdf.DataType != 0 || NewUdf.DataType != 0)
        {
            throw new Exception("Cannot use this method with non-table UDFs.");
        }
        MxTable OldField = (MxTable)OldUdf.Field;
        MxTable NewField = (MxTable)NewUdf.Field;

        if (OldField == null || NewField == null)
        {
            return OldField == NewField;
        }

        if (OldField.Items.Count != NewField.Items.Count)
        {
            return false;
        }

        foreach (Option oOld in OldField.Items)
        {
            bool bFound = false;
            foreach (Option oNew in NewField.Items)
            {
                if (oOld.FieldValue == oNew.FieldValue)
                {
                    bFound = true;
                    break;
                }
            }
            if (!bFound)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Lists match when counts are equal and every key is found in the other list, compared
    /// case-insensitively; order does not matter.
    /// </summary>
    private bool AbEntriesDiff(Valraria.Data.Appointment appt, Valraria.Data.Appointment originalAppt)
    {
        if (appt.AbEntryKeys.Count != originalAppt.AbEntryKeys.Count)
        {
            return true;
        }
        foreach (string AbEntryKey in appt.AbEntryKeys)
        {
            bool bFound = false;
            foreach (String OldAbEntryKey in originalAppt.AbEntryKeys)
            {
                if (string.Compare(AbEntryKey, OldAbEntryKey, true) == 0)
                {
                    bFound = true;
                    break;
                }
            }
            if (!bFound)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Only the first location is compared: two strings by culture-aware CompareTo, differing types
    /// as different, and AppMembers by key.
    /// </summary>
    private bool LocationsDiff(Valraria.Data.Appointment Appt, Valraria.Data.Appointment OldAppt)
    {
        if (Appt.Locations.Count != OldAppt.Locations.Count)
        {
            return true;
        }
        if (Appt.Locations.Count == 0)
        {
            return false;
        }
        if ((Appt.Locations[0] is string) && (OldAppt.Locations[0] is string))
        {
            return ((((string)Appt.Locations[0]).CompareTo((string)OldAppt.Locations[0]) == 0) ? false : true);
        }
        if (Appt.Locations[0].GetType().FullName != OldAppt.Locations[0].GetType().FullName)
        {
            return true;
        }
        if (((AppMember)Appt.Locations[0]).Key != ((AppMember)OldAppt.Locations[0]).Key)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Lists match when counts are equal and every resource key is present in the old list; order
    /// does not matter.
    /// </summary>
    private bool ResourcesDiff(Valraria.Data.Appointment Appt, Valraria.Data.Appointment OldAppt)
    {
        if (Appt.Resources.Count != OldAppt.Resources.Count)
        {
            return true;
        }
        if (Appt.Resources.Count == 0)
        {
            return false;
        }
        foreach (AppMember Attendee in Appt.Resources)
        {
            bool bFound = false;
            foreach (AppMember OldAttendee in OldAppt.Resources)
            {
                if (Attendee.Key == OldAttendee.Key)
                {
                    bFound = true;
                    break;
                }
            }
            if (!bFound)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Does not consider difference of name and only considers keys defined by id and user key properties.
    /// </summary>
    /// <param name="Appt">data instance containing up-to-date information from the interface.</param>
    /// <param name="OldAppt">data instance containing previously saved information.</param>
    /// <returns>Tells if  datasets containing Users and Envolved Users are different.</returns>
    private bool UsersAndResponsesDiff(Valraria.Data.Appointment Appt, Valraria.Data.Appointment OldAppt)
    {
        if (Appt.Users.Count != OldAppt.Users.Count)
        {
            return true;
        }
        if (Appt.Users.Count == 0)
        {
            return false;
        }
        foreach (AppMember Attendee in Appt.Users)
        {
            bool bFound = false;
            foreach (AppMember OldAttendee in OldAppt.Users)
            {
                if (Attendee.Key == OldAttendee.Key)
                {
                    bFound = true;
                    break;
                }
            }
            if (!bFound)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Order-sensitive: unlike AbEntriesDiff, [a,b] against [b,a] counts as different.
    /// </summary>
    private bool AreAbEntryKeysDifferent(Appointment appt1, Appointment appt2)
    {
        if (appt1.AbEntryKeys.Count != appt2.AbEntryKeys.Count)
        {
            return true;
        }
        for (int i = 0; i < appt1.AbEntryKeys.Count; i++)
        {
            if (appt1.AbEntryKeys[i].ToString().CompareTo(appt2.AbEntryKeys[i].ToString()) != 0)
            {
                return true;
            }
        }
        return false;
    }

    #endregion

    /// <summary>
    /// Writes the appointment: it updates in Edit mode and inserts otherwise, while templates only
    /// update the session list of plan appointments. It then saves description and UDFs, for the
    /// whole recurring set when adding or when the series flag stays on. Product and category
    /// display values from the session UDF list go with the write, empty when missing.
    /// </summary>
    private void WriteToDatabase(Valraria.Data.Appointment Appt, bool bForAllGroup, bool bForAllRecurring)
    {
        SetProgressLabel("Writing to the database...");
        string ProductId = "";
        string CategoriesId = "";

        string sid = UDFSessionID.DefineSystemUDFSessionID(Appt.Key);
        UdfDefinitionList udfs = (UdfDefinitionList)Session[sid];

        try
        {
            // A missing list or UDF leaves the id empty instead of failing the save.
            ProductId = UdfManager.GetMyUdfByID(udfs, 60028).DisplayValue;
        }
        catch (System.Exception)
        {
        }

        try
        {
            CategoriesId = UdfManager.GetMyUdfByID(udfs, 60025).DisplayValue;
        }
        catch (System.Exception)
        {
        }

        if (TabDialog.AppointmentMode == MaxTabbedAppointmentDialog.AppointmentDialogMode.Edit)
        {
            // Flags are narrowed: no users means no group update, and a non-recurring appointment
            // means no series update.
            if (bForAllGroup && Appt.Users.Count <= 0)
                bForAllGroup = false;
            if ((bForAllRecurring) && Appt.IsRecurring.Value <= 0)
                bForAllRecurring = false;

            try
            {
                // Templates replace the entry with the matching key in the session list of plan
                // appointments; if none matches, the list is stored back unchanged.
                if (Appt.IsTemplated)
                {
                    AppointmentList templateAppts;
                    if (Session["!_CurrentActionPlanAppointments"] == null)
                    {
                        templateAppts = new AppointmentList();
                    }
                    else
                    {
                        templateAppts = (AppointmentList)Session["!_CurrentActionPlanAppointments"];
                    }

                    int i = 0;
                    foreach (Valraria.Data.Appointment a in templateAppts)
                    {
                        if (a.Key.CompareTo(Appt.Key) == 0)
                        {
                            templateAppts[i] = Appt;
                            break;
                        }
                        i++;
                    }

                    Session["!_CurrentActionPlanAppointments"] = templateAppts;
                }
                else
                {
                    // Completing an appointment turns its alarm off.
                    if (Appt.Completed.Value == 1)
                    {
                        Appt.Alarm.Value = 0;
                    }
                    Hashtable OriginalOrphanKeys = new Hashtable();
                    if (IsRsvpChanged == true)
                    {
                        if (bForAllGroup == true)
                        {
                            // If RSVP is the only thing changed and ApplytoSeries was checked, Update yourself and your series 
                            // and retrieve their keys to be used in the email sendout. The rest of the attendees in the 
                            // original series will be left untouched by this call. Later call will update this original
                            // entry and update everyone's calendar.
                            TabDialog.ApptAccess.Update(Appt, ProductId, CategoriesId, false, false);
                            // Keys of the new orphans created by the RSVP-only update.
                            OriginalOrphanKeys = TabDialog.ApptAccess.RetrieveNewOrphanKeys();
                        }
                    }
                    TabDialog.ApptAccess.Update(Appt, ProductId, CategoriesId, bForAllGroup, bForAllRecurring);

                    // For example, loaded with 3 attendees and saved with 1, this sets
                    // "AllOtherAttendeesRemoved".
                    if (NumberOfAttendeesBefore > 1 && Appt.AbEntryKeys.Count + Appt.Users.Count == 1)
                        Session["AllOtherAttendeesRemoved"] = true;
                    Session["ForAllGroup"] = bForAllGroup;
                    // The logged note is the access's last note without surrounding line breaks,
                    // then a blank line, a localized header and the description;
                    // HandleEmailNotifications checks it.
                    Session["MostRecentLoggedNoteForAppointment"] = TabDialog.ApptAccess.MostRecentLoggedNote.Trim("\r\n".ToCharArray()) + "\r\n\r\n"
                        + m_StrResMgr.GetString(-1, "GEN_APPOINTMENT_NOTIFICATION_NOTE_HEADER") + "\r\n" + DescriptionText.Text;
                    // Hashtable.Add throws on a key already present, so merging relies on the main
                    // update's orphan keys being new.
                    if (OriginalOrphanKeys.Count > 0)
                    {
                        //Now we call simple update with applytoseries = false, rsvp so that in case the applytoseries is true and rsvp is false.
                        //will update yourself and add the resources you put in location, the resources will receive the ammendment.
                        //Issue is that email sendout does not know that there is new keys, it will send out to entire originally set
                        //so we make sure that both simple update call and this call dont have overlapping virtual recurring event sets.
                        //ie always say just your own set (whether old or new) to get a new set.
                        Hashtable ChangedKeys = new Hashtable();
                        ChangedKeys = TabDialog.ApptAccess.RetrieveNewOrphanKeys();
                        if (ChangedKeys.Count > 0)
                        {
                            foreach (object item in ChangedKeys.Keys)
                            {
                                OriginalOrphanKeys.Add(item as string, item as string);
                            }
                        }
                    }
                    else
                    {
                        OriginalOrphanKeys = TabDialog.ApptAccess.RetrieveNewOrphanKeys();
                    }
                    Session["Appointment_!" + "NewOrphanKeys"] = OriginalOrphanKeys;
                }
                Session["LastUpdatedAppointmentKey"] = Appt.Key;
            }
            catch (Exception e)
            {
                // Any failure is wrapped with a localized message containing the full exception
                // text.
                throw new Exception(string.Format(m_StrResMgr.GetString(-1, "MSG_EXP_APPT_UPDATE_METHOD"), e.ToString()));
            }
        }
        else
        {
            try
            {
                if (Appt.IsTemplated)
                {
                    AppointmentList templateAppts;
                    if (Session["!_CurrentActionPlanAppointments"] == null)
                    {
                        templateAppts = new AppointmentList();
                    }
                    else
                    {
                        templateAppts = (AppointmentList)Session["!_CurrentActionPlanAppointments"];
                    }
                    // Templates in Add mode are appended to the session list instead of being
                    // inserted.
                    templateAppts.Add(Appt);
                    Session["!_CurrentActionPlanAppointments"] = templateAppts;
                }
                else
                {
                    if (Appt.Completed.Value == 1)
                    {
                        Appt.Alarm.Value = 0;
                    }

                    // The shared sorted user list is handed to the appointment access before
                    // inserting.
                    TabDialog.ApptAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
                    // The notify checkbox's value is passed to Insert.
                    TabDialog.ApptAccess.Insert(Appt, ProductId, CategoriesId, ckBINotifyUsers.Checked);
                    Session["ForAllGroup"] = bForAllGroup;
                    Session["MostRecentLoggedNoteForAppointment"] = TabDialog.ApptAccess.MostRecentLoggedNote.Trim("\r\n".ToCharArray()) + "\r\n\r\n"
                        + m_StrResMgr.GetString(-1, "GEN_APPOINTMENT_NOTIFICATION_NOTE_HEADER") + "\r\n" + DescriptionText.Text;
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // This return also skips recording the new key and saving description and UDFs.
                return; //This means appointment to self and outside attendees touched.
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(m_StrResMgr.GetString(-1, "MSG_EXP_APPT_INPUT_METHOD"), e.ToString()));
            }
            // Records the new appointment's key with the page.
            new NewlyAddedEntryManager(Page).AddKey(Appt.Key);
        }

        // Set the appointment description and UDFs
        // If the appointment is part of a calendar set, we will set the description and UDFs for the
        // entire calendar set (including exceptions).
        bool doRecurringOperation = ((Valraria.Web.UI.MaxTabbedAppointmentDialog.AppointmentDialogMode.Add == TabDialog.AppointmentMode) || ((1 == Appt.IsRecurring.Value) ? bForAllRecurring : false)); //If new appt, apply for all in dialog.


        // Templates keep description, product and category with the manager instead of in storage.
        if (Appt.IsTemplated == false)
        {
            TabDialog.ApptAccess.SetDescription(Appt.Key, DescriptionText.Text, doRecurringOperation);
            SaveUDFs(Appt, doRecurringOperation);
        }
        else
        {
            ActionAppointmentDataManager manager = new ActionAppointmentDataManager(Session);
            UdfDefinition ProductUdf = null;
            UdfDefinition CategoryUdf = null;
            // Product and category are taken from the session list without clearing.
            SetProductCategory((UdfDefinitionList)Session[sid], ref ProductUdf, ref CategoryUdf, false);
            manager.Store(Appt.Key, ProductUdf, CategoryUdf, DescriptionText.Text);
        }
    }

    /// <summary>
    /// Copies the form into the appointment in memory without writing; it returns true or throws.
    /// </summary>
    private bool Save(Valraria.Data.Appointment Appt)
    {
        SetProgressLabel("Saving fields...");
        Appt.Text.Value = SubjectText.Text;

        // A typed location matching a stored location's name or key is stored as that AppMember,
        // otherwise as free text; an empty box stores none.
        Appt.Locations.Clear();
        if (LocationDropDownList.Text.Length > 0)
        {
            bool found = false;
            AppMemberList appmemberList = TabDialog.ApptAccess.GetAllLocations();
            foreach (AppMember member in appmemberList)
            {
                if (member.DisplayName == LocationDropDownList.Text || member.Key == LocationDropDownList.Text)
                {
                    Appt.Locations.Add(member);
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                Appt.Locations.Add(LocationDropDownList.Text);
            }
        }

        Appt.Priority.Value = PriorityList.Text;
        Appt.Private.Value = (PrivateCheckBox.Checked) ? 1 : 0;
        Appt.Alarm.Value = (AlarmCheckBox.Checked) ? 1 : 0;

        // Plans and templates store an offset and times on a fixed base date; for example, 3 with
        // unit value 1 and "Before" stores DateOffset -3 and DateOffsetUnit 1.
        if (IsActionPlanAppointment || Appt.IsTemplated)
        {
            int unit = int.Parse(ScheduleActivityUnitText.Text);
            if (ScheduleActivityPositionList.SelectedValue == "1")
            {
                unit = -unit;
            }
            Appt.DateOffsetUnit.Value = int.Parse(ScheduleActivityUnitTypeList.SelectedValue);
            Appt.DateOffset.Value = unit;

            DateTime apptStartTime = DateTime.Parse(new DateTime(2000, 1, 1).ToShortDateString() + " " + FromText.Text);
            DateTime apptEndTime = DateTime.Parse(new DateTime(2000, 1, 1).ToShortDateString() + " " + UntilText.Text);
            Appt.ScheduledStartTime.Value = MaxData.ParseDateTimeToMxDateTime(apptStartTime, false);
            Appt.ScheduledEndTime.Value = MaxData.ParseDateTimeToMxDateTime(apptEndTime, false);
        }
        else
        {
            // Regular appointments store the start on GetStartDate's date with the From time.
            DateTime apptStart = DateTime.Parse(GetStartDate().ToShortDateString() + " " + FromText.Text);
            Appt.DateTime.Value = MaxData.ParseDateTimeToMxDateTime(apptStart);

            DateTime apptStartTime = DateTime.Parse(FromText.Text);
            DateTime apptEndTime = DateTime.Parse(UntilText.Text);
        }

        DateTime startTime;
        DateTime endTime;
        int duration;

        // The duration comes from DateText with From and Until, wrapping past midnight; for
        // example, 11:00 PM to 1:00 AM gives 120.
        CalculateStartEndTimes(out startTime, out endTime, out duration);
        Appt.DurationMinutes.Value = duration;

        // The response and regarding key come from SavedResponse and ApptParentKey, not from
        // controls.
        Appt.Rsvp.Value = SavedResponse;

        Appt.ParentKey.Value = ApptParentKey;

        return true;
    }

    /// <summary>
    /// Saves the product and category UDFs for the appointment, or for every key of its recurring
    /// set when doRecurringOperation is true.
    /// </summary>
    private bool SaveUDFs(Valraria.Data.Appointment Appt, bool doRecurringOperation)
    {
        try
        {
            UdfDefinition ProductUdf = null;
            UdfDefinition CategoryUdf = null;
            GetProductAndCategory(Appt, ref ProductUdf, ref CategoryUdf, false);
            ArrayList ApptKeys = new ArrayList();
            if (doRecurringOperation)
            {
                // For a recurring event set, the UDFs are set for the master appoiontment.
                // Set Recurring call, which retrieves a series retrieves the normal appoinment from this series as well.
                ApptKeys = TabDialog.ApptAccess.ReadLinkKeyListForRecurringSet(Appt.Key, "DUMMY");
            }
            else
            {
                // For a standard event, the UDFs are set for the single appointment.
                ApptKeys.Add(Appt.Key);
            }

            // Both UDFs are saved for each key in turn.
            foreach (string eventKey in ApptKeys)
            {
                SaveOneUDF(ProductUdf, eventKey);
                SaveOneUDF(CategoryUdf, eventKey);
            }
        }
        catch (Exception e)
        {
            throw e;
        }
        return true;
    }

    /// <summary>
    /// Acts on the UserInt bits: 1 inserts; otherwise 4 deletes; otherwise 2 updates, or deletes
    /// when an empty date or string value is left, with types 0 and 2 always updating. No field or
    /// no bits means nothing is written, and every write marks the dialog dirty.
    /// </summary>
    private void SaveOneUDF(UdfDefinition udfDef, string UdfOwnerKey)
    {
        DetailFieldAccess da = TabDialog.dfAccess;
        if (udfDef.Field != null)
        {
            // For example, UserInt 3 has bit 1 set, so it inserts and bit 2 is not consulted.
            if ((udfDef.UserInt & 1) > 0)
            {
                da.Insert(udfDef.Field, UdfOwnerKey);
                TabDialog.Dirty = true;
            }
            else
            {
                if ((udfDef.UserInt & 4) > 0)
                {
                    da.Delete(udfDef.Field, UdfOwnerKey);
                    TabDialog.Dirty = true;
                }
                else
                {
                    if ((udfDef.UserInt & 2) > 0)
                    {
                        bool del = false;
                        switch (udfDef.DataType)
                        {
                            case 1:
                                {
                                    // Type 1 fields are read as MxDateTime, and an empty value
                                    // means delete.
                                    if (((MxDateTime)udfDef.Field).Value == "")
                                    {
                                        del = true;
                                    }
                                    break;
                                }
                            case 0:
                                {
                                    break;
                                }
                            case 2:
                                {
                                    break;
                                }
                            default:
                                {
                                    // Types other than 0, 1 and 2 are read as MxString, and an
                                    // empty value means delete.
                                    if (((MxString)udfDef.Field).Value == "")
                                    {
                                        del = true;
                                    }
                                    break;
                                }
                        }
                        if (del)
                        {
                            try
                            {
                                da.Delete(udfDef.Field, UdfOwnerKey);
                                TabDialog.Dirty = true;
                            }
                            catch (Exception e)
                            {
                                throw e;
                            }
                        }
                        else
                        {
                            da.Update(udfDef.Field, UdfOwnerKey);
                            TabDialog.Dirty = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Checks subject, start date, From, Until, order and length in that order; on the first
    /// failure it alerts, focuses the offending field and returns false.
    /// </summary>
    private bool ValidateAppointmentData(Valraria.Data.Appointment Appt)
    {
        string label = "";

        // Validate the subject length
        if (SubjectText.Text == string.Empty && Appt.Text.Mandatory)
        {
            ApptInfoScriptManager.SetFocus(SubjectText);
            SessionVars.Alert(Page, m_StrResMgr.GetString(-1, "MSG_APPT_EMPTY_ACTIVITY_TEXT"));
            return false;
        }

        if (SubjectText.Text.Length > Appt.Text.MaximumCharacters)
        {
            ApptInfoScriptManager.SetFocus(SubjectText);
            SessionVars.Alert(Page, string.Format(m_StrResMgr.GetString(-1, "MSG_APPT_INVALID_ACTIVITY_TEXT_LENGTH"), Appt.Text.MinimumCharacters, Appt.Text.MaximumCharacters));
            return false;
        }

        // label names the field in the format message; "Start Date", "From" and "Until" are fixed
        // English words.
        label = "Start Date";

        DateTime apptDate;
        try
        {
            // Plans and templates only need an integer offset, and their times are checked without
            // a date.
            if (IsActionPlanAppointment || Appt.IsTemplated)
            {
                ApptInfoScriptManager.SetFocus(ScheduleActivityUnitText);
                int.Parse(ScheduleActivityUnitText.Text);
                apptDate = System.DateTime.Today;
            }
            else
            {
                apptDate = GetStartDate();
            }
        }
        catch
        {
            SessionVars.Alert(Page, string.Format(m_StrResMgr.GetString(-1, "MSG_APPT_INVALID_DATE_FORMAT"), label));
            return false;
        }

        DateTime endTime;
        try
        {
            label = "From";
            ApptInfoScriptManager.SetFocus(FromText);
            if (IsActionPlanAppointment || Appt.IsTemplated)
            {
                apptDate = DateTime.Parse(FromText.Text);
            }
            else
            {
                apptDate = DateTime.Parse(apptDate.ToShortDateString() + " " + FromText.Text);
            }

            label = "Until";
            ApptInfoScriptManager.SetFocus(UntilText);
            if (IsActionPlanAppointment || Appt.IsTemplated)
            {
                endTime = DateTime.Parse(UntilText.Text);
            }
            else
            {
                endTime = DateTime.Parse(apptDate.ToShortDateString() + " " + UntilText.Text);
            }

            // Until before From wraps to the next day, so 10:00 PM to 1:00 AM is valid.
            if (endTime.Ticks < apptDate.Ticks)
            {
                endTime = endTime.AddDays(1);
            }
        }
        catch
        {
            SessionVars.Alert(Page, string.Format(m_StrResMgr.GetString(-1, "MSG_APPT_INVALID_TIME_FORMAT"), label));
            return false;
        }

        // Equal times fail here; for example, 9:00 AM to 9:00 AM does not wrap, so the end is not
        // later.
        if (endTime.Ticks <= apptDate.Ticks)
        {
            ApptInfoScriptManager.SetFocus(FromText);
            SessionVars.Alert(Page, m_StrResMgr.GetString(-1, "MSG_APPT_INVALID_DATE_ORDER"));
            return false;
        }

        TimeSpan duration = new System.TimeSpan(endTime.Ticks - apptDate.Ticks);
        if (duration.Hours >= 24)
        {
            ApptInfoScriptManager.SetFocus(UntilText);
            SessionVars.Alert(Page, m_StrResMgr.GetString(-1, "MSG_APPT_INVALID_DURATION"));
            return false;
        }
        // The minimum subject length is checked last, after the times.
        int textLength = SubjectText.Text.Length;
        if ((textLength < Appt.Text.MinimumCharacters) || (textLength > Appt.Text.MaximumCharacters))
        {
            ApptInfoScriptManager.SetFocus(SubjectText);
            SessionVars.Alert(Page, string.Format(m_StrResMgr.GetString(-1, "MSG_APPT_INVALID_ACTIVITY_TEXT_LENGTH"), Appt.Text.MinimumCharacters, Appt.Text.MaximumCharacters));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Compares the snapshot stored by LoadAppointmentData with the current times, users and
    /// location text; true means the conflict check can be skipped.
    /// </summary>
    private bool IsCCDataTheSame(DateTime dtStart, DateTime dtEnd)
    {
        string location = "";
        location = LocationDropDownList.Text;

        AppointmentCCData data = new AppointmentCCData();

        return data.Compare(Session, dtStart, dtEnd, Users, location);
    }

    /// <summary>
    /// Builds a new conflict check, keeps it in cCheck for AskQuestions, and returns false when a
    /// conflict exists.
    /// </summary>
    private bool ConflictCheck(Valraria.Data.Appointment Appt, DateTime dtStart, DateTime dtEnd)
    {
        // Invoke Conflict Check
        cCheck = new ConflictCheck();
        string location = "";
        location = LocationDropDownList.Text;
        // The shared sorted user list is handed over before the check.
        TabDialog.ApptAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
        cCheck.PrepareCheckForAppointments(Page, uAccess, TabDialog.ApptAccess, ((Valraria.Web.UI.MaxPage)TabDialog).Master.CreateTaskAccess(((Valraria.Web.UI.MaxPage)TabDialog).LoginString), Appt, Users, ((Valraria.Web.UI.MaxPage)TabDialog).CurrentUser.Key, location);

        if (cCheck.IsThereAConflict(dtStart, dtEnd))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Holds the last conflict check for the rest of this request only.
    /// </summary>
    private ConflictCheck cCheck;

    /// <summary>
    /// When adding a recurring appointment, the series start date replaces DateText and the box is
    /// made read-only. Two-digit years get 2000 added; for example, 25 becomes 2025.
    /// </summary>
    private void SetRecurringDate()
    {
        if ((Session["CurrentAppointment"] != null) && TabDialog.AppointmentMode == MaxTabbedAppointmentDialog.AppointmentDialogMode.Add)
        {
            Valraria.Data.Appointment BaseAppt = (Valraria.Data.Appointment)Session["CurrentAppointment"];
            if (BaseAppt.RecurringStartDate != null)
                if (BaseAppt.RecurringStartDate.DateValue != string.Empty)
                {
                    string BaseStartDate = BaseAppt.RecurringStartDate.DateValue;
                    DateTime DisplayDate = DateTime.Parse(BaseStartDate);
                    if (DisplayDate.Year < 100)
                    {
                        DisplayDate = DisplayDate.AddYears(2000);
                    }
                    DateTime StartDate = DateTime.Parse(DisplayDate.ToShortDateString() + " " + FromText.Text);
                    string apptDate = MaxData.ParseDateTimeToMxDateTime(StartDate);
                    // From is rebuilt through the storage date-time format and shown as a short
                    // time.
                    FromText.Text = DateTime.Parse(apptDate).ToShortTimeString();
                    try
                    {
                        DateText.Text = DateTime.Parse(apptDate).ToShortDateString();
                    }
                    catch
                    {
                        throw new System.Exception(m_StrResMgr.GetString(-1, "GEN_APPT_INVALID_START_DATE") + apptDate);
                    }
                    // Disabling only long enough to set the disabled CSS class keeps the box
                    // enabled, so browsers still post its value.
                    DateText.ReadOnly = true;
                    DateText.Enabled = false;
                    SetTextBoxEntryCssClass(DateText);
                    DateText.Enabled = true;
                }
        }
    }

    /// <summary>
    /// Returns DateText's date, or the series start date when adding a recurring appointment, with
    /// two-digit years moved into the 2000s. Parse failures throw a localized message that includes
    /// the text.
    /// </summary>
    private DateTime GetStartDate()
    {
        string rStartTime = "";
        try
        {
            rStartTime = DateText.Text;

            if ((Session["CurrentAppointment"] != null) && TabDialog.AppointmentMode == MaxTabbedAppointmentDialog.AppointmentDialogMode.Add)
            {
                Valraria.Data.Appointment BaseAppt = (Valraria.Data.Appointment)Session["CurrentAppointment"];
                if (BaseAppt.RecurringStartDate != null)
                    if (BaseAppt.RecurringStartDate.DateValue != string.Empty)
                    {
                        rStartTime = BaseAppt.RecurringStartDate.DateValue;
                    }
            }
            DateTime dtStart = DateTime.Parse(rStartTime);
            if (dtStart.Year < 100)
            {
                dtStart = dtStart.AddYears(2000);
            }
            return dtStart;
        }
        catch
        {
            throw new System.Exception(m_StrResMgr.GetString(-1, "MSG_APPT_CANNOT_PARSE_DATE_STRING") + rStartTime);
        }
    }

    /// <summary>
    /// Writes the alarm and reminder choices straight into the session appointment: Email is 2 when
    /// the user's setting includes inactive users, 1 otherwise, and 0 when unchecked.
    /// </summary>
    protected void SetAlarmAndReminder(object sender, EventArgs e)
    {
        Valraria.Data.Appointment CurrentAppointment = (Valraria.Data.Appointment)Session["CurrentAppointment"];
        CurrentAppointment.Alarm.Value = (AlarmCheckBox.Checked) ? 1 : 0;
        User CurrentUser = (Valraria.Data.User)Session["loggedInUser"];
        if (ReminderCheckBox.Checked)
        {
            if (CurrentUser.Calendar.IncludeAbsInEmailReminders.Value)
            {
                // Active and inactive users.
                CurrentAppointment.Email.Value = 2;
            }
            else
            {
                // Only active.
                CurrentAppointment.Email.Value = 1;
            }
        }
        else
        {
            CurrentAppointment.Email.Value = 0;
        }

        // Stored back under the same session key.
        Session["CurrentAppointment"] = CurrentAppointment;
    }

    /// <summary>
    /// Shows only the exception's message for async postback errors.
    /// </summary>
    protected void ApptInfoScriptManager_AsyncPostBackError(object sender, AsyncPostBackErrorEventArgs e)
    {
        ApptInfoScriptManager.AsyncPostBackErrorMessage = e.Exception.Message;
    }

    private void SetProgressLabel(string progressMessage)
    {
        progressMessage = "Please, wait...";
        Label theProgressLabel = ProgressLabel;
        if (theProgressLabel != null)
        {
            theProgressLabel.Text = progressMessage;
        }
    }

    /// <summary>
    /// Parses DateText with From and Until, moves an Until earlier than From to the next day, and
    /// returns whole minutes.
    /// </summary>
    private void CalculateStartEndTimes(out DateTime start, out DateTime end, out int duration)
    {
        DateTime apptDate = DateTime.Parse(DateText.Text);
        start = DateTime.Parse(DateText.Text + " " + FromText.Text);
        end = DateTime.Parse(DateText.Text + " " + UntilText.Text);

        if (end.Ticks < start.Ticks)
        {
            end = end.AddDays(1);
        }
        if (start.Ticks > end.Ticks)
        {
            throw new System.Exception(m_StrResMgr.GetString(-1, "GEN_APPT_INVALID_START_DATE"));
        }

        TimeSpan durationSpan = new TimeSpan(end.Ticks - start.Ticks);
        // The cast truncates fractional minutes; for example, 90.5 becomes 90.
        duration = (int)durationSpan.TotalMinutes;
    }

    /// <summary>
    /// Stored in the attendee table's Type column and data key. UpdateAssignButtonsStatus treats
    /// Parent and CurrentUser rows as not removable, and LoadAttendeesDataView picks Company,
    /// Individual or Contact for assigned entries.
    /// </summary>
    private enum AttendeeType : int
    {
        CurrentUser = 0,
        Parent = 1,
        Company = 2,
        Individual = 3,
        Contact = 4,
        User = 5,
    }
}
