/*
 * Supplies the knowledge-base article grid with its toolbar, columns, rows, deletions and
 * single-row refreshes, as overrides that the MaxGrid2DataProvider base calls. OnToolbarData
 * builds the status drop-down once. ConstructSearchString turns the selected value, or the custom
 * search kept in session, into a search statement. OnInitAll reads the matching articles through
 * ArticleAccess and converts them into a DataTable with KEY, TYPE and six DATA/SORT column pairs.
 * The SearchString field is shared state: the toolbar handlers rebuild it or null it, and
 * OnInitAll rebuilds it whenever it is null. Row keys carry a one-letter prefix ahead of the
 * article key, which deletion and ResetSearchStringKeyProcessor strip again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using Valraria.Data;
using Valraria.Web.UI;
using Valraria.Administrator;
using Valraria.Web.UI.MaxGrid;
using Valraria.Employee;

public partial class KBaseGridDataProvider : MaxGrid2DataProvider
{
    /// <summary>
    /// Prefix letters put before the article key in the KEY column: DB_TEXT for articles whose
    /// extension is .TXT in any letter case, DB_FULL for all others.
    /// </summary>
    private const string DB_FULL = "D";
    private const string DB_TEXT = "T";
    /// <summary>
    /// Type ids of the user-defined field definitions whose values fill the Product and Category
    /// columns.
    /// </summary>
    private const int DATA_POLPROD = 60028;
    private const int DATA_POLCAT = 60025;
    /// <summary>
    /// Entry type handed to NewlyAddedEntryManager.GrabKey when OnAddEntry gets no key.
    /// </summary>
    private const int ARTICLE_ENTRY_TYPE = 13;

    /// <summary>
    /// Read from session key "StringResourceManager" on every access rather than kept, and used for
    /// the column titles.
    /// </summary>
    private StrResourceMgr m_StrResMgr
    {
        get { return (StrResourceMgr)Page.Session["StringResourceManager"]; }
    }

    #region SearchString determination

    //Attributes specific to getting the search post
    private const string CUSTOM_SEARCH_DD_ID = "CUSTOM_SEARCH_DD_ID";
    /// <summary>
    /// Null until the first OnToolbarData creates it. ConstructSearchString and
    /// GetArticleStatusDisplayValue both read its value and items, so that call must come first.
    /// </summary>
    private MaxGrid2ToolbarElement StatusFilterElement = null;
    /// <summary>
    /// Session key of the custom search string, read by ConstructSearchString and handed to
    /// ResetSearchString in OnInitAll.
    /// </summary>
    private string SearchStringSessionID = "_kb_SearchString";
    /// <summary>
    /// The statement the next OnInitAll reads articles with; null means it is rebuilt from the
    /// status filter first.
    /// </summary>
    public string SearchString;
    /// <summary>
    /// True from the moment a custom search item is added to the status filter until that item is
    /// removed.
    /// </summary>
    private bool CustomSearchOn = false;

    #endregion
    public KBaseGridDataProvider(AddressBookMaster master, string logString, User curUser)
        : base(master, logString, curUser)
	{
	}
    #region DataProvider

    /// <summary>
    /// Deletes each selected article and lists in RecordsToRemove only the keys whose Delete call
    /// returned. The list is cleared first, so keys from an earlier call are not reported again. A
    /// key whose deletion throws is skipped and the loop moves on to the next one.
    /// </summary>
    public override void OnDeleteRecords(ArrayList ToDelete)
    {
        ArticleAccess accForDelete = Master.CreateArticleAccess(LoginString);

        RecordsToRemove.Clear();
        foreach (string idString in ToDelete)
        {
            try
            {
                // Strips the one-letter D or T prefix, so "D123" becomes "123"; a key of one
                // character or none is passed unchanged.
                string keyString = idString;
                if (1 < keyString.Length)
                    keyString = keyString.Substring(1, keyString.Length - 1);

                //	We should have at least one character added on the front of the key.
                accForDelete.Delete(keyString);
                // Reached only after Delete returns, so a failed deletion leaves its row in the
                // grid.
                RecordsToRemove.Add(idString);
            }
            catch
            {
            }
        }
    }


    /// <summary>
    /// This is to handle the Status drop down list action on the toolbar
    /// </summary>
    /// <param name="Id"></param>
    /// <param name="Value"></param>
    public override void OnToolbarChange(string Id, string Value)
    {
        // Only the status drop-down rebuilds the search; a change on any other toolbar element
        // leaves SearchString as it was.
        if (Id == StatusFilterElement.ID)
        {
            SearchString = ConstructSearchString();
        }
    }
    public override void OnToolbarData()
    {
        // Builds the drop-down only once per provider instance, so later calls keep its items and
        // the user's current selection.
        if (StatusFilterElement == null)
        {
            // The sorted user list round-trips through session key "__optionAccessUserCache": the
            // cached list is handed to the option access, and the list it holds afterwards is
            // stored back.
            OptionAccess optAccess = Master.CreateOptionAccess(LoginString);
            optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
            Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();

            //get the option list
            OptionList dropDownOptions = optAccess.ReadSearchList(new Article().Status);
            
            StatusFilterElement = new MaxGrid2ToolbarElement("StatusFilter", "Status: ", "Select");
            
            // This first item has an empty key and is selected by default; ConstructSearchString
            // turns an empty value into no condition, so all articles are listed.
            StatusFilterElement.AddItem(String.Empty, "All");
            StatusFilterElement.Value = String.Empty;
            foreach (Option opt in dropDownOptions)
            {
                // Keys are the stored status values and texts are their display names;
                // GetArticleStatusDisplayValue maps each row's status back through these same
                // items.
                StatusFilterElement.AddItem(opt.FieldValue, opt.DisplayValue);
            }

            //monitor an event where the user uses the drop down list to filter
            StatusFilterElement.NewItem += new MaxGrid2ToolbarElement.MaxGrid2ToolbarElementNewItemActionHandler(StatusFilterElement_NewItem);
            StatusFilterElement.RemoveItem += new MaxGrid2ToolbarElement.MaxGrid2ToolbarElementRemoveItemActionHandler(StatusFilterElement_RemoveItem);

            Toolbar.AddElement(StatusFilterElement);
        }  
    }

    /// <summary>
    /// This is to handle the 'x' next to the custom action - need to trigger a new search
    /// </summary>
    /// <param name="Element"></param>
    /// <param name="Key"></param>
    private void StatusFilterElement_RemoveItem(MaxGrid2ToolbarElement Element, string Key)
    {
        if (Key == CUSTOM_SEARCH_DD_ID)
        {
            CustomSearchOn = false;
        }
    }

    /// <summary>
    /// This is to handle user having clicked on a custom (other than the drop lists options) from the drill down
    /// There MUST be a SearchString for custom search that is active, as this event only triggered by the clicking
    /// of a criteria value.
    /// </summary>
    /// <param name="Element"></param>
    /// <param name="Key"></param>
    /// <param name="Value"></param>
    private void StatusFilterElement_NewItem(MaxGrid2ToolbarElement Element, string Key, string Value)
    {
        if (Key == CUSTOM_SEARCH_DD_ID)
        {
            // Nulling SearchString makes the next OnInitAll call ConstructSearchString, which for
            // the custom key reads the search string from session.
            CustomSearchOn = true;
            
            //called requests new string from string retrieval
            SearchString = null;
        }
    }

    /// <summary>
    /// Returns "" for the empty "All" item, Search.EQ("Status", value) for a status option, and the
    /// session's custom search string when the custom item is selected. For example, a selected
    /// value "2" gives Search.EQ("Status", "2"). The result is never null.
    /// </summary>
    private string ConstructSearchString()
    {
        // This local hides the field of the same name; callers assign the result to the field
        // themselves.
        string SearchString = "";
        if (StatusFilterElement.Value != CUSTOM_SEARCH_DD_ID)
        {
            if (StatusFilterElement.Value != String.Empty)
            {
                SearchString = Search.EQ("Status", StatusFilterElement.Value);
            }
        }
        else
        {
            // Yields null when the session has no entry or holds something other than a string,
            // and the check below turns that into "".
            SearchString = Page.Session[SearchStringSessionID] as string;
        }

        if (SearchString == null)
            SearchString = string.Empty;

        return SearchString;
    }

    public override void OnColumnData()
    {
        // Adds the columns only to an empty set, so repeated calls do not duplicate them; their
        // order matches DATA0001 to DATA0006 as the rows fill them.
        if (ColumnSet.IsEmpty())
        {
            ColumnSet.AddColumn(new MaxGrid2Column(m_StrResMgr.GetString(-1, "GEN_KB_COL_ART_NUM"), 110, false));
            ColumnSet.AddColumn(new MaxGrid2Column(m_StrResMgr.GetString(-1, "GEN_KB_COL_LAST_MODIFIED"), 125, false));

            ColumnSet.AddColumn(new MaxGrid2Column(m_StrResMgr.GetString(-1, "GEN_KB_COL_PRODUCT"), 150, false));
            ColumnSet.AddColumn(new MaxGrid2Column(m_StrResMgr.GetString(-1, "GEN_KB_COL_CATEGORY"), 150, false));
            ColumnSet.AddColumn(new MaxGrid2Column(m_StrResMgr.GetString(-1, "GEN_KB_COL_TITLE"), 200, false));
            ColumnSet.AddColumn(new MaxGrid2Column(m_StrResMgr.GetString(-1, "GEN_KB_COL_STATUS"), 100, false));            
        }
    }

    public override DataTable OnInitAll()
    {
        //when no search string is set, construct a normal one from the status filter
        if (null == SearchString)
            SearchString = ConstructSearchString();

        // The processed form is kept in the field and is what ReadList below receives.
        SearchString = Search.FakeListKeyword(SearchString);
        
        DataTable table = new DataTable("GridData");
        
        ArticleAccess acc = Master.CreateArticleAccess(LoginString);
        ArticleList articleList = acc.ReadList(SearchString);
        // ConvertArticleListToDataTable adds its columns to this same table, fills it and returns
        // it.
        table = ConvertArticleListToDataTable(table, articleList);

        table.TableName = "GridData";
        base.ResetSearchString(SearchStringSessionID, table);
        return table;        
    }
    /// <summary>
    /// Mandatory implementation.  Provide a platform specific normalization
    /// for the list key.  Does not need to protect against null deferencing.
    /// Only called in an aggregate search, where the list keys are sent 
    /// as function parameters without any further processing.
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    protected override string ResetSearchStringKeyProcessor(string key)
    {
        // Drops the one-letter prefix that the row keys carry, so "T456" becomes "456"; the key
        // must have at least one character.
        return key.Substring(1);
    }
    /// <summary>
    /// Adds the fourteen columns and then one row per article. Because the columns are added on
    /// every call, the table passed in must not have them yet. The user-defined fields are read
    /// once per article through one DetailFieldAccess created for the whole call.
    /// </summary>
    private DataTable ConvertArticleListToDataTable(DataTable table, ArticleList articleList)
    {     
        //Filling the header
        AddTableColHeader(table);

        DetailFieldAccess acc = Master.CreateDetailFieldAccess(LoginString);

        String name, statusDisplayValue, articleProduct, articleCategory;
        UdfDefinitionList pds;

        foreach (Article articleEntry in articleList)
        {
            name = articleEntry.Name.Value;

            statusDisplayValue = GetArticleStatusDisplayValue(articleEntry);

            // Reset for each article, so one without a product or category shows empty cells
            // rather than the previous article's values.
            articleProduct = "";
            articleCategory = "";
            pds = acc.ReadUdfDefinitionAndUdfList(articleEntry.Key, true);
            GetProductCategoryDisplayValues(ref articleProduct, ref articleCategory, pds);

            //Trim down for display
            articleCategory = MaxData.TrimLongString(articleCategory, 30);
            // Both values are trimmed with a limit of 30 before they fill the display and sort
            // columns alike.
            articleProduct = MaxData.TrimLongString(articleProduct, 30);
            
            String ArticleNumberSort = "";
            // Pads the numeric part to nine digits so that a text sort follows number order.
            // "KB42" has its first digit at index 2 and sorts as "KB000000042". "42" (first digit
            // at index 0) and "ABC" (no digit, -1) take the else branch and sort as "000000042"
            // and "000000ABC".
            Int32 firstNumeric = articleEntry.ArticleNumber.Value.IndexOfAny("0123456789".ToCharArray());
            if (0 < firstNumeric)
            {
                ArticleNumberSort = 
                    articleEntry.ArticleNumber.Value.Substring(0, firstNumeric) + 
                    articleEntry.ArticleNumber.Value.Substring(firstNumeric).PadLeft(9, '0');
            }
            else
            {
                ArticleNumberSort = articleEntry.ArticleNumber.Value.PadLeft(9, '0');
            }

            // For example, key "123" with extension ".txt" gives "T123" and with ".doc" gives
            // "D123".
            String theKey = 
                ((articleEntry.Extension.Value.ToUpper() != ".TXT") ? DB_FULL : DB_TEXT) 
                + articleEntry.Key;

            //Filling the rows
            DataRow row = table.NewRow();
            // Each DATA column holds what the grid shows and its SORT column the value it orders
            // by; only the article number and the date differ between the two.
            row["KEY"] = theKey;                                        //KEY
            row["TYPE"] = "";                                           //TYPE
            row["DATA0001"] = articleEntry.ArticleNumber.Value;         // Article Number
            row["SORT0001"] = ArticleNumberSort;  
            row["DATA0002"] = MaxData.ParseMxDateToLongDate(articleEntry.LastModifyDate);// Last Modified
            row["SORT0002"] = articleEntry.LastModifyDate.Value;
            row["DATA0003"] = articleProduct;                           // Product
            row["SORT0003"] = articleProduct;            
            row["DATA0004"] = articleCategory;                     // Category
            row["SORT0004"] = articleCategory;
            row["DATA0005"] = name;                             //Title
            row["SORT0005"] = name;
            row["DATA0006"] = statusDisplayValue;                       //Status
            row["SORT0006"] = statusDisplayValue;
            
            table.Rows.Add(row);
        }

        return table;
    }
    private void AddTableColHeader(DataTable t1)
    {
        DataColumn[] table = new DataColumn[] {new DataColumn("KEY"),     
                                new DataColumn("TYPE"),
                                
                                new DataColumn("DATA0001"), new DataColumn("SORT0001"),  
                                
                                new DataColumn("DATA0002"), new DataColumn("SORT0002"),

                                new DataColumn("DATA0003"), new DataColumn("SORT0003"),

                                new DataColumn("DATA0004"), new DataColumn("SORT0004"),
                                
                                new DataColumn("DATA0005"), new DataColumn("SORT0005"),

                                new DataColumn("DATA0006"), new DataColumn("SORT0006")};
        t1.Columns.AddRange(table);
    }

    /// <summary>
    /// Returns the display text of the filter item whose key equals the article's status. With
    /// several matches the last one wins, and a null article or an unknown status gives "".
    /// </summary>
    private string GetArticleStatusDisplayValue(Article articleEntry)
    {
        String returnVal = "";
        if (null != articleEntry)
        {
            String status = articleEntry.Status.Value.ToString();
            foreach (MaxGrid2ToolbarElementItem elemItem in StatusFilterElement.Items)
            {
                if (elemItem.IsKeyEqual(status))
                {
                    returnVal = elemItem.DisplayValue;
                }
            }
        }
        return returnVal;
    }
    /// <summary>
    /// Takes the product and category from the definitions whose TypeId is DATA_POLPROD or
    /// DATA_POLCAT, formatted for the page's portal culture. A later definition of the same type
    /// overwrites an earlier one until both values are set. If formatting throws, that value and
    /// its flag stay unchanged, so a later definition can still supply it.
    /// </summary>
    private void GetProductCategoryDisplayValues(ref string articleProduct, ref string articleCategory, UdfDefinitionList products)
    {
        Boolean sProdSet = false,
                sCatSet = false;
        
        foreach (UdfDefinition product in products)
        {
            Int32 dataType = product.TypeId;

            if (dataType == DATA_POLPROD ||
                dataType == DATA_POLCAT)
            {
                try
                {
                    if (dataType == DATA_POLPROD)
                    {
                        articleProduct = product.Field.ToFriendlyString(MaxData.GetPortalCultureString(Page.Page));
                        sProdSet = true;
                    }
                    else if (dataType == DATA_POLCAT)
                    {
                        articleCategory = product.Field.ToFriendlyString(MaxData.GetPortalCultureString(Page.Page));
                        sCatSet = true;
                    }
                }
                catch { }
            }
            // Stops as soon as both a product and a category have been found.
            if (sProdSet)
                if (sCatSet) break;
        }
    }

    /// <summary>
    /// Used when a new KBase is added in order to display the new row at the beginning of the grid
    /// Used similarily when an existing KBase is updated
    /// </summary>
    /// <param name="NewKey"></param>
    /// <returns></returns>
    public override string OnAddEntry(string NewKey)
    {
        // With no key given, the key of the newest added article is taken from
        // NewlyAddedEntryManager; if none is found, null is returned and no row is served.
        if (NewKey == null || NewKey.Length == 0)
        {
            NewKey = new NewlyAddedEntryManager(Page).GrabKey(ARTICLE_ENTRY_TYPE);
            if (NewKey == null)
                return null;
        }

        ServeOneEntry(NewKey);
        return NewKey;
    }

    public override void OnUpdateEntry(string UpdateKey)
    {
        if (UpdateKey == null || UpdateKey.Length == 0)
            return;

        ServeOneEntry(UpdateKey);
    }

    /// <summary>
    /// Reads the articles matching the key and converts them as OnInitAll does, but adds the rows
    /// to the base result set instead of returning a table.
    /// </summary>
    private void ServeOneEntry(string Key)
    {
        string SearchStatements = Search.KEY(Key);

        DataTable table = new DataTable("GridData");

        ArticleAccess acc = Master.CreateArticleAccess(LoginString);
        ArticleList articleList = acc.ReadList(SearchStatements);
        table = ConvertArticleListToDataTable(table, articleList);
        table.TableName = "GridData";
        
        base.AddTableToResultSet(table);
    }

    public override void OnNarrowBySelection()
    {
        // The base class builds the statement from the user's selection; a non-null result is used
        // as is by the next OnInitAll.
        SearchString = base.ResetSearchStringBySelection();
    }

    public override int OnGetDefaultPageSize()
    {
        // Takes the page size saved under "articles" from the session's size helper; without a
        // helper the base default applies.
        MaxGridPageSizeHelper helper = (MaxGridPageSizeHelper)Session["__MaxGridSizeHelper"];
        return helper == null ? base.OnGetDefaultPageSize() : helper.GetDefaultPageSize("articles");
    }

    public override void OnPageSizeChange(int newPageSize)
    {
        int pageSize = newPageSize;
        MaxGridPageSizeHelper helper = (MaxGridPageSizeHelper)Session["__MaxGridSizeHelper"];
        // With a helper in session the new size is saved for the current user under "articles";
        // otherwise the base class handles the change.
        if (helper != null)
            helper.SetDefaultPageSize(Master, LoginString, CurrentUser.UserId.Value, "articles", pageSize);
        else
            base.OnPageSizeChange(pageSize);
    }
    #endregion
}
