/*
 * Shows the knowledge base article list in a grid and handles the menu, filter, sort and paging
 * actions on it. OnInit takes the string resource manager from session and hooks the menu and
 * personalize postback handlers. Page_Load then reads the sort expression from a hidden request
 * field, builds the status filter, loads preferences, fills the grid on the first request only and
 * rebuilds the search menu. FillGrid checks the read right, disabling menu commands when it is
 * missing, and otherwise attaches a reused or new data provider to the grid. A custom search
 * string is kept in session under "_KBaseSearchResult"; a filter change clears it, and
 * CustomSearchString joins it with another search.
 */
namespace Valraria.External.Content {
    // KBase.aspx.cs
    using System;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Valraria.Administrator;
    using Valraria;
    using Valraria.Web;
    using Valraria.Web.UI;
    using Valraria.Web.UI.MaxGrid;
    using Valraria.Data;

    /// <summary>
    /// Knowledge base article list page.
    /// </summary>
    public class KBase : MaxPageExternal, IRequiresSessionState {

		/// <summary>
		/// Rebuilt on every load, postbacks included, by PopulateMenus.
		/// </summary>
		protected System.Web.UI.WebControls.Menu ContentMenu;
		protected Valraria.Web.UI.MaxGrid.MaxGrid2 articles;
        protected HtmlGenericControl ddSearchAny;
        protected HtmlGenericControl ddSearchPhrase;
        /// <summary>
        /// Read from session in OnInit, so it is set before Page_Load, PopulateMenus and the header
        /// builder use it.
        /// </summary>
        private StrResourceMgr m_StrMgr;
        /// <summary>
        /// Starts from the hidden form field on each load and is replaced by the sort handler.
        /// </summary>
        private string SortExpression;
        /// <summary>
        /// Created on first use in DeleteArticle and reused for later deletes in the same request.
        /// </summary>
        private ArticleAccess articleAccess;
        private Preferences prefs;
        /// <summary>
        /// Page fields live for one request, so SetFilters builds this filter again on each load.
        /// </summary>
        private MaxGridFilter StatusFilter;
        const string HiddenFieldForSorting = "kbaSortExpr";
        const string CUSTOM_SEARCH_DD_ID = "CUSTOM_SEARCH_DD_ID";
        const int PRODUCT_UDF_ID = 60028;
        const int CATEGORY_UDF_ID = 60025;

        protected new System.Web.Profile.DefaultProfile Profile {
            get { return (System.Web.Profile.DefaultProfile) Context.Profile; }
        }

		protected new ASP.global_asax ApplicationInstance {
			get {
				return (ASP.global_asax)Context.ApplicationInstance;
			}
		}

        /// <summary>
        /// Clears the menu first so that repeated loads do not stack duplicate entries. Each child
        /// item's URL is client script that opens a modal dialog and, only when the dialog returns
        /// '1', adds the custom search item and calls the client grid's ReloadAndRewind.
        /// </summary>
        private void PopulateMenus() {
            ContentMenu.Items.Clear();
            MenuItem mnuItem = new MenuItem(m_StrMgr.GetString(-1, "MNU_CSCASE_SEARCH"));
            // The parent item only groups the two search entries and cannot be chosen itself.
            mnuItem.Selectable = false;
            mnuItem.ChildItems.Add(new MenuItem(m_StrMgr.GetString(-1, "MNU_CSCASE_SEARCH_ANY_FLD"), "ddSearchAny", "", "javascript:if ('1' == openModalWindow('../Dialogs/KBase/SearchAnyField.aspx', 700, 245)){addCustomSearchItem(); kbMaxGrid.ReloadAndRewind();}"));
            mnuItem.ChildItems.Add(new MenuItem(m_StrMgr.GetString(-1, "MNU_KB_PHRASE"), "ddSearchPhrase", "", "javascript:if ('1' == openModalWindow('../Dialogs/KBase/ArticleSearch.aspx', 540, 410)){addCustomSearchItem(); kbMaxGrid.ReloadAndRewind();}"));
            ContentMenu.Items.Add(mnuItem);
        }


