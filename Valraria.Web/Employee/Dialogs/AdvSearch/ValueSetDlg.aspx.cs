/*
 * Builds the set of values to search one field by in an advanced search, and stores the result in
 * session for the window that opened this dialog. OnInit loads the localized strings. If anything
 * fails there, it nulls the string manager and schedules the window to close, and every later
 * handler treats that null as a stop signal. Page_Load finds the field in one of two ways: from
 * the "fc" query parameter for a new set, or from the "i" parameter, which points into the session
 * list "advSearchValuesToChange", when editing. It picks the field collection by "ownertype",
 * redirects table UDFs and address-book key fields to ValueSetTableDlg.aspx, and then lays out the
 * controls for the field's type. The Add, Change and Remove buttons and the no-value checkbox edit
 * ValuesList, whose item values are encoded ValueRange strings; OK turns them into a ValueSet,
 * appends it to session "advSearchValues" and closes the window.
 */
namespace Valraria.Employee.Dialogs.AdvSearch {
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.Data;
	using Administrator;	
	using MaxField = Valraria.Employee.MaxField;
	using System.Collections;
	using Valraria.Web.UI;

	/// <summary>
	/// Implementing IRequiresSessionState gives the page read and write access to session, which it
	/// needs for the lists it reads and stores.
	/// </summary>
	public class ValueSetDlg : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        protected System.Web.UI.HtmlControls.HtmlInputHidden EntryPickerResult;
        protected System.Web.UI.WebControls.Label lblFldNameTitle;
        protected System.Web.UI.WebControls.Label FieldName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidPrevDateSel;
        protected System.Web.UI.WebControls.RadioButton rbRollingDate;
        protected System.Web.UI.WebControls.DropDownList ddlRollingDate;
        protected System.Web.UI.WebControls.RadioButton rbSpecifiedDate;
        protected System.Web.UI.WebControls.Panel panDateHeader;
        protected System.Web.UI.WebControls.Label lblEnterOrChangeValues;
        protected System.Web.UI.WebControls.Label LabelFrom;
        protected System.Web.UI.WebControls.TextBox TextValueFrom;
        protected Valraria.Web.UI.MaxDatePicker TextDateValueFrom;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidDateValueFrom;
        protected System.Web.UI.WebControls.Button EntryPickerButton;
        protected System.Web.UI.WebControls.PlaceHolder EntryPickerButtonPlaceHolder;
        protected System.Web.UI.WebControls.Label LabelTo;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidDateValueTo;
        protected System.Web.UI.WebControls.TextBox TextValueTo;
        protected Valraria.Web.UI.MaxDatePicker TextDateValueTo;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divItems;
        protected System.Web.UI.WebControls.Panel panSep;
        protected System.Web.UI.WebControls.RadioButtonList SearchConditions;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divCond;
        protected System.Web.UI.WebControls.Button ActionAdd;
        protected System.Web.UI.WebControls.Button ActionChange;
        protected System.Web.UI.WebControls.Button ActionRemove;
        protected System.Web.UI.WebControls.ListBox ValuesList;
        protected System.Web.UI.WebControls.CheckBox ckSearchNoVal;
        protected System.Web.UI.WebControls.Button OkButton;
        protected System.Web.UI.WebControls.Button CancelButton;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

#region Variable declarations
		/// <summary>
		/// Filled from session by SetInterfaceStrings and set back to null by OnInit's catch, so
		/// null here means initialization failed and the page must do nothing.
		/// </summary>
		private Valraria.Administrator.StrResourceMgr      m_StrResMgr = null;
		protected string					interfaceStringPageTitle = "";
		protected string					interfaceStringFld = "";
		protected string					interfaceStringFrom = "";
		protected string					interfaceStringTo = "";
		protected string					interfaceStringSearchConditions = "";
		protected string					interfaceStringValToSearch = "";
		/// <summary>
		/// Position of the edited value set in the session list "advSearchValuesToChange", parsed
		/// from query parameter "i" and used again by OkButton_Click.
		/// </summary>
		private int							index;
		/// <summary>
		/// Starts true, so a new set is an equality search; when editing it takes IsEqual from the
		/// set being changed, and OkButton_Click copies it onto the set it builds.
		/// </summary>
		private bool						bPrevIsEqual = true;
		private string						LoginString;
		private	ValueSet					vsToChange = null;
		private MaxFields					Fields = null;
		private MaxField					CurrentField = null;
		/// <summary>
		/// Replaced by GetOwnerType from the query string and stripped of "_A" by GetFields. It
		/// falls back to "ABENTRY" when a field is not found among case or opportunity fields, and
		/// RedirectIfTable uses it both for the UDF lookup and to rewrite the query string.
		/// </summary>
		private string						OwnerType = "ABENTRY";
		private Valraria.Data.AddressBookMaster    m_maxAb = null;
		private Valraria.Data.User				oUser = null;
		/// <summary>
		/// Built in Page_Load as the decoded no-value display text and the no-value code joined by
		/// "|". It marks the no-value entry in ValuesList, and the checkbox handlers look for it
		/// there.
		/// </summary>
		private	string						m_NoValueCodeVal = null;
		#endregion

		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)Context.Profile;
			}
		}

		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}

		/// <summary>
		/// Runs from OnInit on every request, including postbacks, so ddlRollingDate gets its items
		/// before posted data is applied and the chosen item can be found. A missing resource
		/// manager in session throws here, and OnInit catches it.
		/// </summary>
		private void SetInterfaceStrings()
		{			
			m_StrResMgr = (StrResourceMgr)this.Session["StringResourceManager"];
			interfaceStringPageTitle = m_StrResMgr.GetString(-1, "GEN_VAL_SET_PAGE_TITLE");
			interfaceStringFld = m_StrResMgr.GetString(-1, "GEN_VAL_SET_FLD");
			interfaceStringFrom = m_StrResMgr.GetString(-1, "FLD_VAL_SET_FROM");
			interfaceStringTo = m_StrResMgr.GetString(-1, "FLD_VAL_SET_TO");
			interfaceStringSearchConditions = m_StrResMgr.GetString(-1, "FLD_VAL_SET_SEARCH_CONDITION");
			interfaceStringValToSearch = m_StrResMgr.GetString(-1, "GEN_VAL_SET_VAL_TO_SEARCH");
			lblEnterOrChangeValues.Text = m_StrResMgr.GetString(-1, "GEN_VAL_SET_ENT_CHA_VALS");
			ActionAdd.Text = m_StrResMgr.GetString(-1, "GEN_VAL_SET_ADD");
			ActionChange.Text = m_StrResMgr.GetString(-1, "GEN_VAL_SET_CHANGE");
			ActionRemove.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_REMOVE");
			OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			ckSearchNoVal.Text = m_StrResMgr.GetString(-1, "GEN_SearchForNoValue");
			rbRollingDate.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_VAL_SET_ROLLING_DATE");
			rbSpecifiedDate.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_VAL_SET_SPECIFIED_DATE");
			// Each item shows localized text but carries an MxSearchString date code as its value;
			// that code is what gets stored in the value list.
			ddlRollingDate.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_TODAY"), MxSearchString.DateTodayCode));
			ddlRollingDate.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_BEFORETODAY"), MxSearchString.DateBeforeTodayCode));
			ddlRollingDate.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_TOMORROW"), MxSearchString.DateTomorrowCode));
			ddlRollingDate.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_BEFORETOMORROW"), MxSearchString.DateBeforeTomorrowCode));
			ddlRollingDate.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_YESTERDAY"), MxSearchString.DateYesterdayCode));
			ddlRollingDate.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_THISWEEK"), MxSearchString.DateThisWeekCode));
			ddlRollingDate.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_NEXTWEEK"), MxSearchString.DateNextWeekCode));
			ddlRollingDate.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_LASTWEEK"), MxSearchString.DateLastWeekCode));
			ddlRollingDate.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_WEEK2DATE"), MxSearchString.DateWeek2DateCode));
			ddlRollingDate.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_THISMONTH"), MxSearchString.DateThisMonthCode));
			ddlRollingDate.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_NEXTMONTH"), MxSearchString.DateNextMonthCode));
			ddlRollingDate.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_LASTMONTH"), MxSearchString.DateLastMonthCode));
			ddlRollingDate.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_MONTH2DATE"), MxSearchString.DateMonth2DateCode));
			ddlRollingDate.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_CURFISCALQ"), MxSearchString.DateCurrentFiscalQuarterCode));
			ddlRollingDate.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_NEXTFISCALQ"), MxSearchString.DateNextFiscalQuarterCode));
			ddlRollingDate.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_LASTFISCALQ"), MxSearchString.DateLastFiscalQuarterCode));
			ddlRollingDate.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_CURFISCALYEAR"), MxSearchString.DateCurrentFiscalYearCode));
			ddlRollingDate.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_NEXTFISCALYEAR"), MxSearchString.DateNextFiscalYearCode));
			ddlRollingDate.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_LASTFISCALYEAR"), MxSearchString.DateLastFiscalYearCode));
			ddlRollingDate.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_FISCALYEAR2DATE"), MxSearchString.DateFiscalYear2DateCode));
			ddlRollingDate.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_CURCALYEAR"), MxSearchString.DateCurrentCalendarYearCode));
			ddlRollingDate.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_NEXTCALYEAR"), MxSearchString.DateNextCalendarYearCode));
			ddlRollingDate.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_LASTCALYEAR"), MxSearchString.DateLastCalendarYearCode));
			ddlRollingDate.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_CONST_YEAR2DATE"), MxSearchString.DateYear2DateCode));
			// Runs binding after the protected interfaceString fields are filled, so binding
			// expressions in the page read the localized text.
			this.DataBind();
		}
	
		/// <summary>
		/// Order matters. The field is first taken from "fc"; PrepareIfChange then sets it from the
		/// edited set when there is no "fc"; only after both may SetCurrentFieldControls and the
		/// date toggles read CurrentField.
		/// </summary>
		protected void Page_Load(Object sender, EventArgs e)
		{
			// OnInit failed and has already scheduled the window to close.
			if(m_StrResMgr == null)
			{
				return;
			}

            if (Session["maxAb"] != null)
            {
                // The login string returned here is passed to every field collection and data
                // access object built later on this page.
                LoginString = Valraria.Employee.UserAccess.CheckLogin(this);
                m_maxAb = (Valraria.Data.AddressBookMaster)Session["maxAb"];
                oUser = (Valraria.Data.User)Session["loggedInUser"];
            }
            else
            {
                // With no address book in session, the page closes its window and stops before
                // touching any field.
                Valraria.Employee.StaticClasses.JavaScript.CloseWindow(this, "sessionexpired");
                return;
            } 
			
			// If the decoded display text is T and the code is C, the marker value is "T|C".
			m_NoValueCodeVal = string.Format("{0}|{1}", 
												Server.HtmlDecode(Valraria.Data.MxSearchString.NoValueAssignedValue),
												Valraria.Data.MxSearchString.NoValueAssignedCode);

			// Writes the declaration that SessionVars.ClientIDDeclaration produces for
			// ddlRollingDate into the response, ahead of the page output.
			Response.Write(SessionVars.ClientIDDeclaration(ddlRollingDate));

			Valraria.Portal.Shared.TimeZoneHelper oTimeZone = Valraria.Portal.Shared.TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser"); 
			oTimeZone.RegisterTimezoneScriptVariableForLoginUser(this);
			
			// On postback the match conditions, button states and radio choice come back from view
			// state, so they are set up only on the first request.
			if (!IsPostBack)
			{				
				SetListItems();
				EnableControls();
				rbRollingDate.Checked = true;
			}

			//CSS
			Images.SetPortalFolderName(Session["PortalRootName"].ToString());

			try
			{
				// Throws when the "fc" index is malformed or no field matches it; the message is
				// shown as an alert and the rest of the load is skipped.
				GetCurrentFieldFromInput();
			}
			catch(Exception excep)
			{
				SessionVars.Alert(this, "Error: " + excep.Message);
				return;
			}

			// fill blank values and check
			if (CurrentField != null)
			{
				if(CurrentField.IsNumeric)
				{
					MaxData.RestrictInputForDouble(TextValueFrom);
					MaxData.RestrictInputForDouble(TextValueTo);
				}
				FieldName.Text = CurrentField.Label;
			}

			// prepare in case of coming from Change page
			PrepareIfChange();

			// By this point CurrentField comes either from "fc" or from the value set being
			// edited.
			SetCurrentFieldControls();

			if(CurrentField.IsDate)
			{
				// Keeps the rolling-date list and the date pickers mutually exclusive, following
				// the radio state that was posted back.
				ddlRollingDate.Enabled = rbRollingDate.Checked;
				TextDateValueFrom.Enabled = TextDateValueTo.Enabled = !rbRollingDate.Checked;
			}

			// Makes Enter act as a click on ActionAdd.
			Valraria.Employee.StaticClasses.JavaScript.SetDefaultButton(this, ActionAdd.ID);
		}
		
		/// <summary>
		/// The item values "true" and "false" are read by OkButton_Click to call SetConditions.
		/// Index 1, match one or more, is the default; PrepareIfChange selects index 0 when the
		/// edited set matches all.
		/// </summary>
		private void SetListItems()
		{
			SearchConditions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_MATCH_ALL"), "true"));
			SearchConditions.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_MATCH_ONE_MORE"),"false"));
			SearchConditions.Items[1].Selected = true;
		}

		/// <summary>
		/// Without "fc", CurrentField stays null and the edit path in PrepareIfChange has to supply
		/// it.
		/// </summary>
		private void GetCurrentFieldFromInput()
		{
			// if field is being defined, it has "fc" parameter...

			if (Request.QueryString["fc"] != null)
			{
				string   strFc;											// Input field code
				int      iFc;											// Column index

				strFc    = Request.QueryString["fc"].ToString();
				// The first character of the code is skipped and the rest is parsed as the column
				// index, so "a12" gives 12; a non-numeric remainder makes int.Parse throw up to
				// Page_Load.
				iFc = int.Parse(strFc.Substring(1));
				  
				GetFields();
					
				// may have passed from Contact Page with fields from other owners;
				// the field may not be found locating a reference to a different
				// object (e.g. CSNAME referenced from contact page AB_NAME)
				// if not found, try the other fields
				try
				{
					CurrentField = Fields.GetFieldByIndex(iFc);
					// A null result is turned into an exception so that one fallback handles both
					// a missing field and a failed lookup.
					if (CurrentField == null) throw new Exception();
				}
				catch(Exception)
				{
					// may not be found if passed from Cases/Opportunities page
					if(OwnerType == "CSCASE" || OwnerType == "OPPORTUNITY")
					{
						// The field is looked up again among address-book entry fields with the
						// "ABENTRY_" prefix. OwnerType is switched so that the later UDF reads and
						// the redirect rewrite use ABENTRY.
						OwnerType = "ABENTRY";
						Fields = new MaxAbEntryFields(Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value, "ABENTRY_");
						CurrentField = Fields.GetFieldByIndex(iFc);
					}
					// The localized message gets the index and a closing parenthesis appended.
					if (CurrentField == null) throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_VAL_SET_CANNOT_GET_CURR_FLD") + iFc + ")");
				}
				
				// Can end the request here by redirecting to the table dialog.
				RedirectIfTable();
			}
		}

		/// <summary>
		/// Load the values to overwrite. 
		/// </summary>
		private bool GetCurrentFieldToChange()
		{
			// if the ValueSet is being modified, it has variable "i" on the query string

			Object sIndex = Request.QueryString["i"];
			// A missing or empty "i" both mean a new set, and the caller then skips all edit
			// preparation.
			if (sIndex == null || sIndex.ToString() == string.Empty)
			{
				// Not an overwrite
				return false;
			}

			// This is an overwrite, setup variables and so on.
			index = int.Parse(sIndex.ToString());
			// The session list must exist and hold an entry at this index, or the cast or the
			// indexer throws.
			ArrayList valueSets = (ArrayList)Session["advSearchValuesToChange"];
			vsToChange	= (ValueSet)valueSets[index];
			bPrevIsEqual = vsToChange.IsEqual;
			GetFields();
				
			// may have passed from Contact Page with fields from other owners;
			// the field may not be found locating a reference to a different
			// object (e.g. CSNAME referenced from contact page AB_NAME)
			// if not found, try the other fields
			try
			{
				// Edit mode matches the field by its clean code instead of a column index, with
				// the same fallback to address-book fields.
				CurrentField = Fields.GetFieldByCleanCode(vsToChange.FieldCodeClean);
				if (CurrentField == null) throw new Exception();
			}
			catch(Exception)
			{
				// may not be found if passed from Cases/Opportunities page
				if(OwnerType == "CSCASE" || OwnerType == "OPPORTUNITY")
				{
					OwnerType = "ABENTRY";
					Fields = new MaxAbEntryFields(Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value, "ABENTRY_");
					CurrentField = Fields.GetFieldByCleanCode(vsToChange.FieldCodeClean);
				}
			}

			// Filling w/ the values
			if (!IsPostBack && vsToChange.Values.Count > 0)
			{
				ValueRange oValue = (ValueRange)vsToChange.Values[0];
				// The case-insensitive test against the no-value code keeps the marker out of the
				// text boxes. Date fields are skipped as well because they use the date pickers
				// instead.
				if (string.Compare(oValue.NonQuotedTo, MxSearchString.NoValueAssignedCode, true) != 0 && !CurrentField.IsDate)
				{
					// If it's a noValue assigned, no values to fill, so do nothing. 
					TextValueFrom.Text = oValue.NonQuotedFrom;
					TextValueTo.Text = oValue.NonQuotedTo;
					try
					{
						if (CurrentField.IsNumeric)
						{
							// if it's number, format it before show it
							TextValueFrom.Text = string.Format("{0:F}",Convert.ToDouble(oValue.NonQuotedFrom));
							TextValueTo.Text = string.Format("{0:F}",Convert.ToDouble(oValue.NonQuotedTo));
						}
					}
					catch
					{
						// do nothing when it's empty
					}
				}
			}
			// Gives an edited table UDF or key field the same redirect as a new one.
			RedirectIfTable();
			return true;
		}


		/// <summary>
		/// Needs a non-null CurrentField. On the first request a date field gets today's server
		/// date, in the current culture's short format, in both hidden date values.
		/// </summary>
		private void SetCurrentFieldControls()
		{
			FieldName.Text = CurrentField.Label;
			if(CurrentField.IsNumeric)
			{
				MaxData.RestrictInputForDouble(this.TextValueFrom);
			}
			SetDialogTitle();
			SetButtonsVisibility();
			if (!IsPostBack && CurrentField.IsDate)
			{
				hidDateValueFrom.Value = System.DateTime.Today.ToShortDateString();
				hidDateValueTo.Value = System.DateTime.Today.ToShortDateString();
			}
		}		

		/// <summary>
		/// A type containing "_A" is stripped of it, but its fields always come from address-book
		/// entry fields with the "ABENTRY_" prefix. For example "CSCASE_A" leaves OwnerType
		/// "CSCASE" with address-book fields. The other known types each map to their own
		/// collection, and ABENTRY uses no prefix.
		/// </summary>
		private void GetFields()
		{
			GetOwnerType();

			if(OwnerType.IndexOf("_A") > -1)	// address
			{
				OwnerType = OwnerType.Replace("_A", "");
				Fields = new MaxAbEntryFields(Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value, "ABENTRY_");
				return;
			}

			switch(OwnerType)
			{
				case "ABENTRY":
					Fields = new MaxAbEntryFields(Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value, "");
					break;
				case "CSCASE":
					Fields = new MaxCSCaseFields(Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value);
					break;
				case "OPPORTUNITY":
					Fields = new MaxOpportunityFields(Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value);
					break;
				case "CAMPAIGN":
					Fields = new MaxCampaignFields(Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value);
					break;
				case "TASK":
					Fields = new MaxTaskFields(Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value);
					break;
				default:
					// An unknown owner type throws, with the type filled into the localized
					// message.
					throw new Exception(string.Format(m_StrResMgr.GetString(-1, "MSG_EXP_VAL_SET_OWNER_TYPE_UNKNOWN"), OwnerType));
			}
		}

		/// <summary>
		/// When editing, only the first request restores the match choice and refills ValuesList
		/// from the stored ranges; later postbacks keep whatever the user has changed.
		/// </summary>
		private void PrepareIfChange()
		{
			// background variables are set here and they must be prepared.
			if (!GetCurrentFieldToChange()) return;
		
			if (!IsPostBack)
			{
				SearchConditions.SelectedIndex = vsToChange.DoMatchAll ? 0 : 1;

				foreach (ValueRange oValue in vsToChange.Values)
				{
					if(string.Compare(oValue.NonQuotedTo, MxSearchString.NoValueAssignedCode, true) == 0)
					{
                        // The no-value entry reuses the shared marker value, so
                        // ckSearchNoVal_SetCheckState recognizes it and ticks the checkbox.
                        ValuesList.Items.Add(new ListItem(Server.HtmlDecode(MxSearchString.NoValueAssignedValue),m_NoValueCodeVal));
					}
					else if(vsToChange.IsAbEntryKey)
					{
						// Key fields show the stored From text on its own, while the item value
						// keeps the whole encoded range.
						ValuesList.Items.Add(new ListItem(Server.HtmlDecode(oValue.From.ToString()),oValue.ValueString()));
					}
					else
					{
						ValuesList.Items.Add(new ListItem(Server.HtmlDecode(oValue.DisplayString(CurrentField.IsNumeric)),oValue.ValueString()));
					}					
				}	
				if (ValuesList.Items.Count > 0)
				{
					ValuesList.Items[0].Selected = true;
				}	
				// Runs after filling the list so the checkbox and the button states match the
				// loaded values.
				EnableControls();
			}			
		}

		/// <summary>
		/// The checkbox state is derived from the list first. Change and Remove need a selected
		/// item, and the match-condition panel is enabled only when the list holds two or more
		/// values.
		/// </summary>
		private void EnableControls()
		{
			this.ckSearchNoVal_SetCheckState();
			// Buttons
			ActionChange.Enabled = ValuesList.Items.Count > 0 && ValuesList.SelectedIndex > -1;
			ActionRemove.Enabled = ValuesList.Items.Count > 0 && ValuesList.SelectedIndex > -1;

			// Match conditions
			Panel1.Enabled = ValuesList.Items.Count >= 2;
	}

		/// <summary>
		/// The date test comes before the numeric test, so a field flagged as both is titled as a
		/// date. The type label fills placeholder {0} of the localized title.
		/// </summary>
		private void SetDialogTitle()
		{
			if(CurrentField == null) { return; }

			string sFieldType;

			if (CurrentField.IsDate)
				sFieldType = m_StrResMgr.GetString(-1, "GEN_VAL_SET_FLD_TYPE_DATE");
			else if (CurrentField.IsNumeric)
				sFieldType = m_StrResMgr.GetString(-1, "GEN_VAL_SET_FLD_TYPE_NUM");
			else // text or mixed
				sFieldType = m_StrResMgr.GetString(-1, "GEN_VAL_SET_FLD_TYPE_ALPHA");
		
			pageTitle.InnerText = string.Format(m_StrResMgr.GetString(-1, "GEN_VAL_SET_TITLE"), sFieldType);
		}

		/// <summary>
		/// Lays out the From/To controls for one of three cases: a key field uses a read-only name
		/// box filled by the entry picker, a date field uses date pickers, and any other field uses
		/// text boxes. A single-value field then also hides its To controls.
		/// </summary>
		private void SetButtonsVisibility() 
		{
			if(CurrentField == null) { return; }

			if (CurrentField.IsAbEntryKey) 
			{
				this.TextValueFrom.Enabled = false;
				this.TextDateValueFrom.Visible = false;
				this.TextDateValueTo.Visible = false;
				this.TextValueFrom.Visible = true;
				this.TextValueTo.Visible = true;
				this.EntryPickerButtonPlaceHolder.Visible = true;
				this.ckSearchNoVal.Visible = false; // This won't work for abentryfields.
				// The onclick returns whatever openEntryPicker returns, so a false result stops
				// the button from posting back.
				this.EntryPickerButton.Attributes["onclick"] = 
					string.Format("return openEntryPicker(\"{0}\");", CurrentField.EntryPickerParameterString);				
			}
			else // not keys
			{
				if(!CurrentField.IsDate)
				{
					this.LabelFrom.Text = m_StrResMgr.GetString(-1, "FLD_VAL_SET_FROM");
					this.LabelTo.Text = m_StrResMgr.GetString(-1, "FLD_VAL_SET_TO");
				}
				this.TextDateValueFrom.Visible = CurrentField.IsDate;
				this.TextDateValueTo.Visible = CurrentField.IsDate;
				this.TextValueFrom.Visible = !CurrentField.IsDate;
				this.TextValueTo.Visible = !CurrentField.IsDate;
			}

			// Single-value fields and key fields keep only the From input, relabelled as a plain
			// value.
			if (CurrentField.IsNotRange || CurrentField.IsAbEntryKey) 
			{
				// if field has code, it behaves differently
				LabelFrom.Text	= m_StrResMgr.GetString(-1, "FLD_VAL_SET_VAL");
				TextValueTo.Visible	= false;
				this.TextDateValueTo.Visible	= false;
				LabelTo.Visible	= false;
			}
			
			this.panDateHeader.Visible = CurrentField.IsDate;

			// Date fields also show the rolling/specified header, so the value and condition areas
			// get fixed smaller heights and the separator is hidden.
			if (CurrentField.IsDate)
			{
				divItems.Style["height"] = "75px";
				divCond.Style["height"] = "65px";
				panSep.Visible = false;
			}
		}

		private void GetOwnerType()
		{
			if (Request.QueryString["ownertype"] != null)
			{
				// Uppercasing means the query value matches the switch in GetFields whatever its
				// case.
				OwnerType = Request.QueryString["ownertype"].ToString().ToUpper();
			}
			else
			{
				OwnerType = "ABENTRY";
			}
		}

		/// <summary>
		/// A table-typed UDF or an address-book key field is handed to ValueSetTableDlg.aspx with
		/// the same query string. Response.Redirect ends processing of this page.
		/// </summary>
		private void RedirectIfTable()
		{
			if (CurrentField.Type == MaxFieldType.UDF)
			{
				if (CurrentField.Definition == null)
				{
					// Obtain the list
					UdfDefinitionList list = UdfManager.ReadUdfDefinitionList(Session, m_maxAb.CreateUdfAccess(LoginString), OwnerType, CurrentField.Key);					
					// if not found try details
					if (list.Count == 0)
					{
						// If no definition is found through UDF access, the detail-field access is
						// tried; list[0] needs one of the two reads to return at least one
						// definition.
						list = UdfManager.ReadUdfDefinitionList(Session, m_maxAb.CreateDetailFieldAccess(LoginString), OwnerType, CurrentField.Key);
					}
					CurrentField.Definition = list[0];

				}
				if (CurrentField.Definition != null && CurrentField.Definition.DataType == (int)UdfDataType.Table)
				{
					string s = Request.QueryString.ToString();
					if(OwnerType == "ABENTRY")
					{
						// If OwnerType was switched to ABENTRY by a fallback, the forwarded
						// ownertype parameter is changed to match, so the table dialog looks at
						// address-book fields too.
						s = s.Replace("ownertype=OPPORTUNITY", "ownertype=ABENTRY")
							.Replace("ownertype=CSCASE", "ownertype=ABENTRY");
					}
					Response.Redirect("ValueSetTableDlg.aspx?" + s);
				}
			}
			else if (CurrentField.IsAbEntryKey)
			{
				Response.Redirect("ValueSetTableDlg.aspx?" + Request.QueryString);
			}
		}

		/// <summary>
		/// Values are HTML-encoded before they go into a ValueRange and decoded again for the
		/// visible text. The item value holds the encoded ValueString that OkButton_Click later
		/// reads back with ResolveValue.
		/// </summary>
		private bool AddValueToTheList()
		{
			// return true when added successfully or invalid CheckQueryTextBox.Text
			//		false when Invalid because of the wrong input
			
			// Error validation	
			if (CurrentField.IsDate)
			{
				// In rolling-date mode an empty date picker does not stop the add, because the
				// value comes from the dropdown.
				if (TextDateValueFrom.Text == "" 
					&& !(CurrentField.IsDate && rbRollingDate.Checked))
					return true;
			}
			else if (this.TextValueFrom.Text == "") 
			{
				return true;
			}

			if (ValidateInput())
			{
				ListItem li;
				string textFrom = Server.HtmlEncode(TextValueFrom.Text);
				string textTo = Server.HtmlEncode(TextValueTo.Text);
				
				// check special cases first, then date

				if (CurrentField.IsDate)
				{
					textFrom = Server.HtmlEncode(this.TextDateValueFrom.Text);
					textTo = Server.HtmlEncode(this.TextDateValueTo.Text);
				}

				if (CurrentField.IsAbEntryKey)
				{
					textTo = Server.HtmlEncode(EntryPickerResult.Value);
					// The visible text is only the typed name (To is empty), while the stored
					// value pairs that name with the picker result. Both inputs are then cleared
					// for the next pick.
					li = new ListItem(Server.HtmlDecode(new ValueRange(textFrom, string.Empty).DisplayString()), new ValueRange(textFrom, textTo).ValueString());
					EntryPickerResult.Value = string.Empty;
					TextValueFrom.Text = string.Empty;
				}
				else if(CurrentField.IsDate && (this.rbRollingDate.Checked))
				{
					// A rolling date stores its code as both From and To, and shows the dropdown
					// text.
					li = new ListItem(Server.HtmlDecode(new ValueRange(ddlRollingDate.SelectedItem.Text, ddlRollingDate.SelectedItem.Text).DisplayString(CurrentField.IsNumeric)), new ValueRange(ddlRollingDate.SelectedItem.Value, ddlRollingDate.SelectedItem.Value).ValueString());
				}
				else
				{
					li = new ListItem(Server.HtmlDecode(new ValueRange(textFrom, textTo).DisplayString(CurrentField.IsNumeric)), new ValueRange(textFrom, textTo).ValueString());
				}
				// Clearing the old selection makes the new item the only one selected.
				ValuesList.SelectedIndex = -1;
				li.Selected = true;

				ValuesList.Items.Add(li);
				EnableControls();
				return true;
			}
			EnableControls();
			return false;
		}

		/// <summary>
		/// Returns false after alerting on bad input, except for a key field with no picker result,
		/// which fails without an alert. Rolling-date mode skips date checks entirely.
		/// </summary>
		private bool ValidateInput()
		{
			if (CurrentField.IsDate)
			{
				if (rbSpecifiedDate.Checked)
				{
					try
					{
						if (TextDateValueTo.Text.Trim()==string.Empty)
						{
							// An empty To is written back into the control as a copy of From, so
							// the callers then store a one-day range.
							TextDateValueTo.Text = TextDateValueFrom.Text;
						}
						DateTime dFrom = DateTime.Parse(TextDateValueFrom.Text);
						DateTime dTo = DateTime.Parse(TextDateValueTo.Text);
				
						// A positive tick difference means From is later than To, for example From
						// 10 March and To 5 March.
						if ((double)(dFrom.Ticks - dTo.Ticks)>0)
						{
							SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_VAL_DATE_ORDER"));
							return false;
						}				
					}
					catch(Exception)
					{
						SessionVars.Alert(this, 
							string.Format(m_StrResMgr.GetString(-1, "MSG_EXP_INVALID_DATE_FORMAT"), 
							System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern.ToUpper()));
						return false;
					}
				}

			}
			else if (CurrentField.IsNumeric)
			{
				double dFrom, dTo;
				try
				{
					// From must parse as a number; To may be empty, but if given it cannot be
					// smaller, so 10 to 5 is rejected.
					dFrom = Convert.ToDouble(TextValueFrom.Text.Trim());

					if (TextValueTo.Text.Trim() != string.Empty)
					{
						dTo = Convert.ToDouble(TextValueTo.Text.Trim());

						if (dTo < dFrom) 
						{
							SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_VAL_SET_INVALID_VALUE"));
							return false;
						}
					}
				}
				catch
				{
					SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_VAL_SET_INVALID_NUM"));
					return false;
				}
			}
			else if(CurrentField.IsAbEntryKey)
			{
				if(EntryPickerResult.Value == string.Empty) { return false; }
			}
			else if(CurrentField.IsDate)
			{
				if(TextDateValueTo.Text.Trim() != string.Empty 
					&& TextDateValueTo.Text.CompareTo(TextDateValueFrom.Text) < 0) 
				{
					SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_VAL_SET_INVALID_VALUE"));
					return false;
				}
			}
			else // Text or Mixed
			{
				// CompareTo compares using the current culture, so From "m" with To "c" is
				// rejected as a reversed range.
				if(TextValueTo.Text.Trim() != string.Empty
					&& TextValueTo.Text.CompareTo(TextValueFrom.Text) < 0) 
				{
					SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_VAL_SET_INVALID_VALUE"));
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// When the list is empty, pending input is added first, and a validation failure keeps the
		/// dialog open. Each list item is decoded into the ValueSet. The set is appended to session
		/// "advSearchValues" (created if absent), and window_close is called on the client.
		/// </summary>
		protected void OkButton_Click(object sender, System.EventArgs e)
		{
			if(m_StrResMgr == null) { return; }

			if (ValuesList.Items.Count == 0 && !AddValueToTheList()) 
			{
				return;
			}
			ValueSet li;
			// The branch depends only on CurrentField, not on "i"; the else branch reuses the set
			// stored at index and clears its values before refilling them.
			if (CurrentField != null)	// new one
			{
				li = new ValueSet(CurrentField, m_StrResMgr);
				li.IsEqual = bPrevIsEqual;
			}
			else						// update
			{
				ArrayList valueSets = (ArrayList)Session["advSearchValuesToChange"];
				li = (ValueSet)valueSets[index];
				if (li.Count > 0) li.Values.Clear();
			}
			// The selected condition value "true" means match all; "false" means match one or
			// more.
			li.SetConditions(SearchConditions.SelectedItem.Value.ToString() == "true");
			for (int i=0; i<ValuesList.Items.Count; i++ ) 
			{
				ValueRange valR = new ValueRange("","");
				valR.ResolveValue(ValuesList.Items[i].Value);
				// For a range set an entry with no To gets its From, so "5" is stored as 5 to 5.
				if (li.IsRange && valR.To == string.Empty)
					valR.To = valR.NonQuotedFrom;
				li.Add(valR.From,valR.To);
			}
			// An empty list here means the input was empty too, so a default quoted value is
			// stored: today's date as both bounds, '0', or an empty string.
			if (ValuesList.Items.Count == 0)
			{
				if (CurrentField.IsDate)
				{
					li.Add("'" + DateTime.Now.ToShortDateString() + "'", "'" + DateTime.Now.ToShortDateString() + "'");
				}
				else
				{
					if (CurrentField.IsNumeric)
						li.Add("'0'", "");
					else // Text or Mixed
						li.Add("''", "");
				}
			}
			ArrayList oVals = (this.Session["advSearchValues"] == null ? new ArrayList() : (ArrayList)Session["advSearchValues"]);
			oVals.Add(li);
			// The list is removed and added again under the same key, so session holds the updated
			// list.
			Session.Remove("advSearchValues");
			Session.Add("advSearchValues", oVals);
			Page.RegisterStartupScript("", "<script language=javascript> window_close(); </script>");
		}
		
		protected void ActionAdd_Click(object sender, System.EventArgs e)
		{
			if(m_StrResMgr == null) { return; }

			// The result is ignored because any failure has already been shown as an alert.
			AddValueToTheList();
		}

		/// <summary>
		/// Uses the same emptiness checks, validation and encoding as AddValueToTheList, but
		/// overwrites the text and value of the selected item in place. It does nothing when no
		/// item is selected.
		/// </summary>
		protected void ActionChange_Click(object sender, System.EventArgs e)
		{
			if(m_StrResMgr == null) { return; }

			if (ValuesList.SelectedItem != null) 
			{
				if (CurrentField.IsDate)
				{
					if (TextDateValueFrom.Text == "" 
						&& !(CurrentField.IsDate && rbRollingDate.Checked))
						return;
				}
				else if (TextValueFrom.Text == "") 
				{
					return;
				}

				if (ValidateInput())
				{
					string textFrom = Server.HtmlEncode(TextValueFrom.Text);
					string textTo = Server.HtmlEncode(TextValueTo.Text);
					
					if (CurrentField.IsDate)
					{
						textFrom = Server.HtmlEncode(this.TextDateValueFrom.Text);
						textTo = Server.HtmlEncode(this.TextDateValueTo.Text);
					}

					if (CurrentField.IsAbEntryKey)
					{
						textTo = Server.HtmlEncode(EntryPickerResult.Value);
						ValuesList.Items[ValuesList.SelectedIndex].Text = Server.HtmlDecode(new ValueRange(textFrom,"").DisplayString());
						ValuesList.Items[ValuesList.SelectedIndex].Value = new ValueRange(textFrom, textTo).ValueString();
						EntryPickerResult.Value = string.Empty;
						TextValueFrom.Text = string.Empty;
						// Clearing the picker result and both From inputs readies the key field
						// for the next pick.
						this.TextDateValueFrom.Text = string.Empty;
					}
					else if(CurrentField.IsDate && (this.rbRollingDate.Checked))
					{
						ValuesList.Items[ValuesList.SelectedIndex].Text = Server.HtmlDecode(new ValueRange(ddlRollingDate.SelectedItem.Text, ddlRollingDate.SelectedItem.Text).DisplayString(CurrentField.IsNumeric));
						ValuesList.Items[ValuesList.SelectedIndex].Value = new ValueRange(ddlRollingDate.SelectedItem.Value, ddlRollingDate.SelectedItem.Value).ValueString();
					}
					else
					{
						ValuesList.Items[ValuesList.SelectedIndex].Text = Server.HtmlDecode(new ValueRange(textFrom,textTo).DisplayString(CurrentField.IsNumeric));
						ValuesList.Items[ValuesList.SelectedIndex].Value = new ValueRange(textFrom, textTo).ValueString();
					}
						
					EnableControls();
				}
			}
		}

		/// <summary>
		/// After removal the selection moves to the previous item, or to the first item if the
		/// first was removed; removing index 2 of four selects index 1.
		/// </summary>
		protected void ActionRemove_Click(object sender, System.EventArgs e)
		{
			if(m_StrResMgr == null) { return; }

			if (ValuesList.SelectedItem != null) 
			{
				int i = ValuesList.SelectedIndex;
				ValuesList.Items.Remove(ValuesList.SelectedItem);
				if (ValuesList.Items.Count > 0) 
				{
					if (i > 0) 
					{
						ValuesList.SelectedIndex = i-1;
					} 
					else 
					{
						ValuesList.SelectedIndex = 0;
					}
				}
				EnableControls();
			}
		}

		protected void CancelButton_Click(object sender, EventArgs e)
		{
			if(m_StrResMgr == null) { return; }

			// Closes the window without touching session, so the caller gets no new value set.
			Page.RegisterStartupScript("", "<script language=javascript>window.close();</script>");
		}

		/// <summary>
		/// Checking adds the no-value marker as the only selected item. Unchecking removes the
		/// first item whose value matches the marker exactly and then selects the first remaining
		/// item.
		/// </summary>
		protected void ckSearchNoVal_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.ckSearchNoVal.Checked == true)
			{
				ListItem li;
				
                li = new ListItem(Server.HtmlDecode(MxSearchString.NoValueAssignedValue), m_NoValueCodeVal);					
				ValuesList.SelectedIndex = -1;
				li.Selected = true;

				ValuesList.Items.Add(li);
				EnableControls();
			}
			else
			{
				foreach(ListItem li in ValuesList.Items)
				{
					if(string.Compare(li.Value, m_NoValueCodeVal, false) == 0)
					{
						ValuesList.Items.Remove(li);
						// The break leaves the foreach at once after changing the collection it is
						// enumerating, before the enumerator moves on.
						break;
					}
				}
				if(ValuesList.Items.Count > 0)
				{
					ValuesList.SelectedIndex = 0;
				}
				EnableControls();
			}
		}

		/// <summary>
		/// Derives the checkbox state from the list, not from what was posted, so markers loaded or
		/// removed elsewhere are reflected; this comparison ignores case.
		/// </summary>
		private void ckSearchNoVal_SetCheckState()
		{
			this.ckSearchNoVal.Checked = false;
			foreach(ListItem li in ValuesList.Items)
			{
				if(string.Compare(li.Value, m_NoValueCodeVal, true) == 0) 
				{
					this.ckSearchNoVal.Checked = true;
					break;
				}
			}
		}

		private void ValuesList_SelectedIndexChanged(object sender, System.EventArgs e)
		{				
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//

			try
			{
				// A missing login id is turned into an exception so it takes the same close-window
				// path as any other setup failure.
				if(Session["loggedInUserID"] == null)
				{
					throw new Exception("Session Expired");
				}
				SetInterfaceStrings();
				InitializeComponent();
				base.OnInit(e);
			}
			catch
			{
				// Leaving the string manager null makes Page_Load and every handler return at
				// once; event wiring and base.OnInit are skipped too.
				m_StrResMgr = null;
				Page.RegisterStartupScript("", "<script language=javascript>window.close();</script>");
			}
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.EntryPickerButton.Click += new EventHandler(EntryPickerButton_Click);
		}
		#endregion

		/// <summary>
		/// After the client picker has filled EntryPickerResult, the postback looks up the entry's
		/// name through address-book access and shows it in the read-only From box, where
		/// AddValueToTheList pairs it with the picker result.
		/// </summary>
		private void EntryPickerButton_Click(object sender, EventArgs e)
		{
			if(m_StrResMgr == null) { return; }

			if (EntryPickerResult.Value != string.Empty)
			{
				Valraria.Data.AbEntryAccess ae = m_maxAb.CreateAbEntryAccess(LoginString);
				TextValueFrom.Text = MaxData.getEntryName(ae, EntryPickerResult.Value); 
			}
			EnableControls();
		}

}
	} 
