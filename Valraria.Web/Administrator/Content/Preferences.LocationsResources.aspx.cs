/*
 * Backs the location, resource and key-field sections of an administrative preferences page.
 * Locations and resources are shown as a two-branch tree: the list of RootNode branches is kept in
 * session, an edit panel reads the clicked node's code and key from ViewState, and a save or
 * delete refills the tree from fresh data. Deletion is a confirm step mirrored in a top and a
 * bottom multiview, with the tree and the other delete button disabled until Yes or No. Key fields
 * are loaded into a DataTable-bound grid, and the option list is cached in session so the add and
 * edit handlers can fill the form. The Sort helpers copy a typed list into an ArrayList, sort it
 * with a comparer and rebuild a new typed list.
 */
using System.Collections;
using System.Data;
using System.Text;
using Valraria.Administrator.Licensing;
using Valraria.Web.UI;
using Valraria.Web.UI.UdfTreeView;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Administrator.Comparers;

public partial class Content_Preferences : MaxAdminContentPage, System.Web.SessionState.IRequiresSessionState
{
    // Fields

    private ResourceList SortResourceList(ResourceList oList)
    {
        // Sort on the client side using the resource comparer
        ArrayList arrList = new ArrayList(oList);
        // Only the ArrayList copy is reordered, so the caller's list keeps its order and callers
        // must use the returned list; ArrayList.Sort is not stable, so items the comparer ranks
        // equal may change places.
        arrList.Sort(new ResourceComparer());

        // A fresh typed list is built because the sorted ArrayList cannot be handed back where a
        // ResourceList is expected.
        ResourceList newList = new ResourceList();

        foreach (Resource res in arrList)
        {
            newList.Add(res);
        }

        return newList;
    }

    private AppMemberList SortAppMemberList(AppMemberList oList)
    {
        // Client side sort wiht comparer
        ArrayList arrList = new ArrayList(oList);
        // Same copy, sort and rebuild pattern as SortResourceList, ordered by AppMemberComparer.
        arrList.Sort(new AppMemberComparer());

        AppMemberList newList = new AppMemberList();

        foreach (AppMember am in arrList)
        {
            newList.Add(am);
        }

        return newList;
    }



    private void ClearLocResNoItemSelectedMessage(ButtonLocation location)
    {
        // Both hides both labels, NoButton hides only DeleteLocResNoItemSelected, and Bottom hides
        // only DeleteLocResNoItemSelected2; any other value, such as Top, changes neither.
        if (location == ButtonLocation.Both || location == ButtonLocation.NoButton) {
            DeleteLocResNoItemSelected.Visible = false;
        }

        if (location == ButtonLocation.Both || location == ButtonLocation.Bottom) {
            DeleteLocResNoItemSelected2.Visible = false;
        }
    }

    private OptionList SortOptionList(OptionList oList)
    {
        // Client side sort wiht comparer
        ArrayList arrList = new ArrayList(oList);
        // Same copy, sort and rebuild pattern, ordered by OptionsComparer; LoadKeyFields relies on
        // this order for grid rows.
        arrList.Sort(new OptionsComparer());

        OptionList newList = new OptionList();
        
        foreach (Option om in arrList)
        {
            newList.Add(om);
        }

        return newList;
    }

    private UdfSetupTableItemList SortUdfSetupTableItemList(UdfSetupTableItemList udfSetupTableItemList)
    {
        // Client side sort wiht comparer
        ArrayList arrList = new ArrayList(udfSetupTableItemList);
        // Ordered by UdfSetupTableItemComparer; the next method sorts the same kind of list by
        // display name.
        arrList.Sort(new UdfSetupTableItemComparer());

        UdfSetupTableItemList newList = new UdfSetupTableItemList();

        foreach (UdfSetupTableItem udfSetupTableItem in arrList)
        {
            newList.Add(udfSetupTableItem);
        }

        return newList;
    }

