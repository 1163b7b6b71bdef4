using System;
using System.Configuration;
using System.Web;

namespace LoginEStore
{
	/// <summary>
	/// The store login's application class; its app settings (Enabled, RemindEmail*, NewAccountCategories)
	/// come from the application's web.config.
	/// </summary>
	public class Global : System.Web.HttpApplication
	{
		/// <summary>The value of the app setting, or an empty string when it is not set.</summary>
		public static string GetAppSetting(string key)
		{
			string value = ConfigurationManager.AppSettings[key];
			return value == null ? "" : value;
		}
	}
}
