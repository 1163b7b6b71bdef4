/*
 * Shows a session-expired page whose title and message strings come from a string resource manager
 * stored in session state. OnInit fetches that manager from the session, and Page_Load then fills
 * the localized strings. When the request carries m=a, Page_Load also points the login button at
 * the admin default page.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Valraria.External
{
	public class SessionExpired : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected string interfaceStringPageTitle = "";
		protected string interfaceStringSessionExpired = "";
		protected string interfaceStringLoginAgain = "";

		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnLogin;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		new protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
		}
		new protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}
		/// <summary>
		/// Set from the session in OnInit; every string lookup in SetInterfaceStrings depends on
		/// it.
		/// </summary>
		Valraria.Administrator.StrResourceMgr m_StrResMgr;

		private void SetInterfaceStrings()
		{
			// The title is a fixed prefix followed by the localized title text.
			pageTitle.InnerText = "Valraria :: External Access ::" + m_StrResMgr.GetString(-1,"GEN_SESSION_EXPIRE_TITLE");

			interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "GEN_SESSION_EXPIRED");
			interfaceStringLoginAgain = m_StrResMgr.GetString(-1, "GEN_SESSION_EXPIRED_LOGIN_AGAIN");
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			//Get interface string resources
			SetInterfaceStrings();

			//Meet Valraria request - redirect to MaxMgr
			bool bMaxRequest = false;
			try
			{
				// When "m" is absent, Request["m"] returns null and ToString throws, so the catch
				// leaves the flag false. CompareTo returns 0 only for an exact match, e.g. m=a.
				bMaxRequest = (0==Request["m"].ToString().CompareTo("a"));
			}
			catch(Exception)
			{
				bMaxRequest = false;
			}

			if (bMaxRequest)
			{
				// Only then does the button get a client-side handler that navigates to
				// admin/default.aspx relative to the current page.
				btnLogin.Attributes["onclick"] = "location.href='admin/default.aspx';";
			}
		}

		protected override void OnInit(EventArgs e)
		{
			// Read before Page_Load runs, so the lookups there can use it.
			m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{   
		}
	}
}
