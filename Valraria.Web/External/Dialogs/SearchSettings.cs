/*
 * Stores four search-dialog settings as positional slots of an ArrayList and reads them back by
 * the same positions.
 */
using System.Web;
using System.Collections;

namespace Valraria.External.Dialogs
{
    public class SearchSettings : ArrayList
    {
        public void SetSettings( int sConditions, object[] sFindMatching, int sModifyCurList, object sLeadConditions )
        {
            this.Clear();
            this.Add( sConditions );
            this.Add( sFindMatching );
            this.Add( sModifyCurList );
            this.Add( sLeadConditions );
        }

        /// <summary>
        /// Reads slots 0 to 3 by position and casts each, so SetSettings must have filled the list
        /// first.
        /// </summary>
        public void GetSettings( ref int sConditions, ref object[] sFindMatching, ref int sModifyCurList, ref object[] sLeadConditions )
        {
            sConditions = ( int )this[ 0 ];
            sFindMatching = ( object[] )this[ 1 ];
            sModifyCurList = ( int )this[ 2 ];
            sLeadConditions = ( object[] )this[ 3 ];
        }
    }
}
