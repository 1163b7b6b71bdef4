/*
 * Sorts appointments chronologically for IComparer-based sorting by parsing each appointment's
 * date-time text and comparing tick counts.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.UI.WebControls;

using Valraria.Enums;
using Valraria.External;
using Valraria.Structures;

using DBSys.DATATABLE_DTO;
using Valraria;
using Valraria.Utils;

namespace Valraria.External.Content.MyWorkDay
{
    /// <summary>
    /// Orders appointments by their date and time.
    /// </summary>
    public class ApptComparer : IComparer
    {
        /// <summary>
        /// Both arguments are cast to Appointment, so any other element in the sorted list throws
        /// InvalidCastException.
        /// </summary>
        public int Compare( object x, object y )
        {
            return Compare( ( Valraria.Data.Appointment )x, ( Valraria.Data.Appointment )y );
        }

        int Compare( Valraria.Data.Appointment x, Valraria.Data.Appointment y )
        {
            // Parsing uses the current culture on each call and throws FormatException on
            // unreadable text; 09:00 against 10:30 on the same day gives a negative result.
            return Comparer.DefaultInvariant.Compare( System.DateTime.Parse( x.DateTime.Value ).Ticks, System.DateTime.Parse( y.DateTime.Value ).Ticks );
        }
    }

}
