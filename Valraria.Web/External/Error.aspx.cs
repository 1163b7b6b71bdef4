/*
 * Renders an error page: on load it puts the last error text from session into a label and builds
 * an HTML login-link sentence in LoginPage. The wording of that sentence depends on whether the
 * error matches one of two localized login-error messages. Both the string resource manager and
 * the error text are read from session state.
 */
namespace Valraria.External {
    
    
    public class Error : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        protected System.Web.UI.HtmlControls.HtmlForm MxError;
        
        protected System.Web.UI.WebControls.Label lblMessage;
        
        private Valraria.Administrator.StrResourceMgr m_StrMgr;
        
        public string LoginPage = "";
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        protected void Page_Load(object sender, System.EventArgs e) {
            m_StrMgr = ((Valraria.Administrator.StrResourceMgr)(Session["StringResourceManager"]));
            try {
                // With no stored error, ToString on the null session entry throws, and the catch
                // turns that into a generic message.
                lblMessage.Text = Session["lastErrorException"].ToString();
            }
            catch (System.NullReferenceException) {
                lblMessage.Text = "Unknown Error";
            }
            // A CompareTo result of zero means the text equals one of these two localized
            // messages, and those cases get the "again later" wording.
            if ((lblMessage.Text.CompareTo(m_StrMgr.GetString(-1, "MSG_LoginErrorPortalNotEnabled")) == 0) 
                        || (lblMessage.Text.CompareTo(m_StrMgr.GetString(-1, "MSG_LoginErrorBadContext")) == 0)) {
                LoginPage = ("Try to <a href=\"" 
                            + (ExternalSessionManagement.GetErrorLoginPage(this) + "\">login</a> again later."));
            }
            else {
                LoginPage = ("Try to <a href=" 
                            + (ExternalSessionManagement.GetErrorLoginPage(this) + ">login</a> again."));
            }
        }
        
        protected override void OnInit(System.EventArgs e) {
            // InitializeComponent runs before base.OnInit, so anything it sets up is in place when
            // the base initialization events fire.
            this.InitializeComponent();
            base.OnInit(e);
        }
        
        private void InitializeComponent() {
        }
    }
}
