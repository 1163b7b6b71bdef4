/*
 * Runs a modal quick-search dialog that turns one field value, plus module-specific type, status
 * and date filters, into a search phrase for address-book entries, opportunities, service cases or
 * campaigns, chosen by the "t" query value. On each request, OnInit loads localized texts, and
 * Page_Load then calls Initialize to build the session-backed data access objects, fills the fixed
 * check lists on the first request, and runs DialogLoad. DialogLoad reads the query string,
 * applies per-field special cases and shows the panels for the module. These steps set ModType,
 * CurrentField, IsSearchForOwner and DoForceEQ, which the postback handlers read later. On a
 * search postback, searchButton_Click joins the type/status part and the field part, merges the
 * result with the module's current search in session according to the add/narrow/replace choice,
 * stores it, and closes the window through script with the phrase.
 */
namespace Valraria.Employee.Dialogs {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Web.SessionState;
    using System.Globalization;

	using Comparers;
	using Valraria;
	using Valraria.Administrator;
	using Valraria.Data;
	
	/// <summary>
	/// Summary description for QuickSearch.
	/// </summary>
	public partial class QuickSearchDlg : System.Web.UI.Page {
		/// <summary>
		/// Sentinel stored as the value of blank or "(none)" list items; code compares selected
		/// values against it to tell "nothing chosen" or "no value assigned" apart from a real
		/// value.
		/// </summary>
		private const string NO_VALUE = "@&&%@&%&%Q#^$Eccccccc6653czzsGAQY$#^#";
		/// <summary>
		/// true stands for LIKE and false for EQ, matching the bool that
		/// GetSearchOperatorForCurrentField returns.
		/// </summary>
		private const bool LIKEOperator = true;
		private const bool EQOperator = false;

        //Generic to any page
        protected string interfaceStringDialogTitle = "";

        //Generic to quicksearch page
        protected string interfaceStringFindMatchStatus = "";
		/// <summary>
		/// These interface strings stay empty until SetInterfaceStrings fills them, and they remain
		/// empty when no string manager is in session.
		/// </summary>
		protected string interfaceStringFindMatch = "";
		protected string interfaceStringRange = "";
		protected string interfaceStringAllDate = "";
		protected string interfaceStringLeadConditions = "";
		protected string interfaceStringCreationDate = "";
        protected string interfaceStringFrom = "";
        protected string interfaceStringUntil = "";
		
		/// <summary>
		/// Keep track whether we are doing Abentry search
		/// </summary>
		private string ModType = "ABENTRY";

		/// <summary>
		/// Keep track of the name of the field the user is searching
		/// </summary>
		private string SearchByField = "";

		/// <summary>
		/// Just to refer to the string manager class.
		/// </summary>
		Valraria.Administrator.StrResourceMgr m_StrResMgr;

		/// <summary>
		/// Replaced by a new RadioButtonList on every request in SetModifyCurrentListOptions; its
		/// item index (0 Add, 1 Narrow, 2 Replace) is what searchButton_Click passes on and stores.
		/// </summary>
		protected System.Web.UI.WebControls.RadioButtonList ModifyCurrentListOptions;
		protected System.Web.UI.WebControls.Panel CreationDateRangePanel;

		/// <summary>
		/// Result of UserAccess.CheckLogin, handed to every Create*Access call on abMaster.
		/// </summary>
		private string LoginString;
		private AddressBookMaster abMaster;
		private OptionAccess optAccess;
		private UdfAccess udfAccess;
		private DetailFieldAccess dfAccess;
		/// <summary>
		/// Set on every request, postbacks included, when an ABENTRY Owner search is shown; it
		/// forces EQ and routes ConstructFieldsSearchString to GetSearchStringForOwner.
		/// </summary>
		private bool IsSearchForOwner;
		/// <summary>
		/// Set from the field's NoLike flag or the presence of the "e" query value;
		/// GetSearchOperatorForCurrentField then returns false (EQ).
		/// </summary>
		private bool DoForceEQ;
		private Valraria.Data.User CurrentUser;
		/// <summary>
		/// Set only when the "m" query value is present; when it is non-null,
		/// ConstructFieldsSearchString hands the whole field part to GetSearchFieldForMaxField
		/// before any code-based special case.
		/// </summary>
		private Valraria.Employee.MaxField CurrentField;
		/// <summary>
		/// Initialize is called from Page_Load and again from each event handler; this flag and
		/// InitResult make the later calls return the first result without rebuilding anything.
		/// </summary>
		private bool IsAlreadyInitialized;
		private bool InitResult;
		/// <summary>
		/// True once DisableNarrowListOption has run; SetModifyCurrentListOptions then avoids
		/// preselecting the Narrow item.
		/// </summary>
		private bool IsNarrowListDisabled;

		private void SetInterfaceStrings()
		{
			// Runs from OnInit, before Page_Load, so the button texts are set before any control
			// event.
			this.m_StrResMgr = (Valraria.Administrator.StrResourceMgr) Session["StringResourceManager"];

			// Without a string manager in session, every label and button keeps its default text.
			if (this.m_StrResMgr == null)
			{
				return;
			}

			this.interfaceStringFindMatchStatus = this.m_StrResMgr.GetString( -1,"GEN_ADV_SEARCH_FIND_MATCHING_STATUS" );
			this.interfaceStringFindMatch = this.m_StrResMgr.GetString( -1,"GEN_ADV_SEARCH_FIND_MATCHING" );
			this.interfaceStringRange = this.m_StrResMgr.GetString( -1,"GEN_QUICK_SEARCH_RANGE" );
			this.interfaceStringLeadConditions = this.m_StrResMgr.GetString( -1,"GEN_QUICK_SEARCH_LEADS_CONDITIONS" );
			this.interfaceStringCreationDate = this.m_StrResMgr.GetString( -1,"GEN_QUICK_SEARCH_CREATION_DATE" );
			this.interfaceStringFrom = this.m_StrResMgr.GetString( -1,"FLD_SEARCH_DOC_FROM" );
			this.interfaceStringUntil = this.m_StrResMgr.GetString( -1,"FLD_SEARCH_DOC_UNTIL" );
			this.searchButton.Text = this.m_StrResMgr.GetString( -1,"GEN_DIALOG_OK" );
			this.cancelButton.Text = this.m_StrResMgr.GetString( -1,"GEN_DIALOG_CANCEL" );
			this.RangeButton.Text = this.m_StrResMgr.GetString( -1,"GEN_QUICK_SEARCH_RANGE" );
			this.SearchAllDatesCheckBox.Text = this.m_StrResMgr.GetString(-1,"GEN_QUICK_SEARCH_ALL_DATE");
		}



		#region Page Load		
		/// <summary>
		/// Page_Load
		/// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// On failure, Initialize has already registered the session-expired close script, so
			// the dialog skips all further setup.
			if (!Initialize())
			{
				return;
			}

			// The static lists are only added on the first request, so postbacks do not append the
			// same items again.
			if(!IsPostBack)
			{
				SetListItems();
			}

			// DialogLoad must run before the title line because SearchByField is only filled
			// during ReadParameters.
			DialogLoad();

            this.pageTitle.InnerText = string.Format(this.m_StrResMgr.GetString(-1, "GEN_QSEARCH_DLG_TITLE"), this.SearchByField);
		}
		#endregion

		/// <summary>
		/// Set the two checklistboxes items
		/// </summary>
		private void SetListItems()
		{

			// set FIND MATCHING LIST
			this.FindMatching.Items.AddRange(
				new ListItem[] {
								   new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_MATCH_COMPANIES"),"Company"),
								   new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_MATCH_INDIVIDUALS"),"Individual"),
								   new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_MATCH_CONTACTS"),"Contact")
							   } );
			// All three entry kinds start checked; SetFindMatching may then drop Company or
			// uncheck Contact for name fields.
			foreach (ListItem li in this.FindMatching.Items)
			{
				li.Selected = true;
			}


			
			// set LEAD CONDITIONS
			this.LeadConditions.Items.AddRange(
				new ListItem[] {
								   new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_ENTRIES_NOT_LEAD"),"NonLeads"),
								   new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_ALL_ENTRIES"),"AllEntries"),
								   new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_LEADS"),"LeadsOnly"),
								   new ListItem(m_StrResMgr.GetString(-1, "GEN_SEARCH_MY_LEADS"),"MyLeadsOnly")
							   } );
			// Index 1 is the "AllEntries" item added just above.
			this.LeadConditions.Items[1].Selected = true;
		}


		/// <summary>
		/// Initializing the dialog  according to interface state for the user.
		/// </summary>
		private void DialogLoad()
		{
			// The order matters: ReadParameters sets ModType, dlgSearchCode and CurrentField,
			// which every later step reads, and ManageSettingPanels must run before
			// SetFindMatchingStatus because the CSCASE branch there checks the visibility this
			// step sets.
			ReadParameters ();
			
			CheckForSpecialCases ();
			
			ManageSettingPanels ();

			SetModifyCurrentListOptions ();
			
			SetFindMatching ();
			SetFindMatchingStatus ();

			// window_close and enableCreationRange are client functions that the dialog's markup
			// is expected to supply.
			this.cancelButton.Attributes.Add("onclick","window_close()");
            this.SearchAllDatesCheckBox.Attributes["onclick"] = "enableCreationRange(this);";
		
			// Publishes the search button's client id as the script variable submitButton.
			this.Controls.Add(new System.Web.UI.LiteralControl(SessionVars.ScriptEnclose("submitButton = document.getElementById(\"" + searchButton.ClientID + "\");")));
		
			// Keeps a client-side IsCancelFocused flag in step with the cancel button's focus.
			cancelButton.Attributes["onfocus"] = "IsCancelFocused=true;";
			cancelButton.Attributes["onblur"] = "IsCancelFocused=false;";

		}



		/// <summary>
		/// Initialize basic need thingy
		/// </summary>
		private bool Initialize()
		{
			// The second and later calls in the same request return the cached outcome.
			if (IsAlreadyInitialized)
			{
				return InitResult;
			}
			
			// The flag is set before the try, so a failed setup is not retried within the request.
			IsAlreadyInitialized = true;
					
			// Any exception here, for example a missing session entry that makes ToString or
			// CreateOptionAccess fail on null, is treated as an expired session.
			try
			{

				LoginString			= Valraria.Employee.UserAccess.CheckLogin(this);

				abMaster			= ((AddressBookMaster)Session["maxAb"]);
				
				Images.SetPortalFolderName(Session["PortalRootName"].ToString());

				CurrentUser			= (Valraria.Data.User)Session["loggedInUser"];

				optAccess			= abMaster.CreateOptionAccess(LoginString);
				
				// Seeds the option access with the user list cached in session, then writes its
				// sorted list back, so later requests can reuse it.
				optAccess.SetSortedUserList( Session["__optionAccessUserCache"] );
				Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();

				udfAccess			= abMaster.CreateUdfAccess(LoginString);
				dfAccess			= abMaster.CreateDetailFieldAccess(LoginString);
				
				InitResult = true;
			}
			catch
			{
				// Sets the dialog's return value to 'sessionexpired' and closes the window, so the
				// opener can react.
				Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window_close('sessionexpired');"));
				InitResult = false;
			}

			return InitResult;
		}

