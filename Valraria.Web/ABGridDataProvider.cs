/*
 * Backs the address book grid: it builds the toolbar and column-setup combo, reads grid rows,
 * icons, colours and status data through the Master access objects, and answers client commands.
 * The Value of the column-setup combo is the shared state: it is set when the toolbar loads and
 * checked by ValidateColumnSetup, and every view read, added or updated row and report total uses
 * it. Session keys carry hand-offs between requests. LASTSEARCH, RUNLASTCATALOGSEARCH and
 * UNDOSEARCH store a search string, or a column setup id, that the next OnInitAll or OnColumnData
 * reads and then removes. Undo states are kept in a SearchHistory that belongs to this provider
 * instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Text;
using System.Configuration;

using Valraria.Data;
using MaxWeb = Valraria.Web;
using Valraria.Employee;
using Valraria.Administrator;
using Valraria.Web.UI.MaxGrid;
using System.DirectoryServices;

public class ABGridDataProvider : MaxGrid2DataProvider
{
    /// <summary>
    /// Session key for the grid's current search string. OnInitAll reads it, client commands write
    /// it, and ConvertAbEntries appends keys to it.
    /// </summary>
    public const string SearchStringSessionID = "_ab_SearchString";
    /// <summary>
    /// Session key for a column setup id set by UNDOSEARCH. OnColumnData reads it once and then
    /// removes it.
    /// </summary>
    public const string ColSetupIdSessionID = "_ab_SearchString_ColSetupId";
    /// <summary>
    /// Session key that OnColumnData fills with the combo value. OnInitAll saves it with the
    /// current keys when it records an undo state.
    /// </summary>
    public const string PrevColSetupIdSessionKey = "_ab_SearchString_PrevColSetupKey";

    /// <summary>
    /// Looked up in session on every access rather than cached, so each localized string comes from
    /// the manager current for the request.
    /// </summary>
    private StrResourceMgr m_StrResMgr { get { return (StrResourceMgr)Page.Session["StringResourceManager"]; } }

    #region Start up ...
    /// <summary>
    /// Undo stack of earlier result key sets and their column setups. It is filled in OnInitAll,
    /// popped by UNDOSEARCH, and cleared by FLIST searches, narrow-by-selection and CLEARUNDO.
    /// </summary>
    private SearchHistory searchHistory;
    public ABGridDataProvider(AddressBookMaster master, string logString, User curUser)
        : base(master, logString, curUser)
    {
        // The clear-grid search is a KEY search built from the key of a freshly made AbEntry.
        SearchStringToClearGrid = Search.KEY(new AbEntry().Key);
        searchHistory = new SearchHistory();
    }
    #endregion

    #region Tool bar ...
    /// <summary>
    /// Fallback column setup name passed to ColumnSetupSelection.Get when the user has no stored
    /// choice for the address book grid.
    /// </summary>
    const string DEFAULT_ADDRESSBOOK_COLUMNSETUP = "*Default Address Book View";
    /// <summary>
    /// Combo whose Value is the selected column setup key. Row reads, validation, report totals and
    /// the integration key all use it.
    /// </summary>
    MaxGrid2ToolbarElement ColumnSetupElement;
    MaxGrid2ToolbarElement AddCompanyButtonElement;
    MaxGrid2ToolbarElement AddIndividualButtonElement;
    MaxGrid2ToolbarElement AddContactButtonElement;
    MaxGrid2ToolbarElement DeleteButtonElement;
    MaxGrid2ToolbarSeparator Separator1;
    MaxGrid2ToolbarSeparator Separator2;
    MaxGrid2ToolbarSeparator Separator3;

    MaxGrid2ToolbarLabel Label1;

    /// <summary>
    /// Created once on the first toolbar load, then asked to assign its buttons on every load.
    /// </summary>
    IntegrationHelper integrationHelper;

    public override void OnBeforeExtraData()
    {
    }

    /// <summary>
    /// Only deletes when the user has the delete right and full access to the key. A key that fails
    /// to delete stays in the grid, unless the failure is MxFindObjectException: that means the
    /// record is already gone, so it is removed from the grid as well.
    /// </summary>
    public override void OnDeleteRecords(ArrayList ToDelete)
    {
        AbEntryAccess access = Master.CreateAbEntryAccess(LoginString);
        ArrayList removedOnes = new ArrayList();
        if (CurrentUser.Rights.AbEntryDelete.Value)
        {
            foreach (string key in ToDelete)
            {
                if (access.IsFullAccessGranted(key))
                {
                    try
                    {
                        access.Delete(key);
                        removedOnes.Add(key);
                    }
                    catch (MxFindObjectException)
                    {
                        removedOnes.Add(key);
                    }
                    catch
                    {
                    }
                }
            }
        }

        // Runs even without the delete right, in which case removedOnes is empty and no grid rows
        // are dropped.
        RecordsToRemove.AddRange(removedOnes);
    }

    public override void OnToolbarChange(string Id, string Value)
    {
        if (Id == "ColumnSetup")
        {
            // Stores the new combo value as the user's address book choice, so
            // LoadColumnSetupElement restores it on later loads.
            ColumnSetupSelection sel = new ColumnSetupSelection(Session, Master, LoginString, CurrentUser);
            sel.Put(ColumnSetupSelection.Grid.AddressBook, ColumnSetupElement.Value);

            // This is needed here to clear the columns that're already sent to the gird from previous column setup
            // As the the column set will be re-sent in OnColumnData to override previous column setup specific entries
            ColumnSet.Clear();
        }
    }

    /// <summary>
    /// Each element is built once and kept in a field, so repeated toolbar loads add nothing twice.
    /// The order of the AddElement calls sets the left-to-right order of the toolbar.
    /// </summary>
    public override void OnToolbarData()
    {
        if (ColumnSetupElement == null)
        {
            // The combo must exist before LoadColumnSetupElement runs, because that method fills
            // its items and sets its Value.
            ColumnSetupElement = new MaxGrid2ToolbarElement("ColumnSetup", m_StrResMgr.GetString(-1, "GEN_COL_SETUP_FILTER_LABEL") + ": ", "Select");
            // Load Column Setup items
            LoadColumnSetupElement();
            Toolbar.AddElement(ColumnSetupElement);
        }

        if (Separator1 == null)
        {
            Separator1 = new MaxGrid2ToolbarSeparator();
            Toolbar.AddElement(Separator1);
        }

        if (Label1 == null)
        {
            Label1 = new MaxGrid2ToolbarLabel(m_StrResMgr.GetString(-1, "GEN_ABGRID_TOOLBAR_LABEL"));
            Toolbar.AddElement(Label1);
        }


        if (AddCompanyButtonElement == null)
        {
            AddCompanyButtonElement = new MaxGrid2ToolbarElement("AddCompanyButton", m_StrResMgr.GetString(-1, "GEN_TXT_COMPANY"), "Button",
                                                        Page.ResolveClientUrl("../images/AbGrid/Ico_AB_AddCompany.png"),
                                                        Page.ResolveClientUrl("../images/AbGrid/Ico_AB_AddCompany.png"));
            AddCompanyButtonElement.ShowLabel = true;
            Toolbar.AddElement(AddCompanyButtonElement);
        }

        if (AddIndividualButtonElement == null)
        {
            AddIndividualButtonElement = new MaxGrid2ToolbarElement("AddIndividualButton", m_StrResMgr.GetString(-1, "GEN_TXT_IND"), "Button",
                                                                        Page.ResolveClientUrl("../images/AbGrid/Ico_AB_AddIndividual.png"),
                                                                        Page.ResolveClientUrl("../images/AbGrid/Ico_AB_AddIndividual.png"));
            AddIndividualButtonElement.ShowLabel = true;
            Toolbar.AddElement(AddIndividualButtonElement);
        }

        if (AddContactButtonElement == null)
        {
            AddContactButtonElement = new MaxGrid2ToolbarElement("AddContactButton", m_StrResMgr.GetString(-1, "GEN_TXT_CONTACT"), "Button",
                                                                        Page.ResolveClientUrl("../images/AbGrid/Ico_AB_AddContact.png"),
                                                                        Page.ResolveClientUrl("../images/AbGrid/Ico_AB_AddContact.png"));
            AddContactButtonElement.ShowLabel = true;
            Toolbar.AddElement(AddContactButtonElement);
        }

        if (Separator2 == null)
        {
            Separator2 = new MaxGrid2ToolbarSeparator();
            Toolbar.AddElement(Separator2);
        }

        if (DeleteButtonElement == null)
        {
            DeleteButtonElement = new MaxGrid2ToolbarElement("DeleteButton", m_StrResMgr.GetString(-1, "GEN_DIALOG_DEL"), "Button",
                                                           Page.ResolveClientUrl("../images/AllGrids/Ico_Delete.png"),
                                                            Page.ResolveClientUrl("../images/AllGrids/Ico_Delete_disable.png"));
            Toolbar.AddElement(DeleteButtonElement);
        }

        if (Separator3 == null)
        {
            Separator3 = new MaxGrid2ToolbarSeparator();
            Toolbar.AddElement(Separator3);
        }

        if (integrationHelper == null)
        {
            integrationHelper = new IntegrationHelper(Page.Page, Toolbar, m_StrResMgr);
        }

        // Runs on every toolbar load, including those after the first, whereas the elements above
        // are added only once.
        integrationHelper.AssignButtons();
    }

    /// <summary>
    /// Rebuilds the combo items from the address book column setups. It is called on the first
    /// toolbar load and again by REFRESHCOLUMNSETUP.
    /// </summary>
    void LoadColumnSetupElement()
    {
        ColumnSetupAccess colSetupAccess = Master.CreateColumnSetupAccess(LoginString);
        ColumnSetupList abEntryColSetups = colSetupAccess.ReadAbEntryColumnSetupList();

        if (abEntryColSetups.Count == 0)
        {
            // With no setups the combo stays empty. The message set here makes ValidateColumnSetup
            // return null, so no columns or rows are read.
            ColumnSet.ExceptionMessage = m_StrResMgr.GetString(-1, "MSG_ABOOK_NO_COLUMN_FOUND");
        }
        else
        {
            abEntryColSetups = MaxData.SortColumnSetupList(abEntryColSetups);
        }

        ColumnSetupSelection columnSetupSelection = new ColumnSetupSelection(Session, Master, LoginString, CurrentUser);

        // Items are cleared first so a refresh replaces the list rather than adding to it.
        ColumnSetupElement.Items.Clear();
        // Set the current value in the column setup combo
        ColumnSetupElement.Value = columnSetupSelection.Get(ColumnSetupSelection.Grid.AddressBook, DEFAULT_ADDRESSBOOK_COLUMNSETUP);
        foreach (ColumnSetup colSetup in abEntryColSetups)
        {
            // If the column set is not set ,the first column set in the combo is used
            if (ColumnSetupElement.Value == null)
            {
                // Only the first setup in the sorted list can be picked here, because later
                // iterations see a non-null Value.
                ColumnSetupElement.Value = colSetup.Key;
            }

            ColumnSetupElement.AddItem(colSetup.Key, colSetup.Name.Value);
        }
    }

    /// <summary>
    /// Runs when the grid asks for its columns. It records the current selection as the previous
    /// setup, and it applies a column setup that an undo left in session.
    /// </summary>
    public override void OnColumnData()
    {
        Session[PrevColSetupIdSessionKey] = ColumnSetupElement.Value;

        if (Session[ColSetupIdSessionID] != null)
        {
            // UNDOSEARCH stored the id of the setup that was active when the restored search was
            // saved. Each item key is converted to an id to find that setup among the combo items.
            int oldColumnSetupId = Convert.ToInt32(Session[ColSetupIdSessionID]);
            foreach (object colSetupElement in ColumnSetupElement.Items)
            {
                MaxGrid2ToolbarElementItem elementItem = colSetupElement as MaxGrid2ToolbarElementItem;
                if (ColumnSetup.ConvertToId(elementItem.KeyValue) == oldColumnSetupId)
                {
                    ColumnSetupElement.Value = elementItem.KeyValue;
                    // Persists the restored setup and clears ColumnSet, so the check below
                    // rebuilds the columns for it.
                    this.OnToolbarChange("ColumnSetup", elementItem.KeyValue);
                    break;
                }
            }

            // Removed whether or not a matching item was found, so the restore happens at most
            // once per undo.
            Session.Remove(ColSetupIdSessionID);
        }

        // ColumnSet is cleared by OnToolbarChange and REFRESHCOLUMNSETUP. An empty set is the
        // signal to rebuild it from the selected setup.
        if (ColumnSet.IsEmpty())
        {
            this.UpdateColumnSet();
        }
    }

    private void UpdateColumnSet()
    {
        ColumnSetupAccess colSetupAccess = Master.CreateColumnSetupAccess(LoginString);

        string errorTitle = m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogErrorMissing");

        // Validate the selected column setup is actually exists
        ColumnList columnList = ValidateColumnSetup(ColumnSetupElement.Value, colSetupAccess
                  , ColumnSetupSelection.Grid.AddressBook, DEFAULT_ADDRESSBOOK_COLUMNSETUP, errorTitle);


        // A null list means validation failed and has already set ColumnSet.ExceptionMessage, so
        // no columns are added.
        if (columnList != null)
        {
            foreach (Column col in columnList.Values)
            {
                // Width need to be multiplied by 5 as every char is around the width of 8px on the server but
                // average on the client is around 12px.
                // The difference is around 7px,  70 % diffrence - 12/8
                // So if we just multiply by 5 that covers the 70%+30% unkown, so shoud cover the case when there 
                // are multiple character on the client side
                ColumnSet.AddColumn(
                    new MaxGrid2Column(col.Header.Value, col.Width.Value * 5, col.IncludeIcon.Value)
                );
            }
        }
    }

    /// <param name="colSetupAccess">initialized column setup access</param>
    /// <param name="gridType">Grid type</param>
    /// <param name="defaultColumnSetup">the default column setup</param>
    /// <returns>the sorted column list that contains all the
    /// column in the column setup</returns>
    protected ColumnList ValidateColumnSetup(string ColumnSetupKey
        , ColumnSetupAccess colSetupAccess
        , ColumnSetupSelection.Grid gridType
        , String defaultColumnSetup, string MessageColumnSetupDisappeared)
    {
        // There some error for reading in column set up search string
        if (ColumnSet.ExceptionMessage != string.Empty)
        {
            // A message left by LoadColumnSetupElement or by an earlier call short-circuits
            // validation; callers treat null as failure.
            return null;
        }

        ColumnList columns = null;

        // If the column setup key is valid we will read from database
        if (!string.IsNullOrEmpty(ColumnSetupKey))
        {
            columns = colSetupAccess.ReadColumnList(ColumnSetupKey, true);
        }

        // If the coulmn set is invalid then we need reset the column set to the original value.
        if (columns == null || columns.Count <= 0)
        {
            // Get "Company view" (Default column setup) from ColumnSetupSelection
            ColumnSetupSelection columnSetupSelection = new ColumnSetupSelection(Session, Master, LoginString, CurrentUser);
            // Clearing the stored choice first means Get returns the default setup rather than the
            // setup that just failed.
            columnSetupSelection.Clear(gridType);
            ColumnSetupElement.Value = columnSetupSelection.Get(gridType, defaultColumnSetup, false);

            // Notice already the default column setup might be the column setup previsouly attached to the session
            if (!string.IsNullOrEmpty(ColumnSetupElement.Value))
            {
                // This reads with the newly chosen value in the combo, not with the ColumnSetupKey
                // parameter.
                columns = colSetupAccess.ReadColumnList(ColumnSetupElement.Value, true);
            }

            // If the column setup is still to NULL, it would cause problem in MaxGrid.js 
            // So better to fail here
            if (columns == null || columns.Count <= 0)
            {
                // Setting the message also makes later calls in this request return null at once.
                ColumnSet.ExceptionMessage = m_StrResMgr.GetString(-1, "MSG_ABOOK_NO_COLUMN_FOUND");

                return null;
            }
        }

        return columns;
    }

    #endregion

    #region Column set up ...
    /// <summary>
    /// Builds the grid rows. It registers the icon table, resolves the search string, records an
    /// undo state if a search command asked for one, and reads the view for the validated column
    /// setup.
    /// </summary>
    public override DataTable OnInitAll()
    {
        PrepareIconData();

        ColumnSetupAccess access = Master.CreateColumnSetupAccess(LoginString);

        string queryString = Page.Session[SearchStringSessionID] as string;
        if (queryString == null)
        {
            // Used when no search string is stored in session. It is a fixed LastName LIKE search.
            queryString = "LIKE(LastName,\"SomeCrazYNamEThaTnOOneWouLdEveRCOmEUpwITh\")";
        }
        // Favorite-list searches start a fresh undo history.
        if (queryString.StartsWith("FLIST(")) // some other places can call this.
        {
            searchHistory.Clear();
        }
        queryString = Search.OptimizeLIST(queryString);

        // Read before validation so the row limit also applies to the view reads below.
        int userWant = GetMaximumOfRecordsToRead(queryString);

        DataTable table = new DataTable("GridData");

        string errorTitle = m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogErrorMissing");
        // Validate the selected column setup is actually exists
        // And make sure you get the result from same column setup selected when initializing, or else
        // Column setup will be unsynchronized between the client and the server
        ColumnList columnList = ValidateColumnSetup(ColumnSetupElement.Value, access
                  , ColumnSetupSelection.Grid.AddressBook, DEFAULT_ADDRESSBOOK_COLUMNSETUP, errorTitle);

        if (columnList != null)
        {
            // LASTSEARCH and RUNLASTCATALOGSEARCH set this flag. The keys on screen and the setup
            // recorded in OnColumnData are pushed as an undo state before the new search replaces
            // them.
            if (Session["__SaveListForUndoFlag"] != null) // this session key is set when last/any a/b search run.
            {
                Session.Remove("__SaveListForUndoFlag");
                searchHistory.Add(this.AllKeys, Session[PrevColSetupIdSessionKey] as string);
            }

            table = access.ReadAbEntryView(ColumnSetupElement.Value, queryString, userWant
                , System.Globalization.CultureInfo.CurrentCulture.ToString());

            if (Session["__SearchAbEntryByNotes_SpecialForContactParent__"] != null)
            {
                // The stored value is a bit mask passed to ConvertSearchStringForSearchByNotes;
                // its bits pick which parent entries are kept.
                int reason = Convert.ToInt32(Session["__SearchAbEntryByNotes_SpecialForContactParent__"]);
                queryString = this.ConvertSearchStringForSearchByNotes(queryString, reason);

                Session.Remove("__SearchAbEntryByNotes_SpecialForContactParent__");
            }

            // The view is read with queryString as it now stands, which the notes step above may
            // have rewritten into a key LIST.
            table = access.ReadAbEntryView(ColumnSetupElement.Value, queryString, userWant
                 , System.Globalization.CultureInfo.CurrentCulture.ToString());

            // Hands the search string and the rows read to ResetSearchString.
            this.ResetSearchString(SearchStringSessionID, table);
        }
        else if (ColumnSet.ExceptionMessage == string.Empty)
        {
            // Validation may fail without leaving a message only if no message was set at all.
            // This branch reports the missing setup in that case; otherwise the existing message
            // is the one shown.
            SetError(m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogErrorMissing"));
        }

        return table;
    }

    /// <summary>
    /// Turns a search into a LIST of keys. Non-contact results are kept as they are, and each
    /// contact is replaced by its parent when the parent's type matches the reason bit. For
    /// example, reason 1 keeps parents of type 10 and reason 2 keeps parents of type 12. Reason 3
    /// acts like reason 1, because of the else-if.
    /// </summary>
    private string ConvertSearchStringForSearchByNotes(string searchString, int reason)
    {
        AbEntryAccess access = Master.CreateAbEntryAccess(LoginString);
        AbEntryList abEntryList = access.ReadList(searchString);
        List<String> deleteNow = new List<string>();
        List<String> contactParentsKeys = new List<string>();
        // each kind of object has it own search processing.
        foreach (AbEntry ab in abEntryList)
        {
            if (11 == ObjectType.GetObjectType(ab.Key)) // contact
            {
                // Only parent keys are gathered; the contacts themselves are not added to the
                // result.
                contactParentsKeys.Add(((Contact)ab).ParentKey.Value);
            }
            else
            {
                deleteNow.Add(ab.Key);
            }
        }
        string contactParentsQueryString = MxSearchString.MakeLIST(contactParentsKeys.ToArray());
        abEntryList = access.ReadList(contactParentsQueryString);
        bool toDelete;
        foreach (AbEntry ab in abEntryList)
        {
            toDelete = false;
            if ((reason & 1) != 0) // note belongs to contact
            {
                if (ObjectType.GetObjectType(ab.Key) == 10)
                {
                    toDelete = true;
                }
            }
            else if ((reason & 2) != 0) // note belongs to individual
            {
                if (ObjectType.GetObjectType(ab.Key) == 12) // individual
                {
                    toDelete = true;
                }
            }

            if (toDelete)
            {
                // Skips a parent already in the list, so two contacts under one company yield one
                // key.
                if (!deleteNow.Contains(ab.Key))
                {
                    deleteNow.Add(ab.Key);
                }
            }
        }

        return MxSearchString.MakeLIST(deleteNow.ToArray());
    }

    /// <summary>
    /// Returns the row cap for a search: 500 by default, or -1 (all rows) for an FLIST search when
    /// the ReturnEntireFavoriteList app setting is "true" in any letter case. Otherwise the user's
    /// MaximumRecordsReturned preference replaces 500 when it exists.
    /// </summary>
    private int GetMaximumOfRecordsToRead(string searchString)
    {
        string configValue = ConfigurationManager.AppSettings.Get("ReturnEntireFavoriteList");
        int max = 500;
        if (searchString.StartsWith("FLIST(") && configValue != null && configValue.ToLower().CompareTo("true") == 0)
        {
            max = -1; //return all
        }
        else
        {
            Preferences prefs = new Preferences(Page);
            prefs.Load(Master, LoginString, CurrentUser, false);
            if (prefs.GetSetting("MaximumRecordsReturned") != null)
            {
                // Int32.Parse throws if the stored preference is not a whole number.
                max = Int32.Parse(prefs.GetSetting("MaximumRecordsReturned").StringValue.Value);
            }
        }
        return max;
    }


    /// <summary>
    /// Sends the client a Type to Url table with six rows, one per icon name in the array.
    /// </summary>
    void PrepareIconData()
    {
        // Config the icon
        DataTable iconTable = new DataTable("IconData");
        iconTable.Columns.AddRange(new DataColumn[] { new DataColumn("Type"), new DataColumn("Url") });

        string[][] iconTypeToUrlArray = new string[][]
            {
                new string[]{"Company", Page.ResolveClientUrl("~/images/AbGrid/ico_company.gif")},
                new string[]{"Contact", Page.ResolveClientUrl("~/images/AbGrid/ico_contact.gif")},
                new string[]{"Individual", Page.ResolveClientUrl("~/images/AbGrid/ico_individual.gif")},
                new string[]{"Company_Lead", Page.ResolveClientUrl("~/images/AbGrid/lead_company.gif")},
                new string[]{"Contact_Lead", Page.ResolveClientUrl("~/images/AbGrid/lead_contact.gif")},
                new string[]{"Individual_Lead", Page.ResolveClientUrl("~/images/AbGrid/lead_individual.gif")}
            };

        foreach (string[] pair in iconTypeToUrlArray)
        {
            DataRow row = iconTable.NewRow();
            row[0] = pair[0];
            // Each URL is resolved a second time here after ResolveClientUrl in the array above.
            row[1] = Page.ResolveUrl(pair[1]);
            iconTable.Rows.Add(row);
        }

        AddTableToResultSet(iconTable);
    }
    #endregion

    #region read and write ...
    #endregion

    #region Narrow by ...
    /// <summary>
    /// The undo history is cleared together with the selection reset, so undo cannot step back past
    /// a narrow-by-selection.
    /// </summary>
    public override void OnNarrowBySelection()
    {
        // When doing Narrow By Selection, we don't need to do undo anymore
        // Becuase it can be done by searching search string directly
        // So just clear the search string here
        ResetSearchStringBySelection(SearchStringSessionID);
        searchHistory.Clear();
    }

    /// <summary>
    /// Returns the key that was added, or null if none could be found, and sends the new row's view
    /// data as GridData.
    /// </summary>
    public override string OnAddEntry(string NewKey)
    {
        string queryString = null;
        string keyString = null;

        ColumnSetupAccess access = Master.CreateColumnSetupAccess(LoginString);

        if (NewKey == null || NewKey.Length == 0)
        {
            // In AbGridDataProvider, they are not from a wrapped function.
            NewKey = new NewlyAddedEntryManager(this).GrabKey(NewlyAddedEntryManager.EntryType.AbEntry);
            if (NewKey == null) { return null; }
        }
        keyString = Search.KEY(NewKey);
        queryString = NewKey;

        DataTable table = new DataTable("GridData");
        if (ColumnSetupElement.Value != null)
        {
            // Reads just this key's row. The limit argument here is 0, unlike the preference-based
            // limit in OnInitAll.
            table = access.ReadAbEntryView(ColumnSetupElement.Value, keyString, 0
                , System.Globalization.CultureInfo.CurrentCulture.ToString());
            // Renamed so the table sent matches the GridData name of the empty fallback table.
            table.TableName = "GridData";
        }

        AddTableToResultSet(table);
        return queryString;
    }

    /// <summary>
    /// Re-sends one row's view data after an edit, using the current column setup.
    /// </summary>
    public override void OnUpdateEntry(string UpdateKey)
    {
        // AddEntry alwasy have key string. But update can do nothing.
        // That's why we wrap it here.
        if (UpdateKey == null || UpdateKey.Length == 0) { return; }

        ColumnSetupAccess access = Master.CreateColumnSetupAccess(LoginString);

        string keyString = Search.KEY(UpdateKey);

        DataTable table = new DataTable("GridData");
        if (ColumnSetupElement.Value != null)
        {
            table = access.ReadAbEntryView(ColumnSetupElement.Value, keyString, 0
                , System.Globalization.CultureInfo.CurrentCulture.ToString());
            table.TableName = "GridData";
        }

        AddTableToResultSet(table);
    }

    #endregion

    #region Extra data stuff ...

    /// <summary>
    /// CodeId is compared upper-cased, so the codes match in any case. Each branch sends one
    /// ExtraData payload; an unknown code sends nothing.
    /// </summary>
    public override void OnRowExtraData(string CodeId, string RowKey)
    {
        if (CodeId.ToUpper() == "CHECKEMAIL")
        {
            // True when the current user has a non-blank email address.
            SendDataToClientAndMakeSureItIsExpected("ExtraData"
                , new object[] { CurrentUser.Details.EmailAddress.ToString().Trim().Length > 0 });
        }
        else if (CodeId.ToUpper() == "LASTSEARCHAVAILABLE")
        {
            SearchCatalogAccess sca = Master.CreateSearchCatalogAccess(LoginString);
            SendDataToClientAndMakeSureItIsExpected("ExtraData"
                , new object[] { MaxData.IsLastSearch(sca, new AbEntry().Key) });
        }
        else if (CodeId.ToUpper() == "UNDOSEARCHSTATUS")  // used to prevent consecitive undos.
        {
            // Sends whether the undo stack is empty.
            SendDataToClientAndMakeSureItIsExpected("ExtraData"
                , new object[] { searchHistory.IsEmpty() });
        }
        else if (CodeId.ToUpper() == "LASTCATALOGSEARCHES")
        {
            SearchCatalogAccess sca = Master.CreateSearchCatalogAccess(LoginString);
            SearchCatalogList list = sca.ReadABLastSearchHistory();

            // The first slot holds the count and the rest hold "key|name" pairs. For example, two
            // searches give ["2", "k1|n1", "k2|n2"].
            string[] extraData = new string[list.Count + 1];
            // 1. number of searches
            extraData[0] = list.Count.ToString();
            // 2. key + "|" + name     including favourite lists
            int count = 1;
            foreach (SearchCatalog item in list)
            {
                extraData[count++] = item.Key + "|" + item.Name.Value;
            }

            SendDataToClientAndMakeSureItIsExpected("ExtraData", extraData);
        }
        else if (CodeId.ToUpper() == "GETSTATUSLINE")
        {
            ABCounters counter = new ABCounters(
                            m_StrResMgr.GetString(-1, "GEN_AB_STATUS_LINE_FORMAT"),
                            m_StrResMgr.GetString(-1, "GEN_AB_STATUS_LINE_DETAILED_FORMAT"),
                            m_StrResMgr.GetString(-1, "GEN_AB_STATUS_LINE_FORMAT_COMPANIES"),
                            m_StrResMgr.GetString(-1, "GEN_AB_STATUS_LINE_FORMAT_COMPANIES_SINGULAR"),
                            m_StrResMgr.GetString(-1, "GEN_AB_STATUS_LINE_FORMAT_INDIVIDUALS"),
                            m_StrResMgr.GetString(-1, "GEN_AB_STATUS_LINE_FORMAT_INDIVIDUALS_SINGULAR"),
                            m_StrResMgr.GetString(-1, "GEN_AB_STATUS_LINE_FORMAT_CONTACTS"),
                            m_StrResMgr.GetString(-1, "GEN_AB_STATUS_LINE_FORMAT_CONTACTS_SINGULAR")
                        );
            // Counts every key in the current result, not only the page that is shown.
            counter.Clear();
            foreach (string key in this.AllKeys)
            {
                counter.Add(key);
            }

            //the counter.ToString() will be something like "CCCCIII"
            //A static key-letter mapping is used on both client and server side for this
            SendDataToClientAndMakeSureItIsExpected("ExtraData", new object[] { counter.ToString() });
        }
    }

    /// <summary>
    /// Commands are matched upper-cased. Unknown commands fall into the default case and do
    /// nothing.
    /// </summary>
    public override void OnClientCommand(string CommandId, string RowKey, ArrayList ExtraParamsArray)
    {
        switch (CommandId.ToUpper())
        {
            default: break;
            case "REFRESHCOLUMNSETUP":
                // Rebuilds the combo and clears ColumnSet, so the next OnColumnData re-reads the
                // columns.
                LoadColumnSetupElement();
                ColumnSet.Clear();
                break;
            case "ADDTOFAVORITELIST":
                this.ModifyFavoriteList(true, RowKey);
                break;
            case "REMOVEFROMFAVORITELIST":
                this.ModifyFavoriteList(false, RowKey);
                break;
            case "LASTSEARCH":
                {
                    SearchCatalogAccess sca = Master.CreateSearchCatalogAccess(LoginString);
                    OptionAccess optionAccess = Master.CreateOptionAccess(LoginString);
                    // Stores the last search string and sets the undo flag; both are consumed by
                    // the next OnInitAll.
                    Session[SearchStringSessionID] = MaxData.GetLastSearchString(Page.Page, sca, optionAccess, new AbEntry().Key, AllKeys);
                    Session["__SaveListForUndoFlag"] = true;
                }
                break;
            case "UNDOSEARCH":
                {
                    // Pops the newest undo state. Its column setup id goes to session for
                    // OnColumnData to restore.
                    SearchHistory.SearchCondition cond = searchHistory.Retrieve(true);
                    string searchString = cond.GetSearchString();
                    if (searchString == string.Empty)
                    {
                        // An undo state with no search string is replaced by a fixed CompanyName
                        // equality search.
                        searchString = Search.EQ("CompanyName", "FAKECOMPANYNAME20090312-132438");
                    }
                    Session[SearchStringSessionID] = searchString;
                    Session[ColSetupIdSessionID] = cond.ColumnSetupId;
                }
                break;
            case "CLEARUNDO":
                searchHistory.Clear();
                break;
            case "CLEARLASTSEARCHES":
                SearchCatalogAccess scaa = Master.CreateSearchCatalogAccess(LoginString);
                // Clears the last-search history. Per the existing note, favourite lists are kept.
                scaa.ClearABLastSearchHistory(); // clear all but favourite list.
                break;
            case "RUNLASTCATALOGSEARCH":
                {
                    SearchCatalogAccess sca = Master.CreateSearchCatalogAccess(LoginString);
                    // The first extra parameter is the catalog key whose stored search string is
                    // run next.
                    Session[SearchStringSessionID] = sca.ReadSearchString(ExtraParamsArray[0] as string);
                    Session["__SaveListForUndoFlag"] = true;
                }
                break;
            case "CONVERTCONTACT2INDIVIDUAL":
                // The first extra parameter, as text, chooses whether the existing address is
                // used; any value other than "true" in some letter case means false.
                this.ConvertAbEntries(
                        0,
                        ExtraParamsArray[0].ToString().ToUpper() == "TRUE");
                break;
            case "CONVERTINDIVIDUAL2COMPANY":
                this.ConvertAbEntries(
                        1,
                        false);
                break;
        }
    }

    /// <summary>
    /// Applies the coloring rules in order. Each rule's search picks keys to paint, and the loop
    /// stops once every requested key has been covered. Every key a rule's search returns is
    /// painted, including keys that were not requested.
    /// </summary>
    public override void OnRowsColorData(ArrayList KeysToPaint)
    {
        AbEntryAccess access = Master.CreateAbEntryAccess(LoginString);
        ColoringRuleAccess coloringAccess = Master.CreateColoringRuleAccess(LoginString);
        ColoringRuleList coloringList = coloringAccess.ReadList(Search.KEY(this.CurrentColoringRuleKey));
        // Without a matching coloring rule, no color data is sent.
        if (coloringList.Count == 0)
        {
            return;
        }

        ColoringRule rule = coloringList[0];
        ColoringRuleDataList ruleDataList = coloringAccess.ReadColoringRuleDataList(rule);
        ArrayList keysLeft = new ArrayList(KeysToPaint);
        ArrayList keysToPaint = new ArrayList();
        foreach (ColoringRuleData data in ruleDataList)
        {
            string searchString = coloringAccess.ReadColoringRuleDataSearchString(data);
            int textColor = data.TextColor.Value;
            int backColor = data.BackColor.Value;

            ArrayList toChageColor = access.ReadKeyList(searchString);
            keysToPaint.Clear();

            foreach (string changeKey in toChageColor)
            {
                keysToPaint.Add(changeKey);
                // Tracks which requested keys still have no color, so later rules can be skipped
                // once all are painted.
                keysLeft.Remove(changeKey);
            }

            ColorData.AddColor(keysToPaint, textColor, backColor);

            if (keysLeft.Count == 0)
            {
                break;
            }
        }

    }

    /// <summary>
    /// Sends running totals for the current column setup as result XML, only when totals are asked
    /// for.
    /// </summary>
    protected override void OnReportExtraDataInXml(bool doShowTotals, ArrayList Keys)
    {
        if (doShowTotals)
        {
            ColumnReportHelper helper = new ColumnReportHelper(Page.Page, Master, LoginString, "");

            ColumnSetupAccess columnAccess = Master.CreateColumnSetupAccess(LoginString);

            Hashtable total = columnAccess.GetAbEntryRunningTotals(this.ColumnSetupElement.Value
                                , Keys, System.Globalization.CultureInfo.CurrentCulture.ToString());
            SetResultXml(helper.GetTotals(columnAccess.ReadColumnList(this.ColumnSetupElement.Value), total));
        }
    }

    /// <summary>
    /// The key set comes from a mode stored in session: SELECTED uses the grid selection, CURRENT
    /// the clicked row, and ALL every result key. The entries are added to or removed from the
    /// favourite list whose key is also in session. Any other mode, or an empty list key, changes
    /// nothing.
    /// </summary>
    private void ModifyFavoriteList(bool bIsAdd, string CurrentRowKey)
    {
        ArrayList keyArray = new ArrayList();

        String keyMode = "";
        String listKey = "";
        // A missing session value throws on ToString and is read as an empty string.
        try { keyMode = Session["favoriteListModifyKeyMode"].ToString(); }
        catch (Exception) { keyMode = ""; }
        try { listKey = Session["favoriteListModifyListKey"].ToString(); }
        catch (Exception) { listKey = ""; }
        // Both session values are removed once read, so each applies to one command only.
        try { Session.Remove("favoriteListModifyKeyMode"); }
        catch (Exception) { }
        try { Session.Remove("favoriteListModifyListKey"); }
        catch (Exception) { }

        if (keyMode.CompareTo("SELECTED") == 0)
        {
            keyArray.AddRange(this.Selection);
        }
        else if (keyMode.CompareTo("CURRENT") == 0)
        {
            keyArray.Add(CurrentRowKey);
        }
        else if (keyMode.CompareTo("ALL") == 0)
        {
            keyArray.AddRange(this.AllKeys);
        }

        if (0 < keyArray.Count && 0 < listKey.Length)
        {
            FavoriteListAccess favoAccess = Master.CreateFavoriteListAccess(LoginString);
            if (bIsAdd)
            {
                favoAccess.AddEntriesToFavoriteList(listKey, keyArray);
            }
            else
            {
                favoAccess.RemoveEntriesFromFavoriteList(listKey, keyArray);
            }
        }
    }

    /// <summary>
    /// Converts the selected entries, plus the current row, and appends the keys it gets back to
    /// the session search string. The appended keys appear in the next grid read.
    /// </summary>
    private void ConvertAbEntries(int flag /* 0 = contact, 1 = individual */, bool usingExistingAddr)
    {
        StringCollection sc = new StringCollection();
        sc.AddRange((string[])Selection.ToArray(typeof(string)));

        // The current row is added only if it is not already selected, so no entry is converted
        // twice.
        if (!sc.Contains(this.Grid.CurrentKey))
        {
            sc.Add(this.Grid.CurrentKey);
        }

        AbEntryAccess access = Master.CreateAbEntryAccess(LoginString);
        ArrayList keys = new ArrayList();
        string key;
        foreach (string oldKey in sc)
        {
            if (flag == 0)
            {
                key = access.ConvertContactToIndividual(oldKey, usingExistingAddr);
            }
            else
            {
                key = access.ConvertIndividualToCompanyAndContact(oldKey);
            }
            // An empty or null result means that entry was not converted and is left out.
            if (!String.IsNullOrEmpty(key))
            {
                keys.Add(key);
            }
        }

        if (keys.Count > 0)
        {
            string originalSS = Page.Session[SearchStringSessionID] as string;
            originalSS = originalSS.Trim();
            // Keys are appended only to a search string ending in ")". For example, "LIST(a,b)"
            // with new key c becomes "LIST(a,b,c)".
            if (originalSS.EndsWith(")"))
            {
                StringBuilder sb = new StringBuilder(originalSS.Substring(0, originalSS.Length - 1));
                foreach (object item in keys)
                {
                    sb.Append("," + item.ToString());
                }
                sb.Append(")");
                Page.Session[SearchStringSessionID] = sb.ToString();
            }
        }
    }
    #endregion

    #region MaxGrid2DataProviderEx Members

    public override string OnIntegrationGetColumnSetupKey()
    {
        // Returns the column-setup combo's current key.
        return ColumnSetupElement.Value;
    }

    #endregion

    #region Page size

    /// <summary>
    /// Uses the session page-size helper under the "abGrid" name when one exists, and the base
    /// default otherwise.
    /// </summary>
    public override int OnGetDefaultPageSize()
    {
        MaxGridPageSizeHelper sizeHelper = (MaxGridPageSizeHelper)Session["__MaxGridSizeHelper"];
        if (sizeHelper != null)
        {
            return sizeHelper.GetDefaultPageSize("abGrid");
        }

        return base.OnGetDefaultPageSize();
    }

    public override void OnPageSizeChange(int newPageSize)
    {
        MaxGridPageSizeHelper sizeHelper = (MaxGridPageSizeHelper)Session["__MaxGridSizeHelper"];
        if (sizeHelper != null)
        {
            // Passes Master, login, user id and the "abGrid" name with the new size to the helper;
            // the base handler runs only when there is no helper.
            sizeHelper.SetDefaultPageSize(Master, LoginString, CurrentUser.UserId.Value,
                "abGrid", newPageSize);
        }
        else
        {
            base.OnPageSizeChange(newPageSize);
        }
    }
    #endregion
}
