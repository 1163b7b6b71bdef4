/*
 * An abstract ASP.NET page base that adds no behaviour of its own.
 */
using System.Web.UI;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
    public abstract class Activities : Page
    {
        protected Activities()
        {
        }
    }
}
