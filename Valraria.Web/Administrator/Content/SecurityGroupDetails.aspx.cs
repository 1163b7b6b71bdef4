/*
 * Serves an administrator page for creating or editing a security group: its name and ID, its
 * access rights, its member list, and the rights of any single member. On first load it decides
 * between New, Modify and View from the query-string key and the logged-in user's rights. It
 * caches the full user table in Session and the page state in ViewState so postbacks can rebuild
 * everything without rereading. Membership is never held server-side between postbacks: each
 * member action rebuilds a fresh table from the cached users, marks members from the keys
 * currently in the member grid, then rebinds the grid (members) and the user tree (non-members).
 * Saving writes the group, then its rights, then the membership difference, and stops at the first
 * failure.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Collections.Specialized;

using Valraria.Administrator;
using Valraria.Data;
using Valraria.Web.UI;

public partial class Content_SecurityGroupDetails :MaxAdminContentPage
{
   /// <summary>
   /// Restored from ViewState on every postback; it drives which save path is taken and whether the
   /// tabs are editable.
   /// </summary>
   private PageState m_State;
   /// <summary>
   /// The full user list, read once on first load and shared with later postbacks through Session;
   /// every member table is rebuilt from it.
   /// </summary>
   private DataTable m_UsersTbl;
   /// <summary>
   /// Taken from Session on each request; its rights decide between Modify and View when an
   /// existing group is opened.
   /// </summary>
   private User m_LoginUser;
   /// <summary>
   /// Supplies every label, button text and message on the page; it is read from Session before any
   /// other step uses it.
   /// </summary>
   private StrResourceMgr m_StrResMgr;

   /// <summary>
   /// Runs before any control event handler, so the session-backed fields are always set by the
   /// time a button or tab handler uses them.
   /// </summary>
   protected void Page_Load(object sender, EventArgs e)
    {
        // Read on every request, postback or not, because event handlers rely on both fields.
        m_LoginUser = (User)Session["loggedInUser"];
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"] ;
        ((LeftPanelMenu)this.Master).SetTitle(m_StrResMgr.GetString(-1, "GEN_SECTION_TITLE_SECGRP"));

        // Everything inside runs only on first load; postbacks only restore state, leaving control
        // values to ViewState.
        if (!IsPostBack)
        {
            SetInterfaceStrings();

            Group newGroup = new Group();
            // Text box limits come from the field sizes of a blank Group, so input can never
            // exceed what the data object accepts.
            txtName.MaxLength = newGroup.Name.MaximumCharacters;
            txtID.MaxLength = newGroup.Id.MaximumCharacters;


            InitPageTabs();

            GroupAccess gpAccess = CreateGroupAccess();
            Group group = null;

            string groupKey = Request.QueryString["Key"];

            // The key is looked up only when MxKey reports it is for a Group; any other key, or
            // none, opens the page in New state.
            MxKey mxKey = new MxKey(groupKey);
            if (mxKey.IsForObject("Group"))
            {
                group = gpAccess.GetGroup(groupKey);
                // A group key that finds no group also falls back to New, with the hidden key
                // cleared so saving inserts rather than updates.
                if (group != null)
                {
                   hdfGroupKey.Value  = groupKey;

                    // Users with the UserModify right get an editable page; everyone else gets a
                    // read-only View.
                    if (m_LoginUser.Rights.UserModify.Value == true)
                        m_State = PageState.Modify;
                    else
                        m_State = PageState.View;
                }
                else
                {
                    m_State = PageState.New;
                    hdfGroupKey.Value = "";
                }
            }
            else
            {
                hdfGroupKey.Value = "";
                m_State = PageState.New;
            }

            // The user table is read with blank and zero arguments and then cached in Session, so
            // later postbacks reuse it without another read.
            ColumnSetupAccess colsetAccess = CreateColumnSetupAccess();
            m_UsersTbl = colsetAccess.ReadUserView("", "", 0, "");
            UpdateEmptyDisplayNameForUserView(m_UsersTbl);
            Session[enumSessionKeys.Content_SecurityGroupDetails_UserListTable.ToString()] = m_UsersTbl;
            // Stored so postbacks can restore the state that first load decided.
            ViewState[enumViewStateKeys.PageState.ToString()] = m_State;

            // Both tab setups depend on m_State, so they must run after it is decided above.
            InitTab_General();
            InitTab_Member();

            if (group != null)
            {
                // All four right lists are fetched by the hidden key that was set when the group
                // was found.
                RightList permissionList = gpAccess.GetGroupPermissionRights(hdfGroupKey.Value);
                RightList privilegeList = gpAccess.GetGroupPrivilegeRights(hdfGroupKey.Value);
                RightList userRoleList = gpAccess.GetGroupUserRoleRights(hdfGroupKey.Value);
                RightList printingList = gpAccess.GetGroupPrintingRights(hdfGroupKey.Value);

                SetPageData_General(group, permissionList, privilegeList, userRoleList, printingList);

                #region Get original AllowPrivate/PublicEntries value
                // The original AllowPrivateEntries and AllowPublicEntries values are kept in
                // ViewState so the save handler can tell whether either one was newly granted. For
                // a new group they stay null, and the save handler then skips that comparison.
                foreach (SecurityPrivilege item in privilegeList)
                {
                    if (item.RightCode == RightCodePrivileges.AllowPrivateEntries)
                    {
                        ViewState["__OldAllowPrivateEntriesVal"] = item.Access;
                    }
                    if (item.RightCode == RightCodePrivileges.AllowPublicEntries)
                    {
                        ViewState["__OldAllowPublicEntriesVal"] = item.Access;
                    }
                }
                #endregion
            }
            else
            {
                // A new group binds the rights control with null lists and clears the name and ID.
                SetPageData_General(null, null, null, null, null);
            }


            // Members
            DataTable grpMemberTbl = InitGroupMembersTable(m_UsersTbl);
            // For a new group the hidden key is empty here; SetGroupMembers returns at once when
            // the list is null.
            GroupMemberList memberList = gpAccess.GetGroupMemberList(hdfGroupKey.Value);
            SetGroupMembers(grpMemberTbl, memberList);
            // The tree and the grid are bound from the same table, so each user appears in exactly
            // one of them.
            BindUsersTree(grpMemberTbl);
            BindMemberGrid(grpMemberTbl);

            // The group and team lists for the "add/remove from" view are filled only on first
            // load.
            InitGroupAndTeamList();

            SetSectionSubTitle();
        }
        else
        {
            // Postback path: nothing is reread from the data source; state and the user table come
            // back from ViewState and Session.
            m_State = (PageState)ViewState[enumViewStateKeys.PageState.ToString()];
            m_UsersTbl = (DataTable)Session[enumSessionKeys.Content_SecurityGroupDetails_UserListTable.ToString()];
        }
    }


    /// <summary>
    /// Builds the heading as "&lt;mode&gt; - &lt;section&gt;". Example: Modify state, root view 0
    /// and group view 1 give the modify text, a dash, and the member text.
    /// </summary>
    private void SetSectionSubTitle()
    {
        string subtitle;
        if (m_State == PageState.New)
        {
            subtitle = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_ADD_GRP");    
        }
        else
        {
            subtitle = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_MODIFY_GRP");
        }

        string subcategory;
        // The root view index picks the section text; index 0 also looks at which group tab is
        // active.
        if (mtvRoot.ActiveViewIndex == 0)
        {
            if (mtvGroup.ActiveViewIndex == 0)
            {
                subcategory = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_GENERAL_INFO");
            }
            else
            {
                subcategory = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_GRP_MEMBER");
            }
        }
        else if (mtvRoot.ActiveViewIndex == 1)
        {
            subcategory = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_USER_ACCESS_SETTINGS");
        }
        else if (mtvRoot.ActiveViewIndex == 2)
        {
            // In the group/team list view, the mode saved in the hidden field by the Add From or
            // Remove From button chooses the text.
            if (hdfOprCommand.Value.ToUpper() == "ADD")
                subcategory = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_ADD_MEMBER_FROM");
            else
                subcategory = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_REMOVE_MEMBER_FROM");
        }
        else
        {
            // Any other root view leaves the section part empty, so the heading ends in a bare " -
            // ".
            subcategory = "";
        }

        this.SectionSubTitle.Text = subtitle + " - " + subcategory;
    }

    /// <summary>
    /// Rows whose DATA0002 is empty get DATA0001 copied into both DATA0002 and SORT0002, so every
    /// user has a visible name and a sort value. DATA0002 later becomes DisplayName in the member
    /// table.
    /// </summary>
    private void UpdateEmptyDisplayNameForUserView(DataTable userTbl)
    {
        foreach (DataRow r in userTbl.Rows)
        {
            if (string.IsNullOrEmpty(r["DATA0002"].ToString()) == true)
            {
                r["DATA0002"] = r["SORT0002"] = r["DATA0001"];
            }
        }
    }

    #region Page tab elements

    /// <summary>
    /// The tab ids "General" and "Members" here must match the strings the click handler and the
    /// save handler compare against.
    /// </summary>
    private void InitPageTabs()
    {
        this.pgtGroupTabs.Tabs.Add("General", m_StrResMgr.GetString(-1, "GEN_TAB_GENERAL"));
        this.pgtGroupTabs.Tabs.Add("Members", m_StrResMgr.GetString(-1, "GEN_TEAM_Members"));
    }

    protected void pgtGroupTabs_TabClicked(object sender, Controls_PageTabs.Tab e)
    {
        // The id is uppercased so the comparison ignores case; an unknown id leaves the view
        // unchanged but still refreshes the subtitle.
        switch (e.Id.ToUpper())
        {
            case "GENERAL":
                mtvGroup.SetActiveView(vueGroupInfo);
                break;
            case "MEMBERS":
                mtvGroup.SetActiveView(vueGroupMember);
                break;
        }

        SetSectionSubTitle();
    }

    #endregion


    /// <summary>
    /// Sets every static label and button text once on first load; button arrows such as " &gt;"
    /// and "&lt;&lt; " are added around the localized words.
    /// </summary>
    private void SetInterfaceStrings()
    {
        SectionTitle.Text = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_SG");

        //General
            btnGrpInfoSave.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
            
            btnGrpInfoCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");


            lblTitleGroupAndId.Text = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_GRP_NAME_ID");
            lblName.Text = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_NAME");
            lblID.Text = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_ID");

            lblTitleRights.Text = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_ACCESS_SETTINGS");


        //Members
            btnGrpMemSave.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
           
            btnGrpMemCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");


            lblAvailableUsers.Text = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_AVAILABLE_USER");
            lblMembers.Text = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_MEMBER"); ;

            btnMemAdd.Text = m_StrResMgr.GetString(-1, "GEN_Add") + " >";
            btnMemAddAll.Text = m_StrResMgr.GetString(-1, "GEN_BTN_ADD_ALL") + " >>";
            btnMemRemove.Text = "< " + m_StrResMgr.GetString(-1, "GEN_BTN_REMOVE");
            btnMemRemoveAll.Text = "<< " + m_StrResMgr.GetString(-1, "GEN_BTN_REMOVE_ALL");
            btnMemAddFrom.Text = m_StrResMgr.GetString(-1, "GEN_BTN_ADD_FROM");
            btnMemRemoveFrom.Text = m_StrResMgr.GetString(-1, "GEN_BTN_REMOVE_FROM");

            //Access settings
            btnUserRightModifySave.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY");
            
            btnUserRightCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");


            lblTitleRightUser.Text = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_ACCESS_SETTING_FOR");


        //Add/Remove member from grp/Team
            btnMsgOK.Text = btnListOK.Text = m_StrResMgr.GetString(-1, "GEN_BTN_OK");

            btnListCancel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
    }

    #region Tab_General

    /// <summary>
    /// View disables the general panel and the save button and puts the rights control in View; the
    /// other states enable them.
    /// </summary>
    private void InitTab_General()
    {
        if (m_State == PageState.View)
        {
            panViewGroupInfo.Enabled = btnGrpInfoSave.Enabled = false;

            ucGroupRights.PageState = PageState.View;
        }
        else
        {
            panViewGroupInfo.Enabled = btnGrpInfoSave.Enabled = true;

            // The ID is editable only for a new group, matching the save handler, which updates
            // only the name of an existing group.
            if (m_State == PageState.New)
            {
                txtID.Enabled = true;
            }
            else
            {
                txtID.Enabled = false;
            }
        }
    }

    /// <summary>
    /// The hidden key is set again from the group itself, so later reads and the save path use the
    /// stored key. The new-group branch still binds the rights control, passing along whatever
    /// lists it was given (null on first load).
    /// </summary>
    private void SetPageData_General(Group group, RightList permissionList, RightList privilegeList, RightList userRoleList, RightList printingList)
    {
        if (group != null)
        {
            hdfGroupKey.Value = group.Key;
            txtName.Text = group.Name.Value ;
            txtID.Text = group.Id.Value;

            ucGroupRights.BindData( permissionList, privilegeList, userRoleList, printingList);
        }
        else
        {
            this.hdfGroupKey.Value = "";
            txtName.Text = "";
            txtID.Text = "";
            ucGroupRights.BindData(permissionList, privilegeList, userRoleList, printingList);
        }
    }

    #endregion


    #region Tab_Member

    /// <summary>
    /// In View the member panel, its save button and the user tree are disabled together, so no
    /// membership change can be made.
    /// </summary>
    private void InitTab_Member()
    {
        if (m_State == PageState.View)
        {
            panViewGroupMember.Enabled = btnGrpMemSave.Enabled = ucUserTree.Enabled = false;
        }
        else
        {
            panViewGroupMember.Enabled = btnGrpMemSave.Enabled = ucUserTree.Enabled = true;
        }
    }

    #region members grid

    /// <summary>
    /// Finds the grid row whose link raised the event by comparing control references, then opens
    /// that user's rights view. If no row matches, the key and name stay null.
    /// </summary>
    protected void lnbMemberName_Click(object sender, EventArgs e)
    {
        string userKey = null, userName = null;
        foreach (GridViewRow r in gdvGroupMembers.Rows)
        {

            LinkButton lnbMemberName = (LinkButton)r.FindControl("lnbMemberName");
            if (lnbMemberName == sender)
            {
                userKey = ((HiddenField)r.FindControl("hdfMemberUserKey")).Value;
                userName = lnbMemberName.Text;
                break;
            }
        }
        InitUserRightPage(userKey, userName);
        mtvRoot.SetActiveView(vueUsrRights);

        SetSectionSubTitle();
    }

    #endregion


    #region Users tree

    /// <summary>
    /// The tree node's Value carries the user key and its Text the display name, which the rights
    /// view shows.
    /// </summary>
    protected void ucUserTree_UserNodeClicked(object sender, TreeNodeEventArgs e)
    {
        InitUserRightPage(e.Node.Value, e.Node.Text);
        mtvRoot.SetActiveView(vueUsrRights);

        SetSectionSubTitle();
    }

    #endregion

    #region Button

    #region Member buttons

    /// <summary>
    /// Keeps every member already in the grid, adds the users checked in the tree, then rebinds
    /// both controls. Binding clears the grid checkboxes, so the previously checked members are
    /// checked again afterwards.
    /// </summary>
    protected void btnMemAdd_Click(object sender, EventArgs e)
    {
        StringCollection checkedUserKeys = ucUserTree.GetCheckedUsers();
        StringCollection allUserKeys, checkedKeys;
        GetMemberGridItems(out allUserKeys, out checkedKeys);

        DataTable grpMemberTbl = InitGroupMembersTable(m_UsersTbl);
        SetGroupMembers(grpMemberTbl, allUserKeys);
        SetGroupMembers(grpMemberTbl, checkedUserKeys);
        BindMemberGrid(grpMemberTbl);
        BindUsersTree(grpMemberTbl);

        RestoreMemberGridCheckedItems(checkedKeys);
    }

    /// <summary>
    /// Marks every cached user as a member; the grid keys are read only to restore the grid
    /// checkboxes after rebinding.
    /// </summary>
    protected void btnMemAddAll_Click(object sender, EventArgs e)
    {
        StringCollection allUserKeys, checkedKeys;
        GetMemberGridItems(out allUserKeys, out checkedKeys);

        DataTable grpMemberTbl = InitGroupMembersTable(m_UsersTbl);
        SetGroupMembers(grpMemberTbl, false);
        BindMemberGrid(grpMemberTbl);
        BindUsersTree(grpMemberTbl);

        RestoreMemberGridCheckedItems(checkedKeys);
    }

    /// <summary>
    /// The checked grid members are dropped from the full grid key list, and only the remaining
    /// keys are marked as members in the fresh table.
    /// </summary>
    protected void btnMemRemove_Click(object sender, EventArgs e)
    {
        StringCollection allUserKeys, checkedKeys;
        GetMemberGridItems(out allUserKeys, out checkedKeys);
        foreach (string userKey in checkedKeys) allUserKeys.Remove(userKey);

        DataTable grpMemberTbl = InitGroupMembersTable(m_UsersTbl);
        SetGroupMembers(grpMemberTbl, allUserKeys);
        BindMemberGrid(grpMemberTbl);
        BindUsersTree(grpMemberTbl);
    }

    /// <summary>
    /// A fresh table starts with no members, and the call sets every row to non-member, so the grid
    /// empties and the tree shows all users.
    /// </summary>
    protected void btnMemRemoveAll_Click(object sender, EventArgs e)
    {
        DataTable grpMemberTbl = InitGroupMembersTable(m_UsersTbl);
        SetGroupMembers(grpMemberTbl, true);
        BindMemberGrid(grpMemberTbl);
        BindUsersTree(grpMemberTbl);
    }

    /// <summary>
    /// The mode goes into a hidden field because the OK handler and the subtitle run on a later
    /// postback and read it from there.
    /// </summary>
    protected void btnMemAddFrom_Click(object sender, EventArgs e)
    {
        ucGroupTeamList.ClearAll();
        mtvRoot.SetActiveView(vueTeamAndGroupList);
        this.hdfOprCommand.Value = "Add";

        SetSectionSubTitle();
    }

    /// <summary>
    /// Same as Add From, but with the mode set to "Remove".
    /// </summary>
    protected void btnMemRemoveFrom_Click(object sender, EventArgs e)
    {
        ucGroupTeamList.ClearAll();
        mtvRoot.SetActiveView(vueTeamAndGroupList);
        this.hdfOprCommand.Value = "Remove";

        SetSectionSubTitle();
    }

    #endregion

    /// <summary>
    /// The first out argument receives every key in the grid and the second receives the checked
    /// keys, so the table is rebuilt from all current members and the checked ones are restored
    /// after binding.
    /// </summary>
    protected void gdvGroupMembers_OnSorting(object sender, GridViewSortEventArgs e)
    {
        StringCollection allMemberUserKeys, checkedMemberUserKeys;
        GetMemberGridItems(out checkedMemberUserKeys, out allMemberUserKeys);
        DataTable grpMemberTbl = InitGroupMembersTable(m_UsersTbl);
        SetGroupMembers(grpMemberTbl, checkedMemberUserKeys);

        //If sort field not same
        if (ViewState["SortField"].ToString() != e.SortExpression)
        {
            // Clicking a new column keeps the current direction; clicking the same column again
            // flips it. Example: from DisplayName ASC, clicking Department gives Department ASC,
            // and clicking Department again gives Department DESC. Both keys already exist because
            // BindMemberGrid seeds them on first load.
            ViewState["SortField"] = e.SortExpression;
        }
        else if (ViewState["SortDirection"].ToString() == "ASC")
        {
            ViewState["SortDirection"] = "DESC";
        }
        else
        {
            ViewState["SortDirection"] = "ASC";
        }

        BindMemberGrid(grpMemberTbl);
        RestoreMemberGridCheckedItems(allMemberUserKeys);
    }

    #endregion

    #region member management

    /// <summary>
    /// Builds the empty member schema. The UserKey primary key is what lets Rows.Find look up a row
    /// by key; Find throws if a table has no primary key.
    /// </summary>
    private DataTable CreateGroupMembersTable()
    {
        DataTable mbrTbl = new DataTable();
        mbrTbl.Columns.Add("UserKey", typeof(string));
        mbrTbl.Columns.Add("DisplayName", typeof(string));
        mbrTbl.Columns.Add("Department");
        mbrTbl.Columns.Add("IsMember", typeof(bool));


        // Primary key is very important.
        //  - used to find a record in this table according to the selected user key.
        mbrTbl.PrimaryKey = new DataColumn[1] { mbrTbl.Columns["UserKey"] };

        return mbrTbl;
    }

    /// <summary>
    /// Copies every cached user into a fresh member table with IsMember false. Names and
    /// departments are HTML-encoded here, so the grid and the tree receive text that is already
    /// encoded.
    /// </summary>
    private DataTable InitGroupMembersTable(DataTable usersTbl)
    {
        DataTable retTbl = CreateGroupMembersTable();

        DataRow newRow;
        foreach (DataRow userRow in usersTbl.Rows)
        {
            newRow = retTbl.NewRow();
            newRow["UserKey"] = userRow["Key"];
            newRow["DisplayName"] = Server.HtmlEncode( userRow["DATA0002"].ToString());
            newRow["Department"] = Server.HtmlEncode( userRow["DATA0005"].ToString());
            newRow["IsMember"] = false;

            retTbl.Rows.Add(newRow);
        }

        return retTbl;
    }

    /// <summary>
    /// Marks as members the rows whose key matches a stored group member; members whose user is not
    /// in the cached table are skipped.
    /// </summary>
    private void SetGroupMembers(DataTable grpMemberTbl, GroupMemberList memberList)
    {
        if (memberList == null) return;

        DataRow row;
        foreach (GroupMember member in memberList)
        {
            row = grpMemberTbl.Rows.Find(member.User);
            if (row != null)
            {
                row["IsMember"] = true;
            }
        }
    }

    private void SetGroupMembers(DataTable grpMemberTbl, StringCollection memberUserKeys)
    {
        SetGroupMembers(grpMemberTbl, memberUserKeys, false);
    }

    /// <summary>
    /// With remove false the given keys become members, and with remove true they become
    /// non-members; unknown keys are ignored.
    /// </summary>
    private void SetGroupMembers(DataTable grpMemberTbl, StringCollection memberUserKeys, bool remove)
    {
        DataRow row;
        foreach (string userKey in memberUserKeys)
        {
            row = grpMemberTbl.Rows.Find(userKey);
            if (row != null)
            {
                if (remove == true)
                {
                    row["IsMember"] = false;
                }
                else
                {
                    row["IsMember"] = true;
                }
            }
        }
    }

    /// <summary>
    /// Sets IsMember on every row: false when removeAll is true, true otherwise.
    /// </summary>
    private void SetGroupMembers(DataTable grpMemberTbl, bool removeAll)
    {
        foreach (DataRow row in grpMemberTbl.Rows)
        {
            if (removeAll == true)
            {
                row["IsMember"] = false;
            }
            else
            {
                row["IsMember"] = true;
            }
        }
    }

    /// <summary>
    /// The tree lists only non-members, grouped by department and then by name.
    /// </summary>
    private void BindUsersTree(DataTable grpMemberTbl)
    {
        DataView dv = new DataView(grpMemberTbl);
        dv.RowFilter = "IsMember=false";
        dv.Sort = "Department ASC, DisplayName";

        ucUserTree.BindData(dv);
    }

    /// <summary>
    /// The grid lists only members, sorted by the field and direction kept in ViewState. These
    /// default to DisplayName and ASC, so the first sort string is "DisplayName ASC".
    /// </summary>
    private void BindMemberGrid(DataTable grpMemberTbl)
    {
        DataView dv = new DataView(grpMemberTbl);
        if (ViewState["SortField"] == null)
            ViewState["SortField"] = "DisplayName";
        if (ViewState["SortDirection"] == null)
            ViewState["SortDirection"] = "ASC";

        dv.RowFilter = "IsMember=true";
        dv.Sort = ViewState["SortField"] + " " + ViewState["SortDirection"];

        gdvGroupMembers.DataSource = dv;
        gdvGroupMembers.DataBind();
    }

    /// <summary>
    /// Reads the key of every member row in the grid and, separately, the keys whose checkbox is
    /// ticked; the grid is the only record of current membership between postbacks.
    /// </summary>
    private void GetMemberGridItems(out StringCollection userKeys, out StringCollection checkedKeys)
    {
        checkedKeys = new StringCollection();
        userKeys = new StringCollection();

        foreach (GridViewRow item in gdvGroupMembers.Rows)
        {
            if (((CheckBox)item.FindControl("chkGrpMember")).Checked == true)
            {
                checkedKeys.Add(((HiddenField)item.FindControl("hdfMemberUserKey")).Value);
            }

            //Won't make a difference if the member has already checked on previous page
            userKeys.Add(((HiddenField)item.FindControl("hdfMemberUserKey")).Value);
        }
    }

    /// <summary>
    /// Checks again each grid row whose key appears in the given collection; used after DataBind,
    /// which resets the checkboxes.
    /// </summary>
    private void RestoreMemberGridCheckedItems(StringCollection checkedUserKeys)
    {
        string userKey;
        foreach (GridViewRow item in gdvGroupMembers.Rows)
        {
            userKey = ((HiddenField)item.FindControl("hdfMemberUserKey")).Value;
            foreach (string checkedKey in checkedUserKeys)
            {
                if (userKey == checkedKey)
                {
                    ((CheckBox)item.FindControl("chkGrpMember")).Checked = true;
                    break;
                }
            }
        }
    }

    #endregion



    #region Add/Remove member from grp/Team

    /// <summary>
    /// Rebuilds the member table from the grid, then gathers the unique user keys of every selected
    /// group and team, then adds or removes them as a batch. Example: group A has u1 and u2 and
    /// team T has u2 and u3; the batch is u1, u2, u3, with u2 only once.
    /// </summary>
    protected void btnListOK_Click(object sender, EventArgs e)
    {
        // Get all displayed users' key
        StringCollection userKeys, checkedKeys;
        GetMemberGridItems(out userKeys, out checkedKeys);
        DataTable grpMemberTbl = InitGroupMembersTable(m_UsersTbl);
        SetGroupMembers(grpMemberTbl, userKeys);


        //1. get selected group's members
        //2. Get selected team's members
        //3. merge 1 and 2 into a string collection.
        StringCollection addOrRemoveMemberKeys = new StringCollection();

        //Get Teams
        StringCollection selectedTeams, selectedGroups;
        // The out arguments come back in the order groups, then teams.
        ucGroupTeamList.GetSelectedGroupsAndTeams(out selectedGroups, out selectedTeams);

        //1, Get selected group members
        GroupAccess gpAccess = CreateGroupAccess();
        foreach (string groupKey in selectedGroups)
        {
            Valraria.Data.GroupMemberList memberList = gpAccess.GetGroupMemberList(groupKey);
            foreach (Valraria.Data.GroupMember member in memberList)
            {
                if (addOrRemoveMemberKeys.Contains(member.User) == false)
                {
                    addOrRemoveMemberKeys.Add(member.User);
                }
            }
        }

        //2. Ge selected team's members
        TeamAccess teamAccess = CreateTeamAccess();
        foreach (string teamKey in selectedTeams)
        {
            Valraria.Data.TeamMemberList memberList = teamAccess.GetTeamMemberList(teamKey);
            foreach (Valraria.Data.TeamMember member in memberList)
            {
                if (addOrRemoveMemberKeys.Contains(member.User) == false)
                {
                    addOrRemoveMemberKeys.Add(member.User);
                }
            }
        }


        //3. List stored in addOrRemoveMemberKeys will be added to or removed from existing member list
        if (this.hdfOprCommand.Value.ToUpper() == "Add".ToUpper())
            SetGroupMembers(grpMemberTbl, addOrRemoveMemberKeys);
        else
            SetGroupMembers(grpMemberTbl, addOrRemoveMemberKeys, true);

        BindUsersTree(grpMemberTbl);
        BindMemberGrid(grpMemberTbl);
        // Returns to the main group view after both controls are rebound.
        mtvRoot.SetActiveView(vueGroup);

        SetSectionSubTitle();
    }

    /// <summary>
    /// Leaves the selection unapplied and returns to the group view.
    /// </summary>
    protected void btnListCancel_Click(object sender, EventArgs e)
    {
        mtvRoot.SetActiveView(vueGroup);

        SetSectionSubTitle();
    }

    /// <summary>
    /// Fills the team list and the system group list that the "add/remove from" view offers.
    /// </summary>
    private void InitGroupAndTeamList()
    {
        TeamAccess teamAccess = CreateTeamAccess();
        GroupAccess gpAccess = CreateGroupAccess();

        ucGroupTeamList.Teams = teamAccess.ReadList();
        ucGroupTeamList.Groups = gpAccess.GetSystemGroupList();
    }
    #endregion

    #endregion


    #region User rights

    /// <summary>
    /// One button serves two steps. In View it switches to Modify and loads the user's rights as
    /// four separate lists for editing. In Modify it switches back to View and writes the edited
    /// list. The state is set to View before the write, so a failed write still shows View with the
    /// error message.
    /// </summary>
    protected void btnUserRightModifySave_Click(object sender, EventArgs e)
    {
        if (ucUserRights.PageState == PageState.View)
        {
            SetPageState_UserRights(PageState.Modify);

            #region set rights for modification
            UserAccess userAccess = CreateUserAccess();

            RightList permissionList = userAccess.GetUserPermissionRights(hdfUserKeyOfRights.Value);
            RightList privilegeList = userAccess.GetUserPrivilegeRights(hdfUserKeyOfRights.Value);
            RightList userRoleList = userAccess.GetUserUserRoleRights(hdfUserKeyOfRights.Value);
            RightList printingList = userAccess.GetUserPrintingRights(hdfUserKeyOfRights.Value);
            ucUserRights.BindData(permissionList, privilegeList, userRoleList, printingList);
            #endregion

            SetSectionSubTitle();
        }
        else
        {
            SetPageState_UserRights(PageState.View);

            #region update user right in database
            UserAccess userAccess = CreateUserAccess();

            RightList updatedList = ucUserRights.GetSecurityRightList();
 
            try
            {
                userAccess.UpdateUserRights(hdfUserKeyOfRights.Value, updatedList);
            
                // The user is reread after the update so the control shows the stored compound
                // rights rather than the edited input.
                User updatedUser = userAccess.GetUser(hdfUserKeyOfRights.Value);
                if (updatedUser != null)
                {
                    RightList rightList = updatedUser.Rights.ToCompoundRightList();

                    ucUserRights.BindData(rightList);
                }

                #region Update user in session ( if it is the current user )
                // When the edited user is the logged-in user, the session copy is replaced so the
                // new rights take effect on the next request.
                if (updatedUser.Key == ((User)Session["loggedInUser"]).Key)
                {
                    Session["loggedInUser"] = updatedUser;
                }
                #endregion

                SetSectionSubTitle();
            }
            catch (Exception ex)
            {
                // The error text is shown through the rights validator.
                vcmUserRights.IsValid = false;
                vcmUserRights.ErrorMessage = ex.Message;
            }
            #endregion
        }
    }

    /// <summary>
    /// In View, cancel just returns to the group view. In Modify, it rebinds the stored rights,
    /// dropping the edits, and stays on the rights view in View state.
    /// </summary>
    protected void btnUserRightCancel_Click(object sender, EventArgs e)
    {
        if( ucUserRights.PageState == PageState.View )
        {
            mtvRoot.SetActiveView(vueGroup);
        }
        else
        {
            #region restore display to the original user right
            UserAccess userAccess = CreateUserAccess();

            User user = userAccess.GetUser(hdfUserKeyOfRights.Value);
            if (user != null)
            {
                RightList rightList = user.Rights.ToCompoundRightList();

                ucUserRights.BindData(rightList);
            }
           
           SetPageState_UserRights(PageState.View);
           #endregion
        }

        SetSectionSubTitle();
    }

    /// <summary>
    /// Always opens in View, stores the user key in a hidden field for the later Modify, Save and
    /// Cancel postbacks, and binds the user's stored compound rights.
    /// </summary>
    private void InitUserRightPage(string userKey, string userName)
    {
        SetPageState_UserRights(PageState.View);

        hdfUserKeyOfRights.Value = userKey;
        lblUserNameOfRights.Text = userName;

        //step 1 : Get user's rights from datasource
        UserAccess userAccess = CreateUserAccess();

        User user = userAccess.GetUser(hdfUserKeyOfRights.Value);
        if (user != null)
        {
            RightList rightList = user.Rights.ToCompoundRightList();

            ucUserRights.BindData(rightList);
        }
    }

    /// <summary>
    /// Keeps the control's state and the button caption in step: Modify text while viewing, Save
    /// text while editing.
    /// </summary>
    private void SetPageState_UserRights(PageState state)
    {
        ucUserRights.PageState = state;
        if( state == PageState.View )
        {
            btnUserRightModifySave.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY");
        }
        else
        {
            btnUserRightModifySave.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        }
    }

    #endregion


    #region save/cancel buttons

    /// <summary>
    /// Saves in four guarded phases: group record, group rights, membership, then navigation. Each
    /// phase runs only while succ is true, so the first failure stops the rest and its message is
    /// shown on the General tab.
    /// </summary>
    protected void btnGroupSave_Click(object sender, EventArgs e)
    {
        GroupAccess gpAccess = CreateGroupAccess();
        Valraria.Data.Group group = null;

        string errmsg = "";
        bool succ = true;

        if (m_State == PageState.New)
        {
            group = new Valraria.Data.Group();
            group.Id.Value = txtID.Text;
            group.Name.Value = txtName.Text;

            try
            {
                gpAccess.Insert(group);
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                succ = false;
            }
        }
        else
        {
            // Existing group: reloaded by the hidden key, and only the name is changed, since the
            // ID box is disabled outside New.
            group = gpAccess.GetGroup(hdfGroupKey.Value);

            if (group == null)
            {
                succ = false;
                errmsg = m_StrResMgr.GetString(-1, "GEN_SECUREGROUP_INTERNAL_ERR");
            }
            else
            {
                group.Name.Value = txtName.Text;

                try
                {
                    gpAccess.Update(group);
                }
                catch (Exception ex)
                {
                    errmsg = ex.Message;
                    succ = false;
                }
            }
        }


        // These flags record what the rights and membership phases did, and the final step uses
        // them to choose between the message view and a redirect.
        bool updtAllowPubEntries = false;
        bool updtReset = false;
        bool updtExpire = false;
        bool updtPublic = false;
        if (succ == true)
        {
            RightList rightList = ucGroupRights.GetSecurityRightList();
            RightValues publicVal, privateVal;

            #region Get AllowPrivate/PublicEntries value
            // Both values default to 0 if the control's privilege list lacks either entry.
            privateVal = 0;
            publicVal = 0;
            foreach (SecurityPrivilege item in ucGroupRights.GetSecurityPrivilegeList())
            {
                if (item.RightCode == RightCodePrivileges.AllowPublicEntries)
                {
                    publicVal = item.Access;
                }
                if (item.RightCode == RightCodePrivileges.AllowPrivateEntries)
                {
                    privateVal = item.Access;
                }
            }
            #endregion


            try
            {
                if (m_State == PageState.New)
                {
                    // A new group gets its rights created; an existing one gets them updated and
                    // is then checked for a newly granted entry privilege.
                    gpAccess.CreateGroupRights(group.Key, rightList);
                }
                else
                {
                    gpAccess.UpdateGroupRights(group.Key, rightList);

                    #region Check the need of notification of AllowPrivate/PublicEntries
                    // The old values exist only when an existing group was loaded on first load,
                    // so this check runs only in that case.
                    if (ViewState["__OldAllowPublicEntriesVal"] != null && ViewState["__OldAllowPrivateEntriesVal"] != null)
                    {
                        RightValues oldPublicVal = (RightValues)ViewState["__OldAllowPublicEntriesVal"];
                        RightValues oldPrivateVal = (RightValues)ViewState["__OldAllowPrivateEntriesVal"];

                        // A notification is needed only when a value changed and is now Grant.
                        // Example: old public Deny and new public Grant set updtAllowPubEntries
                        // and updtPublic. If both became Grant, public wins and updtExpire stays
                        // false.
                        if ((oldPublicVal != publicVal && publicVal == RightValues.Grant) ||
                            (oldPrivateVal != privateVal && privateVal == RightValues.Grant)
                            )
                        {
                            updtAllowPubEntries = true;

                            if (publicVal == RightValues.Grant)
                            {
                                updtPublic = true;
                            }
                            else if (privateVal == RightValues.Grant)
                            {
                                updtExpire = true;
                            }
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                succ = false;
            }
        }




        #region Team members
        if (succ == true)
        {
            // The stored member list is the base for a difference against the grid rows, which
            // show only current members.
            GroupMemberList memberList = gpAccess.GetGroupMemberList(group.Key);
            if (memberList == null)
            {
                succ = false;
                errmsg = "Internal error.";
            }
            else
            {
                GroupMemberList newMemberList = new GroupMemberList();

                bool isSelfCopewithUpdt = false;

                foreach (GridViewRow r in gdvGroupMembers.Rows)
                {
                    string userKey = ((HiddenField)r.FindControl("hdfMemberUserKey")).Value;
                    bool isNewMember = true;

                    //Add new members
                    for( int i=0; i<  memberList.Count; i++)
                    {
                        GroupMember mbr = memberList[i];
                        if (mbr.User == userKey)
                        {
                            isNewMember = false;
                            memberList.Remove(i);
                            break;
                        }
                    }
                    if (isNewMember == true)
                    {
                        GroupMember newMember = new GroupMember(group.Key, userKey);
                        newMemberList.Add(newMember);


                        #region check user priv
                        // Each new member's own entry privileges are checked against the group's.
                        // On a conflict, both of the user's values are rewritten and the message
                        // view is forced through updtReset.
                        ConflictCode cc = CheckGroupUserPrivConflict(group.Key, userKey);
                        if( cc == ConflictCode.PublicAllowanceConflict )
                        {
                            updtReset = true;
                            lblMessage.Text = m_StrResMgr.GetString(-1, "MSG_SG_ADDUSER_PUBLICCONFLICT");

                            // Public conflict: the user's public entry is set to Deny and private
                            // entry to Grant.
                            UpdatePrivilegeList(userKey, RightValues.Deny, RightValues.Grant);
                        }
                        else if (cc == ConflictCode.PrivateAllowanceConflict)
                        {
                            updtReset = true;
                            lblMessage.Text = m_StrResMgr.GetString(-1, "MSG_SG_ADDUSER_PRIVATECONFLICT");

                            // Private conflict: the user's public entry is set to Grant and
                            // private entry to Deny.
                            UpdatePrivilegeList(userKey, RightValues.Grant, RightValues.Deny);
                        }
                        #endregion
                    }
                    else if (updtAllowPubEntries == true)
                    {
                        // Existing members are rewritten only when this save newly granted an
                        // entry privilege to the group, with the same value pairs as the conflict
                        // cases.
                        if (updtPublic == true)
                        {
                            lblMessage.Text = m_StrResMgr.GetString(-1, "MSG_SG_ALLOWPUBLIC_OFF");
                            UpdatePrivilegeList(userKey, RightValues.Deny, RightValues.Grant);
                        }
                        else if (updtExpire == true)
                        {
                            lblMessage.Text = m_StrResMgr.GetString(-1, "MSG_SG_ALLOWPRIVATE_OFF");
                            UpdatePrivilegeList(userKey, RightValues.Grant, RightValues.Deny);
                        }
                    }


                    // Any change that may touch the logged-in user's own membership marks the
                    // session user for a reload after the writes.
                    if( userKey == ((User)Session["loggedInUser"]).Key)
                    {
                        isSelfCopewithUpdt = true;
                    }
                }

                //Remove the rest of the old members
                try
                {
                    // Removals run before additions, and both share one try, so a failure partway
                    // leaves the earlier writes in place and reports the error.
                    foreach (GroupMember fadeOut in memberList)
                    {
                        gpAccess.RemoveGroupMember(fadeOut.Group, fadeOut.User);

                        //check if self to update the new session
                        if(fadeOut.User == ((User)Session["loggedInUser"]).Key)
                        {
                            isSelfCopewithUpdt = true;
                         }
                    }

                    foreach (GroupMember addNew in newMemberList)
                    {
                        gpAccess.AddGroupMember(addNew.Group, addNew.User);
                    }

                    if (isSelfCopewithUpdt == true)
                    {
                        UserAccess userAccess = CreateUserAccess();
                        // Reloads the session user so group changes to its own rights apply right
                        // away.
                        Session["loggedInUser"] = userAccess.GetLoggedInUser(LoginString);
                    }
                }
                catch (Exception ex)
                {
                    errmsg = ex.Message;
                    succ = false;
                }
            }
        }
        #endregion

        if (succ == true )
        {
            // The message view is shown when a notification was set and the grid has members, or
            // when any new member's privileges were reset; otherwise the page returns to the group
            // list.
            if( (gdvGroupMembers.Rows.Count>0 && updtAllowPubEntries != false) ||
                updtReset == true )
            {
                mtvRoot.SetActiveView(vueMessage);
            }
            else
            {
                Response.Redirect("SecurityGroups.aspx?CID=secgrp");
            }
        }
        else
        {
            vcmGeneral.ErrorMessage = errmsg;
            vcmGeneral.IsValid = false;

            //force to switch to general page
            pgtGroupTabs.SetActiveTab("General");
            mtvGroup.SetActiveView(vueGroupInfo);
        }
    }

    /// <summary>
    /// Reads the user's whole privilege list, overwrites only AllowPublicEntries and
    /// AllowPrivateEntries, and writes the full list back; all other privileges keep their stored
    /// values.
    /// </summary>
    private void UpdatePrivilegeList(string userKey, RightValues publicVal, RightValues privateVal)
    {
        UserAccess usrAccess = CreateUserAccess();

        RightList usrRights = usrAccess.GetUserPrivilegeRights(userKey);
        foreach (SecurityPrivilege item in usrRights)
        {
            if (item.RightCode == RightCodePrivileges.AllowPublicEntries)
            {
                item.Access = publicVal;
            }
            if (item.RightCode == RightCodePrivileges.AllowPrivateEntries)
            {
                item.Access = privateVal;
            }
        }

        usrAccess.UpdateUserRights(userKey, usrRights);
    }

    /// <summary>
    /// The result of comparing one user's entry privileges with a group's.
    /// </summary>
    private enum ConflictCode { NoConflict, PublicAllowanceConflict, PrivateAllowanceConflict };

    /// <summary>
    /// The group scan stops at the first granted public or private entry, so at most one group flag
    /// is set. A user without public entry in a group granting private entry gives
    /// PublicAllowanceConflict. A user without private entry in a group granting public entry gives
    /// PrivateAllowanceConflict. Example: user public false and group private Grant returns
    /// PublicAllowanceConflict before the private check runs.
    /// </summary>
    private ConflictCode CheckGroupUserPrivConflict(string groupKey, string userKey)
    {
        UserAccess usrAccess = CreateUserAccess();
        User user = usrAccess.GetUser(userKey);

        GroupAccess gpAccess = CreateGroupAccess();

        bool usrPublicAllow = user.Rights.AllowPublicEntries.Value;
        bool usrPrivateAllow = user.Rights.AllowPrivateEntries.Value;

        bool gpPublicAllow = false, gpPrivateAllow = false;
        RightList grpPrivList = gpAccess.GetGroupPrivilegeRights(groupKey);
        foreach (SecurityPrivilege item in grpPrivList)
        {
            if (item.RightCode == RightCodePrivileges.AllowPublicEntries && item.Access == RightValues.Grant)
            {
                gpPublicAllow = true;
                break;
            }
            if (item.RightCode == RightCodePrivileges.AllowPrivateEntries && item.Access == RightValues.Grant)
            {
                gpPrivateAllow = true;
                break;
            }
        }

        if (usrPublicAllow == false)
        {
            if (gpPrivateAllow == true)
            {
                return ConflictCode.PublicAllowanceConflict;
            }
        }
        if (usrPrivateAllow == false)
        {
            if (gpPublicAllow == true)
            {
                return ConflictCode.PrivateAllowanceConflict;
            }
        }

        return ConflictCode.NoConflict;
    }
  
    /// <summary>
    /// Leaves without saving anything and returns to the group list.
    /// </summary>
    protected void btnGroupCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("SecurityGroups.aspx?CID=secgrp");
    }

    #endregion
}
