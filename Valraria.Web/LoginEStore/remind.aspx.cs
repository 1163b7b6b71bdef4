using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;

namespace LoginEStore
{
	/// <summary>
	/// Summary description for remind.
	/// </summary>
	public class remind : System.Web.UI.Page, IRequiresSessionState
	{
		protected System.Web.UI.WebControls.TextBox txtLastName;
		protected System.Web.UI.WebControls.TextBox txtLoginId;
		protected System.Web.UI.WebControls.TextBox txtEmailAddress;
		protected System.Web.UI.WebControls.Button btnNext;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected System.Web.Profile.DefaultProfile Profile
		{ get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }

		protected ASP.global_asax ApplicationInstance
		{ get { return (ASP.global_asax)Context.ApplicationInstance; } }

     protected void Page_Load(object sender, System.EventArgs e)
		{
		}

		protected void btnNext_Click(object sender, System.EventArgs e)
		{
			try {
				// The session must already hold an AddressBookMaster under "AbMaster" before this
				// click. A missing entry shows an error page instead of the reminder.
				AddressBookMaster a = (AddressBookMaster) Session["AbMaster"];
				if (a == null) {
					error.Show(this, "Session expired", "default.aspx");
					return;
				}
				
				// Sender, subject and body of the reminder e-mail come from the app settings, so
				// they can change without rebuilding.
				a.EmailForgottenCredentials2( "MA_CUSTOMER", "", "", "", txtLastName.Text, txtLoginId.Text, txtEmailAddress.Text, Global.GetAppSetting( "RemindEmailFrom" ), Global.GetAppSetting( "RemindEmailSubject" ), Global.GetAppSetting( "RemindEmailBody" ) );
				// The login page opens only after the e-mail call returns without throwing.
				// Redirect ends the response with an exception that none of the handlers below
				// catch.
				Response.Redirect ( "login.aspx" );
			} catch( MxExternalLoginRetrieveException ) {
				// The specific login exceptions come before MxException so their own messages are
				// shown instead of the general one.
				error.Show(this, "Login not found", "default.aspx");
			} catch( MxForgottenCredentialMandatoryFieldsException ) {
				error.Show(this, "Some value is empty", "default.aspx");
			} catch( MxException ex ) {
				System.Diagnostics.Trace.WriteLine(ex.ToString());
				error.Show(this, "Error: your reminder could not be sent. Please try again later.", "default.aspx");
			}
		}

		protected void btnCancel_Click(object sender, System.EventArgs e)
		{
			 Response.Redirect ( "default.aspx" );

		}

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP+ Windows Form Designer.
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
