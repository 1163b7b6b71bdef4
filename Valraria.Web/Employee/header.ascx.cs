/*
 * Builds the employee header as generated HTML during initialization. The output covers greeting,
 * logout and help controls, an optional system-message banner and time-zone reminder, the top
 * dropdown menus, a side menu panel with a shortcut block and loaded panel controls, and a resizer
 * bar. OnInit reads the string resource manager from the session, then concatenates the builders'
 * output into one Literal in the placeholder; the header builder runs first because it sets the
 * current user that the menu panel relies on. Shortcut and module-tab definitions come from
 * config/sections.xml, cached per session and shared by the shortcut, section and switcher
 * builders. Page_Load then starts, while the session has no caching marker yet, a background fill
 * of the user and group cache, and appends the client section-switcher script.
 */
namespace Valraria.Employee
{
	using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Web.DynamicData;
	using System.Web.Profile;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using System.Security.Principal;
    
    using ASP;
    using Valraria.Administrator;
    using Valraria.Data;
    using Valraria.Employee.Panels;
    using Valraria.Web.UI;

    using Valraria.Portal.Shared;

    using System.Threading;

	/// <summary>
	///		Summary description for Header.
	/// </summary>
	public class Header : MaxControl
	{
        /// <summary>
        /// Client script run by the pin image's onclick in both the full and the compact panel
        /// header, so either header toggles the panel mode.
        /// </summary>
        const string SH_MENUPANELSCRIPT = "mp.switchMode();";
        /// <summary>
        /// Session key that records the background cache fill: null means it has never been started
        /// in this session, false means it started or failed, and true means it completed.
        /// </summary>
        const string CachingIsDoneSessionVar = "EMPP_!CachingIsDone";

        protected HtmlInputHidden hidLoginUserTmOffset;
        /// <summary>
        /// Receives the whole header literal in OnInit, plus the shortcut dropdown list and its
        /// script from CreateShortcutDropdownMenu.
        /// </summary>
        protected PlaceHolder placeholder;
        protected HtmlInputHidden pageHref;
        protected HtmlInputHidden pageId;
        protected HtmlInputHidden pageModuleId;
        protected ImageButton hiddenSubmit;

        #region Control Accessors
        // Strongly typed accessor that will work with Ref Page object model.
        private Valraria.Data.User CurrentUser;
        // Added 'new' keyword to Hide base class' version of this.
        protected new DefaultProfile Profile
        {
            // Casts the request's profile to DefaultProfile, so a profile of any other type makes
            // the cast throw.
            get { return (DefaultProfile)this.Context.Profile; }
        }

