/*
 * Drives a tabbed address-book dialog for one company, contact or individual entry. OnInit builds
 * the toolbar, action menus, contact list and window tabs, and Page_Load then reads the entry
 * named in the query string, or prepares a new one, and binds everything to it. Toolbar clicks,
 * contact-list changes and footer actions all move CurrentEntry and then call Bind, SetMenus and
 * Content.RefreshContent to redraw. When a save leaves a duplicate-check entry in session,
 * LoadDuplicates shows a panel whose choice merges into, opens, or adds beside an existing entry.
 * Merging fills only blank fields and saves UDFs from session lists whose UserInt bits choose
 * insert, update or delete.
 */
#region Namespaces

using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using Valraria.Employee;
using Valraria.Data;
using Valraria.Administrator;
using System.Collections;
using System.Collections.Generic;
using Valraria.Web.UI.WindowTabs;
using Valraria.Web.UI;
using Valraria.Web.UI.ContactList;
using Valraria.Web.Integration.EmployeePortal.Content;
using Valraria.Employee.Dialogs.UDF;

using Valraria.Web.UI.ActionsFooter;
using Valraria.Web.UI.MaxGrid;

using ASP;

#endregion

namespace Valraria.Employee.Dialogs.TabbedDialogs
{
    /// <summary>
    /// IRequiresSessionState gives the page read-write session access, which the dialog depends on
    /// throughout: the string manager, logged-in user, trace depth, UDF lists and every
    /// duplicate-check value travel between requests through Session.
    /// </summary>
    public class Dialog : Valraria.Web.UI.MaxTabbedAbDialog, System.Web.SessionState.IRequiresSessionState
    {
        // Variables
        #region Variables
        protected string interfaceStringDialogTitle = "";
        /// <summary>
        /// SetInterfaceStrings fills these from the session's string resource manager during
        /// OnInit; they are protected so the page markup, which derives from this class, can render
        /// them.
        /// </summary>
        protected string interfaceStringSessionTimeout = "";
        protected string interfaceStringSessionExpired = "";
        protected string interfaceStringExpireReason = "";
        protected string interfaceStringNoteNotSaved = "";
        protected string interfaceStringNoteSaveHint = "";
        protected string interfaceStringDuplicateEntry = "";
        protected string interfaceStringExistingDuplicateEntries = "";

        /// <summary>
        /// Width and height passed to openDialog for the favorite-list pages, both from the client
        /// handlers in SetMenus and from the three favorite-list click handlers, so both paths open
        /// the same size.
        /// </summary>
        const int favListWidth = 385;
        const int favListHeihgt = 510;
        #endregion

        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;

        /// <summary>
        /// Rich-text note editor; on an expired session OnInit makes it read-only and refills it
        /// from the posted form so the unsaved note can still be copied.
        /// </summary>
        protected Karamasoft.WebControls.UltimateEditor.UltimateEditor UltimateEditor1;

        protected System.Web.UI.WebControls.Panel SavedNoteTextPanel;
        /// <summary>
        /// Made visible only by the expired-session branch of OnInit; Page_Load tests its
        /// visibility to detect that case and stop early.
        /// </summary>
        protected System.Web.UI.WebControls.Panel panelExpiredSession;

        #region Duplicate checking panel and server controls
        /// <summary>
        /// LoadDuplicates fills lbDuplicates and rbDupeOptions and shows the panel;
        /// btnDupeCheckOk_Click reads the selected entry key and the option value (MERGE, OPEN or
        /// ADD) from them.
        /// </summary>
        protected System.Web.UI.WebControls.ListBox lbDuplicates;
        protected System.Web.UI.WebControls.RadioButtonList rbDupeOptions;
        protected System.Web.UI.WebControls.PlaceHolder phExtraNotes;
        protected System.Web.UI.WebControls.Panel panelDupeDecor;
        protected System.Web.UI.WebControls.Button btnDupeCheckOk;
        protected System.Web.UI.WebControls.Button btnDupeCheckCancel;
        protected System.Web.UI.WebControls.Panel panelDuplicateEntries;
        #endregion


        /// <summary>
        /// Receives CurrentEntry.Key on each request that has an entry, and again after an insert,
        /// so client script works with the entry that is shown.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidDialogKey;
        /// <summary>
        /// Holds the title text built by setParentDialogTitle.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidEntryName;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        /// <summary>
        /// Session-held string resource manager, read first in OnInit; every localized caption,
        /// tooltip and message on the page comes through it.
        /// </summary>
        private StrResourceMgr m_StrResMgr;
        /// <summary>
        /// Container for the single script block EnableSpellButton writes; it is cleared before
        /// each write so only the latest enabled or disabled script renders.
        /// </summary>
        protected System.Web.UI.WebControls.Panel ScriptHolder;

        private Valraria.Web.UI.WindowTabs.MaxWindowTab mainTab;

        /// <summary>
        /// Previous and next buttons over the keys of the address-book grid; EnableUpDownArrows
        /// sets their Disabled state on each Bind.
        /// </summary>
        protected Valraria.Web.UI.MaxToolbarButton btnUp;
        protected Valraria.Web.UI.MaxToolbarButton btnDn;
        /// <summary>
        /// Page_Load hides this by script in browsers jQuery does not report as msie;
        /// btnCopy_Click's script relies on createTextRange and execCommand.
        /// </summary>
        protected Valraria.Web.UI.MaxToolbarButton btnCopy;

        /// <summary>
        /// Entries of the Actions dropdown built in OnInit; AssignEmailCommand later replaces most
        /// of their client click handlers with versions carrying the current entry key, and
        /// SetMenus sets the action-plan one.
        /// </summary>
        private MaxToolbarDropdownCommand ddWriteEmail;
        private MaxToolbarDropdownCommand ddDrawMap;
        private MaxToolbarDropdownCommand ddScheduleActionPlan;
        private MaxToolbarDropdownCommand ddCreateTask;
        private MaxToolbarDropdownCommand ddCreateAppt;
        private MaxToolbarDropdownCommand ddCreateCase;
        private MaxToolbarDropdownCommand ddCreateOpp;
        private MaxToolbarDropdownCommand ddMakeCall;
        private MaxToolbarDropdownCommand ddReceiveCall;
        private MaxToolbarDropdownCommand ddTimeTask;
        private Karamasoft.WebControls.UltimateSpell.UltimateSpellButton spellButton;

        /// <summary>
        /// Whether the duplicate panel shows in this request: reset in OnInit, set by
        /// LoadDuplicates, cleared when a duplicate choice is handled or cancelled, and copied to
        /// panelDuplicateEntries.Visible in Page_Load.
        /// </summary>
        private bool bEnableDuplicateCheckingPanel = false;
        /// <summary>
        /// Set by HandleDuplicateCheckingSelection after it has moved CurrentEntry to the chosen or
        /// newly added entry; when Page_Load sees it true, it registers and binds that entry
        /// instead of reading the query string. OnInit resets it each request.
        /// </summary>
        private bool bOverrideForLoadingAlternateEntry = false;

        /// <summary>
        /// The favorite-list commands have no server click handler attached here and act through
        /// the client handlers SetMenus assigns.
        /// </summary>
        private MaxToolbarDropdown ddFavList;
        /// <summary>
        /// SetMenus gives these client handlers that end in return false, so clicking them causes
        /// no postback.
        /// </summary>
        private MaxToolbarButton btnProps;
        private MaxToolbarButton btnPrint;
        
        private MaxToolbarDropdownCommand ddViewFavList;
        private MaxToolbarDropdownCommand ddAddToFavList;
        private MaxToolbarDropdownCommand ddRemoveFromFavList;

        /// <summary>
        /// Created with the portal culture in HandleDuplicateCheckingSelection. SaveOneUDF writes
        /// through eUdfAccess, so DoSaveUDF may only run after that setup, which holds for both of
        /// its callers in this class.
        /// </summary>
        private UdfAccess eUdfAccess;
        private DetailFieldAccess dfUdfAccess;


        /// <summary>
        /// Hides the base Profile member with a shortcut typed as DefaultProfile over
        /// Context.Profile.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get{ return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        /// <summary>
        /// Hides the base member with Context.ApplicationInstance typed as the application's
        /// global_asax class.
        /// </summary>
        protected new global_asax ApplicationInstance
        {
            get{ return (global_asax)Context.ApplicationInstance; }
        }

        /// <summary>
        /// Runs from OnInit right after m_StrResMgr is read from session; a missing manager makes
        /// the first GetString call throw NullReferenceException. It also captions the duplicate
        /// panel's OK and Cancel buttons.
        /// </summary>
        private void SetInterfaceStrings()
        {
            interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
            interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
            interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
            interfaceStringNoteNotSaved = m_StrResMgr.GetString(-1, "MSG_NOTE_NOT_SAVED");
            interfaceStringNoteSaveHint = m_StrResMgr.GetString(-1, "MSG_NOTE_SAVE_HINT");
            interfaceStringDuplicateEntry = m_StrResMgr.GetString(-1, "MSG_DUPLICATE_FOUND");
            interfaceStringExistingDuplicateEntries = m_StrResMgr.GetString(-1, "GEN_NOTE_EXISTING_DUPLICATE_ENTRIES");
            btnDupeCheckOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            btnDupeCheckCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
        }

        // Event Handlers
        #region Page_Load
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Using a trace "indent" to make reading the trace output easier
            int nIndent = Convert.ToInt32(Session["trace_indent"]);
            // The value read is the number of spaces written before the method name. OnInit resets
            // the depth to 0 and leaves it at 1, so Page_Load writes one space and raises it to 2,
            // and a Bind after that writes two spaces. Page_Load does not lower it again.
            Session["trace_indent"] = nIndent + 1;
            string sIndent = "".PadRight(nIndent, (char)' ');
            Trace.Write(sIndent + "AddressBook::Page_Load");

            // Note: Dirty is set to false by base.Bind - so we use this to make sure we know
            //  the dialog is not dirty when the page has been postbacked...
            Dirty = false;

            // On an expired session OnInit showed the expired panel and built no toolbar.
            if (panelExpiredSession.Visible)
            {
                // Continuing would reach btnCopy.ClientID at the end, which throws
                // NullReferenceException because btnCopy is only created past the expired-session
                // return in OnInit.
                return;
            }

            // Footer and contact-list captions are localized on every request, postbacks included,
            // before any branch that can return early.
            ActionsFooter.SetAddBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_ADD") + "...");
            ActionsFooter.SetEditBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_EDIT"));
            ActionsFooter.SetDeleteBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_DEL"));
            ActionsFooter.SetCloseBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE"));
            ActionsFooter.SetDownloadBtnText(m_StrResMgr.GetString(-1, "GEN_KB_DOWNLOAD"));
            ActionsFooter.SetSaveBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_SAVE"));
            ActionsFooter.setOKBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_OK"));
            ActionsFooter.SetCancelBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL"));

            ContactList.SetAddContactBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_ADDCONTACT"));

            // Pairs a client-side name with a resource key; JSStringBuilder turns the table into a
            // script with the localized text, registered under a fixed type and key so a second
            // registration in the same request is ignored.
            string[,] myStrings = new string[1, 2]
			                      	{
			                      		{"JSS_MsgEmailNotSetupProfile", "MSG_EMAIL_NOT_SETUP_PROFILE"}
			                      	};

            JSStringBuilder jsBuilder = new JSStringBuilder(myStrings);
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", jsBuilder.GetGeneratedString(m_StrResMgr, true));

            // Stays hidden unless LoadDuplicates set the flag during this request.
            panelDuplicateEntries.Visible = bEnableDuplicateCheckingPanel;

