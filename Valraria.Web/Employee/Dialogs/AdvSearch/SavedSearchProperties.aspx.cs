/*
 * Backs a dialog page where a user creates or edits a saved search's name, description,
 * full-access owner, read access and associated column setup. OnInit loads localized labels from
 * the session's string resource manager. Page_Load then opens the database, or closes the window
 * if the session has expired. Initialize builds the data-access objects and decides between a new
 * and an existing catalog from the "key" request value, and on the first request FillDialogForm
 * fills the controls. On OK, SaveSearchProperties re-reads the catalog, checks edit rights again,
 * copies the control values and inserts or updates it. The window then closes with the saved key
 * as its return value.
 */
using ASP;
using Karamasoft.WebControls.UltimateSpell;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Employee.StaticClasses;
using Valraria.Web;
using System;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Valraria.Employee.Dialogs.AdvSearch
{
    using System;
    using System.Web.SessionState;
    using Valraria.Web;

    /// <summary>
    /// IRequiresSessionState gives the page read and write access to session state, which it uses
    /// for the string manager, the user-list cache and the current address book key.
    /// </summary>
    public class SavedSearchProperties : MaxData, IRequiresSessionState
    {
        protected HtmlTitle pageTitle;
        protected HtmlHead head;
        protected HtmlInputHidden hidDispWarningMsg;
        protected Label DetailsGroupLabel;
        protected Label NameLabel;
        protected TextBox NameTextbox;
        protected Label DescriptionLabel1;
        protected TextBox DescriptionTextbox;
        protected Label FullAccessLabel1;
        protected DropDownList FullAccessDropDownList;
        protected Label ReadAccessLabel1;
        protected DropDownList ReadAccessDropDownList;
        protected Label lblColSetupSectName;
        protected Label lblColSetupTitle;
        protected DropDownList ddlColSetups;
        protected Karamasoft.WebControls.UltimateSpell.UltimateSpell UltimateSpell;
        protected HtmlGenericControl btnSpellDiv;
        protected Button OkButton;
        protected Button CancelButton;
        protected HtmlForm Form1;
        /// <summary>
        /// Taken from Session in SetInterfaceStrings and used by every later method that builds a
        /// message or label.
        /// </summary>
        StrResourceMgr m_StrResMgr;
        SearchCatalogAccess ScAccess;
        OptionAccess optionAccess;
        OptionList optList;
        OptionList optReadList;
        Valraria.Data.UserAccess userAccess;
        GroupAccess groupAccess;
        protected string interfaceStringPageTitle = "";
        ColumnSetupAccess m_ColSetupAccess = null;

        /// <summary>
        /// Key of the saved search being edited, from the "key" request value; null or empty means
        /// a new catalog is being created.
        /// </summary>
        private string CurrentKey = string.Empty;
        private bool IsNewSearchCatalog = false;
        /// <summary>
        /// Key of a new entity object of the owner type; only used as the constructor argument when
        /// a new SearchCatalog is inserted.
        /// </summary>
        private string CurrentObjectKey;
        /// <summary>
        /// Comes from the "ot" query value and defaults to "ABENTRY"; a value matching none of the
        /// four cases in SetOwnerType leaves CurrentObjectKey null.
        /// </summary>
        private string OwnerType;
        /// <summary>
        /// Set in Page_Load when OpenDB reports an expired or unauthorized session; OkButton_Click
        /// checks it so nothing is saved after the close-window script has been sent.
        /// </summary>
        private bool pageExpired;
        /// <summary>
        /// Hides the base property and casts Context.Profile to the generated DefaultProfile type.
        /// </summary>
        protected new DefaultProfile Profile
        {
            get { return (DefaultProfile)Context.Profile; }
        }

        protected new global_asax ApplicationInstance
        {
            get { return (global_asax)Context.ApplicationInstance; }
        }

        /// <summary>
        /// Runs from OnInit, before any handler is wired. If the session holds no string manager,
        /// it returns early and the controls keep their markup texts.
        /// </summary>
        private void SetInterfaceStrings()
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            if (m_StrResMgr == null)
            {
                return;
            }

            Title = m_StrResMgr.GetString(-1, "GEN_SAVED_SEARCH_PPT_PAGE_TITLE");
            DetailsGroupLabel.Text = m_StrResMgr.GetString(-1, "GEN_SAVED_SEARCH_DETAILS");
            NameLabel.Text = m_StrResMgr.GetString(-1, "FLD_SAVED_SEARCH_NAME");
            DescriptionLabel1.Text = m_StrResMgr.GetString(-1, "FLD_SAVED_SEARCH_DESCRIPTION");
            FullAccessLabel1.Text = m_StrResMgr.GetString(-1, "FLD_SAVED_SEARCH_FULL_ACCESS");
            ReadAccessLabel1.Text = m_StrResMgr.GetString(-1, "FLD_SAVED_SEARCH_READ_ACCESS");
            OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            lblColSetupSectName.Text = m_StrResMgr.GetString(-1, "FLD_SAVEDSEARCH_ASS_COL_SETUP_SECT_TITLE");
            lblColSetupTitle.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_SAVEDSEARCH_ASS_COL_SETUP_NAME");

            // Each row of the two-column array pairs a name used by client script with a string
            // resource key that is looked up through m_StrResMgr.
            JSStringBuilder builder = new JSStringBuilder(
                new string[1, 2] { 
                    { "JSS_MsgColSetupVisibleIssue", "MSG_COL_SETUP_VISIBLE_ISSUE" }    
                }
            );
            Page.ClientScript.RegisterClientScriptBlock(
                this.GetType(),
                "__JSSTRING_SCRIPT__",
                builder.GetGeneratedString(m_StrResMgr, true));
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            // NoCache makes the browser fetch the dialog again on each open rather than show stale
            // properties.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);

            pageExpired = false;
            try
            {
                OpenDB();
            }
            catch (SessionExpireException)
            {
                pageExpired = true;
                // The dialog closes with "sessionexpired" as its return value; returning here
                // skips Initialize and form filling, whose data access would need the open
                // database.
                JavaScript.CloseWindow(this, "sessionexpired");
                return;
            }
            catch (UnauthorizedAccessException)
            {
                // OpenDB refuses a session that holds no login in this way.
                pageExpired = true;
                JavaScript.CloseWindow(this, "sessionexpired");
                return;
            }

            // Must precede FillDialogForm and the handlers below, because it sets
            // IsNewSearchCatalog, OwnerType and the access objects they read.
            Initialize();

            string scriptText;

            JSStringBuilder builder = new JSStringBuilder(
                new string[1, 2] { { "JSS_MsgSavedSearchDescriptionLen", "MSG_SAVED_SEARCH_DESCRIP_LENGTH" } }
                );
            Page.ClientScript.RegisterClientScriptBlock(
                this.GetType(),
                "__JSSTRING_SCRIPT__",
                builder.GetGeneratedString(m_StrResMgr, true));

            // On a postback the controls keep the values the user posted, so refilling here would
            // overwrite the edits before OkButton_Click reads them.
            if (!Page.IsPostBack)
            {
                FillDialogForm();
            }
            // OK runs the client-side validateInput, and returning false stops the postback;
            // Cancel only closes the window without posting.
            SetOnClick(OkButton, "return validateInput();");
            SetOnClick(CancelButton, "window.close();");
            // Holds "True" or "False" from bool.ToString for client script.
            RegisterHiddenField("__isNewSc", IsNewSearchCatalog.ToString());

            // The first argument is the text "True" when OkButton is disabled, which
            // DisableControls does when the user may not edit. For example, an existing catalog
            // owned by another user without the modify right gives
            // updateReadAccess('True','False'), and both lists are disabled on change.
            FullAccessDropDownList.Attributes.Add("OnChange", "updateReadAccess('" + (OkButton.Enabled ? false : true) + "','" + IsNewSearchCatalog + "');");

            // Both flags arrive as "True"/"False" strings, hence the upper-case text comparisons.
            // For an existing catalog, choosing the first full-access item with an empty value
            // resets read access to its first item and disables it, close to the server rule at
            // the end of PrepareCombos.
            scriptText = @"
            <script>
                function updateReadAccess(readOnly, bNewSc) {
                    var dd1 = document.getElementById('FullAccessDropDownList');
                    var dd2 = document.getElementById('ReadAccessDropDownList');
                    if(readOnly.toString().toUpperCase() == 'TRUE')
                    {
                        dd1.disabled = 1;
                        dd2.disabled = 1;
                        return true;
                    }
                    if(dd1 == '' || dd2 == '') {
                        return true;
                    }
                    if (dd1.selectedIndex == 0 && bNewSc.toString().toUpperCase() == 'FALSE' && dd1[dd1.selectedIndex].value == '') {
                        dd2.selectedIndex = 0;
                        dd2.disabled = 1;
                    }
                    else {
                        dd2.disabled = 0;
                    }
                    return true;
                }
            </script>            
            ";
            Page.ClientScript.RegisterStartupScript(this.GetType(), "updateRA", scriptText);
        }

        /// <summary>
        /// The sorted user list cached in Session is handed to the option access object, and its
        /// current list is stored back, so later requests start from the cached list.
        /// </summary>
        private void Initialize()
        {
            ScAccess = Master.CreateSearchCatalogAccess(LoginString);
            optionAccess = Master.CreateOptionAccess(LoginString);
            optionAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
            Session["__optionAccessUserCache"] = optionAccess.GetSortedUserList();
            userAccess = Master.CreateUserAccess(LoginString);
            groupAccess = Master.CreateGroupAccess(LoginString);

            m_ColSetupAccess = Master.CreateColumnSetupAccess(LoginString);
            // The HttpRequest indexer looks through the query string, form, cookies and server
            // variables for "key".
            CurrentKey = Request["key"];
            if ((CurrentKey == null) || (CurrentKey == string.Empty))
            {
                IsNewSearchCatalog = true;
            }

            SetOwnerType();
        }

        /// <summary>
        /// OwnerType also selects which column setup list FillDialogForm reads, so both switches
        /// must keep the same four cases.
        /// </summary>
        private void SetOwnerType()
        {
            OwnerType = Request.QueryString["ot"];

            if (IsNullOrIsEmpty(OwnerType))
            {
                OwnerType = "ABENTRY";
            }

            switch (OwnerType)
            {
                case "ABENTRY":
                    {
                        CurrentObjectKey = new AbEntry().Key;
                        break;
                    }
                case "CSCASE":
                    {
                        CurrentObjectKey = new CSCase().Key;
                        break;
                    }
                case "OPPORTUNITY":
                    {
                        CurrentObjectKey = new Opportunity().Key;
                        break;
                    }
                case "CAMPAIGN":
                    {
                        CurrentObjectKey = new AutomatedCampaign().Key;
                        break;
                    }
            }
        }

        private void SetOnClick(Button oButton, string Script)
        {
            // Replaces any onclick attribute already on the button.
            oButton.Attributes["onclick"] = Script;
        }

        /// <summary>
        /// columnSetupId 0 means no associated column setup and matches the value "0" of the first
        /// list item added below.
        /// </summary>
        private void FillDialogForm()
        {
            int columnSetupId = 0;

            if (IsNewSearchCatalog == true)
            {
                SearchCatalog sc = new SearchCatalog();
                PrepareCombos(sc, true);
            }
            else
            {
                SearchCatalogList searchCatalogList = ScAccess.ReadList(Search.KEY(CurrentKey));
                if ((searchCatalogList == null) || (searchCatalogList.Count == 0))
                {
                    // The exception is not caught in Page_Load, so a missing catalog fails the
                    // request.
                    throw (new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_SAVED_SEARCH_CANNOT_FIND") + CurrentKey));
                }
                SearchCatalog sc = searchCatalogList[0];

                NameTextbox.Text = sc.Name.Value;
                NameTextbox.MaxLength = sc.Name.MaximumCharacters;
                DescriptionTextbox.Text = ScAccess.GetDescription(sc);

                PrepareCombos(sc, false);

                try
                {
                    // Any conversion failure is treated as no association (0).
                    columnSetupId = Valraria.Data.ColumnSetup.ConvertToId(sc.AssociatedColumnSetup.Value);
                }
                catch (Exception)
                {

                    columnSetupId = 0;
                }

                // Runs after PrepareCombos, so the Enabled values set here are the final ones,
                // including for ReadAccessDropDownList, which PrepareCombos may have disabled.
                DisableControls(sc);
            }

            ColumnSetupList colSetupList = null;
            switch (OwnerType)
            {
                case "ABENTRY":
                    {
                        colSetupList = m_ColSetupAccess.ReadAbEntryColumnSetupList();
                        break;
                    }
                case "CSCASE":
                    {
                        colSetupList = m_ColSetupAccess.ReadCSCaseColumnSetupList();
                        break;
                    }
                case "OPPORTUNITY":
                    {
                        colSetupList = m_ColSetupAccess.ReadOpportunityColumnSetupList();
                        break;
                    }
                case "CAMPAIGN":
                    {
                        colSetupList = m_ColSetupAccess.ReadCampaignColumnSetupList();
                        break;
                    }
            }
            colSetupList = SortColumnSetupList(colSetupList);
            // The first item stands for "no association", with value "0".
            ddlColSetups.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_COLSETUP_NO_ASSO_COLSETUP"), "0"));
            foreach (ColumnSetup cs in colSetupList)
            {
                ListItem li = new ListItem(cs.DisplayValue, cs.ColumnSetupId.Value.ToString());
                ddlColSetups.Items.Add(li);
                if (cs.ColumnSetupId.Value == columnSetupId)
                {
                    li.Selected = true;
                }
            }
            //  This is to ensure that if the associated column setup is not in the list, we add a private template to the list and select it.
            if (columnSetupId != 0 && ddlColSetups.SelectedIndex == 0)
            {
                // Worked case: an associated setup with id 17 that is not in the list leaves index
                // 0 selected, so an item "(Private)" with value "17" goes in right after the first
                // item and is selected.
                ListItem li = new ListItem("(Private)", columnSetupId.ToString());
                ddlColSetups.Items.Insert(1, li);
                ddlColSetups.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// The owner and read-access keys are turned into display text, and the lists are then
        /// selected by that text. A key is tried as a user first; if that yields an empty name, it
        /// is tried as a group, whose name is bracketed, e.g. "[Sales]". Any exception yields the
        /// localized "removed" text.
        /// </summary>
        private void PrepareCombos(SearchCatalog sc, bool bNewSC)
        {
            User m_AgentUser = CurrentUser;


            if (IsNewSearchCatalog == true)
            {
                // A new catalog starts with both full and read access set to the current user.
                sc.Owner.Value = CurrentUser.Key;
                sc.ReadAccess.Value = CurrentUser.Key;
            }


            //Get the full display name
            string scOwnerName = "";
            string scReadName = "";
            if ("" != sc.Owner.Value)
            {
                try
                {
                    scOwnerName = userAccess.GetUsersFriendlyNameByKey(sc.Owner.Value);
                    if (scOwnerName == "")
                    {
                        scOwnerName = groupAccess.GetGroup(sc.Owner.Value).Name.Value;
                        if (scOwnerName != "")
                        {
                            scOwnerName = "[" + scOwnerName + "]";
                        }
                    }
                }
                catch (Exception)
                {
                    scOwnerName = m_StrResMgr.GetString(-1, "MNU_REMOVED");
                }
            }
            if ("" != sc.ReadAccess.Value)
            {
                try
                {
                    scReadName = userAccess.GetUsersFriendlyNameByKey(sc.ReadAccess.Value);
                    if (scReadName == "")
                    {
                        scReadName = groupAccess.GetGroup(sc.ReadAccess.Value).Name.Value;
                        if (scReadName != "")
                        {
                            scReadName = "[" + scReadName + "]";
                        }
                    }
                }
                catch (Exception)
                {
                    scReadName = m_StrResMgr.GetString(-1, "MNU_REMOVED");
                }
            }


            optList = optionAccess.ReadList(82066, sc.Owner.FieldName, sc.Owner.Value, 0, bNewSC);
            optReadList = optionAccess.ReadList(sc.ReadAccess, bNewSC);

            FillCombo(optList, FullAccessDropDownList, scOwnerName);
            FillCombo(optReadList, ReadAccessDropDownList, scReadName);

            // update the Read Access based on the selection of Full Access
            if (FullAccessDropDownList.SelectedIndex == 0 && FullAccessDropDownList.SelectedValue.Equals(""))
            {
                ReadAccessDropDownList.SelectedIndex = 0;
                ReadAccessDropDownList.Enabled = false;
            }
        }

        /// <summary>
        /// Binds the options, then selects the item whose text equals textValue. If none matches
        /// and the text is not blank, it appends an item with value "*" so the current holder still
        /// shows; SaveSearchProperties treats "*" as "leave unchanged". Blank text with no match
        /// leaves the list's default selection.
        /// </summary>
        private void FillCombo(OptionList optList, DropDownList dropDownList, string textValue)
        {
            BindOptionList(dropDownList, optList);
            ListItem item = dropDownList.Items.FindByText(textValue);
            if (item != null)
            {
                dropDownList.SelectedIndex = dropDownList.Items.IndexOf(item);
            }
            else
            {

                if (textValue.Trim() != "")
                {
                    dropDownList.Items.Add(new ListItem(textValue, "*"));
                    item = dropDownList.Items.FindByText(textValue);
                    dropDownList.SelectedIndex = dropDownList.Items.IndexOf(item);
                }
            }
        }

        /// <summary>
        /// Editable when the owner is empty, is the current user, is a group the user belongs to,
        /// or the user holds the right to modify others' private entries. A display name of "*LAST
        /// SEARCH", compared without case, is never editable.
        /// </summary>
        private bool CanEditSearchCatalog(SearchCatalog sc)
        {
            bool canEdit = (sc.Owner.Value == "" || sc.Owner.Value == CurrentUser.Key ||
                groupAccess.IsMemberOf(sc.Owner.Value, CurrentUser.Key) ||
                CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value);

            // Do not allow editing if Search catalog is last search
            if (sc.DisplayName.ToUpper() == "*LAST SEARCH")
            {
                canEdit = false;
            }

            return canEdit;
        }

        private void DisableControls(SearchCatalog sc)
        {
            bool canEdit = CanEditSearchCatalog(sc);

            NameTextbox.Enabled = canEdit;
            DescriptionTextbox.Enabled = canEdit;
            FullAccessDropDownList.Enabled = canEdit;
            ReadAccessDropDownList.Enabled = canEdit;
            OkButton.Enabled = canEdit;
            ddlColSetups.Enabled = canEdit;
        }

        #region Web Form Designer generated code
        /// <summary>
        /// Interface strings are set before InitializeComponent wires the Load and Click handlers,
        /// and base.OnInit runs last.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            SetInterfaceStrings();
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
        }
        #endregion

        /// <summary>
        /// Page_Load runs before click handlers in the page lifecycle, so Initialize has already
        /// set the shared fields here unless the session expired.
        /// </summary>
        private void OkButton_Click(object sender, System.EventArgs e)
        {
            if (pageExpired == true)
            {
                return;
            }

            try
            {
                string savedKey = SaveSearchProperties();
                // A null key becomes empty, so the window always closes with a string.
                if (savedKey == null)
                {
                    savedKey = string.Empty;
                }
                JavaScript.CloseWindow(this, Server.HtmlEncode(savedKey));
            }
            catch (Exception exp)
            {
                // Every failure, including the required-name and edit-right exceptions, is shown
                // as an alert, and the window stays open.
                SessionVars.Alert(this, exp.Message);
            }
        }


        private string SaveSearchProperties()
        {
            // Repeats on the server the required-name rule that the client validateInput is bound
            // to on OK.
            ValidateInput();

            string name = NameTextbox.Text.Trim();
            string description = DescriptionTextbox.Text.Trim();

            SearchCatalog sc;
            if (IsNewSearchCatalog == true)
            {
                sc = new SearchCatalog(CurrentObjectKey);
                sc.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
            }
            else
            {
                SearchCatalogList searchCatalogList = ScAccess.ReadList(Search.KEY(CurrentKey));
                if ((searchCatalogList == null) || (searchCatalogList.Count == 0))
                {
                    throw (new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_SAVED_SEARCH_CANNOT_FIND") + CurrentKey));
                }
                sc = searchCatalogList[0];
                // Edit rights are checked again on save, not only through the controls disabled in
                // FillDialogForm.
                if (!CanEditSearchCatalog(sc))
                {
                    throw (new UnauthorizedAccessException());
                }
            }

            sc.Name.Value = name;

            // An empty value clears the owner, "*" (the placeholder added in FillCombo) leaves
            // sc.Owner as it was, and any other value becomes the new owner key. Read access below
            // follows the same three cases.
            if (FullAccessDropDownList.SelectedValue == "")
            {
                sc.Owner.Value = "";
            }
            else if (FullAccessDropDownList.SelectedValue.ToString().CompareTo("*") != 0)
            {
                sc.Owner.Value = FullAccessDropDownList.SelectedValue;
            }

            if (ReadAccessDropDownList.SelectedValue == "")
            {
                sc.ReadAccess.Value = "";
            }
            else if (ReadAccessDropDownList.SelectedValue.ToString().CompareTo("*") != 0)
            {
                sc.ReadAccess.Value = ReadAccessDropDownList.SelectedValue;
            }

            // SelectedIndex is -1 only when the list has no items.
            if (ddlColSetups.SelectedIndex != -1)
            {
                sc.AssociatedColumnSetup.Value = ColumnSetup.ConvertToKey(Convert.ToInt32(ddlColSetups.SelectedValue));
            }
            else
            {
                sc.AssociatedColumnSetup.Value = "";
            }
            if (IsNewSearchCatalog == true)
            {
                ScAccess.Insert(sc);
            }
            else
            {
                ScAccess.Update(sc);
            }

            // The description is stored by a separate call after the insert or update, not through
            // a field of sc.
            ScAccess.SetDescription(sc, description);
            return sc.Key;
        }

        private void ValidateInput()
        {
            // A name made only of whitespace trims to empty and is rejected.
            if (NameTextbox.Text.Trim() == string.Empty)
            {
                throw (new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_SAVED_SEARCH_REQUIRED_FLD")));
            }
        }

        /// <summary>
        /// Sets the hidden warning flag to "1" when the chosen column setup has a read access that
        /// differs, ignoring case, from the selected read-access value, and to "0" otherwise. For
        /// example, a setup read access of "ABC" against a selected "abc" gives "0". If the lookup
        /// finds no setup, the flag keeps its previous value.
        /// </summary>
        protected void ddlColSetups_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlColSetups.SelectedIndex == 0)
            {
                hidDispWarningMsg.Value = "0";
                return;
            }
            // The numeric list value is turned back into a column setup key to read that single
            // setup.
            ColumnSetupList list = m_ColSetupAccess.ReadList(MxSearchString.MakeKEY(ColumnSetup.ConvertToKey(Convert.ToInt32(ddlColSetups.SelectedValue))));
            if (list != null && list.Count > 0)
            {
                ColumnSetup cs = list[0];
                if (!string.IsNullOrEmpty(cs.ReadAccess.Value) && string.Compare(ReadAccessDropDownList.SelectedValue, cs.ReadAccess.Value, true) != 0)
                {
                    hidDispWarningMsg.Value = "1";
                }
                else
                {
                    hidDispWarningMsg.Value = "0";
                }
            }
        }
    }
}
