/*
 * Orders tasks chronologically by parsing each task's DateTime string and comparing the resulting
 * ticks, earliest first.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI.MobileControls;
using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.Wireless.Comparers
{
    /// <summary>
    /// Summary description for TaskComparer
    /// </summary>
    public class TaskComparer : System.Collections.IComparer
    {

         #region IComparer Members
        public int Compare(object x, object y)
        {
            return Compare((Valraria.Data.Task)x,(Valraria.Data.Task)y);
        }

        private int Compare(Valraria.Data.Task x, Valraria.Data.Task y)
        {
            // DateTime.Parse uses the current culture, so the stored strings must parse in it; a
            // value that does not parse throws FormatException.
            return Comparer.DefaultInvariant.Compare(DateTime.Parse(x.DateTime.Value).Ticks, DateTime.Parse(y.DateTime.Value).Ticks);
        }

        #endregion IComparer Members

    }
}
