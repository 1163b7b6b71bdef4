/*
 * Runs the server side of a tabbed campaign dialog. OnInit must run first: it takes the string
 * resource manager from the session, localizes the menus, and runs the base initialization. If the
 * session has expired, it shows an expired-session panel and keeps any unsaved note text;
 * otherwise it builds the toolbar and loads the campaign tabs from an XML config. Page_Load then
 * reads the campaign named in the query string, wires the client-side click scripts and sets the
 * footer captions. The action, previous/next and tab handlers all share CurrentEntryKey,
 * CurrentEntry and Mode, so each one re-reads the entry and refreshes the tab content after
 * changing the key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Karamasoft.WebControls.UltimateEditor;
using Valraria.Administrator;
using Valraria.Employee;

using Valraria.Data;

namespace Valraria.Employee.Dialogs.TabbedDialogs
{
    public class Campaign : Valraria.Web.UI.MaxTabbedCampaignDialog, IRequiresSessionState
    {
        protected HtmlGenericControl pageTitle;
        protected HtmlGenericControl ddmSubsSearchForAbs;
        protected HtmlGenericControl ddmSubsAddFromFavList;
        protected HtmlGenericControl ddmSubsRemoveSels;
        protected HtmlGenericControl ddmSubsRemoveOnFavList;
        protected HtmlGenericControl ddmTestSearchForAbs;
        protected HtmlGenericControl ddmTestAddFromFavList;
        protected HtmlGenericControl ddmTestRemoveSels;
        protected HtmlGenericControl ddmTestRemoveOnFavList;
        protected HtmlGenericControl ddmActActMoreAddPrint;
        protected HtmlGenericControl ddmActActMoreAddFax;
        protected HtmlGenericControl ddmActActMoreAddEmail;
        protected HtmlGenericControl ddmActActMoreModify;
        protected HtmlGenericControl ddmActActMoreDelete;
        protected HtmlGenericControl ddmActActMoreResume;
        protected HiddenField hidFakePostbackCmd;
        protected HiddenField hidFakePostbackParams;
        protected UltimateEditor UltimateEditor1;
        protected Panel SavedNoteTextPanel;
        protected Panel panelExpiredSession;
        protected HtmlForm Form1;
        protected Panel ScriptHolder;

        protected string interfaceStringDialogTitle = "";
        /// <summary>
        /// These interface strings are filled from the string resource manager by
        /// SetInterfaceStrings during OnInit.
        /// </summary>
        protected string interfaceStringSessionTimeout = "";
        protected string interfaceStringSessionExpired = "";
        protected string interfaceStringExpireReason = "";
        protected string interfaceStringNoteNotSaved = "";
        protected string interfaceStringNoteSaveHint = "";
        /// <summary>
        /// Both navigation buttons are created in code in OnInit rather than declared in markup, so
        /// they are null on the expired-session path.
        /// </summary>
        protected Valraria.Web.UI.MaxToolbarButton btnUp;
        protected Valraria.Web.UI.MaxToolbarButton btnDn;

        /// <summary>
        /// Taken from the session in OnInit before any other step; every localized lookup in this
        /// page goes through it.
        /// </summary>
        StrResourceMgr m_StrResMgr;
        /// <summary>
        /// Holds the tab returned when the "cam" tab set is loaded from DialogTabs.xml.
        /// </summary>
        private Valraria.Web.UI.WindowTabs.MaxWindowTab mainTab;
        private Valraria.Web.UI.MaxToolbarDropdownCommand ddCreateAppt;
        private Valraria.Web.UI.MaxToolbarButton btnProps;
        private Valraria.Web.UI.MaxToolbarButton btnPrint;

        private void SetInterfaceStrings()
        {
            // Each lookup uses -1 as its first argument, the same as every other GetString call on
            // this page.
            pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_CAMP_DIALOG_TITLE");
            this.interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
            this.interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
            this.interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
            this.interfaceStringNoteNotSaved = m_StrResMgr.GetString(-1, "MSG_NOTE_NOT_SAVED");
            this.interfaceStringNoteSaveHint = m_StrResMgr.GetString(-1, "MSG_NOTE_SAVE_HINT");

            //add match list
            ddmSubsSearchForAbs.InnerText = "Search for Address Book Entries...";
            ddmSubsAddFromFavList.InnerText = "Add from Address Book Favorite List...";
            ddmSubsRemoveSels.InnerText = "Remove Selected Entries...";
            ddmSubsRemoveOnFavList.InnerText = "Remove Based on Address Book Favorite List...";

            //test entry
            ddmTestSearchForAbs.InnerText = "Search for Address Book Entries...";
            ddmTestAddFromFavList.InnerText = "Add from Address Book Favorite List...";
            ddmTestRemoveSels.InnerText = "Remove Selected Entries...";
            ddmTestRemoveOnFavList.InnerText = "Remove Based on Address Book Favorite List...";

            // activity menu (under tool bar)
            if (Valraria.Portal.Shared.Editions.IsCampaignFaxPrintAvailable())
            {
                ddmActActMoreAddPrint.InnerHtml = m_StrResMgr.GetString(-1, "GEN_CAMP_DLG_ADD_PRN") + "...";
                ddmActActMoreAddFax.InnerHtml = m_StrResMgr.GetString(-1, "GEN_CAMP_DLG_ADD_FAX") + "...";
            }
            else
            {
                ddmActActMoreAddPrint.Visible = false;
                ddmActActMoreAddFax.Visible = false;
            }
            ddmActActMoreAddEmail.InnerHtml = m_StrResMgr.GetString(-1, "GEN_CAMP_DLG_ADD_EMAIL") + "...";
            ddmActActMoreModify.InnerHtml = m_StrResMgr.GetString(-1, "GEN_Modify") + "...";            
            ddmActActMoreDelete.InnerHtml = m_StrResMgr.GetString(-1, "GEN_Delete");
            ddmActActMoreResume.InnerHtml = m_StrResMgr.GetString(-1, "GEN_Resume");

			// Each row pairs a client-side script name with a resource key, so the Resume/Suspend
			// captions reach script in the user's language.
			string[,] strings = new string[2, 2] {{"JSS_GEN_Resume", "GEN_Resume"}, {"JSS_GEN_Suspend", "GEN_Suspend"}};
			JSStringBuilder jssb = new JSStringBuilder(strings);
			// The fixed key "__JSSTRING_SCRIPT__" lets ClientScript register the block only once
			// per page type, even if this method runs again.
			Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", jssb.GetGeneratedString(m_StrResMgr, true));
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Dirty is reset on every request, so the close handler's choice between the plain
            // close and the "1" close reflects only changes made after this load.
            Dirty = false;
            // The client IDs of the hidden postback fields are written straight to the response,
            // so page script can find those fields.
            Response.Write(SessionVars.ClientIDDeclaration(hidFakePostbackCmd));
            Response.Write(SessionVars.ClientIDDeclaration(hidFakePostbackParams));

            // On an expired session OnInit showed the expired panel and built no toolbar.
            if (panelExpiredSession.Visible)
            {
                return;
            }

            if (!IsPostBack)
            {
                // Binding runs only on the first request; on postbacks CurrentEntry comes from the
                // base dialog's state and the navigation handlers.
                Bind();
                // An absent "tab" parameter gives null, which is not equal to "", so
                // ForceSelectedTab runs unless the parameter is present and empty.
                if (Request["tab"] != "")
                    WindowTabs.ForceSelectedTab();
            }

            // The menus are rebuilt on every load because their client scripts embed the current
            // campaign key, which can change on postback.
            SetMenus(CurrentEntry);
			
			ActionsFooter.SetAddBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_ADD") + "...");
			ActionsFooter.SetEditBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_EDIT"));
			ActionsFooter.SetDeleteBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_DEL"));
			ActionsFooter.SetCloseBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE"));
			ActionsFooter.SetDownloadBtnText(m_StrResMgr.GetString(-1, "GEN_KB_DOWNLOAD"));
			ActionsFooter.SetSaveBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_SAVE"));
			ActionsFooter.setOKBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_OK"));
			ActionsFooter.SetCancelBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL"));
            // This runs last, after Bind may have changed CurrentEntryKey, so the up/down state
            // matches the entry shown.
            EnablePrevNextButtons();
        }

        public override void EnableToolbarButtons()
        {
            EnablePrevNextButtons();
        }

        private void SetMenus(Valraria.Data.Campaign campaign)
        {
            // Without a campaign there is no key to put into the client scripts, so the properties
            // and print buttons keep their previous scripts.
            if (campaign == null) return;

            // The key is URL-encoded into the query string; the dialog opens at 300 by 380, and
            // "return false" stops the button from posting back.
            btnProps.OnClickMethod = String.Format("openDialog('CampaignProperties.aspx?key={0}', 300, 380); return false;", Server.UrlEncode(campaign.Key));
            // The typeof guard calls doPrinting only if the page defines it.
            btnPrint.OnClickMethod = "if( typeof(doPrinting) != 'undefined') doPrinting ('" + Server.UrlEncode(campaign.Key) + "');return false;";


            // The base dialog adjusts the print button after its click script has been assigned.
            base.DisablePrintButtonJSMethod(btnPrint);
            SetSpellButton();
        }

        private void Bind()
        {
            // A "refresh" event argument re-reads the current entry before the query string is
            // checked, so a key in the query string still takes precedence.
            if (Request["__EVENTARGUMENT"] == "refresh")
            {
                CurrentEntry = this.ReadEntry(CurrentEntryKey);
                this.Content.RefreshContent();
            }
            if (Request["key"] != null && Request["key"] != "")
            {
                // Any key in the query string opens the dialog in DISPLAY mode unless mode=edit is
                // given.
                this.Mode = Web.UI.MaxTabbedDialogMode.DISPLAY; //assume it as disp
                if (Request["mode"] == "edit")
                {
                    this.Mode = Web.UI.MaxTabbedDialogMode.ADD; //edit mode will be assumed as Add with a call to CloneCurrentEntry
                }
                CurrentEntryKey = Request["key"];
                CurrentEntry = this.ReadEntry(CurrentEntryKey);
            }

            //bind dropdown menu
            string showAs = "";

            // The appointment command gets the current key and an empty showAs value; if
            // createAppt returns false, the click stops there. This line needs CurrentEntry to be
            // set by the refresh branch, the key branch or earlier state.
            ddCreateAppt.OnClickMethod = String.Format("if ( !createAppt('{0}','{1}') ) return false;", Server.UrlEncode(this.CurrentEntry.Key), showAs);

        }

        protected override bool OnActionClick(Web.UI.ActionsFooter.MaxActionEventArgs args)
        {
            switch (args.ActionButton)
            {
                // Close is handled before the base action runs; a dirty dialog passes "1" to
                // closeDialog, a clean one passes nothing.
                case Web.UI.ActionsFooter.MaxActionEnum.CLOSE:
                    {
                        if (!this.Dirty)
                        {
                            jscript.closeDialog(this);
                        }
                        else
                        {
                            jscript.closeDialog(this, "1");
                        }
                        break;
                    }
            }

            // The base class carries out the action itself and reports whether it succeeded.
            bool success = base.OnActionClick(args);


            if (Web.UI.ActionsFooter.MaxActionEnum.SAVE == args.ActionButton)
            {
                // A failed save disables the controls and returns at once, which skips the content
                // refresh, the footer mode switch and the spell button update below.
                if (!success)
                {
                    this.DisableControls();
                    return false;
                }
                else  //read back the saved version of campaign
                {
                    // The entry is re-read after a successful save or an add, so later steps see
                    // the stored version of the campaign.
                    CurrentEntry = this.ReadEntry(CurrentEntryKey);
                }
            }
            else if (args.ActionButton == Web.UI.ActionsFooter.MaxActionEnum.ADD)
            {
                CurrentEntry = this.ReadEntry(CurrentEntryKey);
            }

            // These actions change what the tabs show, so the content is reloaded and the footer
            // switches mode; Close and Delete skip this step.
            if ((args.ActionButton == Web.UI.ActionsFooter.MaxActionEnum.CANCEL)
                || (args.ActionButton == Web.UI.ActionsFooter.MaxActionEnum.ADD)
                || (args.ActionButton == Web.UI.ActionsFooter.MaxActionEnum.DOWNLOAD)
                || (args.ActionButton == Web.UI.ActionsFooter.MaxActionEnum.SAVE))
            {
                Content.RefreshContent();
                ActionsFooter.SwitchMode();
            }

            SetSpellButton();

            return success;
        }

        private System.Collections.ArrayList GetKeys()
        {
            // The key list comes from the grid data provider registered under "campaigns", so
            // navigation follows the order of the campaign grid.
            CampaignGridDataProvider dp = (CampaignGridDataProvider)Web.UI.MaxGrid.MaxGrid2DataServer.FindDataProvider(this, "campaigns");
            if (dp != null)
            {
                return dp.AllKeys;
            }
            // An empty list stands in for a missing provider, so callers only need to check Count.
            return new System.Collections.ArrayList();
        }

        void btnUp_Click(object sender, EventArgs e)
        {
            System.Collections.ArrayList keys = this.GetKeys();

            if (keys.Count == 0)
                return;

            string prev = "";
            int counter = 0;

            // Walks the list and remembers the previous key. For keys [A,B,C] with B current, prev
            // is A when B is reached, so A becomes current. When the current key is first, or not
            // in the list, the key stays the same.
            foreach (string key in keys)
            {
                if (key == this.CurrentEntryKey)
                {
                    if (prev == "")
                        break;
                    else
                    {
                        this.CurrentEntryKey = prev;
                        break;
                    }
                }
                prev = key;
                counter++;
            }

            // Strategy tab session data is cleared before the entry changes, so it is not carried
            // over from the previous campaign.
            global::Valraria.Employee.Dialogs.TabbedDialogs.Tabs.StrategySession.Clear(this);
            CurrentEntry = this.ReadEntry(CurrentEntryKey);
            this.EnablePrevNextButtons();
            Content.RefreshContent();
        }

        void btnDn_Click(object sender, EventArgs e)
        {
            System.Collections.ArrayList keys = this.GetKeys();

            if (keys.Count == 0)
                return;

            int counter = 0;
            // For keys [A,B,C] with B current, counter is 1 at the match and 2 < 3, so C becomes
            // current. With C current, counter+1 is 3, so the loop stops and the key stays.
            foreach (string key in keys)
            {
                if (key == this.CurrentEntryKey)
                {
                    if (counter + 1 >= keys.Count)
                        break;
                    else
                    {
                        this.CurrentEntryKey = keys[counter + 1] as string;
                        break;
                    }
                }
                counter++;
            }

            // This runs the same reset-and-reload sequence as btnUp_Click after the key moves
            // forward.
            global::Valraria.Employee.Dialogs.TabbedDialogs.Tabs.StrategySession.Clear(this);
            CurrentEntry = this.ReadEntry(CurrentEntryKey);
            this.EnablePrevNextButtons();
            Content.RefreshContent();
        }

        private void EnablePrevNextButtons()
        {
            System.Collections.ArrayList keys = this.GetKeys();
            // Both buttons start disabled; they are enabled only when the current key is found in
            // the grid list outside ADD mode.
            btnUp.Disabled = btnDn.Disabled = true;

            if (keys == null)
            {
                return;
            }
            if (keys.Count > 0)
            {
                if (Mode != Web.UI.MaxTabbedDialogMode.ADD)
                {
                    foreach (string key in keys)
                    {
                        if (key == this.CurrentEntryKey)
                        {
                            // At the ends of the list one button stays disabled: with keys
                            // [A,B,C], A disables Up only, and C disables Down only. A list of one
                            // key disables both.
                            btnUp.Disabled = (this.CurrentEntryKey == keys[0] as string);
                            btnDn.Disabled = (this.CurrentEntryKey == keys[keys.Count - 1] as string);
                            break;
                        }
                    }
                }
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // This must come before SetInterfaceStrings, which uses the manager right away.
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

            SetInterfaceStrings();

            InitializeComponent();

            // We need to manually receive this exception.
            try
            {
                // The base initialization signals an expired session by throwing
                // SessionExpireException, which is caught here so the page can still render a
                // notice.
                base.OnInit(e);
            }
            catch (Web.SessionExpireException)
            {
                // The editor becomes read-only and the script's close confirmation is unbound, so
                // the user can leave without a prompt.
                UltimateEditor1.ReadOnly = true;
                panelExpiredSession.Visible = true;

                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "unbindConfirmClose",
                        "UnbindConfirmClose();", true);

                // Get the saved note text, if any.
                foreach (string postKey in Request.Form.AllKeys)
                {
                    // The editor's posted field is found by a case-insensitive suffix match. When
                    // found, its HTML is put back into the editor and the saved-note panel is
                    // shown, so the typed note can be copied.
                    if (postKey.ToUpper().EndsWith("ULTIMATEEDITOR1H"))
                    {
                        UltimateEditor1.EditorHtml = Request[postKey];
                        this.SavedNoteTextPanel.Visible = true; // Allow user to copy the entered note.

                        return; // exit.
                    }
                }

                return;
            }

            string appPath = Request.ApplicationPath + "/Dialogs/TabbedDialogs/Tabs/";
            string urlPath = Request.ApplicationPath + "/images/";
            // The left part of the toolbar holds print, spell check, properties and the Actions
            // dropdown, with separators between groups; the right part holds the up and down
            // buttons.
            Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_left_part>"));


            //print 
            btnPrint = new Valraria.Web.UI.MaxToolbarButton(urlPath + @"TabbedDialogs/btn_toolbar_print.png");
            btnPrint.DisabledImageUrl = urlPath + @"TabbedDialogs/btn_toolbar_print_disable.png";
            btnPrint.ID = "btnPrint";
            btnPrint.Tooltip = m_StrResMgr.GetString(-1, "GEN_DIALOG_PRINT_COLUMN_REPORT_TOOLTIP");
            Toolbar.Controls.Add(btnPrint);



            //spell check btn                   
            spell = base.InitSpellButton(m_StrResMgr.GetString(-1, "MSG_SpellCheck_Tooltip"));
            Toolbar.Controls.Add(spell);
            Toolbar.Controls.Add(new Web.UI.MaxToolbarSeparator());

            // After the base class enables the toolbar, Dialog_OnAfterEnableToolbar re-checks the
            // spell button.
            base.OnAfterEnableToolbar += new Valraria.Web.UI.MaxTabbedDialog.OnAfterEnableToolbarHandler(Dialog_OnAfterEnableToolbar);


            //prop
            btnProps = new Valraria.Web.UI.MaxToolbarButton(urlPath + @"TabbedDialogs/btn_toolbar_property.png");
            btnProps.DisabledImageUrl = urlPath + @"TabbedDialogs/btn_toolbar_property_disable.png";
            btnProps.Tooltip = m_StrResMgr.GetString(-1, "GEN_ABOOK_PROP_TOOLTIP");
            Toolbar.Controls.Add(btnProps);
            Toolbar.Controls.Add(new Web.UI.MaxToolbarSeparator());


            // drop down menu
            Web.UI.MaxToolbarDropdown dd = new Web.UI.MaxToolbarDropdown();
            dd.ImageUrl = urlPath + @"TabbedDialogs/btn_toolbar_action.png";
            dd.DisabledImageUrl = urlPath + @"TabbedDialogs/btn_toolbar_action_disable.png";
            dd.Text = "Actions";
            dd.ID = "dd_actions";
            // The Actions dropdown is hidden through client script when its command is clicked;
            // Bind later replaces this script with the createAppt call.
            string onClick = "HideMenu('" + dd.ID + "')";

            //schedule meeting
            ddCreateAppt = new Valraria.Web.UI.MaxToolbarDropdownCommand();
            ddCreateAppt.Text = m_StrResMgr.GetString(-1, "MNU_SCHE_MEETING");
            ddCreateAppt.Click += new System.EventHandler(ddCreateAppt_Click);
            ddCreateAppt.OnClickMethod = onClick;
            dd.Controls.Add(ddCreateAppt);

            dd.DownArrowImageUrl = urlPath + "ddm_downarrow.gif";
            Toolbar.Controls.Add(dd);
            Toolbar.Controls.Add(new LiteralControl("</div>"));

            // Previous / Next buttons
            Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_right_part>"));

            btnUp = new Valraria.Web.UI.MaxToolbarButton();
            btnUp.ImageUrl = urlPath + @"TabbedDialogs/btn_toolbar_up.png";
            btnUp.DisabledImageUrl = urlPath + @"TabbedDialogs/btn_toolbar_up_disabled.png";
            btnUp.Tooltip = m_StrResMgr.GetString(-1, "GEN_ABOOK_PREV_ENTRY");
            btnUp.Click += new EventHandler(btnUp_Click);

            btnDn = new Valraria.Web.UI.MaxToolbarButton();
            btnDn.ImageUrl = urlPath + @"TabbedDialogs/btn_toolbar_down.png";
            btnDn.DisabledImageUrl = urlPath + @"TabbedDialogs/btn_toolbar_down_disabled.png";
            btnDn.Tooltip = m_StrResMgr.GetString(-1, "GEN_ABOOK_NEXT_ENTRY");
            btnDn.Click += new EventHandler(btnDn_Click);

            Toolbar.Controls.Add(btnUp);
            Toolbar.Controls.Add(btnDn);

            Toolbar.Controls.Add(new LiteralControl("</div>"));


            User u = (User)Session["loggedInUser"];
            // The opportunity and customer service read rights of the logged-in user are passed
            // into the tab loader as access rights named "opp" and "cs".
            Valraria.Web.UI.WindowTabs.MaxWindowTabAccessRight[] directLinkDataTypes = {
                    new Valraria.Web.UI.WindowTabs.MaxWindowTabAccessRight("opp", u.Rights.OpportunityRead.Value),
                    new Valraria.Web.UI.WindowTabs.MaxWindowTabAccessRight("cs", u.Rights.CustomerServiceRead.Value)};
            mainTab = WindowTabs.LoadFromXML("cam", this.Request.PhysicalApplicationPath + @"/config/DialogTabs.xml", appPath, directLinkDataTypes);
            foreach (Valraria.Web.UI.WindowTabs.MaxWindowTab tab in WindowTabs.Controls)
            {
                // Tab captions are localized by ID: a tab with ID "notes" is looked up as
                // GEN_DLG_TAB_CAM_NOTES, and a null result keeps the text from the XML.
                string tabName = m_StrResMgr.GetString(-1, "GEN_DLG_TAB_CAM_" + tab.ID.ToUpper());
                if (tabName != null) tab.Text = tabName;
            }

            // Only the "notes" and "docs" values select a tab here; other values leave the default
            // selection.
            if (Request["tab"] == "notes")
                WindowTabs.SelectedTabID = "notes";
            if (Request["tab"] == "docs")
                WindowTabs.SelectedTabID = "docs";
        }
        protected override void OnWindowTabClick()
        {
            base.OnWindowTabClick();
        }

        private void InitializeComponent()
        {
        }

        void btnPrint_Click(object sender, System.EventArgs e)
        {
            this.Content.RefreshContent();
            // The content is refreshed first, then a startup script opens the print view as a 740
            // by 540 modal window for the URL-encoded current key.
            Page.RegisterStartupScript("", "<script>window.showModalDialog(\"CampaignPrintView.aspx?key=" + Server.UrlEncode(this.CurrentEntry.Key) + "\",window,\"dialogWidth:740px;dialogHeight:540px;\");</script>");
        }

        void btnProps_Click(object sender, System.EventArgs e)
        {
            this.Content.RefreshContent();
        }

        void ddCreateAppt_Click(object sender, System.EventArgs e)
        {
            this.Content.RefreshContent();
        }

        void Dialog_OnAfterEnableToolbar(bool doEnable)
        {
            // The spell button is re-checked only in ADD mode on the tab whose text is exactly
            // "Notes"; the doEnable flag is not consulted.
            if (this.Mode == Web.UI.MaxTabbedDialogMode.ADD
                && ( (this.CurrentTab.Text.CompareTo("Notes") == 0)))
            {
                SetSpellButton();
            }

        }

        private void SetSpellButton()
        {            
            // The spell check applies to the Notes tab, found by its text, or to any tab whose
            // content URL contains CampaignBasicInfo.ascx, and even there it is enabled only in
            // ADD mode.
            if ((this.CurrentTab.Text.CompareTo("Notes") == 0)
                            || (this.CurrentTab.ContentUrl.IndexOf("CampaignBasicInfo.ascx")>-1))
            {
                if (this.Mode == Web.UI.MaxTabbedDialogMode.ADD)
                {
                    this.EnableSpellButton(true);
                }
                else
                {
                    this.EnableSpellButton(false);
                }
            }
            else
            {
                this.EnableSpellButton(false);
            }
        }

        private void WindowTabs_TabClick(object sender, string NewContentUrl)
        {
            // Switching tabs changes which content is shown, so the spell button state is
            // evaluated again.
            SetSpellButton();
        }
    }
}
