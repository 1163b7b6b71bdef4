/*
 * Checks the opportunity features of the portals against a sales address book. These cover the
 * grid's rows and extra data, the print view, numbering, status names, field locking by strategy,
 * competitor links, and the web service's refusal of integrated login. The web service assembly is
 * brought in under an extern alias. The constructor stores one company and one opportunity for it,
 * and xUnit builds a new instance for each test, so every test starts from that pair. Page tests
 * open a request with EmployeeRequest.Open first, then read the logged-in user and string
 * resources from the session it returns.
 */
extern alias webservice;
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using Valraria.Data;
using Valraria.Web.UI.MaxGrid;
using Xunit;
using Service = webservice::ValrariaWebServiceData;
using ErrorMessage = webservice::ErrorMessage;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class ExtOpportunitiesTests : SalesAddressBook
	{
		private readonly OpportunityAccess access;
		private readonly Company acme = new Company();
		private readonly Opportunity deal;

		/// <summary>The address book Sales with Acme and its opportunity, made as the Employee portal makes one.</summary>
		public ExtOpportunitiesTests()
		{
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			access = master.CreateOpportunityAccess(login);
			// The opportunity's key and number are read later, so the insert must happen here,
			// after the company has its key.
			deal = new Opportunity(acme.Key);
			deal.Objective.Value = "Sell 10 licences";
			access.Insert(deal);
		}

		[Fact]
		public void CustomerListsTheOpportunitiesInTheDefaultView()
		{
			HttpSessionState session = EmployeeRequest.Open(new Page(), "Content/Opportunities.aspx", master, login);
			OppGridDataProvider grid = new OppGridDataProvider(master, login, (User)session["loggedInUser"], (Valraria.Administrator.StrResourceMgr)session["StringResourceManager"]);
			// The result holds a total count and rows, and a row's first cell is the opportunity
			// key.
			IDictionary rows = MaxGrid2DataServerPage.Rows(grid, null, null);
			Assert.Equal(1, rows["total"]);
			ArrayList row = (ArrayList)((ArrayList)rows["rows"])[0];
			Assert.Equal(deal.Key, row[0]);
			Assert.Contains("Sell 10 licences", row.ToArray());
			Assert.Equal("*Default Opportunity View", master.CreateColumnSetupAccess(login).ReadOpportunityColumnSetupList()[0].Name.Value);
		}

		[Fact]
		public void ViewInAddressBookNamesTheOpportunitysCompany()
		{
			HttpSessionState session = EmployeeRequest.Open(new Page(), "Content/Opportunities.aspx", master, login);
			OppGridDataProvider grid = new OppGridDataProvider(master, login, (User)session["loggedInUser"], (Valraria.Administrator.StrResourceMgr)session["StringResourceManager"]);
			// the toolbar's View in address book asks the grid's data server (command=extra) for the chosen row's entry
			grid.OnRowExtraData("VIEWINABBTN", deal.Key);
			// The extra data comes back under tables, then ExtraData, and the first cell of the
			// first array is the company's key.
			Assert.Equal(acme.Key, ((string[])((ArrayList)((Hashtable)MaxGrid2DataServerPage.Results(grid)["tables"])["ExtraData"])[0])[0]);
		}

		[Fact]
		public void PrintViewShowsTheOpportunity()
		{
			Valraria.External.Dialogs.TabbedDialogs.OppPrintView page = new Valraria.External.Dialogs.TabbedDialogs.OppPrintView();
			// Every non-public control field with a parameterless constructor gets a fresh
			// instance, replacing what markup would create.
			foreach (FieldInfo f in page.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (typeof(Control).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			EmployeeRequest.Open(page, "Dialogs/TabbedDialogs/OppPrintView.aspx", master, login, true, "key=" + HttpUtility.UrlEncode(deal.Key));
			// The page is bound to the context first and then run through OnInit and Page_Load, in
			// the order a real request uses.
			typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
			page.GetType().GetMethod("OnInit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { EventArgs.Empty });
			page.GetType().GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			Func<string, string> text = name => ((System.Web.UI.WebControls.Label)page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).Text;
			Assert.Equal("Acme", text("fieldCompany"));
			Assert.Equal("Sell 10 licences", text("fieldObjective"));
			// A newly stored opportunity shows the status name "New".
			Assert.Equal("New", text("fieldStatus"));
		}

		[Fact]
		public void AnOpportunityReadForItsPrintViewHasItsFieldsLabels()
		{
			// the print views write each value after its field's label
			Assert.Equal("Objective", access.ReadList(MxSearchString.MakeKEY(deal.Key))[0].Objective.FieldLabel);
		}

		[Fact]
		public void AStoredOpportunityHasItsNumberAndStatusAndAnEmptyObjectiveIsRefused()
		{
			Opportunity second = new Opportunity(acme.Key);
			second.Objective.Value = "Sell a crane";
			access.Insert(second);
			// Numbers are given in insert order: the opportunity from the constructor is 1 and
			// this one is 2. The number is written onto the inserted object.
			Assert.Equal("1", access.Read(deal.Key).OpportunityId.Value);
			Assert.Equal("2", second.OpportunityId.Value);
			// the print view reads the opportunity by its key, with its status's name
			Assert.Equal("New", access.ReadList(MxSearchString.MakeKEY(deal.Key))[0].StatusName.Value);

			second.Objective.Value = "";
			// An empty objective is refused on update, and the stored objective stays unchanged.
			Assert.Equal("The opportunity has no objective.", Assert.ThrowsAny<MxException>(() => access.Update(second)).Message);
			Assert.Equal("Sell a crane", access.Read(second.Key).Objective.Value);
		}

		[Fact]
		public void AStrategyWithStepsFixesTheCloseDateAndCost()
		{
			OpportunityStrategy strategy = new OpportunityStrategy();
			Opportunity o = access.Read(deal.Key);
			// An empty strategy leaves the close date and cost editable, and one step locks both.
			// The overload without a strategy makes the close date editable again.
			access.AdjustFieldModifiabilityForStepCount(ref o, strategy);
			Assert.True(o.CloseDate.Modifiable && o.Cost.Modifiable);
			strategy.Steps.Add(new OpportunityStep());
			access.AdjustFieldModifiabilityForStepCount(ref o, strategy);
			Assert.False(o.CloseDate.Modifiable || o.Cost.Modifiable);
			access.AdjustFieldModifiabilityForStepCount(ref o);
			Assert.True(o.CloseDate.Modifiable);
		}

		[Fact]
		public void CompetitorsAreReadWithTheirCommentsAndANewOpportunityHasNone()
		{
			Company rival = new Company();
			rival.CompanyName.Value = "Rival";
			master.CreateAbEntryAccess(login).Insert(rival);
			access.AddCompetitorLink(deal, rival, false, "cheaper");
			Hashtable comments = new Hashtable();
			Assert.Equal(rival.Key, access.ReadFullCompetitorList(deal.Key, ref comments)[0].Key);
			Assert.Equal("cheaper", comments[rival.Key]);
			// An opportunity that was never stored has no partners.
			Assert.Empty(access.ReadFullPartnerList(new Opportunity(acme.Key).Key, ref comments));

			access.DeleteCompetitorLink(deal, rival);
			Assert.Empty(access.ReadFullCompetitorList(deal.Key, ref comments));
		}

		[Fact]
		public void AWonOpportunityIsStoredWithItsStatusNameAndCompletionDate()
		{
			// the dialog's status tab sets the status and the completion date's DateValue
			Opportunity won = access.ReadList(MxSearchString.MakeKEY(deal.Key))[0];
			// Status 3 is stored with the name "Won" in this address book.
			won.Status.Value = 3;
			won.CloseDate.DateValue = "2026-12-20";
			access.Update(won);
			Assert.Equal("Won", access.Read(deal.Key).StatusName.Value);
			Assert.Equal("2026-12-20", access.Read(deal.Key).CloseDate.DateValue);
		}

		[Fact]
		public void ServiceRefusesToRemoveADatabaseByTheIntegratedLogin()
		{
			ErrorMessage error = null;
			// The call runs inside a request. It returns false and passes back an error, and the
			// database file stays in place.
			Assert.False(WebServiceTests.InRequest(() => new Service().AddressBookMasterRemoveAddressBookAuth("sales", out error)));
			Assert.Equal("Windows authentication is not offered.", error.Message);
			Assert.True(File.Exists(Path.Combine(folder.Path, "sales.db")));
		}
	}
}
