using System;
using System.Web.UI;
using Valraria.Data;
using Valraria.Web.UI;

namespace Valraria.External.Dialogs.TabbedDialogs {
    
    
    /// <summary>
    /// OpportunityTabDlg class.
    /// </summary>
    public partial class OpportunityTabDlg : global::Valraria.Web.UI.MaxTabbedOpportunityDialog, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// pageTitle control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        
        /// <summary>
        /// panelExpiredSession control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel panelExpiredSession;
        
        /// <summary>
        /// Form1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        
        /// <summary>
        /// btnUp control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Valraria.Web.UI.MaxToolbarButton btnUp;
        
        /// <summary>
        /// btnDn control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Valraria.Web.UI.MaxToolbarButton btnDn;
        
        /// <summary>
        /// btnProps control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Valraria.Web.UI.MaxToolbarButton btnProps;
        
        private global::Valraria.Web.UI.WindowTabs.MaxWindowTab mainTab;
        
        private global::Valraria.Web.UI.MaxToolbarProgressBar progBar;
        
        private global::Valraria.Administrator.StrResourceMgr m_StrResMgr;
        
        protected new global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected new global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        #region Web Form Designer generated code
                
        /// <summary>
        /// SetInterfaceStrings method.
        /// </summary>
        private void SetInterfaceStrings() {
            pageTitle.InnerText   = m_StrResMgr.GetString(-1, "GEN_OPPT_PROP_DIALOG_TITLE");
            ActionsFooter.SetAddBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_ADD") + "...");
            ActionsFooter.SetEditBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_EDIT"));
            ActionsFooter.SetDeleteBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_DEL"));
            ActionsFooter.SetCloseBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE"));
            ActionsFooter.SetDownloadBtnText(m_StrResMgr.GetString(-1, "GEN_KB_DOWNLOAD"));
            ActionsFooter.SetSaveBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_SAVE"));
            ActionsFooter.setOKBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_OK"));
            ActionsFooter.SetCancelBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL"));
        }
        
        /// <summary>
        /// Page_Load method.
        /// </summary>
        protected void Page_Load(System.Object sender, System.EventArgs e) {
            // On an expired session OnInit showed the expired panel and built no toolbar.
            if (panelExpiredSession.Visible) {
                return;
            }
            this.SetInterfaceStrings();
            Dirty = false;
            // A postback whose event argument is "refresh" re-reads the entry from storage before
            // anything else, so tabs show data changed by another dialog; this runs on postbacks
            // too, unlike the branch below.
            if (Request["__EVENTARGUMENT"] == "refresh") {
                CurrentEntry = ReadEntry(CurrentEntryKey);
                Content.RefreshContent();
            }
            // Only the first request decides the mode: a non-empty "key" opens an existing
            // opportunity, otherwise a new one is created under "masterKey"; later postbacks keep
            // the mode and entry held by the base dialog.
            if (!IsPostBack) {
                if (Request["key"] != null && Request["key"] != "") {
                    //read opp key
                    Mode = MaxTabbedDialogMode.Normal;
                    this.CurrentEntryKey = Request["key"];
                    this.CurrentEntry = ReadEntry(CurrentEntryKey);
                } else {
                    //create new opp with "Key" of the "Parent" (ab)
                    Mode = MaxTabbedDialogMode.AddEntry;
                    Tabs.StrategySession.Clear(this);
                    ActionsFooter.DisableCancelButton();
                    DisableControls();
                    if (Request["masterKey"] != null && Request["masterKey"] != "") {
                        string strtempmasterKey = Request["masterKey"];
                        // The parent key depends on the master's object type: for type 3 the
                        // parent of that entry is used, for types 10, 11, 12 and 1 the master key
                        // itself is the parent. For any other type PreviousEntryKey is left as it
                        // was before the new opportunity is built from it.
                        int type = Valraria.External.ObjectType.GetObjectType(strtempmasterKey);
                        if (type == 3)
                            PreviousEntryKey = ReadEntry(strtempmasterKey).ParentKey;
                        else if (type == 10 ||
                                 type == 11 ||
                                 type == 12 ||
                                 type == 1)
                            PreviousEntryKey = strtempmasterKey;
                        
                        this.CurrentEntry = new Opportunity(PreviousEntryKey);
                        // Requires "CurrentAddressBookKey" in session; if it is absent ToString on
                        // null throws and the add dialog fails to load.
                        this.CurrentEntry.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
                        // A new opportunity starts with status 2 and today's date as start, taken
                        // through the short date string so it matches the format the data layer
                        // parses.
                        this.CurrentEntry.Status.Value = 2;
                        this.CurrentEntry.StartDate.Value = Valraria.External.MaxData.ParseStringToMxDateTime(DateTime.Today.ToShortDateString());
                    } else {
                        // Creating an opportunity needs a parent, so an empty or absent masterKey
                        // stops the page instead of producing an orphan entry.
                        throw new Exception("An attempt to create an Opportunity without a parent (masterKey parameter is missing or empty) ");
                    }
                }                
            }
            //needed here anyway because on IsPostback there is no need to read Entry.
            if (CurrentEntry != null) {
                //update probability footer control and flag
                Valraria.External.MaxData.Date2StringNextHour();

                // The toolbar bar and the properties script are set on every load, since the
                // controls are rebuilt in OnInit and keep no value otherwise.
                progBar.Percentage = CurrentEntry.ProbabilityClosing.Value;
                // The key is URL-encoded so it survives as a query string value inside the
                // client-side openDialog call.
                btnProps.OnClickMethod = string.Format("openDialog('OppProperties.aspx?key={0}', 270, 310);return false;", Server.UrlEncode(CurrentEntry.Key));
            } else {                
                ActionsFooter.DisableCancelButton();
            }
        }
                
