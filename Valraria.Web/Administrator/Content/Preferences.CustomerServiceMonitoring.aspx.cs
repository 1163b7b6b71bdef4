using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Configuration;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Administrator.UserGrouping;

public partial class Content_Preferences : MaxAdminContentPage, IRequiresSessionState
{
    #region Case Monitoring definition 

    /// <summary>
    /// This procedure will display the user nodes in a list of 
    /// categories.
    /// </summary>
    /// <remarks>
    /// First step, clear the nodes.  
    /// Second step, get the current list of users.  
    /// Third step take this list and populate the tree.
    /// Fourth step, set the check boxes for the selected users
    /// </remarks>    
    private void DisplayGroupedUsers()
    {
        //build the list of users, and display in the control.
        MonitoringTreeView.Nodes.Clear();

        UserGroups userGroups = GetUserGroups();
        userGroups.ApplySelectedUsers(GetMonitoringSelectedUsers());

        // Secondary groups go first and are flattened: their user nodes are added straight at the
        // root, so they show as loose users ahead of all named groups.
        foreach(string sKey in userGroups.Groups.Keys)
        {
            var group = (UserUnitGroup)userGroups.Groups[sKey];
            if(group.Type == UserGroupTypeEnum.Secondary)    // non group node
            {
                TreeNodeCollection oTreeNodes = group.Node.ChildNodes;
                foreach (TreeNode node in oTreeNodes)
                {
                    var oUserUnit = (UserUnit)group.Users[node.Value];
                    var secondaryGroupNode = oUserUnit.Node;
                    // Node text is HTML-encoded here because the tree renders Text as markup;
                    // since the encoded node is the one cached in session, the text is decoded
                    // first so running this again on the same node keeps a single encoding.
                    secondaryGroupNode.Text = base.Server.HtmlEncode(base.Server.HtmlDecode(secondaryGroupNode.Text));
                    MonitoringTreeView.Nodes.Add(secondaryGroupNode);
                }
            }
        }
        // Second pass adds the remaining groups whole, with their children, after every loose user
        // from the first pass.
        foreach(string sKey in userGroups.Groups.Keys)
        {
            var group = (UserUnitGroup)userGroups.Groups[sKey];
            if(group.Type != UserGroupTypeEnum.Secondary)
            {
                MonitoringTreeView.Nodes.Add(group.Node);
                // Each Add appends the group node last, so Nodes[Count - 1] is that node; encoding
                // must run after the Add and before another node is appended.
                MonitoringTreeView.Nodes[MonitoringTreeView.Nodes.Count - 1].Text = base.Server.HtmlEncode(base.Server.HtmlDecode(MonitoringTreeView.Nodes[MonitoringTreeView.Nodes.Count - 1].Text));
                foreach (TreeNode node in MonitoringTreeView.Nodes[MonitoringTreeView.Nodes.Count - 1].ChildNodes)
                {
                    node.Text = base.Server.HtmlEncode(base.Server.HtmlDecode(node.Text));
                }
            }
        }
    }
    
    /// <summary>
    /// Obtains an available user list by reading the database.
    /// </summary>
    /// <returns>The user list that can be displated</returns>
    private UserGroups GetUserGroups()
    {
        UserGroups userGroups;
        // The grouped list is built once per session and reused afterwards, so users added or
        // changed later are not seen until this session entry is cleared.
        if (null == Session[MonitoringAvailableUsersSessionID])
        {
            UserList userList = base.CreateUserAccess().ReadMonitoringAvailableUserList();

            // users without any login right are kept only if they are already selected
            UserList activeUserList = new UserList();
            UserList currentList = GetMonitoringSelectedUsers();
            foreach (User user in userList)
            {
                // A user with none of the four login rights is left out unless already in the
                // selected list, so an existing monitor never silently drops out of the tree.
                if (!user.Rights.AllowValrariaLogin.Value && !user.Rights.AllowPortalLogin.Value &&
                    !user.Rights.AllowWirelessLogin.Value && !user.Rights.AllowWirelessLoginLite.Value)
                {
                    bool matchFound = false;
                    // Matching is by Key; this is a linear scan, so the filter costs about users ×
                    // selected comparisons.
                    foreach (User current in currentList)
                    {
                        if (user.Key == current.Key)
                        {
                            matchFound = true;
                            break;
                        }
                    }
                    if (!matchFound)
                    {
                        continue;
                    }
                }
                activeUserList.Add(user);
            }       
            // Sorting happens before grouping so each group gets its users in display-name order.
            activeUserList = SortUsersByDisplayName(activeUserList);
            userGroups = new UserGroups(activeUserList);
            Session[MonitoringAvailableUsersSessionID] = userGroups;
        }
        else
        {
            userGroups = (UserGroups)Session[MonitoringAvailableUsersSessionID];
        }
        return userGroups;
    }