    private UdfSetupTableItemList SortUdfSetupTableItemListByDisplayName(UdfSetupTableItemList udfSetupTableItemList)
    {
        // Client side sort wiht comparer
        ArrayList arrList = new ArrayList(udfSetupTableItemList);
        // Ordered by UdfSetupTableItemDisplayNameComparer instead of the default item comparer.
        arrList.Sort(new UdfSetupTableItemDisplayNameComparer());

        UdfSetupTableItemList newList = new UdfSetupTableItemList();

        foreach (UdfSetupTableItem udfSetupTableItem in arrList)
        {
            newList.Add(udfSetupTableItem);
        }

        return newList;
    }

    private OpportunityStageList SortOpportunityStageList(OpportunityStageList OpportunityStageList)
    {
        // Client side sort wiht comparer
        ArrayList arrList = new ArrayList(OpportunityStageList);
        // Same copy, sort and rebuild pattern, ordered by OpportunityStageComparer.
        arrList.Sort(new OpportunityStageComparer());

        OpportunityStageList newList = new OpportunityStageList();

        foreach (OpportunityStage os in arrList)
        {
            newList.Add(os);
        }

        return newList;
    }



    #region Locations & resources


    private void PopulateTreeBranch(RootNode node)
    {

        // Add a link to create a value at the end of each list of values
        TreeNode createNode = new TreeNode(ADD_NEW_VALUE_LINK, node.Node.Value);
        // The create link is added before any member, so it is the first child of the branch. Its
        // value is the bare root code, for example "L" with no comma, which GetNodeCodeAndKey
        // reads as an empty key, meaning add mode.
        node.Node.ChildNodes.Add(createNode);

        // MemberList is cast to ResourceList, so every RootNode passed here must carry resources.
        ResourceList rList = SortResourceList((ResourceList)node.MemberList);

        foreach (Resource member in rList)
        {
            TreeNode item = new TreeNode();

            // The name is HTML-encoded before it is wrapped in underline tags, so markup in a name
            // is shown as text rather than rendered.
            item.Text = "<u>" + Server.HtmlEncode(member.Name.Value) + "</u>";
            // The value joins root code and resource key with a comma, for example "R,17", which
            // GetNodeCodeAndKey and DeleteResourceTreeItems split again.
            item.Value = node.Node.Value + "," + member.Key;
            // Check boxes are used by the delete handlers, which act on CheckedNodes.
            item.ShowCheckBox = true;
            item.ToolTip = Server.HtmlEncode(member.Name.Value);
            item.SelectAction = TreeNodeSelectAction.Select;

            node.Node.ChildNodes.Add(item);
        }
    }

    public void LocationsResourcesTreeView_SelectedNodeChanged(object sender, EventArgs e)
    {
        //Make sure the session var is there
        if (Session[LocResSessionVarID] == null)
        {
            // The session holds the RootNode list that FindLocResourcePreference searches; without
            // it the lookup below could not run.
            throw new SessionExpiredException();
        }

        string NodeCode, NodeKey;
        GetNodeCodeAndKey(LocationsResourcesTreeView, out NodeCode, out NodeKey);

        RootNode Node = null;
        Resource Item = null;

        FindLocResourcePreference(NodeCode, NodeKey, out Node, out Item);

        // The last character of ItemName is dropped before the localized item word is appended; a
        // nine-character name keeps its first eight.
        string ItemDescription = Node.ItemName.Substring(0, Node.ItemName.Length - 1) + " " + m_StrResMgr.GetString(-1, "GEN_TXT_ITEM");

        ItemLabel.Text = CreateFormHeaderText(NodeKey, Node, ItemDescription);

        LocResLabel.Text = ItemDescription + ":";

        LocationText.Text = "";

        // An empty key means the create link was clicked, so the text box stays blank and the add
        // subtitle is shown.
        if (NodeKey != string.Empty)
        {
            // Item is read only in edit mode; it is null if the key was not found in the session
            // list.
            LocationText.Text = Item.Name.Value;
            SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_LCATION_RES_MODIFY_ITEM");
        }
        else
        {
            SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_LOCATION_RES_ADD_ITEM");
        }

        MainFormPanel.Visible = false;
        LocResPanel.Visible = true;

        // Clearing the selection lets the same node be clicked again later, since TreeView raises
        // SelectedNodeChanged only when the selection changes.
        LocationsResourcesTreeView.SelectedNode.Selected = false;
    }

