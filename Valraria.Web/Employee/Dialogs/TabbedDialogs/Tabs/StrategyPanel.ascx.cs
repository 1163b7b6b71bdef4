/*
 * Gathers four string constants under one type so code can refer to the roles, factors, steps and
 * activities keys by name; each value starts with two underscores.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Employee;
using Valraria;
using Valraria.BusinessRule;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
    public class StrategyPanel
    {
        public const string Roles = "__Roles";
        public const string Factors = "__Factors";
        public const string Steps = "__Steps";
        public const string Activities = "__Activities";
    }
}
