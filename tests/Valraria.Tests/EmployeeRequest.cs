using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using Valraria.Data;

namespace Valraria.Tests
{
	/// <summary>A request of the Employee portal (`path` under it) whose session is logged in to the address book, with the page that handles it.</summary>
	internal static class EmployeeRequest
	{
		/// <summary>Leaves no request's context, as a page's constructor must find (a page's field initializer runs before it).</summary>
		internal static bool None()
		{
			HttpContext.Current = null;
			return true;
		}

		/// <summary>Keeps the tests' own settings (App.config) the ones read: once a request's context is made, ASP.NET under Mono reads the settings of a web application, which the tests are not.</summary>
		internal static void KeepTestSettings()
		{
			FieldInfo system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
			if (system != null && system.GetValue(null).GetType().Name != "ClientConfigurationSystem")
				system.SetValue(null, Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
		}

		internal static HttpSessionState Open(Page page, string path, AddressBookMaster master, string login, bool newSession = true, string query = "", string sessionId = "employee")
		{
			// The portal's application path, as ASP.NET's host gives it, for the pages' resolved URLs.
			if (AppDomain.CurrentDomain.GetData(".appVPath") == null)
			{
				AppDomain.CurrentDomain.SetData(".appVPath", "/Employee");
				AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
			}
			HttpContext context = new HttpContext(new HttpRequest(Path.GetFileName(path), "http://localhost/Employee/" + path + (query.Length > 0 ? "?" + query : ""), query), new HttpResponse(new StringWriter()));
			KeepTestSettings();
			SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(sessionId, new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, newSession, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
			page.AppRelativeVirtualPath = "~/" + path;
			context.Handler = page;
			HttpContext.Current = context;
			context.Session["maxAb"] = master;
			context.Session["loginString"] = login;
			context.Session["loggedInUser"] = master.CreateUserAccess(login).ReadLoggedInUser();
			context.Session["StringResourceManager"] = new Valraria.Administrator.StrResourceMgr(Valraria.Administrator.CustomizationModuleType.CompanyManager, null, Resources.Employee.ResourceManager, context);
			return context.Session;
		}
	}
}
