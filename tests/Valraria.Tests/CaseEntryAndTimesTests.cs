using System;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class CaseEntryAndTimesTests : SalesAddressBook
	{
		private Company Acme()
		{
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			return acme;
		}

		[Fact]
		public void ChosenAddressBookRowIsTheKeyANewCaseTakes()
		{
			Company acme = Acme();
			EmployeeRequest.None();
			Valraria.Web.UI.MaxGrid.MaxGrid2DataServerPage server = new Valraria.Web.UI.MaxGrid.MaxGrid2DataServerPage();
			// the address book's row chosen: its page sends it to the grid's data server as the current row
			EmployeeRequest.Open(server, "MaxGrid/Server/MaxGridDataServer.aspx", master, login, query: "gridId=abGrid&pageSize=0&current=" + acme.Key);
			Valraria.Web.UI.MaxGrid.MaxGrid2DataServer.RegisterDataProvider(server, "abGrid", new ABGridDataProvider(master, login, (User)server.Session["loggedInUser"]));
			Assert.Equal("", new Valraria.Web.UI.MaxPageKeyManager(server).GetKey(1));
			// the request, as the page's ProcessRequest hands it on; its Response.End ends the request
			foreach (System.Reflection.FieldInfo f in typeof(System.Web.UI.Page).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
				if (f.FieldType == typeof(System.Web.HttpContext)) f.SetValue(server, System.Web.HttpContext.Current);
				else if (f.FieldType == typeof(System.Web.HttpRequest)) f.SetValue(server, System.Web.HttpContext.Current.Request);
				else if (f.FieldType == typeof(System.Web.HttpResponse)) f.SetValue(server, System.Web.HttpContext.Current.Response);
			try { server.GetType().GetMethod("OnLoad", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(server, new object[] { EventArgs.Empty }); }
			catch (System.Reflection.TargetInvocationException e) when (e.InnerException is System.Threading.ThreadAbortException) { System.Threading.Thread.ResetAbort(); }
			// the key that the new case's and opportunity's dialogs take as their parent
			Assert.Equal(acme.Key, new Valraria.Web.UI.MaxPageKeyManager(server).GetKey(1));
		}

		[Fact]
		public void ResolvedCaseElapsedTimeIsCountedToTheMinuteAndNeverNegative()
		{
			CSCaseAccess access = master.CreateCSCaseAccess(login);
			CSCase atOnce = new CSCase(), later = new CSCase();
			foreach (CSCase c in new[] { atOnce, later })
			{
				c.ParentKey = Acme().Key;
				c.Subject.Value = "Scanner offline";
				c.CreationDate.Value = "2026-01-05 10:00:30";
				access.Insert(c);
			}
			// the case dialog keeps the resolve time to the minute: resolved in the minute of its creation, and 7 minutes on
			atOnce.ResolvedDate.Value = Valraria.Employee.MaxData.ParseStringToMxDateTime("2026-01-05 10:00");
			later.ResolvedDate.Value = Valraria.Employee.MaxData.ParseStringToMxDateTime("2026-01-05 10:07");
			access.Update(atOnce);
			access.Update(later);
			Assert.Equal("00:00:00", access.ReadList(MxSearchString.MakeKEY(atOnce.Key))[0].ElapsedTime.Value);
			CSCase r = access.ReadList(MxSearchString.MakeKEY(later.Key))[0];
			Assert.Equal(new object[] { "00:07:00", 7 }, new object[] { r.ElapsedTime.Value, r.ElapsedMinutes.Value });
		}

		[Fact]
		public void CasePickerParentNameSearchFindsACaseNeverSavedAgain()
		{
			CSCaseAccess access = master.CreateCSCaseAccess(login);
			CSCase c = new CSCase();
			c.ParentKey = Acme().Key;
			c.Subject.Value = "Printer broken";
			access.Insert(c);
			// the case picker's search with only Parent Name filled in ("Acm*", its wildcard made "%")
			Assert.Equal(new[] { c.Key }, Array.ConvertAll(access.ReadList(MxSearchString.MakeLIKE("ParentName", "Acm%"), 0).ToArray(), x => x.Key));
			Assert.Empty(access.ReadList(MxSearchString.MakeLIKE("ParentName", "Globex%"), 0));
		}
	}
}
