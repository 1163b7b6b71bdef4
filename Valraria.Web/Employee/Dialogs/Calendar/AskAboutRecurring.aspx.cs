/*
 * Dialog page that asks whether a change to a recurring appointment should apply to all other
 * occurrences. OnInit takes the string resource manager from session, then Page_Load fills the
 * title and prompt fields from it. Both buttons close the window in the browser after setting
 * window.returnValue: Yes returns "1" and No returns an empty string. Yes is the default button.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Employee.StaticClasses;
using Valraria;

namespace Valraria.Employee.Dialogs.Calendar
{
	public class AskAboutRecurring : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.WebControls.Button btnYes;
		protected System.Web.UI.WebControls.Button btnNo;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private Administrator.StrResourceMgr m_StrResMgr = null;
		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringModifyAllOccur = "";

		protected System.Web.Profile.DefaultProfile Profile{get{ return (System.Web.Profile.DefaultProfile)base.Context.Profile; }}
		protected ASP.global_asax ApplicationInstance{get{ return (ASP.global_asax)base.Context.ApplicationInstance; }}

		private void SetInterfaceStrings()
		{
			interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_MODIFY_RECUR_APPT_DLG_TITLE");
			interfaceStringModifyAllOccur = m_StrResMgr.GetString(-1, "MSG_CONFIRM_MODIFY_ALL_OTHER_OCCUR");
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings();
			AddCloseAttribute(btnYes,"1");
			AddCloseAttribute(btnNo,"");
			JavaScript.SetDefaultButton(this, btnYes.ID);
		}
		
		private void AddCloseAttribute(System.Web.UI.WebControls.Button btn, string returnValue)
		{
			// The return value is placed inside double quotes without escaping, so it must not
			// contain a double quote.
			btn.Attributes.Add("onclick", string.Format("window.returnValue=\"{0}\"; window.close();", returnValue));
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			// This must run before Page_Load, because SetInterfaceStrings uses the manager without
			// a null check.
			m_StrResMgr = (Administrator.StrResourceMgr)Session["StringResourceManager"];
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
