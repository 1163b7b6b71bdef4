/*
 * Renders and edits a customer-service case inside a tabbed dialog, covering basic information,
 * key user-defined fields, solution notes, a related knowledge-base article and billing. Page_Load
 * emits script variables for client IDs and, on first load, calls RefreshContent, which runs
 * GlobalSetup to choose or build the case and create the data-access objects, then fills the view
 * and the edit panels, with the dialog mode deciding which are visible. Several postback handlers
 * call GlobalSetup first because the case and access objects are rebuilt on every request.
 * DoAction routes Save to SaveCase, which copies the edit controls into the case, validates,
 * inserts or updates, and then writes the UDF lists held in session. Session carries the string
 * resource manager, the UDF lists, the chosen key-field list and search strings between requests.
 */
namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Text;
    using System.Collections;
    using HttpUtility = System.Web.HttpUtility;
    using MaxData = Valraria.Employee.MaxData;
    using Search = Valraria.Employee.Search;
    using Valraria.Data;
    using Valraria.Web.UI;
    using Valraria.Administrator;
    using Valraria.Portal.Shared;

    using System.Globalization;

    /// <summary>
    ///		Basic information, solution and billing content of the case dialog.
    /// </summary>
    public class CaseBasicInfo : MaxCaseContentControl
    {
        /// <summary>
        /// Status values compared as strings by ValidateAssignment, both against the status
        /// dropdown's selected value and against the case's stored Status.
        /// </summary>
        const string CASESTATUS_ASSIGNED = "57998";
        const string CASESTATUS_UNASSIGNED = "57999";

        /// <summary>
        /// UDF type ids used to find the product and category entries in the system UDF list
        /// through UdfManager.GetMyUdfByID, both for display and for the values passed to Insert
        /// and Update.
        /// </summary>
        const int UDF_TYPE_PRODUCT = 60028;
        const int UDF_TYPE_CATEGORY = 60025;

        /// <summary>
        /// Typed view of the request profile; the cast throws InvalidCastException if the
        /// configured profile is not a DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        /// <summary>
        /// Hides the inherited ApplicationInstance with a version cast to the application's global
        /// type, so members of that class can be reached without a cast at each use.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }

        }

        #region UI fields
        /// <summary>
        /// Receives the script literals added by Page_Load; these must be added again on every
        /// request because dynamically added controls are not restored on postback.
        /// </summary>
        protected PlaceHolder ScriptPlaceHolder;

        /// <summary>
        /// Written by KeyFields_Edit with the count of key-field slots that were filled, from 0 to
        /// 8, and exposed to client script through Page_Load.
        /// </summary>
        protected HtmlInputHidden NumberOfKUDFsToShow;
        /// <summary>
        /// Receives the accumulated _auc(...) calls at the end of RefreshContent; the key-field
        /// dropdown handlers clear it before rebuilding the rows.
        /// </summary>
        protected HtmlInputHidden UdfCollectionCodeHolder;

        /// <summary>
        /// This field stores information about if the Case's 
        /// status was changed to a resolved status. If it was / is, 
        /// the Resolved By field and the Resolved Date field will be set.
        /// </summary>
        protected HtmlInputHidden NewStatus;

        /// <summary>
        /// Carries the chosen contact key: BasicInfo_Edit seeds it from the case, the contact
        /// picker's onclick overwrites it in the browser, and btnEditContact_Click and SaveCase
        /// read it back.
        /// </summary>
        protected HtmlInputHidden SelectedContactKey;

        // Tabs
        protected System.Web.UI.WebControls.Button btnSubTabBI;
        /// <summary>
        /// Enabled only for users with the UdfRead right, set in SecurityAccess.
        /// </summary>
        protected System.Web.UI.WebControls.Button btnSubTabUDFs;
        protected System.Web.UI.WebControls.Button btnResBil;

        //View Controls
        protected Label labelCompany;
        protected Label fieldCompany;
        protected Label labelContact;
        protected Label fieldContact;
        protected Label labelNumber;
        protected Label fieldNumber;
        protected Label labelElapsedTime;
        protected Label fieldElapsedTime;
        protected Label labelSubject;
        protected Label fieldSubject;
        protected Label labelProduct;
        protected Label fieldProduct;
        protected Label labelCategory;
        protected Label fieldCategory;
        protected Label labelDescription;
        protected Label fieldDescription;
        protected Label lblKeyFieldsLabel;
        /// <summary>
        /// Selects which key-field list is shown in view mode; a change posts back to
        /// ddKeyFields_SelectedIndexChanged, which also stores the choice as the user's setting.
        /// </summary>
        protected DropDownList ddKeyFields;
        protected Label labelKeyFields;
        protected Label labelCaseDetails;
        protected Panel panelViewBasicInfo;

        //Edit Controls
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
        protected Label labelEditSubject;
        /// <summary>
        /// Holds a copy of the subject text; the spell checker is pointed at this hidden field
        /// together with the description.
        /// </summary>
        protected HtmlInputHidden hiddenSubjectMirror;
        /// <summary>
        /// Subject combo box; GlobalSetup makes it visible and hides fieldEditSubject for new
        /// cases, and SaveCase reads whichever of the two is visible.
        /// </summary>
        protected MaxCombo2 fieldEditDefaultSubject;

        protected Label labelEditProduct;
        protected TextBox fieldEditProduct;
        protected Button btnEditProduct;
        protected Label labelEditCategory;
        protected TextBox fieldEditCategory;
        protected Button btnEditCategory;
        protected Label labelEditDescription;
        protected TextBox fieldEditDescription;
        protected Label lblEditKeyFieldsLabel;
        protected DropDownList ddEditKeyFields;
        protected Label labelEditKeyFields;

        /// <summary>
        /// Eight fixed key-field slots; KeyFields_Edit finds them by composed IDs ("kudfLabel"+i,
        /// "kudf"+i+"fld", "kudf"+i+"btn"), so the names and the count of eight must stay in step
        /// with that loop.
        /// </summary>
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

        protected Label labelEditQueue;
        protected DropDownList fieldEditQueue;
        protected Label labelEditType;
        protected DropDownList fieldEditType;
        protected Label labelEditReason;
        protected DropDownList fieldEditReason;
        protected Label labelEditOrigin;
        protected DropDownList fieldEditOrigin;

        /// <summary>
        /// The label of the date that will appear on the left side of the Fullowup by control.
        /// </summary>
        protected Label labelEditFollowUpBy;

        /// <summary>
        /// Its text is copied into DeadlineDate by SaveCase, and its client ID is published as the
        /// followUpByField script variable.
        /// </summary>
        protected MaxDatePicker fieldEditFollowUpBy;

        /// <summary>
        /// The row is hidden for the default case entry
        /// </summary>
        protected HtmlTableRow trFollowUpBy;

        protected Label labelEditStatus;
        /// <summary>
        /// Its onchange runs the resolved-status script built by ApplyOnStatusChangeCode, and its
        /// selected value is parsed with int.Parse in EnableFieldsForResBil and SaveCase, so every
        /// item value must be numeric.
        /// </summary>
        protected DropDownList fieldEditStatus;
        /// <summary>
        /// Shown in place of fieldEditStatus when the case's Status field is not modifiable; see
        /// DisplayReadOnlyFieldsInEditMode.
        /// </summary>
        protected Label fieldReadOnlyStatus;
        protected Label labelEditOwner;
        protected DropDownList fieldEditOwner;

        protected Label labelEditAssignedTo;
        protected DropDownList fieldEditAssignedTo;
        /// <summary>
        /// Shown in place of fieldEditAssignedTo when the AssignedTo field is not modifiable.
        /// </summary>
        protected Label fieldReadOnlyAssignedTo;

        protected Label labelEditPriority;
        protected DropDownList fieldEditPriority;
        protected Label labelEditSeverity;
        protected DropDownList fieldEditSeverity;

        protected Panel panelEditBasicInfo;

        //Tab content
        protected Panel panelBasicInfo;
        protected Panel panelViewUDFs; //Tab content host
        protected Panel panelViewResBil;

        //Solution/billing View controls
        protected Label labelCloseDate;
        protected Label fieldCloseDate;
        protected Label labelClosedBy;
        protected Label fieldClosedBy;
        /// <summary>
        /// Text box that shows the solution note in view mode; ResBil_View fills it from the case
        /// access layer.
        /// </summary>
        protected TextBox labelNotes;

        //Solution/billing View controls
        protected HtmlGenericControl headerKB;
        protected Label labelArticleNumber;
        protected Label fieldArticleNumber;
        protected Label labelArticleTitle;
        protected Label fieldArticleTitle;
        protected HtmlTable tblKB;

        protected Label labelBillingType;
        protected Label fieldBillingType;
        protected Label labelBillableTime;
        protected Label fieldBillableTime;
        protected Label labelBillingRate;
        protected Label fieldBillingRate;
        protected Label labelCaseFee;
        protected Label fieldCaseFee;

        //Solution/billing Edit controls
        protected Label labelEditCloseDate;
        protected Label labelEditClosedBy;
        protected TextBox fieldEditClosedBy;
        protected TextBox fieldEditSolutionNotes;

        protected Label labelEditArticleNumber;
        protected TextBox fieldEditArticleNumber;
        protected Label labelEditArticleTitle;
        protected TextBox fieldEditArticleTitle;
        protected Button btnBrowse;
        protected Button btnDetails;

        /// <summary>
        /// Plain subject box used for existing cases; SaveCase copies from it only while it is
        /// visible.
        /// </summary>
        protected TextBox fieldEditSubject;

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

        //global bottom buttons
        protected System.Web.UI.WebControls.Button btnEdit;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnCancel;

        protected MaxDatePicker fieldEditCloseDate;
        /// <summary>
        /// Close time, kept apart from the date picker; SaveCase joins the two with a space before
        /// parsing them as one date-time value.
        /// </summary>
        protected TextBox fieldEditCloseTime;

        /// <summary>
        /// Localized headings filled by SetInterfaceStrings during OnInit and pushed into the
        /// markup by its DataBind call.
        /// </summary>
        protected string interfaceStringCaseDescription = "";
        protected string interfaceStringKeyFldFor = "";
        protected string interfaceStringCaseDetails = "";
        protected string interfaceStringCaseClosureInfo = "";
        protected string interfaceStringSolutionNotes = "";
        protected string interfaceStringRelatedKBArt = "";
        protected string interfaceStringBilling = "";

        #endregion UI fields

        /// <summary>
        /// Accumulates one _auc("key","id") call per rendered key field; it is copied into
        /// UdfCollectionCodeHolder at the end of RefreshContent.
        /// </summary>
        private string g_sUdfClientCode = "";

        private StrResourceMgr m_StrResMgr;
        /// <summary>
        /// The case being shown or edited; GlobalSetup sets it and SaveCase replaces it with a
        /// fresh read after a successful save.
        /// </summary>
        private Valraria.Data.CSCase currentCase;
        /// <summary>
        /// Solution note taken from the user's default case entry; set only when a new case is
        /// being created and used by ResBil_Edit when the case has no positive RecordId.
        /// </summary>
        private string sDefaultSolutionNote;
        /// <summary>
        /// Article linked by the case's article number, or null when there is none or it could not
        /// be read; EnableArticleButtons and SetArticleTitle depend on it.
        /// </summary>
        private Article currentCaseArticle;
        /// <summary>
        /// Makes GlobalSetup idempotent within one request; since the control is rebuilt per
        /// request, setup runs again on every postback.
        /// </summary>
        private bool globalSetupIsDone;
        /// <summary>
        /// True when the edited object is the user's default case entry, detected by runtime type
        /// name; it relaxes mandatory checks and changes how the entry is saved.
        /// </summary>
        private bool IsDefaultCSEntry;
        /// <summary>
        /// Session key under which DoSaveUDF finds the case's UDF list; sysUdfDefListSessionID is
        /// the same key with "_sys" appended, for the system UDF list.
        /// </summary>
        private string UDFSessionID;
        private string sysUdfDefListSessionID;
        private UdfDefinitionList udfDefList;
        private UdfDefinitionList sysUdfDefList;
        private UdfAccess eUdfAccess;
        private DetailFieldAccess dfUdfAccess;
        private UserAccess userAccess;
        private AbEntryAccess abEntryAccess;
        private OptionAccess optAccess;
        private DBRead dbRead;

        /// <summary>
        /// Reads the string resource manager from session, so it throws if that entry is missing.
        /// Called from OnInit, it localizes headings, sub-tab and article button texts, and hides
        /// the KB header and table when the edition has no knowledge base.
        /// </summary>
        void SetInterfaceStrings()
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            interfaceStringCaseDescription = m_StrResMgr.GetString(-1, "GEN_CS_CASE_DESCRIPTION");
            interfaceStringKeyFldFor = m_StrResMgr.GetString(-1, "FLD_CS_KEY_FLD_FOR");
            interfaceStringCaseDetails = m_StrResMgr.GetString(-1, "GEN_CS_CASE_DETAILS");
            interfaceStringCaseClosureInfo = m_StrResMgr.GetString(-1, "GEN_CS_CASE_CLOSURE_INFO");
            interfaceStringSolutionNotes = m_StrResMgr.GetString(-1, "GEN_CS_SOLUTION_NOTES");
            // RelatedKBArt
            if ( Editions.isKnowledgeBaseAvailable(Session) )
                interfaceStringRelatedKBArt = m_StrResMgr.GetString(-1, "GEN_CS_RELATED_KB_ART");
            else 
            {
                headerKB.Visible = false;
                tblKB.Visible = false;
            }
            interfaceStringBilling = m_StrResMgr.GetString(-1, "GEN_CS_BILLING");

            // Tabs
            btnSubTabBI.Text = m_StrResMgr.GetString(-1, "GEN_CS_BASIC_INFO");
            btnSubTabUDFs.Text = m_StrResMgr.GetString(-1, "GEN_CS_UDF_FLD");
            // The resource text is decoded because Button.Text is HTML-encoded again when
            // rendered, which would otherwise show entity text literally.
            btnResBil.Text = Server.HtmlDecode(m_StrResMgr.GetString ( -1, "GEN_CS_SOLU_INFO_BILLING" ));

            btnBrowse.Text = m_StrResMgr.GetString ( -1, "GEN_CS_BROWSE" );
            btnDetails.Text = m_StrResMgr.GetString ( -1, "GEN_CS_DETAIL" );

            // Evaluates the data-binding expressions in the control's markup, which is how the
            // interfaceString fields reach the page.
            DataBind();
        }

        /// <summary>
        /// Runs on every request: republishes client IDs for client script, hides the follow-up row
        /// for the default entry, arranges the close button for new cases, and loads content only
        /// on the first request.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

            // Client IDs are generated by naming containers, so the server publishes them as
            // global script variables for the dialog's scripts to use.
            ScriptPlaceHolder.Controls.Add(new LiteralControl("<script language=\"JavaScript\">var followUpByField=\"" + fieldEditFollowUpBy.ClientID + "\"</script>"));
            ScriptPlaceHolder.Controls.Add(new LiteralControl("<script language=\"JavaScript\">var CloseDateField=\"" + fieldEditCloseDate.ClientID + "\"</script>"));
            ScriptPlaceHolder.Controls.Add(new LiteralControl("<script language=\"JavaScript\">var ClosedByField=\"" + fieldEditClosedBy.ClientID + "\"</script>"));
            ScriptPlaceHolder.Controls.Add(new LiteralControl("<script language=\"JavaScript\">var CaseFeeField=\"" + fieldEditCaseFee.ClientID + "\"</script>"));
            ScriptPlaceHolder.Controls.Add(new LiteralControl(SessionVars.ClientIDDeclaration(NumberOfKUDFsToShow)));
            ScriptPlaceHolder.Controls.Add(new LiteralControl(SessionVars.ClientIDDeclaration(NewStatus)));
            ScriptPlaceHolder.Controls.Add(new LiteralControl(SessionVars.ClientIDDeclaration(UdfCollectionCodeHolder)));
            ScriptPlaceHolder.Controls.Add(new LiteralControl(SessionVars.ClientIDDeclaration(fieldDescription)));
            ScriptPlaceHolder.Controls.Add(new LiteralControl(SessionVars.ClientIDDeclaration(fieldEditDescription)));
            ScriptPlaceHolder.Controls.Add(new LiteralControl(SessionVars.ClientIDDeclaration(fieldEditArticleNumber)));
            ScriptPlaceHolder.Controls.Add(new LiteralControl(SessionVars.ClientIDDeclaration(fieldEditArticleTitle)));
            ScriptPlaceHolder.Controls.Add(new LiteralControl(SessionVars.ClientIDDeclaration(fieldEditProduct)));
            ScriptPlaceHolder.Controls.Add(new LiteralControl(SessionVars.ClientIDDeclaration(fieldEditCategory)));
            ScriptPlaceHolder.Controls.Add(new LiteralControl(SessionVars.ClientIDDeclaration(btnDetails)));
            ScriptPlaceHolder.Controls.Add(new LiteralControl(SessionVars.ClientIDDeclaration(fieldEditDefaultSubject)));
            ScriptPlaceHolder.Controls.Add(new LiteralControl(SessionVars.ClientIDDeclaration(hiddenSubjectMirror)));

            // When editing the default case entry the follow-up row is hidden, because a default
            // entry has no own deadline to set.
            if( TabDialog.CurrentEntry != null )
            {
                if( MaxData.IsDefaultEntry(TabDialog.CurrentEntry) )
                {
                    trFollowUpBy.Visible = false;
                }
            }
            
            TabDialog.HideActionsFooter();

            // if there is no current entry or it is a new entry, ask for confirmation on close and set the 
            // close button behavior from the connected tabbed dialog to save and close
            if( TabDialog.CurrentEntry == null || TabDialog.CurrentEntry.CaseId.Value.Length == 0 )
            {
                // In LeaveCaseMainDialog mode the close button keeps the dialog's own behavior;
                // otherwise it asks ConfirmClose and passes "save" along with the script.
                if( TabDialog.CurrentNewEntryMode != MaxTabbedCaseDialogNewEntryMode.LeaveCaseMainDialog )
                {
                    TabDialog.ClearCloseButtonOnClick();
                    string sOnClickAction = "return ConfirmClose();";

                    TabDialog.SetCloseButtonOnClick(sOnClickAction, "save");
                }
            }


            // On postbacks the controls keep their values from view state, and event handlers or
            // DoAction refresh only what they change.
            if( false == IsPostBack )
            {
                RefreshContent();
            }
        }

        /// <summary>
        /// Builds the per-request state everything else reads: the case, the access objects, the
        /// UDF session keys and the panel visibility. Throws UnavailableEntryException when no case
        /// can be produced, and must run before any method that touches currentCase.
        /// </summary>
        private void GlobalSetup()
        {
            if ( globalSetupIsDone )
                return;
            globalSetupIsDone = true;

            // Insert mode is shown as view mode
            if ( TabDialog.Mode == MaxTabbedDialogMode.Insert )
                TabDialog.Mode = MaxTabbedDialogMode.View;

            currentCase = TabDialog.CurrentEntry;

            // Accesses
            eUdfAccess = TabDialog.Master.CreateUdfAccess ( TabDialog.LoginString );
            Trace.Write ( "eUdfAccess created" );
            dfUdfAccess = TabDialog.Master.CreateDetailFieldAccess ( TabDialog.LoginString );
            Trace.Write ( "dfUdfAccess created" );
            // set to Portal culture
            eUdfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this.Page));

            optAccess = TabDialog.Master.CreateOptionAccess ( TabDialog.LoginString );
            // The sorted user list is seeded from the session cache and written back, so later
            // requests reuse it.
            optAccess.SetSortedUserList ( Session["__optionAccessUserCache"] );
            Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();
            Trace.Write ( "optAccess created" );
            userAccess = TabDialog.Master.CreateUserAccess ( TabDialog.LoginString );
            Trace.Write ( "userAccess created" );
            abEntryAccess = TabDialog.Master.CreateAbEntryAccess ( TabDialog.LoginString );
            Trace.Write ( "abEntryAccess created" );
            
            // Create new entry
            if ( currentCase == null || currentCase.CaseId.Value.Length == 0 )
            {
                // try to obtain the default values from the server
                Valraria.Data.DefaultCSCaseEntry dcsEntry = TabDialog.cscaseAccess.ReadDefaultCSCaseEntry(TabDialog.CurrentUser.Key);
                sDefaultSolutionNote = GetSolutionNote ( dcsEntry );
                // In this mode the default entry itself is edited, so SecurityAccess later sets
                // IsDefaultCSEntry to true.
                if( TabDialog.CurrentNewEntryMode == MaxTabbedCaseDialogNewEntryMode.LeaveCaseMainDialog )
                {
                    currentCase = dcsEntry;
                }
                else if( TabDialog.PreviousEntryKey!="" && TabDialog.PreviousEntryKey != null )
                {
                    // make sure that is a valid case creation
                    if ( Valraria.Employee.ObjectType.GetObjectType(TabDialog.PreviousEntryKey) == Valraria.Employee.ObjectType.Contact )
                    {
                        // Stops setup early, before panels, security and buttons are set; if
                        // TabDialog.CurrentEntry was null, RefreshContent then returns at its null
                        // check.
                        if( CheckIfContactsParentPublic(TabDialog.PreviousEntryKey) == false )
                        {
                            return;
                        }
                    }
                    // --End validation
                    currentCase = new Valraria.Data.CSCase( TabDialog.PreviousEntryKey, dcsEntry, TabDialog.cscaseAccess );
                    // Refresh field labels for the current address book

                    currentCase.SetFieldLabels( Session["CurrentAddressBookKey"].ToString() );
                    // A parent contact key passed to the dialog overrides the contact taken from
                    // the defaults.
                    if( TabDialog.ParentContactKey!= string.Empty && TabDialog.ParentContactKey!= null )
                    {
                        currentCase.ContactKey.Value = TabDialog.ParentContactKey;
                    }

                    // if there is no custom value for the Deadline date field - assign one
                    // so a close may be required for a new case
                    if( currentCase.DeadlineDate.ToString().Length == 0 )
                    {
                        // prepare time related calculations based on current user time preferences
                        TimeZoneHelper currentUserTimeZoneHelper = TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");
                        // get deadline date according to the time preference
                        currentCase.DeadlineDate.Value = TabDialog.cscaseAccess.GenerateDeadlineDateByResponseTimePreference(currentUserTimeZoneHelper.ConvertServerTimeToUserTime(DateTime.Now));
                    }
                    else
                    {
                        try 
                        {
                            // A stored deadline at exactly midnight is moved to 17:00 the same
                            // day, while one at 09:30 is kept; parse failures leave the value
                            // untouched.
                            DateTime deadlineDateTime = DateTime.Parse ( MaxData.ParseMxDateToDateTime(currentCase.DeadlineDate) );
                            if ( deadlineDateTime.Hour == 00 && deadlineDateTime.Minute == 00 && deadlineDateTime.Second == 00 )
                                deadlineDateTime = deadlineDateTime.AddHours ( 17 );

                            currentCase.DeadlineDate.Value = MaxData.ParseDateTimeToMxDateTime( deadlineDateTime );
                        }
                        catch
                        {
                        }
                    }
                    // When opened from an email, the session subject and body fill the case,
                    // trimmed with TrimLongString to three below each field's maximum (a
                    // 100-character field gets a limit of 97), with &nbsp; turned into spaces and
                    // the body stripped of leading and trailing CR, LF, tab and space.
                    string test_value = Request ["fromEmail"];
                    if ( (test_value != null || test_value != "") && test_value == "1" )
                    {
                        if ( Session["EmailSubject"] != null )
                        {
                            currentCase.Subject.Value = MaxData.TrimLongString ( Session["EmailSubject"].ToString(), currentCase.Subject.MaximumCharacters - 3 ).Replace ( "&nbsp;", " " );
                        }
                        if ( Session["EmailBody"] != null )
                        {
                            currentCase.Description.Value = MaxData.TrimLongString ( Session["EmailBody"].ToString(), currentCase.Description.MaximumCharacters - 3 ).Replace ( "&nbsp;", " " ).Trim ( "\r\n\t ".ToCharArray() );
                        }
                    }
                }
                else
                {
                    throw new UnavailableEntryException();
                }

                // Lets the access layer refresh which fields are mandatory for the newly built
                // case before the labels are marked.
                TabDialog.cscaseAccess.RefreshMandatoryFieldProperty(currentCase);
                fieldEditDefaultSubject.Visible = true;
                fieldEditSubject.Visible = false;
                if ( currentCase != null )
                {
                    // The dialog's current key follows the new case, so later reads and session
                    // keys use it.
                    TabDialog.CurrentEntryKey = currentCase.Key;
                }
            }


            if ( currentCase == null )
            {
                throw new UnavailableEntryException();
            }

            // An empty article number skips the read and leaves currentCaseArticle null.
            if ( currentCase.ArticleNumber.Value != string.Empty )
            {
                currentCaseArticle = ReadCaseArticle  ( currentCase.ArticleNumber.Value );
                Trace.Write ( "Article have been read" );
            }

            // The session key for the UDF lists is derived from the case key; DBRead is given it
            // so its reads and DoSaveUDF's writes share the same session entries.
            UDFSessionID = Valraria.Employee.Dialogs.UDF.UDFSessionID.DefineUDFSessionID ( currentCase.Key );
            sysUdfDefListSessionID = UDFSessionID + "_sys";
            dbRead = new DBRead ( this, TabDialog.Master, TabDialog.LoginString, UDFSessionID );
            Trace.Write ( "dbRead created" );

            Session["currentEntryKey"] = TabDialog.CurrentEntryKey;

            // Both view and edit panels are always filled; only their visibility follows the mode.
            panelViewBasicInfo.Visible = TabDialog.Mode == MaxTabbedDialogMode.View;
            panelViewResBil.Visible = TabDialog.Mode == MaxTabbedDialogMode.View;

            panelEditBasicInfo.Visible = TabDialog.Mode == MaxTabbedDialogMode.Edit;
            panelEditResBil.Visible = TabDialog.Mode == MaxTabbedDialogMode.Edit;

            // Runs after currentCase is known, because it also sets IsDefaultCSEntry, which the
            // later fill methods depend on.
            SecurityAccess();

            // The print tooltip follows whichever basic-info panel is visible.
            TabDialog.SetToolbarButtonTooltip("btnPrint", m_StrResMgr.GetString(-1, panelViewBasicInfo.Visible ? "GEN_CS_PRINT_DETAIL_REPORT_TOOLTIP" : "GEN_DIALOG_PRINT_COLUMN_REPORT_TOOLTIP" ));
            Trace.Write ( "SecurityAccess done" );

            btnEdit.Text = m_StrResMgr.GetString ( -1, "GEN_DIALOG_EDIT" );
            btnSave.Text = m_StrResMgr.GetString ( -1, "GEN_DIALOG_SAVE" );
            btnCancel.Text = m_StrResMgr.GetString ( -1, "GEN_DIALOG_CANCEL" );
            SetButtons();
        }

        /// <summary>
        /// Shows Edit outside edit mode and Save and Cancel inside it.
        /// </summary>
        private void SetButtons()
        {
            btnEdit.Visible = TabDialog.Mode != MaxTabbedDialogMode.Edit;
            btnSave.Visible = TabDialog.Mode == MaxTabbedDialogMode.Edit;
            btnCancel.Visible = TabDialog.Mode == MaxTabbedDialogMode.Edit;

            // when the content is still in insert mode set tho Close button for the
            // connected tabbed dialog to call the close function without any post 
            // back processing - since no save should be executed.
            if ( IsInsertMode() )
            {
                // For a new case Cancel closes the dialog in the browser and returns false, so no
                // postback and no save happen.
                btnCancel.OnClientClick = "doAction(ACTION.Close);return false;";
            }
        }

        /// <summary>
        /// Grants then withdraws rights: Edit is enabled first and disabled in view mode without
        /// the modify right; in edit mode Save needs the modify right for existing cases and the
        /// insert right for new ones. A user with insert but not modify keeps Save while creating a
        /// case and loses it while editing one.
        /// </summary>
        private void SecurityAccess()
        {
            System.Diagnostics.Debug.Assert ( TabDialog != null );
			TabDialog.EnableEditButton ();
            if ( TabDialog.Mode == MaxTabbedDialogMode.View && !TabDialog.CurrentUser.Rights.CustomerServiceModify.Value )
            {
                TabDialog.DisableEditButton();
                btnEdit.Enabled = false;
            }
            else if ( TabDialog.Mode == MaxTabbedDialogMode.Edit )
            {
                //enable content  and job buttons
                TabDialog.EnableSaveButton();

                //check user security
                if ( false == TabDialog.CurrentUser.Rights.CustomerServiceModify.Value && !IsInsertMode() )
                {
                    TabDialog.DisableSaveButton();
                }
                if ( false == TabDialog.CurrentUser.Rights.CustomerServiceInsert.Value && IsInsertMode() )
                {
                    TabDialog.DisableSaveButton();
                }
            }

            btnSubTabUDFs.Enabled = TabDialog.CurrentUser.Rights.UdfRead.Value;

            IsDefaultCSEntry = currentCase.GetType().Name == "DefaultCSCaseEntry";
        }

        /// <summary>
        /// The method returns true if the current entry is a new Customer Service Case
        /// </summary>
        /// <returns></returns>
        private bool IsInsertMode()
        {
            // A case with an empty CaseId has not been stored yet; with no case at all this throws
            // instead of guessing.
            if ( currentCase != null )
                return 0 == currentCase.CaseId.Value.Length;
            else
                throw new Exception ( "CurrentCase object is null." );
        }

        /// <summary>
        /// Order matters: GlobalSetup first, then the UDF lists, because the key-field rows and the
        /// product and category displays read from them; then view, edit and UDF tab content, and
        /// finally the collected client code and the rights check.
        /// </summary>
        public override void RefreshContent()
        {
            Trace.Write( "RefreshContent start point..." );

            base.RefreshContent();
            
			Trace.Write ( "Global setup start point..." );
            GlobalSetup();
            
            if( currentCase == null )
            {
                // Reached when GlobalSetup stopped early because the contact's parent check
                // failed.
                return;
            }

			TabDialog.HideDownloadButton ();
			TabDialog.DisableDownloadButton ();
			Trace.Write ( "Global setup done..." );


            //Read UDFs
            bool forceReading = (currentCase != null && currentCase.CreationDate.Value == string.Empty) || TabDialog.Mode == MaxTabbedDialogMode.View; // when current case object is not null but has empty creation date this is a new entry, so we need to force read the UDF list here
            // The default entry is also read afresh, so its UDF values are never taken from stale
            // session lists.
            if ( !forceReading && IsDefaultCSEntry )
                forceReading = true;
            PrepareUdfLists ( forceReading );
            Trace.Write ( "UDFs prepared..." );

            FillKeyFieldDropdown();
            Trace.Write ( "FillKeyFieldDropdown done..." );

            BasicInfo_View();
            Trace.Write ( "BasicInfo_View done..." );
            ResBil_View();
            Trace.Write ( "ResBil_View done..." );

            BasicInfo_Edit();
            Trace.Write ( "BasicInfo_Edit done..." );
            ResBil_Edit();
            Trace.Write ( "ResBil_Edit done..." );

            UDFsTab();
            Trace.Write ( "UDFsTab done..." );

            // Must run after every KeyFieldLine and FlattenUDFControl call of the request, since
            // those append to g_sUdfClientCode.
            UdfCollectionCodeHolder.Value = g_sUdfClientCode;

            // Repeats the view-mode rights check after content refresh so the edit button stays
            // disabled for users who may not modify cases.
            if ( TabDialog.Mode == MaxTabbedDialogMode.View && !TabDialog.CurrentUser.Rights.CustomerServiceModify.Value )
            {
                TabDialog.DisableEditButton();
                btnEdit.Enabled = false;
            }

            ManageSpellButtonInEditMode();
        }

        /// <summary>
        /// In edit mode the spell checker targets the visible panel's text controls, or is disabled
        /// when neither panel is visible; in view mode its state is left as it is.
        /// </summary>
        private void ManageSpellButtonInEditMode()
        {
            if ( TabDialog.Mode == MaxTabbedDialogMode.Edit )
            {
                if ( panelEditBasicInfo.Visible )
                {
                    EnableSpellButton( true );
                    // The spell checker takes a comma-separated list of client IDs; the subject is
                    // checked through its hidden mirror.
                    TabDialog.spell.ControlIdsToCheck = hiddenSubjectMirror.ClientID + "," + fieldEditDescription.ClientID;
                }
                else if ( panelEditResBil.Visible )
                {
                    EnableSpellButton( true );
                    TabDialog.spell.ControlIdsToCheck = fieldEditSolutionNotes.ClientID;
                }
                else
                {
                    EnableSpellButton( false );
                }
            }
        }

        /// <summary>
        /// The NoteModify right overrides the request. Both branches register their script under
        /// the same "enablespell" key, so if this runs twice in one request only the first
        /// registration is emitted.
        /// </summary>
        protected void EnableSpellButton(bool doEnable)
        {
            if (false == TabDialog.CurrentUser.Rights.NoteModify.Value) 
                doEnable = false;
            TabDialog.spell.PostBackOnOK = false;
            TabDialog.spell.Enabled = doEnable;
            TabDialog.spell.SpellButton.Enabled = doEnable;
            if (doEnable)
            {
                // Swaps the toolbar image to the enabled icon once the DOM is ready.
                Page.ClientScript.RegisterClientScriptBlock(Page.GetType(), "enablespell", 
                    string.Format(@"
                        $(function () {{ document.getElementById(""{0}"").childNodes[0].childNodes[0].src='{1}/images/TabbedDialogs/btn_toolbar_spelling.png'; }});
	                ", TabDialog.spell.ClientID, Request.ApplicationPath), true);
            }
            else
            {
                // Disabling also replaces the button's onclick with one that returns false; the
                // try block keeps a missing element from breaking the page's scripts.
                string s2 = string.Format(@"try {{ document.getElementById(""{0}"").childNodes[0].onclick = function () {{ return false; }};
                document.getElementById(""{0}"").childNodes[0].childNodes[0].src='{1}/images/TabbedDialogs/btn_toolbar_spelling_disable.png'; }} catch(e) {{ }}", TabDialog.spell.ClientID, Request.ApplicationPath);

                Page.ClientScript.RegisterClientScriptBlock(Page.GetType(), "enablespell", "$(function () { " + s2 + " });", true);
            }
        }

        /// <summary>
        /// With forceRead the extra UDF lists are cleared and the definitions reread instead of
        /// reused. For a new case in CreateCaseEntry mode, a forced read also loads the user's
        /// default-entry UDF values, except when the object being edited is the default entry
        /// itself.
        /// </summary>
        private void PrepareUdfLists ( bool forceRead )
        {
            if ( forceRead )
            {
                ClearAdditionalUdfLists();
            }

            if ( currentCase != null )
            {
                Trace.Write ( "UDF read prepared..." );
                udfDefList = dbRead.GetUdfDefList ( currentCase.Key, true, forceRead );
                Trace.Write ( "UDFs have been read..." );

                sysUdfDefList = dbRead.GetSysUdfDefList ( currentCase.Key, true, forceRead );
                Trace.Write ( "System UDFs have been read..." );
                if( TabDialog.CurrentNewEntryMode == MaxTabbedCaseDialogNewEntryMode.CreateCaseEntry )
                {
                    if( forceRead && !currentCase.GetType().Equals(typeof(Valraria.Data.DefaultCSCaseEntry) ) )
                    {
                        eUdfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this.Page));
                        eUdfAccess.LoadCurrentUserDefaultCSCaseEntryValues(ref udfDefList);
                        dfUdfAccess.LoadCurrentUserDefaultCSCaseEntryValues(ref sysUdfDefList);
                    }
                }
            }
            else
            {
                udfDefList = dbRead.GetUdfDefList ( "", true, false );
                sysUdfDefList = dbRead.GetSysUdfDefList ( "", true, false );
            }
        }

        /// <summary>
        /// The default entry has no key-field lists, so both selectors are hidden; otherwise the
        /// same option list is bound to the view and edit dropdowns.
        /// </summary>
        private void FillKeyFieldDropdown()
        {
            if ( IsDefaultCSEntry )
            {
                ddEditKeyFields.Visible = false;
                lblEditKeyFieldsLabel.Visible = false;
                return;
            }
            OptionList kList = TabDialog.cscaseAccess.ReadKeyFieldListList(currentCase);
            Valraria.Employee.MaxData.BindOptionList ( ddKeyFields, kList );
            Valraria.Employee.MaxData.BindOptionList ( ddEditKeyFields, kList );
            string newSelected = null;
            if ( null == newSelected )
                //Take UDF setting saved in database
                newSelected = TabDialog.cscaseAccess.ReadKeyFieldSettings();
            if ( null != newSelected && string.Empty != newSelected )
            {
                Session["LastSelectedKeyFieldList"] = newSelected;
                // A saved value missing from the list makes FindByValue return null or
                // SelectedValue throw; the catch then leaves the dropdown's default selection.
                try
                {
                    System.Web.UI.WebControls.ListItem aItem = ddKeyFields.Items.FindByValue(newSelected);
                    aItem.Selected = true;
                    ddEditKeyFields.SelectedValue = newSelected;
                }
                catch
                {
                }
            }

            // Both selectors go through HideEmptyDropDownList with the key-field label text and a
            // flag that is true when the user lacks the UdfRead right.
            User oUser = (User)Session["loggedInUser"];
            MaxContentControl.HideEmptyDropDownList(m_StrResMgr.GetString(-1, "FLD_CS_KEY_FLD_FOR"), lblKeyFieldsLabel, ddKeyFields, !oUser.Rights.UdfRead.Value);
            MaxContentControl.HideEmptyDropDownList(m_StrResMgr.GetString(-1, "FLD_CS_KEY_FLD_FOR"), lblEditKeyFieldsLabel, ddEditKeyFields, !oUser.Rights.UdfRead.Value);
        }

        /// <summary>
        /// Fills "Key fields" part in read mode of Case content area
        /// </summary>
        private void KeyFields_View()
        {
            if ( IsDefaultCSEntry )
                return;
            if ( TabDialog.Mode != MaxTabbedDialogMode.View )
                return;

            string result = "";

            UdfDefinitionList oUdfList = null;
            eUdfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this.Page));
            try
            {
                // One table row per definition, so a list with three definitions gives three rows;
                // an empty list shows the localized "no key fields" message instead.
                oUdfList = eUdfAccess.ReadKeyFieldList(ddKeyFields.SelectedValue);
                if ( oUdfList.Count > 0 )
                {
                    result = "<table style=\"table-layout:fixed\" width=\"100%\">";
                    foreach ( UdfDefinition oUdfDef in oUdfList )
                    {
                        result += KeyFieldLine ( oUdfDef, GetUDFValueFromSession(oUdfDef) );
                    }
                    result += "</table>";
                }
                else
                    result = string.Format ( "<div align=\"center\" style=\"padding:15px\">{0}</div>", m_StrResMgr.GetString ( -1, "MSG_NO_KEY_FIELDS" ) );
                // Assigned only when everything above succeeded; on an exception the label keeps
                // its previous text.
                labelKeyFields.Text = result;
            }
            catch
            {
                // leave it empty
            }

        }

        /// <summary>
        /// Fills "Key fields" part in edit mode of Case content area
        /// </summary>
        private void KeyFields_Edit()
        {
            if ( IsDefaultCSEntry )
                return;

            if ( TabDialog.Mode == MaxTabbedDialogMode.View )
                return;

            panelKeyFieldsEdit.Visible = true;

            UdfDefinitionList oUdfList = null;
            eUdfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this.Page));

            Label kudfLabel;
            TextBox kudfField;
            Button kudfFieldButton;
            // Clear all fields as they could be empty after UDF selection change
            int i;
            // Every one of the eight slots is reset to a single space, whatever the count shown
            // before.
            for ( i=0; i<8; i++ )
            {
                kudfLabel = (Label)panelKeyFieldsEdit.FindControl ( "kudfLabel" + i );
                kudfField = (TextBox)panelKeyFieldsEdit.FindControl ( "kudf" + i + "fld" );
                kudfFieldButton = (Button)panelKeyFieldsEdit.FindControl ( "kudf" + i + "btn" );

                kudfLabel.Text = " ";
                kudfLabel.Attributes.Remove("onclick");
                kudfField.Text = " ";
                kudfField.Attributes.Remove ("onfocus");
            }

            // Slots are filled in list order; a ninth definition finds no controls, the resulting
            // exception is swallowed, and the count stays at eight.
            int showing = 0;
            try
            {
                oUdfList = eUdfAccess.ReadKeyFieldList(ddEditKeyFields.SelectedValue);
                if ( oUdfList.Count > 0 )
                {
                    foreach ( UdfDefinition oUdfDef in oUdfList )
                    {
                        kudfLabel = (Label)panelKeyFieldsEdit.FindControl ( "kudfLabel" + showing );
                        kudfField = (TextBox)panelKeyFieldsEdit.FindControl ( "kudf" + showing + "fld" );
                        kudfFieldButton = (Button)panelKeyFieldsEdit.FindControl ( "kudf" + showing + "btn" );

                        MyUdf oUdf;
                        oUdf = new MyUdf ( oUdfDef );
                        oUdf.DisplayValue = GetUDFValueFromSession ( oUdfDef );
                        // Definitions with bit value 4 in UserInt are the ones SaveOneUDF deletes,
                        // so their slot shows an empty value.
                        if ( ( oUdfDef.UserInt & 4 ) > 0 )
                            oUdf.DisplayValue = "";

                        BindField ( kudfLabel, kudfField, oUdf );
                        // Wires the picker button and registers the field's client ID; see
                        // FlattenUDFControl.
                        FlattenUDFControl ( kudfLabel, kudfField, kudfFieldButton, oUdfDef );
                        //also prevent copy and paste
                        kudfField.Attributes ["readonly"] =  "readonly"; //Security Measure: prevent updating text in key fields not using popups/events

                        kudfLabel.Visible = true;
                        kudfField.Visible = true;
                        kudfFieldButton.Visible = true;
                        showing++;
                    }
                }
                else
                {
                    // With no key fields the whole edit panel is hidden and only the message is
                    // shown.
                    labelEditKeyFields.Text = string.Format ( "<div align=\"center\" style=\"padding:15px\">{0}</div>", m_StrResMgr.GetString ( -1, "MSG_NO_KEY_FIELDS" ) );
                    panelKeyFieldsEdit.Visible = false;
                }
            }
            catch
            {
            }

            // Published through a hidden field so client script knows how many slots are in use.
            NumberOfKUDFsToShow.Value = showing.ToString();
        }

        /// <summary>
        /// Formats the field through its portal-culture friendly string and delegates to the string
        /// overload.
        /// </summary>
        private string KeyFieldLine ( MxField field )
        {
            return KeyFieldLine ( field, field.ToFriendlyString(MaxData.GetPortalCultureString(this.Page)) );
        }

        /// <summary>
        /// Inserts the tag's markup without encoding, so checkboxes render as HTML, and turns
        /// checked="checked" into a bare checked attribute; only the label is encoded, with a red
        /// asterisk added for mandatory fields.
        /// </summary>
        private string KeyFieldLine( MxField field, HtmlTag tag )
        {
            if ( null== field )
                return "";

            string fieldLabel = Server.HtmlEncode(field.FieldLabel);
            if ( field.Mandatory )
                fieldLabel += "<sup><font color=red>*</font></sup>";
            fieldLabel += ":";

            string fieldValueData = tag.Code.Replace ( @"checked=""checked""", "checked" );

            return "<tr><td class=fieldLabel style=\"overflow:hidden\">" + fieldLabel + "</td><td class=fieldValue style=\"overflow:hidden\">" + fieldValueData + "</td></tr>";
        }


        /// <summary>
        /// Encodes both the label and the value, so the value is shown as plain text.
        /// </summary>
        private string KeyFieldLine( MxField field, string valueToDisplay )
        {
            if ( null== field )
                return "";

            string fieldLabel = Server.HtmlEncode(field.FieldLabel) + ":";
            string fieldValueData = Server.HtmlEncode(valueToDisplay);

            return "<tr><td class=fieldLabel>" + fieldLabel + "</td><td class=fieldValue>" + fieldValueData + "</td></tr>";
        }

        private string KeyFieldLine( string fieldLabel, string valueToDisplay )
        {
            fieldLabel = Server.HtmlEncode(fieldLabel);
            string fieldValueData = Server.HtmlEncode(valueToDisplay);

            return "<tr><td class=fieldLabel>" + fieldLabel + "</td><td class=fieldValue>" + fieldValueData + "</td></tr>";
        }
        /// <summary>
        /// Shows the definition's own field value and gives the cell a unique ID: FieldName "Serial
        /// No" with counter 3 becomes "kudfviewFldSerial_No3". The ID and the definition key are
        /// registered through AddUdfClientCode.
        /// </summary>
        private string KeyFieldLine ( UdfDefinition def )
        {
            string fieldValueData = "";
            string fieldValueDataElementId = "";
            string fieldLabel = "";

            if ( null== def )
                return "";

            fieldLabel = Server.HtmlEncode(def.FieldName) + ":";
            MxField pField = def.Field;
            if ( null != pField )
            {
                fieldValueData = Server.HtmlEncode(pField.ToFriendlyString(MaxData.GetPortalCultureString((this.Page))));
            }
            fieldValueDataElementId = "kudfviewFld" + def.FieldName + randomX++;
            fieldValueDataElementId = fieldValueDataElementId.Replace(' ', '_');
            AddUdfClientCode(def.Key, fieldValueDataElementId);
            return "<tr><td class=fieldLabel>" + fieldLabel + "</td><td class=fieldValue id=\"" + fieldValueDataElementId + "\">" + fieldValueData + "</td></tr>";
        }

        /// <summary>
        /// Like the definition-only overload, but takes the value from the caller and HTML-encodes
        /// the field name inside the element ID as well.
        /// </summary>
        private string KeyFieldLine ( UdfDefinition def, string valueToDisplay )
        {
            string fieldValueData = "";
            string fieldValueDataElementId = "";
            string fieldLabel = "";

            if ( null== def )
                return "";

            fieldLabel =  Server.HtmlEncode(def.FieldName) + ":";
            MxField pField = def.Field;
            fieldValueData =  Server.HtmlEncode(valueToDisplay);
            fieldValueDataElementId = "kudfviewFld" + Server.HtmlEncode(def.FieldName) + randomX++;
            fieldValueDataElementId = fieldValueDataElementId.Replace(' ', '_');
            AddUdfClientCode(def.Key, fieldValueDataElementId);
            return "<tr><td class=fieldLabel>" + fieldLabel + "</td><td class=fieldValue id=\"" + fieldValueDataElementId + "\">" + fieldValueData + "</td></tr>";
        }

        /// <summary>
        /// Counter that makes the key-field cell IDs unique within one render; it starts at zero on
        /// each request.
        /// </summary>
        private int randomX = 0;

        /// <summary>
        /// Turns a key-field text box into a click-to-edit field: the picker button starts hidden
        /// and appears through showUdfBtn on focus. Non-zero data types and single-select
        /// definitions use the simple value picker, the rest the table picker, and clicking the
        /// label runs the same handler as focusing the field.
        /// </summary>
        private void FlattenUDFControl ( Label kudfLabel, TextBox kudfField, Button kudfFieldButton, UdfDefinition definition )
        {
            kudfFieldButton.CssClass = "button";
            kudfFieldButton.Width = Unit.Pixel ( 20 );
            kudfFieldButton.Height = Unit.Pixel ( 20 );
            kudfFieldButton.Text = "...";
            kudfFieldButton.Attributes.Add ( "style", "display:none" );

            string onclickAttribute = "";
            if ( definition != null )
            {
                if ( definition.DataType != 0 || definition.SingleSelect == true )
                    onclickAttribute = @"return ShowSimpleUDFValue('" + Server.UrlEncode ( currentCase.Key ) + "', '" + Server.UrlEncode ( definition.Key ) + @"','edit','" + kudfField.ClientID + @"');";
                else
                    onclickAttribute = @"return ShowTableUDFValue('" + Server.UrlEncode ( currentCase.Key ) + "', '" + Server.UrlEncode ( definition.Key ) + @"','edit','" + kudfField.ClientID + @"');";
                AddUdfClientCode ( definition.Key, kudfField.ClientID );
                kudfFieldButton.Attributes.Add ( "onclick", onclickAttribute );
            }

            kudfField.Width = Unit.Pixel ( 165 );
            kudfField.Attributes.Add ( "onfocus", @"return showUdfBtn('" + kudfLabel.ClientID + @"','" + kudfField.ClientID + @"','" + kudfFieldButton.ClientID + @"');" );
            kudfField.Attributes.Add ( "style", "border:none;background:white;cursor:hand;" );

            // Must follow the onfocus assignment above, since it copies that attribute's value.
            kudfLabel.Attributes.Add ( "onclick", kudfField.Attributes ["onfocus"] );
            kudfLabel.Width = Unit.Pixel ( 110 );
            kudfLabel.ToolTip = kudfLabel.Text;

        }

        /// <summary>
        /// Fills the read-only basic-info panel. Product and category come from the system UDF
        /// list, so PrepareUdfLists must have run first.
        /// </summary>
        private void BasicInfo_View()
        {
            labelCompany.Text = Server.HtmlEncode(currentCase.ParentName.FieldLabel) + ":";
            fieldCompany.Text = Server.HtmlEncode(currentCase.ParentName.Value);

            labelContact.Text = Server.HtmlEncode(m_StrResMgr.GetString(-1,"FLD_CS_CONTACT_NAME"));
            // An empty contact name shows the localized "unassigned" text.
            if ( currentCase.ContactName.Value != "" )
            {
                fieldContact.Text = Server.HtmlEncode(currentCase.ContactName.Value);
            }
            else
            {
                fieldContact.Text = m_StrResMgr.GetString(-1,"FLD_CS_UNASSIGNED");
            }

            labelNumber.Text = Server.HtmlEncode(currentCase.CaseNumber.FieldLabel) + ": ";
            fieldNumber.Text = currentCase.CaseNumber.Value;
            labelElapsedTime.Text = Server.HtmlEncode(currentCase.ElapsedTime.FieldLabel) + ": ";
            fieldElapsedTime.Text = currentCase.ElapsedTime.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));

            MyUdf udfProduct = UdfManager.GetMyUdfByID ( sysUdfDefList, UDF_TYPE_PRODUCT );
            labelProduct.Text = Server.HtmlEncode(currentCase.Product.FieldLabel) + ":";
            // The shown text is trimmed to 40 characters while the tooltip keeps the full value.
            fieldProduct.Text = Server.HtmlEncode(MaxData.TrimLongString ( udfProduct.DisplayValue, 40 ));
            fieldProduct.ToolTip = ( udfProduct.DisplayValue );


            MyUdf udfCategory = UdfManager.GetMyUdfByID ( sysUdfDefList, UDF_TYPE_CATEGORY );
            labelCategory.Text = Server.HtmlEncode(currentCase.Category.FieldLabel) + ":";
            fieldCategory.Text = Server.HtmlEncode(MaxData.TrimLongString ( udfCategory.DisplayValue, 40 ));
            fieldCategory.ToolTip = ( udfCategory.DisplayValue );

            labelSubject.Text = Server.HtmlEncode(currentCase.Subject.FieldLabel) + ": ";
            fieldSubject.Text = Server.HtmlEncode(MaxData.TrimLongString ( currentCase.Subject.Value, 80 ));
            fieldSubject.ToolTip = currentCase.Subject.Value;


            labelDescription.Text = Server.HtmlEncode(currentCase.Description.FieldLabel) + ":";
            // Encoding runs before CRLF becomes <br>, so the inserted line breaks are not escaped.
            fieldDescription.Text =  Server.HtmlEncode(currentCase.Description.Value).Replace ( "\r\n", "<br>" );

            KeyFields_View();

            // The deadline is parsed with the invariant culture and shown in the current culture's
            // short date and time; an unparsable value shows nothing.
            string followupBy = "";
            if ( 0 < currentCase.DeadlineDate.Value.Length )
            {
                try
                {
                    DateTime dtemp = DateTime.Parse(currentCase.DeadlineDate.Value, CultureInfo.InvariantCulture);
                    followupBy = dtemp.ToShortDateString() + " " + dtemp.ToShortTimeString();
                }
                catch( Exception )
                {
                    followupBy = "";
                }
            }

            
            // Each detail is a two-cell row built from the record template; owner and assignee
            // keys are turned into display names through userAccess.
            string dataList = "<table width=\"100%\">";
            string record = "<tr><td>{0}:</td><td>{1}</td></tr>";
            dataList += string.Format ( record, currentCase.Queue.FieldLabel, Server.HtmlEncode(currentCase.QueueName.Value) );
            dataList += string.Format ( record, currentCase.Type.FieldLabel, Server.HtmlEncode(currentCase.TypeName.Value) );
            dataList += string.Format ( record, currentCase.Reason.FieldLabel, Server.HtmlEncode(currentCase.ReasonName.Value) );
            dataList += string.Format ( record, currentCase.Origin.FieldLabel, Server.HtmlEncode(currentCase.OriginName.Value) );
            dataList += string.Format ( record, currentCase.DeadlineDate.FieldLabel, followupBy );
            dataList += string.Format ( record, currentCase.Status.FieldLabel, Server.HtmlEncode(currentCase.StatusName.ToFriendlyString(MaxData.GetPortalCultureString(this.Page))) );
            dataList += string.Format ( record, currentCase.CaseOwner.FieldLabel, Server.HtmlEncode(MaxData.GetUserDisplayNameByKey (Page , userAccess, currentCase.CaseOwner.ToFriendlyString(MaxData.GetPortalCultureString(this.Page)))) );
            dataList += string.Format ( record, currentCase.AssignedTo.FieldLabel, Server.HtmlEncode(MaxData.GetUserDisplayNameByKey (Page , userAccess, currentCase.AssignedTo.ToFriendlyString(MaxData.GetPortalCultureString(this.Page)) ) ));
            dataList += string.Format ( record, currentCase.Priority.FieldLabel, currentCase.PriorityName.ToFriendlyString(MaxData.GetPortalCultureString(this.Page)) );
            dataList += string.Format ( record, currentCase.Severity.FieldLabel, currentCase.SeverityName.ToFriendlyString(MaxData.GetPortalCultureString(this.Page)) );
            dataList += "</table>";
            labelCaseDetails.Text = dataList;
        }

        /// <summary>
        /// Fills the edit panel: registers the showUdfBtn script once, fills company and contact
        /// with address-book fallbacks, wires the pickers, binds every option list, and marks
        /// mandatory labels unless editing the default entry.
        /// </summary>
        private void BasicInfo_Edit()
        { 
            //clientside listings (would have been easier server side, but not allowed due to the tabbing system)
            Trace.Write ( "Point 0" );
            // showUdfBtn takes the label, field and button IDs passed by the onfocus handler.
            // This script block is registered only once per
            // page under the key "UdfScript".
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "UdfScript", @"
							var prevUdfBtn = null;
							var prevUdfTxt = null;

							function showUdfBtn ( lblId, tbxId, btnId )
							{
								var tbx = document.getElementById (tbxId);
								var btn = document.getElementById (btnId);

								debug(tbxId);
								debug(btnId);

								if ( prevUdfBtn == btn )
									return false;

								if ( prevUdfBtn != null )
									prevUdfBtn.style.display = ""none"";

								if ( prevUdfTxt != null )
								{
									prevUdfTxt.style.border=""none"";
									prevUdfTxt.style.backgroundColor=""white"";
								}

								prevUdfBtn = btn;
								prevUdfTxt = tbx;

								btn.style.display = """";

								tbx.style.border=""inset 1"";
								tbx.style.backgroundColor=""#e2f2ff"";
								
								return false;
							}
					",true);

            //company
            labelEditCompany.Text = Server.HtmlEncode(currentCase.ParentName.FieldLabel)+ ":";
            // When the case holds only a parent key, the company name is read from the address
            // book.
            fieldEditCompany.Text = currentCase.ParentName.Value;
            if ( "" == fieldEditCompany.Text && currentCase.ParentKey != null && currentCase.ParentKey != string.Empty )
            {	
                AbEntryList oTempList = abEntryAccess.ReadList( Search.KEY(currentCase.ParentKey) );
                Trace.Write ( "Parent has been read" );
                if ( oTempList.Count > 0 )
                    fieldEditCompany.Text = MaxData.getEntryName(oTempList[0]);
            }
            // Trimming happens after encoding, so the 40-character limit counts entity text: "A&B"
            // counts as the seven characters of "A&amp;B".
            fieldEditCompany.Text =  MaxData.TrimLongString(Server.HtmlEncode(fieldEditCompany.Text), 40);

            //contact
            labelEditContact.Text = Server.HtmlEncode(m_StrResMgr.GetString(-1,"FLD_CS_CONTACT_NAME")) ?? "";
            fieldEditContact.Text = currentCase.ContactName.Value;
            // Limits the contact box to deletion; a new contact can be chosen only through the
            // picker.
            MaxData.AllowDeleteOnly(fieldEditContact);

            if ( "" == fieldEditContact.Text && currentCase.ContactKey.Value != null && currentCase.ContactKey.Value != string.Empty )
            {
                // If the stored contact can no longer be read, both the name and the key are
                // cleared so the case does not keep a dangling key.
                try
                {
                    fieldEditContact.Text  = MaxData.getEntryName( abEntryAccess.ReadList( Search.KEY(currentCase.ContactKey.Value) )[0] );
                    Trace.Write ( "Contact has been read" );
                }
                catch( Exception )
                {
                    fieldEditContact.Text = "";
                    currentCase.ContactKey.Value = "";
                }
            }
            SelectedContactKey.Value = currentCase.ContactKey.Value;
            // The picker's result goes into the hidden key field; returning true posts back to
            // btnEditContact_Click, while an empty result cancels the click.
            btnEditContact.Attributes.Add(
                "onclick",
                string.Format( "if ( (cntKey=openContactIndividualPicker('{1}'))!='') {{GBI('{0}').value = cntKey;return true;}} return false;", SelectedContactKey.ClientID, Server.UrlEncode(currentCase.ParentKey) )
            );
            

            //number
            labelEditCaseNumber.Text = Server.HtmlEncode(currentCase.CaseNumber.FieldLabel) + ": ";
            fieldEditCaseNumber.Text = currentCase.CaseNumber.Value;
            // A case not yet stored has no number, so the localized "pending" text is shown.
            if ( fieldEditCaseNumber.Text == string.Empty )
            {
                fieldEditCaseNumber.Text = m_StrResMgr.GetString(-1, "GEN_CS_PENDING");
            }

            labelEditElapsedTime.Text = Server.HtmlEncode(currentCase.ElapsedTime.FieldLabel) + ": ";
            fieldEditElapsedTime.Text = currentCase.ElapsedTime.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));
            if ( fieldEditElapsedTime.Text.Trim().Length == 0 )
            {
                fieldEditElapsedTime.Text = m_StrResMgr.GetString(-1, "GEN_CS_PENDING");
            }

            //product
            MyUdf udfProduct = UdfManager.GetMyUdfByID ( sysUdfDefList, UDF_TYPE_PRODUCT );
            MyUdf udfCategory = UdfManager.GetMyUdfByID ( sysUdfDefList, UDF_TYPE_CATEGORY );

            labelEditProduct.Text = Server.HtmlEncode(currentCase.Product.FieldLabel) + ": ";
            fieldEditProduct.Text = udfProduct.DisplayValue;
            // The product picker is also given the category field and definition, so a product
            // choice can update the category.
            AssignMasterUDFControls ( fieldEditProduct, btnEditProduct, udfProduct.definition, fieldEditCategory, udfCategory.definition );

            //category
            labelEditCategory.Text = Server.HtmlEncode(currentCase.Category.FieldLabel) + ": ";
            fieldEditCategory.Text = udfCategory.DisplayValue;
            AssignUDFControls ( fieldEditCategory, btnEditCategory, udfCategory.definition );

            //subject
            labelEditSubject.Text = Server.HtmlEncode(currentCase.Subject.FieldLabel) + ": ";
            fieldEditDefaultSubject.Text = currentCase.Subject.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));
            // Keeps the spell-check mirror in step with the subject shown in the combo box.
            hiddenSubjectMirror.Value = fieldEditDefaultSubject.Text;
            MaxData.BindOptionList ( fieldEditDefaultSubject, OptionListCache.ReadList(this.Page, optAccess, currentCase.Subject) );

            //description
            Trace.Write ( "Point 10" );
            labelEditDescription.Text = Server.HtmlEncode(currentCase.Description.FieldLabel) + ":";
            fieldEditDescription.Text = currentCase.Description.Value;

            Trace.Write ( "Pre-KeyFields done" );
            KeyFields_Edit();
            Trace.Write ( "KeyFields done" );
            labelEditQueue.Text = Server.HtmlEncode(currentCase.Queue.FieldLabel) + ":";
            BindList ( fieldEditQueue, currentCase.Queue );

            labelEditType.Text = Server.HtmlEncode(currentCase.Type.FieldLabel) + ":";
            BindList ( fieldEditType, currentCase.Type );

            labelEditReason.Text = Server.HtmlEncode(currentCase.Reason.FieldLabel) + ":";
            BindList ( fieldEditReason, currentCase.Reason );

            labelEditOrigin.Text = Server.HtmlEncode(currentCase.Origin.FieldLabel) + ":";
            BindList ( fieldEditOrigin, currentCase.Origin );

            labelEditFollowUpBy.Text = Server.HtmlEncode(currentCase.DeadlineDate.FieldLabel) + ":";
            // Shows the deadline through MaxData's converter, the same format AdjustDeadlineDate
            // reads back.
            fieldEditFollowUpBy.Text = MaxData.ParseMxDateToDateTime(currentCase.DeadlineDate);

            labelEditStatus.Text = Server.HtmlEncode(currentCase.Status.FieldLabel) + ":";
            // The default entry gets an extra blank status with value "0", which the MxInteger
            // CopyField treats as no value.
            BindList ( fieldEditStatus, currentCase.Status, IsDefaultCSEntry, "0" );
            // BindList always leaves an item selected, inserting one when the value is missing, so
            // SelectedItem is set here.
            fieldReadOnlyStatus.Text = fieldEditStatus.SelectedItem.Text;
            ApplyOnStatusChangeCode ( fieldEditStatus );
            
            labelEditOwner.Text = Server.HtmlEncode(currentCase.CaseOwner.FieldLabel) + ":";
            BindList ( fieldEditOwner, currentCase.CaseOwner );
            // Only customer-service managers may change the owner; the CSS class follows the
            // enabled state.
            fieldEditOwner.Enabled = TabDialog.CurrentUser.Rights.CustomerServiceManager.Value;
            if ( fieldEditOwner.Enabled )
                fieldEditOwner.CssClass = "toolbar_small_dd";
            else
                fieldEditOwner.CssClass = "toolbar_small_dd_disabled";

            labelEditAssignedTo.Text = Server.HtmlEncode(currentCase.AssignedTo.FieldLabel) + ":";
            // The assignee list holds managers and representatives, plus a blank entry with an
            // empty value for "nobody".
            BindList ( fieldEditAssignedTo, Valraria.Employee.MaxData.ReadCSManagersAndRepresentativesList(Page, TabDialog.cscaseAccess), currentCase.AssignedTo, true, "" );
            fieldReadOnlyAssignedTo.Text = fieldEditAssignedTo.SelectedItem.Text;

            labelEditPriority.Text = Server.HtmlEncode(currentCase.Priority.FieldLabel) + ":";
            BindList ( fieldEditPriority, currentCase.Priority );

            labelEditSeverity.Text = Server.HtmlEncode(currentCase.Severity.FieldLabel) + ":";
            BindList ( fieldEditSeverity, currentCase.Severity );

            // The default entry is a template, so its labels carry no mandatory marks.
            if ( !IsDefaultCSEntry )
            {
                MarkIfMandatory ( labelEditContact, currentCase.ContactName );
                MarkIfMandatory ( labelEditCaseNumber, currentCase.CaseNumber );
                MarkIfMandatory ( labelEditElapsedTime, currentCase.ElapsedTime );
                MarkIfMandatory ( labelEditProduct, currentCase.Product );
                MarkIfMandatory ( labelEditCategory, currentCase.Category );

                MarkIfMandatory ( labelEditSubject, currentCase.Subject );
                MarkIfMandatory ( labelEditDescription, currentCase.Description );
                MarkIfMandatory ( labelEditQueue, currentCase.Queue );
                MarkIfMandatory ( labelEditType, currentCase.Type );
                MarkIfMandatory ( labelEditReason, currentCase.Reason );
                MarkIfMandatory ( labelEditOrigin, currentCase.Origin );
                MarkIfMandatory ( labelEditFollowUpBy, currentCase.DeadlineDate );
                MarkIfMandatory ( labelEditStatus, currentCase.Status );
                MarkIfMandatory ( labelEditOwner, currentCase.CaseOwner );
                MarkIfMandatory ( labelEditAssignedTo, currentCase.AssignedTo );
                MarkIfMandatory ( labelEditPriority, currentCase.Priority );
                MarkIfMandatory ( labelEditSeverity, currentCase.Severity );
            }

            DisplayReadOnlyFieldsInEditMode();
        }

        /// <summary>
        /// Gives the status dropdown a script holding the values of all resolving statuses: with
        /// resolving values X and Y it builds a two-element array and calls OnStatusChange with the
        /// dropdown and that array.
        /// </summary>
        private void ApplyOnStatusChangeCode(DropDownList oDropdown)
        {
            OptionList oList = Valraria.Employee.MaxData.ReadStatusOptionListForResolve(this.Page, TabDialog.cscaseAccess);
            string onChangeCode = "var statuses_array=new Array();";
            foreach( Option option in oList )
            {
                onChangeCode += string.Format ( "statuses_array[statuses_array.length]='{0}';", option.FieldValue );
            }
            onChangeCode += "OnStatusChange ( this, statuses_array);";

            oDropdown.Attributes.Add ( "onchange", onChangeCode );
        }

        /// <summary>
        /// Points the UDF iframe at Tabs/UDFs.aspx with the blank-UDF flag, "edit" or "view", and
        /// the URL-encoded case key, using a script literal appended to this control.
        /// </summary>
        private void UDFsTab()
        {
            GlobalSetup();

            string sOutput = "<script language=javascript>var ifr = document.getElementById(\"ifrUDFs\"); if ( ifr ) ifr.src = \"{0}\"</script>";

            string sQueryString = "Tabs/UDFs.aspx?ShowBlank={0}&mode={1}&key={2}";
            string sMode = TabDialog.Mode == MaxTabbedDialogMode.Edit ? "edit" : "view";

            string sKey = "";
            if ( currentCase != null )
                sKey = Server.UrlEncode ( currentCase.Key );

            sQueryString = string.Format ( sQueryString, Valraria.Employee.MaxData.ShowBlankUdfsFlag(this.Page), sMode, sKey );

            sOutput = string.Format ( sOutput, sQueryString );

            Controls.Add ( new LiteralControl ( sOutput ) );
        }

        /// <summary>
        /// Fills the read-only solution and billing panel, including the article number and title
        /// and the friendly-formatted billing values.
        /// </summary>
        private void ResBil_View()
        {
            GlobalSetup();

            labelCloseDate.Text = Server.HtmlEncode(currentCase.ResolvedDate.FieldLabel) + ":";
            fieldCloseDate.Text = Valraria.Employee.MaxData.ParseMxDateToDateTime( ((MxDateTime)currentCase.ResolvedDate) );

            labelClosedBy.Text = Server.HtmlEncode(currentCase.ResolvedBy.FieldLabel) + ":";
            fieldClosedBy.Text = Server.HtmlEncode(Valraria.Employee.MaxData.GetUserDisplayNameByKey( Page, userAccess, currentCase.ResolvedBy.Value));
            labelNotes.Text = "";
            labelNotes.Text = GetSolutionNote(currentCase);

            labelArticleNumber.Text = Server.HtmlEncode(currentCase.ArticleNumber.FieldLabel) + ":";
            fieldArticleNumber.Text = currentCase.ArticleNumber.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));
            labelArticleTitle.Text = m_StrResMgr.GetString(-1, "GEN_CS_TITLE");
            // Writes both the view and the edit article fields, or clears the titles when there is
            // no article.
            SetArticleTitle ( currentCaseArticle );

            labelBillingType.Text = Server.HtmlEncode(currentCase.FeeType.FieldLabel) + ":";
            fieldBillingType.Text = Server.HtmlEncode(currentCase.FeeTypeName.ToFriendlyString(MaxData.GetPortalCultureString(this.Page)));

            labelBillableTime.Text = Server.HtmlEncode(currentCase.BillableTime.FieldLabel) + ":";
            fieldBillableTime.Text = currentCase.BillableTime.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));

            labelBillingRate.Text = Server.HtmlEncode(currentCase.BillingRate.FieldLabel) + ":";
            fieldBillingRate.Text = currentCase.BillingRate.ToFriendlyString (MaxData.GetPortalCultureString(this.Page));

            labelCaseFee.Text = Server.HtmlEncode(currentCase.Fee.FieldLabel) + ":";
            fieldCaseFee.Text = currentCase.Fee.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));
        }

        /// <summary>
        /// Fills the solution and billing edit panel: close date and time, resolver, solution note,
        /// article, billing inputs with client-side fee calculation, and the KB browse button.
        /// </summary>
        private void ResBil_Edit()
        {
            labelEditCloseDate.Text = Server.HtmlEncode(currentCase.ResolvedDate.FieldLabel) + ":";
            fieldEditCloseDate.Text = "";
            fieldEditCloseTime.Text = "";
            // Date and time are stored as invariant-culture strings and shown in the current
            // culture's short formats; an empty part leaves its box blank.
            if (currentCase.ResolvedDate.DateValue != "")
            {
                fieldEditCloseDate.Text = DateTime.Parse(currentCase.ResolvedDate.DateValue, CultureInfo.InvariantCulture).ToShortDateString();
            }
            if (currentCase.ResolvedDate.TimeValue != "")
            {
                fieldEditCloseTime.Text = DateTime.Parse(currentCase.ResolvedDate.TimeValue, CultureInfo.InvariantCulture).ToShortTimeString();
            }

            labelEditClosedBy.Text = Server.HtmlEncode(currentCase.ResolvedBy.FieldLabel) + ":";
            fieldEditClosedBy.Text = Valraria.Employee.MaxData.GetUserDisplayNameByKey( Page, userAccess, currentCase.ResolvedBy.Value);

            if ( 0 < currentCase.RecordId.Value )
                fieldEditSolutionNotes.Text = GetSolutionNote( currentCase );
            else
                fieldEditSolutionNotes.Text = sDefaultSolutionNote;

            labelEditArticleNumber.Text = Server.HtmlEncode(currentCase.ArticleNumber.FieldLabel) + ":";
            fieldEditArticleNumber.Text = currentCase.ArticleNumber.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));
            // Typing in the article number clears the linked article data in the browser, so a
            // stale title is not kept.
            fieldEditArticleNumber.Attributes.Add ( "onkeydown", "return clearArticleData();" );

            labelEditArticleTitle.Text = m_StrResMgr.GetString(-1, "GEN_CS_TITLE");
            SetArticleTitle ( currentCaseArticle );

            labelEditBillingType.Text = Server.HtmlEncode(currentCase.FeeType.FieldLabel) + ":";
            BindList ( fieldEditBillingType, currentCase.FeeType );

            labelEditBillableTime.Text = Server.HtmlEncode(currentCase.BillableTime.FieldLabel) + ":";
            // Billable time and rate show their raw values, while the fee uses the friendly
            // string.
            fieldEditBillableTime.Text = currentCase.BillableTime.Value.ToString();

            labelEditBillingRate.Text = Server.HtmlEncode(currentCase.BillingRate.FieldLabel) + ":";
            fieldEditBillingRate.Text = currentCase.BillingRate.Value.ToString();

            labelEditCaseFee.Text = Server.HtmlEncode(currentCase.Fee.FieldLabel) + ":";
            fieldEditCaseFee.Text = currentCase.Fee.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));

            // The fee script receives the current culture's group and decimal separators, "," and
            // "." for en-US and "." and "," for de-DE, so client parsing matches the server's
            // formatting.
            string billingCalculationCode = string.Format(
                "calculateCaseFee(document.getElementById('{0}'), document.getElementById('{1}'), document.getElementById('{2}'), '{3}', '{4}')", 
                fieldEditBillableTime.ClientID, fieldEditBillingRate.ClientID, fieldEditCaseFee.ClientID,
                CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator,
                CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator
                );
            fieldEditBillableTime.Attributes.Add("onblur", billingCalculationCode);
            fieldEditBillingRate.Attributes.Add("onblur", billingCalculationCode);

            MaxData.RestrictInputForDouble(fieldEditBillableTime);
            MaxData.RestrictInputForDouble(fieldEditBillingRate);
            MaxData.RestrictInputForDouble(fieldEditCaseFee);


            // Must run before the check below, which reads btnBrowse.Enabled.
            EnableArticleButtons();

            // Opens the KB browser modally and then returns true, so the click posts back to
            // btnBrowse_Click, which looks for a chosen key in Session["__foundKB"].
            if ( btnBrowse.Enabled )
                btnBrowse.Attributes.Add ( "onclick", @"
						openModalWindow_Gen(""../KBase/CaseArticleBrowse.aspx"", 
											window, 
											""edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:682px;dialogHeight:450px; "");return true;
						");


            if ( !IsDefaultCSEntry )
            {
                MarkIfMandatory ( labelEditCloseDate, currentCase.ResolvedDate );
                MarkIfMandatory ( labelEditClosedBy, currentCase.ResolvedBy);
                MarkIfMandatory ( labelEditBillingType, currentCase.FeeType );
                MarkIfMandatory( labelEditArticleNumber, currentCase.ArticleNumber);
            }
        }

        /// <summary>
        /// Both article buttons start disabled; browsing needs the KB read right, and details also
        /// need a linked article, with extra limits for two statuses.
        /// </summary>
        private void EnableArticleButtons()
        {
            btnBrowse.Enabled = false;
            btnDetails.Enabled = false;

            if ( false == TabDialog.CurrentUser.Rights.KnowledgeBaseRead.Value )
                return;

            btnBrowse.Enabled = true;

            if( currentCaseArticle == null )
                return;

            // Only the statuses held in these two locals restrict Details; any other status leaves
            // it enabled for every KB reader.
            int articleUnpublishedStatus = 0;
            int articlePublishedStatus = 2;
            if ( currentCaseArticle.Status.Value == articleUnpublishedStatus || currentCaseArticle.Status.Value == articlePublishedStatus )
            {
                // Details are only available to approvers, creators and owners of such articles
                string userKey = TabDialog.CurrentUser.Key;
                bool isApprover = TabDialog.CurrentUser.Rights.KnowledgeBaseApprover.Value;
                bool isOwner = userKey == currentCaseArticle.Owner.Value;
                bool isCreator = userKey == currentCaseArticle.Creator.Value;
                btnDetails.Enabled = ( isApprover || isCreator || isOwner );
            }
            else
                btnDetails.Enabled = true;
        }

        /// <summary>
        /// Remembers the view-mode choice in session, rebuilds the rows from the current UDF lists,
        /// then saves the choice as the user's setting.
        /// </summary>
        private void ddKeyFields_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Session["LastSelectedKeyFieldList"] = ddKeyFields.SelectedValue;
            GlobalSetup();
            UdfCollectionCodeHolder.Value = "";
            PrepareUdfLists ( false );
            KeyFields_View();
            OnContentUpdate();
            TabDialog.cscaseAccess.SaveKeyFieldSettings(ddKeyFields.SelectedValue);
        }

        /// <summary>
        /// Edit-mode counterpart: same order, but refills the edit slots.
        /// </summary>
        private void ddEditKeyFields_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Session["LastSelectedKeyFieldList"] = ddEditKeyFields.SelectedValue;
            GlobalSetup();
            UdfCollectionCodeHolder.Value = "";
            PrepareUdfLists ( false );
            KeyFields_Edit();
            OnContentUpdate();
            TabDialog.cscaseAccess.SaveKeyFieldSettings(ddEditKeyFields.SelectedValue);
        }

        /// <summary>
        /// Solution notes are read and written through the case access layer rather than a field on
        /// the case.
        /// </summary>
        private string GetSolutionNote( Valraria.Data.CSCase oCSCase)
        {
            return TabDialog.cscaseAccess.GetSolutionNote(oCSCase);
        }
        private void SetSolutionNote ( Valraria.Data.CSCase oCSCase, string sSolutionNote )
        {
            TabDialog.cscaseAccess.SetSolutionNote(oCSCase, sSolutionNote);
        }

        /// <summary>
        /// Shows the basic-info sub-tab; runs without GlobalSetup, since SelectSubTab needs only
        /// the resource manager set in Page_Load.
        /// </summary>
        private void SwitchToBasicInfo(object sender, System.EventArgs e)
        {
            panelBasicInfo.Visible = true;
            panelResBil.Visible = false;
            panelViewUDFs.Visible = false;
            SelectSubTab();
            OnContentUpdate();
        }

        /// <summary>
        /// Shows the solution and billing sub-tab and then applies the resolved-status rules to the
        /// close fields.
        /// </summary>
        private void SwitchToResBil(object sender, System.EventArgs e)
        {
            panelBasicInfo.Visible = false;
            panelViewUDFs.Visible = false;
            panelResBil.Visible = true;
            SelectSubTab();
            OnContentUpdate();
            EnableFieldsForResBil();
        }

        /// <summary>
        /// Shows the UDF sub-tab and points the iframe at the UDF page again.
        /// </summary>
        private void SwitchToUDFs(object sender, System.EventArgs e)
        {
            panelBasicInfo.Visible = false;
            panelResBil.Visible = false;
            panelViewUDFs.Visible = true;
            SelectSubTab();
            UDFsTab();
            OnContentUpdate();
        }


        /// <summary>
        /// Marks the visible sub-tab's button as selected, re-checks the edit right, updates the
        /// print tooltip and retargets the spell checker.
        /// </summary>
        private void SelectSubTab()
        {
            btnResBil.CssClass = panelResBil.Visible ? "subTabSelected" : "subTab";
            btnSubTabUDFs.CssClass = panelViewUDFs.Visible ? "subTabSelected" : "subTab";
            btnSubTabBI.CssClass = panelBasicInfo.Visible ? "subTabSelected" : "subTab";

            if ( TabDialog.Mode == MaxTabbedDialogMode.View && !TabDialog.CurrentUser.Rights.CustomerServiceModify.Value )
            {
                TabDialog.DisableEditButton();
                btnEdit.Enabled = false;
            }

            TabDialog.SetToolbarButtonTooltip("btnPrint", m_StrResMgr.GetString(-1, panelBasicInfo.Visible || panelViewResBil.Visible ? "GEN_ABOOK_PRINT_TOOLTIP" : "GEN_DIALOG_PRINT_COLUMN_REPORT_TOOLTIP" ));

            ManageSpellButtonInEditMode();
        }

        /// <summary>
        /// Reads the field's options from the option cache, sorts them, and binds them with the
        /// field's value selected.
        /// </summary>
        private void BindList ( DropDownList ddList, MxField field )
        {
            BindList ( ddList, field, false, "" );
        }

        private void BindList ( DropDownList ddList, MxField field, bool bAddEmptyEntry, string sEmptyEntryValue )
        {
            OptionList list = OptionListCache.ReadList(this.Page, optAccess, field);

            SortOptionList(ref list);
            BindList ( ddList, list, field, bAddEmptyEntry, sEmptyEntryValue );
            return;
        }

        /// <summary>
        /// String fields are matched by raw value, others by friendly string. A value missing from
        /// the options is inserted at index 0 and selected, labelled with the user display name for
        /// that key, so "k1" becomes an item ("name of k1", "k1"); an empty value gives a blank
        /// item.
        /// </summary>
        private void BindList ( DropDownList ddList, OptionList optList, MxField field, bool bAddEmptyEntry, string sEmptyEntryValue )
        {
            string fieldValue = field.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));
            if ( field.GetType().Name.IndexOf ( "MxString") > -1 )
                fieldValue = ((MxString)field).Value;
            //no option item => no selection
            if( optList.Count < 1 )
                ddList.SelectedIndex = -1;
            ddList.DataSource = optList;
            ddList.DataTextField = "DisplayValue";
            ddList.DataValueField = "FieldValue";	
            ddList.DataBind();
            //if the data is empty then create a new item with an empty value
            if ( bAddEmptyEntry )
                ddList.Items.Add ( new ListItem ( "", sEmptyEntryValue ) );

            //select correct item,  (insert dummy if necessary)
            ListItem item = ddList.Items.FindByValue ( fieldValue );
            if ( item != null )
                ddList.Items.FindByValue ( fieldValue ).Selected = true;
            else
            {
                string customDisplayValue = "";
                if ( fieldValue != "" )
                    customDisplayValue = MaxData.GetUserDisplayNameByKey ( Page, userAccess, fieldValue );

                ddList.Items.Insert ( 0, new ListItem ( customDisplayValue, fieldValue ) );
                ddList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Text boxes of mandatory definitions get the required style, and non-modifiable
        /// definitions become read-only; without a definition the box stays empty.
        /// </summary>
        private void BindField ( Label label, TextBox textbox, MyUdf udf )
        {
            if ( label != null )
            {
                label.Text = Server.HtmlEncode(udf.Name);
                label.Text += ":";
                label.CssClass = "toolbar_text";
            }
            textbox.CssClass = "toolbar_entry";
            textbox.Text = "";
            if ( udf.definition != null )
            {
                if ( udf.definition.Mandatory )
                    textbox.CssClass = "toolbar_entry_required";

                textbox.Text = udf.DisplayValue;
                textbox.MaxLength = udf.definition.MaximumCharacters;
                textbox.ReadOnly = ! udf.definition.Modifiable;
            }
        }

        /// <summary>
        /// Appends a red asterisk to the label when the field is mandatory.
        /// </summary>
        private void MarkIfMandatory ( Label label, MxField field )
        {
            if ( field.Mandatory )
                MarkLabelAsMandatory ( label );
        }

        private void MarkIfMandatory ( Label label, MyUdf udffield )
        {
            if ( udffield.definition != null && udffield.definition.Mandatory )
                MarkLabelAsMandatory ( label );
        }

        private void MarkLabelAsMandatory ( Label label )
        {
            label.Text += "<sup><font color=red size=1>*</font></sup>";
        }

        /// <summary>
        /// Mandatory values are enforced unless editing the default entry; non-modifiable fields
        /// are skipped silently. Length limits throw with the field label: with a maximum of 50, a
        /// 51-character value fails.
        /// </summary>
        private void CopyStringField ( MxString Field, string Value )
        {
            //check mandatories
            if ( MaxData.IsEmpty(Value) && Field.Mandatory && !IsDefaultCSEntry )
                throw new MandatoryFieldException( Field.FieldLabel );

            //check modifiable fields
            if ( Field.Modifiable )
            {
                if ( Field.MaximumCharacters < Value.Length )
                    throw new Exception ( String.Format("{0}: Too long string [max length={1}].", Field.FieldLabel, Field.MaximumCharacters) );
                if ( Field.MinimumCharacters > Value.Length )
                    throw new Exception ( String.Format("{0}: Too short string [min length={1}].", Field.FieldLabel, Field.MinimumCharacters) );
                // Compares the trimmed value, so a whitespace-only entry is rejected here.
                if ( Field.Mandatory && Value.Trim() == String.Empty && !IsDefaultCSEntry )
                    throw new Exception ( String.Format( m_StrResMgr.GetString ( -1, "MSG_CS_EMPTY_FLD" ), Field.FieldLabel ) );
                Field.Value = Value;
            }
        }

        /// <summary>
        /// These overloads only pick which property of the control supplies the text.
        /// </summary>
        private void CopyField ( MxString field, HtmlInputHidden hField )
        {
            CopyStringField ( field, hField.Value );
        }
        private void CopyField ( MxString field, TextBox tBox )
        {
            CopyStringField ( field, tBox.Text );
        }
        private void CopyField ( MxString field, DropDownList ddl )
        {
            CopyStringField ( field, ddl.SelectedValue );
        }
        private void CopyField ( MxString field, ComboBox mcmb )
        {
            CopyStringField ( field, mcmb.Text );
        }
        private void CopyField ( MxString field, MaxComboBox mcmb )
        {
            CopyStringField ( field, mcmb.Value );
        }

        //special
        private void CopyField ( MxInteger field, DropDownList ddList )
        {
            // For mandatory fields "0" counts as empty: it throws, or leaves the value unchanged
            // for the default entry. Otherwise "3" becomes 3 and non-numeric text makes
            // Convert.ToInt32 throw.
            if ( field.Modifiable )
            {
                if ( field.Mandatory && ddList.SelectedValue.Equals("0") )
                {
                    if( !IsDefaultCSEntry )
                        throw new Exception( String.Format( m_StrResMgr.GetString ( -1, "MSG_CS_EMPTY_FLD" ), field.FieldLabel ) );
                }
                else
                    field.Value = Convert.ToInt32(ddList.SelectedValue);
            }
        }

        private void CopyField ( MxDouble field, TextBox tBox )
        {
            if ( field.Modifiable )
            {
                if ( field.Mandatory && tBox.Text.Trim() == String.Empty && !IsDefaultCSEntry )
                    throw new Exception ( String.Format( m_StrResMgr.GetString ( -1, "MSG_CS_SAVING_CASE" ), field.FieldLabel ) );

                try
                {
                    field.Value = Convert.ToDouble(tBox.Text );
                }
                catch
                {
                    throw new Exception ( string.Format ( "Cannot convert the content of {0} to double.", field.FieldLabel ) );
                }
            }
        }

        /// <summary>
        /// The mandatory check runs even for non-modifiable fields. On a parse failure the message
        /// is refined: if the text before the first space is a valid date, the time part is
        /// reported as invalid. An empty box clears only the deadline; other date fields keep their
        /// value.
        /// </summary>
        private void CopyField ( MxDateTime field, TextBox tBox )
        {
            if ( field.Mandatory && tBox.Text.Trim() == String.Empty && !IsDefaultCSEntry )
                throw new Exception ( String.Format( m_StrResMgr.GetString ( -1, "MSG_CS_EMPTY_FLD" ), field.FieldLabel ) );

            if ( field.Modifiable )
            {
                if ( tBox.Text.Trim() != String.Empty )
                {
                    try
                    {
                        field.Value = Valraria.Employee.MaxData.ParseStringToMxDateTime(tBox.Text);
                    }
                    catch( Exception )
                    {
                        int space = tBox.Text.IndexOf ( " " );
                        if ( space > -1 )
                        {
                            string [] parts = tBox.Text.Split ( ' ' );
                            string dateValue = parts [0];
                            string timeValue = parts [1];

                            try
                            {
                                Valraria.Employee.MaxData.ParseStringToMxDate(dateValue);
                            }
                            catch( Exception )
                            {
                                throw new Exception ( string.Format ( "Invalid date format in the '{0}' field.", field.FieldLabel) );
                            }
                            throw new Exception(string.Format(m_StrResMgr.GetString(-1, "MSG_CS_INVALID_TIME_FORMAT"), field.FieldLabel));
                        }
                        else
                            throw new Exception ( string.Format ( m_StrResMgr.GetString ( -1, "MSG_CS_INVALID_DATE_TIME" ), field.FieldLabel ) );
                    }
                }
                else if ( 0 == field.FieldName.CompareTo( "DeadlineDate" ) )
                    field.Value = "";
            }
        }

        /// <summary>
        /// Returns the article key, or "" when there is none; btnDetails_Click uses that to decide
        /// whether to open the details dialog.
        /// </summary>
        private string SetArticleTitle ( Article oArticle )
        {
            if ( oArticle != null )
            {
                fieldEditArticleNumber.Text = oArticle.ArticleNumber.Value;
                fieldEditArticleTitle.Text = Server.HtmlEncode(oArticle.Name.Value);

                fieldArticleNumber.Text = oArticle.ArticleNumber.Value;
                fieldArticleTitle.Text = Server.HtmlEncode(oArticle.Name.Value);

                return oArticle.Key;
            }
            else
            {
                fieldEditArticleTitle.Text = "";
                fieldArticleTitle.Text = "";

                return "";
            }
        }

        /// <summary>
        /// Looks up at most one article by trimmed number; read errors and no match both give null.
        /// </summary>
        private Article ReadCaseArticle ( string sArticleNumber )
        {
            ArticleAccess oArticleAccess = TabDialog.Master.CreateArticleAccess ( TabDialog.LoginString );
            ArticleList oArticleList = null;

            try
            {
                oArticleList = oArticleAccess.ReadList ( Search.EQ ( "ArticleNumber", sArticleNumber.Trim () ), 1 );
            }
            catch
            {
            }

            if ( oArticleList != null && oArticleList.Count > 0 )
                return oArticleList [0];
            else
                return null;
        }

        /// <summary>
        /// Same lookup by article key, used for the key returned by the KB browser.
        /// </summary>
        private Article ReadCaseArticleByKey ( string sArticleKey )
        {
            ArticleAccess oArticleAccess = TabDialog.Master.CreateArticleAccess ( TabDialog.LoginString );
            ArticleList oArticleList = null;

            try
            {
                oArticleList = oArticleAccess.ReadList ( Search.KEY ( sArticleKey ), 1 );
            }
            catch
            {
            }

            if ( oArticleList != null && oArticleList.Count > 0 )
                return oArticleList [0];
            else
                return null;
        }

        /// <summary>
        /// Consumes the article key placed in session by the browse window, removing it so it is
        /// applied only once, then refreshes the title and buttons.
        /// </summary>
        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            if( Session["__foundKB"] != null )
            {
                GlobalSetup();
                string foundItemKey = Session["__foundKB"] as string;
                Session.Remove ( "__foundKB" );
                currentCaseArticle = ReadCaseArticleByKey ( foundItemKey );
                SetArticleTitle ( currentCaseArticle );
                EnableArticleButtons();
                OnContentUpdate();
            }
        }

        /// <summary>
        /// Rereads the article from the number typed in the edit box; when found, the details
        /// dialog opens, otherwise the title is cleared.
        /// </summary>
        private void btnDetails_Click(object sender, System.EventArgs e)
        {
            GlobalSetup();
            currentCaseArticle = ReadCaseArticle ( fieldEditArticleNumber.Text );
            string sEntryKey = "";
            if ( ( sEntryKey = SetArticleTitle(currentCaseArticle)) != "" )
                Valraria.Employee.Dialogs.TabbedDialogs.jscript.openDialog(this.Page, "../KBase/contentArticleInfo.aspx?mode=edit&_key=" + Server.UrlEncode(sEntryKey), 700, 570);
            OnContentUpdate();
        }

        /// <summary>
        /// Lists with fewer than two entries are left alone. The rest are copied, sorted with
        /// OptionsComparer, and rebuilt in place with each option's first constructor argument set
        /// to 0.
        /// </summary>
        private void SortOptionList(ref OptionList list)
        {
            if (list == null || list.Count < 2)
                return;

            ArrayList optionList = new ArrayList(list.Count);
            foreach (Option option in list)
            {
                optionList.Add(option);
            }

            optionList.Sort(new Valraria.Employee.Comparers.OptionsComparer());

            list.Clear();
            for (int comparerIndex = 0; comparerIndex < optionList.Count; comparerIndex++)
            {
                list.Add(new Option(0, ((Option)optionList[comparerIndex]).DisplayValue, ((Option)optionList[comparerIndex]).FieldValue));
            }
        }

        /// <summary>
        /// A status counts as resolved when it is in the resolving list or the NewStatus hidden
        /// field holds "1". Unresolved cases get empty, disabled close fields; resolved ones get
        /// today, the current time and the current user's name where empty. Styles then follow the
        /// enabled states.
        /// </summary>
        private void EnableFieldsForResBil()
        {
            if ( this.TabDialog == null )
                GlobalSetup();

            if ( fieldEditStatus.SelectedItem == null )
                return;
            // The selected status value must be numeric for int.Parse.
            bool bStatusIsResolved = Valraria.Employee.MaxData.IsAResolvedCSCaseStatus(this.Page, TabDialog.cscaseAccess, int.Parse ( fieldEditStatus.SelectedItem.Value) ) || NewStatus.Value == "1" ;
            if ( !bStatusIsResolved )
            {
                fieldEditCloseDate.Text = "";
                fieldEditCloseTime.Text = "";
                fieldEditClosedBy.Text = "";
            }

            // enable "Close date/Time" fields                    
            fieldEditCloseDate.Enabled = bStatusIsResolved;
            fieldEditCloseTime.Enabled = bStatusIsResolved;
            if ( bStatusIsResolved )
            {
                if ( "" == fieldEditCloseDate.Text )
                {
                    fieldEditCloseDate.Text = DateTime.Today.ToShortDateString();
                }
                if ( "" == fieldEditCloseTime.Text )
                {
                    fieldEditCloseTime.Text = DateTime.Now.ToShortTimeString();
                }
                if ( "" == fieldEditClosedBy.Text )
                    fieldEditClosedBy.Text = TabDialog.CurrentUser.DisplayName;
            }

            //fiedls color
            EnsureGUIforEnabledFields ( fieldEditCloseDate );
            EnsureGUIforEnabledFields ( fieldEditCloseTime );
            EnsureGUIforEnabledFields ( fieldEditBillableTime );
            EnsureGUIforEnabledFields ( fieldEditBillingRate );
            EnsureGUIforEnabledFields ( fieldEditBillingType );
            EnsureGUIforEnabledFields ( fieldEditCaseFee );
        }

        /// <summary>
        /// Wires the picker button: the simple value picker for non-zero data types or
        /// single-select definitions, the table picker otherwise.
        /// </summary>
        private void AssignUDFControls ( TextBox kudfField, Button kudfFieldButton, UdfDefinition definition )
        {
            kudfFieldButton.CssClass = "button";
            kudfFieldButton.Width = Unit.Pixel ( 20 );
            kudfFieldButton.Height = Unit.Pixel ( 20 );
            kudfFieldButton.Text = "...";

            string onclickAttribute = "";
            if ( definition != null )
            {
                if ( definition.DataType != 0 || definition.SingleSelect == true )
                    onclickAttribute = @"return ShowSimpleUDFValue('" + Server.UrlEncode ( currentCase.Key ) + "', '" + Server.UrlEncode ( definition.Key ) + @"','edit','" + kudfField.ClientID + @"');";
                else if ( definition.TypeId == UDF_TYPE_PRODUCT )
                    onclickAttribute = @"return ShowTableUDFValue('" + Server.UrlEncode ( currentCase.Key ) + "', '" + Server.UrlEncode ( definition.Key ) + @"','edit','" + kudfField.ClientID + @"');";
                else
                    onclickAttribute = @"return ShowTableUDFValue('" + Server.UrlEncode ( currentCase.Key ) + "', '" + Server.UrlEncode ( definition.Key ) + @"','edit','" + kudfField.ClientID + @"');";
                kudfFieldButton.Attributes.Add ( "onclick", onclickAttribute );
            }
        }
        /// <summary>
        /// Like AssignUDFControls, but the table picker also receives the second definition's key
        /// and text box; in that branch anotherDefinition must not be null.
        /// </summary>
        private void AssignMasterUDFControls ( TextBox kudfField, Button kudfFieldButton, UdfDefinition definition,
            TextBox anotherTextField, UdfDefinition anotherDefinition )
        {
            kudfFieldButton.CssClass = "button";
            kudfFieldButton.Width = Unit.Pixel ( 20 );
            kudfFieldButton.Height = Unit.Pixel ( 20 );
            kudfFieldButton.Text = "...";

            string onclickAttribute = "";
            if ( definition != null )
            {
                if ( definition.DataType != 0 || definition.SingleSelect == true )
                    onclickAttribute = @"return ShowSimpleUDFValue('" + Server.UrlEncode ( currentCase.Key ) + "', '" + Server.UrlEncode ( definition.Key ) + @"','edit','" + kudfField.ClientID + @"');";
                else
                    onclickAttribute = string.Format ( @"return ShowTableUDFValue('{0}', '{1}','edit','{2}', '{3}', '{4}');",
                        Server.UrlEncode(currentCase.Key),
                        Server.UrlEncode(definition.Key),
                        kudfField.ClientID,
                        Server.UrlEncode(anotherDefinition.Key),
                        anotherTextField.ClientID
                    );
                kudfFieldButton.Attributes.Add ( "onclick", onclickAttribute );
            }
        }

        /// <summary>
        /// Writes an alert script straight into the response, escaping CRLF and double quotes so He
        /// said "x" becomes He said \"x\".
        /// </summary>
        private void ErrorLog ( string Message )
        {
            Response.Write ( "<script language=\"JavaScript\">alert (\"" + Message.Replace("\r\n","\\r\\n").Replace("\"", "\\\"") + "\");</script>" );
        }

        /// <summary>
        /// Enabled fields get the normal entry style, disabled ones the white disabled style.
        /// </summary>
        private void EnsureGUIforEnabledFields ( WebControl fieldControl )
        {
            if ( fieldControl.Enabled )
                fieldControl.CssClass = "toolbar_entry";
            else
                fieldControl.CssClass = "toolbar_entry_white_disabled";
        }

        /// <summary>
        /// Empty values and the literal text "undefined" from the picker are ignored; otherwise the
        /// contact's name is read for the chosen key.
        /// </summary>
        private void btnEditContact_Click(object sender, System.EventArgs e)
        {
            if ( "" != SelectedContactKey.Value && "undefined" != SelectedContactKey.Value )
            {
                GlobalSetup();
                fieldEditContact.Text = MaxData.getEntryName( MaxData.getEntryByKey(abEntryAccess, SelectedContactKey.Value));
            }
        }

        /// <summary>
        /// Swaps the status and assignee dropdowns for read-only labels when their fields are not
        /// modifiable.
        /// </summary>
        private void DisplayReadOnlyFieldsInEditMode()
        {
            if( currentCase != null )
            {
                IsDefaultCSEntry = currentCase.GetType().Name == "DefaultCSCaseEntry";
                bool isAssignedToFieldEditable = currentCase.AssignedTo.Modifiable;
                bool isStatusFieldEditable = currentCase.Status.Modifiable;

                fieldReadOnlyAssignedTo.Visible = !isAssignedToFieldEditable;
                fieldReadOnlyStatus.Visible = !isStatusFieldEditable;

                fieldEditAssignedTo.Visible = isAssignedToFieldEditable;
                fieldEditStatus.Visible = isStatusFieldEditable;
            }
        }

        /// <summary>
        /// Appends one client call per key field: key "K1" and id "f0" add _auc("K1","f0");.
        /// </summary>
        private void AddUdfClientCode ( string key, string id )
        {
            g_sUdfClientCode += string.Format ( "_auc(\"{0}\",\"{1}\");", Server.HtmlEncode(key), id );
        }

        /// <summary>
        /// Type ids below -800 show the case id. Otherwise the custom list is searched by key, then
        /// the system list, and the first match's friendly value is returned; "" for no match, a
        /// null field or bit value 4 in UserInt.
        /// </summary>
        private string GetUDFValueFromSession( UdfDefinition udfDef )
        {
            if ( udfDef.TypeId < -800 )
                return CurrentEntry.CaseId.Value;

            foreach ( UdfDefinition udffromList in udfDefList )
            {
                if ( udffromList.Key == udfDef.Key )
                {
                    if ( udffromList.Field == null || (udffromList.UserInt & 4) > 0 )
                        return "";
                    return udffromList.Field.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));
                }
            }
            foreach ( UdfDefinition udffromList in sysUdfDefList )
            {
                if ( udffromList.Key == udfDef.Key )
                {
                    //if udffromList.Field is not null, it means that there is a value in the database.
                    if ( udffromList.Field == null || (udffromList.UserInt & 4) > 0 )
                        return "";
                    return udffromList.Field.ToFriendlyString(MaxData.GetPortalCultureString(this.Page));
                }
            }

            return "";
        }

        /// <summary>
        /// Handles the dialog footer actions; a failed save returns false without calling the base
        /// handler.
        /// </summary>
        public override bool DoAction( ActionsFooter.MaxActionEnum Action )
        {
            switch( Action )
            {
                case ActionsFooter.MaxActionEnum.actionSave:

                    // After a successful save the close button simply closes the window; the
                    // default entry closes the dialog, other cases mark it dirty and set
                    // ForceCSRead.
                    if( SaveCase() )
                    {
                        TabDialog.ClearCloseButtonOnClick();
                        TabDialog.SetCloseButtonOnClick("window.close();", "");
                        if( IsDefaultCSEntry )
                        {
                            TabDialog.Close();
                        }
                        else
                        {
                            TabDialog.Dirty = true;
                            Session["ForceCSRead"] = true;
                        }
                    }
                    else
                    {
                        //invalid input - stay in the edit mode
                        TabDialog.Mode = MaxTabbedDialogMode.Edit;
                        // Re-applies panel visibility because the mode was just forced back to
                        // Edit.
                        panelViewBasicInfo.Visible = TabDialog.Mode == MaxTabbedDialogMode.View;
                        panelViewResBil.Visible = TabDialog.Mode == MaxTabbedDialogMode.View;
                        panelEditBasicInfo.Visible = TabDialog.Mode == MaxTabbedDialogMode.Edit;
                        panelEditResBil.Visible = TabDialog.Mode == MaxTabbedDialogMode.Edit;

                        DisplayReadOnlyFieldsInEditMode();
                        
                        UDFsTab();
                        SetButtons();

                        // Keeps the close button from also closing on this failed save.
                        TabDialog.DisableCloseButtonOnSaveClick();
                        
                        return false;
                    }
                    break;
                case ActionsFooter.MaxActionEnum.actionCancel:
                    // Cancel reloads the stored state; a new case or the default entry has nothing
                    // to return to, so the dialog closes.
                    RefreshContent();
                    if( currentCase.CaseId.Value.Length == 0 || IsDefaultCSEntry )
                    {
                        TabDialog.Close();
                    }
                    break;
                case ActionsFooter.MaxActionEnum.actionClose:
                    TabDialog.Close();
                    break;
                // Only changes the close button here; the base handler performs the rest.
                case ActionsFooter.MaxActionEnum.actionSaveAndClose:
                    TabDialog.DisableCloseButtonOnSaveClick();
                    break;
                default:
                    RefreshContent();
                    break;
            }

            return base.DoAction(Action);
        }

        /// <summary>
        /// Validates and copies the edit controls into the case, inserts or updates it, saves the
        /// solution note, rereads the case and writes the UDF lists. Any exception is shown as an
        /// alert and gives false; fields copied before the failure stay changed in memory.
        /// </summary>
        bool SaveCase()
        {
            try
            {
                GlobalSetup();
                PrepareUdfLists( false );
                // Recomputed because this runs on a postback, where the flag starts false until
                // setup has set it.
                IsDefaultCSEntry = currentCase.GetType().Name == "DefaultCSCaseEntry";
                if ( !IsDefaultCSEntry )
                {
                    // Product and category are checked on the text boxes, since they are stored as
                    // system UDFs rather than through CopyField.
                    if(currentCase.Product.Mandatory && fieldEditProduct.Text == string.Empty)
                        throw new Exception(m_StrResMgr.GetString(-1, "MSG_CS_EMPTY_PROD_FLD"));
                    if (currentCase.Category.Mandatory && fieldEditCategory.Text == string.Empty)
                        throw new Exception(m_StrResMgr.GetString(-1, "MSG_CS_EMPTY_CATEGORY_FLD"));
                    if ( !ValidateAssignment() )
                        return false;
                }
                // New cases use the combo box and existing ones the plain box; see GlobalSetup.
                if ( fieldEditSubject.Visible == true )
                    CopyField ( currentCase.Subject, fieldEditSubject );
                else
                    CopyField ( currentCase.Subject, fieldEditDefaultSubject );
                CopyField ( currentCase.Description, fieldEditDescription );
                

                    // Copies run in this order and the first invalid field stops the save.
                    CopyField ( currentCase.Queue, fieldEditQueue );
                    CopyField ( currentCase.Type, fieldEditType );
                    CopyField ( currentCase.Reason, fieldEditReason );
                CopyField ( currentCase.Origin, fieldEditOrigin );
                CopyField ( currentCase.Status, fieldEditStatus );
                CopyField ( currentCase.Priority, fieldEditPriority );
                CopyField ( currentCase.Severity, fieldEditSeverity );
                CopyField ( currentCase.DeadlineDate, fieldEditFollowUpBy );


                CopyField ( currentCase.FeeType, fieldEditBillingType );
                CopyField ( currentCase.BillableTime, fieldEditBillableTime );
                CopyField ( currentCase.BillingRate, fieldEditBillingRate );
                //the calculated value is passed in the TextBox.Text via js
                CopyField ( currentCase.Fee, fieldEditCaseFee );

                // An empty article number clears the article link unless the field is mandatory
                // for a real case, in which case CopyField raises the mandatory error.
                if ( fieldEditArticleNumber.Text == string.Empty )
                {
                    if ( IsDefaultCSEntry  || !currentCase.ArticleNumber.Mandatory)
                        ClearArticle ( currentCase );
                    else
                        CopyField ( currentCase.ArticleNumber, fieldEditArticleNumber );
                }
                else
                    CopyField ( currentCase.ArticleNumber, fieldEditArticleNumber );

                // The key from the picker is copied first; an empty contact name then clears it,
                // so deleting the name removes the contact.
                if ( SelectedContactKey.Value != string.Empty )
                {
                    CopyField ( currentCase.ContactKey, SelectedContactKey );
                }
                if ( fieldEditContact.Text == string.Empty )
                    currentCase.ContactKey.Value = string.Empty;
                CopyField ( currentCase.ContactName, fieldEditContact );
                CopyField ( currentCase.AssignedTo, fieldEditAssignedTo );
                CopyField ( currentCase.CaseOwner, fieldEditOwner );

                // Must run first: it fills the close date, time and resolver defaults that are
                // read just below.
                EnableFieldsForResBil();
                bool bStatusIsResolved = Valraria.Employee.MaxData.IsAResolvedCSCaseStatus(this.Page, TabDialog.cscaseAccess, int.Parse ( fieldEditStatus.SelectedItem.Value) ) || NewStatus.Value == "1" ;
                if ( bStatusIsResolved == true)
                {
                    // Date and time are joined with a space and parsed together; the resolver is
                    // always the current user, whatever the Closed By box shows.
                    string convertString = fieldEditCloseDate.Text + " " + fieldEditCloseTime.Text;
                    try
                    {
                        currentCase.ResolvedDate.Value = MaxData.ParseStringToMxDateTime(convertString);
                    }
                    catch
                    {
                        ErrorLog(string.Format ( m_StrResMgr.GetString(-1, "MSG_CS_UNABLE_CONVERT"), currentCase.ResolvedDate.FieldLabel));
                        return false;
                    }
                    currentCase.ResolvedBy.Value = TabDialog.CurrentUser.Key;
                }
                else
                {
                    try
                    {
                        // An unresolved case loses any earlier resolution date and resolver.
                        ClearField(currentCase.ResolvedDate);
                        ClearField(currentCase.ResolvedBy);
                    }
                    catch(Exception exc)
                    {
                        ErrorLog(exc.Message);
                        return false;
                    }
                }
                // Notification settings come from the copy of the case kept in session.
                if ( Session["__currentlyEditedCase"] != null )
                {
                    Valraria.Data.CSCase p_oCurrentlyEditedCase = (Valraria.Data.CSCase)Session["__currentlyEditedCase"];
                    currentCase.NotifyFlag.Value = p_oCurrentlyEditedCase.NotifyFlag.Value;
                    if ( currentCase.NotifyFlag.Value == 2 ) //MON_EDITMONITORING  ---> private properties provide no Monitor users list
                        currentCase.MonitoringUsers = p_oCurrentlyEditedCase.MonitoringUsers;
                }

                // deal with either default case or new case
                if ( IsDefaultCSEntry )
                {
                    // The default entry is stored per logged-in user instead of being inserted or
                    // updated.
                    TabDialog.cscaseAccess.SetDefaultCSCaseEntry((Valraria.Data.DefaultCSCaseEntry)currentCase, ((Valraria.Data.User)(Session["loggedInUser"])).Key );
                }
                else
                {
                    //UDF attributes cannot be isNull. "Write" in DetailFieldAccess faile if any udf attribute isNull.
                    //We need to make sure they are assigned.
                    CheckMandatoryUDF( 0 == currentCase.CaseId.Value.Length );

                    // Display values for product and category are passed to Insert and Update; a
                    // failed lookup passes an empty string.
                    string udfProduct = "";
                    string udfCategory = "";
                    try
                    {
                        udfProduct = UdfManager.GetMyUdfByID ( sysUdfDefList, UDF_TYPE_PRODUCT ).DisplayValue;
                    }
                    catch( Exception )
                    {
                    }
                    try
                    {
                        udfCategory = UdfManager.GetMyUdfByID ( sysUdfDefList, UDF_TYPE_CATEGORY ).DisplayValue;
                    }
                    catch( Exception )
                    {
                    }

                    // A new case gets a generated deadline when none is set; a date-only follow-up
                    // entry, with no space, goes through AdjustDeadlineDate.
                    if ( currentCase.CaseId.Value.Length == 0 )
                    {
                        if ( currentCase.DeadlineDate.ToString ().Length == 0 )
                        {
                            currentCase.DeadlineDate.Value = TabDialog.cscaseAccess.GenerateDeadlineDateByResponseTimePreference();
                        }
                        else if ( !fieldEditFollowUpBy.Text.Trim ().Contains ( " " ) )
                        {
                            AdjustDeadlineDate ();
                        }
                        TabDialog.cscaseAccess.Insert(currentCase,udfProduct,udfCategory );
                        // Remembers the new key for email filing and the newly-added list, and
                        // extends the session search string: none gives "LIST(a)", and "LIST(a)"
                        // with key b becomes "LIST(a,b)".
                        Session ["CSCaseKeyToSaveEmailTo"] = currentCase.Key;
                        new NewlyAddedEntryManager ( this.Page ).AddKey ( currentCase.Key );
                        //When search on selectAB screen, close the new entry will search all cases instead of the searched one.
                        Session.Remove ( "__CSMonitoring_FirstTimeFlag" );
                        string searchStringSessionKey = "_cs_searchstring";
                        string searchSting = Session [searchStringSessionKey] as string;
                        if ( null == searchSting )
                        {
                            Session.Add ( searchStringSessionKey, string.Format ( "LIST({0})", currentCase.Key ) );
                        }
                        else
                        {
                            Session [searchStringSessionKey] = searchSting.Replace ( ")", "," + currentCase.Key + ")" );
                        }
                    }
                    else
                    {
                        // Existing cases also get a date-only deadline adjusted before Update.
                        if ( !fieldEditFollowUpBy.Text.Trim ().Contains ( " " ) )
                        {
                            AdjustDeadlineDate ();
                        }
                        TabDialog.cscaseAccess.Update( currentCase, udfProduct, udfCategory, true );
                    }
                }

                // The note is stored after insert or update, when the case has its key.
                SetSolutionNote ( currentCase, fieldEditSolutionNotes.Text );
                if ( !IsDefaultCSEntry )
                {
                    // Rereads the stored case so currentCase and the dialog share the saved values
                    // and key.
                    TabDialog.CurrentEntry = TabDialog.ReadEntry(currentCase.Key);
                    currentCase = TabDialog.CurrentEntry;
                    TabDialog.CurrentEntryKey = currentCase.Key;
                }
                // Runs after the reread, so the UDFs are saved under the final case key.
                DoSaveUDF();
                //Load data for use when switching between tabs
                currentCaseArticle = ReadCaseArticle ( currentCase.ArticleNumber.Value );
                SetArticleTitle ( currentCaseArticle );
            }
            catch( Exception e )
            {
                ErrorLog ( String.Format ( m_StrResMgr.GetString ( -1, "MSG_CS_SAVING_CASE" ), e.Message ) );
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Only when the default response time call returns 0 is a midnight deadline moved to
        /// 17:00; any parse error leaves the deadline as it was.
        /// </summary>
        private void AdjustDeadlineDate()
        {

            try
            {
                string dateTimeFormat = "";
                if ( 0 == TabDialog.cscaseAccess.GetCSCaseDefaultResponseTime ( ref dateTimeFormat ) )
                {
                    DateTime dtemp = DateTime.Parse ( MaxData.ParseMxDateToDateTime(currentCase.DeadlineDate) );
                    if ( dtemp.Hour == 00 && dtemp.Minute == 00 && dtemp.Second == 00 )
                        dtemp = dtemp.AddHours ( 17 );

                    currentCase.DeadlineDate.Value = Valraria.Employee.MaxData.ParseDateTimeToMxDateTime ( dtemp );
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves the case's custom and system UDF lists from session, then any UDF lists kept in
        /// session for the case's company and contact entries.
        /// </summary>
        private void DoSaveUDF ()
        {
            SaveUdfList ( (UdfDefinitionList)Session[UDFSessionID], currentCase.Key);
            SaveUdfList ( (UdfDefinitionList)Session[sysUdfDefListSessionID], currentCase.Key);

            if ( currentCase.ParentKey != "" )
            {
                AbEntry pAbEntry = MaxData.getEntryByKey ( abEntryAccess, currentCase.ParentKey );
                if ( null != pAbEntry )
                {
                    string AbEntryKey = pAbEntry.Key;
                    SaveUdfList ( GetUdfList ( AbEntryKey ), AbEntryKey );
                }
            }
            if ( currentCase.ContactKey.Value != "" )
            {
                AbEntry pAbEntry = MaxData.getEntryByKey ( abEntryAccess, currentCase.ContactKey.Value );
                if ( null != pAbEntry )
                {
                    string AbEntryKey = pAbEntry.Key;
                    SaveUdfList ( GetUdfList ( AbEntryKey ), AbEntryKey );
                }
            }
        }

        /// <summary>
        /// A null list is skipped, but the UDF change note is still checked and pushed to the top
        /// window's phone timer dialog; the script key allows one such note per request.
        /// </summary>
        private void SaveUdfList ( UdfDefinitionList udfList, string UdfOwnerKey )
        {
            if ( udfList != null )
                foreach ( UdfDefinition udfDef in udfList )
                    SaveOneUDF ( udfDef, UdfOwnerKey );

            string sUdfChangeMessage = Valraria.Employee.MaxData.ProcessString(eUdfAccess.GetLogNoteForAbEntry());
            if ( !string.IsNullOrEmpty ( sUdfChangeMessage ) )
            {
                Page.ClientScript.RegisterClientScriptBlock(Page.GetType(), "__logUdfChangeToPhoneTimerDlgCS",
                    "try { top.phoneTimerDlgInsertNote('" + sUdfChangeMessage + "'); } catch(e) {}", true );
            }
        }

        /// <summary>
        /// Acts on UserInt bits in order: 1 inserts, 4 deletes, 2 updates, or deletes when the
        /// value is empty. UserInt 5 therefore inserts. Date-time fields (type 1) and string fields
        /// count as empty on "", types 0 and 2 never do, and a null field is skipped.
        /// </summary>
        private void SaveOneUDF ( UdfDefinition udfDef, string UdfOwnerKey )
        {
            if ( udfDef.Field != null )
            {
                if ( (udfDef.UserInt & 1) > 0 )
                {
                    eUdfAccess.EnableLogToNoteForAbEntry(true);
                    eUdfAccess.Insert ( udfDef.Field, UdfOwnerKey );
                }
                else if ( (udfDef.UserInt & 4) > 0 )
                    eUdfAccess.Delete ( udfDef.Field, UdfOwnerKey );
                else if ( (udfDef.UserInt & 2) > 0 )
                {
                    bool isNull = false;
                    switch ( udfDef.DataType )
                    {
                        case 1:
                            if ( ((MxDateTime)udfDef.Field).Value == "" )
                                isNull = true;
                            break;
                        case 0:
                            break;
                        case 2:
                            break;
                        default:
                            if ( ((MxString)udfDef.Field).Value == "" )
                                isNull = true;
                            break;
                    }
                    if ( isNull )
                    {
                        try
                        {
                            eUdfAccess.Delete ( udfDef.Field, UdfOwnerKey );
                        }
                        catch( Exception ex )
                        {
                            CantSave(m_StrResMgr.GetString(-1, "MSG_CS_UNABLE_DEL") + udfDef.Field.FieldName, ex);
                            throw ex;
                        }
                    }
                    else
                    {
                        eUdfAccess.EnableLogToNoteForAbEntry(true);
                        eUdfAccess.Update ( udfDef.Field, UdfOwnerKey );
                    }
                }
            }
        }

        /// <summary>
        /// UDF lists for address-book entries are kept in session under "__addUdfList" plus the
        /// entry key; null means none was edited.
        /// </summary>
        private UdfDefinitionList GetUdfList ( string entryKey )
        {
            if ( Session ["__addUdfList" + entryKey] == null )
                return null;

            return (UdfDefinitionList)Session ["__addUdfList" + entryKey];
        }

        /// <summary>
        /// New cases by users without UdfInsert skip the check. Otherwise the first mandatory,
        /// modifiable definition with no value throws, except for the default entry.
        /// </summary>
        private void CheckMandatoryUDF(bool bIsInsertMode)
        {
            //udfInsert cannot be check in UdfAccess layer.
            if(TabDialog.CurrentUser.Rights.UdfInsert.Value == false)
                if(bIsInsertMode)
                    return;

            if ( udfDefList != null )
                foreach ( UdfDefinition udfDef in udfDefList )
                {
                    if ( udfDef.Mandatory && udfDef.Field == null && udfDef.Modifiable && !IsDefaultCSEntry )
                        throw new Exception(m_StrResMgr.GetString(-1,"MSG_EmptyMandatoryUDFs"));
                }
            if ( sysUdfDefList != null )
                foreach ( UdfDefinition udfDef in sysUdfDefList )
                {
                    if ( udfDef.Mandatory && udfDef.Field == null && udfDef.Modifiable && !IsDefaultCSEntry )
                        throw new Exception(m_StrResMgr.GetString(-1,"MSG_EmptyMandatoryUDFs"));
                }
        }

        /// <summary>
        /// Wraps any failure while clearing in a localized message naming the field.
        /// </summary>
        private void ClearField ( MxString oField )
        {
            try
            {
                oField.Value = "";
            }
            catch
            {
                throw new Exception(String.Format ( m_StrResMgr.GetString ( -1, "MSG_CS_UNABLE_CLEAR_FLD" ), oField.FieldLabel));
            }
        }

        private void ClearField ( MxDateTime oField )
        {
            try
            {
                oField.Value = "";
            }
            catch( Exception )
            {
                throw new Exception(String.Format ( m_StrResMgr.GetString ( -1, "MSG_CS_UNABLE_CLEAR_FLD" ), oField.FieldLabel));
            }
        }

        /// <summary>
        /// Clears the article number, solution id and solution number together, so no part of the
        /// link is left behind.
        /// </summary>
        private void ClearArticle ( CSCase aCase )
        {
            aCase.ArticleNumber.Value = "";
            aCase.SolutionId.Value = "";
            aCase.SolutionNumber.Value = 0;
        }

        /// <summary>
        /// Runs before CopyField, so currentCase.Status is still the stored status. An existing
        /// case moved to unassigned loses its assignee; an unassigned status with an assignee
        /// becomes assigned. Every path returns true.
        /// </summary>
        private bool ValidateAssignment()
        {
            if ( currentCase.Status.Value.ToString() !=	CASESTATUS_UNASSIGNED && 
                currentCase.CaseId.Value.Length != 0 &&
                fieldEditStatus.SelectedValue==CASESTATUS_UNASSIGNED &&
                fieldEditAssignedTo.SelectedValue!="")
            {
                fieldEditAssignedTo.SelectedValue = "";
                return true;
            }

            if( fieldEditStatus.SelectedValue==CASESTATUS_UNASSIGNED &&
                fieldEditAssignedTo.SelectedValue!="" )
            {
                fieldEditStatus.SelectedValue = CASESTATUS_ASSIGNED;
                return true;
            }

            return true;
        }


        /// <summary>
        /// Shows a localized alert naming the field and error message, then returns false.
        /// </summary>
        private bool CantSave ( string fieldName, Exception ex )
        {
            SessionVars.Alert ( Page, 
                string.Format ( m_StrResMgr.GetString(-1,"MSG_CS_UNABLE_SAVE_FLD"),
                fieldName,
                ex.Message ) );
            return false;
        }

        private bool CantSave( string errorMessage )
        {
            SessionVars.Alert( Page, errorMessage );
            return false;
        }

        /// <summary>
        /// Throws on an empty key or an unreadable contact; returns false when the contact has no
        /// parent key or parent value, or the parent cannot be read, and true otherwise.
        /// </summary>
        private bool CheckIfContactsParentPublic ( string sContactKey )
        {

            if ( sContactKey == "" )
                throw new Exception( "CheckIfContactsParentPublic: Contact Key is empty" );

            if ( null == abEntryAccess )
                abEntryAccess = TabDialog.Master.CreateAbEntryAccess ( TabDialog.LoginString );
            AbEntryList oAbEntryList;
            try
            {
                oAbEntryList = abEntryAccess.ReadList ( Search.KEY ( sContactKey ) );
                if ( null == oAbEntryList || 0 == oAbEntryList.Count )
                    throw new Exception();
            }
            catch
            {
                throw new Exception ( "CheckIfContactsParentPublic: Unable to find a contact by the given Contact key." );
            }

            // The caller has already checked that the key is a contact's, so the cast matches.
            Contact pContact = (Contact)oAbEntryList [0];
            if ( null == pContact )
                throw new Exception ( "CheckIfContactsParentPublic: Unable to find a contact by the given Contact key." );

            if ( pContact.ParentKey.Value == "" || pContact.Parent.Value == "" )
                return false;
            try
            {
                oAbEntryList = abEntryAccess.ReadList ( Search.KEY ( pContact.ParentKey.Value ) );
            }
            catch
            {
                return false;
            }
            if ( null == oAbEntryList || 0 == oAbEntryList.Count )
                return false;
            return true;
        }

        #region Web Form Designer generated code
        /// <summary>
        /// Localizes the texts before initialization, then wires the sub-tab, article, contact and
        /// key-field handlers before base.OnInit so postback events reach them.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            SetInterfaceStrings();
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            btnSubTabBI.Click += new EventHandler(this.SwitchToBasicInfo );
            btnResBil.Click += new EventHandler(this.SwitchToResBil );
            btnSubTabUDFs.Click += new EventHandler(this.SwitchToUDFs );
            btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            btnDetails.Click +=new EventHandler(this.btnDetails_Click);
            btnEditContact.Click += new EventHandler(this.btnEditContact_Click);
            ddKeyFields.SelectedIndexChanged +=new EventHandler(ddKeyFields_SelectedIndexChanged);
            ddEditKeyFields.SelectedIndexChanged +=new EventHandler(ddEditKeyFields_SelectedIndexChanged);

            base.OnInit(e);
        }
		
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
    }
}
