/*
 * Runs an appointment dialog tab where attendees are assigned to or removed from the appointment
 * being edited in the session. On the first request, Page_Load builds a tree of available users
 * (auL) from the option-access user list, with email and web users removed and grouping chosen
 * from session preferences. It also binds a grid that merges the assigned users, related
 * address-book entries and the appointment's parent contact or account. Assign and Unassign change
 * a session-held attendee list (Users) and rebind the grid each time. After any change to the grid
 * or the tree selection, UpdateAssignButtonsStatus re-evaluates both buttons against the attendee
 * types and the logged-in user's calendar permission.
 */
using System;
using System.Collections;

using System.Data;
using System.Web.UI.WebControls;
using Valraria.Data;
using UserAccess = Valraria.Data.UserAccess;
using Valraria.Web.UI.MultiUser;
using Valraria.Employee;

public partial class Dialogs_TabbedDialogs_Tabs_Appointment_AppointmentUsers : System.Web.UI.Page
{
    #region "Instance Variables"

    /// <summary>
    /// Session key for the attendee list edited by this page; it persists across postbacks until
    /// something else clears it.
    /// </summary>
    private const string UsersSessionID = "__AppointmentUsersSession";
    private string AbEntryKeysModifiedFlagSessionID = "__AbEntryKeysModifiedFlagSession";
    /// <summary>
    /// Session key holding the key of the case, opportunity or entry the appointment was opened
    /// from; LoadAttendeesDataView uses it to add the parent rows.
    /// </summary>
    private const string ParentKeySessionID = "__ApptParentKeySession";

    /// <summary>
    /// These access objects are created in Page_Load from the session's address-book master and
    /// stay null if that session entry is missing.
    /// </summary>
    UserAccess uAccess = null;
    AddressBookMaster abMaster = null;
    OptionAccess OptAccess = null;
    AbEntryAccess abEntryAccess = null;
    OpportunityAccess oppAccess = null;
    CSCaseAccess csCaseAccess = null;
    string LoginString = null;

    Valraria.Data.User CurrentUser = null;
    Valraria.Data.Appointment Appt = null;

    /// <summary>
    /// Set by RemoveEmailAndWebUsers and LoadAttendeesDataView when the appointment key's object
    /// type is ObjectType.Appointment; it then decides whether the generic current-user placeholder
    /// and the "Accepted" and no-RSVP treatment apply.
    /// </summary>
    private bool IsActionPlanAppointment = false;

    /// <summary>
    /// Both values are null/false on each new page instance; InitUserTypeInfo fills them once per
    /// request when first needed.
    /// </summary>
    private bool isMaxSyncEnabled = false;
    private Hashtable maxSyncUsers = null;

    Valraria.Administrator.StrResourceMgr m_StrResMgr = null;

    protected DataView ResponseDataView;

    #endregion

    #region "Page methods"

    protected void Page_Load(object sender, EventArgs e)
    {
        // Without the address-book master in session the page returns at once, so no strings,
        // grids or tree are set up for this request.
        if (Session["maxAb"] != null)
        {
            abMaster = (AddressBookMaster)Session["maxAb"];
            LoginString = Session["loginstring"] as string;
            CurrentUser = (Valraria.Data.User)Session["loggedInUser"];

            uAccess = abMaster.CreateUserAccess(LoginString);
            OptAccess = abMaster.CreateOptionAccess(LoginString);

            // Optimization: reuse the cached sorted user list
            OptAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
            Session["__optionAccessUserCache"] = OptAccess.GetSortedUserList();

            abEntryAccess = abMaster.CreateAbEntryAccess(LoginString);
            csCaseAccess = abMaster.CreateCSCaseAccess(LoginString);
            oppAccess = abMaster.CreateOpportunityAccess(LoginString);
        }
        else
        {
            return;
        }

        // Must run before the grid or tree are built, because it assigns m_StrResMgr, which they
        // use for headers and group names.
        SetInterfaceStrings();

        Appt = (Valraria.Data.Appointment)Session["CurrentAppointment"];
        // Grid and tree are only built on the first request; on postbacks they come back from view
        // state and the click handlers rebind the grid themselves.
        if (!IsPostBack && Appt != null)
        {
            UpdateAttendeeGrids();
            // Load MultiUserControl
            LoadMultiUserControl();
        }
    }

