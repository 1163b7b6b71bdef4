/*
 * Builds the mobile portal's navigation page and runs its quick search form. Each load may first
 * turn off customized strings from a query-string switch, then checks access and fills the
 * localized texts from the session's string manager. It fills per-session caches once and clears
 * the section back links. Each section's icon, spacer label and link are shown or hidden by the
 * user's rights and by device flags kept in session, and Windows CE devices get the controls
 * rebuilt as HTML tables. On postback the company and last-name boxes become a search string that
 * is stored in session before a redirect to the search results page. A blank form records an error
 * mode in session, and the next load shows that mode once and then clears it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.MobileControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.Wireless
{
    public partial class PortalNav : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.Profile.DefaultProfile Profile => (System.Web.Profile.DefaultProfile)Context.Profile;
        protected ASP.global_asax ApplicationInstance => (ASP.global_asax)Context.ApplicationInstance;
        /// <summary>
        /// Localized texts set in SetInterfaceStrings before its DataBind call, so any binding
        /// expression on the page that reads them sees the localized value rather than the empty
        /// default.
        /// </summary>
        protected string interfaceStringNavigation = "";
        protected string interfaceStringABook = "";
        protected string interfaceStringOpps = "";
        protected string interfaceStringCSCases = "";
        protected string interfaceStringCal = "";
        protected string interfaceStringCLibrary = "";
        protected string interfaceStringDashboards = "";
        protected string interfaceStringMaxMobile = "";
        protected string interfaceStringQuickSearch = "";
        protected string interfaceStringCreateShortcut = "";
        protected string interfaceStringSearchCoByName = "";
        protected string interfaceStringSearchPersonByLName = "";
        protected string interfaceStringLogout = "";

        /// <summary>
        /// Taken from session in SetInterfaceStrings and reused later in Page_Load for the
        /// mandatory-fields message, so SetInterfaceStrings must run before any search error text
        /// is built.
        /// </summary>
        private StrResourceMgr m_StrMgr = null;
        /// <summary>
        /// Assigned in DoStartOptionListsThread and shared by every ReadOptionList call, so it must
        /// be set before the first option list is read.
        /// </summary>
        private OptionAccess m_OptionAccess;

        /// <summary>
        /// Needs a StrResourceMgr in session under StringResourceManager; a missing entry casts to
        /// null and the first GetString call throws.
        /// </summary>
        private void SetInterfaceStrings()
        {
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
            this.interfaceStringNavigation = m_StrMgr.GetString(-1, "GEN_PORTAL_NAV");
            this.interfaceStringABook = m_StrMgr.GetString(-1, "GEN_PORTAL_ABOOK");
            this.interfaceStringOpps = m_StrMgr.GetString(-1, "GEN_PORTAL_OPPS");
            this.interfaceStringCSCases = m_StrMgr.GetString(-1, "GEN_PORTAL_CSCASES");
            this.interfaceStringCal = m_StrMgr.GetString(-1, "GEN_PORTAL_CAL");
            this.interfaceStringCLibrary = m_StrMgr.GetString(-1, "GEN_PORTAL_CLIBRARY");
            this.interfaceStringDashboards = m_StrMgr.GetString(-1, "GEN_PORTAL_DASHBOARDS");
            this.interfaceStringMaxMobile = m_StrMgr.GetString(-1, "GEN_PORTAL_MAXMOBILE");
            this.interfaceStringQuickSearch = m_StrMgr.GetString(-1, "GEN_PORTAL_QUICK_SEARCH");
            this.interfaceStringSearchCoByName = m_StrMgr.GetString(-1, "GEN_PORTAL_SEARCH_CO_BY_NAME");
            this.interfaceStringSearchPersonByLName = m_StrMgr.GetString(-1, "GEN_PORTAL_SEARCH_PERSON_BY_LNAME");
            this.interfaceStringCreateShortcut = m_StrMgr.GetString(-1, "GEN_PORTAL_CREATE_SHORTCUT");
            this.btnSearch.Text = m_StrMgr.GetString(-1, "GEN_TXT_SEARCH");
            this.logoutLink.Text = m_StrMgr.GetString(-1, "GEN_PORTAL_LOGOUT");
            // Binding happens after every text is assigned; calling DataBind earlier would bind
            // the empty initial strings.
            DataBind();
        }

        /// <summary>
        /// The order matters: the customization switch, access check, texts, caches, back links,
        /// control visibility, error display, and finally the postback search that may redirect
        /// away.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Turns page tracing off for this page whatever the application's trace setting is.
            Trace.IsEnabled = false;

            // this is to seek out the hidden back door where you can
            // turn off customization

            string strTurnOffCustomization = "";

            // Only OFF or NO in any letter case, or exactly 0, match; for example
            // CustomStrings=off upper-cases to OFF and matches, while CustomStrings=false is
            // ignored and the session is left unchanged.
            if( this.Request.QueryString["CustomStrings"] != null )
            {
                strTurnOffCustomization = this.Request.QueryString["CustomStrings"];
                if( (strTurnOffCustomization.ToUpper() == "OFF") ||
                    (strTurnOffCustomization == "0") ||
                    (strTurnOffCustomization.ToUpper() == "NO") )
                {
                    // turn off customization
                    Session["_CUSTOMIZATION_ON"] = false;
                    string loginPassChain = SessionManagement.LoginString(this);
                    SessionManagement.ABMaster(this).ClearCustomizationStrs(loginPassChain);
                }
            }

            // The rest of the method reads the current user's rights with no null check, so the
            // access check has to come first.
            SessionManagement.CheckAccess(this);
            SetInterfaceStrings();

            // Does real work only while the session's caching flags are missing, so usually only
            // the first visit in a session pays for the loads.
            CacheStuff();

            // One call per section key; a new section with its own default page would need its
            // back-link key cleared here as well.
            BackLinkManagement.Clear(this, "blABDefaultPage");
            BackLinkManagement.Clear(this, "blOppDefaultPage");
            BackLinkManagement.Clear(this, "blCSCaseDefaultPage");
            BackLinkManagement.Clear(this, "blCalDefault");
            BackLinkManagement.Clear(this, "blCLibraryDefaultPage");
            BackLinkManagement.Clear(this, "blMaxMobileSyncDefaultPage");

            User user = SessionManagement.CurrentUser(this);
            string loginString = SessionManagement.LoginString(this);
            // Convert.ToBoolean returns false for a null object, so a device flag that was never
            // put in session counts as not being that device.
            bool IsSafari = Convert.ToBoolean(Session["__IsSafari__"]);
            bool IsWinCEIE = Convert.ToBoolean(Session["__IsWinCEIE__"]);
            bool IsAndroid = Convert.ToBoolean(Session["__IsAndroid__"]);
            bool IsBB = Convert.ToBoolean(Session["__IsBB__"]);
            bool IsBB9530 = Convert.ToBoolean(Session["__IsBB9530__"]);
            
            // layout for windows mobile devices
            if (IsWinCEIE) 
            {
                // Runs before the icon and visibility settings below, which still apply because
                // the same control objects are moved, not copied.
                this.DrawLayoutTable();
            }

            // the additional space under the icon is for safari alignment only
            if (IsSafari)
            {
                // for non-link ctrls, insert spaces to separate search controls
                int position = this.Form1.Controls.IndexOf(this.imgIconLogout);
                // The insert lands just before the logout icon. The index for the second insert is
                // looked up again because the first insert has moved every later control one place
                // down.
                this.Form1.Controls.AddAt( position, new System.Web.UI.LiteralControl("<br />"));

                position = this.Form1.Controls.IndexOf(this.lblQuickSearch);
                this.Form1.Controls.AddAt( position, new System.Web.UI.LiteralControl("<br />"));
            }

            // icon images
            // for iPhone and non-safari browsers, use Alignment.Left
            // becos' args passed to constructor is ignored for these devices
            this.imgIconABook.ImageUrl = ( IsSafari || IsAndroid || IsBB9530 ) ? "Content/ABook/Images/ico_AB_ipho.gif" : "Content/ABook/Images/navpage_ico_abook.gif";
            this.imgIconABook.AlternateText = "";
            this.imgIconABook.Alignment= System.Web.UI.MobileControls.Alignment.Left;
            // Without read rights the icon, spacer label and link are hidden together, so no lone
            // icon or gap is left in the list.
            if ( !(user.Rights.AbEntryRead.Value) )
            {
                this.imgIconABook.Visible = false;
                this.lblABookSpace.Visible = false;
                this.linkABook.Visible = false;
            }

            this.imgIconOpportunity.ImageUrl = ( IsSafari || IsAndroid || IsBB9530 ) ? "Content/ABook/Images/ico_OPP_ipho.gif" : "Content/ABook/Images/navpage_ico_opportunity.gif";
            this.imgIconOpportunity.AlternateText = "";
            this.imgIconOpportunity.Alignment= System.Web.UI.MobileControls.Alignment.Left;
            if ( !(user.Rights.OpportunityRead.Value) )
            {
                this.imgIconOpportunity.Visible = false;
                this.lblOpportunitySpace.Visible = false;
                this.linkOpportunities.Visible = false;
            }

            this.imgIconCSCases.ImageUrl = ( IsSafari || IsAndroid || IsBB9530 ) ? "Content/ABook/Images/ico_Cscases_ipho.gif" : "Content/ABook/Images/navpage_ico_cscases.gif";
            this.imgIconCSCases.AlternateText = "";
            this.imgIconCSCases.Alignment= System.Web.UI.MobileControls.Alignment.Left;
            if ( !(user.Rights.CustomerServiceRead.Value) )
            {
                this.imgIconCSCases.Visible = false;
                this.lblCSCasesSpace.Visible = false;
                this.linkCSCases.Visible = false;
            }

            // No rights check follows for the calendar, so this method never hides its row.
            this.imgIconCalendar.ImageUrl = ( IsSafari || IsAndroid || IsBB9530 ) ? "Content/ABook/Images/ico_Calendar_ipho.gif" : "Content/ABook/Images/navpage_ico_calendar.gif";
            this.imgIconCalendar.AlternateText = "";
            this.imgIconCalendar.Alignment= System.Web.UI.MobileControls.Alignment.Left;

            this.imgIconCLibrary.ImageUrl = ( IsSafari || IsAndroid || IsBB9530 ) ? "Content/ABook/Images/ico_CLibrary_ipho.gif" : "Content/ABook/Images/navpage_ico_clibrary.gif";
            this.imgIconCLibrary.AlternateText = "";
            this.imgIconCLibrary.Alignment= System.Web.UI.MobileControls.Alignment.Left;
            if ( !( user.Rights.CompanyLibraryRead.Value) )
            {
                this.imgIconCLibrary.Visible = false;
                this.lblCLibrarySpace.Visible = false;
                this.linkCLibrary.Visible = false;
            }

            this.imgIconDashboards.ImageUrl = ( IsSafari || IsAndroid || IsBB9530 ) ? "Content/ABook/Images/ico_Dashboards_ipho.gif" : "Content/ABook/Images/ico_Dashboards.gif";
            this.imgIconDashboards.AlternateText = "";
            this.imgIconDashboards.Alignment= System.Web.UI.MobileControls.Alignment.Left;
            // Dashboards need the session-level availability and, when a current database name
            // exists, the global per-database switch too. With a null database name the session
            // check alone decides, and with availability false the database is never queried.
            Boolean bDashboardAllowed = SessionManagement.IsDashboardsSectionAvailable(this);
            
            String databaseName   = SessionManagement.ABMaster(this).GetCurrentSqlDatabaseName();
            if (databaseName != null)
            {
                if (bDashboardAllowed)
                {
                    // Check whether the Dashboards are activated at Database level in global database columns
                    GlobalAccess dbKeyObj = new GlobalAccess();
                    bDashboardAllowed = dbKeyObj.IsDashboardEnabled(databaseName);
                }
            }
            if (!bDashboardAllowed)
            {
                this.imgIconDashboards.Visible = false;
                this.lblDashboardsSpace.Visible = false;
                this.linkDashboards.Visible = false;
            }

            // Like the calendar, the settings row is not gated by rights here.
            this.imgIconMaxMobileSettings.ImageUrl = ( IsSafari || IsAndroid || IsBB9530 ) ? "Content/ABook/Images/ico_MaxMobile_ipho.gif" : "Content/ABook/Images/navpage_ico_syncPreference.gif";
            this.imgIconMaxMobileSettings.AlternateText = "";
            this.imgIconMaxMobileSettings.Alignment= System.Web.UI.MobileControls.Alignment.Left;

            String sUserAgent = System.Web.HttpContext.Current.Request.UserAgent;

            // The shortcut and logout icons use one image for every device type.
            this.imgIconCreateShortcut.ImageUrl = "Content/ABook/Images/ico_BBShortcut.gif";
            this.imgIconCreateShortcut.AlternateText = "";
            this.imgIconCreateShortcut.Alignment = System.Web.UI.MobileControls.Alignment.Left;

            this.imgIconLogout.ImageUrl = "Content/ABook/Images/navpage_ico_logout.gif";
            this.imgIconLogout.AlternateText = "";
            this.imgIconLogout.Alignment = System.Web.UI.MobileControls.Alignment.Left;

            // Both parent names are reset to empty on every visit to this page, postbacks
            // included.
            Session["__cscase_parentname"] = "";
            Session["__opp_parentname"] = "";

            // Quick Search stuff

            String errMode = "";
            // When no error was flagged the entry is null and ToString throws, which the catch
            // turns into an empty mode. When an error was flagged it is removed at once, so the
            // message appears on one load only.
            try
            {
                errMode = Session["__navpage_errormode"].ToString();
                Session.Remove("__navpage_errormode");
            }
            catch (Exception)
            {
                errMode = "";
            }

            // Any non-empty mode counts, whether it is Mandatory1 from a blank form or Mandatory2
            // from an empty search string on an earlier postback.
            if ((0 < errMode.Length))
            {
                this.lblSearchError.Visible = true;
                this.lblSearchError.Text = "* " + this.m_StrMgr.GetString(-1, "MSG_NAV_PAGE_SEARCH_FLDS_MANDATORY");
                this.btnSearch.Visible = true;
            }
            else
            {
                this.lblSearchError.Visible = false;
                this.lblSearchError.Text = "";
            }

            if (this.IsPostBack)
            {
                // A blank form shows the message now and also stores Mandatory1, so the following
                // load shows it once more before clearing it. The return skips building a search.
                if ((this.txtSearchCompanyName.Text.Length == 0)
                            && (this.txtSearchLastName.Text.Length == 0))
                {
                    Session["__navpage_errormode"] = "Mandatory1";
                    this.lblSearchError.Visible = true;
                    this.lblSearchError.Text = "* " + this.m_StrMgr.GetString(-1, "MSG_NAV_PAGE_SEARCH_FLDS_MANDATORY");
                    this.btnSearch.Visible = true;
                    return;
                }

                bool bSearchByLastName = (0 < this.txtSearchLastName.Text.Length);
                bool bSearchByCompanyName = (0 < this.txtSearchCompanyName.Text.Length);

                // Return-all holds only when both boxes are exactly "*". A single "*" with the
                // other box empty goes to that field's own LIKE branch with the pattern "%".
                bool bReturnAll = ((0 == (this.txtSearchLastName.Text.CompareTo("*")))
                                   && (0 == (this.txtSearchCompanyName.Text.CompareTo("*"))));

                // Each "*" becomes "%", one "%" is appended for a prefix match, and a doubled "%%"
                // is then folded. For example "Sm*" gives "Sm%%" and then "Sm%", "Smith" gives
                // "Smith%", and an empty box gives "%".
                String keyFieldLName = this.txtSearchLastName.Text.Replace("*", "%");
                keyFieldLName = (keyFieldLName + "%");

                String keyFieldCompName = this.txtSearchCompanyName.Text.Replace("*", "%");
                keyFieldCompName = (keyFieldCompName + "%");

                keyFieldLName = keyFieldLName.Replace("%%", "%");
                keyFieldCompName = keyFieldCompName.Replace("%%", "%");

                // Session.Add replaces an existing key, so a repeat search overwrites the earlier
                // flag and search string instead of failing.
                this.Session.Add("__ab_srchshph", true);
                string searchString = "";

                // Return-all is tested first because "*" in both boxes would otherwise fall into
                // the two-field AND branch. A last name alone matches every entry type by
                // LastName, while a company name alone is limited to Company entries.
                if (bReturnAll)
                {
                    searchString = Search.OR(Search.EQ("AbEntryType", "Company"),
                                            Search.EQ("AbEntryType", "Individual"),
                                            Search.EQ("AbEntryType", "Contact"));
                }
                else if (bSearchByLastName && bSearchByCompanyName)
                {
                    searchString = Search.AND(Search.LIKE("LastName", keyFieldLName),
                                                    Search.LIKE("CompanyName", keyFieldCompName));
                }
                else if (bSearchByLastName == true)
                {
                    searchString = Search.LIKE("LastName", keyFieldLName);
                }
                else if (bSearchByCompanyName == true)
                {
                    searchString = Search.AND(Search.EQ("AbEntryType", "Company"),
                                                  Search.LIKE("CompanyName", keyFieldCompName));
                }

                // An empty string here stores Mandatory2 without a redirect, and the page renders
                // normally with the message shown on the next load.
                if (searchString.CompareTo(string.Empty) != 0)
                {
                    // Removing __ab_contactsearch leaves this address-book search string as the
                    // only search held in session when the redirect happens.
                    this.Session.Add("__ab_srchstr", searchString);
                    this.Session.Remove("__ab_contactsearch");
                    // only one type of search handled by SearchResults.aspx
                        RedirectToMobilePage("Content/ABook/SearchResults.aspx");
                        return;
                }
                else 
                    Session["__navpage_errormode"] = "Mandatory2";
                
            }
        }

        /// <summary>
        /// Adding a control that already has a parent moves it, so each control is taken from its
        /// markup position and appended to the end of Form1 in this order, wrapped in literal table
        /// tags. The shortcut icon and link are not moved. The spacer labels are hidden because
        /// table cells now separate each icon from its link.
        /// </summary>
        private void DrawLayoutTable() {
        this.Form1.Controls.Add( this.header );

        this.Form1.Controls.Add( new System.Web.UI.LiteralControl("<table>") );
        DrawLinkTableRow( this.imgIconABook, this.linkABook );
        DrawLinkTableRow(this.imgIconOpportunity, this.linkOpportunities );
        DrawLinkTableRow(this.imgIconCSCases, this.linkCSCases );
        DrawLinkTableRow( this.imgIconCalendar, this.linkCalendar );
        DrawLinkTableRow( this.imgIconCLibrary, this.linkCLibrary);
        DrawLinkTableRow( this.imgIconDashboards, this.linkDashboards);
        DrawLinkTableRow( this.imgIconMaxMobileSettings, this.linkMaxMobileSettings);
        this.Form1.Controls.Add( new System.Web.UI.LiteralControl("</table>") );

        this.Form1.Controls.Add( this.lblQuickSearch );
        this.Form1.Controls.Add( this.lblSearchCompany );
        this.Form1.Controls.Add( this.txtSearchCompanyName );
        this.Form1.Controls.Add( this.lblSearchPeople );
        this.Form1.Controls.Add( this.txtSearchLastName );
        this.Form1.Controls.Add( this.lblSearchError );
        this.Form1.Controls.Add( this.btnSearch );

        this.Form1.Controls.Add( new System.Web.UI.LiteralControl("<table>") );
        DrawLinkTableRow( this.imgIconLogout, this.logoutLink );
        this.Form1.Controls.Add( new System.Web.UI.LiteralControl("</table>") );

        this.lblABookSpace.Visible = false;
        this.lblCalendarSpace.Visible = false;
        this.lblCLibrarySpace.Visible = false;
        this.lblCSCasesSpace.Visible = false;
        this.lblOpportunitySpace.Visible = false;
        this.lblMaxMobileSettingsSpace.Visible = false;
        this.lblDashboardsSpace.Visible = false;
        this.lblLogoutSpace.Visible = false;
        }
  
        /// <summary>
        /// Writes one table row with the icon in the first cell and the link in the second, using
        /// literal tags around the moved controls.
        /// </summary>
        private void DrawLinkTableRow( Control img, Control link)
        {
            this.Form1.Controls.Add( new System.Web.UI.LiteralControl("<tr>") );
            this.Form1.Controls.Add( new System.Web.UI.LiteralControl("<td>") );
            this.Form1.Controls.Add( img );
            this.Form1.Controls.Add( new System.Web.UI.LiteralControl("</td>") );
            this.Form1.Controls.Add( new System.Web.UI.LiteralControl("<td>") );
            this.Form1.Controls.Add( link );
            this.Form1.Controls.Add( new System.Web.UI.LiteralControl("</td>") );
            this.Form1.Controls.Add( new System.Web.UI.LiteralControl("</tr>") );
        }

        /// <summary>
        /// Each cache has its own session flag, so a cache that failed or was skipped is retried on
        /// later loads without reloading the ones already done. Column setups run on the request
        /// thread, while the other two go through StartCachingThread.
        /// </summary>
        private void CacheStuff()
        {
            if( Session["portalnavcachingisdone"] == null )
            {
                StartCachingThread( new System.Threading.ThreadStart(DoStartUsersThread));
            }
            if( Session["portalnavoptionlistscachingisdone"] == null )
            {
                StartCachingThread( new System.Threading.ThreadStart(DoStartOptionListsThread));
            }
            if( Session["portalnavcolSetupscachingisdone"] == null )
            {
                DoStartColumnSetupsThread();
            }
        }

        private void StartCachingThread(System.Threading.ThreadStart CachingThreadStart)
        {
            // Any exception from the loader is caught and dropped inside the thread, so a failed
            // load neither ends the process nor reaches the page. The only trace it leaves is
            // whether the loader had set its flag.
            System.Threading.Thread CachingThread = new System.Threading.Thread(() => { try { CachingThreadStart(); } catch (Exception) { } });
            // A background thread does not keep the process alive. The request waits for it, so
            // the session is only used while the request is running.
            CachingThread.IsBackground = true;
            CachingThread.Start();
            // Join makes each call finish before the next starts, so the user load and the
            // option-list load never run at the same time.
            CachingThread.Join();
        }

        /// <summary>
        /// With no address book master in session this returns before setting the flag, so the next
        /// load tries again.
        /// </summary>
        private void DoStartUsersThread()
        {
            AddressBookMaster ABMaster = SessionManagement.ABMaster(this);
            String loginPassChain = SessionManagement.LoginString(this);
            if (ABMaster == null)
            {
                return;
            }

            // The flag is set before the slow load starts, so later page loads in this session do
            // not load the users again, even when this load fails.
            Session["portalnavcachingisdone"] = true;

            MaxData.GetUsersAndGroupsHashForGrids( this, ABMaster.CreateColumnSetupAccess( loginPassChain ) );
        }

        /// <summary>
        /// Called directly rather than on a thread, so any exception here reaches Page_Load. The
        /// flag is set first, so such a failure is not retried in this session.
        /// </summary>
        private void DoStartColumnSetupsThread()
        {
            if (SessionManagement.ABMaster(this) == null)
            {
                return;
            }

            Session["portalnavcolSetupscachingisdone"] = true;

            SessionManagement.GetAbEntryColumnSetupKey(this);
            SessionManagement.GetCSCaseColumnSetupKey(this);
            SessionManagement.GetOpportunityColumnSetupKey(this);
        }

        /// <summary>
        /// The flag is set only after the last list is read. If any read throws, the thread's catch
        /// drops the error, the flag stays unset, and the next load rereads every list.
        /// </summary>
        private void DoStartOptionListsThread()
        {
            AddressBookMaster ABMaster = SessionManagement.ABMaster(this);
            String loginPassChain = SessionManagement.LoginString(this);
            if (ABMaster == null)
            {
                return;
            }

            // Must be assigned before the ReadOptionList calls below, since they all pass this
            // field to MaxData.
            m_OptionAccess = ABMaster.CreateOptionAccess( loginPassChain );

            // The new entity objects serve only as a source of field descriptors to hand to
            // ReadOptionList.
            Contact contact = new Contact();
            ReadOptionList(contact.MrMs);
            ReadOptionList(contact.Position);

            Company company = new Company();
            ReadOptionList(company.Owner);
            ReadOptionList(company.ReadAccess);
            ReadOptionList(company.AccountManager);
            ReadOptionList(company.Department);
            ReadOptionList(company.Division);
            ReadOptionList(company.CurrentAddress.City);
            ReadOptionList(company.CurrentAddress.StateProvince);
            ReadOptionList(company.CurrentAddress.Country);
            ReadOptionList(company.Phone1Description);
            ReadOptionList(company.Phone2Description);
            ReadOptionList(company.Phone3Description);
            ReadOptionList(company.Phone4Description);
            ReadOptionList(company.EmailAddress1Description);
            ReadOptionList(company.EmailAddress2Description);
            ReadOptionList(company.EmailAddress3Description);

            Note note = new Note();
            ReadOptionList(note.Category);
            ReadOptionList(note.Owner);
            ReadOptionList(note.ReadAccess);
            ReadOptionList(note.Type);
            ReadOptionList(note.Category);

            Opportunity opp = new Opportunity();
            ReadOptionList(opp.RevenueCurrencyKey);

            Appointment appt = new Appointment();
            ReadOptionList(appt.Priority);

            Session["portalnavoptionlistscachingisdone"] = true;
        }

        /// <summary>
        /// Passes the page and the shared m_OptionAccess with each field, so it depends on
        /// DoStartOptionListsThread having set that field first.
        /// </summary>
        private void ReadOptionList(MxField field)
        {
            MaxData.ReadOptionList(this, m_OptionAccess, field);
        }

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Mobile Web Form Designer.
            //
            InitializeComponent();
            // The base call comes after designer setup, so Init handlers see the initialized page.
            base.OnInit(e);
        }

        /// <summary>
        ///    Required method for Designer support - do not modify
        ///    the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
    }
}