        /// <summary>
        /// OnActionClick method.
        /// </summary>
        /// <remarks>
        /// refresh forms
        /// </remarks>
        protected override bool OnActionClick(Valraria.Web.UI.ActionsFooter.MaxActionEventArgs args) {
            //handle close titlebar click
            if (args.ActionButton == Valraria.Web.UI.ActionsFooter.MaxActionEnum.Close) {
                // Closing passes "1" to the client when the dialog is dirty so the opener can tell
                // that data changed.
                if (Dirty == false) {
                    jscript.closeDialog(this);
                } else {
                    jscript.closeDialog(this, "1");
                }
            }                               
            //handle action button click
            bool bSaved = base.OnActionClick(args);

            if (Valraria.Web.UI.ActionsFooter.MaxActionEnum.Save == args.ActionButton) {
                if (bSaved == false) {
                    // A failed save leaves the dialog in edit state with controls disabled, and
                    // skips the content refresh and mode switch below.
                    DisableControls();
                    return false;
                } else {
                    //update the CurrentEntry, cuase 'Name' field could have been changed
                    this.CurrentEntry = ReadEntry(CurrentEntryKey);
                    //update probability footer control
                    progBar.Percentage = CurrentEntry.ProbabilityClosing.Value;
                } 
            } else if (args.ActionButton == Valraria.Web.UI.ActionsFooter.MaxActionEnum.Cancel) {
                // Because during strategy scheduling a not yet saved Opportunity may be scheduled, it is possible
                // for the Opportunity Save dialog to appear when the user does a Cancel.
                // The Strategy scheduling sets a session variable (see: DoScheduling in Strategy.aspx.cs) when the user selects a strategy 
                // to schedule. The below session entry is used in the Opps Save dialogue to determine whether the save dialogue should be shown.
                Session.Remove("___strat__ScheduledStrategyDate");
                // Cancel discards edits by reading the stored entry again.
                this.CurrentEntry = ReadEntry(CurrentEntryKey);
            }
            Content.RefreshContent();
            ActionsFooter.SwitchMode();
            ViewState["oppMode"] = Mode;
            return bSaved;
        }
        
        /// <summary>
        /// GetKeys method.
        /// </summary>
        /// <remarks>
        /// Return list of objects to populate btnUP,btnDown controls.
        /// </remarks>
        private System.Collections.ArrayList GetKeys(){
            // Navigation keys come from the "oppGrid" data provider of the list the dialog was
            // opened from; with no such grid an empty list is returned, so both arrow buttons end
            // up disabled.
            OppGridDataProvider grid = (OppGridDataProvider) Valraria.Web.UI.MaxGrid.MaxGrid2DataServer.FindDataProvider(this, "oppGrid");
            if(grid!=null){
                return grid.AllKeys;
            }else{
                return new System.Collections.ArrayList();
            }
        }
        
        /// <summary>
        /// btnUp_Click method.
        /// </summary>
        private void btnUp_Click(object sender, System.EventArgs e) {
            System.Collections.ArrayList keys = GetKeys();
            string strKeyPrev = "";
            int i = 0;
            // Walks the list remembering the previous key; if the current key is first or not in
            // the list at all, CurrentEntryKey is left unchanged and the same entry is simply
            // reloaded.
            foreach(string strKey in keys){
                if(strKey==CurrentEntryKey){
                        //strKeyPrev "" means that current opportunity is first.
                    if(strKeyPrev==""){
                        break;
                    } else {
                        CurrentEntryKey = strKeyPrev;
                        break;
                    }
                }
                strKeyPrev = strKey;
                i++;
            }        
            // Clear the session (after selection prev. entry) to avoid seen this
            // Manage Contact dialog is shown 'auto-magically'.
            Tabs.StrategySession.Clear(this);
            this.CurrentEntry = ReadEntry(CurrentEntryKey);
            EnablePrevNextButtons();
            if (CurrentEntry != null) {
                progBar.Percentage = CurrentEntry.ProbabilityClosing.Value;
            }
            Content.RefreshContent();
        }
        
