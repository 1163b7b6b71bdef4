/*
 * Sets localized text on the options menu's shortcut anchors while the control initializes, then
 * hides menu items by setting CSS display to none. The Setup item is hidden unless Word or Outlook
 * integration is switched on in app settings, and the Action Plan Library item is hidden when the
 * logged-in user lacks read rights on it. Both the string resource manager and the user object are
 * read from session, so both must be stored there before this control initializes.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Administrator;

namespace Valraria.Employee.Panels
{
    /// <summary>
    ///	Options Menu Panel
    /// </summary>
    public class OptionsPanel : Panel
    {
		/// <summary>
		/// These fields are bound to the server controls of the same IDs in the control's markup.
		/// </summary>
		protected HtmlAnchor lblPref;
		protected HtmlAnchor lblPersonalize;
		protected HtmlAnchor lblSetup;
		protected HtmlGenericControl SetupOption;
		protected HtmlAnchor lblActionPlanLibrary;
		protected HtmlGenericControl ActionPlanLibraryOption;

		/// <summary>
		///		Page_Load event handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		///	Handles the init event of the control
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnInit(EventArgs e)
		{
			// If the session has no entry under this key, the cast yields null and the GetString
			// calls below throw.
			StrResourceMgr StringResourceManager = (StrResourceMgr)(Session["StringResourceManager"]);

			lblPref.InnerText = StringResourceManager.GetString(-1, "GEN_SHORTCUT_PREF");
			lblPersonalize.InnerText = StringResourceManager.GetString(-1, "GEN_SHORTCUT_PERSONALIZE");
			lblSetup.InnerText = StringResourceManager.GetString(-1, "GEN_SHORTCUT_SETUP");

			//Get the integration settings and depending on that settings, the Setup menu item will be displayed or not
			bool EnableWordIntegration = false;
			Object EnableWordIntegrationSetting = ConfigurationManager.AppSettings["EnableWordIntegration"];
			if (EnableWordIntegrationSetting != null)
			{
				// A missing key leaves the flag false; a present value must parse as true or
				// false, ignoring case, or Convert.ToBoolean throws FormatException.
				EnableWordIntegration = Convert.ToBoolean(EnableWordIntegrationSetting as string);
			}

			bool EnableOutlookIntegration = false;
			Object EnableOutlookIntegrationSetting = ConfigurationManager.AppSettings["EnableOutlookIntegration"];
			if (EnableOutlookIntegrationSetting != null)
			{
				EnableOutlookIntegration = Convert.ToBoolean(EnableOutlookIntegrationSetting as string);
			}

			// For example, Word set to "true" with no Outlook key keeps Setup visible; with
			// neither setting true it is hidden but still rendered.
			if (!EnableWordIntegration && !EnableOutlookIntegration)
			{
				SetupOption.Style.Add("display", "none");
			}

			lblActionPlanLibrary.InnerText = StringResourceManager.GetString(-1, "GEN_SHORTCUT_ACTION_PLAN_LIBRARY");

			Valraria.Data.User UserData = (Valraria.Data.User)Session["loggedInUser"];
			if (!UserData.Rights.ActionPlanLibRead.Value)
			{
				ActionPlanLibraryOption.Style.Add("display", "none");
			}
		}
	}
}
