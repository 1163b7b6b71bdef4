/*
 * A global-edit tab for cases uses radio-button lists to let the user pick how values are applied
 * and which items the edit covers. Field values can be added or replaced. Product/service and
 * category values can be added, replaced or removed. The edit applies either to the selected items
 * or to every item in the list. OnInit fills every caption from the session's string resource
 * manager before base initialization. Page_Load restores saved choices on a window switch, emits
 * client script that wires the update options to setUSO, and forces the all-items option when
 * nothing was ticked.
 */
namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs {

    /// <summary>
    ///		Summary description for CsGlobalEditRules.
    /// </summary>
    public class CsGlobalEditRules : Valraria.Web.UI.MaxGlobalEditContentControl {
        protected System.Web.UI.HtmlControls.HtmlGenericControl header1;
        protected System.Web.UI.WebControls.RadioButtonList UdfRules;
        protected System.Web.UI.HtmlControls.HtmlGenericControl header2;
        protected System.Web.UI.WebControls.RadioButtonList UpdateOptions;
        protected System.Web.UI.HtmlControls.HtmlGenericControl header3;
        protected System.Web.UI.WebControls.Label lblPSRules;
        protected System.Web.UI.WebControls.RadioButtonList rblPSCRules;
        protected System.Web.UI.WebControls.Label lblCategories;
        protected System.Web.UI.WebControls.RadioButtonList rblCategoryRules;
        protected System.Web.UI.WebControls.Label lblApplyTo;
        /// <summary>
        /// Set on every init from the "StringResourceManager" session entry; if that entry is
        /// absent the cast yields null and the first GetString call fails.
        /// </summary>
        private Valraria.Administrator.StrResourceMgr m_StrResMgr;

        protected System.Web.Profile.DefaultProfile Profile {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected ASP.global_asax ApplicationInstance {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        /// <summary>
        /// Indexes items 0–1 of UdfRules and UpdateOptions and 0–2 of the two PSC/category lists,
        /// so each list must already hold at least that many items or an index exception is thrown.
        /// </summary>
        private void SetInterfaceStrings() {
            m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
            Valraria.Data.MxKey keyId = new Valraria.Data.MxKey(TabDialog.CurrentEntryKey);
            // The localized word for cases, substituted as {0} into both update-option captions.
            string rootName = m_StrResMgr.GetString(-1, "GEN_Cases");

            header1.InnerText = m_StrResMgr.GetString(-1, "GEN_EDIT_RULE_UDF");
            header2.InnerText = m_StrResMgr.GetString(-1, "GEN_EDIT_RULE_UPDATE_OPTIONS");
            header3.InnerText = m_StrResMgr.GetString(-1, "GEN_EDIT_RULE_PSC");
            lblPSRules.Text = m_StrResMgr.GetString(-1, "GEN_PRODUCTS_SERVICES");
            lblCategories.Text = m_StrResMgr.GetString(-1, "FLD_APPT_CATEGORY");

            UdfRules.Items[0].Text = m_StrResMgr.GetString(-1, "GEN_ADD_TBL_FLD_VAL");
            UdfRules.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_REPLACE_TBL_FLD_VAL");

            UpdateOptions.Items[0].Text = string.Format(m_StrResMgr.GetString(-1, "GEN_ONLY_SEL_ITEMS"),rootName);
            UpdateOptions.Items[1].Text = string.Format(m_StrResMgr.GetString(-1, "GEN_ALL_ITEMS_IN_LIST"),rootName);

            // The chained assignment gives both lists the same caption per index, so their item
            // order (add, replace, remove) must match.
            rblCategoryRules.Items[0].Text = rblPSCRules.Items[0].Text = m_StrResMgr.GetString(-1, "GEN_ADD_TBL_FLD_VAL");
            rblCategoryRules.Items[1].Text = rblPSCRules.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_REPLACE_TBL_FLD_VAL");
            rblCategoryRules.Items[2].Text = rblPSCRules.Items[2].Text = m_StrResMgr.GetString(-1, "GEN_REMOVE_TBL_FLD_VAL");

            lblApplyTo.Text = m_StrResMgr.GetString(-1, "GEN_EDIT_APPLY_TO");
        }
        protected void Page_Load(object sender, System.EventArgs e) {
            // Saved choices are restored only when the dialog switches windows; on other loads the
            // posted values stand.
            if (TabDialog.IsWindowSwitch) {
                LoadDialogData();
            }
            // The scripts below read a client variable named UpdateOptions to build item IDs, so
            // this output must come before them.
            Response.Write(SessionVars.ClientIDDeclaration(UpdateOptions));

            // RadioButtonList items render with IDs suffixed _0 and _1: the first (selected items
            // only) calls setUSO(true), the second (all items) setUSO(false).
            AddScript("document.getElementById(UpdateOptions+\"_0\").onclick = function() {setUSO(true);}");
            AddScript("document.getElementById(UpdateOptions+\"_1\").onclick = function() {setUSO(false);}");

            // If no items are selected/checked
            // Make them unable to select option1 and set the selected value to all
            // This tab would appear inactive, use the hidden Selected value (set by the dialog from the ticked cases)
            //  to make the check.  This likewise works to keep the dialog from trying to restore
            //  the form and throwing the same error as before.
            try {
                if (TabDialog.hidSelectedValues.Value=="") {
                    UpdateOptions.SelectedIndex = 1;
                    UpdateOptions.Enabled = false;
                    AddScript("setUSO(false);");
                }
            } catch (System.Exception) {
            }
        }

        private void AddScript(string script) {
            // Each script is wrapped in try/catch and appended as a literal control, so it renders
            // after the existing content; on failure the alert shows the URL-encoded script text.
            Controls.Add(new System.Web.UI.LiteralControl(SessionVars.ScriptEnclose(
                "try {"+script+"} catch (e) { alert(\"error in script: "+Server.UrlEncode(script)+"\");}")));
        }

        private void LoadDialogData() {
            // Restores the same four lists whose captions SetInterfaceStrings fills.
            RestoreCtrlValue(UdfRules);
            RestoreCtrlValue(UpdateOptions);
            RestoreCtrlValue(rblPSCRules);
            RestoreCtrlValue(rblCategoryRules);
        }


        public override bool SaveData() {
            // Adds nothing; delegates entirely to the base implementation.
            return base.SaveData();
        }

        #region Web Form Designer generated code
        protected override void OnInit(System.EventArgs e) {
            // Captions are set before InitializeComponent and base.OnInit, which relies on the
            // child controls and their items already existing at this point.
            SetInterfaceStrings();
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        protected string interfaceStringUDF = "";
        protected string interfaceStringUpdateOption = "";

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {

        }
        #endregion

    }
}
