/*
 * Serves a dialog page that lets the user search the address book and pick a contact, individual
 * or company, or, in email-picker mode, an email recipient. OnInit loads interface strings from
 * the session before Page_Load runs. LoadSettings then rejects the request with a session-expired
 * close script when the login, address book or string manager cannot be read, and that result is
 * stored in CanContinue for every later handler. Query-string values fix the mode for the request,
 * ArrangeInputFields builds the radio list of search options on first load, and each postback
 * reruns DoSearch, which builds a Search query, reads entries, fills a DataTable through LoadTable
 * and binds it through LoadGrid. Row binding attaches client-side selectEntry handlers, and the OK
 * button registers a script that either calls submit() or passes a formatted email line to
 * submitEmailAddressLine.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Employee.StaticClasses;

namespace Valraria.Employee.Dialogs
{
    /// <summary>
    /// Summary description for EntryPicker.
    /// </summary>
    public partial class EntryPicker : Page
    {
    #region Constants

        /// <summary>
        /// Index of the grid cell holding the lblHiddenKey label. It matches HiddenKey being the
        /// fourth column added by CreateTable, so reordering either one breaks key lookups in row
        /// binding, in the OK handler and in the email drop-downs.
        /// </summary>
        private const int KeyCellID = 3;
        /// <summary>
        /// Index of the third grid cell, which holds both the lblCol3 label and the ddlEmail
        /// drop-down. In email-picker mode LoadGrid hides the label and shows the drop-down in this
        /// cell.
        /// </summary>
        private const int EmailCellID = 2;

        #endregion



    #region Form Elements
        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;

        /// <summary>
        /// Hidden inputs written by client script. currentKey holds the key of the selected row,
        /// while entryKeyOfSelectedEmail and selectedEmail record which entry's email choice was
        /// last made. OkButton_Click compares the first two to decide where to read the address
        /// from.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden currentKey;
        protected System.Web.UI.HtmlControls.HtmlInputHidden entryKeyOfSelectedEmail;
        protected System.Web.UI.HtmlControls.HtmlInputHidden selectedEmail;

        /// <summary>
        /// When a postback carries PostBackToUpdateColumnHeaderText here, PopulateForm reloads the
        /// current entry's contacts instead of searching, and then clears this field.
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField hdfRefreshCmd;

        protected System.Web.UI.WebControls.RadioButtonList searchForEntry;
        protected System.Web.UI.WebControls.Button searchButton;
        protected System.Web.UI.WebControls.CheckBox ignoreLeads;
        protected System.Web.UI.WebControls.CheckBox partnersOnly;

        protected System.Web.UI.WebControls.Button OkButton;
        protected System.Web.UI.WebControls.Button CancelButton;

        protected System.Web.UI.WebControls.Label labelForGrid;
        protected System.Web.UI.WebControls.DataGrid contactGrid;

        protected System.Web.UI.HtmlControls.HtmlGenericControl pleaseWaitIframe;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;        

        /// <summary>
        /// Text used by the markup. These stay empty strings when no string manager is in the
        /// session, and the two column strings are fixed literals rather than looked up.
        /// </summary>
        protected string interfaceStringEntriesAvailable = "";
        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringSearching = "";
        protected string interfaceStringColumn2 = "";
        protected string interfaceStringColumn3 = "";
        #endregion

        /// <summary>
        /// Typed accessors that cast the context's profile and application objects to the site's
        /// profile and global application classes.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        /// <summary>
        /// method to load the strings we need
        /// </summary>
        private void SetInterfaceStrings()
        {            
            // Runs from OnInit, before Page_Load, so LoadSettings can later test m_StrResMgr.
            // Returning here leaves the controls with their markup text, and LoadSettings then
            // takes its session-expired path.
            m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"] ;            
            if (m_StrResMgr == null)
            {
                return;
            }
           
            interfaceStringEntriesAvailable = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_ENTIRES_AVAILABLE");

            // dialog title 
            pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_DIALOG_TITLE");
            interfaceStringSearching = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_SEARCHING");
            ignoreLeads.Text = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_IGNORE_LEAD");
            partnersOnly.Text = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_PARTNER_ONLY");

            searchButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_SEARCH");
            OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            interfaceStringColumn2 = "Col2";
            interfaceStringColumn3 = "Col3";
        }

        #region Init / Page Load
        /// <summary>
        /// Set from LoadSettings in Page_Load and tested by the handlers that run after Load. It
        /// starts true, so those handlers skip their work only because Page_Load has already stored
        /// false.
        /// </summary>
        private bool CanContinue = true;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The assignment inside the condition stores the result for later handlers.
            // Preferences are loaded for the logged-in user before PopulateForm because DoSearch
            // reads MaximumRecordsReturned from them.
            if ((CanContinue = LoadSettings()))
            {                
                prefs = new Valraria.Employee.Preferences(this);

                Valraria.Data.UserAccess thisUserAccess = abMaster.CreateUserAccess(LoginString);
                User user = thisUserAccess.ReadLoggedInUser();
                prefs.Load(abMaster, LoginString, user, false);

                PopulateForm();
            }

            // Set the default button (source of OnClick() event) as the OK button
            JavaScript.SetDefaultButton(this, OkButton.ID);
            // Added on every request, including ones where LoadSettings failed. The value returned
            // by showStatus() decides whether the search click goes on to post back.
            searchButton.Attributes.Add("onclick", "return showStatus();");            
        }

        /// <summary>
        /// Load everything that depends on session values. If return false, page loading must stop
        /// </summary>
        /// <returns></returns>
        private bool LoadSettings()
        {
            string sScript;

            // Only the login check and the session reads sit inside the try. Any exception there,
            // or a missing string manager, registers a startup script that calls window_close with
            // 'sessionexpired', and the method returns false. Everything after the try assumes
            // those session values exist.
            try
            {
                LoginString = UserAccess.CheckLogin(this);
                abMaster = (AddressBookMaster)this.Session["maxAb"];
                if (m_StrResMgr == null)
                {
                    throw new InvalidOperationException();
                }
            }
            catch
            {
                sScript = SessionVars.ScriptEnclose("window_close('sessionexpired');");
                Page.RegisterStartupScript("SessionExpired", sScript);

                return false;
            }

            // Names the entry the dialog opens on. It may be absent, and PopulateForm only reads
            // the entry when the key is non-empty.
            key = Request.QueryString["key"];

            // An absent type becomes contacts_only. An unrecognised value still gets the last-name
            // and company options from ArrangeInputFields, but DoSearch returns for it without
            // searching.
            EPType = Request.QueryString["type"];
            if (EPType == null)
            {
                EPType = "contacts_only";
            }
            
            bSearchForPartners = false;
            bSearchForCompetitors = false;
            bEmailPicker = false;

          

            // default title 
            string sTitle;
            // Later checks override earlier titles. With partners=2 and emailpicker=1, for
            // example, the add-recipient title wins while bSearchForCompetitors stays true. Only
            // the exact values 1 and 2 of partners have any effect.
            sTitle = m_StrResMgr.GetString (-1 , "GEN_ENTRY_PICKER_SEL_ENTRY");
            
            if (Request.QueryString["partners"] != null)
            {
                if (Request.QueryString["partners"].ToString() == "1")
                {
                    sTitle = m_StrResMgr.GetString (-1, "GEN_ENTRY_PICKER_SEL_PARTNER");
                    bSearchForPartners = true;
                    partnersOnly.Text = m_StrResMgr.GetString (-1, "GEN_ENTRY_PICKER_PARTNER_ONLY");
                }
                else if (Request.QueryString["partners"].ToString() == "2")
                {
                    sTitle = m_StrResMgr.GetString (-1, "GEN_ENTRY_PICKER_SEL_COMPETITOR");
                    bSearchForCompetitors = true;
                    // Replaces the partner-only label set in SetInterfaceStrings so the check box
                    // reads as a competitor filter.
                    partnersOnly.Text = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_COMPETITOR_ONLY");
                }
            }
            if (Request.QueryString["emailpicker"] != null)
            {
                if (Request.QueryString["emailpicker"].ToString() == "1")
                {
                    sTitle = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_ADD_EMAIL_RECIPIENT");
                    bEmailPicker = true;
                }
            }
            if (Request.QueryString["targetpicker"] != null)
            {
                if (Request.QueryString["targetpicker"].ToString() == "1")
                {
                    sTitle = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_PICK_TARGET");
                }
            }



            // Initial population of contact grid
            if (contactGrid.Items.Count <= 0)
            {
                // Binds an empty four-column table when the grid has no rows yet, so headers and
                // layout render before any search. This is skipped on postbacks where view state
                // has restored the grid's rows.
                DataTable tbl = CreateTable();
                LoadGrid(tbl);
            }

            JavaScript.DialogCaption (this, sTitle);

            // DoSearch also requires this check box to be visible before it adds the category
            // filter, so the filter only applies in partner or competitor mode.
            partnersOnly.Visible = (bSearchForPartners || bSearchForCompetitors);
            abEntryAccess = abMaster.CreateAbEntryAccess(LoginString);

            Images.SetPortalFolderName((Session["PortalRootName"]).ToString());
            // The result of cancelAndClose() decides whether the Cancel click posts back.
            CancelButton.Attributes ["onclick"] = "return cancelAndClose();";

            return true;
        }

        /// <summary>
        /// Populate the form
        /// </summary>
        private void PopulateForm()
        {
            if (CanContinue == false)
            {
                return;
            }

            // currentEntry is read again on every request because it is a plain field. Both the
            // first-load grid and the current-entry option label depend on it.
            if (key != null && key != "")
            {
                currentEntry = MaxData.getEntryByKey(abEntryAccess, key);
            }

            if (IsPostBack == false) 
            {
                // The options are built only on first load, and their item text carries the input
                // markup from then on. SelectedIndex 0 makes the first option the default: this is
                // the current entry when one was found, and otherwise last name.
                ArrangeInputFields();
                searchForEntry.SelectedIndex = 0;

                if (currentEntry != null)
                {
                    LoadGrid(currentEntry);
                }

                // Registered only on first load. A later postback whose hdfRefreshCmd holds
                // PostBackToUpdateColumnHeaderText is treated as a refresh rather than a search.
                var scriptContent = "updateColumnHeaderText();";
                ClientScript.RegisterStartupScript(
                    this.GetType(),
                    "UpdateColumnHeaderText",
                    SessionVars.ScriptEnclose(scriptContent));
            }
            else
            {
                // RadioButtonList item attributes are not kept in view state, so the focus
                // handlers that RBItem adds are rebuilt from the item text on every postback.
                AddFocusScript();

                if (hdfRefreshCmd.Value != "PostBackToUpdateColumnHeaderText")
                {
                    // Every other postback, including OK, Cancel and paging, reruns the search
                    // from the posted text boxes. A fillTextBoxes call with the posted name and
                    // company, each passed through MaxData.ProcessString, is then appended as a
                    // literal after the page's other controls.
                    DoSearch();
                    string name = Request.Form["lastNameTB"];
                    string company = Request.Form["companyTB"];
                    string strScript = string.Format("fillTextBoxes(\"{0}\", \"{1}\");",
                        MaxData.ProcessString(name), MaxData.ProcessString(company));
                    strScript = SessionVars.ScriptEnclose(strScript);

                    System.Web.UI.LiteralControl l = new System.Web.UI.LiteralControl(strScript);
                    Controls.Add(l);
                }
                else
                {
                    if (currentEntry != null)
                    {
                        LoadGrid(currentEntry);
                    }
                    // Clearing the command makes the next postback a normal search again.
                    hdfRefreshCmd.Value = string.Empty;
                }
            }
        }

        /// <summary>
        /// generate the HTML code for the embedded text box control
        /// </summary>
        /// <param name="name"></param>
        private string TextBoxScript(string name,int li_idx)
        {
            // set up the form state
            string val = Request.Form[name];
            // These inputs are raw HTML inside list item text rather than server controls, so
            // reading the posted value is what keeps the text the user typed. A missing field
            // gives an empty box.
            if (val == null) val = "";

            // create the HTML
            HtmlTag input = new HtmlTag ("input");

            input.AddAttribute ("type","text");
            input.AddAttribute ("size","35");
            input.AddAttribute ("id",name);
            input.AddAttribute ("name",name);
            input.AddAttribute ("class","toolbar_entry_white");
            // li_idx records which radio item the box belongs to. In each layout it equals the
            // Value that ArrangeInputFields gives that item.
            input.AddAttribute ("li_idx",li_idx);
            input.AddAttribute ("value",val);
            input.AddAttribute ("style","LEFT: 140px; POSITION: absolute" );

            // return it
            return input.Code;
        }

        /// <summary>
        /// Builds a radio option whose text is the label followed by the input markup, so the text
        /// box renders inside the option. When a text box ID is given, clicking the option focuses
        /// that box. DoSearch switches on SelectedIndex, not on Value.
        /// </summary>
        private System.Web.UI.WebControls.ListItem RBItem(string header, string textbox, string textboxID, string Value)
        {
            System.Web.UI.WebControls.ListItem item = new System.Web.UI.WebControls.ListItem(header + textbox, Value);
            if (string.IsNullOrEmpty(textboxID) == false)
            {
                item.Attributes.Add("onclick", String.Format("document.getElementById('{0}').focus();", textboxID));
            }
            return item;
        }

        /// <summary>
        /// Finds every option whose text contains an input tag and re-adds its focus handler,
        /// reading the box's id out of the markup that TextBoxScript produced.
        /// </summary>
        private void AddFocusScript()
        {
            foreach (System.Web.UI.WebControls.ListItem item in searchForEntry.Items)
            {
                if (item.Text.ToUpper().Contains("<INPUT"))
                {
                    // The input's attributes come in any order (li_idx may come first), so the id
                    // attribute is found with its leading space and '="', which the +5 skips. For
                    // example, for id="companyTB" the substring read up to the next quote is companyTB.
                    int i = item.Text.ToUpper().IndexOf(" ID=\"") + 5;
                    // size is the length of the id value, counted from its first character up to
                    // the closing quote.
                    int size = item.Text.Substring(i).ToUpper().IndexOf("\"");
                    string txtID = item.Text.Substring(i, size);
                    item.Attributes.Add("onclick", String.Format("document.getElementById('{0}').focus();", txtID));
                }
            }
        }

        /// <summary>
        /// Arrange the input fields and their radio button options
        /// based on the GUI type
        /// </summary>
        private void ArrangeInputFields()
        {
            string nameTB, companyTB;
            string sCompanyTB = "";
            // The order of options matters because DoSearch maps SelectedIndex to a search field
            // separately for each mode. In all mode, for example, index 0 is last name and index 1
            // is company.
            searchForEntry.Items.Clear();

            switch (EPType)
            {
                // contacts_only and all_but_companies add nothing in the switch and use the shared
                // block after it.
                case "contacts_only":
                    break;
                case "all_but_companies":
                    break;
                case "all_but_contacts":
                    // all_but_contacts has a single option, and DoSearch matches its text against
                    // both company name and last name.
                    companyTB = TextBoxScript("companyTB", 0);
                    searchForEntry.Items.Add(
                        RBItem(m_StrResMgr.GetString(-1, "MNU_ENTRY_PICKER_CO_IND"),
                        companyTB, "companyTB", "0"));
                    break;

                case "all":
                    nameTB = TextBoxScript("lastNameTB", 0);
                    companyTB = TextBoxScript("companyTB", 1);

                    searchForEntry.Items.Add(
                        RBItem(m_StrResMgr.GetString(-1, "MNU_ENTRY_PICKER_LAST_NAME"),
                        nameTB, "lastNameTB", "0"));
                    searchForEntry.Items.Add(
                        RBItem(m_StrResMgr.GetString(-1, "MNU_ENTRY_PICKER_CO"),
                        companyTB, "companyTB", "1"));
                    break;

                case "all_from_appointment":

                    // all_from_appointment always puts the current-entry option first, showing
                    // empty parentheses when no entry was found, so its indices stay fixed at 0, 1
                    // and 2.
                    if (currentEntry != null)
                    {
                        sCompanyTB = Server.HtmlEncode(currentEntry.FullName.Value);
                    }

                    searchForEntry.Items.Add(
                        RBItem(m_StrResMgr.GetString(-1, "MNU_ENTRY_PICKER_CO_IND"),
                        "(" + sCompanyTB + ")", null, "0"));

                    nameTB = TextBoxScript("lastNameTB", 1);
                    companyTB = TextBoxScript("companyTB", 2);

                    searchForEntry.Items.Add(
                        RBItem(m_StrResMgr.GetString(-1, "MNU_ENTRY_PICKER_LAST_NAME"),
                        nameTB, "lastNameTB", "1"));
                    searchForEntry.Items.Add(
                        RBItem(m_StrResMgr.GetString(-1, "MNU_ENTRY_PICKER_CO"),
                        companyTB, "companyTB", "2"));
                    break;
            }


            // Shared layout for contacts_only, all_but_companies and any unrecognised type. The
            // current-entry option comes first only when an entry was found, and it shifts the
            // others. With an entry the values are 0, 1 and 2; without one they are 0 and 1, and
            // DoSearch adds one to SelectedIndex to line these up.
            if ((EPType != "all") && (EPType != "all_but_contacts") && (EPType != "all_from_appointment"))
            {
                int i = 0;
                if (currentEntry != null)
                {
                    sCompanyTB = Server.HtmlEncode(currentEntry.FullName.Value);
                    string indCo = "(" + sCompanyTB + ")";
                    searchForEntry.Items.Add(RBItem(m_StrResMgr.GetString(-1, "MNU_ENTRY_PICKER_CO_IND"), indCo, null, i.ToString()));
                    i++;
                }
                nameTB = TextBoxScript("lastNameTB", i);
                searchForEntry.Items.Add(RBItem(m_StrResMgr.GetString(-1, "MNU_ENTRY_PICKER_LAST_NAME"), nameTB, "lastNameTB", i.ToString()));
                i++;
                companyTB = TextBoxScript("companyTB", i);
                searchForEntry.Items.Add(RBItem(m_StrResMgr.GetString(-1, "MNU_ENTRY_PICKER_CO"), companyTB, "companyTB", i.ToString()));
            }
        }

        /// <summary>
        /// Creates a datatable for the datagrid
        /// </summary>
        /// <returns></returns>
        private DataTable CreateTable()
        {
            // Column order must stay Name, Column2, Column3, HiddenKey. LoadTable fills rows by
            // position, KeyCellID and EmailCellID index the bound cells, and LoadGrid sorts by
            // Name or Column3.
            DataTable tbl = new DataTable("Contacts");
            tbl.Columns.Add("Name", typeof(string));
            tbl.Columns.Add("Column2", typeof(string));
            tbl.Columns.Add("Column3", typeof(string));
            tbl.Columns.Add("HiddenKey", typeof(string));
            return tbl;
        }
        #endregion

        #region GridLoading

        /// <summary>
        /// Loads the grid with one entry
        /// </summary>
        /// <param name="entry">The entry to be loaded into the grid</param>
        private void LoadGrid(AbEntry entry)
        {
            // Shows the contacts read for the given entry. A null entry or a failed LoadSettings
            // leaves the grid unchanged. This path does not fill htEmailList, so in email-picker
            // mode the drop-downs on rows loaded this way end up empty and disabled.
            if (CanContinue && (entry != null))
            {
                DataTable tbl = CreateTable();
                LoadTable(tbl, abEntryAccess.ReadContactList(entry));
                LoadGrid(tbl);
            }
        }

        /// <summary>
        /// adds entries to table that will be used to populate the 
        /// grid with contacts
        /// </summary>
        /// <param name="table"></param>
        private void LoadTable(DataTable table, AbEntryList contactList)
        {
            AbEntryList partnersCompetitorsList = null;
            string selectedEntryKey = key;

            // In partner or competitor mode with a key, results are checked against the entry's
            // existing contact list. A contact key is first resolved to its parent's key, and that
            // parent's list is read. Any result already in that list, or the parent entry itself,
            // is then skipped.
            if (key != "" && key != null)
            {
                if (bSearchForPartners || bSearchForCompetitors)
                {
                    currentEntry = MaxData.getEntryByKey(abEntryAccess, key);
                    if (currentEntry != null)
                    {
                        if (MaxData.IsContact(currentEntry))
                        {
                            selectedEntryKey = MaxData.findParentKeyOfContact(abEntryAccess, (Contact)currentEntry);
                        }
                    }
                    partnersCompetitorsList = abEntryAccess.ReadContactList(selectedEntryKey);
                }
            }

            bool bFound = false;
            // Rows are built by entry type. Text is cut before HTML encoding: 25 characters for
            // names, companies and states, 20 for positions and cities, plus an ellipsis. A
            // 30-character name becomes its first 25 characters followed by ..., 28 in all, while
            // a 25-character name is kept whole. The key column is stored without encoding.
            foreach (AbEntry ent in contactList)
            {
                bFound = false;
                if (partnersCompetitorsList != null)
                {
                    foreach (AbEntry e in partnersCompetitorsList)
                    {
                        if (ent.Key == e.Key)
                        {
                            bFound = true;
                            break;
                        }
                    }
                    if (bFound || selectedEntryKey == ent.Key)
                    {
                        continue;
                    }
                }

                // Contacts get a row in every mode, with their parent's name in the third column.
                if (MaxData.IsContact(ent))
                {
                    Contact contact = (Contact)ent;

                    table.Rows.Add(
                        new object[] 
						{  
							Server.HtmlEncode(contact.FullName.Value.Length > 25 ? 
											  contact.FullName.Value.Substring(0, 25) + "..." : contact.FullName.Value),
							Server.HtmlEncode(contact.Position.Value.Length > 20 ? 
											  contact.Position.Value.Substring(0, 20) + "..." : contact.Position.Value),
							Server.HtmlEncode(MaxData.findParentNameOfContact(abEntryAccess, contact)),
							contact.Key
						}
                        );

                }
                else if (MaxData.IsIndividual(ent) && EPType != "all_but_contacts")
                {
                    // Individuals take this branch in every mode except all_but_contacts, which
                    // shows address columns for them instead.
                    Individual individual = (Individual)ent;

                    table.Rows.Add(
                        new object[] 
						{  
							Server.HtmlEncode(individual.FullName.Value.Length > 25 ? 
											  individual.FullName.Value.Substring(0, 25) + "..." : individual.FullName.Value),
							Server.HtmlEncode(individual.Position.Value.Length > 20 ? 
											  individual.Position.Value.Substring(0, 20) + "..." : individual.Position.Value),
							Server.HtmlEncode(individual.CompanyName.Value.Length > 25 ? 
											  individual.CompanyName.Value.Substring(0, 25) + "..." : individual.CompanyName.Value),
							individual.Key
						}
                        );
                }
                else if (EPType == "all" || EPType == "all_from_appointment")
                {
                    // Reached only in all and all_from_appointment, for entries that are neither
                    // contacts nor individuals. A company row shows its name, then an empty second
                    // column, then its name again cut at 20 characters. In contacts_only and
                    // all_but_companies a company matches no branch and gets no row.
                    if (MaxData.IsCompany(ent))
                    {
                        Company company = (Company)ent;

                        table.Rows.Add(
                            new object[] 
						{  
							Server.HtmlEncode(company.CompanyName.Value.Length > 25 ? 
											  company.CompanyName.Value.Substring(0, 25) + "..." : company.CompanyName.Value),
							"",
							Server.HtmlEncode(company.CompanyName.Value.Length > 20 ? 
											  company.CompanyName.Value.Substring(0, 20) + "..." : company.CompanyName.Value),
							company.Key
						}
                            );
                    }
                    else
                    {
                        Individual individual = (Individual)ent;

                        table.Rows.Add(
                            new object[] 
						{  
							Server.HtmlEncode(individual.FullName.Value.Length > 25 ? 
											  individual.FullName.Value.Substring(0, 25) + "..." : individual.FullName.Value),
							Server.HtmlEncode(individual.Position.Value.Length > 20 ? 
											  individual.Position.Value.Substring(0, 20) + "..." : individual.Position.Value),
							Server.HtmlEncode(individual.CompanyName.Value.Length > 25 ? 
											  individual.CompanyName.Value.Substring(0, 25) + "..." : individual.CompanyName.Value),
							individual.Key
						}
                            );
                    }
                }
                else if (EPType == "all_but_contacts")
                {
                    // all_but_contacts puts city and state in the second and third columns instead
                    // of position and company.
                    if (MaxData.IsCompany(ent))
                    {
                        Company company = (Company)ent;

                        table.Rows.Add(
                            new object[] 
						{  
							Server.HtmlEncode(company.CompanyName.Value.Length > 25 ? 
											  company.CompanyName.Value.Substring(0, 25) + "..." : company.CompanyName.Value),
							Server.HtmlEncode(company.CurrentAddress.City.Value.Length > 20 ? 
											  company.CurrentAddress.City.Value.Substring(0, 20) + "..." : company.CurrentAddress.City.Value),
							Server.HtmlEncode(company.CurrentAddress.StateProvince.Value.Length > 25 ? 
											  company.CurrentAddress.StateProvince.Value.Substring(0, 25) + "..." : company.CurrentAddress.StateProvince.Value),
							company.Key
						}
                            );
                    }
                    else
                    {
                        Individual individual = (Individual)ent;

                        table.Rows.Add(
                            new object[] 
						{  
							Server.HtmlEncode(individual.FullName.Value.Length > 25 ? 
											  individual.FullName.Value.Substring(0, 25) + "..." : individual.FullName.Value),
							Server.HtmlEncode(individual.CurrentAddress.City.Value.Length > 20 ? 
											  individual.CurrentAddress.City.Value.Substring(0, 20) + "..." : individual.CurrentAddress.City.Value),
							Server.HtmlEncode(individual.CurrentAddress.StateProvince.Value.Length > 25 ? 
											  individual.CurrentAddress.StateProvince.Value.Substring(0, 25) + "..." : individual.CurrentAddress.StateProvince.Value),
							individual.Key
						}
                            );
                    }
                }
            }
        }



        /// <summary>
        /// Loads data to the grid
        /// </summary>
        /// <param name="table"></param>
        private void LoadGrid(DataTable table)
        {
            // The view's sort is set further down, but DataBind reads the view later, so the rows
            // bind in sorted order.
            DataView view = new DataView(table);
            contactGrid.DataSource = view;

            // Integer division of the row count less one gives the last valid page index. For
            // example, 45 rows with a page size of 20 give 2, so a
            // current index of 3 is reset to 0 before binding. This avoids binding to a page past
            // the end.
            if (contactGrid.CurrentPageIndex > (table.Rows.Count - 1) / contactGrid.PageSize)
            {
                contactGrid.CurrentPageIndex = 0;
            }
            // Paging is turned on only when the rows exceed one page. With a page size of 20, 20
            // rows show without a pager and 21 rows get one.
            if (table.Rows.Count > contactGrid.PageSize)
            {
                contactGrid.AllowPaging = true;
            }
            else
            {
                contactGrid.AllowPaging = false;
            }

            if (this.bEmailPicker)
            {
                // Email mode always sorts by name. ReadTextBox returns % both for a missing field
                // and for an empty one, because it appends % to the empty text. The search button
                // is therefore disabled until a name or company is typed, and searchButtonStatus()
                // is registered to run on the client.
                view.Sort = "Name";

                // Disable search button if no name entered
                if ((this.ReadTextBox("companyTB").Trim() == "%" &&
                     this.ReadTextBox("lastNameTB").Trim() == "%"))
                {
                    searchButton.Enabled = false;
                }
                else
                {
                    searchButton.Enabled = true;
                }
                Page.ClientScript.RegisterStartupScript(this.GetType(), "__enableSearchButton", "searchButtonStatus();", true);
            }
            else if (searchForEntry.SelectedIndex == searchForEntry.Items.Count - 1 && EPType != "all_but_contacts")
            {
                // The last option is the company search in every mode that reaches here, so
                // company searches are ordered by the third column. all_but_contacts keeps name
                // order, since its third column is the state.
                view.Sort = "Column3";
            }
            else 
            {
                view.Sort = "Name";                
            }

            // Headers are set after binding, and positions 0 to 3 must follow the column layout
            // from CreateTable.
            contactGrid.DataBind();

            if (this.bEmailPicker)
            {
                contactGrid.Columns[0].HeaderText = m_StrResMgr.GetString(-1, "GEN_ENTRYPICKER_COL_NAME");
                contactGrid.Columns[1].HeaderText = m_StrResMgr.GetString(-1, "GEN_ENTRYPICKER_COL_POSITION");
                contactGrid.Columns[2].HeaderText = m_StrResMgr.GetString(-1, "GEN_ENTRYPICKER_COL_EMAIL");
                contactGrid.Columns[3].HeaderText = "HiddenKey";

                int i = 0;

                // Each bound row gets its email choices, and its third cell swaps the label for
                // the drop-down.
                foreach (DataGridItem item in contactGrid.Items)
                {
                    BindEmailDropDownList(item, "ddlEmail");
                    
                    System.Web.UI.WebControls.Label company = (System.Web.UI.WebControls.Label)item.Controls[EmailCellID].FindControl("lblCol3");
                    company.Visible = false;

                    DropDownList ddl = (DropDownList)item.Controls[EmailCellID].FindControl("ddlEmail");
                    ddl.Visible = true;

                    i++;
                }
            }
            else
            {
                // Outside email mode the headers read name, position and company, or name, city
                // and state for all_but_contacts, matching what LoadTable put in those columns.
                if (EPType != "all_but_contacts")
                {
                    contactGrid.Columns[0].HeaderText = m_StrResMgr.GetString(-1, "GEN_ENTRYPICKER_COL_NAME");
                    contactGrid.Columns[1].HeaderText = m_StrResMgr.GetString(-1, "GEN_ENTRYPICKER_COL_POSITION");
                    contactGrid.Columns[2].HeaderText = m_StrResMgr.GetString(-1, "GEN_ENTRYPICKER_COL_COMPANY");
                    contactGrid.Columns[3].HeaderText = "HiddenKey";
                }
                else  // all but contacts
                {
                    contactGrid.Columns[0].HeaderText = m_StrResMgr.GetString(-1, "GEN_ENTRYPICKER_COL_NAME");
                    contactGrid.Columns[1].HeaderText = m_StrResMgr.GetString(-1, "GEN_ENTRYPICKER_COL_CITY");
                    contactGrid.Columns[2].HeaderText = m_StrResMgr.GetString(-1, "GEN_ENTRYPICKER_COL_STATE");
                    contactGrid.Columns[3].HeaderText = "HiddenKey";
                }
            }
        }
        #endregion        

        /// <summary>
        /// Builds and runs the search for the selected option. The mode sets the base query, the
        /// option adds a LIKE filter using the pattern from ReadTextBox, and the partner/competitor
        /// and ignore-leads check boxes each add an AND. Options that stand for the current entry
        /// show its contacts instead and return early. An unrecognised mode returns without
        /// touching the grid.
        /// </summary>
        private void DoSearch()
        {
            if (CanContinue)
            {
                DataTable tbl = CreateTable();

                AbEntryList entries = null;

                // This first filter stays as the base only for all and all_from_appointment. The
                // other three modes replace it with an entry-type filter.
                string query = Search.NEQ("ContactNumber", "-5378");
                if (EPType == "contacts_only")
                {
                    query = Search.EQ("AbEntryType", "Contact");
                }
                else if (EPType == "all_but_companies")
                {
                    query = Search.OR(Search.EQ("AbEntryType", "Contact"), Search.EQ("AbEntryType", "Individual"));
                }
                else if (EPType == "all_but_contacts")
                {
                    query = Search.OR(Search.EQ("AbEntryType", "Company"), Search.EQ("AbEntryType", "Individual"));
                }

                switch (EPType)
                {
                    case "contacts_only":
                    case "all_but_companies":
                        // Option indices here shift with currentEntry. Without an entry the list
                        // has no current-entry option, so adding one maps index 0 to the last-name
                        // case and index 1 to the company case.
                        int selectedIndex = searchForEntry.SelectedIndex;
                        if (currentEntry == null)
                        {
                            selectedIndex++;
                        }
                        switch (selectedIndex)
                        {
                            case 0:
                                // Only reachable with an entry present, because a missing entry
                                // moves index 0 on to case 1.
                                LoadGrid(currentEntry);
                                return;
                            case 1:
                                string name = ReadTextBox("lastNameTB");
                                query = Search.AND(query, Search.LIKE("LastName", name));
                                break;
                            case 2:
                                string company = ReadTextBox("companyTB");
                                query = Search.AND(query, Search.LIKE("CompanyName", company));
                                break;

                        }

                        break;
                    case "all":
                        switch (searchForEntry.SelectedIndex)
                        {
                            case 0:
                                string name = ReadTextBox("lastNameTB");
                                query = Search.AND(query, Search.LIKE("LastName", name));
                                break;
                            case 1:
                                string company = ReadTextBox("companyTB");
                                query = Search.AND(query, Search.LIKE("CompanyName", company));
                                break;
                        }

                        break;
                    case "all_but_contacts":
                        switch (searchForEntry.SelectedIndex)
                        {
                            case 0:
                                string company = ReadTextBox("companyTB");
                                // The single all_but_contacts option matches the typed text
                                // against company name or last name.
                                query = Search.AND(query,
                                    Search.OR(Search.LIKE("CompanyName", company), Search.LIKE("LastName", company)));
                                break;
                        }

                        break;
                    case "all_from_appointment":
                        switch (searchForEntry.SelectedIndex)
                        {
                            case 0:
                                // This option exists even when no entry was found. Choosing it
                                // then leaves the grid unchanged.
                                if (currentEntry != null)
                                {
                                    LoadGrid(currentEntry);
                                }
                                return;
                            case 1:
                                string name = ReadTextBox("lastNameTB");
                                query = Search.AND(query, Search.LIKE("LastName", name));
                                break;
                            case 2:
                                string company = ReadTextBox("companyTB");
                                query = Search.AND(query, Search.LIKE("CompanyName", company));
                                break;
                        }
                        break;
                    default:
                        return;
                }
                // The category filter applies only when the check box is both ticked and visible.
                // Visibility already requires one of the two mode flags, so partQuery gets a value
                // here.
                if (partnersOnly.Checked && partnersOnly.Visible)
                {
                    string partQuery = "";
                    if (bSearchForPartners)
                    {
                        partQuery = Search.EQ("Category", "Partner");
                    }
                    else if (bSearchForCompetitors)
                    {
                        partQuery = Search.EQ("Category", "Competitor");
                    }
                    if (query != "")
                    {
                        query = Search.AND(query, partQuery);
                    }
                    else
                    {
                        query = partQuery;
                    }
                }

                if (ignoreLeads.Checked)
                {
                    // Keeps only entries whose LeadStatus equals 0.
                    query = Search.AND(query, Search.EQ("LeadStatus", "0"));
                }

                // The cap is 500 rows unless the user's MaximumRecordsReturned preference exists,
                // in which case its string value is parsed with int.Parse. A non-numeric value
                // throws a FormatException here.
                int records = 500;
                if (prefs.GetSetting("MaximumRecordsReturned") != null)
                {
                    records = int.Parse(prefs.GetSetting("MaximumRecordsReturned").StringValue.Value);
                }

                ArrayList udfList = new ArrayList();
                // In email mode the three email fields are requested with each entry so that
                // FieldViewValue can read them below.
                if (this.bEmailPicker)
                {
                    udfList.Add(Valraria.Employee.UdfManager.UDFID_EMAIL_ADDRESS);
                    udfList.Add(EMAILADDRESS2_UDF_ID);
                    udfList.Add(EMAILADDRESS3_UDF_ID);
                }

                // A null result leaves the grid as it was.
                if ((entries = abEntryAccess.ReadListFull(query, udfList, records)) != null)
                {
                    if (this.bEmailPicker)
                    {
                        // Rebuilt for each search and read by BindEmailDropDownList while LoadGrid
                        // binds below. It is keyed by entry key, and a key seen twice keeps its
                        // first list. Each non-empty address becomes an item whose text is the
                        // description, a colon and the address, and whose value is the bare
                        // address.
                        htEmailList = new Hashtable();
                        foreach (AbEntry ent in entries)
                        {
                            ListItemCollection emailList = new ListItemCollection();
                            if (!htEmailList.ContainsKey(ent.Key))
                            {
                                string email1 = ent.FieldViewValue(Valraria.Employee.UdfManager.UDFID_EMAIL_ADDRESS, "en-US");
                                string email2 = ent.FieldViewValue(EMAILADDRESS2_UDF_ID, "en-US");
                                string email3 = ent.FieldViewValue(EMAILADDRESS3_UDF_ID, "en-US");

                                if (email1 != "")
                                {
                                    ListItem item = new ListItem(ent.EmailAddress1Description.Value + ": " + email1, email1);
                                    emailList.Add(item);
                                }

                                if (email2 != "")
                                {
                                    ListItem item = new ListItem(ent.EmailAddress2Description.Value + ": " + email2, email2);
                                    emailList.Add(item);
                                }

                                if (email3 != "")
                                {
                                    ListItem item = new ListItem(ent.EmailAddress3Description.Value + ": " + email3, email3);
                                    emailList.Add(item);
                                }

                                htEmailList.Add(ent.Key, emailList);
                            }
                        }
                    }
                    LoadTable(tbl, entries);
                    LoadGrid(tbl);
                }
            }
        }

        /// <summary>
        /// reads from form given the server control
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private string ReadTextBox(string s)
        {
            string x;
            x = Request.Form[s];
            // Turns typed text into a LIKE pattern. * becomes %; if there is no *, ? becomes _;
            // otherwise % is appended. For example, Sm*th gives Sm%th, Sm?th gives Sm_th with no
            // trailing %, and Smith gives Smith%. Text holding both * and ? only has its *
            // replaced. An absent field gives %, which matches everything.
            if (x != null)
            {
                if (x.IndexOf("*") > -1)
                    x = x.Replace("*", "%");
                else if (x.IndexOf("?") > -1)
                    x = x.Replace("?", "_");
                else x += "%";

                return x;
            }
            return "%";
        }

        #region Web Form Designer generated code
        /// <summary>
        /// SetInterfaceStrings runs before base.OnInit and so before Page_Load, which puts the
        /// string manager in place before LoadSettings checks it. The handlers wired here do their
        /// work only while CanContinue is true.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {

            SetInterfaceStrings();
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            contactGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.contactGrid_ItemDataBound);
            OkButton.Click += new System.EventHandler(this.OkButton_Click);
            searchButton.Click += new System.EventHandler(this.searchButton_Click);
            base.OnInit(e);
        }
		
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion


        /// <summary>
        /// Handles the search button click; the search itself runs on postback
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void searchButton_Click(object sender, System.EventArgs e)
        {
            // The click itself does nothing. The postback it causes is what makes PopulateForm run
            // DoSearch.
            if (CanContinue)
            {
            }
        }

        /// <summary>
        /// Delegate that determines when each row added into the data grid. Used to make rows selectable
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contactGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Gives each data row the id row followed by a running number, plus an onclick that
            // calls selectEntry with the row's key and that number. The first data row bound in a
            // request is row0. Header, footer and pager items skip the block and do not advance
            // the counter.
            if (CanContinue)
            {
                TableCell contactCell = (TableCell)e.Item.Controls[KeyCellID];

                if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
                {

                    string contactKey = ((Label)e.Item.Controls[KeyCellID].FindControl("lblHiddenKey")).Text;

                    string cellID = "row" + r_id;
                    string attributeStr = String.Format("selectEntry('{0}', {1})", contactKey, r_id);

                    TableRow contactRow = (TableRow)contactCell.Parent;
                    contactRow.ID = cellID;
                    contactRow.Attributes.Add("onclick", attributeStr);
                    contactRow.Style.Add("cursor", "pointer");
                    r_id++;
                }

            }
        }

        /// <summary>
        /// event handler for when the datagrid changes pages
        /// </summary>
        protected void PageChanged(Object sender, System.EventArgs e)
        {
            // Stores the requested page and reruns the search so LoadGrid binds that page.
            // LoadGrid resets the index to 0 if the new results have fewer pages.
            if (CanContinue)
            {
                contactGrid.CurrentPageIndex = ((DataGridPageChangedEventArgs)(e)).NewPageIndex;
                DoSearch();
            }
        }

        #region private access properties
        /// <summary>
        /// Per-request state filled by LoadSettings, PopulateForm and DoSearch. As instance fields
        /// of the page, none of it carries over between requests.
        /// </summary>
        string LoginString;
        private string key;

        AddressBookMaster abMaster;
        AbEntryAccess abEntryAccess;
        AbEntry currentEntry;

        /// <summary>
        /// Row counter for contactGrid_ItemDataBound, starting at 0 for each request.
        /// </summary>
        int r_id;

        /// <summary>
        /// Picker mode from the type query value: contacts_only, all_but_companies,
        /// all_but_contacts, all or all_from_appointment.
        /// </summary>
        string EPType;

        bool bSearchForPartners;
        bool bSearchForCompetitors;

        bool bEmailPicker;

        StrResourceMgr m_StrResMgr;

        /// <summary>
        /// Maps entry keys to their email ListItemCollection. Only DoSearch fills it; otherwise it
        /// stays null.
        /// </summary>
        Hashtable htEmailList = null;

        /// <summary>
        /// Field IDs requested together with UdfManager.UDFID_EMAIL_ADDRESS in email mode and read
        /// back through FieldViewValue as the second and third addresses.
        /// </summary>
        const int EMAILADDRESS2_UDF_ID = 58852;
        const int EMAILADDRESS3_UDF_ID = 58853;

        Valraria.Employee.Preferences prefs;

        #endregion

        /// <summary>
        /// Outside email mode this only registers a submit() call. In email mode it resolves the
        /// selected entry's address. The address comes from selectedEmail when that choice belongs
        /// to the selected row, and otherwise from the drop-down of the grid row whose hidden key
        /// matches currentKey.
        /// </summary>
        private void OkButton_Click(object sender, System.EventArgs e)
        {
            if (CanContinue)
            {
                if (this.bEmailPicker)
                {
                    bool isSuccess = true;
                    string emailAddress = "";

                    // With no row selected, nothing is looked up and isSuccess stays true, so
                    // submitEmailAddressLine is called with an empty string.
                    if (0 < currentKey.Value.Length)
                    {
                        string displayText = "";
                        string email = "";

                        // Email selection is fetched from different place depending on whether a row is selected
                        if (entryKeyOfSelectedEmail.Value == currentKey.Value)
                        {
                            email = selectedEmail.Value;
                        }
                        else
                        {
                            foreach (DataGridItem item in contactGrid.Items)
                            {
                                if (((Label)item.Controls[KeyCellID].FindControl("lblHiddenKey")).Text == currentKey.Value)
                                {
                                    email = ((DropDownList)item.Controls[EmailCellID].FindControl("ddlEmail")).SelectedValue;
                                }
                            }
                        }

                        if (0 < email.Length)
                        {
                            // Construct Display name from contact last / first names
                            try
                            {
                                // The display name comes from the entry read by key: first and
                                // last name for contacts and individuals, and the company name for
                                // companies. Any exception falls back to the bare address.
                                AbEntry ent = abEntryAccess.ReadList(MxSearchString.MakeKEY(currentKey.Value))[0];
                                if (MaxData.IsContact(ent))
                                {
                                    Contact contact = (Contact)ent;
                                    displayText = contact.FirstName.Value + " " + contact.LastName.Value;
                                }
                                else if (MaxData.IsIndividual(ent))
                                {
                                    Individual individual = (Individual)ent;
                                    displayText = individual.FirstName.Value + " " + individual.LastName.Value;
                                }
                                else if (MaxData.IsCompany(ent))
                                {
                                    Company company = (Company)ent;
                                    displayText = company.CompanyName.Value;
                                }
                            }
                            catch (Exception)
                            {
                                displayText = "";
                            }

                            if (0 < displayText.Length)
                            {
                                // With a name the line reads "First Last" <address>, a quoted
                                // display name followed by the address in angle brackets. Without
                                // a name it is just the address.
                                emailAddress = string.Format("\"{0}\" <{1}>", displayText, email);
                            }
                            else
                            {
                                emailAddress = email;
                            }
                        }
                        else
                        {
                            // An entry with no address shows an alert, and no submit script is
                            // registered.
                            isSuccess = false;
                            SessionVars.Alert(Page, m_StrResMgr.GetString(-1,"MSG_NO_EMAIL_ADDRESS"));
                        }
                    }

                    // Escape for use inside a script string literal
                    emailAddress = EncodeScriptString(emailAddress);

                    if (isSuccess)
                    {
                        RegisterStartupScript("none", SessionVars.ScriptEnclose(string.Format(
                            "submitEmailAddressLine('{0}')", emailAddress)));
                    }
                }
                else
                {
                    RegisterStartupScript("none", SessionVars.ScriptEnclose("submit()"));
                }
            }
        }

        private static string EncodeScriptString(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '\'': sb.Append("\\'"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    default:
                        if (c < 0x20 || c == '<' || c == '>' || c == '&' || c == '\u2028' || c == '\u2029')
                        {
                            sb.AppendFormat("\\u{0:x4}", (int)c);
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Fills one row's email drop-down from htEmailList using the row's hidden key, so it only
        /// finds entries when DoSearch filled the table in the same request. Any failure while
        /// copying clears the list. An empty list disables the drop-down; otherwise its onchange
        /// calls selectEmail with the row's index within the page and the drop-down id.
        /// </summary>
        private void BindEmailDropDownList(DataGridItem item, string ddlID)
        {

            string key = ((Label)item.Controls[KeyCellID].FindControl("lblHiddenKey")).Text;
            DropDownList ddl = (DropDownList)item.Controls[EmailCellID].FindControl(ddlID);

            if (htEmailList != null && htEmailList.ContainsKey(key))
            {
                try
                {
                    ListItemCollection emailList = (ListItemCollection)htEmailList[key];
                    foreach (ListItem one in emailList)
                    {
                        ddl.Items.Add(one);
                    }
                }
                catch (Exception)
                {
                    ddl.Items.Clear();
                }
            }

            // Disable drop-down if no items were added
            if (ddl.Items.Count < 1)
            {
                ddl.Enabled = false;
            }
            else
            {
                string onChangeText = String.Format("selectEmail({0}, '{1}')", item.ItemIndex, ddlID);
                ddl.Attributes.Add("onchange", onChangeText);
            }
        }
    }
}