    private void FindLocResourcePreference(string NodeCode, string NodeKey, out RootNode oResultNode, out Resource oResultResource)
    {
        oResultNode = null;
        oResultResource = null;

        // The session list holds one RootNode per tree branch, as stored by
        // SubmitLocationButton_Click.
        ArrayList LocResArrayList = (ArrayList)Session[LocResSessionVarID];

        foreach (RootNode n in LocResArrayList)
        {
            if (NodeCode == n.Node.Value)
            {
                oResultNode = n;

                // In add mode only the branch is returned and oResultResource stays null.
                if (NodeKey == string.Empty)
                {
                //We need to create a new item
                    break;
                }

                // If no member key matches, oResultResource stays null while oResultNode is still
                // set.
                foreach (Resource m in (ResourceList)n.MemberList)
                {
                    if (m.Key == NodeKey)
                    {
                        oResultResource = m;
                        break;
                    }
                }

                // The search ends at the first branch whose code matches, whether or not a member
                // was found.
                break;
            }
        }
    }

    private void GetNodeCodeAndKey(TreeView oTreeControl, out string NodeCode, out string NodeKey)
    {
        TreeNode selectedNode = oTreeControl.SelectedNode;

        NodeCode = string.Empty;
        NodeKey = string.Empty;

        if (selectedNode != null)
        {
            // A value of "L" gives code "L" and an empty key; "L,42" gives code "L" and key "42".
            string[] keySplit = selectedNode.Value.Split(',');
            NodeCode = keySplit[0];
            if (keySplit.Length > 1)
            {
                NodeKey = keySplit[1];
            }
        }
        // Both values are kept in ViewState so the save handler on the next postback knows which
        // item the form is editing, even though the tree selection was cleared.
        ViewState["CurrentCode"] = NodeCode;
        ViewState["CurrentKey"] = NodeKey;
    }

    protected void SubmitLocationButton_Click(object sender, EventArgs e)
    {
        //Get the currently viewed item from the viewstate
        string NodeCode = ViewState["CurrentCode"] as string;
        string NodeKey = ViewState["CurrentKey"] as string;

        RootNode Node;
        Resource Item;

        ResourceAccess Access = CreateResourceAccess();

        string Value = LocationText.Text.Trim();

        //Ensure some text was entered
        if (Value == string.Empty)
        {
            // Blank input, including whitespace only, since the text was trimmed, is rejected with
            // a localized message before anything is written.
            throw new Exception(m_StrResMgr.GetString(-1, "MSG_PREF_EMPTY_VAL"));
        }

        //Handle inserting the resource if it's a new one, or just update it's name
        if (NodeKey == "")
        {
            //Insert a resource group and expand the tree
            if (NodeCode == "L")
            {
                // Expanding by position assumes the locations branch is the first root of the
                // tree.
                Access.InsertLocation(Value);
                LocationsResourcesTreeView.Nodes[0].Expand();
            }
            else if (NodeCode == "R")
            {
                Access.InsertResource(Value);
                // The resources branch is assumed to be the second root; a code other than "L" or
                // "R" inserts nothing.
                LocationsResourcesTreeView.Nodes[1].Expand();
            }
        }
        else
        {
            // Update mode finds the resource object in the session list, renames it in place and
            // saves it through the access object.
            FindLocResourcePreference(NodeCode, NodeKey, out Node, out Item);

            Item.Name.Value = Value;

            Access.Update(Item);
        }

        // A new access object reads the lists again after the write, so the tree shows what was
        // stored.
        ResourceAccess tmpAccess = CreateResourceAccess();

        ResourceList locList = tmpAccess.GetLocationList();
        ResourceList recourseList = tmpAccess.GetRecourseList();

        ArrayList rootList = new ArrayList();

        rootList.Add(new RootNode(m_StrResMgr.GetString(-1, "GEN_TXT_LOCATION"), "L", locList));
        rootList.Add(new RootNode(m_StrResMgr.GetString(-1, "GEN_TXT_RES"), "R", recourseList));

        // Each existing tree root is paired with the new RootNode of the same code; the RootNode
        // is pointed at the existing tree node so PopulateTreeBranch refills it and keeps its
        // expanded state.
        foreach (TreeNode rootNode in LocationsResourcesTreeView.Nodes)
        {
            foreach (RootNode node in rootList)
            {
                if (rootNode.Value == node.Node.Value)
                {
                    rootNode.ChildNodes.Clear();
                    node.Node = rootNode;
                    PopulateTreeBranch(node);
                    break;
                }
            }
        }

        // The new branch list replaces the session copy, so later lookups see the renamed or
        // inserted item.
        Session[LocResSessionVarID] = rootList;

        MainFormPanel.Visible = true;
        LocResPanel.Visible = false;

        //hide 'no item selected' message
        ClearLocResNoItemSelectedMessage(ButtonLocation.Both);
    }

