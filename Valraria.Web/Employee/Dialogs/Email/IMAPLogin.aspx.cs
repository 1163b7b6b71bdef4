/*
 * Runs the IMAP login dialog. The dialog closes itself with a return value of "1" once a connected
 * IMAP session exists. On the first load it first tries to connect with the stored credentials and
 * shows the form only if that fails. The form is pre-filled with the stored server and user id,
 * and the server field is offered only when no server is stored. Clicking OK saves the entered
 * values through ImapUtility and tries to connect again. On success it may copy the credentials to
 * SMTP, persists them and closes the dialog.
 */
namespace Valraria.Employee.Dialogs.Email
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.Employee.StaticClasses;
	using Valraria.Administrator;
	using System.Web.SessionState;

	public class IMAPLogin : System.Web.UI.Page, IRequiresSessionState
	{
		protected System.Web.UI.WebControls.TextBox txtServer;
		protected System.Web.UI.WebControls.TableRow serverRow;
		protected System.Web.UI.WebControls.TextBox txtUserId;
		protected System.Web.UI.WebControls.TextBox txtPassword;
		protected System.Web.UI.WebControls.Table Table1;
		protected Button OkButton;
		protected Button CancelButton;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private StrResourceMgr m_StrResMgr;
		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringInnerTitle = "";
		protected string interfaceStringServer = "";
		protected string interfaceStringUserId = "";
		protected string interfaceStringPassword = "";

		protected new System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}

		private void SetInterfaceStrings() {
			// The string manager comes from session state, so it is null once the session has
			// expired; in that case all labels keep their empty defaults.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			if (m_StrResMgr == null)
			{
				return;	// session expired; Page_Load handles it
			}

			this.interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_IMAP_LOGIN_DLG_TITLE");
			this.interfaceStringInnerTitle = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_IMAP");
			this.interfaceStringServer = m_StrResMgr.GetString(-1, "FLD_IMAP_EMAIL_SERVER");
			this.interfaceStringUserId = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_USER_ID");
			this.interfaceStringPassword = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_PASSWORD");

			this.OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			this.CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

			this.DataBind();
		}


		protected void Page_Load(object sender, System.EventArgs e)
		{
			// A missing "maxAb" session entry is treated as an expired session: the script
			// resubmits the opener's form, returns 'sessionexpired' and closes the dialog.
			if( Session["maxAb"] == null )
			{
				Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("var callee = window.dialogArguments; callee.document.forms[0].submit();window.returnValue='sessionexpired'; window.close();"));
				return;	//no further processing
			}


			StaticClasses.JavaScript.SetDefaultButton(this, OkButton.ID);


			Dart.PowerTCP.Mail.Imap imap = ImapUtility.GetExistingImapConnection(this);

			// An automatic connect with stored credentials is attempted only on the first request
			// and only when no live connection already exists.
			if (!IsPostBack && (imap == null || !imap.Connected))
			{
				string errorMessage = "";
				imap = ImapUtility.GetImapConnection(this, m_StrResMgr, ref errorMessage);
				// Do NOT display the error message here!
			}

			// This branch runs on postbacks too, so an already connected session closes the dialog
			// before the OK handler's work matters.
			if (imap != null && imap.Connected)
			{
				RegisterStartupScript("close", SessionVars.ScriptEnclose("window.returnValue=\"1\"; window.close();"));
				return;
			}
			else if (!IsPostBack)
			{
				string imapServer = "";
				string imapUserId = "";
				string imapPassword = "";

				imapServer = ImapUtility.GetImapServer(this);
				imapUserId = ImapUtility.GetImapUserId(this);

				txtServer.Text = imapServer;
				txtUserId.Text = imapUserId;
				txtPassword.Text = imapPassword;

				// For example, an empty stored server shows the server row and leaves the user id
				// editable; a stored server "mail" with user "bob" hides the row and makes the
				// user id read-only.
				serverRow.Visible = (0 == this.txtServer.Text.Trim().Length);
				txtUserId.ReadOnly = !serverRow.Visible && !(0 == this.txtUserId.Text.Trim().Length);
			}
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// A stored server is never overwritten from the textbox, which may be hidden.
			if (ImapUtility.GetImapServer(this).Length == 0)
			{
				ImapUtility.SetImapServer(this, txtServer.Text);
			}
			if (txtUserId.Visible)
			{
				ImapUtility.SetImapUserId(this, txtUserId.Text);
			}
			ImapUtility.SetImapPassword(this, txtPassword.Text);

			string errorMessage = "";
			Dart.PowerTCP.Mail.Imap imap = ImapUtility.GetImapConnection(this, m_StrResMgr, ref errorMessage);

			// On a failed connection nothing is written and the dialog stays open, with no message
			// shown.
			if (imap != null && imap.Connected)
			{
				//this code block should stay before the "WriteEmailCredentialsFromSessionToDatabase" line
				bool imapAndSmtpCredSame = ImapUtility.GetImapSmtpCredentialsTheSame(this);
				if (imapAndSmtpCredSame)
				{
					ImapUtility.SetSmtpUserId(this, txtUserId.Text);
					ImapUtility.SetSmtpPassword(this, txtPassword.Text);
				}

				ImapUtility.WriteEmailCredentialsFromSessionToDatabase(this, true, true);
				RegisterStartupScript("close", SessionVars.ScriptEnclose("window.returnValue=\"1\"; window.close();"));
			}
		}

		private void Alert(string messageText)
		{
			SessionVars.Alert(this, messageText);
		}

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			SetInterfaceStrings();
			InitializeComponent();

			OkButton.Click += new EventHandler(OkButton_Click);

			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
	}
}
