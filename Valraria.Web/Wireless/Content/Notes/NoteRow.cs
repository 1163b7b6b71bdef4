/*
 * Keeps one mobile Link per note row; the constructor creates a new Link and sets nothing on it.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using Valraria;
using Valraria.Data;

namespace Valraria.Wireless.Content.Notes
{
    public class NoteRow
    {
        public Link entryLink;

        public NoteRow(Valraria.Data.Note entry)
        {
            entryLink = new Link();
        }
    }
}
