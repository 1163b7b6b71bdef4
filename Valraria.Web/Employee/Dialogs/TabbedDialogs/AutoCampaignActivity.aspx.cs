using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Valraria;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Web.UI.WindowTabs;
using Valraria.Administrator;


public partial class Dialogs_TabbedDialogs_AutoCampaignActivity : MaxTabbedDialog
{
    const string DialogId = "autocampact";

    // Buttons used to page through a list of campaign activities
    protected MaxToolbarButton m_BtnUp,   // Previous campaign activity button
                               m_BtnDown; // Next campaign activity button

    MaxWindowTab m_MainTab;
    private AddressBookMaster m_AbMaster;
    private string m_LoginString;
    private User m_CurrentUser;
    private StrResourceMgr m_StrResMgr;

    /// <summary>
    /// This method is used to set the state of the Up and Down buttons.
    /// </summary>
    void SetUpDownButtonState(List<string> keyList)
    {
        // if campaign activity key is not set, disabled both buttons
        // likewise, if there is only one campaign activity, disabled the buttons
        if(string.IsNullOrEmpty(base.CurrentEntryKey) || keyList.Count <= 1)
            this.m_BtnDown.Disabled = this.m_BtnUp.Disabled = true;

        /*
         * If a campaign activity key is set, determine its
         * index in the key list, and toggle the up/down button state
         * if they are at the beginning or end of the list.
         */
        else
        {
            // if the campaign activity key is the first one in the list, disable the 'Up' button.
            int index = keyList.IndexOf(base.CurrentEntryKey);
            // With a key that is not in the list, index is -1, so both buttons stay enabled.
            if(index == 0)
                this.m_BtnUp.Disabled = true;
            else
                this.m_BtnUp.Disabled = false;

            // if the campaign activity key is the last one in the list, disable the 'Down' button.
            if (index == keyList.Count - 1)
                this.m_BtnDown.Disabled = true;
            else
                this.m_BtnDown.Disabled = false;
        }
    }

    /// <summary>
    /// Event handler for the 'Previous' button click event.
    /// </summary>
    void BtnUp_Click(object sender, EventArgs e)
    {
        // get the campaign activity key list
        List<string> keyList = this.GetCampaignActivityKeyList();
        int index = keyList.IndexOf(base.CurrentEntryKey);

        // A key missing from the list gives -1, so Previous does nothing in that case; it also
        // does nothing on the first activity.
        if(index > 0)
        {
            // set the CurrentEntryKey to the previous item's key value
            base.CurrentEntryKey = keyList[index - 1];

            // set the up/down button state
            SetUpDownButtonState(keyList);

            this.Content.RefreshContent();
        }
    }

    /// <summary>
    /// Event handler for the 'Next' button click event.
    /// </summary>
    void BtnDown_Click(object sender, EventArgs e)
    {
        // get the campaign activity key list
        List<string> keyList = this.GetCampaignActivityKeyList();
        // IndexOf returns -1 when the current key is not in the list; index + 1 is then 0, so Next
        // jumps to the first activity.
        int index = keyList.IndexOf(base.CurrentEntryKey);

        if(index < keyList.Count - 1)
        {
            // set the CurrentEntryKey to the next item's key value
            base.CurrentEntryKey = keyList[index + 1];

            // set the up/down button state
            SetUpDownButtonState(keyList);

            this.Content.RefreshContent();
        }
    }

    /// <summary>
    /// Returns a list of campaign activity keys. This is used in paging through campaign 
    /// activities in the AutoCampaignActivity aspx dialog.
    /// </summary>
    /// <returns>List of campaign activities keys</returns>
    List<string> GetCampaignActivityKeyList()
    {
        // get campaign activity key from QueryString
        List<string> keyList = new List<string>();
        // The list is always built from the key the dialog was opened with, not from
        // CurrentEntryKey, so paging keeps the campaign of the original entry.
        string key = Request.QueryString["key"];

        if (!string.IsNullOrEmpty(key))
        {
            // get campaign access reference
            CampaignAccess campAccess = this.m_AbMaster.CreateCampaignAccess(this.m_LoginString);

            // Read current campaign activity
            AutoCampaignActivity campActivity = campAccess.ReadAutomatedCampaignActivity(key);
            if (campActivity != null)
            {
                // Get related campaign activity list
                AutoCampaignActivityList campActivityList = campAccess.ReadAutomatedCampaignActivityList(campActivity.AutoCampaignTemplate);

                // extract campaign activity keys and add to keyList
                foreach (AutoCampaignActivity activity in campActivityList)
                    keyList.Add(activity.Key);
            }
        }
        // Empty when the query string has no key or the activity cannot be read, which leaves both
        // paging buttons disabled.
        return keyList;
    }

