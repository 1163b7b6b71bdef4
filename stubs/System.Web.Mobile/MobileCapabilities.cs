// Part of the stand-in for the ASP.NET mobile controls: the browser capabilities a mobile page sees
// as Request.Browser, read from the capabilities that the runtime found for the request.
namespace System.Web.Mobile
{
	public class MobileCapabilities : HttpBrowserCapabilities
	{
		public MobileCapabilities()
		{
		}

		public MobileCapabilities(HttpBrowserCapabilities found)
		{
			if (found.Capabilities != null)
				Capabilities = found.Capabilities;
		}
	}
}
