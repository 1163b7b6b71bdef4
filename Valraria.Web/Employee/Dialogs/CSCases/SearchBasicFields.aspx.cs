/*
 * Runs a dialog page that collects case search criteria and turns the filled-in fields into one
 * search expression, which it stores in session under "_cs_searchstring" before closing the
 * window. OnInit loads interface strings. On the first request, Page_Load checks the login,
 * creates the data access objects, labels the controls, fills the option lists, finds the product
 * and category table UDF definitions, stores them in session and builds the two radio lists. On
 * OK, the dates and numbers are validated and each non-empty field adds a condition, joined with
 * AND or OR by the match radio list. The result is then merged with the previous search string
 * according to the modify-list option. The UDF definition list kept in session links the first
 * request to the OK postback, so the two must run in that order.
 */
namespace Valraria.Employee.Dialogs.CSCases
{
    using System;
    using Valraria.Data;
    using Valraria.Administrator;
    using Valraria.Employee.Dialogs.UDF;
    using Valraria.Employee.StaticClasses;

    /// <summary>
    /// The page runs in this order: OnInit sets the interface strings and wires the handlers in
    /// InitializeComponent, then Load prepares the page. The button Click handlers run after Load
    /// on postbacks.
    /// </summary>
    public class SearchBasicFields : System.Web.UI.Page
    {
        /// <summary>
        /// Hidden input whose posted value the Products and Categories click handlers copy into
        /// their textboxes.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden UdfNewValue;

        #region Controls
        protected System.Web.UI.WebControls.Label CaseDescriptionGroupLabel;
        protected System.Web.UI.WebControls.Label SubjectLabel;
        protected System.Web.UI.WebControls.TextBox SubjectTextbox;
        protected System.Web.UI.WebControls.Label ProductsLabel;
        protected System.Web.UI.WebControls.TextBox ProductsTextbox;
        protected System.Web.UI.WebControls.Button ProductsButton;
        protected System.Web.UI.WebControls.Label CategoriesLabel;
        protected System.Web.UI.WebControls.TextBox CategoriesTextbox;
        protected System.Web.UI.WebControls.Button CategoriesButton;
        protected System.Web.UI.WebControls.Label DescriptionLabel;
        protected System.Web.UI.WebControls.TextBox DescriptionTextbox;

        protected System.Web.UI.WebControls.Label CaseDetailsGroupLabel;
        protected System.Web.UI.WebControls.Label CaseNumberLabel;
        protected System.Web.UI.WebControls.TextBox CaseNumberTextbox;
        protected System.Web.UI.WebControls.Label DeadlineLabel;
        protected Valraria.Web.UI.MaxDatePicker DeadlineTextbox;
        protected System.Web.UI.WebControls.Label CompanyLabel;
        protected System.Web.UI.WebControls.TextBox CompanyTextbox;
        protected System.Web.UI.WebControls.Label CreationDateLabel;
        protected Valraria.Web.UI.MaxDatePicker CreationDateTextbox;
        protected System.Web.UI.WebControls.Label ContactNameLabel;
        protected System.Web.UI.WebControls.TextBox ContactNameTextbox;
        protected System.Web.UI.WebControls.Label StatusLabel;
        protected System.Web.UI.WebControls.DropDownList StatusDropdownlist;
        protected System.Web.UI.WebControls.Label CaseQueueLabel;
        protected System.Web.UI.WebControls.DropDownList CaseQueueDropdownlist;
        protected System.Web.UI.WebControls.Label CaseOwnerLabel;
        protected System.Web.UI.WebControls.DropDownList CaseOwnerDropdownlist;
        protected System.Web.UI.WebControls.Label CaseTypeLabel;
        protected System.Web.UI.WebControls.DropDownList CaseTypeDropdownlist;
        protected System.Web.UI.WebControls.Label AssignedToLabel;
        protected System.Web.UI.WebControls.DropDownList AssignedToDropdownlist;
        protected System.Web.UI.WebControls.Label CaseReasonLabel;
        protected System.Web.UI.WebControls.DropDownList CaseReasonDropdownlist;
        protected System.Web.UI.WebControls.Label PriorityLabel;
        protected System.Web.UI.WebControls.DropDownList PriorityDropdownlist;
        protected System.Web.UI.WebControls.Label CaseOriginLabel;
        protected System.Web.UI.WebControls.DropDownList CaseOriginDropdownlist;
        protected System.Web.UI.WebControls.Label SeverityLabel;
        protected System.Web.UI.WebControls.DropDownList SeverityDropdownlist;
        protected System.Web.UI.WebControls.Label CaseAgeLabel;
        protected System.Web.UI.WebControls.TextBox CaseAgeTextbox;
        /// <summary>
        /// Unit selector for the case age value. Its items carry the codes H, D, M and Y, which
        /// DoSpecialCase switches on.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList CaseAgeDropdownlist;

        protected System.Web.UI.WebControls.Label CaseResolutionGroupLabel;
        protected System.Web.UI.WebControls.Label CaseSolutionLabel;
        protected System.Web.UI.WebControls.TextBox CaseSolutionTextbox;
        protected System.Web.UI.WebControls.Label ResolutionDateLabel;
        protected Valraria.Web.UI.MaxDatePicker ResolutionDateTextbox;
        protected System.Web.UI.WebControls.Label ResolvedByLabel;
        protected System.Web.UI.WebControls.DropDownList ResolvedByDropdownlist;

