/*
 * Orders favorite lists by display name with invariant-culture comparison; the object overload
 * required by IComparer casts both arguments and forwards them to the typed overload.
 */
using System.Collections;
using System.Web;
using System.Web.UI.MobileControls;
using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.Wireless.Comparers
{
	/// <summary>
	/// Summary description for FavoriteListComparer
	/// </summary>
	public class FavoriteListComparer : System.Collections.IComparer
	{
		#region IComparer Members
		public int Compare(object x, object y)
		{
			return Compare((FavoriteList)x, (FavoriteList)y);
		}

		public int Compare(FavoriteList x, FavoriteList y)
		{
			return Comparer.DefaultInvariant.Compare(x.DisplayName, y.DisplayName);
		}

		#endregion //IComparer Members

	}
}
