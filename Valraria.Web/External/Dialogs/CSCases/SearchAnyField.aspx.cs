/*
 * Runs a search dialog for customer-service cases. On the first load it fills the Type, Priority,
 * Severity and Status drop-downs, loads the case UDF definitions into Session["CaseUDFs"], and
 * keeps the Product and Category definition keys in ViewState. On each load it wires the Product
 * and Category buttons to open the UDF table editor. On OK, each filled field becomes a clause,
 * and the clauses are joined with Search.AND. Unless the visitor may view all cases, the result is
 * limited to the visitor's own cases. It is then stored in Session["_cs_SearchString"] and the
 * page calls doSubmit().
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria.Data;

namespace Valraria.External.Dialogs.CSCases
{
	/// <summary>
	/// Summary description for SearchAnyField.
	/// </summary>
	public class SearchAnyField : System.Web.UI.Page
	{
		private Valraria.Data.User oUser;
		private Valraria.Data.CSCase oCSCase;
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputHidden currMode;
		protected System.Web.UI.HtmlControls.HtmlInputHidden sUdfName;
		protected System.Web.UI.HtmlControls.HtmlInputHidden sProductValue;
		protected System.Web.UI.HtmlControls.HtmlInputHidden sCategoryValue;
		protected System.Web.UI.HtmlControls.HtmlInputHidden keyValue;
		protected System.Web.UI.WebControls.TableRow DetTitleRow;
		protected System.Web.UI.WebControls.TextBox txtCaseNumber;
		protected System.Web.UI.WebControls.DropDownList cmbCaseType;
		protected System.Web.UI.WebControls.Table tableDetails;
		protected System.Web.UI.WebControls.TableRow DescTitleRow;
		protected System.Web.UI.WebControls.TextBox txtSubject;
		protected System.Web.UI.WebControls.TextBox txtDescription;
		protected System.Web.UI.WebControls.TextBox txtProduct;
		protected System.Web.UI.WebControls.Button btnProduct;
		protected System.Web.UI.WebControls.TextBox txtCategory;
		protected System.Web.UI.WebControls.Button btnCategory;
		protected System.Web.UI.WebControls.DropDownList cmbPriority;
		protected System.Web.UI.WebControls.DropDownList cmbSeverity;
		protected System.Web.UI.WebControls.DropDownList cmbStatus;
		protected System.Web.UI.WebControls.Table tableDescription;
		protected System.Web.UI.WebControls.Button btnOK1;
		protected System.Web.UI.WebControls.Button btnCancel1;
		protected System.Web.UI.WebControls.Table TableButtonsInfo;
		protected System.Web.UI.WebControls.Table TableCaseInfo;
		protected System.Web.UI.WebControls.Panel panelInfo;
		protected System.Web.UI.WebControls.Panel panelButtons;
		protected System.Web.UI.HtmlControls.HtmlInputHidden iType;
		protected System.Web.UI.HtmlControls.HtmlInputHidden curAction;
		/// <summary>
		/// Returned by UserAccess.CheckLogin and passed to every Create*Access call on m_Ab.
		/// </summary>
		private string LoginString;
		private Valraria.Data.AddressBookMaster m_Ab;

		private Valraria.Data.CSCaseAccess oCSCaseAccess;
		private Valraria.Data.DetailFieldAccess oUDFAcc;
		private Valraria.Data.UserAccess uAccess;
		private Valraria.Data.OptionAccess oOptAccess;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		private string PortalRootName;
		/// <summary>
		/// Set on a first load in ReadCaseUDFs and kept in ViewState, so that postbacks can
		/// rebuild the buttons' click scripts.
		/// </summary>
		private string ProductUDFKey;
		/// <summary>
		/// Same as ProductUDFKey, for the definition whose TypeId is 60025.
		/// </summary>
		private string CategoryUDFKey;

		/// <summary>
		/// Built from empty on each OK click, one clause at a time, by ConcatenateSearchString.
		/// </summary>
		private string SearchString;

		/// <summary>
		/// Session key under which ReadCaseUDFs stores the definition list; AddListToSearch reads
		/// the same literal "CaseUDFs".
		/// </summary>
		private string UDFDefListSessionID;

		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringCaseDetails = "";
		protected string interfaceStringCaseDescription = "";
		protected string interfaceStringNum = "";
		protected string interfaceStringType = "";
		protected string interfaceStringSubj = "";
		protected string interfaceStringDescription = "";
		protected string interfaceStringProduct = "";
		protected string interfaceStringCategory = "";
		protected string interfaceStringPriority = "";
		protected string interfaceStringSeverity = "";
		protected string interfaceStringStatus = "";

    /// <summary>
    /// Taken from Session in InitializeComponent during OnInit, so it is set before Page_Load calls
    /// SetInterfaceStrings.
    /// </summary>
    private Valraria.Administrator.StrResourceMgr m_StrMgr;

    /// <summary>
    /// Resolves every label through the string manager with -1 as the first argument; the product
    /// label gets ": " appended here.
    /// </summary>
    private void SetInterfaceStrings()
    {
      this.pageTitle.InnerText = m_StrMgr.GetString(-1, "GEN_CSCASE_SEARCH_ANY_FLD_DIALOG_TITLE");
      this.interfaceStringCaseDetails = m_StrMgr.GetString(-1, "GEN_CSCASE_SEARCH_CASE_DETAILS");
      this.interfaceStringCaseDescription = m_StrMgr.GetString(-1, "GEN_CSCASE_SEARCH_DESCRIPTION");
      this.interfaceStringNum = m_StrMgr.GetString(-1, "FLD_CSCASE_SEARCH_NUM");
      this.interfaceStringType = m_StrMgr.GetString(-1, "FLD_CSCASE_SEARCH_TYPE");
      this.interfaceStringSubj = m_StrMgr.GetString(-1, "FLD_CSCASE_SEARCH_SUBJ");
      this.interfaceStringDescription = m_StrMgr.GetString(-1, "FLD_CSCASE_SEARCH_DESCRIPTION");
      this.interfaceStringProduct = m_StrMgr.GetString(-1, "FLD_OPPT_PROD_SERV") + ": ";
      this.interfaceStringCategory = m_StrMgr.GetString(-1, "FLD_KB_CATEGORIES");
      this.interfaceStringPriority = m_StrMgr.GetString(-1, "FLD_CSCASE_SEARCH_PRIORITY");
      this.interfaceStringSeverity = m_StrMgr.GetString(-1, "FLD_CSCASE_SEARCH_SEVERITY");
      this.interfaceStringStatus = m_StrMgr.GetString(-1, "FLD_CSCASE_SEARCH_STATUS");
      
      this.btnOK1.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_OK");
      this.btnCancel1.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");
    }

		/// <summary>
		/// SetInterfaceStrings runs before the login check, so the labels are filled even when the
		/// check throws.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
      SetInterfaceStrings();

			try
			{
				// Throws UnauthorizedAccessException when the login check fails, which goes to the
				// catch that closes the dialog.
				this.LoginString = UserAccess.CheckLogin(this);

				this.m_Ab = (AddressBookMaster) Session["maxAb"];

				Images.SetPortalFolderName(Session["PortalRootName"].ToString());

				ExternalSessionManagement.SetDefaultButton(this, this.txtCaseNumber, this.btnOK1);
				ExternalSessionManagement.SetDefaultButton(this, this.txtSubject, this.btnOK1);
				ExternalSessionManagement.SetDefaultButton(this, this.txtDescription, this.btnOK1);
				ExternalSessionManagement.SetDefaultButton(this, this.cmbCaseType, this.btnOK1);
				ExternalSessionManagement.SetDefaultButton(this, this.cmbPriority, this.btnOK1);
				ExternalSessionManagement.SetDefaultButton(this, this.cmbSeverity, this.btnOK1);
				ExternalSessionManagement.SetDefaultButton(this, this.cmbStatus, this.btnOK1);
				ExternalSessionManagement.SetDefaultButton(this, this.txtProduct, this.btnProduct);
				ExternalSessionManagement.SetDefaultButton(this, this.txtCategory, this.btnCategory);

                // Assumes the session entries read in this block are present; a missing one throws
                // a NullReferenceException, which that catch does not handle.
                this.oUser = (Valraria.Data.User)Session["loggedInUser"];

                this.uAccess = this.m_Ab.CreateUserAccess(LoginString);
                this.oCSCaseAccess = this.m_Ab.CreateCSCaseAccess(LoginString);
                oCSCaseAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
				this.oUDFAcc = this.m_Ab.CreateDetailFieldAccess(LoginString);
				this.oOptAccess = this.m_Ab.CreateOptionAccess(LoginString);

				this.PortalRootName = Session["PortalRootName"].ToString();

				btnCategory.Style.Add("cursor", "pointer");
				btnProduct.Style.Add("cursor", "pointer");

				// A new, empty case serves as a template: its Type, Priority, Severity and Status
				// supply the option lists, and its Key is passed as the UDF entry key.
				this.oCSCase = new CSCase();
				this.oCSCase.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());

				// The combos and UDF keys are built only on the first load; postbacks restore
				// their state from ViewState and the hidden inputs.
				if(!IsPostBack)
				{
					PrepareCombos(this.oCSCase);
					ReadCaseUDFs(oCSCase);
				}
				else
					if(IsPostBack)
				{
					// Must run before AssignUDFButtons, which needs these keys on every request.
					ProductUDFKey = ViewState["ProductUDFKey"] as string;
					CategoryUDFKey = ViewState["CategoryUDFKey"] as string;
					// The UDF dialog writes its choice into the hidden inputs, so the text boxes
					// are refreshed from them after each postback.
					if(this.sProductValue != null)
						this.txtProduct.Text = this.sProductValue.Value.ToString();
					if(this.sCategoryValue != null)
						this.txtCategory.Text = this.sCategoryValue.Value.ToString();
				}

				// Runs on every request because the scripts embed the current Product and Category
				// text.
				AssignUDFButtons(btnProduct, ProductUDFKey, this.oCSCase.Key);
				AssignUDFButtons(btnCategory, CategoryUDFKey, this.oCSCase.Key);

				string sScript_cancel = " window.close(); ";
				btnCancel1.Attributes.Add("onclick", sScript_cancel);

				StaticClasses.JavaScript.SetDefaultButton(this, btnOK1.ID);
			}
			catch (System.UnauthorizedAccessException)
			{
				// Returns '1' to the opener via window.returnValue, then closes the dialog.
				string script = "window.returnValue = '1'; window.close();";
				Page.RegisterStartupScript("", SessionVars.ScriptEnclose(script));
			}
		}

		/// <summary>
		/// This method sets the onclick event to call the 
		/// based on specific key for a UDF type
		/// </summary>
		private void AssignUDFButtons(Button img, string key, string sArticleKey)
		{
			// The placeholders are {0} portal root, {1} definition key, {2} button ID without its
			// first three characters, {3} and {4} the escaped product and category text, and {5}
			// the URL-encoded entry key.
			string srcString = "showUDFItems('{0}/Dialogs/UDF/EditTableUDF.aspx?defkey={1}&entryKey={5}','{2}','{3}','{4}');";

			// For btnProduct, img.ID.Substring(3) gives "Product", and for btnCategory it gives
			// "Category".
			string ss = String.Format(srcString, 
				PortalRootName,
				key,
				img.ID.Substring(3),
				HttpUtility.JavaScriptStringEncode(txtProduct.Text),
				HttpUtility.JavaScriptStringEncode(txtCategory.Text),
				Server.UrlEncode(sArticleKey)
				);

			// Replaces the button's postback with the client-side showUDFItems call.
			img.Attributes.Add("onclick", ss);

			img.Attributes.Add("style", "cursor:pointer");
		}

		/// <summary>
		/// Use this method to build the UDF Objects and initialize the 
		/// control values to that of the current CSCase object
		/// </summary>
		private void ReadCaseUDFs(CSCase cscase)
		{
			UDFDefListSessionID = "CaseUDFs";
			
			// Reads by the case's key, which is the key of the new template case in Page_Load.
			UdfDefinitionList udfDefList = oUDFAcc.ReadUdfDefinitionAndUdfList(cscase.Key, true);   
			Session[UDFDefListSessionID] = udfDefList;

			// Only the first load scans for the keys; a postback only refreshes the session copy.
			if(IsPostBack) return;

			foreach(UdfDefinition udfElement in udfDefList)
			{
				try{ 
					// If several definitions share a type, the last one wins. A failure on one
					// element is swallowed and the scan goes on.
					if(udfElement.TypeId == 60028)
						ProductUDFKey = udfElement.Key.ToString();
					else if(udfElement.TypeId == 60025)
						CategoryUDFKey = udfElement.Key.ToString();}
				catch{ }
			}
			// Saved so that postbacks, which skip this method, can rebuild the button scripts.
			ViewState["ProductUDFKey"] = ProductUDFKey;
			ViewState["CategoryUDFKey"] = CategoryUDFKey;
		}

		/// <summary>
		/// The first item carries noOpValue, so leaving the blank choice adds no clause, since
		/// every caller passes "".
		/// </summary>
		private void BindCombo(DropDownList combo, Valraria.Data.OptionList optList, string noOpValue)
		{
			combo.Items.Clear();
			combo.Items.Add(new ListItem("", noOpValue));

			foreach(Valraria.Data.Option op in optList)
			{
				// Options with an empty display text are left out.
				if(op.DisplayValue.Length > 0)
					combo.Items.Add(new ListItem(op.DisplayValue.ToString(), op.FieldValue.ToString()));
			}
		}

		/// <summary>
		/// This method prepares all of the necessary drop-down lists
		/// </summary>
		private void PrepareCombos(Valraria.Data.CSCase cscase)
		{
			// A failing read swallows the error, and the combos after it stay unbound.
			try
			{
                        BindCombo(cmbCaseType, this.oOptAccess.ReadSearchList(cscase.Type), "");
                        BindCombo(cmbPriority, this.oOptAccess.ReadSearchList(cscase.Priority), "");

                        BindCombo(cmbSeverity, this.oOptAccess.ReadSearchList(cscase.Severity), "");

                        BindCombo(cmbStatus, this.oOptAccess.ReadSearchList(cscase.Status), "");
			}
			catch
			{
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Wires the OK handler after InitializeComponent has loaded the string manager.
			this.btnOK1.Click += new System.EventHandler(this.btnOK1_Click);
      base.OnInit(e);
    }

    /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{   
      this.m_StrMgr = (Valraria.Administrator.StrResourceMgr) Session["StringResourceManager"];
    }
    #endregion

		/// <summary>
		/// If the session had no address book, Page_Load hit the catch, and this returns without
		/// searching.
		/// </summary>
		private void btnOK1_Click(object sender, System.EventArgs e)
		{
			if(m_Ab == null)
				return;
			
			SearchString = "";

			//Set up the search criteria
			AddToSearch(this.txtCaseNumber, "CaseNumber");	
			AddToSearch(this.cmbCaseType, "Type");
			AddLikeToSearch(this.txtSubject, "Subject", true);		// This searches with trailing wildcards
			AddLikeToSearch(this.txtDescription, "Description", true);		// This searches with trailing wildcards

			AddToSearch(this.cmbPriority, "Priority");	
			AddToSearch(this.cmbSeverity, "Severity");	
			AddToSearch(this.cmbStatus, "Status");	

			// Product and Category clauses come from the stored UDF lists in the session, not from
			// the text in the boxes.
			AddListToSearch(this.txtProduct, "Product", 60028);
			AddListToSearch(this.txtCategory, "Category", 60025);

			// Adds Search.OR(KEY = visitor, ContactKey = visitor) only when other criteria exist;
			// with none, nothing is submitted.
			if(!ExternalSessionManagement.GetSessionVariableBool(this, "customerServiceAllowViewAll", false))
			{
				string filterString = Search.OR(Search.KEY(Session["visitorKey"].ToString()), Search.EQ("ContactKey", Session["visitorKey"].ToString()));
				if(SearchString.Length>0)
					SearchString = Search.AND(SearchString, filterString);
			}

			// Apply the base owner restriction if neccesary
			if(SearchString != "")
			{
				// The string is stored and submitted only if it is not empty; otherwise the dialog
				// stays open with no action.
				SearchString = ExternalSessionManagement.ApplyBaseToCsCaseSearchString(this, SearchString);

				this.Session.Add("_cs_SearchString", SearchString);
				RegisterStartupScript("submitAndClose", SessionVars.ScriptEnclose("doSubmit();"));
			}
		}

		#region Helper methods

		/// <summary>
		/// A string holding only whitespace counts as empty.
		/// </summary>
		private bool IsEmpty(string s) { return s.Trim().CompareTo(string.Empty) == 0; }
		private bool IsEmpty(TextBox tBox) { return IsEmpty(tBox.Text); }
		/// <summary>
		/// Empty means the blank first item added by BindCombo is selected.
		/// </summary>
		private bool IsEmpty(DropDownList ddl) { return ddl.SelectedValue.CompareTo("") == 0; }

		private void AddToSearch(TextBox tBox, string SearchKeyword)
		{
			if(!IsEmpty(tBox))
				ConcatenateSearchString(Search.EQ(SearchKeyword, tBox.Text));
		}

		/// <summary>
		/// '*' becomes the SQL wildcard '%'. With bStartsWith, trailing '%' signs are cut and one
		/// is added: "ab*c" becomes "ab%c%", and "abc*" becomes "abc%". The text is checked after
		/// trimming but used untrimmed.
		/// </summary>
		private void AddLikeToSearch(TextBox tBox, string SearchKeyword, bool bStartsWith)
		{
			if(!IsEmpty(tBox))
				if(bStartsWith)
					ConcatenateSearchString(Search.LIKE(SearchKeyword, tBox.Text.Replace("*","%").TrimEnd("%".ToCharArray()) + "%"));
				else
					ConcatenateSearchString(Search.LIKE(SearchKeyword, tBox.Text.Replace("*","%")));
		}

		private void AddContainsToSearch(TextBox tBox, string SearchKeyword)
		{
			if(!IsEmpty(tBox))
			{
				// Removes all wildcards before wrapping, so " *net* " gives "%net%". A box that
				// held only wildcards adds nothing.
				string sSearch = tBox.Text.Replace("*","").Replace("%","").Trim();
				if(sSearch.Length > 0)
					ConcatenateSearchString(Search.LIKE(SearchKeyword, "%" + sSearch + "%"));
			}
		}

		private void AddToSearch(DropDownList ddl, string SearchKeyword)
		{
			if(!IsEmpty(ddl))
				ConcatenateSearchString(Search.EQ(SearchKeyword, ddl.SelectedValue));
		}

		private void AddListToSearch(TextBox tBox, string SearchKeyword, int udfId)
		{
			// Assumes ReadCaseUDFs has already put the list in the session.
			UdfDefinitionList udfDefList = (UdfDefinitionList) Session["CaseUDFs"];   
			foreach(UdfDefinition udfElement in udfDefList)
			{
				if(udfElement.TypeId == udfId) 
				{
					// Each row of a matching definition's table field adds an EQ clause. Clauses
					// are joined with AND, so two selected products give EQ(Product,a) AND
					// EQ(Product,b).
					MxTable oMxTable = (MxTable) udfElement.Field;
					if(oMxTable == null) break;

					for(int i=0; i<oMxTable.Items.Count;i++)
						ConcatenateSearchString(Search.EQ(SearchKeyword, oMxTable.Items[i].FieldValue));
				}
			}
		}


		/// <summary>
		/// The first clause becomes the whole string, and each later one is wrapped in Search.AND
		/// with what came before. For example, a case number plus a status gives
		/// AND(EQ(CaseNumber), EQ(Status)).
		/// </summary>
		private void ConcatenateSearchString(string ComparisonString)
		{
			if(IsEmpty(SearchString))
				SearchString = ComparisonString;
			else
				SearchString = Search.AND(SearchString, ComparisonString);
		}

		#endregion
	}
}
