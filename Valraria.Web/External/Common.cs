using System;
using System.Collections;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.Security.Principal;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria.Data;
using Valraria.Web;
using Valraria.Web.UI;

//Namespace is Valraria.External


namespace Valraria.External
{
	/// <summary>
	/// Summary description for Common.
	/// </summary>
	public class Common
	{
		public Common()
		{}

		//********************************************************************************
		/// <summary>
		/// Post: GetColumnSetupKey returns a proper ColumnSetupKey.
		/// If the key supplied by grid is not found in the colsList it is reset.
		/// If grid.CurrentColumnSetup does not provide a valid key, the colsList is searched for
		/// columnSetup that contains defaultView.
		/// If no proper key found, we use the first in the colsList. The may not be necessary here.
		/// </summary>
		/// <param name="grid"></param>
		/// <param name="colsList"></param>
		/// <param name="defaultView"></param>
		public string GetColumnSetupKey(Valraria.Web.UI.MaxGridBase grid, ColumnSetupList colsList, string defaultView, string colSetupSelectionFromSession)
		{
			// Resolution order is the grid's own setup key, then the session selection if
			// non-empty, then a setup whose name matches defaultView, then the first entry of
			// colsList. The result is "" only when nothing resolves or colsList is null or empty.
			string sResultKey = grid.CurrentColumnSetup;
			// need to override by info in the session: problem wiht page loop back / search within list of colsetup
			// as we refresh the page many times then the CurrentColumnSetup is set to default or previous stage
			if (colSetupSelectionFromSession != null && colSetupSelectionFromSession != "")
				sResultKey = colSetupSelectionFromSession;

			// A null key from the grid would throw at CompareTo below. Callers are expected to
			// pass "" for "none".
			if(sResultKey != "") 
			{
				if(null != colsList) 
				{
					foreach(ColumnSetup columnSetup in colsList) 
					{
						if(columnSetup.Key.CompareTo(sResultKey) == 0) 
						{
							return sResultKey;
						}
					}
					// A key that is not in colsList is dropped here so that the default-view
					// search below can run. When colsList is null the key is returned unchecked.
					sResultKey = "";
				}
			}

			if(sResultKey == "") 
			{
				if(null != colsList) 
				{
					foreach(ColumnSetup columnSetup in colsList) 
					{
						// The name match ignores case. For example, "all contacts" matches a setup
						// named "All Contacts". defaultView must not be null.
						if(columnSetup.Name.Value.ToUpper().CompareTo(defaultView.ToUpper()) == 0) 
						{
							sResultKey = columnSetup.Key;
							break;
						}
					}
					// Fallback when no name matched: the first column setup in list order, as long
					// as the list has at least one entry.
					if(sResultKey == "" && null != colsList &&  colsList.Count > 0) 
					{
						sResultKey = colsList[0].Key;	
					}
				}
			}
			return sResultKey;
		}

		//********************************************************************************
		public void SaveGridSize(Valraria.Web.UI.MaxPage maxPage, Preferences prefs,int GridSize) 
		{			
			string pageKey = maxPage.PageID;
			AddressBookMaster abm = maxPage.Master;
			string loginString = maxPage.LoginString;			
			string settingName = "DefaultRecordsPerPage";
			//set the new page size
			prefs.SetSetting(settingName, GridSize.ToString());
			//save				
			prefs.Save(abm, loginString);
		}//end of SaveGridSize();

		/// <summary>
		/// The grid gets AppRecPerPage unless it is -1, the "not set" marker. Only then does the
		/// user preference, or 10, apply.
		/// </summary>
		public void SetGridSize(Valraria.Web.UI.MaxGridBase grid, Preferences prefs)
		{
			int gridSize = 10; //if there is no setting then this is default
			try
			{
				// A missing setting is created as "10" in prefs but not saved here. It is saved
				// only when SaveGridSize later runs.
				if (prefs.GetSetting("DefaultRecordsPerPage") != null)
				{
					gridSize = int.Parse(prefs.GetSetting("DefaultRecordsPerPage").StringValue.Value);
				}
				else
				{
					prefs.SetSetting("DefaultRecordsPerPage", "10");
				}
			}
			catch
			{
				//leave default
			}

			grid.PageSize = grid.AppRecPerPage == -1 ? gridSize : grid.AppRecPerPage;
		}//end of SetGridSize();

		/// <summary>
		/// Returns "" for an empty start, so the separator is never left on its own. For example,
		/// ("Smith", ", ") gives "Smith, " and ("", ", ") gives "". A null start is not equal to
		/// "", so it falls through to the concatenation.
		/// </summary>
		public string StringWithEnd(string start, string end)
		{
			string retString = "";

			if (start != "")
			{
				retString = start + end;
			}

			return retString;
		}//eof StringWithEnd

	}// eof common
}


