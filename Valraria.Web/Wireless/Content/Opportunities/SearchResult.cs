using System.Collections;
using Valraria.Data;

namespace Valraria.Wireless.Content.Opportunities
{
    /// <summary>
    /// Summary description for SearchResult.
    /// </summary>
    public class SearchResult
    {
        private OpportunityList list;
        public ArrayList        Rows;
        public bool             IsEmpty;

        /// <summary>
        /// Note: If list's count is 0, IsEmpty set to true, otherwise set to false
        /// </summary>
        public SearchResult(OpportunityList oppList)
        {
            IsEmpty = true;
            if (oppList.Count > 0)
            {
                IsEmpty = false;
                // Capacity is one above the count; only one row per opportunity is added.
                Rows = new ArrayList(oppList.Count + 1);
                list = oppList;
                ConvertListToRows();
            }
        }

        private void ConvertListToRows()
        {
            foreach (Opportunity companyContact in list)
            {
                Rows.Add(new OpportunityRow(companyContact));
            }
        }
    }
}
