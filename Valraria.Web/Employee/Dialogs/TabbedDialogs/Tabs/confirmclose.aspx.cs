using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria;
using Valraria.Employee.StaticClasses;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
	/// <summary>
	///		Confirm Close Dialog Page.
	/// </summary>
	public class ConfirmClose : System.Web.UI.Page, IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Panel panelExpiredSession;
		protected System.Web.UI.WebControls.Label lblConfirmMessage;
		protected System.Web.UI.WebControls.Panel panelConfirmMessage;
		protected System.Web.UI.WebControls.Image imgIco;
		protected System.Web.UI.WebControls.Button btnYes;
		protected System.Web.UI.WebControls.Button btnNo;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private Valraria.Administrator.StrResourceMgr m_StrResMgr = null;
		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringSessionTimeout = "";
		protected string interfaceStringSessionExpired = "";
		protected string interfaceStringExpireReason = "";

		#region re-declare backing-end member to strong-typed member
		protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
		protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }
		#endregion
		
		#region set interface strings
		private void SetInterfaceStrings()
		{
			// The resource manager comes from session state, so the localized strings follow that
			// session.
			m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
			//Title
			pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_CONFIRM_CLOSE_TITLE");
			//"Your session has timed out"
			interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
			//"This browser window has been left running too long and is out of validation. Please close it or log in again."
			interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
			//"This may occur if you have left the browser idle longer than the maximum allowed time or if you have navigated away from this path to another or re-logged in. In any case you must now close this browser window and re-start within Valraria."
			interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");

			//"Are you sure you want to close this entry? If so, any changes you have made since the last save will be lost."
			lblConfirmMessage.Text = m_StrResMgr.GetString(-1, "MSG_CONFIRM_ENTRY_CLOSE");
			//"Yes"
			btnYes.Text = m_StrResMgr.GetString(-1, "GEN_CONFIRM_CLOSE_YES");
			//"No"
			btnNo.Text = m_StrResMgr.GetString(-1, "GEN_CONFIRM_CLOSE_NO");
			//"Cancel"
			btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

			// Each row pairs a client-side script name with a resource key, and the generated
			// script exposes that string under that name.
			string[,] arrRes = {            
				{"JSS_MsgEmailCopyAsMainAddr", "MSG_EMAIL_COPYASMAINADDR"}
			};
										   
			JSStringBuilder jsMessageb = new JSStringBuilder(arrRes);
			// With this type and key, a second registration on the same page is ignored.
			this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", jsMessageb.GetGeneratedString(m_StrResMgr, true));
		}
		#endregion

		#region Page_Load
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Check the session state
			if(Session.IsNewSession || Session["loginString"] == null || Session["maxAb"] == null)
			{	// Make the "Session Expired" message display.
				panelExpiredSession.Visible = true;
				panelConfirmMessage.Visible = false;
				// Returning here skips the button and message setup, which would only affect the
				// hidden confirm panel.
				return;
			}
			
			// The comparison ignores case, so "yesno" also matches; a missing type never matches,
			// and Cancel stays visible.
			if(string.Compare(Request.QueryString["type"], "YESNO", true) == 0)	// Display the confirm message of entry contains modification.
			{
				btnCancel.Visible = false;
			}

			// Customized display message
			if(Request.QueryString["msgid"] != null)
			{
				// An unrecognised msgid leaves the default entry-close message set in
				// SetInterfaceStrings.
				switch(Request.QueryString["msgid"])
				{
					case "001":	// modified abook select all.
						lblConfirmMessage.Text = m_StrResMgr.GetString(-1, "MSG_ABOOK_MODIFY_ALL_OCCUR");
						break;
					case "002":	// confirm for converting of the contact into abook for addr
						lblConfirmMessage.Text = m_StrResMgr.GetString(-1, "MSG_AB_CONVERT_CON2IND_ADDR");
						break;
					case "003":	// confirm for saving notes
						lblConfirmMessage.Text = m_StrResMgr.GetString(-1, "MSG_CONFIRM_SAVE_NOTE");
						break;
				}
			}
			else
			{
				// Encoded because the text comes straight from the query string and is shown as
				// page content.
				lblConfirmMessage.Text = Server.HtmlEncode(Request.QueryString["msg"]);
			}
		}
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// Runs SetInterfaceStrings before Page_Load, so the default confirm message is already set
		/// when Page_Load replaces it with a msgid or msg text.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			// Interface strings
			SetInterfaceStrings();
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
			this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
			this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		}
		#endregion	

		#region Response events
		private void btnYes_Click(object sender, System.EventArgs e)
		{
			// The string passed here is the result the caller gets back; yes, no and cancel must
			// stay distinct.
			JavaScript.CloseWindow(this, "yes");
		}
		
		private void btnNo_Click(object sender, System.EventArgs e)
		{
			JavaScript.CloseWindow(this, "no");
		}
		
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			JavaScript.CloseWindow(this, "cancel");
		}
		#endregion
	}
}