        protected System.Web.UI.WebControls.Label CaseBillingDetailsGroupLabel;
        protected System.Web.UI.WebControls.Label BillingTypeLabel;
        protected System.Web.UI.WebControls.DropDownList BillingTypeDropdownlist;
        protected System.Web.UI.WebControls.Label BillingRateLabel;
        protected System.Web.UI.WebControls.TextBox BillingRateTextbox;
        protected System.Web.UI.WebControls.Label BillableTimeLabel;
        protected System.Web.UI.WebControls.TextBox BillableTimeTextbox;
        protected System.Web.UI.WebControls.Label CaseFeeLabel;
        protected System.Web.UI.WebControls.TextBox CaseFeeTextbox;

        protected System.Web.UI.WebControls.Label SearchConditionGroupLabel;
        /// <summary>
        /// Holds "All" or "Any". AddToSearchString reads the selected value to choose AND or OR.
        /// </summary>
        protected System.Web.UI.WebControls.RadioButtonList SearchConditionRadiobuttonlist;
        protected System.Web.UI.WebControls.Label ModifyCurrentListGroupLabel;
        /// <summary>
        /// Holds Add, Narrow and Replace at indexes 0 to 2. The selected index is passed to
        /// Search.ApplyModifyCurrentListOption and remembered in session for the next opening.
        /// </summary>
        protected System.Web.UI.WebControls.RadioButtonList ModifyCurrentListRadiobuttonlist;

        protected System.Web.UI.WebControls.Button OkButton;
        protected System.Web.UI.WebControls.Button CancelButton;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        #endregion

        //Member variables
        //Interface strings used for javascript;
        protected string interfaceStringPageTitle = "";
        
        //Hold a Global reference to the UDF key.
        private string ProductUDFKey = "";
        private string CategoryUDFKey = "";
        /// <summary>
        /// Assigned in SetInterfaceStrings during OnInit, so it is available to every later method,
        /// including the validation alerts.
        /// </summary>
        private StrResourceMgr m_StrResMgr;
        private Valraria.Data.AddressBookMaster m_maxAb = null;
        /// <summary>
        /// Session key for the combined search string. The previous value decides whether Narrow is
        /// offered, and ConstructSearchString overwrites it with the new result.
        /// </summary>
        private const string SearchStringSessionTag = "_cs_searchstring";

        private string LoginString;
        private User CurrentUser;
        private CSCaseAccess csCaseAccess;
        private OptionAccess optAccess;
        private UdfAccess udfAccess;
        private DetailFieldAccess dfAccess;

        #region Page Preparation Methods
        /// <summary>
        /// Typed accessor that casts the current context's profile to the default profile type.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        /// <summary>
        /// Typed accessor that casts the context's application instance to the site's global
        /// application class.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        private string PortalRootName;
        /// <summary>
        /// Set by DisableNarrowListOption when there is no earlier search string.
        /// AssignRadiobuttonLists reads it afterwards to move a remembered Narrow selection to
        /// Replace.
        /// </summary>
        private bool IsNarrowListDisabled;

        private void SetInterfaceStrings()
        {
            // The resource manager must already be in session, because every string lookup below
            // and later in the page goes through it.
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

            interfaceStringPageTitle = m_StrResMgr.GetString((int)StrResources.StrId.INVALID_ID, "GEN_CS_SERACH_PAGE_TITLE");
            OkButton.Text = m_StrResMgr.GetString((int)StrResources.StrId.INVALID_ID, "GEN_DIALOG_OK");
            CancelButton.Text = m_StrResMgr.GetString((int)StrResources.StrId.INVALID_ID, "GEN_DIALOG_CANCEL");

            // Binds data expressions on the page, such as the page title string, after
            // interfaceStringPageTitle has been set.
            this.DataBind(); //Bind the UDFWebHander and the server control
        }

        /// <summary>
        /// On Page Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_Load(object sender, EventArgs e)
        {
            // Load settings first. If it failed, stop processing event.
            if (!LoadSettings())
            {
                // LoadSettings has already registered the script that closes the window, so
                // nothing else is prepared on this request.
                return;
            }

            if (!IsPostBack)
            {
                // Labels, option lists and UDF keys are built only on the first request. On
                // postbacks the controls keep their state from view state.
                AssignControls();
            }

            //Set focus attributes
            Common common = new Common();
            common.AddFocusAttributes(CancelButton);
            common.AddFocusAttributes(ProductsButton);
            common.AddFocusAttributes(CategoriesButton);
            // Registers OkButton's ID through JavaScript.SetDefaultButton on every request,
            // including postbacks.
            JavaScript.SetDefaultButton(this, OkButton.ID);
        }

        private bool LoadSettings()
        {
            try
            {
                // Any exception from the login check or the session read is caught below and
                // treated as an ended session.
                LoginString = Valraria.Employee.UserAccess.CheckLogin(this);

                m_maxAb = (AddressBookMaster)Session["maxAb"];
            }
            catch
            {
                //If session has ended, close and return.  View will reload with
                //proper settings.
                Page.RegisterStartupScript(
                    "SessionExpired",
                    SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window_close('sessionexpired');")
                );
                return false;
            }
            CurrentUser = (User)Session["loggedInUser"];
            // Every access object is created with the same login string from CheckLogin, and
            // m_maxAb comes from session. These steps run outside the try block, so a failure here
            // is not reported as an expired session.
            optAccess = m_maxAb.CreateOptionAccess(LoginString);
            udfAccess = m_maxAb.CreateUdfAccess(LoginString);
            dfAccess = m_maxAb.CreateDetailFieldAccess(LoginString);
            csCaseAccess = m_maxAb.CreateCSCaseAccess(LoginString);

            // Get constant set on landing page.
            PortalRootName = Session["PortalRootName"].ToString();

            // Initialize folders for server-side Image class.
            Images.SetPortalFolderName(PortalRootName);

            return true;
        }

