/*
 * These tests check how an opportunity takes a sales strategy from the strategy library, and how
 * the strategy dialogs and tabs behave when their pages are run without a web server. The
 * constructor runs before every test. It stores one opportunity for a new company and writes a
 * library strategy and its parts straight into the data folder's store. Data tests then go through
 * OpportunityAccess, which copies the library strategy onto the opportunity. Page tests work in a
 * fixed order: create the controls by reflection, open a request with a session, bind the page to
 * that context, set its private state, and then call its handlers.
 */
using System;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>
	/// The shared collection stops xUnit from running these tests in parallel with other classes
	/// that use the same data folder.
	/// </summary>
	[Collection("data folder")]
	public class OpportunityStrategyTests : SalesAddressBook
	{
		/// <summary>
		/// The opportunity access of the test login; every strategy read and update in the tests
		/// goes through it.
		/// </summary>
		private readonly OpportunityAccess access;
		/// <summary>
		/// The stored opportunity, with no strategy until a test schedules one on it.
		/// </summary>
		private readonly Opportunity deal;
		/// <summary>
		/// The library strategy; tests use its key to read it back and to check that an
		/// opportunity's copy points to it.
		/// </summary>
		private readonly OpportunityStrategy library = new OpportunityStrategy();
		private readonly OpportunitySuccessFactor budget = new OpportunitySuccessFactor();
		/// <summary>
		/// The standing with score 80 that tests select for the budget factor.
		/// </summary>
		private readonly OpportunityStanding approved = new OpportunityStanding();

		/// <summary>An opportunity of Acme, and a library strategy (a role, a success factor with two standings, a step with an activity) as the library stores it.</summary>
		public OpportunityStrategyTests()
		{
			// The company is inserted first so that its key exists when it becomes the
			// opportunity's parent.
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			access = master.CreateOpportunityAccess(login);
			deal = new Opportunity(acme.Key, null);
			deal.Objective.Value = "Sell 10 licences";
			access.Insert(deal);

			// The parts are written through the store, not through OpportunityAccess, so they are
			// saved as the library keeps them. Each part is saved after the part it points to,
			// through StrategyKey, ParentKey or StepKey.
			AbStore store = new AbStore(Path.Combine(folder.Path, "sales.db"));
			library.Name.Value = "Enterprise sale";
			store.Save(library);
			OpportunityRole role = new OpportunityRole();
			role.Name.Value = "Decision maker";
			role.Weight.Value = 100;
			role.StrategyKey = library.Key;
			store.Save(role);
			budget.Name.Value = "Budget";
			budget.Weight.Value = 100;
			budget.StrategyKey = library.Key;
			store.Save(budget);
			approved.Name.Value = "Approved";
			// The scores 80 and 10 are what the chosen standing decides: selecting this one gives
			// a probability of 80.
			approved.Score.Value = 80;
			approved.ParentKey = budget.Key;
			store.Save(approved);
			OpportunityStanding none = new OpportunityStanding();
			none.Name.Value = "None";
			none.Score.Value = 10;
			none.ParentKey = budget.Key;
			store.Save(none);
			OpportunityStep step = new OpportunityStep();
			step.Name.Value = "Qualify";
			// The step costs 100 and its activity 25, so a strategy copied from these parts shows
			// a total cost of 125.
			step.Cost.Value = 100;
			step.StrategyKey = library.Key;
			store.Save(step);
			OpportunityActivity call = new OpportunityActivity();
			call.Name.Value = "Call";
			call.Cost.Value = 25;
			call.StepKey = step.Key;
			store.Save(call);
		}

		/// <summary>
		/// Scheduling stores a copy under a new key, with OriginalLibraryKey pointing back to the
		/// library. The budget factor weighs 100 and the chosen standing scores 80, so the
		/// probability is 80. The cost is 100 for the step plus 25 for its call, which gives 125.
		/// </summary>
		[Fact]
		public void ScheduledStrategyBecomesTheOpportunitysOwnCopy()
		{
			OpportunityStrategy chosen = access.ReadLibraryOpportunityStrategy(library.Key);
			chosen.SuccessFactors[0].SetSelectedStanding(approved.Key);
			access.UpdateOpportunityStrategy(deal, chosen);

			OpportunityStrategy own = access.ReadOpportunityStrategy(deal.Key);
			Assert.NotEqual(library.Key, own.Key);
			Assert.Equal(library.Key, own.OriginalLibraryKey.Value);
			Assert.Equal(library.Key, deal.Strategy.Value);
			Assert.Equal("Decision maker", own.Roles[0].Name.Value);
			Assert.Equal("Call", own.Steps[0].Activities[0].Name.Value);
			Assert.Equal(2, own.SuccessFactors[0].Standings.Count);
			Assert.Equal(80, own.DisplayProbabilityOfClose.Value);
			Assert.Equal(125, own.DisplayCost.Value);
			// the library keeps its own parts, and lists no opportunity's copy
			Assert.Single(access.ReadLibraryOpportunityStrategy(library.Key).Steps);
			// The two flag combinations list the library strategy once and list nothing at all, so
			// the opportunity's copy never shows as a library entry.
			Assert.Single(access.ReadLibraryOpportunityStrategyList(true, false));
			Assert.Empty(access.ReadLibraryOpportunityStrategyList(false, true));
		}

		/// <summary>
		/// A follow-up task added to a step before the update is stored with the opportunity's
		/// copy. It is read back with its text, its date at the start of the stored date and time,
		/// and as modifiable.
		/// </summary>
		[Fact]
		public void AStepsFollowUpIsKeptWithTheOpportunitysStrategy()
		{
			OpportunityStrategy strategy = access.ReadLibraryOpportunityStrategy(library.Key);
			Task followUp = new Task();
			followUp.Text.Value = "Call back";
			followUp.DateTime.DateValue = "2026-12-28";
			followUp.Owner.Value = "User-MASTER";
			strategy.Steps[0].FollowUpTasks.Add(followUp);
			access.UpdateOpportunityStrategy(deal, strategy);
			Task kept = access.ReadOpportunityStrategy(deal.Key).Steps[0].FollowUpTasks[0];
			Assert.Equal("Call back", kept.Text.Value);
			Assert.StartsWith("2026-12-28", kept.DateTime.Value);
			Assert.True(kept.IsModifiable);
		}

		/// <summary>
		/// An update with null clears the opportunity's strategy value to an empty string. After
		/// that, reading its strategy throws instead of returning null.
		/// </summary>
		[Fact]
		public void RemovingTheStrategyLeavesTheOpportunityWithoutOne()
		{
			access.UpdateOpportunityStrategy(deal, access.ReadLibraryOpportunityStrategy(library.Key));
			access.UpdateOpportunityStrategy(deal, null);
			Assert.Equal("", deal.Strategy.Value);
			Assert.Throws<MxOpportunityUsingStrategyException>(() => access.ReadOpportunityStrategy(deal.Key));
		}

		/// <summary>
		/// Reweighting keeps the changed factor at its new weight and shares the remainder among
		/// the others in their old ratio. Here 50, 30, 20 become 80 for the first factor, and the
		/// remaining 20 splits 30:20 into 12 and 8.
		/// </summary>
		[Fact]
		public void AChangedSuccessFactorKeepsItsWeightAndTheOthersShareTheRest()
		{
			OpportunitySuccessFactorList factors = new OpportunitySuccessFactorList();
			int[] weights = { 50, 30, 20 };
			foreach (int w in weights)
			{
				OpportunitySuccessFactor f = new OpportunitySuccessFactor();
				f.Weight.Value = w;
				factors.Add(f);
			}
			factors[0].Weight.Value = 80;
			OpportunitySuccessFactor.Reweight(ref factors, factors[0]);
			Assert.Equal(new[] { 80, 12, 8 }, new[] { factors[0].Weight.Value, factors[1].Weight.Value, factors[2].Weight.Value });
		}

		/// <summary>
		/// The copy's key is unknown to the library read, which throws MxRecordNotFoundException.
		/// </summary>
		[Fact]
		public void AnOpportunitysCopyIsNotALibraryStrategy()
		{
			access.UpdateOpportunityStrategy(deal, access.ReadLibraryOpportunityStrategy(library.Key));
			string copyKey = access.ReadOpportunityStrategy(deal.Key).Key;
			Assert.Throws<MxRecordNotFoundException>(() => access.ReadLibraryOpportunityStrategy(copyKey));
		}

		[Fact]
		public void AnEntrysKeyReadsItsOpportunities()
		{
			// A KEY term on the company's key finds the opportunities whose parent is that entry,
			// here just the one.
			OpportunityList list = access.ReadList(MxSearchString.MakeKEY(deal.ParentKey), 0);
			Assert.Single(list);
			Assert.Equal(deal.Key, list[0].Key);
		}

		[Fact]
		public void ACurrencyIsStoredWithItsRateAndNeedsAName()
		{
			// This local master shadows the base field and opens the first address book in the
			// global list, logging into it.
			AddressBookMaster master = new AddressBookMaster(new GlobalAccess().ReadAddressBookList()[0].Key);
			CurrencyAccess currencies = master.CreateCurrencyAccess(master.Login("MASTER", "SECRET"));
			Currency euro = new Currency();
			euro.Name.Value = "Euro";
			// The rate is stored with the currency, and ReadList returns it as the current rate. A
			// currency without a name fails validation on insert.
			currencies.Insert(euro, 1.08, new DateTime(2026, 12, 1));
			Assert.Equal(1.08, currencies.ReadList()[0].CurrentRate.Value);
			Assert.Throws<MxValidationException>(() => currencies.Insert(new Currency(), 1, DateTime.Today));
		}

		[Fact]
		public void AWinReasonOfThePreferencesIsListedForAWonOpportunityByTheNumberItStores()
		{
			// A completion reason is added to the preferences. The reason list for status 3 then
			// offers it at index 1, with its stored number as FieldValue.
			access.InsertOpportunityCompletionReason(new OpportunityCompletionReason(10) { Name = { Value = "Best price" } });
			OptionList reasons = access.GetReasonListForStatus(3);
			deal.Status.Value = 3;
			// The opportunity stores the number parsed from FieldValue, and reading it back yields
			// that same number.
			deal.Reason.Value = int.Parse(reasons[1].FieldValue);
			access.Update(deal);
			Assert.Equal("Best price", reasons[1].DisplayValue);
			Assert.Equal(reasons[1].FieldValue, access.Read(deal.Key).Reason.Value.ToString());
		}

		[Fact]
		public void CustomersStrategiesTabOffersToScheduleAStrategyChosenForAnOpportunityWithoutOne()
		{
			Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategies page = new Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategies();
			Type type = page.GetType();
			// Every non-public control field with a parameterless constructor gets a new control,
			// as the page's markup would create it. Without this, the handlers would meet null
			// fields.
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (typeof(Control).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			HttpSessionState session = EmployeeRequest.Open(page, "Dialogs/TabbedDialogs/Tabs/Strategies.aspx", master, login);
			// Page.SetContext is not public, so it is called by reflection to bind the page to the
			// context that the request opened.
			typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
			// the tab in edit mode for the opportunity, which uses no strategy: the request names the library's, chosen in the
			// selector, and the session holds no strategy of it
			type.GetField("oppAccess", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, access);
			type.GetField("CurrentOpp", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, deal);
			type.GetField("CurrentMode", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, "edit");
			// The session names the library strategy as current, and the selector holds it as the
			// chosen item.
			session["vs_CurrentStrategyKey"] = library.Key;
			((DropDownList)type.GetField("StratsSelector", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).Items.Add(new ListItem("Enterprise sale", library.Key) { Selected = true });
			// AssignScheduleButton enables the button and sets its onclick to call
			// ScheduleStrategy, because the opportunity uses no strategy yet.
			type.GetMethod("AssignScheduleButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null);
			Button schedule = (Button)type.GetField("ScheduleButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
			Assert.True(schedule.Enabled);
			Assert.StartsWith("return ScheduleStrategy(", schedule.Attributes["onclick"]);
		}

		/// <summary>
		/// Asking about an opportunity that was never inserted gives false, not an exception.
		/// </summary>
		[Fact]
		public void AnOpportunityNotYetStoredIsNotScheduled()
		{
			Assert.False(master.CreateOpportunityAccess(login).ReadIsOpportunityScheduled(new Opportunity().Key));
		}

		[Fact]
		public void TheRoleDialogClosesWhenTheStrategyHasNoRoleOfTheKey()
		{
			// The session's strategy is empty and the query names the key of a new role. Page_Load
			// finds no role of that key and writes a literal that calls window_close().
			Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy.StrategyRole page = new Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy.StrategyRole();
			System.Reflection.BindingFlags own = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			foreach (System.Reflection.FieldInfo f in page.GetType().GetFields(own))
				if (typeof(System.Web.UI.Control).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			// Open returns the request's session, and the empty strategy is stored in it at once
			// under the key the strategy dialogs read.
			EmployeeRequest.Open(page, "Dialogs/TabbedDialogs/Tabs/Strategy/srole.aspx", master, login, true, "key=" + System.Web.HttpUtility.UrlEncode(new OpportunityRole().Key))["___strat__CurrentStrategy"] = new OpportunityStrategy();
			typeof(System.Web.UI.Page).GetMethod("SetContext", own).Invoke(page, new object[] { System.Web.HttpContext.Current });
			page.GetType().GetMethod("SetInterfaceStrings", own).Invoke(page, null);
			page.GetType().GetMethod("Page_Load", own).Invoke(page, new object[] { null, EventArgs.Empty });
			Assert.Contains(System.Linq.Enumerable.OfType<System.Web.UI.LiteralControl>(page.Controls), c => c.Text.Contains("window_close()"));
		}

		[Fact]
		public void AStepShorterThanADayKeepsItsDurationWhenSavedAsShown()
		{
			// Any earlier request is dropped before this page is created.
			EmployeeRequest.None();
			Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy.StrategyStep page = new Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy.StrategyStep();
			BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
			foreach (FieldInfo f in page.GetType().GetFields(own))
				if (typeof(Control).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			OpportunityStrategy strategy = access.ReadLibraryOpportunityStrategy(library.Key);
			OpportunityStep step = strategy.Steps[0];
			// A step of two hours: the text box shows 7200, and after OK the step's
			// DurationSeconds is 7200 again, so saving what is shown does not alter the duration.
			step.DurationSeconds.Value = 7200;
			EmployeeRequest.Open(page, "Dialogs/TabbedDialogs/Tabs/Strategy/strategystep.aspx", master, login, false, "mode=modify&key=" + HttpUtility.UrlEncode(step.Key))["___strat__CurrentStrategy"] = strategy;
			typeof(Page).GetMethod("SetContext", own).Invoke(page, new object[] { HttpContext.Current });
			page.GetType().GetMethod("SetInterfaceStrings", own).Invoke(page, null);
			page.GetType().GetMethod("Page_Load", own).Invoke(page, new object[] { null, EventArgs.Empty });
			// two hours show as 7200 with no unit; the user gives a start date and presses OK
			Assert.Equal("7200", ((TextBox)page.GetType().GetField("StepDuration", own).GetValue(page)).Text);
			((TextBox)page.GetType().GetField("StepStartDate", own).GetValue(page)).Text = new DateTime(2026, 12, 1).ToShortDateString();
			page.GetType().GetMethod("OkButton_Click", own).Invoke(page, new object[] { null, EventArgs.Empty });
			Assert.Equal(7200, step.DurationSeconds.Value);
		}

		[Fact]
		public void CustomerStrategyTreesStringScriptIsClosedWhereThePortalHasNoString()
		{
			// The tree view's string names are registered against the customer portal's resources,
			// which have no MSG_CONFIRM_SCHE_FOLLOWUP.
			EmployeeRequest.Open(new System.Web.UI.Page(), "Dialogs/TabbedDialogs/Tabs/Strategy/strategytreeview.aspx", master, login);
			Valraria.Administrator.StrResourceMgr strings = new Valraria.Administrator.StrResourceMgr(Valraria.Administrator.CustomizationModuleType.CompanyManager, null, Resources.External.ResourceManager, System.Web.HttpContext.Current);
			// the tree view's strings, as it registers them: the customer portal names no MSG_CONFIRM_SCHE_FOLLOWUP
			string script = new JSStringBuilder(new string[,] { { "JSS_MsgConfirmScheFollowup", "MSG_CONFIRM_SCHE_FOLLOWUP" } }).GetGeneratedString(strings, true);
			Assert.Equal("<script type=\"text/javascript\">\r\n</script>\r\n", script);
		}


		[Fact]
		public void StrategyDetailsOfAnExpiredSessionClosesTheDialogWithZero()
		{
			// Clearing the session after Open copies what a new session would hold, with no login
			// and no strings. OnInit and Page_Load then register a startup script that closes the
			// dialog with return value 0.
			EmployeeRequest.None();
			Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy.StrategyDetails page = new Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy.StrategyDetails();
			HttpSessionState session = EmployeeRequest.Open(page, "Dialogs/TabbedDialogs/Tabs/Strategy/StrategyDetails.aspx", master, login);
			// a new session holds neither the login nor the interface strings
			session.Clear();
			page.GetType().GetMethod("OnInit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { EventArgs.Empty });
			page.GetType().GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { page, EventArgs.Empty });

			StringWriter scripts = new StringWriter();
			// WriteStartupScriptBlocks is not public, so it is called by reflection to render the
			// registered startup scripts into a string for the check.
			typeof(ClientScriptManager).GetMethod("WriteStartupScriptBlocks", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page.ClientScript, new object[] { new HtmlTextWriter(scripts) });
			Assert.Contains("window.returnValue='0';window.close()", scripts.ToString());
		}
	}
}
