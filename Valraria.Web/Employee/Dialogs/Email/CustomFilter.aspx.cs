/*
 * Runs a dialog page where a logged-in user enters an email filter subject, keeps that subject in
 * session, and hands a two-character code back to the opener through window.returnValue before
 * closing. OnInit loads the string resource manager from session and wires up the buttons.
 * Page_Load then checks the login and fills in the text. Each click handler builds the return code
 * and emits the closing script.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Employee;
using Valraria.Employee.StaticClasses;
using Valraria.Administrator;
using Valraria.Data;

public class Dialogs_Email_CustomFilter : System.Web.UI.Page, IRequiresSessionState
{
	//headers
	protected System.Web.UI.HtmlControls.HtmlTitle pageTitle;

	// Controls
	protected System.Web.UI.WebControls.Label lblPromptSubject;
	protected System.Web.UI.WebControls.TextBox txtSubject;
	protected System.Web.UI.WebControls.Button btnOk;
	protected System.Web.UI.WebControls.Button btnCancel;
	protected System.Web.UI.WebControls.Panel ButtonPanel;
	protected System.Web.UI.HtmlControls.HtmlForm form1;

	// String resource manager
	private StrResourceMgr m_StrResMgr;

	protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile) this.Context.Profile; } }
	protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax) this.Context.ApplicationInstance; } }

	#region Event Handlers
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// If either of these lines throws, the window is closed with "sessionexpired" and
				// the rest of the page setup is skipped.
				Valraria.Employee.UserAccess.CheckLogin(this);				
				AddressBookMaster theAbMaster = (AddressBookMaster) Session["maxAb"];
			}
			catch (Exception)
			{
				// This window has been orphaned. The user isnt logged on, so close it
				JavaScript.CloseWindow(this, "sessionexpired");
				return;
			}

			// Headers
			this.pageTitle.Text		= m_StrResMgr.GetString(-1, "GEN_EMAIL_CUSTOM_HEADER");

			// Button Labels
			btnOk.Text			= m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			btnCancel.Text			= m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			
			// For the subject
			lblPromptSubject.Text	= m_StrResMgr.GetString(-1, "GEN_EMAIL_CUSTOM_PROMPT_SUBJECT");
			// Limits the subject the browser accepts to 30 characters.
			txtSubject.MaxLength	= 30;
			txtSubject.TextMode		= TextBoxMode.SingleLine;
			txtSubject.Focus();

			// The box is seeded from session only on first load, so a value typed before a
			// postback is not overwritten.
			if (!this.IsPostBack)
			{
                string subject = "";
				try
				{
                    // A missing session entry makes ToString throw, and the catch falls back to an
                    // empty subject.
                    subject = Session["_email_filter_subject"].ToString();
				}
				catch(Exception)
				{
					subject = "";
				}
                txtSubject.Text = subject;
			}
			form1.DefaultButton = btnOk.ClientID;
			JavaScript.SetDefaultButton(this, btnOk.ID);

		}

		override protected void OnInit(EventArgs e)
		{
			// This must run before Page_Load, which reads every label from m_StrResMgr.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

			// Register event handlers
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.btnCancel.Click += new System.EventHandler (this.btnCancel_Click);
			
			base.OnInit(e);
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
            // The first character is '0' for cancel and the second shows whether the box holds
            // text, so text "abc" returns "01". Cancel leaves the stored subject unchanged.
            string checkValue = "0";
            int subjectLength = txtSubject.Text.Length;
            if (0 < subjectLength)
            {
                checkValue = "1";
            }
            string scriptString =
               "window.returnValue = '0" + checkValue + "';" +
               "window.close();";
			 
			RegisterClientScriptBlock("", SessionVars.ScriptEnclose(scriptString));
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
            string checkValue = "0";
            int subjectLength = txtSubject.Text.Length;
            if (0 < subjectLength)
            {
                checkValue = "1";
            }            
            // Only OK stores the subject; with an empty box this stores "" and returns "10".
            Session["_email_filter_subject"] = txtSubject.Text;

			string scriptString =
				"window.returnValue = '1" + checkValue + "';" +
				"window.close();";

            RegisterClientScriptBlock("", SessionVars.ScriptEnclose(scriptString));
		}
	#endregion

}
