/*
 * Runs the address book's mobile search page. On each request it checks access and loads localized
 * labels, then records this page as the back-link target. The first request fills the search-field
 * and match-type selectors and a favorite-list dropdown filtered by the user's and their groups'
 * keys. A postback reads those controls and builds a search string, or a favorite-list reference
 * that takes precedence. It stores that string in session and redirects to SearchResults.aspx only
 * when the string is non-empty.
 */
namespace Valraria.Wireless.Content.ABook
{
	using System;
	using System.Web.SessionState;

	public class _Default : System.Web.UI.MobileControls.MobilePage, IRequiresSessionState
	{
		#region Auto-generated code
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return ((System.Web.Profile.DefaultProfile)this.Context.Profile);
			}
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get
			{
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
			}
		}
		#endregion

		/// <summary>
		/// Control fields whose names match the IDs used in the page markup, which ASP.NET assigns
		/// when it builds the page.
		/// </summary>
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.DeviceSpecific devSpec;
		protected System.Web.UI.MobileControls.Panel SearchPanel;
		protected System.Web.UI.MobileControls.Form SearchForm;
		/// <summary>
		/// Localized labels start empty and are filled by SetInterfaceStrings before the page's
		/// binding expressions read them.
		/// </summary>
		protected string interfaceStringAddNewCo = "";
		protected string interfaceStringAddNewInd = "";
		protected string interfaceStringSearchABook = "";
		protected string interfaceStringSearchBy = "";
		protected string interfaceStringSearchFor = "";
		protected string interfaceStringMatching = "";
		protected string interfaceStringCompany = "";
		protected string interfaceStringIndividual = "";
		protected string interfaceStringContact = "";
		protected string interfaceStringShowPhoneNum = "";
		protected string interfaceStringSearch = "";
		protected string interfaceStringFavoriteList = "";

		/// <summary>
		/// Data-access objects set in Page_Load once the rights check passes and used by
		/// PopulateFavoriteList; they stay null on a request denied for lack of rights.
		/// </summary>
		Valraria.Data.AddressBookMaster	abMaster;
		Valraria.Data.User					CurrentUser;
		Valraria.Data.UserAccess			pUserAccess;
		Valraria.Data.FavoriteListAccess	oFavoriteListAccess;

		Valraria.Administrator.StrResourceMgr m_StrMgr;

		private void SetInterfaceStrings()
		{
			// Reads the string manager from session; a later method reuses m_StrMgr for the
			// no-rights message and selector labels, so this must run first.
			m_StrMgr = (Valraria.Administrator.StrResourceMgr)this.Session["StringResourceManager"];

            interfaceStringAddNewCo = m_StrMgr.GetString((int)WRES.got_str_library.NONE, "GEN_ABOOK_ADD_NEW_CO");
            interfaceStringAddNewInd = m_StrMgr.GetString((int)WRES.got_str_library.NONE, "GEN_ABOOK_ADD_NEW_INDIVIDUAL");
            interfaceStringSearchABook = m_StrMgr.GetString((int)WRES.got_str_library.NONE, "GEN_ABOOK_SEARCH_ABOOK");

            interfaceStringSearchBy = m_StrMgr.GetString((int)WRES.got_str_library.NONE, "GEN_ABOOK_SEARCH_BY");
            interfaceStringSearchFor = m_StrMgr.GetString((int)WRES.got_str_library.NONE, "GEN_ABOOK_SEARCH_FOR");
            interfaceStringMatching = m_StrMgr.GetString((int)WRES.got_str_library.NONE, "GEN_ABOOK_MATCHING");
            interfaceStringCompany = m_StrMgr.GetString((int)WRES.got_str_library.NONE, "GEN_ABOOK_COMPANY");
            interfaceStringIndividual = m_StrMgr.GetString((int)WRES.got_str_library.NONE, "GEN_ABOOK_INDIVIDUAL");
            interfaceStringContact = m_StrMgr.GetString((int)WRES.got_str_library.NONE, "GEN_ABOOK_CONTACT");
            interfaceStringShowPhoneNum = m_StrMgr.GetString((int)WRES.got_str_library.NONE, "GEN_ABOOK_SHOW_PHONE_NUM");
            interfaceStringSearch = m_StrMgr.GetString((int)WRES.got_str_library.NONE, "GEN_TXT_SEARCH");
            interfaceStringFavoriteList = m_StrMgr.GetString((int)WRES.got_str_library.NONE, "GEN_TXT_FAVORITE_LIST");

			// Binding runs after every label is assigned, so the page's binding expressions see
			// localized text rather than the empty initial values.
			DataBind();
        }

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Access is checked before anything else touches session-held user data.
			Valraria.Wireless.SessionManagement.CheckAccess(this);

			SetInterfaceStrings();

			// Makes this page the back target and clears deeper search pages' back links, so
			// navigation restarts from here.
			Valraria.Wireless.BackLinkManagement.Set(this, this.SearchPanel, "blABDefaultPage");
			Valraria.Wireless.BackLinkManagement.Clear(this, "blABSearchResultsPage");
			Valraria.Wireless.BackLinkManagement.Clear(this, "blABDetailsPage");

			// The labels are already loaded, so the no-rights message can be localized; returning
			// skips all data access.
			if (!Valraria.Wireless.SessionManagement.CurrentUser(this).Rights.AbEntryRead.Value)
			{
				Valraria.Wireless.UrlManagement.NoRights(this, m_StrMgr.GetString((int)WRES.got_str_library.NONE, "MSG_ABOOK_VIEW_ENTRIES"));
				return;
			}

			string	sessionKey = Valraria.Wireless.SessionManagement.LoginString(this);
			
			abMaster = Valraria.Wireless.SessionManagement.ABMaster(this);
			CurrentUser = Valraria.Wireless.SessionManagement.CurrentUser(this);
			pUserAccess = abMaster.CreateUserAccess(sessionKey);
			oFavoriteListAccess = abMaster.CreateFavoriteListAccess(sessionKey);
			
			// On a postback the selectors keep the items PreparePage added on the first request,
			// which DoAbSearch reads by index.
			if (this.IsPostBack)
			{
				DoAbSearch();
			}
			else
			{
				PreparePage();
				PopulateFavoriteList();
			}
		}

		private void PreparePage()
		{
			// The order of items matters: DoAbSearch reads findMatching positions 0, 1 and 2 as
			// company, individual and contact.
			System.Web.UI.MobileControls.SelectionList searchBy;

			searchBy = (System.Web.UI.MobileControls.SelectionList)this.SearchPanel.Content.FindControl("searchBy");
			searchBy.Items.Add(new System.Web.UI.MobileControls.MobileListItem(m_StrMgr.GetString((int)WRES.got_str_library.NONE, "GEN_ABOOK_LAST_NAME"), "LastName"));
			searchBy.Items.Add(new System.Web.UI.MobileControls.MobileListItem(m_StrMgr.GetString((int)WRES.got_str_library.NONE, "GEN_ABOOK_FIRST_NAME"), "FirstName"));
			searchBy.Items.Add(new System.Web.UI.MobileControls.MobileListItem(m_StrMgr.GetString((int)WRES.got_str_library.NONE, "GEN_ABOOK_COMPANY"), "CompanyName"));
			searchBy.Items.Add(new System.Web.UI.MobileControls.MobileListItem(m_StrMgr.GetString((int)WRES.got_str_library.NONE, "GEN_ABOOK_PHONE_NUMBER"), "Phones"));
			searchBy.Items.Add(new System.Web.UI.MobileControls.MobileListItem(m_StrMgr.GetString((int)WRES.got_str_library.NONE, "GEN_ABOOK_EMAIL_ADDRESS"), "EmailAddresses"));
			searchBy.Items[0].Selected = true;		// lastname selected by default

			System.Web.UI.MobileControls.SelectionList findMatching;
			findMatching = (System.Web.UI.MobileControls.SelectionList)this.SearchPanel.Content.FindControl("findMatching");
			// Each item's value is the localized singular label, not a fixed code.
			findMatching.Items.Add(new System.Web.UI.MobileControls.MobileListItem(m_StrMgr.GetString((int)WRES.got_str_library.NONE, "GEN_ABOOK_COMPANIES"), m_StrMgr.GetString((int)WRES.got_str_library.NONE, "GEN_ABOOK_COMPANY")));
			findMatching.Items.Add(new System.Web.UI.MobileControls.MobileListItem(m_StrMgr.GetString((int)WRES.got_str_library.NONE, "GEN_ABOOK_INDIVIDUALS"), m_StrMgr.GetString((int)WRES.got_str_library.NONE, "GEN_ABOOK_INDIVIDUAL")));
			findMatching.Items.Add(new System.Web.UI.MobileControls.MobileListItem(m_StrMgr.GetString((int)WRES.got_str_library.NONE, "GEN_ABOOK_CONTACTS"), m_StrMgr.GetString((int)WRES.got_str_library.NONE, "GEN_ABOOK_CONTACT")));
			findMatching.Items[1].Selected = true;	// individual selected by default
			findMatching.Items[2].Selected = true;	// contact selected by default


			//Symbian and Android -- align panel to left
			if(Convert.ToBoolean(this.Session["__IsSymbian__"]) || Convert.ToBoolean(this.Session["__IsAndroid__"]))
			{
				// Only the control with ID Command1 gets left alignment, and only when a session
				// flag marks the device as Symbian or Android.
				System.Web.UI.MobileControls.Command cmd;
				cmd = (System.Web.UI.MobileControls.Command)this.SearchPanel.Content.FindControl("Command1");
				cmd.Alignment = System.Web.UI.MobileControls.Alignment.Left;
			}
		}

		private void PopulateFavoriteList()
		{			
			// Keys the user acts through: their own key plus each group key, used to test
			// favorite-list owner and read access.
			System.Collections.ArrayList myKeys = new System.Collections.ArrayList();
			myKeys.Add(CurrentUser.Key);
			Valraria.Data.GroupList mygroups = pUserAccess.ReadGroupList(CurrentUser);
			foreach (Valraria.Data.Group g in mygroups)
			{
				myKeys.Add(g.Key);
			}

			// Lists are sorted before filtering, so the dropdown keeps the comparer's order.
			Valraria.Data.FavoriteListList fList = oFavoriteListAccess.ReadList(Valraria.Wireless.Search.KEY(new Valraria.Data.AbEntry().Key));
			fList = this.SortFavoriteListList(fList);

			((System.Web.UI.MobileControls.SelectionList)this.SearchPanel.Content.FindControl("favoriteList")).Items.Clear();
			((System.Web.UI.MobileControls.SelectionList)this.SearchPanel.Content.FindControl("favoriteList")).Items.Add("");
			((System.Web.UI.MobileControls.SelectionList)this.SearchPanel.Content.FindControl("favoriteList")).SelectedIndex = 0;

			// A list is shown if either test passes. Example: a list owned by another user with
			// ReadAccess set to one of the user's groups fails myEntry but passes allowedToView.
			bool myEntry;
			bool allowedToView;
			foreach (Valraria.Data.FavoriteList f in fList)
			{
				// An empty owner or empty read access counts as open to everyone.
				myEntry = (CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value || myKeys.Contains(f.Owner.Value) || f.Owner.Value == "");
				allowedToView = (myKeys.Contains(f.ReadAccess.Value) || f.ReadAccess.Value == "");
				if (myEntry || allowedToView)
				{
					((System.Web.UI.MobileControls.SelectionList)this.SearchPanel.Content.FindControl("favoriteList")).Items.Add(new System.Web.UI.MobileControls.MobileListItem(f.DisplayName, f.Key));
				}
			}
		}

		private Valraria.Data.FavoriteListList SortFavoriteListList(Valraria.Data.FavoriteListList fList)
		{
			// Sorting happens on a copy, so the caller's list keeps its order; the result is a new
			// list built in sorted order.
			System.Collections.ArrayList myList = new System.Collections.ArrayList(fList);
			myList.Sort(new Valraria.Wireless.Comparers.FavoriteListComparer());

			Valraria.Data.FavoriteListList sList = new Valraria.Data.FavoriteListList();
			for (int i=0; i < myList.Count; i++)
			{
				sList.Add((Valraria.Data.FavoriteList)myList[i]);
			}

			return sList;
		}

		private void DoAbSearch()
		{
			string searchby, searchfor;
			// Checkbox states map to match types by position, matching the order PreparePage added
			// them.
			FindMatchingSet fmSet = new FindMatchingSet();

			searchby = ((System.Web.UI.MobileControls.SelectionList)this.SearchPanel.Content.FindControl("searchBy")).Selection.Value;
			searchfor = ((System.Web.UI.MobileControls.TextBox)this.SearchPanel.Content.FindControl("searchFor")).Text;
			fmSet.fmCompany = ((System.Web.UI.MobileControls.SelectionList)this.SearchPanel.Content.FindControl("findMatching")).Items[0].Selected;
			fmSet.fmIndividual = ((System.Web.UI.MobileControls.SelectionList)this.SearchPanel.Content.FindControl("findMatching")).Items[1].Selected;
			fmSet.fmContact = ((System.Web.UI.MobileControls.SelectionList)this.SearchPanel.Content.FindControl("findMatching")).Items[2].Selected;
			bool srchPhones = ((System.Web.UI.MobileControls.SelectionList)this.SearchPanel.Content.FindControl("showPhones")).Items[0].Selected;

			// The show-phones choice goes into session for the results page; adding an existing
			// key replaces its value.
			this.Session.Add("__ab_srchshph", srchPhones);

			string searchstr = ConstructSearchString(searchby, searchfor, fmSet);

			// A chosen favorite list overrides the typed search entirely; the blank first item has
			// an empty value and leaves the typed search in place.
			if(((System.Web.UI.MobileControls.SelectionList)this.SearchPanel.Content.FindControl("favoriteList")).Selection.Value != "")
			{
				searchstr = String.Format("FLIST({0})", ((System.Web.UI.MobileControls.SelectionList)this.SearchPanel.Content.FindControl("favoriteList")).Selection.Value);
			}


			// An empty string means nothing usable was entered, so no redirect happens and this
			// page renders again.
			if(searchstr.CompareTo(string.Empty) != 0) 
			{
				this.Session.Add("__ab_srchstr", searchstr);
				// Removing this key keeps a previous contact search from carrying over to the new
				// results.
				this.Session.Remove("__ab_contactsearch");
				RedirectToMobilePage("SearchResults.aspx");
			}

		}

		private string ConstructSearchString(string SearchBy, string SearchFor, FindMatchingSet fmSet)
		{
			// Empty search text yields no search whatever else is selected.
			if (SearchFor.CompareTo(string.Empty) == 0)
			{
				return "";
			}
		
			// Phone searches always match anywhere before the text: "555*12" becomes "555%12",
			// then "%555%12".
			if (SearchBy == "Phones")
			{
				if (SearchFor.IndexOf("*") > -1)
				{
					SearchFor = SearchFor.Replace("*", "%");
				}
				SearchFor = "%" + SearchFor;
			}
			else
			{
				// Other fields become prefix matches unless the user gave a wildcard: "Sm" becomes
				// "Sm%", "S*th" becomes "S%th", and "S%th" is left as typed.
				if (SearchFor.IndexOf("*") > -1 || SearchFor.IndexOf("%") > -1)
				{
					SearchFor = SearchFor.Replace("*", "%");
				}
				else
				{
					SearchFor = SearchFor + "%";
				}
			}

			string	fmString = fmSet.SearchString();
			string	searchString = Valraria.Wireless.Search.LIKE(SearchBy, SearchFor);

			// When the match-type set yields an empty string, the search is dropped and DoAbSearch
			// does not redirect.
			if (fmString.CompareTo(string.Empty) == 0)
			{
				return "";
			}
			
			return Valraria.Wireless.Search.AND(searchString, fmString);
		}
	
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP+ Windows Form Designer.
			//
			InitializeComponent();
			// The component setup runs before the base class's init handling.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion
	}
}
