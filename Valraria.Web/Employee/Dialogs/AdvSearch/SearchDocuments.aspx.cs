/*
 * Runs a modal dialog that collects document search criteria and stores the resulting search
 * string in session, for either address book entries or opportunities. OnInit loads localized
 * labels from the session's string resource manager before Page_Load runs. Page_Load then picks
 * the data type from the ctx query value, fills the lists and defaults on the first request, and
 * checks the date range on postback. The OK click handler runs after Page_Load, so a bad range
 * flagged there stops the save. On success the new criteria are merged with the previous search
 * string for the same data type, saved under that type's session key, and the dialog closes
 * returning '1'.
 */
namespace Valraria.Employee.Dialogs.AdvSearch {

    using System;
    using System.Web;
    using System.Web.UI;
    using System.Text;
    using Valraria.Data;
    using System.Data;
    using Valraria.Employee;
    using Valraria.Employee.StaticClasses;
    using System.Web.UI.WebControls;
    using Valraria.Administrator;

    public partial class SearchDocuments : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {

        /// <summary>
        /// Values for m_iDataType; they choose the session key, the type checklist contents and the
        /// category list parameter.
        /// </summary>
        const int DATATYPE_ABENTRY = 0;
        const int DATATYPE_OPPORTUNITY = 1;

        protected System.Web.UI.WebControls.TextBox txtText;
        protected System.Web.UI.WebControls.TextBox txtDocName;
        protected System.Web.UI.WebControls.DropDownList cmbDocCategory;
        protected System.Web.UI.WebControls.DropDownList cmbCreator;
        protected System.Web.UI.WebControls.DropDownList cmbOwner;
        protected System.Web.UI.WebControls.TableRow DateRangeRow;
        protected Valraria.Web.UI.MaxDatePicker txtFromDate;
        protected Valraria.Web.UI.MaxDatePicker txtUntilDate;
        protected System.Web.UI.WebControls.CheckBox chkSearchAllDates;
        protected System.Web.UI.WebControls.TableRow SizeRow;
        protected System.Web.UI.WebControls.TextBox txtMinSize;
        protected System.Web.UI.WebControls.CheckBoxList cklistTypes;
        protected System.Web.UI.WebControls.RadioButtonList ModifyCurrentListOptions;
        protected System.Web.UI.WebControls.Table Table5;
        protected System.Web.UI.WebControls.RadioButtonList rbLeadsOptions;
        protected System.Web.UI.WebControls.Table LeadsOptionsTable;
        protected System.Web.UI.WebControls.Button btnOK;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.WebControls.Table Table1;
        protected System.Web.UI.WebControls.Panel panelDocumentSearch;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        
        // globalization variables
        private StrResourceMgr m_StrResMgr; // instance of the string resource manager
        /// <summary>
        /// Interface strings start empty and keep that value if no string resource manager is in
        /// session, because SetInterfaceStrings returns early in that case.
        /// </summary>
        protected string interfaceStringPageTitle = "";
        protected string interfaceStringSearchOptions = "";
        protected string interfaceStringTextInDoc = "";
        protected string interfaceStringName = "";
        protected string interfaceStringCategory = "";
        protected string interfaceStringCreator = "";
        protected string interfaceStringOwner = "";
        protected string interfaceStringDateRange = "";
        protected string interfaceStringFrom = "";
        protected string interfaceStringUntil = "";
        protected string interfaceStringAllDates = "";
        protected string interfaceStringSize = "";
        protected string interfaceStringSizeLargerThan = "";
        protected string interfaceStringSizeUnit = "";
        protected string interfaceStringFindMatching = "";
        protected string interfaceStringModifiyCurrList = "";
        protected string interfaceStringLeadOptions = "";

        /// <summary>
        /// Runs from OnInit, before Page_Load, so the labels and button texts exist before any
        /// postback handling; DataBind at the end pushes the filled fields into the page's binding
        /// expressions.
        /// </summary>
        private void SetInterfaceStrings() {

            m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];
            if (m_StrResMgr == null) {
                return;
            }

