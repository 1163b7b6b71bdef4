/*
 * Orders Team objects by Type or by Name, chosen by the public SortField string and the Direction
 * field. Both fields must be set before the comparer is passed to a sort.
 */
using System;
using System.Collections;
using System.Web.UI.WebControls;
using Valraria.Data;

namespace Valraria.Administrator.Comparers
{
	/// <summary>
	/// Compares teams by type or name in the given direction.
	/// </summary>
	public class TeamComparer : IComparer
	{
        public string SortField;
        public SortDirection Direction;

        #region IComparer Members

        public int Compare(object x, object y)
        {
            Team tx = (Team)x;
            Team ty = (Team)y;
            // Field names are matched without regard to case, so "classtype" selects this branch.
            if( SortField.ToUpper() == "ClassType".ToUpper() )
            {
                if( Direction == SortDirection.Ascending )
                    return tx.Type.CompareTo( ty.Type );
                else
                    return ty.Type.CompareTo( tx.Type );
            }

            if( SortField.ToUpper() == "Name".ToUpper() )
            {
                if( Direction == SortDirection.Ascending )
                    return tx.Name.Value.CompareTo( ty.Name.Value );
                else
                    return ty.Name.Value.CompareTo( tx.Name.Value );
            }

            // An unrecognised SortField makes every pair equal. An unstable sort may then leave
            // the teams in any order.
            return 0;
        }

        #endregion
	}
}
