/*
 * Orders MaxField objects by their Label with culture-invariant comparison. The object overload
 * casts and delegates to the typed one.
 */
using System.Collections;
using Valraria.Administrator;

	
namespace Valraria.Administrator.Comparers
{
	/// <summary>
	/// Compares fields by label.
	/// </summary>
	public class MaxFieldComparerByName : IComparer 
    {
        public int Compare( object x, object y )
        {
            return Compare((MaxField)x, (MaxField)y);
        }
        public int Compare( MaxField x, MaxField y )
        {
            // Comparer.Compare accepts null, so a field with a null Label sorts before any
            // labelled field.
            return Comparer.DefaultInvariant.Compare(x.Label, y.Label);
        }
	}
}
