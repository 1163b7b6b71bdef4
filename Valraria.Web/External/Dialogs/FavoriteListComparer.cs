/*
 * Orders FavoriteList objects by DisplayName using culture-invariant comparison; the object
 * overload casts, so other types throw InvalidCastException.
 */
using Valraria.Data;
using System.Collections;

namespace Valraria.External.Dialogs
{
	/// <summary>
	/// Compares favorite lists by their display name.
	/// </summary>
	public class FavoriteListComparer : IComparer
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

		#endregion
	}
}
