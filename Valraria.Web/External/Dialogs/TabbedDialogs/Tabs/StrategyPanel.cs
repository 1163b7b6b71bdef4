/*
 * Holds four string constants, each a name prefixed with two underscores; the class has no other
 * state or behavior.
 */
namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
    public class StrategyPanel
    {
        public const string Roles = "__Roles";
        public const string Factors = "__Factors";
        public const string Steps = "__Steps";
        public const string Activities = "__Activities";

        public StrategyPanel() { }
    }
}
