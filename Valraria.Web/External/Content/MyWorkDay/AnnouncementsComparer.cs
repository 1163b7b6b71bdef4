using System;
using System.Collections;
using Valraria.Web;
using Valraria.Data;
using Valraria.External;

namespace Valraria.External.Content.MyWorkDay
{
    public class AnnouncementsComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            NewsItem na = (NewsItem)x;
            NewsItem nb = (NewsItem)y;

            // An item whose score cannot be computed keeps this very low value, so it sorts last.
            int xScore = -9999999, yScore = -9999999;
            // Score is importance minus days since release. Importance 10 released 3 days ago
            // scores 7.
            try { xScore = (int)(na.Importance.Value - (DateTime.Now.Subtract(DateTime.Parse(na.ReleaseDate.Value))).TotalDays); }
            catch (Exception){}
            try { yScore = (int)(nb.Importance.Value - (DateTime.Now.Subtract(DateTime.Parse(nb.ReleaseDate.Value))).TotalDays); }
            catch (Exception) { }


            // We are sorting descending, this is why we have y before x (normally we' have x before y if we sorted ascending)
            return Comparer.DefaultInvariant.Compare(yScore, xScore);
        }
    }
}