namespace Valraria.External
{
	/// <summary>
	/// Stores image url keyed by type.
	/// Allows for lookup of string image url, or an
	/// imagetag from the string image url
	/// </summary>
	public class TypeImages
	{
		//******
		// stored as a 1 dimensional hashtable
		private Hashtable typeImages;

		/// <summary>
		/// Adding a type that is already present throws ArgumentException from Hashtable.Add, so
		/// each type can be registered only once.
		/// </summary>
		public void Add(string type, string imageUrl)
		{
			if (typeImages == null)
			{
				typeImages = new Hashtable();
			}

			typeImages.Add(type, imageUrl);
		}

		/// <summary>
		/// Returns null for an unknown type. If Add was never called, the table is still null and
		/// this throws NullReferenceException.
		/// </summary>
		public string GetImage(string type)
		{
			return typeImages[type] as string;
		}

		public Valraria.Web.ImageTag GetImageTag(string type)
		{
			// An unknown type produces an ImageTag built from a null url. GetImage has the same
			// failure when nothing was ever added.
			return new Valraria.Web.ImageTag(typeImages[type] as string);
		}
	}
}

namespace Valraria.External
{
	/// <summary>
	/// This stores commonly accessed session variables.
	/// Session variables are case sensitive, so make sure you
	/// use the constant for access.
	/// Then we don't have to remember what each one is called.
	/// 
	/// Implemented pretty much exactly like a string resource manager:
	/// -define the commonly used session variables as constants here.
	/// -define access method (property in this case), that does the session check.
	/// -init in global.asax with spec from item 2
	/// -access via a static wrapper (property), ou can alos new it up as normal, too (they're static).
	/// </summary>
	public class SessionVars
	{
		//******
		// constants
		
		public const string StringResourceMgr = "StringResourceManager";

		// address book stuff
		public const string CurrentAddressBookKey = "CurrentAddressBookKey";

		//portal root name
		public const string PortalRootName = "PortalRootName";

		//page size
		public const string MaxRecordsToReturnOBSOLETE = "MaxRecordsToReturn";
		public const string CurrentPageSizeOBSOLETE = "CURRENT_PAGESIZE";

		public const string DisplayBlankUDFsOBSOLETE = "DisplayBlankUDFs";
		public const string ShowUDFsInTreeOBSOLETE = "ShowUDFsInTree";
		
		//work around - cache selected tab in session
		public const string SelectedTab = "_selectedTab";
		public const string SelectedShortcut = "_selectedShortcut";
		public const string ShortcutsDS = "_shortcutsDS";

		//search - cache previous search string - just a few pages use it
		public const string LastSearchString = "lastSearchText";

		//search - cache previous search string - this stores even when moving between different sections of the portal
		public const string LastSearchStringInSeassion = "lastSearchTextInSession";

		//logging in - login strings are used to access data from the portal
		public const string CurrentLoginString = "loginString";
		
		//keeps the current list of AbEntries
		public const string CurrentKeyListObject = "CurrentKeyListObject";

		//last error for storing handled exceptions that end up on the error page
		public const string LastError = "lastErrorException";

		public const string AdvSearchFields = "advSearchFields";
		public const string AdvSearchValues = "advSearchValues";

		public const string AdvSearchValuesToChange = "advSearchValuesToChange";

		//logged in user
		public const string LoggedInUser = "loggedInUser";
		public const string LoggedInUserID = "loggedInUserID";
		//calendar Mode
		public const string CurrentCalendarViewMode = "currentCalendarViewMode";
		//external links
		public const string LinksDS = "_linksDS";

		//cache the selected edit mode from the dicussion page to the project blocker screen
		public const string ShowLoggedNotes = "showLoggedNotes";

		//cache the current appointment when moving from the appointment page to the project blocker screen
		public const string CurrentAppointment = "CurrentAppointment";

		//share state between note screen and the templating user control
		public const string lastNoteFilterValue = "lastNoteFilterValue";
		public const string LastOppSearchString = "lastOpportunitySearchText";
		public const string LastOppCachedSearchString = "lastOpportunityCachedSearchText";
		public const string LastArticleSearchString= "lastArticleSearchString";

		public const string LastCampaignSearchString = "lastCampaignSearchString";

		public const string ApplicationPath = "applicationPath";

		//for additional filter in tasks panel on the activities screen
		public const string CurrentTaskFilterRange = "currentTaskFilterRange";
		public const string UserIsInKeyIndicators = "userIsInKeyIndicators";

		public const string ReporterUrl = "reporterUrl";
		public const string KeyIndicatorsUrl = "keyIndicatorsURL";
		public const string UserEncPwd = "userEncPwd";
		public const string CookiesName = "_CookiesName";

		// cs case search
		public const string CaseSearchOn = "_CaseSearchOn";
		public const string CaseLastSearch = "lastCSCasesSearchString";
		// kb search
		public const string KBaseLastSearch = "_KBaseSearchResult";