		/// <summary>
		/// read all parameters
		/// </summary>
		private void ReadParameters()
		{
			// "t" selects the module and is upper-cased to match the case labels used throughout;
			// without it ModType stays "ABENTRY".
			if (Request.QueryString["t"]!=null)
			{
				ModType	= Request.QueryString["t"];
				ModType = ModType.ToUpper();
			}

			// The presence of "m" switches from raw "c"/"s" query values to a lookup in the
			// module's MaxFields collection.
			if (Request.QueryString["m"]!=null)
			{
				GetCurrentFieldFromMaxFields ();
			}
			else
			{
				GetCurrentFieldFromQueryString ();
			}

			// Range Button Activation
			if (Request.QueryString["r"]!=null)
			{
				// "r" shows the range button; the texts passed to ShowRangeDialog depend on the
				// search code.
				this.RangeButtonPlaceHolder.Visible = true;

				string LowVal = "";
				string HighVal = "";

				// Name fields use start/end name texts, a fixed group of address, contact and
				// revenue fields use low/high value texts, CLIENTID uses start/end ID texts, and
				// any other code passes two empty strings.
				if (this.dlgSearchCode.Value.ToUpper()=="FIRSTNAME"  ||
					this.dlgSearchCode.Value.ToUpper()=="LASTNAME"   ||
					this.dlgSearchCode.Value.ToUpper()=="COMPANYNAME")
				{
					LowVal 	= this.m_StrResMgr.GetString(-1,"FLD_SEARCH_START_NAME");
					HighVal = this.m_StrResMgr.GetString(-1,"FLD_SERACH_END_NAME");
				}
				else if (this.dlgSearchCode.Value.ToUpper()=="EMAILADDRESSES" ||
						this.dlgSearchCode.Value.ToUpper()=="CITY" ||
						this.dlgSearchCode.Value.ToUpper()=="STATEPROVINCE" ||
						this.dlgSearchCode.Value.ToUpper()=="ZIPCODE" ||
						this.dlgSearchCode.Value.ToUpper()=="PHONES" ||
						this.dlgSearchCode.Value.ToUpper()=="ACTUALREVENUE"||
						this.dlgSearchCode.Value.ToUpper()=="REVENUE" ||
						this.dlgSearchCode.Value.ToUpper()=="ADDRESSLINE1" ||
						this.dlgSearchCode.Value.ToUpper()=="ADDRESSLINE2")
				{
					LowVal 	= this.m_StrResMgr.GetString(-1,"FLD_QUICK_SEARCH_LOW_VAL");
					HighVal = this.m_StrResMgr.GetString(-1,"FLD_QUICK_SEARCH_HIGH_VAL");
				}
				else if (this.dlgSearchCode.Value.ToUpper()=="CLIENTID")
				{
					LowVal 	= this.m_StrResMgr.GetString(-1,"FLD_QUICK_SEARCH_START_ID");
					HighVal = this.m_StrResMgr.GetString(-1,"FLD_QUICK_SEARCH_END_ID");
				}
				
				string CurrencyCase = "";
				if (this.dlgSearchCode.Value.ToUpper()=="ACTUALREVENUE" ||
					this.dlgSearchCode.Value.ToUpper()=="REVENUE")	
				{
					// For revenue fields the text box is made read-only and "true" is passed as
					// the third ShowRangeDialog argument; ConstructFieldsSearchString then takes
					// the revenue value from hdfSearchItem rather than from the text box.
					CurrencyCase = "true";
					this.dlgSearchText.ReadOnly = true;
				}
				
				// The texts are placed inside double quotes in the onclick script as they are,
				// without escaping.
				this.RangeButton.Attributes["onclick"] = "return ShowRangeDialog (\"" + LowVal + "\", \"" + HighVal + "\", \"" + CurrencyCase + "\");";
			}
			if (!IsPostBack)
			{
				// The field label is HTML-encoded because it can come straight from the "s" query
				// value.
				dlgSearchBy.Text = HttpUtility.HtmlEncode(SearchByField) + ":";
			}
		}

		/// <summary>
		/// Get the data from MaxFields.
		/// The required parameters are: t, c, m
		/// </summary>
		private void GetCurrentFieldFromMaxFields()
		{
			// get the current modtype and get the appropriate collection from MaxFields.
			// then using the key, get the correct field 
			MaxFields		mxCollection = null;
			// Each known module builds its field collection with the user's UDF read right; any
			// other ModType leaves the collection null and the next check throws a localized
			// exception.
			switch (ModType)
			{
				case "ABENTRY":
					mxCollection = new MaxAbEntryFields (Session, abMaster,LoginString, this.CurrentUser.Rights.UdfRead.Value, "");
					break;

				case "CSCASE":
					mxCollection = new MaxCSCaseFields (Session, abMaster,LoginString, this.CurrentUser.Rights.UdfRead.Value);
					break;

				case "OPPORTUNITY":
					mxCollection = new MaxOpportunityFields (Session, abMaster, LoginString, this.CurrentUser.Rights.UdfRead.Value);
					break;

				case "CAMPAIGN":
					mxCollection = new MaxCampaignFields (Session, abMaster, LoginString, this.CurrentUser.Rights.UdfRead.Value);
					break;
			}

			if (mxCollection == null)
			{
				throw new Exception(this.m_StrResMgr.GetString( -1,"MSG_EXP_QUICK_SEARCH_UNABLE_FIND_COLLECTION"));
			}

			// The "c" value is first tried as a string ID and, when that finds nothing, converted
			// to an integer and tried again.
			this.CurrentField = mxCollection.GetFieldByID(Request.QueryString["c"]);

			if (this.CurrentField == null )
			{	
				this.CurrentField = mxCollection.GetFieldByID(Convert.ToInt32(Request.QueryString["c"]));
			}

			if (this.CurrentField == null)
			{
				throw new Exception(this.m_StrResMgr.GetString( -1,"MSG_EXP_QUICK_SEARCH_UNABLE_FIND_FLD"));
			}

			if (this.CurrentField.IsNumeric)
			{
				// Numeric fields get input restricted to doubles on every request, not only the
				// first.
				MaxData.RestrictInputForDouble(this.dlgSearchText);
			}

			this.SearchByField = this.CurrentField.Label;
			
			if (this.CurrentField.NoLike)	
			{
				// Sets DoForceEQ for a field that does not allow LIKE.
				this.DoForceEQ = true;
			}
			
			// Everything below only fills controls and hidden values, which is done once on the
			// first request.
			if (IsPostBack)
			{
				return;
			}

			// The field key becomes the search code that later steps and the search builders read.
			this.dlgSearchCode.Value = this.CurrentField.Key;			

			if (this.CurrentField.IsAbEntryKey)
			{
				// Address-book key fields are chosen through the entry picker, so the text box is
				// disabled and the picker gets the field's own parameter string.
				this.EntryPickerButtonPlaceHolder.Visible=true;
				this.EntryPickerButton.Attributes["onclick"]="return openEntryPicker(\"" + this.CurrentField.EntryPickerParameterString +"\");";
				this.dlgSearchText.Enabled=false;
			}

			else if (this.CurrentField.Type == (int) OptionListSourceType.OPTIONLIST)
			{
				this.dlgUserList.Visible = true;
				this.dlgSearchText.Visible = false;

				OptionList OptList = this.optAccess.ReadSearchList(((MaxFieldUser)this.CurrentField).mxField);
				
				if (OptList != null && OptList.Count > 0)
				{
					// Each option's value becomes "previous^current" after sorting by value, and
					// the first option pairs with itself. Values 10, 20, 30 give "10^10", "10^20"
					// and "20^30". GetSearchFieldForMaxField splits these pairs back into a RANGE.
					if (this.CurrentField.DoMakeRangeFromPrevious)
					{
						OptList = SortOptionListByValue(OptList);
				
						OptionList newOpts	= new OptionList();
						Option PreviousOpt = null;

						foreach (Option CurrentOpt in OptList)
						{
							if (PreviousOpt==null)
							{
								PreviousOpt = CurrentOpt;
							}

							newOpts.Add(new Option(CurrentOpt.OptionListId, 
												CurrentOpt.DisplayValue, 
												PreviousOpt.FieldValue + "^" + CurrentOpt.FieldValue));
							PreviousOpt = CurrentOpt;
						}

						// After the pairs are built, the list is sorted again with the display
						// comparer.
						OptList	= SortOptionList (newOpts);
					}
					else
					{
						OptList		= SortOptionList (OptList);
					}

					MaxData.BindOptionList(this.dlgUserList,OptList);
				}

				// A CREATOR field gets a blank first item whose value is NO_VALUE.
				if (this.CurrentField.Key.ToUpper() == "CREATOR")
				{
					this.dlgUserList.Items.Insert(0, new ListItem(string.Empty, NO_VALUE));
				}
			}

			else if (this.CurrentField.Type == (int) OptionListSourceType.UDFTABLE)
			{
				this.dlgUserList.Visible = true;
				this.dlgSearchText.Visible = false;

				// GetUdfField writes a message to the response and returns null when the UDF is
				// missing or rejected, and the list then stays empty.
				UdfDefinition udfField = GetUdfField(this.CurrentField.Key);

				if (udfField != null)
				{
					MaxData.BindOptionList(this.dlgUserList, MaxData.SortUdfTableItems(udfField));

					// Only UDFs with TypeId 60045 get a "(none)" item; in
					// GetSearchFieldForMaxField that item produces an AND of NEQ terms over all
					// other values.
					if (udfField.TypeId==60045)
					{
						this.dlgUserList.Items.Insert(0, new ListItem("(none)", NO_VALUE));
					}
				}
			}
		}

		/// <summary>
		/// Returns the module type key depending on the current module
		/// </summary>
		/// <returns>Module type key (ex.: Company, Individual, Opportunity, Activity, etc.)</returns>
		private string GetCurrentModuleTypeKey()
		{
			// Returns the Key of a new instance of the module's data class; an unknown ModType
			// yields an empty string.
			switch (ModType)
			{
				case "ABENTRY"	 : return new Valraria.Data.AbEntry().Key;
				case "OPPORTUNITY" : return new Valraria.Data.Opportunity().Key;
				case "CSCASE" : return new Valraria.Data.CSCase().Key;
				case "CAMPAIGN" : return new Valraria.Data.AutomatedCampaign().Key;
			}

			return "";
		}

		/// <summary>
		/// Gets UdfDefinition referencing the UDF field to be used.
		/// </summary>
		/// <param name="CurrentUDFKey">Key of the Udf field.</param>
		/// <returns></returns>
		private UdfDefinition GetUdfField(string CurrentUDFKey)
		{
			UdfDefinitionList UDF;
			UdfDefinition CurrentUDF;
			
			
			// The lookup is by module key and UDF key; only the first definition returned is used.
			UDF = this.dfAccess.ReadUdfDefinitionList(GetCurrentModuleTypeKey(), CurrentUDFKey);

			if (UDF.Count == 0)
			{				
				Response.Write(string.Format(this.m_StrResMgr.GetString( -1,"MSG_EXP_QUICK_SEARCH_UNABLE_FIND_UDF"),CurrentUDFKey));
				return null;
			}

			CurrentUDF = UDF[0];

			// Only definitions whose DataType is zero or less are accepted.
			if (CurrentUDF.DataType > 0)
			{
				Response.Write(this.m_StrResMgr.GetString( -1,"MSG_EXP_QUICK_SEARCH_INVALID_UDF"));
				return null;
			}

			return CurrentUDF;
		}

