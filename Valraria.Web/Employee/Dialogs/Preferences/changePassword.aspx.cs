/*
 * ASP.NET dialog page where the logged-in user changes their password. OnInit loads localized
 * labels from the session's string resource manager and wires the OK handler. Page_Load closes the
 * dialog when the session is gone. The OK click checks the new-password fields, then
 * ChangePassword calls the user-access layer. On failure it shows an alert; on success it stores
 * the returned login string in session and closes with return value "1".
 */
namespace Valraria.Employee.Dialogs.Preferences
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.SessionState;
	using Valraria.Employee.StaticClasses;
	using Valraria.Administrator;
	using Valraria.Data;
	using Valraria.Employee;
	public class changePassword : System.Web.UI.Page, IRequiresSessionState
	{
		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringInnerTitle = "";
		protected string interfaceStringOldPswd = "";
		protected string interfaceStringNewPswd = "";
		protected string interfaceStringNewPswdConfirm = "";
		
		protected System.Web.UI.WebControls.TextBox oldPassword;  
		protected System.Web.UI.WebControls.TextBox newPassword;  
		protected System.Web.UI.WebControls.TextBox newPasswordConfirm;  
		protected System.Web.UI.WebControls.CheckBox ChangeInAllDB;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Button OkButton; 
		protected System.Web.UI.WebControls.Button CancelButton; 
     
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// Set by SetInterfaceStrings during OnInit and read by the click handlers; it stays null
		/// when the session has no resource manager.
		/// </summary>
		private StrResourceMgr m_StrResMgr;

		//Start session profile code
		protected new System.Web.Profile.DefaultProfile Profile 
		{ 
			get { return (System.Web.Profile.DefaultProfile) this.Context.Profile; } 
		} 
		//End

		//Start Global.asax instance code
		protected new ASP.global_asax ApplicationInstance 
		{ 
			get { return (ASP.global_asax) this.Context.ApplicationInstance; } 
		}
		//End
		
    		private void SetInterfaceStrings()
    		{
    			// Without a resource manager the labels keep their empty defaults and DataBind is
    			// skipped.
    			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
    			if(m_StrResMgr == null)
    				return;
    			
    			this.interfaceStringDialogTitle = this.m_StrResMgr.GetString(-1, "GEN_PSWD_CHG_DIALOG_TITLE");
    			this.interfaceStringInnerTitle = this.m_StrResMgr.GetString(-1, "GEN_PSWD_CHG");
    			this.interfaceStringOldPswd = this.m_StrResMgr.GetString(-1, "FLD_PSWD_CHG_OLD");
    			this.interfaceStringNewPswd = this.m_StrResMgr.GetString(-1, "FLD_PSWD_CHG_NEW");
    			this.interfaceStringNewPswdConfirm = this.m_StrResMgr.GetString(-1, "FLD_PSWD_CHG_NEW_CONFIRM");
    			this.ChangeInAllDB.Text = this.m_StrResMgr.GetString(-1, "FLD_PSWD_CHG_ALL_DB");
    			this.OkButton.Text = this.m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
    			this.CancelButton.Text = this.m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

    			// Evaluates the page's binding expressions so the interfaceString fields reach the
    			// markup.
    			this.DataBind();
    		}
    		 
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// A missing "maxAb" entry counts as an expired session: the script submits the
			// opener's form, returns 'sessionexpired' to it and closes this dialog.
			if(Session["maxAb"] == null)
			{
				Page.RegisterStartupScript("SessionExpired", 
					SessionVars.ScriptEnclose("var callee = window.dialogArguments; callee.document.forms[0].submit();" + 
											  "window.returnValue='sessionexpired'; window.close();"));
				return;
			}

			User thisUser = (User)(Session["loggedInUser"]);
			bool bUserCanChgOtherPasswords = thisUser.Rights.AllowModifyOtherUsersGeneralInfo.Value;

			// Cancel closes the dialog on the client, without a postback.
			CancelButton.Attributes.Add("onclick", " window_close(); "); 

			JavaScript.SetDefaultButton(this, OkButton.ID);

		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// With no resource manager no message text can be fetched, so the click does nothing.
			if(m_StrResMgr == null)
				return;

			//Check if the user provided a new password
			if( this.newPassword.Text.Trim().CompareTo(String.Empty) == 0 )
			{
				Alert(this.m_StrResMgr.GetString(-1, "MSG_PSWD_CHG_EMPTY"));
				return;
			}

			//Check if the user typed the confirm password correctly
			if(this.newPassword.Text.CompareTo(this.newPasswordConfirm.Text) != 0)
			{
				Alert(this.m_StrResMgr.GetString(-1, "MSG_PSWD_CHG_MATCH"));
				return;
			}

			//Check if password is changed
			if(ChangePassword() == true)
			{
				// The opener reads returnValue "1" as a successful change.
				RegisterStartupScript("close", SessionVars.ScriptEnclose("window.returnValue=\"1\"; window.close();"));
			}
		}

		private bool ChangePassword()
		{
			string deploy = Valraria.Employee.UserAccess.CheckLogin(this);
			
			// The copy goes by ref so the access layer can hand back an updated login string,
			// while deploy stays as passed to CreateUserAccess.
			string deployCpy = deploy;
			AddressBookMaster master = (AddressBookMaster)Session["maxAb"];
			User currentUser = (User)Session["loggedInUser"];
			try
			{
				master.CreateUserAccess(deploy).ChangePassword(currentUser, oldPassword.Text, newPassword.Text, ref deployCpy, 
					this.ChangeInAllDB.Checked);
			}
			
			catch(MxLoginException exc)
			{
				Alert(String.Format(this.m_StrResMgr.GetString(-1, "GEN_ERR_MSG"), exc.Message) );
				return false;			
			}
			catch(MxLoginDisabledException exc)
			{
				Alert(String.Format(this.m_StrResMgr.GetString(-1, "GEN_ERR_MSG"), exc.Message) );
				return false;
			}
			catch(MxUserChangePasswordException exc)
			{
				// Password-rule failures fill the rule message with both ErrorMessage and
				// ErrorDetail; the other handlers show only exc.Message.
				Alert(			
					String.Format(
						this.m_StrResMgr.GetString(-1, "MSG_PSWD_CHG_RULE"), exc.ErrorMessage, exc.ErrorDetail) );
				return false;
			}
			catch(Exception exc)
			{	
				Alert(String.Format(this.m_StrResMgr.GetString(-1, "GEN_EXP_MSG"), exc.Message) );
				return false;
			}
			// Reached only when no exception was thrown. The updated login string and the
			// AnalyzeString result of it go into session for later requests.
			Session.Add("loginString", deployCpy);
			Session.Add("userEncPwd", master.AnalyzeString(deployCpy));			

			return true;
		}

		private void Alert(string messageText) 
		{
			SessionVars.Alert(this, messageText);			
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// Labels are set and the OK handler attached in OnInit, so the click event raised
			// later in the page lifecycle reaches OkButton_Click.
			this.SetInterfaceStrings();
			InitializeComponent();
			this.OkButton.Click += new EventHandler(this.OkButton_Click);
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
