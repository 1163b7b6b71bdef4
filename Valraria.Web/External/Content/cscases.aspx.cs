using System;
using Valraria.Web;
using Valraria.Web.UI.MaxGrid;
using Valraria.Data;
using System.Web.Profile;
using System.Web.UI.WebControls;
using Valraria.Web.UI;
using Valraria.Administrator;
using System.Collections;
using System.Data;
using System.Web.Caching;


namespace Valraria.External.Content
{
	/// <summary>
	/// Lists the customer service cases of the portal visitor.
	/// </summary>
	public partial class CSCases : MaxPageExternal
	{
		private const string CUSTOM_SEARCH_DD_ID			= "CUSTOM_SEARCH_DD_ID";

		private const string MYCASES_FILTER_VALUE			= "MYCASES";
		private const string ALLCASES_FILTER_VALUE			= "ALLCASES";
		private const string ALLCURRENTCASES_FILTER_VALUE	= "ALLCURRENTCASES";
		private const string ALLRESOLVEDCASES_FILTER_VALUE	= "ALLRESOLVEDCASES";
		private const string MYCURRENTCASES_FILTER_VALUE	= "MYCURRENTCASES";
		private const string MYRESOLVEDCASES_FILTER_VALUE	= "MYRESOLVEDCASES";
		private const string MYCOMPANYCASES_FILTER_VALUE	= "MYCOMPANYCASES";
		private const string MYCOMPANYCURRENTCASES_FILTER_VALUE	= "MYCOMPANYCURRENTCASES";
		private const string MYCOMPANYRESOLVEDCASES_FILTER_VALUE= "MYCOMPANYRESOLVEDCASES";
		private const string HiddenFieldForSorting			= "cscSortExpr";
		private const string DateRangeFilterID				= "DateRangeFilter";
		private const string CSQueueFilterID				= "CSQueueFilter";
		private const string CSCustomRangeSessionID			= "CSCustomRangeIsOn";

		private bool IsCustomRangeOn
		{
			get
			{
				// A missing session entry is first stored as false, so the getter always reads
				// back a boolean from the session.
				if(Session[CSCustomRangeSessionID]==null)
				{
					this.IsCustomRangeOn = false;
				}
				return Convert.ToBoolean(Session[CSCustomRangeSessionID]);
			}
			set 
			{
				Session.Add(CSCustomRangeSessionID,value);
			}
		}

		/// <summary>
		/// This is how we want to cache this grid.
		/// </summary>
		private int CACHE_EXPIRES_IN_MINUTES	= 20;
		private const string CSCacheKey = "_CSCacheKey";
		private const string IsCSCachedSessionVar = "_IsCSCached";
		private const string CSCustomSearchFlag = "__CSCustomSearchFlag";

		protected System.Web.UI.WebControls.Menu	ContentMenu;
		protected Valraria.Web.UI.MaxGrid.MaxGrid2		cases;
		protected System.Web.UI.HtmlControls.HtmlGenericControl		ddSearchAny;
		private string SortExpression;
		private MaxGridFilter CSQueueFilter = null;
		private CSCaseAccess		caseAccess;
		private ColumnSetupAccess	colsAccess;
		private Preferences prefs;
		private StrResourceMgr m_StrMgr = null;


		/// <summary>
		/// Generates the javascript to launch a modal Case Wizard.
		/// </summary>
		/// <param name="param">
		/// Additional parameters that will be passed to the Case Wizard.
		/// </param>
		/// <param name="width">The width of the modal window</param>
		/// <param name="height">The height of the modal window</param>
		/// <returns>A javascript string</returns>
		private string ConstructWizardLaunchScript(string param, int width, int height)
		{
			string url = "../CSCases/CaseWizard.aspx";

			// An empty param adds no query string; a null param throws here, so callers pass ""
			// for the plain wizard.
			if (0 < param.Length)
			{
				url += "?" + param;
			}

			// The launcher receives the wizard URL as a query value, so slashes and dots are
			// percent-encoded as well; for example "../CSCases/CaseWizard.aspx" is passed with
			// every "/" as %2f and every "." as %2e.
			string retVal = "javascript:if ('1' == showModalDialog(\"../Dialogs/CustomDialogLauncher.html?url=" +
				Server.UrlEncode(url).Replace("/", "%2f").Replace(".", "%2e") + "\", window, \"";


			retVal += String.Format("edge:raised;help:no;resizable:0;status:yes;scroll:no;dialogWidth:{0}px;dialogHeight:{1}px;",
				width.ToString(),
				height.ToString());

			// The grid reloads only when the dialog returns the string '1'; a closed or cancelled
			// dialog leaves the list as it is.
			retVal += "\")){" + 
				"csMaxGrid.Reload();" +
				"}";

			return retVal;
		}

