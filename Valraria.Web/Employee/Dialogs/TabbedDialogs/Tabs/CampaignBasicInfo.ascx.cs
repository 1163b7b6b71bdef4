using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Collections.Generic;

using Valraria;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Employee.Dialogs.UDF;
using Valraria.Portal.Shared;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Web.UI.ActionsFooter;
using Valraria.Web.UI.MaxGrid;
using ValrariaWebSite;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
    public partial class CampaignBasicInfo : MaxCampaignContentControl
    {
        #region JS strings
        protected string interfaceStringNameDescription = "";
        protected string interfaceStringExpectedRevenueBudget = "";
        protected string interfaceStringKeyFldFor = "";
        protected string interfaceStringStatus = "";
        protected string interfaceStringTemp = "";
        private string g_sUdfClientCode = "";
        #endregion
        #region Resource Strings
        private Valraria.Administrator.StrResourceMgr m_StrResMgr;
        #endregion

        /// <summary>
        /// Session key names used by this control. These and the key fields below are read in
        /// GlobalSetup and the key-field handlers.
        /// </summary>
        private const string SessionVar_ActTypeIndex = "_SessionVar_ActTypeIndex_";
        private bool GlobalSetupIsDone;
        private string UDFSessionID;
        private UdfDefinitionList udfDefList;
        private UdfDefinitionList sysUdfDefList;
        private UdfAccess eUdfAccess;
        private Valraria.Data.UserAccess userAccess;
        private GroupAccess groupAccess;
        private AbEntryAccess abEntryAccess;
        private OptionAccess optAccess;
        private DBRead dbRead;
        protected System.Web.UI.WebControls.Label lblEditKeyFieldsLabel;
        private int randomX;

        /// <summary>
        /// Loads every localized string on first render or a window switch. CheckMandatoryFields
        /// runs before the per-tab setters, because they read the Mandatory flags to mark labels.
        /// DataBind is last so the protected interface string fields are set before binding
        /// expressions read them.
        /// </summary>
        private void SetInterfaceStrings()
        {
            interfaceStringNameDescription = m_StrResMgr.GetString(-1, "GEN_CAMP_NAME_DESCRIPTION");
            interfaceStringExpectedRevenueBudget = m_StrResMgr.GetString(-1, "GEN_CAMP_EXPECTED_REVENUE_BUDGET");
            interfaceStringKeyFldFor = m_StrResMgr.GetString(-1, "FLD_CAMP_KEY_FLD_FOR");
            interfaceStringStatus = m_StrResMgr.GetString(-1, "GEN_CAMP_STATUS");
            interfaceStringTemp = m_StrResMgr.GetString(-1, "GEN_CAMP_TEMPLATE");

            btnSubTabBI.Text = m_StrResMgr.GetString(-1, "GEN_CAMP_BASIC_INFO");
            btnSubTabUDFs.Text = m_StrResMgr.GetString(-1, "GEN_CAMP_UDF_FLD");
            btnSubTabActivities.Text = m_StrResMgr.GetString(-1, "GEN_CAMP_DLG_TAB_ACTI");
            btnSubTabSubscribers.Text = m_StrResMgr.GetString(-1, "GEN_CAMP_DLG_TAB_SUBS");
            btnSubTabStatus.Text = m_StrResMgr.GetString(-1, "GEN_CAMP_DLG_TAB_STAT");
            btnSubTabTest.Text = m_StrResMgr.GetString(-1, "GEN_CAMP_DLG_TAB_TEST");

            hidMsgUnscribeSelEntries.Value = m_StrResMgr.GetString(-1, "MSG_CA_UNSUBSCRIBE_SEL");
            hidMsgUnscribeFavList.Value = m_StrResMgr.GetString(-1, "MSG_CA_UNSUBSCRIBE_FAVLIST");

            TabDialog.CurrentEntry.CheckMandatoryFields();

            SetInterfaceStrings_BasicInfoTab();
            SetInterfaceStrings_StatusTab();
            SetInterfaceStrings_TestTab();
            SetInterfaceStrings_SubscriberTab();
            SetInterfaceStrings_ActivitiesTab();

            DataBind();
        }

        /// <summary>
        /// Returns false after showing an alert for the first mandatory user-defined field that is
        /// empty and modifiable. It also brings forward the sub-tab holding that field: type ids
        /// below 57000 are shown on the UDF sub-tab, and all others on basic info. A user without
        /// the UdfInsert right is never blocked here. The bIsInsertMode argument is not read.
        /// </summary>
        private bool CheckMandatoryUDF(bool bIsInsertMode)
        {
            if (!TabDialog.CurrentUser.Rights.UdfInsert.Value)
            {
                return true;
            }
            foreach (UdfDefinition d in RegularUDFs)
            {
                // A mandatory field with one of the four listed type ids is skipped entirely, so
                // it never blocks a save here. A non-mandatory field passes the outer test but
                // fails the inner one.
                if (d.Mandatory == false || (d.TypeId != 58850 && d.TypeId != 58851 && d.TypeId != 58852 && d.TypeId != 58853))
                {
                    // Only fields the user can modify are checked, so a read-only mandatory field
                    // left empty does not block the save.
                    if (d.Mandatory && d.Field == null && d.Modifiable)
                    {
                        // The field name is added to the alert text. The leading \n in
                        // ConstructUdfFieldName is an escaped newline, which the alert script
                        // shows as a line break.
                        string sFld = ConstructUdfFieldName(d);
                        SessionVars.Alert(Page, m_StrResMgr.GetString(-1, "MSG_EmptyMandatoryUDFs") + sFld);
                        if (d.TypeId < 57000)
                        {
                            ForceUDFTab();
                        }
                        else
                        {
                            ForceBasicInfoTab();
                        }
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the suffix for the missing-field alert. The folder is prefixed with a slash only
        /// when it is not empty; for example, folder "Sales" and field "Region" give "\nField name:
        /// Sales/Region".
        /// </summary>
        private static string ConstructUdfFieldName(UdfDefinition udfDef)
        {
            string sFld = "\\nField name: ";
            if (udfDef.Folder != "")
            {
                sFld += udfDef.Folder + "/";
            }
            sFld += udfDef.FieldName;
            return sFld;
        }

        private void ForceUDFTab()
        {
            panelBasicInfo.Visible = false;
            btnSubTabBI.CssClass = "subTab";
            panelViewUDFs.Visible = true;
            btnSubTabUDFs.CssClass = "subTabSelected";
            TabDialog.SetToolbarButtonTooltip("btnPrint", m_StrResMgr.GetString(-1, "GEN_DIALOG_PRINT_COLUMN_REPORT_TOOLTIP"));
        }

        private void ForceBasicInfoTab()
        {
            panelBasicInfo.Visible = true;
            btnSubTabBI.CssClass = "subTabSelected";
            panelViewUDFs.Visible = false;
            btnSubTabUDFs.CssClass = "subTab";
            TabDialog.SetToolbarButtonTooltip("btnPrint", m_StrResMgr.GetString(-1, "GEN_ABOOK_PRINT_TOOLTIP"));
        }

        private void SetInterfaceStrings_BasicInfoTab()
        {
            lblBINameSectTitle.Text = m_StrResMgr.GetString(-1, "GEN_CAMP_NAME_DESCRIPTION");
            lblBICampName.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_BI_CAMP_NAME", TabDialog.CurrentEntry.Name.Mandatory);
            lblBIProduct.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_PROD_SERV", TabDialog.CurrentEntry.IsProductsServicesMandatory);
            lblBICategory.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_CATEGORIES", TabDialog.CurrentEntry.IsCategoriesMandatory);
            lblBICampDesc.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_BI_CAMP_DESC", TabDialog.CurrentEntry.Description.Mandatory);

            lblBIReveSectTitle.Text = m_StrResMgr.GetString(-1, "GEN_CAMP_EXPECTED_REVENUE_BUDGET");
            lblBIRevenue.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_BI_REVENUE");
            lblBIBudget.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_BI_BUDGET");

            lblBIKFSectTitle.Text = m_StrResMgr.GetString(-1, "FLD_CAMP_KEY_FLD_FOR");

            lblBIDetailSectTitle.Text = m_StrResMgr.GetString(-1, "FLD_CAMP_DLG_BI_CAMPDETAIL_TITLE");
            lblBIStatus.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_BI_STATUS");
            lblBIStartDate.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_BI_STARTDATE", TabDialog.CurrentEntry.StartDate.Mandatory);
            lblBICloseDate.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_BI_CLOSEDATE", TabDialog.CurrentEntry.CompletionDate.Mandatory);
            lblBIExpRevenue.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_BI_EXPREVENUE", TabDialog.CurrentEntry.ForecastRevenue.Mandatory);
            lblBIBudget2.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_BI_BUDGET2", TabDialog.CurrentEntry.Budget.Mandatory);
            lblBITotSubscribers.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_BI_TOT_SUBS");
            lblBIOpenedEmails.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_BI_OPENEMAILS");
            lblBIUnsubscribed.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_BI_UNSUBSCRIBED");
            lblBIVisitedPages.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_BI_VISITEDPAGES");
        }

        private void SetInterfaceStrings_StatusTab()
        {
            lblStatDateSectTitle.Text = m_StrResMgr.GetString(-1, "FLD_CAMP_DLG_STAT_DATE_TITLE");
            lblStatCreationDateTitle.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_STAT_CREAT_DATE");
            lblStatStartDateTitle.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_STAT_START_DATE");
            lblStatStatusSectTitle.Text = m_StrResMgr.GetString(-1, "FLD_CAMP_DLG_STAT_STATUS_TITLE");
            rbStatNew.Text = m_StrResMgr.GetString(-1, "FLD_CAMP_DLG_STAT_NEW");
            rbStatWon.Text = m_StrResMgr.GetString(-1, "FLD_CAMP_DLG_STAT_COMPLETED");
            rbStatInProgress.Text = m_StrResMgr.GetString(-1, "FLD_CAMP_DLG_STAT_INPROG");
            rbStatAbandoned.Text = m_StrResMgr.GetString(-1, "FLD_CAMP_DLG_STAT_ABANDON");
            rbStatUpdate.Text = m_StrResMgr.GetString(-1, "FLD_CAMP_DLG_STAT_UPDATE");
            rbStatSuspended.Text = m_StrResMgr.GetString(-1, "FLD_CAMP_DLG_STAT_SUSPEND");
            lblStatRevenue.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_STAT_REVENUE");
            lblStatDetailsSectTitle.Text = m_StrResMgr.GetString(-1, "FLD_CAMP_DLG_STAT_DETAIL_TITLE");
            lblStatCompDate.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_STAT_COMP_DATE");
            lblStatReason.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_STAT_COMP_REASON", TabDialog.CurrentEntry.Reason.Mandatory);
            lblStatComment.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_STAT_COMP_COMMENT", TabDialog.CurrentEntry.CompletionComment.Mandatory);
        }

        private void SetInterfaceStrings_TestTab()
        {
            lblTestTitle.Text = m_StrResMgr.GetString(-1, "FLD_CAMP_DLG_TEST_TITLE");
            btnTestAdd.Text = m_StrResMgr.GetString(-1, "GEN_CAMP_DLG_TEST_ADD");
            btnTestRemove.Text = m_StrResMgr.GetString(-1, "GEN_CAMP_DLG_TEST_REMOVE");
            btnTestRunTest.Text = m_StrResMgr.GetString(-1, "GEN_CAMP_DLG_TEST_RUNTEST");
            lblTestStatusTitle.Text = m_StrResMgr.GetString(-1, "FLD_CAMP_DLG_TEST_STATUS");
        }

        private void SetInterfaceStrings_SubscriberTab()
        {
            lblSubsTitle.Text = m_StrResMgr.GetString(-1, "FLD_CAMP_DLG_SUBS_TITLE");
            lblSubsTotalTitle.Text = m_StrResMgr.GetString(-1, "FLD_CAMP_DLG_SUBS_TOTAL");
            btnSubsAdd.Text = m_StrResMgr.GetString(-1, "GEN_CAMP_DLG_SUBS_ADD");
            btnSubsRemove.Text = m_StrResMgr.GetString(-1, "GEN_CAMP_DLG_SUBS_REMOVE");
        }

        private void SetInterfaceStrings_ActivitiesTab()
        {
            lblActsSelTempTitle.Text = m_StrResMgr.GetString(-1, "FLD_CAMP_DLG_ACTS_SELTEMP");
            btnActsTempDetail.Text = m_StrResMgr.GetString(-1, "GEN_CAMP_DLG_ACTS_TEMPDETAIL");
            lblActsCampActs.Text = m_StrResMgr.GetString(-1, "FLD_CAMP_DLG_ACTS_ACTSOFCAMP");
            lblActsCampActDesc.Text = m_StrResMgr.GetString(-1, "FLD_CAMP_DLG_ACTS_ACTDESC");
            btnActsCampMore.Text = m_StrResMgr.GetString(-1, "GEN_CAMP_DLG_ACTS_MORE");

            // Client script reads these four strings under the JSS names. The two test captions
            // let the client switch the run/cancel label without a postback.
            JSStringBuilder sJS = new JSStringBuilder(new string[,] {
                { "JSS_FLD_RUN_TEST", "GEN_CAMP_DLG_TEST_RUNTEST" },
                { "JSS_FLD_CANCEL_TEST", "GEN_CAMP_DLG_TEST_CANCELTEST" },
                { "JSS_Msg_DelAct_Confirm", "MSG_CAMP_DLG_DEL_ACT" },
                { "JSS_Msg_DelActs_Confirm", "MSG_CAMP_DLG_DEL_ACTS" }
                });
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "__JSSTRING_SCRIPT__1", sJS.GetGeneratedString(m_StrResMgr, true));
        }

        #region Properties and Variables
        /// <summary>
        /// The system user-defined fields, cached in Session under the entry's UDF session id plus
        /// "_sys". The cache entry is cleared on every first request, so a fresh dialog never sees
        /// values left by an earlier one. When the entry is null, a DBRead is returned. This getter
        /// never writes to Session itself, so whether later calls hit the cache depends on what
        /// DBRead stores under that key.
        /// </summary>
        protected UdfDefinitionList SystemUDFs
        {
            get
            {
                // Each read recomputes the session key from the current entry's key, so the cache
                // is per campaign.
                string strUDFSessionID = Valraria.Employee.Dialogs.UDF.UDFSessionID.DefineUDFSessionID(TabDialog.CurrentEntry.Key);

                string strUDFSessionIDSys = strUDFSessionID + "_sys";
                if (IsPostBack == false)
                {
                    Session[strUDFSessionIDSys] = null;
                }
                if (Session[strUDFSessionIDSys] == null)
                {
                    DBRead dbRead = new DBRead(this, TabDialog.Master, TabDialog.LoginString, strUDFSessionID);
                    return dbRead.GetSysUdfDefList(TabDialog.CurrentEntry.Key,
                        true, true);
                }
                else
                {
                    return (UdfDefinitionList)Session[strUDFSessionIDSys];
                }
            }
        }
        /// <summary>
        /// Same caching rule as SystemUDFs, but for the regular fields, stored under the session id
        /// with no suffix. Every access on a first request clears the cache and reads again.
        /// </summary>
        protected UdfDefinitionList RegularUDFs
        {
            get
            {
                string strUDFSessionID = Valraria.Employee.Dialogs.UDF.UDFSessionID.DefineUDFSessionID(TabDialog.CurrentEntry.Key);

                if (IsPostBack == false)
                {
                    Session[strUDFSessionID] = null;
                }
                if (Session[strUDFSessionID] == null)
                {
                    DBRead dbRead = new DBRead(this, TabDialog.Master, TabDialog.LoginString, strUDFSessionID);
                    return dbRead.GetUdfDefList(TabDialog.CurrentEntry.Key,
                        true, true);
                }
                else
                {
                    return (UdfDefinitionList)Session[strUDFSessionID];
                }
            }
        }
        protected AutomatedCampaign CurrentCampaign
        {
            get
            {
                return (AutomatedCampaign)TabDialog.CurrentEntry;
            }
        }

        /// <summary>
        /// The product/service system field is looked up by a fixed id inside SystemUDFs. The
        /// basic-info code reads the same id directly in several places.
        /// </summary>
        protected MyUdf MyProducts
        {
            get
            {
                return UdfManager.GetMyUdfByID(SystemUDFs, 60028);
            }
        }

        /// <summary>
        /// The category system field is looked up by its own fixed id. Its definition key is passed
        /// to the category picker script.
        /// </summary>
        protected MyUdf MyCategories
        {
            get
            {
                return UdfManager.GetMyUdfByID(SystemUDFs, 60025);
            }
        }
        #endregion

        /// <summary>
        /// One-time setup for the request. The GlobalSetupIsDone flag makes repeated calls from the
        /// different tab handlers cheap. The dialog is reached as the third parent, so this control
        /// must stay at that depth in the control tree.
        /// </summary>
        private void GlobalSetup()
        {
            if (GlobalSetupIsDone)
            {
                return;
            }
            GlobalSetupIsDone = true;

            TabDialog = (MaxTabbedCampaignDialog)this.Parent.Parent.Parent;
            // Display mode is turned into View mode, so the rest of the control only has to handle
            // View and Edit.
            if (TabDialog.Mode == MaxTabbedDialogMode.Display)
                TabDialog.Mode = MaxTabbedDialogMode.View;

            // A missing campaign ends the request with UnavailableEntryException before any
            // session or data access is set up.
            if (CurrentCampaign == null)
            {
                throw new UnavailableEntryException();
            }

            UDFSessionID = Valraria.Employee.Dialogs.UDF.UDFSessionID.DefineUDFSessionID(CurrentCampaign.Key);

            dbRead = new DBRead(this, TabDialog.Master, TabDialog.LoginString, UDFSessionID);

            Session["currentEntryKey"] = TabDialog.CurrentEntryKey;

            eUdfAccess = TabDialog.Master.CreateUdfAccess(TabDialog.LoginString);
            eUdfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this.Page));

            optAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);
            // The sorted user list is cached in Session across requests. The stored list, possibly
            // null on the first call, is handed in, and whatever the option access then holds is
            // stored back.
            optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
            Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();

            userAccess = TabDialog.Master.CreateUserAccess(TabDialog.LoginString);
            groupAccess = TabDialog.Master.CreateGroupAccess(TabDialog.LoginString);
            abEntryAccess = TabDialog.Master.CreateAbEntryAccess(TabDialog.LoginString);

            panelViewBasicInfo.Visible = TabDialog.Mode == MaxTabbedDialogMode.View;

            SecurityAccess();

            btnEdit.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_EDIT");
            btnSave.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_SAVE");
            btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            // Edit shows Save and Cancel; View shows only Edit.
            btnEdit.Visible = TabDialog.Mode != MaxTabbedDialogMode.Edit;
            btnSave.Visible = TabDialog.Mode == MaxTabbedDialogMode.Edit;
            btnCancel.Visible = TabDialog.Mode == MaxTabbedDialogMode.Edit;
        }

        /// <summary>
        /// Adds one call to the client-side _auc function for each user-defined field shown,
        /// pairing the field key with the element id that displays it. The key is HTML-encoded
        /// because it is written inside a quoted script string; the id is a generated client id.
        /// </summary>
        private void AddUdfClientCode(string key, string id)
        {
            g_sUdfClientCode += string.Format("_auc(\"{0}\",\"{1}\");", Server.HtmlEncode(key), id);
        }

        /// <summary>
        /// Fills the key-field list dropdown and selects the list last saved in the user's
        /// settings. The dropdown is hidden through HideEmptyDropDownList when the user lacks the
        /// UDF read right.
        /// </summary>
        private void FillKeyFieldDropdown()
        {
            MaxData.BindOptionList(ddKeyFields, TabDialog.campAccess.ReadKeyFieldListList(CurrentCampaign));

            string listKey = null;
            if (listKey == null)
                listKey = TabDialog.campAccess.ReadKeyFieldSettings();

            if (listKey != null && listKey != string.Empty)
            {
                Session["LastSelectedKeyFieldList"] = listKey;
                // FindByValue returns null when the saved list no longer exists among the options.
                // The empty catch then swallows the null reference, so the dropdown keeps its
                // default selection.
                try
                {
                    ListItem item = ddKeyFields.Items.FindByValue(listKey);
                    item.Selected = true;
                }
                catch { }
            }
            // The user comes from Session["loggedInUser"] here, while SecurityAccess uses
            // TabDialog.CurrentUser.
            User user = (User)Session["loggedInUser"];
            HideEmptyDropDownList(m_StrResMgr.GetString(-1, "FLD_CAMP_KEY_FLD_FOR"), this.lblKeyFieldsLabel, this.ddKeyFields,
                !user.Rights.UdfRead.Value);
        }

        /// <summary>
        /// Fills the eight key-field edit slots. All eight are first blanked and their handlers
        /// removed, so slots left from an earlier key-field list do not keep old values or click
        /// handlers. The markup provides exactly eight slots, kudfLabel0 to kudfLabel7 with
        /// matching fld and btn controls. A key-field list with more than eight fields makes
        /// FindControl return null for the ninth, and the empty catch then stops filling.
        /// </summary>
        private void KeyFields_Edit()
        {
            UdfDefinitionList thcUdfDefList = null;
            UdfAccess ThcUdfAccess = TabDialog.Master.CreateUdfAccess(TabDialog.LoginString);
            ThcUdfAccess.SetObjectCulture(MaxData.GetPortalCultureString(Page));

            for (int i = 0; i < 8; i++)
            {
                Label kudfLabel = ((Label)panelKeyFieldsEdit.FindControl("kudfLabel" + i));
                TextBox kudfField = ((TextBox)panelKeyFieldsEdit.FindControl("kudf" + i + "fld"));
                Button kudfFieldButton = ((Button)panelKeyFieldsEdit.FindControl("kudf" + i + "btn"));

                kudfLabel.Text = " ";
                kudfLabel.Attributes.Remove("onclick");
                kudfField.Text = " ";
                kudfField.Attributes.Remove("onfocus");
            }
            int numberOfKudfs = 0;
            try
            {
                thcUdfDefList = ThcUdfAccess.ReadKeyFieldList(ddlBIKeyFields.SelectedValue);
                if (thcUdfDefList.Count > 0)
                {
                    foreach (UdfDefinition udfDef in thcUdfDefList)
                    {
                        Label kudfLabel = ((Label)panelKeyFieldsEdit.FindControl("kudfLabel" + numberOfKudfs));
                        TextBox kudfField = ((TextBox)panelKeyFieldsEdit.FindControl("kudf" + numberOfKudfs + "fld"));
                        Button kudfFieldButton = ((Button)panelKeyFieldsEdit.FindControl("kudf" + numberOfKudfs + "btn"));
                        // Fields with a type id below -800 show the campaign id, as
                        // GetUDFValueFromSession returns. Their picker button is disabled because
                        // that value cannot be edited.
                        if (udfDef.TypeId < -800)
                            kudfFieldButton.Enabled = false;

                        MyUdf myUdf = new MyUdf(udfDef);
                        myUdf.DisplayValue = GetUDFValueFromSession(udfDef);
                        BindField(kudfLabel, kudfField, myUdf);
                        FlattenUDFControl(kudfLabel, kudfField, kudfFieldButton, udfDef);
                        kudfField.ReadOnly = true;
                        kudfLabel.Visible = true;
                        kudfField.Visible = true;
                        kudfFieldButton.Visible = true;

                        numberOfKudfs++;
                    }
                }
                else
                {
                    labelEditKeyFields.Text = string.Format(
                        "<div align=\"center\" style=\"padding:15px\">{0}</div>", m_StrResMgr.GetString(-1, "MSG_NO_KEY_FIELDS"));
                    keyUdfsTable.Visible = false;
                }
            }
            catch { }
            // The client reads the hidden count to know how many slots hold real fields. If an
            // exception stopped the loop early, the count is however many slots were filled.
            NumberOfKUDFsToShow.Value = numberOfKudfs.ToString();
        }

        /// <summary>
        /// Builds the view-mode key-field table as HTML. Nothing is shown when the dropdown is
        /// hidden, which covers users without the UDF read right. If the list is empty,
        /// labelKeyFields is set to an empty string.
        /// </summary>
        private void KeyFields_View()
        {
            if (!ddKeyFields.Visible)
            {
                labelKeyFields.Text = "";
                return;
            }

            string strKeyFieldsList = "";
            UdfDefinitionList thcUdfDefList = null;
            UdfAccess hcUdfAccess = TabDialog.Master.CreateUdfAccess(TabDialog.LoginString);
            hcUdfAccess.SetObjectCulture(MaxData.GetPortalCultureString(Page));
            try
            {
                thcUdfDefList = hcUdfAccess.ReadKeyFieldList(ddKeyFields.SelectedValue);
                if (thcUdfDefList.Count > 0)
                {
                    strKeyFieldsList = "<table style='table-layout:fixed'>";
                    foreach (UdfDefinition udfDef in thcUdfDefList)
                    {
                        strKeyFieldsList += KeyFieldLine(udfDef, GetUDFValueFromSession(udfDef));
                    }
                    strKeyFieldsList += "</table>";
                }
                labelKeyFields.Text = strKeyFieldsList;
            }
            catch { }
        }

        /// <summary>
        /// Returns the display text of a key field from the session-cached field lists. Regular
        /// fields are searched first, then system fields. The first match decides the result, even
        /// when it yields "". Fields with a type id below -800 show the campaign id instead. A
        /// field whose UserInt has bit 4 set shows as empty, as does a field with no value or no
        /// match.
        /// </summary>
        private string GetUDFValueFromSession(UdfDefinition udfDef)
        {
            if (udfDef.TypeId < -800)
                return (CurrentCampaign.CampaignId.Value);
            else
            {
                UdfDefinitionList thcUdfDefList = this.RegularUDFs;
                foreach (UdfDefinition definition in thcUdfDefList)
                {
                    if (definition.Key == udfDef.Key)
                    {
                        // A bit test on UserInt: 4 & 4 is non-zero, so the value is hidden; 5 & 4
                        // is also non-zero; 3 & 4 is 0, so the value is shown.
                        if (definition.Field != null && (definition.UserInt & 4) == 0)
                            return (definition.Field.ToFriendlyString(MaxData.GetPortalCultureString(this.Page)));
                        else
                            return ("");
                    }
                }
                thcUdfDefList = this.SystemUDFs;
                foreach (UdfDefinition definition in thcUdfDefList)
                {
                    if (definition.Key == udfDef.Key)
                    {
                        if (definition.Field != null && (definition.UserInt & 4) == 0)
                            return (definition.Field.ToFriendlyString(MaxData.GetPortalCultureString(this.Page)));
                        else
                            return ("");
                    }
                }
                return ("");
            }
        }

        private void SetLabel(Label label, string labelValue)
        {
            // The label text is HTML-encoded here, so callers pass raw text. SetField does not
            // encode, so callers must encode field values before passing them.
            label.Text = Server.HtmlEncode(labelValue) + ":";
        }

        private void SetField(Label field, string fieldValue)
        {
            field.Text = fieldValue;
        }

        /// <summary>
        /// Fills the read-only summary panel. It reads sysUdfDefList, which is only assigned in
        /// ddKeyFields_SelectedIndexChanged, so that handler must run before this method. Otherwise
        /// GetMyUdfByID receives the field's default value.
        /// </summary>
        private void BasicInfo_View()
        {
            SetLabel(labelName, CurrentCampaign.Name.FieldLabel);
            SetField(fieldName, Server.HtmlEncode(CurrentCampaign.Name.Value));


            MyUdf prodMyUdf = UdfManager.GetMyUdfByID(sysUdfDefList, 60028);
            SetLabel(labelProduct, m_StrResMgr.GetString(-1, "FLD_CAMP_PROD_SERV"));
            // Product and category text is cut to 40 characters by TrimLongString before encoding,
            // so long multi-value lists stay on one line.
            SetField(fieldProduct, Server.HtmlEncode(MaxData.TrimLongString(prodMyUdf.DisplayValue, 40)));

            MyUdf catMyUdf = UdfManager.GetMyUdfByID(sysUdfDefList, 60025);
            SetLabel(labelCategory, m_StrResMgr.GetString(-1, "FLD_CAMP_CATEGORIES"));
            SetField(fieldCategory, Server.HtmlEncode(MaxData.TrimLongString(catMyUdf.DisplayValue, 40)));

            SetLabel(labelDescription, CurrentCampaign.Description.FieldLabel);
            // The text is encoded before the line breaks are turned into <br>, so the inserted
            // tags survive while the user's own markup does not.
            SetField(fieldDescription, Server.HtmlEncode(CurrentCampaign.Description.Value).Replace("\r\n", "<br>"));

            SetLabel(labelRevenue, CurrentCampaign.ForecastRevenue.FieldLabel);
            // The "C" format uses the current thread culture's currency symbol and decimal rules.
            SetField(fieldRevenue, CurrentCampaign.ForecastRevenue.Value.ToString("C"));

            SetLabel(labelBudget, CurrentCampaign.Budget.FieldLabel);
            SetField(fieldBudget, CurrentCampaign.Budget.Value.ToString("C"));

            SetLabel(labelTemplateName, m_StrResMgr.GetString(-1, "FLD_CAMPAIGN_TEMPLATENAME"));
            SetField(fieldTemplateName, Server.HtmlEncode(CurrentCampaign.TemplateName.Value));


            SetLabel(labelTemplateDescription, m_StrResMgr.GetString(-1, "FLD_CAMPAIGN_TEMPLATEDESCRIPTION"));
            CampaignAccess campAccess = TabDialog.Master.CreateCampaignAccess(TabDialog.LoginString);
            // The template description is read from storage on every render, using the template
            // key held on the campaign.
            SetField(fieldTemplateDescription,
                Server.HtmlEncode(campAccess.ReadAutomatedCampaignTemplate(CurrentCampaign.Template.Value).Description.Value));

            SetLabel(labelCreateDate, CurrentCampaign.CreationDate.FieldLabel);
            SetField(fieldCreateDate, MaxData.ParseMxDateToDateTime(CurrentCampaign.CreationDate));


            SetLabel(labelStartDate, CurrentCampaign.StartDate.FieldLabel);
            SetField(fieldStartDate, MaxData.ParseMxDateToDateTime(CurrentCampaign.StartDate));

            SetLabel(labelCurrentStatus, m_StrResMgr.GetString(-1, "FLD_CAMPAIGN_STATUSNAME"));
            SetField(fieldCurrentStatus, Server.HtmlEncode(CurrentCampaign.StatusName.Value));

            KeyFields_View();
        }

        private string KeyFieldLine(MxField field)
        {
            return KeyFieldLine(field, field.ToFriendlyString(MaxData.GetPortalCultureString(this.Page)));
        }

        /// <summary>
        /// Renders a field through an HTML tag's own markup, which is not encoded.
        /// checked="checked" is shortened to the bare attribute. A mandatory field gets a red
        /// asterisk after its encoded label.
        /// </summary>
        private string KeyFieldLine(MxField field, HtmlTag tag)
        {
            if (field == null)
                return ("");
            string strLabel = Server.HtmlEncode(field.FieldLabel);
            if (field.Mandatory)
                strLabel += "<sup><font color=red>*</font></sup>";
            strLabel += ":";
            string strValue = tag.Code.Replace("checked=\"checked\"", "checked");
            return KeyFieldRowHTML(strLabel, strValue, "");
        }

        private string KeyFieldLine(MxField field, string valueToDisplay)
        {
            if (field == null)
                return (string.Empty);
            string strLabel = Server.HtmlEncode(field.FieldLabel) + ":";
            string strValue = Server.HtmlEncode(valueToDisplay);
            return KeyFieldRowHTML(strLabel, strValue, "");
        }

        private string KeyFieldLine(string fieldLabel, string valueToDisplay)
        {
            string strLabel = Server.HtmlEncode(fieldLabel);
            string strValue = Server.HtmlEncode(valueToDisplay);
            return KeyFieldRowHTML(strLabel, strValue, "");
        }

        private string KeyFieldLine(UdfDefinition def)
        {
            string strValue = "";
            string strId = "";
            string strLabel = "";
            if (def == null)
                return ("");
            strLabel = Server.HtmlEncode(def.FieldName) + ":";
            MxField field = def.Field;
            if (field != null)
            {
                strValue = Server.HtmlEncode(field.ToFriendlyString(MaxData.GetPortalCultureString(this.Page)));
            }
            // randomX is a per-instance counter, so two fields with the same name on one page
            // still get distinct element ids, for example "kudfviewFldRegion0" and
            // "kudfviewFldRegion1". Spaces are replaced by underscores so that a field name like
            // "Sales Region" gives a usable id.
            strId = "kudfviewFld" + def.FieldName + this.randomX++;
            strId = strId.Replace(" ", "_");
            AddUdfClientCode(def.Key, strId);
            return KeyFieldRowHTML(strLabel, strValue, strId);
        }

        private string KeyFieldLine(UdfDefinition def, string valueToDisplay)
        {
            string strId = "";
            string strLabel = "";
            if (def == null)
                return ("");
            strLabel = Server.HtmlEncode(def.FieldName) + ":";
            strId = "kudfviewFld" + def.FieldName + this.randomX++;
            strId = strId.Replace(" ", "_");
            AddUdfClientCode(def.Key, strId);
            return KeyFieldRowHTML(strLabel, Server.HtmlEncode(valueToDisplay), strId);
        }

        /// <summary>
        /// One table row: {0} is the label, used both as text and as the title tooltip; {1} is the
        /// value, used the same way; {2} is the cell id, empty when no client lookup is needed.
        /// Callers pass text that is already encoded, because it is inserted into both element
        /// content and attribute values.
        /// </summary>
        private string KeyFieldRowHTML(string name, string cellValue, string id)
        {
            return string.Format("<tr><td class=keyfieldLabel nowrap><span title=\"{0}\">{0}</span></td><td class=keyFieldValueCellEditMode id=\"{2}\" nowrap><span title=\"{1}\">{1}</span></td></tr>",
                name, cellValue, id);
        }

        /// <summary>
        /// Makes a key-field text box look like plain text with a hidden "..." picker button.
        /// Focusing the box, or clicking its label, calls showUdfBtn to reveal the button.
        /// Table-type fields open the table picker, and any field with a non-zero data type or
        /// single selection opens the simple picker.
        /// </summary>
        private void FlattenUDFControl(Label kudfLabel, TextBox kudfField, Button kudfFieldButton, UdfDefinition definition)
        {
            kudfFieldButton.CssClass = "button";
            kudfFieldButton.Width = Unit.Pixel(20);
            kudfFieldButton.Height = Unit.Pixel(18);
            kudfFieldButton.Text = "...";
            // The button starts hidden. showUdfBtn on the client is the only thing shown here that
            // makes it visible.
            kudfFieldButton.Attributes.Add("style", "display:none");
            string strJsShowUdfOnClick = "";
            if (definition != null)
            {
                if (definition.DataType != 0 || definition.SingleSelect)
                {
                    strJsShowUdfOnClick =
                        "return ShowSimpleUDFValue('" + Server.UrlEncode(CurrentCampaign.Key) +
                        "', '" + Server.UrlEncode(definition.Key) + "','edit','" + kudfField.ClientID + "');";
                }
                else
                {
                    strJsShowUdfOnClick =
                        "return ShowTableUDFValue('" + Server.UrlEncode(CurrentCampaign.Key) +
                        "', '" + Server.UrlEncode(definition.Key) + "','edit','" + kudfField.ClientID + "');";
                }

                AddUdfClientCode(definition.Key, kudfField.ClientID);

                kudfFieldButton.Attributes.Add("onclick", strJsShowUdfOnClick);

            }

            kudfField.Width = Unit.Pixel(110);
            kudfField.Attributes.Add("onfocus", "return showUdfBtn('" + kudfLabel.ClientID + "','" + kudfField.ClientID + "','" + kudfFieldButton.ClientID + "');");
            kudfField.Attributes.Add("style", "border:none;background:white;cursor:hand;");
            // The label reuses the text box's focus script, so clicking the label behaves like
            // focusing the field.
            kudfLabel.Attributes.Add("onclick", kudfField.Attributes["onfocus"]);
            kudfLabel.Width = Unit.Pixel(110);
            // The tooltip is copied from the label text, so BindField must have set the text
            // before this runs.
            kudfLabel.ToolTip = kudfLabel.Text;
        }

        private void UDFsTab()
        {
            GlobalSetup();

            // Points the UDF iframe at the UDF page in the current mode. The campaign key is
            // URL-encoded because it goes into the query string. The iframe is only set if it
            // exists on the client.
            string strJS = "<script language=javascript>var ifr = document.getElementById(\"ifrUDFs\"); if ( ifr ) ifr.src = \"{0}\"</script>";
            string iFrameAttribute = "Tabs/UDFs.aspx?ShowBlank={0}&mode={1}&key={2}";

            string mode = TabDialog.Mode == MaxTabbedDialogMode.Edit ? "edit" : "view";

            iFrameAttribute = string.Format(iFrameAttribute, MaxData.ShowBlankUdfsFlag(this.Page), mode, Server.UrlEncode(CurrentCampaign.Key));
            strJS = string.Format(strJS, iFrameAttribute);
            Controls.Add(new LiteralControl(strJS));
        }

        /// <summary>
        /// Changing the key-field list saves the choice in Session and in the user's settings. The
        /// field lists are reloaded before KeyFields_View so the table shows current values.
        /// </summary>
        private void ddKeyFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session["LastSelectedKeyFieldList"] = ddKeyFields.SelectedValue;
            GlobalSetup();

            udfDefList = dbRead.GetUdfDefList(CurrentCampaign.Key, true, false);
            sysUdfDefList = dbRead.GetSysUdfDefList(CurrentCampaign.Key, true, false);

            KeyFields_View();

            OnContentUpdate();
            TabDialog.campAccess.SaveKeyFieldSettings(ddKeyFields.SelectedValue);
        }

        /// <summary>
        /// The string resource manager must come from Session before InitializeComponent or any
        /// handler runs, because every label setter reads it.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.ddKeyFields.SelectedIndexChanged += new System.EventHandler(this.ddKeyFields_SelectedIndexChanged);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The in-progress test message is published to client script on every request,
            // including postbacks, because the client test-status polling shows it.
            JSStringBuilder sJS = new JSStringBuilder(new string[,] { { "JSS_TestStatusInProgress", "MSG_CAMP_DLG_TEST_STATUS_INPROGRESS" } });
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "__JSSTRING_SCRIPT__", sJS.GetGeneratedString(m_StrResMgr, true));

            mgdCampActs.AllowSorting = false;

            // The application root is given a trailing slash so client script can append relative
            // paths; for example, "/app" becomes "/app/", and "/" stays as it is.
            string applicationPath = Request.ApplicationPath;
            if (applicationPath.EndsWith("/") == false)
            {
                applicationPath = applicationPath + "/";
            }

            Page.ClientScript.RegisterClientScriptBlock(Page.GetType(), "NA", SessionVars.ScriptEnclose(""));
            Page.ClientScript.RegisterStartupScript(Page.GetType(), "UpdateUrlRoot", SessionVars.ScriptEnclose(string.Format("urlApplicatonRoot='{0}';", applicationPath)));


            // Cache some client IDs on the page
            string clientIds = "";
            // Each declaration publishes the server control's generated client id to script under
            // a stable variable, so the client code does not depend on naming-container prefixes.
            // A control removed from the markup must also be removed here, and the matching script
            // must stop using it.
            clientIds += SessionVars.ClientIDDeclaration(NumberOfKUDFsToShow, false);
            clientIds += SessionVars.ClientIDDeclaration(UdfCollectionCodeHolder, false);
            clientIds += SessionVars.ClientIDDeclaration(txtBIStartDate, false);
            clientIds += SessionVars.ClientIDDeclaration(txtBICloseDate, false);
            clientIds += SessionVars.ClientIDDeclaration(mgdTestors, false);
            clientIds += SessionVars.ClientIDDeclaration(mgdSubscribers, false);
            clientIds += SessionVars.ClientIDDeclaration(lblSubsTotalValue, false);
            clientIds += SessionVars.ClientIDDeclaration(btnSubsAdd, false);
            clientIds += SessionVars.ClientIDDeclaration(btnSubsRemove, false);
            clientIds += SessionVars.ClientIDDeclaration(btnTestAdd, false);
            clientIds += SessionVars.ClientIDDeclaration(btnTestRemove, false);
            clientIds += SessionVars.ClientIDDeclaration(mgdCampActs, false);
            clientIds += SessionVars.ClientIDDeclaration(btnActsCampMore, false);
            clientIds += SessionVars.ClientIDDeclaration(txtActsCampActDesc, false);
            clientIds += SessionVars.ClientIDDeclaration(hidTemplateKey, false);
            clientIds += SessionVars.ClientIDDeclaration(hidCampaignKey, false);
            clientIds += SessionVars.ClientIDDeclaration(rbStatNew, false);
            clientIds += SessionVars.ClientIDDeclaration(rbStatInProgress, false);
            clientIds += SessionVars.ClientIDDeclaration(rbStatUpdate, false);
            clientIds += SessionVars.ClientIDDeclaration(rbStatWon, false);
            clientIds += SessionVars.ClientIDDeclaration(rbStatAbandoned, false);
            clientIds += SessionVars.ClientIDDeclaration(rbStatSuspended, false);
            clientIds += SessionVars.ClientIDDeclaration(txtStatRevenue, false);
            clientIds += SessionVars.ClientIDDeclaration(txtStatCompDate, false);
            clientIds += SessionVars.ClientIDDeclaration(txtStatComment, false);
            clientIds += SessionVars.ClientIDDeclaration(ddlStatReason, false);
            clientIds += SessionVars.ClientIDDeclaration(panStatCompDate, false);
            clientIds += SessionVars.ClientIDDeclaration(hidMsgUnscribeFavList, false);
            clientIds += SessionVars.ClientIDDeclaration(hidMsgUnscribeSelEntries, false);
            clientIds += SessionVars.ClientIDDeclaration(hidTestStatus, false);
            clientIds += SessionVars.ClientIDDeclaration(btnTestRunTest, false);
            clientIds += SessionVars.ClientIDDeclaration(lblTestStatusLine, false);

            Page.ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "ClientIDs", clientIds, true);

            // TabDialog is set here as well as in GlobalSetup, because Page_Load can run before
            // any tab handler has called GlobalSetup.
            TabDialog = (MaxTabbedCampaignDialog)this.Parent.Parent.Parent;
            TabDialog.HideActionsFooter();

            //Register Timezone Converter
            TimeZoneHelper portalUserTimeZoneInfo = TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");
            portalUserTimeZoneInfo.RegisterTimezoneScriptVariableForLoginUser(TabDialog);

            mgdSubscribers.AllowSorting = true;
            mgdTestors.AllowSorting = true;

            // Labels, client handlers and content are built only on the first request or when the
            // dialog window is switched. On later postbacks, view state keeps them, and only the
            // hidden-field commands are handled.
            if (IsPostBack == false || TabDialog.IsWindowSwitch)
            {
                SetInterfaceStrings();

                // The picker scripts receive URL-encoded keys inside single-quoted script strings,
                // so a key containing a quote cannot end the string early.
                btnPickupCategory.Attributes.Add("onclick", "return ShowTableUDFValue('" + Server.UrlEncode(CurrentCampaign.Key) + "', '" + Server.UrlEncode(MyCategories.definition.Key) + "','edit','" + txtBICategory.ClientID + "');");

                // The product picker also receives the category field key and its text box id, so
                // picking products can update the categories too.
                btnPickupProdSvs.Attributes.Add("onclick",
                    string.Format("return ShowTableUDFValue('{0}', '{1}','edit','{2}', '{3}', '{4}');",
                        Server.UrlEncode(CurrentCampaign.Key), Server.UrlEncode(MyProducts.definition.Key), txtBIProduct.ClientID,
                        Server.UrlEncode(MyCategories.definition.Key), txtBICategory.ClientID));

                btnSubsAdd.Attributes.Add("onclick", "return OnSubsTabAdd_Click(this)");
                btnSubsRemove.Attributes.Add("onclick", "return OnSubsTabRemove_Click(this)");

                btnTestAdd.Attributes.Add("onclick", "return OnTestTabAdd_Click(this)");
                btnTestRemove.Attributes.Add("onclick", "return OnTestTabRemove_Click(this)");

                btnActsCampMore.Attributes.Add("onclick", "return OnActsTabCampMore_Click(this)");
                // The Template field object itself is formatted into the script, which relies on
                // its ToString output. hidTemplateKey below uses .Value instead.
                btnActsTempDetail.Attributes.Add("onclick", string.Format("return OnCampTemplateDetail_Click('{0}')",
                    CurrentCampaign.Template));
                hidTemplateKey.Value = CurrentCampaign.Template.Value;
                hidCampaignKey.Value = CurrentCampaign.Key;

                rbStatNew.Attributes.Add("onclick", "OnStatusState_Changed()");
                rbStatInProgress.Attributes.Add("onclick", "OnStatusState_Changed()");
                rbStatUpdate.Attributes.Add("onclick", "OnStatusState_Changed()");
                rbStatWon.Attributes.Add("onclick", "OnStatusState_Changed()");
                rbStatAbandoned.Attributes.Add("onclick", "OnStatusState_Changed()");
                rbStatSuspended.Attributes.Add("onclick", "OnStatusState_Changed()");

                SecurityAccess();

                RefreshContent();
            }
            else
            {
                // On a postback that is not a window switch, client script can ask for a server
                // action by filling these two hidden fields on the page, a command name and its
                // parameter, before posting back. Both fields must exist on the page, because
                // their Value is read with no null check.
                HiddenField hidFakePostbackCmd = (HiddenField) Page.FindControl("hidFakePostbackCmd");
                HiddenField hidFakePostbackParams = (HiddenField) Page.FindControl("hidFakePostbackParams");
                // An empty command means an ordinary postback with nothing to dispatch here.
                if(!string.IsNullOrEmpty(hidFakePostbackCmd.Value))
                {
                    //Searched entries or entries of the Contacts favorite list are added to the campaign subscribers
                    if ((string.Compare(hidFakePostbackCmd.Value, "ddmSubsSearchForAbs", true) == 0) ||
                        (string.Compare(hidFakePostbackCmd.Value, "ddmSubsAddFromFavList", true) == 0))
                    {
                        // Both the search command and the favourite-list command for subscribers
                        // go to the same handler. The command name is passed through so the
                        // handler can tell how to read the parameter: as a single entry key for a
                        // search, or as a favourite list for MakeFLIST.
                        this.btnSubscriberAdd_Click(hidFakePostbackCmd.Value, hidFakePostbackParams.Value);
                    }
                        //Entries of the Contacts favorite list are removed from the campaign subscribers
                    else if (string.Compare(hidFakePostbackCmd.Value, "ddmSubsRemoveOnFavList", true) == 0)
                    {
                        // Removal only works through a favourite list; the parameter names that
                        // list.
                        this.btnSubscriberRemove_Click(hidFakePostbackCmd.Value, hidFakePostbackParams.Value);
                    }
                        //Searched entries or entries of the Contacts favorite list are added to the campaign testers
                    else if ((string.Compare(hidFakePostbackCmd.Value, "ddmTestSearchForAbs", true) == 0) ||
                             (string.Compare(hidFakePostbackCmd.Value, "ddmTestAddFromFavList", true) == 0))
                    {
                        // Testers are added through the same two paths as subscribers, and the
                        // command name again selects which one.
                        this.btnTestorAdd_Click(hidFakePostbackCmd.Value, hidFakePostbackParams.Value);
                    }
                        //Entries of the Contacts favorite list are removed from the campaign testers
                    else if (string.Compare(hidFakePostbackCmd.Value, "ddmTestRemoveOnFavList", true) == 0)
                    {
                        // Removing testers goes through the subscriber removal handler. That
                        // handler checks for the tester command name and passes true as its last
                        // argument, so the removal applies to the tester list.
                        this.btnSubscriberRemove_Click(hidFakePostbackCmd.Value, hidFakePostbackParams.Value);
                    }

                    // Both hidden fields are cleared after dispatch, so the value that posts back
                    // with the next request is empty and the same command is not run a second
                    // time.
                    hidFakePostbackCmd.Value = hidFakePostbackParams.Value = string.Empty;
                }
            }
        }

        /// <summary>
        /// Switching back to basic info copies the stored product and category values into both the
        /// edit boxes and the display labels. A save then carries what the pickers stored, not
        /// stale text in the boxes. The subscriber count excludes testers.
        /// </summary>
        protected void SwitchToBasicInfo(object sender, EventArgs e)
        {
            // Get information from BI UDFs and put them into text box so that they can be saved
            MyUdf OldCategory = UdfManager.GetMyUdfByID(SystemUDFs, 60025);
            MyUdf OldProdServices = UdfManager.GetMyUdfByID(SystemUDFs, 60028);
            txtBIProduct.Text = OldProdServices.DisplayValue;
            lblBIProductValue.Text = Server.HtmlEncode(OldProdServices.DisplayValue);
            txtBICategory.Text = OldCategory.DisplayValue;
            lblBICategoryValue.Text = Server.HtmlEncode(OldCategory.DisplayValue);
            
            CampaignAccess campaignAccess = TabDialog.Master.CreateCampaignAccess(TabDialog.LoginString);
            AutoCampaignSubscriberList subscriberList = campaignAccess.ReadAutoCampaignSubscriberList(TabDialog.CurrentEntryKey,
                false/*we don't include testers in the list*/);
            txtBITotSubscribers.Text = lblBITotSubscribersValue.Text = subscriberList.Count.ToString();

            mtvCampaign.SetActiveView(vueBasicInfo);
            // Both panels are hidden because the MultiView now shows vueBasicInfo.
            panelBasicInfo.Visible = false;
            panelViewUDFs.Visible = false;
            SetSubTabStatus();
            OnContentUpdate();
        }

        protected void SwitchToUDFs(object sender, EventArgs e)
        {
            mtvCampaign.SetActiveView(vueUDFs);
            SetSubTabStatus();
            panelViewUDFs.Visible = true;

            UdfTab_Init(TabDialog.Mode); 

            OnContentUpdate();
        }

        protected void SwitchToActs(object sender, EventArgs e)
        {
            mtvCampaign.SetActiveView(vueActs);
            ActivityTab_Init(TabDialog.Mode);

            SetInterfaceStrings_ActivitiesTab();

            SetSubTabStatus();
        }

        protected void SwitchToSubscribers(object sender, EventArgs e)
        {
            mtvCampaign.SetActiveView(vueSubscribers);
            SubscriberTab_Init(TabDialog.Mode);
            SetSubTabStatus();
        }

        /// <summary>
        /// The start date label is refreshed from the basic-info date box, so a date typed but not
        /// yet saved shows on the status tab. Unparsable or empty text keeps the previous label.
        /// </summary>
        protected void SwitchToStatus(object sender, EventArgs e)
        {
            mtvCampaign.SetActiveView(vueStatus);
            StatusTab_Init(TabDialog.Mode);
            SetSubTabStatus();

            try
            {
                lblStatStartDateValue.Text = Convert.ToDateTime(txtBIStartDate.Text).ToLongDateString();
            }
            catch
            {
            }
        }

        protected void SwitchToTest(object sender, EventArgs e)
        {
            mtvCampaign.SetActiveView(vueTest);
            TestorTab_Init(TabDialog.Mode);
            SetSubTabStatus();
        }

        /// <summary>
        /// Rebuilds every sub-tab for the current mode, not only the visible one, so switching tabs
        /// does not need another round trip for data. In Edit mode, spell check is pointed at the
        /// description box.
        /// </summary>
        public override void RefreshContent()
        {
            BasicInfoTab_Init(TabDialog.Mode);
            UdfTab_Init(TabDialog.Mode); 
            ActivityTab_Init(TabDialog.Mode);
            SubscriberTab_Init(TabDialog.Mode);
            StatusTab_Init(TabDialog.Mode);
            TestorTab_Init(TabDialog.Mode);
            if (TabDialog.Mode == MaxTabbedDialogMode.Edit)
            {
                TabDialog.spell.ControlIdsToCheck = txtBICampDesc.ClientID;
            }

            TabDialog.SetToolbarButtonTooltip("btnPrint", m_StrResMgr.GetString(-1, vueBasicInfo.Visible ? "GEN_ABOOK_PRINT_TOOLTIP" : "GEN_DIALOG_PRINT_COLUMN_REPORT_TOOLTIP"));
        }

        /// <summary>
        /// Saving goes through two validation and copy steps in a fixed order: basic info first,
        /// then status. The status step runs only when basic info succeeds, so at most one error
        /// message is shown. sourceOfError tells which sub-tab to bring forward afterwards: 0 for
        /// basic info, 4 for status, and -1 when nothing failed.
        /// </summary>
        public override bool DoAction(MaxActionEnum action)
        {
            if (action == MaxActionEnum.OK) //save
            {
                bool bSuccess = true;
                string sErrorMessage = "";
                AutomatedCampaign campaign = (AutomatedCampaign) TabDialog.CurrentEntry;
                int sourceOfError = -1;//0-basic info;4-status

                // Both save helpers write into the same campaign object, which is
                // TabDialog.CurrentEntry itself. If the status step fails after basic info
                // succeeded, the entry in memory already carries the new basic-info values even
                // though nothing was written to storage.
                bSuccess = BasicInfoTab_Save(ref campaign, ref sErrorMessage);
                if (bSuccess)
                {
                    bSuccess = StatusTab_Save(ref campaign, ref sErrorMessage);
                    if (!bSuccess)
                        sourceOfError = 4;
                }
                else
                    sourceOfError = 0;
                
                if (bSuccess)
                {
                    // The campaign record is written before the user-defined fields. The product
                    // and category fields are written explicitly because they are system fields
                    // and are not part of RegularUDFs; the loop then writes every regular field.
                    TabDialog.campAccess.Update(campaign);

                    UdfAccess hcUdfAccess = TabDialog.Master.CreateUdfAccess(TabDialog.LoginString);
                    // The same definition is passed as both the old and the new item, so this
                    // writes the field's current value under an Edit operation.
                    GlobalEditHelper.UpdateUDFItem(MyProducts.definition, MyProducts.definition, campaign.Key, OprAction.Edit, hcUdfAccess, TabDialog.CurrentUser);
                    GlobalEditHelper.UpdateUDFItem(MyCategories.definition, MyCategories.definition, campaign.Key, OprAction.Edit, hcUdfAccess, TabDialog.CurrentUser);
                    foreach (UdfDefinition definition in RegularUDFs)
                    {
                        GlobalEditHelper.UpdateUDFItem(definition, definition, campaign.Key, OprAction.Edit, hcUdfAccess, TabDialog.CurrentUser);
                    }
                }
                else
                {
                    // On failure the dialog is forced back into Edit mode, and the sub-tab that
                    // held the bad input is made active so the user lands on the field to correct.
                    SessionVars.Alert(Page, sErrorMessage);
                    TabDialog.Mode = MaxTabbedDialogMode.Edit;
                    if (sourceOfError == 0)
                        SwitchToBasicInfo(null, EventArgs.Empty);
                    else if (sourceOfError == 4)
                        SwitchToStatus(null, EventArgs.Empty);
                }

                // The OK action returns here directly and never reaches base.DoAction, whether it
                // succeeded or failed.
                return bSuccess;
            }
            else if (action == MaxActionEnum.Cancel)
            {
                // Cancel only refreshes the sub-tab styles and spell-check state; the base
                // implementation handles the rest.
                SetSubTabStatus();
            }
            return base.DoAction(action);
        }

        /// <summary>
        /// Marks the sub-tab button of the visible view as selected. Spell check is enabled only
        /// while editing the basic-info view, and the print tooltip follows the view: one string
        /// for basic info and another for every other view.
        /// </summary>
        private void SetSubTabStatus()
        {
            btnSubTabUDFs.CssClass = vueUDFs.Visible ? "subTabSelected" : "subTab";
            btnSubTabBI.CssClass = vueBasicInfo.Visible ? "subTabSelected" : "subTab";
            btnSubTabActivities.CssClass = vueActs.Visible ? "subTabSelected" : "subTab";
            btnSubTabSubscribers.CssClass = vueSubscribers.Visible ? "subTabSelected" : "subTab";
            btnSubTabStatus.CssClass = vueStatus.Visible ? "subTabSelected" : "subTab";
            btnSubTabTest.CssClass = vueTest.Visible ? "subTabSelected" : "subTab";
            if (TabDialog.Mode == MaxTabbedDialogMode.Edit)
            {
                if (vueBasicInfo.Visible)
                {
                    TabDialog.EnableSpellButton(true);
                }
                else
                {
                    TabDialog.EnableSpellButton(false);
                }
            }
            else
            {
                TabDialog.EnableSpellButton(false);
            }

            TabDialog.SetToolbarButtonTooltip("btnPrint", m_StrResMgr.GetString(-1, vueBasicInfo.Visible ? "GEN_ABOOK_PRINT_TOOLTIP" : "GEN_DIALOG_PRINT_COLUMN_REPORT_TOOLTIP"));
        }

        /// <summary>
        /// Turns a stored date into short-date text. Null, empty or unparsable input gives null,
        /// which shows as an empty box. The exception for empty input only sends control to the
        /// same catch that handles bad dates.
        /// </summary>
        private string SetDateString(string date)
        {
            string dateStr;
            try
            {
                if (string.IsNullOrEmpty(date))
                {
                    throw new Exception();
                }
                dateStr = Convert.ToDateTime(date).ToShortDateString();
            }
            catch
            {
                dateStr = null;
            }
            return dateStr;
        }

        /// <summary>
        /// Same lookup rules as GetUDFValueFromSession, used while filling the edit slots: regular
        /// fields are searched before system fields, a UserInt with bit 4 set is shown empty, and a
        /// type id below -800 shows the campaign id.
        /// </summary>
        private string GetUDFValue(UdfDefinition udfDef)
        {
            if (udfDef.TypeId < -800)
                return (CurrentCampaign.CampaignId.Value);
            else
            {
                UdfDefinitionList thcUdfDefList = this.RegularUDFs;
                foreach (UdfDefinition definition in thcUdfDefList)
                {
                    if (definition.Key == udfDef.Key)
                    {
                        if (definition.Field != null && (definition.UserInt & 4) == 0)
                            return (definition.Field.ToFriendlyString(MaxData.GetPortalCultureString(this.Page)));
                        else
                            return ("");
                    }
                }
                thcUdfDefList = this.SystemUDFs;
                foreach (UdfDefinition definition in thcUdfDefList)
                {
                    if (definition.Key == udfDef.Key)
                    {
                        if (definition.Field != null && (definition.UserInt & 4) == 0)
                            return (definition.Field.ToFriendlyString(MaxData.GetPortalCultureString(this.Page)));
                        else
                            return ("");
                    }
                }
                return ("");
            }
        }

        /// <summary>
        /// Same as FlattenUDFControl except that the edit box is 130 pixels wide and the label
        /// width is left unchanged.
        /// </summary>
        private void DecorateUDFCtrl(Label kudfLabel, TextBox kudfField, Button kudfFieldButton, UdfDefinition definition)
        {
            kudfFieldButton.CssClass = "button";
            kudfFieldButton.Width = Unit.Pixel(20);
            kudfFieldButton.Height = Unit.Pixel(18);
            kudfFieldButton.Text = "...";
            kudfFieldButton.Attributes.Add("style", "display:none");
            string strJsShowUdfOnClick = "";
            if (definition != null)
            {
                if (definition.DataType != 0 || definition.SingleSelect)
                {
                    strJsShowUdfOnClick =
                    "return ShowSimpleUDFValue('" + Server.UrlEncode(CurrentCampaign.Key) +
                    "', '" + Server.UrlEncode(definition.Key) + "','edit','" + kudfField.ClientID + "'" + ");";
                }
                else
                {
                    strJsShowUdfOnClick =
                    "return ShowTableUDFValue('" + Server.UrlEncode(CurrentCampaign.Key) +
                    "', '" + Server.UrlEncode(definition.Key) + "','edit','" + kudfField.ClientID + "'" + ");";
                }
                AddUdfClientCode(definition.Key, kudfField.ClientID);
                kudfFieldButton.Attributes.Add("onclick", strJsShowUdfOnClick);
            }

            kudfField.Width = Unit.Pixel(130);
            kudfField.Attributes.Add("onfocus", "return showUdfBtn('" + kudfLabel.ClientID + "','" + kudfField.ClientID + "','" + kudfFieldButton.ClientID + "');");
            kudfField.Attributes.Add("style", "border:none;background:white;cursor:hand;");
            kudfLabel.Attributes.Add("onclick", kudfField.Attributes["onfocus"]);
            kudfLabel.ToolTip = kudfLabel.Text;
        }

        /// <summary>
        /// Copies a field into a label and text box pair. A field with no definition leaves the box
        /// empty and editable with the plain style. A mandatory field gets the required style, and
        /// MaxLength follows the definition.
        /// </summary>
        private void BindField(Label label, TextBox textbox, MyUdf udf)
        {
            if (label != null)
            {
                label.Text = udf.Name;
                label.Text += ":";
                label.CssClass = "toolbar_text";
            }
            textbox.CssClass = "toolbar_entry";
            textbox.Text = "";
            if (udf.definition != null)
            {
                if (udf.definition.Mandatory == true)
                {
                    textbox.CssClass = "toolbar_entry_required";
                }
                textbox.Text = udf.DisplayValue;
                textbox.MaxLength = udf.definition.MaximumCharacters;
                textbox.ReadOnly = !udf.definition.Modifiable;
            }
        }

        /// <summary>
        /// A user without the campaign modify right never gets the Edit button. Without UDF read
        /// rights, the UDF sub-tab button is disabled.
        /// </summary>
        private void SecurityAccess()
        {
            User user = TabDialog.CurrentUser;
            if (!user.Rights.CampaignModify.Value)
            {
                TabDialog.DisableEditButton();
            }
            btnSubTabUDFs.Enabled = user.Rights.UdfRead.Value;
        }

        /// <summary>
        /// Fills both the edit boxes and the read-only labels from the campaign, then shows one set
        /// or the other by mode. The money format gives two decimals with grouping; for example,
        /// 1234567.5 becomes "1,234,567.50" in a culture that uses commas.
        /// </summary>
        private void BasicInfoTab_Init(MaxTabbedDialogMode pageMode)
        {
            txtBICampName.MaxLength = TabDialog.CurrentEntry.Name.MaximumCharacters;
            txtBICampDesc.MaxLength = TabDialog.CurrentEntry.Description.MaximumCharacters;

            // Show current UDF information
            // Product and Services, Category is BasicInfo UDFs, need to be updated here
            MyUdf OldCategory = UdfManager.GetMyUdfByID(SystemUDFs, 60025);
            MyUdf OldProdServices = UdfManager.GetMyUdfByID(SystemUDFs, 60028);
            txtBICampName.Text = CurrentCampaign.Name.Value;
            lblBICampNameValue.Text = Server.HtmlEncode(CurrentCampaign.Name.Value);
            txtBICampDesc.Text = lblBICampDescValue.Text = CurrentCampaign.Description.Value;
            txtBIProduct.Text = OldProdServices.DisplayValue;
            lblBIProductValue.Text = Server.HtmlEncode(OldProdServices.DisplayValue);
            txtBICategory.Text = OldCategory.DisplayValue;
            lblBICategoryValue.Text = Server.HtmlEncode(OldCategory.DisplayValue);

            txtBIBudget.Text = lblBIBudgetValue.Text = CurrentCampaign.Budget.Value.ToString("###,###,###,##0.00");
            txtBIRevenue.Text = lblBIRevenueValue.Text = CurrentCampaign.ActualRevenue.Value.ToString("###,###,###,##0.00");

            txtBIStatus.Text = CurrentCampaign.StatusName.Value;
            lblBIStatusValue.Text = Server.HtmlEncode(CurrentCampaign.StatusName.Value);

            txtBIStartDate.Text = lblBIStartDateValue.Text = SetDateString(CurrentCampaign.StartDate.DateValue);
            txtBICloseDate.Text = lblBICloseDateValue.Text = SetDateString(CurrentCampaign.CompletionDate.DateValue);
            txtBIExpRevenue.Text = lblBIExpRevenueValue.Text = CurrentCampaign.ForecastRevenue.Value.ToString("###,###,###,##0.00");

            txtBIBudget2.Text = lblBIBudget2Value.Text = CurrentCampaign.Budget.Value.ToString("###,###,###,##0.00");

            MaxData.RestrictInputForDouble(txtBIExpRevenue);
            MaxData.RestrictInputForDouble(txtBIBudget2);

            CampaignAccess campaignAccess = TabDialog.Master.CreateCampaignAccess(TabDialog.LoginString);
            AutoCampaignSubscriberList subscriberList = campaignAccess.ReadAutoCampaignSubscriberList(TabDialog.CurrentEntryKey,
                false/*we don't include testers in the list*/);
            txtBITotSubscribers.Text = lblBITotSubscribersValue.Text = subscriberList.Count.ToString();

            // Opened, unsubscribed and visited percentages are taken against the subscriber count
            // without testers. GetStatPercentageText is given the same denominator for all three.
            CampaignHelper.UniqueStatistics stats = CampaignHelper.GetCampaignUniqueStatistics(CurrentCampaign.Key, campaignAccess);
            txtBIOpenedEmails.Text = lblBIOpenedEmailsValue.Text = CampaignHelper.GetStatPercentageText(subscriberList.Count, stats.Emails_UniqueOpened);
            txtBIUnsubscribed.Text = lblBIUnsubscribedValue.Text = CampaignHelper.GetStatPercentageText(subscriberList.Count, stats.UniqueUnsubscribed);
            txtBIVisitedPages.Text = lblBIVisitedPagesValue.Text = CampaignHelper.GetStatPercentageText(subscriberList.Count, stats.TotalUrls_UniqueVisited);

            MaxData.BindOptionList(ddlBIKeyFields, TabDialog.campAccess.ReadKeyFieldListList(CurrentCampaign));

            if (pageMode != MaxTabbedDialogMode.Edit)
            {
                txtBICampName.Visible = txtBIProduct.Visible = txtBICategory.Visible = txtBICampDesc.Visible = txtBIBudget.Visible
                    = txtBIRevenue.Visible = txtBIStatus.Visible = txtBIStartDate.Visible = txtBICloseDate.Visible
                    = txtBIExpRevenue.Visible = txtBIBudget2.Visible
                    = txtBITotSubscribers.Visible = txtBIOpenedEmails.Visible = txtBIUnsubscribed.Visible = txtBIVisitedPages.Visible
                    = false;
                lblBICampNameValue.Visible = lblBIProductValue.Visible = lblBICategoryValue.Visible = lblBICampDescValue.Visible
                    = lblBIBudgetValue.Visible = lblBIStatusValue.Visible = lblBIRevenueValue.Visible
                    = lblBIStartDateValue.Visible = lblBICloseDateValue.Visible
                    = lblBIExpRevenueValue.Visible = lblBIBudget2Value.Visible
                    = lblBITotSubscribersValue.Visible = lblBIOpenedEmailsValue.Visible = lblBIUnsubscribedValue.Visible = lblBIVisitedPagesValue.Visible
                    = true;

                btnPickupCategory.Visible = btnPickupProdSvs.Visible = false;
                panBICloseDate.Visible = panBIStartDate.Visible = false;
                panBIKFView.Visible = true;
                panBIKFEdit.Visible = false;
            }
            else
            {
                txtBICampName.Visible = txtBIProduct.Visible = txtBICategory.Visible = txtBICampDesc.Visible = txtBIBudget.Visible
                    = txtBIRevenue.Visible = txtBIStatus.Visible = txtBIStartDate.Visible = txtBICloseDate.Visible
                    = txtBIExpRevenue.Visible = txtBIBudget2.Visible
                    = txtBITotSubscribers.Visible = txtBIOpenedEmails.Visible = txtBIUnsubscribed.Visible = txtBIVisitedPages.Visible
                    = true;
                lblBICampNameValue.Visible = lblBIProductValue.Visible = lblBICategoryValue.Visible = lblBICampDescValue.Visible
                    = lblBIBudgetValue.Visible = lblBIStatusValue.Visible = lblBIRevenueValue.Visible
                    = lblBIStartDateValue.Visible = lblBICloseDateValue.Visible
                    = lblBIExpRevenueValue.Visible = lblBIBudget2Value.Visible
                    = lblBITotSubscribersValue.Visible = lblBIOpenedEmailsValue.Visible = lblBIUnsubscribedValue.Visible = lblBIVisitedPagesValue.Visible
                    = false;

                btnPickupCategory.Visible = btnPickupProdSvs.Visible = true;
                panBICloseDate.Visible = panBIStartDate.Visible = true;
                panBIKFEdit.Visible = true;
                panBIKFView.Visible = false;

            }
            // Runs after ddlBIKeyFields is bound, because the key-field section reads its selected
            // value.
            DisplayKeyFieldSection(pageMode);
        }

        /// <summary>
        /// Shows the key fields of the list selected in ddlBIKeyFields. In Edit mode they fill the
        /// eight fixed slots, and the rest are blanked; in View mode an HTML table is built. An
        /// empty list shows the "no key fields" message in either mode.
        /// </summary>
        private void DisplayKeyFieldSection(MaxTabbedDialogMode pageMode)
        {
            UdfDefinitionList thcUdfDefList = null;
            UdfAccess hcUdfAccess = TabDialog.Master.CreateUdfAccess(TabDialog.LoginString);
            hcUdfAccess.SetObjectCulture(MaxData.GetPortalCultureString(Page));

            thcUdfDefList = hcUdfAccess.ReadKeyFieldList(ddlBIKeyFields.SelectedValue);

            if (pageMode == MaxTabbedDialogMode.Edit)
            {
                int numberOfKudfs = 0;
                if (thcUdfDefList != null && thcUdfDefList.Count > 0)
                {
                    keyUdfsTable.Visible = true;
                    labelEditKeyFields.Text = "";
                    // The markup has exactly eight slots. A list longer than eight gets null from
                    // FindControl at index 8.
                    for (numberOfKudfs = 0; numberOfKudfs < thcUdfDefList.Count; numberOfKudfs++)
                    {
                        UdfDefinition udfDef = thcUdfDefList[numberOfKudfs];
                        Label kudfLabel = ((Label)panelKeyFieldsEdit.FindControl("kudfLabel" + numberOfKudfs));
                        TextBox kudfField = ((TextBox)panelKeyFieldsEdit.FindControl("kudf" + numberOfKudfs + "fld"));
                        Button kudfFieldButton = ((Button)panelKeyFieldsEdit.FindControl("kudf" + numberOfKudfs + "btn"));
                        if (udfDef.TypeId < -800)
                            kudfFieldButton.Enabled = false;

                        MyUdf myUdf = new MyUdf(udfDef);
                        myUdf.DisplayValue = GetUDFValue(udfDef);
                        BindField(kudfLabel, kudfField, myUdf);
                        DecorateUDFCtrl(kudfLabel, kudfField, kudfFieldButton, udfDef);
                        // The readonly attribute is set directly rather than through
                        // TextBox.ReadOnly, so the box refuses typing while the picker script can
                        // still write its value.
                        kudfField.Attributes["readonly"] = "readonly";
                        kudfLabel.Visible = true;
                        kudfField.Visible = true;
                        kudfFieldButton.Visible = true;
                    }

                    // The remaining slots are blanked and their handlers removed, so fields from a
                    // previously selected list do not linger.
                    for (int i = numberOfKudfs; i < 8; i++)
                    {
                        Label kudfLabel = ((Label)panelKeyFieldsEdit.FindControl("kudfLabel" + i));
                        TextBox kudfField = ((TextBox)panelKeyFieldsEdit.FindControl("kudf" + i + "fld"));
                        Button kudfFieldButton = ((Button)panelKeyFieldsEdit.FindControl("kudf" + i + "btn"));

                        kudfLabel.Text = " ";
                        kudfLabel.Attributes.Remove("onclick");
                        kudfField.Text = " ";
                        kudfField.Attributes.Remove("onfocus");
                    }
                }
                else
                {
                    labelEditKeyFields.Text = string.Format(
                        "<div align=\"center\" style=\"padding:15px\">{0}</div>", m_StrResMgr.GetString(-1, "MSG_NO_KEY_FIELDS"));
                    keyUdfsTable.Visible = false;
                }
                // The client uses this count to know how many slots are real; it is 0 when the
                // list is empty.
                NumberOfKUDFsToShow.Value = numberOfKudfs.ToString();
            }
            else
            {
                string strKeyFieldsList = "";
                try
                {
                    if (thcUdfDefList.Count > 0)
                    {
                        strKeyFieldsList = "<table style=\"table-layout:fixed\" width=\"100%\">";
                        foreach (UdfDefinition udfDef in thcUdfDefList)
                        {
                            strKeyFieldsList += KeyFieldLine(udfDef, GetUDFValueFromSession(udfDef));
                        }
                        strKeyFieldsList += "</table>";
                    }
                    else
                    {
                        strKeyFieldsList = string.Format(
                            "<div align=\"center\" style=\"padding:15px\">{0}</div>", m_StrResMgr.GetString(-1, "MSG_NO_KEY_FIELDS"));
                    }
                    lblKFContainer.Text = strKeyFieldsList;
                }
                catch { }
            }
        }

        /// <summary>
        /// Rebuilds only the key-field section for the new selection. Other basic-info values are
        /// left as they are.
        /// </summary>
        protected void ddlBIKeyFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            DisplayKeyFieldSection(TabDialog.Mode);
        }

        protected void btnPickupProdSvs_Click(object sender, EventArgs e)
        {
            txtBIProduct.Text = MyProducts.DisplayValue;
        }

        protected void btnPickupCategory_Click(object sender, EventArgs e)
        {
            txtBICategory.Text = MyCategories.DisplayValue;
        }

        /// <summary>
        /// Validates the basic-info inputs and copies them into the campaign. It returns false
        /// either with a message in errorMessage or, when a mandatory user-defined field is empty,
        /// after CheckMandatoryUDF has already shown its own alert; in that second case
        /// errorMessage stays as the caller set it. The campaign name is always required; the
        /// description, categories and products are required only when the entry marks them
        /// mandatory.
        /// </summary>
        private bool BasicInfoTab_Save(ref AutomatedCampaign campaign, ref string errorMessage)
        {
            bool bSuccess = true;
            // Categories and products are checked on the stored system-field values, not on the
            // text boxes, because the boxes only display what the picker dialogs stored. The casts
            // assume these two fields hold table values. A field that is null or has zero items
            // counts as empty.
            if (string.IsNullOrEmpty(txtBICampName.Text.Trim()) ||
                (TabDialog.CurrentEntry.Description.Mandatory && string.IsNullOrEmpty(txtBICampDesc.Text.Trim())) ||
                (TabDialog.CurrentEntry.IsCategoriesMandatory &&
                 (MyCategories.definition.Field == null ||
                  ((MxTable)MyCategories.definition.Field).Items.Count == 0)) ||
                (TabDialog.CurrentEntry.IsProductsServicesMandatory &&
                 (MyProducts.definition.Field == null ||
                  ((MxTable)MyProducts.definition.Field).Items.Count == 0)))
            {
                bSuccess = false;
                errorMessage = m_StrResMgr.GetString(-1, "MSG_MANDATORY_FLD_VAL_MISSING_2");
            }
            else if (!CheckMandatoryUDF(false))
            {
                bSuccess = false;
            }
            else
            {
                campaign.Name.Value = txtBICampName.Text.Trim();
                campaign.Description.Value = txtBICampDesc.Text.Trim();
                try
                {
                    // Any text that does not convert to a double, including empty text, is saved
                    // as 0 instead of failing the save. The same rule applies to the two revenue
                    // fields below.
                    campaign.Budget.Value = Convert.ToDouble(txtBIBudget2.Text);
                }
                catch
                {
                    campaign.Budget.Value = 0;
                }
                try
                {
                    // Actual revenue is taken here from the basic-info revenue box. StatusTab_Save
                    // runs later and overwrites it from the status revenue box whenever the Won
                    // status is chosen.
                    campaign.ActualRevenue.Value = Convert.ToDouble(txtBIRevenue.Text);
                }
                catch
                {
                    campaign.ActualRevenue.Value = 0;
                }
                try
                {
                    campaign.ForecastRevenue.Value = Convert.ToDouble(txtBIExpRevenue.Text);
                }
                catch
                {
                    campaign.ForecastRevenue.Value = 0;
                }
                // An empty date box leaves the stored date unchanged. It does not clear it. A
                // non-empty value that Convert.ToDateTime cannot parse throws, because this
                // conversion has no try/catch.
                if (!string.IsNullOrEmpty(txtBIStartDate.Text))
                {
                    // Dates are stored as text in the MxDateTime pattern, not as DateTime values.
                    campaign.StartDate.Value = Convert.ToDateTime(txtBIStartDate.Text).ToString(MxDateTime.MxDateTimePattern);
                }
                if (!string.IsNullOrEmpty(txtBICloseDate.Text))
                {
                    campaign.CompletionDate.Value = Convert.ToDateTime(txtBICloseDate.Text).ToString(MxDateTime.MxDateTimePattern);
                }

            }
            return bSuccess;
        }

        protected void UdfTab_Init(MaxTabbedDialogMode pageMode)
        {
            GlobalSetup();

            string strJS = SessionVars.ScriptEnclose("var ifr = document.getElementById(\"ifrUDFs\"); if ( ifr ) ifr.src = \"{0}\";");
            string iFrameAttribute = "Tabs/UDFs.aspx?ShowBlank={0}&mode={1}&key={2}";

            string mode = pageMode == MaxTabbedDialogMode.Edit ? "edit" : "view";

            iFrameAttribute = string.Format(iFrameAttribute, MaxData.ShowBlankUdfsFlag(this.Page), mode, Server.UrlEncode(CurrentCampaign.Key));
            strJS = string.Format(strJS, iFrameAttribute);
            Controls.Add(new LiteralControl(strJS));
        }

        protected void chkShowHidden_CheckedChanged(object sender, EventArgs e)
        {
            GlobalEditHelper geHelper = new GlobalEditHelper(Server, this.Page);
            geHelper.DisplayUdf(tvwUdfs, RegularUDFs, chkShowHidden.Checked,
                TabDialog.CurrentEntryKey);
        }

        /// <summary>
        /// The grid's data provider is found again on each request. A new one is built only on the
        /// first request, sorted on column index 2 with sorting turned off for the user. The grid
        /// id is registered with the dialog's grid manager before the provider is set.
        /// </summary>
        protected void ActivityTab_Init(MaxTabbedDialogMode pageMode)
        {
            TabDialog.GridManager.Add(mgdCampActs.ClientID);

            CampaignActGridDataProvider provider = (CampaignActGridDataProvider)MaxGrid2DataServer.FindDataProvider(this.Page, mgdCampActs.ClientID);
            if (provider == null)
            {
                mgdCampActs.AllowSorting = false;

                provider = new CampaignActGridDataProvider(
                    TabDialog.Master, TabDialog.LoginString, TabDialog.CurrentUser, m_StrResMgr, (AutomatedCampaign)TabDialog.CurrentEntry);
                provider.ForcePageSwitch = true;

                mgdCampActs.SortDirection = true;
                mgdCampActs.SortColumnIndex = 2;
            }
            mgdCampActs.DataProvider = provider;

            lblActsSelTempText.Text = Server.HtmlEncode(((AutomatedCampaign)TabDialog.CurrentEntry).TemplateName.Value);

            mtvActs.SetActiveView(vueActsCampaign);

            // Adding more campaign activities is only possible in Edit mode.
            if (pageMode != MaxTabbedDialogMode.Edit)
            {
                this.btnActsCampMore.Enabled = false;
            }
            else
            {
                this.btnActsCampMore.Enabled = true;
            }

        }


        /// <summary>
        /// Sets up the status radio buttons from the stored status. New and Updated are selectable
        /// only when they are already the current status, so a user cannot move back into them.
        /// Completion fields are enabled only for Won, Abandoned and Suspended, and the Won revenue
        /// box only for Won.
        /// </summary>
        protected void StatusTab_Init(MaxTabbedDialogMode pageMode)
        {
            // Convert.ToDateTime on the creation date has no guard, so the campaign must carry a
            // parsable creation date.
            lblStatCreationDateValue.Text = Convert.ToDateTime(CurrentCampaign.CreationDate.DateValue).ToLongDateString();
            if (!string.IsNullOrEmpty(CurrentCampaign.StartDate.DateValue))
            {
                lblStatStartDateValue.Text = Convert.ToDateTime(CurrentCampaign.StartDate.DateValue).ToLongDateString();
            }

            rbStatNew.Enabled = rbStatUpdate.Enabled = false;
            rbStatInProgress.Enabled = rbStatWon.Enabled = rbStatSuspended.Enabled = rbStatAbandoned.Enabled = true;
            txtStatRevenue.Enabled = false;
            rbStatNew.Checked = rbStatUpdate.Checked = rbStatInProgress.Checked = rbStatWon.Checked = rbStatAbandoned.Checked = rbStatSuspended.Checked = false;
            switch (CurrentCampaign.Status)
            {
                case CampaignStatus.New:
                    {
                        rbStatNew.Enabled = true;
                        txtStatCompDate.Enabled = txtStatComment.Enabled = ddlStatReason.Enabled = false;
                        rbStatNew.Checked = true;
                    }
                    break;
                case CampaignStatus.Updated:
                    {
                        rbStatUpdate.Enabled = true;
                        txtStatCompDate.Enabled = txtStatComment.Enabled = ddlStatReason.Enabled = false;
                        rbStatUpdate.Checked = true;
                    }
                    break;
                case CampaignStatus.InProgress:
                    {
                        txtStatCompDate.Enabled = txtStatComment.Enabled = ddlStatReason.Enabled = false;
                        rbStatInProgress.Checked = true;
                    }
                    break;
                case CampaignStatus.Won:
                    {
                        txtStatCompDate.Enabled = txtStatComment.Enabled = ddlStatReason.Enabled = true;
                        txtStatRevenue.Enabled = true;
                        rbStatWon.Checked = true;
                    }
                    break;
                case CampaignStatus.Abandoned:
                    {
                        txtStatCompDate.Enabled = txtStatComment.Enabled = ddlStatReason.Enabled = true;
                        rbStatAbandoned.Checked = true;
                    }
                    break;
                case CampaignStatus.Suspended:
                    {
                        txtStatCompDate.Enabled = txtStatComment.Enabled = ddlStatReason.Enabled = true;
                        rbStatSuspended.Checked = true;
                    }
                    break;
            }
            // Promotion campaigns cannot be marked Won or Abandoned. Campaign messages re-enable
            // both.
            if (CurrentCampaign.Type.Value == Convert.ToInt32(CampaignType.Promotion))
            {
                rbStatWon.Enabled = rbStatAbandoned.Enabled = false;
            }
            else if (CurrentCampaign.Type.Value == Convert.ToInt32(CampaignType.CampaignMessage))
            {
                rbStatWon.Enabled = rbStatAbandoned.Enabled = true;
            }
            // Called directly to load the reason list for the checked status. It also resets the
            // completion-field enabled state from whether a list was loaded, which overrides the
            // switch above.
            this.rbStatus_CheckedChanged(null, EventArgs.Empty);
            // Stored completion data is loaded only when the checked status has reasons.
            // ddlStatReason.SelectedValue must match an item in the list just loaded.
            if (ddlStatReason.Enabled)
            {
                if (!string.IsNullOrEmpty(CurrentCampaign.CompletionDate.DateValue))
                {
                    txtStatCompDate.Text = lblStatCompDateValue.Text = Convert.ToDateTime(CurrentCampaign.CompletionDate.DateValue).ToLongDateString();
                }
                txtStatComment.Text = CurrentCampaign.CompletionComment.Value;
                ddlStatReason.SelectedValue = CurrentCampaign.Reason.Value;
                txtStatCompDate.Enabled = true;
            }
            else
            {
                txtStatCompDate.Enabled = false;
            }
            txtStatRevenue.Text = lblStatRevenueValue.Text = CurrentCampaign.ActualRevenue.Value.ToString();
            // In View mode every status control is disabled, and the date and revenue boxes are
            // swapped for labels.
            if (pageMode != MaxTabbedDialogMode.Edit)
            {
                rbStatNew.Enabled = rbStatInProgress.Enabled = rbStatUpdate.Enabled = rbStatWon.Enabled = rbStatSuspended.Enabled = rbStatAbandoned.Enabled = false;
                txtStatCompDate.Enabled = txtStatRevenue.Enabled = txtStatComment.Enabled = ddlStatReason.Enabled = false;
                panStatCompDate.Visible = txtStatRevenue.Visible = false;
                lblStatRevenueValue.Visible = lblStatCompDateValue.Visible = true;
            }
            else
            {
                panStatCompDate.Visible = txtStatRevenue.Visible = true;
                lblStatRevenueValue.Visible = lblStatCompDateValue.Visible = false;
            }
        }

        /// <summary>
        /// Reloads the reason dropdown for the checked completing status. The dropdown starts with
        /// a blank item, which means "no reason" and is treated as missing when a reason is
        /// mandatory. For non-completing states the list is left empty and the completion fields
        /// are disabled.
        /// </summary>
        protected void rbStatus_CheckedChanged(object sender, EventArgs e)
        {
            CampaignReasonList reasonList = null;
            if (rbStatWon.Checked)
            {
                reasonList = TabDialog.campAccess.ReadCampaignReasonList(CampaignReasonType.CampaignWon);
            }
            else if (rbStatSuspended.Checked)
            {
                reasonList = TabDialog.campAccess.ReadCampaignReasonList(CampaignReasonType.CampaignSuspended);
            }
            else if (rbStatAbandoned.Checked)
            {
                reasonList = TabDialog.campAccess.ReadCampaignReasonList(CampaignReasonType.CampaignAbandoned);
            }
            ddlStatReason.Items.Clear();
            if (reasonList != null)
            {
                ddlStatReason.Items.Add(new ListItem("", ""));
                foreach (CampaignReason reason in reasonList)
                {
                    ddlStatReason.Items.Add(new ListItem(reason.Name.Value, reason.Key));
                }
                txtStatCompDate.Enabled = txtStatComment.Enabled = ddlStatReason.Enabled = true;
            }
            else
            {
                txtStatCompDate.Enabled = txtStatComment.Enabled = ddlStatReason.Enabled = false;
            }

            SetSubTabStatus();
        }

        /// <summary>
        /// Copies the chosen status and its completion details into the campaign. New and Updated
        /// have no branch here; when either of those is checked, Status is not changed, and the
        /// completion fields are cleared along with the other non-completing states.
        /// </summary>
        private bool StatusTab_Save(ref AutomatedCampaign campaign, ref string errorMessage)
        {
            bool bNeedUpdateReason = false;
            if (rbStatInProgress.Checked)
            {
                campaign.Status = CampaignStatus.InProgress;
            }
            else if (rbStatWon.Checked)
            {
                campaign.Status = CampaignStatus.Won;
                try
                {
                    // Revenue is read from the status tab only for Won. Text that cannot be
                    // converted to a double is saved as 0.
                    campaign.ActualRevenue.Value = Convert.ToDouble(txtStatRevenue.Text);
                }
                catch
                {
                    campaign.ActualRevenue.Value = 0;
                }
                bNeedUpdateReason = true;
            }
            else if (rbStatAbandoned.Checked)
            {
                campaign.Status = CampaignStatus.Abandoned;
                bNeedUpdateReason = true;
            }
            else if (rbStatSuspended.Checked)
            {
                campaign.Status = CampaignStatus.Suspended;
                bNeedUpdateReason = true;
            }

            // Won, Abandoned and Suspended are completing states. They keep a completion date,
            // reason and comment; every other state clears all three to empty strings.
            if (bNeedUpdateReason)
            {
                // An empty completion date keeps the stored one. A non-empty value that
                // Convert.ToDateTime cannot parse throws.
                if (!string.IsNullOrEmpty(txtStatCompDate.Text))
                {
                    campaign.CompletionDate.Value = Convert.ToDateTime(txtStatCompDate.Text).ToString(MxDateTime.MxDateTimePattern);
                }
                // The reason and comment are written to the campaign before the mandatory check,
                // so a failed check still leaves them on the in-memory entry.
                campaign.Reason.Value = ddlStatReason.SelectedValue;
                campaign.CompletionComment.Value = txtStatComment.Text;

                // The reason counts as missing when the blank first item of the list is selected,
                // which has the value "". A comment that is only whitespace counts as missing.
                if ((TabDialog.CurrentEntry.Reason.Mandatory && (string.IsNullOrEmpty(ddlStatReason.SelectedValue))) ||
                    (TabDialog.CurrentEntry.CompletionComment.Mandatory && (string.IsNullOrEmpty(txtStatComment.Text.Trim()))))
                {
                    errorMessage = m_StrResMgr.GetString(-1, "MSG_MANDATORY_FLD_VAL_MISSING_2");
                    return false;
                }
            }
            else
            {
                // Clearing these on a non-completing status means that moving a campaign back to
                // In Progress drops its earlier completion data.
                campaign.Reason.Value = "";
                campaign.CompletionComment.Value = "";
                campaign.CompletionDate.Value = "";
            }
            return true;
        }


        #region TestTab
        /// <summary>
        /// Tester grid setup. It uses the same provider type as subscribers with the testers-only
        /// flag set to true, and it refreshes the hidden running flag that client script reads.
        /// </summary>
        protected void TestorTab_Init(MaxTabbedDialogMode pageMode)
        {
            TabDialog.GridManager.Add(mgdTestors.ClientID);
            CampaignUserGridDataProvider provider = (CampaignUserGridDataProvider)MaxGrid2DataServer.FindDataProvider(this.Page, mgdTestors.ClientID);
            if (provider == null)
            {
                provider = new CampaignUserGridDataProvider(
                    TabDialog.Master, TabDialog.LoginString, TabDialog.CurrentUser, m_StrResMgr, TabDialog.CurrentEntryKey, true/*Testers ONLY*/);
                mgdTestors.SortDirection = false;
                provider.ForcePageSwitch = true;
            }
            mgdTestors.DataProvider = provider;
            // Stored as "True" or "False" through bool.ToString, the format the client script
            // compares against.
            hidTestStatus.Value = TabDialog.campAccess.IsTestRunning(TabDialog.CurrentEntryKey).ToString();
            UpdateRunTestStatus(); // Display the latest test results if there is
        }

        private void btnTestorAdd_Click(string sourceId, string argument)
        {
            if (string.Compare(sourceId, "ddmTestSearchForAbs", true) == 0)
            {
                // The last argument true puts the entry on the tester list instead of the
                // subscriber list.
                TabDialog.campAccess.AddAutoCampaignSubscriber(TabDialog.CurrentEntryKey, argument, true/*Add to testers*/);
            }
            else if (string.Compare(sourceId, "ddmTestAddFromFavList", true) == 0)
            {
                AbEntryAccess abEntryAccess = TabDialog.Master.CreateAbEntryAccess(TabDialog.LoginString);
                // -1 reads every entry of the favourite list before they are added as testers.
                AbEntryList entryList = abEntryAccess.ReadList(MxSearchString.MakeFLIST(argument), -1 /* read everything */);
                TabDialog.campAccess.AddAutoCampaignSubscribers(TabDialog.CurrentEntryKey, entryList, true/*Add to testers*/);
            }
            // The tester grid is not rebuilt here. Only the run-test caption and results line are
            // refreshed after the add.
            UpdateRunTestStatus(); // Display the latest test results if there is
        }
        #endregion
        #region SubscriberTab
        /// <summary>
        /// The subscriber grid uses the testers flag false; the provider is built only when none
        /// exists yet on the page.
        /// </summary>
        protected void SubscriberTab_Init(MaxTabbedDialogMode pageMode)
        {
            TabDialog.GridManager.Add(mgdSubscribers.ClientID);
            CampaignUserGridDataProvider provider = (CampaignUserGridDataProvider)MaxGrid2DataServer.FindDataProvider(this.Page, mgdSubscribers.ClientID);
            if (provider == null)
            {
                provider = new CampaignUserGridDataProvider(
                    TabDialog.Master, TabDialog.LoginString, TabDialog.CurrentUser, m_StrResMgr, TabDialog.CurrentEntryKey, false/*Testers-not ONLY*/);
                mgdSubscribers.SortDirection = false;
                provider.ForcePageSwitch = true;
            }
            mgdSubscribers.DataProvider = provider;
        }

        private void btnSubscriberAdd_Click(string sourceId, string argument)
        {
            if (string.Compare(sourceId, "ddmSubsSearchForAbs", true) == 0)
            {
                // For a search, the parameter is a single address-book entry key. A null result
                // from the add call makes the handler return early. Nothing follows in this
                // branch, so the early return has no visible effect here beyond ending the call.
                if (TabDialog.campAccess.AddAutoCampaignSubscriber(TabDialog.CurrentEntryKey, argument, false/*Subscriber list not testers*/) == null)
                {
                    return;
                }
            }
            else if (string.Compare(sourceId, "ddmSubsAddFromFavList", true) == 0)
            {
                AbEntryAccess abEntryAccess = TabDialog.Master.CreateAbEntryAccess(TabDialog.LoginString);
                // For a favourite list, the parameter is turned into a favourite-list search
                // string, and every matching entry is added at once with the testers flag false.
                AbEntryList entryList = abEntryAccess.ReadList(MxSearchString.MakeFLIST(argument), -1 /* read everything */);
                TabDialog.campAccess.AddAutoCampaignSubscribers(TabDialog.CurrentEntryKey, entryList, false/*Subscriber list not testers*/);
            }
        }

        private void btnSubscriberRemove_Click(string sourceId, string argument)
        {
            // One handler serves both lists. The last argument of RemoveAutoCampaignSubscribers is
            // true only for the tester command, so the same favourite-list removal targets either
            // testers or regular subscribers.
            if (string.Compare(sourceId, "ddmSubsRemoveOnFavList", true) == 0 || string.Compare(sourceId, "ddmTestRemoveOnFavList", true) == 0)
            {
                AbEntryAccess abEntryAccess = TabDialog.Master.CreateAbEntryAccess(TabDialog.LoginString);
                // A count of -1 is passed so that every entry of the favourite list is read, not
                // just the first page.
                AbEntryList entryList = abEntryAccess.ReadList(MxSearchString.MakeFLIST(argument), -1 /* read everything */);
                TabDialog.campAccess.RemoveAutoCampaignSubscribers(TabDialog.CurrentEntryKey, entryList, string.Compare(sourceId, "ddmTestRemoveOnFavList", true) == 0);
            }
        }
        #endregion
        protected void btnTestRunTest_Click(object sender, EventArgs e)
        {

            // The Run Test button toggles: if a test is already running for this campaign, a click
            // cancels it; otherwise a click starts one. The same button carries both captions, and
            // UpdateRunTestStatus below picks the caption after the action.
            if (TabDialog.campAccess.IsTestRunning(TabDialog.CurrentEntryKey))
            {
                TabDialog.campAccess.CancelTest(TabDialog.CurrentEntryKey);
            }
            else
            {
                TabDialog.campAccess.RunTest(TabDialog.CurrentEntryKey);
                // A startup script is registered only when a test starts, so the client-side
                // background worker begins polling for completion. Cancelling a test registers no
                // script.
                Page.ClientScript.RegisterStartupScript(GetType(), "SetTimer", "<script>BgWorker_TaskCompleted('');</script>");
            }
            // The test state is read again from campAccess after the toggle, so the button caption
            // and status line follow the stored state rather than the branch just taken.
            UpdateRunTestStatus();
        }
        /// <summary>
        /// Sets the test button caption and the status line from the stored test state. While a
        /// test runs, both show the in-progress strings. Otherwise the last results are formatted
        /// into the results string with the success count as {0} and the failure count as {1}; for
        /// example 3 and 1 are passed for three delivered and one failed test send.
        /// </summary>
        private void UpdateRunTestStatus()
        {
            if (TabDialog.campAccess.IsTestRunning(TabDialog.CurrentEntryKey))
            {
                this.btnTestRunTest.Text = m_StrResMgr.GetString(-1, "GEN_CAMP_DLG_TEST_CANCELTEST");
                this.lblTestStatusLine.Text = m_StrResMgr.GetString(-1, "MSG_CAMP_DLG_TEST_STATUS_INPROGRESS");
            }
            else
            {
                // Both counters start at zero, so a campaign with no stored results shows 0 and 0
                // unless GetTestResults writes other values through the ref arguments.
                int succeeded = 0, failed = 0;
                TabDialog.campAccess.GetTestResults(TabDialog.CurrentEntryKey, ref succeeded, ref failed);
                this.btnTestRunTest.Text = m_StrResMgr.GetString(-1, "GEN_CAMP_DLG_TEST_RUNTEST");
                this.lblTestStatusLine.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_CAMP_DLG_TEST_STATUS_RESULTS"), succeeded, failed);
            }
        }
    }
    public partial class CampaignBasicInfo
    {
        /// <summary>
        /// NumberOfKUDFsToShow control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden NumberOfKUDFsToShow;
        
        /// <summary>
        /// UdfCollectionCodeHolder control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden UdfCollectionCodeHolder;
        
        /// <summary>
        /// hidTemplateKey control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidTemplateKey;
        
        /// <summary>
        /// hidCampaignKey control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidCampaignKey;
        
        /// <summary>
        /// hidLoginUserTmOffset control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidLoginUserTmOffset;
        
        /// <summary>
        /// hidMsgUnscribeSelEntries control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidMsgUnscribeSelEntries;
        
        /// <summary>
        /// hidMsgUnscribeFavList control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidMsgUnscribeFavList;
        
        /// <summary>
        /// hidTestStatus control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidTestStatus;
        
        /// <summary>
        /// btnSubTabBI control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnSubTabBI;
        
        /// <summary>
        /// btnSubTabUDFs control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnSubTabUDFs;
        
        /// <summary>
        /// btnSubTabActivities control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnSubTabActivities;
        
        /// <summary>
        /// btnSubTabSubscribers control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnSubTabSubscribers;
        
        /// <summary>
        /// btnSubTabStatus control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnSubTabStatus;
        
        /// <summary>
        /// btnSubTabTest control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnSubTabTest;
        
        /// <summary>
        /// lblBINameSectTitle control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBINameSectTitle;
        
        /// <summary>
        /// lblBICampName control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBICampName;
        
        /// <summary>
        /// txtBICampName control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtBICampName;
        
        /// <summary>
        /// lblBICampNameValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBICampNameValue;
        
        /// <summary>
        /// lblBIProduct control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBIProduct;
        
        /// <summary>
        /// txtBIProduct control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtBIProduct;
        
        /// <summary>
        /// btnPickupProdSvs control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnPickupProdSvs;
        
        /// <summary>
        /// lblBIProductValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBIProductValue;
        
        /// <summary>
        /// lblBICategory control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBICategory;
        
        /// <summary>
        /// txtBICategory control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtBICategory;
        
        /// <summary>
        /// btnPickupCategory control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnPickupCategory;
        
        /// <summary>
        /// lblBICategoryValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBICategoryValue;
        
        /// <summary>
        /// lblBICampDesc control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBICampDesc;
        
        /// <summary>
        /// txtBICampDesc control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtBICampDesc;
        
        /// <summary>
        /// lblBICampDescValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox lblBICampDescValue;
        
        /// <summary>
        /// lblBIReveSectTitle control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBIReveSectTitle;
        
        /// <summary>
        /// lblBIRevenue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBIRevenue;
        
        /// <summary>
        /// txtBIRevenue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtBIRevenue;
        
        /// <summary>
        /// lblBIRevenueValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBIRevenueValue;
        
        /// <summary>
        /// lblBIBudget control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBIBudget;
        
        /// <summary>
        /// txtBIBudget control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtBIBudget;
        
        /// <summary>
        /// lblBIBudgetValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBIBudgetValue;
        
        /// <summary>
        /// lblBIKFSectTitle control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBIKFSectTitle;
        
        /// <summary>
        /// ddlBIKeyFields control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList ddlBIKeyFields;
        
        /// <summary>
        /// labelEditKeyFields control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label labelEditKeyFields;
        
        /// <summary>
        /// kudfLabel0 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label kudfLabel0;
        
        /// <summary>
        /// kudf0fld control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox kudf0fld;
        
        /// <summary>
        /// kudf0btn control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button kudf0btn;
        
        /// <summary>
        /// kudfLabel1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label kudfLabel1;
        
        /// <summary>
        /// kudf1fld control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox kudf1fld;
        
        /// <summary>
        /// kudf1btn control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button kudf1btn;
        
        /// <summary>
        /// kudfLabel2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label kudfLabel2;
        
        /// <summary>
        /// kudf2fld control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox kudf2fld;
        
        /// <summary>
        /// kudf2btn control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button kudf2btn;
        
        /// <summary>
        /// kudfLabel3 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label kudfLabel3;
        
        /// <summary>
        /// kudf3fld control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox kudf3fld;
        
        /// <summary>
        /// kudf3btn control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button kudf3btn;
        
        /// <summary>
        /// kudfLabel4 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label kudfLabel4;
        
        /// <summary>
        /// kudf4fld control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox kudf4fld;
        
        /// <summary>
        /// kudf4btn control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button kudf4btn;
        
        /// <summary>
        /// kudfLabel5 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label kudfLabel5;
        
        /// <summary>
        /// kudf5fld control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox kudf5fld;
        
        /// <summary>
        /// kudf5btn control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button kudf5btn;
        
        /// <summary>
        /// kudfLabel6 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label kudfLabel6;
        
        /// <summary>
        /// kudf6fld control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox kudf6fld;
        
        /// <summary>
        /// kudf6btn control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button kudf6btn;
        
        /// <summary>
        /// kudfLabel7 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label kudfLabel7;
        
        /// <summary>
        /// kudf7fld control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox kudf7fld;
        
        /// <summary>
        /// kudf7btn control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button kudf7btn;
        
        /// <summary>
        /// keyUdfsTable control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTable keyUdfsTable;
        
        /// <summary>
        /// panelKeyFieldsEdit control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel panelKeyFieldsEdit;
        
        /// <summary>
        /// panBIKFEdit control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel panBIKFEdit;
        
        /// <summary>
        /// lblKFContainer control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblKFContainer;
        
        /// <summary>
        /// panBIKFView control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel panBIKFView;
        
        /// <summary>
        /// lblBIDetailSectTitle control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBIDetailSectTitle;
        
        /// <summary>
        /// lblBIStatus control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBIStatus;
        
        /// <summary>
        /// txtBIStatus control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtBIStatus;
        
        /// <summary>
        /// lblBIStatusValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBIStatusValue;
        
        /// <summary>
        /// lblBIStartDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBIStartDate;
        
        /// <summary>
        /// txtBIStartDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Valraria.Web.UI.MaxDatePicker txtBIStartDate;
        
        /// <summary>
        /// panBIStartDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel panBIStartDate;
        
        /// <summary>
        /// lblBIStartDateValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBIStartDateValue;
        
        /// <summary>
        /// lblBICloseDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBICloseDate;
        
        /// <summary>
        /// txtBICloseDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Valraria.Web.UI.MaxDatePicker txtBICloseDate;
        
        /// <summary>
        /// panBICloseDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel panBICloseDate;
        
        /// <summary>
        /// lblBICloseDateValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBICloseDateValue;
        
        /// <summary>
        /// lblBIExpRevenue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBIExpRevenue;
        
        /// <summary>
        /// txtBIExpRevenue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtBIExpRevenue;
        
        /// <summary>
        /// lblBIExpRevenueValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBIExpRevenueValue;
        
        /// <summary>
        /// lblBIBudget2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBIBudget2;
        
        /// <summary>
        /// txtBIBudget2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtBIBudget2;
        
        /// <summary>
        /// lblBIBudget2Value control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBIBudget2Value;
        
        /// <summary>
        /// lblBITotSubscribers control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBITotSubscribers;
        
        /// <summary>
        /// txtBITotSubscribers control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtBITotSubscribers;
        
        /// <summary>
        /// lblBITotSubscribersValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBITotSubscribersValue;
        
        /// <summary>
        /// lblBIOpenedEmails control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBIOpenedEmails;
        
        /// <summary>
        /// txtBIOpenedEmails control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtBIOpenedEmails;
        
        /// <summary>
        /// lblBIOpenedEmailsValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBIOpenedEmailsValue;
        
        /// <summary>
        /// lblBIUnsubscribed control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBIUnsubscribed;
        
        /// <summary>
        /// txtBIUnsubscribed control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtBIUnsubscribed;
        
        /// <summary>
        /// lblBIUnsubscribedValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBIUnsubscribedValue;
        
        /// <summary>
        /// lblBIVisitedPages control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBIVisitedPages;
        
        /// <summary>
        /// txtBIVisitedPages control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtBIVisitedPages;
        
        /// <summary>
        /// lblBIVisitedPagesValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblBIVisitedPagesValue;
        
        /// <summary>
        /// vueBasicInfo control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.View vueBasicInfo;
        
        /// <summary>
        /// panelViewUDFs control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel panelViewUDFs;
        
        /// <summary>
        /// vueUDFs control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.View vueUDFs;
        
        /// <summary>
        /// lblActsSelTempTitle control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblActsSelTempTitle;
        
        /// <summary>
        /// lblActsSelTempText control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblActsSelTempText;
        
        /// <summary>
        /// btnActsTempDetail control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnActsTempDetail;
        
        /// <summary>
        /// lblActsCampActs control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblActsCampActs;
        
        /// <summary>
        /// btnActsCampMore control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnActsCampMore;
        
        /// <summary>
        /// mgdCampActs control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Valraria.Web.UI.MaxGrid.MaxGrid2 mgdCampActs;
        
        /// <summary>
        /// lblActsCampActDesc control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblActsCampActDesc;
        
        /// <summary>
        /// txtActsCampActDesc control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtActsCampActDesc;
        
        /// <summary>
        /// vueActsCampaign control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.View vueActsCampaign;
        
        /// <summary>
        /// mtvActs control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.MultiView mtvActs;
        
        /// <summary>
        /// vueActs control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.View vueActs;
        
        /// <summary>
        /// lblSubsTitle control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblSubsTitle;
        
        /// <summary>
        /// lblSubsTotalTitle control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblSubsTotalTitle;
        
        /// <summary>
        /// lblSubsTotalValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblSubsTotalValue;
        
        /// <summary>
        /// btnSubsAdd control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnSubsAdd;
        
        /// <summary>
        /// btnSubsRemove control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnSubsRemove;
        
        /// <summary>
        /// mgdSubscribers control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Valraria.Web.UI.MaxGrid.MaxGrid2 mgdSubscribers;
        
        /// <summary>
        /// vueSubscribers control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.View vueSubscribers;
        
        /// <summary>
        /// lblStatDateSectTitle control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblStatDateSectTitle;
        
        /// <summary>
        /// lblStatCreationDateTitle control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblStatCreationDateTitle;
        
        /// <summary>
        /// lblStatCreationDateValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblStatCreationDateValue;
        
        /// <summary>
        /// lblStatStartDateTitle control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblStatStartDateTitle;
        
        /// <summary>
        /// lblStatStartDateValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblStatStartDateValue;
        
        /// <summary>
        /// lblStatStatusSectTitle control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblStatStatusSectTitle;
        
        /// <summary>
        /// rbStatNew control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RadioButton rbStatNew;
        
        /// <summary>
        /// rbStatWon control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RadioButton rbStatWon;
        
        /// <summary>
        /// lblStatRevenue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblStatRevenue;
        
        /// <summary>
        /// lblStatRevenueValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblStatRevenueValue;
        
        /// <summary>
        /// txtStatRevenue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtStatRevenue;
        
        /// <summary>
        /// rbStatInProgress control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RadioButton rbStatInProgress;
        
        /// <summary>
        /// rbStatAbandoned control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RadioButton rbStatAbandoned;
        
        /// <summary>
        /// rbStatUpdate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RadioButton rbStatUpdate;
        
        /// <summary>
        /// rbStatSuspended control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RadioButton rbStatSuspended;
        
        /// <summary>
        /// lblStatDetailsSectTitle control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblStatDetailsSectTitle;
        
        /// <summary>
        /// lblStatCompDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblStatCompDate;
        
        /// <summary>
        /// lblStatCompDateValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblStatCompDateValue;
        
        /// <summary>
        /// txtStatCompDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Valraria.Web.UI.MaxDatePicker txtStatCompDate;
        
        /// <summary>
        /// panStatCompDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel panStatCompDate;
        
        /// <summary>
        /// lblStatReason control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblStatReason;
        
        /// <summary>
        /// ddlStatReason control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList ddlStatReason;
        
        /// <summary>
        /// lblStatComment control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblStatComment;
        
        /// <summary>
        /// txtStatComment control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtStatComment;
        
        /// <summary>
        /// vueStatus control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.View vueStatus;
        
        /// <summary>
        /// lblTestTitle control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblTestTitle;
        
        /// <summary>
        /// mgdTestors control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Valraria.Web.UI.MaxGrid.MaxGrid2 mgdTestors;
        
        /// <summary>
        /// btnTestRunTest control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnTestRunTest;
        
        /// <summary>
        /// lblTestStatusTitle control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblTestStatusTitle;
        
        /// <summary>
        /// lblTestStatusLine control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblTestStatusLine;
        
        /// <summary>
        /// btnTestAdd control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnTestAdd;
        
        /// <summary>
        /// btnTestRemove control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnTestRemove;
        
        /// <summary>
        /// vueTest control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.View vueTest;
        
        /// <summary>
        /// labelName control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label labelName;
        
        /// <summary>
        /// fieldName control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label fieldName;
        
        /// <summary>
        /// labelProduct control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label labelProduct;
        
        /// <summary>
        /// fieldProduct control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label fieldProduct;
        
        /// <summary>
        /// labelCategory control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label labelCategory;
        
        /// <summary>
        /// fieldCategory control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label fieldCategory;
        
        /// <summary>
        /// labelDescription control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label labelDescription;
        
        /// <summary>
        /// fieldDescription control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label fieldDescription;
        
        /// <summary>
        /// labelRevenue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label labelRevenue;
        
        /// <summary>
        /// fieldRevenue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label fieldRevenue;
        
        /// <summary>
        /// labelBudget control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label labelBudget;
        
        /// <summary>
        /// fieldBudget control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label fieldBudget;
        
        /// <summary>
        /// lblKeyFieldsLabel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblKeyFieldsLabel;
        
        /// <summary>
        /// ddKeyFields control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList ddKeyFields;
        
        /// <summary>
        /// labelKeyFields control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label labelKeyFields;
        
        /// <summary>
        /// labelCreateDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label labelCreateDate;
        
        /// <summary>
        /// fieldCreateDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label fieldCreateDate;
        
        /// <summary>
        /// labelStartDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label labelStartDate;
        
        /// <summary>
        /// fieldStartDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label fieldStartDate;
        
        /// <summary>
        /// labelCurrentStatus control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label labelCurrentStatus;
        
        /// <summary>
        /// fieldCurrentStatus control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label fieldCurrentStatus;
        
        /// <summary>
        /// labelTemplateName control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label labelTemplateName;
        
        /// <summary>
        /// fieldTemplateName control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label fieldTemplateName;
        
        /// <summary>
        /// labelTemplateDescription control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label labelTemplateDescription;
        
        /// <summary>
        /// fieldTemplateDescription control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label fieldTemplateDescription;
        
        /// <summary>
        /// panelViewBasicInfo control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel panelViewBasicInfo;
        
        /// <summary>
        /// panelBasicInfo control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel panelBasicInfo;
        
        
        /// <summary>
        /// TableCell1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TableCell TableCell1;
        
        /// <summary>
        /// TableCell2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TableCell TableCell2;
        
        /// <summary>
        /// TableCell3 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TableCell TableCell3;
        
        /// <summary>
        /// TableCell4 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TableCell TableCell4;
        
        /// <summary>
        /// TableCell5 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TableCell TableCell5;
        
        /// <summary>
        /// TableRow1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TableRow TableRow1;
        
        /// <summary>
        /// tvwUdfs control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TreeView tvwUdfs;
        
        /// <summary>
        /// cellTreeView control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TableCell cellTreeView;
        
        /// <summary>
        /// TableRow2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TableRow TableRow2;
        
        /// <summary>
        /// tblUdfTreeView control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Table tblUdfTreeView;
        
        /// <summary>
        /// cellUdf control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TableCell cellUdf;
        
        /// <summary>
        /// ContentRow control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TableRow ContentRow;
        
        /// <summary>
        /// chkShowHidden control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.CheckBox chkShowHidden;
        
        /// <summary>
        /// TableCell6 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TableCell TableCell6;
        
        /// <summary>
        /// TableRow3 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TableRow TableRow3;
        
        /// <summary>
        /// tblUdfContent control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Table tblUdfContent;
        
        /// <summary>
        /// NoUse control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.View NoUse;
        
        /// <summary>
        /// mtvCampaign control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.MultiView mtvCampaign;
        
        /// <summary>
        /// btnEdit control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnEdit;
        
        /// <summary>
        /// btnSave control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnSave;
        
        /// <summary>
        /// btnCancel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
