/*
 * Lets a user with customer-service modify rights choose follow-up notifications for a case, and a
 * hotlist task, and then assign, escalate or resolve that case. Page_Load checks access and
 * rights, loads the case named by the "key" value, and on the first request fills up to four
 * single-item selection lists for the mode named by "mode". btnOk_OnClick reads the ticked items
 * plus values that must already sit in session under the "__cscase_" keys (target user, status,
 * note, billing figures). It then calls Assign or Resolve, removes those session keys on success
 * and redirects to the case details page. Cancel redirects without acting.
 */
using System;
using Valraria.Data;
using System.Data;
using Valraria.Administrator;
using System.Collections.Generic;
using System.Web.SessionState;
using System.Web.UI.MobileControls;
namespace Valraria.Wireless.Content.CSCases
{
	public class Actions : MobilePage, IRequiresSessionState
	{
		/// <summary>
		/// Control fields for the page; ActionsPanel.Content holds the title label, the error label
		/// and the lists actionsCb1 to actionsCb4 that the methods below look up by ID.
		/// </summary>
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
		protected System.Web.UI.MobileControls.Panel ActionsPanel;
		protected System.Web.UI.MobileControls.Command btnOk;
		protected System.Web.UI.MobileControls.Command btnCancel;
		protected System.Web.UI.MobileControls.Form Form1;

		/// <summary>
		/// Built from the page with the name "mode" on every request, postbacks included, so
		/// btnOk_OnClick can branch the same way Page_Load did; only "assign", "escalate" and
		/// "resolve" are acted on.
		/// </summary>
		private Encodable Mode;
        /// <summary>
        /// Built from the name "key"; its Value selects the case in Page_Load and the object itself
        /// is passed to CSCaseDetailsUrl for the redirect back.
        /// </summary>
        private Encodable CurrentKey;

        /// <summary>
        /// Set in Page_Load before the postback check, so the event handlers can use the case, the
        /// access objects and the user on every request.
        /// </summary>
        CSCase CurrentCase;
        AddressBookMaster abMaster;
        CSCaseAccess caseAccess;
        UdfAccess udfAccess;
        User CurrentUser;
        UserAccess userAccess;
        Administrator.StrResourceMgr m_StrMgr;
        /// <summary>
        /// Hides the base member with a typed view of Context.Profile; the cast throws if the
        /// profile is of another type.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile 
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        /// <summary>
        /// Typed view of the running application object, obtained by casting
        /// Context.ApplicationInstance.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance 
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        /// <summary>
        /// Needs the string manager stored in session under "StringResourceManager"; every later
        /// lookup in this class goes through m_StrMgr. The three interface strings are set before
        /// DataBind so any bound expressions see the localized text.
        /// </summary>
        private void SetInterfaceStrings()
        {
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
            interfaceStringActions = m_StrMgr.GetString(-1, "GEN_CSCASES_FOLLOW_UP_ACTIONS");
            interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
            interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");
            DataBind();
        }

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// check current session, so user cannot access this page by just past a url
			SessionManagement.CheckAccess(this);

