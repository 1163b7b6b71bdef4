/*
 * Runs a dialog page where the user picks members from a multi-user tree and gives each one full
 * or read access, then passes the chosen id and name lists back to the opening window through
 * startup script. Page_Load reads the session objects and builds the access helpers. It also keeps
 * one SelectedMembersGridDataProvider registered with MaxGrid2DataServer under the grid's client
 * id, and the assign, unassign and OK handlers all look up that same provider. Global edit mode
 * (query "m=ge", held in a hidden field) hides the permission table and adds a Public entry. In
 * that mode OK also skips the full-access and permission checks. Whenever session "maxAb" is
 * missing, the page only registers a script that closes the window.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria;
using Valraria.Employee;
using Valraria.Data;
using Valraria.Web.UI;
using Valraria.Web.UI.MultiUser;
using System.Collections.Specialized;
using Valraria.Web.UI.MaxGrid;
using System.Text;
using Valraria.Administrator;

/// <summary>
/// Dialog page whose state across postbacks lives in hidden fields, view state, the session and the
/// registered grid data provider.
/// </summary>
public class Dialogs_SelFullReadAccess : System.Web.UI.Page, IRequiresSessionState
{
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected System.Web.UI.WebControls.HiddenField hidFirstTimeLoadForDialog;
    protected System.Web.UI.WebControls.HiddenField hidSelTreeNodeValue;
    protected System.Web.UI.WebControls.HiddenField hidGlobalEditMode;
    protected System.Web.UI.WebControls.Label lblAvaMemTitle;
    protected System.Web.UI.WebControls.Label lblSelMemTitle;
    protected Valraria.Web.UI.MultiUser.MultiUserControl userList;
    protected System.Web.UI.WebControls.Button AssignButton;
    protected System.Web.UI.WebControls.Button UnassignButton;
    protected Valraria.Web.UI.MaxGrid.MaxGrid2 mgdMembers;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divMembers;
    protected System.Web.UI.WebControls.Label lblPerm4MemsTitle;
    protected System.Web.UI.WebControls.Label lblFullAccessText;
    protected System.Web.UI.WebControls.Label lblReadAccessText;
    protected System.Web.UI.HtmlControls.HtmlTable tblPermissions;
    protected System.Web.UI.WebControls.Button btnOK;
    protected System.Web.UI.WebControls.Button btnCancel;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Typed accessor that casts the current context's profile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance 
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    // Private Variables
    private Valraria.Data.UserAccess uAccess = null;
    /// <summary>
    /// Set in Page_Load only when the session holds "maxAb", so the handlers that use these fields
    /// first check that same session entry.
    /// </summary>
    private AddressBookMaster abMaster = null;
    private OptionAccess OptAccess = null;
    private string LoginString = null;
    private User CurrentUser = null;

    // MUC Variables
    private bool isMaxSyncEnabled = false;
    /// <summary>
    /// Stays null until InitUserTypeInfo fills it, which makes it the guard against loading the
    /// sync data twice in one request.
    /// </summary>
    private Hashtable maxSyncUsers = null;

    // String resource manager
    private StrResourceMgr m_StrResMgr;	// String resource manager

    #region Support Methods
    /// <summary>
    /// Called only on the first, non-postback request.
    /// </summary>
    private void SetInterfaceString()
    {
        Title = m_StrResMgr.GetString(-1, "GEN_SelAccMem_Title");
        lblAvaMemTitle.Text = m_StrResMgr.GetString(-1, "FLD_SelAccMem_AvailableMembers");
        lblSelMemTitle.Text = m_StrResMgr.GetString(-1, "FLD_SelAccMem_SelectedMembers");
        lblPerm4MemsTitle.Text = m_StrResMgr.GetString(-1, "FLD_SelAccMem_Permissions4Members");
        lblFullAccessText.Text = m_StrResMgr.GetString(-1, "FLD_SelAccMem_FullAccess");
        lblReadAccessText.Text = m_StrResMgr.GetString(-1, "FLD_SelAccMem_ReadAccess");
        btnOK.Text = m_StrResMgr.GetString(-1, "GEN_OK");
        btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_Cancel");
    }

    // Check to see if the page is opened to assign members from global edit
    private bool IsGlobalEditMode()
    {
        // True only when the hidden field holds exactly "YES", so an empty field means normal
        // mode.
        if (0 == hidGlobalEditMode.Value.CompareTo("YES"))
            return true;
        else
            return false;
    }
    #endregion

    #region Event Handlers
    protected void Page_Load(object sender, System.EventArgs e)
    {
        try
        {
            // A missing "m" parameter gives null, so ToString throws and the empty catch leaves
            // the hidden field as it was.
            if (Request.QueryString["m"].ToString().CompareTo("ge") == 0)
            {
                hidGlobalEditMode.Value = "YES";
            }
        }
        catch (Exception) { ; }

        if (IsGlobalEditMode())
        {
            // Global edit shows a taller member list and no permission controls, because members
            // are assigned without choosing full or read access.
            divMembers.Style.Add("height", "360px");
            lblPerm4MemsTitle.Visible = false;
            tblPermissions.Visible = false;
        }

        if (Session["maxAb"] != null)
        {
            m_StrResMgr = (StrResourceMgr)(Session["StringResourceManager"]);
            abMaster = (AddressBookMaster)(Session["maxAb"]);
            LoginString = Session["loginstring"] as string;
            CurrentUser = (User)(Session["loggedInUser"]);

            uAccess = abMaster.CreateUserAccess(LoginString);
            OptAccess = abMaster.CreateOptionAccess(LoginString);
            // Seeds OptionAccess with the user list cached in the session and writes the list
            // back, so later requests reuse it.
            OptAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
            Session["__optionAccessUserCache"] = OptAccess.GetSortedUserList();


            if (false == IsPostBack)
            {
                // Localize strings
                SetInterfaceString();
            }
            else
            {
                string sourceID = Request.Form[postEventSourceID];   // control sent postback
                if (string.Compare(sourceID, "userList", true) == 0)
                {
                    string argumentID = Request.Form[postEventArgumentID].Substring(1);  // control data
                }
            }
            // Any value other than "false", including the initial empty value, drops the provider
            // left from an earlier opening of the dialog so it starts fresh. Setting the field to
            // "false" keeps the provider on later postbacks.
            if (hidFirstTimeLoadForDialog.Value.CompareTo("false") != 0)
            {
                MaxGrid2DataServer.RemoveDataProvider(this, mgdMembers.ClientID);				
                hidFirstTimeLoadForDialog.Value = "false";
            }
            // A new provider takes its initial members from the "full" and "read" query values. An
            // existing provider on a first request is re-initialised from them, and on postbacks
            // it keeps the members assigned so far.
            SelectedMembersGridDataProvider gdp = (SelectedMembersGridDataProvider)MaxGrid2DataServer.FindDataProvider(this, mgdMembers.ClientID);
            if(null == gdp)
            {
                gdp = new SelectedMembersGridDataProvider(abMaster, LoginString, CurrentUser, m_StrResMgr, Request.QueryString["full"], Request.QueryString["read"], IsGlobalEditMode());
            }
            else if ( !IsPostBack)
            {
                // Call ReInit to load new permissions and unload the old one
                gdp.ReInit(Request.QueryString["full"], Request.QueryString["read"]);
            }
            mgdMembers.DataProvider = gdp;
            mgdMembers.ShowPaging = false;
        }
        else
        {
        	// Session has expired: close the dialog instead of rendering it.
        	string strScript = "window.close();";
            ClientScript.RegisterStartupScript( GetType(), "SessionExpired", SessionVars.ScriptEnclose(strScript));
            return;
        }
        
        // The tree is filled only on the first request; MUCLoaded in view state also guards
        // against a second load.
        if (!IsPostBack)
        {
            LoadMultiUserControl();
        }
    }

    protected void userList_SelectedNodeChanged(object sender, EventArgs e)
    {
    }
    #endregion


    #region Event Handlers
    protected void AssignButton_OnClick(object sender, EventArgs e)
    {
        if ( null == Session["maxAb"])
        {
            string strScript = "window.close();";
            ClientScript.RegisterStartupScript( GetType(), "SessionExpired", SessionVars.ScriptEnclose(strScript));
            return;
        }
        // Localized name of the security-groups branch, used to recognise nodes under that branch
        // by their value path.
        string SG1 = m_StrResMgr.GetString(-1, "GEN_MUC_SECURITY_GROUPS");
        if (userList.SelectedNode != null)
        {
            // The branch root name is stripped from the node value by length. For example, if SG1
            // is "Groups" (6 chars) and Value is "GroupsSales", SGName becomes "Sales".
            if (userList.SelectedNode.ValuePath.StartsWith(SG1 + "\\") && userList.SelectedNode.ValuePath.StartsWith(SG1 + "\\" + userList.SelectedNode.Value)) // Security group, assign users in this security group
            {
                string SGName = null;
                string key = null;
                SGName = userList.SelectedNode.Value.Substring(SG1.Length);

                GroupAccess ga = abMaster.CreateGroupAccess(LoginString);
                // Linear search for the group with exactly that name; if none matches, key stays
                // null and is still passed to AssignUser.
                foreach (Group g in ga.ReadList())
                {
                    if (0 == System.String.Compare(g.Name.Value, SGName))
                    {
                        key = g.Key;
                        break;
                    }
                }

                AssignUser(key, SGName);
            }
            else // Normal selected nodes
            {
                // With a multi-selection each node is assigned by value and text; otherwise only
                // the single selected node is assigned.
                TreeNodeCollection selNodes = userList.SelectedNodes;
                if (null != selNodes && selNodes.Count > 0)
                {
                    foreach (TreeNode node in selNodes)
                    {
                        AssignUser(node.Value, node.Text);
                    }
                }
                else
                    AssignUser(userList.SelectedValue, userList.SelectedNode.Text);

            }
        }
    }

    /// <summary>
    /// Adds one member to the shared grid provider. A case-insensitive "def=Full" query gives full
    /// access; any other value, or none, gives read access.
    /// </summary>
    private void AssignUser(string key, string name)
    {
        SelectedMembersGridDataProvider gd = (SelectedMembersGridDataProvider)MaxGrid2DataServer.FindDataProvider(this, mgdMembers.ClientID);
        if (0 == String.Compare(Request.QueryString["def"], "Full", true))
            gd.AddMember(key, name, SelectedMembersGridDataProvider.Permission.FullAccess);
        else
            gd.AddMember(key, name, SelectedMembersGridDataProvider.Permission.ReadAccess);
    }

    /// <summary>
    /// Removes the grid's current row plus all selected rows.
    /// </summary>
    protected void UnassignButton_OnClick(object sender, EventArgs e)
    {
        if ( null == Session["maxAb"])
        {
            string strScript = "window.close();";
            ClientScript.RegisterStartupScript( GetType(), "SessionExpired", SessionVars.ScriptEnclose(strScript));
            return;
        }
        StringCollection list = new StringCollection();
        SelectedMembersGridDataProvider gd = (SelectedMembersGridDataProvider)MaxGrid2DataServer.FindDataProvider(this, mgdMembers.ClientID);
        // The current key is added first and selection keys are added only if not already present,
        // so RemoveMember runs once per key.
        list.Add(mgdMembers.CurrentKey);
        foreach (string key in gd.Selection)
        {
            if (!list.Contains(key))
                list.Add(key);	// Prevent duplicate
        }

        foreach (string entry in list)
        {
            // For public users, 
            if ("*" == entry)
                continue;
            gd.RemoveMember(entry);
        }
    }
    #endregion
    
    #region Multi User Related Methods
    /// <summary>
    /// Gets all of the Valraria sync enabled users in the database. 
    /// </summary>
    private Hashtable GetMaxSyncUsers(Valraria.Data.UserAccess uAccess, ArrayList allUsersListCropped)
    {
        // Computed once per session and keyed by user key; later calls return the cached table and
        // ignore the list passed in. Hashtable.Add throws if the list holds the same user key
        // twice.
        if (Session["__AllMaxSyncUsersSession"] == null)
        {
            Hashtable maxSyncUsers = new Hashtable();
            foreach (object userLookup in allUsersListCropped)
            {
                OptionListUser user = (OptionListUser)userLookup;
                if (uAccess.IsMaxSyncUser(user.sUserKey))
                {
                    maxSyncUsers.Add(user.sUserKey, user);
                }
            }
            Session.Add("__AllMaxSyncUsersSession", maxSyncUsers);
        }
        return (Hashtable)Session["__AllMaxSyncUsersSession"];
    }

    /// <summary>
    /// Gets all of the users in the database.
    /// </summary>
    private ArrayList GetAllUsers()
    {
        return OptAccess.GetSortedUsersFiltered();
    }

    /// <summary>
    /// Used to cache the data with respect to Valraria sync only once. 
    /// </summary>
    private void InitUserTypeInfo(ArrayList allUsersListCropped)
    {
        // The page object is new on each request, so this runs once per request, while the user
        // table itself stays cached in the session.
        if (maxSyncUsers == null)
        {
            isMaxSyncEnabled = abMaster.IsMaxSyncEnabled(LoginString);
            maxSyncUsers = GetMaxSyncUsers(uAccess, allUsersListCropped);
        }
    }
    
    // Specific methods to this user control
    private void LoadMultiUserControl()
    {
        // Skips rebuilding when view state says the tree was already filled.
        if (MUCLoaded)
            return;
        ArrayList allUsersListCropped = GetAllUsers();
        // The filtered list, with Public first in global edit, feeds both the sync lookup and the
        // grouping.
        ArrayList allUsersListCroppedWithOutEmailUser = RemoveEmailAndWebUsersAndDealWithPublic(allUsersListCropped);

        InitUserTypeInfo(allUsersListCroppedWithOutEmailUser);

        MultiUserControlData data = new MultiUserControlData(isMaxSyncEnabled, maxSyncUsers);

        Valraria.Employee.MultiUserControlPreferences prefs = new Valraria.Employee.MultiUserControlPreferences(Session);
        // Each enabled preference adds one branch to the tree. If grouping is on but every flag is
        // off, no grouping is added; if grouping is off, only All Users is used.
        if (prefs.DoGrouping.Value == true)
        {
            if (prefs.GroupByAllUsers.Value)
                data.AddGrouping(new AllUsersGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_ALL_USERS")));

            if (prefs.GroupByDepartments.Value)
                data.AddGrouping(new DepartmentUserGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_DEPARTMENTS")));

            if (prefs.GroupByDisabledUsers.Value)
                data.AddGrouping(new DisabledUserGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_DISABLED_USERS")));

            if (prefs.GroupByDivisions.Value)
                data.AddGrouping(new DivisionUserGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_DIVISIONS")));

            if (prefs.GroupBySecurityGroups.Value)
            {
                GroupAccess groupAccess = abMaster.CreateGroupAccess(LoginString);
                data.AddGrouping(new SecurityGroupsGroupType(Session, groupAccess, m_StrResMgr.GetString(-1, "GEN_MUC_SECURITY_GROUPS")));
            }

            if (prefs.GroupByTeams.Value)
            {
                TeamAccess ta = abMaster.CreateTeamAccess(LoginString);
                data.AddGrouping(new TeamsGroupType(ta, uAccess, m_StrResMgr.GetString(-1, "GEN_MUC_TEAMS")));
            }
        }
        else
        {
            data.AddGrouping(new AllUsersGroupType(m_StrResMgr.GetString(-1, "GEN_MUC_ALL_USERS")));
        }
        // Users must be grouped before LoadData writes the groups into the tree control.
        data.GroupUsers(allUsersListCroppedWithOutEmailUser);

        data.LoadData(userList);
        MUCLoaded = true;
    }

    /// <summary>
    /// Removes the email and web user accounts from the list of users.
    /// </summary>
    private ArrayList RemoveEmailAndWebUsersAndDealWithPublic(ArrayList allUsersList)
    {
        // Builds a new list: in global edit a synthetic Public user with id "*" comes first,
        // followed by the other users in sorted order.
        ArrayList allUsersCroppedList = new ArrayList();

        if (IsGlobalEditMode())
        {
            OptionListUser publicUser = new OptionListUser();
            publicUser.sUserId = "*";
            publicUser.sUserKey = Valraria.Data.User.GetUserKeyFromId("*");
            publicUser.sDisplayName = "Public";
            publicUser.bAllowValrariaOrPortalLogin = true;
            publicUser.isCustomerServiceManager = false;
            publicUser.isCustomerServiceRepresentative = false;
            publicUser.isSalesManager = false;
            publicUser.sDepartment = "";
            publicUser.sDivision = "";

            allUsersCroppedList.Add(publicUser);
        }
        
        // Sorts the caller's list in place; Public is not part of it, so it stays at the head of
        // the result.
        allUsersList.Sort();
        foreach (object userLookup in allUsersList)
        {
            OptionListUser user = (OptionListUser)userLookup;
            // Exact, case-sensitive match on the two service account ids.
            if ( user.sUserId != "EMAILUSER" && user.sUserId != "WEBUSER")
            {
                allUsersCroppedList.Add(user);
            }
        }
        return allUsersCroppedList;
    }

    /// <summary>
    /// Checks if the MUC has been already loaded for this session/page.
    /// </summary>
    protected bool MUCLoaded
    {
        get 
        { 
        	// Absent from view state means not loaded.
        	object objMUCLoaded = ViewState["MUCLOADED"];
            return (objMUCLoaded != null) && Convert.ToBoolean(objMUCLoaded);
        }
        set { this.ViewState["MUCLOADED"] = value; }
    }
    #endregion

    /// <summary>
    /// Checks whether the current user is covered by a '|'-separated member key list. The first
    /// check is a substring test for the Public key or the user's own key. After that, each key
    /// whose user id starts with "." is treated as a security group and tested for membership.
    /// </summary>
    private bool IsCurrentUserBelongsTo(string memKeyListStr, GroupAccess ga)
    {
        if (memKeyListStr.Contains(Valraria.Data.User.GetUserKeyFromId("*")) || memKeyListStr.Contains(CurrentUser.Key))
        {
            return true;
        }

        string[] keys = memKeyListStr.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        foreach (string key in keys)
        {
            string userId = Valraria.Data.User.GetUserIdFromKey(key);
            if (userId.StartsWith(".") && ga.IsMemberOf(key, CurrentUser.Key))	// Is security group and current user belog to this security group
                return true;
        }
        return false;
    }

    /// <summary>
    /// Validates the selection and registers the script that returns it to the opener, asking for
    /// confirmation first when the current user would lose access.
    /// </summary>
    protected void btnOK_Click(object sender, EventArgs e)
    {
        if (null == Session["maxAb"])
        {
            ClientScript.RegisterStartupScript( GetType(), "SessionExpired", SessionVars.ScriptEnclose("window.close();"));
            return;
        }
        string retScript = "";
        SelectedMembersGridDataProvider gdp = (SelectedMembersGridDataProvider)MaxGrid2DataServer.FindDataProvider(this, mgdMembers.ClientID);

        // Splits the provider's member rights into full-access and read-access id lists.
        EntityRights er = new EntityRights(gdp.GetMemberRightCol());

        string fullIdListStr = er.GetFullAccessMemberListStr();
        string readIdListStr = er.GetReadAccessMemberListStr();

        // Outside global edit at least one full-access member is required; otherwise only an alert
        // is returned and the window stays open.
        if (false == IsGlobalEditMode() && (String.IsNullOrEmpty(fullIdListStr)))
        {
            retScript = "alert(\"" + m_StrResMgr.GetString(-1, "MSG_SelAccMem_NoFullAccessUser") + "\");";
        }
        else
        {
            // Only the display name lists are shortened with TrimLongString; the id lists are
            // returned whole.
            string fullNameListStr = Valraria.Employee.MaxData.TrimLongString(gdp.GetMemberNameListStr(fullIdListStr), 18);
            string readNameListStr = Valraria.Employee.MaxData.TrimLongString(gdp.GetMemberNameListStr(readIdListStr), 18);

            // JavaScriptStringEncode keeps quotes in the lists from ending the single-quoted
            // literals. The result is set as window.returnValue before the window closes.
            string retScript1 = "var returnVal = new Object(); returnVal.FullIdList = '"
                                    + HttpUtility.JavaScriptStringEncode(fullIdListStr) + "'; returnVal.FullNameList = '"
                                    + HttpUtility.JavaScriptStringEncode(fullNameListStr) + "'; returnVal.ReadIdList = '"
                                    + HttpUtility.JavaScriptStringEncode(readIdListStr) + "'; returnVal.ReadNameList = '"
                                    + HttpUtility.JavaScriptStringEncode(readNameListStr) + "'; window.returnValue = returnVal; window.close();";

            GroupAccess ga = abMaster.CreateGroupAccess(LoginString);
            // No warning is needed for global edit, for users allowed to modify others' private
            // entries, or when the user is in the full list.
            if( IsGlobalEditMode()		// From global edit. No need to check permission.
                || CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value		// admin
                || IsCurrentUserBelongsTo(fullIdListStr, ga) )    // Full
            {
                retScript = retScript1;
            }
            else if (IsCurrentUserBelongsTo(readIdListStr, ga))
            {
                // The user keeps only read access, so the result is returned only after the user
                // confirms.
                retScript = "if (confirm('" + m_StrResMgr.GetString(-1, "MSG_SelAccMem_NoFullAccessRight") + "')) { " + retScript1 + " }";
            }
            else
            {
                // The user would have no access at all, so a different confirmation is shown
                // before returning.
                retScript = "if (confirm('" + m_StrResMgr.GetString(-1, "MSG_SelAccMem_NoReadAccessRight") + "')) { " + retScript1 + " }";
            }
        }
        // Exactly one of the alert or return scripts is registered under the key "OK".
        ClientScript.RegisterStartupScript( GetType(), "OK", SessionVars.ScriptEnclose(retScript));
    }
}