		private void PopulateMenus()
		{
			ContentMenu.Items.Clear();

			//Set up default sizes for case wizard launched from Shortcuts
			int width = 540;
			int height = 460;

			//Load the case wizard settings; this is used to populate the menus for our Case Add dropdown
			if (null == Session["configCSCaseWizard"])
			{
				Session["configCSCaseWizard"] = ExternalSessionManagement.LoadCustomCaseWizardData(this);
			}

			System.Collections.ArrayList wizards = (System.Collections.ArrayList) Session["configCSCaseWizard"];

			//This doesn't need the dropdownlist to be replaced w/a menu
			bool CSInput = Convert.ToBoolean(Session["customerServiceAllowAdd"]);

			//EDIT        
			System.Web.UI.WebControls.MenuItem editMenu = new System.Web.UI.WebControls.MenuItem(m_StrMgr.GetString(-1, "MNU_CSCASE_EDIT"));
			editMenu.Selectable = false;
			if (CSInput)
			{
				editMenu.ChildItems.Add(new System.Web.UI.WebControls.MenuItem(m_StrMgr.GetString(-1, "MNU_CSCASE_CREATE") + "...",
					"CASEWIZARD",
					"",
					this.ConstructWizardLaunchScript("", width, height)));
			}

			foreach (CustomCSCaseWizard wizard in wizards)
			{
				editMenu.ChildItems.Add(new System.Web.UI.WebControls.MenuItem(wizard.MenuOption,
					"CASEWIZARD_" + wizard.Id,
					"",
					this.ConstructWizardLaunchScript("cm_CASEWIZARD_" + wizard.Id.ToString(), width, height)));
			}

			// The selection commands are added only when at least one create entry exists, so a
			// user who cannot add and has no custom wizards gets no Edit menu at all.
			if (0 < editMenu.ChildItems.Count)
			{
				editMenu.ChildItems.Add(new System.Web.UI.WebControls.MenuItem(m_StrMgr.GetString(-1, "MNU_SEL_ALL"), "EDIT_SELECTALL",
					"", "javascript: MG2_selectAll(GridID);"));
				editMenu.ChildItems.Add(new System.Web.UI.WebControls.MenuItem(m_StrMgr.GetString(-1, "MNU_DISSELECT_ALL"),
					"EDIT_DESELECTALL",
					"",
					"javascript: MG2_deselectAll(GridID);"));
				editMenu.ChildItems.Add(new System.Web.UI.WebControls.MenuItem(m_StrMgr.GetString(-1, "MNU_INV_SEL"), "EDIT_INVERTSELECT",
					"", "javascript: MG2_inverseSelection(GridID);"));

				ContentMenu.Items.Add(editMenu);
			}

			//SEARCH
			System.Web.UI.WebControls.MenuItem searchMenu = new System.Web.UI.WebControls.MenuItem(m_StrMgr.GetString(-1, "MNU_CSCASE_SEARCH"));
			searchMenu.Selectable = false;
			searchMenu.ChildItems.Add(new System.Web.UI.WebControls.MenuItem(m_StrMgr.GetString(-1, "MNU_CSCASE_SEARCH_ANY_FLD"),
				"ddSearchAny", "", "javascript:if ('1' == openModalWindow('../Dialogs/CSCases/SearchAnyField.aspx', 700, 248)) {menuAction('ddSearchAny'); addCustomSearchItem();}"));

			//VIEW
			//We don't allow users to access other customer service users preferences since most
			//of this information is usually confidential.

			ContentMenu.Items.Add(searchMenu);
		}


		#region Page_Lifetime

