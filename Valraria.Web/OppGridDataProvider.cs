/*
 * Supplies the server side of the opportunity grid: it builds the toolbar, resolves the column
 * setup, reads opportunity rows, paints rows by colouring rule and answers client commands.
 * Session state ties the steps together: the current search string, a column setup ID restored by
 * undo, and the previously shown setup all live under the session keys declared below. A toolbar
 * or command handler usually just writes the session search string or clears ColumnSet. The next
 * OnColumnData or OnInitAll call then rebuilds the columns and re-reads the data. Dialog mode, set
 * by a non-empty ParentKey, limits the grid to that one key and hides the filter, refresh and
 * address book elements.
 */
using System;
using System.Data;
using System.Collections;
using System.Threading;

using Valraria.Data;
using Valraria.Employee;

public partial class OppGridDataProvider : Valraria.Web.UI.MaxGrid.MaxGrid2DataProvider
{

    /// <summary>
    /// Session key for the search string the grid reads next. The toolbar filter, last and catalog
    /// searches, undo and new entries write it, and OnInitAll consumes it.
    /// </summary>
    public const string SearchStringSessionID = "_opp_SearchString";
    /// <summary>
    /// Written by UNDOSEARCH with the column setup ID of the restored condition. OnColumnData reads
    /// it once to reselect that setup and then removes it.
    /// </summary>
    public const string ColSetupIdSessionID = "_opp_SearchString_ColSetupId";
    /// <summary>
    /// Set by OnColumnData to the setup shown before any change. ReadData stores it in the undo
    /// history together with the current keys.
    /// </summary>
    public const string PrevColSetupIdSessionKey = "_opp_SearchString_PrevColSetupKey";

    /// <summary>
    /// Both the item key and the value of the custom search entry in the status filter dropdown.
    /// ConstructSearchString matches the same text as a literal.
    /// </summary>
    const string CUSTOM_SEARCH_DD_ID = "CUSTOM_SEARCH_DD_ID";

    /// <summary>
    /// Default setup name passed to ColumnSetupSelection when no selection has been saved or the
    /// saved one can no longer be read.
    /// </summary>
    const string DEFAULT_OPPORTUNITY_COLUMNSETUP = "*Default Opportunity View";

    /// <summary>
    /// Undo stack of earlier searches. It is cleared whenever a new filter, narrowing or FLIST
    /// search replaces the result set.
    /// </summary>
    private Valraria.Employee.SearchHistory searchHistory;

