using Valraria.Data;
using Valraria.Web.UI.MaxGrid;
using Resources;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Xml;

/// <summary>
/// Quotas Page
/// </summary>
public class QuotaGridDataProvider : MaxGrid2DataProvider
{
    /// <summary>
    /// secion id for _qua_SearchString
    /// </summary>
    public const string SearchStringSessionID = "_qua_SearchString";

    
    /// <summary>
    /// Appears in none of the methods of this class.
    /// </summary>
    private const string CUSTOM_SEARCH_DD_ID = "CUSTOM_SEARCH_DD_ID";

    /// <summary>
    /// Get current user's strResource
    /// </summary>
    private Valraria.Administrator.StrResourceMgr m_StrResMgr
    {
        get { return (Valraria.Administrator.StrResourceMgr)Page.Session["StringResourceManager"]; }
    }

    /// <summary>
    /// Non-empty only when a parent record is set; a non-empty value makes the report include that
    /// parent's tombstone XML.
    /// </summary>
    public string ParentKey;

    /// <summary>
    /// Holds information about past searchs used with search expression feature
    /// </summary>
    Valraria.Employee.SearchHistory searchHistory;

    /// <summary>
    /// Not read or written by any method of this class.
    /// </summary>
    public bool CustomSearchOn;

    private IntegrationHelper integrationHelper;

    #region Filter Toolbar Elements
    MaxGrid2ToolbarElement StatusFilterElement;
    MaxGrid2ToolbarElement ShowFilterElement;
    #endregion

    #region Constructor
    /// <summary>
    /// QuotaGridDataProvider constructor
    /// </summary>
    /// <param name="master">AddressBookMaster data accessor object.</param>
    /// <param name="logString">Logging string.</param>
    /// <param name="curUser">Current user object.</param>
    public QuotaGridDataProvider(AddressBookMaster master, string logString, User curUser) :
        base(master, logString, curUser)
    {
        ParentKey = string.Empty;
        searchHistory = new Valraria.Employee.SearchHistory();
    }
    #endregion

    #region GridDataProvider Implementation

    /// <summary>
    /// OnDeleteRecords.
    /// </summary>
    public override void OnDeleteRecords(ArrayList ToDelete)
    {
        // Only keys of quotas that were actually deleted are collected here, so rows whose delete
        // threw, or all rows when the user lacks delete rights, stay on the client.
        ArrayList removalAnnexe = new ArrayList(); // Do this so that only the tabled records are removed from the client
        // Rights are checked on the server as well, so a client request cannot delete without
        // QuotaDelete.
        if (CurrentUser.Rights.QuotaDelete.Value)
        {

            Valraria.Data.QuotaAccess qAccess = Master.CreateQuotaAccess(LoginString);
            ArrayList deletedParObjKeys = new ArrayList();
            string prjObjKey;

            foreach (string pairobjKey in ToDelete)
            {
                try
                {
                    // Grid row keys carry a three-character period prefix (M01..M12, Q01..Q04,
                    // Y00) ahead of the quota key, so this strips it; a key shorter than three
                    // characters throws and the empty catch skips that row.
                    prjObjKey = pairobjKey.Substring(3);
                    // Several selected rows can share one quota (e.g. "M01abc" and "Q02abc" both
                    // give "abc"), so each quota is deleted only once.
                    if (!deletedParObjKeys.Contains(prjObjKey))
                    {
                        qAccess.Delete(prjObjKey);

                        deletedParObjKeys.Add(prjObjKey);
                        // Every period row a quota can appear as is queued for removal, so the
                        // client drops all of them whichever show filter is active. This covers
                        // all twelve months, four quarters and the single year row.
                        removalAnnexe.Add("M01" + prjObjKey);
                        removalAnnexe.Add("M02" + prjObjKey);
                        removalAnnexe.Add("M03" + prjObjKey);
                        removalAnnexe.Add("M04" + prjObjKey);
                        removalAnnexe.Add("M05" + prjObjKey);
                        removalAnnexe.Add("M06" + prjObjKey);
                        removalAnnexe.Add("M07" + prjObjKey);
                        removalAnnexe.Add("M08" + prjObjKey);
                        removalAnnexe.Add("M09" + prjObjKey);
                        removalAnnexe.Add("M10" + prjObjKey);
                        removalAnnexe.Add("M11" + prjObjKey);
                        removalAnnexe.Add("M12" + prjObjKey);
                        removalAnnexe.Add("Q01" + prjObjKey);
                        removalAnnexe.Add("Q02" + prjObjKey);
                        removalAnnexe.Add("Q03" + prjObjKey);
                        removalAnnexe.Add("Q04" + prjObjKey);
                        removalAnnexe.Add("Y00" + prjObjKey);
                    }
                }
                catch
                {
                }
            }
        }
        // Runs even without delete rights; the list is then empty and nothing is removed.
        RecordsToRemove.AddRange(removalAnnexe);
    }

