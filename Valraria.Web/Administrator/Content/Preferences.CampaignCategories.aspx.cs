/*
 * Runs the campaign completion-reason part of an administrator preferences page, plus the loading
 * of the opportunity preference tree. The campaign methods share an ArrayList of RootNode kept in
 * Session under CampPreferencesSessionVarID. Each RootNode pairs a tree branch with its
 * MemberList, and each lookup walks that list by node value. Selecting a tree node saves its code
 * and key in ViewState and opens the edit panel. The submit handler reads them back, saves through
 * CampaignAccess, and rebuilds the affected branches from fresh data. Deleting takes two steps: a
 * delete button checks the checked reasons and shows a confirmation, then Yes passes them to
 * DeleteTreeItems.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria;
using Valraria.Data;
using Valraria.Administrator;


public partial class Content_Preferences : MaxAdminContentPage
{
		#region Campaign Preferences
	    /// <summary>
	    /// Opens the edit panel for the clicked node. Tree values are either a bare branch code,
	    /// for the add-new link, or "code,key" for an existing reason. For example "17,abc" gives
	    /// code "17" and key "abc", while "17" gives code "17" and an empty key, which the rest of
	    /// the method treats as adding a new reason.
	    /// </summary>
	    public void CampCategoriesTreeView_SelectedNodeChanged(object sender, EventArgs e)
        {
            // Every lookup below casts the session list, so a lost session is reported as expired
            // here rather than failing later with a null reference.
            if (Session[CampPreferencesSessionVarID] == null)
            {
                throw new SessionExpiredException();
            }

            string value = CampCategoriesTreeView.SelectedNode.Value;
            string[] Numbers = value.Split(new char[] { ',' });
            string sNodeCode = Numbers[0];
            string sNodeKey = string.Empty;

            if (Numbers.Length > 1)
            {
                sNodeKey = Numbers[1];
            }

            CampCategoryPanel.DefaultButton = "CampCategorySubmitButton";
            SetFocus(CampCategoryValue);
            // For codes 17, 18 and 19 the status row is shown even when no reason object is found,
            // so a new reason can still be given a type.
            bool showStatuses = ((sNodeCode == "17") || (sNodeCode == "18") || (sNodeCode == "19"));

            // UpdateCampPreferences reads these ViewState values on the later submit postback to
            // find the same node again.
            this.ViewState["CurrentCode"] = sNodeCode;
            this.ViewState["CurrentKey"] = sNodeKey;
            CampCategoryValue.Text = "";

            RootNode node;
            object valuesObject;

            FindCampPreference(sNodeCode, sNodeKey, out node, out valuesObject);

            CampCategoryFormLabel.Text = CreateFormHeaderText(sNodeKey, node);

            ClearCampDupeWarningMessage();

            // The object is non-null when the key matched a stored reason, or when the key is
            // empty and the code is 17, 18 or 19, where FindCampPreference returns a blank reason
            // of that type.
            if (valuesObject != null)
            {
                string prefTitle = string.Empty;

                string caption = m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY");

                if (sNodeKey == string.Empty)
                {
                    caption = m_StrResMgr.GetString(-1, "GEN_TXT_ADD");
                }

                // The match is on the runtime type name, so only CampaignReason objects fill the
                // form. Any other type leaves prefTitle empty in the subtitle below.
                if (valuesObject.GetType().Name == "CampaignReason")
                {
                    showStatuses = true;
                    CampCategoryValue.Text = ((CampaignReason)valuesObject).Name.Value;
                    CampCategoryValue.MaxLength = ((CampaignReason)valuesObject).Name.MaximumCharacters;
                    CampCategoryFormLabel.Text = CreateFormHeaderText(sNodeKey, node, m_StrResMgr.GetString(-1, "GEN_PREF_COMP_REASON"));
                    CampCategoryValueLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_REASON") + ": ";
                    CampCategoryRequired.ErrorMessage = string.Format(m_StrResMgr.GetString(-1, "MSG_PREF_NAME_REQUIRED"), m_StrResMgr.GetString(-1, "GEN_TXT_REASON"));
                    // Selects the status entry whose value is the reason's Type as an integer. For
                    // a blank reason made from node "18", that value is "18". SelectedIndex -1
                    // clears any earlier choice first, so only this item ends up selected.
                    ListItem item = CampCategoryStatusList.Items.FindByValue(((int)((CampaignReason)valuesObject).Type).ToString());
                    if (item != null)
                    {
                        CampCategoryStatusList.SelectedIndex = -1;
                        item.Selected = true;
                    }

                    // The type can be changed for a new reason, or for a reason that
                    // IsCampaignReasonActive reports as unused. A reason used by an active
                    // campaign keeps its current type.
                    CampCategoryStatusList.Enabled = (string.IsNullOrEmpty(sNodeKey)) || (!CreateCampaignAccess().IsCampaignReasonActive(((CampaignReason)valuesObject).Key));

                    prefTitle = m_StrResMgr.GetString(-1, "GEN_PREF_COMP_REASON");
                }
                SectionSubTitle.Text = string.Format(m_StrResMgr.GetString(-1, "GEN_PREF_SUBTITLE"), prefTitle, caption);
            }
            else if (showStatuses)
            {
                // When there is no reason object, the length limit comes from a freshly built
                // CampaignReason, so it matches the limit an edited reason would have.
                CampCategoryValue.MaxLength = new CampaignReason().Name.MaximumCharacters;
                CampCategoryFormLabel.Text = CreateFormHeaderText(sNodeKey, node, m_StrResMgr.GetString(-1, "GEN_PREF_COMP_REASON"));
                CampCategoryValueLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_REASON") + ": ";
                CampCategoryRequired.ErrorMessage = string.Format(m_StrResMgr.GetString(-1, "MSG_PREF_NAME_REQUIRED"), m_StrResMgr.GetString(-1, "GEN_TXT_REASON"));
                // Status list values are the same strings as the branch codes, so the node code
                // picks the matching entry directly.
                ListItem item = CampCategoryStatusList.Items.FindByValue(sNodeCode);
                if (item != null)
                {
                    CampCategoryStatusList.SelectedIndex = -1;
                    item.Selected = true;
                }

                SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_CAMP_ADD_COMP_REASON");
            }

            TableRowCampStatuses.Visible = showStatuses;
            MainCampaignPanel.Visible = false;
            CampCategoryPanel.Visible = true;
            // The node is unselected so that clicking the same node again counts as a selection
            // change and raises this handler once more.
            CampCategoriesTreeView.SelectedNode.Selected = false;
        }

        /// <summary>
        /// Returns, through the out parameters, the first RootNode whose tree value equals
        /// NodeCode, along with the member object for NodeKey. A key is matched exactly against the
        /// reason Keys, and only in CampaignReasonList members. An empty key with code 17, 18 or 19
        /// yields a new CampaignReason whose Type is the parsed code, so ("18", "") gives Type 18.
        /// Both outputs stay null when no root node matches. The object also stays null when the
        /// key is not found.
        /// </summary>
        private void FindCampPreference(string NodeCode, string NodeKey, out RootNode oResultNode, out object oResultObject)
        {
            ArrayList oPref = (ArrayList)Session[CampPreferencesSessionVarID];

            oResultNode = null;
            oResultObject = null;
            RootNode oNode;

            foreach (RootNode rn in oPref)
            {
                oNode = rn;

                if (oNode.Node.Value == NodeCode)
                {
                    oResultNode = rn;

                    if (NodeKey != string.Empty)
                    {
                        // Only CampaignReasonList members are searched. Any other list type leaves
                        // the result object null even when the root node matched.
                        switch (oNode.MemberList.GetType().Name)
                        {
                            case "CampaignReasonList":
                                {
                                   foreach (CampaignReason item in (CampaignReasonList)oNode.MemberList)
                                    {
                                        if (item.Key == NodeKey)
                                        {
                                            oResultObject = item;
                                            // This break leaves only the reason loop. The break
                                            // that follows leaves the switch, and the break after
                                            // the if block stops the scan at the first matching
                                            // root node.
                                            break;
                                        }
                                    }
                                }
                                break;
                            default: break;
                        }
                    }
                    else // for system fields only
                    {
                        if ((NodeCode == "17") || (NodeCode == "18") || (NodeCode == "19"))
                        {
                            oResultObject = new CampaignReason();
                            ((CampaignReason)oResultObject).Type = (CampaignReasonType)int.Parse(NodeCode);
                        }
                    }
                    break;
                }
            }
        }

		#endregion Campaign
	
	    /// <summary>
	    /// Hides the no-item-selected message above the tree, below it, or both. Both satisfies
	    /// both conditions.
	    /// </summary>
	    private void ClearCampNoItemSelectedMessage(ButtonLocation location)
        {
            if (location == ButtonLocation.Both || location == ButtonLocation.Top)
            {
                DeleteCampNoItemSelected.Visible = false;
            }

            if (location == ButtonLocation.Both || location == ButtonLocation.Bottom)
            {
                DeleteCampNoItemSelected2.Visible = false;
            }
        }


        #region Campaign

        /// <summary>
        /// Top delete button. With nothing checked it only shows the top no-item message. Otherwise
        /// it records the checked nodes, counts the checked reasons that are still in use, and
        /// shows the top confirmation area.
        /// </summary>
        protected void DeleteCampCategoryButton_OnClick(object sender, EventArgs e)
        {
            SelectTreeView(CampCategoriesTreeView);
            ClearCampNoItemSelectedMessage(ButtonLocation.Both);
            if (CampCategoriesTreeView.CheckedNodes.Count > 0)
            {
                StoreCheckedNodes(CampCategoriesTreeView);
                bool bActiveReason = false;
                bool bSystemStage = false;
                int arCount = 0;
                int ssCount = 0;
                VerifyCheckedCampCategoriesPriorDelete(ref bActiveReason, ref bSystemStage, ref arCount, ref ssCount);
                DisplayDeleteCampConfirmation(bActiveReason, bSystemStage, arCount, ssCount, true);
            }
            else
            {
                DeleteCampNoItemSelected.Visible = true;
            }
        }

        /// <summary>
        /// Bottom twin of the top handler. The only differences are the bottom no-item message and
        /// passing false so the confirmation appears in the lower area.
        /// </summary>
        protected void DeleteCampCategoryButton2_OnClick(object sender, EventArgs e)
        {
            SelectTreeView(CampCategoriesTreeView);
            ClearCampNoItemSelectedMessage(ButtonLocation.Both);
            if (CampCategoriesTreeView.CheckedNodes.Count > 0)
            {
                StoreCheckedNodes(CampCategoriesTreeView);
                bool bActiveReason = false;
                bool bSystemStage = false;
                int arCount = 0;
                int ssCount = 0;
                VerifyCheckedCampCategoriesPriorDelete(ref bActiveReason, ref bSystemStage, ref arCount, ref ssCount);
                DisplayDeleteCampConfirmation(bActiveReason, bSystemStage, arCount, ssCount, false);
            }
            else
            {
                DeleteCampNoItemSelected2.Visible = true;
            }
        }

        /// <summary>
        /// Counts checked reasons that at least one active campaign uses. A checked node matches a
        /// reason when the reason's Key occurs anywhere in the node's value, such as "abc" within
        /// "17,abc". After the first active match, the search stops for that checked node within
        /// that list, so arCount grows by at most one per checked node per list.
        /// </summary>
        private void VerifyCheckedCampCategoriesPriorDelete(ref bool bActiveReason, ref bool bSystemStage, ref int arCount, ref int ssCount)
        {
            CampaignAccess campaignAccess = CreateCampaignAccess();
            ArrayList oPref = (ArrayList)Session[CampPreferencesSessionVarID];

            foreach (RootNode node in oPref)
            {
                switch (node.MemberList.GetType().Name)
                {
                    case "CampaignReasonList":
                        {
                            foreach (TreeNode tn in CampCategoriesTreeView.CheckedNodes)
                            {
                                foreach (CampaignReason reason in (CampaignReasonList)node.MemberList)
                                {
                                    if (tn.Value.IndexOf(reason.Key) > -1)
                                    {
                                        //check if reason is using by at least one active campaign
                                        if (campaignAccess.IsCampaignReasonActive(reason.Key))
                                        {
                                            bActiveReason = true;
                                            arCount++;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// Shows the confirmation in the area of the clicked button and disables the other area's
        /// delete button. If the counted nodes fall short of the checked total, at least one item
        /// can be deleted, so the tree is locked and Yes/No is offered. For example, 3 checked with
        /// 1 active gives 1 versus 3, so the confirmation appears. Two checked with both active
        /// gives 2 versus 2, so Yes is hidden and No becomes an OK that only dismisses.
        /// </summary>
        private void DisplayDeleteCampConfirmation(bool bActiveReason, bool bSystemStage, int arCount, int ssCount, bool isUpperPart)
        {
            if (isUpperPart)
            {
                DeleteCampCategoryWarningLabel.Visible = bActiveReason;
                DeleteCampCategoryButton2.Enabled = false;
            }
            else
            {
                DeleteCampCategoryWarningLabel2.Visible = bActiveReason;
                DeleteCampCategoryButton.Enabled = false;
            }

            // The tree is disabled only while a real delete is pending, so the checked set cannot
            // change before Yes. In the OK-only case the tree stays usable.
            if (arCount + ssCount != CampCategoriesTreeView.CheckedNodes.Count)
            {
                CampCategoriesTreeView.Enabled = false;

                if (isUpperPart)
                {
                    DeleteCampCategoryMultiView.SetActiveView(DeleteCampCategoryConfirmView);

                    DeleteCampNoItemSelected.Visible = false;

                    DeleteCampCategoryConfirmLabel.Visible = true;
                    DeleteCampCategoryYesButton.Visible = true;
                    DeleteCampCategoryNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
                    DeleteCampCategoryNoButton.ImageUrl = "~/images/buttons/btnNo.gif";
                }
                else
                {
                    DeleteCampCategoryMultiView2.SetActiveView(DeleteCampCategoryConfirmView2);

                    DeleteCampNoItemSelected2.Visible = false;

                    DeleteCampCategoryConfirmLabel2.Visible = true;
                    DeleteCampCategoryYesButton2.Visible = true;
                    DeleteCampCategoryNoButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
                    DeleteCampCategoryNoButton2.ImageUrl = "~/images/buttons/btnNo.gif";
                }
            }
            else
            {
                if (isUpperPart)
                {
                    DeleteCampCategoryMultiView.SetActiveView(DeleteCampCategoryConfirmView);

                    DeleteCampCategoryConfirmLabel.Visible = false;
                    DeleteCampCategoryYesButton.Visible = false;
                    DeleteCampCategoryNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_OK");
                    DeleteCampCategoryNoButton.ImageUrl = "~/images/buttons/btnOK.gif";
                }
                else
                {
                    DeleteCampCategoryMultiView2.SetActiveView(DeleteCampCategoryConfirmView2);

                    DeleteCampCategoryConfirmLabel2.Visible = false;
                    DeleteCampCategoryYesButton2.Visible = false;
                    DeleteCampCategoryNoButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_OK");
                    DeleteCampCategoryNoButton2.ImageUrl = "~/images/buttons/btnOK.gif";
                }
            }
        }

        /// <summary>
        /// Deletes the stored checked items through DeleteTreeItems, using
        /// PopulateCampaignTreeBranch to rebuild branches. It then returns both button areas to
        /// their normal views and re-enables what DisplayDeleteCampConfirmation disabled.
        /// </summary>
        protected void DeleteCampCategoryYesButton_OnClick(object sender, EventArgs e)
        {
            ArrayList oOppPreferences = (ArrayList)Session[CampPreferencesSessionVarID];

            DeleteTreeItems(oOppPreferences, CampCategoriesTreeView, PopulateCampaignTreeBranch);

            DeleteCampCategoryMultiView.SetActiveView(DeleteCampCategoryView);
            DeleteCampCategoryMultiView2.SetActiveView(DeleteCampCategoryView2);

            DeleteCampCategoryButton.Enabled = true;
            DeleteCampCategoryButton2.Enabled = true;
            CampCategoriesTreeView.Enabled = true;
        }

        /// <summary>
        /// Undoes the confirmation state exactly as the Yes handler does, but deletes nothing.
        /// </summary>
        protected void DeleteCampCategoryNoButton_OnClick(object sender, EventArgs e)
        {
            DeleteCampCategoryMultiView.SetActiveView(DeleteCampCategoryView);
            DeleteCampCategoryMultiView2.SetActiveView(DeleteCampCategoryView2);

            DeleteCampCategoryButton.Enabled = true;
            DeleteCampCategoryButton2.Enabled = true;
            CampCategoriesTreeView.Enabled = true;
        }

        protected void CampCategorySubmitButton_Click(object sender, EventArgs e)
        {
            UpdateCampPreferences();
        }

        /// <summary>
        /// While the duplicate warning is showing, this button acts as OK. It dismisses the warning
        /// and leaves the edit panel open for another name. Without a warning it returns to the
        /// main tree panel.
        /// </summary>
        protected void CampCategoryCancelButton_Click(object sender, EventArgs e)
        {
            CampCategoryPanel.DefaultButton = "CampCategorySubmitButton";
            ScrManager.SetFocus(CampCategoryValue);

            if (!CampDupeWarningLabel.Visible)
            {
                MainCampaignPanel.Visible = true;
                CampCategoryPanel.Visible = false;
            }
            ClearCampDupeWarningMessage();
            SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_CAMP");
            ClearCampNoItemSelectedMessage(ButtonLocation.Both);
        }

        /// <summary>
        /// Saves the form for the node chosen in the selection handler. A missing ViewState key
        /// means no node was chosen, and a blank name changes nothing. In both cases the method
        /// returns before the panels are switched.
        /// </summary>
        private void UpdateCampPreferences()
        {
            string NodeKey = this.ViewState["CurrentKey"] as string;

            if (NodeKey == null) return;

            SelectTreeView(CampCategoriesTreeView);
            string NodeCode = this.ViewState["CurrentCode"] as string;
            RootNode node;
            object item = null;

            FindCampPreference(NodeCode, NodeKey, out node, out item);

            if (CampCategoryValue.Text.Trim() == string.Empty) return;

            // Reasons are saved only when the object found is a CampaignReason. Other results just
            // close the edit panel below.
            if (item.GetType().Name == "CampaignReason")
            {
                CampaignReason reasonToSave = (CampaignReason)item;

                // An empty key is the add path. The duplicate check runs only while the warning
                // label is hidden, and finding a duplicate shows the warning and keeps the panel
                // open.
                if (NodeKey == string.Empty)
                {
                    if ((!CampDupeWarningLabel.Visible) && (CheckCampDuplicate(CampCategoryValue.Text, CampaignPreferenceKind.Reason)))
                    {
                        ShowCampDupeWarningMessage();
                        return;
                    }
                    else
                    {
                        // The new type comes from the status list, which may differ from the
                        // branch the add link was clicked in.
                        int newStatus = int.Parse(CampCategoryStatusList.SelectedValue);

                        if (reasonToSave == null)
                        {
                            reasonToSave = new CampaignReason();
                            reasonToSave.Type = (CampaignReasonType)int.Parse(CampCategoryStatusList.SelectedValue);
                        }
                        else
                        {
                            reasonToSave.Type = (CampaignReasonType)newStatus;
                        }

                        reasonToSave.Name.Value = CampCategoryValue.Text;

                        CampaignAccess campaignAccess = CreateCampaignAccess();
                        campaignAccess.Insert(reasonToSave);

                        // The new reason sits under the branch of its chosen type. If that differs
                        // from the clicked branch, that branch is rebuilt as well.
                        if (newStatus.ToString() != NodeCode)
                        {
                            RefreshCampStatusBranches(newStatus.ToString());
                        }
                    }
                }
                else
                {
                    // The edit path overwrites the name and type of the stored reason object and
                    // writes it back with Update.
                    int newStatus = int.Parse(CampCategoryStatusList.SelectedValue);

                    reasonToSave.Name.Value = CampCategoryValue.Text;
                    reasonToSave.Type = (CampaignReasonType)newStatus;

                    CampaignAccess campaignAccess = CreateCampaignAccess();
                    campaignAccess.Update(reasonToSave);

                    if (newStatus.ToString() != NodeCode) //reason is being moved to another type in the tree
                    {
                        RefreshCampStatusBranches(newStatus.ToString());
                    }
                }

                // The originating branch is always rebuilt. For example, editing under "17" and
                // choosing "18" refreshes both branch 18 and branch 17.
                RefreshCampStatusBranches(NodeCode);

                CampCategoriesTreeView.Nodes[0].Expand();
            }

            MainCampaignPanel.Visible = true;
            CampCategoryPanel.Visible = false;
            SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_CAMP");
            ClearCampNoItemSelectedMessage(ButtonLocation.Both);
        }

        /// <summary>
        /// Turns the form into an error display. Cancel becomes an OK button that skips validation
        /// and is the panel's default, and Save is hidden.
        /// </summary>
        private void ShowCampDupeErrorMessage()
        {
            CampDupeWarningLabel.Text = PrepareCampDupeErrorMessage(CampCategoryValue.Text);
            CampDupeWarningLabel.Visible = true;
            CampCategoryCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_OK");
            CampCategoryCancelButton.ImageUrl = "~/images/buttons/btnok.gif";
            CampCategoryCancelButton.CausesValidation = false;
            CampCategorySubmitButton.Visible = false;
            CampCategoryPanel.DefaultButton = "CampCategoryCancelButton";
        }

        /// <summary>
        /// Warning variant. Save is hidden and Cancel becomes the default OK button, but Cancel's
        /// validation setting is left as it is.
        /// </summary>
        private void ShowCampDupeWarningMessage()
        {
            CampDupeWarningLabel.Text = PrepareCampDupeWarningMessage(CampCategoryValue.Text);
            CampDupeWarningLabel.Visible = true;
            CampCategorySubmitButton.Visible = false;
            CampCategoryCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_OK");
            CampCategoryCancelButton.ImageUrl = "~/images/buttons/btnNo.gif";
            CampCategoryPanel.DefaultButton = "CampCategoryCancelButton";
            ScrManager.SetFocus(CampCategoryValue);
        }

        /// <summary>
        /// The name is HTML-encoded before it goes into the label, so typed markup is shown as
        /// text.
        /// </summary>
        private string PrepareCampDupeErrorMessage(string name)
        {
            return string.Format(m_StrResMgr.GetString(-1, "MSG_PREF_NAME_EXISTS"), Server.HtmlEncode(name));
        }

        private string PrepareCampDupeWarningMessage(string name)
        {
            return string.Format(m_StrResMgr.GetString(-1, "MSG_PREF_NAME_EXISTS"), Server.HtmlEncode(name));
        }

        /// <summary>
        /// Returns true if any stored reason name equals the given name, ignoring case. Only the
        /// CampaignReasonList nodes are searched, and only for the Reason kind.
        /// </summary>
        private bool CheckCampDuplicate(string name, CampaignPreferenceKind opk)
        {
            ArrayList oOppPreferences = (ArrayList)Session[CampPreferencesSessionVarID];

            foreach (RootNode node in oOppPreferences)
            {
                switch (node.MemberList.GetType().Name)
                {
                    case "CampaignReasonList":
                        {
                            if (opk != CampaignPreferenceKind.Reason) break;
                            foreach (CampaignReason item in (CampaignReasonList)node.MemberList)
                            {
                                // Only the given name is trimmed, and stored names are compared as
                                // they are. " Lost " matches a stored "lost", because both become
                                // "LOST", but does not match a stored "lost ".
                                if (item.Name.Value.ToUpperInvariant() == name.ToUpperInvariant().Trim())
                                {
                                    return true;
                                }
                            }
                        }
                        break;
                    default: break;
                }
            }
            return false;
        }

        /// <summary>
        /// Rebuilds one reason branch from stored data. It finds the session RootNode and the child
        /// of the tree root that both have this code. It reloads the reasons of that type from
        /// CampaignAccess and replaces the session MemberList, so later lookups see new keys. It
        /// then re-adds the add-new link, whose value is the bare code, followed by one checkable
        /// node per named reason.
        /// </summary>
        private void RefreshCampStatusBranches(string NodeCode)
        {
            ArrayList oCampPreferences = (ArrayList)Session[CampPreferencesSessionVarID];
            foreach (RootNode rnToRefresh in oCampPreferences)
            {
                if (rnToRefresh.Node.Value == NodeCode)
                {
                    foreach (TreeNode tn in CampCategoriesTreeView.Nodes[0].ChildNodes)
                    {
                        if (tn.Value == NodeCode)
                        {
                            tn.ChildNodes.Clear();

                            tn.Expand();

                            // The branch code is parsed as a CampaignReasonType, so only numeric
                            // codes can be refreshed.
                            CampaignReasonList reasonlist = CreateCampaignAccess().ReadCampaignReasonList((CampaignReasonType)int.Parse(NodeCode));

                            rnToRefresh.MemberList = reasonlist;
                            // The count includes reasons with empty names, which the loop below
                            // leaves out of the tree. A branch with 3 reasons, one of them
                            // unnamed, shows "(3)" but lists 2 nodes.
                            tn.Text = Server.HtmlEncode(rnToRefresh.ItemName) + string.Format(" ({0})", reasonlist.Count);

                            TreeNode ANode = new TreeNode(ADD_NEW_VALUE_LINK, tn.Value);
                            tn.ChildNodes.Add(ANode);

                            foreach (CampaignReason item in reasonlist)
                            {
                                if (item.Name.Value != string.Empty)
                                {
                                    // Each item value is "code,key", the format the selection
                                    // handler splits on its comma.
                                    TreeNode CNode = new TreeNode("<u>" + Server.HtmlEncode(item.Name.Value) + "</u>", NodeCode + ',' + item.Key);
                                    CNode.ShowCheckBox = true;

                                    tn.ChildNodes.Add(CNode);
                                }
                            }
                            break;
                        }
                    }
                    break;
                }
            }
        }

        private void RefreshCampStages()
        { }

        /// <summary>
        /// Restores the normal Save and Cancel buttons, their images and text, hides the duplicate
        /// label, and turns validation back on for Save.
        /// </summary>
        private void ClearCampDupeWarningMessage()
        {
            CampCategorySubmitButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
            CampCategorySubmitButton.Visible = true;
            CampCategoryCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
            CampCategoryCancelButton.Visible = true;
            CampCategorySubmitButton.ImageUrl = "~/images/buttons/btnSave.gif";
            CampCategoryCancelButton.ImageUrl = "~/images/buttons/btnCancel.gif";
            CampDupeWarningLabel.Visible = false;
            CampCategorySubmitButton.CausesValidation = true;
        }

        #endregion Campaign
	
        #region Opportunity

        /// <summary>
        /// Builds the opportunity preference tree and stores its RootNode list in Session under
        /// OppPreferencesSessionVarID. Completion reasons use four options with fixed values, which
        /// also fill the status list. The tree has three branches in this order: stages, confidence
        /// rating and reasons.
        /// </summary>
        private void LoadOpportunityPreferences()
        {
            PreferencesMultiView.SetActiveView(OpportunityView);
            SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_OPP");

            OppCategoriesTreeView.RootNodeStyle.CssClass = "rootnode";
            OppCategoriesTreeView.NodeStyle.CssClass = "itemnode";

            CreateOptionAccess().ReadList(new Opportunity().ProbabilityClosing);

            int[] realFields = new int[1] { 60045 };
            UdfDefinitionList systemFields = ReadSystemFields(realFields);
            foreach (UdfDefinition def in systemFields)
            {
                break;
            }
            OptionList ocr = new OptionList();
            ocr.Add(new Option(0, m_StrResMgr.GetString(-1, "GEN_PREF_WIN"), "10"));
            ocr.Add(new Option(0, m_StrResMgr.GetString(-1, "GEN_PREF_LOSS"), "11"));
            ocr.Add(new Option(0, m_StrResMgr.GetString(-1, "GEN_PREF_ABADON"), "12"));
            ocr.Add(new Option(0, m_StrResMgr.GetString(-1, "GEN_PREF_SUSPEND"), "16"));
            foreach (Option opt in ocr)
            {
                OppCategoryStatusList.Items.Add(new ListItem(opt.DisplayValue, opt.FieldValue));
            }           

            // The stage root is first, so Nodes[0] is the stage branch that
            // ShowStagesOverlapsWarning expands.
            RootNode[] oRootNodes = {   new RootNode(m_StrResMgr.GetString(-1, "GEN_PREF_STAGE_AND_PROB"), "Stages",
				                            CreateOpportunityAccess().ReadOpportunityStageList(), "Stage"),
                                        new RootNode(CreateUdfAccess().ReadOpportunityConfidenceRatingUdfSetup()),
                                        new RootNode(m_StrResMgr.GetString(-1, "GEN_PREF_COMPLETE_REASON"), "Reasons", ocr)};

            // The second root node is built from the UDF setup rather than a resource string, so
            // its caption is set here afterwards.
            oRootNodes[1].Node.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CONF_RATING");
            ArrayList oOppPreferences = new ArrayList();
            oOppPreferences.AddRange(oRootNodes);

            foreach (RootNode node in oRootNodes)
            {
                node.Node.Expanded = false;
                OppCategoriesTreeView.Nodes.Add(node.Node);

                // The Reasons branch is filled by PopulateOpportunityCompletionReasonsTreeBranch.
                // The nodes it returns are appended to the session list so lookups by value can
                // find them as well.
                if (node.Node.Value != "Reasons")
                {
                    PopulateOpportunityTreeBranch(node);
                }
                else
                {
                    oOppPreferences.AddRange(PopulateOpportunityCompletionReasonsTreeBranch(node));
                }
            }
            Session[OppPreferencesSessionVarID] = oOppPreferences;
        }

        /// <summary>
        /// Adds the add-new link as the first child of every branch, using the branch's own value.
        /// Members are then added for UDF setup lists and stage lists only, each sorted first. Item
        /// values follow "branch,key", so a stage with key k under "Stages" gets "Stages,k". A
        /// branch of any other list type keeps only the link.
        /// </summary>
        private void PopulateOpportunityTreeBranch(RootNode node)
        {
            TreeNode AddNewNode = new TreeNode(ADD_NEW_VALUE_LINK, node.Node.Value);
            node.Node.ChildNodes.Add(AddNewNode);

            //Sort MemberList and add members as child nodes
            if (node.MemberList.GetType().Name == "UdfSetupTableItemList")
            {
                UdfSetupTableItemList sortedList = SortUdfSetupTableItemList((UdfSetupTableItemList)node.MemberList);

                foreach (UdfSetupTableItem item in sortedList)
                {
                    TreeNode ItemNode = new TreeNode();
                    ItemNode.Text = "<u>" + Server.HtmlEncode(item.Name.Value) + "</u>";
                    ItemNode.ShowCheckBox = true;
                    ItemNode.Value = node.Node.Value + ',' + item.Key;
                    ItemNode.ToolTip = Server.HtmlEncode(item.Name.Value);
                    ItemNode.SelectAction = TreeNodeSelectAction.Select;
                    node.Node.ChildNodes.Add(ItemNode);
                }
            }
            else if (node.MemberList.GetType().Name == "OpportunityStageList") // Opportunity Stage is also a special case
            {
                OpportunityStageList sortedList = SortOpportunityStageList((OpportunityStageList)node.MemberList);

                bool StagesTableIsIncomplete = false;
                // ValidateOpportunityStages sets StagesTableIsIncomplete by reference, and the
                // flag feeds the warning below.
                CreateOpportunityAccess().ValidateOpportunityStages(sortedList, ref StagesTableIsIncomplete);

                bool AreThereOverlaps = false;
                TreeNode DescTreeNode = new TreeNode();
                // A header node made with a null stage goes before the stage items.
                DescTreeNode.Text = GetOpportunityStageNameHTML(null, DescTreeNode);
                node.Node.ChildNodes.Add(DescTreeNode);

                foreach (OpportunityStage item in sortedList)
                {
                    if (item.IsOverlapping)
                    {
                        AreThereOverlaps = true;
                    }

                    TreeNode ItemNode = new TreeNode();
                    // System stages get no checkbox, so they can never be checked for deletion.
                    ItemNode.ShowCheckBox = !item.IsSystemStage.Value;
                    ItemNode.ToolTip = item.Name.Value;
                    ItemNode.Value = node.Node.Value + ',' + item.Key;
                    ItemNode.SelectAction = TreeNodeSelectAction.Select;
                    ItemNode.Text = GetOpportunityStageNameHTML(item, ItemNode);
                    if (item.IsSystemStage.Value)
                    {
                        // The padding goes before the text of system stages, which have no
                        // checkbox.
                        ItemNode.Text = "<span style='padding:12px'></span>" + ItemNode.Text;
                        ItemNode.ToolTip += " (system)";
                    }
                    // The tooltip is encoded after the " (system)" suffix is added, so the whole
                    // text is encoded once.
                    ItemNode.ToolTip = Server.HtmlEncode(ItemNode.ToolTip);

                    node.Node.ChildNodes.Add(ItemNode);
                }

                //Add warning about invalid Opportunity Stage probability overlaps
                ShowStagesOverlapsWarning(AreThereOverlaps, StagesTableIsIncomplete);
            }
        }

        /// <summary>
        /// Builds an HTML warning with one list item for each raised flag. When any flag is set, it
        /// adds a bold heading and a closing note. With only overlaps set, the text is the heading,
        /// the overlap item, then the line break and note. The label is visible only when a flag is
        /// set, and then the first tree branch, the stages, is expanded so the flagged stages can
        /// be seen.
        /// </summary>
        private void ShowStagesOverlapsWarning(bool AreThereOverlaps, bool StagesTableIncomplete)
        {
            string Warning = string.Empty;

            if (AreThereOverlaps)
            {
                Warning = "<li>The Stage Table has multiple entries for some values (shown in red).</li>";
            }
            if (StagesTableIncomplete)
            {
                Warning += "<li>The Stage Table may not be using all possible values from 0 to 100 or may have multiple entries with the same values.</li>";
            }
            if (Warning != string.Empty)
            {
                Warning = "<b>Warning</b>" + Warning +
                    "<br/>If these values are left assigned to more than one Stage, some Opportunities may show an incorrect Stage.";
            }

            OppStagesWarningLabel.Text = Warning;
            OppStagesWarningLabel.Visible = (AreThereOverlaps || StagesTableIncomplete);

            if (AreThereOverlaps || StagesTableIncomplete)
            {
                OppCategoriesTreeView.Nodes[0].Expanded = true;
            }
        }
        #endregion Opportunity
        
	}    
