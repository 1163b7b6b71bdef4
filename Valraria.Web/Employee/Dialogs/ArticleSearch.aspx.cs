/*
 * Serves a dialog page that turns a typed phrase into a search expression built with the Search
 * helpers and keeps it in session under SearchStringSessionTag. OnInit loads the localized labels
 * from the session's string resource manager. Page_Load fills the match options on the first
 * request and closes the dialog with 'sessionexpired' when the session has no portal root;
 * otherwise it shows the phrase panel and the add, narrow and replace choices. On OK, btnOK_Click
 * builds the expression and hands it, the previous one and the chosen option to
 * Search.ApplyModifyCurrentListOption. It then saves the result and the option index in session
 * and closes the dialog with the return value '1'.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.UI.WebControls.WebParts;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Forms;
using Valraria.Employee.Reports.Wrappers;
using Valraria.Employee.StaticClasses;

namespace Valraria.Employee.Dialogs
{
	public partial class ArticleSearch : System.Web.UI.Page, IRequiresSessionState
	{
		/// <summary>
		/// Session key for the current search expression. AssignMCL reads it to decide whether
		/// narrowing is possible, and btnOK_Click passes it as the previous expression before
		/// overwriting it.
		/// </summary>
		private const string SearchStringSessionTag = "_kb_searchstring";

		/// <summary>
		/// Taken from session in SetInterfaceStrings during OnInit. SetListItems and AssignMCL use
		/// it later in the same request, so OnInit has to run before them.
		/// </summary>
		private Valraria.Administrator.StrResourceMgr m_StrResMgr;

		#region Protected Member Variables
		protected System.Web.UI.WebControls.TableRow DetTitleRow;
		protected System.Web.UI.WebControls.TextBox txtArticleNumber;
		protected System.Web.UI.WebControls.DropDownList cmbFileType;
		protected System.Web.UI.WebControls.DropDownList cmbStatus;
		protected System.Web.UI.WebControls.DropDownList cmbOwner;
		protected System.Web.UI.WebControls.DropDownList cmbCreator;
		protected System.Web.UI.WebControls.TextBox txtLastModified;
		protected System.Web.UI.WebControls.Table tableDetails;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DescTitleRow;
		protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.TextBox txtKeywords;
		protected System.Web.UI.WebControls.DropDownList cmbProduct;
		protected System.Web.UI.WebControls.DropDownList cmbCategory;
		protected System.Web.UI.WebControls.Table tableDescription;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.Panel panelDetailedSearch;
		protected System.Web.UI.WebControls.TextBox txtPhrase;
		protected System.Web.UI.WebControls.RadioButtonList rblSearchOptions;
		protected System.Web.UI.WebControls.Label searchNoteLabel;
		protected System.Web.UI.WebControls.RadioButtonList ModifyCurrentListOptions;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Table tablePhrase;
		protected System.Web.UI.WebControls.Table tblPhraseMain;
		protected System.Web.UI.WebControls.Panel panelPhraseSearch;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Table Table1;
		#endregion

		/// <summary>
		/// These are protected so the page's markup can read them, and they are filled before
		/// SetInterfaceStrings calls DataBind so that binding expressions see the localized text.
		/// </summary>
		protected string interfaceStringPageTitle = "";
		protected string interfaceStringArtDetails = "";
		protected string interfaceStringArtNum = "";
		protected string interfaceStringFileType = "";
		protected string interfaceStringStatus = "";
		protected string interfaceStringOwner = "";
		protected string interfaceStringCreator = "";
		protected string interfaceStringLastModified = "";
		protected string interfaceStringArtDescription = "";
		protected string interfaceStringTitle = "";
		protected string interfaceStringKeyword = "";
		protected string interfaceStringProduct = "";
		protected string interfaceStringCategory = "";
		protected string interfaceStringPhrase = "";
		protected string interfaceStringSearchOption = "";
		protected string interfaceStringSearchOptionEnable = "";
		protected string interfaceStringSearchArtBody = "";
		protected string interfaceStringModifyCurrList = "";

		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}
		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)this.Context.ApplicationInstance; }
		}

		protected override void OnInit(EventArgs e)
		{
			// This runs before Page_Load so that m_StrResMgr is set before SetListItems and
			// AssignMCL read it.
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
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
		}

		private void SetInterfaceStrings()
		{
			m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
			interfaceStringPageTitle = m_StrResMgr.GetString(-1, "GEN_KB_PAGE_TITLE");
			interfaceStringArtDetails = m_StrResMgr.GetString(-1, "GEN_KB_ART_DETAILS");
			interfaceStringArtNum = m_StrResMgr.GetString(-1, "FLD_KB_ART_NUM");
			interfaceStringFileType = m_StrResMgr.GetString(-1, "FLD_KB_FILE_TYPE");
			interfaceStringStatus = m_StrResMgr.GetString(-1, "FLD_KB_STATUS");
			interfaceStringOwner = m_StrResMgr.GetString(-1, "FLD_KB_OWNER");
			interfaceStringCreator = m_StrResMgr.GetString(-1, "FLD_KB_CREATOR");
			interfaceStringLastModified = m_StrResMgr.GetString(-1, "FLD_KB_LAST_MODIFIED");
			interfaceStringArtDescription = m_StrResMgr.GetString(-1, "GEN_KB_ART_DESCRIPTION");
			interfaceStringTitle = m_StrResMgr.GetString(-1, "FLD_KB_TITLE");
			interfaceStringKeyword = m_StrResMgr.GetString(-1, "FLD_KB_KEYWORD");
			interfaceStringProduct = m_StrResMgr.GetString(-1, "FLD_KB_PRODUCT");
			interfaceStringCategory = m_StrResMgr.GetString(-1, "FLD_KB_CATEGORY");
			interfaceStringPhrase = m_StrResMgr.GetString(-1, "FLD_KB_PHRASE");
			interfaceStringSearchOption = m_StrResMgr.GetString(-1, "GEN_KB_SEARCH_OPTIONS");
			interfaceStringSearchOptionEnable = m_StrResMgr.GetString(-1, "MSG_KB_SERACH_OPTION_ENABLE");
			interfaceStringSearchArtBody = m_StrResMgr.GetString(-1, "FLD_KB_SEARCH_ART_BODY");
			interfaceStringModifyCurrList = m_StrResMgr.GetString(-1, "GEN_KB_MODIFY_CURR_LIST");
			btnOK.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			searchNoteLabel.Text = m_StrResMgr.GetString(-1, "FLD_KB_SEARCH_ART_BODY_LABEL");
			// This comes after every string is assigned, because binding earlier would render the
			// empty defaults.
			this.DataBind();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// create search string
			//
			string searchString;
			// srchMode is set only in Page_Load's branch for a live session; an expired one leaves it
			// null, and the dialog closes with 'sessionexpired' as Page_Load registered.
			if (this.srchMode == null)
				return;
			// Page_Load sets srchMode to "phrase", so the phrase builder is the one chosen here.
			if (this.srchMode.CompareTo("allFields") == 0)
				searchString = ConstructSearchStringAllFields();
			else
				searchString = ConstructSearchStringPhrase();
        
			// An empty phrase leaves the stored expression and option index untouched, but the
			// dialog still closes with '1' below.
			if (searchString != string.Empty)
			{
				// apply the modify current list option to the new search string
				searchString = Search.ApplyModifyCurrentListOption(this, Session[SearchStringSessionTag] as string, searchString, ModifyCurrentListOptions.SelectedIndex);
				
				// Save the search string
				Session.Add(SearchStringSessionTag, searchString);

				// AssignMCL reads this back so the next opening of the dialog preselects the same
				// list option.
				SessionVars.SetPreviouslySelectedMCLItemIndex(Session, ModifyCurrentListOptions.SelectedIndex);
			}

			// This runs whether or not a search was saved, so the dialog returns '1' on every
			// accepted OK.
			string script = "<script language=javascript>window.returnValue='1'; window_close('1');</script>";
			this.Page.RegisterStartupScript("", script);
		}

		private string ConstructSearchStringAllFields()
		{
			string resultOne = "";
			string resultTwo = "";
			string resultThree = "";
			if (resultOne != "" && resultTwo != "")
				resultThree = Search.AND(resultOne, resultTwo);
			else if (resultTwo != "")
				resultThree = resultTwo;
			else if (resultOne != "")
				resultThree = resultOne;
			else
				return "";

			return resultThree;
		}

		private string ConstructSearchStringPhrase()
		{
            string searchString = "";

            // construct Phrase portion
            //
            string phrase = txtPhrase.Text.Trim();
            // Trimming first means a phrase of only spaces counts as empty and yields an empty
            // expression.
            if (phrase.Length == 0) return searchString;

            // The values 1, 2 and 3 come from SetListItems. View state keeps the selection across
            // the postback, and item 0 is selected by default.
            int searchOption = int.Parse(rblSearchOptions.SelectedValue);
            if (searchOption == 1/*Max Match*/ || searchOption == 3/*Mininum Match*/)
            {
                // Value 1 combines the per-word terms with AND and value 3 with OR. For example,
                // "printer driver" with option 1 splits into two tokens and gives AND(OR(KEYWORDS
                // printer, NAME %printer%),OR(KEYWORDS driver, NAME %driver%)).
                string operation = "OR"; // for Mininum Match
                if (searchOption == 1/*Max Match*/)
                    operation = "AND";

                // Split a phrase into words and return a ',' separated list
                string orList = string.Empty;
                const string delimiters = " ,";  // any char in delimiters implies a delimiter
                // Space and comma both split the phrase, and consecutive delimiters produce empty
                // tokens that the Length check below passes over.
                string[] tokens = phrase.Split(delimiters.ToCharArray());
                for (int i = 0; i < tokens.Length; i++)
                {
                    if (tokens[i].Length > 0)
                    {
                        orList += Search.OR(Search.EQ("KEYWORDS", tokens[i]),
                                            Search.EQ("NAME", "%" + tokens[i] + "%"));
                        if (i < tokens.Length - 1)
                            orList += ",";
                    }
                }

                // The AND or OR wrapper is added only when the split gives more than one token. A
                // single word such as "printer" stays as its bare OR of a keyword match and a
                // title match.
                if (tokens.Length > 1)
                    searchString = operation + "(" + orList + ")";
                else
                    searchString = orList;
            }
            else
            {
                // In the exact-match case, a phrase containing a space, comma or semicolon is
                // matched against NAME as a whole, wrapped in '%'. A single word is also compared
                // with KEYWORDS.
                if (phrase.IndexOf(" ") > -1 || phrase.IndexOf(",") > -1 || phrase.IndexOf(";") > -1)
                {
                    // A phrase with separators is searched in the title only.
                    searchString = Search.EQ("NAME", "%" + phrase + "%");
                }
                else
                    searchString = Search.OR(Search.EQ("KEYWORDS", phrase), Search.EQ("NAME", "%" + phrase + "%"));
            }

            return searchString;
        }

        protected void Page_Load(object sender, System.EventArgs e)
		{
			// The options are added only on the first request because view state restores them on
			// postbacks, and adding them again would duplicate the items.
			if (!IsPostBack)
			{
				SetListItems();
			}

			// An expired session closes the dialog with 'sessionexpired' instead of building the
			// page; the session lookups in the else branch would fail without a portal root, which
			// a new session lacks, and so does the one that an expired session's first request began.
			if (Session.IsNewSession || Session["PortalRootName"] == null)
			{
				string script = "<script language=javascript>";
				script += "window.returnValue='sessionexpired'; ";
				script += "window_close('sessionexpired');";
				script += "</script>";
				// The closing script runs in the browser, so the dialog reports the expired
				// session through its return value instead of through a server error.
				this.Page.RegisterStartupScript("SessionExpired", script);

			}
			else
			{
				// give the close button the ability to close this window
				btnCancel.Attributes.Add("onclick", "window_close();return false;");

				// Set portal name in the Images class
				Images.SetPortalFolderName(Session["PortalRootName"].ToString());

                // btnOK_Click reads this field during the same postback, after Page_Load has run,
                // to pick the expression builder.
                srchMode = "phrase";
                if (srchMode.CompareTo("allFields") == 0)
				{
					panelDetailedSearch.Visible = true;
					panelPhraseSearch.Visible = false;
					PopulateCombos();
				}
				else
				{
					panelDetailedSearch.Visible = false;
					panelPhraseSearch.Visible = true;
				}

				// Set Default OK btn as keyboard entry "Enter"
				JavaScript.SetDefaultButton(this, btnOK.ID);

                // AssignMCL runs on every live request so that the script disabling the narrow
                // option is emitted on each render, not only the first.
                AssignMCL();
			}
		}

		private void SetListItems()
		{
			ListItemCollection itemCollection = this.rblSearchOptions.Items;
			itemCollection.AddRange(new ListItem[] {
													   new ListItem(m_StrResMgr.GetString(-1, "GEN_KB_ART_SEARCH_MAX_MATCH"), "1"),
													   new ListItem(m_StrResMgr.GetString(-1, "GEN_KB_ART_SEARCH_EXACT_MATCH"), "2"),
													   new ListItem(m_StrResMgr.GetString(-1, "GEN_KB_ART_SEARCH_MIN_MATCH"), "3")
												   });
			// Max Match (value 1) is selected by default.
			rblSearchOptions.Items[0].Selected = true;
		}

        /// <summary>
        /// This flag is set by DisableNarrowListOption and read by AssignMCL within the same
        /// request. A new page instance starts it at false.
        /// </summary>
        bool IsNarrowListDisabled;
        
        private void AssignMCL()
        {
            // Narrowing needs an earlier search, so an empty or missing stored expression disables
            // that choice.
            if (Session[SearchStringSessionTag] == null || Session[SearchStringSessionTag] as string == string.Empty)
            {
                this.DisableNarrowListOption();
            }

            // On postbacks the three items and their selection come back from view state, so only
            // the disabling step above is repeated.
            if (IsPostBack)
                return;
            
            this.ModifyCurrentListOptions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_KB_ADD_SERACH_RESULT"), "Add"));
			this.ModifyCurrentListOptions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_KB_NARROW_LIST"), "Narrow"));
			this.ModifyCurrentListOptions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_KB_REPLACE_LIST"), "Replace"));

			// Set the previously selected item
			int index = SessionVars.GetPreviouslySelectedMCLItemIndex(Session);
			// If Narrow (index 1) was chosen last time but is now disabled, Replace (index 2) is
			// preselected instead. Add (index 0) and Replace are kept as stored.
			if (IsNarrowListDisabled && index == 1)
				index = 2;
			ModifyCurrentListOptions.SelectedIndex = index;			
        }
        
		private void DisableNarrowListOption()
		{
			// ASP.NET renders each radio input of a RadioButtonList with the id ClientID_index, so
			// '_1' addresses the Narrow item. Its parent element is disabled too so the label also
			// appears inactive.
			IsNarrowListDisabled = true;

			// The next statement generates script to disable the Narrow Option
			this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(
				"document.getElementById('" + ModifyCurrentListOptions.ClientID + "_1').disabled=true;" + 
				"document.getElementById('" + ModifyCurrentListOptions.ClientID + "_1').parentNode.disabled = true;"))) ;
		}
		
		/// <summary>
		/// This stays null when Page_Load takes the expired-session branch, which is what
		/// btnOK_Click checks before building anything.
		/// </summary>
		private string srchMode;
	}
}
