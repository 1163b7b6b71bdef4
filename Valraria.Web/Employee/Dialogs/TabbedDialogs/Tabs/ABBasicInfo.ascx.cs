/*
 * Shows and edits one address-book entry's name, address, phones, e-mails, key fields, partner,
 * territory and access rights in a view panel and an edit panel. On first load RefreshContent runs
 * GlobalSetup (host dialog, entry, rights, data-access objects), then PrepareUdfLists, then the
 * view and edit builders. DoAction routes Save to SaveEntry, which copies controls into the entry
 * through CopyField, checks duplicates on insert, writes the entry, its rights and the partner
 * link, then the UDF lists kept in session. GlobalSetup must run before any helper that uses
 * TabDialog or the access objects.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Web;
using Valraria.Web.UI;
using System.Collections;
using ASP;

using Valraria.Data;
using Valraria.Employee;
using Valraria.Employee.Dialogs;
using Valraria.Employee.Dialogs.UDF;
using Valraria.Employee.Comparers;
using Valraria.Web.UI.ActionsFooter;
using Valraria.Administrator;
using Valraria.Portal.Shared;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
	/// <summary>
	/// Tab content control built on MaxAbContentControl, whose TabDialog, CurrentEntry,
	/// OnContentUpdate and ClearAdditionalUdfLists members it uses throughout. As with any ASP.NET
	/// code-behind class, each protected control field below is bound to the control with the same
	/// ID in the tab's markup, so renaming a field without renaming that control leaves the field
	/// null.
	/// </summary>
	public class BasicInfo : MaxAbContentControl
	{

        #region DOM Controls Declarations

        /// <summary>
        /// Hidden input that KeyFields_Edit sets to the number of key-field slots it filled (0 to
        /// 8), so client script knows how many slots to show; ClientIDDeclarations publishes its
        /// client ID.
        /// </summary>
        protected HtmlInputHidden NumberOfKUDFsToShow;
        /// <summary>
        /// Carries the _auc(...) calls collected in g_sUdfClientCode to the browser. RefreshContent
        /// copies the builder into it at the end of a rebuild, and both key-field dropdown handlers
        /// blank it before rebuilding their section.
        /// </summary>
        protected HtmlInputHidden UdfCollectionCodeHolder;
        /// <summary>
        /// Holds the chosen partner entry key. A value that starts with REMOVE_ (seven characters)
        /// asks SaveEntry to delete the link to the key that follows. ContactDetails_Both and
        /// SaveEntry both strip the prefix with Substring(7), so for REMOVE_K the key used is K.
        /// </summary>
        protected HtmlInputHidden fieldPartnerHidden;
        /// <summary>
        /// Receives the concatenation of the six address control texts in NameAndAddress_Edit,
        /// giving client script a snapshot to compare against the address fields when the user
        /// saves.
        /// </summary>
        protected HtmlInputHidden maOldAddress;
        /// <summary>
        /// Set by client script. SaveAddressInfo copies the edited address into a non-contact entry
        /// only when this value is exactly MODIFY; any other value, including empty, leaves the
        /// stored address alone.
        /// </summary>
        protected HtmlInputHidden maModificationResult;
        protected HtmlInputHidden maModificationParameter;
        protected HtmlInputHidden changedToExistingAddress;
        /// <summary>
        /// Set to "disabled" when the read-access dropdown is locked because its selected group
        /// does not include the current user, and emptied otherwise, so client script can tell a
        /// locked dropdown from an editable one.
        /// </summary>
        protected HtmlInputHidden hidRAStatus;
        /// <summary>
        /// Sub-tab buttons that switch between panelBasicInfo and panelViewUDFs. Their CssClass
        /// alternates between subTab and subTabSelected to mark the active one.
        /// </summary>
        protected Button btnSubTabBI;
        protected Button btnSubTabUDFs;
        protected Label subTitleName;
        protected Label lblName;
        protected Label subTitlePhones;
        protected Label lblPhones;
        protected Label subTitleAddress;
        protected Label lblAddress;
        protected Label subTitleEmails;
        protected Label lblEmails;
        /// <summary>
        /// View-mode key-field picker and output label. KeyFields_View reads
        /// ddKeyFields.SelectedValue to choose which key-field list to render into lblKeyFields.
        /// </summary>
        protected Label lblKeyFieldsLabel;
        protected DropDownList ddKeyFields;
        protected Label lblKeyFields;
        protected Label EntryDetailsSectionHeader;
        protected Label lblContactDetails;
        /// <summary>
        /// Container for the read-only rendering. GlobalSetup shows it only in View mode, while
        /// panelEdit is shown only in Edit mode.
        /// </summary>
        protected Panel panelViewBasicInfo;
        protected Panel panelView;
        protected Label labelTitle;
        /// <summary>
        /// MaxCombo2 combo boxes are filled by the MaxCombo2 overload of BindDropDown, which adds
        /// option display values as plain items and sets Text to the field value.
        /// </summary>
        protected MaxCombo2 fieldTitleCmb;
        protected Label labelFirstName;
        protected TextBox fieldFirstName;
        protected Label labelMiddleName;
        protected TextBox fieldMiddleName;
        protected Label labelLastName;
        protected TextBox fieldLastName;
        protected Label labelPosition;
        protected Label labelSalutation;
        protected MaxCombo2 fieldPositionCmb;
        protected MaxCombo2 fieldSalutationCmb;
        protected PlaceHolder panelEditNamePart;
        protected Label labelCompanyName;
        protected TextBox fieldCompanyName;
        protected PlaceHolder panelEditCompanyPart;
        protected Label labelDepartment;
        protected Label labelDivision;
        protected MaxCombo2 fieldDepartmentCmb;
        protected MaxCombo2 fieldDivisionCmb;
        protected Label labelAddress1;
        protected TextBox fieldAddress1;
        protected Label labelAddress2;
        protected TextBox fieldAddress2;
        protected Button buttonAddress;
        protected Label labelCity;
        protected MaxCombo2 fieldCityCmb;
        protected Label labelState;
        protected MaxCombo2 fieldStateCmb;
        protected Label labelZip;
        protected TextBox fieldZip;
        protected Label labelCountry;
        protected MaxCombo2 fieldCountryCmb;
        protected TextBox fieldPhone1Description;
        protected Label labelPhone1Description;
        protected TextBox fieldPhone1;
        protected TextBox fieldPhone1Extension;
        protected TextBox fieldPhone2Description;
        protected Label labelPhone2Description;
        protected TextBox fieldPhone2;
        protected TextBox fieldPhone2Extension;
        protected TextBox fieldPhone3Description;
        protected Label labelPhone3Description;
        protected TextBox fieldPhone3;
        protected TextBox fieldPhone3Extension;
        protected TextBox fieldPhone4Description;
        protected Label labelPhone4Description;
        protected TextBox fieldPhone4;
        protected TextBox fieldPhone4Extension;
        protected Button buttonEmails;
        protected TextBox fieldEmail1Description;
        protected Label labelEmail1Description;
        protected TextBox fieldEmail1;
        protected Label labelEmail1;
        protected TextBox fieldEmail2Description;
        protected Label labelEmail2Description;
        protected TextBox fieldEmail2;
        protected Label labelEmail2;
        protected TextBox fieldEmail3Description;
        protected Label labelEmail3Description;
        protected TextBox fieldEmail3;
        protected Label labelEmail3;
        protected Label labelWebsite;
        protected TextBox fieldWebsite;
        protected Label lblEditKeyFieldsLabel;
        /// <summary>
        /// Edit-mode key-field picker. It is bound to the same option list as ddKeyFields, and
        /// KeyFields_Edit reads its SelectedValue.
        /// </summary>
        protected DropDownList ddEditKeyFields;
        protected Label labelEditKeyFields;
        /// <summary>
        /// Eight label/text box/button triples, numbered 0 to 7. KeyFields_Edit looks them up by
        /// the built IDs kudfLabel{n}, kudf{n}fld and kudf{n}btn inside panelKeyFieldsEdit, so
        /// their IDs and count must stay in step with MAX_KEY_FIELDS.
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
        /// <summary>
        /// Naming scope for the key-field slot lookups; FindControl on this panel must be able to
        /// reach every kudf control.
        /// </summary>
        protected Panel panelKeyFieldsEdit;
        protected Label EntryDetailsEditSectionHeader;
        protected Label labelDoNotSolicit;
        protected TextBox fieldDoNotSolicit;
        protected Button buttonDoNotSolicit;
        protected Label labelCategory;
        protected TextBox fieldCategory;
        protected Button buttonCategory;
        protected Label labelReportsTo;
        /// <summary>
        /// Reports-to dropdown, shown only for contacts. BindContactsList fills it with the other
        /// contacts of the same parent.
        /// </summary>
        protected DropDownList fieldReportsTo;
        protected Panel panelReportsTo;
        protected Label labelTerritory;
        /// <summary>
        /// Territory dropdown. SaveEntry compares its SelectedValue with the stored territory to
        /// decide whether the territory status must be recomputed.
        /// </summary>
        protected DropDownList fieldTerritory;
        /// <summary>
        /// Table rows wrapping the territory controls. ContactDetails_Both hides them when the
        /// edition lacks territory management.
        /// </summary>
        protected HtmlTableRow TerritoryRelatedFunctions1;
        protected Label labelTerritoryStatus;
        /// <summary>
        /// Territory status dropdown. It is always disabled, and its value changes only through
        /// GetTerritoryStatusValueForUserChange when SaveEntry detects a territory or account
        /// manager change.
        /// </summary>
        protected DropDownList fieldTerritoryStatus;
        protected HtmlTableRow TerritoryRelatedFunctions2;
        protected Label labelAccManager;
        protected DropDownList fieldAccManager;
        protected Panel panelAccManager;
        protected Label labelFullAccess;
        /// <summary>
        /// Two alternative editors for full access. Without advanced security the dropdown is used;
        /// with it, the read-only text box plus picker button are used, backed by hidFullAccessStr.
        /// Page_Load shows one set and hides the other on every request.
        /// </summary>
        protected DropDownList ddlFullAccess;
        protected TextBox txtFullAccess;
        protected Button btnFullAccess;
        /// <summary>
        /// Member-key list string for full access when advanced security is on. SaveEntry builds
        /// EntityRights from it and compares it with the stored rights to detect a change.
        /// </summary>
        protected HtmlInputHidden hidFullAccessStr;
        protected Label labelReadAccess;
        protected DropDownList ddlReadAccess;
        protected TextBox txtReadAccess;
        protected Button btnReadAccess;
        /// <summary>
        /// Read-access counterpart of hidFullAccessStr. DoAction's Cancel branch clears both so the
        /// next rebuild reloads them from the stored rights.
        /// </summary>
        protected HtmlInputHidden hidReadAccessStr;
        protected Label labelPartner;
        /// <summary>
        /// Partner name text box. Client handlers attached in Page_Load react to clicks and key
        /// presses, while the partner key itself lives in fieldPartnerHidden.
        /// </summary>
        protected TextBox fieldPartner;
        protected Button buttonPartner;
        protected Label labelLead;
        /// <summary>
        /// Lead dropdown holding No then Yes, filled by SetListItems. SaveEntry stores
        /// SelectedIndex as LeadStatus and ContactDetails_Both sets SelectedIndex from it, so index
        /// 0 must stay No and index 1 Yes.
        /// </summary>
        protected DropDownList fieldLead;
        /// <summary>
        /// Row wrapping the lead controls. It is hidden for default entries, whose LeadStatus
        /// SaveEntry forces to 0.
        /// </summary>
        protected HtmlTableRow LeadFieldSection;
        protected Label labelLeadStatus;
        protected TextBox fieldLeadStatus;
        protected Button buttonLeadStatus;
        protected Label labelMaxExchDist;
        /// <summary>
        /// Distribution UDF text box. ContactDetails_Both shows it only for non-contacts whose UDF
        /// has a field key, and makes it read-only for users without the
        /// AllowModifyDistributionField right.
        /// </summary>
        protected TextBox fieldMaxExchDist;
        protected Button buttonMaxExchDist;
        /// <summary>
        /// Wrapper of the details area. Default entries get a fixed 120px height here.
        /// </summary>
        protected HtmlGenericControl detailsWrapper;
        protected Panel panelEdit;
        /// <summary>
        /// Basic-info and UDF sub-panels. Exactly one is visible, chosen by the sub-tab handlers or
        /// by ForceUDFTab and ForceBasicInfoTab when CheckMandatoryUDF fails.
        /// </summary>
        protected Panel panelBasicInfo;
        protected Panel panelViewUDFs;
        /// <summary>
        /// Inline Edit, Save and Cancel buttons. SetButtons shows Edit outside Edit mode and Save
        /// plus Cancel inside it.
        /// </summary>
        protected Button btnEdit;
        protected Button btnSave;
        protected Button btnCancel;

        #endregion

        /// <summary>
        /// Number of key-field slots declared above (kudf0 to kudf7); KeyFields_Edit resets exactly
        /// this many slots.
        /// </summary>
        private const int MAX_KEY_FIELDS = 8;

        /// <summary>
        /// Localized captions filled by SetInterfaceStrings during OnInit. They are protected so
        /// the markup can bind them.
        /// </summary>
        protected string interfaceStringNameAddr = "";
        protected string interfaceStringOtherInfo = "";
        protected string interfaceStringKeyFldFor = "";
        protected string interfaceStringPhoneNum = "";
        protected string interfaceStringEmailWeb = "";

        /// <summary>
        /// Accumulates one client call _auc("key","id"); per rendered UDF through AddUdfClientCode.
        /// A new builder is created with each control instance, so it starts empty on every
        /// request; RefreshContent copies it into UdfCollectionCodeHolder.
        /// </summary>
        StringBuilder g_sUdfClientCode = new StringBuilder("");
        
        /// <summary>
        /// String resource manager taken from Session under StringResourceManager, in both
        /// SetInterfaceStrings and Page_Load. Every GetString call in this class assumes that
        /// session entry is present.
        /// </summary>
        private StrResourceMgr m_StrResMgr;

        /// <summary>
        /// MyUdf wrappers for the three e-mail UDFs and the web-site UDF, looked up in udfDefList
        /// by UdfManager IDs. OtherInfo_View, OtherInfo_Edit and SaveEntry reassign them, and
        /// SaveUdfList later uses them to flag the matching definitions for insert or update.
        /// </summary>
        private MyUdf Em1 = null;
        private MyUdf Em2 = null;
        private MyUdf Em3 = null;
        private MyUdf webSite = null;

        /// <summary>
        /// Regular and system UDF definition lists, both filled by PrepareUdfLists. They stay null
        /// when the duplicate-check branch finds nothing in session.
        /// </summary>
        private UdfDefinitionList udfDefList = null;
        private UdfDefinitionList sysUdfDefList = null;

        /// <summary>
        /// Reads UDF definition lists for the session key in UDFSessionID. It is created only in
        /// GlobalSetup, so PrepareUdfLists must run after setup.
        /// </summary>
        private DBRead dbRead = null;

        /// <summary>
        /// Data-access objects, all null until GlobalSetup creates them from TabDialog.Master with
        /// the dialog's login string.
        /// </summary>
        private Valraria.Data.UserAccess      userAccess = null;
        private UdfAccess       eUdfAccess = null;
        private DetailFieldAccess    dfUdfAccess = null;
        private GroupAccess     groupAccess = null;
        private OptionAccess    optAccess = null;

        /// <summary>
        /// Makes GlobalSetup run once per request even though RefreshContent, UDFsTab, SaveEntry
        /// and the event handlers each call it. DoAction resets it after a successful save so setup
        /// runs again on the following rebuild.
        /// </summary>
        private bool GlobalSetupIsDone = false;

        /// <summary>
        /// Session keys for the UDF lists. GlobalSetup derives UDFSessionID from the entry key and
        /// appends _sys for the system list; DoSaveUDF reads both lists back from Session by these
        /// keys.
        /// </summary>
        private string sysUdfDefListSessionID;
        private string UDFSessionID;


        /// <summary>
        /// Counter appended to generated element IDs in the KeyFieldLine overloads for UDF
        /// definitions. It starts at 0 on each request and grows by one per row, so two fields with
        /// the same name still get distinct IDs.
        /// </summary>
        private int randomX;

        /// <summary>
        /// Key-field values for the current entry, built by PrepareUdfLists from both UDF lists.
        /// The view and edit builders read Values[udfDef.Key] with an as-cast, which yields null
        /// when the stored value is not a string.
        /// </summary>
        private KeyFieldValues KfValues;

        #region Public Accessor Methods


        /// <summary>
        /// Typed view of Context.Profile; the cast assumes the site's profile type is
        /// DefaultProfile.
        /// </summary>
        protected DefaultProfile Profile
        {
            get { return (DefaultProfile)Context.Profile; }
        }
        /// <summary>
        /// Typed view of the application instance; the cast assumes the application class is
        /// global_asax.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get { return (global_asax)Context.ApplicationInstance; }
        }
        #endregion

        /// <summary>
        /// Fills the localized captions and sub-tab button texts. OnInit calls it before
        /// base.OnInit, so it runs ahead of Page_Load and needs the declared buttons to exist
        /// already.
        /// </summary>
        private void SetInterfaceStrings()
        {
            m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];
            interfaceStringNameAddr = m_StrResMgr.GetString(-1, "FLD_ABOOK_PRINT_VIEW_NAME_ADDR");
            interfaceStringOtherInfo = m_StrResMgr.GetString(-1, "GEN_ABOOK_OTHER_INFO");
            interfaceStringKeyFldFor = m_StrResMgr.GetString(-1, "GEN_ABOOK_KEY_FLD_FOR");
            interfaceStringPhoneNum = m_StrResMgr.GetString(-1, "GEN_ABOOK_PHONE_NUM");
            interfaceStringEmailWeb = m_StrResMgr.GetString(-1, "GEN_ABOOK_EMAIL_WEB");
            // Sub-tab captions are set on every request because OnInit runs on postbacks as well.
            btnSubTabBI.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_BASIC_INFO");
            btnSubTabUDFs.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_UDF_FLD");
            // The address button shows a fixed ellipsis, with its localized caption moved into the
            // tooltip.
            buttonAddress.Text = "...";
            buttonAddress.ToolTip = m_StrResMgr.GetString(-1, "GEN_ABOOK_ADDR");
        }

        /// <summary>
        /// Edition check deciding which access editors are used. Page_Load, ContactDetails_Both and
        /// SaveEntry each call it, and they must agree, because SaveEntry reads the hidden member
        /// strings in one case and the dropdowns in the other.
        /// </summary>
        private bool IsAdvancedSecurityAvailable()
        {
            return Editions.IsAdvancedSecurityAvailable();
        }

        /// <summary>
        /// Runs on every request. It chooses the access editor set, publishes client IDs, fills
        /// fixed list items, reroutes the close button for unsaved entries, and builds content only
        /// on the first load; postbacks depend on DoAction and the event handlers to refresh what
        /// they change.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // ClientIDDeclarations, called a few lines below, hides the actions footer again, so
            // the footer ends up hidden on every load.
            TabDialog.ShowActionsFooter();
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

            // Begin AS
            
            if (this.IsAdvancedSecurityAvailable())
            {
                // With advanced security the text boxes and picker buttons are shown and the
                // dropdowns hidden; the else branch does the reverse. Visibility is reassigned on
                // every request, so the choice follows the current edition even across postbacks.
                this.txtFullAccess.Visible = this.txtReadAccess.Visible = this.btnFullAccess.Visible = this.btnReadAccess.Visible = true;
                this.ddlReadAccess.Visible = this.ddlFullAccess.Visible = false;
            }
            else
            {
                this.txtFullAccess.Visible = this.txtReadAccess.Visible = this.btnFullAccess.Visible = this.btnReadAccess.Visible = false;
                this.ddlReadAccess.Visible = this.ddlFullAccess.Visible = true;
            }

            // End AS

            ClientIDDeclarations();
            // Must come after m_StrResMgr is assigned, because the lead item captions are looked
            // up through it.
            SetListItems();

            string sAfterCloseScript;

            // An entry that is null or whose ClientId is empty counts as unsaved. In Edit mode,
            // unless a default entry is being added, Close and Cancel run ConfirmClose and, on
            // confirmation, doAction(1); the script always returns false so the button's own
            // postback never happens.
            if (this.TabDialog.CurrentEntry == null || this.TabDialog.CurrentEntry.ClientId.Value.Length == 0)
            {
                if (this.TabDialog.Mode == MaxTabbedDialogMode.Edit && ( 
                     this.TabDialog.CurrentNewEntryMode != MaxTabbedAbDialogNewEntryMode.AddDefaultEntry))
                {
                    this.TabDialog.ClearCloseButtonOnClick();
                    sAfterCloseScript = "if (ConfirmClose()) { doAction(1); } return false;";
                    this.TabDialog.SetCloseButtonOnClick( sAfterCloseScript, "save" );
                    this.btnCancel.OnClientClick = sAfterCloseScript;
                }

            }
            // Content is built only on the first GET. On postback, controls keep their values
            // through view state, which lets SaveEntry read what the user typed instead of freshly
            // bound values.
            if (!this.IsPostBack)
            {
                this.RefreshContent();
            }

            // Client handlers on the partner text box: a click goes through clickOnFieldPartner
            // and a key press through emptyPartnerText.
            fieldPartner.Attributes.Add("onclick", "return clickOnFieldPartner(this);");
            fieldPartner.Attributes.Add("onkeydown", "emptyPartnerText(event);");

            //Add Additional Info headers
            subTitleName.Text = m_StrResMgr.GetString(-1, "GEN_TABDIALOG_SECTION_TITLE_NAME");
            // Section subtitles are reassigned on every request, postbacks included.
            subTitlePhones.Text = m_StrResMgr.GetString(-1, "GEN_TABDIALOG_SECTION_TITLE_PHONE_NUMBERS");
            subTitleAddress.Text = m_StrResMgr.GetString(-1, "GEN_TABDIALOG_SECTION_TITLE_MAIN_ADDRESS");
            subTitleEmails.Text = m_StrResMgr.GetString(-1, "GEN_TABDIALOG_SECTION_TITLE_EMAIL_ADDRESSES");

        }

        /// <summary>
        /// Concatenates one declaration per control that client script needs, each from
        /// SessionVars.ClientIDDeclaration, and registers them as a single script block.
        /// RegisterClientScriptBlock keeps only the first block per type and key, so registering
        /// again under ClientIDDeclaration in the same request adds nothing.
        /// </summary>
        private void ClientIDDeclarations()
        {
            string s = "\n";
            s += SessionVars.ClientIDDeclaration(this.NumberOfKUDFsToShow, false);
            s += SessionVars.ClientIDDeclaration(this.UdfCollectionCodeHolder, false);
            s += SessionVars.ClientIDDeclaration(this.fieldAddress1, false);
            s += SessionVars.ClientIDDeclaration(this.fieldAddress2, false);
            s += SessionVars.ClientIDDeclaration(this.fieldCityCmb, false);
            s += SessionVars.ClientIDDeclaration(this.fieldStateCmb, false);
            s += SessionVars.ClientIDDeclaration(this.fieldCountryCmb, false);
            s += SessionVars.ClientIDDeclaration(this.fieldZip, false);
            s += SessionVars.ClientIDDeclaration(this.maOldAddress, false);
            s += SessionVars.ClientIDDeclaration(this.maModificationParameter, false);
            s += SessionVars.ClientIDDeclaration(this.maModificationResult, false);
            s += SessionVars.ClientIDDeclaration(this.changedToExistingAddress, false);
            s += SessionVars.ClientIDDeclaration(this.ddlFullAccess, false);
            s += SessionVars.ClientIDDeclaration(this.ddlReadAccess, false);
            s += SessionVars.ClientIDDeclaration(this.fieldPartner, false);

            s += SessionVars.ClientIDDeclaration(this.fieldPartnerHidden, false);
            s += SessionVars.ClientIDDeclaration(this.hidRAStatus, false);
            s += SessionVars.ClientIDDeclaration(this.txtFullAccess, false);
            s += SessionVars.ClientIDDeclaration(this.hidFullAccessStr, false);
            s += SessionVars.ClientIDDeclaration(this.txtReadAccess, false);
            s += SessionVars.ClientIDDeclaration(this.hidReadAccessStr, false);

            // The final true asks ASP.NET to wrap the text in script tags, so the declarations
            // must be plain script with no tags of their own.
            Page.ClientScript.RegisterClientScriptBlock(Page.GetType(), "ClientIDDeclaration", s, true);

            // Inline button captions are set here as well, so this method must run after
            // m_StrResMgr is assigned.
            btnEdit.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_EDIT");
            btnSave.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_SAVE");
            btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
            TabDialog.HideActionsFooter();
        }

        //
        // SetListItems()
        //
        // Hard coded list items for drop down controls.
        // Note that this is NOT a part of GlobalSetup() since
        // it needs to be READ only once when the page first loads.
        //
        private void SetListItems()
        {
            // A DropDownList keeps its items in view state across postbacks, so adding only when
            // the list is empty stops No and Yes being appended twice.
            if (fieldLead.Items.Count == 0)
            {
                fieldLead.Items.AddRange(new ListItem[2] {
					new ListItem(m_StrResMgr.GetString(-1, "GEN_AB_BASIC_INFO_NO"), "No"),
					new ListItem(m_StrResMgr.GetString(-1, "GEN_AB_BASIC_INFO_YES"), "Yes")
					});
            }
        }

        /// <summary>
        /// One-time setup per request: finds the host dialog, settles mode and entry, enforces
        /// modify rights, creates the session keys and access objects, sets panel visibility,
        /// button rights and the print tooltip. Every entry point calls it, and the
        /// GlobalSetupIsDone flag turns repeat calls into no-ops.
        /// </summary>
        private void GlobalSetup()
        {
            Trace.Write("GlobalSetup Start");

            // The flag is set before any work, so an exception part way through does not let a
            // second call retry the setup.
            if (GlobalSetupIsDone)
            {
                return;
            }
            GlobalSetupIsDone = true;

            // The dialog is found by climbing exactly three parents, as the trailing note
            // describes; changing the nesting of this control makes the cast throw
            // InvalidCastException.
            TabDialog = (MaxTabbedAbDialog) Parent.Parent.Parent; // UC > Wrapper TBL > td > tab dlg TBL
            TabDialog.ClearAddButtonOnClick();
            TabDialog.ClearEditButtonOnClick();

            // New mode is turned into View mode here, so every later check sees only View or Edit.
            if (TabDialog.Mode == MaxTabbedDialogMode.New)
            {
                TabDialog.Mode = MaxTabbedDialogMode.View;
            }

            //
            // Get entry to display details from
            //
            Trace.Write("GlobalSetup::Getting entry");
            // With no current entry the dialog prepares a new one. An isLead request value, when
            // present, becomes the new entry's LeadStatus through Convert.ToInt32, which throws
            // FormatException for non-numeric text.
            CurrentEntry = TabDialog.CurrentEntry;
            if (this.CurrentEntry == null)
            {
                TabDialog.PrepareNewAbEntry();
                CurrentEntry = TabDialog.CurrentEntry;

                if ( Request["isLead"] != null )
                    CurrentEntry.LeadStatus.Value = Convert.ToInt32(Request["isLead"]);
            }
            // Reached only if the dialog still has no entry after PrepareNewAbEntry.
            if (CurrentEntry == null)
            {
                throw new UnavailableEntryException();
            }
            //
            // Set session object
            //
            if (TabDialog.Mode == MaxTabbedDialogMode.View)
            {
                // In View mode the entry key is stored in Session under CurrentABEntryKey for
                // other pages to read.
                Session["CurrentABEntryKey"] = TabDialog.CurrentEntry.Key;  
            }

            if (!IsPostBack)
            {
                // When fromEmail is "1", names stored in session prefill the new entry: a company
                // gets the stored last name as its company name, while individuals and contacts
                // get both first and last names, and the text boxes are bound at once.
                string fromEmail = Request["fromEmail"];
                if (fromEmail != null || fromEmail != "")
                {
                    if (fromEmail == "1")
                    {
                        string firstName = "";
                        string lastName = "";

                        if (Session["NewABEntryFirstName"] != null)
                            firstName = Session["NewABEntryFirstName"].ToString();

                        if (Session["NewAbEntryLastName"] != null)
                            lastName = Session["NewAbEntryLastName"].ToString();

                        // The entry kind is picked by substring of the runtime class name, so the
                        // first of Company, Individual or Contact found in that name decides the
                        // branch.
                        if (CurrentEntry.GetType().Name.IndexOf("Company") > -1)
                        {
                            Company companyEntry = (Company)CurrentEntry;
                            companyEntry.CompanyName.Value = lastName;

                            this.BindField(labelCompanyName, fieldCompanyName, companyEntry.CompanyName);
                        }
                        else if (CurrentEntry.GetType().Name.IndexOf("Individual") > -1)
                        {
                            Individual individualEntry = (Individual)CurrentEntry;
                            individualEntry.FirstName.Value = firstName;
                            individualEntry.LastName.Value = lastName;

                            this.BindField(labelFirstName, fieldFirstName, individualEntry.FirstName);
                            this.BindField(labelLastName, fieldLastName, individualEntry.LastName);
                        }
                        else if (CurrentEntry.GetType().Name.IndexOf("Contact") > -1)
                        {
                            Contact contactEntry = (Contact)CurrentEntry;
                            contactEntry.FirstName.Value = firstName;
                            contactEntry.LastName.Value = lastName;

                            this.BindField(labelFirstName, fieldFirstName, contactEntry.FirstName);
                            this.BindField(labelLastName, fieldLastName, contactEntry.LastName);
                        }
                    }
                }
            }
            Trace.Write("GlobalSetup::Getting entry end");

            //
            // Check rights to modify existing entry
            //
            if (this.TabDialog.Mode == MaxTabbedDialogMode.Edit
                && !this.IsInsertMode())
            {
                Trace.Write("GlobalSetup::Modify rights check");

                // Editing an existing entry needs the modify right and, in addition, either full
                // access on this entry or the right to modify other users' private entries;
                // failing either, NoRightsToModifyException aborts setup before any access objects
                // are created.
                if ((!this.TabDialog.CurrentUser.Rights.AbEntryModify.Value)
                    || (
                    !this.TabDialog.abEntryAccess.IsFullAccessGranted(this.CurrentEntry.Key)
                    && !TabDialog.CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value)
                    )
                {
                    throw new NoRightsToModifyException();
                }
                Trace.Write("GlobalSetup::Modify rights check End");
            }
            //
            // Get UDF lists
            //
            Trace.Write("GlobalSetup::Access objects definition");
            // Session key for this entry's UDF list. PrepareUdfLists' duplicate-check branch and
            // DoSaveUDF rebuild or reuse the same key, so they must stay consistent with this
            // derivation.
            UDFSessionID = Valraria.Employee.Dialogs.UDF.UDFSessionID.DefineUDFSessionID(CurrentEntry.Key);
            Trace.Write("GlobalSetup::Access objects definition 1");
            // For a derived key X the system list key is X_sys, the same string PrepareUdfLists
            // builds with its "_sys" suffix.
            sysUdfDefListSessionID = UDFSessionID + "_" + "sys";
            // DBRead is tied to this control, the dialog's master object, the login string and the
            // UDF session key, so the definition lists it reads belong to this entry.
            dbRead = new DBRead(this, TabDialog.Master, TabDialog.LoginString, UDFSessionID);
            Trace.Write("GlobalSetup::Access objects definition 2");
            //
            // Get access objects
            //
            optAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);
            // The sorted user list is cached in session: the option access object is seeded with
            // whatever is cached (nothing on the first request) and the list it then holds is
            // written back for later requests.
            optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
            Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();
            Trace.Write("GlobalSetup::Access objects definition 3");

            // The remaining access objects are created from the same master object and login
            // string; all of them are used by later helpers and stay null if setup never ran.
            userAccess = TabDialog.Master.CreateUserAccess(TabDialog.LoginString);
            Trace.Write("GlobalSetup::Access objects definition 4");

            eUdfAccess = TabDialog.Master.CreateUdfAccess(TabDialog.LoginString);
            Trace.Write("GlobalSetup::Access objects definition 5");

            dfUdfAccess = TabDialog.Master.CreateDetailFieldAccess(TabDialog.LoginString);
            Trace.Write("GlobalSetup::Access objects definition 6");
            groupAccess = TabDialog.Master.CreateGroupAccess(TabDialog.LoginString);
            Trace.Write("GlobalSetup::Access objects definition 7");

            //culture string
            eUdfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this.Page));
            Trace.Write("GlobalSetup::Access objects definition End");

            //
            // Set view mode for controls by their view/edit status
            //
            panelView.Visible = (this.TabDialog.Mode == MaxTabbedDialogMode.View);
            // Exactly one of panelView and panelEdit is visible; both are derived from the mode
            // settled above.
            panelEdit.Visible = (this.TabDialog.Mode == MaxTabbedDialogMode.Edit);

            //
            // Set access objects for this user
            //
            Trace.Write("GlobalSetup::Getting SecurityAccess Start");
            // Sets the dialog's edit and save buttons from the user's rights; it needs the mode
            // and entry settled above.
            this.SecurityAccess();
            Trace.Write("GlobalSetup::Getting SecurityAccess End");
            Trace.Write("GlobalSetup End");

            // The print tooltip depends on which sub-panel is visible, mirroring what ForceUDFTab
            // and ForceBasicInfoTab set.
            if (panelBasicInfo.Visible)
            {
                TabDialog.SetToolbarButtonTooltip("btnPrint", m_StrResMgr.GetString(-1, "GEN_ABOOK_PRINT_TOOLTIP"));
            }
            else
            {
                TabDialog.SetToolbarButtonTooltip("btnPrint", m_StrResMgr.GetString(-1, "GEN_DIALOG_PRINT_COLUMN_REPORT_TOOLTIP"));
            }

            // Runs last, because SetButtons depends on the final mode and on IsInsertMode, which
            // needs CurrentEntry.
            SetButtons();
        }

        /// <summary>
        /// Set Save,Edit and Cancel button status
        /// </summary>
        private void SetButtons()
        {
            // Edit is shown only outside Edit mode, and Save and Cancel only inside it.
            btnEdit.Visible = (TabDialog.Mode == MaxTabbedDialogMode.Edit) ? false : true;
            btnSave.Visible = (TabDialog.Mode == MaxTabbedDialogMode.Edit) ? true : false;
            btnCancel.Visible = (TabDialog.Mode == MaxTabbedDialogMode.Edit) ? true : false;

            // For a new entry, Cancel closes the dialog on the client instead of posting back,
            // since there is no saved version to return to.
            if (IsInsertMode())
            {
                btnCancel.OnClientClick = "doAction(ACTION.Close);return false;";
            }

        }

        /// <summary>
        /// Full rebuild: setup, a forced reread of the UDF lists, then both tabs. It ends by
        /// publishing the UDF client code and the contact-only save handler.
        /// </summary>
        public override void RefreshContent()
        {
            Trace.Write("RefreshContent Start");

            // GlobalSetup must precede PrepareUdfLists, which needs dbRead and eUdfAccess, and the
            // tab builders, which need TabDialog.
            GlobalSetup();

            // The dialog's download button is both hidden and disabled for this tab.
            TabDialog.HideDownloadButton();
            TabDialog.DisableDownloadButton();

            // forceRead true clears the base class's additional UDF lists and makes dbRead reread
            // definitions, so a rebuild never shows stale values.
            PrepareUdfLists(true);

            Trace.Write("Tabs Start");
            BasicInfoTab();
            UDFsTab();
            Trace.Write("Tabs End");

            // Must follow the tab builders, which append to g_sUdfClientCode through
            // AddUdfClientCode while they render.
            UdfCollectionCodeHolder.Value = g_sUdfClientCode.ToString();

            // The save handler is cleared first so a handler left from another entry does not
            // stay. Only contacts then get a handler, which asks checkMailingAddressChange to
            // confirm with the localized message before saving.
            TabDialog.ClearSaveButtonOnClick();
            if (this.CurrentEntry.GetType().Name.IndexOf("Contact") > -1)
                TabDialog.SetSaveButtonOnClick("return checkMailingAddressChange('" + m_StrResMgr.GetString(-1, "MSG_CONFIRM_ADDR_UPDATE") + "' );");

            Trace.Write("RefreshContent End");
        }

        /// <summary>
        /// Marks a label's text in red to indicate that it's a mandatory field
        /// </summary>
        /// <param name="label"></param>
        /// <param name="field"></param>
        private void MarkIfMandatory(Label label, MxField field)
        {
            // Marks a label when its field is mandatory; default entries never get the marker, as
            // the inner note explains.
            if (field.Mandatory

                // 
                // State and Country fields are mandatory by default; default entries
                // must not show the mandatory marker for them.
                //
                && !MaxData.IsDefaultEntry(TabDialog.CurrentEntry)
            )
            {
                MarkLabelAsMandatory(label);
            }
        }
        /// <summary>
        /// Marks a label's text in red to indicate that it's a mandatory field
        /// </summary>
        /// <param name="textbox"></param>
        /// <param name="label"></param>
        /// <param name="field"></param>
        private void MarkIfMandatory(TextBox textbox, Label label, MxField field)
        {
            // Same rule as the overload above, routed to the two-argument MarkLabelAsMandatory.
            if (field.Mandatory

                // 
                // State and Country fields are mandatory by default; default entries
                // must not show the mandatory marker for them.
                //
                && !MaxData.IsDefaultEntry(TabDialog.CurrentEntry)
            )
            {
                MarkLabelAsMandatory(textbox,label);
            }
        }

        /// <summary>
        /// Marks a label's text in red to indicate that it's a mandatory field
        /// </summary>
        /// <param name="label"></param>
        private void MarkIfMandatory(Label label, MyUdf udffield)
        {
            // UDF variant: it needs a definition, and default entries are skipped.
            // BindField(Label, TextBox, MyUdf) calls it only after checking that the definition is
            // not null.
            if (udffield.definition != null &&
                !MaxData.IsDefaultEntry(TabDialog.CurrentEntry) &&
                udffield.definition.Mandatory)
            {
                MarkLabelAsMandatory(label);
            }
        }

        /// <summary>
        /// Helper function that marks a label in red as a mandatory field
        /// </summary>
        /// <param name="label"></param>
        private void MarkLabelAsMandatory(Label label)
        {
            // Appends a small red asterisk. BindField passes a null label for the phone and e-mail
            // inputs, so the null check keeps those calls harmless.
            if (label != null)
            {
                label.Text += "<font color='red' size='1'>*</font>";
            }
        }

        private void MarkLabelAsMandatory(TextBox textbox,Label label)
        {
            // Unlike the one-argument form, this sets the label text to the asterisk alone rather
            // than appending. OtherInfo_Edit calls it with the same description label for a row's
            // number, extension and description, so the label shows one asterisk when any of the
            // three is mandatory.
            if (textbox != null)
            {
                label.Text = "<font color='red' size='2'>*</font>";
            }
        }

        /// <summary>
        /// Looks up a system UDF by numeric ID and, when it has a definition, pushes that
        /// definition's mandatory setting onto the entry's matching basic field. The lookup result
        /// is dereferenced directly, so GetMyUdfByID must return a wrapper for every ID passed in.
        /// </summary>
        private void SetSystemFieldMandatoryProperty(UdfDefinitionList sysUdfDefList, int id)
        {
            UdfDefinition def = Valraria.Employee.UdfManager.GetMyUdfByID(sysUdfDefList, id).definition;
            if (def != null)
            {
                CurrentEntry.SetBasicFieldMandatoryProperty(def);
            }
        }

        /// <summary>
        /// Loads the regular and system UDF definition lists for the current entry. A normal entry
        /// reads them through dbRead, a duplicate check reuses the lists left in session, and a
        /// null entry reads the lists for a blank key. It then builds KfValues and, for some
        /// new-entry modes, applies the user's default-entry values.
        /// </summary>
        private void PrepareUdfLists(bool forceRead)
        {
            Trace.Write("PrepareUdfLists:: Start (ForceRead=" + forceRead);

            // Only a forced read clears the base class's additional UDF lists; SaveEntry and the
            // key-field handlers pass false to keep edits made during the current dialog session.
            if (forceRead)
            {
                Trace.Write("PrepareUdfLists:: Clear Additional UdfLists");
                base.ClearAdditionalUdfLists();
            }

            ////////////////////
            //
            // Initialize udfDefList and sysUdfDefList from database
            //
            if (CurrentEntry != null)
            {
                // The duplicate-check mode reopens a pending save, so its lists must come from
                // session rather than from the database.
                if (TabDialog.CurrentNewEntryMode != MaxTabbedAbDialogNewEntryMode.DuplicateCheck)
                {
                    ///////////////////////////////
                    // NORMAL ENTRIES
                    ///////////////////////////////

                    String EntryAddDefaultEntryKey = AbEntry.GeneralizeKeyIfDefaultEntry( CurrentEntry.Key);
                    // The key passes through GeneralizeKeyIfDefaultEntry before the regular
                    // definitions are read, while the system definitions below are read with the
                    // raw key.
                    udfDefList = dbRead.GetUdfDefList(EntryAddDefaultEntryKey, true, forceRead);
                    Trace.Write("PrepareUdfLists:: Got Regular UDFs");

                    // The mandatory settings of the three e-mail UDFs and the web-site UDF are
                    // copied onto the entry's basic fields, so CopyField and MarkIfMandatory see
                    // them as mandatory too.
                    CurrentEntry.SetBasicFieldMandatoryProperty(Valraria.Employee.UdfManager.GetMyUdfByID(udfDefList, Valraria.Employee.UdfManager.UDFID_EMAIL_ADDRESS).definition);
                    CurrentEntry.SetBasicFieldMandatoryProperty(Valraria.Employee.UdfManager.GetMyUdfByID(udfDefList, Valraria.Employee.UdfManager.UDFID_EMAIL_ADDRESS2).definition);
                    CurrentEntry.SetBasicFieldMandatoryProperty(Valraria.Employee.UdfManager.GetMyUdfByID(udfDefList, Valraria.Employee.UdfManager.UDFID_EMAIL_ADDRESS3).definition);
                    CurrentEntry.SetBasicFieldMandatoryProperty(Valraria.Employee.UdfManager.GetMyUdfByID(udfDefList, Valraria.Employee.UdfManager.UDFID_WEB_SITE).definition);

                    // IDs 60030 and 60031 are the same two IDs that ContactDetails_Both and
                    // SaveEntry read into udfCategory and udfDoNotSolicit.
                    sysUdfDefList = dbRead.GetSysUdfDefList(CurrentEntry.Key, true, forceRead);
                    SetSystemFieldMandatoryProperty(sysUdfDefList, Valraria.Employee.UdfManager.UDFID_MAX_EXCHANGE);
                    SetSystemFieldMandatoryProperty(sysUdfDefList, 60030);
                    SetSystemFieldMandatoryProperty(sysUdfDefList, 60031);
                    Trace.Write("PrepareUdfLists:: Got System UDFs");
                }
                else
                {
                    // Lists are taken from the session keys SaveEntry's duplicate branch left
                    // behind, and the partner key parked under dupePartnerKey is restored into the
                    // hidden field. Any failure, such as a missing key, is swallowed and whatever
                    // lists were already read are kept.
                    try
                    {
                        String tempSessionID = Valraria.Employee.Dialogs.UDF.UDFSessionID.DefineUDFSessionID(CurrentEntry.Key);
                        String tempSysSessionID = tempSessionID + "_sys";
                        udfDefList = (UdfDefinitionList)Session[tempSessionID];
                        sysUdfDefList = (UdfDefinitionList)Session[tempSysSessionID];

                        //
                        // This is an ugly hack to add a variable Session["dupePartnerKey"],
                        // which may also cause problems later. However, it's used only of a
                        // duplicate entry is found, which is a rare occasion.
                        //
                        if (0 < Session["dupePartnerKey"].ToString().Length)
                        {
                            fieldPartnerHidden.Value = Session["dupePartnerKey"].ToString();
                        }
                        // Removing dupePartnerKey makes the restore one-shot: on a later pass in
                        // this mode, ToString on the missing value throws and the empty catch
                        // below keeps the lists already read.
                        Session.Remove("dupePartnerKey");
                    }
                    catch (Exception)
                    {
                    } // no UDF session keys were defined -- keep null lists
                }

                // Built even when the lists are null, so KeyFieldValues must accept null lists.
                KfValues = new KeyFieldValues(CurrentEntry, udfDefList, sysUdfDefList);
                Trace.Write("PrepareUdfLists:: Got Key Fields");

                // Only real new entries (not a default entry being added, not a duplicate check,
                // not an existing entry) get the current user's default-entry values, and only on
                // a forced read, so reloading during a save does not overwrite what the user
                // typed.
                if (this.TabDialog.CurrentNewEntryMode != MaxTabbedAbDialogNewEntryMode.AddDefaultEntry &&
                    this.TabDialog.CurrentNewEntryMode != MaxTabbedAbDialogNewEntryMode.DuplicateCheck &&
                    this.TabDialog.CurrentNewEntryMode != MaxTabbedAbDialogNewEntryMode.NotNew)
                {
                    if( forceRead )
                    {
                        eUdfAccess.LoadCurrentUserDefaultEntryValues(ref udfDefList);
                        Trace.Write("PrepareUdfLists:: Loaded Regular UDFs");
                        dfUdfAccess.LoadCurrentUserDefaultEntryValues(ref sysUdfDefList);
                        Trace.Write("PrepareUdfLists:: Loaded System UDFs");

                        // Loading default values can add definitions with keys already present, so
                        // both lists are deduplicated in place afterwards.
                        ClearDuplicates(udfDefList);
                        ClearDuplicates(sysUdfDefList);
                        Trace.Write("PrepareUdfLists:: Cleared duplicates");
                    }
                }
            }
            else // INSERT ENTRY
            {
                // No entry: the lists are read for an empty key without a forced read.
                udfDefList = dbRead.GetUdfDefList("", true, false);
                Trace.Write("PrepareUdfLists:: Got Regular UDFs (new AbEntry)");
                sysUdfDefList = dbRead.GetSysUdfDefList("", true, false);
                Trace.Write("PrepareUdfLists:: Got System UDFs (new AbEntry)");
            }

            Trace.Write("PrepareUdfLists:: Ended");
        }

        //
        //  should be used to remove duplicates from a UdfDefinitionList
        //      returns true if duplicates were removed
        //
        private bool ClearDuplicates(UdfDefinitionList oUdfList)
        {
            Trace.Write("ClearDuplicates Start");
            // A copy is sorted by key so equal keys sit next to each other, and only the first of
            // each run is kept. ArrayList.Sort is not stable, so which of two equal-key
            // definitions survives is not fixed. Example: keys B, A, B leave A, B and the method
            // returns true.
            ArrayList lstSorted = new ArrayList(oUdfList);
            lstSorted.Sort(new UDFComparerByKey());
            bool bDidRemove = false;
            UdfDefinitionList lstTemp = new UdfDefinitionList();
            UdfDefinition udfLast = null;

            // udfLast tracks the last kept definition; a definition is dropped only when its key
            // equals that one's.
            for (int i = 0; i < lstSorted.Count; ++i)
            {
                UdfDefinition udfThis = (UdfDefinition)lstSorted[i];

                if (
                        (
                            (udfLast == null)
                            ||
                            (udfThis.Key != udfLast.Key)
                        )
                    )
                {
                    lstTemp.Add(udfThis);
                    udfLast = udfThis;
                }
                else
                    bDidRemove = true;
            }

            // The caller's list object is refilled in place rather than replaced, so the
            // udfDefList and sysUdfDefList fields see the result; the list also ends up in key
            // order.
            oUdfList.Clear();
            foreach (UdfDefinition udf in lstTemp)
                oUdfList.Add(udf);

            Trace.Write("ClearDuplicates End");
            return bDidRemove;
        }

        private void SecurityAccess()
        {
            // (re)enable edit button
            this.TabDialog.EnableEditButton();

            // Rights are checked in priority order and only the first matching branch applies.
            // Without the modify right, Edit is off; Save is off for existing entries but on for
            // new ones when inserting is allowed. With modify but no insert right, Save is off
            // only for new entries.
            if (!this.TabDialog.CurrentUser.Rights.AbEntryModify.Value)
            {
                this.TabDialog.DisableEditButton();
                if (!this.IsInsertMode())
                {
                    this.TabDialog.DisableSaveButton();
                }
                else if (this.TabDialog.CurrentUser.Rights.AbEntryInsert.Value)
                {
                    this.TabDialog.EnableSaveButton();
                }
            }
            else if (!this.TabDialog.CurrentUser.Rights.AbEntryInsert.Value)
            {
                // Cannot add entries
                // Disable the Save button if the entry is a new entry
                if (this.IsInsertMode())
                {
                    this.TabDialog.DisableSaveButton();
                }
            }
            else if ((!this.TabDialog.CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value) &&
                (!this.TabDialog.abEntryAccess.IsFullAccessGranted(this.TabDialog.CurrentEntryKey)))
            {
                // With both rights, Edit is still off when the entry is not fully accessible and
                // the user may not modify other users' private entries.
                this.TabDialog.DisableEditButton();
            }

            //
            // UDF related items
            //
            btnSubTabUDFs.Enabled = this.TabDialog.CurrentUser.Rights.UdfRead.Value;
        }

        //
        // Function to populate the NAME, ADDRESS, and OTHER INFO tabs.
        //
        private void BasicInfoTab()
        {
            // View and edit parts are both built on every rebuild whatever the mode, since only
            // panel visibility separates them.
            Trace.Write("BasicInfoTab Start");
            if (CurrentEntry != null)
            {
                // Must come first: both key-field builders read the selected list from the
                // dropdowns this fills.
                FillKeyFieldDropdown();
                Trace.Write("NameAndAddress_View");
                NameAndAddress_View();
                Trace.Write("OtherInfo_View");
                OtherInfo_View();
                Trace.Write("KeyFields_View");
                KeyFields_View();

                Trace.Write("NameAndAddress_Edit");
                NameAndAddress_Edit();
                Trace.Write("OtherInfo_Edit");
                OtherInfo_Edit();
                Trace.Write("KeyFields_Edit");
                KeyFields_Edit();
                Trace.Write("ContactDetails start");
                ContactDetails_Both();
                Trace.Write("ContactDetails end");
            }
            Trace.Write("BasicInfoTab End");
        }

        //
        // Function to populate the UDF tab
        //
        private void UDFsTab()
        {
            // Points the ifrUDFs iframe at Tabs/UDFs.aspx through a script added to the control
            // tree. Mode is new, edit or view; the parent key is filled only for a contact inside
            // a parent's dialog. Each call adds another script literal, and all of them run in
            // order.
            Trace.Write("UDFsTab Start");
            GlobalSetup();

            string ParentKey = "";
            // Format template with one placeholder, later filled with the iframe URL built below.
            string iFrameScript = SessionVars.ScriptEnclose("var ifr = document.getElementById(\"ifrUDFs\"); if ( ifr ) ifr.src = \"{0}\";");
            string iFrameUrl = "Tabs/UDFs.aspx?ShowBlank={0}&mode={1}&key={2}&parentKey={3}";

            // Insert mode overrides the dialog mode, so a new entry always opens the UDF page as
            // new even while the dialog is in Edit mode.
            string Mode = TabDialog.Mode == MaxTabbedDialogMode.Edit ? "edit" : "view";
            if (IsInsertMode())
            {
                Mode = "new";
            }

            // Only contacts with a known parent entry pass a parent key; otherwise it stays empty.
            if (MaxData.IsContact(CurrentEntry) && TabDialog.ParentEntry != null)
            {
                ParentKey = TabDialog.ParentEntry.Key;
            }

            // Keys are URL-encoded for the query string. Example: an existing entry in Edit mode
            // with key K yields Tabs/UDFs.aspx?ShowBlank=<flag>&mode=edit&key=K&parentKey= with K
            // encoded.
            iFrameUrl = string.Format( iFrameUrl,
                MaxData.ShowBlankUdfsFlag(Page),
                Mode,
                Server.UrlEncode(CurrentEntry.Key),
                Server.UrlEncode(ParentKey) );

            iFrameScript = string.Format(iFrameScript, iFrameUrl);

            // Added as a LiteralControl, so it is rendered at the end of this control's output.
            Controls.Add(new LiteralControl(iFrameScript));
            Trace.Write("UDFsTab End");
        }

        //
        // View helpers
        //

        //
        // Name and Address
        //
        private void NameAndAddress_View()
        {
            // Each name line is trimmed to 30 characters by TrimLongString, HTML-encoded and then
            // given a line-break ending through StringWithEnd; the organisation line is wrapped in
            // bold.
            string fieldValue = "";

            if (MaxData.IsCompany(CurrentEntry))
            {
                Company comEntry = (Company)CurrentEntry;
                // Company: only its full name, in bold. Individual: name, position, then the
                // company name in bold.
                fieldValue = MakeBold(new Common().StringWithEnd(Server.HtmlEncode(MaxData.TrimLongString(comEntry.FullName.Value, 30)), "\r\n<br>"));
            }
            else if (MaxData.IsIndividual(CurrentEntry))
            {
                Individual indEntry = (Individual)CurrentEntry;
                fieldValue = new Common().StringWithEnd(Server.HtmlEncode(MaxData.TrimLongString(indEntry.FullName.Value, 30)), "\r\n<br>");
                fieldValue += new Common().StringWithEnd(Server.HtmlEncode(MaxData.TrimLongString(indEntry.Position.Value, 30)), "\r\n<br>");

                fieldValue += MakeBold(new Common().StringWithEnd(Server.HtmlEncode(MaxData.TrimLongString(indEntry.CompanyName.Value, 30)), "\r\n<br>"));
            }
            else if (MaxData.IsContact(CurrentEntry))
            {
                Contact contEntry = (Contact)CurrentEntry;
                fieldValue = new Common().StringWithEnd(Server.HtmlEncode(MaxData.TrimLongString(contEntry.FullName.Value, 30)), "\r\n<br>");
                fieldValue += new Common().StringWithEnd(Server.HtmlEncode(MaxData.TrimLongString(contEntry.Position.Value, 30)), "\r\n<br>");

                //Contact must have parent
                if ((ObjectType.GetObjectType(contEntry.ParentKey.Value) == ObjectType.Company))
                {
                    fieldValue += MakeBold(new Common().StringWithEnd(Server.HtmlEncode(MaxData.TrimLongString(contEntry.Parent.Value, 30)), "\r\n<br>"));

                }
                else
                {
                    // Any parent that is not a company is loaded and cast to Individual; the bold
                    // line is then the parent's company name followed by the parent's name, or the
                    // parent's name alone when the company name is empty.
                    Individual parentIndivid = (Individual)MaxData.getEntryByKey(TabDialog.abEntryAccess, contEntry.ParentKey.Value);
                    if (parentIndivid.CompanyName.Value != "")
                    {
                        fieldValue += MakeBold(new Common().StringWithEnd(Server.HtmlEncode(MaxData.TrimLongString(parentIndivid.CompanyName.Value, 30)), "\r\n<br>"));
                        fieldValue += new Common().StringWithEnd(Server.HtmlEncode(MaxData.TrimLongString(parentIndivid.FullName.Value, 30)), "\r\n<br>");
                    }
                    else
                    {
                        fieldValue += MakeBold(new Common().StringWithEnd(Server.HtmlEncode(MaxData.TrimLongString(parentIndivid.FullName.Value, 30)), "\r\n<br>"));
                    }
                }
            }
            else if (MaxData.IsDefaultEntry(CurrentEntry))
            {
                // Default entries show the full name twice, the second in bold, and skip the
                // 30-character trimming.
                DefaultEntry defEntry = (DefaultEntry)CurrentEntry;
                fieldValue = new Common().StringWithEnd(Server.HtmlEncode(defEntry.FullName.Value), "\r\n<br>");
                fieldValue += new Common().StringWithEnd(Server.HtmlEncode(defEntry.Position.Value), "\r\n<br>");
                fieldValue += MakeBold(new Common().StringWithEnd(Server.HtmlEncode(defEntry.FullName.Value), "\r\n<br>"));
            }

            lblName.Text = fieldValue;

            fieldValue = new Common().StringWithEnd(Server.HtmlEncode(MaxData.TrimLongString((CurrentEntry.CurrentAddress.AddressLine1.Value), 30)), "\r\n<br>");
            fieldValue += new Common().StringWithEnd(Server.HtmlEncode(MaxData.TrimLongString((CurrentEntry.CurrentAddress.AddressLine2.Value), 30)), "\r\n<br>");
            fieldValue += new Common().StringWithEnd(Server.HtmlEncode(MaxData.TrimLongString((CurrentEntry.CurrentAddress.City.Value), 30)), " ");
            fieldValue += new Common().StringWithEnd(Server.HtmlEncode(MaxData.TrimLongString((CurrentEntry.CurrentAddress.StateProvince.Value), 30)), " ");
            fieldValue += new Common().StringWithEnd(Server.HtmlEncode(MaxData.TrimLongString((CurrentEntry.CurrentAddress.ZipCode.Value), 30)), "\r\n<br>");
            fieldValue += new Common().StringWithEnd(Server.HtmlEncode(MaxData.TrimLongString((CurrentEntry.CurrentAddress.Country.Value), 30)), "\r\n<br>");

            lblAddress.Text = fieldValue;

        }

        //
        // Refresh View:Phone numbers and e-mail addresses
        //
        private void OtherInfo_View()
        {
            string fieldValue = "";
            // Four wrapper lookups, dereferenced below through DisplayValue, so udfDefList must
            // contain wrappers for these UdfManager IDs.
            Em1 = Valraria.Employee.UdfManager.GetMyUdfByID(udfDefList, Valraria.Employee.UdfManager.UDFID_EMAIL_ADDRESS);
            webSite = Valraria.Employee.UdfManager.GetMyUdfByID(udfDefList, Valraria.Employee.UdfManager.UDFID_WEB_SITE);
            Em2 = Valraria.Employee.UdfManager.GetMyUdfByID(udfDefList, Valraria.Employee.UdfManager.UDFID_EMAIL_ADDRESS2);
            Em3 = Valraria.Employee.UdfManager.GetMyUdfByID(udfDefList, Valraria.Employee.UdfManager.UDFID_EMAIL_ADDRESS3);

            //
            // First column: phone numbers
            //
            fieldValue = "<table width=\"100%\">";
            // PhoneLine returns an empty string for a row with no description, number or
            // extension, so blank rows add nothing to the table.
            fieldValue += PhoneLine(CurrentEntry.Phone1Description.Value, CurrentEntry.Phone1.Value, CurrentEntry.Phone1Extension.Value);
            fieldValue += PhoneLine(CurrentEntry.Phone2Description.Value, CurrentEntry.Phone2.Value, CurrentEntry.Phone2Extension.Value);
            fieldValue += PhoneLine(CurrentEntry.Phone3Description.Value, CurrentEntry.Phone3.Value, CurrentEntry.Phone3Extension.Value);
            fieldValue += PhoneLine(CurrentEntry.Phone4Description.Value, CurrentEntry.Phone4.Value, CurrentEntry.Phone4Extension.Value);
            fieldValue += "</table>";

            lblPhones.Text = fieldValue;

            //
            // Second column: E-mail addresses
            //
            fieldValue = "<table width=\"100%\">";
            // The first address is rendered with a bold description, the others plainly; the
            // web-site row comes last.
            fieldValue += EmailLineBold(CurrentEntry.EmailAddress1Description.Value, Em1.DisplayValue);
            fieldValue += EmailLine(CurrentEntry.EmailAddress2Description.Value, Em2.DisplayValue);
            fieldValue += EmailLine(CurrentEntry.EmailAddress3Description.Value, Em3.DisplayValue);
            fieldValue += WebsiteLine(webSite.DisplayValue);
            fieldValue += "</table>";

            lblEmails.Text = fieldValue;
        }

        //
        // Second View: Key Fields
        //
        private void KeyFields_View()
        {
            //hide only for Add Stock Ab Entry
            if (MaxData.IsDefaultEntry(TabDialog.CurrentEntry))
                return;

            Trace.Write("KeyFields_View start");

            StringBuilder strbldFieldValue = new StringBuilder("");
            UdfDefinitionList eList = null;
            // udfAccess_keyfield is the same object as eUdfAccess (it was declared with a null
            // initializer, so it is a reference type), so setting its culture here affects every
            // later eUdfAccess call too.
            UdfAccess udfAccess_keyfield = eUdfAccess;
            udfAccess_keyfield.SetObjectCulture(MaxData.GetPortalCultureString(this.Page));

            try
            {
                // A failed read alerts the message in the browser and leaves eList null.
                eList = udfAccess_keyfield.ReadKeyFieldList(ddKeyFields.SelectedValue);
            }
            catch (MxException e)
            {
                SessionVars.Alert(Page, "KeyFields_View() exception: " + e.ToString());
            }

            // The table is built when the list has rows or the dropdown has items; otherwise the
            // localized "no key fields" message is shown.
            if ((eList != null && eList.Count > 0) || (ddKeyFields != null && ddKeyFields.Items.Count > 0))
            {
                strbldFieldValue = strbldFieldValue.Append("<table class=\"section_inner_no_height\" >");

                foreach (UdfDefinition udfDef in eList)
                {
                    // checks for system udf
                    if (udfDef.TypeId < -800)
                    {
                        // Definitions below -800 display the entry's identification instead of a
                        // stored value.
                        strbldFieldValue = strbldFieldValue.Append(KeyFieldLine(udfDef, MaxData.GetIDentification(CurrentEntry)));
                        continue;
                    }

                    // Other definitions take their value from KfValues; a missing or non-string
                    // value becomes null, and KeyFieldLine HTML-encodes it.
                    strbldFieldValue = strbldFieldValue.Append(KeyFieldLine(udfDef, KfValues.Values[udfDef.Key] as string));
                }

                strbldFieldValue = strbldFieldValue.Append("</table>");
            }
            else
            {
                // The message is centred with padding inside a div.
                strbldFieldValue = strbldFieldValue.Append(String.Format("<div align=\"center\" style=\"padding:15px\">{0}</div>", m_StrResMgr.GetString(-1, "MSG_NO_KEY_FIELDS")));
            }

            lblKeyFields.Text = strbldFieldValue.ToString();
            Trace.Write("KeyFields_View end");
        }

        //
        //
        //
        private void ContactDetails_Both()
        {
            // The section header is the entry-type name followed by the localized word for
            // details; view and edit headers share it.
            string detailsLabel = MaxData.GetEntryTypeString(CurrentEntry, m_StrResMgr) + " " + m_StrResMgr.GetString(-1, "GEN_TXT_DETAILS");
            EntryDetailsSectionHeader.Text = detailsLabel;
            EntryDetailsEditSectionHeader.Text = detailsLabel;

            StringBuilder strbldFieldValue = new StringBuilder("");

            strbldFieldValue = strbldFieldValue.Append("<table class=\"section_inner\">");
            // This local hides the userAccess field for the rest of the method, so the
            // account-manager name below is looked up through a freshly created instance.
            Valraria.Data.UserAccess userAccess = TabDialog.Master.CreateUserAccess(TabDialog.LoginString);

            // Each of these system UDFs gets a view row, a bound edit field and the compact picker
            // style. Their .definition is dereferenced directly, so both IDs must resolve in
            // sysUdfDefList.
            MyUdf udfDoNotSolicit = Valraria.Employee.UdfManager.GetMyUdfByID(sysUdfDefList, 60031);
            strbldFieldValue = strbldFieldValue.Append(KeyFieldLine(udfDoNotSolicit.definition));
            BindField(labelDoNotSolicit, fieldDoNotSolicit, udfDoNotSolicit);
            FlattenUDFControl(labelDoNotSolicit, fieldDoNotSolicit, buttonDoNotSolicit, udfDoNotSolicit.definition);

            // Same three steps for the second system UDF; the order here fixes the order of its
            // row in the details table.
            MyUdf udfCategory = Valraria.Employee.UdfManager.GetMyUdfByID(sysUdfDefList, 60030);
            strbldFieldValue = strbldFieldValue.Append(KeyFieldLine(udfCategory.definition));
            BindField(labelCategory, fieldCategory, udfCategory);
            FlattenUDFControl(labelCategory, fieldCategory, buttonCategory, udfCategory.definition);

            // Contacts get a reports-to field and no account manager; other entries get territory
            // and account-manager fields instead.
            if (MaxData.IsContact(CurrentEntry))
            {
                //
                // ReportsTo
                //
                Contact currentEntryContact = (Contact)CurrentEntry;
                string ReportsToFriendlyVal = "";

                // getting report to name
                if (string.Compare(currentEntryContact.ReportsTo.Value, String.Empty) != 0)
                {
                    // The reports-to display name is looked up only when a key is stored, so an
                    // empty value shows an empty row rather than failing the lookup.
                    ReportsToFriendlyVal = MaxData.getEntryName(MaxData.getEntryByKey(TabDialog.abEntryAccess, currentEntryContact.ReportsTo.Value));
                }


                strbldFieldValue = strbldFieldValue.Append(KeyFieldLine(currentEntryContact.ReportsTo, ReportsToFriendlyVal));

                string ParentKey;

                //
                // If we are in a tab within a child entry's dialog,
                // then parent key is saved in TabDialog and hence,
                // it already exists, so we don't have to find it
                //
                if (TabDialog.ContactParentKey == null)
                {
                    // Inside a child entry's dialog the parent key is already on TabDialog, as the
                    // note above says; otherwise it is searched for.
                    ParentKey = MaxData.findParentKeyOfContact(TabDialog.abEntryAccess, currentEntryContact);
                }
                else
                {
                    ParentKey = TabDialog.ContactParentKey;
                }


                // All contacts of the parent feed the reports-to list, and BindContactsList leaves
                // the current contact out.
                AbEntryList contactList = TabDialog.abEntryAccess.ReadContactList(ParentKey); ;
                BindContactsList(labelReportsTo, fieldReportsTo, currentEntryContact.ReportsTo, contactList);
                panelReportsTo.Visible = true;

                // Account manager is hidden for contacts.
                panelAccManager.Visible = false;
            }
            else
            {

                panelReportsTo.Visible = false;

                panelAccManager.Visible = true;

                // The else branch covers every non-company entry, default entries included;
                // SaveEntry's cast (Individual)(DefaultEntry) shows a default entry is also an
                // Individual.
                MxString territoryField = null;
                MxInteger territoryStatus = null;

                if (MaxData.IsCompany(CurrentEntry))
                {
                    territoryField = ((Company)CurrentEntry).Territory;
                    territoryStatus = ((Company)CurrentEntry).TerritoryStatus;
                }
                else
                {
                    territoryField = ((Individual)CurrentEntry).Territory;
                    territoryStatus = ((Individual)CurrentEntry).TerritoryStatus;
                }

                // Territory view rows and dropdowns appear only when the edition supports
                // territory management; otherwise the two territory rows are hidden.
                if (Editions.isTerritoryManagementAvailable(Session))
                {
                    // Default entries get no territory view rows but still get the bound
                    // dropdowns.
                    if (!MaxData.IsDefaultEntry(CurrentEntry))
                    {
                        TerritoryAccess territoryAccess = TabDialog.Master.CreateTerritoryAccess(TabDialog.LoginString);

                        strbldFieldValue = strbldFieldValue.Append(KeyFieldLine(territoryField, MaxData.GetTerritoryDisplayNameByKey(territoryAccess, territoryField.Value)));
                        strbldFieldValue = strbldFieldValue.Append(KeyFieldLine(territoryStatus, Valraria.Data.Territory.GetTerritoryStatusString(territoryStatus.ToString())));
                    }
                    BindTerrStatusDropDown(labelTerritoryStatus, fieldTerritoryStatus, territoryStatus, true);
                    BindDropDown(labelTerritory, fieldTerritory, territoryField, true);

                    // Reasserts the disabled state and applies the input style after binding.
                    fieldTerritoryStatus.Enabled = false; // disable territory status dropdown
                    fieldTerritoryStatus.CssClass = InputCssClass;
                }
                else
                {
                    // hiding territory stuff when not supported; attempt to hide first checkbox row
                    this.TerritoryRelatedFunctions1.Visible = false;
                    this.TerritoryRelatedFunctions2.Visible = false;
                }

                // The view shows the account manager by display name, except for default entries.
                if (!MaxData.IsDefaultEntry(CurrentEntry))
                {

                    strbldFieldValue = strbldFieldValue.Append(KeyFieldLine(CurrentEntry.AccountManager, MaxData.GetUserDisplayNameByKey(this.Page, userAccess, CurrentEntry.AccountManager.Value)));
                }

                // The account-manager dropdown is bound only in Edit mode; in View mode it keeps
                // whatever it last held.
                if (this.TabDialog.Mode == MaxTabbedDialogMode.Edit)
                {
                    BindDropDown(labelAccManager, fieldAccManager, CurrentEntry.AccountManager, true);
                }
            }

            // Rights are read for the current entry key. For a new entry without rights, the
            // current user's default-entry rights are used instead.
            EntityRightsAccess era = TabDialog.Master.CreateEntityRightsAccess(TabDialog.LoginString);
            EntityRights rights = era.Read(TabDialog.CurrentEntryKey);

            if (rights == null && IsInsertMode())
                rights = era.Read(DefaultEntry.GetDefaultEntryKey(TabDialog.CurrentUser.Key));

            // As a last fallback a fresh rights object gets a single full-access member built from
            // the id "*".
            if (rights == null)
            {
                rights = new EntityRights();
                rights.AddFullAccessMember(User.GetUserKeyFromId("*"));
            }

            // Member key list strings; they seed the hidden fields and, when the entry is marked
            // <MULTI>, become the value of the "Multiple" item.
            string fullMemberKeyStr = rights.GetFullAccessMemberListStr();
            string readMemberKeyStr = rights.GetReadAccessMemberListStr();

            DecorateLabel(labelFullAccess, this.CurrentEntry.Owner);
            DecorateLabel(labelReadAccess, this.CurrentEntry.ReadAccess);

            string fullNameStr = EntityRightsHelper.GetMemberNameListStr(fullMemberKeyStr);
            string readNameStr = EntityRightsHelper.GetMemberNameListStr(readMemberKeyStr);

            // In the view both member name lists are trimmed to 18 characters, while KeyFieldRow
            // keeps the full text in the title.
            strbldFieldValue = strbldFieldValue.Append(KeyFieldLine(this.CurrentEntry.Owner, fullNameStr, 18));

            strbldFieldValue = strbldFieldValue.Append(KeyFieldLine(this.CurrentEntry.ReadAccess, readNameStr, 18));

            if (this.TabDialog.Mode == MaxTabbedDialogMode.Edit)
            {

                // Because && binds tighter than ||, this reads (both hidden strings empty) or
                // postback. On a first load they are seeded only when empty; on any postback
                // reaching here they are overwritten with the stored rights.
                if (string.IsNullOrEmpty(hidReadAccessStr.Value) && string.IsNullOrEmpty(hidFullAccessStr.Value) || IsPostBack)
                {
                    this.hidFullAccessStr.Value = fullMemberKeyStr;
                    this.hidReadAccessStr.Value = readMemberKeyStr;
                }

                // With advanced security the text boxes show the names for whatever member keys
                // the hidden fields now hold.
                if (this.IsAdvancedSecurityAvailable())
                {
                    fullNameStr = EntityRightsHelper.GetMemberNameListStr(this.hidFullAccessStr.Value);
                    readNameStr = EntityRightsHelper.GetMemberNameListStr(this.hidReadAccessStr.Value);

                    this.txtFullAccess.Text = fullNameStr;
                    this.txtReadAccess.Text = readNameStr;
                }
                else
                {
                    // Without advanced security the owner and read-access dropdowns are bound
                    // without an empty item, then patched for the <MULTI> case and the insert
                    // defaults.
                    BindDropDown(labelFullAccess, ddlFullAccess, CurrentEntry.Owner, false);

                    // For <MULTI>, a "Multiple" item valued with the whole member key list is
                    // inserted and selected. Its index is 1 when the first item has an empty
                    // value, else 0; for items ["", A] it goes to index 1.
                    if (String.Compare(User.GetUserIdFromKey(CurrentEntry.Owner.Value), "<MULTI>", true) == 0)
                    {
                        // Handle MULTI case
                        int nTestIndex = (ddlFullAccess.Items.Count > 0 ? (ddlFullAccess.Items[0].Value.Length <= 0 ? 1 : 0) : 0);
                        ddlFullAccess.Items.Insert(nTestIndex, new ListItem(m_StrResMgr.GetString(-1, "GEN_Multiple"), fullMemberKeyStr));

                        ddlFullAccess.SelectedIndex = nTestIndex;
                    }

                    // Both the change handler and a startup call run controlReadAccess, so the
                    // read-access dropdown is adjusted on load as well as on every change.
                    string fullAccessRef = "controlReadAccess();";
                    ddlFullAccess.Attributes.Add("onchange", fullAccessRef);
                    Page.RegisterStartupScript("controlReadAccess", SessionVars.ScriptEnclose(fullAccessRef));

                    BindDropDown(labelReadAccess, ddlReadAccess, CurrentEntry.ReadAccess, false);
                    if (String.Compare(User.GetUserIdFromKey(CurrentEntry.ReadAccess.Value), "<MULTI>", true) == 0)
                    {
                        // Handle MULTI case
                        int nTestIndex = (ddlReadAccess.Items.Count > 0 ? (ddlReadAccess.Items[0].Value.Length <= 0 ? 1 : 0) : 0);
                        ddlReadAccess.Items.Insert(nTestIndex, new ListItem(m_StrResMgr.GetString(-1, "GEN_Multiple"), readMemberKeyStr));

                        ddlReadAccess.SelectedIndex = nTestIndex;
                    }

                    // New entries of users without the public-entries right default both dropdowns
                    // to themselves; the current user's key must be among the items or the
                    // assignment throws.
                    if (this.IsInsertMode())
                    {
                        if (!TabDialog.CurrentUser.Rights.AllowPublicEntries.Value)
                        {
                            ddlFullAccess.SelectedValue = this.TabDialog.CurrentUser.Key;
                            ddlReadAccess.SelectedValue = this.TabDialog.CurrentUser.Key;
                        }

                        // New contacts then reselect each dropdown from the entry's own values
                        // through SetSelectedValue, with Owner and ReadAccess swapped between the
                        // two calls.
                        if (MaxData.IsContact(CurrentEntry))
                        {
                            this.SetSelectedValue(this.ddlFullAccess, this.CurrentEntry.Owner.Value, this.CurrentEntry.ReadAccess.Value, this.TabDialog.CurrentUser.Key);// Begin - AS
                            this.SetSelectedValue(this.ddlReadAccess, this.CurrentEntry.ReadAccess.Value, this.CurrentEntry.Owner.Value, this.TabDialog.CurrentUser.Key);// Begin - AS
                        }
                    }

                    //
                    // If read access value is not valid, set it to MULTI
                    //
                    if (ObjectType.GetObjectType(this.ddlReadAccess.SelectedValue) == ObjectType.Group
                        && !this.groupAccess.IsMemberOf(this.ddlReadAccess.SelectedValue, this.TabDialog.CurrentUser.Key))
                    {
                        // A selected group that does not include the current user locks the
                        // read-access dropdown, restyles it and tells client script through
                        // hidRAStatus.
                        ddlReadAccess.Enabled = false;
                        ddlReadAccess.CssClass = "toolbar_entry_white";
                        hidRAStatus.Value = "disabled";
                    }
                    else
                    {
                        hidRAStatus.Value = "";
                    }

                    //
                    // if Full access value is not valid, set it to MULTI
                    if (ObjectType.GetObjectType(this.ddlFullAccess.SelectedValue) == ObjectType.Group
                        && !this.groupAccess.IsMemberOf(this.ddlFullAccess.SelectedValue, this.TabDialog.CurrentUser.Key))
                    {
                        // The same group test locks the full-access dropdown, without a status
                        // field.
                        ddlFullAccess.Enabled = false;
                        ddlFullAccess.CssClass = "toolbar_entry_white";
                    }

                    //
                    //  if AllowPrivateEntries right is not enabled.
                    //
                    if (!TabDialog.CurrentUser.Rights.AllowPrivateEntries.Value)
                    {
                        // Without the private-entries right both dropdowns are locked, whatever
                        // the checks above decided.
                        ddlFullAccess.Enabled = false;
                        ddlReadAccess.Enabled = false;
                    }
                }
            }

            // Both access text boxes get the compact picker style and the full member names as
            // tooltip, even when they are hidden in dropdown mode.
            FlattenAccessControl(labelFullAccess, this.txtFullAccess, this.btnFullAccess, fullNameStr);
            FlattenAccessControl(labelReadAccess, this.txtReadAccess, this.btnReadAccess, readNameStr);

            string partnerFieldLabel = m_StrResMgr.GetString(-1, "GEN_TXT_PARTNER");
            string partner = "";
            Hashtable associatedLists = new Hashtable();

            AbEntryList partnerList;
            // While a new entry is being inserted from a default entry, partners come from the
            // default entry, so the new entry starts with the same partner; otherwise they come
            // from the entry itself.
            if (TabDialog.DefaultEntry != null)
            {
                //Disregard the possibility of multiple partners
                if ((TabDialog.CurrentNewEntryMode == MaxTabbedAbDialogNewEntryMode.InsertNew)
                    || (TabDialog.CurrentNewEntryMode == MaxTabbedAbDialogNewEntryMode.InsertCopy)
                    || (TabDialog.CurrentNewEntryMode == MaxTabbedAbDialogNewEntryMode.InsertCopyFieldsOnly)
                    || (TabDialog.CurrentNewEntryMode == MaxTabbedAbDialogNewEntryMode.InsertCopyFullPartial))
                {
                    partnerList = TabDialog.abEntryAccess.ReadPartnerList(TabDialog.DefaultEntry, ref associatedLists);
                }
                else
                {
                    partnerList = TabDialog.abEntryAccess.ReadPartnerList(CurrentEntry, ref associatedLists);
                }
            }
            else
            {
                partnerList = TabDialog.abEntryAccess.ReadPartnerList(CurrentEntry, ref associatedLists);
            }

            // An empty hidden field takes the first partner in the list, storing both its name and
            // its key.
            if (fieldPartnerHidden.Value == string.Empty)
            {
                //Disregard the possibility of multiple partners
                if ((partnerList.Count > 0) && (partner == ""))
                {
                    partner = MaxData.getEntryName(partnerList[0]);

                    fieldPartnerHidden.Value = partnerList[0].Key;
                }
            }
            else
            {
                if (partnerList.Count > 0)
                {
                    // A pending removal key has its REMOVE_ prefix stripped, so the hidden field
                    // holds a plain key again and the partner's name is looked up from it.
                    if (fieldPartnerHidden.Value.StartsWith("REMOVE_"))
                    {
                        fieldPartnerHidden.Value = fieldPartnerHidden.Value.Substring(7);
                    }
                    partner = MaxData.getEntryName(MaxData.getEntryByKey(TabDialog.abEntryAccess, fieldPartnerHidden.Value));
                }
            }


            strbldFieldValue = strbldFieldValue.Append(KeyFieldLine(partnerFieldLabel, partner));

            BindField(labelPartner, fieldPartner, new MxField());
            FlattenUDFControl(labelPartner, fieldPartner, buttonPartner, null);

            // The picker opens with the encoded entry key and copies a non-empty result into the
            // hidden field, returning true so buttonPartner_Click runs. The doubled braces are
            // string.Format escapes that become single braces in the script.
            buttonPartner.Attributes.Add("onclick", string.Format(
				"var res=openPartnerPicker('{1}');if ( typeof(res)!='undefined' && res !='') {{document.getElementById(\"{0}\").value = res;return true;}} return false;",
				fieldPartnerHidden.ClientID,
				Server.UrlEncode(CurrentEntry.Key)));

            labelPartner.Text = partnerFieldLabel + ":";
            fieldPartner.Text = partner;

            // The partner label gets the asterisk only for mandatory partners of non-default
            // entries, matching the check in SaveEntry.
            if (CurrentEntry.IsPartnerFieldMandatory && !MaxData.IsDefaultEntry(TabDialog.CurrentEntry))
            {
                MarkLabelAsMandatory(labelPartner);
            }

            if (!MaxData.IsDefaultEntry(CurrentEntry))
            {
                // In view mode LeadCheckBoxCode returns a span reading Yes when LeadStatus is 1
                // and No otherwise.
                strbldFieldValue = strbldFieldValue.Append(KeyFieldLine(CurrentEntry.LeadStatus, LeadCheckBoxCode(CurrentEntry, true)));
                // The throwaway TextBox lets BindField style and mark the lead label without
                // touching a real input.
                BindField(labelLead, new TextBox(), CurrentEntry.LeadStatus);
                // Relies on LeadStatus being 0 or 1, matching the two items; ListControl rejects
                // an index outside -1 to Count-1.
                fieldLead.SelectedIndex = CurrentEntry.LeadStatus.Value;
                LeadFieldSection.Visible = true;
            }
            else
            {
                LeadFieldSection.Visible = false;
            }

            // Lead status UDFs
            MyUdf udfLeadStatus = Valraria.Employee.UdfManager.GetMyUdfByID(udfDefList, 57998);
            // The lead-status UDF (ID 57998) gets a view row only when it has a field key, while
            // binding and the picker style below always run; both helpers accept a null
            // definition.
            if (udfLeadStatus != null && udfLeadStatus.FieldKey != null)
            {
                strbldFieldValue = strbldFieldValue.Append(KeyFieldLine(udfLeadStatus.definition));
            }
            BindField(labelLeadStatus, fieldLeadStatus, udfLeadStatus);
            FlattenUDFControl(labelLeadStatus, fieldLeadStatus, buttonLeadStatus, udfLeadStatus.definition);
            // Max Exchange Distribution
            MyUdf udfMaxExchDist = Valraria.Employee.UdfManager.GetMyUdfByID(sysUdfDefList, Valraria.Employee.UdfManager.UDFID_MAX_EXCHANGE);

            // The distribution UDF appears only for non-contacts whose UDF has a field key;
            // otherwise its controls are hidden.
            if (!MaxData.IsContact(CurrentEntry) && udfMaxExchDist != null && udfMaxExchDist.FieldKey != null)
            {
                strbldFieldValue = strbldFieldValue.Append(KeyFieldLine(udfMaxExchDist.definition));
            }
            if (!MaxData.IsContact(CurrentEntry) && udfMaxExchDist != null && udfMaxExchDist.FieldKey != null)
            {
                BindField(labelMaxExchDist, fieldMaxExchDist, udfMaxExchDist);
                FlattenUDFControl(labelMaxExchDist, fieldMaxExchDist, buttonMaxExchDist, udfMaxExchDist.definition);
                // Without the AllowModifyDistributionField right, a new entry hides the field
                // completely, while an existing one shows it read-only at 130px with no picker
                // button.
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
                        fieldMaxExchDist.Width = Unit.Pixel(130);
                    }
                }
                else
                {
                    // must reset any disabled properties if user got a right
                    labelMaxExchDist.Visible = true;
                    buttonMaxExchDist.Visible = true;
                    fieldMaxExchDist.Visible = true;

                }
            }
            else
            {
                labelMaxExchDist.Visible = false;
                buttonMaxExchDist.Visible = false;
                fieldMaxExchDist.Visible = false;
            }
            // Closes the details table; every view row above was appended in display order.
            strbldFieldValue = strbldFieldValue.Append("</table>");
            lblContactDetails.Text = strbldFieldValue.ToString();

            //
            // Fixed height of the details area for default entries
            //
            if (MaxData.IsDefaultEntry(CurrentEntry))
            {
                // Default entries get a fixed 120px details height.
                detailsWrapper.Style["height"] = "120px";
            }

        }

        /// <summary>
        /// Chooses an access dropdown's selection for a new contact, in order: the first value if
        /// listed; the current user if that value is empty and public entries are not allowed; the
        /// second value if listed; the Public item when allowed; otherwise the current user.
        /// Contains matches an item only when both its text is Public and its value is empty.
        /// </summary>
        private void SetSelectedValue(DropDownList ddl, string currentEntryFA, string currentEntryRA, string currentUserKey)
        {
            //do nothing
            if (ddl == null)
                return;

            //if current entry's Full Access is already listed, select it
            if (ddl.Items.FindByValue(currentEntryFA) != null)
                ddl.SelectedValue = currentEntryFA;
            else if (currentEntryFA == "" && !TabDialog.CurrentUser.Rights.AllowPublicEntries.Value)
                ddl.SelectedValue = currentUserKey;
            //if current entry's Read Access is already listed, select it
            else if (ddl.Items.FindByValue(currentEntryRA) != null)
                ddl.SelectedValue = currentEntryRA;
            //if the current user has public entry right, select public
            else if (TabDialog.CurrentUser.Rights.AllowPublicEntries.Value &&
                ddl.Items.Contains(new ListItem("Public", "")))
                ddl.SelectedIndex = ddl.Items.IndexOf(new ListItem("Public", ""));
            // set to current user
            else
                ddl.SelectedValue = currentUserKey;
        }

        //
        // NAME & ADDRESS
        //

        private void NameAndAddress_Edit()
        {
            // Attach mailing address dialog boxing...
            this.buttonAddress.Attributes.Add("onclick", "return openMailingAddresses('" + Server.UrlEncode(CurrentEntry.Key) + "')");
            // The address picker is enabled for every entry type except default entries, which
            // turn it off below.
            this.buttonAddress.Enabled = true;

            // Company shows only the company part; Individual and default entries show both parts;
            // Contact shows only the name part.
            if (this.CurrentEntry.GetType().Name.IndexOf("Company") > -1)
            {
                this.panelEditNamePart.Visible = false;
                this.panelEditCompanyPart.Visible = true;

                Company comEntry = (Company)CurrentEntry;
                this.BindField(labelCompanyName, fieldCompanyName, comEntry.CompanyName);
            }
            else if (this.CurrentEntry.GetType().Name.IndexOf("Individual") > -1)
            {
                this.panelEditNamePart.Visible = true;
                this.panelEditCompanyPart.Visible = true;

                Individual indEntry = (Individual)CurrentEntry;
                BindDropDown(labelTitle, fieldTitleCmb, indEntry.MrMs, false);
                this.BindField(labelFirstName, fieldFirstName, indEntry.FirstName);
                this.BindField(labelMiddleName, fieldMiddleName, indEntry.MiddleName);
                this.BindField(labelLastName, fieldLastName, indEntry.LastName);

                BindDropDown(labelPosition, fieldPositionCmb, indEntry.Position, false);
                BindDropDown(labelSalutation, fieldSalutationCmb, indEntry.Salutation, false);

                this.BindField(labelCompanyName, fieldCompanyName, indEntry.CompanyName);
            }
            else if (this.CurrentEntry.GetType().Name.IndexOf("Contact") > -1)
            {
                this.panelEditNamePart.Visible = true;
                this.panelEditCompanyPart.Visible = false;

                Contact contEntry = (Contact)CurrentEntry;
                BindDropDown(labelTitle, fieldTitleCmb, contEntry.MrMs, false);
                this.BindField(labelFirstName, fieldFirstName, contEntry.FirstName);
                this.BindField(labelMiddleName, fieldMiddleName, contEntry.MiddleName);
                this.BindField(labelLastName, fieldLastName, contEntry.LastName);

                this.BindDropDown(labelPosition, fieldPositionCmb, contEntry.Position, false);
                BindDropDown(labelSalutation, fieldSalutationCmb, contEntry.Salutation, false);

                // Contacts bind their address fields here because the generic address block below
                // skips the Contact type.
                BindField(labelAddress1, fieldAddress1, CurrentEntry.CurrentAddress.AddressLine1);
                BindField(labelAddress2, fieldAddress2, CurrentEntry.CurrentAddress.AddressLine2);

                BindDropDown(labelCity, fieldCityCmb, CurrentEntry.CurrentAddress.City, false);
                BindDropDown(labelState, fieldStateCmb, CurrentEntry.CurrentAddress.StateProvince, false);

                this.BindField(labelZip, fieldZip, CurrentEntry.CurrentAddress.ZipCode);
                BindDropDown(labelCountry, fieldCountryCmb, CurrentEntry.CurrentAddress.Country, false);
            }
            else if (this.CurrentEntry.GetType().Name.IndexOf("DefaultEntry") > -1)
            {
                this.panelEditNamePart.Visible = true;
                this.panelEditCompanyPart.Visible = true;
                DefaultEntry CurrEntry = (DefaultEntry)CurrentEntry;
                BindDropDown(labelTitle, fieldTitleCmb, CurrEntry.MrMs, false);
                this.BindField(labelFirstName, fieldFirstName, CurrEntry.FirstName);
                this.BindField(labelMiddleName, fieldMiddleName, CurrEntry.MiddleName);
                this.BindField(labelLastName, fieldLastName, CurrEntry.LastName);

                this.BindDropDown(labelPosition, fieldPositionCmb, CurrEntry.Position, false);
                BindDropDown(labelSalutation, fieldSalutationCmb, CurrEntry.Salutation, false);

                this.BindField(labelCompanyName, fieldCompanyName, CurrEntry.CompanyName);
                this.buttonAddress.Enabled = false;
            }

            // Department and division are bound for every entry type.
            BindDropDown(labelDepartment, fieldDepartmentCmb, CurrentEntry.Department, false);
            BindDropDown(labelDivision, fieldDivisionCmb, CurrentEntry.Division, false);


            //
            // HACK:
            // Contact address cannot be modified in Contact dialog.
            //
            if (!this.CurrentEntry.GetType().Name.Equals("Contact"))
            {
                //
                // Address
                //
                BindField(labelAddress1, fieldAddress1, CurrentEntry.CurrentAddress.AddressLine1);
                // Non-contacts bind their address fields here, so every entry type ends with the
                // address controls bound exactly once.
                BindField(labelAddress2, fieldAddress2, CurrentEntry.CurrentAddress.AddressLine2);

                BindDropDown(labelCity, fieldCityCmb, CurrentEntry.CurrentAddress.City, false);

                BindDropDown(labelState, fieldStateCmb, CurrentEntry.CurrentAddress.StateProvince, false);

                this.BindField(labelZip, fieldZip, CurrentEntry.CurrentAddress.ZipCode);

                BindDropDown(labelCountry, fieldCountryCmb, CurrentEntry.CurrentAddress.Country, false);
            }
            // The six texts are joined without separators; for example 1 Main, empty, Town, ST,
            // 12345, US gives "1 MainTownST12345US". It must follow the binding so it captures the
            // stored values.
            this.maOldAddress.Value = fieldAddress1.Text + fieldAddress2.Text + fieldCityCmb.Text + fieldStateCmb.Text + fieldZip.Text + fieldCountryCmb.Text;
            // The entry object itself is stored in session under CurrentEntryForMA for other pages
            // to read.
            Session["CurrentEntryForMA"] = CurrentEntry;
        }

        //
        // E-MAILS & PHONE NUMBERS
        //

        private void OtherInfo_Edit()
        {
            // The default e-mail picker gets this control's client ID and the encoded entry key;
            // buttonEmails_Click applies its choice on postback.
            this.buttonEmails.Attributes.Add("onclick", "return openDefaultEmail('" + this.ClientID + "','" + Server.UrlEncode(CurrentEntry.Key) + "')");

            // Re-fetched from udfDefList so these fields refer to the wrappers of the list just
            // prepared.
            Em1 = Valraria.Employee.UdfManager.GetMyUdfByID(udfDefList, Valraria.Employee.UdfManager.UDFID_EMAIL_ADDRESS);
            webSite = Valraria.Employee.UdfManager.GetMyUdfByID(udfDefList, Valraria.Employee.UdfManager.UDFID_WEB_SITE);
            Em2 = Valraria.Employee.UdfManager.GetMyUdfByID(udfDefList, Valraria.Employee.UdfManager.UDFID_EMAIL_ADDRESS2);
            Em3 = Valraria.Employee.UdfManager.GetMyUdfByID(udfDefList, Valraria.Employee.UdfManager.UDFID_EMAIL_ADDRESS3);

            // Labels are passed as null, so BindField only styles, fills and sizes these text
            // boxes.
            BindField(null, fieldPhone1Description, CurrentEntry.Phone1Description);
            BindField(null, fieldPhone2Description, CurrentEntry.Phone2Description);
            BindField(null, fieldPhone3Description, CurrentEntry.Phone3Description);
            BindField(null, fieldPhone4Description, CurrentEntry.Phone4Description);

            // 
            // Phone1: Process NON-SSL post phone field returns lost value
            // due to an old and perhaps incorrect fix in the TextBox.Text getter.
            //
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

            // When fromEmail is "1", the e-mail stored in session prefills the first address
            // before it is bound.
            string fromEmail = Request["fromEmail"];
            if (fromEmail != null || fromEmail != "")
            {
                if (fromEmail == "1")
                {
                    if (Session["NewAbEntryEmail"] != null)
                        Em1.DisplayValue = Session["NewAbEntryEmail"].ToString();
                }
            }
            BindField(null, fieldEmail1, Em1);
            BindField(null, fieldEmail2, Em2);
            BindField(null, fieldEmail3, Em3);

            // Binding sets the website label from the UDF name; the next line replaces it with the
            // localized caption.
            BindField(labelWebsite, fieldWebsite, webSite);
            // Replacing the text drops any asterisk BindField added; MarkIfMandatory(labelWebsite,
            // webSite) further down adds it back, so that call must stay after this line.
            labelWebsite.Text = this.m_StrResMgr.GetString(-1, "FLD_AB_WEBSITE") + ":";

            //
            // Mark fields as mandatory with red asterik...
            //
            MarkIfMandatory(fieldPhone1, labelPhone1Description, CurrentEntry.Phone1);
            MarkIfMandatory(fieldPhone2, labelPhone2Description, CurrentEntry.Phone2);
            MarkIfMandatory(fieldPhone3, labelPhone3Description, CurrentEntry.Phone3);
            MarkIfMandatory(fieldPhone4, labelPhone4Description, CurrentEntry.Phone4);

            // Extension and description calls reuse each row's description label, so the same
            // label receives the marker whichever of number, extension or description is
            // mandatory.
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

            // These append to the e-mail and website labels, which already hold their text at this
            // point.
            MarkIfMandatory(labelWebsite, webSite);
            MarkIfMandatory(labelEmail1, Em1);
            MarkIfMandatory(labelEmail2, Em2);
            MarkIfMandatory(labelEmail3, Em3);
        }


        //
        // KeyFields Edit
        //
        private void KeyFields_Edit()
        {
            //hide only for Add Stock Ab Entry
            if (MaxData.IsDefaultEntry(TabDialog.CurrentEntry))
                return;

            // Whatever visibility is set here, the panel's final state is decided after the
            // key-field list has been read.
            this.panelKeyFieldsEdit.Visible = true;

            UdfDefinitionList eList = null;
            UdfAccess udfAccess_keyfield = eUdfAccess;
            udfAccess_keyfield.SetObjectCulture(MaxData.GetPortalCultureString(this.Page));

            Label fieldLabel;
            TextBox fieldValue;
            Button fieldButton;

            this.panelKeyFieldsEdit.Visible = false;
            // Every slot is blanked and loses its handlers, so a list shorter than a previous one
            // leaves no stale values or click behaviour in unused slots.
            for (int idx = 0; idx < MAX_KEY_FIELDS; ++idx)
            {
                fieldLabel = (Label)this.panelKeyFieldsEdit.FindControl("kudfLabel" + idx);
                fieldValue = (TextBox)this.panelKeyFieldsEdit.FindControl("kudf" + idx + "fld");
                fieldButton = (Button)this.panelKeyFieldsEdit.FindControl("kudf" + idx + "btn");
                fieldLabel.Text = " ";
                fieldLabel.Attributes.Remove("onclick");
                fieldValue.Text = " ";
                fieldValue.Attributes.Remove("onfocus");
            }

            try
            {
                // Reads the definitions in the key-field list chosen in the edit dropdown.
                eList = udfAccess_keyfield.ReadKeyFieldList(ddEditKeyFields.SelectedValue);

                int idx = 0;
                // Definitions fill slots 0, 1, 2 and so on in list order; idx counts the filled
                // slots.
                if ((eList != null && eList.Count > 0) || (ddEditKeyFields != null && ddEditKeyFields.Items.Count > 0))
                {
                    this.panelKeyFieldsEdit.Visible = true;
                    MyUdf field;
                    foreach (UdfDefinition udfDef in eList)
                    {
                        fieldLabel = (Label)this.panelKeyFieldsEdit.FindControl("kudfLabel" + idx);
                        fieldValue = (TextBox)this.panelKeyFieldsEdit.FindControl("kudf" + idx + "fld");
                        fieldButton = (Button)this.panelKeyFieldsEdit.FindControl("kudf" + idx + "btn");

                        field = new MyUdf(udfDef);

                        // Definitions below -800 show the entry's identification, and their picker
                        // is disabled because the value is not edited.
                        if (udfDef.TypeId < -800)
                        {
                            // If double-clicking on DefaultEntry: UdfOwnerKey is not GeneralizeKey(currentEntryKey)
                            field.DisplayValue = MaxData.GetIDentification(CurrentEntry);
                            fieldButton.Enabled = false;
                        }
                        else
                        {
                            // Other slots take their value from KfValues; definitions flagged with
                            // bit 4 (the same bit SaveOneUDF treats as delete) show empty.
                            field.DisplayValue = KfValues.Values[udfDef.Key] as string;

                            // Empty any read-only fields...
                            if ((udfDef.UserInt & 4) > 0) field.DisplayValue = "";
                        }

                        BindField(fieldLabel, fieldValue, field);
                        FlattenUDFControl(fieldLabel, fieldValue, fieldButton, udfDef);
                        // The readonly attribute keeps the value from being typed in, so it
                        // changes only through the picker dialogs.
                        fieldValue.Attributes["readonly"] = "readonly";
                        fieldLabel.Visible = true;
                        fieldValue.Visible = true;
                        fieldButton.Visible = true;
                        ++idx;
                    }
                }
                else
                {
                    this.labelEditKeyFields.Text = String.Format("<div align=\"center\" style=\"padding:15px\">{0}</div>", m_StrResMgr.GetString(-1, "MSG_NO_KEY_FIELDS"));
                    this.panelKeyFieldsEdit.Visible = false;
                }

                // The filled-slot count goes to client script; it stays 0 when no list is shown.
                NumberOfKUDFsToShow.Value = idx.ToString();
            }
            catch (Exception e)
            {
                SessionVars.Alert(Page, "KeyFields_Edit() exception: " + e.ToString());
            }
        }

        /// <summary>
        /// CSS class applied to every bound input and dropdown in this class.
        /// </summary>
        private const string InputCssClass = "toolbar_entry_bigger";

        /// <summary>
        /// Gives a label/text box/button triple the compact picker style: the button stays hidden
        /// until showUdfBtn reveals it when the box gets focus or the label is clicked. With a
        /// definition, a DataType 0 multi-select opens ShowTableUDFValue and anything else
        /// ShowSimpleUDFValue; for example DataType 0 with SingleSelect true uses the simple
        /// dialog.
        /// </summary>
        private void FlattenUDFControl(Label kudfLabel, TextBox kudfField, Button kudfFieldButton, UdfDefinition definition)
        {
            kudfFieldButton.CssClass = "button";
            kudfFieldButton.Width = Unit.Pixel(20);
            kudfFieldButton.Height = Unit.Pixel(18);
            kudfFieldButton.Text = "...";
            kudfFieldButton.Attributes.Add("style", "display:none");

            string open_function = "";

            // Without a definition, as for the partner field, the button gets no click handler and
            // nothing is registered with AddUdfClientCode.
            if (definition != null)
            {
                if ((definition.DataType == 0) && (!definition.SingleSelect))
                {
                    open_function = string.Format("return ShowTableUDFValue('{0}', '{1}','edit','{2}');",
                        Server.UrlEncode(CurrentEntry.Key),
                        Server.UrlEncode(definition.Key),
                        kudfField.ClientID);
                }
                else
                {
                    open_function = string.Format("return ShowSimpleUDFValue('{0}', '{1}','edit','{2}');",
                        Server.UrlEncode(CurrentEntry.Key),
                        Server.UrlEncode(definition.Key),
                        kudfField.ClientID);
                }

                AddUdfClientCode(definition.Key, kudfField.ClientID);

                kudfFieldButton.Attributes.Add("onclick", open_function);
            }

            kudfField.Width = Unit.Pixel(110);
            // The focus script is built from the three client IDs, so these controls must already
            // sit in their naming container when this runs.
            kudfField.Attributes.Add("onfocus", string.Format("return showUdfBtn('{0}','{1}','{2}');",
                                kudfLabel.ClientID, kudfField.ClientID, kudfFieldButton.ClientID));
            kudfField.Attributes.Add("style", "border:none;background:white;cursor:hand;");
            // The label's click handler is a copy of the text box's focus script, read back from
            // the attributes set just above.
            kudfLabel.Attributes.Add("onclick", kudfField.Attributes["onfocus"]);
            kudfLabel.Width = Unit.Pixel(110);
            // The tooltip is the label text at this moment, including the colon and any asterisk
            // markup added by binding.
            kudfLabel.ToolTip = kudfLabel.Text;
        }

        private void FlattenAccessControl(Label accLabel, TextBox accTextBox, Button accButton)
        {
            FlattenAccessControl(accLabel, accTextBox, accButton, null);
        }

        /// <summary>
        /// Same compact style for the access editors, minus any dialog: the text box is always
        /// read-only and the optional tooltip carries the full member names.
        /// </summary>
        private void FlattenAccessControl(Label accLabel, TextBox accTextBox, Button accButton, string tooltip)
        {
            accButton.CssClass = "button";
            accButton.Width = Unit.Pixel(20);
            accButton.Height = Unit.Pixel(18);
            accButton.Text = "...";
            accButton.Attributes.Add("style", "display:none");

            accTextBox.Width = Unit.Pixel(110);
            accTextBox.Attributes.Add("onfocus", string.Format("return showUdfBtn('{0}','{1}','{2}');",
                                accLabel.ClientID, accTextBox.ClientID, accButton.ClientID));

            if (tooltip != null)
            {
                accTextBox.ToolTip = tooltip;
            }

            accTextBox.Attributes.Add("style", "border:none;background:white;cursor:hand;");
            accLabel.Attributes.Add("onclick", accTextBox.Attributes["onfocus"]);
            // Read-only in every mode, so the access text can only change through the picker.
            accTextBox.Attributes.Add("readonly", "readonly");

            accLabel.ToolTip = accLabel.Text;
        }

        /// <summary>
        /// Appends one _auc call with the key HTML-encoded and the element ID as given; for example
        /// key abc and ID x_kudf0fld give _auc("abc","x_kudf0fld");.
        /// </summary>
        private void AddUdfClientCode(string key, string id)
        {
            g_sUdfClientCode = g_sUdfClientCode.Append(String.Format("_auc(\"{0}\",\"{1}\");",
                Server.HtmlEncode(key), id));
        }

        //
        //
        private void FillKeyFieldDropdown()
        {
            // Default entries hide the edit key-field picker and panel and return before the
            // dropdowns are touched.
            if (MaxData.IsDefaultEntry(TabDialog.CurrentEntry))
            {
                this.lblEditKeyFieldsLabel.Visible = false;
                this.ddEditKeyFields.Visible = false;
                this.panelKeyFieldsEdit.Visible = false;

                return;
            }

            Trace.Write("FillKeyFieldDropdown Start");
            //
            // Flush current items from list box
            //
            ddKeyFields.Items.Clear();
            ddEditKeyFields.Items.Clear();

            //
            // read the list of key field dropdown lists for current user
            //
            OptionList ol = TabDialog.abEntryAccess.ReadKeyFieldListList(CurrentEntry);
            // Both dropdowns are cleared and bound to the same option list, so view and edit offer
            // identical choices.
            MaxData.BindOptionList(ddKeyFields, ol);
            MaxData.BindOptionList(ddEditKeyFields, ol);

            //
            // Check saved session key for the last selected KUDF.
            // If it doesn't exist, set the saved session key to the
            // current one.
            //
            String keyFieldSelected = TabDialog.abEntryAccess.ReadKeyFieldSettings(CurrentEntry);
            // A saved selection for this entry is stored in session and selected in both
            // dropdowns.
            if (keyFieldSelected != null && keyFieldSelected != string.Empty)
            {
                Session["LastSelectedKeyFieldList"] = keyFieldSelected;
                try
                {
                    // When the page first loads, there is no selected value, 
                    // so if ddKeyFields.SelectedValue returns null, this may
                    // throw an exception
                    ListItem item;
                    // If the saved key is not among the items, FindByValue returns null and the
                    // next line throws; the empty catch then leaves both dropdowns on their
                    // default first item.
                    item = ddKeyFields.Items.FindByValue(keyFieldSelected);
                    item.Selected = true;
                    ddEditKeyFields.SelectedValue = keyFieldSelected;
                }
                catch
                {
                }
            }

            // The logged-in user comes from session. Users without the UdfRead right get both
            // key-field dropdowns and labels hidden through HideEmptyDropDownList.
            User loggedInUser = ((User)Session["loggedInUser"]);
            MaxContentControl.HideEmptyDropDownList(m_StrResMgr.GetString(-1, "GEN_ABOOK_KEY_FLD_FOR"), this.lblKeyFieldsLabel,
                (System.Web.UI.WebControls.ListControl)ddKeyFields, !loggedInUser.Rights.UdfRead.Value);

            MaxContentControl.HideEmptyDropDownList(m_StrResMgr.GetString(-1, "GEN_ABOOK_KEY_FLD_FOR"), this.lblEditKeyFieldsLabel,
                (System.Web.UI.WebControls.ListControl)ddEditKeyFields, !loggedInUser.Rights.UdfRead.Value);

            Trace.Write("FillKeyFieldDropdown End");
        }

        /// <summary>
        /// Do an action in each of the tabs.
        /// </summary>
        /// <param name="Action"></param>
        /// <returns></returns>
        public override bool DoAction(MaxActionEnum Action)
        {
            // Save returns false without calling base.DoAction when saving fails; every other
            // action, and a successful save, falls through to base.DoAction at the end.
            switch (Action)
            {
                case MaxActionEnum.Save:
                    // After a successful save, Close shuts the window directly instead of asking
                    // for confirmation.
                    if (SaveEntry())
                    {
                        TabDialog.ClearCloseButtonOnClick();
                        TabDialog.SetCloseButtonOnClick("window.close();", "");

                        //
                        // To force refresh UDF values, we need to check GlobalSetupIsDone,
                        // and reload UDFs
                        //
                        this.GlobalSetupIsDone = false;
                        // A changed dialog also sets ForceABRead in session.
                        if (TabDialog.Dirty)
                        {
                            Session["ForceABRead"] = true;
                        }

                        //
                        // Close dialog if saved default entry settings, because
                        // the refresh of this tab will show an error
                        //
                        if (MaxData.IsDefaultEntry(CurrentEntry))
                        {
                            // A saved default entry closes the dialog at once, as the note above
                            // explains.
                            TabDialog.Close();
                        }
                    }
                    else
                    {
                        //
                        // Not saved due to duplicates, error, etc...
                        // Switch back to edit mode on dupe error.
                        //
                        if (Session["dupeCheckAbEntryToTest"] == null)
                        {
                            // On a failed save with no pending duplicate check, the dialog returns
                            // to Edit mode with the panels, UDF iframe and buttons reset; a
                            // pending duplicate check leaves the mode as it is.
                            TabDialog.Mode = MaxTabbedDialogMode.Edit;

                            panelView.Visible = (TabDialog.Mode == MaxTabbedDialogMode.View);
                            panelEdit.Visible = (TabDialog.Mode == MaxTabbedDialogMode.Edit);

                            UDFsTab();
                            SetButtons();
                        }

                        // Returning here skips base.DoAction, so the base class never sees a
                        // failed save.
                        return false;
                    }
                    break;
                case MaxActionEnum.Close:
                    // Clear selected mailing address when the dialog is closed
                    Session.Remove("SELECTED_MA");

                    TabDialog.Close();
                    break;
                case MaxActionEnum.Refresh:
                    this.OnContentUpdate();
                    break;
                case MaxActionEnum.Cancel:
                    // Clear selected mailing address when the edit is cancelled
                    Session.Remove("SELECTED_MA");

                    // Clearing both hidden access strings makes the next rebuild reseed them from
                    // the stored rights, through the empty-value test in ContactDetails_Both.
                    hidReadAccessStr.Value = hidFullAccessStr.Value = null;
                    break;
                default:
                    // Clear selected mailing address
                    Session.Remove("SELECTED_MA");
                    break;
            }

            // Reached for every action except a failed save.
            return base.DoAction(Action);
        }


        /// <summary>
        /// Check AbEntry list to check whether currentEntry already exists.
        /// Insert->true else Edit->false
        /// </summary>
        /// <returns></returns>
        private bool IsInsertModeAlreadyCalled = false;
        /// <summary>
        /// Cached result of IsInsertMode, valid only once IsInsertModeAlreadyCalled is true.
        /// </summary>
        private bool IsInsertModeValue = false;
        /// <summary>
        /// Memoised for the rest of the request. The first call asks for the entry by key with a
        /// limit of 1 and answers true when nothing comes back or MxFindObjectException is raised,
        /// or when there is no current entry; any other exception is written to the response and
        /// answers false. A later Insert in the same request does not change the cached answer.
        /// </summary>
        private bool IsInsertMode()
        {
            if (IsInsertModeAlreadyCalled)
            {
                return IsInsertModeValue;
            }
            bool bInsertModeVal = false;

            try
            {
                // Starts as true so a null entry, or a lookup that finds nothing, counts as an
                // insert.
                bInsertModeVal = true;

                if (CurrentEntry != null)
                {
                    AbEntryList list = TabDialog.abEntryAccess.ReadList(
                        Search.KEY(CurrentEntry.Key),
                        1
                        );

                    if (list.Count > 0)
                    {
                        bInsertModeVal = false;
                    }
                }
            }
            catch (MxFindObjectException)
            {
                // Entry doesn't exist. Entry is new...
                bInsertModeVal = true;
            }
            catch (Exception e)
            {
                // Don't know what happened to the query...
                // Assume it's not a new entry...
                Response.Write("<br>Weird exception -- " + e.ToString() + "<br>");

                // Any unexpected failure treats the entry as existing.
                bInsertModeVal = false;
            }

            IsInsertModeValue = bInsertModeVal;
            IsInsertModeAlreadyCalled = true;

            return bInsertModeVal;
        }

        /// <summary>
        /// Contacts never have their address copied here, whatever maModificationResult holds.
        /// Other entries copy all six address controls into CurrentAddress only when the client set
        /// maModificationResult to MODIFY.
        /// </summary>
        private void SaveAddressInfo()
        {
            if (CurrentEntry.GetType().Name.IndexOf("Contact") > -1)
            {
                if (maModificationResult.Value == "")
                {
                    // Do nothing; don't update Address 
                }
                else
                {
                    // Do nothing for now; don't update EntryAddress
                }
            }
            else
            {
                if (maModificationResult.Value != "MODIFY")
                {
                    // Do nothing; don't update Address 
                }
                else
                {
                    // Make sure this address is valid
                    CopyField(CurrentEntry.CurrentAddress.AddressLine1, fieldAddress1);
                    CopyField(CurrentEntry.CurrentAddress.AddressLine2, fieldAddress2);
                    CopyField(CurrentEntry.CurrentAddress.City, fieldCityCmb);
                    CopyField(CurrentEntry.CurrentAddress.StateProvince, fieldStateCmb);
                    CopyField(CurrentEntry.CurrentAddress.ZipCode, fieldZip);
                    CopyField(CurrentEntry.CurrentAddress.Country, fieldCountryCmb);
                }
            }
        }

        //
        // Save the changes made to the edited key fields.
        //
        private bool SaveEntry()
        {
            // Order matters: setup, the cached insert test, UDF lists without a forced read so
            // session edits survive, the mandatory UDF check, then copying, writing and the
            // partner link. Any exception inside the try returns false and leaves the UDFs
            // unsaved.
            GlobalSetup();
            // Taken before anything is written, so every later branch sees whether the entry
            // existed when the save started.
            bool bIsInsertMode = IsInsertMode();
            // forceRead false keeps the UDF values already edited in session instead of rereading
            // them.
            PrepareUdfLists(false);

            // A missing mandatory UDF stops the save before any field is copied.
            if (!CheckMandatoryUDF(bIsInsertMode))
                return false;

            try
            {
                //
                // Normal address
                //
                CopyField(CurrentEntry.Department, fieldDepartmentCmb);
                CopyField(CurrentEntry.Division, fieldDivisionCmb);

                //
                // Current address
                //
                SaveAddressInfo();

                //
                // Phone numbers
                //
                CopyField(CurrentEntry.Phone1Description, fieldPhone1Description);
                // Each CopyField throws MandatoryFieldException for an empty mandatory value
                // outside default entries, jumping to the catch below; fields copied before it
                // stay changed in memory, but nothing is written.
                CopyField(CurrentEntry.Phone2Description, fieldPhone2Description);
                CopyField(CurrentEntry.Phone3Description, fieldPhone3Description);
                CopyField(CurrentEntry.Phone4Description, fieldPhone4Description);

                // For phone numbers the mandatory test uses the trimmed text, while the stored
                // value is the untrimmed text; a mandatory phone of only spaces therefore fails.
                CopyField(CurrentEntry.Phone1, fieldPhone1, true);
                CopyField(CurrentEntry.Phone2, fieldPhone2, true);
                CopyField(CurrentEntry.Phone3, fieldPhone3, true);
                CopyField(CurrentEntry.Phone4, fieldPhone4, true);

                CopyField(CurrentEntry.Phone1Extension, fieldPhone1Extension);
                CopyField(CurrentEntry.Phone2Extension, fieldPhone2Extension);
                CopyField(CurrentEntry.Phone3Extension, fieldPhone3Extension);
                CopyField(CurrentEntry.Phone4Extension, fieldPhone4Extension);

                // The entry kind picks which name, company, account-manager and territory fields
                // are copied; anything that is not a contact, individual or default entry is
                // handled as a company.
                if (MaxData.IsContact(CurrentEntry))
                {
                    CopyField(((Contact)CurrentEntry).MrMs, fieldTitleCmb);
                    CopyField(((Contact)CurrentEntry).FirstName, fieldFirstName);
                    CopyField(((Contact)CurrentEntry).MiddleName, fieldMiddleName);
                    CopyField(((Contact)CurrentEntry).LastName, fieldLastName);
                    CopyField(((Contact)CurrentEntry).Position, fieldPositionCmb);
                    CopyField(((Contact)CurrentEntry).Salutation, fieldSalutationCmb);

                    // Reports To
                    CopyField(((Contact)CurrentEntry).ReportsTo, fieldReportsTo);
                }
                else if (MaxData.IsIndividual(CurrentEntry))
                {
                    CopyField(((Individual)CurrentEntry).MrMs, fieldTitleCmb);
                    CopyField(((Individual)CurrentEntry).FirstName, fieldFirstName);
                    CopyField(((Individual)CurrentEntry).MiddleName, fieldMiddleName);
                    CopyField(((Individual)CurrentEntry).LastName, fieldLastName);
                    CopyField(((Individual)CurrentEntry).Position, fieldPositionCmb);
                    CopyField(((Individual)CurrentEntry).Salutation, fieldSalutationCmb);

                    CopyField(((Individual)CurrentEntry).CompanyName, fieldCompanyName);

                    // Account Manager
                    if (((AbEntry)(Individual)CurrentEntry).AccountManager.Value.CompareTo(fieldAccManager.SelectedValue) != 0)
                    {
                        ((Individual)CurrentEntry).TerritoryStatus.Value = GetTerritoryStatusValueForUserChange();
                    }
                    // The account-manager comparison above must come before this copy, since
                    // afterwards the field already equals the selection. A change sets territory
                    // status to 201 for sales managers and 101 for other users.
                    CopyField(((AbEntry)(Individual)CurrentEntry).AccountManager, fieldAccManager);

                    if (((Individual)CurrentEntry).Territory.Value.CompareTo(fieldTerritory.SelectedValue) != 0)
                    {
                        ((Individual)CurrentEntry).TerritoryStatus.Value = GetTerritoryStatusValueForUserChange();
                    }
                    // The same rule applies to a territory change: status is recomputed before the
                    // new territory is copied.
                    CopyField(((Individual)CurrentEntry).Territory, fieldTerritory);
                }
                else if (MaxData.IsDefaultEntry(CurrentEntry))
                {
                    //
                    // DefaultEntry: here some lost fields are added.
                    //
                    CopyField(((DefaultEntry)CurrentEntry).CompanyName, fieldCompanyName);
                    CopyField(((DefaultEntry)CurrentEntry).MrMs, fieldTitleCmb);
                    CopyField(((DefaultEntry)CurrentEntry).FirstName, fieldFirstName);
                    CopyField(((DefaultEntry)CurrentEntry).MiddleName, fieldMiddleName);
                    CopyField(((DefaultEntry)CurrentEntry).LastName, fieldLastName);
                    CopyField(((DefaultEntry)CurrentEntry).Position, fieldPositionCmb);
                    CopyField(((DefaultEntry)CurrentEntry).Salutation, fieldSalutationCmb);

                    // Account Manager
                    CopyField(((AbEntry)(DefaultEntry)CurrentEntry).AccountManager, fieldAccManager);

                    //
                    // If territory is set for the first time,
                    // territory status should be set
                    //
                    if (0 < fieldTerritory.SelectedValue.Length)
                    {
                        ((Individual)(DefaultEntry)CurrentEntry).TerritoryStatus.Value = GetTerritoryStatusValueForUserChange();
                    }
                    // For default entries any non-empty territory recomputes the status, whether
                    // or not it changed.
                    CopyField(((DefaultEntry)CurrentEntry).Territory, fieldTerritory);
                }
                else
                {
                    // Company branch: company name, then account manager and territory with the
                    // same change-triggered status update.
                    CopyField(((Company)CurrentEntry).CompanyName, fieldCompanyName);

                    // Account Manager
                    if (((AbEntry)(Company)CurrentEntry).AccountManager.Value.CompareTo(fieldAccManager.SelectedValue) != 0)
                    {
                        ((Company)CurrentEntry).TerritoryStatus.Value = GetTerritoryStatusValueForUserChange();
                    }
                    CopyField(((AbEntry)(Company)CurrentEntry).AccountManager, fieldAccManager);

                    if (((Company)CurrentEntry).Territory.Value.CompareTo(fieldTerritory.SelectedValue) != 0)
                    {
                        ((Company)CurrentEntry).TerritoryStatus.Value = GetTerritoryStatusValueForUserChange();
                    }
                    CopyField(((Company)CurrentEntry).Territory, fieldTerritory);
                }

                //
                // E-mail addresses
                //
                Em1 = Valraria.Employee.UdfManager.GetMyUdfByID(udfDefList, Valraria.Employee.UdfManager.UDFID_EMAIL_ADDRESS);
                // Re-fetched from the freshly prepared udfDefList, so the DisplayValue set by
                // CopyField lands on the wrappers SaveUdfList compares against later.
                Em2 = Valraria.Employee.UdfManager.GetMyUdfByID(udfDefList, Valraria.Employee.UdfManager.UDFID_EMAIL_ADDRESS2);
                Em3 = Valraria.Employee.UdfManager.GetMyUdfByID(udfDefList, Valraria.Employee.UdfManager.UDFID_EMAIL_ADDRESS3);
                webSite = Valraria.Employee.UdfManager.GetMyUdfByID(udfDefList, Valraria.Employee.UdfManager.UDFID_WEB_SITE);

                CopyField(Em1, fieldEmail1);
                CopyField(Em2, fieldEmail2);
                CopyField(Em3, fieldEmail3);
                CopyField(webSite, fieldWebsite);

                // In the edit page another entity is saved.

                MyUdf udfDoNotSolicit = Valraria.Employee.UdfManager.GetMyUdfByID(sysUdfDefList, 60031);
                MyUdf udfCategory = Valraria.Employee.UdfManager.GetMyUdfByID(sysUdfDefList, 60030);
                MyUdf udfMaxExchDist = Valraria.Employee.UdfManager.GetMyUdfByID(sysUdfDefList, Valraria.Employee.UdfManager.UDFID_MAX_EXCHANGE);
                // System UDFs are copied with the trimmed mandatory test; CopyField returns
                // without effect when a wrapper, its definition or its modifiability is missing.
                CopyField(udfDoNotSolicit, fieldDoNotSolicit, true);
                CopyField(udfCategory, fieldCategory, true);
                CopyField(udfMaxExchDist, fieldMaxExchDist, true);

                //
                // Check for mandatory Partner field before saving
                //
                if (CurrentEntry.IsPartnerFieldMandatory)
                {
                    // A mandatory partner fails when the name is blank or a removal is pending,
                    // except for default entries.
                    if (MaxData.IsEmpty(fieldPartner.Text.Trim()) || fieldPartnerHidden.Value.StartsWith("REMOVE_"))
                    {
                        if (!MaxData.IsDefaultEntry(TabDialog.CurrentEntry))
                        {
                            throw new MandatoryFieldException("Partner");
                        }
                    }
                }

                CopyField(CurrentEntry.EmailAddress1Description, fieldEmail1Description);
                CopyField(CurrentEntry.EmailAddress2Description, fieldEmail2Description);
                CopyField(CurrentEntry.EmailAddress3Description, fieldEmail3Description);

                //
                // Assign Lead status
                //
                if (fieldLead.SelectedIndex != -1)
                    CurrentEntry.LeadStatus.Value = fieldLead.SelectedIndex;
                // Default entries always store LeadStatus 0, whatever the dropdown shows.
                if (MaxData.IsDefaultEntry(TabDialog.CurrentEntry))
                    CurrentEntry.LeadStatus.Value = 0;


                // Rights come from the hidden member strings with advanced security, or directly
                // from the two dropdown values without it, and fill the entry's Owner and
                // ReadAccess fields.
                EntityRightsAccess era = TabDialog.Master.CreateEntityRightsAccess(TabDialog.LoginString);

                // access
                string fullAccessKey = "";
                string readAccessKey = "";

                EntityRights ers = null;

                // GetFullAccessFieldKey and GetReadAccessFieldKey turn the member lists into the
                // single values stored on the entry.
                if (this.IsAdvancedSecurityAvailable())
                {
                    ers = new EntityRights(this.hidFullAccessStr.Value, this.hidReadAccessStr.Value);
                    fullAccessKey = ers.GetFullAccessFieldKey();
                    readAccessKey = ers.GetReadAccessFieldKey();
                }
                else
                {
                    ers = new EntityRights(this.ddlFullAccess.SelectedValue, this.ddlReadAccess.SelectedValue);
                    fullAccessKey = ddlFullAccess.SelectedValue;
                    readAccessKey = ddlReadAccess.SelectedValue;
                }

                // An empty Owner or ReadAccess on a mandatory field throws MandatoryFieldException
                // like any other CopyField.
                CopyField(CurrentEntry.Owner, fullAccessKey);
                CopyField(CurrentEntry.ReadAccess, readAccessKey);

                // For existing non-contacts, the stored rights (or the new ones if none are
                // stored) are compared with the hidden member strings; any difference schedules a
                // startup alert telling the user the security level changed.
                if (!bIsInsertMode && !MaxData.IsContact(CurrentEntry))
                {
                    ers = era.Read(TabDialog.CurrentEntryKey) ?? ers;

                    bool changed = false;
                    if (!EntityRightsHelper.EqualMembers(ers.GetFullAccessMemberListStr(), this.hidFullAccessStr.Value))
                    { changed = true; }
                    if (!EntityRightsHelper.EqualMembers(ers.GetReadAccessMemberListStr(), this.hidReadAccessStr.Value))
                    { changed = true; }

                    if (changed)
                    {
                        // Doubled braces are string.Format escapes for the literal braces of the
                        // onload function.
                        string script = string.Format("<script languag=\"javascript\"> window.onload=function() {{ alert( \"{0}\" ); }} </script>",
                                            m_StrResMgr.GetString(-1, "MSG_ABOOK_CHG_SECURITY_LEVEL"));
                        Page.RegisterStartupScript("ABOOK_SECURITY_LEVEL_MSG", script);
                    }
                }


                // Save default entry settings
                if (MaxData.IsDefaultEntry(CurrentEntry))
                {
                    // Default entries reset the rights from whichever editor is active and are
                    // stored through SetDefaultEntry for the current user.
                    if (this.IsAdvancedSecurityAvailable())
                    {
                        ers.Reset(this.hidFullAccessStr.Value, this.hidReadAccessStr.Value);
                    }
                    else
                    {
                        ers.Reset(ddlFullAccess.SelectedValue, ddlReadAccess.SelectedValue);
                    }
                    TabDialog.abEntryAccess.SetDefaultEntry((DefaultEntry)CurrentEntry, ers, TabDialog.CurrentUser.Key);
                    TabDialog.Dirty = true;
                }
                else
                {
                    // Other entries also start from a fresh rights object reset from the active
                    // editor, discarding the one used for the change check.
                    ers = new EntityRights();

                    if (this.IsAdvancedSecurityAvailable())
                    {
                        ers.Reset(this.hidFullAccessStr.Value, this.hidReadAccessStr.Value);
                    }
                    else
                    {
                        ers.Reset(ddlFullAccess.SelectedValue, ddlReadAccess.SelectedValue);
                    }

                    // New entries are first checked for duplicates, with the first e-mail copied
                    // onto the entry so the check can match on it.
                    if (bIsInsertMode)
                    {
                        string isPartialMatching = false.ToString();

                        // The other two addresses are passed separately; isPartialMatching starts
                        // as "False" and is compared with "True" afterwards.
                        CurrentEntry.EmailAddress1.Value = fieldEmail1.Text;

                        AbEntryList duplicateList = TabDialog.abEntryAccess.ReadDuplicateAbEntryList(
                            CurrentEntry,
                            fieldEmail2.Text,
                            fieldEmail3.Text,
                            ref isPartialMatching);

                        // On duplicates, the entry, the list, the partner key and the typed
                        // addresses are parked in session for the duplicate-check pass, and the
                        // save reports failure; DoAction sees dupeCheckAbEntryToTest and leaves
                        // the mode unchanged.
                        if (0 < duplicateList.Count)
                        {
                            Session["dupeCheckAbEntryToTest"] = CurrentEntry;
                            Session["dupeCheckDuplicateList"] = duplicateList;
                            Session["dupePartnerKey"] = fieldPartnerHidden.Value;
                            Session["dupeEmailAddress1"] = fieldEmail1.Text;
                            Session["dupeEmailAddress2"] = fieldEmail2.Text;
                            Session["dupeEmailAddress3"] = fieldEmail3.Text;
                            Session["dupeWebsite"] = fieldWebsite.Text;
                            // True only when the callee set the string to "True", the value of
                            // bool.TrueString.
                            Session["dupeIsPartialMatching"] = (0 == isPartialMatching.CompareTo(bool.TrueString));


                            TabDialog.Dirty = true;
                            return false;
                        }
                        else
                        {
                            // After inserting, the entry is added to the dialog's list, set as
                            // current, added to the recent list and to the newly-added keys, and
                            // the page key manager is updated.
                            TabDialog.abEntryAccess.Insert(CurrentEntry, ers);
                            TabDialog.Dirty = true;

                            // Refreshed list and phone timer dlg each time of add a new ab entry
                            TabDialog.AddEntryToList(CurrentEntry.Key);
                            TabDialog.CurrentEntry = CurrentEntry;

                            TabDialog.abEntryAccess.AddToRecentEntryList(CurrentEntry.Key);
                            (new NewlyAddedEntryManager(this.Page)).AddKey(CurrentEntry.Key);
                            Page.Session["recentAbEntriesRefresh"] = Boolean.TrueString;

                            (new MaxPageKeyManager(this.Page)).Update(CurrentEntry.Key);
                        }
                    }
                    else
                    {
                        // A mailing address chosen through the address picker takes precedence:
                        // Update receives its key instead of the rights, and the session value is
                        // cleared.
                        if (Session["SELECTED_MA"] != null)
                        {
                            string selectedMA = Session["SELECTED_MA"].ToString();
                            TabDialog.abEntryAccess.Update(CurrentEntry, selectedMA);
                            Session.Remove("SELECTED_MA");
                        }
                        else
                        {
                            TabDialog.abEntryAccess.Update(CurrentEntry, ers);
                        }

                        TabDialog.Dirty = true;
                    }
                }

                //
				// Modify partner link
				//
                if (fieldPartnerHidden.Value.StartsWith("REMOVE_"))
                {
                    // A pending removal deletes the link to the key after the seven-character
                    // REMOVE_ prefix; for REMOVE_K the link to K is deleted.
                    fieldPartner.Text = string.Empty;
                    TabDialog.abEntryAccess.DeletePartnerLink(CurrentEntry, fieldPartnerHidden.Value.Substring(7));

					//
					// This is a bugfix because after doing a remove partner link,
					// and then doing a regular save, if there's also a partner,
					// it will give the user a message asking whether the partner
					// should be additionally removed.
					//
                    fieldPartnerHidden.Value = string.Empty;
                }
                else
                {
                    //
                    // AddPartnerLink(entry, partnerKeyWithPossibleRelateSpecifiers, checkDupe, selectedStateUdfKey)
                    //
                    TabDialog.abEntryAccess.AddPartnerLink(CurrentEntry, fieldPartnerHidden.Value, true, ""); // we do not need selected state udf key
                }
            }
            catch (MandatoryFieldException e)
            {
                // Mandatory failures show only the message; other exceptions below show the full
                // exception text. Both return false.
                ErrorLog(e.Message);

                return false;
            }
            catch (Exception e)
            {
                ErrorLog(e.ToString());

                return false;
            }

            // UDFs are written only after the entry itself saved without an exception.
            return DoSaveUDF();
        }

        /// <summary>
        /// Get new Territory Status value depending on current user's rights
        /// </summary>
        private int GetTerritoryStatusValueForUserChange()
        {
            // Returns 201 for users with the SalesManager right and 101 otherwise; both are among
            // the five statuses BindTerrStatusDropDown lists.
            int newTerritoryStatusValue = 101;

            if (TabDialog.CurrentUser.Rights.SalesManager.Value)
            {
                newTerritoryStatusValue = 201;
            }
            return newTerritoryStatusValue;
        }

        private void ForceUDFTab()
        {
            // Shows the UDF sub-panel and its print tooltip; CheckMandatoryUDF uses it to show the
            // user where a missing field lives.
            panelBasicInfo.Visible = false;
            btnSubTabBI.CssClass = "subTab";

            panelViewUDFs.Visible = true;
            btnSubTabUDFs.CssClass = "subTabSelected";

            TabDialog.SetToolbarButtonTooltip("btnPrint", m_StrResMgr.GetString(-1, "GEN_DIALOG_PRINT_COLUMN_REPORT_TOOLTIP"));
        }

        private void ForceBasicInfoTab()
        {
            // Reverse of ForceUDFTab.
            panelBasicInfo.Visible = true;
            btnSubTabBI.CssClass = "subTabSelected";

            panelViewUDFs.Visible = false;
            btnSubTabUDFs.CssClass = "subTab";

            TabDialog.SetToolbarButtonTooltip("btnPrint", m_StrResMgr.GetString(-1, "GEN_ABOOK_PRINT_TOOLTIP"));
        }

        /// <summary>
        /// Save the User Defined Fields...
        /// </summary>
        /// <returns></returns>
        private bool DoSaveUDF()
        {
            //
            // DB update occurs here
            //
            SaveUdfList((UdfDefinitionList)Session[UDFSessionID], CurrentEntry.Key, true);
            // The regular list is saved with the e-mail and website wrappers merged in; the system
            // list is saved without them. Both are the lists stored in session under the keys
            // built in GlobalSetup.
            SaveUdfList((UdfDefinitionList)Session[sysUdfDefListSessionID], CurrentEntry.Key, false);

            // update parent's udfs if parent is organization individual
            if (ObjectType.GetObjectType(CurrentEntry.Key) == ObjectType.Contact)
            {
                // A contact also saves its parent's UDF list from session key __addUdfList plus
                // the parent key; a null list skips the loop.
                string parentKey = ((Contact)CurrentEntry).ParentKey.Value;
                SaveUdfList(GetUdfList(parentKey), parentKey, false);
            }

            return true;
        }

        /// <summary>
        /// For each definition, SaveMyUdf first flags it from a matching e-mail or website wrapper
        /// (only when bDoSaveMyUDFs), then SaveOneUDF writes it according to its flags. Whether or
        /// not the list was null, any log note gathered by eUdfAccess is then sent to the top
        /// window's phoneTimerDlgInsertNote.
        /// </summary>
        private void SaveUdfList(UdfDefinitionList udfList, string UdfOwnerKey, bool bDoSaveMyUDFs)
        {
            if (udfList != null)
            {
                foreach (UdfDefinition udfDef in udfList)
                {
                    if (bDoSaveMyUDFs)
                    {
                        SaveMyUdf(udfDef, Em1);
                        SaveMyUdf(udfDef, Em2);
                        SaveMyUdf(udfDef, Em3);
                        SaveMyUdf(udfDef, webSite);
                    }

                    //
                    // Saving some system UDFs are prohibited, but others are 
                    // not. For example:
                    // from -->> to
                    // issued -->> returned
                    // Therefore there must be some checks to find out which
                    // UDF should not be saved. This is when DBRead was
                    // modified to hold UDF rights information.
                    //
                    SaveOneUDF(udfDef, UdfOwnerKey);
                }
            }

            {
                // RegisterClientScriptBlock keeps only the first block per key, so a request
                // saving several lists sends the note from the first list that produced one.
                string sLogText = MaxData.ProcessString(eUdfAccess.GetLogNoteForAbEntry());

                if (!string.IsNullOrEmpty(sLogText))
                {
                    Page.ClientScript.RegisterClientScriptBlock(Page.GetType(), "__logUdfChangeToPhoneTimerDlg", "top.phoneTimerDlgInsertNote('" + sLogText + "');", true);
                }
            }
        }

        /// <summary>
        /// Dispatches on UserInt bits in the order 1 (insert), 4 (delete), 2 (update); UserInt 3
        /// inserts and 6 deletes. Definitions without a Field are skipped, and logging to the note
        /// is switched on only for inserts and updates.
        /// </summary>
        private void SaveOneUDF(UdfDefinition udfDef, string UdfOwnerKey)
        {
            if (udfDef.Field != null)
            {
                if ((udfDef.UserInt & 1) > 0)
                {
                    // new
                    eUdfAccess.EnableLogToNoteForAbEntry(true);
                    eUdfAccess.Insert(udfDef.Field, UdfOwnerKey);
                    TabDialog.Dirty = true;
                }
                else if ((udfDef.UserInt & 4) > 0)
                {
                    // delete
                    eUdfAccess.Delete(udfDef.Field, UdfOwnerKey);
                    TabDialog.Dirty = true;
                }
                else if ((udfDef.UserInt & 2) > 0)
                {
                    // modified
                    // This code is checking if the inputted values are empty
                    // and then deleting them. This is incorrect since we are already
                    // saving later on the inputted value using the valid method of the
                    // extended access class udfdefinition.
                    bool bDeleteUdf = false;
                    // An empty modified value becomes a delete for DataType 1 (date) and for the
                    // string types of the default branch; DataType 0 and 2 are always updated.
                    switch (udfDef.DataType)
                    {
                        case 1:
                            if (((MxDateTime)udfDef.Field).Value == "") bDeleteUdf = true;
                            break;
                        case 0:
                        case 2:
                            break;
                        default:
                            if (((MxString)udfDef.Field).Value == "") bDeleteUdf = true;
                            break;
                    }

                    if (bDeleteUdf)
                    {
                        try
                        {
                            eUdfAccess.Delete(udfDef.Field, UdfOwnerKey);
                            TabDialog.Dirty = true;
                        }
                        catch (Exception)
                        {
                            // A failed delete is rethrown as a new exception carrying the
                            // localized text and the field name, which SaveEntry's catch does not
                            // see because DoSaveUDF runs after it.
                            throw new Exception(
                                        m_StrResMgr.GetString(-1, "GEN_ABOOK_UNABLE_DEL")
                                        + udfDef.Field.FieldName
                                        );
                        }
                    }
                    else
                    {
                        eUdfAccess.EnableLogToNoteForAbEntry(true);
                        eUdfAccess.Update(udfDef.Field, UdfOwnerKey);
                        TabDialog.Dirty = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the list stored under __addUdfList plus the entry key, or null when none is
        /// stored.
        /// </summary>
        private UdfDefinitionList GetUdfList(string entryKey)
        {
            if (Session["__addUdfList" + entryKey] == null)
                return null;
            return (UdfDefinitionList)Session["__addUdfList" + entryKey];
        }


        //
        // Helper function to copy from TextBox-input to MxString-destination...
        //
        private void CopyField(MxString field, TextBox tBox) { CopyField(field, tBox, false); }
        /// <summary>
        /// bCheckSpace trims only for the mandatory test; the stored value is always the raw text.
        /// Unmodifiable fields are skipped silently, keeping their old value.
        /// </summary>
        private void CopyField(MxString field, TextBox tBox, bool bCheckSpace)
        {
            string str = tBox.Text;
            if (bCheckSpace) str = tBox.Text.Trim();
            if (field.Modifiable)
            {
                if (
                    (!MaxData.IsDefaultEntry(CurrentEntry))
                    && (MaxData.IsEmpty(str))
                    && field.Mandatory
                    )
                {
                    throw new MandatoryFieldException(field.FieldLabel);
                }
                try
                {
                    field.Value = tBox.Text;
                }
                catch (Exception e)
                {
                    // The failure is shown in the browser and rethrown, so SaveEntry's general
                    // catch still returns false.
                    ErrorLog("CopyField(): unable to copy " + tBox.ID + " field. " + e.ToString());
                    throw e;
                }
            }
        }

        //
        // Helper function to copy from DropDownList-input to MxString-destination...
        //
        private void CopyField(MxString field, DropDownList ddl)
        {
            // Same rule, reading SelectedValue; a dropdown with nothing selected gives an empty
            // value.
            if (field.Modifiable)
            {
                if (
                    (!MaxData.IsDefaultEntry(CurrentEntry))
                    && (MaxData.IsEmpty(ddl.SelectedValue))
                    && field.Mandatory
                    )
                {
                    throw new MandatoryFieldException(field.FieldLabel);
                }
                try
                {
                    field.Value = ddl.SelectedValue;
                }
                catch (Exception e)
                {
                    ErrorLog("CopyField(): unable to copy " + ddl.ID + " field. " + e.ToString());
                    throw e;
                }
            }
        }

        //
        // Helper function to copy from a MaxComboBox to a MxString-destination
        //
        
        private void CopyField(MxString field, MaxComboBox maxCombo)
        {
            // Same rule, reading the combo box's Value.
            if (field.Modifiable)
            {
                if (
                    (!MaxData.IsDefaultEntry(CurrentEntry))
                    && (MaxData.IsEmpty(maxCombo.Value))
                    && field.Mandatory
                )
                {
                    throw new MandatoryFieldException(field.FieldLabel);
                }

                try
                {
                    field.Value = maxCombo.Value;
                }
                catch (Exception e)
                {
                    ErrorLog("CopyField(): unable to copy " + maxCombo.ID + " field. " + e.ToString());
                    throw e;
                }
            }
        }

        private void CopyField(MyUdf myUdf, TextBox tBox) { CopyField(myUdf, tBox, false); }
        /// <summary>
        /// A null wrapper, a null definition or an unmodifiable definition returns without effect;
        /// unlike the MxString overloads, a failed assignment is only shown and not rethrown.
        /// </summary>
        private void CopyField(MyUdf myUdf, TextBox tBox, bool bCheckSpace)
        {
            string str = tBox.Text;
            if (bCheckSpace) str = tBox.Text.Trim();

            if ((myUdf != null) && (myUdf.definition != null))
            {

                // Added for non-editable fields: Title, First Name, Middle Name, Last Name, Position, Salutation
                if ((myUdf.definition != null) && (!myUdf.definition.Modifiable))
                {
                    return;
                }

                if (
                    (!MaxData.IsDefaultEntry(CurrentEntry))
                    && (MaxData.IsEmpty(str))
                    && myUdf.definition.Mandatory
                    )
                {
                    throw new MandatoryFieldException(myUdf.Name);
                }
                try
                {
                    myUdf.DisplayValue = tBox.Text;
                }
                catch (Exception e)
                {
                    ErrorLog("CopyField(): unable to copy " + tBox.ID + " field. " + e.ToString());
                }
            }
        }
        /// <summary>
        /// Helper function to copy from a string value to MxString-destination...
        /// </summary>
        /// <param name="field"></param>
        /// <param name="value"></param>
        private void CopyField(MxString field, string value)
        {
            // The value-based overload uses IsNullOrEmpty, so a null value also counts as empty.
            if (field.Modifiable)
            {
                if (
                    (!MaxData.IsDefaultEntry(CurrentEntry))
                    && (String.IsNullOrEmpty(value))
                    && field.Mandatory
                    )
                {
                    throw new MandatoryFieldException(field.FieldLabel);
                }
                try
                {
                    field.Value = value;
                }
                catch (Exception e)
                {
                    ErrorLog("CopyField(): unable to copy " + value + " field. " + e.ToString());
                    throw e;
                }
            }
        }

        // ==================================================
        //
        //  Rendering functions
        //
        // ==================================================

        /// <summary>
        /// Make a string bold
        /// </summary>
        /// <param name="str"></param>
        private string MakeBold(string str)
        {
            // The text is wrapped as given; callers encode it before calling.
            return String.Format("<b>{0}</b>", str);
        }

        /// <summary>
        /// Create a row for a phone field...
        /// </summary>
        /// <param name="desc"></param>
        /// <param name="phone"></param>
        /// <param name="ext"></param>
        private string PhoneLine(string desc, string phone, string ext)
        {
            // Example: Work, 555-1234 and 12 give a row "Work:" and "555-1234 ext 12"; a row with
            // all three empty returns an empty string. Description, number and extension are
            // HTML-encoded.
            if ((desc == "") && (phone == "") && (ext == ""))
                return "";
            if (desc != "") desc = desc + ":";
            if (ext != "") ext = " ext " + ext;

            return "<tr><td nowrap style='overflow:hidden'>" + Server.HtmlEncode(desc) +
                "</td><td nowrap style='overflow:hidden'>" + Server.HtmlEncode(phone) + Server.HtmlEncode(ext) + "</td></tr>";
        }

        //
        // E-mail row
        //
        private string EmailOnclickMethod(string key, string emailAddress)
        {
            
            // The key is URL-encoded, while the address is JavaScript-string-encoded and then
            // HTML-encoded, because it sits in a single-quoted script string inside a
            // double-quoted HTML attribute.
            return string.Format(" onclick=\"writeEmail('{0}', '{1}')\"", 
                                Server.UrlEncode(key),
                                Server.HtmlEncode(HttpUtility.JavaScriptStringEncode(emailAddress)));
        }

        /// <summary>
        /// Returns empty only when both parts are empty; the address is shown HTML-encoded and
        /// clicking it calls writeEmail.
        /// </summary>
        private string EmailLine(string desc, string email)
        {
            if ((desc == "") && (email == ""))
                return "";
            if (desc != "") desc = desc + ":";
            return string.Format("\n<tr><td nowrap>{0}</td><td nowrap><a href=\"#\"{1}>{2}</a></td></tr>\n", Server.HtmlEncode(desc),
                EmailOnclickMethod(CurrentEntry.Key, email), Server.HtmlEncode(email));
        }

        /// <summary>
        /// E-mail row with bold description...
        /// </summary>
        /// <param name="desc"></param>
        /// <param name="email"></param>
        private string EmailLineBold(string desc, string email)
        {
            // Same as EmailLine, with a bold description and no nowrap cells.
            if ((desc == "") && (email == ""))
                return "";
            if (desc != "") desc = desc + ":";
            return string.Format("\n<tr><td><b>{0}</b></td> <td><a href=\"#\"{1}>{2}</a></td></tr>\n", Server.HtmlEncode(desc),
                EmailOnclickMethod(CurrentEntry.Key, email), Server.HtmlEncode(email));
        }

        /// <summary>
        /// An empty or null value returns no row.
        /// </summary>
        private string WebsiteLine(string webUrl)
        {
            if ((webUrl == "") || (webUrl == null))
                return "";

            string siteAddr = "http://";
            if (webUrl.StartsWith(Uri.UriSchemeHttp + "://", StringComparison.OrdinalIgnoreCase)
                || webUrl.StartsWith(Uri.UriSchemeHttps + "://", StringComparison.OrdinalIgnoreCase)
                || webUrl.StartsWith(Uri.UriSchemeFtp + "://", StringComparison.OrdinalIgnoreCase)) // already has scheme
                siteAddr = "";
            return String.Format("<tr><td>" + m_StrResMgr.GetString(-1, "FLD_AB_WEBSITE") + ":</td><td><a target=\"_blank\" href=\"{1}{0}\">{0}</a></td></tr>", Server.HtmlEncode(webUrl), siteAddr);
        }

        /// <summary>
        /// Add Key Field
        /// </summary>
        /// <param name="sLabelText"></param>
        /// <param name="sValueText"></param>
        /// <returns></returns>
        private string KeyFieldRow(string sLabelText, string sValueText)
        {
            return KeyFieldRow(sLabelText, sValueText, 0);
        }

        /// <summary>
        /// Passes empty label and value IDs to the full overload.
        /// </summary>
        private string KeyFieldRow(string sLabelText, string sValueText, int valueTextLength)
        {
            return KeyFieldRow(sLabelText, "", sValueText, "", valueTextLength);
        }

        private string KeyFieldRow(string sLabelText, string sLabelId, string sValueText, string sValueId)
        {
            return KeyFieldRow(sLabelText, "", sValueText, "", 0);
        }

        /// <summary>
        /// KeyFieldLine for the view mode.
        /// </summary>
        /// <param name="sLabelText">Label text</param>
        /// <param name="sValueText">Text to be displayed</param>
        /// <returns></returns>
        private string KeyFieldRow(string sLabelText, string sLabelId, string sValueText, string sValueId, int valueTextLength)
        {
            // Builds a two-cell row, adding id attributes only when IDs are given. The label and
            // value are inserted as received, so callers must encode them; the value is trimmed to
            // valueTextLength when it is above 0 while the title keeps the full text.
            string sLabelIdAdd = "";
            string sValueIdAdd = "";
            if (!(MaxData.IsNullOrIsEmpty(sLabelId)))
                sLabelIdAdd = String.Format(" id=\"{0}\"", sLabelId);
            if (!(MaxData.IsNullOrIsEmpty(sValueId)))
                sValueIdAdd = String.Format(" id=\"{0}\"", sValueId);

            // Example: an 18-character limit makes a long member list show trimmed in the cell
            // while its title attribute holds all of it.
            String displayText = sValueText;
            if (valueTextLength > 0)
            {
                displayText = MaxData.TrimLongString(sValueText, valueTextLength);
            }

            return String.Format("<tr><td class=\"fieldLabel\" style=\"overflow:hidden\"{0}><span title=\"{1}\">{1}:</span></td><td class=\"fieldValue\" style=\"overflow:hidden\"{2}><span title=\"{3}\">{4}</td></tr>",
                sLabelIdAdd,
                sLabelText,
                sValueIdAdd,
                sValueText,
                displayText);
        }

        /// <summary>
        /// Displays the field's friendly string in the portal's culture.
        /// </summary>
        private string KeyFieldLine(MxField field)
        {
            return KeyFieldLine(field, field.ToFriendlyString(MaxData.GetPortalCultureString(this.Page)));
        }

        private string KeyFieldLine(MxField field, string valueToDisplay)
        {
            return KeyFieldLine(field, valueToDisplay, 0);
        }

        /// <summary>
        /// A null field yields no row, so callers may pass fields that do not exist for this entry.
        /// </summary>
        private string KeyFieldLine(MxField field, string valueToDisplay, int valueTextLength)
        {
            if (field == null)
            {
                return "";
            }

            return KeyFieldLine(field.FieldLabel, valueToDisplay, valueTextLength);
        }

        /// <summary>
        /// The label is encoded and gets a red asterisk when mandatory, while the tag's code is
        /// inserted unencoded, with checked="checked" shortened to checked.
        /// </summary>
        private string KeyFieldLine(MxField field, HtmlTag tag)
        {
            if (field == null)
            {
                return "";
            }

            string sFieldLabel = Server.HtmlEncode(field.FieldLabel);
            if (field.Mandatory)
            {
                sFieldLabel += "<font color=\"red\">*</font>";
            }

            // The view-mode lead value arrives here as a span with no checked attribute, so the
            // replacement changes nothing for it.
            string tagCode = (tag.Code).Replace("checked=\"checked\"", "checked");
            return KeyFieldRow(sFieldLabel, tagCode);
        }

        private string KeyFieldLine(string fieldLabel, string valueToDisplay)
        {
            return KeyFieldLine(fieldLabel, valueToDisplay, 0);
        }

        /// <summary>
        /// Both label and value are HTML-encoded before the row is built.
        /// </summary>
        private string KeyFieldLine(string fieldLabel, string valueToDisplay, int valueTextLength)
        {
            string sFieldLabel = Server.HtmlEncode(fieldLabel);
            string sValueText = Server.HtmlEncode(valueToDisplay);

            return KeyFieldRow(sFieldLabel, sValueText, valueTextLength);
        }

        /// <summary>
        /// The value cell gets an ID of kudfviewFld, the encoded field name and the counter, with
        /// spaces turned into underscores, and that ID is registered through AddUdfClientCode.
        /// Example: "Due Date" with randomX 3 gives kudfviewFldDue_Date3, and randomX becomes 4.
        /// </summary>
        private string KeyFieldLine(UdfDefinition def)
        {
            string strField = "";
            string strDiv = "";
            string strFieldName = "";

            if (def == null)
            {
                return "";
            }

            strFieldName = Server.HtmlEncode(def.FieldName);
            MxField field = def.Field;

            if (field != null)
            {
                strField = Server.HtmlEncode(field.ToFriendlyString(MaxData.GetPortalCultureString(Page)));
            }

            // The counter increments on every call, keeping IDs unique among rows with the same
            // field name.
            strDiv = String.Format("kudfviewFld{0}{1}", Server.HtmlEncode(def.FieldName), randomX++);
            strDiv = strDiv.Replace(" ", "_");
            AddUdfClientCode(def.Key, strDiv);

            return KeyFieldRow(strFieldName, "", strField, strDiv);
        }

        /// <summary>
        /// Same as the overload above but shows the supplied value, HTML-encoded, instead of the
        /// field's own value.
        /// </summary>
        private string KeyFieldLine(UdfDefinition def, string valueToDisplay)
        {
            string strDiv = "";
            string strFieldName = "";

            if (def == null)
            {
                return "";
            }

            strFieldName = String.Format("{0}", Server.HtmlEncode(def.FieldName));

            strDiv = String.Format("kudfviewFld{0}{1}", Server.HtmlEncode(def.FieldName), randomX++);
            strDiv = strDiv.Replace(" ", "_");
            AddUdfClientCode(def.Key, strDiv);

            return KeyFieldRow(strFieldName, "", Server.HtmlEncode(valueToDisplay), strDiv);
        }

        private string GetUserDisplayName(string aKey)
        {
            // An empty key means Public; type 5 is resolved through the user lookup and type 6
            // through the group lookup; any other type throws with the localized message.
            if (aKey.Length == 0) return "Public";

            switch (ObjectType.GetObjectType(aKey))
            {
                case 5:
                    return MaxData.GetUserDisplayNameByKey(this.Page, userAccess, aKey);
                case 6:
                    return MaxData.GetGroupDisplayNameByKey(this.Page, groupAccess, aKey);
            }
            throw new Exception(m_StrResMgr.GetString(-1, "MSG_ABOOK_IDENTIFY_KEY"));
        }


        /// <summary>
        /// In view mode it returns a span reading Yes for LeadStatus 1 and No for any other value,
        /// e.g. 2; the checkbox built first is then discarded.
        /// </summary>
        private HtmlTag LeadCheckBoxCode(AbEntry entry, bool viewMode)
        {
            HtmlTag tag = new HtmlTag("input");
            tag.AddAttribute("type", "checkbox");

            if (viewMode)
            {
                HtmlTag SpanTag = new HtmlTag("span");
                if (entry.LeadStatus.Value == 1)
                {
                    SpanTag.SetText(m_StrResMgr.GetString(-1, "GEN_AB_BASIC_INFO_YES"));
                }
                else
                {
                    SpanTag.SetText(m_StrResMgr.GetString(-1, "GEN_AB_BASIC_INFO_NO"));
                }
                return SpanTag;
            }

            tag.AddAttribute("name", entry.LeadStatus.FieldName);
            tag.AddAttribute("id", entry.LeadStatus.FieldName);

            // In edit mode the checkbox is named after the LeadStatus field and is checked only
            // for the value 1.
            if (entry.LeadStatus.Value == 1)
                tag.AddAttribute("checked", "checked");

            return tag;
        }

        //
        // FieldBinding for editing this stuff...
        //
        private void BindField(Label label, TextBox textbox, MxField field)
        {
            // With a field, the label is reset to the field label plus a colon; with a null field
            // only a colon is appended to the existing text. The mandatory marker is added after
            // the colon, giving for example "Phone:" followed by the asterisk.
            if (label != null)
            {
                if (field != null)
                {
                    label.Text = field.FieldLabel;
                }

                label.Text += ":";
                label.CssClass = "toolbar_text";
            }

            if (textbox != null)
            {
                textbox.CssClass = InputCssClass;
            }

            if (field != null)
            {
                MarkIfMandatory(label, field);
                // Text and MaxLength are set only when the field's type name contains MxString;
                // every field sets ReadOnly from Modifiable.
                if (field.GetType().Name.IndexOf("MxString") > -1)
                {
                    if (textbox != null)
                    {
                        textbox.Text = ((MxString)field).Value;
                        textbox.MaxLength = ((MxString)field).MaximumCharacters;
                    }
                }

                if (textbox != null)
                {
                    textbox.ReadOnly = !field.Modifiable;
                }
            }
        }

        /// <summary>
        /// Decorates the label, then fills the combo with plain display values from optAccess. A
        /// failed option read is swallowed and leaves the list empty, and Text is set to the field
        /// value even when it is not among the items.
        /// </summary>
        private void BindDropDown(Label label, MaxCombo2 ddl, MxField field, bool doAddEmptyItem)
        {
            DecorateLabel(label, field);

            if (ddl != null)
            {
                ddl.CssClass = InputCssClass;

                if (field != null)
                {
                    ddl.Enabled = field.Modifiable;
                    ddl.MaxLength = ((MxString)field).MaximumCharacters;

                    MarkIfMandatory(label, field);
                    if (field.GetType().Name.IndexOf("MxString") > -1)
                    {
                        ddl.Items.Clear();
                        try
                        {
                            // IsInsertMode is passed so the option source can tell a new entry
                            // from an existing one.
                            OptionList list = optAccess.ReadList(field, this.IsInsertMode());
                            foreach (Option option in list)
                            {
                                ddl.Items.Add(option.DisplayValue);
                            }
                        }
                        catch (Exception)
                        {
                        }
                        //
                        // State and Country combo boxes are mandatory by default starting with 4.0.
                        //
                        if (doAddEmptyItem)
                        {
                            // The empty first item is added only on request.
                            ddl.Items.Insert(0, new ListItem("", ""));
                        }

                        ddl.Text = ((MxString)field).Value;
                    }
                }
            }
        }

        /// <summary>
        /// Bind to a MaxComboBox control, instead of to a MaxCombo2 control. They are historically related and are still used in different contexts. 
        /// </summary>
        /// <param name="label"></param>
        /// <param name="ddl"></param>
        /// <param name="field"></param>
        /// <param name="doAddEmptyItem"></param>
        private void BindDropDown(Label label, MaxComboBox ddl, MxField field, bool doAddEmptyItem)
        {
            // Data-bound variant: items take DisplayValue as text and FieldValue as value, and the
            // combo's Value is set to the field value afterwards.
            DecorateLabel(label, field);

            if (ddl != null)
            {
                ddl.CssClass = InputCssClass;

                if (field != null)
                {
                    ddl.Enabled = field.Modifiable;
                    ddl.MaxLength = ((MxString)field).MaximumCharacters;

                    MarkIfMandatory(label, field);
                    if (field.GetType().Name.IndexOf("MxString") > -1)
                    {
                        ddl.Items.Clear();
                        try
                        {
                            ddl.DataSource = optAccess.ReadList(field, this.IsInsertMode());
                            ddl.DataTextField = "DisplayValue";
                            ddl.DataValueField = "FieldValue";
                            
                            // ASP.NET 4 update
                            ddl.DataBind();
                        }
                        catch (Exception)
                        {
                        }
                        //
                        // State and Country combo boxes are mandatory by default starting with 4.0.
                        //
                        if (doAddEmptyItem)
                        {
                            ddl.Items.Insert(0, new ListItem("", ""));
                        }

                        ddl.Value = ((MxString)field).Value;
                    }
                }
            }
        }

        /// <summary>
        /// Offers the fixed statuses 0, 1, 101, 102 and 201, always disabled. The stored value is
        /// selected when it is one of them; otherwise nothing is marked and the first item shows.
        /// </summary>
        private void BindTerrStatusDropDown(Label label, ListControl ddl, MxField field, bool doAddEmptyItem)
        {
            DecorateLabel(label, field);

            if (ddl != null)
            {
                ddl.CssClass = InputCssClass;

                if (field != null)
                {
                    ddl.Enabled = false; // disable territory status dropdown
                    MarkIfMandatory(label, field);

                    ddl.Items.Clear();
                    ddl.Items.Add(new ListItem(Valraria.Data.Territory.GetTerritoryStatusString("0"), "0"));
                    ddl.Items.Add(new ListItem(Valraria.Data.Territory.GetTerritoryStatusString("1"), "1"));
                    ddl.Items.Add(new ListItem(Valraria.Data.Territory.GetTerritoryStatusString("101"), "101"));
                    ddl.Items.Add(new ListItem(Valraria.Data.Territory.GetTerritoryStatusString("102"), "102"));
                    ddl.Items.Add(new ListItem(Valraria.Data.Territory.GetTerritoryStatusString("201"), "201"));
                    //
                    // State and Country combo boxes are mandatory by default starting with 4.0.
                    //
                    if (doAddEmptyItem)
                    {
                        ddl.Items.Insert(0, new ListItem("", ""));
                    }

                    // The integer field's ToString is matched against the item values, so a status
                    // of 101 selects the item valued "101".
                    if (ddl.Items.FindByValue(((MxInteger)field).ToString()) != null)
                    {
                        ddl.Items.FindByValue(((MxInteger)field).ToString()).Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Used for account manager, territory and the access dropdowns. Options are data-bound
        /// with no exception handling, and the stored value is then selected, removed, or added at
        /// the top.
        /// </summary>
        private void BindDropDown(Label label, ListControl ddl, MxField field, bool doAddEmptyItem)
        {
            DecorateLabel(label, field);

            if (ddl != null)
            {
                ddl.CssClass = InputCssClass;

                if (field != null)
                {
                    ddl.Enabled = field.Modifiable;

                    MarkIfMandatory(label, field);
                    if (field.GetType().Name.IndexOf("MxString") > -1)
                    {
                        ddl.Items.Clear();

                        ddl.DataSource = optAccess.ReadList(field, this.IsInsertMode());
                        ddl.DataTextField = "DisplayValue";
                        ddl.DataValueField = "FieldValue";
                        // ASP.NET4 update
                        ddl.DataBind();

                        //
                        // State and Country combo boxes are mandatory by default starting with 4.0.
                        //
                        if (doAddEmptyItem)
                        {
                            ddl.Items.Insert(0, new ListItem("", ""));
                        }

                        // A listed value is selected, unless it is the <MULTI> key (compared
                        // case-insensitively), whose item is removed; ContactDetails_Both may then
                        // insert its own "Multiple" item.
                        if (ddl.Items.FindByValue(((MxString)field).Value) != null)
                        {
                            ListItem li = ddl.Items.FindByValue(((MxString)field).Value);
                            if (String.Compare(((MxString)field).Value, User.GetUserKeyFromId("<MULTI>"), true) == 0) //case insensitive
                            {
                                ddl.Items.Remove(li);
                            }
                            else
                            {
                                li.Selected = true;
                            }
                        }
                        else
                        {
                            if (String.Compare(((MxString)field).Value, User.GetUserKeyFromId("<MULTI>"), true) == 0) //case insensitive
                            {
                                // This case happens when the current user does not have access to the entity in question.
                                // Therefore, DO NOT try to insert it into the DropDownList.
                                // Note that we are missing a case when editing a Contact. Single Contact Owner/ReadAccess does not support "Multi" in the UI.

                            }
                            else
                            {
                                // A non-empty value missing from the options is inserted at the
                                // top under its display name when editing an existing entry, or
                                // when the user may modify others' private entries. Example: owner
                                // K missing from the list while editing gets a first item named
                                // after K.
                                if ((((MxString)field).Value != String.Empty) && ((!IsInsertMode()) || (TabDialog.CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value == true)))
                                {
                                    ddl.Items.Insert(0, new ListItem(
                                        MaxData.GetUserDisplayNameByKey(this.Page,userAccess, ((MxString)field).Value),
                                        ((MxString)field).Value)
                                        );
                                }
                            }
                        }
                    }
                }
            }
        }


        //
        //
        private static void DecorateLabel(System.Web.UI.WebControls.Label label, MxField field)
        {
            // Same label treatment as BindField: the field label plus a colon, or only a colon
            // appended when the field is null.
            if (label != null)
            {
                if (field != null)
                {
                    label.Text = field.FieldLabel;
                }

                label.Text += ":";
                label.CssClass = "toolbar_text";
            }
        }

        // 
        private void BindContactsList(Label label, DropDownList ddl, MxField field, AbEntryList eList)
        {
            // Fills the reports-to dropdown with every contact in the list except the current one,
            // selecting the one whose key matches the stored value.
            if (label != null)
            {
                if (field != null)
                {
                    label.Text = Server.HtmlEncode(field.FieldLabel);
                }

                label.Text += ":";
                label.CssClass = "toolbar_text";
            }

            if (ddl != null)
            {
                ddl.CssClass = InputCssClass;
            }

            if (field != null)
            {
                MarkIfMandatory(label, field);
                if ((field.GetType().Name.IndexOf("MxString") > -1) && (ddl != null))
                {
                    ddl.Items.Clear();

                    // Every list item and the current entry are cast to Contact, so the list must
                    // hold only contacts.
                    foreach (AbEntry e in eList)
                    {
                        if (((Contact)e).Key != ((Contact)CurrentEntry).Key)
                        {
                            ListItem li = new ListItem(Server.HtmlEncode(e.FullName.Value), ((Contact)e).Key);

                            if (((MxString)field).Value == ((Contact)e).Key)
                            {
                                li.Selected = true;
                            }

                            ddl.Items.Add(li);
                        }
                    }

                    // A blank first item lets the reports-to link be cleared; when no key matched,
                    // the list shows this blank item.
                    ddl.Items.Insert(0, new ListItem("", ""));
                }

                if (ddl != null)
                {
                    ddl.Enabled = field.Modifiable;
                }
            }
        }

        /// <summary>
        /// The label text is the encoded UDF name plus a colon. The text box is always emptied
        /// first and filled, sized and made read-only only when the UDF has a definition.
        /// </summary>
        private void BindField(Label label, TextBox textbox, MyUdf udf)
        {
            if (label != null)
            {
                label.Text = Server.HtmlEncode(udf.Name);
                label.Text += ":";
                label.CssClass = "toolbar_text";
            }

            textbox.CssClass = InputCssClass;

            textbox.Text = "";
            if (udf.definition != null)
            {

                MarkIfMandatory(label, udf);
                textbox.Text = udf.DisplayValue;
                textbox.MaxLength = udf.definition.MaximumCharacters;

                textbox.ReadOnly = !udf.definition.Modifiable;


            }
        }

        /// <summary>
        /// Override of base version...
        /// </summary>
        /// <returns></returns>
        private bool CheckMandatoryUDF(bool bIsInsertMode)
        {
            // Default entries and users without the UdfInsert right skip the check.
            if (MaxData.IsDefaultEntry(CurrentEntry))
            {
                return true;
            }

            if (!TabDialog.CurrentUser.Rights.UdfInsert.Value)
            {
                return true;
            }

            // The regular list is read from session under UDFSessionID, the same list DoSaveUDF
            // saves.
            UdfDefinitionList list = (UdfDefinitionList)Session[UDFSessionID];
            foreach (UdfDefinition udfDef in list)
            {
                if (!(udfDef.Mandatory
                    && (udfDef.TypeId == Valraria.Employee.UdfManager.UDFID_EMAIL_ADDRESS
                    || udfDef.TypeId == Valraria.Employee.UdfManager.UDFID_WEB_SITE
                    || udfDef.TypeId == Valraria.Employee.UdfManager.UDFID_EMAIL_ADDRESS2
                    || udfDef.TypeId == Valraria.Employee.UdfManager.UDFID_EMAIL_ADDRESS3)))
                {
                    // Mandatory e-mail and website UDFs are left to CopyField; any other
                    // mandatory, modifiable UDF with no Field alerts its folder and name and fails
                    // the save at the first one found.
                    if ((udfDef.Mandatory) && (udfDef.Field == null) && (udfDef.Modifiable))
                    {
                        string UdfName = ConstructUdfFieldName(udfDef);

                        SessionVars.Alert(this.Page, m_StrResMgr.GetString(-1, "MSG_EmptyMandatoryUDFs") + UdfName);

                        // TypeId below 57000 shows the UDF sub-tab, anything else the basic-info
                        // sub-tab; for example TypeId 12 shows the UDF tab and 57998 the basic
                        // info.
                        if (udfDef.TypeId < 57000)
                        {
                            ForceUDFTab();
                        }
                        else
                        {
                            ForceBasicInfoTab();
                        }

                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The backslash-n is two literal characters, producing a line break only once the text is
        /// inside a script string. Example: folder Sales and field Region give \nField name:
        /// Sales/Region; an empty folder drops the prefix and slash.
        /// </summary>
        private static string ConstructUdfFieldName(UdfDefinition udfDef)
        {
            string str = "\\nField name: ";
            if (udfDef.Folder != "")
            {
                str += udfDef.Folder + "/";
            }
            str += udfDef.FieldName;
            return str;
        }

        /// <summary>
        /// Works only on the definition whose key matches the wrapper.
        /// </summary>
        private void SaveMyUdf(UdfDefinition udfDef, MyUdf udf)
        {
            if (udfDef.Key == udf.Key)
            {
                MxField field;
                // A non-empty value on an empty wrapper gets a new empty field and bit 1 (insert);
                // a non-empty wrapper keeps its field and gets bit 2 (update); an empty value on
                // an empty wrapper changes nothing. The value is then written into the field.
                if ((udf.DisplayValue != "") && (udf.isEmpty))
                {
                    field = udfDef.NewEmptyField(true);
                    udfDef.UserInt |= 1; // flag new
                }
                else if (!udf.isEmpty)
                {
                    field = udfDef.Field;
                    udfDef.UserInt |= 2; // flag for update
                }
                else
                {
                    return; // empty field, nothing to change -- done here!
                }

                if (field != null)
                    ((MxString)field).Value = udf.DisplayValue;
            }
        }

        /// <summary>
        /// Returns the friendly value of the first definition with the same key, searching the
        /// regular list before the system list; bit 4 or a missing field gives an empty string.
        /// </summary>
        private string GetUDFValueFromSession(UdfDefinition udfDef)
        {
            // system UDFs show the entry identification
            if (udfDef.TypeId < -800)
            {
                return MaxData.GetIDentification(CurrentEntry);
            }

            // The regular list is searched first, so when both lists hold the same key the regular
            // one wins.
            IEnumerator enumerator = udfDefList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                UdfDefinition def = (UdfDefinition)enumerator.Current;
                if (def.Key == udfDef.Key)
                {
                    if ((def.UserInt & 4) > 0) return "";
                    if (def.Field != null)
                    {
                        return def.Field.ToFriendlyString(MaxData.GetPortalCultureString(Page));
                    }
                    return "";
                }
            }

            enumerator = sysUdfDefList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                UdfDefinition def = (UdfDefinition)enumerator.Current;
                if (def.Key == udfDef.Key)
                {
                    if ((def.UserInt & 4) > 0) return "";
                    if (def.Field != null)
                    {
                        return def.Field.ToFriendlyString(MaxData.GetPortalCultureString(Page));
                    }
                    return "";
                }
            }

            return "";
        }

        /// <summary>
        /// Keeps a log of errors, in case something goes wrong...
        /// </summary>
        /// <param name="Message"></param>
        private void ErrorLog(string Message)
        {
            // Writes the alert straight into the response output. CR-LF pairs and double quotes
            // are escaped so the message fits the double-quoted script string.
            Response.Write(
                "<script language=\"JavaScript\">" +
                "alert (\"" + Message.Replace("\r\n", "\\r\\n").Replace("\"", "\\\"") + "\");" +
                "</script>"
                );
        }

        /// <summary>
        /// Shows the basic-info sub-panel, then runs setup before OnContentUpdate, which needs a
        /// ready dialog.
        /// </summary>
        private void btnSubTabBI_Click(object sender, EventArgs e)
        {
            this.panelBasicInfo.Visible = true;
            this.btnSubTabBI.CssClass = "subTabSelected";

            this.panelViewUDFs.Visible = false;
            this.btnSubTabUDFs.CssClass = "subTab";

            this.GlobalSetup();
            this.OnContentUpdate();
        }

        /// <summary>
        /// UDFsTab runs GlobalSetup itself, so no separate setup call is needed here.
        /// </summary>
        private void btnSubTabUDFs_Click(object sender, EventArgs e)
        {
            this.panelBasicInfo.Visible = false;
            this.btnSubTabBI.CssClass = "subTab";

            this.panelViewUDFs.Visible = true;
            this.btnSubTabUDFs.CssClass = "subTabSelected";

            this.UDFsTab();
            this.OnContentUpdate();
        }

        private void buttonAddress_Click(object sender, EventArgs e)
        {
            // The mailing address chosen in the picker is read from session by key; when nothing
            // is chosen, only OnContentUpdate runs.
            if (Session["SELECTED_MA"] != null && (Session["SELECTED_MA"] as string) != "")
            {
                this.GlobalSetup();
                string selectedMA = Session["SELECTED_MA"].ToString();
                Valraria.Data.AddressAccess na = TabDialog.Master.CreateAddressAccess(TabDialog.LoginString);
                AddressList addrList = na.ReadList(Search.KEY(selectedMA), 1);

                if (addrList.Count > 0)
                {
                    Address newAddress = addrList[0];

                    // OnContentUpdate runs before the controls are overwritten, so the new address
                    // values are the last ones written.
                    OnContentUpdate();

                    // The new address replaces CurrentAddress in memory only; SELECTED_MA stays in
                    // session, and SaveEntry passes it to Update.
                    CurrentEntry.CurrentAddress = newAddress;
                    //
                    //
                    fieldAddress1.Text = newAddress.AddressLine1.Value;
                    fieldAddress2.Text = newAddress.AddressLine2.Value;

                    fieldCityCmb.Text = newAddress.City.Value;
                    fieldStateCmb.Text = newAddress.StateProvince.Value;

                    fieldZip.Text = newAddress.ZipCode.Value;

                    fieldCountryCmb.Text = newAddress.Country.Value;
                }
            }
            else
            {

                OnContentUpdate();
            }
        }

        private void buttonPartner_Click(object sender, EventArgs e)
        {
            // After the partner picker, the name is resolved from the hidden key; any lookup
            // failure is ignored and the text box keeps its old value.
            if (fieldPartnerHidden.Value != "")
            {
                GlobalSetup();
                try
                {
                    fieldPartner.Text = MaxData.getEntryName(MaxData.getEntryByKey(TabDialog.abEntryAccess, fieldPartnerHidden.Value));
                }
                catch { }
            }
            
            OnContentUpdate();
        }

        private void buttonEmails_Click(object sender, EventArgs e)
        {
            // DefaultEmailIdx chooses which address becomes first: 1 changes nothing, 2 swaps
            // slots 1 and 2, and any other value swaps slots 1 and 3. Only the text boxes are
            // swapped; the change is stored on the next save.
            if (Session["DefaultEmailIdx"] != null)
            {
                GlobalSetup();

                int nDefaultEmailIndex = Convert.ToInt32(Session["DefaultEmailIdx"]);

                // Convert.ToInt32 accepts the stored index as a number or as numeric text.
                switch (nDefaultEmailIndex)
                {
                    case 1: break;
                    case 2:
                        {
                            string temp;
                            temp = fieldEmail1Description.Text;
                            fieldEmail1Description.Text = fieldEmail2Description.Text;
                            fieldEmail2Description.Text = temp;
                            temp = fieldEmail1.Text;
                            fieldEmail1.Text = fieldEmail2.Text;
                            fieldEmail2.Text = temp;
                        }
                        break;
                    default: // case 3:
                        {
                            string temp;
                            temp = fieldEmail1Description.Text;
                            fieldEmail1Description.Text = fieldEmail3Description.Text;
                            fieldEmail3Description.Text = temp;
                            temp = fieldEmail1.Text;
                            fieldEmail1.Text = fieldEmail3.Text;
                            fieldEmail3.Text = temp;
                        }
                        break;
                }

                // The picked index is removed, so a later postback does not swap again.
                Session.Remove("DefaultEmailIdx");
            }

            OnContentUpdate();
        }

        private void ddKeyFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The view selection is saved in session and in the entry's key-field settings, then
            // the client code is reset and the view list rebuilt.
            GlobalSetup();

            Session["LastSelectedKeyFieldList"] = ddKeyFields.SelectedValue;
            TabDialog.abEntryAccess.SaveKeyFieldSettings(CurrentEntry, ddKeyFields.SelectedValue);

            // Emptied so the client code for the previous key-field list does not remain.
            this.UdfCollectionCodeHolder.Value = "";

            PrepareUdfLists(false);
            KeyFields_View();

            OnContentUpdate();
        }

        /// <summary>
        /// Edit counterpart of ddKeyFields_SelectedIndexChanged, rebuilding the edit slots instead
        /// of the view table.
        /// </summary>
        private void ddEditKeyFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            GlobalSetup();

            Session["LastSelectedKeyFieldList"] = ddEditKeyFields.SelectedValue;
            TabDialog.abEntryAccess.SaveKeyFieldSettings(CurrentEntry, ddEditKeyFields.SelectedValue);

            this.UdfCollectionCodeHolder.Value = "";

            PrepareUdfLists(false);
            KeyFields_Edit();

            OnContentUpdate();
        }

        #region Web Form Designer generated code
        /// <summary>
        /// Captions are set before base.OnInit; the handlers are attached on every request, because
        /// event wiring is not kept across postbacks.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            this.SetInterfaceStrings();
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
            // Handlers for the sub-tab buttons, the address, e-mail and partner pickers, and both
            // key-field dropdowns.
            this.btnSubTabBI.Click += new System.EventHandler(this.btnSubTabBI_Click);
            this.btnSubTabUDFs.Click += new System.EventHandler(this.btnSubTabUDFs_Click);
            this.buttonAddress.Click += new System.EventHandler(this.buttonAddress_Click);
            this.buttonEmails.Click += new System.EventHandler(this.buttonEmails_Click);
            this.buttonPartner.Click += new System.EventHandler(this.buttonPartner_Click);
            this.ddKeyFields.SelectedIndexChanged += new System.EventHandler(this.ddKeyFields_SelectedIndexChanged);
            this.ddEditKeyFields.SelectedIndexChanged += new System.EventHandler(this.ddEditKeyFields_SelectedIndexChanged);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
    }
}
