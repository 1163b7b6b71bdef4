// Part of the stand-in for the ASP.NET mobile controls: the writer a mobile page renders with. It
// writes a control's layout (alignment, wrapping, colours, font) around its contents.
using System.Collections;
using System.Drawing;
using System.IO;

namespace System.Web.UI.MobileControls.Adapters
{
	public class HtmlMobileTextWriter : HtmlTextWriter
	{
		private readonly Stack layouts = new Stack();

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

		public void EnterLayout(Style style)
		{
			EnterLayout(style, true);
		}

		/// <summary>Opens the layout of a control: a block when it is aligned or kept from wrapping and ends its line.</summary>
		public void EnterLayout(Style style, bool breakAfter)
		{
			bool block = breakAfter && (style.Alignment != Alignment.NotSet || style.Wrapping == Wrapping.NoWrap);
			layouts.Push(block);
			if (block)
			{
				WriteBeginTag("div");
				if (style.Alignment != Alignment.NotSet)
					WriteAttribute("align", style.Alignment.ToString().ToLowerInvariant());
				if (style.Wrapping == Wrapping.NoWrap)
					WriteAttribute("style", "white-space:nowrap");
				Write(HtmlTextWriter.TagRightChar);
			}
			if (!style.ForeColor.IsEmpty || !style.BackColor.IsEmpty)
			{
				WriteBeginTag("span");
				WriteAttribute("style", (style.ForeColor.IsEmpty ? "" : "color:" + ColorTranslator.ToHtml(style.ForeColor) + ";")
					+ (style.BackColor.IsEmpty ? "" : "background-color:" + ColorTranslator.ToHtml(style.BackColor)));
				Write(HtmlTextWriter.TagRightChar);
			}
			if (style.Font.Bold == BooleanOption.True) Write("<b>");
			if (style.Font.Italic == BooleanOption.True) Write("<i>");
			if (style.Font.Size == FontSize.Large) Write("<big>");
			if (style.Font.Size == FontSize.Small) Write("<small>");
		}

		/// <summary>Closes what EnterLayout opened and ends the line when breakAfter is set.</summary>
		public void ExitLayout(Style style, bool breakAfter)
		{
			if (style.Font.Size == FontSize.Small) Write("</small>");
			if (style.Font.Size == FontSize.Large) Write("</big>");
			if (style.Font.Italic == BooleanOption.True) Write("</i>");
			if (style.Font.Bold == BooleanOption.True) Write("</b>");
			if (!style.ForeColor.IsEmpty || !style.BackColor.IsEmpty)
				WriteEndTag("span");
			bool block = layouts.Count > 0 && (bool)layouts.Pop();
			if (block)
				WriteEndTag("div");
			else if (breakAfter)
				WriteBreak();
			WriteLine();
		}

		public void ExitLayout(Style style)
		{
			ExitLayout(style, true);
		}
	}
}
