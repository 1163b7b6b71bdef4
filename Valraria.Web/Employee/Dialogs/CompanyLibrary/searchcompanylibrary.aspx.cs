/*
 * Runs a modal dialog in which the user builds one search condition over the company library and
 * runs it. The query string picks the field to search (file name, author, creation date or last
 * modified date) and supplies an optional folder key. On the first request SetupDialog shows only
 * the input panel for that field. On OK, ConstructSearchString turns the input into a condition
 * string. btnOK_Click then passes it with the chosen scope to DocumentAccess, stores the returned
 * Hashtable in Session["companyLibrarySearchHash"] and closes the window with return value '1'.
 */
namespace Valraria.Employee.Dialogs.CompanyLibrary
{
	using System;
	using Valraria.Administrator;
	using Valraria.Data;
	using Valraria.Employee.StaticClasses;

	/// <summary>
	/// Summary description for searchcompanylibrary.
	/// </summary>
	public partial class SearchCompanyLibrary : System.Web.UI.Page
	{

		#region Controls
		protected System.Web.UI.WebControls.TableCell cellMainHeader;
		protected System.Web.UI.WebControls.Label lblSimpleText;
		protected System.Web.UI.WebControls.TextBox txtSimpleText;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.Panel panelSimpleText;
		protected System.Web.UI.WebControls.Label lblSimpleDropDown;
		protected System.Web.UI.WebControls.DropDownList cbSimpleDropDown;
		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.Panel panelSimpleDropDown;
		protected System.Web.UI.WebControls.Label lblDate1;
		protected Valraria.Web.UI.MaxDatePicker txtDate1;
		protected System.Web.UI.WebControls.Label lblDate2;
		protected Valraria.Web.UI.MaxDatePicker txtDate2;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.Panel panelDateRange;
		protected System.Web.UI.WebControls.RadioButtonList rbScope;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Panel panelDocumentSearch;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		#endregion

		#region Strings
		protected string interfaceStringPageTitle ="";
		protected string interfaceStringSearchScope ="";

		/// <summary>
		/// Taken from Session in SetInterfaceStrings. It is null when the session holds no resource
		/// manager, which btnOK_Click checks for.
		/// </summary>
		private StrResourceMgr	m_StrResMgr;

		private void SetInterfaceStrings()
		{
			m_StrResMgr		= (StrResourceMgr)Session["StringResourceManager"];
			if(m_StrResMgr == null)
				return;
			interfaceStringPageTitle		= m_StrResMgr.GetString(-1, "GEN_CO_LIB_PAGE_TITLE");
			interfaceStringSearchScope		= m_StrResMgr.GetString(-1, "GEN_CO_LIB_SEARCH_SCOPE");
		
			btnOK.Text		= m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			btnCancel.Text	= m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			// DataBind evaluates the page's binding expressions after the fields above are set, so
			// expressions that read them get the loaded text rather than the empty defaults.
			this.DataBind();
		}
		#endregion


