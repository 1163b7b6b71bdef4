/*
 * Code-behind for a page that lists opportunities in a MaxGrid2 grid with a status filter, an Edit
 * menu and a Search menu. OnInit takes the string resource manager from session before Page_Load,
 * because the filter and menu captions read from it. Page_Load reads the sort field, builds the
 * status filter and loads user preferences. On the first request it attaches the grid's data
 * provider and builds the menus. Later postbacks refill the grid, and the Delete menu command
 * first removes the chosen rows when the user has delete rights.
 */
using System;
using System.Text;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Data;
using Valraria.Web.UI.MaxGrid;
using Valraria.Administrator;

namespace Valraria.External.Content
{
    using MenuItem = System.Web.UI.WebControls.MenuItem;

    public class Opportunities : MaxPageExternal, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Name of the request field that Page_Load reads the sort expression from.
        /// </summary>
        private const string HiddenFieldForSorting = "oppSortExpr";
        protected System.Web.UI.WebControls.Menu ContentMenu;
        protected Valraria.Web.UI.MaxGrid.MaxGrid2 oppGrid;
        protected HtmlGenericControl EDIT__ADDNEW;
        protected HtmlGenericControl EDIT__DELETE;
        protected HtmlGenericControl ddmenucmd008;
        protected HtmlGenericControl ddmenucmd009;
        protected HtmlGenericControl ddmenucmd010;
        private string SortExpression;
        private Preferences prefs;
        private Valraria.Data.OpportunityAccess oppAccess;
        /// <summary>
        /// Built once per page instance by SetFilters; its value can come from ViewState, a
        /// default, or the session.
        /// </summary>
        private MaxGridFilter StatusFilter;
        /// <summary>
		/// The StrResourceMgr instance
		/// </summary>
        private StrResourceMgr m_StrMgr = null;
        #region Class init methods

        protected void Page_Load(object sender, EventArgs e)
        {
            //get sort order value (hidden field value now..)
            if (Request[HiddenFieldForSorting] != "")
            {
                // Request values are strings, so this keeps the field's value as it is.
                SortExpression = Convert.ToString(Request[HiddenFieldForSorting]);
            }
            else
            {
                SortExpression = "";
            }

            // Runs before the preferences load and the grid fill, so the filter exists when the
            // grid is set up.
            this.SetFilters();

            // apply user's preferences
            this.prefs = new Preferences(this);
            this.prefs.Load(this.Master, this.LoginString, this.CurrentUser, false);

            // fill grid
            if (!IsPostBack)
            {
                // Provider and menus are only set on the first request; postback handlers call
                // FillGrid again themselves.
                FillGrid();
                PopulateMenus();
            }
        }

        /// <summary>
        /// Populate grid with data
        /// </summary>
        private void FillGrid()
        {
            // Without read rights the grid gets no provider, so no rows are served.
            if (!CurrentUser.Rights.OpportunityRead.Value)
            {
                DisableMenus();
                return;
            }

            // look up data provider
            OppGridDataProvider provider = (OppGridDataProvider)MaxGrid2DataServer.FindDataProvider(this, oppGrid.ID);

            // create new one if doesn't exist
            if (provider == null)
                provider = new OppGridDataProvider((Valraria.Data.AddressBookMaster)Session["maxab"], Session["loginstring"] as string,
                            this.CurrentUser, m_StrMgr);

            // assign
            oppGrid.DataProvider = provider;
            oppGrid.AllowSorting = true;
        }

        /// <summary>
		/// Init the Filters
		/// </summary>
		private void SetFilters()
		{
            if (StatusFilter == null) // страховка от переинициализации :)
			{
				Valraria.Data.OptionAccess oa = this.Master.CreateOptionAccess(this.LoginString);

				// Fills the search list of the Status property on a fresh Opportunity.
				oa.ReadSearchList(new Valraria.Data.Opportunity().Status);

				// create new filter group
				StatusFilter = new MaxGridFilter("StatusFilter");
				StatusFilter.LabelTitle = "Filter:";
				// The starting value is taken from ViewState, falls back to "1" (current
				// opportunities), and is then overridden by the session value at the end of this
				// method.
				string currentFilter = this.ViewState["CurrentOpportunityFilter"] as string;
				if (currentFilter == null) currentFilter = "1";
				StatusFilter.Value = currentFilter;
				// Format used for values that have no special case; every option added below is
				// special-cased.
				StatusFilter.FilterFormatString = Search.EQ("Status", "{0}");
				StatusFilter.AllOption = false;
                StatusFilter.AddOption(new Valraria.Data.Option(0, m_StrMgr.GetString(-1, "MNU_OPP_ALL_OPP"), "0"));
                // Value "0" (all opportunities) maps to an empty expression.
                StatusFilter.SpecialCaseForValue("0", "");
                StatusFilter.AddOption(new Valraria.Data.Option(0, m_StrMgr.GetString(-1, "MNU_OPP_CURR_OPP"), "1"));
                // Value "1" yields the expression OR(EQ(Status,0),EQ(Status, 2)), so statuses 0
                // and 2 both count as current.
                StatusFilter.SpecialCaseForValue("1", string.Format("OR(EQ(Status,{0}),EQ(Status, {1}))", 0, 2));
                StatusFilter.AddOption(new Valraria.Data.Option(0, m_StrMgr.GetString(-1, "MNU_OPP_TEAM_UPDATED_OPP"), "2"));
                // Value "2" yields EQ(Status,1).
                StatusFilter.SpecialCaseForValue("2", string.Format("EQ(Status,{0})", 1));
            }
            // Runs on every call, so a filter saved by barabu_FilterChange carries over between
            // requests.
            if (Session["CurrentStatusFilter"] != null)
                StatusFilter.Value = Session["CurrentStatusFilter"].ToString();
		}

