/*
 * Runs a knowledge-base search dialog. It builds a search expression from the user's input, stores
 * it in Session under "_KBaseSearchResult", and closes the window with returnValue '1' for the
 * opening page. OnInit loads the string resource manager from Session and wires the OK button
 * before Page_Load runs. Page_Load then localizes the texts, fills the match options on the first
 * request, and either signals 'sessionexpired' or sets the search mode and shows the matching
 * panel. btnOK_Click picks its builder by that mode, which lives only in a field set during the
 * same request's Page_Load.
 */
namespace Valraria.External.Dialogs
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.External.StaticClasses;
	using Valraria.Data;
	using Valraria.Administrator;
	
	/// <summary>
	/// Summary description for ArticleSearch.
	/// </summary>
	public class ArticleSearch : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.TableRow DetTitleRow;
		protected System.Web.UI.WebControls.TextBox txtArticleNumber;
		protected System.Web.UI.WebControls.DropDownList cmbFileType;
		protected System.Web.UI.WebControls.DropDownList cmbCreator;
		protected System.Web.UI.WebControls.TextBox txtLastModified;
		protected System.Web.UI.WebControls.Table tableDetails;
		protected System.Web.UI.WebControls.TableRow DescTitleRow;
		protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.TextBox txtKeywords;
		protected System.Web.UI.WebControls.DropDownList cmbProduct;
		protected System.Web.UI.WebControls.DropDownList cmbCategory;
		protected System.Web.UI.WebControls.Table tableDescription;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.Panel panelDetailedSearch;
		protected System.Web.UI.WebControls.TextBox txtPhrase;
		protected System.Web.UI.WebControls.RadioButtonList rblSearchOptions;
		protected System.Web.UI.WebControls.CheckBox chkSearchBody;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Table tablePhrase;
		protected System.Web.UI.WebControls.Table tblPhraseMain;
		protected System.Web.UI.WebControls.Panel panelPhraseSearch;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Table Table1;

		/// <summary>
		/// Localized texts that SetInterfaceStrings fills on every request, postbacks included,
		/// since plain fields start empty each time.
		/// </summary>
		protected string interfaceStringPhrase = "";
		protected string interfaceStringSearchOption = "";
		protected string interfaceStringSearchOptionEnable = "";
		protected string interfaceStringSearchArtBody = "";		

		/// <summary>
		/// Search mode, 'phrase' or 'allFields'. It is not kept between requests, so Page_Load must
		/// set it before btnOK_Click reads it in the same postback.
		/// </summary>
		private string srchMode = null;
		/// <summary>
		/// Taken from Session in InitializeComponent; every GetString call on the page depends on
		/// it.
		/// </summary>
		private StrResourceMgr m_StrMgr = null;

		private void SetInterfaceStrings()
		{
			this.pageTitle.InnerText = m_StrMgr.GetString(-1, "GEN_KB_PAGE_TITLE");
			interfaceStringPhrase = m_StrMgr.GetString(-1, "FLD_KB_PHRASE");
			interfaceStringSearchOption = m_StrMgr.GetString(-1, "GEN_KB_SEARCH_OPTIONS");
			interfaceStringSearchOptionEnable = m_StrMgr.GetString(-1, "MSG_KB_SERACH_OPTION_ENABLE");
			this.chkSearchBody.Text = m_StrMgr.GetString(-1, "FLD_KB_SEARCH_ART_BODY");
			this.btnOK.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_OK");
			this.btnCancel.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");
		}
		/// <summary>
		/// Filled only on the first request, so postbacks, which restore the list's items, do not
		/// get them twice.
		/// </summary>
		private void SetListItems()
		{
			System.Web.UI.WebControls.ListItemCollection items = rblSearchOptions.Items;
			// ConstructSearchStringPhrase parses these values: 1 is max match (AND of words), 2 is
			// exact match (whole text), 3 is min match (OR of words).
			items.AddRange(
				new System.Web.UI.WebControls.ListItem[]{
															new System.Web.UI.WebControls.ListItem(
															m_StrMgr.GetString(-1 , "GEN_KB_ART_SEARCH_MAX_MATCH"),"1"),
															new System.Web.UI.WebControls.ListItem(
															m_StrMgr.GetString(-1 , "GEN_KB_ART_SEARCH_EXACT_MATCH"),"2"),
															new System.Web.UI.WebControls.ListItem(
															m_StrMgr.GetString(-1 , "GEN_KB_ART_SEARCH_MIN_MATCH"),"3")});
			// Default checking for Max Match
			rblSearchOptions.SelectedIndex = 0;
		}

		/// <summary>
		/// The Page_Load event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings();
			if(!IsPostBack)
				SetListItems();
			// A new session has no "PortalRootName" or "maxAB", nor has the one that an expired
			// session's first request began, so the else branch would fail. The dialog instead tells
			// the opener 'sessionexpired' and closes.
			if(Session.IsNewSession || Session["PortalRootName"] == null)
			{				
				Page.RegisterStartupScript("SessionExpired", "<script language=javascript>window.returnValue='sessionexpired'; window.close();</script>");
			}
			else
			{
				this.btnCancel.Attributes.Add("onclick","window.close()");

				// Passes the session's portal root name on before any controls are shown for a
				// live session.
				Images.SetPortalFolderName(Session["PortalRootName"].ToString());
				// The mode is fixed to "phrase" here, so the phrase panel is shown and the
				// detailed panel is hidden.
				this.srchMode = "phrase";

				if (srchMode.CompareTo("allFields") == 0)
				{
					this.panelDetailedSearch.Visible = true;
					this.panelPhraseSearch.Visible = false;
					PopulateCombos();
				}
				else
				{
					this.panelDetailedSearch.Visible = false;
					this.panelPhraseSearch.Visible = true;
				}
				JavaScript.SetDefaultButton(this, this.btnOK.ID);
			}
		}

		/// <summary>
		/// Fills the creator, product and category lists for detailed search. It uses the logged-in
		/// user name from CheckLogin and the AddressBookMaster stored in Session under "maxAB", so
		/// it needs a live session.
		/// </summary>
		private void PopulateCombos()
		{
			AddressBookMaster _maxAB;
			UserAccess _ua;
			Valraria.Data.UserList _userlist;
			CSCase _csc = new CSCase();
			OptionAccess _oa;
			OptionList _ol;

			string strMaxUserName = Valraria.External.UserAccess.CheckLogin(this);

			_maxAB = (AddressBookMaster)Session["maxAB"];
			_ua = _maxAB.CreateUserAccess(strMaxUserName);

			GroupAccess _la = _maxAB.CreateGroupAccess(strMaxUserName);
			_userlist = _ua.ReadList();

			IEnumerator _listenumerator;						

			_listenumerator = _userlist.GetEnumerator();

			this.cmbCreator.Items.Clear();
			this.cmbCreator.Items.Add("");
			cmbCreator.DataSource = _userlist;
			// Each user's Key becomes the item value and DisplayName becomes the shown text.
			cmbCreator.DataValueField = "Key";
			cmbCreator.DataTextField = "DisplayName";
			cmbCreator.DataBind();
			cmbCreator.SelectedIndex = 0;

			_oa = _maxAB.CreateOptionAccess(strMaxUserName);

			// Product and category options come from the same OptionAccess, read for CSCase's
			// Product and Category fields, and bind FieldValue as the value and DisplayValue as
			// the text.
			_ol = _oa.ReadList(_csc.Product);
			_listenumerator = _ol.GetEnumerator();

			cmbProduct.DataSource = _ol;
			cmbProduct.Items.Add("");

			cmbProduct.DataValueField = "FieldValue";
			cmbProduct.DataTextField = "DisplayValue";
			cmbProduct.DataBind();

			_ol = _oa.ReadList(_csc.Category);
			cmbCategory.DataSource = _ol;
			cmbCategory.Items.Add("");
			cmbCategory.DataValueField = "FieldValue";
			cmbCategory.DataTextField = "DisplayValue";
			cmbCategory.DataBind();

		}
		/// <summary>
		/// The OnInit event
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			// InitializeComponent runs before base.OnInit, so the resource manager and OK handler
			// are in place before Page_Load and postback events.
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor
		/// </summary>
		private void InitializeComponent()
		{
			m_StrMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);

		}

		/// <summary>
		/// Stores the built expression and closes the dialog with returnValue '1'.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string sqlString;
			// srchMode is set only in Page_Load's branch for a live session; an expired one leaves it
			// null, and the dialog closes with 'sessionexpired' as Page_Load registered.
			if (srchMode == null)
				return;
			if (srchMode.CompareTo("allFields") == 0)
			{
				sqlString = ConstructSearchStringAllFields();
			}
			else
			{
				sqlString = ConstructSearchStringPhrase();
			}
			// An empty expression leaves the dialog open with nothing stored. This happens with
			// blank input, or with input such as ",, ," that yields no words.
			if (sqlString != "")
			{
				Session.Add("_KBaseSearchResult", sqlString);
				Page.RegisterStartupScript("", "<script language=javascript>window.returnValue='1'; window.close();</script>");
			}
		}

		/// <summary>
		/// Joins the two partial expressions with Search.AND when both are non-empty. If only one
		/// is non-empty it returns that one, and if neither is it returns "".
		/// </summary>
		private string ConstructSearchStringAllFields()
		{
			string p1CombinedString = "", p2CombinedString = "";
			string theSqlString = "";

			if (p1CombinedString != "" && p2CombinedString != "")
				theSqlString = Search.AND(p1CombinedString, p2CombinedString);
			else if (p2CombinedString != "")
				theSqlString = p2CombinedString;
			else if (p1CombinedString != "")
				theSqlString = p1CombinedString;
			else
				return "";

			return theSqlString;
		}

		/// <summary>
		/// Turns the phrase box into an expression. For example, "printer, jam" with max match
		/// splits into "printer" and "jam". Each word gives Search.OR(KEYWORDS equals the word,
		/// NAME equals "%" plus the word). The two results are joined with a comma and wrapped as
		/// "AND(" ... ")".
		/// </summary>
		private string ConstructSearchStringPhrase()
		{
			string returnSQLString = "";
			// A phrase of only spaces returns "" before the options are parsed.
			if (txtPhrase.Text.Trim().Length == 0)
				return returnSQLString;

			int selValue = Int32.Parse(this.rblSearchOptions.SelectedValue);
			if (selValue == 1 || selValue == 3) // MAX or MIN Selected
			{
				string searchOption = "OR" ; // Min is default
				if (selValue == 1)
					searchOption = "AND";

				string tempStr = "";
				// Splitting on spaces and commas with RemoveEmptyEntries drops empty pieces, so
				// "a,,b" gives two words.
				string paramStr = this.txtPhrase.Text.ToString();
				// Break Param String into set of strings with ',' and ' ' as separators.
				string[] breakParamStr = paramStr.Split(new char[]{' ',','}, StringSplitOptions.RemoveEmptyEntries);

				for (int i=0 ; i < breakParamStr.Length ; i++)
				{
					if (breakParamStr[i].Length > 0)
					{
						tempStr += Search.OR(Search.EQ("KEYWORDS", breakParamStr[i]), Search.EQ("NAME", "%" + breakParamStr[i]));
						// The comma separates terms and is not added after the last one.
						if (i < (breakParamStr.Length - 1))
							tempStr += ",";
					}
				}
				// A single word is returned without the AND/OR wrapper. With min match, "jam"
				// alone gives just its Search.OR term.
				if (breakParamStr.Length > 1)
				{
					returnSQLString = searchOption + "(" + tempStr + ")";
				}
				else
				{
					returnSQLString = tempStr; 
				}

			}
			else
			{
				// Exact match searches the whole untrimmed text as one term, against KEYWORDS and
				// against NAME with a "%" prefix.
				returnSQLString = Search.OR(Search.EQ("KEYWORDS", this.txtPhrase.Text),Search.EQ("NAME", "%" + this.txtPhrase.Text));
			}

			return returnSQLString;
		}
	}
}
