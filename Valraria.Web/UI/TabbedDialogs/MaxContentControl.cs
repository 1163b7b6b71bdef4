using System.Web.UI;

namespace Valraria.Web.UI
{
	/// <summary>
	/// The base of the tabbed dialogs' tab pages (user controls under Dialogs/TabbedDialogs/Tabs):
	/// a tab page reaches the session and the dialog page through the control's Page.
	/// </summary>
	public partial class MaxContentControl : UserControl
	{
	}
}
