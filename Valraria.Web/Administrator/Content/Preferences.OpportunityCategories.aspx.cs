/*
 * Runs the opportunity section of an admin preferences page. It builds a tree of categories:
 * stages, setup-table items, and completion reasons grouped by status. Clicking a tree node opens
 * an edit form, submitting the form saves through the data-access objects, and deleting takes two
 * steps with warnings. The handlers share an ArrayList of RootNode objects kept in Session under
 * OppPreferencesSessionVarID, and FindOppPreference searches it to map a tree value such as
 * "10,42" to the object behind it. Selecting a node puts its code and key in ViewState, and
 * UpdateOppPreferences reads them back on submit, so a node must be selected before the form can
 * save anything.
 */
using System;
using System.Data;
using System.Collections;
using System.Linq;
using System.Web.UI.WebControls;
using System.Web.UI;
using Valraria.Data;
using Valraria.Administrator;

public partial class Content_Preferences : MaxAdminContentPage
{
    /// <summary>
    /// Adds one tree child under node.Node for each status option in the node's OptionList, filling
    /// each child with that status's completion reasons. It returns a parallel array with one
    /// RootNode per status, each wrapping the reason list just read. The returned RootNodes are not
    /// stored anywhere by this method.
    /// </summary>
    private RootNode[] PopulateOpportunityCompletionReasonsTreeBranch(RootNode node)
    {
        // The cast requires MemberList to be an OptionList; any other list type throws
        // InvalidCastException here.
        OptionList options = (OptionList) node.MemberList;
        // The array is sized to the option count and filled in loop order, so index equals
        // options.Count when the loop ends.
        RootNode[] results = new RootNode[options.Count];
        int index = 0;
        // Each option's FieldValue must parse as an int because it is passed to the reason read; a
        // non-numeric value throws FormatException, and each option costs one read.
        foreach (Option option in options)
        {
            //Reads the completion reasons of the status
            OpportunityCompletionReasonList opportunityCompletionReasonList = 
                this.CreateOpportunityAccess().ReadOpportunityCompletionReasonList(int.Parse(option.FieldValue));

            // The count in brackets covers every reason read, including unnamed ones skipped
            // below, so a status with three reasons shows its name followed by " (3)".
            TreeNode statusReasonsNode = new TreeNode(option.DisplayValue + 
                string.Format(" ({0})", new object[] { opportunityCompletionReasonList.Count }), 
                option.FieldValue);
            
            statusReasonsNode.Expanded = false;
            // With the Expand action, clicking a status row only opens or closes it and does not
            // raise SelectedNodeChanged, so it never opens the edit form by itself.
            statusReasonsNode.SelectAction = TreeNodeSelectAction.Expand;
            // Each status gets a RootNode wrapping its reason list, stored at the same position as
            // its option.
            results[index++] = new RootNode(option.DisplayValue, option.FieldValue, 
                opportunityCompletionReasonList, option.DisplayValue);
            //Adds "(Add New Value)"
            TreeNode addNewNode = new TreeNode(ADD_NEW_VALUE_LINK, option.FieldValue);
            // The add-new child's value is only the status code, with no comma, so selecting it
            // gives an empty NodeKey, which FindOppPreference treats as a request to create a new
            // reason for that status.
            statusReasonsNode.ChildNodes.Add(addNewNode);

            foreach (OpportunityCompletionReason opportunityCompletionReason in opportunityCompletionReasonList)
            {
                // Reasons with an empty name get no tree node, though they are still counted in
                // the parent's label.
                if (opportunityCompletionReason.Name.Value != string.Empty)
                {
                    // The value joins status code and reason key with a comma; for example "10"
                    // and "42" give "10,42", which the selection handler splits back into code
                    // "10" and key "42".
                    TreeNode newNode = new TreeNode(opportunityCompletionReason.Name.Value, 
                        statusReasonsNode.Value + "," + opportunityCompletionReason.Key);
                    // The name is HTML-encoded before being wrapped in underline tags because
                    // TreeNode text is rendered as markup, so a name containing < or & shows
                    // literally.
                    newNode.Text = "<u>" + Server.HtmlEncode(newNode.Text) + "</u>";
                    // The checkbox is what places a reason in CheckedNodes, which the delete
                    // buttons work from.
                    newNode.ShowCheckBox = true;
                    statusReasonsNode.ChildNodes.Add(newNode);
                }
            }
            // The status node is attached to the parent only after all its children are built.
            node.Node.ChildNodes.Add(statusReasonsNode);
        }
        return results;
    }