		/// <summary>
        /// Sorts the given OptionList
        /// </summary>
        /// <param name="optList">OptionList</param>
		/// <returns>Sorted OptionList</returns>
		private OptionList SortOptionList (OptionList optList)
		{	
            // Options with an empty display or field value are dropped before sorting with
            // UserComparer, so blank source entries never reach a list bound from the result.
            ArrayList optArrayList = new ArrayList();
			foreach (Option o in optList)
			{
				if (o.DisplayValue != string.Empty && o.FieldValue != string.Empty)
				{
                    optArrayList.Add(o);
				}
			}
			
			IComparer UserComparer = new UserComparer();

            optArrayList.Sort(UserComparer);

			OptionList NewOptList = new OptionList();

            for (int i = 0; i < optArrayList.Count; i++)
			{
                NewOptList.Add((Option)optArrayList[i]);
			}

			return NewOptList;
		}

		
		/// <summary>
        /// Sorts the given OptionList
        /// </summary>
        /// <param name="optList">OptionList</param>
		/// <returns>Sorted OptionList</returns>
		private OptionList SortOptionListByValue (OptionList optList)
		{	
            // Same filtering as SortOptionList, but the ordering comes from
            // OptionFieldValueComparer on the field values.
            ArrayList optArrayList = new ArrayList();

			foreach (Option o in optList)
			{
				if (o.DisplayValue != string.Empty && o.FieldValue != string.Empty)
				{
                    optArrayList.Add(o);
				}
			}
			
			IComparer optionFieldValComparer = new OptionFieldValueComparer();

            optArrayList.Sort(optionFieldValComparer);

			OptionList newOptList = new OptionList();

            for (int i = 0; i < optArrayList.Count; i++)
			{
                newOptList.Add((Option)optArrayList[i]);
			}

			return newOptList;
		}

		/// <summary>
		/// retrieve info passed in via the querystring of the URL
		/// </summary>
		private void GetCurrentFieldFromQueryString()
		{
			// "c" is the search code and "s" the label; CurrentField stays null on this path.
			this.dlgSearchCode.Value = Request.QueryString["c"];
			this.SearchByField	= Request.QueryString["s"];
			
			if (Request.QueryString["e"]!=null)
			{
				// Any "e" value, whatever it contains, forces EQ.
				this.DoForceEQ = true;
			}
		}

		

		/// <summary>
		/// Here is a list of all special cases that we always have to make
		/// if a request came in via querystring and NOT via maxfields.
		/// </summary>
		private void CheckForSpecialCases()
		{
			// Each handler checks the search code and ModType itself, so calling all of them in
			// turn is harmless; only those whose condition matches change the controls.
			AbEntryOwnerSearchSpecialCase();
			
			OppReasonSearchSpecialCase();
			
			CampReasonSearchSpecialCase();
			
			ConfidenceRatingSearchSpecialCase ();
			
			StrategySearchSpecialCase ();
			PartnerSearchSpecialCase ();
			CompetitorSearchSpecialCase ();
			CampTemplateSearchSpecialCase();
			OppStageSearchSpecialCase();
		}

		/// <summary>
		/// CheckForSpecialCases
		/// </summary>
		private void AbEntryOwnerSearchSpecialCase ()
		{
			// CompareTo against the upper-cased code only matches "OWNER"; IsSearchForOwner is set
			// before the postback check in AbEntryOwnerFillDropdowns so the search handler can see
			// it.
			if (this.dlgSearchCode.Value.ToUpper().CompareTo("OWNER")==0 && ModType=="ABENTRY")
			{
				this.IsSearchForOwner = true;
                this.dlgSearchText.Visible = false;

				AbEntryOwnerFillDropdowns();
			}
		}
		
		/// <summary>
		/// CheckForSpecialCases
		/// </summary>
		private void OppReasonSearchSpecialCase()
		{
			if(this.dlgSearchCode.Value.ToUpper().CompareTo("REASON")==0 && ModType=="OPPORTUNITY")
			{
				this.dlgSearchText.Visible = false;
				// On postbacks the reason list is refilled only by
				// FindMatchingOppReasonStatus_SelectedIndexChanged.
				if (!IsPostBack)
				{
					OppReasonFillDropdowns();
				}
			}
		}
		
		/// <summary>
		/// CheckForSpecialCases
		/// </summary>
		private void CampReasonSearchSpecialCase()
		{
            // The code is compared case-insensitively here, unlike the upper-cased comparisons in
            // the opportunity handlers.
            if (string.Compare(this.dlgSearchCode.Value, "Reason", true) == 0 && ModType == "CAMPAIGN")
			{
				this.dlgSearchText.Visible = false;
				if (!IsPostBack)
				{
					CampReasonFillDropdowns();
				}
			}
		}

		/// <summary>
		/// CheckForSpecialCases
		/// </summary>
		private void CampTemplateSearchSpecialCase()
		{
            if (string.Compare(this.dlgSearchCode.Value, "Template", true) == 0 && ModType == "CAMPAIGN")
			{
				this.dlgSearchText.Visible = false;
				if ( !IsPostBack )
				{
					this.dlgUserList.Visible = true;
					CampaignAccess campAccess = abMaster.CreateCampaignAccess( LoginString );
					AutoCampaignTemplateList tl = campAccess.ReadAutomatedCampaignTemplateList();
					// The list is cleared first, and each template is shown by name with its key
					// as the value that GetSearchStringCampTemplate searches on.
					this.dlgUserList.Items.Clear();
					foreach (AutoCampaignTemplate t in tl)
					{
						this.dlgUserList.Items.Add( new ListItem( t.Name.Value, t.Key ) );
					}
				}
			}
		}

		/// <summary>
		/// CheckForSpecialCases
		/// </summary>
		private void OppStageSearchSpecialCase()
		{
            // For opportunities the "Rating" code is filled with the Stage option list and
            // searched through GetSearchStringOppStage.
            if (string.Compare(this.dlgSearchCode.Value, "Rating", true) == 0 && ModType == "OPPORTUNITY")
			{
				this.dlgSearchText.Visible = false;
				if (!IsPostBack)
				{
					this.dlgUserList.Visible = true;
					OptionAccess stageOptAccess = abMaster.CreateOptionAccess( LoginString );
					OptionList ol = stageOptAccess.ReadList( 82051, "Stage", "Stage", -1 );
					MaxData.BindOptionList( this.dlgUserList, ol );
				}
			}
		}


		/// <summary>
		/// Confidence rating search is special
		/// </summary>
		private void ConfidenceRatingSearchSpecialCase ()
		{
			// The code is compared exactly with the literal "60045"; the first opportunity UDF
			// definition with that TypeId supplies the drop-down items, and its key goes into
			// hdfSearchItem for GetSearchStringConfidenceRate.
			if (string.Compare(this.dlgSearchCode.Value, "60045") == 0 && this.ModType == "OPPORTUNITY")
			{
				this.dlgSearchText.Visible = false;
				this.ddlSearchItem.Visible = true;

				DetailFieldAccess dfAccess = this.abMaster.CreateDetailFieldAccess(this.LoginString);
				UdfDefinitionList udfDefl = dfAccess.ReadUdfDefinitionList (new Opportunity().Key);
				UdfDefinition udfChoose = null;
				foreach (UdfDefinition u in udfDefl)
				{
					if (u.TypeId == 60045)
					{
						udfChoose = u;
						break;
					}
				}

				OptionList ol = MaxData.SortUdfTableItems(udfChoose);
				foreach (Option o in ol)
				{
					this.ddlSearchItem.Items.Add(new ListItem(o.DisplayValue, o.FieldValue));
				}

				this.hdfSearchItem.Value = udfChoose.Key;
			}
		}

		/// <summary>
		/// Compares two setup table items by AlternateSortValue using a culture-sensitive string
		/// comparison; its signature fits a Comparison&lt;UdfSetupTableItem&gt; delegate.
		/// </summary>
		private int CompareUdfSetupTableItem(UdfSetupTableItem x, UdfSetupTableItem y)
		{
			return string.Compare(x.AlternateSortValue.Value, y.AlternateSortValue.Value);
		}

		
		/// <summary>
		/// Opp strategy is special
		/// </summary>
		private void StrategySearchSpecialCase ()
		{
			// The strategy drop-down is filled from the opportunity field at index 24, using a
			// fresh option access that goes through the same session user-cache round trip as
			// Initialize.
			if (string.Compare(this.dlgSearchCode.Value, "StrategyKey") == 0  && ModType == "OPPORTUNITY")
			{
				MaxFields mxOppFields			= new MaxOpportunityFields (Session, this.abMaster, LoginString, 
																			((Valraria.Data.User)Session["loggedInUser"]).Rights.UdfRead.Value);
				Valraria.Employee.MaxField CurrentField			= mxOppFields.GetFieldByIndex(24);
				OptionAccess optionAccess		= this.abMaster.CreateOptionAccess(LoginString);
                optionAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
                Session["__optionAccessUserCache"] = optionAccess.GetSortedUserList();
                OptionList optionList			= optionAccess.ReadSearchList( ((MaxFieldUser)CurrentField).mxField );
				optionList						= this.SortOptionList (optionList);
				
				this.dlgSearchText.Visible		= false;
				this.ddlSearchItem.Visible		= true;
                foreach (Option o in optionList)
				{
					this.ddlSearchItem.Items.Add(new ListItem(o.DisplayValue, o.FieldValue));
				}

				// GetSearchStringStrategy uses this hidden value as the field name in
				// EQ(StrategyKey, value).
				this.hdfSearchItem.Value		=  "StrategyKey";
			}
		}

		
		/// <summary>
		/// Opp partner is special
		/// </summary>
		private void PartnerSearchSpecialCase ()
		{
			// Partner and competitor searches reuse the range placeholder to show the second entry
			// picker and hide the range button; the text box is read-only because the key that
			// GetSearchStringPartnerOrCompetitor searches on comes from hdfSearchItem.
			if (string.Compare(this.dlgSearchCode.Value, "PartnerOnly") == 0 && ModType == "OPPORTUNITY")
			{
				this.RangeButtonPlaceHolder.Visible = true;
				this.btnEntryPicker2.Visible = true;
				this.RangeButton.Visible = false;
				this.dlgSearchText.ReadOnly = true;
				// "partners=1" here and "partners=2" in the competitor case are the only
				// difference between the two pickers.
				this.btnEntryPicker2.Attributes["onclick"] = "return openEntryPicker(\"?type=all&partners=1\");";
			}
		}


		/// <summary>
		/// Opp competitor is special
		/// </summary>
		private void CompetitorSearchSpecialCase ()
		{
			if (string.Compare(this.dlgSearchCode.Value, "CompetitorOnly") == 0 && ModType == "OPPORTUNITY")
			{
				this.RangeButtonPlaceHolder.Visible = true;
				this.btnEntryPicker2.Visible = true;
				this.RangeButton.Visible = false;
				this.dlgSearchText.ReadOnly = true;
				this.btnEntryPicker2.Attributes["onclick"]="return openEntryPicker(\"?type=all&partners=2\");";
			}
		}
	