        protected void Page_Load(object sender, System.EventArgs e) {
            ddSearchAny.InnerText = m_StrMgr.GetString(-1, "MNU_CSCASE_SEARCH_ANY_FLD");
            ddSearchPhrase.InnerText = m_StrMgr.GetString(-1, "MNU_KB_PHRASE");
            // ******** Picks up sorting columns from hidden field. Done mainly for Mozilla.
            if (Page.Request[HiddenFieldForSorting] != "") {
                SortExpression = Convert.ToString(Page.Request[HiddenFieldForSorting]);
            }
            else {
				SortExpression = "";
            }

            // *********************** Preferences

            SetFilters();
            prefs = new Preferences(this);
            prefs.Load(Master, LoginString, CurrentUser, false);
            // On postbacks the grid is not filled here; the menu, personalize, sort, paging and
            // filter handlers each call FillGrid.
            if (!this.IsPostBack) {
                FillGrid();
            }
            PopulateMenus();
        }


        // set up the grid's data provider, if permitted
        private void FillGrid() {
            // check permission first
            if (!this.CurrentUser.Rights.KnowledgeBaseRead.Value) {
                DisableMenus();
                return;
            }

            // Reuses a provider already registered for this grid's id; an object of another type
            // there makes the cast throw InvalidCastException.
            KBaseGridDataProvider dataProvider = (KBaseGridDataProvider) MaxGrid2DataServer.FindDataProvider(this, articles.ID);
            if (dataProvider == null) {
                // A new provider is built from the session address book master, login string,
                // current user and string manager.
                dataProvider = new KBaseGridDataProvider((AddressBookMaster)this.Session["maxab"], this.Session["loginstring"] as string, this.CurrentUser, m_StrMgr);
            }
            articles.DataProvider = dataProvider;

            articles.AllowSorting = true;
        }

        // add the column headers
        private void AddTableColHeader(DataTable t1) {
            int i = 0;

            DataColumn[] columns = new DataColumn[7];
            columns[0] = new DataColumn("Key");
            columns[1] = new DataColumn(m_StrMgr.GetString(-1, "GEN_KB_COL_ART_NUM"));
            columns[2] = new DataColumn(m_StrMgr.GetString(-1, "GEN_KB_COL_LAST_MODIFIED"));
            columns[3] = new DataColumn(m_StrMgr.GetString(-1, "GEN_KB_COL_PRODUCT"));
            columns[4] = new DataColumn(m_StrMgr.GetString(-1, "GEN_KB_COL_CATEGORY"));
            columns[5] = new DataColumn(m_StrMgr.GetString(-1, "GEN_KB_COL_TITLE"));
            columns[6] = new DataColumn(m_StrMgr.GetString(-1, "GEN_KB_COL_STATUS"));

            foreach (DataColumn column in columns) {
                try {
                    t1.Columns.Add(column);
                }
                catch (DuplicateNameException) {
                    i = i + 1;
                    column.ColumnName = column.ColumnName + "_DuplicateHeaderName_" + i;
                    t1.Columns.Add(column);
                    SessionVars.Alert(Page, m_StrMgr.GetString(-1, "MSG_DUPLICATE_COL_HEADER_TEXT"));
                }
            }
        }

