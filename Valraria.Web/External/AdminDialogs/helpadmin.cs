/*
 * An admin popup that shows and saves two help settings for the current portal context: an
 * alternative help URL and whether online help is included. Both are stored as config-setting
 * records whose task code is "Help". OnInit loads localized strings from the session's string
 * resource manager and wires the buttons. Page_Load checks the admin login and, on the first
 * request, fills the text box and check box from the stored records. On OK, the records are read
 * again, changed values are updated, missing keys are inserted, and a startup script closes the
 * window. The session's "maxAb" and "loginString" entries supply the data access object for both
 * reads and writes.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Resources;

using Valraria.External;
using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.External.AdminDialogs
{
	/// <summary>
	/// Dialog for the help settings of the portal.
	/// </summary>
	public class HelpAdmin : System.Web.UI.Page, IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.TextBox txtAlternativeURL;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.CheckBox chkIncludeOnlineHelp;
		protected System.Web.UI.WebControls.Table Table5;
		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		public string PageCaption;
		/// <summary>
		/// Set to the exception message when saving in btnOK_Click fails; otherwise it stays null.
		/// </summary>
		public string ErrorLine;

		/// <summary>
		/// SetInterfaceStrings fills these three strings; they stay empty when the session has no
		/// string resource manager.
		/// </summary>
		protected string interfaceStringInnerTitle = "";
		protected string interfaceStringInstruction = "";
		protected string interfaceStringAltURL = "";

		private StrResourceMgr			m_StrResMgr;

		// To access .NET 2.0 Profiles
		protected new System.Web.Profile.DefaultProfile Profile {
				get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}
		// To access methods and properties in global.asax
		protected new ASP.global_asax ApplicationInstance {
				get { return (ASP.global_asax)this.Context.ApplicationInstance; }
		}

		private void SetInterfaceStrings()
		{
			// Page_Load reads m_StrResMgr without setting it, so OnInit must run this method
			// first. A session without "StringResourceManager" leaves the strings unset, and
			// Page_Load's login check sends it to the timeout page.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			if( m_StrResMgr == null )
				return;
			pageTitle.InnerText = Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_ADMIN_HELP_DIALOG_TITLE"));
			interfaceStringInnerTitle		= m_StrResMgr.GetString(-1, "GEN_ADMIN_HELP_INNER_TITLE");
			interfaceStringInstruction		= m_StrResMgr.GetString(-1, "MSG_ADMIN_HELP_INSTRUCTION");
			interfaceStringAltURL			= m_StrResMgr.GetString(-1, "GEN_ADMIN_HELP_ALT_URL");
			btnOK.Text						= m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			btnCancel.Text					= m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
		}


		protected void Page_Load(object sender, System.EventArgs e)
		{
			ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");
			ExternalSessionManagement.SetupDialogKeypressEvents(this, "");
			// The client script closes the window and returns false, so a scripted click does not
			// post back.
			btnCancel.Attributes.Add("onclick", "window.close(); return false;");

			// Finds the context the page is being used for
			PageCaption			= ExternalSessionManagement.GetPortalName(this);

			// This runs on every request, postbacks included, unlike the stored values loaded
			// below.
			chkIncludeOnlineHelp.Text	= m_StrResMgr.GetString(-1, "GEN_ADMIN_HELP_INCLUDE_ONLINE_HELP");

			// Stored values load only on the first request, so a postback keeps what the user
			// entered.
			if(!IsPostBack)
			{
				// Default values
				bool boolIncludeHelp = true;

				// Read Config Setting records and load data
				ConfigSettingAccess oFieldAccess = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
				// Reads the config records whose ApplicationCode equals the portal's extended
				// context, which is quoted into the filter expression.
				ConfigSettingList oFields = oFieldAccess.ReadList(
					"EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")", 0);
				foreach(ConfigSetting oField in oFields)
				{
					// string.CompareTo is case-sensitive, so a task code of "help" or a key of
					// "alternativeurl" does not match.
					if(0 == oField.TaskCode.Value.CompareTo("Help"))
					{
						if(0 == oField.KeyCode.Value.CompareTo("AlternativeURL") )
						{
							txtAlternativeURL.Text = oField.StringValue.Value.ToString();
						}
						if(0 == oField.KeyCode.Value.CompareTo("IncludeOnlineHelp") )
						{
							// Any stored value other than exactly "Off" leaves the box checked,
							// "off" and "" included; with no record the default true stays.
							boolIncludeHelp = ! (0 == oField.StringValue.Value.ToString().CompareTo("Off") );
						}
					}
				}

				chkIncludeOnlineHelp.Checked = boolIncludeHelp;
			}

		} // End of Page_Load


		protected override void OnInit(EventArgs e)
		{
			SetInterfaceStrings();
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    
			btnOK.Click += new System.EventHandler(btnOK_Click);
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				string urlString	= txtAlternativeURL.Text;
				if(0 < urlString.Length && 0 != urlString.ToUpper().IndexOf("HTTP://") && 0 != urlString.ToUpper().IndexOf("HTTPS://") )
				{
					urlString = @"http://" + urlString;
				}

				// "On"/"Off" match the "Off" test that Page_Load uses when reading the value back.
				string includeString = chkIncludeOnlineHelp.Checked?"On":"Off";

				// Default values
				bool needToInsertURLString		= true;
				// These flags are cleared when a matching record is found; a key left unmatched
				// after the loop gets a new record.
				bool needToInsertIncludeString	= true;

				// Read Config Setting records and load data
				ConfigSettingAccess oFieldAccess = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
				ConfigSettingList oFields = oFieldAccess.ReadList(
					"EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")", 0);
				foreach(ConfigSetting oField in oFields)
				{
					if(0 == oField.TaskCode.Value.CompareTo("Help"))
					{
						if(0 == oField.KeyCode.Value.CompareTo("AlternativeURL") )
						{
							// A record is written only when its value differs; each record with a
							// matching key is checked, so duplicates are all updated.
							if(0 != urlString.CompareTo(oField.StringValue.Value.ToString() ) )
							{
								oField.StringValue.Value = urlString;
								oFieldAccess.Update(oField);
							}
							needToInsertURLString = false;
						}
						if(0 == oField.KeyCode.Value.CompareTo("IncludeOnlineHelp") )
						{
							if(0 != includeString.CompareTo(oField.StringValue.Value.ToString() ) )
							{
								oField.StringValue.Value = includeString;
								oFieldAccess.Update(oField);
							}
							needToInsertIncludeString = false;
						}
					}
				}

				if(needToInsertURLString)
				{
					// The new record gets the same context, task code and key that the read filter
					// and loop match on, so the next load finds it.
					ConfigSetting oField	= new ConfigSetting();
					oField.ApplicationCode.Value	= ExternalSessionManagement.GetPortalExtendedContext(this);
					oField.TaskCode.Value			= "Help";
					oField.KeyCode.Value			= "AlternativeURL";
					oField.StringValue.Value		= urlString;

					oFieldAccess.Insert(oField);
				}

				if(needToInsertIncludeString)
				{
					ConfigSetting oField	= new ConfigSetting();
					oField.ApplicationCode.Value	= ExternalSessionManagement.GetPortalExtendedContext(this);
					oField.TaskCode.Value			= "Help";
					oField.KeyCode.Value			= "IncludeOnlineHelp";
					oField.StringValue.Value		= includeString;

					oFieldAccess.Insert(oField);
				}
			}
			catch (Exception ex)
			{
				// The early return skips the close script below.
				ErrorLine = ex.Message;
				return;
			}

			// The window closes only after the save has succeeded; a failure keeps it open with
			// the error shown.
			RegisterStartupScript("close","<script language=javascript>window.close();</script>");
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// The close script is sent with the postback response, for the case where the
			// client-side onclick did not stop the postback.
			RegisterStartupScript("close","<script language=javascript>window.close();</script>");
		}
	}
}