		//my workday
		public const string MyWorkDayCaption = "MyWorkDayCaption";
		public const string MWDForceStartUp = "MWDForceStartUp";
		public const string MWDShowAnnouncements = "MWDShowAnnouncements";
		public const string lastMyWorkDay = "lastMyWorkDay";

		//Cache recently viewed records
		public const string RecentAbEntriesRefresh = "recentAbEntriesRefresh";
		public const string RecentAbEntriesData = "recentAbEntriesData";

		//Cache recently viewed FavoriteLists
		public const string RecentFavoriteListsRefresh = "recentFavoriteListsRefresh";
		public const string RecentFavoriteListsData = "recentFavoriteListsData";

		//favorite list edit
		public const string FavoriteListModifyKeyMode = "favoriteListModifyKeyMode";
		public const string FavoriteListModifyListKey = "favoriteListModifyListKey";

		//column setup edit
		public const string CurrentColumnListForEdit = "currentColumnListForEdit";
		public const string CurrentColumnKeyForEdit = "currentColumnKeyForEdit";
		public const string ColumnSetupPreviewKey = "columnSetupPreviewKey";

		//case monitoring
		public const string CaseMonitoringUsers = "caseMonitoringUsers";

		//when opening a new mx page after creating a new rec, want to highlight in grid
		public const string NewlyAddedEntryKey = "newlyAddedEntryKey";

		//common colsetup
		public const string ColumnSetupSelectionOverride = "columnSetupSelectionOverride";
		
		public const string OptionAccessUserCache = "__optionAccessUserCache";
		public const string DefaultEmailIdx = "DefaultEmailIdx";
		public const string EmailParameter = "EmailParameter";
		public const string EmailParameterType = "EmailParameterType";
		public const string Context = "_context";
		public const string SubContext = "_subcontext";
		public const string PortalUserClassName = "_portalUserClassName";
		public const string PortalName = "_portalName";
		//hardcoded temp folder for email attachment upload
		public const string TempFolderName = "_tempFolderName";

		public const string CurrentPageSize = "currentPageSize";
		public const string CurrentEventsPageSize = "currentEventsPageSize";
		public const string CurrentNewsPageSize = "currentNewsPageSize";
		public const string ErrorLoginPage = "errorLoginPage";

		public const string QInfoDS = "_qinfoDS";
		public const string CSCaseWizardConfig = "configCSCaseWizard";

		public const string ExternalOpportunityColumnSetup = "externalOpportunityColumnSetup";
		public const string ExternalCSCaseColumnSetup = "externalCSCaseColumnSetup";		
		public const string ExternalAbEntryColumnSetup = "externalAbEntryColumnSetup";
		public const string LastLeadSearchString = "lastLeadSearchText";
		public const string LastCSCasesSearchString = "lastCSCasesSearchString"; //search resutls ?
		public const string LastEventsSearchString = "lastEventsSearchText";
		public const string LastNewsSearchString = "lastNewsSearchText";

		//opps list toolbar
		public const string LastOppStatus = "lastOppStatus";
		//cs list toolbar
		public const string LastCSCaseFilter = "lastCSCaseFilter";

		public const string KBaseSearchAnyFieldResult = "kbSearchAnyFieldResult";

		public const string CaseDefaultOwner = "caseDefaultOwner";

		//cs status filter
		public const string CSCaseResolveStatusList = "_CSCaseResolveStatusList";

		//udf label to display settings
		public const string CaseUdfTypeIDToDisplay1 = "caseUdfTypeIDToDisplay1";

		//beta program
		public const string IsBetaProgramMode = "isBetaProgramMode";
		public const string DisplayBlankUDFs = "DisplayBlankUDFs";

		//filter
		// for note filter
		public const string ShowAllNoteFilterValue = "showAllNoteFilterValue";

		public const string AdminOppUdfDefList = "adminOppUdfDefinitions";
		public const string AdminCsCaseUdfDefList = "adminCsCaseUdfDefinitions";

		public const string AdminCurrentOppUdfTypeIds  = "adminCurrentOppUdfTypeIds";
		public const string AdminCurrentCsCaseUdfTypeIds  = "adminCurrentCsCaseUdfTypeIds";

		//
		// config settings
		//
		//cs
		public const string CustomerServiceAllowAdd = "customerServiceAllowAdd";
		public const string CustomerServiceAllowViewAll = "customerServiceAllowViewAll";		
		public const string CustomerServiceInitialQueue= "customerServiceInitialQueue";
		public const string CustomerServiceInitialOrigin = "customerServiceInitialOrigin";
		public const string CustomerServiceInitialAssignedTo = "customerServiceInitialAssignedTo";
		public const string CustomerServiceInitialOwner = "customerServiceInitialOwner";
		public const string CustomerServiceInitialStatus = "customerServiceInitialStatus";
		public const string CustomerServiceNoteCategory = "customerServiceNoteCategory";
		public const string CustomerServiceDocCategory = "customerServiceDocCategory";
		// udf settings
		public const string CustomerServiceUdfSettings = "cscaseUdfSettings";

