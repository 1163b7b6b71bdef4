/*
 * An admin dialog for editing the three settings of the forgotten-credentials email: sender
 * address, subject and body text. The settings are stored under the task code ForgottenCredentials
 * for the portal's extended context. Page_Load checks the admin login and fills the localized
 * labels; on the first request only, it also loads the stored settings into the text boxes. OK
 * validates the input, updates the settings whose values changed, inserts any that are missing,
 * and then closes the window with a startup script. The session must hold "StringResourceManager",
 * "maxAb" and "loginString" for any of this to work.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Administrator;
using Valraria.Data;


namespace Valraria.External.AdminDialogs
{
	public class FCredentialsAdmin : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.TextBox txtFrom;
		protected System.Web.UI.WebControls.TextBox txtSubject;
		protected System.Web.UI.WebControls.TextBox txtText;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// These fields are protected so the page markup, which derives from this class, can read
		/// them after Page_Load fills them.
		/// </summary>
		protected string interfaceStringInnerTitle = "";
		protected string interfaceStringInstruction = "";
		protected string interfaceStringEmailFrom = "";
		protected string interfaceStringEmailSubj = "";
		protected string interfaceStringEmailText = "";
		protected string interfaceStringRequirement = "";

		public string PageCaption;
		/// <summary>
		/// Holds the exception message when saving fails; the dialog then stays open instead of
		/// closing.
		/// </summary>
		public string ErrorLine;
		private StrResourceMgr m_StrMgr;

		public FCredentialsAdmin()
		{
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Runs first, because the later lines cast session values that exist only for a
			// logged-in admin.
			ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");
			// Set on every request, postbacks included, because btnOK_Click reads m_StrMgr and
			// click events fire after Page_Load.
			m_StrMgr = (StrResourceMgr) Session["StringResourceManager"];

			// Localize string resources for the page here
			pageTitle.InnerText = Server.HtmlDecode(m_StrMgr.GetString(-1, "GEN_ADMIN_FORGET_DIALOG_TITLE"));
			interfaceStringInnerTitle = m_StrMgr.GetString(-1, "GEN_ADMIN_FORGET_INNER_TITLE");
			interfaceStringInstruction = m_StrMgr.GetString(-1, "GEN_ADMIN_FORGET_INSTRUCTION");
			interfaceStringEmailFrom = m_StrMgr.GetString(-1, "GEN_ADMIN_EMAIL_FROM");
			interfaceStringEmailSubj = m_StrMgr.GetString(-1, "GEN_ADMIN_EMAIL_SUBJ");
			interfaceStringEmailText = m_StrMgr.GetString(-1, "GEN_ADMIN_EMAIL_TEXT");
			interfaceStringRequirement = m_StrMgr.GetString(-1, "GEN_ADMIN_FORGET_REQUIREMENT");
			btnOK.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_OK");
			btnCancel.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");

			ExternalSessionManagement.SetupDialogKeypressEvents(this, "");

			// Closes the window in the browser and returns false, so the browser normally does not
			// post back.
			btnCancel.Attributes.Add("onclick", "window.close(); return false;");

			PageCaption = ExternalSessionManagement.GetPortalName(this);

			// Loads only on the first request; on a postback the text boxes keep the user's edits,
			// which reloading would overwrite.
			if (IsPostBack == false)
			{
				AddressBookMaster abMaster = (AddressBookMaster)Session["maxAb"];
				ConfigSettingAccess csAccess = abMaster.CreateConfigSettingAccess(Session["loginString"].ToString());
				// The filter matches the portal context exactly; for a context X it reads
				// EQ(ApplicationCode,"X").
				ConfigSettingList csList = csAccess.ReadList("EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")", 0);
				IEnumerator iLoop;
				for(iLoop = csList.GetEnumerator(); iLoop.MoveNext();)
				{
					ConfigSetting cs = (ConfigSetting)iLoop.Current;
					// Only settings with the ForgottenCredentials task code reach the key checks.
					// If two rows share a key, the later one in the list wins.
					if(String.Compare(cs.TaskCode.Value, "Sections") != 0)
					{
						if(String.Compare(cs.TaskCode.Value, "ForgottenCredentials") == 0)
						{
							if(String.Compare(cs.KeyCode.Value, "EmailFrom") == 0)
							{
								txtFrom.Text = cs.StringValue.Value;
							}
							if(String.Compare(cs.KeyCode.Value, "EmailSubject") == 0)
							{
								txtSubject.Text = cs.StringValue.Value;
							}
							if(String.Compare(cs.KeyCode.Value, "EmailText") == 0)
							{
								txtText.Text = cs.StringValue.Value;
							}
						}
					}
				}
			}
		}

		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// The handlers are wired in OnInit, before base.OnInit, so they are in place when postback
		/// events are raised.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Validation runs in this order: empty fields, sender address, then merge fields. Each
			// failure shows one alert under the key "errormsg" and returns before anything is
			// saved.
			if(txtSubject.Text.Length == 0 ||
				txtFrom.Text.Length == 0 ||
				txtText.Text.Length == 0)
			{
				RegisterStartupScript("errormsg", "<script language=javascript>alert('" + m_StrMgr.GetString(-1, "MSG_AdminForgottenCredentialsMandatoryConfiguration") + "');</script>");
				return;
			}
			if(ExternalSessionManagement.IsValidEmailAddress(txtFrom.Text) == false)
			{
				RegisterStartupScript("errormsg", "<script language=javascript>alert('" + m_StrMgr.GetString(-1, "MSG_AdminForgottenCredentialsBadFromField") + "');</script>");
				return;
			}
			// Passes if at least one merge field is present. A body with only {PWD} is accepted; a
			// body with neither {UID} nor {PWD} is rejected.
			if((txtText.Text.IndexOf("{UID}") == -1) &&  (txtText.Text.IndexOf("{PWD}") == -1) )
			{
				RegisterStartupScript("errormsg", "<script language=javascript>alert('" + m_StrMgr.GetString(-1, "MSG_AdminForgottenCredentialsMissingMandMergeFields") + "');</script>");
				return;
			}

			try
			{
				// Each flag is cleared once a stored row for its key is found. Any key still
				// flagged after the loop is inserted as a new row.
				bool addEmailFrom = true;
				bool addEmailSubj = true;
				bool addEmailText = true;
				AddressBookMaster abMaster = (AddressBookMaster)Session["maxAb"];
				ConfigSettingAccess csAccess = abMaster.CreateConfigSettingAccess(Session["loginString"].ToString());
				ConfigSettingList csList = csAccess.ReadList("EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")", 0);
				IEnumerator iLoop;
				for(iLoop = csList.GetEnumerator(); iLoop.MoveNext();)
				{
					ConfigSetting cs = (ConfigSetting)iLoop.Current;
					if(String.Compare(cs.TaskCode.Value, "Sections") != 0)
					{
						if(String.Compare(cs.TaskCode.Value, "ForgottenCredentials") == 0)
						{
							if(String.Compare(cs.KeyCode.Value, "EmailFrom") == 0)
							{
								// The case-sensitive comparison writes a row only when its value
								// changed, so unchanged settings cost no Update call.
								if(String.Compare(txtFrom.Text, cs.StringValue.Value) != 0)
								{
									cs.StringValue.Value = txtFrom.Text;
									csAccess.Update(cs);
								}
								addEmailFrom = false;
							}
							else if(String.Compare(cs.KeyCode.Value, "EmailSubject") == 0)
							{
								if(String.Compare(txtSubject.Text, cs.StringValue.Value) != 0)
								{
									cs.StringValue.Value = txtSubject.Text;
									csAccess.Update(cs);
								}
								addEmailSubj = false;
							}
							else if(String.Compare(cs.KeyCode.Value, "EmailText") == 0)
							{
								if(String.Compare(txtText.Text, cs.StringValue.Value) != 0)
								{
									cs.StringValue.Value = txtText.Text;
									csAccess.Update(cs);
								}
								addEmailText = false;
							}
						}
					}
				}
				// New rows use the same application code as the read filter, so the next load of
				// the dialog finds them.
				if(addEmailFrom)
				{
					ConfigSetting cs = new ConfigSetting();
					cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					cs.TaskCode.Value = "ForgottenCredentials";
					cs.KeyCode.Value = "EmailFrom";
					cs.StringValue.Value = txtFrom.Text;
					csAccess.Insert(cs);
				}
				if(addEmailSubj)
				{
					ConfigSetting cs = new ConfigSetting();
					cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					cs.TaskCode.Value = "ForgottenCredentials";
					cs.KeyCode.Value = "EmailSubject";
					cs.StringValue.Value = txtSubject.Text;
					csAccess.Insert(cs);
				}
				if(addEmailText)
				{
					ConfigSetting cs = new ConfigSetting();
					cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					cs.TaskCode.Value = "ForgottenCredentials";
					cs.KeyCode.Value = "EmailText";
					cs.StringValue.Value = txtText.Text;
					csAccess.Insert(cs);
				}
			}
			catch (Exception ex)
			{
				// Any failure stops the save at that point. Updates or inserts already done stay
				// in place, since this code does not undo them.
				ErrorLine = ex.Message;
				return;
			}

			// Reached only when every update and insert succeeded.
			RegisterStartupScript("close", "<script language=javascript>window.close();</script>");
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Closes the window if a cancel postback does reach the server.
			RegisterStartupScript("close", "<script language=javascript>window.close();</script>");
		}
	}
}
