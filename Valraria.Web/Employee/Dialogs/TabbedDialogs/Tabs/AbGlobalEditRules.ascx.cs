/*
 * Builds the rules tab of a global edit dialog for address book entries. On first load or a window
 * switch it fills labels and option texts from the session string resource manager, disables the
 * remove option for mandatory system fields, and hides the exchange panel when that field has no
 * definition. Client script wires the two update-scope radio items to setUSO. On a window switch,
 * LoadData restores saved selections from the tab dialog's shared storage, and the access lists
 * default to replace the first time. Saving is left to the base control.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Valraria.Administrator;
using Valraria.Data;
using Valraria.Portal.Shared;
using Valraria.Web.UI;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
    public partial class AbGlobalEditRules : MaxAbGlobalEditContentControl
    {
        private StrResourceMgr m_StrResMgr;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Fetched on every request, postbacks included, because the field is not kept between
            // requests.
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

            // Written before the scripts below, which build item ids from this client variable,
            // such as rblUpdateOpts + '_0' for the first radio item.
            Response.Write(SessionVars.ClientIDDeclaration(rblUpdateOpts));
            // Item 0 is the only-selected option and item 1 the all-items option, matching the
            // texts set further down.
            AddScript("document.getElementById(rblUpdateOpts + '_0').onclick = function() {setUSO(true);}");
            AddScript("document.getElementById(rblUpdateOpts + '_1').onclick = function() {setUSO(false);}");

            // Texts and enabled states are set only on the first request or a window switch.
            if (!IsPostBack || TabDialog.IsWindowSwitch)
            {
                // Index 2 is the remove option set below, so a mandatory field offers only add or
                // replace.
                if (UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60030).definition.Mandatory)
                {
                    rblCategory.Items[2].Enabled = false;
                }
                if (UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60031).definition.Mandatory)
                {
                    rblDoNot.Items[2].Enabled = false;
                }


                MyUdf mxexUdf = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, UdfManager.UDFID_MAX_EXCHANGE);
                // A null definition hides the whole panel and skips the Mandatory check, which
                // would otherwise read through null.
                if (mxexUdf.definition == null)
                {   // Due to compatibility issues.
                    panMxEx.Visible = false;
                }
                else if (mxexUdf.definition.Mandatory)
                {
                    rblMxEx.Items[2].Enabled = false;
                }

                // Passed as {0} into the two update-option format strings.
                string sLabel = "Address Book entries";
                // The chained assignments give both drop-downs the same texts: index 0 no change,
                // 1 yes, 2 no.
                ddlRecvMail.Items[0].Text = ddlUseAbName.Items[0].Text = m_StrResMgr.GetString(-1, "GEN_GLOBAL_NOT_CHANGE");
                ddlRecvMail.Items[1].Text = ddlUseAbName.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_GLOBAL_YES");
                ddlRecvMail.Items[2].Text = ddlUseAbName.Items[2].Text = m_StrResMgr.GetString(-1, "GEN_GLOBAL_NO");

                lblUdf.Text = m_StrResMgr.GetString(-1, "GEN_EDIT_RULE_UDF_DETAILS");
                lblUpdateOpts.Text = m_StrResMgr.GetString(-1, "GEN_EDIT_RULE_UPDATE_OPTIONS");
                lblDetailRules.Text = m_StrResMgr.GetString(-1, "GEN_EDIT_RULE_DETAILS");
                lblMailingRules.Text = m_StrResMgr.GetString(-1, "GEN_EDIT_RULE_MAILING");
                lblRecvMail.Text = m_StrResMgr.GetString(-1, "GEN_EDIT_RULE_MAILING_RECV") + ":";
                lblUseAbName.Text = m_StrResMgr.GetString(-1, "GEN_EDIT_RULE_MAILING_USE") + ":";

                rblUpdateOpts.Items[0].Text = String.Format(m_StrResMgr.GetString(-1, "GEN_ONLY_SEL_ITEMS"), sLabel);
                rblUpdateOpts.Items[1].Text = String.Format(m_StrResMgr.GetString(-1, "GEN_ALL_ITEMS_IN_LIST"), sLabel);

                rblUdf.Items[0].Text = m_StrResMgr.GetString(-1, "GEN_ADD_TBL_FLD_VAL");
                rblUdf.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_REPLACE_TBL_FLD_VAL");

                lblDoNot.Text = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60031).Name;
                lblCategory.Text = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60030).Name;
                lblMaxEx.Text = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, UdfManager.UDFID_MAX_EXCHANGE).Name;

                AbEntry ab = new AbEntry();
                // The access labels come from field labels for the address book whose key is held
                // in session.
                ab.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
                lblFullAccess.Text = ab.Owner.FieldLabel;
                lblReadAccess.Text = ab.ReadAccess.FieldLabel;

                rblDoNot.Items[0].Text = rblCategory.Items[0].Text = rblMxEx.Items[0].Text = m_StrResMgr.GetString(-1, "GEN_ADD_TBL_FLD_VAL");
                rblDoNot.Items[1].Text = rblCategory.Items[1].Text = rblMxEx.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_REPLACE_TBL_FLD_VAL");
                rblDoNot.Items[2].Text = rblCategory.Items[2].Text = rblMxEx.Items[2].Text = m_StrResMgr.GetString(-1, "GEN_REMOVE_TBL_FLD_VAL");

                rblFullAccess.Items[0].Text = rblReadAccess.Items[0].Text = m_StrResMgr.GetString(-1, "GEN_ADD_USR_FLD_VAL");
                rblFullAccess.Items[1].Text = rblReadAccess.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_REPLACE_USR_FLD_VAL");
                rblFullAccess.Items[2].Text = rblReadAccess.Items[2].Text = m_StrResMgr.GetString(-1, "GEN_REMOVE_USR_FLD_VAL");

                lblApplyTo.Text = m_StrResMgr.GetString(-1, "GEN_EDIT_APPLY_TO");
            }

            // Runs after the texts are set, so restored selections apply to already filled lists.
            if (TabDialog.IsWindowSwitch)
                LoadData();

            // Checked on every request, outside the first-load block, so these panels stay hidden
            // on postbacks as well.
            if (!Valraria.Portal.Shared.Editions.IsAdvancedSecurityAvailable())
                panFullAccess.Visible = panReadAccess.Visible = false;
        }

        /// <summary>
        /// Each call appends a new script literal to this control's children.
        /// </summary>
        private void AddScript(string script) { Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(script))); }

        override public bool SaveData()
        {
            return base.SaveData();
        }

        private void LoadData()
        {
            // Check if this is the 1st time, if so set defaults.
            bool bFirstTime = TabDialog.MainContentDataStorage[String.Format("{0}${1}", ClientID, rblFullAccess.ID)] == null;

            // Restores each list's selection from the tab dialog's stored values.
            RestoreCtrlValue(rblUpdateOpts);
            RestoreCtrlValue(rblDoNot);
            RestoreCtrlValue(rblCategory);
            RestoreCtrlValue(rblMxEx);
            RestoreCtrlValue(rblFullAccess);
            RestoreCtrlValue(rblReadAccess);
            RestoreCtrlValue(rblUdf);
            RestoreCtrlValue(ddlRecvMail);
            RestoreCtrlValue(ddlUseAbName);

            // Applied after the restores so these defaults win only when nothing was stored yet.
            if (bFirstTime)
            {
                rblFullAccess.SelectedIndex = 1; // Replace
                rblReadAccess.SelectedIndex = 1; // Replace
            }
        }
    }

}
