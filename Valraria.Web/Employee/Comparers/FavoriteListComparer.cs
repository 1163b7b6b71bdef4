/*
 * Sorts FavoriteList objects by DisplayName with the culture-invariant comparer; the untyped
 * overload casts and forwards to the typed one.
 */
using System.Collections;
using Valraria.Data;

namespace Valraria.Employee.Comparers
{
	public class FavoriteListComparer: IComparer
	{
		public int Compare(object x, object y)
		{
			return this.Compare( (FavoriteList) x, (FavoriteList) y  );
		}

		public int Compare(FavoriteList x, FavoriteList y)
		{
			return System.Collections.Comparer.DefaultInvariant.Compare(x.DisplayName,y.DisplayName);
		}
	}
}
