/*
 * Drives the opportunity dialog page. OnInit takes the string resource manager from session and
 * builds the toolbar, its dropdown commands and the tabs; if the base class reports an expired
 * session, it shows only the expired-session panel and the posted note text. Page_Load then either
 * shows an existing opportunity named by the key query value or builds a new one from a master key
 * or the user's default entry, loads any strategy into session, and sets client-side click scripts
 * through SetMenus. Most state lives in base-class properties such as CurrentEntry,
 * CurrentEntryKey and Mode, plus Session entries shared with other pages. The up and down buttons
 * step through the keys held by the opportunity grid's data provider, and OnActionClick re-reads
 * the entry after a delete or cancel before refreshing the content and toolbar.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web.Profile;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using Valraria.Data;
using Valraria.Employee.Dialogs.TabbedDialogs.Tabs;
using Valraria.Employee.Dialogs.TabbedDialogs;
using Valraria.Employee;
using Valraria.Administrator;
using Valraria.Web.UI;
using Valraria.Web.UI.MaxGrid;
using Valraria.Web.UI.WindowTabs;
using Karamasoft.WebControls.UltimateEditor;
using System.Runtime.InteropServices;

namespace Valraria.Employee.Dialogs.TabbedDialogs
{
    using Valraria.Web.UI.ActionsFooter;

    /// <summary>
    /// Opportunity tab dialog
    /// </summary>
    public partial class OpportunityTabDlg : MaxTabbedOpportunityDialog, IRequiresSessionState
    {

        #region Private properties

        /// <summary>
        /// Width and height passed to openDialog for the favorite list window, used by both the
        /// client scripts built in SetMenus and the server-side favorite handlers.
        /// </summary>
        private const int favListWidth = 385;
        private const int favListHeihgt = 510;

        #endregion

        #region Protected properties
        /// <summary>
        /// Heading element whose text Page_Load sets on first load: one resource string for an
        /// existing opportunity, another for a new one.
        /// </summary>
        protected HtmlGenericControl pageTitle;

        /// <summary>
        /// Typed view of the request's profile; the cast throws if the context profile is not a
        /// DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }

        /// <summary>
        /// Typed view of the running application object, cast to the generated global application
        /// class.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        #endregion

        #region class members
        /// <summary>
        /// Localized string source taken from Session in OnInit. Nearly every label and message on
        /// the page reads from it, so it must be assigned before SetInterfaceStrings and the
        /// toolbar build.
        /// </summary>
        private Valraria.Administrator.StrResourceMgr m_StrResMgr = null;

        protected MaxToolbarButton btnUp;
        protected MaxToolbarButton btnDn;
        protected UltimateEditor UltimateEditor1;
        protected Panel SavedNoteTextPanel;
        protected Panel panelExpiredSession;
        protected Panel panelNothingSelected;
        /// <summary>
        /// hidDialogKey and hidEntryName are filled by setParentDialogTitle with the current key
        /// and a title text, so the page passes them to the client through hidden inputs.
        /// </summary>
        protected HtmlInputHidden hidDialogKey;
        protected HtmlInputHidden hidEntryName;

        /// <summary>
        /// Tab returned by WindowTabs.LoadFromXML in OnInit.
        /// </summary>
        MaxWindowTab mainTab;
        /// <summary>
        /// Probability-of-closing bar. SetMenus and the up/down handlers set its Percentage from
        /// the entry's ProbabilityClosing.
        /// </summary>
        MaxToolbarProgressBar progBar;

        protected HtmlForm Form1;
        protected Panel ScriptHolder;

        /// <summary>
        /// Action commands created in OnInit. SetMenus later gives each one a client-side
        /// OnClickMethod built from the current entry key.
        /// </summary>
        MaxToolbarDropdownCommand ddCreateTask;
        MaxToolbarDropdownCommand ddCreateAppt;
        MaxToolbarDropdownCommand ddMakeCall;
        MaxToolbarDropdownCommand ddReceiveCall;
        MaxToolbarDropdownCommand ddTimeTask;
        MaxToolbarDropdownCommand ddWriteEmail;
        MaxToolbarDropdownCommand ddDrawMap;

        MaxToolbarButton btnProps;

        MaxToolbarButton btnPrint;
        MaxToolbarButton btnMonitor;

        /// <summary>
        /// Favorites dropdown and its view, add and remove commands. Their scripts first hide this
        /// dropdown through its ID "dd_favs".
        /// </summary>
        MaxToolbarDropdown m_DdFavList;
        MaxToolbarDropdownCommand m_DdFavListView;
        MaxToolbarDropdownCommand m_DdFavListAdd;
        MaxToolbarDropdownCommand m_DdFavListRemove;

        /// <summary>
        /// Localized messages filled by SetInterfaceStrings during OnInit, before base.OnInit runs,
        /// so they hold text even when the session-expired path returns early.
        /// </summary>
        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringSessionTimeout = "";
        protected string interfaceStringSessionExpired = "";
        protected string interfaceStringExpireReason = "";
        protected string interfaceStringNoteNotSaved = "";
        protected string interfaceStringNoteSaveHint = "";
        protected string interfaceStringUnableCreateOppt = "";
        protected string interfaceStringCreateOpptRequire = "";
        protected string interfaceStringSelABook = "";

        #endregion

        #region Interface strings
        /// <summary>
        /// Reads the session and note messages and the opportunity creation messages from
        /// m_StrResMgr. m_StrResMgr must already be set, which OnInit does on the line before the
        /// call.
        /// </summary>
        private void SetInterfaceStrings()
        {
            interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
            interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
            interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");

            interfaceStringNoteNotSaved = m_StrResMgr.GetString(-1, "MSG_NOTE_NOT_SAVED");
            interfaceStringNoteSaveHint = m_StrResMgr.GetString(-1, "MSG_NOTE_SAVE_HINT");

            interfaceStringUnableCreateOppt = m_StrResMgr.GetString(-1, "MSG_OPPT_UNABLE_CREATE_OPPT");
            interfaceStringCreateOpptRequire = m_StrResMgr.GetString(-1, "MSG_OPPT_CREATE_REQUIRE");
            interfaceStringSelABook = m_StrResMgr.GetString(-1, "MSG_CS_SEL_ABOOK_ENTRY");
        }
        #endregion

        #region Page Load

        /// <summary>
        /// Sets footer labels and client strings, and on first load picks existing or new entry
        /// mode from the query string. It then loads the strategy, wires menus, sets the up/down
        /// state and fills the parent title fields. The order matters: SetMenus,
        /// EnablePrevNextButtons and setParentDialogTitle all read CurrentEntry as decided above.
        /// </summary>
        protected void Page_Load(Object sender, EventArgs e)
        {
            // On an expired session OnInit showed the expired panel and built no toolbar.
            if (panelExpiredSession.Visible)
            {
                return;
            }

            //  Setup Action Footer and Toolbar labels
            ActionsFooter.SetAddBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_ADD") + "...");
            ActionsFooter.SetEditBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_EDIT"));
            ActionsFooter.SetDeleteBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_DEL"));
            ActionsFooter.SetCloseBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE"));
            ActionsFooter.SetDownloadBtnText(m_StrResMgr.GetString(-1, "GEN_KB_DOWNLOAD"));
            ActionsFooter.SetSaveBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_SAVE"));
            ActionsFooter.setOKBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_OK"));
            ActionsFooter.SetCancelBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL"));

            //  JSStringBuilder ~ string for JavaScript to use
            string[,] jsStrings = { { "JSS_MsgEmailNotSetupProfile", "MSG_EMAIL_NOT_SETUP_PROFILE" } };
            // Each pair maps a client-side name to a resource key; the builder renders them as a
            // script block under the key "__JSSTRING_SCRIPT__", so it is registered once per page.
            JSStringBuilder jsstrBuilder = new JSStringBuilder(jsStrings);

            // Renders the js function array to the client
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "__JSSTRING_SCRIPT__", jsstrBuilder.GetGeneratedString(m_StrResMgr, true));


            // Postback event handlers such as btnMonitor_Click run after Page_Load in the ASP.NET
            // page cycle, so a Dirty flag they set outlasts this reset for the rest of that
            // request.
            Dirty = false;   // rset the dirty flag.
            // On first load only, the scheduled flag left by an earlier dialog in the same session
            // is removed. Removing a missing key does nothing.
            if (!Page.IsPostBack)
            {
                try
                {
                    Session.Remove("isCurrentOpportunityScheduled");
                }
                catch (System.Exception ex)
                { }
            }

            // A postback whose event argument is "refresh" re-reads the stored entry by key and
            // redraws the tab content, so data changed elsewhere appears without reopening the
            // dialog.
            if (Request["__EVENTARGUMENT"] == "refresh")
            {
                CurrentEntry = ReadEntry(CurrentEntryKey);
                Content.RefreshContent();
            }


            // load up the data
            if (!Page.IsPostBack)
            {
                Session.Remove("__OppMonitoring_FirstTimeFlag");

                // A non-empty key opens an existing opportunity; an empty or missing key starts a
                // new one.
                string qs_key = Request["key"];

                if (MaxData.IsNullOrIsEmpty(qs_key) == false)
                {
                    pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_OPPT_INNER_TITLE");  // set title
                    // "Edit" mode or else activity in "Opened" status will be Unscheduled because of the object version is different.
                    Mode = MaxTabbedDialogMode.Preview;
                    // Only the exact value "edit" switches to Edit; any other mode value leaves
                    // Preview.
                    if (Request["mode"] == "edit")
                    {
                        Mode = MaxTabbedDialogMode.Edit;   // if "Edit" mode is specified, override MaxTabbetDialogMode.Preview value
                    }

                    GetExistingEntry(qs_key);
                    CurrentNewEntryMode = MaxTabbedOpportunityDialogNewEntryMode.NOT_NEW;
                    // A missing tab parameter reads as null, which also differs from "", so
                    // ForceSelectedTab runs for any keyed first load unless tab is passed empty.
                    if (Request["tab"] != "")
                    {
                        WindowTabs.ForceSelectedTab();
                    }
                }
                else
                {
                    // New-entry path: the dialog starts in Edit mode with Cancel disabled and
                    // controls disabled, and any strategy left in session is cleared first.
                    pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_OPPT_ADD_OPPT");  // The dialog is opened in NEW mode here. set title
                    Mode = MaxTabbedDialogMode.Edit;

                    StrategySession.Clear(this);
                    ActionsFooter.DisableCancelButton();

                    DisableControls();

                    // The entryType comparison is case-insensitive because the value is
                    // upper-cased; for example "defaultEntry" selects this branch.
                    if (Request["entryType"] != null &&
                        Request["entryType"].ToUpper().Equals("DEFAULTENTRY"))
                    {
                        // Here the stored default entry itself becomes CurrentEntry, and its own
                        // key becomes CurrentEntryKey.
                        DefaultOpportunityEntry defaultOPPT =
                            oppAccess.ReadDefaultOpportunityEntry(CurrentUser.Key, true);
                        CurrentEntry = defaultOPPT;
                        CurrentEntryKey = CurrentEntry.Key;
                        CurrentNewEntryMode = MaxTabbedOpportunityDialogNewEntryMode.NEW_ENTRY_WITH_DIFF_DEFAULT;
                    }
                    else
                    {
                        // not from opportunity tab - e.g adding it from other global objects like Id, Docs, KB items
                        try
                        {
                            // GetNewEntry throws MasterKeyNotFoundException when no master key can
                            // be found or the master object cannot be read.
                            GetNewEntry(qs_key);
                            CurrentNewEntryMode = MaxTabbedOpportunityDialogNewEntryMode.NEW_ENTRY_WITH_COMMON_DEFAULT;
                        }
                        catch (MasterKeyNotFoundException)
                        {
                            // Without a master key the page shows only the nothing-selected panel
                            // and returns before menus, buttons and titles are set.
                            panelNothingSelected.Visible = true;
                            return;
                        }
                    }

                    // The new entry is kept in session under "__currentlyEditedOpp"; OnActionClick
                    // stores it there again after each action in Edit mode.
                    Session["__currentlyEditedOpp"] = CurrentEntry;
                }
            }

            // CurrentEntry can be null here on a postback or when ReadEntry finds no entry; Cancel
            // is then disabled because there is nothing to revert to.
            if (CurrentEntry == null)
            {
                ActionsFooter.DisableCancelButton();
            }

            if ((!Page.IsPostBack) && CurrentEntry != null)
            {
                // A strategy is loaded only on first load and only when the entry names one, so a
                // non-empty Strategy value is what triggers the strategy read.
                if (CurrentEntry.Strategy.Value != "")
                {
                    try
                    {
                        // load up the strategy
                        OpportunityStrategy strat = oppAccess.ReadOpportunityStrategy(CurrentEntry.Key);
                        Session["___strat__CurrentStrategy"] = strat;

                        // For a scheduled opportunity, the strategy schedule date in session is
                        // taken from the entry's StartDate.
                        if (oppAccess.ReadIsOpportunityScheduled(CurrentEntry.Key))
                        {
                            StrategySession.set_StrategyScheduleDate(this, CurrentEntry.StartDate);
                        }

                    }
                    catch (MxOpportunityUsingStrategyException cx)
                    {
                        // do nothing
                    }
                    catch (System.Exception ex)
                    {
                        // the strategy is screwed up for some reason
                        Response.Write(String.Format(m_StrResMgr.GetString(
                                -1, 
                                "MSG_EXP_CANNOT_READ_STRATEGY") + "<!--  {0} .\n\n  -->", ex.ToString()));
                        // Any other strategy failure writes the localized message, with the
                        // exception text inside an HTML comment, and ends the response, so nothing
                        // else of the dialog is rendered.
                        Response.End();
                        return;
                    }
                }
            }

            // SetMenus returns at once for a null entry, and EnablePrevNextButtons also runs
            // EnableToolbarButtons at its end.
            SetMenus(CurrentEntry);
            EnablePrevNextButtons();
            setParentDialogTitle();
        }

        /// <summary>
        /// Puts the localized opportunity label, plus " - " and the objective when there is one,
        /// into hidEntryName, and the key into hidDialogKey. With no entry, only the label is set
        /// and hidDialogKey keeps its value.
        /// </summary>
        private void setParentDialogTitle()
        {
            hidEntryName.Value = m_StrResMgr.GetString(-1, "GEN_DIALOG_TITLE_OPP");
            if (CurrentEntry != null)
            {
                hidDialogKey.Value = CurrentEntry.Key;
                string s = CurrentEntry.Objective.Value;
                // Add description in the title bar. (max 80 char)
                if (CurrentEntry != null && s.Length > 0)
                {
                    // Example: a 100-character objective becomes its first 80 characters plus
                    // "...", giving "label - <80 chars>...". An objective of exactly 80 characters
                    // is kept whole.
                    if (s.Length > 80)
                    {
                        s = s.Substring(0, 80) + "...";
                    }

                    hidEntryName.Value += " - " + s;
                }
            }
        }

        /// <summary>
        /// Builds the client-side onclick scripts for every toolbar command from the entry key,
        /// UrlEncoded before it goes into a quoted JavaScript argument. The phone, timer, email and
        /// map commands read CurrentEntry rather than oEntry; every caller in this class passes
        /// CurrentEntry, so both are the same object. A null entry leaves all scripts unchanged.
        /// </summary>
        private void SetMenus(Opportunity oEntry)
        {
            if (oEntry == null)
            {
                return;
            }

            // Stays empty, so createAppt always receives '' as its second argument.
            string sOpportunityType = "";

            //Update the Schedule Meeting and Schedule TO-DO buttons' OnClickMethod to fit the correct Key and OppType
            ddCreateTask.OnClickMethod =
                String.Format("if (!createTask('{0}')) return false;", Server.UrlEncode(oEntry.Key));
            ddCreateAppt.OnClickMethod =
                String.Format("if (!createAppt('{0}','{1}')) return false;", Server.UrlEncode(oEntry.Key),
                    sOpportunityType);

            //Update Show Properties button
            btnProps.OnClickMethod = "openDialog('OppProperties.aspx?key=" + Server.UrlEncode(oEntry.Key) +
                                     "', 270, 370);return false;";


            // The print script calls doPrinting only when the client defines it, and always
            // returns false.
            btnPrint.OnClickMethod = "if (typeof(doPrinting) != 'undefined') doPrinting('" + Server.UrlEncode(oEntry.Key) + "');return false;";
            DisablePrintButtonJSMethod(btnPrint);

            //Update Action - Make Call, Receive Call & Write Email buttons
            if (ddMakeCall != null)
            {
                ddMakeCall.OnClickMethod = string.Format("if (!openPhoneMakeCallFromDialog('{0}', '{1}')) return false;",
                    Server.UrlEncode(CurrentEntry.Key), "oppgrid");
            }
            if (ddReceiveCall != null)
            {
                ddReceiveCall.OnClickMethod =
                    string.Format("if (!openPhoneTimerFromDialog('{0}', '{1}')) return false;",
                        Server.UrlEncode(CurrentEntry.Key), "oppgrid");
            }
            if (ddTimeTask != null)
            {
                // Unlike the call commands, the timer script passes "oppgrid" first and the key
                // second, and closes the window when openTimerHelperDialog returns false.
                ddTimeTask.OnClickMethod = string.Format("if (!openTimerHelperDialog('{0}', '{1}')) window.close();",
                    "oppgrid", Server.UrlEncode(CurrentEntry.Key));
            }
            ddWriteEmail.OnClickMethod = string.Format("if (!writeEmail('{0}','1')) return false;",
                Server.UrlEncode(CurrentEntry.Key));

            // initialize the drawmap action
            if (string.IsNullOrEmpty(CurrentEntry.ContactKey.Value))
            {
                // The map uses the entry's contact key when one is set and falls back to the
                // parent key otherwise.
                ddDrawMap.OnClickMethod = string.Format("openDrawMapDialog('{0}'); return false;",
                    Server.UrlEncode(CurrentEntry.ParentKey));
            }
            else
            {
                ddDrawMap.OnClickMethod = string.Format("openDrawMapDialog('{0}'); return false;",
                    Server.UrlEncode(CurrentEntry.ContactKey.Value));
            }

            // update the prob bar
            progBar.Percentage = oEntry.ProbabilityClosing.Value;

            // Edit Favorite List
            string sOppKey = Server.UrlEncode(oEntry.Key);
            // Each favorites command first hides the dd_favs menu and then opens ViewLists.aspx,
            // with no mode, mode=add or mode=remove, at the fixed favorites size.
            string sOnClickMethodFav = "HideMenu('" + m_DdFavList.ID + "');";
            if (m_DdFavListView != null)
            {
                m_DdFavListView.OnClickMethod = sOnClickMethodFav + string.Format("openDialog('{0}', {1}, {2});return false;",
                    "../AddressBook/FavoriteList/ViewLists.aspx?usgctx=2&key=" + sOppKey, favListWidth, favListHeihgt);
            }
            if (m_DdFavListAdd != null)
            {
                m_DdFavListAdd.OnClickMethod = sOnClickMethodFav + string.Format("openDialog('{0}', {1}, {2});return false;",
                    "../AddressBook/FavoriteList/ViewLists.aspx?usgctx=2&mode=add&key=" + sOppKey, favListWidth, favListHeihgt);
            }
            if (m_DdFavListRemove != null)
            {
                m_DdFavListRemove.OnClickMethod = sOnClickMethodFav + string.Format("openDialog('{0}', {1}, {2});return false;",
                    "../AddressBook/FavoriteList/ViewLists.aspx?usgctx=2&mode=remove&key=" + sOppKey, favListWidth, favListHeihgt);
            }

            // Spell state depends on the current tab and Mode, so it is recomputed whenever menus
            // are rebuilt.
            SetSpellButton();

        }

        /// <summary>
        /// Sets Monitor from the tab, Mode and the user's OpportunityModify right, disables up/down
        /// when the session page id is "ab", then gives Monitor its click script. On the Notes or
        /// Documents tab in Edit mode Monitor is always disabled; elsewhere it follows the right.
        /// </summary>
        public override void EnableToolbarButtons()
        {
            if (CurrentTab.Text.CompareTo("Notes") == 0 || CurrentTab.Text.CompareTo("Documents") == 0)
            {
                if (Mode == MaxTabbedDialogMode.Edit)
                {
                    btnMonitor.Disabled = true;
                }
                else
                {
                    btnMonitor.Disabled = !CurrentUser.Rights.OpportunityModify.Value;
                }
            }
            else
            {
                btnMonitor.Disabled = !CurrentUser.Rights.OpportunityModify.Value;
            }

            // if preview from Account Briefings main grid do not enable Up/Down buttons
            try
            {
                // When the session has no hidden_pageId value, ToString throws and the catch below
                // leaves up/down as they were.
                string sPageId = Session["hidden_pageId"].ToString();
                if (sPageId == "ab")
                {
                    btnUp.Disabled = true;
                    btnDn.Disabled = true;
                }
            }
            catch (Exception e)
            {
            }

            if (CurrentEntry != null && btnMonitor.Disabled == false)
            {
                // The script opens monitorCase.aspx with mode=1 in Edit mode and an empty mode
                // otherwise. It returns true only when the window returns '1', which is when the
                // click goes on to btnMonitor_Click and sets Dirty.
                btnMonitor.OnClickMethod = String.Format("return '1' == openModalWindow_Gen('../CSCases/monitorCase.aspx?key={0}&mode={1}', 430, 480);", Server.UrlEncode(CurrentEntryKey), Mode == MaxTabbedDialogMode.Edit ? "1" : "");
            }
        }

        /// <summary>
        /// The key must be stored before reading, because later code such as refresh, cancel and
        /// up/down re-reads by CurrentEntryKey.
        /// </summary>
        private void GetExistingEntry(string sKey)
        {
            CurrentEntryKey = sKey;
            CurrentEntry = ReadEntry(CurrentEntryKey);
        }

        /// <summary>
        /// Builds an unsaved opportunity under the parent found from the master key, filled from
        /// the user's defaults. The sKey argument is not read.
        /// </summary>
        private void GetNewEntry(string sKey)
        {
            string sMasterKey = GetMasterKeyParameter();
            if (sMasterKey == String.Empty)
            {
                throw new MasterKeyNotFoundException();
            }

            // Sets PreviousEntryKey and ParentContactKey, which the constructor and the contact
            // fallback below rely on.
            GetParentKey(sMasterKey);

            DefaultOpportunityEntry oDefault
                = oppAccess.ReadDefaultOpportunityEntry(CurrentUser.Key, false);

            // The session must hold CurrentAddressBookKey here; SetFieldLabels receives it as a
            // string.
            CurrentEntry = new Opportunity(PreviousEntryKey, oDefault, oppAccess);
            CurrentEntry.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());

            // if the new currency has not been set.. if it has, this reads from default params
            if (CurrentEntry.RevenueCurrencyKey.Value.Length == 0)
            {
                // The default's currency is kept when present; only an empty one falls back to the
                // corporate currency.
                CurrentEntry.RevenueCurrencyKey.Value = oppAccess.ReadCorporateCurrencyKey();
            }

            // A contact from the master object is used only when the defaults left ContactKey
            // empty.
            if (!(MaxData.IsNullOrIsEmpty(ParentContactKey)) && CurrentEntry.ContactKey.Value == String.Empty)
            {
                CurrentEntry.ContactKey.Value = ParentContactKey;
            }

            CurrentEntry.Status.Value = 2;  // "Open" status by default

            // default start date to today
            CurrentEntry.StartDate.Value = Employee.MaxData.ParseStringToMxDateTime(DateTime.Today.ToShortDateString());
        }

        /// <summary>
        /// Maps the master key's object type to a parent key and possibly a contact. For an
        /// unlisted type nothing is assigned, and PreviousEntryKey keeps whatever value it already
        /// had.
        /// </summary>
        private void GetParentKey(string sMasterKey)
        {
            int moType = ObjectType.GetObjectType(sMasterKey);

            switch (moType)
            {
                // From an opportunity master, the new entry shares that opportunity's parent and
                // contact.
                case 3: // opportunity
                    Opportunity oppOpportunity = ReadEntry(sMasterKey);
                    if (oppOpportunity == null)
                        throw new MasterKeyNotFoundException();
                    PreviousEntryKey = oppOpportunity.ParentKey;
                    ParentContactKey = oppOpportunity.ContactKey.Value;
                    break;

                // From a case master, the case list is read by key and the first result supplies
                // the parent. The contact is taken only when that case has one.
                case 2: // customer service case
                    CSCaseAccess csCaseAccess = Master.CreateCSCaseAccess(LoginString);
                    csCaseAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));

                    CSCaseList csCaseList = csCaseAccess.ReadList(Search.KEY(sMasterKey));
                    // No matching case means the master key cannot be used, so the same exception
                    // as a missing key is raised.
                    if (csCaseList == null || csCaseList.Count < 1)
                        throw new MasterKeyNotFoundException();
                    PreviousEntryKey = csCaseList[0].ParentKey;
                    if (csCaseList[0].ContactKey.Value != "")
                        ParentContactKey = csCaseList[0].ContactKey.Value;
                    break;

                // For these object types the master key itself becomes the parent key.
                case 1:
                case 10:
                case 11:
                case 12:
                    PreviousEntryKey = sMasterKey;
                    break;
            }

        }

        /// <summary>
        /// Returns the masterKey query value if non-empty; otherwise the page key manager's
        /// GetKey(1); otherwise String.Empty, which GetNewEntry turns into
        /// MasterKeyNotFoundException.
        /// </summary>
        private string GetMasterKeyParameter()
        {
            // Making preference to get from url from page query string if any.
            String sMasterKeyParam = Request["masterKey"];

            // If can not get key from the query string, try to get the key from hidden field maintained by pageKeyManager
            if (MaxData.IsNullOrIsEmpty(sMasterKeyParam))
            {
                sMasterKeyParam = String.Empty;
                string sKeyFromPage = String.Empty;
                MaxPageKeyManager pageKeyManager = new MaxPageKeyManager(this);

                // The assignment inside the condition stores the manager's key and returns it at
                // once when non-empty.
                if ((sKeyFromPage = pageKeyManager.GetKey(1)) != string.Empty)
                {
                    return sKeyFromPage;
                }
            }
            return sMasterKeyParam;
        }


        /// <summary>
        /// Wraps the base action handling with opportunity-specific steps. Before a Save, the
        /// session is flagged to force a fresh read when the entry or its user-defined fields
        /// changed. After a delete or cancel, the entry is re-read, then the footer mode, content
        /// and toolbar are refreshed.
        /// </summary>
        protected override bool OnActionClick(MaxActionEventArgs args)
        {
            if (MaxActionEnum.Save == args.ActionButton)
            {
                // Dirty covers changes flagged in this request, such as the Monitor click. The UDF
                // flag is consumed here so it applies to one save only.
                if (Dirty)
                {
                    Session["ForceOppRead"] = true;
                }
                else if (Session["UDFsHaveBeenModifiedFlag"]!=null)
                {
                    Session.Remove("UDFsHaveBeenModifiedFlag");
                    Session["ForceOppRead"] = true;

                }
            }
                // The result reports whether the base action succeeded and is returned unchanged
                // to the caller.
                bool itemSaved = base.OnActionClick(args);
                // reload a new copy of the AddressBook Entry.
                if (MaxActionEnum.Delete == args.ActionButton)
                {
                    // A failed delete leaves the controls disabled and returns before the footer,
                    // content and toolbar are refreshed.
                    if (!itemSaved)
                    {
                        DisableControls();
                        return false;
                    }

                    // After a successful delete the read can return null, in which case menus are
                    // not rebuilt.
                    CurrentEntry = ReadEntry(CurrentEntryKey);
                    if (CurrentEntry != null)
                    {
                        SetMenus(CurrentEntry);
                    }
                }
                else if (args.ActionButton == MaxActionEnum.Cancel)
                {
                    // Cancel drops the scheduled flag and re-reads the stored entry, discarding
                    // unsaved edits held in CurrentEntry.
                    Session.Remove("isCurrentOpportunityScheduled");
                    CurrentEntry = ReadEntry(CurrentEntryKey);
                }
                // These refresh steps run for every action other than a failed delete, including
                // Save, so the footer switches mode and the toolbar follows the new Mode.
                ActionsFooter.SwitchMode();
                Content.RefreshContent();
                EnableToolbarButtons();
                // In Edit mode the session copy is replaced with the current entry so other code
                // reading "__currentlyEditedOpp" sees the same object.
                if (Mode == MaxTabbedDialogMode.Edit)
                {
                    Session["__currentlyEditedOpp"] = CurrentEntry;
                }

                return itemSaved;
            }

            /// <summary>
            /// Returns the ordered keys of the grid registered as "oppGrid", or an empty list when
            /// no such provider is found. The up/down buttons and their enabled state depend on
            /// this order.
            /// </summary>
            private ArrayList GetKeys()
            {
                OppGridDataProvider oDataProvider =
                    (OppGridDataProvider) MaxGrid2DataServer.FindDataProvider(this, "oppGrid");
                if (oDataProvider != null)
                {
                    return (ArrayList) oDataProvider.AllKeys;
                }
                else
                {
                    return new ArrayList();
                }

            }

            /// <summary>
            /// Moves to the key just before the current one. With keys [A, B, C] and current B,
            /// sLast ends as A and A is loaded. With current A, sLast is still "", so the key stays
            /// A; a key not in the list also stays unchanged.
            /// </summary>
            private void btnUp_Click(Object sender, EventArgs e)
            {
                ArrayList keys = GetKeys();

                String sLast = "";
                int iIdx = 0;

                foreach (String sKey in keys)
                {
                    if (sKey == CurrentEntryKey)
                    {
                        if (sLast != "")
                        {
                            CurrentEntryKey = sLast;
                        }
                        break;
                    }
                    else
                    {
                        sLast = sKey;
                    }
                    iIdx++;
                }

                // The strategy session is cleared before switching so the next entry does not
                // reuse the previous entry's strategy data.
                StrategySession.Clear(this);
                CurrentEntry = ReadEntry(CurrentEntryKey);
                EnablePrevNextButtons();

                if (CurrentEntry != null)
                {
                    progBar.Percentage = CurrentEntry.ProbabilityClosing.Value;

                }

                Content.RefreshContent();
                setParentDialogTitle();
            }

            /// <summary>
            /// Moves to the key just after the current one. With keys [A, B, C] and current B, the
            /// index is 1 and C is loaded. With current C, 2 + 1 &lt; 3 fails and the key stays C.
            /// </summary>
            private void btnDn_Click(Object sender, EventArgs e)
            {
                ArrayList keys = GetKeys();

                int iIdx = 0;

                foreach (String sKey in keys)
                {
                    if (sKey == CurrentEntryKey)
                    {
                        if (iIdx + 1 < keys.Count)
                        {
                            CurrentEntryKey = keys[iIdx + 1] as String;
                        }
                        break;
                    }

                    iIdx++;
                }

                StrategySession.Clear(this);
                CurrentEntry = ReadEntry(CurrentEntryKey);
                EnablePrevNextButtons();

                if (CurrentEntry != null)
                {
                    progBar.Percentage = CurrentEntry.ProbabilityClosing.Value;

                }

                Content.RefreshContent();
                setParentDialogTitle();
            }

            /// <summary>
            /// Disables both buttons, then enables Up unless the current key is first and Down
            /// unless it is last. This happens only when the grid has keys and the dialog is not in
            /// Edit mode. Example: keys [A, B, C] and current A gives Up disabled and Down enabled;
            /// a single key or a key not in the list keeps both disabled.
            /// </summary>
            private void EnablePrevNextButtons()
            {
                ArrayList keys = GetKeys();

                btnUp.Disabled = btnDn.Disabled = true;

                if (keys == null)
                {
                    return;
                }

                if (keys.Count > 0 && Mode != MaxTabbedDialogMode.Edit)
                {
                    foreach (String sKey in keys)
                    {
                        if (sKey == CurrentEntryKey)
                        {
                            btnUp.Disabled = CurrentEntryKey == keys[0] as String;
                            btnDn.Disabled = CurrentEntryKey == keys[keys.Count - 1] as String;
                            break;
                        }
                    }
                }
                // EnableToolbarButtons runs after the up/down state is set, so its "ab" page id
                // check can still disable both buttons.
                EnableToolbarButtons();
            }

            #endregion
            #region Web Form Designer generated code

            /// <summary>
            /// Order matters: the resource manager and strings are set first, then base.OnInit,
            /// which can throw on an expired session. Only when base.OnInit succeeds are the
            /// toolbar, tabs and handlers built. In the expired case these fields stay unset, which
            /// is why Page_Load returns early when the expired panel is visible.
            /// </summary>
            protected override void OnInit(EventArgs e)
            {
                // Establish a handle to a string resource
                m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];

                // Setup the interface strings that may be loaded by
                // the session values... i.e no post backs that require
                // a trip back to the db... just set the properties
                SetInterfaceStrings();

                //
                // CODEGEN: This call is required by the ASP.NET Web Form Designer.
                //
                InitializeComponent();
                Error += OpportunityTabDlg_Error;
                try
                {
                    base.OnInit(e);
                }
                catch (Valraria.Web.SessionExpireException ex)
                {
                    // Expired session: the editor becomes read-only, the expired panel is shown,
                    // and the client script UnbindConfirmClose is registered.
                    UltimateEditor1.ReadOnly = true;
                    panelExpiredSession.Visible = true;
                    Page.ClientScript.RegisterClientScriptBlock(
                                    this.GetType(), "unbindConfirmClose", "UnbindConfirmClose();", true);
                    // re-display user input in rich text editor.
                    foreach (string key in Request.Form.AllKeys)
                    {
                        // The posted rich-text value is found by a form key ending in
                        // ULTIMATEEDITOR1H, matched after upper-casing. Its HTML is shown again
                        // with the saved-note panel so typed text is not lost.
                        if (key.ToUpper().EndsWith("ULTIMATEEDITOR1H"))
                        {
                            UltimateEditor1.EditorHtml = Request[key];
                            SavedNoteTextPanel.Visible = true;
                            break;
                        }
                    }
                    // Returning here skips the whole toolbar and tab build below.
                    return;
                }


                // Toolbar & tabs initialization (part 1)
                string sControlPath = Request.ApplicationPath + "/Dialogs/TabbedDialogs/Tabs/";
                // Tab control paths and image paths are both rooted at the application path.
                string sImgPath = Request.ApplicationPath + "/images/";


                //
                // Toolbar params
                // 
                Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_left_part>"));

                // Print button
                btnPrint = new MaxToolbarButton(sImgPath + "TabbedDialogs/btn_toolbar_print.png");
                btnPrint.DisabledImageUrl = sImgPath + "TabbedDialogs/btn_toolbar_print_disable.png";
                btnPrint.ID = "btnPrint";
                btnPrint.Tooltip = m_StrResMgr.GetString(-1, "GEN_DIALOG_PRINT_COLUMN_REPORT_TOOLTIP");
                Toolbar.Controls.Add(btnPrint);

                // Spell button
                spell = InitSpellButton(m_StrResMgr.GetString(-1, "MSG_SpellCheck_Tooltip"));
                Toolbar.Controls.Add(spell);
                // After the base class enables the toolbar, this handler resets the spell and
                // Monitor states.
                OnAfterEnableToolbar += new OnAfterEnableToolbarHandler(Dialog_OnAfterEnableToolbar);

                Toolbar.Controls.Add(new MaxToolbarSeparator());

                // Monitor 
                btnMonitor = new MaxToolbarButton(sImgPath + "TabbedDialogs/btn_toolbar_Monitor.png");
                btnMonitor.Text = m_StrResMgr.GetString(-1, "GEN_CS_MONITOR");
                btnMonitor.Tooltip = m_StrResMgr.GetString(-1, "GEN_OPP_MONITOR_TOOLTIP");
                // This server click handler only sets Dirty; the client script assigned in
                // EnableToolbarButtons decides whether the click gets that far.
                btnMonitor.Click += new EventHandler(btnMonitor_Click);
                Toolbar.Controls.Add(btnMonitor);

                // View In Address Book button
                MaxToolbarButton btnViewAB = new MaxToolbarButton(sImgPath + "TabbedDialogs/btn_toolbar_viewInAB.png");
                btnViewAB.DisabledImageUrl = sImgPath + "TabbedDialogs/btn_toolbar_viewInAB_disable.png";
                btnViewAB.Tooltip = m_StrResMgr.GetString(-1, "GEN_OPPT_VIEW_IN_ABOOK");
                btnViewAB.Click += new EventHandler(btnViewInAB_Click);
                Toolbar.Controls.Add(btnViewAB);

                // Favorite List (start)
                m_DdFavList = new MaxToolbarDropdown();
                m_DdFavList.ImageUrl = sImgPath + "TabbedDialogs/btn_toolbar_favorite.png";
                m_DdFavList.DisabledImageUrl = sImgPath + "TabbedDialogs/btn_toolbar_favorite_disable.png";
                m_DdFavList.DownArrowImageUrl = sImgPath + "ddm_downarrow.gif";
                m_DdFavList.Text = m_StrResMgr.GetString(-1, "GEN_CS_FAV_LIST");
                // This ID is the value SetMenus passes to HideMenu in every favorites command
                // script.
                m_DdFavList.ID = "dd_favs";
                m_DdFavList.Width = 200;
                Toolbar.Controls.Add(m_DdFavList);

                // View Favorite List
                m_DdFavListView = new MaxToolbarDropdownCommand();
                m_DdFavListView.Text = m_StrResMgr.GetString(-1, "GEN_CS_VIEW_FAV_LIST");
                m_DdFavList.Controls.Add(m_DdFavListView);

                // Add to Favorite List
                m_DdFavListAdd = new MaxToolbarDropdownCommand();
                m_DdFavListAdd.Text = m_StrResMgr.GetString(-1, "GEN_CS_ADD_TO_FAV_LIST");
                m_DdFavList.Controls.Add(m_DdFavListAdd);

                // Remove from Favorite List
                m_DdFavListRemove = new MaxToolbarDropdownCommand();
                m_DdFavListRemove.Text = m_StrResMgr.GetString(-1, "GEN_CS_REMOVE_FROM_FAV_LIST");
                m_DdFavList.Controls.Add(m_DdFavListRemove);
                // Favorite List (end)

                // Show Properties button
                btnProps = new MaxToolbarButton(sImgPath + "TabbedDialogs/btn_toolbar_property.png");
                btnProps.DisabledImageUrl = sImgPath + "TabbedDialogs/btn_toolbar_property_disable.png";
                btnProps.Tooltip = m_StrResMgr.GetString(-1, "GEN_OPPT_PROPERTIES");
                Toolbar.Controls.Add(btnProps);

                Toolbar.Controls.Add(new MaxToolbarSeparator());
                //
                // Action Dropdown
                //

                MaxToolbarDropdown ddActions = new MaxToolbarDropdown();

                ddActions.Width = 200;
                ddActions.ImageUrl = sImgPath + "TabbedDialogs/btn_toolbar_action.png";
                ddActions.DisabledImageUrl = sImgPath + "TabbedDialogs/btn_toolbar_action_disable.png";

                ddActions.Text = m_StrResMgr.GetString(-1, "GEN_OPPT_ACTIONS");
                // ID of the actions dropdown that holds the call, timer, scheduling, email and map
                // commands.
                ddActions.ID = "dd_actions";
                ddActions.DownArrowImageUrl = sImgPath + "ddm_downarrow.gif";

                Toolbar.Controls.Add(ddActions);


                // Make Call 
                ddMakeCall = new MaxToolbarDropdownCommand();
                ddMakeCall.Text = m_StrResMgr.GetString(-1, "MNU_AB_MAKECALL") + "...";
                ddActions.Controls.Add(ddMakeCall);

                // Receive Call 
                ddReceiveCall = new MaxToolbarDropdownCommand();
                ddReceiveCall.Text = m_StrResMgr.GetString(-1, "MNU_AB_RECVCALL") + "...";
                ddActions.Controls.Add(ddReceiveCall);

                // Time a TO-DO
                ddTimeTask = new MaxToolbarDropdownCommand();
                ddTimeTask.Text = m_StrResMgr.GetString(-1, "MNU_TIMETASK") + "...";
                ddActions.Controls.Add(ddTimeTask);

                // build separator
                ddActions.Controls.Add(new MaxToolbarDropdownSeparator());

                // Create Schedule Meeting
                ddCreateAppt = new MaxToolbarDropdownCommand();
                ddCreateAppt.Text = m_StrResMgr.GetString(-1, "GEN_OPPT_SCHE_MEETING");
                ddCreateAppt.Click += new EventHandler(ddCreateAppt_Click);
                ddActions.Controls.Add(ddCreateAppt);

                // Create Schedule To-do
                ddCreateTask = new MaxToolbarDropdownCommand();
                ddCreateTask.Text = m_StrResMgr.GetString(-1, "GEN_OPPT_SCHE_TODO");
                ddCreateTask.Click += new EventHandler(ddCreateTask_Click);
                ddActions.Controls.Add(ddCreateTask);

                // build separator
                ddActions.Controls.Add(new MaxToolbarDropdownSeparator());

                // Write Email
                ddWriteEmail = new MaxToolbarDropdownCommand();
                ddWriteEmail.Text = m_StrResMgr.GetString(-1, "MNU_WRITE_EMAIL");
                ddWriteEmail.Click += new EventHandler(ddWriteEmail_Click);
                ddActions.Controls.Add(ddWriteEmail);

                // Draw Map
                ddDrawMap = new MaxToolbarDropdownCommand();
                ddDrawMap.Text = m_StrResMgr.GetString(-1, "MNU_DRAWMAP");
                ddDrawMap.Click += new EventHandler(ddDrawMap_Click);
                ddActions.Controls.Add(ddDrawMap);

                Toolbar.Controls.Add(new MaxToolbarSeparator());

                //
                // Probability of closing (progress bar)
                //
                progBar = new MaxToolbarProgressBar(m_StrResMgr.GetString(-1, "GEN_OPPT_PROBABILITY"), "pb_ClosingProbability",
                    200);
                // View state keeps the percentage across postbacks that do not set it again.
                progBar.EnableViewState = true;
                Toolbar.Controls.Add(progBar);

                // Closes the toolbar_left_part div opened before the print button; the opening and
                // closing literal controls must stay paired.
                Toolbar.Controls.Add(new LiteralControl("</div>"));

                // =========================================================================== 
                Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_right_part>"));

                //
                // Prev/Next button
                //
                btnUp = new MaxToolbarButton();
                btnUp.ImageUrl = sImgPath + "TabbedDialogs/btn_toolbar_up.png";
                btnUp.DisabledImageUrl = sImgPath + "TabbedDialogs/btn_toolbar_up_disabled.png";
                btnUp.Tooltip = m_StrResMgr.GetString(-1, "GEN_ABOOK_PREV_ENTRY");
                btnUp.Click += new EventHandler(btnUp_Click);

                btnDn = new MaxToolbarButton();
                btnDn.ImageUrl = sImgPath + "TabbedDialogs/btn_toolbar_down.png";
                btnDn.DisabledImageUrl = sImgPath + "TabbedDialogs/btn_toolbar_down_disabled.png";
                btnDn.Tooltip = m_StrResMgr.GetString(-1, "GEN_ABOOK_NEXT_ENTRY");
                btnDn.Click += new EventHandler(btnDn_Click);


                // Down is added before Up, so Down comes first inside the right-hand part of the
                // toolbar.
                Toolbar.Controls.Add(btnDn);
                Toolbar.Controls.Add(btnUp);

                Toolbar.Controls.Add(new LiteralControl("</div>"));

                // The client flag emailOk is emitted only when the user's email address has
                // non-blank text.
                if (0 < CurrentUser.Details.EmailAddress.ToString().Trim().Length)
                {
                    LiteralControl sc = new LiteralControl("<script>emailOk = true;</script>");
                    Controls.Add(sc);
                }


                // Tab rights come from the user object in Session["loggedInUser"]: the "opp" tab
                // follows OpportunityRead and the "cs" tab follows CustomerServiceRead.
                Valraria.Data.User user = (Valraria.Data.User) Session["loggedInUser"];
                MaxWindowTabAccessRight[] rights = new MaxWindowTabAccessRight[2]
                {
                    new MaxWindowTabAccessRight("opp", user.Rights.OpportunityRead.Value),
                    new MaxWindowTabAccessRight("cs", user.Rights.CustomerServiceRead.Value)
                };


                // Tabs are defined in config/DialogTabs.xml under "opp", with their controls
                // loaded from the Tabs folder path built above.
                mainTab = WindowTabs.LoadFromXML("opp", Request.PhysicalApplicationPath + "/config/DialogTabs.xml", sControlPath,
                    rights);

                // Replace tab labels by localized texts
                string tabTxt;
                foreach (MaxWindowTab tab in WindowTabs.Controls)
                {
                    // For a tab with ID "notes", the resource key is "GEN_DLG_TAB_OPP_NOTES". A
                    // null result keeps the label from the XML.
                    tabTxt = m_StrResMgr.GetString(-1, "GEN_DLG_TAB_OPP_" + tab.ID.ToUpper());

                    if (tabTxt != null)
                    {
                        tab.Text = tabTxt;
                    }
                }
                // Only "notes" and "docs" preselect a tab; other values leave the default
                // selection.
                if (Request["tab"] == "notes")
                {
                    WindowTabs.SelectedTabID = "notes";
                }

                if (Request["tab"] == "docs")
                {
                    WindowTabs.SelectedTabID = "docs";
                }

                //
                // Toolbar & tabs initialization (part 2)
                //

                WindowTabs.TabClick += new MaxWindowTabs.TabClickEventHandler(WindowTabs_TabClick);

                // Page id for this dialog, set before the custom actions are loaded into the
                // "cc_dd_actions" dropdown.
                pageID = "opp";
                // Add custom button to section's toolbar
                LoadCustomActions("cc_dd_actions");

            }

            private void OpportunityTabDlg_Error(object sender, EventArgs e)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            /// <summary>
            /// Required method for Designer support - do not modify
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
            }

            #region Form button handling (Save, Delete, etc)

            private void btnPrint_Click(object sender, EventArgs e)
            {
                Content.RefreshContent();
                // Render an new window for printing.
                Page.RegisterStartupScript("",
                    string.Format(
                        @"<script>window.showModalDialog(""{0}"",window,""dialogWidth:{1}px;dialogHeight:{2}px;"");</script>",
                        "OppPrintView.aspx?key=" + Server.UrlEncode(CurrentEntry.Key), 740, 540));
            }

            private void btnMonitor_Click(object sender, EventArgs e)
            {
                Dirty = true;
            }

            private void btnProps_Click(object sender, EventArgs e)
            {
                Content.RefreshContent();
                jscript.openDialog(this, "OppProperties.aspx?key=" + Server.UrlEncode(CurrentEntry.Key), 270, 370);
            }

            #endregion

            /// <summary>
            /// Opens the address book frame at 800 by 580 for the entry's contact when its text is
            /// non-empty, otherwise for its parent.
            /// </summary>
            private void btnViewInAB_Click(Object sender, EventArgs e)
            {
                Content.RefreshContent();
                int iHeight = 580;

                if (string.IsNullOrEmpty(CurrentEntry.ContactKey.ToString()))
                {
                    jscript.openDialog(this.Page,
                        "TabDialogFrame.aspx?TabDialog=AddressBook&key=" + Server.UrlEncode(CurrentEntry.ParentKey), 800, iHeight);
                }
                else
                {
                    jscript.openDialog(this.Page,
                        "TabDialogFrame.aspx?TabDialog=AddressBook&key=" + Server.UrlEncode(CurrentEntry.ContactKey.ToString()), 800, iHeight);
                }
            }

            /// <summary>
            /// The scheduling, email and map commands open their windows from client script; on the
            /// server these handlers only redraw the tab content.
            /// </summary>
            private void ddCreateTask_Click(object sender, EventArgs e)
            {
                Content.RefreshContent();
            }

            private void ddWriteEmail_Click(object sender, EventArgs e)
            {
                Content.RefreshContent();
            }

            private void ddDrawMap_Click(object sender, EventArgs e)
            {
                Content.RefreshContent();
            }

            private void ddCreateAppt_Click(object sender, EventArgs e)
            {
                Content.RefreshContent();
            }

            private void ddFavListView_Click(object sender, EventArgs e)
            {
                jscript.openDialog(this, "../AddressBook/FavoriteList/ViewLists.aspx?usgctx=2&key=" + Server.UrlEncode(CurrentEntry.Key), favListWidth, favListHeihgt);
                Content.RefreshContent();
            }

            private void ddFavListAdd_Click(object sender, EventArgs e)
            {
                jscript.openDialog(this, "../AddressBook/FavoriteList/ViewLists.aspx?usgctx=2&mode=add&key=" + Server.UrlEncode(CurrentEntry.Key), favListWidth, favListHeihgt);
                Content.RefreshContent();
            }

            private void ddFavListRemove_Click(object sender, EventArgs e)
            {
                jscript.openDialog(this, "../AddressBook/FavoriteList/ViewLists.aspx?usgctx=2&mode=remove&key=" + Server.UrlEncode(CurrentEntry.Key), favListWidth, favListHeihgt);
                Content.RefreshContent();
            }

            /// <summary>
            /// Runs after the base class enables the toolbar. It applies the same Monitor rule as
            /// EnableToolbarButtons and updates the spell button.
            /// </summary>
            private void Dialog_OnAfterEnableToolbar(bool doEnable)
            {
                SetSpellButton();

                if (CurrentTab.Text.CompareTo("Notes") == 0 || CurrentTab.Text.CompareTo("Documents") == 0)
                {
                    if (Mode == MaxTabbedDialogMode.Edit)
                    {
                        btnMonitor.Disabled = true;
                    }
                    else
                    {
                        btnMonitor.Disabled = !CurrentUser.Rights.OpportunityModify.Value;
                    }
                }
                else
                {
                    btnMonitor.Disabled = !CurrentUser.Rights.OpportunityModify.Value;
                }
            }

            /// <summary>
            /// Spell check is enabled only in Edit mode, and only on the Notes tab or a tab whose
            /// content URL contains opportunitybasicinfo.ascx. That URL check is case-sensitive.
            /// </summary>
            private void SetSpellButton()
            {
                bool isSpellTab = CurrentTab.Text.CompareTo("Notes") == 0 || CurrentTab.ContentUrl.IndexOf("opportunitybasicinfo.ascx") > -1;
                EnableSpellButton(isSpellTab && Mode == MaxTabbedDialogMode.Edit);
            }

            /// <summary>
            /// Switching tabs changes which content is shown, so the spell button state is
            /// evaluated again.
            /// </summary>
            private void WindowTabs_TabClick(object sender, String NewContentUrl)
            {
                SetSpellButton();
            }

        }

        #endregion
    }