    protected void OppSelectMenu_MenuItemClick(object sender, MenuEventArgs e)
    {
        string menuItemValue = e.Item.Value;
        // Menu values other than "Fields" and "Monitoring" fall through and change nothing.
        switch (menuItemValue)
        {
            case "Fields":
                OppMultiView.SetActiveView(OppFieldsView);
                SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_OPP_FLD");
                // Switching to the fields view also hides the top "no item selected" message left
                // from an earlier delete attempt.
                DeleteOppNoItemSelected.Visible = false;
                break;
            case "Monitoring":
                // The monitoring tree is populated before its view is shown so the view opens with
                // current data.
                PopulateOppMonitoringTreeView();
                OppMultiView.SetActiveView(OppMonitoringView);
                break;
        }
    }

    //generates the update the category poplist, then calls methods to populate the category poplist
    public void OppCategoriesTreeView_SelectedNodeChanged(object sender, EventArgs e)
    {
        // FindOppPreference below reads the session list without a null check, so an expired
        // session is turned into SessionExpiredException here instead.
        if (Session[OppPreferencesSessionVarID] == null)
        {
            throw new SessionExpiredException();
        }
        string nodeValue = OppCategoriesTreeView.SelectedNode.Value;
        // A node value is either a plain code such as "Stages" or "10", meaning add a new item, or
        // "code,key" such as "10,42", meaning edit item 42 of category 10.
        string[] param = nodeValue.Split(new char[] { ',' });
        string NodeCode = param[0];
        string NodeKey = string.Empty;
        if (param.Length > 1)
        {
            NodeKey = param[1];
        }

        OppCategoryPanel.DefaultButton = "OppCategorySubmitButton";
        SetFocus(OppCategoryValue);
        this.EnableStageFormElements(true);

        // These four codes are the same ones FindOppPreference uses to create a new completion
        // reason; changing one list without the other would show the status row for one kind of
        // item while creating another.
        bool IsCompletionReason = (NodeCode == "10" || NodeCode == "11" || NodeCode == "12" || NodeCode == "16");
        bool IsStages = false;
        bool IsUdfSetupTable = false;

        // The code and key survive in ViewState until the submit postback, where
        // UpdateOppPreferences reads them; an empty key there means add.
        this.ViewState["CurrentCode"] = NodeCode;
        this.ViewState["CurrentKey"] = NodeKey;

        // The creator list is filled for display but disabled, and the save path writes back only
        // RequestedBy.
        BindCreatorAndRequestor(OppCategoryCreator, OppCategoryRequestedBy);
        OppCategoryCreator.Enabled = false;

        OppCategoryValue.Text = "";
        RootNode foundNode = null;
        object foundObject = null;
        // With an empty key, FindOppPreference hands back a fresh empty object, so foundObject is
        // null only when no root node matched the code or a given key matched no item.
        FindOppPreference(NodeCode, NodeKey, out foundNode, out foundObject);

        // This default header is overwritten below for stages and completion reasons with a
        // type-specific label.
        OppCategoryFormLabel.Text = CreateFormHeaderText(NodeKey, foundNode);

        ClearOppDupeWarningMessage();

        if (foundObject != null)
        {
            string columnTitle = string.Empty;
            string modifyAdd = m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY");
            // An empty key switches the subtitle wording from "Modify" to "Add".
            if (NodeKey == string.Empty) modifyAdd = m_StrResMgr.GetString(-1, "GEN_TXT_ADD");

            OpportunityStage os;
            ListItem reasonItem;
            // The kind of item is chosen by comparing the runtime type name, the same test
            // FindOppPreference and UpdateOppPreferences use.
            if (foundObject.GetType().Name == typeof(OpportunityStage).Name)
            {
                IsStages = true;
                os = (OpportunityStage)foundObject;

                OppCategoryFormLabel.Text = CreateFormHeaderText(NodeKey, foundNode,
                    m_StrResMgr.GetString(-1, "GEN_TXT_STAGE"));

                OppCategoryValueLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_STAGE") + ": ";
                OppCategoryRequired.ErrorMessage = string.Format(
                    m_StrResMgr.GetString(-1, "MSG_PREF_NAME_REQUIRED"),
                    m_StrResMgr.GetString(-1, "GEN_TXT_STAGE"));

                OppCategoryValue.Text = os.Name.Value;
                // The text box limit is taken from the field itself so the form cannot accept more
                // characters than the field holds.
                OppCategoryValue.MaxLength = os.Name.MaximumCharacters;

                // For a new stage these show the From and To values of a freshly constructed
                // OpportunityStage.
                StageRangeFromText.Text = os.From.Value.ToString();
                StageRangeToText.Text = os.To.Value.ToString();

                // A system stage keeps its lower bound locked in the form, while its name and
                // upper bound stay editable.
                StageRangeFromText.Enabled = !os.IsSystemStage.Value;

                columnTitle = m_StrResMgr.GetString(-1, "GEN_TXT_STAGE");
            }
            else if (foundObject.GetType().Name == typeof(UdfSetupTableItem).Name)
            {
                // The setup-table branch shows the creator and requester rows, set visible at the
                // end of this method from this flag.
                IsUdfSetupTable = true;

                //get the entry from the udf table
                OppCategoryValue.Text = ((UdfSetupTableItem)foundObject).Name.Value;

                OppCategoryValueLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ITEM") + " ";
                OppCategoryRequired.ErrorMessage = string.Format(
                    m_StrResMgr.GetString(-1, "MSG_PREF_NAME_REQUIRED"),
                    m_StrResMgr.GetString(-1, "GEN_PREF_CONF_RATING"));
                OppCategoryValue.MaxLength = ((UdfSetupTableItem)foundObject).Name.MaximumCharacters;

                //show the selected creator and requestor
                SelectDropDownItem(((UdfSetupTableItem)foundObject).Creator.Value, OppCategoryCreator);
                // Both drop-downs are pointed at the values stored on the item so the form opens
                // on the current creator and requester.
                SelectDropDownItem(((UdfSetupTableItem)foundObject).RequestedBy.Value, OppCategoryRequestedBy);

                columnTitle = m_StrResMgr.GetString(-1, "GEN_PREF_CONF_RATING");
            }
            else if (foundObject.GetType().Name == typeof(OpportunityCompletionReason).Name)
            {
                IsCompletionReason = true;

                OppCategoryValue.Text = ((OpportunityCompletionReason)foundObject).Name.Value;
                OppCategoryValue.MaxLength = ((OpportunityCompletionReason)foundObject).Name.MaximumCharacters;

                OppCategoryFormLabel.Text = CreateFormHeaderText(NodeKey, foundNode,
                    m_StrResMgr.GetString(-1, "GEN_PREF_COMP_REASON"));

                OppCategoryValueLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_REASON") + ": ";
                OppCategoryRequired.ErrorMessage = string.Format(
                    m_StrResMgr.GetString(-1, "MSG_PREF_NAME_REQUIRED"),
                    m_StrResMgr.GetString(-1, "GEN_TXT_REASON"));

                //highlight the selected status in the popup
                reasonItem = OppCategoryStatusList.Items.FindByValue(((OpportunityCompletionReason)foundObject).StatusId.Value.ToString());
                // The status may be missing from the list, in which case the list keeps whatever
                // it had selected.
                if (reasonItem != null)
                {
                    // Clearing the index first leaves exactly one item selected once the matching
                    // item is marked.
                    OppCategoryStatusList.SelectedIndex = -1;
                    reasonItem.Selected = true;
                }

                // disable selection of another status when the reason is active
                OppCategoryStatusList.Enabled = !CreateOpportunityAccess().IsCompletionReasonActive(((OpportunityCompletionReason)foundObject).Key);
                columnTitle = m_StrResMgr.GetString(-1, "GEN_PREF_COMP_REASON");
            }
            // The subtitle combines the kind of item with the add or modify wording worked out
            // above.
            SectionSubTitle.Text = string.Format(m_StrResMgr.GetString(-1, "GEN_PREF_SUBTITLE"), columnTitle, modifyAdd);
        }
        //control what preference to add (eg. stages, opp rating, closed status etc)
        else if (foundObject != null && foundObject.GetType().Name == typeof(OpportunityStage).Name)
        {
            OppCategoryValue.MaxLength = ((OpportunityStage)foundObject).Name.MaximumCharacters;

            OppCategoryFormLabel.Text = CreateFormHeaderText(NodeKey, foundNode,
                    m_StrResMgr.GetString(-1, "GEN_TXT_STAGE"));

            OppCategoryRequired.ErrorMessage = string.Format(
                m_StrResMgr.GetString(-1, "MSG_PREF_NAME_REQUIRED"),
                m_StrResMgr.GetString(-1, "GEN_TXT_STAGE"));
            OppCategoryValueLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_STAGE") + ": ";

            SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_OPP_ADD_STAGE");
        }
        else if (foundObject != null && foundObject.GetType().Name == typeof(UdfSetupTableItem).Name)
        {
            OppCategoryValue.MaxLength = ((UdfSetupTableItem)foundObject).Name.MaximumCharacters;

            OppCategoryRequired.ErrorMessage = string.Format(
                m_StrResMgr.GetString(-1, "MSG_PREF_NAME_REQUIRED"),
                m_StrResMgr.GetString(-1, "GEN_PREF_RATING"));
            OppCategoryValueLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ITEM") + " ";

            SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_OPP_ADD_CONF_RATING");
        }
        else if (foundObject != null && foundObject.GetType().Name == typeof(OpportunityCompletionReason).Name)
        {
            OppCategoryValue.MaxLength = ((OpportunityCompletionReason)foundObject).Name.MaximumCharacters;

            OppCategoryFormLabel.Text = CreateFormHeaderText(NodeKey, foundNode,
                m_StrResMgr.GetString(-1, "GEN_PREF_COMP_REASON"));

            OppCategoryValueLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_REASON") + ": ";
            OppCategoryRequired.ErrorMessage = string.Format(
                m_StrResMgr.GetString(-1, "MSG_PREF_NAME_REQUIRED"),
                m_StrResMgr.GetString(-1, "GEN_TXT_REASON"));

            //highlight the selected status in the popup.
            ListItem statusItem = OppCategoryStatusList.Items.FindByValue(NodeCode);
            if (statusItem != null)
            {
                OppCategoryStatusList.SelectedIndex = -1;
                statusItem.Selected = true;
            }

            SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_OPP_ADD_COMP_REASON");
        }

        //hide some form elements depending on the data to be shown/modified
        TableRowRequestedBy.Visible = IsUdfSetupTable;
        TableRowCreator.Visible = IsUdfSetupTable;
        TableRowStatuses.Visible = IsCompletionReason;
        TableRowStageRanges.Visible = IsStages;
        TableRowStageRanges2.Visible = IsStages;

        // The main panel and the edit panel swap, so only one is visible at a time.
        MainOpportunityPanel.Visible = false;
        OppCategoryPanel.Visible = true;
        // Clearing the selection lets a second click on the same node raise SelectedNodeChanged
        // again.
        OppCategoriesTreeView.SelectedNode.Selected = false;
    }


