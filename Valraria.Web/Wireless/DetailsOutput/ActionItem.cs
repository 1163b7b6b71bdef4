/*
 * Builds entries for mobile action lists from ActionItemValue strings: a text-only item gets the
 * None value, and the item with no arguments is a separator line.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.MobileControls;

namespace Valraria.Wireless.DetailsOutput
{
    public class ActionItem : MobileListItem
    {
        public ActionItem(string sText) : base(sText, ActionItemValue.None) { }

        public ActionItem() : base(ActionItemValue.Separator, ActionItemValue.None) { }

        public ActionItem(string sText, string sValue) : base(sText, sValue) { }

        public ActionItem(string sText, string sValue, bool Indented) : base(sText, sValue)
        {
            if (Indented)
            {
                // Only the displayed text gets the prefix, so with sText "Edit" the text becomes
                // six non-breaking spaces plus "Edit" while the value stays sValue.
                this.Text = ActionItemValue.Indent + sText;
            }
        }
    }
}