		//opportunity
		public const string OpportunityNoteCategory= "opportunityNoteCategory";
		public const string OpportunityDocCategory = "opportunityDocCategory";
		public const string OpportunityDefaultTeam = "opportunityDefaultTeam";
		public const string OpportunityDefaultTeamLeader = "opportunityDefaultTeamLeader";
		public const string AbEntryNoteCategory = "abentryNoteCategory";
		public const string AbEntryDocCategory = "abentryDocCategory";
		public const string EventsCalendarUser = "eventsCalendarUser";
		
		// udf settings
		public const string OpportunityUdfSettings = "opportunityUdfSettings";

		// event
		public const string EventsFilterFrom = "eventsFilterFrom";
		public const string EventsFilterTo = "eventsFilterTo";

		//news
		public const string NewsFilterFrom = "newsFilterFrom";
		public const string NewsFilterTo = "newsFilterTo";

		public const string NewsJustShowInterests = "newsJustShowInterests";
		public const string NewsInterestsValue = "newsInterestsValue";
		public const string NewsInitialDaysOffset = "newsInitialDaysOffset";

		//ui options

		public const string NewsVisible = "newsVisible";
		public const string OppsVisible = "oppsVisible";
		public const string LeadsVisible = "leadsVisible";
		public const string LinksVisible = "linksVisible";
		public const string HelpVisible = "helpVisible";

		public const string HelpIncludeOnlineHelp = "helpIncludeOnlineHelp";

		public const string PersonalizationVisible = "personalizationVisible";
		public const string EditPersonalInfoVisible = "personalizationEditPersInfoVisible";
		public const string PersonalizationAllowDoNotSolicitByEdit = "personalizationAllowDoNotSolicitByEdit";
		public const string HelpAlternativeURL = "helpAlternativeUrl";

		public const string KnowledgeBaseVisible = "knowledgeBaseVisible";
		public const string CustomerSvcVisible = "customerSvcVisible";
		public const string EventsVisible = "eventsVisible";

		public const string QuickInfoVisible = "quickInfoVisible";
		public const string QuickInfoText = "quickInfoText";

		//current news item
		public const string CurrentCaseFilter	= "currentCaseFilter";
		public const string NewsShowAllFilter = "newsShowAllFilter";
		public const string CurrentNewsItem = "newsCurrentItem";
		public const string OkToIncludeImportanceStarsInPortal = "okToIncludeImportanceStarsInPortal";

		public const string UDFDefList = "UDF_DEF_LIST";
		public const string UDFSystemDefList = "UDF_DEF_SYS_LIST";
		public const string UDFEssentialDefList = "UDF_DEF_ESS_LIST";

		// Filter selection session variables:
		public const string FilterSelectionAbEntryColumnSetup = "filterSelectionAbEntryColumnSetup";
		public const string FilterSelectionOpportunityColumnSetup = "filterSelectionOpportunityColumnSetup";
		public const string FilterSelectionCSCaseColumnSetup = "filterSelectionCSCaseColumnSetup";
		public const string FilterSelectionCampaignColumnSetup = "filterSelectionCampaignColumnSetup";



		//use the column setup meta data for datagrid / maxgridbase
		public const string UseColumnSetupWidth = "__UseColumnSetupWidth__";

		//Used to close a window to the session variables that permit this close them
		public const string WindowCloseWithoutScriptTag = " window.close(); ";

		public const string WindowCloseWithScriptTag = "<script language=javascript> window.close(); </script>";

		//Passed to basepage to store and recall the last selected fields on webform1
		public const string LastSelectedKeyFieldList = "LastSelectedKeyFieldList";
		//******
		// storage
		private static ArrayList CurrentKeyList
		{
			get
			{
				HttpContext context = HttpContext.Current;
				if (context == null || context.Session == null)
				{
					return null;
				}
				return context.Session[SessionVars.CurrentKeyListObject] as ArrayList;
			}
			set
			{
				HttpContext context = HttpContext.Current;
				if (context == null || context.Session == null)
				{
					return;
				}
				// Assigning null removes the entry instead of storing a null value.
				if (value == null)
				{
					context.Session.Remove(SessionVars.CurrentKeyListObject);
				}
				else
				{
					context.Session[SessionVars.CurrentKeyListObject] = value;
				}
			}
		}