    // finds the data to modify
    private void FindOppPreference(string NodeCode, string NodeKey, out RootNode oResultNode, out object oResultObject)
    {
        ArrayList rootNodes = (ArrayList)Session[OppPreferencesSessionVarID];
        oResultNode = null;
        oResultObject = null;
        //find the list of elements dependent on the selected category
        //ie. a list of opportunity stages
        foreach (RootNode node in rootNodes)
        {
            if (node.Node.Value == NodeCode)
            {
                oResultNode = node;
                //find the specific element if it exist (by key)
                if (NodeKey != string.Empty)
                {
                    // Lists are told apart by type name: setup-table lists and completion reason
                    // lists are checked here, and any other list falls through to the stage cast,
                    // which throws if the list is not a stage list.
                    if (node.MemberList.GetType().Name == typeof(UdfSetupTableItemList).Name)
                    {
                        UdfSetupTableItemList uo = (UdfSetupTableItemList)node.MemberList;
                        foreach (UdfSetupTableItem item in uo)
                        {
                            if (item.Key == NodeKey)
                            {
                                oResultObject = item;
                                // This break leaves only the item loop; the break after the loop
                                // then leaves the root-node loop.
                                break;
                            }
                        }
                        break;
                    }
                    if (node.MemberList.GetType().Name == typeof(OpportunityCompletionReasonList).Name)
                    {
                        OpportunityCompletionReasonList ocrl = (OpportunityCompletionReasonList)node.MemberList;
                        foreach (OpportunityCompletionReason item in ocrl)
                        {
                            if (item.Key == NodeKey)
                            {
                                oResultObject = item;
                                break;
                            }
                        }
                        break;
                    }

                    OpportunityStageList os = (OpportunityStageList)node.MemberList;
                    foreach (OpportunityStage stage in os)
                    {
                        if (stage.Key == NodeKey)
                        {
                            oResultObject = stage;
                            break;
                        }
                    }
                    break;
                }
                else // if a new element is to be added, we create a new element
                {
                    // The code picks the new object's type: "Stages" gives a stage, the four
                    // status codes give a reason, and any other code gives a setup-table item.
                    if (NodeCode == "Stages")
                    {
                        oResultObject = new OpportunityStage();
                        break;
                    }

                    if (NodeCode == "10" || NodeCode == "11" || NodeCode == "12" || NodeCode == "16")
                    {
                        oResultObject = new OpportunityCompletionReason();
                        ((OpportunityCompletionReason)oResultObject).StatusId.Value = int.Parse(NodeCode);
                        break;
                    }

                    oResultObject = new UdfSetupTableItem();
                    break;
                }
            }
        }
    }
    
    