        /// <summary>
        /// btnDn_Click method.
        /// </summary>
        private void btnDn_Click(object sender, System.EventArgs e) {
            System.Collections.ArrayList keys = GetKeys();            
            int i = 0;
            foreach(string strKey in keys){
                if(strKey==CurrentEntryKey){
                    // On the last key nothing moves, so the current entry stays selected.
                    if(i+1 >= keys.Count) break;
                    this.CurrentEntryKey = keys[i+1] as string;
                    break;
                }
                i++;
            }
            // Clear the session (after selection next entry) to avoid seen this
            // Manage Contact dialog is shown 'auto-magically'.
            Tabs.StrategySession.Clear(this);
            this.CurrentEntry = ReadEntry(CurrentEntryKey);
            EnablePrevNextButtons();
            if (CurrentEntry != null) {
                progBar.Percentage = CurrentEntry.ProbabilityClosing.Value;
            }
            Content.RefreshContent();
        }
        
        /// <summary>
        /// EnablePrevNextButons method.
        /// </summary>
        /// <remarks>
        /// Disables navigation btns.
        /// </remarks>
        private void EnablePrevNextButtons(){
            System.Collections.ArrayList keys = GetKeys();
            // Both buttons start disabled and are enabled only when the current key is found in a
            // non-empty list outside add mode; e.g. keys [a,b,c] with current b enable both,
            // current a keeps Up disabled.
            btnUp.Disabled = btnDn.Disabled = true;
            if (keys == null){
                return;
            }
            if(keys.Count>0 && Mode != MaxTabbedDialogMode.AddEntry){
                foreach(string curKey in keys){
                    if(curKey==CurrentEntryKey){
                        btnUp.Disabled = (CurrentEntryKey==(keys[0] as string));
                        btnDn.Disabled = (CurrentEntryKey==(keys[keys.Count-1] as string));
                        break;
                    }
                }
            }
            EnableToolbarButtons();
        }
        
