/*
 * Serves an admin dialog page that edits two "Personalization" settings for the current portal:
 * whether address editing is allowed and whether the do-not-solicit field may be edited. Each
 * setting is a config row matched by application code (the portal's extended context), task code
 * and key code, with the value "On" or "Off". On first load the rows are read into two checkboxes.
 * The OK handler writes back only the changed values, inserts any missing row, and then closes the
 * browser window. The session must hold "maxAb" and "loginString" for these reads and writes.
 */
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
	public class PersonalizationAdmin : System.Web.UI.Page, IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.CheckBox chkEditVisible;
		protected System.Web.UI.WebControls.CheckBox chkAllowEditDoNotSolicit;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected string interfaceStringInnerTitle = "";
		protected string interfaceStringInstruction = "";
		public string PageCaption;
		public string ErrorLine;
		private StrResourceMgr m_StrResMgr;

		/// <summary>
		/// Fills the page text from the session's string resource manager; if none was found, the
		/// controls keep their markup text.
		/// </summary>
		private void SetInterfaceStrings()
		{
			if( m_StrResMgr == null )
				return;
			pageTitle.InnerText = Server.HtmlDecode( m_StrResMgr.GetString(-1, "GEN_PERSONALIZE_DIALOG_TITLE" ) );
			chkEditVisible.Text = m_StrResMgr.GetString(-1, "GEN_ADMIN_PERSONAL_ALLOW_EDIT" );
			chkAllowEditDoNotSolicit.Text = m_StrResMgr.GetString(-1, "GEN_ADMIN_PERSONAL_ALLOW_EDIT_FLD" );
			interfaceStringInstruction = m_StrResMgr.GetString(-1, "MSG_ADMIN_PERSONAL_INSTRUCTION" );
			interfaceStringInnerTitle =  m_StrResMgr.GetString(-1, "GEN_PERSONALIZE_DIALOG_TITLE" );
			btnOK.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK" );
			btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL" );
		}

		protected System.Web.Profile.DefaultProfile Profile {
			get {
				return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
			}
		}
		protected ASP.global_asax ApplicationInstance {
			get {
				return ((ASP.global_asax)(this.Context.ApplicationInstance));
			}
		}
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// Read in OnInit so the manager is ready when Page_Load calls SetInterfaceStrings; a
			// missing session entry leaves it null.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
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
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		}
		#endregion

		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings();

			ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");
			ExternalSessionManagement.SetupDialogKeypressEvents( this, "" );
			// Closes the window on the client and returns false, so Cancel normally causes no
			// postback.
			btnCancel.Attributes.Add( "onclick", "window.close(); return false;" );

			PageCaption = ExternalSessionManagement.GetPortalName( this );

			// Only on the first request; on postback the checkboxes keep their posted state, which
			// btnOK_Click compares against the stored rows.
			if (!IsPostBack)
			{
				// By default the edit option is visible
				chkEditVisible.Checked = true;

				ConfigSettingAccess cfgAccess = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess( Session["loginString"].ToString() );
				// For a context "X" the filter is EQ(ApplicationCode,"X"); the rows are then
				// narrowed to the two keys by task and key code.
				ConfigSettingList cfgList=cfgAccess.ReadList ("EQ(ApplicationCode,\""+ ExternalSessionManagement.GetPortalExtendedContext( this ) +"\")" ,0);
				foreach (ConfigSetting cfg in cfgList)
				{
					if (cfg.TaskCode.Value.CompareTo("Personalization") == 0)
					{
						if (cfg.KeyCode.Value.CompareTo("AllowAddressEdit") == 0)
						{
							// Only the exact value "On" checks the box; "Off", "on" or any other
							// text unchecks it.
							chkEditVisible.Checked = cfg.StringValue.Value.CompareTo("On") == 0;
						}
						if (cfg.KeyCode.Value.CompareTo("AllowDoNotSolicitByEdit") == 0)
						{
							chkAllowEditDoNotSolicit.Checked = cfg.StringValue.Value.CompareTo("On") == 0;
						}
					}
				}
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// True means no matching row has been seen yet, so one is inserted after the loop.
				bool itemsExist = true;
				bool doNotSolicitItemExist = true;

				ConfigSettingAccess cfgAccess = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess( Session["loginString"].ToString() );
				ConfigSettingList cfgList=cfgAccess.ReadList ("EQ(ApplicationCode,\""+ ExternalSessionManagement.GetPortalExtendedContext( this ) +"\")" ,0);
				foreach (ConfigSetting cfg in cfgList)
				{
					if (cfg.TaskCode.Value.CompareTo("Personalization") == 0)
					{

						if (cfg.KeyCode.Value.CompareTo("AllowAddressEdit") == 0)
						{ 
							// Writes only when the box and the stored value differ; stored "Off"
							// with the box checked becomes "On", and matching values cause no
							// update.
							if (chkEditVisible.Checked != (cfg.StringValue.Value.CompareTo("On") == 0))
							{
								cfg.StringValue.Value = (chkEditVisible.Checked ? "On" : "Off" );
								cfgAccess.Update( cfg );
							}
							// Cleared even when nothing changed, since the row exists and must not
							// be inserted again.
							itemsExist = false;
						}
						else if (cfg.KeyCode.Value.CompareTo("AllowDoNotSolicitByEdit") == 0)
						{ 
							if (chkAllowEditDoNotSolicit.Checked != (cfg.StringValue.Value.CompareTo("On") == 0))
							{
								cfg.StringValue.Value = (chkAllowEditDoNotSolicit.Checked ? "On" : "Off" );
								cfgAccess.Update( cfg );
							}
							doNotSolicitItemExist = false;
						}
					}
				}

				// if the option isn't already in the configs, insert it.
				if (itemsExist)
				{
					// New row uses the same application, task and key codes the loop matches, so
					// the next load finds it.
					ConfigSetting cfg = new ConfigSetting();
					cfg.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext( this );
					cfg.TaskCode.Value = "Personalization";
					cfg.KeyCode.Value = "AllowAddressEdit";
					cfg.SubKeyCode.Value = "";
					cfg.StringValue.Value = (chkEditVisible.Checked ? "On" : "Off" );
	
					cfgAccess.Insert( cfg );
				}

				if (doNotSolicitItemExist)
				{
					ConfigSetting cfg = new ConfigSetting();
					cfg.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext( this );
					cfg.TaskCode.Value = "Personalization";
					cfg.KeyCode.Value = "AllowDoNotSolicitByEdit";
					cfg.SubKeyCode.Value = "";
					cfg.StringValue.Value = (chkAllowEditDoNotSolicit.Checked ? "On" : "Off" );
	
					cfgAccess.Insert( cfg );
				}
			}
			catch( System.Exception  )
			{
			}
			
			// Placed after the try block, so the dialog closes even when reading or saving throws.
			RegisterStartupScript("close", "<script language=javascript>window.close();</script>" );
		}
	
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Reached only if the button posts back despite the client-side onclick handler.
			RegisterStartupScript("close", "<script language=javascript>window.close();</script>" );
		}
	}	
}
