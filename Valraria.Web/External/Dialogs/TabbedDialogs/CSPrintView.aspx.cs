/*
 * Renders a read-only printable summary of one case, picked by the "key" request value. On first
 * load Page_Load calls LoadForm, which reads the case and its user-defined and system field
 * definitions, fills the key-field dropdown, then writes labels, an HTML details table and a
 * key-field table. Changing the dropdown stores the choice in session under
 * "LastSelectedKeyFieldList" and reruns LoadForm, which reapplies that stored choice when it
 * refills the dropdown. The string resource manager is taken from session in OnInit, before
 * Page_Load first uses it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;

using Valraria.Web;
using Valraria.Web.UI;
using Valraria;
using Valraria.Data;
using Valraria.External.Dialogs.TabbedDialogs.Tabs;
using Valraria.Administrator;

namespace Valraria.External.Dialogs.TabbedDialogs
{
	/// <summary>
	/// Displays a printable view of a case.
	/// </summary>
	public class CSPrintView : MaxData, System.Web.SessionState.IRequiresSessionState
	{
		protected string interfaceStringDialogTitle = "";
		/// <summary>
		/// Set on every request by SetInterfaceStrings; being protected, these can be read from the
		/// page markup.
		/// </summary>
		protected string interfaceStringPrint = "";
		protected string interfaceStringCaseDescription = "";
		protected string interfaceStringKeyFldFor = "";
		protected string interfaceStringCaseDetails = "";

		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;

		protected System.Web.UI.WebControls.Label labelCompany;
		protected System.Web.UI.WebControls.Label fieldCompany;
		protected System.Web.UI.WebControls.Label labelContact;
		protected System.Web.UI.WebControls.Label fieldContact;
		protected System.Web.UI.WebControls.Label labelNumber;
		protected System.Web.UI.WebControls.Label fieldNumber;
		protected System.Web.UI.WebControls.Label labelElapsedTime;
		protected System.Web.UI.WebControls.Label fieldElapsedTime;
		protected System.Web.UI.WebControls.Label labelProduct;
		protected System.Web.UI.WebControls.Label fieldProduct;
		protected System.Web.UI.WebControls.Label labelCategory;
		protected System.Web.UI.WebControls.Label fieldCategory;
		protected System.Web.UI.WebControls.Label labelSubject;
		protected System.Web.UI.WebControls.Label fieldSubject;
		protected System.Web.UI.WebControls.Label labelDescription;
		protected System.Web.UI.WebControls.PlaceHolder fieldDescription;
		protected System.Web.UI.WebControls.Label lblKeyFieldsLabel;
		protected System.Web.UI.WebControls.DropDownList ddKeyFields;
		protected System.Web.UI.WebControls.Label labelKeyFields;
		protected System.Web.UI.WebControls.Label labelCaseDetails;

		protected System.Web.UI.WebControls.Panel panelViewBasicInfo;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// Loaded from session in InitializeComponent; every GetString call in this page needs it
		/// to be non-null.
		/// </summary>
		private Valraria.Administrator.StrResourceMgr m_StrResMgr;
		protected System.Web.UI.WebControls.TextBox labelNotes;
		protected System.Web.UI.WebControls.Label labelArticleNumber;
		protected System.Web.UI.WebControls.Label fieldArticleNumber;
		protected System.Web.UI.WebControls.Label labelArticleTitle;
		protected System.Web.UI.WebControls.Label fieldArticleTitle;

		/// <summary>
		/// Filled by LoadForm on each request that calls it; GetUDFValueFromSession searches these
		/// two lists, so LoadForm must run before the view methods.
		/// </summary>
		private UdfDefinitionList udfDefList;
		private UdfDefinitionList sysUdfDefList;
		private UdfAccess eUdfAccess;
		private Valraria.Data.UserAccess userAccess;
		private Valraria.Data.GroupAccess groupAccess;
		private Valraria.Data.OptionAccess optAccess;

		/// <summary>
		/// First case returned by the key search in LoadForm.
		/// </summary>
		private Valraria.Data.CSCase CurrentCase;

		/// <summary>
		/// Counter that gives each key field value cell a unique id.
		/// </summary>
		private int randomX = 0;

		/// <summary>
		/// Each member to the ASP Content page gets auto-mapped out to an object, like MasterPage, Profile, ApplicationInstance, etc.
		/// This one maps the default profile
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				// Direct cast, so a profile of another type throws InvalidCastException instead of
				// returning null.
				return (System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		}

		/// <summary>
		/// Gets the current global.asax from the Context Object
		/// </summary>
		protected new ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}//end ApplicationInstance

		/// <summary>
		/// Sets interface strings.
		/// </summary>
		private void SetInterfaceStrings()
		{
			pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_CS_PRINT_VIEW_DIALOG_TITLE");
			interfaceStringPrint = m_StrResMgr.GetString(-1, "GEN_ABOOK_PRINT_VIEW_PRINT");

			interfaceStringCaseDescription = m_StrResMgr.GetString(-1, "GEN_CS_CASE_DESCRIPTION");
			interfaceStringKeyFldFor = m_StrResMgr.GetString(-1, "FLD_CS_KEY_FLD_FOR");
			interfaceStringCaseDetails = m_StrResMgr.GetString(-1, "GEN_CS_CASE_DETAILS");
		}

		/// <summary>
		/// Handles the Page_Load event for the page.
		/// </summary>
		/// <param name="sender">Standard.</param>
		/// <param name="e">Standard.</param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Runs before the key check, so the title text is set even when no key is given.
			this.SetInterfaceStrings();

			// Without a key nothing is read from the database and the fields stay empty.
			if (Request["key"] == null)
			{
				return;
			}

			// On postback the labels keep their view state; the dropdown's SelectedIndexChanged
			// handler calls LoadForm itself.
			if (!IsPostBack)
			{
				this.LoadForm();
			}
		}

		/// <summary>
		/// Loads the case and its fields and fills the form.
		/// </summary>
		private void LoadForm()
		{
			// Open the Database
			this.OpenDB();

			// Indexing with [0] needs the search to return at least one case; an unknown key fails
			// here.
			CurrentCase = this.Master.CreateCSCaseAccess(LoginString).ReadList(Search.KEY(Request["key"]))[0];

			DBRead DBReader = new DBRead(this, Master, LoginString, "CaseUDFs");
			udfDefList = DBReader.GetUdfDefList(CurrentCase.Key, true, true);
			sysUdfDefList = DBReader.GetSysUdfDefList(CurrentCase.Key, true, true);

			eUdfAccess = this.Master.CreateUdfAccess(LoginString);
			optAccess = this.Master.CreateOptionAccess(LoginString);
			userAccess = this.Master.CreateUserAccess(LoginString);
			groupAccess = this.Master.CreateGroupAccess(LoginString);

			// Must run before BasicInfo_View, because KeyFields_View reads
			// ddKeyFields.SelectedValue.
			this.FillKeyFieldDropdown();

			this.BasicInfo_View();
		}

        /// <summary>
        /// Shows the basic info tab.
        /// </summary>
        private void BasicInfo_View()
        {
			labelCompany.Text = CurrentCase.ParentName.FieldLabel + ": ";
			// Values are HTML-encoded because Label.Text is rendered as raw HTML.
			fieldCompany.Text = Server.HtmlEncode(CurrentCase.ParentName.Value);
	
			labelContact.Text = CurrentCase.ContactName.FieldLabel + ": ";
			// An empty contact shows the resource string instead of a blank.
			if (CurrentCase.ContactName.Value != "")
				fieldContact.Text = Server.HtmlEncode(CurrentCase.ContactName.Value);
			else
				fieldContact.Text = m_StrResMgr.GetString(-1, "FLD_OPPT_UNASSIGNED");

			labelNumber.Text = CurrentCase.CaseNumber.FieldLabel + ": ";
			fieldNumber.Text = Server.HtmlEncode(CurrentCase.CaseNumber.Value);	

			labelElapsedTime.Text = CurrentCase.ElapsedTime.FieldLabel  + ": ";
			fieldElapsedTime.Text = Server.HtmlEncode(CurrentCase.ElapsedTime.ToFriendlyString(GetPortalCultureString(this.Page)));

			// Product and category values come from the system field list by ID; only their labels
			// come from CurrentCase.
			MyUdf ProductUDF = UdfManager.GetMyUdfByID(sysUdfDefList, 60028);
			labelProduct.Text = CurrentCase.Product.FieldLabel + ": ";
			fieldProduct.Text = Server.HtmlEncode(ProductUDF.DisplayValue);
																		 
			MyUdf CategoryUDF = UdfManager.GetMyUdfByID(sysUdfDefList, 60025);
			labelCategory.Text = CurrentCase.Category.FieldLabel + ": ";
			fieldCategory.Text = Server.HtmlEncode(CategoryUDF.DisplayValue);
	
			labelSubject.Text = CurrentCase.Subject.FieldLabel + ": ";
			fieldSubject.Text = Server.HtmlEncode(CurrentCase.Subject.Value);

			labelDescription.Text = CurrentCase.Description.FieldLabel + ":";
			// Line breaks are swapped for a marker before encoding and turned into <br> after, so
			// only they become markup. Example: "a\r\n<b>" becomes "a~~~d~~<b>", then
			// "a~~~d~~&lt;b&gt;", then "a<br>&lt;b&gt;". Text that already contains the marker
			// also becomes <br>.
			fieldDescription.Controls.Add(new LiteralControl(Server.HtmlEncode(CurrentCase.Description.Value.Replace("\r\n", "~~~d~~")).Replace("~~~d~~","<br>")));

			string table1 = "<table width=\"100%\">";
			// Each row receives an encoded label and an encoded value.
			string trAndTd = "<tr><td>{0}:</td><td>{1}</td></tr>";
	
			table1 += string.Format(trAndTd, Server.HtmlEncode(CurrentCase.Type.FieldLabel), Server.HtmlEncode(CurrentCase.TypeName.Value));
			table1 += string.Format(trAndTd, Server.HtmlEncode(CurrentCase.Origin.FieldLabel), Server.HtmlEncode(CurrentCase.OriginName.Value));
			// Status, priority and severity use culture-aware friendly strings; type and origin
			// above use their raw Value.
			table1 += string.Format(trAndTd, Server.HtmlEncode(CurrentCase.Status.FieldLabel), Server.HtmlEncode(CurrentCase.StatusName.ToFriendlyString(GetPortalCultureString(this.Page))));
			table1 += string.Format(trAndTd, Server.HtmlEncode(CurrentCase.Priority.FieldLabel), Server.HtmlEncode(CurrentCase.PriorityName.ToFriendlyString(GetPortalCultureString(this.Page))));
			table1 += string.Format(trAndTd, Server.HtmlEncode(CurrentCase.Severity.FieldLabel), Server.HtmlEncode(CurrentCase.SeverityName.ToFriendlyString(GetPortalCultureString(this.Page))));
	
			table1 += "</table>";
			labelCaseDetails.Text = table1;

			this.KeyFields_View();
		}

        /// <summary>
        /// Shows the contents of the selected (ddKeyField) key field
        /// </summary>
        private void KeyFields_View()
        {
            string result = "";
            UdfDefinitionList curUdfList = null;

            UdfAccess access = Master.CreateUdfAccess(LoginString);
            try
            {
                // The selected dropdown value names which key-field list to read.
                curUdfList = access.ReadKeyFieldList(ddKeyFields.SelectedValue);

                // An empty list leaves result as "", which clears the key-field area.
                if (curUdfList.Count > 0)
                {
                    result = "<table width=\"100%\">";
                    foreach (UdfDefinition udfDef in curUdfList)
                    {
                        result += KeyFieldLine(udfDef, this.GetUDFValueFromSession(udfDef));
                    }
                    result += "</table>";
                }
                // Any exception in the try block is swallowed, and labelKeyFields keeps whatever
                // text it had.
                labelKeyFields.Text = result;
            }
            catch
            {
            }
        }


        /// <summary>
        /// Returns the display value of the given field from the case's user-defined or system fields.
        /// </summary>
        /// <returns></returns>
        private string GetUDFValueFromSession(UdfDefinition udfDef)
        {
            string value;

            // Searches the lists LoadForm filled on this request. The user-defined list wins: a
            // key found there returns without checking the system list, even when its Field is
            // null and the result is "". A key found in neither list gives "".
            foreach (UdfDefinition def in udfDefList)
            {
                if (def.Key == udfDef.Key)
                {
                    if (def.Field != null)
                    {
                        value = def.Field.ToFriendlyString(GetPortalCultureString(this.Page));
                        return value;
                    }
                    else
                    {
                        value = "";
                        return value;
                    }
                }
            }

            foreach (UdfDefinition def in sysUdfDefList)
            {
                if (def.Key == udfDef.Key)
                {
                    if (def.Field != null)
                    {
                        value = def.Field.ToFriendlyString(GetPortalCultureString(this.Page));
                        return value;
                    }
                    else
                    {
                        value = "";
                        return value;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Basic function used in building the UDF lists
        /// </summary>
        /// <param name="def"></param>
        /// <param name="valueToDisplay"></param>
        /// <returns></returns>
        private string KeyFieldLine(UdfDefinition def, string valueToDisplay)
        {
            string result = "";
            string label = "";

            // A null definition yields no row at all.
            if (def == null) return "";

            label = Server.HtmlEncode(def.FieldName) + ":";
            MxField field = def.Field;

            // Builds a cell id from the field name plus the counter, which goes up after use.
            // Example: FieldName "Due Date" with randomX 3 gives "kudfviewFldDue Date3", then
            // "kudfviewFldDue_Date3". Only spaces are replaced; the id is attribute-encoded below.
            result = "kudfviewFld" + def.FieldName + randomX++;
            result = result.Replace(" ", "_");

            return "<tr><td class=fieldLabel>" + label + "</td><td class=fieldValue id=\"" + HttpUtility.HtmlAttributeEncode(result) + "\">" + Server.HtmlEncode(valueToDisplay) + "</td></tr>";
        }

        /// <summary>
        /// Fills the first column dropdown with the proper key fields for the Event tab.
        /// </summary>
        private void FillKeyFieldDropdown()
        {
            OptionList list = ExternalSessionManagement.GetKeyFieldListListForCSCases(this.Page);

            // Rebinding replaces the items, so any earlier selection is lost until the session
            // value is reapplied below.
            MaxData.BindOptionList(ddKeyFields, list);

            if (this.Session["LastSelectedKeyFieldList"] != null)
            {
                try
                {
                    // test for valid selectedvalue for the current screen layout
                    ddKeyFields.SelectedValue = this.Session["LastSelectedKeyFieldList"] as string;
                }
                catch {}
            }
			
            // put a message in the control if there are no udfs to show
            Valraria.Web.UI.MaxContentControl.HideEmptyDropDownList(m_StrResMgr.GetString(-1, "FLD_CS_KEY_FLD_FOR"), lblKeyFieldsLabel, ddKeyFields);
        }

		/// <summary>
		/// Initializes the component.
		/// </summary>
		override protected void OnInit(System.EventArgs e)
		{
			// Runs before base.OnInit, so the resource manager and the dropdown handler are in
			// place before Page_Load.
			InitializeComponent();

			base.OnInit(e);
		}


		/// <summary>
		/// Initializes component.
		/// </summary>
		private void InitializeComponent()
		{ 
			m_StrResMgr = (StrResourceMgr) this.Session["StringResourceManager"];
            ddKeyFields.SelectedIndexChanged += new EventHandler(ddKeyFields_SelectedIndexChanged);
		}

		#region Handler
		private void ddKeyFields_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Put the selected index in a session var so I know which list we last picked (in case you click between tabs)
			this.Session["LastSelectedKeyFieldList"] = ddKeyFields.SelectedValue;
            // Reads the case, its field lists and the dropdown items from the database again, then
            // rebuilds every label and table for the new key-field list.
            LoadForm();
		}
		#endregion
	}
}
