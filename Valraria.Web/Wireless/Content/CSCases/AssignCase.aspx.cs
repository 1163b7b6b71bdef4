/*
 * A mobile page lets a user with the customer-service modify right reassign one support case to
 * another manager or representative, set its status and add a note. Page_Load runs on every
 * request. It checks access, loads the localized strings, checks rights, loads the case named by
 * the key and picks a note input control for the browser. Only the first request fills the labels
 * and lists. On OK, if the follow-up option is ticked, the choices are put in session and the user
 * goes to the actions page; otherwise caseAccess.Assign is called at once and the user returns to
 * the case details.
 */
namespace Valraria.Wireless.Content.CSCases {
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Text;
    using System.Web.Security;
    using System.Net.Mail;
    using System.Web.Mobile;
    using System.Web.UI.MobileControls;
    using Valraria.Administrator;
    using Valraria.Data;
    
    
    /// <summary>
    /// The page both reads and writes Session, so it implements IRequiresSessionState to get
    /// read-write session access.
    /// </summary>
    public class AssignCase : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState {
        
        #line hidden
        /// <summary>
        /// iPhone control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
        
        /// <summary>
        /// DeviceSpecific1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
        
        /// <summary>
        /// AssignCasePanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected System.Web.UI.MobileControls.Panel AssignCasePanel;
        
        /// <summary>
        /// btnOk control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected System.Web.UI.MobileControls.Command btnOk;
        
        /// <summary>
        /// btnCancel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected System.Web.UI.MobileControls.Command btnCancel;
        
        /// <summary>
        /// Form1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected System.Web.UI.MobileControls.Form Form1;
        
        /// <summary>
        /// Built in Page_Load from the page and the name "key". Its Value picks the case to load,
        /// and it is passed again to every redirect URL so the next page shows the same case.
        /// </summary>
        private Encodable CurrentKey;
        
        private Valraria.Data.AddressBookMaster abMaster;
        
        /// <summary>
        /// Loaded on every request, postbacks included, so the click handlers can read the case's
        /// keys and pass it to Assign.
        /// </summary>
        private Valraria.Data.CSCase CurrentCase;
        
        /// <summary>
        /// Created from the session's login string in Page_Load. PopulateDropDownLists uses it to
        /// read the option lists, and btnOk_OnClick uses it to save the assignment.
        /// </summary>
        private Valraria.Data.CSCaseAccess caseAccess;
        
        private Valraria.Data.OptionAccess optAccess;
        
        private Valraria.Data.User CurrentUser;
        
        private Valraria.Data.UserAccess userAccess;
        
        /// <summary>
        /// Taken from the "StringResourceManager" session entry in SetInterfaceStrings, which must
        /// run before any other code here calls GetString.
        /// </summary>
        private Valraria.Administrator.StrResourceMgr m_StrMgr;
        
        /// <summary>
        /// Profile property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// ApplicationInstance property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected new ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Fills the five protected interface strings from the string manager, then calls DataBind
        /// so that binding expressions in the markup show the localized values on every request.
        /// </summary>
        private void SetInterfaceStrings()
        {
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];

            interfaceStringTitle = m_StrMgr.GetString(-1, "GEN_CSCASES_ASSIGN_CASE");
            interfaceStringAssignment = m_StrMgr.GetString(-1, "GEN_CSCASES_ASSIGNMENT");
            interfaceStringActions = m_StrMgr.GetString(-1, "GEN_CSCASES_ACTIONS");
            interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
            interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");

            DataBind();
        }

