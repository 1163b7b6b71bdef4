/*
 * Builds the header of the external portal as an ASP.NET user control and emits most of its markup
 * as HTML strings. OnInit reads the admin and portal flags from session and takes the string
 * resource manager from session. It then joins the header, top menus, menu panels and resizer into
 * one Literal placed in the placeholder. The shortcut icons and the client-side secswitcher script
 * both come from a sections XML file loaded into a DataSet, which is cached in session outside
 * admin mode. Panel user controls are loaded, rendered to text and removed while the markup is
 * built, and any panel that reports true sets PanelPostBackResult.
 */
namespace Valraria.External {
    using System;
    using System.Text;
    using System.IO;
    using System.Diagnostics;
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Collections;
    using System.Collections.Generic;
    using Valraria;
    using Valraria.Web;
    using Valraria.Administrator;
    using Valraria.Data;
    using Valraria.External;
    using Valraria.External.Panels;
    using Valraria.Web.UI;
    using ASP;
    
    
    public partial class Header : Valraria.Web.UI.MaxControl {
        
        /// <summary>
        /// Assigned from session key "StringResourceManager" in OnInit before any markup is built,
        /// and every text lookup in the control goes through it; if the key is missing, the first
        /// GetString call throws NullReferenceException.
        /// </summary>
        private Valraria.Administrator.StrResourceMgr m_StrResMgr;
        
        /// <summary>
        /// True only when session "blIsAdminMode" holds true. It selects AdminSections.xml, stops
        /// session caching of sections, limits the panels to the module block and drops the online
        /// help entry.
        /// </summary>
        private bool bIsExternalAdmin;
        
        /// <summary>
        /// Set in OnInit only in admin mode with portal context "MA_PARTNER"; when true, shortcuts
        /// whose id contains VCA are left out.
        /// </summary>
        private bool bIsPartnerPortalAdmin;
        
        /// <summary>
        /// Set in OnInit only in admin mode with portal context "MA_CUSTOMER"; when true, shortcuts
        /// whose id contains VPA are left out.
        /// </summary>
        private bool bIsCustomerPortalAdmin;
        
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidStatusLineTemplate;
        
        protected System.Web.UI.WebControls.PlaceHolder placeholder;
        
        protected System.Web.UI.HtmlControls.HtmlInputHidden pageHref;
        
        protected System.Web.UI.HtmlControls.HtmlInputHidden pageId;
        
        protected System.Web.UI.HtmlControls.HtmlInputHidden pageModuleId;
        
        protected System.Web.UI.WebControls.ImageButton hiddenSubmit;
        
        /// <summary>
        /// Attached as the onclick of the pin or unpin image in both the full and the compact panel
        /// header.
        /// </summary>
        private const string SH_MENUPANELSCRIPT = "mp.switchMode();";
        