    /// <summary>
    /// OnToolbarChange
    /// </summary>
    public override void OnToolbarChange(string Id, string Value)
    {
        if (Id == StatusFilterElement.ID)
        {
            // Only the status filter rewrites the stored search; a show-filter change keeps the
            // search and only changes the period passed to ReadData.
            Page.Session[SearchStringSessionID] = ConstructSearchString();

            // clear search history when new main filter is choosen
            searchHistory.Clear();
        }
    }

    public override void OnToolbarElementReload(string Id)
    {
        // Do nothing!
    }

    /// <summary>
    /// OnToolbarData.
    /// </summary>
    public override void OnToolbarData()
    {
        // prepare the Toolbar for Quotas Page
        if (StatusFilterElement == null)
        {
            // Initialize the list
            StatusFilterElement = new MaxGrid2ToolbarElement("StatusFilter",
                m_StrResMgr.GetFieldLabel(-1, "GEN_QUA_FILTER") + " ", "Select");
            // Creating the element once keeps its items from being added again on each toolbar
            // callback.
            LoadMainFilterElement();
            Toolbar.AddElement(StatusFilterElement);
        }
        if (ShowFilterElement == null)
        {
            // Initialize the list
            ShowFilterElement = new MaxGrid2ToolbarElement("ShowFilter",
                m_StrResMgr.GetFieldLabel(-1, "GEN_QUA_SHOWFILTER") + " ", "Select");
            LoadShowFilterElement();
            Toolbar.AddElement(ShowFilterElement);
        }
        // Created once; AssignButtons still runs on every call so the buttons are reassigned each
        // time.
        if (integrationHelper == null)
        {
            //Need to disable word intergration for quota records            
            integrationHelper = new IntegrationHelper(Page.Page, Toolbar, m_StrResMgr);
            // Word integration is switched off for quota records.
            integrationHelper.HideWordIntegrationOveride = true;
        }
        integrationHelper.AssignButtons();
    }

    private void LoadMainFilterElement()
    {
        string SelectionValue = StatusFilterElement.Value;
        if (SelectionValue == null)
        {
            // Defaults to "1" (my current quotas) the first time the page loads.
            SelectionValue = "1";
        }
        // we set the value first (this is actually interesting point)
        // because if we lookup in AddItemList, we WON'T find the right value. so initialize here
        StatusFilterElement.Value = SelectionValue;
        StatusFilterElement.AddItem("0", m_StrResMgr.GetString(-1, "GEN_QUA_FILTER_MYQUOTAS"));
        StatusFilterElement.AddItem("1", m_StrResMgr.GetString(-1, "GEN_QUA_FILTER_MYCURRENTQUOTAS"));
        StatusFilterElement.AddItem("2", m_StrResMgr.GetString(-1, "GEN_QUA_FILTER_ALLQUOTAS"));
    }

    /// <summary>
    /// Load ON/OFF into second filter
    /// </summary>
    private void LoadShowFilterElement()
    {
        string SelectionValue = ShowFilterElement.Value;
        if (SelectionValue == null)
        {
            // Defaults to "0", which shows one row per month.
            SelectionValue = "0";
        }
        // we set the value first (this is actually interesting point)
        // because if we lookup in AddItemList, we WON'T find the right value. so initialize here
        ShowFilterElement.Value = SelectionValue;

        ShowFilterElement.AddItem("0", m_StrResMgr.GetString(-1, "GEN_QUA_SHOWFILTER_MONTH"));
        ShowFilterElement.AddItem("1", m_StrResMgr.GetString(-1, "GEN_QUA_SHOWFILTER_QUARTER"));
        ShowFilterElement.AddItem("2", m_StrResMgr.GetString(-1, "GEN_QUA_SHOWFILTER_YEAR"));
    }

