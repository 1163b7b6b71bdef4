/*
 * Drives a tabbed dialog that shows, edits or creates a customer-service case. OnInit takes the
 * string resource manager from the session, lets the base dialog initialise, then builds the
 * toolbar and loads the tabs from DialogTabs.xml, filtered by the user's rights. If the session
 * has expired, OnInit shows the expired panel instead and builds no toolbar. On the first request
 * Page_Load picks the case: an existing key, the user's default case entry, or a new case seeded
 * from a master key, which can be a case, account, contact, individual or opportunity. SetMenus
 * attaches client scripts carrying the case key, and EnableToolbarButtons and
 * EnablePrevNextButtons recompute which buttons are enabled from mode, rights, tab, status and the
 * key list of the "cases" grid. OnActionClick wraps the base save, edit and delete handling,
 * re-reading the case and refreshing content, footer and toolbar afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;

using Valraria.Data;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Web.UI.ActionsFooter;
using Valraria.Web.UI.Elements;
using Valraria.Web.UI.MaxGrid;
using Valraria.Web.UI.WindowTabs;
using Valraria.Portal.StaticClasses;

using Valraria.Employee;
using Valraria.Employee.Dialogs.TabbedDialogs;
using Valraria.Employee.StaticClasses;

using Valraria.Portal.Shared;

using Karamasoft.WebControls.UltimateEditor;

namespace Valraria.Employee.Dialogs.TabbedDialogs
{
    /// <summary>
    /// Case dialog built on MaxTabbedCaseDialog; it needs session state because the string resource
    /// manager, the logged-in user, the case being edited and several flags are all read from or
    /// written to Session.
    /// </summary>
    public class CustomerCase : Valraria.Web.UI.MaxTabbedCaseDialog, IRequiresSessionState
    {
        #region Directives etc.
        /// <summary>
        /// Typed access to the request's profile object, cast from Context.Profile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)(Context.Profile); }
        }

        /// <summary>
        /// Typed access to the application instance, cast from Context.ApplicationInstance.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)(Context.ApplicationInstance); }
        }

        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        /// <summary>
        /// Rich text editor; after a session expiry OnInit makes it read-only and refills it with
        /// the HTML that was posted for it.
        /// </summary>
        protected UltimateEditor UltimateEditor1;
        /// <summary>
        /// Shown only when OnInit has recovered posted editor text after a session expiry.
        /// </summary>
        protected System.Web.UI.WebControls.Panel SavedNoteTextPanel;

        /// <summary>
        /// Taken from Session["StringResourceManager"] in OnInit; most later GetString calls here
        /// use it without a null check, so it must be present for the toolbar and footer to build.
        /// </summary>
        private Valraria.Administrator.StrResourceMgr m_StrResMgr;
        #endregion

        #region Fields

        /// <summary>
        /// Namespace argument passed with every GetString lookup in this class.
        /// </summary>
        private const int StrNamespace = -1;

        /// <summary>
        /// Made visible by OnInit when the base initialisation reports an expired session;
        /// Page_Load tests it to skip all of its work.
        /// </summary>
        protected System.Web.UI.WebControls.Panel panelExpiredSession;
        /// <summary>
        /// Shown when a new case is requested but neither the query string nor the page key manager
        /// supplies a master key.
        /// </summary>
        protected System.Web.UI.WebControls.Panel panelNothingSelected;
        /// <summary>
        /// Set at the end of Page_Load to the case's contact key, or to its parent key when the
        /// contact key is empty.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidDialogKey;
        /// <summary>
        /// Holds the dialog title text built by setParentDialogTitle.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidEntryName;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        /// <summary>
        /// EnableSpellButton clears this panel and adds exactly one script to it on each call.
        /// </summary>
        protected System.Web.UI.WebControls.Panel ScriptHolder;
        /// <summary>
        /// Previous/next buttons created in OnInit; EnablePrevNextButtons and EnableToolbarButtons
        /// decide whether they are disabled.
        /// </summary>
        protected MaxToolbarButton btnUp;
        protected MaxToolbarButton btnDn;
        protected MaxToolbarButton btnMonitor;
        private MaxToolbarButton btnViewInAB;
        private MaxToolbarButton btnKnowledge;
        private MaxToolbarButton btnResolve;
        private MaxToolbarButton btnAssign;
        private MaxToolbarButton btnEscalate;
        /// <summary>
        /// Tab returned by WindowTabs.LoadFromXML in OnInit.
        /// </summary>
        private MaxWindowTab mainTab;
        /// <summary>
        /// Dropdown commands whose client onclick scripts SetMenus fills in with the current case
        /// key.
        /// </summary>
        private MaxToolbarDropdownCommand ddCreateTask;
        private MaxToolbarDropdownCommand ddCreateAppt;
        private MaxToolbarDropdownCommand ddCreateOpportunity;
        private MaxToolbarDropdownCommand ddMakeCall;
        private MaxToolbarDropdownCommand ddReceiveCall;
        private MaxToolbarDropdownCommand ddTimeTask;
        private MaxToolbarDropdownCommand ddWriteEmail;
        private MaxToolbarDropdownCommand ddDrawMap;
        /// <summary>
        /// Properties and print buttons; they get their onclick scripts from SetMenus and are
        /// enabled only in view mode.
        /// </summary>
        private MaxToolbarButton btnProps;
        private MaxToolbarButton btnPrint;
        #endregion

        #region Properties

        #region Strings used in JavaScripts
        protected string interfaceStringDialogTitle = "";

        /// <summary>
        /// Protected so the page markup can embed them in its scripts; SetInterfaceStrings fills
        /// them only when OnInit found the string resource manager, otherwise they stay empty.
        /// </summary>
        protected string interfaceStringSessionTimeout = "";
        protected string interfaceStringSessionExpired = "";
        protected string interfaceStringExpireReason = "";
        protected string interfaceStringNoteNotSaved = "";
        protected string interfaceStringNoteSaveHint = "";
        protected string interfaceStringUnableCreateCase = "";
        protected string interfaceStringCreateCaseRequire = "";
        protected string interfaceStringSelABook = "";
        #endregion Strings used in JavaScripts

        #endregion Properties


        #region Private Methods
        /// <summary>
        /// Copies localized messages into the interfaceString fields; OnInit calls it before
        /// InitializeComponent and base.OnInit so the strings are ready even when the session has
        /// expired.
        /// </summary>
        private void SetInterfaceStrings()
        {                       
            interfaceStringSessionTimeout = m_StrResMgr.GetString(StrNamespace, "MSG_LINK_SESSION_TIME_OUT");
            interfaceStringSessionExpired = m_StrResMgr.GetString(StrNamespace, "MSG_LINK_SESSION_EXPIRED");
            interfaceStringExpireReason = m_StrResMgr.GetString(StrNamespace, "MSG_LINK_SESSION_EXPIRED_REASON");
            interfaceStringNoteNotSaved = m_StrResMgr.GetString(StrNamespace, "MSG_NOTE_NOT_SAVED");
            interfaceStringNoteSaveHint = m_StrResMgr.GetString(StrNamespace, "MSG_NOTE_SAVE_HINT");
            interfaceStringUnableCreateCase = m_StrResMgr.GetString(StrNamespace, "MSG_CS_UNABLE_CREATE");
            interfaceStringCreateCaseRequire = m_StrResMgr.GetString(StrNamespace, "MSG_CS_CREATE_CASE_REQUIRE");
            interfaceStringSelABook = m_StrResMgr.GetString(StrNamespace, "MSG_CS_SEL_ABOOK_ENTRY");
        }


        /// <summary>
        /// Populate/Edit the CurrentEntry</summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Dirty starts false on every request. The resolve, assign, escalate and monitor
            // handlers and the basic tab's save set it, and OnActionClick reads it when a delete is
            // cancelled and after a save.
            this.Dirty = false;

            // On an expired session OnInit showed the expired panel and built no toolbar.
            if (this.panelExpiredSession.Visible)
            {
                // The toolbar fields are still null on this path, so returning here keeps the
                // calls below from dereferencing them.
                return;
            }

            // A postback whose event argument is "refresh" re-reads the case from storage and
            // redraws the tab content, so the menus built below use the stored data.
            if (Request["__EVENTARGUMENT"] == "refresh")
            {
                this.CurrentEntry = this.ReadEntry(this.CurrentEntryKey);
                this.Content.RefreshContent();
            }

            // Footer captions are localized again on every request, postbacks included.
            ActionsFooter.SetAddBtnText(m_StrResMgr.GetString(StrNamespace, "GEN_DIALOG_ADD") + "...");
            ActionsFooter.SetEditBtnText(m_StrResMgr.GetString(StrNamespace, "GEN_DIALOG_EDIT"));
            ActionsFooter.SetDeleteBtnText(m_StrResMgr.GetString(StrNamespace, "GEN_DIALOG_DEL"));
            ActionsFooter.SetCloseBtnText(m_StrResMgr.GetString(StrNamespace, "GEN_DIALOG_CLOSE"));
            ActionsFooter.SetDownloadBtnText(m_StrResMgr.GetString(StrNamespace, "GEN_KB_DOWNLOAD"));
            ActionsFooter.SetSaveBtnText(m_StrResMgr.GetString(StrNamespace, "GEN_DIALOG_SAVE"));
            ActionsFooter.setOKBtnText(m_StrResMgr.GetString(StrNamespace, "GEN_DIALOG_OK"));
            ActionsFooter.SetCancelBtnText(m_StrResMgr.GetString(StrNamespace, "GEN_DIALOG_CANCEL"));

            // Registers a client-side string table that maps JSS_MsgEmailNotSetupProfile to its
            // localized message; the fixed key "__JSSTRING_SCRIPT__" keeps it registered once per
            // page.
            JSStringBuilder jsStringBuilder = new JSStringBuilder(new string[,] { { "JSS_MsgEmailNotSetupProfile", "MSG_EMAIL_NOT_SETUP_PROFILE" } });
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", jsStringBuilder.GetGeneratedString(m_StrResMgr, true));

            // The case is chosen only on the first request, from one of three sources: a key in
            // the query string, the user's default case entry, or a master key the new case is
            // seeded from.
            if (!this.IsPostBack)
            {
                //if there is previously added session for CSMonitor change page flag, remove it.
                Session.Remove("__CSMonitoring_FirstTimeFlag");

                // A non-empty key opens an existing case, in view mode unless mode=edit is also
                // given.
                if ( (Request["key"] != null) && (Request["key"] != "") )
                {
                    this.Mode = MaxTabbedDialogMode.View;

                    if (Request["mode"] == "edit") 
                        this.Mode = MaxTabbedDialogMode.Modify;

                    this.CurrentEntryKey = Request["key"];
                    this.CurrentEntry = this.ReadEntry(this.CurrentEntryKey);                   

                    // DontCreate marks the entry as an existing case rather than a new one.
                    this.CurrentNewEntryMode = MaxTabbedCaseDialogNewEntryMode.DontCreate;
                    
                    // Any non-empty tab parameter forces the selected tab; OnInit has already set
                    // SelectedTabID when the value is "notes" or "docs".
                    if ((Request["tab"]!="")&&(Request["tab"]!=null))
                    {
                        WindowTabs.ForceSelectedTab();
                    }
                }
                else
                {
                    // No key means a case is being created, so the dialog starts in Modify with
                    // the footer's Cancel button disabled.
                    this.Mode = MaxTabbedDialogMode.Modify;
                    ActionsFooter.DisableCancelButton();
                    DisableControls();

                    // entryType=defaultEntry edits the user's default case entry itself, and the
                    // dialog uses that entry's own key as the current key.
                    if (Request["entryType"] == "defaultEntry")
                    {
                        DefaultCSCaseEntry dcse = cscaseAccess.ReadDefaultCSCaseEntry(this.CurrentUser.Key);
                        this.CurrentEntry = dcse;
                        this.CurrentEntryKey =this.CurrentEntry.Key;
                        this.CurrentNewEntryMode = MaxTabbedCaseDialogNewEntryMode.UseDefaultEntry;
                    }
                    else
                    {
                        string masterKey = "";
                        // The master key comes from the query string, or else from the first key
                        // the page key manager holds; if neither yields one it stays empty.
                        if ((Request["masterKey"] == null) || (Request["masterKey"] == ""))
                        {
                            // New case
                            MaxPageKeyManager pageKeyMgr = new MaxPageKeyManager(this.Page);
                            // GetKey(1) returns string.Empty when there is no key, and the check
                            // below then leaves masterKey empty.
                            string sKey = pageKeyMgr.GetKey(1);
                            if( sKey != string.Empty )
                            {
                                masterKey = sKey;
                            }
                        }
                        else
                        {
                            masterKey = Request["masterKey"];
                        }

                        if (masterKey != "")
                        {
                            // The master key's object type decides the seed: for a case, its
                            // parent becomes PreviousEntryKey and its contact is copied; for an
                            // account, contact, individual or opportunity, the master key itself
                            // becomes PreviousEntryKey. Other types leave PreviousEntryKey
                            // untouched.
                            int retVal = ObjectType.GetObjectType(masterKey);

                            // Cleared so that only a case master key can supply a contact for the
                            // new case.
                            this.ParentContactKey = string.Empty;

                            if (retVal == (int)ObjectType.ItemType.CSCase)
                            {
                                CSCase existingCase = this.ReadEntry(masterKey);

                                this.PreviousEntryKey = existingCase.ParentKey;
                                this.ParentContactKey = existingCase.ContactKey.Value;
                            }
                            else if (retVal == (int)ObjectType.ItemType.Account || retVal == (int)ObjectType.ItemType.Contact || retVal == (int)ObjectType.ItemType.Individual || retVal == (int)ObjectType.ItemType.Opportunity)
                            {
                                this.PreviousEntryKey = masterKey;

                            }
                            DefaultCSCaseEntry dcse = cscaseAccess.ReadDefaultCSCaseEntry(this.CurrentUser.Key);
                            // When the seed is a contact that fails CheckIfContactsParentPublic,
                            // the form is emptied, an alert is shown and the window closes before
                            // any case is built. That check throws instead when the key is empty
                            // or the contact cannot be read.
                            if (ObjectType.GetObjectType(this.PreviousEntryKey) == (int)ObjectType.ItemType.Contact &&
                                !CheckIfContactsParentPublic(this.PreviousEntryKey))
                            {
                                this.Form1.Controls.Clear();
                                SessionVars.Alert(this, m_StrResMgr.GetString(StrNamespace, "MSG_CC_CANNOT_CREATE_CASE"));
                                JavaScript.CloseWindow(this);
                                return;
                            }
                            // The new case is built from the seed key, the user's default entry
                            // and the case data access. SetFieldLabels needs
                            // Session["CurrentAddressBookKey"] to be present, since ToString on a
                            // missing value throws.
                            this.CurrentEntry = new CSCase(this.PreviousEntryKey, dcse, cscaseAccess);
                            this.CurrentEntry.SetFieldLabels(this.Session["CurrentAddressBookKey"].ToString());
                            
                            // Copying the contact makes a case created from another case follow
                            // the same contact.
                            if (this.ParentContactKey != string.Empty)
                            {
                                this.CurrentEntry.ContactKey.Value = this.ParentContactKey; 
                            }

                            this.CurrentEntryKey = this.CurrentEntry.Key;
                            this.CurrentNewEntryMode = MaxTabbedCaseDialogNewEntryMode.UseDefaultEntryAndPreviousEntry;
                        }
                        else
                        {
                            // With no master key at all, only the nothing-selected panel is shown;
                            // menus, buttons and the hidden fields are not set up for this
                            // request.
                            this.panelNothingSelected.Visible = true;
                            return;
                        }
                    }

                    // The case being created or edited is kept in the session; OnActionClick
                    // stores it again after actions taken in Modify.
                    Session["__currentlyEditedCase"] = this.CurrentEntry;
                }

            }

            // Without a case, SetMenus is skipped and only the Cancel button is disabled.
            if (this.CurrentEntry != null)
            {
                SetMenus(this.CurrentEntry, this.CurrentEntryKey);
            }
            else
            {
                ActionsFooter.DisableCancelButton();
            }

            // EnablePrevNextButtons ends by calling EnableToolbarButtons, so every request
            // recomputes the whole toolbar state.
            EnablePrevNextButtons();

            if (this.CurrentEntry != null)
            {
                // Example: a case with an empty contact key puts its ParentKey here; with contact
                // key "C1" it puts "C1".
                this.hidDialogKey.Value = this.CurrentEntry.ContactKey.Value.Equals(string.Empty) ? this.CurrentEntry.ParentKey : this.CurrentEntry.ContactKey.Value;
            }

            setParentDialogTitle();
        }

        /// <summary>
        /// Builds the title as the localized case-dialog title, a space and the case number, then "
        /// - " and the subject when there is one. A 100-character subject is cut to its first 70
        /// characters plus "...", 73 characters in all. Without a case only the localized title
        /// remains.
        /// </summary>
        private void setParentDialogTitle()
        {
            this.hidEntryName.Value = m_StrResMgr.GetString(StrNamespace, "GEN_CC_DIALOG_TITLE");
            if (this.CurrentEntry != null)
            {
                this.hidEntryName.Value += " " + this.CurrentEntry.CaseNumber;                

                string subject = this.CurrentEntry.Subject.Value;
                if (subject.Length > 0)
                {
                    //Trim subject if more than 70 char in length
                    if (subject.Length > 70)
                    {
                        subject = subject.Substring(0, 70) + "...";
                    }

                    this.hidEntryName.Value += " - " + subject;
                }
            }
        }        

        /// <summary>
        /// Returns early when there is no case or the key is empty. Every caller passes
        /// CurrentEntry and CurrentEntryKey, so oCase and this.CurrentEntry refer to the same
        /// object. The key is URL-encoded before it is placed in each script.
        /// </summary>
        private void SetMenus(CSCase oCase, string sCurrentEntryKey)
        {
            if ( (oCase == null) || (sCurrentEntryKey.Equals(string.Empty))) 
                return;

            // The second argument passed to createAppt is always an empty string.
            string defaultEmail = "";
            string caseKey = this.Server.UrlEncode(oCase.Key);

            // In the "if (!fn(...)) return false;" pattern, a false result from the client
            // function stops the click in the browser.
            this.ddCreateTask.OnClickMethod = string.Format("if (!createTask('{0}')) return false;", caseKey);
            this.ddCreateAppt.OnClickMethod = string.Format("if (!createAppt('{0}','{1}')) return false;", caseKey, defaultEmail);
            this.btnProps.OnClickMethod = string.Format("openDialog('CSProperties.aspx?key={0}', 270, 310); return false;", caseKey);
          
            // The typeof test lets the print button do nothing on pages where doPrinting is not
            // defined.
            this.btnPrint.OnClickMethod = "if( typeof(doPrinting) != 'undefined') doPrinting ('" + caseKey + "');return false;";

            this.DisablePrintButtonJSMethod(this.btnPrint); 

            // The opportunity command gets the case key and the case's contact key only when the
            // user may insert opportunities; otherwise it is disabled.
            if (this.CurrentUser.Rights.OpportunityInsert.Value )
            {
                this.ddCreateOpportunity.OnClickMethod = string.Format("if (!createOpp('{0}','{1}')) return false;", caseKey, this.Server.UrlEncode(oCase.ContactKey.Value));
            }
            else
            {
                this.ddCreateOpportunity.Disabled = true;
            }

            //Call buttons are phone specific, may not exist
            if (this.ddMakeCall != null)
            {
                // The phone commands pass the case key and the "cases" context to the client-side
                // phone dialogs.
                this.ddMakeCall.OnClickMethod = string.Format("if (!openPhoneMakeCallFromDialog('{0}', '{1}')) return false;", Server.UrlEncode(this.CurrentEntry.Key), "cases");
            }
            if (this.ddReceiveCall != null)
            {
                this.ddReceiveCall.OnClickMethod = string.Format("if (!openPhoneTimerFromDialog('{0}', '{1}')) return false;", Server.UrlEncode(this.CurrentEntry.Key), "cases");
            }
            if (this.ddTimeTask != null)
            {
                // When openTimerHelperDialog returns false this script closes the window rather
                // than cancelling the click.
                this.ddTimeTask.OnClickMethod = string.Format("if (!openTimerHelperDialog('{0}', '{1}')) window.close();", "cases", Server.UrlEncode(this.CurrentEntry.Key));
            }

            // ResolveCaseDialog decides in the browser; only when it returns true does the click
            // reach btnResolve_Click on the server.
            string sResolveJsFunction = string.Format("if (!ResolveCaseDialog('{0}')) return false;", Server.UrlEncode(this.CurrentEntryKey));
            this.btnResolve.OnClickMethod = sResolveJsFunction;

            this.ddWriteEmail.OnClickMethod = string.Format("if (!writeEmail('{0}','{1}')) return false;", Server.UrlEncode(this.CurrentEntry.Key), "1");            

            // The map is drawn for the contact when the case has one, and otherwise for its
            // parent.
            if (string.IsNullOrEmpty(this.CurrentEntry.ContactKey.Value))
            {
                this.ddDrawMap.OnClickMethod =  string.Format("openDrawMapDialog('{0}'); return false;", Server.UrlEncode(this.CurrentEntry.ParentKey));
            }
            else
            {
                this.ddDrawMap.OnClickMethod = string.Format("openDrawMapDialog('{0}'); return false;", Server.UrlEncode(this.CurrentEntry.ContactKey.Value));
            }

            // The spell button state is recomputed here because the case, mode or tab may have
            // changed since the last call.
            SetSpellButton();
        }

        /// <summary>
        /// Called from EnablePrevNextButtons and OnActionClick. Rights are applied first, then the
        /// tab and status rules, then onclick scripts for the buttons still enabled, and last the
        /// Modify and address-book overrides. A script can therefore be attached to a button that
        /// is disabled in a later step.
        /// </summary>
        public override void EnableToolbarButtons()
        {
            // In CS toolbar, only the flag button needs to be disabled if there is no Knowledgebase
            if (this.CurrentEntry != null && this.Mode != MaxTabbedDialogMode.Modify)
            {
                // The knowledge base button is disabled when the case has no article number; in
                // Modify its state is not changed here.
                btnKnowledge.Disabled = (this.CurrentEntry.ArticleNumber.Value == "");
            }
            // For Assign, Esacalte & Resolve, if user is in read only mode, disable it
            btnAssign.Disabled = !this.CurrentUser.Rights.CustomerServiceModify.Value;
            btnResolve.Disabled = !this.CurrentUser.Rights.CustomerServiceModify.Value;
            btnEscalate.Disabled = !this.CurrentUser.Rights.CustomerServiceModify.Value;

            // monitor button needs disable in some tab page (notes and Documents)
            if ((this.CurrentTab.Text.CompareTo("Notes") == 0) || (this.CurrentTab.Text.CompareTo("Documents") == 0))
            {
                if (this.Mode == MaxTabbedDialogMode.Modify)
                {
                    btnMonitor.Disabled = true;
                }
                else
                {
                    btnMonitor.Disabled = !this.CurrentUser.Rights.CustomerServiceModify.Value;
                }
            }
            else
            {
                btnMonitor.Disabled = !this.CurrentUser.Rights.CustomerServiceModify.Value;
            }

            // enable print & property buttons in view mode
            if (this.CurrentEntry != null && this.Mode != MaxTabbedDialogMode.Modify)
            {
                // Print and properties are only enabled here, never disabled; their Modify state
                // comes from elsewhere.
                btnPrint.Disabled = false;
                btnProps.Disabled = false;
            }
            if( this.CurrentEntry != null)
            {
                // disable Resolve button, if the case api status is resolved
                // or closed before entering this dialog.
                OptionList statusList = this.cscaseAccess.ReadStatusOptionListForResolve();

                foreach (Option oValue in statusList)
                {
                    if (oValue.FieldValue == this.CurrentEntry.Status.Value.ToString())
                    {
                        btnResolve.Disabled = true;
                        break;
                    }
                }

                // now set up the onclick function for monitor, Assign & Escalate button
                if (btnMonitor.Disabled == false)
                {
                    // The modal's return value decides the click: only '1' returns true and lets
                    // the postback reach btnMonitor_Click. mode=1 is passed in Modify and an empty
                    // mode otherwise.
                    btnMonitor.OnClickMethod = string.Format(
                        "return '1' == openModalWindow_Gen('../CSCases/monitorCase.aspx?key={0}&mode={1}', 430, 480);"
                        ,Server.UrlEncode(this.CurrentEntryKey)
                        ,((this.Mode == MaxTabbedDialogMode.Modify)?"1":"")
                        );
                }

                if (btnAssign.Disabled == false)
                {
                        // A modal result other than '1' cancels the click; '1' lets the postback
                        // reach btnAssign_Click, which re-reads the case.
                        btnAssign.OnClickMethod = string.Format(
                            "var res = openModalWindow_Gen('../CSCases/AssignCase.aspx?key={0}',  450, 500); if(res != '1' ) return false;", Server.UrlEncode(this.CurrentEntryKey));
                }

                if (btnEscalate.Disabled == false)
                {
                    // Same pattern as Assign: only a '1' result from EscalateCase.aspx lets the
                    // postback reach btnEscalate_Click.
                    btnEscalate.OnClickMethod = string.Format(
                        "var res = openModalWindow_Gen('../CSCases/EscalateCase.aspx?key={0}', 450, 480); if(res != '1' ) return false;", Server.UrlEncode(this.CurrentEntryKey));
                }
                
            }

            // If dialog is in edit mode, disable all of the below
            if (this.Mode == MaxTabbedDialogMode.Modify)            
            {
                // These three stay disabled in Modify whatever the rights and status rules above
                // decided.
                btnAssign.Disabled = true;
                btnResolve.Disabled = true;
                btnEscalate.Disabled = true;
            }

            //up/down button will be disabled if the case window is opened from AB
            try
            {
                // A missing Session["hidden_pageId"] makes ToString throw, and the empty catch
                // then leaves the up/down states unchanged.
                string value = Session["hidden_pageId"].ToString();
                if (value == "ab")
                {
                    btnUp.Disabled = true;
                    btnDn.Disabled = true;
                }
            }
            catch (Exception) { }
        }

        #endregion Private Methods

        /// <summary>
        /// OnInit method</summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {

            // The later GetString calls in OnInit are not guarded, so a missing resource manager
            // only takes effect here and in SetInterfaceStrings.
            m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
            if (m_StrResMgr != null)
            {
                SetInterfaceStrings();
            }
            InitializeComponent();

            // base.OnInit can throw SessionExpireException. In that case the expired panel is
            // shown, the editor becomes read-only, the client-side close confirmation is unbound,
            // and the return skips building the toolbar and tabs.
            try
            {
                //The calling of UltimateEdit.EditorHtml should after InitializeComponent(), 
                //otherwise, the EditorHtml will be null
                
                base.OnInit(e);

            }
            catch (SessionExpireException)
            {
                UltimateEditor1.ReadOnly = true;
                this.panelExpiredSession.Visible = true;

                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "unbindConfirmClose", "UnbindConfirmClose();", true);

                // The first posted field whose name ends with ULTIMATEEDITOR1H, compared in upper
                // case, is put back into the read-only editor so unsaved note text is still
                // visible.
                foreach (string key in Request.Form.AllKeys)
                {
                    if (key.ToUpper().EndsWith("ULTIMATEEDITOR1H"))
                    {
                        this.UltimateEditor1.EditorHtml = Request[key];
                        this.SavedNoteTextPanel.Visible = true;
                        break;
                    }
                }
                return;
            }


            // Both roots are built from the application path so the tab content and image URLs
            // work under any virtual directory.
            string folderUrlTabs = Request.ApplicationPath + "/Dialogs/TabbedDialogs/Tabs/";
            string folderUrlImages = Request.ApplicationPath + "/images/";

            // The spell button comes from the base dialog and is added to the toolbar right after
            // print.
            this.spell = this.InitSpellButton(this.m_StrResMgr.GetString(StrNamespace, "MSG_SpellCheck_Tooltip"));
            
            // After the base dialog enables the toolbar, Dialog_OnAfterEnableToolbar reapplies the
            // spell and monitor rules.
            OnAfterEnableToolbar += new Valraria.Web.UI.MaxTabbedDialog.OnAfterEnableToolbarHandler(Dialog_OnAfterEnableToolbar);

            // #### begin construct the Toolbar
            Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_left_part>"));

            //------- CREATE PRINT BUTTON
            this.btnPrint = new MaxToolbarButton(folderUrlImages + "TabbedDialogs/btn_toolbar_print.png");
            // Print has no server Click handler; its behaviour comes only from the script SetMenus
            // assigns.
            btnPrint.DisabledImageUrl = folderUrlImages + "TabbedDialogs/btn_toolbar_print_disable.png";
            btnPrint.ID = "btnPrint";
            btnPrint.Tooltip = this.m_StrResMgr.GetString(StrNamespace, "GEN_DIALOG_PRINT_COLUMN_REPORT_TOOLTIP");
            Toolbar.Controls.Add(btnPrint);
            Toolbar.Controls.Add(spell);
            Toolbar.Controls.Add(new MaxToolbarSeparator());

            //------- CREATE RESOLVE BUTTON
            btnResolve = new MaxToolbarButton(folderUrlImages + "TabbedDialogs/btn_toolbar_resolve.png");
            btnResolve.DisabledImageUrl = folderUrlImages + "TabbedDialogs/btn_toolbar_resolve_disable.png";
            btnResolve.Tooltip = this.m_StrResMgr.GetString(StrNamespace, "GEN_CS_RESOLVE_TOOLTIP");
            // Resolve, Assign, Escalate and Monitor get server Click handlers that run only when
            // their client scripts let the postback through.
            btnResolve.Click += new EventHandler(this.btnResolve_Click);
            Toolbar.Controls.Add(btnResolve);

            //------- CREATE ASSIGN BUTTON
            btnAssign = new MaxToolbarButton(folderUrlImages + "TabbedDialogs/btn_toolbar_assign.png");
            btnAssign.DisabledImageUrl = folderUrlImages + "TabbedDialogs/btn_toolbar_assign_disable.png";
            btnAssign.Tooltip = this.m_StrResMgr.GetString(StrNamespace, "GEN_CS_ASSIGN_TOOLTIP");
            btnAssign.Click += new EventHandler(this.btnAssign_Click);
            Toolbar.Controls.Add(btnAssign);     

            //------- CREATE ESCALATE BUTTON
            btnEscalate = new MaxToolbarButton(folderUrlImages + "TabbedDialogs/btn_toolbar_escalate.png");
            btnEscalate.DisabledImageUrl = folderUrlImages + "TabbedDialogs/btn_toolbar_escalate_disable.png";
            btnEscalate.Click += new EventHandler(this.btnEscalate_Click);
            btnEscalate.Tooltip = this.m_StrResMgr.GetString(StrNamespace, "GEN_CS_ESCALATE_TOOLTIP");
            Toolbar.Controls.Add(btnEscalate);
 

            //------- CREATE MONITOR BUTTON            
            btnMonitor = new MaxToolbarButton(folderUrlImages + "TabbedDialogs/btn_toolbar_Monitor.png");
            // Monitor shows a text caption and is the only one of these buttons without a disabled
            // image.
            btnMonitor.Text = this.m_StrResMgr.GetString(StrNamespace, "GEN_CS_MONITOR");
            btnMonitor.Tooltip = this.m_StrResMgr.GetString(StrNamespace, "GEN_CS_MONITOR_TOOLTIP");
            btnMonitor.Click += new EventHandler(this.btnMonitor_Click);            
            Toolbar.Controls.Add(btnMonitor);

            //------- CREATE View in A/B BUTTON
            btnViewInAB = new MaxToolbarButton(folderUrlImages + "TabbedDialogs/btn_toolbar_viewInAB.png");
            btnViewInAB.DisabledImageUrl = folderUrlImages + "TabbedDialogs/btn_toolbar_viewInAB_disable.png";
            btnViewInAB.Tooltip = this.m_StrResMgr.GetString(StrNamespace, "GEN_CS_VIEW_ABOOK_ENTRY");
            btnViewInAB.Click += new EventHandler(this.btnViewInAB_Click);
            Toolbar.Controls.Add(btnViewInAB);            

            //-------Create ddmenu_Favorites dropdown menu------
            MaxToolbarDropdown ddFavs = new MaxToolbarDropdown();
            ddFavs.ImageUrl = folderUrlImages + "TabbedDialogs/btn_toolbar_favorite.png";
            ddFavs.DisabledImageUrl = folderUrlImages + "TabbedDialogs/btn_toolbar_favorite_disable.png";
            ddFavs.DownArrowImageUrl = folderUrlImages + "ddm_downarrow.gif";
            ddFavs.Text = this.m_StrResMgr.GetString(StrNamespace, "GEN_CS_FAV_LIST");  // "Favorite Lists";
            ddFavs.ID = "dd_favs";
            ddFavs.Width = 200;
            // The HideMenu script closes the favourites menu. It is also assigned to the
            // make-call, receive-call and time-task commands, and SetMenus replaces it with their
            // own scripts once a case is loaded.
            string sDdFavsOnClick = "HideMenu('" + ddFavs.ID + "')";
            Toolbar.Controls.Add(ddFavs);

            // The three favourites commands post back to ddCmd1_Click, ddCmd2_Click and
            // ddCmd3_Click, which open the list page in view, add or remove mode.
            MaxToolbarDropdownCommand ddCmd1 = new MaxToolbarDropdownCommand();
            ddCmd1.Text = this.m_StrResMgr.GetString(StrNamespace, "GEN_CS_VIEW_FAV_LIST");//"View Favorite List";
            ddCmd1.Click += new EventHandler(this.ddCmd1_Click);
            ddCmd1.OnClickMethod = sDdFavsOnClick;
            ddFavs.Controls.Add(ddCmd1);

            MaxToolbarDropdownCommand ddCmd2 = new MaxToolbarDropdownCommand();
            ddCmd2.Text = this.m_StrResMgr.GetString(StrNamespace, "GEN_CS_ADD_TO_FAV_LIST");//"Add To Favorite List";
            ddCmd2.Click += new EventHandler(this.ddCmd2_Click);
            ddCmd2.OnClickMethod = sDdFavsOnClick;
            ddFavs.Controls.Add(ddCmd2);

            MaxToolbarDropdownCommand ddCmd3 = new MaxToolbarDropdownCommand();
            ddCmd3.Text = this.m_StrResMgr.GetString(StrNamespace, "GEN_CS_REMOVE_FROM_FAV_LIST");//"Remove From Favorite List";
            ddCmd3.Click += new EventHandler(this.ddCmd3_Click);
            ddCmd3.OnClickMethod = sDdFavsOnClick;
            ddFavs.Controls.Add(ddCmd3);

            //------- CREATE PROPERTIES BUTTON
            btnProps = new MaxToolbarButton(folderUrlImages + "TabbedDialogs/btn_toolbar_property.png");
            // Properties has no server Click handler here; SetMenus gives it a script that opens
            // CSProperties.aspx.
            btnProps.DisabledImageUrl = folderUrlImages + "TabbedDialogs/btn_toolbar_property_disable.png";
            btnProps.Tooltip = this.m_StrResMgr.GetString(StrNamespace, "GEN_CS_PROP_TOOLTIP");
            Toolbar.Controls.Add(btnProps);

            Toolbar.Controls.Add(new MaxToolbarSeparator());


            //-------Create ddmenu_Actions dropdown menu------
            MaxToolbarDropdown ddActions = new MaxToolbarDropdown();
            ddActions.ImageUrl = folderUrlImages + "TabbedDialogs/btn_toolbar_action.png";
            ddActions.DisabledImageUrl = folderUrlImages + "TabbedDialogs/btn_toolbar_action_disable.png";
            ddActions.Text = this.m_StrResMgr.GetString(StrNamespace, "GEN_CS_PROP_ACTIONS"); //"Actions..";
            ddActions.ID = "dd_actions";
            ddActions.Width = 200;
            ddActions.DownArrowImageUrl = folderUrlImages + "ddm_downarrow.gif";
            Toolbar.Controls.Add(ddActions);

            // Create Opportunity has both a server Click handler and a client script from
            // SetMenus; the handler only refreshes content.
            this.ddCreateOpportunity = new MaxToolbarDropdownCommand();
            ddCreateOpportunity.Text = this.m_StrResMgr.GetString(StrNamespace, "GEN_CS_PROP_CREATE_OPPT");//"Create Opportunity From Case...";
            ddCreateOpportunity.Click += new EventHandler(this.ddCreateOpportunity_Click);
            ddActions.Controls.Add(ddCreateOpportunity);

            ddActions.Controls.Add(new MaxToolbarDropdownSeparator());

            this.ddMakeCall = new MaxToolbarDropdownCommand();
            this.ddMakeCall.Text = this.m_StrResMgr.GetString(StrNamespace, "MNU_AB_MAKECALL") + "..."; //"Make A Call...";
            this.ddMakeCall.OnClickMethod = sDdFavsOnClick;
            ddActions.Controls.Add(this.ddMakeCall);

            this.ddReceiveCall = new MaxToolbarDropdownCommand();
            this.ddReceiveCall.Text = this.m_StrResMgr.GetString(StrNamespace, "MNU_AB_RECVCALL") + "..."; //"Receive A Call...";
            this.ddReceiveCall.OnClickMethod = sDdFavsOnClick;
            ddActions.Controls.Add(this.ddReceiveCall);

            this.ddTimeTask = new MaxToolbarDropdownCommand();
            this.ddTimeTask.Text = this.m_StrResMgr.GetString(StrNamespace, "MNU_TIMETASK") + "..."; //"Time This Task...";
            this.ddTimeTask.OnClickMethod = sDdFavsOnClick;
            ddActions.Controls.Add(this.ddTimeTask);

            ddActions.Controls.Add(new MaxToolbarDropdownSeparator());

            this.ddCreateAppt = new MaxToolbarDropdownCommand();
            this.ddCreateAppt.Text = this.m_StrResMgr.GetString(StrNamespace, "GEN_CS_SCHE_MEETING"); //"Schedule Meeting...";
            this.ddCreateAppt.Click += new EventHandler(this.ddCreateAppt_Click);
            ddActions.Controls.Add(this.ddCreateAppt);

            this.ddCreateTask = new MaxToolbarDropdownCommand();
            this.ddCreateTask.Text = this.m_StrResMgr.GetString(StrNamespace, "GEN_CS_SCHE_TODO"); //"Schedule To Do...";
            this.ddCreateTask.Click += new EventHandler(this.ddCreateTask_Click);
            ddActions.Controls.Add(this.ddCreateTask);

            ddActions.Controls.Add(new MaxToolbarDropdownSeparator());

            this.ddWriteEmail = new MaxToolbarDropdownCommand();
            this.ddWriteEmail.Text = this.m_StrResMgr.GetString(StrNamespace, "MNU_WRITE_EMAIL");
            this.ddWriteEmail.Click += new EventHandler(this.ddWriteEmail_Click);
            ddActions.Controls.Add(this.ddWriteEmail);

            this.ddDrawMap = new MaxToolbarDropdownCommand();
            this.ddDrawMap.Text = this.m_StrResMgr.GetString(StrNamespace, "MNU_DRAWMAP");
            this.ddDrawMap.Click += new EventHandler(this.ddDrawMap_Click);
            ddActions.Controls.Add(this.ddDrawMap);

            //------- CREATE KBASE BUTTON
            btnKnowledge = new MaxToolbarButton(folderUrlImages + "TabbedDialogs/btn_toolbar_knowledge.png");
            btnKnowledge.DisabledImageUrl = folderUrlImages + "TabbedDialogs/btn_toolbar_knowledge_disable.png";
            btnKnowledge.Click += new EventHandler(this.btnKnowledge_Click);
            btnKnowledge.Tooltip = this.m_StrResMgr.GetString(StrNamespace, "GEN_CS_VIEW_KB");
            Toolbar.Controls.Add(btnKnowledge);

            // The knowledge base button is hidden when the edition stored in the session has no
            // knowledge base.
            if( !Editions.isKnowledgeBaseAvailable(Session))
            {
                btnKnowledge.Visible = false;
            }

            Toolbar.Controls.Add(new LiteralControl("</div>"));

            // ###### Right hand side buttons

            Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_right_part>"));


            btnUp = new MaxToolbarButton();
            btnUp.ImageUrl = folderUrlImages + "TabbedDialogs/btn_toolbar_up.png";
            btnUp.DisabledImageUrl = folderUrlImages + "TabbedDialogs/btn_toolbar_up_disabled.png";
            btnUp.Tooltip = this.m_StrResMgr.GetString(StrNamespace, "GEN_CS_PREV_ENTRY");
            btnUp.Click += new EventHandler(this.btnUp_Click);
            btnUp.DisabledInViewMode = true;


            btnDn = new MaxToolbarButton();
            btnDn.ImageUrl = folderUrlImages + "TabbedDialogs/btn_toolbar_down.png";
            btnDn.DisabledImageUrl = folderUrlImages + "TabbedDialogs/btn_toolbar_down_disabled.png";
            btnDn.Tooltip = this.m_StrResMgr.GetString(StrNamespace, "GEN_CS_NEXT_ENTRY");
            btnDn.Click += new EventHandler(this.btnDn_Click);
            btnDn.DisabledInViewMode = true;
            

            // Down is added before Up, so it comes first in the right-hand toolbar part.
            Toolbar.Controls.Add(btnDn);
            Toolbar.Controls.Add(btnUp);


            Toolbar.Controls.Add(new LiteralControl("</div>"));

            // Users with a non-blank email address get emailOk = true in the page; Trim makes an
            // address of only spaces count as missing.
            if (this.CurrentUser.Details.EmailAddress.ToString().Trim().Length > 0)
            {
                LiteralControl ltScript = new LiteralControl("<script>emailOk = true;</script>");

                this.Controls.Add(ltScript);
            }

            // #### end construct the Toolbar

            MaxWindowTabAccessRight[] sAccessRight;

            // The logged-in user is read from Session["loggedInUser"] and cast to User; a missing
            // value makes the Rights access below throw.
            User loginUser = (User)Session["loggedInUser"];

            // Tabs tagged "opp" follow the user's opportunity read right and tabs tagged "cs"
            // follow the customer-service read right when the "cs" tab set is loaded from
            // DialogTabs.xml.
            sAccessRight = new MaxWindowTabAccessRight[] {new MaxWindowTabAccessRight("opp", loginUser.Rights.OpportunityRead.Value),
                                                          new MaxWindowTabAccessRight("cs", loginUser.Rights.CustomerServiceRead.Value)};
            this.mainTab = this.WindowTabs.LoadFromXML("cs", Request.PhysicalApplicationPath + "/config/DialogTabs.xml", folderUrlTabs, sAccessRight);

            // load text from string resource
            foreach (MaxWindowTab tab in this.WindowTabs.Controls)
            {
                // Captions come from keys built from the tab ID, e.g. ID "notes" gives
                // GEN_DLG_TAB_CS_NOTES; a null result keeps the caption from the XML.
                string tabResStr = this.m_StrResMgr.GetString(StrNamespace, "GEN_DLG_TAB_CS_" + tab.ID.ToUpper());
                if (tabResStr != null)
                {
                    tab.Text = tabResStr;
                }
            }    

            // Only "notes" and "docs" preselect a tab here, before Page_Load runs.
            if( Request["tab"] == "notes" )
            {
                this.WindowTabs.SelectedTabID = "notes";
            }
            if( Request["tab"] == "docs" )
            {
                this.WindowTabs.SelectedTabID = "docs";
            }


            // Load the custom actions into the dialog toolbar
            this.pageID = "cs";
            // Custom actions are loaded under "cc_dd_actions" after pageID is set to "cs".
            this.LoadCustomActions("cc_dd_actions");

        }

        private void InitializeComponent()
        {
        }



        protected override void OnWindowTabClick()
        {
            base.OnWindowTabClick();
        }

        /// <summary>
        /// Wraps the base action handling. Before a delete it sets session flags that force a fresh
        /// read. After a save or edit it re-reads the case and rebuilds the menus. Then it
        /// refreshes content, switches the footer mode and recomputes the toolbar, except after a
        /// save that failed without Dirty set.
        /// </summary>
        protected override bool OnActionClick(MaxActionEventArgs args)
        {
            // If delete was cancelled the original data can be lost, so force a read from the database
            // to make sure original data is back in the cache
            if (args.ActionButton == MaxActionEnum.Delete)
            {
                if (this.Dirty)
                {
                    Session["ForcecsRead"] = true;
                }
                // need to force a read from database if the Default Profile Page has been saved
                // and then delete was cancelled
                else if (Session["UDFsHaveBeenModifiedFlag"] != null)
                {
                    // The flag is consumed here so it applies to only one cancelled delete.
                    Session.Remove("UDFsHaveBeenModifiedFlag");
                    Session["ForceCSRead"] = true;
                }
            }

            // The base dialog performs the action; its result reports success and is returned
            // unchanged at the end.
            bool blnResult = base.OnActionClick(args);

            if (MaxActionEnum.Save == args.ActionButton)
            {
                // On a failed save, the controls are disabled and the method returns early,
                // skipping the content refresh and footer switch so the entered data stays on
                // screen. The basic tab marks the case it stored (Dirty).
                if (!blnResult && !this.Dirty)
                {
                    DisableControls();
                    return false;
                }

                // PostBack button causes content to refresh, so read changed data and rebuild menu
                this.CurrentEntry = this.ReadEntry(this.CurrentEntryKey);
                // The menus are rebuilt because their scripts embed the case and contact keys,
                // which a save of a new case can change.
                SetMenus(this.CurrentEntry, this.CurrentEntryKey);
                // the grid that opened the dialog shows the stored case (its dialogDone)
                ClientScript.RegisterStartupScript(GetType(), "dialogDone", OpenerDialogDoneScript, true);
            }
            else if (args.ActionButton == MaxActionEnum.Edit)
            {
                // Entering edit mode re-reads the case so editing starts from the stored data.
                this.CurrentEntry = this.ReadEntry(this.CurrentEntryKey);
                SetMenus(this.CurrentEntry, this.CurrentEntryKey);
            }

            // Every action that reaches this point redraws the content, switches the footer
            // between its modes and recomputes both toolbar button groups.
            this.Content.RefreshContent();

            ActionsFooter.SwitchMode();

            EnableToolbarButtons();

            EnablePrevNextButtons();

            // After an action that leaves the dialog in Modify, the session again holds the case
            // being edited.
            if (this.Mode == MaxTabbedDialogMode.Modify)
            {
                Session["__currentlyEditedCase"] = this.CurrentEntry;
            }

            return blnResult;
        }

        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            this.Page.RegisterStartupScript("", "</script>");
            this.Content.RefreshContent();
        }

        /// <summary>
        /// Runs after AssignCase.aspx returned '1'; Dirty is set and the case re-read so the new
        /// assignment shows in the tab content.
        /// </summary>
        private void btnAssign_Click(object sender, System.EventArgs e)
        {
            this.Dirty = true;
            this.CurrentEntry = this.ReadEntry(this.CurrentEntryKey);
            this.Content.RefreshContent();
        }

        /// <summary>
        /// Runs after EscalateCase.aspx returned '1'; it follows the same Dirty, re-read and
        /// refresh steps as assign.
        /// </summary>
        private void btnEscalate_Click(object sender, System.EventArgs e)
        {
            this.Dirty = true;
            this.CurrentEntry = this.ReadEntry(this.CurrentEntryKey);
            this.Content.RefreshContent();
        }

        /// <summary>
        /// Only marks the dialog Dirty; the case is not re-read.
        /// </summary>
        private void btnMonitor_Click(object sender, System.EventArgs e)
        {
            this.Dirty = true;
        }

        /// <summary>
        /// Opens the linked article in edit mode, or does nothing when GetArticleKey finds no
        /// article.
        /// </summary>
        private void btnKnowledge_Click(object sender, System.EventArgs e)
        {
            // Refresh the content before looking up the linked article.
            this.Content.RefreshContent();

            string strArticleKey = GetArticleKey();

            if (strArticleKey != "")
            {
                jscript.openDialog(this.Page, "../KBase/contentArticleInfo.aspx?mode=edit&_key=" + Server.UrlEncode(strArticleKey), 700, 570);
            }
        }

        /// <summary>
        /// Looks up one article whose ArticleNumber equals the case's article number. It returns ""
        /// when there is no case, the number is empty, or no article matches.
        /// </summary>
        private string GetArticleKey()
        {
            if (this.CurrentEntry != null)
            {
                ArticleAccess articleAccess = this.Master.CreateArticleAccess(this.LoginString);

                if (this.CurrentEntry.ArticleNumber.Value != string.Empty)
                {
                    ArticleList list = articleAccess.ReadList(Search.EQ("ArticleNumber", this.CurrentEntry.ArticleNumber.Value), 1);
                    if ((list != null) && (list.Count > 0))
                    {
                        Article article = list[0];
                        return article.Key;
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Returns the keys held by the "cases" grid data provider, or an empty list when no such
        /// provider is found, which leaves previous/next navigation disabled.
        /// </summary>
        private ArrayList GetKeys()
        {
            CSGridDataProvider dp = (CSGridDataProvider)(MaxGrid2DataServer.FindDataProvider(this, "cases"));
            if (dp != null)
            {
                return dp.AllKeys;
            }
            else
            {
                return new ArrayList();
            }
        }

        /// <summary>
        /// Moves to the key just before the current one. Example: keys [A, B, C] with current B
        /// gives A. With current A, or a current key not in the list, the key stays the same and
        /// the same case is reloaded.
        /// </summary>
        private void btnUp_Click(object sender, System.EventArgs e)
        {
            ArrayList keys = this.GetKeys();
            string previousKey = "";

            int index = 0;
            foreach (string key in keys)
            {
                if (key == this.CurrentEntryKey)
                {
                    if (previousKey == "")
                    {
                        break;
                    }

                    this.CurrentEntryKey = previousKey;
                    break;
                }
                previousKey = key;
                index++;
            }

            // Whether or not the key changed, the case is re-read and the menus, buttons, content
            // and title are rebuilt.
            this.CurrentEntry = this.ReadEntry(this.CurrentEntryKey);
            this.SetMenus(this.CurrentEntry, this.CurrentEntryKey);
            this.EnablePrevNextButtons();
            this.Content.RefreshContent();
            this.setParentDialogTitle();
        }

        /// <summary>
        /// Moves to the key just after the current one. Example: keys [A, B, C] with current B
        /// gives C. With current C the index check (2 + 1 &gt;= 3) keeps C, and a key not in the
        /// list also stays.
        /// </summary>
        private void btnDn_Click(object sender, System.EventArgs e)
        {
            ArrayList keys = this.GetKeys();
            int index = 0;
            foreach (string key in keys)
            {
                if (key == this.CurrentEntryKey)
                {
                    if (index + 1 >= keys.Count)
                    {
                        break;
                    }

                    this.CurrentEntryKey = keys[index + 1] as string;
                    break;
                }
                index++;
            }

            this.CurrentEntry = this.ReadEntry(this.CurrentEntryKey);
            this.SetMenus(this.CurrentEntry, this.CurrentEntryKey);
            this.EnablePrevNextButtons();
            this.Content.RefreshContent();
            this.setParentDialogTitle();
        }

        /// <summary>
        /// Both buttons start disabled and are enabled only outside Modify when the current key is
        /// in the grid's list. Up is off at the first key and Down at the last, so a one-key list
        /// leaves both off.
        /// </summary>
        private void EnablePrevNextButtons()
        {
            ArrayList keys = this.GetKeys();

            this.btnUp.Disabled = this.btnDn.Disabled = true;

            if (keys.Count > 0 && this.Mode != MaxTabbedDialogMode.Modify)
            {
                foreach (string key in keys)
                {
                    if (key == this.CurrentEntryKey)
                    {
                        this.btnUp.Disabled = (this.CurrentEntryKey == keys[0] as string);
                        this.btnDn.Disabled = (this.CurrentEntryKey == keys[keys.Count - 1] as string);
                        break;
                    }
                }
            }

            // EnableToolbarButtons runs last and can disable both buttons again when the dialog
            // was opened from the address book.
            EnableToolbarButtons();
        }

        private void btnProps_Click(object sender, System.EventArgs e)
        {
            jscript.openDialog(this, "CSProperties.aspx?key=" + Server.UrlEncode(this.CurrentEntry.Key), 270,310);
            this.Content.RefreshContent();
        }

        /// <summary>
        /// Opens the address-book dialog at 800 by 600 for the case's contact, or for its parent
        /// when the contact key is empty.
        /// </summary>
        private void btnViewInAB_Click(object sender, System.EventArgs e)
        {
            // updating content before opening the new page
            this.Content.RefreshContent();

            int intDialHight = 600; //IE OK

            if (string.IsNullOrEmpty(this.CurrentEntry.ContactKey.ToString()))
            {
                jscript.openDialog(this.Page, "TabDialogFrame.aspx?TabDialog=AddressBook&key=" + Server.UrlEncode(this.CurrentEntry.ParentKey), 800,intDialHight);
            }
            else
            {
                jscript.openDialog(this.Page, "TabDialogFrame.aspx?TabDialog=AddressBook&key=" + Server.UrlEncode(this.CurrentEntry.ContactKey.ToString()), 800, intDialHight);
            }
            
        }

        /// <summary>
        /// Runs after ResolveCaseDialog returned true; Dirty is set and the case re-read so the new
        /// status shows.
        /// </summary>
        private void btnResolve_Click(object sender, System.EventArgs e)
        {
            this.Dirty = true;
            this.CurrentEntry = this.ReadEntry(this.CurrentEntryKey);
            this.Content.RefreshContent();
        }

        private string ConfirmAndSaveMethod()
        {
            // in toolbar save Post-Back method, 
            // a JavaScript method followed by 
            // "if 1 else 0" is appended to it to return the state of confirm dialog is yes or no.
            // So the result " = none", is require for this save Post-Back to work.
            if (this.Mode != MaxTabbedDialogMode.Modify)
            {
                return "";
            }
            else
            {
                //associated with toolbar save button Post-Back method, right before 
                //the " = none" is inserted
                string confirmMesg = "if (confirm('" + this.m_StrResMgr.GetString(StrNamespace, "MSG_CONFIRM_SAVE_CASE") + "')){0}; else return false;";

                return string.Format(confirmMesg, ActionsFooter.GetSaveButtonPostbackReference());
            }

        }

        /// <summary>
        /// The client script from SetMenus does the work; the postback that follows only redraws
        /// the tab content.
        /// </summary>
        private void ddCreateTask_Click(object sender, System.EventArgs e)
        {
            this.Content.RefreshContent();
        }

        private void ddCreateAppt_Click(object sender, System.EventArgs e)
        {
            this.Content.RefreshContent();
        }

     

        private void ddWriteEmail_Click(object sender, System.EventArgs e)
        {
            this.Content.RefreshContent();
        }

        private void ddDrawMap_Click(object sender, System.EventArgs e)
        {
            this.Content.RefreshContent();
        }

        /// <summary>
        /// The favourites page receives usgctx=1 and the case key and opens at favListWidth by
        /// favListHeihgt; add and remove use the same URL plus a mode.
        /// </summary>
        private void ddCmd1_Click(object sender, EventArgs args)
        {
            jscript.openDialog(this, "../AddressBook/FavoriteList/ViewLists.aspx?usgctx=1&key=" + Server.UrlEncode(this.CurrentEntry.Key), favListWidth, favListHeihgt);
            this.Content.RefreshContent();
        }

        private void ddCmd2_Click(object sender, EventArgs args)
        {
            jscript.openDialog(this, "../AddressBook/FavoriteList/ViewLists.aspx?usgctx=1&mode=add&key=" + Server.UrlEncode(this.CurrentEntry.Key), favListWidth, favListHeihgt);
            this.Content.RefreshContent();
        }

        private void ddCmd3_Click(object sender, EventArgs args)
        {
            jscript.openDialog(this, "../AddressBook/FavoriteList/ViewLists.aspx?usgctx=1&mode=remove&key=" + Server.UrlEncode(this.CurrentEntry.Key), favListWidth, favListHeihgt);
            this.Content.RefreshContent();
        }

        private void ddCreateOpportunity_Click(object sender, System.EventArgs e)
        {
            this.Content.RefreshContent();
        }

        /// <summary>
        /// Width and height in pixels of the favourites list dialog.
        /// </summary>
        const int favListWidth = 385;
        const int favListHeihgt = 510;

        /// <summary>
        /// Invoke this function to check to see if the Contact's parent account
        /// is a personal or public account (since a Contact in Personal A/B does not 
        /// have a parent account).
        /// </summary>
        /// <param name="sContactKey">Contact key</param>
        /// <returns>Whether the Contact belongs an account exist in Personal A/B or not.
        /// </returns>
        private bool CheckIfContactsParentPublic(string sContactKey)
        {
            if (sContactKey == "")
            {
                // this should not happened since all contact must have parent key
                // (pending on deciaion for personal contact.)
                throw (new Exception("CheckIfContactsParentPublic: Contact Key is empty"));
            }

            // The address-book access object is created once on first use and reused after that.
            if (abEntryAccess == null)
            {
                abEntryAccess = this.Master.CreateAbEntryAccess(this.LoginString);
            }
            
            AbEntryList list;
            try
            {
                list = abEntryAccess.ReadList(Search.KEY(sContactKey));
                if (list == null || list.Count == 0)
                {
                    // if the contact is not exist in database, throw exception.
                    throw new Exception();
                }
            }
            catch
            {
                throw (new Exception("CheckIfContactsParentPublic: Unable to find a contact by the given Contact key."));
            }

            Contact con = (Contact)list[0];

            if (con == null)
            {
                // if the contact is not exist in database, throw exception.
                throw (new Exception("CheckIfContactsParentPublic: Unable to find a contact by the given Contact key."));
            }

            // A contact missing either its ParentKey value or its Parent value counts as having no
            // parent.
            if (con.ParentKey.Value == "" ||
                con.Parent.Value == "")
            {
                // without parent
                return false;
            }

            // Unlike the contact lookup, a failure reading the parent gives false instead of an
            // exception.
            try
            {
                list = abEntryAccess.ReadList(Search.KEY(con.ParentKey.Value));
            }
            catch
            {
                return false;
            }
            
            if (list == null || list.Count == 0)
            {
                // if contact's parent key does not exist
                return false;
            }
            
            // if everything is allright, then contact's parent must be public
            return true;
        }




        #region Spell Dictionary

        /// <summary>
        /// Reapplies the spell state and repeats the monitor rule from EnableToolbarButtons, so
        /// both still hold after the base dialog enables the toolbar.
        /// </summary>
        private void Dialog_OnAfterEnableToolbar(bool doEnable)
        {
            SetSpellButton();

            // monitor button needs disable in some tab page (notes and Documents)
            if ((this.CurrentTab.Text.CompareTo("Notes") == 0) || (this.CurrentTab.Text.CompareTo("Documents") == 0))
            {
                if (this.Mode == MaxTabbedDialogMode.Modify)
                {
                    btnMonitor.Disabled = true;
                }
                else
                {
                    btnMonitor.Disabled = !this.CurrentUser.Rights.CustomerServiceModify.Value;
                }
            }
            else
            {
                btnMonitor.Disabled = !this.CurrentUser.Rights.CustomerServiceModify.Value;
            }
        }

        /// <summary>
        /// The spell button is enabled only in Modify, and only on a tab whose text is "Notes" or
        /// whose content URL contains CaseBasicInfo.ascx; both inner branches enable it. Every
        /// other case disables it.
        /// </summary>
        private void SetSpellButton()
        {
            if ((this.CurrentTab.Text.CompareTo("Notes") == 0) || (this.CurrentTab.ContentUrl.IndexOf("CaseBasicInfo.ascx") > -1))
            {
                if (this.Mode == MaxTabbedDialogMode.Modify)
                {
                    if (this.CurrentTab.ContentUrl.IndexOf("CaseBasicInfo.ascx") > -1)
                    {
                        EnableSpellButton(true);   // ref js: syncDictionaryToServer saveProblemPane
                    }
                    else
                    {
                        EnableSpellButton(true);   // ref js: syncDictionaryToServer saveResolutionPane
                    }

                    return;
                }
            }

            EnableSpellButton(false);
        }

        /// <summary>
        /// The note-modify right overrides the request, so users without it always get a disabled
        /// button. The script holder is cleared first so only one state script is rendered. The
        /// enabling script swaps in the normal image; the disabling one sets the onclick to "return
        /// false" and shows the disabled image.
        /// </summary>
        protected void EnableSpellButton(bool doEnable)
        {
            if (!this.CurrentUser.Rights.NoteModify.Value)
            {
                doEnable = false;
            }
            this.spell.PostBackOnOK = false;
            this.spell.Enabled = doEnable;
            this.spell.SpellButton.Enabled = doEnable;

            this.ScriptHolder.Controls.Clear();
            if (doEnable)
            {
                // Both scripts expect the spell control's first child to hold the image as its
                // first child.
                this.ScriptHolder.Controls.Add(new LiteralControl(string.Format(@"<script defer=""defer"" type=""text/javascript"">
	                document.getElementById(""{0}"").childNodes[0].childNodes[0].src='{1}/images/TabbedDialogs/btn_toolbar_spelling.png';
	                </script>", this.spell.ClientID, Request.ApplicationPath)));
            }
            else
            {
                string script = string.Format(@"document.getElementById(""{0}"").childNodes[0].onclick = ""return false"";
                    document.getElementById(""{0}"").childNodes[0].childNodes[0].src='{1}/images/TabbedDialogs/btn_toolbar_spelling_disable.png';", this.spell.ClientID, Request.ApplicationPath);
                // The try/catch keeps a missing or differently shaped element from raising a
                // script error in the page.
                this.ScriptHolder.Controls.Add(new LiteralControl(@"<script defer='defer' type='text/javascript'>try{" + script + @"} catch(e){}</script>"));
            }
        }

        private void WindowTabs_TabClick(object sender, string NewContentUrl)
        {
            // refresh the spell button state when switching tabs
            this.SetSpellButton();
        }
        #endregion Spell Dictionary

    }
}