		//********************************************************************************
		/// <summary>
		/// loads Shortcuts data
		/// </summary>
		/// <param name="Session"></param>
		/// <param name="url"></param>
		public static void loadShortcutsData(System.Web.SessionState.HttpSessionState Session, string url) 
		{
			// The menu XML is read only once per session. Later calls keep the cached DataSet even
			// if the file at url changes.
			if (Session[SessionVars.ShortcutsDS] == null)
			{
				System.Data.DataSet dsTmp = new System.Data.DataSet("MenuStructureDataSet");
				dsTmp.ReadXml(url);
				Session.Add(SessionVars.ShortcutsDS, dsTmp);

			}
		}

		//********************************************************************************
		/// <summary>
		/// loads External links
		/// </summary>
		/// <param name="Session"></param>
		/// <param name="p"></param>
		public static void loadExternalLinks(System.Web.SessionState.HttpSessionState Session, System.Web.UI.Page p) 
		{
			// Unlike shortcuts, links are reloaded on every call. A DataSet already cached in the
			// session is reused and reset in place.
			DataSet ds = null;
			try
			{
				if (Session[SessionVars.LinksDS] == null)
				{
					ds = new System.Data.DataSet("ExternalLinks");
				}
				else 
				{
					ds = ((System.Data.DataSet)Session[SessionVars.LinksDS]);
				}


				ExtLinkAccess access = new ExtLinkAccess(ds, Session, p);
				string sLinks = access.ReadLinksToXml();
				System.IO.StringReader sr = new System.IO.StringReader(sLinks);
					
				// Reset clears both the tables and the relations from the previous load, so
				// re-adding the "LinksGroups" relation below does not clash.
				ds.Reset();
				ds.ReadXml(sr);

				DataColumn parentColumn = null;
				DataColumn childColumn = null;
				// The relation is added only when both the Groups and Links tables have a GroupID
				// column. With fewer tables the link data stays flat.
				if (ds.Tables.Count > 1) 
				{
					if (ds.Tables["Groups"] != null && ds.Tables["Groups"].Columns.Count > 0 && ds.Tables["Groups"].Columns["GroupID"] != null)
						parentColumn = ds.Tables["Groups"].Columns["GroupID"];
					if (ds.Tables["Links"] != null && ds.Tables["Links"].Columns.Count > 0 && ds.Tables["Links"].Columns["GroupID"] != null)
						childColumn = ds.Tables["Links"].Columns["GroupID"];
					if (parentColumn != null && childColumn != null) 
					{
						DataRelation linksToGroups = new DataRelation("LinksGroups", parentColumn, childColumn);
						ds.Relations.Add(linksToGroups);
					}
				}
			}
			catch (Exception ex)
			{
				// masked for installation error
				LogError("loadExternalLinks failed", ex);
				ds = null;
			}
			// Session.Add replaces an existing entry, so this overwrites the cached links from the
			// previous call.
			Session.Add(SessionVars.LinksDS, ds);

		}//eof loadExternalLinks


		//********************************************************************************
		/// <summary>
		/// loads quick links
		/// </summary>
		/// <param name="p"></param>
		public static void loadQInfo(System.Web.UI.Page p) 
		{
			DataSet ds;
			if (p.Session[SessionVars.QInfoDS] == null)
			{
				ds = new System.Data.DataSet("QInfo");
			}
			else 
			{
				ds = ((System.Data.DataSet)p.Session[SessionVars.QInfoDS]);
			}

			QInfoAccess access = new QInfoAccess(ds, p);
			string sLinks = access.ReadQInfoToXml();

			System.IO.StringReader sr = new System.IO.StringReader(sLinks);
					
			ds.Reset();
			ds.ReadXml(sr);

			// If the Groups or QInfo table, or its GroupID column, is missing, the resulting
			// exception is swallowed and the data is cached without the relation. Failures in the
			// read above are not caught.
			try
			{
				DataColumn parentColumn = ds.Tables["Groups"].Columns["GroupID"];
				DataColumn childColumn = ds.Tables["QInfo"].Columns["GroupID"];
				DataRelation linksToGroups = new DataRelation("QInfoGroups", parentColumn, childColumn);
				ds.Relations.Add(linksToGroups);
			} 
			catch{}
			p.Session.Add(SessionVars.QInfoDS, ds);

		}

		//********************************************************************************
		/// <summary>
		/// Stores all the search results in a comma delimited string
		/// </summary>
		/// <param name="SearchResults"></param>
		/// <returns></returns>
		public static string LoadSearchResults(Valraria.Data.AbEntryList SearchResults)
		{
			// Without a session, CurrentKeyList stays null, so the Clear call throws. A session is
			// required here.
			if (CurrentKeyList == null)
			{
				CurrentKeyList = new ArrayList();
			}
			CurrentKeyList.Clear();

			CurrentKeyList.AddRange(SearchResults);

			StringBuilder sSearchStringBuilder = new StringBuilder("LIST(");

			IEnumerator oEnum = SearchResults.GetEnumerator();

			int i = 0, counter = SearchResults.Count - 1;
			
			while (oEnum.MoveNext())
			{
				sSearchStringBuilder.Append("");
				sSearchStringBuilder.Append( ((Valraria.Data.AbEntry)oEnum.Current).Key);
				// Every entry except the last is followed by a comma. i is compared with Count - 1
				// before it is incremented.
				if (i++ != counter) 
				{
					sSearchStringBuilder.Append(",");
				}
			}
			oEnum = null;
			sSearchStringBuilder.Append(")");

			return sSearchStringBuilder.ToString();
		}

