/*
 * Answers a request for a module's menu bar. The 'id' value selects one of eleven builders, and
 * the finished bar's string form replaces the page output before the response is ended. OnInit
 * takes the string resource manager from session, and Page_Load builds a menu only when that
 * manager and the id are both present. The Address Book, Cases and Opportunities builders add
 * their buttons call by call and append custom actions read from an XML file that is cached in
 * session. The other builders describe their buttons as nested string arrays, which
 * GenerateMenuBar turns into buttons with localized labels.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Collections;
using System.Web.SessionState;
using Valraria.Data;

#region GUI Description
/// <summary>
/// <para>
/// The <c>menumanager.aspx</c> page shows the menu items
/// according to active module.
/// The 'id' request parameter is used to decide
/// what menu items to show. 
/// </para>
/// </summary>
#endregion
public class NewGUI_Content_MenuManager : System.Web.UI.Page, IRequiresSessionState
{
	/// <summary>
	/// The form.
	/// </summary>
	protected System.Web.UI.HtmlControls.HtmlForm form1;

	/// <summary>
	/// String resource manager taken from session in OnInit. Each builder resolves its labels
	/// through GetString(-1, key). The field stays null when the session has no entry, and
	/// Page_Load then builds nothing.
	/// </summary>
	private Valraria.Administrator.StrResourceMgr m_StrResMgr;

    /// <summary>
    /// <para>
    /// The user's profile object for the current session.
    /// </para>
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile 
    {
        // Casts the context's profile to the default profile type; the cast throws
        // InvalidCastException if the profile is of another type.
        get {
            return (System.Web.Profile.DefaultProfile) this.Context.Profile; 
        }
    }
    
    /// <summary>
    /// <para>
    /// The application instance for the current request.
    /// </para>
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        // Casts the running application object to the site's global application class; a different
        // runtime type makes the cast throw.
        get {
            return (ASP.global_asax) this.Context.ApplicationInstance; 
        }
    }
		
	#region Event Handlers

	/// <summary>
	/// Override the default OnInit() method to initialization control.
	/// </summary>
	/// <param name="e">
	/// The EventArgs for this method.
	/// </param>
	protected override void OnInit(EventArgs e)
	{
		// Runs before Page_Load, so the field is set before any builder uses it. The cast gives
		// null when the session key is absent and throws if the key holds an object of another
		// type. Reading Session at this point relies on the page declaring IRequiresSessionState.
		m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
		base.OnInit(e);
	}

	/// <summary> 
	/// Handles the Load event to initialize the page. 
	/// </summary> 
	/// <param name="sender">The source of the event.</param> 
	/// <param name="e">An EventArgs that contains the event data.</param> 
	protected void Page_Load(Object sender, EventArgs e)
	{
		// The Request indexer searches the query string, form, cookies and server variables in
		// turn, and returns null when 'id' is in none of them. That null then stops MakeMenu from
		// running. An empty value passes the guard below but matches no case in the switch.
		this.ModuleID = Request["id"];

		// Both checks are needed: the builders dereference m_StrResMgr for every label, and
		// MakeMenu calls ToUpperInvariant on ModuleID.
		if (this.m_StrResMgr != null && this.ModuleID != null)
		{
			this.MakeMenu();
		}
	}
	#endregion

    /// <summary>
    /// The empty initial value is replaced in Page_Load on every request. MakeMenu matches this id
    /// case-insensitively. ReadCustomActionsConfigFile compares it with the config's page ids
    /// exactly as received, so 'ab' builds the Address Book menu but only picks up custom actions
    /// listed under 'ab'.
    /// </summary>
    private string ModuleID = "";

	#region Menu Generator Functions
	
    /// <summary>
    /// Generate menu xml
    /// </summary>
    private void MakeMenu()
    {
        // Stays null when no case matches. The null check after the try relies on that to leave
        // the normal page output alone.
        MenuBar mainbar = null;

        try
        {
            // Construction sits inside the try. If it throws one of the exception types caught
            // below, the response is an empty bar instead of an error.
            ValrariaDataAccess accessor = new ValrariaDataAccess(this);
            // Upper-casing makes the id case-insensitive, so 'opp', 'Opp' and 'OPP' all reach
            // CreateOpportunitiesMenu.
            switch (this.ModuleID.ToUpperInvariant())
            {
                case "AB":
                    mainbar = this.CreateAddressBookMenu();
                    break;
                case "CS":
                    mainbar = this.CreateCSCasesMenu();
                    break;
                case "OPP":
                    mainbar = this.CreateOpportunitiesMenu();
                    break;
                case "CAM":
                    mainbar = this.CreateCampaignsMenu();
                    break;
                case "KB":
                    mainbar = this.CreateKBaseMenu();
                    break;
                case "TASK":
                    mainbar = this.CreateTasksMenu();
                    break;
                // This case builds the My Work Day menu bar.
                case "MWD":
                    mainbar = this.CreateMyWorkDayMenu();
                    break;
                case "LIB":
                    mainbar = this.CreateCompanyLibraryMenu();
                    break;
                case "EMAIL":
                    mainbar = this.CreateEmailMenu();
                    break;
                case "QUA":
                    mainbar = this.CreateQuotaMenu();
                    break;
                case "CAL":
                    mainbar = this.CreateCalendarMenu();
                    break;
            }
        }
        catch (Valraria.Security.ValrariaSecurityException)
        {
            // pages which do not go through the DataAccess Layer
            // and have no logon information in the session.
            mainbar = new MenuBar();
        }
        catch (MEUException)
        {
            // Each of these three catches turns the failure into an empty MenuBar. That bar is
            // still written out below, so the client receives a bar with no buttons rather than an
            // error page.
            mainbar = new MenuBar();
        }
        catch (System.Data.OleDb.OleDbException)
        {
            mainbar = new MenuBar();
        }
        catch (System.Threading.ThreadAbortException)
        {
            // A thread abort is passed on unchanged instead of being turned into an empty bar.
            // Exception types not listed here propagate as well.
            throw;
        }

        // A null bar writes nothing here and the page renders normally. This happens for any id
        // not listed in the switch.
        if (mainbar != null)
        {
            // Clear discards any buffered page output, so only the bar's string form is sent. End
            // then stops the request, which means the page's own markup is never rendered for a
            // matched id.
            this.Response.Clear();
            this.Response.Write(mainbar.ToString());
            this.Response.End();
        }
    }

    /// <summary>
    /// Creates Address Book Menu
    /// </summary>
    private MenuBar CreateAddressBookMenu()
    {
        // Returned with no buttons if the data access object cannot be created; MakeMenu still
        // writes it out.
        MenuBar ab_menubar = new MenuBar();

        ValrariaDataAccess accessor;
        try
        {
            // Depends on logon information held in session. Any exception here is swallowed by the
            // bare catch, which ends the method early with the empty bar.
            accessor = new ValrariaDataAccess(this);
        }
        catch
        {
            // pages which do not go through the DataAccess Layer
            // and have no logon information in the session.
            return ab_menubar;
        }
        
		#region Menu

        // The first argument is a fixed key such as 'Edit', and the second is the label resolved
        // through the resource manager. Item Add calls follow the same pattern: an item ID first,
        // then its resolved label.
        MenuButton menu_edit = new MenuButton("Edit", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_EDIT"));
		menu_edit.Add("EDIT_ADDCOMPANY", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_ADD_CO"));
		menu_edit.Add("EDIT_ADDINDIVIDUAL", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_ADD_IND"));
		menu_edit.Add("EDIT_ADDCONTACT", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_CONTACT_FOR"));
		
		// Each AddSeparator call places a divider at that point among the Add calls, splitting the
		// button into groups.
		menu_edit.AddSeparator();

		menu_edit.Add("EDIT_ADDCOMPANYLEAD", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_ADD_CO_LEAD"));
		menu_edit.Add("EDIT_ADDINDIVIDUALLEAD", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_ADD_IND_LEAD"));
		menu_edit.Add("EDIT_ADDCONTACTLEAD", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_ADD_CONTACT_LEAD"));

		menu_edit.AddSeparator();

		menu_edit.Add("EDIT__DELETE", this.m_StrResMgr.GetString(-1, "MNU_DEL_SEL_ENTRIES"));
		
		menu_edit.AddSeparator();

		menu_edit.Add("EDIT__GLOBAL_EDIT", this.m_StrResMgr.GetString(-1, "MNU_GLOBAL_EDIT"));
		menu_edit.Add("DEFAULT_ENTRY", this.m_StrResMgr.GetString(-1, "MNU_DEFAULT_ENTRY"));
		menu_edit.Add("DEFAULT_NOTE", this.m_StrResMgr.GetString(-1, "MNU_DEFAULT_NOTE"));

		menu_edit.AddSeparator();
        
        // The territory management entry and its trailing separator appear only when the edition
        // reports the feature as available. This separator is the only one in the file given a
        // name, 'divBelowTM'.
        if (Valraria.Portal.Shared.Editions.IsTerritoryManagementAvailable())
        {
		    menu_edit.Add("EDIT_TERRITORY_MANAGEMENT", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_TERRITORY_MGMT"));
            menu_edit.AddSeparator("divBelowTM");
        }

		// The three selection commands are passed with these IDs exactly as written. The
		// Opportunities builder uses the same three IDs for the same labels.
		menu_edit.Add("ddmenucmd008", this.m_StrResMgr.GetString(-1, "MNU_SEL_ALL_CURR_PAGE"));
		menu_edit.Add("ddmenucmd009", this.m_StrResMgr.GetString(-1, "MNU_DISSELECT_ALL"));
		menu_edit.Add("ddmenucmd010", this.m_StrResMgr.GetString(-1, "MNU_INV_SEL_CURR_PAGE"));
		
		menu_edit.AddSeparator();

		menu_edit.Add("MAKE_SELECTED_LIST_CURRENT", this.m_StrResMgr.GetString(-1, "MNU_EDIT_MAKE_SELECTED_LIST_CURRENT"));
		menu_edit.Add("MOVE_SELECTED_CONTACT", this.m_StrResMgr.GetString(-1, "MNU_MOVE_SELECTEC_CONTACT"));

		menu_edit.AddSeparator();

		menu_edit.Add("EDIT_CONVERT_CON2IND", this.m_StrResMgr.GetString(-1, "MNU_AB_EDIT_CONVERT_CON2IND"));
		menu_edit.Add("EDIT_CONVERT_IND2CMP", this.m_StrResMgr.GetString(-1, "MNU_AB_EDIT_CONVERT_IND2CMP"));

		MenuButton menu_view = new MenuButton("View", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_VIEW"));
		menu_view.Add("VIEW_COLORINGRULES", this.m_StrResMgr.GetString(-1, "MNU_COLORING_RULES"));
		menu_view.Add("VIEW_COLUMNSETUP", this.m_StrResMgr.GetString(-1, "MNU_COL_SETUP"));
		menu_view.Add("VIEW_FAVLIST", this.m_StrResMgr.GetString(-1, "MNU_FAV_LISTS"));
		menu_view.Add("ADDTO_FAVLIST", this.m_StrResMgr.GetString(-1, "MNU_ADD_TO_FAV_LIST"));
		menu_view.Add("REMFR_FAVLIST", this.m_StrResMgr.GetString(-1, "MNU_REMOVE_FROM_FAV_LIST"));
		menu_view.Add("CLEAR_LIST", this.m_StrResMgr.GetString(-1, "MNU_VIEW_CLEAR_LIST"));

		MenuButton menu_srch = new MenuButton("Search", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_SEARCH"));				
		menu_srch.Add("UNDO_SEARCH", this.m_StrResMgr.GetString(-1, "MNU_UNDO_SEARCH"));
		menu_srch.Add("UNDO_CLEAR", this.m_StrResMgr.GetString(-1, "MNU_CLEAR_UNDO"));
		menu_srch.Add("REPEAT_ALL_FIELDS", this.m_StrResMgr.GetString(-1, "MNU_REPEAT_ALL_FIELDS"));
        
        // Nested button that is added to the Search button as a submenu. Its ten LastCatalogSearch
        // entries carry the literal label '...' with no resource lookup. 'LastSearchesEmpty' and
        // the reset entry are the only resolved labels in it.
        MenuButton lastCatalogSearches = new MenuButton("LAST_CATALOG_SEARCHES", this.m_StrResMgr.GetString(-1, "MNU_LAST_CATALOG_SEARCHES"));
        lastCatalogSearches.Add("LastSearchesEmpty", this.m_StrResMgr.GetString(-1, "MNU_LAST_SEARCHES_EMPTY"));
        lastCatalogSearches.Add("LastCatalogSearch0", "...");
        lastCatalogSearches.Add("LastCatalogSearch1", "...");
        lastCatalogSearches.Add("LastCatalogSearch2", "...");
        lastCatalogSearches.Add("LastCatalogSearch3", "...");
        lastCatalogSearches.Add("LastCatalogSearch4", "...");
        lastCatalogSearches.Add("LastCatalogSearch5", "...");
        lastCatalogSearches.Add("LastCatalogSearch6", "...");
        lastCatalogSearches.Add("LastCatalogSearch7", "...");
        lastCatalogSearches.Add("LastCatalogSearch8", "...");
        lastCatalogSearches.Add("LastCatalogSearch9", "...");
        lastCatalogSearches.AddSeparator();
        lastCatalogSearches.Add("RESET_LAST_SEARCHES", this.m_StrResMgr.GetString(-1, "MNU_RESET_LAST_SEARCHES"));
        menu_srch.Add(lastCatalogSearches);

		menu_srch.AddSeparator();
		// The field searches come after the recent-searches submenu and a separator. Their IDs run
		// from ddmenucmd201 to ddmenucmd215 in display order.
		menu_srch.Add("ddmenucmd201", this.m_StrResMgr.GetString(-1, "MNU_ALL_FIELDS"));
		menu_srch.Add("ddmenucmd202", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_LNAME"));
		menu_srch.Add("ddmenucmd203", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_FNAME"));
		menu_srch.Add("ddmenucmd204", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_CO"));
		menu_srch.Add("ddmenucmd205", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_EMAIL"));
		menu_srch.Add("ddmenucmd206", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_CITY"));
		menu_srch.Add("ddmenucmd207", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_STATE"));
		menu_srch.Add("ddmenucmd208", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_ZIP"));
		menu_srch.Add("ddmenucmd209", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_ID"));
		menu_srch.Add("ddmenucmd210", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_PHONE"));
		menu_srch.Add("ddmenucmd211", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_ADDR_LINE1"));
		menu_srch.Add("ddmenucmd212", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_ADDR_LINE2"));

		menu_srch.Add("ddmenucmd213", this.m_StrResMgr.GetString(-1, "MNU_LAST_MODIFIED_DATE"));
		menu_srch.Add("ddmenucmd214", this.m_StrResMgr.GetString(-1, "MNU_NOT_MODIFIED_SINCE"));		
		menu_srch.Add("ddmenucmd215", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_ACCESS"));

        // notes (and possibly documents) search
        menu_srch.Add("SEARCH_NOTES", this.m_StrResMgr.GetString(-1, "MNU_SEARCH_NOTES"));
        // The notes search above is always present, but document search is added only when the
        // document store reports full-text support. An exception from these calls is not caught
        // here. It travels back to MakeMenu, where only the three listed types become an empty
        // bar.
        DocumentAccess DA = accessor.Master.CreateDocumentAccess(accessor.LoginString);
        if (DA.IsFullTextSearchingSupported())
            menu_srch.Add("SEARCH_DOCUMENTS", this.m_StrResMgr.GetString(-1, "MNU_SEARCH_DOCS"));

		MenuButton menu_actions = new MenuButton("Actions", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_ACTIONS"));
		menu_actions.Add("ACTION_CREATEOPP", this.m_StrResMgr.GetString(-1, "MNU_CREATE_OPP"));
		menu_actions.Add("ACTION_CREATECASE", this.m_StrResMgr.GetString(-1, "MNU_CREATE_CS_CASE"));
		
		menu_actions.AddSeparator();

		// The ellipsis is appended after the resource is resolved, so the key itself stays plain.
		menu_actions.Add("ACTION_MAKECALL", this.m_StrResMgr.GetString(-1, "MNU_AB_MAKECALL") + "...");
		menu_actions.Add("ACTION_RECVCALL", this.m_StrResMgr.GetString(-1, "MNU_AB_RECVCALL") + "...");
		menu_actions.Add("ACTION_TIMETASK", this.m_StrResMgr.GetString(-1, "MNU_TIMETASK") + "...");
		
		menu_actions.AddSeparator();

		menu_actions.Add("ACTION_CREATEAPPT", this.m_StrResMgr.GetString(-1, "MNU_SCHE_MEETING"));
		menu_actions.Add("ACTION_CREATETASK", this.m_StrResMgr.GetString(-1, "MNU_SCHE_TODO"));
		menu_actions.Add("ACTION_SCHEDULEACTIONPLAN", this.m_StrResMgr.GetString(-1, "MNU_SCHEDULE_ACTIONPLAN"));

		menu_actions.AddSeparator();

		menu_actions.Add("ACTION_WRITEEMAIL", this.m_StrResMgr.GetString(-1, "MNU_WRITE_EMAIL"));
		menu_actions.Add("ACTION_DRAWMAP", this.m_StrResMgr.GetString(-1, "MNU_DRAWMAP"));

        // Custom actions from the config file are appended at the bottom of Actions, after a
        // separator, and only when at least one of them matches this module.
        this.CheckForCustomActions(menu_actions);

		MenuButton menu_print = new MenuButton("Print", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_PRINT"));
		menu_print.Add("PRINT_COLUMNREPORT", this.m_StrResMgr.GetString(-1, "MNU_PRINT_COLUMNREPORT"));
        #endregion

		// The order of these Add calls is the order of the buttons on the bar.
		ab_menubar.Add(menu_edit);
		ab_menubar.Add(menu_view);
		ab_menubar.Add(menu_srch);
		ab_menubar.Add(menu_actions);
		ab_menubar.Add(menu_print);

		return ab_menubar;
    }
    
    /// <summary>
    /// Creates CS Cases Menu
    /// </summary>
    private MenuBar CreateCSCasesMenu()
    {
        // Built without a data access object. Unlike the Address Book and Opportunities builders,
        // it has no early-return path and no conditional document search entry.
        MenuBar cs_menubar = new MenuBar();

        MenuButton menu_edit = new MenuButton("Edit", this.m_StrResMgr.GetString(-1, "MNU_CS_EDIT"));
        menu_edit.Add("EDIT_ADD_CASE", this.m_StrResMgr.GetString(-1, "MNU_CREATE_CS_CASE"));
        
        menu_edit.AddSeparator();

        menu_edit.Add("EDIT_DELETE_CASE", this.m_StrResMgr.GetString(-1, "MNU_DEL_SEL_ENTRIES"));
        
        menu_edit.AddSeparator();
        
        menu_edit.Add("EDIT__GLOBAL_EDIT", this.m_StrResMgr.GetString(-1, "MNU_GLOBAL_EDIT"));
        menu_edit.Add("DEFAULT_ENTRY", this.m_StrResMgr.GetString(-1, "MNU_DEFAULT_ENTRY"));
        menu_edit.Add("DEFAULT_NOTE", this.m_StrResMgr.GetString(-1, "MNU_DEFAULT_NOTE"));
        
        menu_edit.AddSeparator();
                
        menu_edit.Add("EDIT_CASE_MONITORING", this.m_StrResMgr.GetString(-1, "MNU_CS_MONITORING"));
        
        menu_edit.AddSeparator();
        
        menu_edit.Add("ddmenucmd005", this.m_StrResMgr.GetString(-1, "MNU_SEL_ALL_CURR_PAGE"));
        menu_edit.Add("ddmenucmd006", this.m_StrResMgr.GetString(-1, "MNU_DISSELECT_ALL"));
        menu_edit.Add("ddmenucmd007", this.m_StrResMgr.GetString(-1, "MNU_INV_SEL_CURR_PAGE"));
        
        menu_edit.AddSeparator();

        menu_edit.Add("MAKE_SELECTED_LIST_CURRENT", this.m_StrResMgr.GetString(-1, "MNU_EDIT_MAKE_SELECTED_LIST_CURRENT"));
        
        MenuButton menu_view = new MenuButton("View", this.m_StrResMgr.GetString(-1, "MNU_CS_VIEW"));
        menu_view.Add("VIEW_COLORINGRULES", this.m_StrResMgr.GetString(-1, "MNU_COLORING_RULES"));
        menu_view.Add("VIEW_COLUMNSETUP", this.m_StrResMgr.GetString(-1, "MNU_COL_SETUP"));
        menu_view.Add("VIEW_FAVLIST", this.m_StrResMgr.GetString(-1, "MNU_FAV_LISTS"));
        menu_view.Add("ADDTO_FAVLIST", this.m_StrResMgr.GetString(-1, "MNU_ADD_TO_FAV_LIST"));
        menu_view.Add("REMFR_FAVLIST", this.m_StrResMgr.GetString(-1, "MNU_REMOVE_FROM_FAV_LIST"));
        menu_view.Add("CLEAR_LIST", this.m_StrResMgr.GetString(-1, "MNU_VIEW_CLEAR_LIST"));

        MenuButton menu_srch = new MenuButton("Search", this.m_StrResMgr.GetString(-1, "MNU_CS_SEARCH"));
        menu_srch.Add("UNDO_SEARCH", this.m_StrResMgr.GetString(-1, "MNU_UNDO_SEARCH"));
        menu_srch.Add("UNDO_CLEAR", this.m_StrResMgr.GetString(-1, "MNU_CLEAR_UNDO"));
        menu_srch.Add("REPEAT_ALL_FIELDS", this.m_StrResMgr.GetString(-1, "MNU_REPEAT_ALL_FIELDS"));
        
        // The same recent-searches submenu as in the Address Book: an empty-state entry, ten
        // literal '...' placeholders, a separator and a reset command.
        MenuButton lastCatalogSearches = new MenuButton("LAST_CATALOG_SEARCHES", this.m_StrResMgr.GetString(-1, "MNU_LAST_CATALOG_SEARCHES"));
        lastCatalogSearches.Add("LastSearchesEmpty", this.m_StrResMgr.GetString(-1, "MNU_LAST_SEARCHES_EMPTY"));
        lastCatalogSearches.Add("LastCatalogSearch0", "...");
        lastCatalogSearches.Add("LastCatalogSearch1", "...");
        lastCatalogSearches.Add("LastCatalogSearch2", "...");
        lastCatalogSearches.Add("LastCatalogSearch3", "...");
        lastCatalogSearches.Add("LastCatalogSearch4", "...");
        lastCatalogSearches.Add("LastCatalogSearch5", "...");
        lastCatalogSearches.Add("LastCatalogSearch6", "...");
        lastCatalogSearches.Add("LastCatalogSearch7", "...");
        lastCatalogSearches.Add("LastCatalogSearch8", "...");
        lastCatalogSearches.Add("LastCatalogSearch9", "...");
        lastCatalogSearches.AddSeparator();
        lastCatalogSearches.Add("RESET_LAST_SEARCHES", this.m_StrResMgr.GetString(-1, "MNU_RESET_LAST_SEARCHES"));
        menu_srch.Add(lastCatalogSearches);

        menu_srch.AddSeparator();
        menu_srch.Add("ddSearchAll", this.m_StrResMgr.GetString(-1, "MNU_ALL_FIELDS"));
        menu_srch.Add("ddSearch_CaseNumber", this.m_StrResMgr.GetString(-1, "MNU_CS_NUM"));
        menu_srch.Add("ddSearch_CaseOwner", this.m_StrResMgr.GetString(-1, "MNU_CS_OWNER"));
        menu_srch.Add("ddSearch_Creator", this.m_StrResMgr.GetString(-1, "MNU_CS_CREATOR"));
        menu_srch.Add("ddSearch_LastModifiedDate", this.m_StrResMgr.GetString(-1, "MNU_LAST_MODIFIED_DATE"));

        menu_srch.Add("SEARCH_NOTES", this.m_StrResMgr.GetString(-1, "MNU_SEARCH_NOTES"));
        menu_srch.Add("ddSearch_BasicFields", this.m_StrResMgr.GetString(-1, "MNU_CS_BASIC_FLD"));

        MenuButton menu_actions = new MenuButton("Actions", this.m_StrResMgr.GetString(-1, "MNU_CS_ACTIONS"));
        menu_actions.Add("ACTION_MAKECALL", this.m_StrResMgr.GetString(-1, "MNU_AB_MAKECALL") + "...");
        menu_actions.Add("ACTION_RECVCALL", this.m_StrResMgr.GetString(-1, "MNU_AB_RECVCALL") + "...");
        menu_actions.Add("ACTION_TIMETASK", this.m_StrResMgr.GetString(-1, "MNU_TIMETASK") + "...");

        menu_actions.AddSeparator();

        menu_actions.Add("ACTION_CREATEAPPT", this.m_StrResMgr.GetString(-1, "MNU_SCHE_MEETING"));
        menu_actions.Add("ACTION_CREATETASK", this.m_StrResMgr.GetString(-1, "MNU_SCHE_TODO"));

        menu_actions.AddSeparator();

        menu_actions.Add("ACTION_WRITEEMAIL", this.m_StrResMgr.GetString(-1, "MNU_WRITE_EMAIL"));
        menu_actions.Add("ACTION_DRAWMAP", this.m_StrResMgr.GetString(-1, "MNU_DRAWMAP"));

        // Custom actions are matched against the id as sent, so the config file must list this
        // page under the same casing the request uses.
        this.CheckForCustomActions(menu_actions);

        // The Print button here reuses the Address Book's label key and column report command.
        MenuButton menu_print = new MenuButton("Print", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_PRINT"));
        menu_print.Add("PRINT_COLUMNREPORT", this.m_StrResMgr.GetString(-1, "MNU_PRINT_COLUMNREPORT"));

        cs_menubar.Add(menu_edit);
        cs_menubar.Add(menu_view);
        cs_menubar.Add(menu_srch);
        cs_menubar.Add(menu_actions);
        cs_menubar.Add(menu_print);

        return cs_menubar;
    }
    
    /// <summary>
    /// Creates Opportunities Menu
    /// </summary>
    private MenuBar CreateOpportunitiesMenu()
    {
        // Follows the same structure as the Address Book builder: an empty bar is returned if the
        // data access object cannot be created.
        MenuBar opp_menubar = new MenuBar();

        ValrariaDataAccess accessor = null;
        try
        {
            accessor = new ValrariaDataAccess(this);
        }
        catch
        {
            // pages which do not go through the DataAccess Layer
            // and have no logon information in the session.
            return opp_menubar;
        }
        
        MenuButton menu_edit = new MenuButton("Edit", this.m_StrResMgr.GetString(-1, "MNU_OPP_EDIT"));
		menu_edit.Add("EDIT__ADDNEW", this.m_StrResMgr.GetString(-1, "MNU_ADD_APPT"));
		
		menu_edit.AddSeparator();

		menu_edit.Add("EDIT__DELETE", this.m_StrResMgr.GetString(-1, "MNU_DEL_SEL_ENTRIES"));
		
		menu_edit.AddSeparator();

		menu_edit.Add("EDIT__GLOBAL_EDIT", this.m_StrResMgr.GetString(-1, "MNU_GLOBAL_EDIT"));
		menu_edit.Add("EDIT_DEFAULTENTRY", this.m_StrResMgr.GetString(-1, "MNU_DEFAULT_ENTRY"));
		menu_edit.Add("DEFAULT_NOTE", this.m_StrResMgr.GetString(-1, "MNU_DEFAULT_NOTE"));
		
		menu_edit.AddSeparator();
		
		menu_edit.Add("EDIT_OPP_MONITORING", this.m_StrResMgr.GetString(-1, "MNU_OPP_MONITORING"));

		menu_edit.AddSeparator();

		menu_edit.Add("ddmenucmd008", this.m_StrResMgr.GetString(-1, "MNU_SEL_ALL_CURR_PAGE"));
		menu_edit.Add("ddmenucmd009", this.m_StrResMgr.GetString(-1, "MNU_DISSELECT_ALL"));
		menu_edit.Add("ddmenucmd010", this.m_StrResMgr.GetString(-1, "MNU_INV_SEL_CURR_PAGE"));
		
		menu_edit.AddSeparator();

		menu_edit.Add("MAKE_SELECTED_LIST_CURRENT", this.m_StrResMgr.GetString(-1, "MNU_EDIT_MAKE_SELECTED_LIST_CURRENT"));
        
		MenuButton menu_view = new MenuButton("View", this.m_StrResMgr.GetString(-1, "MNU_OPP_VIEW"));
		menu_view.Add("VIEW_COLORINGRULES", this.m_StrResMgr.GetString(-1, "MNU_COLORING_RULES"));
		menu_view.Add("VIEW_COLUMNSETUP", this.m_StrResMgr.GetString(-1, "MNU_COL_SETUP"));
		menu_view.Add("VIEW_FAVLISTS", this.m_StrResMgr.GetString(-1, "MNU_FAV_LISTS"));
		menu_view.Add("ADDTO_FAVLIST", this.m_StrResMgr.GetString(-1, "MNU_ADD_TO_FAV_LIST"));
		menu_view.Add("REMFR_FAVLIST", this.m_StrResMgr.GetString(-1, "MNU_REMOVE_FROM_FAV_LIST"));
		menu_view.Add("CLEAR_LIST", this.m_StrResMgr.GetString(-1, "MNU_VIEW_CLEAR_LIST"));

        MenuButton menu_srch = new MenuButton("Search", this.m_StrResMgr.GetString(-1, "MNU_OPP_SEARCH"));
		menu_srch.Add("UNDO_SEARCH", this.m_StrResMgr.GetString(-1, "MNU_UNDO_SEARCH"));
		menu_srch.Add("UNDO_CLEAR", this.m_StrResMgr.GetString(-1, "MNU_CLEAR_UNDO"));
		menu_srch.Add("REPEAT_ALL_FIELDS", this.m_StrResMgr.GetString(-1, "MNU_REPEAT_ALL_FIELDS"));
        
        MenuButton lastCatalogSearches = new MenuButton("LAST_CATALOG_SEARCHES", this.m_StrResMgr.GetString(-1, "MNU_LAST_CATALOG_SEARCHES"));
        lastCatalogSearches.Add("LastSearchesEmpty", this.m_StrResMgr.GetString(-1, "MNU_LAST_SEARCHES_EMPTY"));
        lastCatalogSearches.Add("LastCatalogSearch0", "...");
        lastCatalogSearches.Add("LastCatalogSearch1", "...");
        lastCatalogSearches.Add("LastCatalogSearch2", "...");
        lastCatalogSearches.Add("LastCatalogSearch3", "...");
        lastCatalogSearches.Add("LastCatalogSearch4", "...");
        lastCatalogSearches.Add("LastCatalogSearch5", "...");
        lastCatalogSearches.Add("LastCatalogSearch6", "...");
        lastCatalogSearches.Add("LastCatalogSearch7", "...");
        lastCatalogSearches.Add("LastCatalogSearch8", "...");
        lastCatalogSearches.Add("LastCatalogSearch9", "...");
        lastCatalogSearches.AddSeparator();
        lastCatalogSearches.Add("RESET_LAST_SEARCHES", this.m_StrResMgr.GetString(-1, "MNU_RESET_LAST_SEARCHES"));
        menu_srch.Add(lastCatalogSearches);

        menu_srch.AddSeparator();
		menu_srch.Add("Search_AllFields", this.m_StrResMgr.GetString(-1, "MNU_ALL_FIELDS"));
		menu_srch.Add("Search_Status", this.m_StrResMgr.GetString(-1, "MNU_SEARCH_STATUS"));
		menu_srch.Add("Search_CompanyIndividual", this.m_StrResMgr.GetString(-1, "MNU_SEARCH_CO_IND"));
		menu_srch.Add("Search_ContactName", this.m_StrResMgr.GetString(-1, "MNU_SEARCH_CONTACT_NAME"));
		menu_srch.Add("Search_Objective", this.m_StrResMgr.GetString(-1, "MNU_SEARCH_SALES_OBJ"));
		menu_srch.Add("Search_TeamName", this.m_StrResMgr.GetString(-1, "MNU_SEARCH_TEAM_NAME"));
		menu_srch.Add("Search_Leader", this.m_StrResMgr.GetString(-1, "MNU_SEARCH_LEADER"));
		menu_srch.Add("Search_Stage", this.m_StrResMgr.GetString(-1, "MNU_SEARCH_STAGE"));
		menu_srch.Add("Search_Rating", this.m_StrResMgr.GetString(-1, "MNU_SEARCH_CONFI_RATING"));
		menu_srch.Add("Search_Revenue", this.m_StrResMgr.GetString(-1, "MNU_SEARCH_REVENUE"));
		menu_srch.Add("Search_Currency", this.m_StrResMgr.GetString(-1, "MNU_SEARCH_CURRENCY"));
		menu_srch.Add("Search_Strategy", this.m_StrResMgr.GetString(-1, "MNU_SEARCH_STGY"));
		menu_srch.Add("Search_Partner", this.m_StrResMgr.GetString(-1, "MNU_SEARCH_PARTNER"));
		menu_srch.Add("Search_Competitor", this.m_StrResMgr.GetString(-1, "MNU_SEARCH_COMPETITOR"));
		menu_srch.Add("Search_CloseDate", this.m_StrResMgr.GetString(-1, "MNU_SEARCH_CLOSE_DATE"));
		menu_srch.Add("Search_Reason", this.m_StrResMgr.GetString(-1, "MNU_SEARCH_COMPLETION_REASON"));
		menu_srch.Add("Search_Creator", this.m_StrResMgr.GetString(-1, "MNU_SEARCH_CREATOR"));

        // ID for Opportunity module
		menu_srch.Add("Search_Identification", this.m_StrResMgr.GetString(-1, "MNU_SEARCH_OPPT_ID"));
		menu_srch.AddSeparator();
        
        // notes (and possibly documents) search
        menu_srch.Add("SEARCH_NOTES", this.m_StrResMgr.GetString(-1, "MNU_SEARCH_NOTES"));
        // As in the Address Book builder, the document search entry appears only with full-text
        // support. It follows the notes search, which comes after the separator under the ID
        // search.
        DocumentAccess DA = accessor.Master.CreateDocumentAccess(accessor.LoginString);
        if (DA.IsFullTextSearchingSupported())
            menu_srch.Add("SEARCH_DOCUMENTS", this.m_StrResMgr.GetString(-1, "MNU_SEARCH_DOCS"));

		MenuButton menu_actions = new MenuButton("Actions", this.m_StrResMgr.GetString(-1, "MNU_OPP_ACTIONS"));
		menu_actions.Add("ACTION_MAKECALL", this.m_StrResMgr.GetString(-1, "MNU_AB_MAKECALL") + "...");
		menu_actions.Add("ACTION_RECVCALL", this.m_StrResMgr.GetString(-1, "MNU_AB_RECVCALL") + "...");
		menu_actions.Add("ACTION_TIMETASK", this.m_StrResMgr.GetString(-1, "MNU_TIMETASK") + "...");
		
		menu_actions.AddSeparator();

		menu_actions.Add("ACTION_CREATEAPPT", this.m_StrResMgr.GetString(-1, "MNU_SCHE_MEETING"));
		menu_actions.Add("ACTION_CREATETASK", this.m_StrResMgr.GetString(-1, "MNU_SCHE_TODO"));

		menu_actions.AddSeparator();

		menu_actions.Add("ACTION_WRITEEMAIL", this.m_StrResMgr.GetString(-1, "MNU_WRITE_EMAIL"));
		menu_actions.Add("ACTION_DRAWMAP", this.m_StrResMgr.GetString(-1, "MNU_DRAWMAP"));

        this.CheckForCustomActions(menu_actions);

		MenuButton menu_print = new MenuButton("Print", this.m_StrResMgr.GetString(-1, "MNU_ABOOK_PRINT"));
		menu_print.Add("PRINT_COLUMNREPORT", this.m_StrResMgr.GetString(-1, "MNU_PRINT_COLUMNREPORT"));

        opp_menubar.Add(menu_edit);
        opp_menubar.Add(menu_view);
        opp_menubar.Add(menu_srch);
        opp_menubar.Add(menu_actions);
        opp_menubar.Add(menu_print);

        return opp_menubar;
    }
    
    private MenuBar CreateCampaignsMenu()
    {
        // Each row is {button key, resource key for its label}. Its position must match the item
        // list at the same index in items. For example, row 3, 'Actions', pairs with the fourth
        // list, which starts with ACTION_CREATEAPPT.
        string[][] menus = new string[][] 
        { 
            new string[] {"Edit", "MNU_CAMP_EDIT"},
            new string[] {"View", "MNU_CAMP_VIEW"},
            new string[] {"Search", "MNU_CAMP_SEARCH"},
            new string[] {"Actions", "MNU_CAMP_ACTIONS"},
            new string[] {"Print", "MNU_ABOOK_PRINT"}
        };

        // Holds one item list per button, in the same order as menus. A row of {"-", ""} becomes a
        // separator, and any other row is {item ID, resource key}.
        string[][][] items = new string[][][]
        {
            new string[][]
            {
                new string[] {"ddEditAddAutoCamp", "MNU_CAMP_EDIT_ADD_AUTOCAMP"},
                new string[] {"ddDeleteCamp", "MNU_DEL_SEL_ENTRIES"},
                new string[] {"-", ""},
                new string[] {"DEFAULT_NOTE", "MNU_DEFAULT_NOTE"},
                new string[] {"-", ""},
                new string[] {"ddmenucmd005", "MNU_SEL_ALL_CURR_PAGE"},
                new string[] {"ddmenucmd006", "MNU_DISSELECT_ALL"},
                new string[] {"ddmenucmd007", "MNU_INV_SEL_CURR_PAGE"}
            },
            new string[][]
            {
                new string[] {"VIEW_COLUMNSETUP", "MNU_COL_SETUP"},
                new string[] {"ddViewClearList", "MNU_CAMP_VIEW_CLEARLIST"}
            },
            new string[][]
            {
                new string[] {"ddSearchAll", "MNU_CAMP_SEARCH_ALL"},
                new string[] {"-", ""},
                new string[] {"ddSearchStatus", "MNU_CAMP_SEARCH_STATUS"},
                new string[] {"ddSearchName", "MNU_CAMP_SEARCH_NAME"},
                new string[] {"ddSearchRevenue", "MNU_CAMP_SEARCH_REVENUE"},
                new string[] {"ddSearchTemplate", "MNU_CAMP_SEARCH_TEMPLATE"},
                new string[] {"ddSearchCompDate", "MNU_CAMP_SEARCH_COMP_DATE"},
                new string[] {"ddSearchCompReason", "MNU_CAMP_SEARCH_COMP_REASON"},
                new string[] {"ddSearchCreator", "MNU_CAMP_SEARCH_CREATOR"},
                new string[] {"ddSearchID", "MNU_CAMP_SEARCH_ID"}
            },
            new string[][]
            {
                new string[] {"ACTION_CREATEAPPT", "MNU_SCHE_MEETING"},
                new string[] {"ddActScheduleToDo", "MNU_SCHE_TODO"},
                new string[] {"-", ""},
                new string[] {"ACTION_TIMETASK", "MNU_TIMETASK"},
                new string[] {"-", ""},
                new string[] {"ddActRetrieveAbs", "MNU_CAMP_ACT_ABS"},
                new string[] {"ddActRetrieveAbsByAct", "MNU_CAMP_ACT_ABS_BY_ACT"},
                new string[] {"ddActRetrieveAbsByClickThrough", "MNU_CAMP_ACT_ABS_BY_CLICKED_THROUGH"},
                new string[] {"ddActRetrieveAbsByOpenedEmails", "MNU_CAMP_ACT_ABS_BY_OPENED_EMAILS"},
                new string[] {"ddActRetrieveAbsByUnsubscribed", "MNU_CAMP_ACT_ABS_BY_UNSUBSCRIBED"},
                new string[] {"ddActRetrieveAbsOfUnsuccess", "MNU_CAMP_ACT_UNSUCCESSFUL_ABS"}
            },
            new string[][]
            {
                new string[] {"PRINT_COLUMNREPORT", "MNU_PRINT_COLUMNREPORT"}
            }
        };

        // GenerateMenuBar resolves every key listed above. None of these keys ends in '...', so no
        // label in this bar gets an ellipsis.
        return this.GenerateMenuBar(menus, items);
    }
    
    /// <summary>
    /// Creates KBase Menu
    /// </summary>
    private MenuBar CreateKBaseMenu()
    {	
        string[][] menus = new string[][]
        { 
            new string[] {"Edit", "MNU_ABOOK_EDIT"},
            new string[] {"View", "MNU_ABOOK_VIEW"},
            new string[] {"Search", "MNU_ABOOK_SEARCH"},
            new string[] {"Actions", "MNU_ABOOK_ACTIONS"},
            new string[] {"Print", "MNU_ABOOK_PRINT"}
        };

        // The Actions rows end their keys in '...', as in 'MNU_AB_MAKECALL...'. GenerateMenuBar
        // strips those three characters, looks up 'MNU_AB_MAKECALL' and appends '...' to the
        // resolved label.
        string[][][] items = new string[][][]
        {
            new string[][]
            {
                new string[] {"ddAddArticle", "MNU_KB_ADD_STANDARD_ART"},
                new string[] {"ddAddArticleBinary", "MNU_KB_ADD_DOC_ART"},
                new string[] {"ddDeleteArticle", "MNU_DEL_SEL_ENTRIES"},
                new string[] {"-", ""},
                new string[] {"ddmenucmd005", "MNU_SEL_ALL_CURR_PAGE"},
                new string[] {"ddmenucmd006", "MNU_DISSELECT_ALL"},
                new string[] {"ddmenucmd007", "MNU_INV_SEL_CURR_PAGE"},
                new string[] {"-", ""},
                new string[] {"MAKE_SELECTED_LIST_CURRENT", "MNU_EDIT_MAKE_SELECTED_LIST_CURRENT"}
            },
            new string[][]
            {
                new string[] { "CLEAR_LIST", "MNU_VIEW_CLEAR_LIST" }
            },
            new string[][]
            {
                new string[] {"ddSearchAny", "MNU_KB_ANY_FLD"},
                new string[] {"ddSearchPhrase", "MNU_KB_PHRASE"}
            },
            new string[][]
            {
                new string[] {"ACTION_MAKECALL", "MNU_AB_MAKECALL..."},
                new string[] {"ACTION_RECVCALL", "MNU_AB_RECVCALL..."},
                new string[] {"ACTION_TIMETASK", "MNU_TIMETASK..."}
            },
            new string[][]
            {
                new string[] {"PRINT_COLUMNREPORT", "MNU_PRINT_COLUMNREPORT"}
            }
        };

        return this.GenerateMenuBar(menus, items);
    }
    
    private MenuBar CreateEmailMenu()
    {
        // The buttons are ordered Edit, Print, Actions. The items table must therefore list the
        // Edit entries first, then the single Print entry, then the Actions entries.
        string[][] menus = new string[][] 
        { 
            new string[] {"Edit", "MNU_ABOOK_EDIT"},
            new string[] {"Print", "MNU_EMAIL_PRINT"},
            new string[] {"Actions", "MNU_ABOOK_ACTIONS"}
        };

        // Many keys here carry the '...' suffix, which GenerateMenuBar moves from the key onto the
        // displayed label.
        string[][][] items = new string[][][]
        {
            new string[][]
            {
                new string[] {"EDIT_COMPOSE", "MNU_EMAIL_COMPOSE..."},
                new string[] {"EDIT_DELETE", "MNU_EMAIL_DELETE"},
                new string[] {"-", ""},
                new string[] {"EDIT_REPLY", "MNU_EMAIL_REPLY..."},
                new string[] {"EDIT_REPLYALL", "MNU_EMAIL_REPLYALL..."},
                new string[] {"EDIT_FORWARD", "MNU_EMAIL_FORWARD..."},
                new string[] {"-", ""},
                new string[] {"EDIT_MARKASREAD", "MNU_EMAIL_MARKASREAD"},
                new string[] {"EDIT_MARKASUNREAD", "MNU_EMAIL_MARKASUNREAD"},
                new string[] {"-", ""},
                new string[] {"EDIT_MOVETO", "MNU_EMAIL_MOVETO..."},
                new string[] {"-", ""},
                new string[] {"EDIT_FLAGMESSAGE", "MNU_EMAIL_FLAGMSG"},
                new string[] {"EDIT_FLAGCOMPLETE", "MNU_EMAIL_FLAGCOMPLETE"},
                new string[] {"EDIT_CLEARFLAG", "MNU_EMAIL_FLAGCLEAR"},
                new string[] {"-", ""},
                new string[] {"EDIT_OPENABENTRY", "MNU_EMAIL_OPENABENTRY"},
                new string[] {"-", ""},
                new string[] {"EDIT_SELECTALL", "MNU_EMAIL_SELECTALL"},
                new string[] {"EDIT_DESELECTALL", "MNU_EMAIL_DESELECTALL"},
                new string[] {"EDIT_INVERTSELECTION", "MNU_EMAIL_INVERTSELECTION"}
            },
            new string[][]
            {
                new string[] {"PRINT_MESSAGE", "MNU_EMAIL_PRINT_CURRENT"}
            },
            new string[][]
            {
                new string[] {"SAVE_SELEMAILMSG", "MNU_EMAIL_SAVE..."},
                new string[] {"SAVE_SELEMAILMSGTOCASE", "MNU_EMAIL_SAVETOCASE..."},
                new string[] {"SAVE_ASNEWABENTRY", "MNU_EMAIL_SAVEASABENTRY..."},
                new string[] {"CREATE_CASE_FROM_EMAIL", "MNU_EMAIL_CREATECASE..."},
                new string[] {"CREATE_APPT", "MNU_EMAIL_CREATEAPPT..."},
                new string[] {"CREATE_TASK", "MNU_EMAIL_CREATETASK..."},
                new string[] {"CREATE_PERSONALAPPT", "MNU_EMAIL_CREATEPERSONALAPPT..."},
                new string[] {"CREATE_PERSONALTASK", "MNU_EMAIL_CREATEPERSONALTASK..."},
                new string[] {"-", ""},
                new string[] {"ACTION_TIMETASK", "MNU_TIMETASK..."}
            }
        };

        return this.GenerateMenuBar(menus, items);
    }
    
    /// <summary>
    /// Creates Quota Menu
    /// </summary>
    private MenuBar CreateQuotaMenu()
    {	
        // The smallest table-driven bar: two buttons, with three items and one item.
        string[][] menus = new string[][]
        { 
            new string[] {"Edit", "MNU_ABOOK_EDIT"},
            new string[] {"Print", "MNU_ABOOK_PRINT"}
        };

        string[][][] items = new string[][][]
        {
            new string[][]
            {
                new string[] {"EDIT_ADD_QUOTA", "MNU_QUA_ADD_QUOTA"},
                new string[] {"EDIT_DELETE_QUOTA", "MNU_QUA_DELETE_QUOTA"},
                new string[] {"EDIT_TEMPLATES", "MNU_QUA_TEMPLATES"}
            },
            new string[][]
            {
                new string[] {"PRINT_COLUMNREPORT", "MNU_PRINT_COLUMNREPORT"}
            }
        };

        return this.GenerateMenuBar(menus, items);
    }
    
    /// <summary>
    /// Creates Tasks Menu
    /// </summary>
    private MenuBar CreateTasksMenu()
    {	
        // Four buttons. Their item lists below follow the same order: Edit, View, Actions, Print.
        string[][] menus = new string[][]
        { 
            new string[] {"Edit", "MNU_HOTLIST_EDIT"},
            new string[] {"View", "MNU_HOTLIST_VIEW"},
            new string[] {"Actions", "MNU_ABOOK_ACTIONS"},
            new string[] {"Print", "MNU_ABOOK_PRINT"}
        };

        string[][][] items = new string[][][]
        {
            new string[][]
            {
                new string[] {"ddAddTask", "MNU_ADD_TASK"},
                new string[] {"ddDelete", "MNU_DEL_SEL_TASK"},
                new string[] {"-", ""},
                new string[] {"ddReassign", "MNU_REASSIGN"},
                new string[] {"ddMarkCompleted", "MNU_MARK_COMPLETED"},
                new string[] {"-", ""},
                new string[] {"ddmenucmd005", "MNU_SEL_ALL_CURR_PAGE"},
                new string[] {"ddmenucmd006", "MNU_DISSELECT_ALL"},
                new string[] {"ddmenucmd007", "MNU_INV_SEL_CURR_PAGE"}
            },
            new string[][]
            {
                new string[] {"ddCarryForward", "MNU_ACT_CARRY_FORWARD"},
                new string[] {"-", ""},
                new string[] {"VIEW_COLORINGRULES", "MNU_COLORING_RULES"},
                new string[] {"VIEW_COLUMNSETUP", "MNU_COL_SETUP"}
            },
            new string[][] 
            {
                new string[] {"ACTION_MAKECALL", "MNU_AB_MAKECALL"},
                new string[] {"ACTION_RECVCALL", "MNU_AB_RECVCALL"},
                new string[] {"-", ""},
                new string[] {"ACTION_WRITEEMAIL", "MNU_WRITE_EMAIL"},
                new string[] {"ACTION_TIMETASK", "MNU_TIMETASK"}
            },
            new string[][]
            {
                new string[] {"PRINT_COLUMNREPORT", "MNU_PRINT_COLUMNREPORT"}
            }
        };

        return this.GenerateMenuBar(menus, items);
    }
    
    private MenuBar CreateMyWorkDayMenu()
    {
        // The button keys 'menu1' and 'menu3' are passed as written; only the label keys come from
        // resources.
        string[][] menus = new string[][]
        { 
            new string[] {"menu1", "MNU_MY_WORK_DAY_PRINT"},
            new string[] {"menu3", "MNU_ABOOK_ACTIONS"}
        };

        string[][][] items = new string[][][]
        {
            new string[][]
            {
                new string[] {"ddmenucmd001", "MNU_TXT_TASKS"},
                new string[] {"ddmenucmd002", "MNU_TXT_APPTS"},
                new string[] {"ddmenucmd003", "MNU_TXT_ACT"},
                new string[] {"-", ""},
                new string[] {"ddmenucmd004", "MNU_TXT_CO_ANNOUNCE"}
            },
            new string[][]
            {
                new string[] {"ACTION_TIMETASK", "MNU_TIMETASK..."}
            }
        };

        return this.GenerateMenuBar(menus, items);
    }
    
    private MenuBar CreateCompanyLibraryMenu()
    {
        // One label key, GEN_CO_LIB_CLEAR_SEARCH_RESULTS, has a different prefix from the rest,
        // and GenerateMenuBar resolves it like any other key.
        string[][] menus = new string[][]
        { 
            new string[] {"menu1", "MNU_CO_LIB_SEARCH"},
            new string[] {"menu2", "MNU_CO_LIB_ACTIONS"}
        };

        string[][][] items = new string[][][]
        {
            new string[][]
            {
                new string[] {"ddCompLibSearchFilename", "MNU_CO_LIB_FILENAME"},
                new string[] {"ddCompLibSearchAuthor", "MNU_CO_LIB_AUTHOR"},
                new string[] {"ddCompLibSearchCreationDate", "MNU_CO_LIB_CREATION_DATE"},
                new string[] {"ddCompLibSearchLastModifiedDate", "MNU_CO_LIB_LAST_MODIFIED_DATE"},
                new string[] {"-", ""},
                new string[] {"ddCompLibClearSearch", "GEN_CO_LIB_CLEAR_SEARCH_RESULTS"}
            },
            new string[][]
            {
                new string[] {"ddActions_Download", "MNU_CO_LIB_DL_DOC"},
                new string[] {"-", ""},
                new string[] {"ACTION_TIMETASK", "MNU_TIMETASK..."}
            }
        };

        return this.GenerateMenuBar(menus, items);
    }
    
    private MenuBar CreateCalendarMenu()
    {
        // Four buttons keyed menu1 to menu4. Each has one or two items and no separators.
        string[][] menus = new string[][] 
        { 
            new string[] {"menu1", "MNU_CAL_EDIT"},
            new string[] {"menu2", "MNU_CAL_VIEW"},
            new string[] {"menu3", "MNU_ABOOK_ACTIONS"},
            new string[] {"menu4", "MNU_ABOOK_PRINT"}
        };

        string[][][] items = new string[][][]
        {
            new string[][]
            {
                new string[] {"ddNewAppointment", "MNU_APPT_ADD"},
                new string[] {"ddDeleteAppointment", "MNU_APPT_DEL_SEL"}
            },
            new string[][]
            {
                new string[] {"ddCarryForward", "MNU_ACT_CARRY_FORWARD"}
            },
            new string[][]
            {
                new string[] {"ddActionTimeTask", "MNU_TIMETASK"}
            },
            new string[][]
            {
                new string[] {"ddPrintApptsSummary", "MNU_CALENDAR_PRINT_SUMMARY"},
                new string[] {"ddPrintApptsDetails", "MNU_CALENDAR_PRINT_DETAILS"}
            }
        };

        return this.GenerateMenuBar(menus, items);
    }
    
    /// <summary>
    /// Provide the menu's generation.
    /// </summary>
    /// <param name="menus">Array<br></br>[i][0]MenuButton Text|[i][1]MenuButton String ResourceID<br></br></param>
    /// <param name="items">
    /// Array<br></br> [i][j]MenuItem (j = 0...n)<br></br> [0] MenuItem ID OR '-' for separator<br></br> [1] MenuItem String ResourceID OR '' for separator.
    /// Use "..." at the end of the ResourceID to append "..." to the resolved text.
    /// </param>
    private MenuBar GenerateMenuBar(string[][] menus, string[][][] items)
    {
        // generate menubar
        MenuBar bar = new MenuBar();
        // This index advances in step with the foreach over menus, so menus[k] always gets
        // items[k]. The items array needs at least as many lists as menus has rows, or the lookup
        // throws IndexOutOfRangeException. Any extra lists in items are ignored.
        int mi = 0;

        foreach (string[] m in menus)
        {
            // m[0] is passed as given, and m[1] is resolved through the resource manager to form
            // the button label.
            MenuButton button = new MenuButton(m[0], this.m_StrResMgr.GetString(-1, m[1]));

            foreach (string[] mi2 in items[mi])
            {
                // Either marker makes a separator: an ID of '-' or an empty resource key. So {"-",
                // ""} yields a divider, and a real ID paired with "" would give a divider too.
                if (mi2[0] == "-" || mi2[1] == "")
                {
                    button.AddSeparator();
                }
                else
                {
                    string text = mi2[1];
                    string suffix = "";
                    // Trace: 'MNU_TIMETASK...' has length 15. Substring(0, 12) gives
                    // 'MNU_TIMETASK', which is looked up, and '...' is appended to the resolved
                    // label. A key without the suffix is looked up whole, with an empty suffix.
                    if (text.EndsWith("..."))
                    {
                        text = text.Substring(0, text.Length - 3);
                        suffix = "...";
                    }
                    button.Add(mi2[0], this.m_StrResMgr.GetString(-1, text) + suffix);
                }
            }

            // Buttons are appended to the bar in the order of the menus array.
            bar.Add(button);
            mi++;
        }

        return bar;
    }
    
    /// <summary>
    /// Appends the current module's custom actions to the given button, with a separator before
    /// them. When nothing matches, the button is left untouched, so no trailing divider appears.
    /// </summary>
    private void CheckForCustomActions(MenuButton menuContainer)
    {
        ArrayList menuItems = this.ReadCustomActionsConfigFile();
        if (menuItems.Count > 0)
        {
            menuContainer.AddSeparator();
            // The foreach casts each element to MenuItem. ReadCustomActionsConfigFile adds only
            // values returned by ReadCustomActionRecord, which are MenuItem instances.
            foreach (MenuItem item in menuItems)
            {
                menuContainer.Add(item);
            }
        }
    }

    /// <summary>
    /// Returns the custom action items configured for the current ModuleID, built from the child
    /// rows of each matching Page row. An empty list means that no page matched or that the data
    /// holds no relation.
    /// </summary>
    private ArrayList ReadCustomActionsConfigFile()
    {
        ArrayList items = new ArrayList();
        // read the config file here
        string file = Request.PhysicalApplicationPath + "/config/customactions.xml";

        DataSet data;
        // The data set is read from disk once per session and kept under 'CustomActionsDataSet'.
        // Later calls for any module reuse it, so edits to the file are not seen until a new
        // session starts. If ReadXml throws, nothing is cached and the exception leaves the
        // builder.
        if (Session["CustomActionsDataSet"] == null)
        {
            // ReadXml infers tables from element names. Nested elements become child tables linked
            // to their parent by a relation, and the child-row lookup below depends on that
            // relation.
            data = new DataSet("CustomActions");
            data.ReadXml(file);
            Session["CustomActionsDataSet"] = data;
        }

        data = (DataSet)Session["CustomActionsDataSet"];

        // Every Page row whose 'id' equals ModuleID contributes, so two matching pages add both
        // sets of items in file order. The 'as string' cast gives null for a non-string id, and
        // null never matches here.
        foreach (DataRow pageRecord in data.Tables["Page"].Rows)
        {
            if ((pageRecord["id"] as string) == this.ModuleID)
            {
                // Only the first relation in the data set is followed. With no relations, a
                // matching page contributes nothing.
                if (data.Relations.Count > 0)
                {
                    foreach (DataRow childRecord in pageRecord.GetChildRows(data.Relations[0]))
                        items.Add(this.ReadCustomActionRecord(childRecord));
                }
            }
        }


        return items;
    }

    /// <summary>
    /// Returns the column's text, or DefaultValue when the column is missing, null or DBNull. With
    /// tryToParseInt set, the text is parsed and then re-formatted: ' 0600 ' becomes '600', while
    /// 'auto' or a missing value falls back to DefaultValue.
    /// </summary>
    private string ReadCustomActionRecordNode(DataRow record, string ID, string DefaultValue, bool tryToParseInt) 
    {
        try
        {
            // The indexer throws ArgumentException when the column does not exist. The bare catch
            // turns that into DefaultValue, so an element that is absent from every record still
            // gets its default.
            if (record[ID] == null || record[ID] == DBNull.Value)
                return DefaultValue;
        }
        catch { return DefaultValue; }

        // A value that is not a string gives null here. With tryToParseInt false, that null is
        // returned as is instead of the default.
        string retval = record[ID] as string;

        if (tryToParseInt)
        {
            try
            {
                // A null text makes int.Parse throw ArgumentNullException, and a value out of
                // Int32 range throws OverflowException. Both land in the catch, so '99999999999'
                // for Width yields '500'.
                return int.Parse(retval).ToString();
            }
            catch
            {
                return DefaultValue;
            }
        }
        return retval;
    }
    /// <summary>
    /// Builds one custom action item from a child row, applying defaults: empty ID, Title and Url,
    /// 500 for Width and Height, and 'No' for the flag fields. Only Width and Height are checked as
    /// integers; the other fields are passed on as their raw text.
    /// </summary>
    private MenuItem ReadCustomActionRecord(DataRow record)
    {
        string ID = this.ReadCustomActionRecordNode(record, "ID", "", false);
        string Title = this.ReadCustomActionRecordNode(record, "Title", "", false);
        string Url = this.ReadCustomActionRecordNode(record, "Url", "", false);
        string Width = this.ReadCustomActionRecordNode(record, "Width", "500", true);
        string Height = this.ReadCustomActionRecordNode(record, "Height", "500", true);
        string Resizable = this.ReadCustomActionRecordNode(record, "Resizable", "No", false);
        string Scrollable = this.ReadCustomActionRecordNode(record, "Scrollable", "No", false);
        string ShowLocation = this.ReadCustomActionRecordNode(record, "ShowLocation", "No", false);
        // MergeUrl is true only for 'yes' in any casing. Any other value, including a missing one,
        // leaves Url as configured.
        bool MergeUrl = (this.ReadCustomActionRecordNode(record, "MergeUrl", "No", false).ToLower() == "yes");
        string DisabledIfNoRecords = this.ReadCustomActionRecordNode(record, "DisabledIfNoRecords", "No", false);

        // With merging, the configured Url is URL-encoded and passed to UrlMerge.aspx together
        // with the module id. For example, ApplicationPath '/app', ModuleID 'AB' and Url
        // 'map.aspx?a=1' give '/app/UrlMerge.aspx?pid=AB&url=map.aspx%3fa%3d1'. An ID ending in
        // '_DRAWMAP' also gets '&mergeAbInfo=true'.
        if (MergeUrl)
        {
            if (ID.EndsWith("_DRAWMAP"))
                Url = Request.ApplicationPath + "/UrlMerge.aspx?pid=" + ModuleID + "&url=" + Server.UrlEncode(Url) + "&mergeAbInfo=true";
            else
                Url = Request.ApplicationPath + "/UrlMerge.aspx?pid=" + ModuleID + "&url=" + Server.UrlEncode(Url);

        }
        // Returned as a MenuItem, which CheckForCustomActions adds to the Actions button after its
        // built-in entries.
        return new MenuCustomItem(ID, Title, Url, Width, Height, Resizable, Scrollable, ShowLocation, DisabledIfNoRecords);
    }
    #endregion
} // end of menumanager