    /// <summary>
    /// Construct the Search String from the two Filter lists (QUA && SHOW)
    /// </summary>
    private string ConstructSearchString()
    {
        string mainFilter = "";
        // "0" matches quotas created by or parented to the user; "1" adds the current fiscal year
        // to that; "2" and any unknown value give an empty string, meaning no filter.
        switch (StatusFilterElement.Value)
        {
            case ("0"): // Show only my quotas
                mainFilter = Valraria.Data.MxSearchString.MakeOR(
                    Valraria.Data.MxSearchString.MakeEQ("Creator", CurrentUser.Key),
                    Valraria.Data.MxSearchString.MakeEQ("ParentKey", CurrentUser.Key));
                break;
            case ("1"): // Show only my CURRENT quotas
                Valraria.Data.QuotaAccess qAccess = Master.CreateQuotaAccess(LoginString);
                // The fiscal year is read from the data layer on each call, so "current" follows
                // the data-side setting and not the server clock.
                string currentYear = qAccess.GetCurrentFiscalYear().ToString();
                mainFilter = Valraria.Data.MxSearchString.MakeAND(
                    Valraria.Data.MxSearchString.MakeEQ("FiscalYear", currentYear),
                    Valraria.Data.MxSearchString.MakeOR(
                        Valraria.Data.MxSearchString.MakeEQ("Creator", CurrentUser.Key),
                        Valraria.Data.MxSearchString.MakeEQ("ParentKey", CurrentUser.Key)));
                break;
            case ("2"): // Show ALL quotas
            default:
                mainFilter = "";
                break;

        }
        return mainFilter;
    }
    /// <summary>
    /// Return the corrected column width as a result of the column width multiplier
    /// </summary>
    private int ApplyColumnWidthMultiplier(int width)
    {
        // Not used by OnColumnData, which passes stored widths unchanged; a stored width of 20
        // would become 100 here.
        return 5 * width;
    }

    /// <summary>
    /// OnColumnData.
    /// </summary>
    public override void OnColumnData()
    {
        // Columns are loaded only once; later calls keep whatever set already exists.
        if (ColumnSet.IsEmpty())
        {
            Valraria.Data.ColumnSetupAccess cAccess = Master.CreateColumnSetupAccess(LoginString);
            Valraria.Data.ColumnList cList = cAccess.ReadColumnList(Valraria.Data.ColumnSetup.QuotasViewColumnSetupKey);
            foreach (Valraria.Data.Column col in cList.Values)
            {
                ColumnSet.AddColumn(new MaxGrid2Column(col.Header.Value, col.Width.Value, false));
            }
        }
    }

    /// <summary>
    /// OnInitAll(may return NULL).
    /// </summary>
    public override DataTable OnInitAll()
    {
        // A search saved in the session takes priority over the filters, so sorting and narrowing
        // keep the current row set.
        string searchString = (Page.Session[SearchStringSessionID] as string);
        if (searchString == null)
        {
            searchString = ConstructSearchString();
            // ConstructSearchString returns a string for every case, so this branch is not reached
            // from the code shown here.
            if (searchString == null)
            {
                searchString = Valraria.Employee.Search.EQ("Objective", "Haha.. Funny!");
            }
        }
        // The search is normalised before reading, and the session is then rewritten as a LIST of
        // the returned keys.
        searchString = Valraria.Employee.Search.OptimizeLIST(searchString);
        // A quota just stored in its dialog joins the keys last shown, so its rows are read and made current.
        if (Session["newQuotaKey"] != null && searchString.Length > 0) searchString = Valraria.Employee.Search.OR(searchString, Valraria.Employee.Search.KEY(Session["newQuotaKey"].ToString()));
        DataTable dataTable = ReadData(searchString);
        // Must follow ReadData: the new session search is built from the rows actually returned,
        // and with zero rows the session entry is cleared.
        ResetSearchStringQuota(SearchStringSessionID, dataTable);
        // if new entry-key exists in session, make it current now...
        MakeNewEntryCurrent(dataTable);
        return dataTable;
    }

