/*
 * Runs the dialog that escalates one customer service case to a manager, with a new status, a note
 * and a set of notification actions. OnInit loads the interface strings from the session first, so
 * the resource manager is ready for every later step. Page_Load then fills the action list on the
 * first request and checks login and rights in LoadSettings. It reads the case named by the
 * query-string key in LoadCase and fills the form in PopulateForm. OkButton_Click hands the
 * selections to the case access object and closes the dialog with '1'. The access objects and the
 * case are shared fields that LoadCase sets, and they stay null when LoadSettings fails.
 */
#region Using

using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Resources;

using Valraria.Data;
using Valraria.ClientSideLibrary;
using Valraria.Administrator;
using Valraria.Utilities;

using Valraria.Domain;
using Valraria.Infrastructure;

using Valraria.Web;
using Valraria.Web.UI;

#endregion

namespace Valraria.Employee.Dialogs.CSCases
{
    public class EscalateCase : System.Web.UI.Page {
        protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentUserKey;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CaseOwnerKey;
        /// <summary>
        /// Hidden fields carry state to the browser: hidOwnerDeleted is "true" for a deleted owner,
        /// hidOwnerHasEmail holds bool.ToString() ("True"/"False") and is set only when the owner
        /// is found, and hidFollowUpDateSet is "0" or "1".
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidOwnerDeleted;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidOwnerHasEmail;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidFollowUpDateSet;

        protected System.Web.UI.WebControls.Label caseNumber;
        protected System.Web.UI.WebControls.Label clientName;
        protected System.Web.UI.WebControls.Label contactName;
        protected System.Web.UI.WebControls.Label assignedTo;
        protected System.Web.UI.WebControls.DropDownList escalateTo;
        protected System.Web.UI.WebControls.DropDownList status;
        protected System.Web.UI.WebControls.TextBox noteText;
        protected System.Web.UI.WebControls.CheckBoxList actionsCbList;
        protected System.Web.UI.WebControls.Button OkButton;
        protected System.Web.UI.WebControls.Button CancelButton;

        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected string interfaceStringPageTitle = "";
        protected string interfaceStringAssingment = "";
        protected string interfaceStringCSNum = "";
        protected string interfaceStringCoInd = "";
        protected string interfaceStringContactName = "";
        protected string interfaceStringAssignTo = "";
        protected string interfaceStringEscalateTo = "";
        protected string interfaceStringStatus = "";
        protected string interfaceStringNote = "";
        protected string interfaceStringActions = "";

        //for string resources
        private StrResourceMgr m_StrResMgr;
        //CurrentUser, who'll be escalating the case.
        private Valraria.Data.User CurrentUser;
        /// <summary>
        /// Set from UserAccess.CheckLogin in LoadSettings; each access object in LoadCase and
        /// AbEntryHasEmail is created with it.
        /// </summary>
        private string LoginString;

        //The unique key of the case being escalated
        private string key;

        //The AddressBookMaster object = global
        private AddressBookMaster abMaster;

        /// <summary>
        /// Null until LoadCase runs; OkButton_Click returns early while cscAccess or currentCase is
        /// still null.
        /// </summary>
        private CSCaseAccess cscAccess;
        private Valraria.Data.UserAccess uAccess;
        private CSCase currentCase;

        protected System.Web.Profile.DefaultProfile Profile {
            get { return (System.Web.Profile.DefaultProfile) this.Context.Profile; }

        }

        protected ASP.global_asax ApplicationInstance {
			get {
				return (ASP.global_asax) this.Context.ApplicationInstance;
			}
		}

        /// <summary>
        /// Needs a StrResourceMgr under "StringResourceManager" in the session, or the casts and
        /// calls below fail before the page is built.
        /// </summary>
        private void SetInterfaceStrings()
        {
            m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];
            interfaceStringPageTitle = m_StrResMgr.GetString(-1, "GEN_ESCALATE_PAGE_TITLE");
            interfaceStringAssingment = m_StrResMgr.GetString(-1, "GEN_CS_ASSIGNMENT");
            interfaceStringCSNum = m_StrResMgr.GetString(-1, "FLD_CS_NUM");
            interfaceStringCoInd = m_StrResMgr.GetString(-1, "GEN_CS_CO_INDIVIDUAL");
            interfaceStringContactName = m_StrResMgr.GetString(-1, "FLD_CS_CONTACT_NAME");
            interfaceStringAssignTo = m_StrResMgr.GetString(-1, "FLD_CS_ASSIGNED_TO");
            interfaceStringEscalateTo = m_StrResMgr.GetString(-1, "FLD_CS_ESCALATE_TO");
            interfaceStringStatus = m_StrResMgr.GetString(-1, "FLD_CS_STATUS");
            interfaceStringNote = m_StrResMgr.GetString(-1, "FLD_CS_NOTE");
            interfaceStringActions = m_StrResMgr.GetString(-1, "GEN_CS_ACTIONS");

            OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            this.DataBind();
        }

        protected void Page_Load(object sender, System.EventArgs e) {
            // The four actions are added only on the first request; on postbacks they come back
            // from view state with the user's checks.
            if (!IsPostBack) {
                SetListItems();
            }
            // A false result means a closing script or alert was already registered, so the case
            // is neither loaded nor shown.
            if (LoadSettings()) {
                LoadCase();
                PopulateForm();
            }
        }

        /// <summary>
        /// The code reads these actions by position (Items[0] to Items[3]), not by value, so the
        /// order of this array must stay as it is.
        /// </summary>
        private void SetListItems() {
            this.actionsCbList.Items.AddRange(new ListItem[] {
                new ListItem(this.m_StrResMgr.GetString(-1, "GEN_CS_ESCA_NOTIFY_USER_EMAIL"), "0"),
                new ListItem(this.m_StrResMgr.GetString(-1, "GEN_CS_ESCA_NOTIFY_CASE_OWNER_EMAIL"), "1"),
                new ListItem(this.m_StrResMgr.GetString(-1, "GEN_CS_ESCA_NOTIFY_AB_EMAIL"), "2"),
                new ListItem(this.m_StrResMgr.GetString(-1, "GEN_CS_ESCA_CREATE_HOTLIST_TASK"), "3")
            });
            // Only an initial default; PopulateForm replaces it on the first request according to
            // who holds the case.
            actionsCbList.Items[0].Selected = true;
        }

        private bool LoadSettings() {
            // Any failure here, whether the login check or the session cast, is reported to the
            // opener as 'sessionexpired'.
            try {
                LoginString = UserAccess.CheckLogin(this);
                abMaster = (AddressBookMaster) Session["maxAb"];
            }
            catch {
                this.Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window_close('sessionexpired');"));
                return false;
            }
            CurrentUser = (Valraria.Data.User) Session["loggedInUser"];

            // A user without the customer service modify right gets an alert, and the dialog
            // closes before any case is read.
            if(!CurrentUser.Rights.CustomerServiceModify.Value) {
                SessionVars.AlertAndClose(this, m_StrResMgr.GetString(-1, "MSG_EXP_CS_MODIFY_RIGHT") );
                return false;
            }
            CancelButton.Attributes.Add("onclick", "window_close();return false;");

            // Requires "PortalRootName" in the session; a missing value throws here, outside the
            // try block above.
            Images.SetPortalFolderName(Session["PortalRootName"].ToString());

            return true;
        }

        private void LoadCase() {
            // A missing key throws instead of showing an empty form.
            key = Request.QueryString["key"];
            if(key == null) {
                throw new Exception(m_StrResMgr.GetString(-1, "GEN_CS_KEY_MISSING"));
            }

            cscAccess = abMaster.CreateCSCaseAccess(LoginString);
            cscAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
            uAccess = abMaster.CreateUserAccess(LoginString);

            // The key is wrapped in the query syntax, so key abc becomes "KEY(abc)"; only the
            // first returned case is used, and an empty list throws below.
            CSCaseList cscList = cscAccess.ReadList(String.Format("KEY({0})", key));

            CurrentUserKey.Value = CurrentUser.Key;
            if(cscList.Count > 0) {
                currentCase = cscList[0];
            }
            else {
                throw new Exception(string.Format(m_StrResMgr.GetString(-1, "MSG_EXP_CS_CANNOT_FIND_CASE"), key));
            }
        }