		/// <summary>
		/// Making the current selected module visible, making the rest non-visible
		/// </summary>
		private void ManageSettingPanels ()
		{
			// modifycurrlist
			this.TablecellFindMatchingAbEntryType.Visible = false;
			// Every module-specific cell is hidden first, so only the cells for the current
			// ModType end up visible.
			this.TablecellFindMatchingOppStatus.Visible = false;
			this.TablecellFindMatchingCampStatus.Visible = false;
			this.TablecellFindMatchingCSStatus.Visible = false;
			this.TablecellLeadsConditions.Visible = false;
			this.TablecellCSCreationRange.Visible = false;
			this.TablecellFindMatchingOppReasonStatus.Visible = false;
			this.TablecellFindMatchingCampReasonStatus.Visible = false;

			//findmatching
			switch (ModType)
			{
				case "ABENTRY":

					this.TablecellFindMatchingAbEntryType.Visible = true;
					this.TablecellLeadsConditions.Visible = true;

					break;
			
				case "OPPORTUNITY":
					
					// set select values
					if (dlgSearchCode.Value.ToUpper() == "REASON")
					{
						// A Reason search swaps the multi-select status list for a single
						// reason-status choice whose change posts back to refill the reason list.
						this.TablecellFindMatchingOppReasonStatus.Visible = true;
						this.FindMatchingOppReasonStatus.Attributes["onclick"] = "return PrepareReasonChange();";
					} 
					else 
					{
						this.TablecellFindMatchingOppStatus.Visible = true;
					}

					if (this.dlgSearchCode.Value.ToUpper()=="STATUS")
					{
						// For STATUS the whole criterion comes from the status list, so the label
						// and text box are hidden and ReturnEmptyStringCase returns an empty field
						// part.
						this.LabelAndTextPlaceHolder.Visible = false;
					}
					
					if (dlgSearchCode.Value.ToUpper() == "CREATOR") 
					{
						this.dlgSearchDDL.Visible = true;
						this.dlgSearchText.Visible = false;
                        if (!IsPostBack)
						{
							LoadDlgSearchDDL();
						}
					}
										
					if (dlgSearchCode.Value.ToUpper() == "TEAM") 
					{
						this.dlgSearchDDL.Visible = true;
						this.dlgSearchText.Visible = false;
						// LoadDropdownWithTeams and LoadDropdownWithUsers check IsPostBack
						// themselves, unlike the CREATOR branch, which checks it here.
						LoadDropdownWithTeams();
					}
										
					if (dlgSearchCode.Value.ToUpper() == "TEAMLEADER") 
					{
						this.dlgSearchDDL.Visible = true;
						this.dlgSearchText.Visible = false;
						LoadDropdownWithUsers ();
					}

                    if (string.Compare(dlgSearchCode.Value, "Objective", true) == 0)
					{
						this.mcbSearchText.Visible = true;
						this.dlgSearchText.Visible = false;
						if (!IsPostBack)
						{
							// The objective combo box is bound from OptionListCache on the first
							// request only.
							MaxData.BindOptionList( this.mcbSearchText, OptionListCache.ReadList(Page, this.optAccess, new Opportunity().Objective) );
						}
					}
					break;

				case "CAMPAIGN":

                    if (string.Compare(dlgSearchCode.Value, "Status", true) == 0)
                    {
                        this.LabelAndTextPlaceHolder.Visible = false;
                    }
                    else if (string.Compare(dlgSearchCode.Value, "Creator", true) == 0)
                    {
                        this.dlgSearchDDL.Visible = true;
                        this.dlgSearchText.Visible = false;
                        if (!IsPostBack)
                        {
                            LoadDlgSearchDDL();
                        }
                    }
                    
                    if (string.Compare(dlgSearchCode.Value, "Reason", true) == 0)
					{
						this.TablecellFindMatchingCampReasonStatus.Visible = true;
						this.FindMatchingCampReasonStatus.Attributes["onclick"] = "return PrepareCampaignReasonChange();";
					} 
					else 
					{
						this.TablecellFindMatchingCampStatus.Visible = true;

					}

					
					break;

				case "CSCASE":

					// Every CSCASE field except CASENUMBER is searched through the drop-down and
					// gets the status list and creation-date range.
					if (this.dlgSearchCode.Value.ToUpper() != "CASENUMBER")
					{
						this.dlgSearchDDL.Visible = true;
						this.dlgSearchText.Visible = false;

						this.TablecellFindMatchingCSStatus.Visible = true;
						this.TablecellFindMatchingCSStatus.RowSpan = 2;
						this.TablecellCSCreationRange.Visible = true;

						
						// only load data at initialize to save on network traffic.
						if (!IsPostBack)
						{
                            LoadDlgSearchDDL();
							//set up creation perioid
							this.CreationRangeFromTextBox.Text = DateTime.Today.ToShortDateString();
							this.CreationRangeUntilTextBox.Text = DateTime.Today.ToShortDateString();
							this.SearchAllDatesCheckBox.Checked = true;

							DatePicker.ApplyDatePicker(this, this.CreationRangeFromTextBox);
							DatePicker.ApplyDatePicker(this, this.CreationRangeUntilTextBox);
						}
					}
					break;
			}
		}


		/// <summary>
		/// load up the drop down with the list of users: used in team leader field.
		/// </summary>
		private void LoadDropdownWithUsers ()
		{
			// Returns at once on postbacks, when the drop-down already holds its items.
			if (IsPostBack)
			{
				return;
			}

			UserList ul = this.optAccess.GetAllUsersLight();
			this.dlgSearchDDL.DataTextField = "DisplayName";
			this.dlgSearchDDL.DataValueField = "Key";
			this.dlgSearchDDL.DataSource = ul;
			this.dlgSearchDDL.DataBind();

			// default the dropdown to the user
			ListItem li = this.dlgSearchDDL.Items.FindByValue(((Valraria.Data.User)this.CurrentUser).Key);
			if (li != null)
			{
				li.Selected = true;
			}
		}

		/// <summary>
		/// load up the drop down with the list of teams: used in Team
		/// </summary>
		private void LoadDropdownWithTeams ()
		{
			if (IsPostBack)
			{
				return;
			}

			OptionList	ol;
			
			ol = this.optAccess.ReadSearchList(((Valraria.Data.Opportunity) new Valraria.Data.Opportunity()).Team);
			
			this.dlgSearchDDL.DataTextField = "DisplayValue";
			this.dlgSearchDDL.DataValueField = "FieldValue";
			this.dlgSearchDDL.DataSource = ol;
			this.dlgSearchDDL.DataBind();

			// default the dropdown to the user
			ListItem li = this.dlgSearchDDL.Items.FindByValue("");
			if (li != null)
			{
				li.Selected = true;
			}
		}

		#region Populate DDL

        /// <summary>
        /// Load the current user and the other users from OptionAccess to DropDownList
        /// </summary>
        private void LoadDlgSearchDDL()
        {
            OptionList optionList = new OptionList();

            // CSCASE reads the CaseOwner list for CASEOWNER and the Creator list otherwise; every
            // other module, campaigns included, uses the opportunity Creator list.
            if (ModType == "CSCASE")
            {
                Valraria.Data.CSCase cs = new CSCase();
                
				if (this.dlgSearchCode.Value.ToUpper() == "CASEOWNER")
                {
                    optionList = this.optAccess.ReadSearchList(cs.CaseOwner);
                }
                else
                {
                    optionList = this.optAccess.ReadSearchList(cs.Creator);
                }
            }
            else
            {
                Valraria.Data.Opportunity opp = new Opportunity();
                optionList = this.optAccess.ReadSearchList(opp.Creator);
                
            }

            // With an empty or null list the drop-down is left as it was; otherwise a blank first
            // item is added, which GetSearchStringOwnerOrCreator turns into an empty field part.
            if (optionList != null && optionList.Count > 0)
            {
                optionList = SortOptionList(optionList);
                dlgSearchDDL.Items.Clear();
                dlgSearchDDL.Items.Add(new ListItem("", ""));

                foreach (Option option in optionList)
                {
                    dlgSearchDDL.Items.Add(new ListItem(option.DisplayValue, option.FieldValue));
                }
            }
        }
		#endregion

		/// <summary>
		/// Added the 3 select list items (none, narrow existing, clear existing) with their correct settings
		/// </summary>
		private void SetModifyCurrentListOptions()
		{
			// A new list is built on every request, so its items and their order (Add, Narrow,
			// Replace) are always the same.
			this.ModifyCurrentListOptions				= new System.Web.UI.WebControls.RadioButtonList();
			this.ModifyCurrentListOptions.CssClass		= "listitem_nowrap_2";

			this.ModifyCurrentListOptions.Items.Add(new ListItem(this.m_StrResMgr.GetString(-1,"GEN_SEARCH_ADD_RESULT_TO_LIST"), "Add"));
			this.ModifyCurrentListOptions.Items.Add(new ListItem(this.m_StrResMgr.GetString(-1,"MNU_ADV_SEARCH_NARROW_LIST"), "Narrow"));
			this.ModifyCurrentListOptions.Items.Add(new ListItem(this.m_StrResMgr.GetString(-1,"MNU_ADV_SEARCH_REPLACE_LIST"), "Replace"));

			System.Web.UI.LiteralControl HeadingControl = new System.Web.UI.LiteralControl ("<b>" + this.m_StrResMgr.GetString(-1,"GEN_ADV_SEARCH_MODIFY_CURR_ENTRIES_LIST") + "</b><br/>");
			
			// Service cases put the options in their own cell and hide the other; every other
			// module does the reverse.
			if (this.ModType != "CSCASE")			
			{
				this.TablecellMCL.Controls.Add(HeadingControl);
				this.TablecellMCL.Controls.Add(this.ModifyCurrentListOptions);
				
				this.TablecellMCLCS.Visible = false;
			} 
			else 
			{

				this.TablecellMCLCS.Controls.Add(HeadingControl);
				this.TablecellMCLCS.Controls.Add(this.ModifyCurrentListOptions);

				this.TablecellMCL.Visible = false;
			}		

			// With no stored search for this module there is nothing to narrow, so the Narrow item
			// is disabled.
			if (this.Session[GetCurrentSearchStringSessionTag ()] == null || (this.Session[GetCurrentSearchStringSessionTag ()] as string) == string.Empty)
			{
				DisableNarrowListOption ();
			}

			// Falls back to Replace (2) when no previous choice is stored (-1) or when the stored
			// choice was Narrow (1) and Narrow is disabled. Example: a stored 1 with an empty
			// session search gives 2.
			int listSelectionValue					= SessionVars.GetPreviouslySelectedMCLItemIndex(Session);
			
			if ((IsNarrowListDisabled && listSelectionValue == 1) || listSelectionValue == -1)
			{
				listSelectionValue					= 2;
			}

			if (!IsPostBack)
			{
				this.ModifyCurrentListOptions.Items[listSelectionValue].Selected = true;
			}
		}

		
		/// <summary>
		/// Disable the narrow list option since there is no search on the list.
		/// </summary>
		private void DisableNarrowListOption()
		{
			IsNarrowListDisabled = true;
			// The server item stays enabled; script disables the second radio input, whose id is
			// the list's ClientID plus "_1", and its parent node in the browser.
			this.Controls.Add(new System.Web.UI.LiteralControl(SessionVars.ScriptEnclose("document.getElementById('" + this.ModifyCurrentListOptions.ClientID + "_1').disabled=true;document.getElementById('" + this.ModifyCurrentListOptions.ClientID + "_1').parentNode.disabled = true;")));		
		}

