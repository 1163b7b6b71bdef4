using System;
using System.Collections;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;

using Valraria.Administrator;

namespace Valraria.Employee
{
	/// <summary>
	/// Summary description for RecentAbEntries.
	/// </summary>
	public class RecentEntriesList : Page, IRequiresSessionState
	{
		protected PlaceHolder phRecentEntriesList;
		protected System.Web.UI.HtmlControls.HtmlForm frmRecentEntries;
        private Valraria.Administrator.StrResourceMgr m_StrResMgr;

        protected DefaultProfile Profile
        {
            get { return (DefaultProfile)Context.Profile; }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }

        }
		/// <summary>
		/// used by others to add a key to the last search string
		/// </summary>
		/// <param name="sKey"></param>
		public void AddKeyToSearchString(string sKey)
		{
			//compose a list of keys for the last search (so the user can come right back)
			System.Text.StringBuilder sbSearchString = new System.Text.StringBuilder();
            Valraria.Data.MxKey key = new Valraria.Data.MxKey(sKey);
            // Favourite lists replace the whole search string rather than joining the running
            // list.
            if (key.IsForObject("FavoriteList"))
            {
                sbSearchString.Append("FLIST(\"");
                sbSearchString.Append(sKey);
                sbSearchString.Append("\")");
            }
            else if (!key.IsForObject("SearchCatalog"))
            {
                string sTempSearchString = "";
                if (Session["_ab_searchstring"] != null)
                {
                    //add this search to the end of the last one
                    sTempSearchString = Session["_ab_searchstring"].ToString();
                }
                if (sTempSearchString.StartsWith("LIST(", StringComparison.OrdinalIgnoreCase) && sTempSearchString.Length > 7)
                {
                    //this is not the first time, parse for duplicates and add to the end of the existing list
                    if (0 > sTempSearchString.IndexOf(sKey))
                    {
                        //append the new key
                        sbSearchString.Append("List(");
                        sbSearchString.Append(sKey);
                        sbSearchString.Append(",");

                        //use the overlying to complete our expression
                        sbSearchString.Append(sTempSearchString.Substring(5));
                    }
                    else
                    {
                        //existing entry, do not need to do anything here
                        sbSearchString.Append(sTempSearchString); //stays the same
                    }
                }
                else
                {
                    //this is the first time, start the list
                    sbSearchString.Append("List(");
                    sbSearchString.Append(sKey);
                    sbSearchString.Append(")");
                }
            }
			// For a SearchCatalog key the builder stays empty, so the stored search string becomes
			// an empty string.
			Session["_ab_searchstring"] = sbSearchString.ToString();
			Session["openAddressBookFirstTime"] = "false";

			//set the session var for the add key
			Session["__RecentEntryAdded"] = sKey;


            NewlyAddedEntryManager newlyAddedEntryManager = new NewlyAddedEntryManager(this.Page);
            newlyAddedEntryManager.AddKey(sKey);
		}