    private void MakeNewEntryCurrent(DataTable dataTable)
    {
        // Set by the page that creates a quota; it is consumed once and then removed.
        object objKey = Session["newQuotaKey"];
        if (objKey != null)
        {
            string realObjKey = "";
            foreach (DataRow row in dataTable.Rows)
            {
                // Row keys carry the period prefix, so this matches on suffix; the first period
                // row of the new quota becomes current.
                if (row[0].ToString().EndsWith(Session["newQuotaKey"].ToString()))
                {
                    realObjKey = row[0].ToString();
                    break;
                }
            }

            if (0 < realObjKey.Length)
            {
                Grid.CurrentKey = realObjKey;
                Valraria.Web.UI.MaxPageKeyManager mgr = new Valraria.Web.UI.MaxPageKeyManager(Page.Page);
                mgr.Update(realObjKey);
            }

            // Removed even when no row matched, so a later load does not jump to an old entry.
            Session.Remove("newQuotaKey");
        }
    }

    #region search expression behavior

    /// <summary>
    /// OnNarrowBySelection
    /// </summary>
    public override void OnNarrowBySelection()
    {
        ResetSearchStringBySelection(SearchStringSessionID);

        // Clear history after resetting the search-string
        searchHistory.Clear();
    }

    /// <summary>
    /// resets the search string for quotas to text representation of the existing data table
    /// for smooth look and feel when user sorts columns
    /// </summary>
    private void ResetSearchStringQuota(string SearchStringSessionID, DataTable table)
    {
        // Cleared first so that an empty or null table leaves no stale search behind.
        Page.Session.Remove(SearchStringSessionID);
        string searchStringStatement = ResetSearchStringQuota(table);
        if (searchStringStatement != null)
            Page.Session[SearchStringSessionID] = searchStringStatement;
    }
    private string ResetSearchStringQuota(DataTable table)
    {
        if (table == null)
            return null;
        if (table.Rows.Count == 0)
            return null;

        // Example: rows "M01k1", "M02k1", "M01k2" give "LIST(k1,k2)", because the prefix is
        // stripped and duplicates are skipped.
        System.Text.StringBuilder buffer = new System.Text.StringBuilder("LIST(");
        // At this point the table is same as _DisplayedIndices.
        ArrayList appliedList = new ArrayList();
        for (int i = 0; i < table.DefaultView.Count; i++)
        {
            DataRowView rowView = table.DefaultView[i];
            string key = ResetSearchStringKeyProcessor(rowView[0].ToString()).Substring(3);
            if (!appliedList.Contains(key))
            {
                buffer.Append(key);
                buffer.Append(",");
                appliedList.Add(key);
            }
        }

        // The trailing comma is trimmed; an input with no keys cannot get here because empty
        // tables return earlier.
        return (buffer.ToString().TrimEnd(",".ToCharArray()) + ")");
    }
    #endregion search expression behavior

    /// <summary>
    /// OnAddEntry(may return NULL).
    /// </summary>
    public override string OnAddEntry(string NewKey)
    {
        // get new quota, add it to dataset and update grid
        if (NewKey == null || NewKey.Length == 0)
        {
            // With no key passed, the newly added entry is taken from NewlyAddedEntryManager; a
            // null result means nothing was added.
            NewKey = new NewlyAddedEntryManager(Page).GrabKey(Valraria.Data.MxObjType.MX_OBJ_QUOTA_SUM);
            if (NewKey == null)
                return null;
        }
        string searchString = Valraria.Employee.Search.KEY(NewKey);
        // The data is read with the current show filter, so one quota can add several period rows.
        AddTableToResultSet(ReadData(searchString));
        return NewKey;
    }

