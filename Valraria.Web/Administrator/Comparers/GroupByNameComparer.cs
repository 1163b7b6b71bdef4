/*
 * Orders Group objects by the Value of their Name, comparing culture-invariantly, through the
 * non-generic IComparer interface.
 */
using System.Collections;
using Valraria.Data;

namespace Valraria.Administrator.Comparers
{
	/// <summary>
/// Compares groups by name.
/// </summary>
public class GroupByNameComparer : IComparer 
{
    public int Compare(object x, object y)
    {
        Group first = (Group)x;
        Group second = (Group)y;

        // Both groups need a non-null Name, or this line throws.
        return Comparer.DefaultInvariant.Compare(first.Name.Value, second.Name.Value);
    }
}
}
