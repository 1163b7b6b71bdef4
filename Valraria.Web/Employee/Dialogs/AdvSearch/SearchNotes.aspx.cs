/*
 * Serves a note-search dialog that builds a search clause for address book entries, opportunities
 * or customer service cases, chosen by the ctx query value. OnInit loads localized strings from
 * the session's string resource manager before Page_Load runs. Page_Load checks the session and
 * reads the data type. On the first request it fills the lists through PopulateCombos and
 * SetModifyCurrentListOptions; on postback it validates the date range and records a failure in
 * m_bErrorState. btnOK_Click does nothing while that flag is set; otherwise it merges the new
 * clause with the previous search string, kept in session under a key per data type, and signals
 * success to the client window.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria.Data;
using Valraria.Employee.StaticClasses;
using Valraria.Dialogs.AdvSearch;

namespace Valraria.Employee.Dialogs.AdvSearch
{
    public partial class SearchNotes : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        /*  DATATYPE == 0 --> address book
            DATATYPE == 1 --> opportunities
            DATATYPE == 2 --> customer service */
        private const int DATATYPE_ABENTRY		= 0;
		private const int DATATYPE_OPPORTUNITY	= 1;
		private const int DATATYPE_CSCASE		= 2;

        #region Instance Variables
        /// <summary>
        /// Fetched from session in SetInterfaceStrings during OnInit. Page_Load, PopulateCombos and
        /// SetModifyCurrentListOptions read it later, so they depend on OnInit having run first.
        /// </summary>
        private Administrator.StrResourceMgr m_StrResMgr;
		/// <summary>
		/// Cleared at the start of each Page_Load and set only when the postback date check fails.
		/// btnOK_Click returns early while it is true, which works because Page_Load runs before
		/// control click events.
		/// </summary>
		private bool m_bErrorState;
		/// <summary>
		/// Holds one of the DATATYPE_ constants, derived from the ctx query value on every request.
		/// It picks the list contents in PopulateCombos and the session key in
		/// GetCurrentSearchStringSessionTag.
		/// </summary>
		private int m_iDataType;
        /// <summary>
        /// Set by DisableNarrowListOption, so SetModifyCurrentListOptions can move a remembered
        /// Narrow selection (index 1) to Replace (index 2).
        /// </summary>
        private bool IsNarrowListDisabled;
        #endregion
        #region Page Controls

        protected System.Web.UI.WebControls.TextBox txtText;
		protected System.Web.UI.WebControls.CheckBox chkFullText;
		protected System.Web.UI.WebControls.DropDownList cmbCreator;
		protected System.Web.UI.WebControls.DropDownList cmbOwner;
		protected Valraria.Web.UI.MaxDatePicker txtFromDate;
		protected Valraria.Web.UI.MaxDatePicker txtUntilDate;
		protected System.Web.UI.WebControls.CheckBox chkSearchAllDates;
		protected System.Web.UI.WebControls.CheckBox chkManualNote;
		protected System.Web.UI.WebControls.DropDownList cmbCategory;
		protected System.Web.UI.WebControls.CheckBoxList cklistNoteTypes;
        protected System.Web.UI.WebControls.CheckBoxList cklistTypes;
		protected System.Web.UI.WebControls.RadioButtonList ModifyCurrentListOptions;
		protected System.Web.UI.WebControls.RadioButtonList rbLeadsOptions;
		protected System.Web.UI.HtmlControls.HtmlTableCell LeadsOptionsTable;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Panel panelNoteSearch;
		
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// Filled in SetInterfaceStrings; these stay empty when no string resource manager is in
		/// session.
		/// </summary>
		protected string interfaceStringPageTitle = "";
		protected string interfaceStringSearchCriteria = "";
		protected string interfaceStringTextSearch = "";
		protected string interfaceStringFullTextIndexing = "";
		protected string interfaceStringCreator = "";
		protected string interfaceStringFullAccess = "";
		protected string interfaceStringDataRange = "";
		protected string interfaceStringFrom = "";
		protected string interfaceStringUnitl = "";
		protected string interfaceStringSearchAllDates = "";
		protected string interfaceStringType = "";
		protected string interfaceStringManual = "";
		protected string interfaceStringFindMatching = "";
		protected string interfaceStringModifyCurrEntryList = "";
		protected string interfaceStringLeadsOptions = "";
        #endregion

        //setting strings that are used on this page
		private void SetInterfaceStrings()
        {
            // Cast from session. When it is absent, the method returns before assigning any
            // strings, setting button text or calling DataBind.
            m_StrResMgr = (Administrator.StrResourceMgr)Session["StringResourceManager"];
			if (m_StrResMgr == null)
			{
				return;
			}
			this.interfaceStringPageTitle = this.m_StrResMgr.GetString(-1,"GEN_SEARCH_NOTES_PAGE_TITLE");
			this.interfaceStringSearchCriteria = this.m_StrResMgr.GetString(-1,"GEN_SEARCH_NOTES_SEARCH_CRITERIA");
			this.interfaceStringTextSearch = this.m_StrResMgr.GetString(-1,"FLD_SEARCH_NOTES_TEXT_SEARCH");
			this.interfaceStringFullTextIndexing = this.m_StrResMgr.GetString(-1,"GEN_SEARCH_NOTES_FULL_TEXT_INDEXING");
			this.interfaceStringCreator = this.m_StrResMgr.GetString(-1,"FLD_SEARCH_DOC_CREATOR");
			this.interfaceStringFullAccess = this.m_StrResMgr.GetString(-1,"FLD_SAVED_SEARCH_FULL_ACCESS");
			this.interfaceStringDataRange = this.m_StrResMgr.GetString(-1,"GEN_SEARCH_DOC_DATE_RANGE");
			this.interfaceStringFrom =this.m_StrResMgr.GetString(-1,"FLD_SEARCH_DOC_FROM");
			this.interfaceStringUnitl =this.m_StrResMgr.GetString(-1,"FLD_SEARCH_DOC_UNTIL");
			this.interfaceStringSearchAllDates = this.m_StrResMgr.GetString(-1,"GEN_SEARCH_DOC_ALL_DATES");
			this.interfaceStringType = this.m_StrResMgr.GetString(-1,"GEN_SEARCH_NOTES_TYPE");
			this.interfaceStringManual = this.m_StrResMgr.GetString(-1,"FLD_SEARCH_NOTES_MANUAL");
			this.interfaceStringFindMatching = this.m_StrResMgr.GetString(-1,"GEN_SEARCH_DOC_FIND_MATCHING");
			this.interfaceStringModifyCurrEntryList =this.m_StrResMgr.GetString(-1,"GEN_SEARCH_DOC_MODIFIY_CURR_LIST");
			this.interfaceStringLeadsOptions =this.m_StrResMgr.GetString(-1,"GEN_SEARCH_DOC_LEAD_OPTIONS");
			this.btnOK.Text = this.m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			this.btnCancel.Text = this.m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

			// Evaluates the page's data-binding expressions after the fields above have their
			// values.
			this.DataBind();

		}

		//Event: Page is loaded
		protected void Page_Load(object sender, System.EventArgs e)
		{
			this.m_bErrorState = false;

			// Turns off response caching, so the dialog is not served from a stored copy.
			Response.Cache.SetCacheability( System.Web.HttpCacheability.NoCache );
			// A new session or a missing login string ends the request. The client script returns
			// 'sessionexpired' to the opener and closes the window, and the return skips all
			// remaining setup.
			if ((Session.IsNewSession) || Session["loginString"] == null)
			{
				// registering script for feedback to user
				// now that session has expired
				Page.ClientScript.RegisterClientScriptBlock(GetType(),
					"SessionExpired","window.returnValue='sessionexpired'; window_close('sessionexpired');",
					true);
				return;
			}
			this.txtText.MaxLength = 39; //set 39 characters for this field.

			// Cancel closes the window on the client and returns false, so that button never posts
			// back.
			this.btnCancel.Attributes.Add("onclick", "window_close();return false;");

			// disable dates if we are searching all dates...
			((System.Web.UI.WebControls.WebControl)(this.txtFromDate)).Enabled = !this.chkSearchAllDates.Checked;
			((System.Web.UI.WebControls.WebControl)(this.txtUntilDate)).Enabled = !this.chkSearchAllDates.Checked;

			// Client-side only: toggles the category list with the manual-note checkbox without a
			// postback, using the element names cmbCategory and chkManualNote.
			this.chkManualNote.Attributes.Add("onclick", "cmbCategory.disabled = !chkManualNote.checked;");  


			// Also make sure that references to images get expanded correctly
			Images.SetPortalFolderName( Session["PortalRootName"].ToString() );

			// only allow full text searching if it is installed on the system
			if (!bool.Parse(Session["isFullTextSearchingNotes"].ToString()))
			{
				// Both disabled and unchecked, so the value read later is false whenever full-text
				// searching is not installed.
				this.chkFullText.Enabled = false;
				this.chkFullText.Checked = false;
			}

			StaticClasses.JavaScript.SetDefaultButton(this,this.btnOK.ID);

			// Defaults to address book. A ctx of 1 selects opportunities and 2 selects cases. Any
			// other value falls back to address book, and so does a missing ctx, because calling
			// ToString on the null value throws into the catch.
			this.m_iDataType = DATATYPE_ABENTRY;
			try
			{
				if (this.Request.QueryString["ctx"].ToString().CompareTo("1") == 0)
				{
					this.m_iDataType = DATATYPE_OPPORTUNITY;
				}
				else if (this.Request.QueryString["ctx"].ToString().CompareTo("2") == 0)
				{
					this.m_iDataType = DATATYPE_CSCASE;
				}
				else
				{
					this.m_iDataType = DATATYPE_ABENTRY;
				}
			}
			catch(Exception)
			{
				this.m_iDataType = DATATYPE_ABENTRY;
			}
			finally
			{}

			// First request: build the lists and defaults. Postbacks keep control state, so the
			// lists are not rebuilt.
			if (!IsPostBack)
			{
                PopulateCombos();
                SetModifyCurrentListOptions();

				if (this.chkFullText.Enabled)
				{
					this.chkFullText.Checked = false; // default is false;
				}
			}
			else if (!this.chkSearchAllDates.Checked) // don't check dates if we don't need to
			{
				// Both dates must parse, and the until date must not come before the from date. A
				// from date later than the until date throws into the catch, which alerts the user
				// and sets the error flag, so btnOK_Click does nothing.
				try
				{
					System.DateTime d1 = System.DateTime.Parse(this.txtFromDate.Text);
					System.DateTime d2 = System.DateTime.Parse(this.txtUntilDate.Text);

					if (d2.Ticks < d1.Ticks)
					{
						throw new Exception();
					}
				}
				catch (Exception)
				{
					// The alert runs when the page re-renders after this postback.
					this.RegisterStartupScript("DateError","<script>alert(\"" +  this.m_StrResMgr.GetString(-1, "MSG_SEARCH_DOC_DATE_ORDER") + "\");</script>");
					this.m_bErrorState = true;
                }
            }
        }

        #region Modify Current List Visibility
        /// <summary>
        /// Adds Add, Narrow and Replace in that order, so their indexes 0, 1 and 2 are the values
        /// btnOK_Click passes to Search.ApplyModifyCurrentListOption and stores in session.
        /// </summary>
        private void SetModifyCurrentListOptions()
        {
            ModifyCurrentListOptions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_CS_SEARCH_ADD_SEARCH_RESULT"), "Add"));
            ModifyCurrentListOptions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_NARROW_LIST"), "Narrow"));
            ModifyCurrentListOptions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_REPLACE_LIST"), "Replace"));
            ModifyCurrentListOptions.Items[2].Selected = true;

            // Narrow is disabled when this data type's session search string is null or empty.
            if (Session[GetCurrentSearchStringSessionTag()] == null || Session[GetCurrentSearchStringSessionTag()] as string == string.Empty)
            {
                DisableNarrowListOption();
            }

            // Restores the option chosen the last time OK succeeded. For example, a stored 1
            // (Narrow) with no current list becomes 2 (Replace).
            int index = SessionVars.GetPreviouslySelectedMCLItemIndex(Session);
            if (IsNarrowListDisabled && index == 1)
            {
                index = 2;
            }
            ModifyCurrentListOptions.SelectedIndex = index;
        }
        // Disable Narrow listing
        private void DisableNarrowListOption()
        {
            IsNarrowListDisabled = true;
            // Appends a script to the page's controls. It disables the second radio input, whose
            // client ID ends in _1, and that input's parent element in the browser. The
            // server-side ListItem is not changed.
            Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("document.getElementById('" + ModifyCurrentListOptions.ClientID + "_1').disabled=true;document.getElementById('" + ModifyCurrentListOptions.ClientID + "_1').parentNode.disabled = true;")));
        }
        #endregion

		// Populate list boxes
		private void PopulateCombos()
		{
			AbEntry  ab = new AbEntry();
			OptionAccess opaccess;
			// The current user's login, used to create the OptionAccess object that reads every
			// option list below.
			string sUser = UserAccess.CheckLogin(this);
			AddressBookMaster mofab = (AddressBookMaster) Session["maxAB"];
			opaccess = mofab.CreateOptionAccess(sUser);
			// Passes the sorted user list cached in session into the access object, then writes
			// the object's list back to the same session key.
			opaccess.SetSortedUserList(Session["__optionAccessUserCache"]);
			Session["__optionAccessUserCache"] = opaccess.GetSortedUserList();
			
			OptionList options = opaccess.ReadSearchList(ab.Creator);

			//--Put entries in the 2 combo boxes
			cmbCreator.Items.Clear();
			// A blank first item with an empty value is selected by default below, as is the blank
			// owner item.
			cmbCreator.Items.Add(new ListItem("",""));
			foreach (Option option in options)
			{
				cmbCreator.Items.Add(new ListItem(option.DisplayValue,option.FieldValue));

			}

			options =  opaccess.ReadSearchList(ab.Owner);

			cmbOwner.Items.Clear();
			cmbOwner.Items.Add(new ListItem("",""));
			foreach (Option option in options)
			{
				// The owner option whose display text is PUBLIC, in any letter case, gets a
				// localized label with the fixed value PUBLIC.
				if (option.DisplayValue.ToUpper().CompareTo("PUBLIC") == 0)
				{
					cmbOwner.Items.Add(new ListItem(this.m_StrResMgr.GetString(-1, "MNU_SEARCH_NOTES_PUBLIC"),"PUBLIC"));
				}
				else
				{
					cmbOwner.Items.Add(new ListItem(option.DisplayValue, option.FieldValue));
				}
			}

			// default: both are set to <blank>
			cmbOwner.SelectedIndex = 0;
			cmbCreator.SelectedIndex = 0;

			// populate lead option list
			this.rbLeadsOptions.Items.Clear();
			this.rbLeadsOptions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_ENTRIES_NOT_LEADS")));
			this.rbLeadsOptions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_ALL_ENTRIES")));
			this.rbLeadsOptions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_LEADS")));
			this.rbLeadsOptions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_MY_LEADS")));

			// Index 1 is the second item added, the all-entries option.
			this.rbLeadsOptions.SelectedIndex = 1;
			
			// populate types according to which page we're in
			// also, hide leads options if we're not in ab search dlog
			this.cklistTypes.Items.Clear();
			// Passed to ReadList for the category and note-type lists below: 0 by default, 1 for
			// address book, 3 for opportunities and 2 for cases.
			int OptionListId = 0; //default
			if (this.m_iDataType == DATATYPE_ABENTRY)
			{
				this.cklistTypes.Items.Add(new ListItem(this.m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_COMPANIES"), "Company"));
				this.cklistTypes.Items.Add(new ListItem(this.m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_INDIVIDUALS"), "Individual"));
				this.cklistTypes.Items.Add(new ListItem(this.m_StrResMgr.GetString(-1, "GEN_SEARCH_DOC_CONTACTS"), "Contact"));

				this.LeadsOptionsTable.Visible = true;
				OptionListId = 1;
			}
			else
			{
				if (DATATYPE_OPPORTUNITY == this.m_iDataType)
				{
					Opportunity opp = new Opportunity();
					OptionList OptionListOpp = opaccess.ReadList(opp.Status);
					foreach (Option option in OptionListOpp)
					{
						String strDisplay;
						// The resource key is built from the status text, upper-cased with spaces
						// turned to underscores. The status whose value is 1 is left out of the
						// list.
						strDisplay = m_StrResMgr.GetString(-1, "GEN_OPP_CBL_" + option.DisplayValue.ToUpper().Replace(' ', '_'));
						if (option.FieldValue.CompareTo("1") != 0)
						{
							this.cklistTypes.Items.Add(new ListItem(strDisplay, option.FieldValue));
						}
					}

					this.LeadsOptionsTable.Visible = false;
					OptionListId = 3;
				}
				else if (DATATYPE_CSCASE == this.m_iDataType )
				{
					CSCase cs = new CSCase();
					OptionList OptionListCS = opaccess.ReadList(cs.Status);
					foreach (Option option in OptionListCS)
					{
						String strDisplay;
						strDisplay = m_StrResMgr.GetString(-1, "GEN_CS_CBL_" + option.DisplayValue.ToUpper().Replace(' ', '_'));
						// Falls back to the raw status text when the lookup for the built key
						// returns null or empty.
						if (strDisplay == null || strDisplay.Equals(""))   
						{
							strDisplay = option.DisplayValue;
						}
						this.cklistTypes.Items.Add(new ListItem(strDisplay, option.FieldValue));
					}

					this.LeadsOptionsTable.Visible = false;
					OptionListId = DATATYPE_CSCASE;
				}
			}

			// Every type starts checked, except opportunity statuses with values 3 to 6, which
			// start unchecked.
			foreach (ListItem item in this.cklistTypes.Items)
			{
				if (DATATYPE_OPPORTUNITY == this.m_iDataType)
				{
					if (item.Value.CompareTo("3") == 0
						|| item.Value.CompareTo("4") == 0
						|| item.Value.CompareTo("5") == 0
						|| item.Value.CompareTo("6") == 0
						)
					{
						item.Selected = false;
						continue;
					}
				}
				item.Selected = true;
			}

			Valraria.Data.Note note = new Valraria.Data.Note();
			Valraria.Data.OptionList OptionList;

			// put entries in category / filter combo box
			OptionList = opaccess.ReadList(note.Category.OptionListId, note.Category.FieldName, "", OptionListId);
			this.cmbCategory.Items.Clear();
			this.cmbCategory.Items.Add(new ListItem("", ""));
			// A second fixed item with the marker value ***NotSpecified*** follows the blank item.
			// Options with empty display text are skipped, and each remaining option uses its
			// display text as its value.
			this.cmbCategory.Items.Add(new ListItem("<" + this.m_StrResMgr.GetString(-1, "MNU_SEARCH_NOTES_NOT_SPECIFIED") + ">", "***NotSpecified***"));
			foreach(Option option in OptionList)
			{
				if (0 < option.DisplayValue.Length)
				{
					this.cmbCategory.Items.Add(new ListItem(option.DisplayValue, option.DisplayValue));
				}
			}
			this.cmbCategory.SelectedIndex = 0;

			// put entries in CheckBoxList
			OptionList = opaccess.ReadList(note.Type.OptionListId, note.Type.FieldName, "", OptionListId);

			this.cklistNoteTypes.Items.Clear();
			foreach (Option option in OptionList)
			{
				// Note types with value 0 are left out. The key replaces spaces and hyphens with
				// underscores, and unlike the case statuses, there is no fallback when the lookup
				// comes back empty.
				if (option.FieldValue.CompareTo("0") != 0)
				{
					String StrType;
					StrType = m_StrResMgr.GetString(-1, "GEN_NOTETYPE_" + option.DisplayValue.ToUpper().Replace(' ', '_').Replace('-', '_'));
					cklistNoteTypes.Items.Add(new ListItem(StrType, option.FieldValue));
				}
			}
			// All note types start checked, except type value 7, which starts unchecked in the
			// opportunity dialog.
			foreach (ListItem item in this.cklistNoteTypes.Items)
			{
				if (DATATYPE_OPPORTUNITY == this.m_iDataType)
				{
					if (item.Value.CompareTo(7.ToString()) == 0
						)
					{
						item.Selected = false;
						continue;
					}
				}
				item.Selected = true;
			}

			// set defaults
			this.chkManualNote.Checked = true;

			// default date span will be from current date to current date (for now)
			System.DateTime dTime = System.DateTime.Now;
			// Formatted with the current thread culture's short date pattern. The postback check
			// in Page_Load reads it with DateTime.Parse, which also uses the current culture.
			String strCurrDate = dTime.ToString(System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern);
			this.chkSearchAllDates.Checked = false;
			this.txtText.Text = "";		
			this.txtFromDate.Text = strCurrDate;				
			this.txtUntilDate.Text = strCurrDate;				
		}

		#region initialize component

		protected override void OnInit(EventArgs e)
		{
			// Strings are set before InitializeComponent and base.OnInit, so m_StrResMgr and the
			// button texts are in place by the time Page_Load runs.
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
		#endregion

		/// <summary>
		/// Does nothing when Page_Load flagged a bad date range. Otherwise it builds the clause
		/// with ConstructSearchString; an empty result leaves session and the window untouched.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (this.m_bErrorState)
			{
				return;
			}
			string resText = ConstructSearchString();
		
			// send successful code back to client-side
			if (resText != string.Empty)
			{
                string prevString = Session[GetCurrentSearchStringSessionTag()] as string;
                // Merges the new clause with the previous string for this data type, according to
                // the selected Add, Narrow or Replace index. The result replaces the session
                // value.
                resText = Search.ApplyModifyCurrentListOption(this, prevString, resText, ModifyCurrentListOptions.SelectedIndex);
				Session[GetCurrentSearchStringSessionTag()] = resText;
				if (DATATYPE_CSCASE == this.m_iDataType)
				{
					// Case searches also leave a marker naming this as a note search, and every
					// successful search sets the undo flag below.
					Session.Add("__CSCustomSearchFlag","NoteSearch"); 
				}
				Session.Add("__SaveListForUndoFlag",true);

                // Stores the chosen index so SetModifyCurrentListOptions preselects it the next
                // time the dialog opens.
                SessionVars.SetPreviouslySelectedMCLItemIndex(Session, ModifyCurrentListOptions.SelectedIndex);

                // Tells the opener window the search succeeded by returning 1 and closing the
                // dialog.
                Page.ClientScript.RegisterClientScriptBlock(GetType(),
                    "Success", "window.returnValue='1'; window_close(1);",
                    true);
			}		
		}

		/// <summary>
		/// Builds WNOTE with eight quoted arguments, in the order text, start date, end date,
		/// types, creator, owner, category and full-text flag. Dates are formatted as yyyy-MM-dd.
		/// </summary>
		private string GenerateNoteClause(string sNoteText, string sStartDate, string sEndDate, string sCategory, string sTypes, string sCreator, string sOwner, bool bAllDates, bool bFullText)
		{
			// Substitutes used when a date is empty or does not parse. An end before the start is
			// also replaced by the default end.
			const string DATE_DEFAULT_START = "1900-01-01";
			const string DATE_DEFAULT_END	= "2035-12-12";

			string sDateStart;
			string sDateEnd;
			string sEnableFullText;
			
			if (bFullText)
			{
				sEnableFullText = "FULLTEXT";
			}
			else
			{
				sEnableFullText = "";
			}
			// start of date processing
			if (bAllDates)
			{
				// Both date arguments are empty strings when all dates are searched.
				sDateStart = "";
				sDateEnd = "";
			}
			else
			{			
				// format date start
				try
				{
					System.DateTime dTime = System.DateTime.Parse(sStartDate);
					string strTemp = dTime.ToString("yyyy-MM-dd");
					// Parse runs before this length test, so an empty string already throws and
					// reaches the catch; either path gives the default start.
					if (0 < sStartDate.Length)
					{
						sDateStart = strTemp;
					}
					else
					{
						sDateStart = DATE_DEFAULT_START;
					}
				}
				catch(Exception)
				{
					sDateStart = DATE_DEFAULT_START;					
				}
				finally
				{}

				// format date end
				try
				{
					System.DateTime dTime = System.DateTime.Parse(sEndDate);
					string strTemp = dTime.ToString("yyyy-MM-dd");
					if (0 < sEndDate.Length)
					{
						sDateEnd = strTemp;
					}
					else
					{
						sDateEnd = DATE_DEFAULT_END;
					}
				}
				catch(Exception)
				{
					sDateEnd = DATE_DEFAULT_END;					
				}
				finally
				{}

				// if end date < start date, reset.
				try 
				{
					// Compares the already formatted dates. If the start is later than the end,
					// the tick difference is negative and the end is widened to DATE_DEFAULT_END;
					// a start after that default also gets an end before the start.
					System.DateTime dStart = System.DateTime.Parse(sDateStart);
					System.DateTime dEnd = System.DateTime.Parse(sDateEnd);
                    if (0 > (dEnd.Ticks - dStart.Ticks))
					{
						sDateEnd = DATE_DEFAULT_END;
					}
				}
				
				catch(Exception)
				{
					sDateEnd = DATE_DEFAULT_END;					
				}
				finally
				{}
			}

			// end of date processing
			//	WNOTE(cs_NoteText, cdt_StartDate, cdt_EndDate, csv_Types, cs_Creator, ns_Owner, cs_NoteCategory, cs_FullText)
			string sCls = "WNOTE(\"";
			// Double quotes in every argument become underscores, and in the note text each * also
			// becomes %. For example, the text say*hi becomes the first argument say%hi.
			sCls += sNoteText.Replace("\"","_").Replace("*","%");
			sCls += "\",\"";
			sCls += sDateStart.Replace("\"","_");
			sCls += "\",\"";
			sCls += sDateEnd.Replace("\"","_");
			sCls += "\",\"";
			sCls += sTypes.Replace("\"","_");
			sCls += "\",\"";
			sCls += sCreator.Replace("\"","_");
			sCls += "\",\"";
			sCls += sOwner.Replace("\"","_");
			sCls += "\",\"";
			sCls += sCategory.Replace("\"","_");
			sCls += "\",\"";
			sCls += sEnableFullText.Replace("\"","_");
			sCls += "\")";

			return sCls;
		}

		/// <summary>
		/// Maps the data type to the session key of the current search string: cases use
		/// _cs_searchstring, opportunities _opp_searchstring, and 0 or any other value uses
		/// _ab_searchstring.
		/// </summary>
		private String GetCurrentSearchStringSessionTag()
		{
			if (this.m_iDataType == 0)
			{
				return "_ab_searchstring";
			}
			else if (DATATYPE_CSCASE == this.m_iDataType) 
			{
				return "_cs_searchstring";
			}
			else if (DATATYPE_OPPORTUNITY == this.m_iDataType) 
			{
				return "_opp_searchstring";
			}
			else
			{
				return "_ab_searchstring";
			}
		}
	}
}
