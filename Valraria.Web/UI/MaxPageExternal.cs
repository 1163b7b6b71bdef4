using System;
using System.Collections;
using System.Web.UI;

namespace Valraria.Web.UI
{
	/// <summary>A user control of the portals' pages: the header and the menu panels report whether a postback was theirs.</summary>
	public partial class MaxControl : UserControl
	{
		public bool PanelPostBackResult;
	}

	/// <summary>A drop-down menu of a page's header: its caption, icon and whether it is offered.</summary>
	public class TopMenu
	{
		public string Text;
		public string iconSrc;
		public bool Enabled = true;

		public TopMenu(string text, string iconSrc)
		{
			Text = text ?? "";
			this.iconSrc = iconSrc;
		}
	}

	public partial class MaxPage
	{
		private ArrayList topMenus;

		/// <summary>The page's header menus, in the order they were added; null when the page has none.</summary>
		public ArrayList TopMenus { get { return topMenus; } }

		public void AddMenu(TopMenu menu)
		{
			if (topMenus == null) topMenus = new ArrayList();
			topMenus.Add(menu);
		}
	}

	/// <summary>
	/// The base of the customer portal's content pages: the session's string table (read by each
	/// page in OnInit) and the name of the page's section, shown as the page title.
	/// </summary>
	public class MaxPageExternal : Valraria.External.MaxData
	{
		protected Valraria.Administrator.StrResourceMgr m_StrMgr;
	}
}