            // Both Encodables are created before the rights check and before the postback return,
            // so every later step and handler can use them.
            CurrentKey = new Encodable(this, "key");
            Mode = new Encodable(this, "mode");
            // Runs before the rights check because the no-rights message below is itself looked up
            // through m_StrMgr.
            SetInterfaceStrings();
            // A user without the modify right gets the no-rights response and none of the case
            // data is loaded.
            if (!SessionManagement.CurrentUser(this).Rights.CustomerServiceModify.Value)
            {
                UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "GEN_CSCASES_MODIFY"));
                return;
            }
            String LoginString = SessionManagement.LoginString(this);
            abMaster = SessionManagement.ABMaster(this);
            caseAccess = abMaster.CreateCSCaseAccess(LoginString);
            udfAccess = abMaster.CreateUdfAccess(LoginString);
            // The case is loaded on postbacks too, because Assign and Resolve in btnOk_OnClick
            // take CurrentCase as input.
            CurrentCase = MaxData.getEntryByKey(caseAccess, CurrentKey.Value);
            userAccess = abMaster.CreateUserAccess(LoginString);
            CurrentUser = SessionManagement.CurrentUser(this);
            // Lists are filled only on the first request; on postback btnOk_OnClick reads Items[0]
            // of each list, so it relies on the items added here being restored by the controls.
            if (IsPostBack)
            {
                return;
            }
            // Any other mode value leaves the title unset and adds no list items.
            if (Mode.Value == "assign")
            {
                    Label title = (Label)ActionsPanel.Content.FindControl("title");
                    title.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_ASSIGN_CASE");
                    SetAssignActions();
            }
            else if (Mode.Value == "escalate")
            {
                Label title = (Label)ActionsPanel.Content.FindControl("title");
                title.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_ESCALATE_CASE");
                SetEscalateActions();
            }
            else if (Mode.Value == "resolve")
            {
                Label title = (Label)ActionsPanel.Content.FindControl("title");
                title.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_RESOLVE_CASE");
                SetResolveActions();
            }

		}

        /// <summary>
        /// Each list gets one item with value "0" and works as a single checkbox. Rules: notify the
        /// assignee if they have an email address, ticked unless assigning to oneself; notify the
        /// owner if set, not deleted, with an address and not the assignee, ticked unless the owner
        /// is the current user; notify the address-book entry when a template exists and an address
        /// is found; offer the task only when assigning to someone else.
        /// </summary>
        private void SetAssignActions()
        {
            SelectionList notifyUser = (SelectionList)ActionsPanel.Content.FindControl("actionsCb1");
            SelectionList notifyOwner = (SelectionList)ActionsPanel.Content.FindControl("actionsCb2");
            SelectionList notifyAB = (SelectionList)ActionsPanel.Content.FindControl("actionsCb3");
            SelectionList createTask = (SelectionList)ActionsPanel.Content.FindControl("actionsCb4");
            // add text to lists
            notifyUser.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_NOTIFY_USR_EMAIL"), "0"));
            notifyOwner.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_NOTIFY_CASE_OWNER_EMAIL"), "0"));
            notifyAB.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_NOTIFY_ABOOK_ENTRY_EMAIL"), "0"));
            createTask.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_CREATE_HOTLIST_FOR_MYSELF"), "0"));

            // configure list boxes, show them if needed
            string userKey = Session["__cscase_assign_to"].ToString();
            string emailAddress = userAccess.GetUserEmailAddress(userKey);
            if (!String.IsNullOrEmpty(emailAddress))
            {
                notifyUser.Visible = true;
                // if assign to self, default selection will be none
                if (userKey != CurrentUser.Key)
                {
                    notifyUser.Items[0].Selected = true;
                }
            }
            // An empty owner key skips the owner list entirely.
            if (!String.IsNullOrEmpty(CurrentCase.CaseOwner.Value))
            {
                Boolean deletedUser = false;
                string user = MaxData.getUserIDByKey(this, userAccess, CurrentCase.CaseOwner.Value);
                // A user ID ending in "(Deleted)" marks the owner as deleted, so no owner notice
                // is offered even if an address is on file.
                if (user.EndsWith("(Deleted)"))
                {
                    deletedUser = true;
                }

                emailAddress = userAccess.GetUserEmailAddress(CurrentCase.CaseOwner.Value);
                // Excluding owner equal to assignee stops the same person from being offered two
                // notices; e.g. owner "U7" assigned to "U7" shows only the assignee list.
                if (!deletedUser && !String.IsNullOrEmpty(emailAddress) && userKey != CurrentCase.CaseOwner.Value)
                {
                    notifyOwner.Visible = true;
                    if (CurrentCase.CaseOwner.Value != CurrentUser.Key)
                    {
                        notifyOwner.Items[0].Selected = true;
                    }
                }
            }
            // Because && short-circuits, AbEntryHasEmail runs, and removes its session keys, only
            // when a customer notification template for assignment is defined.
            if(caseAccess.IsCustomerNotificationTemplateDefinedForCSCaseAssign() &&  AbEntryHasEmail())
            {
                notifyAB.Visible = true;
                notifyAB.Items[0].Selected = true;
            }
            if (userKey != CurrentUser.Key)
            {
                createTask.Visible = true;
            }
        }

        /// <summary>
        /// Same rules as SetAssignActions but for escalation: the target user comes from the
        /// "__cscase_escalate_to" session key, and the texts and the template check are the
        /// escalation ones.
        /// </summary>
        private void SetEscalateActions()
        {
            SelectionList notifyUser = (SelectionList)ActionsPanel.Content.FindControl("actionsCb1");
            SelectionList notifyOwner = (SelectionList)ActionsPanel.Content.FindControl("actionsCb2");
            SelectionList notifyAB = (SelectionList)ActionsPanel.Content.FindControl("actionsCb3");
            SelectionList createTask = (SelectionList)ActionsPanel.Content.FindControl("actionsCb4");
            // add text to lists
            notifyUser.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_CS_ESCA_NOTIFY_USER_EMAIL"), "0"));
            notifyOwner.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_CS_ESCA_NOTIFY_CASE_OWNER_EMAIL"), "0"));
            notifyAB.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_CS_ESCA_NOTIFY_AB_EMAIL"), "0"));
            createTask.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_CS_ESCA_CREATE_HOTLIST_TASK"), "0"));

            // configure list boxes, show them if needed
            string userKey = Session["__cscase_escalate_to"].ToString();
            string emailAddress = userAccess.GetUserEmailAddress(userKey);
            if (!String.IsNullOrEmpty(emailAddress))
            {
                notifyUser.Visible = true;
                if (userKey != CurrentUser.Key)
                {
                    notifyUser.Items[0].Selected = true;
                }
            }
            if (!String.IsNullOrEmpty(CurrentCase.CaseOwner.Value))
            {
                Boolean deletedUser = false;

                string user = MaxData.getUserIDByKey(this, userAccess, CurrentCase.CaseOwner.Value);
                if (user.EndsWith("(Deleted)"))
                {
                    deletedUser = true;
                }

                emailAddress = userAccess.GetUserEmailAddress(CurrentCase.CaseOwner.Value);
                if (!deletedUser && !String.IsNullOrEmpty(emailAddress) && userKey != CurrentCase.CaseOwner.Value)
                {
                    notifyOwner.Visible = true;
                    if (CurrentCase.CaseOwner.Value != CurrentUser.Key)
                    {
                        notifyOwner.Items[0].Selected = true;
                    }
                }
            }
            if (caseAccess.IsCustomerNotificationTemplateDefinedForCSCaseEscalate() && AbEntryHasEmail())
            {
                notifyAB.Visible = true;
                notifyAB.Items[0].Selected = true;
            }
            if (userKey != CurrentUser.Key)
            {
                createTask.Visible = true;
            }
        }

        /// <summary>
        /// For resolution the user to notify is the case's current AssignedTo, not a session value,
        /// and no task list is offered; actionsCb4 is not touched here.
        /// </summary>
        private void SetResolveActions()
        {
            SelectionList notifyUser = (SelectionList)ActionsPanel.Content.FindControl("actionsCb1");
            SelectionList notifyOwner = (SelectionList)ActionsPanel.Content.FindControl("actionsCb2");
            SelectionList notifyAB = (SelectionList)ActionsPanel.Content.FindControl("actionsCb3");
            // add text to lists
            notifyUser.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_RESOLVE_NOTIFY_USER_EMAIL"), "0"));
            notifyOwner.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_RESOLVE_NOTIFY_OWNER_EMAIL"), "0"));
            notifyAB.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_RESOLVE_NOFITY_AB_EMAIL"), "0"));

            // configure list boxes, show them if needed
            if (!String.IsNullOrEmpty(CurrentCase.AssignedTo.Value))
            {
                string emailAddress = userAccess.GetUserEmailAddress(CurrentCase.AssignedTo.Value);
                if (!String.IsNullOrEmpty(emailAddress))
                {
                    notifyUser.Visible = true;
                    if (CurrentCase.AssignedTo.Value != CurrentUser.Key)
                    {
                        notifyUser.Items[0].Selected = true;
                    }
                }
            }
            if (!String.IsNullOrEmpty(CurrentCase.CaseOwner.Value))
            {
                Boolean deletedUser = false;

                string user = MaxData.getUserIDByKey(this, userAccess, CurrentCase.CaseOwner.Value);
                if (user.EndsWith("(Deleted)"))
                {
                    deletedUser = true;
                }

                string emailAddress = userAccess.GetUserEmailAddress(CurrentCase.CaseOwner.Value);
                // Here the owner is compared with the assigned user of the case, so an owner who
                // is also the assignee is offered only the user notice.
                if (!deletedUser && !String.IsNullOrEmpty(emailAddress) && CurrentCase.AssignedTo.Value != CurrentCase.CaseOwner.Value)
                {
                    notifyOwner.Visible = true;
                    if (CurrentCase.CaseOwner.Value != CurrentUser.Key)
                    {
                        notifyOwner.Items[0].Selected = true;
                    }
                }
            }
            if(caseAccess.IsCustomerNotificationTemplateDefinedForCSCaseResolve() && AbEntryHasEmail())
            {
                notifyAB.Visible = true;
                notifyAB.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Returns true when the parent entry has a best email address, or else when a non-empty
        /// contact key has one; e.g. parent with no address and contact with one gives true, both
        /// without gives false.
        /// </summary>
        private bool AbEntryHasEmail()
        {
            bool parent = false;
            bool contact = false;
            string parentKey = this.Session["__cscase_parent_key"].ToString();
            string contactKey = this.Session["__cscase_contact_key"].ToString();
            // Both keys are removed right after reading, so a second call within the same flow
            // would find no entries and ToString on null would throw.
            this.Session.Remove("__cscase_parent_key");
            this.Session.Remove("__cscase_contact_key");
            if (udfAccess.GetBestEmailAddress(parentKey, true, false).Length > 0) parent = true;

            // An empty contact key skips the lookup and counts as having no address.
            if(contactKey!=""&& udfAccess.GetBestEmailAddress(contactKey, true, false).Length > 0) contact= true;
            if(!parent)
            {
                return contact;
            }
            return true;
        }
		protected void btnOk_OnClick(Object sender, EventArgs e)
		{
            // Each branch reads its inputs from session, ends the action with a caught exception
            // that shows a message and stays on the page, and removes its session keys only after
            // the call succeeds, so the user can retry with the same values.
            if (Mode.Value == "assign")
            {
                try
                {

                    // read values
                    string assignTo = Session["__cscase_assign_to"].ToString();
                    // int.Parse below throws on a non-numeric status; that is caught by the
                    // general handler and shown as the general error.
                    string selectedStaus = this.Session["__cscase_status"].ToString();
                    string note = this.Session["__cscase_note"].ToString();


                    SelectionList notifyUser = (SelectionList)ActionsPanel.Content.FindControl("actionsCb1");
                    SelectionList notifyOwner = (SelectionList)ActionsPanel.Content.FindControl("actionsCb2");
                    SelectionList notifyAB = (SelectionList)ActionsPanel.Content.FindControl("actionsCb3");
                    SelectionList createTask = (SelectionList)ActionsPanel.Content.FindControl("actionsCb4");
                    // Lists that were never made visible still hold one unticked item, so their
                    // flag reads false.
                    bool NotifyAssignedUser = notifyUser.Items[0].Selected;
                    bool NotifyOwner = notifyOwner.Items[0].Selected;
                    bool NotifyAB = notifyAB.Items[0].Selected;
                    bool CreateTask = createTask.Items[0].Selected;
                  
                    // The false second argument is what separates a plain assignment from the
                    // escalation branch, which passes true with the same other inputs.
                    caseAccess.Assign(CurrentCase, false, int.Parse(selectedStaus), assignTo, note,
                        NotifyAssignedUser, NotifyOwner, NotifyAB, CreateTask);
                }
                catch (MxFindObjectException)
                {
                    Label errorLabel = (Label)ActionsPanel.Content.FindControl("errorLabel");
                    errorLabel.Text = m_StrMgr.GetString(-1, "MSG_CSCASES_NO_TEMPLATE_ASSIGNED");
                    return;
                }
                catch (Exception ex)
                {
                    Label errorLabel = (Label)ActionsPanel.Content.FindControl("errorLabel");
                    // Any other failure shows a general error message on the page and keeps the
                    // session values.
                    errorLabel.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_GENERAL_EXP");
                    return;
                }

                //clean up session variables
                this.Session.Remove("__cscase_assign_to");
                this.Session.Remove("__cscase_status");
                this.Session.Remove("__cscase_note");
            }
            else if (Mode.Value == "escalate")
            {
                try
                {
                    // read values
                    string assignTo = Session["__cscase_escalate_to"].ToString();
                    string selectedStaus = this.Session["__cscase_status"].ToString();
                    string note = this.Session["__cscase_note"].ToString();

                    SelectionList notifyUser = (SelectionList)ActionsPanel.Content.FindControl("actionsCb1");
                    SelectionList notifyOwner = (SelectionList)ActionsPanel.Content.FindControl("actionsCb2");
                    SelectionList notifyAB = (SelectionList)ActionsPanel.Content.FindControl("actionsCb3");
                    SelectionList createTask = (SelectionList)ActionsPanel.Content.FindControl("actionsCb4");
                    bool NotifyAssignedUser = notifyUser.Items[0].Selected;
                    bool NotifyOwner = notifyOwner.Items[0].Selected;
                    bool NotifyAB = notifyAB.Items[0].Selected;
                    bool CreateTask = createTask.Items[0].Selected;

                    // Escalation reuses Assign with true as the second argument and the target
                    // from "__cscase_escalate_to".
                    caseAccess.Assign(CurrentCase, true, int.Parse(selectedStaus), assignTo, note,
                        NotifyAssignedUser, NotifyOwner, NotifyAB, CreateTask);
                }
                catch (MxFindObjectException)
                {
                    Label errorLabel = (Label)ActionsPanel.Content.FindControl("errorLabel");
                    errorLabel.Text = m_StrMgr.GetString(-1, "MSG_CSCASES_NO_TEMPLATE_ASSIGNED");
                    return;
                }
                catch (Exception ex)
                {
                    Label errorLabel = (Label)ActionsPanel.Content.FindControl("errorLabel");
                    errorLabel.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_GENERAL_EXP");
                    return;
                }

                //clean up session variables
                this.Session.Remove("__cscase_escalate_to");
                this.Session.Remove("__cscase_status");
                this.Session.Remove("__cscase_note");
            }
            else if (Mode.Value == "resolve")
            {
                try
                {
                    // read values
                    string selectedStaus = this.Session["__cscase_status"].ToString();
                    string billingType = this.Session["__cscase_billing_type"].ToString();
                    // These unboxing casts require the session values to have been stored as
                    // double; any other stored type throws InvalidCastException, which the general
                    // catch reports.
                    double billableTime = (double)this.Session["__cscase_billable_time"];
                    double billingRate = (double)this.Session["__cscase_billing_rate"];
                    double caseFee = (double)this.Session["__cscase_case_fee"];
                    string note = this.Session["__cscase_note"].ToString();
                    // not available
                    string userName = "";
                    bool anonymous = false;

                    SelectionList notifyUser = (SelectionList)ActionsPanel.Content.FindControl("actionsCb1");
                    SelectionList notifyOwner = (SelectionList)ActionsPanel.Content.FindControl("actionsCb2");
                    SelectionList notifyAB = (SelectionList)ActionsPanel.Content.FindControl("actionsCb3");
                    bool NotifyAssignedUser = notifyUser.Items[0].Selected;
                    bool NotifyOwner = notifyOwner.Items[0].Selected;
                    bool NotifyAB = notifyAB.Items[0].Selected;
                   
                    bool CreateTask = false;
                    bool NotifyContact = false;

                    // The current user is passed as the resolver, and billingType must parse as an
                    // integer like the status.
                    caseAccess.Resolve(CurrentCase, int.Parse(selectedStaus), CurrentUser.Key, int.Parse(billingType), caseFee,
                        billingRate, billableTime, userName, note,
                        anonymous, NotifyAssignedUser, NotifyOwner, NotifyAB, NotifyContact, CreateTask);
                }
                catch (MxFindObjectException)
                {
                    Label errorLabel = (Label)ActionsPanel.Content.FindControl("errorLabel");
                    errorLabel.Text = m_StrMgr.GetString(-1, "MSG_CSCASES_NO_TEMPLATE_ASSIGNED");
                    return;
                }
                catch (Exception ex)
                {
                    Label errorLabel = (Label)ActionsPanel.Content.FindControl("errorLabel");
                    errorLabel.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_GENERAL_EXP");
                    return;
                }

                //clean up session variables
                this.Session.Remove("__cscase_status");
                this.Session.Remove("__cscase_billing_type");
                this.Session.Remove("__cscase_billable_time");
                this.Session.Remove("__cscase_billing_rate");
                this.Session.Remove("__cscase_case_fee");
                this.Session.Remove("__cscase_note");
            }
            // Reached after a successful action or when the mode matches none of the branches; the
            // error paths return earlier so their message stays visible.
            RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(CurrentKey));
		}

		/// <summary>
		/// Clears the back-link substitution and returns to the case details page without changing
		/// the case or the "__cscase_" session values.
		/// </summary>
		protected void btnCancel_OnClick(Object sender, EventArgs e)
		{
			BackLinkManagement.ClearSubst(this);
            RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(CurrentKey));
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Sets up the designer components before the base initialization runs.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion
        /// <summary>
        /// Filled by SetInterfaceStrings from the string manager before DataBind; they start empty.
        /// </summary>
        protected string interfaceStringActions = "";
        protected string interfaceStringOk = "";
        protected string interfaceStringCancel = "";
	}
}