        private void AssignControls()
        {
            // A new CSCase serves only as a source of field metadata and its Key. SetFieldLabels
            // loads labels for the current address book before any label is read.
            CSCase unusedCase = new CSCase();
            unusedCase.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());

            //Get the UDFKeys
            GetProductAndCategoryKeys();

            CaseDescriptionGroupLabel.Text = m_StrResMgr.GetString((int)StrResources.StrId.INVALID_ID, "GEN_CS_SEARCH_SPECIFY_VAL");
            AssignControl(unusedCase.Subject, SubjectLabel, SubjectTextbox);
            AssignControl(unusedCase.Product, ProductsLabel, ProductsTextbox);
            AssignControl(unusedCase.Category, CategoriesLabel, CategoriesTextbox);
            AssignControl(unusedCase.Description, DescriptionLabel, DescriptionTextbox);
            // The products button also passes the categories key and textbox as its related UDF,
            // while the categories button below passes no related field.
            AssignUDFButtonsEx(ProductsTextbox, ProductsButton, this.ProductUDFKey,
                CategoriesTextbox, this.CategoryUDFKey, unusedCase.Key);
            AssignUDFButtonsEx(CategoriesTextbox,
                CategoriesButton, this.CategoryUDFKey, unusedCase.Key);

            CaseDetailsGroupLabel.Text = m_StrResMgr.GetString((int)StrResources.StrId.INVALID_ID, "GEN_CS_SEARCH_SPECITY_DETAIL");
            AssignControl(unusedCase.CaseNumber, CaseNumberLabel, CaseNumberTextbox);
            AssignControl(unusedCase.DeadlineDate, DeadlineLabel, DeadlineTextbox);
            // The company field is searched through AddComplexSearchCriteria rather than a case
            // field, so its label comes from the string resources instead of a field label.
            CompanyLabel.Text = m_StrResMgr.GetString((int)StrResources.StrId.INVALID_ID, "GEN_CS_CO_INDIVIDUAL");
            AssignControl(unusedCase.CreationDate, CreationDateLabel, CreationDateTextbox);
            AssignControl(unusedCase.ContactName, ContactNameLabel, ContactNameTextbox);
            AssignControl(unusedCase.Status, StatusLabel, StatusDropdownlist);
            AssignControl(unusedCase.Queue, CaseQueueLabel, CaseQueueDropdownlist);
            AssignControl(unusedCase.CaseOwner, CaseOwnerLabel, CaseOwnerDropdownlist);
            AssignControl(unusedCase.Type, CaseTypeLabel, CaseTypeDropdownlist);
            AssignControl(unusedCase.AssignedTo, AssignedToLabel, AssignedToDropdownlist);
            AssignControl(unusedCase.Reason, CaseReasonLabel, CaseReasonDropdownlist);
            AssignControl(unusedCase.Priority, PriorityLabel, PriorityDropdownlist);
            AssignControl(unusedCase.Origin, CaseOriginLabel, CaseOriginDropdownlist);
            AssignControl(unusedCase.Severity, SeverityLabel, SeverityDropdownlist);
            AssignControl(unusedCase.CaseAge, CaseAgeLabel, CaseAgeTextbox);
            if (!IsPostBack)
            {
                // The value codes H, D, M and Y are the cases DoSpecialCase switches on.
                CaseAgeDropdownlist.Items.Add(new System.Web.UI.WebControls.ListItem(m_StrResMgr.GetString((int)StrResources.StrId.INVALID_ID, "MNU_CS_SEARCH_HOUR"), "H"));
                CaseAgeDropdownlist.Items.Add(new System.Web.UI.WebControls.ListItem(m_StrResMgr.GetString((int)StrResources.StrId.INVALID_ID, "MNU_CS_SEARCH_DAY"), "D"));
                CaseAgeDropdownlist.Items.Add(new System.Web.UI.WebControls.ListItem(m_StrResMgr.GetString((int)StrResources.StrId.INVALID_ID, "MNU_CS_SEARCH_MONTH"), "M"));
                CaseAgeDropdownlist.Items.Add(new System.Web.UI.WebControls.ListItem(m_StrResMgr.GetString((int)StrResources.StrId.INVALID_ID, "MNU_CS_SEARCH_YEAR"), "Y"));
                // Index 1 is the "D" item added above, so case age defaults to days.
                CaseAgeDropdownlist.Items[1].Selected = true; //Select "Day" by default.
            }

            CaseResolutionGroupLabel.Text = m_StrResMgr.GetString((int)StrResources.StrId.INVALID_ID, "GEN_CS_SEARCH_SPECIFY_RESOLUTION");
            AssignControl(unusedCase.SolutionNumber, CaseSolutionLabel, CaseSolutionTextbox);
            AssignControl(unusedCase.ResolvedDate, ResolutionDateLabel, ResolutionDateTextbox);
            AssignControl(unusedCase.ResolvedBy, ResolvedByLabel, ResolvedByDropdownlist);

            CaseBillingDetailsGroupLabel.Text = m_StrResMgr.GetString((int)StrResources.StrId.INVALID_ID, "GEN_CS_SEARCH_SPECIFY_RESOLUTION");
            AssignControl(unusedCase.FeeType, BillingTypeLabel, BillingTypeDropdownlist);
            AssignControl(unusedCase.BillingRate, BillingRateLabel, BillingRateTextbox);
            AssignControl(unusedCase.BillableTime, BillableTimeLabel, BillableTimeTextbox);
            AssignControl(unusedCase.Fee, CaseFeeLabel, CaseFeeTextbox);

            AssignRadiobuttonLists();
        }