            if (bOverrideForLoadingAlternateEntry)
            {
                // If this method is called then Page_Load has already been called.  
                // Since there was no key to create a current contact, just a contact
                // was passed to HandleDuplicateCheckingSelection, a problem occurred for the method
                // RecalculateCaseAndOpportunityNumbers below because CurrentEntry cannot be null
                // so the following block gets the current entry
                if (CurrentEntry == null)
                {
                    throw new UnavailableEntryException();
                }

                // Same registration steps as a first load of an existing entry: store the key with
                // the page key manager, resolve a contact's parent key, add to the recent-entries
                // list, flag that list for refresh, then set the parent and bind.
                MaxPageKeyManager pageKeyManager = new MaxPageKeyManager(Page);
                pageKeyManager.Update(CurrentEntryKey);

                // Only contacts have a parent key to resolve; for a company or individual
                // ContactParentKey keeps its previous value.
                if (Valraria.Employee.ObjectType.GetObjectType(CurrentEntry.Key) == Valraria.Employee.ObjectType.Contact)
                    ContactParentKey = Valraria.Employee.MaxData.findParentKeyOfContact(abEntryAccess, (Contact)CurrentEntry);

                abEntryAccess.AddToRecentEntryList(CurrentEntry.Key);
                // Stored as Boolean.TrueString, the text "True".
                Page.Session["recentAbEntriesRefresh"] = Boolean.TrueString;

                SetParentEntry();

                Bind();
            }
            else if (!Page.IsPostBack)
            {
                // remove the grid providers of the opp and case tabs so that these tab don't accidently load a previous entry's
                // data
                MaxGrid2DataServer.RemoveDataProvider(Page, "casesDialogGrid");
                MaxGrid2DataServer.RemoveDataProvider(Page, "oppsDialogGrid");

				// Only an existing activities provider has its search string cleared; none is
				// created here.
				ActivitiesGridDataProvider activitiesProvider = (ActivitiesGridDataProvider)MaxGrid2DataServer.FindDataProvider(Page, "activitiesGrid");
				if ( activitiesProvider != null )
				{
					activitiesProvider.ClearSearchString();
				}

                ContentModule activitiesValuesCopier = new ContentModule(this, "" /*this need empty string*/);
                activitiesValuesCopier.LockSelectedKeysList("ActionPlanScheduling");
                MaxPageKeyManager pageKeyManager = new MaxPageKeyManager(Page);
                // A non-empty key parameter means an existing entry, opened in View mode unless
                // mode=edit; without one the dialog creates a new entry.
                if (Request["key"] != null && Request["key"] != "")
                {
                    Mode = MaxTabbedDialogMode.View;
                    if (Request["mode"] == "edit") 
                    {
                        Mode = MaxTabbedDialogMode.Edit;
                    }

                    string sEntryKey = Request["key"];
                    // Read an existing AbEntry
                    try 
                    {
                        // A read error is logged with the key and ends Page_Load with nothing
                        // bound; a read that returns null throws UnavailableEntryException
                        // instead.
                        CurrentEntry = ReadEntry(sEntryKey);
                    }
                    catch(Exception exc) 
                    {
                        this.LogError("Unable to read AbEntry (key=" + sEntryKey + ")", exc);
                        return;
                    }

                    if (CurrentEntry == null)
                    {
                        throw new UnavailableEntryException();
                    }

                    pageKeyManager.Update(sEntryKey);

                    if (Valraria.Employee.ObjectType.GetObjectType(CurrentEntry.Key) == Valraria.Employee.ObjectType.Contact)
                        ContactParentKey = Valraria.Employee.MaxData.findParentKeyOfContact(abEntryAccess, (Contact)CurrentEntry);

                    abEntryAccess.AddToRecentEntryList(CurrentEntry.Key);
                    Page.Session["recentAbEntriesRefresh"] = Boolean.TrueString;

                    SetParentEntry();

                    // Only a non-empty tab parameter forces the tab that OnInit already selected
                    // from the same parameter.
                    if (Request["tab"] != "" && Request["tab"] != null)
                    {                                            
                        WindowTabs.ForceSelectedTab();
                    }
                }
                else // Adding a new contact or company, this one comes from email client
                {
                    // The entryType parameter picks company, individual, default entry or contact
                    // for the new entry.
                    MaxTabbedAbDialogNewEntryMode enummode = this.GetEntryTypeParameter();
                    string parentKey = "";
                
                    // The parent key comes from the session's CurrentABEntryKey when fromEmail is
                    // "1", and from the masterkey parameter otherwise; an absent parameter leaves
                    // it null.
                    string fromEmail = Request["fromEmail"];
                    
                    if (fromEmail != null || fromEmail != "")
                    {
                        if (fromEmail  == "1")
                        {
                            if (Session["CurrentABEntryKey"] != null)
                                parentKey = Session["CurrentABEntryKey"].ToString();
                        }
                        else parentKey = Request["masterkey"];
                    }

                    // SetupNewEntry reads the parent only for contact-type modes, but the page key
                    // manager is updated with the parent key in every case.
                    SetupNewEntry(enummode, parentKey);
                    pageKeyManager.Update(parentKey);

                    // isLead goes through Convert.ToInt32, so a non-numeric value throws
                    // FormatException and stops the load.
                    if (Request["isLead"] != null)
                        CurrentEntry.LeadStatus.Value = Convert.ToInt32(Request["isLead"]);
                }
                // Bind runs here only on a first load; on postbacks the action and click handlers
                // rebind after changing the entry.
                Bind();
            }
    
            if (CurrentEntry != null)
            {
                // Reflects the entry as held at load time; handlers that change it later, such as
                // InsertAddressBookEntry and DoAction, set the hidden key again.
                hidDialogKey.Value = CurrentEntry.Key;

                //initialize number of cases and opps to correspond to current contact
                RecalculateCaseAndOpportunityNumbers();
            }

            // Runs on every load, so the cancel button stays disabled on postbacks for standalone
            // adds and dialogs opened from email.
            DisableCancelButton();

            if (CurrentEntry != null)
            {
                // For a new entry this uses the key it has before saving; InsertAddressBookEntry
                // and DoAction call SetMenus again with the stored key.
                SetMenus(CurrentEntry.Key);
            }

            // something wrong with the disable of image
            // so disable it like this: do not render in Firefox
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(),"hideCopyButtonInFirefox",
                "\n$(function(){if ( !($.browser.msie)) { $('#" + btnCopy.ClientID + "').hide(); }});\n", true);

