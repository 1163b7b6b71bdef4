using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.External.AdminDialogs
{
	/// <summary>
	/// Administration dialog for the knowledge base plug-in
	/// </summary>
	public class KBaseAdmin : System.Web.UI.Page
	{

		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		#region Definitions

		/// <summary>
		/// String captions on the screen
		/// </summary>
		public string PageCaption;

		/// <summary>
		/// Error message line
		/// </summary>
		public string ErrorLine;

		#endregion Definitions

		StrResourceMgr m_StrResMgr;

		/// <summary>
		/// Get interface strings of the web page
		/// </summary>
		private void SetInterfaceStrings()
		{

			// The cast yields null if the session has no "StringResourceManager" entry; the
			// strings are then left unset. This runs from OnInit, so before the login check in
			// Page_Load, which sends such a session to the timeout page.
			m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];
			if (m_StrResMgr == null)
				return;
			pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_ADMIN_KB_DIALOG_TITLE");
			interfaceStringInnerTitle = m_StrResMgr.GetString(-1, "GEN_ADMIN_KB_INNER_TITLE");
			interfaceStringInstruction = m_StrResMgr.GetString(-1, "GEN_ADMIN_KB_INSTRUCTION");
			btnOK.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

		} //end: SetInterfaceStrings

		/// <summary>
		/// These initial values are set at construction, so they are replaced by the translated
		/// text in OnInit before the page renders.
		/// </summary>
		protected string interfaceStringInnerTitle = "";
		protected string interfaceStringInstruction = "";

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// STEP 1: Check security and setup events processing
			// STEP 1.1: Check login
			ExternalSessionManagement.CheckAdminLogin( this, "../../PopupTimeOut.aspx");
			
			// STEP 1.2: Setup dialog key press events
			ExternalSessionManagement.SetupDialogKeypressEvents(this, "");
			// Returning false stops the form from posting back, so btnCancel_Click runs only when
			// this script does not.
			btnCancel.Attributes.Add("onclick", "window.close(); return false;");

			// STEP 2: Get captions
			PageCaption = ExternalSessionManagement.GetPortalName( this);

			// Read settings only when the page is loaded for the first time
			if (!IsPostBack)
			{
				ConfigSettingAccess confAccess = ((AddressBookMaster) Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
				// The context is wrapped in quotes inside the filter; context X gives
				// EQ(ApplicationCode,"X").
				ConfigSettingList confList = confAccess.ReadList("EQ(ApplicationCode,\""+ExternalSessionManagement.GetPortalExtendedContext( this)+"\")", 0);
				foreach (ConfigSetting conf in confList)
				{
				}
			} // end of if: not postback
		} // end of Page_Load

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: Required for support of the ASP.NET Web Form Designer.
			//

			SetInterfaceStrings();
			// Captions are set before the events are wired and before base.OnInit; the
			// designer-generated controls already exist at this point.
			InitializeComponent();
			base.OnInit(e);

		} // OnInit method -

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

		} // InitializeComponent method -

		/// <summary>
		/// Reads the settings, closes dialog
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Only the settings read is guarded; the close script below is registered even if it
			// throws.
			try 
			{
				ConfigSettingAccess confAccess = ((AddressBookMaster) Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
				ConfigSettingList confList = confAccess.ReadList("EQ(ApplicationCode,\""+ExternalSessionManagement.GetPortalExtendedContext( this)+"\")", 0);
				foreach (ConfigSetting conf in confList)
				{
				}
			}
			catch (Exception)
			{
			}
			// Registering the same "close" key again in a request emits the script only once.
			RegisterStartupScript("close", "<script language=javascript>"+
				"window.close();"+
				"</script>");
		} // btnOK_Click method -

		/// <summary>
		/// Cancels changes, closes dialog
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			RegisterStartupScript("close", "<script language=javascript>"+
				"window.close();"+
				"</script>");
		} // btnCancel_Click method -

		public KBaseAdmin()
		{
		}
	}
}
