/*
 * Runs the customer service part of an administrator preferences page. LoadCSPreferences builds a
 * tree with one branch per case picklist and stores the matching RootNode list in Session under
 * CSPreferencesSessionVarID. The selection, save, duplicate-check and delete handlers all read
 * that list, so it must be loaded before they run. ViewState carries the selected picklist code
 * and item key from the node click to the save button, and carries the checked node values from
 * the delete confirmation to the Yes button. Other handlers edit the case defaults and list the
 * case monitoring users.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Valraria.Administrator;
using Valraria.Administrator.Comparers;
using Valraria.Controls;
using Valraria.Data;
using Valraria.Web.UI;

public partial class Content_Preferences : MaxAdminContentPage
{
    /// <summary>
    /// Fills the Fields view with seven picklist branches, caches their setup in session, and
    /// remembers which branch is the status picklist.
    /// </summary>
    private void LoadCSPreferences()
    {
        PreferencesMultiView.SetActiveView(CustomerServiceView);

        SectionSubTitle.Text = General.GetContentNode(this, ContentID)["title"].InnerText;
        SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_CS_FLD");

        /// Set up the TreeView
        CSFieldsTreeView.RootNodeStyle.CssClass = "rootnode";
        CSFieldsTreeView.NodeStyle.CssClass     = "itemnode";
        
        /// Read all the customer service picklist setup info...
        UdfAccess udfAccess = CreateUdfAccess();

        // Each read returns one picklist's setup, cast to UdfSetupTable, and each becomes one
        // RootNode below.
        UdfSetupTable oCSCaseBillingTypeUdfSetup    = (UdfSetupTable) udfAccess.ReadCSCaseBillingTypeUdfSetup();
        UdfSetupTable oCSCaseSubjectUdfSetup        = (UdfSetupTable) udfAccess.ReadCSCaseSubjectUdfSetup();
        UdfSetupTable oCSCaseOriginUdfSetup         = (UdfSetupTable) udfAccess.ReadCSCaseOriginUdfSetup();
        UdfSetupTable oCSCaseQueueUdfSetup          = (UdfSetupTable) udfAccess.ReadCSCaseQueueUdfSetup();
        UdfSetupTable oCSCaseReasonUdfSetup         = (UdfSetupTable) udfAccess.ReadCSCaseReasonUdfSetup();
        UdfSetupTable oCSCaseStatusUdfSetup         = (UdfSetupTable) udfAccess.ReadCSCaseStatusUdfSetup();
        UdfSetupTable oCSCaseTypeUdfSetup           = (UdfSetupTable) udfAccess.ReadCSCaseTypeUdfSetup();

        // The array order matters: indexes 0 to 6 are paired with the case field labels set just
        // below, so reordering one list means reordering the other.
        RootNode[] aRootNodes = 
        {
            new RootNode(oCSCaseBillingTypeUdfSetup),
            new RootNode(oCSCaseSubjectUdfSetup),
            new RootNode(oCSCaseOriginUdfSetup),
            new RootNode(oCSCaseQueueUdfSetup),
            new RootNode(oCSCaseReasonUdfSetup),
            new RootNode(oCSCaseStatusUdfSetup),
            new RootNode(oCSCaseTypeUdfSetup)
        };

        CSCase oCase = new CSCase();
        // The labels depend on the address book key held in session, so that entry must be set
        // before this page loads, or ToString on a missing entry throws.
        oCase.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
        aRootNodes[0].Node.Text = oCase.FeeType.FieldLabel;
        aRootNodes[1].Node.Text = oCase.Subject.FieldLabel;
        aRootNodes[2].Node.Text = oCase.Origin.FieldLabel;
        aRootNodes[3].Node.Text = oCase.Queue.FieldLabel;
        aRootNodes[4].Node.Text = oCase.Reason.FieldLabel;
        aRootNodes[5].Node.Text = oCase.Status.FieldLabel;
        aRootNodes[6].Node.Text = oCase.Type.FieldLabel;


        // reload the plist configs into a list to store
        ArrayList updatedList = new ArrayList();
        // This session list is what FindCSPreference, CheckCSDupe and the delete handler search,
        // so it must hold every root node shown in the tree.
        updatedList.AddRange(aRootNodes);

        foreach (RootNode oNewNode in aRootNodes)
        {
            // Children are built before the node is attached and collapsed, so each branch shows
            // closed with its values already in place.
            PopulateCSFieldsTreeBranch(oNewNode);
            // collapse the brannch before adding to tree
            oNewNode.Node.Expanded = false;
            CSFieldsTreeView.Nodes.Add(oNewNode.Node);
        }
        
        // The session now contains the customer service plist configs...
        Session[CSPreferencesSessionVarID] = updatedList;                        
        // The status picklist's key is kept so later handlers can tell that the selected code is
        // the status branch and show or save the status availability checkboxes.
        Session[CSPreferencesStatusNodeCode] = oCSCaseStatusUdfSetup.Key;
        
        // Cancel skips validation so the form can be closed even while its fields are invalid.
        CancelCSFieldButton.CausesValidation = false;
    }

    /// <summary>
    /// Rebuilds one branch's children. The first child is the add-new link, whose value is the bare
    /// root code. Each later child has the value "code,key", for example "STATUS,12" for item 12
    /// under root "STATUS". The selection handler splits on the comma, so the bare code means add
    /// mode.
    /// </summary>
    private void PopulateCSFieldsTreeBranch(RootNode node)
    {
        DeleteCSNoItemSelected.Visible = false;
        // With no member list the method returns before clearing, so any existing children stay in
        // the tree.
        if (node.MemberList == null)
            return;
        
        // Members are sorted before the children are built, so values show in sorted order under
        // the add-new link.
        UdfSetupTableItemList sortedItems = SortUdfSetupTableItemList((UdfSetupTableItemList)node.MemberList);
        
        /// to make adding members easier, populate this treenodes
        /// first child with the add new data link.

        node.Node.ChildNodes.Clear();
        // The link's value has no comma, so selecting it leaves NodeKey empty, which later
        // handlers treat as a new value.
        TreeNode addNode = new TreeNode(ADD_NEW_VALUE_LINK, node.Node.Value);
        node.Node.ChildNodes.Add(addNode);

        TreeNode oChildTN;
        foreach (UdfSetupTableItem member in sortedItems)
        {
            if (member.Name.Value != String.Empty)   /// to be safe _always_ ignore blanks
            {
                oChildTN = new TreeNode();
                // The name is HTML-encoded so it shows as literal text inside the underline
                // markup.
                oChildTN.Text = "<u>" + Server.HtmlEncode(member.Name.Value) + "</u>";
                // System fields get no checkbox, so they can never be among the checked nodes
                // passed to the delete handler.
                oChildTN.ShowCheckBox = !member.IsSystemField.Value;
                oChildTN.Value = node.Node.Value + "," + member.Key;
                oChildTN.ToolTip = Server.HtmlEncode(member.Name.Value);
                oChildTN.SelectAction = TreeNodeSelectAction.Select;
                node.Node.ChildNodes.Add(oChildTN);
            }
        }
    }

    #region CSSelectMenu_MenuItemClick

    /// <summary>
    /// Switches among the Fields, Options and Monitoring views; the Options and Monitoring views
    /// are refilled from storage each time they are chosen. Any other item value does nothing.
    /// </summary>
    protected void CSSelectMenu_MenuItemClick(object sender, MenuEventArgs e)
    {
        switch (e.Item.Value)
        {
            case "Fields":
                CSMultiView.SetActiveView(FieldsView);
                SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_CS_FLD");
                DeleteCSNoItemSelected.Visible = false;
                break;
            case "Options":
                PopulateCSOptionsForm();                
                CSMultiView.SetActiveView(OptionsView);
                break;
            case "Monitoring":
                PopulateMonitoringTreeView();                
                CSMultiView.SetActiveView(MonitoringView);
                break;
        }
    }

    #endregion

    #region CSFieldsTreeView_SelectedNodeChanged

    /// <summary>
    /// Opens the add or edit form for the clicked tree node, filling it from the cached picklist
    /// item, or with defaults when the add-new link was clicked.
    /// </summary>
    public void CSFieldsTreeView_SelectedNodeChanged(object sender, EventArgs e)
    {
        // The cached list is only built by LoadCSPreferences, so a lost session is reported as
        // expired instead of failing later.
        if (Session[CSPreferencesSessionVarID] == null)
                        throw new SessionExpiredException();

        RootNode foundParentNode;
        UdfSetupTableItem foundTreeItem;

        string oSelValue = CSFieldsTreeView.SelectedNode.Value;
        // A node value without a comma (the add-new link) yields one part, so NodeKey stays empty.
        string[] splitVals = oSelValue.Split(',');                      /// [0] is the root node code, [1] is the item key
        string NodeCode = splitVals[0];
        string NodeKey = string.Empty;
        if (splitVals.Length > 1)
        {
            NodeKey = splitVals[1];
        }

        /// always save current selection so we know what to save
        ViewState["CurrentCode"] = NodeCode;
        // An empty key saved here tells SubmitCSFieldButton_Click to insert a new value instead of
        // updating one.
        ViewState["CurrentKey"] = NodeKey;

        /// default this to the OK button, to make enter do something for the user
        CSFieldFormPanel.DefaultButton = "SubmitCSFieldButton";

        DeleteCSNoItemSelected.Visible = false;

        // The cast with "as" gives null if the session entry is missing, so the comparison is then
        // false and the status row is hidden.
        bool IsStatusNode = NodeCode == (Session[CSPreferencesStatusNodeCode] as string);
        TableRowStatus.Visible = IsStatusNode;


        // populate creator and requested by dropdowns
        BindCreatorAndRequestor(CSFieldCreator, CSFieldRequestedBy);

        // The creator dropdown is display-only; the save handler writes only the value text and
        // RequestedBy.
        CSFieldCreator.Enabled = false;


        /// Find the Node and item we are working with ("add new value" is simulated)
        FindCSPreference(NodeCode, NodeKey, out foundParentNode, out foundTreeItem);

        // set status availability checkboxes default values
        SetDefaultStatusAvailabilityCheckboxes();

        // The availability checkboxes are indexed 0 assign, 1 escalate, 2 resolve. They are read
        // from storage only for an existing status item; a new status value keeps the defaults set
        // above.
        if (IsStatusNode)
        {
            CSCaseAccess caseAccess = CreateCSCaseAccess();

            if (foundTreeItem != null)
            {
                DisplayStatusAvailability(foundTreeItem, caseAccess.ReadStatusOptionListForAssign(), 0);
                DisplayStatusAvailability(foundTreeItem, caseAccess.ReadStatusOptionListForEscalate(), 1);
                DisplayStatusAvailability(foundTreeItem, caseAccess.ReadStatusOptionListForResolve(), 2);
            }
        }


        // The header uses the found root node's label, so the code taken from the tree must exist
        // in the session list.
        CSFieldFormLabel.Text = CreateFormHeaderText(NodeKey, foundParentNode) +
                                " " +
                                m_StrResMgr.GetString(-1, "GEN_TXT_FOR") +
                                " " +
                                foundParentNode.Node.Text;

        
        if (NodeKey == String.Empty)
        {
            SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_CS_ADD_FLD");
        }
        else
        {
            SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_CS_MODIFY_FLD");
        }

        CSFieldValue.Text = string.Empty;
        // In add mode the length limit comes from a new, empty item; an existing item's own limit
        // replaces it below.
        CSFieldValue.MaxLength = new UdfSetupTableItem().Name.MaximumCharacters;

        if (foundTreeItem != null)
        {
            CSFieldValue.Text = foundTreeItem.Name.Value;
            CSFieldValue.MaxLength = foundTreeItem.Name.MaximumCharacters;

            SelectDropDownItem(foundTreeItem.Creator.Value, CSFieldCreator);
            SelectDropDownItem(foundTreeItem.RequestedBy.Value, CSFieldRequestedBy);
        }

        /// Set up the visible panel
       MainCSFieldsPanel.Visible = false;
       CSFieldFormPanel.Visible = true;

       // Clearing the selection lets a second click on the same node raise SelectedNodeChanged
       // again, since TreeView raises it only when the selection changes.
       CSFieldsTreeView.SelectedNode.Selected = false;
       // The menu is disabled while the form is open, so the view cannot change until the form is
       // saved or cancelled.
       CSSelectMenu.Enabled = false;
    }

    /// <summary>
    /// Defaults for a new status value: available for assign and escalate, not for resolve.
    /// </summary>
    private void SetDefaultStatusAvailabilityCheckboxes()
    {
        CSFieldStatusAvailability.Items[0].Selected = true;
        CSFieldStatusAvailability.Items[1].Selected = true;
        CSFieldStatusAvailability.Items[2].Selected = false;        
    }

    /// <summary>
    /// Checks box i only if the item's key, converted to an int and then to text, equals some
    /// option's FieldValue. For example, a key that converts to 7 checks the box when the list
    /// holds an option with FieldValue "7". The box is cleared first, so a stale check from an
    /// earlier item never remains.
    /// </summary>
    private void DisplayStatusAvailability(UdfSetupTableItem oResultTableItem, OptionList StatiiFor, int i)
    {
        OptionAccess oAccess = CreateOptionAccess();

        CSFieldStatusAvailability.Items[i].Selected = false;

        foreach (Option oStatus in StatiiFor)
        {
            if (oStatus.FieldValue == oAccess.UdfSetupTableItemKeyToInt(oResultTableItem.Key).ToString())
            {
                CSFieldStatusAvailability.Items[i].Selected = true;
            }            
        }
    }

    /// <summary>
    /// Searches the session list for the root whose node value equals NodeCode, then for the member
    /// whose key equals NodeKey. An empty key returns the root with a null item, an unknown key
    /// returns a null item, and an unknown code returns both as null. The search stops at the first
    /// matching root.
    /// </summary>
    private void FindCSPreference(string NodeCode, string NodeKey, out RootNode oResultRootNode, out UdfSetupTableItem oResultTableItem)
    {
        ArrayList list = (ArrayList)Session[CSPreferencesSessionVarID];
        oResultRootNode = null;
        oResultTableItem = null;

        foreach (RootNode node in list)
        {
            /// is this the node we want to work with?
            if (node.Node.Value == NodeCode)
            {
                oResultRootNode = node;

                /// Is this a blank node?
                if (NodeKey == String.Empty)
                {
                    break;
                }

                UdfSetupTableItemList possibileValues = (UdfSetupTableItemList)node.MemberList;

                /// Iterate across the member items of this PList and find
                /// the list item we want to work with
                foreach (UdfSetupTableItem value in possibileValues)
                {                
                    if (value.Key == NodeKey)
                    {
                        oResultTableItem = value;
                        break;
                    }                
                }
                break;
            }            
        }
    }
    
    private static void BindDropDown(DropDownList oDropdownList, OptionList oOptionList)
    {
        BindDropDown(oDropdownList, oOptionList, null);
    }

    /// <summary>
    /// Binds the option list with DisplayValue as text and FieldValue as value, clearing old items
    /// first. A null preselected value leaves the default selection from binding.
    /// </summary>
    private static void BindDropDown(DropDownList oDropdownList, OptionList oOptionList, string sPreselectedValue)
    {
        oDropdownList.Items.Clear();
        oDropdownList.DataSource = oOptionList;
        oDropdownList.DataTextField = "DisplayValue";
        oDropdownList.DataValueField = "FieldValue";
        oDropdownList.DataBind();
        if (sPreselectedValue != null)
        {
            SelectDropDownItem(sPreselectedValue, oDropdownList);
        }
    }

    /// <summary>
    /// Returns the list cached in session under the given name; on the first call it reads the
    /// search list for the field and caches it. Later calls reuse the cached list until that
    /// session entry is removed.
    /// </summary>
    private OptionList GrabCachedList(string sSessionVariableName, MxField mxField, bool bUseSearchList)
    {
        OptionAccess optionAccess = CreateOptionAccess();

        OptionList retList = null;
        if (Session[sSessionVariableName] != null)
        {
            retList = (OptionList)Session[sSessionVariableName];
        }
        else
        {
            retList = optionAccess.ReadSearchList(mxField);

            /// Store it

            Session[sSessionVariableName] = retList;
        }

        return retList;
    }

    private OptionList GrabCachedList(string sSessionVariableName, MxField mxField)
    {
        return GrabCachedList(sSessionVariableName, mxField, false);
    }

    #endregion

    /// <summary>
    /// Checked node values are kept in view state as one "|"-joined string. For example, "A,1" and
    /// "B,2" are stored as "A,1|B,2" and read back as two entries. A missing or empty string reads
    /// as an empty list.
    /// </summary>
    private ArrayList CheckedNodes
    {
        get
        {
            string sStoredNodes = ViewState["!_CheckedNodes"] as string;
            if (sStoredNodes == null || sStoredNodes == string.Empty)
            {
                return new ArrayList();
            }

            ArrayList nodeValues = new ArrayList();
            foreach (string sNodeValue in sStoredNodes.Split('|'))
            {
                nodeValues.Add(sNodeValue);
            }
            return nodeValues;
        }
        set
        {
            string sStoredNodes = string.Empty;
            foreach (string sNodeValue in value)
            {
                if (sStoredNodes.Length > 0)
                {
                    sStoredNodes = sStoredNodes + "|" + sNodeValue;
                }
                else
                {
                    sStoredNodes = sNodeValue;
                }
            }
            ViewState["!_CheckedNodes"] = sStoredNodes;
        }
    }

    /// <summary>
    /// Hides the no-item-selected message above the tree, below it, or both, depending on which
    /// buttons the location names.
    /// </summary>
    private void ClearCSNoItemSelectedMessage(ButtonLocation location)
    {
        if (location == ButtonLocation.Both || location == ButtonLocation.Top)
        {
            DeleteCSNoItemSelected.Visible = false;
        }
        if (location == ButtonLocation.Both || location == ButtonLocation.Bottom)
        {
            DeleteCSNoItemSelected2.Visible = false;
        }
    }

    #region DeleteCSFieldButton_OnClick

    protected void DeleteCSFieldButton_OnClick(object sender, EventArgs e)
    {
        ConfirmDeleteCSFieldOperation(true);
    }

    protected void DeleteCSFieldButton2_OnClick(object sender, EventArgs e)
    {
        ConfirmDeleteCSFieldOperation(false);
    }

    /// <summary>
    /// Deletes the checked items through DeleteTreeItems, which is given the cached list and
    /// PopulateCSFieldsTreeBranch to rebuild branches, then restores the normal delete UI.
    /// </summary>
    protected void DeleteCSFieldYesButton_OnClick(object sender, EventArgs e)
    {
        ArrayList list = (ArrayList)Session[CSPreferencesSessionVarID];

        DeleteTreeItems(list, CSFieldsTreeView, new PopulateTreeBranchMethod(PopulateCSFieldsTreeBranch));
        
        FinishDeleteCSFieldOperation();
    }

    protected void DeleteCSFieldNoButton_OnClick(object sender, EventArgs e)
    {
        FinishDeleteCSFieldOperation();
    }

    /// <summary>
    /// First shows the no-item-selected message beside the button that was clicked. If nodes are
    /// checked, it hides the message, stores their values, switches that button's area to its
    /// Yes/No confirmation, and disables the other delete button, the menu and the tree. If nothing
    /// is checked, the message stays visible and nothing else changes.
    /// </summary>
    private void ConfirmDeleteCSFieldOperation(bool UpperButtonClicked)
    {
        ClearCSNoItemSelectedMessage(ButtonLocation.Both);

        if (UpperButtonClicked)
        {
            DeleteCSNoItemSelected.Visible = true;
        }
        else
        {
            DeleteCSNoItemSelected2.Visible = true;
        }

        if (CSFieldsTreeView.CheckedNodes.Count > 0)
        {
            ClearCSNoItemSelectedMessage(ButtonLocation.Both);

            // The checked values must be stored now, because the tree is disabled during
            // confirmation and the Yes handler runs on a later postback.
            StoreCheckedNodes(CSFieldsTreeView);
                        
            if (UpperButtonClicked)
            {
                DeleteCSFieldMultiView.SetActiveView(DeleteCSFieldConfirmView);
                DeleteCSFieldButton2.Enabled = false;
            }
            else
            {
                DeleteCSFieldMultiView2.SetActiveView(DeleteCSFieldConfirmView2);
                DeleteCSFieldButton.Enabled = false;
            }

            /// Turn off the rest of the UI to force a choice
            CSSelectMenu.Enabled = false;
            CSFieldsTreeView.Enabled = false;
            DeleteCSNoItemSelected.Visible = false;
            DeleteCSNoItemSelected2.Visible = false;
        }
    }

    /// <summary>
    /// Copies the values of the checked tree nodes into CheckedNodes. When none are checked, the
    /// stored value is left as it was.
    /// </summary>
    private void StoreCheckedNodes(TreeView treeView)
    {
        ArrayList strCheckedNodes = new ArrayList();
        
        /// clear, for safety
        strCheckedNodes.Clear();

        /// add checked nodes
        if (treeView.CheckedNodes.Count > 0)
        {
            foreach (TreeNode chkNode in treeView.CheckedNodes)
            {
                strCheckedNodes.Add(chkNode.Value);
            }

            CheckedNodes = strCheckedNodes;
        }
    }

    /// <summary>
    /// Returns both delete areas to their normal views and re-enables everything the confirmation
    /// disabled; this runs after either Yes or No.
    /// </summary>
    private void FinishDeleteCSFieldOperation()
    {   
        DeleteCSFieldMultiView.SetActiveView(DeleteCSFieldView);
        DeleteCSFieldMultiView2.SetActiveView(DeleteCSFieldView2);
        
        CSFieldsTreeView.Enabled = true;
        CSSelectMenu.Enabled = true;
        DeleteCSFieldButton.Enabled = true;
        DeleteCSFieldButton2.Enabled = true;
    }

    #endregion

    #region SubmitCSFieldButton_Click

    /// <summary>
    /// Saves the add or edit form. An empty key inserts a new value and a non-empty key updates the
    /// found item. The status availability is then saved for the status picklist, and the edited
    /// branch is reloaded from storage.
    /// </summary>
    protected void SubmitCSFieldButton_Click(object sender, EventArgs e)
    {
        /// Just a check...
        string oNodeKey = ViewState["CurrentKey"] as string;
        // A null key means no node was selected in this view state, so there is nothing to save.
        if (oNodeKey == null)
        {
            return;
        }

        string sNodeCode = ViewState["CurrentCode"] as string;
        RootNode foundParentNode;
        UdfSetupTableItem foundTreeItem;

        /// Find the item if it's not a "add new value" item        
        FindCSPreference(sNodeCode, oNodeKey, out foundParentNode, out foundTreeItem);
        

        // An empty value aborts the save by throwing an exception with the localized message.
        if (CSFieldValue.Text == string.Empty)
        {
            throw new Exception(m_StrResMgr.GetString(-1, "MSG_PREF_EMPTY_VAL"));
        }

        if (oNodeKey == String.Empty)
        {
            /// Add this node...
            
            /// Here we do some duplicate checking to prevent user shooting themselves
            if (!CSDupeWarningLabel.Visible && CheckCSDupe(sNodeCode, CSFieldValue.Text))
            {
                // On the first submit that finds a match, the warning is shown and nothing is
                // saved. Because the warning is then visible, the next submit (the relabelled Yes
                // button) skips this check and inserts anyway.
                ShowCSDupeWarningMessage();
                return;
            }

            foundTreeItem = new UdfSetupTableItem();
            foundTreeItem.Name.Value = CSFieldValue.Text;
            foundTreeItem.RequestedBy.Value = CSFieldRequestedBy.SelectedValue;
            
            CreateUdfAccess().UdfSetupTableItemInsert(sNodeCode, ref foundTreeItem);

            // The cached member list is emptied after the insert; the refresh below refills it
            // with the stored items when the reread finds the picklist.
            foundParentNode.MemberList.Clear();
        }
        else
        {
            /// Modify this node...
            foundTreeItem.Name.Value = CSFieldValue.Text;
            foundTreeItem.RequestedBy.Value = CSFieldRequestedBy.SelectedValue;

            // The update writes back the same item object found in the session list, so the cached
            // name and requester change along with storage.
            CreateUdfAccess().UdfSetupTableItemUpdate(sNodeCode, ref foundTreeItem);
        }

        //cs case status
        if ((sNodeCode == Session[CSPreferencesStatusNodeCode] as string))
        {
            CSCaseAccess caseAccess = CreateCSCaseAccess();
            caseAccess.SaveStatusAvbailability(foundTreeItem, CSFieldStatusAvailability.Items[0].Selected,
                                                              CSFieldStatusAvailability.Items[1].Selected,
                                                              CSFieldStatusAvailability.Items[2].Selected);
        }

        /// Refresh the data in the tree
        UdfSetupList sUdfSetupList = CreateUdfAccess().ReadCSCaseUdfSetupList("KEY(\"" + sNodeCode + "\")", true);
        // The picklist is reread by its key. The matching tree node's children and the root's
        // member list are replaced with the stored items, then rebuilt so the new or renamed value
        // shows.
        if (sUdfSetupList.Count > 0)
        {
            UdfSetupTable oPList = (UdfSetupTable)sUdfSetupList[0];
            foreach (TreeNode node in CSFieldsTreeView.Nodes)
            {
                if (node.Value == foundParentNode.Node.Value)
                {
                    node.ChildNodes.Clear(); 
                    foundParentNode.Node = node;
                    foundParentNode.MemberList = oPList.Items;
                    PopulateCSFieldsTreeBranch(foundParentNode);
                    break;
                }
            }
        }

        // The edited branch is expanded so the user sees the result.
        foundParentNode.Node.Expand();

        /// Turn off the form...
        MainCSFieldsPanel.Visible = true;
        CSFieldFormPanel.Visible = false;
        CSSelectMenu.Enabled = true;
        // Restores the Save and Cancel buttons that the duplicate warning may have relabelled.
        ClearCSDupeWarning();

        ClearCSNoItemSelectedMessage(ButtonLocation.Both);           
    }

    /// <summary>
    /// While the duplicate warning shows, this button acts as "No": the form stays open and only
    /// the warning and button labels are reset. Otherwise it closes the form.
    /// </summary>
    protected void CancelCSFieldButton_Click(object sender, EventArgs e)
    {
        if (!CSDupeWarningLabel.Visible)
        {
            /// Turn off the form...
            MainCSFieldsPanel.Visible = true;
            CSFieldFormPanel.Visible = false;
            CSSelectMenu.Enabled = true;
        }

        ClearCSDupeWarning();
        ClearCSNoItemSelectedMessage(ButtonLocation.Both);

    }

    #region CSDupe Handling

    /// <summary>
    /// Turns the form into a Yes/No question. Submit becomes Yes without validation, so the next
    /// submit goes ahead with the duplicate. Cancel becomes No.
    /// </summary>
    private void ShowCSDupeWarningMessage()
    {
        CSDupeWarningLabel.Text = PrepareCSDupeWarningMessage(CSFieldValue.Text);
        CSDupeWarningLabel.Visible = true;

        SubmitCSFieldButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        SubmitCSFieldButton.ImageUrl = "~/images/buttons/btnok.gif";
        SubmitCSFieldButton.CausesValidation = false;

        CancelCSFieldButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
        CancelCSFieldButton.ImageUrl = "~/images/buttons/btnNo.gif";
        
        // just using the first panel (they are exclusive)        
        CSFieldFormPanel.DefaultButton = "OppCategoryCancelButton";
        ScrManager.SetFocus(CSFieldValue);
    }

    /// <summary>
    /// Returns true when any member of any cached picklist, not only the current one, has exactly
    /// the same name (an ordinal, case-sensitive comparison) and a key different from the first
    /// argument.
    /// </summary>
    private bool CheckCSDupe(string CurrentKey, string TextToCheck)
    {
        ArrayList list = (ArrayList)Session[CSPreferencesSessionVarID];

        foreach (RootNode node in list)
        {
            foreach (UdfSetupTableItem member in node.MemberList)
            {
                if (member.Key != CurrentKey && member.Name.Value == TextToCheck)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Undoes ShowCSDupeWarningMessage: hides the warning, restores the Save and Cancel labels and
    /// images, turns validation back on, and moves focus to Save.
    /// </summary>
    private void ClearCSDupeWarning()
    {
        CSDupeWarningLabel.Text = "";
        CSDupeWarningLabel.Visible = false;

        SubmitCSFieldButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        CancelCSFieldButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");

        SubmitCSFieldButton.ImageUrl = "~/images/buttons/btnSave.gif";
        SubmitCSFieldButton.CausesValidation = true;

        CancelCSFieldButton.ImageUrl = "~/images/buttons/btnCancel.gif";

        ScrManager.SetFocus(SubmitCSFieldButton);
    }

    private string PrepareCSDupeWarningMessage(string name)
    {
        // The resource text holds an encoded line break that is turned into a real one. The
        // HTML-encoded name fills the format placeholder, so only the break is rendered as markup.
        return string.Format(m_StrResMgr.GetString(-1, "MSG_PREF_NAME_CREATE_DUPLICATE").Replace("&lt;br/&gt;", "<br />"),
            Server.HtmlEncode(name));
    }

    #endregion

    #endregion

    #region CSOptions Handling

    /// <summary>
    /// Fills the read-only Options form with the stored response time, its unit, the default status
    /// and the two modifiability flags.
    /// </summary>
    private void PopulateCSOptionsForm()
    {
        SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_CS_OPTIONS");
        
        string responseTimeDefUnits = "";

        // populate response time dropdown
        OptionList unitList = new OptionList();
        unitList.Add(new Option(0, m_StrResMgr.GetString(-1, "GEN_PREF_WEEKS"), "W"));
        unitList.Add(new Option(0, m_StrResMgr.GetString(-1, "GEN_PREF_DAYS"), "D"));
        unitList.Add(new Option(0, m_StrResMgr.GetString(-1, "GEN_PREF_HOURS"), "H"));
        unitList.Add(new Option(0, m_StrResMgr.GetString(-1, "GEN_PREF_MINS"), "I"));

        // fill in fields state
        CSCaseAccess caseAccess = CreateCSCaseAccess();

        // The number is returned and the unit code is set through the ref argument; that code
        // preselects the unit dropdown.
        int responseTimeDefValue = caseAccess.GetCSCaseDefaultResponseTime(ref responseTimeDefUnits);

        CaseResponseTimeText.Text = responseTimeDefValue.ToString();

        BindDropDown(CaseResponseTimeDropDownList, unitList, responseTimeDefUnits);



        // populate "Status" dropdown
        OptionAccess optionAccess = CreateOptionAccess();
        OptionList statusOptions = optionAccess.ReadList(new CSCase().Status);

        BindDropDown(CaseStatusDropDownList, statusOptions, caseAccess.GetCSCaseDefaultStatus().ToString());

        // These checkboxes show the negation of the stored flags: a checked box means the stored
        // modifiable flag is false.
        CaseActionsOptionsList.Items[0].Selected = !caseAccess.GetCSCaseStatusModifiable();
        CaseActionsOptionsList.Items[1].Selected = !caseAccess.GetCSCaseAssignedToModifiable();
    }

    protected void EditCSOptionsButton_Click(object sender, EventArgs e)
    {
        /// Turn on appropriate items...
        EnableCSOptionsFormElements(true);
    }

    /// <summary>
    /// Saves the Options form, then leaves edit mode.
    /// </summary>
    protected void SubmitCSOptionsButton_Click(object sender, EventArgs e)
    {
        CSCaseAccess oCaseAccess = CreateCSCaseAccess();

        int iTimeVal = 0;
        try
        {
            iTimeVal = int.Parse(CaseResponseTimeText.Text);
            // Any value outside 0 to 400, or text that does not parse (caught below), makes the
            // method return without saving. The form stays in edit mode with no message. For
            // example, "450" and "abc" both return here.
            if (iTimeVal < 0 || iTimeVal > 400)
            {
                return;                
            }
        }
        catch
        {
            return;            
        }

        ///  Save off the preferences
        oCaseAccess.SetCSCaseDefaultResponseTime(iTimeVal, CaseResponseTimeDropDownList.SelectedValue);
        oCaseAccess.SetCSCaseStatusModifiable(CaseActionsOptionsList.Items[0].Selected);
        oCaseAccess.SetCSCaseAssignedModifiable(CaseActionsOptionsList.Items[1].Selected);
        // The default status is stored as an int parsed from the selected dropdown value, which is
        // the option's FieldValue.
        oCaseAccess.SetCSCaseDefaultStatus(int.Parse(CaseStatusDropDownList.SelectedValue));

        /// Turn off appropriate items
        EnableCSOptionsFormElements(false);
        ClearCSNoItemSelectedMessage(ButtonLocation.Both);
    }

    /// <summary>
    /// Cancelling reloads the stored values, so any unsaved edits are discarded.
    /// </summary>
    protected void CancelCSOptionsButton_Click(object sender, EventArgs e)
    {
        /// Reset state of page...
        PopulateCSOptionsForm();

        /// Turn off appropriate items...
        EnableCSOptionsFormElements(false);
        ClearCSNoItemSelectedMessage(ButtonLocation.Both);
    }

    /// <summary>
    /// Switches the Options form between view and edit mode; the menu is disabled while editing so
    /// the view cannot change with unsaved edits.
    /// </summary>
    private void EnableCSOptionsFormElements(bool bMode)
    {
        if (bMode)
        {
            SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_CS_MODIFY_OPTIONS");
        }
        else
        {
            SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_CS_OPTIONS");
        }
        SubmitCSOptionsButton.Visible = bMode;
        CancelCSOptionsButton.Visible = bMode;
        EditCSOptionsButton.Visible = !bMode;

        CaseResponseTimeText.Enabled = bMode;
        CaseResponseTimeDropDownList.Enabled = bMode;
        CaseStatusDropDownList.Enabled = bMode;
        CaseActionsOptionsList.Enabled = bMode;

        CSSelectMenu.Enabled = !bMode;
    }

    #endregion

    #region Monitoring Actions

    /// <summary>
    /// Removing the cached user list forces GetMonitoringSelectedUsers to reread it from storage,
    /// so the list box always shows current data when this view opens.
    /// </summary>
    private void PopulateMonitoringTreeView()
    {
        SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_CS_MONITOR");
        
        //Force refresh of list box
        Session.Remove(MonitoringSelectedUsersSessionID);
        DisplayMonitoringSelectedUsers();        
    }

    /// <summary>
    /// Binds the monitoring users to the list box, with Key as the value and DisplayName as the
    /// text.
    /// </summary>
    private void DisplayMonitoringSelectedUsers()
    {
        UserList testUsers = GetMonitoringSelectedUsers();
        testUsers = SortUsersByDisplayName(testUsers);

        MonitoringListBox.DataSource = testUsers;
        MonitoringListBox.DataValueField = "Key";
        MonitoringListBox.DataTextField = "DisplayName";
        MonitoringListBox.DataBind();
    }

    /// <summary>
    /// Reads the case monitoring users once per session and caches them under
    /// MonitoringSelectedUsersSessionID.
    /// </summary>
    private UserList GetMonitoringSelectedUsers()
    {
        UserList selUsers;
        if (Session[MonitoringSelectedUsersSessionID] == null)
        {
            selUsers = CreateUserAccess().ReadCaseMonitoringUserList();
            Session[MonitoringSelectedUsersSessionID] = selUsers;
        }
        else
        {
            selUsers = (UserList)Session[MonitoringSelectedUsersSessionID];
        }
        return selUsers;
    }

    /// <summary>
    /// Sorts users with UserComparer and drops the EMAILUSER and WEBUSER entries. A list with fewer
    /// than two users is returned unchanged, so a lone EMAILUSER or WEBUSER entry still shows.
    /// </summary>
    private UserList SortUsersByDisplayName(UserList selUsers)
    {
        if (selUsers.Count < 2)  // the sorting for less then 2 is not needed
            return selUsers;

        ArrayList userList = new ArrayList();
        foreach (User user in selUsers)
        {
            userList.Add(user);
        }
        userList.Sort(new UserComparer());

        UserList orderedUsers = new UserList();
        foreach (User user in userList)
        {
            if (user.DisplayName == "EMAILUSER" || user.DisplayName == "WEBUSER")  //Ignore the EMAILUSER and WEBUSER in Display
            {
                continue;
            }

            orderedUsers.Add(user);
        }
        return orderedUsers;
    }
    /// <summary>
    /// Enters monitoring edit mode: shows the tree cell, switches both action areas to their edit
    /// views, and disables the menu before calling DisplayGroupedUsers.
    /// </summary>
    protected void SwitchToEditModeButton_Click(object sender, EventArgs e)
    {
        MonitoringTreeViewCell.Visible = true;
        MonitoringActionsMultiView.SetActiveView(MonitoringActionsEditModeView);
        MonitoringActionsMultiView2.SetActiveView(MonitoringActionsEditModeView2);

        CSSelectMenu.Enabled = false;

        DisplayGroupedUsers();
    }
    #endregion // Monitoring Actions
}
