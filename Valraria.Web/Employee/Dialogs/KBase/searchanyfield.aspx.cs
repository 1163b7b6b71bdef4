/*
 * Runs a knowledge-base article search dialog: on the first load it fills the filter controls, and
 * on OK it turns the chosen filters into one search expression kept in session. Labels load in
 * OnInit, before Page_Load, and Page_Load refuses to render without the string resource manager,
 * asking the opener to close instead. Product and category filters come from user-defined field
 * tables stored in Session["KbUDFs"], and their definition keys survive postbacks in ViewState.
 * The new expression is merged with the previous session search by the Add, Narrow or Replace
 * choice, and a startup script then submits and closes the dialog.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Valraria.Data;
using Valraria.Employee.StaticClasses;

namespace Valraria.Employee.Dialogs.KBase
{
    /// <summary>
    /// The protected interfaceString fields stay empty strings when no resource manager is in
    /// session, because SetInterfaceStrings returns before assigning them.
    /// </summary>
    public class SearchAnyField : Page, IRequiresSessionState
    {
        private Valraria.Administrator.StrResourceMgr m_StrResMgr;
        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringArtDetails = "";
        protected string interfaceStringArtDescription = "";
        protected string interfaceStringTitle = "";
        protected string interfaceStringArtContent = "";
        protected string interfaceStringArtNum = "";
        protected string interfaceStringFileType = "";
        protected string interfaceStringStatus = "";
        protected string interfaceStringOwner = "";
        protected string interfaceStringCreator = "";
        protected string interfaceStringLastModify = "";
        protected string interfaceStringKeyword = "";
        protected string interfaceStringProdServ = "";
        protected string interfaceStringCategories = "";
        protected string interfaceStringModifyCurrList = "";

        /// <summary>
        /// Runs from OnInit, so labels are set before Page_Load. Returning early leaves m_StrResMgr
        /// null, and Page_Load treats that as unauthorized and closes the dialog.
        /// </summary>
        private void SetInterfaceStrings()
        {
            m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
            if (m_StrResMgr == null)
                return;
            interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_KB_SEARCH_DIALOG_TITLE");
            interfaceStringArtDetails = m_StrResMgr.GetString(-1, "GEN_KB_ART_DETAILS");
            interfaceStringArtDescription = m_StrResMgr.GetString(-1, "GEN_KB_ART_DESCRIPTION");
            interfaceStringTitle = m_StrResMgr.GetString(-1, "FLD_KB_TITLE");
            interfaceStringArtContent = m_StrResMgr.GetString(-1, "GEN_KB_ART_CONTENT");
            interfaceStringArtNum = m_StrResMgr.GetString(-1, "FLD_KB_ART_NUM");
            interfaceStringFileType = m_StrResMgr.GetString(-1, "FLD_KB_FILE_TYPE");
            interfaceStringStatus = m_StrResMgr.GetString(-1, "FLD_KB_STATUS");
            interfaceStringOwner = m_StrResMgr.GetString(-1, "FLD_KB_OWNER");
            interfaceStringCreator = m_StrResMgr.GetString(-1, "FLD_KB_CREATOR");
            interfaceStringLastModify = m_StrResMgr.GetString(-1, "FLD_KB_LAST_MODIFIED");
            interfaceStringKeyword = m_StrResMgr.GetString(-1, "FLD_KB_KEYWORD");
            interfaceStringProdServ = m_StrResMgr.GetString(-1, "FLD_KB_PROD_SERV");
            interfaceStringCategories = m_StrResMgr.GetString(-1, "FLD_KB_CATEGORIES");
            interfaceStringModifyCurrList = m_StrResMgr.GetString(-1, "GEN_KB_MODIFY_CURR_LIST");

            // Button strings
            btnCancel1.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
            btnOK1.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");

            // Binding runs only after every label is assigned, so data-binding expressions on the
            // page read the loaded strings rather than the empty defaults.
            this.DataBind();
        }

        protected HtmlInputHidden currMode;
        protected HtmlInputHidden sUdfName;
        protected HtmlInputHidden sProductValue;
        protected HtmlInputHidden sCategoryValue;
        protected HtmlInputHidden keyValue;
        protected TextBox txtArticleNumber;
        protected DropDownList txtFileType;
        protected DropDownList cmbStatus;
        protected DropDownList cmbOwner;
        protected DropDownList txtCreator;
        protected Valraria.Web.UI.MaxDatePicker txtLastModified;
        protected Table tableDetails;
        protected TextBox txtTitle;
        protected TextBox txtKeywords;
        protected TextBox txtProduct;
        protected Button btnProduct;
        protected TextBox txtCategory;
        protected Button btnCategory;
        protected Table tableDescription;
        protected RadioButtonList ModifyCurrentListOptions;
        protected Button btnOK1;
        protected Button btnCancel1;
        protected Table TableButtonsInfo;
        protected Table TableArticleInfo;
        protected Panel panelInfo;
        protected Panel panelButtons;
        protected HtmlInputHidden iType;
        protected HtmlInputHidden curAction;
        protected HtmlForm Form1;
        /// <summary>
        /// Value of the blank first item in each drop-down. IsEmpty(DropDownList) compares against
        /// it to tell that no criterion was picked.
        /// </summary>
        private const string NoValue = "GF98234HG9234HG90812RHV9284G39G2H3298P4GFB392184F80943";
        private string LoginString;
        private AddressBookMaster m_Ab;
        private ArticleAccess oArticleAccess;
        private DetailFieldAccess oUDFAcc;
        private Valraria.Data.UserAccess uAccess;
        private OptionAccess oOptAccess;
        private string PortalRootName;
        private User oUser;
        private Article oArticle;
        /// <summary>
        /// Set on a first load in ReadArticleUDFs and kept in ViewState, so that postbacks can
        /// rebuild the product button's click script.
        /// </summary>
        private string ProductUDFKey;
        /// <summary>
        /// Category counterpart of ProductUDFKey: set on a first load, restored from ViewState on
        /// postback, and used for the category button's script.
        /// </summary>
        private string CategoryUDFKey;
        private string SearchString;
        /// <summary>
        /// Only assigned in ReadArticleUDFs. AddListToSearch reads the same session entry through
        /// the literal "KbUDFs".
        /// </summary>
        private string UDFDefListSessionID;
        /// <summary>
        /// Session key of the last search expression. AssignMCL checks it to decide whether Narrow
        /// can be offered, and btnOK1_Click merges with it and then overwrites it.
        /// </summary>
        private const string SearchStringSessionTag = "_kb_searchstring";
        /// <summary>
        /// Not persisted: AssignMCL recomputes it on every request before it is read.
        /// </summary>
        private bool IsNarrowListDisabled;

        /// <summary>
        /// Typed view of the request's profile object, cast from Context.Profile on each access.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get 
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }
        /// <summary>
        /// Typed view of the running application object, cast from Context.ApplicationInstance on
        /// each access.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Sets up data access for the logged-in user on every request, then either fills the
        /// controls (first load) or restores state (postback). After that it rewires the UDF
        /// buttons in both cases.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
		{
            try
            {
                // m_StrResMgr was set in OnInit, so a null here means the session holds no
                // resource manager.
                if (m_StrResMgr == null)
                    throw new System.UnauthorizedAccessException();
                LoginString = UserAccess.CheckLogin(this);
                m_Ab = (AddressBookMaster)Session["maxAb"];
                Valraria.Employee.Images.SetPortalFolderName(Session["PortalRootName"].ToString());
                oUser = (User)Session["loggedInUser"];
                uAccess = m_Ab.CreateUserAccess(LoginString);
                oArticleAccess = m_Ab.CreateArticleAccess(LoginString);
                oUDFAcc = m_Ab.CreateDetailFieldAccess(LoginString);
                oOptAccess = m_Ab.CreateOptionAccess(LoginString);
                // Seeds the option access with the user list cached in session, then stores the
                // list back, so later requests reuse one sorted list.
                oOptAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
                Session["__optionAccessUserCache"] = oOptAccess.GetSortedUserList();
                PortalRootName = Session["PortalRootName"].ToString();

                // Sets the hand cursor on both UDF buttons, as AssignUDFButtons also does with its
                // own style attribute.
                btnCategory.Style.Add("Cursor", "Hand");
                btnProduct.Style.Add("Cursor", "Hand");

                oArticle = new Article();
                oArticle.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());

                // Runs before the first-load branch because the radio items and the Narrow
                // disabling script are needed on every request.
                AssignMCL();

                if (!IsPostBack)
                {
                    PrepareArticleCombos(oArticle);
                    ReadArticleUDFs(oArticle);
                }
                else if (IsPostBack)
                {
                    // Keys saved by ReadArticleUDFs on the first load; without them the buttons'
                    // scripts would carry an empty defkey.
                    ProductUDFKey = ViewState["ProductUDFKey"] as string;
                    CategoryUDFKey = ViewState["CategoryUDFKey"] as string;
                    if (sProductValue != null)
                    {
                        // The visible text boxes are refilled from the posted hidden fields, so
                        // the button scripts built next embed the current product and category
                        // texts.
                        txtProduct.Text = sProductValue.Value.ToString();
                    }
                    if (sCategoryValue != null)
                    {
                        txtCategory.Text = sCategoryValue.Value.ToString();
                    }
                }
                // Placed after both branches so the scripts use the keys, fresh or restored, and
                // the refreshed texts.
                AssignUDFButtons(btnProduct, ProductUDFKey, oArticle.Key);
                AssignUDFButtons(btnCategory, CategoryUDFKey, oArticle.Key);
                btnCancel1.Attributes.Add("onclick", " window_close(); ");
                JavaScript.SetDefaultButton(this, btnOK1.ID);
            }
            catch (System.UnauthorizedAccessException)
            {
                // Returns '1' to the opener and closes the dialog instead of showing the form.
                string script = "window.returnValue = '1'; window_close('1');";
                this.Page.RegisterStartupScript("", SessionVars.ScriptEnclose(script));
            }
		}

        /// <summary>
        /// Builds the client click handler that opens the UDF table editor. Placeholder {2} is the
        /// button ID without its first three characters, so btnProduct gives 'Product' and
        /// btnCategory gives 'Category'. An ID shorter than three characters would throw. Both
        /// current texts are JavaScript-encoded and the article key is URL-encoded before
        /// insertion.
        /// </summary>
        private void AssignUDFButtons(System.Web.UI.WebControls.Button img, string key, string sArticleKey)
        {
            string click = "showUDFItems('{0}/Dialogs/UDF/EditTableUDF.aspx?defkey={1}&entryKey={5}','{2}','{3}','{4}');";
            click = string.Format(click, PortalRootName, key, img.ID.Substring(3), HttpUtility.JavaScriptStringEncode(txtProduct.Text), HttpUtility.JavaScriptStringEncode(txtCategory.Text), Server.UrlEncode(sArticleKey));
            img.Attributes.Add("onclick", click);
            img.Attributes.Add("style", "cursor:hand");
        }

        /// <summary>
        /// Builds the Add, Narrow and Replace choice at indexes 0, 1 and 2 and restores the
        /// previously used index. Narrow is disabled whenever no earlier search string is in
        /// session.
        /// </summary>
        private void AssignMCL()
        {
            if (Session[SearchStringSessionTag] == null || Session[SearchStringSessionTag] as string == string.Empty)
            {
                // Checked before the postback return because the disabling script is a literal
                // control that has to be added to each response again.
                DisableNarrowListOption();
            }

            // On postback the radio items and their selection come back from view state, so they
            // are not added again.
            if (IsPostBack)
                return;

            ModifyCurrentListOptions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_KB_ADD_SERACH_RESULT"), "Add"));
            ModifyCurrentListOptions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_KB_NARROW_LIST"), "Narrow"));
            ModifyCurrentListOptions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_KB_REPLACE_LIST"), "Replace"));

            int i = SessionVars.GetPreviouslySelectedMCLItemIndex(Session);
            // When Narrow is unavailable, a remembered index 1 falls back to 2 (Replace): a stored
            // 1 becomes 2, while 0 and 2 stay as they are.
            if (IsNarrowListDisabled && i == 1) 
                i = 2;
            ModifyCurrentListOptions.SelectedIndex = i;
        }

        /// <summary>
        /// Disables the second radio input and its parent on the client. The id ClientID + "_1"
        /// addresses item index 1, which AssignMCL fills with Narrow.
        /// </summary>
        private void DisableNarrowListOption()
        {
            IsNarrowListDisabled = true;
            this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(
                "document.getElementById('" + ModifyCurrentListOptions.ClientID + "_1" + "').disabled=true;" +
                "document.getElementById('" + ModifyCurrentListOptions.ClientID + "_1" + "').parentNode.disabled = true;"
                )));
        }

		/// <summary>
		/// Loads the UDF definitions for the article and caches them in session for
		/// AddListToSearch. It then records the product and category definition keys in ViewState.
		/// </summary>
		private void ReadArticleUDFs(Article article) 
		{
            UDFDefListSessionID = "KbUDFs";
            UdfDefinitionList udfList = oUDFAcc.ReadUdfDefinitionAndUdfList(article.Key, true);
            Session[UDFDefListSessionID] = udfList;
            
            if (IsPostBack)
                return;
            
            foreach (UdfDefinition udf in udfList)
            {
                try
                {
                    // When several definitions share a type, the loop keeps the key of the last
                    // one it meets.
                    if (udf.TypeId == (int)MxUdfType.KbArticleProdServ)
                    {                          
                        ProductUDFKey = udf.Key.ToString();
                    }
                    else if (udf.TypeId == (int)MxUdfType.KbArticleCategories)
                    {
                        CategoryUDFKey = udf.Key.ToString();
                    }
                }
                catch { }
            }
            // Saved to ViewState because these fields are rebuilt empty on each request, and
            // Page_Load reads them back on postback.
            ViewState["ProductUDFKey"] = ProductUDFKey;
            ViewState["CategoryUDFKey"] = CategoryUDFKey;
		}
        
        /// <summary>
        /// Binds option rows by FieldValue and DisplayValue, then inserts the blank NoValue item at
        /// index 0, so the default selection adds no criterion.
        /// </summary>
        private void BindCombo(DropDownList combo, OptionList optList)
        {
            combo.DataSource = optList;
            combo.DataValueField = "FieldValue";
            combo.DataTextField = "DisplayValue";
            combo.DataBind();
            AddNoValueItem(combo);
        }

		/// <summary>
		/// Fills Owner, Status, file type and Creator in that order. An exception stops the
		/// sequence where it happens, and the page still loads with the controls already filled.
		/// </summary>
		private void PrepareArticleCombos(Article article) 
		{
            try
            {
                BindCombo(cmbOwner, oOptAccess.ReadSearchList(article.Owner));
                BindCombo(cmbStatus, oOptAccess.ReadSearchList(article.Status));
                FillExtensionCombo(ref txtFileType);
                BindCombo(txtCreator, oOptAccess.ReadSearchList(article.Creator));
            }
            catch {}
		}

        /// <summary>
        /// Fills the file-type list from the KnowledgeBaseDocumentTypeFilterItems app setting,
        /// written as "ext,Description" entries separated by '|'. The value becomes "." plus the
        /// lower-cased extension; for example "PDF,Adobe Document" gives value ".pdf" and text
        /// "Adobe Document".
        /// </summary>
        private void FillExtensionCombo(ref DropDownList ddl)
        {
            ddl.Items.Clear();
            // Adds the blank NoValue item by hand because this list is not filled through
            // BindCombo.
            ddl.Items.Add(new ListItem("", NoValue));
            string reciteList = "";
            try
            {
                reciteList = System.Configuration.ConfigurationSettings.AppSettings["KnowledgeBaseDocumentTypeFilterItems"];
            }
            catch (System.Exception) { reciteList = ""; }
            if (reciteList != null && 0 < reciteList.Length)
            {
                string[] a = reciteList.Split("|".ToCharArray());
                foreach (string s in a)
                {
                    string sT = s.Trim();
                    if (0 < sT.Length)
                    {
                        int iC = sT.IndexOf(",");
                        // The comma must sit past index 1 and have text after it, so "ab,Text" is
                        // kept while "a,Text" and "pdf," are skipped.
                        if (1 < iC && sT.Length > iC + 1)
                        {
                            string sExt = "." + sT.Substring(0, iC).ToLower();
                            string sDes = sT.Substring(iC + 1, sT.Length - (iC + 1)).Trim();
                            ddl.Items.Add(new ListItem(sDes, sExt));
                        }
                    }
                }
            }
        }
		
		#region Web Form Designer generated code
		/// <summary>
		/// SetInterfaceStrings runs first so labels and m_StrResMgr exist before the handler is
		/// wired and before Page_Load checks them.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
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
            this.btnOK1.Click += new System.EventHandler(this.btnOK1_Click);
		}
		#endregion

        /// <summary>
        /// Rebuilds SearchString from scratch, ANDing one term for each filled filter. It then
        /// merges the result with the stored search and triggers the client submit.
        /// </summary>
        private void btnOK1_Click(object sender, System.EventArgs e) 
        {
            SearchString = "";
            // An unparsable date has already raised an alert; returning here skips the startup
            // script, so the dialog stays open.
            if (!AddDateToSearch(txtLastModified, "LastModifyDate"))
                return;

            AddToSearch(txtArticleNumber, "ArticleNumber");
            AddToSearch(txtFileType, "Extension");
            AddToSearch(cmbStatus, "Status");
            AddToSearch(cmbOwner, "Owner");
            AddToSearch(txtCreator, "Creator");
            AddToSearch(txtTitle, "Name");
            AddToSearch(txtKeywords, "KeyWords");
            AddListToSearch(txtProduct, "Product", (int)MxUdfType.KbArticleProdServ);
            AddListToSearch(txtCategory, "Category", (int)MxUdfType.KbArticleCategories);

            // With no criteria at all, the expression becomes a LastModifyDate range from
            // 1900-01-01 to 2999-01-01.
            if (SearchString == string.Empty)
                SearchString = Search.RANGE("LastModifyDate", "1900-01-01", "2999-01-01");

            // The selected index carries the user's choice in the order set up by AssignMCL: 0
            // Add, 1 Narrow, 2 Replace.
            SearchString = Search.ApplyModifyCurrentListOption(this,
                                Session[SearchStringSessionTag] as string, 
                                SearchString, 
                                ModifyCurrentListOptions.SelectedIndex);

            // Replaces the stored expression, so the next dialog opening merges with this result.
            Session.Add(SearchStringSessionTag, SearchString);

            SessionVars.SetPreviouslySelectedMCLItemIndex(Session, ModifyCurrentListOptions.SelectedIndex);

            RegisterStartupScript("submitAndClose", SessionVars.ScriptEnclose("doSubmit();"));
        }

        /// <summary>
        /// Trims before comparing, so a value of spaces only counts as empty. A null string would
        /// throw here.
        /// </summary>
        private bool IsEmpty(string s) { return s.Trim().CompareTo(string.Empty) == 0; }
        private bool IsEmpty(TextBox tBox) { return IsEmpty(tBox.Text); }
        private bool IsEmpty(System.Web.UI.WebControls.DropDownList ddl) { return ddl.SelectedValue.CompareTo(NoValue) == 0; }

        private void AddNoValueItem(System.Web.UI.WebControls.DropDownList ddl)
        {
            ddl.Items.Insert(0, new ListItem("", NoValue));
        }

        /// <summary>
        /// Adds an equality term only for non-blank text.
        /// </summary>
        private void AddToSearch(TextBox tBox, string SearchKeyword)
        {
            if (!IsEmpty(tBox))
            {
                if (SearchKeyword.CompareTo("Owner") == 0)
                {
                    string s = MaxData.GetUserIDByKey(this, uAccess, tBox.Text);
                    ConcatenateSearchString(Search.EQ(SearchKeyword, s));
                    return;
                }
                // Each * the user types becomes %, so "net*" is searched as "net%".
                string fixedSearchString = tBox.Text.Replace("*", "%");
                ConcatenateSearchString(Search.EQ(SearchKeyword, fixedSearchString));
            }
        }

        /// <summary>
        /// Returns false only when parsing fails, after alerting the user. Blank text adds nothing
        /// and returns true.
        /// </summary>
        private bool AddDateToSearch(System.Web.UI.WebControls.TextBox oTextBox, string sKeyword)
        {
            if (oTextBox.Text != "")
            {
                try
                {
                    // Both bounds come from parsing the same text, so the range starts and ends at
                    // one parsed date value.
                    string sSearchString = MaxData.ParseStringToMxDate(oTextBox.Text);
                    string sDateSave = MaxData.ParseStringToMxDate(oTextBox.Text);
                    ConcatenateSearchString(Search.RANGE(sKeyword, sSearchString, sDateSave));
                }
                catch
                {
                    SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_EXP_KB_INVALID_LAST_MODIFY"));
                    // do not close the dialog
                    return false;
                }
            }
            return true;
        }

        private void AddToSearch(DropDownList ddl, string SearchKeyword)
        {
            if (!IsEmpty(ddl))
            {
                ConcatenateSearchString(Search.EQ(SearchKeyword, ddl.SelectedValue));
            }
        }

        /// <summary>
        /// Builds an OR group from the items of every UDF table whose type matches udfId, then ANDs
        /// the group onto the earlier terms. It reads the table items in Session["KbUDFs"], so the
        /// list has to have been cached there by ReadArticleUDFs.
        /// </summary>
        private void AddListToSearch(TextBox tBox, string SearchKeyword, int udfId)
        {
            UdfDefinitionList udfList = (UdfDefinitionList) Session["KbUDFs"];
            // The earlier terms are set aside so that ConcatenateSearchStringUsingOR starts the
            // group from an empty string. For items A and B after earlier terms P, the result is
            // AND(P, OR(EQ A, EQ B)).
            string priorSearch = SearchString;
            SearchString = "";
            foreach (UdfDefinition udf in udfList)
            {
                if (udf.TypeId == udfId)
                {
                    MxTable udfTable = (MxTable)udf.Field;
                    // A matching definition without a table ends the scan of the remaining
                    // definitions.
                    if (udfTable == null)
                        break;
                    for (int i = 0; i < udfTable.Items.Count; i++)
                    {
                        // Each selected item is ORed with the other selected items, and the group
                        // is then ANDed onto the query built so far.
                        ConcatenateSearchStringUsingOR(Search.EQ(SearchKeyword, udfTable.Items[i].FieldValue));
                    }
                }
            }
            string itemsSearch = SearchString;
            SearchString = priorSearch;
            // No matching items leaves the earlier search unchanged.
            if (!IsEmpty(itemsSearch))
                ConcatenateSearchString(itemsSearch);
        }

        /// <summary>
        /// The first term becomes the whole string, and each later term is wrapped as OR(current,
        /// term).
        /// </summary>
        private void ConcatenateSearchStringUsingOR(string ComparisonString)
        {
            if (IsEmpty(SearchString))
            {
                SearchString = ComparisonString;
                return;
            }
            SearchString = Search.OR(SearchString, ComparisonString);
        }

        /// <summary>
        /// The first term becomes the whole string, and each later term is wrapped as AND(current,
        /// term), so terms nest from the left.
        /// </summary>
        private void ConcatenateSearchString(string ComparisonString)
        {
            if (IsEmpty(SearchString))
            {
                SearchString = ComparisonString;
                return;
            }
            SearchString = Search.AND(SearchString, ComparisonString);
        }

    }
}
