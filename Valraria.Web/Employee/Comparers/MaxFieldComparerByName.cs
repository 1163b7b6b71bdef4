/*
 * Sorts MaxField objects by Label with the culture-invariant comparer, where a null Label sorts
 * before any non-null one.
 */
using System.Collections;
using Valraria.Data;

namespace Valraria.Employee.Comparers
{
	public class MaxFieldComparerByName: IComparer
	{
		public int Compare(object x, object y)
		{
			return this.Compare( (MaxField) x, (MaxField) y  );
		}

		public int Compare(MaxField x, MaxField y)
		{
			return System.Collections.Comparer.DefaultInvariant.Compare(x.Label,y.Label);
		}
	}
} 
