/*
 * Drives the system-field part of the preferences page and a locations-and-resources tree.
 * Selecting a tree node finds its root and item in the session list stored under
 * SystemFieldsSessionVarID, fills an edit form and saves the node's code and key in ViewState. The
 * submit handler reads those back to insert or update the item, save category links for the
 * product/service field, and repopulate the matching tree branch. Deleting is a two-step flow: a
 * delete button stores the checked nodes and shows a confirm view, and the Yes handler deletes
 * each item and refreshes the affected branches. Node values are comma-separated, with the node
 * code always first.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Administrator;
using MaxWebUtility;
using System.Resources;
using System.Text;

public partial class Content_Preferences : MaxAdminContentPage, System.Web.SessionState.IRequiresSessionState
{
	/// <summary>
	/// Opens the add/edit form for the clicked node. The form's state lives in controls and
	/// ViewState, so the submit and cancel handlers depend on what this method sets up.
	/// </summary>
	public void SystemFieldsTreeView_SelectedNodeChanged(object sender, System.EventArgs e)
	{
		// FindSystemFieldPreference reads the root list from this session entry, so a missing list
		// is reported as an expired session instead of failing later.
		if (null == Session[SystemFieldsSessionVarID])
			throw new SessionExpiredException();
		
		string NodeKey = SystemFieldsTreeView.SelectedNode.Value;
		// For a value "X,I,K" the code is "X", the user-field flag is true and the key is "K". For
		// a bare "X" the key stays empty, which means the form adds a new item.
		string[] SplitValue = NodeKey.Split(new char[] {','});
		string CurrentCode = SplitValue[0];
		string CurrentKey = string.Empty;
		DisplaySystemFieldDupeErrorMessage(false);

		bool isUserField = false;
		if(SplitValue.Length > 1)
		{
			// First item after the node code indicates whether or not it is a user-defined item
			isUserField = (SplitValue[1] == "I");

			// Second item after node code is the item's key
			if(SplitValue.Length > 2)
				CurrentKey = SplitValue[2];
		}
		else
			CurrentKey = string.Empty;

		// The submit handler reads these on postback to find the same item; an empty key there
		// selects the insert branch.
		ViewState["CurrentCode"] = CurrentCode;
		ViewState["CurrentKey"] = CurrentKey;
		// The lists are bound before the existing item's values are selected below, so
		// SelectDropDownItem can search the full lists.
		BindCreatorAndRequestor(SystemFieldCreator, SystemFieldRequestedBy);
		BindFullAndReadAccess(SystemFieldFullAccess, SystemFieldReadAccess);
		SystemFieldCreator.Enabled = false;
        SystemFieldHidden.Visible = false;

		//find the node, and find the table item
		RootNode ResultRootNode;
		UdfSetupTableItem ResultTableItem;
		// The code is expected to match a root in the session list, because the header text on the
		// next line reads ResultRootNode.Node.
		FindSystemFieldPreference(CurrentCode, CurrentKey, out ResultRootNode, out ResultTableItem);

		//display form description and values
		SystemFieldFormLabel.Text = CreateFormHeaderText(CurrentKey, ResultRootNode) + " " + m_StrResMgr.GetString(-1, "GEN_TXT_FOR") + " " + ResultRootNode.Node.Text;
		// An empty key is the add case and any other key is the modify case, matching the branch
		// choice in the submit handler.
		if(CurrentKey == String.Empty)
			SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_SYS_ADD_ITEM");
		else
			SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_SYS_MODIFY_ITEM");
		SystemFieldValue.Text = string.Empty;

		// Pressing Enter inside the panel triggers the submit button.
		SystemFieldPanel.DefaultButton = "SystemFieldSubmitButton";

		// These defaults are for a new item. The block below overrides them when an existing item
		// was found.
		SystemFieldSubmitButton.Enabled = true;
		SystemFieldValue.Enabled = true;
		SystemFieldRequestedBy.Enabled = true;
		SystemFieldHidden.Enabled = true;
		SystemFieldHidden.Checked = false;
		SystemFieldHidden.Visible = isUserField;
		SystemFieldValue.MaxLength = 19;

		//if it exists, modify the form fields as we need
		if(null != ResultTableItem)
		{
			// A system-defined item is shown read-only: submit, value, requester and hidden
			// checkbox are all disabled, while the hidden box still shows the stored state.
			SystemFieldSubmitButton.Enabled = !ResultTableItem.IsSystemField.Value;
			SystemFieldValue.Enabled = !ResultTableItem.IsSystemField.Value;
			SystemFieldRequestedBy.Enabled = !ResultTableItem.IsSystemField.Value;
			SystemFieldHidden.Enabled = !ResultTableItem.IsSystemField.Value;
			SystemFieldHidden.Checked = ResultTableItem.IsInactive.Value;
			SystemFieldValue.Text = ResultTableItem.Name.Value;
			// fill in user drop down if not in list
			if (!SelectDropDownItem(ResultTableItem.Creator.Value, SystemFieldCreator))
				SystemFieldCreator.Items.Add(new ListItem(ResultTableItem.Creator.Value));
			if (!SelectDropDownItem(ResultTableItem.RequestedBy.Value, SystemFieldRequestedBy))
				SystemFieldRequestedBy.Items.Add(new ListItem(ResultTableItem.RequestedBy.Value));

			//special fill in the owner dropdown with the existing value
			if (!SelectDropDownItem(ResultTableItem.Owner.Value, SystemFieldFullAccess))
			{
				ListItem OwnerItem = new ListItem(ResultTableItem.Owner.Value);

				//try and retrieve the user name
			    UserAccess access = CreateUserAccess();
                User OwnerUser = access.GetUser(ResultTableItem.Owner.Value);
				if(null != OwnerUser)
				{
					OwnerItem.Text = OwnerUser.DisplayName;
					OwnerItem.Value = OwnerUser.Key;
				} // if
				SystemFieldFullAccess.Items.Add(OwnerItem);
				SystemFieldFullAccess.SelectedValue = ResultTableItem.Owner.Value;
			}
			// fill in user drop down if not in list
			if (!SelectDropDownItem(ResultTableItem.ReadAccess.Value, SystemFieldReadAccess))
				SystemFieldReadAccess.Items.Add(new ListItem(ResultTableItem.ReadAccess.Value));
		}

		// adjust context sensitive configurations - if this is the Product/Service System Field
	    UdfSetup FieldSetup = CreateUdfAccess().ReadCSCaseProductUdfSetup();
	    bool isProductServiceField = FieldSetup.Key == CurrentCode;

			SystemFieldProductsServicesPanel.Visible = isProductServiceField;

		if (isProductServiceField)
		{
            UdfAccess ua = CreateUdfAccess();
            UdfSetupTable CategoryUdfSetup = (UdfSetupTable)ua.ReadCSCaseCategoryUdfSetup();
			UdfSetupTableItemList SortedCategories = SortUdfSetupTableItemListByDisplayName(CategoryUdfSetup.Items);

            // For a new item ResultTableItem is null, so PrepareDependencies uses id 0.
            ArrayList depCats = this.PrepareDependencies(ua, FieldSetup, ResultTableItem, CategoryUdfSetup.Key);
            FillProductCategories(depCats, SortedCategories);
			// The product/service form has no read-access choice, and the full-access label shows
			// the Owner field name instead.
			SystemFieldReadAccess.Visible = false;
			SystemFieldReadAccessLabel.Visible = false;
			SystemFieldFullAccessLabel.Text = new UdfSetup().Owner.FieldName + ":";
		}

		//swap out the panels
		MainSystemFieldsPanel.Visible = false;
		SystemFieldPanel.Visible = true;
		
		// Clearing the selection lets a later click on the same node raise SelectedNodeChanged
		// again, because a TreeView raises it only when the selection changes.
		SystemFieldsTreeView.SelectedNode.Selected = false;
	}

    /// <summary>
    /// Returns the keys of the category options linked to a product item. The dependency table maps
    /// an int product id to an OptionList; a product with no entry yields an empty list.
    /// </summary>
    private ArrayList PrepareDependencies(UdfAccess udfAccess, UdfSetup productSetup, UdfSetupTableItem productItem, string categoriesKey)
    {
        Hashtable deps = udfAccess.GetDependencies(productSetup.Key, categoriesKey);
        ArrayList result = new ArrayList();
        // The dependencies are keyed by the product's code id and list the category items.
        int productId = (null == productItem) ? 0 : CreateOptionAccess().UdfSetupTableItemKeyToInt(productItem.Key);
        if (deps.ContainsKey(productId))
            foreach (Option category in (OptionList)deps[productId])
                result.Add(category.Key);
        
        return result;
    }

	/// <summary>
	/// Builds one table row per category, each holding a raw HTML checkbox that calls the client
	/// function updateCheckedList. The ones in depCats are pre-checked and also copied into the
	/// selection list and the hidden key list.
	/// </summary>
	private void FillProductCategories(ArrayList depCats, UdfSetupTableItemList SortedCategories)
	{
		StringBuilder keyInformation = new StringBuilder();
		ProductCategoryList.Items.Clear();

		foreach (UdfSetupTableItem curItem in SortedCategories)
		{
			// The name is HTML-encoded because it is written into raw markup, both as text and as
			// an attribute.
			string curName = Server.HtmlEncode(curItem.Name.Value);
			string curKey = curItem.Key;
			bool isChecked = false;
            // Keys are compared exactly, so a category is checked only when its key appears
            // verbatim in depCats.
            foreach (string dependentKey in depCats)
                if (dependentKey == curItem.Key)
                {
                    isChecked = true;
                    break;
                }

			TableRow row = new TableRow();
			TableCell cell = new TableCell();
            cell.Text = string.Format(@"<INPUT height=""20px"" onclick=""updateCheckedList(this)""type=CheckBox Text=""{0}"" value=""{1}"" {2}>{0}",
				curName, curKey, (isChecked ? "CHECKED" : "")); 
			row.Cells.Add(cell);
			ProductCategoryTable.Rows.Add(row);

			if (isChecked)
			{
				ProductCategoryList.Items.Add(new ListItem(curName, curKey));
				// Each checked key is followed by a comma: keys "a" and "b" give "a,b,". Readers
				// split with RemoveEmptyEntries, so the trailing comma yields no empty key.
				keyInformation.AppendFormat("{0},", curKey);
			}
		}

		// These attributes give the client script the client IDs of the list and the hidden field
		// it must keep in step with the checkboxes.
		ProductCategoryTable.Attributes.Add("selectionListId", ProductCategoryList.ClientID);
		ProductCategoryTable.Attributes.Add("keyListId", ProductCategoryKeyList.ClientID);
		ProductCategoryKeyList.Value = keyInformation.ToString();
	}

	/// <summary>
	/// The owner list is bound with no preselected value, while read access defaults to the current
	/// user.
	/// </summary>
	private void BindFullAndReadAccess(DropDownList oOwnerDropdown, DropDownList oReadAccessDropdown)
	{
		BindDropDown(oOwnerDropdown, GrabCachedList("cl_OwnerList", new UdfSetupTableItem().Owner), "");
		BindDropDown(oReadAccessDropdown, GrabCachedList("cl_ReadAccessList", new UdfSetupTableItem().ReadAccess), CurrentUser.Key);
	}

	/// <summary>
	/// Both lists default to the current user. The lists come from GrabCachedList under the given
	/// cache names.
	/// </summary>
	private void BindCreatorAndRequestor(DropDownList oCreatorDropdown, DropDownList oRequestorDropdown)
	{
		BindDropDown(oCreatorDropdown, GrabCachedList("cl_CreatorList", new UdfSetupTableItem().Creator), CurrentUser.Key);
		BindDropDown(oRequestorDropdown, GrabCachedList("cl_RequestorList", new UdfSetupTableItem().RequestedBy), CurrentUser.Key);
	}

	/// <summary>
	/// Uses the same cache names, cl_OwnerList and cl_RequestorList, as the other binders, but with
	/// field definitions from Article and KeyFieldDefinitionList.
	/// </summary>
	private void BindOwnerAndRequestor(DropDownList oOwnerDropdown, DropDownList oRequestorDropdown)
	{
		Article QTResult = new Article();
		BindDropDown(oOwnerDropdown, GrabCachedList("cl_OwnerList", QTResult.Owner), CurrentUser.Key);

		KeyFieldDefinitionList kfdl = new KeyFieldDefinitionList();
		BindDropDown(oRequestorDropdown, GrabCachedList("cl_RequestorList", kfdl.RequestedBy), CurrentUser.Key);
	}

	/// <summary>
	/// Scans the session roots in order and takes the first one whose node code matches. It
	/// searches that root's members only when a key is given, so both outputs stay null when
	/// nothing matches and the item stays null for the add case.
	/// </summary>
	private void FindSystemFieldPreference(string NodeCode, string NodeKey,
		out RootNode oResultRootNode, out UdfSetupTableItem oResultTableItem)
	{
		ArrayList Roots = (ArrayList)Session[SystemFieldsSessionVarID];
		oResultRootNode = null;
		oResultTableItem = null;
		foreach (RootNode curNode in Roots)
		{
			string[] SplitNode = curNode.Node.Value.Split(new char[] {','});
			if(SplitNode[0] == NodeCode)
			{
				oResultRootNode = curNode;
				if (NodeKey != string.Empty)
				{
					foreach (UdfSetupTableItem CurItem in curNode.MemberList)
					{
						if (CurItem.Key == NodeKey)
						{
							oResultTableItem = CurItem;
							break;
						}
					}
				}
				break;
			}
		}
	}


	/// <summary>
	/// Top hides the first "no item selected" label, Bottom the second, and Both hides the two.
	/// </summary>
	private void ClearSysNoItemSelectedMessage(ButtonLocation location)
	{
		if (location == ButtonLocation.Both || location == ButtonLocation.Top)
			DeleteSysFieldNoItemSelected.Visible = false;
		if (location == ButtonLocation.Both || location == ButtonLocation.Bottom)
			DeleteSysFieldNoItemSelected2.Visible = false;
	}

	/// <summary>
	/// Shows this button's "no item selected" label up front and clears the other one. When nodes
	/// are checked, the label is cleared again, the checked nodes are stored for the Yes handler,
	/// and the tree and the second button are locked until Yes or No.
	/// </summary>
	protected void DeleteSysFieldButton_OnClick(object sender, System.EventArgs e)
	{
		DeleteSysFieldNoItemSelected.Visible = true;
		ClearSysNoItemSelectedMessage(ButtonLocation.Bottom);

		if (SystemFieldsTreeView.CheckedNodes.Count > 0)
		{
			StoreCheckedNodes(SystemFieldsTreeView);
			DeleteSysFieldButton2.Enabled = false;
			DeleteSysFieldMultiView.SetActiveView(DeleteSysFieldConfirmView);
			SystemFieldsTreeView.Enabled = false;
			ClearSysNoItemSelectedMessage(ButtonLocation.Both);
		}
	}

	/// <summary>
	/// Mirror of the top button, using the second label and the second multiview.
	/// </summary>
	protected void DeleteSysFieldButton2_OnClick(object sender, System.EventArgs e)
	{
		DeleteSysFieldNoItemSelected2.Visible = true;
		ClearSysNoItemSelectedMessage(ButtonLocation.Top);

		if (SystemFieldsTreeView.CheckedNodes.Count > 0)
		{
			StoreCheckedNodes(SystemFieldsTreeView);
			DeleteSysFieldButton.Enabled = false;
			DeleteSysFieldMultiView2.SetActiveView(DeleteSysFieldConfirmView2);
			SystemFieldsTreeView.Enabled = false;
			ClearSysNoItemSelectedMessage(ButtonLocation.Both);
		}
	}

	/// <summary>
	/// DeleteTreeItems reads the node values saved by StoreCheckedNodes. Afterwards both multiviews
	/// return to their normal views and the controls locked by the delete buttons are re-enabled.
	/// </summary>
	protected void DeleteSysFieldYesButton_OnClick(object sender, System.EventArgs e)
	{
		//get rid of some things here
		ArrayList Roots = (ArrayList)Session[SystemFieldsSessionVarID];
		DeleteTreeItems(Roots, SystemFieldsTreeView, new PopulateTreeBranchMethod(PopulateUDFTreeBranch));		
		DeleteSysFieldMultiView.SetActiveView(DeleteSysFieldView);
		DeleteSysFieldMultiView2.SetActiveView(DeleteSysFieldView2);
		DeleteSysFieldButton.Enabled = true;
		DeleteSysFieldButton2.Enabled = true;
		SystemFieldsTreeView.Enabled = true;
		ClearSysNoItemSelectedMessage(ButtonLocation.Both);
	}

	protected void DeleteSysFieldNoButton_OnClick(object sender, System.EventArgs e)
	{
		DeleteSysFieldMultiView.SetActiveView(DeleteSysFieldView);
		DeleteSysFieldMultiView2.SetActiveView(DeleteSysFieldView2);
		SystemFieldsTreeView.Enabled = true;
		DeleteSysFieldButton.Enabled = true;
		DeleteSysFieldButton2.Enabled = true;
		ClearSysNoItemSelectedMessage(ButtonLocation.Both);
	}

	protected void SystemFieldSubmitButton_Click(object sender, System.EventArgs e)
	{
		// A null key means no node was selected in this page's view state, so there is nothing to
		// save.
		string CurrentKey = ViewState["CurrentKey"] as string;
		if (CurrentKey == null)
			return;
		string CurrentCode = ViewState["CurrentCode"] as string;

		RootNode ResultRootNode;
		UdfSetupTableItem ResultTableItem;
		FindSystemFieldPreference(CurrentCode, CurrentKey, out ResultRootNode, out ResultTableItem);

		// An empty or whitespace-only name is rejected with an exception, not a validator message.
		if(SystemFieldValue.Text.Trim() == string.Empty)
			throw new Exception(m_StrResMgr.GetString(-1, "MSG_PREF_EMPTY_VAL"));

		//If this is a system field and Duplicate item exists, Show duplicate error message.
		UdfSetup FieldSetup = CreateUdfAccess().ReadCSCaseProductUdfSetup();
		bool isProductServiceField = FieldSetup.Key == CurrentCode;

		// Only the product/service field is checked for duplicates. On a match the dupe message
		// takes over the form and nothing is saved.
		if(isProductServiceField && CheckSystemFieldDuplicate(CurrentCode, CurrentKey, SystemFieldValue.Text))
		{
			DisplaySystemFieldDupeErrorMessage(true);
			return;
		}

		//add
		if(string.Empty == CurrentKey)
		{
			ResultTableItem = new UdfSetupTableItem();
		    ResultTableItem.Name.Value			= SystemFieldValue.Text;
			ResultTableItem.RequestedBy.Value	= SystemFieldRequestedBy.SelectedValue;
			ResultTableItem.Owner.Value			= SystemFieldFullAccess.SelectedValue;
			ResultTableItem.ReadAccess.Value	= SystemFieldReadAccess.SelectedValue;
			ResultTableItem.IsInactive.Value	= SystemFieldHidden.Checked;
			// The insert takes the item by ref so it comes back carrying its new Key. CurrentKey
			// is updated from it so the dependency save below links categories to the new item.
			CreateUdfAccess().UdfSetupTableItemInsert(CurrentCode, ref ResultTableItem);
			// The root's cached members are cleared here and replaced by fresh items when the
			// branch is refreshed below.
			ResultRootNode.MemberList.Clear();
			CurrentKey = ResultTableItem.Key;
		}
		else
		{
			//modify
            ResultTableItem.Name.Value = SystemFieldValue.Text;
		    ResultTableItem.RequestedBy.Value = SystemFieldRequestedBy.SelectedValue;
			ResultTableItem.Owner.Value = SystemFieldFullAccess.SelectedValue;
			ResultTableItem.ReadAccess.Value = SystemFieldReadAccess.SelectedValue;
			ResultTableItem.IsInactive.Value = SystemFieldHidden.Checked;
            // This edits the item object held in the session list, so that list reflects the new
            // values as well.
            CreateUdfAccess().UdfSetupTableItemUpdate(CurrentCode, ref ResultTableItem);
		}


        if (isProductServiceField)
        {   // Save Relationship rules between Product Ids and selected categories
            // The hidden key list holds what the client-side checkboxes left there, e.g. "a,b,"
            // gives keys "a" and "b".
            string[] keys = ProductCategoryKeyList.Value.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            ArrayList depCats  = new ArrayList();
            depCats.AddRange(keys);
            CreateUdfAccess().SaveDependencies(CurrentKey, depCats);
        } // if

		UdfSetupList Lookup = ReadUdfSetupList(CurrentCode);

        // collect default .doc category data to determine its Key
        UdfSetup docCategorySetup = null;
        // When none of the four readers knows this code, the company library document category
        // setup is used instead.
        if (Lookup.Count == 0)
            docCategorySetup = CreateUdfAccess().ReadCompanyLibraryDocumentCategoryUdfSetup();

        // Only top-level nodes' direct children are searched, and the loop stops at the first
        // branch that was refreshed.
        if (Lookup.Count > 0 || docCategorySetup != null)
        {
            UdfSetupTable FreshUdfSetup = Lookup.Count > 0 ? (UdfSetupTable)Lookup[0] : (UdfSetupTable)docCategorySetup;

            // loop thru related nodes
            for (int nodeIndex = 0; nodeIndex < SystemFieldsTreeView.Nodes.Count; nodeIndex++)
                if (this.RefreshUpdatedNode(ResultRootNode, FreshUdfSetup, SystemFieldsTreeView.Nodes[nodeIndex].ChildNodes))
                    break;
        }

		MainSystemFieldsPanel.Visible = true;
		SystemFieldPanel.Visible = false;
		SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_SYS_FLD");

		ClearSysNoItemSelectedMessage(ButtonLocation.Both);
	}

	/// <summary>
	/// Searches one level of nodes for the node whose value equals the root's. On a match it points
	/// the root at that live tree node, clears and repopulates it from the fresh items, and expands
	/// it and its parent.
	/// </summary>
	private bool RefreshUpdatedNode(RootNode oResultRootNode, UdfSetupTable FreshUdfSetup, TreeNodeCollection NodeList) 
	{
		foreach (TreeNode CurNode in NodeList)
		{
			// do we found the node to refresh?
			if (CurNode.Value == oResultRootNode.Node.Value)
			{
				CurNode.ChildNodes.Clear();
				oResultRootNode.Node = CurNode;
				oResultRootNode.MemberList = FreshUdfSetup.Items;
				PopulateUDFTreeBranch(oResultRootNode);
				oResultRootNode.Node.Expanded = true;
				if (oResultRootNode.Node.Parent != null)
					oResultRootNode.Node.Parent.Expand();
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Case-insensitive name match within the root for NodeCode. An item does not clash with
	/// itself: with "Widget" stored under key K1, "widget" submitted for K1 gives false and for K2
	/// gives true. For a new item NodeKey is empty, so only members with an empty key are skipped.
	/// </summary>
	private bool CheckSystemFieldDuplicate(string NodeCode, string NodeKey, string itemNameToCheck)
	{
		itemNameToCheck = itemNameToCheck.ToUpper();
		ArrayList Roots = (ArrayList)this.Session[SystemFieldsSessionVarID];
		foreach (RootNode curNode in Roots)
		{
			string[] SplitNode = curNode.Node.Value.Split(new char[] {','});
			if(SplitNode[0] == NodeCode)
			{
				foreach (UdfSetupTableItem CurItem in curNode.MemberList)
				{
					if ((CurItem.Name.Value.ToUpper().CompareTo(itemNameToCheck) == 0) && (CurItem.Key != NodeKey))
						return true;
				}
				break;
			}
		}
		return false;
	}


	/// <summary>
	/// When the dupe message is showing, this button acts as OK and keeps the form open. Otherwise
	/// it returns to the main panel. Either way the dupe state is then cleared, which re-enables
	/// the edit fields.
	/// </summary>
	protected void SystemFieldCancelButton_Click(object sender, System.EventArgs e)
	{
		if (!SystemFieldDupeErrorMessage.Visible)
		{
			MainSystemFieldsPanel.Visible = true;
			SystemFieldPanel.Visible = false;
			SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_SYS_FLD");
		}
		else
		{	// restore list
			// Rebuilds the category checkboxes from the hidden key list, so the user's client-side
			// choices show again after the postback.
			UdfSetupTable tmpcategories = (UdfSetupTable)CreateUdfAccess().ReadCSCaseCategoryUdfSetup();
			UdfSetupTableItemList SortedCategories = SortUdfSetupTableItemListByDisplayName(tmpcategories.Items);
		
			// Create a hard copy of selected catogories list
			string[] keys = ProductCategoryKeyList.Value.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			ArrayList depCats  = new ArrayList();
			depCats.AddRange(keys);

			// Restore table
			FillProductCategories(depCats, SortedCategories);
    	};

	    //Then clear the dupe error message.
	    DisplaySystemFieldDupeErrorMessage(false);
		ClearSysNoItemSelectedMessage(ButtonLocation.Both);
	}


	/// <summary>
	/// Appends every item of oList to oResultList and returns oResultList. No duplicates are
	/// removed.
	/// </summary>
	static private UdfDefinitionList CopyUdfList(UdfDefinitionList oResultList, UdfDefinitionList oList)
	{
		foreach (UdfDefinition CurItem in oList)
		{
			oResultList.Add(CurItem);
		}
		return oResultList;
	}

	/// <summary>
	/// Same as CopyUdfList but for options.
	/// </summary>
	static private OptionList CopyOptionList(OptionList oResultList, OptionList oList)
	{
		foreach (Option CurItem in oList)
		{
			oResultList.Add(CurItem);
		}
		return oResultList;
	}

	/// <summary>
	/// Deletes each stored checked item according to the object type in its key, then refreshes
	/// every root whose code was touched. The codes are collected first, so branches are refreshed
	/// after all deletions.
	/// </summary>
	private void DeleteTreeItems(ArrayList oTopRoots, TreeView oTreeViewControl, PopulateTreeBranchMethod populator)
	{
		//find the code for each selected item
		ArrayList CodesToRefresh = new ArrayList();

		ArrayList HighestSelectedArray = CheckedNodes;
		foreach (string CurCode in HighestSelectedArray)
		{
			// The key is the third part when present, otherwise the second: "X,I,K" and "X,K" both
			// give "K".
			string[] SplitNode = CurCode.Split(new char[] {','});
			string Code = SplitNode[0];
			string DeleteKey = string.Empty;
			if(SplitNode.Length > 2)
				DeleteKey = SplitNode[2];
			else if(SplitNode.Length > 1)
				DeleteKey = SplitNode[1];

			MxKey TheKey = new MxKey(DeleteKey);
            if (TheKey.IsForObject("UdfSetupTableItem"))
            {
                CreateCSCaseAccess().RemoveStatusAvbailability(DeleteKey);
    			CreateUdfAccess().UdfSetupTableItemDelete(DeleteKey);
            }
            else if (TheKey.IsForObject("OpportunityStage"))
            {
                OpportunityStageList Stages = CreateOpportunityAccess().ReadOpportunityStageList();
                foreach (OpportunityStage CurStage in Stages)
                {
                    if (CurStage.Key == DeleteKey)
                    {
                        CreateOpportunityAccess().DeleteOpportunityStage(CurStage);
                        break;
                    }
                }
            }
            else if (TheKey.IsForObject("OpportunityCompletionReason"))
            {
                // Completion reasons are read by a numeric code, so Int32.Parse throws
                // FormatException for a code that is not a number.
                OpportunityCompletionReasonList CompReasons = CreateOpportunityAccess().ReadOpportunityCompletionReasonList(Int32.Parse(Code));
                foreach (OpportunityCompletionReason reason in CompReasons)
                {
                    if (reason.Key == DeleteKey)
                    {
                        CreateOpportunityAccess().DeleteOpportunityCompletionReason(reason);
                        break;
                    }
                }
            }
            else if (TheKey.IsForObject("OMSCampaignReason"))
            {
                CampaignAccess campaignDBAccess = this.CreateCampaignAccess();
                CampaignReasonList theList = campaignDBAccess.ReadCampaignReasonList((CampaignReasonType)System.Convert.ToInt32(Code));

                foreach (CampaignReason reason in theList)
                {
                    // Campaign reason keys are compared ignoring case; the other branches compare
                    // keys exactly.
                    if (string.Compare(reason.Key, DeleteKey, true) == 0)
                    {
                        campaignDBAccess.Delete(reason); 
                        break; 
                    } // if

                } // foreach
            } // if
            // The code is queued even when no branch matched the key, and once per checked item,
            // so a root can be refreshed more than once.
            CodesToRefresh.Add(Code);
        }

		//refresh relevant segments
		foreach (string CurCode in CodesToRefresh)
		{
			foreach (RootNode CurNode in oTopRoots)
			{
				string[] SplitNode = CurNode.Node.Value.Split(new char[] {','});
				if(SplitNode[0] == CurCode)
				{
					// The existing comments name the code groups; any other code takes the generic
					// UDF refresh path.
					if (CurCode == "10" || CurCode == "11" || CurCode == "12" || CurCode == "16") //if a completion reason type 
						RefreshOppStatusBranches(CurCode);
					else if (CurCode == "17" || CurCode == "18" || CurCode == "19") //if a campaign reason type
						RefreshCampStatusBranches(CurCode);
					else if (CurCode == "Stages") //if an opportunity stage
						RefreshOppStages();
					else
						RefreshTreeNode(oTreeViewControl, populator, CurCode, CurNode);
				}
			}
		}
	}

	/// <summary>
	/// Switches the form into or out of the duplicate-name state. The message label's Visible flag
	/// is what the cancel handler checks to decide whether its button acts as OK or Cancel.
	/// </summary>
	private void DisplaySystemFieldDupeErrorMessage(bool DoDisplay)
	{				
		if(DoDisplay)
		{
			// The typed name is HTML-encoded because a Label writes its Text as markup.
			SystemFieldDupeErrorMessage.Text = string.Format("An item with the name \"{0}\" already exists.", Server.HtmlEncode(SystemFieldValue.Text).ToString());			
			SystemFieldCancelButton.ImageUrl = "~/images/buttons/btnOK.gif";
			SystemFieldCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_OK");									
		}
		else
		{		
			SystemFieldCancelButton.ImageUrl = "~/images/buttons/btnCancel.gif";
			SystemFieldCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");	
		}			
		// While the message shows, the value, requester and owner fields are locked and submit is
		// hidden. Clearing the message re-enables them.
		SystemFieldValue.Enabled =! DoDisplay;
		SystemFieldRequestedBy.Enabled = !DoDisplay;
		SystemFieldFullAccess.Enabled = !DoDisplay;
		SystemFieldSubmitButton.Visible=!DoDisplay;		
		SystemFieldDupeErrorMessage.Visible = DoDisplay;
	}

	/// <summary>
	/// Refreshes only when a setup list is found for the code; unlike the submit path there is no
	/// document-category fallback.
	/// </summary>
	private void RefreshTreeNode(TreeView oTreeViewControl, PopulateTreeBranchMethod populator, string NodeCode, RootNode oNode)
	{
		UdfSetupList Lookup = ReadUdfSetupList(NodeCode);
		if(Lookup.Count > 0)
		{
			UdfSetupTable FreshUdfSetup = (UdfSetupTable)Lookup[0];
			RefreshTreeNodeLoop(oTreeViewControl.Nodes, populator, NodeCode, oNode, FreshUdfSetup);
		}
	}

	/// <summary>
	/// Depth-first search over the whole tree for the root's node value. The first match is
	/// cleared, rebound and repopulated with the given populator, and true stops the search; unlike
	/// RefreshUpdatedNode it does not expand the node.
	/// </summary>
	private bool RefreshTreeNodeLoop(TreeNodeCollection NodeList, 
			PopulateTreeBranchMethod populator, string NodeCode, RootNode oNode, UdfSetupTable FreshUdfSetup) 
	{
		foreach (TreeNode CurNode in NodeList)
		{
			if(CurNode.Value == oNode.Node.Value)
			{
				CurNode.ChildNodes.Clear();
				oNode.Node = CurNode;
				oNode.MemberList = FreshUdfSetup.Items;
				populator(oNode);
				return true;
			}
			if (CurNode.ChildNodes.Count > 0 &&
				RefreshTreeNodeLoop(CurNode.ChildNodes, populator, NodeCode, oNode, FreshUdfSetup))
				return true;
		}
		return false;
	}

	private UdfSetupList ReadUdfSetupList(string NodeCode)
	{
		UdfAccess ua = CreateUdfAccess();

		// The readers are tried in this order, and the first one to return items wins.
		ReadSomeUdfSetupList[] Methods = new ReadSomeUdfSetupList[4]
		{
			new ReadSomeUdfSetupList(ua.ReadAbEntryUdfSetupList),
			new ReadSomeUdfSetupList(ua.ReadCSCaseUdfSetupList),
			new ReadSomeUdfSetupList(ua.ReadOpportunityUdfSetupList),
			new ReadSomeUdfSetupList(ua.ReadCampaignUdfSetupList),
		};

		UdfSetupList Lookup = null;
		int Index = 0;
		do
		{
			// The do-while makes at least one call. If every reader returns nothing, the last,
			// empty result is returned, so callers test Count.
			Lookup = Methods[Index](string.Format("KEY(\"{0}\")", NodeCode), true);
		} while (++Index < Methods.Length && Lookup.Count == 0);

		return Lookup;
	}

	/// <summary>
	/// Switches the page to the locations/resources view and builds a collapsed tree with two
	/// roots, "L" for locations and "R" for resources.
	/// </summary>
	private void LoadLocationsAndResources() {
		PreferencesMultiView.SetActiveView(LocationsResourcesView);
		SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_LOCATION_RES");

		LocationsResourcesTreeView.RootNodeStyle.CssClass = "rootnode";
		LocationsResourcesTreeView.NodeStyle.CssClass = "itemnode";

		ResourceAccess ra = CreateResourceAccess();
		ResourceList locations = ra.GetLocationList();
		ResourceList resources = ra.GetRecourseList();

		// setup the roots to process their nodes in the next loop
		ArrayList Roots = new ArrayList();
		Roots.Add(new RootNode(m_StrResMgr.GetString(-1, "GEN_TXT_LOCATION"), "L", locations));
		Roots.Add(new RootNode(m_StrResMgr.GetString(-1, "GEN_TXT_RES"), "R", resources));

		// now read item nodes and save them in each root's 'Node'
		foreach (RootNode CurNode in Roots)
		{
			PopulateTreeBranch(CurNode);
			CurNode.Node.Expanded = false;
			LocationsResourcesTreeView.Nodes.Add(CurNode.Node);
		}
		// The roots are stored in the session so later postbacks can find the nodes without
		// reading them again.
		Session[LocResSessionVarID] = Roots;
	} // LoadLocationsAndResources
}
