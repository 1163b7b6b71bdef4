/*
 * Abstract page base offering only an empty protected constructor.
 */
using System.Web;
using System.Web.Mail;
using System.Web.UI;

using Valraria.Structures;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	public abstract class Activities : Page
	{
		protected Activities()
		{
		}
	}
}
