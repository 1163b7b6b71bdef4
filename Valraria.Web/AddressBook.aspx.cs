/*
 * Sends a start-up data set to the browser for a session-bound ASP.NET page. Page_Load first
 * requires a logged-in user in session, then caches the session's string resource manager in
 * m_StrResMgr, which every Write helper reads, so that assignment must come before the helpers
 * run. Each helper registers its own script block that declares a JavaScript variable: headerData,
 * rightsData and sysMessage (the sysMessage banner comes from an XML file under config),
 * modulesData, tzData, plus the localized strings. Depending on session and configuration,
 * Page_Load also adds hidden fields, an ActiveX object tag and the mwdDisabled/dasDisabled flags.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using Valraria.Administrator;
using Valraria.Web;
using Valraria.Employee;
using Valraria.Portal.Shared;
using Valraria.Data;
using DivTag = Valraria.Employee.DivTag;

/// <summary>
/// Implementing IRequiresSessionState gives the page read-write session access, which Page_Load and
/// every helper below depend on.
/// </summary>
public class NewGUI_AddressBook_AddressBook : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Receives the ActiveX object tag only when Word, Outlook or advanced export integration is
    /// enabled; otherwise it renders nothing.
    /// </summary>
    protected System.Web.UI.WebControls.PlaceHolder ActiveXHolder;
    protected System.Web.UI.HtmlControls.HtmlImage Img1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    /// <summary>
    /// Set once per request in Page_Load from Session["StringResourceManager"]; if that entry is
    /// missing, every GetString call in the helpers throws NullReferenceException.
    /// </summary>
    private Valraria.Administrator.StrResourceMgr m_StrResMgr;
    /// <summary>
    /// Hides Page.Profile with a typed accessor; the cast throws InvalidCastException if the
    /// context profile is of another type.
    /// </summary>
    new protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile) this.Context.Profile;
        }
    }
    /// <summary>
    /// Typed accessor over the context's application instance; like Profile, the cast fails if the
    /// instance is not the generated global_asax type.
    /// </summary>
    new protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax) this.Context.ApplicationInstance;
        }
    }
    /// <summary>
    /// The helpers run in a fixed order, and RegisterClientScriptBlock emits blocks in registration
    /// order, so header, module, time-zone and string variables appear in the page in that
    /// sequence.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Every later step casts or dereferences session entries of the logged-in user, so nothing
        // may run without one.
        if (Session["loggedInUser"] == null)
        {
            //session has expired... redirect to a special start page
            Response.Redirect(ResolveUrl("~/SessionExpired.aspx"));
            // Stops the rest of Page_Load so no script blocks are built for an expired session.
            return;
        }
        // This must be assigned before the Write helpers below, because each of them reads labels
        // through m_StrResMgr.
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];        

        WriteHeaderData();
        WriteModulesData();
        WriteTimezoneReminder();
        WriteLocalStrings();

        // Any one of the three integrations is enough to emit the hidden fields, the init script
        // and the object tag.
        if (MaxData.WordIntegrationEnabled() || MaxData.OutlookIntegrationEnabled() || MaxData.IsAdvancedExportEnabled())
        {
            // Defaults to an empty string so the hidden field always exists; the "as" cast yields
            // null if the session holds a non-string value.
            string loginString = "";
            if (Session["loginString"] != null)
            {
                loginString = Session["loginString"] as string; 
            }
            Page.ClientScript.RegisterHiddenField("pageLoginString", loginString);
            // Gives client code the application's base address: scheme, "://", host with port,
            // then ApplicationPath, which is "/" at the site root and so adds a trailing slash
            // only there.
            Page.ClientScript.RegisterHiddenField("pageRequestURL", Request.Url.Scheme + "://" + Request.Url.Authority + Request.ApplicationPath);
            // Passing no addScriptTags argument means the literal must carry its own script tags;
            // it calls the client function pre_init as soon as the block is parsed.
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "__ACTIVEX_SCRIPT__", "<script type=\"text/javascript\">pre_init()</script>");

            // The 1px size keeps the control practically invisible; it is added as raw markup
            // through a LiteralControl.
            ActiveXHolder.Controls.Add(new LiteralControl("<object id=\"MaThinIEActiveX\" classid=\"clsid:DD3F0167-1D1A-4898-9F3C-56D726C1D7A0\" codebase=\"..\\MaThinIEActiveX.ocx#Version=11,0,2026,1623\" width=\"1px\" height=\"1px\"></object>"));
        }
        // The MyWorkDay flags are only written when the current module is mwd or das, compared
        // case-insensitively through ToUpper.
        if (Session["CurrentModule"] != null)
        {
            string currentModule = Session["CurrentModule"] as string;
            if (currentModule.ToUpper().Equals("MWD") || currentModule.ToUpper().Equals("DAS"))
            {
                // Settings are read per user through CurrentUser.Key, using the login string held
                // by the data access object.
                ValrariaDataAccess mda = new ValrariaDataAccess(this);
                Valraria.Data.ConfigSettingAccess settingAccess = mda.Master.CreateConfigSettingAccess(mda.LoginString);

                // The announcements/tasks area counts as enabled when either of its two settings
                // is on.
                bool isAnnouncementsTasksAndAppointmentsMWDEnabled = settingAccess.GetMyWorkDayShowAnnouncements(mda.CurrentUser.Key) ||
                                                                     settingAccess.GetMyWorkDayShowTasksAndAppointments(mda.CurrentUser.Key);
                // Both branches set the same client variable mwdDisabled under different keys, so
                // exactly one of them is registered; the typeof guard declares the variable if no
                // earlier script did and otherwise overwrites it.
                if (!isAnnouncementsTasksAndAppointmentsMWDEnabled)
                {
                    //register client side variable to disable MyWorkDay Announcements-Tasks-Appts
                    Page.ClientScript.RegisterClientScriptBlock(GetType(), "__MWD_DISABLED", "if(typeof(mwdDisabled) == 'undefined') { var mwdDisabled='true';} else {mwdDisabled='true';}", true);
                }
                else
                {
                    Page.ClientScript.RegisterClientScriptBlock(GetType(), "__MWD_ENABLED", "if(typeof(mwdDisabled) == 'undefined') { var mwdDisabled='false';} else {mwdDisabled='false';}", true);
                }

                // Dashboards use the same pattern with dasDisabled: "true" when the setting is
                // off, "false" when it is on.
                if (!settingAccess.GetMyWorkDayShowDashboards(mda.CurrentUser.Key))
                {
                    //register client side variable to disable MyWorkDay Dashboards
                    Page.ClientScript.RegisterClientScriptBlock(GetType(), "__DAS_DISABLED", "if(typeof(dasDisabled) == 'undefined') { var dasDisabled='true';} else {dasDisabled='true';}", true);
                }
                else
                {
                    Page.ClientScript.RegisterClientScriptBlock(GetType(), "__DAS_ENABLED", "if(typeof(dasDisabled) == 'undefined') { var dasDisabled='false';} else {dasDisabled='false';}", true);
                }
            }
        }
    }


    /// <summary>
    /// Builds three objects (header, rights, system message) and emits them together as one script
    /// block keyed "headerData".
    /// </summary>
    private void WriteHeaderData()
    {
        Valraria.Data.User luser;
        // Non-null here because Page_Load redirects when this session entry is missing.
        luser = (Valraria.Data.User)Session["loggedInUser"];

        // Display name and database name are HTML-encoded before they enter the JSON, because
        // client code may insert them as markup.
        string userName = Server.HtmlEncode(luser.DisplayName);
        string dbname = Server.HtmlEncode(Session["DBDisplayName"] as string);

        // Falls back to "mwd" when no module is stored in session.
        string module = "mwd";
        if (Session["CurrentModule"] != null)
        {
            module = Session["CurrentModule"] as string;
        }

        jsonObject jsonHeaderData = new jsonObject();

        jsonHeaderData.AddAttribute(new jsonAttribute("dbName", dbname));
        jsonHeaderData.AddAttribute(new jsonAttribute("userName", userName));
        // The second placeholder is filled with a literal "{0}" so the client can format it again.
        // Example: dbname "Sales" gives "Valraria Web Access [Sales]-[{0}]".
        jsonHeaderData.AddAttribute(new jsonAttribute("titleFormatString", string.Format("Valraria Web Access [{0}]-[{1}]", dbname, "{0}")));
        jsonHeaderData.AddAttribute(new jsonAttribute("currentModule", module));
        jsonHeaderData.AddAttribute(new jsonAttribute("logoutUrl", ResolveClientUrl("~/Default.aspx")));

        // May return null; both time-zone attributes then become empty strings instead of failing.
        TimeZoneHelper loginTimezoneHelper = TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");
        // The anchor markup is sent as a string value; only the time-zone display name inside it
        // is encoded.
        string timeZoneInfoText = string.Format("<a href=\"#\" onclick=\"openPreferences(); return false;\" runat=\"server\" id=\"lnkTimezoneInfo\">{0}</a>",
                                                      loginTimezoneHelper == null ? "" : Server.HtmlEncode(loginTimezoneHelper.TimeZoneInfo.DisplayName));
        jsonHeaderData.AddAttribute(new jsonAttribute("timeZoneInfo", timeZoneInfoText));
        jsonHeaderData.AddAttribute(new jsonAttribute("timeZoneOffsetforLoginUser", loginTimezoneHelper == null ? "" : loginTimezoneHelper.GetTimezoneScriptVariableForLoginUser().ToString()));
        // Each label is fetched by resource key through GetString with -1 as its first argument,
        // the same way throughout this class.
        jsonHeaderData.AddAttribute(new jsonAttribute("userNameLabel", m_StrResMgr.GetString(-1, "GEN_GREETING_CURR_USER")));
        jsonHeaderData.AddAttribute(new jsonAttribute("settingsButtonLabel", m_StrResMgr.GetString(-1, "GEN_PREFERENCESBUTTON")));
        jsonHeaderData.AddAttribute(new jsonAttribute("logoutButtonLabel", m_StrResMgr.GetString(-1, "GEN_LOGOUTBUTTON")));
        jsonHeaderData.AddAttribute(new jsonAttribute("helpButtonLabel", m_StrResMgr.GetString(-1, "GEN_HELPMENU")));
        jsonHeaderData.AddAttribute(new jsonAttribute("helpContentsMenuLabel", m_StrResMgr.GetString(-1, "GEN_HELPMENU_CONTENT")));
        jsonHeaderData.AddAttribute(new jsonAttribute("helpOnlineContentsMenuLabel", m_StrResMgr.GetString(-1, "GEN_HELPMENU_ONLINECONTENT")));
        jsonHeaderData.AddAttribute(new jsonAttribute("helpUsersGuideMenuLabel", m_StrResMgr.GetString(-1, "GEN_HELPMENU_USER_GUIDE")));
        jsonHeaderData.AddAttribute(new jsonAttribute("helpAboutMenuLabel", m_StrResMgr.GetString(-1, "GEN_HELPMENU_ABOUT")));
        // Uses the name/value overload of AddAttribute rather than a jsonAttribute instance.
        jsonHeaderData.AddAttribute("sessionId", Session.SessionID);

        jsonObject jsonUserRightData = new jsonObject();

        // Each right is copied into rightsData under a short client key, so renaming a key here
        // changes the name client scripts must read.
        jsonUserRightData.AddAttribute("globalEdit", luser.Rights.AllowGlobalEdit.Value);
        jsonUserRightData.AddAttribute("abRead", luser.Rights.AbEntryRead.Value);
        jsonUserRightData.AddAttribute("abInsert", luser.Rights.AbEntryInsert.Value);
        jsonUserRightData.AddAttribute("abModify", luser.Rights.AbEntryModify.Value);
        jsonUserRightData.AddAttribute("abDelete", luser.Rights.AbEntryDelete.Value);
        jsonUserRightData.AddAttribute("csRead", luser.Rights.CustomerServiceRead.Value);
        jsonUserRightData.AddAttribute("csInsert", luser.Rights.CustomerServiceInsert.Value);
        jsonUserRightData.AddAttribute("csModify", luser.Rights.CustomerServiceModify.Value);
        jsonUserRightData.AddAttribute("csDelete", luser.Rights.CustomerServiceDelete.Value);
        jsonUserRightData.AddAttribute("oppRead", luser.Rights.OpportunityRead.Value);
        jsonUserRightData.AddAttribute("oppInsert", luser.Rights.OpportunityInsert.Value);
        jsonUserRightData.AddAttribute("oppModify", luser.Rights.OpportunityModify.Value);
        jsonUserRightData.AddAttribute("oppDelete", luser.Rights.OpportunityDelete.Value);
        jsonUserRightData.AddAttribute("campRead", luser.Rights.CampaignRead.Value);
        jsonUserRightData.AddAttribute("campInsert", luser.Rights.CampaignInsert.Value);
        jsonUserRightData.AddAttribute("campModify", luser.Rights.CampaignModify.Value);
        jsonUserRightData.AddAttribute("campDelete", luser.Rights.CampaignDelete.Value);
        jsonUserRightData.AddAttribute("kbRead", luser.Rights.KnowledgeBaseRead.Value);
        jsonUserRightData.AddAttribute("kbInsert", luser.Rights.KnowledgeBaseInsert.Value);
        jsonUserRightData.AddAttribute("kbModify", luser.Rights.KnowledgeBaseModify.Value);
        jsonUserRightData.AddAttribute("kbDelete", luser.Rights.KnowledgeBaseDelete.Value);
        // The client key scheduleActionPlans comes from the ActionPlanLibRead right, not from a
        // right of the same name.
        jsonUserRightData.AddAttribute("scheduleActionPlans", luser.Rights.ActionPlanLibRead.Value);
        

        // Returns an empty object when no banner applies, so sysMessage is always declared on the
        // client.
        jsonObject jsonSysMessage = AddSystemMessageWhenConfigured();

        // The three declarations are concatenated into one string, so all three variables become
        // defined at the same point in the page.
        string jsonData = outputJsonObject("headerData", jsonHeaderData);
        jsonData += outputJsonObject("rightsData", jsonUserRightData);
        jsonData += outputJsonObject("sysMessage", jsonSysMessage);

        // addScriptTags is true, so the registered text is plain JavaScript without its own script
        // tags.
        Page.ClientScript.RegisterClientScriptBlock(GetType(), "headerData", jsonData, true);
    }

    /// <summary>
    /// Wraps a JSON object as a global declaration. Example: ("rightsData", json) gives "\nvar
    /// rightsData = {…};\n" with json.ToString() in the braces.
    /// </summary>
    private string outputJsonObject(string varName, jsonObject json)
    {
        return string.Format("\nvar {0} = {1};\n", varName, json.ToString());
    }

    /// <summary>
    /// Turns the icon bar table into a "modules" array and appends a fixed "panels" array, then
    /// emits both as modulesData.
    /// </summary>
    private void WriteModulesData()
    {
        jsonObject jsonData = new jsonObject();
        jsonArray jsonArr = new jsonArray("modules");

        // Each row is expected to supply id, title, image, visibleInIconBar, external and url
        // columns.
        DataTable dataTable = IconBarSections.GetIconBarSections(this.Page, true);

        // True only when the browser name, upper-cased, is exactly "IE"; any other name counts as
        // non-IE.
        bool isIEBrowser = (0 == this.Page.Request.Browser.Browser.ToString().ToUpperInvariant().CompareTo("IE"));
        foreach (DataRow row in dataTable.Rows)
        {
            // The "as string" casts yield null for non-string cells such as DBNull, and the checks
            // below treat null like a missing value.
            string id = row["id"] as string;
            string title = row["title"] as string;
            string image = row["image"] as string;
            string display = row["visibleInIconBar"] as string;
            string isExternalApp = row["external"] as string;
            string url = row["url"] as string;
            // A case-insensitive "Yes" becomes "true"; anything else, null included, becomes
            // "false".
            if (string.Compare(isExternalApp, "Yes", true) == 0)
                isExternalApp = "true";
            else
                isExternalApp = "false";
            // Null and empty URLs both end up as "" in the output.
            if (url != String.Empty && url != null)
            {
                try
                {
                    // An exception in this block (for example a null id reached on a non-IE
                    // external row) skips the whole row through the catch's continue. Only an
                    // external "REP" entry on a non-IE browser gets the "msgbox:" prefix plus a
                    // message in place of a link.
                    if (!isIEBrowser && isExternalApp.ToUpperInvariant().CompareTo("TRUE") == 0 && id.ToUpperInvariant().CompareTo("REP") == 0)
                        url = "msgbox:" + m_StrResMgr.GetString(-1, "MSG_REPORTER_NON_IE_BROWSER");
                    else
                    {
                        // Relative URLs from the table are resolved under the application's
                        // Content folder.
                        url = ResolveClientUrl("~\\Content\\" + url);
                    }
                }
                catch {continue;}
            }
            else
                url = "";

            // Same "Yes" test as for the external flag: any other value or null gives "false".
            if (string.Compare(display, "Yes", true) == 0)
            {
                display = "true";
            }
            else
            {
                display = "false";
            }

            jsonObject jsonModuleData = new jsonObject();
            // The localized title wins over the table title. Example: id "ab" looks up
            // "GEN_SHORTCUT_TITLE_AB".
            title = m_StrResMgr.GetString(-1, "GEN_SHORTCUT_TITLE_" + id.ToUpper());
            // Falls back to the table title only when the resource lookup returned null; if both
            // are missing, title stays null.
            if (title == null && row["title"] as string != "")
            {
                title = row["title"] as string;
            }
            // Check if MWD title has been overwritten in db
            if (id.Equals("mwd") && Session["OverwriteMyWorkDayTitle"] != null && !Session["OverwriteMyWorkDayTitle"].Equals(m_StrResMgr.GetString(-1, "GEN_SHORTCUT_TITLE_MWD")))
            {
                // Applies only to the exact lowercase id "mwd", and only when the session title
                // differs from the resource string.
                title = Session["OverwriteMyWorkDayTitle"].ToString();
            }

            // Only an empty string is replaced; a null image is not equal to "" and stays null.
            if (image == "")
            {
                image = "unknown";
            }

            jsonModuleData.AddAttribute(new jsonAttribute("id", id));
            jsonModuleData.AddAttribute(new jsonAttribute("title", title));
            jsonModuleData.AddAttribute(new jsonAttribute("image", image));
            jsonModuleData.AddAttribute(new jsonAttribute("visible", display));
            jsonModuleData.AddAttribute(new jsonAttribute("external", isExternalApp));
            jsonModuleData.AddAttribute(new jsonAttribute("externalUrl", url));

            jsonArr.AddObject(jsonModuleData);
        }
        // The modules array goes in before the panels array, so modulesData holds both under their
        // array names.
        jsonData.AddAttribute(jsonArr);
        {
            jsonArray panelsArr = new jsonArray("panels");

            // Panels are fixed rather than read from data; their order in the array follows these
            // four calls.
            panelsArr.AddObject(GeneratePanelJsonObject("recent", m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_RECENT_ENTRIES"), "~/images/shortcuts/ICO_RecentEntries.gif", "~/Panels/RecentEntriesList.aspx"));
            panelsArr.AddObject(GeneratePanelJsonObject("userinfo", m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_USER_INFO"), "~/images/shortcuts/ICO_UserInfo.gif", "~/Panels/UserInformation.aspx"));
            panelsArr.AddObject(GeneratePanelJsonObject("links", m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_LINK"), "~/images/shortcuts/ICO_Links.gif", "~/Panels/linkstree.aspx"));
            panelsArr.AddObject(GeneratePanelJsonObject("admin", m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_ADMIN"), "~/images/shortcuts/ICO_Admin.gif", "~/Panels/Administration.aspx"));

            jsonData.AddAttribute(panelsArr);


            // The "//Modules" text is a JavaScript comment inside the emitted block and has no
            // effect.
            string dataVar = "\n\n//Modules\n\nvar modulesData = " + jsonData.ToString() + ";";
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "modulesData", dataVar, true);
        }
    }

    /// <summary>
    /// Resolves both URLs against the page, so callers pass "~/" application-relative paths.
    /// </summary>
    private jsonObject GeneratePanelJsonObject(string id, string title, string imageUrl, string htmlSourceUrl)
    {
        jsonObject jsonPanelData = new jsonObject();

        jsonPanelData.AddAttribute(new jsonAttribute("id", id));
        jsonPanelData.AddAttribute(new jsonAttribute("title", title));
        jsonPanelData.AddAttribute(new jsonAttribute("image", ResolveClientUrl(imageUrl)));
        jsonPanelData.AddAttribute(new jsonAttribute("htmlSrc", ResolveClientUrl(htmlSourceUrl)));

        return jsonPanelData;
    }

    private void WriteLocalStrings()
    {
        // Each row pairs a client-side variable name (first column) with the resource key whose
        // text it receives; the declared size of 95 must equal the row count or compilation fails.
        string[,] LocalJSString = new string[95, 2] 
        { 
            { "JSS_MenuDelete", "MNU_EDIT_DELETE" }, 
            { "JSS_Ask_Notify_Appointment_Attendees", "GEN_APPT_ASK_NOTIFY" }, 
            { "JSS_DASHBOARDTAB_OFF", "MSG_MWD_DASHBOARDTAB_OFF" }, 
            { "JSS_MWDTAB_OFF", "MSG_MWD_MWDTAB_OFF" }, 
            { "JSS_MsgConfirmDelEntries", "MSG_CONFIRM_DEL_ENTRIES" }, 
            { "JSS_MsgConfirmDelEntry", "MSG_CONFIRM_DEL_ENTRY" }, 
            { "JSS_MsgDelEntrySelNone", "MSG_DEL_ENTRY_SEL_NONE" }, 
            { "JSS_MsgEmailNotSetupProfile", "MSG_EMAIL_NOT_SETUP_PROFILE" }, 
            { "JSS_SearchByLName", "GEN_QSEARCH_FLD_LNAME" }, 
            { "JSS_SearchByFName", "GEN_QSEARCH_FLD_FNAME" }, 
            { "JSS_SearchByCompany", "GEN_QSEARCH_FLD_COMPANY" }, 
            { "JSS_SearchByEmail", "GEN_QSEARCH_FLD_EMAIL" }, 
            { "JSS_SearchByCity", "GEN_QSEARCH_FLD_CITYTOWN" }, 
            { "JSS_SearchByState", "GEN_QSEARCH_FLD_STATE" }, 
            { "JSS_SearchByZip", "GEN_QSERACH_FLD_ZIP" }, 
            { "JSS_SearchByID", "GEN_QSEARCH_FLD_ID" }, 
            { "JSS_SearchByPhone", "GEN_QSEARCH_FLD_PHONE" }, 
            { "JSS_SearchByAddr1", "GEN_QSEARCH_FLD_ADDR1" }, 
            { "JSS_SearchByAddr2", "GEN_QSEARCH_FLD_ADDR2" }, 
            { "JSS_SearchByLastModifiedDate", "GEN_QSEARCH_FLD_LAST_MODIFIED_DATE" }, 
            { "JSS_SearchByNotModifiedSince", "GEN_QSEARCH_FLD_NOT_MODIFIED_SINCE" }, 
            { "JSS_SearchByFullReadAccess", "GEN_QSEARCH_FLD_FULLREAD_ACCESS" }, 
            { "JSS_MsgConfirmConvertCon2Ind", "MSG_AB_CONVERT_CON2IND" }, 
            { "JSS_MsgConfirmConvertCon2IndAddr", "MSG_AB_CONVERT_CON2IND_ADDR" }, 
            { "JSS_MsgConfirmConvertInd2Cmp", "MSG_AB_CONVERT_IND2CMP" }, 
            { "JSS_MenuDelCurAb", "MNU_EDIT_DELETE_CUR_AB" }, 
            { "JSS_MenuDelSelAb_1", "MNU_EDIT_DELETE_SEL_AB_1" }, 
            { "JSS_MenuDelSelAb_n", "MNU_EDIT_DELETE_SEL_AB_n" }, 
            { "JSS_MsgAddressBookEntryNotDeleted", "MSG_AB_ENTRY_NOT_DELETED" }, 
            { "JSS_MsgAddressBookEntriesNotDeleted", "MSG_AB_ENTRIES_NOT_DELETED" }, 
            { "JSS_MenuDelCurCase", "MNU_EDIT_DELETE_CUR_CASE" }, 
            { "JSS_MenuDelSelCase_1", "MNU_EDIT_DELETE_SEL_CASE_1" }, 
            { "JSS_MenuDelSelCase_n", "MNU_EDIT_DELETE_SEL_CASE_n" }, 
            { "JSS_MsgConfimDelCases", "MSG_CONFIRM_DEL_CASES" }, 
            { "JSS_MsgConfimDelCase", "MSG_CONFIRM_DEL_CASE" }, 
            { "JSS_MsgDelCaseNoneSel", "MSG_DEL_CASE_NONE_SEL" }, 
            { "JSS_MsgSelCaseAssign", "MSG_SEL_CASE_ASSIGN" }, 
            { "JSS_MsgSelCaseEsca", "MSG_SEL_CASE_ESCALATE" }, 
            { "JSS_MsgSelCaseResolve", "MSG_SEL_CASE_RESOLVE_ABANDON" }, 
            { "JSS_SearchByCaseNum", "GEN_QSEARCH_FLD_CASE_NUM" }, 
            { "JSS_SearchByCaseOwner", "GEN_QSERACH_FLD_CASE_OWNER" }, 
            { "JSS_SearchByCreator", "GEN_QSEARCH_FLD_CREATOR" }, 
            { "JSS_MsgEmailNotSetupProfile", "MSG_EMAIL_NOT_SETUP_PROFILE" }, 
            { "JSS_NoneOppSelected", "MSG_NONE_OPP_SELECTED" }, 
            { "JSS_MsgConfirmDelOpps", "MSG_CONFIRM_DEL_OPPS" }, 
            { "JSS_MsgConfirmDelOpp", "MSG_CONFIRM_DEL_OPP" }, 
            { "JSS_MsgDelOppNoneSel", "MSG_DEL_OPP_NONE_SEL" }, 
            { "JSS_SearchByStatus", "GEN_QSEARCH_FLD_STATUS" }, 
            { "JSS_SearchByCompany", "GEN_QSEARCH_FLD_COM" }, 
            { "JSS_SearchByContactName", "GEN_QSEARCH_FLD_CONTACT_NAME" }, 
            { "JSS_SearchByObjective", "GEN_QSEARCH_FLD_SALES_OBJ" }, 
            { "JSS_SearchByTeamName", "GEN_QSEARCH_FLD_TEAM_NAME" }, 
            { "JSS_SearchByTeamLeader", "GEN_QSEARCH_FLD_OPP_LEADER" }, 
            { "JSS_SearchByStage", "GEN_QSEARCH_FLD_STAGE" }, 
            { "JSS_SearchByConfRating", "GEN_QSEARCH_FLD_CONF_RATING" }, 
            { "JSS_SearchByRevenue", "GEN_QSEARCH_FLD_REVENUE" }, 
            { "JSS_SearchByStrategy", "GEN_QSEARCH_FLD_STRATEGY" }, 
            { "JSS_SearchByPartner", "GEN_QSEARCH_FLD_PARTNER" }, 
            { "JSS_SearchByCompetitor", "GEN_QSEARCH_FLD_COMPETITOR" }, 
            { "JSS_SearchByCompReason", "GEN_QSEARCH_FLD_COMP_REASON" }, 
            { "JSS_SearchByCreator", "GEN_QSEARCH_FLD_CREATOR" }, 
            { "JSS_SearchByOpportunityId", "GEN_QSEARCH_FLD_OPP_ID" }, 
            { "JSS_SearchByCloseDate", "GEN_QSEARCH_FLD_CLOSE_DATE" }, 
            { "JSS_MsgEmailNotSetupProfile", "MSG_EMAIL_NOT_SETUP_PROFILE" }, 
            { "JSS_MenuDelCurOpp", "MNU_EDIT_DELETE_CUR_OPP" }, 
            { "JSS_MenuDelSelOpp_1", "MNU_EDIT_DELETE_SEL_OPP_1" }, 
            { "JSS_MenuDelSelOpp_n", "MNU_EDIT_DELETE_SEL_OPP_n" }, 
            { "JSS_MsgConfrimDelTasks", "MSG_CONFIRM_DEL_TASKS" }, 
            { "JSS_MsgConfrimDelTask", "MSG_CONFIRM_DEL_TASK" }, 
            { "JSS_MsgDelTaskSelNone", "MSG_DEL_TASK_SEL_NONE" }, 
            { "JSS_MsgCompTaskSelNone", "MSG_COMP_TASK_SEL_NONE" }, 
            { "JSS_MsgAssignTaskSelNone", "MSG_ASSIGN_TASK_SEL_NONE" }, 
            { "JSS_MsgActionNotAllowed", "MSG_HOTLIST_NOTALLOWED" }, 
            { "JSS_MsgCannotReassignAppt", "MSG_HOTLIST_CANNOTREASSIGNAPPT" }, 
            { "JSS_MsgEmailNotSetupProfile", "MSG_EMAIL_NOT_SETUP_PROFILE" }, 
            { "JSS_MsgHotlistNotSupport", "MSG_PHONE_HOTLISTNOTSUPPORT" }, 
            { "JSS_MsgConfirmDelQuotas", "MSG_CONFIRM_DEL_QUOTAS" }, 
            { "JSS_MsgConfirmDelCamps", "MSG_CONFIRM_DEL_CAMPS" }, 
            { "JSS_MsgConfirmDelCamp", "MSG_CONFIRM_DEL_CAMP" }, 
            { "JSS_MsgDelCampNoneSel", "MSG_DEL_CAMP_NONE_SEL" }, 
            { "JSS_SearchByStatus", "GEN_QSEARCH_FLD_STATUS" }, 
            { "JSS_SearchByName", "GEN_QSEARCH_FLD_CAMP_NAME" }, 
            { "JSS_SearchByRevenue", "GEN_QSEARCH_FLD_REVENUE" }, 
            { "JSS_SearchByTemplate", "GEN_QSEARCH_FLD_CAMP_TEMPLATE" }, 
            { "JSS_SearchByCloseDate", "GEN_QSEARCH_FLD_COMP_DATE" }, 
            { "JSS_SearchByCompReason", "GEN_QSEARCH_FLD_COMP_REASON" }, 
            { "JSS_SearchByCreator", "GEN_QSEARCH_FLD_CREATOR" }, 
            { "JSS_SearchByCampaignId", "GEN_QSEARCH_FLD_CAMP_ID" }, 
            { "JSS_MenuDelCurCamp", "MNU_EDIT_DELETE_CUR_CAMP" }, 
            { "JSS_MenuDelSelCamp_1", "MNU_EDIT_DELETE_SEL_CAMP_1" }, 
            { "JSS_MenuDelSelCamp_n", "MNU_EDIT_DELETE_SEL_CAMP_n" }, 
            { "JSS_MsgConfirmDelArts", "MSG_CONFIRM_DEL_ARTS" }, 
            { "JSS_MsgConfirmDelArt", "MSG_CONFIRM_DEL_ART" }, 
            { "JSS_MsgDelArtNoneSel", "MSG_DEL_ART_NONE_SEL" }, 
            { "JSS_KB_REPORT_DEFAULT_TITLE", "GEN_KB_REPORT_DEFAULT_TITLE" } 
        };
        // The pair table is turned into script text by JSStringBuilder using the same resource
        // manager as the rest of the page.
        JSStringBuilder jsStrBuilder = new JSStringBuilder(LocalJSString);
        // This overload does not add script tags, so the generated string is inserted exactly as
        // returned.
        this.Page.ClientScript.RegisterClientScriptBlock(GetType(), "__JSSTRING_SCRIPT__", jsStrBuilder.GetGeneratedString(m_StrResMgr, true));


    }

    /// <summary>
    /// Always declares tzData; its message is empty unless the reminder applies, so client code can
    /// test for an empty string.
    /// </summary>
    private void WriteTimezoneReminder()
    {
        TimeZoneHelper loginTimeZoneHelper = TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");

        jsonObject jsonData = new jsonObject();

        string strMsg = "";
        // The reminder needs all three: it is not globally hidden, a login time-zone helper
        // exists, and the user is in a different time zone.
        if (TimeZoneHelper.HideTimeZoneReminderHeader == false && loginTimeZoneHelper != null && loginTimeZoneHelper.IsUserInDifferentTimeZone())
        {
            DivTag divTZNotice = new DivTag("timezonereminder", "timezonereminder");
            // The two clickable spans call the client functions openTimeZone and hideTimeZone;
            // their labels come from resources.
            string strYesBtn = string.Format(@"<span onclick='openTimeZone();' style='cursor:hand;text-decoration:underline;padding-left:10px;padding-right:10px;'>{0}</span>",
                                      m_StrResMgr.GetString(-1, "GEN_TM_HEADER_YES_BTN"));
            string strNoBtn = string.Format(@"<span onclick='hideTimeZone();' style='cursor:hand;text-decoration:underline';padding-left:10px;padding-right:10px;>{0}</span>", m_StrResMgr.GetString(-1, "GEN_TM_HEADER_NO_BTN"));
            string strMessage = string.Format(@"<span style='padding-left:5px;padding-right:5px;'>{0}</span>", m_StrResMgr.GetString(-1, "GEN_TM_HEADER_TEXT"));
            string strIcon = @"<img src='../images/header/icoSystemMessage.gif' alt=''/>";
            // Result is the icon, a space, then the message, Yes and No spans run together.
            strMsg = string.Format("{0} {1}", strIcon, strMessage + strYesBtn + strNoBtn);
        }
        // Guarantees a trailing slash. Example: "/app" becomes "/app/", while "/" at the site root
        // stays "/".
        string urlApplicationRoot = Request.ApplicationPath;
        if (!urlApplicationRoot.EndsWith("/"))
        {
            urlApplicationRoot += "/";
        }

        jsonData.AddAttribute(new jsonAttribute("message", strMsg));
        jsonData.AddAttribute(new jsonAttribute("urlApplicationRoot", urlApplicationRoot));

        // Uses Page.GetType(), the same object as GetType() here; the key "timeZoneData" keeps it
        // apart from other blocks.
        string dataVar = "\n\n//Modules\n\nvar tzData = " + jsonData.ToString() + ";";
        Page.ClientScript.RegisterClientScriptBlock(Page.GetType(), "timeZoneData", dataVar, true);
    }

    /// <summary>
    /// Reads config/SystemMessages.xml and builds a banner object from the first SystemMessage row;
    /// the returned object stays empty when the message is disabled, has no text, lies outside its
    /// date window, or any step throws.
    /// </summary>
    private jsonObject AddSystemMessageWhenConfigured()
    {
        jsonObject json = new jsonObject();

        try
        {
            // config/SystemMessages.xml
            string filename = Request.PhysicalApplicationPath + "/config/SystemMessages.xml";
            DataSet dataSet = new DataSet("SystemMessages");

            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // With DTD processing ignored and no resolver, the reader neither processes a DTD nor
            // fetches external resources.
            readerSettings.DtdProcessing = DtdProcessing.Ignore;
            readerSettings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(filename, readerSettings))
            {
                // ReadXml infers the schema from the file; without SystemMessage elements there is
                // no such table, the loop below throws, and the outer catch leaves json empty.
                dataSet.ReadXml(reader);
            }
            // Every path through the loop body either returns or hits the break, so only the first
            // row is ever examined.
            foreach (DataRow dataRow in dataSet.Tables["SystemMessage"].Rows)
            {
                string strTopLine = "";
                string strHyperlinkText = "";
                string strDescLine1 = "";
                string strDescLine2 = "";
                string strHyperlinkUrl = "";
                string strBackgroundColor1 = "";
                string strBackgroundColor2 = "";
                string strStartDate = "";
                string strExpiryDate = "";
                string strEnabled = "";

                // Each column is read in its own try: a missing column makes the indexer throw and
                // the value falls back to its default, while a DBNull cell gives "" through
                // ToString.
                try
                {
                    strTopLine = dataRow["HeaderLine1"].ToString();
                }

                catch (Exception)
                {
                    strTopLine = "";
                }

                try
                {
                    strDescLine1 = dataRow["TextLine1"].ToString();
                }

                catch (Exception) 
                {
                    strDescLine2 = "";
                }

                try
                {
                    strDescLine2 = dataRow["TextLine2"].ToString();
                }
                catch (Exception) 
                {
                    strDescLine2 = "";
                }

                try
                {
                    strHyperlinkUrl = dataRow["HyperlinkUrl"].ToString();
                }

                catch (Exception)
                {
                    strHyperlinkUrl = "";
                }

                try
                {
                    strHyperlinkText = dataRow["HyperlinkText"].ToString();
                }

                catch (Exception)
                {
                    strHyperlinkText = "";
                }

                try
                {
                    strBackgroundColor1 = dataRow["BackgroundColor1"].ToString();
                }

                catch (Exception)
                {
                    strBackgroundColor1 = "";
                }

                try
                {
                    strBackgroundColor2 = dataRow["BackgroundColor2"].ToString();
                }

                catch (Exception)
                {
                    strBackgroundColor2 = "";
                }

                try
                {
                    strStartDate = dataRow["StartDate"].ToString();
                }

                catch (Exception)
                {
                    strStartDate = "";
                }

                try
                {
                    strExpiryDate = dataRow["ExpiryDate"].ToString();
                }

                catch (Exception)
                {
                    strExpiryDate = "";
                }

                try
                {
                    // Upper-casing makes the checks below case-insensitive; a missing Enabled
                    // column becomes "NO", which disables the message.
                    strEnabled = dataRow["Enabled"].ToString().ToUpper();
                }

                catch (Exception)
                {
                    strEnabled = "NO";
                }


                // Only empty, "NO" or "FALSE" disable; any other value such as "YES" or "1"
                // enables, provided at least one of header, text lines or link text is non-empty.
                if ((strEnabled.Length == 0) ||
                    (strEnabled.CompareTo("NO") == 0) ||
                    (strEnabled.CompareTo("FALSE") == 0) ||
                    ((strDescLine1.Length <= 0) && (strDescLine2.Length <= 0) && (strTopLine.Length <= 0) && (strHyperlinkText.Length <= 0)))
                {
                    return json;
                }

                // The message shows while start <= now <= expiry, equality included. Parsing uses
                // the current culture, and an unparsable date throws into the outer catch, which
                // returns an empty object.
                if (strExpiryDate.Length > 0)
                {
                    if (DateTime.Now.Ticks > DateTime.Parse(strExpiryDate).Ticks)
                    {
                        return json;
                    }
                }

                if (strStartDate.Length > 0)
                {
                    if (DateTime.Now.Ticks < DateTime.Parse(strStartDate).Ticks)
                    {
                        return json;
                    }
                }

                // Missing colors fall back: with both empty a fixed default pair is used, and with
                // one empty it copies the other. Example: only BackgroundColor2 set gives both
                // colors that value.
                if ((strBackgroundColor1.Length == 0) && (strBackgroundColor2.Length == 0))
                {
                    strBackgroundColor1 = "#FDF3C2";
                    strBackgroundColor2 = "#F3D541";
                }

                else if (strBackgroundColor1.Length == 0)
                {
                    strBackgroundColor1 = strBackgroundColor2;
                }

                else if (strBackgroundColor2.Length == 0)
                {
                    strBackgroundColor2 = strBackgroundColor1;
                }


                string strHyperlinkHTML = "";
                // A link is produced only when both URL and text exist; the text is HTML-encoded.
                if ((strHyperlinkUrl.Length > 0) && (strHyperlinkText.Length > 0))
                    strHyperlinkHTML = string.Format(@"<a href=""{0}"" target=""_blank"">{1}</a>", strHyperlinkUrl, Server.HtmlEncode(strHyperlinkText));

                string strLine1 = "";
                // Line one is the bold header and/or TextLine1, joined by a non-breaking space
                // only when both exist.
                if (strTopLine.Length > 0)
                {
                    strLine1 = string.Format(@"<b>{0}</b>", Server.HtmlEncode(strTopLine));
                }
                if (strDescLine1.Length > 0)
                {
                    if (strTopLine.Length > 0)
                        strLine1 += "&nbsp;";
                    strLine1 += string.Format(@"{0}", Server.HtmlEncode(strDescLine1));
                }

                // Line two is TextLine2 and/or the link, with the same separator rule as line one.
                string strLine2 = "";
                if (strDescLine2.Length > 0)
                {
                    strLine2 = string.Format(@"{0}", Server.HtmlEncode(strDescLine2));
                }
                if (strHyperlinkHTML.Length > 0)
                {
                    if (strDescLine2.Length > 0)
                        strLine2 += "&nbsp;";
                    strLine2 += string.Format(@"{0}", strHyperlinkHTML);
                }


                // The <br /> is added only when both lines have content, so a message with one
                // line never starts or ends with a break. Example: header "Notice" and TextLine1
                // "Down at 5" with no line 2 give "<b>Notice</b>&nbsp;Down at 5".
                string strContent = strLine1;
                if (strLine1.Length > 0 && strLine2.Length > 0)
                    strContent += @"<br />";
                strContent += strLine2;

                // Relative to the page's folder, the same icon path the time-zone reminder uses.
                string icon = @"../images/header/icoSystemMessage.gif";

                // The client receives the icon, the combined HTML and the first background color.
                json.AddAttribute("iconUrl", icon);
                json.AddAttribute("content", strContent);
                json.AddAttribute("background", strBackgroundColor1);
                DivTag divWithBackGreet2 = new DivTag("", "headergreeting2");                

                // Ends the loop after the first message row is emitted.
                break;
            }

        }
        catch (Exception expError)
        {
            // Any failure ends here and the method returns json as built so far, normally empty,
            // so the page renders without a banner.
            expError.ToString();
        }

        // Reached with the filled object after the break, or with an empty one when the table had
        // no rows or an error occurred.
        return json;
    }

}
