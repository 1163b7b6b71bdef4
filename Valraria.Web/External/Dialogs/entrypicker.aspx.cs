/*
 * Runs a popup dialog in which a user picks an address-book entry and sends its key back to the
 * opening window through client script. OnInit fetches the string resource manager from Session
 * and wires the event handlers. Page_Load then calls LoadSettings to check the login and read the
 * query string, and PopulateForm to resolve the current entry and build the search options.
 * Searches run through DoSearch, which fills a table with LoadTable and binds it with LoadGrid.
 * Rows carry a hidden entry key that ItemDataBound turns into a selectEntry click. CanContinue
 * records whether LoadSettings succeeded, and the handlers after it check that flag before doing
 * any data access.
 */
#region Using directives

using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Shared;
using SessionVars = Valraria.External.SessionVars;
using UserAccess = Valraria.External.UserAccess;
using MaxData = Valraria.External.MaxData;
using Images = Valraria.External.Images;

#endregion

namespace Valraria.External.Dialogs {
	/// <summary>
	/// Implements IRequiresSessionState because the login check, the address book master, the
	/// resource manager, the portal name and the visitor key are all read from Session.
	/// </summary>
	public class EntryPicker : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		/// <summary>
		/// Holds the result of LoadSettings, set in Page_Load. Click and paging handlers run after
		/// Page_Load, so a failed session check turns them into no-ops.
		/// </summary>
		private bool CanContinue = true;

		#region Controls

		protected System.Web.UI.HtmlControls.HtmlInputHidden currentKey;

		/// <summary>
		/// Items are built by ArrangeInputFields with a text box embedded in each item's text;
		/// SelectedIndex picks the search branch in DoSearch.
		/// </summary>
		protected System.Web.UI.WebControls.RadioButtonList searchForEntry;

		protected System.Web.UI.WebControls.CheckBox ignoreLeads;
		protected System.Web.UI.WebControls.CheckBox partnersOnly;

		protected System.Web.UI.WebControls.Button searchButton;

		protected System.Web.UI.WebControls.Label labelForGrid;
		protected System.Web.UI.WebControls.DataGrid contactGrid;

		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		#endregion
		
		#region Instance Variables
		
		// default settings
		const int KeyCellID = 3;				// no. of key cell in DataGrid
		protected string interfaceStringEntriesAvailable = "{0} entries available";
		protected string interfaceStringDialogTitle = "Select a Contact for this {0}";
		/// <summary>
		/// Overwritten with the localized text in SetInterfaceStrings.
		/// </summary>
		protected string interfaceStringSearching = "Searching";
		
		/// <summary>
		/// Entry key from the "key" query value; when it is null or empty, PopulateForm leaves
		/// currentEntry null.
		/// </summary>
		private string key;
		private AddressBookMaster abMaster;
		private AbEntryAccess abEntryAccess;
		/// <summary>
		/// Entry matching key, or null. LoadTable may replace it in partner or competitor mode.
		/// </summary>
		private AbEntry currentEntry;
		/// <summary>
		/// Running count of bound data rows in this request. It gives each row a distinct "rowN" id
		/// and the index passed to selectEntry.
		/// </summary>
		private int r_id = 0;
		/// <summary>
		/// One of "contacts_only" (the default), "all_but_companies", "all_but_contacts" or "all".
		/// Any other value gets the three-option layout in ArrangeInputFields, but DoSearch returns
		/// without searching.
		/// </summary>
		private string EPType;
		
		private string LoginString;

		/// <summary>
		/// Set from the "partners" query value: "1" sets this flag, "2" sets bSearchForCompetitors,
		/// and any other value leaves both false.
		/// </summary>
		private bool bSearchForPartners;
		private bool bSearchForCompetitors;

		/// <summary>
		/// The resources for localising the interface.
		/// </summary>
		private Valraria.Administrator.StrResourceMgr m_StrResMgr;
	

		#endregion

		#region Utility Properties

