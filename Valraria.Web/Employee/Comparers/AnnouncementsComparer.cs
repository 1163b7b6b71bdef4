using System.Collections;
using Valraria.Data;

namespace Valraria.Employee.Comparers
{
	/// <summary>
	/// Create an option comparer to sort by AlternateSortValue but sortByring in reverse
	/// </summary>
	public class AnnouncementsComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			Option xOption=(Option)x;
			Option yOption=(Option)y;

			//Reverse ordering to do descending ordering
			return System.Collections.Comparer.DefaultInvariant.Compare(yOption.AlternateSortValue,xOption.AlternateSortValue);
		}

	}

}
