/*
 * Checks the employee portal's opportunity and quota pages, their grid data providers, data access
 * and web service calls against one shared data folder. Most tests insert records through the
 * master's access objects and then either ask a grid provider for rows through
 * MaxGrid2DataServerPage.Rows or read a view table. They compare keys, totals and cell text.
 * Several tests read the site's markup and scripts as text, finding them through SiteFile from the
 * test output folder. Private page members are reached by reflection wherever a page needs fields
 * set before a handler is called. The web service assembly comes in under an extern alias, with
 * its Quota renamed WebQuota, so it stays apart from Valraria.Data's Quota.
 */
extern alias webservice;
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Web.UI.MaxGrid;
using Xunit;
using Service = webservice::ValrariaWebServiceData;
using ErrorMessage = webservice::ErrorMessage;
using WebQuota = webservice::Quota;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class OpportunityPagesTests : SalesAddressBook
	{
		/// <summary>
		/// Opens the opportunities page for the test login and returns its session, whose
		/// loggedInUser the grid providers are given.
		/// </summary>
		private HttpSessionState Request() { return EmployeeRequest.Open(new Page(), "Content/Opportunities.aspx", master, login); }

		/// <summary>
		/// Each call inserts its own Acme company, so every opportunity has a separate parent. The
		/// status is stored as the enum's integer value.
		/// </summary>
		private Opportunity AddOpportunity(string objective, Opportunity.StatusType status)
		{
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			Opportunity o = new Opportunity(acme.Key, null);
			o.Objective.Value = objective;
			o.Status.Value = (int)status;
			master.CreateOpportunityAccess(login).Insert(o);
			return o;
		}

		[Fact]
		public void OpportunitiesGridListsTheCurrentOpportunitiesInTheChosenColumns()
		{
			HttpSessionState session = Request();
			Opportunity open = AddOpportunity("Sell 10 trucks", Opportunity.StatusType.InProgress);
			AddOpportunity("Sell a crane", Opportunity.StatusType.Won);
			// The view's column template joins the objective and the parent name, so the cell
			// should read the objective followed by the company in brackets.
			ColumnSetupWith("*Default Opportunity View", "Opportunity", "Objective", "{C.Objective} ({C.ParentName})");
			OppGridDataProvider grid = new OppGridDataProvider(master, login, (User)session["loggedInUser"]);
			IDictionary rows = MaxGrid2DataServerPage.Rows(grid, null, null);
			// Only the in-progress opportunity counts toward the total; the won one is left out.
			Assert.Equal(1, rows["total"]);
			// The first cell of each row is the opportunity's key.
			Assert.Equal(open.Key, ((ArrayList)((ArrayList)rows["rows"])[0])[0]);
			Assert.Contains("Sell 10 trucks (Acme)", ((ArrayList)((ArrayList)rows["rows"])[0]).ToArray());
		}

		[Fact]
		public void AnOpportunityTheDialogAddsJoinsTheListTheGridShowsWithItsStartDate()
		{
			Valraria.Web.UI.MaxTabbedOpportunityDialog dialog = new Valraria.Web.UI.MaxTabbedOpportunityDialog();
			HttpSessionState session = EmployeeRequest.Open(dialog, "Content/Opportunities.aspx", master, login);
			AddOpportunity("Sell 10 trucks", Opportunity.StatusType.InProgress);
			OppGridDataProvider grid = new OppGridDataProvider(master, login, (User)session["loggedInUser"]);
			// The provider is registered on the dialog under the grid id oppGrid, so
			// AddEntryToList can reach the grid's list.
			MaxGrid2DataServer.RegisterDataProvider(dialog, "oppGrid", grid);
			// A first Rows call loads the grid's list before the new entry is added, so the second
			// call shows whether the addition joined that list.
			MaxGrid2DataServerPage.Rows(grid, null, null);
			dialog.AddEntryToList(AddOpportunity("Sell a crane", Opportunity.StatusType.InProgress).Key);
			IDictionary rows = MaxGrid2DataServerPage.Rows(grid, null, null);
			Assert.Equal(2, rows["total"]);
			// The added opportunity is the second row and carries today's date in the current
			// culture's short format.
			Assert.Contains(DateTime.Today.ToShortDateString(), ((ArrayList)((ArrayList)rows["rows"])[1]).ToArray());
		}

		internal static string SiteFile(string path)
		{
			// Walks up from the test's base directory to the first folder that holds Valraria.sln,
			// then joins site and the path onto it. The tests must therefore run inside that
			// solution's folder tree.
			DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Valraria.sln"))) dir = dir.Parent;
			return Path.Combine(dir.FullName, "site", path);
		}

		[Fact]
		public void DefaultEntryOfTheOpportunitiesMenuOpensTheUsersDefaultOpportunityInItsDialog()
		{
			// the dialog opens the user's default opportunity for entryType=DEFAULTENTRY
			Assert.Contains("id=\"EDIT_DEFAULTENTRY\" class=\"ddmenucommand\" runat=\"server\" onclick=\"openDlg('TabbedDialogs/OpportunityTabDlg.aspx?entryType=DEFAULTENTRY')\"", File.ReadAllText(SiteFile("Employee/Content/Opportunities.aspx")));
		}

		[Fact]
		public void GlobalEditOfTheListChangesTheTickedOpportunitiesThatTheListSendsItsGrid()
		{
			// Actions > Global edit: the script it runs sends the ticks of a grid to that grid's data server before the dialog opens
			string page = File.ReadAllText(SiteFile("Employee/Content/Opportunities.aspx"));
			// Takes the name of the function that the Global edit item's onclick calls. The next
			// match then requires that function's body to be a single openTickedOf call and
			// captures its quoted argument, the grid id.
			string call = System.Text.RegularExpressions.Regex.Match(page, "id=\"EDIT__GLOBAL_EDIT\"[^>]*onclick=\"(\\w+)\\(").Groups[1].Value;
			System.Text.RegularExpressions.Match send = System.Text.RegularExpressions.Regex.Match(page, "function " + call + "\\(url\\) \\{ openTickedOf\\('(\\w+)', url\\); \\}");
			Assert.True(send.Success, call);
			// The script sends the ticked keys, comma-joined, to the grid data server in a
			// synchronous GET with pageSize=0.
			Assert.Contains("function openTickedOf(grid, url) { var r = new XMLHttpRequest(); r.open('GET', '../MaxGrid/Server/MaxGridDataServer.aspx?gridId=' + grid + '&pageSize=0&selection=' + encodeURIComponent(tickedKeys(grid).join(',')), false);", File.ReadAllText(SiteFile("Employee/Content/GridMenu.js")));
			Assert.Contains("function tickedKeys(grid) { var k = [], b = document.querySelectorAll('input[name=\"' + grid + '$sel\"]:checked');", File.ReadAllText(SiteFile("Employee/Content/GridMenu.js")));
			// two of three opportunities ticked, as the data server takes them: the dialog's list of the ticked is those two
			Page dialog = new Page();
			HttpSessionState session = EmployeeRequest.Open(dialog, "Dialogs/TabbedDialogs/OppGlobalEdit.aspx", master, login);
			Opportunity a = AddOpportunity("Sell 10 trucks", Opportunity.StatusType.InProgress), b = AddOpportunity("Sell a crane", Opportunity.StatusType.InProgress);
			AddOpportunity("Sell a van", Opportunity.StatusType.InProgress);
			OppGridDataProvider grid = new OppGridDataProvider(master, login, (User)session["loggedInUser"]);
			// The provider is registered under the grid id taken from the script, so the dialog
			// finds the same grid that the script's request names.
			MaxGrid2DataServer.RegisterDataProvider(dialog, send.Groups[1].Value, grid);
			// Selection holds the first two keys, as the data server receives them from the ticks.
			grid.Selection = new ArrayList { a.Key, b.Key };
			// The portal's content object reads the ticked keys back in the same order and leaves
			// the third opportunity out.
			Assert.Equal(new ArrayList { a.Key, b.Key }, new Valraria.Web.Integration.EmployeePortal.Content.Opportunity(dialog).GetSelectedKeysList());
		}

		[Fact]
		public void AQuotaTheDialogStoresJoinsTheListTheGridShows()
		{
			HttpSessionState session = Request();
			QuotaAccess quotas = master.CreateQuotaAccess(login);
			Quota east = new Quota(), west = new Quota();
			east.Name.Value = "East";
			east.FiscalYear.Value = west.FiscalYear.Value = quotas.GetCurrentFiscalYear();
			quotas.Insert(east);
			QuotaGridDataProvider grid = new QuotaGridDataProvider(master, login, (User)session["loggedInUser"]);
			// The first Rows call loads the grid with East alone. West is inserted afterwards and
			// its key placed in newQuotaKey.
			MaxGrid2DataServerPage.Rows(grid, null, null);
			west.Name.Value = "West";
			quotas.Insert(west);
			session["newQuotaKey"] = west.Key;
			// Twenty-four rows is two quotas times twelve months, so West joined the list. The
			// grid's current key becomes West's first-month row, M01 followed by its key.
			Assert.Equal(24, MaxGrid2DataServerPage.Rows(grid, null, null)["total"]);
			Assert.Equal("M01" + west.Key, grid.Grid.CurrentKey);
		}

		[Fact]
		public void AnOpportunityWithoutObjectiveOrEntryIsRefused()
		{
			OpportunityAccess access = master.CreateOpportunityAccess(login);
			Opportunity o = AddOpportunity("Sell 10 trucks", Opportunity.StatusType.New);
			o.Objective.Value = " ";
			// A blank objective fails validation on Update.
			Assert.Throws<MxValidationException>(() => access.Update(o));
			o.Objective.Value = "Sell 10 trucks";
			// The parent key Company-NONE matches no entry, so the insert cannot find its record.
			Assert.Throws<MxRecordNotFoundException>(() => access.Insert(new Opportunity("Company-NONE", o)));
		}

		[Fact]
		public void TimerOfAnOpportunityWhoseEntryWasDeletedOpensWithoutTheEntrysName()
		{
			Opportunity o = AddOpportunity("Sell 10 trucks", Opportunity.StatusType.InProgress);
			master.CreateAbEntryAccess(login).Delete(o.ParentKey);
			Content_Timer timer = new Content_Timer();
			HttpSessionState session = EmployeeRequest.Open(timer, "Content/Timer.aspx", master, login);
			TextBox name = new TextBox();
			// The timer page's private fields are set from name/value pairs, giving
			// SetNameForOpportunity its text box, strings, master, access and login.
			foreach (object[] f in new object[][] { new object[] { "txtName", name }, new object[] { "m_StrResMgr", session["StringResourceManager"] }, new object[] { "abMaster", master },
				new object[] { "abAccess", master.CreateAbEntryAccess(login) }, new object[] { "sLoginString", login } })
				typeof(Content_Timer).GetField((string)f[0], BindingFlags.Instance | BindingFlags.NonPublic).SetValue(timer, f[1]);
			typeof(Content_Timer).GetMethod("SetNameForOpportunity", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(timer, new object[] { o.Key, false });
			// With the entry deleted, the box holds only the resource text and a trailing space,
			// with no entry name after it.
			Assert.Equal(((Valraria.Administrator.StrResourceMgr)session["StringResourceManager"]).GetString(-1, "GEN_TXT_OPPWITH") + " ", name.Text);
		}

		[Fact]
		public void QuotaListSharesTheQuotaByItsMilestoneWeights()
		{
			Quota q = new Quota();
			q.Name.Value = "East";
			q.FiscalYear.Value = 2026;
			q.QuotaValue.Value = 1200;
			q.QuotaWeightMonth1.Value = 3;
			q.QuotaWeightMonth2.Value = 1;
			master.CreateQuotaAccess(login).Insert(q);
			// The last argument picks the period. The row counts and values in these tests show 0
			// giving a row per month, 1 a row per quarter, and 2 the one-row list read in
			// QuotaListLeavesTheTemplatesOut.
			DataTable months = master.CreateColumnSetupAccess(login).ReadQuotaView("", "", 0, "en-US", 0);
			Assert.Equal(12, months.Rows.Count);
			Assert.Equal("M01" + q.Key, months.Rows[0][0]);
			// The month weights 3 and 1 add up to 4, so month one gets 3/4 of 1200, which is 900.
			// Month three, with no weight, gets 0.
			Assert.Equal("900.00", months.Rows[0]["DATA0005"]);
			Assert.Equal("0.00", months.Rows[2]["DATA0005"]);
			DataTable quarters = master.CreateColumnSetupAccess(login).ReadQuotaView("", "", 0, "en-US", 1);
			// The first quarter sums back to the full 1200, formatted with a thousands separator
			// and two decimals.
			Assert.Equal("1,200.00", quarters.Rows[0]["DATA0005"]);
		}

		[Fact]
		public void ANewQuotaIsModifiableAndItsOwnerIsChosenAmongTheUsers()
		{
			Quota q = new Quota();
			Assert.True(q.IsModifiable);
			// ReadList with true gives the options for the owner field, which must include the
			// User-MASTER key.
			Assert.Contains(master.CreateOptionAccess(login).ReadList(q.Owner, true).Cast<Option>(), o => o.FieldValue == "User-MASTER");
		}

		[Fact]
		public void ANewQuotasMilestoneWeightsAddUpOnceOneMonthIsGivenAll()
		{
			Quota q = new Quota();
			q.QuotaWeightMonth1.Value = 100;
			// the quota dialog keeps each weight's text and adds them up (double.Parse) before it stores the quota
			MxDouble[] weights = { q.QuotaWeightMonth1, q.QuotaWeightMonth2, q.QuotaWeightMonth3, q.QuotaWeightMonth4, q.QuotaWeightMonth5, q.QuotaWeightMonth6, q.QuotaWeightMonth7, q.QuotaWeightMonth8, q.QuotaWeightMonth9, q.QuotaWeightMonth10, q.QuotaWeightMonth11, q.QuotaWeightMonth12 };
			// The sum is 100 only if each of the eleven unset weights' text parses to zero.
			Assert.Equal(100, weights.Sum(w => double.Parse(w.ToString())));
		}

		[Fact]
		public void ANewQuotaStartsOnTheCurrentFiscalYear()
		{
			Valraria.Employee.Dialogs.Quotas.QuotaProperties page = new Valraria.Employee.Dialogs.Quotas.QuotaProperties();
			// Gives each private control field that has a public parameterless constructor a new
			// instance before the page is opened.
			foreach (FieldInfo f in page.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (typeof(Control).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			HttpSessionState session = EmployeeRequest.Open(page, "Dialogs/Quotas/QuotaProperties.aspx", master, login);
			// as the dialog's first load leaves it for a new quota
			foreach (object[] field in new[] { new object[] { "oUser", session["loggedInUser"] }, new object[] { "LoginString", login }, new object[] { "m_Ab", master }, new object[] { "oQuotaAccess", master.CreateQuotaAccess(login) }, new object[] { "m_StrResMgr", session["StringResourceManager"] } })
				page.GetType().GetField((string)field[0], BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic).SetValue(page, field[1]);
			// PrepareQuotaCombos fills ddlFiscalYear among its combos, and the assert reads that
			// list's selection through the private field.
			page.GetType().GetMethod("PrepareQuotaCombos", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { new Quota(), true });
			DropDownList years = (DropDownList)page.GetType().GetField("ddlFiscalYear", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
			Assert.Equal(master.CreateOptionAccess(login).GetCurrentFiscalYear().ToString(), years.SelectedValue);
		}

		[Fact]
		public void QuotaListLeavesTheTemplatesOut()
		{
			// Inserts one template and one regular quota; Insert's second argument marks the
			// template.
			foreach (bool template in new[] { true, false })
			{
				Quota q = new Quota();
				q.Name.Value = template ? "Template East" : "East";
				master.CreateQuotaAccess(login).Insert(q, template);
			}
			DataTable years = master.CreateColumnSetupAccess(login).ReadQuotaView("", "", 0, "en-US", 2);
			// Only the non-template East appears in the list.
			Assert.Equal("East", Assert.Single(years.Rows.Cast<DataRow>())["DATA0001"]);
		}

		[Fact]
		public void TheStageListIsTheStagesTableAndAStoredProbabilityNamesItsStage()
		{
			Opportunity o = AddOpportunity("Sell 10 trucks", Opportunity.StatusType.InProgress);
			// The option list for ProbabilityClosing holds the stages. Its third option's
			// FieldValue is an integer stored as the probability, and Rating reads back that
			// option's display text.
			OptionList stages = master.CreateOptionAccess(login).ReadList(o.ProbabilityClosing, false);
			Assert.Equal("Proposal", stages[2].DisplayValue);
			o.ProbabilityClosing.Value = int.Parse(stages[2].FieldValue);
			master.CreateOpportunityAccess(login).Update(o);
			Assert.Equal("Proposal", master.CreateOpportunityAccess(login).Read(o.Key).Rating.Value);
		}

		[Fact]
		public void QuotaTemplateInsertedThroughTheServiceIsAmongTheTemplates()
		{
			WebQuota quota = new WebQuota();
			quota.Name.Value = "Template East";
			quota.FiscalYear.Value = 2026;
			ErrorMessage error;
			// InRequest runs the service call inside a request and returns its result. The true
			// argument inserts the quota as a template.
			Assert.True(WebServiceTests.InRequest(() => new Service().QuotaAccessInsert(login, ref quota, true, out error)));
			// MakeEQ builds a search for IsTemplate equal to True.
			QuotaList templates = master.CreateQuotaAccess(login).ReadList(MxSearchString.MakeEQ("IsTemplate", "True"));
			Assert.Equal("Template East", templates[0].Name.Value);
			string product = "", category = "";
			// An opportunity key that matches nothing makes the product-and-category read return
			// false.
			Assert.False(WebServiceTests.InRequest(() => new Service().OpportunityAccessReadProductAndCategory(login, "Opportunity-NONE", ref product, ref category, out error)));
		}
	}
}