    protected void CancelLocationButton_Click(object sender, EventArgs e)
    {
        MainFormPanel.Visible = true;
        LocResPanel.Visible = false;
        //hide 'no item selected' message
        ClearLocResNoItemSelectedMessage(ButtonLocation.Both);
    }

    private void DeleteResourceTreeItems(ArrayList oTopRoots, TreeView oTreeViewControl, PopulateTreeBranchMethod populator)
    {
        ArrayList rootAr = new ArrayList();

        ResourceAccess Access = CreateResourceAccess();
        // Each stored entry has the "code,key" form written by PopulateTreeBranch.
        foreach (string NodeCodeAndKey in CheckedNodes)
        {
            string[] vals = NodeCodeAndKey.Split(',');
            string Code = vals[0];
            string Key = string.Empty;

            if (vals.Length > 1)
            {
                Key = vals[1];
            }

            Resource Item;
            // Any code other than "L" is looked up as a resource.
            if (Code == "L")
            {
                Item = Access.GetLocation(Key);
            }
            else
            {
                Item = Access.GetResource(Key);
            }

            Access.Delete(Item);
            rootAr.Add(Code);
        }

        // After all deletes the lists are reread and each tree branch is rebuilt the same way as
        // after a save.
        ResourceList locList = Access.GetLocationList();
        ResourceList recourseList = Access.GetRecourseList();

        ArrayList rootList = new ArrayList();

        rootList.Add(new RootNode(m_StrResMgr.GetString(-1, "GEN_TXT_LOCATION"), "L", locList));
        rootList.Add(new RootNode(m_StrResMgr.GetString(-1, "GEN_TXT_RES"), "R", recourseList));

        foreach (TreeNode rootNode in LocationsResourcesTreeView.Nodes)
        {
            foreach (RootNode node in rootList)
            {
                if (rootNode.Value == node.Node.Value)
                {
                    rootNode.ChildNodes.Clear();
                    node.Node = rootNode;
                    PopulateTreeBranch(node);
                    break;
                }
            }
        }
    }
    #endregion

    protected void DeleteLocResButton_OnClick(object sender, EventArgs e)
    {
        // This button's own message is shown first and the bottom one is hidden; both are hidden
        // again below if anything is checked.
        DeleteLocResNoItemSelected.Visible = true;

        ClearLocResNoItemSelectedMessage(ButtonLocation.Bottom);

        if (LocationsResourcesTreeView.CheckedNodes.Count > 0)
        {
            // The checked values are saved now because the tree is disabled during confirmation
            // and the Yes handler reads the stored entries.
            StoreCheckedNodes(LocationsResourcesTreeView);

            ClearLocResNoItemSelectedMessage(ButtonLocation.Both);

            DeleteLocResMultiView.SetActiveView(DeleteLocResWizardStep2);
            // The tree and the bottom delete button are disabled so the checked set cannot change
            // before the user confirms.
            LocationsResourcesTreeView.Enabled = false;
            DeleteLocResButton2.Enabled = false;
        }
    }