		#region Find Matching Status Set-up

		/// <summary>
		/// SetFindMatchingStatus
		/// </summary>
		private void SetFindMatchingStatus ()
		{
			// The status lists are filled only on the first request.
			if (IsPostBack)
			{
				return;
			}
			
			OptionList optionList;
			int index;
			string resource;
			ListItem newItem;
			
			switch (ModType)
			{
				case "OPPORTUNITY" :
					
					optionList = optAccess.ReadList(new Opportunity().Status);
					
					index=0;
					foreach (Option option in optionList)
					{
						// The resource key is "GEN_OPPT_" plus the upper-cased display value with
						// spaces turned into underscores, so "In Progress" looks up
						// "GEN_OPPT_IN_PROGRESS".
						resource = this.m_StrResMgr.GetString(-1, "GEN_OPPT_" + option.DisplayValue.ToUpper().Replace(' ', '_'));

						// Status "1" gets no item; AddStatus adds an EQ on "1" whenever "2" is
						// chosen.
						if (option.FieldValue != "1")
						{
							this.FindMatchingOppStatus.Items.Add(new ListItem(resource, option.FieldValue));	
							// index counts every source option, including a skipped "1"; options
							// at source positions 0 and 1 start checked, and those from position 2
							// on are also offered in the reason-status list.
							if (index < 2)
							{
								this.FindMatchingOppStatus.Items[index].Selected = true;	
							}
							if (index > 1)
							{
								this.FindMatchingOppReasonStatus.Items.Add(new ListItem(option.DisplayValue, option.FieldValue));
							}
						} 
						index++;
					}
					// The first reason status starts selected, which OppReasonFillDropdowns reads.
					this.FindMatchingOppReasonStatus.Items[0].Selected =  true;
					break;
					
				case "CAMPAIGN" :
					// Campaign statuses are sorted by value and all start checked; from the third
					// on they also go into the reason-status list.
					optionList = this.optAccess.ReadList(82009, "Status", "Status", 0);
					optionList = this.SortOptionListByValue(optionList);
					index = 0;
					foreach (Option option in optionList)	
					{
						newItem = new ListItem (option.DisplayValue, option.FieldValue);
						newItem.Selected = true;
						FindMatchingCampStatus.Items.Add (newItem);
						if (index > 1)
						{
							this.FindMatchingCampReasonStatus.Items.Add(new ListItem(option.DisplayValue, option.FieldValue));
						}
						index++;
					}
					this.FindMatchingCampReasonStatus.Items[0].Selected = true;
					break;

				case "CSCASE" :
					// The CS status list is only filled when ManageSettingPanels showed it, which
					// is for every field except CASENUMBER.
					if (TablecellFindMatchingCSStatus.Visible)
					{
						optionList = this.SortOptionListByValue(optAccess.ReadList(new CSCase().Status));
						foreach (Option option in optionList)
						{
							resource = this.m_StrResMgr.GetString(-1, "GEN_CS_CBL_" + option.DisplayValue.ToUpper().Replace(' ', '_'));
							// When no resource is found for "GEN_CS_CBL_" plus the status name,
							// the raw display value is used.
							if (resource == null)
							{
								resource = option.DisplayValue;
							}

							newItem = new ListItem(resource, option.FieldValue);
							// Inserting at 0 reverses the value-sorted order, so the list shows
							// the highest value first; all items start checked.
							this.FindMatchingCSStatus.Items.Insert(0,newItem);
						}
						for (int i=0; i<this.FindMatchingCSStatus.Items.Count;i++)
						{
							this.FindMatchingCSStatus.Items[i].Selected = true;
						}
					}
					break;
			}
		}

		/// <summary>
		/// Set up the find matching list.
		/// </summary>
		private void SetFindMatching()
		{
			if (IsPostBack)
			{
				return;
			}

			if (ModType == "ABENTRY")
			{
				// First and last names drop the Company item (index 0), and CompanyName unchecks
				// Contact (index 2); both rely on the order set in SetListItems.
				if (this.dlgSearchCode.Value.CompareTo("FirstName") == 0 || 
					this.dlgSearchCode.Value.CompareTo("LastName")	== 0)
				{
					this.FindMatching.Items.Remove(this.FindMatching.Items[0]);
				}
				else if (this.dlgSearchCode.Value.CompareTo("CompanyName") == 0)
				{
					this.FindMatching.Items[2].Selected = false;
				}
			}
		}
		#endregion

		#region Fill Dropdown with OptionList

		/// <summary>
		/// AbEntryOwnerFillDropdowns
		/// </summary>
		private void AbEntryOwnerFillDropdowns ()
		{
			if (IsPostBack)
			{
				return;
			}
			
			dlgUserList.Visible = true;
			dlgReadAccessList.Visible = true;
			// For owner searches the two lists are labelled full access and read access, and each
			// gets a blank NO_VALUE item at the top.
			dlgSearchBy.Text = this.m_StrResMgr.GetString(-1,"FLD_SAVED_SEARCH_FULL_ACCESS");
			dlgReadAccessLabel.Text = this.m_StrResMgr.GetString(-1,"FLD_SAVED_SEARCH_READ_ACCESS");
			dlgReadAccessLabel.Visible = true;

			OptionList optList = optAccess.ReadSearchList(new AbEntry().Owner);
			MaxData.BindOptionList(dlgUserList, optList);
			dlgUserList.Items.Insert (0 , new ListItem("", NO_VALUE));

			optList = optAccess.ReadSearchList(new AbEntry().ReadAccess);
			MaxData.BindOptionList(dlgReadAccessList, optList);
			dlgReadAccessList.Items.Insert (0 , new ListItem("", NO_VALUE));
		}
		/// <summary>
		/// OppReasonFillDropdowns
		/// </summary>
		private void OppReasonFillDropdowns()
		{
			dlgUserList.Visible = true;
			
			OpportunityAccess opptAccess = abMaster.CreateOpportunityAccess(LoginString);

			// The selected reason status picks the reason list, with "3" used when nothing is
			// selected; "(none)" is inserted at index 1, after the first bound item, which
			// GetSearchStringOppReason treats as no choice.
			string FieldValue		= this.FindMatchingOppReasonStatus.SelectedValue;
			
			if (MaxData.IsNullOrIsEmpty(FieldValue))
			{
				FieldValue				= "3";
			}

			OptionList optList		= opptAccess.GetReasonListForStatus (Convert.ToInt32 (FieldValue));
	
			MaxData.BindOptionList(dlgUserList, optList);
			this.dlgUserList.Items.Insert (1, new ListItem("(none)", NO_VALUE));
		}
		/// <summary>
		/// CampReasonFillDropdowns
		/// </summary>
		private void CampReasonFillDropdowns()
		{
			dlgUserList.Visible = true;
			CampaignAccess campAccess = abMaster.CreateCampaignAccess(LoginString);
			
			string fieldValue = FindMatchingCampReasonStatus.SelectedValue;
			if (MaxData.IsNullOrIsEmpty(fieldValue))
			{
				// Defaults to the Planning status when no reason status is selected.
				fieldValue = Convert.ToInt32(CampaignStatus.Planning).ToString();
			}
			
			CampaignReasonType campStatusId = CampaignReasonType.Abandoned;
			// Planning maps to Abandoned reasons, Done to Paused, InProgress to Rejected, and any
			// other status falls back to Abandoned.
			switch ((CampaignStatus) Convert.ToInt32(fieldValue))
			{
				case CampaignStatus.Planning:
					campStatusId = CampaignReasonType.Abandoned;
					break;
				case CampaignStatus.Done:
					campStatusId = CampaignReasonType.Paused;
					break;
				case CampaignStatus.InProgress:
					campStatusId = CampaignReasonType.Rejected;
					break;
				default:
					campStatusId = CampaignReasonType.Abandoned;
					break;
			}
			
			CampaignReasonList campReasonList = campAccess.ReadCampaignReasonList(campStatusId);
			dlgUserList.Items.Clear();
			// Index 0 is a blank item that yields no criterion, and index 1 is "(none)", which
			// searches for NoValueAssignedCode; real reasons follow with their ReasonId as value.
			dlgUserList.Items.Add(new ListItem("", ""));
			dlgUserList.Items.Add(new ListItem("(none)", NO_VALUE));
			foreach (CampaignReason campReason in campReasonList)
			{
				dlgUserList.Items.Add(new ListItem(campReason.Name.Value, Convert.ToString(campReason.ReasonId)));
			}
		}
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent
		/// </summary>
		override protected void OnInit(System.EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			SetInterfaceStrings();
			// SetInterfaceStrings runs before the handlers are attached and before base.OnInit.
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

			this.searchButton.Click			   += new System.EventHandler(this.searchButton_Click);
			this.EntryPickerButton.Click	   += new System.EventHandler(this.EntryPickerButton_Click);
			this.btnEntryPicker2.Click		   += new System.EventHandler(this.btnEntryPicker2_Click);
			this.FindMatchingOppReasonStatus.SelectedIndexChanged += new System.EventHandler(this.FindMatchingOppReasonStatus_SelectedIndexChanged);
			this.FindMatchingCampReasonStatus.SelectedIndexChanged += new System.EventHandler(this.FindMatchingCampReasonStatus_SelectedIndexChanged);

		}
		#endregion
		
		#region Control's Events

		/// <summary>
		/// Search button is clicked.  Have to setup correct phrase for search.
		/// </summary>
		private void searchButton_Click(object sender, System.EventArgs e)
		{
			// The result Page_Load already cached is returned here, so an expired session stops
			// the search.
			if (!Initialize())
			{
				return;
			}
			
            //Error Handling!
			if (this.FindMatching.SelectedItem == null)
			{
				SessionVars.Alert(this, this.m_StrResMgr.GetString(-1,"MSG_QUICK_SEARCH_MUST_SEL_ITEM"));
				return;
			}

			//validate date range!
			if (!this.ValidateCreationRangeDates())
			{
				return;
			}

			// make up the real part
			string RealSearch;
			string EntryTypeSearch;

			// Both builders throw exceptions with localized messages for invalid numbers or
			// reversed ranges; the message is shown as an alert and the dialog stays open.
			try
			{
				EntryTypeSearch		 = this.ConstructEntryTypeSearchString ();
				RealSearch			 = this.ConstructFieldsSearchString ();
			}
				
			catch (Exception exp)
			{
				SessionVars.Alert(this, exp.Message);
				return;
			}
			
			string SearchPhrase;

			// When both parts exist they are joined as "AND(" + type part + ", " + field part +
			// ")"; when only one exists it is used alone.
			if (EntryTypeSearch != string.Empty && RealSearch != string.Empty)
			{
				SearchPhrase = "AND(" + EntryTypeSearch + ", " + RealSearch + ")";
			}
			else if (RealSearch != string.Empty)
			{
				SearchPhrase = RealSearch;
			}
			else if (EntryTypeSearch != string.Empty)
			{
				SearchPhrase = EntryTypeSearch;
			}
			else
			{
				// With neither part there is nothing to search, so the dialog stays open and the
				// session is not changed.
				return; // no search 
			}
			
			//get current search string
			string CurrentSearchString = this.Session[GetCurrentSearchStringSessionTag ()] as string;

			// The new phrase is merged with the module's stored search according to the selected
			// index (0 Add, 1 Narrow, 2 Replace).
			SearchPhrase = Search.ApplyModifyCurrentListOption(this, CurrentSearchString, SearchPhrase, this.ModifyCurrentListOptions.SelectedIndex);
			
            //save search
			Session.Add(GetCurrentSearchStringSessionTag (), SearchPhrase);
			Session.Add("__SaveListForUndoFlag", true);
            SessionVars.SetPreviouslySelectedMCLItemIndex(Session, this.ModifyCurrentListOptions.SelectedIndex);
			// Encoded so the phrase can sit inside the double-quoted argument of the script below.
			SearchPhrase = HttpUtility.JavaScriptStringEncode(SearchPhrase);

			//Return status
			this.Page.RegisterStartupScript("", SessionVars.ScriptEnclose(string.Format("/*window.returnValue=\"{0}\";*/ window_close(\"{0}\");", SearchPhrase)));
		}