    /// <summary>
    /// MonitoringSaveButton_Click
    /// </summary>
    /// <remarks>
    /// Handles all saving when the user user clicks the save link.  If there is no users on the list, 
    /// the monitoring text is cleared.
    /// </remarks>
    protected void MonitoringSaveButton_Click(object sender, EventArgs e)
    {
        try
        {
            base.CreateUserAccess().UpdateCaseMonitoringUserList(GetMonitoringSelectedUsers());            
        }
        catch
        {
            // Any failure while saving becomes a generic exception and the original exception is
            // dropped, so the view below is not switched back when saving fails.
            throw new Exception("Cannot update Case monitoring user list!");
        }
        MonitoringTreeViewCell.Visible = false;
        MonitoringActionsMultiView.SetActiveView(MonitoringActionsViewModeView);
        MonitoringActionsMultiView2.SetActiveView(MonitoringActionsViewModeView2);
        CSSelectMenu.Enabled = true;
    }

    /// <summary>
    /// MonitoringCancelButton_Click
    /// </summary>
    /// <remarks>
    /// Cancels any editing if the user chooses to do so by hitting cancel.
    /// </remarks>
    protected void MonitoringCancelButton_Click(object sender, System.EventArgs e)
    {
        // Cancel rebuilds the tree from the stored list, throwing away checkbox changes that have
        // not been saved.
        PopulateMonitoringTreeView();
        MonitoringTreeViewCell.Visible = false;
        MonitoringActionsMultiView.SetActiveView(MonitoringActionsViewModeView); 
        MonitoringActionsMultiView2.SetActiveView(MonitoringActionsViewModeView2);
        CSSelectMenu.Enabled = true;
    }

    /// <summary>
    /// SelectAllMonitButton_Click
    /// </summary>
    /// <remarks>
    /// Selects all users on the list, and adds them to the global user list with no duplicates.  
    /// </remarks>
    protected void SelectAllMonitButton_Click(object sender, EventArgs e)
    {
        CandidateList = new ArrayList();

        // CheckForCandidates checks every user that has an email as a side effect, and returns
        // true only when no user lacks an email.
        if (CheckForCandidates(this.MonitoringTreeView.Nodes))
            // proceed immediately if no candidates found
        {
            // With no candidates the selection is rebuilt from nothing, so the result is exactly
            // the set of leaf users in the tree.
            GetMonitoringSelectedUsers().Clear();
            this.SelectNodes(this.MonitoringTreeView.Nodes, true);
            this.DisplayMonitoringSelectedUsers();
        }
        else // there are a added candidants
        {
            // Users without email are queued in session; the Yes and No handlers take them one at
            // a time from index 0.
            Session.Add(CandidateListSessionId, CandidateList);
            this.AskAboutCandidate(null);
            // Only nodes already checked, users with email plus earlier selections, are synced
            // now; candidates are added later one by one.
            this.SelectPreselectedNodes(this.MonitoringTreeView.Nodes);
            this.DisplayMonitoringSelectedUsers();
        }
    }

    /// <summary>
    /// EnableCSMonitoringControls
    /// </summary>
    /// <remarks>
    /// Enables or disables Case Monitoring controls
    /// </remarks>
    private void EnableCSMonitoringControls(bool DoEnable)
    {
        MonitoringTreeView.Enabled = DoEnable;
        SelectAllMonitButton.Enabled   = DoEnable;
        DeselectAllMonitButton.Enabled = DoEnable;
        MonitoringListBox.Enabled      = DoEnable;
    }