    /// <summary>
    ///  OnUpdateEntry.
    /// </summary>
    public override void OnUpdateEntry(string UpdateKey)
    {
        if (UpdateKey == null || UpdateKey.Length == 0)
            return;
        string searchString = Valraria.Employee.Search.KEY(UpdateKey);
        AddTableToResultSet(ReadData(searchString));
    }

    /// <summary>
    /// ReadData
    /// </summary>
    private DataTable ReadData(string SearchString)
    {
        Valraria.Data.ColumnSetupAccess cAccess = Master.CreateColumnSetupAccess(LoginString);
        DataTable dataTable = new DataTable("GridData");

        // Use a list if it's a valid range (eg., LIST(...))
        if (SearchString.ToUpper().StartsWith("LIST(") &&
            !SearchString.StartsWith("FLIST("))
        {
            SearchString = Valraria.Employee.Search.FakeListKeyword(SearchString.Replace("List(", "LIST("));
        }

        dataTable = cAccess.ReadQuotaView("", SearchString, 0,
            System.Globalization.CultureInfo.CurrentCulture.ToString(),
            Int32.Parse(ShowFilterElement.Value));
        
        dataTable.TableName = "GridData";
        return dataTable;
    }
    
    /// <summary>
    /// OnRowExtraData
    /// </summary>
    public override void OnRowExtraData(string CodeId, string RowKey)
    {
        // The rights are sent back in the order viewAll, insert, modify, delete, and the client
        // relies on that order.
        if (CodeId.ToUpper().Equals("QUOTAACCESS"))
        {
            // initilize current user
            if (CurrentUser == null)
            {
                Valraria.Data.UserAccess uAccess = Master.CreateUserAccess(LoginString);
                CurrentUser = uAccess.ReadLoggedInUser();
            }
            bool allowViewAll = CurrentUser.Rights.SalesManager.Value;
            bool allowInsert = CurrentUser.Rights.QuotaInsert.Value;
            bool allowModify = CurrentUser.Rights.QuotaModify.Value;
            bool allowDelete = CurrentUser.Rights.QuotaDelete.Value;

            // Response to client, if client is receiving the next expected data
            // so that client can keep up the fetching data...
            // -- if it has been called from client either by callback or jsDatafetch only.
            // -- it must be called before return of the callback method.
            SendDataToClientAndMakeSureItIsExpected("ExtraData",
                allowViewAll, allowInsert, allowModify, allowDelete);
        }
    }

    /// <summary>
    /// OnClientCommand
    /// </summary>
    public override void OnClientCommand(string CommandId, string RowKey, ArrayList ExtraParamsArray)
    {
    }

    /// <summary>   
    /// OnReportExtraDataInXml.
    /// </summary>
    protected override void OnReportExtraDataInXml(bool doShowTotals, ArrayList Keys)
    {
        // add extra data    
        // check if tombstone need to be shown
        XmlDocument doc = null;
        ColumnReportHelper reportHelper;
        // Tombstone XML is attached only when ParentKey is set; otherwise a null document is
        // passed to SetResultXml.
        if (ParentKey != "")
        {
            reportHelper = new ColumnReportHelper(Page.Page, Master, LoginString, ParentKey);
            doc = reportHelper.GetTombstoneXml();
        }
        else
        {
            reportHelper = new ColumnReportHelper(Page.Page, Master, LoginString, "");
        }

        SetResultXml(doc);
    }

    public override int OnGetDefaultPageSize()
    {
        // Falls back to the base page size when no helper is in the session.
        MaxGridPageSizeHelper Helper = (MaxGridPageSizeHelper)(Session["__MaxGridSizeHelper"]);
        if (Helper != null)
            return Helper.GetDefaultPageSize("quotas");
        else
            return base.OnGetDefaultPageSize();
    }

    public override void OnPageSizeChange(int newPageSize)
    {
        MaxGridPageSizeHelper Helper = (MaxGridPageSizeHelper)(Session["__MaxGridSizeHelper"]);
        // The size is saved per user under the "quotas" key.
        if (Helper != null)
            Helper.SetDefaultPageSize(Master, LoginString, CurrentUser.UserId.Value, "quotas", newPageSize);
        else
            base.OnPageSizeChange(newPageSize);
    }
    #endregion
}