        private void AssignControl(MxField Field, System.Web.UI.WebControls.Label LabelControl, System.Web.UI.WebControls.TextBox TextBoxControl)
        {
            // Appends a colon to the label text taken from the field's configured label.
            LabelControl.Text = MaxData.GetFieldLabel(Field) + ":";

            // Matches on the runtime type name containing "MxDouble", so only double-typed fields
            // get the numeric input restriction. The date pickers reach this overload as text
            // boxes and only receive a label.
            if (Field.GetType().Name.IndexOf("MxDouble") > -1)
            {
                MaxData.RestrictInputForDouble(TextBoxControl);
            }
        }

        private void AssignControl(MxField Field, System.Web.UI.WebControls.Label LabelControl, System.Web.UI.WebControls.DropDownList DropdownlistControl)
        {
            LabelControl.Text = MaxData.GetFieldLabel(Field) + ":";

            OptionList EnumeratedOptions = null;
            // Compares client IDs to tell which list is being filled. The case owner and
            // assigned-to lists read the search variant of the option list, and every other list
            // reads the regular one.
            if (DropdownlistControl.ClientID == CaseOwnerDropdownlist.ClientID || DropdownlistControl.ClientID == AssignedToDropdownlist.ClientID)
            {
                EnumeratedOptions = optAccess.ReadSearchList(Field);
            }
            else
            {
                EnumeratedOptions = optAccess.ReadList(Field);
            }

            // Empty options are removed before binding, so the blank item inserted next is the
            // only entry with an empty value.
            MaxData.BindOptionList(DropdownlistControl, MaxData.RemoveEmptyOptions(EnumeratedOptions));

            // The blank first item stands for "no criterion". The dropdown AddSearchCriteria
            // overload skips a list whose selected value is empty.
            DropdownlistControl.Items.Insert(0, new System.Web.UI.WebControls.ListItem("", ""));
        }

        private void AssignUDFButtonsEx(System.Web.UI.WebControls.TextBox udfField, System.Web.UI.WebControls.Button udfButton,
            string udfKey, string entryKey)
        {
            // Without a UDF key the button keeps no client script.
            if (string.IsNullOrEmpty(udfKey))
                return;

            // Builds an onclick that calls ShowTableUDFValue with the URL-encoded entry and UDF
            // keys, the 'search' mode and the target textbox's client ID. The leading "return"
            // lets that function's result decide whether the button's submit goes ahead.
            string udfButtonScript = "return ShowTableUDFValue('"
                + Server.UrlEncode(entryKey)
                + "', '"
                + Server.UrlEncode(udfKey)
                + "','search','"
                + udfField.ClientID
                + "');";

            udfButton.Attributes.Add("onclick", udfButtonScript);
            udfButton.Attributes.Add("style", "cursor:hand");
        }

        private void AssignUDFButtonsEx(System.Web.UI.WebControls.TextBox udfTextField,
            System.Web.UI.WebControls.Button udfButton, string udfKey,
            System.Web.UI.WebControls.TextBox relatedUdfField, string relatedUdfKey, string entryKey)
        {
            if (string.IsNullOrEmpty(udfKey))
                return;

            // Same call as the shorter overload, plus the related UDF's encoded key and its
            // textbox client ID, in that argument order.
            const string EDIT_FUNCTION_STRING = "return ShowTableUDFValue('{0}', '{1}','search','{2}', '{3}', '{4}');";
            string udfButtonScript = string.Format(EDIT_FUNCTION_STRING, Server.UrlEncode(entryKey),
                Server.UrlEncode(udfKey), udfTextField.ClientID, Server.UrlEncode(relatedUdfKey), relatedUdfField.ClientID);

            udfButton.Attributes.Add("onclick", udfButtonScript);
            udfButton.Attributes.Add("style", "cursor:hand");
        }

        private void AssignUDFButtons(System.Web.UI.WebControls.Button UdfButton, string udfKey, string DummyKey)
        {
            if (udfKey == string.Empty)
            {
                return;
            }

            string uri = "showUDFItems('{0}/Dialogs/UDF/EditTableUDF.aspx?defkey={1}&entryKey={2}');";
            uri = string.Format(uri, PortalRootName, udfKey, Server.UrlEncode(DummyKey));
            UdfButton.Attributes.Add("onclick", uri);
            UdfButton.Attributes.Add("style", "cursor:hand");
        }

        private void AssignRadiobuttonLists()
        {
            SearchConditionGroupLabel.Text = m_StrResMgr.GetString((int)StrResources.StrId.INVALID_ID, "GEN_CS_SEARCH_CONDITIONS");
            ModifyCurrentListGroupLabel.Text = m_StrResMgr.GetString((int)StrResources.StrId.INVALID_ID, "GEN_CS_MODIFY_CURR_LIST");

            // With no earlier search string, or an empty one, there is nothing to narrow, so the
            // Narrow option is disabled.
            if (Session[SearchStringSessionTag] == null || Session[SearchStringSessionTag] as string == string.Empty)
            {
                DisableNarrowListOption();
            }

            if (!IsPostBack)
            {
                SearchConditionRadiobuttonlist.Items.Add(new System.Web.UI.WebControls.ListItem(m_StrResMgr.GetString((int)StrResources.StrId.INVALID_ID, "GEN_SEARCH_MATCH_ALL"), "All"));
                SearchConditionRadiobuttonlist.Items.Add(new System.Web.UI.WebControls.ListItem(m_StrResMgr.GetString((int)StrResources.StrId.INVALID_ID, "GEN_SEARCH_MATCH_ONE_MORE"), "Any"));
                // Index 0 is "All", so conditions are combined with AND by default.
                SearchConditionRadiobuttonlist.SelectedIndex = 0;

                ModifyCurrentListRadiobuttonlist.Items.Add(new System.Web.UI.WebControls.ListItem(m_StrResMgr.GetString((int)StrResources.StrId.INVALID_ID, "GEN_CS_SEARCH_ADD_SEARCH_RESULT"), "Add"));
                ModifyCurrentListRadiobuttonlist.Items.Add(new System.Web.UI.WebControls.ListItem(m_StrResMgr.GetString((int)StrResources.StrId.INVALID_ID, "GEN_CS_SEARCH_NARROW_LIST"), "Narrow"));
                ModifyCurrentListRadiobuttonlist.Items.Add(new System.Web.UI.WebControls.ListItem(m_StrResMgr.GetString((int)StrResources.StrId.INVALID_ID, "GEN_CS_SERACH_REPLACE_LIST"), "Replace"));
                
                // Restores the modify-list choice saved by OkButton_Click. For example, if Narrow
                // (index 1) was saved but no search string exists now, index 2 (Replace) is
                // selected instead.
                int selectedItemIndex = SessionVars.GetPreviouslySelectedMCLItemIndex(Session);
                if (this.IsNarrowListDisabled && selectedItemIndex == 1)
                    selectedItemIndex = 2;
                ModifyCurrentListRadiobuttonlist.SelectedIndex = selectedItemIndex;
            }
        }