		private void Page_Load(object sender, System.EventArgs e)
		{
			//Session should exist
			if(Session.IsNewSession || Session["loginString"] == null)
			{
				// The opener reads window.returnValue to learn that the session expired. The
				// return skips all further setup.
				this.Page.RegisterStartupScript("SessionExpired",
					"<script language=javascript>window.returnValue='sessionexpired'; window_close('sessionexpired');</script>" );
				return;
			}
			
			//Handle cancel
			btnCancel.Attributes.Add("onclick", "window_close();return false;");

			Images.SetPortalFolderName(Session["PortalRootName"].ToString());
			JavaScript.SetDefaultButton(Page, btnOK.ID);	//Handle 'Enter'

			#region Mode Of Operation By Query String
			// File name search and the generic title are the defaults until the query string is
			// read.
			m_iSearchField	= SEARCHFIELD_FILENAME;
			string sModeQS;
			string sSearchDoc = m_StrResMgr.GetString(-1, "GEN_CO_LIB_SEARCH_DOC");
			try
			{
				// When "fld" is absent, QueryString returns null and ToString throws, so the catch
				// below falls back to file name search with the generic title. Any present value
				// other than au, cd or md also selects file name search, but with the by-file-name
				// title.
				sModeQS		= Request.QueryString["fld"].ToString();

				if(sModeQS.CompareTo("au")==0)
				{	//Author
					m_iSearchField	= SEARCHFIELD_AUTHOR;
					sSearchDoc = m_StrResMgr.GetString(-1, "GEN_CO_LIB_SEARCH_BY_AUTHOR");
				}
				else if(sModeQS.CompareTo("cd")==0)
				{	//Creation Date
					m_iSearchField	= SEARCHFIELD_CREATIONDATE;
					sSearchDoc = m_StrResMgr.GetString(-1, "GEN_CO_LIB_SEARCH_BY_CREATION_DATE");
				}
				else if(sModeQS.CompareTo("md")==0)
				{	//Last Modified
					m_iSearchField	= SEARCHFIELD_LASTMODIFIEDDATE;
					sSearchDoc = m_StrResMgr.GetString(-1, "GEN_CO_LIB_SEARCH_BY_LAST_MODIFY");
				}
				else
				{	//(default) Filename
					m_iSearchField	= SEARCHFIELD_FILENAME;
					sSearchDoc = m_StrResMgr.GetString(-1, "GEN_CO_LIB_SEARCH_BY_FILE_NAME");
				}
			}
			catch(Exception)
			{
				m_iSearchField	= SEARCHFIELD_FILENAME;
				sSearchDoc = m_StrResMgr.GetString(-1, "GEN_CO_LIB_SEARCH_DOC");
			}

			// The title is set on the client on every request, postbacks included, because it is
			// not kept in view state.
			RegisterStartupScript("set_title", "<script>document.title = '" + sSearchDoc + "';</script>");
			#endregion


			#region Folder Key At Start
			m_sFolderKey	= "";
			try
			{
				// "elf" is the folder to search below. Missing or empty means there is no folder,
				// which SetupDialog uses to disable the folder scope.
				m_sFolderKey	= Request.QueryString["elf"].ToString();
			}
			catch(Exception)
			{
				m_sFolderKey	= "";
			}
			#endregion

			// Controls are filled only on the first request. On postback their state comes back
			// from view state, so the user's input and selections survive.
			if(!IsPostBack)
				SetupDialog();
		}


