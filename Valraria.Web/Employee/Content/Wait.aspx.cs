using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Valraria.Administrator;

namespace Valraria.Employee.Content
{
	public partial class Wait : System.Web.UI.Page, IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected string interfaceStringLoading = "";
		protected string interfaceStringTitle = "";

		#region Web Form Designer generated code
		/// <summary>
		/// Typed wrappers hiding the base Profile and ApplicationInstance.
		/// </summary>
		new protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
		new protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The two protected strings start empty and are filled here for the markup to render
			// as the loading message and title.
			interfaceStringLoading = m_StrResMgr.GetString(-1, "GEN_LOADING_WAIT");
			interfaceStringTitle = m_StrResMgr.GetString(-1, "GEN_WAIT_TITLE");
		}
		protected override void OnInit(EventArgs e)
		{
			// Runs before base.OnInit, so the session lookup happens before Page_Load reads
			// m_StrResMgr. If the session has no "StringResourceManager" entry, this stays null
			// and Page_Load throws.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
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