    protected void DeleteLocResButton2_OnClick(object sender, EventArgs e)
    {
        // Bottom counterpart of DeleteLocResButton_OnClick, which shows the second message and
        // switches the second multiview.
        DeleteLocResNoItemSelected2.Visible = true;

        ClearLocResNoItemSelectedMessage(ButtonLocation.Top);

        if (LocationsResourcesTreeView.CheckedNodes.Count > 0)
        {
            StoreCheckedNodes(LocationsResourcesTreeView);

            ClearLocResNoItemSelectedMessage(ButtonLocation.Both);

            DeleteLocResMultiView2.SetActiveView(DeleteLocResWizard2Step2);
            LocationsResourcesTreeView.Enabled = false;
            // The top delete button is disabled while the bottom confirmation is showing.
            DeleteLocResButton.Enabled = false;
        }
    }

    protected void DeleteLocResNoButton_OnClick(object sender, EventArgs e)
    {
        // Both multiviews are reset because either one may have been showing its confirmation
        // step.
        DeleteLocResMultiView.SetActiveView(DeleteLocResWizardStep1);
        DeleteLocResMultiView2.SetActiveView(DeleteLocResWizard2Step1);
        LocationsResourcesTreeView.Enabled = true;
        DeleteLocResButton.Enabled = true;
        DeleteLocResButton2.Enabled = true;
    }

    protected void DeleteLocResYesButton_OnClick(object sender, EventArgs e)
    {
        // Deletes the stored checked items and rebuilds the tree before the confirm UI is reset
        // below.
        DeleteResourceTreeItems((ArrayList)Session[LocResSessionVarID],
            LocationsResourcesTreeView, PopulateTreeBranch);

        DeleteLocResMultiView.SetActiveView(DeleteLocResWizardStep1);
        DeleteLocResMultiView2.SetActiveView(DeleteLocResWizard2Step1);
        LocationsResourcesTreeView.Enabled = true;
        DeleteLocResButton.Enabled = true;
        DeleteLocResButton2.Enabled = true;
    }



    /// <summary>
    /// Loads the key field managment screen with all available key fields.
    /// </summary>
    private void LoadKeyFields()
    {
        //I choose the key field management multiview.
        PreferencesMultiView.SetActiveView(KeyFieldsView);
        SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_KEY_FLD");


        OptionAccess oAccess = CreateOptionAccess();
        OptionList oOptionItems = new OptionList();
        // The sorted list sets the row order of the grid.
        oOptionItems = SortOptionList(oAccess.ReadAllKeyFieldListLists());

        //Can't get the extra field values from the token so I'll put them in a session var while we build up the grid.
        Session[KeyFieldsSessionVarID] = oOptionItems;

        //Initialize the datatable:
        DataTable oKeyFieldTable = new DataTable();
        // Column names must match the grid's bound fields; "id" is also used as the data key
        // below.
        DataColumn[] columns = new DataColumn[] {
			new DataColumn("sel", System.Type.GetType("System.Boolean")),
			new DataColumn("id", System.Type.GetType("System.String")),
			new DataColumn("Name", System.Type.GetType("System.String")),
			new DataColumn("Requested By", System.Type.GetType("System.String")),
			new DataColumn("Owner", System.Type.GetType("System.String"))
		};
        oKeyFieldTable.Columns.AddRange(columns);

        UdfAccess oUdfAccess = CreateUdfAccess();
        UserAccess oUserAccess = CreateUserAccess();

        //Now build the row and insert it in the table, one key field per row.
        foreach (Option thisKeyFieldItem in oOptionItems)
        {
            DataRow oNewKeyFieldRow = oKeyFieldTable.NewRow();
            // One definition read per key field, for the owner and requester shown in each row.
            KeyFieldDefinitionList definitionList = oUdfAccess.ReadKeyFieldDefinitionList(thisKeyFieldItem.FieldValue, 9999);

            oNewKeyFieldRow["sel"] = false;
            oNewKeyFieldRow["id"] = thisKeyFieldItem.FieldValue;
            oNewKeyFieldRow["Name"] = Server.HtmlEncode(thisKeyFieldItem.DisplayValue);
            oNewKeyFieldRow["Requested By"] = Server.HtmlEncode(oUserAccess.GetUsersFriendlyNameByKey(definitionList.RequestedBy.Value));
            // An empty owner value is shown as Public; otherwise the user name is tried first,
            // then a group of that key. If both give nothing, the Owner cell is empty.
            string strOwner = "Public";
            if (definitionList.Owner.Value != string.Empty)
            {
                strOwner = oUserAccess.GetUsersFriendlyNameByKey(definitionList.Owner.Value);
                if (strOwner == string.Empty)
                {
                    try
                    {
                        strOwner = CreateGroupAccess().GetGroup(definitionList.Owner.Value).Name.Value;
                    }
                    catch {}//assume either it was deleted or belongs to another company
                }
            }
            oNewKeyFieldRow["Owner"] = Server.HtmlEncode(strOwner);
            oKeyFieldTable.Rows.Add(oNewKeyFieldRow);
        }

        //We're finally ready to bind up the grid.
        KeyFieldsGridView.AutoGenerateColumns = false;
        KeyFieldsGridView.DataSource = oKeyFieldTable;
        KeyFieldsGridView.DataKeyNames = new string[] { "id" };
        KeyFieldsGridView.DataBind();

        //Enable the delete button if there is at least one key field definition to delete.
        KFActionsMultiView2.Visible = (oKeyFieldTable.Rows.Count > 0);
        // Both delete buttons need a selected row and at least one row; right after a fresh bind
        // with no selection they stay disabled.
        KeyFieldsDeleteButton.Enabled = (KeyFieldsGridView.SelectedIndex > -1) && (oKeyFieldTable.Rows.Count > 0);
        KeyFieldsDeleteButton2.Enabled = (KeyFieldsGridView.SelectedIndex > -1) && (oKeyFieldTable.Rows.Count > 0);
    }