    /// <summary>
    /// Hides the top, bottom or both "no item selected" labels according to ButtonLocation.
    /// </summary>
    private void ClearOppNoItemSelectedMessage(ButtonLocation location)
    {
        //Clear both select a value messages
        if (location == ButtonLocation.Both || location == ButtonLocation.Top)
        {
            DeleteOppNoItemSelected.Visible = false;
        }
        if (location == ButtonLocation.Both || location == ButtonLocation.Bottom)
        {
            DeleteOppNoItemSelected2.Visible = false;
        }
    }


    /// <summary>
    /// Handles the top delete button. DeleteOppCategoryButton2_OnClick runs the same steps for the
    /// bottom half of the page.
    /// </summary>
    protected void DeleteOppCategoryButton_OnClick(object sender, EventArgs e)
    {
        // The node stored in CurrentSelectedTreeNodeValuePath is reselected so the highlight is
        // kept across this postback.
        SelectTreeView(OppCategoriesTreeView);

        ClearOppNoItemSelectedMessage(ButtonLocation.Both);

        // With nothing checked, only the label beside the clicked button is shown and no
        // confirmation opens.
        if (OppCategoriesTreeView.CheckedNodes.Count > 0)
        {
            StoreCheckedNodes(OppCategoriesTreeView);
            bool activeReason = false;
            bool systemStage = false;
            int arCount = 0; //active reason counter
            int ssCount = 0; //system stage counter

            // The flags and counters are filled through ref parameters and then decide which
            // warnings and buttons the confirmation shows.
            VerifyCheckedOppCategoriesPriorDelete(ref activeReason, ref systemStage, ref arCount, ref ssCount);

            // True selects the top half's controls for the confirmation.
            DisplayDeleteOppConfirmation(activeReason, systemStage, arCount, ssCount, true);
        }
        else
        {
            DeleteOppNoItemSelected.Visible = true;
        }
    }

