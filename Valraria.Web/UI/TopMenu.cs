using System.Collections;

namespace Valraria.Web.UI
{
	/// <summary>One drop-down menu of a content page's header: its caption and icon.</summary>
	public class TopMenu
	{
		public string Text;
		public string iconSrc;
		public bool Enabled = true;

		public TopMenu(string text, string iconSrc)
		{
			Text = text;
			this.iconSrc = iconSrc;
		}
	}

	public partial class MaxPage
	{
		private ArrayList topMenus;

		/// <summary>The page's header menus in the order added; null while the page has none.</summary>
		public ArrayList TopMenus
		{
			get { return topMenus; }
		}

		public void AddMenu(TopMenu menu)
		{
			if (topMenus == null)
				topMenus = new ArrayList();
			topMenus.Add(menu);
		}
	}
}
