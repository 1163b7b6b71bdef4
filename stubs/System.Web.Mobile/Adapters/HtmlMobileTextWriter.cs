// Part of the stand-in for the ASP.NET mobile controls: the writer a mobile page renders with.
using System.IO;

namespace System.Web.UI.MobileControls.Adapters
{
	public class HtmlMobileTextWriter : HtmlTextWriter
	{
		public HtmlMobileTextWriter(TextWriter writer) : base(writer)
		{
		}

		/// <summary>Writes a link; the address and text are encoded.</summary>
		public void RenderLink(string url, string text)
		{
			WriteBeginTag("a");
			WriteAttribute("href", url, true);
			Write(HtmlTextWriter.TagRightChar);
			WriteEncodedText(text ?? "");
			WriteEndTag("a");
		}
	}
}
