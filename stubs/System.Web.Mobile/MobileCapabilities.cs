// Part of the stand-in for the ASP.NET mobile controls: the browser capabilities that pages see as
// Request.Browser, read from the capabilities that the runtime found for the request. The module
// (listed in the application's web.config) puts them in place for every request, as the mobile
// controls' browser configuration does.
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
			// Mono's browser database (of 2009) knows no current browser: one it does not know that names itself Mozilla/5.0, as every current browser does, runs ECMAScript (3.0, as the framework's browser definitions answer for them)
			if (Capabilities != null && "*".Equals(Browser) && HttpContext.Current != null && (HttpContext.Current.Request.UserAgent ?? "").StartsWith("Mozilla/5.0")) Capabilities["ecmascriptversion"] = "3.0";
		}
	}

	public class MobileCapabilitiesModule : IHttpModule
	{
		public void Init(HttpApplication application)
		{
			application.BeginRequest += delegate
			{
				HttpRequest request = application.Context.Request;
				if (!(request.Browser is MobileCapabilities))
					request.Browser = new MobileCapabilities(request.Browser);
			};
		}

		public void Dispose()
		{
		}
	}
}
