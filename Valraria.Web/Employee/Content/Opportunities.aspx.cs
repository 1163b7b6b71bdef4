/*
 * Code-behind for a grid page of opportunities. OnInit takes the string resource manager from
 * session and builds the five top menus, and Page_Load then builds the status filter, loads
 * preferences, writes localized menu texts and client messages, and on a first GET attaches the
 * grid's data provider through FillGrid. Postbacks come back through the wired menu and
 * personalize events, plus the grid handlers, and each of these ends by calling FillGrid again.
 * Session carries the state between requests: the search string, the custom-search flag, the
 * chosen status filter, call and timer state, and a first-visit marker.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Collections.Generic;
using Valraria.Data;
using Valraria.Util;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Administrator;
using Valraria.Web.UI.MaxGrid;

namespace Valraria.Employee.Content
{
    /// <summary>
    /// IRequiresSessionState gives the page read and write access to session, which nearly every
    /// method here uses for its keys.
    /// </summary>
    public class Opportunities : MaxPage, IRequiresSessionState
    {
        #region Private members

        /// <summary>
        /// Name of the request field that GetSortExpression reads and that SortRecords registers as
        /// a hidden field, so the sort column round-trips between postbacks.
        /// </summary>
        private const string HiddenFieldForSorting = "oppSortExpr";
        /// <summary>
        /// Serves two purposes: it is the value stored under OppCustomSearchFlag when a search menu
        /// command runs, and it is the option value that AddCustomSearchOption adds to
        /// StatusFilter.
        /// </summary>
        private const string CUSTOM_SEARCH_DD_ID = "CUSTOM_SEARCH_DD_ID";
        private const string CSCustomSearchFlag = "__CSCustomSearchFlag";
        /// <summary>
        /// Session key for the custom-search flag: any non-empty string means a search from the
        /// Search menu is active, and ClearCustomSearch sets it back to empty.
        /// </summary>
        private const string OppCustomSearchFlag = "__OppCustomSearchFlag";

        /// <summary>
        /// Set from session in OnInit before any other method runs, because every localized text,
        /// including those in SetFilters, is fetched through it.
        /// </summary>
        private StrResourceMgr m_StrResMgr;
        /// <summary>
        /// Per-request sort column; empty unless the posted hidden sort field carried a value, and
        /// SortRecords falls back to a default column when it is empty.
        /// </summary>
        private string SortExpression;
        private Preferences prefs;

        // Variables for grid menus
        private OpportunityAccess oppAccess;

        /// <summary>
        /// A page instance lives for one request, so this is null on the first SetFilters call each
        /// time and the filter's options are rebuilt on every request.
        /// </summary>
        private MaxGridFilter StatusFilter;
        private MaxGridToolbarButton SalesStepsButton;
        private MaxGridToolbarButton OppAnalysisButton;
        private MaxGridToolbarButton ViewInAbButton;
        private MaxGridToolbarButton btnExportToExcel;
        private MaxGridToolbarButton btnExportToWord;
        private MaxGridToolbarButton btnAdvExportToExcel;

        #endregion

        #region Events and Methods

        /// <summary>
        /// FillGrid gives this grid its data provider; its UniqueID also prefixes the posted field
        /// that holds the current row key.
        /// </summary>
        protected Valraria.Web.UI.MaxGrid.MaxGrid2 oppGrid;

        /// <summary>
        /// Receives an object tag in Page_Load when any of the three integration settings is on.
        /// </summary>
        protected System.Web.UI.WebControls.PlaceHolder ActiveXHolder;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT__ADDNEW;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT__DELETE;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT__GLOBAL_EDIT;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_DEFAULTENTRY;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DEFAULT_NOTE;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EDIT_OPP_MONITORING;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd008;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd009;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd010;
        protected System.Web.UI.HtmlControls.HtmlGenericControl MAKE_SELECTED_LIST_CURRENT;
        protected System.Web.UI.HtmlControls.HtmlGenericControl VIEW_COLORINGRULES;
        protected System.Web.UI.HtmlControls.HtmlGenericControl VIEW_COLUMNSETUP;
        protected System.Web.UI.HtmlControls.HtmlGenericControl VIEW_FAVLISTS;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ADDTO_FAVLIST;
        protected System.Web.UI.HtmlControls.HtmlGenericControl REMFR_FAVLIST;
        protected System.Web.UI.HtmlControls.HtmlGenericControl CLEAR_LIST;
        protected System.Web.UI.HtmlControls.HtmlGenericControl UNDO_SEARCH;
        protected System.Web.UI.HtmlControls.HtmlGenericControl UNDO_CLEAR;
        protected System.Web.UI.HtmlControls.HtmlGenericControl REPEAT_ALL_FIELDS;
        protected System.Web.UI.HtmlControls.HtmlGenericControl LAST_CATALOG_SEARCHES;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Search_AllFields;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Status;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Search_CompanyIndividual;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Search_ContactName;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Objective;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Search_TeamName;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Leader;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Stage;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Rating;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Revenue;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Currency;
        protected System.Web.UI.WebControls.PlaceHolder phSearchCurrency;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Strategy;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Partner;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Competitor;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Search_CloseDate;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Reason;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Creator;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Search_Identification;
        protected System.Web.UI.HtmlControls.HtmlGenericControl SEARCH_NOTES;
        protected System.Web.UI.HtmlControls.HtmlGenericControl SEARCH_DOCUMENTS;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_MAKECALL;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_RECVCALL;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_TIMETASK;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_CREATEAPPT;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_CREATETASK;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_WRITEEMAIL;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_DRAWMAP;
        protected System.Web.UI.HtmlControls.HtmlGenericControl PRINT_COLUMNREPORT;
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
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentSortExpression;
        /// <summary>
        /// Tells client script whether a phone call is in progress: Page_Load writes "phoneCalled"
        /// or "phoneOver".
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidContactSwitched;
        /// <summary>
        /// Copied from the session value __timerStarted when that value exists.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidTimerStarted;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentColSetupKey;
        /// <summary>
        /// Passed to MakeSelectedListCurrent, which gets this panel to place its output in.
        /// </summary>
        protected System.Web.UI.WebControls.Panel ScriptHolder;

        /// <summary>
        /// Typed view of Context.Profile; the cast fails if the profile is of another type.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (global::System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Fills the text of each menu item from the resource manager and sends the client-side
        /// messages; it needs m_StrResMgr, which OnInit sets.
        /// </summary>
        private void SetInterfaceStrings()
        {
            EDIT__ADDNEW.InnerText = m_StrResMgr.GetString(-1, "MNU_ADD_APPT");
            EDIT__DELETE.InnerText = m_StrResMgr.GetString(-1, "MNU_DEL_SEL_ENTRIES");
            EDIT__GLOBAL_EDIT.InnerText = m_StrResMgr.GetString(-1, "MNU_GLOBAL_EDIT");
            EDIT_DEFAULTENTRY.InnerText = m_StrResMgr.GetString(-1, "MNU_DEFAULT_ENTRY");
            DEFAULT_NOTE.InnerText = m_StrResMgr.GetString(-1, "MNU_DEFAULT_NOTE");
            EDIT_OPP_MONITORING.InnerText = m_StrResMgr.GetString(-1, "MNU_OPP_MONITORING");
            ddmenucmd008.InnerText = m_StrResMgr.GetString(-1, "MNU_SEL_ALL_CURR_PAGE");
            ddmenucmd009.InnerText = m_StrResMgr.GetString(-1, "MNU_DISSELECT_ALL");
            ddmenucmd010.InnerText = m_StrResMgr.GetString(-1, "MNU_INV_SEL_CURR_PAGE");
            VIEW_COLORINGRULES.InnerText = m_StrResMgr.GetString(-1, "MNU_COLORING_RULES");
            VIEW_COLUMNSETUP.InnerText = m_StrResMgr.GetString(-1, "MNU_COL_SETUP");
            VIEW_FAVLISTS.InnerText = m_StrResMgr.GetString(-1, "MNU_FAV_LISTS");
            ADDTO_FAVLIST.InnerText = m_StrResMgr.GetString(-1, "MNU_ADD_TO_FAV_LIST");
            REMFR_FAVLIST.InnerText = m_StrResMgr.GetString(-1, "MNU_REMOVE_FROM_FAV_LIST");
            Search_AllFields.InnerText = m_StrResMgr.GetString(-1, "MNU_ALL_FIELDS");
            UNDO_SEARCH.InnerText = m_StrResMgr.GetString(-1, "MNU_UNDO_SEARCH");
            UNDO_CLEAR.InnerText = m_StrResMgr.GetString(-1, "MNU_CLEAR_UNDO");
            REPEAT_ALL_FIELDS.InnerText = m_StrResMgr.GetString(-1, "MNU_REPEAT_ALL_FIELDS");
            LAST_CATALOG_SEARCHES.InnerText = m_StrResMgr.GetString(-1, "MNU_LAST_CATALOG_SEARCHES");
            LastSearchesEmpty.InnerText = m_StrResMgr.GetString(-1, "MNU_LAST_SEARCHES_EMPTY");
            RESET_LAST_SEARCHES.InnerText = m_StrResMgr.GetString(-1, "MNU_RESET_LAST_SEARCHES");

            Search_Status.InnerText = m_StrResMgr.GetString(-1, "MNU_SEARCH_STATUS");
            Search_CompanyIndividual.InnerText = m_StrResMgr.GetString(-1, "MNU_SEARCH_CO_IND");
            Search_ContactName.InnerText = m_StrResMgr.GetString(-1, "MNU_SEARCH_CONTACT_NAME");
            Search_Objective.InnerText = m_StrResMgr.GetString(-1, "MNU_SEARCH_SALES_OBJ");
            Search_TeamName.InnerText = m_StrResMgr.GetString(-1, "MNU_SEARCH_TEAM_NAME");
            Search_Leader.InnerText = m_StrResMgr.GetString(-1, "MNU_SEARCH_LEADER");
            Search_Stage.InnerText = m_StrResMgr.GetString(-1, "MNU_SEARCH_STAGE");
            Search_Rating.InnerText = m_StrResMgr.GetString(-1, "MNU_SEARCH_CONFI_RATING");
            Search_Revenue.InnerText = m_StrResMgr.GetString(-1, "MNU_SEARCH_REVENUE");
            Search_Currency.InnerText = m_StrResMgr.GetString(-1, "MNU_SEARCH_CURRENCY");
            Search_Strategy.InnerText = m_StrResMgr.GetString(-1, "MNU_SEARCH_STGY");
            Search_Partner.InnerText = m_StrResMgr.GetString(-1, "MNU_SEARCH_PARTNER");
            Search_Competitor.InnerText = m_StrResMgr.GetString(-1, "MNU_SEARCH_COMPETITOR");
            Search_CloseDate.InnerText = m_StrResMgr.GetString(-1, "MNU_SEARCH_CLOSE_DATE");
            Search_Reason.InnerText = m_StrResMgr.GetString(-1, "MNU_SEARCH_COMPLETION_REASON");
            Search_Creator.InnerText = m_StrResMgr.GetString(-1, "MNU_SEARCH_CREATOR");
            Search_Identification.InnerText = m_StrResMgr.GetString(-1, "MNU_SEARCH_OPPT_ID");
            SEARCH_NOTES.InnerText = m_StrResMgr.GetString(-1, "MNU_SEARCH_NOTES");
            SEARCH_DOCUMENTS.InnerText = m_StrResMgr.GetString(-1, "MNU_SEARCH_DOCS");

            ACTION_CREATEAPPT.InnerText = m_StrResMgr.GetString(-1, "MNU_SCHE_MEETING");
            ACTION_CREATETASK.InnerText = m_StrResMgr.GetString(-1, "MNU_SCHE_TODO");
            ACTION_DRAWMAP.InnerText = m_StrResMgr.GetString(-1, "MNU_DRAWMAP");
            ACTION_WRITEEMAIL.InnerText = m_StrResMgr.GetString(-1, "MNU_WRITE_EMAIL");
            // These three commands get "..." appended after the localized text.
            ACTION_MAKECALL.InnerText = m_StrResMgr.GetString(-1, "MNU_AB_MAKECALL") + "...";
            ACTION_RECVCALL.InnerText = m_StrResMgr.GetString(-1, "MNU_AB_RECVCALL") + "...";
            ACTION_TIMETASK.InnerText = m_StrResMgr.GetString(-1, "MNU_TIMETASK") + "...";

            MAKE_SELECTED_LIST_CURRENT.InnerText = m_StrResMgr.GetString(-1, "MNU_EDIT_MAKE_SELECTED_LIST_CURRENT");
            CLEAR_LIST.InnerText = m_StrResMgr.GetString(-1, "MNU_VIEW_CLEAR_LIST");
            PRINT_COLUMNREPORT.InnerText = m_StrResMgr.GetString(-1, "MNU_PRINT_COLUMNREPORT");

            // Each row pairs a client-side name prefixed JSS_ with the resource key whose text it
            // should carry.
            string[,] messages = {
									{ "JSS_NoneOppSelected", "MSG_NONE_OPP_SELECTED" },
									{ "JSS_MsgConfirmDelOpps", "MSG_CONFIRM_DEL_OPPS" },
									{ "JSS_MsgConfirmDelOpp", "MSG_CONFIRM_DEL_OPP" },
									{ "JSS_MsgDelOppNoneSel", "MSG_DEL_OPP_NONE_SEL" },
									{ "JSS_SearchByStatus", "GEN_QSEARCH_FLD_STATUS" },
									{ "JSS_SearchByCompany", "GEN_QSEARCH_FLD_COM" },
									{ "JSS_SearchByContactName", "GEN_QSEARCH_FLD_CONTACT_NAME" },
									{ "JSS_SearchByObjective", "GEN_QSEARCH_FLD_SALES_OBJ" },
									{ "JSS_SearchByTeamName", "GEN_QSEARCH_FLD_TEAM_NAME" },
									{ "JSS_SearchByTeamLeader", "GEN_QSEARCH_FLD_OPP_LEADER" },
									{ "JSS_SearchByStage", "GEN_QSEARCH_FLD_STAGE" },
									{ "JSS_SearchByConfRating", "GEN_QSEARCH_FLD_CONF_RATING" },
									{ "JSS_SearchByRevenue", "GEN_QSEARCH_FLD_REVENUE" },
									{ "JSS_SearchByStrategy", "GEN_QSEARCH_FLD_STRATEGY" },
									{ "JSS_SearchByPartner", "GEN_QSEARCH_FLD_PARTNER" },
									{ "JSS_SearchByCompetitor", "GEN_QSEARCH_FLD_COMPETITOR" },
									{ "JSS_SearchByCompReason", "GEN_QSEARCH_FLD_COMP_REASON" },
									{ "JSS_SearchByCreator", "GEN_QSEARCH_FLD_CREATOR" },
									{ "JSS_SearchByOpportunityId", "GEN_QSEARCH_FLD_OPP_ID" },
									{ "JSS_SearchByCloseDate", "GEN_QSEARCH_FLD_CLOSE_DATE" },
									{ "JSS_MsgEmailNotSetupProfile", "MSG_EMAIL_NOT_SETUP_PROFILE" }
				};

            JSStringBuilder jssb = new JSStringBuilder(messages);
            // RegisterClientScriptBlock emits a block only once for a given type and key, so
            // calling this twice in a request does not duplicate the messages.
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "__JSSTRING_SCRIPT__", jssb.GetGeneratedString(m_StrResMgr, true));

            // Client script can read this hidden field for the label text, e.g. the localized
            // status word followed by ": ".
            RegisterHiddenField("StatusLineLabel", m_StrResMgr.GetString(-1, "GEN_OPPT_STATUS") + ": ");
        }

        /// <summary>
        /// Initialize comes first so the sort expression, status filter and preferences exist
        /// before the grid is filled on a first GET.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Initialize();
            SetInterfaceStrings();

            if (!IsPostBack)
            {
                // Runs once per session: the stored value is false, but any non-null value skips
                // this block, so a later visit keeps the search already in session.
                if (Session["openOpportunityFirstTime"] == null)
                {
                    ConfigSettingAccess csAccess = Master.CreateConfigSettingAccess(LoginString);

                    // The user's default startup favorite list for the "Opportunities" area; when
                    // there is one, it becomes the opening search as an FLIST search string.
                    string startupFavList = csAccess.GetDefaultStartupFavoriteList(CurrentUser.Key, "Opportunities");

                    if (!string.IsNullOrEmpty(startupFavList))
                    {
                        Session["_opp_SearchString"] = MxSearchString.MakeFLIST(startupFavList);
                    }

                    Session.Add("openOpportunityFirstTime", false);
                }

                // FillGrid runs here only on a GET; on a postback the event handlers call it once
                // the user's command has been applied.
                FillGrid();
            }

            // Controls added in code are not kept across requests, so the tag is added again on
            // each request while any of the three settings stays on.
            if (WordIntegrationEnabled() || OutlookIntegrationEnabled() || MaxData.IsAdvancedExportEnabled())
            {
                ActiveXHolder.Controls.Add(
                new LiteralControl("<object id=\"MaThinIEActiveX\" classid=\"clsid:DD3F0167-1D1A-4898-9F3C-56D726C1D7A0\" codebase=\"..\\MaThinIEActiveX.ocx#Version=9,9,9,9\" width=\"1px\" height=\"1px\"></object>"));

            }

            // A missing session value counts as no call in progress.
            if (Session["__phoneCallInProgress"] != null && (bool)Session["__phoneCallInProgress"])
            {
                hidContactSwitched.Value = "phoneCalled";
            }
            else
            {
                hidContactSwitched.Value = "phoneOver";
            }

            if (Session["__timerStarted"] != null)
            {
                // The "as string" cast yields null if the session holds a value of another type,
                // which leaves the hidden field empty.
                hidTimerStarted.Value = Session["__timerStarted"] as string;
            }
        }

        /// <summary>
        /// Order matters: SetFilters needs the resource manager from OnInit, and the sort
        /// expression is read from the request before any grid work.
        /// </summary>
        private void Initialize()
        {
            GetSortExpression();
            SetFilters();

            prefs = new Preferences(Page);
            prefs.Load(Master, LoginString, CurrentUser, false);
        }

        private void GetSortExpression()
        {
            // The HttpRequest indexer searches the query string, form, cookies and server
            // variables in turn for the field name.
            string sortExpression = Request[HiddenFieldForSorting];
            SortExpression = String.Empty;

            if (!MaxData.IsEmpty(sortExpression))
            {
                SortExpression = sortExpression;
            }
        }

        /// <summary>
        /// Links the grid to its data; the text of the grid menus is set elsewhere.
        /// </summary>
        private void FillGrid()
        {
            // A provider the data server already has for this grid ID is reused; a new one is
            // built from the session's address book master, login string and current user only
            // when none is found.
            OppGridDataProvider gridData = (OppGridDataProvider)MaxGrid2DataServer.FindDataProvider(Page, oppGrid.ID);

            if (null == gridData)
            {
                gridData = new OppGridDataProvider((AddressBookMaster)Session["maxab"],
                                          Session["loginstring"] as string,
                                          CurrentUser);
            };

            oppGrid.DataProvider = gridData;

            // A non-empty e-mail address, after trimming, adds a script that sets emailOk to true;
            // if it is empty, no script is added here.
            if (0 < CurrentUser.Details.EmailAddress.ToString().Trim().Length)
            {
                LiteralControl litCtrl = new LiteralControl("<script>emailOk = true;</script>");
                Controls.Add(litCtrl);
            }

            // Menus are trimmed after each fill, so the menu commands match the current user's
            // rights and settings every time the grid is refilled.
            DisableMenus();
        }

        /// <summary>
        /// Sorts the table's default view and stores the chosen column for the next postback.
        /// </summary>
        private void SortRecords(DataTable tblEntries)
        {
            //Sort the records.
            int startingSortColumn = 0;

            if (SortExpression == "" || SortExpression == null)
            {
                // A table with more than two columns sorts by its third column by default; e.g.
                // five columns give index 2, while a two-column table uses index 0.
                startingSortColumn = tblEntries.Columns.Count > 2 ? 2 : 0;
                SortExpression = tblEntries.Columns[startingSortColumn].ColumnName;
            }

            string sortField = "";

            try
            {
                // The real sort expression gets every "DATA" replaced by "SORT", so a sort on a
                // data column goes to its sort column.
                sortField = MaxGridBase.GetRealSortExpression(tblEntries, SortExpression).Replace("DATA", "SORT");
                tblEntries.DefaultView.Sort = sortField;
            }
            catch
            {
                // If setting the sort throws, for instance because the stored expression names a
                // column not in this table, sorting falls back to the same default column as
                // above.
                int firstColumn = tblEntries.Columns.Count > 2 ? 2 : 0;
                SortExpression = tblEntries.Columns[firstColumn].ColumnName;
                sortField = MaxGridBase.GetRealSortExpression(tblEntries, SortExpression).Replace("DATA", "SORT");
                tblEntries.DefaultView.Sort = sortField;
            }

            // The client keeps the resolved sort field, and the hidden field keeps the column name
            // that GetSortExpression will read back.
            hidCurrentSortExpression.Value = sortField;

            Page.RegisterHiddenField(HiddenFieldForSorting, SortExpression);
        }

        /// <summary>
        /// The search that clears the view is a KEY search on the key of a newly built, unsaved
        /// Opportunity.
        /// </summary>
        protected override string ClearingSearchString()
        {
            return Search.KEY(new Valraria.Data.Opportunity().Key);
        }

        /// <summary>
        /// Builds the search string for the grid from the session search, a newly added entry, the
        /// status filter and any custom search, in that order.
        /// </summary>
        private string PrepareSearchString()
        {
            // current search string...
            string curSearch = Session[SearchStringSessionID] as string;
            string newlyAddedId = "";

            // when new entry is added - 
            if (Session["newlyAddedEntryKey"] != null && ObjectType.IsForObject(Session["newlyAddedEntryKey"] as string, ObjectType.Opportunity))
            {
                // LIST(<key>) added to it.
                newlyAddedId = Session["newlyAddedEntryKey"] as string;

                // With no search yet, the new key becomes the whole list, e.g. "LIST(k7)".
                if (curSearch == null || curSearch == "")
                {
                    curSearch = String.Format("LIST({0})", newlyAddedId);
                }
                else
                {
                    // The key goes in before the last ")": "LIST(a,b)" plus key "c" gives
                    // "LIST(a,b,c)". A key already in the string, or a search that has no "LIST("
                    // or does not end with ")", is left unchanged; "FLIST(" also contains "LIST(",
                    // so favorite lists get the key too.
                    if (!curSearch.Contains(newlyAddedId) && curSearch.Contains("LIST(") && curSearch.EndsWith(")"))
                    {
                        curSearch = curSearch.Insert(curSearch.LastIndexOf(")"), "," + newlyAddedId);
                    }
                }
            }

            Trace.Write("Preparing search string...");

            if (curSearch == null)
            {
                curSearch = String.Empty;
            }

            // if we are on opp page and no curSearch - add a filter.
            if (MaxData.IsEmpty(curSearch))
            {
                // With no search, the chosen status option supplies the filter; with the custom
                // option chosen, an EQ on Status with "-1" is used instead.
                if (StatusFilter.Value != CUSTOM_SEARCH_DD_ID)
                {
                    curSearch = StatusFilter.FilterString(string.Empty);
                }
                else // if we are on Opp page and no curSearch and we have a custom search on Opportunity. 
                {
                    curSearch = Search.EQ("Status", "-1");
                }
            }
            else if (StatusFilter.Value != CUSTOM_SEARCH_DD_ID)
            {
                // The upper-case test matches any casing of "LIST(", but only the exact "List(" is
                // rewritten; the case-sensitive "FLIST(" test keeps favorite lists out.
                if (curSearch.ToUpper().StartsWith("LIST(") && !curSearch.StartsWith("FLIST("))
                {
                    curSearch = Search.FakeListKeyword(curSearch.Replace("List(", "LIST("));
                }
            }

            // if clicking Opportunities menu
            if (IsCustomSearchOn() && !MaxData.IsNullOrIsEmpty(Session[SearchStringSessionID] as string))
            {
                // The session search is combined with the search built so far by
                // CustomSearchString.
                curSearch = CustomSearchString(curSearch);
            }

            // Repeated after the custom search merge, because that merge can return a new string
            // that starts with a list.
            if (curSearch.ToUpper().StartsWith("LIST(") && !curSearch.StartsWith("FLIST("))
            {
                curSearch = Search.FakeListKeyword(curSearch.Replace("List(", "LIST("));
            }

            // HandleClearView gets the last say on the string that is returned.
            curSearch = HandleClearView(curSearch);

            return curSearch;
        }

        /// <summary>
        /// True when the flag holds any non-empty string.
        /// </summary>
        private bool IsCustomSearchOn()
        {
            return !MaxData.IsNullOrIsEmpty(Session[OppCustomSearchFlag] as string);
        }

        /// <summary>
        /// Both the flag and the session search string become empty, so the next search starts from
        /// the status filter alone.
        /// </summary>
        private void ClearCustomSearch()
        {
            Session.Add(OppCustomSearchFlag, string.Empty);
            Session.Add(SearchStringSessionID, string.Empty);
        }

        /// <summary>
        /// Adds the custom search option to StatusFilter only while the flag is set, and at most
        /// once, because HasOption is checked first.
        /// </summary>
        private void AddCustomSearchOption()
        {
            if (MaxData.IsNullOrIsEmpty(Session[OppCustomSearchFlag] as string))
            {
                return;
            }

            if (!StatusFilter.HasOption(CUSTOM_SEARCH_DD_ID))
            {
                Option oppSearchOption = new Option(0, m_StrResMgr.GetString(-1, "MNU_OPP_SEARCH_OPTION"), CUSTOM_SEARCH_DD_ID);
                StatusFilter.AddOption(oppSearchOption);
            }
        }

        /// <summary>
        /// Merges the session search with the given one: if either is empty, the other is returned;
        /// if they are equal, one copy is returned; otherwise the result is AND(session, given).
        /// </summary>
        private string CustomSearchString(string originalSearchString)
        {
            if (originalSearchString == "")
            {
                return (Session[SearchStringSessionID] as string);
            }

            if ((Session[SearchStringSessionID] as string) == "")
            {
                return originalSearchString;
            }

            if (originalSearchString.CompareTo(Session[SearchStringSessionID] as string) == 0)
            {
                return originalSearchString;
            }

            return Search.AND(Session[SearchStringSessionID] as string, originalSearchString);
        }

        /// <summary>
        /// Builds the status filter and toolbar buttons when they are null, then applies the status
        /// chosen in session.
        /// </summary>
        private void SetFilters()
        {
            if (null == StatusFilter)
            {
                OptionAccess optionAccess = Master.CreateOptionAccess(LoginString);
                // The sorted user list is cached in session: the cache is handed to the option
                // access and then stored back, so later requests can reuse it.
                optionAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
                Session["__optionAccessUserCache"] = optionAccess.GetSortedUserList();
                optionAccess.ReadSearchList(new Opportunity().Status);

                StatusFilter = new MaxGridFilter("StatusFilter");
                StatusFilter.LabelTitle = m_StrResMgr.GetString(-1, "GEN_OPP_FILTER");

                string statusFilterValue = ViewState["CurrentOpportunityFilter"] as string;

                if (statusFilterValue == null)
                {
                    // With no value in view state, the filter starts on "1", the current option.
                    statusFilterValue = "1";
                }

                StatusFilter.Value = statusFilterValue;

                // Template for option values with no special case; the three options below each
                // map their value to a fixed search.
                StatusFilter.FilterFormatString = Search.EQ("Status", "{0}");
                StatusFilter.AllOption = false;
                StatusFilter.AddOption(new Option(0, m_StrResMgr.GetString(-1, "MNU_OPP_ALL"), "0"));
                // "0" (all) maps to an empty filter, so no status condition applies.
                StatusFilter.SpecialCaseForValue("0", "");

                StatusFilter.AddOption(new Option(0, m_StrResMgr.GetString(-1, "MNU_OPP_CURRENT"), "1"));
                // "1" matches status 0, 1 or 2, and "2" matches status 1 only.
                StatusFilter.SpecialCaseForValue("1", "OR(EQ(Status,0),EQ(Status, 2),EQ(Status, 1))");

                StatusFilter.AddOption(new Option(0, m_StrResMgr.GetString(-1, "MNU_OPP_TEAM_UPDATED"), "2"));
                StatusFilter.SpecialCaseForValue("2", "EQ(Status,1)");
            }

            if (Session["CurrentStatusFilter"] != null)
            {
                // The choice saved by oppGrid_FilterChange overrides the view-state or default
                // value on every request.
                StatusFilter.Value = Session["CurrentStatusFilter"].ToString();
            }

            if (null == SalesStepsButton)
            {
                // Both the sales steps and analysis buttons start with their disabled images and
                // the argument "false"; the ViewInAb button starts enabled.
                SalesStepsButton = new MaxGridToolbarButton("SalesSteps", "..\\images\\OppGrid\\btn_stepSummary_disable.gif", m_StrResMgr.GetString(-1, "GEN_OPP_SALES_STEPS_SUMMARY"), "false");
            }

            if (null == OppAnalysisButton)
            {
                OppAnalysisButton = new MaxGridToolbarButton("OppAnalysis", @"..\images\OppGrid\btn_oppAnalysis_disable.gif", m_StrResMgr.GetString(-1, "GEN_OPP_ANALYSIS"), "false");
            }

            if (null == ViewInAbButton)
            {
                ViewInAbButton = new MaxGridToolbarButton("ViewInAb", @"..\images\HotlistGrid\btnViewInAB_enable.gif", m_StrResMgr.GetString(-1, "GEN_OPP_VIEW_IN_ABOOK"), "true");
                ViewInAbButton.Disabled = false;
                ViewInAbButton.DisabledImageUrl = @"..\images\HotlistGrid\btnViewInAB_disable.gif";
            }

            if (null == btnExportToExcel)
            {
                btnExportToExcel = new MaxGridToolbarButton("ExportToExcel", @"..\images\Grid\btn_exportToExcel.gif", m_StrResMgr.GetString(-1, "MNU_EXPORTTO_EXCEL"), @"ExportToExcel('Opportunities')");
                btnExportToExcel.Disabled = false;
                btnExportToExcel.DisabledImageUrl = @"\images\Grid\btn_exportToExcel.gif";
            }

            // The formatted export button exists only when advanced export is enabled, and the
            // word button only when EnableWordIntegration is true.
            if (null == btnAdvExportToExcel && MaxData.IsAdvancedExportEnabled())
            {
                btnAdvExportToExcel = new MaxGridToolbarButton("ExportToExcel", @"..\images\Grid\btn_advExportToExcel.gif", m_StrResMgr.GetString(-1, "MNU_EXPORTTO_EXCEL_WITHFORMAT"), @"ExportToExcel('Opportunities', 'true')");
                btnAdvExportToExcel.Disabled = false;
                btnAdvExportToExcel.DisabledImageUrl = @"\images\Grid\btn_exportToExcel.gif";
            }

            if (null == btnExportToWord && WordIntegrationEnabled())
            {
                btnExportToWord = new MaxGridToolbarButton("ExportToWord", @"..\images\Grid\btn_exportToWord.gif", m_StrResMgr.GetString(-1, "MNU_OPEN_WORD"), @"OpenWord()");
                btnExportToWord.Disabled = false;
                btnExportToWord.DisabledImageUrl = @"\images\Grid\btn_exportToWord.gif";
            }
        }

        /// <summary>
        /// A missing key gives false; otherwise Convert.ToBoolean parses "true" or "false" in any
        /// case, with surrounding spaces allowed, and throws FormatException for any other text.
        /// </summary>
        private bool WordIntegrationEnabled()
        {
            bool enabled = false;
            object wordIntegration = ConfigurationManager.AppSettings["EnableWordIntegration"];
            if (null != wordIntegration)
            {
                enabled = Convert.ToBoolean(wordIntegration as string);
            }

            return enabled;
        }

        /// <summary>
        /// Reads EnableOutlookIntegration with the same rules as WordIntegrationEnabled.
        /// </summary>
        private bool OutlookIntegrationEnabled()
        {
            bool enabled = false;
            object outlookIntegration = ConfigurationManager.AppSettings["EnableOutlookIntegration"];
            if (null != outlookIntegration)
            {
                enabled = Convert.ToBoolean(outlookIntegration as string);
            }

            return enabled;
        }
        #endregion


        #region Web Form Designer generated code

        /// <summary>
        /// The resource manager must be taken from session first, because the menu titles and the
        /// section name are all fetched through it.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

            // The menus are added in this order: edit, view, search, actions and print.
            AddMenu(new TopMenu(m_StrResMgr.GetString(-1, "MNU_OPP_EDIT"), "../images/header/dd/edit_ico.gif"));
            AddMenu(new TopMenu(m_StrResMgr.GetString(-1, "MNU_OPP_VIEW"), "../images/header/dd/view_ico.gif"));
            AddMenu(new TopMenu(m_StrResMgr.GetString(-1, "MNU_OPP_SEARCH"), "../images/header/dd/search_ico.gif"));
            AddMenu(new TopMenu(m_StrResMgr.GetString(-1, "MNU_OPP_ACTIONS"), "../images/header/dd/actions_ico.gif"));
            AddMenu(new TopMenu(m_StrResMgr.GetString(-1, "MNU_ABOOK_PRINT"), "../images/header/dd/print_ico.gif"));

            this.pageSectionName = m_StrResMgr.GetString(-1, "GEN_SHORTCUT_TITLE_OPP");


            // Event wiring happens before base.OnInit, and the custom actions are loaded only
            // after it.
            InitializeComponent();
            base.OnInit(e);

            LoadCustomActions("ddmenulist3");
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            PersonalizePostBack += new MaxPage.PersonalizePostBackEventHandler(Opportunities_PersonalizePostBack);
            MenuPostBack += new Valraria.Web.UI.MaxPage.MenuPostBackEventHandler(Opportunities_MenuPostBack);
        }

        #endregion

        /// <summary>
        /// Resets a KeyManager entry and refills the grid.
        /// </summary>
        private void grid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            KeyManager.Update(3, "");
            FillGrid();
        }

        /// <summary>
        /// SortExpressionManager computes the new sort from the event and the current sort before
        /// the grid is refilled.
        /// </summary>
        private void grid_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            SortExpression = new SortExpressionManager(e, SortExpression).SortExpression;
            FillGrid();
        }

        private void oppGrid_ColumnSetupChange(object sender, EventArgs e)
        {
            // The new ColumnSetupSelection is built only for what its constructor does with the
            // page; the object itself is discarded.
            new ColumnSetupSelection(this);
            FillGrid();
        }

        private void oppGrid_RecPerPageChange(object sender, EventArgs e)
        {
            FillGrid();
        }

        private void Opportunities_PersonalizePostBack()
        {
            FillGrid();
        }

        /// <summary>
        /// The custom search is cleared first, so the chosen status works alone; the value is kept
        /// in session, and SetFilters, which now skips the build, reapplies it before the refill.
        /// </summary>
        private void oppGrid_FilterChange(object sender, string filterID)
        {
            ClearCustomSearch();
            Session["CurrentStatusFilter"] = StatusFilter.Value;
            SetFilters();
            FillGrid();
        }

        private void oppGrid_ToolbarButtonClick(object sender, string buttonID)
        {
            // The key of the row the client marked as current is posted in the field named by the
            // grid's UniqueID followed by "$cur".
            string selectedObjectKey = Request.Form[oppGrid.UniqueID + "$cur"];

            if (buttonID == "ViewInAb")
            {
                OpportunityAccess oppAccess = Master.CreateOpportunityAccess(LoginString);
                // Reads the opportunity with that key; an empty result skips the script.
                OpportunityList selectedList = oppAccess.ReadList(Search.KEY(selectedObjectKey));

                if (null != selectedList && 0 < selectedList.Count)
                {
                    Opportunity selectedOpp = selectedList[0];

                    string parentKey = selectedOpp.ParentKey;
                    string invokeScript = "<script languag=\"javascript\"> " +
                        "function OnLoad_MyPage() {{ " +
                        "openAbEntry ( \"{0}\" ); }} </script>";
                    // The doubled braces become single braces after String.Format; the parent key
                    // is URL-encoded, and the script only defines OnLoad_MyPage, which calls
                    // openAbEntry with that key.
                    invokeScript = String.Format(invokeScript, Server.UrlEncode(parentKey));
                    Page.RegisterStartupScript("openAbEntryDialog", invokeScript);
                }
            }

            // The grid is refilled for every button, not only ViewInAb.
            FillGrid();
        }

        /// <summary>
        /// Removes menu commands the user may not run or the settings turn off; each removal is
        /// independent, so a command can be removed by more than one rule.
        /// </summary>
        private void DisableMenus()
        {
            // The session must hold "True" or "False" under isFullTextSearchingDocs, as bool.Parse
            // throws on anything else.
            if (!bool.Parse(Session["isFullTextSearchingDocs"].ToString()))
            {
                RemoveAccessToMenuCommand("SEARCH_DOCUMENTS");
            }

            // Default entry is removed when either the insert right or the modify right is
            // missing.
            if (!CurrentUser.Rights.OpportunityInsert.Value)
            {
                RemoveAccessToMenuCommand("EDIT__ADDNEW");
                RemoveAccessToMenuCommand("EDIT_DEFAULTENTRY");
            }

            if (!CurrentUser.Rights.OpportunityModify.Value)
            {
                RemoveAccessToMenuCommand("EDIT_DEFAULTENTRY");
            }

            if (!CurrentUser.Rights.OpportunityDelete.Value)
            {
                RemoveAccessToMenuCommand("EDIT__DELETE");
            }

            // Without the read right, edit, selection, column setup and search commands go, plus
            // every name in MenusToDisable.
            if (!CurrentUser.Rights.OpportunityRead.Value)
            {
                RemoveAccessToMenuCommand("EDIT__ADDNEW");
                RemoveAccessToMenuCommand("EDIT__DELETE");
                RemoveAccessToMenuCommand("ddmenucmd008");
                RemoveAccessToMenuCommand("ddmenucmd007");
                RemoveAccessToMenuCommand("ddmenucmd009");
                RemoveAccessToMenuCommand("ddmenucmd010");
                RemoveAccessToMenuCommand("VIEW_COLUMNSETUP");

                RemoveAccessToMenuCommand("Search_CommonFields");
                RemoveAccessToMenuCommand("SEARCH_NOTES");
                RemoveAccessToMenuCommand("SEARCH_DOCUMENTS");

                if (MenusToDisable != null)
                {
                    for (int i = 0; i < MenusToDisable.Count; ++i)
                    {
                        RemoveAccessToMenuCommand(MenusToDisable[i] as string);
                    }
                }
            }

            if (!CurrentUser.Rights.AllowGlobalEdit.Value)
            {
                RemoveAccessToMenuCommand("EDIT__GLOBAL_EDIT");
            }

            // Global edit stays only with AllowGlobalEdit and at least one of the opportunity
            // modify, note insert, UDF modify or UDF insert rights.
            if (!CurrentUser.Rights.OpportunityModify.Value &&
                !CurrentUser.Rights.NoteInsert.Value &&
                !CurrentUser.Rights.UdfModify.Value &&
                !CurrentUser.Rights.UdfInsert.Value)
            {
                RemoveAccessToMenuCommand("EDIT__GLOBAL_EDIT");
            }

            ValrariaDataAccess mxAppDataAccessLayer = new ValrariaDataAccess(this.Page);
            // Search by currency is removed unless multi-currency support is enabled in the column
            // setup.
            if (!MaxData.IsMultiCurrencySupportEnabled(mxAppDataAccessLayer.ColumnSetupAccess))
            {
                RemoveAccessToMenuCommand("Search_Currency");
            }
        }

        /// <summary>
        /// Handles a menu command and always refills the grid afterwards, including for commands
        /// that match no case.
        /// </summary>
        private void Opportunities_MenuPostBack(string menuId)
        {
            switch (menuId)
            {
                case "EDIT__DELETE":
                    {
                        DeleteEntries();
                        break;
                    }

                case "REPEAT_ALL_FIELDS":
                case "Search_AllFields":
                case "Search_Status":
                case "Search_CompanyIndividual":
                case "Search_ContactName":
                case "Search_Objective":
                case "Search_TeamName":
                case "Search_Leader":
                case "Search_Stage":
                case "Search_Rating":
                case "Search_Revenue":
                case "Search_Currency":
                case "Search_Strategy":
                case "Search_Partner":
                case "Search_Competitor":
                case "Search_CloseDate":
                case "Search_Reason":
                case "Search_Creator":
                case "Search_Identification":
                case "Search_CommonFields":
                case "SEARCH_DOCUMENTS":
                case "SEARCH_NOTES":
                    {
                        // Search commands only set the custom-search flag to CUSTOM_SEARCH_DD_ID.
                        Session.Add(OppCustomSearchFlag, CUSTOM_SEARCH_DD_ID);
                        break;
                    }

                case "MAKE_SELECTED_LIST_CURRENT":
                    {
                        // Undo search brings back the list shown before.
                        Session[SessionVars.SaveListForUndoFlag] = true;
                        Valraria.Employee.Common.MakeSelectedListCurrent(this, "oppGrid", SearchStringSessionID, ScriptHolder, "ddmenucmd008");
                        break;
                    }

                case "CLEAR_LIST":
                    {
                        // The grid reads the search that finds no opportunity; Undo search brings
                        // the list back.
                        DoClearList = true;
                        Session[SearchStringSessionID] = HandleClearView("");
                        Session[SessionVars.SaveListForUndoFlag] = true;
                        break;
                    }

                default:
                    {
                        break;
                    }
            }

            FillGrid();
        }

        private void DeleteEntries()
        {
            // The ticked opportunities, else the chosen one; DeleteEntry checks the delete right.
            foreach (string key in MaxGrid2.ChosenKeysOf(this, oppGrid.UniqueID))
            {
                DeleteEntry(key);
            }
        }

        /// <summary>
        /// Deletes one opportunity if a user is present and holds the delete right; otherwise the
        /// key is ignored.
        /// </summary>
        private void DeleteEntry(string key)
        {
            if (null != CurrentUser && CurrentUser.Rights.OpportunityDelete.Value)
            {
                if (null == oppAccess)
                {
                    oppAccess = Master.CreateOpportunityAccess(LoginString);
                }

                // An exception from Delete is caught and dropped, so DeleteEntries goes on with
                // the next key and no failure is reported.
                try
                {
                    oppAccess.Delete(key);
                }
                catch
                {
                }
            }
        }
    }
}