		/// <summary>
		/// get list from session, load list, 
		/// determine selectable and show accordingly
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Without a portal root in the session the page cannot render the lists. It only
				// emits the retrieverecent() script, so the client can ask again later.
				if (Session["PortalRootName"] == null)
				{
					// allow later refresh by timer
                    this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("retrieverecent()")));
					return;
				}

				m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

				//if there is a selectedkey in the querystring there is an entry that we need to refresh the ab window
				//for... (either addressbook or search result list, doesn't matter, if we instruct the ab to show the last search, it'll show the
				//right one)
				if (Request.QueryString["selectedkey"] != null)
				{
					//remove weird chars...
					string sKey = Server.UrlDecode( Request.QueryString["selectedkey"].ToString() ).Replace("&plus;", "+").Replace(" ", "+");
                    
					//determine if this is a search catalog first, if so, need to refresh ab with the SEARCHCATALOG's search string
                    if (ObjectType.IsForObject(sKey, ObjectType.SearchCatalog))
					{
						ValrariaDataAccess mda = new ValrariaDataAccess(this.Page);
						Session["_ab_searchstring"] = mda.SearchCatalogAccess.ReadSearchString(sKey);
						Session["__SaveListForUndoFlag"] = true;
                        
                        //we need to change it a bit to play nice in firefox when we use ajax.  this doesn't break ie.
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "callSearchCatalog", "callSearchCatalog();", true);
					}
					else
					{
						//add this key to the search string for the AB
						AddKeyToSearchString(sKey);
						//This fixes the issue with the wrong contact displayed after doing a 'Save As...'
                        ABGridDataProvider gridDataProvider = (ABGridDataProvider)Valraria.Web.UI.MaxGrid.MaxGrid2DataServer.FindDataProvider(this.Page, "abGrid");
                        if ( gridDataProvider != null  )
                        {
                           // The grid provider may be absent on this page, hence the null check.
                           // When present, it is pointed at the chosen key so the view shows that
                           // contact.
                           gridDataProvider.SetCurrentKey( sKey );
                        }
						//refresh the ab
                        this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("retrieverecent(\"" + HttpUtility.JavaScriptStringEncode(sKey) + "\")")));
					}
				}

				//if there is a querystring cmd == clearFLists, clear the recent favoritelist list
                if (Request.QueryString["cmd"] != null)
                {
                    String cmd = Request.QueryString["cmd"];
                    cmd = cmd.ToUpper();
                    ValrariaDataAccess mda = new ValrariaDataAccess(this.Page);
                    // clear individual Lists
                    if (cmd == "CLEARFAVORITELISTS")
                    {
                        mda.FavoriteListAccess.ClearRecentEntryList();
                        // Removing the cached favourite lists means the next load reads them again
                        // even while the refresh flag is "False", since the cached data is then
                        // null.
                        Session.Remove("recentFavoriteListsData");
                    }
                    // clear individual Catalogs
                    if (cmd == "CLEARSEARCHCATALOGS")
                        mda.SearchCatalogAccess.ClearABLastSearchHistory();
                    this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "closePanel", "parent.$page.closePanel();", true);
                    return;
                }
                if (!IsPostBack)
                {
                    // PortalRootName is known to be non-null here because of the early return
                    // above.
                    Images.SetPortalFolderName(Session["PortalRootName"].ToString());//4.1.1 redirects inside button image folder

                    ArrayList recentEntries = null;
                    ArrayList recentFavoriteLists = null;
                    ArrayList recentSearchCatalogs = null;

                    // we either use the cached data in Session, or we need to read the data from the DB
                    bool readRecentEntries = true;
                    // The refresh flags are stored as the strings "True" or "False". bool.Parse
                    // throws on any other value, and that exception lands in the catch below, so
                    // nothing is displayed.
                    object fresh = Session["recentAbEntriesRefresh"];
                    if (fresh != null)
                    {
                        readRecentEntries = bool.Parse(fresh.ToString());
                    }

                    // favorite lists
                    bool readRecentFavoriteLists = true;
                    object freshFLists = Session["recentFavoriteListsRefresh"];
                    if (freshFLists != null)
                    {
                        readRecentFavoriteLists = bool.Parse(freshFLists.ToString());
                    }

                    ValrariaDataAccess mda = new ValrariaDataAccess(this.Page);
                    // The cache is used only when the refresh flag is false and data exists. A
                    // missing entry always falls back to reading from the data layer.
                    if (!readRecentEntries && Session["recentAbEntriesData"] != null)
                    {
                        recentEntries = (ArrayList)Session["recentAbEntriesData"];
                    }
                    else
                    {
                        // read
                        recentEntries = ReadRecentEntries();
                    }

                    if (!readRecentFavoriteLists && Session["recentFavoriteListsData"] != null)
                    {
                        recentFavoriteLists = (ArrayList)Session["recentFavoriteListsData"];
                    }
                    else
                    {
                        // read
                        recentFavoriteLists = ReadRecentFavoriteLists(mda);
                    }
                    // Catalog searches are read on every non-postback load, with no session cache.
                    recentSearchCatalogs = ReadRecentCatalogSearches(mda);

                    // now update both of the caches
                    Session["recentAbEntriesRefresh"] = bool.FalseString;
                    Session["recentAbEntriesData"] = recentEntries;
                    //
                    Session["recentFavoriteListsRefresh"] = bool.FalseString;
                    Session["recentFavoriteListsData"] = recentFavoriteLists;

                    /////
                    DisplayList(recentEntries, recentFavoriteLists, recentSearchCatalogs);
                }
			}
			catch(Exception ex)
			{
				SessionVars.LogError("RecentEntriesList page_load failed", ex);
			}
		}

		private ArrayList ReadRecentEntries()
		{
            ArrayList returnList = new ArrayList();
            // If the session holds no address book master, the result is an empty list and the
            // section shows only its header.
            AddressBookMaster ABMaster = Session["maxAb"] as AddressBookMaster;
            if (ABMaster != null)
            {
                AbEntryAccess ABAccess = ABMaster.CreateAbEntryAccess(Session["loginString"] as String);
                AbEntryList RecentEntries = ABAccess.ReadRecentEntryList();
                // fill arraylist
                foreach (AbEntry x in RecentEntries)
                {
                    ArrayList temp = new ArrayList();
                    // The runtime type name is what DisplayList passes to getImageTagByType, so it
                    // decides which icon is shown.
                    string type = x.GetType().ToString();
                    if (MaxData.isLead(x))
                        type += "Lead";
                    temp.Add(type);
                    temp.Add(x.FullName.Value.ToString());
                    temp.Add(x.Key.ToString());

                    returnList.Add(temp);
                }
            }
			return returnList;
		}

        private ArrayList ReadRecentFavoriteLists(ValrariaDataAccess mda)
		{
            // pull favorite lists
            ArrayList returnList = new ArrayList();
            FavoriteListAccess FListAccess = mda.FavoriteListAccess;
            FavoriteListList FLists = FListAccess.ReadRecentEntryList();
            // fill arraylist
            foreach (FavoriteList x in FLists)
            {
                ArrayList temp = new ArrayList();
                // The type tag is only a placeholder for the first slot, so the name and key land
                // in the second and third slots in DisplayList.
                temp.Add("FavoriteList");
                temp.Add(x.Name.Value.ToString());
                temp.Add(x.Key.ToString());
                returnList.Add(temp);
            }

			return returnList;
		}
        private ArrayList ReadRecentCatalogSearches(ValrariaDataAccess mda)
        {
            // pull last search history
            ArrayList returnList = new ArrayList();
            SearchCatalogAccess HistoryAccess = mda.SearchCatalogAccess;
            SearchCatalogList Catalogs = HistoryAccess.ReadABLastSearchHistory();
            // fill arraylist
            foreach (SearchCatalog x in Catalogs)
            {
                ArrayList temp = new ArrayList();
                temp.Add("SearchCatalogList");
                temp.Add(x.Name.Value.ToString());
                temp.Add(x.Key.ToString());
                returnList.Add(temp);
            }

            return returnList;
        }

		private void AddHeader(PlaceHolder ph, string sText)
		{
            AddHeader(ph, sText, "");
		}

        /// <summary>
        /// The table has three columns. A header without extra text spans all three, and one with
        /// extra text uses two columns plus one for the links.
        /// </summary>
        private void AddHeader(PlaceHolder ph, string sText, string moreText)
        {
            Literal l = new Literal();
            // Trim() is called on moreText, so a null value throws. The two-argument overload
            // passes "" for that reason.
            if (moreText.Trim() == "")
            {
                l.Text = string.Format("<tr><td class='RecentEntriesSectionHeader' colspan='3'>{0}</td></tr>", sText);
            }
            else
            {
                l.Text = string.Format("<tr><td class='RecentEntriesSectionHeader' colspan='2'>{0}</td><td class='RecentEntriesSectionHeaderMore'>{1}</td></tr>", sText, moreText);
            }
            ph.Controls.Add(l);
        }


        private string LinkViewAllFavoriteLists()
        {
            return string.Format("[<a href='#' onclick='viewAllFavoriteLists(); return false;'>{0}</a> | <a href='RecentEntriesList.aspx?cmd=clearFavoriteLists'>{1}</a>]", m_StrResMgr.GetString(-1, "GEN_RECENT_FAV_LISTS_VIEW_ALL"), m_StrResMgr.GetString(-1, "GEN_RECENT_FAV_LISTS_CLEAR"));
        }
        private string LinkClearCatalogSearches()
        {
            return string.Format("[<a href='RecentEntriesList.aspx?cmd=clearSearchCatalogs'>{0}</a>]", m_StrResMgr.GetString(-1, "GEN_RECENT_FAV_LISTS_CLEAR"));
        }

        private void DisplayList(ArrayList oList, ArrayList oFavoriteListList, ArrayList oCatalogs)
        {
            // Clearing first prevents rows from being added twice if DisplayList runs again on the
            // same request.
            phRecentEntriesList.Controls.Clear();
            phRecentEntriesList.Controls.Add(new LiteralControl("<table width='100%'>"));
            AddHeader(phRecentEntriesList, m_StrResMgr.GetString(-1, "GEN_RECENT_ENTRIES_HEADER"));
            foreach (ArrayList iList in oList)
            {
                string last = "";
                string first = "";
                string dkey = "";
                // Each row is [type, display name, key] in that order, so "last" holds the type
                // and "first" holds the name. Only non-empty values fill a slot, so an empty type
                // or name shifts the later values one slot to the left.
                foreach (string temp in iList)
                {
                    if (last.Length == 0)
                        last = temp;
                    else if (first.Length == 0)
                        first = temp;
                    else if (dkey.Length == 0)
                        dkey = temp;
                }
                // Rows that end up without a key are skipped, so an entry with an empty value
                // never renders a link.
                if (0 < dkey.Length)
                {
                    string tdImage = "";

                    // ReadRecentEntries appends "Lead" to the type name for leads. Here it is
                    // stripped to get the base type again, and its presence is passed on as the
                    // lead flag for the image.
                    string tdContent = "<td class=resEntry_link colspan='3'>" + MaxData.getImageTagByType(last.Replace("Lead", ""), -1 < (last.IndexOf("Lead")) ) +
                        "<a href=RecentEntriesList.aspx?selectedkey=" + Server.UrlEncode(dkey.Replace("+", "&plus;")) +
                        " class=recententrieslink>" + Server.HtmlEncode(first) + "</a></td>";
                    Literal row = new Literal();
                    row.Text = "<tr>" + tdImage + tdContent + "</tr>";
                    phRecentEntriesList.Controls.Add(row);
                }
            }

            // show separator or clear list link
            AddHeader(phRecentEntriesList, m_StrResMgr.GetString(-1, "GEN_RECENT_FAV_LISTS_HEADER"), this.LinkViewAllFavoriteLists());

            foreach (ArrayList iList in oFavoriteListList)
            {
                string last = "";
                string first = "";
                string dkey = "";
                foreach (string temp in iList)
                {
                    if (last.Length == 0)
                        last = temp;
                    else if (first.Length == 0)
                        first = temp;
                    else if (dkey.Length == 0)
                        dkey = temp;
                }
                if (0 < dkey.Length)
                {
                    string tdContent = "<td class='resEntry_link' colspan='3'><a href=RecentEntriesList.aspx?selectedkey=" + Server.UrlEncode(dkey.Replace("+", "&plus;")) +
                        " class=recententrieslink>" + Server.HtmlEncode(first) + "</a></td>";
                    Literal row = new Literal();
                    row.Text = "<tr>" + tdContent + "</tr>";
                    phRecentEntriesList.Controls.Add(row);
                }
            }

            AddHeader(phRecentEntriesList, m_StrResMgr.GetString(-1, "GEN_RECENT_SEARCH_CATALOGS_HEADER"), this.LinkClearCatalogSearches());

            foreach (ArrayList iList in oCatalogs)
            {
                string last = "";
                string first = "";
                string dkey = "";
                foreach (string temp in iList)
                {
                    if (last.Length == 0)
                        last = temp;
                    else if (first.Length == 0)
                        first = temp;
                    else if (dkey.Length == 0)
                        dkey = temp;
                }
                if (0 < dkey.Length)
                {
                    string tdContent = "<td class='resEntry_link' colspan='3'><a href=RecentEntriesList.aspx?selectedkey=" + Server.UrlEncode(dkey.Replace("+", "&plus;")) +
                        " class=recententrieslink>" + Server.HtmlEncode(first) + "</a></td>";
                    Literal row = new Literal();
                    row.Text = "<tr>" + tdContent + "</tr>";
                    phRecentEntriesList.Controls.Add(row);
                }
            }

            phRecentEntriesList.Controls.Add(new LiteralControl("</table>"));
        }

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so anything it wires up exists when the
		/// Init event fires.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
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

		}
		#endregion
	}
}
