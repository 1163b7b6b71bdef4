/*
 * Loads three localized shortcut labels from the session's string resource manager at
 * initialization, then data-binds so markup can show them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Valraria.Employee.Panels
{
	public partial class PhoneList : Valraria.Employee.Panels.Panel
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			
		}

		protected override void OnInit(EventArgs e)
		{
			// With no manager in session, the cast yields null and GetString throws.
			m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];

			interfaceStringShortPhoneList = m_StrResMgr.GetString(-1,"GEN_SHORTCUT_SHORT_PHONELIST");
			interfaceStringLongPhoneList = m_StrResMgr.GetString(-1,"GEN_SHORTCUT_LONG_PHONELIST");
			interfaceStringWhereAbouts = m_StrResMgr.GetString(-1,"GEN_SHORTCUT_WHEREABOUTS");

			// Must follow the assignments, or bindings read the empty defaults.
			DataBind();

		}

		#region Web Form Designer generated code
		private void InitializeComponent()
		{    
		    
		}

		/// <summary>
		/// Public so binding expressions can read them.
		/// </summary>
		public string interfaceStringShortPhoneList = "";
		public string interfaceStringLongPhoneList = "";
		public string interfaceStringWhereAbouts = "";

		#endregion
	}
}