        /// <summary>
        /// OnInit method.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnInit(EventArgs e) {
            // The string resource manager must already be in session; it is read before
            // base.OnInit because the session-expiry texts are needed even when initialisation
            // fails.
            m_StrResMgr = (Valraria.Administrator.StrResourceMgr) Session["StringResourceManager"];
            this.interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_SESSION_TIME_OUT");
            this.interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_SESSION_EXPIRED");
            this.interfaceStringExpireReason   = m_StrResMgr.GetString(-1, "MSG_SESSION_EXPIRED_REASON"); 
            InitializeComponent();            
            try{
                // When the base reports an expired session only the expiry panel is shown and the
                // toolbar and tabs are never built, so later handlers must not rely on them.
                base.OnInit(e);            
            }catch (Valraria.Web.SessionExpireException){
                panelExpiredSession.Visible = true;
                return;
            }
            string strTabPath = Request.ApplicationPath + "/Dialogs/TabbedDialogs/Tabs/";
            string imageFolder = Request.ApplicationPath + "/images/";
            // The literal divs split the toolbar into a left part (print, properties, probability)
            // and a right part (up and down arrows); their open and close order must stay paired.
            Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_left_part>"));
            MaxToolbarButton btnPrint = new MaxToolbarButton(imageFolder + "TabbedDialogs/btn_toolbar_print.gif");
            btnPrint.Tooltip = m_StrResMgr.GetString(-1, "GEN_PRINT_TOOLTIP");
            btnPrint.Click += new EventHandler(btnPrint_Click);
            Toolbar.Controls.Add(btnPrint);
            Toolbar.Controls.Add(new MaxToolbarSeparator());            
            btnProps = new MaxToolbarButton(imageFolder + "TabbedDialogs/btn_toolbar_property.gif");
            btnProps.Tooltip = m_StrResMgr.GetString(-1, "GEN_PROP_TOOLTIP");
            Toolbar.Controls.Add(btnProps);
            Toolbar.Controls.Add(new MaxToolbarSeparator());                    
            // Creates the probability bar with label, element id "pb_ClosingProbability" and 500,
            // passed to the control as given.
            progBar = new MaxToolbarProgressBar(m_StrResMgr.GetString(-1, "GEN_OPPT_PROBABILITY"), "pb_ClosingProbability", 500);
            Toolbar.Controls.Add(progBar);
            Toolbar.Controls.Add(new LiteralControl("</div>"));
            Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_right_part>"));
            btnUp = new MaxToolbarButton();
            btnUp.ImageUrl = imageFolder + "TabbedDialogs/btn_toolbar_up.gif";
            btnUp.DisabledImageUrl = imageFolder + "TabbedDialogs/btn_toolbar_up_disabled.gif";
            btnUp.Tooltip = m_StrResMgr.GetString(-1, "GEN_PREV_ENTRY");
            btnUp.Click += new EventHandler(btnUp_Click);
            btnDn = new MaxToolbarButton();
            btnDn.ImageUrl = imageFolder + "TabbedDialogs/btn_toolbar_down.gif";
            btnDn.DisabledImageUrl = imageFolder + "TabbedDialogs/btn_toolbar_down_disabled.gif";
            btnDn.Tooltip =  m_StrResMgr.GetString(-1, "GEN_NEXT_ENTRY");
            btnDn.Click += new EventHandler(btnDn_Click);
            Toolbar.Controls.Add(btnUp);
            Toolbar.Controls.Add(btnDn);
            Toolbar.Controls.Add(new LiteralControl("</div>"));
            Valraria.Data.User loggedInUser = (Valraria.Data.User) Session["loggedInUser"];
            // Tabs "opp" and "cs" are shown according to the user's read rights for opportunities
            // and customer service; requires "loggedInUser" in session.
            Valraria.Web.UI.WindowTabs.MaxWindowTabAccessRight[] Rights ={
                new Valraria.Web.UI.WindowTabs.MaxWindowTabAccessRight("opp", loggedInUser.Rights.OpportunityRead.Value),
                new Valraria.Web.UI.WindowTabs.MaxWindowTabAccessRight("cs", loggedInUser.Rights.CustomerServiceRead.Value)
            };
            this.mainTab = WindowTabs.LoadFromXML("opp", Request.PhysicalApplicationPath + "/config/DialogTabs.xml",
                strTabPath, Rights);
            foreach (Valraria.Web.UI.WindowTabs.MaxWindowTab t in WindowTabs.Controls) {
                // Tab captions come from resource keys built from the upper-cased tab ID, so a tab
                // with ID "opp" uses "GEN_DLG_TAB_AB_OPP".
                t.Text = m_StrResMgr.GetString(-1, "GEN_DLG_TAB_AB_" + t.ID.ToUpper());
            }
        }
        
        /// <summary>
        /// InitializeComponent method.
        /// </summary>
        private void InitializeComponent() {
        }
        #endregion
        
        /// <summary>
        /// btnPrint_Click method.
        /// </summary>
        private void btnPrint_Click(object sender, System.EventArgs e) {
            Content.RefreshContent();
            // The print view opens as a 740 by 540 modal window on the client after the postback
            // returns; CurrentEntry must be set or the key lookup throws.
            Page.RegisterStartupScript("" ,"<script>window.showModalDialog(\"OppPrintView.aspx?key="
                + Server.UrlEncode(CurrentEntry.Key) + "\",window,\"dialogWidth:740px;dialogHeight:540px;\");</script>");
        }
        
        /// <summary>
        /// btnProps_Click method.
        /// </summary>
        private void btnProps_Click(object sender, System.EventArgs e){
            Content.RefreshContent();
            jscript.openDialog(this, "OppProperties.aspx?key="+Server.UrlEncode(CurrentEntry.Key), 270, 310);
        }
        
        /// <summary>
        /// btnViewInAB_Click method.
        /// </summary>
        private void btnViewInAB_Click(object sender, System.EventArgs e){
            Content.RefreshContent();
            // Opens the parent address book entry of the current opportunity in a 740 by 560
            // dialog.
            jscript.openDialog(this.Page, "TabDialogFrame.aspx?TabDialog=AddressBook&key=" + Server.UrlEncode(CurrentEntry.ParentKey), 740, 560);
        }
        
        /// <summary>
        /// ddCreateTask_Click method.
        /// </summary>
        private void ddCreateTask_Click(object sender, System.EventArgs e) {
            Content.RefreshContent();
        }
        
        /// <summary>
        /// ddCreateAppt_Click method.
        /// </summary>
        private void ddCreateAppt_Click(object sender, System.EventArgs e) {
            Content.RefreshContent();
        }
        
        protected string interfaceStringSessionTimeout = "";
        
        protected string interfaceStringSessionExpired = "";
        
        protected string interfaceStringExpireReason = "";
    }
}
