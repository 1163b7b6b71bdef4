using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valraria.Web.UI
{
	/// <summary>A link button that shows an image before its text; raises Click and Command on post back.</summary>
	public class ImageLinkButton : LinkButton
	{
		public string ImageUrl
		{
			get { return (string)ViewState["ImageUrl"] ?? ""; }
			set { ViewState["ImageUrl"] = value; }
		}

		/// <summary>A disabled button renders no click script: a browser runs a disabled link's onclick all the same.</summary>
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			if (!IsEnabled) OnClientClick = "";
			base.AddAttributesToRender(writer);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			if (ImageUrl.Length > 0)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Src, ResolveClientUrl(ImageUrl));
				writer.AddAttribute(HtmlTextWriterAttribute.Alt, Text);
				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
			}
			base.RenderContents(writer);
		}
	}
}