    public void KFDetailsButton_Click(object sender, EventArgs e)
    {
        // The new state is the opposite of what DetailsRow1 shows now, so each click toggles all
        // three rows.
        Session[KFDetailsVisibleStateSessionId] = !DetailsRow1.Visible;
        SetKFDetailsVisibility();
    }

    private void SetKFDetailsVisibility()
    {
        if (Session[KFDetailsVisibleStateSessionId] == null)
        {
            // Details are visible by default until the user toggles them.
            Session[KFDetailsVisibleStateSessionId] = true;
        }

        bool isVisible = Convert.ToBoolean(Session[KFDetailsVisibleStateSessionId]);

        DetailsRow1.Visible = isVisible;
        DetailsRow2.Visible = isVisible;
        DetailsRow3.Visible = isVisible;

        if (isVisible)
        {
            // The arrow suffix shows which way the next click will move: << when the rows are
            // open, >> when they are closed.
            KFDetailsButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DETAILS") + " <<";
        }
        else
        {
            KFDetailsButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DETAILS") + " >>";
        }
    }


    /// <summary>
    /// Event handler to sort the key fields grid and rebing it to the datasource.
    /// </summary>
    /// <param name="sender">A GridView control, the object that raised the event.</param>
    /// <param name="e">A GridViewSortEventArgs that contains the event data.</param>
    protected void KeyFieldsGridView_Sorting(object sender, GridViewSortEventArgs e)
    {
        // The sort runs only when the current DataSource is a DataTable; otherwise the grid is
        // left as it is.
        DataTable dataTable = KeyFieldsGridView.DataSource as DataTable;

        if (dataTable != null)
        {
            DataView dataView = new DataView(dataTable);
            // For example, sorting the Name column in ascending order gives the DataView
            // expression "Name ASC".
            dataView.Sort = e.SortExpression + " " + ConvertSortDirectionToSql(e.SortDirection);
            KeyFieldsGridView.DataSource = dataView;
            KeyFieldsGridView.DataBind();
        }
    }

