namespace Valraria.Employee.Dialogs
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	using System.Text;

	using Valraria.Employee.StaticClasses;
	using Valraria.Administrator;

    /// <summary>
    /// Whereabouts pop-up; closes itself through script when the login check fails.
    /// </summary>
    public class Whereabouts : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
		protected System.Web.UI.WebControls.CheckBox showOutOnly;
		protected System.Web.UI.WebControls.Button CloseButton;
		protected System.Web.Profile.DefaultProfile Profile {
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}
		protected ASP.global_asax ApplicationInstance {
			get { return (ASP.global_asax)this.Context.ApplicationInstance; }
		}
		
		protected System.Web.UI.HtmlControls.HtmlForm wAboutsForm;

		

		/// <summary>
		/// Resource Manager Class
		/// </summary>
		private StrResourceMgr			m_StrResMgr;
		
		protected string		interfaceStringDialogTitle				= "";
		protected string		interfaceStringUserList					= "";

		private void SetInterfaceStrings()
		{

			m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];
			if ( m_StrResMgr == null )
				return;

			// Dialog Title
			interfaceStringDialogTitle		= m_StrResMgr.GetString( -1, "GEN_WABOUT_DIALOG_TITLE");

			// Whereabouts
			interfaceStringUserList			= m_StrResMgr.GetString( -1, "GEN_WABOUT_DIALOG_USER_LIST");
			showOutOnly.Text				= m_StrResMgr.GetString( -1, "GEN_WABOUT_SHOW_OUT_ONLY");

			// Buttons
			CloseButton.Text				= m_StrResMgr.GetString( -1, "GEN_DIALOG_CLOSE");

			// Binds the markup to the interface string fields, so it must run after they are
			// assigned.
			this.DataBind();
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			try {
				// Any exception here counts as a failed login.
				UserAccess.CheckLogin( (System.Web.UI.Page)this );
			}
			catch {
				// Closes the dialog on the client side, and the return leaves the close button
				// without its script or default-button setting.
				this.RegisterStartupScript("", SessionVars.ScriptEnclose("emergencyExit()"));
				return;
			}

			// Add js to close window
			CloseButton.Attributes.Add("onclick", " window_close(); ");

			// Set additional attributes for CloseButton
			System.Web.UI.Page thisPage = (System.Web.UI.Page)this;
			// Pressing Enter in the form triggers the close button.
			JavaScript.SetDefaultButton(thisPage, CloseButton.ID);
		}

		protected override void OnInit(EventArgs e)
		{
			// Runs before the login check in Page_Load, so it leaves the strings unset when the
			// session holds no string resource manager.
			SetInterfaceStrings();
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
