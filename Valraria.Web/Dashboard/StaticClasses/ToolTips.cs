/*
 * Holds tooltip text shared as compile-time string constants.
 */
namespace Valraria.Dashboard.StaticClasses
{
    public class ToolTips
    {
        public const string CancelEditMode = "Cancel Edit mode";
    }
}
