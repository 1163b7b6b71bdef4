using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.DirectoryServices;

namespace Valraria.Employee.Dialogs.Email
{
    /// <summary>
    /// Select LDAP E-mail address.
    /// </summary>
    public class UserEmailPicker : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        private const int KeyCellID = 3;
        private const int SortCellID = 4;

        private Valraria.Administrator.StrResourceMgr m_StrResMgr;
        private string LoginString;
        private Valraria.Data.AddressBookMaster abMaster;
        private int r_id;
        private Valraria.Employee.Preferences prefs;

        // HTML Elements.
        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        protected System.Web.UI.HtmlControls.HtmlInputHidden currentKey;
        protected System.Web.UI.WebControls.Label lblName;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.CheckBox ckFirstName;
        protected System.Web.UI.WebControls.CheckBox ckLastName;
        protected System.Web.UI.WebControls.CheckBox ckGroupName;
        protected System.Web.UI.WebControls.Button searchButton;
        protected System.Web.UI.WebControls.Button OkButton;
        protected System.Web.UI.WebControls.Button CancelButton;
        protected System.Web.UI.WebControls.Label labelForGrid;
        protected System.Web.UI.WebControls.DataGrid contactGrid;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected string interfaceStringEntriesAvailable = "";
        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringSearching = "";
        private bool CanContinue = true;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }


        // Sets up the user interface based on the strings in the String Resource Manager.
        private void SetInterfaceStrings()
        {
            // This runs from OnInit, before Page_Load. Later steps need the string manager it
            // stores in m_StrResMgr, and the page title, button texts and column names all come
            // from it.
            m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];

            interfaceStringEntriesAvailable = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_ENTIRES_AVAILABLE");

            pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_DIALOG_TITLE");
            interfaceStringSearching = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_SEARCHING");
            searchButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_SEARCH");
            OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
        }

        /// <summary>
        /// Called when the page is loaded.
        /// LoadSettings and PopulateForm load the page accordingly.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // LoadSettings must run first. The preferences and the form both need abMaster and
            // LoginString, which only it sets.
            CanContinue = LoadSettings();
            if (CanContinue)
            {
                prefs = new Valraria.Employee.Preferences(this);
                prefs.Load(abMaster, LoginString, (Valraria.Data.User)Session["loggedInUser"], false);
                PopulateForm();
            }

            // Make the go button the default.
            Valraria.Employee.StaticClasses.JavaScript.SetDefaultButton(this, OkButton.ID);
            // When showStatus returns false, the search postback is cancelled.
            searchButton.Attributes.Add("onclick", "return showStatus();");
        }

        /// <summary>
        /// Called when the user wants to navigate to a different page using the grid controls.
        /// </summary>
        /// <param name="sender">
        /// Object referencing the DataGrid control.
        /// </param>
        /// <param name="e">
        /// Event data passed from the DataGrid control.
        /// </param>
        protected void PageChanged(System.Object sender, EventArgs e)
        {
            if (CanContinue)
            {
                // Set the new page number.
                contactGrid.CurrentPageIndex = ((DataGridPageChangedEventArgs)e).NewPageIndex;
                DoSearch();
            }
        }

        /// <summary>
        /// Loads the state of the page, including retrieving the accessing logon credentials, validating the session,
        /// and loading user preference settings.
        /// </summary>
        private bool LoadSettings()
        {
            String ClientScriptString;

            try
            {
                LoginString = UserAccess.CheckLogin(this);
                abMaster = (Valraria.Data.AddressBookMaster)Session["maxAb"];
            }
            catch
            {
                // A failed login check or session read sends 'sessionexpired' back to the opener
                // and closes the dialog. The method then returns false, and the false stops every
                // later handler through CanContinue.
                ClientScriptString = SessionVars.ScriptEnclose("window.returnValue='sessionexpired';window.close();");
                this.Page.RegisterStartupScript("SessionExpired", ClientScriptString);
                return false;
            }

            // m_StrResMgr was already set in OnInit, so it can be used here.
            String pickerDialogCaption = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_ADD_EMAIL_RECIPIENT") + " - User";
            // On a first load, an empty table is bound so the grid has its columns before any
            // search.
            if (contactGrid.Items.Count <= 0)
            {
                System.Data.DataTable table = CreateTable();
                LoadGrid(table);
            }
            Valraria.Employee.StaticClasses.JavaScript.DialogCaption(this, pickerDialogCaption);
            Valraria.Employee.Images.SetPortalFolderName(Session["PortalRootName"].ToString());

            CancelButton.Attributes.Add("onclick", "window.returnValue=''; window_close(); ");

            return true;
        }

        /// <summary>
        /// Populate the form with any values that need to be set on the first use of the page.
        /// </summary>
        private void PopulateForm()
        {
            if (!CanContinue)
            {
                return;
            }

            // The labels and checkboxes are set only on the first request. After that, view state
            // keeps the user's choices, and each postback searches again with them.
            if (!IsPostBack)
            {
                lblName.Text = m_StrResMgr.GetString(-1, "MNU_ENTRY_PICKER_USEREMAIL_SEARCH_BOX");
                ckFirstName.Text = m_StrResMgr.GetString(-1, "MNU_ENTRY_PICKER_USEREMAIL_SEARCHFIRSTNAME");
                ckLastName.Text = m_StrResMgr.GetString(-1, "MNU_ENTRY_PICKER_USEREMAIL_SEARCHLASTNAME");
                ckGroupName.Text = m_StrResMgr.GetString(-1, "MNU_ENTRY_PICKER_USEREMAIL_SEARCHGROUPNAME");

                ckFirstName.Checked = true;
                ckLastName.Checked = true;
                ckGroupName.Checked = true;

                DoSearch();
                return;
            }
            DoSearch();
        }

        /// <summary>
        /// Create the data table.
        /// </summary>
        private DataTable CreateTable()
        {
            DataTable table = new DataTable("Contacts");
            DataColumn[] aColumns = new DataColumn[] {
                                                         new DataColumn(m_StrResMgr.GetString(-1, "GEN_ENTRYPICKER_COL_NAME")),
                                                         new DataColumn(m_StrResMgr.GetString(-1, "GEN_ENTRYPICKER_COL_POSITION")),
                                                         new DataColumn(m_StrResMgr.GetString(-1, "GEN_ENTRYPICKER_COL_EMAIL")),
                                                         new DataColumn("HiddenKey"),
                                                         new DataColumn("Sort")
            };
            table.Columns.AddRange(aColumns);
            return table;
        }

        /// <summary>
        /// Load the grid.
        /// </summary>
        private void LoadGrid()
        {
            if (!CanContinue)
            {
                return;
            }
            DataTable table = CreateTable();
            LoadGrid(table);
        }

        private String GetUserFullName(String firstName, String lastName)
        {
            // Trim keeps the name clean when one part is empty, e.g. "" and "Lee" give "Lee".
            return (firstName + " " + lastName).Trim();
        }

        // Loads the "username" from the first and last names into the table provided.
        private void LoadTable(DataTable table)
        {
            string sName = ReadTextBox(txtName.Text.Trim());

            // Run the search based on user names.
            if (this.ckFirstName.Checked || this.ckLastName.Checked)
            {
                if (sName.Length > 0)
                {
                    // Only people that have a showInAddressBook value are matched. The subfilter
                    // is ORed, so a hit on either the given name or the surname is enough.
                    String filter = "(&(objectCategory=person)(objectClass=user)(showInAddressBook=*)(|{0}))";
                    String subfilter = "";

                    if (ckFirstName.Checked && sName.Length > 0)
                    {
                        subfilter += String.Format("(givenName={0})", sName);
                    }
                    if (ckLastName.Checked && sName.Length > 0)
                    {
                        subfilter += String.Format("(sn={0})", sName);
                    }
                    if (subfilter.Length == 0)
                    {
                        subfilter += String.Format("(givenName={0})", "jghigfdwjgkknrii");
                    }
                    filter = String.Format(filter, subfilter);

                    RunActiveDirectorySearch(table, filter, false);
                }
            }

            // Add the query for groups.
            if (ckGroupName.Checked && sName.Length > 0)
            {
                String filter = String.Format("(&(objectCategory=group)(objectClass=group)(showInAddressBook=*)(CN={0}))", sName);

                RunActiveDirectorySearch(table, filter, true);
            }
        }

        private void RunActiveDirectorySearch(DataTable table, String filter, bool isGroup)
        {
            try
            {
                DirectorySearcher ldapSearcher = new DirectorySearcher(filter);

                foreach (SearchResult result in ldapSearcher.FindAll())
                {
                    DirectoryEntry resultEntry = result.GetDirectoryEntry();
                    try
                    {
                        // Look for "Hide from address book".
                        if (resultEntry.Properties["msExchHideFromAddressLists"] != null && resultEntry.Properties["msExchHideFromAddressLists"].Value != null && resultEntry.Properties["msExchHideFromAddressLists"].Value.ToString().ToUpper().CompareTo("TRUE") == 0)
                        {
                            continue;
                        }

                        string entryText = "";
                        if (isGroup)
                        {
                            // Group
                            entryText = resultEntry.Properties["CN"].Value.ToString();
                        }
                        else
                        {
                            // User
                            entryText = GetUserFullName(resultEntry.Properties["givenName"].Value.ToString(), resultEntry.Properties["sn"].Value.ToString());
                        }
                        String eMail = resultEntry.Properties["mail"].Value.ToString();
                        String eMailKey = eMail;

                        if (0 < entryText.Length)
                        {
                            eMailKey = String.Format("\"{0}\" <{1}>", entryText, eMail);
                        }

                        // Add the entry.
                        table.Rows.Add(
                            new object[] { 
                                isGroup ? "<b>"+Server.HtmlEncode(entryText)+"</b>" : Server.HtmlEncode(entryText), 
                                isGroup ? Server.HtmlEncode("Group") : "", 
                                Server.HtmlEncode(eMail),
                                Server.HtmlEncode(eMailKey), 
                                Server.HtmlEncode(entryText)
                            });
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception) { }
        }

        // Load the table into the grid.
        private void LoadGrid(DataTable table)
        {
            DataView view = new DataView(table);
            contactGrid.DataSource = view;
            // The page index is reset when it lies past the last page of the new results. For
            // example, 25 rows with a page size of 10 fill pages 0 to 2, so an index of 3 goes back to 0.
            if (contactGrid.CurrentPageIndex * contactGrid.PageSize >= table.Rows.Count)
            {
                contactGrid.CurrentPageIndex = 0;
            }
            // The pager is shown only when the rows fill more than one page.
            contactGrid.AllowPaging = (table.Rows.Count > contactGrid.PageSize);
            // The sort is set on the same view the grid holds, so it still applies at DataBind. It
            // uses the hidden "Sort" column, which holds the encoded display text.
            view.Sort = "Sort";
            
            contactGrid.DataBind();
        }

        /// <summary>
        /// Execute a search using the search parameters in the form and display the results in the grid.
        /// </summary>
        private void DoSearch()
        {
            if (!CanContinue)
            {
                return;
            }

            DataTable table = CreateTable();
            try
            {
                LoadTable(table);
            }
            catch (Exception)
            {
                // After a failure a fresh table replaces the partly filled one, so the grid shows
                // no results rather than partial ones.
                table = CreateTable();
            }
            
            LoadGrid(table);
        }

        /// <summary>
        /// Read a string that is bound to our DataGrid control, removing any dangerous/invalid characters.
        /// </summary>
        /// <returns>
        /// The cleaned up and sanitized string.
        /// </returns>
        private string ReadTextBox(string s)
        {
            string binding = s.Trim();
            // Backslash is escaped first so the backslashes added by the later replacements are
            // not escaped again. This follows LDAP filter escaping, so "a(b" becomes "a\28b" and
            // cannot close or open a filter clause. The asterisk is not escaped, so wildcards
            // typed by the user still work.
            binding = binding.Replace("\\", "\\5c").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
            // An empty search box is replaced by a fixed term, so the LDAP filters never get an
            // empty value.
            if (binding.Length == 0)
            {
                binding = "hjkwdfjklgyjfhgwg*";
            }
            // Without a user wildcard the term becomes a prefix match, e.g. "smi" becomes "smi*".
            if (!binding.Contains("*"))
            {
                binding = binding + "*";
            }

            return binding;
        }

        #region Web Form Designer generated code

        /// <summary>
        /// Raise the OnInit event.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            SetInterfaceStrings();
            InitializeComponent();
            // Handlers are wired here rather than in the markup. The ItemDataBound handler must be
            // attached before any DataBind, so that the key columns are hidden and the rows become
            // clickable.
            contactGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.contactGrid_ItemDataBound);
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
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

        // Search.
        private void searchButton_Click(object sender, System.EventArgs e)
        {
        }

        // Called when an item is data bound.
        private void contactGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Check that we can continue.
            if (!CanContinue)
            {
                return;
            }

            // Hide the key and sort columns.
            TableCell tcKey = (TableCell)e.Item.Controls[KeyCellID];
            tcKey.Visible = false;
            TableCell tcSortKey = (TableCell)e.Item.Controls[SortCellID];
            tcSortKey.Visible = false;

            // Only for items to actually have a "data row" behind it. This excludes headers and footers
            // where this would have been an error.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                // Retrieve the row's unique key.
                string uniqueKey = tcKey.Text;

                // Add the row selection JavaScript.
                string rowHTMLTag = "row" + r_id;
                // The key sits inside a single-quoted JavaScript string, so it is
                // JavaScript-encoded. r_id starts at 0 on each request and counts only data rows,
                // so the rows get the ids row0, row1 and so on.
                string SelectJavaScript = String.Format("selectEntry('{0}', {1})", HttpUtility.JavaScriptStringEncode(uniqueKey), r_id);

                // The cell's parent is the grid row, so the click handler covers the whole row.
                TableRow tableRow = (TableRow)tcKey.Parent;
                tableRow.ID = rowHTMLTag;
                tableRow.Attributes.Add("onclick", SelectJavaScript);
                tableRow.Style.Add("cursor", "hand");

                // Increment the row id.
                r_id++;
            }
        }

        // Called when the OKButton is pressed.
        private void OkButton_Click(object sender, System.EventArgs e)
        {
            if (!CanContinue)
            {
                return;
            }

            // Check whether a row is selected.
            if (currentKey.Value.Length == 0)
            {
                SessionVars.Alert(this.Page, m_StrResMgr.GetString(-1, "MSG_NO_EMAIL_ADDRESS"));
                return;
            }

            // Close the Dialog.
            this.RegisterStartupScript("none", SessionVars.ScriptEnclose(String.Format("submitEmailAddressLine('{0}')", HttpUtility.JavaScriptStringEncode(currentKey.Value))));
            return;
        }
    }
}
