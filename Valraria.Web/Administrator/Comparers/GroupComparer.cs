/*
 * Orders Group objects by name, ascending or descending, as set by the public SortField and
 * Direction fields before sorting. The names are compared with string.CompareTo, which uses the
 * current culture.
 */
using System;
using System.Collections;
using System.Web.UI.WebControls;
using Valraria.Data;

namespace Valraria.Administrator.Comparers
{
	/// <summary>
	/// Compares groups by name in the given direction.
	/// </summary>
	public class GroupComparer : IComparer
	{
        public string SortField;
        public SortDirection Direction;
        #region IComparer Members

        public int Compare(object x, object y)
        {
            Group A = (Group)x;
            Group B = (Group)y;

            // SortField must be set before sorting, or ToUpper throws. "name" and "NAME" both
            // match. Any other field falls through to the same name ordering below.
            if( SortField.ToUpper() == "Name".ToUpper() )
            {
                // Descending order swaps the operands rather than negating the result.
                if( Direction == SortDirection.Ascending )
                    return A.Name.Value.CompareTo(B.Name.Value);
                else
                    return B.Name.Value.CompareTo(A.Name.Value);
            }
            if( Direction == SortDirection.Ascending )
                return A.Name.Value.CompareTo(B.Name.Value);
            else
                return B.Name.Value.CompareTo(A.Name.Value);
        }

        #endregion
	}
}
