public partial class Content_MyWorkDay_Noannouncements : global::System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {

    protected global::System.Web.UI.WebControls.Label lblWelcomeMsg;

    protected global::System.Web.UI.WebControls.Label lblLine_1;

    protected global::System.Web.UI.WebControls.Label lblLine_2;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Hides the base Profile with a typed view; the cast throws InvalidCastException if the
    /// context's profile is not a DefaultProfile.
    /// </summary>
    protected new global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    /// <summary>
    /// Gives the running application object as the site's global_asax type, through the same kind
    /// of cast.
    /// </summary>
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    /// <summary>
    /// Needs the session to already hold a StrResourceMgr under "StringResourceManager"; if that
    /// entry is missing, the cast gives null and the first GetString call throws.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {
		m_StrMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
		lblWelcomeMsg.Text = m_StrMgr.GetString(-1, "MSG_NOANN_WELCOME");
		lblLine_1.Text = m_StrMgr.GetString(-1, "MSG_NOANN_LINE_1");
		lblLine_2.Text = m_StrMgr.GetString(-1, "MSG_NOANN_LINE_2");
    }
}
