/*
 * Runs a dialog page that reassigns a customer-service case to another user, with a status, a note
 * and four notification or hotlist actions. OnInit loads localized text from the session.
 * Page_Load then checks the login and rights and reads the case named by the key query-string
 * value. On first load only, it fills the labels, the assignee list, a client-side email-flag
 * array and the default state of the action checkboxes. OkButton_Click reads the case again by the
 * same key and passes the chosen assignee, status, note and checkbox flags to the case access
 * object, then closes the window through client script.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Profile;

using Valraria.Administrator;
using Valraria.Data;
using Valraria.Web.UI;

namespace Valraria.Employee.Dialogs.CSCases
{
	/// <summary>
	/// Requires session state because every step reads its objects from Session: the string
	/// resource manager, the address book master, the logged-in user and the portal root name.
	/// </summary>
	public class AssignCase : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		//*******************INSTANCE VARIABLES 
		protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentUserKey;
		/// <summary>
		/// CurrentUserKey and CaseOwnerKey are filled on first load with the logged-in user's key
		/// and the case owner's key, so the browser-side script can compare them.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden CaseOwnerKey;

        /// <summary>
        /// hidOwnerDeleted is set to "true" only when the owner's user ID ends with "(Deleted)",
        /// and is otherwise left as the markup sets it. hidOwnerHasEmail gets bool.ToString(), so
        /// it holds "True" or "False", capitalized.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidOwnerDeleted;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidOwnerHasEmail;

        protected System.Web.UI.HtmlControls.HtmlInputHidden hidJustOpened;
        /// <summary>
        /// Holds "1" when the case has a deadline date and "0" when that value is empty; the same
        /// test decides whether the hotlist action is disabled.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidFollowUpDateSet;

		protected System.Web.UI.WebControls.Label caseNumberLabel;

		protected System.Web.UI.WebControls.Label caseNumberValueLabel;

		protected System.Web.UI.WebControls.Label clientLabel;

		protected System.Web.UI.WebControls.Label clientValueLabel;

		protected System.Web.UI.WebControls.Label contactNameLabel;

		protected System.Web.UI.WebControls.Label contactNameValueLabel;

		protected System.Web.UI.WebControls.Label curAssigneeLabel;

		protected System.Web.UI.WebControls.Label curAssigneeValueLabel;

		protected System.Web.UI.WebControls.Label assignToLabel;
	
		protected System.Web.UI.WebControls.DropDownList assignToList;
	
        protected System.Web.UI.WebControls.Label statusLabel;

        protected System.Web.UI.WebControls.DropDownList status;
        protected System.Web.UI.WebControls.Label Label1;

        protected System.Web.UI.WebControls.TextBox NoteText;
    
	    /// <summary>
	    /// Filled by SetListItems with four actions whose order matters: index 0 notify assignee, 1
	    /// notify case owner, 2 notify address-book entry, 3 create hotlist. Page_Load, the
	    /// injected scripts (actionsCbList_1, actionsCbList_3) and OkButton_Click all address them
	    /// by position.
	    /// </summary>
	    protected System.Web.UI.WebControls.CheckBoxList actionsCbList;
        
	
		protected System.Web.UI.WebControls.Button OkButton;
	
		protected System.Web.UI.WebControls.Button CancelButton;
	
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		//local objects

        private Valraria.Administrator.StrResourceMgr	m_StrResMgr;
		
        private Valraria.Data.AddressBookMaster	m_maxAb;

		private string LoginString;

		private Valraria.Data.User		CurrentUser;
		
		/// <summary>
		/// Taken from the query string on every request in Page_Load, which runs before
		/// OkButton_Click, so the click handler can read the case again with it.
		/// </summary>
		private string key;

        /// <summary>
        /// Set by SetInterfaceStrings before DataBind, so binding expressions that use them see
        /// localized text.
        /// </summary>
        protected string interfaceStringPageTitle = "";
        protected string interfaceStringAssignment = "";
        protected string interfaceStringNote = "";
        protected string interfaceStringActions = "";

        #region - accessors for global header -

        /// <summary>
        /// Typed views of the request's profile and application instance; the casts throw if the
        /// context objects are of another type.
        /// </summary>
        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)Context.Profile;
            }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        #endregion - accessors for global header -

        /// <summary>
        /// Stores the session's string resource manager in m_StrResMgr, which every later GetString
        /// call on this page depends on. It runs from OnInit, so it comes before Page_Load and any
        /// click handler.
        /// </summary>
        private void SetInterfaceStrings()
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

            interfaceStringPageTitle    = m_StrResMgr.GetString(-1, "GEN_CS_ASSIGN_PAGE_TITLE");
            interfaceStringAssignment   = m_StrResMgr.GetString(-1, "GEN_CS_ASSIGNMENT");
            interfaceStringNote         = m_StrResMgr.GetString(-1, "FLD_CS_NOTE");
            interfaceStringActions      = m_StrResMgr.GetString(-1, "GEN_CS_ACTIONS");

            this.OkButton.Text          = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            this.CancelButton.Text      = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            

            // DataBind must come after the strings are assigned, because it evaluates the page's
            // binding expressions at this point.
            this.DataBind();
        }

		protected void Page_Load(object sender, System.EventArgs e)
		{
            //*********** LOAD SETTINGS
          
                if (!this.LoadSettings())
                    return;
                
                //*********** LOAD THIS CASE                
                this.key = Request.QueryString["key"];
           
                // The Cancel button only runs client script; returning false stops it from posting
                // back.
                CancelButton.Attributes.Add("onclick", "window_close();return false;");

                if (!IsPostBack)
                {
                    //*********** DECLARATIONS

                    //Get data access objects                
                    CSCaseAccess cseAccess = m_maxAb.CreateCSCaseAccess(LoginString);
                    cseAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));

                    Valraria.Data.UserAccess uAccess = m_maxAb.CreateUserAccess(LoginString);

                    CSCaseList cseList = null;
                    try
                    {
                        // The key is wrapped in a KEY(...) filter. If reading with it throws, an
                        // error message plus the HTML-encoded key is written and loading stops.
                        cseList = cseAccess.ReadList("KEY(" + key + ")");
                    }
                    catch (Exception exObj)
                    {
                        //error parsing cti:case key.                    
                        Response.Write(m_StrResMgr.GetString(-1, "GEN_CS_BAD_KEY") + Server.HtmlEncode(this.key));
                        return;
                    }
                    // An empty result ends loading with all labels and lists unset.
                    if (cseList.Count == 0)
                        return;
                    CSCase theCase = cseList[0];

                    if (theCase != null)
                    {
                        //*********DISPLAY FIELDS AND ASSIGNEES LIST

                        this.caseNumberLabel.Text = theCase.CaseNumber.FieldLabel + ":";
                        this.caseNumberValueLabel.Text = theCase.CaseNumber.Value;

                        this.clientLabel.Text = theCase.ParentName.FieldLabel + ":";
                        this.clientValueLabel.Text = Server.HtmlEncode(theCase.ParentName.Value);

                        this.contactNameLabel.Text = theCase.ContactName.FieldLabel + ":";
                        this.contactNameValueLabel.Text = Server.HtmlEncode(theCase.ContactName.Value);
        
                        this.curAssigneeLabel.Text = m_StrResMgr.GetString(-1, "GEN_CS_CURRENTLY") + theCase.AssignedTo.FieldLabel + ":";                        
       
                        User curAssignee = null;
                        // Must run before any Items[index] access below, because the checkbox list
                        // starts empty on first load.
                        this.SetListItems();
                        
                        try
                        {
                            // Any failure while looking up the assignee is treated as no assignee,
                            // which leaves the value label blank.
                            curAssignee = MaxData.GetUserByKey(uAccess, theCase.AssignedTo.Value);
                        }
                        catch (Exception ue)
                        {
                            curAssignee = null;
                        }

                        if (curAssignee != null)
                            this.curAssigneeValueLabel.Text = Server.HtmlEncode(curAssignee.DisplayName);
                        else
                            this.curAssigneeValueLabel.Text = "";

                        this.assignToLabel.Text = m_StrResMgr.GetString(-1, "GEN_CS_ASSIGN_TO");

                        // FieldValue carries the user key and DisplayValue the shown name, which
                        // is why later lookups use FindByValue with user keys.
                        this.assignToList.DataSource = MaxData.ReadCSManagersAndRepresentativesList(this.Page, cseAccess);

                        this.assignToList.DataValueField = "FieldValue";
                        this.assignToList.DataTextField = "DisplayValue";
                        this.assignToList.DataBind();

                        // insert blank list
                        this.assignToList.Items.Insert(0, new ListItem("", ""));

                        // The blank item at index 0 lets the list start with no assignee chosen;
                        // onAssignChange is called in the browser on every selection change.
                        this.assignToList.Attributes.Add("onchange", "onAssignChange();");

                        //remove the case's assignee from assignToList to avoid assigning a case to the same assignee.
                        string assignedTo = theCase.AssignedTo.Value;
                        ListItem item = null;
                        // The current assignee is removed so the case cannot be reassigned to the
                        // same user; an empty AssignedTo skips the lookup.
                        if (assignedTo != null && assignedTo != "")
                            item = assignToList.Items.FindByValue(assignedTo);

                        CurrentUserKey.Value = CurrentUser.Key;
                        CaseOwnerKey.Value		= theCase.CaseOwner.Value;

                        if (item != null )                        
                            this.assignToList.Items.Remove(item);

                            if (this.assignToList.Items.Count < 1)
                                this.OkButton.Enabled = false;

                            // Emits a script that builds userEmailArray with one entry per list
                            // item, in list order and including the blank item, so the browser can
                            // read an email flag at the list's selected index. Example: items
                            // blank, A with an email and B without give "0","1","0".
                            this.Controls.Add(new LiteralControl("<script language=\"javascript\">\n var userEmailArray = new Array (); var c=0;"));
                            foreach (ListItem assigneeItem in this.assignToList.Items)
                            {
                                string emailed="0";
                                // Any failure in the email lookup is swallowed and leaves the flag
                                // at "0".
                                try
                                {
                                    string email = uAccess.GetUserEmailAddress(assigneeItem.Value);
                                    if (!String.IsNullOrEmpty(email))
                                    {
                                        emailed = "1";
                                    }
                                }
                                catch { }

                                this.Controls.Add(new LiteralControl(String.Format("userEmailArray[c++]=\"{0}\";",emailed)));
                                this.Controls.Add(new LiteralControl("\n"));
                            }

                            this.Controls.Add(new LiteralControl("</script>"));
                        

                        //set checkboxes in actions according to the current case's info

                        ListItem meItem = this.assignToList.Items.FindByValue(CurrentUser.Key);

                        //follow up date                        
                        this.hidFollowUpDateSet.Value = ((theCase.DeadlineDate.Value.Length == 0) ? "0" : "1");

                        // The hotlist checkbox (index 3) is disabled in the browser when the
                        // current user is still in the assignee list or the case has no deadline
                        // date; the script also targets the fourth label element on the page.
                        if ((meItem != null) || (hidFollowUpDateSet.Value != "1"))
                        {
                            this.Page.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(
                                "document.getElementById('actionsCbList_3').disabled = true; document.getElementsByTagName('label')[3].disabled = true;"
                                )));
                        }

                        this.statusLabel.Text = m_StrResMgr.GetString(-1, "GEN_CS_STATUS");
                        OptionList statusList = cseAccess.ReadStatusOptionListForAssign();
                        this.status.DataSource = statusList;
                        status.DataValueField = "FieldValue";
                        status.DataTextField = "DisplayValue";
                        status.DataBind();

                        // Preselects status value 57998 when the assign options contain it,
                        // otherwise the first option.
                        if ( status.Items.FindByValue("57998") != null )
                        {
                            status.SelectedValue = "57998";
                        }
                        else  // unlikely, but just in case...
                        {
                            status.SelectedIndex = 0;
                        }
                        // A case with no owner or the "Public" owner cannot have its owner
                        // notified, so action 1 is cleared on the server and also disabled and
                        // unchecked in the browser.
                        if ((theCase.CaseOwner.Value == "") || (theCase.CaseOwner.Value == "Public"))
                        {
                            actionsCbList.Items[1].Selected = false;
                            this.Page.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(
                                "document.getElementById('actionsCbList_1').disabled = true; document.getElementsByTagName('label')[1].disabled = true; document.getElementById('actionsCbList_1').checked = false;"
                                )));
                        }
                        
                    }

                    // Notify-assignee defaults to checked unless the case is currently assigned to
                    // the logged-in user.
                    actionsCbList.Items[0].Selected = (theCase.AssignedTo.Value != CurrentUser.Key);

                //**********DISPLAY CASE OWNER INFO                

                string caseOwnerID = MaxData.GetUserIDByKey(this, uAccess, theCase.CaseOwner.Value);

                //check if the case owner has an email address
                string ownerEmail = uAccess.GetUserEmailAddress(theCase.CaseOwner.Value);
                // An owner email that is null or empty counts as no email.
                bool ownerEmailExists = !String.IsNullOrEmpty(ownerEmail);
                this.hidOwnerHasEmail.Value = ownerEmailExists.ToString();

                //owner is deleted
                if (caseOwnerID.EndsWith("(Deleted)"))
                {   
                    // A deleted owner disables and clears owner notification. Otherwise it is
                    // preselected only when the owner has an email and is not the logged-in user.
                    this.hidOwnerDeleted.Value = "true";
                    actionsCbList.Items[1].Enabled = false;
                    actionsCbList.Items[1].Selected = false;
                }
                else
                    actionsCbList.Items[1].Selected = ownerEmailExists && (theCase.CaseOwner.Value != CurrentUser.Key);
                        
                // Customer notification is offered only when an assign template exists and the
                // parent or contact address-book entry has an email; otherwise it is disabled and
                // cleared.
                if (
                    cseAccess.IsCustomerNotificationTemplateDefinedForCSCaseAssign() &&
                    this.AbEntryHasEmail(theCase.ContactKey.Value, theCase.ParentKey)
                    )
                {
                    actionsCbList.Items[2].Selected =true;
                }
                else
                {
                    actionsCbList.Items[2].Enabled =false;
                    actionsCbList.Items[2].Selected =false;
                }
                }
        }

        /// <summary>
        /// Returns true when the parent entry has a non-empty best email address or, if a contact
        /// key is given, the contact entry has one. The parent is always looked up, and an empty
        /// contact key skips the contact lookup.
        /// </summary>
        private bool AbEntryHasEmail(string contactKey, string parentKey)
        {
            AbEntryAccess abAccess = m_maxAb.CreateAbEntryAccess(LoginString);
            UdfAccess udfAccess = m_maxAb.CreateUdfAccess(LoginString);

            bool contactAbEntryEmailExists = false;
            bool parentAbEntryEmailExists = false;

            AbEntry parentAbEntry = MaxData.getEntryByKey(abAccess, parentKey);

            string parentEmailAddress = udfAccess.GetBestEmailAddress(parentAbEntry.Key, true, false);
            
            if( parentEmailAddress.Length > 0)
                parentAbEntryEmailExists = true;
            if (contactKey != "")
            {
                //check for contact's email
                AbEntry contactAbEntry = MaxData.getEntryByKey(abAccess, contactKey);
                string contactEmailAddress = udfAccess.GetBestEmailAddress(contactAbEntry.Key, true, false);
                if(contactEmailAddress.Length > 0)
                    contactAbEntryEmailExists = true;
            }
            return (parentAbEntryEmailExists || contactAbEntryEmailExists);
        }

        /// <summary>
        /// Adds the four actions in a fixed order with values "0" to "3" and checks the first. It
        /// is called only on first load, and the rest of the page relies on these indexes.
        /// </summary>
        private void SetListItems()
        {
            this.actionsCbList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_NOTIFY_USR_EMAIL"), "0"));
            this.actionsCbList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_NOTIFY_CASE_OWNER_EMAIL"), "1"));
            this.actionsCbList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_NOTIFY_ABOOK_ENTRY_EMAIL"), "2"));

            this.actionsCbList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_CREATE_HOTLIST_FOR_MYSELF"), "3"));

            this.actionsCbList.SelectedIndex = 0;

        }

        /// <summary>
        /// Returns false when CheckLogin or the session read throws, after registering script that
        /// sets the window's return value to 'sessionexpired' and closes it; Page_Load stops when
        /// it gets false.
        /// </summary>
        private bool LoadSettings()
		{
            //To retrieve log in info and access the contact address book.

			try
			{
                LoginString = UserAccess.CheckLogin(this);
				m_maxAb = (Valraria.Data.AddressBookMaster)Session["maxAb"];
			}
			catch
			{
                this.Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window_close('sessionexpired');"));
                return false;
			}

            CurrentUser	= (Valraria.Data.User)Session["loggedInUser"];

         
            // A user without the customer-service modify right gets an alert that closes the
            // dialog.
            if (!CurrentUser.Rights.CustomerServiceModify.Value)
            {
                SessionVars.AlertAndClose(this, m_StrResMgr.GetString(-1, "MSG_EXP_CS_MODIFY_RIGHT"));
            }

            Valraria.Employee.Images.SetPortalFolderName(Session["PortalRootName"].ToString());

            return true;
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
            // Checks the session entry before using m_maxAb, which LoadSettings read from the same
            // entry.
            if (Session["maxAb"] == null)
            {
                this.Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window_close('sessionexpired');"));
                return;
            }
            
            //Get the DataAccess objects.
				        
			CSCaseAccess cseAccess = m_maxAb.CreateCSCaseAccess(LoginString);
            cseAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));

		    
			CSCaseList cseList = null;

			try
			{
                // Reads the case again with the key Page_Load stored for this request, and handles
                // failures the same way Page_Load does.
                cseList = cseAccess.ReadList("KEY(" + key + ")");
			}
			catch (Exception exObj)
			{
				//error parsing cti:case key.                    
                Response.Write(m_StrResMgr.GetString(-1, "GEN_CS_BAD_KEY") + Server.HtmlEncode(this.key));
				return;
            }

		    if (cseList.Count == 0)
		        return;
		    CSCase theCase = cseList[0];
            
            //Assign the case.
            bool notifyAssignee, notifyOwner, notifyAB, createHotlist;
            try
            {
                // Flags are read by position, matching the order SetListItems created.
                notifyAssignee = actionsCbList.Items[0].Selected;
                notifyOwner = actionsCbList.Items[1].Selected;
                notifyAB = actionsCbList.Items[2].Selected;
                createHotlist = actionsCbList.Items[3].Selected;

                // int.Parse throws on a non-numeric selected status, which lands in the general
                // catch. The blank assignee item's empty value is passed through unchanged.
                cseAccess.Assign(theCase, false, int.Parse(status.SelectedValue), assignToList.SelectedValue, 
                    NoteText.Text, notifyAssignee, notifyOwner, notifyAB, createHotlist);
            }
            catch (MxFindObjectException exception)
            {
                // An MxFindObjectException is shown as a no-template alert and the window stays
                // open.
                SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_NoTemplateAssigned"));
                return;
            }
            catch (Exception exObj)
            {
                Response.Write(m_StrResMgr.GetString(-1, "GEN_CS_GENERAL_EXP") + exObj.Message);
                return;
            }

            // After a successful assign, records the case key under 2 in the page key manager,
            // then registers the script that closes the window.
            MaxPageKeyManager mgr = new MaxPageKeyManager(this.Page);
            mgr.Update(2, theCase.Key);

            //Close and Refresh.            
            this.Page.RegisterStartupScript("", SessionVars.ScriptEnclose("closeWindow();"));
		}

		#region Web Form Designer generated code

		/// <summary>
		/// SetInterfaceStrings runs before InitializeComponent and base.OnInit, so the button texts
		/// and bound strings are in place before any load or click event; it needs the session to
		/// be available at init.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
            SetInterfaceStrings();
            

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
        }

		#endregion
	}
}
