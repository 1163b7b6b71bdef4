using System;
using System.Web.SessionState;
using Valraria.Data;

namespace Valraria.Administrator
{
	/// <summary>The multi-user control's grouping preferences (Valraria.Employee.MultiUserControlPreferences) in the Administrator portal.</summary>
	public class MultiUserControlPreferences : Valraria.Employee.MultiUserControlPreferences
	{
		public MultiUserControlPreferences(HttpSessionState session) : base(session) { }
	}
}

namespace Valraria.License
{
	/// <summary>The session values that the licence pages show.</summary>
	public static partial class SessionVars
	{
		/// <summary>The name of the address book that the session is logged in to; empty when not logged in.</summary>
		public static string GetAddressBookName(HttpSessionState session)
		{
			AddressBookMaster master = session["maxAb"] as AddressBookMaster;
			return master == null ? "" : master.GetCurrentAddressBookName();
		}
	}
}
