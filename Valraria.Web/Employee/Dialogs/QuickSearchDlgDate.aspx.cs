/*
 * A date quick-search dialog page reads the field code, label, record type and range flag from its
 * query string, then builds a RANGE search between a From date and a To date. Initialize runs once
 * per request and is shared by OnInit, Page_Load and searchButton_Click; it loads the login, the
 * address book master and the option access from session. ModType, set in Page_Load, decides which
 * status panels show, which status lists are filled and which session key holds the current search
 * string. On Search, the new string is combined with the previous one using the Add/Narrow/Replace
 * choice, stored in session and returned to the opener through a startup script.
 */
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valraria.Employee.Dialogs {
    
    
    public partial class QuickSearchDlgDate : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        protected System.Web.UI.HtmlControls.HtmlInputHidden dlgSearchCode;
        
        protected System.Web.UI.WebControls.Label dlgSearchBy;
        
        protected System.Web.UI.WebControls.Label lblFrom;
        
        protected System.Web.UI.WebControls.TextBox dlgSearchText;
        
        protected System.Web.UI.WebControls.Label Label1;
        
        protected System.Web.UI.WebControls.Label lblTo;
        
        protected System.Web.UI.WebControls.TextBox dlgSearchTextTo;
        
        protected System.Web.UI.WebControls.PlaceHolder phDateTo;
        
        protected System.Web.UI.WebControls.CheckBoxList FindMatching;
        
        protected System.Web.UI.WebControls.TableCell TableCellFindMatchingAbEntryType;
        
        protected System.Web.UI.WebControls.CheckBoxList FindMatchingOppStatus;
        
        protected System.Web.UI.WebControls.TableCell TablecellFindMatchingOppStatus;
        
        protected System.Web.UI.WebControls.CheckBoxList FindMatchingCampStatus;
        
        protected System.Web.UI.WebControls.TableCell TablecellFindMatchingCampStatus;
        
        protected System.Web.UI.WebControls.CheckBoxList FindMatchingCSStatus;
        
        protected System.Web.UI.WebControls.TableCell TablecellFindMatchingCSStatus;
        
        protected System.Web.UI.WebControls.Label ChangedByLabel;
        
        protected System.Web.UI.WebControls.DropDownList ChangedByDropDownList;
        
        protected System.Web.UI.WebControls.TableCell TablecellCSChangedBy;
        
        protected System.Web.UI.WebControls.TableCell TablecellMCL;
        
        protected System.Web.UI.WebControls.RadioButtonList LeadConditions;
        
        protected System.Web.UI.WebControls.TableCell TableCellLeadsConditions;
        
        protected System.Web.UI.WebControls.TableCell TablecellMCLCS;
        
        protected System.Web.UI.WebControls.Button searchButton;
        
        protected System.Web.UI.WebControls.Button cancelButton;
        
        protected System.Web.UI.WebControls.TableCell cellButtons;
        
        protected System.Web.UI.WebControls.Table Table1;
        
        protected System.Web.UI.HtmlControls.HtmlForm QuickSearchDlg;
        
        /// <summary>
        /// Read from session in SetInterfaceStrings, which OnInit calls, so it is set before
        /// Page_Load and the click handler use it.
        /// </summary>
        private Valraria.Administrator.StrResourceMgr m_StrResMgr;

        /// <summary>
        /// Together with InitResult, this makes Initialize run its body once per request and hand
        /// back the stored outcome on later calls.
        /// </summary>
        private bool IsAlreadyInitialized;

        private bool InitResult;

        /// <summary>
        /// True when the query string asks for a From/To pair; otherwise only one date is entered
        /// and it serves as the upper bound.
        /// </summary>
        private bool blRange;

        protected System.Web.UI.WebControls.RadioButtonList ModifyCurrentListOptions;

        /// <summary>
        /// Upper-cased record type from query key "t", or "ABENTRY" when absent; unknown values
        /// hide every status panel and use the address book session key.
        /// </summary>
        private string ModType;
        
        private global::Valraria.Data.OptionAccess optAccess;

        private string LoginString;

        private global::Valraria.Data.AddressBookMaster abMaster;

        /// <summary>
        /// Set when no previous search string exists for this type, so the Narrow choice is
        /// disabled and cannot be restored as the default.
        /// </summary>
        private bool IsNarrowListDisabled;

        /// <summary>
        /// Typed views of the current context's profile and application instance.
        /// </summary>
        protected new global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        private void SetInterfaceStrings() {
            // The resource manager must already be in session; the cast yields null if it is
            // absent, and the GetString calls below then fail.
            m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
            interfaceStringFindMatchStatus = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_FIND_MATCHING_STATUS");
            interfaceStringFindMatch = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_FIND_MATCHING");
            interfaceStringRange = m_StrResMgr.GetString(-1, "GEN_QUICK_SEARCH_RANGE");
            interfaceStringAllDate = m_StrResMgr.GetString(-1, "GEN_QUICK_SEARCH_ALL_DATE");
            interfaceStringLeadConditions = m_StrResMgr.GetString(-1, "GEN_QUICK_SEARCH_LEADS_CONDITIONS");
            interfaceStringChangedByUser = m_StrResMgr.GetString(-1, "GEN_QUICK_SEARCH_CHANGED_BY");
            interfaceStringChangedBy = m_StrResMgr.GetString(-1, "GEN_QUICK_SEARCH_CHANGED_BY");
            searchButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_SEARCH");
            cancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
            // Binding runs after the strings are set so that any binding expression reading these
            // fields sees the resource text rather than the empty defaults.
            this.DataBind();
        }
        
        protected void Page_Load(object sender, System.EventArgs e) {
            // A failed Initialize has already registered the session-expired close script, so the
            // page stops here without touching controls.
            if (!Initialize()) {
                return;
            }
            dlgSearchBy.Text = Server.HtmlEncode(Request.QueryString["s"]) + ":";
            dlgSearchCode.Value = Request.QueryString["c"];
            if (Request.QueryString["t"] != null) {
                // ModType must be set before ManageSettingPanels, SetModifyCurrentListOptions,
                // SetFindMatchingStatus and SetChangedBy, which all branch on it.
                ModType = Request.QueryString["t"].ToUpper();
            }
            else ModType = "ABENTRY";
            ManageSettingPanels();
            Response.Write(string.Format("<head><title>Search by {0}</title></head>", Server.HtmlEncode(Request.QueryString["s"].ToString())));
            
            // Convert.ToBoolean returns false for a missing key and throws for text other than
            // true or false; the flag is re-read on every request because ValidateInput and
            // ConstructFieldsSearchString depend on it during postback.
            blRange = Convert.ToBoolean(Request.QueryString["doRange"]);
            
            cancelButton.Attributes.Add("onclick", "window_close()");
            // Runs on every request because the radio list is created in code and must be placed
            // into a table cell again each time.
            SetModifyCurrentListOptions();

            if(!IsPostBack) {
                SetListItems();
                // Both boxes start at today, so submitting untouched gives a one-day range when a
                // range is requested.
                dlgSearchTextTo.Text = DateTime.Today.ToShortDateString();
                dlgSearchText.Text = DateTime.Today.ToShortDateString();

                if (blRange) {
                    lblFrom.Text = m_StrResMgr.GetString(-1, "FLD_DATE_FROM") + ": ";
                    lblTo.Visible = true;
                    lblTo.Text = m_StrResMgr.GetString(-1, "FLD_DATE_TO") + ": ";
                    phDateTo.Visible = true;
                } else {
                    lblTo.Visible = false;
                    phDateTo.Visible = false;
                }

                SetFindMatchingStatus();
                SetChangedBy();
            }
            global::DatePicker.ApplyDatePicker(Page, dlgSearchText);
            global::DatePicker.ApplyDatePicker(Page, dlgSearchTextTo);

            // Exposes the search button to client script under the global name submitButton.
            Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("submitButton = document.getElementById (\"" + searchButton.ClientID + "\");")));

			// These handlers keep a client-side flag telling whether the Cancel button currently
			// has focus.
			cancelButton.Attributes["onfocus"] = "IsCancelFocused=true;";
			cancelButton.Attributes["onblur"] = "IsCancelFocused=false;";
        }

        private void SetListItems() {
            FindMatching.Items.AddRange(new ListItem[] { new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_MATCH_COMPANIES"), "Company"), 
                                                         new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_MATCH_INDIVIDUALS"), "Individual"),
                                                         new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_MATCH_CONTACTS"), "Contact")});

            // All three entry types start checked, so the default search covers companies,
            // individuals and contacts.
            foreach (ListItem item in FindMatching.Items) {
                item.Selected = true;
            }

            LeadConditions.Items.AddRange(new ListItem[]{new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_ENTRIES_NOT_LEAD"), "NonLeads???"),
                                                         new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_ALL_ENTRIES"), "AllEntries"),
                                                         new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_LEADS"), "LeadsOnly"),
                                                         new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_MY_LEADS"), "MyLeadsOnly")});
            // LeadConditions is a radio list, so both of the first two items are flagged as
            // selected here.
            LeadConditions.Items[0].Selected = true;
            LeadConditions.Items[1].Selected = true;
        }

        private bool Initialize() {
            // The first call's result is reused, so OnInit and later handlers never repeat the
            // login check or the session reads.
            if(IsAlreadyInitialized) {
                return InitResult;
            }

            IsAlreadyInitialized = true;
            try {
                LoginString = UserAccess.CheckLogin(this);
                abMaster = (Valraria.Data.AddressBookMaster)Session["maxAb"];
                
                Images.SetPortalFolderName(Session["PortalRootName"].ToString());
                optAccess = abMaster.CreateOptionAccess(LoginString);
                // The cached sorted user list is handed to the new option access and then written
                // back, so later requests reuse it.
                optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
                Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();

                InitResult = true;
            } catch {
                Page.ClientScript.RegisterStartupScript(this.GetType(), "SessionExpired", SessionVars.ScriptEnclose("window_close('sessionexpired');"));
                InitResult = false;
            }
            
            return InitResult;
        }

        private void SetChangedBy()
        {
            // The Changed By list is filled only for a case search on the last-modify-date field;
            // for every other combination it stays empty.
            if(dlgSearchCode.Value.ToUpper().CompareTo("LASTMODIFYDATE") == 0 && ModType == "CSCASE")
            {
                Valraria.Data.OptionList optList = optAccess.ReadSearchList(new Valraria.Data.CSCase().ModifiedBy);
                MaxData.BindOptionList(ChangedByDropDownList, optList);
                // A blank first item lets the user leave the changed-by filter unset.
                ChangedByDropDownList.Items.Insert(0, new ListItem("", ""));
            }
        }

        private void SetFindMatchingStatus() 
        {
            if (IsPostBack) return;

            if (ModType == "OPPORTUNITY") 
            {
                Valraria.Data.OptionList optList = optAccess.ReadList(new Valraria.Data.Opportunity().Status);
                int i = 0;
                foreach (Valraria.Data.Option opt in optList) 
                {
                    // Options whose FieldValue is "1" are left out of the opportunity list, while
                    // the counter i still advances for every option read.
                    if (opt.FieldValue.CompareTo("1") != 0) 
                    {
                        // The resource key is built from the display text, upper-cased with spaces
                        // turned into underscores, so a status named "In Progress" is looked up as
                        // GEN_OPP_CBL_IN_PROGRESS.
                        string strText = m_StrResMgr.GetString(-1, "GEN_OPP_CBL_" + opt.DisplayValue.ToUpper().Replace(' ', '_'));
                        FindMatchingOppStatus.Items.Add(new ListItem(strText, opt.FieldValue));

                        //Auto-select option 1-2
                        if (i < 2)
                            FindMatchingOppStatus.Items[i].Selected = true;
                    }
                    ++i;
                }
            } else if (ModType == "CAMPAIGN") {
                // Campaign statuses are shown with their raw display text and all start checked.
                Valraria.Data.OptionList options = SortOptionListByValue(optAccess.ReadList(82009, "Status", "Status", 0));
                foreach(Valraria.Data.Option option in options) {
                    ListItem statusItem = new ListItem(option.DisplayValue, option.FieldValue);
                    statusItem.Selected = true;
                    FindMatchingCampStatus.Items.Add(statusItem);
                }
            }
            else if (ModType == "CSCASE") 
            {
                Valraria.Data.OptionList optList = SortOptionListByValue(optAccess.ReadList(new Valraria.Data.CSCase().Status));
                foreach (Valraria.Data.Option opt in optList) 
                {
                    string strText = m_StrResMgr.GetString(-1, "GEN_CS_CBL_" + opt.DisplayValue.ToUpper().Replace(' ', '_'));
                    // When no resource string exists for the case status key, the raw display
                    // value is used instead.
                    if(strText == null || strText.Equals(string.Empty)) {
                        strText = opt.DisplayValue;
                    }
                    ListItem item = new ListItem(strText, opt.FieldValue);
                    // Inserting at position 0 reverses the sorted order, so values sorted as 1, 2,
                    // 3 appear as 3, 2, 1.
                    FindMatchingCSStatus.Items.Insert(0, item);
                }

                //Auto-select all of the options
                for (int i = 0; i < FindMatchingCSStatus.Items.Count; i++)
                    FindMatchingCSStatus.Items[i].Selected = true;
            }
        }
        
        private void SetModifyCurrentListOptions() {
            // The same header and radio list go into exactly one of two cells, the case cell for
            // CSCASE and the general cell for every other type; the unused cell is hidden.
            LiteralControl mclHeaderLabel = new LiteralControl("<b>" + m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_MODIFY_CURR_ENTRIES_LIST") + "</b><br/>");
            if(ModType != "CSCASE") {                
                TablecellMCL.Controls.Add(mclHeaderLabel);
                TablecellMCL.Controls.Add(ModifyCurrentListOptions);
                TablecellMCLCS.Visible = false;
            }
            else {
                TablecellMCLCS.Controls.Add(mclHeaderLabel);
                TablecellMCLCS.Controls.Add(ModifyCurrentListOptions);
                TablecellMCL.Visible = false;
            }
            if(!IsPostBack) {
                // With no stored search string for this record type there is no list to narrow, so
                // the Narrow option is disabled.
                if(Session[this.GetCurrentSearchStringSessionTag()] == null || Session[this.GetCurrentSearchStringSessionTag()] as string == string.Empty) {
                    DisableNarrowListOption();
                }
                int previousListModifIndex = SessionVars.GetPreviouslySelectedMCLItemIndex(Session);
                // Because && binds tighter than ||, an index of -1 always becomes Replace, while a
                // stored Narrow index of 1 becomes Replace only when narrowing is disabled.
                if(IsNarrowListDisabled && previousListModifIndex == 1 || previousListModifIndex == -1) {
                    previousListModifIndex = 2; // set to "Replace" option
                }
                // Indexes 0, 1 and 2 match the Add, Narrow and Replace items created in OnInit.
                ModifyCurrentListOptions.Items[previousListModifIndex].Selected = true;
            }
        }
        
        private void DisableNarrowListOption() {
            IsNarrowListDisabled = true;
            // RadioButtonList renders each input with its index appended to the client ID, so the
            // "_1" suffix targets the Narrow input; its parent element is disabled as well.
            this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("document.getElementById('" + ModifyCurrentListOptions.ClientID + "_1').disabled=true;document.getElementById('" + ModifyCurrentListOptions.ClientID + "_1').parentNode.disabled = true;")));
        }
        
        private void ManageSettingPanels() 
        {
            //set all panels to not visible
            TableCellFindMatchingAbEntryType.Visible = false;
            TablecellFindMatchingOppStatus.Visible = false;
            TablecellFindMatchingCampStatus.Visible = false;
            TablecellFindMatchingCSStatus.Visible = false;
            TableCellLeadsConditions.Visible = false;
            TablecellCSChangedBy.Visible = false;
            
            if (ModType == "ABENTRY") {
                //display "Find Matching" and "Entry Types".
                TableCellFindMatchingAbEntryType.Visible = true;
                TableCellLeadsConditions.Visible = true;
                return;
            } else if (ModType == "OPPORTUNITY") {
                //display this panel
                TablecellFindMatchingOppStatus.Visible = true;
                return;
            } else if (ModType == "CSCASE") {
                //display a differnet dialog for Cases
                TablecellFindMatchingCSStatus.Visible = true;
                // With the Changed By cell shown beside it, the case status cell spans two rows.
                TablecellFindMatchingCSStatus.RowSpan = 2;
                TablecellCSChangedBy.Visible = true;
            } else if (ModType == "CAMPAIGN") {
                TablecellFindMatchingCampStatus.Visible = true;
            }
        }

        private Valraria.Data.OptionList SortOptionListByValue(Valraria.Data.OptionList optList) {
            // A working copy leaves the passed list unchanged.
            ArrayList options = new ArrayList();    

            // Remove empty options
            foreach (Valraria.Data.Option opt in optList) {
                // Options with an empty display value or an empty field value are dropped before
                // sorting.
                if(opt.DisplayValue != string.Empty && opt.FieldValue != string.Empty) {
                    options.Add(opt);
                }
            }
            
            // The order comes from OptionFieldValueComparer and is copied into a new OptionList,
            // which is returned.
            options.Sort(new Valraria.Employee.Comparers.OptionFieldValueComparer());
            
            // Copy out
            Valraria.Data.OptionList sortedOptList = new Valraria.Data.OptionList();    
            for(int i = 0; i < options.Count; i++) {
                sortedOptList.Add((Valraria.Data.Option)options[i]);
            }
            return sortedOptList;
        }

        /// <summary>
        /// These resource-backed labels are filled in SetInterfaceStrings during OnInit.
        /// </summary>
        protected string interfaceStringFindMatchStatus = "";
        protected string interfaceStringFindMatch = "";
        protected string interfaceStringRange = "";
        protected string interfaceStringAllDate = "";
        protected string interfaceStringLeadConditions = "";
        protected string interfaceStringChangedByUser = "";
        protected string interfaceStringChangedBy = "";
    
        override protected void OnInit(EventArgs e) {
            // When initialization fails, only the base OnInit runs; strings and the radio list are
            // not created, and Page_Load then returns early as well.
            if (!Initialize()) {
                base.OnInit(e);
                return;
            }
            SetInterfaceStrings();
            InitializeComponent();
            // The radio list is built here on every request, with Add at index 0, Narrow at 1 and
            // Replace at 2; other code depends on these positions.
            ModifyCurrentListOptions = new RadioButtonList();
            ModifyCurrentListOptions.ID = "ModifyCurrentListOptions";
            ModifyCurrentListOptions.CssClass = "toolbar_text";
            ModifyCurrentListOptions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_ADD_RESULT_TO_LIST"), "Add"));
            ModifyCurrentListOptions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_ADV_SEARCH_NARROW_LIST"), "Narrow"));
            ModifyCurrentListOptions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_ADV_SEARCH_REPLACE_LIST"), "Replace"));
            base.OnInit(e);
        }
        
        private void InitializeComponent() {    
        }
        
        protected void searchButton_Click(object sender, System.EventArgs e) {
            // Returns early when Initialize failed, so nothing below runs without a valid login
            // and option access.
            if (!Initialize()) {
                return;
            }
            try {
                if(ValidateInput()) {
                    string entryTypeSearchString = ConstructEntryTypeSearchString();
                    string fieldsSearchString = ConstructFieldsSearchString();
                    string newSearchString;
                    if (entryTypeSearchString != "" && fieldsSearchString != "") {
                        //both search parameters have been selected
                        newSearchString = Search.AND(entryTypeSearchString, fieldsSearchString);
                    } else if (fieldsSearchString != "") {
                        //only fields has been selected ("Entry Type" panel not displayed)
                        newSearchString = fieldsSearchString;
                    } else if (entryTypeSearchString != "") {
                        //only entry types has been selected ("Fields" panel not displayed)
                        newSearchString = entryTypeSearchString;
                    } else {
                        //both panel not displayed
                        return;
                    }

                    // change string to be passed to maximize that does not have single quote in it
                    newSearchString = newSearchString.Replace("'","\"");
                    string previousSearchString = Session[this.GetCurrentSearchStringSessionTag()] as string;
                    // The previous string for this record type is merged with the new one
                    // according to the selected index: Add, Narrow or Replace.
                    newSearchString = Search.ApplyModifyCurrentListOption(this, previousSearchString, newSearchString, ModifyCurrentListOptions.SelectedIndex);
                    
                    // The merged string replaces the stored one under the type-specific key, and
                    // the undo flag is set alongside it.
                    Session.Add(this.GetCurrentSearchStringSessionTag(), newSearchString);
                    Session.Add("__SaveListForUndoFlag", true);
                    
                    // The search string is JavaScript-encoded before it is placed in the script
                    // that sets window.returnValue and closes the dialog with it.
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "closeScript", SessionVars.ScriptEnclose(string.Format("window.returnValue='{0}'; window_close('{0}');", System.Web.HttpUtility.JavaScriptStringEncode(newSearchString))));
                    SessionVars.SetPreviouslySelectedMCLItemIndex(Session, ModifyCurrentListOptions.SelectedIndex);
                }
            } catch (Exception) {

            }
        }

        private string GetCurrentSearchStringSessionTag() {
            // Each record type keeps its own current search string in session; ABENTRY and any
            // unrecognised type share the address book key.
            if(ModType == "OPPORTUNITY") {
                return "_opp_searchstring";
            } else if(ModType == "CSCASE") {
                return "_cs_searchstring";
            } else if(ModType == "CAMPAIGN") {
                return "_camp_searchstring";
            }
            return "_ab_searchstring";
        }
        
        private bool ValidateInput() {
            //minimal checking done as the calendar has own error checking.
            string date_from = "";
            string date_to = "";
            try {
                // A From date that cannot be parsed, or a To date in range mode that cannot be
                // parsed, triggers the invalid-date alert.
                date_from = MaxData.ParseStringToMxDate(dlgSearchText.Text);
                if (blRange) {
                    date_to = MaxData.ParseStringToMxDate(dlgSearchTextTo.Text);
                }
            } catch(Exception) {
                SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_EXP_QUICK_SEARCH_INVALID_DATE"));
                return false;
            }

            if (blRange) {
                try {
                    // The order check runs only when a To date was produced, so single-date
                    // searches skip it.
                    if (date_to != "") {
                        DateTime d1 = DateTime.Parse(date_from);
                        DateTime d2 = DateTime.Parse(date_to);
                        // A From day later than the To day throws here, and the catch below turns
                        // it into the range alert; equal days pass.
                        if (d1.Ticks > d2.Ticks) {
                            throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_QUICK_SEARCH_DATE_RANGE"));
                        }
                    }
                } catch {
                    SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_EXP_QUICK_SEARCH_DATE_RANGE"));
                    return false;
                }
            }
            return true;
        }

        private string ConstructFieldsSearchString() {
            string searchString = "";
            searchString = "RANGE(";
            // The field code comes unchanged from the hidden field, which holds query key "c"; for
            // code X the result has the form RANGE(X, 'from','to').
            searchString += dlgSearchCode.Value + ", '";
            
            string date_from;
            string date_to;

            if (blRange) {
                date_from = MaxData.ParseStringToMxDate(dlgSearchText.Text);
                date_to = MaxData.ParseStringToMxDate(dlgSearchTextTo.Text);
            } else {
                // Without a range, the fixed early lower bound makes the search match every date
                // up to and including the single entered date.
                date_from = MaxData.ParseStringToMxDate("1900-01-01");
                date_to = MaxData.ParseStringToMxDate(dlgSearchText.Text);
            }
            // Both bounds are single-quoted; searchButton_Click later turns these quotes into
            // double quotes.
            searchString += date_from + "','" + date_to + "'";
            searchString += ")";
     
            return searchString;
        }
    }
}
