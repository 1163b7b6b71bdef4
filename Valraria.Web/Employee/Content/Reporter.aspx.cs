/*
 * Sends a signed-in user's browser to an external reporter page, or shows a localized message when
 * none is available. OnInit loads the string resource manager from session before Page_Load needs
 * it. Page_Load reads the user, password, workspace DSN and reporter URL from session, adds them
 * as query parameters, and emits a script that navigates there. A null URL gives the
 * session-expired message, and an empty one gives app-not-found.
 */
namespace Valraria.Employee.Content
{
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Valraria.Administrator;

    public class Reporter : Page, IRequiresSessionState
    {
        protected PlaceHolder pHolder;
        /// <summary>
        /// Taken from session in OnInit; if none is stored it stays null, and the message branches
        /// throw.
        /// </summary>
        private StrResourceMgr m_StrResMgr;

        #region Form Events
        protected void Page_Load(object sender, EventArgs e)
        {
            string encpwd = Session["userEncPwd"] as string;
            string dsn = Session["WorkspaceName"] as string;
            string workspaceDSN = Session["WorkspaceDSN"] as string;
            string userID = Session["loggedInUserID"] as string;
            string reporterUrl = Session["reporterUrl"] as string;

            // no reporter url found
            if (reporterUrl == null)
            {
                this.pHolder.Controls.Add(new LiteralControl(this.m_StrResMgr.GetString(-1, "MSG_REPORTER_SESSION_EXPIRED")));
                return;
            }
            else if (reporterUrl != "")
            {
                // Each value is URL-encoded so it stays one parameter, e.g. a user ID "a&b"
                // becomes "a%26b".
                reporterUrl = reporterUrl + "?id=" + HttpUtility.UrlEncode(userID) + "&PASSWORD=" + HttpUtility.UrlEncode(encpwd) + "&DSN=" + HttpUtility.UrlEncode(workspaceDSN);
                // JavaScript string encoding keeps a quote in the URL from ending the script's
                // string literal.
                this.pHolder.Controls.Add(new LiteralControl("<script>var url=\"" + HttpUtility.JavaScriptStringEncode(reporterUrl) + "\";location.href=url;</script>"));
                return;
            }

            // default value, no reporter url and app
            this.pHolder.Controls.Add(new LiteralControl(this.m_StrResMgr.GetString(-1, "MSG_REPORTER_APP_NOT_FOUND")));
        }

        /// <summary>
        /// Runs before Page_Load, so the resource manager is set by the time messages are written.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // gets string resource from session
            this.m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            InitializeComponent();
            base.OnInit(e);
        }

        #endregion Form Events

        #region Misc.

        private void InitializeComponent()
        {

        }
        #endregion Misc.
    }
}
