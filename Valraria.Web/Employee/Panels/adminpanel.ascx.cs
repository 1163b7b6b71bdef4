/*
 * Builds the administrator shortcut panel during initialization. It reads the logged-in user and
 * the string resource manager from session, composes a caption string, hides list items for rights
 * the user lacks, and fills the link labels with localized text. Page_Load is empty, so all setup
 * happens in OnInit.
 */
using System;
using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.Employee.Panels {
	public class AdminPanel : Panel {
		protected System.Web.UI.HtmlControls.HtmlGenericControl liAdminPortal;
		protected System.Web.UI.HtmlControls.HtmlAnchor lblImport;
		protected System.Web.UI.HtmlControls.HtmlGenericControl liImport;
		protected System.Web.UI.HtmlControls.HtmlAnchor lblSetupUDF;
		protected System.Web.UI.HtmlControls.HtmlGenericControl liSetupUdf;
		protected new System.Web.Profile.DefaultProfile Profile {
			get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
		}
		protected new ASP.global_asax ApplicationInstance {
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}
		protected string interfaceStringShortcut = "";

		protected void Page_Load(object sender, EventArgs e) {
			
		}

		protected override void OnInit(EventArgs e) {
			base.OnInit(e);

			User loggedInUser		= (User)Session["loggedInUser"];

			StrResourceMgr strRes	= (StrResourceMgr)Session["StringResourceManager"];
			// The caption starts with a space, as " <portal text> <admin text>". Without a
			// StringResourceManager session entry, strRes is null and GetString throws.
			interfaceStringShortcut	= " " + Resources.Internal.GEN_EMPLOYEE_PORTAL + " " + strRes.GetString(-1, "GEN_TXT_ADMIN");

			// With no user in session, every list item stays visible and only the labels are set.
			if (loggedInUser != null) {
				// A false right hides the whole list item, so its link is not rendered.
				if (!loggedInUser.Rights.Administrator.Value) {
					liAdminPortal.Visible = false;
				}

				if (!loggedInUser.Rights.AllowImport.Value) {
					liImport.Visible	= false;
				}

				if (!loggedInUser.Rights.SetupUdfRead.Value) {
					liSetupUdf.Visible	= false;
				}
			}

			// Labels are set even when their list items were hidden above.
			lblImport.InnerText	= strRes.GetString(-1, "GEN_SHORTCUT_IMPORT");
			lblSetupUDF.InnerText	= strRes.GetString(-1, "GEN_SHORTCUT_SETUP_UDF");
		}

	}
}
