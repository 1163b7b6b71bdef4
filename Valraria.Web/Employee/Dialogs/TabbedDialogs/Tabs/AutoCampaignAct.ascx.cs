/*
 * Code-behind for one tab of a tabbed dialog that adds or edits a single print, fax or email
 * activity of an automated campaign. Page_Load runs on every request: it reloads the session
 * objects and sets all localized labels. On a first load it also calls GUI_Init and
 * RefreshContent, which choose add or modify mode and fill the General tab and, for email, the
 * address, attachment and landing-URL tabs. On postbacks, hidden fields carry the chosen message
 * body key, a template key to clone and a client-driven command that adds attachments to the list.
 * DoAction validates the form when OK is pressed, copies the fields into a new or loaded activity,
 * inserts or updates it through m_CampaignAccess and then closes the dialog.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Administrator;

/// <summary>
/// RefreshContent and DoAction override members of MaxContentControl. TabDialog supplies the
/// current entry key, the spell checker and the close and dirty state used throughout.
/// </summary>
public class Dialogs_TabbedDialogs_Tabs_AutoCampaignAct : Valraria.Web.UI.MaxContentControl
{
    /// <summary>
    /// The page framework binds these fields by ID to the controls declared in the .ascx markup.
    /// </summary>
    protected PlaceHolder phScript;
    protected Button btnSubTabGeneral;
    protected Button btnSubTabEmailAddrs;
    protected Button btnSubTabAttachments;
    protected Button btnSubTabLandingUrls;
    protected Label lblGenName;
    protected TextBox txtGenName;
    protected Label lblGenDesc;
    protected TextBox txtGenDesc;
    protected Label lblGenSub;
    protected DropDownList ddlGenPrn;
    protected TextBox txtGenSub;
    protected Button btnSubjectMergeField;
    protected Label lblGenStartDate;
    protected Valraria.Web.UI.MaxDatePicker txtStartDate;
    protected TextBox txtGenDelayStart;
    protected Label lblGenDelayStartDesc;
    protected Label lblGenStartTime;
    protected Valraria.Web.UI.MaxCombo2 mcbStartTime;
    protected Label lblGenMsgBodyTitle;
    protected Label lblGenMsgName;
    /// <summary>
    /// This is the key of an existing message body used by the activity. GeneralTab_Init sets it in
    /// modify mode, client script can change it, and Page_Load re-reads the posted value.
    /// </summary>
    protected HiddenField hdfGenMsgKey;
    /// <summary>
    /// This is the key of a message body template to clone. When it is non-empty, its name is
    /// shown, and DoAction applies the clone after the insert or update.
    /// </summary>
    protected HiddenField hdfGenMsgKeyTemplateToClone;
    /// <summary>
    /// Page_Load passes this button's client ID to script and registers postback script for it, so
    /// client code can force a postback.
    /// </summary>
    protected Button hidPostBackNow;
    protected TextBox txtGenMsgName;
    /// <summary>
    /// GUI_Init wires the click to the onMoreButtonClick client function; the button value comes
    /// from resources.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputSubmit MoreButton;
    protected Label lblGenLoggingTitle;
    protected CheckBox ckGenLogSuccessNotes;
    protected CheckBox ckGenLogUnSuccessNotes;
    protected View vueGeneral;
    protected System.Web.UI.WebControls.Image imgEmInfo;
    protected Label lblEmInfo;
    protected Label lblEmFromTitle;
    protected Label lblEmFromName;
    protected TextBox txtEmFromName;
    protected Label lblEmFromEmail;
    protected TextBox txtEmFromEmail;
    protected Label lblEmReplyTitle;
    protected Label lblEmReplyName;
    protected TextBox txtEmReplyName;
    protected Label lblEmReplyEmail;
    protected TextBox txtEmReplyEmail;
    protected Label lblEmCcTitle;
    protected Label lblEmCcName;
    protected TextBox txtEmCcName;
    protected Label lblEmCcEmail;
    protected TextBox txtEmCcEmail;
    protected RadioButton rdEmCcIncAll;
    protected RadioButton rdEmCcIncFirst;
    protected Label lblEmBccTitle;
    protected Label lblEmBccEmail;
    protected TextBox txtEmBccEmail;
    protected RadioButton rdEmBccIncAll;
    protected RadioButton rdEmBccIncFirst;
    protected View vueEmailAddrs;
    protected Label lblAttaTitle;
    protected ListBox lstAttaAttachments;
    protected Button btnAttaAdd;
    protected Button btnAttaRemove;
    protected Button btnAttaDownload;
    protected View vueAttachments;
    protected Label lblUrlTitle;
    protected Label lblUrlPage;
    protected TextBox txtUrlPage;
    protected Label lblUrlPage1;
    protected TextBox txtUrlPage1;
    protected Label lblUrlPage2;
    protected TextBox txtUrlPage2;
    protected Label lblUrlPage3;
    protected TextBox txtUrlPage3;
    protected Label lblUrlPage4;
    protected TextBox txtUrlPage4;
    protected View vueLandingURLs;
    protected MultiView mtvActivity;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divMain;

    /// <summary>
    /// These fields are protected so the .ascx markup, which derives from this class, can reference
    /// them. CustomString_GeneralTab fills them on every load.
    /// </summary>
    protected string interfaceStringMessageMoreModify = "";
    protected string interfaceStringMessageMoreNew = "";
    protected string interfaceStringMessageMoreSave = "";
    /// <summary>
    /// This shadows the inherited Profile with a typed cast of Context.Profile.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    /// <summary>
    /// This shadows ApplicationInstance with a cast to the application class.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    /// <summary>
    /// This is read from session at the start of every Page_Load, before any label or message text
    /// is built.
    /// </summary>
    private StrResourceMgr m_StrResMgr;

    /// <summary>
    /// IsSessionValid refills these session-derived fields on each request. All data reads and
    /// writes go through m_CampaignAccess, so it must be set before RefreshContent, DoAction or any
    /// button handler runs.
    /// </summary>
    private AddressBookMaster m_AbMaster;
    private string m_LoginString;
    private User m_CurrentUser;
    /// <summary>
    /// This is a page-level hidden field found by the ID hidPageLoadMessage. Every validation
    /// failure, configuration warning and exception message is handed to the page through its
    /// Value.
    /// </summary>
    private System.Web.UI.WebControls.HiddenField m_HidPageLoadMsg;
    private CampaignAccess m_CampaignAccess;

    /// <summary>
    /// Returns the campaign that owns the activity, looked up by the parentKey query value and
    /// cached in session. Because the entry is removed on any non-postback load, each newly opened
    /// dialog fetches afresh, while its postbacks reuse the cached object. If the lookup yields a
    /// null or empty list, the result is null.
    /// </summary>
    private AutomatedCampaign CurrentCampaign
    {
        get
        {
            if (!IsPostBack)
            {
                Session.Remove("_CurrentCampaignInActPage_");
            }

            if (Session["_CurrentCampaignInActPage_"] == null)
            {
                CampaignList list = m_CampaignAccess.ReadList(MxSearchString.MakeKEY(Request.QueryString["parentKey"]));
                if (list != null && list.Count > 0)
                {
                    // Only the first campaign of the list is kept.
                    Session["_CurrentCampaignInActPage_"] = (AutomatedCampaign)list[0];
                    return (AutomatedCampaign)Session["_CurrentCampaignInActPage_"];
                }
            }
            return (AutomatedCampaign)Session["_CurrentCampaignInActPage_"];
        }
    }

    /// <summary>
    /// When no campaign was found this falls back to LifeEvent. That lets the rest of the page use
    /// the delay-in-days inputs without touching CurrentCampaign.
    /// </summary>
    private CampaignType CurrentCampaignType
    {
        get { return (CurrentCampaign == null) ? CampaignType.LifeEvent : (CampaignType)CurrentCampaign.Type.Value; }
    }

    /// <summary>
    /// A MultiView makes only its active view visible, so this must run after SetActiveView to
    /// highlight the matching button.
    /// </summary>
    private void SetSubTabStatus()
    {
        this.btnSubTabGeneral.CssClass = (vueGeneral.Visible) ? "subTabSelected" : "subTab";
        this.btnSubTabEmailAddrs.CssClass = (vueEmailAddrs.Visible) ? "subTabSelected" : "subTab";
        this.btnSubTabAttachments.CssClass = (vueAttachments.Visible) ? "subTabSelected" : "subTab";
        this.btnSubTabLandingUrls.CssClass = (vueLandingURLs.Visible) ? "subTabSelected" : "subTab";
    }

    /// <summary>
    /// Runs on every load. A LifeEvent campaign expresses the activity start as a delay in days, so
    /// the date picker is hidden. Any other campaign uses an absolute start date, so the delay box
    /// and its description are hidden instead.
    /// </summary>
    private void CustomString_GeneralTab()
    {
        btnSubTabGeneral.Text = m_StrResMgr.GetString(-1, "FLD_CA_ACT_TABNAME_GEN");
        lblGenName.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CA_ACT_GEN_NAME");
        lblGenDesc.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CA_ACT_GEN_DESC");

        if (CurrentCampaignType == CampaignType.LifeEvent)
        {
            lblGenStartDate.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CA_ACT_GEN_DELAYSTART");
            lblGenDelayStartDesc.Text = m_StrResMgr.GetString(-1, "FLD_CA_ACT_GEN_DELAYSTART_DESC");
            txtStartDate.Visible = false;
        }
        else
        {
            lblGenStartDate.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CA_ACT_GEN_STARTDATE");
            lblGenDelayStartDesc.Visible = txtGenDelayStart.Visible = false;
        }
        lblGenStartTime.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CA_ACT_GEN_STARTTIME");

        lblGenMsgBodyTitle.Text = m_StrResMgr.GetString(-1, "FLD_CA_ACT_GEN_MSG_TITLE");
        lblGenMsgName.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CA_ACT_GEN_MSG_NAME");

        lblGenLoggingTitle.Text = m_StrResMgr.GetString(-1, "FLD_CA_ACT_GEN_LOG_TITLE");
        ckGenLogSuccessNotes.Text = m_StrResMgr.GetString(-1, "FLD_CA_ACT_GEN_LOG_SUCC");
        ckGenLogUnSuccessNotes.Text = m_StrResMgr.GetString(-1, "FLD_CA_ACT_GEN_LOG_FAIL");

        // The resource text is HTML-decoded so entities in it show as characters on the input
        // button.
        MoreButton.Value = Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_CA_MESSAGE_MORE_BUTTON"));
        interfaceStringMessageMoreModify = m_StrResMgr.GetString(-1, "GEN_CA_MESSAGE_MORE_MODIFY");
        interfaceStringMessageMoreNew = m_StrResMgr.GetString(-1, "GEN_CA_MESSAGE_MORE_NEW");
        interfaceStringMessageMoreSave = m_StrResMgr.GetString(-1, "GEN_CA_MESSAGE_MORE_SAVE");
    }

    private void CustomString_EmailAddrsTab()
    {
        btnSubTabEmailAddrs.Text = m_StrResMgr.GetString(-1, "FLD_CA_ACT_TABNAME_EMAILADDR");

        lblEmInfo.Text = m_StrResMgr.GetString(-1, "MSG_CA_ACT_EMAIL_INFO");

        lblEmFromTitle.Text = m_StrResMgr.GetString(-1, "FLD_CA_ACT_EMAIL_FROM_TITLE");
        lblEmFromEmail.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CA_ACT_EMAIL_FROM_EMAIL");
        lblEmFromName.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CA_ACT_EMAIL_FROM_NAME");

        lblEmReplyTitle.Text = m_StrResMgr.GetString(-1, "FLD_CA_ACT_EMAIL_REPLY_TITLE");
        lblEmReplyName.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CA_ACT_EMAIL_REPLY_NAME");
        lblEmReplyEmail.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CA_ACT_EMAIL_REPLY_EMAIL");

        lblEmCcTitle.Text = m_StrResMgr.GetString(-1, "FLD_CA_ACT_EMAIL_CC_TITLE");
        lblEmCcName.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CA_ACT_EMAIL_CC_NAME");
        lblEmCcEmail.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CA_ACT_EMAIL_CC_EMAIL");
        rdEmCcIncAll.Text = m_StrResMgr.GetString(-1, "FLD_CA_ACT_EMAIL_CC_INCALL");
        rdEmCcIncFirst.Text = m_StrResMgr.GetString(-1, "FLD_CA_ACT_EMAIL_CC_INCFIRST");

        lblEmBccTitle.Text = m_StrResMgr.GetString(-1, "FLD_CA_ACT_EMAIL_BCC_TITLE");
        lblEmBccEmail.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CA_ACT_EMAIL_BCC_EMAIL");
        rdEmBccIncAll.Text = m_StrResMgr.GetString(-1, "FLD_CA_ACT_EMAIL_BCC_INCALL");
        rdEmBccIncFirst.Text = m_StrResMgr.GetString(-1, "FLD_CA_ACT_EMAIL_BCC_INCFIRST");
    }

    private void CustomString_AttachmentsTab()
    {
        btnSubTabAttachments.Text = m_StrResMgr.GetString(-1, "FLD_CA_ACT_TABNAME_ATTAS");

        lblAttaTitle.Text = m_StrResMgr.GetString(-1, "FLD_CA_ACT_ATTA_TITLE");
        btnAttaAdd.Text = m_StrResMgr.GetString(-1, "GEN_CA_ACT_ATTA_ADD");
        btnAttaRemove.Text = m_StrResMgr.GetString(-1, "GEN_CA_ACT_ATTA_REMOVE");
        btnAttaDownload.Text = m_StrResMgr.GetString(-1, "GEN_CA_ACT_ATTA_DOWNLOAD");
    }

    private void CustomString_LandingUrlsTab()
    {
        btnSubTabLandingUrls.Text = m_StrResMgr.GetString(-1, "FLD_CA_ACT_TABNAME_URLS");

        lblUrlTitle.Text = m_StrResMgr.GetString(-1, "FLD_CA_ACT_URL_TITLE");
        lblUrlPage.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CA_ACT_URL_LP");
        lblUrlPage1.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CA_ACT_URL_LP1");
        lblUrlPage2.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CA_ACT_URL_LP2");
        lblUrlPage3.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CA_ACT_URL_LP3");
        lblUrlPage4.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CA_ACT_URL_LP4");
    }

    /// <summary>
    /// Runs only on the first load. A new AutoCampaignEmailActivity is the source of the field
    /// length limits, so each text box caps input at its data field's MaximumCharacters. This
    /// includes the subject, address and URL fields, which only email activities save.
    /// </summary>
    private void GUI_Init()
    {
        AutoCampaignEmailActivity act = new AutoCampaignEmailActivity();

        txtGenName.MaxLength = act.Name.MaximumCharacters;
        txtGenDesc.MaxLength = act.Description.MaximumCharacters;
        txtGenSub.MaxLength = act.Subject.MaximumCharacters;

        txtEmFromName.MaxLength = act.SenderName.MaximumCharacters;
        txtEmFromEmail.MaxLength = act.SenderAddress.MaximumCharacters;

        txtEmReplyName.MaxLength = act.ReplyToName.MaximumCharacters;
        txtEmReplyEmail.MaxLength = act.ReplyToAddress.MaximumCharacters;

        txtEmCcName.MaxLength = act.CcName.MaximumCharacters;
        txtEmCcEmail.MaxLength = act.CcAddress.MaximumCharacters;
        txtEmBccEmail.MaxLength = act.BccAddress.MaximumCharacters;

        txtUrlPage.MaxLength = act.RedirectionURL.MaximumCharacters;
        txtUrlPage1.MaxLength = act.RedirectionURL1.MaximumCharacters;
        txtUrlPage2.MaxLength = act.RedirectionURL2.MaximumCharacters;
        txtUrlPage3.MaxLength = act.RedirectionURL3.MaximumCharacters;
        txtUrlPage4.MaxLength = act.RedirectionURL4.MaximumCharacters;
        
        MaxData.RestrictInputForInteger(txtGenDelayStart, false);
        MoreButton.Attributes["onclick"] = "return onMoreButtonClick(this);";
    }

    /// <summary>
    /// Reloads the login, address book, user and campaign access from session. Any exception counts
    /// as an expired session, including the null dereference when maxAb is missing. In that case a
    /// script sets window.returnValue to 'sessionexpired' and closes the dialog, and Page_Load
    /// stops early.
    /// </summary>
    private bool IsSessionValid()
    {
        try
        {
            m_LoginString = Valraria.Employee.UserAccess.CheckLogin(Page);
            m_AbMaster = Session["maxAb"] as AddressBookMaster;
            m_CurrentUser = Session["loggedInUser"] as User;
            m_CampaignAccess = m_AbMaster.CreateCampaignAccess(m_LoginString);
            return true;
        }
        catch
        {
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "SessionExpired", "window.returnValue='sessionexpired'; window.close();", true);
            return false;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Internet Explorer 7 and later get 499px; every other browser gets 501px.
        string divSpellWidth = "499px";
        if (Request.Browser.Browser == "IE" && Request.Browser.MajorVersion >= 7)
        {
            divSpellWidth = "499px";
        }
        else
        {
            divSpellWidth = "501px";
        }

        divMain.Style["width"] = divSpellWidth;

        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        // Everything below needs the session objects, so nothing else runs once the session check
        // fails.
        if (IsSessionValid() == false)
        {
            return;
        }

        // This call is made for its effect of registering the postback script for hidPostBackNow;
        // the returned reference string is discarded.
        Page.ClientScript.GetPostBackEventReference(this.hidPostBackNow, "");
        // The client IDs of the postback button and both key fields are published as script
        // variables. Client code can then set a message body or template key and post back.
        Page.ClientScript.RegisterClientScriptBlock(Page.GetType(), "hidPostbackVar",
                "var hidPostBackNow=\"" + this.hidPostBackNow.ClientID +
                "\";\nvar hdfGenMsgKeyTemplateToClone=\"" + this.hdfGenMsgKeyTemplateToClone.ClientID +
                "\";\nvar hdfGenMsgKey=\"" + this.hdfGenMsgKey.ClientID +
                "\";\n", true);

        // Response.Write here emits the declaration directly into the response ahead of the
        // rendered page.
        Response.Write(SessionVars.ClientIDDeclaration(lstAttaAttachments));

        m_HidPageLoadMsg = (System.Web.UI.WebControls.HiddenField)(Page.FindControl("hidPageLoadMessage"));

        CustomString_GeneralTab();
        CustomString_EmailAddrsTab();
        CustomString_AttachmentsTab();
        CustomString_LandingUrlsTab();

        if (!IsPostBack)
        {
            // RefreshContent must run before the spell setup, because GeneralTab_Init decides
            // whether the subject box is visible.
            GUI_Init();
            RefreshContent();
            TabDialog.EnableSpellButton(true);
            // The subject box is checked only when it is visible, which is the email case.
            if (txtGenSub.Visible)
            {
                Karamasoft.WebControls.UltimateSpell.UltimateSpell spell = TabDialog.spell;
                spell.ControlIdsToCheck = txtGenName.ClientID + "," + txtGenSub.ClientID + "," + txtGenDesc.ClientID;
            }
            else
            {
                TabDialog.spell.ControlIdsToCheck = txtGenName.ClientID + "," + txtGenDesc.ClientID;
            }
        }
        else
        {
            // Client script fills these two page-level fields and then posts back. The only
            // command handled is addemailattachment, whose parameter has the form "value|text".
            // Both fields are cleared afterwards so the command does not run again on a later
            // postback.
            System.Web.UI.WebControls.HiddenField fakePostbackCmd = (System.Web.UI.WebControls.HiddenField)Page.FindControl("hidFakePostbackCmd");
            System.Web.UI.WebControls.HiddenField fakePostbackCmdParams = (System.Web.UI.WebControls.HiddenField)Page.FindControl("hidFakePostbackParams");
            switch (fakePostbackCmd.Value.ToLower())
            {
                case "addemailattachment":
                    btnAttaAdd_Click(btnAttaAdd, fakePostbackCmdParams.Value);
                    break;
            }
            fakePostbackCmdParams.Value = fakePostbackCmd.Value = "";
        }

        string messageBodyNameString = "";

        // When the request carries the field by its UniqueID, that posted value replaces the
        // field's current value.
        if (Page.Request[hdfGenMsgKeyTemplateToClone.UniqueID] != null)
            hdfGenMsgKeyTemplateToClone.Value = Page.Request[hdfGenMsgKeyTemplateToClone.UniqueID].ToString();

        // The template name is found by scanning the full template list and comparing keys. If
        // several templates match, the last one wins; if none matches, the name stays empty and
        // the code falls through to hdfGenMsgKey.
        if (0 < hdfGenMsgKeyTemplateToClone.Value.Length)
        {
            MessageBodyTemplateList MsgTempList = m_CampaignAccess.ReadMessageBodyTemplateList();

            foreach (MessageBodyTemplate msgTemp in MsgTempList)
            {
                if (msgTemp.Key.CompareTo(hdfGenMsgKeyTemplateToClone.Value) == 0)
                    messageBodyNameString = msgTemp.Name.Value;
            }
        }

        // A template name takes precedence over the current body. For example, with an empty
        // template key and hdfGenMsgKey "K", the body for "K" is read and its name is shown.
        if (0 == messageBodyNameString.Length)
        {
            if (null != Page.Request[hdfGenMsgKey.UniqueID])
                hdfGenMsgKey.Value = Page.Request[hdfGenMsgKey.UniqueID].ToString();

            if (0 < hdfGenMsgKey.Value.Length)
            {
                MessageBodyItem msgBody = m_CampaignAccess.GetCampaignActivityMessageBody(hdfGenMsgKey.Value);
                messageBodyNameString = msgBody.Name.Value;
            }
        }

        // On a first load in modify mode, GeneralTab_Init has just set hdfGenMsgKey, so this
        // rewrites the same body's name it already put here.
        txtGenMsgName.Text = messageBodyNameString;
    }

    /// <summary>
    /// Fills the General tab for the given activity type; act and msgBody are null in add mode.
    /// Email shows the subject box and its merge-field button. Print and fax show the printer
    /// drop-down and reuse the subject label for it.
    /// </summary>
    private void GeneralTab_Init(MarketingPlanActivityType actType, AutoCampaignActivity act, MessageBodyItem msgBody)
    {
        if (actType == MarketingPlanActivityType.Email)
        {
            lblGenSub.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CA_ACT_GEN_EMAILSUB");
            txtGenSub.Visible = true;
            btnSubjectMergeField.Visible = true;
            btnSubjectMergeField.Attributes["onclick"] = "return OnSubjectMergeField('" + txtGenSub.ClientID + "')";
            ddlGenPrn.Visible = false;
        }
        else
        {
            lblGenSub.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CA_ACT_GEN_USEPRN");
            txtGenSub.Visible = false;
            btnSubjectMergeField.Visible = false;
            ddlGenPrn.Visible = true;
            // The activity's stored printer is added first. This ensures the value exists in the
            // list before SelectedValue is assigned further down, which would otherwise throw.
            if (act != null)
            {
                if (act.TypeId == MarketingPlanActivityType.Fax)
                    ddlGenPrn.Items.Add(((AutoCampaignFaxActivity)act).Printer.Value);
                else
                    ddlGenPrn.Items.Add(((AutoCampaignPrintActivity)act).Printer.Value);
            }
        }

        // Builds 48 entries 30 minutes apart in "h:mm:ss tt" format, from 12:00:00 AM through
        // 11:30:00 PM; only the time of day is shown.
        DateTime baseTime = Convert.ToDateTime("1999-01-01 00:00:00");
        for (int idx = 0; idx < 48; idx++)
        {
            mcbStartTime.Items.Add(baseTime.ToString("h:mm:ss tt"));
            baseTime = baseTime.AddMinutes(30);
        }

        // Print and fax device names come from the comma-separated CAMPAIGN_PRINTFAX_DEVICES
        // setting, with empty entries dropped. If the setting is empty, a warning goes to the page
        // message field instead.
        if (actType != MarketingPlanActivityType.Email)
        {
            GlobalAccess globAccess = new GlobalAccess();
            string faxPrinters = globAccess.GetMaConfigString("", "Global Settings", "CAMPAIGN_PRINTFAX_DEVICES");
            if (!string.IsNullOrEmpty(faxPrinters))
            {
                string[] printers = faxPrinters.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string p in printers)
                {
                    ddlGenPrn.Items.Add(p);
                }
            }
            else
            {
                m_HidPageLoadMsg.Value = m_StrResMgr.GetString(-1, "MSG_CA_ACT_PRNFAX_UNINIT");
            }
        }

        // In add mode a LifeEvent activity defaults to a delay of 0 days, and any other activity
        // defaults to the campaign's start date. CurrentCampaign is non-null in that second
        // branch, because CurrentCampaignType returns LifeEvent whenever it is null.
        if (act == null)    // add mode
        {
            if (CurrentCampaignType == CampaignType.LifeEvent)
            {
                txtGenDelayStart.Text = "0";
            }
            else
            {
                txtStartDate.Text = CurrentCampaign.StartDate.Value;
            }
            return;
        }

        // modify mode, fill in attributes
        txtGenName.Text = act.Name.Value;
        txtGenDesc.Text = act.Description.Value;

        if (CurrentCampaignType == CampaignType.LifeEvent)
        {
            txtGenDelayStart.Text = act.NumberOfDaysToDelayStart.Value.ToString();
        }
        else
        {
            // For dated campaigns the stored delay is turned back into a date: campaign start day
            // D plus a delay of 5 shows D+5, formatted with MxDatePattern.
            txtStartDate.Text = Convert.ToDateTime(CurrentCampaign.StartDate.Value)
                .AddDays(act.NumberOfDaysToDelayStart.Value)
                .ToString(MxDateTime.MxDatePattern);
        }
        // The stored time uses the same "h:mm:ss tt" format as the combo items, so it lines up
        // with one of them.
        mcbStartTime.Text = Convert.ToDateTime(act.StartTime.TimeValue).ToString("h:mm:ss tt");

        txtGenMsgName.Text = msgBody.Name.Value;
        hdfGenMsgKey.Value = msgBody.Key;
        ckGenLogSuccessNotes.Checked = act.LogSuccessfulActivity.Value;
        ckGenLogUnSuccessNotes.Checked = act.LogUnsuccessfulActivity.Value;

        // The subject or printer is read through the concrete subclass chosen by the activity
        // type.
        if (actType == MarketingPlanActivityType.Email)
            txtGenSub.Text = ((AutoCampaignEmailActivity)act).Subject.Value;
        else if (act.TypeId == MarketingPlanActivityType.Fax)
            ddlGenPrn.SelectedValue = ((AutoCampaignFaxActivity)act).Printer.Value;
        else
            ddlGenPrn.SelectedValue = ((AutoCampaignPrintActivity)act).Printer.Value;
    }

    /// <summary>
    /// In add mode nothing is filled and neither radio button is checked by this method. In modify
    /// mode each Include flag checks exactly one of its two radio buttons.
    /// </summary>
    private void AddressTab_Init(AutoCampaignEmailActivity act)
    {
        if (act == null)
        {
            return;
        }

        txtEmFromName.Text = act.SenderName.Value;
        txtEmFromEmail.Text = act.SenderAddress.Value;

        txtEmReplyName.Text = act.ReplyToName.Value;
        txtEmReplyEmail.Text = act.ReplyToAddress.Value;

        txtEmCcName.Text = act.CcName.Value;
        txtEmCcEmail.Text = act.CcAddress.Value;
        if (act.IncludeInAllCcEmails.Value)
        {
            rdEmCcIncAll.Checked = true;
        }
        else
        {
            rdEmCcIncFirst.Checked = true;
        }

        txtEmBccEmail.Text = act.BccAddress.Value;
        if (act.IncludeInAllBccEmails.Value)
        {
            rdEmBccIncAll.Checked = true;
        }
        else
        {
            rdEmBccIncFirst.Checked = true;
        }
    }

    private void AttachmentTab_Init(AutoCampaignEmailActivity act)
    {
        // The add button's client handler receives the current entry key, which is empty in add
        // mode.
        this.btnAttaAdd.Attributes["onclick"] = string.Format(
            "return OnAttachmentAdd_Click('{0}')", TabDialog.CurrentEntryKey);

        if (act == null)
        {
            btnAttaDownload.Enabled = btnAttaRemove.Enabled = false;
            return;
        }

        // Embedded attachments are skipped. Each listed item shows the attachment's name and
        // carries its key as the value.
        AutoCampaignEmailAttachmentList attaList = m_CampaignAccess.ReadAutomatedCampaignEmailAttachmentList(act.Key);
        foreach (AutoCampaignEmailAttachment atta in attaList)
        {
            if (atta.IsEmbedded)
            {
                continue;
            }

            lstAttaAttachments.Items.Add(new System.Web.UI.WebControls.ListItem(atta.Name.Value, atta.Key));
        }

        // Download and remove are enabled only when at least one attachment is listed, and the
        // first one is then preselected.
        btnAttaDownload.Enabled = btnAttaRemove.Enabled = (0 != lstAttaAttachments.Items.Count);
        if (btnAttaDownload.Enabled)
        {
            lstAttaAttachments.Items[0].Selected = true;
        }
    }

    /// <summary>
    /// Copies the five landing URLs of an email activity; in add mode the boxes stay empty.
    /// </summary>
    private void PageUrlTab_Init(AutoCampaignEmailActivity act)
    {
        if (act == null)
        {
            return;
        }

        txtUrlPage.Text = act.RedirectionURL.Value;
        txtUrlPage1.Text = act.RedirectionURL1.Value;
        txtUrlPage2.Text = act.RedirectionURL2.Value;
        txtUrlPage3.Text = act.RedirectionURL3.Value;
        txtUrlPage4.Text = act.RedirectionURL4.Value;
    }

    protected void btnSubTabGeneral_Click(object sender, EventArgs e)
    {
        mtvActivity.SetActiveView(vueGeneral);
        SetSubTabStatus();
        // Spell checking is enabled only on the General view, which holds the checked text boxes;
        // the other three sub tabs turn it off.
        TabDialog.EnableSpellButton(true);
    }

    protected void btnSubTabEmailAddrs_Click(object sender, EventArgs e)
    {
        mtvActivity.SetActiveView(vueEmailAddrs);
        SetSubTabStatus();
        TabDialog.EnableSpellButton(false);
    }

    protected void btnSubTabAttachments_Click(object sender, EventArgs e)
    {
        mtvActivity.SetActiveView(vueAttachments);
        SetSubTabStatus();
        TabDialog.EnableSpellButton(false);
    }

    protected void btnSubTabLandingUrls_Click(object sender, EventArgs e)
    {
        mtvActivity.SetActiveView(vueLandingURLs);
        SetSubTabStatus();
        TabDialog.EnableSpellButton(false);
    }

    /// <summary>
    /// Chooses add mode when TabDialog.CurrentEntryKey is empty. In add mode the type is taken from
    /// the Type query value (PRINT, FAX or EMAIL, in any case), and any other value keeps the Print
    /// default. Modify mode reads the activity and its message body, and the type comes from the
    /// activity. The page title becomes the Add or Modify string followed by the type string and
    /// the Activity string, then each tab is initialized.
    /// </summary>
    public override void RefreshContent()
    {
        base.RefreshContent();
        MarketingPlanActivityType actType = MarketingPlanActivityType.Print;
        bool isNewMode;
        AutoCampaignActivity act = null;
        MessageBodyItem msgBody = null;

        if (string.IsNullOrEmpty(TabDialog.CurrentEntryKey)) // add mode
        {
            string typeStr = Request.QueryString["Type"];
            switch (typeStr.ToUpper())
            {
                case ("PRINT"):
                    actType = MarketingPlanActivityType.Print;
                    break;
                case ("FAX"):
                    actType = MarketingPlanActivityType.Fax;
                    break;
                case ("EMAIL"):
                    actType = MarketingPlanActivityType.Email;
                    break;
            }
            isNewMode = true;
        }
        else     // modify mode
        {
            act = m_CampaignAccess.ReadAutomatedCampaignActivity(TabDialog.CurrentEntryKey);
            msgBody = m_CampaignAccess.GetCampaignActivityMessageBody(act.MessageBody);
            actType = act.TypeId;
            isNewMode = false;
        }

        Page.Title = isNewMode ? m_StrResMgr.GetString(-1, "GEN_Add") : m_StrResMgr.GetString(-1, "GEN_Modify");
        string sActType = "";
        switch (actType)
        {
            case MarketingPlanActivityType.Email:
                sActType = m_StrResMgr.GetString(-1, "GEN_Email");
                // Only email activities show the address, attachment and landing-URL sub tabs.
                btnSubTabEmailAddrs.Visible = btnSubTabAttachments.Visible = btnSubTabLandingUrls.Visible = true;
                break;
            case MarketingPlanActivityType.Print:
                sActType = m_StrResMgr.GetString(-1, "GEN_Print");
                btnSubTabEmailAddrs.Visible = btnSubTabAttachments.Visible = btnSubTabLandingUrls.Visible = false;
                break;
            case MarketingPlanActivityType.Fax:
                sActType = m_StrResMgr.GetString(-1, "GEN_Fax");
                btnSubTabEmailAddrs.Visible = btnSubTabAttachments.Visible = btnSubTabLandingUrls.Visible = false;
                lblGenSub.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CA_ACT_GEN_USEPRN");
                break;
        }
        Page.Title += string.Format(" {0} {1}", sActType, m_StrResMgr.GetString(-1, "GEN_Activity"));

        GeneralTab_Init(actType, act, msgBody);

        if (actType == MarketingPlanActivityType.Email)
        {
            // act is null in add mode, so every email tab initializer receives null and leaves its
            // fields empty.
            AutoCampaignEmailActivity emailAct = act == null ? null : (AutoCampaignEmailActivity)act;
            AddressTab_Init(emailAct);
            AttachmentTab_Init(emailAct);
            PageUrlTab_Init(emailAct);
        }
    }

    /// <summary>
    /// When the action is MaxActionOk, this builds or loads the activity and validates fields in
    /// order: name, start, time, message body, then printer or subject, then email names and
    /// addresses. The first failure puts a message in the page field, focuses the control, shows
    /// its view and returns false without saving. On success it inserts or updates the activity,
    /// applies any template clone and copies attachments for new email activities. Any exception
    /// ends with its message shown and a return of false.
    /// </summary>
    public override bool DoAction(Valraria.Web.UI.ActionsFooter.MaxActionEnum Action)
    {
        bool isAddMode;
        try
        {
            if (Action == Valraria.Web.UI.ActionsFooter.MaxActionEnum.MaxActionOk)
            {
                AutoCampaignActivity activity = null;

                // Here a non-empty Type query value signals add mode; otherwise the activity is
                // read by the current entry key.
                if (!string.IsNullOrEmpty(Request.QueryString["Type"]))
                {
                    switch (Request.QueryString["Type"].ToUpper())
                    {
                        case ("PRINT"):
                            activity = new AutoCampaignPrintActivity();
                            break;
                        case ("FAX"):
                            activity = new AutoCampaignFaxActivity();
                            break;
                        case ("EMAIL"):
                            activity = new AutoCampaignEmailActivity();
                            break;
                    }

                    activity.AutoCampaignTemplate = Request.QueryString["template"];
                    if (activity == null)
                    {
                        throw new Exception("The type of campaign activity cannot be determined.");
                    }
                    isAddMode = true;
                }
                else
                {
                    activity = m_CampaignAccess.ReadAutomatedCampaignActivity(TabDialog.CurrentEntryKey);
                    if (activity == null)
                    {
                        throw new Exception("The campaign activity does not exist.");
                    }
                    isAddMode = false;
                }

                // General
                if (txtGenName.Text.Trim() == "")
                {
                    m_HidPageLoadMsg.Value = string.Format(
                        m_StrResMgr.GetString(-1, "MSG_RequiredField"),
                        m_StrResMgr.GetString(-1, "FLD_CA_ACT_GEN_NAME"));
                    txtGenName.Focus();
                    mtvActivity.SetActiveView(vueGeneral);
                    return (false);
                }
                activity.Name.Value = txtGenName.Text.Trim();
                activity.Description.Value = txtGenDesc.Text.Trim();

                // Convert.ToInt32 throws on empty, non-numeric or out-of-range text, and each of
                // those is reported as a missing delay.
                if (CurrentCampaignType == CampaignType.LifeEvent)
                {
                    try
                    {
                        activity.NumberOfDaysToDelayStart.Value = Convert.ToInt32(txtGenDelayStart.Text.Trim());
                    }
                    catch
                    {
                        m_HidPageLoadMsg.Value = string.Format(
                        m_StrResMgr.GetString(-1, "MSG_RequiredField"),
                        m_StrResMgr.GetString(-1, "FLD_CA_ACT_GEN_DELAYSTART"));
                        txtGenDelayStart.Focus();
                        mtvActivity.SetActiveView(vueGeneral);
                        return (false);
                    }
                }
                else
                {
                    // For dated campaigns the delay is the whole-day difference between the picked
                    // date and the campaign start; a date 10 days after the start gives 10. The
                    // past-date check runs only when this differs from the stored delay, so an
                    // unchanged date that has already passed is still accepted. A rejected date
                    // resets the picker to today.
                    DateTime actStartDay = Convert.ToDateTime(txtStartDate.Text);
                    TimeSpan ts = actStartDay.Subtract(Convert.ToDateTime(CurrentCampaign.StartDate.Value));
                    int newNumberOfDaysToDelayStart = ts.Days;
                    if (newNumberOfDaysToDelayStart != activity.NumberOfDaysToDelayStart.Value) // changed
                    {
                        DateTime today = System.DateTime.Now;
                        DateTime campStart = Convert.ToDateTime(CurrentCampaign.StartDate.Value);
                        if (actStartDay.Date < today.Date)    // in the past
                        {
                            m_HidPageLoadMsg.Value = m_StrResMgr.GetString(-1, "MSG_CA_ACT_INVALID_STARTDATE");
                            txtStartDate.Text = DateTime.Now.Date.ToString(MxDateTime.MxDatePattern);
                            txtStartDate.Focus();
                            mtvActivity.SetActiveView(vueGeneral);
                            return (false);
                        }
                    }
                    activity.NumberOfDaysToDelayStart.Value =
                        Convert.ToDateTime(txtStartDate.Text).Subtract(Convert.ToDateTime(CurrentCampaign.StartDate.Value)).Days;
                }

                try
                {
                    // The combo text is stored with a fixed date prefix. If the assignment throws,
                    // the start time is reported as a missing required field.
                    activity.StartTime.Value = "1900-01-01 " + mcbStartTime.Text;
                }
                catch
                {
                    m_HidPageLoadMsg.Value = string.Format(
                        m_StrResMgr.GetString(-1, "MSG_RequiredField"),
                        m_StrResMgr.GetString(-1, "FLD_CA_ACT_GEN_STARTTIME"));
                    mcbStartTime.Focus();
                    mtvActivity.SetActiveView(vueGeneral);
                    return (false);
                }

                // A message body is required, either as an existing key or as a template to clone.
                // When only a template is chosen, MessageBody is not set here and is attached
                // after saving instead.
                if (hdfGenMsgKey.Value.Length == 0 && hdfGenMsgKeyTemplateToClone.Value.Length == 0)
                {
                    m_HidPageLoadMsg.Value = m_StrResMgr.GetString(-1, "GEN_CAMPAIGN_ACTIVITY_MESSAGE_BODY_REQUIRED");
                    mtvActivity.SetActiveView(vueGeneral);
                    return (false);
                }
                if (hdfGenMsgKey.Value != "")
                    activity.MessageBody = hdfGenMsgKey.Value;

                activity.LogSuccessfulActivity.Value = ckGenLogSuccessNotes.Checked;
                activity.LogUnsuccessfulActivity.Value = ckGenLogUnSuccessNotes.Checked;

                // required fields: subject/print name
                if (activity.TypeId == MarketingPlanActivityType.Fax || activity.TypeId == MarketingPlanActivityType.Print)
                {
                    if (activity.TypeId == MarketingPlanActivityType.Print)
                        ((AutoCampaignPrintActivity)activity).Printer.Value = ddlGenPrn.SelectedValue;
                    else
                        ((AutoCampaignFaxActivity)activity).Printer.Value = ddlGenPrn.SelectedValue;

                    if (string.IsNullOrEmpty(ddlGenPrn.SelectedValue))
                    {
                        ddlGenPrn.Focus();
                        m_HidPageLoadMsg.Value = string.Format(
                        m_StrResMgr.GetString(-1, "MSG_RequiredField"),
                        m_StrResMgr.GetString(-1, "FLD_CA_ACT_GEN_USEPRN"));
                        mtvActivity.SetActiveView(vueGeneral);
                        return (false);
                    }
                }
                else   // Email
                {
                    if (txtGenSub.Text.Trim() == "")
                    {
                        txtGenSub.Focus();
                        m_HidPageLoadMsg.Value = string.Format(
                            m_StrResMgr.GetString(-1, "MSG_RequiredField"),
                            m_StrResMgr.GetString(-1, "FLD_CA_ACT_GEN_EMAILSUB"));
                        mtvActivity.SetActiveView(vueGeneral);
                        return (false);
                    }

                    // A display name without an address is rejected for From, Reply-To and CC. BCC
                    // has no name box.
                    if (txtEmFromName.Text.Trim() != "" && txtEmFromEmail.Text.Trim() == "")
                    {
                        txtEmFromEmail.Focus();
                        m_HidPageLoadMsg.Value = m_StrResMgr.GetString(-1, "MSG_CA_ACT_NEED_EMAIL");
                        mtvActivity.SetActiveView(vueEmailAddrs);
                        return (false);
                    }
                    if (txtEmReplyName.Text.Trim() != "" && txtEmReplyEmail.Text.Trim() == "")
                    {
                        txtEmReplyEmail.Focus();
                        m_HidPageLoadMsg.Value = m_StrResMgr.GetString(-1, "MSG_CA_ACT_NEED_EMAIL");
                        mtvActivity.SetActiveView(vueEmailAddrs);
                        return (false);
                    }
                    if (txtEmCcName.Text.Trim() != "" && txtEmCcEmail.Text.Trim() == "")
                    {
                        txtEmCcEmail.Focus();
                        m_HidPageLoadMsg.Value = m_StrResMgr.GetString(-1, "MSG_CA_ACT_NEED_EMAIL");
                        mtvActivity.SetActiveView(vueEmailAddrs);
                        return (false);
                    }

                    if (txtEmFromEmail.Text.Trim() != "")
                    {
                        string[] addresses = txtEmFromEmail.Text.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string address in addresses)
                        {
                            if (!Email.IsValidEmailAddress(address, true))
                            {
                                txtEmFromEmail.Focus();
                                m_HidPageLoadMsg.Value = m_StrResMgr.GetString(-1, "MSG_InvalidEmailAddress");
                                mtvActivity.SetActiveView(vueEmailAddrs);
                                return (false);
                            }
                        }
                    }
                    if (txtEmReplyEmail.Text.Trim() != "")
                    {
                        string[] addresses = txtEmReplyEmail.Text.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string address in addresses)
                        {
                            if (!Email.IsValidEmailAddress(address, true))
                            {
                                txtEmReplyEmail.Focus();
                                m_HidPageLoadMsg.Value = m_StrResMgr.GetString(-1, "MSG_InvalidEmailAddress");
                                mtvActivity.SetActiveView(vueEmailAddrs);
                                return (false);
                            }
                        }
                    }
                    if (txtEmCcEmail.Text.Trim() != "")
                    {
                        string[] addresses = txtEmCcEmail.Text.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string address in addresses)
                        {
                            if (!Email.IsValidEmailAddress(address, true))
                            {
                                txtEmCcEmail.Focus();
                                m_HidPageLoadMsg.Value = m_StrResMgr.GetString(-1, "MSG_InvalidEmailAddress");
                                mtvActivity.SetActiveView(vueEmailAddrs);
                                return (false);
                            }
                        }
                    }
                    if (txtEmBccEmail.Text.Trim() != "")
                    {
                        string[] addresses = txtEmBccEmail.Text.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string address in addresses)
                        {
                            if (!Email.IsValidEmailAddress(address, true))
                            {
                                txtEmBccEmail.Focus();
                                m_HidPageLoadMsg.Value = m_StrResMgr.GetString(-1, "MSG_InvalidEmailAddress");
                                mtvActivity.SetActiveView(vueEmailAddrs);
                                return (false);
                            }
                        }
                    }

                    // The cast is valid because this branch handles only activities that are
                    // neither fax nor print. All values are saved trimmed, and the shown message
                    // body name is stored as TemplateName.
                    AutoCampaignEmailActivity emailAct = (AutoCampaignEmailActivity)activity;
                    emailAct.Subject.Value = txtGenSub.Text.Trim();

                    emailAct.SenderName.Value = txtEmFromName.Text.Trim();
                    emailAct.SenderAddress.Value = txtEmFromEmail.Text.Trim();

                    emailAct.ReplyToName.Value = txtEmReplyName.Text.Trim();
                    emailAct.ReplyToAddress.Value = txtEmReplyEmail.Text.Trim();

                    emailAct.CcName.Value = txtEmCcName.Text.Trim();
                    emailAct.CcAddress.Value = txtEmCcEmail.Text.Trim();
                    emailAct.IncludeInAllCcEmails.Value = rdEmCcIncAll.Checked;
                    emailAct.BccAddress.Value = txtEmBccEmail.Text.Trim();
                    emailAct.IncludeInAllBccEmails.Value = rdEmBccIncAll.Checked;

                    emailAct.RedirectionURL.Value = txtUrlPage.Text.Trim();
                    emailAct.RedirectionURL1.Value = txtUrlPage1.Text.Trim();
                    emailAct.RedirectionURL2.Value = txtUrlPage2.Text.Trim();
                    emailAct.RedirectionURL3.Value = txtUrlPage3.Text.Trim();
                    emailAct.RedirectionURL4.Value = txtUrlPage4.Text.Trim();

                    emailAct.TemplateName.Value = txtGenMsgName.Text.Trim();
                }

                // call db here
                if (isAddMode)
                {
                    // The new key is passed to NewlyAddedEntryManager for the page.
                    m_CampaignAccess.Insert(activity);
                    new NewlyAddedEntryManager(Page).AddKey(activity.Key);
                    // force new msg body
                    if (0 < hdfGenMsgKeyTemplateToClone.Value.Length)
                        m_CampaignAccess.SetCampaignActivityMessageBody(activity, hdfGenMsgKeyTemplateToClone.Value);
                    if (activity.TypeId == MarketingPlanActivityType.Email)
                    {
                        // In add mode each listed attachment's value names a file in the session
                        // temp folder's Campaign subfolder. Path.GetFileName drops any directory
                        // part of that value, and the file is attached to the new activity with
                        // its display name.
                        foreach (System.Web.UI.WebControls.ListItem atta in lstAttaAttachments.Items)
                        {
                            string tempFile = string.Format("{0}Campaign\\{1}", Valraria.Employee.SessionVars.GetTempFolder(Session, Page), Path.GetFileName(atta.Value));
                            m_CampaignAccess.AddEmailActivityAttachment(activity.Key, atta.Text, Path.GetExtension(atta.Text), atta.Text, tempFile, false);
                        }
                    }
                }
                else
                {
                    m_CampaignAccess.Update(activity);
                    // force new msg body
                    if (0 < hdfGenMsgKeyTemplateToClone.Value.Length)
                        m_CampaignAccess.SetCampaignActivityMessageBody(activity, hdfGenMsgKeyTemplateToClone.Value);
                }
                // Runs after both insert and update, for every activity type.
                m_CampaignAccess.FinalizeEmbeddedImages(activity);
            }

            // Reached for any action that was not stopped by validation, whether OK or not. The
            // dialog is marked dirty and closed before the base class handles the action.
            TabDialog.Dirty = true;
            TabDialog.Close();

            return (base.DoAction(Action));
        }
        catch (Exception ex)
        {
            m_HidPageLoadMsg.Value = ex.Message;
        }

        return (false);
    }

    /// <summary>
    /// Returns early when nothing is selected. Without a Type query value, the stored attachment is
    /// saved into the session temp Campaign folder under its display name, and " (1)", " (2)" and
    /// so on are inserted before the extension until the name is free; for example "report.pdf"
    /// becomes "report (1).pdf". With a Type query value, the list value already names a temp file,
    /// so only its URL is built.
    /// </summary>
    protected void btnAttaDownload_Click(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(lstAttaAttachments.SelectedValue))
        {
            return;
        }

        string file = null;
        string folder = string.Format("{0}Campaign", SessionVars.GetTempFolder(Session, Page));
        if (false == Directory.Exists(folder))
        {
            // The Campaign subfolder is created on demand before any file is written into it.
            Directory.CreateDirectory(folder);
        }
        if (string.IsNullOrEmpty(Request.QueryString["Type"])) // modify mode
        {
            file = folder + "\\" + Path.GetFileName(lstAttaAttachments.SelectedItem.Text);
            if (File.Exists(file))
            {
                int i = 1;
                while (true)
                {
                    file = string.Format("{0}\\{1} ({2}){3}",
                        folder,
                        Path.GetFileNameWithoutExtension(lstAttaAttachments.SelectedItem.Text),
                        i,
                        Path.GetExtension(lstAttaAttachments.SelectedItem.Text));
                    if (false == File.Exists(file))
                    {
                        break;
                    }
                    i++;
                }
            }

            m_CampaignAccess.SaveAsEmailActivityAttachment(lstAttaAttachments.SelectedValue, file);

            file = string.Format("{0}Campaign/{1}", SessionVars.GetTempUrl(Session, Page), Path.GetFileName(file));
        }
        else
        {
            file = string.Format("{0}Campaign/{1}", SessionVars.GetTempUrl(Session, Page), Path.GetFileName(lstAttaAttachments.SelectedItem.Value));
        }

        if (!string.IsNullOrEmpty(file))
        {
            string url = Request.ApplicationPath + "/Content/DownloadFile.aspx";
            // The file URL is URL-encoded, and apostrophes are encoded as %27 as well, because the
            // URL sits inside a single-quoted script string.
            url = string.Format("{0}?file={1}&force=yes", url, HttpUtility.UrlEncode(file).Replace("'", "%27"));
            // The download page opens in a window of the dialog's dialogArguments window, reusing
            // the window name docwindow.
            Page.ClientScript.RegisterClientScriptBlock(
                GetType(), "openDownload",
                    "var dwin = dialogArguments.window.open('" + url + "', 'docwindow'); if (dwin != null) dwin.focus();",
                    true);
        }
    }

    /// <summary>
    /// Unless the dialog was opened with a template query value, the attachment is deleted from
    /// storage right away rather than on OK. Selection then moves to the item that took the removed
    /// one's place, or to the new last item. For example, removing index 2 of 3 selects index 1,
    /// and removing index 0 of 3 selects the new index 0.
    /// </summary>
    protected void btnAttaRemove_Click(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(lstAttaAttachments.SelectedValue))
        {
            return;
        }

        int idx = lstAttaAttachments.SelectedIndex;
        if (string.IsNullOrEmpty(Request.QueryString["template"]))
        {
            m_CampaignAccess.RemoveEmailActivityAttachment(lstAttaAttachments.SelectedValue);
        }

        lstAttaAttachments.Items.Remove(lstAttaAttachments.SelectedItem);
        btnAttaDownload.Enabled = btnAttaRemove.Enabled = (0 != lstAttaAttachments.Items.Count);

        if (btnAttaDownload.Enabled)
        {
            if (idx == lstAttaAttachments.Items.Count)
            {
                lstAttaAttachments.SelectedIndex = lstAttaAttachments.Items.Count - 1;
            }
            else
            {
                lstAttaAttachments.SelectedIndex = idx;
            }
        }
    }

    /// <summary>
    /// This is called only from the fake postback command in Page_Load, with addedItem in the form
    /// "value|text". The first part becomes the item value and the second part its display text.
    /// Input with fewer than two non-empty parts throws when reading the second part. The new item
    /// is selected and the download and remove buttons are enabled.
    /// </summary>
    protected void btnAttaAdd_Click(object sender, string addedItem)
    {
        string[] tempAtta = addedItem.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        System.Web.UI.WebControls.ListItem newAtta = new System.Web.UI.WebControls.ListItem(tempAtta[1], tempAtta[0]);
        lstAttaAttachments.Items.Add(newAtta);
        lstAttaAttachments.SelectedIndex = lstAttaAttachments.Items.Count - 1;
        btnAttaRemove.Enabled = btnAttaDownload.Enabled = true;
    }
}
