/*
 * Code-behind for the campaign list page: it shows campaigns in a MaxGrid2 grid, labels its menus
 * from a session string resource manager, and runs menu commands such as deleting, making the
 * selected list current and clearing the list. OnInit must run first, because it takes the
 * resource manager from the session, adds the five top menus and wires the menu and personalize
 * postback handlers. Page_Load then sets the localized labels and reads the sort expression that
 * was posted back. It loads preferences and builds the grid on the first request. Each postback
 * handler performs its action and then calls FillGrid, which attaches the data provider and
 * applies the user's campaign rights to the menus.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using Valraria.Data;
using Valraria.Web.Configuration;
using Valraria.Web.UI;
using Valraria.Web.UI.MaxGrid;
using MxPopup = Valraria.Web.UI.PopupWindow;
using MxGrid = Valraria.Web.UI.MaxGrid;


namespace Valraria.Employee.Content
{
    public partial class Campaigns : MaxPage
    {
        /// <summary>
        /// Name of the hidden form field that carries the sort expression between requests:
        /// SortRecords writes it and Page_Load reads it back.
        /// </summary>
        private const string HiddenFieldForSorting = "campSortExpr";
        protected Valraria.Web.UI.MaxGrid.MaxGrid2 campaigns;
        /// <summary>
        /// Logical sort column name for this request; null or empty means SortRecords picks a
        /// default column.
        /// </summary>
        private string SortExpression;
        protected System.Web.UI.WebControls.PlaceHolder ActiveXHolder;

        protected System.Web.UI.HtmlControls.HtmlGenericControl ddEditAddAutoCamp;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddDeleteCamp;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DEFAULT_NOTE;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd005;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd006;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddmenucmd007;
        protected System.Web.UI.HtmlControls.HtmlGenericControl VIEW_COLUMNSETUP;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddViewClearList;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddSearchAll;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddSearchStatus;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddSearchName;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddSearchRevenue;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddSearchTemplate;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddSearchCompDate;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddSearchCompReason;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddSearchCreator;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddSearchID;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_CREATEAPPT;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ddActScheduleToDo;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ACTION_TIMETASK;
        protected System.Web.UI.HtmlControls.HtmlGenericControl PRINT_COLUMNREPORT;

        /// <summary>
        /// Created on the first delete in a request and reused for each later key in that request.
        /// </summary>
        private CampaignAccess campAccess;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentSortExpression;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidTimerStarted;
        private Preferences prefs;
        private Valraria.Web.UI.MaxGridToolbarButton btnExportToExcel;
        private Valraria.Web.UI.MaxGridToolbarButton btnAdvExportToExcel;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentColSetupKey;
        protected System.Web.UI.WebControls.Panel ScriptHolder;
        /// <summary>
        /// Set in OnInit before any other member reads it; every label, message and menu caption on
        /// the page comes from it.
        /// </summary>
        private Valraria.Administrator.StrResourceMgr m_StrResMgr;

        protected void Page_Load(object sender, EventArgs e)
        {
            SetInterfaceStrings();
    
            // A missing field gives null, which is not equal to "", so SortExpression may end up
            // null here; SortRecords treats null the same as empty.
            if(Page.Request[HiddenFieldForSorting] != "")
            {
                SortExpression = Convert.ToString(Page.Request[HiddenFieldForSorting]);
            }
            else
            {
                SortExpression = "";
            }


            prefs = new Preferences(this);
            // Preferences are loaded on every request, postbacks included, not only on the first
            // view.
            prefs.Load(this.Master, LoginString, CurrentUser, false);

            // The status label ends in ": " so client code can add the counts directly after it.
            RegisterHiddenField("StatusLineLabel", m_StrResMgr.GetString(-1, "GEN_OPPT_STATUS") + ": ");

			if (!this.IsPostBack) 
			{
                // On postbacks the grid is refilled by the postback handlers instead, each of
                // which calls FillGrid itself.
                FillGrid();
			
                if (btnExportToExcel == null)
                {
                    // Both export buttons are built with Visible set to false; the advanced one
                    // exists only when advanced export is enabled.
                    btnExportToExcel = new MaxGridToolbarButton("ExportToExcel"
                                                                , "..\\images\\Grid\\btn_exportToExcel.gif"
                                                                , m_StrResMgr.GetString(-1, "MNU_EXPORTTO_EXCEL")
                                                                , "ExportToExcel('Campaigns')");
                    btnExportToExcel.Disabled = false;
                    btnExportToExcel.DisabledImageUrl = @"\images\Grid\btn_exportToExcel.gif";
                    btnExportToExcel.Visible = false; // hide it
                }

                if (btnAdvExportToExcel == null && MaxData.IsAdvancedExportEnabled())
                {
                    btnAdvExportToExcel = new MaxGridToolbarButton("ExportToExcel"
                                                                , "..\\images\\Grid\\btn_advExportToExcel.gif"
                                                                , m_StrResMgr.GetString(-1, "MNU_EXPORTTO_EXCEL_WITHFORMAT")
                                                                , "ExportToExcel('Campaigns', 'true')");
                    btnAdvExportToExcel.Disabled = false;
                    btnAdvExportToExcel.DisabledImageUrl = @"\images\Grid\btn_exportToExcel.gif";
                    btnAdvExportToExcel.Visible = false; // hide it
                }
			}

            // The object tag is a plain LiteralControl with no view state, so it has to be added
            // again on every request, postbacks included.
            if (MaxData.IsAdvancedExportEnabled())
            {
                // add the active x object
                ActiveXHolder.Controls.Add(new LiteralControl("<object id=\"MaThinIEActiveX\" classid=\"clsid:DD3F0167-1D1A-4898-9F3C-56D726C1D7A0\" codebase=\"..\\MaThinIEActiveX.ocx#Version=9,9,9,9\" width=\"1px\" height=\"1px\"></object>"));
            }
            
    
            if (this.Session["__timerStarted"] != null)
            {
                // The as-cast gives null when the session value is not a string, which leaves the
                // hidden field empty.
                hidTimerStarted.Value = this.Session["__timerStarted"] as string;
            }
        }

        /// <summary>
        /// Sets every menu caption from the resource manager, then emits the confirmation and
        /// quick-search texts as JavaScript globals for the page's client script.
        /// </summary>
        private void SetInterfaceStrings()
        {
            //Build the Edit option in the header
            ddEditAddAutoCamp.InnerText = m_StrResMgr.GetString(-1, "MNU_CAMP_EDIT_ADD_AUTOCAMP");
            ddDeleteCamp.InnerText = m_StrResMgr.GetString(-1, "MNU_DEL_SEL_ENTRIES");
            DEFAULT_NOTE.InnerText = m_StrResMgr.GetString(-1, "MNU_DEFAULT_NOTE");
            ddmenucmd005.InnerText = m_StrResMgr.GetString(-1, "MNU_SEL_ALL_CURR_PAGE");
            ddmenucmd006.InnerText = m_StrResMgr.GetString(-1, "MNU_DISSELECT_ALL");
            ddmenucmd007.InnerText = m_StrResMgr.GetString(-1, "MNU_INV_SEL_CURR_PAGE");
            
            //Build the View option in the header
            VIEW_COLUMNSETUP.InnerText = m_StrResMgr.GetString(-1, "MNU_COL_SETUP"); 
            ddViewClearList.InnerText = m_StrResMgr.GetString(-1, "MNU_CAMP_VIEW_CLEARLIST");
            
            //Build the Actions option in the header
            ACTION_CREATEAPPT.InnerText = m_StrResMgr.GetString(-1, "MNU_SCHE_MEETING");
            // The trailing "..." is appended after the lookup, so the resource string itself does
            // not contain it.
            ACTION_TIMETASK.InnerText = m_StrResMgr.GetString(-1, "MNU_TIMETASK") + "...";
            ddActScheduleToDo.InnerText = m_StrResMgr.GetString(-1, "MNU_CAMP_ACT_SCH_TODO");
            //Build the Search option in the header
            ddSearchAll.InnerText = m_StrResMgr.GetString(-1, "MNU_CAMP_SEARCH_ALL");
            ddSearchStatus.InnerText = m_StrResMgr.GetString(-1, "MNU_CAMP_SEARCH_STATUS");
            ddSearchName.InnerText = m_StrResMgr.GetString(-1, "MNU_CAMP_SEARCH_NAME");
            ddSearchRevenue.InnerText = m_StrResMgr.GetString(-1, "MNU_CAMP_SEARCH_REVENUE");
            ddSearchTemplate.InnerText = m_StrResMgr.GetString(-1, "MNU_CAMP_SEARCH_TEMPLATE");
            ddSearchCompDate.InnerText = m_StrResMgr.GetString(-1, "MNU_CAMP_SEARCH_COMP_DATE");
            ddSearchCompReason.InnerText = m_StrResMgr.GetString(-1, "MNU_CAMP_SEARCH_COMP_REASON");
            ddSearchCreator.InnerText = m_StrResMgr.GetString(-1, "MNU_CAMP_SEARCH_CREATOR");
            ddSearchID.InnerText = m_StrResMgr.GetString(-1, "MNU_CAMP_SEARCH_ID");
            
            //Build the Print/Report option in the header
            PRINT_COLUMNREPORT.InnerText = m_StrResMgr.GetString(-1, "MNU_PRINT_COLUMNREPORT"); 

            // Each resource text is placed between double quotes exactly as returned, so it
            // becomes a JavaScript string literal.
            string clientScript = "<script language=\"JavaScript\">\n";
            clientScript += "var JSS_MsgConfirmDelCamps = \"" + m_StrResMgr.GetString(-1, "MSG_CONFIRM_DEL_CAMPS") + "\";\n";
            clientScript += "var JSS_MsgConfirmDelCamp = \"" + m_StrResMgr.GetString(-1, "MSG_CONFIRM_DEL_CAMP") + "\";\n";
            clientScript += "var JSS_MsgDelCampNoneSel = \"" + m_StrResMgr.GetString(-1, "MSG_DEL_CAMP_NONE_SEL") + "\";\n";
            clientScript += "var JSS_SearchByStatus = \"" + m_StrResMgr.GetString(-1, "GEN_QSEARCH_FLD_STATUS") + "\";\n";
            clientScript += "var JSS_SearchByName = \"" + m_StrResMgr.GetString(-1, "GEN_QSEARCH_FLD_CAMP_NAME") + "\";\n";
            clientScript += "var JSS_SearchByRevenue = \"" + m_StrResMgr.GetString(-1, "GEN_QSEARCH_FLD_REVENUE") + "\";\n";
            clientScript += "var JSS_SearchByTemplate = \"" + m_StrResMgr.GetString(-1, "GEN_QSEARCH_FLD_CAMP_TEMPLATE") + "\";\n";
            clientScript += "var JSS_SearchByCloseDate = \"" + m_StrResMgr.GetString(-1, "GEN_QSEARCH_FLD_COMP_DATE") + "\";\n";
            clientScript += "var JSS_SearchByCompReason = \"" + m_StrResMgr.GetString(-1, "GEN_QSEARCH_FLD_COMP_REASON") + "\";\n";
            clientScript += "var JSS_SearchByCreator = \"" + m_StrResMgr.GetString(-1, "GEN_QSEARCH_FLD_CREATOR") + "\";\n";
            clientScript += "var JSS_SearchByCampaignId = \"" + m_StrResMgr.GetString(-1, "GEN_QSEARCH_FLD_CAMP_ID") + "\";\n";
            clientScript += "</script>";
            // The block is registered under the key "clientScript", so ASP.NET emits it once per
            // page even if this method is called again.
            RegisterClientScriptBlock("clientScript", clientScript);
        }
        
        private void FillGrid()
        {
            // Reuses the provider already registered for this page and grid ID, and builds a new
            // one from the session address book, login string and current user only when none is
            // found.
            CampaignGridDataProvider gridDataProvider = (CampaignGridDataProvider) MaxGrid2DataServer.FindDataProvider(this, campaigns.ID);
            if (gridDataProvider == null)
            {
                gridDataProvider = new CampaignGridDataProvider((AddressBookMaster)Session["maxab"], Session["loginstring"] as string, this.CurrentUser);
            }
            // A cleared list: the grid reads the search that finds no campaign.
            if (DoClearList) Session["_camp_searchstring"] = HandleClearView("");
            // Menus are pruned after every fill, so each postback handler that calls FillGrid also
            // reapplies the rights checks.
            campaigns.DataProvider = gridDataProvider;
            DisableMenus();
        }
        
        /// <summary>
        /// Sorts the table's default view by the current expression, falling back to a default
        /// column, and stores both the real and the logical expression for the client.
        /// </summary>
        private void SortRecords(DataTable tblEntries)
        {
            int iDefaultSortedColumn;
            if (SortExpression == "" || SortExpression == null)
            {
                // The default is the third column when there are more than two columns, otherwise
                // the first: with 5 columns it picks index 2, with 2 columns index 0.
                iDefaultSortedColumn = tblEntries.Columns.Count > 2 ? 2 : 0;
                SortExpression = tblEntries.Columns[iDefaultSortedColumn].ColumnName;
            }

            string realSortExpression = "";
            try 
            { 
                // Every "DATA" in the resolved expression is replaced with "SORT", so the view
                // sorts on the matching SORT column, e.g. "X_DATA" becomes "X_SORT".
                realSortExpression = Valraria.Web.UI.MaxGridBase.GetRealSortExpression(tblEntries, SortExpression).Replace("DATA", "SORT");
                tblEntries.DefaultView.Sort = realSortExpression;
            }
            catch 
            {
                // Any failure, such as an expression naming a column the table lacks, drops back
                // to the default column; an exception in this fallback is not caught.
                iDefaultSortedColumn = tblEntries.Columns.Count > 2 ? 2 : 0;
				SortExpression = tblEntries.Columns[iDefaultSortedColumn].ColumnName;
                realSortExpression = Valraria.Web.UI.MaxGridBase.GetRealSortExpression(tblEntries, SortExpression).Replace("DATA", "SORT");
                tblEntries.DefaultView.Sort = realSortExpression;
			}

            // The client gets the resolved expression, while the hidden field registered next
            // keeps the logical name that Page_Load reads on the next postback.
            hidCurrentSortExpression.Value = realSortExpression;
            
            this.Page.RegisterHiddenField(HiddenFieldForSorting, SortExpression);
        }

        
        /// <summary>
        /// Builds the status text: a "no record" message for an empty table, otherwise the row
        /// count plus a comma-joined list of type counts.
        /// </summary>
        private string PrepareStatusLine(DataTable tblEntries)
        {
            string result = m_StrResMgr.GetString(-1, "MSG_ABOOK_NO_RECORD_FOUND");
            string types = "";
            
            if (tblEntries.Rows.Count < 1)
                return result;

            // The three items are tried in order for each row, and the first whose Add accepts the
            // value in column 1 claims the row.
            StatusItem[] items = new StatusItem[3];
            items[0] = new StatusItem("Valraria.Data.Company", m_StrResMgr.GetString ( -1 , "GEN_CAMP_CO_SINGULAR" ), m_StrResMgr.GetString ( -1 , "GEN_CAMP_CO_PLURAL" ));
            items[1] = new StatusItem("Valraria.Data.Individual", m_StrResMgr.GetString ( -1 , "GEN_CAMP_IND_SINGULAR" ), m_StrResMgr.GetString ( -1 , "GEN_CAMP_IND_PLURAL" ));
            items[2] = new StatusItem("Valraria.Data.Contact", m_StrResMgr.GetString ( -1 , "GEN_CAMP_CONTACT_SINGULAR" ), m_StrResMgr.GetString ( -1 , "GEN_CAMP_CONTACT_PLURAL" ));
            
            foreach (DataRow row in tblEntries.Rows)
            {
                for (int iItemIndex=0; iItemIndex<items.Length; iItemIndex++)
                    if (items[iItemIndex].Add(row[1] as string))
                        break;
            }

            for (int i=0; i<items.Length; i++)
            {
                // A comma goes in only when both the new text and the text so far are non-empty,
                // so texts "A", "" and "C" join as "A,C".
                if (items[i].Text != "" && types != "")
                    types += ",";
                types += items[i].Text;
            }

            // The format string receives the row count as its first argument and the joined type
            // list as its second.
            return string.Format(m_StrResMgr.GetString ( -1 , "GEN_CAMP_ROW_DISPLAYED" ),  tblEntries.Rows.Count, types);
        }

        protected override void OnInit(EventArgs e)
        {
            // If the session has no resource manager, this is null and the GetString call on the
            // next line throws.
            m_StrResMgr = ((Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"]);
            this.AddMenu(new TopMenu (m_StrResMgr.GetString ( -1 , "MNU_CAMP_EDIT" ), "../images/header/dd/edit_ico.gif"));
            this.AddMenu(new TopMenu (m_StrResMgr.GetString ( -1 , "MNU_CAMP_VIEW" ), "../images/header/dd/view_ico.gif"));
            this.AddMenu(new TopMenu (m_StrResMgr.GetString ( -1 , "MNU_CAMP_SEARCH" ), "../images/header/dd/search_ico.gif"));
            this.AddMenu(new TopMenu (m_StrResMgr.GetString ( -1 , "MNU_CAMP_ACTIONS" ), "../images/header/dd/actions_ico.gif"));
            this.AddMenu(new TopMenu (m_StrResMgr.GetString ( -1 , "MNU_ABOOK_PRINT" ), "../images/header/dd/print_ico.gif"));
            // Set page section name for shortcutbar
            pageSectionName = m_StrResMgr.GetString ( -1 , "GEN_SHORTCUT_TITLE_CAM");
            // The handlers are wired before base.OnInit runs, and the custom actions are loaded
            // only after it.
            InitializeComponent();
            base.OnInit(e);
            LoadCustomActions("ddmenulist2");
        }
		
		#region Web Form Designer generated code
        private void InitializeComponent()
        {    
            MenuPostBack += new Valraria.Web.UI.MaxPage.MenuPostBackEventHandler(Campaigns_MenuPostBack);
            PersonalizePostBack += new Valraria.Web.UI.MaxPage.PersonalizePostBackEventHandler(Campaigns_PersonalizePostBack);
        }
		#endregion

        /// <summary>
        /// SortExpressionManager derives the new expression from the clicked column and the current
        /// one, and the grid is refilled with that result.
        /// </summary>
        private void campaigns_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            SortExpressionManager sortExpMan = new SortExpressionManager(e, this.SortExpression);
            SortExpression = sortExpMan.SortExpression;
            
            FillGrid();
        }
    
        private void campaigns_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
			// KeyManager is updated before the grid is refilled for the new page.
			KeyManager.Update(4, "");
            FillGrid();
        }
    
        private void campaigns_RecPerPageChange(object sender, EventArgs e)
        {
            FillGrid();
        }
        
        private void campaigns_ColumnSetupChange(object sender, EventArgs e)
        {
            // The ColumnSetupSelection instance is not kept; only its construction with this page
            // is needed before the refill.
            new ColumnSetupSelection(this);
            FillGrid();
        }

        private void Campaigns_PersonalizePostBack()
        {
            FillGrid();
        }
        
        /// <summary>
        /// Removes the delete and add commands separately for users lacking those rights; without
        /// read rights, every command in MenusToDisable is removed, and a null list is skipped.
        /// </summary>
        private void DisableMenus()
        {
            if (!CurrentUser.Rights.CampaignDelete.Value)
                RemoveAccessToMenuCommand("ddDeleteCamp");
            if (!CurrentUser.Rights.CampaignInsert.Value)
                RemoveAccessToMenuCommand("ddEditAddAutoCamp");
            if (!CurrentUser.Rights.CampaignRead.Value)
            {
                if (MenusToDisable != null)
                {
                    for (int i = 0; i < this.MenusToDisable.Count; i++)
                    {
                        RemoveAccessToMenuCommand(this.MenusToDisable[i] as string);
                    }
                }
            }
        }
        
        /// <summary>
        /// Unknown menu IDs perform no action, but every postback that reaches this method still
        /// refills the grid.
        /// </summary>
        private void Campaigns_MenuPostBack(string menuId) 
        { 
            switch(menuId) 
            { 
                case "ddDeleteCamp" : 
                    DeleteEntries();
                    break;

                case "MAKE_SELECTED_LIST_CURRENT":
                    Common.MakeSelectedListCurrent(this, "campaigns", this.SearchStringSessionID, ScriptHolder, "ddmenucmd005");
                    break;

                case "CLEAR_LIST" : 
                    // The flag takes effect in the FillGrid call just below, which stores the
                    // clearing search for the grid.
                    DoClearList = true;
                    break; 
            } 
            
            FillGrid();
        }
        
        private void DeleteEntries()
        {
            // The delete right is checked here on the server as well, since the delete command can
            // be posted even when its menu was removed.
            if (CurrentUser.Rights.CampaignDelete.Value != true)
            {
                return;
            }
            try
            {
                // Ticked rows take precedence; the current row is deleted only when nothing is
                // ticked. Any failure ends the loop, leaving later campaigns undeleted.
                foreach (string key in MaxGrid2.ChosenKeysOf(this, campaigns.UniqueID))
                {
                    DeleteEntry(key);
                }
            }
            catch (Exception)
            {}
        }
        
        private void DeleteEntry(string key)
        {
            // The access object is created lazily through Master with the login string, so a
            // request with no deletes never creates it.
            if (campAccess == null)
                campAccess = Master.CreateCampaignAccess(this.LoginString);
            
            try
            {
                campAccess.Delete(key);
            }
            catch (Exception x)
            {
                // The exception is rethrown so that DeleteEntries stops at the first key that
                // fails.
                throw x;
            }
        }

        protected override string ClearingSearchString()
        {
            // The clearing search is built from the Key of a newly constructed AutomatedCampaign,
            // not from any stored campaign.
            return Search.KEY(((AutomatedCampaign) new AutomatedCampaign()).Key);
        }
    }
}