		/// <summary>
		/// Load the case list when the page is loaded.
		/// This function is also used by personalization as the callback function.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Fill the Search Menu with resource string
			ddSearchAny.InnerText = m_StrMgr.GetString(-1, "MNU_CSCASE_SEARCH_ANY_FLD");

			Page.Trace.Write("CASES:LOAD START ...");

			//If the sorting hidden field holds something, we will use it to sort the data.
			//This hidden field is cleared every time a function other than Sorting occurs
			//on this page.

			if(Request[CSCases.HiddenFieldForSorting]!="")
			{
				this.SortExpression = Convert.ToString(Request[CSCases.HiddenFieldForSorting]);
			}
			else
			{
				this.SortExpression = "";
			}

			// Filters are built before the grid is filled, because the queue filter must exist for
			// the grid's search and for the saved selection to be restored.
			this.SetFilters();
			
			this.prefs = new Preferences(this);
			this.prefs.Load(this.Master, this.LoginString, this.CurrentUser, false);
			
			// The grid is filled here only on the first request; on postbacks it is filled by the
			// event handlers, so filling it here as well would run it twice.
			if(!Page.IsPostBack)
			{
				this.FillGrid();
			}

			// Menus are rebuilt on every request, postbacks included, because ContentMenu is
			// cleared and repopulated each time.
			PopulateMenus();
			Page.Trace.Write("CASES:LOAD ENDED...");
		}

		/// <summary>
		/// Looks in the custom ASP files in the External\CSCases folder to find files that
		/// are to be added to the Add dropdownlist. The files that are included need a:
		/// 
		///		code behind file with the same name with ".cs" added to the end of the name, IE. CustomCase1.aspx.cs
		///		a CSCaseWizardName value in the aspx file
		///		
		/// The name of the code behind file is passed to the JavaScript function to make a
		/// Custom CS Case ASPX page appear.  If one fails, the default, CaseWizard.aspx, is
		/// loaded.
		/// </summary>
		private bool AddCaseWizardMenuOptions()
		{
			bool menusWereAdded = false;
			
			//Set up default sizes for case wizard launched from Shortcuts
			int width = 540;
			int height = 460;

			//Look up customer service case wizard menu information
			System.Collections.ArrayList wizards = ExternalSessionManagement.LoadCustomCaseWizardData(this);
			// This replaces the session copy on every page init, so PopulateMenus later in the
			// same request sees the freshly loaded list.
			Session["configCSCaseWizard"] = wizards;

			if (Convert.ToBoolean(Session["customerServiceAllowAdd"]))
			{
				AddCustomMenuItem("ddmenulist0",
					"CASEWIZARD",
					this.m_StrMgr.GetString(-1, "MNU_CSCASE_CREATE") + "...",
					"../CSCases/CaseWizard.aspx",
					width.ToString(),
					height.ToString(),
					"", "");

				menusWereAdded = true;
			}

			foreach (CustomCSCaseWizard wizard in wizards)
			{
				AddCustomMenuItem("ddmenulist0",
					"CASEWIZARD_" + wizard.Id,
					wizard.MenuOption,
					"../CSCases/CaseWizard.aspx?cm_CASEWIZARD_" + wizard.Id.ToString(),
					width.ToString(),
					height.ToString(),
					"", "");

				menusWereAdded = true;
			}

			return menusWereAdded;
		}

		/// <summary>
		/// Main function that will fill and sort the grid
		/// </summary>
		private void FillGrid()
		{
			// Check if the user has read access rights for Customer Service
			if(!this.CurrentUser.Rights.CustomerServiceRead.Value)
			{
				// Disable add/delete component and inform user about denied permission
				this.DisableMenus();
				return; // Exit function because we do not have enough rights to run this function
			}

			//See if default data provider is already created by "Personalization"
			CSGridDataProvider casesProvider = (CSGridDataProvider) MaxGrid2DataServer.FindDataProvider(this, cases.ID);

			if(casesProvider == null)
			{
				casesProvider = new CSGridDataProvider((AddressBookMaster) Session["maxab"], Session["loginstring"] as string, this.CurrentUser, m_StrMgr);
			}
			
			//Use new DataServer
			cases.DataProvider = casesProvider;
			cases.AllowSorting = true;
		}

