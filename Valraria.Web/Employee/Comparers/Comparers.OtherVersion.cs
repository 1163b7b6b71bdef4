/*
 * Provides non-generic IComparer sorters for ArrayList-style sorting: list items by Text, MaxField
 * by Label or SortIndex, and UdfDefinition and Option by AlternateSortValue. Each one casts both
 * arguments to its element type, so a list holding another type throws InvalidCastException. The
 * two keys then go to Comparer.DefaultInvariant, which compares strings with the invariant
 * culture, so sort order does not change with the request culture.
 */
using System.Collections;
using System.Web.UI.WebControls;
using Valraria.Data;

namespace Valraria.Employee.Comparers
{
	public class ListitemTextComparer : IComparer
	{
		public ListitemTextComparer()
		{
		}

		public int Compare(object x, object y)
		{
			ListItem firstItem = (ListItem)x;
			ListItem secondItem = (ListItem)y;
			return Comparer.DefaultInvariant.Compare(firstItem.Text, secondItem.Text);
		}
	}

	public class MaxFieldComparerByName : IComparer
	{
		public MaxFieldComparerByName()
		{
		}

		public int Compare(object x, object y)
		{
			// The object overload only casts and forwards, so ArrayList.Sort and typed callers
			// share one rule.
			return Compare((MaxField)x, (MaxField)y);
		}

		public int Compare(MaxField x, MaxField y)
		{
			return Comparer.DefaultInvariant.Compare(x.Label, y.Label);
		}
	}

	public class MaxFieldUDFComparer : IComparer
	{
		public MaxFieldUDFComparer()
		{
		}

		public int Compare(object x, object y)
		{
			MaxField firstField = (MaxField)x;
			MaxField secondField = (MaxField)y;
			return Comparer.DefaultInvariant.Compare(firstField.SortIndex, secondField.SortIndex);
		}
	}

	public class UDFComparer : IComparer
	{
		public UDFComparer()
		{
		}

		public int Compare(object x, object y)
		{
			UdfDefinition firstDefinition = (UdfDefinition)x;
			UdfDefinition secondDefinition = (UdfDefinition)y;
			return Comparer.DefaultInvariant.Compare(firstDefinition.AlternateSortValue, secondDefinition.AlternateSortValue);
		}
	}

	public class UDFItemComparerBySortIndex : IComparer
	{
		public UDFItemComparerBySortIndex()
		{
		}

		public int Compare(object x, object y)
		{
			Option firstOption = (Option)x;
			Option secondOption = (Option)y;
			return Comparer.DefaultInvariant.Compare(firstOption.AlternateSortValue, secondOption.AlternateSortValue);
		}
	}
}