		/// <summary>
		/// Clearing first also empties any other reference to the same ArrayList instance, and then
		/// the session entry is removed.
		/// </summary>
		public static void ClearKeyList()
		{
			if (CurrentKeyList != null)
				CurrentKeyList.Clear();
			CurrentKeyList = null;
		}

		//***************************************************************************************
		/// <summary>
		/// Stores only the keys in the current list of AbEntries.
		/// This will be more flexible and should be used more.
		/// </summary>
		/// <param name="SearchResults">The List containing the abentries</param>
		public static void LoadSearchResultsAsKeysOnly(Valraria.Data.AbEntryList SearchResults)
		{
			if (CurrentKeyList == null)
			{
				CurrentKeyList = new ArrayList();
			}
			else
			{
				CurrentKeyList.Clear();
			}

			IEnumerator oEnum = SearchResults.GetEnumerator();

			while (oEnum.MoveNext())
			{
				CurrentKeyList.Add(((Valraria.Data.AbEntry)oEnum.Current).Key);
			}
			oEnum = null;
		}

		//********************************************************************************
		public static string ClientIDDeclaration(System.Web.UI.Control Ctrl)
		{
			return ScriptEnclose("var " + Ctrl.ID + " = \"" + Ctrl.ClientID + "\";");
		}

		//********************************************************************************
		public static void LogError(string Title, System.Exception exError)
		{
	    
			string sError = exError.ToString();
			if (exError.InnerException != null)
			{
				sError += ("\n" + exError.InnerException.ToString());
			}
			try 
			{
				System.Diagnostics.EventLog.WriteEntry("ExternalPortal", Title + ": " + sError, System.Diagnostics.EventLogEntryType.Error);
			}
			catch {}
		}

		//********************************************************************************
		/// <summary>
		/// Returns stored search results string, or an empty
		/// string if no results.
		/// </summary>
		/// <returns></returns>
		public static string SearchString()
		{
			if (CurrentKeyList != null)
			{
				StringBuilder searchString = new StringBuilder("LIST(");

				IEnumerator oEnum = CurrentKeyList.GetEnumerator();
				int i = 0, counter = (CurrentKeyList.Count - 1);
				
				while (oEnum.MoveNext())
				{
					searchString.Append("");
					searchString.Append(((Valraria.Data.AbEntry)oEnum.Current).Key);
					if(i != counter)
					{
						searchString.Append(",");
					}
					i++;
				}
				oEnum = null;
				searchString.Append(")");

				return searchString.ToString();
			}

			return "";
		}

		//***************************************************************************************
		/// <summary>
		/// Returns the stored search results string, but in the form of a comma delimited list of keys, or
		/// returns an empty string if not result.
		/// </summary>
		/// <returns></returns>
		public static string SearchStringAsKeysOnly()
		{
			if (CurrentKeyList != null)
			{
				StringBuilder searchString = new StringBuilder("LIST(");

				IEnumerator oEnum = CurrentKeyList.GetEnumerator();
				int i = 0, counter = (CurrentKeyList.Count - 1);
				
				while (oEnum.MoveNext())
				{
					searchString.Append("");
					// Items are written with ToString, so this suits the keys-only list. An
					// AbEntry list would print whatever AbEntry.ToString returns.
					searchString.Append(oEnum.Current.ToString());
					if (i != counter)
					{
						searchString.Append(",");
					}
					i++;
				}
				oEnum = null;
				searchString.Append(")");

				return searchString.ToString();
			}

			return "";
		}

		//***************************************************************************************
		/// <summary>
		/// Appends AbEntry to the current search results.
		/// </summary>
		/// <param name="entry"></param>
		public static void AddToTheCurrentList(Valraria.Data.AbEntry entry)
		{
			if (CurrentKeyList == null)
			{
				CurrentKeyList = new ArrayList();
			}

			// Duplicates are not checked, so the same entry can appear twice.
			CurrentKeyList.Add(entry);
		}

		//***************************************************************************************
		/// <summary>
		/// Appends AbEntry key to the current search results.
		/// </summary>
		/// <param name="entry"></param>
		public static void AddToTheCurrentListAsKeysOnly(Valraria.Data.AbEntry entry)
		{
			if (CurrentKeyList == null)
			{
				CurrentKeyList = new ArrayList();
			}

			CurrentKeyList.Add(entry.Key);
		}

