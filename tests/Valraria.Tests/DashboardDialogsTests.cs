/*
 * Exercises the dashboard layer through a MaxDashboards generator and the dashboard's web pages.
 * The generator saves metrics and dashboards for workspace sales and user MASTER, evaluates metric
 * values and draws indicator images. The pages (indicator properties, wizard, delete, login) run
 * on a request opened by EmployeeRequest: their non-public fields are set to fresh controls and
 * their handlers are invoked through reflection. SaveDashboardWithIndicator and Image form the
 * common path: open the page once, save a counting metric, save a dashboard whose key indicator
 * points at it, then render the page and fetch the indicator's image by its runtime id. Every
 * generator call passes the same page type. Other tests round-trip DashboardProperties through its
 * text form, check sales-team reads and check what the login leaves in the session.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using BrileDor;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>What the dashboard wizard saves (a search metric and its key indicator), drawn by BrileDor as the content page shows it.</summary>
	[Collection("data folder")]
	public class DashboardDialogsTests : SalesAddressBook
	{
		/// <summary>
		/// Derived from the login by the master and passed to GetDashboardPage; xUnit builds a new
		/// instance per test, so each test computes its own.
		/// </summary>
		private readonly string credential;
		/// <summary>
		/// Dashboard page type given to every generator and page call; using one value keeps saved
		/// metrics and dashboards findable by later calls.
		/// </summary>
		private const int PageType = 1;

		public DashboardDialogsTests()
		{
			credential = master.AnalyzeString(login);
		}

		/// <summary>
		/// Saves a search metric counting OPPORTUNITY records, then a dashboard with one visible
		/// key indicator of the given display type, 162 by 100, showing that metric. The dashboard
		/// page is first fetched with no dashboard id, before anything is saved, as the other tests
		/// that save through a fresh generator also do. The metric comes back through out so
		/// callers can read its MetricID. The dashboard is returned as SaveDashboard left it, and
		/// Image uses its Dashboard_ID.
		/// </summary>
		private DashboardProperties SaveDashboardWithIndicator(MaxDashboards generator, int displayType, out MetricProperties metric)
		{
			DashboardProperties shown = new DashboardProperties();
			generator.GetDashboardPage(PageType, "sales", "MASTER", credential, "", "", ref shown);
			metric = new MetricProperties();
			metric.IndicatorTitle = "Opportunities";
			metric.Owner = "";
			metric.IsSearchMetric = true;
			metric.RecordsToSearch = "OPPORTUNITY";
			metric.Function = "RECORD_COUNT";
			Assert.True(generator.SaveMetric(PageType, "sales", "MASTER", metric));
			DashboardProperties dashboard = new DashboardProperties();
			dashboard.Owner = "";
			KeyIndicatorProperties indicator = new KeyIndicatorProperties();
			// MetricID is read only after SaveMetric has succeeded; this id is what links the
			// indicator to the metric.
			indicator.IndicatorID = metric.MetricID;
			indicator.IndicatorTitle = "Opportunities";
			indicator.IndicatorDisplayType = displayType;
			indicator.IndicatorVisible = true;
			indicator.IndicatorWidth = 162;
			indicator.IndicatorHeight = 100;
			dashboard.AddKeyIndicator(indicator);
			Assert.True(generator.SaveDashboard(PageType, "sales", "MASTER", "Sales", ref dashboard));
			return dashboard;
		}

		/// <summary>
		/// Renders the saved dashboard's page and takes the first RuntimeID= value made of hex
		/// digits and hyphens from the HTML. It decodes the image bytes the generator returns for
		/// that id into a Bitmap the caller disposes. With no match the runtime id is the empty
		/// string.
		/// </summary>
		private Bitmap Image(MaxDashboards generator, DashboardProperties dashboard)
		{
			DashboardProperties shown = new DashboardProperties();
			string page = generator.GetDashboardPage(PageType, "sales", "MASTER", credential, dashboard.Dashboard_ID, "", ref shown);
			string runtimeId = Regex.Match(page, "RuntimeID=([0-9a-f-]+)").Groups[1].Value;
			return new Bitmap(new MemoryStream(generator.GetIndicatorImgBytesStream(PageType, "sales", "MASTER", runtimeId)));
		}

		[Fact]
		public void IndicatorOverOpportunitiesFollowsTheData()
		{
			MaxDashboards generator = new MaxDashboards();
			MetricProperties metric;
			SaveDashboardWithIndicator(generator, (int)MaxDashboards.INDICATORTYPE.ANGULAR_GAUGE, out metric);
			// GetMetricValue answers in the form id=value; with no opportunity stored yet the
			// count is 0, and after one is saved below it reads 1.
			Assert.Equal(metric.MetricID + "=0;", generator.GetMetricValue(PageType, "sales", "MASTER", metric.MetricID, (int)MaxDashboards.INDICATORTYPE.ANGULAR_GAUGE));

			Opportunity opportunity = new Opportunity();
			opportunity.Objective.Value = "Fleet renewal";
			// The record goes straight into the workspace's database file, and the next
			// GetMetricValue counts it without the metric being saved again.
			new AbStore(Path.Combine(folder.Path, "sales.db")).Save(opportunity);
			Assert.Equal(metric.MetricID + "=1;", generator.GetMetricValue(PageType, "sales", "MASTER", metric.MetricID, (int)MaxDashboards.INDICATORTYPE.ANGULAR_GAUGE));
		}

		[Fact]
		public void SavedSearchOfAMetricNarrowsItsRecords()
		{
			AbStore store = new AbStore(Path.Combine(folder.Path, "sales.db"));
			foreach (string objective in new[] { "Fleet renewal", "Office move" })
			{
				Opportunity o = new Opportunity();
				o.Objective.Value = objective;
				store.Save(o);
			}
			SearchCatalogAccess catalogs = master.CreateSearchCatalogAccess(login);
			SearchCatalog fleet = new SearchCatalog();
			fleet.Name.Value = "Fleet";
			catalogs.Insert(fleet, new Opportunity().Key);
			// The pattern F% on Objective matches Fleet renewal but not Office move, so the metric
			// narrowed by this search counts 1 of the 2 stored opportunities.
			catalogs.SetSearchString(fleet.Key, MxSearchString.MakeLIKE("Objective", "F%"));

			MaxDashboards generator = new MaxDashboards();
			MetricProperties metric;
			SaveDashboardWithIndicator(generator, (int)MaxDashboards.INDICATORTYPE.ANGULAR_GAUGE, out metric);
			// The metric refers to the saved search by its alternate id rather than its key, and
			// is saved a second time to store that reference.
			metric.SavedSearchToUse = catalogs.ReadSearchCatalogAlternateID(fleet.Key);
			Assert.True(generator.SaveMetric(PageType, "sales", "MASTER", metric));
			Assert.Equal(metric.MetricID + "=1;", generator.GetMetricValue(PageType, "sales", "MASTER", metric.MetricID, (int)MaxDashboards.INDICATORTYPE.ANGULAR_GAUGE));
			// Reading the catalogs filtered to the opportunity record type yields just this one,
			// with its display name taken from Name.
			SearchCatalog listed = (SearchCatalog)Assert.Single(catalogs.ReadList(MxSearchString.MakeKEY(new Opportunity().Key)));
			Assert.Equal(fleet.Key, listed.Key);
			Assert.Equal("Fleet", listed.DisplayName);
		}

		[Fact]
		public void TheIndicatorTypeListShowsTheNumericLedUnderItsOwnName()
		{
			IndicatorProperties page = new IndicatorProperties();
			EmployeeRequest.Open(page, "Dialogs/Properties/IndicatorProperties.aspx", master, login);
			System.Web.UI.WebControls.DropDownList list = new System.Web.UI.WebControls.DropDownList();
			System.Reflection.BindingFlags own = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			// LoadIndicatorTypeDropDownList works on these two fields, so both are set directly
			// before it is invoked.
			typeof(IndicatorProperties).GetField("ddlIndicatorType", own).SetValue(page, list);
			typeof(IndicatorProperties).GetField("m_StrMgr", own).SetValue(page, new Valraria.Administrator.StrResourceMgr(Valraria.Administrator.CustomizationModuleType.Dashboard, null, Resources.Dashboard.ResourceManager, System.Web.HttpContext.Current));
			// The display type is passed as a decimal string; the item with that value is expected
			// to be selected and labelled from the Dashboard resources.
			typeof(IndicatorProperties).GetMethod("LoadIndicatorTypeDropDownList", own).Invoke(page, new object[] { ((int)MaxDashboards.INDICATORTYPE.NUMERIC_LED).ToString() });
			Assert.Equal("Indicator type numeric led", list.SelectedItem.Text);
		}

		[Fact]
		public void ABarChartsMetricWithoutAStoredColourTakesTheDefaultColour()
		{
			MaxDashboards generator = new MaxDashboards();
			DashboardProperties shown = new DashboardProperties();
			generator.GetDashboardPage(PageType, "sales", "MASTER", credential, "", "", ref shown);
			string ids = "";
			foreach (string title in new[] { "Deals", "Calls" })
			{
				// Two SQL metrics are saved and their ids joined with semicolons, e.g. ID1;ID2,
				// the form CompoundIndicators takes for a chart's members.
				MetricProperties metric = new MetricProperties { IndicatorTitle = title, Owner = "", KIND_SQL_STATEMENT = "SELECT 1" };
				Assert.True(generator.SaveMetric(PageType, "sales", "MASTER", metric));
				ids += (ids == "" ? "" : ";") + metric.MetricID;
			}
			// Only one colour is stored for the two metrics, so the first takes #FF0000 and the
			// second has none of its own.
			KeyIndicatorProperties chart = new KeyIndicatorProperties { IndicatorDisplayType = (int)MaxDashboards.INDICATORTYPE.BAR_CHART, CompoundIndicators = ids, CompoundIndicatorValueColors = "#FF0000" };

			IndicatorProperties page = new IndicatorProperties();
			EmployeeRequest.Open(page, "Dialogs/Properties/IndicatorProperties.aspx", master, login);
			System.Reflection.BindingFlags own = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			System.Web.UI.WebControls.ListBox selected = new System.Web.UI.WebControls.ListBox();
			// Each field the metric-list loader reads is set by reflection, taking the place of
			// what the page's own load would fill in.
			typeof(IndicatorProperties).GetField("DsbG", own).SetValue(page, generator);
			typeof(IndicatorProperties).GetField("sDB", own).SetValue(page, "sales");
			typeof(IndicatorProperties).GetField("sUID", own).SetValue(page, "MASTER");
			typeof(IndicatorProperties).GetField("dashboardPageType", own).SetValue(page, PageType);
			typeof(IndicatorProperties).GetField("CurrentUser", own).SetValue(page, master.CreateUserAccess(login).GetLoggedInUser(login));
			typeof(IndicatorProperties).GetField("userAccess", own).SetValue(page, master.CreateUserAccess(login));
			typeof(IndicatorProperties).GetField("SelectedList", own).SetValue(page, selected);
			typeof(IndicatorProperties).GetField("AvailableList", own).SetValue(page, new System.Web.UI.WebControls.ListBox());
			typeof(IndicatorProperties).GetField("btnOk", own).SetValue(page, new System.Web.UI.WebControls.Button());

			typeof(IndicatorProperties).GetMethod("LoadAvailableAndSelectedMetricsList", own).Invoke(page, new object[] { chart, false });

			// Each selected item's value ends with its metric's colour: the stored one for the
			// first, #C0C0C0 for the second.
			Assert.Equal(2, selected.Items.Count);
			Assert.EndsWith("metricColor=#FF0000;", selected.Items[0].Value);
			Assert.EndsWith("metricColor=#C0C0C0;", selected.Items[1].Value);
		}

		[Theory]
		[InlineData(MaxDashboards.INDICATORTYPE.ANGULAR_GAUGE)]
		[InlineData(MaxDashboards.INDICATORTYPE.LINEAR_GAUGE)]
		[InlineData(MaxDashboards.INDICATORTYPE.NUMERIC_GAUGE)]
		[InlineData(MaxDashboards.INDICATORTYPE.NUMERIC_LED)]
		[InlineData(MaxDashboards.INDICATORTYPE.THERMOMETER)]
		[InlineData(MaxDashboards.INDICATORTYPE.COLOR_BAR)]
		public void GaugesAreDrawnAtTheIndicatorsSize(MaxDashboards.INDICATORTYPE type)
		{
			// Each gauge-like display type is drawn, and the image must be at least the 162 by 100
			// the helper gives the indicator.
			MaxDashboards generator = new MaxDashboards();
			MetricProperties metric;
			DashboardProperties dashboard = SaveDashboardWithIndicator(generator, (int)type, out metric);
			using (Bitmap image = Image(generator, dashboard))
				Assert.True(image.Width >= 162 && image.Height >= 100, image.Size.ToString());
		}

		[Fact]
		public void TheDashboardTableLoadsEachIndicatorsImage()
		{
			// ImgGenerator is given the workspace, the user and the base URL its image links start
			// with, before any indicator is added.
			ImgGenerator images = new ImgGenerator();
			images.SetDB("sales");
			images.SetUserID("MASTER");
			images.SetImgBaseRefURL("Image.aspx");
			IndicatorImg gauge = new IndicatorImg();
			gauge.SetRuntimeID("run-1");
			// The indicator's properties come from INI-style text: a [GAUGE1] section with display
			// type and visibility, each line ending in CRLF.
			gauge.LoadIniProperties("[GAUGE1]\r\nIndicatorDisplayType=" + (int)MaxDashboards.INDICATORTYPE.ANGULAR_GAUGE + "\r\nIndicatorVisible=1\r\n");
			images.AddIndicatorImage("D1", "run-1", gauge);

			// The table for dashboard D1 links the image by the base URL plus query parameters
			// naming the dashboard type, workspace, user and the runtime id run-1 given when it
			// was added.
			Assert.Contains("src='Image.aspx?GetIndicatorImg=yes&DashboardType=windowsaccess&Workspace=sales&UserID=MASTER&RuntimeID=run-1'", images.GenerateHTMLPageX("D1"));
		}

		[Fact]
		public void ChartKeepsItsSizeWhenTheDashboardIsReadBack()
		{
			DashboardProperties dashboard = new DashboardProperties();
			// The description spans two lines and the indicator description holds an equals sign;
			// the test asserts that the description and the chart's size survive Write and Read.
			dashboard.Dashboard_Description = "Sales\r\nby stage";
			KeyIndicatorProperties chart = new KeyIndicatorProperties();
			chart.IndicatorID = "CHART12345678";
			chart.IndicatorDescription = "a=b";
			chart.IndicatorDisplayType = (int)MaxDashboards.INDICATORTYPE.BAR_CHART;
			chart.IndicatorWidth = 320;
			chart.IndicatorHeight = 280;
			dashboard.AddKeyIndicator(chart);
			string text = "";
			// Write fills the string passed by ref; Read parses it into a fresh instance, so
			// nothing is carried over from the original object.
			dashboard.Write(ref text);

			DashboardProperties read = new DashboardProperties();
			read.Read(text);
			Assert.Equal(1, read.GetNumberOfKeyIndicators());
			KeyIndicatorProperties readChart = read.GetKeyIndicatorByID("CHART12345678");
			Assert.Equal("Sales\r\nby stage", read.Dashboard_Description);
			Assert.Equal(320, readChart.IndicatorWidth);
			Assert.Equal(280, readChart.IndicatorHeight);
		}

		[Fact]
		public void DeletingAllIndicatorsRemovesAChartAndTheHiddenGaugeOfItsMetric()
		{
			MaxDashboards generator = new MaxDashboards();
			DashboardProperties dashboard = new DashboardProperties();
			dashboard.AddKeyIndicator(new KeyIndicatorProperties { IndicatorID = "CHART1", IndicatorDisplayType = (int)MaxDashboards.INDICATORTYPE.BAR_CHART, CompoundIndicators = "CALLS;DEALS", IndicatorVisible = true });
			dashboard.AddKeyIndicator(new KeyIndicatorProperties { IndicatorID = "CALLS", IndicatorDisplayType = (int)MaxDashboards.INDICATORTYPE.ANGULAR_GAUGE, IndicatorVisible = true });
			// the gauge taken off the dashboard stays, hidden, for the chart
			dashboard.DeleteKeyIndicator(generator, "sales", "MASTER", PageType, "CALLS");

			// After CALLS was taken off it stays hidden for CHART1; deleting all must remove both
			// the chart and that hidden gauge, leaving none.
			dashboard.DeleteAllKeyIndicators(generator, "sales", "MASTER", PageType);
			Assert.Equal(0, dashboard.GetNumberOfKeyIndicators());
		}

		[Fact]
		public void ADashboardThatIsNotDeletedKeepsItsIndicatorAndMetric()
		{
			MaxDashboards generator = new MaxDashboards();
			MetricProperties metric;
			DashboardProperties dashboard = SaveDashboardWithIndicator(generator, (int)MaxDashboards.INDICATORTYPE.ANGULAR_GAUGE, out metric);
			Valraria.Dashboard.Content.Delete page = new Valraria.Dashboard.Content.Delete();
			// The dashboard id is not the one saved above, and the page answers Delete failed; the
			// session entries below are the ones the page reads.
			System.Web.SessionState.HttpSessionState session = EmployeeRequest.Open(page, "Content/delete.aspx", master, login, false, "dashboardID=LibraryItem-DELETEDBEFORE");
			// currentUser is copied from the loggedInUser that Open stored.
			session["currentUser"] = session["loggedInUser"];
			session["stringResourceMgr"] = new Valraria.Administrator.StrResourceMgr(Valraria.Administrator.CustomizationModuleType.Dashboard, null, Resources.Dashboard.ResourceManager, System.Web.HttpContext.Current);
			session["dashboardPageType"] = PageType;
			session["DashboardAssembly"] = generator;
			session["dashboardProperties"] = dashboard;
			// the request and its response, as the page's ProcessRequest hands them on
			foreach (System.Reflection.FieldInfo f in typeof(System.Web.UI.Page).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
				if (f.FieldType == typeof(System.Web.HttpContext)) f.SetValue(page, System.Web.HttpContext.Current);
				else if (f.FieldType == typeof(System.Web.HttpRequest)) f.SetValue(page, System.Web.HttpContext.Current.Request);
				else if (f.FieldType == typeof(System.Web.HttpResponse)) f.SetValue(page, System.Web.HttpContext.Current.Response);

			// Page_Load is non-public and invoked directly rather than through the page life
			// cycle, after the context fields above are in place.
			typeof(Valraria.Dashboard.Content.Delete).GetMethod("Page_Load", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(page, new object[] { page, EventArgs.Empty });

			// The test request's response writer collects what the page writes, here its failure
			// text; the indicator and the metric must both survive.
			Assert.Equal("Delete failed", System.Web.HttpContext.Current.Response.Output.ToString());
			Assert.Equal(1, dashboard.GetNumberOfKeyIndicators());
			Assert.NotNull(generator.GetMetric(PageType, "sales", "MASTER", metric.MetricID));
		}

		[Fact]
		public void AnIndicatorWhoseTitleSaysSettingsIsReadBack()
		{
			DashboardProperties dashboard = new DashboardProperties();
			dashboard.Dashboard_Name = "Support";
			// A title starting with SETTINGS is written, and both the dashboard name and that
			// title must read back unchanged.
			dashboard.AddKeyIndicator(new KeyIndicatorProperties { IndicatorID = "GAUGE1", IndicatorTitle = "SETTINGS CHANGES", IndicatorDisplayType = (int)MaxDashboards.INDICATORTYPE.ANGULAR_GAUGE });
			string text = "";
			dashboard.Write(ref text);

			DashboardProperties read = new DashboardProperties();
			read.Read(text);
			Assert.Equal("Support", read.Dashboard_Name);
			Assert.Equal("SETTINGS CHANGES", read.GetKeyIndicatorByID("GAUGE1").IndicatorTitle);
		}

		[Fact]
		public void SalesTeamsOfTheUserAreTheOnesLedOrJoined()
		{
			SalesTeam north = new SalesTeam(), south = new SalesTeam();
			north.Name.Value = "North";
			south.Name.Value = "South";
			new AbStore(Path.Combine(folder.Path, "sales.db")).Save(north);
			new AbStore(Path.Combine(folder.Path, "sales.db")).Save(south);
			string masterKey = User.GetUserKeyFromId("MASTER"), annKey = User.GetUserKeyFromId("ANN");
			// MASTER leads North and is only a member of South; ANN is a member of North.
			AddMember(north.Key, masterKey, TeamMemberRoles.Leader);
			AddMember(north.Key, annKey, TeamMemberRoles.Member);
			AddMember(south.Key, masterKey, TeamMemberRoles.Member);

			OptionList led = new OptionList(), ledUsers = new OptionList();
			// With false, only teams led by the logged-in user come back, North alone, along with
			// the other users in them: ANN, not MASTER.
			master.CreateQuotaAccess(login).ReadSalesTeamsForLoggedInUser(false, ref led, ref ledUsers);
			Assert.Equal("North", ((Option)Assert.Single(led)).DisplayValue);
			Assert.Equal(annKey, ((Option)Assert.Single(ledUsers)).FieldValue);

			OptionList joined = new OptionList(), joinedUsers = new OptionList();
			// With true, teams joined in any role count too, so both North and South are returned.
			master.CreateQuotaAccess(login).ReadSalesTeamsForLoggedInUser(true, ref joined, ref joinedUsers);
			Assert.Equal(2, joined.Count);
		}

		/// <summary>
		/// Stores one team membership row, linking team, user and role, directly in the workspace's
		/// database file.
		/// </summary>
		private void AddMember(string teamKey, string userKey, TeamMemberRoles role)
		{
			TeamMember member = new TeamMember();
			member.TeamKey.Value = teamKey;
			member.UserKey.Value = userKey;
			member.MemberRole = role;
			new AbStore(Path.Combine(folder.Path, "sales.db")).Save(member);
		}

		/// <summary>The wizard's products and categories open the Employee portal's table-field editor in the Dashboard's session: the login keeps the user and the strings under the names that editor reads.</summary>
		[Fact]
		public void ABarChartsSqlMetricKeepsItsClickThroughWhenTheWizardUsesTheExistingOne()
		{
			MaxDashboards generator = new MaxDashboards();
			DashboardProperties shown = new DashboardProperties();
			generator.GetDashboardPage(PageType, "sales", "MASTER", credential, "", "", ref shown);
			MetricProperties metric = new MetricProperties();
			metric.IndicatorTitle = "Deals by stage";
			metric.Owner = "";
			metric.ClickThru = "http://reports.example/deals";
			Assert.True(generator.SaveMetric(PageType, "sales", "MASTER", metric));

			EmployeeRequest.None();
			Valraria.Dashboard.Dialogs.DashboardWizard wizard = new Valraria.Dashboard.Dialogs.DashboardWizard();
			EmployeeRequest.Open(wizard, "Dialogs/DashboardWizard.aspx", master, login);
			Type type = wizard.GetType();
			System.Reflection.BindingFlags field = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			// Fields the wizard's own load would fill are set directly: the generator holding the
			// saved metric, the workspace, the user and the page type.
			type.GetField("DsbG", field).SetValue(wizard, generator);
			type.GetField("sDB", field).SetValue(wizard, "sales");
			type.GetField("sUID", field).SetValue(wizard, "MASTER");
			type.GetField("dashboardPageType", field).SetValue(wizard, PageType);
			// clickThruTable is static, so every wizard shares it; a new Hashtable keeps entries
			// from other tests out of this one.
			type.GetProperty("clickThruTable", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, new System.Collections.Hashtable());
			// a bar chart on the SQL metric, its click-through page left at "use the existing one"
			type.GetField("hidIndicatorDisplayType", field).SetValue(wizard, new System.Web.UI.HtmlControls.HtmlInputHidden { Value = ((int)MaxDashboards.INDICATORTYPE.BAR_CHART).ToString() });
			type.GetField("CurrentPage", field).SetValue(wizard, new System.Web.UI.HtmlControls.HtmlInputHidden());
			type.GetField("rbUseSQLMetric", field).SetValue(wizard, new System.Web.UI.WebControls.RadioButton { Checked = true });
			System.Web.UI.WebControls.DropDownList sqlMetrics = new System.Web.UI.WebControls.DropDownList();
			sqlMetrics.Items.Add(new System.Web.UI.WebControls.ListItem(metric.IndicatorTitle, metric.MetricID));
			type.GetField("ddlSQLMetric", field).SetValue(wizard, sqlMetrics);
			type.GetField("lbMetricsSelected", field).SetValue(wizard, new System.Web.UI.WebControls.ListBox());
			// All five click-through choices get radio buttons, and only the one for the existing
			// click-through is checked.
			foreach (string choice in new[] { "rbNoClickThrough", "rbUseExistingClickThrough", "rbProduceList", "rbRunReport", "rbOpenDashboard" })
				type.GetField(choice, field).SetValue(wizard, new System.Web.UI.WebControls.RadioButton { Checked = choice == "rbUseExistingClickThrough" });

			// The click-through page is loaded first and the chart's metrics collected after, in
			// the order the wizard steps through them.
			type.GetMethod("LoadClickThroughNextPage", field).Invoke(wizard, null);
			// Finish then stores the chart's metrics with their click-throughs
			object[] args = { "", "", "", "" };
			type.GetMethod("CollectSelectedChartMetrics", field).Invoke(wizard, args);

			Assert.Equal(metric.MetricID, args[1]);
			// The metric must keep the click-through it was saved with.
			Assert.Equal("http://reports.example/deals", generator.GetMetric(PageType, "sales", "MASTER", metric.MetricID).ClickThru);
		}

		/// <summary>The appointment whose resources the activities page loads, and the resources dialog edits through the session, is each wizard's own.</summary>
		[Fact]
		public void TwoWizardsDoNotShareTheActivitiesAppointment()
		{
			// Looked up with both static and instance flags so the field is found either way; the
			// two wizards must hold different objects.
			System.Reflection.FieldInfo appointment = typeof(Valraria.Dashboard.Dialogs.DashboardWizard).GetField("dummyAppt", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			Valraria.Dashboard.Dialogs.DashboardWizard first = new Valraria.Dashboard.Dialogs.DashboardWizard();
			EmployeeRequest.Open(first, "Dialogs/DashboardWizard.aspx", master, login);
			Valraria.Dashboard.Dialogs.DashboardWizard second = new Valraria.Dashboard.Dialogs.DashboardWizard();
			EmployeeRequest.Open(second, "Dialogs/DashboardWizard.aspx", master, login);

			Assert.NotSame(appointment.GetValue(first), appointment.GetValue(second));
		}

		[Fact]
		public void LoginKeepsWhatTheTableFieldEditorReads()
		{
			Valraria.Dashboard._Default page = new Valraria.Dashboard._Default();
			System.Web.SessionState.HttpSessionState session = EmployeeRequest.Open(page, "Default.aspx", master, login);
			// The session is cleared so the assertions see only what Login stores.
			session.Clear();
			Type type = page.GetType();
			System.Reflection.BindingFlags field = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			System.Web.UI.WebControls.DropDownList books = new System.Web.UI.WebControls.DropDownList();
			// The first address book's key is the only choice in the list.
			books.Items.Add(new GlobalAccess().ReadAddressBookList()[0].Key);
			type.GetField("ddlDBList", field).SetValue(page, books);
			type.GetField("txtUserID", field).SetValue(page, new System.Web.UI.WebControls.TextBox { Text = "MASTER" });
			type.GetField("txtPassword", field).SetValue(page, new System.Web.UI.WebControls.TextBox { Text = "SECRET" });
			type.GetField("lblErrorMessage", field).SetValue(page, new System.Web.UI.WebControls.Label());
			// Login reads the request through Page, so its private _request field is set to the
			// current one.
			typeof(System.Web.UI.Page).GetField("_request", field).SetValue(page, System.Web.HttpContext.Current.Request);

			type.GetMethod("Login", field).Invoke(page, null);

			Assert.Equal("MASTER", ((User)session["loggedInUser"]).UserId.Value);
			// The same string resource manager must be stored under both names.
			Assert.Same(session["stringResourceMgr"], session["StringResourceManager"]);
		}

		[Fact]
		public void WrongPasswordForAnotherAddressBookKeepsTheEarlierLogin()
		{
			// A second address book, Other, is created before the login attempt.
			AddressBookMaster.InitializeAddressBook("other.db", "Other", "other.db", null, AddressBookMaster.MasterUserId, "OTHER", false);
			Valraria.Dashboard._Default page = new Valraria.Dashboard._Default();
			System.Web.SessionState.HttpSessionState session = EmployeeRequest.Open(page, "Default.aspx", master, login);
			Type type = page.GetType();
			System.Reflection.BindingFlags field = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			System.Web.UI.WebControls.DropDownList books = new System.Web.UI.WebControls.DropDownList();
			foreach (AddressBook ab in new GlobalAccess().ReadAddressBookList())
				if (ab.Name.Value == "Other") books.Items.Add(ab.Key);
			type.GetField("ddlDBList", field).SetValue(page, books);
			type.GetField("txtUserID", field).SetValue(page, new System.Web.UI.WebControls.TextBox { Text = "MASTER" });
			type.GetField("txtPassword", field).SetValue(page, new System.Web.UI.WebControls.TextBox { Text = "SECRET" });
			type.GetField("lblErrorMessage", field).SetValue(page, new System.Web.UI.WebControls.Label());

			// Login fails for Other; reflection wraps the exception it throws in
			// TargetInvocationException.
			Assert.Throws<System.Reflection.TargetInvocationException>(() => type.GetMethod("Login", field).Invoke(page, null));

			// The earlier master and login string stay in the session, and no current address book
			// key is set.
			Assert.Same(master, session["maxAb"]);
			Assert.Equal(login, session["loginString"]);
			Assert.Null(session["currentAddressBookKey"]);
		}
	}
}
