namespace Valraria.Dashboard
{
    using System;

    using System.Web;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Valraria.Data;

    public class _Default : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected Label lblPageCaption;
        protected Label lblLoginTo;
        protected DropDownList ddlDBList;
        protected Label lblUserID;
        protected TextBox txtUserID;
        protected Label lblPassword;
        protected TextBox txtPassword;
        protected Button btnEnter;
        protected Label lblErrorMessage;
        protected HtmlForm form1;

        protected DefaultProfile Profile
        {
          get { return (DefaultProfile)this.Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
          get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }


        //
        // Used for client side strings
        //
        protected string interfaceStringPageCaption = "";
        protected string interfaceStringLoginTo = "";
        protected string interfaceStringUserID = "";
        protected string interfaceStringPswd = "";
        protected string interfaceStringEnter = "";

        /// <summary>
        /// Set client side interface strings 
        /// </summary>
        private void SetInterfaceStrings()
        {
            this.interfaceStringPageCaption = Resources.Dashboard.GEN_LOGIN_PAGE_CAPTION;
            this.interfaceStringLoginTo = Resources.Dashboard.GEN_LOGIN_TO;
            this.interfaceStringUserID = Resources.Dashboard.GEN_LOGIN_USER_ID;
            this.interfaceStringPswd = Resources.Dashboard.GEN_LOGIN_PSWD;
            this.interfaceStringEnter = Resources.Dashboard.GEN_LOGIN_ENTER;

            // Binds the whole page so markup expressions pick up the interface string fields set
            // above.
            this.DataBind();
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            //
            // set client strings
            //
            try
            {
                // A failure to read the resources leaves the strings empty instead of stopping the
                // page.
                this.SetInterfaceStrings();
            }
            catch (Exception)
            {
            }
            
            //
            // Set the recent address book list  
            //                
            if (!IsPostBack)
            {
                GlobalAccess globalAccess = new GlobalAccess();
                AddressBookList abList = globalAccess.ReadAddressBookList();
                ddlDBList.DataSource = abList;
                ddlDBList.DataTextField = "DisplayName";
                // The Key becomes the selected value that Login passes to AddressBookMaster.
                ddlDBList.DataValueField = "Key";
                ddlDBList.DataBind();
            }
        }
        
        string LoginString;
        private Administrator.StrResourceMgr m_StrMgr; 

        //
        // Login to the dashboard  
        //
        void Login()
        {
            AddressBookMaster ab;
            try
            {
                //
                // Create Address Book Master object  
                //      
                
                // a new ResourceMgr object is always created, if there is a new ab to login to...
                ab = new AddressBookMaster(ddlDBList.SelectedValue);
                // Cleared before login so a failure below leaves no login string from an earlier
                // address book on the page instance.
                LoginString = "";  // old LoginString is no longer valid

            }
            catch (Exception err)
            {
                lblErrorMessage.Text = Resources.Dashboard.MSG_LOGIN_CANT_GET_AB_MASTER;
                throw err;
            }

            try
            {
                //
                // login, set cookies 
                //
                string userName = txtUserID.Text;
                string password = txtPassword.Text;
                // The login string returned here keys every later call for this user.
                LoginString = ab.Login(userName, password);

                User loggedInUser = ab.CreateUserAccess(LoginString).ReadLoggedInUser();
                // Users without the dashboard read right are stopped here, before anything of this
                // login is added to the session.
                if (!((bool)loggedInUser.Rights.DashboardRead))
                {
                    lblErrorMessage.Text = Resources.Dashboard.MSG_NO_DASHBOARD_READ_RIGHT;
                    // Thrown only to leave the try block; the general catch below copies its
                    // message, which is the same text, back into the label.
                    Exception testException = new Exception(lblErrorMessage.Text);
                    throw testException; 
                }
                
                //
                // create a new string resource manager
                // for the dashboard module
                //
                m_StrMgr = new Valraria.Administrator.StrResourceMgr(Administrator.CustomizationModuleType.Dashboard, 
                    Resources.PortalShared.ResourceManager, Resources.Dashboard.ResourceManager, this.Context);
                
                // read address book string defs, overrides, partial culture
                m_StrMgr.InitAddressBookCustomizedStrings(ab, LoginString);

                // The session gets the new address book, its login string and user only after the login
                // steps above succeed, so a failed login leaves the earlier login whole.
                Session.Add("maxAb", ab);
                Session.Add("currentAddressBookKey", ddlDBList.SelectedValue);
                Session.Add("loginString", LoginString);
                Session.Add("currentUser", loggedInUser);
                
                // Saved last, so it exists in the session only when every earlier step succeeded.
                Session.Add("stringResourceMgr", m_StrMgr);
                // the Employee portal's table-field editor, which the wizard opens, reads them under its own names
                Session.Add("loggedInUser", Session["currentUser"]);
                Session.Add("StringResourceManager", m_StrMgr);
                Session.Add("PortalRootName", Request.Url.AbsolutePath.ToLower().Replace("/default.aspx", ""));

            }
            catch (Valraria.Data.MxDbServerRunningException dbStopped)
            {
                lblErrorMessage.Text = Resources.Dashboard.MSG_LOGIN_DB_UNAVAILABLE;
                throw dbStopped;
            }
            catch (Valraria.Data.MxCompatibleDbVersionException incompatibleDb)
            {
                // ErrorDetail is matched by exact ordinal comparison against the three known
                // codes; any other value shows the generic incompatible message.
                if (incompatibleDb.ErrorDetail.CompareTo("NEW") == 0)
                    lblErrorMessage.Text = Resources.Dashboard.MSG_LOGIN_ADDR_BOOK_UPGRADED;
                else if (incompatibleDb.ErrorDetail.CompareTo("OLD") == 0)
                    lblErrorMessage.Text = Resources.Dashboard.MSG_LOGIN_ADDR_BOOK_OLD;                    
                else if (incompatibleDb.ErrorDetail.CompareTo("SQLONLY") == 0)
                    lblErrorMessage.Text = Resources.Dashboard.MSG_LOGIN_ADDR_BOOK_MISSING;
                else
                    lblErrorMessage.Text = Resources.Dashboard.MSG_LOGIN_ADDR_BOOK_INCOMPATIBLE;
                
                throw incompatibleDb;
            }
            catch (Valraria.Data.MxException mxException)
            {
                // MxException is caught after its more specific types, so the catch order matters;
                // catching it first would hide the database-stopped and version messages.
                lblErrorMessage.Text = mxException.ErrorMessage;
                throw mxException;
            }
            catch (Exception err)
            {
                lblErrorMessage.Text = err.Message;
                throw err;
            }

        }

        // 
        // Called when user clicks the login button 
        // 
        protected void btnEnter_OnClick(object sender, System.EventArgs e)
        {
            try
            {
                // Login sets lblErrorMessage before it rethrows, so the catch here only swallows
                // the exception and the page re-renders showing that message.
                Login();

                // Tells the content page it was reached from the login page.
                string pageType = "1"; // indicate login page 
                Session.Add("dashboardPageType", pageType);
                // Passing false skips ending the response, so no ThreadAbortException reaches the
                // catch below.
                Response.Redirect(this.Request.ApplicationPath.TrimEnd('/') + "/Content/Default.aspx", false);
            }
            catch (Exception err)
            {
                err.ToString();
            }
        }
    }
}
