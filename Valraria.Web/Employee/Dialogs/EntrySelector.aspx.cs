/*
 * Runs an employee dialog that lets the user pick an address book entry from a paged grid, search
 * results, or contacts of an attached entry or email sender. OnInit loads localized strings from
 * the session and wires the grid and button handlers. Page_Load then calls LoadSettings, which
 * reads the login, the address book master and the query string flags, reads the record cap from
 * preferences and calls PopulateForm. On the first request, ArrangeInputFields builds the radio
 * options and the grid is filled from the current mail message's address or the attached entry's
 * contacts. On a postback, DoSearch builds criteria from the selected option and EPType; LoadTable
 * then filters and formats the rows, and LoadGrid binds them and preselects the first row through
 * a startup script.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Employee.StaticClasses;
using Dart.PowerTCP.Mail;

namespace Valraria.Employee.Dialogs
{
    /// <summary>
    /// Implements IRequiresSessionState so the page gets read-write session access, which it needs
    /// to read the login objects and IMAP connection and to write EmailSubject and EmailBody.
    /// </summary>
    public class EntrySelector : System.Web.UI.Page, IRequiresSessionState
    {
        /// <summary>
        /// Index of the hidden key cell in each grid row; it must match the HiddenKey column at
        /// position 3 in CreateTable and the ItemArray[3] read in LoadGrid, so reordering columns
        /// means changing all three.
        /// </summary>
        private const int KeyCellID = 3;

        protected HtmlGenericControl pageTitle;
        protected HtmlInputHidden currentKey;
        protected RadioButtonList searchForEntry;
        protected Button searchButton;
        protected CheckBox ignoreLeads;
        protected CheckBox partnersOnly;
        protected HtmlInputButton OkButton;
        protected HtmlInputButton CancelButton;
        protected Label labelForGrid;
        protected DataGrid contactGrid;
        protected HtmlForm Form1;

        /// <summary>
        /// Taken from the session in SetInterfaceStrings during OnInit, which runs before
        /// Page_Load, so every later method can use it; if the session entry is missing, the first
        /// GetString call throws.
        /// </summary>
        private StrResourceMgr m_StrResMgr;

        // interface string resources
        protected string interfaceStringEntriesAvailable = "";
        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringSearching = "";

        // Instance Variables
        private bool CanContinue = true;
        /// <summary>
        /// Result of UserAccess.CheckLogin, used to create the user, entry and preference accessors
        /// for this request.
        /// </summary>
        private string LoginString;
        /// <summary>
        /// Raw "key" query string value; it may be null or empty, serves as the IMAP message key in
        /// SearchByEmail, and serves as the address book entry key in PopulateForm and LoadTable.
        /// </summary>
        private string key;
        private AddressBookMaster abMaster;
        private AbEntryAccess abEntryAccess;
        private AbEntry currentEntry;
        /// <summary>
        /// Counter of data rows bound in this request, starting at 0 on each new page instance;
        /// ItemDataBound uses it for the row id and the index passed to selectEntry.
        /// </summary>
        private int r_id;
        /// <summary>
        /// Picker mode from the "type" query string: contacts_only (the default),
        /// all_but_companies, all_but_contacts, all or all_from_appointment; DoSearch runs no
        /// search for any other value.
        /// </summary>
        private string EPType;
        private bool bSearchForPartners;
        private bool bSearchForCompetitors;
        private Valraria.Employee.Preferences prefs;
        /// <summary>
        /// Upper bound passed to every ReadList call; Page_Load sets it from the
        /// MaximumRecordsReturned preference or falls back to 500.
        /// </summary>
        private int maxRecords;

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        ///<summary>
        /// Sets the interface strings according to the language chosen by the sales rep.
        /// The interface strings are set every time a page is loaded in case the rep
        /// switches their language preference during their session.
        ///</summary>
        private void SetInterfaceStrings()
        {
            // The string manager must already be in the session; the page and dialog labels are
            // re-read on every request, so a language change shows on the next load.
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            interfaceStringEntriesAvailable = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_ENTIRES_AVAILABLE");
            pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_ENTRY_SELECTOR_DIALOG_TITLE");
            interfaceStringSearching = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_SEARCHING");
            partnersOnly.Text = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_PARTNER_ONLY");
            searchButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_SEARCH"); 
            OkButton.Value = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Value = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The single equals sign stores LoadSettings' result, so PopulateForm, LoadGrid,
            // DoSearch, ItemDataBound and PageChanged can skip their work after a failed login or
            // session lookup.
            if (CanContinue = LoadSettings())
            {
                this.prefs = new Valraria.Employee.Preferences(this);
                Valraria.Data.UserAccess _userAccess = abMaster.CreateUserAccess(LoginString);
                User _user = _userAccess.ReadLoggedInUser();
                this.prefs.Load(this.abMaster, this.LoginString, _user, false);
                // Default cap, used when the user has no MaximumRecordsReturned setting.
                this.maxRecords = 500;
                if (this.prefs.GetSetting("MaximumRecordsReturned") != null)
                {
                    // int.Parse throws FormatException if the stored preference is not a whole
                    // number.
                    this.maxRecords = int.Parse(this.prefs.GetSetting("MaximumRecordsReturned").StringValue.Value);
                }
                PopulateForm();
            }
            // Runs even when settings failed, so Enter still maps to the OK button in the closing
            // dialog.
            Valraria.Employee.StaticClasses.JavaScript.SetDefaultButton(this, OkButton.ID);

            // Search button should display the status box as soon as it is clicked
            searchButton.Attributes.Add("onclick", "return showStatus();");
        }

        /// <summary>
        /// Loads the login string and the AddressBookMaster from the session variables
        /// </summary>
        private bool LoadSettings()
        {
            // A failed login check or session cast leads to the catch below, which queues a client
            // script that closes the dialog and returns false, leaving CanContinue false.
            try 
            {
                LoginString = UserAccess.CheckLogin(this);
                abMaster = (AddressBookMaster)(Session["maxAb"]);
            } 
            catch 
            {
                // Setting window.returnValue to 'sessionexpired' passes that result back to the
                // window that opened the dialog.
                string script = SessionVars.ScriptEnclose("window.returnValue='sessionexpired';window_close('sessionexpired');");
                Page.RegisterClientScriptBlock("SessionExpired",script);
                return false;
            }

            // Both values may be null; key is tested against null and empty before each use, and
            // EPType is given a default on the next line.
            key = Request.QueryString["key"];
            EPType = Request.QueryString["type"];
            if (EPType == null) EPType = "contacts_only";
            bSearchForPartners = false;
            bSearchForCompetitors = false;
            m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_SEL_ENTRY");
            // partners=1 turns on partner mode and partners=2 turns on competitor mode, each with
            // its own checkbox label; any other value leaves both flags false.
            if (Request.QueryString["partners"] != null)
            {
                if (Request.QueryString["partners"].ToString() == "1")
                {
                    m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_SEL_PARTNER");
                    bSearchForPartners = true;
                    partnersOnly.Text = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_PARTNER_ONLY");
                }
                else if (Request.QueryString["partners"].ToString() == "2")
                {
                    m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_SEL_COMPETITOR");
                    bSearchForCompetitors = true;
                    partnersOnly.Text = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_COMPETITOR_ONLY");
                }
            }
            // In email picker mode, an empty table is bound when the grid has no items, so the
            // grid is bound before any search has run.
            if( Request.QueryString["emailpicker"] != null )
            {
                if( Request.QueryString["emailpicker"].ToString() == "1" )
                {
                    m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_ADD_EMAIL_RECIPIENT");
                    if (contactGrid.Items.Count <= 0)
                    {
                        DataTable dt = CreateTable();
                        LoadGrid(dt);
                    }
                }
            }
            // The category checkbox shows only in partner or competitor mode; DoSearch applies the
            // category filter only when the box is both checked and visible.
            partnersOnly.Visible = bSearchForPartners || bSearchForCompetitors;

            // Created once per request; every read in SearchByEmail, LoadTable, LoadGrid and
            // DoSearch goes through this accessor.
            abEntryAccess = abMaster.CreateAbEntryAccess(LoginString);
            // This line is outside the try block, so a missing PortalRootName session value throws
            // a NullReferenceException here instead of closing the dialog.
            Images.SetPortalFolderName(Session["PortalRootName"].ToString());
            
            return true;
        }

        /// <summary>
        /// Set the different pieces of the form with the correct values
        /// </summary>
        private void PopulateForm()
        {
            // Guard for the case where LoadSettings failed; the field objects it would use are not
            // set then.
            if (!CanContinue) return;
            // currentEntry is looked up only for a non-empty key and otherwise stays null, which
            // changes the radio layout and the index mapping in DoSearch.
            if (key != null && key != "")
            {
                currentEntry = MaxData.getEntryByKey(abEntryAccess, key);
            }
            if (!IsPostBack)
            {
                ArrangeInputFields();
                // On first load the email search runs whatever option is shown; if an attached
                // entry exists, LoadGrid(currentEntry) then rebinds the grid with that entry's
                // contacts, replacing the email results.
                SearchByEmail();
                if (currentEntry != null)
                {
                    LoadGrid(currentEntry);
                }
            }
            else // IsPostBack
            {
                // On postback the radio items come back from view state without their attributes,
                // so the focus handlers are re-added from the item text before the search runs.
                AddFocusScript();
                DoSearch();
                // The text boxes are raw inputs inside the radio item text saved on the first
                // request, so their value attributes are stale; the posted values are read here
                // and restored on the client by fillTextBoxes.
                string lastNameTB = (Request.Form["lastNameTB"]);
                string companyTB = (Request.Form["companyTB"]);
                // Both values pass through EncodeJsString because they are placed inside
                // double-quoted JavaScript literals in an inline script block.
                string script = string.Format("fillTextBoxes(\"{0}\", \"{1}\");", EncodeJsString(lastNameTB), EncodeJsString(companyTB));
                script = SessionVars.ScriptEnclose(script);
                LiteralControl ltl1 = new LiteralControl(script);
                this.Controls.Add(ltl1);
            }
        }

        /// <summary>
        /// Encodes text for use inside a double-quoted JavaScript string literal in an inline script block
        /// </summary>
        private static string EncodeJsString(string value)
        {
            // A missing form value becomes an empty literal, so fillTextBoxes still receives two
            // arguments.
            if (value == null) return "";
            System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (char.IsLetterOrDigit(c) || c == ' ')
                    sb.Append(c);
                else
                    sb.AppendFormat("\\u{0:x4}", (int)c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Takes the current IMAP message named by key and uses its sender, or its first To address
        /// when the open mailbox is the sent items folder. It searches entries whose EmailAddresses
        /// match that address, binds the results, and stores the message subject and plain text
        /// body in the session.
        /// </summary>
        private void SearchByEmail()
        {
            // The local copy hides the field of the same name for the rest of the method.
            string key = this.key;
            try
            {
                string sEmail = "";
                Imap conn = (Imap)(Session["ImapConnection"]);
                // A null key or a missing session connection throws here, and the outer catch then
                // closes the dialog; an empty key or a disconnected connection simply skips the
                // search.
                if (conn.Connected && conn.CurrentMailbox != null && 0 < key.Length)
                {
                    Dart.PowerTCP.Mail.MessageStream stream = ((MessageBase)ImapUtility.FindImapMessageInCollection(conn.CurrentMailbox.Messages, key.ToString(), this).Get()).Message;
                    // The third argument makes the comparison case-insensitive, so a mailbox name
                    // in different letter case still counts as the sent items folder.
                    if (String.Compare(conn.CurrentMailbox.FullName, ImapUtility.GetImapSentItemsFolder(this), true) == 0)
                    {
                        if (0 < stream.To.Count)
                        {
                            sEmail = stream.To[0].Address.Replace("<", "").Replace(">", "");
                        }
                    }
                    else
                    {
                        sEmail = stream.From.Address.Replace("<", "").Replace(">", "");
                    }
                    // With no usable address nothing is searched, and the grid keeps whatever it
                    // was last bound to.
                    if (0 < sEmail.Length)
                    {
                        // Failures in this block are discarded without closing the dialog, unlike
                        // failures in the outer block.
                        try
                        {
                            DataTable dt = CreateTable();
                            AbEntryList abl = abEntryAccess.ReadList(Search.LIKE("EmailAddresses", sEmail), this.maxRecords);
                            LoadTable(dt, abl);
                            LoadGrid(dt);
                            // The subject and body are stored only after the grid has loaded, so a
                            // failed search leaves the previous session values in place.
                            Session["EmailSubject"] = stream.Subject;
                            string sBody = "";
                            ImapUtility.GetPlainText(stream, ref sBody);
                            Session["EmailBody"] = sBody;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (System.Exception) 
            {
                // Any failure before the search, including a missing connection or message, closes
                // the dialog with the 'sessionexpired' result.
                JavaScript.CloseWindow(this, "sessionexpired");
            }
        }

        /// <summary>
        /// Creates a script for a textbox and the id for it corresponds to the name sent in
        /// </summary>
        /// <param name="name">the ID for the textbox being built</param>
        /// <param name="li_idx">the index of the ListItem to select once the textbox is clicked</param>
        /// <returns>the string script required to have a textbox in listboxitems</returns>
        private string TextBoxScript(string name, int li_idx) 
        {
            // Clicking or typing in the generated box calls the client selectListItem with li_idx,
            // so the matching radio option is selected; li_idx must equal that option's position
            // in searchForEntry.
            string selectListItem = string.Format("selectListItem({0});", li_idx);
            // The box is pre-filled with the value posted under the same name, or empty text when
            // none was posted.
            string value = Request.Form[name];
            if (value == null) 
            {
                value = "";
            }
            HtmlTag tag = new HtmlTag("input");
            tag.AddAttribute("type", "text");
            tag.AddAttribute("size", "35");
            tag.AddAttribute("id", name);
            tag.AddAttribute("name", name);
            tag.AddAttribute("class", "toolbar_entry_white");
            tag.AddAttribute("onkeydown", selectListItem);
            tag.AddAttribute("onclick", selectListItem);
            tag.AddAttribute("value", value);
            tag.AddAttribute("style", "LEFT: 140px; POSITION: absolute");
            // The returned markup is joined to the radio label by RBItem, which is how an input
            // box appears inside a RadioButtonList item.
            return tag.Code;
        }

        /// <summary>
        /// Creates a new ListItem based on some arguments
        /// </summary>
        /// <param name="header">the header of the item</param>
        /// <param name="textbox">the textbox string if needed</param>
        /// <param name="Value">the value of the item</param>
        /// <returns>a new ListItem created from the given arguments</returns>
        private ListItem RBItem(string header, string textbox, string textboxID, string Value)
        {
            // Text is the header followed by the input markup, and Value is the option number that
            // DoSearch and the client script use.
            ListItem ret = new ListItem(header + textbox, Value);
            // Only options that carry a text box get a handler that moves focus into it when the
            // option is clicked.
            if (!String.IsNullOrEmpty(textboxID))
                ret.Attributes.Add("onclick", string.Format("document.getElementById('{0}').focus();", textboxID));
            return ret;
        }

        /// <summary>
        /// Adds a focus function call to the list items that contain a textbox.
        /// </summary>
        private void AddFocusScript()
        {
            // Recovers each text box id from the markup stored in the item text, since only the
            // text survives a postback.
            int value_catch;
            int number_of_chars;
            string textBoxID;

            foreach(ListItem item in searchForEntry.Items)
            {
                if (item.Text.ToUpper().Contains("<INPUT"))
                {
                    value_catch = item.Text.ToUpper().IndexOf("ID") + 4;
                    // Counts the characters up to the closing quote, so the id taken for companyTB
                    // is 9 characters long.
                    number_of_chars = item.Text.Substring(value_catch).ToUpper().IndexOf("\"");
                    textBoxID = item.Text.Substring(value_catch, number_of_chars);

                    item.Attributes.Add("onclick", string.Format("document.getElementById('{0}').focus();", textBoxID));
                }
            }
        }

        /// <summary>
        /// Sets the text of the checkboxes and radio buttons correctly for languages
        /// </summary>
        private void ArrangeInputFields()
        {
            // Rebuilds the radio options for the current EPType; option 0 is always the email
            // match. In the default layout with an attached entry the options are email, entry,
            // last name and company (0 to 3); without one they are email, last name and company (0
            // to 2), which DoSearch corrects for.
            string inputLastName;
            string inputCompany;
            string entryName = "";
            searchForEntry.Items.Clear();
            searchForEntry.Items.Add(RBItem(m_StrResMgr.GetString(-1, "MNU_ENTRY_SELECTOR_MATCHING_EMAIL_ADDRESS"), null, null, "0"));
            int index = 1;

            switch (EPType)
            {
                // a single textbox searching companies and individuals
                case "all_but_contacts":
                    inputCompany = TextBoxScript("companyTB", 1);
                    searchForEntry.Items.Add(RBItem(m_StrResMgr.GetString(-1, "MNU_ENTRY_PICKER_CO_IND"), inputCompany, "companyTB", "1"));
                    break;

                // simple text inputs only
                case "all":
                    inputLastName = TextBoxScript("lastNameTB", 1);
                    inputCompany = TextBoxScript("companyTB", 2);
                    searchForEntry.Items.Add(RBItem(m_StrResMgr.GetString(-1, "MNU_ENTRY_PICKER_LAST_NAME"), inputLastName, "lastNameTB", "1"));
                    searchForEntry.Items.Add(RBItem(m_StrResMgr.GetString(-1, "MNU_ENTRY_PICKER_CO"), inputCompany, "companyTB", "2"));
                    // Only the "all" layout preselects the email option here.
                    searchForEntry.SelectedIndex = 0;
                    break;

                // only special for scheduling
                case "all_from_appointment":

                    if (currentEntry != null)
                    {
                        // The name is HTML-encoded because it is placed in item text that is
                        // rendered as HTML.
                        entryName = Server.HtmlEncode(currentEntry.FullName.Value);
                    }
                    // This layout always adds the entry option, even as "()" when there is no
                    // entry, so its indexes stay fixed at 0 to 3 to match DoSearch.
                    searchForEntry.Items.Add(RBItem(m_StrResMgr.GetString(-1, "MNU_ENTRY_PICKER_CO_IND"), "(" + entryName + ")", null, "1"));
                    inputLastName = TextBoxScript("lastNameTB", 2);
                    inputCompany = TextBoxScript("companyTB", 3);
                    searchForEntry.Items.Add(RBItem(m_StrResMgr.GetString(-1, "MNU_ENTRY_PICKER_LAST_NAME"), inputLastName, "lastNameTB", "2"));
                    searchForEntry.Items.Add(RBItem(m_StrResMgr.GetString(-1, "MNU_ENTRY_PICKER_CO"), inputCompany, "companyTB", "3"));
                    break;

                // the attached entry is offered only when there is one
                default:

                    if (currentEntry != null)
                    {
                        // Same encoding as the appointment case, for the same reason.
                        entryName = Server.HtmlEncode(currentEntry.FullName.Value);
                        string entryNameResult = "(" + entryName + ")";
                        searchForEntry.Items.Add(RBItem(m_StrResMgr.GetString(-1, "MNU_ENTRY_PICKER_CO_IND"), entryNameResult, null, index.ToString()));
                        index++;
                    }
                    // these are simple text inputs shown above
                    inputLastName = TextBoxScript("lastNameTB", index);
                    searchForEntry.Items.Add(RBItem(m_StrResMgr.GetString(-1, "MNU_ENTRY_PICKER_LAST_NAME"), inputLastName, "lastNameTB", index.ToString()));
                    index++;
                    inputCompany = TextBoxScript("companyTB", index);
                    searchForEntry.Items.Add(RBItem(m_StrResMgr.GetString(-1, "MNU_ENTRY_PICKER_CO"), inputCompany, "companyTB", index.ToString()));
                    break;
            }
        }

        /// <summary>
        /// Creates an empty table
        /// </summary>
        /// <returns>an empty table specifically for the grid</returns>
        private DataTable CreateTable()
        {
            // Column names are localized strings, and LoadGrid sorts by the same strings, so both
            // must read the same resource keys. The hidden key is always column 3.
            DataTable dt = new DataTable("Contacts");
            DataColumn[] cols;
            // The company and individual picker shows City and State columns; every other mode
            // shows Position and Company columns.
            if (EPType != "all_but_contacts")
            {
                cols = new DataColumn[4];
                cols[0] = new DataColumn(m_StrResMgr.GetString(-1, "GEN_ENTRYPICKER_COL_NAME"));
                cols[1] = new DataColumn(m_StrResMgr.GetString(-1, "GEN_ENTRYPICKER_COL_POSITION"));
                cols[2] = new DataColumn(m_StrResMgr.GetString(-1, "GEN_ENTRYPICKER_COL_COMPANY"));
                cols[3] = new DataColumn("HiddenKey");
            }
            else
            {
                cols = new DataColumn[4];
                cols[0] = new DataColumn(m_StrResMgr.GetString(-1, "GEN_ENTRYPICKER_COL_NAME"));
                cols[1] = new DataColumn(m_StrResMgr.GetString(-1, "GEN_ENTRYPICKER_COL_CITY"));
                cols[2] = new DataColumn(m_StrResMgr.GetString(-1, "GEN_ENTRYPICKER_COL_STATE"));
                cols[3] = new DataColumn("HiddenKey");
            }
            dt.Columns.AddRange(cols);
            return dt;
        }
        
        /// <summary>
        /// Loads an entry into a table with only name, position, and company name
        /// </summary>
        /// <param name="entry">the entry to add to the grid</param>
        private void LoadGrid(AbEntry entry)
        {
            // Shows the contacts read for the given entry; nothing is bound when the entry is null
            // or settings failed.
            if (CanContinue && entry != null)
            {
                DataTable contactTable = CreateTable();
                LoadTable(contactTable, abEntryAccess.ReadContactList(entry));
                LoadGrid(contactTable);
            }
        }

        /// <summary>
        /// Adds a list of entries to the table
        /// </summary>
        /// <param name="table">table to add entries into</param>
        /// <param name="contactList">the entries to add</param>
        private void LoadTable(DataTable table, AbEntryList contactList)
        {
            // Only set in partner or competitor mode; it lists contacts to leave out of the
            // results.
            AbEntryList topEntryContactList = null; 
            string attachedEntryKey = key;
            if ( key != "" && key != null )
            {
                // In partner or competitor mode, the attached entry and its contacts are removed
                // from the results.
                if( bSearchForPartners || bSearchForCompetitors)
                {
                    currentEntry = MaxData.getEntryByKey(abEntryAccess, key);
                    if( currentEntry != null && MaxData.IsContact( currentEntry ) )
                    {
                        // For a contact, the exclusion is based on its parent company, so the
                        // company's whole contact list is left out.
                        attachedEntryKey = MaxData.findParentKeyOfContact( abEntryAccess, (Contact)currentEntry );
                    }
                    // If the entry is not found, attachedEntryKey stays equal to key, and the list
                    // is read for that key.
                    topEntryContactList = abEntryAccess.ReadContactList( attachedEntryKey );
                }
            }
            bool bFoundMatch = false;
            foreach (AbEntry entry in contactList) //filter contacts of the attached company
            {
                bFoundMatch = false;
                if (topEntryContactList != null)
                {
                    foreach (AbEntry topEntryAssociatedContact in topEntryContactList)
                    {
                        if (entry.Key == topEntryAssociatedContact.Key)
                        {
                            bFoundMatch = true;
                            break;
                        }
                    }
                    // An entry is skipped when it appears in the exclusion list or is the attached
                    // entry itself; without a list, every entry goes on to the type checks.
                    if (bFoundMatch || attachedEntryKey == entry.Key)
                        continue;
                }

                // Contacts are added in every mode, with the parent company name looked up for
                // each one. Each text cell is cut to 20 characters by TrimLongString and then
                // HTML-encoded, while the key is stored as is.
                if (MaxData.IsContact(entry)) //a contact attached to a company
                {
                    Contact contct = (Contact)entry;
                    table.Rows.Add(new object[]
                        { 
                            Server.HtmlEncode(MaxData.TrimLongString(((AbEntry)contct).FullName.Value, 20)),
                            Server.HtmlEncode(MaxData.TrimLongString(contct.Position.Value, 20)),
                            Server.HtmlEncode(MaxData.TrimLongString(MaxData.findParentNameOfContact( abEntryAccess, contct ), 20)),
                            ((MxObject)contct).Key 
                        });
                }
                else if (MaxData.IsIndividual(entry) && EPType != "all_but_contacts") //an individual
                {
                    // Individuals get the same name, position and company layout as contacts,
                    // except in all_but_contacts mode, which needs city and state.
                    Individual prsn = (Individual)entry;
                    table.Rows.Add(new object[] 
                        { 
                            Server.HtmlEncode(MaxData.TrimLongString(((AbEntry)prsn).FullName.Value, 20)),
                            Server.HtmlEncode(MaxData.TrimLongString(prsn.Position.Value, 20)),
                            Server.HtmlEncode(MaxData.TrimLongString(prsn.CompanyName.Value, 20)),
                            ((MxObject)prsn).Key 
                        });
                }
                else if (EPType == "all" || EPType == "all_from_appointment")
                {
                    // Companies appear only in these two modes and in all_but_contacts; in
                    // contacts_only and all_but_companies, an entry that matches no branch is left
                    // out.
                    if (MaxData.IsCompany(entry))
                    {
                        Company cmp = (Company)entry;
                        // A company has no position, so its name fills both the name and company
                        // columns.
                        table.Rows.Add(new object[] 
                        { 
                            Server.HtmlEncode(MaxData.TrimLongString(cmp.CompanyName.Value, 20)),
                            "",
                            Server.HtmlEncode(MaxData.TrimLongString(cmp.CompanyName.Value, 20)),
                            ((MxObject)cmp).Key 
                        });
                    }
                    else
                    {
                        Individual ind = (Individual)entry;
                        table.Rows.Add(new object[] 
                        { 
                            Server.HtmlEncode(MaxData.TrimLongString(((AbEntry)ind).FullName.Value, 20)),
                            Server.HtmlEncode(MaxData.TrimLongString(ind.Position.Value, 20)),
                            Server.HtmlEncode(MaxData.TrimLongString(ind.CompanyName.Value, 20)),
                            ((MxObject)ind).Key 
                        });
                    }
                }
                else if (EPType == "all_but_contacts")
                {
                    // Fills the City and State columns from the entry's current address.
                    if (MaxData.IsCompany(entry))
                    {
                        Company cmp = (Company)entry;
                        table.Rows.Add(new object[] 
                        { 
                            Server.HtmlEncode(MaxData.TrimLongString(cmp.CompanyName.Value, 20)),
                            Server.HtmlEncode(MaxData.TrimLongString(((AbEntry)cmp).CurrentAddress.City.Value, 20)),
                            Server.HtmlEncode(MaxData.TrimLongString(((AbEntry)cmp).CurrentAddress.StateProvince.Value, 20)),
                            ((MxObject)cmp).Key 
                        });
                    }
                    else
                    {
                        Individual ind = (Individual)entry;
                        table.Rows.Add(new object[] 
                        { 
                            Server.HtmlEncode(MaxData.TrimLongString(((AbEntry)ind).FullName.Value, 20)),
                            Server.HtmlEncode(MaxData.TrimLongString(((AbEntry)ind).CurrentAddress.City.Value, 20)),
                            Server.HtmlEncode(MaxData.TrimLongString(((AbEntry)ind).CurrentAddress.StateProvince.Value, 20)),
                            ((MxObject)ind).Key 
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Loads a table into the data grid for selecting
        /// </summary>
        /// <param name="table">the table that gets loaded into the grid</param>
        private void LoadGrid(DataTable table)
        {
            // The grid binds to a view of the table, so the sort set below applies to the bound
            // rows.
            DataView dataView = new DataView(table);
            contactGrid.DataSource = dataView;
            // Resets a page index that the new result count no longer reaches. This uses integer
            // division: with 45 rows and a page size of 10, 44/10 is 4, so a page index of 5
            // resets to 0.
            if (contactGrid.CurrentPageIndex > ((table.Rows.Count - 1) / contactGrid.PageSize))
            {
                contactGrid.CurrentPageIndex = 0;
            }
            // The pager is shown only when the rows fill more than one page; with a page size of
            // 10, exactly 10 rows show no pager.
            contactGrid.AllowPaging = table.Rows.Count > contactGrid.PageSize;
            // The last radio option is the company search in every layout except all_but_contacts,
            // so that search sorts by company, and every other result sorts by name.
            if (searchForEntry.SelectedIndex == (searchForEntry.Items.Count - 1) && EPType != "all_but_contacts")
            {
                dataView.Sort = m_StrResMgr.GetString(-1, "GEN_ENTRYPICKER_COL_COMPANY");
            }
            else
            {
                dataView.Sort = m_StrResMgr.GetString(-1, "GEN_ENTRYPICKER_COL_NAME");
            }
            // Binding raises ItemDataBound for each row, which hides the key cell and attaches the
            // selectEntry handler.
            contactGrid.DataBind();

            // An empty result queues no preselection script.
            if (table.Rows.Count > 0)
            {
                int i = 0;
                // ToTable returns the rows in sorted order, so the first row of the current page is
                // the first row shown. That row is preselected with the same row index ItemDataBound gives it.
                DataTable dt = dataView.ToTable();
                // The first row on the current page sits at position CurrentPageIndex × PageSize
                // in the sorted copy, so on page 2 with a page size of 10 it is row 20.
                string keyVal = dt.Rows[contactGrid.CurrentPageIndex * contactGrid.PageSize + i].ItemArray[3].ToString();
                string script = SessionVars.ScriptEnclose(string.Format("selectEntry('{0}', {1})", keyVal, i));
                // Registered under a fixed name, so only one preselection script is queued per
                // request.
                Page.RegisterStartupScript("selectFirstEntry", script);
            }
        }
        
        /// <summary>
        /// Starts a search based on the group the options are in
        /// </summary>
        private void DoSearch()
        {

            if (CanContinue) //note contactGrid.Columns[3] is the hidden key field!
            {
                DataTable resultTable = CreateTable();
                AbEntryList resultsList = null;

                //constrict record by type here!
                string criteria = Search.NEQ("ContactNumber", "-5378");
                if (EPType == "contacts_only")
                {
                    criteria = Search.EQ("AbEntryType", "Contact");
                }
                else if (EPType == "all_but_companies")
                {
                    criteria = Search.OR(Search.EQ("AbEntryType", "Contact"), Search.EQ("AbEntryType", "Individual"));
                }
                else if (EPType == "all_but_contacts")
                {
                    criteria = Search.OR(Search.EQ("AbEntryType", "Company"), Search.EQ("AbEntryType", "Individual"));
                }

                switch (EPType)
                {
                    
                    case "all_but_contacts":
                        // Option 1 in this mode matches the same pattern against either the
                        // company name or the last name.
                        switch (searchForEntry.SelectedIndex)
                        {
                            case 0:
                                SearchByEmail();
                                return;
                            case 1:
                                string searchCo = ReadTextBox("companyTB");
                                criteria = Search.AND(criteria, Search.OR(Search.LIKE("CompanyName", searchCo), Search.LIKE("LastName", searchCo)));
                                break;
                        }
                        break;

                    // The attached entry option is missing when there is no current entry
                    case "all_but_companies":
                    case "contacts_only":
                        {
                            // Without an attached entry the entry option is missing, so the
                            // selected index is shifted up by one; for example, selecting last
                            // name at index 1 becomes case 2.
                            int index = searchForEntry.SelectedIndex;
                            if (currentEntry == null && index > 0)
                            {
                                index++;
                            }
                            switch (index)
                            {
                                case 0:
                                    SearchByEmail();
                                    return;
                                case 1:
                                    // Shows the attached entry's contacts instead of running a
                                    // criteria search.
                                    LoadGrid(currentEntry);
                                    return;
                                case 2:
                                    string searchLastNameAlt = ReadTextBox("lastNameTB");
                                    criteria = Search.AND(criteria, Search.LIKE("LastName", searchLastNameAlt));
                                    break;
                                case 3:
                                    string searchCoAlt = ReadTextBox("companyTB");
                                    criteria = Search.AND(criteria, Search.LIKE("CompanyName", searchCoAlt));
                                    break;
                            }
                            break;
                        }

                    // Separate option set for appointments
                    case "all_from_appointment":
                        switch (searchForEntry.SelectedIndex)
                        {
                            case 0:
                                SearchByEmail();
                                return;
                            case 1:
                                // The entry option is always present in this layout, so it is
                                // guarded against a missing entry.
                                if (currentEntry != null)
                                {
                                    LoadGrid(currentEntry);
                                }
                                return;
                            case 2:
                                string searchName = ReadTextBox("lastNameTB");
                                criteria = Search.AND(criteria, Search.LIKE("LastName", searchName));
                                break;
                            case 3:
                                string searchCo2 = ReadTextBox("companyTB");
                                criteria = Search.AND(criteria, Search.LIKE("CompanyName", searchCo2));
                                break;
                        }
                        break;

                    case "all":
                        switch (searchForEntry.SelectedIndex)
                        {
                            case 0:
                                SearchByEmail();
                                return;

                            case 1:
                                string searchLastName = ReadTextBox("lastNameTB");
                                criteria = Search.AND(criteria, Search.LIKE("LastName", searchLastName));
                                break;
                            case 2:
                                string searchCo = ReadTextBox("companyTB");
                                criteria = Search.AND(criteria, Search.LIKE("CompanyName", searchCo));
                                break;
                        }
                        break;

                    // Any unrecognized mode returns without searching, leaving the grid as it was.
                    default:
                        return;
                }

                // Narrows the results to the Partner or Competitor category, depending on the mode
                // taken from the query string.
                if( partnersOnly.Checked && partnersOnly.Visible)
                {
                    string partnerCriteria = "";
                    if( bSearchForPartners )
                    {
                        partnerCriteria = Search.EQ("Category", "Partner");
                    }
                    else if( bSearchForCompetitors )
                    {
                        partnerCriteria = Search.EQ("Category", "Competitor");
                    }
                    if (criteria != "")
                    {
                        criteria = Search.AND(criteria, partnerCriteria);
                    }
                    else
                    {
                        criteria = partnerCriteria;
                    }
                }
                // A null list leaves the grid unchanged; otherwise the results are filtered,
                // formatted and bound.
                if ((resultsList = abEntryAccess.ReadList(criteria, this.maxRecords)) != null)
                {
                    LoadTable(resultTable, resultsList);
                    LoadGrid(resultTable);
                }
            }
        }

        /// <summary>
        /// Reads a the text in a Text Box and converts *'s and ?'s to SQL style % and _ respectively.
        /// If no *'s or ?'s are in the text string, appends a % to the specified string. Returns
        /// text including % and _ for appropriate search results.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private string ReadTextBox(string s)
        {
            // Turns typed wildcards into SQL LIKE wildcards: "smi" becomes "smi%", "s*th" becomes
            // "s%th" and "j?n" becomes "j_n". When both kinds appear, only * is converted, so
            // "*a?" becomes "%a?".
            string searchString;
            if ((searchString = Request.Form[s]) != null)
            {
                if (searchString.IndexOf("*") > -1)
                {
                    searchString = searchString.Replace("*", "%");
                }
                else if (searchString.IndexOf("?") > -1)
                {
                    searchString = searchString.Replace("?", "_");
                }
                else
                {
                    searchString += "%";
                }
                return searchString;
            }
            // A field that was not posted gives "%", which matches every value.
            return "%";
        }

        #region Web Form Designer generated code
        /// <summary>
        /// SetInterfaceStrings runs before base.OnInit, so the labels are set on the declared
        /// controls before the page's own init work; the grid and button handlers are attached here
        /// for every request.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            SetInterfaceStrings();
            InitializeComponent();
            contactGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.contactGrid_ItemDataBound);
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
        /// When the search button is clicked populate the grid based on the search entry and name
        /// </summary>
        private void searchButton_Click(object sender, System.EventArgs e)
        {
            if (CanContinue)
            {
            }
        }

        /// <summary>
        /// Removes the hidden field column from view
        /// </summary>
        private void contactGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // The key cell is hidden on every grid item, including the header, so the key column
            // never shows.
            if (CanContinue)
            {
                TableCell keyCell = (TableCell)e.Item.Controls[KeyCellID];
                keyCell.Visible = false;
                // Only data rows get a row id and a click handler; r_id increases once per data
                // row, so rows are numbered 0, 1, 2 in binding order.
                if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
                {
                    string key = keyCell.Text;
                    string id = "row" + r_id;
                    // Clicking a row calls the client selectEntry with that row's key and number,
                    // the same call LoadGrid queues for the first row.
                    string selectFunction = string.Format("selectEntry('{0}', {1})", key, r_id);
                    TableRow row = (TableRow)keyCell.Parent;
                    row.ID = id;
                    row.Attributes.Add("onclick", selectFunction);
                    // Sets the cursor style to "hand" on each clickable row.
                    row.Style.Add("cursor", "hand");
                    r_id++;
                }
            }
        }

        /// <summary>
        /// Page_Load has already run DoSearch for this postback; this call reruns the query at the
        /// new page index, and LoadGrid resets that index to 0 if the results no longer reach it.
        /// </summary>
        protected void PageChanged(object sender, System.EventArgs e)
        {
            if (CanContinue)
            {
                contactGrid.CurrentPageIndex = ((DataGridPageChangedEventArgs)e).NewPageIndex;
                DoSearch();
            }
        }
    }
}
