/*
 * Holds two string options for an opportunity global edit, defaulting to "Add" and "SelectedOnly".
 */
namespace Valraria.Employee.Dialogs.TabbedDialogs.GlobalEdit.Opportunity
{
    public class GlobalEditRules
    {
        public string UDFRule = "Add";

        public string UpdateOptions = "SelectedOnly";
    }
}
