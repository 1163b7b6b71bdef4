/*
 * Shows one tab of a global-edit dialog with radio-button choices for how user-defined fields,
 * products/services and categories are changed, and whether the edit covers the selected entries
 * or the whole list. OnInit fills every caption from the session's string resource manager.
 * Page_Load restores earlier choices on a window switch and wires client script to the scope
 * options. SaveData stores each list's selected value in the dialog's shared
 * MainContentDataStorage table, keyed by the control's UniqueID, and LoadDialogData passes the
 * same four lists to RestoreCtrlValue.
 */
using System;
using System.Collections;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Profile;
using Valraria;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Data;
using ASP;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
    /// <summary>
    /// A user control to display the Global Edit Rules
    /// </summary>
    public class GlobalEditRules : MaxGlobalEditContentControl
    {
        protected HtmlGenericControl header1;
        protected RadioButtonList UdfRules;
        protected HtmlGenericControl header2;
        protected RadioButtonList UpdateOptions;
        protected HtmlGenericControl header3;
        protected Label lblPSRules;
        protected RadioButtonList rblPSCRules;
        protected Label lblCategories;
        protected RadioButtonList rblCategoryRules;
        protected Label lblApplyTo;
        /// <summary>
        /// Assigned from the session in SetInterfaceStrings on every OnInit, so a missing
        /// "StringResourceManager" entry fails on the first GetString call.
        /// </summary>
        private Valraria.Administrator.StrResourceMgr m_StrResMgr;

        protected string interfaceStringUDF = "";
        protected string interfaceStringUpdateOption = "";
        /// <summary>
        /// Hides the base Profile and casts the context profile to the typed DefaultProfile, so any
        /// other profile type throws InvalidCastException.
        /// </summary>
        protected new DefaultProfile Profile
        {
            get { return (DefaultProfile)Context.Profile; }
        }
        protected new global_asax ApplicationInstance
        {
            get { return (global_asax)Context.ApplicationInstance; }
        }
        /// <summary>
        /// Uses fixed item indexes. UdfRules and UpdateOptions need at least two items, and
        /// rblPSCRules and rblCategoryRules need at least three, or indexing throws.
        /// </summary>
        private void SetInterfaceStrings()
        {
            m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
            MxKey key = new MxKey(TabDialog.CurrentEntryKey);
            // Stays empty unless the current entry key is for Opportunity or CSCase, so the scope
            // captions are formatted with an empty name.
            string strKeyName = "";
            if (key.IsForObject("Opportunity"))
                strKeyName = m_StrResMgr.GetString(-1, "GEN_Opportunities");
            else if (key.IsForObject("CSCase"))
                strKeyName = m_StrResMgr.GetString(-1, "GEN_Cases");
            this.header1.InnerText = m_StrResMgr.GetString(-1, "GEN_EDIT_RULE_UDF");
            this.header2.InnerText = m_StrResMgr.GetString(-1, "GEN_EDIT_RULE_UPDATE_OPTIONS");
            this.header3.InnerText = m_StrResMgr.GetString(-1, "GEN_EDIT_RULE_PSC");
            this.lblPSRules.Text = m_StrResMgr.GetString(-1, "GEN_PRODUCTS_SERVICES");
            this.lblCategories.Text = m_StrResMgr.GetString(-1, "FLD_APPT_CATEGORY");
            this.UdfRules.Items[0].Text = m_StrResMgr.GetString(-1, "GEN_ADD_TBL_FLD_VAL");
            this.UdfRules.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_REPLACE_TBL_FLD_VAL");
            this.UpdateOptions.Items[0].Text = string.Format(m_StrResMgr.GetString(-1, "GEN_ONLY_SEL_ITEMS"), strKeyName);
            this.UpdateOptions.Items[1].Text = string.Format(m_StrResMgr.GetString(-1, "GEN_ALL_ITEMS_IN_LIST"), strKeyName);
            // The chained assignment gives both three-option lists the same add, replace and
            // remove captions.
            this.rblCategoryRules.Items[0].Text = this.rblPSCRules.Items[0].Text = m_StrResMgr.GetString(-1, "GEN_ADD_TBL_FLD_VAL");
            this.rblCategoryRules.Items[1].Text = this.rblPSCRules.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_REPLACE_TBL_FLD_VAL");
            this.rblCategoryRules.Items[2].Text = this.rblPSCRules.Items[2].Text = m_StrResMgr.GetString(-1, "GEN_REMOVE_TBL_FLD_VAL");
            this.lblApplyTo.Text = m_StrResMgr.GetString(-1, "GEN_EDIT_APPLY_TO");
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (TabDialog.IsWindowSwitch)
            {
                LoadDialogData();
            }
            // Declares the client-side UpdateOptions variable that the next scripts read. A
            // RadioButtonList renders its items with IDs made of that client ID plus "_0" and
            // "_1".
            Response.Write(SessionVars.ClientIDDeclaration(UpdateOptions));
            AddScript("document.getElementById(UpdateOptions+\"_0\").onclick = function() {setUSO(true);}");
            AddScript("document.getElementById(UpdateOptions+\"_1\").onclick = function() {setUSO(false);}");

            //When user hasn't selected any entries to be modified.
            try
            {
                // An empty hidden value means no entries were picked, so scope is forced to index
                // 1 (all items) and locked. Any exception here is swallowed and leaves the options
                // as they were.
                if (TabDialog.hidSelectedValues.Value == "")
                {
                    UpdateOptions.SelectedIndex = 1;
                    UpdateOptions.Enabled = false;
                    AddScript("setUSO(false);");
                }
            }
            catch (Exception) { }
        }

        private void AddScript(string script)
        {
            // Wraps the script in a client try/catch whose alert shows the URL-encoded script
            // text. The literal is appended after the control's existing children.
            Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("try {" + script + "} catch (e) { alert(\"error in script: " + Server.UrlEncode(script) + "\");}")));
        }

        private void LoadDialogData()
        {
            RestoreCtrlValue(UdfRules);
            RestoreCtrlValue(UpdateOptions);
            RestoreCtrlValue(rblPSCRules);
            RestoreCtrlValue(rblCategoryRules);
        }

        /// <summary>
        /// Runs the base save first and always reports success.
        /// </summary>
        public override bool SaveData()
        {
            base.SaveData();
            Hashtable Controls_StorageRef = TabDialog.MainContentDataStorage;
            SaveControlData(UdfRules.UniqueID, UdfRules.SelectedValue, Controls_StorageRef);
            SaveControlData(UpdateOptions.UniqueID, UpdateOptions.SelectedValue, Controls_StorageRef);
            SaveControlData(rblPSCRules.UniqueID, rblPSCRules.SelectedValue, Controls_StorageRef);
            SaveControlData(rblCategoryRules.UniqueID, rblCategoryRules.SelectedValue, Controls_StorageRef);
            return true;
        }
        protected override void OnInit(EventArgs e)
        {
            // Captions are set before InitializeComponent and base.OnInit, so the lists carry
            // localized text before the page loads.
            this.SetInterfaceStrings();
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {
        }
    }
}
