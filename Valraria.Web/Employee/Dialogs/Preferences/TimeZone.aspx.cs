/*
 * Lets a logged-in user choose a time zone and a daylight-saving option in a popup dialog, then
 * saves the choice. Page_Load checks the login and stores the login string and session objects in
 * fields. On the first request it also fills the labels and a list of all system time zones,
 * preselecting the stored zone. On postback, the Continue handler compares the form with the
 * stored settings, saves only if something differs, and reports the result to the opener through
 * window.returnValue.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Portal.Shared;

public class Dialogs_Preferences_TimeZone : Page
{
	protected Label lblHeaderText;
	protected Label lblTimeZone;
	protected DropDownList ddlTimeZone;
	protected CheckBox ckAutoAdjust;
	protected Button btnContinue;
	protected HtmlForm form1;

	private StrResourceMgr m_StrResMgr;
	private string m_LoginString;

	private AddressBookMaster m_AbMaster;
	protected void Page_Load(object sender, EventArgs e)
	{
		try
		{
			// If the login check fails, the popup window closes instead of rendering.
			m_LoginString = Valraria.Employee.UserAccess.CheckLogin(this);
		}
		catch
		{
			Response.Write("<script>window.close();</script>");
			Response.End();
			return;
		}
		m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
		m_AbMaster = (AddressBookMaster)Session["maxAb"];

		if (!this.IsPostBack)
		{
			this.Title = m_StrResMgr.GetString(-1, "GEN_PREF_DLG_TIMEZONE");
			lblHeaderText.Text = m_StrResMgr.GetString(-1, "GEN_TM_DLG_TITLE");

			lblTimeZone.Text = m_StrResMgr.GetFieldLabel(-1, "GEN_TimeZone");
			ckAutoAdjust.Text = m_StrResMgr.GetString(-1, "MSG_AutoAdjustDTS");
			btnContinue.Text = m_StrResMgr.GetString(-1, "GEN_Continue");

			try
			{
				double testValue = Convert.ToDouble(Request.QueryString["offsetmins"]);
			}
			catch
			{
			}

			TimeZoneHelper tzHelper = TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");
			// The preselected zone is found from the stored zone
			// id.
			TimeZoneInfo tzInfo = tzHelper.TimeZoneInfo;
			foreach (var tz in TimeZoneInfo.GetSystemTimeZones())
			{
				ListItem item = new ListItem(tz.DisplayName, tz.Id);
				ddlTimeZone.Items.Add(item);
				// Ids are compared ignoring case, so a stored id that differs only in letter case
				// still preselects its entry.
				if (String.Compare(tzInfo.Id, item.Value, true) == 0)
				{
					item.Selected = true;
				}
			}
			ckAutoAdjust.Checked = tzHelper.AutoAdjustDaylightSavingTime;
		}
	}

	protected void btnContinue_Click(object sender, EventArgs e)
	{
		TimeZoneHelper tzHelper = TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");
		bool isChanged = false;
		if ((tzHelper.AutoAdjustDaylightSavingTime != ckAutoAdjust.Checked) ||
			(String.Compare(tzHelper.TimeZoneInfo.Id, ddlTimeZone.SelectedValue, true) != 0))
		{
			AddressBookMaster abMaster = (AddressBookMaster)Session["maxAb"];
			// m_AbMaster and m_LoginString are set in Page_Load, which ASP.NET runs before this
			// click handler on postback.
			tzHelper.UpdateTimeZoneInfo(m_AbMaster.CreateUserAccess(m_LoginString), ddlTimeZone.SelectedValue, ckAutoAdjust.Checked);
			isChanged = true;
		}
		// The opener receives '1' when the settings were saved and '0' when nothing changed.
		Response.Write(String.Format("<script>window.returnValue='{0}'; window.close();</script>", isChanged ? "1" : "0"));
	}


}