    /// <summary>
    /// Fetched from session on each access, so every label lookup below depends on
    /// "StringResourceManager" being present in session.
    /// </summary>
    private Valraria.Administrator.StrResourceMgr m_StrResMgr { get { return (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"]; } }

    public string ParentKey;

    /// <summary>
    /// ParentKey starts as an empty string in the constructor. Assigning null would make this
    /// property throw rather than return false.
    /// </summary>
    private bool IsDialogMode { get { return ParentKey.Length > 0; } }

    /// <summary>
    /// Toolbar elements are created lazily in OnToolbarData. Methods that read
    /// ColumnSetupElement.Value assume that OnToolbarData has already run.
    /// </summary>
    private Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarElement ColumnSetupElement;
    private Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarElement StatusFilterElement;
    private Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarElement ViewInAbButtonElement;
    private Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarElement RefreshButton;
    private Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarElement AddButton;
    private Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarElement DeleteButton;
    private Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarSeparator Separator1;
    private Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarSeparator Separator2;
    private Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarSeparator Separator3;


    /// <summary>
    /// While true, LoadStatusFilterElement adds the custom search item and selects it. The NewItem
    /// and RemoveItem handlers keep this flag in step with the dropdown.
    /// </summary>
    public bool CustomSearchOn = false;

    private IntegrationHelper integrationHelper;

    /// <summary>
    /// Does not touch Session or the toolbar. Those are used only once the grid callbacks run.
    /// </summary>
    public OppGridDataProvider(Valraria.Data.AddressBookMaster master, 
                               string logString, 
                               Valraria.Data.User curUser)
        : base(master, logString, curUser)
    {
        ParentKey = string.Empty;
        searchHistory = new Valraria.Employee.SearchHistory();
    }

    #region Main event handlers

    /// <summary>
    /// Deletes only when the user has the opportunity delete right. Without it, RecordsToRemove
    /// gets nothing. Each key is deleted on its own, and a key whose delete throws is skipped, so
    /// only keys that were really deleted are removed from the grid. Example: for keys A, B, C
    /// where B throws, RecordsToRemove gets A and C.
    /// </summary>
    public override void OnDeleteRecords(ArrayList ToDelete)
    {
        ArrayList DeletedKeys = new ArrayList();

        if (CurrentUser.Rights.OpportunityDelete.Value)
        {
            OpportunityAccess oppAccess = Master.CreateOpportunityAccess(LoginString);

            foreach (string Key in ToDelete)
            {
                try
                {
                    oppAccess.Delete(Key);
                    DeletedKeys.Add(Key);
                }
                catch (Exception)
                {
                    // nothing...  
                }
            }
        }

        // Mark that we are removing the records
        RecordsToRemove.AddRange(DeletedKeys);
    }

    /// <summary>
    /// Handles dropdown changes. A new column setup is saved as the user's choice and ColumnSet is
    /// cleared, so the next OnColumnData rebuilds the columns. A new status filter stores its
    /// search string in session for OnInitAll and drops the undo history, because that history no
    /// longer matches the new result set.
    /// </summary>
    public override void OnToolbarChange(string Id, string Value)
    {

        if (Id == ColumnSetupElement.ID)
        {
            ColumnSetupSelection colSelection = new ColumnSetupSelection(Session, Master, LoginString, CurrentUser);
            colSelection.Put(ColumnSetupSelection.Grid.Opportunity, ColumnSetupElement.Value);
            this.ColumnSet.Clear();
        }

        if (Id == StatusFilterElement.ID)
        {
            Session[SearchStringSessionID] = ConstructSearchString();
            searchHistory.Clear();
        }
    }

    /// <summary>
    /// Before the dropdown is rebuilt, a setup requested through "UseColumnSetup" is copied to
    /// "_opp_columnSetupKey". Clearing ColumnSet afterwards forces the columns to be rebuilt for
    /// the reloaded selection.
    /// </summary>
    public override void OnToolbarElementReload(string Id)
    {
        if (Id == ColumnSetupElement.ID)
        {
            if (Session["UseColumnSetup"] != null)
                Session["_opp_columnSetupKey"] = Session["UseColumnSetup"] as string;
            LoadColumnSetupElement();
            ColumnSet.Clear();
        }
    }

    #endregion Main event handlers

    #region Toolbar support functions

    /// <summary>
    /// Fills the column setup dropdown from the stored opportunity setups, sorted by
    /// MaxData.SortColumnSetupList. The saved selection, or the default name, is applied first. If
    /// that yields null, the first sorted setup becomes the value.
    /// </summary>
    private void LoadColumnSetupElement()
    {
        ColumnSetupAccess ColumnSetupAccess = Master.CreateColumnSetupAccess(LoginString);
        ColumnSetupList columnSetups = ColumnSetupAccess.ReadOpportunityColumnSetupList();

        // Will check for this when connected (Open) We want user to open a different
        // results list
        if (columnSetups.Count == 0)
        {
            // Setting ExceptionMessage makes ValidateColumnSetup return null right away, so no
            // data is read while no setup exists. The dropdown is still filled, with no items.
            this.ColumnSet.ExceptionMessage = m_StrResMgr.GetString(-1, "MSG_OPP_NO_COLUMN_SETUP_FOUND");
        }

        ColumnSetupSelection colSelection = new ColumnSetupSelection(Session, Master, LoginString, CurrentUser);
        // The selection is set before the items are added. That way the null check in the loop can
        // fall back to the first setup only when nothing was saved.
        ColumnSetupElement.Value = colSelection.Get(ColumnSetupSelection.Grid.Opportunity, DEFAULT_OPPORTUNITY_COLUMNSETUP);

        ColumnSetupElement.Items.Clear();
        columnSetups = MaxData.SortColumnSetupList(columnSetups);
        foreach (ColumnSetup colSetup in columnSetups)
        {
            if (ColumnSetupElement.Value == null)
            {
                ColumnSetupElement.Value = colSetup.Key;
            }
            ColumnSetupElement.AddItem(colSetup.Key, colSetup.Name.Value);
        }
    }

    /// <summary>
    /// Builds each toolbar element only on the first call, so the null checks keep the elements
    /// from being added twice. In dialog mode the status filter, refresh, view in address book
    /// button and third separator are still created but never added. That keeps later ID
    /// comparisons and value reads on non-null objects.
    /// </summary>
    public override void OnToolbarData()
    {
        if (ColumnSetupElement == null)
        {
            string ColumnSetupLabel = m_StrResMgr.GetFieldLabel(-1, "GEN_COL_SETUP_FILTER_LABEL");

            if (this.IsDialogMode)
            {
                // Dialog mode swaps the filter label for a plain column label followed by ": ".
                ColumnSetupLabel = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_COLS") + ": ";
            }

            ColumnSetupElement = new Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarElement("ColumnSetup",
                                                                                    ColumnSetupLabel,
                                                                                     "Select");
            LoadColumnSetupElement();
            Toolbar.AddElement(ColumnSetupElement);
        }

        if (StatusFilterElement == null)
        {
            StatusFilterElement = new Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarElement("StatusFilter",
                                                                                       string.Format("{0} ",
                                                                                                     m_StrResMgr.GetFieldLabel(-1, "GEN_OPP_FILTER")),
                                                                                       "Select");
            // The status filter is loaded only outside dialog mode. In dialog mode its Value stays
            // unset, and ConstructSearchString returns the ParentKey search before it would read
            // that value.
            if (!IsDialogMode)
            {
                this.LoadStatusFilterElement();
                Toolbar.AddElement(StatusFilterElement);
            }
        }

        if (this.RefreshButton == null)
        {
            this.RefreshButton = new Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarElement("RefreshBtn",
                                                                                     m_StrResMgr.GetString(-1, "GEN_DIALOG_REFRESH"),
                                                                                     "button",
                                                                                     Page.ResolveUrl("~\\images\\AllGrids\\Ico_Refresh.png"),                                                                                    
                                                                                     String.Empty);
            if (!IsDialogMode)
            {
                Toolbar.AddElement(RefreshButton);
            }
        }

        if (Separator1 == null)
        {
            Separator1 = new Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarSeparator();
            Toolbar.AddElement(Separator1);
        }

        if (AddButton == null)
        {
            AddButton = new Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarElement("AddBtn",
                                                                                        m_StrResMgr.GetString(-1, "GEN_DIALOG_ADD"),
                                                                                        "button",
                                                                                        Page.ResolveUrl("~\\images\\AllGrids\\Ico_AddEntry.png"),                                                                                       
                                                                                        String.Empty);
            AddButton.ShowLabel = false;
            Toolbar.AddElement(AddButton);
        }

        if (DeleteButton == null)
        {
            DeleteButton = new Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarElement("DeleteBtn",
                                                                                                    m_StrResMgr.GetString(-1, "GEN_DIALOG_DEL"),
                                                                                                    "button",
                                                                                                    Page.ResolveUrl("~\\images\\AllGrids\\Ico_Delete.png"),
                                                                                                    Page.ResolveUrl("~\\images\\AllGrids\\Ico_Delete_disable.png")
                                    );
            DeleteButton.ShowLabel = false;
            Toolbar.AddElement(DeleteButton);
        }

        if (Separator2 == null)
        {
            Separator2 = new Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarSeparator();
            Toolbar.AddElement(Separator2);
        }

        if (ViewInAbButtonElement == null)
        {
            ViewInAbButtonElement = new Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarElement("ViewInAbBtn",
                                                                                    m_StrResMgr.GetString(-1, "GEN_OPP_VIEW_IN_ABOOK"),
                                                                                    "Button",
                                                                                     this.Page.ResolveUrl("~\\images\\AllGrids\\Ico_ViewInAddressBook.png"),                                                                                       
                                                                                     this.Page.ResolveUrl("~\\images\\AllGrids\\Ico_ViewInAddressBook.png")
                );
            if (!IsDialogMode)
            {
                Toolbar.AddElement(ViewInAbButtonElement);
            }
        }

        if (!IsDialogMode)
        {
            if (Separator3 == null)
            {
                Separator3 = new Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarSeparator();
                Toolbar.AddElement(Separator3);
            }
        }

        // The helper is made once and keeps this page and toolbar. AssignButtons still runs on
        // every call.
        if (this.integrationHelper == null)
            this.integrationHelper = new IntegrationHelper(this.Page.Page, this.Toolbar, m_StrResMgr);
        integrationHelper.AssignButtons();
    }

    /// <summary>
    /// Selects "1" (current opportunities) when no value exists yet. Appends the custom search item
    /// only while CustomSearchOn is set, and then selects it. This method runs once, from the first
    /// OnToolbarData call, so each event handler is attached once.
    /// </summary>
    private void LoadStatusFilterElement()
    {
        string StatusFilterValue = StatusFilterElement.Value;
        if (StatusFilterValue == null)
        {
            StatusFilterValue = "1";
        }
        StatusFilterElement.Value = StatusFilterValue;

        StatusFilterElement.AddItem( "0", m_StrResMgr.GetString(-1, "MNU_OPP_ALL"));
        StatusFilterElement.AddItem("1", m_StrResMgr.GetString(-1, "MNU_OPP_CURRENT"));
        StatusFilterElement.AddItem("2", m_StrResMgr.GetString(-1, "MNU_OPP_TEAM_UPDATED"));

        if (CustomSearchOn)
        {
            // Add custum search dropdown
            StatusFilterElement.AddItem(CUSTOM_SEARCH_DD_ID, m_StrResMgr.GetString(-1, "MNU_OPP_SEARCH_OPTION"));
            StatusFilterElement.Value = CUSTOM_SEARCH_DD_ID;
        }

        StatusFilterElement.NewItem += new Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarElement.MaxGrid2ToolbarElementNewItemActionHandler(StatusFilterElement_NewItem);
        StatusFilterElement.RemoveItem += new Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarElement.MaxGrid2ToolbarElementRemoveItemActionHandler(StatusFilterElement_RemoveItem);
    }

    /// <summary>
    /// Turns the custom search flag off when the client removes the custom item from the dropdown.
    /// </summary>
    private void StatusFilterElement_RemoveItem(Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarElement Element, string Key)
    {
        if (Key == CUSTOM_SEARCH_DD_ID)
        {
            CustomSearchOn = false;
        }
    }

    /// <summary>
    /// Turns the custom search flag on when the client adds the custom item, so a later load keeps
    /// and selects it.
    /// </summary>
    private void StatusFilterElement_NewItem(Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarElement Element, string Key, string Value)
    {
        if (Key == CUSTOM_SEARCH_DD_ID)
        {
            CustomSearchOn = true;
        }
    }

    /// <summary>
    /// Maps the selected filter to a search expression. Status values are written as numbers with
    /// the "D" format, so "2" gives "EQ(Status,n)" where n is the integer value of Updated. "0" and
    /// unknown values give an empty string. Only the custom case can give null, when no search
    /// string is stored in session.
    /// </summary>
    private string ConstructSearchString()
    {
        if (IsDialogMode)
        {
            // In dialog mode only the parent record's key is searched, whatever filter is
            // selected.
            return Search.KEY(ParentKey);
        }

        string SearchString = string.Empty;

        switch (StatusFilterElement.Value)
        {
            case "0":
                // Nothing to add all...
                break;
            case "1":
                SearchString = string.Format("OR(EQ(Status,{0}),EQ(Status, {1}),EQ(Status, {2}))",
                                              Enum.Format(typeof(Opportunity.StatusType), Opportunity.StatusType.New, "D"),
                                              Enum.Format(typeof(Opportunity.StatusType), Opportunity.StatusType.InProgress, "D"),
                                              Enum.Format(typeof(Opportunity.StatusType), Opportunity.StatusType.Updated, "D"));
                break;
            case "2":
                SearchString = string.Format("EQ(Status,{0})",
                                              Enum.Format(typeof(Opportunity.StatusType), Opportunity.StatusType.Updated, "D"));
                break;
            // This literal equals the value of CUSTOM_SEARCH_DD_ID. Reusing the session string
            // keeps the custom search as it was last run.
            case "CUSTOM_SEARCH_DD_ID":
                SearchString = Session[SearchStringSessionID] as String;
                break;
            default:
                break;
        }

        return SearchString;
    }

    #endregion Toolbar support functions

    #region Column setup support functions

    /// <summary>
    /// Records the current setup as the previous one before anything changes it. If undo left a
    /// setup ID, the matching dropdown item is selected and handled as a toolbar change, and that
    /// change clears ColumnSet. The ID is removed whether or not a match was found. Columns are
    /// then rebuilt only when ColumnSet is empty.
    /// </summary>
    public override void OnColumnData() {
        Session[PrevColSetupIdSessionKey] = ColumnSetupElement.Value;
        if (Session[ColSetupIdSessionID] != null) {
            int columnSetupId = Convert.ToInt32(Session[ColSetupIdSessionID]);
            foreach (object item in ColumnSetupElement.Items) {
                Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarElementItem mgItem = item as Valraria.Web.UI.MaxGrid.MaxGrid2ToolbarElementItem;
                if (ColumnSetup.ConvertToId(mgItem.KeyValue) == columnSetupId) {
                    ColumnSetupElement.Value = mgItem.KeyValue;
                    // Going through OnToolbarChange saves the restored setup as the user's
                    // selection and clears ColumnSet, so the block below rebuilds the columns for
                    // it.
                    this.OnToolbarChange("ColumnSetup", mgItem.KeyValue);
                    break;
                }
            }
            Session.Remove(ColSetupIdSessionID);
        }

        // Check column setup
        // Actually at this point we can call set column setup because we read the data after this.
        if (ColumnSet.IsEmpty()) {
            ColumnSetupAccess csa = Master.CreateColumnSetupAccess(LoginString);

            string MessageColumnSetupDisappeared = m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogErrorMissing");
            ColumnList columnList = ValidateColumnSetup(ColumnSetupElement.Value, csa, ColumnSetupSelection.Grid.Opportunity, DEFAULT_OPPORTUNITY_COLUMNSETUP, MessageColumnSetupDisappeared);

            if (columnList != null) {
                foreach (Column col in columnList.Values) {
                    ColumnSet.AddColumn(new
                    Valraria.Web
                    .UI.MaxGrid.MaxGrid2Column(
                        col.Header.Value,
                        col.Width.Value * 5,
                        col.IncludeIcon.Value
                    ));
                }
            }
        }
    }

    /// <summary>
    /// Returns the column list of the selected setup, or null. If that key is empty or has no
    /// columns, the saved selection for the grid type is cleared and the default is taken without
    /// saving it. The dropdown value is updated to match, and the list is read once more. If that
    /// read also fails, an error message is set and null is returned.
    /// </summary>
    protected ColumnList ValidateColumnSetup(string ColumnSetupKey,
                                             ColumnSetupAccess colSetupAccess,
                                             ColumnSetupSelection.Grid gridType,
                                             string defaultColumnSetup,
                                             string MessageColumnSetupDisappeared)
    {
        // there were problems before so don't bother...
        if (ColumnSet.ExceptionMessage != String.Empty)
        {
            // A message set earlier in this request, for example by LoadColumnSetupElement, makes
            // every later call return null without touching storage.
            return null;
        }

        // First try to read column setup list for the selected setup
        ColumnList columnList = null;
        if (!String.IsNullOrEmpty(ColumnSetupKey))
        {
            columnList = colSetupAccess.ReadColumnList(ColumnSetupKey, true);
        }

        // If we didn't find the column set that we're looking for,
        // then our cached column setup is old, and we need to reset the cache
        // then reload the selected column set.
        if (columnList == null || columnList.Count <= 0)
        {
            ColumnSetupSelection colSelection = new ColumnSetupSelection(Session,
                                                                          Master,
                                                                          LoginString,
                                                                          CurrentUser);
            colSelection.Clear(gridType);
            ColumnSetupElement.Value = colSelection.Get(gridType, defaultColumnSetup, /*bSave*/ false);
            if (!String.IsNullOrEmpty(ColumnSetupElement.Value))
            {
                columnList = colSetupAccess.ReadColumnList(ColumnSetupElement.Value, true);
            }
            if (columnList == null || columnList.Count <= 0)
            {
                ColumnSet.ExceptionMessage = m_StrResMgr.GetString(-1, "MSG_OPP_NO_COLUMN_FOUND");
                return null;
            }
        }
        return columnList;
    }
    #endregion Column setup support functions

    #region Data support functions

    /// <summary>
    /// Reads the full grid data. The session search string is preferred, and dialog mode always
    /// builds its own search. A null string falls back to a fixed Objective equality search. An
    /// FLIST search drops the undo history. After reading, the base class resets the session search
    /// string from the data. In dialog mode the string is then removed so it does not leak into the
    /// normal grid.
    /// </summary>
    public override DataTable OnInitAll()
    {
        AddIcons();

        string SearchString = null;
        if (!IsDialogMode)
        {
            SearchString = Session[SearchStringSessionID] as string;
        }

        if (SearchString == null)
        {
            SearchString = ConstructSearchString();

            // Didn't get anything = set nothing is an error!!
            if (SearchString == null)
            {
                // Keeps SearchString non-null for the StartsWith call and the read below.
                SearchString = Search.EQ("Objective", "Haha.. Funny!");
            }
        }

        if (SearchString.StartsWith("FLIST("))
        {
            this.searchHistory.Clear();
        }

        SearchString = Search.OptimizeLIST(SearchString);
        DataTable gridData = this.ReadData(SearchString);
        // Runs after ReadData, so any undo history entry recorded there still holds the keys from
        // before this read.
        base.ResetSearchString(SearchStringSessionID, gridData);

        if (IsDialogMode)
        {
            Session.Remove(SearchStringSessionID);
        }

        return gridData;
    }

    /// <summary>
    /// Sends the grid a lookup table that maps each opportunity status icon type to an image URL.
    /// It is added to the result set next to the grid data.
    /// </summary>
    private void AddIcons()
    {
        DataTable iconsData = new DataTable("IconData");
        DataColumnCollection columns = iconsData.Columns;
        columns.AddRange(new DataColumn[] { new DataColumn("Type"), new DataColumn("Url") });
        String[][] iconsSrc = new String[][]
			{
				new String[] {"Opportunity_Abandoned", Page.ResolveClientUrl("~/images/OppGrid/ico_abandoned.gif")},
                new String[] {"Opportunity_InProgress", Page.ResolveClientUrl("~/images/OppGrid/ico_inProgress.gif")},
                new String[] {"Opportunity_Lost", Page.ResolveClientUrl("~/images/OppGrid/ico_lost.gif")},
                new String[] {"Opportunity_New", Page.ResolveClientUrl("~/images/OppGrid/ico_new.gif")},
				new String[] {"Opportunity_Updated", Page.ResolveClientUrl("~/images/OppGrid/ico_update.gif")},
                new String[] {"Opportunity_Suspended", Page.ResolveClientUrl("~/images/OppGrid/ico_suspended.gif")},
				new String[] {"Opportunity_Won", Page.ResolveClientUrl("~/images/OppGrid/ico_won.gif")}
			};

        foreach (String[] values in iconsSrc)
        {
            DataRow dr = iconsData.NewRow();
            dr[0] = values[0];
            // Each path is resolved for the client in the initializer and then passed through
            // ResolveUrl once more here.
            dr[1] = Page.ResolveUrl(values[1]);
            iconsData.Rows.Add(dr);
        }
        AddTableToResultSet(iconsData);
    }

    /// <summary>
    /// The base class narrows the session search to the selected rows. The undo history is then
    /// cleared because it no longer applies.
    /// </summary>
    public override void OnNarrowBySelection()
    {
        base.ResetSearchStringBySelection(SearchStringSessionID);
        this.searchHistory.Clear();
    }

    public override string OnAddEntry(string NewKey)
    {
        // With no key given, the key of a newly added entry is taken from NewlyAddedEntryManager
        // by its opportunity type. If none is found, nothing is added to the grid.
        if (NewKey == null || NewKey.Length == 0)
        {
            // Without a key from the client, the key of the entry the dialog just created is taken
            // by its opportunity type.
            NewKey = new NewlyAddedEntryManager(Page).GrabKey(NewlyAddedEntryManager.EntryType.Opportunity);
            if (NewKey == null)
            {
                // so that a task added without opp won't be shown NOTE: at this point, a task is already added, so it
                // is actually un-resumable. In the future we should try to delete when a dialog is closed.
                return null;
            }
        }

        string SearchString = Search.KEY(NewKey);
        // The new opportunity joins the keys last shown, which the grid reads again when it loads.
        if (!string.IsNullOrEmpty(Session[SearchStringSessionID] as string)) Session[SearchStringSessionID] = Search.OR(Session[SearchStringSessionID] as string, SearchString);
        // Only the new row is sent back. The session string, widened above, makes the next full
        // load include it too.
        AddTableToResultSet(ReadData(SearchString));
        return NewKey;
    }

    /// <summary>
    /// An empty or null key is ignored. Otherwise only the updated row is re-read and sent to the
    /// client.
    /// </summary>
    public override void OnUpdateEntry(string UpdateKey)
    {
        if (UpdateKey == null || UpdateKey.Length == 0)
        {
            return;
        }

        string SearchString = Search.KEY(UpdateKey);
        AddTableToResultSet(ReadData(SearchString));
    }

    /// <summary>
    /// Reads grid rows for a search string using the current column setup. A search that starts
    /// with LIST( in any case is first normalised to upper case and passed through
    /// Search.FakeListKeyword. When the setup cannot be validated, an empty "GridData" table is
    /// returned. An error is raised only if no message was already set.
    /// </summary>
    private DataTable ReadData(string SearchString)
    {
        ColumnSetupAccess colSetupAccess = Master.CreateColumnSetupAccess(LoginString);

        DataTable gridData = new DataTable("GridData");

        if (SearchString.ToUpper().StartsWith("LIST(") && !SearchString.StartsWith("FLIST("))
        {
            // replace the strange case
            SearchString = Search.FakeListKeyword(SearchString.Replace("List(", "LIST("));
        }

        string MessageColumnSetupDisappeared = m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogErrorMissing");
        ColumnList columnList = ValidateColumnSetup(ColumnSetupElement.Value, colSetupAccess, ColumnSetupSelection.Grid.Opportunity, DEFAULT_OPPORTUNITY_COLUMNSETUP, MessageColumnSetupDisappeared);
        
        if (columnList != null)
        {
            // The undo flag, set by the last and catalog search commands, is used once. Before the
            // new search runs, it records the keys now shown and the previous column setup, so
            // UNDOSEARCH can return to them.
            if (Session["__SaveListForUndoFlag"] != null)
            {
                Session.Remove("__SaveListForUndoFlag");
                searchHistory.Add(this.AllKeys, Session[PrevColSetupIdSessionKey] as string);
            }
            
            // The current thread culture is passed so the view is formatted for the user's locale.
            // The table is renamed afterwards so the client always finds it as "GridData".
            gridData = colSetupAccess.ReadOpportunityView(ColumnSetupElement.Value, SearchString, 0, Thread.CurrentThread.CurrentCulture.ToString());
            gridData.TableName = "GridData";

        }
        else if (ColumnSet.ExceptionMessage == String.Empty)
        {
            SetError(m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogErrorMissing"));
        }
        return gridData;
    }

    /// unhide 'View in address book' button to be always visible in opp.
    /// this call will make it possible to do so.
    public override void OnRowExtraData(string CodeId, string RowKey)
    {
        // Answers the client's data questions, each picked by a case-insensitive code. CHECKEMAIL
        // reports whether the user has a non-blank email address.
        if (CodeId.ToUpper() == "CHECKEMAIL")
        {
            SendDataToClientAndMakeSureItIsExpected("ExtraData", new object[1] { CurrentUser.Details.EmailAddress.ToString().Trim().Length > 0 });
            return;
        }
        else if (CodeId.ToUpper() == "VIEWINABBTN")
        {
            // Finds the address book record for a row. The contact key is used when it is
            // non-empty, and the parent key otherwise. Nothing is sent when the row's key reads no
            // opportunity.
            OpportunityAccess oppAccess = Master.CreateOpportunityAccess(LoginString);

            OpportunityList oppList = oppAccess.ReadList(Search.KEY(RowKey));

            if (oppList != null && oppList.Count > 0)
            {
                Opportunity opp = oppList[0];

                string AddressBookKey = opp.ParentKey;
                if (0 < opp.ContactKey.Value.Length)
                    AddressBookKey = opp.ContactKey.Value;

                DataTable extraData = new DataTable("ExtraData");
                extraData.Columns.Add(new DataColumn("Value"));
                DataRow row = extraData.NewRow();
                row[0] = AddressBookKey;
                extraData.Rows.Add(row);
                AddTableToResultSet(extraData);
            }
        }
        else if (CodeId.ToUpper() == "LASTSEARCHAVAILABLE")
        {
            SearchCatalogAccess searchCatalogAccess = Master.CreateSearchCatalogAccess(LoginString);
            SendDataToClientAndMakeSureItIsExpected("ExtraData",
                 new object[1] { Valraria.Employee.MaxData.IsLastSearch(searchCatalogAccess, (new Opportunity()).Key) }
                 );
        }
        else if (CodeId.ToUpper() == "UNDOSEARCHSTATUS")
        {
            // Sends whether the undo history is empty, so the client can enable or disable undo.
            SendDataToClientAndMakeSureItIsExpected("ExtraData",
                 new object[1] { searchHistory.IsEmpty() }
                 );
        }
        else if (CodeId.ToUpper() == "LASTCATALOGSEARCHES")
        {
            SearchCatalogAccess searchCatalogAccess = Master.CreateSearchCatalogAccess(LoginString);
            SearchCatalogList catalogList = searchCatalogAccess.ReadOppLastSearchHistory();

            // The first element holds the count and each later one holds "key|name". Example: two
            // catalogs give ["2", "k1|n1", "k2|n2"].
            string[] resultList = new string[catalogList.Count + 1];
            resultList[0] = catalogList.Count.ToString();
            int i = 1;
            foreach (SearchCatalog catalog in catalogList)
            {
                resultList[i++] = string.Format("{0}|{1}", catalog.Key, catalog.Name.Value);
            }

            SendDataToClientAndMakeSureItIsExpected("ExtraData", resultList);
        }
    }

    /// <summary>
    /// Handles client commands. Most of them only change session or stored state, and the grid's
    /// next load then acts on it. The command name is compared in upper case, and unknown commands
    /// are ignored.
    /// </summary>
    public override void OnClientCommand(string CommandId, string RowKey, ArrayList ExtraParamsArray)
    {
        switch (CommandId.ToUpper())
        {
            case "REFRESHCOLUMNSETUP":
                // Rebuilds the dropdown from storage and clears ColumnSet so the columns follow
                // any setup edited on the client.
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
                SearchCatalogAccess searchCatalogAccess = Master.CreateSearchCatalogAccess(LoginString);
                OptionAccess optionAccess = Master.CreateOptionAccess(LoginString);
                Session[SearchStringSessionID] =
                    Valraria.Employee.MaxData.GetLastSearchString(Page.Page, searchCatalogAccess, optionAccess, (new Opportunity()).Key, AllKeys);

                // As the client sets the list twice - saveListForUndo twice
                Session["__SaveListForUndoFlag"] = true;
                break;
            case "UNDOSEARCH":
                // Retrieve(true) returns the latest saved condition. An empty search string is
                // replaced by the same Objective fallback OnInitAll uses. The stored setup ID is
                // picked up by OnColumnData to restore that condition's columns.
                SearchHistory.SearchCondition condition = searchHistory.Retrieve(true);
                string searchCondition = condition.GetSearchString();
                if (searchCondition == string.Empty)
                {
                    searchCondition = Search.EQ("Objective", "Haha.. Funny!");
                }

                Session[SearchStringSessionID] = searchCondition;
                Session[ColSetupIdSessionID] = condition.ColumnSetupId;
                break;
            case "CLEARUNDO":
                searchHistory.Clear();
                break;
            case "CLEARLASTSEARCHES":
                SearchCatalogAccess clearSearchCatalogAccess = Master.CreateSearchCatalogAccess(LoginString);
                clearSearchCatalogAccess.ClearOppLastSearchHistory();
                break;
            case "RUNLASTCATALOGSEARCH":
                SearchCatalogAccess runSearchCatalogAccess = Master.CreateSearchCatalogAccess(LoginString);
                // The first extra parameter is the catalog key. Its full search string becomes the
                // next grid search.
                Session[SearchStringSessionID] =
                    runSearchCatalogAccess.ReadFullSearchString(ExtraParamsArray[0] as string);

                // As the client sets the list twice - saveListForUndo twice
                Session["__SaveListForUndoFlag"] = true;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Adds or removes favourite list entries based on two one-shot session values: the key mode
    /// and the target list key. Both are read and then removed. A missing value reads as empty,
    /// because ToString on a null entry throws and the catch turns it into "". The mode picks the
    /// selected rows, the current row or all keys, and nothing happens unless some keys and a list
    /// key result.
    /// </summary>
    private void ModifyFavoriteList(bool bIsAdd, string CurrentRowKey)
    {
        ArrayList keys = new ArrayList();

        string keyMode = "";
        string listKey = "";
        try
        {
            keyMode = Session["favoriteListModifyKeyMode"].ToString();
        }
        catch (Exception ex)
        {
            keyMode = "";
        }

        try
        {
            listKey = Session["favoriteListModifyListKey"].ToString();
        }
        catch (Exception ex)
        {
            listKey = "";
        }


        try
        {
            Session.Remove("favoriteListModifyKeyMode");
        }
        catch (Exception ex)
        {
        }

        try
        {
            Session.Remove("favoriteListModifyListKey");
        }
        catch (Exception ex)
        {
        }
        if (keyMode.CompareTo("SELECTED") == 0)
        {
            keys.AddRange(Selection);
        }
        else if (keyMode.CompareTo("CURRENT") == 0)
        {
            keys.Add(CurrentRowKey);
        }
        else if (keyMode.CompareTo("ALL") == 0)
        {
            keys.AddRange(base.AllKeys);
        }

        if ((0 < keys.Count) && (0 < listKey.Length))
        {
            FavoriteListAccess flAccess = Master.CreateFavoriteListAccess(LoginString);


            if (bIsAdd)
            {
                flAccess.AddEntriesToFavoriteList(listKey, keys);
            }
            else
            {
                flAccess.RemoveEntriesFromFavoriteList(listKey, keys);
            }
        }
    }

    #endregion Data support functions

    #region Browser window support functions

    /// <summary>
    /// With a ParentKey, the result XML starts with the parent's tombstone XML. Running totals for
    /// the listed keys under the current column setup are appended only when doShowTotals is set.
    /// </summary>
    protected override void OnReportExtraDataInXml(bool doShowTotals, ArrayList Keys)
    {
        ColumnReportHelper crHelper;
        if (ParentKey != "")
        {
            crHelper = new ColumnReportHelper(Page.Page, Master, LoginString, ParentKey);
            SetResultXml(crHelper.GetTombstoneXml());
        }
        else
            crHelper = new ColumnReportHelper(Page.Page, Master, LoginString, "");

        if (doShowTotals)
        {
            ColumnSetupAccess colSetupAccess = Master.CreateColumnSetupAccess(LoginString);
            System.Collections.Hashtable info = colSetupAccess.GetOpportunityRunningTotals(ColumnSetupElement.Value, Keys, Thread.CurrentThread.CurrentCulture.ToString());
            AppendResultXml(
                crHelper.GetTotals(
                colSetupAccess.ReadColumnList(ColumnSetupElement.Value),
                info
                )
            );
        }
    }
    #endregion Browser window support functions

    #region Record color support functions

    /// <summary>
    /// Applies the current colouring rule's entries in order. Each entry's search selects the
    /// opportunity keys that get its text and back colours. Keys are removed from a copy of the
    /// requested list as they are painted, and the loop ends once none remain. Example: for keys A
    /// and B, where the first entry matches A and the second matches B, the copy is empty after the
    /// second entry and later entries are not read.
    /// </summary>
    public override void OnRowsColorData(ArrayList KeysToPaint)
    {
        OpportunityAccess oppAccess = Master.CreateOpportunityAccess(LoginString);
        ColoringRuleAccess coloringRuleAccess = Master.CreateColoringRuleAccess(LoginString);
        ColoringRuleList crList = coloringRuleAccess.ReadList(Search.KEY(CurrentColoringRuleKey));
        if (0 == crList.Count)
        {
            // An unknown or missing colouring rule key paints nothing.
            return;
        }

        ColoringRule cr = crList[0];
        ColoringRuleDataList colorDataList = coloringRuleAccess.ReadColoringRuleDataList(cr);

        // Protect the original list
        ArrayList TheKeysToPaint = new ArrayList(KeysToPaint);
        ArrayList IdsToPaint = new ArrayList();

        foreach (ColoringRuleData crdata in colorDataList)
        {
            string SearchString = coloringRuleAccess.ReadColoringRuleDataSearchString(crdata);
            int iTextColor = crdata.TextColor.Value;
            int iBackColor = crdata.BackColor.Value;

            ArrayList ListIds = oppAccess.ReadKeyList(SearchString);
            // The list is reused for each entry, so it has to be cleared before it is filled for
            // the next colour.
            IdsToPaint.Clear();
            foreach (string ID in ListIds)
            {
                IdsToPaint.Add(ID);
                TheKeysToPaint.Remove(ID);
            }

            ColorData.AddColor(IdsToPaint, iTextColor, iBackColor);

            if (TheKeysToPaint.Count == 0)
            {
                break;
            }
        }
    }
    #endregion Record color support functions

    /// <summary>
    /// Gives the integration code the key of the selected column setup.
    /// </summary>
    public override string OnIntegrationGetColumnSetupKey()
    {
        return ColumnSetupElement.Value;
    }

    /// <summary>
    /// Uses the page size saved for "oppGrid" when the session holds a size helper, and the base
    /// default otherwise.
    /// </summary>
    public override int OnGetDefaultPageSize()
    {
        MaxGridPageSizeHelper sizeCtrl = (MaxGridPageSizeHelper)Session["__MaxGridSizeHelper"];
        if (sizeCtrl != null)
            return sizeCtrl.GetDefaultPageSize("oppGrid");
        else
            return base.OnGetDefaultPageSize();
    }

    /// <summary>
    /// Saves the new size for this user under "oppGrid" through the session helper. Without the
    /// helper, the base class handles the change.
    /// </summary>
    public override void OnPageSizeChange(int newPageSize)
    {
        MaxGridPageSizeHelper sizeCtrl = (MaxGridPageSizeHelper)Session["__MaxGridSizeHelper"];
        if (sizeCtrl != null)
            sizeCtrl.SetDefaultPageSize(Master, LoginString, CurrentUser.UserId.Value, "oppGrid", newPageSize);
        else
            base.OnPageSizeChange(newPageSize);
    }

}