            // The title is rebuilt on every load, postbacks included, once the entry is settled.
            setParentDialogTitle();
        }
        #endregion

        private void RecalculateCaseAndOpportunityNumbers()
        {
        }

        /// <summary>
        /// Sets the client handlers of the properties, print, action-plan and favorite-list items
        /// for one entry key. Each control is null-checked because OnInit creates none of them on
        /// the expired-session path. The key is URL-encoded once and embedded in every script; a
        /// key "A B" becomes "A+B", giving ViewLists.aspx?usgctx=0&amp;key=A+B opened at 385 by
        /// 510.
        /// </summary>
        private void SetMenus(string EntryKey)
        {
            string key = Server.UrlEncode(EntryKey);

            if ( btnProps != null )
            {
                btnProps.OnClickMethod = "openDialog ('ABProperties.aspx?key=" + key + "', 270, 390 );" + "return false;"; 
            }

            if (ddScheduleActionPlan != null)
            {
                if (CurrentUser.Rights.ActionPlanLibRead.Value)
                {
                    // The client check scheduleActionPlan must return true before __doPostBack
                    // posts with the command's ClientID, which raises ddScheduleActionPlan_Click
                    // on the server. Users without the action-plan library read right get no new
                    // handler and a disabled command.
                    ddScheduleActionPlan.OnClickMethod = "if "
                    + " ( scheduleActionPlan ( '" + key + "') )"
                    + " { __doPostBack('" + ddScheduleActionPlan.ClientID + "','');}";
                }
                ddScheduleActionPlan.Disabled = !CurrentUser.Rights.ActionPlanLibRead.Value;
            }

            if ( btnPrint != null )
            {
                // doPrinting is called only if the client page defines it; returning false keeps
                // the button from posting back.
                btnPrint.OnClickMethod = "if( typeof(doPrinting) != 'undefined') doPrinting ('" + key + "');return false;";

                DisablePrintButtonJSMethod( btnPrint );
            }

            if ( ddFavList != null )
            {
                // Every favorite-list command first closes the open dropdown through HideMenu,
                // then opens the list page; the mode parameter is absent for viewing and add or
                // remove otherwise.
                string toggleJs = "HideMenu('" + ddFavList.ID + "');";

                if ( ddViewFavList != null )
                {
                    ddViewFavList.OnClickMethod = toggleJs + 
                        String.Format("openDialog ( '../AddressBook/FavoriteList/ViewLists.aspx?usgctx=0&key={0}', {1}, {2});return false;", 
                            key, favListWidth, favListHeihgt);
                }

                if ( ddAddToFavList != null )
                {
                    ddAddToFavList.OnClickMethod = toggleJs + 
                        String.Format("openDialog ( '../AddressBook/FavoriteList/ViewLists.aspx?usgctx=0&mode=add&key={0}', {1}, {2});return false;", 
                            key, favListWidth, favListHeihgt);
                }

                if ( ddRemoveFromFavList != null )
                {
                    ddRemoveFromFavList.OnClickMethod = toggleJs + 
                        String.Format("openDialog ( '../AddressBook/FavoriteList/ViewLists.aspx?usgctx=0&mode=remove&key={0}', {1}, {2});return false;",
                            key, favListWidth, favListHeihgt);
                }
            }
            // The spell button is recomputed along with the menus, from the current tab and mode.
            SetSpellButton();
        }

        /// <summary>
        /// Only the three exact entryType strings map to the company, individual and default-entry
        /// modes; a missing parameter, any other value, or the same text in a different case gives
        /// AddContact.
        /// </summary>
        private MaxTabbedAbDialogNewEntryMode GetEntryTypeParameter()
        {
            string entryType;
            if ((entryType = Request["entryType"]) != null)
                switch (entryType)
                {
                    case "Valraria.Data.Company":
                        return MaxTabbedAbDialogNewEntryMode.AddCompany;
                    case "Valraria.Data.Individual":
                        return MaxTabbedAbDialogNewEntryMode.AddIndividual;
                    case "defaultEntry":
                        return MaxTabbedAbDialogNewEntryMode.AddDefaultEntry;
                }
            return MaxTabbedAbDialogNewEntryMode.AddContact;
        }

        /// <summary>
        /// The cancel button is disabled for the three standalone add modes and for dialogs opened
        /// from email; openedFromEmail is true exactly when fromEmail equals "1". Since only the
        /// request is read, every postback of the same URL gives the same result.
        /// </summary>
        private void DisableCancelButton()
        {
            string fromEmail = Request["fromEmail"];
            bool openedFromEmail = (fromEmail != null || fromEmail != "") && fromEmail == "1";

            MaxTabbedAbDialogNewEntryMode enummode = this.GetEntryTypeParameter();

            if (enummode == MaxTabbedAbDialogNewEntryMode.AddCompany || enummode == MaxTabbedAbDialogNewEntryMode.AddIndividual
                 || enummode == MaxTabbedAbDialogNewEntryMode.AddDefaultEntry || openedFromEmail)
            {
                ActionsFooter.DisableCancelButton();
            }
        }

        /// <summary>
        /// Puts the dialog in Edit mode with controls disabled, then prepares the blank entry. For
        /// contact-type modes the parent is first read into CurrentEntry so SetParentEntry can
        /// resolve ParentEntry; its key becomes PreviousEntryKey and the passed key becomes
        /// ContactParentKey. If no parent entry results, UnavailableEntryException is thrown before
        /// any new entry is prepared.
        /// </summary>
        private void SetupNewEntry(MaxTabbedAbDialogNewEntryMode mode, string parentKey)
        {
            Mode = MaxTabbedDialogMode.Edit;

            DisableControls(); // Because we are in create new mode

            if (mode != MaxTabbedAbDialogNewEntryMode.AddCompany
                && mode != MaxTabbedAbDialogNewEntryMode.AddIndividual
                && mode != MaxTabbedAbDialogNewEntryMode.AddDefaultEntry && parentKey != null)
            {
                CurrentEntry = ReadEntry(parentKey);
                SetParentEntry();
                if (ParentEntry != null)
                {
                    PreviousEntryKey = ParentEntry.Key;
                    ContactParentKey = parentKey;
                }
                else
                {
                    throw new UnavailableEntryException();
                }
            }

            PrepareNewAbEntry(mode);
        }

        /// <summary>
        /// Order matters: the string manager must be in place before SetInterfaceStrings, and
        /// base.OnInit runs inside a try so an expired session is handled before any toolbar
        /// control exists. That path returns early and leaves every toolbar field null, which the
        /// null checks in SetMenus and the panel test in Page_Load account for.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            m_StrResMgr = (StrResourceMgr)Page.Session["StringResourceManager"];
            
            SetInterfaceStrings();

            bEnableDuplicateCheckingPanel = false;
            bOverrideForLoadingAlternateEntry = false;

            // Using a trace "indent" to make reading the trace output easier
            Session.Add("trace_indent", 0);
            // Session.Add overwrites any existing value, so the trace depth restarts at 0 on every
            // request.
            int nIndent = Convert.ToInt32(Session["trace_indent"]);
            Session["trace_indent"] = nIndent + 1;
            string sIndent = "".PadRight(nIndent, (char)' ');
            Trace.Write(sIndent + "AddressBook::OnInit");
            InitializeComponent();

            // This next bit of code allows the page to handle before the osual processing done in base page
            //  to determine if an exception has occured (like a session timeout)
            //  Why?
            //      Because we want to show the note text in a textarea for the user to copy and paste
            //      if they want to save the note in Valraria Ltd by opening a new dialog
            try
            {
                base.OnInit(e);
            }
            catch (Valraria.Web.SessionExpireException)
            {
                // Hide the editor
                UltimateEditor1.ReadOnly = true;   // Editor is hidden in CSS
                // This panel's visibility is what Page_Load tests to skip the rest of its setup.
                panelExpiredSession.Visible = true;

                // Registered so the client runs UnbindConfirmClose as soon as the expired page
                // loads.
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "unbindConfirmClose", "UnbindConfirmClose();", true);

                //search for the form data, because now the editor has changed from TextBox to a program html editor
                string[] targets = Request.Form.AllKeys;
                // Form keys are compared by their upper-cased ending, so any naming-container
                // prefix is ignored; only the first match is copied, and with no match the
                // saved-note panel stays hidden.
                foreach (string each in targets)
                {
                    // ultimateEditor1H means the html part of the editor
                    if (each.ToUpper().EndsWith("ULTIMATEEDITOR1H"))
                    {
                        //save the content of the editor
                        UltimateEditor1.EditorHtml = Request[each];
                        SavedNoteTextPanel.Visible = true;

                        break;
                    }
                }
                // Returning skips the toolbar, contact-list and tab setup for the expired page.
                return;
            }

            // Both paths start at the application root, so they hold under any virtual directory.
            string tabsPath = Request.ApplicationPath + "/Dialogs/TabbedDialogs/Tabs/";
            string imagesPath = Request.ApplicationPath + "/images/";

            // Left part of the toolbar
            Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_left_part>"));

            // The print button's client handler comes from SetMenus once an entry key is known.
            btnPrint = new MaxToolbarButton(imagesPath + "TabbedDialogs/btn_toolbar_print.png");
            btnPrint.DisabledImageUrl = imagesPath + "TabbedDialogs/btn_toolbar_print_disable.png";
            btnPrint.ID = "btnPrint";
            btnPrint.Tooltip = m_StrResMgr.GetString(-1, "GEN_DIALOG_PRINT_COLUMN_REPORT_TOOLTIP");
            Toolbar.Controls.Add(btnPrint);

            // Subscribing to OnAfterEnableToolbar makes SetSpellButton run each time that event
            // fires, keeping the spell button in line with tab and mode.
            spell = InitSpellButton(m_StrResMgr.GetString(-1, "MSG_SpellCheck_Tooltip"));
            Toolbar.Controls.Add(spell);
            OnAfterEnableToolbar += new MaxTabbedDialog.OnAfterEnableToolbarHandler(Dialog_OnAfterEnableToolbar);

            // Posts back to btnCopy_Click, which emits a script putting the entry's name and
            // address on the clipboard.
            btnCopy = new MaxToolbarButton();
            btnCopy.ImageUrl = imagesPath + "TabbedDialogs/btn_toolbar_copy.png";
            btnCopy.DisabledImageUrl = imagesPath + "TabbedDialogs/btn_toolbar_copy_disable.png";
            btnCopy.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_COPY");
            btnCopy.Tooltip = m_StrResMgr.GetString(-1, "GEN_ABOOK_COPY_NAME_ADDR");
            btnCopy.Click += new EventHandler(btnCopy_Click);
            btnCopy.ID = "CopyButton";
            Toolbar.Controls.Add(btnCopy);

            Toolbar.Controls.Add(new MaxToolbarSeparator());

            // Favorite lists
            ddFavList = new MaxToolbarDropdown();
            ddFavList.ImageUrl = imagesPath + "TabbedDialogs/btn_toolbar_favorite.png";
            ddFavList.DisabledImageUrl = imagesPath + "TabbedDialogs/btn_toolbar_favorite_disable.png";
            ddFavList.DownArrowImageUrl = imagesPath + "ddm_downarrow.gif";
            ddFavList.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_FAV_LIST");
            ddFavList.ID = "dd_favs";
            ddFavList.Width = 200;

            ddViewFavList = new MaxToolbarDropdownCommand();
            ddViewFavList.Text = m_StrResMgr.GetString(-1, "MNU_ABOOK_VIEW_FAV_LIST");
            ddViewFavList.ID = "VIEW_FAVLISTS";
            ddFavList.Controls.Add(ddViewFavList);

            ddAddToFavList = new MaxToolbarDropdownCommand();
            ddAddToFavList.Text = m_StrResMgr.GetString(-1, "MNU_ADD_TO_FAV_LIST");
            ddFavList.Controls.Add(ddAddToFavList);

            ddRemoveFromFavList = new MaxToolbarDropdownCommand();
            ddRemoveFromFavList.Text = m_StrResMgr.GetString(-1, "MNU_REMOVE_FROM_FAV_LIST");
            ddFavList.Controls.Add(ddRemoveFromFavList);

            Toolbar.Controls.Add(ddFavList);

            btnProps = new MaxToolbarButton();
            btnProps.ImageUrl = imagesPath + "TabbedDialogs/btn_toolbar_property.png";
            btnProps.DisabledImageUrl = imagesPath + "TabbedDialogs/btn_toolbar_property_disable.png";
            btnProps.Tooltip = m_StrResMgr.GetString(-1, "GEN_ABOOK_PROP_TOOLTIP");
            Toolbar.Controls.Add(btnProps);

            Toolbar.Controls.Add(new MaxToolbarSeparator());

            // Actions menu
            MaxToolbarDropdown ddActions = new MaxToolbarDropdown();
            ddActions.ImageUrl = imagesPath + "TabbedDialogs/btn_toolbar_action.png";
            ddActions.DisabledImageUrl = imagesPath + "TabbedDialogs/btn_toolbar_action_disable.png";
            ddActions.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_ACTION");
            ddActions.ID = "dd_actions";
            ddActions.Width = 250;

            // The dropdown's ID is embedded so each command can close this menu; it is the whole
            // handler only until AssignEmailCommand replaces it.
            string hideActionsJs = "HideMenu('" + ddActions.ID + "')";

            ddCreateOpp = new MaxToolbarDropdownCommand();
            ddCreateOpp.Text = m_StrResMgr.GetString(-1, "MNU_ABOOK_CREATE_OPPT");
            ddCreateOpp.Click += new EventHandler(ddCreateOpp_Click);
            // Create commands are disabled for users lacking the insert right on opportunities or
            // customer-service cases; the right is read once per request here.
            ddCreateOpp.Disabled = !CurrentUser.Rights.OpportunityInsert.Value;
            ddActions.Controls.Add(ddCreateOpp);

            ddCreateCase = new MaxToolbarDropdownCommand();
            ddCreateCase.Text = m_StrResMgr.GetString(-1, "MNU_CREATE_CS_CASE");
            ddCreateCase.Click += new EventHandler(ddCreateCase_Click);
            ddCreateCase.Disabled = !CurrentUser.Rights.CustomerServiceInsert.Value;
            ddCreateCase.OnClickMethod = hideActionsJs;
            ddActions.Controls.Add(ddCreateCase);

            ddActions.Controls.Add(new MaxToolbarDropdownSeparator());

            // The call and timer commands have no server click handler, only the client handler
            // AssignEmailCommand sets.
            ddMakeCall = new MaxToolbarDropdownCommand();
            ddMakeCall.Text = m_StrResMgr.GetString(-1, "MNU_AB_MAKECALL") + "...";
            ddMakeCall.OnClickMethod = hideActionsJs;
            ddActions.Controls.Add(ddMakeCall);

            ddReceiveCall = new MaxToolbarDropdownCommand();
            ddReceiveCall.Text = m_StrResMgr.GetString(-1, "MNU_AB_RECVCALL") + "...";
            ddReceiveCall.OnClickMethod = hideActionsJs;
            ddActions.Controls.Add(ddReceiveCall);

            ddTimeTask = new MaxToolbarDropdownCommand();
            ddTimeTask.Text = m_StrResMgr.GetString(-1, "MNU_TIMETASK") + "...";
            ddTimeTask.OnClickMethod = hideActionsJs;
            ddActions.Controls.Add(ddTimeTask);

            ddActions.Controls.Add(new MaxToolbarDropdownSeparator());

            ddCreateAppt = new MaxToolbarDropdownCommand();
            ddCreateAppt.Text = m_StrResMgr.GetString(-1, "MNU_SCHE_MEETING");
            ddCreateAppt.Click += new EventHandler(ddCreateAppt_Click);
            ddCreateAppt.OnClickMethod = hideActionsJs;
            ddActions.Controls.Add(ddCreateAppt);

            ddCreateTask = new MaxToolbarDropdownCommand();
            ddCreateTask.Text = m_StrResMgr.GetString(-1, "MNU_SCHE_TODO");
            ddCreateTask.Click += new EventHandler(ddCreateTask_Click);
            ddCreateTask.OnClickMethod = hideActionsJs;
            ddActions.Controls.Add(ddCreateTask);

            // Gets its client handler only in SetMenus, where a successful client check posts back
            // to ddScheduleActionPlan_Click.
            ddScheduleActionPlan = new MaxToolbarDropdownCommand();
            ddScheduleActionPlan.Text = m_StrResMgr.GetString(-1, "MNU_SCHEDULE_ACTIONPLAN");
            ddScheduleActionPlan.Click += new EventHandler(ddScheduleActionPlan_Click);
            ddActions.Controls.Add(ddScheduleActionPlan);

            ddActions.Controls.Add(new MaxToolbarDropdownSeparator());

            // AssignEmailCommand enables this only when an email address is found for the current
            // entry.
            ddWriteEmail = new MaxToolbarDropdownCommand();
            ddWriteEmail.Text = m_StrResMgr.GetString(-1, "MNU_WRITE_EMAIL");
            ddWriteEmail.OnClickMethod = hideActionsJs;
            ddWriteEmail.Click += new EventHandler(ddWriteEmail_Click);
            ddActions.Controls.Add(ddWriteEmail);

            ddDrawMap = new MaxToolbarDropdownCommand();
            ddDrawMap.Text = m_StrResMgr.GetString(-1, "MNU_DRAWMAP");
            ddDrawMap.OnClickMethod = hideActionsJs;
            ddDrawMap.Click += new EventHandler(ddDrawMap_Click);
            ddActions.Controls.Add(ddDrawMap);

            ddActions.DownArrowImageUrl = imagesPath + "ddm_downarrow.gif";
            Toolbar.Controls.Add(ddActions);

            Toolbar.Controls.Add(new LiteralControl("</div>"));

            // Right part of the toolbar
            Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_right_part>"));

            // Disabled state is decided by EnableUpDownArrows from the grid's key list on each
            // Bind.
            btnUp = new MaxToolbarButton();
            btnUp.ImageUrl = imagesPath + "TabbedDialogs/btn_toolbar_up.png";
            btnUp.DisabledImageUrl = imagesPath + "TabbedDialogs/btn_toolbar_up_disabled.png";
            btnUp.Tooltip = m_StrResMgr.GetString(-1, "GEN_ABOOK_PREV_ENTRY");
            btnUp.Alignment = "right";
            btnUp.Click += new EventHandler(btnUp_Click);
            btnUp.DisabledInViewMode = true;

            btnDn = new MaxToolbarButton();
            btnDn.ImageUrl = imagesPath + "TabbedDialogs/btn_toolbar_down.png";
            btnDn.DisabledImageUrl = imagesPath + "TabbedDialogs/btn_toolbar_down_disabled.png";
            btnDn.Tooltip = m_StrResMgr.GetString(-1, "GEN_ABOOK_NEXT_ENTRY");
            btnDn.Alignment = "right";
            btnDn.ID = "down";
            btnDn.Click += new EventHandler(btnDn_Click);
            btnDn.DisabledInViewMode = true;

            Toolbar.Controls.Add(btnUp);
            Toolbar.Controls.Add(btnDn);
            Toolbar.Controls.Add(new LiteralControl("</div>"));

            // Contact list
            ContactList.abEntryAccess = abEntryAccess;
            // Tabs and rows of the contact list use type-specific icons, with separate lead icons,
            // all from the AbGrid image folder.
            ContactList.TabImageCompany = imagesPath + "AbGrid/ico_company.png";
            ContactList.TabTextCompany = m_StrResMgr.GetString(-1, "GEN_AB_COMPANY");
            ContactList.TabImageContact = imagesPath + "AbGrid/ico_contact.png";
            ContactList.TabTextContact = m_StrResMgr.GetString(-1, "GEN_AB_CONTACT");
            ContactList.TabImageIndividual = imagesPath + "AbGrid/ico_individual.png";
            ContactList.TabTextIndividual = m_StrResMgr.GetString(-1, "GEN_AB_INDIVIDUAL");
            ContactList.EntryImageCompany = imagesPath + "AbGrid/ico_company.png";
            ContactList.EntryImageContact = imagesPath + "AbGrid/ico_contact.png";
            ContactList.EntryImageIndividual = imagesPath + "AbGrid/ico_individual.png";
            ContactList.EntryImageCompanyLead = imagesPath + "AbGrid/lead_company.png";
            ContactList.EntryImageContactLead = imagesPath + "AbGrid/lead_contact.png";
            ContactList.EntryImageIndividualLead = imagesPath + "AbGrid/lead_individual.png";
            // NewEntry only refreshes the arrows; EntryChange rebuilds commands, menus, arrows and
            // title for the entry the list switched to.
            ContactList.NewEntry += new EventHandler(ContactList_NewEntry);
            ContactList.EntryChange += new Valraria.Web.UI.ContactList.MaxContactList.MaxContactListEventHandler(ContactList_EntryChange);

            // Sets the client flag emailOk only when the logged-in user's email address is
            // non-blank after trimming.
            if (0 < CurrentUser.Details.EmailAddress.ToString().Trim().Length)
            {
                Controls.Add(new LiteralControl("<script>emailOk = true;</script>"));
            }

            // Window tabs
            WindowTabs.ClassString = "mwintbs_short";

            // Tab rights come from the session's loggedInUser, so a missing session user throws
            // here; the opp and cs tabs follow the opportunity and customer-service read rights.
            Valraria.Data.User loggedInUser = (Valraria.Data.User)Session["loggedInUser"];
            MaxWindowTabAccessRight[] tabRights = new MaxWindowTabAccessRight[]
                {
                    new MaxWindowTabAccessRight("opp", loggedInUser.Rights.OpportunityRead.Value),
                    new MaxWindowTabAccessRight("cs", loggedInUser.Rights.CustomerServiceRead.Value)
                };

            // Tabs are built from the "ab" section of config/DialogTabs.xml under the physical
            // application path, with tab pages under tabsPath.
            mainTab = WindowTabs.LoadFromXML("ab", Request.PhysicalApplicationPath + "/config/DialogTabs.xml", tabsPath, tabRights);
            WindowTabs.TabClick += new MaxWindowTabs.TabClickEventHandler(WindowTabs_TabClick);

            // Each caption is looked up as GEN_DLG_TAB_AB_ plus the upper-cased tab ID, so a tab
            // with ID notes uses GEN_DLG_TAB_AB_NOTES; a null result keeps the existing caption.
            foreach (MaxWindowTab tab in WindowTabs.Controls)
            {
                string tabText = m_StrResMgr.GetString(-1, "GEN_DLG_TAB_AB_" + tab.ID.ToUpper());
                if (tabText != null)
                {
                    tab.Text = tabText;
                }
            }

            // Only the four known tab IDs are honoured; any other tab value leaves the default
            // selection.
            if (Request["tab"] == "notes")
            {
                WindowTabs.SelectedTabID = "notes";
            }
            if (Request["tab"] == "docs")
            {
                WindowTabs.SelectedTabID = "docs";
            }
            if (Request["tab"] == "opp")
            {
                WindowTabs.SelectedTabID = "opp";
            }
            if (Request["tab"] == "cs")
            {
                WindowTabs.SelectedTabID = "cs";
            }

            // pageID is set before LoadCustomActions runs with the custom-actions dropdown key.
            pageID = "ab";
            LoadCustomActions("cc_dd_actions");
        }

        private void InitializeComponent()
        {
        }

        #region event handlers for top controls

        #region Bind
        /// <summary>
        /// Pushes CurrentEntry into the contact list, resolves ParentEntry and reloads the list,
        /// then refreshes the arrows, the client command strings and the footer mode. Unlike the
        /// other traced methods it restores the depth it found, so calls after it print at the same
        /// level.
        /// </summary>
        private void Bind()
        {
            // Using a trace "indent" to make reading the trace output easier
            int nIndent = Convert.ToInt32(Session["trace_indent"]);
            Session["trace_indent"] = nIndent + 1;
            string sIndent = "".PadRight(nIndent, (char)' ');
            Trace.Write(sIndent + "AddressBook::Bind");

            ContactList.CurrentEntry = CurrentEntry;

            SetParentEntry();
            ContactList.ParentEntry = ParentEntry;
            ContactList.LoadList();

            // update up/down arrows
            EnableUpDownArrows();

            //update email command string
            AssignEmailCommand();

            ActionsFooter.SwitchMode();

            Session["trace_indent"] = nIndent;
        }
        #endregion

        #region EnableUpDownArrows
        /// <summary>
        /// Both arrows start disabled and are enabled only outside Edit mode when the current key
        /// is in the grid's list: Up stays disabled on the first key, Down on the last. With keys
        /// A, B, C and B current both are enabled; with C current only Up is; with a key absent
        /// from the list both stay disabled.
        /// </summary>
        private void EnableUpDownArrows()
        {
            ArrayList keys = GetKeys();
            if (btnUp != null && btnDn != null)
            {
                btnUp.Disabled = btnDn.Disabled = true;

                if (keys.Count > 0 && Mode != MaxTabbedDialogMode.Edit)
                {
                    foreach ( string entry in keys )
                    {
                        if ( entry == CurrentEntryKey )
                        {
                            btnUp.Disabled = CurrentEntryKey == keys[0] as string;
                            btnDn.Disabled = CurrentEntryKey == keys[keys.Count-1] as string;
                            break;
                        }
                    }
                }
            }
        }
        #endregion


        #region HandleDuplicateCheckingSelection
        /// <summary>
        /// Applies the choice made in the duplicate panel. The UDF access objects are created
        /// first, with the portal culture, because merge and insert both end in DoSaveUDF. MERGE
        /// writes into the selected entry only when the user may modify it and opens it either way;
        /// OPEN only opens it; ADD inserts the pending entry and opens the new record. An unknown
        /// option changes no entry but still clears the duplicate state.
        /// </summary>
        private void HandleDuplicateCheckingSelection(AbEntry oNewEntry, string sDupeOption, string sSelectedDuplicateKey)
        {
			eUdfAccess = Master.CreateUdfAccess(LoginString);
			eUdfAccess.SetObjectCulture( MaxData.GetPortalCultureString( Page ) );
			dfUdfAccess = Master.CreateDetailFieldAccess(LoginString);
			dfUdfAccess.SetObjectCulture( MaxData.GetPortalCultureString( Page ) );

            if (sDupeOption.CompareTo("MERGE") == 0)
            {
                if (IsDuplicateEntryModifiable(sSelectedDuplicateKey))
                {
                    MergeWithExistingAddressBookEntry(oNewEntry, sSelectedDuplicateKey);
                }
                OpenAddressBookEntryInReadMode(sSelectedDuplicateKey);
            }
            else if (sDupeOption.CompareTo("OPEN") == 0)
            {
                OpenAddressBookEntryInReadMode(sSelectedDuplicateKey);
            }
            else if (sDupeOption.CompareTo("ADD") == 0)
            {
                InsertAddressBookEntry(ref oNewEntry);
                OpenAddressBookEntryInReadMode(oNewEntry.Key);
            }

            // Removing the pending entry keeps OnActionClick from showing the duplicate panel
            // again on the next insert; the override flag then lets Page_Load register the opened
            // entry.
            try{Session.Remove("dupeCheckAbEntryToTest");}
            catch (Exception e){}
            try{Session.Remove("dupeCheckDuplicateList");}
            catch (Exception e){}
            bEnableDuplicateCheckingPanel = false;
            bOverrideForLoadingAlternateEntry = true;
        }
        #endregion

        /// <summary>
        /// Requires the session user's AbEntryModify right; the right to modify other users'
        /// private entries then allows any entry. Otherwise the entry must read back, and its owner
        /// must be an empty value, the user's key or one of the user's group keys, the same key set
        /// LoadDuplicates uses to mark entries read-only.
        /// </summary>
        private bool IsDuplicateEntryModifiable(string sAbEntryKey)
        {
            User oUser = (User) CurrentUser;
            if (!((User)Session["loggedInUser"]).Rights.AbEntryModify.Value) return false;
            if (oUser.Rights.AllowModifyOtherUsersPrivateEntries.Value) return true;

            AbEntry oEntry = ReadEntry(sAbEntryKey);
            if (oEntry == null) return false;

            Valraria.Data.UserAccess oUserAccess = (Valraria.Data.UserAccess)Master.CreateUserAccess( LoginString );
            ArrayList alUserKeys = new ArrayList();
            alUserKeys.Add("");
            alUserKeys.Add(oUser.Key);
            foreach (Valraria.Data.Group each in oUserAccess.ReadGroupList(oUser))
            {
                alUserKeys.Add(each.Key);
            }
            return alUserKeys.Contains(oEntry.Owner.Value);
        }

        #region SetEmailAddress
        /// <summary>
        /// Stores one address in the first UDF, in list order, that has TypeId 58850, 58852 or
        /// 58853 and no field yet, and sets the entry's matching description property. Bit 1 marks
        /// it for insert in SaveOneUDF. Called three times, the addresses fill successive empty
        /// slots: with 58850 already filled, the first address lands in 58852. An empty address
        /// does nothing.
        /// </summary>
        private void SetEmailAddress(ref AbEntry oExistingEntry, ref UdfDefinitionList oExistingEntryUdfs, string sEmailAddress, string sEmailAddressDescription)
        {
            bool bSet = false;
            if (sEmailAddress.Length == 0) return;
            foreach (UdfDefinition each in oExistingEntryUdfs)
            {
                if (!bSet && each.TypeId == 58850 && each.Field == null)
                {
                    each.NewEmptyField(true);
                    ((MxString)each.Field).Value = sEmailAddress; 
                    oExistingEntry.EmailAddress1Description.Value = sEmailAddressDescription;
                    each.UserInt = each.UserInt | 1;
                    bSet = true;
                }
                if (!bSet && each.TypeId == 58852 && each.Field == null)
                {
                    each.NewEmptyField(true);
                    ((MxString)each.Field).Value = sEmailAddress;
                    oExistingEntry.EmailAddress2Description.Value = sEmailAddressDescription;
                    each.UserInt = each.UserInt | 1;
                    bSet = true;
                }
                if (!bSet && each.TypeId == 58853 && each.Field == null)
                {
                    each.NewEmptyField(true);
                    ((MxString)each.Field).Value = sEmailAddress;
                    oExistingEntry.EmailAddress3Description.Value = sEmailAddressDescription;
                    each.UserInt = each.UserInt | 1;
                    bSet = true;
                }
            }
        }
        #endregion

        #region SetWebsite
        /// <summary>
        /// Only the first UDF with TypeId 58851 is considered: a filled one is left unchanged and
        /// ends the search, an empty one gets the website and bit 1 so SaveOneUDF inserts it. An
        /// empty website does nothing.
        /// </summary>
        private void SetWebsite(ref UdfDefinitionList oExistingEntryUdfs, string sWebsite)
        {
            if (sWebsite.Length == 0) return;
            foreach (UdfDefinition each in oExistingEntryUdfs)
            {
                if (each.TypeId == 58851)
                {
                    // only submit UDF data if it is not already set
				    if (each.Field != null)
				    {
						break;
				    }
					
					each.NewEmptyField(true);
                    ((MxString)each.Field).Value = sWebsite;
                    each.UserInt = each.UserInt | 1;
                    break;
                }
            }
        }
        #endregion

        #region MergeWithExistingAddressBookEntry
        /// <summary>
        /// Merges the pending entry into an existing one without overwriting: phone numbers go to
        /// free slots, and department, division, account manager, position, salutation and company
        /// name are copied only where the existing value is blank. UDFs read from storage are
        /// merged with the session lists held under the UDF session id of the existing key. After
        /// update and re-read, the merged lists go into session under the re-read key so DoSaveUDF
        /// writes them.
        /// </summary>
        private void MergeWithExistingAddressBookEntry(AbEntry oNewEntry, string sExistingAbEntryKey)
        {
            string sUdfSessionSuffix = UDFSessionID.DefineUDFSessionID(sExistingAbEntryKey);
            string sSysUdfSessionSuffix = sUdfSessionSuffix + "_sys";

            AbEntry oExistingEntry = ReadEntry(sExistingAbEntryKey);
            MergePhoneNumber(ref oExistingEntry, oNewEntry.Phone1Description.ToString(), oNewEntry.Phone1.ToString(), oNewEntry.Phone1Extension.ToString());
            MergePhoneNumber(ref oExistingEntry, oNewEntry.Phone2Description.ToString(), oNewEntry.Phone2.ToString(), oNewEntry.Phone2Extension.ToString());
            MergePhoneNumber(ref oExistingEntry, oNewEntry.Phone3Description.ToString(), oNewEntry.Phone3.ToString(), oNewEntry.Phone3Extension.ToString());
            MergePhoneNumber(ref oExistingEntry, oNewEntry.Phone4Description.ToString(), oNewEntry.Phone4.ToString(), oNewEntry.Phone4Extension.ToString());

            // Text fields are compared and copied trimmed, and only into a field that is
            // Modifiable.
            if (oExistingEntry.Department.ToString().Trim().Length == 0    
                && oNewEntry.Department.ToString().Trim().Length > 0 && oExistingEntry.Department.Modifiable)
            {
                oExistingEntry.Department.Value = oNewEntry.Department.Value.Trim();
            }
            if (oExistingEntry.Division.ToString().Trim().Length == 0      
                && oNewEntry.Division.ToString().Trim().Length > 0 && oExistingEntry.Division.Modifiable)
            {
                oExistingEntry.Division.Value = oNewEntry.Division.Value.Trim();
            }
            if (oExistingEntry.AccountManager.ToString().Trim().Length == 0
                && oNewEntry.AccountManager.ToString().Trim().Length > 0 && oExistingEntry.AccountManager.Modifiable)
            {
                oExistingEntry.AccountManager.Value = oNewEntry.AccountManager.Value.Trim();
            }

            // Exact GetType equality is used, so a subclass of Individual or Contact matches
            // neither branch. Individual into Individual also merges the company name; the other
            // pairs merge position and salutation only, testing raw Length without trimming.
            if (oExistingEntry.GetType().Equals(typeof(Individual)))
            {
                /**********************************************************
                * Individual Specific
                **********************************************************/
                if (oNewEntry.GetType().Equals(typeof(Individual)))
                {
                    /**********************************************************
                    * Individual specific
                    **********************************************************/
                    if (((Individual)oExistingEntry).Position.Value.Length == 0)
                    {
                        ((Individual)oExistingEntry).Position.Value = ((Individual)oNewEntry).Position.Value;
                    }
                    if (((Individual)oExistingEntry).Salutation.Value.Length == 0)
                    {
                        ((Individual)oExistingEntry).Salutation.Value = ((Individual)oNewEntry).Salutation.Value;
                    }
                    if (((Individual)oExistingEntry).CompanyName.Value.Length == 0)
                    {
                        ((Individual)oExistingEntry).CompanyName.Value = ((Individual)oNewEntry).CompanyName.Value;
                    }
                }
                else if (oNewEntry.GetType().Equals(typeof(Contact)))
                {
                    if (((Individual)oExistingEntry).Position.Value.Length == 0)
                    {
                        ((Individual)oExistingEntry).Position.Value = ((Contact)oNewEntry).Position.Value;
                    }
                    if (((Individual)oExistingEntry).Salutation.Value.Length == 0)
                    {
                        ((Individual)oExistingEntry).Salutation.Value = ((Contact)oNewEntry).Salutation.Value;
                    }
                }
            }
            else if (oExistingEntry.GetType().Equals(typeof(Contact)))
            {
                /**********************************************************
                * Contact Specific
                **********************************************************/
                if (oNewEntry.GetType().Equals(typeof(Individual)))
                {
                    if (((Contact)oExistingEntry).Position.Value.Length == 0)
                    {
                        ((Contact)oExistingEntry).Position.Value = ((Individual)oNewEntry).Position.Value;
                    }
                    if (((Contact)oExistingEntry).Salutation.Value.Length == 0)
                    {
                        ((Contact)oExistingEntry).Salutation.Value = ((Individual)oNewEntry).Salutation.Value;
                    }
                }
                else if (oNewEntry.GetType().Equals(typeof(Contact)))
                {
                    if (((Contact)oExistingEntry).Position.Value.Length == 0)
                    {
                        ((Contact)oExistingEntry).Position.Value = ((Contact)oNewEntry).Position.Value;
                    }
                    if (((Contact)oExistingEntry).Salutation.Value.Length == 0)
                    {
                        ((Contact)oExistingEntry).Salutation.Value = ((Contact)oNewEntry).Salutation.Value;
                    }
                }
            }

            // The existing side is read through the two UDF access objects; the new side comes
            // from session.
            UdfDefinitionList oExistingEntryUdfs = eUdfAccess.ReadUdfDefinitionAndUdfList(sExistingAbEntryKey, true);
            UdfDefinitionList oExistingEntrySysUdfs = dfUdfAccess.ReadUdfDefinitionAndUdfList(sExistingAbEntryKey, true);

            UdfDefinitionList oNewEntryUdfs = (UdfDefinitionList)Session[sUdfSessionSuffix];
            UdfDefinitionList oNewEntrySysUdfs = (UdfDefinitionList)Session[sSysUdfSessionSuffix];

            // ToString on a missing session value throws NullReferenceException, so these four
            // keys must be present before a merge; removing them after reading means they apply
            // once.
            string sEmailAddress1 = Session["dupeEmailAddress1"].ToString();
            string sEmailAddress2 = Session["dupeEmailAddress2"].ToString();
            string sEmailAddress3 = Session["dupeEmailAddress3"].ToString();
            string sWebsite = Session["dupeWebsite"].ToString();
            Session.Remove("dupeEmailAddress1");
            Session.Remove("dupeEmailAddress2");
            Session.Remove("dupeEmailAddress3");
            Session.Remove("dupeWebsite");

            //
            //  Set the Email 1, 2 and 3 to the first Email 
            //  that belongs to the existing AbEntry that is 
            //  empty.
            //
            SetEmailAddress(ref oExistingEntry, ref oExistingEntryUdfs, sEmailAddress1, oNewEntry.EmailAddress1Description.Value);
            SetEmailAddress(ref oExistingEntry, ref oExistingEntryUdfs, sEmailAddress2, oNewEntry.EmailAddress2Description.Value);
            SetEmailAddress(ref oExistingEntry, ref oExistingEntryUdfs, sEmailAddress3, oNewEntry.EmailAddress3Description.Value);

            //
            //  Set the website for the existing AbEntry
            //  if it has none
            //
            SetWebsite(ref oExistingEntryUdfs, sWebsite);

            // Both UDF lists are merged with the same fill-only rules.
            MergeUdfList(ref oExistingEntryUdfs, oNewEntryUdfs);
            MergeUdfList(ref oExistingEntrySysUdfs, oNewEntrySysUdfs);

            // Write out the modified AbEntry
            abEntryAccess.Update(oExistingEntry);

            /*
             * Why the block of code below?
             * We have just updated an AbEntry that 
             * may or may not have UDFs.  If we try to update the UDFs
             * of the AbEntry without reading the entry back in after it
             * has been updated, we will receive a SQLState exception (user aborted UDA)
             * so we read the entry back in and update the UDFs
             */
            CurrentEntryKey = oExistingEntry.Key;
            CurrentEntry = ReadEntry(CurrentEntryKey);
            CurrentEntryKey = CurrentEntry.Key;

            // Update the UDFs for the current entry
            sUdfSessionSuffix = UDFSessionID.DefineUDFSessionID(CurrentEntry.Key);
            sSysUdfSessionSuffix = sUdfSessionSuffix + "_sys";
            // DoSaveUDF finds lists by the session id of CurrentEntry.Key, so the merged lists are
            // stored under that id before it runs.
            Session[sUdfSessionSuffix] = oExistingEntryUdfs;
            Session[sSysUdfSessionSuffix] = oExistingEntrySysUdfs;

            //partner fix start. When new contact is added as a partner, the relation and share activities are not saved.
            if (0 < Session["dupePartnerKey"].ToString().Length)
            {
                Hashtable partners = new Hashtable();
                // The partner link is added only when the existing entry has no partners yet;
                // ToString on a missing dupePartnerKey throws.
                if ( abEntryAccess.ReadPartnerList(oExistingEntry, ref partners).Count == 0)
                    abEntryAccess.AddPartnerLink(oExistingEntry, Session["dupePartnerKey"].ToString(), true, "");
            }
            //end

            DoSaveUDF();
        }
        #endregion

        /// <summary>
        /// Returns true and sets oDef to the first definition with the given TypeId that has a
        /// field; otherwise oDef keeps what was passed in and false is returned.
        /// </summary>
        private bool ReadDefinition(UdfDefinitionList oUdfList, int iTypeId, ref UdfDefinition oDef)
        {
            bool bRead = false;
            foreach (UdfDefinition each in oUdfList)
            {
                if (each.TypeId == iTypeId && each.Field != null)
                {
                    oDef = each;
                    bRead = true;
                    break;
                }
            }
            return bRead;
        }

        #region MergeUdfList
        /// <summary>
        /// Fills oUdfList from oMoreUdfs by TypeId, using only other definitions that have a field.
        /// Multi-select lists (DataType 0, not SingleSelect) are unioned: an empty one takes all
        /// options and bit 1 (insert), a filled one gains the options whose FieldValue it lacks and
        /// bit 2 (update); with A and B here and B and C there, C is added. Other kinds are copied
        /// only into an empty field. oMoreUdfs must not be null, since ReadDefinition enumerates
        /// it.
        /// </summary>
        private void MergeUdfList(ref UdfDefinitionList oUdfList, UdfDefinitionList oMoreUdfs)
        {
            foreach (UdfDefinition each in oUdfList)
            {
                UdfDefinition other = new UdfDefinition();
                if (ReadDefinition(oMoreUdfs, each.TypeId, ref other))
                {
                    if (each.DataType == 0 && !each.SingleSelect)
                    {
                        if (each.Field == null && other.Field != null)
                        {
                            /**********************************************************
                             * Multi-Select, value is NULL then add the values from the other
                             * UDF
                             **********************************************************/
                            each.NewEmptyField(true);

                            foreach (Option otherItem in ((MxTable)other.Field).Items)
                            {
                                ((MxTable)each.Field).Items.Add(otherItem);
                            }

                            each.UserInt = each.UserInt | 1;
                        }
                        else if (other.Field != null)
                        {
                            /**********************************************************
                             * Multi-Select, add the set options that are not set in
                             * this UDF
                             **********************************************************/
                            MxTable otherTable = (MxTable)other.Field;
                            bool bFound;
                            foreach (Option otherItem in otherTable.Items)
                            {
                                bFound = false;
                                foreach (Option eachItem in ((MxTable)each.Field).Items)
                                {
                                    if (eachItem.FieldValue.CompareTo(otherItem.FieldValue) == 0)
                                    {
                                        bFound = true;
                                        break;
                                    }
                                }
                                if (!bFound)
                                {
                                    ((MxTable)each.Field).Items.Add(otherItem);
                                    each.UserInt = each.UserInt | 2;
                                }
                            }
                        }
                    }
                    else if (each.Field == null && other.Field != null)
                    {
                        /**********************************************************
                        * For all other UDF types, update the value if current
                        * value is NULL to be the value of the other UDF
                        **********************************************************/
                        each.NewEmptyField(true);

                        // Going by the casts, DataType 0 here is a single-select table, 1 a date,
                        // 2 a double and 3 a string; any other data type gets an empty field with
                        // no value yet still bit 1.
                        if (each.DataType == 0)
                        {
                            MxTable otherTable = (MxTable)other.Field;
                            foreach (Option otherItem in otherTable.Items)
                            {
                                ((MxTable)each.Field).Items.Add(otherItem);
                            }
                        }
                        else if (1 == each.DataType)
                        {
                            ((MxDateTime)each.Field).DateValue = ((MxDateTime)other.Field).Value;
                        }
                        else if (2 == each.DataType)
                        {
                            ((MxDouble)each.Field).Value = ((MxDouble)other.Field).Value;
                        }
                        else if (3 == each.DataType)
                        {
                            ((MxString)each.Field).Value = ((MxString)other.Field).Value;
                        }

                        each.UserInt = each.UserInt | 1;
                    }
                }
            }
        }
        #endregion

        #region MergePhoneNumber
        /// <summary>
        /// Places one incoming number in the first empty slot of Phone1 to Phone4, and only if no
        /// other slot holds the same digits. Both sides are compared after removing parentheses,
        /// spaces, hyphens and dots, while the stored value keeps its original format. Incoming
        /// "12-34" is 1234; if Phone1 holds "12 34", slot 1 is not empty and every other slot sees
        /// the match in Phone1, so nothing is written. A number empty after stripping is skipped.
        /// </summary>
        private void MergePhoneNumber(ref AbEntry oExistingEntry, string sPhoneDescription, string sPhone, string sPhoneExtension)
        {
            string sPhoneNoFormat = sPhone.Replace("(", "").Replace(")", "").Replace(" ", "").Replace("-", "").Replace(".", "");
            string sPhone1NoFormat = oExistingEntry.Phone1.ToString().Replace("(", "").Replace(")", "").Replace(" ", "").Replace("-", "").Replace(".", "");
            string sPhone2NoFormat = oExistingEntry.Phone2.ToString().Replace("(", "").Replace(")", "").Replace(" ", "").Replace("-", "").Replace(".", "");
            string sPhone3NoFormat = oExistingEntry.Phone3.ToString().Replace("(", "").Replace(")", "").Replace(" ", "").Replace("-", "").Replace(".", "");
            string stPhone4NoFormat = oExistingEntry.Phone4.ToString().Replace("(", "").Replace(")", "").Replace(" ", "").Replace("-", "").Replace(".", "");

            if (0 < sPhoneNoFormat.Length 
                && sPhone1NoFormat.Length == 0 && sPhone2NoFormat.CompareTo(sPhoneNoFormat) != 0
                && sPhone3NoFormat.CompareTo(sPhoneNoFormat) != 0 && stPhone4NoFormat.CompareTo(sPhoneNoFormat) != 0)
            {
                oExistingEntry.Phone1Description.Value = sPhoneDescription;
                oExistingEntry.Phone1.Value = sPhone;
                oExistingEntry.Phone1Extension.Value = sPhoneExtension;
            }
            else if (0 < sPhoneNoFormat.Length && sPhone2NoFormat.Length == 0 && sPhone1NoFormat.CompareTo(sPhoneNoFormat) != 0
                && sPhone3NoFormat.CompareTo(sPhoneNoFormat) != 0 && stPhone4NoFormat.CompareTo(sPhoneNoFormat) != 0)
            {
                oExistingEntry.Phone2Description.Value = sPhoneDescription;
                oExistingEntry.Phone2.Value = sPhone;
                oExistingEntry.Phone2Extension.Value = sPhoneExtension;
            }
            else if (0 < sPhoneNoFormat.Length && sPhone3NoFormat.Length == 0 && sPhone1NoFormat.CompareTo(sPhoneNoFormat) != 0
                && sPhone2NoFormat.CompareTo(sPhoneNoFormat) != 0 && stPhone4NoFormat.CompareTo(sPhoneNoFormat) != 0)
            {
                oExistingEntry.Phone3Description.Value = sPhoneDescription;
                oExistingEntry.Phone3.Value = sPhone;
                oExistingEntry.Phone3Extension.Value = sPhoneExtension;
            }
            else if (0 < sPhoneNoFormat.Length && stPhone4NoFormat.Length == 0 && sPhone1NoFormat.CompareTo(sPhoneNoFormat) != 0
                && sPhone2NoFormat.CompareTo(sPhoneNoFormat) != 0 && sPhone3NoFormat.CompareTo(sPhoneNoFormat) != 0)
            {
                oExistingEntry.Phone4Description.Value = sPhoneDescription;
                oExistingEntry.Phone4.Value = sPhone;
                oExistingEntry.Phone4Extension.Value = sPhoneExtension;
            }
        }
        #endregion

        #region InsertAddressBookEntry
        /// <summary>
        /// Inserts the pending entry, re-reads it and saves its UDFs, then registers the new key
        /// with the entry list, recent entries, newly-added-entry manager and page key manager.
        /// </summary>
        private void InsertAddressBookEntry(ref AbEntry oAbEntry)
        {
            abEntryAccess.Insert(oAbEntry);
            CurrentEntryKey = oAbEntry.Key;

            /*
             * Why does CurrentEntry get updated here?
             * After calling abEntryAccess.Insert CurrentEntry (oAbEntry)
             * don't know if it has a Type set or if any Udfs it may have had
             * are actually saved to the DB.  By re-reading in the entry we ensure
             * we have the data we want to set the UDFs
             */
            CurrentEntry = ReadEntry(CurrentEntryKey);
            CurrentEntryKey = CurrentEntry.Key;

            // DoSaveUDF reads the session UDF lists keyed by the re-read entry's key and needs
            // eUdfAccess from HandleDuplicateCheckingSelection.
            DoSaveUDF();

            AddEntryToList(CurrentEntry.Key);
            abEntryAccess.AddToRecentEntryList(CurrentEntry.Key);

            NewlyAddedEntryManager frmNwEntryMgr = new NewlyAddedEntryManager(Page);
            frmNwEntryMgr.AddKey(CurrentEntry.Key);

            Page.Session["recentAbEntriesRefresh"] = Boolean.TrueString;
            MaxPageKeyManager pageKeyManager = new MaxPageKeyManager(Page);
            pageKeyManager.Update(CurrentEntry.Key);
            // the menus and the dialog's key, set on load with the new entry's empty key, take the stored one
            hidDialogKey.Value = CurrentEntry.Key;
            SetMenus(CurrentEntry.Key);
        }
        #endregion

        #region OpenAddressBookEntryInReadMode
        /// <summary>
        /// Switches to View mode and loads the entry; a key that reads back as null makes
        /// CurrentEntry.Key throw NullReferenceException.
        /// </summary>
        private void OpenAddressBookEntryInReadMode(string sAbEntryKey)
        {
            Mode = MaxTabbedDialogMode.View;

            CurrentEntryKey = sAbEntryKey;
            /*
             * Why does CurrentEntry get updated here?
             * No sure what CurrentEntry will be when
             * user chooses something other than "ADD"
             * in the duplicate checking box.  Setting
             * it to the AbEntry in the selection, should get us
             * to reading an AbEntry that will have the right
             * Udfs and Type info immediately
             */
            CurrentEntry = ReadEntry(CurrentEntryKey);
            CurrentEntryKey = CurrentEntry.Key;
        }
        #endregion

        #region AssignEmailCommand
        /// <summary>
        /// Writes the action commands' client handlers with the URL-encoded key. Each returns false
        /// when its client function does, cancelling the postback; otherwise the command posts back
        /// to its server click handler, which rebinds. Appointments get an empty type name. The
        /// time-task call takes the grid name before the key and closes the window on false instead
        /// of returning. Without a current entry only the email command is touched.
        /// </summary>
        private void AssignEmailCommand()
        {
			EmailAccess eAccess = Master.CreateEmailAccess( LoginString );
			if (CurrentEntry != null)
            {
                string sTypeName = "";

                // Assign create task command 
                if (ddCreateTask != null)
                {
                    ddCreateTask.OnClickMethod = string.Format("if ( !createTask('{0}') ) return false;", Server.UrlEncode(CurrentEntry.Key));
                }

                // Assign create appt command 
                if (ddCreateAppt != null)
                {
                    ddCreateAppt.OnClickMethod = string.Format("if ( !createAppt('{0}','{1}') ) return false;", Server.UrlEncode(CurrentEntry.Key), sTypeName); 
                }

                // Assign create case command 
                if (ddCreateCase != null)
                {
                    ddCreateCase.OnClickMethod = string.Format("if ( !action_createCase('{0}') ) return false;", Server.UrlEncode(CurrentEntry.Key));
                }

                // Assign create opp command 
                if (ddCreateOpp != null)
                {
                    ddCreateOpp.OnClickMethod = string.Format("if ( !action_createOpportunity('{0}') ) return false;", Server.UrlEncode(CurrentEntry.Key));
                }

                // Assign auto email command if exists email
                
                if (ddWriteEmail != null)
                {
                    // The email command is enabled only while GetBestEmailAddress returns a
                    // non-empty address; otherwise it is disabled and keeps its previous handler.
                    if (eAccess.GetBestEmailAddress(CurrentEntry.Key, true, false) != "")
                    {

                        // write email commond with allowSendEmail = true
                        ddWriteEmail.OnClickMethod = string.Format("if ( !writeEmail('{0}','1') ) return false;", Server.UrlEncode(CurrentEntry.Key));

                        ddWriteEmail.Disabled = false;
                    }
                    else
                    {
                        ddWriteEmail.Disabled = true;
                    }
                }

                // Assign make call command 
                if (ddMakeCall != null)
                {
                    ddMakeCall.OnClickMethod = string.Format("if ( !openPhoneMakeCallFromDialog('{0}', '{1}') ) return false;", Server.UrlEncode(CurrentEntry.Key), "abGrid");
                }

                // Assign recv call command 
                if (ddReceiveCall != null)
                {
                    ddReceiveCall.OnClickMethod = string.Format("if ( !openPhoneTimerFromDialog('{0}', '{1}') ) return false;", Server.UrlEncode(CurrentEntry.Key), "abGrid");
                }

                // Assign time task command 
                if (ddTimeTask != null)
                {
                    ddTimeTask.OnClickMethod = string.Format("if ( !openTimerHelperDialog('{0}', '{1}') ) window.close();", "abGrid", Server.UrlEncode(CurrentEntry.Key));
                }                
                
                // Draw Map Button
                if (ddDrawMap != null)
                {
                    ddDrawMap.OnClickMethod = string.Format("openDrawMapDialog('{0}'); return false;", Server.UrlEncode(CurrentEntry.Key));
                }                
            }
            else
            {
                ddWriteEmail.Disabled = true;
            }
        }
        #endregion
        #endregion

        #region ContactList stub - so that the control doesn't cause an exception when loading after a refresh
        /// <summary>
        /// Handles the list's NewEntry event by refreshing the arrows only.
        /// </summary>
        private void ContactList_NewEntry(object sender, System.EventArgs e)
        {
            EnableUpDownArrows();
        }

        private void stub_Click(object sender, System.EventArgs e)
        {
            Bind();
        }
        #endregion

        #region OnActionClick
        /// <summary>
        /// Wraps the base footer action. Before it, a Delete with the UDF-modified flag set clears
        /// that flag and sets ForceAbRead. After it, an unsaved Insert shows the duplicate panel or
        /// prepares the form again and returns false; a saved Insert re-reads the entry; Cancel
        /// returns to an earlier entry. Menus, content and Bind are then refreshed depending on the
        /// action, and the base's change flag is returned.
        /// </summary>
        protected override bool OnActionClick(MaxActionEventArgs args)
        {
            // Using a trace "indent" to make reading the trace output easier
            int nIndent = Convert.ToInt32(Session["trace_indent"]);
            Session["trace_indent"] = nIndent + 1;
            string sIndent = "".PadRight(nIndent, (char)' ');
            Trace.Write(sIndent + "AddressBook::OnActionClick");

            if (args.ActionButton == MaxActionEnum.Delete && Session["UDFsHaveBeenModifiedFlag"]!=null)
            {
                Session.Remove("UDFsHaveBeenModifiedFlag");
                Session["ForceAbRead"] = true;
            }

            bool bChangeMade = base.OnActionClick(args);

            if (MaxActionEnum.Edit == args.ActionButton)
            {
                ActionsFooter.SwitchMode();
            }

            if (MaxActionEnum.Insert == args.ActionButton)
            {
                if (!bChangeMade)
                {
		            // A pending duplicate-check entry in session after an unsaved insert switches
		            // the dialog to the duplicate panel; returning false ends handling before any
		            // rebinding.
		            if(Session["dupeCheckAbEntryToTest"]!=null)
		            {
			            LoadDuplicates();
			            return false;
		            }

		            DisableControls();

                    // With a new-entry mode still set, the form is prepared again for the same
                    // kind of entry, and only adding a contact from the list keeps the cancel
                    // button; otherwise the current entry is refreshed.
                    if ( CurrentNewEntryMode != MaxTabbedAbDialogNewEntryMode.None) 
					{
						PrepareNewAbEntry();
						if ( CurrentNewEntryMode != MaxTabbedAbDialogNewEntryMode.AddContactFromList ) 
						{
							ActionsFooter.DisableCancelButton();
						}
					}
					else
					{
						UpdateCurrentEntry();
					}
                
                    ContactList.CurrentEntry = CurrentEntry;
                    ContactList.ParentEntry = ParentEntry;
                    ContactList.LoadList();

                    ActionsFooter.SwitchMode();

                    return false; 
                }
                else
                {
                    // A saved insert re-reads the entry by the key left in CurrentEntryKey. A
                    // default entry only refreshes the content and returns true at once, skipping
                    // menus and Bind; any other mode is cleared so later requests treat the entry
                    // as existing.
                    CurrentEntry = ReadEntry(CurrentEntryKey);

                    if (CurrentNewEntryMode == MaxTabbedAbDialogNewEntryMode.AddDefaultEntry)
                    {
                        Content.RefreshContent();
                        return true;
                    }

                    CurrentNewEntryMode = MaxTabbedAbDialogNewEntryMode.None;
                }
            }

            if (MaxActionEnum.Cancel == args.ActionButton)
            {
                // Cancel returns to the contact's parent after adding from the list, to the
                // masterkey parameter or else the key parameter after adding a contact, and to the
                // current key for any other mode.
                if ( CurrentNewEntryMode == MaxTabbedAbDialogNewEntryMode.AddContactFromList ) 
				{
					CurrentEntryKey = ContactParentKey;
				}
				else if (  CurrentNewEntryMode == MaxTabbedAbDialogNewEntryMode.AddContact ) 
				{
					if(Request["masterkey"]!=null)
					{
						CurrentEntryKey = Request["masterkey"];
					}
					else
					{
						CurrentEntryKey = Request["key"];
					}
				}
                CurrentEntry = ReadEntry(CurrentEntryKey);
                CurrentNewEntryMode = MaxTabbedAbDialogNewEntryMode.None;
            }

            if (CurrentEntry != null)
            {
                SetMenus(CurrentEntry.Key);
            }

            // Content is refreshed after every action except Delete.
            if ( MaxActionEnum.Delete != args.ActionButton )
            {
                Content.RefreshContent();
            }

            // After saving from Edit mode the controls are disabled again.
            if (MaxActionEnum.Update == args.ActionButton && Mode == MaxTabbedDialogMode.Edit)
            {
                DisableControls();
            }

            // Bind runs for every action except None, Edit and Delete.
            if ( args.ActionButton != MaxActionEnum.None && MaxActionEnum.Edit != args.ActionButton 
										&& MaxActionEnum.Delete != args.ActionButton )                                              
            {
                Bind();
            }

            return bChangeMade;
        }
        #endregion

        // The basic tab stores a new entry itself and the base then calls no OnActionClick: the menus,
        // hidDialogKey and commands set on load with the new entry's empty key take the stored entry's.
        protected override void DoAction(MaxActionEventArgs args)
        {
            base.DoAction(args);
            // CurrentEntry must be non-null here, since its key is read; clearing
            // CurrentNewEntryMode keeps this block from running again for the same entry.
            if (Dirty && Mode == MaxTabbedDialogMode.View && CurrentNewEntryMode != MaxTabbedAbDialogNewEntryMode.None)
            {
                CurrentNewEntryMode = MaxTabbedAbDialogNewEntryMode.None;
                hidDialogKey.Value = CurrentEntry.Key;
                SetMenus(CurrentEntry.Key);
                Bind();
            }
        }

        protected override void OnWindowTabClick()
        {
            base.OnWindowTabClick();
        }

        /// <summary>
        /// Handles the list's EntryChange event: recomputes a contact's parent key (null for other
        /// types), records the entry as recent and rebuilds commands, footer, menus, arrows and
        /// title. CurrentEntry.Key is read first, so a current entry must be set.
        /// </summary>
        private void ContactList_EntryChange(object sender, Valraria.Web.UI.ContactList.MaxContactListEventArgs args)
        {
            if ( Valraria.Employee.ObjectType.GetObjectType( CurrentEntry.Key ) == Valraria.Employee.ObjectType.Contact )
                ContactParentKey = Valraria.Employee.MaxData.findParentKeyOfContact(abEntryAccess, (Contact)CurrentEntry);
            else ContactParentKey = null;

            abEntryAccess.AddToRecentEntryList(CurrentEntry.Key);

            AssignEmailCommand();
            Page.Session["recentAbEntriesRefresh"] = Boolean.TrueString;
            ActionsFooter.SwitchMode();

            if (CurrentEntry != null)
            {
                SetMenus(CurrentEntry.Key);
            }
            EnableUpDownArrows();
            setParentDialogTitle();
        }

        /// <summary>
        /// Opens the print view as a modal dialog through a startup script registered under an
        /// empty key, then rebinds and refreshes.
        /// </summary>
        private void btn1_Click(object sender, System.EventArgs e)
        {
            Page.RegisterStartupScript("", "<script language=\"JavaScript\">window.showModalDialog(\"ABPrintView.aspx?key=" + Server.UrlEncode(CurrentEntry.Key) + "\",window,\"help:no;dialogWidth:740px;dialogHeight:540px;\");</script>");
            Bind();
            Content.RefreshContent();
        }

        /// <summary>
        /// The script writes the text into the form's copyArea field, selects it with a text range
        /// and runs the copy command. Double quotes are escaped with a backslash so the JavaScript
        /// string literal stays intact, and the backslash-n pairs from NameAndAddress_View become
        /// line breaks when the script string is read.
        /// </summary>
        private void btnCopy_Click(object sender, System.EventArgs e)
        {
            string sJs = @"
				<script language=""javascript"">
				<!--
					theForm = document.forms[0];
					theForm.copyArea.value = ""{0}"";
					r = theForm.copyArea.createTextRange();
					r.select();
					r.execCommand('copy');
				//-->
				</script>";
            Controls.Add(new LiteralControl(string.Format(sJs, NameAndAddress_View().Replace("\"", "\\\""))));

            Bind();
            Content.RefreshContent();
        }

        /// <summary>
        /// Name lines depend on the entry type (company name; individual name, position, company;
        /// contact name, position, parent), then two address lines, city, state and zip on one
        /// line, and country. Each part goes to StringWithEnd with its separator: the two
        /// characters backslash and n after a line, a space between city, state and zip. An entry
        /// of none of the three types gets only the address.
        /// </summary>
        private string NameAndAddress_View()
		{
            string result = "";

            if( MaxData.IsCompany(CurrentEntry) )
		    {
                Company c = (Company) CurrentEntry;
                result  = new Common().StringWithEnd(c.FullName.Value, "\\n");
		    }
            else if( MaxData.IsIndividual(CurrentEntry) )
		    {
                Individual ind = (Individual) CurrentEntry;
                result  = new Common().StringWithEnd(ind.FullName.Value, "\\n");
                result += new Common().StringWithEnd(ind.Position.Value, "\\n");
			    result += new Common().StringWithEnd(ind.CompanyName.Value, "\\n");
		    }
            else if( MaxData.IsContact(CurrentEntry) )
		    {
                Contact contact = (Contact) CurrentEntry;
                result  = new Common().StringWithEnd(contact.FullName.Value, "\\n");
                result += new Common().StringWithEnd(contact.Position.Value, "\\n");
                result += new Common().StringWithEnd(contact.Parent.Value, "\\n");
		    }

		    result += new Common().StringWithEnd(CurrentEntry.CurrentAddress.AddressLine1.Value, "\\n");
		    result += new Common().StringWithEnd(CurrentEntry.CurrentAddress.AddressLine2.Value, "\\n");
            result += new Common().StringWithEnd(CurrentEntry.CurrentAddress.City.Value, " ");
		    result += new Common().StringWithEnd(CurrentEntry.CurrentAddress.StateProvince.Value, " ");
		    result += new Common().StringWithEnd(CurrentEntry.CurrentAddress.ZipCode.Value, "\\n");
		    result += new Common().StringWithEnd(CurrentEntry.CurrentAddress.Country.Value, "\\n");
		    return result;
		}

        #region GetKeys
        /// <summary>
        /// The grid provider's full key list drives up/down navigation; without an abGrid provider
        /// an empty list comes back, which keeps both arrows disabled and makes both clicks return
        /// at once.
        /// </summary>
        private ArrayList GetKeys()
        {
            ABGridDataProvider provider = (ABGridDataProvider)MaxGrid2DataServer.FindDataProvider(this, "abGrid");
            if (provider != null)
            {
                return provider.AllKeys;
            }
            return new ArrayList();
        }
        #endregion

        #region btnUp_Click
        /// <summary>
        /// Moves to the key before the current one, so with A, B, C and B current it moves to A. On
        /// the first key, or a key absent from the list, the key is unchanged and that entry is
        /// just re-read. The entry is then recorded as recent, its menus set before Bind, and
        /// content and title refreshed.
        /// </summary>
        private void btnUp_Click(object sender, System.EventArgs e)
        {
            ArrayList keys = GetKeys();

            if (keys.Count == 0) return;

            string prevKey = "";
            int iCRcount  = 0;
            foreach (string key in keys)
            {
                if (key == CurrentEntryKey)
                {
                    if (prevKey != "")
                    {
                        CurrentEntryKey = prevKey;
                    }
                    break;
                }
                prevKey = key;
                iCRcount++;
            }

            CurrentEntry = ReadEntry(CurrentEntryKey);
            abEntryAccess.AddToRecentEntryList(CurrentEntry.Key);
            Page.Session["recentAbEntriesRefresh"] = Boolean.TrueString;

            //recalculate cases and opps since we havea a new contact
            RecalculateCaseAndOpportunityNumbers();
            SetMenus(CurrentEntryKey);

            SetParentEntry();

            Bind();

            Content.RefreshContent();

            setParentDialogTitle();
        }
        #endregion


        #region btnDn_Click
        /// <summary>
        /// Moves to the key after the current one, from B to C in A, B, C; on the last key or one
        /// absent from the list the key stays and the entry is re-read. The steps after that match
        /// btnUp_Click.
        /// </summary>
        private void btnDn_Click(object sender, System.EventArgs e)
        {
            ArrayList keys = GetKeys();

            if (keys.Count == 0) return;

            int iCurr = 0;
            foreach (string key in keys)
            {
                if (key == CurrentEntryKey)
                {
                    if ((iCurr + 1) < keys.Count)
                    {
                        CurrentEntryKey = keys[iCurr + 1] as string;
                    }
                    break;
                }
                iCurr++;
            }

            CurrentEntry = ReadEntry(CurrentEntryKey);
            abEntryAccess.AddToRecentEntryList(CurrentEntry.Key);
            Page.Session["recentAbEntriesRefresh"] = Boolean.TrueString;

            //recalculate cases and opps since we havea a new contact
            RecalculateCaseAndOpportunityNumbers();
            SetMenus(CurrentEntryKey);

            SetParentEntry();

            Bind();

            Content.RefreshContent();

            setParentDialogTitle();
        }
        #endregion


        #region Page Title
        /// <summary>
        /// The localized dialog title, with " - " and the entry's full name appended when the name
        /// is not empty.
        /// </summary>
        private void setParentDialogTitle()
        {
            hidEntryName.Value = m_StrResMgr.GetString(-1, "GEN_ABOOK_DIALOG_TITLE");
            if (CurrentEntry != null && CurrentEntry.FullName.Value.Length > 0)
            {
                hidEntryName.Value += " - " + CurrentEntry.FullName.Value;
            }
        }
        #endregion

        /// <summary>
        /// Opens the properties page from the server with the encoded key, the same page and size
        /// SetMenus gives the client handler.
        /// </summary>
        private void btnProps_Click(object sender, System.EventArgs e)
        {
            jscript.openDialog(this, "ABProperties.aspx?key=" + Server.UrlEncode(CurrentEntry.Key), 270, 390);

            Bind();
            Content.RefreshContent();
        }


        /// <summary>
        /// Recomputes the spell button from tab and mode whenever the toolbar enable event fires.
        /// </summary>
        private void Dialog_OnAfterEnableToolbar(bool doEnable)
        {
            SetSpellButton();
        }

        /// <summary>
        /// Every branch enables the spell button exactly when the dialog is in Edit mode;
        /// EnableSpellButton then applies the Notes-tab right.
        /// </summary>
        private void SetSpellButton()
        {
            if ( base.CurrentTab.Text.CompareTo("Notes") == 0 && Mode == MaxTabbedDialogMode.Edit )
            {
                EnableSpellButton( true );
            }
            else if ( base.CurrentTab.Text.CompareTo("Documents") == 0 && Mode == MaxTabbedDialogMode.Edit )
            {
                EnableSpellButton( true );
            }
            else
            {
                EnableSpellButton( Mode == MaxTabbedDialogMode.Edit );
            }
        }

        /// <summary>
        /// Users without the note-modify right never get the button on the Notes tab. The flag is
        /// set on both the control and its inner button, and a deferred script swaps the icon, also
        /// setting the inner element's onclick when disabled. ScriptHolder is cleared first, so the
        /// last call in a request decides which script renders.
        /// </summary>
        protected void EnableSpellButton( bool doEnable )
        {
            if ( !CurrentUser.Rights.NoteModify.Value && base.CurrentTab.Text.CompareTo("Notes") == 0 )
            {
                doEnable = false;
            }

			spell.PostBackOnOK = false;
			((WebControl)spell).Enabled = doEnable;
            ((WebControl)spell.SpellButton).Enabled = doEnable;

            ScriptHolder.Controls.Clear();
            if ( doEnable)
            {
                ScriptHolder.Controls.Add( new LiteralControl( string.Format(@"<script defer=""defer"" type=""text/javascript"">
	document.getElementById(""{0}"").childNodes[0].childNodes[0].src='{1}/images/TabbedDialogs/btn_toolbar_spelling.png';
	</script>", ((WebControl)spell).ClientID, Request.ApplicationPath)));
            }
            else
            {
                ScriptHolder.Controls.Add( new LiteralControl( string.Format(@"<script defer=""defer"" type=""text/javascript"">
	document.getElementById(""{0}"").childNodes[0].onclick = ""return false"";
	document.getElementById(""{0}"").childNodes[0].childNodes[0].src='{1}/images/TabbedDialogs/btn_toolbar_spelling_disable.png';
</script>", ((WebControl)spell).ClientID, Request.ApplicationPath)));
            }
        }

		/// <summary>
		/// A tab switch recomputes the spell button for the new tab.
		/// </summary>
		private void WindowTabs_TabClick(object sender, string NewContentUrl)
		{
            SetSpellButton();
		}

        /// <summary>
        /// Each row shows the full name and bracketed details; entries the user may not modify
        /// (owner outside the user and group keys, no override right) are marked READ-ONLY and
        /// collected in readOnlyKeys. Blank parts are squeezed out: empty phone, city X, empty
        /// state, zip 9 and no company give ", X, , 9, ", trimmed to "X, , 9" and then "X, 9". The
        /// list leaves session once shown; the pending entry stays for the OK and Cancel handlers.
        /// </summary>
        private void LoadDuplicates(  )
        {
            try
            {
                lbDuplicates.Items.Clear();
                AbEntry oEntryToTest = (AbEntry) Session["dupeCheckAbEntryToTest"];
                AbEntryList oDupeList = (AbEntryList) Session["dupeCheckDuplicateList"];
                
                Valraria.Data.UserAccess oUserAccess = (Valraria.Data.UserAccess)Master.CreateUserAccess( LoginString );
                User oUser = (User) CurrentUser;
                ArrayList alUserKeys = new ArrayList();
                GroupList oGroupList = oUserAccess.ReadGroupList(oUser);
                alUserKeys.Add("");
                alUserKeys.Add(oUser.Key);
                foreach (Valraria.Data.Group each in oGroupList)
                {
                    alUserKeys.Add(each.Key);
                }

                string result   = "";
                string s        = "";
                string readOnlyKeys = "";

                foreach ( AbEntry each in oDupeList )
                {
                    s = each.FullName + " [{0}]";    
                    result = "";
                    if ( !alUserKeys.Contains(each.Owner.Value) && !oUser.Rights.AllowModifyOtherUsersPrivateEntries.Value )
                    {
                        result += "READ-ONLY, ";
                        readOnlyKeys += each.Key + ",";
                    }

                    result += each.Phone1 + ", ";
                    result += each.CurrentAddress.City + ", ";
                    result += each.CurrentAddress.StateProvince + ", ";
                    result += each.CurrentAddress.ZipCode + ", ";

                    if ( each.GetType().Equals(typeof(Individual)) )
                    {
                        Individual ind = (Individual) each;
                        result += ind.CompanyName;
                    }
                    else if ( each.GetType().Equals(typeof(Contact)) )
                    {
                        Contact con = (Contact) each;
                        result += con.CompanyName;
                    }


                    result = result.Trim(", ".ToCharArray() ).Replace(", , ", ", ").Replace(", , ", ", ");
                    s = string.Format(s, result);

                    lbDuplicates.Items.Add(new System.Web.UI.WebControls.ListItem(s, each.Key));
                }
                // The first duplicate starts selected.
                lbDuplicates.SelectedIndex = 0;
                Session.Remove("dupeCheckDuplicateList");

                bEnableDuplicateCheckingPanel = true;
                panelDuplicateEntries.Visible  = true;

                rbDupeOptions.Items.Clear();

                bool bIsPartialMatching = false;
                // A missing or non-boolean dupeIsPartialMatching value counts as an exact match.
                try { bIsPartialMatching = (bool)Session["dupeIsPartialMatching"]; }
                catch (Exception e) { bIsPartialMatching = false;}

                phExtraNotes.Controls.Clear();
                if (bIsPartialMatching)
                {
                    phExtraNotes.Controls.Add(new LiteralControl("<br><div class=toolbar_text>" + m_StrResMgr.GetString(-1, "MSG_ABOOK_PARTIAL_MATCH") + "</div><br>"));
                }

                bool bEnableMerge = false;
                
                // Merge is offered only to users with the modify right. When some entries are
                // read-only their keys are written as a comma-wrapped client list such as
                // ",k1,k2,", and the list's onchange calls enableMergeButtonForItem so the client
                // can react to a read-only selection.
                if (((User)Session["loggedInUser"]).Rights.AbEntryModify.Value)
                {
                    System.Web.UI.WebControls.ListItem itemMerge = new System.Web.UI.WebControls.ListItem(m_StrResMgr.GetString(-1, "MNU_ABOOK_MERGE_SEL_ENTRY"), "MERGE");
                    rbDupeOptions.Items.Add(itemMerge);
                    
                    readOnlyKeys = readOnlyKeys.Trim(",".ToCharArray());
                    if (0 < readOnlyKeys.Length)
                    {
                        bEnableMerge = true;
                        RegisterStartupScript("readonlies", "<script>var allReadOnlies = ',"+readOnlyKeys+",';</script>");
                        lbDuplicates.Attributes.Add("onchange", "enableMergeButtonForItem();");
                    }
                }

                System.Web.UI.WebControls.ListItem itemOpen = new System.Web.UI.WebControls.ListItem(m_StrResMgr.GetString(-1, "MNU_ABOOK_OPEN_SEL_ENTRY"), "OPEN");
                rbDupeOptions.Items.Add(itemOpen);

                //check for the "duplicate add" setting
                if (bIsPartialMatching || abEntryAccess.IsAddingDuplicatesAllowedForLoggedInUser() )
                {
                    // Adding anyway is offered for partial matches or when the user's setting
                    // allows duplicates, and is preselected; otherwise the first option is
                    // selected, which is Merge when offered and Open otherwise.
                    System.Web.UI.WebControls.ListItem itemAdd = new System.Web.UI.WebControls.ListItem(m_StrResMgr.GetString(-1, "MNU_ABOOK_ADD_NEW_ENTRY"), "ADD");
                    itemAdd.Selected = true;
                    rbDupeOptions.Items.Add(itemAdd);
                }
                else
                {
                    rbDupeOptions.SelectedIndex = 0;
                }


                // bEnableMerge is true only when read-only keys exist; if the first listed entry
                // is one of them, a script disables the first radio option and selects the second.
                // The key is searched wrapped in commas so one key cannot match inside another.
                if (bEnableMerge && 0 < lbDuplicates.Items.Count)
                {
                    string sReadOnlies = "," + readOnlyKeys.Trim(",".ToCharArray()) + ",";
                    int iSelectedDupe = sReadOnlies.IndexOf(","+lbDuplicates.Items[0].Value+",");
                    if ( 0 <= iSelectedDupe )
                    {
                        this.Form1.Controls.Add( new LiteralControl("<script>" + "document.getElementById('rbDupeOptions_0').disabled = true; " + "document.getElementById('rbDupeOptions').selectedIndex=1;" + "</script>"));
                    }
                }
            }
            catch (Exception e)
            {}
        }

        
        /// <summary>
        /// Server-side versions of the favorite-list commands, opening the same pages and sizes as
        /// the SetMenus client handlers, then rebinding.
        /// </summary>
        private void ddViewFavList_Click(object sender, EventArgs e)
        {
            jscript.openDialog(this, "../AddressBook/FavoriteList/ViewLists.aspx?usgctx=0&key=" + Server.UrlEncode(CurrentEntry.Key), favListWidth, favListHeihgt);

            Bind();
            Content.RefreshContent();
        }

        private void ddAddToFavList_Click(object sender, EventArgs e)
        {
            jscript.openDialog(this, "../AddressBook/FavoriteList/ViewLists.aspx?usgctx=0&mode=add&key=" + Server.UrlEncode(CurrentEntry.Key), favListWidth, favListHeihgt);

            Bind();
            Content.RefreshContent();
        }

        private void ddRemoveFromFavList_Click(object sender, EventArgs e)
        {
            jscript.openDialog(this, "../AddressBook/FavoriteList/ViewLists.aspx?usgctx=0&mode=remove&key=" + Server.UrlEncode(CurrentEntry.Key), favListWidth, favListHeihgt);

            Bind();
            Content.RefreshContent();
        }

        /// <summary>
        /// Selects tab index 2 for a new opportunity, forcing it only when another tab is showing,
        /// then rebinds and refreshes the content.
        /// </summary>
        private void ddCreateOpp_Click(object sender, EventArgs e)
        {
            if (WindowTabs.SelectedTabIndex != 2)
            {
                WindowTabs.SelectTabByIndex(2);
                WindowTabs.ForceSelectedTab();
            }
            Bind();
            Content.RefreshContent();
        }

        /// <summary>
        /// Same as ddCreateOpp_Click with tab index 1 for a new case.
        /// </summary>
        private void ddCreateCase_Click(object sender, EventArgs e)
        {
            if (WindowTabs.SelectedTabIndex != 1)
            {
                WindowTabs.SelectTabByIndex(1);
                WindowTabs.ForceSelectedTab();
            }           
            Bind();            
            Content.RefreshContent();
        }

        /// <summary>
        /// DesiredSubTabIndex is set after Bind and before RefreshContent, so the value is in place
        /// when the content refreshes.
        /// </summary>
        private void ddCreateTask_Click(object sender, EventArgs e)
        {
            Bind();
            this.DesiredSubTabIndex = 2;
            Content.RefreshContent();
        }

        private void ddCreateAppt_Click(object sender, EventArgs e)
        {
            Bind();
            this.DesiredSubTabIndex = 2;
            Content.RefreshContent();
        }

        private void ddWriteEmail_Click(object sender, EventArgs e)
        {
            Bind();
            Content.RefreshContent();
        }

        private void ddScheduleActionPlan_Click(object sender, System.EventArgs e)
        {
            Bind();
            this.DesiredSubTabIndex = 2;
            Content.RefreshContent();
        }

        private void ddDrawMap_Click(object sender, EventArgs e)
        {
            Bind();
            Content.RefreshContent();
        }

        /// <summary>
        /// Saves both session UDF lists of the current entry, keyed by the UDF session id of its
        /// key and that id plus _sys. For a contact, the list held under __addUdfList plus the
        /// parent key is saved against the parent; with no such list nothing is saved for it.
        /// Missing lists are skipped, the result is always true, and eUdfAccess must already exist.
        /// </summary>
        private bool DoSaveUDF()
        {
            string udfHash = UDFSessionID.DefineUDFSessionID(CurrentEntry.Key );
            string udfHashSys = udfHash + "_sys";

            UdfDefinitionList udfDefs = (UdfDefinitionList)Session[udfHash];
            UdfDefinitionList udfDefsSys = (UdfDefinitionList)Session[udfHashSys];

            SaveUdfList(udfDefs, CurrentEntry.Key);
            SaveUdfList(udfDefsSys, CurrentEntry.Key);

			if ( Valraria.Employee.ObjectType.GetObjectType( CurrentEntry.Key ) == Valraria.Employee.ObjectType.Contact ) 
			{
				string parentKey = ((Contact)CurrentEntry).ParentKey.Value;
				SaveUdfList(GetUdfList(parentKey), parentKey);
			}
            return true;
        }

        /// <summary>
        /// A null list is skipped; otherwise every definition goes through SaveOneUDF against the
        /// given owner key.
        /// </summary>
        private void SaveUdfList( UdfDefinitionList udfList, string UdfOwnerKey )
        {
            if ( udfList != null )
            {
                foreach( UdfDefinition udfDef in udfList )
                {
                    SaveOneUDF(udfDef, UdfOwnerKey);
                }
            }
        }

        /// <summary>
        /// Returns the list stored for an entry under __addUdfList plus its key, or null.
        /// </summary>
        private UdfDefinitionList GetUdfList( string entryKey )
        {
            if ( Session["__addUdfList" + entryKey] == null )
            {
                return null;
            }
            return (UdfDefinitionList)Session["__addUdfList" + entryKey];
        }

		/// <summary>
		/// UserInt bits act in priority order: 1 inserts, else 4 deletes, else 2 updates, so a
		/// value of 3 only inserts. An update with an empty value for a date (type 1) or any type
		/// other than 0 and 2 deletes the field instead; tables and doubles are always updated. A
		/// failed delete is rethrown with the localized message and field name. Each write sets
		/// Dirty.
		/// </summary>
		private void SaveOneUDF( UdfDefinition udfDef, string UdfOwnerKey)
		{
			if ( udfDef.Field != null )
			{
				if ( ( udfDef.UserInt & 1 ) > 0)
				{
					eUdfAccess.Insert( udfDef.Field, UdfOwnerKey );
					Dirty = true;
				}
				else if ( ( udfDef.UserInt & 4 ) > 0)
				{
					eUdfAccess.Delete( udfDef.Field, UdfOwnerKey );
					Dirty = true;
				}
				else if ( ( udfDef.UserInt & 2 ) > 0)
				{
					bool bEmpty = false;
					switch ( udfDef.DataType )
					{
						case 1 : if ( ((MxDateTime)udfDef.Field).Value == "" ) bEmpty = true; break;
                        case 0 : break;
                        case 2 : break;
						default : if ( ((MxString)udfDef.Field).Value == "" ) bEmpty = true; break;
					}
					if ( bEmpty ) 
					{
						try
						{
							eUdfAccess.Delete( udfDef.Field, UdfOwnerKey );
							Dirty = true;
						}
						catch ( Exception e )
						{
							throw new Exception( m_StrResMgr.GetString(-1, "GEN_EXP_UNABLE_DEL" ) + udfDef.Field.FieldName );
						}
					}
					else
					{
						eUdfAccess.Update( udfDef.Field, UdfOwnerKey );
						Dirty = true;
					}
				}
			}
		}

		/// <summary>
		/// Copies one edited value into the definition with the same key: a value typed into an
		/// empty UDF gets a new field and bit 1, a UDF that is not empty keeps its field and gets
		/// bit 2, and an empty UDF with no value is left alone. The value is written as a string.
		/// </summary>
		private void SaveMyUdf( UdfDefinition udfDef, MyUdf udf )
		{
			if ( udfDef.Key == udf.Key )
			{
				MxField field;

				if ( udf.DisplayValue != "" && udf.isEmpty )
				{
					field = udfDef.NewEmptyField( true );
					udfDef.UserInt = udfDef.UserInt | 1;
				}
				else if ( !udf.isEmpty )
				{
					field = udfDef.Field;
					udfDef.UserInt = udfDef.UserInt | 2;
				}
				else
				{
					return;
				}

				if ( field != null )
				{
					((MxString)field).Value = udf.DisplayValue;
				}
			}
		}

		/// <summary>
		/// Reads the pending entry and the chosen duplicate key and option, applies them through
		/// HandleDuplicateCheckingSelection, then rebinds and refreshes for the entry it opened. An
		/// exception is caught and the request ends without a rebind.
		/// </summary>
		protected void btnDupeCheckOk_Click(object sender, System.EventArgs e)
		{
			try
			{
                AbEntry oAbEntry = (AbEntry)Session["dupeCheckAbEntryToTest"];
				string sTest = oAbEntry.CurrentAddress.City.ToString();

				string sDupeCheckAbEntryToTestKey = lbDuplicates.SelectedValue;
                string sDupeOption = rbDupeOptions.SelectedValue;
				HandleDuplicateCheckingSelection(oAbEntry, sDupeOption, sDupeCheckAbEntryToTestKey);
                
				Bind();
				Content.RefreshContent();
			}
			catch (Exception exc)
			{
                string s = exc.ToString() + " "; 
			}			
		}

		/// <summary>
		/// Cancelling returns to editing the pending entry: duplicate state is cleared, and a
		/// new-entry mode prepares the form again and then puts the pending entry back as
		/// CurrentEntry so its values reappear.
		/// </summary>
		protected void btnDupeCheckCancel_Click(object sender, System.EventArgs e)
		{
            AbEntry oABEntry = (AbEntry)Session["dupeCheckAbEntryToTest"];
			
            try{Session.Remove("dupeCheckAbEntryToTest");}
			catch (Exception ex){}
			try{Session.Remove("dupeCheckDuplicateList");}
			catch (Exception ex){}
			bEnableDuplicateCheckingPanel = false;

			DisableControls();

			if ( CurrentNewEntryMode != MaxTabbedAbDialogNewEntryMode.None ) 
			{
				PrepareNewAbEntry();
				if ( CurrentNewEntryMode != MaxTabbedAbDialogNewEntryMode.AddContactFromList ) 
				{
					ActionsFooter.DisableCancelButton();
				}
                CurrentEntry = oABEntry;
			}
			else
			{
				UpdateCurrentEntry();
			}
			Mode = MaxTabbedDialogMode.Edit;

			ActionsFooter.SwitchMode();
			Bind();

            // The pending entry's UDF lists are found by its key; the email and website values
            // kept in session are written back into the matching UDFs with bit 1 and the lists
            // stored again, so the unsaved values survive the cancel.
            string udfSessionSuffix = UDFSessionID.DefineUDFSessionID( oABEntry.Key );
            string sysUdfSessionSuffix = udfSessionSuffix + "_sys";

			UdfDefinitionList oUdfList = (UdfDefinitionList)Session[udfSessionSuffix];
			UdfDefinitionList oSysUdfList = (UdfDefinitionList)Session[sysUdfSessionSuffix];
			try
			{

				string sEmailAddress1 = Session["dupeEmailAddress1"].ToString(); 
				string sEmailAddress2 = Session["dupeEmailAddress2"].ToString(); 
				string sEmailAddress3 = Session["dupeEmailAddress3"].ToString(); 
				string sWebsite = Session["dupeWebsite"].ToString(); 
				Session.Remove("dupeEmailAddress1");
				Session.Remove("dupeEmailAddress2");
				Session.Remove("dupeEmailAddress3");
				Session.Remove("dupeWebsite");

				foreach (UdfDefinition each in oUdfList)
				{
					if ( each.TypeId == 58850 )
					{
						if ( each.Field == null ) each.NewEmptyField(true);
							((MxString)each.Field).Value = sEmailAddress1;
						each.UserInt = each.UserInt | 1;
					}
					else if ( each.TypeId == 58852 )
					{
						if ( each.Field == null ) each.NewEmptyField(true);
							((MxString)each.Field).Value = sEmailAddress2;
						each.UserInt = each.UserInt | 1;
					}
					else if ( each.TypeId == 58853 )
					{
						if ( each.Field == null ) each.NewEmptyField(true);
							((MxString)each.Field).Value = sEmailAddress3;
						each.UserInt = each.UserInt | 1;
					}
					else if ( each.TypeId == 58851 )
					{
						if ( each.Field == null ) each.NewEmptyField(true);
							((MxString)each.Field).Value = sWebsite;
						each.UserInt = each.UserInt | 1;

					}
				}

                Session.Remove(udfSessionSuffix);
                Session.Remove(sysUdfSessionSuffix);
                Session.Add(udfSessionSuffix, oUdfList);
                Session.Add(sysUdfSessionSuffix, oSysUdfList);
			}
			catch (Exception exc)
			{
			}
			
			// We need to make sure Content refreshes to show the correct tabs (if nec.)
			// So call RefreshContent with CurrentEntryMode temporarily set to ModifyLoggedInUser
			MaxTabbedAbDialogNewEntryMode currEntryMode = CurrentNewEntryMode;
			CurrentNewEntryMode = MaxTabbedAbDialogNewEntryMode.ModifyLoggedInUser;
			Content.RefreshContent();
			CurrentNewEntryMode = currEntryMode;

		}
    }
}
