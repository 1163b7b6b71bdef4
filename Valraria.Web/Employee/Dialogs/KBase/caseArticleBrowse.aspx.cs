/*
 * Serves a knowledge-base dialog where an employee builds search criteria for articles, sees the
 * matches in a sortable grid with an optional text preview, and returns the chosen article's key
 * to the opener. Page_Load resolves the login, the session address book and the access objects on
 * every request, and fills the criteria controls only on the first load. Each button, checkbox or
 * grid event updates view-state flags or strings and then calls PostbackActions, which redraws the
 * panels, reruns the search through RunSearch and fills the preview. The search string is built by
 * the AddToSearch family feeding ConcatenateSearchString, so it is reset before each new search.
 * Settings that must survive postbacks live in view state, while the UDF definitions are kept in
 * session from the first load for later searches.
 */
namespace Valraria.Employee.Dialogs.KBase 
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.Profile;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Resources;

	using Valraria.Administrator;
	using Valraria.Data; 
    using Valraria.Employee.Dialogs.TabbedDialogs;
	 

	public class CaseArticleBrowse : System.Web.UI.Page
	{	
		#region Fields on Form and FindControl

		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputHidden WrappingDivHeight;
		
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label labelArticleNumber;
		protected System.Web.UI.WebControls.TextBox fieldArticleNumber;

		protected System.Web.UI.WebControls.Label	labelTitle;
		protected System.Web.UI.WebControls.TextBox fieldTitle;

		protected System.Web.UI.WebControls.Label labelKeywords;
		protected System.Web.UI.WebControls.TextBox fieldKeywords;

		protected System.Web.UI.WebControls.Label	labelProduct;
		protected System.Web.UI.WebControls.TextBox fieldProduct;
		protected System.Web.UI.WebControls.Button  btnProduct;

		protected System.Web.UI.WebControls.Label labelFileType;
		protected System.Web.UI.WebControls.DropDownList fieldFileType;

		protected System.Web.UI.WebControls.Label labelCategory;
		protected System.Web.UI.WebControls.TextBox fieldCategory;
		protected System.Web.UI.WebControls.Button btnCategory;

		protected System.Web.UI.WebControls.Label	labelLastModified;
		protected Valraria.Web.UI.MaxDatePicker fieldLastModified;

		protected System.Web.UI.WebControls.Label	labelStatus;
		protected System.Web.UI.WebControls.DropDownList	fieldStatus;
		protected System.Web.UI.WebControls.Label labelCreator;
		protected System.Web.UI.WebControls.DropDownList	fieldCreator;
		protected System.Web.UI.WebControls.Label labelOwner;
		protected System.Web.UI.WebControls.DropDownList	fieldOwner;

		protected System.Web.UI.WebControls.Panel panelAdvanced;
		protected System.Web.UI.WebControls.Label labelSearchConditions;
		protected System.Web.UI.WebControls.RadioButtonList rbConditions;
		
		protected System.Web.UI.WebControls.Button btnSearch;
		protected System.Web.UI.WebControls.Button btnSearchMode;

		protected System.Web.UI.WebControls.Label	labelResultsTitle;		
		protected Valraria.Web.UI.MaxGridBase articlesGrid;

		protected System.Web.UI.WebControls.Label	fieldPreview;
		protected System.Web.UI.WebControls.Button	btnDetails;
		protected System.Web.UI.WebControls.CheckBox  chkPreview;

		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Button btnCancel;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		#endregion

		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringSearchArt = "";
		protected string interfaceStringSearchCondition = "";
		protected string interfaceStringArtAvaiable = "";
		
		/// <summary>
		/// Hides the base Profile with one typed as DefaultProfile; the cast throws if the context
		/// profile is of another type.
		/// </summary>
		protected new DefaultProfile Profile  {
			get { return (DefaultProfile) Context.Profile; }
		}
		
		protected new ASP.global_asax ApplicationInstance {
			get { return (ASP.global_asax) Context.ApplicationInstance; }
		}
		
		#region Constants

		private const string HiddenFieldForSorting = "kbaSortExpr";
		private const string NoValue = "";

		#endregion
	
		# region Form Fields

		private StrResourceMgr m_StrResMgr;
		/// <summary>
		/// Must run before any other member reads m_StrResMgr, because it is the only place that
		/// field is assigned, from the string resource manager held in session.
		/// </summary>
		private void SetInterfaceStrings()
		{
			
			m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];
			 
			pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_KB_SEARCH_ART_DIALOG_TITLE");
			
			interfaceStringDialogTitle	= m_StrResMgr.GetString(-1, "GEN_KB_DIALOG_TITLE");
			
			interfaceStringSearchArt	= m_StrResMgr.GetString(-1, "GEN_KB_SEARCH_ART");
			
			interfaceStringSearchCondition = m_StrResMgr.GetString(-1, "GEN_KB_SEARCH_CONDITION");
			
			interfaceStringArtAvaiable	= m_StrResMgr.GetString(-1, "GEN_KB_SEARCH_ART_AVAILABLE");

			btnSearch.Text	= m_StrResMgr.GetString(-1, "GEN_DIALOG_SEARCH");
			btnDetails.Text	= m_StrResMgr.GetString(-1, "GEN_KB_DETAILS");
			chkPreview.Text = m_StrResMgr.GetString(-1, "GEN_KB_PREVIEW");
			btnOK.Text		= m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			btnCancel.Text	= m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");		
		}

		/// <summary>
		/// Reads false when nothing is stored, since Convert.ToBoolean maps null to false;
		/// PrepareFields sets it to true on the first load, and true hides the advanced panel.
		/// </summary>
		private bool SimpleSearchMode
		{
			get
			{
				return Convert.ToBoolean(ViewState["__searchMode__"]);
			}
			set
			{
				ViewState["__searchMode__"] = value;
			}
		}

		/// <summary>
		/// True shows the preview label and sets the wrapping div height to 120px in
		/// PostbackActions.
		/// </summary>
		private bool PreviewMode
		{
			get 
			{
				return Convert.ToBoolean(ViewState["__previewMode__"]);
			}
			set
			{
				ViewState["__previewMode__"] = value;
			}
		}

		/// <summary>
		/// Column name used as the grid's DataView sort; RunSearch falls back to ArticleNumber when
		/// it is null or empty.
		/// </summary>
		private string SortExpression
		{
			get
			{
				return ViewState["__sortExpr"] as string;
			}
			set
			{
				ViewState["__sortExpr"] = value;
			}
		}
		
		/// <summary>
		/// Used by RunSearch only when SearchString is empty. A missing view-state entry yields the
		/// fixed filter below, whereas btnSearch_Click stores an empty string, after which the
		/// getter returns that empty string instead.
		/// </summary>
		private string DefaultSearchString
		{
			get 
			{
				if (ViewState["__DefaultSearchString"] == null)
				// Sets default to be this unreal name value
				{
					return "EQ(NAME, JJJJJGGSSSSSSFDSDGSDRFWWWWWW)";
				}
				else
					return ViewState["__DefaultSearchString"] as string;
			}
			set
			{
				ViewState["__DefaultSearchString"] = value;
			}
		}
		
		/// <summary>
		/// Accumulated filter text built by ConcatenateSearchString; empty means RunSearch uses
		/// DefaultSearchString.
		/// </summary>
		private string SearchString
		{
			get
			{
				return ViewState["__searchString"] as string;
			}
			set
			{
				ViewState["__searchString"] = value;
			}
		}

		/// <summary>
		/// Key of the article shown in the preview; set by a grid row click and cleared to empty by
		/// each new search.
		/// </summary>
		private string SelectedKey
		{
			get 
			{
				return ViewState["__selectedKey"] as string;
			}
			set
			{
				ViewState["__selectedKey"] = value;
			}
		}

		private ArticleAccess articleAccess;
		private DetailFieldAccess oUDFAcc;
		private UserAccess uAccess;
		private OptionAccess optAccess;

		/// <summary>
		/// Plain fields rather than view state, so they hold values only during the first-load
		/// request in which ReadArticleUDFs sets them and AssignUDFButton reads them.
		/// </summary>
		private string ProductUDFKey;
		private string CategoryUDFKey;
		
		#endregion	

		#region Page Render
		private string  LoginString;
		private AddressBookMaster m_Ab;

		private User oUser;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings();

			// The login string feeds every Create call on the address book taken from session, so
			// it must be resolved first.
			LoginString = Valraria.Employee.UserAccess.CheckLogin(this);
			m_Ab = (AddressBookMaster) (System.Web.HttpContext.Current.Session["maxAb"]);
			oUser = (User) (Session["loggedInUser"]);
			uAccess = m_Ab.CreateUserAccess(LoginString);
			articleAccess = m_Ab.CreateArticleAccess(LoginString);
			oUDFAcc = m_Ab.CreateDetailFieldAccess(LoginString);
			optAccess = m_Ab.CreateOptionAccess(LoginString);
			// The sorted user list is seeded from session and written back, so the option access
			// cache carries across requests.
			optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
			Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();

			// initialize member data
			if (!IsPostBack)
			{
				// SetListItems and PrepareFields use m_StrResMgr, which SetInterfaceStrings has
				// already loaded above.
				SetListItems();
				PrepareFields();
			}
		}

		private void SetListItems()
		{		
			// Value "1" makes ConcatenateSearchString combine with AND and any other value with
			// OR; preselecting the second item makes OR the default.
			rbConditions.Items.AddRange(new ListItem[]{new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_MATCH_ALL") ,"1"),
														  new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_MATCH_ONE_MORE"),"2")});
			rbConditions.Items[1].Selected = true;
		}

		private void PrepareFields()
		{
			// Both modes start on, so the advanced panel starts hidden and the preview visible;
			// the empty SearchString and SelectedKey make the first refresh use
			// DefaultSearchString and show the placeholder preview text.
			SimpleSearchMode = true;
			PreviewMode = true;		

			SearchString = "";
			SelectedKey = "";
			fieldPreview.Text = m_StrResMgr.GetString(-1, "GEN_KB_PREVIEW_ART");

			Article thisArticle = new Article();

			// Field labels are loaded for the address book key held in session, so that key must
			// be set before this page loads.
			thisArticle.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());

			// Fill combos
			FillExtensionCombo(ref fieldFileType);
			
			BindList(fieldStatus, thisArticle.Status);		
			BindList(fieldOwner, thisArticle.Owner);
			BindList(fieldCreator, thisArticle.Creator);
			
			// We assign our UDF button names here
			labelArticleNumber.Text = thisArticle.ArticleNumber.FieldLabel + ":";
			labelTitle.Text = thisArticle.Name.FieldLabel + ":";
			labelKeywords.Text = thisArticle.KeyWords.FieldLabel + ":";
			labelProduct.Text = m_StrResMgr.GetString(-1, "FLD_KB_PROD_SERV");
			labelCategory.Text = m_StrResMgr.GetString(-1, "FLD_KB_CATEGORIES");
			labelFileType.Text = thisArticle.Extension.FieldLabel + ":";
			labelLastModified.Text = thisArticle.LastModifyDate.FieldLabel + ":";
			labelCreator.Text = thisArticle.Creator.FieldLabel + ":";
			labelOwner.Text = thisArticle.Owner.FieldLabel + ":";
			labelStatus.Text = thisArticle.Status.FieldLabel + ":";	

			// ReadArticleUDFs must run before the two AssignUDFButton calls because it sets the
			// definition keys they embed.
			ReadArticleUDFs(thisArticle);
			AssignUDFButton(fieldProduct, btnProduct, ProductUDFKey);
			AssignUDFButton(fieldCategory, btnCategory, CategoryUDFKey);
		}

		/// <summary>
		/// Builds the file-type list from the KnowledgeBaseDocumentTypeFilterItems app setting,
		/// pipe-separated type,name pairs, after a blank first item. For example "PDF, Portable
		/// Document" gives text "Portable Document" and value ".pdf". An item is skipped when its
		/// comma is at position 0 or 1 or is the last character, so "x,Y" and "pdf," are dropped; a
		/// missing or empty setting leaves only the blank item.
		/// </summary>
		private void FillExtensionCombo(ref DropDownList ddl)
		{
			ddl.Items.Clear();
			ddl.Items.Add(new ListItem("", ""));

			string settingValue = "";
			try
			{
				settingValue = System.Configuration.ConfigurationSettings.AppSettings["KnowledgeBaseDocumentTypeFilterItems"];
			}
			catch (Exception)
			{
				settingValue = "";
			}

			if (settingValue != null && 0 < settingValue.Length)
			{
				string[] settingDocumentTypeFilterItems = settingValue.Split("|".ToCharArray());
				foreach(string settingDocumentTypeFilterItem in settingDocumentTypeFilterItems)
				{
					string filterItem = settingDocumentTypeFilterItem.Trim();

					if (0 < filterItem.Length)
					{
						int commaPos = filterItem.IndexOf(",");
						if (1 < commaPos && commaPos + 1 < filterItem.Length)
						{
							string itemType = "." + filterItem.Substring(0, commaPos).ToLower();
							string itemName = filterItem.Substring(commaPos + 1, filterItem.Length - commaPos - 1).Trim();
							ddl.Items.Add(new ListItem(itemName, itemType));
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Stores the article's UDF definitions in session as KbUDFs, where AddListToSearch reads
		/// them on later postbacks; the two key fields are filled only on the first load. A
		/// definition whose type id matches neither number is ignored, and an error while reading
		/// one is swallowed so the loop continues.
		/// </summary>
		private void ReadArticleUDFs(Article article)
		{				
			// Note read as sctive can not be used here.
			UdfDefinitionList list = oUDFAcc.ReadUdfDefinitionAndUdfList(article.Key, true);
			Session["KbUDFs"] = list;

			// The keys are set only on a first load, which is when the buttons are assigned.
			if (!IsPostBack)
			{
				foreach (UdfDefinition ud in list)
				{
					try
					{
						if (ud.TypeId == 60028)
						{
							ProductUDFKey = ud.Key.ToString();
						}
						else
							if (ud.TypeId == 60025)
						{
							CategoryUDFKey = ud.Key.ToString();
						}
					}
					catch
					{
					}
				}
			}
		}


		/// <summary>
		/// Binds the search options for the field, showing DisplayValue and posting FieldValue. A
		/// blank item is inserted at the top and selected only when no item already has empty text,
		/// so the default selection means no filter in AddToSearch.
		/// </summary>
		private void BindList(DropDownList ddList, MxField field)
		{
			OptionList list = optAccess.ReadSearchList(field);
			string fieldValueString = field.ToFriendlyString(MaxData.GetPortalCultureString(this));

		    if(field.GetType().Name.IndexOf("MxString") > -1)
		    {
                string fieldValue = ((MxString)field).Value;
            }

            ddList.DataSource = list;	
			ddList.DataTextField = "DisplayValue";																																																						
			ddList.DataValueField = "FieldValue";
			ddList.DataBind();
            if (ddList.Items.FindByText("") == null)
            {
                ddList.Items.Insert(0, new ListItem("", ""));
                ddList.SelectedIndex = 0;
            }
		}

		/// <summary>
		/// Shared refresh run by the event handlers: it applies the search-mode and preview flags,
		/// reruns the search, then fills the preview. The mode button text gets "&lt;&lt;" while
		/// the advanced panel is shown and "&gt;&gt;" while it is hidden.
		/// </summary>
		private void PostbackActions()		
		{
			panelAdvanced.Visible = !(SimpleSearchMode);		

			btnSearchMode.Text = m_StrResMgr.GetString(-1, "GEN_KB_ADVANCE");
			btnSearchMode.Text += !SimpleSearchMode ? "<<" : ">>";

			fieldPreview.Visible = PreviewMode;
			
			RunSearch();

			// Only the first match is read; the name is shown bold, and both name and content are
			// HTML-encoded before going into the label. If the key finds nothing, the previous
			// preview text stays.
			if (SelectedKey != "")
			{
				ArticleList list = articleAccess.ReadList(Search.KEY(SelectedKey), 1);
				if (list != null)
				{
					if (list.Count > 0)
					{
						fieldPreview.Text = "<b>" + HttpUtility.HtmlEncode(list[0].Name.Value) + "</b><br><br>";
						fieldPreview.Text+= HttpUtility.HtmlEncode(list[0].Data.Value);
					}
				}
			}
			else
				fieldPreview.Text = m_StrResMgr.GetString(-1, "GEN_KB_PREVIEW_ART");

			 
			// The hidden field carries 120px when the preview takes space and 240px when it is
			// hidden.
			if (PreviewMode)
				WrappingDivHeight.Value = "120px";
			else
				WrappingDivHeight.Value = "240px";
		}

		/// <summary>
		/// Turns the article list into a four-column table (Key, ArticleNumber, Title, Status) and
		/// binds its default view to the grid. Status values are mapped to display text through the
		/// status option list, leaving the cell empty when no option matches. If ReadList returns
		/// null, the grid is not rebound.
		/// </summary>
		private void RunSearch()
		{
			ArticleList list = null;
			DataTable dT = new DataTable("list");

			if (SearchString != "")
				list = articleAccess.ReadList(SearchString);
			else
				list = articleAccess.ReadList(DefaultSearchString);

			OptionList statusOptions = optAccess.ReadSearchList(new Article().Status);

			if (list != null)
			{
				DataColumn[] dataColmns = new DataColumn[]{
															  new DataColumn("Key"),
															  new DataColumn("ArticleNumber"),
															  new DataColumn("Title"),
															  new DataColumn("Status")
														  };
				dT.Columns.AddRange(dataColmns);
				// Case-sensitive comparison also governs how the view sorts the text columns.
				dT.CaseSensitive = true;

				// The default is column index 1, ArticleNumber, and it is stored back so later
				// sort events start from it.
				if (SortExpression == "" || SortExpression == null)
				{
					SortExpression = dT.Columns[1].ColumnName;
				}

				dT.DefaultView.Sort = SortExpression;

				foreach (Article thisArticle in list)
				{
					DataRow thisRow = dT.NewRow();

					string statusString = "";

					foreach (Option option in statusOptions)
					{
						if (option.FieldValue == thisArticle.Status.Value.ToString())
						{
							statusString = option.DisplayValue;
							break;
						}
					}

					string thisArticleTitle = thisArticle.Name.Value.ToString();
					// A 55-character title becomes its first 40 characters plus "...", 43
					// characters in all; titles of 40 or fewer characters are kept whole.
					if (thisArticleTitle.Length > 40)
						thisArticleTitle = thisArticleTitle.Substring(0, 40) + "...";

					thisRow[0] = thisArticle.Key;
					thisRow[1] = thisArticle.ArticleNumber.ToFriendlyString(MaxData.GetPortalCultureString(this));
					thisRow[2] = thisArticleTitle;
					thisRow[3] = statusString;
					dT.Rows.Add(thisRow);
				}

				articlesGrid.HideSortingColumns = false;
				articlesGrid.DataSource = dT.DefaultView;
				articlesGrid.DataBind();
				articlesGrid.ResetCurrentRow(SortExpression);
			}
		}

		/// <summary>
		/// Adds one condition for a non-blank text box. LastModifyDate builds a range whose two
		/// ends are both parsed from the same text, and any parse error becomes an exception with a
		/// localized message that btnSearch_Click shows as an alert. Owner text is first turned
		/// into a user ID through MaxData.GetUserIDByKey; other fields get an EQ condition on the
		/// raw text.
		/// </summary>
		private void AddToSearch(TextBox tBox, string SearchKeyword)
		{			
			if (!IsEmpty(tBox))
			{
				if (SearchKeyword.CompareTo("LastModifyDate") == 0)
				{
					try
					{
						string fromDate = MaxData.ParseStringToMxDate(tBox.Text);
						string toDate = MaxData.ParseStringToMxDate(tBox.Text);
						ConcatenateSearchString( Search.RANGE(SearchKeyword, fromDate, toDate));
					}
					catch
					{
						throw new Exception(m_StrResMgr.GetString(-1, "MSG_KB_INVALID_LAST_MODIFY_DATE"));
					}
				}
				else
					if (SearchKeyword.CompareTo("Owner") == 0)
				{
					string owner = MaxData.GetUserIDByKey(this, uAccess, tBox.Text);
					ConcatenateSearchString( Search.EQ(SearchKeyword, owner));
				}
				else
				{
					ConcatenateSearchString(Search.EQ(SearchKeyword, tBox.Text));
				}
			}
		}

		private void AddToSearch(DropDownList ddl, string SearchKeyword)
		{
		
			if (!IsEmpty(ddl))
				ConcatenateSearchString( Search.EQ(SearchKeyword, ddl.SelectedValue));
		}

		/// <summary>
		/// Conditions come from the items of the table field of each session UDF definition with
		/// the given type id, one EQ per item, combined through ConcatenateSearchString; a null
		/// table stops the scan. KbUDFs must have been stored by ReadArticleUDFs on the first load.
		/// </summary>
		private void AddListToSearch(TextBox tBox, string SearchKeyword, int udfId)
		{
			UdfDefinitionList definitions = (UdfDefinitionList) Session["KbUDFs"];
				
			foreach (UdfDefinition def in definitions)
			{				
				if	(def.TypeId == udfId)
				{		
					MxTable list = (MxTable) def.Field;

					if (list == null)
						break;

					for (int i=0; i < list.Items.Count; i++)
					{
						ConcatenateSearchString( Search.EQ(SearchKeyword, list.Items[i].FieldValue));
					}
				}
			}
		}

		/// <summary>
		/// The first condition is stored alone and each later one wraps the whole string so far.
		/// With OR chosen, conditions A, B and C end up as an OR of (the OR of A and B) with C.
		/// </summary>
		private void ConcatenateSearchString(string ComparisonString)
		{
			if (IsEmpty(SearchString))
				SearchString = ComparisonString;
			else
			{
				if (rbConditions.SelectedValue == "1")
					SearchString = Search.AND(SearchString, ComparisonString);
				else
					SearchString = Search.OR(SearchString, ComparisonString);
			}
		}

		/// <summary>
		/// Whitespace-only text counts as empty; s must not be null because Trim is called on it.
		/// </summary>
		private bool IsEmpty(string s)
		{
			return (s.Trim().CompareTo(string.Empty) == 0);
		}

		private bool IsEmpty(TextBox tBox)
		{
			return (IsEmpty(tBox.Text));
		}

		/// <summary>
		/// Only an empty selected value counts as empty, so the blank item added by BindList or
		/// FillExtensionCombo means no filter.
		/// </summary>
		private bool IsEmpty(DropDownList ddl)
		{
			return (ddl.SelectedValue.CompareTo("") == 0);
		}


		private void AddNoValueItem(DropDownList ddl)
		{
			ddl.Items.Insert(0, new ListItem(NoValue, NoValue));
		}
		
		/// <summary>
		/// Turns the button into a small "..." button whose client click calls ShowTableUDFValue
		/// with a new Article's key, the definition key and the text box's client ID, the two keys
		/// URL-encoded. The script's result is returned from onclick, so a false result cancels the
		/// button's postback.
		/// </summary>
		private void AssignUDFButton(TextBox kudfField, Button kudfFieldButton, string definitionKey)
		{
			kudfFieldButton.CssClass = "button";
			kudfFieldButton.Width = Unit.Pixel(20);
			kudfFieldButton.Height = Unit.Pixel(18);
			kudfFieldButton.Text = "...";
			string echo = "";
			 
			echo = "return ShowTableUDFValue('" + Server.UrlEncode(new Valraria.Data.Article().Key) + "','" + Server.UrlEncode(definitionKey) + "','edit', '" + kudfField.ClientID + "');";
			kudfFieldButton.Attributes.Add("onclick", echo);
		}

		#endregion
		
		#region Event Handlers

		/// <summary>
		/// Every handler wired here except Cancel ends by calling PostbackActions.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			
			// Event Handlers
			btnSearchMode.Click += new EventHandler(this.btnSearchMode_Click); 
			btnSearch.Click += new EventHandler(this.btnSearch_Click);
			chkPreview.CheckedChanged += new EventHandler(this.chkPreview_CheckedChanged);
			articlesGrid.SortCommand += new DataGridSortCommandEventHandler(this.articlesGrid_SortCommand);			
			articlesGrid.RowClick += new System.EventHandler(this.articlesGrid_RowClick);
			btnCancel.Click += new EventHandler(this.btnCancel_Click);
			btnOK.Click += new EventHandler(this.btnOK_Click);
			btnDetails.Click += new EventHandler(this.btnDetails_Click);

			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    
	
		}
	
		private void btnSearchMode_Click(object sender, System.EventArgs e)
		{
			// Flips the stored mode, which PostbackActions then applies to the advanced panel and
			// the button text.
			SimpleSearchMode = !SimpleSearchMode;
			PostbackActions();
		}

		/// <summary>
		/// Every search starts from an empty SearchString and SelectedKey so conditions never carry
		/// over. Article number, title, keywords and product always apply; the other fields apply
		/// only in advanced mode. On an exception the alert is shown and the method returns before
		/// DefaultSearchString is cleared or the grid refreshed. After a search,
		/// DefaultSearchString is stored empty, so a later search with no criteria passes an empty
		/// string to ReadList.
		/// </summary>
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			try
			{
				SearchString = ""; SelectedKey = "";
				AddToSearch(fieldArticleNumber, "ArticleNumber");
				AddToSearch(fieldTitle, "Name");
				AddToSearch(fieldKeywords, "KeyWords");
				AddListToSearch(fieldProduct, "Product", 60028);				
				if (!(SimpleSearchMode))
				{		
					AddListToSearch(fieldCategory, "Category",60025);
					AddToSearch(fieldFileType, "Extension");
					AddToSearch(fieldStatus, "Status");
					AddToSearch(fieldOwner, "Owner");
					AddToSearch(fieldCreator, "Creator");
					AddToSearch(fieldLastModified, "LastModifyDate");
				}
			}
			catch (Exception ex)
			{
				SessionVars.Alert(this, ex.Message);
				return;
			}
			DefaultSearchString = "";
			PostbackActions();
		}

		private void chkPreview_CheckedChanged(object sender, System.EventArgs e)
		{
			// Flips the stored preview flag on each change event.
			PreviewMode = !PreviewMode;
			PostbackActions();
		}

		private void articlesGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
			// The new expression is derived from the grid's sort event together with the current
			// one, then the search reruns with it.
			SortExpression = new SortExpressionManager(e, SortExpression).SortExpression;
			PostbackActions();
		}


		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			jscript.closeDialog(this);
		}

		/// <summary>
		/// With a selected row, the key is stored in session as __foundKB and passed to the
		/// dialog-closing script; PostbackActions still runs afterwards in either case.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (articlesGrid.CurrentKey != "" && articlesGrid.CurrentKey != null)
			{
				Session.Add("__foundKB", articlesGrid.CurrentKey);
				jscript.closeDialog(this, articlesGrid.CurrentKey);
			}

			PostbackActions();
		}

		/// <summary>
		/// A click with no current key leaves the previous SelectedKey, so the preview keeps
		/// showing the last article.
		/// </summary>
		private void articlesGrid_RowClick(object sender, System.EventArgs e)
		{
			// show the contet preview
			if (articlesGrid.CurrentKey != "" && articlesGrid.CurrentKey != null)
			{
				SelectedKey = articlesGrid.CurrentKey;
			}
			PostbackActions();
		}

		/// <summary>
		/// Opens the article info dialog in edit mode for the current row at 700 by 570, with the
		/// key URL-encoded; nothing opens without a selection.
		/// </summary>
		private void btnDetails_Click(object sender, System.EventArgs e)
		{
			if (articlesGrid.CurrentKey != "" && articlesGrid.CurrentKey != null)
			{
				jscript.openDialog(this.Page, "contentArticleInfo.aspx?mode=edit&_key=" + Server.UrlEncode(articlesGrid.CurrentKey), 700, 570 );
			}
			
			PostbackActions();
		}
		 
		#endregion
	}
}
