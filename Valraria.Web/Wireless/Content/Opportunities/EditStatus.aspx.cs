namespace Valraria.Wireless.Content.Opportunities
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.MobileControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Valraria.Administrator                                    ;
    using Valraria.Data;
    using Valraria.Wireless;

    /// <summary>
    /// IRequiresSessionState gives the page read and write session access, which the string manager
    /// and login lookups depend on.
    /// </summary>
    public class EditStatus : System.Web.UI.MobileControls.MobilePage, IRequiresSessionState
    {
        protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
        protected System.Web.UI.MobileControls.DeviceSpecific devSpec;
        protected string interfaceStringOk = "";
        protected string interfaceStringCancel = "";
        protected System.Web.UI.MobileControls.Panel StatusPanel;
        protected System.Web.UI.MobileControls.Form SearchForm;

        private Encodable   CurrentKey;
        private Opportunity CurrentOpp;
        private string LoginString;
        private AddressBookMaster abMaster;
        private OpportunityAccess oppAccess;
        private StrResourceMgr m_StrMgr;        // the string resources for this page

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)(this.Context.Profile);
            }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)(this.Context.ApplicationInstance);
            }
        }


        #region Interface Stuff
        
        // setup the strings from the xml/db for this page
        private void SetInterfaceStrings()
        {
            // The string manager must already be in session; access checking in Page_Load runs
            // first so an expired session is handled before this cast is used.
            m_StrMgr = (StrResourceMgr) Session["StringResourceManager"];

            interfaceStringOk     = m_StrMgr.GetString(-1, "GEN_TXT_OK");
            interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");

            // DataBind pushes the OK and Cancel strings into bound controls, so it must follow
            // their assignment.
            this.DataBind();
        }

        #endregion
        
        #region Page Events

        protected void Page_Load(object sender, System.EventArgs e)
        {
            SessionManagement.CheckAccess(this);
            this.SetInterfaceStrings();
            BackLinkManagement.ClearSubst(this);

            BackLinkManagement.SetSubst(this);

            // The rights check runs after the back-link substitution is set, so a refused user's
            // back link already points at this page's context.
            if (SessionManagement.CurrentUser(this).Rights.OpportunityModify.Value == false)
            {
                // throw exception
                throw (new NoRightsException(m_StrMgr.GetString(-1, "MSG_OPP_MODIFY")));
            }

            // Set Interface Strings
            ((System.Web.UI.MobileControls.Label) this.StatusPanel.Content.FindControl("lblTitle")).Text = m_StrMgr.GetString(-1, "GEN_TXT_CURRENT_WORKING_STATUS");

            if (Request.QueryString["key"] != null)
            {
                this.CurrentKey = new Encodable(this, "key");
            }

            this.LoginString = SessionManagement.LoginString(this);

            this.abMaster = SessionManagement.ABMaster(this);
            this.oppAccess =this.abMaster.CreateOpportunityAccess(LoginString);

            // CurrentKey is set only when the query string has "key"; without it this line
            // dereferences null, so every entry to this page must carry the key.
            this.CurrentOpp      = MaxData.getEntryByKey(oppAccess, CurrentKey.Value);

            // The list is filled only on the first request; on postback the selection list keeps
            // its items and the user's choice from view state, and refilling it here would reset
            // the selection before btnOk_OnClick reads it.
            if (!this.IsPostBack)
            {
                this.SetListItems();
            }
        }

        private void SetListItems()
        {
            // Database call to set the Selection list options
            SelectionList statusList = (SelectionList) StatusPanel.Content.FindControl("statusList");
            statusList.Items.Clear();

            OptionAccess oaccess = abMaster.CreateOptionAccess(LoginString);
            OptionList olist = oaccess.ReadList(CurrentOpp.Status);

            MobileListItem mbli;
            foreach (Option opt in olist)
            {
                // Do not display the zero value (empty field in Valraria)
                if (opt.FieldValue != "0")
                {
                    mbli = new MobileListItem(opt.DisplayValue, opt.FieldValue); 
                        
                    // If the db value matches the displayed list then select it
                    if (CurrentOpp.Status.Value.ToString() == opt.FieldValue)
                    {
                        mbli.Selected = true;
                    }

                    // Add to view
                    statusList.Items.Add(mbli);
                }
            }
        }

        // When the OK button is clicked an open status is saved directly.
        // Any other status needs completion details, therefore
        // redirect to a completion page.
        protected void btnOk_OnClick(object sender, System.EventArgs e)
        {
            SelectionList statusList = (SelectionList) StatusPanel.Content.FindControl("statusList");

            
            // Only status "2" is saved on this page; every other value, including any new status
            // added later, is handed to the completion page unsaved.
            if (statusList.Selection.Value == "2") //StatusOpen
            {
                //Not canceled... simply update status...
                
                this.CurrentOpp.Status.Value = int.Parse(statusList.Selection.Value);
                // The update runs before the redirect because the redirect ends processing of this
                // request.
                oppAccess.Update(CurrentOpp);
                RedirectToMobilePage(UrlManagement.OppDetailsUrl(CurrentKey));
            }
            else
            {
                //Cancelled... do more
                RedirectToMobilePage(UrlManagement.OppCompletionDetailsUrl(CurrentKey, statusList.Selection.Value));
            }
        }

        protected void btnCancel_OnClick(object sender, System.EventArgs e)
        {
            // Clearing the substitution on cancel keeps the back link from returning the user to
            // this edit page.
            BackLinkManagement.ClearSubst(this);
            RedirectToMobilePage(UrlManagement.OppDetailsUrl(CurrentKey));
        }
        #endregion

        #region Web Form Designer generated code

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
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
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    

        }
		#endregion
    }
}