    /// <summary>
    /// Runs its body once per request, because maxSyncUsers starts null on each page instance; the
    /// user table itself is cached in session by GetMaxSyncUsers.
    /// </summary>
    private void InitUserTypeInfo(ArrayList allUsersListCropped)
    {
        if (maxSyncUsers == null)
        {
            isMaxSyncEnabled = this.abMaster.IsMaxSyncEnabled(LoginString);

            maxSyncUsers = GetMaxSyncUsers(this.uAccess, allUsersListCropped);
        }
    }
    #region "Interface Strings"

    private void SetInterfaceStrings()
    {
        m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
        // -----
        AvailableUsersLabel.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_AVAILABLE_USERS");  

        AssignButton.ToolTip = m_StrResMgr.GetString(-1, "GEN_APPT_ASSIGN_TOOLTIP");
        UnassignButton.ToolTip = m_StrResMgr.GetString(-1, "GEN_APPT_UNASSIGN");

        SelectedUsersLabel.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_ASSIGNED_ATTD");
    }

    #endregion

    #endregion

    #region "MultiUserControl Methods"

    /// <summary>
    /// The MUCLoaded view-state flag stops the tree from being rebuilt once it has been filled for
    /// this page.
    /// </summary>
    private void LoadMultiUserControl()
    {
        if (MUCLoaded)
        {
            return;
        }

        ArrayList allUsersList = GetAllUsers();
        ArrayList allUsersListCropped = RemoveEmailAndWebUsers(allUsersList);

        InitUserTypeInfo(allUsersListCropped);

        MultiUserControlData muData = new MultiUserControlData(isMaxSyncEnabled, this.maxSyncUsers);

        MultiUserControlPreferences inputClass = new MultiUserControlPreferences(Session);

        // With grouping on, each enabled grouping is added in this fixed order: all users,
        // departments, disabled users, divisions, security groups, teams. With grouping off, only
        // the all-users grouping is added.
        if (inputClass.DoGrouping.Value)
        {
            if (inputClass.GroupByAllUsers.Value)
            {
                muData.AddGrouping(new AllUsersGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_ALL_USERS")));
            }

            if (inputClass.GroupByDepartments.Value)
            {
                muData.AddGrouping(new DepartmentUserGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_DEPARTMENTS")));
            }

            if (inputClass.GroupByDisabledUsers.Value)
            {
                muData.AddGrouping(new DisabledUserGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_DISABLED_USERS")));
            }

            if (inputClass.GroupByDivisions.Value)
            {
                muData.AddGrouping(new DivisionUserGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_DIVISIONS")));
            }

            if (inputClass.GroupBySecurityGroups.Value)
            {
                GroupAccess groupAccess = abMaster.CreateGroupAccess(LoginString);
                muData.AddGrouping(new SecurityGroupsGroupType(Session, groupAccess, m_StrResMgr.GetString(-1, "GEN_MUC_SECURITY_GROUPS")));
            }

            if (inputClass.GroupByTeams.Value)
            {
                TeamAccess teamAccess = abMaster.CreateTeamAccess(LoginString);
                muData.AddGrouping(new TeamsGroupType(teamAccess, uAccess, m_StrResMgr.GetString(-1, "GEN_MUC_TEAMS")));
            }
        }
        else
        {
            muData.AddGrouping(new AllUsersGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_ALL_USERS")));
        }

        // Users are grouped only after every grouping has been registered, then written into the
        // auL tree.
        muData.GroupUsers(allUsersListCropped);

        muData.LoadData(auL);

        MUCLoaded = true;
    }

    /// <summary>
    /// Also sets IsActionPlanAppointment, which callers rely on afterwards. Sorts the passed list
    /// in place, then copies every entry except those whose user id is "EMAILUSER" or "WEBUSER".
    /// </summary>
    private ArrayList RemoveEmailAndWebUsers(ArrayList allUsersList)
    {
        IsActionPlanAppointment = (ObjectType.GetObjectType(Appt.Key) == ObjectType.Appointment);

        ArrayList arr = new ArrayList();
        // For action-plan appointments a placeholder with the generic current-user key and blank
        // fields is added first, so it comes before the sorted users.
        if (IsActionPlanAppointment)
        {
            Valraria.Data.OptionListUser entry = new Valraria.Data.OptionListUser();
            entry.sUserKey = ActionPlan.ComposeGenericCurrentUserKey();
            entry.sUserId = "";
            entry.sDisplayName = "";
            entry.sHotlistRead = "";
            entry.sHotlistModify = ""; 
            entry.sCalendarRead = ""; 
            entry.sCalendarModify = "";
            entry.sDepartment = ""; 
            entry.sDivision = ""; 

            arr.Add(entry);
        }

        allUsersList.Sort();

        foreach (object obj in allUsersList)
        {
            Valraria.Data.OptionListUser entry = (Valraria.Data.OptionListUser)obj;

            if (entry.sUserId != "EMAILUSER" && entry.sUserId != "WEBUSER")
            {
                arr.Add(entry);
            }
        }

        return arr;
    }

    /// <summary>
    /// Kept in view state, not session, so the flag belongs to this page instance and is false for
    /// a fresh page.
    /// </summary>
    protected bool MUCLoaded
    {
        get
        {
            object obj = ViewState["MUCLOADED"];
            return (obj != null && Convert.ToBoolean(obj));
        }
        set
        {
            ViewState["MUCLOADED"] = value;
        }
    }

    #endregion

    #region "Users List Operations"

    // When the Assign button is clicked, each selected user is passed to the AssignAUser method.
    protected void AssignButton_OnClick(object sender, EventArgs e)
    {
        // Do we have something selected?
        if (auL.SelectedNode != null)
        {
            // With a multi-selection each selected node is assigned in turn; otherwise only the
            // single selected node is used.
            if (auL.SelectedNodes != null && auL.SelectedNodes.Count > 0)
            {
                foreach (TreeNode node in auL.SelectedNodes)
                {
                    AssignAUser(node.Value, node.Text);
                }
            }
            else
            {
                AssignAUser(auL.SelectedValue, auL.SelectedNode.Text);
            }
        }
    }

    // Adds the user to the attendees unless the user is already one of them.
    private void AssignAUser(string sUserKey, string sUserName)
    {
        // Matching is by key, so assigning a user who is already an attendee changes nothing and
        // skips the rebind.
        foreach (Valraria.Data.AppMember am in Users)
        {
            if (am.Key == sUserKey)
            {
                return;
            }
        }

        Users.Add(new Valraria.Data.AppMember(sUserKey));

        // The grid is rebound after each added user, so a multi-select assign rebinds once per new
        // attendee.
        UpdateAttendeeGrids();
    }

    private void UpdateAttendeeGrids()
    {
        // Does nothing when the session holds no appointment, which leaves the grid and buttons as
        // they were.
        if (this.Appt != null)
        {
            // Update the list UI based on the appointment info
            BindAttendeeGrids(LoadAttendeesDataView(this.Appt));

            UpdateAssignButtonsStatus();
        }
    }

    private void BindAttendeeGrids(DataView AttendeesDataView)
    {
        // Columns 3 and 4 are assumed to be the name and phone columns of the grid markup.
        AttendeesUsersGrid.Columns[3].HeaderText = m_StrResMgr.GetString(-1, "GEN_APPT_BASIC_INFO_COL_NAME");
        AttendeesUsersGrid.Columns[4].HeaderText = m_StrResMgr.GetString(-1, "GEN_APPT_BASIC_INFO_COL_PHONE");
        BindAttendeeGrid(AttendeesUsersGrid, AttendeesDataView);
    }

    private void BindAttendeeGrid(GridView AttGrid, DataView AttView)
    {
        AttGrid.DataSource = AttView;
        // With Key first and Type second, SelectedValue yields the attendee key for Unassign and
        // SelectedDataKey[1] yields the AttendeeType that UpdateAssignButtonsStatus checks.
        AttGrid.DataKeyNames = new string[2] { "Key", "Type" };
        AttGrid.DataBind();
    }

    /// <summary>
    /// Builds rows in three passes: the calendar owner or generic current user, then parent and
    /// related address-book entries, then all remaining users. The closing sort orders them for
    /// display.
    /// </summary>
    private DataView LoadAttendeesDataView(Valraria.Data.Appointment Appt)
    {
        // This list is not filtered; only the copy passed to InitUserTypeInfo has email and web
        // users removed, so the name lookups below search every user.
        ArrayList allUsersListCropped = GetAllUsers();

        InitUserTypeInfo(RemoveEmailAndWebUsers(allUsersListCropped));

        string UserAtCUser = Valraria.Data.ActionPlan.ComposeGenericCurrentUserKey();       

        DataTable dt = new DataTable();

        DataColumnCollection cols = dt.Columns;
        cols.AddRange(new DataColumn[] { new DataColumn("Key"),           // 0
                                         new DataColumn("Icon"),          // 1
                                         new DataColumn("Name"),          // 2
                                         new DataColumn("Response"),      // 3
                                         new DataColumn("Phone"),         // 4
                                         new DataColumn("Type", typeof(int)),   // 5
                                         new DataColumn("AttendeeKind", typeof(int)),   // 6
                                         new DataColumn("RSVP", typeof(bool)),   // 7
                                       });

        string SessionVariable = "CalendarSession_CurrentCalendarKey";

        // The calendar being viewed decides which attendee counts as the current user; when none
        // is set in session, the logged-in user is used.
        string thisCalendarUserKey = Session[SessionVariable] as string;

        if (thisCalendarUserKey == null)
            thisCalendarUserKey = CurrentUser.Key;

        string CurrentUserKey = thisCalendarUserKey;

        IsActionPlanAppointment = (ObjectType.GetObjectType(Appt.Key) == ObjectType.Appointment);

        MultiUserControlData muData = new MultiUserControlData(isMaxSyncEnabled, maxSyncUsers);

        MultiUserUserTypeManager userTypeManager = new MultiUserUserTypeManager(muData);

        // First pass: only the calendar owner and the generic current-user placeholder are added
        // here; every other attendee waits for the last pass.
        foreach (Valraria.Data.AppMember user in Users)
        {
            if (user.Key == CurrentUserKey || user.Key == UserAtCUser)
            {
                // Find user in the list of all users in order to use it as a data container
                DataRow dr = dt.NewRow();

                dr["Key"] = user.Key;
                dr["Response"] = "";
                string sUserName = user.DisplayName;

                foreach (object obj in allUsersListCropped)
                {
                    Valraria.Data.OptionListUser optList = (Valraria.Data.OptionListUser)obj;
                    if (optList.sUserKey == user.Key)
                    {
                        sUserName = optList.sDisplayName;
                        dr["Icon"] = GetUserImageByUserType(userTypeManager, optList);
                        dr["Phone"] = optList.sPhone1;
                        // For action-plan or templated appointments no RSVP is shown; otherwise
                        // the row carries the appointment's own RSVP value as its response.
                        dr["RSVP"] = (IsActionPlanAppointment || Appt.IsTemplated) ? false : true;
                        dr["Response"] = IsActionPlanAppointment || Appt.IsTemplated ? "" : Appt.Rsvp.Value.ToString();
                        break;
                    }
                }

                // If it an paln or a template
                if (IsActionPlanAppointment || Appt.IsTemplated)
                {
                    if (user.Key == ActionPlan.ComposeGenericCurrentUserKey())
                    {
                        sUserName = "Current User";

                        Valraria.Data.OptionListUser cuOptList = new Valraria.Data.OptionListUser();
                        cuOptList.sUserKey = ActionPlan.ComposeGenericCurrentUserKey();
                        cuOptList.bAllowValrariaOrPortalLogin = true;
                        dr["Icon"] = GetUserImageByUserType(userTypeManager, cuOptList);
                        dr["Response"] = "Accepted";
                        dr["Key"] = Valraria.Data.ActionPlan.ComposeGenericCurrentUserKey();
                        dr["Phone"] = String.Empty;
                        dr["RSVP"] = false;

                        // Create Unassign button's guard row (Front row)
                        dr["Type"] = AttendeeType.CurrentUser;
                    }
                    else
                    {
                        // Create Unassign button's guard row (Front row)
                        dr["Type"] = AttendeeType.User;
                    }
                }
                else
                {
                    // In a normal appointment the calendar owner gets type CurrentUser, which
                    // UpdateAssignButtonsStatus uses to block unassigning it.
                    dr["Type"] = AttendeeType.CurrentUser;
                }

                // Names are HTML-encoded here, so the closing sort compares encoded text.
                dr["Name"] = Server.HtmlEncode(sUserName);
                dr["AttendeeKind"] = 0;   // Sorting Enum (user =0, Other = 1);

                dt.Rows.Add(dr);
            }
        }

        //------- adding related entries --------
 
        string FilterEntryKey = String.Empty;
 
        // set parent Key
        if (ApptParentKey != String.Empty)
        {
            {
                Valraria.Data.AbEntry ContactEntry = null;
 
                // Returns the case's or opportunity's parent entry and, through ContactEntry, its
                // contact if one is set.
                Valraria.Data.AbEntry ParentEntry = GetRelatedAbEntry(ApptParentKey, ref ContactEntry);

                // Set company, opp and case. 
                if (ContactEntry != null)
                {
                    FilterEntryKey = ContactEntry.Key;

                    DataRow dr = dt.NewRow();

                    dr["key"] = ContactEntry.Key;
                    dr["Icon"] = Valraria.Employee.MaxData.getImageUrlForRelatedEntry(ContactEntry);
                    dr["Name"] = Server.HtmlEncode(Valraria.Employee.MaxData.getEntryNameDashCompany(abMaster, LoginString, ContactEntry));
                    dr["Phone"] = ContactEntry.Phone1.Value;
                    dr["Response"] = "";
                    dr["Type"] = AttendeeType.Parent;
                    dr["AttendeeKind"] = 1;   // Sorting Enum (user =0, Other = 1);

                    dt.Rows.Add(dr);
                }
                else if (IsCaseOrOpportunity(ApptParentKey) && ParentEntry != null)
                {
                    FilterEntryKey = ParentEntry.Key;

                    DataRow dr = dt.NewRow();

                    dr["key"] = ParentEntry.Key;
                    dr["Icon"] = Valraria.Employee.MaxData.getImageUrlForRelatedEntry(ParentEntry);
                    dr["Name"] = Server.HtmlEncode(Valraria.Employee.MaxData.getEntryNameDashCompany(abMaster, LoginString, ParentEntry));
                    dr["Phone"] = ParentEntry.Phone1.Value;
                    dr["Response"] = "";
                    dr["Type"] = AttendeeType.Parent;
                    dr["AttendeeKind"] = 1;   // Sorting Enum (user =0, Other = 1);

                    dt.Rows.Add(dr);
                }

                if (!IsCaseOrOpportunity(ApptParentKey) && ParentEntry != null && ParentEntry.ClientId.Value != ContactEntry.ClientId.Value)
                {
                    DataRow dr = dt.NewRow();

                    dr["key"] = ParentEntry.Key;
                    dr["Icon"] = Valraria.Employee.MaxData.getImageUrlForRelatedEntry(ParentEntry);
                    dr["Name"] = Server.HtmlEncode(Valraria.Employee.MaxData.getEntryNameDashCompany(abMaster, LoginString, ParentEntry));
                    dr["Phone"] = ParentEntry.Phone1.Value;
                    dr["Response"] = "";
                    dr["Type"] = AttendeeType.Parent;
                    dr["AttendeeKind"] = 1;   // Sorting Enum (user =0, Other = 1);

                    dt.Rows.Add(dr);
                }
            }
        }
 
        // add relations
        if (Appt.AbEntryKeys.Count > 0)
        {
            string RelatedAddressBookKeys = "";

            foreach (string RelatedKey in Appt.AbEntryKeys)
            {
                // Skips the entry already shown as the parent row and keys already in the string.
                // For keys A, B and A, with A as the parent, the string becomes ",KEY(B)".
                if (Valraria.Data.AbEntry.ToAbEntryKey(RelatedKey) != Valraria.Data.AbEntry.ToAbEntryKey(FilterEntryKey) && RelatedAddressBookKeys.IndexOf(RelatedKey) < 0)
                {
                    RelatedAddressBookKeys += ",KEY(" + RelatedKey + ")";
                }
            }

            if (RelatedAddressBookKeys != string.Empty)
            {
                // ",KEY(B),KEY(C)" becomes "KEY(B),KEY(C)" and then the filter
                // "OR(KEY(B),KEY(C))", so all related entries come back from one ReadList call.
                RelatedAddressBookKeys = RelatedAddressBookKeys.Substring(1);  // get rid of first ','
                //-- add related Entries

                string Filter = "OR(" + RelatedAddressBookKeys + ")";

                AbEntryList abEntryList = abEntryAccess.ReadList(Filter);
                //-- build datatable
                foreach (Valraria.Data.AbEntry entry in abEntryList)
                {
                    DataRow dr = dt.NewRow();

                    dr["key"] = entry.Key;
                    dr["Icon"] = Valraria.Employee.MaxData.getImageUrlByEntry(entry);
                    dr["Name"] = Server.HtmlEncode(Valraria.Employee.MaxData.getEntryNameDashCompany(abMaster, LoginString, entry));
                    dr["Phone"] = entry.Phone1.Value;
                    dr["Response"] = "";
                    // The type is chosen by comparing the entry's localized type text with the
                    // company and individual strings; any other text is treated as Contact.
                    dr["Type"] = (AttendeeType)((Valraria.Employee.MaxData.GetEntryTypeString(entry, m_StrResMgr) == m_StrResMgr.GetString(-1, "GEN_TXT_COMPANY")) ? AttendeeType.Company : ((Valraria.Employee.MaxData.GetEntryTypeString(entry, m_StrResMgr) == m_StrResMgr.GetString(-1, "GEN_TXT_IND")) ? AttendeeType.Individual : AttendeeType.Contact));
                    dr["AttendeeKind"] = 1;   // Sorting Enum (user =0, Other = 1);

                    dt.Rows.Add(dr);
                }
            }
        }

        //------- adding remaining users --------

        foreach (Valraria.Data.AppMember user in Users)
        {
            //Add remaining users
            if (user.Key != CurrentUserKey && user.Key != UserAtCUser)
            {
                DataRow dr = dt.NewRow();

                dr["Key"] = user.Key;
                dr["Response"] = "";
                string sUserName = user.DisplayName;
                foreach (object obj in allUsersListCropped)
                {
                    Valraria.Data.OptionListUser optList = (Valraria.Data.OptionListUser)obj;
                    if (optList.sUserKey == user.Key)
                    {
                        sUserName = optList.sDisplayName;
                        dr["Icon"] = GetUserImageByUserType(userTypeManager, optList);
                        dr["Phone"] = optList.sPhone1;
                        if (optList.sUserKey == CurrentUserKey)
                        {
                            dr["RSVP"] = true;
                        }
                        dr["Response"] = user.DisplayRsvp;
                        break;
                    }
                }

                //Use s special id
                if (IsActionPlanAppointment || Appt.IsTemplated)
                {
                    // An attendee whose id is "@CUSER" is shown with the generic current-user key,
                    // icon and an accepted response.
                    if (user.Id == "@CUSER")
                    {
                        Valraria.Data.OptionListUser cuOptList = new Valraria.Data.OptionListUser();
                        cuOptList.sUserKey = ActionPlan.ComposeGenericCurrentUserKey();
                        cuOptList.bAllowValrariaOrPortalLogin = true;
                        dr["Icon"] = GetUserImageByUserType(userTypeManager, cuOptList);
                        dr["Response"] = "Accepted";
                        dr["Key"] = Valraria.Data.ActionPlan.ComposeGenericCurrentUserKey();
                        dr["Phone"] = "";
                    }
                }

                // An attendee not found in the user list never had an icon set, so the column is
                // still DBNull and the unknown-user image is used.
                if (dr["Icon"] == DBNull.Value)
                {
                    dr["Icon"] = GetUnknownUserImage(userTypeManager);
                }

                dr["Name"] = Server.HtmlEncode(sUserName);
                dr["Type"] = AttendeeType.User;
                dr["AttendeeKind"] = 0;   // Sorting Enum (user =0, Other = 1);

                dt.Rows.Add(dr);
            }
        }

        // AttendeeKind is 0 for users and 1 for address-book entries, so DESC puts the entries
        // first. Example: entries "Acme" and "Bob" come before users "Ann" and "Zed", and each
        // group is ordered by name.
        dt.DefaultView.Sort = "AttendeeKind DESC, Name ASC";

        return dt.DefaultView;
    }

    /// <summary>
    /// An empty key gives false; otherwise true for Case, Opportunity and OportunityContact object
    /// types.
    /// </summary>
    private bool IsCaseOrOpportunity(string key)
    {
        return key != String.Empty &&
            (Valraria.Employee.ObjectType.GetObjectType(key) == Valraria.Employee.ObjectType.Case ||
            Valraria.Employee.ObjectType.GetObjectType(key) == Valraria.Employee.ObjectType.Opportunity ||
            Valraria.Employee.ObjectType.GetObjectType(key) == Valraria.Employee.ObjectType.OportunityContact);
    }
 
    /// <summary>
    /// Returns null and leaves ContactEntry null for empty keys, unknown objects, OportunityContact
    /// keys and any other object type.
    /// </summary>
    private Valraria.Data.AbEntry GetRelatedAbEntry(string ParentKey, ref Valraria.Data.AbEntry ContactEntry)
    {
        ContactEntry = null;
 
        if (ParentKey != String.Empty)
        {
            switch (ObjectType.GetObjectType(ParentKey))
            {
                case (ObjectType.Case):
                    {
                        Valraria.Data.CSCase myCSCase = Valraria.Employee.MaxData.getCSCaseByKey(csCaseAccess, ParentKey);
 
                        if (myCSCase == null)
                            return null;
 
                        // An empty contact key on the case leaves ContactEntry null, and only the
                        // parent entry is returned.
                        if (myCSCase.ContactKey.Value != String.Empty)
                            ContactEntry = Valraria.Employee.MaxData.getEntryByKey(abEntryAccess, myCSCase.ContactKey.Value);
 
                        return Valraria.Employee.MaxData.getEntryByKey(abEntryAccess, myCSCase.ParentKey);
                    }
 
 
                case (ObjectType.Opportunity):
                    {
                        Valraria.Data.Opportunity myOpp = Valraria.Employee.MaxData.getOppEntryByKey(oppAccess, ParentKey);
 
                        if (myOpp == null)
                            return null;
 
                        if (myOpp.ContactKey.Value != String.Empty)
                            ContactEntry = Valraria.Employee.MaxData.getEntryByKey(abEntryAccess, myOpp.ContactKey.Value);
 
                        return Valraria.Employee.MaxData.getEntryByKey(abEntryAccess, myOpp.ParentKey);
                    }
 
                case (ObjectType.OportunityContact):
                    {
                        return null;
                    }
            }
        }
        return null;
    }

    protected void UnassignButton_OnClick(object sender, EventArgs e)
    {
        if (AttendeesUsersGrid.SelectedIndex < 0)
            return;

        // SelectedValue is the first data key, the attendee's Key column.
        string keyToRemove = AttendeesUsersGrid.SelectedValue as string;

        if (keyToRemove != null)
        {
            // Check if current user is guest owenr; if true, ""nobody"" is its gest owner; others are still attendee.
            if (keyToRemove == ActionPlan.ComposeGenericCurrentUserKey()
                    && Users.Count > 1
                    && keyToRemove == Users[0].Key)
                Users.Remove(0);

            // Removes only the first attendee with a matching key; the break stops the loop from
            // going on over the list it has just changed.
            int i = 0;
            foreach (Valraria.Data.AppMember att in Users)
            {
                if (att.Key == keyToRemove)
                {
                    Users.Remove(i);
                    break;
                }

                i++;
            }
        }

        UpdateAttendeeGrids();
    }

    #endregion

    #region "Session IDs"

    /// <summary>
    /// On first access the list is seeded from the appointment's users, so Appt must be loaded
    /// before any call. Later reads return the session copy with all assign and unassign changes.
    /// </summary>
    private Valraria.Data.AppMemberList Users
    {
        get
        {
            if (Session[UsersSessionID] == null)
            {
                Session.Add(UsersSessionID, Appt.Users);
            }
            return (Valraria.Data.AppMemberList)Session[UsersSessionID];
        }
        set { Session.Add(UsersSessionID, value); }
    }

    /// <summary>
    /// Reads false when nothing is stored in session.
    /// </summary>
    private bool AbEntryKeysModifiedFlag
    {
        get
        {
            bool AbEntryKeysModifiedFlag = false;

            if (Session[AbEntryKeysModifiedFlagSessionID] != null)
            {
                AbEntryKeysModifiedFlag = (bool)Session[AbEntryKeysModifiedFlagSessionID];
            }

            return AbEntryKeysModifiedFlag;
        }

        set { Session[AbEntryKeysModifiedFlagSessionID] = value; }
    }

    private string ApptParentKey
    {
        get
        {
            return Session[ParentKeySessionID] as string;
        }

        set
        {
            Session.Add(ParentKeySessionID, value);
        }
    }

    /// <summary>
    /// Sets the flag only when the appointment has no creator yet and its parent key is empty or
    /// not a case or opportunity.
    /// </summary>
    private void ClearAbEntryParentKey()
    {
        Valraria.Data.Appointment Appt = (Valraria.Data.Appointment)Session["CurrentAppointment"];

        //When the Appt is created, it doesn't have creater, so don't clear the ApptParentKey.
        if (Appt.Creator.Value.Length == 0)
        {
            if (!IsCaseOrOpportunity(ApptParentKey) || (ApptParentKey == String.Empty))
            {
                AbEntryKeysModifiedFlag = true;
            }
        }
    }

    #endregion

    /// <summary>
    /// The table is built once per session and keyed by user key; later calls return the cached
    /// table whatever list is passed. Hashtable.Add throws if the same user key appears twice in
    /// the list.
    /// </summary>
    private Hashtable GetMaxSyncUsers(UserAccess uAccess, ArrayList allUsersListCropped)
    {
        if (Session["__AllMaxSyncUsersSession"] == null)
        {
            Hashtable allMaxSyncUsers = new Hashtable();
            foreach (object obj in allUsersListCropped)
            {
                Valraria.Data.OptionListUser entry = (Valraria.Data.OptionListUser)obj;

                if (uAccess.IsMaxSyncUser(entry.sUserKey))
                {
                    allMaxSyncUsers.Add(entry.sUserKey, entry);
                }
            }

            Session.Add("__AllMaxSyncUsersSession", allMaxSyncUsers);
        }

        return (Hashtable)Session["__AllMaxSyncUsersSession"];
    }

    /// <summary>
    /// Both the tree and the grid get their user data through this call.
    /// </summary>
    private ArrayList GetAllUsers()
    {
        return OptAccess.GetSortedUsersFiltered();
    }

    #region "Assist Methods"
  
    /*
     * Control the enable/disable of the Unnssign and Assign button.
     */
    private void UpdateAssignButtonsStatus()
    {
        // check for Unsasign enable status
        UnassignButton.Enabled = true;
        // Unassign is off with one row or fewer, without the multi-user appointment permission, or
        // with no row selected.
        if (AttendeesUsersGrid.Rows.Count <= 1 || !CurrentUser.Calendar.AddModifyMultiUserAppointments.Value)
        {
            UnassignButton.Enabled = false;
        }
        else if (AttendeesUsersGrid.SelectedIndex < 0 || !CurrentUser.Calendar.AddModifyMultiUserAppointments.Value)
        {
            UnassignButton.Enabled = false;
        }
        else if (AttendeesUsersGrid.SelectedDataKey != null)
        {
            // Rows of types Parent, Company, Contact, Individual and CurrentUser cannot be
            // unassigned, so only User rows stay enabled here.
            if (Convert.ToInt32(AttendeesUsersGrid.SelectedDataKey[1]) == Convert.ToInt32(AttendeeType.Parent)
                || Convert.ToInt32(AttendeesUsersGrid.SelectedDataKey[1]) == Convert.ToInt32(AttendeeType.Company)
                || Convert.ToInt32(AttendeesUsersGrid.SelectedDataKey[1]) == Convert.ToInt32(AttendeeType.Contact)
                || Convert.ToInt32(AttendeesUsersGrid.SelectedDataKey[1]) == Convert.ToInt32(AttendeeType.Individual)
                || Convert.ToInt32(AttendeesUsersGrid.SelectedDataKey[1]) == Convert.ToInt32(AttendeeType.CurrentUser)
                )
            {
                UnassignButton.Enabled = false;
            }

            // if it is a template realted appointment, we add "@CUSER" as the first user in the list as the front guard.
            if (Appt.IsTemplated && Convert.ToInt32(AttendeesUsersGrid.SelectedDataKey[1]) == Convert.ToInt32(AttendeeType.CurrentUser))
            {
                UnassignButton.Enabled = true;
            }
        }

        // Check for Assign enable status
        AssignButton.Enabled = false;
        if (auL.SelectedNode != null && CurrentUser.Calendar.AddModifyMultiUserAppointments.Value)
        {
            TreeNodeCollection selectedNodes = auL.SelectedNodes;
            // With a multi-selection, Assign turns on as soon as one selected node is not yet an
            // attendee. With a single selection, it turns off if that user is already an attendee.
            if (selectedNodes != null && selectedNodes.Count > 0)
            {
                AssignButton.Enabled = false;
                foreach (TreeNode node in selectedNodes)
                {
                    bool alreadyAttendee = false;
                    foreach (Valraria.Data.AppMember am in Users)
                    {
                        if (am.Key == node.Value)
                        {
                            alreadyAttendee = true;
                            break;
                        }
                    }

                    if (!alreadyAttendee)
                    {
                        AssignButton.Enabled = true;
                        break;
                    }
                }
            }
            else
            {
                AssignButton.Enabled = true;
                foreach (Valraria.Data.AppMember am in Users)
                {
                    if (am.Key == auL.SelectedValue)
                    {
                        AssignButton.Enabled = false;
                        break;
                    }
                }
            }
        }
    }

    #endregion

    #region "Event Handlers"

    protected void AttendeesUsersGrid_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        UpdateAssignButtonsStatus();
    }

    protected void AvailableUsersList_SelectedNodeChanged(object sender, EventArgs e)
    {
        UpdateAssignButtonsStatus();
    }

    /// <summary>
    /// The values run from CurrentUser = 0 to User = 5; they are stored as int in the grid's Type
    /// column and compared through Convert.ToInt32.
    /// </summary>
    private enum AttendeeType
    {
        CurrentUser = 0,
        Parent,
        Company,
        Individual,
        Contact,
        User
    }

    #endregion

    #region "UserType Image Utility"

    private string GetUserImageByUserType(MultiUserUserTypeManager muutm, Valraria.Data.OptionListUser user)
    {
        // Prefixes the icon name from the type manager with the app-relative "~/images/" folder.
        return "~/images/" + muutm.GetUserTypeIconUrl(user);
    }

    private string GetUnknownUserImage(MultiUserUserTypeManager muutm)
    {
        // Same folder, using the manager's icon for a user whose type is unknown.
        return "~/images/" + muutm.GetUserTypeIconUrl();
    }

    #endregion
}
