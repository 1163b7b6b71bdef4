/*
 * Wraps a nonempty AbEntryList as an ArrayList of AbEntryRow objects, one per entry in list order,
 * and records whether there was anything to show.
 */
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Data;
using System.Collections.Generic;
using Valraria.Wireless.Collections;
namespace Valraria.Wireless.Content.ABook

{
    /// <summary>
    /// Summary description for SearchResult
    /// </summary>
    public class SearchResult
    {
        private AbEntryList list;
        public ArrayList Rows;
        public bool IsEmpty;
        /// <summary>
        /// When abList has no entries, IsEmpty stays true and both Rows and list stay null, so
        /// callers must check IsEmpty before reading Rows; a null abList throws on Count.
        /// </summary>
        public SearchResult(AbEntryList abList)
        {
            IsEmpty = true;
            if (abList.Count > 0)  // List not empty
            {
                IsEmpty = false;
                Rows = new ArrayList(abList.Count + 1);   // Number of owner column's + Number of results
                list = abList;
                ConvertListToRows();
            }
        }

        private void ConvertListToRows()
        {
            foreach (AbEntry entry in list)
            {
                Rows.Add(new AbEntryRow(entry));
            }
        }
    }
}
