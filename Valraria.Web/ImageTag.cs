using System;

namespace Valraria.Web
{
	/// <summary>The portals' img element (Valraria.Administrator.ImageTag) under the name the External portal uses.</summary>
	public class ImageTag : Valraria.Administrator.ImageTag
	{
		public ImageTag(string src) : base(src) { }
		public ImageTag(string src, string onClick) : base(src, onClick) { }
	}
}
