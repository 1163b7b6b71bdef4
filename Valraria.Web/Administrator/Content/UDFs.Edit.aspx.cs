/*
 * Drives the admin edit forms for user-defined field setups and their table items. The tree
 * handlers split a node value of the form "TYPE@key" and pass it to StartEdit or StartItemEdit.
 * StartEdit builds a new setup or reads an existing one, optionally as a "Copy of" clone, stores
 * it in session, fills the matching panel and shows only that panel. StartItemEdit depends on that
 * stored setup and on an item list already in session, so a setup must be opened before its items.
 * CheckFullAccess compares the session setup's owner with the user and their groups, and the
 * dropdown binders fill user and owner lists.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Administrator;
using Valraria.Data;

public partial class Content_UDFs : MaxAdminContentPage, IRequiresSessionState
{
    /// <summary>
    /// The type is a two-letter code such as FO, AL, CA, NU, DA, TA, YN or MO. An empty nodeKey or
    /// "INSERT" means a new setup of that type; any other nodeKey reads the existing one, and clone
    /// turns that read into a renamed copy.
    /// </summary>
    private void StartEdit(string type, string nodeKey, bool clone)
    {
        // A missing "maxAb" session value stops the edit with SessionExpiredException before any
        // state is touched.
        if (Session["maxAb"] == null)
        {
            throw new SessionExpiredException();
        }

        // The clone marker is cleared first, so an early return further down cannot leave a clone
        // from an earlier edit in session.
        PutCurrentCloneUdfSetupInSession(null);

        bool doNothing = false;
        // AbEntry is the fallback, so a UdfClient value other than the five codes tested edits AB
        // entries. Session["UdfClient"] must be set, because ToString is called on it.
        UdfSetupFor udfSetupFor = UdfSetupFor.AbEntry;
        if (Session["UdfClient"].ToString().CompareTo("AB") == 0) { udfSetupFor = UdfSetupFor.AbEntry; }
        else if (Session["UdfClient"].ToString().CompareTo("OPP") == 0) { udfSetupFor = UdfSetupFor.Opportunity; }
        else if (Session["UdfClient"].ToString().CompareTo("CS") == 0) { udfSetupFor = UdfSetupFor.CSCase; }
        else if (Session["UdfClient"].ToString().CompareTo("CAM") == 0) { udfSetupFor = UdfSetupFor.Campaign; }
        else if (Session["UdfClient"].ToString().CompareTo("USER") == 0) { udfSetupFor = UdfSetupFor.User; }

        // A path longer than three characters is taken to be "TYPE@key". For example, "FO@12"
        // yields the key "12", while "FO@" alone skips this block.
        string parentKey = CurrentSelectedTreeNodeValuePath.Value;
        if (3 < parentKey.Length)
        {
            string[] keys = parentKey.Split('@');
            string itemKey = keys[1];
            UdfSetup udfSetup = null;

            CreateUdfAccess();
            try
            {
                // The setup under the selected path is kept in session as the selected setup. An
                // ArgumentOutOfRangeException from the read ends the whole edit with no panels
                // changed.
                udfSetup = ReadUdfSetup(itemKey);              

                PutSelectedUdfSetupInSession(udfSetup);
            }
            catch (ArgumentOutOfRangeException)
            {
                return;
            }
        }

        // This is the add branch.
        if (nodeKey == string.Empty || nodeKey.CompareTo("INSERT") == 0)
        {
            PutCurrentCloneUdfSetupInSession(null);

            // The backslash is the root path. It is shown when the selection has no parent key,
            // that is, an empty string.
            string parentFolder = "\\";
            string key = GetParentFolderKeyOfSelection();

            // A null parent key aborts the add, leaving the panels as they were.
            if (key == null) return;

            bool isAnyParentInactive = false;
            if (0 < key.Length)
            {
                // Here getParent is false, while the modify branch passes true. The call also sets
                // isAnyParentInactive, which each field panel receives.
                parentFolder = ReadUdfSetupParentFolder(key, false, ref isAnyParentInactive);
            }

            // Each known code creates an empty setup of the matching class, bound to udfSetupFor,
            // fills its panel and stores it as the current setup. An unknown code sets doNothing,
            // so no panel is switched.
            if (type.CompareTo("FO") == 0)
            {
                UdfFolderFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER1");
                UdfSetup udfSetupFolder = new UdfSetupFolder(udfSetupFor);
                LoadUpdateFolderPanelFields((UdfSetupFolder)udfSetupFolder, parentFolder);
                PutCurrentUdfSetupInSession(udfSetupFolder);
            }
            else if (type.CompareTo("AL") == 0)
            {
                UdfAlphanumericFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_ALPHA_FLD");
                UdfSetup udfSetupAlpha = new UdfSetupAlphanumeric(udfSetupFor);
                LoadUpdateAlphanumericPanelFields((UdfSetupAlphanumeric)udfSetupAlpha, "", parentFolder, isAnyParentInactive);
                PutCurrentUdfSetupInSession(udfSetupAlpha);
            }
            else if (type.CompareTo("CA") == 0)
            {
                UdfFormulaFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_FORMULA_FLD");
                // Adding under CA always starts an alphanumeric formula, whereas the modify branch
                // also accepts numeric and date formulas.
                UdfSetup udfSetupFormula = new UdfSetupAlphanumericFormula(udfSetupFor);
                LoadUpdateFormulaPanelFields((UdfSetupAlphanumericFormula)udfSetupFormula, "", parentFolder, isAnyParentInactive);
                PutCurrentUdfSetupInSession(udfSetupFormula);
            }
            else if (type.CompareTo("NU") == 0)
            {
                UdfNumericFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_NUMERIC_FLD");
                UdfSetup udfSetupNum = new UdfSetupNumeric(udfSetupFor);
                LoadUpdateNumericPanelFields((UdfSetupNumeric)udfSetupNum, "", parentFolder, isAnyParentInactive);
                PutCurrentUdfSetupInSession(udfSetupNum);
            }
            else if (type.CompareTo("DA") == 0)
            {
                UdfDateFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_DATE_FLD");
                UdfSetup udfSetupDate = new UdfSetupDate(udfSetupFor);
                LoadUpdateDatePanelFields((UdfSetupDate)udfSetupDate, "", parentFolder, isAnyParentInactive);
                PutCurrentUdfSetupInSession(udfSetupDate);
            }
            else if (type.CompareTo("TA") == 0)
            {
                UdfTableFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_TABLE_FLD");
                UdfSetup udfSetupTable = new UdfSetupTable(udfSetupFor);
                LoadUpdateTablePanelFields((UdfSetupTable)udfSetupTable, "", parentFolder, isAnyParentInactive);
                PutCurrentUdfSetupInSession(udfSetupTable);
            }
            else if (type.CompareTo("YN") == 0)
            {
                UdfYesNoFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_YESNO_FLD");
                UdfSetup udfSetupYesNo = new UdfSetupYesNoTable(udfSetupFor);
                LoadUpdateYesNoPanelFields((UdfSetupYesNoTable)udfSetupYesNo, "", parentFolder, isAnyParentInactive);
                PutCurrentUdfSetupInSession(udfSetupYesNo);
            }
            else
            {
                doNothing = true;
            }
        }
        else
        {
            // This is the modify or clone branch.
            UdfSetup udfSetup = null;
            try
            {
                // Table and yes/no setups are read through ReadTableUdfSetup; every other type
                // goes through ReadUdfSetup.
                if (type.CompareTo("TA") == 0 || type.CompareTo("YN") == 0)
                {
                    udfSetup = ReadTableUdfSetup(nodeKey);
                }
                else
                {
                    udfSetup = ReadUdfSetup(nodeKey);
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                return;
            }
            if (udfSetup == null)
                return;

            // The selected path is rewritten to "FO@" plus the parent folder key. A later
            // StartEdit call then reads that folder in its opening block.
            CurrentSelectedTreeNodeValuePath.Value = "FO" + "@" + udfSetup.ParentFolder.Value;

            string description = ReadUdfSetupDescription(nodeKey);
            bool isAnyParentInactive = false;
            // Unlike the add branch, this passes true for getParent, and the path is looked up
            // from the node's own key.
            string parentFolder = ReadUdfSetupParentFolder(nodeKey, true, ref isAnyParentInactive);

            if (udfSetup != null)
            {
                if (clone)
                {
                    // The clone marker is set before the name is changed.
                    PutCurrentCloneUdfSetupInSession(udfSetup);
                    //Append "Copy of"
                    string name = "Copy of " + udfSetup.Name.Value.Trim();
                    // The name is cut when it would exceed the field's limit. For example, with a
                    // limit of 20, "Copy of Quarterly revenue" (25 characters) is cut to its first
                    // 17 characters, "Copy of Quarterly", and "..." is appended, giving exactly
                    // 20.
                    if (udfSetup.Name.MaximumCharacters < name.Length)
                        name = name.Substring(0, udfSetup.Name.MaximumCharacters - "...".Length).TrimEnd() + "...";

                    udfSetup.Name.Value = name;
                }
                else
                {
                    PutCurrentCloneUdfSetupInSession(null);
                }

                // The setup must be in session before CheckFullAccess runs, because that check
                // reads the owner from the session setup.
                PutCurrentUdfSetupInSession(udfSetup);

                // This only disables the submit buttons; nothing in this method enables them
                // again.
                if (!CheckFullAccess())
                {
                    UdfItemSubmitButton.Enabled = false;
                    UdfFolderSubmitButton.Enabled = false;
                    UdfAlphanumericSubmitButton.Enabled = false;
                    UdfFormulaSubmitButton.Enabled = false;
                    UdfNumericSubmitButton.Enabled = false;
                    UdfDateSubmitButton.Enabled = false;
                    UdfTableSubmitButton.Enabled = false;
                    UdfYesNoSubmitButton.Enabled = false;
                    UdfMoveToSubmitButton.Enabled = false;
                }

                if (type.CompareTo("FO") == 0)
                {
                    // A clone is labelled as an add, since saving it creates a new setup.
                    if (clone)
                        UdfFolderFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER1");
                    else
                        UdfFolderFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER1");
                    LoadUpdateFolderPanelFields((UdfSetupFolder)udfSetup, parentFolder);
                }
                else if (type.CompareTo("AL") == 0)
                {
                    if (clone)
                        UdfAlphanumericFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_ALPHA_FLD");
                    else
                        UdfAlphanumericFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_ALPHA_FLD");
                    LoadUpdateAlphanumericPanelFields((UdfSetupAlphanumeric)udfSetup, description, parentFolder, isAnyParentInactive);
                }
                else if (type.CompareTo("CA") == 0)
                {
                    if (clone)
                        UdfFormulaFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_FORMULA_FLD");
                    else
                        UdfFormulaFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + GetFormulaTypeName() + " " + m_StrResMgr.GetString(-1, "GEN_UDF_FORMULA_FLD"); 
                    
                    // All three formula classes load through the same method. A CA setup of any
                    // other class fills no panel, yet the formula panel is still shown below.
                    if (udfSetup.GetType().Equals(typeof(UdfSetupAlphanumericFormula)))
                    {
                        LoadUpdateFormulaPanelFields(udfSetup, description, parentFolder, isAnyParentInactive);
                    }
                    else if (udfSetup.GetType().Equals(typeof(UdfSetupNumericFormula)))
                    {
                        LoadUpdateFormulaPanelFields(udfSetup, description, parentFolder, isAnyParentInactive);
                    }
                    else if (udfSetup.GetType().Equals(typeof(UdfSetupDateFormula)))
                    {
                        LoadUpdateFormulaPanelFields(udfSetup, description, parentFolder, isAnyParentInactive);
                    }
                }
                else if (type.CompareTo("NU") == 0)
                {
                    if (clone)
                        UdfNumericFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_NUMERIC_FLD");
                    else
                        UdfNumericFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_NUMERIC_FLD");
                    LoadUpdateNumericPanelFields((UdfSetupNumeric)udfSetup, description, parentFolder, isAnyParentInactive);
                }
                else if (type.CompareTo("DA") == 0)
                {
                    if (clone)
                        UdfDateFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_DATE_FLD");
                    else
                        UdfDateFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_DATE_FLD");
                    LoadUpdateDatePanelFields((UdfSetupDate)udfSetup, description, parentFolder, isAnyParentInactive);
                }
                else if (type.CompareTo("TA") == 0)
                {
                    if (clone)
                        UdfTableFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_TABLE_FLD");
                    else
                        UdfTableFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_TABLE_FLD");
                    LoadUpdateTablePanelFields((UdfSetupTable)udfSetup, description, parentFolder, isAnyParentInactive);
                }
                else if (type.CompareTo("YN") == 0)
                {
                    if (clone)
                        UdfYesNoFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_YESNO_FLD");
                    else
                        UdfYesNoFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_YESNO_FLD");
                    LoadUpdateYesNoPanelFields((UdfSetupYesNoTable)udfSetup, description, parentFolder, isAnyParentInactive);
                }
                else if (type.CompareTo("MO") == 0)
                {
                    // Move To uses a fixed label rather than a resource string, and it makes no
                    // distinction for clones.
                    UdfMoveToFormLabel.Text = "Move To";
                    LoadUpdateMoveToPanelFields(udfSetup);
                }
                else
                {
                    doNothing = true;
                }
            }
        }

        // If no type code matched, return before any panel visibility changes.
        if (doNothing)
        {
            return;
        }

        // The main, item and item-update panels are hidden, and only the edit panel whose code
        // equals type is shown.
        MainUdfPanel.Visible = false;
        UdfItemPanel.Visible = false;
        UdfItemUpdatePanel.Visible = false;
        UdfFolderPanel.Visible = (0 == type.CompareTo("FO"));
        UdfAlphanumericPanel.Visible = (0 == type.CompareTo("AL"));
        UdfFormulaPanel.Visible = (0 == type.CompareTo("CA"));
        UdfNumericPanel.Visible = (0 == type.CompareTo("NU"));
        UdfDatePanel.Visible = (0 == type.CompareTo("DA"));
        UdfTablePanel.Visible = (0 == type.CompareTo("TA"));
        UdfYesNoPanel.Visible = (0 == type.CompareTo("YN"));
        UdfMoveToPanel.Visible = (0 == type.CompareTo("MO"));

        // Clearing the tree selection lets the same node be clicked again and still raise
        // SelectedNodeChanged, since a TreeView raises it only when the selection changes.
        if (UdfTreeView.SelectedNode != null)
        {
            UdfTreeView.SelectedNode.Selected = false;
        }

        WriteSubTitleBreadCrumb();
    }

    /// <summary>
    /// Full access is true when any of these holds: the user may modify other users' private
    /// entries, the owner is the user or one of their groups, or the owner is empty. It is also
    /// true when no setup is in session.
    /// </summary>
    private bool CheckFullAccess()
    {
        UserAccess userAccess = CreateUserAccess();
        // The key list holds the current user's key followed by the key of each group returned for
        // that user.
        ArrayList allMxKeys = new ArrayList();
        allMxKeys.Add(CurrentUser.Key);
        GroupList userGroups = userAccess.ReadGroupList(CurrentUser);

        foreach (Group group in userGroups)
        {
            allMxKeys.Add(group.Key);
        }

        UdfSetup udfs = GetCurrentUdfSetupFromSession();

        if (udfs != null)
        {
            if (CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value || allMxKeys.Contains(udfs.Owner.Value) || udfs.Owner.Value == "")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// The folder path comes from UdfAccess for the setup read by key. When that read returns null,
    /// the result is the root backslash and isAnyParentInactive is left unchanged.
    /// </summary>
    private string ReadUdfSetupParentFolder(string udfSetupKey, bool getParent, ref bool isAnyParentInactive)
    {
        UdfAccess udfAccess = CreateUdfAccess();

        UdfSetup udfSetup = ReadUdfSetup(udfSetupKey);

        string parentFolder = "\\";

        if (udfSetup != null)
        {
            parentFolder = udfAccess.ReadUdfSetupParentFolderPath(udfSetup, getParent, ref isAnyParentInactive);
        }

        return parentFolder;
    }

    /// <summary>
    /// Session[UdfItemSessionVarID] must hold an ArrayList of RootNode, and the current setup in
    /// session must be a table or yes/no setup, since it is type-tested and cast.
    /// </summary>
    private void StartItemEdit(string nodeKey)
    {
        if (Session[UdfItemSessionVarID] == null)
        {
            throw new SessionExpiredException();
        }

        ArrayList setups = (ArrayList)Session[UdfItemSessionVarID];

        // In the add case, each RootNode creates its own new item and stores it in session, so the
        // last one processed is what remains.
        foreach (RootNode setup in setups)
        {
            if (nodeKey == string.Empty || nodeKey.CompareTo("INSERT") == 0)
            {
                // This must not be null, because GetType is called on it.
                UdfSetup udfSetup = GetCurrentUdfSetupFromSession();

                if (udfSetup.GetType().Equals(typeof(UdfSetupYesNoTable)))
                {
                    UdfSetupYesNoTable udfSetupYesNo = (UdfSetupYesNoTable)udfSetup;
                    string tableName = udfSetupYesNo.Name.Value;
                    // setup.Node.Text is the argument to string.Format, so it only appears if the
                    // composed text contains a {0} placeholder.
                    UdfItemFormLabel.Text = string.Format(m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_TABLE_ITEM") + " " + m_StrResMgr.GetString(-1, "GEN_TXT_FOR") + " " + tableName, setup.Node.Text);
                }
                else
                {
                    UdfSetupTable udfSetupTbl = (UdfSetupTable)udfSetup;
                    string tableName = udfSetupTbl.Name.Value;
                    UdfItemFormLabel.Text = string.Format(m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_TABLE_ITEM") + " " + m_StrResMgr.GetString(-1, "GEN_TXT_FOR") + " " + tableName, setup.Node.Text);
                }
                
                UdfSetupTableItem udfSetupItem = new UdfSetupTableItem();
                LoadUpdateItemPanelFields(udfSetupItem);
                PutCurrentUdfSetupItemInSession(udfSetupItem);
            }
            else
            {
                // An item is matched by its Key. The break only leaves this inner loop, so later
                // RootNodes are still scanned.
                foreach (UdfSetupTableItem udfSetupItem in (UdfSetupTableItemList)setup.MemberList)
                {
                    if (udfSetupItem.Key == nodeKey)
                    {
                        UdfSetup udfSetup = GetCurrentUdfSetupFromSession();

                        if (udfSetup.GetType().Equals(typeof(UdfSetupYesNoTable)))
                        {
                            UdfSetupYesNoTable udfSetupYesNo = (UdfSetupYesNoTable)udfSetup;
                            string tableName = udfSetupYesNo.Name.Value;
                            UdfItemFormLabel.Text = string.Format(m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_YESNO_ITEM") + " " + m_StrResMgr.GetString(-1, "GEN_TXT_FOR") + " " + tableName, setup.Node.Text);
                        }
                        else
                        {
                            UdfSetupTable udfSetupTbl = (UdfSetupTable)udfSetup;
                            string tableName = udfSetupTbl.Name.Value;
                            UdfItemFormLabel.Text = string.Format(m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_TABLE_ITEM") + " " + m_StrResMgr.GetString(-1, "GEN_TXT_FOR") + " " + tableName, setup.Node.Text);
                        }  

                        // Only the item submit button depends on the setup's access; the field
                        // controls are not touched here.
                        if (!CheckFullAccess())
                        {
                            UdfItemSubmitButton.Enabled = false;
                        }

                        PutCurrentUdfSetupItemInSession(udfSetupItem);

                        LoadUpdateItemPanelFields(udfSetupItem);
                        break;
                    }
                }
            }
        }

        // All panels are hidden, then only the item update panel is shown.
        HideAllPanels();

        UdfItemUpdatePanel.Visible = true;

        if (UdfItemTreeView.SelectedNode != null)
        {
            UdfItemTreeView.SelectedNode.Selected = false;
        }

        WriteSubTitleBreadCrumb();
    }


    /// <summary>
    /// With no '@' in the node value, the key stays empty and StartItemEdit takes the add path.
    /// </summary>
    public void UdfItemTreeView_SelectedNodeChanged(Object sender, EventArgs e)
    {
        string nodeValuePath = UdfItemTreeView.SelectedNode.Value;
        string[] udfSetupKeys = nodeValuePath.Split('@');

        string itemKey = string.Empty;

        if (udfSetupKeys.Length > 1)
        {
            itemKey = udfSetupKeys[1];
        }

        EnableDisableControlsForUserRights(false);

        StartItemEdit(itemKey);
    }

    /// <summary>
    /// The part before '@' is the type code. For example, "AL@42" modifies setup 42, while a bare
    /// "AL" starts adding a new alphanumeric field.
    /// </summary>
    public void UdfTreeView_SelectedNodeChanged(Object sender, EventArgs e)
    {
        string nodeValuePath = UdfTreeView.SelectedNode.Value;
        string[] udfSetupKeys = nodeValuePath.Split('@');

        string type = udfSetupKeys[0];
        string udfSetupKey = string.Empty;

        if (udfSetupKeys.Length > 1)
        {
            udfSetupKey = udfSetupKeys[1];
        }

        EnableDisableControlsForUserRights(false);

        StartEdit(type, udfSetupKey, false);
    }

    /// <summary>
    /// Options come from ReadList for the field. A stored Creator or RequestedBy value that is
    /// missing from the options is appended with its display name, so it can still be selected.
    /// </summary>
    private void BindDropDownToUserField(DropDownList ddl, MxString userField, bool includeEmptyItem, UdfSetupTableItem setup)
    {
        ddl.Items.Clear();

        if (includeEmptyItem)
        {
            ddl.Items.Add(new ListItem("", ""));
        }

        OptionAccess optionAccess = CreateOptionAccess();

        OptionList optionList = optionAccess.ReadList(userField);

        foreach (Option option in optionList)
        {
            ddl.Items.Add(new ListItem(option.DisplayValue, option.FieldValue));
        }

        if (userField.FieldName.ToUpper().Equals("CREATOR"))
        {
            if (setup.Creator.Value != "" && ddl.Items.FindByValue(setup.Creator.Value) == null)
            {
                ddl.Items.Add(new ListItem(GetDisplayValue(setup.Creator.Value), setup.Creator.Value));
            }
        }
        if (userField.FieldName.ToUpper().Equals("REQUESTEDBY"))
        {
            if (setup.RequestedBy.Value != "" && ddl.Items.FindByValue(setup.RequestedBy.Value) == null)
            {
                ddl.Items.Add(new ListItem(GetDisplayValue(setup.RequestedBy.Value), setup.RequestedBy.Value));
            }
        }

        try
        {
            // Setting SelectedValue to a value not in the list throws, and the fallback selects
            // the blank item. That fallback throws as well if includeEmptyItem was false.
            ddl.SelectedValue = userField.Value;
        }
        catch (Exception)
        {
            ddl.SelectedValue = "";
        }
    }

    /// <summary>
    /// This overload applies the same steps, but reads Creator and RequestedBy from a setup rather
    /// than from an item.
    /// </summary>
    private void BindDropDownToUserField(DropDownList ddl, MxString userField, bool includeEmptyItem, UdfSetup setup)
    {
        ddl.Items.Clear();

        if (includeEmptyItem)
        {
            ddl.Items.Add(new ListItem("", ""));
        }

        OptionAccess optionAccess = CreateOptionAccess();

        OptionList optionList = optionAccess.ReadList(userField);

        foreach (Option option in optionList)
        {
            ddl.Items.Add(new ListItem(option.DisplayValue, option.FieldValue));
        }

        if (userField.FieldName.ToUpper().Equals("CREATOR"))
        {
            if (setup.Creator.Value != "" && ddl.Items.FindByValue(setup.Creator.Value) == null)
            {
                ddl.Items.Add(new ListItem(GetDisplayValue(setup.Creator.Value), setup.Creator.Value));
            }
        }
        if (userField.FieldName.ToUpper().Equals("REQUESTEDBY"))
        {
            if (setup.RequestedBy.Value != "" && ddl.Items.FindByValue(setup.RequestedBy.Value) == null)
            {
                ddl.Items.Add(new ListItem(GetDisplayValue(setup.RequestedBy.Value), setup.RequestedBy.Value));
            }
        }

        try
        {
            ddl.SelectedValue = userField.Value;
        }
        catch (Exception)
        {
            ddl.SelectedValue = "";
        }
    }

    /// <summary>
    /// User keys map to a friendly name and group keys to the group name in brackets; for example,
    /// a group named Sales gives "[Sales]". A group key with no group found uses the deleted-user
    /// display name, and any other key yields an empty string.
    /// </summary>
    private string GetDisplayValue(string key)
    {
        string val ="";
        MxKey mxkey = new MxKey(key);

        if (mxkey.IsForObject("User"))
        {
            UserAccess userAccess = CreateUserAccess();
            val = userAccess.GetUsersFriendlyNameByKey(key);
        }
        else if (mxkey.IsForObject("Group"))
        {
            GroupAccess groupAccess = CreateGroupAccess();
            Group group = groupAccess.GetGroup(key);
            if (group != null)
            {
                val = "[" + group.Name.Value + "]";
            }
            else
            {
                val = Valraria.Data.User.ComposeDeletedUserDisplayName(key);
            }
        }
        return val;
    }

    /// <summary>
    /// The options include all users and groups. A stored Owner or ReadAccess value that is missing
    /// from them is appended so it stays selectable.
    /// </summary>
    private void BindDropDownToOwnerTypeField(DropDownList ddl, MxString userField, bool includeEmptyItem, UdfSetup setup)
    {
        ddl.Items.Clear();

        if (includeEmptyItem)
        {
            ddl.Items.Add(new ListItem("", ""));
        }

        OptionAccess optionAccess = CreateOptionAccess();

        OptionList optionList = optionAccess.ReadAllUsersAndGroups(userField, true);

        foreach (Option option in optionList)
        {
            ddl.Items.Add(new ListItem(option.DisplayValue, option.FieldValue));
        }

        if (userField.FieldName.ToUpper().Equals("OWNER"))
        {
            if (setup.Owner.Value != "" && ddl.Items.FindByValue(setup.Owner.Value) == null)
            {
                ddl.Items.Add(new ListItem(GetDisplayValue(setup.Owner.Value), setup.Owner.Value));
            }
        }
        if (userField.FieldName.ToUpper().Equals("READACCESS"))
        {
            if (setup.ReadAccess.Value != "" && ddl.Items.FindByValue(setup.ReadAccess.Value) == null)
            {
                ddl.Items.Add(new ListItem(GetDisplayValue(setup.ReadAccess.Value), setup.ReadAccess.Value));
            }
        }
        // The stored value is kept when the setup has a creator and its name does not contain
        // "COPY OF", when the user may make public entries, or when the field is non-empty.
        // Otherwise the current user is preselected; for example, a new setup with an empty owner
        // and no public right shows the current user.
        if ((setup.Creator.Value.Length != 0 && !setup.Name.Value.ToUpper().Contains("COPY OF")) || CurrentUser.Rights.AllowPublicEntries.Value || userField.Value != "")
        {
            try
            {
                ddl.SelectedValue = userField.Value;
            }
            catch
            {
                // If the stored value is missing from the list, a "Public" item with an empty
                // value is put first and selection is retried. An empty stored value then matches
                // it.
                ddl.Items.Insert(0, new ListItem("Public", ""));
                ddl.SelectedValue = userField.Value;
            }
        }
        else
        {
            ddl.SelectedValue = CurrentUser.Key;
        }
    }

    /// <summary>
    /// The script runs when the owner changes, and it is also written into the page. When the owner
    /// is at index 0, read access is forced to index 0 and disabled on the server side as well.
    /// </summary>
    void SetupAccessRightsEnableEvents(DropDownList ddlOwner, DropDownList ddlReadAccess, string controlScript)
    {
        ddlOwner.Attributes.Add("onchange", controlScript);
        this.Controls.Add(new LiteralControl(Valraria.Employee.SessionVars.ScriptEnclose(controlScript)));

        if (ddlOwner.SelectedIndex == 0)
        {
            ddlReadAccess.SelectedIndex = 0;
            ddlReadAccess.Enabled = false;
        }
    }

    private void SetupRetainYearEvents(CheckBox ckAnnual, CheckBox ckRetain)
    {
        // {0} is a boolean flag: the click handler passes false, and the script emitted into the
        // date panel passes true.
        string controlScript = "controlRetainYear('" + ckAnnual.ClientID.ToString() + "','" + ckRetain.ClientID.ToString() + "', {0});";
        ckAnnual.Attributes.Add("onclick", string.Format(controlScript, "false"));

        UdfDatePanel.Controls.Add(new LiteralControl("<script>" + string.Format(controlScript, "true") + "</script>"));

        // When the annual box is unchecked, the retain box is checked and given the disabled
        // attribute; otherwise that attribute is removed.
        if (!ckAnnual.Checked)
        {
            ckRetain.Checked = true;
            ckRetain.Attributes.Add("disabled", "disabled");
        }
        else
        {
            ckRetain.Attributes.Remove("disabled");
        }
    }

    /// <summary>
    /// Session["UdfSetupEdit"] must hold the parent setup, and its class decides the label and
    /// which of the Inactive and Default boxes is visible.
    /// </summary>
    private void LoadUpdateItemPanelFields(UdfSetupTableItem setup)
    {
        if (Session["UdfSetupEdit"].GetType().Equals(typeof(UdfSetupYesNoTable)))
            UdfItemFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MODIFY_YESNO_ITEM");
        else
            UdfItemFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MODIFY_TBL_ITEM");

        UdfItemUpdatePanel.DefaultButton = "UdfItemSubmitButton";

        ScrManager.SetFocus(UdfItemName);

        UdfItemName.Text = setup.Name.Value;
        // The input's maximum length follows the item's name limit.
        UdfItemName.MaxLength = setup.Name.MaximumCharacters;

        BindDropDownToUserField(UdfItemCreator, setup.Creator, true, setup);

        if (GetCurrentCloneUdfSetupFromSession() != null)
        {
            // Set Creator as current user for a clone record.
            UdfItemCreator.SelectedValue = CurrentUser.Key;
        }

        // The creator is shown but can never be changed in this form.
        UdfItemCreator.Enabled = false;

        BindDropDownToUserField(UdfItemRequestedBy, setup.RequestedBy, true, setup);

        // Set Creator, and RequestedBy as the current Logged in User.
        if (setup.Creator.Value.Length == 0)
        {
            UdfItemCreator.SelectedValue = CurrentUser.Key;
            UdfItemRequestedBy.SelectedValue = CurrentUser.Key;
        }

        UdfItemInactive.Checked = setup.IsInactive.Value;

        // Default is checked only when the stored value is 1.
        UdfItemDefault.Checked = (1 == setup.Default.Value);

        // Inactive is shown for ordinary table items, and Default only for yes/no items.
        UdfItemInactive.Visible = !Session["UdfSetupEdit"].GetType().Equals(typeof(UdfSetupYesNoTable));
        UdfItemDefault.Visible = Session["UdfSetupEdit"].GetType().Equals(typeof(UdfSetupYesNoTable));
    }
}
