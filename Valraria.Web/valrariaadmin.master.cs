/*
 * Serves as the master page for admin pages and exposes the request's profile and application
 * instance as typed properties. It builds help-menu list items, enforces a named-user license
 * limit and sets the page title. Help-menu items are li tags appended to a container the caller
 * supplies. The license check sums installed named-user counts and throws when enabled users
 * exceed that sum, unless a trial is still running.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.License;
using System.Web.Configuration;

public class ValrariaAdminMasterPage : System.Web.UI.MasterPage
{
	protected HtmlTitle PageTitle;
	protected HtmlGenericControl lblAdmin;
	protected Label DatabaseNameLabel;
	protected HtmlGenericControl lblDate;
	protected Label CurrentDateLabel;
	protected HtmlGenericControl lblCurrUser;
	protected Label CurrentUserLabel;
	protected ContentPlaceHolder MaxAdminLeftPanelMenu;
	protected PlaceHolder phHelpMenu;
	protected HtmlForm form1;

	protected DefaultProfile Profile
	{
		get { return (DefaultProfile) Context.Profile; }
	}

	protected ASP.global_asax ApplicationInstance
	{
		get { return (ASP.global_asax) Context.ApplicationInstance; }
	}

	private void AddHelpMenuOption(ref HtmlTag divHelpMenu, string text, string id)
	{
		AddHelpMenuOption(ref divHelpMenu, text, id, "");
	}

	private void AddHelpMenuOption(ref HtmlTag divHelpMenu, string text, string id, string url)
	{
		HtmlTag helpMenuOption = new HtmlTag("li");
		helpMenuOption.SetText(text);
		helpMenuOption.AddAttribute("id", id);
		// An empty url adds no url attribute, which is how the three-argument overload leaves it
		// out.
		if (url!="") 
		{
			helpMenuOption.AddAttribute("url", Server.HtmlEncode(url));
		}

		divHelpMenu.InsertTag(helpMenuOption);
	}

	private void CompareLicenseCountWithEnabledCount(string loginString)
	{
		TrialFullControl trialfullControl = new TrialFullControl(ProductType.Valraria);
		// The limit applies to full versions and to expired trials; for example, 30 trial days
		// with 31 passed enforces it.
		if(!trialfullControl.IsTrialVersion() || 
			trialfullControl.GetTrialDays() < trialfullControl.GetDaysPassed())
		{
            int licensesCount = 0;
			LicenseControl licenseControl = new LicenseControl();
			foreach (LicenseDef licDef in licenseControl.GetLicenseList())
			{
				if (licDef.LicenseType == LicenseType.NamedUser)
				{
                    int licenseSoftCount = licenseControl.GetInstalledLicenseCount(loginString, licDef.LicenseType, licDef.Prefix);
                    // An installed count of 9999 counts as unlimited, so the total jumps to 999999
                    // and the loop stops.
                    if (licenseSoftCount == 9999)
                    {
                        licensesCount = 999999;
                        break;
                    }
                    else
                        licensesCount = licensesCount + licenseSoftCount;
				}
			}

			int enablesCount = licenseControl.GetEnabledLicenseCount(loginString, LicenseType.NamedUser, "");
			// For example, installed counts 5 and 3 give 8, so 9 enabled users throws and 8
			// passes.
			if (enablesCount > licensesCount)
			{
				throw new ApplicationException("License");
			}
		}
	}

		#region Title Section
		public void SetTitle(string NewTitle)
		{
			// The default title is set first, so a null, empty or whitespace NewTitle keeps it.
			PageTitle.Text = Resources.Internal.GEN_PORTAL_PAGE_TITLE;
			if (!(string.IsNullOrEmpty(NewTitle)) && NewTitle.Trim() != string.Empty)
				PageTitle.Text = Resources.Internal.GEN_PORTAL_TITLE + NewTitle;
		}
		#endregion
}
