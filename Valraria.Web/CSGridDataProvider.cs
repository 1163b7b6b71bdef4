/*
 * Supplies the rows, columns, toolbar and row colours for a MaxGrid2 grid of customer-service
 * cases. OnToolbarData builds the toolbar elements once, and OnToolbarChange and
 * ConstructSearchString read their values, so OnToolbarData has to run first. Filter changes and
 * client commands store a search string in session under SearchStringSessionID. OnInitAll picks
 * that string up on the next load, or rebuilds it, then validates the chosen column setup and
 * reads the case view. A non-empty ParentKey switches to dialog mode, which limits results to that
 * key, offers a status filter instead of the queue and deadline filters, and ignores the session
 * search. The searchHistory field and session flags let client commands record and undo catalogue
 * searches across requests.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Collections;
using System.Data;

using Valraria.Data;
using Valraria.Employee;
using Valraria.Web.Integration;

using Valraria.Web.UI.MaxGrid;

public partial class CSGridDataProvider : MaxGrid2DataProvider
{
	/// <summary>
	/// ID for the refresh button; the other toolbar elements are created with literal IDs.
	/// </summary>
	private const string RefreshButtonID	= "RefreshButton";

	/// <summary>
	/// Session key for the current search string. Filter changes and client commands write it, and
	/// OnInitAll reads it on the following load, so it carries the search from one request to the
	/// next.
	/// </summary>
	private const string SearchStringSessionID			= "_cs_SearchString";
	/// <summary>
	/// Session key for a column-setup id stored by the UNDOSEARCH command; OnColumnData reads it
	/// once and then removes it.
	/// </summary>
	private const string ColSetupIdSessionID			= "_cs_SearchString_ColSetupId";
	/// <summary>
	/// OnColumnData writes the column setup in use under this key, and OnInitAll stores it with the
	/// old key list when it saves an undo entry.
	/// </summary>
	public const string PrevColSetupIdSessionKey		= "_cs_SearchString_PrevColSetupKey";

    /// <summary>
    /// Queue dropdown value for every case except the one status that ConstructSearchString
    /// excludes.
    /// </summary>
    private const string ALLCASES_FILTER_VALUE = "ALLCASES";
    /// <summary>
    /// Queue dropdown key of the custom search entry; the new-item and remove-item handlers compare
    /// against it to switch CustomSearchOn.
    /// </summary>
    private const string CUSTOM_SEARCH_DD_ID = "CUSTOM_SEARCH_DD_ID";
    private const string MYCASES_FILTER_VALUE = "MYCASES";
    private const string MYCURRENTCASES_FILTER_VALUE = "MYCURRENTCASES";
    /// <summary>
    /// Column setup name used as the fallback when no selection is stored, or when the stored setup
    /// has no columns.
    /// </summary>
    private const string DEFAULT_CUSTOMERCASE_COLUMNSETUP = "*Default Customer Service View";

	/// <summary>
	/// Read from session on every access, and all labels and messages come from it, so the session
	/// entry must be set before the toolbar is built.
	/// </summary>
	Valraria.Administrator.StrResourceMgr m_StrResMgr
	{
		get
		{
			return (Valraria.Administrator.StrResourceMgr)Page.Session["StringResourceManager"];
		}
	}
	/// <summary>
	/// Undo history for this provider instance. Filter changes and narrowing clear it because they
	/// replace the search its entries were based on.
	/// </summary>
	Valraria.Employee.SearchHistory searchHistory;

    /// <summary>
    /// Public; when non-empty the provider is in dialog mode. Set it before the first OnToolbarData
    /// call, because the mode decides which elements are built and added, and they are never
    /// rebuilt.
    /// </summary>
    public string ParentKey = string.Empty;
    private bool IsDialogMode
    {
        get
        {
            return ParentKey.Length > 0;
        }
    }

	/// <summary>
	/// Each element is created on the first OnToolbarData call. The null checks stop later calls
	/// from adding it again, including elements that were created but left off the toolbar in the
	/// current mode.
	/// </summary>
	MaxGrid2ToolbarElement ColumnSetupElement;
	MaxGrid2ToolbarElement QueueFilterElement;
	MaxGrid2ToolbarElement DeadlineFilterElement;
	MaxGrid2ToolbarElement StatusFilterElement;
	MaxGrid2ToolbarElement AddButton;
	MaxGrid2ToolbarElement DeleteButton;
	MaxGrid2ToolbarElement EscalateButton;
	MaxGrid2ToolbarElement AssignButton;
	MaxGrid2ToolbarElement ResolveButton;
	MaxGrid2ToolbarElement ViewInAbButtonElement;
	MaxGrid2ToolbarElement RefreshButton;
	MaxGrid2ToolbarSeparator Separator1;
	MaxGrid2ToolbarSeparator Separator2;
	MaxGrid2ToolbarSeparator Separator3;
	MaxGrid2ToolbarSeparator Separator4;

    /// <summary>
    /// Set by QueueFilterElement_NewItem and cleared by QueueFilterElement_RemoveItem. When it is
    /// true at toolbar build time, the custom search entry is added to the queue dropdown and
    /// selected.
    /// </summary>
    public bool CustomSearchOn = false;
    /// <summary>
    /// True while the deadline dropdown is on Custom; it also picks Custom as the deadline
    /// dropdown's starting value if the toolbar is built afterwards.
    /// </summary>
    private bool CustomRangeOn = false;
    /// <summary>
    /// Holds the custom search taken out of session when the deadline range switches to Custom, so
    /// ConstructSearchString can still fall back to it.
    /// </summary>
    private string CustomSearchKept = null;
	private IntegrationHelper integrationHelper = null;	

	public CSGridDataProvider(AddressBookMaster master, string logString, User curUser)
		: base(master, logString, curUser)
	{
		searchHistory = new Valraria.Employee.SearchHistory();
	}

    /// <summary>
    /// Deletes each key on its own. A key whose delete throws is skipped and stays out of
    /// RecordsToRemove, so only deleted keys are reported back; for example, with ToDelete {A, B,
    /// C} and B failing, RecordsToRemove becomes {A, C}.
    /// </summary>
    public override void OnDeleteRecords( ArrayList ToDelete)
	{
		CSCaseAccess al = Master.CreateCSCaseAccess(LoginString);
		al.SetObjectCulture(Valraria.Employee.MaxData.GetPortalCultureString(Page));

		// Cleared first so the list reflects only this call.
		RecordsToRemove.Clear();
		
		foreach( string key in ToDelete)
		{
			try 
			{
				al.Delete(key);
				RecordsToRemove.Add(key);
			}
			catch
			{
			   //User probably doesn't have the privileges for this case.
			}
		}
	}
	
	/// <summary>
	/// Every branch dereferences toolbar elements, so OnToolbarData must have run. The filter
	/// branches rebuild the search from the current element values, store it in session, and clear
	/// undo history because the old entries no longer match the shown data.
	/// </summary>
	public override void OnToolbarChange(string Id, string Value)
	{
		if(Id == ColumnSetupElement.ID)
		{
			Valraria.Employee.ColumnSetupSelection cs = new Valraria.Employee.ColumnSetupSelection(Session, Master, LoginString, CurrentUser);

			// Store last used ColSetup for Grid.CSCase
			cs.Put(Valraria.Employee.ColumnSetupSelection.Grid.CSCase, ColumnSetupElement.Value);

			// An empty column set makes OnColumnData rebuild the columns from the newly chosen
			// setup.
			ColumnSet.Clear();
		}
		else if(Id == QueueFilterElement.ID)
		{
			Session[SearchStringSessionID] = ConstructSearchString();
            searchHistory.Clear();
		}
		else if(Id == DeadlineFilterElement.ID)
		{
		    // Any deadline value other than Custom rebuilds the search right away; Custom instead
		    // clears the session search.
		    this.CustomRangeOn = (Value == "Custom");

		    if (!this.CustomRangeOn)
		    {
		        Session[SearchStringSessionID] = ConstructSearchString();
		    }
		    else
		    {
                // While the custom search is selected, the session search is that custom search,
                // so it is saved before the session entry is nulled and ConstructSearchString can
                // still return it.
                if (QueueFilterElement.Value == CUSTOM_SEARCH_DD_ID)
                {
                    CustomSearchKept = Session[SearchStringSessionID] as string;
                }
                // A null session search makes OnInitAll call ConstructSearchString on the next
                // load, and that call picks up the custom range bounds from storage.
                Session[SearchStringSessionID] = null;
		    }
		    searchHistory.Clear();
		}
		else if(Id == StatusFilterElement.ID)
		{
			Session[SearchStringSessionID] = ConstructSearchString();
			searchHistory.Clear();
		}
	}

    /// <summary>
    /// Builds the toolbar in a fixed order: column setup, separator, add, delete, separator, queue
    /// filter, status filter, resolve, assign, escalate, separator, deadline filter, view in
    /// address book, separator, refresh. The queue filter, deadline filter, view button and fourth
    /// separator appear only outside dialog mode, and the status filter only inside it.
    /// </summary>
    public override void OnToolbarData()
    {
        if (ColumnSetupElement == null)
        {
            // Dialog mode replaces the filter-style label with a columns label.
            string strLabel = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_FILTER_LABEL") + ": ";
            if (IsDialogMode)
            {
                strLabel = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_COLS") + ": ";
            }
            ColumnSetupElement = new MaxGrid2ToolbarElement("ColumnSetup", strLabel, "Select");

            // Items and the selected value are loaded before the element is added to the toolbar.
            LoadColumnSetupElement();
            Toolbar.AddElement(ColumnSetupElement);
        }

        if (Separator1 == null)
        {
            Separator1 = new MaxGrid2ToolbarSeparator();
            Toolbar.AddElement(Separator1);
        }

        if (AddButton == null)
        {
            AddButton = new MaxGrid2ToolbarElement("AddBtn", m_StrResMgr.GetString(-1, "GEN_DIALOG_ADD"), "button", Page.ResolveUrl(@"~\images\AllGrids\Ico_AddEntry.png"), "");
            Toolbar.AddElement(AddButton);
        }

        if (DeleteButton == null)
        {
            DeleteButton = new MaxGrid2ToolbarElement("DeleteBtn", m_StrResMgr.GetString(-1, "GEN_DIALOG_DEL"), "button", Page.ResolveUrl(@"~\images\AllGrids\Ico_Delete.png"), Page.ResolveUrl(@"~\images\AllGrids\Ico_Delete_disable.png"));
            Toolbar.AddElement(DeleteButton);
        }

        if (Separator2 == null)
        {
            Separator2 = new MaxGrid2ToolbarSeparator();
            Toolbar.AddElement(Separator2);
        }

        if (QueueFilterElement == null)
        {
            QueueFilterElement = new MaxGrid2ToolbarElement("QueueFilter", m_StrResMgr.GetString(-1, "GEN_CS_SHOW_FILTER_LABEL") + ": ", "Select");
            // In dialog mode the queue element gets no items and is never added, and the dialog
            // branch of ConstructSearchString does not read it.
            if (!IsDialogMode)
            {
                QueueFilterElement.AddItem(MYCASES_FILTER_VALUE, m_StrResMgr.GetString(-1, "GEN_CS_MY_CASE"));
                QueueFilterElement.AddItem(MYCURRENTCASES_FILTER_VALUE, m_StrResMgr.GetString(-1, "GEN_CS_MY_CURRENT_CASE"));

                OptionAccess qOpt = Master.CreateOptionAccess(LoginString);
                OptionList qList = qOpt.ReadList(new CSCase().Queue);
                foreach (Option opt in qList)
                {
                    // Options with an empty display text are left out of the dropdown.
                    if (opt.DisplayValue != string.Empty)
                    {
                        QueueFilterElement.AddItem(opt.FieldValue, opt.DisplayValue);
                    }
                }

                QueueFilterElement.AddItem(ALLCASES_FILTER_VALUE, m_StrResMgr.GetString(-1, "GEN_CS_ALL_CASE"));
                // My current cases is the starting selection unless the custom search entry is
                // added just after and takes over.
                QueueFilterElement.Value = MYCURRENTCASES_FILTER_VALUE;

                if (CustomSearchOn)
                {
                    QueueFilterElement.AddItem(CUSTOM_SEARCH_DD_ID, m_StrResMgr.GetString(-1, "GEN_CS_SEARCH"));
                    QueueFilterElement.Value = CUSTOM_SEARCH_DD_ID;
                }
                // The handlers are attached only outside dialog mode, so in dialog mode
                // CustomSearchOn never changes through them.
                QueueFilterElement.NewItem += new MaxGrid2ToolbarElement.MaxGrid2ToolbarElementNewItemActionHandler(QueueFilterElement_NewItem);
                QueueFilterElement.RemoveItem += new MaxGrid2ToolbarElement.MaxGrid2ToolbarElementRemoveItemActionHandler(QueueFilterElement_RemoveItem);

                Toolbar.AddElement(QueueFilterElement);
            }
        }
        if (StatusFilterElement == null)
        {
            StatusFilterElement = new MaxGrid2ToolbarElement("StatusFilter", m_StrResMgr.GetString(-1, "GEN_CS_FILTER") + " ", "Select");
            if (IsDialogMode)
            {
                // Add the "All" state
                StatusFilterElement.AddItem(string.Empty, "All");

                OptionAccess cOpt = Master.CreateOptionAccess(LoginString);
                // Passes any sorted user list cached in session to the option access and writes
                // back the list it now holds, so later option reads in the same session can reuse
                // it.
                cOpt.SetSortedUserList(Session["__optionAccessUserCache"]);
                Session["__optionAccessUserCache"] = cOpt.GetSortedUserList();
                OptionList sList = cOpt.ReadList(new CSCase().Status);
                foreach (Option opt in sList)
                {
                    if (opt.DisplayValue != string.Empty)
                    {
                        StatusFilterElement.AddItem(opt.FieldValue, opt.DisplayValue);
                    }
                }
                // select "All"
                StatusFilterElement.Value = string.Empty;

                Toolbar.AddElement(StatusFilterElement);
            }
        }

        if (ResolveButton == null)
        {
            ResolveButton = new MaxGrid2ToolbarElement("ResolveBtn", m_StrResMgr.GetString(-1, "GEN_CS_RESOLVE"), "button", Page.ResolveUrl(@"~\images\CSCaseGrid\Ico_CS_ResolvenCase.png"), "");
            // Tooltips and visible labels are set only outside dialog mode; in dialog mode these
            // buttons keep only their label text and icon.
            if (!IsDialogMode)
            {
                ResolveButton.Tooltip = m_StrResMgr.GetString(-1, "GEN_CS_RESOLVE_CURR");
                ResolveButton.ShowLabel = true;
            }
            Toolbar.AddElement(ResolveButton);
        }
        if (AssignButton == null)
        {
            AssignButton = new MaxGrid2ToolbarElement("AssignBtn", m_StrResMgr.GetString(-1, "GEN_CS_ASSIGN"), "button", Page.ResolveUrl(@"~\images\CSCaseGrid\Ico_CS_AssignCase.png"), "");
            if (!IsDialogMode)
            {
                AssignButton.Tooltip = m_StrResMgr.GetString(-1, "GEN_CS_ASSIGN_CURR");
                AssignButton.ShowLabel = true;
            }
            Toolbar.AddElement(AssignButton);
        }
        if (EscalateButton == null)
        {
            EscalateButton = new MaxGrid2ToolbarElement("EscalateBtn", m_StrResMgr.GetString(-1, "GEN_CS_ESCALATE"), "button", Page.ResolveUrl(@"~\images\CSCaseGrid\Ico_CS_EscalateCase.png"), "");
            if (!IsDialogMode)
            {
                EscalateButton.Tooltip = m_StrResMgr.GetString(-1, "GEN_CS_ESCALATE_CURR");
                EscalateButton.ShowLabel = true;
            }
            Toolbar.AddElement(EscalateButton);
        }

        if (Separator3 == null)
        {
            Separator3 = new MaxGrid2ToolbarSeparator();
            Toolbar.AddElement(Separator3);
        }
        if (DeadlineFilterElement == null)
        {
            DeadlineFilterElement = new MaxGrid2ToolbarElement("DeadlineFilter", m_StrResMgr.GetString(-1, "GEN_CS_DEADLINE") + " ", "Select");
            if (!IsDialogMode)
            {
                OptionList fList = new OptionList();

                DeadlineFilterElement.AddItem("All", "All");
                DeadlineFilterElement.AddItem("Today", "Today");
                DeadlineFilterElement.AddItem("Tomorrow", "Tomorrow");
                DeadlineFilterElement.AddItem("Yesterday", "Yesterday");
                DeadlineFilterElement.AddItem("ThisWeek", m_StrResMgr.GetString(-1, "MNU_CS_THIS_WEEK"));
                DeadlineFilterElement.AddItem("NextWeek", m_StrResMgr.GetString(-1, "MNU_CS_NEXT_WEEK"));
                DeadlineFilterElement.AddItem("Custom", "Custom");

                // All adds no date filter in ConstructSearchString; Custom is chosen instead when
                // a custom range was picked before the toolbar was built.
                string strDDValue = "All";
                if (this.CustomRangeOn)
                {
                    strDDValue = "Custom";
                }
                DeadlineFilterElement.Value = strDDValue;
                Toolbar.AddElement(DeadlineFilterElement);
            }

        }
        if (ViewInAbButtonElement == null)
        {
            ViewInAbButtonElement = new MaxGrid2ToolbarElement("ViewInAbBtn", m_StrResMgr.GetString(-1, "GEN_CS_VIEW_ABOOK_ENTRY"), "Button", Page.ResolveUrl(@"~\images\AllGrids\Ico_ViewInAddressBook.png"), Page.ResolveUrl(@"~\images\AllGrids\Ico_ViewInAddressBook.png"));
            if (!IsDialogMode)
            {
                Toolbar.AddElement(ViewInAbButtonElement);
            }
        }

        // Outside dialog mode this separator is added once; in dialog mode it stays null and is
        // never added.
        if (!IsDialogMode && Separator4 == null)
        {
            Separator4 = new MaxGrid2ToolbarSeparator();
            Toolbar.AddElement(Separator4);
        }
        if (RefreshButton == null)
        {
            RefreshButton = new MaxGrid2ToolbarElement(RefreshButtonID, m_StrResMgr.GetString(-1, "GEN_REFRESH"), "button", Page.ResolveUrl(@"~\images\AllGrids\Ico_Refresh.png"), "");
            Toolbar.AddElement(RefreshButton);
        }
        // The helper is created once, but AssignButtons runs on every OnToolbarData call.
        if (integrationHelper == null)
        {
            integrationHelper = new IntegrationHelper(Page, Toolbar, m_StrResMgr);
        }
        integrationHelper.AssignButtons();
    }

	/// <summary>
	/// Fills the column setup dropdown from the saved case setups in sorted order. Its value is the
	/// stored CSCase grid selection, with the default setup name as fallback. If that value is
	/// null, the first sorted key becomes the value; for example, with no stored value and sorted
	/// keys K1 and K2, the value becomes K1.
	/// </summary>
	private void LoadColumnSetupElement()
	{
		ColumnSetupElement.Items.Clear();

		//Check column list
		ColumnSetupAccess al = Master.CreateColumnSetupAccess(LoginString);
		ColumnSetupList cl = al.ReadCSCaseColumnSetupList();
		// Once this message is set, ValidateColumnSetup returns null at once, and OnInitAll reads
		// no data.
		if (cl.Count == 0)
		{
			//It'll be nice but not practical to put a link to the view setup options page here in case we have
			//users that don't have admin privileges. Refer support engineer to the system administrator instead.
			ColumnSet.ExceptionMessage = m_StrResMgr.GetString(-1, "MSG_CSCASE_NO_COLUMN_FOUND");
		}

		//Populate column setup menu
		Valraria.Employee.ColumnSetupSelection cs = new Valraria.Employee.ColumnSetupSelection(Session, Master, LoginString, CurrentUser);
		ColumnSetupElement.Items.Clear();
		ColumnSetupElement.Value = cs.Get(Valraria.Employee.ColumnSetupSelection.Grid.CSCase, DEFAULT_CUSTOMERCASE_COLUMNSETUP);

		cl = Valraria.Employee.MaxData.SortColumnSetupList(cl);

		foreach(ColumnSetup mcatColumnSetup in cl)
		{
			if (null == ColumnSetupElement.Value)
				ColumnSetupElement.Value = mcatColumnSetup.Key;
			ColumnSetupElement.AddItem(mcatColumnSetup.Key, mcatColumnSetup.Name.Value);
		}
	}

    private void QueueFilterElement_RemoveItem(MaxGrid2ToolbarElement Element, string Key)
    {
        if (Key == CUSTOM_SEARCH_DD_ID)
        {
            CustomSearchOn = false;
            CustomSearchKept = null;
        }
    }
    private void QueueFilterElement_NewItem(MaxGrid2ToolbarElement Element, string Key, string Value)
    {
        if (Key == CUSTOM_SEARCH_DD_ID)
        {
            CustomSearchOn = true;
        }
    }
	/// <summary>
	/// In dialog mode the result is a key search on ParentKey, combined with AND and a status match
	/// when the status dropdown is not on All (an empty value). Outside dialog mode it returns a
	/// queue-based search, combined with AND and the deadline range when one applies.
	/// </summary>
	private string ConstructSearchString()
	{
		if (IsDialogMode)
		{
			string strStatusSearch = string.Empty;
			string strDialogSearch = Search.KEY(ParentKey);
			if (StatusFilterElement.Value != string.Empty)
			{
				strStatusSearch = Search.EQ(new CSCase().Status.FieldName, StatusFilterElement.Value);
			}
			if (strStatusSearch != string.Empty)
			{
				strDialogSearch = Search.AND(strDialogSearch, strStatusSearch);
			}
			return strDialogSearch;
		}

	    string strSearchString = string.Empty;
	    string strDateFilterSearch = string.Empty;
	    CSCase cse = new CSCase();

	    //Check 'Queue' dropdown and construct filter search, too
	    switch (QueueFilterElement.Value)
        {
            case ALLCASES_FILTER_VALUE:
                strSearchString = Search.NEQ("Status", "-7257"); // Case deleted
                break;
            case MYCASES_FILTER_VALUE:
		        // My cases: every case the current user owns or is assigned to.
		        strSearchString = Search.OR(Search.EQ(cse.CaseOwner.FieldName, CurrentUser.Key),
									        Search.EQ(cse.AssignedTo.FieldName, CurrentUser.Key));
                break;
            case MYCURRENTCASES_FILTER_VALUE:
                // My current cases: the same owner-or-assignee test combined with AND and the
                // cached not-resolved status clause.
                strSearchString = Search.AND(Search.OR(Search.EQ(cse.CaseOwner.FieldName, CurrentUser.Key),
								    Search.EQ(cse.AssignedTo.FieldName, CurrentUser.Key)),
								    GetSearchStringForStatusNotResolved());
                break;
            case CUSTOM_SEARCH_DD_ID:
                // Returns whatever custom search is stored in the session, or the one kept when the
                // custom deadline range was chosen, which may be null. The null case is handled below.
                strSearchString = Page.Session[SearchStringSessionID] as string;
                if (strSearchString == null)
                {
                    strSearchString = CustomSearchKept;
                }
                break;
            default: // Means additional Queue list from user definitions
                // Any other value is a user-defined queue, matched by equality on the Queue field.
                strSearchString = Search.EQ(cse.Queue.FieldName, QueueFilterElement.Value);
                break;
        }
		if (strSearchString == null)
		{
		    // Clear old cached search for custom searches.  Force a new search (see GetSearchStringForStatusNotResolved() method)
		    // Otherwise old cached data was being served -> Session["CSCaseUnresolvedSearchString"]
			strSearchString = Search.KEY(new CSCase().Key);
		}

        //Process Deadline filtering
		if (DeadlineFilterElement.Value != "All")
		{
			// Initialised with the current culture's short date pattern before the range is built
			// from the dropdown value and the custom start and end kept in session storage.
			DateRange.Init(Page, "DeadlineDate", false, Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern);
		    Storage storage = new Storage(Session);
			strDateFilterSearch = DateRange.CreateFilterRange(DeadlineFilterElement.Value, storage.HotlistCustomRangeStart, storage.HotlistCustomRangeEnd);
		}

		string strFinalSearchString = strSearchString;
		// Searches starting with LIST( or FLIST( in any letter case are returned without the date
		// filter. For example, queue search X with deadline Today gives AND(X, range), while a
		// search starting with list( is returned unchanged.
		if ((!strFinalSearchString.ToUpper().StartsWith("LIST(")) &&
			(!strFinalSearchString.ToUpper().StartsWith("FLIST(")) &&
			(strDateFilterSearch.Length > 0))
		{
			strFinalSearchString = Search.AND(strFinalSearchString, strDateFilterSearch);
		}
		return strFinalSearchString;
	}

    /// <summary>
    /// For use when Queue = "My Current Unresolved Case".  This function retrieves
    /// Case Status ID values and excludes "resolved" status from the search string
    /// </summary>
    /// <returns></returns>
    private string GetSearchStringForStatusNotResolved()
    {
        string strSearchStringForStatusNotResolved = "";
        // The clause is built once and then cached in session, so the resolve status list is read
        // only on the first call; removing the session entry forces a rebuild.
        if (Session["CSCaseUnresolvedSearchString"] != null)
        {
            strSearchStringForStatusNotResolved = Session["CSCaseUnresolvedSearchString"].ToString();
        }

        else
        { 
            /*  Example:
                list(cs_Case(CSCaseNumber=44,ADDRESS_BOOK_ID=3) FLIST (Status=NEQ("-7274") AND 
                                                                      Status=NEQ("-7275") AND 
                                                                      Status=NEQ("-7277") AND 
                                                                      Status=NEQ("-7257")) )
            */
            CSCaseAccess _caseAc = Master.CreateCSCaseAccess(LoginString);
            _caseAc.SetObjectCulture(Valraria.Employee.MaxData.GetPortalCultureString(Page));

            ArrayList arlStatusNotResolved = new ArrayList();
            OptionList _OptionResolveStatus = Valraria.Employee.MaxData.GetCSCaseResolveStatusList(Page, _caseAc);
            foreach (Option opt in _OptionResolveStatus)
            {
                // Each resolve status becomes a Status not-equal clause.
                arlStatusNotResolved.Add(MxSearchString.MakeNEQ("Status", opt.FieldValue.ToString()));
            }
            // Copies the clauses into a string array for MakeAND; for example, statuses s1 and s2
            // give AND(Status NEQ s1, Status NEQ s2).
            string[] arrStatusNotResolved = new string[arlStatusNotResolved.Count];
            int strCount = 0;
            foreach (object item in arlStatusNotResolved)
            {
                arrStatusNotResolved[strCount] = item.ToString();
                strCount++;
            }
            strSearchStringForStatusNotResolved = MxSearchString.MakeAND(arrStatusNotResolved);

            Session["CSCaseUnresolvedSearchString"] = strSearchStringForStatusNotResolved;
        }

        return strSearchStringForStatusNotResolved;
    }

	/// <summary>
	/// Records the current setup as the previous one, applies a column setup id left by UNDOSEARCH,
	/// and rebuilds the columns when the column set is empty.
	/// </summary>
	public override void OnColumnData()
	{
		Session[PrevColSetupIdSessionKey] = ColumnSetupElement.Value;
        
		if (Session[ColSetupIdSessionID] != null)
		{
			// The stored id is matched against each item key converted by ColumnSetup.ConvertToId.
			// When no item matches, the selection stays as it was, but the id is still removed.
			int columnSetupId = System.Convert.ToInt32(Session[ColSetupIdSessionID]);
			foreach (MaxGrid2ToolbarElementItem mgitem in ColumnSetupElement.Items)
			{
				if (ColumnSetup.ConvertToId(mgitem.KeyValue) == columnSetupId)
				{
					ColumnSetupElement.Value = mgitem.KeyValue;
					// Calls OnToolbarChange on the matched key so the selection is saved and the
					// column set is cleared, which lets the empty-set branch below rebuild the
					// columns.
					OnToolbarChange(ColumnSetupElement.ID, mgitem.KeyValue);
					break;
				}
			}
			Session.Remove(ColSetupIdSessionID);
		}
		if (ColumnSet.IsEmpty())
		{
			ColumnSetupAccess al = Master.CreateColumnSetupAccess(LoginString);
			string MessageColumnSetupDisappeared = m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogErrorMissing");
			ColumnList cl = ValidateColumnSetup(ColumnSetupElement.Value, al, Valraria.Employee.ColumnSetupSelection.Grid.CSCase, DEFAULT_CUSTOMERCASE_COLUMNSETUP, MessageColumnSetupDisappeared);
			if (cl != null) 
			{
                foreach (Column col in cl.Values)
                {
                    // The grid width is five times the stored column width; for example, a stored
                    // 20 becomes 100.
                    ColumnSet.AddColumn(new MaxGrid2Column(col.Header.Value, col.Width.Value * 5, col.IncludeIcon.Value));
                }
			}
		}
	}

	/// <summary>
	/// Returns null at once if an error message is already set. Otherwise it reads the columns for
	/// the given key. If there are none, it clears the stored selection and tries the default
	/// setup, writing that key into ColumnSetupElement.Value, so later reads of the value use the
	/// fallback. If that also has no columns, it sets the no-column message and returns null.
	/// </summary>
	protected ColumnList ValidateColumnSetup(string ColumnSetupKey, ColumnSetupAccess colSetupAccess, Valraria.Employee.ColumnSetupSelection.Grid gridType, string defaultColumnSetup, string MessageColumnSetupDisappeared)
	{
		if (ColumnSet.ExceptionMessage != string.Empty)
		{
			return null;
		}

		ColumnList cl = null;
		if (!string.IsNullOrEmpty(ColumnSetupKey))
		{
			cl = colSetupAccess.ReadColumnList(ColumnSetupKey, true);
		}
		if (cl == null || cl.Count <= 0)
		{
			//The column setup must have been deleted.
			Valraria.Employee.ColumnSetupSelection cs = new Valraria.Employee.ColumnSetupSelection(Session, Master, LoginString, CurrentUser);
			cs.Clear(gridType);
			ColumnSetupElement.Value = cs.Get(gridType, defaultColumnSetup, false);

			if (!string.IsNullOrEmpty(ColumnSetupElement.Value))
			{
				cl = colSetupAccess.ReadColumnList(ColumnSetupElement.Value, true);
			}
			if (cl == null || cl.Count <= 0)
			{
				//It'll be nice but not practical to put a link to the view setup options page here in case we have
				//users that don't have admin privileges. Refer support engineer to the system administrator instead.
				ColumnSet.ExceptionMessage = m_StrResMgr.GetString(-1, "MSG_CSCASE_NO_COLUMN_FOUND");
				return null;
			}
		}
		return cl;
	}

	public override DataTable OnInitAll()
	{
		ColumnSetupAccess colSetupAccess = Master.CreateColumnSetupAccess(LoginString);

		string SearchStr = null;
		if (!IsDialogMode)
		{
			// Dialog mode ignores the session search and always rebuilds the search from ParentKey
			// and the status filter.
			SearchStr = Page.Session[SearchStringSessionID] as string;
		}
		if (SearchStr == null)
		{
			SearchStr = ConstructSearchString();
			if (SearchStr == null)
			{
				// A fixed case-number search takes the place of a missing search.
				SearchStr = Search.EQ("CaseNumber", "-200");
			}
		}
		// A search starting with FLIST( clears the undo history.
		if (SearchStr.StartsWith("FLIST("))
		{
			searchHistory.Clear();
		}
		SearchStr = Search.OptimizeLIST(SearchStr);
		// The visitor search is combined with AND after optimisation, so it applies to every load.
		if (VisitorSearch != null) SearchStr = Search.AND(SearchStr, VisitorSearch);

		DataTable RetVal = new DataTable("GridData");
		
		string MessageColumnSetupDisappeared = m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogErrorMissing");
		if (ValidateColumnSetup(ColumnSetupElement.Value, colSetupAccess, Valraria.Employee.ColumnSetupSelection.Grid.CSCase, DEFAULT_CUSTOMERCASE_COLUMNSETUP, MessageColumnSetupDisappeared) != null)
		{
			// Up to 500 rows are read unless the user's MaximumRecordsReturned preference
			// overrides it.
			int maxGridRecords = 500;

			//Check the user's preferences for overriding the page size
			Valraria.Employee.Preferences tempPref = new Valraria.Employee.Preferences(Page);
			tempPref.Load(Master, LoginString, CurrentUser, false);
			if (null != tempPref.GetSetting("MaximumRecordsReturned"))
			{
				// The setting has to hold an integer string; int.Parse throws FormatException on
				// anything else.
				maxGridRecords = int.Parse(tempPref.GetSetting("MaximumRecordsReturned").StringValue.Value);
			}

			// The flag is set by the LASTSEARCH and RUNLASTCATALOGSEARCH commands and is used up
			// here. Before the new data is read, the keys still in the grid are pushed onto the
			// undo history with the previous column setup, so UNDOSEARCH can restore them.
			if (Session["__SaveListForUndoFlag"] != null)
			{
				Session.Remove("__SaveListForUndoFlag");
				searchHistory.Add(AllKeys, Session[PrevColSetupIdSessionKey] as string);
			}
			RetVal = colSetupAccess.ReadCSCaseView(ColumnSetupElement.Value, SearchStr, maxGridRecords, CultureInfo.CurrentCulture.ToString());
			RetVal.TableName = "GridData";

			ResetSearchString(SearchStringSessionID, RetVal);
			if (IsDialogMode)
			{
				// In dialog mode the session search is removed after the read, leaving no dialog
				// search for the next load.
				Page.Session.Remove(SearchStringSessionID);
			}
			ColorRows(RetVal, rowPainter);
		}
		else if (ColumnSet.ExceptionMessage == string.Empty)
		{
			SetError(m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogErrorMissing"));
		}

		return RetVal;
	}

	public override void OnNarrowBySelection()
	{
		ResetSearchStringBySelection(SearchStringSessionID);
		searchHistory.Clear();
	}

	/// <summary>
	/// When no key is passed, it takes one from the newly-added entry manager and returns null if
	/// there is none. The single row is read by key, with 0 as the record limit. Without a selected
	/// column setup, an empty table is added.
	/// </summary>
	public override string OnAddEntry(string NewKey)
	{
		if (NewKey == null || NewKey.Length == 0)
		{
			NewKey = new NewlyAddedEntryManager(Page).GrabKey(NewlyAddedEntryManager.EntryType.CSCase);
			if (NewKey == null)
			{
				return null;
			}
		}
		ColumnSetupAccess colSetupAccess = Master.CreateColumnSetupAccess(LoginString);
        string SearchStr = Search.KEY(NewKey);
		DataTable RetVal = new DataTable("GridData");
		if (ColumnSetupElement.Value != null)
		{
			RetVal = colSetupAccess.ReadCSCaseView(ColumnSetupElement.Value, SearchStr, 0, CultureInfo.CurrentCulture.ToString());
			RetVal.TableName = "GridData";
			ColorRows(RetVal, rowPainter);
		}
		AddTableToResultSet(RetVal);

		return NewKey;
	}

	/// <summary>
	/// An empty key does nothing. Otherwise it reads and colours the single row for that key the
	/// same way OnAddEntry does.
	/// </summary>
	public override void OnUpdateEntry(string UpdateKey)
	{
		if(UpdateKey == null || UpdateKey.Length == 0)
		{
			return;
		}
		ColumnSetupAccess colSetupAccess = Master.CreateColumnSetupAccess(LoginString);
        string SearchStr = Search.KEY(UpdateKey);
		DataTable RetVal = new DataTable("GridData");
		if (ColumnSetupElement.Value != null)
		{
			RetVal = colSetupAccess.ReadCSCaseView(ColumnSetupElement.Value, SearchStr, 0, CultureInfo.CurrentCulture.ToString());
			RetVal.TableName = "GridData";

			ColorRows(RetVal, rowPainter);
		}
		AddTableToResultSet(RetVal);
	}

	public override void OnRowExtraData(string CodeId, string RowKey)
	{
		// Every code except LASTCATALOGSEARCHES is compared in upper case; that one must match
		// exactly.
		if (CodeId.ToUpper() == "CHECKEMAIL")
		{
			SendDataToClientAndMakeSureItIsExpected("ExtraData", ((CurrentUser.Details.EmailAddress).ToString().Trim().Length > 0) );
		}
		else if (CodeId.ToUpper() == "LASTSEARCHAVAILABLE")
		{
			SearchCatalogAccess _searchAccess = Master.CreateSearchCatalogAccess(LoginString);
			SendDataToClientAndMakeSureItIsExpected("ExtraData", Valraria.Employee.MaxData.IsLastSearch(_searchAccess, new Valraria.Data.CSCase().Key));
		}
		else if (CodeId.ToUpper() == "UNDOSEARCHSTATUS")
		{
			SendDataToClientAndMakeSureItIsExpected("ExtraData", searchHistory.IsEmpty());
		}
		else if (CodeId == "LASTCATALOGSEARCHES")
		{
			SearchCatalogAccess _searchAccess = Master.CreateSearchCatalogAccess(LoginString);
			SearchCatalogList _lastSearches = _searchAccess.ReadCaseLastSearchHistory();
			// The first element holds the count, and each later one holds key|name; for example,
			// two searches give ["2", "k1|Name1", "k2|Name2"].
			string[] strList = new string[_lastSearches.Count + 1];
			strList[0] = _lastSearches.Count.ToString();
			int i = 1;
			foreach (SearchCatalog searchCat in _lastSearches)
			{
				strList[i++] = searchCat.Key + "|" + searchCat.Name.Value;
			}
			SendDataToClientAndMakeSureItIsExpected("ExtraData", strList);
		}
        else if (CodeId.ToUpper() == "VIEWINABBTN")
        {
            CSCaseAccess caseAc = Master.CreateCSCaseAccess(LoginString);
            CSCaseList _caseList = caseAc.ReadList(Search.KEY(RowKey));
            if (_caseList != null && _caseList.Count > 0)
            {
                CSCase cur = _caseList[0];
                string strCustomerKeyToView = cur.ParentKey;
                // A non-empty contact key takes the place of the case's parent key as the address
                // book entry to open.
                if (0 < cur.ContactKey.Value.Length)
                {
                    strCustomerKeyToView = cur.ContactKey.Value;
                }
                // Returns the key to the client as a one-row, one-column table; when no case
                // matches, nothing is added.
                DataTable extraDataTable = new DataTable("ExtraData");
                extraDataTable.Columns.Add(new DataColumn("Value"));
                DataRow newRowEdit = extraDataTable.NewRow();
                newRowEdit[0] = strCustomerKeyToView;
                extraDataTable.Rows.Add(newRowEdit);
                AddTableToResultSet(extraDataTable);
            }
        }
	}

	public override void OnClientCommand(string CommandId, string RowKey, ArrayList ExtraParamsArray)
	{
		switch(CommandId.ToUpper())
		{
		case "REFRESHCOLUMNSETUP":
			// Reloads the setup list and clears the columns, so OnColumnData rebuilds them on the
			// next request.
			LoadColumnSetupElement();
			ColumnSet.Clear();
			break;
		case "ADDTOFAVORITELIST":
			ModifyFavoriteList(true, RowKey); //Sets True to ADD records.
			break;
		case "REMOVEFROMFAVORITELIST":
			ModifyFavoriteList(false, RowKey); //NOT adding, hence is remove.
			break;
		case "LASTSEARCH":
			{
				SearchCatalogAccess _searchAccess = Master.CreateSearchCatalogAccess(LoginString);
				OptionAccess _optionsAccess = Master.CreateOptionAccess(LoginString);
			    // Stores the last search in session for the next OnInitAll, and sets the flag so
			    // that load first saves the current keys for undo.
			    Session[SearchStringSessionID] = Valraria.Employee.MaxData.GetLastSearchString(Page, _searchAccess, _optionsAccess, new Valraria.Data.CSCase().Key, AllKeys );

				Session["__SaveListForUndoFlag"] = true;
			}
			break;
		case "UNDOSEARCH":
			{
				SearchHistory.SearchCondition sc = searchHistory.Retrieve(true);

				string strSearchString = sc.GetSearchString();
				if (strSearchString == string.Empty)
				{
					// An empty undo search is replaced by the same fixed case-number search
					// OnInitAll uses.
					strSearchString = Search.EQ("CaseNumber", "-200");
				}

				Session[SearchStringSessionID] = strSearchString;
				// The column setup id of the restored entry is applied and removed by
				// OnColumnData.
				Session[ColSetupIdSessionID] = sc.ColumnSetupId;
			}
			break;
		case "CLEARUNDO":
			searchHistory.Clear();
			break;
		case "CLEARLASTSEARCHES":
			{
				SearchCatalogAccess _searchAccess = Master.CreateSearchCatalogAccess(LoginString);
				_searchAccess.ClearCaseLastSearchHistory();
			}
			break;
		case "RUNLASTCATALOGSEARCH":
			{
				SearchCatalogAccess _searchAccess = Master.CreateSearchCatalogAccess(LoginString);
				// ExtraParamsArray[0] must hold the catalogue search key.
				Session[SearchStringSessionID] = _searchAccess.ReadSearchString(ExtraParamsArray[0] as string);

				Session["__SaveListForUndoFlag"] = true;
			}
			break;
		}
	}

	/// <summary>
	/// Reads the mode and favourite list key from session, where a missing entry becomes an empty
	/// string through the caught exception. It removes both entries so they apply only once.
	/// SELECTED, CURRENT and ALL pick the selection, the given row or every key; any other mode
	/// picks nothing. It changes the list only when there are keys and a list key.
	/// </summary>
	private void ModifyFavoriteList(bool bIsAdd, string CurrentRowKey)
	{
		ArrayList TargetKeyList = new ArrayList();

		string strKeyMode = "";
		string strFavoriteListKey = "";
		try
		{
			strKeyMode = Session["favoriteListModifyKeyMode"].ToString();
		}
		catch (Exception)
		{
			strKeyMode = "";
		}
		try
		{
			strFavoriteListKey = Session["favoriteListModifyListKey"].ToString();
		}
		catch (Exception)
		{
			strFavoriteListKey = "";
		}
		try
		{
			Session.Remove("favoriteListModifyKeyMode");
		}
		catch (Exception)
		{
			//ignore
		}
		try
		{
			Session.Remove("favoriteListModifyListKey");
		}
		catch (Exception)
		{
			//ignore
		}

		if (strKeyMode.CompareTo("SELECTED") == 0)
		{
			TargetKeyList.AddRange(Selection);
		}
		else if (strKeyMode.CompareTo("CURRENT") == 0)
		{
			TargetKeyList.Add(CurrentRowKey);
		}
		else if (strKeyMode.CompareTo("ALL") == 0)
		{
			TargetKeyList.AddRange(AllKeys);
		}

		if ((0 < TargetKeyList.Count) && (0 < strFavoriteListKey.Length))
		{
		    FavoriteListAccess _favoriteAccess = Master.CreateFavoriteListAccess(LoginString);
			if (bIsAdd)
			{
				_favoriteAccess.AddEntriesToFavoriteList(strFavoriteListKey, TargetKeyList);
			}
			else
			{
				_favoriteAccess.RemoveEntriesFromFavoriteList(strFavoriteListKey, TargetKeyList);
			}
		}
	}
	protected override void OnReportExtraDataInXml(bool doShowTotals, ArrayList Keys)
	{
		ColumnReportHelper helper;
		// With a parent key, the tombstone XML is set as the result first, and any totals are
		// appended after it.
		if (ParentKey != "")
		{
			helper = new ColumnReportHelper(Page, Master, LoginString, ParentKey);
			SetResultXml(helper.GetTombstoneXml());
		}
		else
		{
			helper = new ColumnReportHelper(Page, Master, LoginString, "");
		}

		if (doShowTotals)
		{
			//Calc totals and write to xml. xml will be appended after the data and before closing tag
			ColumnSetupAccess colSetupAccess = Master.CreateColumnSetupAccess(LoginString);
			// Totals are computed over the given keys with the selected column setup and current
			// culture, then appended as XML.
			Hashtable htTotals = colSetupAccess.GetCSCaseRunningTotals(ColumnSetupElement.Value, Keys, CultureInfo.CurrentCulture.ToString());
			AppendResultXml(helper.GetTotals(colSetupAccess.ReadColumnList(ColumnSetupElement.Value), htTotals));
		}
	}

	/// <summary>
	/// Takes row[0] as the key and row[1] as a status marker. For example, row ("K1",
	/// "X_DEADLINELATE") records red on white for K1 and returns "red"; any other row returns an
	/// empty string.
	/// </summary>
	private string rowPainter(DataRow row)
	{
		if (row[1].ToString().EndsWith("_DEADLINELATE"))
		{
			string[] newColors = new string[] {"red", "white"};
			InternalColorData.Add(row[0].ToString(), newColors);
			return "red";
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Reads the current colouring rule and returns if it is not found. Each rule entry's search is
	/// run, the matching keys that are also in KeysToPaint are coloured, and all matched keys are
	/// removed from the pending list. The loop stops once no keys are pending; for example, with
	/// keys {A, B}, a first entry matching A and a second matching B, both are coloured and the
	/// loop ends after the second.
	/// </summary>
	public override void OnRowsColorData(ArrayList KeysToPaint)
	{
		CSCaseAccess _csCaseAccess = Master.CreateCSCaseAccess(LoginString);
		ColoringRuleAccess ca = Master.CreateColoringRuleAccess(LoginString);
		ColoringRuleList cl = ca.ReadList(Search.KEY(CurrentColoringRuleKey));
		if (cl.Count == 0)
		{
			return;
		}
		ColoringRule c = cl[0];
		ColoringRuleDataList crl = ca.ReadColoringRuleDataList(c);

		//Use this to track which Keys have been processed
		ArrayList AllKeysArrayList = new ArrayList(KeysToPaint);

		Hashtable AllKeysHashtable = new Hashtable();
		foreach (string thisKey in AllKeysArrayList)
		{
			// KeysToPaint must hold distinct keys, because Hashtable.Add throws on a repeated key.
			AllKeysHashtable.Add(thisKey, thisKey);
		}

		ArrayList keysMatchingSearch = new ArrayList();
		foreach (ColoringRuleData dat in crl)
		{
			string searchStr = ca.ReadColoringRuleDataSearchString(dat);
			int textColor = dat.TextColor.Value;
			int backColor = dat.BackColor.Value;

			ArrayList LookupMatchingKeys = _csCaseAccess.ReadKeyList(searchStr);
			//Clear before using
			keysMatchingSearch.Clear();
			foreach (string matchedKey in LookupMatchingKeys)
			{
				if (AllKeysHashtable.ContainsKey(matchedKey))
				{
					keysMatchingSearch.Add(matchedKey);
				}
				// Matched keys leave the pending list even when they were not requested; removing
				// a key that is not present does nothing.
				AllKeysArrayList.Remove(matchedKey);
			}
			ColorData.AddColor(keysMatchingSearch,textColor,backColor);
			//It could be that the 'last rule' has no records to color at all.
			//We must not exit abruptly, otherwise all rows fall back to default color.
			if (AllKeysArrayList.Count == 0)
			{
				break;
			}
		}
	}

	public override string OnIntegrationGetColumnSetupKey()
	{
		return ColumnSetupElement.Value;
	}

	/// <summary>
	/// When the session holds a page size helper, its cases setting is used, and setting a new size
	/// saves it for the current user; otherwise the base class decides.
	/// </summary>
	public override int OnGetDefaultPageSize()
	{
		MaxGridPageSizeHelper helper = (Session["__MaxGridSizeHelper"] as MaxGridPageSizeHelper);
		if (helper != null)
		{
			return helper.GetDefaultPageSize("cases");
		}
		else
		{
			return base.OnGetDefaultPageSize();
		}
	}
	public override void OnPageSizeChange(int newPageSize)
	{
		MaxGridPageSizeHelper helper = (Session["__MaxGridSizeHelper"] as MaxGridPageSizeHelper);
		if (helper != null)
		{
			helper.SetDefaultPageSize(Master, LoginString, CurrentUser.UserId.Value, "cases", newPageSize);
		}
		else
		{
			base.OnPageSizeChange(newPageSize);
		}
	}
}