    /// <summary>
    /// Gets the sort direction in the required format for the DataView.Sort expression.
    /// I.e. From:(Ascending|Descending) To:(ASC|DESC). 
    /// </summary>
    /// <param name="sortDirection">A SortDirection, can be one of the GridViewSortDirection enum values.</param>
    /// <returns>A string containing the abbreviated version of the sort direction.</returns>
    private string ConvertSortDirectionToSql(SortDirection sortDirection)
    {
        string newSortDirection = String.Empty;

        switch (sortDirection)
        {
            // Only the two SortDirection values are mapped; the result is appended after the
            // column name in DataView.Sort.
            case SortDirection.Ascending: newSortDirection = "ASC"; break;
            case SortDirection.Descending: newSortDirection = "DESC"; break;
        }

        return newSortDirection;
    }

    /// <summary>
    /// This is required to support row selection. 
    /// </summary>
    /// <param name="sender">A Grid View control, the object that raised the event.</param>
    /// <param name="e">A GridViewRowEventArgs that contains the event data.</param>
    protected void KeyFieldsGridView_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        // Only data rows get the handler, so header and footer clicks do nothing.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Clicking row 3 posts back "Select$3", which the GridView handles as a select command
            // for that row.
            e.Row.Attributes["onclick"] = ClientScript.GetPostBackEventReference(
            KeyFieldsGridView, "Select$" + e.Row.RowIndex.ToString());
            e.Row.Style["cursor"] = "pointer";
        }
    }

    protected void KeyFieldsAddButton_Click(object sender, EventArgs e)
    {
        if (Session[KeyFieldsSessionVarID] == null)
        {
            // The session option list is a required part of the key-field screen, so a missing
            // entry is treated as an expired session.
            throw new SessionExpiredException();
        }

        MainKeyFieldsPanel.Visible = false;
        KeyFieldsPanel.Visible = true;
        SetFocus(ListNameText);
        ScrManager.SetFocus(ListNameText);

        KeyFieldsPanel.DefaultButton = "KeyFieldsSaveButton";
        SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_KEY_FLD_ADD");

        ListNameText.Text = string.Empty;
        DescriptionText.Text = string.Empty;
        TooManyKeyFieldsAlert.Text = "";

        BindOwnerAndRequestor(OwnerDropDownList, RequestedByDownList);

        OwnerDropDownList.SelectedIndex = 0;//"Public"
        // A blank entry at the top means no requester is chosen by default.
        RequestedByDownList.Items.Insert(0, new ListItem("", ""));//blank
        RequestedByDownList.SelectedIndex = 0;//blank

        CreatorInfo.Text = CurrentUser.DisplayName;
        LastModifiedLabel.Visible = false;
        LastModifiedInfo.Visible = false;

        // The new, unsaved definition list is kept in session as the one being edited, and its key
        // seeds the field tree.
        KeyFieldDefinitionList newDefinitionList = new KeyFieldDefinitionList();
        Session["__CurrentKFDefList"] = newDefinitionList;

        PrepareKeyFieldsUdfTree(newDefinitionList.Key);

        KeyFieldsAssignedFieldsListBox.Items.Clear();

        //reset the assigned fields header
        KeyFieldsAssignedFieldsLabel.Text = string.Empty;

        KeyFieldsFormHeaderTextLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ADD_KEY_FLD");
    }

    protected void KeyFieldsGridView_OnRowEditing(Object sender, GridViewEditEventArgs e)
    {
        if (Session[KeyFieldsSessionVarID] == null)
        {
            throw new SessionExpiredException();
        }

        // An index of -1 leaves the panels as they are.
        if (e.NewEditIndex != -1)
        {
            //Prepare other UI refs.
            MainKeyFieldsPanel.Visible = false;
            KeyFieldsPanel.Visible = true;
        }

        DisplayKeyFieldsDupeErrorMessage(false);

        SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_KEY_FLD_MODIFY");
        KeyFieldsFormHeaderTextLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_MODIFY_KEY_FLD");
        SetKFDetailsVisibility();
        TooManyKeyFieldsAlert.Text = "";

        SetFocus(ListNameText);
        ScrManager.SetFocus(ListNameText);
        KeyFieldsPanel.DefaultButton = "KeyFieldsSaveButton";

        OptionList oKeyFieldsList = (OptionList)Session[KeyFieldsSessionVarID];

        // The edit index is used as a position in the session list, so it relies on grid rows
        // being in the order LoadKeyFields added them.
        Option oSelectedKeyFieldItem = oKeyFieldsList[e.NewEditIndex];
        UdfAccess oUdfAccess = CreateUdfAccess();

        ListNameText.Text = oSelectedKeyFieldItem.DisplayValue;

        // The full definition is read again and stored as the current one, replacing anything kept
        // from an earlier add or edit.
        KeyFieldDefinitionList selKeyFieldDefList = oUdfAccess.ReadKeyFieldDefinitionList(oSelectedKeyFieldItem.FieldValue, 9999);
        Session["__CurrentKFDefList"] = selKeyFieldDefList;

        BindOwnerAndRequestor(OwnerDropDownList, RequestedByDownList);

        //make sure that the appropriate "Owner" item is selected
        //if the item is to be kept, but has been deleted, it should be displayed
        if (!SelectDropDownItem(selKeyFieldDefList.Owner.Value, OwnerDropDownList))
        {
            // When the stored owner is no longer in the list, the selection is cleared and the raw
            // value is added as a selected item so it is kept on save.
            OwnerDropDownList.SelectedIndex = -1;
            ListItem itmInactive = new ListItem(selKeyFieldDefList.Owner.Value);//displays deleted item
            itmInactive.Selected = true;
            OwnerDropDownList.Items.Add(itmInactive);
        }

        //make sure that the appropriate "Requested By" item is selected
        //if the item is to be kept, but has been deleted, it should be displayed
        if (!SelectDropDownItem(selKeyFieldDefList.RequestedBy.Value, RequestedByDownList))
        {
            // Same fallback for the requester: an unknown value is added and selected, not lost.
            RequestedByDownList.SelectedIndex = -1;
            ListItem itmInactive = new ListItem(selKeyFieldDefList.RequestedBy.Value);//displays deleted item
            itmInactive.Selected = true;
            RequestedByDownList.Items.Add(itmInactive);
        }

        string description = oUdfAccess.GetKeyFieldDefinitionListDescription(oSelectedKeyFieldItem.FieldValue);

        DescriptionText.Text = description;

        CreatorInfo.Text = CreateUserAccess().GetUsersFriendlyNameByKey(selKeyFieldDefList.Creator.Value);

        LastModifiedLabel.Visible = true;
        LastModifiedInfo.Visible = true;
        // Shows the friendly date followed by the short time form of TimeValue.
        LastModifiedInfo.Text = string.Format("{0} {1}",
                                              selKeyFieldDefList.LastModifiedDate.ToFriendlyString(),
                                              DateTime.Parse(selKeyFieldDefList.LastModifiedDate.TimeValue.ToString()).ToShortTimeString());

        // The tree is keyed by the existing field value here, while the add path passes the new
        // list's key.
        PrepareKeyFieldsUdfTree(oSelectedKeyFieldItem.FieldValue);
    }

    /// <summary>Copies refs to dynamic fields into another udf definition list.</summary>
    /// <remarks>
    /// It makes possible binding stored key fields to a new source UDF list and compose key fields with new list.
    /// </remarks>
    private void ReplaceDynamicKeyFields(UdfDefinitionList selList, UdfDefinitionList masterList)
    {
        // Entries are replaced in place, so the list keeps its length and order.
        for (int index = 0; index < selList.Count; index++)
        {
            switch (selList[index].TypeId)
            {
                // Each entry with TypeId -801, -802 or -803 is swapped for the first master entry
                // with TypeId -2; if the master list has none, the entry stays unchanged, and
                // several matches all receive that same master entry.
                case -801:
                case -802:
                case -803:
                    foreach (UdfDefinition item in masterList)
                    {
                        if (item.TypeId == -2)
                        {
                            selList[index] = item;
                            break;
                        }
                    }
                    break;
            }
        }
    }
    }
