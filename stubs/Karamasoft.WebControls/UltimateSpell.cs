// Stand-in for the third-party Karamasoft UltimateSpell spell-checker control: a plain web control
// with the members that the portals call. It renders a span that the page's script addresses by id.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Karamasoft.WebControls.UltimateSpell
{
	public class UltimateSpell : WebControl
	{
		public UltimateSpell() : base(HtmlTextWriterTag.Span) { }
	}
}
