/*
 * Serves an ASP.NET page that answers client "moduleswitch" commands with JavaScript text instead
 * of HTML. Page_Load turns away requests without a logged-in user, then MakeResponse records the
 * chosen module in session and a cookie and picks one of two outputs. For grid modules, GetGrid
 * builds a MaxGrid2 in script mode, attaches a data provider from SetDataProvider and writes the
 * grid script. Other modules get an addIframe call from GetIFrame. Session keys carry first-open
 * flags and saved search strings between requests; address-book startup searches are rebuilt from
 * a search catalog by FormSearchCatalogSearchString.
 */
using System;
using System.Web;
using Valraria.Data;
using Valraria.Employee;

/// <summary>
/// Implementing IRequiresSessionState gives the handler read/write session access, which every
/// command path here depends on.
/// </summary>
public class NewGUI_Content_RequestManager : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Typed accessor that casts the context's profile to DefaultProfile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    /// <summary>
    /// Typed accessor that casts the running application instance to the site's global_asax class.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // With no user in session the body becomes a single JavaScript redirect statement to
        // SessionExpired.aspx, and ending the response keeps MakeResponse from running.
        if (Session["loggedInUser"] == null)
        {
            Response.Clear();
            Response.Write("window.location.href='" + ResolveClientUrl("~/SessionExpired.aspx") + "';");
            Response.End();
            return;
        }

        MakeResponse();
    }

    void MakeResponse()
    {
        // Any command other than "moduleswitch" falls through the switch and writes nothing
        // further.
        string request = Request["command"];
        switch (request)
        {
            case "moduleswitch":
                ValrariaDataAccess dataAccess = new ValrariaDataAccess(this);

                Response.Clear();
                string moduleName = Request["id"];
                string url = Request["url"];
                // The module is saved before dispatch, so even a custom module is remembered as
                // the user's last visited page.
                SaveCurrentModule(moduleName, dataAccess.CurrentUser.UserId.Value);

                // Ids are matched after upper-casing, so "ab" and "AB" both reach the address
                // book; an unmatched id is treated as a custom module page under Content.
                switch (moduleName.ToUpper())
                {
                    case "AB":
                        // Any dialog script written here stays in the output, because GetGrid
                        // writes the grid script after it without clearing the response.
                        AddressBook_LoadComplete();
                        GetGrid("abGrid", "~\\Content\\js\\AddressBook.js");
                        break;

                    case "CS":
                        GetGrid("cases", "~\\Content\\js\\CSCases.js");
                        break;

                    case "OPP":
                        // This block runs once per session: the flag is set after the first open
                        // whether or not a default favorite list exists.
                        if (Session["openOpportunityFirstTime"] == null)
                        {
                            ConfigSettingAccess config = dataAccess.Master.CreateConfigSettingAccess(dataAccess.LoginString);
                            string favKey = config.GetDefaultStartupFavoriteList(dataAccess.CurrentUser.Key, "Opportunities");
                            if (!string.IsNullOrEmpty(favKey))
                            {
                                // A default Opportunities favorite list becomes the grid's saved
                                // search string in FLIST form.
                                Session["_opp_SearchString"] = MxSearchString.MakeFLIST(favKey);
                            }
                            Session.Add("openOpportunityFirstTime", false);
                        }
                        GetGrid("oppGrid", "~\\Content\\js\\Opportunities.js");
                        break;

                    case "CAM":
                        GetGrid("campaigns", "~\\Content\\js\\Campaigns.js");
                        break;

                    case "KB":
                        GetGrid("articles", "~\\Content\\js\\KBase.js");
                        break;

                    case "TASK":
                        GetGrid("tasks", "~\\Content\\js\\Hotlist.js");
                        break;

                    case "QUA":
                        GetGrid("quotas", "~\\Content\\js\\Quotas.js");
                        break;

                    case "LIB":
                        GetIFrame("~\\Content\\CompanyLibrary.aspx");
                        break;

                    case "MWD":
                        GetIFrame("~\\Content\\MyWorkDay.aspx?activeTab=MWD");
                        break;

                    case "DAS":
                        GetIFrame("~\\Content\\MyWorkDay.aspx?activeTab=DAS");
                        break;

                    case "EMAIL":
                        GetIFrame("~\\Content\\Email.aspx");
                        break;

                    case "CAL":
                        GetIFrame("~\\Content\\Calendar.html");
                        break;

                    case "PERSONALSETUP":
                        GetIFrame("~\\Content\\PersonalSetup.aspx");
                        break;
                    default: // Custom modules
                        GetIFrame("~\\Content\\" + url);
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Keeps the module id in session and in a per-user cookie named with the user id, for example
    /// "lastVisitedPageId_" followed by that id. Add is used when the browser sent no such cookie
    /// and Set otherwise; in both cases the browser receives the new value with a one-month expiry.
    /// </summary>
    private void SaveCurrentModule(string moduleId, string CurrentUserID)
    {
        Session["CurrentModule"] = moduleId;
        string cookieName = "lastVisitedPageId_" + CurrentUserID;
        HttpCookie myCookie = new HttpCookie(cookieName, moduleId);
        myCookie.Expires = DateTime.Now.AddMonths(1);

        if (Request.Cookies[cookieName] == null)
            Response.Cookies.Add(myCookie);
        else
            Response.Cookies.Set(myCookie);
    }

    /// <summary>
    /// Writes the grid's client script and ends the response, so no code after a GetGrid call in
    /// the same request runs.
    /// </summary>
    private void GetGrid(string gridClientId, string extraScriptUrl)
    {
        Valraria.Web.UI.MaxGrid.MaxGrid2 grid = new Valraria.Web.UI.MaxGrid.MaxGrid2();
        this.Form.Controls.Add(grid);
        grid.IsScriptMode = true;
        grid.ID = gridClientId;
        SetDataProvider(grid, gridClientId);

        grid.ExtraScriptUrl = extraScriptUrl;

        Response.Write(grid.Script());
        Response.End();
    }

    private void GetIFrame(string iframeSourceUrl)
    {
        // The resolved URL is encoded as a JavaScript string so quotes or backslashes cannot break
        // the addIframe('...') literal.
        string script = string.Format("addIframe('{0}');", HttpUtility.JavaScriptStringEncode(ResolveClientUrl(iframeSourceUrl)));
        Response.Clear();
        Response.Write(script);
        Response.End();
    }

    /// <summary>
    /// An already registered provider found by FindDataProvider is reused; only when none exists is
    /// one created from the grid id.
    /// </summary>
    private void SetDataProvider(Valraria.Web.UI.MaxGrid.MaxGrid2 grid, string gridId)
    {
        Valraria.Web.UI.MaxGrid.MaxGrid2DataProvider dataProvider = Valraria.Web.UI.MaxGrid.MaxGrid2DataServer.FindDataProvider(this, gridId);

        Valraria.Administrator.StrResourceMgr stringResource = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];

        if (dataProvider == null)
        {
            ValrariaDataAccess dataAccess = new ValrariaDataAccess(this);

            // The match ignores case, and every id passed by GetGrid has a case here. An unknown
            // id leaves the grid without a provider set by this method.
            switch (gridId.ToUpperInvariant())
            {
                case "ABGRID":
                    dataProvider = new ABGridDataProvider(dataAccess.Master, dataAccess.LoginString, dataAccess.CurrentUser);
                    break;
                case "CASES":
                    dataProvider = new CSGridDataProvider(dataAccess.Master, dataAccess.LoginString, dataAccess.CurrentUser);
                    break;
                case "OPPGRID":
                    dataProvider = new OppGridDataProvider(dataAccess.Master, dataAccess.LoginString, dataAccess.CurrentUser);
                    break;
                case "CAMPAIGNS":
                    dataProvider = new CampaignGridDataProvider(dataAccess.Master, dataAccess.LoginString, dataAccess.CurrentUser);
                    break;
                case "TASKS":
                    // Only the task grid also takes the string resource manager stored in session.
                    dataProvider = new TaskGridDataProvider(dataAccess.Master, dataAccess.LoginString, dataAccess.CurrentUser, stringResource);
                    break;
                case "ARTICLES":
                    dataProvider = new KBaseGridDataProvider(dataAccess.Master, dataAccess.LoginString, dataAccess.CurrentUser);
                    break;
                case "QUOTAS":
                    dataProvider = new QuotaGridDataProvider(dataAccess.Master, dataAccess.LoginString, dataAccess.CurrentUser);
                    break;
                default:
                    break;
            }
        }

        if (dataProvider != null)
        {
            grid.DataProvider = dataProvider;
        }
    }

    private void LoadABStartUp()
    {
        LoadStartupSearchString();
    }

    /// <summary>
    /// Acts only while the session flag is the exact string "true" (a case-sensitive comparison).
    /// With no default startup view it writes a script opening the StartupList dialog, whose
    /// callback reloads the address-book grid. With a default view it stores the view's search
    /// string as the address-book search. Either branch clears the flag, so later switches skip
    /// both.
    /// </summary>
    private void AddressBook_LoadComplete()
    {
        ValrariaDataAccess dataAccess = new ValrariaDataAccess(this);
        if (Session["openAddressBookFirstTime"].ToString().CompareTo("true") == 0 && (!dataAccess.AbEntryAccess.DefaultStartupViewExists()))
        {
            string dlgScript = @"$page.dialogs.StartupList.open({}, function() { abMaxGrid.Reload(); });";
            Response.Write(dlgScript);
            Session["openAddressBookFirstTime"] = "false";
        }
        else if (Session["openAddressBookFirstTime"].ToString().CompareTo("true") == 0 && dataAccess.AbEntryAccess.DefaultStartupViewExists())
        {
            string defaultStartupViewType = dataAccess.AbEntryAccess.ReadDefaultStartupViewOption();
            string defaultStartupViewSearchString = dataAccess.AbEntryAccess.ReadDefaultStartupView();

            // For catalog-based views the stored string is combined with the catalog's record-type
            // and lead filters before use.
            if (defaultStartupViewType == "LASTSEARCHCATALOG" || defaultStartupViewType == "SEARCHCATALOG")
            {
                string searchCatalogKey = dataAccess.AbEntryAccess.ReadDefaultStartupViewSearchCatalogKey();
                SearchCatalogAccess sca = dataAccess.Master.CreateSearchCatalogAccess(dataAccess.LoginString);
                defaultStartupViewSearchString = FormSearchCatalogSearchString(searchCatalogKey, defaultStartupViewSearchString, sca);
                // An empty combined search is swapped for a fixed contactNumber filter, so an
                // empty search string is never stored here.
                if (defaultStartupViewSearchString == "")
                {
                    defaultStartupViewSearchString = "EQ(contactNumber,-444)";
                }
                // An empty "OR()" group is rewritten as an OR of two address-line equality tests.
                if (defaultStartupViewSearchString.Contains("OR()"))
                {
                    defaultStartupViewSearchString = defaultStartupViewSearchString.Replace("OR()", "OR(EQ(ADDRESSLINE1, \"--zzzzzz--\"), EQ(ADDRESSLINE2, \"--zzzzzz--\"))");
                }
            }
            Session["_ab_SearchString"] = defaultStartupViewSearchString;
            Session["openAddressBookFirstTime"] = "false";
        }
    }

    /// <summary>
    /// Repeats the default-view branch of AddressBook_LoadComplete without the dialog, and it
    /// leaves the flag at "true" when no default view exists.
    /// </summary>
    private void LoadStartupSearchString()
    {
        if (Session["openAddressBookFirstTime"].ToString().CompareTo("true") == 0)
        {
            ValrariaDataAccess dataAccess = new ValrariaDataAccess(this);
            if (dataAccess.AbEntryAccess.DefaultStartupViewExists())
            {
                string defaultStartupViewSearchString = dataAccess.AbEntryAccess.ReadDefaultStartupView();
                string defaultStartupViewType = dataAccess.AbEntryAccess.ReadDefaultStartupViewOption();

                if (defaultStartupViewType == "LASTSEARCHCATALOG" || defaultStartupViewType == "SEARCHCATALOG")
                {
                    string searchCatalogKey = dataAccess.AbEntryAccess.ReadDefaultStartupViewSearchCatalogKey();
                    SearchCatalogAccess sca = dataAccess.Master.CreateSearchCatalogAccess(dataAccess.LoginString);
                    defaultStartupViewSearchString = FormSearchCatalogSearchString(searchCatalogKey, defaultStartupViewSearchString, sca);
                    if (defaultStartupViewSearchString == "")
                    {
                        defaultStartupViewSearchString = "EQ(contactNumber,-444)";
                    }
                    if (defaultStartupViewSearchString.Contains("OR()"))
                    {
                        defaultStartupViewSearchString = defaultStartupViewSearchString.Replace("OR()", "OR(EQ(ADDRESSLINE1, \"--zzzzzz--\"), EQ(ADDRESSLINE2, \"--zzzzzz--\"))");
                    }
                }
                Session["openAddressBookFirstTime"] = "false";
                Session["_ab_SearchString"] = defaultStartupViewSearchString;
            }
        }
    }

    /// <summary>
    /// Only the first catalog returned for the key is used; with none, both filters stay empty and
    /// the input search string comes back unchanged.
    /// </summary>
    private string FormSearchCatalogSearchString(String searchCatalogKey, String searchString, SearchCatalogAccess searchCatalogAccess)
    {
        string entityTypeFilter = "";
        string leadFilters = "";
        string conjunctionType = "AND";
        //Create the search strings from the search catalog
        SearchCatalogList searchCatalogList = searchCatalogAccess.ReadList(Search.KEY(searchCatalogKey));
        if (searchCatalogList != null && searchCatalogList.Count > 0)
        {
            SearchCatalog searchCatalog = searchCatalogList[0];
            int cnt = 0;
            if (searchCatalog.PropertyAbEntryCompany.Value == true)
            {
                entityTypeFilter += "EQ(AbEntryType, \"Company\")";
                cnt++;
            }
            if (searchCatalog.PropertyAbEntryIndividual.Value == true)
            {
                if (entityTypeFilter != "")
                {
                    entityTypeFilter += ", ";
                }
                entityTypeFilter += "EQ(AbEntryType, \"Individual\")";
                cnt++;
            }

            if (searchCatalog.PropertyAbEntryContact.Value == true)
            {
                if (entityTypeFilter != "")
                {
                    entityTypeFilter += ", ";
                }
                entityTypeFilter += "EQ(AbEntryType, \"Contact\")";
                cnt++;
            }

            // Several checked types are joined in one OR group; with none checked, no type filter
            // is added.
            if (cnt > 0) // Has at least one record type filters
            {
                entityTypeFilter = "OR(" + entityTypeFilter + ")";
            }

            // The current user's key is needed for the "my leads" filter and is inserted into the
            // filter string as is, without quotes.
            string sqlCurrentUserKey = ((User)Session["loggedInUser"]).Key;
            // When both NotLeadsOnly and LeadsOnly are set, no lead filter applies. Otherwise
            // NotLeadsOnly wins over LeadsOnly, which wins over MyLeadsOnly.
            if (searchCatalog.PropertyAbEntryNotLeadsOnly.Value != true || searchCatalog.PropertyAbEntryLeadsOnly.Value != true)
            {
                if (searchCatalog.PropertyAbEntryNotLeadsOnly.Value == true)
                {
                    leadFilters = "EQ(\"LeadStatus\",\"0\")";
                }
                else if (searchCatalog.PropertyAbEntryLeadsOnly.Value == true)
                {
                    leadFilters = "EQ(\"LeadStatus\",\"1\")";
                }
                else if (searchCatalog.PropertyAbEntryMyLeadsOnly.Value == true)
                {
                    leadFilters = "AND(EQ(\"LeadStatus\",\"1\"), EQ(\"AccountManager\"," + sqlCurrentUserKey + "))";
                }
            }

        }

        // With both filters and the search "EQ(City,\"X\")", types Company and Contact and
        // LeadsOnly give AND(AND(OR(EQ(AbEntryType, "Company"), EQ(AbEntryType, "Contact")),
        // EQ("LeadStatus","1")), EQ(City,"X")). An empty input string is returned empty in every
        // case.
        if (entityTypeFilter != "" && leadFilters != "")
        {
            if (searchString != "")
            {
                searchString = conjunctionType + "(" + conjunctionType + "(" + entityTypeFilter + ", " + leadFilters + "), " + searchString + ")";
            }
        }
        else if (searchString != "" && entityTypeFilter != "")
        {
            searchString = conjunctionType + "(" + entityTypeFilter + ", " + searchString + ")";
        }
        else if (searchString != "" && leadFilters != "")
        {
            searchString = conjunctionType + "(" + leadFilters + ", " + searchString + ")";
        }

        return searchString;
    }
}