		#region SetupDialog
		private void SetupDialog()
		{
			#region SCOPE OF SEARCH
			rbScope.Items.Clear();
			rbScope.Items.Add(new System.Web.UI.WebControls.ListItem(
				m_StrResMgr.GetString(-1, "MNU_CO_LIB_SEARCH_ENTIRE_LIB"), "ALL"));
			rbScope.Items.Add(new System.Web.UI.WebControls.ListItem(
				m_StrResMgr.GetString(-1, "MNU_CO_LIB_SEARCH_FOLDERS"), "SUB"));
			rbScope.SelectedIndex	= 0;

			// RadioButtonList renders each item's input with an id suffixed by its index, so "_1"
			// is the "SUB" item. With no folder key it is disabled in the browser, leaving only
			// the entire-library scope, which is preselected.
			if(m_sFolderKey.Length==0)
			{
				this.Controls.Add(new System.Web.UI.LiteralControl(
					"<script>document.getElementById('" + rbScope.ClientID + "_1').disabled=true;</script>"));
			}
			#endregion

			#region SEARCH FIELD
			// Each case shows exactly one of the three panels. Both date modes share the
			// date-range panel and differ only in the column that ConstructSearchString targets.
			switch(m_iSearchField)
			{
				case SEARCHFIELD_FILENAME:
					panelSimpleText.Visible		= true;
					panelSimpleDropDown.Visible	= false;
					panelDateRange.Visible		= false;

					cellMainHeader.Text		= m_StrResMgr.GetString(-1, "GEN_CO_LIB_DOC_SEARCH");
					lblSimpleText.Text		= m_StrResMgr.GetString(-1, "GEN_CO_LIB_FILE_NAME");

					break;

				case SEARCHFIELD_AUTHOR:
					panelSimpleText.Visible		= false;
					panelSimpleDropDown.Visible	= true;
					panelDateRange.Visible		= false;

					cellMainHeader.Text		= m_StrResMgr.GetString(-1, "GEN_CO_LIB_DOC_SEARCH");
					lblSimpleDropDown.Text	= m_StrResMgr.GetString(-1, "GEN_CO_LIB_AUTHOR");

					SetupUserDropDown(ref cbSimpleDropDown);
					break;

				case SEARCHFIELD_CREATIONDATE:
					panelSimpleText.Visible		= false;
					panelSimpleDropDown.Visible	= false;
					panelDateRange.Visible		= true;

					cellMainHeader.Text		= m_StrResMgr.GetString(-1, "GEN_CO_LIB_DATE_RANGE");
					lblDate1.Text			= m_StrResMgr.GetString(-1, "FLD_CO_LIB_START_DATE");
					lblDate2.Text			= m_StrResMgr.GetString(-1, "FLD_CO_LIB_END_DATE");

					// Both pickers start at today, so submitting them unchanged searches a single
					// day.
					SetCurrentDateToString(ref txtDate1);
					SetCurrentDateToString(ref txtDate2);
					break;

				case SEARCHFIELD_LASTMODIFIEDDATE:
					panelSimpleText.Visible		= false;
					panelSimpleDropDown.Visible	= false;
					panelDateRange.Visible		= true;

					cellMainHeader.Text		= m_StrResMgr.GetString(-1, "GEN_CO_LIB_DATE_RANGE");
					lblDate1.Text			= m_StrResMgr.GetString(-1, "FLD_CO_LIB_START_DATE");
					lblDate2.Text			= m_StrResMgr.GetString(-1, "FLD_CO_LIB_END_DATE");

					SetCurrentDateToString(ref txtDate1);
					SetCurrentDateToString(ref txtDate2);
					break;


				default:
					break;
			}
			#endregion
		}
		#endregion



		private void SetCurrentDateToString(ref Valraria.Web.UI.MaxDatePicker tb)
		{
			// ToShortDateString uses the current culture, the same culture DateTime.Parse uses
			// when ConstructSearchString reads the value back.
			tb.Text	= DateTime.Now.ToShortDateString();
		}


		#region  Search
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// An expired session was reported by Page_Load; there is nothing to search with.
			if(m_StrResMgr == null)
				return;
			// An empty string means no usable input. Nothing is searched and the dialog stays open
			// with no message.
			string sSearchString = ConstructSearchString();
			if(sSearchString != "")
			{
				//SCOPE OF SEARCH
				bool bSearchEntireLib	= true;
				try
				{
					// Only the value "SUB" restricts the search to the folder. Any other value, or
					// an exception such as no selection, searches the whole library.
					bSearchEntireLib	= (0!=rbScope.SelectedValue.CompareTo("SUB"));
				}
				catch(Exception)
				{
					bSearchEntireLib	= true;
				}
				// An empty folder key passed to the search means the entire library.
				string sFolderKey	= (bSearchEntireLib)? "" : m_sFolderKey;

				string sLogin	= Valraria.Employee.UserAccess.CheckLogin(this);
				DocumentAccess da = ((AddressBookMaster)Session["maxAB"]).CreateDocumentAccess(sLogin);
				System.Collections.Hashtable hsDocument	= da.ReadCompanyLibrarySearchHash(sSearchString, sFolderKey);

				//Store the returned value
				Session["companyLibrarySearchHash"] = hsDocument;

				// Return value '1' tells the opener that results are waiting in the session.
				this.Page.RegisterStartupScript
					("",	"<script language=javascript>window.returnValue='1'; window_close('1');</script>" );
			}
		}//btnOK_Click


