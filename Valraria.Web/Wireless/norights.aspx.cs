namespace Valraria.Wireless
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.MobileControls;
	using System.Web.SessionState;

	using Valraria.Administrator;

	/// <summary>
	/// IRequiresSessionState gives the page read and write session access, which the back-link save
	/// and the string manager lookup depend on.
	/// </summary>
	public class NoRights : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.Label justaLabel;
		protected System.Web.UI.MobileControls.Label errorMessage;
		protected System.Web.UI.MobileControls.Image backLink;
		new protected System.Web.UI.MobileControls.Form Form1;
		protected System.Web.UI.MobileControls.Image mainLink;
		StrResourceMgr    m_StrMgr;

		/// Profile is already defined in the base class as Context.Profile
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)Context.Profile;
			}
		}

		/// <summary>
		/// ApplicationInstance is already defined in the base class as Context.ApplicationInstance
		/// This property is dynamically loaded by ASP.Net based on the code defined in the global.asax
		/// The global.asax is compiled to be a class in the namespace ASP.global_asax.
		/// You can cast the ApplicationInstance to this strongly typed class to get a more programming friendly approach
		/// to accessing the object.
		/// </summary>
		protected new ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Access is checked before the session is read below, so a session that fails the
			// check never reaches the string manager lookup.
			SessionManagement.CheckAccess(this);
			BackLinkManagement.Set(this, "blNoRightsPage");		// Save back page
			// If the session holds no "StringResourceManager", this yields null and the next line
			// throws.
			m_StrMgr = (StrResourceMgr) Session["StringResourceManager"];
			justaLabel.Text = m_StrMgr.GetString(-1, "MSG_ACCESS_DENIED_HEADER");
			// The query value is HTML-encoded because it is placed into page text; when "txt" is
			// missing, String.Format writes the null argument as an empty string. The resource
			// text supplies the {0} placeholder.
			errorMessage.Text = String.Format(m_StrMgr.GetString(-1, "MSG_ACCESS_DENIED_MESSAGE"), HttpUtility.HtmlEncode(Request.QueryString["txt"]));
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///	Required method for Designer support - do not modify
		///	the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion
	}
}
