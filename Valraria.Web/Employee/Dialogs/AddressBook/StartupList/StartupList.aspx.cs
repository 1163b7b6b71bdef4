using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using Valraria.Data;
using Valraria.Employee.UtilityClasses;
using Valraria.Employee.StaticClasses;
using Valraria.Administrator;
using Valraria.Configuration;

namespace Valraria.Employee.Dialogs.AddressBook.StartupList
{
	/// <summary>
	/// A dialog page for choosing the startup address book view. Its radio buttons are kept
	/// consistent with the data that is available.
	/// </summary>
	public class StartupList : System.Web.UI.Page
	{
		#region Protected properties
		protected System.Web.UI.HtmlControls.HtmlTitle	pageTitle;
		protected System.Web.UI.WebControls.Label		lblOptions;
		protected System.Web.UI.WebControls.RadioButton	rbtnViewEmptyList;
		protected System.Web.UI.WebControls.RadioButton	rbtnViewFromLastSession;
		protected System.Web.UI.WebControls.RadioButton	rbtnViewLastSearch;
		protected System.Web.UI.WebControls.RadioButton	rbtnViewFavList;
		protected System.Web.UI.WebControls.DropDownList FavoriteListDDL;
		protected System.Web.UI.WebControls.RadioButton	rbtnViewSavedSearch;
		protected System.Web.UI.WebControls.DropDownList SavedSearchDDL;
		protected System.Web.UI.WebControls.CheckBox	makedefault;
		protected System.Web.UI.WebControls.Button		btnContinue;
		protected System.Web.UI.HtmlControls.HtmlForm	form1;
		#endregion
		#region Private properties
		private AddressBookMaster	addressBookMaster;
		private AbEntryAccess		abAccess;
		private FavoriteListAccess	favoriteListAccess;
		private SearchCatalogAccess	searchCatalogAccess;
		private StrResourceMgr		m_StrResMgr;
		private string				LoginString;
		private User				CurrentUser;
		#endregion
		#region Page Events
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// if sessionstate is null, then close the dialog and return
			if (Session["maxAb"] == null  )
			{
				// Every page request checks the session, because the casts and ToString calls
				// below assume the session values are present.
				StaticClasses.JavaScript.CloseWindow((System.Web.UI.Page)this, "sessionexpired");
				return;
			}

			// get all session-level variables
			m_StrResMgr				= (StrResourceMgr)Session["StringResourceManager"];
			pageTitle.Text			= m_StrResMgr.GetString(-1, "GEN_STARTUP_LIST_DIALOG_TITLE");

			lblOptions.Text					= m_StrResMgr.GetString(-1, "FLD_ABOOK_OPTIONS");
			rbtnViewEmptyList.Text			= m_StrResMgr.GetString(-1, "GEN_VIEW_EMPTY_LIST");
			rbtnViewFromLastSession.Text	= m_StrResMgr.GetString(-1, "GEN_VIEW_LIST_LAST_SESSION");
			rbtnViewLastSearch.Text			= m_StrResMgr.GetString(-1, "GEN_VIEW_LAST_SEARCH");
			rbtnViewFavList.Text			= m_StrResMgr.GetString(-1, "GEN_VIEW_FAV_LIST");
			rbtnViewSavedSearch.Text		= m_StrResMgr.GetString(-1, "GEN_VIEW_SAVED_SEARCH");
			makedefault.Text				= m_StrResMgr.GetString(-1, "GEN_MAKE_DEFAULT");
			btnContinue.Text				= m_StrResMgr.GetString(-1, "GEN_TXT_CONTINUE");
			addressBookMaster		= (AddressBookMaster)Session["maxAb"];
			LoginString				= Session["loginString"].ToString();
			CurrentUser				= (User)Session["loggedInUser"];

			// set up all access objects
			abAccess				= addressBookMaster.CreateAbEntryAccess(LoginString);
			favoriteListAccess		= addressBookMaster.CreateFavoriteListAccess(LoginString);
			searchCatalogAccess		= addressBookMaster.CreateSearchCatalogAccess(LoginString);

			// The form is only filled on the first request, so a postback keeps the user's
			// selection instead of resetting it to the stored option.
			if (!IsPostBack)
			{
				PopulateForm();
			}
		}
		#endregion		