        protected void Page_Load(object sender, System.EventArgs e)
		{
            // Runs before any case data or session object is read.
            SessionManagement.CheckAccess(this);
            BackLinkManagement.Set(this, "blCSCaseAssignCasePage");

            // Built before the rights check because the key is also needed on postbacks, where the
            // click handlers rebuild redirect URLs from it.
            CurrentKey = new Encodable(this, "key");

            // Must come before the rights check, because the no-rights message is read through
            // m_StrMgr.
            SetInterfaceStrings();

            // Without the modify right the user is sent to the no-rights page and the method
            // returns, so no access objects are created and the case is not loaded.
            if (!SessionManagement.CurrentUser(this).Rights.CustomerServiceModify.Value) {
                UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "MSG_CSCASES_MODIFY"));
                return;
            }

            string loginString = SessionManagement.LoginString(this);

            abMaster = SessionManagement.ABMaster(this);
            caseAccess = abMaster.CreateCSCaseAccess(loginString);    
            // Resolves the key's Value to the case entry through the case access object.
            CurrentCase = MaxData.getEntryByKey(caseAccess, CurrentKey.Value);

            optAccess = abMaster.CreateOptionAccess(loginString);
            userAccess = abMaster.CreateUserAccess(loginString);
            CurrentUser = SessionManagement.CurrentUser(this);

            // Upper-casing the browser name makes the match case-insensitive: "BlackBerry8300"
            // becomes "BLACKBERRY8300" and selects the plain HTML textarea. btnOk_OnClick repeats
            // this exact test, so both places must stay in step, or the note would be read from a
            // hidden control.
            MobileCapabilities capable = (MobileCapabilities)Request.Browser;
            bool useTextArea = capable.Browser.ToUpper().Contains("UNKNOWN") || capable.Browser.ToUpper().Contains("BLACKBERRY");
            if (useTextArea)
            {
                ((MiveNex.MultiLineInput)AssignCasePanel.Content.FindControl("noteText")).Visible = false;
            }
            else
            {
                ((System.Web.UI.HtmlControls.HtmlTextArea)AssignCasePanel.Content.FindControl("textareaNoteText")).Visible = false;
            }

            // Page_Load runs before the click events. Refilling the lists here would clear them
            // and reset the selected index to 0, which would overwrite the user's choices before
            // btnOk_OnClick reads them.
            if (IsPostBack)
                return;

            PreparePage();
            PopulateDropDownLists();
            SetActions();
        }

        #region Private methods

        /// <summary>
        /// Puts captions and case values into the panel labels. The contact row and the
        /// currently-assigned row are hidden, caption and value together, when the case has no
        /// value for them.
        /// </summary>
        private void PreparePage()
        {
            ((Label)AssignCasePanel.Content.FindControl("lblCaseNumber")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_CASE_NUMBER") + ":";
            ((Label)AssignCasePanel.Content.FindControl("caseNumber")).Text = CurrentCase.CaseNumber.Value;

            ((Label)AssignCasePanel.Content.FindControl("lblCompanyIndividual")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_COMPANY_INDIVIDUAL");
            ((Label)AssignCasePanel.Content.FindControl("companyIndividual")).Text = CurrentCase.ParentName.Value;
            
            if (!String.IsNullOrEmpty(CurrentCase.ContactName.Value))
            {
                ((Label)AssignCasePanel.Content.FindControl("lblContact")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_CONTACT");
                ((Label)AssignCasePanel.Content.FindControl("contact")).Text = CurrentCase.ContactName.Value;
            }
            else
            {
                ((Label)AssignCasePanel.Content.FindControl("lblContact")).Visible = false;
                ((Label)AssignCasePanel.Content.FindControl("contact")).Visible = false;
            }

            // The stored assignee is a key, so it is turned into a display name through userAccess
            // before it is shown.
            if (!String.IsNullOrEmpty(CurrentCase.AssignedTo.Value))
            {
                ((Label)AssignCasePanel.Content.FindControl("lblCurrentlyAssignedTo")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_CURRENTLY_ASSIGNED_TO");
                ((Label)AssignCasePanel.Content.FindControl("currentlyAssignedTo")).Text = MaxData.getUserDisplayNameByKey(((System.Web.UI.MobileControls.MobilePage)this), userAccess, CurrentCase.AssignedTo.Value);
            }
            else
            {
                ((Label)AssignCasePanel.Content.FindControl("lblCurrentlyAssignedTo")).Visible = false;
                ((Label)AssignCasePanel.Content.FindControl("currentlyAssignedTo")).Visible = false;
            }

            ((Label)AssignCasePanel.Content.FindControl("lblAssignTo")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_ASSIGN_TO");
            ((Label)AssignCasePanel.Content.FindControl("lblStatus")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_STATUS");
            ((Label)AssignCasePanel.Content.FindControl("lblNote")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_NOTE");
        }

        /// <summary>
        /// Fills the assign-to list with case managers and representatives and the status list with
        /// the statuses offered for assignment, then sets the starting selection of each.
        /// </summary>
        private void PopulateDropDownLists()
        {
            SelectionList ddList = (SelectionList)AssignCasePanel.Content.FindControl("assignTo");
            OptionList optList = MaxData.ReadCSManagersAndRepresentativesList(this, caseAccess);
            BindList(ddList, optList, null);

            if (!String.IsNullOrEmpty(CurrentCase.AssignedTo.Value))
            {
                // The item is built with the same display name and key text that the bound list
                // would hold, so Contains can find the current assignee and drop it from the
                // choices.
                MobileListItem firstItem = new MobileListItem(MaxData.getUserDisplayNameByKey(((MobilePage)this), userAccess, CurrentCase.AssignedTo.Value), CurrentCase.AssignedTo.Value);
                if (ddList.Items.Contains(firstItem))
                {
                    ddList.Items.Remove(firstItem);
                }
            }

            // When no other person is left, a blank item keeps the list from being empty and the
            // OK button is hidden, so the form cannot be sent without a real assignee.
            if (ddList.Items.Count == 0)
            {
                ddList.Items.Add(new MobileListItem());
                btnOk.Visible = false;
            }

            // After any removal, the first sorted name is preselected.
            ddList.SelectedIndex = 0;

            ddList = (SelectionList)AssignCasePanel.Content.FindControl("status");
            optList = caseAccess.ReadStatusOptionListForAssign();
            BindList(ddList, optList, null);

            foreach (MobileListItem li in ddList.Items)
            {
                // Every item is checked, so if more than one item had this value the last one
                // would stay selected. If none matches, the selection stays as BindList left it.
                if (li.Value == "57998")
                    ddList.SelectedIndex = li.Index;
            }
        }
        
        /// <summary>
        /// Adds one item with the follow-up caption to cbAction and selects it. On OK, whether this
        /// item is still selected decides which branch runs.
        /// </summary>
        private void SetActions()
        {
            SelectionList ddList = (SelectionList)AssignCasePanel.Content.FindControl("cbAction");
            ddList.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_CSCASES_APPLY_FOLLOW_UP_ACTIONS")));
            ddList.Items[0].Selected = true;
        }

        /// <summary>
        /// Binds a sorted option list, using DisplayValue as the text and FieldValue as the value.
        /// An optional item is inserted at the top; both calls here pass null, so nothing is
        /// inserted.
        /// </summary>
        private void BindList(SelectionList ddList, OptionList optList, MobileListItem firstItem)
        {
            optList = MaxData.SortOptionList(optList);
            if (optList.Count < 1)
            {
                // For an empty list the selection index is set to -1 before the items are cleared
                // and rebound.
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
        #endregion
        
        /// <summary>
        /// Reads the note from whichever of the two note controls Page_Load left visible.
        /// </summary>
        protected void btnOk_OnClick(object sender, System.EventArgs e)
        {
            SelectionList ddList = (SelectionList)AssignCasePanel.Content.FindControl("cbAction");
            string noteText = string.Empty;
            MobileCapabilities capable = (MobileCapabilities)Request.Browser;
            bool useTextArea = capable.Browser.ToUpper().Contains("UNKNOWN") || capable.Browser.ToUpper().Contains("BLACKBERRY");
            if (useTextArea)
            {
                noteText = ((System.Web.UI.HtmlControls.HtmlTextArea)AssignCasePanel.Content.FindControl("textareaNoteText")).Value;
            }
            else
            {
                noteText = ((MiveNex.MultiLineInput)AssignCasePanel.Content.FindControl("noteText")).TextValue;
            }
            // A selected follow-up item means the assignment is not saved here; the actions page
            // receives the choices instead.
            if (ddList.Items[0].Selected)
            {
                // These five session entries carry the chosen assignee key, the status value, the
                // note and the case's parent and contact keys to the actions page opened with the
                // "assign" mode.
                Session["__cscase_assign_to"] = ((SelectionList)AssignCasePanel.Content.FindControl("assignTo")).Selection.Value;
                Session["__cscase_status"] = ((SelectionList)AssignCasePanel.Content.FindControl("status")).Selection.Value;
                Session["__cscase_note"] = noteText;
                Session["__cscase_parent_key"] = CurrentCase.ParentKey;
                Session["__cscase_contact_key"] = CurrentCase.ContactKey.Value;
                
                RedirectToMobilePage(UrlManagement.CSCaseActionsUrl(CurrentKey, "assign"));
            }
            else
            {
                try
                {
                    string assignTo = ((SelectionList)AssignCasePanel.Content.FindControl("assignTo")).Selection.Value;
                    string status = ((SelectionList)AssignCasePanel.Content.FindControl("status")).Selection.Value;

                    // All four flags are passed as false, so this direct path turns on none of
                    // these options.
                    bool reminder = false;
                    bool hightlight = false;
                    bool notify = false;
                    bool forward_email = false;
                    
                    // The status value comes from the bound FieldValue and is parsed as an int. A
                    // value that does not parse throws and is handled by the general catch below.
                    caseAccess.Assign(CurrentCase, false, int.Parse(status), assignTo, noteText,
                    reminder, hightlight, notify, forward_email);

                }
                catch (Valraria.Data.MxFindObjectException)
                {
                    ((Label)AssignCasePanel.Content.FindControl("errorLabel")).Text = m_StrMgr.GetString(-1, "MSG_CSCASES_NO_TEMPLATE_ASSIGNED");
                    // The user stays on the page with the message and all entered values kept;
                    // there is no redirect.
                    return;
                }

                catch (Exception ex)
                {
                    ((Label)AssignCasePanel.Content.FindControl("errorLabel")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_GENERAL_EXP");
                    // Any other failure, a parse error included, also keeps the user on the page
                    // with a general message.
                    return;
                }

                // Reached only when Assign returns without throwing.
                RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(CurrentKey));
            }
        }
        
        /// <summary>
        /// Saves nothing. It clears the back-link substitution and returns to the details page of
        /// the same case.
        /// </summary>
        protected void btnCancel_OnClick(object sender, System.EventArgs e)
        {
            BackLinkManagement.ClearSubst(this);

            RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(CurrentKey));
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            // 
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit, as the designer pattern expects.
            base.OnInit(e);
        }

        /// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

        }
		#endregion

        /// <summary>
        /// Interface String Titles
        /// </summary>

        protected string interfaceStringTitle = "";
        /// <summary>
        /// These strings and interfaceStringTitle start empty. SetInterfaceStrings fills them on
        /// each request before DataBind, and the markup reads them.
        /// </summary>
        protected string interfaceStringAssignment = "";
        protected string interfaceStringActions = "";
        protected string interfaceStringOk = "";
        protected string interfaceStringCancel = "";

    }
}