        private void PopulateForm() {
            // Labels and lists are filled only on the first request. The script-emitting checks
            // after this block run on every request because added literal controls are not kept in
            // view state.
            if(!IsPostBack) {
                caseNumber.Text = currentCase.CaseNumber.Value;
                clientName.Text = Server.HtmlEncode(currentCase.ParentName.Value);
                contactName.Text = Server.HtmlEncode(currentCase.ContactName.Value);

                CaseOwnerKey.Value = currentCase.CaseOwner.Value;

                Valraria.Data.User user = null;

                // A failed lookup is treated like an unassigned case, and the label is left blank.
                try {
                    user = MaxData.GetUserByKey(uAccess, currentCase.AssignedTo.Value);
                }
                catch (Exception) {
                    user = null;
                }

                if(user != null) {
                    assignedTo.Text = Server.HtmlEncode(user.DisplayName);
                }
                else {
                    assignedTo.Text = "";
                }

                OptionList ol = cscAccess.ReadCSManagersList();
                escalateTo.DataSource = ol;
                escalateTo.DataValueField = "FieldValue";
                escalateTo.DataTextField = "DisplayValue";
                escalateTo.DataBind();
                escalateTo.Attributes.Add("onchange", "onEscalateToChange();");

                // The current assignee is taken out of the choices, so the case cannot be
                // escalated to the person who already holds it.
                ListItem senderListItem = escalateTo.Items.FindByValue(currentCase.AssignedTo.Value);
                if(senderListItem != null) {
                    escalateTo.Items.Remove(senderListItem);
                }

                // With no manager left to choose, OK is disabled and only Cancel can close the
                // dialog.
                if (escalateTo.Items.Count < 1){
                    OkButton.Enabled = false;
                }

                // Emits a client array with one "0"/"1" entry per remaining escalateTo item, in
                // dropdown order, so index i matches option i. For example, with two managers
                // where only the second has an email, the array is ["0","1"]; a lookup that throws
                // leaves "0".
                this.Controls.Add(new LiteralControl("<script language=\"javascript\">\n var userEmailArray = new Array (); var c=0; "));

                foreach (ListItem escalationSender in escalateTo.Items)
                {
                    string hasEmail = "0"; //assume no email

                    try
                    {
                        string emailAddress = uAccess.GetUserEmailAddress(escalationSender.Value);
                        if (!String.IsNullOrEmpty(emailAddress))
                        {
                            hasEmail = "1"; //found email
                        }
                    }
                    catch
                    {
                        //Most cases this exception will be invalid key, if user is deleted.
                    }
                    
                    this.Controls.Add(new LiteralControl(String.Format("userEmailArray[c++]=\"{0}\";\n", hasEmail)));                    
                }
                this.Controls.Add(new LiteralControl("</script>"));

                // Setup default selections based on ownership
                actionsCbList.Items[0].Selected = (currentCase.AssignedTo.Value != CurrentUser.Key);
                actionsCbList.Items[1].Selected = (currentCase.CaseOwner.Value != CurrentUser.Key);

                OptionList statusOL = cscAccess.ReadStatusOptionListForEscalate();
                status.DataSource = statusOL;
                status.DataValueField = "FieldValue";
                status.DataTextField = "DisplayValue";
                status.DataBind();
                // The listed status is preselected when the status list offers it; otherwise the
                // first status is used.
                if(status.Items.FindByValue("57997") != null) { // Id that says open but already assigned
                    status.SelectedValue = "57997";
                }
                else {
                    status.SelectedIndex = 0;
                }
            }

            //If a case is by public mode keep it so.
            if (currentCase.CaseOwner.Value == "" || currentCase.CaseOwner.Value == "Public") {
                // For an empty or "Public" owner, owner notification is unchecked and disabled in
                // the browser. The script finds the checkbox by its rendered id and its caption as
                // the second label on the page.
                actionsCbList.Items[1].Selected = false;

               this.Page.Controls.Add(new LiteralControl( SessionVars.ScriptEnclose("document.getElementById('actionsCbList_1').disabled = true; document.getElementsByTagName('label')[1].disabled = true;")));
            }

            // A failed owner lookup falls to the no-owner branch below, which also disables owner
            // notification.
            Valraria.Data.User owner = null;
            try {
                owner = MaxData.GetUserByKey(uAccess, currentCase.CaseOwner.Value);
            }
            catch (Exception) {
                owner = null;
            }

            //Should we be able to email the owner of the case.
            if (owner != null)
            {
                // An owner with no email address cannot be notified, so the option is unchecked
                // and disabled in the browser.
                string emailAddress = uAccess.GetUserEmailAddress(owner.Key);
                bool ownerHasEmail = (String.IsNullOrEmpty(emailAddress) == false);
                hidOwnerHasEmail.Value = ownerHasEmail.ToString();

                if (!ownerHasEmail) {
                    actionsCbList.Items[1].Selected = false;

                   this.Page.Controls.Add(new LiteralControl( SessionVars.ScriptEnclose("document.getElementById('actionsCbList_1').disabled = true; document.getElementsByTagName('label')[1].disabled = true;")));
                }
            }
            else {
                actionsCbList.Items[1].Selected = false;

                this.Page.Controls.Add(new LiteralControl( SessionVars.ScriptEnclose("document.getElementById('actionsCbList_1').disabled = true; document.getElementsByTagName('label')[1].disabled = true;")));
            }


            // Check for deleted user
            String deletedUser = MaxData.GetUserIDByKey(this, uAccess, currentCase.CaseOwner.Value);
            // A deleted owner is detected by the "(Deleted)" suffix on the returned user ID; this
            // option is disabled on the server as well as by the scripts above.
            if(deletedUser.EndsWith("(Deleted)")) {
                hidOwnerDeleted.Value = "true";

                actionsCbList.Items[1].Enabled = false;
                actionsCbList.Items[1].Selected = false;
            }

            // Customer notification is offered only when a notification template exists for
            // escalation and the case's contact or parent entry has an email; otherwise it is
            // disabled.
            if (cscAccess.IsCustomerNotificationTemplateDefinedForCSCaseEscalate() &&
                AbEntryHasEmail(currentCase.ContactKey.Value, currentCase.ParentKey))
            {
                actionsCbList.Items[2].Selected = true;
            }
            else
            {
                actionsCbList.Items[2].Enabled = false;
                actionsCbList.Items[2].Selected = false;
            }

            // An empty deadline date means no follow-up date, so the follow-up task action is
            // disabled and unchecked.
            hidFollowUpDateSet.Value = (currentCase.DeadlineDate.Value.Length == 0) ? "0" : "1";
            if(hidFollowUpDateSet.Value != "1") {
                actionsCbList.Items[3].Enabled = false;
                actionsCbList.Items[3].Selected = false;
            }
        }