		//***************************************************************************************
		/// <summary>
		/// Removes entry from the search results
		/// </summary>
		/// <param name="entry_key"></param>
		public static void RemoveFromTheList(string entry_key)
		{
			if (CurrentKeyList == null)
			{
				CurrentKeyList = new ArrayList();
			}

			for (int i=0;i < CurrentKeyList.Count;i++)
			{
				Valraria.Data.AbEntry tempEntry = (Valraria.Data.AbEntry) CurrentKeyList[i];
				if (tempEntry.Key.CompareTo(entry_key) == 0)
				{
					CurrentKeyList.Remove(tempEntry);
					tempEntry = null;
					break;
				}
				tempEntry = null;
			}
		}

		//***************************************************************************************
		/// <summary>
		/// Removes entry from the current search result.
		/// </summary>
		/// <param name="entry_key">The keys of the entry to remove from the result</param>
		public static void RemoveFromTheListAsKeysOnly(string entry_key)
		{
			// A missing list is left missing rather than being created empty.
			if (CurrentKeyList == null)
			{
				return;
			}

			for (int i=0;i < CurrentKeyList.Count;i++)
			{
				string key = (string) CurrentKeyList[i];
				if (key.CompareTo(entry_key) == 0)
				{
					CurrentKeyList.Remove(key);
					key = null;
					break;
				}
				key = null;
			}
		}

		//***************************************************************************************
		/// <summary>
		/// Read address book keys from session and return as an arraylist of
		/// strings
		/// </summary>
		/// <returns></returns>
		public static System.Collections.ArrayList GetArrayListOfAddressBookKeys(System.Web.SessionState.HttpSessionState Session)
		{
			System.Collections.ArrayList abKeys = new System.Collections.ArrayList();

			try 
			{
				// retrieve the last search and see wether it is valid or not
				string lastSearch = Session["_ab_searchstring"] .ToString(); //ABOOK_SEARCH_RESULT
				// A length above 6 requires at least one character between "LIST(" (5 characters)
				// and ")". Substring(5, Length - 6) then cuts out exactly that inner part.
				if(lastSearch.StartsWith("LIST(") && lastSearch.EndsWith(")")
					&& 6 < lastSearch.Length)
				{
					// shorten it to only the key strings separated with commas
					string[] arrABookKeys = lastSearch.Substring(5,lastSearch.Length-6).Split(",".ToCharArray());

					// put the list into a an arraylist of strings
					foreach(string abKey in arrABookKeys) 
					{
						if(0 < abKey.Length) 
						{
							abKeys.Add(abKey);
						}
					}
				}
			}
			catch(Exception ) {}

			return abKeys;
		}//GetArrayListOfAddressBookKeys


		//***************************************************************************************
		public static void Alert(System.Web.UI.Page page, string msg)
		{
			page.RegisterStartupScript("alert_msg", ScriptEnclose("alert(\"" + msg.Replace("\r\n", "").Replace("\"", "\\\"")  + "\");"));
		}

		public static void AlertAndClose(System.Web.UI.Page page, string msg)
		{
			// Added as a deferred literal at the end of the page instead of as a startup script,
			// so the alert and window.close run after the page has been parsed.
			page.Controls.Add(new LiteralControl(ScriptDeferredEnclose("alert(\"" + msg.Replace("\r\n", "").Replace("\"", "\\\"")  + "\"); window.close(); ")));
		}

		public static string ScriptEnclose(string script)
		{
			return "<script language=javascript>" + script + "</script>";
		}

		public static string ScriptDeferredEnclose(string script)
		{
			return "<script defer language=javascript>" + script + "</script>";
		}

		/// <summary>
		/// Creates the folder Temp\&lt;SessionID&gt;\ under the application root once per session
		/// and returns its full path. CreateSubdirectory succeeds even if the folder already
		/// exists.
		/// </summary>
		public static string GetTempFolder(System.Web.SessionState.HttpSessionState Session, System.Web.UI.Page page)
		{
			string sPhysicalApplicationPath = page.Request.PhysicalApplicationPath;
			string sTempFolder = "";

			// The first physical path seen is stored once per session and never refreshed here.
			if (Session[SessionVars.ApplicationPath] == null)
			{
				Session[SessionVars.ApplicationPath] = sPhysicalApplicationPath;
			}

			if (Session["TempFolder"] == null)
			{
				System.IO.DirectoryInfo d = new System.IO.DirectoryInfo(sPhysicalApplicationPath);

				sTempFolder = "Temp\\" + Session.SessionID + "\\";
				System.IO.DirectoryInfo dtemp = d.CreateSubdirectory(sTempFolder);

				Session["TempFolder"] = sTempFolder;
			}
			else
			{
				// Later calls reuse the stored relative folder. A folder deleted on disk after
				// creation is not recreated.
				sTempFolder = Session["TempFolder"].ToString();
			}

			return sPhysicalApplicationPath + sTempFolder;
		}
	}//eof SessionVars
}//eof namespace

