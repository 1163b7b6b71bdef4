/*
 * Sends the browser on to a key-indicators address kept in session, or shows a localized message
 * when that can't be done. OnInit loads the string resource manager from session before Page_Load
 * runs, and every message path depends on it. Page_Load checks session flags in order and either
 * writes a message into the placeholder or writes a redirect script built from the session's
 * workspace, password and user values.
 */
namespace Valraria.Employee.Content {

	public class KeyIndicators : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {

		protected System.Web.UI.WebControls.PlaceHolder pHolder;

		protected new System.Web.Profile.DefaultProfile Profile {
			get {
				return (System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		}

		protected new ASP.global_asax ApplicationInstance {
			get {
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}

		/// <summary>
		/// Set only in OnInit. It stays null if the session has no manager.
		/// </summary>
		private Valraria.Administrator.StrResourceMgr m_StrResMgr = null;

		protected void Page_Load(object sender, System.EventArgs e) {
			// A missing flag is treated as an expired session. This check must come before the
			// bool cast below, which would throw on null.
			if(Session["userIsInKeyIndicators"] == null) {
				pHolder.Controls.Add(new System.Web.UI.LiteralControl(m_StrResMgr.GetString(-1, "MSG_KEY_INDICATOR_SESSION_EXPIRED")));
				return;
			}
			if((bool)Session["userIsInKeyIndicators"] == false) {
				pHolder.Controls.Add(new System.Web.UI.LiteralControl(m_StrResMgr.GetString(-1, "MSG_KEY_INDICATOR_DASHBOARD_MEMBER")));
				return;
			}
			string userEncPwd = Session["userEncPwd"] as string;
			string wkName = Session["WorkspaceName"] as string;
			string wkDSN = Session["WorkspaceDSN"] as string;
			string userID = Session["loggedInUserID"] as string;
			string keyIndicatorUrl = Session["keyIndicatorsURL"] as string;

			// A null URL means an expired session. An empty URL means no application is
			// configured.
			if(keyIndicatorUrl == null) {
				pHolder.Controls.Add(new System.Web.UI.LiteralControl(m_StrResMgr.GetString(-1, "MSG_KEY_INDICATOR_SESSION_EXPIRED")));
				return;
			}
			else {
				if(keyIndicatorUrl != "") {
					// Each value is URL-encoded, so a workspace name such as "A&B" becomes "A%26B"
					// and cannot split the query.
					string targetUrl = keyIndicatorUrl + "?WORKSPACE=" + System.Web.HttpUtility.UrlEncode(wkName) +
						"&ENC_PASSWORD=" + System.Web.HttpUtility.UrlEncode(userEncPwd) + 
						"&UserID="+ System.Web.HttpUtility.UrlEncode(userID);
					// JavaScriptStringEncode escapes quotes and backslashes so the URL stays
					// inside the script's string literal.
					pHolder.Controls.Add(new System.Web.UI.LiteralControl("<script>var url=\"" 
						+ System.Web.HttpUtility.JavaScriptStringEncode(targetUrl) + 
						"\"; location.href=url; </script>"));
					return;
				}
				else {
					pHolder.Controls.Add(new System.Web.UI.LiteralControl(m_StrResMgr.GetString(-1, "MSG_KEY_INDICATOR_APP_NOT_FOUND")));
					return;
				}
			}
		}

		protected override void OnInit(System.EventArgs e) {
			// Casting a missing session entry gives null here rather than throwing.
			m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {

		}

	}

}
