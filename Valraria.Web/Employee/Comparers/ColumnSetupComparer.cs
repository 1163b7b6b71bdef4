/*
 * Sorts ColumnSetup objects by Name.Value with the culture-invariant comparer; the object overload
 * casts, so other element types throw InvalidCastException.
 */
using System.Collections;
using Valraria.Data;

namespace Valraria.Employee.Comparers
{
	public class ColumnSetupComparer: IComparer
	{
		public int Compare(object x, object y)
		{
			return this.Compare( (ColumnSetup) x, (ColumnSetup) y  );
		}

		public int Compare(ColumnSetup x, ColumnSetup y)
		{
			return System.Collections.Comparer.DefaultInvariant.Compare(x.Name.Value,y.Name.Value);
		}
	}

}