namespace Valraria.External
{
	/// <summary>
	/// Use for factoring out common behavior in the dynamic portal applicaiton.
	/// Can also be used as a demonstration of how to do things.
	/// </summary>
	public class Storage
	{
		private const string hotlistCustomRangeStart_sessionid = "hotlistCustomRangeStart_sessionId";
		private const string hotlistCustomRangeEnd_sessionid = "hotlistCustomRangeEnd_sessionId";
		private const string activityDateRangeFilter_sessionid = "activityDateRangeFilter_sessionId";
		private const string activityOwnerFilter_sessionid = "activityOwnerFilter_sessionId";
		private const string activityShowDone_sessionid = "activityShowDone_sessionId";
	

		private System.Web.SessionState.HttpSessionState Session;
		public Storage(System.Web.SessionState.HttpSessionState session)
		{
			Session = session;
		}

		public Storage(System.Web.UI.Page page)
		{
			Session = page.Session;
		}

		public string HotlistCustomRangeStart
		{
			get
			{
				return Session[hotlistCustomRangeStart_sessionid] as string;
			}
			set
			{
				Session.Add(hotlistCustomRangeStart_sessionid, value);
			}
		}

		public string HotlistCustomRangeEnd
		{
			get
			{
				return Session[hotlistCustomRangeEnd_sessionid] as string;
			}
			set
			{
				Session.Add(hotlistCustomRangeEnd_sessionid, value);
			}
		}

		public string ActivityDateRangeFilter
		{
			get
			{
				return Session[activityDateRangeFilter_sessionid] as string;
			}
			set
			{
				Session.Add(activityDateRangeFilter_sessionid, value);
			}
		}

		public string ActivityOwnerFilter
		{
			get
			{
				return Session[activityOwnerFilter_sessionid] as string;
			}
			set
			{
				Session.Add(activityOwnerFilter_sessionid, value);
			}
		}

		public bool ActivityShowDone
		{
			get
			{
				// An unset flag reads as false. A stored value that Convert.ToBoolean cannot
				// parse, such as "yes", throws FormatException.
				if (Session[activityShowDone_sessionid] == null)
				{
					return false;
				}
				return Convert.ToBoolean(Session[activityShowDone_sessionid]);
			}
			set
			{
				Session.Add(activityShowDone_sessionid, value);
			}
		}


	}
}

namespace Valraria.External
{
	/// <summary>
	/// Summary description for UdfRollback.
	/// </summary>
	public class UdfRollback
	{
		private const string SESSION_VAR = "UdfsToRollback";
		/// <summary>
		/// Appends the field's prior state to the session list. Each call adds one more undo, and
		/// entries build up until Clear runs.
		/// </summary>
		public static void Store(System.Web.SessionState.HttpSessionState Session, Valraria.Data.MxField udfField)
		{
			// udfsToRollback is an arraylist of udfrollbackstate
			ArrayList udfsToRollback;

			// use the same arraylist each time here
			if (Session[UdfRollback.SESSION_VAR] == null)
			{
				udfsToRollback = new ArrayList();
			}
			else
			{
				udfsToRollback = (ArrayList)Session[UdfRollback.SESSION_VAR];
			}

			udfsToRollback.Add(new UdfRollbackState(udfField));
			// Writing the list back keeps it stored even when it was just created. For an existing
			// list this reassigns the same instance.
			Session.Add(UdfRollback.SESSION_VAR, udfsToRollback);
		}

		public static void Clear(System.Web.SessionState.HttpSessionState Session)
		{
			// init the saved udf state
			if (Session[UdfRollback.SESSION_VAR] != null)
			{
				Session.Remove(UdfRollback.SESSION_VAR);
			}
		}

		/// <summary>
		/// Replays every stored undo in the order stored. The list is not cleared afterward, so
		/// Clear must be called to avoid replaying the same undos again.
		/// </summary>
		public static void Rollback(
			System.Web.SessionState.HttpSessionState Session,
			Valraria.Data.UdfAccess eUdfAccess,
			string ParentKey
		)
		{
			if (Session[UdfRollback.SESSION_VAR] == null)
			{
				return;
			}

			ArrayList undos = (ArrayList)Session[UdfRollback.SESSION_VAR];
			for (int i = 0; i < undos.Count; i++)
			{
				UdfRollbackState state = (UdfRollbackState)undos[i];
				if (state.oldValue.IsEmpty)
				{
					eUdfAccess.Delete(state.oldValue, ParentKey);
				}
				else
				{
					eUdfAccess.Update(state.oldValue, ParentKey);
				}
			}
		}
	}//eof UdfRollback

	public class UdfRollbackState
	{
		public UdfRollbackState(Valraria.Data.MxField oldV)
		{
			oldValue = oldV;
		}
		public Valraria.Data.MxField oldValue;
	}
}