		private string ConstructSearchString()
		{
			string sSearchString = "";

			switch(m_iSearchField)
			{
				// Input made only of asterisks, spaces and tabs gives no condition.
				case SEARCHFIELD_FILENAME:
					//Filename *is* the Name
					if(0 < txtSimpleText.Text.Trim("* \t".ToCharArray()).Length)
					{
						// Asterisks become % wildcards, trailing ones are dropped and one % is
						// appended. For example, "rep*ort*" becomes "rep%ort%", then "rep%ort",
						// then "rep%ort%". Plain "report" becomes "report%", a prefix match.
						sSearchString	= Valraria.Data.MxSearchString.MakeLIKE(
							"Name", txtSimpleText.Text.Replace("*","%").
							TrimEnd("%".ToCharArray())+"%");
					}
					break;

				case SEARCHFIELD_AUTHOR:
					// An empty SelectedValue means no author was chosen.
					if(0 < cbSimpleDropDown.SelectedValue.Length)
					{
						sSearchString	= Valraria.Data.MxSearchString.MakeEQ(
							"Creator", cbSimpleDropDown.SelectedValue);
					}
					break;

				case SEARCHFIELD_CREATIONDATE:
					if(0 < txtDate1.Text.Length && 0 < txtDate2.Text.Length)
					{
						try
						{
							DateTime dt1	= DateTime.Parse(txtDate1.Text);
							DateTime dt2	= DateTime.Parse(txtDate2.Text);
							// Equal dates pass, so a single-day range is allowed. A reversed range
							// or unparsable text gives "". The time part is dropped by the
							// yyyy-MM-dd format.
							if(dt2.Ticks >= dt1.Ticks) //End date >= start date
							{
								//This DATE format should be OK for most SQL DBMS
								sSearchString	= Valraria.Data.MxSearchString.MakeRANGE(
									"CreationDate", dt1.ToString("yyyy-MM-dd"), dt2.ToString("yyyy-MM-dd"));
							}
							else
								sSearchString		= "";
						}
						catch(Exception)
						{
							sSearchString		= "";
						}
					}
					break;

				case SEARCHFIELD_LASTMODIFIEDDATE:
					// Same rules as the creation date case, applied to the LastModifyDate column.
					if(0 < txtDate1.Text.Length && 0 < txtDate2.Text.Length)
					{
						try
						{
							DateTime dt1	= DateTime.Parse(txtDate1.Text);
							DateTime dt2	= DateTime.Parse(txtDate2.Text);
							if(dt2.Ticks >= dt1.Ticks) //End date >= start date
							{
								//This DATE format should be OK for most SQL DBMS
								sSearchString	= Valraria.Data.MxSearchString.MakeRANGE(
									"LastModifyDate", dt1.ToString("yyyy-MM-dd"), dt2.ToString("yyyy-MM-dd"));
							}
							else
								sSearchString		= "";
						}
						catch(Exception)
						{
							sSearchString		= "";
						}
					}
					break;


				default:
					break;
			}

			return sSearchString;
		}//ConstructSearchString
		#endregion





		#region Search Field And Folder
		/// <summary>
		/// Set again from the query string on every Page_Load rather than kept in view state.
		/// SetupDialog and ConstructSearchString both read it.
		/// </summary>
		private int		m_iSearchField;

		private const int SEARCHFIELD_FILENAME			= 0;
		private const int SEARCHFIELD_AUTHOR			= 1;
		private const int SEARCHFIELD_CREATIONDATE		= 2;
		private const int SEARCHFIELD_LASTMODIFIEDDATE	= 3;

		/// <summary>
		/// Also reread on every request. An empty value means no folder is known.
		/// </summary>
		private string m_sFolderKey = "";
		#endregion


		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// This runs before Page_Load because Page_Load uses m_StrResMgr. When
			// Session["StringResourceManager"] is missing the strings stay empty, and Page_Load
			// reports the expired session.
			SetInterfaceStrings();

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
		}
		#endregion

	}
}