    protected void DeleteOppCategoryButton2_OnClick(object sender, EventArgs e)
    {
        SelectTreeView(OppCategoriesTreeView);

        ClearOppNoItemSelectedMessage(ButtonLocation.Both);

        if (OppCategoriesTreeView.CheckedNodes.Count > 0)
        {
            StoreCheckedNodes(OppCategoriesTreeView);
            bool activeReason = false;
            bool systemStage = false;
            int arCount = 0; //active reason counter
            int ssCount = 0; //system stage counter

            VerifyCheckedOppCategoriesPriorDelete(ref activeReason, ref systemStage, ref arCount, ref ssCount);

            // False routes the confirmation to the bottom half's controls.
            DisplayDeleteOppConfirmation(activeReason, systemStage, arCount, ssCount, false);
        }
        else
        {
            DeleteOppNoItemSelected2.Visible = true;
        }
    }
    
    
    /// <summary>
    /// Counts the checked tree nodes that belong to a system stage or to an active completion
    /// reason. A checked node matches an item when the item's key occurs anywhere in the node
    /// value; for example, key "42" occurs in "10,42". The inner break stops at the first match, so
    /// each checked node adds at most one to a counter for each root node. Both flags end up true
    /// as soon as their counter is above zero.
    /// </summary>
    private void VerifyCheckedOppCategoriesPriorDelete(ref bool bActiveReason, ref bool bSystemStage, ref int arCount, ref int ssCount)
    {
        // One access object is created and reused for every IsCompletionReasonActive call in the
        // loops below.
        OpportunityAccess oAccess = CreateOpportunityAccess();
        ArrayList rootNodes = (ArrayList)Session[OppPreferencesSessionVarID];

        foreach (RootNode node in rootNodes)
        {
            if (node.MemberList.GetType().Name == typeof(OpportunityStageList).Name)
            {
                foreach (TreeNode tnode in OppCategoriesTreeView.CheckedNodes)
                {
                    foreach (OpportunityStage itm in (OpportunityStageList)node.MemberList)
                    {
                        if (tnode.Value.IndexOf(itm.Key) > -1 && itm.IsSystemStage.Value == true)
                        {
                            ssCount += 1;
                            bSystemStage = true;
                            break;
                        }
                    }
                }
            }
            if (node.MemberList.GetType().Name == typeof(OpportunityCompletionReasonList).Name)
            {
                foreach (TreeNode tnode in OppCategoriesTreeView.CheckedNodes)
                {
                    foreach (OpportunityCompletionReason itm in (OpportunityCompletionReasonList)node.MemberList)
                    {
                        if (tnode.Value.IndexOf(itm.Key) > -1 && oAccess.IsCompletionReasonActive(itm.Key))
                        {
                            bActiveReason = true;
                            arCount += 1;
                            break;
                        }
                    }
                }
            }
        }
    }
    
    
    /// <summary>
    /// Shows the delete confirmation in the half chosen by isUpperPart and disables the other
    /// half's delete button, so only one confirmation can be open at a time.
    /// </summary>
    private void DisplayDeleteOppConfirmation(bool bActiveReason, bool bSystemStage, int arCount, int ssCount, bool isUpperPart)
    {
        //Displays warning label, if one or more of the reasons are active reasons and/or the stage is a system stage
        if (isUpperPart)
        {
            DeleteOppCategoryWarningLabel.Visible = bActiveReason;
            DeleteOppCategorySystemStageWarningLabel.Visible = bSystemStage;
            DeleteOppCategoryButton2.Enabled = false;
        }
        else
        {
            DeleteOppCategoryWarningLabel2.Visible = bActiveReason;
            DeleteOppCategorySystemStageWarningLabel2.Visible = bSystemStage;
            DeleteOppCategoryButton.Enabled = false;
        }

        // If every checked node is blocked, for example two checked reasons that are both active
        // (2 == 2), only the warnings and an OK button are shown. If some are deletable, for
        // example three checked with one system stage (1 != 3), the Yes and No buttons appear.
        if (arCount + ssCount != OppCategoriesTreeView.CheckedNodes.Count)
        {
            // The tree is disabled so the checked set cannot change between this confirmation and
            // the Yes click.
            OppCategoriesTreeView.Enabled = false;
            if (isUpperPart)
            {
                DeleteOppCategoryMultiView.SetActiveView(DeleteOppCategoryConfirmView);
                DeleteOppNoItemSelected.Visible = false;
                DeleteOppCategoryConfirmLabel.Visible = true;
                DeleteOppCategoryYesButton.Visible = true;
                DeleteOppCategoryNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
                DeleteOppCategoryNoButton.ImageUrl = "~/images/buttons/btnNo.gif";
            }
            else
            {
                DeleteOppCategoryMultiView2.SetActiveView(DeleteOppCategoryConfirmView2);
                DeleteOppNoItemSelected2.Visible = false;
                DeleteOppCategoryConfirmLabel2.Visible = true;
                DeleteOppCategoryYesButton2.Visible = true;
                DeleteOppCategoryNoButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
                DeleteOppCategoryNoButton2.ImageUrl = "~/images/buttons/btnNo.gif";
            }
        }
        else
        {
            if (isUpperPart)
            {
                DeleteOppCategoryMultiView.SetActiveView(DeleteOppCategoryConfirmView);
                DeleteOppCategoryConfirmLabel.Visible = false;
                DeleteOppCategoryYesButton.Visible = false;
                DeleteOppCategoryNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_OK");
                DeleteOppCategoryNoButton.ImageUrl = "~/images/buttons/btnOK.gif";
            }
            else
            {
                DeleteOppCategoryMultiView2.SetActiveView(DeleteOppCategoryConfirmView2);
                DeleteOppCategoryConfirmLabel2.Visible = false;
                DeleteOppCategoryYesButton2.Visible = false;
                DeleteOppCategoryNoButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_OK");
                DeleteOppCategoryNoButton2.ImageUrl = "~/images/buttons/btnOK.gif";
            }
        }
    }
    
    
    /// <summary>
    /// Reselects the node whose value path is stored in CurrentSelectedTreeNodeValuePath, and does
    /// nothing when no node has that path.
    /// </summary>
    private void SelectTreeView(TreeView tView)
    {
        TreeNode selNode = tView.FindNode(CurrentSelectedTreeNodeValuePath.Value);
        if (selNode != null)
        {
            selNode.Selected = true;   
        }
    }


