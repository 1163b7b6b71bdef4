using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Valraria.External.Content.MyWorkDay
{
	/// <summary>The controls of the customer portal's start page (Content/Main.aspx) that its code sets.</summary>
	public partial class MyWorkDay
	{
		protected PlaceHolder phEventsFrame;
		protected PlaceHolder phNewsFrame;
		protected HtmlTableCell cellEvents;
		protected HtmlTableCell cellAnnouncements;
	}
}

namespace Valraria.External
{
	public partial class Header
	{
		/// <summary>
		/// The top of the customer portal's pages: the page's section as title, the portal's name,
		/// the visitor's login name, the logout link (back to the login page, the administrator's in
		/// admin mode; the login page ends the session) and the help menu.
		/// </summary>
		protected string asp_Header()
		{
			DivTag divH = new DivTag("header");
			DivTag divSectionTitle = new DivTag("sectiontitle", "headertitle");
			Valraria.Web.UI.MaxPageExternal page = this.Page as Valraria.Web.UI.MaxPageExternal;
			divSectionTitle.SetText(this.Server.HtmlEncode(page == null ? "" : page.PageSectionName));

			string portalName = this.Session["_portalName"] as string;
			if (string.IsNullOrEmpty(portalName)) portalName = ExternalSessionManagement.GetPortalName(this.Page);
			DivTag divPortal = new DivTag("portalname", "headergreeting2");
			divPortal.SetText(this.Server.HtmlEncode(portalName));

			DivTag divGreeting = new DivTag("", "headergreeting1");
			string visitor = this.bIsExternalAdmin ? "" : Convert.ToString(this.Session["loginUserID"]);
			divGreeting.SetText(this.Server.HtmlEncode(this.m_StrResMgr.GetString(-1, "GEN_GREETING_CURR_USER") + " " + visitor));

			HtmlTag logout = new HtmlTag("a");
			logout.AddAttribute("id", "logout");
			logout.AddAttribute("href", this.bIsExternalAdmin ? "Default.aspx" : "../Default.aspx");
			logout.SetText(this.Server.HtmlEncode(this.m_StrResMgr.GetString(-1, "GEN_LOGOUT_LABEL")));
			divGreeting.InsertTag(logout);

			divH.InsertTag(divSectionTitle);
			divH.InsertTag(divPortal);
			divH.InsertTag(divGreeting);
			divH.InsertTag(this.ConstructHelpMenu("helpmenu0", "ddmenulist"));
			return divH.Code;
		}
	}
}

namespace Valraria.External.Content
{
	public partial class Wait
	{
		private Valraria.Administrator.StrResourceMgr m_StrMgr;
	}
}