    /// <summary>
    /// CheckForCandidates
    /// </summary>
    /// <remarks>
    /// Recursively analyzes all users and populates the global candidate list
    /// </remarks>
    private bool CheckForCandidates(TreeNodeCollection treeNodeCollection)
    {
        if(CandidateList == null)
        {
            CandidateList = new ArrayList();
        }
        foreach(TreeNode node in treeNodeCollection)
        {
            // Any node with children counts as a category and only leaves are treated as users, so
            // an empty category is looked up as if its Value were a user key.
            if (node.ChildNodes.Count > 0)
            // item is a category of users "(unnamed)" for example
            // hence we recursively analyze its children nodes
            {
                CheckForCandidates(node.ChildNodes);
            }
            else  // item is a user
            {

                // If a user lookup fails the node is skipped: it is neither checked nor queued.
                try
                {
                    User user = base.CreateUserAccess().GetUser(node.Value);
                    if (string.IsNullOrEmpty(user.Details.EmailAddress.Value))
                    {
                        // Duplicate check by key, because the same user can show up in several
                        // categories.
                        if (UserInListIndex(user.Key, CandidateList) < 0)
                        {
                            CandidateList.Add(user);
                        }
                    }
                    else
                    {
                        node.Checked = true;
                    }
                }
                catch { }
            }
        }
        // True means every user has an email, so no confirmation is needed.
        return (CandidateList.Count == 0);
    }

	/// <summary>
    /// DeselectAllMonitButton_Click
    /// </summary>
    /// <remarks>
    /// Clears the control of all users selected and all users in the global session list. 
    /// </remarks>
    protected void DeselectAllMonitButton_Click(object sender, EventArgs e)
    {
        GetMonitoringSelectedUsers().Clear();
        this.SelectNodes(this.MonitoringTreeView.Nodes, false);
        this.DisplayMonitoringSelectedUsers();
    }

	/// <summary>
    /// SelectNodes
    /// </summary>
    /// <remarks>
    /// This is a recursive routine used by both the Select All and Deselect All button clicks.
    /// </remarks>
    private void SelectNodes(TreeNodeCollection treeNodeCollection, bool doSelect)
    {
        UserAccess userAccess = base.CreateUserAccess();
        foreach(TreeNode node in treeNodeCollection)
        {
            // Category nodes are checked and unchecked too, but only leaves are added to the list
            // below.
            node.Checked = doSelect;
            UserList userList = GetMonitoringSelectedUsers();
            bool found = false;
            int i = 0;
            foreach (User user in userList)
            {
                if (user.Key == node.Value)
                {
                    found = true;
                    if (doSelect)
                    {
                        break;
                    }
                    else
                    {
                        // Removing by index right after the match, then breaking at once, keeps
                        // the enumeration from going on over a changed list.
                        userList.Remove(i);
                        break;
                    }
                }
                i++;
            }
            // The ChildNodes.Count == 0 test keeps category nodes, whose Value is not a user key,
            // out of the selected list.
            if (doSelect && !found && node.ChildNodes.Count == 0)
            {
                var user = userAccess.GetUser(node.Value);
                userList.Add(user);
            }


            if (node.ChildNodes.Count > 0)
            {
                SelectNodes(node.ChildNodes, doSelect);
            }
        }
    }

	/// <summary>
    /// SelectPreselectedNodes
    /// </summary>
    /// <remarks>
        /// This is a recursive routine used after "Yes"/"No" answer to possible candidates for monitoring preselected via Select All button.
    /// </remarks>
    private void SelectPreselectedNodes(TreeNodeCollection treeNodeCollection)
    {
        UserAccess userAccess = base.CreateUserAccess();
        foreach(TreeNode node in treeNodeCollection)
        {
            // Same as SelectNodes, except each node's own Checked state, set earlier by
            // CheckForCandidates or an earlier selection, decides whether it is kept.
            UserList userList = GetMonitoringSelectedUsers();
            bool found = false;
            int i = 0;
            foreach (User user in userList)
            {
                if (user.Key == node.Value)
                {
                    found = true;
                    if (node.Checked)
                    {
                        break;
                    }
                    else
                    {
                        userList.Remove(i);
                        break;
                    }
                }
                i++;
            }
            if (node.Checked && !found && node.ChildNodes.Count == 0)
            {
                var user = userAccess.GetUser(node.Value);
                userList.Add(user);
            }

            if (node.ChildNodes.Count > 0)
            {
                SelectPreselectedNodes(node.ChildNodes);
            }
        }
    }

