using System;
using System.Collections.Generic;
using BrileDor;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class DashboardTests : IDisposable
	{
		private readonly DataFolder folder = new DataFolder();
		public void Dispose() { folder.Dispose(); }

		private const int LoginPageType = 1;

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
			generator.GetDashboardPage(LoginPageType, "sales", "MASTER", credential, "", "", ref shown);
			Assert.Empty(generator.GetListOfDashboards(LoginPageType, "sales", "MASTER"));

			DashboardProperties saved = new DashboardProperties();
			saved.Owner = "";
			Assert.True(generator.SaveDashboard(LoginPageType, "sales", "MASTER", "Sales Overview", ref saved));

			shown = new DashboardProperties();
			generator.GetDashboardPage(LoginPageType, "sales", "MASTER", credential, "", "", ref shown);
			List<KeyValuePair<string, string>> list = generator.GetListOfDashboards(LoginPageType, "sales", "MASTER");
			Assert.Equal(new KeyValuePair<string, string>(saved.Dashboard_ID, "Sales Overview"), Assert.Single(list));
			Assert.Equal(saved.Dashboard_ID, generator.GetCurrentDashboardID(LoginPageType, "sales", "MASTER"));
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
			Assert.Equal(metric.MetricID + "=1;", generator.GetMetricValue(LoginPageType, "sales", "MASTER", metric.MetricID, (int)MaxDashboards.INDICATORTYPE.BAR_CHART));
		}

		[Fact]
		public void WrongCredentialShowsTheLoginFailure()
		{
			Digest();
			MaxDashboards generator = new MaxDashboards();
			DashboardProperties shown = new DashboardProperties();
			string page = generator.GetDashboardPage(LoginPageType, "sales", "MASTER", "WRONG", "", "", ref shown);
			Assert.Contains("Invalid User ID or password.", page);
			Assert.Empty(generator.GetListOfDashboards(LoginPageType, "sales", "MASTER"));
		}
	}
}
