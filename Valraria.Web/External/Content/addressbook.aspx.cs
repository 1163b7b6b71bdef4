/*
 * Code-behind for the external address book page: it shows localized menu text, reads the grid's
 * sort column from a posted field, loads user preferences and, on first load only, binds the
 * grid's data provider and builds the content menu. OnInit must run first, because it takes the
 * string manager from the session, and SetInterfaceStrings and PopulateMenus both depend on it.
 * FillGrid reuses a data provider already registered for the grid or builds one from session
 * objects. The personalize postback handler and the grid event handlers call FillGrid again so the
 * grid is rebound after those changes.
 */
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using ASP;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Web.UI;
using Valraria.Web.UI.MaxGrid;

namespace Valraria.External.Content
{
	using MenuItem = System.Web.UI.WebControls.MenuItem;

	public partial class AddressBook : MaxPageExternal, System.Web.SessionState.IRequiresSessionState
	{

		/// <summary>
		/// Typed views of the request's profile and application objects; each cast fails if the
		/// context holds another type.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; } }
		protected global_asax ApplicationInstance { get { return (global_asax)this.Context.ApplicationInstance; } }

		/// <summary>
		/// Name of the request field whose value Page_Load takes as the sort expression.
		/// </summary>
		private const string HiddenFieldForSorting = "abSortExpr";

		protected System.Web.UI.WebControls.Menu ContentMenu;

		protected Valraria.Web.UI.MaxGrid.MaxGrid2 abGrid;
		protected HtmlGenericControl EDIT_ADDCOMPANYLEAD;
		protected HtmlGenericControl EDIT_ADDINDIVIDUALLEAD;
		protected HtmlGenericControl EDIT_ADDCONTACTLEAD;
		protected HtmlGenericControl ddmenucmd008;
		protected HtmlGenericControl ddmenucmd009;
		protected HtmlGenericControl ddmenucmd010;
		protected HtmlGenericControl ddmenucmd201;
		protected HtmlGenericControl ddmenucmd202;
		protected HtmlGenericControl ddmenucmd203;
		protected HtmlGenericControl ddmenucmd204;
		protected HtmlGenericControl ddmenucmd205;
		protected HtmlGenericControl ddmenucmd206;
		protected HtmlGenericControl ddmenucmd207;
		protected HtmlGenericControl ddmenucmd208;
		protected HtmlGenericControl ddmenucmd209;
		protected HtmlGenericControl ddmenucmd210;
		protected HtmlGenericControl ddmenucmd211;
        protected HtmlGenericControl ddmenucmd212;
        protected HtmlGenericControl ddmenucmd213;
        protected HtmlGenericControl ddmenucmd214;
        protected HtmlGenericControl ddmenucmd215;

		private string SortExpression;
		AbEntryAccess abAccess;
		string CurrentColSetupKey;
		ColumnSetupAccess colsAccess;
		Preferences prefs;
		StrResourceMgr m_StrMgr;

		/// <summary>
		/// Puts the strings on the interface. Since they may be loaded from a database into an instance of
		/// StrResourceMgr, this method accounts for language versions and customized name strings.
		/// </summary>
		private void SetInterfaceStrings()
		{
			// Index -1 is passed for every lookup here and in PopulateMenus; the keys select the
			// text for the matching static menu elements.
			EDIT_ADDCOMPANYLEAD.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_ADD_CO_LEAD");
			EDIT_ADDINDIVIDUALLEAD.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_ADD_IND_LEAD");
			EDIT_ADDCONTACTLEAD.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_ADD_CONTACT_LEAD");
			ddmenucmd008.InnerText = m_StrMgr.GetString(-1, "MNU_SEL_ALL");
			ddmenucmd009.InnerText = m_StrMgr.GetString(-1, "MNU_DISSELECT_ALL");
			ddmenucmd010.InnerText = m_StrMgr.GetString(-1, "MNU_INV_SEL");

			ddmenucmd201.InnerText = m_StrMgr.GetString(-1, "MNU_ALL_FIELDS");
			ddmenucmd202.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_LNAME");
			ddmenucmd203.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_FNAME");
			ddmenucmd204.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_CO");
			ddmenucmd205.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_EMAIL");
			ddmenucmd206.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_CITY");
			ddmenucmd207.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_STATE");
			ddmenucmd208.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_ZIP");
			ddmenucmd209.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_ID");
			ddmenucmd210.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_PHONE");
			ddmenucmd211.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_ADDR_LINE1");
            ddmenucmd212.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_ADDR_LINE2");
            ddmenucmd213.InnerText = m_StrMgr.GetString(-1, "MNU_LAST_MODIFIED_DATE");
            ddmenucmd214.InnerText = m_StrMgr.GetString(-1, "MNU_NOT_MODIFIED_SINCE");
            ddmenucmd215.InnerText = m_StrMgr.GetString(-1, "MNU_ABOOK_OWNER");
		}