    /// <summary>
    /// MonitoringTreeView_Select
    /// </summary>
    /// <remarks> 
    /// Processed when user presses the category name hyperlink.  The procedure gathers all the 
    /// nodes in this category and directs processing to the select all or deselect all methods.
    /// </remarks>
    public void MonitoringTreeView_Select(object sender, EventArgs e)
    {

        //  Write Out Final Node Selection State
        bool SelectState = false;
        // Clicking a category checks all its children if any child is unchecked; only when all are
        // already checked does it uncheck them all.
        foreach (TreeNode oNode in this.MonitoringTreeView.SelectedNode.ChildNodes)
        {
            if (oNode.Checked == false)
            {
                SelectState = true;
                break;   //  exit coz as soon as there is one unchecked we want to check all
            }
        }
        this.SelectNodes(this.MonitoringTreeView.SelectedNode.ChildNodes, SelectState);
        // The same user can sit under other categories, so every copy of each child is synced.
        foreach (TreeNode oNode in this.MonitoringTreeView.SelectedNode.ChildNodes)
        {
            SetCheckForAllUserInstances(oNode, this.MonitoringTreeView.Nodes);
        }

        this.DisplayMonitoringSelectedUsers();     
    }

    /// <summary>
    /// MonitoringTreeView_CheckboxClick
    /// </summary>
    /// <remarks> 
    /// processed when the user clicks on a name checkbox, and it adds or removes
    /// it from the global list of users depending on whether or not it is checked.  
    /// </remarks>
    public void MonitoringTreeView_CheckboxClick(object sender, CheckedNodeEventArgs e)
    {
        UserList userList = GetMonitoringSelectedUsers();
        bool found = false;
        int i = 0;
        foreach (User user in userList)
        {
            if (user.Key == e.Node.Value)
            {
                found = true;
                if (e.Node.Checked)
                {
                    break;
                }
                else
                {
                    userList.Remove(i);
                    break;
                }
            }
            i++;
        }
        // A user with no email is not added yet; the node is kept in session so the Yes or No
        // handler can finish the choice after a postback.
        if (e.Node.Checked && !found)
        {
            var user = base.CreateUserAccess().GetUser(e.Node.Value);
            // This compares against string.Empty only, unlike the IsNullOrEmpty check used for
            // Select All.
            if (user.Details.EmailAddress.Value != string.Empty)
            {
                userList.Add(user);
            }
            else
            {
                Session["CaseMonitoringUserCandidate"] = e.Node;
                this.AskAboutCandidate(user);
            }
        }

        // Runs even while a confirmation is pending, so other copies follow the clicked node's
        // current check state.
        this.SetCheckForAllUserInstances(e.Node, this.MonitoringTreeView.Nodes);
        this.DisplayMonitoringSelectedUsers();
    }

    /// <summary> 
    /// AskAboutCandidate, YesNoChoicePanelButton (common) Methods
    /// </summary>
    /// <remarks> 
    /// Enables the "Confirm" to confirm the chosen item for Case Monitoring,
    /// finds it within the unchecked tree items and displays the
    /// candidate's name
    /// </remarks>
    private void AskAboutCandidate(User candidate)
    {
        // A null candidate means take the head of the Select All queue; the caller must make sure
        // that queue is stored and not empty.
        if (candidate == null)
        {
            CandidateList = (ArrayList)Session[CandidateListSessionId];
            candidate = (User)CandidateList[0];
        }
        CandidateConfirmMessageLabel.Text = string.Format(this.m_StrResMgr.GetString(-1, "MSG_PREF_ADD_USER_WITHOUT_EMAIL"), Server.HtmlEncode(candidate.DisplayName));
        this.MonitoringActionsMultiView.SetActiveView(this.MonitoringActionsCandidateModeView);
        this.MonitoringActionsMultiView2.SetActiveView(this.MonitoringActionsCandidateModeView2);
        // The tree and buttons are locked while the question is open, so the selection cannot
        // change underneath the pending answer.
        EnableCSMonitoringControls(false);
    }

