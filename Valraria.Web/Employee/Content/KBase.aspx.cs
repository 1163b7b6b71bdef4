/*
 * Builds the knowledge-base article list page: it labels the drop-down menu commands, attaches a
 * grid data provider, and handles menu, filter, sort and paging postbacks by refreshing the grid.
 * OnInit loads the string resource manager from session, and Page_Load depends on it. Session is
 * the shared state across requests. It holds the current search string, the custom-search flag, a
 * cached user list for the status filter, and phone/timer flags that are copied into hidden fields
 * for client script. Deleting and menu visibility both depend on the current user's knowledge-base
 * rights.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Web.UI.MaxccPopup;
using Valraria.Web.UI.MaxGrid;
using Valraria.Web.Integration.EmployeePortal.Content;
using Valraria.Administrator;
namespace Valraria.Employee.Content
{
	/// <summary>
	/// Implementing IRequiresSessionState gives the handler read-write session access, which nearly
	/// every method here needs.
	/// </summary>
	public class KBase : MaxPage, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Read from the posted hidden field on each load, falling back to the first sort column.
		/// </summary>
		private string SortExpression;
		private const string HiddenFieldForSorting = "kbaSortExpr";
		/// <summary>
		/// TypeId matched in GetProductCategoryDisplayValues to pick the product field.
		/// </summary>
		private const int ProductUdfType = 60028;
		/// <summary>
		/// TypeId matched in GetProductCategoryDisplayValues to pick the category field.
		/// </summary>
		private const int CategoryUdfType = 60025;
		/// <summary>
		/// Created on the first DeleteArticle call and then reused for the rest of the request.
		/// </summary>
		private ArticleAccess articleAccess = null;
		private Preferences prefs = null;
		/// <summary>
		/// Starts null on each page instance, so SetFilters rebuilds it on every request.
		/// </summary>
		private MaxGridFilter StatusFilter = null;
		protected MaxGrid2 articles;
		private StrResourceMgr m_StrResMgr = null;
		private const string CUSTOM_SEARCH_DD_ID = "CUSTOM_SEARCH_DD_ID";
		private const string KBaseCustomSearchFlag = "__KBaseCustomSearchFlag";
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddAddArticle;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddAddArticleBinary;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddDeleteArticle;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd005;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd006;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd007;
		protected System.Web.UI.HtmlControls.HtmlGenericControl MAKE_SELECTED_LIST_CURRENT;
		protected System.Web.UI.HtmlControls.HtmlGenericControl CLEAR_LIST;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddSearchAny;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddSearchPhrase;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_MAKECALL;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_RECVCALL;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_TIMETASK;
		protected System.Web.UI.HtmlControls.HtmlGenericControl PRINT_COLUMNREPORT;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidContactSwitched;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidTimerStarted;
		protected System.Web.UI.WebControls.Panel ScriptHolder; 
		/// <summary>
		/// Casts the context profile to the default profile type; the cast throws if a different
		/// profile class is configured.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			 get{ return (System.Web.Profile.DefaultProfile)this.Context.Profile;}
		}
		protected ASP.global_asax ApplicationInstance
		{
			 get{ return (ASP.global_asax)this.Context.ApplicationInstance;}
		}


		/// <summary>
		/// OnInit calls this first, so m_StrResMgr is set before the menus, Page_Load and the
		/// delete error path use it. Action entries get a trailing ellipsis.
		/// </summary>
		private void SetInterfaceStrings()
		{
			this.m_StrResMgr=(StrResourceMgr)Session["StringResourceManager"];
			ddAddArticle.InnerText = m_StrResMgr.GetString(-1,"MNU_KB_ADD_STANDARD_ART");	
			ddAddArticleBinary.InnerText = m_StrResMgr.GetString(-1,"MNU_KB_ADD_DOC_ART");	
			ddDeleteArticle.InnerText = m_StrResMgr.GetString(-1,"MNU_DEL_SEL_ENTRIES");	
			ddmenucmd005.InnerText = m_StrResMgr.GetString(-1,"MNU_SEL_ALL_CURR_PAGE");	
			ddmenucmd006.InnerText = m_StrResMgr.GetString(-1,"MNU_DISSELECT_ALL");	
			ddmenucmd007.InnerText = m_StrResMgr.GetString(-1,"MNU_INV_SEL_CURR_PAGE");	
			ddSearchAny.InnerText = m_StrResMgr.GetString(-1,"MNU_KB_ANY_FLD");	
			ddSearchPhrase.InnerText = m_StrResMgr.GetString(-1,"MNU_KB_PHRASE");
			ACTION_MAKECALL.InnerText = m_StrResMgr.GetString(-1,"MNU_AB_MAKECALL")+"...";
			ACTION_RECVCALL.InnerText = m_StrResMgr.GetString(-1,"MNU_AB_RECVCALL")+"...";
			ACTION_TIMETASK.InnerText = m_StrResMgr.GetString(-1,"MNU_TIMETASK")+"...";
			MAKE_SELECTED_LIST_CURRENT.InnerText =m_StrResMgr.GetString(-1,"MNU_EDIT_MAKE_SELECTED_LIST_CURRENT"); 
			CLEAR_LIST.InnerText =m_StrResMgr.GetString(-1,"MNU_VIEW_CLEAR_LIST"); 
			PRINT_COLUMNREPORT.InnerText =m_StrResMgr.GetString(-1,"MNU_PRINT_COLUMNREPORT"); 
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			JSStringBuilder jSStringBuilder = new JSStringBuilder(new string[,]{
																				   {"JSS_MsgConfirmDelArts","MSG_CONFIRM_DEL_ARTS"},
																				   {"JSS_MsgConfirmDelArt","MSG_CONFIRM_DEL_ART"},
																				   {"JSS_MsgDelArtNoneSel","MSG_DEL_ART_NONE_SEL"},
																				   {"JSS_KB_REPORT_DEFAULT_TITLE","GEN_KB_REPORT_DEFAULT_TITLE"}
																			   });
			// Registers under a fixed key, so a second registration with the same type and key is
			// ignored.
			Page.ClientScript.RegisterClientScriptBlock(GetType(), "__JSSTRING_SCRIPT__", jSStringBuilder.GetGeneratedString(m_StrResMgr, true));
			RegisterHiddenField("StatusLineLabel", m_StrResMgr.GetString(-1,"GEN_OPPT_STATUS")+": ");
			// An absent or empty hidden field both lead to the default, so a first visit sorts on
			// SORT0001.
			if(Request[HiddenFieldForSorting]!=null && Request[HiddenFieldForSorting]!="")
			{
				SortExpression = Convert.ToString(Request[HiddenFieldForSorting]);
			}
			else
			{
				SortExpression = "SORT0001";
			}
			
			// Runs before the grid fills so that the status filter exists on every request,
			// including postbacks.
			SetFilters();

			prefs = new Preferences( this );
			prefs.Load( Master, LoginString, CurrentUser, false );
			
			// On postbacks the grid is refilled by the event handlers instead, which avoids
			// filling it twice here.
			if ( !IsPostBack )
				FillGrid();
			// "phoneCalled" is written only when the flag exists and is true; a missing or false
			// flag gives "phoneOver".
			if ((Session["__phoneCallInProgress"]!=null) && (bool)Session["__phoneCallInProgress"])
				hidContactSwitched.Value = "phoneCalled";
			else 
				hidContactSwitched.Value = "phoneOver";
			if (Session["__timerStarted"] != null)
				hidTimerStarted.Value = Session["__timerStarted"] as string;
			
		}
		
		/// <summary>
		/// Adds KEY, TYPE and six DATA/SORT pairs, one pair per grid column; the SORT columns are
		/// what SortExpression names.
		/// </summary>
		private void AddTableColHeader( DataTable t1)
		{
			DataColumn[] cols = new DataColumn[]{
													new DataColumn( "KEY" ),
													new DataColumn( "TYPE" ),
													
													new DataColumn( "DATA0001" ),
													new DataColumn( "SORT0001" ),
													new DataColumn( "DATA0002" ),
													new DataColumn( "SORT0002" ),
													new DataColumn( "DATA0003" ),
													new DataColumn( "SORT0003" ),
													new DataColumn( "DATA0004" ),
													new DataColumn( "SORT0004" ),
													new DataColumn( "DATA0005" ),
													new DataColumn( "SORT0005" ),
													new DataColumn( "DATA0006" ),
													new DataColumn( "SORT0006" )
												};
			t1.Columns.AddRange(cols);
		
		}

		/// <summary>
		/// Reuses the provider already registered for this grid's ID and otherwise builds one from
		/// the session address book, login string and user. Menus are re-checked on every fill.
		/// </summary>
		private void FillGrid()
		{
			KBaseGridDataProvider dataProvider = (KBaseGridDataProvider)MaxGrid2DataServer.FindDataProvider(this, articles.ID);
			if (dataProvider == null)
			{
				dataProvider = new KBaseGridDataProvider((AddressBookMaster)Session["maxab"], Session["loginstring"] as string, CurrentUser);
			}
			articles.DataProvider = dataProvider;
			DisableMenus();
		}

		/// <summary>
		/// Scans the UDF list once, keeping the last value seen for each type, and stops early once
		/// both are found. A definition whose conversion throws is skipped and leaves its ref
		/// argument unchanged.
		/// </summary>
		private void GetProductCategoryDisplayValues(ref string articleProduct, ref string articleCategory, UdfDefinitionList products)
		{
			bool foundProduct = false;
			bool foundCategory = false;
			foreach(UdfDefinition definition in products)
			{
				int typeId = definition.TypeId;
				if((typeId == ProductUdfType) || (typeId == CategoryUdfType))
				{
					try
					{
						if(typeId == ProductUdfType)
						{
							articleProduct = definition.Field.ToFriendlyString(MaxData.GetPortalCultureString(this));
							foundProduct = true;
						}
						else if(typeId == CategoryUdfType)
						{
							articleCategory = definition.Field.ToFriendlyString(MaxData.GetPortalCultureString(this));
							foundCategory = true;
						}
					}
					catch{}
				}
				if(foundProduct && foundCategory)
					break;
			}
		}


		/// <summary>
		/// The status value is turned into a string and used as the lookup key. A null article or
		/// an unknown status gives an empty string.
		/// </summary>
		private static string GetArticleStatusDisplayValue(Hashtable htStatii, Article articleEntry)
		{
			string articleStatus = "";
			if(articleEntry != null) 
			{
				string statusString = articleEntry.Status.Value.ToString();
				if(htStatii.ContainsKey(statusString)) 
				{
					articleStatus = htStatii[statusString] as string;
				}
			}
			return articleStatus;
		}
		

		/// <summary>
		/// The newly added key is read once and removed from session. Otherwise the key remembered
		/// for section 13 is used.
		/// </summary>
		private void HiliteKBEntry(DataTable tblEntries)
		{
			string hiliteEntryKey = "";
			
			if(Session["newlyAddedEntryKey"] != null)
			{
				hiliteEntryKey = Session["newlyAddedEntryKey"] as string;
				Session.Remove("newlyAddedEntryKey");
			}
			if(hiliteEntryKey == "" || hiliteEntryKey == null)
			{
				hiliteEntryKey = KeyManager.GetKey(13); //"13" = Articles section
			}

			if(hiliteEntryKey != "" && hiliteEntryKey != null)
			{
				DataView dv = tblEntries.DefaultView;
				for(int i = 0; i < dv.Count;i++)
				{
					String tempKey = dv[i][0] as string; //first column is the entry key
					// Table keys carry a one-character prefix that stored keys lack, so for
					// example "A42" is compared as "42".
					tempKey = tempKey.Substring(1,tempKey.Length-1);
					if(tempKey == hiliteEntryKey)
					{
						break;
					}
				}
			}
		}
		
		#region Web Form Designer generated code
		
		/// <summary>
		/// Raises OnInit event.
		/// </summary>
		/// <param name="e"> Event arguments. </param>
		protected override void OnInit(EventArgs e)
		{
			// Must precede the AddMenu calls, which read m_StrResMgr.
			SetInterfaceStrings();
			
			AddMenu(new Valraria.Web.UI.TopMenu(m_StrResMgr.GetString(-1,"MNU_ABOOK_EDIT"), 
				"../images/header/dd/edit_ico.gif") );
			AddMenu(new Valraria.Web.UI.TopMenu(m_StrResMgr.GetString(-1,"MNU_ABOOK_VIEW"), 
				"../images/header/dd/view_ico.gif") );
			AddMenu(new Valraria.Web.UI.TopMenu(m_StrResMgr.GetString(-1,"MNU_ABOOK_SEARCH"),
				"../images/header/dd/search_ico.gif") );
			AddMenu(new Valraria.Web.UI.TopMenu(m_StrResMgr.GetString(-1,"MNU_ABOOK_ACTIONS"), 
				"../images/header/dd/actions_ico.gif") );
			AddMenu(new Valraria.Web.UI.TopMenu(m_StrResMgr.GetString(-1,"MNU_ABOOK_PRINT"), 
				"../images/header/dd/print_ico.gif") );

			pageSectionName = m_StrResMgr.GetString(-1,"GEN_SHORTCUT_TITLE_KB");

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Called after the menus and section name are set, so the base page sees them during
			// its own initialisation.
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			MenuPostBack += new MenuPostBackEventHandler(KBase_MenuPostBack);
			PersonalizePostBack += new PersonalizePostBackEventHandler(KBase_PersonalizePostBack);
		}

		#endregion
		
		#region Handlers

		private void articles_SortCommand(object source, DataGridSortCommandEventArgs e) 
		{
			// SortExpressionManager derives the new expression from the clicked column and the
			// previous one.
			this.SortExpression = new SortExpressionManager(e, SortExpression).SortExpression;
			FillGrid();
		}
		
		private void articles_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e) 
		{
			// Clears the remembered highlight key so that HiliteKBEntry does not fall back to a
			// record from another page.
			KeyManager.Update(13, "");//reset the highlighted record
			FillGrid();
		}

		private void articles_RecPerPageChange(object sender, System.EventArgs e) 
		{
			FillGrid();
		}
		
		private void SetFilters()
		{
			if ( this.StatusFilter == null)
			{
				OptionAccess access = this.Master.CreateOptionAccess(this.LoginString);
				
				// The cached user list is handed in and the updated one stored back, so the list
				// is carried between requests in session.
				access.SetSortedUserList(Session["__optionAccessUserCache"]);
				Session["__optionAccessUserCache"] = access.GetSortedUserList();
				OptionList articleStatii = access.ReadSearchList(new Article().Status);

				
				this.StatusFilter = new MaxGridFilter(
					"StatusFilter",
					"Status:",
					articleStatii,
					""
					);
				// "{0}" is replaced by the chosen status value when FilterString builds the
				// search.
				this.StatusFilter.FilterFormatString = Search.EQ(
					"Status", 
					"{0}"
					);
				// Adds an option that applies no status restriction.
				this.StatusFilter.AllOption = true;
			}

			
		}
		private void articles_FilterChange(object sender, string filterID)
		{
			// The filter result replaces the whole session search string, so any earlier list or
			// custom search is dropped.
			Session[base.SearchStringSessionID] = this.StatusFilter.FilterString("");
			Session.Remove(KBaseCustomSearchFlag); //clear simple searches on options bar search documents
			FillGrid();
		}


		#region KBase_MenuPostBack(string menuId)

		private void KBase_MenuPostBack(string menuId)
        {
			// Every branch, including unknown IDs, falls through to FillGrid so the grid reflects
			// the action.
			switch(menuId)
			{
				case "ddDeleteArticle":
					DeleteArticles();
					break;
				case "ddSearchAny":
				case "ddSearchPhrase":
					// Session.Add replaces any existing value, so repeated searches keep a single
					// flag.
					Session.Add(KBaseCustomSearchFlag, CUSTOM_SEARCH_DD_ID);
					break;
				case "MAKE_SELECTED_LIST_CURRENT":
					MakeSelectedListCurrent(this, SearchStringSessionID, ScriptHolder, "ddmenucmd005");
					break;
				case "CLEAR_LIST":
					this.DoClearList = true;
					// The grid reads the search that finds no article.
					Session[SearchStringSessionID] = HandleClearView("");
					break;
				default:
					break;
			}
			FillGrid();
		}

		#endregion
		/// <summary>
		/// Builds a List() search from the selected grid keys with each one-character prefix
		/// removed; for example "A12" and "A34" give "List(12,34)", with the trailing comma cut
		/// off. With no selection, the session search is left as it is. The deferred script then
		/// runs the select-all command client-side in either case.
		/// </summary>
		private void MakeSelectedListCurrent(
			System.Web.UI.Page page,
			string SearchStringSessionID,
			Panel ScriptHolder,
			string SelectAllCommandID
			)
		{
			ContentModule contentModule = new ContentModule(page, "articles");
			System.Collections.ArrayList selectedKeys = contentModule.GetSelectedKeysList();
			if(selectedKeys.Count > 0)
			{
				string selectedSearchString = "List(";
				foreach(string key in selectedKeys)
				{
					selectedSearchString += key.Substring(1) + ",";
				}
				selectedSearchString = selectedSearchString.Substring(0, selectedSearchString.Length - 1) + ")";
				page.Session[SearchStringSessionID] = selectedSearchString;
			}
			
			ScriptHolder.Controls.Add(new System.Web.UI.LiteralControl(
				"<script defer=\"defer\" type=\"text/javascript\">ddmenucmd('" + SelectAllCommandID + "');</script>"
				));

		}

		/// <summary>
		/// An empty string counts as off, the same as a missing entry, which is how
		/// ClearCustomSearch turns the search off.
		/// </summary>
		private bool IsCustomSearchOn()
		{
			return Session[KBaseCustomSearchFlag] != null && ((Session[KBaseCustomSearchFlag] as string) != "");
		}

		private void ClearCustomSearch()
		{
			Session.Add(KBaseCustomSearchFlag, String.Empty);
		}

		/// <summary>
		/// An empty original returns the stored knowledge-base search alone, and an empty stored
		/// search returns the original; otherwise the two are combined with AND.
		/// </summary>
		private string CustomSearchString(string originalSearchString)
		{
			if (originalSearchString == "")
			{
				return Session["_kb_searchstring"] as String;
			}
			else if ((Session["_kb_searchstring"] as string) == "")
			{
				return originalSearchString;
			}
			else
			{
				return Search.AND(Session["_kb_searchstring"] as string, originalSearchString);
			}
		}
		
		private void DeleteArticles()
		{
			// Returns silently without the delete right, even though the menu is also hidden by
			// DisableMenus.
			if (! CurrentUser.Rights.KnowledgeBaseDelete.Value)
			{
				return;
			}
			try
			{
				// Ticked rows take precedence; the current row is deleted only when nothing is
				// ticked. Any failure ends the loop, leaving later articles undeleted.
				foreach (string key in MaxGrid2.ChosenKeysOf(this, articles.UniqueID))
				{
					DeleteArticle(key);
				}
			}
			catch (Exception)
			{}
		}
		
		/// <summary>
		/// Removes the one-character prefix only from keys longer than one character, so a
		/// single-character key is passed to Delete as it is.
		/// </summary>
		private void DeleteArticle(String key)
		{
			try
			{
	   			if (articleAccess == null)
				{
					this.articleAccess=Master.CreateArticleAccess(LoginString);
				}

				if(1<key.Length)
					key=key.Substring(1, key.Length-1);
				
				this.articleAccess.Delete(key);
			}
			catch (Exception e)
			{
				// The user-facing message is set before rethrowing, so it survives even though
				// DeleteArticles swallows the exception.
				this.ErrorMessage = m_StrResMgr.GetString(-1,"MSG_KB_DEL_ART_FAILURE");
				throw new Exception(String.Format(m_StrResMgr.GetString(-1,"MSG_EXP_KB_DEL_ART_FAILURE"),key,e.ToString()));
			}
		}
		
		#endregion
		
		private void DisableMenus()
		{
			// Without read access, all eight listed commands are removed. The checks below can
			// remove some of them again, which has no further effect here.
			if (! CurrentUser.Rights.KnowledgeBaseRead.Value)
			{
				base.RemoveAccessToMenuCommand("ddAddArticle");
				base.RemoveAccessToMenuCommand("ddAddArticleBinary");
				base.RemoveAccessToMenuCommand("ddDeleteArticle");
				base.RemoveAccessToMenuCommand("ddmenucmd005");
				base.RemoveAccessToMenuCommand("ddmenucmd006");
				base.RemoveAccessToMenuCommand("ddmenucmd007");
				base.RemoveAccessToMenuCommand("ddSearchAny");
				base.RemoveAccessToMenuCommand("ddSearchPhrase");
			}

			if (! CurrentUser.Rights.KnowledgeBaseInsert.Value)
			{
				base.RemoveAccessToMenuCommand("ddAddArticle");		//hide the menu button
				base.RemoveAccessToMenuCommand("ddAddArticleBinary");
			}

			if (! CurrentUser.Rights.KnowledgeBaseDelete.Value)
			{
				base.RemoveAccessToMenuCommand("ddDeleteArticle");      //hide the menu button
			}

		}

		private void KBase_PersonalizePostBack()
		{
			FillGrid();
		}

		/// <summary>
		/// Returns a key search built from a newly constructed Article, which the page's clear-list
		/// handling uses.
		/// </summary>
		protected override string ClearingSearchString()
		{
			Article article = new Article();
			return Search.KEY(article.Key);
		}

	}


}