    //deletes the checked categories (eg. opp stages, opp reasons, opp ratings)
    protected void DeleteOppCategoryYesButton_OnClick(object sender, EventArgs e)
    {
        // The session root-node list and PopulateOpportunityTreeBranch are passed to
        // DeleteTreeItems so it can rebuild the branches it changed.
        ArrayList rootNodes = (ArrayList)Session[OppPreferencesSessionVarID];

        DeleteTreeItems(rootNodes, OppCategoriesTreeView, new PopulateTreeBranchMethod(PopulateOpportunityTreeBranch));
        // After deleting, both halves go back to their normal delete views and the buttons and
        // tree disabled by DisplayDeleteOppConfirmation are enabled again.
        DeleteOppCategoryMultiView.SetActiveView(DeleteOppCategoryView);
        DeleteOppCategoryMultiView2.SetActiveView(DeleteOppCategoryView2);
        DeleteOppCategoryButton.Enabled = true;
        DeleteOppCategoryButton2.Enabled = true;
        OppCategoriesTreeView.Enabled = true;
    }

    protected void DeleteOppCategoryNoButton_OnClick(object sender, EventArgs e)
    {
        // The No button also serves as the OK button of the warning-only view, so this reset
        // closes either form without deleting anything.
        DeleteOppCategoryMultiView.SetActiveView(DeleteOppCategoryView);
        DeleteOppCategoryMultiView2.SetActiveView(DeleteOppCategoryView2);
        DeleteOppCategoryButton.Enabled = true;
        DeleteOppCategoryButton2.Enabled = true;
        OppCategoriesTreeView.Enabled = true;
    }


