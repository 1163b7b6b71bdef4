using Valraria.Data;

namespace Valraria.Web.UI
{
	/// <summary>The base of the tabbed dialogs: the session's address book and login (MaxPage's) and its user.</summary>
	public partial class MaxTabbedDialog : MaxPage
	{
	}
}
