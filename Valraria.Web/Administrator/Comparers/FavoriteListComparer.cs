/*
 * Orders FavoriteList objects by DisplayName with culture-invariant string comparison. The object
 * overload casts its arguments and hands them to the typed overload.
 */
using Valraria.Data;
using System.Collections;

namespace Valraria.Administrator.Comparers {

/// <summary>	
/// Compares favorite lists by display name.
/// </summary>
public class FavoriteListComparer : IComparer  {

    /// <summary>
    /// The casts throw InvalidCastException if either argument is not a FavoriteList.
    /// </summary>
    public int Compare(object x, object y)
    {
        return Compare((FavoriteList)x, (FavoriteList)y);
    }
    public int Compare(FavoriteList x, FavoriteList y)
    {
        return Comparer.DefaultInvariant.Compare(
            x.DisplayName, y.DisplayName);
    }
}

}