		/// <summary>
		/// Because the searchbox has step base on module, we have to make distinction 
		/// to choose which search to pick.
		/// 
		/// </summary>
		private string GetCurrentSearchStringSessionTag()
		{
			// Each module keeps its own stored search; ABENTRY and any unknown type share
			// "_ab_searchstring".
			if (ModType == "OPPORTUNITY")
			{	
				return "_opp_searchstring";
			}

			if (ModType == "CSCASE")
			{	
				return "_cs_searchstring";
			}

			if (ModType == "CAMPAIGN")
			{	
				return "_camp_searchstring";
			}

			// default
			return "_ab_searchstring";
		}


		/// <summary>
		/// This method constructs the first part of the search string, which is build
		/// from the find matching list on the modal dialog.
		/// </summary>
		private string ConstructEntryTypeSearchString()
		{
			int selectedItemCount = 0;
			string link = string.Empty;

			switch (ModType)
			{
				case "ABENTRY"		:
			
										// Each checked entry kind adds an EQ on AbEntryType, with
										// the terms separated by ", ".
										for (int i=0; i < this.FindMatching.Items.Count; i++)
										{
											ListItem SelectedItem;
											SelectedItem = this.FindMatching.Items[i];
											if (SelectedItem.Selected)
											{
												if (selectedItemCount > 0) link += ", ";

												link += Search.EQ("AbEntryType",SelectedItem.Value);

												selectedItemCount++;
											}
										}

										if (selectedItemCount == 0)
										{
											// With no kind checked, a LIKE on LeadStatus with
											// 99999 is returned in place of the type filter.
											return Search.LIKE("LeadStatus", 99999);
										}
										else
										{
											// Two or more kinds are wrapped in OR(...); the lead
											// condition from GetLeadsSearchString is then added
											// through AND, or used alone when the other part is
											// empty.
											string KindaSearch = 
												(selectedItemCount > 1) ? "OR(" + link + ")" : link;

											User CurrentUser = (User) Session["loggedInUser"];

											string LeadSearch = Search.GetLeadsSearchString(this.LeadConditions, CurrentUser.Key);

											if (KindaSearch != string.Empty && LeadSearch != string.Empty)
											{
												return "AND(" + KindaSearch + ", " + LeadSearch + ")";
											}
											else
											{
												return KindaSearch + LeadSearch;
											}
										}
										
				case "OPPORTUNITY"	:

										// AddStatus adds a trailing comma after each term, and
										// Substring removes the last one. Checking "2" and "3"
										// builds the EQ terms for 2, 1 and 3 inside one OR(...).
										if (this.FindMatchingOppStatus.Visible)
										{
											for (int j=0; j < this.FindMatchingOppStatus.Items.Count; j++)
											{
												link += this.AddStatus(this.FindMatchingOppStatus.Items[j]);
											}
										}
										else if (this.FindMatchingOppReasonStatus.Visible)
										{
											// In the reason case only the single selected reason
											// status is added.
											link += this.AddStatus(this.FindMatchingOppReasonStatus.SelectedValue);
										}

										if (link != string.Empty)
										{
											return "OR(" + link.Substring(0, link.Length - 1) + ")";
										}
										break;

				case "CAMPAIGN"	:
										if (this.FindMatchingCampStatus.Visible)
										{
											for (int i=0; i < this.FindMatchingCampStatus.Items.Count; i++)
											{
												link += this.AddStatus(this.FindMatchingCampStatus.Items[i]);
											}
										}
										else if (this.FindMatchingCampReasonStatus.Visible)
										{
											link += this.AddStatus(this.FindMatchingCampReasonStatus.SelectedValue);
										}

										if (!string.IsNullOrEmpty(link))
										{
											return "OR(" + link.Substring(0, link.Length - 1) + ")";
										}
										break;

				case "CSCASE"	:
										if (this.TablecellFindMatchingCSStatus.Visible)
										{
											for (int i=0; i < this.FindMatchingCSStatus.Items.Count; i++)
											{
												link += this.AddStatus(this.FindMatchingCSStatus.Items[i]);
											}
										}
										else 
										{
											// CASENUMBER searches have no status list, so a single
											// NEQ on Status "-1" is used; its trailing space is
											// what Substring removes below.
											link = link + Search.NEQ("Status", "-1") + " ";
										}

										/* Construct 2nd part */
										string LinkBeforeAnd = String.Empty;
										// The creation range is added only when All Dates is
										// unchecked, and is joined to the status OR through AND.
										if (!this.SearchAllDatesCheckBox.Checked)
										{
											string CreatedFrom = MaxData.ParseStringToMxDate(this.CreationRangeFromTextBox.Text);
											string CreatedUntil = MaxData.ParseStringToMxDate(this.CreationRangeUntilTextBox.Text);
											LinkBeforeAnd = Search.RANGE("CreationDate", CreatedFrom, CreatedUntil);
										}
										/* Completion for 2nd part */
										
										if (link != string.Empty)
										{
											link = "OR(" + link.Substring(0, link.Length - 1) + ")";

											if (LinkBeforeAnd != string.Empty)
											{
												link = "AND(" + link + "," + LinkBeforeAnd + ")";
											}
											return link;
										}

										break;
			}
				
			return string.Empty;
		}

		
		/// <summary>
		/// AddStatus
		/// </summary>
		private string AddStatus (System.Web.UI.WebControls.ListItem StatusListItem)
		{
			// Unchecked items contribute an empty string, so the loops above can call this for
			// every item.
			if (StatusListItem.Selected)
			{
				return this.AddStatus(StatusListItem.Value);
			}

			return string.Empty;
		}
		
		/// <summary>
		/// AddStatus
		/// </summary>
		private string AddStatus (string StatusValue)
		{
			string ToReturn = Search.EQ("Status", StatusValue) + ",";

			// For opportunities and campaigns, status "2" also matches status "1", which is why
			// the opportunity status list has no item for "1".
			if (StatusValue == "2" && (ModType == "OPPORTUNITY" || ModType == "CAMPAIGN"))
			{
				ToReturn += Search.EQ("Status", "1") + ",";
			}

			return ToReturn;
		}

		/// <summary>
		/// ValidateCreationRangeDates
		/// </summary>
		private bool ValidateCreationRangeDates ()
		{
			// The dates are only checked when All Dates is unchecked.
			if (this.SearchAllDatesCheckBox.Checked)
			{
				return true;
			}
			string CreationRangeFrom = "";
			string CreationRangeUntil = "";

			try
			{
				CreationRangeFrom = MaxData.ParseStringToMxDate(CreationRangeFromTextBox.Text);
				
				// An empty Until box is allowed and skips the order check.
				if (CreationRangeUntilTextBox.Text.Length > 0)
				{
					CreationRangeUntil = MaxData.ParseStringToMxDate(CreationRangeUntilTextBox.Text);
				}
			}
			catch (Exception )
			{
				SessionVars.Alert(this, this.m_StrResMgr.GetString(-1,"MSG_EXP_QUICK_SEARCH_INVALID_DATE"));	
				return false;
			}

			try
			{
				if (CreationRangeUntil != "")
				{
					DateTime FromDate = DateTime.Parse (CreationRangeFrom);
					DateTime UntilDate = DateTime.Parse (CreationRangeUntil);

					// From after Until, or a converted string that DateTime.Parse rejects, ends in
					// the range alert. Example: From the 10th and Until the 5th gives
					// MSG_EXP_QUICK_SEARCH_DATE_RANGE.
					if (FromDate.Ticks > UntilDate.Ticks)
					{
						throw new Exception("");
					}
				}
			}
			catch
			{
				SessionVars.Alert(this, this.m_StrResMgr.GetString(-1,"MSG_EXP_QUICK_SEARCH_DATE_RANGE"));	
				return false;
			}

			return true;
		}




		/// <summary>
		/// Whether the fields part of the search is to be left empty
		/// </summary>
		private bool ReturnEmptyStringCase()
		{
			// An owner search with both lists blank gives no field part.
			if (this.IsSearchForOwner && this.dlgUserList.SelectedValue == NO_VALUE && this.dlgReadAccessList.SelectedValue == NO_VALUE)
			{
				return true;
			}
			else if (this.dlgSearchCode.Value.ToUpper() == "REASON")
			{
				// For REASON, "(none)" (NO_VALUE) still yields a criterion, while a value of "0"
				// yields none; any other value falls through to false.
				if (this.dlgUserList.SelectedValue == NO_VALUE)
				{
					return false;
				}
				else if (this.dlgUserList.SelectedValue == "0")
				{
					return true;
				}
			}
			else if (this.dlgSearchCode.Value.ToUpper() == "STATUS" && this.ModType == "OPPORTUNITY")
			{
				// Opportunity and campaign Status searches carry their whole criterion in the
				// status list built by ConstructEntryTypeSearchString.
				return true;
			}
			else if (string.Compare(this.dlgSearchCode.Value, "Status", true) == 0 && this.ModType == "CAMPAIGN")
			{
				return true;
			}
			else if (this.dlgSearchCode.Value.ToUpper() == "OPPORTUNITYID" || this.dlgSearchCode.Value.ToUpper() == "CASENUMBER")
			{
				// An empty ID or case number gives no field part, so only the type/status part is
				// searched.
				if (this.dlgSearchText.Text.Trim() == string.Empty)
				{
					return true;
				}
			}

			return false;
		}


		/// <summary>
		/// Get whether to use LIKE or EQ string operator
		/// </summary>
		private bool GetSearchOperatorForCurrentField()
		{
			// Returns false (EQ) for owner searches, for forced EQ, for opportunity IDs and actual
			// revenue, and for campaign revenue; every other field gets true (LIKE).
			if (this.IsSearchForOwner || this.DoForceEQ)
			{
				return false;
			}
			else if (ModType == "OPPORTUNITY")
			{
				if (this.dlgSearchCode.Value.ToUpper()=="OPPORTUNITYID" ||
					this.dlgSearchCode.Value.ToUpper()=="ACTUALREVENUE")
				{
					return false;
				}
			} 
			else if (ModType == "CAMPAIGN")
			{
                if (string.Compare(this.dlgSearchCode.Value, "Revenue", true) == 0)
				{
					return false;
				}
			}
			return true;
		}


		#region Special cases search
		
