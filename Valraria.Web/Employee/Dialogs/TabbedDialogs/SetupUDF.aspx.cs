/*
 * Builds and runs a tabbed dialog for setting up user-defined fields. The dialog has one tab per
 * entry type (AB, OPP, CAM, CS, USER). OnInit takes the string resource manager from session, runs
 * the base init, picks the first tab from session on the first request, loads the tabs from the
 * dialog XML and localizes their captions. Page_Load publishes the hidden field's client ID to
 * script. SetToolbarMenu, which is called again on tab clicks and content reloads, rebuilds the
 * toolbar for the current tab and applies the user's rights. Most commands run client-side script
 * functions with the tab ID. Delete, Move Up and Move Down post back to handlers that act on the
 * key in CurrentFieldKey through UdfAccess and then refresh the content.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Web;
using Valraria.Data;
using Valraria.Web.UI.WindowTabs;
using Valraria.Administrator;
using Valraria.Web.UI;

namespace Valraria.Employee.Dialogs.TabbedDialogs
{
    /// <summary>
    /// Extends the tabbed dialog base; IRequiresSessionState gives the page read/write session
    /// access, which OnInit, GetSelectedTab and ReadUdfSetup depend on.
    /// </summary>
    public class Dialogs_SetupUdf_SetupUDF : Valraria.Web.UI.MaxTabbedDialog, IRequiresSessionState
    {
        // Resource type used for all interface strings on this page.
        private const int ResTypeGeneral = -1;

        /// <summary>
        /// Made visible when the base init throws SessionExpireException; OnInit then stops before
        /// any tab setup.
        /// </summary>
        protected Panel panelExpiredSession;
        /// <summary>
        /// Holds the key of the field selected on the client; an empty value means nothing is
        /// selected, and the three postback handlers then do nothing.
        /// </summary>
        protected HiddenField CurrentFieldKey;
        protected HtmlForm form1;

        // Declare itnerface text.
        protected string interfaceStringDialogTitle = "";
        /// <summary>
        /// These session messages are filled in OnInit before base.OnInit runs, so they have text
        /// even when the session turns out to be expired.
        /// </summary>
        protected string interfaceStringSessionTimeout = "";
        protected string interfaceStringSessionExpired = "";
        protected string interfaceStringExpireReason = "";
        /// <summary>
        /// Taken from session in OnInit; every interface string on the page is looked up through
        /// it, so it must be set before Page_Load or SetToolbarMenu run.
        /// </summary>
        private StrResourceMgr m_StrResMgr;
        private MaxWindowTab mainTab;

        /// <summary>
        /// These toolbar controls are recreated on every SetToolbarMenu call; the formula command
        /// is only created when the current tab isn't USER.
        /// </summary>
        private MaxToolbarDropdown ddAddField;
        private MaxToolbarDropdownCommand ddAddAlphanum;
        private MaxToolbarDropdownCommand ddAddNum;
        private MaxToolbarDropdownCommand ddAddDate;
        private MaxToolbarDropdownCommand ddAddTable;
        private MaxToolbarDropdownCommand ddAddYesNo;
        private MaxToolbarDropdownCommand ddAddFormula;
        private MaxToolbarButton btnAddFolder;
        private MaxToolbarButton btnSaveAs;
        private MaxToolbarButton btnDelete;
        private MaxToolbarButton btnMoveUp;
        private MaxToolbarButton btnMoveDown;
        private MaxToolbarButton btnItems;
        private MaxToolbarButton btnMoveTo;

        /// <summary>
        /// Loaded in Page_Load on every request, postbacks included, so it is ready when
        /// btnDelete_Click runs later in the same request.
        /// </summary>
        private string cannotDeleteUDFMessage;

        /// <summary>
        /// Typed access to the request's profile, cast from the context.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        /// <summary>
        /// Typed access to the running application object, cast from the context.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Turns off caching so each visit gets a freshly built dialog and toolbar state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Disable Caching
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            // Defines a global script variable named CurrentFieldKey holding the hidden field's
            // rendered client ID, so client functions can find the field and store the selected
            // key in it before a postback.
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "registerHiddenCurrentFieldKey", "var CurrentFieldKey=\"" + CurrentFieldKey.ClientID + "\";", true);

            // The toolbar is built here only on the first request; on postbacks, LoadContent and
            // the tab click paths call SetToolbarMenu instead.
            if (!IsPostBack)
            {
                // Define a toolbar for use in this page
                SetToolbarMenu();
            }

            cannotDeleteUDFMessage = m_StrResMgr.GetString(ResTypeGeneral, "MSG_SETUP_UDF_DEL_UNABLE");
        }

        /// <summary>
        /// Returns the tab to open first, from Session["hidden_pageId"], in upper case; for example
        /// "opp" gives "OPP", while a missing value or an unknown one such as "xyz" gives "AB".
        /// </summary>
        private string GetSelectedTab()
        {
            if (Session["hidden_pageId"] == null) return "AB";

            string selectedTabID = Session["hidden_pageId"] as string;
            selectedTabID = selectedTabID.ToUpper();

            //There are only five entry types. If specified tabId is none of them, default to AB.
            if (selectedTabID != "AB" && selectedTabID != "OPP" && selectedTabID != "CAM" && selectedTabID != "CS" && selectedTabID != "USER")
            {
                selectedTabID = "AB";
            }

            return selectedTabID;
        }

        /// <summary>
        /// Rebuilds the toolbar after the base tab-click handling, so the tab ID in its scripts and
        /// the presence of the formula command match the tab then current.
        /// </summary>
        protected override void OnWindowTabClick()
        {
            base.OnWindowTabClick();

            this.SetToolbarMenu();
        }

        /// <summary>
        /// Clears the toolbar and rebuilds it from scratch: the label, the Add Field dropdown with
        /// its type commands, then the folder, save-as and items buttons, a separator, and the
        /// delete and move buttons. If a tab is current, it then attaches the client scripts and
        /// applies rights.
        /// </summary>
        private void SetToolbarMenu()
        {
            string imgPath = Request.ApplicationPath + "/images/";

            Toolbar.ID = "TopToolbar";
            // The method can run several times per request, so clearing prevents duplicate
            // controls with the same IDs.
            Toolbar.Controls.Clear();

            // Insert custom HTML into the toolbar to allow the left part to float left and the right part float right
            Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_left_part>"));

            // Label in front of the Add Field dropdown, floated left and nudged down to line up
            // with the toolbar items.
            Toolbar.Controls.Add(new LiteralControl("<span style='float:left;vertical-align:middle;margin-top:4px;'>" + m_StrResMgr.GetString(ResTypeGeneral, "GEN_SETUP_UDF_NEW_LABEL") + "</span>"));

            // Add Field
            ddAddField = new MaxToolbarDropdown(150);
            ddAddField.ImageUrl = imgPath + "UdfDialog/Ico_SetupUDF_AddField.png";
            ddAddField.DownArrowImageUrl = imgPath + "ddm_downarrow.gif";
            ddAddField.Text = m_StrResMgr.GetString(ResTypeGeneral, "GEN_SETUP_UDF_ADD_FLD");
            ddAddField.ID = "dd_add_field";

            Toolbar.Controls.Add(ddAddField);

            // Alphanumeric
            ddAddAlphanum = new MaxToolbarDropdownCommand();
            ddAddAlphanum.Text = m_StrResMgr.GetString(ResTypeGeneral, "GEN_SETUP_UDF_ALPHANUMERIC");
            ddAddAlphanum.ID = "dd_add_alphanum";

            // Each type command is a child of the dropdown, so it appears as an entry of that menu
            // rather than on the toolbar itself.
            ddAddField.Controls.Add(ddAddAlphanum);

            // Date
            ddAddDate = new MaxToolbarDropdownCommand();
            ddAddDate.Text = m_StrResMgr.GetString(ResTypeGeneral, "GEN_SETUP_UDF_DATE");
            ddAddDate.ID = "dd_add_date";

            ddAddField.Controls.Add(ddAddDate);

            // Formula
            bool is_user_tab = CurrentTab != null && 0 == CurrentTab.ID.ToUpperInvariant().CompareTo("USER"); 
            // is_user_tab compares the upper-cased tab ID with "USER"; when there is no current
            // tab, it is false and the formula command is still added.
            if (!is_user_tab) { /* user tab does not support formula. */ 
                ddAddFormula = new MaxToolbarDropdownCommand();
                ddAddFormula.Text = m_StrResMgr.GetString(ResTypeGeneral, "GEN_SETUP_UDF_FORMULA");
                ddAddFormula.ID = "dd_add_formula";
                
                ddAddField.Controls.Add(ddAddFormula);
            }


            // Numeric
            ddAddNum = new MaxToolbarDropdownCommand();
            ddAddNum.Text = m_StrResMgr.GetString(ResTypeGeneral, "GEN_SETUP_UDF_NUMERIC");
            ddAddNum.ID = "dd_add_num";

            ddAddField.Controls.Add(ddAddNum);

            // Table
            ddAddTable = new MaxToolbarDropdownCommand();
            ddAddTable.Text = m_StrResMgr.GetString(ResTypeGeneral, "GEN_SETUP_UDF_TABLE");
            ddAddTable.ID = "dd_add_table";

            ddAddField.Controls.Add(ddAddTable);

            // YesNo
            ddAddYesNo = new MaxToolbarDropdownCommand();
            ddAddYesNo.Text = m_StrResMgr.GetString(ResTypeGeneral, "GEN_SETUP_UDF_YESNO");
            ddAddYesNo.ID = "dd_add_yesno";

            ddAddField.Controls.Add(ddAddYesNo);

            // Add Folder
            btnAddFolder = new MaxToolbarButton();
            btnAddFolder.ImageUrl = imgPath + "UdfDialog/Ico_SetupUDF_AddFolder.png";
            btnAddFolder.Text = m_StrResMgr.GetString(ResTypeGeneral, "GEN_SETUP_UDF_ADD_FOLDER");
            btnAddFolder.ID = "btn_add_folder";

            Toolbar.Controls.Add(btnAddFolder);

            // Save As
            btnSaveAs = new MaxToolbarButton();
            btnSaveAs.ImageUrl = imgPath + "UdfDialog/btnSave.gif";
            btnSaveAs.DisabledImageUrl = imgPath + "UdfDialog/Save.png";
            btnSaveAs.Text = m_StrResMgr.GetString(ResTypeGeneral, "GEN_SETUP_UDF_SAVE_AS");
            btnSaveAs.ID = "btn_save_as";

            Toolbar.Controls.Add(btnSaveAs);

            // Items
            btnItems = new MaxToolbarButton();
            btnItems.ImageUrl = imgPath + "UdfDialog/Ico_SetupUDF_Items.png";
            btnItems.DisabledImageUrl = imgPath + "UdfDialog/Ico_SetupUDF_Items.png";
            btnItems.Text = m_StrResMgr.GetString(ResTypeGeneral, "GEN_SETUP_UDF_ITEMS");
            btnItems.ID = "btn_items";

            Toolbar.Controls.Add(btnItems);

            // Separates the creation and items commands from the delete and move commands.
            Toolbar.Controls.Add(new MaxToolbarSeparator());

            // Delete
            btnDelete = new MaxToolbarButton();
            btnDelete.ImageUrl = imgPath + "UdfDialog/Delete.png";
            btnDelete.DisabledImageUrl = imgPath + "UdfDialog/Delete.png";
            btnDelete.Text = m_StrResMgr.GetString(ResTypeGeneral, "GEN_SETUP_UDF_DEL");
            btnDelete.ID = "btn_delete";
            // Delete posts back to the server, unlike the add commands; the handler is attached
            // again on every rebuild because the button is a new instance.
            btnDelete.Click += new EventHandler(this.btnDelete_Click);

            Toolbar.Controls.Add(btnDelete);

            // Move Up
            btnMoveUp = new MaxToolbarButton();
            btnMoveUp.ImageUrl = imgPath + "UdfDialog/Arrow_Up.png";
            btnMoveUp.DisabledImageUrl = imgPath + "UdfDialog/Arrow_Up.png";
            btnMoveUp.Text = m_StrResMgr.GetString(ResTypeGeneral, "GEN_SETUP_UDF_MOVE_UP");
            btnMoveUp.ID = "btn_move_up";
            btnMoveUp.Click += new EventHandler(btnMoveUp_Click);

            Toolbar.Controls.Add(btnMoveUp);

            // Move Down
            btnMoveDown = new MaxToolbarButton();
            btnMoveDown.ImageUrl = imgPath + "UdfDialog/Arrow_Down.png";
            btnMoveDown.DisabledImageUrl = imgPath + "UdfDialog/Arrow_Down.png";
            btnMoveDown.Text = m_StrResMgr.GetString(ResTypeGeneral, "GEN_SETUP_UDF_MOVE_DOWN");
            btnMoveDown.ID = "btn_move_down";
            btnMoveDown.Click += new EventHandler(btnMoveDown_Click);

            Toolbar.Controls.Add(btnMoveDown);

            // Move To
            btnMoveTo = new MaxToolbarButton();
            btnMoveTo.ImageUrl = imgPath + "UdfDialog/Ico_SetupUDF_MoveTo.png";
            btnMoveTo.DisabledImageUrl = imgPath + "UdfDialog/Ico_SetupUDF_MoveTo.png";
            btnMoveTo.Text = m_StrResMgr.GetString(ResTypeGeneral, "GEN_SETUP_UDF_MOVE_TO");
            btnMoveTo.ID = "btn_move_to";

            Toolbar.Controls.Add(btnMoveTo);

            Toolbar.Controls.Add(new LiteralControl("</div>"));

            // Without a current tab, the controls render with no click scripts and no rights
            // applied, since both below need the tab ID.
            if (CurrentTab == null)
                return;

            // Formula
            if (null != ddAddFormula)
            {
                // In the format, {0} is the tab ID, {1} is passed as an empty string and {2} is
                // the dropdown ID; on tab "OPP" this gives
                // HideMenu('dd_add_field');addFormula('OPP','');return false; where the return
                // false keeps the click from doing anything further.
                ddAddFormula.OnClickMethod = string.Format("HideMenu('{2}');addFormula('{0}','{1}');return false;", CurrentTab.ID, "", ddAddField.ID);
            }

            // Field Yes/No 
            if (null != ddAddYesNo)
            {
                ddAddYesNo.OnClickMethod = string.Format("HideMenu('{2}');addYesNo('{0}','{1}');return false;", CurrentTab.ID, "", ddAddField.ID);
            }

            // Field Alphanumeric
            if (null != ddAddAlphanum)
            {
                ddAddAlphanum.OnClickMethod = string.Format("HideMenu('{2}');addAlphanum('{0}','{1}');return false;", CurrentTab.ID, "", ddAddField.ID);
            }

            // Field Numeric
            if (null != ddAddYesNo)
            {
                ddAddNum.OnClickMethod = string.Format("HideMenu('{2}');addNum('{0}','{1}');return false;", CurrentTab.ID, "", ddAddField.ID);
            }

            // Field Date
            if (null != ddAddDate)
            {
                ddAddDate.OnClickMethod = string.Format("HideMenu('{2}');addDate('{0}','{1}');return false;", CurrentTab.ID, "", ddAddField.ID);
            }

            // Field Table
            if (null != ddAddTable)
            {
                ddAddTable.OnClickMethod = string.Format("HideMenu('{2}');addTable('{0}','{1}');return false;", CurrentTab.ID, "", ddAddField.ID);
            }


            // Field New Folder			
            if (null != btnAddFolder)
            {
                // Folder creation only needs the tab ID.
                btnAddFolder.OnClickMethod = string.Format("addFolder('{0}');return false;", CurrentTab.ID);
            }

            // Field SaveAs
            btnSaveAs.OnClickMethod = string.Format("UdfSaveAs('{0}');return false;", CurrentTab.ID);

            //Entry Items
            btnItems.OnClickMethod = "showItems(this); return false;";

            // Field Delete	
            string confirmMessage = m_StrResMgr.GetString(ResTypeGeneral, "MSG_SETUP_UDF_DEL_CONFIRM");
            // Three delete confirmations are loaded (plain, sub-table and in-formula), and all
            // three are handed to the client confirmDelete function.
            string confirmMessageForSubTable = m_StrResMgr.GetString(ResTypeGeneral, "MSG_SETUP_UDF_DEL_SUB_CONFIRM");
            string confirmMessageInFormula = m_StrResMgr.GetString(ResTypeGeneral, "MSG_SETUP_UDF_IN_FORMULA_DEL_CONFIRM");

            // Each message's {0} placeholder is filled with the localized entry-type name; for an
            // unrecognized tab ID, the name is an empty string.
            confirmMessage = string.Format(confirmMessage, GetEntryTypeFriendlyName());
            confirmMessageForSubTable = string.Format(confirmMessageForSubTable, GetEntryTypeFriendlyName());
            confirmMessageInFormula = string.Format(confirmMessageInFormula, GetEntryTypeFriendlyName());

            // The three messages are placed inside single-quoted script literals, encoded for script.
            // The postback to btnDelete_Click happens only when confirmDelete returns true.
            btnDelete.OnClickMethod = string.Format("if( !confirmDelete('{0}', '{1}', '{2}')) return false;", HttpUtility.JavaScriptStringEncode(confirmMessage), HttpUtility.JavaScriptStringEncode(confirmMessageForSubTable), HttpUtility.JavaScriptStringEncode(confirmMessageInFormula));


            // Field MoveUp
            btnMoveUp.OnClickMethod = "copyField();";

            // Field MoveDown
            btnMoveDown.OnClickMethod = "copyField();";

            // Field MoveTo
            btnMoveTo.OnClickMethod = "if (!moveToDialog()) return false;";

            //recalc the rights for the current usertab.
            EnableToolbarButtonsLocal();
        }



        /// <summary>
        /// Overridden as a no-op so the base mode logic can't change the toolbar; the buttons are
        /// instead governed by EnableToolbarButtonsLocal, which SetToolbarMenu calls.
        /// </summary>
        public override void EnableToolbarButtons()
        {
            //do nothing. The original function based on mode(reading and writing).setup udf will always be in writable mode.  
        }

        /// <summary>
        /// Maps the user's rights onto the controls: insert rights govern the Add Field dropdown,
        /// its type commands, Add Folder and Save As; delete rights govern Delete; modify rights
        /// govern the three move buttons. The Items button is not changed here. The controls must
        /// exist first, so this is only called from SetToolbarMenu after they are built.
        /// </summary>
        private void EnableToolbarButtonsLocal()
        {
            //get the insert rights and enable the insert page
            ddAddField.Disabled = !CurrentUser.Rights.SetupUdfInsert.Value;
            ddAddAlphanum.Disabled = !CurrentUser.Rights.SetupUdfInsert.Value;
            ddAddNum.Disabled = !CurrentUser.Rights.SetupUdfInsert.Value;
            ddAddDate.Disabled = !CurrentUser.Rights.SetupUdfInsert.Value;
            ddAddTable.Disabled = !CurrentUser.Rights.SetupUdfInsert.Value;
            if (null != ddAddFormula)
            {
                ddAddFormula.Disabled = !CurrentUser.Rights.SetupUdfInsert.Value;
            }
            btnAddFolder.DisabledAccess = !CurrentUser.Rights.SetupUdfInsert.Value;
            //SaveAs acts like create new. It should always create new entries but NOT override existing entry(file menu + save as !=> create new!!!)
            btnSaveAs.DisabledAccess = ((!CurrentUser.Rights.SetupUdfInsert.Value));
            btnDelete.DisabledAccess = !CurrentUser.Rights.SetupUdfDelete.Value;
            btnMoveUp.DisabledAccess = !CurrentUser.Rights.SetupUdfModify.Value;
            btnMoveDown.DisabledAccess = !CurrentUser.Rights.SetupUdfModify.Value;
            btnMoveTo.DisabledAccess = !CurrentUser.Rights.SetupUdfModify.Value;
        }

        /// <summary>
        /// Gives the localized entry-type name for the current tab, used in the delete
        /// confirmations; it needs a current tab, which SetToolbarMenu ensures before calling it.
        /// </summary>
        private string GetEntryTypeFriendlyName()
        {
            switch (this.CurrentTab.ID.ToUpper())
            {
                case "AB":
                    return m_StrResMgr.GetString(ResTypeGeneral, "GEN_SETUP_UDF_ABOOK");

                case "CS":
                    return m_StrResMgr.GetString(ResTypeGeneral, "GEN_SETUP_UDF_CS_CASE");

                case "OPP":
                    return m_StrResMgr.GetString(ResTypeGeneral, "GEN_SETUP_UDF_RECORD");

                case "CAM":
                    return m_StrResMgr.GetString(ResTypeGeneral, "GEN_SETUP_UDF_CAMP");

                case "USER":
                    return m_StrResMgr.GetString(ResTypeGeneral, "GEN_SETUP_UDF_USER");

                default:
                    return "";
            }
        }

        /// <summary>
        /// Order matters: the resource manager and the session messages are set before base.OnInit,
        /// so that when the base throws SessionExpireException, the expired panel can show and the
        /// rest is skipped.
        /// </summary>
        protected override void OnInit(System.EventArgs e)
        {


            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            interfaceStringSessionTimeout = m_StrResMgr.GetString(ResTypeGeneral, "MSG_LINK_SESSION_TIME_OUT");
            interfaceStringSessionExpired = m_StrResMgr.GetString(ResTypeGeneral, "MSG_LINK_SESSION_EXPIRED");
            interfaceStringExpireReason = m_StrResMgr.GetString(ResTypeGeneral, "MSG_LINK_SESSION_EXPIRED_REASON");

            try
            {
                base.OnInit(e);
            }
            catch (SessionExpireException)
            {
                panelExpiredSession.Visible = true;
                return;
            }

            string imgPath = Request.ApplicationPath + "/Dialogs/TabbedDialogs/Tabs/";
            string selectedTabID = "";

            // On the first request the starting tab comes from session and is set before the tabs
            // are loaded; on postbacks the selection is left to the tab control.
            if (!IsPostBack)
            {
                selectedTabID = GetSelectedTab();
                WindowTabs.SelectedTabID = selectedTabID;
            }

            // Initialise the Window Tabs
            mainTab = WindowTabs.LoadFromXML(
                "setupudf",
                Request.PhysicalApplicationPath + "/config/DialogTabs.xml",
                imgPath);



            // Event handlers are not kept across requests, so the tab click handler is wired up
            // again on every init.
            WindowTabs.TabClick += new MaxWindowTabs.TabClickEventHandler(this.WindowTabs_TabClick);

            // Set to read/write mode
            Mode = MaxTabbedDialogMode.ReadWrite;

            // Replaces each tab caption with a localized one keyed by its upper-cased ID, for
            // example "GEN_DLG_TAB_SETUPUDF_CAM" for tab "cam"; a null lookup leaves the caption
            // from the XML in place.
            foreach (MaxWindowTab tab in WindowTabs.Controls)
            {
                string tabName = m_StrResMgr.GetString(ResTypeGeneral, "GEN_DLG_TAB_SETUPUDF_" + tab.ID.ToUpper());
                if (tabName != null)
                {
                    tab.Text = tabName;
                }
            }

        }

        /// <summary>
        /// Moves the selected field up through UdfAccess and reloads the content; any exception is
        /// discarded, and the content is then not refreshed.
        /// </summary>
        private void btnMoveUp_Click(object sender, System.EventArgs e)
        {
            UdfAccess udfAccess = this.Master.CreateUdfAccess(LoginString);

            if (CurrentFieldKey.Value != string.Empty)
            {
                try
                {
                    udfAccess.UdfSetupMoveUp(CurrentFieldKey.Value);
                    Content.RefreshContent();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Mirror of btnMoveUp_Click that moves the selected field down instead.
        /// </summary>
        private void btnMoveDown_Click(object sender, System.EventArgs e)
        {
            UdfAccess udfAccess = this.Master.CreateUdfAccess(LoginString);

            if (CurrentFieldKey.Value != string.Empty)
            {
                try
                {
                    udfAccess.UdfSetupMoveDown(CurrentFieldKey.Value);
                    Content.RefreshContent();
                }
                catch (Exception)
                {
                }
            }
        }

        ///<summary>
        /// Delete the selected field
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            UdfAccess udfAccess = this.Master.CreateUdfAccess(LoginString);

            if (CurrentFieldKey.Value != string.Empty)
            {
                // Reads the field's setup first, so a field marked not deletable is refused before
                // any delete call.
                UdfSetup curUdfSetup = ReadUdfSetup(udfAccess, CurrentFieldKey.Value);

                if (curUdfSetup != null && !curUdfSetup.Deletable)
                {
                    // Shows the preloaded cannot-delete message in a browser alert and returns
                    // without deleting.
                    Page.ClientScript.RegisterClientScriptBlock(GetType(), "cannotdelete", string.Format("alert(\"{0}\");", cannotDeleteUDFMessage), true);
                    return;
                }

                // A null setup, for example when the session client type is unrecognized, does not
                // block the delete.
                try
                {
                    udfAccess.UdfSetupDelete(CurrentFieldKey.Value);
                    Content.RefreshContent();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Chooses the list reader by Session["UdfClient"], not by the current tab, with exact
        /// comparisons against the five upper-case type codes; for example "CS" reads the CS case
        /// list. It returns the first entry found for the key, or null when the client type matches
        /// none.
        /// </summary>
        private UdfSetup ReadUdfSetup(UdfAccess ua, string udfSetupKey)
        {
            UdfSetup u = null;
            if (Session["UdfClient"].ToString().CompareTo("AB") == 0)
            {
                // MakeKEY turns the raw field key into the search string the reader expects, and
                // [0] takes the first setup in the returned list.
                u = ua.ReadAbEntryUdfSetupList(MxSearchString.MakeKEY(udfSetupKey))[0];
            }
            else if (Session["UdfClient"].ToString().CompareTo("OPP") == 0)
            {
                u = ua.ReadOpportunityUdfSetupList(MxSearchString.MakeKEY(udfSetupKey))[0];
            }
            else if (Session["UdfClient"].ToString().CompareTo("CS") == 0)
            {
                u = ua.ReadCSCaseUdfSetupList(MxSearchString.MakeKEY(udfSetupKey))[0];
            }
            else if (Session["UdfClient"].ToString().CompareTo("CAM") == 0)
            {
                u = ua.ReadCampaignUdfSetupList(MxSearchString.MakeKEY(udfSetupKey))[0];
            }
            else if (Session["UdfClient"].ToString().CompareTo("USER") == 0)
            {
                u = ua.ReadUserUdfSetupList(MxSearchString.MakeKEY(udfSetupKey))[0];
            }
            return u;
        }

        /// <summary>
        /// Reload the content section
        /// </summary>
        protected override void LoadContent()
        {
            // After the base reloads the content section, the toolbar is rebuilt so its scripts
            // and rights match the tab shown.
            base.LoadContent();

            SetToolbarMenu();
        }

        /// <summary>
        /// The new content URL is not used; the handler only rebuilds the toolbar for the tab just
        /// clicked.
        /// </summary>
        private void WindowTabs_TabClick(object sender, string NewContentUrl)
        {
            this.SetToolbarMenu();
        }
    }
}
