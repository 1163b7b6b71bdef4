using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Valraria.Administrator;
using Valraria.Data;
using Valraria.Wireless.Content.MaxMobile;

namespace Valraria.Wireless.Content.MaxMobile
{
	public class EditNavigationSettings : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
	{
		new protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}

		new protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)this.Context.ApplicationInstance; }
		}

		private AddressBookMaster abMaster;
		private Valraria.Data.User CurrentUser;
		private Valraria.Data.ConfigSettingAccess configSettingAccess;

		private StrResourceMgr m_StrMgr;
		private void SetInterfaceStrings()
		{
			// The resource manager comes from the session, so SessionManagement.CheckAccess must
			// run first in Page_Load.
			m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
			((Command)ButtonPanel.Content.FindControl("btnOk")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OK");
			((Command)ButtonPanel.Content.FindControl("btnCancel")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_CANCEL");

			// Always call this.DataBind() after setting control text
			// to make sure that bound and non-bound strings stay in sync.
			this.DataBind();
		}
		
		protected void Page_Load(Object sender, EventArgs e)
		{
            SessionManagement.CheckAccess(this);
			SetInterfaceStrings();
			BackLinkManagement.Clear(this, "blMaxMobileSyncSettingsPage");
			BackLinkManagement.Set(this, "blMaxMobileSyncEditSettingsPage");

			string loginString = SessionManagement.LoginString(this);
			abMaster = SessionManagement.ABMaster(this);
			CurrentUser = SessionManagement.CurrentUser(this);
			// The access object is built on every request, postbacks included, because the click
			// handlers need it and fields do not survive between requests.
			configSettingAccess = abMaster.CreateConfigSettingAccess(loginString);

			// Reading the stored value on a postback would overwrite the user's new checkbox
			// choice before btnOk_Click reads it, so the list is filled only on the first request.
			if (IsPostBack)
				return;
			PreparePage();
		}

		// When the page is first shown, check if the database has the view actions as links setting.
		// If this setting exists, read it; otherwise the default setting is used.

		private string GetSettingSearchString()
		{
			// Rows are keyed by application, the user's id held in TaskCode, and the key name;
			// btnOk_Click writes the same three fields, so reads and writes must use identical
			// values.
			return Search.AND(Search.EQ("ApplicationCode", "MA_WIRELESS"),
				Search.EQ("TaskCode", CurrentUser.UserId.Value),
				Search.EQ("KeyCode", "ViewActionsAsLinks"));
		}

		private void PreparePage()
		{
			((System.Web.UI.MobileControls.Label)EditNavSettingsPanel.Content.FindControl("lblNavigationSettings")).Text = m_StrMgr.GetString(-1, "GEN_PREFERENCES_NAVIGATION_TITLE");
			((SelectionList)EditNavSettingsPanel.Content.FindControl("chkViewActionsAsLinks")).Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_PREFERENCES_VIEWACTIONSASLINKS")));

			bool boolSetting = true;

			// Read setting.
			string advancedSearchText = GetSettingSearchString();
			// Only the first matching row is used, so the search must find at most one row per
			// user for the shown value to match what is saved.
			ConfigSettingList configSettingList = configSettingAccess.ReadList(advancedSearchText);
			if (0 < configSettingList.Count)
            {
				// Only a case-insensitive "On" counts as enabled; any other stored text, such as
				// "Off" or "on" in another form, turns the option off. With no stored row the
				// default stays true.
				boolSetting = 0 == string.Compare(configSettingList[0].StringValue.Value, "On", true);
            }
			((SelectionList)EditNavSettingsPanel.Content.FindControl("chkViewActionsAsLinks")).Items[0].Selected = boolSetting;
		}
				
		protected void btnOk_Click(object sender, EventArgs e) 
		{
			// Items[0] exists because PreparePage adds the single list item and view state
			// restores it on postback.
			bool setting = ((SelectionList)EditNavSettingsPanel.Content.FindControl("chkViewActionsAsLinks")).Items[0].Selected;

			// 1. Update or insert setting.
			string advancedSearchText = GetSettingSearchString();
			ConfigSettingList configSettingList = configSettingAccess.ReadList(advancedSearchText);
			if (0 < configSettingList.Count)
            { 
				// Setting present in database: Update * there should never be more than one setting!
				ConfigSetting configSetting = configSettingList[0];
				configSetting.StringValue.Value = setting ? "On" : "Off";
				configSettingAccess.Update(configSetting);
            }
            else
            {
				ConfigSetting configSetting = new ConfigSetting();
				configSetting.ApplicationCode.Value = "MA_WIRELESS";
				// TaskCode must get the same text that the search compares against, or each save
				// would insert a new row instead of updating this one.
				configSetting.TaskCode.Value = CurrentUser.UserId.ToString();
				configSetting.KeyCode.Value = "ViewActionsAsLinks";
				configSetting.StringValue.Value = setting ? "On" : "Off";
				configSettingAccess.Insert(configSetting);
			}

			// 2. Update setting in memory.
			Session["ViewActionsAsLinksSetting"] = "dirty";  // First step: mark resource dirty

			RedirectToMobilePage("Default.aspx");
		}

		protected void btnCancel_Click(object sender, EventArgs e) 
		{
			RedirectToMobilePage("Default.aspx");
		}

		#region Web Form Designer generated code

		override protected void OnInit(EventArgs e)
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
		}
		#endregion

		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;

		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;

		protected System.Web.UI.MobileControls.Panel EditNavSettingsPanel;

		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific4;

		protected System.Web.UI.MobileControls.Panel ButtonPanel;

		protected Form EditSyncSettingsForm;
	}
}
