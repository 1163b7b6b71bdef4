/*
 * Orders UdfSetup objects by the Value of their Name, comparing culture-invariantly, for
 * non-generic sorting.
 */
using System.Collections;
using System.Web.UI.WebControls;
using Valraria.Data;

namespace Valraria.Administrator.Comparers
{
    /// <summary>
    /// Compares user-defined field setups by name.
    /// </summary>
    public class UdfSetupComparer : IComparer
    {
        #region IComparer Members
        public int Compare(object x, object y)
        {
            UdfSetup A = (UdfSetup)x;
            UdfSetup B = (UdfSetup)y;
            // Both setups need a non-null Name, or this line throws a NullReferenceException.
            return Comparer.DefaultInvariant.Compare(A.Name.Value, B.Name.Value);
        }
        #endregion
    }
}
