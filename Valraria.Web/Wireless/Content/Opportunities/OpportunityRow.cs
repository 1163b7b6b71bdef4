/*
 * Wraps an opportunity entry for display; the constructor ignores the entry and only creates an
 * empty Link held in entryLink.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.MobileControls;
using Valraria.Data;
using Valraria.Wireless.Content;
using Valraria.Wireless.DetailsOutput;

namespace Valraria.Wireless.Content.Opportunities
{
    public class OpportunityRow
    {
        public Link entryLink;

        public OpportunityRow(Opportunity entry)
        {
            entryLink = new Link();
        }
    }
}