		private void PopulateMenus()
		{
			// Clear ContentMenu in case there are items left in the viewstate
			ContentMenu.Items.Clear();

			// Create first content menu
			MenuItem CM = new MenuItem(m_StrMgr.GetString(-1, "MNU_ABOOK_EDIT"));
			// The top-level entries only group child items, so clicking them does nothing.
			CM.Selectable = false;

			// Each add-lead item runs client script that opens AddEntryDialog with the full entry
			// type name; only the contact variant passes the grid's current key, tying a new
			// contact to the selected row.
			CM.ChildItems.Add(new MenuItem(m_StrMgr.GetString(-1, "MNU_ABOOK_ADD_CO_LEAD"), "EDIT_ADDCOMPANYLEAD", "", "javascript:if ('blabla' != AddEntryDialog('Valraria.Data.Company', 1, '')){}"));
			CM.ChildItems.Add(new MenuItem(m_StrMgr.GetString(-1, "MNU_ABOOK_ADD_IND_LEAD"), "EDIT_ADDINDIVIDUALLEAD", "", "javascript:if ('blabla' != AddEntryDialog('Valraria.Data.Individual', 1, '')){}"));
			CM.ChildItems.Add(new MenuItem(m_StrMgr.GetString(-1, "MNU_ABOOK_ADD_CONTACT_LEAD"), "EDIT_ADDCONTACTLEAD", "", "javascript:if ('blabla' != AddEntryDialog('Valraria.Data.Contact', 1, MG2_getCurrentxKey ( GridID ))){}"));

			// Select all items
			CM.ChildItems.Add(new MenuItem(m_StrMgr.GetString(-1, "MNU_SEL_ALL"), "EDIT_SELECTALL", "", "javascript: MG2_selectAll(GridID);"));

			// Deselect all items
			CM.ChildItems.Add(new MenuItem(m_StrMgr.GetString(-1, "MNU_DISSELECT_ALL"), "EDIT_DESELECTALL", "", "javascript: MG2_deselectAll(GridID);"));

			// Invert selection
			CM.ChildItems.Add(new MenuItem(m_StrMgr.GetString(-1, "MNU_INV_SEL"), "EDIT_INVERTSELECT", "", "javascript: MG2_inverseSelection(GridID);"));

			// Add content menu to content menu site
			ContentMenu.Items.Add(CM);

			// Create second content menu
			MenuItem CM2 = new MenuItem(m_StrMgr.GetString(-1, "MNU_ABOOK_SEARCH"));
			CM2.Selectable = false;

			// Search basic information
			CM2.ChildItems.Add(new MenuItem(m_StrMgr.GetString(-1, "MNU_ABOOK_SEARCH_BASIC_INFO"), "SEARCH_BASICINFORMATION", "", "javascript:if ('1' == window.showModalDialog(\"../Dialogs/Search/AbNameSearch.aspx\", window, \"edge: Raised;help:no;resizable:no; status:yes; scroll:no; dialogWidth:450px; dialogHeight:255px; \")){abMaxGrid.Reload();}"));
			ContentMenu.Items.Add(CM2);
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings();

			Trace.Write("AB: LOAD START");

			// A non-empty posted value becomes the sort expression; otherwise the sort is reset to
			// an empty string.
			if(Page.Request[HiddenFieldForSorting] != "")
			{
				SortExpression = Convert.ToString(Page.Request[HiddenFieldForSorting]);
			}
			else
			{
				SortExpression = "";
			}
			// Create preferences
			prefs = new Preferences(this);
			// Preferences are loaded on every request, postbacks included, so handlers such as
			// abGrid_RecPerPageChange can save into them.
			prefs.Load(Master, LoginString, CurrentUser, false);

			// The grid binding and the menu are built only on the first request, not on postbacks.
			if(!IsPostBack)
			{
				FillGrid();

				PopulateMenus();
			}

			Trace.Write("AB: LOAD END");
		}