		protected override void OnInit(EventArgs e) {
			// Session must already hold the manager; the section title and the rest of the page
			// depend on it.
			m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
            pageSectionName = m_StrMgr.GetString(-1, "GEN_SHORTCUT_TITLE_KB");
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent() {    
			MenuPostBack += new Valraria.Web.UI.MaxPage.MenuPostBackEventHandler(this.KBase_MenuPostBack);
			PersonalizePostBack += new Valraria.Web.UI.MaxPage.PersonalizePostBackEventHandler(this.KBase_PersonalizePostBack);
		}


        ////******************************************************
        ////DataGrid sort event handlers
        ////******************************************************
        private void articles_SortCommand(object source, DataGridSortCommandEventArgs e) {
            // SortExpressionManager derives the new expression from the clicked column and the
            // current one.
            SortExpression = new SortExpressionManager(e, SortExpression).SortExpression;
            FillGrid();
        }

        private void articles_PageIndexChanged(object source, DataGridPageChangedEventArgs e) {
            FillGrid();
        }
  
        private void articles_RecPerPageChange(object sender, System.EventArgs e) {
            FillGrid();
        }

        private void SetFilters() {
            if( StatusFilter == null ) {
				OptionList options = new OptionList();
                StatusFilter = new MaxGridFilter("StatusFilter", "Filter:", options, "");
                // The status value chosen by the user fills the {0} placeholder of this equality
                // search.
                StatusFilter.FilterFormatString = Search.EQ("Status", "{0}");
                StatusFilter.AllOption = true;
			}
		}

        private void articles_FilterChange(object sender, string filterID)
        {
            // Drops the stored custom search so the new filter is not combined with an old search
            // result.
            ClearCustomSearch();  //clear custom search result
            FillGrid();  
        }



        ////******************************************************
        //MENU ACTION handler KBase_MenuPostBack
        ////******************************************************
        private void KBase_MenuPostBack(string menuId) {
            // Only ddDeleteArticle does work here; every menu id then goes on to FillGrid.
            switch (menuId) {
                case "ddDeleteArticle": DeleteArticles();
                    break;
                case "ddSearchAny": // do nothing
                    break;
                case "ddSearchPhrase": // do nothing
                    break;
                default:
                    break;
            }
            FillGrid();
        }

        /// <summary>
        /// True only when the session entry exists and is not an empty string.
        /// </summary>
        private bool IsCustomSearchOn() {
            return 
                (
                    (Session["_KBaseSearchResult"] != null) && 
                    (Session["_KBaseSearchResult"] as string != "")
                ) 
                ?
                (
                    true
                )
                :
                (
                    false
                );
        }

        private void ClearCustomSearch() {
            // Session.Add replaces any existing value, and the empty string makes IsCustomSearchOn
            // return false.
            Session.Add( "_KBaseSearchResult", string.Empty );
        }

        /// <summary>
        /// With originalSearchString "" the stored search is returned unchanged. With "X" and a
        /// stored "", the result is "X"; with "X" and a stored "S", the result is Search.AND("S",
        /// "X").
        /// </summary>
        private string CustomSearchString(string originalSearchString) {
            if (originalSearchString == "") {
                return Session["_KBaseSearchResult"] as string;
            } else {
                return
                    (Session["_KBaseSearchResult"] as string == "")
                    ?
                    (
                        originalSearchString
                    )
                    :
                    (
                        Search.AND(Session["_KBaseSearchResult"] as string, originalSearchString)
                    );
            }
        }
 
        private void DeleteArticles() {

        }

        /// <summary>
        /// On any failure the user-facing error message is set first, then a new exception carrying
        /// the key and the full original error is thrown.
        /// </summary>
        private void DeleteArticle(string key) {
            try {
                if (articleAccess == null) {
                    articleAccess = Master.CreateArticleAccess(LoginString);
                }
                articleAccess.Delete(key);
            }
            catch (Exception err) {
                ErrorMessage = m_StrMgr.GetString(-1, "MSG_KB_UNABLE_DEL_ART");
                throw new Exception(string.Format("Can't delete an article (key={0}). {1}", key, err.ToString()));
            }
        }

        #region UI Controls
        ////*************************************************
        #region Menu button controls availbility 

        //check user rights and disable what they have no permission to use
        private void DisableMenus() {
            // Missing read rights turn off every listed command, the search entries included.
            if (!this.CurrentUser.Rights.KnowledgeBaseRead.Value) {
                this.DisableMenuCommand("ddAddArticle");
                this.DisableMenuCommand("ddDeleteArticle");
                this.DisableMenuCommand("ddmenucmd005");
                this.DisableMenuCommand("ddmenucmd006");
                this.DisableMenuCommand("ddmenucmd007");
                this.DisableMenuCommand("ddSearchAny");
                this.DisableMenuCommand("ddSearchPhrase");
                this.DisableMenuCommand("ddEmail");
                this.DisableMenuCommand("ddApprove");
            }

            // Insert and delete rights are checked on their own, so a reader may still lose add or
            // delete.
            if (!this.CurrentUser.Rights.KnowledgeBaseInsert.Value) {
                this.DisableMenuCommand("ddAddArticle");
            }

            if (!this.CurrentUser.Rights.KnowledgeBaseDelete.Value) {
                this.DisableMenuCommand("ddDeleteArticle");
            }
        }

        #endregion

        /// <summary>
        /// Personalization changes are applied by filling the grid again.
        /// </summary>
        private void KBase_PersonalizePostBack() {
            FillGrid();
        }
        #endregion
    }
}
