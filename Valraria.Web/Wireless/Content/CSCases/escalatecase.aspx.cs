/*
 * Lets a user with customer-service modify rights escalate a support case to a manager, with a new
 * status and an optional note. Page_Load checks access and loads the case named by the "key"
 * request value on every request. It also hides one of two note inputs depending on the browser.
 * Labels, the manager and status lists and the follow-up checkbox are filled only on the first
 * request. On OK, the choices either go into session entries for a follow-up actions page or are
 * applied at once through caseAccess.Assign, after which the user returns to the case details. The
 * click handlers read CurrentCase and CurrentKey, which Page_Load sets on postbacks too.
 */
using System;
using System.Web.Profile;
using System.Web.Mobile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Net.Security;
using Valraria.Data;
using Valraria.Administrator;
using MiveNex;
using System.Web.UI.MobileControls;

namespace Valraria.Wireless.Content.CSCases
{
    public class EscalateCase : System.Web.UI.MobileControls.MobilePage
    {
    
        /// <summary>
        /// Stay empty until SetInterfaceStrings fills them; the page markup reads them through data
        /// binding.
        /// </summary>
        protected string interfaceStringTitle = "";
        protected string interfaceStringAssignment = "";
        protected string interfaceStringActions = "";
        protected string interfaceStringOk = "";
        protected string interfaceStringCancel = "";

        protected DeviceSpecific iPhone;
        protected DeviceSpecific DeviceSpecific1;
        protected Panel EscalateCasePanel;
        protected Command btnOk;
        protected Command btnCancel;
        protected Form Form1;

        /// <summary>
        /// Wraps the "key" request value; it is used both to look up the case and to build every
        /// redirect URL.
        /// </summary>
        private Encodable CurrentKey;

        private AddressBookMaster abMaster;
        private CSCase CurrentCase;
        private CSCaseAccess caseAccess;
        private OptionAccess optAccess;
        private User CurrentUser;
        private UserAccess userAccess;

        /// <summary>
        /// Taken from session in SetInterfaceStrings and then used for every localized label and
        /// message, always with -1 as the first argument.
        /// </summary>
        private StrResourceMgr m_StrMgr;

