/*
 * Holds a mobile Link control created for an address book entry row.
 */
using System.Web;
using System.Web.UI.MobileControls;
using Valraria.Data;

namespace Valraria.Wireless.Content.ABook
{
    public class AbEntryRow
    {
        public Link entryLink;

        public AbEntryRow (AbEntry entry)
        {
            entryLink = new Link ();
        }
    }

}
