/*
 * Runs a knowledge-base article picker dialog. The user fills in search fields, the page builds a
 * query string from them, lists the matching articles in a sortable grid, previews the selected
 * one, and closes returning the chosen key. Page_Load creates the data accessors from the
 * session's address book on every request, but fills labels and drop-downs only on the first load.
 * Each event handler changes one ViewState value (mode, preview, sort, query or selection) and
 * then calls PostbackActions, which reapplies visibility, reruns the stored query and refreshes
 * the preview. Product and category definition keys, and the definition list held in session, are
 * set up at first load and reused by later searches.
 */
using System;
using Valraria.Data;
using Valraria.External.Dialogs.TabbedDialogs;
using System.Data;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Web.UI;

namespace Valraria.External.Dialogs.KBase
{
	public class CaseArticleBrowse : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		#region Constants
		private const string HiddenFieldForSorting = "kbaSortExpr";
		/// <summary>
		/// Marks "nothing chosen": the blank drop-down item, the empty query and the empty
		/// selection are all compared against it.
		/// </summary>
		private const string NoValue = "";
		#endregion

		#region Designer managed objects

		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label labelArticleNumber;
		protected System.Web.UI.WebControls.TextBox fieldArticleNumber;
		protected System.Web.UI.WebControls.Label labelTitle;
		protected System.Web.UI.WebControls.TextBox fieldTitle;
		protected System.Web.UI.WebControls.Label labelKeywords;
		protected System.Web.UI.WebControls.TextBox fieldKeywords;
		protected System.Web.UI.WebControls.Label labelProduct;
		protected System.Web.UI.WebControls.TextBox fieldProduct;
		protected System.Web.UI.WebControls.Button btnProduct;
		protected System.Web.UI.WebControls.Label labelFileType;
		protected System.Web.UI.WebControls.DropDownList fieldFileType;
		protected System.Web.UI.WebControls.Label labelCategory;
		protected System.Web.UI.WebControls.TextBox fieldCategory;
		protected System.Web.UI.WebControls.Button btnCategory;
		protected System.Web.UI.WebControls.Label labelLastModified;
		protected System.Web.UI.WebControls.TextBox fieldLastModified;
		protected System.Web.UI.WebControls.Label labelStatus;
		protected System.Web.UI.WebControls.DropDownList fieldStatus;
		protected System.Web.UI.WebControls.Label labelCreator;
		protected System.Web.UI.WebControls.DropDownList fieldCreator;
		protected System.Web.UI.WebControls.Label labelOwner;
		protected System.Web.UI.WebControls.DropDownList fieldOwner;
		protected System.Web.UI.WebControls.Panel panelAdvanced;
		protected System.Web.UI.WebControls.Label labelSearchConditions;
		protected System.Web.UI.WebControls.RadioButtonList rbConditions;
		protected System.Web.UI.WebControls.Button btnSearch;
		protected System.Web.UI.WebControls.Button btnSearchMode;
		protected System.Web.UI.WebControls.Label labelResultsTitle;
		protected Valraria.Web.UI.MaxGridBase articlesGrid;
		protected System.Web.UI.WebControls.Label fieldPreview;
		protected System.Web.UI.WebControls.Button btnDetails;
		protected System.Web.UI.WebControls.CheckBox chkPreview;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		#endregion Designer managed objects

		#region Private fields
		private string				LoginString;
		private AddressBookMaster	m_Ab;
		private ArticleAccess		articleAccess;
		private DetailFieldAccess	oUDFAcc;
		private Valraria.Data.UserAccess			uAccess;
		private OptionAccess		optAccess;
		private Valraria.Data.User  oUser;
		/// <summary>
		/// These keys are static, so once a first load sets them they are shared by every later
		/// request and page instance in the process. ReadArticleUDFs fills them by matching
		/// definition type ids.
		/// </summary>
		private static string		ProductUDFKey	= null;
		private static string		CategoryUDFKey	= null; 
		#endregion

		#region Properties

		/// <summary>
		/// Enables intellisense for non-code behind landing page
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get{ return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}


		/// <summary>
		/// Enables intellisense for page's HttpApplication.Context.ApplicationInstance object (which is Global.asax in this example)
		/// </summary>
		protected new ASP.global_asax ApplicationInstance
		{
			get{ return (ASP.global_asax)this.Context.ApplicationInstance; }
		}

		/// <summary>
		/// Determines the quantity of components that will be displayed o the search interface.
		/// </summary>
		private bool SimpleSearchMode{
			// Convert.ToBoolean returns false for a missing ViewState entry, so this flag and
			// PreviewMode read as false until PrepareFields sets them.
			get{return Convert.ToBoolean(ViewState["__searchMode__"]); }
			set{ViewState["__searchMode__"]=value;}
		}