		/// <summary>
		/// Data accessor function with its rendition of caching.
		/// </summary>
		/// <param name="ColumnSetupKey">Key to column setup</param>
		/// <param name="SearchString">Basic search string</param>
		/// <param name="MaximumRecords">Records/Page * pages</param>
		/// <param name="UseCache">Should we use cache?</param>
		/// <param name="ForceDBRead">Force recache?</param>
		/// <returns>DataTable that has been filtered, sorted as per parameters.
		/// </returns>
		private DataTable GetData(string ColumnSetupKey, string SearchString, int MaximumRecords, bool UseCache, bool ForceDBRead)
		{
			DataTable dt = null;
			
			//First Check if cache is present and no Force Read Flag
			if(UseCache && !ForceDBRead)
			{
				dt = this.GetDataFromCache();
			}
          
            //If cache is present, and has not expired, use cache. Else go to db.
			if( !UseCache || (dt == null) || ForceDBRead )
			{
				// Only a leading "List(" is rewritten to upper case before the string goes to the
				// data layer; any other case, such as "list(", is left as it is.
				if(SearchString.StartsWith("List("))
				{
					SearchString = SearchString.Replace("List(","LIST(");
				}
				
				System.DateTime start = System.DateTime.Now;

				try
				{
					dt = colsAccess.ReadCSCaseView(
						ColumnSetupKey,
						ExternalSessionManagement.ApplyBaseToCsCaseSearchString(
						this, SearchString), 
						MaximumRecords, 
						MaxData.GetPortalCultureString(this),
						MaxData.GetUsersAndGroupsHashForGrids(this, colsAccess));
				}
				catch (MxValidMergeFieldException ex)
				{
					// Inform user about invalid column setup
					this.StatusLine = "Invalid column setup: " + ex.ErrorMessage + ex.ErrorDetail;
					SessionVars.Alert(this, m_StrMgr.GetString(-1, "MSG_InvalidColumnSetup"));

					// Don't display anything
					dt = null;
				}

				System.DateTime stop  = System.DateTime.Now;

				// The elapsed time covers only the database call, from start to stop, and is kept
				// in milliseconds, so 1.5 seconds is stored as 1500.
				this.DEBUG_DBReadTimeInMilliseconds	= (int)(stop - start).TotalMilliseconds;

				// A null result from a failed read is not cached.
				if(UseCache && dt != null)
				{
					//Add the data to the cache
					this.AddDataToCache(dt);
				}
			}

			return dt;
		}

		/// <summary>
		/// Make sure that we refresh cache on insert/delete/edit or refresh
		/// </summary>
		/// <param name="aTable"></param>
		private void AddDataToCache(DataTable aTable)
		{
			//Add datatable to the cache
			Cache.Remove(CSCases.CSCacheKey + this.Session.SessionID);
			// Absolute expiry of CACHE_EXPIRES_IN_MINUTES, 20 by default, with no sliding window;
			// a read at 19 minutes does not extend the entry.
			Cache.Add(CSCases.CSCacheKey + this.Session.SessionID, aTable, null, System.DateTime.Now.AddMinutes(this.CACHE_EXPIRES_IN_MINUTES), TimeSpan.Zero, 
				CacheItemPriority.Normal, new CacheItemRemovedCallback(this.RemovedCallback));
			// The session flag records that this session stored the table; the cache key carries the
			// session, so each session has its own table.
			this.Session[CSCases.IsCSCachedSessionVar] = true;
		}

		/// <summary>
		/// Callback for cache expiry reequest
		/// </summary>
		/// <param name="k">Key</param>
		/// <param name="v">Value</param>
		/// <param name="r">Reason</param>
		public void RemovedCallback(String k, object v, CacheItemRemovedReason r)
		{
			// Runs when the entry is removed for any reason, including the Cache.Remove in
			// AddDataToCache just before the new Add.
			this.Session[CSCases.IsCSCachedSessionVar] = false;
			Cache.Remove(k);
		}
		
