/*
 * Drives the customer-service case grid page. OnInit takes the string resource manager from
 * Session and builds the top menus. Page_Load then reads the posted sort expression, loads
 * preferences, and writes the localized menu texts and JavaScript strings; on a first request it
 * also attaches a data provider to the grid and removes menu commands the user has no rights for.
 * The menu, filter, sort, paging and toolbar handlers adjust session state, flags or the sort,
 * then call FillGrid. The queue and date-range filter values, the custom-search flag, the search
 * string and the cached case table persist across one user's requests, in Session or in the Cache
 * under a key suffixed with the session ID.
 */
namespace Valraria.Employee.Content
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.SessionState;
	using System.Web.Caching;
	using System.Web.Profile;
	
	using Microsoft.Win32;
	using Valraria.Web;
	using Valraria.Web.UI;
	using Valraria.Web.UI.MaxGrid;
	using Valraria.Data;
	using Valraria.Administrator;
	using System.Text;
	using System.Collections;
	using System.Collections.Generic;
	using System.Configuration;

	/// <summary>
	///		csCases.
	/// </summary>
	public class CSCases : MaxPage, IRequiresSessionState
	{
        /// <summary>
        /// Option value of the queue filter entry that stands for a custom search; menu postbacks
        /// also store it as the custom-search flag, and PrepareSearchString tests the queue filter
        /// against it to skip combining the date range with the search.
        /// </summary>
        const string CUSTOM_SEARCH_DD_ID = "CUSTOM_SEARCH_DD_ID";

        /// <summary>
        /// Option values of the queue filter; SetFilters maps each one to its own search string
        /// through SpecialCaseForValue, and MYCURRENTCASES is the filter's default.
        /// </summary>
        const string MYCASES_FILTER_VALUE = "MYCASES";
        const string MYCURRENTCASES_FILTER_VALUE = "MYCURRENTCASES";
        const string ALLCASES_FILTER_VALUE = "ALLCASES";

		/// <summary>
		/// Name of the request field carrying the sort expression across round-trips;
		/// GetSortExpression reads it and SortRecords registers it again as a hidden field.
		/// </summary>
		private const string HiddenFieldForSorting = "cscSortExpr";	

		private const string DateRangeFilterID = "DateRangeFilter";
		private const string CSQueueFilterID = "CSQueueFilter";
		/// <summary>
		/// Session key recording whether the date-range filter was left on Custom; SetFilters uses
		/// it to pick Custom rather than All as the default.
		/// </summary>
		private const string CSCustomRangeSessionID = "CSCustomRangeIsOn";
		/// <summary>
		/// Absolute lifetime, in minutes, of the cached case table; there is no sliding renewal.
		/// </summary>
		private int CACHE_EXPIRES_IN_MINUTES = 20;

		/// <summary>
		/// Prefix of the cache key; the session ID is appended so each session owns one entry, e.g.
		/// "_CSCacheKey" followed by that user's session ID.
		/// </summary>
		private const string CSCacheKey = "_CSCacheKey";
		/// <summary>
		/// Session flag that GetDataFromCache checks before touching the Cache; AddDataToCache sets
		/// it true and RemovedCallback sets it false.
		/// </summary>
		private const string IsCSCachedSessionVar = "_IsCSCached";

        /// <summary>
        /// Session key whose non-empty value means a custom search is active; the search menus set
        /// it and ClearCustomSearch empties it.
        /// </summary>
        const string CSCustomSearchFlag = "__CSCustomSearchFlag";

		protected DefaultProfile Profile { 
			get { return (DefaultProfile)this.Context.Profile; }
		}

		protected ASP.global_asax ApplicationInstance {
			get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
		}

		protected Valraria.Web.UI.MaxGrid.MaxGrid2 cases;
		protected System.Web.UI.WebControls.PlaceHolder ActiveXHolder;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_ADD_CASE;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_DELETE_CASE;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT__GLOBAL_EDIT;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DEFAULT_ENTRY;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DEFAULT_NOTE;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_CASE_MONITORING;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd005;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd006;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd007;
		protected System.Web.UI.HtmlControls.HtmlGenericControl MAKE_SELECTED_LIST_CURRENT;
		protected System.Web.UI.HtmlControls.HtmlGenericControl VIEW_COLORINGRULES;
		protected System.Web.UI.HtmlControls.HtmlGenericControl VIEW_COLUMNSETUP;
		protected System.Web.UI.HtmlControls.HtmlGenericControl VIEW_FAVLIST;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ADDTO_FAVLIST;
		protected System.Web.UI.HtmlControls.HtmlGenericControl REMFR_FAVLIST;
		protected System.Web.UI.HtmlControls.HtmlGenericControl CLEAR_LIST;
		protected System.Web.UI.HtmlControls.HtmlGenericControl UNDO_SEARCH;
		protected System.Web.UI.HtmlControls.HtmlGenericControl UNDO_CLEAR;
		protected System.Web.UI.HtmlControls.HtmlGenericControl REPEAT_ALL_FIELDS;
		protected System.Web.UI.HtmlControls.HtmlGenericControl LAST_CATALOG_SEARCHES;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddSearchAll;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddSearch_CaseNumber;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddSearch_CaseOwner;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddSearch_Creator;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddSearch_LastModifiedDate;
		protected System.Web.UI.HtmlControls.HtmlGenericControl SEARCH_NOTES;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddSearch_BasicFields;		
		protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_MAKECALL;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_RECVCALL;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_TIMETASK;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_CREATEAPPT;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_CREATETASK;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_WRITEEMAIL;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_DRAWMAP;
		protected System.Web.UI.HtmlControls.HtmlGenericControl PRINT_COLUMNREPORT;
        protected HtmlGenericControl LastSearchesEmpty;
        protected HtmlGenericControl LastCatalogSearch0;
        protected HtmlGenericControl LastCatalogSearch1;
        protected HtmlGenericControl LastCatalogSearch2;
        protected HtmlGenericControl LastCatalogSearch3;
        protected HtmlGenericControl LastCatalogSearch4;
        protected HtmlGenericControl LastCatalogSearch5;
        protected HtmlGenericControl LastCatalogSearch6;
        protected HtmlGenericControl LastCatalogSearch7;
        protected HtmlGenericControl LastCatalogSearch8;
        protected HtmlGenericControl LastCatalogSearch9;
        protected HtmlGenericControl RESET_LAST_SEARCHES;
		protected HtmlInputHidden hidContactSwitched;
		protected HtmlInputHidden hidCurrentSortExpression;
		protected HtmlInputHidden hidTimerStarted;
		protected HtmlInputHidden hidCurrentColSetupKey;
		protected System.Web.UI.WebControls.Panel ScriptHolder;
		
		/// <summary>
		/// Column name or sort expression posted by the client; empty means SortRecords picks a
		/// default column.
		/// </summary>
		private string SortExpression;

		// toolbar controls		
		private MaxGridToolbarButton ResolveButton = null;
		private MaxGridToolbarButton AssignButton = null;
		private MaxGridToolbarButton EscalateButton = null;
		private MaxGridToolbarButton ViewInAbButton = null;

		private MaxGridToolbarButton btnExportToExcel = null;
		private MaxGridToolbarButton btnExportToWord = null;
        private MaxGridToolbarButton btnAdvExportToExcel = null;

		private MaxGridFilter DateRangeFilter = null;
		private MaxGridFilter CSQueueFilter = null;

		/// <summary>
		/// Created on first use by GetSearchStringForStatusNotResolved or DeleteEntry and then
		/// shared by both for the rest of the request.
		/// </summary>
		CSCaseAccess caseAccess = null;

		private ColumnSetupAccess colsAccess;

		Preferences prefs;

		StrResourceMgr m_StrResMgr = null;

		/// <summary>
		/// Backed by Session; the getter stores false when the key is missing, so the first read
		/// leaves a value behind and Convert.ToBoolean then always has a stored bool to convert.
		/// </summary>
		private bool IsCustomRangeOn
		{
			get 
			{
				if (Session[CSCustomRangeSessionID] == null)
				{
					IsCustomRangeOn = false;
				}
				return Convert.ToBoolean(Session[CSCustomRangeSessionID]);
			}
			set 
			{
				Session.Add(CSCustomRangeSessionID,value);
			}
		}

		/// <summary>
		/// SetInterfaceStrings needs m_StrResMgr, which OnInit has already taken from Session. The
		/// grid provider is attached only on the first request, because each postback handler calls
		/// FillGrid itself.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			Initialize();
			SetInterfaceStrings();

			if (!IsPostBack)
			{				
				FillGrid();
			}

			// The client object is emitted only when Word integration, Outlook integration or
			// advanced export is switched on; with all three off the page renders no object tag.
			if (WordIntegrationEnabled() || OutlookIntegrationEnabled() || MaxData.IsAdvancedExportEnabled())
			{
				// object for ThinIEActiveX launch
				ActiveXHolder.Controls.Add(new LiteralControl(
					"<object id=\"MaThinIEActiveX\" " +
						"classid=\"clsid:DD3F0167-1D1A-4898-9F3C-56D726C1D7A0\" " +
						"codebase=\"..\\MaThinIEActiveX.ocx#Version=9,9,9,9\" " +
						"width=\"1px\" height=\"1px\">" +
					"</object>"));
			}

			// When present, the session value must be a bool for the cast to succeed; the hidden
			// field hands client script "phoneCalled" or "phoneOver".
			if (Session["__phoneCallInProgress"] != null && (bool)Session["__phoneCallInProgress"])
			{
                // persisting the value of __phoneCallInProgress in a hidden control
				// this makes sure the phone will not hang up on post back
				hidContactSwitched.Value = "phoneCalled";
			}
			else
			{
				hidContactSwitched.Value = "phoneOver";
			}

			if (Session["__timerStarted"] != null)
			{
				// The as-cast turns a non-string session value into null, which then becomes the
				// hidden field's value.
				hidTimerStarted.Value = Session["__timerStarted"] as string;				
			}
		}

		/// <summary>
		/// Fills each menu element's text from the resource manager, always with -1 as the first
		/// argument, and registers the strings that client script needs. The make-call,
		/// receive-call and time-task entries get "..." appended to their text.
		/// </summary>
		private void SetInterfaceStrings()
		{
			// Set strings in interface.
			EDIT_ADD_CASE.InnerText = m_StrResMgr.GetString(-1, "MNU_CREATE_CS_CASE");
			EDIT_DELETE_CASE.InnerText = m_StrResMgr.GetString(-1, "MNU_DEL_SEL_ENTRIES");
			EDIT_CASE_MONITORING.InnerText = m_StrResMgr.GetString(-1, "MNU_CS_MONITORING");

			EDIT__GLOBAL_EDIT.InnerText = m_StrResMgr.GetString(-1, "MNU_GLOBAL_EDIT");
			DEFAULT_ENTRY.InnerText = m_StrResMgr.GetString(-1, "MNU_DEFAULT_ENTRY");
			DEFAULT_NOTE.InnerText = m_StrResMgr.GetString(-1, "MNU_DEFAULT_NOTE");						

			ddmenucmd005.InnerText = m_StrResMgr.GetString(-1, "MNU_SEL_ALL_CURR_PAGE");
			ddmenucmd006.InnerText = m_StrResMgr.GetString(-1, "MNU_DISSELECT_ALL");
			ddmenucmd007.InnerText = m_StrResMgr.GetString(-1, "MNU_INV_SEL_CURR_PAGE");

			VIEW_COLORINGRULES.InnerText = m_StrResMgr.GetString(-1, "MNU_COLORING_RULES");
			VIEW_COLUMNSETUP.InnerText = m_StrResMgr.GetString(-1, "MNU_COL_SETUP");
			VIEW_FAVLIST.InnerText = m_StrResMgr.GetString(-1, "MNU_FAV_LISTS");
			ADDTO_FAVLIST.InnerText = m_StrResMgr.GetString(-1, "MNU_ADD_TO_FAV_LIST");
			REMFR_FAVLIST.InnerText = m_StrResMgr.GetString(-1, "MNU_REMOVE_FROM_FAV_LIST");

			ddSearchAll.InnerText = m_StrResMgr.GetString(-1, "MNU_ALL_FIELDS");
			UNDO_SEARCH.InnerText = m_StrResMgr.GetString(-1, "MNU_UNDO_SEARCH");
			UNDO_CLEAR.InnerText = m_StrResMgr.GetString(-1, "MNU_CLEAR_UNDO");

            REPEAT_ALL_FIELDS.InnerText = m_StrResMgr.GetString(-1, "MNU_REPEAT_ALL_FIELDS");
            LAST_CATALOG_SEARCHES.InnerText = m_StrResMgr.GetString(-1, "MNU_LAST_CATALOG_SEARCHES");
			LastSearchesEmpty.InnerText = m_StrResMgr.GetString(-1, "MNU_LAST_SEARCHES_EMPTY");
            RESET_LAST_SEARCHES.InnerText = m_StrResMgr.GetString(-1, "MNU_RESET_LAST_SEARCHES");
			ddSearch_CaseNumber.InnerText = m_StrResMgr.GetString(-1, "MNU_CS_NUM");
			ddSearch_CaseOwner.InnerText = m_StrResMgr.GetString(-1, "MNU_CS_OWNER");			
			ddSearch_Creator.InnerText = m_StrResMgr.GetString(-1, "MNU_CS_CREATOR");			
			ddSearch_LastModifiedDate.InnerText = m_StrResMgr.GetString(-1, "MNU_LAST_MODIFIED_DATE");
			SEARCH_NOTES.InnerText = m_StrResMgr.GetString(-1, "MNU_SEARCH_NOTES");
			ddSearch_BasicFields.InnerText = m_StrResMgr.GetString(-1, "MNU_CS_BASIC_FLD");

			ACTION_CREATEAPPT.InnerText = m_StrResMgr.GetString(-1, "MNU_SCHE_MEETING");
			ACTION_CREATETASK.InnerText = m_StrResMgr.GetString(-1, "MNU_SCHE_TODO");
			ACTION_DRAWMAP.InnerText = m_StrResMgr.GetString(-1, "MNU_DRAWMAP");
			ACTION_WRITEEMAIL.InnerText = m_StrResMgr.GetString(-1, "MNU_WRITE_EMAIL");

			ACTION_MAKECALL.InnerText = m_StrResMgr.GetString(-1, "MNU_AB_MAKECALL") + "...";
			ACTION_RECVCALL.InnerText = m_StrResMgr.GetString(-1, "MNU_AB_RECVCALL") + "...";
			ACTION_TIMETASK.InnerText = m_StrResMgr.GetString(-1, "MNU_TIMETASK")+ "...";

			MAKE_SELECTED_LIST_CURRENT.InnerText = m_StrResMgr.GetString(-1, "MNU_EDIT_MAKE_SELECTED_LIST_CURRENT");
			CLEAR_LIST.InnerText = m_StrResMgr.GetString(-1, "MNU_VIEW_CLEAR_LIST");

			PRINT_COLUMNREPORT.InnerText = m_StrResMgr.GetString(-1, "MNU_PRINT_COLUMNREPORT");

			// Register strings as Javascript constants
			JSStringBuilder jssb = new JSStringBuilder(new string [,]{				
				{"JSS_MenuDelete", "MNU_EDIT_DELETE"},
				{"JSS_MenuDelCurCase", "MNU_EDIT_DELETE_CUR_CASE"},
				{ "JSS_MenuDelSelCase_1", "MNU_EDIT_DELETE_SEL_CASE_1" },
				{ "JSS_MenuDelSelCase_n", "MNU_EDIT_DELETE_SEL_CASE_n" },
				{ "JSS_MsgConfimDelCases" , "MSG_CONFIRM_DEL_CASES" },
				{ "JSS_MsgConfimDelCase" , "MSG_CONFIRM_DEL_CASE" },
				{ "JSS_MsgDelCaseNoneSel" , "MSG_DEL_CASE_NONE_SEL" },
				{ "JSS_MsgSelCaseAssign", "MSG_SEL_CASE_ASSIGN" },
				{ "JSS_MsgSelCaseEsca", "MSG_SEL_CASE_ESCALATE" },
				{ "JSS_MsgSelCaseResolve", "MSG_SEL_CASE_RESOLVE_ABANDON" },
                { "JSS_SearchByCaseNum", "GEN_QSEARCH_FLD_CASE_NUM"},
                { "JSS_SearchByCaseOwner", "GEN_QSERACH_FLD_CASE_OWNER"},
                { "JSS_SearchByCreator", "GEN_QSEARCH_FLD_CREATOR"},
                { "JSS_SearchByLastModifiedDate", "GEN_QSEARCH_FLD_LAST_MODIFIED_DATE"},
				{ "JSS_MsgEmailNotSetupProfile", "MSG_EMAIL_NOT_SETUP_PROFILE" }
			});
			// RegisterClientScriptBlock keys the block by page type and name, so a second
			// registration under "__JSSTRING_SCRIPT__" in the same request is ignored.
			Page.ClientScript.RegisterClientScriptBlock(GetType(), "__JSSTRING_SCRIPT__", jssb.GetGeneratedString(m_StrResMgr, true));
			// The client reads the localized status label, followed by ": ", from this hidden
			// field.
			RegisterHiddenField("StatusLineLabel", m_StrResMgr.GetString(-1, "GEN_OPPT_STATUS") + ": ");		
		}		

		private void Initialize()
		{
			// Runs first, so SortExpression is set before any handler that builds on it, such as
			// cases_SortCommand.
			GetSortExpression();

			prefs = new Preferences(this);
			// Preferences are loaded against the master page with the user's login string and user
			// object.
			prefs.Load(this.Master, LoginString, CurrentUser, false);
		}

		/// <summary>
		/// Request[] searches the query string, form, cookies and server variables in turn; when
		/// the field is missing or empty, SortExpression stays empty so that a default is chosen
		/// later.
		/// </summary>
		private void GetSortExpression()
		{
			string sqKey = Request[CSCases.HiddenFieldForSorting];

			SortExpression = string.Empty;

			if(!MaxData.IsEmpty(sqKey)) 
			{
				SortExpression = sqKey;
			}
		}

		/// <summary>
		/// Reuses the provider that MaxGrid2DataServer has already registered for this grid's ID,
		/// so any state it holds survives; only when none exists does it build one from the session
		/// address book master and login string.
		/// </summary>
		private void FillGrid()
		{
			CSGridDataProvider provider = (CSGridDataProvider)MaxGrid2DataServer.FindDataProvider(this,cases.ID);

			if (provider == null)
			{
				provider = new CSGridDataProvider((AddressBookMaster)Session["maxab"], Session["loginstring"] as string, CurrentUser);				
			}

			cases.DataProvider = provider;

			// Client script is told an e-mail address exists only when the user's address has
			// non-blank text after trimming; otherwise emailOk keeps whatever value the client
			// script gives it.
			if (0 < CurrentUser.Details.EmailAddress.ToString().Trim().Length)
			{
				LiteralControl scriptSetValue = new LiteralControl("<script>emailOk = true;</script>");
				this.Controls.Add(scriptSetValue);
			}
			
			// Runs after the provider is set, so the menu commands are pruned on every refill of
			// the grid.
			DisableMenus();
		}
 
		/// <summary>
		/// Picks the default column when none was posted, maps the expression to the real sort
		/// column and applies it to the table's default view. It then writes both the applied sort
		/// and the column name back to the page for the next request.
		/// </summary>
		private void SortRecords(DataTable tblEntries)
		{
			// If SortExpression is not defined, pick the default column to sort records
			if (SortExpression == "" || SortExpression == null)
			{
				// With more than two columns the third column is the default, otherwise the first;
				// e.g. five columns give index 2 and two columns give index 0. A table with no
				// columns makes the Columns indexer throw.
				int defaultSortIndex = tblEntries.Columns.Count>2 ? 2 : 0;
				
				SortExpression = tblEntries.Columns[defaultSortIndex].ColumnName;
			}

			string Sortby = "";
			try
			{
				// Replace swaps every "DATA" in the expression for "SORT", so a column like
				// "STATUS_DATA" sorts on "STATUS_SORT".
				Sortby = MaxGridBase.GetRealSortExpression(tblEntries,SortExpression).Replace("DATA","SORT");
				tblEntries.DefaultView.Sort = Sortby;
			}
			catch 
			{
				// Any exception while applying the posted expression falls back to the default
				// column; if that also fails, the exception leaves the method.
				int defaultSortIndex = tblEntries.Columns.Count>2 ? 2 : 0;
				SortExpression = tblEntries.Columns[defaultSortIndex].ColumnName;
				Sortby = MaxGridBase.GetRealSortExpression(tblEntries,SortExpression).Replace("DATA","SORT"); ;
				tblEntries.DefaultView.Sort = Sortby;
			}

			hidCurrentSortExpression.Value = Sortby;
			Page.RegisterHiddenField(CSCases.HiddenFieldForSorting,SortExpression);
		}

		/// <summary>
		/// Builds the grid search from the session search string, the date-range criteria and the
		/// queue filter. Trace: with no session string and a non-custom queue, the string becomes
		/// empty, so the range criteria pass through CSQueueFilter.FilterString. With a stored
		/// search, a non-custom queue and a non-empty range, the two are joined with AND, unless
		/// the search is a LIST( or FLIST( list.
		/// </summary>
		private string PrepareSearchString(string rangeCriteria)
		{
			string acSearchString = Session[SearchStringSessionID] as string;
		
			Trace.Write("Preparing search string...");

			if (acSearchString == null)
			{
				// With no stored search and the queue on custom search, the key search from
				// ClearingSearchString is used. It is not empty and the queue is custom, so
				// neither combining branch below applies.
				if (CSQueueFilter.Value == CUSTOM_SEARCH_DD_ID)
				{
					acSearchString = ClearingSearchString();
				}
				else
				{
					acSearchString = "";
				}
			}

			if (MaxData.IsEmpty(acSearchString))
			{
				acSearchString = rangeCriteria;

				// mycases queue will filter by queue values
				acSearchString = CSQueueFilter.FilterString(acSearchString);
			}
			else if (CSQueueFilter.Value != CUSTOM_SEARCH_DD_ID && !acSearchString.StartsWith("LIST(") && !acSearchString.StartsWith("FLIST(") && !MaxData.IsNullOrIsEmpty(rangeCriteria))
			{
				// mycases queue will filter by queue values
				acSearchString = Search.AND(rangeCriteria, acSearchString); 				
			}

			// CustomSearchString runs only when the session search string is non-empty, which
			// keeps its null branches from being reached here.
			if (IsCustomSearchOn() && !MaxData.IsNullOrIsEmpty(Session[SearchStringSessionID] as string)) 
			{
				acSearchString = CustomSearchString(acSearchString);
			}

			return acSearchString;
		}

		/// <summary>
		/// Builds a key search on the key of a freshly constructed CSCase object; this is the
		/// search that clearing the list stores and reads.
		/// </summary>
		protected override string ClearingSearchString() 
		{
			return Search.KEY(new Valraria.Data.CSCase().Key);
		}
		
		/// <summary>
		/// Returns the case table, from the per-session cache when allowed and present, otherwise
		/// from colsAccess. A pending clear-list forces a database read, and HandleClearView
		/// rewrites the search string before either path. An invalid column setup gives null, a
		/// status-line message and an alert; other exceptions from the read are not caught.
		/// </summary>
		private DataTable GetData(string ColumnSetupKey, string SearchString, int MaximumRecords, bool UseCache, bool ForceDBRead)
		{
			DataTable tblCases = null;

			if (base.DoClearList)
			{
				ForceDBRead = true;
			}

			SearchString = this.HandleClearView(SearchString);

			if (UseCache && !ForceDBRead)
				tblCases = GetDataFromCache();

			if (!UseCache || tblCases == null || ForceDBRead)
			{
				// Replace changes every "List(" in the string, but only when the string starts
				// with one.
				if (SearchString.StartsWith("List(")) 
				{
					// viewdata.readview does not accept Lowercase function names
					SearchString = SearchString.Replace("List(", "LIST(");
				}
				SearchString = Search.OptimizeLIST(SearchString);

				// Wall-clock time around the read, stored for debugging; it also counts a read
				// that ends in MxValidMergeFieldException.
				DateTime before = DateTime.Now;
				try
				{
					tblCases = colsAccess.ReadCSCaseView(ColumnSetupKey,
														SearchString,
														MaximumRecords,
														MaxData.GetPortalCultureString(this),
														MaxData.GetUsersAndGroupsHashForGrids(this,colsAccess));
				}
				catch(MxValidMergeFieldException ex)
				{
					this.StatusLine = String.Format(m_StrResMgr.GetString(-1, "GEN_CS_EXP_INVALID_COLUMN") , ex.ErrorMessage + ex.ErrorDetail);
					SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_InvalidColumnSetup"));
					tblCases = null;
				}

				DateTime after = DateTime.Now;
				base.DEBUG_DBReadTimeInMilliseconds = (int)(after - before).TotalMilliseconds;

				// A null table from a failed read is not cached, and the session flag is left as it is.
				if (UseCache && tblCases != null)
					AddDataToCache(tblCases);
			}
				
			return tblCases;
		}

		/// <summary>
		/// Cache.Add does not replace an existing entry, so the old one is removed first. The entry
		/// expires a fixed 20 minutes after adding, and RemovedCallback clears the session flag
		/// when it goes.
		/// </summary>
		private void AddDataToCache(DataTable aTable)
		{
			Cache.Remove(CSCases.CSCacheKey + Session.SessionID);
			Cache.Add(
				CSCases.CSCacheKey + Session.SessionID, 
				aTable, // DataTable
				null, // no dependency
				DateTime.Now.AddMinutes(CACHE_EXPIRES_IN_MINUTES), // Time to expire
				TimeSpan.Zero, // Sliding expiration
				// RemovedCallback invoked when item is removed from cache. 
				// Required as we want to mark IsCached = false.
				CacheItemPriority.Normal,     
				new CacheItemRemovedCallback(this.RemovedCallback));		

			// Set only after Add, so the flag is true whenever this method returns normally.
			Session[CSCases.IsCSCachedSessionVar] = true;
		}

		/// <summary>
		/// Cache removal callback, raised on expiry, eviction or explicit removal; it sets the
		/// session flag false, so GetDataFromCache returns null and the next GetData reads the
		/// database.
		/// </summary>
		public void RemovedCallback(String k, Object v, CacheItemRemovedReason r) 
		{
			Session[CSCases.IsCSCachedSessionVar] = false;
			
			Cache.Remove(k);
		}

		/// <summary>
		/// Returns null when the flag is missing or false; when it is true, Cache.Get may still
		/// return null if the entry has already gone.
		/// </summary>
		private DataTable GetDataFromCache()
		{
			if (Session[CSCases.IsCSCachedSessionVar] == null)
				return null;

			// Has data been cached?
			if (Convert.ToBoolean(Session[CSCases.IsCSCachedSessionVar]))
				return (DataTable)Cache.Get(CSCases.CSCacheKey + Session.SessionID);
			else
				return null;
		}

		private void ColorRows(string sSearchString)
		{

			
		}

		/// <summary>
		/// Builds once per session, then reuses from Session, a search that matches cases in none
		/// of the resolve statuses. Each option of the resolve-status list adds one
		/// Status-not-equal term, and all the terms are joined with AND; e.g. two statuses give two
		/// NEQ terms under one AND.
		/// </summary>
		private string GetSearchStringForStatusNotResolved()
		{
			string searchStringForStatusNotResolved = "";

			if(Session["CSCaseUnresolvedSearchString"] != null)
			{
				searchStringForStatusNotResolved = Session["CSCaseUnresolvedSearchString"].ToString();
			}
			else
			{
				if (caseAccess == null)
				{
					caseAccess = this.Master.CreateCSCaseAccess(this.LoginString);
					caseAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
				}

				ArrayList statusSearchStrings   = new ArrayList();
				OptionList resolveStatusDropDown = MaxData.GetCSCaseResolveStatusList(this, caseAccess);			

				foreach(Valraria.Data.Option resolveStatusOption in resolveStatusDropDown)
				{
					statusSearchStrings.Add( Valraria.Data.MxSearchString.MakeNEQ("Status",resolveStatusOption.FieldValue.ToString()));
				}

				// The ArrayList is copied into a string array because MakeAND takes one; the inner
				// braces only scope the counter.
				string[] statusSearchStringsArray = new string[statusSearchStrings.Count];
				{
					int i = 0;
					foreach(object o in statusSearchStrings)
					{
						statusSearchStringsArray[i++] = o.ToString();
					}

					searchStringForStatusNotResolved = Valraria.Data.MxSearchString.MakeAND(statusSearchStringsArray);
					Session["CSCaseUnresolvedSearchString"] = searchStringForStatusNotResolved;
				}
			}

			return searchStringForStatusNotResolved;
		}
		
		/// <summary>
		/// Builds the queue filter, the date-range filter and the toolbar buttons on the first
		/// call, then restores the filter values saved in Session. Every object is built only while
		/// its field is null; fields reset with each new page instance.
		/// </summary>
		private void SetFilters()
		{			
			if (CSQueueFilter == null)
			{
				OptionAccess opAccess = this.Master.CreateOptionAccess(this.LoginString);
				opAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
				Session["__optionAccessUserCache"] = opAccess.GetSortedUserList();

				OptionList CSQueueOptions = opAccess.ReadList(new Valraria.Data.CSCase().Queue);

				bool blankFound;

				// Drops every option with an empty display value. The scan restarts after each
				// removal, because changing the list during foreach breaks enumeration; e.g. two
				// blank options take three passes, the last finding none.
				do {
					blankFound = false;
					int index = 0;
					foreach (Valraria.Data.Option opObject in CSQueueOptions)
					{						
						if (opObject.DisplayValue == "")
						{							
							CSQueueOptions.Remove(index);
							blankFound = true;
							break;
						}
						++index;
					}
				} while (blankFound);

				Valraria.Data.CSCase tblCSCase = new Valraria.Data.CSCase();
				// The All cases choice is limited to cases whose Status differs from this one
				// fixed value.
				string cmpNotResolved = Search.NEQ("Status", "-7257");
				
				// My cases: the current user is either the case owner or the assignee.
				string allMyCasesSearchString = Search.OR(
					Search.EQ(tblCSCase.CaseOwner.FieldName, CurrentUser.Key),
					Search.EQ(tblCSCase.AssignedTo.FieldName, CurrentUser.Key));

				// My current cases: the same owner-or-assignee test, ANDed with the
				// not-in-any-resolve-status search.
				string allMyAssignedCasesNotResolvedSearchString = Search.AND(
					Search.OR(
							Search.EQ(tblCSCase.CaseOwner.FieldName, CurrentUser.Key),
							Search.EQ(tblCSCase.AssignedTo.FieldName, CurrentUser.Key)),					
					GetSearchStringForStatusNotResolved()
					);				

				// The {0} placeholder receives the queue value of an ordinary queue option; the
				// three special values below get their own search strings instead.
				string queueFormatString = Search.EQ(new Valraria.Data.CSCase().Queue.FieldName, "{0}");
				
				CSQueueFilter = new MaxGridFilter(CSQueueFilterID,m_StrResMgr.GetString(-1, "GEN_CS_SHOW") + ":",CSQueueOptions,CSCases.MYCURRENTCASES_FILTER_VALUE);
				CSQueueFilter.FilterFormatString = queueFormatString;
				CSQueueFilter.AllOption = true;
				CSQueueFilter.AllOptionText = m_StrResMgr.GetString(-1, "GEN_CS_ALL_CASE");
				CSQueueFilter.AllOptionValue = CSCases.ALLCASES_FILTER_VALUE;
				CSQueueFilter.AddOption(new Option(0, m_StrResMgr.GetString(-1, "GEN_CS_MY_CASE"),CSCases.MYCASES_FILTER_VALUE));
				CSQueueFilter.AddOption(new Option(0, m_StrResMgr.GetString(-1, "GEN_CS_MY_CURRENT_CASE"),CSCases.MYCURRENTCASES_FILTER_VALUE));
				
				CSQueueFilter.SpecialCaseForValue(CSCases.MYCASES_FILTER_VALUE,allMyCasesSearchString);					
				CSQueueFilter.SpecialCaseForValue(CSCases.MYCURRENTCASES_FILTER_VALUE, allMyAssignedCasesNotResolvedSearchString);					
				CSQueueFilter.SpecialCaseForValue(CSCases.ALLCASES_FILTER_VALUE, cmpNotResolved);				
			}

            // Restores the queue choice that cases_FilterChange saved, so it outlasts the page
            // instance.
            if (Session["CurrentCSQueueFilter"] != null)       
				CSQueueFilter.Value = Session["CurrentCSQueueFilter"].ToString();


			if (DateRangeFilter == null)
			{
				OptionList dateRangeList = new OptionList();
				
				dateRangeList.Add(new Option(0,"Today","Today"));
				dateRangeList.Add(new Option(0,"Tomorrow","Tomorrow"));
				dateRangeList.Add(new Option(0,"Yesterday","Yesterday"));
				dateRangeList.Add(new Option(0,m_StrResMgr.GetString(-1, "MNU_CS_THIS_WEEK"),"ThisWeek"));
				dateRangeList.Add(new Option(0,m_StrResMgr.GetString(-1, "MNU_CS_NEXT_WEEK"),"NextWeek"));
				dateRangeList.Add(new Option(0,"Custom","Custom"));

				string defaultListValue = "All"; 

				// A custom range chosen on an earlier request is kept as the default; otherwise
				// the filter starts on All.
				if (IsCustomRangeOn)
				{
					defaultListValue = "Custom";
				}
					
				DateRangeFilter = new MaxGridFilter(CSCases.DateRangeFilterID,m_StrResMgr.GetString(-1, "GEN_CS_DEADLINE"),dateRangeList,defaultListValue);
				
				// Empty format string: the date-range filter adds no search text of its own
				// through the format.
				DateRangeFilter.FilterFormatString = "";
				DateRangeFilter.AllOption = true;
				DateRangeFilter.AllOptionValue = "All";
				
				// script includes the onDateRangeFilterChange function and hooks the filter's onchange event
				this.Page.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(
					string.Format(@"function onDateRangeFilterChange() {{ " 					 										
						+ Page.GetPostBackClientEvent(cases,DateRangeFilter.PostBackChangeValue) 
						+ "}}\nvar __filter=GBI(\"{0}\");if (__filter!=null) {{__filter.onchange = onCustomDateRange;}}"
					,CSCases.DateRangeFilterID))));
			}
            if (Session["CurrentDateRangeFilter"] != null)
				DateRangeFilter.Value = Session["CurrentDateRangeFilter"].ToString();

			// Resolve, assign and escalate buttons exist only for users with the customer-service
			// modify right; each one calls a client handler.
			if (CurrentUser.Rights.CustomerServiceModify.Value)
			{
				if (ResolveButton == null)
				{
					ResolveButton = new MaxGridToolbarButton("ResolveBtn","..\\images\\CSCaseGrid\\btnResolve.gif", m_StrResMgr.GetString(-1, "GEN_CS_RESOLVE_CURR"), "resolveCaseHandler()");
				}

				if (AssignButton == null)
				{
					AssignButton = new MaxGridToolbarButton("AssignBtn","..\\images\\CSCaseGrid\\btnAssign.gif", m_StrResMgr.GetString(-1, "GEN_CS_ASSIGN_CURR"), "assignCaseHandler()");
				}

				if (EscalateButton == null)
				{
					EscalateButton = new MaxGridToolbarButton("EscalateBtn","..\\images\\CSCaseGrid\\btnEscalate.gif", m_StrResMgr.GetString(-1, "GEN_CS_ESCALATE_CURR"), "escalateCaseHandler()");
				}
			}

			if (ViewInAbButton == null)
			{
				ViewInAbButton = new MaxGridToolbarButton("ViewInAb","..\\images\\HotlistGrid\\btnViewInAB_enable.gif", m_StrResMgr.GetString(-1, "GEN_CS_VIEW_ABOOK_ENTRY"), "true");
				ViewInAbButton.Disabled = false; 
				ViewInAbButton.DisabledImageUrl = @"..\images\HotlistGrid\btnViewInAB_disable.gif";
			}

			if (btnExportToExcel == null)
			{				
				btnExportToExcel = new MaxGridToolbarButton("ExportToExcel", @"..\images\Grid\btn_exportToExcel.gif", m_StrResMgr.GetString(-1, "MNU_EXPORTTO_EXCEL"), "ExportToExcel('Cases')");
				btnExportToExcel.Disabled = false;
				btnExportToExcel.DisabledImageUrl = @"\images\Grid\btn_exportToExcel.gif";
			}

            // Advanced export is offered only when MaxData reports it enabled; it calls the same
            // client function with a second 'true' argument.
            if (btnAdvExportToExcel == null && MaxData.IsAdvancedExportEnabled())
            {
                btnAdvExportToExcel = new MaxGridToolbarButton("ExportToExcel", @"..\images\Grid\btn_advExportToExcel.gif", m_StrResMgr.GetString(-1, "MNU_EXPORTTO_EXCEL_WITHFORMAT"), "ExportToExcel('Cases', 'true')");
                btnAdvExportToExcel.Disabled = false;
                btnAdvExportToExcel.DisabledImageUrl = @"\images\Grid\btn_exportToExcel.gif";
            }

			// The Word button is built only when the EnableWordIntegration setting is true.
			if (btnExportToWord == null && WordIntegrationEnabled())
			{				
				btnExportToWord = new MaxGridToolbarButton("ExportToWord", @"..\images\Grid\btn_exportToWord.gif", m_StrResMgr.GetString(-1, "MNU_OPEN_WORD"), "OpenWord()");
				btnExportToWord.Disabled = false;
				btnExportToWord.DisabledImageUrl = @"\images\Grid\btn_exportToWord.gif";
			}
		}

		/// <summary>
		/// EXPORTTOEXCEL config support
		/// </summary>
		/// <returns></returns>
		private bool WordIntegrationEnabled()
		{
			// A missing setting gives false; a present one goes through Convert.ToBoolean, which
			// accepts "true" or "false" in any case and throws FormatException on other text.
			bool enableWordIntegration=false;
			object o=System.Configuration.ConfigurationManager.AppSettings["EnableWordIntegration"];
			if (o!=null)
				enableWordIntegration=Convert.ToBoolean((string)o);
			return enableWordIntegration;
		}
		
		/// <summary>
		/// Outlook integration support
		/// </summary>
		/// <returns></returns>
		private bool OutlookIntegrationEnabled()
		{
			// Same rules as WordIntegrationEnabled, applied to the EnableOutlookIntegration
			// setting.
			bool enableOutlookIntegration=false;
			object o=System.Configuration.ConfigurationManager.AppSettings["EnableOutlookIntegration"];
			if (o!=null)
				enableOutlookIntegration=Convert.ToBoolean((string)o);
			return enableOutlookIntegration;
		}

		protected override void OnInit(EventArgs e)
		{
			// Must run first: every later step, including SetInterfaceStrings in Page_Load, reads
			// strings through this manager.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

			// Adds the five top menus in order: edit, view, search, actions, print.
			AddMenu(new TopMenu(m_StrResMgr.GetString(-1, "MNU_CS_EDIT"), "../images/header/dd/edit_ico.gif"));
			AddMenu(new TopMenu(m_StrResMgr.GetString(-1, "MNU_CS_VIEW"), "../images/header/dd/view_ico.gif"));
			AddMenu(new TopMenu(m_StrResMgr.GetString(-1, "MNU_CS_SEARCH"), "../images/header/dd/search_ico.gif"));
			AddMenu(new TopMenu(m_StrResMgr.GetString(-1, "MNU_CS_ACTIONS"), "../images/header/dd/actions_ico.gif"));
			AddMenu(new TopMenu(m_StrResMgr.GetString(-1, "MNU_ABOOK_PRINT"), "../images/header/dd/print_ico.gif"));

			pageSectionName = m_StrResMgr.GetString(-1, "GEN_SHORTCUT_TITLE_CS");

			// Handlers are attached before base.OnInit runs; custom actions are loaded into
			// ddmenulist3 after it.
			InitializeComponent();
			base.OnInit(e);

			LoadCustomActions("ddmenulist3");
		}
		
		private void InitializeComponent()
		{
			this.PersonalizePostBack += new PersonalizePostBackEventHandler(this.CSCases_PersonalizePostBack);
			this.MenuPostBack += new MenuPostBackEventHandler(this.CSCases_MenuPostBack);
		}

		private void cases_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			// SortExpressionManager derives the new expression from the clicked column and the
			// current one, before the grid is refilled.
			SortExpression = new SortExpressionManager(e, SortExpression).SortExpression;
			
			FillGrid();
		}

		private void cases_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			KeyManager.Update(2, "");
			FillGrid();
		}

		private void cases_RecPerPageChange(object sender, System.EventArgs e)
		{
			FillGrid();
		}

		/// <summary>
		/// ColumnSetupSelection is constructed only for what its constructor does; ForceReadFlag
		/// makes the new column set come from a fresh read.
		/// </summary>
		private void cases_ColumnSetupChange(object sender, System.EventArgs e)
		{
			new ColumnSetupSelection(this);
			ForceReadFlag = true;
			FillGrid();
		}

		/// <summary>
		/// Order matters here. The custom-range flag follows the date filter. A date-range change
		/// while the queue shows the custom search moves the queue to My cases, because the custom
		/// search is cleared next. Both values go to Session before SetFilters reads them back.
		/// </summary>
		private void cases_FilterChange(object sender, string filterID)
		{
			IsCustomRangeOn = DateRangeFilter.Value == "Custom";

			if (filterID == CSCases.DateRangeFilterID && (CSQueueFilter.Value == CSCases.CUSTOM_SEARCH_DD_ID))
            {
                CSQueueFilter.Value = MYCASES_FILTER_VALUE;
            }

			ClearCustomSearch();
            Session["CurrentCSQueueFilter"] = CSQueueFilter.Value;
            Session["CurrentDateRangeFilter"] = DateRangeFilter.Value;


			SetFilters();
			FillGrid();
		}

		private void CSCases_PersonalizePostBack()
		{
			// Reset display after personalization.
			// Necessary since the grid may have been personalized from a different grid.
			this.FillGrid();
		}

		/// <summary>
		/// Any toolbar button forces a fresh read, since resolve, assign and escalate change the
		/// cases.
		/// </summary>
		private void cases_ToolbarButtonClick(object sender, string buttonID)
		{
			SetFilters();
			ForceReadFlag = true;
			FillGrid();

		}

		private bool IsCustomSearchOn()
		{
			return !MaxData.IsNullOrIsEmpty(Session[CSCustomSearchFlag] as string);
		}

		/// <summary>
		/// Session.Add overwrites existing values; both the flag and the stored search become empty
		/// strings.
		/// </summary>
		private void ClearCustomSearch()
		{
			Session.Add(CSCustomSearchFlag, string.Empty);
			Session.Add(SearchStringSessionID, string.Empty);
		}
		
		/// <summary>
		/// Does nothing unless the custom-search flag is set; HasOption stops a second search entry
		/// from being added.
		/// </summary>
		private void AddCustomSearchOption() {

            if (MaxData.IsNullOrIsEmpty(Session[CSCustomSearchFlag] as string))
            {
				return;
            }

			if (!CSQueueFilter.HasOption(CSCases.CUSTOM_SEARCH_DD_ID))
			{				
				Option op = new Option(0,m_StrResMgr.GetString(-1, "GEN_CS_SEARCH"),CSCases.CUSTOM_SEARCH_DD_ID);
				CSQueueFilter.AddOption(op);
			}
		}

		/// <summary>
		/// Merges the stored custom search with the given string: an empty original gives the
		/// stored one, an empty stored one gives the original, and equal strings are returned once.
		/// Otherwise the result is stored AND original; e.g. stored "A" and original "B" give
		/// AND(A, B). Callers must make sure the stored value is not null.
		/// </summary>
		private string CustomSearchString(string originalSearchString) {
			if (originalSearchString == "")
			{
				return Session[SearchStringSessionID] as string;
			}
			else if ((Session[SearchStringSessionID] as string)=="")
			{
				return originalSearchString;
			}
			else if (originalSearchString.CompareTo(Session[SearchStringSessionID] as string) == 0)
			{
				return originalSearchString;
			}
			else
			{
				return Search.AND((Session[SearchStringSessionID] as string),originalSearchString);
			}
		}	

		/// <summary>
		/// Adds or removes the chosen cases in the favorite list named in Session. The mode and
		/// list key are removed from Session straight after reading, so each request from the
		/// client is acted on once. A missing key makes ToString throw, and the catch leaves the
		/// value empty.
		/// </summary>
		private void ModifyFavoriteList(bool bIsAdd) 
		{
			ArrayList selectedEntries = MaxGrid2.ChosenKeysOf(this, cases.UniqueID);
		
			// favoriteListModifyKeyMode (Normal/All)
			string strMode = "";
			try 
			{
				strMode = Session["favoriteListModifyKeyMode"].ToString();
			} 
			catch(Exception ex) 
			{
			}

			// favoriteListModifyListKey (List Key)
			string strListKey = "";
			try 
			{
				strListKey = Session["favoriteListModifyListKey"].ToString();
			} 
			catch(Exception ex) 
			{
				strListKey = "";
			}

			// Remove Session
			try 
			{
				Session.Remove("favoriteListModifyKeyMode");
			} 
			catch(Exception ex) 
			{
			}
			try 
			{
				Session.Remove("favoriteListModifyListKey");
			} 
			catch(Exception ex) 
			{
			}

			// Acts only when at least one case is chosen and a list key was given; ForceReadFlag
			// then reloads the grid.
			if (0 < selectedEntries.Count && 0 < strListKey.Length)
			{
				FavoriteListAccess favListAccess = Master.CreateFavoriteListAccess(LoginString);

				if(bIsAdd) 
				{
					favListAccess.AddEntriesToFavoriteList(strListKey, 
						selectedEntries);
				}
				else
				{
					favListAccess.RemoveEntriesFromFavoriteList(strListKey, 
						selectedEntries);
				}

				this.ForceReadFlag = true;
			}
		}

		private void CSCases_MenuPostBack(string menuId)
		{
			switch (menuId)
			{
				case "EDIT_DELETE_CASE":
					DeleteEntries();
					break;
				// Every search command only sets the custom-search flag; the search string itself
				// is not changed here.
				case "REPEAT_ALL_FIELDS":
				case "ddSearchAll":					
				case "ddSearch_CaseNumber":
				case "ddSearch_CaseOwner":
				case "ddSearch_Creator":
				case "ddSearch_LastModifiedDate":				
				case "ddSearch_BasicFields":
				case "SEARCH_NOTES":
					Session.Add(CSCustomSearchFlag, CUSTOM_SEARCH_DD_ID);
					break;				
				case "ADDTO_FAVLIST":
					ModifyFavoriteList(true);
					break;
				case "REMFR_FAVLIST":
					ModifyFavoriteList(false);
					break;
				case "VIEW_FAVLIST":
					// handled by CustomActionsList					
					break;
				// These actions change cases, so the grid is read again rather than taken from
				// cache.
				case "ResolveCase":
				case "AssignCase":				
				case "EscalateCase":
					ForceReadFlag = true;
					break;
				case "MAKE_SELECTED_LIST_CURRENT":
					// Undo search brings back the list shown before.
					Session[SessionVars.SaveListForUndoFlag] = true;
					// Uses the grid ID "cases", the search-string session key and ScriptHolder to
					// turn the chosen rows into the current list.
					Valraria.Employee.Common.MakeSelectedListCurrent(this,"cases",SearchStringSessionID,ScriptHolder,"ddmenucmd005");
					break;
				case "CLEAR_LIST":
					DoClearList = true;
					// The grid reads the search that finds no case; Undo search brings the list back.
					Session[SearchStringSessionID] = HandleClearView("");
					Session[SessionVars.SaveListForUndoFlag] = true;
					break;

			}

			// Runs after every menu command, including ones no case handles.
			FillGrid();
		}

		/// <summary>
		/// Deletes only for users with the customer-service delete right. Any exception ends the
		/// loop silently, so keys after the failing one are left undeleted.
		/// </summary>
		private void DeleteEntries()
		{			
			if (CurrentUser != null && CurrentUser.Rights.CustomerServiceDelete.Value)			
			{
				try
				{
					// The ticked rows, else the current row.
					foreach (string key in MaxGrid2.ChosenKeysOf(this, cases.UniqueID))
					{
						DeleteEntry(key);
					}
				}
				catch (Exception) 
				{}
			}
		}

		/// <summary>
		/// Creates caseAccess when needed. A case already missing from the database is ignored, and
		/// both refresh flags are set even then.
		/// </summary>
		private void DeleteEntry(string key)
		{
			if (caseAccess == null)
			{
				caseAccess = this.Master.CreateCSCaseAccess(this.LoginString);
				caseAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
			}

			try
			{
				caseAccess.Delete(key);
			}
			catch(MxFindObjectException)
			{
				/* The entry to be deleted is not found in the database. Do nothing */
			} 

			ForceReadFlag = true;
			Session["recentAbEntriesRefresh"] = Boolean.TrueString;
		}

		/// <summary>
		/// Removes menu commands per missing right: insert controls adding cases and default entry,
		/// modify also controls default entry, delete controls deleting, and read removes most
		/// view, search and edit commands plus MenusToDisable.
		/// </summary>
		private void DisableMenus()
		{
			if (!CurrentUser.Rights.CustomerServiceInsert.Value)
			{
				RemoveAccessToMenuCommand("DEFAULT_ENTRY");				
				RemoveAccessToMenuCommand("EDIT_ADD_CASE");
			}

			if (!CurrentUser.Rights.CustomerServiceModify.Value)
			{
				RemoveAccessToMenuCommand("DEFAULT_ENTRY");
			}

			if (!CurrentUser.Rights.CustomerServiceDelete.Value)
			{
				RemoveAccessToMenuCommand("EDIT_DELETE_CASE");
			}

			if (!CurrentUser.Rights.CustomerServiceRead.Value)
			{
				RemoveAccessToMenuCommand("UNDO_SEARCH");
				RemoveAccessToMenuCommand("UNDO_CLEAR");				

				RemoveAccessToMenuCommand("EDIT_ADD_CASE");
				RemoveAccessToMenuCommand("EDIT_DELETE_CASE");

				RemoveAccessToMenuCommand("ddmenucmd005");
				RemoveAccessToMenuCommand("ddmenucmd006");
				RemoveAccessToMenuCommand("ddmenucmd007");
				RemoveAccessToMenuCommand("VIEW_COLUMNSETUP");
			
				RemoveAccessToMenuCommand("REPEAT_ALL_FIELDS");
				RemoveAccessToMenuCommand("ddSearchAll");				
				RemoveAccessToMenuCommand("SEARCH_NOTES");
				
				RemoveAccessToMenuCommand("DEFAULT_ENTRY");				
				RemoveAccessToMenuCommand("DEFAULT_NOTE");

				if (MenusToDisable != null)
				{
					for (int i = 0; i < MenusToDisable.Count; ++i)
						RemoveAccessToMenuCommand(MenusToDisable[i] as string);						
				}
			}

			// Global edit stays only with AllowGlobalEdit plus at least one of case modify or UDF
			// modify, insert or delete; e.g. AllowGlobalEdit with only UdfInsert keeps it.
			if (!CurrentUser.Rights.AllowGlobalEdit.Value 
				||(!CurrentUser.Rights.CustomerServiceModify.Value && !CurrentUser.Rights.UdfModify.Value 
				&& !CurrentUser.Rights.UdfInsert.Value && !CurrentUser.Rights.UdfDelete.Value))
			{
				RemoveAccessToMenuCommand("EDIT__GLOBAL_EDIT");
			}
		}
	}
}
