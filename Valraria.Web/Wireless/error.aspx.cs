/*
 * Shows a mobile error page with the failing path and the message of the last exception, with its
 * inner exception's message added when there is one. The exception stored in session under
 * "LAST_ERROR" is used first, then the server's last error. When neither exists, the page
 * redirects to the session timeout page with err=1. Label strings come from a resource manager
 * kept in session, and if loading them fails they stay blank.
 */
namespace Valraria.Wireless {
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.MobileControls;
	public class Error : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState {
		protected System.Web.Profile.DefaultProfile Profile {
			get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
		}

		protected ASP.global_asax ApplicationInstance {
			get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
		}

		protected System.Web.UI.MobileControls.Label srcText;
		protected System.Web.UI.MobileControls.Label errorText;
		protected string interfaceStringErrMsg = "";
		protected string interfaceStringErrSrc = "";
		protected string interfaceStringChkLog = "";
		protected System.Web.UI.MobileControls.Label innererrorText;
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.Form Form1;
		
		Valraria.Administrator.StrResourceMgr m_StrMgr;

		/// <summary>
		/// Reads the resource manager from session and loads three strings. If the session entry is
		/// missing, the null cast makes GetString throw, and Page_Load swallows that. DataBind runs
		/// only after all three fields are assigned.
		/// </summary>
		private void SetInterfaceStrings()
		{
			// Get String resource manager from session object
			m_StrMgr = (Valraria.Administrator.StrResourceMgr)this.Session["StringResourceManager"];

			// Set interface strings
			this.interfaceStringErrMsg = m_StrMgr.GetString(-1, "MSG_ERR");
			this.interfaceStringErrSrc = m_StrMgr.GetString(-1, "GEN_ERR_SOURCE");
			this.interfaceStringChkLog = m_StrMgr.GetString(-1, "MSG_CHK_EVENT_LOG");

			this.DataBind();
		}

		protected void Page_Load(object sender, System.EventArgs e) {
			try
			{
				SetInterfaceStrings();
			}
			catch (System.Exception)
			{
				// no-op. the interface strings will be blank
			}

			// The error path comes from the query string and is HTML-encoded before display.
			if (this.Request.QueryString["aspxerrorpath"] != null) {
				this.srcText.Text = HttpUtility.HtmlEncode(this.Request.QueryString["aspxerrorpath"]);
			}

			Exception ex = (Exception) this.Session["LAST_ERROR"];
			if (ex != null) {
				// Line breaks become spaces so the message displays as one line, and it is then
				// HTML-encoded.
				this.errorText.Text = HttpUtility.HtmlEncode(ex.Message.Replace("\n", " ").Replace("\r", " "));
				if (ex.InnerException != null) {
					// The inner message is appended to the label's existing text rather than
					// replacing it.
					this.innererrorText.Text = this.innererrorText.Text + HttpUtility.HtmlEncode(ex.InnerException.Message.Replace("\n", " ").Replace("\r", " "));
				}
			}
			else {
				Exception err = Server.GetLastError();
            
				// With no exception from either source, the method returns right after the
				// redirect and leaves the labels untouched.
				if (err == null) {
					RedirectToMobilePage("SessionTimeout.aspx?err=1");
					return;
				}
				
				this.errorText.Text = HttpUtility.HtmlEncode(err.Message.Replace("\n", " ").Replace("\r", " "));

				if (err.InnerException != null) {
					this.innererrorText.Text = this.innererrorText.Text + HttpUtility.HtmlEncode(err.InnerException.Message.Replace("\n", " ").Replace("\r", " "));
				}
			}
		}
		
		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e) {
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		///	</summary>
		private void InitializeComponent() {
		}
		#endregion
	}
}
