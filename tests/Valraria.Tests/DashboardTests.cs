/*
 * Checks the dashboard generator against a new address book in a data folder of its own. Each test
 * first creates the Sales address book and MASTER's login digest. It then calls GetDashboardPage
 * with that digest before any other generator call, because the later calls take no credential and
 * work on the login that the page call made. Saved dashboards and metrics are read back through
 * the same generator. Metric values are checked in the "id=value;" form that GetMetricValue
 * returns. The last test checks that the two encryptors used by the dashboard links read back each
 * other's output.
 */
using System;
using System.Collections.Generic;
using BrileDor;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>
	/// Tests in the "data folder" collection never run in parallel with each other, because each
	/// one points the process's data-folder environment variable at its own folder.
	/// </summary>
	[Collection("data folder")]
	public class DashboardTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so each test gets a new empty folder, and
		/// Dispose deletes it.
		/// </summary>
		private readonly DataFolder folder = new DataFolder();
		public void Dispose() { folder.Dispose(); }

		private const int LoginPageType = 1;

		/// <summary>
		/// Creates the Sales address book with MASTER as its master user, logs MASTER in, and
		/// returns that login passed through AnalyzeString, which GetDashboardPage takes as the
		/// credential. The loop returns on the first listed address book and throws only when the
		/// list is empty.
		/// </summary>
		private static string Digest()
		{
			AddressBookMaster.InitializeAddressBook("sales.db", "Sales", "sales.db", null, AddressBookMaster.MasterUserId, "SECRET", false);
			foreach (AddressBook ab in new GlobalAccess().ReadAddressBookList())
			{
				AddressBookMaster master = new AddressBookMaster(ab.Key);
				return master.AnalyzeString(master.Login("MASTER", "SECRET"));
			}
			throw new Exception("not listed");
		}

		[Fact]
		public void SavedDashboardsAreListedFromTheAddressBook()
		{
			string credential = Digest();
			MaxDashboards generator = new MaxDashboards();
			DashboardProperties shown = new DashboardProperties();
			// The page call logs MASTER in with the digest. Before anything is saved, the list of
			// dashboards is empty.
			generator.GetDashboardPage(LoginPageType, "sales", "MASTER", credential, "", "", ref shown);
			Assert.Empty(generator.GetListOfDashboards(LoginPageType, "sales", "MASTER"));

			DashboardProperties saved = new DashboardProperties();
			saved.Owner = "";
			// SaveDashboard fills saved.Dashboard_ID through the ref parameter, and the asserts
			// below compare the list against that ID.
			Assert.True(generator.SaveDashboard(LoginPageType, "sales", "MASTER", "Sales Overview", ref saved));

			// The page is drawn again after saving. The list then holds the one saved dashboard as
			// (ID, name), and that dashboard is also the current one.
			shown = new DashboardProperties();
			generator.GetDashboardPage(LoginPageType, "sales", "MASTER", credential, "", "", ref shown);
			List<KeyValuePair<string, string>> list = generator.GetListOfDashboards(LoginPageType, "sales", "MASTER");
			Assert.Equal(new KeyValuePair<string, string>(saved.Dashboard_ID, "Sales Overview"), Assert.Single(list));
			Assert.Equal(saved.Dashboard_ID, generator.GetCurrentDashboardID(LoginPageType, "sales", "MASTER"));
		}

		[Fact]
		public void WirelessListsOnlyTheDashboardsAvailableForIt()
		{
			const int MobilePageType = 2;
			string credential = Digest();
			MaxDashboards generator = new MaxDashboards();
			DashboardProperties shown = new DashboardProperties();
			generator.GetDashboardPage(MobilePageType, "sales", "MASTER", credential, "", "", ref shown);
			foreach (string name in new[] { "On the road", "Office only" })
			{
				DashboardProperties saved = new DashboardProperties();
				saved.Owner = "";
				// Only the first of the two names is marked available for wireless, so the list
				// for the mobile page type holds that one alone.
				saved.AvailableForWireless = name == "On the road";
				Assert.True(generator.SaveDashboard(MobilePageType, "sales", "MASTER", name, ref saved));
			}
			generator.GetDashboardPage(MobilePageType, "sales", "MASTER", credential, "", "", ref shown);
			Assert.Equal("On the road", Assert.Single(generator.GetListOfDashboards(MobilePageType, "sales", "MASTER")).Value);
		}

		[Fact]
		public void SqlMetricValueIsCountedOnTheAddressBook()
		{
			string credential = Digest();
			MaxDashboards generator = new MaxDashboards();
			DashboardProperties shown = new DashboardProperties();
			generator.GetDashboardPage(LoginPageType, "sales", "MASTER", credential, "", "", ref shown);

			MetricProperties metric = new MetricProperties();
			metric.IndicatorTitle = "Users";
			metric.Owner = "";
			metric.KIND_SQL_STATEMENT = "SELECT COUNT(*) FROM MxObjects WHERE Type = 'User'";
			Assert.True(generator.SaveMetric(LoginPageType, "sales", "MASTER", metric));

			Assert.Equal("Users", generator.GetMetric(LoginPageType, "sales", "MASTER", metric.MetricID).IndicatorTitle);
			// GetMetricValue answers as "<MetricID>=<value>;". Here the value is the count 1 that
			// the new address book gives for the statement.
			Assert.Equal(metric.MetricID + "=1;", generator.GetMetricValue(LoginPageType, "sales", "MASTER", metric.MetricID, (int)MaxDashboards.INDICATORTYPE.BAR_CHART));
		}

		[Fact]
		public void SqlMetricOfSeveralLinesIsReadBackWhole()
		{
			string credential = Digest();
			MaxDashboards generator = new MaxDashboards();
			DashboardProperties shown = new DashboardProperties();
			generator.GetDashboardPage(LoginPageType, "sales", "MASTER", credential, "", "", ref shown);

			MetricProperties metric = new MetricProperties();
			metric.IndicatorTitle = "Users";
			metric.Owner = "";
			// The statement spans CRLF-separated lines. GetMetric must return it unchanged, and it
			// must still evaluate to the same count.
			metric.KIND_SQL_STATEMENT = "SELECT COUNT(*)\r\nFROM MxObjects\r\nWHERE Type = 'User'";
			Assert.True(generator.SaveMetric(LoginPageType, "sales", "MASTER", metric));

			Assert.Equal(metric.KIND_SQL_STATEMENT, generator.GetMetric(LoginPageType, "sales", "MASTER", metric.MetricID).KIND_SQL_STATEMENT);
			Assert.Equal(metric.MetricID + "=1;", generator.GetMetricValue(LoginPageType, "sales", "MASTER", metric.MetricID, (int)MaxDashboards.INDICATORTYPE.BAR_CHART));
		}

		/// <summary>The metric's value as the dashboard draws it, after the login of MASTER has shown a dashboard page.</summary>
		private static string SearchMetricValue(string credential, MetricProperties metric)
		{
			MaxDashboards generator = new MaxDashboards();
			DashboardProperties shown = new DashboardProperties();
			generator.GetDashboardPage(LoginPageType, "sales", "MASTER", credential, "", "", ref shown);
			// Only the title, the owner and the search flag are set here; the caller's search
			// criteria are kept as given. SaveMetric fills MetricID, which the value call below
			// needs.
			metric.IndicatorTitle = "Metric";
			metric.Owner = "";
			metric.IsSearchMetric = true;
			Assert.True(generator.SaveMetric(LoginPageType, "sales", "MASTER", metric));
			// Callers check only the "=value;" ending, because the start of the answer is the new
			// metric's ID.
			return generator.GetMetricValue(LoginPageType, "sales", "MASTER", metric.MetricID, (int)MaxDashboards.INDICATORTYPE.NUMERIC_LED);
		}

		private static AddressBookMaster Sales(out string login, out string masterKey)
		{
			// Takes the first listed address book, which is the one Digest created, so Digest must
			// run before this.
			AddressBookMaster master = new AddressBookMaster(new GlobalAccess().ReadAddressBookList()[0].Key);
			login = master.Login("MASTER", "SECRET");
			// masterKey is the logged-in user's key; the tests use it as the owner of the records
			// they insert.
			masterKey = master.CreateUserAccess(login).GetLoggedInUser(login).Key;
			return master;
		}

		[Fact]
		public void ActivitiesMetricCountsTheCurrentUsersAppointmentsAndTasks()
		{
			string credential = Digest();
			string login, me;
			AddressBookMaster master = Sales(out login, out me);
			// Two tasks dated today, one owned by the current user and one by another owner key.
			// After them comes an appointment of the current user dated a year ago.
			foreach (string owner in new[] { me, "User-ANN" })
			{
				Task t = new Task();
				t.Text.Value = "Call Acme";
				t.Owner.Value = owner;
				t.DateTime.Value = DateTime.Today.ToString("yyyy-MM-dd 10:00:00");
				master.CreateTaskAccess(login).Insert(t);
			}
			Appointment a = new Appointment();
			a.Text.Value = "Meet Acme";
			a.OwnerId.Value = me;
			a.DateTime.Value = DateTime.Today.AddYears(-1).ToString("yyyy-MM-dd 14:00:00");
			a.EndDateTime.Value = DateTime.Today.AddYears(-1).ToString("yyyy-MM-dd 15:00:00");
			master.CreateAppointmentAccess(login).Insert(a);

			// Current user, appointments and tasks: his task today plus his year-old appointment
			// gives 2. The other owner's task is not counted.
			MetricProperties metric = new MetricProperties { RecordsToSearch = "ACTIVITIES", Activities = "appointmentsandtasks", User = MxSearchString.UserCurrentCode };
			Assert.EndsWith("=2;", SearchMetricValue(credential, metric));
			// Tasks only: the current user's single task gives 1.
			metric = new MetricProperties { RecordsToSearch = "ACTIVITIES", Activities = "tasks", User = MxSearchString.UserCurrentCode };
			Assert.EndsWith("=1;", SearchMetricValue(credential, metric));
			// Restricted to this month, the year-old appointment drops out, so only today's task
			// is counted: 1.
			metric = new MetricProperties { RecordsToSearch = "ACTIVITIES", Activities = "appointmentsandtasks", User = "MASTER", DateRange = MxSearchString.DateThisMonthCode };
			Assert.EndsWith("=1;", SearchMetricValue(credential, metric));
		}

		[Fact]
		public void QuotaMetricSharesTheUsersQuotaOverTheMonthsOfThePeriod()
		{
			string credential = Digest();
			string login, me;
			AddressBookMaster master = Sales(out login, out me);
			// The same yearly quota of 1200 is inserted for this fiscal year and for the previous
			// one.
			foreach (int year in new[] { DateTime.Today.Year, DateTime.Today.Year - 1 })
			{
				Quota q = new Quota();
				q.Name.Value = "Yearly";
				q.FiscalYear.Value = year;
				q.QuotaValue.Value = 1200;
				master.CreateQuotaAccess(login).Insert(q);
			}

			// This month's share of the yearly quota: 1200 spread over 12 months gives 100.
			MetricProperties metric = new MetricProperties { RecordsToSearch = "QUOTA", TeamTerritoryLeader = "LEAD", TeamTerritoryLeaderID = MxSearchString.UserCurrentCode, DateRange = MxSearchString.DateThisMonthCode, Function = "SUM", PrimaryField = "QuotaValue" };
			Assert.EndsWith("=100;", SearchMetricValue(credential, metric));
			// The current fiscal year takes only this year's quota, so the result is 1200, not the
			// 2400 of both years.
			metric = new MetricProperties { RecordsToSearch = "QUOTA", TeamTerritoryLeader = "LEAD", TeamTerritoryLeaderID = "MASTER", DateRange = MxSearchString.DateCurrentFiscalYearCode, Function = "SUM", PrimaryField = "QuotaValue" };
			Assert.EndsWith("=1200;", SearchMetricValue(credential, metric));
			// A leader who has no quota sums to 0.
			metric = new MetricProperties { RecordsToSearch = "QUOTA", TeamTerritoryLeader = "LEAD", TeamTerritoryLeaderID = "ANN", DateRange = MxSearchString.DateCurrentFiscalYearCode, Function = "SUM", PrimaryField = "QuotaValue" };
			Assert.EndsWith("=0;", SearchMetricValue(credential, metric));
		}

		[Fact]
		public void WrongCredentialShowsTheLoginFailure()
		{
			// Only the address book is needed here; the digest is discarded.
			Digest();
			MaxDashboards generator = new MaxDashboards();
			DashboardProperties shown = new DashboardProperties();
			// With a wrong credential the page carries the failure text, and no login is kept for
			// the list call that follows.
			string page = generator.GetDashboardPage(LoginPageType, "sales", "MASTER", "WRONG", "", "", ref shown);
			Assert.Contains("Invalid User ID or password.", page);
			Assert.Empty(generator.GetListOfDashboards(LoginPageType, "sales", "MASTER"));
		}

		[Fact]
		public void TheDashboardLinksLoginReadsBackANonLatinUserAndPassword()
		{
			// the dashboards' generator writes the login of its mobile links, the Dashboard's Intro page reads it
			Assert.Equal("Sales|Иван|пароль", Valraria.Dashboard.Encryptor.Decrypt(BrileDor.Encryptor.Encrypt("Sales|Иван|пароль")));
			// Both writers, the BrileDor encryptor and the Dashboard encryptor, must round-trip a
			// login that has non-Latin user and password parts through the Dashboard decryptor.
			Assert.Equal("Sales|Иван|пароль", Valraria.Dashboard.Encryptor.Decrypt(Valraria.Dashboard.Encryptor.Encrypt("Sales|Иван|пароль")));
			// a Latin login is written as before
			Assert.Equal("1C25293A3839141E0318041139252E3F302020", BrileDor.Encryptor.Encrypt("Sales|MASTER|master"));
			Assert.Equal("Sales|MASTER|master", Valraria.Dashboard.Encryptor.Decrypt("1C25293A3839141E0318041139252E3F302020"));
		}
	}
}