        protected global_asax ApplicationInstance
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return (global_asax)this.Context.ApplicationInstance;
            }
        }
        #endregion
        /// <summary>
        /// Assigned from the session in OnInit before any HTML is built; every localized label in
        /// this class is fetched through it, so a session without a "StringResourceManager" entry
        /// fails at the first lookup.
        /// </summary>
        private StrResourceMgr m_StrResMgr;

        /// <summary>
        /// Runs after OnInit has already built the header markup; it only triggers caching, sets
        /// the control ID and appends the section switcher script.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            Trace.Write("HEADER.ASCX: LOAD START");

            // Called on every load, but starts a thread only while the session key is still null.
            CacheStuff();    

            // This also discards any true value that html_MenuBlock gathered from the panels
            // during OnInit.
            PanelPostBackResult = false; // We decide to always be false, so that it still refreshes the right menu items
        
            ID = "hdr";
            // Added after the placeholder content, so secswitcher is emitted at the end of this
            // control's output.
            Controls.Add(SectionSwitcher());

            Trace.Write("HEADER.ASCX: LOAD END");
        }

        private void CacheStuff()
        {
            // The key is written by the new thread itself, so it stays null until that thread has
            // begun running.
            if (Session[CachingIsDoneSessionVar] == null)
            {
                StartCachingThread(new ThreadStart(DoCachingThread));
            }
        }

        private void StartCachingThread(ThreadStart CachingThreadStart)
        {
            // A background thread does not keep the process alive, so an unfinished cache fill
            // cannot hold up shutdown.
            Thread thread = new Thread(CachingThreadStart);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Do Caching thread
        /// </summary>
        private void DoCachingThread()
        {
            // Once the key is false, CacheStuff sees a non-null value and does not start another
            // fill.
            Session[CachingIsDoneSessionVar] = false;

            // The GetAllGroupsWithMembers method bulds a server-side cache of
            // all users and groups. This saves potentially thousands of database hits.
            // It is used by the UserLogonName property of AppMember.
            try
            {
                MaxData.GetAllGroupsWithMembers(Session);

                // Reached only when the fill succeeds; after an exception the key stays false, and
                // because CacheStuff tests only for null the fill is not retried in this session.
                Session[CachingIsDoneSessionVar] = true;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Builds the top header bar and returns its HTML. It also assigns CurrentUser from the
        /// session, which asp_menuPanelBlocks reads later, so OnInit has to call this method first.
        /// The session must hold the logged-in user under "loggedInUser", or DisplayName is read
        /// from null and throws.
        /// </summary>
        protected string asp_Header()
        {
            string salesText = "";

            string username = ((AppMember)((User)Session["loggedInUser"])).DisplayName;

            CurrentUser = (Valraria.Data.User)Session["loggedInUser"];

            DivTag divH = new DivTag("header");
            DivTag divHeaderButtons = new DivTag("headerbuttons");
            DivTag divHeaderGreeting = new DivTag("", "headergreeting1");
            DivTag divHeaderGreeting2 = new DivTag("", "headergreeting2");
            DivTag divHeaderMiddleSection = new DivTag("", "headermiddlesection");
            DivTag divSectionTitle = new DivTag("sectiontitle", "headertitle");
            DivTag divStatusLine = new DivTag("statusline", "statusline");

            // The helper may be null, so each use of it checks for that.
            TimeZoneHelper loginUserTimeZoneHelper = TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");
            // The time-zone link shows the login user's zone display name, or empty link text when
            // no helper exists for that user.
            string linkTimeZoneInfo = string.Format(@"<a href=""#"" onclick=""alert('1'); openPreferences();  return false;"" runat=""server"" id=""lnkTimezoneInfo"">{0}</a>", loginUserTimeZoneHelper == null ? "" : loginUserTimeZoneHelper.TimeZoneInfo.DisplayName);
            
            // Only the user name is HTML-encoded; the greeting label and the time-zone link are
            // inserted as markup.
            divHeaderGreeting.SetText(string.Format("<font color=#004b8c>{0}</font> <b>{1}</b> {2} ", m_StrResMgr.GetString(-1, "GEN_GREETING_CURR_USER"), Context.Server.HtmlEncode(username), linkTimeZoneInfo));

            divSectionTitle.SetText(salesText);
            divStatusLine.SetText("");

            // The client time-zone variable is registered only when a helper exists.
            if (loginUserTimeZoneHelper != null)
                loginUserTimeZoneHelper.RegisterTimezoneScriptVariableForLoginUser(Page);

            divHeaderGreeting2.AddAttribute("style", @"cursor:hand");

            // Logout target: ".." by default; with a preset value in the session it becomes the
            // application root plus an "ab" query, e.g. ApplicationPath "/crm" and value "x1" give
            // "/crm/?ab=x1".
            string returnButton = "..";

            if (Session["presetAbQueryString"] != null)
            {
                returnButton = Request.ApplicationPath + "/?ab=" + Session["presetAbQueryString"];
            }

            // The icon and the text label both get this handler, so clicking either one starts the
            // logout.
            string logoutClick = @"HM('o','"+returnButton+"')";
            ImageTag imgLogout = new ImageTag(@"../images/header/ico_logout.gif", logoutClick);
            imgLogout.AddAttribute("margin", "3px");
            divHeaderGreeting2.InsertTag(imgLogout);
            imgLogout.AddAttribute("align", "absmiddle");

            HtmlTag txtLogoutString = new HtmlTag("div");
            txtLogoutString.AddAttribute("style", @"display:inline;margin:4px;vertical-align:middle;margin-right:6px;");
            txtLogoutString.AddAttribute("onclick", logoutClick);
            txtLogoutString.SetText(this.m_StrResMgr.GetString(-1, "GEN_LOGOUT_LABEL"));
            divHeaderGreeting2.InsertTag(txtLogoutString);

            // The id "h" is what the help script looks up to anchor the dropdown, and "helpmenu0"
            // is the id passed to ConstructHelpMenu below.
            DivTag divHelp = new DivTag("h","buttonmenuhead2");
            string helpHandleString = "var __h=document.getElementById('h');openddmenu(__h, 'helpmenu0');return false;";
            ImageTag imgHelp = new ImageTag(@"../images/header/ico_help.gif", helpHandleString);
            imgHelp.AddAttribute("margin", "3px");
            divHelp.InsertTag(imgHelp);
            imgHelp.AddAttribute("align", "absmiddle");


            HtmlTag txtHelpString = new HtmlTag("div");
            txtHelpString.AddAttribute("style", @"display:inline;margin:3px;vertical-align:middle;");
            txtHelpString.AddAttribute("onclick", helpHandleString);
            txtHelpString.SetText(this.m_StrResMgr.GetString(-1, "GEN_HELP_LABEL"));
            divHelp.InsertTag(txtHelpString);
            divHeaderGreeting2.InsertTag(divHelp);

            // The right-hand button block holds the section title, then the logout and help
            // controls; the middle section holds the status line, then the greeting.
            divHeaderButtons.InsertTag(divSectionTitle);
            divHeaderButtons.InsertTag(divHeaderGreeting2);

            divHeaderMiddleSection.InsertTag(divStatusLine);
            divHeaderMiddleSection.InsertTag(divHeaderGreeting);

            // The system message banner goes in before every other child of the header div, and
            // the time-zone reminder after all of them.
            AddSystemMessageWhenConfigured(divH);

            divH.InsertTag(ConstructHelpMenu("helpmenu0", "ddmenulist"));
            divH.InsertTag(divHeaderButtons);
            divH.InsertTag(divHeaderMiddleSection);
            ShowTimeZoneReminderLine(divH);
            return divH.Code;
        }

        /// <summary>
        /// Adds the reminder line only when it is not globally hidden, a helper exists and the
        /// helper reports the user to be in a different time zone; the application-root script
        /// below is registered in every case.
        /// </summary>
        private void ShowTimeZoneReminderLine(DivTag divH)
        {
            TimeZoneHelper loginUserTimeZoneHelper = TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");
            if(!TimeZoneHelper.HideTimeZoneReminderHeader && loginUserTimeZoneHelper != null && loginUserTimeZoneHelper.IsUserInDifferentTimeZone())
            {
                DivTag	divTimeZoneReminderLine	= new DivTag("timezonereminder", "timezonereminder");

                string linkYes = string.Format(@"<span onclick='openTimeZone();' style='cursor:hand;text-decoration:underline;padding-left:10px;padding-right:10px;'>{0}</span>", m_StrResMgr.GetString(-1, "GEN_TM_HEADER_YES_BTN"));
                string linkNo = string.Format(@"<span onclick='hideTimeZone();' style='cursor:hand;text-decoration:underline';padding-left:10px;padding-right:10px;>{0}</span>", m_StrResMgr.GetString(-1, "GEN_TM_HEADER_NO_BTN"));
                string text = string.Format(@"<span style='padding-left:5px;padding-right:5px;'>{0}</span>", m_StrResMgr.GetString(-1, "GEN_TM_HEADER_TEXT"));
                string image = @"<img src='../images/header/icoSystemMessage.gif' alt=''/>";

                string msg = string.Format("{0} {1}", image, text + linkYes + linkNo);
                
                divTimeZoneReminderLine.SetText(msg);
                divH.InsertTag(divTimeZoneReminderLine);
            }

            // ApplicationPath is normalized to end with a slash: "/crm" becomes "/crm/", while the
            // root "/" stays unchanged.
            string appRoot = this.Request.ApplicationPath;
            if(!appRoot.EndsWith("/"))
                appRoot = appRoot + "/";

            // Registering under the page type and the key "UpdateUrlRoot" means repeated calls on
            // the same page emit the script only once.
            this.Page.ClientScript.RegisterStartupScript(Page.GetType(), "UpdateUrlRoot", SessionVars.ScriptEnclose(string.Format("urlApplicatonRoot='{0}';", appRoot)));           
        }
        /// <summary>
        /// Reads config/SystemMessages.xml and adds at most one banner to the given div. Every path
        /// through the loop ends in break, so only the first SystemMessage row is ever evaluated;
        /// if it is disabled, outside its date range or empty, no banner appears. Any exception,
        /// such as a missing file, a missing table or an unparseable date, is caught by the outer
        /// handler and the header renders without a banner.
        /// </summary>
        private void AddSystemMessageWhenConfigured(DivTag div)
        {
            try
            {
                string filePath = this.Request.PhysicalApplicationPath + "/config/SystemMessages.xml";
                DataSet systemMessages = new System.Data.DataSet("SystemMessages");
                systemMessages.ReadXml(filePath);
                
                // Tables["SystemMessage"] is null when the XML has no such element, which throws
                // here and ends in the outer catch.
                foreach (DataRow systemMessage in systemMessages.Tables["SystemMessage"].Rows)
                {
                    //
                    //  Read from the SystemMessage.xml
                    //

                    string headerLine1 = "";
                    string textLine1 = "";
                    string textLine2 = "";
                    string hyperlinkText = "";
                    string hyperlinkUrl = "";
                    string backgroundColor1 = "";
                    string backgroundColor2 = "";
                    string startDate = "";
                    string expiryDate = "";
                    string enabled = "";

                    // Each field is read in its own try block: a missing column throws and leaves
                    // that field empty, and an empty XML value arrives as DBNull, whose ToString()
                    // is also empty.
                    try
                    {
                        headerLine1 = systemMessage["HeaderLine1"].ToString();
                    }
                    catch (Exception)
                    {
                        headerLine1 = "";
                    }
                    
                    try
                    {
                        textLine1 = systemMessage["TextLine1"].ToString();
                    }
                    catch (Exception)
                    {
                        textLine2 = "";
                    }

                    try 
                    {
                        textLine2 = systemMessage["TextLine2"].ToString();
                    }
                    catch (Exception)
                    {
                        textLine2 = "";
                    }

                    try
                    {
                        hyperlinkUrl = systemMessage["HyperlinkUrl"].ToString();
                    }
                    catch (Exception)
                    {
                        hyperlinkUrl = "";
                    }

                    try
                    {
                        hyperlinkText = systemMessage["HyperlinkText"].ToString();
                    }
                    catch (Exception)
                    {
                        hyperlinkText = "";
                    }

                    try
                    {
                        backgroundColor1 = systemMessage["BackgroundColor1"].ToString();
                    }
                    catch (Exception)
                    {
                        backgroundColor1 = "";
                    }

                    try
                    {
                        backgroundColor2 = systemMessage["BackgroundColor2"].ToString();
                    }
                    catch (Exception)
                    {
                        backgroundColor2 = "";
                    }
                    
                    try
                    {
                        startDate = systemMessage["StartDate"].ToString();
                    }
                    catch (Exception)
                    {
                        startDate = "";
                    }
                    
                    try
                    {
                        expiryDate = systemMessage["ExpiryDate"].ToString();
                    }
                    catch (Exception)
                    {
                        expiryDate = "";
                    }

                    try
                    {
                        // Upper-casing makes the later comparison case-insensitive, so "no", "No"
                        // and "NO" all match.
                        enabled = systemMessage["Enabled"].ToString().ToUpper();
                    }
                    catch (Exception)
                    {
                        // A missing Enabled column counts as disabled. The message is then dropped
                        // when Enabled is empty, NO or FALSE, or when the header, both text lines
                        // and the hyperlink text are all empty; any other value, such as YES or 1,
                        // enables it.
                        enabled = "NO";
                    }

                    //
                    //  Check for enabled
                    //
                    if (enabled.Length == 0 || enabled.CompareTo("NO") == 0 || enabled.CompareTo("FALSE") == 0 || 
                        (textLine1.Length <= 0 && textLine2.Length <= 0 && headerLine1.Length <= 0 && hyperlinkText.Length <= 0))
                        break;

                    //
                    //  Check for ExpiryDate
                    //
                    if (expiryDate.Length > 0)
                    {
                        // An expiry date in the past drops the message; DateTime.Parse uses the
                        // current culture, and a malformed date throws into the outer catch.
                        if (System.DateTime.Now.Ticks > System.DateTime.Parse(expiryDate).Ticks)
                            break;
                    }

                    //
                    //  Check for StartDate
                    //

                    if (startDate.Length > 0)
                    {
                        // A start date still in the future likewise drops the message.
                        if (System.DateTime.Now.Ticks < System.DateTime.Parse(startDate).Ticks)
                            break;
                    }



                    //
                    //  ok, begin to add this system message into header
                    //

                    if (backgroundColor1.Length == 0 && backgroundColor2.Length == 0)
                    {
                        //  use default color
                        backgroundColor1 = "#FDF3C2";
                        // With no colors configured, this default pair is used; because the two
                        // differ, the gradient style below applies.
                        backgroundColor2 = "#F3D541";
                    }
                    else if (backgroundColor1.Length == 0)
                    {
                        // When only one color is set it is copied to the other, which yields a
                        // solid background.
                        backgroundColor1 = backgroundColor2;
                    }
                    else if (backgroundColor2.Length == 0)
                    {
                        backgroundColor2 = backgroundColor1;
                    }

                    // Equal colors give a plain background-color; different ones switch to the
                    // legacy Internet Explorer gradient filter, e.g. "#FFFFFF" and "#000000" give
                    // StartColorStr '#FFFFFF' and EndColorStr '#000000'.
                    string divBackgroundColorStyleInline = string.Format("background-color:{0};", backgroundColor1);
                    if (backgroundColor1.CompareTo(backgroundColor2) != 0)
                    {
                        divBackgroundColorStyleInline = string.Format("filter:progid:DXImageTransform.Microsoft.Gradient(GradientType=0,StartColorStr='{0}',EndColorStr='{1}');", backgroundColor1, backgroundColor2);
                    }

                    string hyperlink = "";

                    // A hyperlink is built only when both the URL and the link text are present,
                    // and it opens in a new window.
                    if (hyperlinkUrl.Length > 0 && hyperlinkText.Length > 0)
                    {
                        hyperlink = string.Format(@"<a href=""{0}"" target=""_blank"">{1}</a>", hyperlinkUrl, hyperlinkText);
                    }

                    string line1html = "";

                    // Line one is the bold header, then a non-breaking space only when both parts
                    // exist, then TextLine1.
                    if (headerLine1.Length > 0)
                    {
                        line1html = string.Format(@"<b>{0}</b>", headerLine1);
                    }

                    if (textLine1.Length > 0)
                    {
                        if (headerLine1.Length > 0)
                        {
                            line1html += "&nbsp;";
                        }

                        line1html += string.Format("{0}", textLine1);
                    }

                    string line2html = "";


                    // Line two follows the same pattern with TextLine2 and the hyperlink; with
                    // only a link, line two is just the anchor.
                    if (textLine2.Length > 0)
                    {
                        line2html = string.Format("{0}", textLine2);
                    }

                    if (hyperlink.Length > 0)
                    {
                        if (textLine2.Length > 0)
                        {
                            line2html += "&nbsp;";
                        }

                        line2html += string.Format("{0}", hyperlink);
                    }

                    string text = line1html;
                    // The line break is added only when both lines have content. For example,
                    // header "Notice", TextLine1 "Closed today" and only a link yield
                    // "<b>Notice</b>&nbsp;Closed today<br />" followed by the anchor. All values
                    // are inserted as raw HTML.
                    if (line1html.Length > 0 && line2html.Length > 0)
                    {
                        text += "<br />";
                    }

                    text += line2html;
                    

                    string image = @"<img border=""0"" src=""../images/header/icoSystemMessage.gif"" />";

                    string messageTable = string.Format(@"<table cellspacing=""0"" cellpadding=""2"" border=""0""><tr><td valign=""top"">{0}</td><td>{1}</td></tr></table>", image, text);

                    DivTag divH = new DivTag("","headergreeting2");

                    // Full-width table with a grey bottom border, carrying the resolved background
                    // style, with the icon and text centered.
                    divH.SetText(string.Format(@"<table width=""100%"" style=""border-bottom: solid 1px #808080;{0}""><tr><td align=""center"">{1}</td></tr></table>", divBackgroundColorStyleInline, messageTable));

                    div.InsertTag(divH);
                    break;
                }
            }
            catch (System.Exception exception)
            {
                exception.ToString();
            }
        }

        /// <summary>
        /// Builds the help dropdown with contents, user guide and about entries; the id must match
        /// the one opened by the help handler in asp_Header.
        /// </summary>
        private DivTag ConstructHelpMenu(string id,string cssclass)
        {
            DivTag divHelpMenu = new DivTag(id, cssclass);

            AddHelpMenuOption(ref divHelpMenu, m_StrResMgr.GetString(-1, "GEN_HELPMENU_CONTENT"), @"../Help/MaWebAmgr.htm");
            AddHelpMenuOption(ref divHelpMenu, m_StrResMgr.GetString(-1, "GEN_HELPMENU_USER_GUIDE"), @"../Help/PDF/MaxUser.pdf");
            // "XXABOUT" is a marker rather than a URL; AddHelpMenuOption turns it into the HM('a')
            // handler.
            AddHelpMenuOption(ref divHelpMenu, m_StrResMgr.GetString(-1, "GEN_HELPMENU_ABOUT"), @"XXABOUT");

            return divHelpMenu;
        }

        private void AddHelpMenuOption(ref DivTag divHelpMenu, string text, string url)
        {
            DivTag divHelpOption = new DivTag("", "ddmenucommand");

            divHelpOption.SetText(text);
            // Exact, case-sensitive match on the marker; every other value is HTML-encoded and
            // opened with window.open.
            if (url.CompareTo("XXABOUT") == 0) 
                divHelpOption.AddAttribute("onclick", @"return HM('a');");
            else
                divHelpOption.AddAttribute("onclick", "window.open('" + Server.HtmlEncode(url) + "');");

            divHelpMenu.InsertTag(divHelpOption);
        }
        /// <summary>
        /// Operations for calculating display and functionality
        /// of the "Output" element.
        /// </summary>
        /// <returns>String representing the output to be written.</returns>
        protected string asp_menuPanelBlocks()
        {
            //
            //  create the blocks
            //
            ArrayList blocks = new ArrayList();

            // define block captions and content for sections
            string[] captions, contents;
            // Users with any of the Administrator, SetupUdfRead or AllowImport rights get an extra
            // Admin panel at index 1, moving every later panel one index higher. The captions and
            // contents arrays are parallel, and index 0 is always the shortcuts block with no
            // panel file. CurrentUser must already have been set by asp_Header.
            if (!(CurrentUser.Rights.Administrator.Value || CurrentUser.Rights.SetupUdfRead.Value || CurrentUser.Rights.AllowImport.Value))
            {
                captions = new[] { "Shortcuts",
                                   m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_OPTION"), 
                                   m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_QSEARCH"), 
                                   m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_RECENT_ENTRIES"), 
                                   m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_PHONE_LIST"),
                                   m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_LINK")
                                 };
                contents = new[] { "", "OptionsPanel.ascx", "QuickSearch.ascx", "RecentEntries.ascx", "PhoneList.ascx", "ExtLinks.ascx" };
            }
            else
            {
                captions = new[] { "Shortcuts", m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_ADMIN"), 
                                                m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_OPTION"), 
                                                m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_QSEARCH"), 
                                                m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_RECENT_ENTRIES"), 
                                                m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_PHONE_LIST"), 
                                                m_StrResMgr.GetString(-1, "GEN_PANEL_TITLE_LINK")
                                 };
                contents = new[] { "", "AdminPanel.ascx", "OptionsPanel.ascx", "QuickSearch.ascx", "RecentEntries.ascx", "PhoneList.ascx", "ExtLinks.ascx" };
            }

            // Load the preferences of the page
            Preferences preferences = new Preferences(Page);

            preferences.Load(null, null, null, false);

            // create and add blocks
            for (int i = 0; i < captions.Length; i++)
            {
                // Visibility stored in the session is keyed by position, so "hidmbv2" refers to
                // Options for users with the Admin panel and to Quick Search for everyone else.
                MenuBlock block = new MenuBlock(captions[i], GetMenuBlockVisibility(i));
                block.IFrameSource = contents[i];

                blocks.Add(block);
            }

            // output HTML for each block
            DivTag divMenuPanel = new DivTag("menupanels");

            // The panel holds two variants: the full one with the shortcut block followed by every
            // panel block, and the compact one with only the shortcut sections; the pin image
            // switches between them on the client.
            DivTag divMenuPanelHeaderFull = new DivTag("menupanelFull");

            // Add up/down arrow and window title bar
            divMenuPanelHeaderFull.InsertTag(html_MenuPanelHeader(false));

            // Add shortcut tabs
			divMenuPanelHeaderFull.InsertTag(html_MenuBlock_Sections((MenuBlock)blocks[0], false));
            // Add other options
            for (int i = 1; i < captions.Length; i++)
            {
                // Each panel block receives its index as its id, producing element ids such as
                // "menublockcontent3".
                divMenuPanelHeaderFull.InsertTag(html_MenuBlock(i, (MenuBlock)blocks[i]));
            }

            DivTag divMenuPanelHeaderSmall = new DivTag("menupanelCompact");

            divMenuPanelHeaderSmall.InsertTag(html_MenuPanelHeader(true));

            // html_MenuBlock_Sections runs once per variant, so the shortcut dropdown for the
            // placeholder is also built once per variant.
            divMenuPanelHeaderSmall.InsertTag(html_MenuBlock_Sections((MenuBlock)blocks[0], true));

            divMenuPanel.InsertTag(divMenuPanelHeaderFull);

            divMenuPanel.InsertTag(divMenuPanelHeaderSmall);

            return divMenuPanel.Code;
        }

        /// <summary>
        /// Reads the stored visibility for a block from the session key "hidmbv{id}"; without a
        /// stored value only block 0, the shortcuts, is visible, e.g. id 0 gives true and id 3
        /// gives false. A stored value must convert to a boolean, or Convert.ToBoolean throws.
        /// </summary>
        protected bool GetMenuBlockVisibility(int id)
        {
            if (Session[string.Format("hidmbv{0}", id)] != null)
                return Convert.ToBoolean(Session[string.Format("hidmbv{0}", id)]);
            else
                return id < 1;
        }

        /// <summary>
        /// Stores the visibility under the same session key that GetMenuBlockVisibility reads, so
        /// it overrides the default from then on.
        /// </summary>
        protected void SetMenuBlockVisibility(int id, bool visible)
        {
            Session[string.Format("hidmbv{0}", id)] = visible;
        }

        private DivTag html_MenuPanelHeader(bool compactMode)
        {
            // The compact variant's header gets the id "menupanelHeaderCompact", the full one
            // "menupanelHeader".
            DivTag divHeader = new DivTag("menupanelHeader" + (compactMode ? "Compact" : ""));

            // Add show/hide link with image src for show/hide state
            // Note: The show/hide state depends on the CLASS of the menupanel div,
            //       with this being in a state opposite to the current one
            string imgVisible = "../images/pin.gif";
            string imgInvisible = "../images/unpin.gif";

            // The full panel shows pin.gif and the compact one unpin.gif.
            ImageTag imgHide = new ImageTag(compactMode ? imgInvisible : imgVisible);
            imgHide.AddAttribute("id", "showhidelink");
            imgHide.AddAttribute("alt", m_StrResMgr.GetString(-1, "GEN_HEADER_SHOW_HIDE_ICON_BAR"));
            imgHide.AddAttribute("style", "cursor:hand");
            imgHide.AddAttribute("onclick", SH_MENUPANELSCRIPT);
            divHeader.InsertTag(imgHide);
            return divHeader;
        }

        /// <summary>
        /// The result comes only from the configured globalization culture: true exactly when it
        /// equals "zh-CN" in a case-sensitive comparison; the string argument is not read.
        /// </summary>
        public bool HasChineseChars(string aString)
        {
            string globalizeCulture = Common.GetGlobalizationCulture();
            if (String.Compare(globalizeCulture, "zh-CN", false) == 0 /*contain chinese*/)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Gets block HTML for top-level menu panel section shortcuts
        /// </summary>
        /// <param name="menuBlock"></param>
        /// <param name="compactMode"></param>
        /// <returns></returns>
        private DivTag html_MenuBlock_Sections(MenuBlock menuBlock, bool compactMode)
        {
            // Defines the client variable flipText as "flipV flipH " for every culture except
            // zh-CN, and as empty for zh-CN. Registration uses the key "Header", so the second
            // call for the compact variant does not add a second script.
            if (!HasChineseChars(""))
            {
                
                Page.RegisterStartupScript("Header", SessionVars.ScriptEnclose("var flipText = 'flipV flipH '"));
            }
            else
            {
                Page.RegisterStartupScript("Header", SessionVars.ScriptEnclose("var flipText = ''"));
            }

            User user = ((Valraria.Data.User)((System.Web.SessionState.HttpSessionState)Session)["loggedInUser"]);

            // Tabs are indexed 0 Sales, 1 Marketing and 2 Service, and the switch below and
            // CreateShortcutDropdownMenu rely on that order. Each starts enabled from the user's
            // read right; Service needs either the customer service or the knowledge base right.
            ModuleTab[] menuTabs = new ModuleTab[] {
                                new ModuleTab(m_StrResMgr.GetString(-1, "GEN_TAB_TITLE_SALES"), 
                                                "salesTab_off.gif",
                                                "salesTab_off.gif",
                                                user.Rights.OpportunityRead.Value ),
                                new ModuleTab(m_StrResMgr.GetString(-1, "GEN_TAB_TITLE_MARKETING"), 
                                                "marketingTab_off.gif", 
                                                "marketingTab_off.gif",
                                                user.Rights.CampaignRead.Value),
                                new ModuleTab(m_StrResMgr.GetString(-1, "GEN_TAB_TITLE_SERVICE"), 
                                                "serviceTab_off.gif", 
                                                "serviceTab_off.gif",
                                                user.Rights.CustomerServiceRead.Value || user.Rights.KnowledgeBaseRead.Value)
            };

            DataSet sectionsDataSet = GetSections();
            DataTable sectionsTable = sectionsDataSet.Tables["ModuleTabs"];

            // Rows of the ModuleTabs table can only switch off a tab the user's rights allow. A
            // tab already disabled skips its row through continue, which here moves to the next
            // row; otherwise Enabled becomes true only for "yes" in any case, so marketing rights
            // plus enabled "no" disable Marketing. A DataRow returns DBNull rather than null for
            // an empty field, so an empty enabled value reads as "" and also disables the tab.
            // Rows with other ids are ignored.
            foreach (DataRow shortcut in sectionsTable.Rows)
            {
                if (shortcut["id"] != null && shortcut["enabled"] != null)
                {
                    string id = shortcut["id"].ToString().ToUpper();
                    switch (id)
                    {
                        case "SALES":
                            if (menuTabs[0].Enabled == false)
                                continue;
                            menuTabs[0].Enabled = (shortcut["enabled"].ToString().ToUpper() == "YES");
                            break;
                        case "MARKETING":
                            if (menuTabs[1].Enabled == false)
                                continue;
                            menuTabs[1].Enabled = (shortcut["enabled"].ToString().ToUpper() == "YES");
                            break;
                        case "SERVICE":
                            if (menuTabs[2].Enabled == false)  // Warning: If the user has service enabled, then
                                continue;                      // KnowledgeBase was true and we don't want to override that.
                            menuTabs[2].Enabled = (shortcut["enabled"].ToString().ToUpper() == "YES");
                            break;

                    }
                }
            }
            // The shortcut caption acts as a menu only when at least one tab is still enabled.
            if (menuTabs[0].Enabled || menuTabs[1].Enabled || menuTabs[2].Enabled)
                menuBlock.CaptionIsMenu = true;

            string modeSuffix = compactMode ? "CM" : "";

            //
            // If all tabs are disabled, hide the section tabs dropdown menu
            int EnabledModuleId = 0;
            // Finds whether every tab is disabled and, if not, the index of the first enabled one;
            // e.g. Sales off and Marketing on gives false and 1.
            bool bHideDropdown = AreAllTabsDisabled(menuTabs, ref EnabledModuleId);
            CreateShortcutDropdownMenu(menuTabs, bHideDropdown, EnabledModuleId);

            // The second argument is true only when the dropdown is shown.
            DivTag divMainPanel = menuBlock.BlockDiv(0, !bHideDropdown);


            DivTag divSections = new DivTag("sections" + modeSuffix);

            if (compactMode)
            {
                DivTag divMain = new DivTag("", "menublock");

                DivTag divHead = new DivTag("", "ddmenuhead_s_wrapper");

                DivTag divDropDownSection = new DivTag("", "ddmenuhead_s");

                // The trigger opens "ddmenulist_s0", the id of the list built in
                // CreateShortcutDropdownMenu.
                divDropDownSection.AddAttribute("onclick", string.Format("openddmenu(this, 'ddmenulist_s{0}')", 0));
                divDropDownSection.AddAttribute("onmouseover", "ddmh(this,'over')");
                divDropDownSection.AddAttribute("onmouseout", "ddmh(this,'out')");

                ImageTag imageDropDown = new ImageTag(@"../images/ddm_downarrow.gif");
                imageDropDown.AddAttribute("align", "absmiddle");
                imageDropDown.AddAttribute("hspace", "1px");
                imageDropDown.AddAttribute("class", "ddmenuimg");

                DivTag divTxtCurrentModule = new DivTag("", "ddmenuhead_sms");
                // HtmlEncode turns ">>" into "&gt;&gt;" so it displays as text.
                divTxtCurrentModule.SetText(Server.HtmlEncode(">>"));

                divDropDownSection.InsertTag(divTxtCurrentModule);
                divDropDownSection.InsertTag(imageDropDown);


                // With every tab disabled, the compact head stays empty and offers no way to open
                // the module list.
                if (bHideDropdown == false)
                    divHead.InsertTag(divDropDownSection);

                DivTag divDropSectionMain = new DivTag("", "ddmenuhead_s_wrapper");

                divMain.InsertTag(divHead);
                divMain.InsertTag(html_Shortcuts(true));
                return divMain;
            }
            else
            {
                // Full mode nests the shortcuts in "menublockcontent0" inside the block div
                // returned by BlockDiv.
                DivTag divMain = new DivTag("menublockcontent" + 0);
                divMain.InsertTag(html_Shortcuts(false));
                divMainPanel.InsertTag(divMain);
                return divMainPanel;
            }

        }

        //
        // This function creates the dropdown menu, which displays shortcut tab options for the user.
        // Add the control to the placeholder (which is declared on the .ascx), which gets inserted into
        // the client page.
        //
        private void CreateShortcutDropdownMenu(ModuleTab[] modTabs, bool bHideDropdown, int FirstModuleId)
        {
            // Nothing is added to the placeholder when the dropdown is hidden, so
            // FIRSTENABLEDMODULE is not defined in that case either.
            if (bHideDropdown)
                return;
            else
            {
                DivTag divList = new DivTag("ddmenulist_s0", "ddmenulist");

                // Item ids count every tab, enabled or not, so each keeps a fixed id by position:
                // Sales "ddmenucmd_s001", Marketing "ddmenucmd_s002", Service "ddmenucmd_s003".
                // Only enabled tabs are inserted into the list.
                int i = 1;
                DivTag divItem;

                foreach (ModuleTab tab in modTabs)
                {
                    divItem = new DivTag(string.Concat("ddmenucmd_s00", i++), tab.Enabled ? "ddmenucommand_s" : "ddmenucommand_s_disabled");
                    divItem.SetText(tab.Name);
                    if (tab.Enabled)
                    {
                        divList.InsertTag(divItem);
                    }
                }

                // Add the dropdown control to the designated spot in the Placeholder (defined in the HTML)
                placeholder.Controls.Add(divList.Control);

                // Publishes the index of the first enabled tab to client script as a global
                // variable.
                LiteralControl lc = new LiteralControl(string.Format("<script type=\"text/javascript\">var FIRSTENABLEDMODULE = {0};</script>", FirstModuleId));
                placeholder.Controls.Add(lc);
            }
        }

        //
        // This function calculates if all tabs are disabled. if yes we need to hide the dropdown menu because
        // the end user is not allowed to switch to other modules. EnabledModuleId set to the FIRST "Enabled" module
        // found
        //
        private static bool AreAllTabsDisabled(ModuleTab[] modTabs, ref int EnabledModuleId)
        {
            // Stops at the first enabled tab; for an empty array, or when all tabs are disabled,
            // it returns true and leaves EnabledModuleId at 0.
            bool result = true;
            EnabledModuleId = 0;
            for (int i = 0; i < modTabs.Length; i++)
            {
                if (modTabs[i].Enabled)
                {
                    result = false;
                    EnabledModuleId = i;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Gets block HTML for a top-level menu panel section.
        /// </summary>
        private DivTag html_MenuBlock(int id, MenuBlock menuBlock)
        {
            // get block div
            DivTag div = menuBlock.BlockDiv(id, true);	// we know this is for a menu panel, so force menu panel display

            // load content into div
            DivTag divContent = new DivTag("menublockcontent" + id);
            // An empty source means there is no panel control; in asp_menuPanelBlocks only block 0
            // has one, and that block goes through html_MenuBlock_Sections instead.
            if (menuBlock.IFrameSource != "")
            {
                Trace.Write("HEADER.ASCX :  LOADCONTROL ("+menuBlock.IFrameSource+")");
                // The control path is the application root plus the Panels folder, e.g.
                // "/crm/Panels/QuickSearch.ascx"; the cast throws if the control does not derive
                // from Panel.
                Valraria.Employee.Panels.Panel ctrl = (Valraria.Employee.Panels.Panel)LoadControl(Request.ApplicationPath + String.Format(@"/Panels/{0}", menuBlock.IFrameSource));
                // Adding the panel to Controls lets ASP.NET bring it up to this control's current
                // lifecycle stage before its PanelPostBackResult is read; removing it afterwards
                // keeps it from rendering as a child, because its HTML is captured into the string
                // below.
                Controls.Add(ctrl);

                // store the result so that Header can read it later
                PanelPostBackResult = PanelPostBackResult || ctrl.PanelPostBackResult;
                Trace.Warn("HEADER.ASCX :  ctrl.PanelPostBackResult =" + ctrl.PanelPostBackResult);
                Controls.Remove(ctrl);

                // The panel's output is rendered into a string and stored as the content div's
                // text.
                System.IO.StringWriter stringWriter = new System.IO.StringWriter();
                System.Web.UI.HtmlTextWriter writer = new HtmlTextWriter(stringWriter);
                ctrl.RenderControl(writer);
                divContent.SetText(stringWriter.ToString());
            }

            // insert tag into div and return div
            div.InsertTag(divContent);
            return div;
        }

        /// <summary>
        /// Gets HTML for shortcuts to recently loaded sections (e.g. CompanyEditor etc).
        /// </summary>
        /// <returns></returns>
        private HtmlTag html_Shortcuts(bool compactMode)
        {
            // Builds three module divs, "shortcuts0" to "shortcuts2", or "shortcutsCM0" to
            // "shortcutsCM2" in compact mode, each getting every shortcut row that passes the
            // filters below and belongs to that module or to none. The session must hold the
            // logged-in user, since its rights are checked for each row.
            User user = (User)Session["loggedInUser"];

            string modeSuffix = compactMode ? "CM" : "";

            HtmlTag shortcutSpan = new HtmlTag("span");

            DataSet sectionsDataSet = GetSections();
            DataTable sectionsTable = sectionsDataSet.Tables["shortcuts"];

            // The loop bound is fixed at three, the same count as the Sales, Marketing and Service
            // tabs.
            for (int modid = 0; modid < 3 /* there are 3 main modules */; modid++)
            {
                DivTag divShortcut0 = new DivTag("shortcuts" + modeSuffix + modid, "menucontent" + modeSuffix);

                foreach (DataRow shortcut in sectionsTable.Rows)
                {
                    // Added check for module id
                    int module = -1;

                    // "as string" yields null for DBNull, so a row without module_id keeps module
                    // -1; a value that fails int.Parse, such as "abc", drops the row from every
                    // module.
                    string modulestring = shortcut["module_id"] as string;
                    if (modulestring != null && modulestring != "")
                    {
                        try
                        {
                            module = int.Parse(modulestring);
                        }
                        catch
                        {
                            continue;
                        }
                    }

                    // remove reporter when it is not available
                    if (shortcut["id"] as string == "rep" &&
                        (Page.Session["reporterUrl"] == null || !Editions.isReporterAvailable(Session)))
                        continue;
					

                    // Hide Key Indicators if the user isn't in teh prefs
                    if (shortcut["id"] as string == "kin")
                    {
                        // The session must hold a bool under "userIsInKeyIndicators", since
                        // unboxing a missing value throws; "kin" also needs the dashboard enabled
                        // for the session's workspace name.
                        if ((bool)Page.Session["userIsInKeyIndicators"] == false)
                            continue;

                        GlobalAccess ga = new GlobalAccess();
                        if (ga.IsDashboardEnabled(Session["WORKSPACENAME"] as string) == false)
                            continue;
                    }

                    // Check user rights to remove modules
                    if ((shortcut["id"] as string == "opp") && (user.Rights.OpportunityRead.Value != true))
                        continue;
					
                    // Together with the "opp" check above, each rights check removes only the
                    // shortcut with its own id: "opp" needs opportunity read, "cs" customer
                    // service read, "kb" knowledge base read plus the knowledge base edition, and
                    // "cam" campaign read.
                    if ((shortcut["id"] as string == "cs") && (user.Rights.CustomerServiceRead.Value != true))
                        continue;
                    if ((shortcut["id"] as string == "kb") && (user.Rights.KnowledgeBaseRead.Value != true ||
                                                                !Editions.isKnowledgeBaseAvailable(Session)))                        
                        continue;
					
                    if ((shortcut["id"] as string == "cam") && (user.Rights.CampaignRead.Value != true))
                        continue;
                    if ((shortcut["id"] as string == "rep") && (Editions.IsReporterAvailable()))
                        continue;


                    // Module -1 places the shortcut in every module div, while module_id "1"
                    // places it only in div 1.
                    if (module == -1 || module == modid)
                    {
                        divShortcut0.InsertTag(html_Shortcut(shortcut, compactMode));
                    }
                }

                shortcutSpan.InsertTag(divShortcut0);
            }
            return shortcutSpan;
        }

        /// <summary>
        /// Builds one shortcut tile. The title comes from the resource "GEN_SHORTCUT_TITLE_" plus
        /// the upper-cased id, e.g. id "opp" looks up "GEN_SHORTCUT_TITLE_OPP", and falls back to
        /// the row's title column when that lookup is null or empty. The id and external columns
        /// must hold strings, since both are dereferenced.
        /// </summary>
        private DivTag html_Shortcut(DataRow Dr, bool compactMode)
        {
            string image = Dr["image"] as string;
            string url = Dr["url"] as string;
            string text = Dr["id"] as string;

            //
            //	use the title column if resource table does not contain the string
            //
            string title = m_StrResMgr.GetString(-1, "GEN_SHORTCUT_TITLE_" + text.ToUpper());
            if (title == "" || title == null)
                title = Dr["title"] as string;

            // External is true only for "yes" in any case.
            bool external = (Dr["external"] as string).ToLower() == "yes";

            // Three image states share one base name, e.g. image "opp" gives
            // "../images/shortcuts/opp_mouseOut.gif" and the matching "_mouseClicked" and
            // "_mouseOver" files.
            string image_off = string.Format(@"../images/shortcuts/{0}_mouseOut.gif", image);
            string image_on = string.Format(@"../images/shortcuts/{0}_mouseClicked.gif", image);
            string image_over = string.Format(@"../images/shortcuts/{0}_mouseOver.gif", image);

            string actualtitle = Context.Server.HtmlEncode(title);

            // For "mwd", a title stored in the session replaces the resource title.
            if (text == "mwd" && Session["OverwriteMyWorkDayTitle"] != null)
            {
                title = Session["OverwriteMyWorkDayTitle"] as string;
                title = Context.Server.HtmlEncode(title);
                actualtitle = Context.Server.HtmlEncode(title);
            }

            // Titles over 52 characters are cut to 50 plus "...", so 60 characters become 53;
            // titles of 52 characters or fewer are kept whole.
            if (title != null && title.Length > 52)
            {
                title = title.Substring(0, 50) + @"...";
            }

            DivTag divSC = new DivTag("shdiv" + text, "shortcut");

            divSC.AddAttribute("onmouseover", string.Format("sh_setbg(this, '{0}')", text));
            divSC.AddAttribute("onmouseout", string.Format("sh_clearbg(this,'{0}')", text));
            divSC.AddAttribute("onmousedown", "sh_down(this)");
            // External shortcuts pass the application path plus the row's URL, e.g. "/crm" and
            // "/x.aspx" give "/crm/x.aspx", while internal ones pass only the id.
            if (external)
                divSC.AddAttribute("onmouseup", string.Format("sh_upex(this, '{0}')", Request.ApplicationPath + url));
            else
                divSC.AddAttribute("onmouseup", string.Format("sh_up(this, '{0}')", text));

            // The three images are stacked, and only the mouse-out image starts with class
            // "visible"; their ids are the shortcut id, the id plus "_on" and the id plus "_over".
            DivTag divSCImage = new DivTag("", "shortcutimage");

            ImageTag offimg = new ImageTag(image_off);
            offimg.AddAttribute("id", text);
            offimg.AddAttribute("alt", Context.Server.HtmlEncode(Context.Server.HtmlEncode(Context.Session["DBDisplayName"] as string)));
            offimg.AddAttribute("class", "visible");

            ImageTag onimg = new ImageTag(image_on);
            onimg.AddAttribute("id", text + "_on");
            onimg.AddAttribute("alt", title);
            onimg.AddAttribute("class", "hidden");

            ImageTag overimg = new ImageTag(image_over);
            overimg.AddAttribute("id", text + "_over");
            overimg.AddAttribute("alt", actualtitle);
            overimg.AddAttribute("class", "hidden");

            divSCImage.InsertTag(offimg);
            divSCImage.InsertTag(onimg);
            divSCImage.InsertTag(overimg);

            DivTag divSCTitle = new DivTag("", "shortcuttitle");
            divSCTitle.SetText(title);

            divSC.InsertTag(divSCImage);
            // Compact mode shows only the image, without the title text.
            if (!compactMode)
                divSC.InsertTag(divSCTitle);

            return divSC;
        }

        /// <summary>
        /// Gets HTML for top menus.
        /// </summary>
        protected string asp_topMenus()
        {
            // Builds one dropdown head per enabled top menu taken from the page two levels up,
            // which must be a MaxPage or the cast throws.
            DivTag divSectionMenu = new DivTag("headermenu_id", "headermenu");

            // get top menu controls from page
            System.Collections.ArrayList arrTmp = ((Valraria.Web.UI.MaxPage)this.Parent.Parent).TopMenus;

            //
            //  Check that arrTmp is not null.  At logon, arrTmp is NULL, and causes an
            //  error to be displayed.
            //
            if (arrTmp == null)
                return divSectionMenu.Code;

            bool showHr = false;

            // The list index i, counted over all menus including disabled ones, names the list
            // each head opens, so with menu 1 disabled the heads open "ddmenulist0" and
            // "ddmenulist2".
            for (int i = 0; i < arrTmp.Count; i++)
            {
                Valraria.Web.UI.TopMenu menu = (Valraria.Web.UI.TopMenu)arrTmp[i];

                if (menu.Enabled)
                {
                    DivTag divHead = new DivTag("", "ddmenuhead");
                    divHead.AddAttribute("onclick", string.Format("openddmenu(this, 'ddmenulist{0}')", i));
                    divHead.AddAttribute("onmouseover", "ddmh(this,'over')");
                    divHead.AddAttribute("onmouseout", "ddmh(this,'out')");

                    ImageTag img = new ImageTag(menu.iconSrc);
                    img.AddAttribute("align", "absmiddle");

                    // span is added instead of div to prevent the ddmenu's automatic paragraph insertion
                    HtmlTag divText = new HtmlTag("span");
                    divText.SetText(menu.Text);

                    ImageTag imgDownArrow = new ImageTag(@"../images/ddm_downarrow.gif");
                    imgDownArrow.AddAttribute("align", "absmiddle");
                    imgDownArrow.AddAttribute("hspace", "1px");
                    imgDownArrow.AddAttribute("class", "ddmenuimg");

                    divHead.InsertTag(img);
                    divHead.InsertTag(divText);
                    divHead.InsertTag(imgDownArrow);

                    divSectionMenu.InsertTag(divHead);
                    showHr = false;
                }
            }

            if (showHr == false)
            {
                return divSectionMenu.Code;
            }

            return "";
        }

        /// <summary>
        /// Gets HTML for the resizer bar and button.
        /// </summary>
        protected string asp_Resizer()
        {
            // A "resizer" div holding a 1-pixel spacer image with id "resizerImage" and a
            // localized tooltip.
            DivTag divDragger = new DivTag("resizer");

            ImageTag imgDrag = new ImageTag(@"../images/spacer.gif");
            imgDrag.AddAttribute("width", "1px");
            imgDrag.AddAttribute("alt", m_StrResMgr.GetString(-1, "GEN_HEADER_EXPAND_MENU_PANEL"));
            imgDrag.AddAttribute("id", "resizerImage");

            divDragger.InsertTag(imgDrag);

            return divDragger.Code;
        }

        /// <summary>
        /// Loads config/sections.xml into a DataSet the first time per session and afterwards
        /// returns that same cached instance, so every caller in the session shares it. A missing
        /// or invalid file throws, as nothing here catches it. The header reads its "ModuleTabs"
        /// and "shortcuts" tables.
        /// </summary>
        private DataSet GetSections()
        {
            // Load sections from SESSION if possible to aid caching
            string fileName = Request.PhysicalApplicationPath + @"/config/sections.xml";

            DataSet sectionsDataSet;
            if (Session["shortcuts_ds"] == null)
            {
                sectionsDataSet = new DataSet("MenuStructureDataSet");
                sectionsDataSet.ReadXml(fileName);
                Session.Add("shortcuts_ds", sectionsDataSet);
            }
            else
            {
                sectionsDataSet = (DataSet)Session["shortcuts_ds"];
            }

            return sectionsDataSet;
        }
        /// <summary>
        /// Emits the client function secswitcher(i), which maps a shortcut id to its URL and
        /// returns an empty string for unknown ids.
        /// </summary>
        private LiteralControl SectionSwitcher()    // This is only used for toplinks (e.g. ((Marketing))).
        {
            // Builds a client function in JavaScript to return a section's URL given its ID.
            StringBuilder output = new StringBuilder(
            "\n<script language=\"javascript\">function secswitcher(i){var url=\"\";switch(i){");

            DataSet sectionsDataSet = GetSections();
            DataTable sectionsTable = sectionsDataSet.Tables["shortcuts"];

            foreach (DataRow shortcut in sectionsTable.Rows)
            {
                if (shortcut["id"] != null && shortcut["url"] != null)
                {
                    string id = shortcut["id"] as string;
                    string url = shortcut["url"] as string;

                    // Each row adds one case, e.g. id "opp" with URL "/Opp/Edit.aspx" becomes case
                    // "opp":url="/Opp/Edit.aspx";break; and both values pass through HtmlEncode
                    // first.
                    output.Append(string.Format("case \"{0}\":url=\"{1}\";break;",
                        Server.HtmlEncode(id),
                        Server.HtmlEncode(url)));
                }
            }

            output.Append("}return url;}</script>");

            return new LiteralControl(output.ToString());
        }

        #region Web Form Designer generated code
        /// <summary>
        /// Builds all header markup during initialization. The string resource manager must be read
        /// first because every builder uses it, and asp_Header must run before asp_menuPanelBlocks
        /// because it sets CurrentUser; the concatenation below evaluates its parts left to right.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

            Trace.Write("HEADER's OnInit Begin");

            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            Literal mylit = new Literal();
            mylit.Text =
                "<div style='display:inline'>" + // Hack because webform_init's won't be called on I insert user controls without own tags
                asp_Header() +
                asp_topMenus() +
                asp_menuPanelBlocks() +
                asp_Resizer() +
                "</div>";
            // CreateShortcutDropdownMenu has already added the dropdown lists to the placeholder
            // while asp_menuPanelBlocks ran, so this literal comes after them among the
            // placeholder's controls.
            placeholder.Controls.Add(mylit);
            base.OnInit(e);

            Trace.Write("HEADER's OnInit End");

            //
            //  Setup variables to be used globally in dynamically generated client global functions
            //
            string[,] datamap = new string[,] 
            {   {"tabSalesName", "GEN_TAB_TITLE_SALES"},
                {"tabMarketingName", "GEN_TAB_TITLE_MARKETING"},
                {"tabServiceName", "GEN_TAB_TITLE_SERVICE"} 
            };
            
            // Pairs each client variable name with a resource key, e.g. tabSalesName with
            // GEN_TAB_TITLE_SALES; the generated script is registered once per control type under
            // "__JSSTRING_SCRIPT__".
            JSStringBuilder myjsbuilder = new JSStringBuilder(datamap);

            //  Setup JS Global variables definitions            
            //  
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", myjsbuilder.GetGeneratedString(m_StrResMgr, true));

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