        protected DefaultProfile Profile {
            get {
                // Casts the request's profile to DefaultProfile; this throws InvalidCastException
                // if the configured profile is of another type.
                return ((DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected global_asax ApplicationInstance {
            get {
                // Casts the running application object to global_asax, so the cast fails if the
                // application class differs.
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Runs after OnInit has already built the markup. The false written below therefore
        /// replaces any true that a panel reported during html_MenuBlock.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e) {
            this.Trace.Write("HEADER.ASCX: LOAD START");
            this.PanelPostBackResult = false;
            // Fixes the control's ID, which also sets the prefix of the client IDs of its child
            // controls.
            this.ID = "hdr";
            // Appended at the end of Controls, so the secswitcher script renders after the content
            // already in the control.
            this.Controls.Add(this.SectionSwitcher());
            // The startup script key makes ASP.NET emit the sectionName0 assignment once per page,
            // even if registered again. The value is the localized first section name.
            this.Page.RegisterStartupScript("RegModuleName_0", string.Format("<script language=javascript>sectionName0 = \'{0}\';</script>", this.m_StrResMgr.GetString(-1, "MNU_ADMN_SECTNAME_0")));
            this.Trace.Write("HEADER.ASCX: LOAD END");
        }
        
        /// <summary>
        /// Builds a ul of help entries in a fixed order. "help_help" appears when helpVisible is
        /// true or unset. "help_online" also needs helpIncludeOnlineHelp and non-admin mode.
        /// "help_about" is always added.
        /// </summary>
        private HtmlTag ConstructHelpMenu(string id, string cssclass) {
            // Create the menu (actually an ordered list)
            HtmlTag divHelpMenu = new HtmlTag("ul");
            divHelpMenu.AddAttribute("id", id);
            divHelpMenu.AddAttribute("class", cssclass);
            // Add the menu items
            if (ExternalSessionManagement.GetSessionVariableBool(this.Page, "helpVisible", true)) {
                this.AddHelpMenuOption(ref divHelpMenu, this.m_StrResMgr.GetString(-1, "MNU_HELP_CONTENTS"), "help_help");
            }
            if (!this.bIsExternalAdmin && ExternalSessionManagement.GetSessionVariableBool(this.Page, "helpVisible", true) && ExternalSessionManagement.GetSessionVariableBool(this.Page, "helpIncludeOnlineHelp", true)) {
                this.AddHelpMenuOption(ref divHelpMenu, this.m_StrResMgr.GetString(-1, "MNU_HELP_ONLINECONTENTS"), "help_online");
            }
            this.AddHelpMenuOption(ref divHelpMenu, this.m_StrResMgr.GetString(-1, "MNU_HELP_ABOUT"), "help_about");
            return divHelpMenu;
        }
        
        private void AddHelpMenuOption(ref HtmlTag divHelpMenu, string text, string id) {
            // An empty url makes the four-argument overload skip the url attribute.
            this.AddHelpMenuOption(ref divHelpMenu, text, id, "");
        }
        
        private void AddHelpMenuOption(ref HtmlTag divHelpMenu, string text, string id, string url) {
            HtmlTag li = new HtmlTag("li");
            li.SetText(text);
            li.AddAttribute("id", id);
            // The url attribute is written HTML-encoded and only when a url is given; items are
            // appended in call order.
            if ((url != "")) {
                li.AddAttribute("url", this.Server.HtmlEncode(url));
            }
            divHelpMenu.InsertTag(li);
        }
        
        /// <summary>
        /// Returns the HTML of the left menu panel. Blocks are picked from parallel caption and
        /// source arrays, filtered by session settings, and rendered twice: a full layout with
        /// every block and a compact layout with only the sections block.
        /// </summary>
        protected string asp_menuPanelBlocks() {
            System.Collections.ArrayList arrMenuBlocks = new System.Collections.ArrayList();
            // If admin then don't display IFrames, else display them if they have content
            string[] arrCaptions;
            string[] arrIFrameSources;
            // An empty source means no panel control is loaded for that block. In admin mode only
            // the module block exists.
            if (this.bIsExternalAdmin) {
                arrCaptions = new string[] {
                    this.Server.HtmlEncode(this.m_StrResMgr.GetString(-1, "MNU_PNL_TITLE_MODULE"))};
                arrIFrameSources = new string[] {
                    ""};
            }
            else {
                arrCaptions = new string[] {
                    this.Server.HtmlEncode(this.m_StrResMgr.GetString(-1, "MNU_PNL_TITLE_MODULE")),
                    this.Server.HtmlEncode(this.m_StrResMgr.GetString(-1, "MNU_PNL_TITLE_QUICK_INF")),
                    this.Server.HtmlEncode(this.m_StrResMgr.GetString(-1, "MNU_PNL_TITLE_LINKS"))};
                arrIFrameSources = new string[] {
                    "",
                    "QuickInfo.ascx",
                    "ExtLinks.ascx"};
            }
            // Set to show or hide based on the setting(s).
            this.showModuleTabs = false;
            // The content check runs only while the setting reads true or is unset. Its result is
            // written back to session "quickInfoVisible", so a panel with no text is hidden in the
            // filter below.
            if (ExternalSessionManagement.GetSessionVariableBool(this.Page, "quickInfoVisible", true)) {
                bool hasQuickInfo = false;
                try {
                    // A missing "quickInfoText" entry makes ToString throw, which falls back to
                    // building the text from the session address book's UDF access. Any exception
                    // there is not caught.
                    hasQuickInfo = (0 < this.Session["quickInfoText"].ToString().Length);
                }
                catch (System.Exception) {
                    UdfAccess udfAccess = ((AddressBookMaster)(this.Page.Session["maxAb"])).CreateUdfAccess(this.Page.Session["loginString"].ToString());
                    hasQuickInfo = (0 < QuickInfoList.GetQInfoString(this.Page, udfAccess).Length);
                }
                this.Page.Session["quickInfoVisible"] = hasQuickInfo;
            }
            // Counts the blocks that pass the filters, so it always equals arrMenuBlocks.Count.
            int intBlk = 0;
            for (int x = 0; (x < arrCaptions.Length); x = (x + 1)) {
                // QuickInfo needs quickInfoVisible and ExtLinks needs linksVisible; the module
                // block has an empty source and always passes both tests. For example, with quick
                // info hidden, Links is stored at position 1 but its visibility is read with x =
                // 2, i.e. from "hidmbv2".
                if (((arrIFrameSources[x].CompareTo("QuickInfo.ascx") != 0) || ExternalSessionManagement.GetSessionVariableBool(this.Page, "quickInfoVisible", true))) {
                    if (((arrIFrameSources[x].CompareTo("ExtLinks.ascx") != 0) || ExternalSessionManagement.GetSessionVariableBool(this.Page, "linksVisible", true))) {
                        MenuBlock mb = new MenuBlock(arrCaptions[x], this.GetMenuBlockVisibility(x));
                        // Only the first block is affected; it turns its caption into plain text
                        // instead of a menu trigger.
                        if (((x == 0) && !this.showModuleTabs)) {
                            mb.CaptionIsMenu = false;
                        }
                        mb.IFrameSource = arrIFrameSources[x];
                        arrMenuBlocks.Add(mb);
                        intBlk = (intBlk + 1);
                    }
                }
            }
            // Build the Master div
            DivTag divMenuPanel = new DivTag("menupanels");
            // The outer div holds both layouts, each starting with its own pin or unpin header.
            divMenuPanel.AddAttribute("float", "left");
            divMenuPanel.AddAttribute("width", "230px");
            // Build the full mode div
            DivTag divFull = new DivTag("menupanelFull");
            divFull.AddAttribute("float", "left");
            divFull.AddAttribute("width", "100%");
            divFull.InsertTag(this.html_MenuPanelHeader(false));
            // Add the Sections menu as a special case
            divFull.InsertTag(this.html_MenuBlock_Sections(((MenuBlock)(arrMenuBlocks[0])), false));
            // Blocks after the first are numbered by their position in the filtered list, so the
            // Links block becomes id 1 when QuickInfo is filtered out.
            for (int bl = 1; (bl < intBlk); bl = (bl + 1)) {
                divFull.InsertTag(this.html_MenuBlock(bl, ((MenuBlock)(arrMenuBlocks[bl]))));
            }
            // Build the compact mode div
            DivTag divCompact = new DivTag("menupanelCompact");
            divCompact.InsertTag(this.html_MenuPanelHeader(true));
            // The compact layout receives only the sections block and no panel blocks.
            divCompact.InsertTag(this.html_MenuBlock_Sections(((MenuBlock)(arrMenuBlocks[0])), true));
            divMenuPanel.InsertTag(divFull);
            divMenuPanel.InsertTag(divCompact);
            return divMenuPanel.Code;
        }
        
        /// <summary>
        /// Reads the open or closed state of a block from session key "hidmbv{id}". With no stored
        /// value only block 0 is open: id 0 gives true, ids 1 and 2 give false.
        /// </summary>
        protected bool GetMenuBlockVisibility(int id) {
            if ((this.Session[("hidmbv" + id)] != null)) {
                // The stored value is read from the same "hidmbv{id}" key that
                // SetMenuBlockVisibility writes.
                return System.Convert.ToBoolean(this.Session[("hidmbv" + id)]);
            }
            else {
                return (id < 1);
            }
        }
        
        protected void SetMenuBlockVisibility(int id, bool visible) {
            // The value stays in session, so later GetMenuBlockVisibility calls with the same id
            // return it instead of the default.
            this.Session[("hidmbv" + id)] = visible;
        }
        
        /// <summary>
        /// The compact header gets the id suffix "Compact" and the unpin image; the full header
        /// gets the pin image. Both share the id "showhidelink".
        /// </summary>
        private DivTag html_MenuPanelHeader(bool compactMode) {
            DivTag div = new DivTag(("menupanelHeader" 
                            + (compactMode ? "Compact" : "")));
            // Determine image source
            string imgPin = "../images/pin.gif";
            string imgUnpin = "../images/unpin.gif";
            bool ismin = compactMode;
            ImageTag tag = new ImageTag((ismin ? imgUnpin : imgPin));
            tag.AddAttribute("id", "showhidelink");
            tag.AddAttribute("alt", "Click to show/hide the icon bar");
            tag.AddAttribute("title", "Click to show/hide the icon bar");
            tag.AddAttribute("style", "cursor:pointer");
            tag.AddAttribute("onclick", SH_MENUPANELSCRIPT);
            div.InsertTag(tag);
            return div;
        }
        
        private DivTag html_MenuBlock_Sections(MenuBlock menuBlock, bool compactMode) {
            // "CM" is appended to the sections and shortcut ids in compact mode, so the two
            // layouts never share those element ids.
            string size = (compactMode ? "CM" : "");
            // Get the module information
            string[] modalts = new string[0];
            string[] modulesources = new string[0];
            // In full mode the result is wrapped in the block's own div and content div
            // "menublockcontent0". In compact mode a separate div with class "menublock" is
            // returned instead.
            DivTag div = menuBlock.BlockDiv(0);
            if (!compactMode) {
                // Prepare the content div
                DivTag divContent = new DivTag(("menublockcontent" + "0"));
                DivTag divSections = new DivTag(("sections" + size));
                // Each icon links to switchmodule(i) and gets the id "moduleimage{i}"; a fixed
                // bottom image closes the column.
                if (this.showModuleTabs) {
                    // Generate the module icons
                    for (int i = 0; (i < modalts.Length); i = (i + 1)) {
                        HtmlTag anchor = new HtmlTag("a");
                        anchor.AddAttribute("href", string.Format("javascript:switchmodule({0})", i, modalts[i]));
                        ImageTag iconModule = new ImageTag(("../images/" + modulesources[i]));
                        iconModule.AddAttribute("id", ("moduleimage" + i));
                        anchor.InsertTag(iconModule);
                        // Add the icon
                        divSections.InsertTag(anchor);
                        // BR
                        divSections.InsertTag(new HtmlTag("br"));
                    }
                    // Draw the bottom
                    ImageTag imgBottom = new ImageTag("../images/gBar_bottom.jpg");
                    imgBottom.AddAttribute("height", "36");
                    imgBottom.AddAttribute("width", "26");
                    divSections.InsertTag(imgBottom);
                    divContent.InsertTag(divSections);
                }
                divContent.InsertTag(this.html_Shortcuts(false));
                div.InsertTag(divContent);
                return div;
            }
            else {
                // In compact mode the module icons get the ids "moduleimageCM{i}" and start hidden
                // with display:none; the shortcuts follow in compact form.
                DivTag divBlock = new DivTag("", "menublock");
                DivTag divHeadWrap = new DivTag("", "ddmenuhead_s_wrapper");
                if (this.showModuleTabs) {
                    // Generate the module icons
                    for (int i = 0; (i < modalts.Length); i = (i + 1)) {
                        ImageTag iconModule = new ImageTag(("../images/" + modulesources[i]));
                        iconModule.AddAttribute("id", ("moduleimageCM" + i));
                        iconModule.AddAttribute("style", "display:none");
                        divHeadWrap.InsertTag(iconModule);
                    }
                    divBlock.InsertTag(divHeadWrap);
                }
                divBlock.InsertTag(this.html_Shortcuts(true));
                return divBlock;
            }
        }
        
        /// <summary>
        /// Wraps a panel block. When the block has a source, the panel control is loaded from the
        /// application's Panels folder and rendered to a string at once, and that text becomes the
        /// block content.
        /// </summary>
        private DivTag html_MenuBlock(int id, MenuBlock menuBlock) {
            DivTag div = menuBlock.BlockDiv(id);
            // Prepare the content div
            DivTag divContent = new DivTag(("menublockcontent" + id));
            // Render IFrame if necessary and the control is known
            if ((menuBlock.IFrameSource != "")) {
                this.Trace.Write(("HEADER.ASCX :  LOADCONTROL (" 
                                + (menuBlock.IFrameSource + ")")));
                // For example, the source "ExtLinks.ascx" loads
                // "{ApplicationPath}/Panels/ExtLinks.ascx". The cast throws if the loaded control
                // is not a Panel.
                Valraria.External.Panels.Panel ctrl = ((Valraria.External.Panels.Panel)(this.LoadControl((this.Request.ApplicationPath 
                                + string.Format("/Panels/{0}", menuBlock.IFrameSource)))));
                System.IO.StringWriter stringWrite = new System.IO.StringWriter();
                HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);
                ctrl.RenderControl(htmlWrite);
                divContent.SetText(stringWrite.ToString());
                // The markup has already been captured by RenderControl. Removing the control
                // below keeps it from rendering a second time as a child of the header.
                this.Controls.Add(ctrl);
                // Once any panel reports true the flag stays true; for example, Quick Info false
                // then Links true gives true.
                if ((this.PanelPostBackResult == false)) {
                    this.PanelPostBackResult = ctrl.PanelPostBackResult;
                }
                this.Trace.Warn(("HEADER.ASCX :  ctrl.PanelPostBackResult =" 
                                + ctrl.PanelPostBackResult));
                this.Controls.Remove(ctrl);
            }
            div.InsertTag(divContent);
            return div;
        }
        
        /// <summary>
        /// Builds three shortcut groups, j = 0 to 2, with ids "shortcuts{size}{j}". A row goes only
        /// into the group equal to its module_id, or into all three when module_id is empty or
        /// missing. For example, "1" lands only in shortcuts1, while "" lands in shortcuts0,
        /// shortcuts1 and shortcuts2.
        /// </summary>
        private HtmlTag html_Shortcuts(bool compactMode) {
            string size = (compactMode ? "CM" : "");
            HtmlTag shortcutSpan = new HtmlTag("span");
            // Fetch the shortcuts from xml file
            // e.g. id="VCA" image="icon_VCA.png" url="configmgr.aspx" title="View Team Administration" external="no"
            System.Data.DataSet ds = this.GetSections();
            for (int j = 0; (j <= 2); j = (j + 1)) {
                DivTag shortcutDiv = new DivTag(("shortcuts" + (size + j)), ("menucontent" + size));
                // Individual icons
                System.Data.DataTable table = ds.Tables["shortcuts"];
                foreach (System.Data.DataRow Dr in table.Rows) {
                    // Sort out module
                    int m = -1;
                    // The as cast yields null for DBNull or a non-string value, which leaves m at
                    // -1 and puts the row in every group.
                    string intstr = Dr["module_id"] as string;
                    if (((intstr != null) 
                                && (intstr != ""))) {
                        try {
                            m = int.Parse(intstr);
                        }
                        catch {
                            // A module_id that does not parse as an integer drops the row from
                            // every group.
                            continue;
                        }
                    }
                    if (((Dr["id"] as string) == "rep")) {
                        if ((this.Page.Session["reporterUrl"] == null)) {
                            continue;
                        }
                    }
                    if (((Dr["id"] as string) == "kin")) {
                        // The unboxing cast throws NullReferenceException if
                        // "userIsInKeyIndicators" is absent from session.
                        if ((((bool)(this.Page.Session["userIsInKeyIndicators"])) == false)) {
                            continue;
                        }
                    }
                    if (((Dr["id"] as string) == "kb")) {
                        if ((Valraria.Portal.Shared.Editions.isKnowledgeBaseAvailable(this.Session) == false)) {
                            continue;
                        }
                    }
                    if (((m == -1) 
                                || (m == j))) {
                        // Check if we should add this icon
                        bool bAdd = true;
                        // Only the first matching test decides bAdd. The Main.aspx, Opportunities,
                        // CSCases, KBase and AddressBook url tests are case-sensitive; the later
                        // url and id tests compare in upper case.
                        if ((-1 < Dr["url"].ToString().IndexOf("Main.aspx"))) {
                            bool bNews = ExternalSessionManagement.GetSessionVariableBool(this.Page, "newsVisible", true);
                            bool bEvents = ExternalSessionManagement.GetSessionVariableBool(this.Page, "eventsVisible", true);
                            // The Main.aspx shortcut is shown if either news or events is visible.
                            // When only one is visible, the title is renamed to match it.
                            bAdd = (bNews ? true : bEvents);
                            // One news or hide to show the other
                            if (((bNews == true) 
                                        && (bEvents == false))) {
                                // This edits the DataRow itself. Outside admin mode the row
                                // belongs to the DataSet cached in session, so the new title
                                // persists there.
                                Dr["title"] = this.m_StrResMgr.GetString(-1, "GEN_TITLE_NEWS");
                            }
                            else {
                                if (((bNews == false) 
                                            && (bEvents == true))) {
                                    Dr["title"] = this.m_StrResMgr.GetString(-1, "GEN_TITLE_EVENTS");
                                }
                            }
                        }
                        else {
                            if ((-1 < Dr["url"].ToString().IndexOf("Opportunities.aspx"))) {
                                bAdd = ExternalSessionManagement.GetSessionVariableBool(this.Page, "oppsVisible", true);
                            }
                            else {
                                if ((-1 < Dr["url"].ToString().IndexOf("CSCases.aspx"))) {
                                    bAdd = ExternalSessionManagement.GetSessionVariableBool(this.Page, "customerSvcVisible", true);
                                }
                                else {
                                    if ((-1 < Dr["url"].ToString().IndexOf("KBase.aspx"))) {
                                        bAdd = ExternalSessionManagement.GetSessionVariableBool(this.Page, "knowledgeBaseVisible", true);
                                    }
                                    else {
                                        if ((-1 < Dr["url"].ToString().IndexOf("AddressBook.aspx"))) {
                                            bAdd = ExternalSessionManagement.GetSessionVariableBool(this.Page, "leadsVisible", true);
                                        }
                                        else {
                                            // Visibility of the configuration manager and news
                                            // shortcuts is decided by access group membership
                                            // rather than a session flag.
                                            if ((-1 < Dr["url"].ToString().ToUpper().IndexOf("CONFIGMGR.ASPX"))) {
                                                bAdd = ExternalSessionManagement.AssertAccessGroupMembership(this.Page, true, false);
                                            }
                                            else {
                                                if ((-1 < Dr["url"].ToString().ToUpper().IndexOf("NEWS.ASPX"))) {
                                                    bAdd = ExternalSessionManagement.AssertAccessGroupMembership(this.Page, false, true);
                                                }
                                                else {
                                                    // A row whose id contains MAIN reaches this test
                                                    // only if its url matched none of the tests above.
                                                    // If its url contains Main.aspx, the news and events
                                                    // rule decides instead.
                                                    if ((-1 < Dr["id"].ToString().ToUpper().IndexOf("MAIN"))) {
                                                        // MAIN: Don't add to menu - have special button
                                                        bAdd = false;
                                                    }
                                                    else {
                                                        // These are substring matches, so any id containing
                                                        // VCA or VPA is affected, not only exact ids.
                                                        if (((-1 < Dr["id"].ToString().ToUpper().IndexOf("VCA")) 
                                                                    && this.bIsPartnerPortalAdmin)) {
                                                            // VCA: Don't add the VIEW TEAM ADMINISTRATION on PARTNER PORTAL ADMIN
                                                            bAdd = false;
                                                        }
                                                        else {
                                                            if (((-1 < Dr["id"].ToString().ToUpper().IndexOf("VPA")) 
                                                                        && this.bIsCustomerPortalAdmin)) {
                                                                // VPA: Don't add the VIEW PORTAL ADMINISTRATION on CUSTOMER PORTAL ADMIN
                                                                bAdd = false;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (bAdd) {
                            shortcutDiv.InsertTag(this.html_Shortcut(Dr, compactMode));
                        }
                    }
                }
                shortcutSpan.InsertTag(shortcutDiv);
            }
            return shortcutSpan;
        }
        
        /// <summary>
        /// Renders one shortcut as a div holding three images plus, in full mode, a title. Mouse
        /// handlers on the div call the client sh_* functions with the shortcut id or url.
        /// </summary>
        private DivTag html_Shortcut(System.Data.DataRow Dr, bool compactMode) {
            // Source of the default image
            string src = Dr["image"] as string;
            string url = Dr["url"] as string;
            // ID of the icons
            string id = Dr["id"] as string;
            // Title for them portal home icon
            string title_b = this.m_StrResMgr.GetString(-1, ("GEN_SHORTCUT_TITLE_" + id.ToUpper()));
            if (((title_b == "") 
                        || (title_b == null))) {
                title_b = (Dr["title"] as string);
            }
            // Any casing of "yes" marks the shortcut as external; a missing external value makes
            // ToLower throw.
            bool ext = ((Dr["external"] as string).ToLower() == "yes");
            // Source of the default image
            string imgNormal = string.Format("../images/shortcuts/{0}_mouseOut.gif", src);
            // Source of the mousedown image
            string imgDown = string.Format("../images/shortcuts/{0}_mouseClicked.gif", src);
            // Source of the mousedover image
            string imgOver = string.Format("../images/shortcuts/{0}_mouseOver.gif", src);
            // Outer container
            DivTag divSE = new DivTag(("shdiv" + id), "shortcut");
            divSE.AddAttribute("onmouseover", string.Format("sh_setbg(this, \'{0}\')", id));
            divSE.AddAttribute("onmouseout", string.Format("sh_clearbg(this,\'{0}\')", id));
            divSE.AddAttribute("onmousedown", "sh_down(this)");
            if (ext) {
                // SE
                if (url.StartsWith("/")) {
                    url = (this.Request.ApplicationPath + url);
                }
                divSE.AddAttribute("onmouseup", string.Format("sh_upex(this, \'{0}\')", url));
            }
            else {
                // VCAP
                if (((id.ToUpper().Equals("VPA")) 
                            || (id.ToUpper().Equals("VCA")))) {
                    if ((url.Trim().Length == 0)) {
                        // Get admin base URL
                        int i = this.Request.Url.OriginalString.IndexOf("/admin/", System.StringComparison.InvariantCultureIgnoreCase);
                        url = (this.Request.Url.OriginalString.Substring(0, i) + "/Default.aspx");
                    }
                    divSE.AddAttribute("onmouseup", string.Format("document.location.href = \"{0}\";", url));
                }
                else {
                    // PORTAL
                    divSE.AddAttribute("onmouseup", string.Format("sh_up(this, \'{0}\');", id));
                }
            }
            // Create the image div
            DivTag divIm = new DivTag("", "shortcutimage");
            string strPortal = "";
            // The session value "_portalName" takes precedence; the lookup through
            // ExternalSessionManagement is used only when it is absent.
            if (this.Session["_portalName"] != null) {
                strPortal = (this.Session["_portalName"] as string);
            }
            else {
                strPortal = ExternalSessionManagement.GetPortalName(this.Page);
            }
            // Create the default image
            ImageTag imNorm = new ImageTag(imgNormal);
            imNorm.AddAttribute("id", id);
            // The resting image shows the portal name as its tooltip, while the clicked and hover
            // images show the shortcut title.
            imNorm.AddAttribute("alt", strPortal);
            imNorm.AddAttribute("title", strPortal);
            imNorm.AddAttribute("class", "visible");
            // Create the mousedown image
            ImageTag imDown = new ImageTag(imgDown);
            // The ids "{id}", "{id}_on" and "{id}_over" together with the visible and hidden
            // classes tie the three images to one shortcut.
            imDown.AddAttribute("id", (id + "_on"));
            imDown.AddAttribute("alt", title_b);
            imDown.AddAttribute("title", title_b);
            imDown.AddAttribute("class", "hidden");
            // Create the mouseover image
            ImageTag imOver = new ImageTag(imgOver);
            imOver.AddAttribute("id", (id + "_over"));
            imOver.AddAttribute("alt", Server.HtmlEncode(title_b));
            imOver.AddAttribute("title", Server.HtmlEncode(title_b));
            imOver.AddAttribute("class", "hidden");
            // Add the images to the div
            divIm.InsertTag(imNorm);
            divIm.InsertTag(imDown);
            divIm.InsertTag(imOver);
            // Container for the title
            DivTag divTx = new DivTag("", "shortcuttitle");
            divTx.SetText(title_b);
            divSE.InsertTag(divIm);
            // Add them to compact difv
            if ((compactMode == false)) {
                divSE.InsertTag(divTx);
            }
            return divSE;
        }
        
        /// <summary>
        /// Builds the drop-down menu heads from the TopMenus of the control's grandparent. That
        /// parent must be a MaxPage, or the cast throws. A null list returns an empty header div.
        /// </summary>
        protected string asp_topMenus() {
            DivTag divM = new DivTag("headermenu_id", "headermenu");
            // Here we need to access topMenus collection in parent page
            System.Collections.ArrayList arrMenus = ((MaxPage)(this.Parent.Parent)).TopMenus;
            if ((arrMenus == null)) {
                return divM.Code;
            }
            bool hide = false;
            for (int t = 0; (t < arrMenus.Count); t = (t + 1)) {
                TopMenu menu = ((TopMenu)(arrMenus[t]));
                // Menus with blank text or disabled are skipped.
                if (((menu.Text.Trim().Length != 0) 
                            && menu.Enabled)) {
                    DivTag divH = new DivTag("", "ddmenuhead");
                    // t is the index in the full list, so skipped menus leave gaps; for example,
                    // menus 0 and 2 shown with 1 disabled give ddmenulist0 and ddmenulist2.
                    divH.AddAttribute("onclick", string.Format("openddmenu(this, \'ddmenulist{0}\')", t));
                    divH.AddAttribute("onmouseover", "ddmh(this,\'over\')");
                    divH.AddAttribute("onmouseout", "ddmh(this,\'out\')");
                    ImageTag icon = new ImageTag(menu.iconSrc);
                    icon.AddAttribute("align", "absmiddle");
                    HtmlTag span = new HtmlTag("span");
                    span.SetText(menu.Text);
                    ImageTag arrow = new ImageTag("../images/ddm_downarrow.gif");
                    arrow.AddAttribute("align", "absmiddle");
                    arrow.AddAttribute("hspace", "1");
                    arrow.AddAttribute("class", "ddmenuimg");
                    divH.InsertTag(icon);
                    divH.InsertTag(span);
                    divH.InsertTag(arrow);
                    divM.InsertTag(divH);
                    hide = false;
                }
            }
            if ((hide != false)) {
                // Disable toolbar
                return "";
            }
            return divM.Code;
        }
        
        /// <summary>
        /// Emits the "resizer" div holding a 1px-wide, full-height spacer image with the id
        /// "resizerImage".
        /// </summary>
        protected string asp_Resizer() {
            DivTag divResizer = new DivTag("resizer");
            ImageTag imgResizer = new ImageTag("../images/spacer.gif");
            imgResizer.AddAttribute("width", "1px");
            imgResizer.AddAttribute("alt", "Drag the line to expand/shrink the menu panel");
            imgResizer.AddAttribute("title", "Drag the line to expand/shrink the menu panel");
            imgResizer.AddAttribute("id", "resizerImage");
            imgResizer.AddAttribute("height", "100%");
            divResizer.InsertTag(imgResizer);
            return divResizer.Code;
        }
        
        /// <summary>
        /// Returns the shortcut definitions. Outside admin mode the DataSet is loaded once from
        /// sections.xml and then reused from session "shortcuts_ds". In admin mode
        /// AdminSections.xml is read again on each call, and this control calls it from both
        /// SectionSwitcher and html_Shortcuts.
        /// </summary>
        private System.Data.DataSet GetSections() {
            string xml = "";
            if (this.bIsExternalAdmin) {
                xml = (this.Request.PhysicalApplicationPath + "/config/AdminSections.xml");
            }
            else {
                xml = (this.Request.PhysicalApplicationPath + "/config/sections.xml");
            }
            System.Data.DataSet ds;
            // Don't store admin mode sections, cache from external portal
            if (((this.Session["shortcuts_ds"] != null) 
                        && (this.bIsExternalAdmin == false))) {
                ds = ((System.Data.DataSet)(this.Session["shortcuts_ds"]));
            }
            else {
                ds = new System.Data.DataSet("MenuStructureDataSet");
                // ReadXml infers the schema from the file, turning repeated elements into tables
                // and their attributes into columns.
                ds.ReadXml(xml);
                // Rows with id main, nm, cm, vca or vpa, matched in any case, get localized
                // titles; other rows keep the title from the XML. On a session cache hit this step
                // is skipped and the stored titles are kept.
                foreach (System.Data.DataRow Dr in ds.Tables[0].Rows) {
                    {
                        string tempPathLocalization = Dr["id"].ToString();
                        switch (tempPathLocalization.ToLower()) {
                            case "main":
								Dr["title"] = this.m_StrResMgr.GetString(-1, "MNU_ADMN_LEFT_HOME");
								break;
							case "nm":
								Dr["title"] = this.m_StrResMgr.GetString(-1, "MNU_ADMN_LEFT_NEWS_MGR");
								break;
                            case "cm":
							    Dr["title"] = this.m_StrResMgr.GetString(-1, "MNU_ADMN_LEFT_CFG_MRG");
								break;
							case "vca":
							    Dr["title"] = this.m_StrResMgr.GetString(-1, "MNU_ADMN_LEFT_VIEW_CS");
								break;
							case "vpa":
								Dr["title"] = this.m_StrResMgr.GetString(-1, "MNU_ADMN_LEFT_VIEW_PA");
                                break;
                        }
                    }
                }
                // Only non-admin DataSets are cached, so a later switch into admin mode still
                // reads AdminSections.xml.
                if ((this.bIsExternalAdmin == false)) {
                    this.Session.Add("shortcuts_ds", ds);
                }
            }
            return ds;
        }
        
        /// <summary>
        /// Generates the client function secswitcher(i), which maps a section id to its url and
        /// returns '' for unknown ids. For example, a row with id "nm" and url "news.aspx" adds
        /// case 'nm':url='news.aspx';break;.
        /// </summary>
        private System.Web.UI.LiteralControl SectionSwitcher() {
            string secSwitcher = " <script>function secswitcher(i){var url=\'\';switch(i){";
            System.Data.DataSet ds = this.GetSections();
            System.Data.DataTable table = ds.Tables["shortcuts"];
            foreach (System.Data.DataRow Dr in table.Rows) {
                if (((Dr["id"] != null) 
                            && (Dr["url"] != null))) {
                    secSwitcher = (secSwitcher + string.Format("case \'{0}\':url=\'{1}\';break;", Dr["id"], Dr["url"]));
                }
            }
            secSwitcher = (secSwitcher + "}return url;}</script>");
            return new LiteralControl(secSwitcher);
        }
        
        /// <summary>
        /// The flags are set first because GetSections and the panel and shortcut builders read
        /// them. The resource manager is assigned before any markup is built, and all markup is
        /// produced here, before Page_Load.
        /// </summary>
        protected override void OnInit(System.EventArgs e) {
            this.bIsExternalAdmin = ((this.Session["blIsAdminMode"] != null) 
                        && ((bool)(this.Session["blIsAdminMode"])));
            // Because of the && short circuit, the portal context is only read in admin mode.
            this.bIsPartnerPortalAdmin = (this.bIsExternalAdmin 
                        && ExternalSessionManagement.GetPortalContext(this.Page).Equals("MA_PARTNER"));
            this.bIsCustomerPortalAdmin = (this.bIsExternalAdmin 
                        && ExternalSessionManagement.GetPortalContext(this.Page).Equals("MA_CUSTOMER"));
            this.InitializeComponent();
            this.m_StrResMgr = ((StrResourceMgr)(this.Session["StringResourceManager"]));
            Literal content = new Literal();
            // The pieces are joined in order: header, top menus, the opening of the main-wrapper
            // div, then the menu panels and the resizer.
            content.Text = (this.asp_Header() 
                        + (this.asp_topMenus() 
                        + ("<div id=\'main-wrapper\' " + ("style=\'clear: both; float: left; width: 100%;\'>" + (this.asp_menuPanelBlocks() + this.asp_Resizer())))));
            this.placeholder.Controls.Add(content);
            base.OnInit(e);
        }
        
        private void InitializeComponent() {
        }
        
        /// <summary>
        /// Starts true, but asp_menuPanelBlocks sets it to false before the section blocks are
        /// rendered.
        /// </summary>
        private bool showModuleTabs = true;
    }
}