    protected void OppCategorySubmitButton_Click(object sender, EventArgs e)
    {
        UpdateOppPreferences();
    }

    //performs database updates when a user clicks on OK
    //at this stage the user has input whatever they are adding or modifying browser-side
    private void UpdateOppPreferences()
    {
        string NodeKey = ViewState["CurrentKey"] as string;
        // A null key means no node was selected in this page's ViewState; an empty string is valid
        // here and means add.
        if (NodeKey == null) return;
        SelectTreeView(OppCategoriesTreeView);
        //determine which type we are updating (ie. which object type it belongs to)
        string NodeCode = ViewState["CurrentCode"] as string;
        RootNode editedNode;
        object editedObject = null;
        FindOppPreference(NodeCode, NodeKey, out editedNode, out editedObject);

        // A blank or whitespace-only value returns silently, leaving the form as it is.
        if (OppCategoryValue.Text.Trim() == string.Empty) return;  //if no value entered

        if (editedObject.GetType().Name == typeof(UdfSetupTableItem).Name)
        {
            UdfSetupTableItem item = (UdfSetupTableItem)editedObject;
            if (NodeKey == string.Empty)    // add new item
            {
                // The duplicate check runs only while the warning label is hidden; once the
                // warning has been shown, a later submit in the same form skips the check and
                // inserts.
                if (OppDupeWarningLabel.Visible == false && CheckOppDuplicate(OppCategoryValue.Text, OpportuntyPreferenceKind.Rating))
                {
                    ShowDupeWarningMessage();
                    return;
                }

                // The placeholder from FindOppPreference is replaced by a new item built from the
                // form values.
                item = new UdfSetupTableItem();
                item.Name.Value = OppCategoryValue.Text;
                item.RequestedBy.Value = OppCategoryRequestedBy.SelectedValue;

                // The item is passed by ref so the insert can hand back the stored version; the
                // member list is then cleared and refilled from the reread below.
                CreateUdfAccess().UdfSetupTableItemInsert(NodeCode, ref item);
                editedNode.MemberList.Clear();
            }
            else // update existing item
            {
                item.Name.Value = OppCategoryValue.Text;
                item.RequestedBy.Value = OppCategoryRequestedBy.SelectedValue;
                CreateUdfAccess().UdfSetupTableItemUpdate(NodeCode, ref item);
            }

            // The setup table is reread by a KEY("...") filter built from the node code, so the
            // branch shows the data as saved.
            UdfSetupList uList = CreateUdfAccess().ReadOpportunityUdfSetupList(
                string.Format("KEY(\"{0}\")", NodeCode), true);

            //grab the UdfSetupTable with the matching Category
            if (uList.Count > 0)
            {
                UdfSetupTable udfTable = (UdfSetupTable)uList[0];
                //update the category nodes
                foreach (TreeNode tn in OppCategoriesTreeView.Nodes)
                {
                    // The matching top-level node is cleared, the RootNode is rebound to that live
                    // tree node and to the fresh items, and the branch is rebuilt from them.
                    if (tn.Value == editedNode.Node.Value)
                    {
                        tn.ChildNodes.Clear();
                        editedNode.Node = tn;
                        editedNode.MemberList = udfTable.Items;
                        PopulateOpportunityTreeBranch(editedNode);
                        break;
                    }
                }
            }
            // Top-level indexes follow this method's layout: 0 for stages, 1 for this branch, 2
            // for completion reasons.
            OppCategoriesTreeView.Nodes[1].Expanded = true;
        }
        else if (editedObject.GetType().Name == typeof(OpportunityCompletionReason).Name)
        {
            OpportunityCompletionReason item = (OpportunityCompletionReason)editedObject;
            if (NodeKey == string.Empty)    // add new item
            {
                if (OppDupeWarningLabel.Visible == false && CheckOppDuplicate(OppCategoryValue.Text, OpportuntyPreferenceKind.Reason))
                {
                    ShowDupeWarningMessage();
                    return;
                }

                // The status comes from the drop-down and can differ from NodeCode when the user
                // moved the new reason to another status.
                int newItemStatusId = int.Parse(OppCategoryStatusList.SelectedValue);
                
                if (item == null)
                {
                    item = new OpportunityCompletionReason(int.Parse(OppCategoryStatusList.SelectedValue));
                }
                else
                {
                    item.StatusId.Value = newItemStatusId;
                }
                
                item.Name.Value = OppCategoryValue.Text;
                CreateOpportunityAccess().InsertOpportunityCompletionReason(item);

                // If the reason now belongs to a different status, that status's branch is
                // refreshed too. For example, a reason added under "10" but filed under "12"
                // refreshes "12" here and "10" after this block.
                if (newItemStatusId.ToString() != NodeCode)
                {
                    RefreshOppStatusBranches(newItemStatusId.ToString());
                }
            }
            else // update existing item
            {
                int newItemStatusId = int.Parse(OppCategoryStatusList.SelectedValue);
                item.Name.Value = OppCategoryValue.Text;
                
                //Update assigned status if reason has been moved from one status to another.
                item.StatusId.Value = newItemStatusId;
                
                // The update carries the status chosen in the form, so one save can both rename
                // the reason and move it to another status.
                CreateOpportunityAccess().UpdateOpportunityCompletionReason(item);
                
                if (newItemStatusId.ToString() != NodeCode)
                {
                    RefreshOppStatusBranches(newItemStatusId.ToString());
                }
            }
            //reloads the specific categories
            RefreshOppStatusBranches(NodeCode);
            OppCategoriesTreeView.Nodes[2].Expanded = true;
        }
        else if (editedObject.GetType().Name == typeof(OpportunityStage).Name)
        {
            OpportunityStage item = (OpportunityStage)editedObject;
            int from = 0;
            int to = 0;
            // Both bounds must be whole numbers from 0 to 100. A non-numeric value or one such as
            // 150 throws, the catch swallows it, and the method returns with the form still open.
            try
            {
                from = int.Parse(StageRangeFromText.Text);
                if (from < 0 || from > 100) throw new Exception();
                to = int.Parse(StageRangeToText.Text);
                if (to < 0 || to > 100) throw new Exception();
            }
            catch
            {
                return;
            }
            // business logic checks
            if (from > to) return;

            if (NodeKey == string.Empty)    // add new item
            {
                // Stages have no warning override: a duplicate name always blocks the add and
                // shows the error form.
                if (CheckOppDuplicate(OppCategoryValue.Text, OpportuntyPreferenceKind.Stage))
                {
                    ShowDupeErrorMessage();
                    return;
                }
                item = new OpportunityStage();
                item.Name.Value = OppCategoryValue.Text;
                item.From.Value = from;
                item.To.Value = to;

                CreateOpportunityAccess().InsertOpportunityStage(item);
            }
            else // update existing item
            {
                item.Name.Value = OppCategoryValue.Text;
                item.From.Value = from;
                item.To.Value = to;

                CreateOpportunityAccess().UpdateOpportunityStage(item);
            }
            //refresh just the opp stages
            RefreshOppStages();
            OppCategoriesTreeView.Nodes[0].Expanded = true;
        }

        // Only a completed save reaches this point, which returns the page to the main panel and
        // its default subtitle.
        MainOpportunityPanel.Visible = true;
        OppCategoryPanel.Visible = false;
        SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_OPP");
        ClearOppNoItemSelectedMessage(ButtonLocation.Both);
    }