		/// <summary>
		/// GetSearchStringForOwner
		/// </summary>
		private string GetSearchStringForOwner()
		{
			string SearchString = string.Empty;

			// The text box is set to "Public", or to the selected owner value, before the EQ terms
			// are built from the list values.
			this.dlgSearchText.Text = "Public";
						
			if (this.dlgUserList.SelectedValue != NO_VALUE && this.dlgUserList.SelectedIndex > -1)
			{
				this.dlgSearchText.Text = this.dlgUserList.SelectedValue;
			}

			if (this.dlgUserList.SelectedValue != NO_VALUE)
			{
				// Owner and read access each add an EQ when chosen, and the two are joined through
				// Search.AND when both are set; ReturnEmptyStringCase has already handled the case
				// where neither is chosen.
				SearchString = Search.EQ("Owner", Search.DoubleQuote(this.dlgUserList.SelectedValue));
			}

			if (this.dlgReadAccessList.SelectedValue != NO_VALUE)
			{
				string ReadSearchString = Search.EQ("ReadAccess", Search.DoubleQuote(this.dlgReadAccessList.SelectedValue));
						
				if (SearchString == string.Empty)
				{
					return ReadSearchString;
				}

				return Search.AND(SearchString, ReadSearchString);
			}

			return SearchString;
		}

		/// <summary>
		/// GetSearchStringConfidenceRate
		/// </summary>
		private string GetSearchStringConfidenceRate()
		{
			string Result = null;

			// With no selection the result stays null; otherwise it is EQ(UDF, key, value), where
			// the key is the UDF key stored in hdfSearchItem.
			if (this.ddlSearchItem.SelectedIndex != -1)
			{
				Result = string.Format(CultureInfo.InvariantCulture, "EQ(UDF, {0}, {1})", new object[2] { Search.DoubleQuote(this.hdfSearchItem.Value),
																						  Search.DoubleQuote(this.ddlSearchItem.SelectedValue) });
			}
			
			return Result;
		}

		/// <summary>
		/// Get search String for Strategy
		/// </summary>
		private string GetSearchStringStrategy()
		{
			if (this.ddlSearchItem.SelectedIndex != -1)
			{
				// The field name comes from hdfSearchItem ("StrategyKey") and the value is quoted
				// with Search.DoubleQuote.
				return string.Format(CultureInfo.InvariantCulture, "EQ({0}, {1})", new object[2] { this.hdfSearchItem.Value,
																						  Search.DoubleQuote(this.ddlSearchItem.SelectedValue) });
			}
			else
			{
				return "";
			}
		}		
		
