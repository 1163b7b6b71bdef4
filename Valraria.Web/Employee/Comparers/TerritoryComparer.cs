/*
 * Sorts Territory objects in ascending AlternateSortValue.Value order with the culture-invariant
 * comparer, after casting both arguments.
 */
using System.Collections;
using Valraria.Data;

namespace Valraria.Employee.Comparers
{
	public class TerritoryComparer: IComparer
	{
		public int Compare(object x, object y)
		{
			return this.Compare( (Territory) x, (Territory) y  );
		}

		public int Compare(Territory x, Territory y)
		{
			return System.Collections.Comparer.DefaultInvariant.Compare(x.AlternateSortValue.Value,y.AlternateSortValue.Value);
		}
	}

}
