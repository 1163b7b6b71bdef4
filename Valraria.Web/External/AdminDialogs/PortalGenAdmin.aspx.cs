/*
 * Admin popup page for editing four portal configuration settings: the user class name, the portal
 * name, whether logins are logged to notes, and which date UDF is used as a timestamp. Page_Load
 * checks the admin login, loads localized labels from the session's string resource manager and,
 * on first request only, fills the UDF drop-down and then copies the stored ConfigSetting rows for
 * this portal into the controls, with fallbacks. The OK handler rereads the same filtered rows,
 * writes back changed values, inserts missing keys and then closes the popup through a startup
 * script. Both paths depend on the session entries "StringResourceManager", "maxAb" and
 * "loginString".
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Collections;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Administrator;
using Valraria.External;
using Valraria.Data;

namespace Valraria.External.AdminDialogs
{
	public class PortalGenAdmin : System.Web.UI.Page
	{
		#region admin interface string members
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected string interfaceStringInnerTitle="";
		protected string interfaceStringInstruction="";
		protected string interfaceStringPortalName="";
		protected string interfaceStringUserPref="";
		protected string interfaceStringLog="";
		protected string interfaceStringDateUDF="";
		#endregion admin interface string members


		protected System.Web.UI.WebControls.Table Table2;
		public string PageCaption;
		protected System.Web.UI.WebControls.TextBox txtPortalName;
		protected System.Web.UI.WebControls.TextBox txtUserClassName;
		protected System.Web.UI.WebControls.CheckBox chkNoteLogging;
		protected System.Web.UI.WebControls.DropDownList cbDateUDF;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Button btnCancel;
		public string ErrorLine;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Panel Panel1;

		private Valraria.Administrator.StrResourceMgr m_StrMgr;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		
		/// <summary>
		/// Typed accessor that hides the base Profile member by casting the current context's
		/// profile to DefaultProfile.
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}

		/// <summary>
		/// Typed accessor that hides the base ApplicationInstance by casting the context's
		/// application to the generated global_asax class.
		/// </summary>
		protected new ASP.global_asax ApplicationInstance 
		{    
			get { return (ASP.global_asax)this.Context.ApplicationInstance; }
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// check admin login
			ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");
			// The login check runs first; every string lookup below needs this session entry to
			// hold a StrResourceMgr, or the cast or the later calls fail.
			m_StrMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
			#region get administrator string resource
			// title
			interfaceStringInnerTitle = Server.HtmlDecode(m_StrMgr.GetString(-1, "GEN_ADMIN_GEN_SETTING_INNER_TITLE"));
			// instruction
			interfaceStringInstruction = m_StrMgr.GetString(-1, "GEN_ADMIN_GEN_SETTING_INSTRUCTION");
			// Portal name
			interfaceStringPortalName = m_StrMgr.GetString(-1, "GEN_ADMIN_GEN_SETTING_PORTAL_NAME");
			// User pref label
			interfaceStringUserPref = m_StrMgr.GetString(-1, "GEN_ADMIN_GEN_SETTING_USER_PREF");
			// Log
			interfaceStringLog = m_StrMgr.GetString(-1, "GEN_ADMIN_GEN_SETTING_LOG");
			// Date UDF
			interfaceStringDateUDF = m_StrMgr.GetString(-1, "GEN_ADMIN_GEN_SETTING_DATE_UDF");
			#endregion

			pageTitle.InnerText = m_StrMgr.GetString(-1, "GEN_ADMIN_GEN_SETTING_DIALOG_TITLE");
			chkNoteLogging.Text	 = m_StrMgr.GetString(-1, "GEN_ADMIN_GEN_SETTING_LOGIN_NOTE");
			btnOK.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_OK");
			btnCancel.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");

			// The empty second argument is passed as is.
			ExternalSessionManagement.SetupDialogKeypressEvents(this, "");

			// Returning false from the client handler stops the browser from submitting the form,
			// so the window closes without a postback.
			btnCancel.Attributes.Add("onclick", "window.close(); return false;");

			// Set on every request, postbacks included, unlike the control values below.
			PageCaption = ExternalSessionManagement.GetPortalName(this);
			// Controls are filled only on the first request; on postback their values come from
			// the posted form, so the admin's edits are not overwritten.
			if (!IsPostBack)
			{
				// Must run before the read loop, because setting cbDateUDF.SelectedValue needs the
				// items to exist already.
				FillSelectionLists();
				// Default shown when no LogLoginsToNotes row exists.
				chkNoteLogging.Checked = false;
				ConfigSettingAccess c_ConfigSettingAccess = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
				// Selects rows whose ApplicationCode is this portal's extended context and whose
				// TaskCode is Portal; the insert branches in btnOK_Click write rows with exactly
				// these values, so they are found here next time.
				ConfigSettingList c_ConfigSettingList = c_ConfigSettingAccess.ReadList("AND(EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\"), EQ(TaskCode,Portal))", 0);
				IEnumerator i_config_enum = c_ConfigSettingList.GetEnumerator();
				bool boolPortalNameFound = false;
				while (i_config_enum.MoveNext())
				{
					ConfigSetting c_ConfigSetting = (ConfigSetting)i_config_enum.Current;
					// Keys are matched by culture-sensitive, case-sensitive CompareTo; if a key
					// appears in several rows, the last one enumerated sets the control.
					if (c_ConfigSetting.KeyCode.Value.CompareTo("UserClassName") == 0)
					{
						txtUserClassName.Text = c_ConfigSetting.StringValue.Value;
					}
					if (c_ConfigSetting.KeyCode.Value.CompareTo("PortalName") == 0)
					{
						txtPortalName.Text = c_ConfigSetting.StringValue.Value;
						boolPortalNameFound = true;
					}
					if (c_ConfigSetting.KeyCode.Value.CompareTo("LogLoginsToNotes") == 0)
					{
						// Only a stored value equal to "On" checks the box; "on" or any other text
						// leaves it unchecked.
						chkNoteLogging.Checked = (c_ConfigSetting.StringValue.Value.CompareTo("On") == 0);
					}
					if (c_ConfigSetting.KeyCode.Value.CompareTo("DateUdfTimeStamp") == 0)
					{
						try
						{
							// Setting SelectedValue to a value absent from the list throws, for
							// example when the saved TypeId no longer matches a listed UDF; the
							// catch then selects the blank "0" item.
							cbDateUDF.SelectedValue = c_ConfigSetting.IntegerValue.Value.ToString();
						}
						catch (Exception)
						{
							cbDateUDF.SelectedValue = "0";
						}
					}
				}

				// With no PortalName row, the portal name mirrors the user class name just read,
				// which may itself be empty.
				if (!boolPortalNameFound)
				{
					txtPortalName.Text = txtUserClassName.Text;
				}
				if (txtUserClassName.Text.Length == 0)
				{
					// Context "MA_PARTNER" picks the partner default name; every other context
					// gets the customer default.
					txtUserClassName.Text = (ExternalSessionManagement.GetPortalContext(this).CompareTo("MA_PARTNER") == 0 ? m_StrMgr.GetString(-1, "GEN_DefaultNamePartner") : m_StrMgr.GetString(-1, "GEN_DefaultNameCustomer"));
				}
				if (txtPortalName.Text.Length == 0)
				{
					// Reached when both the PortalName row and the user class name were empty, so
					// both boxes show the same default.
					txtPortalName.Text = (ExternalSessionManagement.GetPortalContext(this).CompareTo("MA_PARTNER") == 0 ? m_StrMgr.GetString(-1, "GEN_DefaultNamePartner") : m_StrMgr.GetString(-1, "GEN_DefaultNameCustomer"));
				}
			}

		}

		/// <summary>
		/// Fill out the values in the selection lists with data.
		/// </summary>
		private void FillSelectionLists()
		{
			// UDFs
			cbDateUDF.Items.Clear();
			// Same session requirements as the config read in Page_Load.
			UdfAccess c_UdfAccess = ((AddressBookMaster)Session["maxAb"]).CreateUdfAccess(Session["loginString"].ToString());
			// A new AbEntry is created only to supply its Key to the definition lookup.
			AbEntry c_AbEntry = new AbEntry();
			UdfDefinitionList c_UdfList = c_UdfAccess.ReadUdfDefinitionList(c_AbEntry.Key);

			// In a sorted list so only select one thing for each item, test with contains.
			SortedList c_SortedList = new SortedList();
			foreach (UdfDefinition c_UdfDef in c_UdfList)
			{
				// Keeps definitions with DataType 1 that are neither recurring flag and are
				// Modifiable; the Contains test keeps the first definition for each FieldName,
				// since SortedList.Add throws on a duplicate key.
				if (c_UdfDef.DataType == 1 && !c_UdfDef.AnnuallyRecurringNoYear && !c_UdfDef.AnnuallyRecurringWithYear && (!c_SortedList.Contains(c_UdfDef.FieldName)) && c_UdfDef.Modifiable)
				{
					c_SortedList.Add(c_UdfDef.FieldName, c_UdfDef);
				}
			}
			// Blank first entry with value "0", which is also the value saved when no UDF is
			// chosen.
			cbDateUDF.Items.Add(new ListItem("", "0"));
			// SortedList enumerates in key order, so the drop-down lists field names
			// alphabetically; the item value is the TypeId, later stored as DateUdfTimeStamp.
			foreach (UdfDefinition c_UdfDef in c_SortedList.Values)
			{
				// Only display date UDFs that aren't yearly recurring UDFs and don't repeat field names.
				cbDateUDF.Items.Add(new ListItem(c_UdfDef.FieldName, c_UdfDef.TypeId.ToString()));
			}
		}
		#region Web Form Designer generated code
		/// <summary>
		/// Event handlers are wired before base.OnInit runs, so they are attached before the button
		/// events are raised.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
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
		/// <summary>
		/// Saves the four portal settings, then closes the popup. Each key is updated in
		/// place when it exists and inserted when absent, so the table keeps at most one row per
		/// key from this dialog. If an exception occurs, its message is shown in ErrorLine and
		/// the window stays open.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				string strPortalName = txtPortalName.Text;
				string strUserClassName = txtUserClassName.Text;
				// Stored as "On" or "Off", the same text Page_Load compares against.
				string strCheck = (chkNoteLogging.Checked ? "On" : "Off");
				int iDateUdf = 0;
				try
				{
					// A missing or non-numeric value falls back to 0, the same as the blank entry.
					iDateUdf = int.Parse(cbDateUDF.SelectedValue.ToString());
				}
				catch (Exception)
				{
					iDateUdf = 0;
				}
				
				if (strUserClassName.Length == 0)
				{
					strUserClassName = (ExternalSessionManagement.GetPortalContext(this).CompareTo("MA_PARTNER") == 0 ? m_StrMgr.GetString(-1, "GEN_DefaultNamePartner") : m_StrMgr.GetString(-1, "GEN_DefaultNameCustomer"));
				}
				if (strPortalName.Length == 0)
				{
					// Unlike Page_Load, the empty-name fallback here uses the page-title strings
					// rather than the default-name strings.
					strPortalName =  (ExternalSessionManagement.GetPortalContext(this).CompareTo("MA_PARTNER") == 0 ? m_StrMgr.GetString(-1, "GEN_PARTNER_PAGE_TITLE") : m_StrMgr.GetString(-1, "GEN_CUSTOMER_PAGE_TITLE"));
				}
				// Each flag stays true unless the loop below finds a row with that key, which
				// sends the key to the insert branches.
				bool boolUserNeedInsert = true;
				bool boolPortalNeedInsert = true;
				bool boolLogLoginNotesNeedInsert = true;
				bool boolDtsNeedInsert = true;
				ConfigSettingAccess c_ConfigSettingAccess = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
				// Same filter as Page_Load, so updates reach the rows the dialog displayed.
				ConfigSettingList c_ConfigSettingList = c_ConfigSettingAccess.ReadList("AND(EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\"), EQ(TaskCode,Portal))", 0);
				IEnumerator i_config_enum = c_ConfigSettingList.GetEnumerator();
				while (i_config_enum.MoveNext())
				{
					ConfigSetting c_ConfigSetting = (ConfigSetting)i_config_enum.Current;
					if (c_ConfigSetting.KeyCode.Value.CompareTo("UserClassName") == 0)
					{
						// Update is called only when the text differs, so an unchanged value costs
						// no write.
						if (strUserClassName.CompareTo(c_ConfigSetting.StringValue.Value) != 0)
						{
							c_ConfigSetting.StringValue.Value = strUserClassName;
							c_ConfigSettingAccess.Update(c_ConfigSetting);
						}
						// Cleared even when the value was unchanged, because a row exists and only
						// missing keys may be inserted.
						boolUserNeedInsert = false;
					}
					if (c_ConfigSetting.KeyCode.Value.CompareTo("PortalName") == 0)
					{
						if (strPortalName.CompareTo(c_ConfigSetting.StringValue.Value) != 0)
						{
							c_ConfigSetting.StringValue.Value = strPortalName;
							c_ConfigSettingAccess.Update(c_ConfigSetting);
						}
						boolPortalNeedInsert = false;
					}
					if (c_ConfigSetting.KeyCode.Value.CompareTo("LogLoginsToNotes") == 0)
					{
						if (strCheck.CompareTo(c_ConfigSetting.StringValue.Value) != 0)
						{
							c_ConfigSetting.StringValue.Value = strCheck;
							c_ConfigSettingAccess.Update(c_ConfigSetting);
						}
						boolLogLoginNotesNeedInsert = false;
					}
					if (c_ConfigSetting.KeyCode.Value.CompareTo("DateUdfTimeStamp") == 0)
					{
						// Integer comparison; a selection of 0 is written like any other value.
						if (c_ConfigSetting.IntegerValue.Value != iDateUdf)
						{
							c_ConfigSetting.IntegerValue.Value = iDateUdf;
							c_ConfigSettingAccess.Update(c_ConfigSetting);
						}
						boolDtsNeedInsert = false;
					}
				}
				// New rows use the same ApplicationCode and TaskCode as the read filter and an
				// empty SubKeyCode.
				if (boolUserNeedInsert)
				{
					ConfigSetting c_ConfigSettingNew = new ConfigSetting();
					c_ConfigSettingNew.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					c_ConfigSettingNew.TaskCode.Value = "Portal";
					c_ConfigSettingNew.KeyCode.Value = "UserClassName";
					c_ConfigSettingNew.SubKeyCode.Value = "";
					c_ConfigSettingNew.StringValue.Value = strUserClassName;
					c_ConfigSettingAccess.Insert(c_ConfigSettingNew);
				}
				if (boolPortalNeedInsert)
				{
					ConfigSetting c_ConfigSettingNew = new ConfigSetting();
					c_ConfigSettingNew.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					c_ConfigSettingNew.TaskCode.Value = "Portal";
					c_ConfigSettingNew.KeyCode.Value = "PortalName";
					c_ConfigSettingNew.SubKeyCode.Value = "";
					c_ConfigSettingNew.StringValue.Value = strPortalName;
					c_ConfigSettingAccess.Insert(c_ConfigSettingNew);
				}
				if (boolLogLoginNotesNeedInsert)
				{
					ConfigSetting c_ConfigSettingNew = new ConfigSetting();
					c_ConfigSettingNew.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					c_ConfigSettingNew.TaskCode.Value = "Portal";
					c_ConfigSettingNew.KeyCode.Value = "LogLoginsToNotes";
					c_ConfigSettingNew.SubKeyCode.Value = "";
					c_ConfigSettingNew.StringValue.Value = strCheck;
					c_ConfigSettingAccess.Insert(c_ConfigSettingNew);
				}
				if (boolDtsNeedInsert)
				{
					ConfigSetting c_ConfigSettingNew = new ConfigSetting();
					c_ConfigSettingNew.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					c_ConfigSettingNew.TaskCode.Value = "Portal";
					c_ConfigSettingNew.KeyCode.Value = "DateUdfTimeStamp";
					c_ConfigSettingNew.SubKeyCode.Value = "";
					// This key stores its value in IntegerValue, while the other three use
					// StringValue.
					c_ConfigSettingNew.IntegerValue.Value = iDateUdf;
					c_ConfigSettingAccess.Insert(c_ConfigSettingNew);
				}
			}
			catch (Exception ex)
			{
				// The message is HTML-encoded before display; updates and inserts already sent
				// before the exception are not undone by this method.
				ErrorLine = Server.HtmlEncode(ex.Message);
				return;
			}
			// Reached only when every write succeeded; the script runs in the browser after the
			// response loads.
			RegisterStartupScript("close", "<script language=javascript>window.close();</script>");
		}

		/// <summary>
		/// Server-side cancel path that emits the same close script as a successful save.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			RegisterStartupScript("close", "<script language=javascript>window.close();</script>");
		}
	}

}
