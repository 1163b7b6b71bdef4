/*
 * Drives the address book page: each request resolves the session's startup search, sets the
 * localized menu texts, registers client-side strings and, on a first non-postback request, binds
 * the grid to its data provider. The startup search comes from the user's default startup view.
 * For search-catalog views, FormSearchCatalogSearchString wraps it with the catalog's entry-type
 * and lead filters, and the result is stored in Session["_ab_SearchString"]. Menu postbacks delete
 * entries, change a favorite list, make a selection current or clear the list, and then call
 * FillGrid. GetData can keep the last table in the application cache under a key built from the
 * session ID, with a session flag that records whether it is still there. OnInit must run first,
 * because it takes from the session the string resource manager that Page_Load,
 * SetInterfaceStrings and the status texts read.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Web;
using Valraria.Web.UI.MaxGrid;
using Valraria.Administrator;
using Valraria.Data;
using System.Web.Caching;

namespace Valraria.Employee.Content
{
	/// <summary>
	/// Page code-behind for the address book. Implementing IRequiresSessionState gives it read and
	/// write session access, which it uses for the startup flag, search strings, cache flag and
	/// favorite-list parameters.
	/// </summary>
	public class AddressBook : Valraria.Web.UI.MaxPage, System.Web.SessionState.IRequiresSessionState
	{
        /// <summary>
        /// Attribute NAME used in <HiddenField> to pass sorting criteria
        /// from client-server page.
        /// </summary>
        private const string HiddenFieldForSorting = "abSortExpr";

        /// <summary>
        /// Typed view of the request's profile that hides the inherited Profile. The cast throws
        /// InvalidCastException if the profile is of another type.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
        }

        /// <summary>
        /// Typed view of the application instance that hides the inherited member. The cast throws
        /// InvalidCastException if the instance is of another type.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
        }

        /// <summary>
        /// Absolute lifetime of the cached table. AddDataToCache adds it to the current time, so a
        /// table stored at minute 0 expires at minute 20 however often it is read.
        /// </summary>
        private int CACHE_EXPIRES_IN_MINUTES = 20;
        /// <summary>
        /// Application-cache key for this session's table. It is rebuilt on every read from the
        /// current session ID.
        /// </summary>
        private string ABCacheKey { get { return "_ABCacheKey" + Session.SessionID; } }
        /// <summary>
        /// Session key of a flag that is true while this session's table is taken to be in the
        /// cache. AddDataToCache sets it, RemovedCallback clears it and GetDataFromCache checks it
        /// before touching the cache.
        /// </summary>
        private const string IsABCachedSessionVar = "_IsABCached";
        /// <summary>
        /// Current sort column name. Page_Load fills it from the posted hidden field, which can
        /// leave it null, and SortRecords treats null and empty alike.
        /// </summary>
        string SortExpression = "";
        /// <summary>
        /// Entry data access. It is created from the login string by the startup-search code, and
        /// by DeleteEntry if it is still null there.
        /// </summary>
        Valraria.Data.AbEntryAccess abAccess = null;
        protected Valraria.Web.UI.MaxGrid.MaxGrid2 abGrid;
        /// <summary>
        /// Receives the client &lt;object&gt; element when an integration setting or advanced
        /// export is on.
        /// </summary>
        protected System.Web.UI.WebControls.PlaceHolder ActiveXHolder;

        /// <summary>
        /// Menu item elements. Their field names match the command strings that
        /// AddressBook_MenuPostBack switches on and that DisableMenus passes to
        /// RemoveAccessToMenuCommand, and SetInterfaceStrings sets their text.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_ADDCOMPANY;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_ADDINDIVIDUAL;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_ADDCONTACT;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_ADDCOMPANYLEAD;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_ADDINDIVIDUALLEAD;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_ADDCONTACTLEAD;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT__DELETE;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT__GLOBAL_EDIT;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DEFAULT_ENTRY;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DEFAULT_NOTE;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_TERRITORY_MANAGEMENT;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divBelowTM;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd008;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd009;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd010;
        protected System.Web.UI.HtmlControls.HtmlGenericControl MAKE_SELECTED_LIST_CURRENT;
        protected System.Web.UI.HtmlControls.HtmlGenericControl MOVE_SELECTED_CONTACT;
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
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd201;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd202;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd203;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd204;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd205;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd206;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd207;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd208;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd209;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd210;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd211;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd212;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd213;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd214;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd215;
        protected System.Web.UI.HtmlControls.HtmlGenericControl SEARCH_NOTES;
        protected System.Web.UI.HtmlControls.HtmlGenericControl SEARCH_DOCUMENTS;
        protected System.Web.UI.HtmlControls.HtmlGenericControl LastSearchesEmpty;
        protected System.Web.UI.HtmlControls.HtmlGenericControl LastCatalogSearch0;
        protected System.Web.UI.HtmlControls.HtmlGenericControl LastCatalogSearch1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl LastCatalogSearch2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl LastCatalogSearch3;
        protected System.Web.UI.HtmlControls.HtmlGenericControl LastCatalogSearch4;
        protected System.Web.UI.HtmlControls.HtmlGenericControl LastCatalogSearch5;
        protected System.Web.UI.HtmlControls.HtmlGenericControl LastCatalogSearch6;
        protected System.Web.UI.HtmlControls.HtmlGenericControl LastCatalogSearch7;
        protected System.Web.UI.HtmlControls.HtmlGenericControl LastCatalogSearch8;
        protected System.Web.UI.HtmlControls.HtmlGenericControl LastCatalogSearch9;
        protected System.Web.UI.HtmlControls.HtmlGenericControl RESET_LAST_SEARCHES;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_CREATEOPP;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_CREATECASE;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_MAKECALL;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_RECVCALL;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_TIMETASK;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_CREATEAPPT;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_CREATETASK;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_SCHEDULEACTIONPLAN;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_WRITEEMAIL;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_DRAWMAP;
        protected System.Web.UI.HtmlControls.HtmlGenericControl PRINT_COLUMNREPORT;

        protected System.Web.UI.HtmlControls.HtmlInputHidden hidContactSwitched;
        /// <summary>
        /// Receives the resolved sort expression from SortRecords, while the abSortExpr field
        /// receives only the column name.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentSortExpression;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidTimerStarted;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentColSetupKey;

        protected System.Web.UI.WebControls.Panel ScriptHolder;
        /// <summary>
        /// Column setup key chosen by SetColumnSetup. It stays empty when the user has no address
        /// book column setups.
        /// </summary>
        string CurrentColSetupKey = "";
        /// <summary>
        /// Data access that GetData reads the table through. SetColumnSetup is the method here that
        /// assigns it, so SetColumnSetup must run before GetData.
        /// </summary>
        private Valraria.Data.ColumnSetupAccess colsAccess;
        private Preferences prefs;
        /// <summary>
        /// Assigned by the startup-search code just before FormSearchCatalogSearchString, which
        /// reads the catalog through it.
        /// </summary>
        private Valraria.Data.SearchCatalogAccess searchCatalogAccess;
        private Valraria.Web.UI.MaxGridToolbarButton btnExportToExcel;
        private Valraria.Web.UI.MaxGridToolbarButton btnExportToWord;
        private Valraria.Web.UI.MaxGridToolbarButton btnAdvExportToExcel;
        /// <summary>
        /// String resources taken from Session["StringResourceManager"] in OnInit.
        /// </summary>
        private StrResourceMgr m_StrResMgr;

        /// <summary>
        /// Runs on the page's LoadComplete event, after Page_Load. On the session's first visit
        /// with no default startup view, it queues a script that calls showStartupList when the
        /// window loads. With a default view, it rebuilds and stores the startup search the same
        /// way LoadStartupSearchString does. Both branches set the first-time flag to "false", so
        /// each happens once per session.
        /// </summary>
        private void AddressBook_LoadComplete(object sender, EventArgs e)
        {
            abAccess = this.Master.CreateAbEntryAccess(LoginString);
            String searchString = abAccess.ReadDefaultStartupView();

            // first time for this session
            if ((Session["openAddressBookFirstTime"].ToString().CompareTo("true") == 0) && !abAccess.DefaultStartupViewExists())
            {
                // window.attachEvent registers showStartupList as a handler of the window's
                // onload, so the list opens only after the page has loaded.
                LiteralControl showFrame = new LiteralControl("<script type=\"text/javascript\">window.attachEvent (\"onload\", showStartupList); </script>");
                this.Page.Controls.Add(showFrame);
                Session["openAddressBookFirstTime"] = "false";
            }
            else if ((Session["openAddressBookFirstTime"].ToString().CompareTo("true") == 0) && abAccess.DefaultStartupViewExists())
            {
                String startupViewOption = abAccess.ReadDefaultStartupViewOption();
                // Only the two search-catalog options combine the stored view with catalog
                // filters; any other option keeps the default view text as the search.
                if ((startupViewOption == "LASTSEARCHCATALOG") ||
                    (startupViewOption == "SEARCHCATALOG"))
                {
                    String searchCatalogKey = abAccess.ReadDefaultStartupViewSearchCatalogKey();
                    searchCatalogAccess = this.Master.CreateSearchCatalogAccess(LoginString);
                    // Wraps the view text with the catalog's entry-type and lead filters. The text
                    // comes back unchanged when the catalog is missing or sets no filters, and an
                    // empty view text always comes back empty.
                    searchString = this.FormSearchCatalogSearchString(searchCatalogKey, searchString);

                    // An empty result is replaced with a contact-number condition, so the grid
                    // always receives a non-empty expression.
                    if (searchString == "")
                    {
                        searchString = "EQ(contactNumber,-444)"; // an integer that wont exist
                    }

                    // An empty OR() in the text is replaced with an OR of two address-line
                    // equality tests, so the operator has operands. Replace changes every
                    // occurrence.
                    if (searchString.Contains("OR()"))
                    {
                        searchString = searchString.Replace("OR()", "OR(EQ(ADDRESSLINE1, \"--zzzzzz--\"), EQ(ADDRESSLINE2, \"--zzzzzz--\"))");
                    }
                }

                Session["_ab_SearchString"] = searchString;
                LiteralControl registerForm = new LiteralControl("<script>/*menuAction('REFRESHLIST');*/</script>");
                this.Page.Controls.Add(registerForm);


                Session["openAddressBookFirstTime"] = "false";
            }
        }
        ///<summmary>
        ///(Re)Load the startup search string when required
        ///</summmary>
        private void LoadStartupSearchString()
        {
            abAccess = this.Master.CreateAbEntryAccess(LoginString);
            String searchString = abAccess.ReadDefaultStartupView();

            // first time for this session
            if ((Session["openAddressBookFirstTime"].ToString().CompareTo("true") == 0) && abAccess.DefaultStartupViewExists())
            {
                String startupViewOption = abAccess.ReadDefaultStartupViewOption();
                if ((startupViewOption == "LASTSEARCHCATALOG") ||
                    (startupViewOption == "SEARCHCATALOG"))
                {
                    String searchCatalogKey = abAccess.ReadDefaultStartupViewSearchCatalogKey();
                    searchCatalogAccess = this.Master.CreateSearchCatalogAccess(LoginString);
                    searchString = this.FormSearchCatalogSearchString(searchCatalogKey, searchString);

                    if (searchString == "")
                    {
                        searchString = "EQ(contactNumber,-444)"; // an integer that wont exist
                    }

                    if (searchString.Contains("OR()"))
                    {
                        searchString = searchString.Replace("OR()", "OR(EQ(ADDRESSLINE1, \"--zzzzzz--\"), EQ(ADDRESSLINE2, \"--zzzzzz--\"))");
                    }
                }

                Session["_ab_SearchString"] = searchString;
                Session["openAddressBookFirstTime"] = "false";
            }
        }

        /// <summary>
        /// Reads the search catalog with the given key and wraps searchString with its filters
        /// under AND. Entry-type flags give an OR of AbEntryType tests, and the lead flags give at
        /// most one lead-status condition. Example: view text S, with Company, Contact and
        /// LeadsOnly set, gives AND(AND(OR(EQ(AbEntryType, "Company"), EQ(AbEntryType, "Contact")),
        /// EQ("LeadStatus","1")), S). searchCatalogAccess must be assigned before the call.
        /// </summary>
        private string FormSearchCatalogSearchString(string searchCatalogKey, string searchString)
        {
            string abEntrySection = "";
            string conditionalStatements = "";
            string logicalOperator = "AND";
            // Only the first catalog in the returned list is used. A null or empty list leaves
            // both sections empty, and searchString comes back unchanged.
            SearchCatalogList list = searchCatalogAccess.ReadList(Search.KEY(searchCatalogKey));

            if ((list != null) && (list.Count > 0))
            {
                Valraria.Data.SearchCatalog searchCatalog = list[0];
                // count tracks how many entry types were chosen. With none, the section stays ""
                // and no OR(...) is built around it.
                int count = 0;
                if (searchCatalog.PropertyAbEntryCompany.Value)
                {
                    abEntrySection += "EQ(AbEntryType, \"Company\")";
                    count++;
                }
                if (searchCatalog.PropertyAbEntryIndividual.Value)
                {
                    if (abEntrySection != "")
                    {
                        abEntrySection += ", ";
                    }
                    abEntrySection += "EQ(AbEntryType, \"Individual\")";
                    count++;
                }
                if (searchCatalog.PropertyAbEntryContact.Value)
                {
                    if (abEntrySection != "")
                    {
                        abEntrySection += ", ";
                    }
                    abEntrySection += "EQ(AbEntryType, \"Contact\")";
                    count++;
                }
                if (count > 0)
                {
                    abEntrySection = "OR(" + abEntrySection + ")";
                }
                // Read before the lead checks, so Session["loggedInUser"] must hold a User even
                // when MyLeadsOnly is off. The key goes into the expression without quotes.
                string loggedInUserKey = ((User)Session["loggedInUser"]).Key;
                // When NotLeadsOnly and LeadsOnly are both set they cancel out: no lead condition
                // is added and MyLeadsOnly is ignored. Otherwise the first set flag among
                // NotLeadsOnly, LeadsOnly and MyLeadsOnly decides the condition.
                if (!(searchCatalog.PropertyAbEntryNotLeadsOnly.Value && searchCatalog.PropertyAbEntryLeadsOnly.Value))
                {
                    if (searchCatalog.PropertyAbEntryNotLeadsOnly.Value)
                    {
                        conditionalStatements = "EQ(\"LeadStatus\",\"0\")";
                    }
                    else if (searchCatalog.PropertyAbEntryLeadsOnly.Value)
                    {
                        conditionalStatements = "EQ(\"LeadStatus\",\"1\")";
                    }
                    else if (searchCatalog.PropertyAbEntryMyLeadsOnly.Value)
                    {
                        conditionalStatements = "AND(EQ(\"LeadStatus\",\"1\"), EQ(\"AccountManager\"," + loggedInUserKey + "))";
                    }
                }
            }
            // With both parts present the result is AND(AND(types, lead), search); with one part
            // present it is AND(part, search). Every branch needs a non-empty searchString, so ""
            // in gives "" out whatever the catalog sets.
            if (abEntrySection != "" && conditionalStatements != "")
            {
                if (searchString != "")
                {
                    searchString = logicalOperator + "(" + logicalOperator + "(" + abEntrySection + ", " + conditionalStatements + "), " + searchString + ")";
                }
            }
            else if (searchString != "" && abEntrySection != "")
            {
                searchString = logicalOperator + "(" + abEntrySection + ", " + searchString + ")";
            }
            else if (searchString != "" && conditionalStatements != "")
            {
                searchString = logicalOperator + "(" + conditionalStatements + ", " + searchString + ")";
            }
            return searchString;
        }

        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {

            Trace.Write("AB: LOAD START");
            // Puts the startup search into Session["_ab_SearchString"] on the session's first
            // visit, before the grid is bound further down.
            this.LoadStartupSearchString();

            // A missing field makes the indexer return null. null differs from "", and
            // Convert.ToString(string) passes it through as null, which SortRecords handles.
            if (Page.Request[HiddenFieldForSorting] != "")
            {
                SortExpression = Convert.ToString(Page.Request[HiddenFieldForSorting]);
            }
            else
            {
                SortExpression = "";
            }

            //load preferences
            prefs = new Preferences(this);
            prefs.Load(this.Master, LoginString, CurrentUser, false);
            // Menu texts are set on every request, postbacks included, after preferences are
            // loaded.
            this.SetInterfaceStrings();

            // Script Registration
            string[,] jsStrs = {
                                   
                                   {"JSS_MsgConfirmDelEntries","MSG_CONFIRM_DEL_ENTRIES"}
                                   ,{"JSS_MsgConfirmDelEntry","MSG_CONFIRM_DEL_ENTRY"}
                                   ,{"JSS_MsgDelEntrySelNone","MSG_DEL_ENTRY_SEL_NONE"}
                                   ,{"JSS_MsgEmailNotSetupProfile","MSG_EMAIL_NOT_SETUP_PROFILE"}

                                   ,{"JSS_SearchByLName","GEN_QSEARCH_FLD_LNAME"}
                                   ,{"JSS_SearchByFName","GEN_QSEARCH_FLD_FNAME"}
                                   ,{"JSS_SearchByCompany","GEN_QSEARCH_FLD_COMPANY"}
                                   ,{"JSS_SearchByEmail","GEN_QSEARCH_FLD_EMAIL"}
                                   ,{"JSS_SearchByCity","GEN_QSEARCH_FLD_CITYTOWN"}
                                   ,{"JSS_SearchByState","GEN_QSEARCH_FLD_STATE"}
                                   ,{"JSS_SearchByZip","GEN_QSERACH_FLD_ZIP"}
                                   ,{"JSS_SearchByID","GEN_QSEARCH_FLD_ID"}
                                   ,{"JSS_SearchByPhone","GEN_QSEARCH_FLD_PHONE"}
                                   ,{"JSS_SearchByAddr1","GEN_QSEARCH_FLD_ADDR1"}
                                   ,{"JSS_SearchByAddr2","GEN_QSEARCH_FLD_ADDR2"}
                                   ,{"JSS_SearchByLastModifiedDate","GEN_QSEARCH_FLD_LAST_MODIFIED_DATE"}
                                   ,{"JSS_SearchByNotModifiedSince","GEN_QSEARCH_FLD_NOT_MODIFIED_SINCE"}
                                   ,{"JSS_SearchByFullReadAccess","GEN_QSEARCH_FLD_FULLREAD_ACCESS"}

                                   ,{"JSS_MsgConfirmConvertCon2Ind","MSG_AB_CONVERT_CON2IND"}
                                   ,{"JSS_MsgConfirmConvertInd2Cmp","MSG_AB_CONVERT_IND2CMP"}

                                   ,{"JSS_MenuDelete","MNU_EDIT_DELETE"} // Delete
                                   ,{"JSS_MenuDelCurAb","MNU_EDIT_DELETE_CUR_AB"}  // &Current address book
                                   ,{"JSS_MenuDelSelAb_1","MNU_EDIT_DELETE_SEL_AB_1"} // &Selected address book only
                                   ,{"JSS_MenuDelSelAb_n","MNU_EDIT_DELETE_SEL_AB_n"}  // &All selected 
                               };

            // Each row of jsStrs pairs a client-side name with a resource key. The block generated
            // from the table is registered once per page type under the key "__JSSTRING_SCRIPT__".
            JSStringBuilder jsTxt = new JSStringBuilder(jsStrs);
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", jsTxt.GetGeneratedString(m_StrResMgr, true));
            // The hidden field StatusLineLabel carries the localized status caption followed by ":
            // ".
            this.RegisterHiddenField("StatusLineLabel", m_StrResMgr.GetString(-1, "GEN_OPPT_STATUS") + ": ");

            // Only a first request binds the grid here; the postback handlers call FillGrid
            // themselves.
            if (!Page.IsPostBack)
            {
                FillGrid();
            }

            // The <object> element is emitted when any one of the three features is on; its class
            // ID and codebase are fixed in the literal.
            if (WordIntegrationEnabled() || OutlookIntegrationEnabled() ||
                MaxData.IsAdvancedExportEnabled())
            {
                ActiveXHolder.Controls.Add(new LiteralControl("<object id=\"MaThinIEActiveX\" " +
                    "classid=\"clsid:DD3F0167-1D1A-4898-9F3C-56D726C1D7A0\" " +
                    "codebase=\"..\\MaThinIEActiveX.ocx#Version=9,9,9,9\" width=\"1px\" height=\"1px\"></object>"));
            }
        }

        /// <summary>
        /// True only when the EnableWordIntegration app setting is present and parses as a boolean.
        /// Convert.ToBoolean accepts "true" or "false" in any case and throws FormatException on
        /// other text.
        /// </summary>
        private bool WordIntegrationEnabled()
        {
            Boolean result = false;
            Object oResult = System.Configuration.ConfigurationManager.AppSettings["EnableWordIntegration"];

            if (oResult != null)
            {
                result = Convert.ToBoolean(((string)oResult));
            }

            return result;
        }

        /// <summary>
        /// Same rule for the EnableOutlookIntegration setting: a missing setting gives false and
        /// text that is not a boolean throws.
        /// </summary>
        private bool OutlookIntegrationEnabled()
        {
            Boolean result = false;
            Object oResult = System.Configuration.ConfigurationManager.AppSettings["EnableOutlookIntegration"];

            if (oResult != null)
            {
                result = Convert.ToBoolean(((string)oResult));
            }

            return result;
        }

        /// <summary>
        /// Sets each menu item's text from the string resources. The make-call, receive-call and
        /// time-task items get "..." appended to their resource text.
        /// </summary>
        private void SetInterfaceStrings()
        {
            EDIT_ADDCOMPANY.InnerText = m_StrResMgr.GetString(-1, "MNU_ABOOK_ADD_CO");
            EDIT_ADDINDIVIDUAL.InnerText = m_StrResMgr.GetString(-1, "MNU_ABOOK_ADD_IND");
            EDIT_ADDCONTACT.InnerText = m_StrResMgr.GetString(-1, "MNU_ABOOK_CONTACT_FOR");
            EDIT_ADDCOMPANYLEAD.InnerText = m_StrResMgr.GetString(-1, "MNU_ABOOK_ADD_CO_LEAD");
            EDIT_ADDINDIVIDUALLEAD.InnerText = m_StrResMgr.GetString(-1, "MNU_ABOOK_ADD_IND_LEAD");
            EDIT_ADDCONTACTLEAD.InnerText = m_StrResMgr.GetString(-1, "MNU_ABOOK_ADD_CONTACT_LEAD");
            EDIT__DELETE.InnerText = m_StrResMgr.GetString(-1, "MNU_DEL_SEL_ENTRIES");
            EDIT__GLOBAL_EDIT.InnerText = m_StrResMgr.GetString(-1, "MNU_GLOBAL_EDIT");
            DEFAULT_ENTRY.InnerText = m_StrResMgr.GetString(-1, "MNU_DEFAULT_ENTRY");
            DEFAULT_NOTE.InnerText = m_StrResMgr.GetString(-1, "MNU_DEFAULT_NOTE");
            EDIT_TERRITORY_MANAGEMENT.InnerText = m_StrResMgr.GetString(-1, "MNU_ABOOK_TERRITORY_MGMT");
            ddmenucmd008.InnerText = m_StrResMgr.GetString(-1, "MNU_SEL_ALL_CURR_PAGE");
            ddmenucmd009.InnerText = m_StrResMgr.GetString(-1, "MNU_DISSELECT_ALL");
            ddmenucmd010.InnerText = m_StrResMgr.GetString(-1, "MNU_INV_SEL_CURR_PAGE");
            MOVE_SELECTED_CONTACT.InnerText = m_StrResMgr.GetString(-1, "MNU_MOVE_SELECTEC_CONTACT");

            VIEW_COLUMNSETUP.InnerText = m_StrResMgr.GetString(-1, "MNU_COL_SETUP");
            VIEW_COLORINGRULES.InnerText = m_StrResMgr.GetString(-1, "MNU_COLORING_RULES");
            VIEW_FAVLIST.InnerText = m_StrResMgr.GetString(-1, "MNU_FAV_LISTS");
            ADDTO_FAVLIST.InnerText = m_StrResMgr.GetString(-1, "MNU_ADD_TO_FAV_LIST");
            REMFR_FAVLIST.InnerText = m_StrResMgr.GetString(-1, "MNU_REMOVE_FROM_FAV_LIST");

            UNDO_SEARCH.InnerText = m_StrResMgr.GetString(-1, "MNU_UNDO_SEARCH");
            UNDO_CLEAR.InnerText = m_StrResMgr.GetString(-1, "MNU_CLEAR_UNDO");
            REPEAT_ALL_FIELDS.InnerText = m_StrResMgr.GetString(-1, "MNU_REPEAT_ALL_FIELDS");
            LAST_CATALOG_SEARCHES.InnerText = m_StrResMgr.GetString(-1, "MNU_LAST_CATALOG_SEARCHES");
            LastSearchesEmpty.InnerText = m_StrResMgr.GetString(-1, "MNU_LAST_SEARCHES_EMPTY");
            RESET_LAST_SEARCHES.InnerText = m_StrResMgr.GetString(-1, "MNU_RESET_LAST_SEARCHES");
            ddmenucmd201.InnerText = m_StrResMgr.GetString(-1, "MNU_ALL_FIELDS");
            ddmenucmd202.InnerText = m_StrResMgr.GetString(-1, "MNU_ABOOK_LNAME");
            ddmenucmd203.InnerText = m_StrResMgr.GetString(-1, "MNU_ABOOK_FNAME");
            ddmenucmd204.InnerText = m_StrResMgr.GetString(-1, "MNU_ABOOK_CO");
            ddmenucmd205.InnerText = m_StrResMgr.GetString(-1, "MNU_ABOOK_EMAIL");
            ddmenucmd206.InnerText = m_StrResMgr.GetString(-1, "MNU_ABOOK_CITY");
            ddmenucmd207.InnerText = m_StrResMgr.GetString(-1, "MNU_ABOOK_STATE");
            ddmenucmd208.InnerText = m_StrResMgr.GetString(-1, "MNU_ABOOK_ZIP");
            ddmenucmd209.InnerText = m_StrResMgr.GetString(-1, "MNU_ABOOK_ID");
            ddmenucmd210.InnerText = m_StrResMgr.GetString(-1, "MNU_ABOOK_PHONE");
            ddmenucmd211.InnerText = m_StrResMgr.GetString(-1, "MNU_ABOOK_ADDR_LINE1");
            ddmenucmd212.InnerText = m_StrResMgr.GetString(-1, "MNU_ABOOK_ADDR_LINE2");
            ddmenucmd213.InnerText = m_StrResMgr.GetString(-1, "MNU_LAST_MODIFIED_DATE");
            ddmenucmd214.InnerText = m_StrResMgr.GetString(-1, "MNU_NOT_MODIFIED_SINCE");
            ddmenucmd215.InnerText = m_StrResMgr.GetString(-1, "MNU_ABOOK_ACCESS");
            SEARCH_NOTES.InnerText = m_StrResMgr.GetString(-1, "MNU_SEARCH_NOTES");
            SEARCH_DOCUMENTS.InnerText = m_StrResMgr.GetString(-1, "MNU_SEARCH_DOCS");

            ACTION_CREATEOPP.InnerText = m_StrResMgr.GetString(-1, "MNU_CREATE_OPP");
            ACTION_CREATECASE.InnerText = m_StrResMgr.GetString(-1, "MNU_CREATE_CS_CASE");
            ACTION_CREATEAPPT.InnerText = m_StrResMgr.GetString(-1, "MNU_SCHE_MEETING");
            ACTION_CREATETASK.InnerText = m_StrResMgr.GetString(-1, "MNU_SCHE_TODO");
            ACTION_WRITEEMAIL.InnerText = m_StrResMgr.GetString(-1, "MNU_WRITE_EMAIL");
            ACTION_MAKECALL.InnerText = m_StrResMgr.GetString(-1, "MNU_AB_MAKECALL") + "...";
            ACTION_RECVCALL.InnerText = m_StrResMgr.GetString(-1, "MNU_AB_RECVCALL") + "...";
            ACTION_TIMETASK.InnerText = m_StrResMgr.GetString(-1, "MNU_TIMETASK") + "...";
            ACTION_DRAWMAP.InnerText = m_StrResMgr.GetString(-1, "MNU_DRAWMAP");
            ACTION_SCHEDULEACTIONPLAN.InnerText = m_StrResMgr.GetString(-1, "MNU_SCHEDULE_ACTIONPLAN");
            MAKE_SELECTED_LIST_CURRENT.InnerText = m_StrResMgr.GetString(-1, "MNU_EDIT_MAKE_SELECTED_LIST_CURRENT");
            CLEAR_LIST.InnerText = m_StrResMgr.GetString(-1, "MNU_VIEW_CLEAR_LIST");
            PRINT_COLUMNREPORT.InnerText = m_StrResMgr.GetString(-1, "MNU_PRINT_COLUMNREPORT");
        }

        /// <summary>
        /// Picks the grid's column setup key: "" when the user has no address book column setups,
        /// otherwise the key ColumnSetupSelection returns, with "*Default Address Book View" as the
        /// fallback name. It also assigns colsAccess, which GetData reads through.
        /// </summary>
        private void SetColumnSetup()
        {
            colsAccess = this.Master.CreateColumnSetupAccess(LoginString);
            Trace.Write("ReadAbEntryColumnSetupList ...");
            ColumnSetupList colsList = colsAccess.ReadAbEntryColumnSetupList();

            if (colsList == null || colsList.Count == 0)
            {
                CurrentColSetupKey = "";
            }
            else
            {
                Trace.Write("GetColumnSetupKey ...");
                ColumnSetupSelection cs = new ColumnSetupSelection(this);

                CurrentColSetupKey = cs.Get(ColumnSetupSelection.Grid.AddressBook, "*Default Address Book View");
                Trace.Write("SetColumnSetup ended.");
            }
        }

        /// <summary>
        /// Binds the grid to its data provider and then adjusts the email flag and menu access; it
        /// reads no table itself. An existing provider registered under the grid's ID is reused;
        /// otherwise a new one is built from Session["maxab"], Session["loginstring"] and the
        /// current user.
        /// </summary>
        private void FillGrid()
        {
            ABGridDataProvider dataProvider =
                (ABGridDataProvider)MaxGrid2DataServer.FindDataProvider(this, this.abGrid.ID);
            // The cast above throws InvalidCastException if a provider of another type is
            // registered under this ID; null means none exists yet.
            if (dataProvider == null)
            {
                dataProvider = new ABGridDataProvider(	//Extra info for the grid
                    (AddressBookMaster)this.Session["maxab"],
                    Session["loginstring"] as string,
                    CurrentUser
                    );
            }

            this.abGrid.DataProvider = dataProvider;
            // emailOk is set for the client only when the user's email address has non-blank text.
            if (0 < CurrentUser.Details.EmailAddress.ToString().Trim().Length)
            {
                LiteralControl activateMail = new LiteralControl("<script>emailOk = true;</script>");
                this.Controls.Add(activateMail);
            }

            // Menu access is trimmed by the user's rights every time the grid is bound.
            DisableMenus();



        }

        /// <summary>
        /// Sorts the records.
        /// </summary>
        /// <param name="tblEntries">The tbl entries.</param>
        private void SortRecords(DataTable tblEntries)
        {

            // With no sort column, the default is the third column when the table has more than
            // two, else the first. Example: 5 columns gives Columns[2], 2 columns gives
            // Columns[0]. A table with no columns throws here.
            if ((SortExpression == "" || SortExpression == null))
            {
                int defaultColNum = tblEntries.Columns.Count > 2 ? 2 : 0;
                SortExpression = tblEntries.Columns[defaultColNum].ColumnName;
            }

            var sortExpr = "";
            try
            {    //We should do a better check for a valid column here, but owell...
                // GetRealSortExpression maps the column name to a sort expression, and every
                // "DATA" in that expression becomes "SORT" before it is applied to the view.
                sortExpr = Valraria.Web.UI.MaxGridBase.GetRealSortExpression(tblEntries, this.SortExpression).Replace("DATA", "SORT");
                tblEntries.DefaultView.Sort = sortExpr;
            }
            catch
            {
                //Sort failed... revert to default sortexpression
                int defaultColNum = tblEntries.Columns.Count > 2 ? 2 : 0;
                // Any failure falls back to the default column. An exception on this second
                // attempt is not caught.
                SortExpression = tblEntries.Columns[defaultColNum].ColumnName;
                sortExpr = Valraria.Web.UI.MaxGridBase.GetRealSortExpression(tblEntries, this.SortExpression).Replace("DATA", "SORT");
                tblEntries.DefaultView.Sort = sortExpr;
            }

            //Store the new current sortexpression in the hidden field
            this.hidCurrentSortExpression.Value = sortExpr;
            // The plain column name goes back to the client under abSortExpr, which Page_Load
            // reads on the next postback.
            this.Page.RegisterHiddenField(HiddenFieldForSorting, this.SortExpression);
        }

        /// <summary>
        /// Reads two optional settings, HookAddressBook and HookAddressBookAdd. For each one
        /// present and non-empty, it registers a deferred script that passes its URL, width and
        /// height to RegisterOpenEntryHook or RegisterAddEntryHook respectively. Missing or empty
        /// _Width and _Height settings default to 750 and 560, and each block is registered at most
        /// once per page by its key.
        /// </summary>
        private void CheckOldCustomHook()
        {
            string customFormURL;
            string customFormWidth = "750";
            string customFormHeight = "560";

            string HookStringName = "HookAddressBook";
            if (((ConfigurationSettings.AppSettings[HookStringName] != null)
                && (ConfigurationSettings.AppSettings[HookStringName] != "")))
            {
                customFormURL = ConfigurationSettings.AppSettings[HookStringName];
                customFormWidth = ConfigurationSettings.AppSettings[HookStringName + "_Width"];
                customFormHeight = ConfigurationSettings.AppSettings[HookStringName + "_Height"];

                if (customFormWidth == null || customFormWidth == "")
                {
                    customFormWidth = "750";
                }
                if (customFormHeight == null || customFormHeight == "")
                {
                    customFormHeight = "560";
                }

                if (!this.Page.IsClientScriptBlockRegistered("openEntryHookScript"))
                {
                    this.Page.RegisterClientScriptBlock("openEntryHookScript",
                       String.Format("<script defer>RegisterOpenEntryHook ( \"{0}\", \"{1}\", \"{2}\" );</script>",
                            customFormURL, customFormWidth, customFormHeight));
                }
            }


            HookStringName = "HookAddressBookAdd";
            if (((ConfigurationSettings.AppSettings[HookStringName] != null)
                && (ConfigurationSettings.AppSettings[HookStringName] != "")))
            {
                customFormURL = ConfigurationSettings.AppSettings[HookStringName];
                customFormWidth = ConfigurationSettings.AppSettings[HookStringName + "_Width"];
                customFormHeight = ConfigurationSettings.AppSettings[HookStringName + "_Height"];
                if (customFormWidth == null || customFormWidth == "")
                {
                    customFormWidth = "750";
                }
                if (customFormHeight == null || customFormHeight == "")
                {
                    customFormHeight = "560";
                }

                if (!this.Page.IsClientScriptBlockRegistered("addEntryHookScript"))
                {
                    this.Page.RegisterClientScriptBlock("addEntryHookScript",
                        String.Format("<script defer>RegisterAddEntryHook ( \"{0}\", \"{1}\", \"{2}\" );</script>",
                            customFormURL, customFormWidth, customFormHeight));
                }
            }
        }

        /// <summary>
        /// The search for a cleared view: a key search on the key of a newly constructed AbEntry.
        /// </summary>
        protected override string ClearingSearchString()
        {
            return Search.KEY(new AbEntry().Key);
        }

        /// <summary>
        /// Returns the entry table for a column setup and search, either from this session's cache
        /// or from the database. A clear-list request forces a database read. The cache is used
        /// only when UseCache is true and no read is forced, and a cache miss falls through to the
        /// read. After a read with UseCache, the result is stored back. A column-setup merge error
        /// gives null with a status line and alert; other exceptions propagate.
        /// </summary>
        private DataTable GetData(string ColumnSetupKey, string SearchString, int MaximumRecords, bool UseCache, bool ForceDBRead)
        {
            DataTable tblEntries = null;

            if (DoClearList)
            {
                ForceDBRead = true;
            }

            // The search passes through HandleClearView before it is used.
            SearchString = this.HandleClearView(SearchString);

            if (UseCache && (!ForceDBRead)) tblEntries = GetDataFromCache();

            if ((UseCache == false) || (tblEntries == null) || ForceDBRead)
            {

                // bcos of favourites list, example "/LIST(D37F9650-51BE-4AD5-9C2D-1CAE22CF2650)/"

                if (SearchString.StartsWith("List("))
                {
                    // The check looks only at the start of the string, but Replace changes every
                    // "List(" in it to "LIST(".
                    SearchString = SearchString.Replace("List(", "LIST(");
                }


                // The read time is measured around the database call, including the catch path,
                // and stored in DEBUG_DBReadTimeInMilliseconds.
                DateTime tIn = System.DateTime.Now;
                try
                {
                    // The search string is written into the response as an HTML comment, so it can
                    // be seen in the page source; it is HTML-encoded so it cannot end the comment.
                    this.Response.Write("<!-- Search String: " + HttpUtility.HtmlEncode(SearchString) + "-->");
                    // Besides the setup key, search and row limit, the read gets the portal
                    // culture and a users-and-groups hash.
                    tblEntries = colsAccess.ReadAbEntryView(
                        ColumnSetupKey,
                        SearchString,
                        MaximumRecords,
                        MaxData.GetPortalCultureString(this),
                        MaxData.GetUsersAndGroupsHashForGrids(this, colsAccess));
                    
                    // The column setup access is kept in the session only after a successful read.
                    Session["__currColsAccess"] = colsAccess;
                }
                catch (MxValidMergeFieldException vmex)
                {
                    // The invalid-column message is formatted with the error message and the error
                    // detail joined into one argument.
                    base.StatusLine = string.Format(m_StrResMgr.GetString(-1, "GEN_CS_EXP_INVALID_COLUMN"),
                        (vmex.ErrorMessage + vmex.ErrorDetail)
                    );

                    SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_InvalidColumnSetup"));
                    // The caller receives null in this case.
                    tblEntries = null;
                }

                DateTime tOut = System.DateTime.Now;
                // The elapsed time is truncated to int: 1234.9 ms becomes 1234.
                DEBUG_DBReadTimeInMilliseconds = (int)(tOut - tIn).TotalMilliseconds;

                // The cached table is kept in the application cache under a key of this session, so
                // each session reads back only its own table.
                if (UseCache)
                    AddDataToCache(tblEntries);
            }
            return tblEntries;
        }

        /// <summary>
        /// Stores the table under this session's key, with an absolute expiry
        /// CACHE_EXPIRES_IN_MINUTES from now and no sliding expiry, and registers RemovedCallback
        /// for when it is dropped.
        /// </summary>
        private void AddDataToCache(DataTable aTable)
        {

            // Cache.Add does not replace an existing entry, so the old entry is removed first.
            this.Cache.Remove(ABCacheKey);
            this.Cache.Add(ABCacheKey,
                aTable,
                null,
                DateTime.Now.AddMinutes(CACHE_EXPIRES_IN_MINUTES),
                TimeSpan.Zero,
                CacheItemPriority.Normal,
                new CacheItemRemovedCallback(this.RemovedCallback));

            // Set after the Add, so the flag reads true once the new table is in the cache.
            Session[IsABCachedSessionVar] = true;
        }
        /// <summary>
        /// Runs when the cache drops the entry for any reason, including expiry and the Remove in
        /// AddDataToCache. It marks the table as not cached, so GetDataFromCache stops looking for
        /// it.
        /// </summary>
        public void RemovedCallback(string k, Object v, CacheItemRemovedReason r)
        {
            Session[IsABCachedSessionVar] = false;
            this.Cache.Remove(ABCacheKey);
        }

        /// <summary>
        /// Returns null when the session flag is missing or false. When the flag is true, it
        /// returns whatever the cache holds under the key, which is null if the entry has gone.
        /// </summary>
        private DataTable GetDataFromCache()
        {
            if (this.Session[IsABCachedSessionVar] == null) return null;

            bool b = Convert.ToBoolean(this.Session[IsABCachedSessionVar]);

            if (b)
            {
                return (DataTable)(this.Cache.Get(ABCacheKey));
            }
            return null;
        }

        #region Web Form Designer generated code
        /// <summary>
        /// Takes the string resource manager from the session first, because the menu titles and
        /// section name built here need it. Five top menus are added in order: edit, view, search,
        /// actions and print. InitializeComponent wires the page's events before base.OnInit runs.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

            //Create Menu
            this.AddMenu(new Valraria.Web.UI.TopMenu(m_StrResMgr.GetString(-1, "MNU_ABOOK_EDIT"), "../images/header/dd/edit_ico.gif"));
            this.AddMenu(new Valraria.Web.UI.TopMenu(m_StrResMgr.GetString(-1, "MNU_ABOOK_VIEW"), "../images/header/dd/view_ico.gif"));
            this.AddMenu(new Valraria.Web.UI.TopMenu(m_StrResMgr.GetString(-1, "MNU_ABOOK_SEARCH"), "../images/header/dd/search_ico.gif"));
            this.AddMenu(new Valraria.Web.UI.TopMenu(m_StrResMgr.GetString(-1, "MNU_ABOOK_ACTIONS"), "../images/header/dd/actions_ico.gif"));
            this.AddMenu(new Valraria.Web.UI.TopMenu(m_StrResMgr.GetString(-1, "MNU_ABOOK_PRINT"), "../images/header/dd/print_ico.gif"));
            this.pageSectionName = m_StrResMgr.GetString(-1, "GEN_SHORTCUT_TITLE_AB");


            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
            //Do this at the end, so it would have a chance to override what was done thus far.
            base.LoadCustomActions("ddmenulist3");
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.PanelPostBack += new Valraria.Web.UI.MaxPage.PanelPostBackEventHandler(this.AddressBook_PanelPostBack);
            this.MenuPostBack += new Valraria.Web.UI.MaxPage.MenuPostBackEventHandler(this.AddressBook_MenuPostBack);
            this.PersonalizePostBack += new Valraria.Web.UI.MaxPage.PersonalizePostBackEventHandler(this.AddressBook_PersonalizePostBack);
            this.LoadComplete += new EventHandler(AddressBook_LoadComplete);
        }
        #endregion

        private void abGrid_ColumnSetupChange(object sender, EventArgs e)
        {
            ColumnSetupSelection cs = new ColumnSetupSelection(this);
            this.ForceReadFlag = true;
            this.FillGrid();
        }

        private void abGrid_RecPerPageChange(object sender, EventArgs e)
        {
            this.FillGrid();
        }

        private void AddressBook_PanelPostBack()
        {
            this.FillGrid();
        }

        /// <summary>
        /// Builds the status text. An empty table gives the no-record message. Otherwise
        /// GEN_AB_ROW_DISPLAYED is formatted with the row count, an "s" when there is more than one
        /// row, and the per-type texts joined with ", ". Example: 3 rows give count 3 and suffix
        /// "s"; 1 row gives suffix "".
        /// </summary>
        private String PrepareStatusLine(DataTable tblEntries)
        {
            String result = m_StrResMgr.GetString(-1, "MSG_ABOOK_NO_RECORD_FOUND");
            String firstPart = "";
            if (tblEntries.Rows.Count < 1)
            {
                return result;
            }
            StatusItem[] statusItems = new StatusItem[]{
								   new StatusItem("Company", m_StrResMgr.GetString(-1, "GEN_STATUS_CO_SINGULAR"), m_StrResMgr.GetString(-1, "GEN_STATUS_CO_PLURAL")),
								   new StatusItem("Individual", m_StrResMgr.GetString(-1, "GEN_STATUS_IND_SINGULAR"), m_StrResMgr.GetString(-1, "GEN_STATUS_IND_PLURAL")),
								   new StatusItem("Contact", m_StrResMgr.GetString(-1, "GEN_STATUS_CONTACT_SINGULAR"), m_StrResMgr.GetString(-1, "GEN_STATUS_CONTACT_PLURAL")),
							   };

            foreach (DataRow row in tblEntries.Rows)
            {
                for (int i = 0; i < statusItems.Length; i++)
                {
                    // The entry type is read from the second column, and the "_Lead" suffix is
                    // removed so leads count with their base type. Each row is offered to the
                    // items in order until one accepts it. A row whose type is not a string is
                    // counted by no item but still counts in the total.
                    String ab_type = row[1] as string;

                    if (ab_type != null && statusItems[i].Add(ab_type.Replace("_Lead", "")))
                        break;
                }
            }
            for (int i = 0; i < statusItems.Length; i++)
            {
                // A separator is added only when both the text so far and the next text are
                // non-empty, so an empty item leaves no stray comma.
                if (statusItems[i].Text != "" && firstPart != "")
                {
                    firstPart += ", ";
                }
                firstPart += statusItems[i].Text;
            }
            String suffix = "";
            if (tblEntries.Rows.Count > 1)
            {
                suffix = "s";
            }
            result = String.Format(m_StrResMgr.GetString(-1, "GEN_AB_ROW_DISPLAYED"), tblEntries.Rows.Count, suffix, firstPart);
            return result;
        }

        /// <summary>
        /// Adds (bIsAdd true) or removes the session's address book keys on a favorite list. The
        /// mode and list key come from two session values that are removed straight away, so each
        /// stored request is used once. Only mode "ALL" collects keys, from
        /// SessionVars.GetArrayListOfAddressBookKeys; any other mode leaves the key list empty and
        /// nothing changes.
        /// </summary>
        private void ModifyFavoriteList(bool bIsAdd)
        {
            ArrayList entryKeys = new ArrayList();
            string keyMode = "";
            string listKey = "";

            try
            {
                // A missing session value makes ToString throw, and the catch turns that into "".
                keyMode = Session["favoriteListModifyKeyMode"].ToString();
            }
            catch (Exception)
            {
                keyMode = "";
            }
            try
            {
                listKey = Session["favoriteListModifyListKey"].ToString();
            }
            catch (Exception)
            {
                listKey = "";
            }
            try
            {
                Session.Remove("favoriteListModifyKeyMode");
            }
            catch (Exception)
            {
            }
            try
            {
                Session.Remove("favoriteListModifyListKey");
            }
            catch (Exception)
            {
            }

            if (keyMode.CompareTo("ALL") == 0)
            {
                ArrayList allKeys = SessionVars.GetArrayListOfAddressBookKeys(Session);
                for (int i = 0; i < allKeys.Count; i++)
                {
                    entryKeys.Add(allKeys[i].ToString());
                }
            }

            // Both a non-empty key list and a list key are needed, and the grid is then marked for
            // a fresh read.
            if (0 < entryKeys.Count && 0 < listKey.Length)
            {
                FavoriteListAccess favAccess = this.Master.CreateFavoriteListAccess(LoginString);
                if (bIsAdd)
                {
                    favAccess.AddEntriesToFavoriteList(listKey, entryKeys);
                }
                else
                {
                    favAccess.RemoveEntriesFromFavoriteList(listKey, entryKeys);
                }
                this.ForceReadFlag = true;
            }
        }

        /// <summary>
        /// Runs the server side of a menu command and then rebinds the grid for every command,
        /// including ones with no case here.
        /// </summary>
        private void AddressBook_MenuPostBack(string menuId)
        {
            switch (menuId)
            {
                case "EDIT__DELETE":
                    DeleteEntries();
                    break;
                case "ADDTO_FAVLIST":
                    ModifyFavoriteList(true);
                    break;
                case "REMFR_FAVLIST":
                    ModifyFavoriteList(false);
                    break;
                // These commands need no server work here and go straight to the rebind.
                case "VIEW_FAVLIST":
                case "VIEW_COLUMNSETUP":
                case "ACTION_WRITEEMAIL":
                    break;
                case "MAKE_SELECTED_LIST_CURRENT":
                    // Undo search brings back the list shown before.
                    Session[SessionVars.SaveListForUndoFlag] = true;
                    Valraria.Employee.Common.MakeSelectedListCurrent(this, "abGrid", SearchStringSessionID, ScriptHolder, "ddmenucmd008");
                    break;
                case "CLEAR_LIST":
                    DoClearList = true;
                    // The grid reads the search that finds no entry; Undo search brings the list back.
                    Session[SearchStringSessionID] = HandleClearView("");
                    Session[SessionVars.SaveListForUndoFlag] = true;
                    break;
            }
            this.FillGrid();
        }

        /// <summary>
        /// Left empty so controls can render outside a server form without the base check throwing
        /// HttpException.
        /// </summary>
        public override void VerifyRenderingInServerForm(Control control)
        {
        }

        private void DeleteEntries()
        {
            // The entries ticked in the list, else the chosen one.
            foreach (string key in MaxGrid2.ChosenKeysOf(this, abGrid.UniqueID))
            {
                DeleteEntry(key);
            }
        }

        /// <summary>
        /// Deletes one entry when the user holds the delete right and full access to that entry;
        /// the recent-entries refresh flag is set before the delete. Without the delete right, or
        /// with no current user, an entry with full access only marks the grid for a fresh read and
        /// is not deleted. An entry without full access changes nothing.
        /// </summary>
        private void DeleteEntry(string key)
        {
            // Created here if no earlier step of this request has created it.
            if (abAccess == null)
            {
                abAccess = this.Master.CreateAbEntryAccess(LoginString);
            }

            if (CurrentUser != null && CurrentUser.Rights.AbEntryDelete.Value)
            {
                if (abAccess.IsFullAccessGranted(key))
                {
                    Session["recentAbEntriesRefresh"] = bool.TrueString;
                    abAccess.Delete(key);
                    this.ForceReadFlag = true;
                }
            }
            else if (abAccess.IsFullAccessGranted(key))
            {
                this.ForceReadFlag = true;
            }
        }

        private void AddressBook_PersonalizePostBack()
        {
            this.FillGrid();
        }

        private void abGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            // The new sort comes from the clicked column together with the current SortExpression.
            SortExpression = new SortExpressionManager(e, SortExpression).SortExpression;
            this.FillGrid();
        }

        private void abGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            KeyManager.Update(1, "");
            this.FillGrid();
        }

        /// <summary>
        /// Maps each entry type, with and without the "_Lead" suffix, to its grid icon path. A new
        /// table is built on each call.
        /// </summary>
        private Hashtable TypeIcons()
        {
            Hashtable icons = new Hashtable();
            icons.Add("Company", "../images/AbGrid/ico_company.gif");
            icons.Add("Contact", "../images/AbGrid/ico_contact.gif");
            icons.Add("Individual", "../images/AbGrid/ico_individual.gif");
            icons.Add("Company_Lead", "../images/AbGrid/lead_company.gif");
            icons.Add("Contact_Lead", "../images/AbGrid/lead_contact.gif");
            icons.Add("Individual_Lead", "../images/AbGrid/lead_individual.gif");
            return icons;
        }

        /// <summary>
        /// Removes the menu commands the current user has no right to use. A command can be removed
        /// by more than one rule; EDIT_TERRITORY_MANAGEMENT goes when the user lacks the read,
        /// sales-manager or modify right.
        /// </summary>
        private void DisableMenus()
        {
            if (0 < CurrentUser.Details.EmailAddress.ToString().Trim().Length)
            {
                LiteralControl activateMail = new LiteralControl("<script>emailOk = true;</script>");
                this.Controls.Add(activateMail);
            }

            // Session["isFullTextSearchingDocs"] must hold "True" or "False" text in any case;
            // bool.Parse throws on other text, and ToString throws on a missing value.
            if (!bool.Parse(Session["isFullTextSearchingDocs"].ToString()))
            {
                this.RemoveAccessToMenuCommand("SEARCH_DOCUMENTS");
            }

            // Without the read right, every search command goes, together with each entry of
            // MenusToDisable.
            if (!CurrentUser.Rights.AbEntryRead.Value)
            {
                this.RemoveAccessToMenuCommand("UNDO_SEARCH");
                this.RemoveAccessToMenuCommand("UNDO_CLEAR");
                this.RemoveAccessToMenuCommand("REPEAT_ALL_FIELDS");
                this.RemoveAccessToMenuCommand("ddmenucmd201");
                this.RemoveAccessToMenuCommand("ddmenucmd202");
                this.RemoveAccessToMenuCommand("ddmenucmd203");
                this.RemoveAccessToMenuCommand("ddmenucmd204");
                this.RemoveAccessToMenuCommand("ddmenucmd205");
                this.RemoveAccessToMenuCommand("ddmenucmd206");
                this.RemoveAccessToMenuCommand("ddmenucmd207");
                this.RemoveAccessToMenuCommand("ddmenucmd208");
                this.RemoveAccessToMenuCommand("ddmenucmd209");
                this.RemoveAccessToMenuCommand("ddmenucmd210");
                this.RemoveAccessToMenuCommand("ddmenucmd211");
                this.RemoveAccessToMenuCommand("ddmenucmd212");
                this.RemoveAccessToMenuCommand("ddmenucmd213");
                this.RemoveAccessToMenuCommand("ddmenucmd214");
                this.RemoveAccessToMenuCommand("ddmenucmd215");
                this.RemoveAccessToMenuCommand("SEARCH_NOTES");
                this.RemoveAccessToMenuCommand("SEARCH_DOCUMENTS");
                this.RemoveAccessToMenuCommand("EDIT_TERRITORY_MANAGEMENT");

                if (MenusToDisable != null)
                {
                    for (int i = 0; i < MenusToDisable.Count; i++)
                    {
                        this.RemoveAccessToMenuCommand(MenusToDisable[i] as string);
                    }
                }
            }

            if (!CurrentUser.Rights.AbEntryDelete.Value)
            {
                this.RemoveAccessToMenuCommand("EDIT__DELETE");
            }

            if (!CurrentUser.Rights.SalesManager.Value)
            {
                this.RemoveAccessToMenuCommand("EDIT_TERRITORY_MANAGEMENT");
            }

            // Without the insert right, all six add commands go, the lead variants included.
            if (!CurrentUser.Rights.AbEntryInsert.Value)
            {
                this.RemoveAccessToMenuCommand("EDIT_ADDCOMPANY");
                this.RemoveAccessToMenuCommand("EDIT_ADDINDIVIDUAL");
                this.RemoveAccessToMenuCommand("EDIT_ADDCONTACT");
                this.RemoveAccessToMenuCommand("EDIT_ADDCOMPANYLEAD");
                this.RemoveAccessToMenuCommand("EDIT_ADDINDIVIDUALLEAD");
                this.RemoveAccessToMenuCommand("EDIT_ADDCONTACTLEAD");
            }

            if (!CurrentUser.Rights.AbEntryModify.Value)
            {
                this.RemoveAccessToMenuCommand("EDIT_TERRITORY_MANAGEMENT");
            }

            if (!CurrentUser.Rights.OpportunityInsert.Value)
            {
                this.RemoveAccessToMenuCommand("ACTION_CREATEOPP");
            }

            if (!CurrentUser.Rights.CustomerServiceInsert.Value)
            {
                this.RemoveAccessToMenuCommand("ACTION_CREATECASE");
            }

            // Moving a contact needs the insert, modify and delete rights together.
            if (!CurrentUser.Rights.AbEntryInsert.Value || !CurrentUser.Rights.AbEntryModify.Value || !CurrentUser.Rights.AbEntryDelete.Value)
            {
                this.RemoveAccessToMenuCommand("MOVE_SELECTED_CONTACT");
            }

            // Global edit needs AllowGlobalEdit plus at least one of AbEntryModify, UdfModify,
            // UdfInsert or UdfDelete.
            if (!CurrentUser.Rights.AllowGlobalEdit.Value ||
                (!CurrentUser.Rights.AbEntryModify.Value && !CurrentUser.Rights.UdfModify.Value &&
                 !CurrentUser.Rights.UdfInsert.Value && !CurrentUser.Rights.UdfDelete.Value))
            {
                this.RemoveAccessToMenuCommand("EDIT__GLOBAL_EDIT");
            }

            if (!CurrentUser.Rights.ActionPlanLibRead.Value)
            {
                this.RemoveAccessToMenuCommand("ACTION_SCHEDULEACTIONPLAN");
            }
        }
    }
}
