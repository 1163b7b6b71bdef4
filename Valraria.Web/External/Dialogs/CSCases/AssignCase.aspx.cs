/*
 * Reassigns a single customer-service case, identified by the "key" query string, to another
 * representative, and sets its status, a note and the follow-up actions. Page_Load first runs
 * LoadSettings to check the session and the modify right. On the first request only, it reads the
 * case and fills the labels, the representative and status lists and the default action
 * checkboxes. On postback, OkButton_Click reads the case again with the same key and passes the
 * form values to CSCaseAccess.Assign. The four action checkboxes are addressed by position (0 to
 * 3) on the server and by generated element ids in the browser, so their order in the markup must
 * not change.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

// Data classes
using Valraria.Data;
using Valraria.Administrator;
using Valraria.External.StaticClasses;

namespace Valraria.External.Dialogs.CSCases
{
    public class AssignCase : Page, System.Web.SessionState.IRequiresSessionState
    {	
        #region Properties
        /// <summary>
        /// Typed view of the request's profile. The cast throws if the context holds a different
        /// profile type.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
        }

        /// <summary>
        /// Typed view of the application instance. The cast assumes the site's global application
        /// class.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }
        #endregion

        /// <summary>
        /// Carries the logged-in user's key to the page's client script.
        /// </summary>
        protected HtmlInputHidden CurrentUserKey;
        protected Label caseNumberLabel;
        protected Label caseNumberValueLabel;
        protected Label clientLabel;
        protected Label clientValueLabel;
        protected Label contactNameLabel;
        protected Label contactNameValueLabel;
        protected Label curAssigneeLabel;
        protected Label curAssigneeValueLabel;
        protected Label assignToLabel;
        protected DropDownList assignToList;
        protected Label statusLabel;
        protected DropDownList status;
        protected Label Label1;
        protected TextBox NoteText;
        protected CheckBoxList actionsCbList;
        protected Button OkButton;
        protected Button CancelButton;
        protected HtmlForm Form1;

        private AddressBookMaster m_maxAb;
        private string LoginString;
        private User CurrentUser;
        /// <summary>
        /// Raw key from the query string, placed into a KEY(...) search. It is read on every
        /// request so OkButton_Click can reread the same case.
        /// </summary>
        private string key;

        /// <summary>
        /// Executed when page is loaded
        /// Displays all available options that is supported e.g Client, currently assigned to and so on
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Loads all the neccessary variables for future use
            if (!LoadSettings())
                return;

            // Read before the postback check, because the OK handler also needs it.
            key = Request.QueryString["key"];

            this.CancelButton.Attributes.Add("onclick", "window.close();");

            if (!IsPostBack)
            {
                // Create access objects

                CSCaseAccess a = m_maxAb.CreateCSCaseAccess(LoginString);
                a.SetObjectCulture(MaxData.GetPortalCultureString(this));
                Valraria.Data.UserAccess userAccess = m_maxAb.CreateUserAccess(LoginString);

                // Get the Customer Service case that links from clicking "Manage Cases" on the top

                CSCaseList vList = null;
                // A key that the search cannot parse raises an error here. It is reported as
                // HTML-encoded text, and the form is left unfilled.
                try
                {
                    vList = a.ReadList("KEY(" + key + ")");
                }
                catch (Exception)
                {
                    Response.Write("Bad key: " + HttpUtility.HtmlEncode(key));
                    return;
                }

                // An empty result leaves c null, so every label and list stays empty.
                CSCase c = (vList.Count > 0) ? vList[0] : null;

                if (c != null)
                {
                    this.caseNumberLabel.Text = c.CaseNumber.FieldLabel + ":";
                    this.caseNumberValueLabel.Text = c.CaseNumber.Value;
                    this.clientLabel.Text = "Company/Individual:";
                    this.clientValueLabel.Text = c.ParentName.Value;
                    this.contactNameLabel.Text = "Contact Name:";
                    this.contactNameValueLabel.Text = c.ContactName.Value;
                    this.curAssigneeLabel.Text = "Currently " + c.AssignedTo.FieldLabel + ":";
                    this.curAssigneeValueLabel.Text = MaxData.GetUserDisplayNameByKey(this, userAccess, c.AssignedTo.Value);
                    this.assignToLabel.Text = "Assign To:";

                    // Fill in the dropdown list, but remove the current one

                    OptionList optionList = a.ReadCSRepresentativesList();
                    assignToList.DataSource = optionList;
                    assignToList.DataValueField = "FieldValue";
                    assignToList.DataTextField = "DisplayValue";
                    assignToList.DataBind();
                    this.assignToList.Attributes.Add("onchange", "onAssignChange();");


                    // Remove the existing "Assign To" option

                    string assignedTo = c.AssignedTo.Value;
                    // The current assignee is removed from the choices, so the case cannot be
                    // "reassigned" to the same person.
                    ListItem li = this.assignToList.Items.FindByValue(assignedTo);
                    this.CurrentUserKey.Value = this.CurrentUser.Key;
                    if (li != null)
                    {
                        this.assignToList.Items.Remove(li);
                    }

                    // If the logged-in user is still a choice, they are preselected. The fourth
                    // checkbox (read as isReassign in OkButton_Click) is then disabled in the
                    // browser.
                    li = this.assignToList.Items.FindByValue(this.CurrentUser.Key);
                    if (li != null)
                    {
                        li.Selected = true;
                        this.Page.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("document.getElementById('actionsCbList_3').disabled = true;")));
                    }

                    this.statusLabel.Text = "Status:";
                    OptionList oststatus = a.ReadStatusOptionListForAssign();
                    this.status.DataSource = oststatus;
                    this.status.DataValueField = "FieldValue";
                    this.status.DataTextField = "DisplayValue";
                    this.status.DataBind();
                    // If the case's status is not among the statuses offered for assignment, the
                    // first option is selected instead.
                    if (this.status.Items.FindByValue(c.Status.ToString()) != null)
                        this.status.SelectedValue = c.Status.ToString();
                    else
                        this.status.SelectedIndex = 0;

                    // If the case owner is none, disable the appropriate checkbox
                    if (c.CaseOwner.Value == "" || c.CaseOwner.Value == "Public")
                    {
                        this.actionsCbList.Items[1].Selected = false;
                        this.Page.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("document.getElementById('actionsCbList_1').disabled = true;document.getElementById('actionsCbList_1').checked=false;")));

                    }

                    // Default actions: the first checkbox is checked when the case is assigned to
                    // someone else. The second is checked when someone else owns it.
                    this.actionsCbList.Items[0].Selected = (c.AssignedTo.Value != this.CurrentUser.Key);
                    this.actionsCbList.Items[1].Selected = (c.CaseOwner.Value != this.CurrentUser.Key);
                }               
            }
            JavaScript.SetDefaultButton(this, OkButton.ID);
        }

        /// <summary>
        /// Loads all the neccessary variables
        /// </summary>
        private bool LoadSettings()
        {
            // Check login and get the address book master
            try
            {
                LoginString = UserAccess.CheckLogin(this);
                m_maxAb = (AddressBookMaster)Session["maxAb"];
            }
            catch
            {
                // Show expiration page OR feedback page
                this.Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();"));
                return false;
            }

            CurrentUser = (User)Session["loggedInUser"];
            // Rights checking
            // Gets user object from current session
            if (!CurrentUser.Rights.CustomerServiceModify.Value)
            {
                SessionVars.AlertAndClose(this, "You do not have rights to modify cases. Please contact administrator. The dialog will be closed now.");
                return false;
            }            

            Images.SetPortalFolderName(Session["PortalRootName"].ToString());
            return true;
        }

        /// <summary>
        /// Executed when the Submit button is clicked
        /// </summary>
        private void OkButton_Click(object sender, System.EventArgs e)
        {
            // Page_Load returning early does not stop the click handler, so the right is checked
            // again here.
            if (CurrentUser == null || !CurrentUser.Rights.CustomerServiceModify.Value)
                return;

            // Create access objects

            CSCaseAccess a = m_maxAb.CreateCSCaseAccess(LoginString);
            a.SetObjectCulture(MaxData.GetPortalCultureString(this));

            // Get the Customer Service case that links from clicking "Manage Cases" on the top

            CSCaseList vList = null;
            try
            {
                // The case is read again from the key because nothing from Page_Load's read is
                // kept across the postback.
                vList = a.ReadList("KEY(" + key + ")");
            }
            catch (Exception)
            {
                Response.Write("Bad key: " + HttpUtility.HtmlEncode(key));
                return;
            }

            if (vList.Count == 0)
                return;
            CSCase c = vList[0];
            try
            {
                // Checkbox positions map to the Assign arguments: 0 assign-me, 1 assign-owner, 2
                // send e-mail, 3 reassign. The second argument is always false.
                bool chkbAssignMe = this.actionsCbList.Items[0].Selected;
                bool chkbAssignOwner = this.actionsCbList.Items[1].Selected;
                bool chkbSendEmail = this.actionsCbList.Items[2].Selected;
                bool isReassign = this.actionsCbList.Items[3].Selected;
                // The status value is parsed as an integer. A parse failure falls into the general
                // catch, which writes the message instead of closing.
                a.Assign(c, false, Int32.Parse(this.status.SelectedValue), this.assignToList.SelectedValue, this.NoteText.Text, chkbAssignMe, chkbAssignOwner, chkbSendEmail, isReassign);
            }
            catch (MxFindObjectException)
            {
                SessionVars.Alert(this, ((StrResourceMgr)this.Session["StringResourceManager"]).GetString(-1, "MSG_NoTemplateAssigned"));
                return;
            }
            catch (Exception ex)
            {
                Response.Write("Exception: " + HttpUtility.HtmlEncode(ex.Message));
                return;
            }
            // Closes through the page's closeWindow client function, and only after Assign returns
            // without an exception.
            this.Page.RegisterStartupScript("", SessionVars.ScriptEnclose("closeWindow();"));
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // The OK click is wired here rather than in InitializeComponent. It must be attached
            // before base.OnInit so the postback event reaches OkButton_Click.
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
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
    }
}