		/// <summary>
		/// Get search String for partner and competitor
		/// </summary>
		private string GetSearchStringPartnerOrCompetitor()
		{
			// hdfSearchItem holds the key of the picked partner or competitor entry; when it is
			// empty there is no criterion.
			if (!string.IsNullOrEmpty(this.hdfSearchItem.Value)) 
			{
				return string.Format(CultureInfo.InvariantCulture, "EQ({0}, {1})", 
					new object[2] { this.dlgSearchCode.Value, Search.DoubleQuote(this.hdfSearchItem.Value) });
			}
			else
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// Get search String for reason type
		/// </summary>
		private string GetSearchStringOppReason()
		{
			// Index 0 is the blank item (or, in OppReasonFillDropdowns, the first bound reason),
			// and it gives no criterion; "(none)" searches for MxSearchString.NoValueAssignedCode.
			if (this.dlgUserList.SelectedIndex == 0)
			{
				return String.Empty;
			}
			else if (this.dlgUserList.SelectedItem.Value == NO_VALUE)
			{
				return string.Format(CultureInfo.InvariantCulture, "EQ({0}, {1})", 
					new object[2] { this.dlgSearchCode.Value, Search.DoubleQuote(MxSearchString.NoValueAssignedCode) });			
			}
			else
			{
				return string.Format(CultureInfo.InvariantCulture, "EQ({0}, {1})", 
					new object[2] { this.dlgSearchCode.Value, Search.DoubleQuote(this.dlgUserList.SelectedItem.Value) });
			}
		}

		/// <summary>
		/// Get search String for reason type
		/// </summary>
		private string GetSearchStringCampReason()
		{
			// Same rules as the opportunity reason: index 0 is the blank item from
			// CampReasonFillDropdowns and gives no criterion.
			if (this.dlgUserList.SelectedIndex == 0)
			{
				return String.Empty;
			}
			else if (this.dlgUserList.SelectedItem.Value == NO_VALUE)
			{
				return string.Format(CultureInfo.InvariantCulture, "EQ({0}, {1})", 
					new object[2] { this.dlgSearchCode.Value, Search.DoubleQuote(MxSearchString.NoValueAssignedCode) });
			}
			else
			{
				return string.Format(CultureInfo.InvariantCulture, "EQ({0}, {1})", 
					new object[2] { this.dlgSearchCode.Value, Search.DoubleQuote(this.dlgUserList.SelectedItem.Value) });
			}
		}

		/// <summary>
		/// Get search String for campaign template
		/// </summary>
		private string GetSearchStringCampTemplate()
		{
			// There is no blank-item check here; "(none)" maps to NoValueAssignedCode and any
			// other item searches on its value.
			if (this.dlgUserList.SelectedItem.Value == NO_VALUE)
			{
				return string.Format(CultureInfo.InvariantCulture, "EQ({0}, {1})", 
					new object[2] { this.dlgSearchCode.Value, Search.DoubleQuote(MxSearchString.NoValueAssignedCode) });			
			}
			else
			{
				return string.Format(CultureInfo.InvariantCulture, "EQ({0}, {1})", 
					new object[2] { this.dlgSearchCode.Value, Search.DoubleQuote(this.dlgUserList.SelectedItem.Value) });	
			}
		}

		/// <summary>
		/// Get search String for opp stage
		/// </summary>
		private string GetSearchStringOppStage()
		{
			if (this.dlgUserList.SelectedItem.Value == NO_VALUE)
			{
				return string.Format(CultureInfo.InvariantCulture, "EQ({0}, {1})", 
					new object[2] { this.dlgSearchCode.Value, Search.DoubleQuote(MxSearchString.NoValueAssignedCode) });			
			}
			else
			{
				return string.Format(CultureInfo.InvariantCulture, "EQ({0}, {1})", new object[2] { this.dlgSearchCode.Value, 
					Search.DoubleQuote(this.dlgUserList.SelectedItem.Value) });
			}
		}

		private string GetSearchStringOwnerOrCreator()
		{
			// The blank first item that LoadDlgSearchDDL adds has an empty value, so choosing it
			// gives no criterion.
			if (!string.IsNullOrEmpty(this.dlgSearchDDL.SelectedValue))
			{
				return string.Format(CultureInfo.InvariantCulture, "EQ({0}, {1})", new object[2] { this.dlgSearchCode.Value, 
					Search.DoubleQuote(this.dlgSearchDDL.SelectedValue) });
			}
			else
			{
				return string.Empty;
			}
		}

		#endregion
		
		/// <summary>
		/// ConstructFieldsSearchString
		/// </summary>
		private string ConstructFieldsSearchString()
		{
			string Search = "EQ";
			bool UseLikeOperator	= false;
			string DoorFirst		= "";
			string DoorLast			= "";

			// The order of the checks decides precedence: empty cases first, then the MaxFields
			// field, then the owner and code-specific builders; only codes that none of these
			// handle reach the generic EQ/LIKE path below.
			if (ReturnEmptyStringCase())
			{
				return string.Empty;
			}
			else if (this.CurrentField != null)
			{
				return this.GetSearchFieldForMaxField();
			}
			else if (this.IsSearchForOwner)
			{
				return this.GetSearchStringForOwner();
			}
			else if (string.Compare(this.dlgSearchCode.Value, "60045") == 0 && this.ModType == "OPPORTUNITY")
			{	
				return this.GetSearchStringConfidenceRate();
			}
			else if (string.Compare(this.dlgSearchCode.Value, "StrategyKey") == 0  && this.ModType == "OPPORTUNITY")
			{
				return this.GetSearchStringStrategy();
			}
			else if (string.Compare(this.dlgSearchCode.Value, "Rating") == 0 && this.ModType == "OPPORTUNITY")
			{
				return this.GetSearchStringOppStage();
			}
			else if (string.Compare(this.dlgSearchCode.Value, "Template", true) == 0 && this.ModType == "CAMPAIGN")
			{
				return this.GetSearchStringCampTemplate();
			}
			else if (string.Compare(this.dlgSearchCode.Value, "PartnerOnly") == 0 || string.Compare(this.dlgSearchCode.Value, "CompetitorOnly") == 0)
			{
				return this.GetSearchStringPartnerOrCompetitor();
			}
			else if (string.Compare(this.dlgSearchCode.Value, "Reason", true) == 0)
			{
				if (ModType == "OPPORTUNITY")
				{
					return this.GetSearchStringOppReason();
				} 
				else 
				{
					return this.GetSearchStringCampReason();
				}
			}
			else if (ModType == "OPPORTUNITY")
			{
				if (this.dlgSearchCode.Value.ToUpper()=="CREATOR" || this.dlgSearchCode.Value.ToUpper()=="TEAM" || this.dlgSearchCode.Value.ToUpper()=="TEAMLEADER")
				{
					return this.GetSearchStringOwnerOrCreator();
				}
                else if (string.Compare(this.dlgSearchCode.Value, "Objective", true) == 0 && this.ModType == "OPPORTUNITY")
				{
					// treat "*" as a wildcard
					if (this.mcbSearchText.Text.IndexOf("*")>-1)
					{
						// do sub string
						this.mcbSearchText.Text = this.mcbSearchText.Text.Replace("*","%");
					}

					UseLikeOperator = this.GetSearchOperatorForCurrentField(); 
					
					if (UseLikeOperator)
					{
						Search = "LIKE";
						DoorLast = "%";
					}

					// Quotes in the code and the text are escaped with a backslash. Example: text
					// "ab*" with LIKE gives LIKE("Objective", "ab%%").
					return string.Format(CultureInfo.InvariantCulture, "{0}(\"{1}\", \"{3}{2}{4}\")", new object[5] 
						{
							Search, this.dlgSearchCode.Value.Replace("\"", "\\\""), 
							this.mcbSearchText.Text.Replace("\"", "\\\""), DoorFirst, DoorLast 
						} );
				}

			}
			else if (ModType == "CSCASE")
			{
				if (this.dlgSearchCode.Value.ToUpper()=="CASEOWNER" || this.dlgSearchCode.Value.ToUpper()=="CREATOR")
				{
					return this.GetSearchStringOwnerOrCreator();
				}
			}
			else if (ModType == "CAMPAIGN")
			{
				if (this.dlgSearchCode.Value.ToUpper()=="CREATOR")
				{
					return this.GetSearchStringOwnerOrCreator();
				}
			}
			
			// Same "*" to "%" conversion for the plain text box.
			if (this.dlgSearchText.Text.IndexOf("*") > -1)
			{
				// do sub string
				this.dlgSearchText.Text = this.dlgSearchText.Text.Replace("*", "%");
			}
			
			UseLikeOperator = this.GetSearchOperatorForCurrentField (); 
					
			if (UseLikeOperator)
			{
				Search = "LIKE";
				DoorLast = "%";
			}

			// 1.
			// For phones put the percentage before the text instead of after it.
			if (this.dlgSearchCode.Value.ToUpper().StartsWith("PHONE"))
			{
				// Phone codes put the wildcard in front, so "555" gives "%555", matching numbers
				// that end with it.
				DoorLast = string.Empty;
				DoorFirst = "%";
			}
			
			// 2.
			// When company name is nothing, we want it to refuse the percentage as well.
			if (this.dlgSearchCode.Value.ToUpper() == "COMPANYNAME")
			{
				// A blank or wildcard-only company name gives no field part.
				if (this.dlgSearchText.Text.Trim() == "" || this.dlgSearchText.Text.Trim() == "%" || this.dlgSearchText.Text.Trim() == "*")
				{
					return string.Empty;
				}
			}

			// 3.
			// Revenue fields take their value from the hidden field.
			if (string.Compare(this.dlgSearchCode.Value, "ActualRevenue") == 0 || string.Compare(this.dlgSearchCode.Value, "Revenue") == 0)
			{
				// Revenue values come from hdfSearchItem: "100..500" stays as it is, an empty half
				// becomes "0", and a single value v becomes "v..v", so both forms reach the RANGE
				// step below.
				if (string.IsNullOrEmpty(this.hdfSearchItem.Value))
				{
					return string.Empty;
				}
				else if (this.hdfSearchItem.Value.Contains(".."))
				{
					// User specifies revenue range.
                    string[] arrValues = this.hdfSearchItem.Value.Split(new string[] { ".." }, StringSplitOptions.None);
													
					string Low = "";
					string High = "";
					
					if (arrValues.Length > 0)
					{
						Low = string.IsNullOrEmpty(arrValues[0])? "0": arrValues[0];
					}
					else
					{
						Low = "0";
					}
					if (arrValues.Length > 1)
					{
						High = string.IsNullOrEmpty(arrValues[1])? "0": arrValues[1];
					}
					else
					{
						double dMaxValue = double.MaxValue;
						High = dMaxValue.ToString();
					}

					this.dlgSearchText.Text = string.Format(CultureInfo.InvariantCulture, "{0}..{1}", Low, High);
				}
				else if (!string.IsNullOrEmpty(this.hdfSearchItem.Value))
				{
					this.dlgSearchText.Text = string.Format(CultureInfo.InvariantCulture, "{0}..{0}", this.hdfSearchItem.Value);
				}
			}

			
			// 4.
			// Handle RANGE			
			if (this.dlgSearchText.Text.IndexOf("..") > 0 && 
				this.dlgSearchText.Text.IndexOf("..") < this.dlgSearchText.Text.Length - 2)
			{
				string C, D;
				
				C = this.dlgSearchText.Text.Substring (0, this.dlgSearchText.Text.IndexOf(".."));
				D = this.dlgSearchText.Text.Substring (this.dlgSearchText.Text.IndexOf("..") + "..".Length);
				
				bool DoMathConversion = false;
				
				if (string.Compare(this.dlgSearchCode.Value, "ActualRevenue") == 0 || 
					string.Compare(this.dlgSearchCode.Value, "Revenue") == 0)
				{
					DoMathConversion = true;
				}
				
				
				// Revenue bounds are compared as doubles, and other bounds with string CompareTo,
				// which uses the current culture; an upper bound below the lower one throws with a
				// localized message.
				if (DoMathConversion)
				{
					if (Convert.ToDouble(D) < Convert.ToDouble(C))
					{
						throw new Exception(this.m_StrResMgr.GetString(-1,"MSG_EXP_QUICK_SEARCH_INVALID_VAL"));
					}
				}
				else
				{
					if (D.CompareTo(C) < 0)
					{
						throw new Exception(this.m_StrResMgr.GetString(-1,"MSG_EXP_QUICK_SEARCH_INVALID_VAL"));
					}
				}

				// Produces RANGE("code", "low", "high"), with quotes in all three escaped.
				return string.Format (CultureInfo.InvariantCulture, "RANGE(\"{0}\", \"{1}\", \"{2}\")", 
															   new object[3] 
																{
																	this.dlgSearchCode.Value.Replace("\"", "\\\""),
																	C.Replace("\"", "\\\""),
																	D.Replace("\"", "\\\"")
																});
			}
			
			// 5.
			//return final search.
			return string.Format(CultureInfo.InvariantCulture, "{0}(\"{1}\", \"{3}{2}{4}\")", 
				new object[5] 
					{
						Search,
						this.dlgSearchCode.Value.Replace("\"", "\\\""), 
						this.dlgSearchText.Text.Replace("\"", "\\\""), 
						DoorFirst, 
						DoorLast
					});
		}

		/// <summary>
		/// GetSearchFieldForMaxField
		/// </summary>
		private string GetSearchFieldForMaxField()
		{
			if (this.CurrentField == null)
			{
				return "";
			}

			if (this.CurrentField.IsNumeric)
			{
				string RawText = this.dlgSearchText.Text;
				// An empty text or a bare ".." is treated as 0.
				if (RawText == "" || RawText == "..")
				{
					RawText = "0";
				}
				// "5..10" splits into "5" and "10"; both must parse as doubles and the end must
				// not be below the start, and the result is RANGE(code,"5","10") built from the
				// unparsed strings.
				if (RawText.IndexOf("..") > -1)
				{
					string[] splittedStr = RawText.Split(new string[] { ".." }, StringSplitOptions.None);
					string start = splittedStr[0];
					string end = splittedStr[1];
					double a, b;
					try
					{
						a = Convert.ToDouble(start);
						b = Convert.ToDouble(end);
					}
					catch
					{
						throw new Exception(this.m_StrResMgr.GetString(-1,"MSG_EXP_QUICK_SEARCH_INVALID_NUM"));
					}

					// Make Sure Range is Valid!
					if (b < a)
					{
						throw new Exception(this.m_StrResMgr.GetString(-1,"MSG_EXP_QUICK_SEARCH_INVALID_VAL"));
					}

					return string.Format(CultureInfo.InvariantCulture, "{0}({1},\"{2}\",\"{3}\")", 
						new object[4] { "RANGE", this.dlgSearchCode.Value, start , end } );
				}

				// Do Double Conversion Check
				try
				{
					// The conversion is only a check; the raw text is passed to Search.EQ
					// unchanged.
					Convert.ToDouble(RawText);
				}
				catch
				{
					throw new Exception(this.m_StrResMgr.GetString(-1,"MSG_EXP_QUICK_SEARCH_INVALID_NUM"));				
				}
				
				// OK Return Search
                return Search.EQ(this.CurrentField.Key, RawText);
			}

			else if (CurrentField.IsAbEntryKey && EntryPickerResult.Value != string.Empty)
			{
				// The key comes from EntryPickerResult, which EntryPickerButton_Click also reads
				// to show the entry's name.
				return Search.EQ(this.CurrentField.Key, EntryPickerResult.Value);
			}

			else if (CurrentField.Type == (int) OptionListSourceType.OPTIONLIST)
			{
				// Stays NO_VALUE when the list has no items or no selected value.
				string FieldValue = NO_VALUE;

				if (this.dlgUserList.SelectedValue != null && this.dlgUserList.Items.Count > 0)
				{
					FieldValue = dlgUserList.SelectedValue;
				}
					
				if (this.CurrentField.DoMakeRangeFromPrevious)
				{
					// Splits the "previous^current" pair built in GetCurrentFieldFromMaxFields.
					// For RATING the lower bound is raised by one unless the upper bound is "0" or
					// both are equal, so "10^20" searches 11 to 20. A conversion failure is
					// ignored and leaves the lower bound unchanged.
					string[] arrValues = FieldValue.Split("^".ToCharArray());
					string LowVal = arrValues[0];
					string HighVal = arrValues[1];

					if (this.CurrentField.Key.ToUpper() == "RATING")
					{
						try
						{
							if (HighVal != "0" && LowVal != HighVal)
							{
								LowVal = Convert.ToString(Convert.ToInt32(LowVal) + 1);
							}
						}
						catch{}
					}

					return string.Format(CultureInfo.InvariantCulture, "{0}({1},\"{2}\",\"{3}\")", 
						new object[4] 
						{
							"RANGE",
							this.CurrentField.Key, 
							LowVal, 
							HighVal 
						} );
				}

				// A REASON option field with no choice searches for the value "0".
				if (this.CurrentField.Key.ToUpper() == "REASON" && FieldValue == NO_VALUE)
				{
					return Search.EQ(this.CurrentField.Key, "0");
				}
				else
				{
                    return Search.EQ(this.CurrentField.Key, FieldValue);
				}
			}

			else if (CurrentField.Type == (int) OptionListSourceType.UDFTABLE)
			{
				string Search = "EQ";
				string UdfValue = this.dlgUserList.SelectedValue;
				
				// handles the multiselect "NO VALUE" state
				if (dlgUserList.SelectedValue == NO_VALUE)
				{
					UdfValue = "";
					foreach(ListItem listItem in dlgUserList.Items)
					{
						if (listItem.Value != string.Empty && listItem.Value != NO_VALUE)
						{
                            UdfValue += string.Format(CultureInfo.InvariantCulture, ",NEQ(UDF, \"{0}\", \"{1}\")", new object[2] { this.CurrentField.Key, listItem.Value });
						}
					}
					
					if (UdfValue.Length > 0)
					{
						return "AND(" + UdfValue.Substring(1) + ")";
					}
					else
					{
						return "";
					}
				}

                // Any other UDF choice gives EQ(UDF,"key","value").
                return string.Format(CultureInfo.InvariantCulture, "{0}(UDF,\"{1}\",\"{2}\")", new object[3] { Search, CurrentField.Key, UdfValue });
			}

			return "";
		}

		
		/// <summary>
		/// EntryPickerButton_Click
		/// </summary>
		private void EntryPickerButton_Click(object sender, System.EventArgs e)
		{
			// allow for processing
			if (!Initialize())
			{
				return;
			}

			// After the picker posts back with a key, the read-only text box shows the name of the
			// chosen entry.
			if (this.EntryPickerResult.Value != string.Empty)
			{	
				AbEntryAccess abAccess = abMaster.CreateAbEntryAccess(LoginString);
				this.dlgSearchText.Text = MaxData.getEntryName(abAccess, this.EntryPickerResult.Value);
			}
		}


		/// <summary>
		/// Using the search text button to run the entry picker search for partner and competitor
		/// </summary>
		private void btnEntryPicker2_Click(object sender, System.EventArgs e)
		{
			// allow for processing
			if (!Initialize())
			{
				return;
			}

			// Runs only when EntryPickerResult is set, but looks up the name for the key in
			// hdfSearchItem, the same value that GetSearchStringPartnerOrCompetitor searches on.
			if (this.EntryPickerResult.Value != string.Empty)
			{	
				AbEntryAccess abAccess = abMaster.CreateAbEntryAccess(LoginString);
				this.dlgSearchText.Text = MaxData.getEntryName(abAccess, this.hdfSearchItem.Value);
			}
		}

		/// <summary>
		/// When the selected reason status changes, refill the reason list.
		/// </summary>
		private void FindMatchingOppReasonStatus_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!Initialize())
			{
				return;
			}

			// Handles the postback from a change of reason status, which the special-case handler
			// skips, so the reason list matches the new status.
			this.OppReasonFillDropdowns();
		}

		/// <summary>
		/// When the selected reason status changes, refill the reason list.
		/// </summary>
		private void FindMatchingCampReasonStatus_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!Initialize())
			{
				return;
			}

			// Same as the opportunity handler, for the campaign reason list.
			this.CampReasonFillDropdowns();
		}
		#endregion
	}
}
