using System.Web.UI;

namespace Valraria.Web.UI
{
	/// <summary>
	/// The base of the portals' page-frame user controls (the Employee header): a user control that
	/// carries whether one of the menu panels it hosts handled a postback.
	/// </summary>
	public class MaxControl : UserControl
	{
		/// <summary>True when a hosted panel's postback handler ran and succeeded.</summary>
		public bool PanelPostBackResult;
	}
}