		/// <summary>
		/// Determines if the preview area will be displayed.
		/// </summary>
		private bool PreviewMode{
			get{return Convert.ToBoolean( ViewState["__previewMode__"] ); }
			set{ ViewState["__previewMode__"]=value;}
		}

		/// <summary>
		/// Stores the ORDER BY expression
		/// </summary>
		private string SortExpression{
			// Stays null until RunSearch assigns the default column or a sort command sets it;
			// RunSearch treats null and empty the same way.
			get{ return (string) ViewState["__sortExpr"]; }
			set{ ViewState["__sortExpr"] = value; }
		}

		/// <summary>
		/// Stores the search conditions.
		/// </summary>
		private string SearchString{
			get{ return (string) ViewState["__searchString"]; }
			set{ ViewState["__searchString"] = value; }
		}

		/// <summary>
		/// Stores the key of the currently selected row in the grid.
		/// </summary>
		private string SelectedKey{
			get{ return (string) ViewState["__selectedKey"]; }
			set{ ViewState["__selectedKey"] = value; }
		}
		#endregion

		#region General code
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The returned login string is used to create every accessor below. The accessors are
			// plain fields, not ViewState, so they are recreated on every request.
			LoginString = UserAccess.CheckLogin(this);

			// Needs the session entries "maxAb" and "loggedInUser"; if the address book is
			// missing, the Create calls below throw a null reference exception.
			m_Ab	= (AddressBookMaster)Session["maxAb"];
			oUser	= (Valraria.Data.User)Session["loggedInUser"];

			uAccess			= m_Ab.CreateUserAccess(LoginString);
			articleAccess	= m_Ab.CreateArticleAccess(LoginString);
			oUDFAcc			= m_Ab.CreateDetailFieldAccess(LoginString);

			optAccess		= m_Ab.CreateOptionAccess(LoginString);

