namespace LoginEStore {
    
    
    public class getusertype : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// ddlUserType control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList ddlUserType;
        
        /// <summary>
        /// btnNext control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnNext;
        
        /// <summary>
        /// Form1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        
        /// <summary>
        /// Profile property.
        /// </summary>
        protected new global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// ApplicationInstance property.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Page_Load Method - Displays the start up page for the New Registration 
        /// process
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e) {
            // Items are added only on the first request; on postback view state restores them, and
            // adding them again would duplicate the list.
            if ((IsPostBack != true)) {
                this.ddlUserType.Items.Add(new System.Web.UI.WebControls.ListItem("Company (Business)", "1"));
                this.ddlUserType.Items.Add(new System.Web.UI.WebControls.ListItem("Individual (Personal)", "0"));
                // Index 1 is the "0" item, so Individual is preselected.
                this.ddlUserType.SelectedIndex = 1;
            }
        }
        
        /// <summary>
        /// btnNext_Click Method - Creates the e-store login in valraria using the
        /// ID & Password held in the session, stores the returned address book
        /// entry key and login string in the session and continues to the
        /// user details page
        /// </summary>
        private void btnNext_Click(object sender, System.EventArgs e) {
            // Stored as the raw list value, "1" or "0", not as a bool; later pages read it in that
            // form.
            Session["UserTypeIsCompany"] = ddlUserType.SelectedValue;
            string strAbKey = "";
            // to be returned as BSTR
            string strLogin = "";
            // to be returned as BSTR
            Valraria.Data.AddressBookMaster objMaster = ((Valraria.Data.AddressBookMaster)(Session["AbMaster"]));
            try {
                // The bool argument is true only for the "1" value (Company); the key and login
                // strings start empty and are filled through the ref parameters.
                objMaster.EStoreLoginCreate("MA_CUSTOMER", "", "", ("1" == ddlUserType.SelectedValue), ((string)(Session["UserId"])), ((string)(Session["UserPwd"])), ref strAbKey, ref strLogin);
                Session["UserAbEntryKey"] = strAbKey;
                Session["LoginStr"] = strLogin;
            }
            catch(Valraria.Data.MxExternalLoginUniqueIdException) {
                // Any failure, including a duplicate external login ID, shows the error page
                // without writing the session keys of the failed attempt.
                error.Show(this, "Login already exists", "createaccount.aspx");
                return;
            }
            catch(Valraria.Data.MxException ex) {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
                error.Show(this, "Your login could not be created. Please try again.", "createaccount.aspx");
                return;
            }
            catch(System.Exception ex) {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
                error.Show(this, "Your login could not be created. Your session may have expired; please start the registration again.", "default.aspx");
                return;
            }
            // Reached only when EStoreLoginCreate returned without throwing, so the session always
            // holds the new entry key and login string before the details page loads.
            Response.Redirect("getuserdetails.aspx");
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        protected override void OnInit(System.EventArgs e) {
            // The Load and Click handlers are wired in InitializeComponent, so it must run before
            // base.OnInit raises Init and the later page events.
            this.InitializeComponent();
            base.OnInit(e);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.Load += new System.EventHandler(this.Page_Load);
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
        }
    }
}
