/*
 * A dialog page for picking a custom hotlist date range. On first load, the two date pickers show
 * the range saved in Storage. OK parses both dates, rejects an end before the start, saves the
 * typed text back to Storage, and closes the window with return value '1'; Cancel closes it with
 * '0'. The localized strings come from a session-held resource manager set in OnInit, which the
 * button handlers later reuse for alerts.
 */
namespace Valraria.Employee.Dialogs.Hotlist
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	public class BuildHotlist : System.Web.UI.Page, IRequiresSessionState {
		//controls
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidStartDate;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidEndDate;
		protected System.Web.UI.WebControls.Label StartDateLabel;
		protected Valraria.Web.UI.MaxDatePicker StartDateTextBox;
		protected System.Web.UI.WebControls.Label EndDateLabel;
		protected Valraria.Web.UI.MaxDatePicker EndDateTextbox;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Button btnCancel;
		
		//utilities
		private Valraria.Administrator.StrResourceMgr m_StrResMgr; 
		private Storage storage;
		//internationalization
		protected string interfaceStringPageTitle = "";
		protected string interfaceStringStartDate = "";
		protected string interfaceStringEndDate = "";
		
		protected new System.Web.Profile.DefaultProfile Profile { 
			get { return (System.Web.Profile.DefaultProfile)Context.Profile; } 
		}
		protected new ASP.global_asax ApplicationInstance { 
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}

		/// <summary>
		/// DataBind runs last so that page binding expressions read the interfaceString fields
		/// after they are assigned.
		/// </summary>
		private void SetInterfaceStrings() {
			m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];

			interfaceStringPageTitle = m_StrResMgr.GetString(-1, "GEN_HOTLIST_BUILD_PAGE_TITLE");
			interfaceStringStartDate = m_StrResMgr.GetString(-1, "FLD_HOTLIST_START_DATE");
			interfaceStringEndDate = m_StrResMgr.GetString(-1, "FLD_HOTLIST_END_DATE");
			btnOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

			DataBind();
		}
		
		protected void Page_Load(object sender, System.EventArgs e) {
			storage = new Storage(this);

			try {
				Valraria.Employee.Images.SetPortalFolderName(Session["PortalRootName"].ToString());

				if(!IsPostBack) {
					StartDateTextBox.Text = storage.HotlistCustomRangeStart;
					EndDateTextbox.Text = storage.HotlistCustomRangeEnd;
				}
			} catch {
				string script = "\r\n\t\t\t\t\t" +
					"<script language=javascript>\r\n"+
					"\t\t\t\t\t\twindow_close('sessionexpired');\r\n"+
					"\t\t\t\t\t</script>\r\n\t\t\t\t";
				Page.RegisterStartupScript("", script);
			}
			
			if(btnOk.Visible)
				Valraria.Employee.StaticClasses.JavaScript.SetDefaultButton(this, btnOk.ID);
		}

		protected override void OnInit(EventArgs e) {
			// Strings and button captions are set before the handlers are wired and before base
			// initialization runs.
			SetInterfaceStrings();
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent() {    
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		}
		
		private void btnCancel_Click(object sender, System.EventArgs e) {
			string script = "\r\n\t\t\t\t\t" +
				"<script language=javascript>\r\n"+
				"\t\t\t\t\t\twindow.returnValue = '0';\r\n"+
				"\t\t\t\t\t\twindow_close('0');\r\n"+
				"\t\t\t\t\t</script>";
			Page.RegisterStartupScript("", script);
		}
		
		private void btnOk_Click(object sender, System.EventArgs e) {
			try {
				DateTime tmpStart = DateTime.Parse(StartDateTextBox.Text);
				// Equal dates pass the check. For example, a start of 3/1 with an end of 2/28
				// gives fewer end ticks, so the alert is shown and nothing is saved.
				if(DateTime.Parse(EndDateTextbox.Text).Ticks < tmpStart.Ticks) {
					SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_EXP_HOTLIST_DATE_ORDER"));
					return;
				}

				storage = new Storage(this);

				// The raw typed text is stored rather than the parsed value, so the next first
				// load shows exactly what was entered.
				storage.HotlistCustomRangeStart	= StartDateTextBox.Text;
				storage.HotlistCustomRangeEnd		= EndDateTextbox.Text;

				string script = "\r\n\t\t\t\t\t" +
					"<script language=javascript>\r\n"+
					"\t\t\t\t\t\twindow.returnValue = '1';\r\n"+
					"\t\t\t\t\t\twindow_close('1');\r\n"+
					"\t\t\t\t\t</script>\r\n\t\t\t\t";
				Page.RegisterStartupScript("", script);
			
			} catch { 
				// Reached when DateTime.Parse fails on either box; the dialog stays open.
				SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_EXP_HOTLIST_INVALID_DATE"));
			}
		}
	}
}