    /// <summary> 
    /// FindCandidateNode
    /// </summary>
    /// <remarks> 
    /// Recursive lookup of candidate within nodes tree
    /// </remarks>
    private TreeNode FindCandidateNode(string value, TreeNodeCollection treeNodeCollection)
    {
        foreach (TreeNode node in treeNodeCollection)
        {
            if (node.Value == value)
            {
                return node;
            }
            if (node.ChildNodes.Count > 0)
            {
                TreeNode _node = FindCandidateNode(value, node.ChildNodes);
                if (_node != null)
                {
                    return _node;
                }
            }
        }
        return null;
    }

    /// <summary> 
    /// MonitoringCandidateYesButton_Click
    /// </summary>
    /// <remarks> 
    /// Adds the candidate to the global user list, and displays it in the list box. 
    /// Finds it within the unchecked tree items and checks them appropriately
    /// </remarks>
    protected void MonitoringCandidateYesButton_Click(object sender, EventArgs e)
    {
        bool bAction = false;
        TreeNode node = (TreeNode)Session["CaseMonitoringUserCandidate"];
        // A queued Select All candidate wins over a single clicked node held in session.
        if (Session[CandidateListSessionId] != null)
        {
            CandidateList = (ArrayList)Session[CandidateListSessionId];
            if (CandidateList.Count > 0)
            {
                node = FindCandidateNode(((User)CandidateList[0]).Key, this.MonitoringTreeView.Nodes);
                bAction = true;
            }
        }
        // Nothing to confirm, for example on a repeated postback after the queue has emptied.
        if (node == null)
        {
            return;
        }
        node.Checked = true;

        UserList userList = GetMonitoringSelectedUsers();
        // A negative index means the user is not selected yet; the check keeps the list free of
        // duplicates.
        int i = UserInListIndex(node.Value, userList);
        if (i < 0)
        {
            userList.Add(base.CreateUserAccess().GetUser(node.Value));
        }

        this.SetCheckForAllUserInstances(node, this.MonitoringTreeView.Nodes);
        this.DisplayMonitoringSelectedUsers();

        this.MonitoringActionsMultiView.SetActiveView(this.MonitoringActionsEditModeView);
        this.MonitoringActionsMultiView2.SetActiveView(this.MonitoringActionsEditModeView2);
        this.MonitoringTreeView.Enabled = true;
        // Only queued candidates are dequeued; the next one is asked about right away, and
        // controls are re-enabled only when the queue is empty.
        if (bAction)
        {
            // Removing from the list taken from session changes the queue stored there as well,
            // because both refer to the same ArrayList.
            CandidateList.RemoveAt(0);
            if (CandidateList.Count > 0)   // where exist other candidates
            {
                AskAboutCandidate(null);
            }
            else // no more candidates, enable and display the controls
            {
                EnableCSMonitoringControls(true);
            }
        }
        else
        {
            EnableCSMonitoringControls(true);
        } 
    }

    /// <summary>
    /// Mirror of the Yes handler: the candidate is unchecked everywhere and dropped from the
    /// selected list, then the queue moves on in the same way.
    /// </summary>
    protected void MonitoringCandidateNoButton_Click(object sender, EventArgs e)
    {
         bool bAction = false;
         TreeNode node = (TreeNode)Session["CaseMonitoringUserCandidate"];
         if (Session[CandidateListSessionId] != null)
         {
            CandidateList = (ArrayList)Session[CandidateListSessionId];
            if (CandidateList.Count > 0)
             {
                node = FindCandidateNode(((User)CandidateList[0]).Key, this.MonitoringTreeView.Nodes);
                bAction = true;
            }
         }
         if (node == null)
         {
            return;
         }
         // Unchecking matters because CheckForCandidates leaves candidate nodes as they were, and
         // a single clicked node arrives here already checked.
         node.Checked = false;

         UserList userList = GetMonitoringSelectedUsers();
         int i = UserInListIndex(node.Value, userList);
         if (i > -1)
         {
             userList.Remove(i);
             DisplayMonitoringSelectedUsers();
         }
         SetCheckForAllUserInstances(node, this.MonitoringTreeView.Nodes);

         this.MonitoringActionsMultiView.SetActiveView(this.MonitoringActionsEditModeView);
         this.MonitoringActionsMultiView2.SetActiveView(this.MonitoringActionsEditModeView2);
         this.MonitoringTreeView.Enabled = true;
         if (bAction)
         {
             CandidateList.RemoveAt(0);
             if (CandidateList.Count > 0)   // where exist other candidates
             {
                 AskAboutCandidate(null);
             }
             else // no more candidates, enable and display the controls
             {
                 EnableCSMonitoringControls(true);
             }
         }
         else
         {
             EnableCSMonitoringControls(true);
         } 
    }