		/// <summary>
		/// Get data from the cache -- which is the datatable
		/// </summary>
		/// <returns>DataTable ... null if Cache value is not Set or Key has been invalidated
		/// </returns>
		private DataTable GetDataFromCache()
		{
			//Check if the session variable is set for cache
			if(this.Session[CSCases.IsCSCachedSessionVar] == null)
			{
				return null;
			}

			//Cached ?
			if( Convert.ToBoolean( this.Session[CSCases.IsCSCachedSessionVar] ) )
			{
				return (DataTable) Cache.Get( CSCases.CSCacheKey + this.Session.SessionID );
			}
			else
			{
				//Key might not exist if Cache has Expired.
				return null;
			}
		}

		/// <summary>
		/// Sets up the menus and callbacks for all the menu items (if any) in the Case Queue
		/// dropdown.  These options are: All Cases, All Current Cases, All Resolved Cases,
		/// My Cases, My Current Cases, My Resolved Cases, My Company Cases, My Company Current Cases,
		/// and My Company Resolved Cases.
		/// 
		/// This function also retrieves and sets any previous selection on the queue dropdown --
		/// this selection is stored between DDE sessions.
		/// </summary>
		private void SetFilters()
		{
			// The filter is built once per page instance; later calls in the same request only
			// restore the saved value.
			if (null == this.CSQueueFilter)
			{
				// IncludeResolved in Configuration page is deprecated .. NO-OP
				OptionList caseStatusOptions = new OptionList();
				this.CSQueueFilter = new MaxGridFilter(CSCases.CSQueueFilterID, "Show:", caseStatusOptions, CSCases.MYCASES_FILTER_VALUE);
				// The default format string excludes status 999999965, the same condition as the
				// All Cases filter.
				this.CSQueueFilter.FilterFormatString = Search.NEQ(new CSCase().Status.FieldName, "999999965");

				//These are from the shortcuts to generate the required number of filter options.
				//The correct filter option is created from strings in the session variables

				//All Cases
				//All Current Cases
				//All Resolved Cases
				//These options are only activated if the user can see all cases
				this.CSQueueFilter.AllOption = ExternalSessionManagement.GetSessionVariableBool(this, "customerServiceAllowViewAll", false);
				this.CSQueueFilter.AllOptionText = m_StrMgr.GetString(-1, "MNU_CSCASE_ALL_CASES");
				this.CSQueueFilter.AllOptionValue = CSCases.ALLCASES_FILTER_VALUE;
				if (ExternalSessionManagement.GetSessionVariableBool(this, "customerServiceAllowViewAll", false))
				{
					string ALLCASES_FILTER                  = Search.NEQ(new CSCase().Status.FieldName, "999999965");
					string ALLCURRENTCASES_FILTER           = Search.AND(Search.NEQ(new CSCase().Status.FieldName, "57994"), Search.NEQ(new CSCase().Status.FieldName, "57993"));
					// Resolved means status 57994 or 57993, and current means neither; the My and
					// My Company variants below use the same two codes.
					string ALLRESOLVEDCASES_FILTER          = Search.OR (Search.EQ (new CSCase().Status.FieldName, "57994"), Search.EQ (new CSCase().Status.FieldName, "57993"));

						this.CSQueueFilter.AddOption(new Option(0, m_StrMgr.GetString(-1, "MNU_CSCASE_ALL_CURR_CASES"), CSCases.ALLCURRENTCASES_FILTER_VALUE));
						this.CSQueueFilter.AddOption(new Option(0, m_StrMgr.GetString(-1, "MNU_CSCASE_ALL_RESOLVED_CASES"), CSCases.ALLRESOLVEDCASES_FILTER_VALUE));

					this.CSQueueFilter.SpecialCaseForValue(CSCases.ALLCASES_FILTER_VALUE, ALLCASES_FILTER);
					this.CSQueueFilter.SpecialCaseForValue(CSCases.ALLCURRENTCASES_FILTER_VALUE, ALLCURRENTCASES_FILTER);
					this.CSQueueFilter.SpecialCaseForValue(CSCases.ALLRESOLVEDCASES_FILTER_VALUE, ALLRESOLVEDCASES_FILTER);
				}

				CSCase dummyCase = new CSCase();
				// My Company Cases
				string MYCOMPANYCASES_FILTER_VALUE  = Search.OR(Search.KEY(this.Session["visitorKey"].ToString()),
					Search.EQ("ContactKey", this.Session["visitorKey"].ToString()));

				// My Company Current Cases
				string MYCOMPANYCURRENTCASES_FILTER_VALUE = Search.AND(Search.OR(Search.KEY(this.Session["visitorKey"].ToString()),
					Search.EQ("ContactKey", this.Session["visitorKey"].ToString())),
					Search.AND(Search.NEQ(dummyCase.Status.FieldName, "57994"), Search.NEQ(dummyCase.Status.FieldName, "57993")));

				// My Company Resolved Cases
				string MYCOMPANYRESOLVEDCASES_FILTER_VALUE = Search.AND(Search.OR(Search.KEY(this.Session["visitorKey"].ToString()),
					Search.EQ("ContactKey", this.Session["visitorKey"].ToString())),
					Search.OR(Search.EQ(dummyCase.Status.FieldName, "57994"), Search.EQ(dummyCase.Status.FieldName, "57993")));

				// My Cases
				string MYCASES_FILTER_VALUE         = Search.EQ("ContactKey", this.Session["visitorKey"].ToString());

				// My Current Cases
				string MYCURRENTCASES_FILTER_VALUE  = Search.AND(Search.EQ("ContactKey", this.Session["visitorKey"].ToString()),
					Search.AND(Search.NEQ(dummyCase.Status.FieldName, "57994"), Search.NEQ(dummyCase.Status.FieldName, "57993")));

				// My Resolved Cases
				string MYRESOLVEDCASES_FILTER_VALUE = Search.AND(Search.EQ("ContactKey", this.Session["visitorKey"].ToString()),
					Search.OR(Search.EQ(dummyCase.Status.FieldName, "57994"), Search.EQ(dummyCase.Status.FieldName, "57993")));

					this.CSQueueFilter.AddOption(new Option(0, m_StrMgr.GetString(-1, "MNU_CSCASE_MY_CASES"), CSCases.MYCASES_FILTER_VALUE));
					this.CSQueueFilter.AddOption(new Option(0, m_StrMgr.GetString(-1, "MNU_CSCASE_MY_CURR_CASES"), CSCases.MYCURRENTCASES_FILTER_VALUE));
					this.CSQueueFilter.AddOption(new Option(0, m_StrMgr.GetString(-1, "MNU_CSCASE_MY_RESOLVED_CASES"), CSCases.MYRESOLVEDCASES_FILTER_VALUE));
					
					
					this.CSQueueFilter.SpecialCaseForValue(CSCases.MYCASES_FILTER_VALUE, MYCASES_FILTER_VALUE);
					this.CSQueueFilter.SpecialCaseForValue(CSCases.MYCURRENTCASES_FILTER_VALUE, MYCURRENTCASES_FILTER_VALUE);
					this.CSQueueFilter.SpecialCaseForValue(CSCases.MYRESOLVEDCASES_FILTER_VALUE, MYRESOLVEDCASES_FILTER_VALUE);

				this.CSQueueFilter.AddOption(new Option(0, m_StrMgr.GetString(-1, "MNU_CSCASE_MY_COMPANY_CASES"), CSCases.MYCOMPANYCASES_FILTER_VALUE));
				this.CSQueueFilter.AddOption(new Option(0, m_StrMgr.GetString(-1, "MNU_CSCASE_MY_COMPANY_CURR_CASES"), CSCases.MYCOMPANYCURRENTCASES_FILTER_VALUE));
				this.CSQueueFilter.AddOption(new Option(0, m_StrMgr.GetString(-1, "MNU_CSCASE_MY_COMPANY_RESOLVED_CASES"), CSCases.MYCOMPANYRESOLVEDCASES_FILTER_VALUE));

				this.CSQueueFilter.SpecialCaseForValue(CSCases.MYCOMPANYCASES_FILTER_VALUE, MYCOMPANYCASES_FILTER_VALUE);
				this.CSQueueFilter.SpecialCaseForValue(CSCases.MYCOMPANYCURRENTCASES_FILTER_VALUE, MYCOMPANYCURRENTCASES_FILTER_VALUE);
				this.CSQueueFilter.SpecialCaseForValue(CSCases.MYCOMPANYRESOLVEDCASES_FILTER_VALUE, MYCOMPANYRESOLVEDCASES_FILTER_VALUE);
			}
			
			//If a value has been saved as one of the dropdown options, make it the selected index
			if(this.Session["CurrentCSQueueFilter"] != null)
			{
				this.CSQueueFilter.Value = this.Session["CurrentCSQueueFilter"].ToString();
			}
        }

