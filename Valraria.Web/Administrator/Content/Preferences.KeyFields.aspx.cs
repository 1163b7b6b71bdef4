/*
 * Drives the key-field-list part of the preferences page, plus user-group options and the fiscal
 * year start month. PrepareKeyFieldsUdfTree builds nine entry-type root nodes whose checkbox
 * leaves are UDFs, and it records each entry type's assigned fields through EntryTypeUdfLists,
 * which the handlers rebuild from Session on every postback. After the tree is built, each root
 * node's Value holds a URL-encoded list key, and the handlers decode it before looking up
 * assignments. Because of this, the tree must be prepared before the selection, checkbox and move
 * handlers run, and the save handler also needs "__CurrentKFDefList" in Session.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Data.Query;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Valraria.Administrator.Preferences.KeyFields;

public partial class Content_Preferences : MaxAdminContentPage
{

  /// <summary>
  /// The tree is rebuilt for the key field list selectedKFListKey. Root values start as the
  /// entry-type numbers 0 to 8, which GetKeyFieldListByEntryType and FillNodeWithEntryTypeUdfs read
  /// as EntryTypeEnum values, and are replaced by list keys later in the loop.
  /// </summary>
  private void PrepareKeyFieldsUdfTree(String selectedKFListKey)
  {

    //Add UDF Folders to Nodes.
    TreeNode[] nodes = new TreeNode[]
    {
      //lead company
      new TreeNode(
        m_StrResMgr.GetString(-1, "GEN_TXT_COMPANY") + " - " + m_StrResMgr.GetString(-1, "GEN_PREF_LEAD"),
        "0"),
      //non lead company
      new TreeNode(
        m_StrResMgr.GetString(-1, "GEN_TXT_COMPANY") + " - " + m_StrResMgr.GetString(-1, "GEN_PREF_NONLEAD"),
        "1"),
      //lead individual
      new TreeNode(
        m_StrResMgr.GetString(-1, "GEN_TXT_IND") + " - " + m_StrResMgr.GetString(-1, "GEN_PREF_LEAD"), 
        "2"),
      //non lead individual
      new TreeNode(
        m_StrResMgr.GetString(-1, "GEN_TXT_IND") + " - " + m_StrResMgr.GetString(-1, "GEN_PREF_NONLEAD"),
        "3"),
      // lead contact
      new TreeNode(
        m_StrResMgr.GetString(-1, "GEN_TXT_CONTACT") + " - " + m_StrResMgr.GetString(-1, "GEN_PREF_LEAD"),
        "4"),
      //non lead contact
      new TreeNode(
        m_StrResMgr.GetString(-1, "GEN_TXT_CONTACT") + " - " + m_StrResMgr.GetString(-1, "GEN_PREF_NONLEAD"),
        "5"),
      //opp
      new TreeNode(
        m_StrResMgr.GetString(-1, "GEN_TXT_OPP"),
        "6"),
      //camp
      new TreeNode(
        m_StrResMgr.GetString(-1, "GEN_TXT_CAMP"),
        "7"),
      //case
      new TreeNode(
        m_StrResMgr.GetString(-1, "GEN_TXT_CS_CASE"),
        "8")
    };

    //Data Access
    OptionAccess oa = base.CreateOptionAccess();
    UdfAccess ua = base.CreateUdfAccess();
    DetailFieldAccess dfa = base.CreateDetailFieldAccess();

    int nodeToSelect = -1;
    int index = 0;

    KeyFieldsAvailableFieldsTreeView.Nodes.Clear();
    // defList is used only for roots where no predefined list matches, to build a dynamic key.
    KeyFieldDefinitionList defList = ua.ReadKeyFieldDefinitionList(selectedKFListKey, 9999);

    //Fill Key Field List information
    EntryTypeUdfLists udfLists = new EntryTypeUdfLists(Session, ua, dfa);
    // Assignments are cleared once, before the loop, so each root's SetAssignedFields call below
    // starts from an empty state.
    udfLists.ClearAssignedFields(Session);

    foreach (TreeNode node in nodes)
    {
      // These are the lists related to the selected key field list; each root compares its own
      // entry type's predefined lists against them.
      OptionList keysOnFile = oa.ReadRelatedKeyFieldListList(selectedKFListKey);
      OptionList keys = GetKeyFieldListByEntryType(Convert.ToInt32(node.Value));
      UdfDefinitionList assignedFields = new UdfDefinitionList();
      String encodedKey = node.Value;
      bool noneFound = false;

      // Load pre-defined key fields
      foreach (Option key in keys)
      {
        foreach (Option fileKey in keysOnFile)
        {
          // Inner break leaves only this inner loop, so if two of the entry type's lists are both
          // on file, the later one in keys overwrites assignedFields and encodedKey. For example,
          // keys A then B, both on file, ends with B.
          if (key.FieldValue.CompareTo(fileKey.FieldValue) == 0)
          {
            assignedFields = ua.ReadKeyFieldList(key.FieldValue);
            ReplaceDynamicKeyFields(assignedFields, 
              udfLists.GetUdfListByEntryType((EntryTypeEnum)Convert.ToInt32(node.Value)).UdfList);
            encodedKey = key.FieldValue;
            udfLists.SetAssignedFields((EntryTypeEnum)Convert.ToInt32(node.Value), assignedFields, encodedKey);
            // Despite its name, noneFound is true when a match was found; the block below runs
            // only when no predefined list matched.
            noneFound = true;
            break;
          } 
        }
      }

      if (!noneFound)
      {
        //Load Dynamic Key Field List information.
        EntryTypeEnum entrytype = (EntryTypeEnum)Convert.ToInt32(node.Value);
        // The lead flag is true only for roots 0, 2 and 4, the lead company, individual and
        // contact nodes, and it goes into the dynamic list with the entry type's parent key. Such
        // roots get an empty assigned list.
        KeyFieldDefinitionList allDynamicAssignedKeyFields = new KeyFieldDefinitionList(defList, EntryTypeUdfList.GetParentKeyByEntryType(entrytype), ((node.Value == "0") || (node.Value == "2") || (node.Value == "4")));
        encodedKey = allDynamicAssignedKeyFields.Key;
        udfLists.SetAssignedFields(entrytype, new UdfDefinitionList(), encodedKey);
      }

      // Load UDFs, TIDs, and AIDs
      FillNodeWithEntryTypeUdfs(node, udfLists, assignedFields);
      // Replaced only after FillNodeWithEntryTypeUdfs, which still reads the numeric entry type
      // from node.Value. From here on the value is the encoded list key.
      node.Value = Server.UrlEncode(encodedKey);
      node.SelectAction = TreeNodeSelectAction.Select;
      KeyFieldsAvailableFieldsTreeView.Nodes.Add(node);

      // The first root with at least one checked descendant is selected. If no root has any,
      // nothing is selected and the assigned-fields list box is not refreshed here.
      if (nodeToSelect == -1 && (CalculateCheckedSubNodes(node) > 0))
      {
        nodeToSelect = index;
      }
      index++;
    }

    if (nodeToSelect != -1)
    {
      this.KeyFieldsAvailableFieldsTreeView.Nodes[nodeToSelect].Selected = true;
      DisplayAssignedFields(KeyFieldsAvailableFieldsTreeView.Nodes[nodeToSelect], udfLists);
    }
  }

  /// <summary>
  /// entryType is the entry-type number taken from the node value, from 0 to 8. For nodes 0 to 5, the lead
  /// status on a blank record (1 for lead, 0 for non-lead) decides which lists are returned. Any
  /// other value throws.
  /// </summary>
  private OptionList GetKeyFieldListByEntryType(int entryType)
  {
    // Blank records whose only set value is the lead status, for the lead-dependent cases.
    Company comp = new Company();
    Individual ind = new Individual();
    Contact cont = new Contact();

    switch (entryType)
    {
      case 0: //Lead Company
        comp.LeadStatus.Value = 1;
        return base.CreateAbEntryAccess().ReadKeyFieldListList(comp);
      case 1: //Non-Lead Company
        comp.LeadStatus.Value = 0;
        return base.CreateAbEntryAccess().ReadKeyFieldListList(comp);
      case 2: //Lead Individual
        ind.LeadStatus.Value = 1;
        return base.CreateAbEntryAccess().ReadKeyFieldListList(ind);
      case 3: //Non-Lead Individual
        ind.LeadStatus.Value = 0;
        return base.CreateAbEntryAccess().ReadKeyFieldListList(ind);
      case 4: //Lead Contact
        cont.LeadStatus.Value = 1;
        return base.CreateAbEntryAccess().ReadKeyFieldListList(cont);
      case 5: //Non-Lead Contact
        cont.LeadStatus.Value = 0;
        return base.CreateAbEntryAccess().ReadKeyFieldListList(cont);
      case 6: return CreateOpportunityAccess().ReadKeyFieldListList(new Opportunity());
      case 7: return CreateCampaignAccess().ReadKeyFieldListList(new AutomatedCampaign());
      case 8: return CreateCSCaseAccess().ReadKeyFieldListList(new CSCase());
      // Only values 0 to 8 are handled; the node values set in PrepareKeyFieldsUdfTree stay within
      // that range.
      default: throw new Exception("GetKeyFieldListByEntryType: Unknown entry type " + entryType);
    }
  }

  /// <summary>
  /// Fills the assigned-fields list box for a root node, with FieldName as text and Key as value,
  /// in the stored order. A null node clears the label and leaves the box empty.
  /// </summary>
  private void DisplayAssignedFields(TreeNode SelectedNode, EntryTypeUdfLists allLists)
  {
    // Checked before anything else, so an expired session raises SessionExpiredException rather
    // than failing in a later lookup.
    if (Session[KeyFieldsSessionVarID] == null)
      throw new SessionExpiredException();

    KeyFieldsAssignedFieldsListBox.Items.Clear();

    if (SelectedNode == null)
    {
      KeyFieldsAssignedFieldsLabel.Text = "";
      return;
    }

    KeyFieldsAssignedFieldsLabel.Text = SelectedNode.Text;
    
    UdfDefinitionList assignedFields = allLists.GetAssignedFields(Server.UrlDecode(SelectedNode.Value));
    foreach (UdfDefinition udef in assignedFields)
    {
      KeyFieldsAssignedFieldsListBox.Items.Add(new ListItem(udef.FieldName, udef.Key));
    }
    
    // The up and down buttons are enabled whenever the box has any item; MoveKFUpDown still
    // returns early if nothing is selected.
    MoveKFUp.Enabled = (KeyFieldsAssignedFieldsListBox.Items.Count > 0);
    MoveKFDown.Enabled = (KeyFieldsAssignedFieldsListBox.Items.Count > 0);
  } 

  public void KeyFieldsAvailableFieldsTreeView_SelectedNodeChanged(Object sender, EventArgs e)
  {
    TooManyKeyFieldsAlert.Text = "";

    // Assignments live in Session, so a fresh EntryTypeUdfLists built here sees the state left by
    // earlier postbacks.
    EntryTypeUdfLists lists = new EntryTypeUdfLists(Session, base.CreateUdfAccess(), base.CreateDetailFieldAccess());

    DisplayAssignedFields(KeyFieldsAvailableFieldsTreeView.SelectedNode, lists);

  }

  /// <summary>
  /// The upper delete button shows the confirmation view in the upper action area;
  /// KeyFieldsDeleteButton2_Click does the same for the lower one.
  /// </summary>
  public void KeyFieldsDeleteButton_Click(Object sender, EventArgs e)
  {
    if (KeyFieldsGridView.SelectedValue != null)
    {
      EnableKeyFieldsMainMenu(false, true);
    }
  }

  public void KeyFieldsDeleteButton2_Click(Object sender, EventArgs e)
  {
    if (this.KeyFieldsGridView.SelectedValue != null)
    {
      EnableKeyFieldsMainMenu(false, false);
    }
  }
	public void KeyFieldsDeleteConfirmButton_Click(Object sender, EventArgs e)
	{
		// The grid selection must still be set here, since ToString is called on SelectedValue.
		// Selection is reset before the reload so no stale row stays selected.
		base.CreateUdfAccess().DeleteKeyFieldList(this.KeyFieldsGridView.SelectedValue.ToString());
		this.KeyFieldsGridView.SelectedIndex = -1;
		LoadKeyFields();
		EnableKeyFieldsMainMenu(true, true);
	}

	public void KeyFieldsDeleteCancelButton_Click(Object sender, EventArgs e)
	{
		EnableKeyFieldsMainMenu(true, true);
	}

  /// <summary>
  /// With DoEnable true, both action areas return to their default views, and delete stays enabled
  /// only while the grid has rows. With DoEnable false, only the area chosen by UpperPart shows its
  /// confirmation view and the other area's delete button is disabled. For example, (false, false)
  /// shows the lower confirmation and disables both add buttons and the upper delete.
  /// </summary>
  private void EnableKeyFieldsMainMenu(Boolean DoEnable, Boolean UpperPart)
  {
    KeyFieldsAddButton.Enabled = DoEnable;
    KeyFieldsAddButton2.Enabled = DoEnable;

    KeyFieldsDeleteButton.Enabled = DoEnable && (this.KeyFieldsGridView.Rows.Count > 0);
    KeyFieldsDeleteButton2.Enabled = DoEnable && (this.KeyFieldsGridView.Rows.Count > 0);

    if (DoEnable)
    {
      KFActionsMultiView.SetActiveView(this.DefaultKFActionsView);
      KFActionsMultiView2.SetActiveView(this.DefaultKFActionsView2);
    }
    else if (UpperPart)
    {
      KFActionsMultiView.SetActiveView(this.ConfirmDeleteKFActionsView);
      KeyFieldsDeleteButton2.Enabled = DoEnable;
    }
    else
    {
      KFActionsMultiView2.SetActiveView(this.ConfirmDeleteKFActionsView2);
      KeyFieldsDeleteButton.Enabled = DoEnable;
    }
  }

  private void DisplayKeyFieldsDupeErrorMessage(Boolean DoDisplay)
  {
    if (DoDisplay)
    {
      //We are saying there is a dupe name and makiong the OK button visible.
      this.KeyFieldsDupeErrorMessage.Text = 
        string.Format(m_StrResMgr.GetString(-1, "MSG_PREF_KEY_FLD_LIST_NAME_EXISTS"), Server.HtmlEncode(this.ListNameText.Text));
      // While the duplicate message shows, the cancel button is relabelled OK, and
      // KeyFieldsCancelButton_Click then only hides the message.
      KeyFieldsCancelButton.ImageUrl = "~/images/buttons/btnOK.gif";
      KeyFieldsCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_OK");
    }
    else
    {
      KeyFieldsCancelButton.ImageUrl = "~/images/buttons/btnCancel.gif";
      KeyFieldsCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
    }

    // Save is hidden while the message is visible, so the name must change before another save
    // attempt.
    this.KeyFieldsSaveButton.Visible = !DoDisplay;
    this.KeyFieldsDupeErrorMessage.Visible = DoDisplay;
  }

  /// <summary>
  /// Returns true when another list in the Session option list has exactly the typed name, an
  /// ordinal, case-sensitive string comparison. The list's own key is excluded, so re-saving an
  /// unchanged name is not a duplicate.
  /// </summary>
  private Boolean CheckKeyFieldsDupe(String sCurrentKey)
  {
    OptionList oOptions = (OptionList)Session[KeyFieldsSessionVarID];
    foreach (Option oOption in oOptions)
    {
      if (oOption.DisplayValue == this.ListNameText.Text && oOption.FieldValue != sCurrentKey)
        return true;
    }

    return false;

  }

  public void KeyFieldsSaveButton_Click(Object sender, EventArgs e)
  {
    UdfAccess ua = base.CreateUdfAccess();
    DetailFieldAccess dfa = base.CreateDetailFieldAccess();

    // Without a current definition in Session, there is nothing to save, and only the default
    // action views are restored.
    if (this.Session["__CurrentKFDefList"] == null)
    {
      KFActionsMultiView.SetActiveView(this.DefaultKFActionsView);
      KFActionsMultiView2.SetActiveView(this.DefaultKFActionsView2);
      return;
    }

    KeyFieldDefinitionList kfdef = (KeyFieldDefinitionList)this.Session["__CurrentKFDefList"];

    // An empty name returns without saving or any message, leaving the edit panel open.
    if (ListNameText.Text != string.Empty)
    {
      if (CheckKeyFieldsDupe(kfdef.Key))
      {
        DisplayKeyFieldsDupeErrorMessage(true);
        return;
      }
      else
      {
        kfdef.Name.Value = ListNameText.Text;
        if (OwnerDropDownList.SelectedValue != null)
        {
          kfdef.Owner.Value = OwnerDropDownList.SelectedValue;
        }
        if (RequestedByDownList.SelectedValue != null)
        {
          kfdef.RequestedBy.Value = RequestedByDownList.SelectedValue;
        }
        // Update is tried first; MxFindObjectException makes the same definition go through insert
        // instead.
        try
        {
          ua.UpdateKeyFieldDefinitionList(kfdef);
        }
        catch (MxFindObjectException)
        {
          ua.InsertKeyFieldDefinitionList(kfdef);
          //If the item was not found for whatever reason then add it.
        }

        ua.SetKeyFieldDefinitionListDescription(kfdef, this.DescriptionText.Text);

        EntryTypeUdfLists lists = new EntryTypeUdfLists(this.Session, ua, dfa);
        // After the definition row exists, each entry type's assigned fields from Session are
        // written, with the entry type passed as its integer value.
        foreach (EntryTypeUdfList l in lists.Lists)
        {
          ua.ModifyKeyFieldDefinitionList(kfdef, (int)l.Type, l.GetAssignedFields());
        }
      }
    }
    else
    {
      return;
    }
    // On success the grid reloads and the page returns from the edit panel to the main list panel.
    this.KeyFieldsGridView.SelectedIndex = -1;
    LoadKeyFields();
    MainKeyFieldsPanel.Visible = true;
    KeyFieldsPanel.Visible = false;
    SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_KEY_FLD");
  }

  /// <summary>
  /// Every row's checkbox is unchecked, then only the selected row's is rechecked when a selection
  /// index is stored in Session. Without one, the grid selection is reset to -1.
  /// </summary>
  public void KeyFieldsGridView_OnSelectedIndexChanged(Object sender, EventArgs e)
  {
    foreach (GridViewRow row in KeyFieldsGridView.Rows)
    {
      ((CheckBox)row.FindControl("SelectKeyField")).Checked = false;
    }

    Int32 index = -1;
    if (Session[KFSelectedKFIndexSessionId] != null)
    {
      index = Convert.ToInt32(Session[KFSelectedKFIndexSessionId]);
    }

    if (index != -1)
    {
      ((CheckBox)this.KeyFieldsGridView.SelectedRow.FindControl("SelectKeyField")).Checked = true;
     
    }
    else
    {
      this.KeyFieldsGridView.SelectedIndex = index;
    }
  }

  /// <summary>
  /// Stores the DataItemIndex of the first checked row, or -1 when none is checked, and enables
  /// both delete buttons only for a real index.
  /// </summary>
  protected void SelectKeyField_CheckedChanged(object sender, EventArgs e)
  {
    Int32 index = -1;

    foreach (GridViewRow row in KeyFieldsGridView.Rows)
    {
      if (((CheckBox)row.FindControl("SelectKeyField")).Checked)
      {
        index = row.DataItemIndex;
        break;
      }
    }
    Session[KFSelectedKFIndexSessionId] = index;

    this.KeyFieldsDeleteButton.Enabled = (index > -1);
    this.KeyFieldsDeleteButton2.Enabled = (index > -1);
  }

  /// <summary>
  /// Depth-first, pre-order search that returns the first selected node at any depth, or null when
  /// none is selected.
  /// </summary>
  private TreeNode GetSelectedNode(TreeNodeCollection nodes)
  {
    TreeNode rtnNode = null;
    foreach (TreeNode node in nodes)
    {
      if (node.Selected)
      {
        rtnNode = node;
        break;
      }
      else if (node.ChildNodes.Count > 0)
      {
        TreeNode tmpNode = GetSelectedNode(node.ChildNodes);
        if (tmpNode != null)
        {
          rtnNode = tmpNode;
          break;
        }
      }
    }

    return rtnNode;
  }

  public void MoveKFUp_Click(Object sender, EventArgs e)
  {
    MoveKFUpDown(true);
  }

  public void MoveKFDown_Click(Object sender, EventArgs e)
  {
    MoveKFUpDown(false);
  }

  /// <summary>
  /// Direction true moves the selected field up and false moves it down. The reorder itself is done
  /// by MoveUdfDefinitionInKeyFieldsList, and its result is stored back in Session for the same
  /// root key.
  /// </summary>
  private void MoveKFUpDown(Boolean Direction)
  { 
    //What node is selected.
    TreeNode SelectedNode = GetSelectedNode(KeyFieldsAvailableFieldsTreeView.Nodes);
    string selectedKeyField = KeyFieldsAssignedFieldsListBox.SelectedValue;

    if (SelectedNode == null || selectedKeyField == null || KeyFieldsAssignedFieldsListBox.Items.Count == 0)
    {
      return;
    }

    //Load information.
    UdfAccess ua = base.CreateUdfAccess();
    DetailFieldAccess dfa = base.CreateDetailFieldAccess();
    EntryTypeUdfLists lists = new EntryTypeUdfLists(Session, ua, dfa);
    // Like the other handlers, this decodes SelectedNode.Value before the lookup.
    UdfDefinitionList assignedFields = lists.GetAssignedFields(Server.UrlDecode(SelectedNode.Value));

    //Get available UDFs.
    UdfDefinitionList udfList = ua.MoveUdfDefinitionInKeyFieldsList(assignedFields, 
      selectedKeyField, Direction);

    lists.SetAssignedFields(udfList, Server.UrlDecode(SelectedNode.Value));

    // Redisplaying clears the list box, so the moved item is found again by its key and
    // reselected, letting repeated clicks keep moving the same field.
    DisplayAssignedFields(SelectedNode, lists);

    ListItem keySelected = KeyFieldsAssignedFieldsListBox.Items.FindByValue(selectedKeyField);
    if (keySelected != null)
    {
      keySelected.Selected = true;
    }
  }

  /// <summary>
  /// A checkbox change on a leaf updates the assignments of its top-level root, because that root's
  /// value carries the list key.
  /// </summary>
  public void KeyFieldsAvailableFieldsTreeView_CheckboxClick(Object sender, CheckedNodeEventArgs e)
  {
    //Getting Parent
    TreeNode wNode = e.Node;
    TooManyKeyFieldsAlert.Text = "";

    // Climbs until depth 0, passing through any folder nodes between the leaf and its root.
    while (wNode.Parent != null && wNode.Depth > 0)
    {
      wNode = wNode.Parent; //Highest Level Folder
    }

    EntryTypeUdfLists lists = new EntryTypeUdfLists(Session, base.CreateUdfAccess(), base.CreateDetailFieldAccess());
    String encodedKey = Server.UrlDecode(wNode.Value);
    UdfDefinitionList curAssignedFields = lists.GetAssignedFields(encodedKey);

    if (e.Node.Checked)
    {
      // When the list is full, the add is undone on screen by unchecking the leaf, and the
      // exception message is shown in the alert label.
      try
      {
        lists.AddToAssignedFields(encodedKey, e.Node.Value);
      }
      catch (KeyFieldListIsFullException ex)
      {
        e.Node.Checked = false;
        TooManyKeyFieldsAlert.Text = ex.Message;
      }
    }
    else
    {
      lists.RemoveFromAssignedFields(encodedKey, e.Node.Value);

      ListItem item = KeyFieldsAssignedFieldsListBox.Items.FindByValue(e.Node.Value);
    }

    /*
     * Display the information. 
     */
    if (wNode != null)
    {
      // The root's count suffix is recalculated, and the selection moves to this root so the list
      // box shows the list just changed.
      UpdateKFRootNodeText(wNode);

      //Load the next node
      TreeNode tNode = GetSelectedNode(KeyFieldsAvailableFieldsTreeView.Nodes);
      if (tNode != null)
      {
        tNode.Selected = false;
      }
      wNode.Selected = true;

      DisplayAssignedFields(wNode, lists);
      
    }
  }

  /// <summary>
  /// Rebuilds the children of root rNode from the UDFs of its entry type. Encrypted fields, fields
  /// with TypeId of 58000 or more, and annually recurring fields are skipped, and leaves already
  /// present in assignedFields start checked. The folders table is local to one call, so folder
  /// nodes are never shared across roots.
  /// </summary>
  private void FillNodeWithEntryTypeUdfs(
    TreeNode rNode, EntryTypeUdfLists lists, UdfDefinitionList assignedFields)
  {
    rNode.ChildNodes.Clear();

    UdfDefinitionList udfDefs = lists.GetUdfListByEntryType(
            (EntryTypeEnum)Convert.ToInt32(rNode.Value)).UdfList;

    Hashtable folders = new Hashtable();

    if (udfDefs != null)
    {
      foreach (UdfDefinition udfDef in udfDefs)
      {        
        if 
        (
         !udfDef.Encrypted && 
         udfDef.TypeId < 58000 && 
         !udfDef.AnnuallyRecurringNoYear && 
         !udfDef.AnnuallyRecurringWithYear
        )
        {
          // add udf leaf node
          string imageUrl = GetImageUrl(udfDef);

          // The field name is HTML-encoded for the node text; the raw Key stays the value that the
          // checkbox handler and assignment lookups use.
          TreeNode node = new TreeNode(Server.HtmlEncode(udfDef.FieldName), udfDef.Key, imageUrl);

          //Do not allowing them to edit when clicking on the leaf.
          node.SelectAction = TreeNodeSelectAction.None;
          node.Selected = false;

          node.ShowCheckBox = true; //This is to make sure we display the checkbox.
          // Matching is by Key, so a leaf is checked when any assigned definition has the same
          // key.
          foreach(UdfDefinition udfDef2 in assignedFields)
          {
            if(udfDef2.Key == udfDef.Key)
            {
              node.Checked = true;
              break;
            }
          }

          if (udfDef.Folder == String.Empty)
          {
            rNode.ChildNodes.Add(node);
          }
          else
          {
            // check if based on folder namespace
            string[] folderNamespace = new string[] { udfDef.Folder };
            // A Folder such as "A\B" splits into "A" and "B", giving the paths "\A" and "\A\B".
            // The leaf joins the node whose path equals "\" plus the whole Folder, here "\A\B".
            if (udfDef.Folder.IndexOf('\\') > -1)
            {
              folderNamespace = udfDef.Folder.Split('\\');
            }

            // for each namespace, add folders that do not already exist
            string parentFolderList = "";
            string fullPath = "";
            foreach (string path in folderNamespace)
            {
              // Folders are keyed by their full path, so two folders with the same name under
              // different parents get a node each.
              fullPath += "\\" + path;
              if (folders.ContainsKey(fullPath))
              {
                if (fullPath == "\\" + udfDef.Folder)
                  ((TreeNode)folders[fullPath]).ChildNodes.Add(node);
              }
              else
              {
                TreeNode folder = new TreeNode(Server.HtmlEncode(path));

                folder.Expanded = false;
                folder.ImageUrl = "../images/Content/UDFs/ICO_UDF_folder_16.gif";
                folder.SelectAction = TreeNodeSelectAction.Expand;
                folder.Selected = false;


                if (fullPath == "\\" + udfDef.Folder)
                  folder.ChildNodes.Add(node);

                // A first segment with no parent path becomes a direct child of the root.
                if (parentFolderList == "")
                  rNode.ChildNodes.Add(folder);
                else
                {
                  // The parent here is the path of the previous segment, found in the same
                  // table.
                  if (folders.ContainsKey(parentFolderList))
                    ((TreeNode)folders[parentFolderList]).ChildNodes.Add(folder);
                }

                folders.Add(fullPath, folder);
              }

              // The current path becomes the parent of the next segment.
              parentFolderList = fullPath;
            }
          }
        }
      }
    }

    UpdateKFRootNodeText(rNode);
  }


  /// <summary>
  /// Drops any text from the first " (" onward, then appends the formatted checked count only when
  /// it is above zero. For example, "Opportunity (3 ...)" with 2 leaves still checked becomes
  /// "Opportunity (" plus the count text for 2 plus ")", and with none checked it becomes
  /// "Opportunity".
  /// </summary>
  private void UpdateKFRootNodeText(TreeNode aNode)
  {
    //Displaying the Number of Checked Nodes we have
    String nodeName = aNode.Text;
    int indexOfFieldsAssigned = nodeName.IndexOf(" (");
    if (indexOfFieldsAssigned > -1)
    {
      //We have an assigned fields children
      nodeName = aNode.Text.Substring(0, indexOfFieldsAssigned);
    }
    int subcheck = CalculateCheckedSubNodes(aNode);
    if (subcheck > 0)
    {
      nodeName = nodeName + " (" + string.Format(m_StrResMgr.GetString(-1, "GEN_PREF_ASSIGNED_FLD_PARAM"), subcheck) + ")";
    }
    aNode.Text = nodeName;
  }

  /// <summary>
  /// Counts checked nodes in the subtree, including aNode itself. For example, a root with one
  /// checked leaf and a folder holding two checked leaves gives 3.
  /// </summary>
  private int CalculateCheckedSubNodes(TreeNode aNode)
  {
    int i = 0;
    if (aNode.ChildNodes.Count > 0)
    {
      foreach (TreeNode tNode in aNode.ChildNodes)
      {
        //Check if the child nodes are checked.
        i = i + CalculateCheckedSubNodes(tNode);
      }
    }
    return i + (aNode.Checked ? 1 : 0); 
  }

  /// <summary>
  /// Formula style wins over data type. DataType 0 maps to yes/no or table, 1 to date, 2 to
  /// numeric, and any other value to alphanumeric, and mandatory fields gain a "_mandatory" suffix.
  /// A mandatory date field therefore gets ICO_UDF_date_mandatory_16.gif.
  /// </summary>
  static private string GetImageUrl(UdfDefinition udfDef)
  {
    string udfEntityType = "";

    if (udfDef.FormulaStyle)
      udfEntityType = "formula";
    else if (udfDef.DataType == 0)
    {
      if (udfDef.YesNoStyle)
        udfEntityType = "yesno";
      else
        udfEntityType = "table";
    }
    else if (udfDef.DataType == 2)
      udfEntityType = "numeric";
    else if (udfDef.DataType == 1)
      udfEntityType = "date";
    else
      udfEntityType = "alphanumeric";

    if (udfDef.Mandatory)
      udfEntityType += "_mandatory";

    return "../images/Content/UDFs/ICO_UDF_" + udfEntityType + "_16.gif";
  }

  protected void KeyFieldsCancelButton_Click(Object sender, EventArgs e)
  {
    // A visible duplicate message means the button is acting as OK, so the page stays on the edit
    // panel; otherwise it returns to the main list.
    if (!this.KeyFieldsDupeErrorMessage.Visible)
    {      
      MainKeyFieldsPanel.Visible = true;
      KeyFieldsPanel.Visible = false;
      TooManyKeyFieldsAlert.Text = "";
      SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_KEY_FLD");
    }

    // Runs in both cases, restoring the Cancel label and the Save button.
    DisplayKeyFieldsDupeErrorMessage(false);
  }

  #region ILS Interface

  /// <summary>
  /// Loads the User And Security Group Options.
  /// </summary>
  private void LoadUserAndSecurityGroupOptions()
  {
    // Checks the session first, then switches to the user-group options view and fills it.
    CheckSessionExpiry();

    PreferencesMultiView.SetActiveView(this.UserGroupOptionsSettingsView);
    SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_USER_GROUP_OPTIONS");
    PopulateUserGroupOptions();

    AddressBookMaster oAb = (AddressBookMaster)this.Session["maxAb"];
    string dbName = this.Session["loginString"].ToString();
  }

  /*******************************************************************************************************/
  /// <summary>
  /// Populate User Group Options settings in the view for display and edit.
  /// </summary>
  /// <example>
  /// This sample shows how to call the <see cref="PopulateUserGroupOptions"/> method.
  /// <code>
  /// PopulateUserGroupOptions();
  /// </code>
  /// </example>
  private void PopulateUserGroupOptions()
  {
    // Shows the restricted-universe flag in a disabled checkbox and in a second checkbox. It also
    // fills the fiscal month drop-down and records the month shown at load.
    bool showOnlyMemberUsersFlag = false;

    OptionAccess oa = base.CreateOptionAccess();

    showOnlyMemberUsersFlag = oa.IsUserAndGroupUniverseRestricted();
    ShowOnlyMemberUsersCheckBox.Enabled = false;
    ShowOnlyMemberUsersCheckBox.Checked = showOnlyMemberUsersFlag;

    ShowOnlyMemberUsersCheckBox2.Checked = showOnlyMemberUsersFlag;

    //The accounting fiscal year information:

    FiscalYearStartMonth accountingFiscalYearStartMonth = oa.ReadFiscalYearStartMonth();
    FiscalYearStartValueLabel.Text = oa.GetMonthName(accountingFiscalYearStartMonth); 

    // Cleared first, so repeated calls from the modify and confirm handlers do not duplicate the
    // twelve months.
    FiscalYearStartValue.Items.Clear();
    FiscalYearStartValue.Items.Add(new ListItem(oa.GetMonthName(FiscalYearStartMonth.January)));
    FiscalYearStartValue.Items.Add(new ListItem(oa.GetMonthName(FiscalYearStartMonth.February)));
    FiscalYearStartValue.Items.Add(new ListItem(oa.GetMonthName(FiscalYearStartMonth.March)));
    FiscalYearStartValue.Items.Add(new ListItem(oa.GetMonthName(FiscalYearStartMonth.April)));
    FiscalYearStartValue.Items.Add(new ListItem(oa.GetMonthName(FiscalYearStartMonth.May)));
    FiscalYearStartValue.Items.Add(new ListItem(oa.GetMonthName(FiscalYearStartMonth.June)));
    FiscalYearStartValue.Items.Add(new ListItem(oa.GetMonthName(FiscalYearStartMonth.July)));
    FiscalYearStartValue.Items.Add(new ListItem(oa.GetMonthName(FiscalYearStartMonth.August)));
    FiscalYearStartValue.Items.Add(new ListItem(oa.GetMonthName(FiscalYearStartMonth.September)));
    FiscalYearStartValue.Items.Add(new ListItem(oa.GetMonthName(FiscalYearStartMonth.October)));
    FiscalYearStartValue.Items.Add(new ListItem(oa.GetMonthName(FiscalYearStartMonth.November)));
    FiscalYearStartValue.Items.Add(new ListItem(oa.GetMonthName(FiscalYearStartMonth.December)));
    // Items are added January to December, so the enum value is used as the position. This relies
    // on January through December being 0 to 11, and the confirm handler casts SelectedIndex back
    // the same way.
    FiscalYearStartValue.SelectedIndex = (int)accountingFiscalYearStartMonth;

    // Keeps the month index shown at load in a hidden field, beside the drop-down's current
    // choice.
    hidOrigFiscalYear.Value = FiscalYearStartValue.SelectedIndex.ToString();

  }
  #endregion


  protected void ModifyUserGroupOptionsButton_OnClick(Object sender, EventArgs e)
  {
    CheckSessionExpiry();

    // Switches to the modify view and refills it, so the drop-down starts at the saved month.
    UserGroupOptionsView.SetActiveView(this.ModifyUserGroupOptionsView);

    PopulateUserGroupOptions();
  }


  protected void ConfirmUserGroupOptionsButton_OnClick(Object sender, EventArgs e)
  {
    // The regular action placeholder is shown again and the confirm placeholder hidden before the
    // save.
    phSystemOptionRegularActions.Visible = true;
    phSystemOptionConfirmActions.Visible = false;

    CheckSessionExpiry();

    OptionAccess oa = base.CreateOptionAccess();

    // The drop-down position is saved directly as the enum value, so item order must match
    // FiscalYearStartMonth.
    oa.SaveFiscalYearStartMonth((FiscalYearStartMonth)FiscalYearStartValue.SelectedIndex);

    // Refilled after saving so the label and drop-down reflect the stored month before the display
    // view shows.
    PopulateUserGroupOptions();

    UserGroupOptionsView.SetActiveView(this.DisplayUserGroupOptionsView);
  }
}