    #endregion
    #region SetCheckForAllUserInstances

    /// <summary>
    /// SetCheckForAllUserInstances
    /// </summary>
    /// <remarks>
    /// This method loops through ALL nodes looking for where its value is the same
    /// as the one just clicked on in the tree.  Each time it finds one, it sets the 
    /// Checked property to match the one in the tree just clicked.  This ensures that
    /// the same user has his checkboxes checked in all categories representing the user.
    /// </remarks>
    /// <param name="clickedNode">the node clicked and checked or cleared</param>
    /// <param name="nodes">the collection of all nodes</param>
    private void SetCheckForAllUserInstances(TreeNode clickedNode, TreeNodeCollection nodes)
    {
        // Full recursive walk, so the work grows with the size of the whole tree each time it is
        // called.
        foreach (TreeNode node in nodes)
        {
            // Categories and users are matched on Value alone, so a category Value that equals a
            // user key would be changed as well.
            if (node.Value == clickedNode.Value)
            {
                node.Checked = clickedNode.Checked;
            }
            if (node.ChildNodes.Count > 0)
            {
                SetCheckForAllUserInstances(clickedNode, node.ChildNodes);
            }
        }
    }

    #endregion

    #region System Fields
    /// <summary>
    /// Loads the system fields and sets up the view for display in the browser.
    /// </summary>
    private void LoadSystemFields()
    {
        PreferencesMultiView.SetActiveView(SystemFieldsView);
        SectionSubTitle.Text = this.m_StrResMgr.GetString(-1, "GEN_PREF_FOR_SYS_FLD");
        this.SystemFieldsTreeView.RootNodeStyle.CssClass = "rootnode";
        this.SystemFieldsTreeView.NodeStyle.CssClass = "itemnode";
        this.SystemFieldPanel.Visible = false;

        UdfAccess myUDFAccess = base.CreateUdfAccess();
        // Branch 0 goes under the note/document category branch and branch 1 under the second
        // branch; every loaded list is also kept in fullUDFStorage.
        ArrayList udfStorageAB = new ArrayList();
        ArrayList udfStorageCase = new ArrayList();
        ArrayList fullUDFStorage = new ArrayList();

        string productAndServices = this.m_StrResMgr.GetString(-1, "GEN_PREF_PROD_SERV");

        SystemFieldLoaderStub[] fieldList = new SystemFieldLoaderStub[] 
        {
            new SystemFieldLoaderStub(myUDFAccess.ReadAbEntryDocumentCategoryUdfSetup, m_StrResMgr.GetString(-1, "GEN_PREF_AB_DOC_CATEGORY"), 0),
            new SystemFieldLoaderStub(myUDFAccess.ReadAbEntryNoteCategoryUdfSetup, m_StrResMgr.GetString(-1, "GEN_PREF_AB_NOTE_CATEGORY"), 0),
            new SystemFieldLoaderStub(myUDFAccess.ReadCampaignDocumentCategoryUdfSetup, m_StrResMgr.GetString(-1, "GEN_PREF_CAMP_DOC_CATEGORY"), 0),
            new SystemFieldLoaderStub(myUDFAccess.ReadCampaignNoteCategoryUdfSetup, m_StrResMgr.GetString(-1, "GEN_PREF_CAMP_NOTE_CATEGORY"), 0),
            new SystemFieldLoaderStub(myUDFAccess.ReadCSCaseCategoryUdfSetup, m_StrResMgr.GetString(-1, "GEN_PREF_CATEOGRIES"), 1),
            new SystemFieldLoaderStub(myUDFAccess.ReadCompanyLibraryDocumentCategoryUdfSetup, m_StrResMgr.GetString(-1, "GEN_PREF_CO_LIB_DOC_CATEGORY"), 0),
            new SystemFieldLoaderStub(myUDFAccess.ReadCSCaseDocumentCategoryUdfSetup, m_StrResMgr.GetString(-1, "GEN_PREF_CS_DOC_CATEGORY"), 0),
            new SystemFieldLoaderStub(myUDFAccess.ReadCSCaseNoteCategoryUdfSetup, m_StrResMgr.GetString(-1, "GEN_PREF_CS_NOTE_CATEGORY"), 0),
            new SystemFieldLoaderStub(myUDFAccess.ReadAbEntryDoNotSolicitByUdfSetup, m_StrResMgr.GetString(-1, "GEN_PREF_DONOT_SOLICIT"), true, 1),
            new SystemFieldLoaderStub(myUDFAccess.ReadAbEntryMaxExchangeDistributionUdfSetup, m_StrResMgr.GetString(-1, "GEN_PREF_MAXEXCHANGE"), true, 1),
            new SystemFieldLoaderStub(myUDFAccess.ReadOpportunityDocumentCategoryUdfSetup, m_StrResMgr.GetString(-1, "GEN_PREF_OPP_DOC_CATEGORY"), 0),
            new SystemFieldLoaderStub(myUDFAccess.ReadOpportunityNoteCategoryUdfSetup, m_StrResMgr.GetString(-1, "GEN_PREF_OPP_NOTE_CATEGORY"), 0),
            new SystemFieldLoaderStub(myUDFAccess.ReadCSCaseProductUdfSetup, productAndServices, 1)
        };

        TreeNode SystemTreeBranch01 = new TreeNode(m_StrResMgr.GetString(-1, "GEN_PREF_NOTE_DOC_CATEGORY"));
        SystemTreeBranch01.SelectAction = TreeNodeSelectAction.Expand;

        TreeNode SystemTreeBranch02 = new TreeNode(m_StrResMgr.GetString(-1, "GEN_PREF_AB_OPP_CAMP_CS"));
        SystemTreeBranch02.SelectAction = TreeNodeSelectAction.Expand;

        // Process Fields
        foreach(var field in fieldList)
        {
            // A setup that does not exist is skipped so the other lists still load; any other
            // exception stops the whole page load.
            try
            {               
                var oRootNode = new RootNode((UdfSetupTable)field.Method(), field.AllowedInactiveItems);
                oRootNode.Node.Text = field.FieldName;

                if (field.Branch == 0)
                {
                    udfStorageAB.Add(oRootNode);
                }
                else
                {
                    udfStorageCase.Add(oRootNode);
                }

                fullUDFStorage.Add(oRootNode);            
            } 
            catch (Valraria.Data.MxFindObjectException)
            {
                // do nothing when NotFound
            }
        }

        // Go through all our UDF collections and populate their sub-branches
        foreach (RootNode oRootNode in udfStorageAB)
        {
            this.PopulateUDFTreeBranch(oRootNode);
            SystemTreeBranch01.ChildNodes.Add(oRootNode.Node);
        }

        foreach (RootNode oRootNode in udfStorageCase)
        {
            this.PopulateUDFTreeBranch(oRootNode);
            SystemTreeBranch02.ChildNodes.Add(oRootNode.Node);
        }

        SystemTreeBranch01.Expanded = false;
        SystemTreeBranch02.Expanded = false;

        this.SystemFieldsTreeView.Nodes.Add(SystemTreeBranch01);
        this.SystemFieldsTreeView.Nodes.Add(SystemTreeBranch02);

        //  Save our UDF setup collection
        Session[SystemFieldsSessionVarID] = fullUDFStorage;

        //  IF this user cannot modify the system tables, hide the delete button

        if (!this.CurrentUser.Rights.AllowModifySystemTables.Value)
        {
            DeleteSysFieldButton.Visible = false;
        }
    }

