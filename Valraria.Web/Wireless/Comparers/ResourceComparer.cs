/*
 * Sorts AppMember items into ascending display-name order with invariant-culture comparison,
 * through the non-generic IComparer interface.
 */
using System.Collections;
using System.Web;
using System.Web.UI.MobileControls;
using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.Wireless.Comparers
{
    /// <summary>
    /// Summary description for ResourceComparer
    /// </summary>
    public class ResourceComparer : System.Collections.IComparer
    {


        #region IComparer Members

        public int Compare(object x, object y)
        {

            // Both arguments must be AppMember instances; anything else makes the cast throw
            // InvalidCastException.
            AppMember a = (AppMember)x;
            AppMember b = (AppMember)y;

            return Comparer.DefaultInvariant.Compare(a.DisplayName, b.DisplayName);
        }

        #endregion
    }
}