    protected override void OnInit(System.EventArgs e)
    {
        try
        {
            // The mode is set before base.OnInit so the base dialog initialises in view/update
            // mode.
            Mode = MaxTabbedDialogMode.ViewUpdate;
            base.OnInit(e);

            this.ActionsFooter.CssClass = "campactft";
        }
        catch (SessionExpireException)
        {
            // When the session has expired, the session-based members below are never set and the
            // toolbar and tabs are not built.
            return;
        }

        // The login string is needed to create campaign access when building the key list.
        this.m_LoginString = Valraria.Employee.UserAccess.CheckLogin(this.Page);
        this.m_AbMaster = Session["maxAb"] as AddressBookMaster;
        this.m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        this.m_CurrentUser = (User)Session["loggedInUser"];

        // Start with a left part div.
        Toolbar.Controls.Add(new LiteralControl("<div class='toolbar_left_part' style='width:70%;vertical-align:middle'>"));
        this.spell = this.InitSpellButton(this.m_StrResMgr.GetString(-1, "MSG_SpellCheck_Tooltip"));
        this.Toolbar.Controls.Add(this.spell);
        Toolbar.Controls.Add(new LiteralControl("</div>"));

        string root = Request.ApplicationPath + @"/images/";

        // Begin the right part div
        Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_right_part>"));

        // Add the Up arrow button.
        m_BtnUp = new MaxToolbarButton();
        m_BtnUp.ImageUrl = root + "TabbedDialogs/btn_toolbar_up.gif";
        m_BtnUp.DisabledImageUrl = root + "TabbedDialogs/btn_toolbar_up_disabled.gif";
        m_BtnUp.Tooltip = this.m_StrResMgr.GetString(-1, "GEN_CS_PREV_ENTRY");
        m_BtnUp.Click += new EventHandler(BtnUp_Click);
        Toolbar.Controls.Add(m_BtnUp);

        // Add the down arrow button.
        m_BtnDown = new MaxToolbarButton();
        m_BtnDown.ImageUrl = root + "TabbedDialogs/btn_toolbar_down.gif";
        m_BtnDown.DisabledImageUrl = root + "TabbedDialogs/btn_toolbar_down_disabled.gif";
        m_BtnDown.Tooltip = this.m_StrResMgr.GetString(-1, "GEN_CS_NEXT_ENTRY");
        Toolbar.Controls.Add(m_BtnDown);
        // The handler is attached after the button is added to the toolbar, unlike the Up button;
        // both are wired during OnInit so that postback click events reach them.
        m_BtnDown.Click += new EventHandler(BtnDown_Click);

        Toolbar.Controls.Add(new LiteralControl("</div>"));

        // Create the tab widget
        this.m_MainTab = WindowTabs.LoadFromXML(DialogId, Request.PhysicalApplicationPath + "/config/DialogTabs.xml"
             , Request.ApplicationPath + "/Dialogs/TabbedDialogs/Tabs/"
             , (MaxWindowTabAccessRight[])null);

        // Tabs whose resource lookup returns null keep the text loaded from the XML configuration.
        foreach (MaxWindowTab control in this.WindowTabs.Controls)
        {
            // Resource names are formed from the tab ID in upper case, for example a tab "general"
            // uses GEN_DLG_TAB_ACAMP_ACT_GENERAL.
            string tabText = this.m_StrResMgr.GetString(-1, "GEN_DLG_TAB_ACAMP_ACT_" + control.ID.ToUpper());
            if (tabText != null)
            {
                control.Text = tabText;
            }
        }
    }

    /// <summary>
    /// Returning false tells the base dialog not to clear the grid data providers.
    /// </summary>
    protected override bool OnBeforeClearGridDataProviders()
    {
        return false;
    }

    protected override bool OnActionClick(Valraria.Web.UI.ActionsFooter.MaxActionEventArgs args)
    {
        base.OnActionClick(args);

        // The result of the content's action decides what the click returns, not the base handler.
        return this.Content.DoAction(args.ActionButton);
    }

    protected override void OnWindowTabClick()
    {
        base.OnWindowTabClick();

        // The footer mode is switched again each time another tab is chosen.
        this.ActionsFooter.SwitchMode();
    }

    private void Content_ContentUpdate(object sender, EventArgs e)
    {
        this.ActionsFooter.SwitchMode();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (this.m_StrResMgr == null)
            return;

        this.ActionsFooter.setOKBtnText(this.m_StrResMgr.GetString(-1, "GEN_DIALOG_OK"));
        this.ActionsFooter.SetCloseBtnText(this.m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE"));

        // To support fake submits
        Response.Write(SessionVars.ClientIDDeclaration(hidFakePostbackCmd));
        Response.Write(SessionVars.ClientIDDeclaration(hidFakePostbackParams));

        // if the dialog is being loaded by a post back operation, do not set the keys. 
        // otherwise, the current entry will always be the 1st campaign activity key.
        if(!this.IsPostBack)
            base.CurrentEntryKey = Request.QueryString["key"];
    }

    /// <summary>
    /// This method is used to get the Paging Toolbar buttons to the proper state.
    /// </summary>
    public override void EnableToolbarButtons()
    {
        // Called by the base dialog; this makes a new data read for the key list each time.
        this.SetUpDownButtonState(this.GetCampaignActivityKeyList());
    }
}