    /// <summary>
    /// Populates the nodes of the UDF tree.
    /// </summary>
    private void PopulateUDFTreeBranch(RootNode node)
    {
        UdfSetupTableItemList oDynamicList = (UdfSetupTableItemList)node.MemberList;

        //  Sort the leave nodes by their display names
        oDynamicList = this.SortUdfSetupTableItemListByDisplayName(oDynamicList);

        //  New Value Link if user can modify values
        if (CurrentUser.Rights.AllowModifySystemTables.Value)
        {
            // The add-value link takes the list's Value so the handler knows which list to add to.
            TreeNode newValueLink = new TreeNode(ADD_NEW_VALUE_LINK, node.Node.Value);
            node.Node.ChildNodes.Add(newValueLink);
        }

        //  Expand The Correct Node depending upon our current selection 
        //  from the ViewState of the main control.  
        string oCurrentCode = ViewState["CurrentCode"] as string;
        // A comma is appended because child values have the form "listValue,itemKey".
        if(oCurrentCode != null)
        {
            oCurrentCode = oCurrentCode + ",";
        }
        //  Iterate through all the nodes that belong to this category,
        foreach (UdfSetupTableItem item in oDynamicList)
        {
            TreeNode oNode = new TreeNode();
            oNode.Text = "<span><u>" + Server.HtmlEncode(item.Name.Value) + "</u></span>";
            // The value combines the list and the item key, for example "5,12", so one handler can
            // tell which list the item belongs to.
            oNode.Value = node.Node.Value + ',' + item.Key;
            
            // System items never get a checkbox, so they cannot be picked for delete or
            // deactivation.
            oNode.ShowCheckBox = !item.IsSystemField.Value && CurrentUser.Rights.AllowModifySystemTables.Value;  //  your can not delete or de-activate System UDF's
            oNode.ToolTip = Server.HtmlEncode(item.Name.Value);

            if (!CurrentUser.Rights.AllowModifySystemTables.Value)
            {
                oNode.SelectAction = TreeNodeSelectAction.None;
            }
            else
            {
                oNode.SelectAction = TreeNodeSelectAction.Select;
            } 

            // This compares with the list's own Value, so the list expands only when the stored
            // code plus a comma matches it exactly.
            if (oCurrentCode == node.Node.Value)
            {
                node.Node.Expanded = new Nullable<bool>(true);
            }
            node.Node.ChildNodes.Add(oNode);
        }
    }

