/*
 * Manages the opportunity part of an admin preferences page in two areas. The first rebuilds the
 * stage branch and the status reason branches of the opportunity category tree from the database,
 * draws each stage as an inline HTML table row, and handles Cancel on the category edit form. The
 * second handles the list of users picked for opportunity monitoring, which is cached in session
 * and changed by checkbox clicks, group clicks, Select All, Deselect All and confirmation answers.
 * That list is written to the database only on Save, and Cancel throws the cache away so the
 * stored list is read again. Users without an email address need a yes/no confirmation before they
 * are added; a bulk select queues them in a session list that is answered one user at a time.
 */
#region Using directives

using Valraria.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Administrator;
using Valraria.Administrator.UserGrouping;

#endregion

public partial class Content_Preferences : MaxAdminContentPage, System.Web.SessionState.IRequiresSessionState
{
    #region private methods

    /// <summary>
    /// Returns true when the given name, ignoring case and its surrounding spaces, matches a name already held
    /// in session for the given kind. Stored names are compared untrimmed, so a stored " Won" does
    /// not match "Won". The session list must already be loaded, or the cast yields null and the
    /// loop throws.
    /// </summary>
    private bool CheckOppDuplicate(string name, OpportuntyPreferenceKind opk)
    {
        // The session list holds one RootNode per tree category, and its MemberList is the loaded
        // item list for that category. The type name of MemberList together with the kind decides
        // which category is searched.
        ArrayList oppPreferenceList = (ArrayList)Session[OppPreferencesSessionVarID];
        foreach (RootNode node in oppPreferenceList)
        {
            if (node.MemberList.GetType().Name == "OpportunityStageList" &&
                opk == OpportuntyPreferenceKind.Stage)
            {
                foreach (OpportunityStage obj in (OpportunityStageList)node.MemberList)
                {
                    if (obj.Name.Value.ToUpperInvariant() == name.ToUpperInvariant().Trim())
                        return true;
                }
            }
            if (node.MemberList.GetType().Name == "UdfSetupTableItemList" &&
                opk == OpportuntyPreferenceKind.Rating)
            {
                foreach (UdfSetupTableItem obj in (UdfSetupTableItemList)node.MemberList)
                {
                    if (obj.Name.Value.ToUpperInvariant() == name.ToUpperInvariant().Trim())
                        return true;
                }
            }
            if (node.MemberList.GetType().Name == "OpportunityCompletionReasonList" &&
                opk == OpportuntyPreferenceKind.Reason)
            {
                foreach (OpportunityCompletionReason obj in (OpportunityCompletionReasonList)node.MemberList)
                {
                    if (obj.Name.Value.ToUpperInvariant() == name.ToUpperInvariant().Trim())
                        return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Rebuilds the tree branch for one completion status, given its code, and stores the fresh
    /// reason list in the matching session RootNode. The status branches are the children of the
    /// third top-level tree node. If no RootNode or tree node has that code, nothing changes.
    /// </summary>
    private void RefreshOppStatusBranches(string NodeCode)
    {
        ArrayList oppPreferenceList = (ArrayList)Session[OppPreferencesSessionVarID];
        foreach (RootNode node in oppPreferenceList)
        {
            if (node.Node.Value == NodeCode)
            {
                foreach (TreeNode statusNode in OppCategoriesTreeView.Nodes[2].ChildNodes)
                {
                    if (statusNode.Value == NodeCode)
                    {
                        statusNode.ChildNodes.Clear();
                        statusNode.Expand();
                        // int.Parse throws when the code is not numeric, so only numeric status
                        // codes can reach this point.
                        OpportunityCompletionReasonList oppReasonList =
                            CreateOpportunityAccess().ReadOpportunityCompletionReasonList(int.Parse(NodeCode));
                        node.MemberList = oppReasonList;
                        // The count comes from the whole list, so reasons with empty names count
                        // toward it even though they get no tree node.
                        statusNode.Text = Server.HtmlEncode(node.ItemName) +
                                          string.Format(" ({0})", (oppReasonList).Count);
                        // The add-new link carries the status code as its value, while each reason
                        // node carries "code,key", for example "3,17". Handlers can tell the two
                        // apart by the comma.
                        TreeNode newNode = new TreeNode(ADD_NEW_VALUE_LINK, statusNode.Value);
                        statusNode.ChildNodes.Add(newNode);
                        foreach (OpportunityCompletionReason objust in oppReasonList)
                        {
                            if (objust.Name.Value != string.Empty)
                            {
                                TreeNode objNode = new TreeNode(
                                    "<u>" + Server.HtmlEncode(objust.Name.Value) + "</u>",
                                    NodeCode + "," + objust.Key);
                                objNode.ShowCheckBox = true;
                                statusNode.ChildNodes.Add(objNode);
                            }
                        }
                        break;
                    }
                }
                break;
            }
        }
    }
    /// <summary>
    /// Reloads the stages from the database, sorts them, and rebuilds the first top-level tree
    /// node: an add-new link, then a header row, then one row per stage. The sorted list replaces
    /// the MemberList of the "Stages" RootNode in session.
    /// </summary>
    private void RefreshOppStages()
    {
        ArrayList oppPreferenceList = (ArrayList)Session[OppPreferencesSessionVarID];

        // get the stage list from the database
        OpportunityAccess oppAccess = CreateOpportunityAccess();

        // check for overlaps
        bool overlaps = false;

        // load the opp preference list with the stages from the database
        foreach (RootNode node in oppPreferenceList)
        {
            if (node.Node.Value == "Stages")
            {
                TreeNode stageNode = OppCategoriesTreeView.Nodes[0];
                stageNode.ChildNodes.Clear();
                OpportunityStageList oppStageList = SortOpportunityStageList(
                    oppAccess.ReadOpportunityStageList());

                bool overlaps2 = false;
                // check again - they could have a missing stage in between - is this an overlap?!
                oppAccess.ValidateOpportunityStages(oppStageList, ref overlaps2);

                node.MemberList = oppStageList;

                // add the "new value" link at the top of the node
                TreeNode newNode = new TreeNode(ADD_NEW_VALUE_LINK, stageNode.Value);
                stageNode.ChildNodes.Add(newNode);

                // add the stage table header as the next node
                TreeNode stageTableHeader = new TreeNode();
                stageTableHeader.Text = GetOpportunityStageNameHTML(null, stageTableHeader);
                stageNode.ChildNodes.Add(stageTableHeader);

                foreach (OpportunityStage oppStage in oppStageList)
                {
                    // Once any stage reports IsOverlapping, the flag stays true for the rest of
                    // the loop, so a single overlapping stage is enough to trigger the warning.
                    if (overlaps == false)
                    {
                        overlaps = oppStage.IsOverlapping;
                    }
                    // Stages with an empty name get no row, but their overlap flag above still
                    // counts.
                    if (oppStage.Name.Value != string.Empty)
                    {
                        TreeNode objNode = new TreeNode();
                        // The node is added to the tree before its Text is built, because the
                        // generated HTML embeds the node's ValuePath, which includes the parent's
                        // value only once the node is attached.
                        stageNode.ChildNodes.Add(objNode);
                        // System stages get no checkbox, so they cannot be ticked for bulk
                        // actions. They also get padding to line up with rows that do have a
                        // checkbox, and "(system)" is added to the tooltip.
                        objNode.ShowCheckBox = (!oppStage.IsSystemStage.Value);
                        objNode.ToolTip = oppStage.Name.Value;
                        // The value is "Stages," plus the stage key.
                        objNode.Value = Convert.ToString(node.Node.Value) +
                                        "," + oppStage.Key;
                        objNode.SelectAction = TreeNodeSelectAction.Select;
                        objNode.Text = GetOpportunityStageNameHTML(oppStage, objNode);
                        if (oppStage.IsSystemStage.Value)
                        {
                            objNode.Text = "<span style='padding:12px'></span>" + objNode.Text;
                            objNode.ToolTip += " (system)";
                        }
                    }
                }

                ShowStagesOverlapsWarning(overlaps, overlaps2);

                break;
            }
        }
    }

    /// <summary>
    /// Builds the inline table HTML for one stage row, or for the column header row when oStage is
    /// null. The header version shows bold localized column titles on a grey background. A stage
    /// row shows the encoded name, From value and To value, and its name cell is underlined and
    /// clickable. Every cell turns red when the stage overlaps.
    /// </summary>
    private string GetOpportunityStageNameHTML(OpportunityStage oStage, TreeNode oStageNode)
    {
        string fgColor = ((oStage != null) && oStage.IsOverlapping) ? "red" : "black";
        string MasterTableStyle = "display:inline;table-layout:fixed;cursor:arrow;vertical-align:text-bottom;background-color:#eee;color:" + fgColor;
        string NameCellStyle = String.Empty;
        string NameCellDecoration = "none";

        if (oStage != null)
        {
            // The name span forwards its click to the element five parents up, so clicking the
            // name acts like clicking that enclosing element.
            NameCellStyle = "style='cursor:pointer' onclick='parentNode.parentNode.parentNode.parentNode.parentNode.click()'";
            NameCellDecoration = "underline";
            MasterTableStyle = "display:inline;table-layout:fixed;cursor:arrow;vertical-align:text-bottom;color:" + fgColor;

        }


        // The page script selectTreeViewTableNode runs only if it is defined, and it gets the
        // node's ValuePath so the script can find the matching tree node.
        string cellHtml =
            "<table width='30%' style='" + MasterTableStyle + "' onclick='if (selectTreeViewTableNode) selectTreeViewTableNode(this,\"" + oStageNode.ValuePath + "\");'>";

        cellHtml += "<tr>";
        cellHtml += String.Format("<td style='width:200px;overflow:hidden;text-decoration:{0};color:{1}'>", NameCellDecoration, fgColor);
        cellHtml += String.Format("<span {0}>", NameCellStyle);
        cellHtml += (oStage == null) ? StageTableHeader(m_StrResMgr.GetString(-1, "GEN_PREF_OPP_STAGE_COL_NAME")) : Server.HtmlEncode(oStage.Name.Value);
        cellHtml += "</span>";
        cellHtml += "</td>";

        cellHtml += "<td style='width:80px;color:" + fgColor + "'>";
        cellHtml += (oStage == null) ? StageTableHeader(m_StrResMgr.GetString(-1, "GEN_PREF_OPP_STAGE_COL_FROM")) : Server.HtmlEncode(oStage.From.Value.ToString());
        cellHtml += "</td>";

        cellHtml += "<td style='width:80px;color:" + fgColor + "'>";
        cellHtml += (oStage == null) ? StageTableHeader(m_StrResMgr.GetString(-1, "GEN_PREF_OPP_STAGE_COL_TO")) : Server.HtmlEncode(oStage.To.Value.ToString());
        cellHtml += "</td></tr></table>";

        return cellHtml;
    }

    private string StageTableHeader(string text)
    {
        return string.Format("<span style='font-weight:bold;text-decoration:none !important;text-align:center !important;padding-left:18px;'>{0}</span>", text);
    }

    #endregion

    #region opp page events

    /// <summary>
    /// Restores the form defaults that a duplicate warning may have changed: the default button,
    /// focus on the value box, and enabled stage fields.
    /// </summary>
    protected void OppCategoryCancelButton_Click(
        object sender, EventArgs e)
    {
        OppCategoryPanel.DefaultButton = "OppCategorySubmitButton"; // for StageNAmeTextBox
        ScrManager.SetFocus(OppCategoryValue);
        EnableStageFormElements(true); // for StageNameTextBox

        // When a duplicate warning is showing, Cancel only dismisses the warning and leaves the
        // user on the category form. Otherwise it returns to the main opportunity panel.
        if (!OppDupeWarningLabel.Visible)
        {
            MainOpportunityPanel.Visible = true;
            OppCategoryPanel.Visible = false;
        }

        ClearOppDupeWarningMessage();

        SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_OPP");
        ClearOppNoItemSelectedMessage(ButtonLocation.Both);
    }

    #endregion

    #region opp private methods

    /// <summary>
    /// Puts the Save and Cancel buttons back to their normal text, image and visible state, hides
    /// the duplicate warning, and turns validation back on for Save.
    /// </summary>
    private void ClearOppDupeWarningMessage()
    {
        OppCategorySubmitButton.Text =
            m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        OppCategorySubmitButton.Visible = true;
        OppCategoryCancelButton.Text =
            m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        OppCategoryCancelButton.Visible = true;
        OppCategorySubmitButton.ImageUrl = "~/images/buttons/btnSave.gif";
        OppCategoryCancelButton.ImageUrl = "~/images/buttons/btnCancel.gif";
        OppDupeWarningLabel.Visible = false;
        OppCategorySubmitButton.CausesValidation = true;
    }

    private void EnableStageFormElements(bool doEnable)
    {
        OppCategoryValue.Enabled = doEnable;
        StageRangeFromText.Enabled = doEnable;
        StageRangeToText.Enabled = doEnable;
    }

    #endregion

    #region Opp monitoring settings method 
    /// <summary>
    /// Removing the cached selection makes the next read load the stored list from the database
    /// again. This is how Cancel throws away unsaved changes.
    /// </summary>
    private void PopulateOppMonitoringTreeView()
    {
        SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_OPP_MONITOR");
        Session.Remove(OppMonitoringSelectedUsersSessionID);
        DisplayOppMonitoringSelectedUsers();
    }

    /// <summary>
    /// Binds the list box to the cached selection, sorted by display name, with each item's value
    /// set to the user key.
    /// </summary>
    private void DisplayOppMonitoringSelectedUsers()
    {
        UserList selectedUsers = GetOppMonitoringSelectedUsers();
        selectedUsers = SortUsersByDisplayName(selectedUsers);
        OppMonitoringListBox.DataSource = selectedUsers;
        OppMonitoringListBox.DataValueField = "Key";
        OppMonitoringListBox.DataTextField = "DisplayName";
        OppMonitoringListBox.DataBind();
    }

    /// <summary>
    /// Reads the selected users from the database on first use, then returns the same session list
    /// each time. Every edit in this section changes that one list in place, and Save writes it
    /// back.
    /// </summary>
    private UserList GetOppMonitoringSelectedUsers()
    {
        UserList selectedUsers;
        if (Session[OppMonitoringSelectedUsersSessionID] == null)
        {
            selectedUsers = CreateUserAccess().ReadOppMonitoringUserList();

            Session[OppMonitoringSelectedUsersSessionID] = selectedUsers;
        }
        else
        {
            selectedUsers = (UserList)Session[OppMonitoringSelectedUsersSessionID];
        }
        return selectedUsers;
    }

    /// <summary>
    /// Enters edit mode: shows the tree, switches both action views to edit mode, locks the section
    /// menu, and builds the user tree.
    /// </summary>
    protected void OppSwitchToEditModeButton_Click(object sender, EventArgs e)
    {
        OppMonitoringTreeViewCell.Visible = true;
        OppMonitoringActionsMultiView.SetActiveView(OppMonitoringActionsEditModeView);
        OppMonitoringActionsMultiView2.SetActiveView(OppMonitoringActionsEditModeView2);
        OppSelectMenu.Enabled = false;
        DisplayOppGroupedUsers();
    }

    /// <summary>
    /// Builds the tree in two passes. Users in the enterprise group become top-level nodes first,
    /// since that group has no name of its own to show. Every other group is then added as one node
    /// with its users underneath. Node text is HTML-encoded in place before it is shown.
    /// </summary>
    private void DisplayOppGroupedUsers()
    {
        OppMonitoringTreeView.Nodes.Clear();
        UserGroups usrGrp = GetOppUserGroups();
        usrGrp.ApplySelectedUsers(GetOppMonitoringSelectedUsers());
        foreach (string key in usrGrp.Groups.Keys)
        {
            UserUnitGroup usrUnitGrp = (UserUnitGroup)usrGrp.Groups[key];
            if (usrUnitGrp.Type == UserGroupTypeEnum.Enterprise) // enterprise group doesn't have a name
            {
                TreeNodeCollection childNodes = usrUnitGrp.Node.ChildNodes;
                foreach (TreeNode nd in childNodes)
                {
                    UserUnit usrUnit = (UserUnit)usrUnitGrp.Users[nd.Value];
                    TreeNode node = usrUnit.Node;
                    node.Text = Server.HtmlEncode(node.Text);
                    OppMonitoringTreeView.Nodes.Add(node);
                }
            }
        }

        foreach (string key in usrGrp.Groups.Keys)
        {
            UserUnitGroup usrUnitGrp = (UserUnitGroup)usrGrp.Groups[key];
            if (usrUnitGrp.Type != UserGroupTypeEnum.Enterprise) // don't display enterprise group
            {
                OppMonitoringTreeView.Nodes.Add(usrUnitGrp.Node);
                OppMonitoringTreeView.Nodes[OppMonitoringTreeView.Nodes.Count - 1].Text = Server.HtmlEncode(OppMonitoringTreeView.Nodes[OppMonitoringTreeView.Nodes.Count - 1].Text);
                foreach (TreeNode nd in OppMonitoringTreeView.Nodes[OppMonitoringTreeView.Nodes.Count - 1].ChildNodes)
                {
                    nd.Text = Server.HtmlEncode(nd.Text);
                }
            }
        }
    }

    /// <summary>
    /// Builds the available-user groups once per session. A user with none of the four login rights
    /// is left out, unless that user is already in the selected list. For example, a user with no
    /// login rights who is already selected stays, while the same user not selected is skipped.
    /// </summary>
    private UserGroups GetOppUserGroups()
    {
        UserGroups usrGrp;
        if (Session[OppMonitoringAvailableUsersSessionID] == null)
        {
            UserList usrList = CreateUserAccess().ReadMonitoringAvailableUserList();
            UserList usrList2 = new UserList();

            //Leave out the users who have no login rights,
            //  unless they are in this module's selected list
            UserList usrListPref = GetOppMonitoringSelectedUsers();
            bool isInPrefList;

            foreach (User usr in usrList)
            {
                if (((!usr.Rights.AllowValrariaLogin.Value) && (!usr.Rights.AllowPortalLogin.Value) && (!usr.Rights.AllowWirelessLogin.Value) && (!usr.Rights.AllowWirelessLoginLite.Value)))
                {
                    isInPrefList = false;
                    foreach (User usr2 in usrListPref)
                    {
                        if (usr.Key == usr2.Key)
                        {
                            isInPrefList = true;
                            break;
                        }
                    }
                    if (!isInPrefList)
                    {
                        continue;
                    }
                }
                usrList2.Add(usr);
            }
            
            usrList2 = SortUsersByDisplayName(usrList2);
            usrGrp = new UserGroups(usrList2);
            // Caching the groups in session means later postbacks reuse the same group objects and
            // tree nodes.
            Session[OppMonitoringAvailableUsersSessionID] = usrGrp;
        }
        else
        {
            usrGrp = (UserGroups)Session[OppMonitoringAvailableUsersSessionID];
        }
        return usrGrp;
    }

    /// <summary>
    /// Any failure while updating is reported as an exception with a fixed message. The lines after
    /// the try block are then skipped, so the page stays in edit mode.
    /// </summary>
    protected void OppMonitoringSaveButton_Click(object sender, EventArgs e)
    {
        try
        {
            CreateUserAccess().UpdateOppMonitoringUserList(GetOppMonitoringSelectedUsers());
        }
        catch
        {
            throw new Exception("Cannot update Opportunity monitoring user list!");
        }

        OppMonitoringTreeViewCell.Visible = false;
        OppMonitoringActionsMultiView.SetActiveView(OppMonitoringActionsViewModeView);
        OppMonitoringActionsMultiView2.SetActiveView(OppMonitoringActionsViewModeView2);
        OppSelectMenu.Enabled = true;
    }

    /// <summary>
    /// Re-reads the stored selection, which throws away unsaved edits, then returns to view mode.
    /// </summary>
    protected void OppMonitoringCancelButton_Click(object sender, EventArgs e)
    {
        PopulateOppMonitoringTreeView();
        OppMonitoringTreeViewCell.Visible = false;
        OppMonitoringActionsMultiView.SetActiveView(OppMonitoringActionsViewModeView);
        OppMonitoringActionsMultiView2.SetActiveView(OppMonitoringActionsViewModeView2);
        OppSelectMenu.Enabled = true;
    }

    /// <summary>
    /// A fresh candidate list is needed because CheckForOppCandidates adds to the shared list and
    /// never clears it.
    /// </summary>
    protected void OppSelectAllMonitButton_Click(object sender, EventArgs e)
    {
        OppCandidateList = new ArrayList();
        // If no user in the tree lacks an email address, every node is checked and the selection
        // is rebuilt from scratch.
        if (CheckForOppCandidates(OppMonitoringTreeView.Nodes))
        {
            GetOppMonitoringSelectedUsers().Clear();
            SelectOppNodes(OppMonitoringTreeView.Nodes, true);
            DisplayOppMonitoringSelectedUsers();
        }
        else
        {
            // Otherwise the users without email are queued in session before AskAboutOppCandidate
            // reads that list. Users with email were already ticked by the candidate check, so the
            // selection is synced to the ticked nodes while the confirmations wait.
            Session.Add(OppCandidateListSessionId, OppCandidateList);
            AskAboutOppCandidate(null);
            SelectOppPreselectedNodes(OppMonitoringTreeView.Nodes);
            DisplayOppMonitoringSelectedUsers();
        }
    }

    /// <summary>
    /// Locks or unlocks the tree, the bulk select buttons and the list box, so nothing else can be
    /// changed while a confirmation is open.
    /// </summary>
    private void EnableOppMonitoringControls(bool DoEnable)
    {
        OppMonitoringTreeView.Enabled = DoEnable;
        OppSelectAllMonitButton.Enabled = DoEnable;
        OppDeselectAllMonitButton.Enabled = DoEnable;
        OppMonitoringListBox.Enabled = DoEnable;
    }

    /// <summary>
    /// Walks the tree down to its leaves and loads the user for each leaf. A user without an email
    /// address goes into OppCandidateList once, and a user with one has its node ticked. The result
    /// is true only when the candidate list is empty, and the recursive calls add to that same
    /// list.
    /// </summary>
    private bool CheckForOppCandidates(TreeNodeCollection treeNodeCollection)
    {
        if (OppCandidateList == null)
        {
            OppCandidateList = new ArrayList();
        }

        foreach (TreeNode node in treeNodeCollection)
        {
            if (node.ChildNodes.Count > 0)
            {
                CheckForOppCandidates(node.ChildNodes);
            }
            else
            {
                // If a user lookup throws, the failure is ignored and that leaf is neither ticked
                // nor queued.
                try
                {
                    User UserPointingToNode = CreateUserAccess().GetUser(node.Value);
                    if (String.IsNullOrEmpty(UserPointingToNode.Details.EmailAddress.Value))
                    {
                        if (UserInListIndex(UserPointingToNode.Key, OppCandidateList) < 0)
                        {
                            OppCandidateList.Add(UserPointingToNode);
                        }
                    }
                    else
                    {
                        node.Checked = true;
                    }
                }
                catch
                {
                }
            }
        }
        return (OppCandidateList.Count == 0);
    }


    /// <summary>
    /// Returns the position of the first user in the list with a matching key, or -1 if there is
    /// none. The overload below does the same for a UserList.
    /// </summary>
    private int UserInListIndex(string userKey, ArrayList userList)
    {
        for (int i = 0; i < userList.Count; i++)
        {
            if (((User)userList[i]).Key == userKey)
            {
                return i;
            }
        }
        return -1;
    }

    private int UserInListIndex(string userKey, UserList userList)
    {
        for (int i = 0; i < (userList).Count; i++)
        {
            if (userList[i].Key == userKey)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Clears the selection, then unticks every node. The clear already empties the list, so the
    /// removal step inside SelectOppNodes finds nothing left to remove.
    /// </summary>
    protected void OppDeselectAllMonitButton_Click(object sender, EventArgs e)
    {
        GetOppMonitoringSelectedUsers().Clear();
        SelectOppNodes(OppMonitoringTreeView.Nodes, false);
        DisplayOppMonitoringSelectedUsers();
    }

    /// <summary>
    /// Sets every node at every depth to doSelect and keeps the selection in step with it. When
    /// selecting, each leaf whose key is not yet selected is loaded and added. When deselecting,
    /// the entry that matches the node's value is removed.
    /// </summary>
    private void SelectOppNodes(TreeNodeCollection treeNodeCollection, bool doSelect)
    {
        UserAccess userAccess = CreateUserAccess();
        foreach (TreeNode node in treeNodeCollection)
        {
            node.Checked = doSelect;
            UserList selectedUsers = GetOppMonitoringSelectedUsers();
            bool exists = false;
            int i = 0;
            // The index i keeps track of the matched position, so the entry can be removed by that
            // position and the loop stopped straight away.
            foreach (User usrExist in selectedUsers)
            {
                if (usrExist.Key == node.Value)
                {
                    exists = true;
                    if (doSelect)
                    {
                        break;
                    }
                    else
                    {
                        selectedUsers.Remove(i);
                        break;
                    }
                }
                i++;
            }
            // Only leaves add users, because group nodes do not stand for users.
            if (doSelect && !exists && node.ChildNodes.Count == 0)
            {
                User usr = userAccess.GetUser(node.Value);
                selectedUsers.Add(usr);
            }
            if (node.ChildNodes.Count > 0)
            {
                SelectOppNodes(node.ChildNodes, doSelect);
            }
        }
    }

    /// <summary>
    /// Works like SelectOppNodes, but each node's own current tick decides whether its user is kept
    /// or added, instead of one value for the whole tree.
    /// </summary>
    private void SelectOppPreselectedNodes(TreeNodeCollection treeNodeCollection)
    {
        UserAccess userAccess = CreateUserAccess();
        foreach (TreeNode node in treeNodeCollection)
        {
            UserList selectedUsers = GetOppMonitoringSelectedUsers();
            bool exists = false;
            int i = 0;
            foreach (User usrExist in selectedUsers)
            {
                if (usrExist.Key == node.Value)
                {
                    exists = true;
                    if (node.Checked)
                    {
                        break;
                    }
                    else
                    {
                        selectedUsers.Remove(i);
                        break;
                    }
                }
                i++;
            }
            if (node.Checked && !exists && node.ChildNodes.Count == 0)
            {
                User usr = userAccess.GetUser(node.Value);
                selectedUsers.Add(usr);
            }
            if (node.ChildNodes.Count > 0)
            {
                SelectOppPreselectedNodes(node.ChildNodes);
            }
        }
    }

    /// <summary>
    /// Clicking a group node toggles its direct children. If any child is unticked, all of them are
    /// ticked; if all are already ticked, all are unticked. For example, with 2 of 3 children
    /// ticked, all 3 become ticked.
    /// </summary>
    public void OppMonitoringTreeView_Select(object sender, EventArgs e)
    {
        bool doSelect = false;
        foreach (TreeNode node in OppMonitoringTreeView.SelectedNode.ChildNodes)
        {
            if (!node.Checked)
            {
                doSelect = true;
                break;
            }
        }
        // SelectOppNodes also goes down into grandchildren, but only the direct children decide
        // whether to tick or untick.
        SelectOppNodes(OppMonitoringTreeView.SelectedNode.ChildNodes, doSelect);
        foreach (TreeNode node in OppMonitoringTreeView.SelectedNode.ChildNodes)
            //The childnodes may have child nodes too ...
        {
            SetCheckForAllUserInstances(node, OppMonitoringTreeView.Nodes);
        }
        DisplayOppMonitoringSelectedUsers();
    }

    /// <summary>
    /// Keeps the selection in step with one checkbox. Unticking removes the matching user. Ticking
    /// adds the user straight away only when the email address is not an empty string; otherwise
    /// the node is saved in session and a confirmation is asked.
    /// </summary>
    public void OppMonitoringTreeView_CheckboxClick(object sender, CheckedNodeEventArgs e)
    {
        UserList selectedUsers = GetOppMonitoringSelectedUsers();
        bool exists = false;
        int i = 0;
        foreach (User usrExist in selectedUsers)
        {
            if (usrExist.Key == e.Node.Value)
            {
                exists = true;
                if (e.Node.Checked)
                {
                    break;
                }
                else
                {
                    selectedUsers.Remove(i);
                    break;
                }
            }
            i++;
        }
        if (e.Node.Checked && !exists)
        {
            User usr = CreateUserAccess().GetUser(e.Node.Value);
            if (usr.Details.EmailAddress.Value != string.Empty)
            {
                selectedUsers.Add(usr); //This is to avoid the asking dialog
                //since the data are being stored in AvailableUsers too!!!!
            }
            else
            {
                // The Yes and No handlers read this session entry when no bulk candidate list is
                // pending.
                Session["OppMonitoringUserCandidate"] = e.Node;
                AskAboutOppCandidate(usr);
            }
        }
        //The childnodes may have child nodes too ...
        SetCheckForAllUserInstances(e.Node, OppMonitoringTreeView.Nodes);
        DisplayOppMonitoringSelectedUsers();

    }

    /// <summary>
    /// With a null candidate, the first queued user is taken from the session list, so that list
    /// must hold at least one user. The action bar then switches to the confirmation view and the
    /// other controls are locked.
    /// </summary>
    private void AskAboutOppCandidate(User candidate)
    {
        if (candidate == null)
        {
            OppCandidateList = (ArrayList)Session[OppCandidateListSessionId];
            candidate = (User)OppCandidateList[0];
        }
        OppCandidateConfirmMessageLabel.Text = String.Format(m_StrResMgr.GetString(-1, "MSG_PREF_ADD_USER_WITHOUT_EMAIL"), Server.HtmlEncode(candidate.DisplayName));
        OppMonitoringActionsMultiView.SetActiveView(OppMonitoringActionsCandidateModeView);
        OppMonitoringActionsMultiView2.SetActiveView(OppMonitoringActionsCandidateModeView2);
        EnableOppMonitoringControls(false);
    }

    /// <summary>
    /// Bulk mode is used when the session candidate list still holds users. In that case the first
    /// queued user decides which node is used, and the single node saved in session is ignored. An
    /// emptied list stays in session, so later clicks fall back to the single saved node.
    /// </summary>
    protected void OppMonitoringCandidateYesButton_Click(object sender, EventArgs e)
    {
        // Check if it is the bulk add
        bool bulk = false;
        TreeNode node = (TreeNode)Session["OppMonitoringUserCandidate"];
        if (Session[OppCandidateListSessionId] != null)
        {
            OppCandidateList = (ArrayList)Session[OppCandidateListSessionId];
            if (OppCandidateList.Count > 0)
            {
                node = FindCandidateNode(((User)OppCandidateList[0]).Key, OppMonitoringTreeView.Nodes);
                bulk = true;
            }
        }
        // If there is no node to act on, the handler returns and the confirmation view and locked
        // controls stay as they are.
        if (node == null)
        {
            return;
        }

        node.Checked = true;
        UserList selectedUsers = GetOppMonitoringSelectedUsers();
        // The user is added only if not already selected, so answering Yes twice cannot add the
        // same user twice.
        if (UserInListIndex(node.Value, selectedUsers) < 0)
        {
            selectedUsers.Add(CreateUserAccess().GetUser(node.Value));
        }
        SetCheckForAllUserInstances(node, OppMonitoringTreeView.Nodes);
        DisplayOppMonitoringSelectedUsers();
        OppMonitoringActionsMultiView.SetActiveView(OppMonitoringActionsEditModeView);
        OppMonitoringActionsMultiView2.SetActiveView(OppMonitoringActionsEditModeView2);
        OppMonitoringTreeView.Enabled = true;
        // Remove the managed user from the list and call the confirm dialog agian until the list is empty
        if (bulk)
        {
            OppCandidateList.RemoveAt(0);
            if (OppCandidateList.Count > 0)
            {
                AskAboutOppCandidate(null);
            }
            else
            {
                EnableOppMonitoringControls(true);
            }
        }
        else
        {
            EnableOppMonitoringControls(true);
        }
    }

    /// <summary>
    /// Mirrors the Yes handler, but unticks the node and removes the user from the selection. The
    /// list box is refreshed only when a user was actually removed.
    /// </summary>
    protected void OppMonitoringCandidateNoButton_Click(object sender, EventArgs e)
    {
        bool bulk = false;
        TreeNode node = (TreeNode)Session["OppMonitoringUserCandidate"];
        if (Session[OppCandidateListSessionId] != null)
        {
            OppCandidateList = (ArrayList)Session[OppCandidateListSessionId];
            if (OppCandidateList.Count > 0)
            {
                node = FindCandidateNode(((User)OppCandidateList[0]).Key, OppMonitoringTreeView.Nodes);
                bulk = true;
            }
        }
        if (node == null)
        {
            return;
        }
        node.Checked = false;
        UserList selectedUsers = GetOppMonitoringSelectedUsers();
        int usrIx = UserInListIndex(node.Value, selectedUsers);
        if (usrIx > -1)
        {
            selectedUsers.Remove(usrIx);
            DisplayOppMonitoringSelectedUsers();
        }
        SetCheckForAllUserInstances(node, OppMonitoringTreeView.Nodes);
        OppMonitoringActionsMultiView.SetActiveView(OppMonitoringActionsEditModeView);
        OppMonitoringActionsMultiView2.SetActiveView(OppMonitoringActionsEditModeView2);
        OppMonitoringTreeView.Enabled = true;
        // Remove the managed user from the list and call the confirm dialog agian until the list is empty
        if (bulk)
        {
            OppCandidateList.RemoveAt(0);
            if (OppCandidateList.Count > 0)
            {
                AskAboutOppCandidate(null);
            }
            else
            {
                EnableOppMonitoringControls(true);
            }
        }
        else
        {
            EnableOppMonitoringControls(true);
        }
    }
    #endregion
}