            interfaceStringPageTitle  = m_StrResMgr.GetString(-1, "MNU_SEARCH_DOC_PAGE_TITLE");
            interfaceStringSearchOptions = m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_SEARCH_OPTIONS");
            interfaceStringTextInDoc = m_StrResMgr.GetString(-1, "FLD_SEARCH_DOC_TEXT_IN_DOC");
            interfaceStringName = m_StrResMgr.GetString(-1, "FLD_SEARCH_DOC_NAME");
            interfaceStringCategory = m_StrResMgr.GetString(-1, "FLD_SEARCH_DOC_CATEGORY");
            interfaceStringCreator = m_StrResMgr.GetString(-1, "FLD_SEARCH_DOC_CREATOR");
            interfaceStringOwner = m_StrResMgr.GetString(-1, "FLD_SEARCH_DOC_OWNER");
            interfaceStringDateRange = m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_DATE_RANGE");
            interfaceStringFrom = m_StrResMgr.GetString(-1, "FLD_SEARCH_DOC_FROM");
            interfaceStringUntil = m_StrResMgr.GetString(-1, "FLD_SEARCH_DOC_UNTIL");
            interfaceStringAllDates = m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_ALL_DATES");
            interfaceStringSize = m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_SIZE");
            interfaceStringSizeLargerThan = m_StrResMgr.GetString(-1, "FLD_SEARCH_DOC_SIZE_LARGER_THAN");
            interfaceStringSizeUnit = m_StrResMgr.GetString(-1, "FLD_SEARCH_DOC_SIZE_UNIT");
            interfaceStringFindMatching = m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_FIND_MATCHING");
            interfaceStringModifiyCurrList = m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_MODIFIY_CURR_LIST");
            interfaceStringLeadOptions = m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_LEAD_OPTIONS");