        /// <summary>
        /// OnInit
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // Must run before SetFilters and PopulateMenus, which both call m_StrMgr.GetString.
            this.m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
            pageSectionName = this.m_StrMgr.GetString(-1, "GEN_SHORTCUT_TITLE_OPP");

            InitializeComponent();
            base.OnInit(e);
        }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.PersonalizePostBack += new Valraria.Web.UI.MaxPage.PersonalizePostBackEventHandler(Opportunities_PersonalizePostBack);
            this.MenuPostBack += new Valraria.Web.UI.MaxPage.MenuPostBackEventHandler(this.Opportunities_MenuPostBack);
        }
        #endregion

		#region Class Event Handlers
        private void grid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            // Passes an empty key for the Opportunities key type before refilling.
            KeyManager.Update(MaxKeyType.Opportunities, "");
            this.FillGrid();
        }

        private void grid_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            // Builds the new sort expression from the clicked column and the previous expression.
            this.SortExpression = new SortExpressionManager(e, this.SortExpression).SortExpression;
            this.FillGrid();
        }
        private void barabu_ColumnSetupChange(object sender, System.EventArgs e)
        {
            this.FillGrid();
        }

        private void barabu_RecPerPageChange(object sender, System.EventArgs e)
        {
            this.FillGrid();
        }
        #endregion

        private void Opportunities_PersonalizePostBack()
        {
            this.FillGrid();
        }

        private void barabu_FilterChange(object sender, string filterID)
        {
            // Saved to session so SetFilters restores it on later requests.
            Session["CurrentStatusFilter"] = this.StatusFilter.Value;
            this.FillGrid();
        }

        private void barabu_ToolbarButtonClick(object sender, string buttonID)
        {
            FillGrid();
        }
        #region Class methods

        private void DisableMenus()
        {
        }
        private void PopulateMenus()
        {
            // Clearing first keeps repeated calls from adding the items twice.
            this.ContentMenu.Items.Clear();

            // Edit
            MenuItem custItem = new MenuItem("Edit");
            custItem.Selectable = false;
            // Item values such as EDIT__DELETE are the IDs that Opportunities_MenuPostBack
            // switches on; each navigate URL runs the named client-side script.
            custItem.ChildItems.Add(new MenuItem(this.m_StrMgr.GetString(-1, "MNU_ADD_APPT"), "EDIT__ADDNEW", "", "javascript:OpenAddOppDlg();"));
            custItem.ChildItems.Add(new MenuItem(this.m_StrMgr.GetString(-1, "MNU_DEL_SEL_ENTRIES"), "EDIT__DELETE", "", "javascript:deleteCurrentRows();"));
            custItem.ChildItems.Add(new MenuItem(this.m_StrMgr.GetString(-1, "MNU_SEL_ALL"), "EDIT_SELECTALL", "", "javascript: MG2_selectAll(GridID);"));
            custItem.ChildItems.Add(new MenuItem(this.m_StrMgr.GetString(-1, "MNU_DISSELECT_ALL"), "EDIT_DESELECTALL", "", "javascript: MG2_deselectAll(GridID);"));
            custItem.ChildItems.Add(new MenuItem(this.m_StrMgr.GetString(-1, "MNU_INV_SEL"), "EDIT_INVERTSELECT", "", "javascript: MG2_inverseSelection(GridID);"));
            this.ContentMenu.Items.Add(custItem);

            // Search menu
            custItem = new MenuItem("Search");
            custItem.Selectable = false;
            // The grid is reloaded in the browser only when the modal search dialog returns '1'.
            custItem.ChildItems.Add(new MenuItem(this.m_StrMgr.GetString(-1, "MNU_ABOOK_SEARCH_BASIC_INFO"), "SEARCH_BASICINFORMATION", "",
                "javascript:if ('1' == window.showModalDialog(\"../Dialogs/Search/OppNameSearch.aspx\", window, " +
                "\"edge: Raised;help:no;resizable:no; status:yes; scroll:no; dialogWidth:440px; dialogHeight:332px; \"))" +
                           "{addCustomSearchItem(); oppMaxGrid.Reload();}"));
            this.ContentMenu.Items.Add(custItem);
        }

        private void Opportunities_MenuPostBack(string menuId)
        {
            // Only EDIT__DELETE triggers server work; any other ID just refills the grid.
            switch (menuId)
            {
                case "EDIT__DELETE":
                    DeleteEntries();
                    break;
            }
            // renew grid
            this.FillGrid();
        }

        // Profile property
        protected System.Web.Profile.DefaultProfile Profile
        {
            // Casts the request context's profile to the default profile type.
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        // Application property
        protected ASP.global_asax ApplicationInstance
        {
            // Casts the running application instance to the site's global application class.
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        private void DeleteEntries()
        {
            // Without delete rights nothing is removed, but the menu postback still refills the
            // grid.
            if (CurrentUser.Rights.OpportunityDelete.Value != true)
            {
                return;
            }
            try
            {
                // Ticked rows take precedence; the current row is deleted only when nothing is
                // ticked.
                foreach (string key in MaxGrid2.ChosenKeysOf(this, oppGrid.UniqueID))
                {
                    // Keys are deleted one at a time through DeleteEntry, which reuses one access
                    // object.
                    DeleteEntry(key);
                }
            }
            catch (Exception)
            {}
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="key"></param>
        private void DeleteEntry(string key)
        {
            // allocate
            if (this.oppAccess == null)
                this.oppAccess = this.Master.CreateOpportunityAccess(this.LoginString);

            // delete opportunity
            this.oppAccess.Delete(key);

            // inform entries deleted
            this.Session["recentAbEntriesRefresh"] = bool.TrueString;
        }
        #endregion
    }
}
