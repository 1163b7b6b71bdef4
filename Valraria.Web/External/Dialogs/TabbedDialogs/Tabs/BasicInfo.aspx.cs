/*
 * Renders and saves the basic-information tab of a tabbed address-book dialog: names, address,
 * phones, emails and website, key user-defined fields (UDFs) and contact details. Each part is
 * built twice, once as a read-only HTML view and once as editable controls, and the dialog's mode
 * decides which panel shows. RefreshContent runs GlobalSetup first, which resolves the owning
 * dialog and current entry and creates the data access objects. PrepareUdfLists then loads the UDF
 * and system-field definition lists that every view builder, edit builder and save step reads. On
 * OK, DoAction calls SaveEntry, which copies control values back into CurrentEntry, inserts or
 * updates it, and then has DoSaveUDF persist UDF changes according to bit flags kept in each
 * definition's UserInt. Postback handlers call GlobalSetup again before touching the entry,
 * because a new control instance starts each request with its setup flag cleared.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;

using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Valraria.Data;
using Valraria.Administrator;

using Valraria.Web.UI;
using Valraria.Web.UI.ActionsFooter;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	/// <summary>
	/// Hosted three parent levels below a MaxTabbedAbDialog, which GlobalSetup reaches by casting
	/// Parent.Parent.Parent. It overrides RefreshContent and DoAction from its base and reads and
	/// writes the dialog's CurrentEntry through the inherited CurrentEntry member.
	/// </summary>
	public class BasicInfo : MaxAbContentControl
	{
        /// <summary>
        /// Number of kudfLabelN / kudfNfld / kudfNbtn control triplets declared below, numbered 0
        /// to 7. KeyFields_Edit looks these controls up by their numbered names, so this count has
        /// to match the controls that exist in the markup.
        /// </summary>
        private const int MAX_KEY_FIELDS = 8;
        /// <summary>
        /// Shown as a browser alert by SaveEntry when an existing non-contact entry's Full Access
        /// or Read Access selection differs from the stored value; the save still goes ahead.
        /// </summary>
        private const string ChangeSecurityWarningMessage = "You have changed the security on this entry. Any contacts associated with this entry will not have their security automatically changed. If desired you can changed it manually.";
        private const string MandatoryUDFIsEmptyErrorMessage = "At least one mandatory UDF is empty.";

        // Used for opening popup dialogue boxes -- those, actually, may have the same code as the returned value
        protected HtmlInputHidden NumberOfKUDFsToShow;
        /// <summary>
        /// Hidden input that carries g_sUdfClientCode, the accumulated _auc(...) calls, to the
        /// browser. RefreshContent fills it after all builders have run, and both key-field list
        /// handlers clear it. Page_Load also writes its client ID declaration on every request.
        /// </summary>
        protected HtmlInputHidden UdfCollectionCodeHolder;
        protected Button btnSubTabBI;
        protected Button btnSubTabUDFs;
        protected Button btnSubTabActivs;
        protected Label lblNameAndAddress, lblPhones, lblEmails, lblKeyFieldsLabel, lblKeyFields, lblContactDetails;
        protected DropDownList ddKeyFields;

        /// <summary>
        /// Collects one _auc("key","clientId"); call per UDF display element, appended by
        /// AddUdfClientCode. It starts empty on each request, so it lists only the elements built
        /// during this request.
        /// </summary>
        private string g_sUdfClientCode = "";

        protected Panel panelViewBasicInfo;
        protected Panel panelView;
        protected Label labelTitle, labelFirstName, labelMiddleName, labelLastName, labelPosition, labelSalutation, labelCompanyName;
        protected TextBox fieldTitle, fieldFirstName, fieldMiddleName, fieldLastName, fieldPosition, fieldSalutation, fieldCompanyName;
        protected Panel panelEditNamePart, panelEditCompanyPart;
        protected Label labelDepartment, labelDivision, labelAddress1, labelAddress2, labelCity, labelState, labelZip, labelCountry;
        protected TextBox fieldDepartment, fieldDivision, fieldAddress1, fieldAddress2, fieldCity, fieldState, fieldZip, fieldCountry;
        
        protected Button buttonAddress;
        
        protected Label labelPhone1Description, labelPhone2Description, labelPhone3Description, labelPhone4Description;
        protected TextBox fieldPhone1Description, fieldPhone1, fieldPhone1Extension;
        protected TextBox fieldPhone2Description, fieldPhone2, fieldPhone2Extension;
        protected TextBox fieldPhone3Description, fieldPhone3, fieldPhone3Extension;
        protected TextBox fieldPhone4Description, fieldPhone4, fieldPhone4Extension;
        
        protected Button buttonEmails;
        protected Label labelEmail1Description, labelEmail2Description, labelEmail3Description;
        protected TextBox fieldEmail1Description, fieldEmail2Description, fieldEmail3Description;
        protected TextBox fieldEmail1, fieldEmail2, fieldEmail3;
        protected Label labelWebsite;
        protected TextBox fieldWebsite;
        /// <summary>
        /// MyUdf wrappers for the three email addresses and the website, looked up by fixed IDs in
        /// udfDefList. OtherInfo_View, OtherInfo_Edit and SaveEntry all reassign them, and
        /// DoSaveUDF uses whatever SaveEntry assigned just before it runs.
        /// </summary>
        private MyUdf Em1, Em2, Em3, webSite;
        
        // Read/write key fields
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

        protected Label labelDoNotSolicit;
        protected TextBox fieldDoNotSolicit;
        protected Button buttonDoNotSolicit;
        protected Label labelCategory;
        protected TextBox fieldCategory;
        protected Button buttonCategory;

        protected Label labelReportsTo;
        protected DropDownList fieldReportsTo;
        protected Panel panelReportsTo;
        protected Label labelAccManager;
        protected DropDownList fieldAccManager;
        protected Panel panelAccManager;
        protected Label labelFullAccess, labelReadAccess;
        protected DropDownList fieldFullAccess, fieldReadAccess;
        protected Label labelPartner;
        protected TextBox fieldPartner;
        protected Label labelLead;
        protected DropDownList fieldLead;
        protected Label labelLeadStatus;
        protected TextBox fieldLeadStatus;
        protected Button buttonLeadStatus;
        protected Label labelMaxExchDist;
        protected TextBox fieldMaxExchDist;
        protected Button buttonMaxExchDist;
        protected Panel panelEdit;

        protected Panel panelBasicInfo, panelViewUDFs, panelActivities;

        protected TextBox fieldPartnerHidden;

        /// <summary>
        /// Hides the base Profile with a typed view of Context.Profile; the cast throws
        /// InvalidCastException if the profile object is of another type.
        /// </summary>
        protected new DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)Context.Profile;
            }
        }

        /// <summary>
        /// Typed view of the application instance; like Profile, the cast throws if the application
        /// object is of another type.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// UDF definitions for the current entry, replaced on each PrepareUdfLists call.
        /// GetUDFValueFromSession searches this list before sysUdfDefList, so a key present in both
        /// lists takes its value from here.
        /// </summary>
        private UdfDefinitionList udfDefList;
        /// <summary>
        /// System field definitions (distribution, category, do-not-solicit and similar) for the
        /// current entry. They are read by the contact-details builders and by SaveEntry.
        /// </summary>
        private UdfDefinitionList sysUdfDefList;
        /// <summary>
        /// Created in GlobalSetup with UDFSessionID; every UDF and system list read in this control
        /// goes through it.
        /// </summary>
        private DBRead dbRead;
        private Valraria.Data.UserAccess userAccess;
        private UdfAccess eUdfAccess;
        private DetailFieldAccess dfUdfAccess;
        private GroupAccess groupAccess;
        private OptionAccess optAccess;

        /// <summary>
        /// Makes GlobalSetup run once per control instance, even though RefreshContent, the tab
        /// builders, SaveEntry and every handler call it. DoAction clears it after a successful
        /// save so a later call on the same instance sets up again.
        /// </summary>
        private bool GlobalSetupIsDone = false;
        /// <summary>
        /// Session key of the system-field list, formed as UDFSessionID plus "_sys". For example,
        /// UDF key K gives K_sys. DoSaveUDF reads the system list back from Session under this key.
        /// </summary>
        private String sysUdfDefListSessionID;
        /// <summary>
        /// Session key derived from the current entry's key; DoSaveUDF reads the UDF definition
        /// list back from Session under it.
        /// </summary>
        private String UDFSessionID;

        // These are set up in SetInterfaceStrings
        protected string interfaceStringNameAddr = "";
        protected string interfaceStringOtherInfo = "";
        protected string interfaceStringKeyFldFor = "";
        protected string interfaceStringPhoneNum = "";
        protected string interfaceStringEmailWeb = "";
        /// <summary>
        /// Set by SetInterfaceStrings, then overwritten in GlobalSetup with the entry-type string
        /// plus the localized "details" word.
        /// </summary>
        protected string interfaceStringContactDetails = "";

        // This is a seed to generate UDF display identification
        private int randomX = 0;

        //end of private globals

        // Values for basic info fields - different for companies, indivs, contacts
        private KeyFieldValues KfValues;

        /// <summary>
        /// String resource manager taken from Session in InitializeComponent during OnInit. Every
        /// GetString call in this control depends on it, so it has to be set before Page_Load runs.
        /// </summary>
        private StrResourceMgr m_StrMgr;
        
        /// <summary>
        /// Loads the localized captions used by the markup. It runs on every request, postbacks
        /// included, because these protected strings are plain fields and are not kept between
        /// requests.
        /// </summary>
        private void SetInterfaceStrings()
        {
            interfaceStringNameAddr = m_StrMgr.GetString(-1, "FLD_ABOOK_PRINT_VIEW_NAME_ADDR");
            interfaceStringOtherInfo = m_StrMgr.GetString(-1, "GEN_ABOOK_OTHER_INFO");
            interfaceStringKeyFldFor = m_StrMgr.GetString(-1, "GEN_ABOOK_KEY_FLD_FOR");
            interfaceStringPhoneNum = m_StrMgr.GetString(-1, "GEN_ABOOK_PHONE_NUM");
            interfaceStringEmailWeb = m_StrMgr.GetString(-1, "GEN_ABOOK_EMAIL_WEB");
            interfaceStringContactDetails = m_StrMgr.GetString(-1, "GEN_ABOOK_CONTACT_DETAILS");
            buttonAddress.Text = m_StrMgr.GetString(-1, "GEN_ABOOK_ADDR");
        }

		/// <summary>
		/// Runs on every request. It writes the client ID declarations for the two hidden inputs
		/// and makes sure the lead drop-down has its items. Only the first, non-postback request
		/// builds all content here; on postback the event handlers and DoAction rebuild what they
		/// need.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
        {
            SetInterfaceStrings();
            Response.Write(SessionVars.ClientIDDeclaration(NumberOfKUDFsToShow));
            Response.Write(SessionVars.ClientIDDeclaration(UdfCollectionCodeHolder));

            // Runs before RefreshContent because ContactDetails_Edit sets fieldLead.SelectedIndex
            // from LeadStatus, which needs the No and Yes items to exist.
            SetListItems();

            if (!IsPostBack)
            {
                RefreshContent();
            }
        }

        /// <summary>
        /// Adds "No" at index 0 and "Yes" at index 1, and only while the list is empty, so items
        /// restored from view state on postback are not doubled. SaveEntry stores
        /// fieldLead.SelectedIndex directly into LeadStatus, so this order makes No mean 0 and Yes
        /// mean 1.
        /// </summary>
        private void SetListItems()
        {
            if (fieldLead.Items.Count == 0)
            {
                fieldLead.Items.AddRange(new ListItem[]{ 
                new ListItem(m_StrMgr.GetString(-1, "GEN_AB_BASIC_INFO_NO"), "No"),
                new ListItem(m_StrMgr.GetString(-1, "GEN_AB_BASIC_INFO_YES"), "Yes")});
            }
        }

        #region Global setup & refreshing, UDFs
        /// <summary>
        /// Resolves the dialog, the current entry and the per-entry session keys, then creates the
        /// data access objects, all from the dialog's Master and LoginString. Because of the flag
        /// check it is idempotent within one instance, so callers can invoke it freely.
        /// </summary>
        private void GlobalSetup()
        {
            if (GlobalSetupIsDone)
                return;
            GlobalSetupIsDone = true;

            // The control has to sit exactly three parent levels below the dialog; any other
            // nesting makes this cast throw InvalidCastException.
            TabDialog = (MaxTabbedAbDialog)Parent.Parent.Parent;

            // A dialog opened for a new entry is switched to view mode before the panel visibility
            // below is computed, so new entries start with the view panel shown.
            if (TabDialog.Mode == MaxTabbedDialogMode.NewEntry)
                TabDialog.Mode = MaxTabbedDialogMode.ViewEntry;

            CurrentEntry = TabDialog.CurrentEntry;
            // With no entry yet, the dialog prepares a new one; every later step dereferences
            // CurrentEntry and depends on this.
            if (CurrentEntry == null)
            {
                TabDialog.PrepareNewAbEntry();
                CurrentEntry = TabDialog.CurrentEntry;
            }

            string strEntry = MaxData.GetEntryTypeString(CurrentEntry, m_StrMgr);
            string strDetails = m_StrMgr.GetString(-1, "GEN_TXT_DETAILS");
            // For example, an entry-type string "Company" and a details word "Details" give the
            // caption "Company Details".
            interfaceStringContactDetails = strEntry + " " + strDetails;

			UDFSessionID = Valraria.External.Dialogs.UDF.UDFSessionID.DefineUDFSessionID(CurrentEntry.Key);
            sysUdfDefListSessionID = UDFSessionID + "_sys";

            dbRead = new DBRead(this, TabDialog.Master, TabDialog.LoginString, UDFSessionID);
            optAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);
            userAccess = TabDialog.Master.CreateUserAccess(TabDialog.LoginString);
            eUdfAccess = TabDialog.Master.CreateUdfAccess(TabDialog.LoginString);
            dfUdfAccess = TabDialog.Master.CreateDetailFieldAccess(TabDialog.LoginString);
            groupAccess = TabDialog.Master.CreateGroupAccess(TabDialog.LoginString); 

            // Exactly one panel shows in ViewEntry or UpdateEntry mode; in any other mode both
            // panels stay hidden.
            panelView.Visible = (TabDialog.Mode == MaxTabbedDialogMode.ViewEntry);
            panelEdit.Visible = (TabDialog.Mode == MaxTabbedDialogMode.UpdateEntry);

            // Runs last because it reads TabDialog's current user and entry access, which this
            // method has just resolved.
            SecurityAccess();
        }

		/// <summary>
		/// Full rebuild of the tab. It sets up, loads the definition lists, builds the basic-info
		/// view and edit parts, then emits the iframe scripts for the UDF and activity sub-tabs.
		/// </summary>
		public override void RefreshContent()
		{
			GlobalSetup();
			TabDialog.HideDownloadButton();
			TabDialog.DisableDownloadButton();

			// After the first call, the second parameter is ignored
			// and full lists are taken from the session
			PrepareUdfLists(true);

			// Sequence is torn apart by global setup
			BasicInfoTab();
			UDFsTab();
			ActivitiesTab();
			// Assigned only after all builders have run, because they append to g_sUdfClientCode
			// through AddUdfClientCode; assigning it earlier would send an incomplete list.
			UdfCollectionCodeHolder.Value = g_sUdfClientCode;

            // Applied again after every builder has run, so any button whose enabled state changed
            // since SecurityAccess gets a matching CSS class.
            SetStylesForDisabledButtons();
		}

        /// <summary>
        /// Default entries never get a mandatory star, whatever the field's Mandatory flag says.
        /// </summary>
        private void MarkIfMandatory(Label label, MxField field)
        {
            if (field.Mandatory && !MaxData.IsDefaultEntry(TabDialog.CurrentEntry))
            {
                MarkLabelAsMandatory(label);
            }
        }

        /// <summary>
        /// Same rule as the label-only overload, but routed through MarkLabelAsMandatory(TextBox,
        /// Label), which replaces the label text instead of appending to it.
        /// </summary>
        private void MarkIfMandatory(TextBox textbox, Label label, MxField field)
        {
            if (field.Mandatory && !MaxData.IsDefaultEntry(TabDialog.CurrentEntry))
            {
                MarkLabelAsMandatory(textbox, label);
            }
        }

        /// <summary>
        /// A UDF whose definition is null is never marked mandatory.
        /// </summary>
        private void MarkIfMandatory(Label label, MyUdf udffield)
        {
            if (udffield.definition != null && !MaxData.IsDefaultEntry(TabDialog.CurrentEntry) && udffield.definition.Mandatory)
            {
                MarkLabelAsMandatory(label);
            }
        }

        /// <summary>
        /// Appends a small red star, so "Name:" becomes "Name:*". A null label is ignored, which
        /// lets BindField pass a null label without a check.
        /// </summary>
        private void MarkLabelAsMandatory(Label label)
        {
            if (label != null)
            {
                label.Text += "<font color='red' size='1'>*</font>";
            }
        }

        /// <summary>
        /// Replaces the whole label text with a larger red star when a text box is supplied. Phone
        /// and email description labels go through this overload, so marking the same label several
        /// times still leaves a single star.
        /// </summary>
        private void MarkLabelAsMandatory(TextBox textbox, Label label)
        {
            if (textbox != null)
            {
                label.Text = "<font color='red' size='2'>*</font>";
            }
        }

        /// <summary>
        /// Finds a system field definition and sets its mandatory property to the file
        /// being normally saved. Thus, system fields act alike the basic entry fields.
        /// For example, this works for Distribution field.
        /// </summary>
        /// <param name="sysUdfDefList"></param>
        /// <param name="id"></param>
        private void SetSystemFieldMandatoryProperty(UdfDefinitionList sysUdfDefList, int id)
        {
            // Looks up the system definition by ID and, when one exists, lets CurrentEntry copy
            // its Mandatory flag onto the matching basic field. CopyField then enforces that flag
            // during save.
            UdfDefinition def = UdfManager.GetMyUdfByID(sysUdfDefList, id).definition;
            if (def != null)
            {
                CurrentEntry.SetBasicFieldMandatoryProperty(def);
            }
        }

        /// <summary>
        /// Loads udfDefList and sysUdfDefList for the current entry and pushes the mandatory flags
        /// of the email, website and selected system fields onto CurrentEntry. When forceRead is
        /// true and the dialog's new-entry mode allows it, it also loads the current user's default
        /// values and removes duplicate definitions. SaveEntry and the key-field handlers pass
        /// false, so on those paths the defaults and deduplication are skipped.
        /// </summary>
        private void PrepareUdfLists(bool forceRead)
        {
            Trace.Write("PrepareUdfLists Start");

            if (CurrentEntry != null)
            {
                //Get the UDF Definitions                
                udfDefList = dbRead.GetUdfDefList(CurrentEntry.Key, true, forceRead);

                // E-mail and web site act like pseudo-system fields, so we prepare them for mandatory property
                CurrentEntry.SetBasicFieldMandatoryProperty(UdfManager.GetMyUdfByID(udfDefList, 58850).definition);
                // These flags have to be in place before OtherInfo_Edit binds the controls and
                // before SaveEntry's CopyField calls read Mandatory; otherwise the star and the
                // empty-value check would use stale flags.
                CurrentEntry.SetBasicFieldMandatoryProperty(UdfManager.GetMyUdfByID(udfDefList, 58852).definition);
                CurrentEntry.SetBasicFieldMandatoryProperty(UdfManager.GetMyUdfByID(udfDefList, 58853).definition);
                CurrentEntry.SetBasicFieldMandatoryProperty(UdfManager.GetMyUdfByID(udfDefList, 58851).definition);

                // Get the System fields, make them available for binding
                sysUdfDefList = dbRead.GetSysUdfDefList(CurrentEntry.Key, true, forceRead);

                // Adding these system fields as mandatory -- basically, for Accounts
                // so we do not add an Acc Manager field into this arbitrary list
                SetSystemFieldMandatoryProperty(sysUdfDefList, 59900);
                SetSystemFieldMandatoryProperty(sysUdfDefList, 60030);
                SetSystemFieldMandatoryProperty(sysUdfDefList, 60031);

                // Built from the two lists just loaded, so it is rebuilt on every call.
                KfValues = new KeyFieldValues(udfDefList, sysUdfDefList);

                // Default values are loaded only for the new-entry modes other than NEA_AS_VIEWER
                // and NO_NEW_ENTRY.
                if (TabDialog.CurrentNewEntryMode != MaxTabbedAbDialogNewEntryMode.NEA_AS_VIEWER
                    && TabDialog.CurrentNewEntryMode != MaxTabbedAbDialogNewEntryMode.NO_NEW_ENTRY)
                {
                    //Load Current user default UDF Entry values
                    if (forceRead)
                    {
                        // The lists are passed by ref, so the loaders may swap in other list
                        // objects; later code reads the fields, never a local copy taken earlier.
                        eUdfAccess.LoadCurrentUserDefaultEntryValues(ref udfDefList);
                        dfUdfAccess.LoadCurrentUserDefaultEntryValues(ref this.sysUdfDefList);

                        // Deduplication runs right after the default values are loaded, so each
                        // key appears only once when the builders look definitions up by key.
                        ClearDuplicates(this.udfDefList);
                        ClearDuplicates(this.sysUdfDefList);
                    }
                }
            }
            else
            {
                // With no current entry, both lists are read for an empty key and without forcing
                // a read.
                udfDefList = dbRead.GetUdfDefList("", true, false);
                sysUdfDefList = dbRead.GetSysUdfDefList("", true, false); // hack; chaning it requires changing bindudf & saveudf
            }              
           
            Trace.Write("PrepareUdfLists End");
        }

        /// <summary>
        /// Sorts a copy of the list with UDFComparerByKey, keeps the first definition of each run
        /// of equal keys, then rewrites the original list in place. It returns true if anything was
        /// dropped. For example, keys B, A, B sort to A, B, B; A and B are kept, the result is
        /// true, and the list ends up in key order. ArrayList.Sort is not stable, so which of two
        /// equal-key definitions survives does not depend on input order.
        /// </summary>
        private bool ClearDuplicates(UdfDefinitionList oUdfList)
        {
            Trace.Write("ClearDuplicates Start");
            ArrayList oSortedUdfs = new ArrayList(oUdfList);
            oSortedUdfs.Sort(new Comparers.UDFComparerByKey());

            bool foundDuplicate = false;

            UdfDefinitionList nonDuplictedList = new UdfDefinitionList();
            UdfDefinition temp = null;

            for (int i = 0; i < oSortedUdfs.Count; i++)
            {
                UdfDefinition udfDef = (UdfDefinition)oSortedUdfs[i];
                // A new key starts a run. The first element always passes because temp is still
                // null.
                if (temp == null || udfDef.Key != temp.Key)
                {
                    nonDuplictedList.Add(udfDef);
                    temp = udfDef;
                }
                else
                {
                    foundDuplicate = true;
                    continue;
                }
            }
            // The list is rewritten in place rather than replaced, so every reference to this list
            // object sees the deduplicated contents.
            oUdfList.Clear();
            foreach (UdfDefinition def in nonDuplictedList)
                oUdfList.Add(def);
            Trace.Write("ClearDuplicates End");

            return foundDuplicate;
        }

        /// <summary>
        /// Enables Edit only when the user has the AbEntryModify right and full access to the
        /// entry, and enables Save whenever that right is present; without the right both are
        /// disabled. The sub-tab buttons are first given rights-based states, then forced disabled
        /// and hidden regardless of those rights.
        /// </summary>
        private void SecurityAccess()
        {
            // Edit starts enabled so the branches below only ever need to turn it off.
            TabDialog.EnableEditButton();
        
            if (TabDialog.CurrentUser.Rights.AbEntryModify.Value == false)
            {
                TabDialog.DisableEditButton();
                TabDialog.DisableSaveButton();
            }
            else
            {
                if (TabDialog.abEntryAccess.IsFullAccessGranted(TabDialog.CurrentEntryKey))
                {
                    TabDialog.EnableEditButton();
                }
                else
                {
                    TabDialog.DisableEditButton();                
                }
                TabDialog.EnableSaveButton();
            }

            btnSubTabUDFs.Enabled = TabDialog.CurrentUser.Rights.UdfRead.Value;
            btnSubTabActivs.Enabled = true;
            if (IsInsertMode() || MaxData.IsDefaultEntry(TabDialog.CurrentEntry))
            {
                btnSubTabActivs.Enabled = false;
            }
            btnSubTabUDFs.Enabled = false;  // PAC
            btnSubTabActivs.Enabled = false; // PAC

            // Hide them. They would never show. 
            btnSubTabUDFs.Visible = false;  // PAC
            btnSubTabActivs.Visible = false; // PAC

            // The hack. Required because we disable something of it anways.
            SetStylesForDisabledButtons();
        }

        /// <summary>
        /// Walks Page.Controls for any control whose ClientID contains "Form", then looks two
        /// levels below it for controls whose ClientID contains "AFBTN". Each match gets the
        /// "button" or "disabledButton" class depending on Enabled. Only those grandchildren are
        /// visited, so buttons nested deeper keep their class.
        /// </summary>
        private void SetStylesForDisabledButtons()
        {
            foreach (Control ctl in Page.Controls)
            {
                if (ctl.ClientID.IndexOf("Form") > -1)
                {
                    foreach (Control consChild in ctl.Controls)
                    {
                        foreach (Control child in consChild.Controls)
                        {
                            if (child.ClientID.IndexOf("AFBTN") > -1)
                            {
                                try
                                {
                                    // A matching control that is not a Button throws
                                    // InvalidCastException here, which the catch below swallows so
                                    // the walk carries on.
                                    Button button = (Button)child;
                                    button.CssClass = button.Enabled ? "button" : "disabledButton";
                                }
                                catch (Exception)
                                {
                                    // nothing
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion Global setup & refreshing, UDFs

        #region Tabs
        /// <summary>
        /// Builds both the view and the edit forms of every section whatever the mode; the panels
        /// set up in GlobalSetup decide which form the user sees. FillKeyFieldDropdown runs first
        /// because KeyFields_View and KeyFields_Edit read the selected list value from those
        /// drop-downs.
        /// </summary>
        private void BasicInfoTab()
        {
            if (CurrentEntry != null)
            {
                FillKeyFieldDropdown();

                NameAndAddress_View();
                OtherInfo_View();
                KeyFields_View();
                ContactDetails_View();

                NameAndAddress_Edit();
                OtherInfo_Edit();
                KeyFields_Edit();
                ContactDetails_Edit();
            }
        }

        /// <summary>
        /// Emits a script that points the ifrUDFs iframe at the UDF page for the current entry, and
        /// only if the iframe exists on the page. It calls GlobalSetup itself because the sub-tab
        /// handler and the failed-save path in DoAction call it directly. Each call adds another
        /// literal control.
        /// </summary>
        private void UDFsTab()
        {
            GlobalSetup();

            string parentKey = "";
            // NOTE: can only use double quotes with the Session Variable. No single quotes allowed
            string boilerplateJavaScript = SessionVars.ScriptEnclose("var ifr = document.getElementById(\"ifrUDFs\"); if ( ifr ) ifr.src = \"{0}\";");

            string UdfFrameUrl = "Tabs/UDFs.aspx?ShowBlank={0}&mode={1}&key={2}&parentKey={3}";

            // Only UpdateEntry gives "edit"; every other mode, ViewEntry included, gives "view".
            string strMode = (TabDialog.Mode == MaxTabbedDialogMode.UpdateEntry) ? "edit" : "view";

            // A parent key is passed only for contacts whose dialog has a parent entry; otherwise
            // the parentKey parameter is sent empty.
            if (MaxData.IsContact(CurrentEntry) && TabDialog.ParentEntry != null)
            {
                parentKey = TabDialog.ParentEntry.Key;
            }

            // For example, a view-mode entry with key K1 and no parent gives
            // Tabs/UDFs.aspx?ShowBlank=<flag>&mode=view&key=K1&parentKey=, with both keys
            // URL-encoded.
            UdfFrameUrl = string.Format(UdfFrameUrl, 
                MaxData.ShowBlankUdfsFlag(Page), 
                strMode,
                Server.UrlEncode(CurrentEntry.Key), Server.UrlEncode(parentKey));

            boilerplateJavaScript = string.Format(boilerplateJavaScript, UdfFrameUrl);

            Controls.Add(new LiteralControl(boilerplateJavaScript));
        }

        /// <summary>
        /// Same pattern as UDFsTab for the ifrActivs iframe and Activities.aspx, without the
        /// ShowBlank parameter.
        /// </summary>
        private void ActivitiesTab()
        {
            GlobalSetup();

            string parentKey = "";
            string boilerplateJavaScript = SessionVars.ScriptEnclose("var ifr = document.getElementById(\"ifrActivs\"); if ( ifr ) ifr.src = \"{0}\";");

            string activityFrameUrl = "Tabs/Activities.aspx?mode={0}&key={1}&parentKey={2}";
            string strMode = (TabDialog.Mode == MaxTabbedDialogMode.UpdateEntry) ? "edit" : "view";

            if (MaxData.IsContact(CurrentEntry) && TabDialog.ParentEntry != null)
            {
                parentKey = TabDialog.ParentEntry.Key;
            }

            activityFrameUrl = string.Format(activityFrameUrl, strMode,
                Server.UrlEncode(CurrentEntry.Key), Server.UrlEncode(parentKey));

            boilerplateJavaScript = string.Format(boilerplateJavaScript, activityFrameUrl);
            Controls.Add(new LiteralControl(boilerplateJavaScript));
        }
        #endregion Tabs

        #region View Mode
        /// <summary>
        /// Builds the name-and-address HTML for the view label. Each value is HTML-encoded and then
        /// joined with its separator through Common.StringWithEnd. Companies show only their full
        /// name in bold. Individuals, contacts and default entries show name and position, then a
        /// bold company name, parent value or full name. Every type then gets the current address,
        /// with city, state and zip sharing one line.
        /// </summary>
        private void NameAndAddress_View()
        {
            string output = "";
            // Name & Job title
            if (MaxData.IsCompany(CurrentEntry))
            {
                Company oCompany = (Company)CurrentEntry;
                output = MakeBold(new Common().StringWithEnd(Server.HtmlEncode(oCompany.FullName.Value), "<br>"));
            }
            else if (MaxData.IsIndividual(CurrentEntry))
            {
                Individual oIndiv = (Individual)CurrentEntry;
                output = new Common().StringWithEnd(Server.HtmlEncode(oIndiv.FullName.Value), "<br>");
                output += new Common().StringWithEnd(Server.HtmlEncode(oIndiv.Position.Value), "<br>");
                output += MakeBold(new Common().StringWithEnd(Server.HtmlEncode(oIndiv.CompanyName.Value), "<br>"));
            }
            else if (MaxData.IsContact(CurrentEntry))
            {
                Contact oCon = (Contact)CurrentEntry;
                output = new Common().StringWithEnd(Server.HtmlEncode(oCon.FullName.Value), "<br>");
                output += new Common().StringWithEnd(Server.HtmlEncode(oCon.Position.Value), "<br>");
                output += MakeBold(new Common().StringWithEnd(Server.HtmlEncode(oCon.Parent.Value), "<br>"));
            }
            else if (MaxData.IsDefaultEntry(CurrentEntry))
            {
                DefaultEntry oDef = (DefaultEntry)CurrentEntry;
                output = new Common().StringWithEnd(Server.HtmlEncode(oDef.FullName.Value), "<br>");
                output += new Common().StringWithEnd(Server.HtmlEncode(oDef.Position.Value), "<br>");
                output += MakeBold(new Common().StringWithEnd(Server.HtmlEncode(oDef.FullName.Value), "<br>"));
            }

            // Address
            output += new Common().StringWithEnd(Server.HtmlEncode(CurrentEntry.CurrentAddress.AddressLine1.Value), "<br>");
            output += new Common().StringWithEnd(Server.HtmlEncode(CurrentEntry.CurrentAddress.AddressLine2.Value), "<br>");
            output += new Common().StringWithEnd(Server.HtmlEncode(CurrentEntry.CurrentAddress.City.Value), " ");
            output += new Common().StringWithEnd(Server.HtmlEncode(CurrentEntry.CurrentAddress.StateProvince.Value), " ");
            output += new Common().StringWithEnd(Server.HtmlEncode(CurrentEntry.CurrentAddress.ZipCode.Value), "<br>");
            output += new Common().StringWithEnd(Server.HtmlEncode(CurrentEntry.CurrentAddress.Country.Value), "<br>");

            // The label's Text is emitted as raw HTML; only the encoding done above makes entry
            // values render as text.
            lblNameAndAddress.Text = output;
        }

        /// <summary>
        /// Fills the phones table and the email/website table for view mode. The first email is
        /// rendered bold. Line builders return an empty string for unused slots, so blank phones or
        /// emails add no rows. The Em and webSite fields are reassigned here from the definition
        /// list loaded for this request.
        /// </summary>
        private void OtherInfo_View()
        {
            String output = "";

            // Phone Numbers
            Em1 = UdfManager.GetMyUdfByID(udfDefList, 58850);
            webSite = UdfManager.GetMyUdfByID(udfDefList, 58851);
            Em2 = UdfManager.GetMyUdfByID(udfDefList, 58852);
            Em3 = UdfManager.GetMyUdfByID(udfDefList, 58853);
            output = "<table width=\"100%\"><tr><td colspan=2> " + m_StrMgr.GetString(-1, "GEN_ABOOK_PHONE_NUM") + "</td></tr>";
            output += PhoneLine(CurrentEntry.Phone1Description.Value,
                CurrentEntry.Phone1.Value, CurrentEntry.Phone1Extension.Value);
            output += PhoneLine(CurrentEntry.Phone2Description.Value,
                CurrentEntry.Phone2.Value, CurrentEntry.Phone2Extension.Value);
            output += PhoneLine(CurrentEntry.Phone3Description.Value,
                CurrentEntry.Phone3.Value, CurrentEntry.Phone3Extension.Value);
            output += PhoneLine(CurrentEntry.Phone4Description.Value,
                CurrentEntry.Phone4.Value, CurrentEntry.Phone4Extension.Value);
            output += "</table>";
            lblPhones.Text = output;

            // Email addresses and websites
            output = "<table width=\"100%\"><tr><td colspan=2>" + m_StrMgr.GetString(-1, "GEN_ABOOK_EMAIL_WEB") + "</td></tr>";
            output += EmailLineBold(CurrentEntry.EmailAddress1Description.Value, Em1.DisplayValue);
            output += EmailLine(CurrentEntry.EmailAddress2Description.Value, Em2.DisplayValue);
            output += EmailLine(CurrentEntry.EmailAddress3Description.Value, Em3.DisplayValue);
            output += WebsiteLine(webSite.DisplayValue);
            output += "</table>";
            lblEmails.Text = output;
        }

        /// <summary>
        /// Reads the key-field definitions for the list chosen in ddKeyFields and renders one row
        /// per definition. Values come from the session lists by key through
        /// GetUDFValueFromSession. An empty list leaves the label empty rather than showing an
        /// empty table. Each row also registers its element through AddUdfClientCode.
        /// </summary>
        private void KeyFields_View()
        {
            string output = "";

            UdfDefinitionList oKFList = null;
            // A fresh UdfAccess is created here instead of reusing eUdfAccess, so this method can
            // run before or without GlobalSetup's access objects.
            UdfAccess udfAcc = TabDialog.Master.CreateUdfAccess(TabDialog.LoginString);

            oKFList = udfAcc.ReadKeyFieldList(ddKeyFields.SelectedValue);
            if (oKFList.Count > 0)
            {
                output = "<table width=\"100%\">";
                foreach (UdfDefinition def in oKFList)
                {
                    output += KeyFieldLine(def, GetUDFValueFromSession(def));
                }
                output += "</table>";
            }
            lblKeyFields.Text = output;
        }

        /// <summary>
        /// Renders the contact-details rows in a fixed order: do-not-solicit, category, then
        /// reports-to for contacts or the account manager for other non-default entries. These are
        /// followed by owner, read access, partner, lead status, lead source when present, and
        /// distribution for non-contacts. The UdfDefinition overload of KeyFieldLine returns an
        /// empty string for a null definition, so hidden system fields simply add no row.
        /// </summary>
        private void ContactDetails_View()
        {
            string output = "";
            output = "<table width=\"100%\">";

            Valraria.Data.UserAccess userAcc = TabDialog.Master.CreateUserAccess(TabDialog.LoginString);

            MyUdf udfDonSol = UdfManager.GetMyUdfByID(sysUdfDefList, 60031);
            output += KeyFieldLine(udfDonSol.definition);

            MyUdf udfCategory = UdfManager.GetMyUdfByID(sysUdfDefList, 60030);
            output += KeyFieldLine(udfCategory.definition);

            if (MaxData.IsContact(CurrentEntry))
            {
                Contact oCon = (Contact)CurrentEntry;
                string reportsToKey = "";

                // An empty ReportsTo keeps the display empty and skips the entry lookup.
                if (oCon.ReportsTo.Value.CompareTo(String.Empty) != 0)
                {
                    reportsToKey = MaxData.getEntryName(MaxData.getEntryByKey(TabDialog.abEntryAccess, oCon.ReportsTo.Value));
                }
                output += KeyFieldLine(oCon.ReportsTo, reportsToKey);
            }
            else if (!MaxData.IsDefaultEntry(CurrentEntry))
            {
                output += KeyFieldLine(CurrentEntry.AccountManager, MaxData.GetUserDisplayNameByKey(Page, userAcc, CurrentEntry.AccountManager.Value));
			}

            // GetUserDisplayName throws for a key that is neither a user nor a group, and nothing
            // here catches it, so such an owner or read-access value stops the whole render.
            String sAdminList = GetUserDisplayName( CurrentEntry.Owner.Value );
            output += KeyFieldLine(CurrentEntry.Owner, sAdminList);

            String sReadList = GetUserDisplayName( CurrentEntry.ReadAccess.Value );
            output += KeyFieldLine(CurrentEntry.ReadAccess, sReadList);

            Hashtable hash = new Hashtable();
            AbEntryList partnerList = TabDialog.abEntryAccess.ReadPartnerList(CurrentEntry, ref hash);
            string partnerKey = "";
            string label = m_StrMgr.GetString(-1, "FLD_PARTNER") + ":";

            // partnerKey is always empty at this point, so the test reduces to "at least one
            // partner"; only the first partner's name is shown.
            if (partnerList.Count > 0 && partnerKey == "")
            {
                partnerKey = MaxData.getEntryName(partnerList[0]);
            }
            output += KeyFieldLine(label, partnerKey);

            // Passing true makes LeadCheckBoxCode return a Yes/No span, not a checkbox.
            output += KeyFieldLine(CurrentEntry.LeadStatus, LeadCheckBoxCode(CurrentEntry, true));

            MyUdf leadSourceUdf = UdfManager.GetMyUdfByID(udfDefList, 57998);
            // The lead-source and distribution rows are added only when the definition has a
            // FieldKey, meaning a value record exists.
            if (leadSourceUdf != null && leadSourceUdf.FieldKey != null)
            {
                output += KeyFieldLine(leadSourceUdf.definition);
            }

            if (!MaxData.IsContact(CurrentEntry))
            {
                MyUdf distributionUdf = UdfManager.GetMyUdfByID(sysUdfDefList, 59900);
                if (distributionUdf != null && distributionUdf.FieldKey != null)
                {
                    output += KeyFieldLine(distributionUdf.definition);
                }
            }

            output += "</table>";
            lblContactDetails.Text = output;
        }
        #endregion View Mode

        #region Edit Mode
        /// <summary>
        /// Binds the name and address edit fields for the entry's type, choosing the type by
        /// substring of the runtime type name. Companies show only the company part, contacts only
        /// the name part, and individuals and default entries both. Department, division and the
        /// current address are bound for every type.
        /// </summary>
        private void NameAndAddress_Edit()
        {
            // The client handler receives the URL-encoded entry key. Returning its result from
            // onclick lets the script cancel the postback of buttonAddress.
            buttonAddress.Attributes.Add("onclick", "return openMailingAddresses('"
                + Server.UrlEncode(CurrentEntry.Key) + "')");

            if (CurrentEntry.GetType().Name.IndexOf("Company") > -1)
            {
                panelEditNamePart.Visible = false;
                panelEditCompanyPart.Visible = true;
                Company oCom = (Company)CurrentEntry;

                BindField(labelCompanyName, fieldCompanyName, oCom.CompanyName);
            }
            else if (CurrentEntry.GetType().Name.IndexOf("Individual") > -1)
            {
                panelEditNamePart.Visible = true;
                panelEditCompanyPart.Visible = true;
                Individual oInd = (Individual)CurrentEntry;

                BindField(labelTitle, fieldTitle, oInd.MrMs);
                BindField(labelFirstName, fieldFirstName, oInd.FirstName);
                BindField(labelMiddleName, fieldMiddleName, oInd.MiddleName);
                BindField(labelLastName, fieldLastName, oInd.LastName);
                BindField(labelPosition, fieldPosition, oInd.Position);
                BindField(labelSalutation, fieldSalutation, oInd.Salutation);
                BindField(labelCompanyName, fieldCompanyName, oInd.CompanyName);
            }
            else if (CurrentEntry.GetType().Name.IndexOf("Contact") > -1)
            {
                panelEditNamePart.Visible = true;
                panelEditCompanyPart.Visible = false;
                Contact oCon = (Contact)CurrentEntry;

                BindField(labelTitle, fieldTitle, oCon.MrMs);
                BindField(labelFirstName, fieldFirstName, oCon.FirstName);
                BindField(labelMiddleName, fieldMiddleName, oCon.MiddleName);
                BindField(labelLastName, fieldLastName, oCon.LastName);
                BindField(labelPosition, fieldPosition, oCon.Position);
                BindField(labelSalutation, fieldSalutation, oCon.Salutation);
            }
            else if (CurrentEntry.GetType().Name.IndexOf("DefaultEntry") > -1)
            {
                panelEditNamePart.Visible = true;
                panelEditCompanyPart.Visible = true;
                DefaultEntry oDef = (DefaultEntry)CurrentEntry;

                BindField(labelTitle, fieldTitle, oDef.MrMs);
                BindField(labelFirstName, fieldFirstName, oDef.FirstName);
                BindField(labelMiddleName, fieldMiddleName, oDef.MiddleName);
                BindField(labelLastName, fieldLastName, oDef.LastName);
                BindField(labelPosition, fieldPosition, oDef.Position);
                BindField(labelSalutation, fieldSalutation, oDef.Salutation);
                BindField(labelCompanyName, fieldCompanyName, oDef.CompanyName);
            }

            BindField(labelDepartment, fieldDepartment, CurrentEntry.Department);
            BindField(labelDivision, fieldDivision, CurrentEntry.Division);

            BindField(labelAddress1, fieldAddress1, CurrentEntry.CurrentAddress.AddressLine1);
            BindField(labelAddress2, fieldAddress2, CurrentEntry.CurrentAddress.AddressLine2);
            BindField(labelCity, fieldCity, CurrentEntry.CurrentAddress.City);
            BindField(labelState, fieldState, CurrentEntry.CurrentAddress.StateProvince);
            BindField(labelZip, fieldZip, CurrentEntry.CurrentAddress.ZipCode);
            BindField(labelCountry, fieldCountry, CurrentEntry.CurrentAddress.Country);

            //Save the current entry in the session variable for the Mailing Address dialog
            Session["CurrentEntryForMA"] = CurrentEntry;
        }

        /// <summary>
        /// Binds the phone and email edit controls and the website box. The description boxes get
        /// no label (null), so their labels keep the text from the markup. The email and website
        /// definitions get their mandatory flags pushed onto CurrentEntry again just before
        /// binding, so the stars and the save check agree.
        /// </summary>
        private void OtherInfo_Edit()
        {
            // The client script receives this control's ClientID and the entry key;
            // buttonEmails_Click later acts on the Session value DefaultEmailIdx.
            buttonEmails.Attributes.Add("onclick", "return openDefaultEmail('" + ClientID + "','" + Server.UrlEncode(CurrentEntry.Key)+ "')");
            
            Em1 = UdfManager.GetMyUdfByID(udfDefList, 58850);
            webSite = UdfManager.GetMyUdfByID(udfDefList, 58851);
            Em2 = UdfManager.GetMyUdfByID(udfDefList, 58852);
            Em3 = UdfManager.GetMyUdfByID(udfDefList, 58853);
            BindField(null, fieldPhone1Description, CurrentEntry.Phone1Description);
            BindField(null, fieldPhone2Description, CurrentEntry.Phone2Description);
            BindField(null, fieldPhone3Description, CurrentEntry.Phone3Description);
            BindField(null, fieldPhone4Description, CurrentEntry.Phone4Description);

            BindField(null, fieldPhone1, CurrentEntry.Phone1);
            BindField(null, fieldPhone2, CurrentEntry.Phone2);
            BindField(null, fieldPhone3, CurrentEntry.Phone3);
            BindField(null, fieldPhone4, CurrentEntry.Phone4);

            BindField(null, fieldPhone1Extension, CurrentEntry.Phone1Extension);
            BindField(null, fieldPhone2Extension, CurrentEntry.Phone2Extension);
            BindField(null, fieldPhone3Extension, CurrentEntry.Phone3Extension);
            BindField(null, fieldPhone4Extension, CurrentEntry.Phone4Extension);

            BindField(null, fieldEmail1Description, CurrentEntry.EmailAddress1Description);
            BindField(null, fieldEmail2Description, CurrentEntry.EmailAddress2Description);
            BindField(null, fieldEmail3Description, CurrentEntry.EmailAddress3Description);

            // Query via Data Engine API whether the field is mandatory
            CurrentEntry.SetBasicFieldMandatoryProperty(Em1.definition);
            CurrentEntry.SetBasicFieldMandatoryProperty(Em2.definition);
            CurrentEntry.SetBasicFieldMandatoryProperty(Em3.definition);
            CurrentEntry.SetBasicFieldMandatoryProperty(webSite.definition);

            BindField(null, fieldEmail1, Em1);
            BindField(null, fieldEmail2, Em2);
            BindField(null, fieldEmail3, Em3);

            // BindField(MyUdf) uses udf.Name as the label text, so the localized caption has to be
            // set on the wrapper before binding.
            webSite.Name = m_StrMgr.GetString(-1, "FLD_AB_WEBSITE");
            BindField(labelWebsite, fieldWebsite, webSite);

            // Each phone slot is checked through its number, extension and description, and all
            // three target the same description label. Because this overload replaces the text,
            // the label shows a single star no matter how many of the three are mandatory.
            MarkIfMandatory(fieldPhone1, labelPhone1Description, CurrentEntry.Phone1);
            MarkIfMandatory(fieldPhone2, labelPhone2Description, CurrentEntry.Phone2);
            MarkIfMandatory(fieldPhone3, labelPhone3Description, CurrentEntry.Phone3);
            MarkIfMandatory(fieldPhone4, labelPhone4Description, CurrentEntry.Phone4);

            MarkIfMandatory(fieldPhone1Extension, labelPhone1Description, CurrentEntry.Phone1Extension);
            MarkIfMandatory(fieldPhone2Extension, labelPhone2Description, CurrentEntry.Phone2Extension);
            MarkIfMandatory(fieldPhone3Extension, labelPhone3Description, CurrentEntry.Phone3Extension);
            MarkIfMandatory(fieldPhone4Extension, labelPhone4Description, CurrentEntry.Phone4Extension);

            MarkIfMandatory(fieldPhone1Description, labelPhone1Description, CurrentEntry.Phone1Description);
            MarkIfMandatory(fieldPhone2Description, labelPhone2Description, CurrentEntry.Phone2Description);
            MarkIfMandatory(fieldPhone3Description, labelPhone3Description, CurrentEntry.Phone3Description);
            MarkIfMandatory(fieldPhone4Description, labelPhone4Description, CurrentEntry.Phone4Description);

            MarkIfMandatory(fieldEmail1Description, labelEmail1Description, CurrentEntry.EmailAddress1Description);
            MarkIfMandatory(fieldEmail2Description, labelEmail2Description, CurrentEntry.EmailAddress2Description);
            MarkIfMandatory(fieldEmail3Description, labelEmail3Description, CurrentEntry.EmailAddress3Description);
            MarkIfMandatory(labelWebsite, webSite);
        }

        /// <summary>
        /// Clears all MAX_KEY_FIELDS slots, then fills one slot per definition of the selected
        /// key-field list, starting at slot 0, and stores the number filled in NumberOfKUDFsToShow.
        /// For example, a list of three definitions fills slots 0 to 2 and sets the hidden value to
        /// "3". Filled slots are read-only; values are changed through the popup opened by each
        /// slot's button.
        /// </summary>
        private void KeyFields_Edit()
        {
            UdfDefinitionList oKFList = null;

            //Get the key field tags
            UdfAccess udfAcc = TabDialog.Master.CreateUdfAccess(TabDialog.LoginString);
            oKFList = udfAcc.ReadKeyFieldList(ddEditKeyFields.SelectedValue);

            Label kudfLabel;
            TextBox kudfField;
            Button kudfFieldButton;

            for (int i = 0; i < MAX_KEY_FIELDS; i++)
            {
                kudfLabel = (Label)panelKeyFieldsEdit.FindControl("kudfLabel" + i);
                kudfField = (TextBox)panelKeyFieldsEdit.FindControl("kudf" + i + "fld");
                kudfFieldButton = (Button)panelKeyFieldsEdit.FindControl("kudf" + i + "btn");

                // Slots are reset to a single space and lose their client handlers, so no text or
                // handler from the previous list survives in a slot this list does not use.
                kudfLabel.Text = " ";
                kudfLabel.Attributes.Remove("onclick");
                kudfField.Text = " ";
                kudfField.Attributes.Remove("onfocus");
            }

            int numberOfUDFs = 0;
            if (oKFList.Count > 0)
            {
                foreach (UdfDefinition def in oKFList)
                {
                    kudfLabel = (Label)panelKeyFieldsEdit.FindControl("kudfLabel" + numberOfUDFs);
                    kudfField = (TextBox)panelKeyFieldsEdit.FindControl("kudf" + numberOfUDFs + "fld");
                    kudfFieldButton = (Button)panelKeyFieldsEdit.FindControl("kudf" + numberOfUDFs + "btn");
                    // A fresh wrapper is used, and its value comes from the session lists by key
                    // through GetUDFValueFromSession, not from def.Field.
                    MyUdf udfTemp = new MyUdf(def);
                    udfTemp.DisplayValue = GetUDFValueFromSession(def);

                    BindField(kudfLabel, kudfField, udfTemp);
                    
                    FlattenUDFControl(kudfLabel, kudfField, kudfFieldButton, def);

                    // Set after BindField, which had set ReadOnly from the definition's Modifiable
                    // flag, so every key field is read-only here whatever that flag says.
                    kudfField.ReadOnly = true;

                    kudfLabel.Visible = true;
                    kudfField.Visible = true;
                    kudfFieldButton.Visible = true;

                    numberOfUDFs++;
                }
            }
            NumberOfKUDFsToShow.Value = numberOfUDFs.ToString();
        }

        /// <summary>
        /// Turns a label, text box and button into a link-like UDF control. The button starts
        /// hidden with display:none and is revealed by the showUdfBtn script when the field gets
        /// focus or the label is clicked. Its onclick opens ShowTableUDFValue only for a Boolean
        /// definition that is not single-select; every other case, a Boolean single-select
        /// included, opens ShowSimpleUDFValue.
        /// </summary>
        private void FlattenUDFControl(Label kudfLabel, TextBox kudfField, 
            Button kudfFieldButton, UdfDefinition definition)
        {
            //Flatten the label button to mimick a link
            kudfFieldButton.CssClass = "button";
            kudfFieldButton.Width = System.Web.UI.WebControls.Unit.Pixel(20);
            kudfFieldButton.Height = System.Web.UI.WebControls.Unit.Pixel(18);
            kudfFieldButton.Text = "...";
            kudfFieldButton.Attributes.Add("style", "display:none");
            
            string strUdfButton = "";
            // With a null definition the button gets no onclick and no client code is registered,
            // but the field and label are still styled and wired to showUdfBtn.
            if (definition != null)
            {
                if (definition.DataType != DataType.Boolean
                    || definition.SingleSelect)
                {
                    strUdfButton = "return ShowSimpleUDFValue('" + Server.UrlEncode(CurrentEntry.Key) +
                        "', '" + Server.UrlEncode(definition.Key) + "','edit','" + kudfField.ClientID + "');";
                }
                else
                {
                    strUdfButton = "return ShowTableUDFValue('" + Server.UrlEncode(CurrentEntry.Key) +
                        "', '" + Server.UrlEncode(definition.Key)+ "','edit','" + kudfField.ClientID + "');";
                }

                AddUdfClientCode(definition.Key, kudfField.ClientID);
                kudfFieldButton.Attributes.Add("onclick", strUdfButton);
            }

            //Flatten the Field
            kudfField.Width = System.Web.UI.WebControls.Unit.Pixel(110);
            kudfField.Attributes.Add("onfocus", "return showUdfBtn('" + kudfLabel.ClientID
                + "','" + kudfField.ClientID + "','" + kudfFieldButton.ClientID + "');");
            kudfField.Attributes.Add("style", "border:none;background:white;cursor:pointer;");

            //Attach the label to the same function so that the UDF value can be displayed
            kudfLabel.Attributes.Add("onclick", kudfField.Attributes["onfocus"]);
            kudfLabel.ToolTip = kudfLabel.Text;
        }

        /// <summary>
        /// Appends one registration call per UDF element. The key is HTML-encoded, the id is
        /// inserted as is. For example, key AB and id x_1 append _auc("AB","x_1");.
        /// </summary>
        private void AddUdfClientCode(string key, string id)
        {
            g_sUdfClientCode += string.Format("_auc(\"{0}\",\"{1}\");", Server.HtmlEncode(key), id);  // g_sUdfClientCode is ready to go
        }
                
        /// <summary>
        /// Binds the contact-details edit controls. Do-not-solicit and category become popup UDF
        /// controls. Contacts get a reports-to list built from their parent's contacts, and other
        /// entries get a disabled account manager list. Owner and read access are bound, then
        /// disabled. Partner, lead, lead source and distribution follow.
        /// </summary>
        private void ContactDetails_Edit()
        {
            Valraria.Data.UserAccess userAcc = TabDialog.Master.CreateUserAccess(TabDialog.LoginString);

            MyUdf udfDonSol = UdfManager.GetMyUdfByID(sysUdfDefList, 60031);
            BindField(labelDoNotSolicit, fieldDoNotSolicit, udfDonSol);
            FlattenUDFControl(labelDoNotSolicit, fieldDoNotSolicit, buttonDoNotSolicit, udfDonSol.definition);

            MyUdf udfCategory = UdfManager.GetMyUdfByID(sysUdfDefList, 60030);
            BindField(labelCategory, fieldCategory, udfCategory);
            FlattenUDFControl(labelCategory, fieldCategory, buttonCategory, udfCategory.definition);

            if (MaxData.IsContact(CurrentEntry))
            {
                Contact oCon = (Contact)CurrentEntry;
                string parentKey;
                // The parent key comes from the dialog when it has one; otherwise it is looked up
                // from the contact itself.
                if (TabDialog.ContactParentKey == null)
                {
                    parentKey = MaxData.findParentKeyOfContact(TabDialog.abEntryAccess, oCon);
                }
                else
                {
                    parentKey = TabDialog.ContactParentKey;
                }

                AbEntryList cList = TabDialog.abEntryAccess.ReadContactList(parentKey);
                BindContactsList(labelReportsTo, fieldReportsTo, oCon.ReportsTo, cList);
                panelReportsTo.Visible = true;
                panelAccManager.Visible = false;
                
            }
            else
            {
                BindDropDown(labelAccManager, fieldAccManager, CurrentEntry.AccountManager, true);
                // Disabled after BindDropDown set Enabled from the field's Modifiable flag, so the
                // account manager is never editable in this tab.
                fieldAccManager.Enabled = false;
                fieldAccManager.CssClass = "toolbar_entry_white_disabled";

                panelReportsTo.Visible = false;
                panelAccManager.Visible = true;
            }

            BindDropDown(labelFullAccess, fieldFullAccess, CurrentEntry.Owner, false);
            // The same script runs on every Full Access change and once at load, through the
            // literal added next.
            string ctrCode = String.Format("controlReadAccess(\"{0}\");", ClientID);
            fieldFullAccess.Attributes.Add("onchange", ctrCode);
            Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(ctrCode)));
            BindDropDown(labelReadAccess, fieldReadAccess, CurrentEntry.ReadAccess, false);
            fieldFullAccess.Enabled = false;
            fieldReadAccess.Enabled = false;
            fieldFullAccess.CssClass = "toolbar_entry_white_disabled";
            fieldReadAccess.CssClass = "toolbar_entry_white_disabled";

            // Single partner is supported
            Hashtable hash = new Hashtable();
            AbEntryList partnerList = TabDialog.abEntryAccess.ReadPartnerList(CurrentEntry, ref hash);
            string partnerKey = "";
            string label = m_StrMgr.GetString(-1, "FLD_PARTNER") + ":";
            fieldPartnerHidden.Text = "";

            // Assign current visitor as a Partner in Insert mode
            if ( CurrentEntry.Creator.Value.Length == 0 )
            {
                AbEntry visitorEntry = MaxData.getEntryByKey(TabDialog.abEntryAccess, Session["visitorKey"].ToString());
                
                partnerList.Clear();
                partnerList.Add( visitorEntry );

                // fieldPartnerHidden carries the partner's key to SaveEntry, which links the
                // partner only when this text is non-empty.
                fieldPartnerHidden.Text = visitorEntry.Key;
            }

            if (partnerList.Count > 0 && partnerKey == "")
            {
                partnerKey = MaxData.getEntryName(partnerList[0]);
                fieldPartnerHidden.Text = partnerList[0].Key;
            }
            // An empty MxField is bound only for the styling; the label and value are overwritten
            // on the next lines.
            BindField(labelPartner, fieldPartner, new MxField());
            labelPartner.Text = label;
            fieldPartner.Text = partnerKey;
            fieldPartner.ReadOnly = true;
            fieldPartner.CssClass = "toolbar_entry_white_disabled";

            // A throwaway TextBox is bound so that only labelLead receives the caption and
            // mandatory star; the value itself lives in the fieldLead drop-down.
            BindField(labelLead, new TextBox(), CurrentEntry.LeadStatus);            
            // LeadStatus 0 selects "No" and 1 selects "Yes", following SetListItems' order. A
            // value outside 0..1 makes DropDownList throw ArgumentOutOfRangeException.
            fieldLead.SelectedIndex = CurrentEntry.LeadStatus.Value;

            MyUdf leadSourceUdf = UdfManager.GetMyUdfByID(udfDefList, 57998);
            BindField(labelLeadStatus, fieldLeadStatus, leadSourceUdf);
            FlattenUDFControl(labelLeadStatus, fieldLeadStatus, buttonLeadStatus, leadSourceUdf.definition);


            MyUdf distriFieldUdf = UdfManager.GetMyUdfByID(sysUdfDefList, 59900);
            // The distribution field is shown only for non-contacts whose definition has a
            // FieldKey. Without the AllowModifyDistributionField right it is hidden on insert and
            // read-only on update.
            if (!MaxData.IsContact(CurrentEntry) && distriFieldUdf != null && distriFieldUdf.FieldKey != null)
            {
                BindField(labelMaxExchDist, fieldMaxExchDist, distriFieldUdf);
                if (!TabDialog.CurrentUser.Rights.AllowModifyDistributionField.Value)
                {
                    if (IsInsertMode())
                    {
                        labelMaxExchDist.Visible = false;
                        buttonMaxExchDist.Visible = false;
                        fieldMaxExchDist.Visible = false;
                    }
                    else
                    {
                        fieldMaxExchDist.ReadOnly = true;
                        buttonMaxExchDist.Visible = false;
                    }
                }
            }
            else 
            {
                labelMaxExchDist.Visible = false;
                buttonMaxExchDist.Visible = false;
                fieldMaxExchDist.Visible = false;
            }
            // These final settings apply after every branch above, so the distribution box always
            // ends read-only with its button hidden.
            fieldMaxExchDist.ReadOnly = true;
            fieldMaxExchDist.CssClass = "toolbar_entry_white_disabled";
            buttonMaxExchDist.Visible = false;
        }
        #endregion Edit Mode
		        
        /// <summary>
        /// Fills both key-field drop-downs from the session-managed option list that matches the
        /// entry's exact runtime type, with a lead flag set when LeadStatus is 1. It then restores
        /// the last selected list from Session.
        /// </summary>
        private void FillKeyFieldDropdown()
        {
            ddKeyFields.Items.Clear();
            ddEditKeyFields.Items.Clear();

            OptionList oKFList = null;

            // Exact type equality is used here, unlike the type-name substring checks in
            // NameAndAddress_Edit, so subclasses of these types get no list.
            if (CurrentEntry.GetType().Equals(typeof(Valraria.Data.Company)))
            {
                oKFList = ExternalSessionManagement.GetKeyFieldListListForCompanies(Page, CurrentEntry.LeadStatus.Value == 1);
            }
            else if (CurrentEntry.GetType().Equals(typeof(Valraria.Data.Individual)))
            {
                oKFList = ExternalSessionManagement.GetKeyFieldListListForIndividuals(Page, CurrentEntry.LeadStatus.Value == 1);
            }
            else if (CurrentEntry.GetType().Equals(typeof(Valraria.Data.Contact)))
            {
                oKFList = ExternalSessionManagement.GetKeyFieldListListForContacts(Page, CurrentEntry.LeadStatus.Value == 1);
            }

            MaxData.BindOptionList(ddKeyFields, oKFList);
            MaxData.BindOptionList(ddEditKeyFields, oKFList);

            if (Session["LastSelectedKeyFieldList"] != null)
            {
                try
                {
                    // If the remembered value is not in the list, FindByValue returns null and
                    // li.Selected throws; the empty catch then leaves the default selection.
                    ListItem li = ddKeyFields.Items.FindByValue(Session["LastSelectedKeyFieldList"] as string);
                    li.Selected = true;
                    ddEditKeyFields.SelectedValue = Session["LastSelectedKeyFieldList"] as string;
                }
                catch
                {
                    // no matter
                }
            }


            HideEmptyDropDownList(m_StrMgr.GetString(-1, "GEN_ABOOK_KEY_FLD_FOR") + " ", lblKeyFieldsLabel, ddKeyFields);
            HideEmptyDropDownList(m_StrMgr.GetString(-1, "GEN_ABOOK_KEY_FLD_FOR") + " ", lblEditKeyFieldsLabel, ddEditKeyFields);
        }

        
        #region Action logic
        /// <summary>
        /// On OK, a successful save resets the setup flag; a default entry then closes the dialog,
        /// and any other entry marks the dialog dirty. A failed save keeps or returns the dialog to
        /// update mode, rebuilds the sub-tab scripts and returns false without calling the base.
        /// EDIT notifies a content update, IGNORE does nothing, and NEW or any other action clears
        /// the selected mailing address from Session.
        /// </summary>
        public override bool DoAction(MaxActionEnum Action)
        {
            switch (Action)
            {
                case MaxActionEnum.OK:
                    //If save is successfull switch to display mode
                    if (SaveEntry())
                    {
                        GlobalSetupIsDone = false; // Reset for next showing of this UserControl.
                        if (MaxData.IsDefaultEntry(CurrentEntry))
                        {
                            TabDialog.Close();
                        }
                        else
                        {
                            TabDialog.Dirty = true;
                        }
                    }
                    else
                    {
                        // Both panels are recomputed from the mode just set, so after a failed
                        // save the edit panel is shown with the user's input still in place.
                        TabDialog.Mode = MaxTabbedDialogMode.UpdateEntry;
                        panelView.Visible = (TabDialog.Mode == MaxTabbedDialogMode.ViewEntry); //Show display panel
                        panelEdit.Visible = (TabDialog.Mode == MaxTabbedDialogMode.UpdateEntry); //Show edit panel
                        UDFsTab();
                        ActivitiesTab();

                        return false;
                    }
                    break;
                case MaxActionEnum.EDIT:
                    OnContentUpdate();
                    break;
                case MaxActionEnum.IGNORE:
                    break;
                case MaxActionEnum.NEW:
                default:
                    Session.Remove("SELECTED_MA");
                    break;
            }

            return base.DoAction(Action);
        }

        /// <summary>
        /// An entry counts as new unless a key search finds it. A null CurrentEntry and an
        /// MxFindObjectException both give true. Any other exception writes its text into the
        /// response and gives false, so the entry is then treated as existing and updated rather
        /// than inserted.
        /// </summary>
        private bool IsInsertMode()
        {
            bool result = false;

            try
            {
                result = true;

                if (CurrentEntry != null)
                {
                    //	Search by key; a match means the entry already exists
                    AbEntryList list = TabDialog.abEntryAccess.ReadList(Search.KEY(CurrentEntry.Key), 1);

                    if (list.Count > 0)
                    {
                        result = false;
                    }
                }
            }
            catch (MxFindObjectException)
            {
                result = true;
            }
            catch (Exception e)
            {
                Response.Write("<br>Weird exception -- " + e.ToString() + "<br>");
                return false;
            }
            return result;
        }

        /// <summary>
        /// Saves the entry from the edit controls. It works out insert versus update first, reloads
        /// the definition lists without forcing, copies every field through CopyField, inserts,
        /// updates or stores the default entry, links the partner, and finally saves the UDFs. A
        /// mandatory field left empty raises MandatoryFieldException, which is reported through
        /// ErrorLog and makes the method return false before anything is written.
        /// </summary>
        private bool SaveEntry()
        {
            GlobalSetup();
            // Decided before anything is written; after Insert the key search would find the
            // entry.
            bool fNew = IsInsertMode();

            // forceRead is false, so the user default values and the deduplication in
            // PrepareUdfLists are skipped on this path.
            PrepareUdfLists(false);

            try
            {
                CopyField(CurrentEntry.Department, fieldDepartment);
                CopyField(CurrentEntry.Division, fieldDivision);

                CopyField(CurrentEntry.CurrentAddress.AddressLine1, fieldAddress1);
                CopyField(CurrentEntry.CurrentAddress.AddressLine2, fieldAddress2);
                CopyField(CurrentEntry.CurrentAddress.City, fieldCity);
                CopyField(CurrentEntry.CurrentAddress.StateProvince, fieldState);
                CopyField(CurrentEntry.CurrentAddress.ZipCode, fieldZip);
                CopyField(CurrentEntry.CurrentAddress.Country, fieldCountry);

                CopyField(CurrentEntry.Phone1Description, fieldPhone1Description);
                CopyField(CurrentEntry.Phone2Description, fieldPhone2Description);
                CopyField(CurrentEntry.Phone3Description, fieldPhone3Description);
                CopyField(CurrentEntry.Phone4Description, fieldPhone4Description);

                CopyField(CurrentEntry.Phone1, fieldPhone1);
                CopyField(CurrentEntry.Phone2, fieldPhone2);
                CopyField(CurrentEntry.Phone3, fieldPhone3);
                CopyField(CurrentEntry.Phone4, fieldPhone4);

                CopyField(CurrentEntry.Phone1Extension, fieldPhone1Extension);
                CopyField(CurrentEntry.Phone2Extension, fieldPhone2Extension);
                CopyField(CurrentEntry.Phone3Extension, fieldPhone3Extension);
                CopyField(CurrentEntry.Phone4Extension, fieldPhone4Extension);

                // The set of fields copied depends on the entry type. The final else casts every
                // remaining type to Company. Contacts copy their reports-to selection, while
                // individuals, default entries and companies copy the account manager.
                if (MaxData.IsContact(CurrentEntry))
                {
                    CopyField(((Contact)CurrentEntry).MrMs, fieldTitle);
                    CopyField(((Contact)CurrentEntry).FirstName, fieldFirstName);
                    CopyField(((Contact)CurrentEntry).MiddleName, fieldMiddleName);
                    CopyField(((Contact)CurrentEntry).LastName, fieldLastName);
                    CopyField(((Contact)CurrentEntry).Position, fieldPosition);
                    CopyField(((Contact)CurrentEntry).Salutation, fieldSalutation);
                    CopyField(((Contact)CurrentEntry).ReportsTo, fieldReportsTo);
                }
                else if (MaxData.IsIndividual(CurrentEntry))
                {
                    CopyField(((Individual)CurrentEntry).MrMs, fieldTitle);
                    CopyField(((Individual)CurrentEntry).FirstName, fieldFirstName);
                    CopyField(((Individual)CurrentEntry).MiddleName, fieldMiddleName);
                    CopyField(((Individual)CurrentEntry).LastName, fieldLastName);
                    CopyField(((Individual)CurrentEntry).Position, fieldPosition);
                    CopyField(((Individual)CurrentEntry).Salutation, fieldSalutation);
                    CopyField(((Individual)CurrentEntry).CompanyName, fieldCompanyName);
                    CopyField(((Individual)CurrentEntry).AccountManager, fieldAccManager);
                }
                else if (MaxData.IsDefaultEntry(CurrentEntry))
                {
                    CopyField(((DefaultEntry)CurrentEntry).CompanyName, fieldCompanyName);
                    CopyField(((DefaultEntry)CurrentEntry).MrMs, fieldTitle);
                    CopyField(((DefaultEntry)CurrentEntry).FirstName, fieldFirstName);
                    CopyField(((DefaultEntry)CurrentEntry).MiddleName, fieldMiddleName);
                    CopyField(((DefaultEntry)CurrentEntry).LastName, fieldLastName);
                    CopyField(((DefaultEntry)CurrentEntry).Position, fieldPosition);
                    CopyField(((DefaultEntry)CurrentEntry).Salutation, fieldSalutation);
                    CopyField(((DefaultEntry)CurrentEntry).AccountManager, fieldAccManager);
                }
                else
                {
                    CopyField(((Company)CurrentEntry).CompanyName, fieldCompanyName);
                    CopyField(((Company)CurrentEntry).AccountManager, fieldAccManager);
                }

                // Copy Full/Read Access fields
                if (!fNew && !MaxData.IsContact(CurrentEntry))
                {
                    bool change = false; // to help us determine if we want to display the warning message later on
                    // check for changes in the Full Access/Read Access Drop Downs
                    if (CurrentEntry.Owner.Value != fieldFullAccess.SelectedValue)
                    {
                        change = true;
                    }
                    if (CurrentEntry.ReadAccess.Value != fieldReadAccess.SelectedValue)
                    {
                        change = true;
                    }
                    if (change)
                    {
                        // you've made changes, save changes to contacts? yes no
                        jscript.alert(Page, ChangeSecurityWarningMessage);
                    }
                    
                }

                // Copied only after the comparison above; copying first would make the comparison
                // always match.
                CopyField(CurrentEntry.Owner, fieldFullAccess);

                CopyField(CurrentEntry.ReadAccess, fieldReadAccess);

                // Copy other info fields
                Em1 = UdfManager.GetMyUdfByID(udfDefList, 58850);
                Em2 = UdfManager.GetMyUdfByID(udfDefList, 58852);
                Em3 = UdfManager.GetMyUdfByID(udfDefList, 58853);
                webSite = UdfManager.GetMyUdfByID(udfDefList, 58851);
                
                CopyField(Em1, fieldEmail1);
                CopyField(Em2, fieldEmail2);
                CopyField(Em3, fieldEmail3);
                CopyField(webSite, fieldWebsite);

                CopyField(CurrentEntry.EmailAddress1Description, fieldEmail1Description);
                CopyField(CurrentEntry.EmailAddress2Description, fieldEmail2Description);
                CopyField(CurrentEntry.EmailAddress3Description, fieldEmail3Description);

                // Copy Contact Details
                MyUdf udfDonSol = UdfManager.GetMyUdfByID(sysUdfDefList, 60031);
                MyUdf udfCategory = UdfManager.GetMyUdfByID(sysUdfDefList, 60030);

                // The trimming overload is used, so a value of only spaces counts as empty for the
                // mandatory check. For example, "  " in a mandatory category throws
                // MandatoryFieldException.
                CopyField(udfDonSol, fieldDoNotSolicit, true);
                CopyField(udfCategory, fieldCategory, true);


                if (!MaxData.IsContact(CurrentEntry))
                {
                    MyUdf distributionUdf = UdfManager.GetMyUdfByID(sysUdfDefList, 59900);

                    // Distribution field is mandatory for add and change
                    CopyField(distributionUdf, fieldMaxExchDist, true);
                }

                // Won't be allowing the blank value to be selected at least for now. InvalidCastException is to be returned.
                if (fieldLead.SelectedIndex != -1)
                {
                    CurrentEntry.LeadStatus.Value = fieldLead.SelectedIndex;
                }

                //	We might have modified a node that wasn't saved because of
                //	security or such (like Sales Territory) so we always save
                //	the values no matter what.
                if (MaxData.IsDefaultEntry(CurrentEntry))
                {
                    // A default entry is saved for the current user through SetDefaultEntry and
                    // never goes through Insert or Update.
                    TabDialog.abEntryAccess.SetDefaultEntry((DefaultEntry)CurrentEntry, TabDialog.CurrentUser.Key);
                }
                else
                { 
                // A new entry is inserted, added to the dialog's list and made current, and its
                // key is recorded in Session for other pages.
                if (fNew)
                {
					TabDialog.abEntryAccess.Insert(CurrentEntry);

                    //add the newly created entry to tab dialog's list of entries
                    TabDialog.AddEntryToList(CurrentEntry.Key);

                    //Note: the "inserted" CurrentEntry has the newly generated u_ab key
                    TabDialog.CurrentEntry = CurrentEntry;
                    TabDialog.CurrentEntryKey = TabDialog.CurrentEntry.Key;

                    // If the add is a success, add the new entry key to the MRU entries' list
                    TabDialog.abEntryAccess.AddToRecentEntryList(CurrentEntry.Key);
                    Page.Session["newlyAddedEntryKey"] = CurrentEntry.Key;
                    Page.Session["NewAbEntryKeyOverride"] = CurrentEntry.Key;

                    //Invalidate the recent entries list
                    Page.Session["recentAbEntriesRefresh"] = bool.TrueString;
                }
                else if (Session["SELECTED_MA"] != null)
                {
                    // When a mailing address was chosen, its key goes to Update and is then
                    // removed, so the next save uses a plain Update.
                    string usedAddress = Session["SELECTED_MA"].ToString();
 					TabDialog.abEntryAccess.Update(CurrentEntry, usedAddress);
                    Session.Remove("SELECTED_MA");
                }
                else
                {
 					TabDialog.abEntryAccess.Update(CurrentEntry);
                }
                }

                // Add a single Partner
				if (fieldPartnerHidden.Text != "")
				{
                    // Update Existing if exists and new does not exist in db and delete the other.
                    TabDialog.abEntryAccess.AddPartnerLink( CurrentEntry, fieldPartnerHidden.Text, true, "");
				}
            }
            catch (MandatoryFieldException mfe)
            {
                // Shown as a browser alert through ErrorLog; returning false keeps DoAction in
                // update mode.
                ErrorLog(mfe.Message);
                return false;
            }
            catch (Exception e)
            {
                ErrorLog("Save exception: " + e.ToString());
                return false;
            }

            // UDFs are saved only after the entry itself saved. For a new entry, CurrentEntry.Key
            // is already the newly generated key at this point.
            return DoSaveUDF();
        }

        /// <summary>
        /// Writes UDF changes for the current entry using the definition lists stored in Session
        /// under UDFSessionID and sysUdfDefListSessionID. Each definition's UserInt flags choose
        /// the action: 0x01 insert, 0x04 delete, 0x02 update, tested in that order so that only one
        /// applies. For example, UserInt 0x03 inserts only and 0x06 deletes only. The system list
        /// supports only insert and update. The method returns false when a list is absent or an
        /// exception occurs.
        /// </summary>
        private bool DoSaveUDF()
        {
            bool defsAffected = false;

            // This local name hides the udfDefList field for the rest of the method; the loops
            // iterate the Session copy.
            var udfDefList = (UdfDefinitionList)Session[UDFSessionID];

            if (this.udfDefList == null)
            {
                return false;
            }

            try
            {   //uDF saving code  -saving the user defined fields for the parent / group
                foreach (UdfDefinition oUDFDef in udfDefList)
                {
                    // SaveMyUdf acts only on the wrapper whose key matches this definition,
                    // setting its flag and value so the flag tests below pick it up in the same
                    // pass.
                    SaveMyUdf(oUDFDef, Em1);
                    SaveMyUdf(oUDFDef, Em2);
                    SaveMyUdf(oUDFDef, Em3);
                    SaveMyUdf(oUDFDef, webSite);

                    if (oUDFDef.Field != null)
                    {
                        if ((oUDFDef.UserInt & 0x01) > 0)
                        {
                            eUdfAccess.Insert(oUDFDef.Field, CurrentEntry.Key);
                            defsAffected = true;
                        }
                        else if ((oUDFDef.UserInt & 0x04) > 0)
                        {
                            eUdfAccess.Delete(oUDFDef.Field, CurrentEntry.Key);
                            defsAffected = true;
                        }
                        else if ((oUDFDef.UserInt & 0x02) > 0)
                        {
                            // On an update, an empty DateTime or String value becomes a delete;
                            // Boolean and Float values are always updated.
                            bool deleteRecord = false;
                            switch (oUDFDef.DataType)
                            {
                                case DataType.DateTime:
                                    {
                                        // DateTime fields are cast to MxDateTime, and every type
                                        // not listed is cast to MxString. A field of any other
                                        // class throws InvalidCastException, which the catch below
                                        // reports as a UDF save error.
                                        if (((MxDateTime)oUDFDef.Field).Value == "")
                                        {
                                            deleteRecord = true;
                                        }
                                    }
                                    break;
                                case DataType.Boolean:
                                    break;
                                case DataType.Float:
                                    break;
                                default:
                                    // This is the type String
                                    if (((MxString)oUDFDef.Field).Value == "")
                                        deleteRecord = true;
                                    break;
                            }

                            if (deleteRecord)
                            {
                                eUdfAccess.Delete(oUDFDef.Field, CurrentEntry.Key);
                            }
                            else
                            {
                                eUdfAccess.Update(oUDFDef.Field, CurrentEntry.Key);
                            }
                            defsAffected = true;
                        }
                    }
                }

                if (defsAffected)
                {
                    //Save the Created and Current UDFs in the session so we can get the new information in the udf save
                    Session["ForceRead"] = true; //force read -- tvr
                }
            }
            catch (Exception e)
            {
                SessionVars.Alert(Page, "Exception while saving UDF entries: " + e.ToString());
                return false;
            }

            var sysUdfDefList = (UdfDefinitionList)Session[sysUdfDefListSessionID];
            if (sysUdfDefList == null)
            {
                return false;
            }

            // Only the insert and update flags are honoured for system fields, so a system field
            // value is never deleted here.
            try
            {	//system UDF Save code (distribution fields, sales territory field)
                foreach (UdfDefinition oUDFDef in sysUdfDefList)
                {
                    if (oUDFDef.Field != null)
                    {
                        if ((oUDFDef.UserInt & 0x01) > 0)
                        {
                            defsAffected = true;
                            eUdfAccess.Insert(oUDFDef.Field, CurrentEntry.Key);
                        }
                        else if ((oUDFDef.UserInt & 0x02) > 0)
                        {
                            defsAffected = true;
                            eUdfAccess.Update(oUDFDef.Field, CurrentEntry.Key);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                SessionVars.Alert(Page, "Exception while saving UDF entries: " + e.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Skips fields that are not modifiable, so they keep their loaded values. For other
        /// entries than the default entry, an empty mandatory box throws MandatoryFieldException
        /// carrying the field's label. Any error during assignment is logged through ErrorLog and
        /// then rethrown, so it aborts SaveEntry.
        /// </summary>
        private void CopyField(MxString field, TextBox tBox)
        {
            if (field.Modifiable)
            {
                // we need to check whether or not the box is filled in before accepting the unfilled entry and saving to database
                if (!MaxData.IsDefaultEntry(CurrentEntry) && MaxData.IsEmpty(tBox.Text) && field.Mandatory)
                {
                    throw new MandatoryFieldException(field.FieldLabel);
                }
                else
                {
                    try
                    {
                        field.Value = tBox.Text;
                    }
                    catch (Exception ex)
                    {
                        ErrorLog("CopyField(): unable to copy " + tBox.ID + " field. " + ex.ToString());
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// Same rules for drop-downs, based on SelectedValue. For example, the blank first item
        /// selected for a mandatory account manager gives "" and throws.
        /// </summary>
        private void CopyField(MxString field, DropDownList ddl)
        {
            if (field.Modifiable)
            {
                // we need to check whether or not the box is filled in before accepting the unfilled entry and saving to database
                if (!MaxData.IsDefaultEntry(CurrentEntry) && MaxData.IsEmpty(ddl.SelectedValue) && field.Mandatory)
                {
                    throw new MandatoryFieldException(field.FieldLabel);
                }
                else
                {
                    try
                    {
                        field.Value = ddl.SelectedValue;

                    }
                    catch (Exception ex)
                    {
                        ErrorLog("CopyField(): unable to copy " + ddl.ID + " field. " + ex.ToString());
                        throw ex;
                    }
                }
            }
        }

        private void CopyField(MyUdf myUdf, TextBox tBox)
        {
            CopyField(myUdf, tBox, false);
        }

        /// <summary>
        /// Quietly returns when the wrapper or its definition is missing, or the definition is not
        /// modifiable. With bCheckSpace, only the mandatory check uses the trimmed text; the stored
        /// value is the untrimmed text. For example, " x " passes and is stored as " x ". Unlike
        /// the MxString overloads, assignment errors are only logged, not rethrown.
        /// </summary>
        private void CopyField(MyUdf myUdf, TextBox tBox, bool bCheckSpace)
        {
            string str = bCheckSpace ? tBox.Text.Trim() : tBox.Text;

            if (myUdf == null || myUdf.definition == null)
                return;

            if (myUdf.definition != null && !myUdf.definition.Modifiable)
                return;

            // we need to check whether or not the box is filled in before accepting the unfilled entry and saving to database
            if (!MaxData.IsDefaultEntry(CurrentEntry) && MaxData.IsEmpty(str) && myUdf.definition.Mandatory)
            {
                throw new MandatoryFieldException(myUdf.Name);
            }
            else
            {
                try
                {
                    //UDFs has NO current vs created, it always has the default
                    //as the created and the current is based upon the local user
                    myUdf.DisplayValue = tBox.Text;
                }
                catch (Exception ex)
                {
                    ErrorLog("CopyField(): unable to copy " + tBox.ID + " field. " + ex.ToString());
                }
            }
        }
        #endregion Action logic

        #region Html Control generators
        private string MakeBold(string str)
        {
            return String.Format("<b>{0}</b>", str);
        }

        /// <summary>
        /// Returns no row when all three parts are empty. A description gets a trailing colon and
        /// an extension gets an " ext " prefix. For example, "Work", "555" and "12" give the cells
        /// "Work:" and "555 ext 12", both HTML-encoded.
        /// </summary>
        private string PhoneLine(string desc, string phone, string ext)
        {
            if (desc == "" && phone == "" && ext == "")
                return "";
            if (desc != "")
                desc += ":";
            if (ext != "")
                ext = " ext " + ext;
            return "<tr><td nowrap style='overflow:hidden'>" + Server.HtmlEncode(desc) + "</td><td nowrap style='overflow:hidden'>" + Server.HtmlEncode(phone + ext) + "</td></tr>";
        }

        /// <summary>
        /// Returns no row when both description and address are empty. Otherwise it shows the
        /// described address as a mailto link, with the encoded address used as both href and link
        /// text.
        /// </summary>
        private string EmailLine(string desc, string email)
        {
            if (desc == "" && email == "")
                return "";
            if (desc != "")
                desc += ":";
            return string.Format("<tr><td nowrap>{0}</td><td nowrap><a href=\"mailto:{2}\">{2}</a></td></tr>", Server.HtmlEncode(desc), Server.UrlEncode(CurrentEntry.Key), Server.HtmlEncode(email));
        }

        /// <summary>
        /// Same as EmailLine but with a bold description and without nowrap cells; used for the
        /// first address only.
        /// </summary>
        private string EmailLineBold(string desc, string email)
        {
            if (desc == "" && email == "")
                return "";
            if (desc != "")
                desc += ":";
            return string.Format("<tr><td><b>{0}</b></td><td><a href=\"mailto:{2}\">{2}</a></td></tr>", Server.HtmlEncode(desc), Server.UrlEncode(CurrentEntry.Key), Server.HtmlEncode(email));
        }

        private string WebsiteLine(string webUrl)
        {
            if (webUrl == "") return "";
            return string.Format("<tr><td>" + m_StrMgr.GetString(-1, "FLD_AB_WEBSITE") + ":</td><td><a target=_blank href=\"http://{0}\">{0}</a></td></tr>", Server.HtmlEncode(webUrl));
        }

        /// <summary>
        /// Renders the field's value as a friendly string in the portal culture, then uses the
        /// string overload.
        /// </summary>
        private string KeyFieldLine(MxField field)
        {
            return KeyFieldLine(field, field.ToFriendlyString(MaxData.GetPortalCultureString(Page)));
        }

        /// <summary>
        /// The label is encoded and gets a red superscript star when the field is mandatory. The
        /// value is the tag's raw markup, not encoded, with checked="checked" shortened to checked.
        /// A null field gives no row.
        /// </summary>
        private string KeyFieldLine(MxField field, HtmlTag tag)
        {
            if (field == null) return "";

            string sLabel = Server.HtmlEncode(field.FieldLabel);
            if (field.Mandatory) sLabel += "<sup><font color=red>*</font></sup>";
            sLabel += ":";
   
            string sText = tag.Code.Replace("checked=\"checked\"", "checked");
            return "<tr><td class=fieldLabel style=\"overflow:hidden\">"
                + sLabel + "</td><td class=fieldValue style=\"overflow:hidden\">"
                + sText + "</td></tr>";
        }

        /// <summary>
        /// Encodes both label and value and never adds a mandatory star.
        /// </summary>
        private string KeyFieldLine(MxField field, string valueToDisplay)
        {
            if (field == null) return "";

            string sLabel = Server.HtmlEncode(field.FieldLabel) + ":";
            string sText = Server.HtmlEncode(valueToDisplay);

            return "<tr><td class=fieldLabel>" + sLabel + "</td><td class=fieldValue>" + sText + "</td></tr>";
        }

        /// <summary>
        /// The caller supplies the full label, colon included; both parts are encoded.
        /// </summary>
        private string KeyFieldLine(string fieldLabel, string valueToDisplay)
        {
            string sLabel = Server.HtmlEncode(fieldLabel);
            string sText = Server.HtmlEncode(valueToDisplay);

            return "<tr><td class=fieldLabel>" + sLabel + "</td><td class=fieldValue>" + sText + "</td></tr>";
        }

        /// <summary>
        /// Handles UDFs -- the code is different because for Editing purposes a TextBox is generated,
        /// whereas for viewing purposes -- a DIV or something.
        /// </summary>
        /// <param name="def"></param>
        /// <returns></returns>
        private string KeyFieldLine(UdfDefinition def)
        {
            string valueToDisplay = "";
            string idToDisplay = "";
            string sLabel = "";

            // Admin menu > User Defined Fields hide option
            if (def == null) return "";

            sLabel = Server.HtmlEncode(def.FieldName) + ":";
            MxField field = def.Field;
            if (field != null) 
                valueToDisplay = Server.HtmlEncode(field.ToFriendlyString(MaxData.GetPortalCultureString(Page)));
            
            idToDisplay = "kudfviewFld" + def.FieldName + (randomX++);
            // strings that are to be used as ID and Names must not contain any spaces
            idToDisplay = idToDisplay.Replace(" ", "_");
            AddUdfClientCode(def.Key, idToDisplay);

            return "<tr><td class=fieldLabel>"
                + sLabel + "</td><td class=fieldValue id=\""
                + idToDisplay + "\">"
                + valueToDisplay + "</td></tr>";
        }

        /// <summary>
        /// Same id scheme and registration as the overload above, but the caller supplies the
        /// value, which is encoded here.
        /// </summary>
        private string KeyFieldLine(UdfDefinition def, string valueToDisplay)
        {
            string idToDisplay = "";
            string sLabel = "";

            // Admin menu > User Defined Fields hide option
            if (def == null) return "";

            sLabel = Server.HtmlEncode(def.FieldName) + ":";

            idToDisplay = "kudfviewFld" + def.FieldName + (randomX++);
            idToDisplay = idToDisplay.Replace(" ", "_");
            AddUdfClientCode(def.Key, idToDisplay);

            return "<tr><td class=fieldLabel>"
                + sLabel + "</td><td class=fieldValue id=\""
                + idToDisplay + "\">"
                + Server.HtmlEncode(valueToDisplay) + "</td></tr>";
        }
        #endregion Html Control generators

        #region Helper functions
        /// <summary>
        /// An empty key gives "Public". User and group keys are resolved to display names, and any
        /// other key type throws.
        /// </summary>
        private string GetUserDisplayName(string aKey)
        {
            if (aKey.Length == 0)
                return "Public";
            switch (ObjectType.GetObjectType(aKey))
            {
                case ObjectType.User:
                    return MaxData.GetUserDisplayNameByKey(Page, userAccess, aKey);
                case ObjectType.UserGroup:
                    return MaxData.GetGroupDisplayNameByKey(groupAccess, aKey);
                default:
                   throw new Exception("GetUserDisplayName(): Unable to identify the object by a key. ");
            }
        }

        /// <summary>
        /// In view mode it returns a span reading Yes when LeadStatus is 1 and No for any other
        /// value. Otherwise it returns a checkbox input named and identified by the field name,
        /// checked only when LeadStatus is 1.
        /// </summary>
        private HtmlTag LeadCheckBoxCode(AbEntry entry, bool viewMode)
        {
            HtmlTag notModifiable = new HtmlTag("input");
            notModifiable.AddAttribute("type", "checkbox");
            if (viewMode)
            {
                HtmlTag result = new HtmlTag("span");
                if (entry.LeadStatus.Value == 1)
                    result.SetText(m_StrMgr.GetString(-1, "GEN_AB_BASIC_INFO_YES"));
                else
                    result.SetText(m_StrMgr.GetString(-1, "GEN_AB_BASIC_INFO_NO"));
                return result;
            }

            notModifiable.AddAttribute("name", entry.LeadStatus.FieldName);
            notModifiable.AddAttribute("id", entry.LeadStatus.FieldName);

            if (entry.LeadStatus.Value == 1)
                notModifiable.AddAttribute("checked", "checked");
            return notModifiable;
        }

        /// <summary>
        /// Sets the label to the field's label followed by a colon, then appends a star when the
        /// field is mandatory, giving for example "Name:*". Text and MaxLength are copied only for
        /// field types whose class name contains MxString. ReadOnly always follows the field's
        /// Modifiable flag. A null label or text box is skipped, and with a null field the label
        /// keeps its old text plus a colon.
        /// </summary>
        private void BindField(Label label, TextBox textbox, MxField field)
        {
            // Label may hide the unnecessary textboc, depending on the MxField class type
            // Tried finding the 'bool Mandatory' somewhere inside the object for binding purposes
            if (label != null)
            {
                if (field != null)
                    label.Text = field.FieldLabel;
                label.Text += ":";
                label.CssClass = "toolbar_text";
            }

            if (textbox != null)
            {
                textbox.CssClass = "toolbar_entry";
            }

            if (field != null)
            {
                MarkIfMandatory(label, field);

                if (field.GetType().Name.IndexOf("MxString") > -1 && textbox != null)
                {
                    textbox.Text = ((MxString)field).Value;
                    textbox.MaxLength = ((MxString)field).MaximumCharacters;
                }
                if (textbox != null)
                {
                    textbox.ReadOnly = !field.Modifiable;
                }
            }
        }

        /// <summary>
        /// Binds option values read for the field and selects the stored value. If the stored value
        /// is not among the options, an item for it is inserted at the top, captioned with the user
        /// display name of that value. An optional blank item goes above everything. For example,
        /// value U9 missing from the options with doAddEmptyItem true gives the items "", U9's
        /// name, then the options. Enabled follows Modifiable.
        /// </summary>
        private void BindDropDown(Label label, DropDownList ddl, MxField field, bool doAddEmptyItem)
        {
            // Label may hide the unnecessary textbox, depending on the MxField class type
            // Tried finding the 'bool Mandatory' somewhere inside the object for binding purposes
            if (label != null)
            {
                if (field != null)
                    label.Text = field.FieldLabel;
                label.Text += ":";
                label.CssClass = "toolbar_text";
            }

            if (ddl != null)
            {
                ddl.CssClass = "toolbar_entry";
            }

            if (field != null)
            {
                MarkIfMandatory(label, field);

                if (field.GetType().Name.IndexOf("MxString") > -1 && ddl != null)
                {
                    ddl.Items.Clear();
                    ddl.DataSource = optAccess.ReadList(field);
                    ddl.DataTextField = "DisplayValue";
                    ddl.DataValueField = "FieldValue";
                    ddl.DataBind();

                    if (ddl.Items.FindByValue(((MxString)field).Value) != null)
                    {
                        ddl.Items.FindByValue(((MxString)field).Value).Selected = true;
                    }
                    else
                    {
                        ddl.Items.Insert(0, new ListItem(
                            MaxData.GetUserDisplayNameByKey(Page, userAccess, ((MxString)field).Value),
                            ((MxString)field).Value));
                    }

                    // add an empty entry to the drop down when asked to (Account Manager etc.)
                    if (doAddEmptyItem)
                    {
                        ddl.Items.Insert(0, new ListItem("", ""));
                    }
                }
                if (ddl != null)
                {
                    ddl.Enabled = field.Modifiable;
                }
            }
        }

        /// <summary>
        /// Lists every entry of eList except the current one, selecting the entry whose key equals
        /// the field value, and inserts a blank item first. Each entry is cast with "as Contact"
        /// and then dereferenced, so eList has to hold only Contact entries. A mandatory field gets
        /// the required CSS class instead of the plain one.
        /// </summary>
        private void BindContactsList(Label label, DropDownList ddl, MxField field, AbEntryList eList)
        {
            if (label != null)
            {
                if (field != null)
                    label.Text = field.FieldLabel;
                label.Text += ":";
                label.CssClass = "toolbar_text";
            }

            if (ddl != null)
            {
                ddl.CssClass = "toolbar_entry";
            }

            if (field != null)
            {
                if (field.Mandatory && ddl != null)
                {
                    ddl.CssClass = "toolbar_entry_required";
                }

                if (field.GetType().Name.IndexOf("MxString") > -1 && ddl != null)
                {
                    ddl.Items.Clear();
                    foreach (AbEntry entry in eList)
                    {
                        if ((entry as Contact).Key != CurrentEntry.Key)
                        {
                            ListItem li = new ListItem(entry.FullName.Value, (entry as Contact).Key);

                            if (((MxString)field).Value == (entry as Contact).Key)
                            {
                                li.Selected = true;
                            }
                            ddl.Items.Add(li);
                        }
                    }
                    ddl.Items.Insert(0, new ListItem("", ""));

                }
                if (ddl != null)
                {
                    ddl.Enabled = field.Modifiable;
                }
            }
        }

        /// <summary>
        /// Label text comes from udf.Name plus a colon. The box is cleared first and filled only
        /// when a definition exists, so a UDF without a definition always shows empty. Both udf and
        /// textbox have to be non-null; only the label may be null.
        /// </summary>
        private void BindField(Label label, TextBox textbox, MyUdf udf)
        {
            if (label != null)
            {
                //UDFs don't have static UDF definitions... as such, we don't have to do an
                //explicit all-blanks m.FieldLabel later on.
                label.Text = udf.Name;

                label.Text += ":";
                label.CssClass = "toolbar_text";
            }
            textbox.CssClass = "toolbar_entry";
            textbox.Text = "";
            
            if (udf.definition != null)
            {
                MarkIfMandatory(label, udf);

                textbox.Text = udf.DisplayValue;
                textbox.MaxLength = udf.definition.MaximumCharacters;

                textbox.ReadOnly = !udf.definition.Modifiable;
            }
        }

        private bool CheckMandatoryUDF()
        {
            //DefaultEntries will always have some UDF mandatory attribute set - however, we are not required to even save them
            // so we shouldn't be flashing the message.
            if (MaxData.IsDefaultEntry(CurrentEntry))
                return true;

            UdfDefinitionList udfDefList = (UdfDefinitionList)Session[UDFSessionID];
			foreach (UdfDefinition udfDef in udfDefList)
			{
				if ( udfDef.Mandatory == true && 
					(udfDef.TypeId == 58850 || 
					udfDef.TypeId == 58851 || 
					udfDef.TypeId == 58852 || 
					udfDef.TypeId == 58853 ))
				{
					// These TypeIDs are not UDFs -- System Fields. They deal
					// with Basic Info - Other Contact Info
					continue;
				}

                if (udfDef.Mandatory == true && udfDef.Field == null && udfDef.Modifiable == true)
                {
                    String sMessage = "\\n" + m_StrMgr.GetString(-1,"FLD_FLDNAME") + ": [";
                    if (udfDef.Folder != "") sMessage += udfDef.Folder + "/";
                    sMessage += udfDef.FieldName + "]";   // This part is evaluated inside the loop
                    SessionVars.Alert(Page, m_StrMgr.GetString(-1,"MSG_EmptyMandatoryUDFs") + sMessage);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Acts only when the wrapper's key matches the definition. An empty record with a
        /// non-empty value creates a new empty field and sets the insert flag 0x01. A non-empty
        /// record uses the existing field and sets the update flag 0x02. An empty record with an
        /// empty value changes nothing. In the first two cases the wrapper's display value is then
        /// written into the field as an MxString.
        /// </summary>
        private void SaveMyUdf(UdfDefinition udfDef, MyUdf udf)
        {
            if (udfDef.Key == udf.Key)
            {
                MxField udfField;

                // Insert
                if (udf.DisplayValue != "" && udf.isEmpty)
                {
                    udfField = udfDef.NewEmptyField(true);
                    udfDef.UserInt |= 0x01;
                }
                else if (!udf.isEmpty)
                {
                    udfField = udfDef.Field;
                    udfDef.UserInt |= 0x02;
                }
                else
                {
                    // possibly whitespace or something
                    return;
                }
                ((MxString)udfField).Value = udf.DisplayValue;

            }
        }
        #endregion Helper functions


        #region Sus code
        /// <summary>
        /// Writes an inline alert script straight into the response. CRLF pairs become \r\n and
        /// double quotes are backslash-escaped so the message fits in the script's string literal.
        /// For example, the message Say "hi" is emitted as Say \"hi\".
        /// </summary>
        void ErrorLog(string Message)
        {
            Response.Write("<script>alert (\""
                + Message.Replace("\r\n", "\\r\\n").Replace("\"", "\\\"") + "\");</script>");
        }
        #endregion Sus code

        #region Sub-tab button handlers
        /// <summary>
        /// Shows the basic-info panel, marks its button selected and the other two unselected, then
        /// notifies a content update.
        /// </summary>
        private void btnSubTabBI_Click(object sender, System.EventArgs e)
        {
            panelBasicInfo.Visible = true;
            btnSubTabBI.CssClass = "subTabSelected";

            panelViewUDFs.Visible = false;
            btnSubTabUDFs.CssClass = "subTab";

            panelActivities.Visible = false;
            btnSubTabActivs.CssClass = "subTab";

            OnContentUpdate();
        }

        /// <summary>
        /// Shows the UDF panel and re-emits its iframe script so the frame loads on this postback.
        /// </summary>
        private void btnSubTabUDFs_Click(object sender, System.EventArgs e)
        {
            panelBasicInfo.Visible = false;
            btnSubTabBI.CssClass = "subTab";

            panelViewUDFs.Visible = true;
            btnSubTabUDFs.CssClass = "subTabSelected";

            panelActivities.Visible = false;
            btnSubTabActivs.CssClass = "subTab";

            UDFsTab(); //enable for after UDF shows up
            OnContentUpdate();
        }

        /// <summary>
        /// Shows the activities panel and re-emits its iframe script so the frame loads on this
        /// postback.
        /// </summary>
        private void btnSubTabActivs_Click(object sender, System.EventArgs e)
        {
            panelBasicInfo.Visible = false;
            btnSubTabBI.CssClass = "subTab";

            panelViewUDFs.Visible = false;
            btnSubTabUDFs.CssClass = "subTab";

            panelActivities.Visible = true;
            btnSubTabActivs.CssClass = "subTabSelected";

            ActivitiesTab();
            OnContentUpdate();
        }

        /// <summary>
        /// When Session holds a non-empty mailing address key, the address is read by that key and
        /// becomes the entry's current address, and the edit boxes are refilled from it. The
        /// Session value is left in place, so SaveEntry later passes it to Update and removes it.
        /// </summary>
        private void buttonAddress_Click(object sender, System.EventArgs e)
        {
            //Update the current entry's address
            if (Session["SELECTED_MA"] != null && Session["SELECTED_MA"] as string != "")
            {
                GlobalSetup();

                string addrKey = Session["SELECTED_MA"].ToString();
                AddressAccess addrAcc = TabDialog.Master.CreateAddressAccess(TabDialog.LoginString);
                AddressList list = addrAcc.ReadList(Search.KEY(addrKey), 1);
                if (list.Count > 0)
                {
                    Address addr = list[0];
                    OnContentUpdate();
                    CurrentEntry.CurrentAddress = addr;

                    fieldAddress1.Text = addr.AddressLine1.Value;
                    fieldAddress2.Text = addr.AddressLine2.Value;
                    fieldCity.Text = addr.City.Value;
                    fieldState.Text = addr.StateProvince.Value;
                    fieldZip.Text = addr.ZipCode.Value;
                    fieldCountry.Text = addr.Country.Value;
                }
            }
            else
            {
                OnContentUpdate();
            }
        }

        /// <summary>
        /// Moves the chosen default email into slot 1 by swapping both description and address text
        /// boxes; only the controls change until a save. Index 1 changes nothing, index 2 swaps
        /// with slot 2, and any other value swaps with slot 3; for example, 3 makes slot 1 show the
        /// former third address. The Session value is removed so the swap happens only once.
        /// </summary>
        private void buttonEmails_Click(object sender, System.EventArgs e)
        {
            //Update the three email/web fields if necessary
            if (Session["DefaultEmailIdx"] != null)
            {
                GlobalSetup();

                int index = Convert.ToInt32(Session["DefaultEmailIdx"]);
                // If not the first item, swap with the first item
                if (index != 1)
                {
                    if (index == 2)
                    {
                        //email 2 and email 1 get switched
                        string sTemp = fieldEmail1Description.Text;
                        fieldEmail1Description.Text = fieldEmail2Description.Text;
                        fieldEmail2Description.Text = sTemp;

                        sTemp = fieldEmail1.Text;
                        fieldEmail1.Text = fieldEmail2.Text;
                        fieldEmail2.Text = sTemp;
                    }
                    else
                    {
                        //email 3 and email 1 get switched
                        string sTemp = fieldEmail1Description.Text;
                        fieldEmail1Description.Text = fieldEmail3Description.Text;
                        fieldEmail3Description.Text = sTemp;

                        sTemp = fieldEmail1.Text;
                        fieldEmail1.Text = fieldEmail3.Text;
                        fieldEmail3.Text = sTemp;
                    }
                }

                Session.Remove("DefaultEmailIdx");
            }
            OnContentUpdate();
        }

        /// <summary>
        /// Remembers the selection in Session so FillKeyFieldDropdown restores it later. It then
        /// clears the client code holder, reloads the definition lists without forcing, and
        /// rebuilds only the view rows of the key-field section.
        /// </summary>
        private void ddKeyFields_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Session["LastSelectedKeyFieldList"] = ddKeyFields.SelectedValue;

            GlobalSetup();
            UdfCollectionCodeHolder.Value = "";
            PrepareUdfLists(false);
            
            //edit/view mode for the UDFs cannot/should not be handled here
            // Not allowed anyway for the editing purposes
            KeyFields_View();
            
            OnContentUpdate();
        }

        /// <summary>
        /// Same as the view handler but rebuilds the edit slots; GlobalSetup has to run before
        /// PrepareUdfLists because it creates dbRead.
        /// </summary>
        private void ddEditKeyFields_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Session["LastSelectedKeyFieldList"] = ddEditKeyFields.SelectedValue;

            UdfCollectionCodeHolder.Value = "";

            GlobalSetup();
            // PrepareUdfLists fills this.udfDefList, which is the source of KeyFields_Edit()
            PrepareUdfLists(false);  
            KeyFields_Edit();

            OnContentUpdate();
        }
        #endregion Sub-tab button handlers

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before the base OnInit and before any load, so m_StrMgr is
        /// ready for Page_Load; the click and selection handlers are wired here on every request.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            btnSubTabBI.Click += new System.EventHandler(this.btnSubTabBI_Click);
            btnSubTabUDFs.Click += new System.EventHandler(this.btnSubTabUDFs_Click);
            btnSubTabActivs.Click += new System.EventHandler(this.btnSubTabActivs_Click);
            buttonAddress.Click += new System.EventHandler(this.buttonAddress_Click);
            buttonEmails.Click += new System.EventHandler(this.buttonEmails_Click);
            ddKeyFields.SelectedIndexChanged += new System.EventHandler(this.ddKeyFields_SelectedIndexChanged);
            ddEditKeyFields.SelectedIndexChanged += new System.EventHandler(this.ddEditKeyFields_SelectedIndexChanged);

            base.OnInit(e);
        }

        /// <summary>
        /// The resource manager has to be in Session under StringResourceManager; otherwise
        /// m_StrMgr is null and the first GetString call fails.
        /// </summary>
        private void InitializeComponent()
        {
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
        }
        #endregion Web Form Designer generated code

        /// <summary>
        /// Looks the definition up by key, first in udfDefList and then in sysUdfDefList, and
        /// returns the first match's value as a friendly string in the portal culture. A match
        /// without a Field returns "" at once, without searching the second list, and a key found
        /// in neither list also returns "".
        /// </summary>
        private string GetUDFValueFromSession(UdfDefinition udfDef)
        {
            // Only display the values that were already chosen (i.e. loaded from the SQL DB
            // because the entry is not inserted yet)
            // ids are unique, but keys may occur in both lists,
            // so the Key is compared instead of the ID.
            foreach (UdfDefinition udf in udfDefList)
            {
                if (udf.Key == udfDef.Key)
                {
                    if (udf.Field != null)
                        return udf.Field.ToFriendlyString(MaxData.GetPortalCultureString(Page));
                    return "";
                }
            }


            foreach (UdfDefinition udf in sysUdfDefList)
            {
                if (udf.Key == udfDef.Key)
                {
                    if (udf.Field != null)
                        return udf.Field.ToFriendlyString(MaxData.GetPortalCultureString(Page));
                    return "";
                }
            }

            return "";
        }
    }
}
