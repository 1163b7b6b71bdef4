/*
 * Backs an admin page that edits user-defined field setups (folders, typed fields and the items of
 * table fields) for one of five record scopes, chosen by the "UdfClient" session code (AB, OPP,
 * CS, CAM or USER). Postbacks share state through session slots: the setup being edited, an
 * optional clone source, the tree selection and the table item being edited. A tree selection
 * arrives as a "type@key" string in a hidden value and is parsed by GetParentFolderKeyOfSelection
 * and SaveAsButton_OnClick. Saving goes through WriteToDatabase, which inserts or updates,
 * repositions a new setup with MoveUpNewUDFSetup, copies table items or folder contents from a
 * clone source, and stores the key to highlight. The move-to panel lists every folder of the scope
 * by full path, leaving out the moved folder and its subtree.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Data;

public partial class Content_UDFs : MaxAdminContentPage
{    
    /// <summary>
    /// Prepares the move-to panel for one setup: reads the current scope's setups, works out which
    /// folders cannot be targets, flags whether a mandatory item is being moved, and fills the
    /// folder dropdown with full paths before preselecting the setup's current parent.
    /// </summary>
    private void LoadUpdateMoveToPanelFields(UdfSetup setup)
    {
        UdfMoveToPanel.DefaultButton = "UdfMoveToSubmitButton";
        UdfMoveToFolder.Focus();
        UdfMoveToName.Text = setup.Name.Value;
        UdfAccess udfAccess = CreateUdfAccess();
        UdfSetupList list = null;
        // The scope is chosen by exact ordinal match on the session code; if no code matches, list
        // stays null.
        if (0 == Session["UdfClient"].ToString().CompareTo("AB"))
        {
            list = udfAccess.ReadAbEntryUdfSetupList();
        }
        else if (0 == Session["UdfClient"].ToString().CompareTo("OPP"))
        {
            list = udfAccess.ReadOpportunityUdfSetupList();
        }
        else if (0 == Session["UdfClient"].ToString().CompareTo("CS"))
        {
            list = udfAccess.ReadCSCaseUdfSetupList();
        }
        else if (0 == Session["UdfClient"].ToString().CompareTo("CAM"))
        {
            list = udfAccess.ReadCampaignUdfSetupList();
        }
        else if (0 == Session["UdfClient"].ToString().CompareTo("USER"))
        {
            list = udfAccess.ReadUserUdfSetupList();
        }
        // Holds the keys of folders that cannot be targets; for a field it stays empty, so every
        // folder is offered.
        ArrayList foldersToOmit = new ArrayList();
        // This is an exact type test, so only setups whose runtime type is UdfSetupFolder itself
        // are treated as folders here and throughout this page.
        if (setup.GetType().Equals(typeof(UdfSetupFolder)))
        {
            // can't move a folder to underneath itself or its descendants
            AddFoldersBelow(foldersToOmit, list, setup.Key);
            // The hidden value is "folder" when a mandatory item sits anywhere in the moved
            // subtree, "field" when the moved field itself is mandatory, and empty otherwise.
            UdfMoveToMandatory.Value = FolderContainsMandatory(foldersToOmit, list)? "folder" : "";
        }
        else
            UdfMoveToMandatory.Value = setup.Mandatory.Value? "field" : "";
        // add folders in another sorted list
        SortedList folderList = new SortedList();
        // Starts at the root, with an empty parent key and an empty path, so top-level paths begin
        // with a backslash, e.g. "\Sales" and then "\Sales\Leads".
        AddFoldersToSortedList(list, "", "", foldersToOmit, folderList);
        UdfMoveToFolder.Items.Clear();
        // A root entry, shown as "\" with an empty value, is always first, so an item can be moved
        // to the top level.
        UdfMoveToFolder.Items.Add(new ListItem("\\", ""));
        foreach (string str in folderList.Keys)
        {
            // The display text is the path (the SortedList key) and the value is the folder key
            // stored against it.
            UdfMoveToFolder.Items.Add(new ListItem(str, (string)folderList.GetByIndex(folderList.IndexOfKey(str))));
        }
        // A moved folder's parent is never in foldersToOmit, since only the folder and folders
        // below it are omitted, so the parent key is among the listed values.
        UdfMoveToFolder.SelectedValue = setup.ParentFolder.Value;
    }
    /// <summary>
    /// Depth-first, collects the given key plus every folder below it. Example: A contains B, and B
    /// contains C, so AddFoldersBelow(A) yields [A, B, C]. Each level rescans the whole list to
    /// find direct children.
    /// </summary>
    private void AddFoldersBelow(ArrayList foldersToOmit, UdfSetupList list, string key)
    {
        // omit this folders
        foldersToOmit.Add(key);
        // search for all folders that have this key listed as the parent
        foreach (UdfSetup setup in list)
        {
            // Only folders recurse, so the omit list holds folder keys only; fields inside the
            // subtree are not added.
            if (setup.GetType().Equals(typeof(UdfSetupFolder)) && 0 == setup.ParentFolder.Value.CompareTo(key))
                AddFoldersBelow(foldersToOmit, list, setup.Key);
        }
    }
    // add folders to a sorted list by their full path, recursively called for its child folders
    private void AddFoldersToSortedList(UdfSetupList setupList, string rootKey, string rootPath, ArrayList skipKeys, SortedList sortedList)
    {
        // Each call scans the full list for direct children of rootKey, so a folder is added only
        // after its parent has been added.
        foreach(UdfSetup setup in setupList)
        {
            // A folder in skipKeys is dropped together with its whole subtree, because its
            // children are reached only through the recursive call it would have made.
            if (setup.GetType().Equals(typeof(UdfSetupFolder)) && 
                0 == rootKey.CompareTo(setup.ParentFolder.Value)&&
                !skipKeys.Contains(setup.Key) /* we are not skipping the rootKey because we know the parent must be valid */)
            {
                // Example: rootPath "\Sales" and name "Leads" give "\Sales\Leads".
                string myFullPath = rootPath+"\\"+setup.Name.Value;
                // if this is a duplicated item, postfix its path with a (i)
                string duplicated = " - Duplicate ";
                // Trace: if "\Sales" is already a key, the first pass finds no suffix and makes
                // "\Sales - Duplicate 1". If that is also taken, the suffix is cut at its last
                // occurrence and "\Sales - Duplicate 2" is tried. Children of a renamed folder
                // then use the suffixed path as their root.
                int occurance = 1;
                while (sortedList.ContainsKey(myFullPath))
                {
                    // remove the previous postfix
                    int pos = myFullPath.LastIndexOf(duplicated);
                    // On the first collision there is no suffix yet, LastIndexOf returns -1 and
                    // nothing is stripped.
                    if (-1 < pos)
                        myFullPath = myFullPath.Substring(0, pos);
                    // postfix with the specified occurance number
                    myFullPath = myFullPath+duplicated+Convert.ToString(occurance++);
                }
                // add path/key pair
                sortedList.Add(myFullPath, setup.Key);                
                // get this all of this item's children
                AddFoldersToSortedList(setupList, setup.Key, myFullPath, skipKeys, sortedList);
            }
        }
    }
    /// <summary>
    /// Returns true as soon as a mandatory setup has its parent folder in the given key list.
    /// Because the list holds the moved folder and every folder below it, this covers mandatory
    /// items anywhere in the moved subtree.
    /// </summary>
    private bool FolderContainsMandatory(ArrayList foldersToOmit, UdfSetupList list)
    {
        foreach (UdfSetup setup in list)
        {
            if (setup.Mandatory.Value)
            {
                foreach (string key in foldersToOmit)
                {
                    if (0 == setup.ParentFolder.Value.CompareTo(key))
                    {
                        return true; // if any item is a mandatory field then return true
                    }
                }
            }
        }
        return false; // if there is a mandatory field in another, non-selected folder, then it's ok
    }
    /// <summary>
    /// Hides all eleven panels, including the main list and the move-to panel, so no panel stays
    /// visible from a previous state.
    /// </summary>
    private void HideAllPanels()
    {
        MainUdfPanel.Visible = false;
        UdfItemUpdatePanel.Visible = false;
        UdfItemPanel.Visible = false;
        UdfFolderPanel.Visible = false;
        UdfAlphanumericPanel.Visible = false;
        UdfFormulaPanel.Visible = false;
        UdfNumericPanel.Visible = false;
        UdfDatePanel.Visible = false;
        UdfTablePanel.Visible = false;
        UdfYesNoPanel.Visible = false;
        UdfMoveToPanel.Visible = false;
    }

	/// <summary>
	/// Returns from an edit panel to the list. The tree scope comes from the flags of the setup
	/// held in session, not from the "UdfClient" code.
	/// </summary>
	private void ReloadUdfListFromAnActivePanel(bool bCancel)
	{
        // figure out the scope of the active panel
        string whichPanel = "UDFAB";
        UdfSetup setup = GetCurrentUdfSetupFromSession();
		if (setup.ForAbEntry) whichPanel = "UDFAB";
		else if (setup.ForOpportunity) whichPanel = "UDFOPP";
		else if (setup.ForCSCase) whichPanel = "UDFCS";
		else if (setup.ForCampaign) whichPanel = "UDFCAM";
		else if (setup.ForUser) whichPanel = "UDFUSER";

        // On cancel, the setup key is stored with a "__CANCEL__" prefix in the same session slot
        // that WriteToDatabase fills with the key to highlight, so LoadUDFList receives the key
        // together with a cancel marker.
        if (bCancel)
        {
            Session["NewlyInsertedUDFKey"] = "__CANCEL__"+setup.Key;
        }
        LoadUDFList(whichPanel);
	}

    /// <summary>
    /// "UdfSetupEdit" holds the setup open in an editor. ReloadUdfListFromAnActivePanel reads it,
    /// and WriteItemToDatabase uses it as the owner of table items. The getter casts directly, so
    /// an absent entry comes back as null.
    /// </summary>
    private void PutCurrentUdfSetupInSession(UdfSetup setup)
    {
        Session["UdfSetupEdit"] = setup;
    }
    private UdfSetup GetCurrentUdfSetupFromSession()
    {
        return (UdfSetup)Session["UdfSetupEdit"];
    }

    /// <summary>
    /// "UdfSetupCloneEdit" holds the clone source. While it is non-null, WriteToDatabase always
    /// inserts and copies from it.
    /// </summary>
    private void PutCurrentCloneUdfSetupInSession(UdfSetup setup)
    {
        Session["UdfSetupCloneEdit"] = setup;
    }

    private UdfSetup GetCurrentCloneUdfSetupFromSession()
    {
        return (UdfSetup)Session["UdfSetupCloneEdit"];
    }

    /// <summary>
    /// "SelectedUdfSetup" is the tree selection; MoveUpNewUDFSetup uses it as the anchor that a
    /// newly inserted setup is moved next to.
    /// </summary>
    private void PutSelectedUdfSetupInSession(UdfSetup setup)
    {
        Session["SelectedUdfSetup"] = setup;
    }
    private UdfSetup GetSelectedUdfSetupFromSession()
    {
        return (UdfSetup)Session["SelectedUdfSetup"];
    }
    /// <summary>
    /// "UdfSetupItemEdit" holds the table item open in the item editor.
    /// </summary>
    private void PutCurrentUdfSetupItemInSession(UdfSetupTableItem setup)
    {
        Session["UdfSetupItemEdit"] = setup;
    }
    private UdfSetupTableItem GetCurrentUdfSetupItemFromSession()
    {
        return (UdfSetupTableItem)Session["UdfSetupItemEdit"];
    }
   
    /// <summary>
    /// Sets button and editor state from the logged-in user's UDF rights. bInsert chooses which
    /// right governs the editors: the insert right when creating, the modify right when editing.
    /// Example: a user with insert but not modify who opens an existing field sees read-only inputs
    /// and disabled submits, while save-as and the add buttons stay enabled.
    /// </summary>
    private void EnableDisableControlsForUserRights(bool bInsert)
    {
        // The session is checked before "loginString" is read from it below.
        CheckSession();
        // hide buttons
        AddAlphanumericButton.Visible = false;
        AddFormulaButton.Visible = false;
        AddNumericButton.Visible = false;
        AddDateButton.Visible = false;
        AddTableButton.Visible = false;
        AddYesNoButton.Visible = false;
        AddAlphanumericButton2.Visible = false;
        AddFormulaButton2.Visible = false;
        AddNumericButton2.Visible = false;
        AddDateButton2.Visible = false;
        AddTableButton2.Visible = false;
        AddYesNoButton2.Visible = false;

        // get user authources
        User user = CreateUdfAccess().GetLoggedInUser(Session["loginString"].ToString());
        
        bool bRead = user.Rights.SetupUdfRead.Value;
        bool bInsert2 = user.Rights.SetupUdfInsert.Value;
        bool bModify = user.Rights.SetupUdfModify.Value;
        bool bDelete = user.Rights.SetupUdfDelete.Value;
        bool bInsertOrModify = false;
        // Drives every editor input and submit button below, so one flag controls whether the open
        // panel can be saved.
        if (bInsert) bInsertOrModify = bInsert2; else bInsertOrModify = bModify;

        SaveAsButton.Enabled = bInsert2;
        DeleteUdfButton.Enabled = bDelete;
        MoveToButton.Enabled = bModify;
        MoveUpButton.Enabled = bModify;
        MoveDownButton.Enabled = bModify;
        AddTableButton.Enabled = bInsert2;
        AddYesNoButton.Enabled = bInsert2;
        AddDateButton.Enabled = bInsert2;
        AddAlphanumericButton.Enabled = bInsert2;
        AddFormulaButton.Enabled = bInsert2;
        AddNumericButton.Enabled = bInsert2;
        AddFolderButton.Enabled = bInsert2;
        AddFieldButton.Enabled = bInsert2;
        SaveAsButton2.Enabled = bInsert2;
        DeleteUdfButton2.Enabled = bDelete;
        MoveToButton2.Enabled = bModify;
        MoveUpButton2.Enabled = bModify;
        MoveDownButton2.Enabled = bModify;
        AddTableButton2.Enabled = bInsert2;
        AddYesNoButton2.Enabled = bInsert2;
        AddDateButton2.Enabled = bInsert2;
        AddAlphanumericButton2.Enabled = bInsert2;
        AddFormulaButton2.Enabled = bInsert2;
        AddNumericButton2.Enabled = bInsert2;
        AddFolderButton2.Enabled = bInsert2;
        AddFieldButton2.Enabled = bInsert2;
        // Returning false from the client handler cancels the postback after the menu opens.
        // Without the insert right the handler is an empty string, so clicking opens no menu.
        string openscript = "";
        if (bInsert2) openscript = "openddmenu(this, 'addFieldMenu');return false;";
        AddFieldDDMenu.Attributes.Add("onclick", openscript);
        AddFieldDDMenu2.Attributes.Add("onclick", openscript);
        MoveUpUdfItemButton.Enabled = bModify;
        MoveDownUdfItemButton.Enabled = bModify;
        MoveUpUdfItemButton2.Enabled = bModify;
        MoveDownUdfItemButton2.Enabled = bModify;

        // The move-to submit also follows bInsertOrModify, even though the move buttons themselves
        // follow the modify right.
        UdfItemSubmitButton.Enabled = bInsertOrModify;
        UdfFolderSubmitButton.Enabled = bInsertOrModify;
        UdfAlphanumericSubmitButton.Enabled = bInsertOrModify;
        UdfFormulaSubmitButton.Enabled = bInsertOrModify;
        UdfNumericSubmitButton.Enabled = bInsertOrModify;
        UdfDateSubmitButton.Enabled = bInsertOrModify;
        UdfTableSubmitButton.Enabled = bInsertOrModify;
        UdfYesNoSubmitButton.Enabled = bInsertOrModify;
        UdfMoveToSubmitButton.Enabled = bInsertOrModify;

        // fields
        UdfFolderInactive.Enabled = bInsertOrModify;
        // Text boxes are made ReadOnly so their values stay readable, while checkboxes and lists
        // are disabled instead.
        UdfItemName.ReadOnly = !bInsertOrModify;
        UdfItemRequestedBy.Enabled = bInsertOrModify;
        UdfItemInactive.Enabled = bInsertOrModify;
        UdfItemDefault.Enabled = bInsertOrModify;

        UdfAlphanumericName.ReadOnly = !bInsertOrModify;
        UdfAlphanumericAddedToCompany.Enabled = bInsertOrModify;
        UdfAlphanumericAddedToIndividual.Enabled = bInsertOrModify;
        UdfAlphanumericAddedToContact.Enabled = bInsertOrModify;
        UdfAlphanumericMandatory.Enabled = bInsertOrModify;
        UdfAlphanumericEncrypted.Enabled = bInsertOrModify;
        UdfAlphanumericInactive.Enabled = bInsertOrModify;
        UdfAlphanumericMaximumCharacters.ReadOnly = !bInsertOrModify;
        UdfAlphanumericOwner.Enabled = bInsertOrModify;
        UdfAlphanumericReadAccess.Enabled = bInsertOrModify;
        UdfAlphanumericRequestedBy.Enabled = bInsertOrModify;
        UdfAlphanumericDescription.ReadOnly = !bInsertOrModify;

        UdfFormulaName.ReadOnly = !bInsertOrModify;
        UdfFormulaAddedToCompany.Enabled = bInsertOrModify;
        UdfFormulaAddedToIndividual.Enabled = bInsertOrModify;
        UdfFormulaAddedToContact.Enabled = bInsertOrModify;
        UdfFormulaEncrypted.Enabled = bInsertOrModify;
        UdfFormulaInactive.Enabled = bInsertOrModify;
        UdfFormulaMaximumCharacters.ReadOnly = !bInsertOrModify;
        UdfFormulaOwner.Enabled = bInsertOrModify;
        UdfFormulaReadAccess.Enabled = bInsertOrModify;
        UdfFormulaRequestedBy.Enabled = bInsertOrModify;
        UdfFormulaDescription.ReadOnly = !bInsertOrModify;

        UdfNumericName.ReadOnly = !bInsertOrModify;
        UdfNumericAddedToCompany.Enabled = bInsertOrModify;
        UdfNumericAddedToIndividual.Enabled = bInsertOrModify;
        UdfNumericAddedToContact.Enabled = bInsertOrModify;
        UdfNumericMandatory.Enabled = bInsertOrModify;
        UdfNumericInactive.Enabled = bInsertOrModify;
        UdfNumericDecimalPlaces.ReadOnly = !bInsertOrModify;
        UdfNumericOwner.Enabled = bInsertOrModify;
        UdfNumericReadAccess.Enabled = bInsertOrModify;
        UdfNumericRequestedBy.Enabled = bInsertOrModify;
        UdfNumericDescription.ReadOnly = !bInsertOrModify;

        UdfDateName.ReadOnly = !bInsertOrModify;
        UdfDateAddedToCompany.Enabled = bInsertOrModify;
        UdfDateAddedToIndividual.Enabled = bInsertOrModify;
        UdfDateAddedToContact.Enabled = bInsertOrModify;
        UdfDateMandatory.Enabled = bInsertOrModify;
        UdfDateInactive.Enabled = bInsertOrModify;
        UdfDateIncludeInHotlist.Enabled = bInsertOrModify;
        UdfDateAnnuallyRecurringEvent.Enabled = bInsertOrModify;
        UdfDateRetainYear.Enabled = bInsertOrModify;
        UdfDateOwner.Enabled = bInsertOrModify;
        UdfDateReadAccess.Enabled = bInsertOrModify;
        UdfDateRequestedBy.Enabled = bInsertOrModify;
        UdfDateDescription.ReadOnly = !bInsertOrModify;

        UdfTableName.ReadOnly = !bInsertOrModify;
        UdfTableAddedToCompany.Enabled = bInsertOrModify;
        UdfTableAddedToIndividual.Enabled = bInsertOrModify;
        UdfTableAddedToContact.Enabled = bInsertOrModify;
        UdfTableMandatory.Enabled = bInsertOrModify;
        UdfTableInactive.Enabled = bInsertOrModify;
        UdfTableSingleSelection.Enabled = bInsertOrModify;
        UdfTableOwner.Enabled = bInsertOrModify;
        UdfTableReadAccess.Enabled = bInsertOrModify;
        UdfTableRequestedBy.Enabled = bInsertOrModify;
        UdfTableDescription.ReadOnly = !bInsertOrModify;

        UdfYesNoName.ReadOnly = !bInsertOrModify;
        UdfYesNoAddedToCompany.Enabled = bInsertOrModify;
        UdfYesNoAddedToIndividual.Enabled = bInsertOrModify;
        UdfYesNoAddedToContact.Enabled = bInsertOrModify;
        UdfYesNoInactive.Enabled = bInsertOrModify;
        UdfYesNoMandatory.Enabled = bInsertOrModify;
        UdfYesNoOwner.Enabled = bInsertOrModify;
        UdfYesNoReadAccess.Enabled = bInsertOrModify;
        UdfYesNoRequestedBy.Enabled = bInsertOrModify;
        UdfYesNoDescription.ReadOnly = !bInsertOrModify;
    }

    /// <summary>
    /// Stores one setup. It inserts when the setup has never been stored or when a clone is in
    /// progress, and updates otherwise. The insert path repositions the setup and copies table
    /// items from the clone source. Both paths then optionally write the description, record the
    /// key to highlight, and, for a folder clone, copy the source folder's contents within the
    /// current scope.
    /// </summary>
    private void WriteToDatabase(UdfSetup setup, bool writeDescription, string description)
    {
        bool bCloneUdfSetupFolderContents = false;
        UdfSetup cloneSetup = GetCurrentCloneUdfSetupFromSession();
        string cloneFromFolderKey = "";
        // Any clone source means insert; only a folder source supplies cloneFromFolderKey, which
        // later triggers the contents copy.
        if (cloneSetup != null)
        {
            bCloneUdfSetupFolderContents = true;
            if (cloneSetup.GetType().Equals(typeof(UdfSetupFolder))) cloneFromFolderKey = cloneSetup.Key; 
        }

        UdfAccess udfAccess = CreateUdfAccess();
        // An empty Creator marks a setup that has not been stored yet; a clone is inserted even
        // when Creator is filled.
        if (setup.Creator.Value.Length == 0 || bCloneUdfSetupFolderContents)
        {
            udfAccess.UdfSetupInsert(setup);
            // Repositioning runs right after the insert, because it moves the stored setup by its
            // key.
            MoveUpNewUDFSetup(udfAccess, setup, GetSelectedUdfSetupFromSession());         
            //
            // if we are cloning then we must clone the yes/no subfields
            //
            UdfSetup cloneUdfSetup = GetCurrentCloneUdfSetupFromSession();
            // The type is matched by exact runtime name. For a yes/no table, the new setup's items
            // are read back (exactly two are expected) and overwritten from the source; a plain
            // table's items are inserted one by one instead.
            if (cloneUdfSetup != null && "UdfSetupYesNoTable" == cloneUdfSetup.GetType().Name)
            {
                // read the this udfsetyp for its items (which will be two later on)
                try
                {
                    UdfSetupYesNoTable tse = (UdfSetupYesNoTable)ReadTableUdfSetup(setup.Key);
                    //
                    // make sure it only has two values
                    //
                    if (2 == tse.Items.Count) 
                    {
                        // the "correct" answer (true/false) will be the true (i.e. NOT INACTIVE) one
                        UdfSetupTableItem noActive = null;
                        // Source items are split by Default: the item with Default 1 becomes
                        // noActive and any other becomes noInactive; if two items share a value,
                        // the later one wins.
                        UdfSetupTableItem noInactive = null;
                        foreach (UdfSetupTableItem yesItem in ((UdfSetupYesNoTable)cloneUdfSetup).Items)
                        {
                            if (1 == yesItem.Default.Value)
                            {
                                noActive = yesItem;
                            }
                            else
                            {
                                noInactive = yesItem;
                            }
                        }
                        // update yes/no items with the "correct" data
                        int index = 0;
                        // Each new item takes the sort value, inactive flag, name, owner, read
                        // access and requested-by of the source item with the matching Default
                        // value, then is written back.
                        foreach (UdfSetupTableItem noItem in tse.Items)
                        {
                            // this is retundant, but easier to understand, I think
                            if (1 == noItem.Default.Value)
                            {
                                noItem.AlternateSortValue.Value = noActive.AlternateSortValue.Value;
                                noItem.IsInactive.Value = noActive.IsInactive.Value;
                                noItem.Name.Value = noActive.Name.Value;
                                noItem.Owner.Value = noActive.Owner.Value;
                                noItem.ReadAccess.Value = noActive.ReadAccess.Value;
                                noItem.RequestedBy.Value = noActive.RequestedBy.Value;
                            }
                            else
                            {
                                noItem.AlternateSortValue.Value = noInactive.AlternateSortValue.Value;
                                noItem.IsInactive.Value = noInactive.IsInactive.Value;
                                noItem.Name.Value = noInactive.Name.Value;
                                noItem.Owner.Value = noInactive.Owner.Value;
                                noItem.ReadAccess.Value = noInactive.ReadAccess.Value;
                                noItem.RequestedBy.Value = noInactive.RequestedBy.Value;
                            }
                            // write it to the database
                            UdfSetupTableItem item = noItem;
                            udfAccess.UdfSetupTableItemUpdate(setup.Key, ref item);
                            index++;
                            // After the second item is written, the sort values are compared as
                            // strings, so "10" orders before "9". Example: noActive "1" and
                            // noInactive "2" give "1" < "2", and the second new item is moved down
                            // once.
                            if (2 == index)
                            {
                                // compare noActive and noInactive's asv's
                                if (0 > noActive.AlternateSortValue.ToString().CompareTo(noInactive.AlternateSortValue.ToString()))
                                {
                                    udfAccess.UdfSetupTableItemMoveDown(noItem.Key);
                                }
                            }
                        }
                    }
                }
                catch (System.Exception )
                {
                }
            }
            else if (cloneUdfSetup != null && "UdfSetupTable" == cloneUdfSetup.GetType().Name) // copy all items
            {
                // insert all items
                foreach (UdfSetupTableItem curItem in ((UdfSetupTable)cloneUdfSetup).Items)
                {
                    // A foreach variable cannot be passed by ref, so it is copied into a local
                    // first.
                    UdfSetupTableItem item = curItem;
                    udfAccess.UdfSetupTableItemInsert(setup.Key, ref item);
                }
            }
        }
        else udfAccess.UdfSetupUpdate(setup);
        // The description is written after both insert and update, so it applies to the setup that
        // has just been stored.
        if (writeDescription) udfAccess.SetUdfSetupDescription(setup, description);
        // store the setup key to be highlighted on reload
        Session["NewlyInsertedUDFKey"] = setup.Key;

        // The new folder is the destination and the clone source folder is the origin. The scope
        // comes from the session code; an unrecognised code copies nothing.
        if (0 < cloneFromFolderKey.Length)
        {
            if (0 == Session["UdfClient"].ToString().CompareTo("AB"))
            {
                udfAccess.UdfSetupCloneAbEntryFolderContents(setup.Key, cloneFromFolderKey);
            }
            else if (0 == Session["UdfClient"].ToString().CompareTo("OPP"))
            {
                udfAccess.UdfSetupCloneOpportunityFolderContents(setup.Key, cloneFromFolderKey);
            }
            else if (0 == Session["UdfClient"].ToString().CompareTo("CS"))
            {
                udfAccess.UdfSetupCloneCSCaseFolderContents(setup.Key, cloneFromFolderKey);
            }
            else if (0 == Session["UdfClient"].ToString().CompareTo("CAM"))
            {
                udfAccess.UdfSetupCloneCampaignFolderContents(setup.Key, cloneFromFolderKey);
            }
            else if (0 == Session["UdfClient"].ToString().CompareTo("USER"))
            {
                udfAccess.UdfSetupCloneUserFolderContents(setup.Key, cloneFromFolderKey);
            }
        }
    }

    /// <summary>
    /// Moves a newly inserted setup next to the selected one. Nothing happens unless both setups
    /// exist and both have non-empty sort values, and both values must parse as Int64.
    /// </summary>
    private void MoveUpNewUDFSetup(UdfAccess udfAccess, UdfSetup newSetup, UdfSetup selectedSetup)
    {
        if (newSetup != null && "" != newSetup.AlternateSortValue.Value &&
            selectedSetup != null && "" != selectedSetup.AlternateSortValue.Value)
        {
            Int64 newSetupSortValue = Convert.ToInt64(newSetup.AlternateSortValue.Value);
            Int64 selectedSetupSortValue = Convert.ToInt64(selectedSetup.AlternateSortValue.Value);

            // When a folder is selected, the setup is moved up once for each setup counted in the
            // same folder, instead of comparing sort values.
            if (selectedSetup.GetType().Equals(typeof(UdfSetupFolder)))
            {
                // a new setup inserted below a folder is based on alternate sort value.
                // that implies that it must be moved below all setup items in that folder,
                // but that's NOT necessarily trustable when concurrent users are setting UDFs.
                // we should query how many setup are in the same folder, and base on that
                // to say how many times to move up.

                int numberOfSetupInTheSameFolder = udfAccess.GetNumberOfUdfSetupInTheSameFolder(newSetup);
                for (int index = 0; index < numberOfSetupInTheSameFolder; index++)
                {
                    udfAccess.UdfSetupMoveUp(newSetup.Key);
                }
                return;
            }
            // Otherwise the setup moves up one step at a time, rereading its sort value after each
            // step, until the value is at or below the selected one; then one down-move follows.
            // Example: selected 5 and new 8 move up until the reread value is 5 or less, and the
            // setup ends one step below that position.
            while (newSetupSortValue > selectedSetupSortValue)
            {
                udfAccess.UdfSetupMoveUp(newSetup.Key);
                UdfSetup movedSetup = new UdfSetup();
                movedSetup = this.ReadUdfSetup(newSetup.Key);
                newSetupSortValue = Convert.ToInt64(movedSetup.AlternateSortValue.Value);
            }
            udfAccess.UdfSetupMoveDown(newSetup.Key);
        }
    }

    /// <summary>
    /// Expands every ancestor up to the root so that currentNode becomes visible; the node itself
    /// is not expanded.
    /// </summary>
    private void ExpandParentFolders(TreeNode currentNode)
    {
        TreeNode parentNode = currentNode.Parent;
        if (parentNode != null)        
        {
            parentNode.Expand();
            ExpandParentFolders(parentNode);
        }

    }
    /// <summary>
    /// Inserts or updates a table item under the setup held in the "UdfSetupEdit" slot. As with
    /// setups, an empty Creator marks an item that has not been stored yet.
    /// </summary>
    private void WriteItemToDatabase(UdfSetupTableItem setup)
    {
        UdfAccess udfAccess = CreateUdfAccess();
        if (setup.Creator.Value.Length == 0)
        {
            udfAccess.UdfSetupTableItemInsert(GetCurrentUdfSetupFromSession().Key, ref setup);
            udfAccess.UdfSetupTableItemMoveUp(setup.Key);
            udfAccess.UdfSetupTableItemMoveDown(setup.Key);
        }
        else udfAccess.UdfSetupTableItemUpdate(GetCurrentUdfSetupFromSession().Key, ref setup);
    }
    /// <summary>
    /// Parses the "type@key" selection and expects at least one '@'. Example: "FO@k1" gives "k1", a
    /// folder, while any other type gives the selected setup's parent folder. An empty selection
    /// gives "" (the root), and a setup that cannot be read gives null.
    /// </summary>
    private string GetParentFolderKeyOfSelection()
    {
        string folderKey = "";
        string selectedPath = CurrentSelectedTreeNodeValuePath.Value;
        if (0 < selectedPath.Length)
        {
            string[] tokens = selectedPath.Split('@');
            string instanceIdentity = tokens[1];            
            if (0 == tokens[0].CompareTo("FO")) // if is a folder
            {
                folderKey = instanceIdentity;
            }
            else
            {
                UdfSetup selectedSetup = ReadUdfSetup(instanceIdentity);
                if (selectedSetup == null)
                    return null;
                folderKey = selectedSetup.ParentFolder.Value;
            }
        }
        return folderKey;
    }
    private string ReadUdfSetupDescription(string udfSetupKey)
    {
        UdfAccess udfAccess = CreateUdfAccess();
        return udfAccess.GetUdfSetupDescription(udfSetupKey);
    }
    /// <summary>
    /// Reads one setup by key within the current scope and takes the first match. Any exception,
    /// such as an empty result, is swallowed, and null is returned; null is also returned for an
    /// unrecognised scope code.
    /// </summary>
    private UdfSetup ReadUdfSetup(string udfSetupKey)
    {
        UdfAccess udfAccess = CreateUdfAccess();
        UdfSetup setup = null;
        try
        {
            if (0 == Session["UdfClient"].ToString().CompareTo("AB"))
            {
                setup = udfAccess.ReadAbEntryUdfSetupList(MxSearchString.MakeKEY(udfSetupKey))[0];
            }
            else if (0 == Session["UdfClient"].ToString().CompareTo("OPP"))
            {
                setup = udfAccess.ReadOpportunityUdfSetupList(MxSearchString.MakeKEY(udfSetupKey))[0];
            }
            else if (0 == Session["UdfClient"].ToString().CompareTo("CS"))
            {
                setup = udfAccess.ReadCSCaseUdfSetupList(MxSearchString.MakeKEY(udfSetupKey))[0];
            }
            else if (0 == Session["UdfClient"].ToString().CompareTo("CAM"))
            {
                setup = udfAccess.ReadCampaignUdfSetupList(MxSearchString.MakeKEY(udfSetupKey))[0];
            }
            else if (0 == Session["UdfClient"].ToString().CompareTo("USER"))
            {
                setup = udfAccess.ReadUserUdfSetupList(MxSearchString.MakeKEY(udfSetupKey))[0];
            }
        }
        catch
        {
        }
        return setup;
    }

    /// <summary>
    /// Same lookup as ReadUdfSetup with an extra true argument; the yes/no clone path in
    /// WriteToDatabase uses it where the setup's table items are needed.
    /// </summary>
    private UdfSetup ReadTableUdfSetup(string udfSetupKey)
    {
        UdfAccess udfAccess = CreateUdfAccess();
        UdfSetup setup = null;
        try
        {
            if (0 == Session["UdfClient"].ToString().CompareTo("AB"))
            {
                setup = udfAccess.ReadAbEntryUdfSetupList(MxSearchString.MakeKEY(udfSetupKey), true)[0];
            }
            else if (0 == Session["UdfClient"].ToString().CompareTo("OPP"))
            {
                setup = udfAccess.ReadOpportunityUdfSetupList(MxSearchString.MakeKEY(udfSetupKey), true)[0];
            }
            else if (0 == Session["UdfClient"].ToString().CompareTo("CS"))
            {
                setup = udfAccess.ReadCSCaseUdfSetupList(MxSearchString.MakeKEY(udfSetupKey), true)[0];
            }
            else if (0 == Session["UdfClient"].ToString().CompareTo("CAM"))
            {
                setup = udfAccess.ReadCampaignUdfSetupList(MxSearchString.MakeKEY(udfSetupKey), true)[0];
            }
            else if (0 == Session["UdfClient"].ToString().CompareTo("USER"))
            {
                setup = udfAccess.ReadUserUdfSetupList(MxSearchString.MakeKEY(udfSetupKey), true)[0];
            }
        }
        catch
        {
        }
        return setup;
    }
    /// <summary>
    /// Save-as: an empty selection and a selected folder (type "FO") are ignored, and the key is
    /// empty when the value has no '@'. Rights are applied with bInsert true, so the editor follows
    /// the insert right before StartEdit opens it.
    /// </summary>
    protected void SaveAsButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();
        string selectedPath = CurrentSelectedTreeNodeValuePath.Value;
        if (0 < selectedPath.Length)
        {
            string[] tokens = selectedPath.Split('@');
            string selectedTypeChar = tokens[0];
            if (selectedTypeChar == "FO")
                return;

            string selectedKey = string.Empty;
            if (tokens.Length > 1)
            {
                selectedKey = tokens[1];
            }
            EnableDisableControlsForUserRights(true);
            // don't create a new item - just clone it
            StartEdit(selectedTypeChar, selectedKey, true);
        }
    }
}