    /// <summary>
    /// Gets the full UDF setup list
    /// </summary>
    /// <param name="oDetailFieldAccess">The detail field access object to read the udf setup list with.</param>
    /// <returns>The full udf setup list.</returns>
    private UdfDefinitionList ReadFullUdfList(DetailFieldAccess oDetailFieldAccess)
    {
        UdfDefinitionList oFullUdfList = new UdfDefinitionList();

        //  Address Book UDF Setup
        oFullUdfList = CopyUdfList(oFullUdfList, oDetailFieldAccess.ReadUdfDefinitionList((new AbEntry()).Key));

        //  Campaign UDF Setup
        oFullUdfList = CopyUdfList(oFullUdfList, oDetailFieldAccess.ReadUdfDefinitionList((new AutomatedCampaign()).Key));

        //  Case UDF Setup
        oFullUdfList = CopyUdfList(oFullUdfList, oDetailFieldAccess.ReadUdfDefinitionList((new CSCase()).Key));

        //  Sales UDF Setup
        oFullUdfList = CopyUdfList(oFullUdfList, oDetailFieldAccess.ReadUdfDefinitionList((new Opportunity()).Key));

        return oFullUdfList;
    }

    /// <summary>
    /// Reads a system field setup from the list.
    /// </summary>
    /// <param name="TypeID"></param>
    private UdfDefinition ReadSystemField(int TypeID, UdfDefinitionList oFullList)
    {
        // The first definition with a matching TypeId wins; if none matches, an exception is
        // thrown rather than null returned.
        foreach (UdfDefinition oUDF in oFullList)
        {
            if (oUDF.TypeId == TypeID)
            {
                return oUDF;
            }
        }

        // Should Never get here.
        throw new Exception("Cannot find a UDF with TypeID=" + TypeID.ToString());
    }
    #endregion
}
