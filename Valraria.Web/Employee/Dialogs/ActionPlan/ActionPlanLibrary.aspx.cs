/*
 * Drives a dialog that lists action plan templates, shows the selected template's description,
 * owner, read access and activities, and lets the user delete templates. On the first request,
 * Page_Load fills and sorts the template list, selects the first entry and fills the detail area.
 * Later postbacks redraw the details through the list, refresh and delete handlers. Button states
 * are always set in two stages: EnableButtons first sets them from whether a plan is selected,
 * then the rights and per-plan access checks can only turn them off. The data access objects and
 * the current user are read from session state on every load and shared by all of these methods.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

using Valraria.Administrator;
using Valraria.Data;
using Valraria.Employee;

using Valraria.Employee.Comparers;



/// <summary>
/// Session state is required because the string resource manager, address book master and logged-in
/// user all come from Session.
/// </summary>
public class Dialogs_ActionPlan_ActionPlanLibrary : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlTitle pageTitle;
    protected HtmlInputHidden DeleteConfimHidden;
    protected ScriptManager Scriptmanager1;
    protected Label TemplateListLabel;
    protected ListBox TemplateListBox;
    protected Button AddButton;
    protected Button CopyButton;
    protected Button ModifyButton;
    protected Button DeleteButton;
    protected Table TemplateListTable;
    protected TableCell TemplateListTableCell;
    protected Label DescriptionMainLabel;
    protected Label DescriptionLabel;
    protected TextBox DescriptionTextBox;
    protected DataGrid ActivitiesDataGrid;
    protected Table DescriptionTable;
    protected TableCell DescriptionTableCell;
    protected Label TemplateAccessLabel;
    protected Label FullAccessLabel;
    protected Label FullAccessValueLabel;
    protected Label ReadAccessLabel;
    protected Label ReadAccessValueLabel;
    protected Table TemplateAccessTable;
    protected TableCell TemplateAccessTableCell;
    protected Button CloseButton;
    protected TableCell FooterTableCell;
    protected Table MainTable;
    protected UpdatePanel LibraryTemplateUpdatePanel;
    protected Panel MainPanel;
    protected Panel SessionExpiryPanel;
    protected HtmlForm ActionPlanLibraryForm;

    /// <summary>
    /// Filled in OnInit, which runs before Page_Load, so SetInterfaceStrings and the grid column
    /// headers can rely on it.
    /// </summary>
    private StrResourceMgr m_StrResMgr;

    private ActionPlanAccess apAccess;
    private GroupAccess grpAccess;
    private OptionAccess optAccess;
    private Valraria.Data.UserAccess uAccess;
    private AddressBookMaster abMaster;
    private String LoginString;
    /// <summary>
    /// Set only when InitializeDBConnection fails; GetSelectedPlan checks it so that later handlers
    /// in the same request do not use the data access fields.
    /// </summary>
    private bool IsSessionExpired;

    /// <summary>
    /// May be null when the session no longer holds a user; EnforceSecurityAccess and
    /// DeleteButton_Click test for that case.
    /// </summary>
    private User CurrentUser;

    /// <summary>
    /// Typed views of the current context's profile and application instance.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }


    protected void Page_Load(object sender, EventArgs e)
    {
        // Labels are filled before the login check, so the session-expired view still shows
        // localized text.
        SetInterfaceStrings();

        //initialize data access layer
        if (InitializeDBConnection() == false)
        {
            IsSessionExpired = true;
            return;
        }
        // Only the first request fills the list; on postbacks the list box keeps its items and
        // selection between requests, and the event handlers redraw the details.
        if (!IsPostBack)
        {
            PopulateTemplateList();
            if (TemplateListBox.Items.Count > 0)
            {
                TemplateListBox.SelectedIndex = 0;
                PopulateTemplateDescription();
            }
            else
            {
                // With no templates there is no selection, so Copy, Modify and Delete are
                // disabled. The activities grid is not bound in this case.
                EnableButtons();
            }

        }

    }

    /// <summary>
    /// Initializes all of the Data access variables for this object.
    /// These variables are used most everywhere in this class.
    /// </summary>
    private bool InitializeDBConnection()
    {
        try
        {
            // CheckLogin returns the login string that every Create...Access call below needs, and
            // it throws UnauthorizedAccessException when the login is no longer valid.
            LoginString = Valraria.Employee.UserAccess.CheckLogin(this);
        }
        catch(UnauthorizedAccessException)
        {
            ShowSessionExpiredPanel();
            return false;
        }
        // The address book master stored under "maxAb" creates the plan, user and group access
        // objects, all bound to the same login string.
        abMaster = (AddressBookMaster)Session["maxAb"];
        apAccess = abMaster.CreateActionPlanAccess(LoginString);
        uAccess = abMaster.CreateUserAccess(LoginString);
        grpAccess = abMaster.CreateGroupAccess(LoginString);
        CurrentUser = (User)Session["loggedInUser"];
        return true;
    }

    /// <summary>
    /// Shows the Session Expired panel and hides the Main panel
    /// </summary>
    private void ShowSessionExpiredPanel()
    {
        this.SessionExpiryPanel.Visible = true;
        this.MainPanel.Visible = false;
    }

    /// <summary>
    /// Can only disable buttons, never enable them, so it must run after the selection-based
    /// enabling in EnableButtons(bool). Add and Copy share the insert right because both create a
    /// new template.
    /// </summary>
    private void EnforceSecurityAccess()
    {
        if (CurrentUser == null)
        {
            //If the user isnt set then the session has probably expired
            this.AddButton.Enabled = false;
            this.CopyButton.Enabled = false;
            this.ModifyButton.Enabled = false;
            this.DeleteButton.Enabled = false;
            ShowSessionExpiredPanel();
            return;
        }
        if (!CurrentUser.Rights.ActionPlanLibDelete.Value)
        {
            DeleteButton.Enabled = false;
        }
        if (!CurrentUser.Rights.ActionPlanLibModify.Value)
        {
            ModifyButton.Enabled = false;
        }
        if (!CurrentUser.Rights.ActionPlanLibInsert.Value)
        {
            AddButton.Enabled = false;
            CopyButton.Enabled = false;
        }
    }

    /// <summary>
    /// Because HasReadAccess is already true whenever the user may modify other users' private
    /// entries, that right alone grants full access. Otherwise the plan's owner key decides, and an
    /// empty owner counts as full access for everyone.
    /// </summary>
    private bool HasFullAccess(ActionPlan Plan)
    {
        if (HasReadAccess(Plan) && CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value)
        {
            return true;
        }
        return DetermineAccess(Plan.Owner.Value);
    }

    // HasReadAccess will check the user permission for the plan's readaccess field.
    // the readAccess field can only be set to a user or a group or an empty string.
    // if readAccess is an empty string, then hasReadAccess = true.
    // The user has full access if the user is allowed to modify other user's private entries. 
    private bool HasReadAccess(ActionPlan Plan)
    {
        if (CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value)
        {
            return true;
        }
        return DetermineAccess(Plan.ReadAccess.Value);
    }

    /// <summary>
    /// The key may name a user or a group. An empty key grants access. A key of object type 5
    /// grants access only when it equals the current user's key. A key of type 6 grants access only
    /// when the current user is a member of it. Any other key is refused.
    /// </summary>
    private bool DetermineAccess(string AccessKey)
    {
        if (AccessKey == string.Empty)
        {
            return true;
        }
        int ObjType = ObjectType.GetObjectType(AccessKey);

        if (ObjType == 5 && AccessKey == CurrentUser.Key)
        {
            return true;
        }
        else if (ObjType == 6 && grpAccess.IsMemberOf(AccessKey, CurrentUser.Key))
        {
            return true;
        }
        return false;
    }

    private void PopulateTemplateList()
    {
        if (apAccess == null)
        {
            ShowSessionExpiredPanel();
            return;
        }
        // The returned list is copied into an ArrayList and sorted with
        // ActionPlanTemplateComparer, so list order comes from the comparer and not from the read
        // order.
        ActionPlanList plans = apAccess.ReadTemplateList(string.Empty);
        
        // sort ActionPlanList
        ArrayList sortedPlans = new ArrayList();
        sortedPlans.AddRange(plans);
        sortedPlans.Sort(new ActionPlanTemplateComparer());

        // Templates the user cannot read are left out, so list indexes do not match positions in
        // the full template list.
        foreach (ActionPlan plan in sortedPlans)
        {
            if (HasReadAccess(plan))
            {
                // Each item's value is the plan key, which GetSelectedPlan and
                // RefreshListEventAfterNew later use to find the plan again.
                TemplateListBox.Items.Add(new ListItem(plan.Name.Value, plan.Key));
            }
        }
    }
    private void PopulateTemplateDescription()
    {
        if (apAccess == null)
        {
            ShowSessionExpiredPanel();
            return;
        }
        // Resets the button states before the per-plan checks below, which may disable them again.
        EnableButtons();

        ActionPlan plan = GetSelectedPlan();
        // Clearing the fields first makes sure no text from the previously shown plan remains when
        // the plan is missing or unreadable.
        DescriptionTextBox.Text = "";
        FullAccessValueLabel.Text = "";
        ReadAccessValueLabel.Text = "";
        if (plan != null)
        {
            if (!HasFullAccess(plan))
            {
                ModifyButton.Enabled = false;
                DeleteButton.Enabled = false;
            }
            if (!HasReadAccess(plan))
            {
                ModifyButton.Enabled = false;
                DeleteButton.Enabled = false;
                CopyButton.Enabled = false;
            }
            else
            {
                DescriptionTextBox.Text = plan.Description.Value;
                FullAccessValueLabel.Text = UserName(plan.Owner.Value);
                ReadAccessValueLabel.Text = UserName(plan.ReadAccess.Value);
            }
        }
        // Called even when plan is null; the grid is then bound to an empty table, which removes
        // the previous plan's rows.
        PopulateActivitiesGrid(plan);
    }

    /// <summary>
    /// Gets the selected action plan from the DB.  This may not be the selected one from the list at all times, 
    /// the template list could have been edited since it was last populated
    /// </summary>
    /// <returns>selected Return action plan or null if no plan is selected</returns>
    private ActionPlan GetSelectedPlan()
    {
        if (IsSessionExpired)
        {
            if (IsAsync)
            {
                // If a session is expired and all of the controls are disabled, asp.net would throw an 
                // unintelligible exception.
                throw new Exception(m_StrResMgr.GetString(-1, "MSG_SESSION_EXPIRED"));
            }
            else
            {
                return null;
            }
        }
        // SelectedIndex is -1 after the list is cleared or when nothing is selected, for example
        // when a refresh restores an index of -1.
        if (TemplateListBox.SelectedIndex < 0)
        {
            return null;
        }
        string key = TemplateListBox.SelectedValue;
        // The selected plan is read again by its key instead of being taken from the list. If
        // nothing comes back, the template was removed since the list was filled, and all plan
        // buttons are force-disabled.
        ActionPlanList plans = apAccess.ReadTemplateList(key);
        if (plans.Count < 1)
        {
            EnableButtons(true);
            return null;
        }
        return plans[0];
    }

    /// <summary>
    /// An empty key is shown as "Public". Keys of other object types give an empty string. Names
    /// are HTML-encoded because the result goes into label text.
    /// </summary>
    private string UserName(string Key)
    {
        if (Key == string.Empty)
            return "Public";

        string userName = "";
        if (ObjectType.GetObjectType(Key) == ObjectType.User)
            userName = Server.HtmlEncode(MaxData.GetUserDisplayNameByKey(this, uAccess, Key));
        if (ObjectType.GetObjectType(Key) == ObjectType.Group)
            userName = Server.HtmlEncode(MaxData.GetGroupDisplayNameByKey(this, grpAccess, Key));
        return userName;
    }

    private void PopulateActivitiesGrid(ActionPlan Plan)
    {
        DataTable dt = new DataTable();

        // The first three columns take localized header text. The fourth column only orders the
        // rows and is hidden when the grid binds each item.
        DataColumn[] dc = new DataColumn[]{new DataColumn(m_StrResMgr.GetString(-1, "GEN_ACTIONPLANLIBRARY_GridCol_Activity")),
                                           new DataColumn(m_StrResMgr.GetString(-1, "GEN_ACTIONPLANLIBRARY_GridCol_FromStartDate")),
                                           new DataColumn(m_StrResMgr.GetString(-1, "GEN_ACTIONPLANLIBRARY_GridCol_AssignedTo")),
                                           new DataColumn("SortingColumn")
                                          };
        dt.Columns.AddRange(dc);
        // DefaultView.Table is dt itself. Setting the column to Int32 before any rows are added
        // makes the sort numeric, so 14 comes after 7 rather than before it.
        dt.DefaultView.Table.Columns[3].DataType = typeof(Int32);
        if (Plan != null && HasReadAccess(Plan))
        {
            string key = Plan.Key;
            // Appointments and tasks are read separately and added to the same table, so after
            // sorting the two kinds are interleaved by offset.
            AppointmentList apps = apAccess.ReadTemplateAppointmentList(key);
            TaskList tasks = apAccess.ReadTemplateTaskList(key);

            // Populate appointments
            if (apps != null)
            {
                foreach (Appointment app in apps)
                {
                    DataRow row = dt.NewRow();
                    row[0] = BuildActivityText(app);
                    row[1] = BuildActivityStart(app);
                    row[2] = BuildActivityAssignedTo(app);
                    // Converts the offset to approximate days, so an activity at 1 week (7) sorts
                    // before one at 10 days (10).
                    row["SortingColumn"] = DateOffsetToInt32(app.DateOffset.Value, app.DateOffsetUnit.Value);
                    dt.Rows.Add(row);
                }
            }
            // Populate tasks
            if (tasks != null)
            {
                foreach (Task task in tasks)
                {
                    DataRow row = dt.NewRow();
                    row[0] = BuildActivityText(task);
                    row[1] = BuildActivityStart(task);
                    row[2] = BuildActivityAssignedTo(task);
                    row["SortingColumn"] = DateOffsetToInt32(task.DateOffset.Value, task.DateOffsetUnit.Value);
                    dt.Rows.Add(row);
                }
            }
        }
        if (dt.Rows.Count >= 0)
        {
            // The sort is ascending, so activities placed before the start (negative values) come
            // first.
            dt.DefaultView.Sort = "SortingColumn";
            
            ActivitiesDataGrid.DataSource = dt.DefaultView;
            ActivitiesDataGrid.DataBind();
        }
    }

    /// <summary>
    /// ItemDataBound also fires for the header row, so the sorting column's header is hidden along
    /// with its data cells.
    /// </summary>
    protected void ActivitiesDataGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
    {
        // Hide the sorting column
        e.Item.Cells[3].Visible = false;

        e.Item.Cells[0].Wrap = false;
        // The widths match the fixed-width div wrappers built by the BuildActivity methods,
        // keeping the columns aligned with their content.
        e.Item.Cells[0].Attributes.CssStyle["width"] = "290px";    //290 actual width
        e.Item.Cells[1].Attributes.CssStyle["width"] = "135px";
        e.Item.Cells[0].Attributes.CssStyle["overflow"] = "hidden";
        e.Item.Cells[1].Wrap = false;
        e.Item.Cells[2].Wrap = false;
        e.Item.Cells[2].Attributes.CssStyle["width"] = "123px";
        e.Item.Cells[2].Attributes.CssStyle["overflow"] = "hidden";
        e.Item.Cells[2].Attributes.CssStyle["white-space"] = "nowrap";
    }


    /// <summary>
    /// The type is found by exact runtime type name, so an instance of a derived class gets the
    /// placeholder text and no calendar icon, while its type-name icon is still built. For example,
    /// an Appointment gets iconAppointment.gif followed by the icon for its IconType.
    /// </summary>
    private string BuildActivityText(object ActivityObj)
    {
        string strActivityText = "Unknown activity type: " + ActivityObj.GetType().Name;
        string icon = "";
        string ActivityType = ActivityObj.GetType().Name;
        string actIcon = string.Format("<img src='../../images/icon{0}.gif' style='margin-right:2px;' />", ActivityType);
        if (ActivityType == "Appointment")
        {
            Appointment app = (Appointment)ActivityObj;
            strActivityText = Server.HtmlEncode(app.Text.Value);
            icon = iconType(app.IconType.Value.ToString());
        }
        else if (ActivityType == "Task")
        {
            Task task = (Task)ActivityObj;
            strActivityText = Server.HtmlEncode(task.Text.Value);
            icon = iconType(task.IconType.Value.ToString());
        }

        // The text is encoded before trimming, so the 43-character limit is measured on the
        // encoded text.
        strActivityText = MaxData.TrimLongString(strActivityText, 43);

        return string.Format("<div style='overflow:hidden;white-space:nowrap;width:290px;vertical-align:top;'>{0}{1}{2}</div>", actIcon, icon, strActivityText);
    }

    /// <summary>
    /// Negative offsets become "Before" with the sign dropped, and others become "After". For
    /// example, -1 with unit 2 gives "1 month(s) Before", and 3 with unit 1 gives "3 week(s)
    /// After". A unit outside 0 to 2 leaves the unit word empty.
    /// </summary>
    private string BuildActivityStart(object ActivityObj)
    {
        string strDateOffset = "0";
        string strOffsetUnit = "";
        string actionType = "After";
        string ActivityType = ActivityObj.GetType().Name;
        int dateOffset = 0, dateOffsetUnit = 0;
        if (ActivityType == "Appointment")
        {
            Appointment app = (Appointment)ActivityObj;
            dateOffset = app.DateOffset.Value;
            dateOffsetUnit = app.DateOffsetUnit.Value;
        }
        else if (ActivityType == "Task")
        {
            Task task = (Task)ActivityObj;
            dateOffset = task.DateOffset.Value;
            dateOffsetUnit = task.DateOffsetUnit.Value;
        }
        if (dateOffset < 0)
        {
            actionType = "Before";
            dateOffset = dateOffset * -1;
        }

        switch (dateOffsetUnit)
        {
            case 0:
                strOffsetUnit = "day";
                break;
            case 1:
                strOffsetUnit = "week";
                break;
            case 2:
                strOffsetUnit = "month";
                break;
        }

        strDateOffset = dateOffset.ToString();




        //Format: 2 day(s) Before
        return string.Format("<div style='overflow:hidden;white-space:nowrap;width:98x;vertical-align:top;'>{0} {1}(s) {2}</div>", strDateOffset, strOffsetUnit, actionType);
    }

    /// <summary>
    /// Appointments list every attendee's display name separated by ", ", while tasks show their
    /// owner's display name. An appointment without users gives an empty cell.
    /// </summary>
    private string BuildActivityAssignedTo(object ActivityObj)
    {
        string strAssignedTo = string.Empty;
        string ActivityType = ActivityObj.GetType().Name;
        if (ActivityType == "Appointment")
        {
            Appointment app = (Appointment)ActivityObj;
            foreach (AppMember member in app.Users)
            {
                if (strAssignedTo == string.Empty)
                {
                    strAssignedTo = member.DisplayName;
                }
                else
                {
                    strAssignedTo = strAssignedTo + ", " + member.DisplayName;
                }
            }
        }
        else if (ActivityType == "Task")
        {
            Task task = (Task)ActivityObj;
            strAssignedTo = MaxData.GetUserDisplayNameByKey(this, uAccess, task.Owner.Value);
        }
        strAssignedTo = Server.HtmlEncode(strAssignedTo);
        // Trimming happens after encoding, so the 17-character limit applies to the encoded text.
        strAssignedTo = MaxData.TrimLongString(strAssignedTo, 17);

        return string.Format("<div style='overflow:hidden;white-space:nowrap;width:120px;'>{0}</div>", strAssignedTo);
    }


    /// <summary>
    /// A method to help translate the value of DateOffset and DateOffsetUnit into an int32 for sorting
    /// </summary>
    private Int32 DateOffsetToInt32(int offset, int offsetUnit)
    {
        switch (offsetUnit)
        {
            case 0:
                return offset * 1;
            case 1:
                return offset * 7;
            case 2:
                return offset * 30;
            default:
                return offset;
        }
    }

    /// <summary>
    /// The spacer string carries its own closing quote and a width attribute, so the concatenation
    /// below yields a complete img tag with src, width and style. A value such as "3" gives
    /// ../../images/calendar/icon3_off.gif.
    /// </summary>
    private string iconType(string iconType)
    {
        string icon = "../../images/spacer.gif' width='15px";
        if (iconType != "" && iconType != "0")
        {
            string iconPath = "../../images/calendar/icon{0}_off.gif";
            icon = String.Format(iconPath, iconType);
        }
        return "<img src='" + icon + "' style='margin-right:4px' />";
    }

    private void EnableButtons()
    {
        EnableButtons(false);
    }

    /// <summary>
    /// ForceDisable is used by GetSelectedPlan when the selected template can no longer be read, so
    /// the buttons go off even though the list still shows a selection.
    /// </summary>
    private void EnableButtons(bool ForceDisable)
    {
        bool bEnable = TemplateListBox.SelectedIndex > -1;
        if (ForceDisable)
        {
            bEnable = false;
        }
        CopyButton.Enabled = bEnable;
        ModifyButton.Enabled = bEnable;
        DeleteButton.Enabled = bEnable;

        EnforceSecurityAccess();
    }

    protected void TemplateListBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        PopulateTemplateDescription();
    }

    protected void RefreshListEventAfterModify(object sender, EventArgs e)
    {
        // Rebuilds the list after an edit and restores the previous position. If the list is now
        // shorter than that position, nothing is selected and the details keep their last content.
        // An index of -1 passes the check and clears the details.
        int iPrevSelIndex = TemplateListBox.SelectedIndex;
        TemplateListBox.Items.Clear();
        PopulateTemplateList();
        if (iPrevSelIndex < TemplateListBox.Items.Count)
        {
            TemplateListBox.SelectedIndex = iPrevSelIndex;
            PopulateTemplateDescription();
        }
    }

    /// <summary>
    /// Select the new action plan after it's created.
    /// </summary>
    protected void RefreshListEventAfterNew(object sender, EventArgs e)
    {
        int iPrevSelIndex = TemplateListBox.SelectedIndex;
        TemplateListBox.Items.Clear();
        PopulateTemplateList();

        // pre-select the new action plan. 
        // type of newPlanKey is object. after serialized, it becomes a string.
        object newPlanStateKey = Session["ActionPlanLibrary_!newPlanKey"];
        if (newPlanStateKey != null)
        {
            // A non-string session value becomes null and matches no item. If no item matches, the
            // previous position is used, as in RefreshListEventAfterModify.
            string newPlanKey = newPlanStateKey as string;
            int itemIndex = 0;
            foreach (ListItem li in TemplateListBox.Items)
            {
                if (li.Value == newPlanKey)
                {
                    iPrevSelIndex = itemIndex;
                    break;
                }
                itemIndex = itemIndex + 1;
            }
        }
        if (iPrevSelIndex < TemplateListBox.Items.Count)
        {
            TemplateListBox.SelectedIndex = iPrevSelIndex;
            PopulateTemplateDescription();
        }
    }

    /// <summary>
    /// Each label and button takes its text from the string resource manager, so the manager must
    /// already be loaded by OnInit.
    /// </summary>
    private void SetInterfaceStrings()
    {
        pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_ACTIONPLANLIBRARY_TITLE");
        //------ init labels and buttons
        TemplateListLabel.Text = m_StrResMgr.GetString(-1, "FLD_ACTIONPLANLIBRARY_TEMPLATE_LIST");
        AddButton.Text = m_StrResMgr.GetString(-1, "GEN_ACTIONPLANLIBRARY_ADD");
        CopyButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_COPY_DIALOG");
        ModifyButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_MODIFY");
        DeleteButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_DELETE");
        DescriptionMainLabel.Text = m_StrResMgr.GetString(-1, "FLD_ACTIONPLANLIBRARY_DESCRIPTION_MAIN");
        DescriptionLabel.Text = m_StrResMgr.GetString(-1, "FLD_ACTIONPLANLIBRARY_DESCRIPTION");
        TemplateAccessLabel.Text = m_StrResMgr.GetString(-1, "FLD_ACTIONPLANLIBRARY_TEMPLATE_ACCESS");
        FullAccessLabel.Text = m_StrResMgr.GetString(-1, "FLD_ACTIONPLANLIBRARY_FULL_ACCESS");
        ReadAccessLabel.Text = m_StrResMgr.GetString(-1, "FLD_ACTIONPLANLIBRARY_READ_ACCESS");
        CloseButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");
        // The delete confirmation text is placed in a hidden field so that it is sent with the
        // page.
        this.DeleteConfimHidden.Value = m_StrResMgr.GetString(-1, "MSG_ACTIONPLANLIBRARY_DELETE_CONFIRM");
    }

    protected void DeleteButton_Click(object sender, EventArgs e)
    {
        ActionPlan plan = GetSelectedPlan();
        if (plan != null)
        {
            // Rights and plan access are checked again here because disabled buttons in the
            // browser do not stop a postback from being sent.
            if (CurrentUser == null || !CurrentUser.Rights.ActionPlanLibDelete.Value || !HasFullAccess(plan))
            {
                return;
            }
            try
            {
                // Any exception from Delete ends the handler and leaves the list and the details
                // as they were.
                apAccess.Delete(plan);
            }
            catch // if there is an error, don't delete..i.e. read only access etc..
            {
                return;
            }
            int iPrevSelIndex = TemplateListBox.SelectedIndex;
            TemplateListBox.Items.Clear();
            PopulateTemplateList();

            if (TemplateListBox.Items.Count > 0)
            {
                // Keeps the same position so the next template moves into view. When the last item
                // was deleted, the new last item is selected; for example, deleting index 4 of 5
                // selects index 3.
                if (iPrevSelIndex > TemplateListBox.Items.Count - 1)
                {
                    TemplateListBox.SelectedIndex = TemplateListBox.Items.Count - 1;
                }
                else
                {
                    TemplateListBox.SelectedIndex = iPrevSelIndex;
                }
            }

            // When the list becomes empty, this disables the plan buttons.
            // PopulateTemplateDescription then clears the details and empties the grid.
            EnableButtons();
            PopulateTemplateDescription();
        }
    }

    protected override void OnInit(EventArgs e)
    {
        // Loaded here so the session-expiry texts and the grid event handler are ready before
        // Page_Load runs.
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
        interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
        interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");

        this.ActivitiesDataGrid.ItemDataBound += new DataGridItemEventHandler(ActivitiesDataGrid_ItemDataBound);
        this.Unload += new EventHandler(Dialogs_ActionPlan_ActionPlanLibrary_Unload);
    }

    //Fix the width of the columns in Opera.  
    void Dialogs_ActionPlan_ActionPlanLibrary_Unload(object sender, EventArgs e)
    {
        // More than 7 rows means eight or more get 482 pixels; seven or fewer get 502.
        if (ActivitiesDataGrid.Items.Count > 7)//there is a scrollbar, and thus smaller width
        {
            this.ActivitiesDataGrid.Width = Unit.Pixel(482);
        }
        else
        {
            this.ActivitiesDataGrid.Width = Unit.Pixel(502);
        }
    }


    /// <summary>
    /// Protected, so the page's markup can reach these session-expiry texts that OnInit fills.
    /// </summary>
    protected string interfaceStringSessionTimeout = "";
    protected string interfaceStringSessionExpired = "";
    protected string interfaceStringExpireReason = "";
    /// <summary>
    /// Copies the exception message, such as the one GetSelectedPlan throws when the session has
    /// expired during an async postback, into the error text sent back to the browser.
    /// </summary>
    protected void ScriptManager1_AsyncPostBackError(object sender, AsyncPostBackErrorEventArgs e)
    {
        this.Scriptmanager1.AsyncPostBackErrorMessage = e.Exception.Message;
    }
}
