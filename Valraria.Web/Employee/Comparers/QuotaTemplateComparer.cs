/*
 * Sorts Quota objects by the ToString form of Name with the culture-invariant comparer; elements
 * of any other type fail the cast.
 */
using System.Collections;
using Valraria.Data;

namespace Valraria.Employee.Comparers
{
	public class QuotaTemplateComparer: IComparer
	{
		public int Compare(object x, object y)
		{
			return this.Compare( (Quota) x, (Quota) y  );
		}

		public int Compare(Quota x, Quota y)
		{
			return System.Collections.Comparer.DefaultInvariant.Compare(x.Name.ToString(),y.Name.ToString());
		}
	}
}