        protected new DefaultProfile Profile
        {
            get { return (DefaultProfile)(this.Context.Profile); }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)(this.Context.ApplicationInstance); }
        }

        private void SetInterfaceStrings()
        {
            // The manager must already be in session under "StringResourceManager", because every
            // string lookup on the page goes through it.
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
            interfaceStringTitle = m_StrMgr.GetString(-1, "GEN_CSCASES_ESCALATE_CASE");
            interfaceStringAssignment = m_StrMgr.GetString(-1, "GEN_CSCASES_ASSIGNMENT");
            interfaceStringActions = m_StrMgr.GetString(-1, "GEN_CSCASES_ACTIONS");
            interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
            interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");
            // DataBind runs only after all five strings are assigned, so binding expressions on
            // the page see the localized values rather than empty strings.
            this.DataBind();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Access is checked and the back link is set before any case data is read.
            SessionManagement.CheckAccess(this);
            BackLinkManagement.Set(this, "blCSCaseAssignCasePage");
            CurrentKey = new Encodable(this, "key");
            SetInterfaceStrings();
            // Without the modify right the user is sent to the no-rights page with a message, and
            // no case or access object is created.
            if (!SessionManagement.CurrentUser(this).Rights.CustomerServiceModify.Value)
            {
                UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "MSG_CSCASES_MODIFY"));
            }
            else
            {
                string login = SessionManagement.LoginString(this);
                abMaster = SessionManagement.ABMaster(this);

                caseAccess = abMaster.CreateCSCaseAccess(login);
                // The case is fetched on every request, postbacks included, because btnOk_OnClick
                // and btnCancel_OnClick both use CurrentCase or CurrentKey.
                CurrentCase = MaxData.getEntryByKey(caseAccess, CurrentKey.Value);
                optAccess = abMaster.CreateOptionAccess(login);
                userAccess = abMaster.CreateUserAccess(login);

                CurrentUser = SessionManagement.CurrentUser(this);

                MobileCapabilities mb = (MobileCapabilities)this.Request.Browser;
                // The test is case-insensitive via ToUpper; for example "BlackBerry9700" becomes
                // "BLACKBERRY9700" and matches. Any browser reported as "Unknown" takes the same
                // branch.
                bool isBlackBerry = mb.Browser.ToUpper().Contains("UNKNOWN") || mb.Browser.ToUpper().Contains("BLACKBERRY");

                // Only one note input stays visible: BlackBerry-class browsers get the HTML
                // textarea and others get the MultiLineInput. btnOk_OnClick repeats the same test
                // to read the matching control.
                if (isBlackBerry)
                {
                    ((MultiLineInput)EscalateCasePanel.Content.FindControl("noteText")).Visible = false;
                }
                else
                {
                    ((HtmlTextArea)EscalateCasePanel.Content.FindControl("textareaNoteText")).Visible = false;
                }

                // Postbacks skip this step, so the labels, lists and checkbox are not refilled and
                // the user's selections are not reset.
                if (!IsPostBack)
                {
                    PreparePage();
                    PopulateDropDownLists();
                    SetActions();
                }                
            }
        }

        private void PreparePage()
        {
            ((Label)EscalateCasePanel.Content.FindControl("lblCaseNumber")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_CASE_NUMBER") + ":";
            ((Label)EscalateCasePanel.Content.FindControl("caseNumber")).Text = CurrentCase.CaseNumber.Value;
            ((Label)EscalateCasePanel.Content.FindControl("lblCompanyIndividual")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_COMPANY_INDIVIDUAL");
            ((Label)EscalateCasePanel.Content.FindControl("companyIndividual")).Text = CurrentCase.ParentName.Value;

            // The contact row, both label and value, is hidden when the case has no contact name.
            if (!String.IsNullOrEmpty(CurrentCase.ContactName.Value))
            {
                ((Label)EscalateCasePanel.Content.FindControl("lblContact")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_CONTACT");
                ((Label)EscalateCasePanel.Content.FindControl("contact")).Text = CurrentCase.ContactName.Value;
            }
            else
            {
                ((Label)EscalateCasePanel.Content.FindControl("lblContact")).Visible = false;
                ((Label)EscalateCasePanel.Content.FindControl("contact")).Visible = false;
            }

            // The assignee is shown by display name looked up from the stored user key; when
            // unassigned, both labels are hidden.
            if (!String.IsNullOrEmpty(CurrentCase.AssignedTo.Value))
            {
                ((Label)EscalateCasePanel.Content.FindControl("lblCurrentlyAssignedTo")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_CURRENTLY_ASSIGNED_TO");
                ((Label)EscalateCasePanel.Content.FindControl("currentlyAssignedTo")).Text = MaxData.getUserDisplayNameByKey(this, userAccess, CurrentCase.AssignedTo.Value);
            }
            else
            { 
                ((Label)EscalateCasePanel.Content.FindControl("lblCurrentlyAssignedTo")).Visible = false;
                ((Label)EscalateCasePanel.Content.FindControl("currentlyAssignedTo")).Visible = false;
            }

            ((Label)EscalateCasePanel.Content.FindControl("lblEscalateTo")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_ESCALATE_TO");
            ((Label)EscalateCasePanel.Content.FindControl("lblStatus")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_STATUS");
            ((Label)EscalateCasePanel.Content.FindControl("lblNote")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_NOTE");
        }

        private void PopulateDropDownLists()
        {
            SelectionList ddList = (SelectionList)EscalateCasePanel.Content.FindControl("escalateTo");
            // Escalation targets are the case managers list, which BindList sorts before binding.
            OptionList optList = caseAccess.ReadCSManagersList();
            BindList(ddList, optList, null);

            // The current assignee is taken out of the targets, so a case cannot be escalated to
            // its present holder. The match uses both the display name and the key.
            if (!String.IsNullOrEmpty(CurrentCase.AssignedTo.Value))
            {
                MobileListItem itemAssignedTo = new MobileListItem(MaxData.getUserDisplayNameByKey(this, userAccess, CurrentCase.AssignedTo.Value), CurrentCase.AssignedTo.Value);
                if (ddList.Items.Contains(itemAssignedTo))
                {
                    ddList.Items.Remove(itemAssignedTo);
                }                
            }

            // When no target is left, a blank item keeps index 0 valid for the next line, and
            // hiding OK stops a submit without a target.
            if (ddList.Items.Count == 0)
            {
                ddList.Items.Add(new MobileListItem());
                btnOk.Visible = false;
            }
            ddList.SelectedIndex = 0;

            SelectionList ddList2 = (SelectionList)EscalateCasePanel.Content.FindControl("status");
            OptionList optList2 = caseAccess.ReadStatusOptionListForEscalate();
            BindList(ddList2, optList2, null);
            // Selects the status whose value equals "57997"; if several match the last one wins,
            // and if none match the selection stays where binding left it.
            foreach (MobileListItem item in ddList2.Items)
            {
                if (item.Value == "57997")
                {
                    ddList2.SelectedIndex = item.Index;
                }
            }
        }

        /// <summary>
        /// Adds one checkbox item, selected by default; btnOk_OnClick reads Items[0] to choose
        /// between the deferred and the direct path.
        /// </summary>
        private void SetActions()
        {
            SelectionList cbAction = (SelectionList)EscalateCasePanel.Content.FindControl("cbAction");
            cbAction.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_CSCASES_APPLY_FOLLOW_UP_ACTIONS")));
            cbAction.Items[0].Selected = true;
        }

        /// <summary>
        /// Sorts the options and binds their display text and field value. firstItem, when given,
        /// is inserted at the top, but both callers here pass null.
        /// </summary>
        private void BindList(SelectionList ddList, OptionList optList, MobileListItem firstItem)
        {
            optList = MaxData.SortOptionList(optList);
            if (optList.Count < 1)
            {
                // Clears the selection when there are no options, before the items are cleared and
                // the list is rebound.
                ddList.SelectedIndex = -1;
            }
            ddList.Items.Clear();
            ddList.DataSource = optList;
            ddList.DataTextField = "DisplayValue";
            ddList.DataValueField = "FieldValue";
            ddList.DataBind();
            if (firstItem != null)
            {
                ddList.Items.Insert(0, firstItem);
            }
        }

        protected void btnOk_OnClick(object sender, EventArgs e)
        {
            SelectionList cbAction = (SelectionList)EscalateCasePanel.Content.FindControl("cbAction");

            string note = "";
            // Uses the same browser test as Page_Load, so the note comes from whichever input was
            // left visible.
            MobileCapabilities mb = (MobileCapabilities)this.Request.Browser;
            bool isBlackBerry = mb.Browser.ToUpper().Contains("UNKNOWN") || mb.Browser.ToUpper().Contains("BLACKBERRY");
            if (isBlackBerry)
            {
                note = ((HtmlTextArea)EscalateCasePanel.Content.FindControl("textareaNoteText")).Value;
            }
            else
            {
                note = ((MultiLineInput)EscalateCasePanel.Content.FindControl("noteText")).TextValue;
            }

            // Checked: nothing is saved here. The chosen target, status, note and the case's
            // parent and contact keys go into session, and the user is sent to the actions URL
            // built with "escalate".
            if (cbAction.Items[0].Selected)
            {
                Session["__cscase_escalate_to"] = ((SelectionList)EscalateCasePanel.Content.FindControl("escalateTo")).Selection.Value;
                Session["__cscase_status"] = ((SelectionList)EscalateCasePanel.Content.FindControl("status")).Selection.Value;
                Session["__cscase_note"] = note;
                Session["__cscase_parent_key"] = CurrentCase.ParentKey;
                Session["__cscase_contact_key"] = CurrentCase.ContactKey.Value;
                RedirectToMobilePage(UrlManagement.CSCaseActionsUrl(CurrentKey, "escalate"));
            }
            else
            {
                // Unchecked: the escalation is applied immediately.
                try
                {
                    //get form field values
                    string escalateTo = ((SelectionList)EscalateCasePanel.Content.FindControl("escalateTo")).Selection.Value;
                    // The status value is parsed with int.Parse, so a blank or non-numeric value
                    // throws FormatException, which the general catch reports.
                    string status = ((SelectionList)EscalateCasePanel.Content.FindControl("status")).Selection.Value;
                   
                    // All four follow-up options passed to Assign are fixed to false on this
                    // direct path.
                    bool cleanUpSimilarCasesPlan = false;
                    bool removeFromActionPlan = false;
                    bool markForCaseResolution = false;
                    bool completeSimilarCases = false;

                    //cscase
                    caseAccess.Assign(CurrentCase, true, int.Parse(status), escalateTo, note,
                        cleanUpSimilarCasesPlan, removeFromActionPlan, markForCaseResolution, completeSimilarCases);
                    
                }
                catch (MxFindObjectException)
                {
                    //template not found
                    ((Label)EscalateCasePanel.Content.FindControl("errorLabel")).Text = m_StrMgr.GetString(-1, "MSG_CSCASES_NO_TEMPLATE_ASSIGNED");
                    // On failure the message goes to errorLabel and the method returns, keeping
                    // the user on the page with their entries.
                    return;
                }
                catch (Exception exp)
                {
                    //something else
                    ((Label)EscalateCasePanel.Content.FindControl("errorLabel")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_GENERAL_EXP");
                    // Any other exception, including a parse failure, shows a general message
                    // instead of redirecting.
                    return;
                }
 
                // Reached only when Assign returned without throwing.
                RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(CurrentKey));
            }
        }

        protected void btnCancel_OnClick(object sender, EventArgs e)
        {
            // Cancel clears the back-link substitution and returns to the case details without
            // changing the case.
            BackLinkManagement.ClearSubst(this);
            RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(CurrentKey));
        }

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent is empty, so base.OnInit is the only initialization with effect.
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
    }
}