    // shows a message in an label and prepare the button behavior in the pop-up form
    // we assume that we already have all the necessary controls in the form
    private void ShowDupeErrorMessage()
    {
        OppDupeWarningLabel.Text = PrepareOppDupeErrorMessage(OppCategoryValue.Text);
        OppDupeWarningLabel.Visible = true;
        OppCategoryCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_OK");
        OppCategoryCancelButton.ImageUrl = "~/images/buttons/btnok.gif";
        OppCategoryCancelButton.CausesValidation = false;
        OppCategorySubmitButton.Visible = false;

        OppCategoryPanel.DefaultButton = "OppCategoryCancelButton";
        this.EnableStageFormElements(false);
    }

    // shows a message in an label and prepare the button behavior in the pop-up form
    // we assume that we already have all the necessary controls in the form
    private void ShowDupeWarningMessage()
    {
        OppDupeWarningLabel.Text = PrepareDupeWarningMessage(OppCategoryValue.Text);
        OppDupeWarningLabel.Visible = true;
        OppCategorySubmitButton.Visible = false;
        OppCategoryCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_OK");
        OppCategoryCancelButton.ImageUrl = "~/images/buttons/btnNo.gif";

        OppCategoryPanel.DefaultButton = "OppCategoryCancelButton";
        ScrManager.SetFocus(OppCategoryValue);
    }


    private string PrepareOppDupeErrorMessage(string name)
    {
        // The name is HTML-encoded because the label renders its text as markup.
        return string.Format(m_StrResMgr.GetString(-1, "MSG_PREF_NAME_EXISTS"), Server.HtmlEncode(name));
    }

    private string PrepareDupeWarningMessage(string name)
    {
        // Builds the same text as PrepareOppDupeErrorMessage from the same resource string and
        // encoded name.
        return string.Format(m_StrResMgr.GetString(-1, "MSG_PREF_NAME_EXISTS"), Server.HtmlEncode(name));
    }
}