			// Only the first request fills labels, lists and defaults; on postbacks the event
			// handlers do the work.
			if(!IsPostBack)
			{
				PrepareFields();
			}
		}

		/// <summary>
		/// ReadArticleUDFs must run before the AssignUDFButton calls, because those calls read the
		/// static keys it sets.
		/// </summary>
		private void PrepareFields()
		{
			//this indicates this is the first pageload, so assign default values
			SimpleSearchMode = true;
			PreviewMode		 = true;
			SearchString	 = NoValue;
			SelectedKey		 = NoValue;

			//Preview areas start up empty
			fieldPreview.Text = "[Doubleclick a row to preview an article]";

			//Assign labels
			Article oArt = new Article();
			// Needs Session["CurrentAddressBookKey"]; the field labels used below come from that
			// address book.
			oArt.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());

			BindList(fieldFileType, oArt.Extension);
			BindList(fieldStatus, oArt.Status);
			BindList(fieldOwner, oArt.Owner);
			BindList(fieldCreator, oArt.Creator);
			
			this.labelArticleNumber.Text = oArt.ArticleNumber.FieldLabel + ":";
			this.labelTitle.Text = oArt.Name.FieldLabel + ":";
			this.labelKeywords.Text = oArt.KeyWords.FieldLabel + ":"; 
			this.labelProduct.Text = "Product:";
			this.labelCategory.Text = "Category:";
			this.labelFileType.Text = oArt.Extension.FieldLabel + ":";
			this.labelLastModified.Text = oArt.LastModifyDate.FieldLabel + ":";
			this.labelCreator.Text = oArt.Creator.FieldLabel + ":";
			this.labelOwner.Text = oArt.Owner.FieldLabel + ":";
			this.labelStatus.Text = oArt.Status.FieldLabel + ":";

			//Buttons
			ReadArticleUDFs(oArt);
			AssignUDFButton(fieldProduct, btnProduct, ProductUDFKey);
			AssignUDFButton(fieldCategory, btnCategory, CategoryUDFKey);
		}

		/// <summary>
		/// Reads the definitions for the article key and keeps the list in Session["KbUDFs"] for
		/// AddListToSearch on later postbacks. It records the key of the product-type and
		/// category-type definitions; if several share a type, the last one wins. An exception
		/// while reading one definition is caught and the loop moves on to the next.
		/// </summary>
		private void ReadArticleUDFs(Article article)
		{
			UdfDefinitionList udfList = oUDFAcc.ReadUdfDefinitionAndUdfList(article.Key, true);
			Session["KbUDFs"] = udfList;

			if (! IsPostBack)
			{
				foreach (UdfDefinition oUDF in udfList)
				{
					try
					{
						if (oUDF.TypeId == UdfType.KBProduct)
						{
							ProductUDFKey = oUDF.Key.ToString();
						} else if (oUDF.TypeId == UdfType.KBCategory) {
							CategoryUDFKey = oUDF.Key.ToString();
						}
					}
					catch {}
				}
			}

		}

		/// <summary>
		/// Fills a drop-down from the options read for the field, with text from DisplayValue and
		/// value from FieldValue.
		/// </summary>
		private void BindList(DropDownList ddList, MxField field)
		{
			OptionList oList;

			oList	= optAccess.ReadSearchList(field);
			field.ToFriendlyString(MaxData.GetPortalCultureString(this));
			if (field.GetType().Name.IndexOf("MxString") > -1)
			{
				string sValue = ((MxString)field).Value;
			}

			// Bind status 
			ddList.DataSource = oList;
			ddList.DataTextField = "DisplayValue";
			ddList.DataValueField = "FieldValue";
			ddList.DataBind();

			// If no option has empty text, a blank first item is inserted and selected. Its value
			// is what IsEmpty(DropDownList) treats as "no filter on this field".
			if (ddList.Items.FindByText(NoValue) == null)
			{
				ddList.Items.Insert(0, new ListItem(NoValue, NoValue));
				ddList.SelectedIndex = 0;
			}
		}

		#endregion

		#region Search Methods

		/// <summary>
		/// Runs after every handled postback. The grid is rebuilt from the stored query rather than
		/// kept, in this order: panel visibility, grid, then preview.
		/// </summary>
		private void PostbackActions()
		{
			panelAdvanced.Visible = !SimpleSearchMode;
			btnSearchMode.Text	  = (!SimpleSearchMode) ? "Advanced <<" : "Advanced >>";
			
			fieldPreview.Visible = PreviewMode;
			RunSearch();

			if (SelectedKey != NoValue)
			{
				// Loads at most one article by its key for the preview.
				ArticleList oList = articleAccess.ReadList(Search.KEY(SelectedKey), 1);
				if (oList != null && oList.Count > 0)
				{
					// The name is shown in bold, then two line breaks, then the body; both are
					// HTML-encoded so article text is not read as markup.
					fieldPreview.Text = "<b>" + Server.HtmlEncode(oList[0].Name.Value) + "</b><br><br>";
					fieldPreview.Text += Server.HtmlEncode(oList[0].Data.Value);
				}
			}
			else
			{
				fieldPreview.Text = "[Doubleclick a row to preview an article]";
			}

		}

		/// <summary>
		/// Builds a four-column table (key, number, title, status) from the articles returned by
		/// the stored query and binds it to the grid.
		/// </summary>
		private void RunSearch()
		{
			ArticleList oList = null;
			DataTable sqlList	= new DataTable("list");

			if (SearchString != NoValue)
			{
				oList	= articleAccess.ReadList(SearchString);

				//add columns
				DataColumn[] oDC = new DataColumn[4];
				oDC[0] = new DataColumn("Key");
				oDC[1] = new DataColumn("ArticleNumber");
				oDC[2] = new DataColumn("Title");
				oDC[3] = new DataColumn("Status");
				sqlList.Columns.AddRange(oDC);
			}
			else
			{
				// With no stored query, this fixed query string is sent instead.
				oList	= articleAccess.ReadList("EQ(NAME, JJFFFFFJFJJJJJJFJFJJJJJJJJJJJJJJFJFJ)");
			}

			OptionList optStatus = optAccess.ReadSearchList(new Article().Status);
		
			if (oList != null && oList.Count > 0)
			{
				foreach (Valraria.Data.Article oArticle in oList)
				{
					DataRow oRow = sqlList.NewRow();

					//status name
					string sStatus = NoValue;
					// Finds the status display name by scanning the options and comparing
					// FieldValue with the article's status as text; if none match, the cell stays
					// empty.
					foreach (Option opt in optStatus)
					{
						if (opt.FieldValue == oArticle.Status.Value.ToString())
						{
							sStatus = opt.DisplayValue;
							break;
						}
					}
					//title
					string sName = oArticle.Name.Value.ToString();
					// Titles over 40 characters are cut: a 45-character title becomes its first 40
					// characters plus "...", 43 in all, while a 40-character title is kept whole.
					if (sName.Length > 40)
						sName = sName.Substring(0,40) + "...";

					//populate data
					oRow[0]	= oArticle.Key;
					oRow[1]	= oArticle.ArticleNumber.ToFriendlyString(MaxData.GetPortalCultureString(this));
					oRow[2]	= sName;
					oRow[3] = sStatus;

					sqlList.Rows.Add(oRow);
				}

				// The default sort is column 1, "ArticleNumber". Sorting is done by the DataView,
				// not by the query.
				if (SortExpression == NoValue || SortExpression == null)
					SortExpression = sqlList.Columns[1].ColumnName;
				sqlList.DefaultView.Sort = SortExpression;

				// The grid is bound only when the query returned at least one article.
				articlesGrid.HideSortingColumns = false;

				articlesGrid.DataSource = sqlList.DefaultView;
				articlesGrid.DataBind();

				articlesGrid.ResetCurrentRow(SortExpression);
			}
		}


		#endregion

		#region Search manipulation
		/// <summary>
		/// Appends an EQ term for a non-blank text box. Dates use RANGE with both bounds parsed
		/// from the same text, and Owner text is first turned into a user id through
		/// GetUserIDByKey.
		/// </summary>
		private void AddToSearch(TextBox tBox, string SearchKeyword)
		{
			if (! IsEmpty(tBox))
			{
				//special case for dates, cause EQ(LastModifyDate, 2005/12/08) means 12:00:00 PM
				if (SearchKeyword.CompareTo("LastModifyDate") == 0)
				{
					string sStart = MaxData.ParseStringToMxDate(tBox.Text);
					string sEnd   = MaxData.ParseStringToMxDate(tBox.Text);

					ConcatenateSearchString(string.Format("RANGE({0}, {1}, {2})", SearchKeyword, sStart, sEnd));

				}
				else if (SearchKeyword.CompareTo("Owner") == 0)
				{
					string sUID  = MaxData.GetUserIDByKey(this, uAccess, tBox.Text);
					ConcatenateSearchString(Search.EQ(SearchKeyword, sUID));
				}
				else
					ConcatenateSearchString(Search.EQ(SearchKeyword, tBox.Text));
			}
		}

		private void AddToSearch(DropDownList ddl, string SearchKeyword)
		{
			if (! IsEmpty(ddl))
			{
				ConcatenateSearchString(Search.EQ(SearchKeyword, ddl.SelectedValue));
			}
		}

		/// <summary>
		/// Takes its terms from the items held in the Field of each matching definition in the
		/// session list, not from the text box text. Each item adds one EQ term that is ANDed on,
		/// and a null Field stops the whole loop. Needs Session["KbUDFs"], which is set at first
		/// load.
		/// </summary>
		private void AddListToSearch(TextBox tBox, string SearchKeyword, int udfId)
		{
			//Category id: 60025

			UdfDefinitionList udfList = (UdfDefinitionList)Session["KbUDFs"];
			MxTable sTable;
			foreach (UdfDefinition ud in udfList)
			{
				if(ud.TypeId == udfId)
				{
					sTable = (MxTable)ud.Field;
					if (sTable == null)
						break;
					for ( int i=0; i < sTable.Items.Count; i++)
					{
						ConcatenateSearchString(Search.EQ(SearchKeyword, sTable.Items[i].FieldValue));
					}
				}
			}
		}


		/// <summary>
		/// The first term becomes the whole query, and each later term wraps it: terms A, B, C give
		/// AND(AND(A, B), C).
		/// </summary>
		private void ConcatenateSearchString(string ComparisonString)
		{
			if (IsEmpty(SearchString))
				SearchString = ComparisonString;
			else
				SearchString = Search.AND(SearchString, ComparisonString);
		}

		/// <summary>
		/// Whitespace counts as empty, so "  " returns true. A null string throws on Trim.
		/// </summary>
		private bool IsEmpty(string s)
		{
			return(s.Trim().CompareTo(string.Empty) == 0);
		}

		private bool IsEmpty(TextBox tBox)
		{
			return IsEmpty(tBox.Text);
		}

		private bool IsEmpty(DropDownList ddl)
		{
			return ddl.SelectedValue.CompareTo(NoValue) == 0;
		}

		private void AddNoValueItem(DropDownList ddl)
		{
			ddl.Items.Insert(0,new ListItem(NoValue, NoValue));
		}

		/// <summary>
		/// Styles the button as a 20x18 "..." button and points its onclick at the client function
		/// ShowTableUDFValue. The call passes the URL-encoded key of a new case, the definition
		/// key, the mode 'edit' and the text box client id. Returning the function's result lets a
		/// false value cancel the postback.
		/// </summary>
		private void AssignUDFButton(TextBox kudfField, Button kudfFieldButton, string definitionKey)
		{
			kudfFieldButton.CssClass = "button";
			kudfFieldButton.Width	= Unit.Pixel(20);
			kudfFieldButton.Height	= Unit.Pixel(18);
			kudfFieldButton.Text		= "...";

			string strMyScript = "";

			strMyScript = "return ShowTableUDFValue('"
				+ Server.UrlEncode(new CSCase().Key) + "','"
				+ Server.UrlEncode(definitionKey) + "','edit', '" + kudfField.ClientID + "');";

			kudfFieldButton.Attributes.Add("onclick", strMyScript);
		}

		#endregion


		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Handlers are attached before base.OnInit, so they are in place before postback
			// events are raised.
			btnSearchMode.Click += new EventHandler(btnSearchMode_Click);
			btnSearch.Click += new EventHandler(btnSearch_Click);
			chkPreview.CheckedChanged += new EventHandler(chkPreview_CheckedChanged);
			articlesGrid.SortCommand += new DataGridSortCommandEventHandler(articlesGrid_SortCommand);
			articlesGrid.RowClick += new EventHandler(articlesGrid_RowClick);
			btnCancel.Click += new EventHandler(btnCancel_Click);
			btnOK.Click += new EventHandler(btnOK_Click);
			btnDetails.Click += new EventHandler(btnDetails_Click);
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion

		private void btnSearchMode_Click(object sender, System.EventArgs e)
		{
			// Flips the mode; PostbackActions then shows or hides the advanced panel and shows
			// "Advanced <<" while the panel is open.
			SimpleSearchMode = !SimpleSearchMode;
			PostbackActions();
		}

		/// <summary>
		/// Each search starts from an empty query and clears the selection, so the preview resets.
		/// Product is always included; category, file type, status, owner, creator and date are
		/// added only in advanced mode. The call order sets how the AND terms nest.
		/// </summary>
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			SearchString	= NoValue;
			SelectedKey		= NoValue;

			AddToSearch(fieldArticleNumber, "ArticleNumber");
			AddToSearch(fieldTitle, "Name");
			AddToSearch(fieldKeywords, "KeyWords");
			AddListToSearch	(fieldProduct, "Product", UdfType.KBProduct);

			if (!SimpleSearchMode)
			{
				AddListToSearch(fieldCategory, "Category", UdfType.KBCategory);
				AddToSearch(fieldFileType, "Extension");
				AddToSearch(fieldStatus, "Status");
				AddToSearch(fieldOwner, "Owner");
				AddToSearch(fieldCreator, "Creator");
				AddToSearch(fieldLastModified, "LastModifyDate");
			}

			PostbackActions();
		}

		private void chkPreview_CheckedChanged(object sender, System.EventArgs e)
		{
			// Toggles the stored flag; PostbackActions then shows or hides the preview label from
			// it.
			PreviewMode = !PreviewMode;
			PostbackActions();
		}

		private void articlesGrid_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			// The new expression is computed from the clicked column and the previous expression,
			// and RunSearch applies it to the DataView.
			SortExpression = new SortExpressionManager(e,SortExpression).SortExpression;
			PostbackActions();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			jscript.closeDialog(this);
		}


		/// <summary>
		/// Only a non-empty current key is saved under "__foundKB" and passed to closeDialog.
		/// PostbackActions still runs afterwards.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (this.articlesGrid.CurrentKey != NoValue && this.articlesGrid.CurrentKey != null)
			{
				Session.Add("__foundKB", articlesGrid.CurrentKey);
				jscript.closeDialog(this, articlesGrid.CurrentKey);
			}
			PostbackActions();
		}

		private void articlesGrid_RowClick(object sender, System.EventArgs e)
		{

			// A null or empty current key keeps the previous selection; otherwise the new key
			// drives the preview in PostbackActions.
			if (this.articlesGrid.CurrentKey != NoValue && this.articlesGrid.CurrentKey != null)
			{
				SelectedKey = articlesGrid.CurrentKey;
			}
			PostbackActions();
		}

		private void btnDetails_Click(object sender, System.EventArgs e)
		{
			if (this.articlesGrid.CurrentKey != NoValue && this.articlesGrid.CurrentKey != null)
			{
				// Opens the article info dialog in edit mode with the URL-encoded key, sized 700
				// by 560.
				TabbedDialogs.jscript.openDialog(this.Page, "contentArticleInfo.aspx?mode=edit&_key=" + Server.UrlEncode(this.articlesGrid.CurrentKey), 700, 560);
			}
			PostbackActions();
		}

	}
}