		private void SetColumnSetup()
		{
			// A setup key is current only when a column setup list can be read and the session
			// holds a non-empty key; otherwise the status line gets the "no column setups"
			// message.
			colsAccess = Master.CreateColumnSetupAccess(LoginString);
			Valraria.Data.ColumnSetupList csetupList = colsAccess.ReadAbEntryColumnSetupList();
			CurrentColSetupKey = ExternalSessionManagement.GetAbEntryColumnSetupKey(this);
			if((csetupList != null) && (CurrentColSetupKey != ""))
				return;

			// Reads the string manager from the session directly, the same object OnInit stores in
			// m_StrMgr.
			StatusLine = ((StrResourceMgr) Session["StringResourceManager"]).GetString(-1, "MSG_NoColumnSetupsDefined");
		}

		private void FillGrid()
		{
			// Check user rights
			if(!CurrentUser.Rights.AbEntryRead.Value)
				return;

			// Reusing a provider registered under the grid's ID keeps its state across calls; the
			// cast throws if the registered provider has another type.
			ABGridDataProvider abdp = (ABGridDataProvider)Valraria.Web.UI.MaxGrid.MaxGrid2DataServer.FindDataProvider(this, abGrid.ID);
			if (abdp == null) {
				// Built from the session's address book master and login string when no provider
				// exists yet.
				abdp = new ABGridDataProvider((AddressBookMaster)this.Session["maxab"], this.Session["loginstring"] as string, CurrentUser);
			}

			abGrid.DataProvider = abdp;

			abGrid.AllowSorting = true;
		}

		protected override void OnInit(EventArgs e)
		{
			// Must be set before Page_Load, since SetInterfaceStrings dereferences it; a missing
			// session entry makes the next line throw.
			m_StrMgr = (StrResourceMgr) Session["StringResourceManager"];
			pageSectionName = m_StrMgr.GetString(-1, "GEN_SHORTCUT_TITLE_AB");

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit, so the postback handlers are attached
			// before the base page initializes.
			base.OnInit(e);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.PanelPostBack += new PanelPostBackEventHandler(AddressBook_PanelPostBack);
			this.PersonalizePostBack += new PersonalizePostBackEventHandler(AddressBook_PersonalizePostBack);
		}

		private void abGrid_ColumnSetupChange(object sender, System.EventArgs e)
		{
			FillGrid();
		}

		private void abGrid_RecPerPageChange(object sender, System.EventArgs e)
		{
			FillGrid();
			Common c = new Common();
			// The grid is rebound before the new page size is saved into the preferences loaded in
			// Page_Load.
			c.SaveGridSize(this, prefs, abGrid.PageSize);
		}

		private void AddressBook_PanelPostBack()
		{
		}

		private void AddressBook_PersonalizePostBack()
		{
			FillGrid();
		}

		private Hashtable TypeIcons()
		{
			// Maps entry type names to icon paths; lead entries use the same name with a "_Lead"
			// suffix, e.g. "Company" and "Company_Lead". Hashtable.Add throws on a repeated key,
			// so each type name may appear once.
			Hashtable ht = new Hashtable();
			// Addressbook entries
			ht.Add("Company", "../images/AbGrid/ico_company.gif");
			ht.Add("Contact", "../images/AbGrid/ico_contact.gif");
			ht.Add("Individual", "../images/AbGrid/ico_individual.gif");
			// Lead entries
			ht.Add("Company_Lead", "../images/AbGrid/lead_company.gif");
			ht.Add("Contact_Lead", "../images/AbGrid/lead_contact.gif");
			ht.Add("Individual_Lead", "../images/AbGrid/lead_individual.gif");
			//return Hashtable containing the Icon url's:s
			return ht;
		}
	}
}