		#endregion

		#region Web Form Designer generated code

		protected override void OnInit(EventArgs e)
		{
			//Get a reference to the resource manager
			m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];

			// Custom menu items are registered before InitializeComponent and base.OnInit run.
			this.AddCaseWizardMenuOptions();

			this.pageSectionName = m_StrMgr.GetString(-1, "GEN_SHORTCUT_TITLE_CS");
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();

			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			base.PersonalizePostBack += new MaxPage.PersonalizePostBackEventHandler(this.CSCases_PersonalizePostBack);
			base.MenuPostBack += new MaxPage.MenuPostBackEventHandler(this.CSCases_MenuPostBack);
		}

		#endregion

		#region DataGrid Event Handlers

		private void cases_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
			SortExpressionManager sortManager =
					new SortExpressionManager(e, this.SortExpression);
			this.SortExpression = sortManager.SortExpression;

			this.FillGrid();
		}
		
		private void cases_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			//Iterate through key object to reset to the right index.
			KeyManager.Update(2, "");

			this.FillGrid();	
		}

		private void cases_RecPerPageChange(object sender, System.EventArgs e)
		{
			this.FillGrid();
		}

		private void cases_ColumnSetupChange(object sender, System.EventArgs e)
		{
			//Force Read from database
			this.ForceReadFlag = true;
			this.FillGrid();
		}

		private void cases_FilterChange(object sender, string filterID)
		{
			//Toss any custom search that may be in play.
			this.ClearCustomSearch();

			//Save the current filter for later.

			this.Session["CurrentCSQueueFilter"]=this.CSQueueFilter.Value;
			this.SetFilters();
			this.FillGrid();
		}

		/// <summary>
		/// Centrally location to respond to user preferences change.
		/// </summary>
		private void CSCases_PersonalizePostBack()
		{
			this.FillGrid();
		}

		/// <summary>
		/// Respond to the Toolbar Button Click event for implementing the Search Filter.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="buttonID"></param>
		private void cases_ToolbarButtonClick(object sender, string buttonID)
		{
			this.SetFilters();
			this.FillGrid();
		}
		#endregion

		#region Searching and Filtering

		/// <summary>
		/// Determines if we are performing a search of otherthings in the 
		/// list filter. This is signaled by the custom search flag held
		/// in the session.
		/// </summary>
		/// <returns></returns>
		private bool IsCustomSearchOn()
		{
			// A missing or empty flag both mean no custom search.
			return (!MaxData.IsNullOrIsEmpty(this.Session[CSCustomSearchFlag] as string));
		}

		/// <summary>
		/// Clears the Search information and resets the queue filter.
		/// </summary>
		private void ClearCustomSearch()
		{
			// Set to empty instead of removed; IsCustomSearchOn treats both the same.
			this.Session[CSCustomSearchFlag] = string.Empty;
			this.Session[this.SearchStringSessionID] = string.Empty;
		}

		/// <summary>
		/// Adds a CQQueueFilter with a value for a custom search. This lets us
		/// track the fact that we are doing a search so we don't filter away cases
		/// that don't meet the queue filter criteria.
		/// </summary>
		private void AddCustomSearchOption()
		{
			// The search option is added at most once, so repeated searches do not add duplicate
			// entries.
			if(this.CSQueueFilter.HasOption(CUSTOM_SEARCH_DD_ID) == false)
			{
				Option cso = new Option(0, "Customer Service Search", CUSTOM_SEARCH_DD_ID);
				this.CSQueueFilter.AddOption(cso);
			}

			this.Session[CSCustomSearchFlag] = CUSTOM_SEARCH_DD_ID;
		}

		/// <summary>
		/// Combines the original search string and a string generated
		/// by a custom search action.
		/// </summary>
		/// <param name="originalSearchString"></param>
		/// <returns></returns>
		private string CustomSearchString(string originalSearchString)
		{
			// With an empty original string the session search is returned unchanged, which may be
			// null if none is stored.
			if(originalSearchString == "")
			{
				return this.Session[this.SearchStringSessionID] as string;
			}
			else if(this.Session[this.SearchStringSessionID] as string == "")
			{
				return originalSearchString;
			}
			else
			{
				// Identical strings are returned once instead of being joined with AND.
				if(originalSearchString.CompareTo(this.Session[this.SearchStringSessionID] as string) == 0)
				{
					return originalSearchString;
				}
				return Search.AND((string) this.Session[this.SearchStringSessionID], originalSearchString);
			}
		}

		private string MyCasesFilterString(string originalSearchString)
		{
			CSCase caseDataObject = new CSCase();
			// Matches cases owned by or assigned to the current user and not in status 57994 or
			// 57993.
			string chosenSearchString = Search.AND(Search.OR(Search.EQ(caseDataObject.CaseOwner.FieldName, this.CurrentUser.Key),Search.EQ(caseDataObject.AssignedTo.FieldName, this.CurrentUser.Key)), 
				Search.AND(Search.NEQ(caseDataObject.Status.FieldName, "57994"), Search.NEQ(caseDataObject.Status.FieldName, "57993")));

			if(originalSearchString == "")
			{
				return chosenSearchString;
			}
			else
			{
				return Search.AND(chosenSearchString, originalSearchString);
			}
		}

		#endregion Searching

		#region Menu Event Handler
        private void CSCases_MenuPostBack(string menuId)
        {
            switch(menuId)
            {
			case "EDIT_DELETE_CASE":
					this.DeleteEntries();
				break;

			case "ddSearchAny":
				this.AddCustomSearchOption();
				break;

			case "ddSearchAll":
				this.AddCustomSearchOption();
				break;
            }
			//Call FillGrid manually, otherwise it gets called twice, once by
			//MaxPage and once by MaxGrid2.
			this.FillGrid();
        }

		#endregion

		#region Menu Items
        private void DeleteEntries()
        {
        }

		private void DeleteEntry(string key)
		{
			if(this.caseAccess == null)
			{
				// Case access is created on first use and reused for later deletes in the same
				// request.
				this.caseAccess	= this.Master.CreateCSCaseAccess(LoginString);
				this.caseAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
			}
			
			//---delete the items
			this.caseAccess.Delete(key);
			// The next read skips the cache, so the deleted case is not shown from cached data.
			this.ForceReadFlag = true;
			this.Session["recentAbEntriesRefresh"]=System.Boolean.TrueString;
		}

		#endregion

		/// <summary>
		/// Disables the Add/Delete component of the user interface, when the user does not have
		/// enough rights for it. Please add any UI elements here you wish to disable.
		/// 
		/// This will be called from FillGrid, but only when read access is NOT granted to the
		/// user.
		/// </summary>
		private void DisableMenus()
		{
			// Add
			if(!this.CurrentUser.Rights.CustomerServiceInsert.Value)
			{
				this.DisableMenuCommand("EDIT_ADD_CASE");
			}
			
			// Delete
			if(!this.CurrentUser.Rights.CustomerServiceDelete.Value)
			{
				this.DisableMenuCommand("EDIT_DELETE_CASE");
			}

			// Grid uses this to decide whether or not to display data
			if(!this.CurrentUser.Rights.CustomerServiceRead.Value)
			{
				//We going to remove all menus since we don't have read access to Customer Service
				this.DisableMenuCommand("EDIT_ADD_CASE");
				this.DisableMenuCommand("EDIT_DELETE_CASE");
				this.DisableMenuCommand("ddmenucmd005");
				this.DisableMenuCommand("ddmenucmd006");
				this.DisableMenuCommand("ddmenucmd007");
				this.DisableMenuCommand("VIEW_COLUMNSETUP");
                this.DisableMenuCommand("ddSearchAll");
                this.DisableMenuCommand("DEFAULT_ENTRY");
                this.DisableMenuCommand("DEFAULT_NOTE");
			}
		}
	}
}
