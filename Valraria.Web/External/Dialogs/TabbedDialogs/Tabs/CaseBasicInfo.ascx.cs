/*
 * Code-behind for a tab of a tabbed case dialog that shows and edits one support case: basic info,
 * key user-defined fields (UDFs), resolution and billing, plus iframes that host the UDF and
 * activity pages. GlobalSetup runs lazily on first need in each request. It finds the owning
 * dialog three parents up, loads the current case (or builds a new or default one) and reads the
 * user and system UDF definition lists that later steps share. RefreshContent then fills both the
 * view and edit panels, and the dialog mode decides which are visible. While those panels are
 * built, the code gathers `_auc(...)` client calls in g_sUdfClientCode and writes them to a hidden
 * field. Saving goes through DoAction and SaveCase: edit controls are copied into the case with
 * validation, the case is persisted through cscaseAccess, and UDF changes are written according to
 * per-definition flags. Failures reach the user as a JavaScript alert written into the response.
 */
using System;
using System.Data;
using System.Collections;
using System.Resources;
using System.Globalization;
using Valraria.External.Dialogs.UDF;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.Profile;
	using System.Web.SessionState;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;

	using Valraria.Administrator;
	using Valraria.Data;
	using Valraria.Web.UI;
    
    using jscript=Valraria.External.Dialogs.TabbedDialogs.jscript;
	using Valraria.External.Dialogs.TabbedDialogs;
	using Valraria.External;
	using UserAccess = Valraria.Data.UserAccess;
	using HtmlTag = Valraria.External.HtmlTag;

    /// <summary>
    ///		Summary description for CaseBasicInfo.
    /// </summary>
    public class CaseBasicInfo : MaxCaseContentControl
    {		
		private const string CASESTATUS_ASSIGNED = "57998";
		private const string CASESTATUS_UNASSIGNED = "57999";

		#region UI Elements
		protected HtmlInputHidden NumberOfKUDFsToShow;
		protected HtmlInputHidden UdfCollectionCodeHolder;
		protected HtmlInputHidden NewStatus;
		protected Button btnSubTabBI;
		protected Button btnSubTabUDFs;
		protected Button btnSubTabActivities;
		protected Button btnResBil;
		protected Label labelCompany;
		protected Label fieldCompany;
		protected Label labelContact;
		protected Label fieldContact;
		protected Label labelNumber;
		protected TextBox fieldNumber;
		protected Label labelElapsedTime;
		protected Label fieldElapsedTime;
		protected Label labelProduct;
		protected Label fieldProduct;
		protected Label labelCategory;
		protected Label fieldCategory;
		protected Label labelSubject;
		protected TextBox fieldSubject;
		protected Label labelDescription;
		protected TextBox fieldDescription;
		protected Label lblKeyFieldsLabel;
		protected DropDownList ddKeyFields;
		protected Label labelKeyFields;
		protected Label labelCaseDetails;
		protected Panel panelViewBasicInfo;
		protected Label labelEditCompany;
		protected Label fieldEditCompany;
		protected Label labelEditContact;
		protected TextBox fieldEditContact;
		protected Button btnEditContact;
		protected Label labelEditCaseNumber;
		protected TextBox fieldContactKeyHidden;
		protected Label fieldEditCaseNumber;
		protected Label labelEditElapsedTime;
		protected Label fieldEditElapsedTime;
		protected Label labelEditProduct;
		protected TextBox fieldEditProduct;
		protected Button btnEditProduct;
		protected Label labelEditCategory;
		protected TextBox fieldEditCategory;
		protected Button btnEditCategory;
		protected Label labelEditSubject;
		protected TextBox fieldEditDefaultSubject;
		protected Label labelEditDescription;
		protected TextBox fieldEditDescription;
		protected Label lblEditKeyFieldsLabel;
		protected DropDownList ddEditKeyFields;
		protected Label kudfLabel0;
		protected TextBox kudf0fld;
		protected Button kudf0btn;
		protected Label kudfLabel1;
		protected TextBox kudf1fld;
		protected Button kudf1btn;
		protected Label kudfLabel2;
		protected TextBox kudf2fld;
		protected Button kudf2btn;
		protected Label kudfLabel3;
		protected TextBox kudf3fld;
		protected Button kudf3btn;
		protected Label kudfLabel4;
		protected TextBox kudf4fld;
		protected Button kudf4btn;
		protected Label kudfLabel5;
		protected TextBox kudf5fld;
		protected Button kudf5btn;
		protected Label kudfLabel6;
		protected TextBox kudf6fld;
		protected Button kudf6btn;
		protected Label kudfLabel7;
		protected TextBox kudf7fld;
		protected Button kudf7btn;
		protected Panel panelKeyFieldsEdit;
		protected Label labelEditType;
		protected DropDownList fieldEditType;
		protected Label labelEditOrigin;
		protected DropDownList fieldEditOrigin;
		protected Label labelEditStatus;
		protected DropDownList fieldEditStatus;
		protected Label fieldReadOnlyStatus;
		protected Label labelEditPriority;
		protected DropDownList fieldEditPriority;
		protected Label labelEditSeverity;
		protected DropDownList fieldEditSeverity;
		protected TextBox fieldEditSubject;
		protected Panel panelEditBasicInfo;
		protected Panel panelBasicInfo;
		protected Panel panelViewUDFs;
		protected Panel panelActivities;
		protected Label labelCloseDate;
		protected Label fieldCloseDate;
		protected Label labelClosedBy;
		protected Label fieldClosedBy;
		protected TextBox labelNotes;
		protected Label labelArticleNumber;
		protected Label fieldArticleNumber;
		protected Label labelArticleTitle;
		protected Label fieldArticleTitle;
		protected Label labelBillingType;
		protected Label fieldBillingType;
		protected Label labelBillableTime;
		protected Label fieldBillableTime;
		protected Label labelBillingRate;
		protected Label fieldBillingRate;
		protected Label labelCaseFee;
		protected Label fieldCaseFee;
		protected Panel panelViewResBil;
		protected Label labelEditCloseDate;
		protected TextBox fieldEditCloseDate;
		protected HtmlGenericControl spanCloseDateCalendarButton;
		protected TextBox fieldEditCloseTime;
		protected Label labelEditClosedBy;
		protected TextBox fieldEditClosedBy;
		protected TextBox fieldEditSolutionNotes;
		protected Label labelEditArticleNumber;
		protected TextBox fieldEditArticleNumber;
		protected Label labelEditArticleTitle;
		protected TextBox fieldEditArticleTitle;
		protected Button btnBrowse;
		protected Button btnDetails;
		protected Label labelEditBillingType;
		protected DropDownList fieldEditBillingType;
		protected Label labelEditBillableTime;
		protected TextBox fieldEditBillableTime;
		protected Label labelEditBillingRate;
		protected TextBox fieldEditBillingRate;
		protected Label labelEditCaseFee;
		protected TextBox fieldEditCaseFee;
		protected Panel panelEditResBil;
		protected Panel panelResBil;

		/// <summary>
		/// Localized captions read by SetInterfaceStrings on every Page_Load; they stay empty until
		/// the string manager has been taken from the session.
		/// </summary>
		protected string interfaceStringCaseDescription = "";
		protected string interfaceStringKeyFldFor = "";
		protected string interfaceStringCaseDetails = "";
		protected string interfaceStringCaseClosureInfo = "";
		protected string interfaceStringSolutionNotes = "";
		protected string interfaceStringRelatedKBArt = "";
		protected string interfaceStringBilling = "";
		/// <summary>
		/// Accumulates one `_auc("key","id");` call per rendered key UDF while the panels are
		/// built. RefreshContent copies the finished string into UdfCollectionCodeHolder, so it
		/// must only be read after every builder has run.
		/// </summary>
		private string g_sUdfClientCode = "";
		#endregion

		private StrResourceMgr m_StrMgr;
		private CSCase CurrentCase;
		/// <summary>
		/// Suffix counter appended to generated key-field cell ids. It increments on each use, so
		/// the same field rendered twice in one request still gets distinct ids.
		/// </summary>
		private int randomX;
		/// <summary>
		/// Set on the first GlobalSetup call. Because the control instance is rebuilt for every
		/// request, setup runs at most once per request however many handlers call it.
		/// </summary>
		private bool GlobalSetupIsDone;
		/// <summary>
		/// True when the current case object's runtime type is exactly DefaultCSCaseEntry. The
		/// mandatory-field checks in the CopyField family are waived while it is set.
		/// </summary>
		private bool IsDefaultCSEntry;
		private string UDFSessionID;
		/// <summary>
		/// User UDF definitions for the current case, with their values. GetUDFValueFromSession
		/// searches this list first, and DoSaveUDF reads each entry's UserInt flags to decide how
		/// to persist it.
		/// </summary>
		private UdfDefinitionList udfDefList;
		/// <summary>
		/// System UDF definitions, searched after udfDefList. They supply the product and category
		/// values and are saved with insert or update only.
		/// </summary>
		private UdfDefinitionList sysUdfDefList;
		private UdfAccess eUdfAccess;
		private UserAccess userAccess;
		private GroupAccess groupAccess;
		private AbEntryAccess abEntryAccess;
		private OptionAccess optAccess;
		private DBRead dbRead;

        /// <summary>
        /// Replaces the base property with one typed to the site's global application class by
        /// casting Context.ApplicationInstance.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        /// <summary>
        /// Needs m_StrMgr to be assigned first; Page_Load does that immediately before calling
        /// this. The sub-tab and knowledgebase button captions are set here on every request,
        /// including postbacks.
        /// </summary>
        private void SetInterfaceStrings()
        {
            interfaceStringCaseDescription		= m_StrMgr.GetString(-1, "GEN_CS_CASE_DESCRIPTION");
            interfaceStringKeyFldFor			= m_StrMgr.GetString(-1, "FLD_CS_KEY_FLD_FOR");			// "Key Field for"
            interfaceStringCaseDetails			= m_StrMgr.GetString(-1, "GEN_CS_CASE_DETAILS");    	// "Case Details"
            interfaceStringCaseClosureInfo		= m_StrMgr.GetString(-1, "GEN_CS_CASE_CLOSURE_INFO");
            interfaceStringSolutionNotes		= m_StrMgr.GetString(-1, "GEN_CS_SOLUTION_NOTES");
            interfaceStringRelatedKBArt			= m_StrMgr.GetString(-1, "GEN_CS_RELATED_KB_ART");		// "Knowledgebase Related Information"
            interfaceStringBilling				= m_StrMgr.GetString(-1, "GEN_CS_BILLING");
            
            btnSubTabBI.Text					= m_StrMgr.GetString(-1, "GEN_CS_BASIC_INFO");
            btnSubTabUDFs.Text					= m_StrMgr.GetString(-1, "GEN_CS_UDF_FLD");
            btnSubTabActivities.Text			= m_StrMgr.GetString(-1, "GEN_CS_ACT");
            
            btnResBil.Text						= m_StrMgr.GetString(-1, "GEN_CS_SOLU_INFO_BILLING");
            btnBrowse.Text						= m_StrMgr.GetString(-1, "GEN_CS_BROWSE");
            btnDetails.Text						= m_StrMgr.GetString(-1, "GEN_CS_DETAIL");
        }

		/// <summary>
		/// Runs on every request. Full content building happens only on the first GET; postbacks
		/// rely on event handlers, which call GlobalSetup themselves before touching case data.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
            // Every localized string lookup in this control goes through this session-held
            // manager, so it has to be assigned before SetInterfaceStrings or any panel builder
            // runs.
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
            SetInterfaceStrings();
			
			// Response.Write during load emits this output ahead of the page's rendered markup. It
			// declares the client ids of the hidden fields so page scripts can find them.
			Response.Write(SessionVars.ClientIDDeclaration(NumberOfKUDFsToShow));
			Response.Write(SessionVars.ClientIDDeclaration(NewStatus));
			Response.Write(SessionVars.ClientIDDeclaration(UdfCollectionCodeHolder));
			
			// On postbacks the panels keep their state through view state instead of being rebuilt
			// here.
			if ( !IsPostBack )
			{
				RefreshContent();
			}
		}


		#region Page initialization

		/// <summary>
		/// Resolves the dialog, the case and all data-access objects used by the rest of the
		/// control. Every public entry point and event handler calls this before reading
		/// CurrentCase, dbRead or the UDF lists.
		/// </summary>
		private void GlobalSetup()
		{
			// Repeat calls inside the same request return at once, so the case and UDF lists are
			// loaded once and later changes to them are not overwritten.
			if ( GlobalSetupIsDone )
				return;

			GlobalSetupIsDone = true;

			// The control must sit exactly three levels below a MaxTabbedCaseDialog; any other
			// nesting makes this cast throw.
			TabDialog				= (MaxTabbedCaseDialog) this.Parent.Parent.Parent;
			
			// A dialog opened in add-new mode is switched to view, so a new case first appears
			// through the view panels.
			if ( TabDialog.Mode == MaxTabbedDialogMode.addNew )
				TabDialog.Mode	= MaxTabbedDialogMode.view;
			
			CurrentCase				= TabDialog.CurrentEntry;
			
			eUdfAccess				= TabDialog.Master.CreateUdfAccess(TabDialog.LoginString);
			optAccess				= TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);
			userAccess				= TabDialog.Master.CreateUserAccess(TabDialog.LoginString);
			groupAccess				= TabDialog.Master.CreateGroupAccess(TabDialog.LoginString);
			abEntryAccess			= TabDialog.Master.CreateAbEntryAccess(TabDialog.LoginString);

			// Either no case was supplied or it has no id yet, so a case is built from the user's
			// default entry.
			if ( CurrentCase == null || CurrentCase.CaseId.Value.Length == 0 )
			{
                // Default values are read per current user. They seed a new case, and in
                // default-entry mode they are edited directly.
                DefaultCSCaseEntry defaultCSCaseEntry = TabDialog.cscaseAccess.ReadDefaultCSCaseEntry(TabDialog.CurrentUser.Key);

                // In default-entry mode the default entry object itself becomes the case, and
                // SaveCase later stores it with SetDefaultCSCaseEntry instead of inserting it.
                if (TabDialog.CurrentNewEntryMode == MaxTabbedCaseDialogNewEntryMode.CATEMODE_DEFAULT_ENTRY)
                {
                    CurrentCase = defaultCSCaseEntry;
                }
                else
                {
				    // A new case is built from the previous entry key plus the defaults. Its
				    // labels are set from the address book key kept in session.
				    CurrentCase			= new CSCase(TabDialog.PreviousEntryKey, defaultCSCaseEntry, TabDialog.cscaseAccess);
				    CurrentCase.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
				    // An empty deadline is filled from the response-time preference, so a new case
				    // always starts with a deadline.
				    if (CurrentCase.DeadlineDate.ToString() == string.Empty)
				    {
					    CurrentCase.DeadlineDate.Value = TabDialog.cscaseAccess.GenerateDeadlineDateByResponseTimePreference();
				    }
                }
				
			
				// New cases edit the subject through the default-subject box. SaveCase checks
				// which of the two subject boxes is visible to decide which one to read.
				fieldEditDefaultSubject.Visible 		= true;
				fieldEditSubject.Visible				= false;
		
				// The dialog is pointed at the new key so later reads and the UDF and activity
				// iframes refer to this case.
				TabDialog.CurrentEntryKey = CurrentCase.Key;
				
				UDFSessionID = Valraria.External.Dialogs.UDF.UDFSessionID.DefineUDFSessionID(CurrentCase.Key);
				
				dbRead = new DBRead(this, TabDialog.Master, TabDialog.LoginString, UDFSessionID);
				// The UDF definitions are read with the default entry's key rather than the new
				// case's key, so a new case starts with the default entry's UDF values.
				udfDefList = dbRead.GetUdfDefList(defaultCSCaseEntry.Key, true, true);
				sysUdfDefList = dbRead.GetSysUdfDefList(defaultCSCaseEntry.Key, true, true);
			}
			else
			{
				// An existing case reads its UDF lists under its own key, through a DBRead bound
				// to a UDF session id derived from that key.
				UDFSessionID = Valraria.External.Dialogs.UDF.UDFSessionID.DefineUDFSessionID(CurrentCase.Key);
				dbRead = new DBRead(this, TabDialog.Master, TabDialog.LoginString, UDFSessionID);
				udfDefList = dbRead.GetUdfDefList(CurrentCase.Key, true, true);		
				sysUdfDefList = dbRead.GetSysUdfDefList(CurrentCase.Key, true, true);		
			}
			
			// The resolved key is kept in session, where other pages of the dialog can read the
			// current case.
			Session["currentEntryKey"] = TabDialog.CurrentEntryKey;
			
			// Dialog mode alone decides which pair of panels shows: view mode shows the read-only
			// panels, edit mode the input panels. Other modes show neither pair.
			panelViewBasicInfo.Visible	= TabDialog.Mode == MaxTabbedDialogMode.view;
			panelViewResBil.Visible		= TabDialog.Mode == MaxTabbedDialogMode.view;
			panelEditBasicInfo.Visible	= TabDialog.Mode == MaxTabbedDialogMode.edit;
			panelEditResBil.Visible		= TabDialog.Mode == MaxTabbedDialogMode.edit;
						
			SecurityAccess();
		}

        /// <summary>
        /// Hides all four sub-tab buttons, so none of the sub-tab switch handlers can be reached
        /// from these buttons. It also recomputes the default-entry flag.
        /// </summary>
        private void SecurityAccess()
        {
            btnSubTabActivities.Visible = false;
            btnSubTabBI.Visible = false;
            btnSubTabUDFs.Visible = false;
            btnResBil.Visible = false;
            // The test compares the exact runtime type name, so a subclass of DefaultCSCaseEntry
            // would not count as a default entry.
            IsDefaultCSEntry = CurrentCase.GetType().Name == "DefaultCSCaseEntry";
        }

        /// <summary>
        /// Sets the css class of the page buttons depending on whether they are enabled.
        /// </summary>
        private void SetStylesForDisabledButtons()
        {
            // Walks only three levels: top-level page controls whose ClientID contains "Form",
            // their children, then the grandchildren whose ClientID contains "AFBTN". Matching
            // controls get "button" or "disabledButton" depending on Enabled.
            Button currentButton;

            foreach(Control child in this.Page.Controls)
            {
                if(child.ClientID.IndexOf("Form") != -1)
                {
                    foreach(Control container in child.Controls)
                    {
                        foreach(Control button in container.Controls)
                        {
                            if(button.ClientID.IndexOf("AFBTN") != -1)
                            {
                                try
                                {
                                    // A matching control that is not a Button throws
                                    // InvalidCastException here; the empty catch skips it and the
                                    // walk continues.
                                    currentButton = (Button)button;
                                    if(currentButton.Enabled)
                                    {
                                        currentButton.CssClass = "button";
                                    }
                                    else
                                    {
                                        currentButton.CssClass = "disabledButton";
                                    }
                                    continue;
                                }
                                catch(Exception)
                                {
                                    //Object is not a button. It can't be used.
                                }
                            }
                        }
                    }
                }
            }

        }

		
		/// <summary>
		/// Adds a script that points the activities iframe at Tabs/Activities.aspx with the mode
		/// and the URL-encoded case key. The page is loaded client-side rather than rendered inside
		/// this control.
		/// </summary>
		private void ActivitiesTab()
		{
			GlobalSetup();

			// The enclosed script keeps a {0} placeholder, which the String.Format below fills
			// with the activities URL.
			string strScript = SessionVars.ScriptEnclose("var ifr = document.getElementById(\"ifrActivs\"); if ( ifr ) ifr.src = \"{0}\";");
			
			const string strTampUrl = "Tabs/Activities.aspx?mode={0}&key={1}";
			string strMode	= (TabDialog.Mode == MaxTabbedDialogMode.edit ? "edit" : "view");
			string strUrl	= String.Format(strTampUrl, strMode, Server.UrlEncode(CurrentCase.Key));
			string script	= String.Format(strScript, strUrl);
	
			// Each call appends another literal, so calling this more than once in a request emits
			// the script more than once; the last one to run sets the iframe source.
			Controls.Add(new LiteralControl(script));
		}
		#endregion


		#region MaxContentControl override methods
		/// <summary>
		/// Rebuilds every panel from CurrentCase. Page_Load calls it on the first load, and
		/// DoAction calls it after a successful save or for unhandled actions.
		/// </summary>
		public override void RefreshContent()
		{
			GlobalSetup();
			
			TabDialog.HideEditButton();
			TabDialog.HideDownloadButton();
			TabDialog.DisableDownloadButton();
			
			// The key-field dropdowns must be bound before BasicInfo_View and BasicInfo_Edit,
			// because KeyFields_View and KeyFields_Edit read their SelectedValue.
			FillKeyFieldDropdown();
			BasicInfo_View();
			ResBil_View();
			BasicInfo_Edit();
			ResBil_Edit();
			UDFsTab();
			ActivitiesTab();

			// Runs after every builder that calls AddUdfClientCode, so the hidden field receives
			// the complete list of `_auc` calls.
			UdfCollectionCodeHolder.Value = g_sUdfClientCode;
			
			// The edit button ends up disabled even though the builders above ran, and the button
			// styling below then reflects that state.
			TabDialog.DisableEditButton();

			SetStylesForDisabledButtons();
		}
		
		
		/// <summary>
		/// Appends one client registration call. For example, key K1 with id kudfviewFldColor3 adds
		/// `_auc("K1","kudfviewFldColor3");`. The key is HTML-encoded; the id is inserted as given.
		/// </summary>
		private void AddUdfClientCode(string key, string id)
		{
			g_sUdfClientCode += String.Format("_auc(\"{0}\",\"{1}\");", Server.HtmlEncode(key), id);
		}
		#endregion
		
		#region UI Initialization
		
		/// <summary>
		/// Fills Key Fields dropdown with the list of key fields.
		/// </summary>
		private void FillKeyFieldDropdown()
		{
			// Both dropdowns get the same key-field list names, so the view and edit panels offer
			// identical choices.
			OptionList keyFieldNames = ExternalSessionManagement.GetKeyFieldListListForCSCases(this.Page);
			
			MaxData.BindOptionList(ddKeyFields, keyFieldNames);
			MaxData.BindOptionList(ddEditKeyFields, keyFieldNames);
			
			// Restores the list chosen on an earlier request. Setting SelectedValue to a value
			// that is not in the list throws, and the empty catch then leaves the default
			// selection.
			if(Session["LastSelectedKeyFieldList"]!=null)
			{
				try
				{
					ddKeyFields.SelectedValue = Session["LastSelectedKeyFieldList"] as string;
					ddEditKeyFields.SelectedValue = Session["LastSelectedKeyFieldList"] as string;
				}
				catch{}
			}
			
			MaxContentControl.HideEmptyDropDownList(m_StrMgr.GetString(-1, "GEN_ABOOK_KEY_FLD_FOR"), lblKeyFieldsLabel, ddKeyFields);
			MaxContentControl.HideEmptyDropDownList(m_StrMgr.GetString(-1, "GEN_ABOOK_KEY_FLD_FOR"), lblEditKeyFieldsLabel, ddEditKeyFields);			
		}
		
		
		/// <summary>
		/// Fills Key Fields block with values from selected key field list as an html table.
		/// Called on show View panel of the Basic Info tab.
		/// </summary>
		private void KeyFields_View()
		{
			string keyFields = "";
			UdfDefinitionList list = null;
			
			// Builds the view-mode key-field block as a table of label and value rows for the list
			// selected in ddKeyFields. If that list has no fields, the label is set to an empty
			// string.
			UdfAccess udfAccess = TabDialog.Master.CreateUdfAccess(TabDialog.LoginString);
			list = udfAccess.ReadKeyFieldList(ddKeyFields.SelectedValue);
			// Each row is built by KeyFieldLine(UdfDefinition, string), which also registers the
			// cell id through AddUdfClientCode.
			if(list.Count > 0)
			{
				keyFields = "<table width=\"100%\">";
				foreach(UdfDefinition udf in list)
				{
					keyFields += KeyFieldLine(udf, GetUDFValueFromSession(udf));
				}
				keyFields += "</table>";
			}
			labelKeyFields.Text = keyFields;
		}
		
		
		/// <summary>
		/// Fills Key Fields block with values from selected key field list in read-only text boxes.
		/// Called on show Edit panel of the Basic Info tab.
		/// </summary>
		private void KeyFields_Edit()
		{
			UdfDefinitionList list = null;
			
			UdfAccess udfAccess = TabDialog.Master.CreateUdfAccess(TabDialog.LoginString);
			// Fills the fixed edit slots kudf0 through kudf7 in order, one slot per definition of
			// the selected key-field list, so at most eight definitions have a slot.
			list = udfAccess.ReadKeyFieldList(ddEditKeyFields.SelectedValue);
			//Firstly clear all
			
			Label kudfLabel;
			TextBox kudfField;
			Button kudfFieldButton;
			
			int controlsUsed;
			
			// Clears all eight slots first so that slots a shorter list leaves unused keep no text
			// or click and focus handlers from the previous list.
			for(controlsUsed = 0; controlsUsed<8; controlsUsed++)
			{
				kudfLabel = ((Label)panelKeyFieldsEdit.FindControl("kudfLabel" + controlsUsed));
				kudfField = ((TextBox)panelKeyFieldsEdit.FindControl("kudf" + controlsUsed + "fld"));
				kudfFieldButton = ((Button)panelKeyFieldsEdit.FindControl("kudf" + controlsUsed + "btn"));
				
				kudfLabel.Text = " ";
				kudfLabel.Attributes.Remove("onclick");
				
				kudfField.Text = " ";
				kudfField.Attributes.Remove("onfocus");
			}
			
			// Counts the filled slots. For example, a list of three definitions fills slots 0 to 2
			// and leaves the counter at 3.
			int usedControlNumber = 0;
			if(list.Count > 0)
			{
				MyUdf udf;
				foreach(UdfDefinition def in list)
				{
					kudfLabel = ((Label)panelKeyFieldsEdit.FindControl("kudfLabel" + usedControlNumber));
					kudfField = ((TextBox)panelKeyFieldsEdit.FindControl("kudf" + usedControlNumber + "fld"));
					kudfFieldButton = ((Button)panelKeyFieldsEdit.FindControl("kudf" + usedControlNumber + "btn"));
					
					udf = new MyUdf(def);
					udf.DisplayValue = GetUDFValueFromSession(def);

					//This line fills form controls with UDF data and Flattens the control.
					BindField(kudfLabel, kudfField, udf);
					// BindField must run first: FlattenUDFControl copies the label text that
					// BindField just set into the tooltip.
					FlattenUDFControl(kudfLabel, kudfField, kudfFieldButton, def);
					// Forced read-only after BindField, whatever the definition's Modifiable flag;
					// values change only through the picker button.
					kudfField.ReadOnly = true;
					
					//Make all elements visible
					kudfLabel.Visible = true;
					kudfField.Visible = true;
					kudfFieldButton.Visible = true;

					usedControlNumber++;
				}
			}
			
			// Tells client script how many slots are in use, for example "3" after three
			// definitions.
			NumberOfKUDFsToShow.Value = usedControlNumber.ToString();
		}
		
		
		/// <summary>
		/// Creates HTML string - the table row with 2 columns: 
		/// first column includes field label followed by semi-colon,
		/// second column includes field value.
		/// </summary>
		/// <param name="field">field to display</param>
		/// <returns></returns>
		private string KeyFieldLine(MxField field)
		{
			return KeyFieldLine(field, field.ToFriendlyString(MaxData.GetPortalCultureString(this.Page)));
		}


		/// <summary>
		/// Creates HTML string - the table row with 2 columns: 
		/// first column includes field label followed by semi-colon,
		/// second column includes field value.
		/// </summary>
		/// <param name="field">field to display</param>
		/// <returns></returns>
		private string KeyFieldLine(MxField field, HtmlTag tag)
		{
			if(field == null)
				return "";
			
			string fieldLabel = Server.HtmlEncode(field.FieldLabel);
			if(field.Mandatory)
				fieldLabel += "<sup><font color=red>*</font></sup>";
			fieldLabel += ":";
			string valueToDisplay = tag.Code.Replace("checked=\"checked\"", "checked");
			return "<tr><td class=fieldLabel style=\"overflow:hidden\">"
				+ fieldLabel + "</td><td class=fieldValue style=\"overflow:hidden\">"
				+ valueToDisplay + "</td></tr>";
		}


		/// <summary>
		/// Creates HTML string - the table row with 2 columns: 
		/// first column includes field label followed by semi-colon,
		/// second column includes field value.
		/// </summary>
		/// <param name="field">field to display</param>
		/// <returns></returns>
		private string KeyFieldLine(MxField field, string valueToDisplay)
		{
			if(field == null)
				return "";
			
			string fieldLabel = Server.HtmlEncode(field.FieldLabel) + ":";
			valueToDisplay = Server.HtmlEncode(valueToDisplay);
			return "<tr><td class=fieldLabel>" + fieldLabel + "</td><td class=fieldValue>" + valueToDisplay + "</td></tr>";
		}
		
		
		
		/// <summary>
		/// Creates HTML string - the table row with 2 columns: first column includes field label,
		/// second column includes field value.
		/// </summary>
		/// <param name="fieldLabel">label to display</param>
		/// <returns>Html table row with two columns</returns>
		private string KeyFieldLine(string fieldLabel, string valueToDisplay)
		{
			fieldLabel = Server.HtmlEncode(fieldLabel);
			valueToDisplay = Server.HtmlEncode(valueToDisplay);
			return "<tr><td class=fieldLabel>" + fieldLabel + "</td><td class=fieldValue>" + valueToDisplay + "</td></tr>";
		}

		
		/// <summary>
		/// Creates HTML string - the table row with 2 columns: 
		/// first column includes field label followed by semi-colon,
		/// second column includes field value.
		/// Extracts field value from UdfDefinition object.
		/// </summary>
		/// <param name="def">field definition to extract field from</param>
		/// <returns>Html table row wit two columns</returns>
		private string KeyFieldLine(UdfDefinition def)
		{
			string fieldValue = "";
			string id = "";
			string fieldLabel = "";
			if(def == null)
				return "";
			
			fieldLabel = Server.HtmlEncode(def.FieldName) + ":";
			MxField field = def.Field;
			if(field != null)
			{
				fieldValue = Server.HtmlEncode(field.ToFriendlyString(MaxData.GetPortalCultureString(this.Page)));
			}

			id = "kudf" + "view" + "Fld" + def.FieldName + (randomX++);
			id = id.Replace(" ", "_");

			AddUdfClientCode(def.Key, id);

			return "<tr><td class=fieldLabel>" + fieldLabel 
			       + "</td><td class=fieldValue id=\"" + id +"\">" 
			       + fieldValue + "</td></tr>";
		}

		
		/// <summary>
		/// Creates HTML string - the table row with 2 columns: 
		/// first column includes field label followed by semi-colon,
		/// second column includes field value.
		/// </summary>
		/// <param name="def">field definition to extract field label from</param>
		/// <returns>Html table row wit two columns</returns>
		private string KeyFieldLine(UdfDefinition def, string valueToDisplay)
		{
			// Builds one view-mode row whose value cell carries a generated id, HTML-encoding both
			// the field name and the value.
			string id = "";
			string fieldLabel = "";
			if(def == null)
				return "";
			
			fieldLabel = Server.HtmlEncode(def.FieldName) + ":";
			MxField field = def.Field;

			// For example, field name "Serial No" with counter 4 gives "kudfviewFldSerial No4",
			// which becomes "kudfviewFldSerial_No4" once spaces are replaced, so the id contains
			// no spaces.
			id = "kudf" + "view" + "Fld" + def.FieldName + (randomX++);
			id = id.Replace(" ", "_");

			// Registers the definition key against this cell id so client code can find the cell
			// for that UDF.
			AddUdfClientCode(def.Key, id);

			return "<tr><td class=fieldLabel>" + fieldLabel 
			       + "</td><td class=fieldValue id=\"" + id +"\">" 
			       + Server.HtmlEncode(valueToDisplay) + "</td></tr>";
		}

		
		/// <summary>
		/// Flattens html controls: sets field focus event that highlights 
		/// field border and it's button and miniature button style attributes.
		/// </summary>
		/// <param name="kudfLabel"></param>
		/// <param name="kudfField"></param>
		/// <param name="kudfFieldButton"></param>
		private void FlattenUDFControl(Label kudfLabel, TextBox kudfField, Button kudfFieldButton, UdfDefinition definition)
		{
			//Add event handlers
			kudfFieldButton.CssClass = "button";
			kudfFieldButton.Width = Unit.Pixel(20);
			kudfFieldButton.Height = Unit.Pixel(18);
			kudfFieldButton.Text = "...";
			// The picker button starts hidden; the showUdfBtn script registered in BasicInfo_Edit
			// shows it when its textbox gains focus.
			kudfFieldButton.Attributes.Add("style", "display:none");
			
			string evenHandler = "";
			
			if(definition!=null)
			{
				// Any non-zero DataType, or a single-select definition, opens the simple value
				// picker. Only DataType 0 that is not single-select opens the table picker.
				if(definition.DataType!=0 || definition.SingleSelect)
				{
					evenHandler = "return ShowSimpleUDFValue('" 
						+ Server.UrlEncode(CurrentCase.Key) + "', '" 
						+ Server.UrlEncode(definition.Key) + "','edit','" 
						+ kudfField.ClientID + "');";
				}
				else
				{
					evenHandler = "return ShowTableUDFValue('" 
						+ Server.UrlEncode(CurrentCase.Key) + "', '" 
						+ Server.UrlEncode(definition.Key) + "','edit','" 
						+ kudfField.ClientID + "');";
				}
				
				// The key is registered against the textbox's client id, so the client-side UDF
				// code for this slot targets the edit textbox rather than a table cell.
				AddUdfClientCode(definition.Key, kudfField.ClientID);
				
				kudfFieldButton.Attributes.Add("onclick", evenHandler);
			}
			
			//Configure controls
			kudfField.Width = Unit.Pixel(110);
			// The focus handler passes the label, textbox and button client ids to showUdfBtn,
			// which swaps the highlighted slot.
			kudfField.Attributes["onfocus"] = "return showUdfBtn('" 
				+ kudfLabel.ClientID + "','" 
				+ kudfField.ClientID + "','" 
				+ kudfFieldButton.ClientID + "');";

			kudfField.Attributes.Add("style", 
				"border:none;background:white;cursor:pointer;");
			// Clicking the label runs the same script as focusing the textbox.
			kudfLabel.Attributes.Add("onclick", kudfField.Attributes["onfocus"]);

			// The label text may be cut off visually, so the tooltip carries the full "Name:"
			// text.
			kudfLabel.ToolTip = kudfLabel.Text;
		}

		
		/// <summary>
		/// Returns string containing value of udf if it is stored in session, and empty string if not.
		/// </summary>
		/// <param name="udfDef">User UDF definition of the field</param>
		/// <returns>String to display in edit box or empty string if nothing is stored in edit box</returns>
		private string GetUDFValueFromSession(UdfDefinition udfDef)
		{
			// Returns the display text of the first definition in udfDefList with the same key. A
			// match with no Field returns "" at once, without looking in sysUdfDefList.
			foreach (UdfDefinition definition in udfDefList)
				if(definition.Key == udfDef.Key)
				{
					if(definition.Field != null)
						return definition.Field.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));
					else
						return "";
				}
			// Searched only when the user list has no match; a key found in neither list yields
			// "".
			foreach (UdfDefinition definition in sysUdfDefList)
				if(definition.Key == udfDef.Key)
				{
					if(definition.Field != null)
						return definition.Field.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));
					else
						return "";
				}
				
			return "";
		}
		
		/// <summary>
		/// Redresh view panel of Basic Info tab
		/// </summary>
		private void BasicInfo_View()
		{
			labelCompany.Text				= m_StrMgr.GetString(-1, "FLD_CS_CO_IND"); //Company:
			// Fills the read-only panel from CurrentCase, HTML-encoding company and contact names
			// because these labels render text as markup.
			fieldCompany.Text				= Server.HtmlEncode(CurrentCase.ParentName.Value);
			

			labelContact.Text				= m_StrMgr.GetString(-1, "FLD_CS_CONTACT"); //"Contact:";
			// An empty contact name shows the localized "unassigned" text instead of a blank.
			if(CurrentCase.ContactName.Value != String.Empty)
			{
				fieldContact.Text			= Server.HtmlEncode(CurrentCase.ContactName.Value);	
			}
			else
			{
				fieldContact.Text = m_StrMgr.GetString(-1, "FLD_OPPT_UNASSIGNED"); //Unassigned
			}
			
			
			labelNumber.Text				= CurrentCase.CaseNumber.FieldLabel + ": ";
			fieldNumber.Text				= CurrentCase.CaseNumber.Value;
			labelElapsedTime.Text			= CurrentCase.ElapsedTime.FieldLabel + ": ";
			fieldElapsedTime.Text			= CurrentCase.ElapsedTime.ToFriendlyString(MaxData.GetPortalCultureString(Page));

			// The system UDF with this ID supplies the product display. The label shows a trimmed
			// value and the tooltip the full one.
			MyUdf productUdf				= UdfManager.GetMyUdfByID(sysUdfDefList, 60028);
			labelProduct.Text				= m_StrMgr.GetString(-1, "FLD_CS_PROD_SERV"); //Product/Service:
			fieldProduct.Text				= MaxData.TrimLongString(productUdf.DisplayValue);
			fieldProduct.ToolTip			= productUdf.DisplayValue;

			MyUdf categoryUdf				= UdfManager.GetMyUdfByID(sysUdfDefList, 60025);
			labelCategory.Text				= m_StrMgr.GetString(-1, "FLD_CS_CATEGORIES"); //Category:
			fieldCategory.Text				= MaxData.TrimLongString(categoryUdf.DisplayValue);
			fieldCategory.ToolTip			= categoryUdf.DisplayValue;
			
			labelSubject.Text				= CurrentCase.Subject.FieldLabel + ": ";
			fieldSubject.Text				= CurrentCase.Subject.Value;
			labelDescription.Text			= CurrentCase.Description.FieldLabel + ":";
			fieldDescription.Text			= CurrentCase.Description.Value;

			//Fill Key Field block
			KeyFields_View();

			//Case Details	
			DateTime date ;
			String fmtdate = "";

			if (CurrentCase.DeadlineDate.Value.Length > 0)
			{
				try
				{
					date = System.DateTime.Parse(CurrentCase.DeadlineDate.Value);
					fmtdate = date.ToShortDateString() + " " + date.ToShortTimeString();
				}				
				catch (Exception)
				{
				}
			}

			// Builds a five-row table of type, origin, status, priority and severity. Each row
			// pairs the field label with its display name.
			string details = "<table width=\"100%\">";
			string dtlFMT  = "<tr><td>{0}:</td><td>{1}</td></tr>";
			
			details += String.Format(dtlFMT, CurrentCase.Type.FieldLabel, CurrentCase.TypeName.Value);
			details += String.Format(dtlFMT, CurrentCase.Origin.FieldLabel, CurrentCase.OriginName.Value);
			details += String.Format(dtlFMT, CurrentCase.Status.FieldLabel, CurrentCase.StatusName.ToFriendlyString(MaxData.GetPortalCultureString(Page)));
			details += String.Format(dtlFMT, CurrentCase.Priority.FieldLabel, CurrentCase.PriorityName.ToFriendlyString(MaxData.GetPortalCultureString(Page)));
			details += String.Format(dtlFMT, CurrentCase.Severity.FieldLabel, CurrentCase.SeverityName.ToFriendlyString(MaxData.GetPortalCultureString(Page)));
			details += "</table>";
			labelCaseDetails.Text = details;

		}


		private void BasicInfo_Edit()
		{
			// Registered under the key "UdfScript", which the page emits once however many times
			// this runs. showUdfBtn hides the previously shown button and restores the previous
			// textbox's style. It returns false early when the same slot is focused again.
			Page.RegisterClientScriptBlock("UdfScript",
				"\r\n\t\t\t\t\t\t<script>" +
				"\r\n\t\t\t\t\t\t\tvar prevUdfBtn = null;" +
				"\r\n\t\t\t\t\t\t\tvar prevUdfTxt = null;" +
				"\r\n\t\t\t\t\t\t\tfunction showUdfBtn ( lblId, tbxId, btnId )" +
				"\r\n\t\t\t\t\t\t\t{" +
				"\r\n\t\t\t\t\t\t\t\t" +
				"\r\n\t\t\t\t\t\t\t\tvar tbx = document.getElementById (tbxId);" +
				"\r\n\t\t\t\t\t\t\t\tvar btn = document.getElementById (btnId);" +
				"\r\n" +
				"\r\n" +
				"\r\n\t\t\t\t\t\t\t\tif ( typeof debug == \"function\" ) debug(tbxId);" +
				"\r\n\t\t\t\t\t\t\t\tif ( typeof debug == \"function\" ) debug(btnId);" +
				"\r\n\t\t\t\t\t\t\t\tif ( prevUdfBtn == btn )" +
				"\r\n\t\t\t\t\t\t\t\t\treturn false;" +
				"\r\n" +
				"\r\n\t\t\t\t\t\t\t\tif ( prevUdfBtn != null )" +
				"\r\n\t\t\t\t\t\t\t\t\tprevUdfBtn.style.display = \"none\";" +
				"\r\n" +
				"\r\n\t\t\t\t\t\t\t\tif ( prevUdfTxt != null )" +
				"\r\n\t\t\t\t\t\t\t\t{" +
				"\r\n\t\t\t\t\t\t\t\t\tprevUdfTxt.style.border=\"none\";" +
				"\r\n\t\t\t\t\t\t\t\t\tprevUdfTxt.style.backgroundColor=\"white\";" +
				"\r\n\t\t\t\t\t\t\t\t}" +
				"\r\n" +
				"\r\n\t\t\t\t\t\t\t\tprevUdfBtn = btn;" +
				"\r\n\t\t\t\t\t\t\t\tprevUdfTxt = tbx;" +
				"\r\n" +
				"\r\n\t\t\t\t\t\t\t\tbtn.style.display = \"\";" +
				"\r\n" +
				"\r\n\t\t\t\t\t\t\t\ttbx.style.border=\"inset 1\";" +
				"\r\n\t\t\t\t\t\t\t\ttbx.style.backgroundColor=\"#e2f2ff\";" +
				"\r\n\t\t\t\t\t\t\t\t" +
				"\r\n\t\t\t\t\t\t\t\treturn false;" +
				"\r\n\t\t\t\t\t\t\t}" +
				"\r\n\t\t\t\t\t\t</script>" +
				"\r\n\t\t\t\t\t");
									
			//Company
			labelEditCompany.Text				= "Company: ";
			// Shows the stored parent name; when that is empty but a parent key exists, the name
			// is read from the address book entry.
			fieldEditCompany.Text				= CurrentCase.ParentName.Value;
			//For accounts the parent name could be empty
			if(fieldEditCompany.Text == String.Empty
				&& CurrentCase.ParentKey != null
				&& CurrentCase.ParentKey != String.Empty)
			{
				AbEntryList entries = abEntryAccess.ReadList(Search.KEY(CurrentCase.ParentKey));
				if(entries.Count > 0)
				{
					fieldEditCompany.Text = MaxData.getEntryName(entries[0]);
				}
			}
			// Trimmed to 40 characters for display only; the case's parent name is not changed.
			fieldEditCompany.Text = MaxData.TrimLongString(fieldEditCompany.Text, 40);

			
			//Contact
			labelEditContact.Text				= m_StrMgr.GetString(-1, "FLD_CS_CONTACT");
			fieldEditContact.Text				= CurrentCase.ContactName.Value;
			//If the value was read from DB and we did not acquire a contact name
			if(fieldEditContact.Text == String.Empty
				&& CurrentCase.ContactKey.Value != null
				&& CurrentCase.ContactKey.Value != String.Empty)
			{
				// A failed lookup clears both the displayed name and the case's contact key. The
				// missing contact is therefore dropped from the case.
				try 
				{
					fieldEditContact.Text = MaxData.getEntryName(
						abEntryAccess.ReadList(Search.KEY(CurrentCase.ContactKey.Value))[0]);
				}
				catch(Exception)
				{
					fieldEditContact.Text = "";
					CurrentCase.ContactKey.Value = "";
				}
			}

			fieldContactKeyHidden.Text			= CurrentCase.ContactKey.Value;
			// The click stores the picker's return value in the hidden key box and returns true so
			// the postback still happens. btnEditContact_Click then turns the key into a name.
			btnEditContact.Attributes.Add("onclick", 
				"GBI('" + fieldContactKeyHidden.ClientID + "').value=openContactPicker('" + Server.UrlEncode(CurrentCase.ParentKey) + "');return true;");
			
			//Case Number
			labelEditCaseNumber.Text			= CurrentCase.CaseNumber.FieldLabel + ": ";
			fieldEditCaseNumber.Text			= CurrentCase.CaseNumber.Value;
			// A case that has not been saved has no number yet, so "(pending)" is shown instead.
			if(fieldEditCaseNumber.Text == String.Empty)
				fieldEditCaseNumber.Text		= "(pending)";

			labelEditElapsedTime.Text			= CurrentCase.ElapsedTime.FieldLabel + ": ";
			fieldEditElapsedTime.Text			= CurrentCase.ElapsedTime.ToFriendlyString(MaxData.GetPortalCultureString(Page));
			
			// Product and category use the same system UDFs as the view panel. AssignUDFControls
			// wires their "..." buttons to the matching picker.
			MyUdf productUdf					= UdfManager.GetMyUdfByID(sysUdfDefList, 60028);
			labelEditProduct.Text				= CurrentCase.Product.FieldLabel + ": ";
			fieldEditProduct.Text				= productUdf.DisplayValue;
			AssignUDFControls(fieldEditProduct, btnEditProduct, productUdf.definition);

			MyUdf categoryUdf				= UdfManager.GetMyUdfByID(sysUdfDefList, 60025);
			labelEditCategory.Text			= CurrentCase.Category.FieldLabel + ": ";
			fieldEditCategory.Text			= categoryUdf.DisplayValue;
			AssignUDFControls(fieldEditCategory, btnEditCategory, categoryUdf.definition);

			labelEditSubject.Text			= CurrentCase.Subject.FieldLabel + ": ";
			fieldEditDefaultSubject.Text	= CurrentCase.Subject.Value;
			labelEditDescription.Text		= CurrentCase.Description.FieldLabel + ":";
			fieldEditDescription.Text		= CurrentCase.Description.Value;

			//Fill Key Field block
			KeyFields_Edit();
			
			labelEditType.Text				= CurrentCase.Type.FieldLabel + ":";
			BindList(fieldEditType,			CurrentCase.Type);
			labelEditOrigin.Text			= CurrentCase.Origin.FieldLabel + ":";
			BindList(fieldEditOrigin,		CurrentCase.Origin);
			labelEditStatus.Text			= CurrentCase.Status.FieldLabel + ":";
			// Only the default entry gets an extra blank status item, with value "0", so its
			// status can stay unset.
			BindList(fieldEditStatus,		CurrentCase.Status, this.IsDefaultCSEntry, "0");
			// BindList always leaves an item selected, either the matching value or an inserted
			// one, so SelectedItem is not null here.
			fieldReadOnlyStatus.Text		= fieldEditStatus.SelectedItem.Text;
			ApplyOnStatusChangeCode(fieldEditStatus);
			labelEditPriority.Text			= CurrentCase.Priority.FieldLabel + ":";
			BindList(fieldEditPriority,		CurrentCase.Priority);
			labelEditSeverity.Text			= CurrentCase.Severity.FieldLabel + ":";
			BindList(fieldEditSeverity,		CurrentCase.Severity);

			//Mark mandatory fields by *
			MarkIfMandatory(labelEditContact, CurrentCase.ContactName);
			MarkIfMandatory(labelEditCaseNumber, CurrentCase.CaseNumber);
			MarkIfMandatory(labelEditElapsedTime, CurrentCase.ElapsedTime);
			MarkIfMandatory(labelEditElapsedTime, CurrentCase.ElapsedTime);
			MarkIfMandatory(labelEditProduct, CurrentCase.Product);
			MarkIfMandatory(labelEditCategory, CurrentCase.Category);
			MarkIfMandatory(labelEditSubject, CurrentCase.Subject);
			MarkIfMandatory(labelEditDescription, CurrentCase.Description);
		
			// Must run after the status list is bound; it decides whether the dropdown or the
			// read-only status label is shown.
			DisplayReadOnlyFieldsInEditMode();
		}


		private void UDFsTab()
		{
			GlobalSetup();
			
			// Mirrors ActivitiesTab for the UDF iframe and also passes the page's show-blank-UDFs
			// flag.
			const string strScript = "<script language=javascript>var ifr = document.getElementById(\"ifrUDFs\"); if ( ifr ) ifr.src = \"{0}\"</script>";
			const string strTampUrl = "Tabs/UDFs.aspx?ShowBlank={0}&mode={1}&key={2}";
			string strMode	= (TabDialog.Mode == MaxTabbedDialogMode.edit ? "edit" : "view");
			// For example, edit mode with key "K 1" produces
			// Tabs/UDFs.aspx?ShowBlank=…&mode=edit&key=K+1, because UrlEncode turns spaces into
			// '+'.
			string strUrl	= String.Format(strTampUrl, MaxData.ShowBlankUdfsFlag(Page), strMode, Server.UrlEncode(CurrentCase.Key));
			string script	= String.Format(strScript, strUrl);
	
			// SwitchToUDFs and the failed-save path call this again, each time appending another
			// script literal.
			Controls.Add(new LiteralControl(script));
		}

		/// <summary>
		/// Set the onchange attribute of the Status of the Groupware Case Management portal to a JavaScript function
		/// (contained in the Case.js script library) to show/hide the Resolution/Billing subtab 
		/// when the the Status is changed to Resolved.
		/// </summary>
		/// <param name="oDropdown">DropDownList with the list of Statuses</param>
		private void ApplyOnStatusChangeCode(DropDownList oDropdown)
		{
			// Puts the values of the statuses that count as resolved into a client array built
			// inside the onchange handler. For values 5 and 7 it produces statuses_array entries
			// '5' and '7', followed by OnStatusChange ( this, statuses_array);.
			OptionList oStatusList = TabDialog.cscaseAccess.ReadStatusOptionListForResolve();
			String sHelpStatusesArray = "var statuses_array=new Array();";
			foreach (Option oOption in oStatusList)
			{
				sHelpStatusesArray += String.Format("statuses_array[statuses_array.length]='{0}';",oOption.FieldValue);
			}
			// The array declaration sits inside the handler text, so it is rebuilt each time the
			// status changes.
			String sOnchageCode = String.Format("{0}OnStatusChange ( this, statuses_array);",sHelpStatusesArray);
			oDropdown.Attributes.Add("onchange",sOnchageCode);
		}

		#endregion

		#region RESOLUTION/BILLING TAB methods

		private void ResBil_View()
		{
			GlobalSetup();
		
			// Fills the read-only resolution and billing panel; user keys and dates are turned
			// into display text through MaxData helpers.
			labelCloseDate.Text			= CurrentCase.ResolvedDate.FieldLabel + ":";
			fieldCloseDate.Text			= MaxData.ParseMxDateToDateTime(CurrentCase.ResolvedDate);
			labelClosedBy.Text			= CurrentCase.ResolvedBy.FieldLabel + ":";
			fieldClosedBy.Text			= MaxData.GetUserDisplayNameByKey(this.Page, userAccess, CurrentCase.ResolvedBy.Value);
			
			// labelNotes is a TextBox, so the solution note is shown as plain text without HTML
			// encoding.
			labelNotes.Text				= GetSolutionNote(CurrentCase);
			labelArticleNumber.Text		= CurrentCase.ArticleNumber.FieldLabel + ":";
			fieldArticleNumber.Text		= CurrentCase.ArticleNumber.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));
			labelArticleTitle.Text		= m_StrMgr.GetString(-1, "GEN_CS_TITLE");
			// Looks up the article from the edit-panel number box. On a match it sets the view
			// number and the encoded title.
			SetArticleTitle();
						
			labelBillingType.Text		= CurrentCase.FeeType.FieldLabel + ":";
			fieldBillingType.Text		= CurrentCase.FeeTypeName.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));
			labelBillableTime.Text		= CurrentCase.BillableTime.FieldLabel + ":";
			fieldBillableTime.Text		= CurrentCase.BillableTime.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));
			labelBillingRate.Text		= CurrentCase.BillingRate.FieldLabel + ":";
			fieldBillingRate.Text		= CurrentCase.BillingRate.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));
			labelCaseFee.Text			= CurrentCase.Fee.FieldLabel + ":";
			fieldCaseFee.Text			= CurrentCase.Fee.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));
		}
			
		private void ResBil_Edit()
		{
			labelEditCloseDate.Text		= CurrentCase.ResolvedDate.FieldLabel + ":";
			fieldEditCloseDate.Text		= "";
			fieldEditCloseTime.Text		= "";
			
			// The close date and time come from separate parts of ResolvedDate. Each part is
			// parsed with the server culture and shown in short form; an empty part leaves its box
			// blank.
			if (CurrentCase.ResolvedDate.DateValue != "")
				fieldEditCloseDate.Text	= System.DateTime.Parse(CurrentCase.ResolvedDate.DateValue.ToString()).ToShortDateString();
			if (CurrentCase.ResolvedDate.TimeValue != "")
				fieldEditCloseTime.Text	= System.DateTime.Parse(CurrentCase.ResolvedDate.TimeValue.ToString()).ToShortTimeString();

			labelEditClosedBy.Text		= CurrentCase.ResolvedBy.FieldLabel + ":";
			fieldEditClosedBy.Text		= MaxData.GetUserDisplayNameByKey(this.Page, userAccess, CurrentCase.ResolvedBy.Value);
			labelEditArticleNumber.Text	= CurrentCase.ArticleNumber.FieldLabel + ":";
			fieldEditArticleNumber.Text	= CurrentCase.ArticleNumber.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));
			labelEditArticleTitle.Text	= m_StrMgr.GetString(-1, "GEN_CS_TITLE");
			// By this point the edit article number box holds the case's number, so this lookup
			// uses the stored value.
			SetArticleTitle();
			// Opens the article browser as a modal window and returns true so that a postback
			// follows. btnBrowse_Click then picks up the chosen article key from session.
			btnBrowse.Attributes.Add("onclick",
					"\r\n\t\t\t\t\topenModalWindow_Gen(\"../KBase/CaseArticleBrowse.aspx\", " +
					"\r\n\t\t\t\t\t\t\t\t\t\twindow, " +
					"\r\n\t\t\t\t\t\t\t\t\t\t\"edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:632px;dialogHeight:560px; \");return true;" +
					"\r\n\t\t\t\t\t");
			// Both knowledgebase buttons work only for users with the knowledgebase read or
			// approver right.
			btnBrowse.Enabled			=TabDialog.CurrentUser.Rights.KnowledgeBaseRead.Value||TabDialog.CurrentUser.Rights.KnowledgeBaseApprover.Value;
			btnDetails.Enabled			=TabDialog.CurrentUser.Rights.KnowledgeBaseRead.Value||TabDialog.CurrentUser.Rights.KnowledgeBaseApprover.Value;

		}

		protected override void OnInit(EventArgs e)
		{
			// Handlers are attached before base.OnInit, so they are in place before the page
			// raises postback events.
			InitializeComponent();
			btnSubTabBI.Click			+= new EventHandler(SwitchToBasicInfo);
			btnResBil.Click				+= new EventHandler(SwitchToResBil);
			btnSubTabUDFs.Click			+= new EventHandler(SwitchToUDFs);
			btnSubTabActivities.Click	+= new EventHandler(SwitchToActivities);
			btnBrowse.Click				+= new EventHandler(btnBrowse_Click);
			btnDetails.Click			+= new EventHandler(btnDetails_Click);
			btnEditContact.Click		+= new EventHandler(btnEditContact_Click);
			ddKeyFields.SelectedIndexChanged+= new EventHandler(ddKeyFields_SelectedIndexChanged);
			ddEditKeyFields.SelectedIndexChanged+= new EventHandler(ddEditKeyFields_SelectedIndexChanged);
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
		}
		
		#endregion
		

		#region Client-Server interaction

		/// <summary>
		/// Refresh Basic Info panel depending on newly selected item of 
		/// selection list of key fields.
		/// </summary>
		/// <param name="sender">Reference to the object that initiated the event</param>
		/// <param name="e">Empty parameters for server event</param>
		private void ddKeyFields_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Stored so FillKeyFieldDropdown selects the same list on the next refresh.
			Session["LastSelectedKeyFieldList"] = ddKeyFields.SelectedValue;
			
			GlobalSetup();

			// The hidden client-code field is emptied; this handler does not write new `_auc`
			// calls into it.
			UdfCollectionCodeHolder.Value = "";
			// The UDF lists are read again for the current case key before the block is rebuilt,
			// because GlobalSetup read them with different arguments.
			udfDefList = dbRead.GetUdfDefList(CurrentCase.Key, true, false);		
			sysUdfDefList = dbRead.GetSysUdfDefList(CurrentCase.Key, true, false);		

			KeyFields_View();
			
			OnContentUpdate();
		}
		
		/// <summary>
		/// Refresh Basic Info panel depending on newly selected item of 
		/// selection list of key fields.
		/// </summary>
		/// <param name="sender">Reference to the object that initiated the event</param>
		/// <param name="e">Empty parameters for server event</param>
		private void ddEditKeyFields_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Same as the view handler but rebuilds the eight edit slots, which also resets
			// NumberOfKUDFsToShow.
			Session["LastSelectedKeyFieldList"] = ddEditKeyFields.SelectedValue;
			
			GlobalSetup();

			UdfCollectionCodeHolder.Value = "";
			udfDefList = dbRead.GetUdfDefList(CurrentCase.Key, true, false);		
			sysUdfDefList = dbRead.GetSysUdfDefList(CurrentCase.Key, true, false);		
			
			KeyFields_Edit();
			
			OnContentUpdate();
		}
		
		/// <summary>
		/// Return article problem resolution notes as a string.
		/// </summary>
		/// <param name="oCSCase">CSCase object that has the info</param>
		/// <returns>Article problem resolution notes as a string</returns>
		private string GetSolutionNote(CSCase oCSCase)
		{
			// Delegates to cscaseAccess, which produces the note text for the case.
			return TabDialog.cscaseAccess.GetSolutionNote(oCSCase);
		}
		
		/// <summary>
		/// Sets value for Article problem resolution notes from the string.
		/// </summary>
		/// <param name="oCSCase">CSCase object that has to be updated.</param>
		/// <param name="sSolutionNote">String data with problem resolution notes</param>
		private void SetSolutionNote(CSCase oCSCase, string sSolutionNote)
		{
			TabDialog.cscaseAccess.SetSolutionNote(oCSCase, sSolutionNote);
		}
		
		/// <summary>
		/// The four switch handlers each show exactly one of the panels and hide the other three,
		/// then restyle the sub-tab buttons through SelectSubTab.
		/// </summary>
		private void SwitchToBasicInfo(object sender, System.EventArgs e)
		{
			panelBasicInfo.Visible			= true;
			panelResBil.Visible				= false;
			panelViewUDFs.Visible			= false;
			panelActivities.Visible			= false;
			
			SelectSubTab();
			OnContentUpdate();
		}
			
		private void SwitchToResBil(object sender, System.EventArgs e)
		{
			panelBasicInfo.Visible			= false;
			panelActivities.Visible			= false;
			panelViewUDFs.Visible			= false;
			panelResBil.Visible				= true;
			
			SelectSubTab();
			OnContentUpdate();
			// The close-date controls are enabled according to the current status only after the
			// panel is shown.
			EnableFieldsForResBil();
		}
			
		private void SwitchToUDFs(object sender, System.EventArgs e)
		{
			panelBasicInfo.Visible			= false;
			panelResBil.Visible				= false;
			panelActivities.Visible			= false;
			panelViewUDFs.Visible			= true;

			SelectSubTab();
			// The UDF iframe source is set again whenever its sub-tab is opened.
			UDFsTab();
			OnContentUpdate();
		}
			
		private void SwitchToActivities(object sender, System.EventArgs e)
		{
			panelBasicInfo.Visible			= false;
			panelResBil.Visible				= false;
			panelViewUDFs.Visible			= false;
			panelActivities.Visible			= true;

			SelectSubTab();
			ActivitiesTab();
			OnContentUpdate();
		}
			
		private void SelectSubTab()
		{
			// Each button's style follows its own panel's visibility, so exactly one shows as
			// selected after any switch handler.
			btnResBil.CssClass				= panelResBil.Visible ? "subTabSelected" : "subTab";
			btnSubTabUDFs.CssClass			= panelViewUDFs.Visible ? "subTabSelected" : "subTab";
			btnSubTabBI.CssClass			= panelBasicInfo.Visible ? "subTabSelected" : "subTab";
			btnSubTabActivities.CssClass	= panelActivities.Visible ? "subTabSelected" : "subTab";
		}
		
		#endregion

		
		#region UI utility methods

		/// <summary>
		/// Bind dropdown list on edit mode
		/// </summary>
		private void BindList(DropDownList ddList, MxField field)
		{
			// Binds without the extra blank item.
			BindList(ddList, field, false, "");
		}
		
		
		private void BindList(DropDownList ddList, MxField field, bool bAddEmptyEntry, string sEmptyEntryValue)
		{
			// Options are sorted by display value before binding and then matched against the
			// field's current value.
			OptionList list = optAccess.ReadList(field);
			SortOptionList(ref list);
			
			string strCurrentValue = field.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));
			
			// String fields are matched on their raw value rather than their friendly text.
			if(field.GetType().Name.IndexOf("MxString") > -1)
				strCurrentValue = ((MxString)field).Value;
			
			ddList.DataSource=list;
			ddList.DataTextField = "DisplayValue";
			ddList.DataValueField = "FieldValue";
			ddList.DataBind();
			
			// Hack for adding empty entry
			if(bAddEmptyEntry)
				ddList.Items.Add(new ListItem("", sEmptyEntryValue));

			// The optional blank item is appended after DataBind, so it ends up last. For the
			// default entry, a current status of "0" therefore selects that blank item.
			ListItem item = ddList.Items.FindByValue(strCurrentValue);
			
			if(item != null)
				ddList.Items.FindByValue(strCurrentValue).Selected = true;
			else
			{
				// The current value is missing from the options, so it is inserted at the top and
				// selected. Its text is the user display name for that value, or empty when the
				// value is empty.
				string strValue = "";
				
				if( strCurrentValue != "")
				{
					strValue = MaxData.GetUserDisplayNameByKey(this.Page, userAccess, strCurrentValue);
				}

				ddList.Items.Insert(0, new ListItem(strValue, strCurrentValue));
				ddList.SelectedIndex = 0;
			}
		}
		
		
		private void BindField(Label label, TextBox textbox, MyUdf udf)
		{
			if(label != null)
			{
				// The label becomes the UDF name followed by ":".
				label.Text = udf.Name;
				label.Text += ":";
				label.CssClass		= "toolbar_text";
			}

			textbox.CssClass	= "toolbar_entry";
			textbox.Text		= "";
			
			// Without a definition the textbox stays empty and editable with the plain style.
			if(udf.definition != null)
			{
				if(udf.definition.Mandatory)
				{
					textbox.CssClass = "toolbar_entry_required";
				}
				
				textbox.Text = udf.DisplayValue;
				textbox.MaxLength = udf.definition.MaximumCharacters;
				// Max length and read-only state follow the definition. KeyFields_Edit then forces
				// read-only anyway.
				textbox.ReadOnly = !udf.definition.Modifiable;
			}
		}
		
		
		private void AssignUDFControls(TextBox kudfField, Button kudfFieldButton, UdfDefinition definition)
		{
			// Same picker choice as FlattenUDFControl, but the button stays visible, the textbox
			// is not restyled and no client code is registered.
			kudfFieldButton.CssClass = "button";
			kudfFieldButton.Width = Unit.Pixel(20);
			kudfFieldButton.Height = Unit.Pixel(18);
			kudfFieldButton.Text = "...";
			
			
			string eventHandler = "";
			
			if(definition !=null)
			{
				// Any non-zero DataType or a single-select definition uses the simple picker;
				// multi-select DataType 0 uses the table picker.
				if(definition.DataType!=0 || definition.SingleSelect)
				{
					eventHandler = "return ShowSimpleUDFValue('" 
						+ Server.UrlEncode(CurrentCase.Key) + "', '" 
						+ Server.UrlEncode(definition.Key) + "','edit','" 
						+ kudfField.ClientID + "');";
				}
				else
				{					
					eventHandler = "return ShowTableUDFValue('" 
						+ Server.UrlEncode(CurrentCase.Key) + "', '" 
						+ Server.UrlEncode(definition.Key) + "','edit','" 
						+ kudfField.ClientID + "');";
				}
				kudfFieldButton.Attributes.Add("onclick", eventHandler);
			}
		}
		#endregion


		#region UI Refreshing
		
		private void MarkIfMandatory(Label label, MxField field)
		{
			if(field.Mandatory)
				MarkLabelAsMandatory(label);
		}


		private void MarkIfMandatory(Label label, MyUdf udffield)
		{
			if (udffield.definition != null && udffield.definition.Mandatory)
				MarkLabelAsMandatory(label);
		}


		private void MarkLabelAsMandatory(Label label)
		{
			// Appends a red superscript asterisk as markup, relying on the Label rendering its
			// text unencoded.
			label.Text += "<sup><font color=red size=1>*</font></sup>";
		}
		#endregion


		#region View/Edit Forms handling - save case
		
		private void CopyStringField(MxString Field, string Value)
		{
			// A field that is not modifiable is left untouched and raises no error. Otherwise
			// length limits apply first, then the mandatory check, before the value is assigned.
			if(Field.Modifiable)
			{
				// For example, a maximum of 10 and a 12-character input throws "Subject: Too long
				// string [max length=10]."; SaveCase turns that into an alert.
				if( Field.MaximumCharacters < Value.Length)
				{
					throw new Exception(
						string.Format(Field.FieldLabel + ": Too long string [max length={0}].", 
						Field.MaximumCharacters));
				}
				if( Field.MinimumCharacters > Value.Length)
				{
					throw new Exception(
						string.Format(Field.FieldLabel + ": Too short string [min length={0}].", 
						Field.MinimumCharacters));
				}
				// Mandatory checks compare the trimmed text and are skipped for the default entry.
				// The length checks still apply to it.
				if( Field.Mandatory && Value.Trim()==string.Empty  && !IsDefaultCSEntry)
				{
					throw new Exception(
						"Field '" + Field.FieldLabel + "' is mandatory and cannot be empty.");
				}
				Field.Value = Value;
			}
		}

		
		private void CopyField(MxString field, TextBox tBox)
		{
			// The overloads differ only in where the text comes from: the textbox text, the
			// selected dropdown value, or the combo text.
			CopyStringField(field, tBox.Text);
		}


		private void CopyField(MxString field, DropDownList ddl)
		{
			CopyStringField(field, ddl.SelectedValue);
		}
			
		
		private void CopyField(MxString field, ComboBox mcmb)
		{
			CopyStringField(field, mcmb.Text);
		}
		
		
		private void CopyField(MxInteger field, DropDownList ddList)
		{
			// Convert.ToInt32 throws for a non-numeric selected value. The default entry's blank
			// status value "0" converts to 0.
			if(field.Modifiable)
				field.Value = Convert.ToInt32(ddList.SelectedValue);
		}


		private void CopyField(MxDouble field, TextBox tBox)
		{
			// Mandatory means the trimmed text must not be empty, except for the default entry.
			if(field.Modifiable)
			{
				if(field.Mandatory && tBox.Text.Trim() == string.Empty && !IsDefaultCSEntry)
				{
					throw new Exception("Field '" + field.FieldLabel + "' is mandatory and cannot be empty.");
				}

				// Any conversion failure, including empty text, is rethrown as a message naming
				// the field.
				try { field.Value = Convert.ToDouble(tBox.Text); }
				catch { throw new Exception("Cannot convert the content of " + field.FieldLabel + " to double."); }
			}
		}

		
		private void CopyField(MxDateTime field, TextBox tBox)
		{
			// Unlike the string and double variants, the mandatory check here runs even when the
			// field is not modifiable.
			if(field.Mandatory && tBox.Text.Trim() == string.Empty  && !IsDefaultCSEntry)
			{
				throw new Exception(
					"Field '" + field.FieldLabel + "' is mandatory and cannot be empty.");
			}

			try
			{
				if(field.Modifiable)
				{
					// The full text is tried first. If that fails and a space appears after the
					// first character, only the part before the first space is parsed. If that
					// fails too, the current time is used. Text with no such space leaves the
					// field unchanged.
					if(tBox.Text.Trim() != string.Empty)
					{
						try
						{
							field.Value = MaxData.ParseStringToMxDateTime(tBox.Text);
						}
						catch(Exception)
						{
							int nSpacePosition = tBox.Text.IndexOf(" ");
							if(0 < nSpacePosition)
							{
								try	{ field.Value = MaxData.ParseStringToMxDateTime(tBox.Text.Substring(0, nSpacePosition));}
								catch(Exception) { field.Value = MaxData.ParseStringToMxDateTime(System.DateTime.Now.ToString(MxDateTime.MxDateTimePattern)); }
							}
						}
					}
					else if ( field.FieldName.CompareTo("DeadlineDate") == 0 )
					{
						// Empty input clears only DeadlineDate; any other date field keeps its
						// previous value.
						field.Value = "";
					}
				}
			}
			catch(Exception e)
			{
				// Failures are shown as an alert but not rethrown, so the rest of the save
				// continues.
				ErrorLog("Cannot update " + field.FieldLabel
					+ ". Input: " + tBox.Text +".\r\n" + e);
			}
		}
		
			
		
		private void ErrorLog(string Message)
		{
            // Writes an inline alert script straight into the response. The message goes through
            // JsStringEscape so that it forms a valid double-quoted JavaScript string.
            Response.Write(
                new System.Text.StringBuilder("<script>alert (\"")
                    .Append(JsStringEscape(Message))
                    .Append("\");</script>")
                    .ToString());
		}

		private static string JsStringEscape(string value)
		{
			if (value == null)
				return "";
			System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
			foreach (char c in value)
			{
				switch (c)
				{
					case '\\': sb.Append("\\\\"); break;
					case '"': sb.Append("\\\""); break;
					case '\r': sb.Append("\\r"); break;
					case '\n': sb.Append("\\n"); break;
					case '<':
					case '>':
					case '&':
					case '\'':
					case '\u2028':
					case '\u2029':
						sb.Append("\\u").Append(((int)c).ToString("x4")); break;
					default:
						if (c < ' ')
							sb.Append("\\u").Append(((int)c).ToString("x4"));
						else
							sb.Append(c);
						break;
				}
			}
			return sb.ToString();
		}
		
		/// <summary>
		/// Looks up the article by the entered article number and shows its title.
		/// </summary>
		/// <returns>Returns the key of found article</returns>
		private string SetArticleTitle()				
		{
			// Looks up at most one article whose number equals the trimmed edit-box text. Returns
			// its key, or "" when no article is found or the lookup throws.
			Valraria.Data.ArticleAccess oArticleAccess = TabDialog.Master.CreateArticleAccess(TabDialog.LoginString);
			Valraria.Data.ArticleList oArticleList = null;
			
			try
			{
				oArticleList = oArticleAccess.ReadList(Search.EQ("ArticleNumber", fieldEditArticleNumber.Text.Trim()), 1);
			}
			catch
			{
				oArticleList = null;
			}
			if (oArticleList != null && oArticleList.Count > 0)
				{
					Valraria.Data.Article oArticle = oArticleList[0];
					// A match rewrites both number fields with the stored article number and sets
					// the encoded title. Without a match the previous title text stays as it was.
					fieldEditArticleNumber.Text = oArticle.ArticleNumber.Value;
					fieldArticleNumber.Text		= oArticle.ArticleNumber.Value;
					fieldArticleTitle.Text = Server.HtmlEncode(oArticle.Name.Value);
					return oArticle.Key;
				}
			return "";
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			// Does nothing unless the browse window left an article key in session.
			if(Session["__foundKB"] != null)
			{
				GlobalSetup();
				String __foundKB = Session["__foundKB"] as String;
				// The key is removed at once, so each chosen article is applied only once.
				Session.Remove("__foundKB");
				
				//Get the Article Number.
				Valraria.Data.ArticleAccess oArticleAccess = TabDialog.Master.CreateArticleAccess(TabDialog.LoginString);
				Valraria.Data.ArticleList oArticleList = null;
				try
				{
					oArticleList = oArticleAccess.ReadList(Search.KEY(__foundKB), 1);
				}
				catch
				{
					oArticleList = null;
				}
				if (oArticleList != null && oArticleList.Count > 0)
				{
					Valraria.Data.Article oArticle = oArticleList[0];
					// Only the number box is filled here; the title is found from that number on
					// later lookups.
					fieldEditArticleNumber.Text = oArticle.ArticleNumber.Value;
				}
				
				OnContentUpdate();
			}
		}

		private void btnDetails_Click(object sender, System.EventArgs e)
		{
			GlobalSetup();

			String __foundKB;
			// The details dialog opens only when the entered number resolves to an article, using
			// its URL-encoded key.
			if((__foundKB = SetArticleTitle()) != "")
			{
				jscript.openDialog(this.Page,
					"../KBase/contentArticleInfo.aspx?mode=edit&_key=" + Server.UrlEncode(__foundKB),
					700, 570);
			}

            OnContentUpdate();
		}
		
		
		private void SortOptionList(ref OptionList list)
		{
			// Lists with fewer than two options are left as they are.
			if(list == null || list.Count < 2)
				return;
				
			System.Collections.ArrayList arr = new System.Collections.ArrayList(list.Count);
			
			foreach(Option opt in list)
			{
				arr.Add(opt);
			}
		
			arr.Sort(new Valraria.External.Comparers.OptionsComparer());
			list.Clear();
			
			for(int i = 0; i < arr.Count; i++)
			{
				// The list is rebuilt with new Option objects holding only display and field
				// values, each created with 0 as its first argument.
				list.Add(new Option(0, ((Option)arr[i]).DisplayValue, ((Option)arr[i]).FieldValue));
			}
		}
		
		
		private void EnableFieldsForResBil()
		{
			// Without a selected status there is nothing to evaluate and the close-date controls
			// keep their current state.
			if(fieldEditStatus.SelectedItem == null)
				return;
			
			// The close date is editable when the selected status is a resolved one, or when
			// client script has set the hidden NewStatus field to "1".
			bool status = MaxData.IsAResolvedCSCaseStatus(this.Page, TabDialog.cscaseAccess, int.Parse(fieldEditStatus.SelectedItem.Value) ) || NewStatus.Value == "1";
			
			if(!status)
			{
				// For a status that is not resolved, the close date and time are cleared. SaveCase
				// skips the resolved date while its box is disabled.
				fieldEditCloseDate.Text = "";
				fieldEditCloseTime.Text = "";
			}

			// The calendar button and the two boxes are turned on and off together.
			fieldEditCloseDate.Enabled = status;
			fieldEditCloseTime.Enabled = status;

			spanCloseDateCalendarButton.Visible = status;
			
			EnsureGUIforEnabledFields(fieldEditCloseDate);
			EnsureGUIforEnabledFields(fieldEditCloseTime);
		}

		
		private void EnsureGUIforEnabledFields(WebControl fieldControl)
		{
			if(fieldControl.Enabled)
			{
				// Enabled boxes get the normal entry style; disabled ones get the white style.
				fieldControl.CssClass				= "toolbar_entry";
			}
			else
			{
				fieldControl.CssClass				= "toolbar_entry_white";
			}	
		}


		private void btnEditContact_Click(object sender, System.EventArgs e)
		{
			// The hidden key is "undefined" when the contact picker returned nothing, because
			// assigning undefined to an input value stores that text.
			if(fieldContactKeyHidden.Text != "" && fieldContactKeyHidden.Text!="undefined")
			{
				GlobalSetup();
				fieldEditContact.Text = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, fieldContactKeyHidden.Text));
			}		
		}

		/// <summary>
		/// Call this function to disable editing in edit mode where appropriate.
		/// </summary>
		private void DisplayReadOnlyFieldsInEditMode()
		{
            // The default-entry flag is recomputed here because this also runs on the failed-save
            // path without RefreshContent.
            IsDefaultCSEntry = CurrentCase.GetType().Name == "DefaultCSCaseEntry";

            bool bStatusEdit = CurrentCase.Status.Modifiable;
            fieldReadOnlyStatus.Visible = !bStatusEdit;
            fieldEditStatus.Visible = bStatusEdit;
		}

		#endregion

		#region ActionsFooter.MaxActionEnum Action handlers

		/// <summary>
		/// Handles the footer actions. Saving the case refreshes the content on success
		/// and keeps the dialog in edit mode on failure.
		/// </summary>
		/// <param name="Action">Action</param>
		/// <returns>Handled</returns>
		public override bool DoAction(ActionsFooter.MaxActionEnum Action)
		{
			// A successful save refreshes the panels and marks the dialog dirty before falling
			// through to the base handler. A failed save returns false without calling the base.
			switch (Action)
			{
				case (ActionsFooter.MaxActionEnum.SaveCase):
					if (SaveCase())
					{
						this.RefreshContent();
						TabDialog.Dirty = true;
					}
					else
					{
						// After a failed save the dialog is forced into edit mode and the panels
						// are re-shown. The user's input stays in the edit controls for
						// correction.
						TabDialog.Mode					= MaxTabbedDialogMode.edit;
						panelViewBasicInfo.Visible		= TabDialog.Mode == MaxTabbedDialogMode.view;
						panelViewResBil.Visible			= TabDialog.Mode == MaxTabbedDialogMode.view;
						panelEditBasicInfo.Visible		= TabDialog.Mode == MaxTabbedDialogMode.edit;
						panelEditResBil.Visible			= TabDialog.Mode == MaxTabbedDialogMode.edit;
						DisplayReadOnlyFieldsInEditMode();
						
						// The iframe scripts are emitted again because this path skips
						// RefreshContent.
						UDFsTab();
						ActivitiesTab();

						return false;
					}
					break;

				case (ActionsFooter.MaxActionEnum.EditCase):
					// Nothing is done here for this action; the base handler still runs.
					break;

				default:
					// Every other action rebuilds the content before passing the action to the
					// base handler.
					RefreshContent();
					break;
			}
			
			return base.DoAction(Action);
		}

		#endregion
		
		
		#region On Save Case

		/// <summary>
		/// Updates/saves the changes to the fields of Basic Info tab to the db tables.
		/// </summary>
		/// <returns>true if case values were saved successfully; false otherwise.</returns>
		private bool SaveCase()
		{
			// Validates the input, copies the edit controls into CurrentCase, persists the case,
			// then writes UDF changes. Any exception becomes an alert and a false result.
			try
			{
				// The UDF lists are then read again so that DoSaveUDF sees the current values and
				// update flags.
				GlobalSetup();
				//Fetch required global variables
				udfDefList = dbRead.GetUdfDefList(CurrentCase.Key, true, false);		
				sysUdfDefList = dbRead.GetSysUdfDefList(CurrentCase.Key, true, false);		

                // Recomputed so that the validations below, and the choice of save call, follow
                // the actual object type.
                IsDefaultCSEntry = CurrentCase.GetType().Name == "DefaultCSCaseEntry";

				// The product and category mandatory checks apply only to real cases, and they
				// test the displayed text rather than the UDF value.
				if(!IsDefaultCSEntry)
				{
					if(CurrentCase.Product.Mandatory && fieldEditProduct.Text == String.Empty)
						throw new Exception("Product field is mandatory and cannot be empty.");
					if(CurrentCase.Category.Mandatory && fieldEditCategory.Text == String.Empty)
						throw new Exception("Category field is mandatory and cannot be empty.");
					if(!ValidateAssignment())
						return false;
				}
				
				//Assign new given case properties if inputed
				if(fieldEditSubject.Visible)
					CopyField(CurrentCase.Subject, fieldEditSubject);
				else
					CopyField(CurrentCase.Subject, fieldEditDefaultSubject);
				// Each copy validates its field and may throw, which stops the save before
				// anything is persisted.
				CopyField(CurrentCase.Description, fieldEditDescription);
				CopyField(CurrentCase.Type,fieldEditType);
				CopyField(CurrentCase.Origin,fieldEditOrigin);
				CopyField(CurrentCase.Status,fieldEditStatus);
				CopyField(CurrentCase.Priority,fieldEditPriority);
				CopyField(CurrentCase.Severity,fieldEditSeverity);
				CopyField(CurrentCase.ArticleNumber, fieldEditArticleNumber);
				// The contact key changes only when the picker returned a real key.
				if(fieldContactKeyHidden.Text != String.Empty && fieldContactKeyHidden.Text != "undefined")
				CopyField(CurrentCase.ContactKey, fieldContactKeyHidden);
				
				if (fieldEditCloseDate.Enabled && fieldEditCloseDate.Text != "")
				{
					String dtdate;
					
					// The date and time boxes are joined with a space. An empty time leaves a
					// trailing space, which MaxData.ParseStringToMxDateTime receives as is.
					dtdate = fieldEditCloseDate.Text + " " + fieldEditCloseTime.Text;

					try
					{
						CurrentCase.ResolvedDate.Value= MaxData.ParseStringToMxDateTime(dtdate);					
					}
					catch
					{
						ErrorLog("Unable to convert " + CurrentCase.ResolvedDate.FieldLabel 
							+ " field. Please verify the input.");
						return false;
					}
				}
				
				// The default entry is stored against the logged-in user held in session, not
				// inserted as a case.
				if(IsDefaultCSEntry)
				{
					TabDialog.cscaseAccess.SetDefaultCSCaseEntry((DefaultCSCaseEntry)CurrentCase, ((User)Session["loggedInUser"]).Key);
				}
				else if(CurrentCase.CaseId.Value.Length == 0) //New Case
				{
					// A case without an id is inserted and added to the dialog's entry list.
					TabDialog.cscaseAccess.Insert(CurrentCase);
					TabDialog.AddEntryToList(CurrentCase.Key);
                    // The activities sub-tab is enabled only when the insert produced an id.
                    btnSubTabActivities.Enabled = CurrentCase.CaseId.Value.Length > 0 && !IsDefaultCSEntry;
				}
                //This is an existing case (Editting Existing Case)
				else
				{
					TabDialog.cscaseAccess.Update(CurrentCase);
				}
				
				// The saved case is read back so that the dialog holds the stored version.
				TabDialog.CurrentEntry = TabDialog.ReadEntry(CurrentCase.Key);
				TabDialog.CurrentEntryKey = CurrentCase.Key;
				
				// UDFs are written after the case is persisted and re-read, so they use its key.
				// An exception here still returns false even though the case itself is already
				// saved.
				DoSaveUDF();
			}
			catch(Exception Ex)
			{
				// Only the exception message reaches the alert.
				ErrorLog("Error while saving the case: " + Ex.Message);
				return false;
			}
				
			return true;
		}
		
		
		private bool ValidateAssignment()
		{
			return true;
		}
		
		
		private void DoSaveUDF()
		{
			// Each user UDF with a Field is handled by its UserInt bit flags in priority order:
			// NEW inserts, otherwise DELETE deletes, otherwise UPDATE updates. A value with NEW
			// and UPDATE both set is only inserted.
			if ( udfDefList != null )
			{
				foreach ( UdfDefinition def in udfDefList )
				{
					if ( def.Field == null )
						continue;
					if ( (def.UserInt & (int)UdfUpdateOperationEnum.NEW) > 0 )
					{
						eUdfAccess.Insert( def.Field, CurrentCase.Key );
					}
					else if (( def.UserInt & (int)UdfUpdateOperationEnum.DELETE) > 0 )
					{
						eUdfAccess.Delete( def.Field, CurrentCase.Key );
					}
					else if (( def.UserInt & (int)UdfUpdateOperationEnum.UPDATE) > 0 )
					{
						// On update, dropdown and multi-select values are always updated. An empty
						// calendar value or an empty value of any other type deletes the stored
						// value instead.
						bool bEmpty = false;
						switch (def.DataType)
						{
							case 0: //Dropdown
							case 2: //Multiselect
								break;
							
							case 1: //Calendar
								if (((MxDateTime)def.Field).Value == "")
									bEmpty = true;
								break;
							
							default:
								if (((MxString)def.Field).Value == "")
									bEmpty = true;								
								break;
						}					
						if (bEmpty)
						{
							eUdfAccess.Delete( def.Field, CurrentCase.Key );
						}
						else
						{
							eUdfAccess.Update( def.Field, CurrentCase.Key );
						}
					}
				}
			}
			
			if ( sysUdfDefList != null )
			{
				// System UDFs follow the same NEW-before-UPDATE order but are never deleted.
				foreach ( UdfDefinition def in sysUdfDefList )
				{
					if ( def.Field == null )
						continue;

					if ( (def.UserInt & (int)UdfUpdateOperationEnum.NEW) > 0 )
					{
						eUdfAccess.Insert( def.Field, CurrentCase.Key );
					}
					else if (( def.UserInt & (int)UdfUpdateOperationEnum.UPDATE) > 0 )
					{
						eUdfAccess.Update( def.Field, CurrentCase.Key );
					}
				}
			}
		}
		
		private void CheckMandatoryUDF()
		{
			if ( udfDefList != null )
			{
				foreach ( UdfDefinition def in udfDefList )
				{
					if ( def.Mandatory && def.Field == null && def.Modifiable  && !IsDefaultCSEntry)
					{
			            throw new Exception (m_StrMgr.GetString(-1, "MSG_EmptyMandatoryUDFs"));
					}
				}
			}
			
			if ( sysUdfDefList != null )
			{
				foreach ( UdfDefinition def in sysUdfDefList )
				{
					if ( def.Mandatory && def.Field == null && def.Modifiable  && !IsDefaultCSEntry)
					{
						throw new Exception (m_StrMgr.GetString(-1, "MSG_EmptyMandatoryUDFs"));
					}
				}
			}
		}


		#endregion

	}
}
