using System.Collections;
using Valraria.Web;
using Valraria.Data;
using System.Web.UI.WebControls;
using System.Web.UI;


namespace Valraria.External.Dialogs
{
    public class UdfComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            MaxField ax = (MaxField)x;
            MaxField ay = (MaxField)y;

            
            // If neither field has a sort index, both are compared by label; a field without
            // one sorts after any field that has one.
            if (ax.SortIndex.Length == 0 && ay.SortIndex.Length == 0)
            {
                return Comparer.DefaultInvariant.Compare(ax.Label, ay.Label);
            }
            else if (ax.SortIndex.Length == 0)
            {
                return 1;
            }
            else if (ay.SortIndex.Length == 0)
            {
                return -1;
            }
            else
            {
                // SortIndex is compared as a string, so "10" sorts before "9".
                return Comparer.DefaultInvariant.Compare(ax.SortIndex, ay.SortIndex);
            }
        }
    }
}
