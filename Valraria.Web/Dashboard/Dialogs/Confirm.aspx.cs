using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Valraria.Dashboard.Dialogs
{
	/// <summary>
	/// Modal confirmation page that shows a message passed in the request and closes itself,
	/// handing back 'yes' or 'no' to the window that opened it.
	/// </summary>
	public class Confirm : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Panel panelSessionExpired;
		protected System.Web.UI.WebControls.Label lblConfirmMessage;
		protected System.Web.UI.WebControls.Button btnYes;
		protected System.Web.UI.WebControls.Button btnNo;
		protected System.Web.UI.WebControls.Panel panelConfirmMessage;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private Valraria.Administrator.StrResourceMgr	m_StrResMgr;
		
		private void SetInterfaceStrings()
		{
			// Reads the string resource manager from session; this runs in OnInit, before
			// Page_Load checks whether the session is still valid.
			m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["stringResourceMgr"];
			pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_CONFIRM_TITLE");
			
			interfaceStringSessionTimeout = m_StrResMgr.GetString(-1,	"MSG_SESSION_TIME_OUT");
			btnYes.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_YES");
			btnNo.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_NO");
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// A new session, or a missing loginString or maxAb entry, counts as expired: the
			// warning panel replaces the message panel and the message is not read.
			if(Session.IsNewSession || Session["loginString"] == null || Session["maxAb"] == null)			
			{	
				panelSessionExpired.Visible = true;
				panelConfirmMessage.Visible = false;
				return;
			}
			// HTML-encoded so the request text displays as literal text rather than markup.
			lblConfirmMessage.Text = HttpUtility.HtmlEncode(Request["message"].ToString());
		}

		private void btnYes_Click(object sender, System.EventArgs e)
		{
			// The startup script sets the dialog's return value to 'yes' and closes the window
			// once the response loads.
			Page.ClientScript.RegisterStartupScript(this.GetType(), "close", SessionManagement.ScriptEnclose("window.returnValue='yes'; window.close();"));	
		}

		private void btnNo_Click(object sender, System.EventArgs e)
		{
			// Only the No path discards removedIndicatorID; Yes leaves it in session.
			Session.Remove("removedIndicatorID");
			Page.ClientScript.RegisterStartupScript(this.GetType(), "close", SessionManagement.ScriptEnclose("window.returnValue='no'; window.close();"));	
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			SetInterfaceStrings();
			InitializeComponent();
			base.OnInit(e);

			// Handlers are attached during init so postback click events reach them.
			this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
			this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion

		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringSessionTimeout="";
	}
}