        private void DisableNarrowListOption()
        {
            // This flag must be set before the selection restore in AssignRadiobuttonLists, which
            // calls this method first.
            this.IsNarrowListDisabled = true;

            // Appends a startup script that disables the second radio input, rendered with the
            // list's client ID plus "_1", and its parent element on the client. The server-side
            // item itself stays enabled.
            Controls.Add(
                new System.Web.UI.LiteralControl(
                    SessionVars.ScriptEnclose("document.getElementById('" + ModifyCurrentListRadiobuttonlist.ClientID + "_1').disabled=true;"
                            + "document.getElementById('" + ModifyCurrentListRadiobuttonlist.ClientID + "_1').parentNode.disabled = true;"
                    )
                )
            );
        }

        /// <summary>
        /// Obtains the product and category keys from the cs_case object.
        /// </summary>
        private void GetProductAndCategoryKeys()
        {
            CSCase unusedCase = new CSCase();
            unusedCase.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());

            // Get the udf definition list, put it in session
            UdfDefinitionList udfDefinitionList = UdfManager.ReadUdfDefinitionList(Session, dfAccess, "CSCASE", string.Empty);
            if (udfDefinitionList == null || udfDefinitionList.Count == 0) {
                throw new Exception(m_StrResMgr.GetString((int)StrResources.StrId.INVALID_ID, "MSG_CS_SEARCH_READ_DETAIL_FLD"));
            }
            // Stored under a key derived from the case key. The int overload of AddSearchCriteria
            // reads this list on the OK postback, and OkButton_Click removes it afterwards.
            Session[UDFSessionID.DefineSystemUDFSessionID(unusedCase.Key)] = udfDefinitionList;

            foreach (UdfDefinition udfDefinition in udfDefinitionList)
            {
                // A TABLE definition becomes the product key and a TABLEMENU definition becomes
                // the category key. The loop stops once both are set, so with TABLE, TABLE,
                // TABLEMENU the product key is the second TABLE. Each matched definition has its
                // items cleared.
                if ((int)MxUdfType.BaseType.TABLE == udfDefinition.TypeId)
                {
                    ClearTableUdf(udfDefinition);

                    this.ProductUDFKey = udfDefinition.Key;
                    if (this.CategoryUDFKey != string.Empty)
                        break;
                }
                else if ((int)MxUdfType.BaseType.TABLEMENU == udfDefinition.TypeId)
                {
                    ClearTableUdf(udfDefinition);

                    this.CategoryUDFKey = udfDefinition.Key;
                    if (this.ProductUDFKey != string.Empty)
                        break;
                }
            }

