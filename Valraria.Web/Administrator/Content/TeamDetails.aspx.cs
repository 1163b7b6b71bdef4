/*
 * Runs the admin page for creating, changing or viewing one team and its membership. On the first
 * load, Page_Load works out the page state from the query-string key and the user's rights, fills
 * both tabs, and builds a per-user membership DataTable that it stores in Session under a key kept
 * in ViewState. Later postbacks fetch that table back. The tab, grid, add/remove and group/team
 * list handlers all edit the table in memory and rebind from it. Only btnSave_Click writes to
 * storage: it saves the team, then compares the stored members with the grid rows to add, remove
 * or update members.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Administrator;
using Valraria.Data;

public partial class Content_TeamDetails : MaxAdminContentPage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Prefix for the Session key that holds the membership table; Page_Load adds a new GUID to it
    /// on each first load.
    /// </summary>
    const string SESSION_TEAMMEMBER_TABLE = "Content_TeamDetails_TeamMemberTbl";

    /// <summary>
    /// Localised string source, read from Session at the start of every request before any label is
    /// set.
    /// </summary>
    StrResourceMgr m_StrResMgr;
    /// <summary>
    /// Create, Modify or View; worked out on the first load and then read back from ViewState on
    /// each postback.
    /// </summary>
    PageState m_State;

    /// <summary>
    /// Query-string team key; it is set only on the first load and stays null on postbacks, where
    /// hdfTeamKey carries the key instead.
    /// </summary>
    string m_TeamKey;

    /// <summary>
    /// One row per selectable user, keyed by UserKey, with IsMember deciding which side of the page
    /// the user shows on; it is shared across postbacks through Session.
    /// </summary>
    DataTable m_MemberTbl;

    /// <summary>
    /// User from Session; only its UserModify right is read, to choose between Modify and View.
    /// </summary>
    User m_LoginUser;

    /// <summary>
    /// Set all the interface strings used in dislay
    /// </summary>
    private void SetInterfaceString()
    {
        ((LeftPanelMenu)Master).SetTitle(m_StrResMgr.GetString(-1, "GEN_SECTION_TITLE_TEAM"));
        // Every string here comes from the resource manager with -1 as the first argument.
        // SetGuiElementStrings later overwrites several of these controls on the first load.
        SectionTitle.Text = m_StrResMgr.GetString(-1, "GEN_TEAM_TITLE");
        btnViewInfoSave.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        btnViewInfoCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        lblName.Text = m_StrResMgr.GetString(-1, "GEN_TEAM_NAME") + ":";
        lblType.Text = m_StrResMgr.GetString(-1, "GEN_TEAM_TYPE");
        btnViewMemSave.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        btnViewMemCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        lblUsers.Text = m_StrResMgr.GetString(-1, "GEN_TEAM_AVAILABLE_USERS");
        lblMembers.Text = m_StrResMgr.GetString(-1, "GEN_TEAM_MEMBER");
        btnAdd.Text = m_StrResMgr.GetString(-1, "GEN_Add") + " >";
        btnAddAll.Text = m_StrResMgr.GetString(-1, "GEN_BTN_ADD_ALL") + " >>";
        btnRemove.Text = "< " + m_StrResMgr.GetString(-1, "GEN_BTN_REMOVE");
        btnRemoveAll.Text = "<< " + m_StrResMgr.GetString(-1, "GEN_BTN_REMOVE_ALL");
        btnAddFrom.Text = m_StrResMgr.GetString(-1, "GEN_BTN_ADD_FROM");
        btnRemoveFrom.Text = m_StrResMgr.GetString(-1, "GEN_BTN_REMOVE_FROM");
        btnListOK.Text = m_StrResMgr.GetString(-1, "GEN_BTN_OK");
        btnListCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");

        rfvTeamName.ErrorMessage = string.Format(m_StrResMgr.GetString(-1, "MSG_RequiredField"), m_StrResMgr.GetString(-1, "GEN_TEAM_NAME"));
        vcmMember.ErrorMessage = string.Format(m_StrResMgr.GetString(-1, "MSG_RequiredField"), m_StrResMgr.GetString(-1, "GEN_TEAM_NAME"));
    }


    #region Page Eventhandle


    /// <summary>
    /// Load the team and its members and set up the page
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Both Session entries are cast without checks, so a missing login or resource manager
        // fails here, before anything else runs.
        m_LoginUser = (User)Session["loggedInUser"];
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

        SetInterfaceString();
        // Grid headers are set on every request, not only the first, by column position: column 1
        // is the name, 2 the status, 3 the rights.
        gdvMembers.Columns[1].HeaderText = m_StrResMgr.GetString(-1, "FLD_TEAM_Name");
        gdvMembers.Columns[2].HeaderText = m_StrResMgr.GetString(-1, "GEN_TEAM_Status");
        gdvMembers.Columns[3].HeaderText = m_StrResMgr.GetString(-1, "GEN_TEAM_Rights");
        
        if (!IsPostBack)
        {
            SetGuiElementStrings();

            // A SalesTeam is made only to read the name field's maximum length for the textbox.
            Team team = new SalesTeam();
            txtTeamName.MaxLength = team.Name.MaximumCharacters;

            //Get the team Key from the url
            m_TeamKey = Request.QueryString["Key"];

            // The lookup runs even when the key is null; the null check below then picks Create
            // whatever the lookup returns.
            TeamAccess teamAccess = CreateTeamAccess();
            GroupAccess groupAccess = CreateGroupAccess();
            Team selTeam = teamAccess.GetTeam(m_TeamKey);

            // A missing key or an unknown team both lead to Create, so a stale link opens an empty
            // form instead of an error.
            if (m_TeamKey == null || selTeam == null)
            {
                m_State = PageState.Create;
            }
            else
            {
                // Only the UserModify right decides editing; without it an existing team opens
                // read-only in View.
                if (m_LoginUser.Rights.UserModify.Value == true)
                {
                    m_State = PageState.Modify;
                }
                else
                {
                    m_State = PageState.View;
                }
            }
            // Saved so postbacks can restore m_State without looking up the team again.
            ViewState["PageState"] = m_State;

            //set the tabs
            InitPageTabs();

            //init the general tab
            InitPage_General();
            // State goes in before data: SetPageState_General locks the type list for existing
            // teams, and SetPageData_General then selects the stored type.
            SetPageState_General(m_State);
            SetPageData_General(selTeam);

            InitPage_Members();
            // The user view is read with empty filters and zero; every row it returns becomes a
            // candidate member.
            ColumnSetupAccess colSetupAccess = CreateColumnSetupAccess();
            DataTable userListTbl = colSetupAccess.ReadUserView("", "", 0, "");

            //Set empty display name with login username in the user list
            UpdateEmptyDisplayNameForUserView(userListTbl);

            // In Create the team key is empty, so every user starts as a non-member unless the
            // member lookup returns rows for an empty key.
            m_MemberTbl = LoadTeamMembersTable(userListTbl, (selTeam == null) ? "" : selTeam.Key);
            BindUsersTree(m_MemberTbl);
            BindMemberGrid(m_MemberTbl);

            // Feeds the group/team picker used by Add From and Remove From.
            ucGroupTeamList.Teams = teamAccess.ReadList();
            ucGroupTeamList.Groups = groupAccess.GetSystemGroupList();
            // Stored under a key unique to this page instance, kept in ViewState, so open copies
            // of this page in one session each keep their own table.
            ViewState["MemberTblKey"] = SESSION_TEAMMEMBER_TABLE + Guid.NewGuid().ToString("N");
            // Postbacks find the table again through the ViewState key. The handlers change this
            // object in place and never write it back to Session.
            Session[(string)ViewState["MemberTblKey"]] = m_MemberTbl;
            SetSectionSubTitle();
        }
        else
        {
            // The cast assumes the first load stored PageState; if ViewState is missing it throws.
            m_State = (PageState)ViewState["PageState"];

            // If the Session entry has gone (for example after a session expiry), m_MemberTbl is
            // null here, and the handlers that use it fail.
            m_MemberTbl = (DataTable)Session[(string)ViewState["MemberTblKey"]];
        }
        // hdfTeamKey gets the query key only in Modify, and btnSave_Click uses that field to
        // reload the team and its stored members. In Create and View it is empty.
        if (m_State == PageState.Modify)
        {
            hdfTeamKey.Value = Request.QueryString["Key"];
        }
        else
        {
            hdfTeamKey.Value = "";
        }
    }

    /// <summary>
    /// Set the sub title according to current page and tab selected
    /// </summary>
    private void SetSectionSubTitle()
    {
        // The sub-title joins two resource strings: one for Create versus Modify/View, one for the
        // visible tab or list operation.
        string strTeamTitle;
        string strTabTitle;

        if (m_State == PageState.Create)
        {
            strTeamTitle = m_StrResMgr.GetString(-1, "GEN_TEAM_TITLE_AddTeam");
        }
        else
        {
            strTeamTitle = m_StrResMgr.GetString(-1, "GEN_TEAM_TITLE_ModifyTeam");
        }

        // Root view 0 holds the tabs; any other index is the group/team list. There the wording
        // follows hdfOprCommand, for example "Add" gives AddTeam/ModifyTeam plus " - " plus the
        // AddFrom string.
        if (mtvRoot.ActiveViewIndex == 0)
        {
            if (mtvTeamInfo.ActiveViewIndex == 0) //General Info Tab
            {
                strTabTitle = m_StrResMgr.GetString(-1, "GEN_TEAM_TITLE_GeneralInfo");
            }
            else //Team Member Tab
            {
                strTabTitle = m_StrResMgr.GetString(-1, "GEN_TEAM_TITLE_TeamMembers");
            }
        }
        else //List Member View
        {
            // Any value other than "ADD", compared without regard to case, counts as Remove,
            // including an empty field.
            if (hdfOprCommand.Value.ToUpper() == "ADD")
            {
                strTabTitle = m_StrResMgr.GetString(-1, "GEN_TEAM_TITLE_AddFrom");
            }
            else //Remove
            {
                strTabTitle = m_StrResMgr.GetString(-1, "GEN_TEAM_TITLE_RemoveFrom");
            }
        }

        SectionSubTitle.Text = strTeamTitle + " - " + strTabTitle;
    }

    /// <summary>
    /// Set the interface label strings
    /// </summary>
    private void SetGuiElementStrings()
    {
        // Runs after SetInterfaceString on the first load only, so on that request these keys win
        // for the controls both methods set. Postbacks show SetInterfaceString's values.
        btnViewInfoSave.Text = btnViewMemSave.Text = m_StrResMgr.GetString(-1, "GEN_Save");
        btnViewInfoCancel.Text = btnViewMemCancel.Text = m_StrResMgr.GetString(-1, "GEN_Cancel");
        lblName.Text = m_StrResMgr.GetString(-1, "FLD_TEAM_Name") + ":";
        lblType.Text = m_StrResMgr.GetString(-1, "FLD_TEAM_Type") + ":";
        lblUsers.Text = m_StrResMgr.GetString(-1, "GEN_TEAM_AvailableUsers") + ":";
        lblMembers.Text = m_StrResMgr.GetString(-1, "GEN_TEAM_Members") + ":";
        btnAdd.Text = m_StrResMgr.GetString(-1, "GEN_Add") + " >";
        btnAddAll.Text = m_StrResMgr.GetString(-1, "GEN_BTN_ADD_ALL") + " >>";
        btnRemove.Text = "< " + m_StrResMgr.GetString(-1, "GEN_BTN_REMOVE");
        btnRemoveAll.Text = "<< " + m_StrResMgr.GetString(-1, "GEN_BTN_REMOVE_ALL");
        btnAddFrom.Text = m_StrResMgr.GetString(-1, "GEN_BTN_AddFrom");
        btnRemoveFrom.Text = m_StrResMgr.GetString(-1, "GEN_BTN_RemoveFrom");
        SectionTitle.Text = m_StrResMgr.GetString(-1, "GEN_Teams");
    }

    /// <summary>
    /// Set empty display name of user view with login username
    /// </summary>
    private void UpdateEmptyDisplayNameForUserView(DataTable userTbl)
    {
        // Rows with a null or empty DATA0002 take DATA0001's value in DATA0002 and SORT0002. This
        // must run before LoadTeamMembersTable copies DATA0002 into DisplayName.
        foreach (DataRow aRow in userTbl.Rows)
        {
            if (string.IsNullOrEmpty(aRow["DATA0002"].ToString()))
            {
                aRow["DATA0002"] = aRow["SORT0002"] = aRow["DATA0001"];
            }
        }
    }

    #endregion

    #region PageTabs

    /// <summary>
    /// Init page tabs
    /// </summary>
    private void InitPageTabs()
    {
        //Add the General tab
        pgtTabs.Tabs.Add("General", m_StrResMgr.GetString(-1, "GEN_TEAM_General"));

        //Add the Members tab
        pgtTabs.Tabs.Add("Members", m_StrResMgr.GetString(-1, "GEN_TEAM_Members"));
    }

    /// <summary>
    /// The event handler when the user click on one of the page tab headers
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void pgtTabs_TabClicked(object sender, Controls_PageTabs.Tab e)
    {
        // Ids are upper-cased, so "members" and "Members" both match; an unknown id changes no
        // view but still refreshes the sub-title.
        switch (e.Id.ToUpper())
        {
            case "GENERAL":
                //Set the GenenralTabContent View (view 0) to be the current visible tab...
                mtvTeamInfo.SetActiveView(vueGeneral);
                break;
            case "MEMBERS":
                //Set the MemberTabContent View (view 1) to be the current visible tab...
                mtvTeamInfo.SetActiveView(vueMembers);
                break;
        }
        SetSectionSubTitle();
    }

    #endregion
    #region General Tab

    /// <summary>
    /// Init page data
    /// </summary>
    private void InitPage_General()
    {
        // Item values "0" and "1" equal their positions. btnSave_Click reads SelectedValue while
        // SetPageData_General and GetPageData_General use SelectedIndex, so the two must stay
        // equal.
        ListItem team = new ListItem();
        team.Text = m_StrResMgr.GetString(-1, "GEN_Sales");
        team.Value = "0";
        ddlTeamType.Items.Add(team);
        team = new ListItem();
        team.Text = m_StrResMgr.GetString(-1, "GEN_Marketing");
        team.Value = "1";
        ddlTeamType.Items.Add(team);
        // Reads m_State, so Page_Load has to set the state before calling this.
        if (m_State == PageState.View)
        {
            btnViewInfoSave.Enabled = panViewGeneral.Enabled = false;
        }
        else
        {
            btnViewInfoSave.Enabled = panViewGeneral.Enabled = true;
        }
    }

    /// <summary>
    /// Enable the team type selection only when creating a team
    /// </summary>
    /// <param name="pageState"></param>
    private void SetPageState_General(PageState pageState)
    {
        // The team type can be chosen only at creation; for existing teams it stays as stored.
        if (pageState == PageState.Create) //Create
        {
            ddlTeamType.Enabled = true;
        }
        else
        {
            ddlTeamType.Enabled = false;
        }
    }

    /// <summary>
    /// Loads the textbox and type list from the team, or clears them to an empty name and the first
    /// type when no team was found.
    /// </summary>
    private void SetPageData_General(Team team)
    {
        if (team != null)
        {
            txtTeamName.Text = team.Name.Value;
            // Team.Type is used directly as a list position, so a value outside 0–1 would make
            // SelectedIndex throw.
            ddlTeamType.SelectedIndex = team.Type;
        }
        else
        {
            txtTeamName.Text = "";
            ddlTeamType.SelectedIndex = 0;
        }
    }

    /// <summary>
    /// Returns the name text and the type as a list position (0 or 1), not as the item's string
    /// value.
    /// </summary>
    private void GetPageData_General(out string teamName, out int teamType)
    {
        teamName = txtTeamName.Text;
        teamType = ddlTeamType.SelectedIndex;
    }

    #endregion

    #region Members Tab


    /// <summary>
    /// Init members tab
    /// </summary>
    private void InitPage_Members()
    {
        // In View, save, the member panel and the user tree are all disabled, so the membership
        // cannot be edited.
        if (m_State == PageState.View)
        {
            btnViewMemSave.Enabled = panViewMember.Enabled = utvUsers.Enabled = false;
        }
        else
        {
            btnViewMemSave.Enabled = panViewMember.Enabled = utvUsers.Enabled = true;
        }
    }

    /// <summary>
    /// Generate members table
    /// </summary>
    private DataTable CreateTeamMembersTable()
    {
        // IsMember splits rows between the user tree (false) and the member grid (true).
        // MemberRole and MemberRight hold list positions that are cast to the member enums on
        // save.
        DataTable table = new DataTable();
        table.Columns.Add("UserKey", typeof(string));
        table.Columns.Add("DisplayName", typeof(string));
        table.Columns.Add("Department", typeof(string));
        table.Columns.Add("IsMember", typeof(bool));
        table.Columns.Add("MemberRole", typeof(int));
        table.Columns.Add("MemberRight", typeof(int));
        table.Columns.Add("Checked", typeof(bool));
        // The primary key is what lets Rows.Find look users up by key throughout the page, and it
        // also means a repeated key would make Rows.Add throw.
        table.PrimaryKey = new DataColumn[] { table.Columns["UserKey"]};
        return table;
    }

    /// <summary>
    /// load the members table
    /// </summary>
    /// <returns></returns>
    private DataTable LoadTeamMembersTable(DataTable userListTbl, string teamKey)
    {
        // Every user is added first as a non-member with role 0 and right 0; the stored member
        // list then marks real members.
        DataTable tbl = CreateTeamMembersTable();
        foreach(DataRow row in userListTbl.Rows) 
        {
            DataRow dr = tbl.NewRow();
            dr["UserKey"] = row["Key"];
            // Names and departments are HTML-encoded when the row is built, so the tree and grid
            // get encoded text.
            dr["DisplayName"] = Server.HtmlEncode(row["DATA0002"].ToString());
            dr["Department"] = Server.HtmlEncode(row["DATA0005"].ToString());
            dr["IsMember"] = false;
            dr["MemberRole"] = 0;
            dr["MemberRight"] = 0;
            dr["Checked"] = false;
            tbl.Rows.Add(dr);
        }
        TeamAccess teamAccess = CreateTeamAccess();
        TeamMemberList teamMemberList = teamAccess.GetTeamMemberList(teamKey);
        foreach (TeamMember teamMember in teamMemberList)
        {
            // Members whose user is missing from the user view are not found and are left out, so
            // they never appear in the grid.
            DataRow selRow = tbl.Rows.Find(teamMember.User);
            if (selRow != null)
            {
                selRow["IsMember"] = true;
                selRow["MemberRole"] = (int)teamMember.MemberRole;
                selRow["MemberRight"] = (int)teamMember.MemberRight;
            }
        }
        return tbl;
    }

    /// <summary>
    /// Bind user tree with user not in members list
    /// </summary>
    /// <param name="memTable"></param>
    private void BindUsersTree(DataTable memTable)
    {
        // Non-members only, grouped by department and then sorted by display name inside each
        // department.
        DataView dv = new DataView(memTable);
        dv.RowFilter = "IsMember=false";
        dv.Sort = "Department ASC, DisplayName";
        utvUsers.BindData(dv);
    }

    /// <summary>
    /// Bind the member table the gridview by member only
    /// </summary>
    /// <param name="memTable"></param>
    private void BindMemberGrid(DataTable memTable)
    {
        // The sort defaults to DisplayName ASC the first time and then keeps whatever
        // gdvMembers_Sorting last stored.
        DataView dv = new DataView(memTable);
        if (ViewState["SortField"] == null)
            ViewState["SortField"] = "DisplayName";
        if (ViewState["SortDirection"] == null)
            ViewState["SortDirection"] = "ASC";

        dv.RowFilter = "IsMember=true";
        dv.Sort = ViewState["SortField"] + " " + ViewState["SortDirection"];

        gdvMembers.DataSource = dv;
        // DataBind raises gdvMembers_RowDataBound for each row, which sets the role and right
        // lists from m_MemberTbl.
        gdvMembers.DataBind();

        bool isLeaderSet = false;
        // The same view is filtered again after binding, only to count members whose role is 1
        // (leader); the grid is not affected.
        dv.RowFilter = "MemberRole=1" + " AND " + "IsMember=true";
        if (dv.Count > 0)
            isLeaderSet = true;

        SetGridMemberRoleControls(isLeaderSet);
    }

    private void SetMembersPageState(PageState pageState)
    {
    }

    /// <summary>
    /// Adjust the gridview member role control if a leader is setted
    /// </summary>
    /// <param name="isLeaderSet"></param>
    private void SetGridMemberRoleControls(bool isLeaderSet)
    {
        // When a leader exists, every row whose role list is at position 0 is disabled. Only the
        // leader's row stays editable, which keeps a second leader from being picked. With no
        // leader, all role lists are enabled.
        foreach (GridViewRow dgrItem in gdvMembers.Rows)
        {
            DropDownList ddl = (DropDownList)dgrItem.FindControl("ddlMemberRole");
            if (isLeaderSet && ddl.SelectedIndex == 0)
                ddl.Enabled = false;
            else
                ddl.Enabled = true;
        }
    }

    #endregion

    #region Member Gridview events handler

    /// <summary>
    /// Preserve the check status of checkboxes
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gdvMembers_Sorting(object sender, GridViewSortEventArgs e)
    {
        // Rebinding would clear the member checkboxes, so checked user keys are saved first and
        // restored after the grid is rebuilt.
        System.Collections.Hashtable checkedTable = new System.Collections.Hashtable();
        foreach (GridViewRow dgrItem in gdvMembers.Rows)
        {
            CheckBox chkMember = (CheckBox)dgrItem.FindControl("chkMember");
            if (chkMember.Checked)
            {
                HiddenField hdfUserKey = (HiddenField)dgrItem.FindControl("hdfUserKey");
                checkedTable.Add(hdfUserKey.Value, true);
            }
        }
        //sort the member grid
        if (ViewState["SortField"].ToString().ToUpper() != e.SortExpression.ToUpper())
        {
            ViewState["SortField"] = e.SortExpression;
        }
        else
        {
            if (ViewState["SortDirection"].ToString() == "ASC")
            {
                ViewState["SortDirection"] = "DESC";
            }
            else
            {
                ViewState["SortDirection"] = "ASC";
            }
        }
        // Uses the sort just stored in ViewState; rows that are no longer on the grid cannot have
        // their checks restored.
        BindMemberGrid(m_MemberTbl);

        foreach (GridViewRow dgrItem in gdvMembers.Rows)
        {
            HiddenField hdfUserKey = (HiddenField)dgrItem.FindControl("hdfUserKey");

            if (checkedTable[hdfUserKey.Value] != null)
            {
                CheckBox chkMember = (CheckBox)dgrItem.FindControl("chkMember");
                chkMember.Checked = true;
            }
               
        }
    }

    /// <summary>
    /// When a row is bound, we need to restore the controls' value using datarow from memTable
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gdvMembers_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        //check if current row is datarow
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            //get user key
            HiddenField hdfUserKey = (HiddenField)e.Row.FindControl("hdfUserKey");

            //get the datarow in memTable with userkey as primary key
            DataRow drMem = m_MemberTbl.Rows.Find(hdfUserKey.Value);
            // Rows whose key is not in m_MemberTbl keep the template's default selections.
            if (drMem != null)
            {
                DropDownList ddlMemberRole = (DropDownList)e.Row.FindControl("ddlMemberRole");
                DropDownList ddlMemberRight = (DropDownList)e.Row.FindControl("ddlMemberRight");
                // Stored integers are used as list positions, so the role and right lists must
                // have at least as many items as the largest stored value.
                ddlMemberRole.SelectedIndex = (int)drMem["MemberRole"];
                // A leader row always shows right 0 and cannot change it, whatever MemberRight
                // holds.
                if (ddlMemberRole.SelectedIndex == 1) //Leader
                {
                    ddlMemberRight.Enabled = false;
                    ddlMemberRight.SelectedIndex = 0;
                }
                else
                {
                    ddlMemberRight.Enabled = true;
                    ddlMemberRight.SelectedIndex = (int)drMem["MemberRight"];
                }
            }
        }
    }

    /// <summary>
    /// Update the memTable if selectedindex changed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ddlMemberRole_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The grid row is found through the dropdown's naming container, and its hidden user key
        // then gives the table row.
        DropDownList ddlMemberRole = (DropDownList)sender;
        GridViewRow dgrItem = (GridViewRow)ddlMemberRole.NamingContainer;
        DropDownList ddlMemberRight = (DropDownList)dgrItem.FindControl("ddlMemberRight");

        HiddenField hdfUserKey = (HiddenField)dgrItem.FindControl("hdfUserKey");
        DataRow drMem = m_MemberTbl.Rows.Find(hdfUserKey.Value);
        if (drMem != null)
        {
            // Only the role is written; for a leader MemberRight is left as it was, so changing
            // back from leader shows the earlier right again.
            drMem["MemberRole"] = ddlMemberRole.SelectedIndex;

            if (ddlMemberRole.SelectedIndex == 1) //Leader
            {
                ddlMemberRight.SelectedIndex = 0;
                ddlMemberRight.Enabled = false;
                // Locks every other row's role list at position 0, so no second leader can be
                // picked.
                SetGridMemberRoleControls(true);
            }
            else
            {
                ddlMemberRight.SelectedIndex = (int)drMem["MemberRight"];
                ddlMemberRight.Enabled = true;
                // Unlocks every role list. After the leader steps down, any member may become
                // leader.
                SetGridMemberRoleControls(false);
            }
        }
    }

    protected void ddlMemberRight_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Writes the chosen right position straight into the table row; the form controls are not
        // updated.
        DropDownList ddlMemberRight = (DropDownList)sender;
        GridViewRow dgrItem = (GridViewRow)ddlMemberRight.NamingContainer;
        HiddenField hdfMemberRight = (HiddenField)dgrItem.FindControl("hdfMemberRight");
        HiddenField hdfUserKey = (HiddenField)dgrItem.FindControl("hdfUserKey");
        DataRow drMem = m_MemberTbl.Rows.Find(hdfUserKey.Value);
        if (drMem != null)
        {
            drMem["MemberRight"] = ddlMemberRight.SelectedIndex;
        }
    }

    #endregion

    #region Members Buttons Events Handler

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // Keys not found in the table are skipped. Each found user becomes a member with role 0
        // and right 2, even if it was already a member.
        System.Collections.Specialized.StringCollection users = utvUsers.GetCheckedUsers();
        foreach (string sKey in users)
        {
            DataRow selRow = m_MemberTbl.Rows.Find(sKey);
            if (selRow != null)
            {
                selRow["IsMember"] = true;
                selRow["MemberRole"] = 0;
                selRow["MemberRight"] = 2;
            }
        }
        // Both lists are rebound so the added users leave the tree and appear in the grid.
        BindUsersTree(m_MemberTbl);
        BindMemberGrid(m_MemberTbl);
    }

    /// <summary>
    /// Iterates all data rows in the member table and set IsMember to true for that row
    /// </summary>
    protected void btnAddAll_Click(object sender, EventArgs e)
    {
        // Existing members are left alone and keep their role and right; only non-members are
        // added with role 0 and right 2.
        foreach (DataRow dr in m_MemberTbl.Rows)
        {
            if ((bool)dr["IsMember"] == false)
            {
                dr["IsMember"] = true;
                dr["MemberRole"] = 0;
                dr["MemberRight"] = 2;
            }
                
        }
        BindUsersTree(m_MemberTbl);
        BindMemberGrid(m_MemberTbl);
    }

    /// <summary>
    /// Set the selected member in the member list to non-member
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnRemove_Click(object sender, EventArgs e)
    {
        // Only rows on the grid with a checked box are removed. Role and right are reset to 0 and
        // 2, so re-adding starts from the defaults.
        foreach (GridViewRow dgrItem in gdvMembers.Rows)
        {
            CheckBox chkMember = (CheckBox)dgrItem.FindControl("chkMember");
            if (chkMember.Checked)
            {
                HiddenField hdfUserKey = (HiddenField)dgrItem.FindControl("hdfUserKey");
                DataRow drMem = m_MemberTbl.Rows.Find(hdfUserKey.Value);
                if (drMem != null)
                {
                    drMem["IsMember"] = false;
                    drMem["MemberRole"] = 0;
                    drMem["MemberRight"] = 2;
                }
            }
        }
        BindUsersTree(m_MemberTbl);
        BindMemberGrid(m_MemberTbl);
    }

    /// <summary>
    /// Remove all members
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnRemoveAll_Click(object sender, EventArgs e)
    {
        // Every member goes back to the user tree with role 0 and right 2.
        foreach (DataRow dr in m_MemberTbl.Rows)
        {
            if ((bool)dr["IsMember"])
            {
                dr["IsMember"] = false;
                dr["MemberRole"] = 0;
                dr["MemberRight"] = 2;
            }
        }
        BindUsersTree(m_MemberTbl);
        BindMemberGrid(m_MemberTbl);
    }

    /// <summary>
    /// Switch to MembersListView to add selected group and user members
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnAddFrom_Click(object sender, EventArgs e)
    {
        //clear all the checkboxes checked in groupteamlistctrl
        ucGroupTeamList.ClearAll();

        // Switches the whole page to the group/team picker. "Add" is kept in a hidden field so
        // btnListOK_Click and the sub-title can still read it after the next postback.
        mtvRoot.ActiveViewIndex = (int)SubView.GroupTeamList;
        hdfOprCommand.Value = "Add";

        //Change the page title
        SetSectionSubTitle();
    }

    /// <summary>
    /// Switch to MembersListView to remove selected group and user members
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnRemoveFrom_Click(object sender, EventArgs e)
    {
        //clear all the checkboxes checked in groupteamlistctrl
        ucGroupTeamList.ClearAll();

        // Same picker as Add From; only the hidden operation value differs, and that value decides
        // what OK does.
        mtvRoot.ActiveViewIndex = (int)SubView.GroupTeamList;
        hdfOprCommand.Value = "Remove";

        //change the page title str
        SetSectionSubTitle();
    }

    #endregion

    #region Group/Team Member Buttons

    /// <summary>
    /// Get all the users' key of the selected teams and groups
    /// </summary>
    /// <param name="selGroups">selected groups</param>
    /// <param name="selTeams">selected teams</param>
    /// <returns>the hashtable contains all the keys of users from both the selected teams and groups</returns>
    private System.Collections.Hashtable	GetUsersFromSelectedTeamsAndGroups(System.Collections.Specialized.StringCollection selGroups, System.Collections.Specialized.StringCollection selTeams)
    {
        // The user key is both key and value. Indexer assignment makes a user found in several
        // teams or groups count once instead of throwing, as Add would.
        System.Collections.Hashtable usersKey = new System.Collections.Hashtable();
        
        // Makes one member-list lookup per selected team and one per selected group; the two
        // result sets are merged.
        TeamAccess teamAccess = CreateTeamAccess();
        foreach (string aSelTeamKey in selTeams)
        {
            TeamMemberList teamMembers = teamAccess.GetTeamMemberList(aSelTeamKey);
            foreach (TeamMember teamMember in teamMembers)
            {
                usersKey[teamMember.User] = teamMember.User;
            }
        }

        GroupAccess grpAccess = CreateGroupAccess();
        foreach (string aSelGroupKey in selGroups)
        {
            GroupMemberList grpMembers = grpAccess.GetGroupMemberList(aSelGroupKey);
            foreach (GroupMember grpMember in grpMembers)
            {
                usersKey[grpMember.User] = grpMember.User;
            }
        }
        return usersKey;
    }

    /// <summary>
    /// Update the member in member list include both user and groups
    /// </summary>
    protected void btnListOK_Click(object sender, EventArgs e)
    {		
        // The control returns groups first and teams second, in that order of out parameters.
        System.Collections.Specialized.StringCollection SelectedTeams ,SelectedGroups;
        ucGroupTeamList.GetSelectedGroupsAndTeams(out SelectedGroups, out SelectedTeams);
        System.Collections.Hashtable users = GetUsersFromSelectedTeamsAndGroups(SelectedGroups, SelectedTeams);
        //update memtable
        foreach(string key in users.Keys)
        {
            // Users from the chosen teams or groups who are not in m_MemberTbl are skipped
            // silently.
            DataRow drMem = m_MemberTbl.Rows.Find(key);
            if (drMem != null)
            {
                //depending on operation
                if (hdfOprCommand.Value.ToUpper() == "ADD")
                {
                    // Existing members keep their role and right; new members start with role 0
                    // and right 2, as with a direct add.
                    if ((bool)drMem["IsMember"] == false)
                    {
                        // Example: a user who is already a member as leader with right 1 stays
                        // leader with right 1; a non-member becomes role 0 and right 2.
                        drMem["MemberRole"] = 0;
                        drMem["MemberRight"] = 2;
                    }
                    drMem["IsMember"] = true;
                }
                else //Remove member
                {
                    // Remove clears membership whether or not the user was a member, and resets
                    // role and right to the defaults.
                    drMem["IsMember"] = false;
                    drMem["MemberRole"] = 0;
                    drMem["MemberRight"] = 2;
                }
            }
        }

        //now exit from Members List View
        BindUsersTree(m_MemberTbl);
        // Rebinds both lists before going back to the tab view, so the new membership shows at
        // once.
        BindMemberGrid(m_MemberTbl);

        // Goes back to the team view; the tab that was active before the picker opened is kept.
        mtvRoot.SetActiveView(vueTeamInfo); //TeamInfo View
        //Change the page title
        SetSectionSubTitle();
    }

    protected void btnListCancel_Click(object sender, EventArgs e)
    {
        // Leaves the picker without touching m_MemberTbl; checks made in the picker are cleared
        // the next time it opens.
        mtvRoot.SetActiveView(vueTeamInfo);//TeamInfo View

        //Change the page title
        SetSectionSubTitle();
    }

    #endregion

    #region Save and Cancle Buttons Events

    /// <summary>
    /// The name check runs on the server so the save stops here even without client validation; it
    /// moves to the General tab so the message can be seen.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        if (txtTeamName.Text == "")
        {
            //show the details tab
            pgtTabs.SetActiveTab(0);
            mtvTeamInfo.SetActiveView(vueGeneral);
            //show the err msg
            rfvTeamName.IsValid = false;
            return;
        }
        //the operation is successful or not
        bool isOpSuccess = true;

        //Get a team access object
        TeamAccess teamAccess = CreateTeamAccess();
        //Declare a team object
        Team team;

        // A new team's class depends on the selected value, 0 for sales and anything else for
        // marketing; its type cannot be changed after this.
        if (m_State == PageState.Create)
        {
            //Get an instance of either SalesTeam or MarketingTeam depend on the selected value
            //0 for sales team, 1 for marketing team
            if (Convert.ToInt16(ddlTeamType.SelectedValue) == 0)
            {
                team = new SalesTeam();
            }
            else
            {
                team = new MarketingTeam();
            }
            team.Name.Value = txtTeamName.Text;

            try
            {
                // An insert failure shows its message and stops the member update, and there is no
                // redirect.
                teamAccess.Insert(team);
            }
            catch (Exception err)
            {
                lblErrMsg.Text = err.Message;
                isOpSuccess = false;
            }
        }
        else
        {
            // The team is loaded again by the hidden key instead of using the first-load data, so
            // a team deleted meanwhile gives the not-found message.
            team = teamAccess.GetTeam(hdfTeamKey.Value);
            if (team != null)
            {
                team.Name.Value = txtTeamName.Text;

                try
                {
                    teamAccess.Update(team);
                }
                catch (Exception err)
                {
                    lblErrMsg.Text = err.Message;
                    isOpSuccess = false;
                }
            }
            else
            {
                lblErrMsg.Text = m_StrResMgr.GetString(-1, "GEN_TEAM_NOT_EXIST");
                isOpSuccess = false;
            }

        }
        if (isOpSuccess)
        {
            // The stored members are read by the hidden key, and the grid rows are the target
            // list. Rows filtered out of the grid count as non-members.
            TeamMemberList memList = teamAccess.GetTeamMemberList(hdfTeamKey.Value);
            TeamMemberList memAdd = new TeamMemberList();
            TeamMemberList memDelete = new TeamMemberList();
            TeamMemberList memUpdate = new TeamMemberList();

            // Each stored member is matched to a grid row by user key. A match with a different
            // role or right goes to the update list, and a stored member with no row goes to the
            // delete list.
            foreach (TeamMember item in memList)
            {
                bool isMember = false;
                foreach (GridViewRow dgrItem in gdvMembers.Rows)
                {
                    HiddenField hdfUserKey = (HiddenField)dgrItem.FindControl("hdfUserKey");
                    if (hdfUserKey.Value == item.User)
                    {
                        DropDownList ddrMemberRight = (DropDownList)dgrItem.FindControl("ddlMemberRight");
                        DropDownList ddrMemberRole = (DropDownList)dgrItem.FindControl("ddlMemberRole");
                        if ((int)item.MemberRight != ddrMemberRight.SelectedIndex ||
                                (int)item.MemberRole != ddrMemberRole.SelectedIndex)
                        {
                            // Dropdown positions are cast straight to the rights and roles enums,
                            // so item order must match the enum values.
                            item.MemberRight = (TeamMemberRights)ddrMemberRight.SelectedIndex;
                            item.MemberRole = (TeamMemberRoles)ddrMemberRole.SelectedIndex;
                            memUpdate.Add(item);
                        }
                        isMember = true;
                        break;
                    }
                }
                if (isMember == false)
                {
                    memDelete.Add(item);
                }
            }
            // Grid rows with no stored member become new members of team.Key, using the row's
            // current role, right and name label.
            foreach (GridViewRow dgrItem in gdvMembers.Rows)
            {
                bool exist = false;
                foreach (TeamMember item in memList)
                {
                    HiddenField hdfUserKey = (HiddenField)dgrItem.FindControl("hdfUserKey");
                    if (hdfUserKey.Value == item.User)
                    {
                        exist = true;
                        break;
                    }
                }
                if (exist == false)
                {
                    TeamMember aNewMem = new TeamMember(team.Key, ((HiddenField)dgrItem.FindControl("hdfUserKey")).Value);
                    aNewMem.MemberRight = (TeamMemberRights)((DropDownList)dgrItem.FindControl("ddlMemberRight")).SelectedIndex;
                    aNewMem.MemberRole = (TeamMemberRoles)((DropDownList)dgrItem.FindControl("ddlMemberRole")).SelectedIndex;
                    aNewMem.UserName = ((Label)dgrItem.FindControl("lblMemberName")).Text;
                    
                    memAdd.Add(aNewMem);
                }
            }
            //execute the add memeber
            try
            {
                // Adds run first, then deletes, then updates, all in one try. The first exception
                // stops the remaining calls, and the ones already done stay saved.
                foreach (TeamMember aNewMem in memAdd)
                {
                        teamAccess.AddTeamMember(aNewMem);
                }
                foreach (TeamMember aNewMem in memDelete)
                {
                    teamAccess.RemoveTeamMember(aNewMem);
                }
                foreach (TeamMember aNewMem in memUpdate)
                {
                    teamAccess.UpdateTeamMember(aNewMem);
                }
            }
            catch (Exception err)
            {
                lblErrMsg.Text = err.Message;
                isOpSuccess = false;
            }


        }
        // The page redirects only when the team save and all member changes succeeded; otherwise
        // it stays on the page with the error text.
        if (isOpSuccess)
        {
            Response.Redirect("Teams.aspx?CID=team");
        }

    }

    /// <summary>
    /// Redirect to main team page when cancelling
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Leaves without saving; the edits held in m_MemberTbl are dropped.
        Response.Redirect("Teams.aspx?CID=team");
    }
    #endregion
}
