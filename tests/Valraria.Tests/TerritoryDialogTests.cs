/*
 * Runs the territory properties dialog outside a web server by building its controls and request
 * with reflection. Each dialog's controls are created by hand, a request and session are opened
 * through EmployeeRequest, and the page gets the current context. The interface strings are set
 * before Page_Load, and the button handler is then called directly. One test opens two dialogs one
 * after another in a single session and checks the territories they create. The other clears the
 * session and checks that Page_Load registers the expired-session script.
 */
using System;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Employee.Dialogs.Territory;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>The territory dialog that the address book's "Territory management" opens, one after another in a session.</summary>
	[Collection("data folder")]
	public class TerritoryDialogTests : SalesAddressBook
	{
		private static void Call(object page, string method)
		{
			// Invokes a non-public event handler by name with a null sender and empty event
			// arguments, the way the page would call it.
			page.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
		}

		[Fact]
		public void EachDialogAddsANewTerritoryManagedByTheUser()
		{
			object kept = null;
			foreach (string name in new[] { "North", "South" })
			{
				TerritoryProperties dlg = new TerritoryProperties();
				// Control fields are null because no markup is parsed, so every concrete control
				// type with a parameterless constructor gets a fresh instance.
				foreach (FieldInfo f in typeof(TerritoryProperties).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
					if (typeof(Control).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
						f.SetValue(dlg, Activator.CreateInstance(f.FieldType));
				HttpSessionState session = EmployeeRequest.Open(dlg, "Dialogs/Territory/TerritoryProperties.aspx", master, login, false);
				session["PortalRootName"] = "Employee";
				session["CurrentAddressBookKey"] = new GlobalAccess().ReadAddressBookList()[0].Key;
				// From the second dialog on, whatever the previous dialog left under this key is
				// carried into the new session.
				if (kept != null) session["currentTerritoryForEditing"] = kept;
				// Points the page's private context, request and response fields at the current
				// request, so that Page_Load reads the session set up above.
				foreach (FieldInfo f in typeof(Page).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
					if (f.FieldType == typeof(HttpContext)) f.SetValue(dlg, HttpContext.Current);
					else if (f.FieldType == typeof(HttpRequest)) f.SetValue(dlg, HttpContext.Current.Request);
					else if (f.FieldType == typeof(HttpResponse)) f.SetValue(dlg, HttpContext.Current.Response);
				// the preference that the Employee login gives every user
				Valraria.Employee.Preferences preferences = new Valraria.Employee.Preferences(dlg);
				preferences.Load(master, login, null, false);
				preferences.SetSetting("SearchAllMulti", "No");
				// SetInterfaceStrings has to run before Page_Load, as it does in the test below.
				typeof(TerritoryProperties).GetMethod("SetInterfaceStrings", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, null);
				Call(dlg, "Page_Load");
				((TextBox)typeof(TerritoryProperties).GetField("txtTerritoryName", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(dlg)).Text = name;
				Call(dlg, "OkButton_Click");
				// Whatever OK leaves under this key is what the next dialog will see.
				kept = session["currentTerritoryForEditing"];
			}

			// A null here shows that OK leaves nothing under edit, so each dialog adds a territory
			// instead of editing the previous one.
			Assert.Null(kept);
			TerritoryList territories = master.CreateTerritoryAccess(login).ReadList("");
			Assert.Equal(2, territories.Count);
			// Both territories must be managed by the logged-in user.
			foreach (Territory t in territories) Assert.Equal(master.CreateUserAccess(login).ReadLoggedInUser().Key, t.AccountManager.Value);
		}

		[Fact]
		public void TheDialogOpenedAfterTheSessionExpiredClosesItself()
		{
			TerritoryProperties dlg = new TerritoryProperties();
			foreach (FieldInfo f in typeof(TerritoryProperties).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
				if (typeof(Control).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
					f.SetValue(dlg, Activator.CreateInstance(f.FieldType));
			// a new session: none of the login's values are in it
			HttpSessionState session = EmployeeRequest.Open(dlg, "Dialogs/Territory/TerritoryProperties.aspx", master, login, true);
			// The session is emptied, so Page_Load finds none of the values that a login puts
			// there.
			session.Clear();
			typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, new object[] { HttpContext.Current });
			typeof(TerritoryProperties).GetMethod("SetInterfaceStrings", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, null);
			Call(dlg, "Page_Load");
			Assert.True(dlg.ClientScript.IsStartupScriptRegistered("SessionExpired"));
		}
	}
}