		/// <summary>
		/// Typed view of the request profile; the as-cast yields null if the profile is some other
		/// type.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (this.Context.Profile) as System.Web.Profile.DefaultProfile;
			}
		}

		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return this.Context.ApplicationInstance as ASP.global_asax;
			}
		}

		#endregion
        
		#region Basic Page Events
		
        /// <summary>
        /// Applies localized texts to the labels and buttons, always passing -1 to the resource
        /// manager.
        /// </summary>
        private void SetInterfaceStrings()
        {
            labelForGrid.Text = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_ENTIRES_AVAILABLE"); 
            pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_OPP_ASSIGN_CONTACT");
            interfaceStringSearching = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_SEARCHING");

            
            ignoreLeads.Text = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_IGNORE_LEAD");
            partnersOnly.Text = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_PARTNER_ONLY");

            searchButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_SEARCH");
            OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
        }

		protected void Page_Load(object sender, System.EventArgs e){
            if (m_StrResMgr != null) SetInterfaceStrings();

			// The assignment inside the condition is deliberate: it stores the result for later
			// handlers and also gates PopulateForm.
			if (CanContinue = LoadSettings()){
                PopulateForm();
			}			
			
            Valraria.External.StaticClasses.JavaScript.SetDefaultButton(this, OkButton.ID);
            // The button's onclick returns showStatus(), so a false result from that client
            // function stops the postback.
            searchButton.Attributes.Add("onclick", "return showStatus();");
		}
		
		/// <summary>
		/// Only the login check and the session cast are inside the try; any exception there is
		/// treated as an expired session. A startup script then sets returnValue to
		/// 'sessionexpired' and closes the window, and false is returned.
		/// </summary>
		private bool LoadSettings() {
			try {
				LoginString = UserAccess.CheckLogin(this);
				abMaster = (AddressBookMaster) Session["maxAb"];
			} catch {
				// script to handle SessionExpired case:
				string script = SessionVars.ScriptEnclose("window.returnValue='sessionexpired';window.close();");
				this.Page.RegisterStartupScript("SessionExpired", script);
				return false;
			}
			key = Request.QueryString["key"];
            if ( (EPType = Request.QueryString["type"]) == null ) EPType = "contacts_only";
			
			bSearchForPartners = false;
			bSearchForCompetitors = false;
			
			if ( Request.QueryString["partners"] != null )
			{
				if ( Request.QueryString["partners"].ToString() == "1" ) 
				{
					bSearchForPartners = true;
					partnersOnly.Text = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_PARTNER_ONLY");
				}
				else if ( Request.QueryString["partners"].ToString() == "2" )
				{
					// Competitor mode checks and disables the box on every load before click
					// handlers run, so DoSearch always applies the Competitor filter.
					bSearchForCompetitors = true;
					partnersOnly.Text = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_COMPETITOR_ONLY");
					partnersOnly.Enabled = false;
					partnersOnly.Checked = true;
				}
			}
			
			// DoSearch uses the category filter only when the box is visible, so in other modes it
			// falls back to the PartnerKey filter.
			partnersOnly.Visible = (bSearchForPartners || bSearchForCompetitors);
			
            abEntryAccess = abMaster.CreateAbEntryAccess(LoginString);
            // Expects PortalRootName in Session.
            Images.SetPortalFolderName(Session["PortalRootName"].ToString());
			
			// Cancel hands an empty string back to the opener.
			CancelButton.Attributes.Add("onclick", "window.returnValue=''; window.close(); ");
			return true;
		}

		private void PopulateForm() {
			if (! CanContinue) return;
			
			// Looks the key up with a key search and keeps the first match, or null when nothing
			// matches.
			if (key != null && key != "") { 
				AbEntryList tempList = abEntryAccess.ReadList( Search.KEY(key) );
				if (tempList.Count > 0) currentEntry = tempList[0];
				else currentEntry = null;
			}
			
			// On the first request it builds the radio options and selects the first one. For the
			// two contact modes it immediately lists the current entry's contacts.
			if (!IsPostBack) {
				ArrangeInputFields();
				searchForEntry.SelectedIndex = 0;
				if (EPType == "contacts_only" || EPType == "all_but_companies") LoadGrid(currentEntry);
			} else {
                LiteralControl textBoxScript;
				// On postback the posted text-box values are written back into the boxes by the
				// client fillTextBoxes function. Each value is escaped so it fits inside the
				// double-quoted literal.
				string lastNameTB = Request.Form["lastNameTB"];
				string companyTB = Request.Form["companyTB"];
				string scriptTag = String.Format("fillTextBoxes(\"{0}\", \"{1}\");", JsStringEncode(lastNameTB), JsStringEncode(companyTB));
				scriptTag = SessionVars.ScriptEnclose(scriptTag);
				textBoxScript = new LiteralControl(scriptTag);
				Controls.Add(textBoxScript);
			}
		}

		#endregion
		
		#region Local Utilities

		// escape a value for use inside a quoted JavaScript string literal in a script block
		private static string JsStringEncode(string s) {
			if (s == null) return "";
			System.Text.StringBuilder sb = new System.Text.StringBuilder(s.Length);
			foreach (char c in s) {
				if (c < 0x20 || c == '"' || c == '\'' || c == '\\' || c == '<' || c == '>' || c == '&' || c == '\u2028' || c == '\u2029')
					sb.AppendFormat("\\u{0:x4}", (int) c);
				else sb.Append(c);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Builds the markup for a text input whose value is the posted form value, or empty.
		/// Focusing the input runs selectListItem(li_idx), which selects the radio item at that
		/// index, so li_idx must match the item's position in ArrangeInputFields.
		/// </summary>
		string TextBoxScript(string name, int li_idx) {
			string clickScript = String.Format("return selectListItem({0});", li_idx);
			string s = Request.Form[name];
			if (s == null) s = "";
			
			HtmlTag input = new HtmlTag("input");
			input.AddAttribute("type", "text");
			input.AddAttribute("size", "35");
			input.AddAttribute("id", name);
			input.AddAttribute("name", name);
			input.AddAttribute("class", "toolbar_entry_white");
			input.AddAttribute("onfocus", clickScript);
			input.AddAttribute("value", s);
            input.AddAttribute("style", "LEFT: 140px; POSITION: absolute");
			return input.Code;
		}
				
		/// <summary>
		/// Closes the label before the text-box markup and reopens it after, so the input sits
		/// between two labels in the radio item's rendered text.
		/// </summary>
		private ListItem RBItem(string header, string textbox, string Value) {
			return new ListItem(header + "</label>" + textbox + "<label>", Value);
		}

		#endregion
		#region Specific Methods

		// create the radio buttons for the available searches
		private void ArrangeInputFields() {
			// Builds one of three layouts. "all" has last name at 0 and company at 1.
			// "all_but_contacts" has a single company-or-name box at 0. Every other type has the
			// current entry's name in parentheses at 0, with no box, then last name at 1 and
			// company at 2. These indexes are the cases DoSearch switches on.
			string firstTextbox, textboxHtml, descriptionHtml;
			if( EPType == "all" ) {
				firstTextbox = TextBoxScript("lastNameTB", 0);
				textboxHtml = TextBoxScript("companyTB", 1);
				searchForEntry.Items.Add(RBItem( m_StrResMgr.GetString(-1, "FLD_APPT_AB_ENTRIES_LNAME") + " ", firstTextbox, "0"));
				searchForEntry.Items.Add(RBItem( m_StrResMgr.GetString(-1, "GEN_COMPANY_SINGULAR") + ": ", textboxHtml, "1"));
			} else if (EPType == "all_but_contacts"){
				textboxHtml = TextBoxScript("companyTB", 0);
				searchForEntry.Items.Add(RBItem( m_StrResMgr.GetString(-1, "FLD_OPPT_CO_IND") + ":", textboxHtml, "0"));
			} else {
				firstTextbox = TextBoxScript("lastNameTB", 1);
				textboxHtml = TextBoxScript("companyTB", 2);
				descriptionHtml = "";
				if (currentEntry != null) descriptionHtml = Server.HtmlEncode(currentEntry.FullName.Value);
				searchForEntry.Items.Add(RBItem( m_StrResMgr.GetString(-1, "FLD_OPPT_CO_IND") + ": ", "(" + descriptionHtml + ")", "0"));
				searchForEntry.Items.Add(RBItem( m_StrResMgr.GetString(-1, "FLD_APPT_AB_ENTRIES_LNAME") + " ", firstTextbox, "1"));
				searchForEntry.Items.Add(RBItem( m_StrResMgr.GetString(-1, "GEN_COMPANY_SINGULAR") + ": ", textboxHtml, "2"));
			}
		}

		/// <summary>
		/// Four columns, with HiddenKey last so it matches KeyCellID 3. Column names are localized
		/// headers, and LoadGrid sorts by those same strings, so the sort keys must match them.
		/// Only "all_but_contacts" uses city and state and has no company column.
		/// </summary>
		private DataTable CreateTable() {
			DataTable table = new DataTable("Contacts");
			DataColumn[] col;
			if (EPType != "all_but_contacts")
			{
				col = new DataColumn[] {
										new DataColumn( m_StrResMgr.GetString(-1, "GEN_APPT_BASIC_SEARCH_RESULT_COL_NAME") ),
										new DataColumn( m_StrResMgr.GetString(-1, "GEN_APPT_BASIC_SEARCH_RESULT_COL_POS") ),
										new DataColumn( m_StrResMgr.GetString(-1, "GEN_APPT_BASIC_SEARCH_RESULT_COL_CO") ),
										new DataColumn("HiddenKey") // This one is hidden from view to store entryref here....
							};
			} else {
				col = new DataColumn[] {
										new DataColumn( m_StrResMgr.GetString(-1, "GEN_APPT_BASIC_SEARCH_RESULT_COL_NAME") ),
										new DataColumn( m_StrResMgr.GetString(-1, "GEN_TXT_CITY") ),
										new DataColumn( m_StrResMgr.GetString(-1, "GEN_TXT_STATE") ),
										new DataColumn("HiddenKey") // This one is hidden from view to store entryref here....
					};
			}
			table.Columns.AddRange(col);
			return table;
		}
		
		// Show the Contacts for this Company/Individual
		private void LoadGrid(AbEntry entry) {
			// Lists the contacts of the given entry; with no entry, nothing is bound and the grid
			// stays as it was.
			if (CanContinue == false) return;
			if (entry == null) return;
				
			DataTable contactTable = CreateTable();
			AbEntryList contactList = abEntryAccess.ReadContactList(entry);
			LoadTable( contactTable, contactList );
			LoadGrid( contactTable );
		}

		/// <summary>
		/// LoadTable will be passed in a table and a contactsList to load the table info in
		/// with the contactList information.
		/// </summary>
		/// <param name="table"></param>
		/// <param name="contactList"></param>
		private void LoadTable(DataTable table, AbEntryList contactList) {
			
			// In partner or competitor mode with a key, it builds an exclusion list of the
			// contacts of the current entry, or of its parent when the entry is a contact. Results
			// in that list, or equal to that key, are skipped. For example, if key is contact C
			// under company P, then P and P's contacts are left out.
			AbEntryList thisEntryList = null;
			string thisKey = key;

			if (key != "" && key != null)
			{
				if (bSearchForPartners || bSearchForCompetitors)
				{
					currentEntry = MaxData.getEntryByKey(abEntryAccess, key);  
					
					if (currentEntry != null && MaxData.IsContact(currentEntry))
					{
						thisKey = 
							MaxData.findParentKeyOfContact(abEntryAccess,(Contact) currentEntry);
					}
					
					thisEntryList = abEntryAccess.ReadContactList(thisKey);
				}
			}


			// Reset for each entry inside the loop whenever an exclusion list exists.
			bool foundEntry = false;

			foreach (AbEntry entry in contactList)
			{
				if (thisEntryList != null)
				{
					foundEntry = false;
					foreach (AbEntry abe in thisEntryList)
					{
						if (entry.Key == abe.Key) 
						{
							foundEntry = true;
							break;
						}
					}
                    if ((foundEntry == true) || (thisKey == entry.Key))
                        continue;
				}

				// Display values are HTML-encoded before going into the table; the key is stored
				// unencoded because ItemDataBound reads it back from the cell.
				if (MaxData.IsContact(entry)) {
					Contact contact = (Contact) entry;
					table.Rows.Add( new object[] {
												Server.HtmlEncode( contact.FullName.Value ),
												Server.HtmlEncode( contact.Position.Value ),
												Server.HtmlEncode( MaxData.findParentNameOfContact(abEntryAccess, contact) ),
												contact.Key
												 } );
				} else if (MaxData.IsIndividual(entry) && EPType != "all_but_contacts") {
					Individual individual = (Individual) entry;
					table.Rows.Add( new object[] {
												Server.HtmlEncode( individual.FullName.Value ),
												"",
												"",
												individual.Key
												} );
				} else if (EPType == "all") {
					if (MaxData.IsCompany(entry)) {
						Company company = (Company) entry;
						table.Rows.Add( new object[] {
													Server.HtmlEncode( company.CompanyName.Value ),
													"",
													Server.HtmlEncode( company.CompanyName.Value ),
													company.Key
													} );
					} else {
						Individual individual = (Individual) entry;
						table.Rows.Add( new object[] {
													Server.HtmlEncode( individual.FullName.Value ),
													"",
													"",
													individual.Key
													} );
					}
				} else if (EPType == "all_but_contacts") {
					if (MaxData.IsCompany(entry)) {
						Company company = (Company) entry;
						table.Rows.Add( new object[] {
													Server.HtmlEncode( company.CompanyName.Value ),
													Server.HtmlEncode( entry.CurrentAddress.City.Value ),
													Server.HtmlEncode( entry.CurrentAddress.StateProvince.Value ),
													company.Key
													} );
					} else {
						Individual individual = (Individual) entry;
						table.Rows.Add( new object[] {
													Server.HtmlEncode( individual.FullName.Value ),
													Server.HtmlEncode( entry.CurrentAddress.City.Value ),
													Server.HtmlEncode( entry.CurrentAddress.StateProvince.Value ),
													individual.Key
													} );
					}
				}
			}
		}

		// Load the HTML DataGrid with the AddressBook Entry's Contacts
		private void LoadGrid(DataTable table) {
			DataView view = new DataView(table);
			contactGrid.DataSource = view;
			// Resets a page index that no longer fits the row count, as after a narrower search.
			// With PageSize 10 and 25 rows the last valid index is 2, so index 5 falls back to 0.
			// With exactly 20 rows the bound is 1, since only indexes 0 and 1 hold rows.
			if (contactGrid.CurrentPageIndex > (table.Rows.Count - 1) / contactGrid.PageSize) contactGrid.CurrentPageIndex = 0;
			// The pager is shown only when there are more rows than one page holds.
			contactGrid.AllowPaging = (table.Rows.Count > contactGrid.PageSize);
			
			// sort by company only if the "Search by Company" checkbox is checked
			if (searchForEntry.SelectedIndex == searchForEntry.Items.Count - 1 && EPType != "all_but_contacts")
				view.Sort = m_StrResMgr.GetString(-1, "GEN_APPT_BASIC_SEARCH_RESULT_COL_CO");
			else view.Sort = m_StrResMgr.GetString(-1, "GEN_APPT_BASIC_SEARCH_RESULT_COL_NAME");
			
			contactGrid.DataBind();
		}

		// Do the search based on what buttons the user selects.
		private void DoSearch() {
			if (!CanContinue) return;
            DataTable contactTable = CreateTable();
			AbEntryList contactList = null;
			string eType = "AbEntryType";
			// This base filter stays for "all"; the other known types replace it with an
			// entry-type filter.
			string searchString = Search.NEQ("ContactNumber", "-5378");
			if (EPType == "contacts_only") searchString = Search.EQ(eType, "Contact");
			else if (EPType == "all_but_companies") searchString = Search.OR(Search.EQ(eType, "Contact"), Search.EQ(eType, "Individual"));
			else if (EPType == "all_but_contacts") searchString = Search.OR(Search.EQ(eType, "Company"), Search.EQ(eType, "Individual"));
			
			string lastName, company, partners;
			switch (EPType) {
					#region ALL BUT COMPANIES, CONTACTS ONLY
				case "all_but_companies" :
				case "contacts_only" :
					switch (searchForEntry.SelectedIndex) {
						// Index 0 in the contact modes re-lists the current entry's contacts and
						// skips every other filter.
						case 0: LoadGrid(currentEntry); return;
						case 1: lastName = ReadTextBox("lastNameTB");
							searchString = Search.AND(searchString, Search.LIKE("LastName", lastName));
							break;
						case 2: company = ReadTextBox("companyTB");
							searchString = Search.AND(searchString, Search.LIKE("CompanyName", company));
							break;
					}
					break;
					#endregion
					#region ALL BUT CONTACTS
				case "all_but_contacts":
					switch (searchForEntry.SelectedIndex) {
						case 0: company = ReadTextBox("companyTB");
							searchString = Search.AND(searchString, Search.OR(
								Search.LIKE("CompanyName", company),
								Search.LIKE("LastName", company)
								) );
							break;
					}
					break;
					#endregion
					#region ALL
				case "all":
					switch (searchForEntry.SelectedIndex) {
						case 0: lastName = ReadTextBox("lastNameTB");
							searchString = Search.AND(searchString, Search.LIKE("LastName", lastName));
							break;
						case 1: company = ReadTextBox("companyTB");
							searchString = Search.AND(searchString, Search.LIKE("CompanyName", company));
							break;
					}
					break;
					#endregion
				// An unknown type ends here without any query.
				default:
					return;
			}

			// Partners Only criteria
			if( (partnersOnly.Checked == true) && (partnersOnly.Visible == true) )
			{
				partners="";
			
				if( bSearchForPartners == true )
					partners = Search.EQ("Category", "Partner");
				else if( bSearchForCompetitors == true )
					partners = Search.EQ("Category", "Competitor");

				if( searchString != "" ) 
					searchString = Search.AND( searchString, partners );	
				else
					searchString = partners;
			} 
			else
			{
				searchString = Search.AND(searchString, Search.EQ("PartnerKey", Session["visitorKey"].ToString()));
			}

			
			// A null list leaves the grid as it was.
			if ((contactList = abEntryAccess.ReadList(searchString)) != null) {
				LoadTable(contactTable, contactList);
				LoadGrid( contactTable );
			}
		}
		
		/// <summary>
		/// Turns user wildcards into SQL LIKE ones. "S*th" becomes "S%th" and "J?n" becomes "J_n",
		/// while "Sm" becomes the prefix match "Sm%". Only '*' is replaced when both '*' and '?'
		/// appear, and a missing field yields "%", which matches everything.
		/// </summary>
		private string ReadTextBox(string s) {
			string t = Request.Form[s];
			if (t != null) {
				if (t.IndexOf("*") > -1) t = t.Replace("*", "%");
				else if (t.IndexOf("?") > -1) t = t.Replace("?", "_");
				else t = t + "%";
				return t;
			} else return "%";
		}

		#endregion
		
		#region Native Events

		// Bind datagrid events as needed...
		protected override void OnInit(EventArgs e) {
			// Runs before Page_Load, so the resource manager is available to SetInterfaceStrings
			// and LoadSettings. The grid and button handlers are wired here on every request.
			m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
			InitializeComponent();
			contactGrid.ItemDataBound += new DataGridItemEventHandler(contactGrid_ItemDataBound);
			contactGrid.PageIndexChanged += new DataGridPageChangedEventHandler(contactGrid_PageIndexChanged);
			OkButton.Click += new System.EventHandler(OkButton_Click);
			searchButton.Click += new System.EventHandler(searchButton_Click);
			base.OnInit(e);
		}

		private void InitializeComponent() {
		}

		private void searchButton_Click(object sender, System.EventArgs e)	{
			if (CanContinue) DoSearch();
		}

		/// <summary>
		/// Hides the HiddenKey cell of each item so the key never shows. For data rows it reads the
		/// key from that cell and wires a row click to selectEntry(key, N); the third data row
		/// bound, for example, gets id "row2".
		/// </summary>
		private void contactGrid_ItemDataBound(object sender, DataGridItemEventArgs e) {
			if (CanContinue) {
				TableCell cell;
				cell = (TableCell) e.Item.Controls[ KeyCellID ];
				cell.Visible = false;
				
				if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem) {
					string ekey = cell.Text;
					string row_id = "row" + r_id;
					string script = String.Format("selectEntry('{0}', {1})", ekey, r_id );
					TableRow row = (TableRow) cell.Parent;
					row.ID = row_id;
					row.Attributes.Add("onclick", script);
                    row.Style.Add("cursor", "pointer");
					r_id++;
				}
			}
		}

		// update if the page is changed
		private void contactGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e) {
			if (CanContinue) {
				// Stores the new page and reruns the search so the rebind shows that page;
				// LoadGrid resets the index to 0 if it no longer fits.
				contactGrid.CurrentPageIndex = e.NewPageIndex;
				DoSearch();
			}
		}
		
		private void OkButton_Click(object sender, System.EventArgs e) {
			// Only registers a client call to submit(); passing the chosen entry back is left to
			// that page script.
			if (CanContinue) RegisterStartupScript("none", SessionVars.ScriptEnclose("submit()"));
		}

		#endregion
	}
}