		#region Private methods
		/// <summary>
		/// Checks the radio button matching the saved option, then disables any option that has no
		/// data behind it and reverts it to the empty list. The order matters: the saved choice is
		/// applied first and corrected afterwards.
		/// </summary>
		private void PopulateForm()
		{	
			// Read the stored 'startup view' option

			string	value			= abAccess.ReadDefaultStartupViewOption();	// returns	EMPTY
																				// returns	LISTFROMLASTMESESSION
																				// returns	LASTSEARCHCATALOG
																				// returns	FAVORITELIST
																				// returns	SEARCHCATALOG

			// if value is blank, then this is a user-specific data file and the user has never set options yet...
			// set a default "view" of EMPTY
			if (value == "")
			{
				abAccess.SetDefaultStartupViewOption("EMPTY");
				// The value is read back after writing so that it passes through the same
				// comparisons as a stored value.
				value = abAccess.ReadDefaultStartupViewOption();
			}

			// set radiobuttons according to saved value.
			if (value.CompareTo("EMPTY") == 0)
			{
				rbtnViewEmptyList.Checked		= true;
			}
			else if (value.CompareTo("LISTFROMLASTMESESSION") == 0)
			{
				rbtnViewFromLastSession.Checked	= true;
			}
			else if (value.CompareTo("LASTSEARCHCATALOG") == 0)
			{
				rbtnViewLastSearch.Checked		= true;
			}
			else if (value.CompareTo("FAVORITELIST") == 0)
			{
				rbtnViewFavList.Checked			= true;
				// The dropdown is only enabled here for the saved option. No other code in this
				// class enables it.
				FavoriteListDDL.Enabled			= true;
			}
			else if (value.CompareTo("SEARCHCATALOG") == 0)
			{
				rbtnViewSavedSearch.Checked		= true;
				SavedSearchDDL.Enabled			= true;
			}
			else	// default to empty list.
			{
				rbtnViewEmptyList.Checked		= true;
			}

			// Check that a value was found for the last-viewed list, and for last search.
			// Disable checkbox if not.
			string	lastMESessionList	= abAccess.GetListFromLastMESession();
			string	lastSearch			= abAccess.GetLastSearchCatalog();

			// The session and last-search options are disabled when there is nothing to restore. A
			// selection pointing at them falls back to the empty list, so some enabled radio
			// button is always checked.
			if (lastMESessionList == "")
			{
				rbtnViewFromLastSession.Enabled	= false;
				if (rbtnViewFromLastSession.Checked)
				{
					rbtnViewFromLastSession.Checked	= false;
					rbtnViewEmptyList.Checked		= true;
				}
			}
			if (lastSearch == "")
			{
				rbtnViewLastSearch.Enabled		= false;
				if (rbtnViewLastSearch.Checked)
				{
					rbtnViewLastSearch.Checked		= false;
					rbtnViewEmptyList.Checked		= true;
				}
			}


			// populate the dropdown lists
			AbEntry				ab					= new AbEntry();
			// The key of a new, empty AbEntry is used as the owner key for both the favourite-list
			// read and the saved-search read.
			String				sFavoriteListKey	= ab.Key;
			FavoriteListList	favoriteListList	= favoriteListAccess.ReadList(Search.KEY(sFavoriteListKey));
			int					selectedIndex;

			selectedIndex					= 0;
			FavoriteListDDL.Items.Clear();

			// If the Favorites List count is
			// greater than zero then get all the names 
			if (favoriteListList.Count > 0)
			{
				int index							= 0;
				string previousKey			= abAccess.ReadDefaultStartupFavoriteList();

				foreach (Valraria.Data.FavoriteList favoriteList in favoriteListList)
				{
					// When no stored key matches, selectedIndex stays 0 and the first list is
					// preselected.
					if (previousKey.CompareTo(favoriteList.Key) == 0)
					{
						selectedIndex					= index;
					}

					ListItem listItem		= new ListItem(favoriteList.DisplayName, favoriteList.Key);
					FavoriteListDDL.Items.Add(listItem);
					index++;
				}
				FavoriteListDDL.SelectedIndex		= selectedIndex;
			}
			else	// no favLists exist.
			{
				rbtnViewFavList.Enabled			= false;
				FavoriteListDDL.Enabled			= false;
				// If this radiobutton was checked then reset to the first radioButton option
				if (rbtnViewFavList.Checked)
				{
					rbtnViewFavList.Checked			= false;
					rbtnViewEmptyList.Checked		= true;
				}
			}

			// populate the Saved Search dropdown list
			SearchCatalogList	searchCatalogList	= searchCatalogAccess.ReadList(Search.KEY(sFavoriteListKey));
			selectedIndex					= 0;
			SavedSearchDDL.Items.Clear();

			if (searchCatalogList.Count > 0)
			{
				int index							= 0;
				string previousKey			= abAccess.ReadDefaultStartupSearchCatalog();

				foreach (SearchCatalog searchCatalog in searchCatalogList)
				{
					if (previousKey.CompareTo(searchCatalog.Key) == 0)
					{
						selectedIndex					= index;
					}

					ListItem listItem		= new ListItem(searchCatalog.DisplayName, searchCatalog.Key);
					SavedSearchDDL.Items.Add(listItem);
					index++;
				}
				SavedSearchDDL.SelectedIndex		= selectedIndex;
			}
			else	// no saved Searches exist.
			{
				rbtnViewSavedSearch.Enabled			= false;
				SavedSearchDDL.Enabled				= false;
				// If this radiobutton was checked then reset to the first radioButton option
				if (rbtnViewSavedSearch.Checked)
				{
					rbtnViewSavedSearch.Checked			= false;
					rbtnViewEmptyList.Checked			= true;
				}
			}
		}
		#endregion
		#region Events
		protected void btnContinue_Click(Object sender, EventArgs e)
		{

			// if sessionstate is null, then close the dialog and return
			if (Session["maxAb"] == null  )
			{
				// The session may have expired while the dialog was open, so the check from
				// Page_Load is repeated before the access objects are used.
				StaticClasses.JavaScript.CloseWindow((System.Web.UI.Page)this, "sessionexpired");
				return;
			}
			// Every branch overwrites this value in the session. When no radio button is checked,
			// nothing is stored.
			string			searchString		= "";		// value to store eventually

			if (rbtnViewEmptyList.Checked)
			{
				abAccess.SetDefaultStartupViewOption("EMPTY");
				abAccess.SetDefaultStartupViewEmptyList();
				searchString					= abAccess.ReadDefaultStartupView();
				Session["_ab_SearchString"]		= searchString;
			}
			else if (rbtnViewFromLastSession.Checked)
			{
				abAccess.SetDefaultStartupViewOption("LISTFROMLASTMESESSION");
				abAccess.SetDefaultStartupViewListFromLastMESession();
				searchString					= abAccess.ReadDefaultStartupView();
				if (searchString == "")
				{
					// A contact number of -444 is used as a filter that matches nothing, so an
					// empty stored view still gives a valid search string instead of an empty one.
					searchString				= "EQ(contactNumber,-444)";
				}
				Session["_ab_SearchString"]		= searchString;
			}
			else if (rbtnViewLastSearch.Checked)
			{
				abAccess.SetDefaultStartupViewOption("LASTSEARCHCATALOG");
				abAccess.SetDefaultStartupViewLastSearchCatalog();
				string				searchCatalogKey		= abAccess.GetLastSearchCatalog();		
				searchString							= abAccess.ReadDefaultStartupView();
				// The key comes from GetLastSearchCatalog, not from the dropdown, because this
				// option reuses the last search run instead of a named saved search.
				searchString							= FormSearchCatalogSearchString(searchCatalogKey, searchString);
				if (searchString == "")
				{
					searchString						= "EQ(contactNumber,-444)";
				}
				Session["_ab_SearchString"]				= searchString;
			}
			else if (rbtnViewFavList.Checked)
			{
				// SelectedItem is only non-null when the dropdown has items; PopulateForm disables
				// this radio button when there are no favourite lists.
				string namekey		= FavoriteListDDL.SelectedItem.Value;
				abAccess.SetDefaultStartupViewOption("FAVORITELIST");
				abAccess.SetDefaultStartupViewFavoriteList(namekey);
				searchString					= abAccess.ReadDefaultStartupView();
				if (searchString == "")
				{
					searchString				= "EQ(contactNumber,-444)";
				}
				Session["_ab_SearchString"]		= searchString;
				if (makedefault.Checked)
				{
					abAccess.SetDefaultStartupFavoriteList(namekey);
				}
			}
			else if (rbtnViewSavedSearch.Checked)
			{
				string namekey		= SavedSearchDDL.SelectedItem.Value;
				abAccess.SetDefaultStartupViewOption("SEARCHCATALOG");
				abAccess.SetDefaultStartupViewSearchCatalog(namekey);
				searchString							= abAccess.ReadDefaultStartupView();
				searchString							= FormSearchCatalogSearchString(namekey, searchString);
				if (searchString == "")
				{
					searchString						= "EQ(contactNumber,-444)";
				}
				Session["_ab_SearchString"]				= searchString;
				if (makedefault.Checked)
				{
					abAccess.SetDefaultStartupSearchCatalog(namekey);
				}
			}

			// If they have NOT chosen to make this the default, then clear the stored startup view.
			if (!makedefault.Checked)
			{
				// This runs after the branch has already read the view into the session, so the
				// current session still opens the chosen list while nothing is kept for later.
				abAccess.ClearDefaultStartupView();
			}

			// Provide our crude method for distinquishing one dialog from another.
			this.Page.ClientScript.RegisterClientScriptBlock(GetType(), "close", "top.$page.dialogs.StartupList.close('1');", true);
		}
		#endregion
		#region Private helper methods
		/// <summary>
		/// Narrows the stored startup view by the entry-type and lead-status settings of a saved
		/// search. Returns searchString unchanged when the catalog is missing or empty or sets no
		/// filters, and returns "" whenever searchString is "".
		/// </summary>
		private string FormSearchCatalogSearchString(string searchCatalogKey, string searchString)
		{
			string			string1				= "";			// search string to add onto catalog value (EQ() OR()s) if any
			string			string2				= "";			// search string to add onto catalog value (EQ() OR()s) if any
			string			andString			= "AND";
			SearchCatalogList	searchCatalogList	= searchCatalogAccess.ReadList(Search.KEY(searchCatalogKey)); 

			// Make sure that the saved search still exists, don't fail if it doesn't.
			if (searchCatalogList != null)
			{
				// Only get the first one, should only be one anyway.
				if (searchCatalogList.Count > 0)
				{
					SearchCatalog	searchCatalog		= searchCatalogList[0];
					int				orTotal				= 0;

					// build up the selected types from the Search Catalog.
					if (searchCatalog.PropertyAbEntryCompany.Value)
					{
						string1							+= "EQ(AbEntryType, \"Company\")";
						orTotal++;
					}						
					if (searchCatalog.PropertyAbEntryIndividual.Value)
					{
						if (string1 != "") string1		+= ", ";
						string1							+= "EQ(AbEntryType, \"Individual\")";
						orTotal++;
					}
					if (searchCatalog.PropertyAbEntryContact.Value)
					{
						if (string1 != "") string1		+= ", ";
						string1							+= "EQ(AbEntryType, \"Contact\")";
						orTotal++;
					}
					// if we have any types, we put an OR() around them
					if (orTotal > 0)
					{
						// The comma-separated type tests are wrapped in one OR(). With Company and
						// Contact ticked this gives "OR(EQ(AbEntryType, \"Company\"),
						// EQ(AbEntryType, \"Contact\"))".
						string1			= "OR(" + string1 + ")";
					}
					
					// Find the User's contact key in all cases...
					String	userContactKey		= ((User)Session["loggedInUser"]).Key;
											
					// If two values are NOT selected, then check on the third.
					if (!(searchCatalog.PropertyAbEntryNotLeadsOnly.Value && searchCatalog.PropertyAbEntryLeadsOnly.Value))
					{
						if (searchCatalog.PropertyAbEntryNotLeadsOnly.Value)
						{
							string2				= "EQ(\"LeadStatus\",\"0\")";
						}
						else if (searchCatalog.PropertyAbEntryLeadsOnly.Value)
						{
							string2					= "EQ(\"LeadStatus\",\"1\")";
						}
						else if (searchCatalog.PropertyAbEntryMyLeadsOnly.Value)
						{
							string2					= "AND(EQ(\"LeadStatus\",\"1\"), EQ(\"AccountManager\"," + userContactKey + "))";
						}
					}
				}
			}
			// form them into the search string.
			if (string1 != "" && string2 != "")
			{
				if (searchString != "")
				{
					// When both type and lead filters exist but the stored view is empty, the
					// string stays empty and the caller substitutes its no-match filter. Example:
					// "AND(AND(OR(...), EQ(\"LeadStatus\",\"1\")), <view>)".
					searchString			= andString + "(" + andString + "(" + string1 + ", " + string2 + "), " + searchString + ")";
				}
			}
			else if (searchString != "" && string1 != "")
			{
				searchString				= andString + "(" + string1 + ", " + searchString + ")";
			}
			else if (searchString != "" && string2 != "")
			{
				searchString				= andString + "(" + string2 + ", " + searchString + ")";
			}
			return searchString;
		}
		#endregion
	}
}
