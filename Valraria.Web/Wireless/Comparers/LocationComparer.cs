/*
 * Orders AppMember items by display name with invariant-culture comparison, for sorts that take a
 * non-generic IComparer.
 */
using System.Collections;
using System.Web;
using System.Web.UI.MobileControls;
using Valraria.Data;
using Valraria.Administrator;
    
namespace Valraria.Wireless.Comparers
{
    /// <summary>
    /// Summary description for LocationComparer
    /// </summary>
    public class LocationComparer : System.Collections.IComparer
    {


        #region IComparer Members

        public int Compare(object x, object y)
        {

            // Any item that is not an AppMember makes these casts throw InvalidCastException.
            AppMember a = (AppMember)x;
            AppMember b = (AppMember)y;

            return Comparer.DefaultInvariant.Compare(a.DisplayName, b.DisplayName);
        }

        #endregion
    }
}