            // Either key still empty means the required UDFs were not found, and the page throws a
            // localized error.
            if (string.Empty == this.CategoryUDFKey || string.Empty == this.ProductUDFKey)
            {
                throw new Exception(m_StrResMgr.GetString((int)StrResources.StrId.INVALID_ID, "MSG_CS_SEARCH_UNABLE_FIND_KEY"));
            }
        }

        private void ClearTableUdf(UdfDefinition UdfDef)
        {
            // Clears only on the first request, so the dialog opens with no table values selected.
            // Values chosen later through the UDF buttons are what the int overload of
            // AddSearchCriteria turns into conditions.
            if (!IsPostBack)
            {
                if (UdfDef != null && UdfDef.Field != null)
                {
                    // Assumes the field of a TABLE or TABLEMENU definition is an MxTable. Any
                    // other type makes the cast throw.
                    MxTable table = (MxTable)UdfDef.Field;
                    table.Items.Clear();
                }
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // Runs before handlers are wired and before Load. It reads the resource manager from
            // session with no expired-session handling.
            SetInterfaceStrings();

            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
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
            this.ProductsButton.Click += new System.EventHandler(this.ProductsButton_Click);
            this.CategoriesButton.Click += new System.EventHandler(this.CategoriesButton_Click);
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
        }
        #endregion

        #region Event Handling Methods
        private void ProductsButton_Click(object sender, System.EventArgs e)
        {
            //Assign the new key
            this.ProductsTextbox.Text = this.UdfNewValue.Value;
        }

        private void CategoriesButton_Click(object sender, System.EventArgs e)
        {
            this.CategoriesTextbox.Text = this.UdfNewValue.Value;
        }

        private void OkButton_Click(object sender, System.EventArgs e)
        {
            // Dates are checked before numbers. The first invalid field shows one alert, and the
            // dialog stays open with nothing written to session.
            if (!ValidateDates())
            {
                return;
            }
            
            if (!ValidateNumbers())
            {
                return;
            }

            ConstructSearchString();

            // The search string is saved first. Then an undo flag is set, and the window is closed
            // with the value "1".
            Session.Add("__SaveListForUndoFlag", true);
            JavaScript.CloseWindow(this, "1");
            //Remove the UDF collection
            Session.Remove(UDFSessionID.DefineSystemUDFSessionID(new CSCase().Key));

            // Saved so AssignRadiobuttonLists can preselect the same option the next time the
            // dialog opens.
            SessionVars.SetPreviouslySelectedMCLItemIndex(Session, ModifyCurrentListRadiobuttonlist.SelectedIndex);
        }        

        private bool ValidateDates()
        {
            try
            {
                // ValidateDate throws after alerting, so the fields are checked in this order and
                // checking stops at the first bad date.
                ValidateDate(DeadlineTextbox);
                ValidateDate(CreationDateTextbox);
                ValidateDate(ResolutionDateTextbox);

                return true;
            }
            catch
            {
                return false;
            }
        }

        private void ValidateDate(System.Web.UI.WebControls.TextBox TextboxControl)
        {
            // A blank or whitespace-only entry is not a criterion and is accepted.
            string strValue = TextboxControl.Text.Trim();
            if (strValue != string.Empty)
            {
                try
                {
                    MaxData.ParseStringToMxDateTime(strValue);
                }
                catch
                {
                    SessionVars.Alert(this, string.Format(m_StrResMgr.GetString((int)StrResources.StrId.INVALID_ID, "MSG_CS_SEARCH_INVALID_DATE"), strValue));
                    // This exception only signals failure to ValidateDates, which turns it into
                    // false. The alert has already been queued.
                    throw new Exception();
                }
            }
        }

        private bool ValidateNumbers()
        {
            try
            {
                ValidateNumber(CaseAgeTextbox);
                ValidateNumber(BillingRateTextbox);
                ValidateNumber(BillableTimeTextbox);
                ValidateNumber(CaseFeeTextbox);

                return true;
            }
            catch
            {
                return false;
            }
        }

        private void ValidateNumber(System.Web.UI.WebControls.TextBox TextboxControl)
        {
            string strValue = TextboxControl.Text.Trim();
            if (strValue != string.Empty)
            {
                try
                {
                    // Uses the current culture's number format. For example, "12.5" parses under a
                    // culture with a period separator, while "abc" fails and triggers the alert.
                    Convert.ToDouble(strValue);
                }
                catch
                {
                    SessionVars.Alert(Page, string.Format(m_StrResMgr.GetString((int)StrResources.StrId.INVALID_ID, "MSG_CS_SEARCH_INVALID_NUM"), strValue));
                    throw new Exception();
                }
            }
        }

        private void ConstructSearchString()
        {
            CSCase unusedCase = new CSCase();
            unusedCase.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());

            // Each call below returns early when its control is empty. The order of calls sets the
            // nesting of the AND or OR chain.
            string SearchString = "";
            AddSearchCriteria(unusedCase.Subject, ref SearchString, SubjectTextbox);
            // Product and category conditions come from the selected table UDF values, not from
            // the textbox text.
            AddSearchCriteria((int)MxUdfType.BaseType.TABLE, ref SearchString, ProductsTextbox);
            AddSearchCriteria((int)MxUdfType.BaseType.TABLEMENU, ref SearchString, CategoriesTextbox);
            AddSearchCriteria(unusedCase.Description, ref SearchString, DescriptionTextbox);

            AddSearchCriteria(unusedCase.CaseNumber, ref SearchString, CaseNumberTextbox);
            AddSearchCriteria(unusedCase.DeadlineDate, ref SearchString, DeadlineTextbox);
            AddComplexSearchCriteria("ParentName", ref SearchString, CompanyTextbox);
            AddComplexSearchCriteria("ContactName", ref SearchString, ContactNameTextbox);
            AddSearchCriteria(unusedCase.CreationDate, ref SearchString, CreationDateTextbox);
            AddSearchCriteria(unusedCase.Status, ref SearchString, StatusDropdownlist);
            AddSearchCriteria(unusedCase.Queue, ref SearchString, CaseQueueDropdownlist);
            AddSearchCriteria(unusedCase.CaseOwner, ref SearchString, CaseOwnerDropdownlist);
            AddSearchCriteria(unusedCase.Type, ref SearchString, CaseTypeDropdownlist);
            AddSearchCriteria(unusedCase.AssignedTo, ref SearchString, AssignedToDropdownlist);
            AddSearchCriteria(unusedCase.Reason, ref SearchString, CaseReasonDropdownlist);
            AddSearchCriteria(unusedCase.Priority, ref SearchString, PriorityDropdownlist);
            AddSearchCriteria(unusedCase.Origin, ref SearchString, CaseOriginDropdownlist);
            AddSearchCriteria(unusedCase.Severity, ref SearchString, SeverityDropdownlist);
            AddSearchCriteria(unusedCase.CaseAge, ref SearchString, CaseAgeTextbox);
            AddSearchCriteria(unusedCase.SolutionNumber, ref SearchString, CaseSolutionTextbox);
            AddSearchCriteria(unusedCase.ResolvedDate, ref SearchString, ResolutionDateTextbox);
            AddSearchCriteria(unusedCase.ResolvedBy, ref SearchString, ResolvedByDropdownlist);
            AddSearchCriteria(unusedCase.FeeType, ref SearchString, BillingTypeDropdownlist);
            AddSearchCriteria(unusedCase.BillingRate, ref SearchString, BillingRateTextbox);
            AddSearchCriteria(unusedCase.BillableTime, ref SearchString, BillableTimeTextbox);
            AddSearchCriteria(unusedCase.Fee, ref SearchString, CaseFeeTextbox);

            if (SearchString == string.Empty) {
                // With no criteria entered, this single condition on Status stands in for the
                // whole search instead of an empty string.
                SearchString = Search.NEQ("Status", "-9999");
            }
            // Merges the new conditions with the earlier session string according to the selected
            // index: Add, Narrow or Replace.
            SearchString = Search.ApplyModifyCurrentListOption(this, Session[SearchStringSessionTag] as string,
                SearchString, ModifyCurrentListRadiobuttonlist.SelectedIndex);

            Session[SearchStringSessionTag] = SearchString;
        }

        /// <summary>
        /// Appends the ExtraCondition to CurrentSearchString by using AND or OR 
        /// operator depending on the current setting in the search condition radio button list.
        /// </summary>
        /// <param name="CurrentSearchString">input/output</param>
        /// <param name="ExtraCondition">input</param>
        /// <returns>Search string consisting of all search conditions so far</returns>
        private string AddToSearchString(ref string CurrentSearchString, string ExtraCondition)
        {
            // Returns the current string unchanged for an empty condition and updates the ref
            // argument in every other case. Example: "" plus A gives A; A plus B with "All" gives
            // AND(A, B), and with "Any" gives OR(A, B).
            if (ExtraCondition == string.Empty)
            {
                return CurrentSearchString;
            }

            if (CurrentSearchString == string.Empty)
            {
                CurrentSearchString = ExtraCondition;
            }
            else if (SearchConditionRadiobuttonlist.SelectedValue == "All")
            {
                CurrentSearchString = Search.AND(CurrentSearchString, ExtraCondition);
            }
            else
            {
                CurrentSearchString = Search.OR(CurrentSearchString, ExtraCondition);
            }

            return CurrentSearchString;
        }

        private void AddSearchCriteria(MxField Field, ref string SearchString, System.Web.UI.WebControls.TextBox TextboxControl)
        {
            if (TextboxControl.Text.Trim() == string.Empty)
            {
                return;
            }

            // Case age does not match its own field. It becomes a date range on the creation date
            // instead.
            if (IsSpecialCase(Field))
            {
                DoSpecialCase(Field, ref SearchString);
                return;
            }

            // User asterisks become SQL-style "%" wildcards. The value itself is not trimmed.
            string searchValue = TextboxControl.Text.Replace("*", "%");
            string FieldName = MaxData.GetFieldName(Field);
            string FieldTypeName = Field.GetType().Name;
            string ExtraCondition = string.Empty;

            if (FieldTypeName.IndexOf("MxString") > -1)
            {
                // String fields get a prefix match. For example, "net*ork" becomes LIKE
                // "net%ork%".
                ExtraCondition = Search.LIKE(FieldName, searchValue + "%");
            }

            if (FieldTypeName.IndexOf("MxDateTime") > -1)
            {
                // Date fields match a range from the parsed date to the same parsed date, which
                // gives one-day matching.
                ExtraCondition = Search.RANGE(FieldName, MaxData.ParseStringToMxDate(searchValue), MaxData.ParseStringToMxDate(searchValue));
            }

            if (FieldTypeName.IndexOf("MxDouble") > -1 || FieldTypeName.IndexOf("MxInteger") > -1)
            {
                ExtraCondition = Search.EQ(FieldName, searchValue);
            }

            // For a field type other than those above, ExtraCondition stays empty and nothing is
            // added.
            AddToSearchString(ref SearchString, ExtraCondition);
        }


        private void AddComplexSearchCriteria(String sComplexFieldName, ref string SearchString, System.Web.UI.WebControls.TextBox TextboxControl)
        {
            if (TextboxControl.Text.Trim() == string.Empty)
            {
                return;
            }

            // Only ParentName and ContactName, compared case-insensitively, are accepted. Any
            // other name adds nothing.
            if (sComplexFieldName.ToUpper().CompareTo("PARENTNAME") != 0 && sComplexFieldName.ToUpper().CompareTo("CONTACTNAME") != 0)
                return;

            string searchValue = TextboxControl.Text.Replace("*", "%");
            
            // Trailing "%" characters are trimmed before one is appended, so "abc*" becomes "abc%"
            // rather than "abc%%".
            string ExtraCondition =
                Search.LIKE(sComplexFieldName, searchValue.TrimEnd("%".ToCharArray()) + "%");

            AddToSearchString(ref SearchString, ExtraCondition);
        }

        private void AddSearchCriteria(MxField Field, ref string SearchString, System.Web.UI.WebControls.DropDownList DropdownlistControl)
        {
            // The blank item inserted in AssignControl gives an empty value, which means no
            // condition.
            if (DropdownlistControl.SelectedValue.Trim() == string.Empty)
            {
                return;
            }

            // A selected option always becomes an exact match on its value.
            string ExtraCondition = Search.EQ(MaxData.GetFieldName(Field), DropdownlistControl.SelectedValue);
            AddToSearchString(ref SearchString, ExtraCondition);
        }

        private void AddSearchCriteria(int UdfId, ref string SearchString, System.Web.UI.WebControls.TextBox TextboxControl)
        {
            string ExtraCondition = string.Empty;
            const string SearchStringFormat = @"EQ(UDF, ""{0}"", ""{1}"")";

            CSCase unusedCase = new CSCase();
            unusedCase.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());

            // Get UDF Definitions from session
            UdfDefinitionList udfDefinitionList =
                (UdfDefinitionList)Session[UDFSessionID.DefineSystemUDFSessionID(unusedCase.Key)];

            // Retrieve matching UDF
            UdfDefinition udfDefinition = null;
            // Takes the first definition whose type ID equals the requested base type, TABLE or
            // TABLEMENU.
            foreach (UdfDefinition udf in udfDefinitionList)
            {
                if (UdfId == udf.TypeId)
                {
                    udfDefinition = udf;
                    break;
                }
            }

            if (udfDefinition == null || udfDefinition.Field == null)
            {
                return;
            }

            // Create search string
            MxTable table = (MxTable)udfDefinition.Field;
            // Every selected table value must match. For values v1 and v2 under key k, the
            // condition is AND(EQ(UDF, "k", "v1"), EQ(UDF, "k", "v2")). With no items, nothing is
            // added.
            if (table.Items != null && 0 < table.Items.Count)
            {
                foreach (Option option in table.Items)
                {
                    string searchValue = string.Format(SearchStringFormat, udfDefinition.Key, option.FieldValue);
                    if (ExtraCondition == string.Empty)
                    {
                        ExtraCondition = searchValue;
                    }
                    else
                    {
                        ExtraCondition = Search.AND(ExtraCondition, searchValue);
                    }
                }

                AddToSearchString(ref SearchString, ExtraCondition);
            }
        }

        private bool IsSpecialCase(MxField Field)
        {
            // The comparison is case-insensitive against the field's configured name.
            string FieldName = MaxData.GetFieldName(Field).ToUpper();

            if (FieldName == "CASEAGE")
            {
                return true;
            }
            return false;
        }

        private void DoSpecialCase(MxField Field, ref string SearchString)
        {
            string FieldName = MaxData.GetFieldName(Field).ToUpper();

            if (FieldName == "CASEAGE")
            {
                string strAge = CaseAgeTextbox.Text;
                string Option = CaseAgeDropdownlist.SelectedValue;

                // Calculate days, hours, and minutes due to Option.
                double age = Convert.ToDouble(strAge);
                // Add a small number to compensate for the inaccuracy of real numbers.
                age += 0.04999;
                int days = 0;
                int hours = 0;
                int minutes = 0;
                switch (Option)
                {
                    case "H":
                        // The cast applies to age before the division, so integer division and
                        // remainder work on the whole hours.
                        days = (int)age / 24;
                        hours = (int)age % 24;
                        minutes = (int)(age * 60) % 60;
                        break;
                    case "D":
                        days = (int)age;
                        hours = (int)(age * 24) % 24;
                        minutes = (int)(age * 24 * 60) % 60;
                        break;
                    case "M":
                        // A month counts as 30 days and a year as 365 days. These two units set no
                        // minutes.
                        days = (int)(age * 30);
                        hours = (int)(age * 30 * 24) % 24;
                        break;
                    case "Y":
                        days = (int)(age * 365);
                        hours = (int)(age * 365 * 24) % 24;
                        break;
                }

                // Subtracts the computed days, hours and minutes from the current time to get the
                // lower bound. An option outside H, D, M and Y leaves every part at zero.
                DateTime earlier = DateTime.Now.AddDays(-1 * days).AddHours(-1 * hours).AddMinutes(-1 * minutes);
                DateTime now = DateTime.Now;

                // Create range-condition search string.
                CSCase unusedCase = new CSCase();
                unusedCase.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
                // The range runs from that earlier time to now on the creation date field, and it
                // is joined like any other condition.
                AddToSearchString(ref SearchString, Search.RANGE(MaxData.GetFieldName(unusedCase.CreationDate),
                    MaxData.ParseDateTimeToMxDateTime(earlier), MaxData.ParseDateTimeToMxDateTime(now)));
            }
        }

        private void AddAbEntryKeys(ref string SearchString, System.Web.UI.WebControls.TextBox TextboxControl, Boolean ContactSearch)
        {
            string strName = TextboxControl.Text.Trim();
            string OneSearchString = "";
            string AllSearchString = "";
            int i = 0;

            if (strName == string.Empty)
            {
                return;
            }

            AbEntryAccess maxAbEntry = (AbEntryAccess)m_maxAb.CreateAbEntryAccess(LoginString);

            strName = Server.HtmlDecode(strName).Replace("\"", "\\\"") + "%";

            if (!ContactSearch)
            {
                OneSearchString = Search.AND(Search.LIKE("CompanyName", strName), Search.EQ("AbEntryType", "Company"));
                OneSearchString = Search.OR(OneSearchString, Search.AND(Search.LIKE("LastName", strName), Search.EQ("AbEntryType", "Individual")));
            }
            else
            {
                OneSearchString = Search.AND(Search.LIKE("LastName", strName), Search.EQ("AbEntryType", "Contact"));
            }

            AbEntryList entryList = maxAbEntry.ReadList(OneSearchString);
            foreach (AbEntry entry in entryList)
            {
                OneSearchString = "";
                if (!ContactSearch)
                {
                    OneSearchString = Search.KEY(entry.Key);
                }
                else
                {
                    OneSearchString = Search.EQ("ContactKey", entry.Key);
                }

                if (i++ > 0)
                {
                    AllSearchString = Search.OR(AllSearchString, OneSearchString);
                }
                else
                {
                    AllSearchString = OneSearchString;
                }
            }

            AddToSearchString(ref SearchString, AllSearchString);
        }

        /// <summary>
        /// On Cancel Button click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            // Closes without a result, and this handler writes nothing to session, so the previous
            // search string is kept.
            JavaScript.CloseWindow(this);
        }
        #endregion
    }
}