        /// <summary>
        /// Returns true if the parent entry or, when the contact key is non-empty, the contact
        /// entry has a best email address; the parent is always looked up.
        /// </summary>
        private bool AbEntryHasEmail(String contactKey, String parentKey) {
            AbEntryAccess abEntryAccess = abMaster.CreateAbEntryAccess(LoginString);
            UdfAccess udfAccess = abMaster.CreateUdfAccess(LoginString);
            bool parentHasEmail = false;
            bool contactHasEmail = false;

            if(udfAccess.GetBestEmailAddress(MaxData.getEntryByKey(abEntryAccess, parentKey).Key, true, false).Length > 0) {
                parentHasEmail = true;
            }

            if(contactKey != "") {
                if(udfAccess.GetBestEmailAddress(MaxData.getEntryByKey(abEntryAccess, contactKey).Key, true, false).Length > 0) {
                    contactHasEmail = true;
                }
            }
            return (parentHasEmail || contactHasEmail);
        }

        /// <summary>
        /// Strings are loaded before base.OnInit, so m_StrResMgr is set before Page_Load and
        /// SetListItems use it.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            SetInterfaceStrings();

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
        private void InitializeComponent() {    

        }

        /// <summary>
        /// Skips the work when the load steps did not complete and left the case or access object
        /// unset.
        /// </summary>
        protected void OkButton_Click(object sender, System.EventArgs e) {
            if (cscAccess == null || currentCase == null) {
                return;
            }
            try {
                // Each flag is read by its position in the action list, matching the order built
                // in SetListItems.
                bool notifyUser              = actionsCbList.Items[0].Selected;
                bool notifyCaseOwner         = actionsCbList.Items[1].Selected;
                bool notifyCustomer          = actionsCbList.Items[2].Selected;
                bool createFollowUpHotlisk   = actionsCbList.Items[3].Selected;                
                
                // The selected status value is parsed as an int; a non-numeric value throws and is
                // reported by the catch below.
                cscAccess.Assign(
                    currentCase, 
                    true, 
                    Int32.Parse(status.SelectedValue), 
                    escalateTo.SelectedValue, 
                    noteText.Text, 
                    notifyUser,
                    notifyCaseOwner,
                    notifyCustomer,
                    createFollowUpHotlisk
                );

                // The key of the escalated case is passed to the page key manager before the
                // dialog closes.
                MaxPageKeyManager pageKeyManager = new MaxPageKeyManager(this);
                pageKeyManager.Update(currentCase.Key);

                // Closing with '1' tells the opener the escalation went through.
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "closeWndOk", "window_close('1');", true);
            }
            catch (Exception exc) {
                // On failure, the exception message is written into the response and no close
                // script is registered, so the dialog stays open.
                Response.Write(string.Format("Exception: {0}", exc.Message));
            }
        }
    }
}