            this.btnOK.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            this.btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
            this.DataBind();
        }
        /// <summary>
        /// Typed accessors over the current context's profile and application instance.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile 
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected ASP.global_asax ApplicationInstance { 
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
        
        /// <summary>
        /// Set during Page_Load on postback and read by btnOK_Click, which runs later in the same
        /// request; it is reset to false at the start of every load.
        /// </summary>
        private bool m_bErrorState;
        private int m_iDataType; //differentiates between ABEntries and Opportunities

        /// <summary>
        /// Set only by DisableNarrowListOption, so it is true only on a first load with no previous
        /// search string for the current data type.
        /// </summary>
        private bool		IsNarrowListDisabled;
		
        protected void Page_Load(object sender, System.EventArgs e) {
            
            m_bErrorState = false; //indicates if an error has occured in validating the date values

            //if by some chance the session has expired, close the dialog
            if (this.Session.IsNewSession || Session["loginString"] == null) {
                // Asks the client script to close the dialog with the value 'sessionexpired';
                // returning here skips all setup, so no lists are filled.
                this.Page.ClientScript.RegisterClientScriptBlock(GetType(), "SessionExpired", "window.returnValue='sessionexpired'; window_close('sessionexpired');", true);
                return;
            }
            
			// Set on every request, postbacks included, since they are not part of the markup
			// defaults.
			txtText.MaxLength	    = 39;
			txtDocName.MaxLength	= 31;
			txtMinSize.MaxLength    = 6;
            
            //sets cancel button on click
            btnCancel.Attributes.Add("onclick", "window_close();return false;");
            
            Images.SetPortalFolderName(Session["PortalRootName"].ToString());
            
			// Uses the posted checkbox state, so the date pickers are disabled whenever all dates
			// is ticked.
			txtFromDate.Enabled		= !chkSearchAllDates.Checked;
            txtUntilDate.Enabled	= !chkSearchAllDates.Checked;
            
            JavaScript.SetDefaultButton(this, btnOK.ID);
            
            m_iDataType = DATATYPE_ABENTRY;
            try
            {
				// A missing ctx makes the query indexer return null and ToString throw; the catch
				// below then falls back to address book entries. Any value other than "1" also
				// means address book entries.
				if (Request.QueryString["ctx"].ToString().CompareTo("1") == 0) //opportunity comes with ctx=1
                {
                    m_iDataType = DATATYPE_OPPORTUNITY;
                }
				else
                {
					m_iDataType = DATATYPE_ABENTRY;
                }
            }
            catch (Exception )
            {
                m_iDataType = DATATYPE_ABENTRY;
            }

            // Lists and defaults are built only on the first request; on postbacks the controls
            // keep their posted state.
            if (!IsPostBack) {

                PopulateCombos();

                SetModifyCurrentListOptions();
            }
            else //postback - only the dates need to be checked
            {
                // Both dates are parsed with the current culture, the same culture whose short
                // date pattern PopulateCombos uses for the defaults. An unparsable date or an end
                // earlier than the start both end up in the catch.
                if (!chkSearchAllDates.Checked)
                    try
                    {
                        System.DateTime compareStartDate = System.DateTime.Parse(txtFromDate.Text);
                        System.DateTime compareEndDate = System.DateTime.Parse(txtUntilDate.Text);

                        if (compareEndDate.Ticks < compareStartDate.Ticks)
                        {
							throw new Exception();
                        }
					}
					catch (Exception )
					{
						// Flags the error so btnOK_Click returns without saving and the dialog
						// stays open with the alert shown.
						RegisterStartupScript("DateError", "<script>alert(\"" + m_StrResMgr.GetString(-1, "MSG_SEARCH_DOC_DATE_ORDER")+ "\");</script>");
                        m_bErrorState = true;
                    }
            }
        }

        /// <summary>
        /// Adds three options at fixed indices, 0 Add, 1 Narrow and 2 Replace, which is the index
        /// later passed to Search.ApplyModifyCurrentListOption. It restores the index saved in
        /// session, for example a saved index of 1 becomes 2 (Replace) when narrowing is disabled.
        /// </summary>
        private void SetModifyCurrentListOptions()
        {
            ModifyCurrentListOptions.Items.Add(new ListItem( m_StrResMgr.GetString(-1, "GEN_CS_SEARCH_ADD_SEARCH_RESULT"), "Add" ));
            ModifyCurrentListOptions.Items.Add(new ListItem( m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_NARROW_LIST"), "Narrow" ));
            ModifyCurrentListOptions.Items.Add(new ListItem( m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_REPLACE_LIST"), "Replace" ));
            
			// Narrowing needs an existing list, so it is disabled when the session holds no search
			// string, or an empty one, under the key for the current data type.
			if ((Session[GetCurrentSearchStringSessionTag()] == null  ) || (Session[GetCurrentSearchStringSessionTag()] as string == String.Empty))
				DisableNarrowListOption();
            
			int userSelectedIndex = SessionVars.GetPreviouslySelectedMCLItemIndex(Session);
            if (IsNarrowListDisabled && userSelectedIndex == 1)
				userSelectedIndex = 2;
			ModifyCurrentListOptions.SelectedIndex = userSelectedIndex;
        }
        
		/// <summary>
		/// A RadioButtonList renders each item's input with the id ClientID_index, so "_1" targets
		/// the Narrow item; its parent is disabled too. This happens only in client script, and the
		/// server-side item stays enabled.
		/// </summary>
		private void DisableNarrowListOption() 
		{
			IsNarrowListDisabled = true;
			Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("document.getElementById('" + ModifyCurrentListOptions.ClientID + "_1').disabled=true;" +
				"document.getElementById('" + ModifyCurrentListOptions.ClientID + "_1').parentNode.disabled = true;")));
			
		}

		/// <summary>
		/// Fills every list from option lists read for the logged-in user, then sets the initial
		/// field values; runs only on the first request, after the data type is known.
		/// </summary>
		private void PopulateCombos()
        {
            AbEntry _oSample = new AbEntry();
            OptionAccess _oOptionAccess;
            string _sUserLoggedIn = Valraria.Employee.UserAccess.CheckLogin(this);
            // Relies on an AddressBookMaster stored in session under "maxAB".
            AddressBookMaster _AbMaster = (AddressBookMaster) Session["maxAB"];
            _oOptionAccess = _AbMaster.CreateOptionAccess(_sUserLoggedIn);

            // Round-trips the sorted user list through session so later requests can reuse it; the
            // first call passes whatever the session holds, possibly null.
            _oOptionAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
            Session["__optionAccessUserCache"] = _oOptionAccess.GetSortedUserList();

            OptionList _oList = _oOptionAccess.ReadSearchList(_oSample.Creator);

            cmbCreator.Items.Clear();
            // A blank first entry with an empty value lets the user leave the creator
            // unrestricted; it is selected below.
            cmbCreator.Items.Add(new ListItem(String.Empty,
                                                String.Empty));
            foreach (Option _oOption in _oList) {
                cmbCreator.Items.Add(new ListItem(_oOption.DisplayValue,
                                                    _oOption.FieldValue));
            }

            OptionList _oListOwner = _oOptionAccess.ReadSearchList(_oSample.Owner);

            cmbOwner.Items.Clear();
            cmbOwner.Items.Add(new ListItem(String.Empty,
                                                String.Empty));

            
            foreach (Option _oOption in _oListOwner) {
                // A display value matching "PUBLIC" in any case is shown as "Public" with value
                // "PUBLIC", whatever its stored field value.
                if (_oOption.DisplayValue.ToUpper().CompareTo("PUBLIC") == 0) {
                    cmbOwner.Items.Add(new ListItem("Public",
                                                  "PUBLIC"));
                } else {
                    cmbOwner.Items.Add(new ListItem(_oOption.DisplayValue,
                                                  _oOption.FieldValue));
                }
            }

            cmbOwner.SelectedIndex = 0;
            
            cmbCreator.SelectedIndex = 0;

			rbLeadsOptions.Items.Clear();
			rbLeadsOptions.Items.Add(new ListItem( m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_ENTRIES_NOT_LEADS")));
            rbLeadsOptions.Items.Add(new ListItem( m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_ALL_ENTRIES")));
			rbLeadsOptions.Items.Add(new ListItem( m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_LEADS")));
			rbLeadsOptions.Items.Add(new ListItem( m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_MY_LEADS")));
			// Index 1 is the all entries option, the second of the four added above.
			rbLeadsOptions.SelectedIndex = 1;

			cklistTypes.Items.Clear();

			// Passed as the last argument of the category ReadList call; it is 1 for address book
			// entries, 3 for opportunities, and stays 0 for any other data type.
			int FirstSqlParameter = 0;

            if (m_iDataType == DATATYPE_ABENTRY) {

                cklistTypes.Items.Add(new ListItem( m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_COMPANIES"), "Company" ));
                cklistTypes.Items.Add(new ListItem( m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_INDIVIDUALS"), "Individual" ));
				cklistTypes.Items.Add(new ListItem( m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_CONTACTS"), "Contact" ));

				LeadsOptionsTable.Visible = true;
				FirstSqlParameter = 1;
                
            }
			else if (m_iDataType == DATATYPE_OPPORTUNITY) {

                Opportunity _oOpportunity = new Opportunity();
                OptionList _oListStatus = _oOptionAccess.ReadList(_oOpportunity.Status);

                foreach (Option _oOption in _oListStatus) {
					String oppcblName ="";
					// The resource key is built from the status display value, upper-cased with
					// spaces turned into underscores, so "Open Item" looks up
					// "GEN_OPP_CBL_OPEN_ITEM".
					oppcblName = m_StrResMgr.GetString(-1, "GEN_OPP_CBL_" + _oOption.DisplayValue.ToUpper().Replace(' ', '_'));
					if (_oOption.FieldValue.CompareTo("1")!=0) //dont add the CLOSED
						cklistTypes.Items.Add(new ListItem(oppcblName , _oOption.FieldValue ));
                }
				LeadsOptionsTable.Visible = false;
				FirstSqlParameter = 3;
            }
			// For opportunities the status values 3 to 6 start unchecked and all other statuses
			// checked; for address book entries every type starts checked.
			foreach( ListItem li in cklistTypes.Items )
			{
				if (m_iDataType == DATATYPE_OPPORTUNITY)
				{
					if (li.Value.CompareTo("3")==0 || li.Value.CompareTo("4")==0 || li.Value.CompareTo("5")==0 || li.Value.CompareTo("6")==0) //closed statuses
						li.Selected = false;
					else //open statuses
                    li.Selected = true;
				}
				else
					li.Selected = true;
			}

            Document _oDocument = new Document();
            OptionList _oListCategory = _oOptionAccess.ReadList(_oDocument.Category.OptionListId,
                                                                _oDocument.Category.FieldName,
                                                                String.Empty,
                                                                FirstSqlParameter);
            cmbDocCategory.Items.Clear();
            cmbDocCategory.Items.Add(new ListItem(String.Empty,
                                                    String.Empty));
            foreach (Option _oOption in _oListCategory) {

                // Uses the display value as the item value too, so a selected category is sent as
                // its display text, not its field value.
                cmbDocCategory.Items.Add(new ListItem(_oOption.DisplayValue,
                                                        _oOption.DisplayValue));
            }
            cmbDocCategory.SelectedIndex = 0;

            // Today's date in the thread culture's short pattern is used for both ends of the
            // range, giving a one-day default that the postback check accepts.
            string _sDate = DateTime.Now.ToString(System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern);

            this.chkSearchAllDates.Checked = false;
            this.txtMinSize.Text = "0";
			this.txtText.Text = String.Empty;
			txtDocName.Text = String.Empty;
            txtFromDate.Text = _sDate;
            txtUntilDate.Text = _sDate;
        }

        /// <summary>
        /// SetInterfaceStrings must run before InitializeComponent and base.OnInit so the button
        /// texts are set early in the page life cycle.
        /// </summary>
        protected override void OnInit(EventArgs e) { 
            SetInterfaceStrings();
            InitializeComponent(); 
            base.OnInit(e);
        }

        private void InitializeComponent() {
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
        }

        /// <summary>
        /// Runs after Page_Load, so m_bErrorState already reflects this request's date check.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e) {
            //if an error has occured - do not save the string just show the dialog again
            if (m_bErrorState) {
                return;
            }

            String searchString = ConstructSearchString();
            // An empty result stores nothing and leaves the dialog open.
            if (searchString != String.Empty)
            {
                String sPreviousString = Session[GetCurrentSearchStringSessionTag()] as string;
                // The selected index (0 Add, 1 Narrow, 2 Replace) tells
                // Search.ApplyModifyCurrentListOption how to merge the new criteria with the
                // previous string for this data type.
                searchString = Search.ApplyModifyCurrentListOption(this, sPreviousString, searchString, ModifyCurrentListOptions.SelectedIndex);

                if (m_iDataType == DATATYPE_ABENTRY)
                {
                    Session["_ab_searchstring"] = searchString;
                }
                else if (m_iDataType == DATATYPE_OPPORTUNITY)
                {
                    Session["_opp_searchstring"] = searchString;
                }

                //set a flag so we know that we need to save the current list for undo purposes                 
				Session["__SaveListForUndoFlag"] = true;

                // Passes '1' back to the opener through returnValue and window_close, in the same
                // way the session check passes 'sessionexpired'.
                Page.RegisterStartupScript("", "<script language=javascript>window.returnValue='1'; window_close('1');</script>");
            }
        }

        /// <summary>
        /// Gives the session key holding the search string for the current data type; any unknown
        /// type falls back to the address book key.
        /// </summary>
        private string GetCurrentSearchStringSessionTag() {
            if (m_iDataType == DATATYPE_ABENTRY) {
                return "_ab_searchstring";
            } else if (m_iDataType == DATATYPE_OPPORTUNITY) {
                return "_opp_searchstring";
            } else {
                return "_ab_searchstring";
            }
        }

        /// <summary>
        /// Generate the return string for the previous-compatible searches
        /// </summary>
        private string GenerateDocClause(string sDocText, string sStartDate, string sEndDate, string sDocName,
                    string sMinimumSize, string sCreator, string sOwner, bool bAllDates, string sCategory) {

            // These wide bounds are kept when bAllDates is true, and replace any date that fails
            // to parse.
            string _sStartDate = "1900-01-01";
            string _sEndDate = "2035-12-12";

            if (!bAllDates) {
                //check start date to make sure if ok
                try {
                    System.DateTime _datStart = System.DateTime.Parse(sStartDate);
                    // Reformats the parsed date as year-month-day, whatever culture format it was
                    // typed in.
                    string _sFormattedDate = _datStart.ToString("yyyy-MM-dd");
                    //set variable
                    if (sStartDate.Length > 0) {
                        _sStartDate = _sFormattedDate;
                    }
                }
                catch (Exception ) {
                    ;//a problem occurred so the default date is used
                    _sStartDate = "1900-01-01";
                }

                //check date to make sure it is okay
                try {
                    System.DateTime _datEnd = System.DateTime.Parse(sEndDate);
                    string _sFormattedDate = _datEnd.ToString("yyyy-MM-dd");
                    //set variable
                    if (sEndDate.Length > 0) {
                        _sEndDate = _sFormattedDate;
                    }
                }
                catch (Exception ) {
                    ;//a problem occurred so the default date is used
                    _sEndDate = "2035-12-12";
                }


                //end date is before the start date, default end date is used
                try {
                    // If the parsed end falls before the start, only the end is reset to its
                    // default bound, so the range stays open-ended rather than empty.
                    if (((System.DateTime.Parse(_sEndDate)).Ticks -
                            (System.DateTime.Parse(_sStartDate)).Ticks) < 0) {
                        _sEndDate = "2035-12-12";
                    }
                }
                catch (Exception ) {
                    _sEndDate = "2035-12-12";
                }
            }

            // Builds WDOC("text","start","end","name","size","creator","owner","category") as
            // eight quoted arguments. Each double quote inside a value becomes an underscore so it
            // cannot end the argument early.
            StringBuilder _sSearchString = new StringBuilder();
            _sSearchString.Append("WDOC(\"");
            // In the text and name arguments, * is also turned into %, so a typed a*b is stored as
            // a%b.
            _sSearchString.Append(sDocText.Replace("\"", "_").Replace("*", "%"));
            _sSearchString.Append("\",\"");
            _sSearchString.Append(_sStartDate.Replace("\"", "_"));
            _sSearchString.Append("\",\"");

            _sSearchString.Append(_sEndDate.Replace("\"", "_"));
            _sSearchString.Append("\",\"");

            _sSearchString.Append(sDocName.Replace("\"", "_").Replace("*", "%"));
            _sSearchString.Append("\",\"");

            _sSearchString.Append(sMinimumSize.Replace("\"", "_"));
            _sSearchString.Append("\",\"");

            _sSearchString.Append(sCreator.Replace("\"", "_"));
            _sSearchString.Append("\",\"");

            _sSearchString.Append(sOwner.Replace("\"", "_"));
            _sSearchString.Append("\",\"");

            _sSearchString.Append(sCategory.Replace("\"", "_"));
            _sSearchString.Append("\")");

            return _sSearchString.ToString();
        }
    }
}
