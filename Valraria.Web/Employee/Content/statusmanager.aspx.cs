/*
 * Records a state change posted back by a hidden form. Page_Load is wired up in
 * InitializeComponent during OnInit, and acts only when the Command field is non-empty. It then
 * fetches or creates the session's CompanyLibraryStatusManager and passes it the URL-decoded
 * Param1 and Param2 read as a boolean. Finally it stores the manager back under the same session
 * key.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Valraria.Employee.Content
{
	public partial class StatusManager : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputHidden Param1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Param2;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Command;

	
		protected global::System.Web.UI.HtmlControls.HtmlForm hiddenFrameForm;
		private CompanyLibraryStatusManager clStatusManager;

		private void Page_Load(object sender, System.EventArgs e)
		{	
			// The first GET request, and any postback with an empty Command, do nothing.
			if (IsPostBack && Command.Value != "") {
				SetStatusManager();

				// Param2 must read as true or false, ignoring case, or Convert.ToBoolean throws.
				clStatusManager.SetState(Server.UrlDecode(
					Param1.Value), Convert.ToBoolean(Param2.Value));

				Session["companyLibraryStatusManager"] = clStatusManager;
			} 
		}

		/// <summary>
		/// Creates one manager per session on first use, so later postbacks update that same
		/// instance.
		/// </summary>
		private void SetStatusManager(){
			if (Session["companyLibraryStatusManager"] == null){
				clStatusManager = new CompanyLibraryStatusManager();
				Session["companyLibraryStatusManager"] = clStatusManager;
			} else {
				clStatusManager = (CompanyLibraryStatusManager)Session["companyLibraryStatusManager"];
			}
		}

		#region Web Form Designer generated code
		protected override void OnInit(System.EventArgs e)
		{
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
