/*
 * Runs the address book grids end to end. Companies are inserted through the base class's master
 * and login, and a session opened by EmployeeRequest carries the logged-in user and the search
 * string. MaxGrid2DataServerPage.Rows turns a grid data provider into a dictionary: "total" counts
 * the rows, "columns" holds the headings, and "rows" holds lists whose first cell is the entry
 * key. Further tests cover the recent entries list, the session search string that pages extend,
 * disabled users and the member lists of the access members dialog.
 */
using System;
using System.Collections;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using Valraria.Data;
using Valraria.Web.UI.MaxGrid;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class GridTests : SalesAddressBook
	{
		/// <summary>A request of the Employee portal's session, logged in as MASTER, with the page that handles it.</summary>
		private HttpSessionState Request()
		{
			// Each grid test gets its own session on the access members dialog page, with
			// _CUSTOMIZATION_ON set.
			HttpSessionState session = EmployeeRequest.Open(new Page(), "Dialogs/selectaccessmembers.aspx", master, login);
			session["_CUSTOMIZATION_ON"] = "1";
			return session;
		}

		private Company AddCompany(string name)
		{
			Company c = new Company();
			c.CompanyName.Value = name;
			master.CreateAbEntryAccess(login).Insert(c);
			return c;
		}

		[Fact]
		public void RecentEntriesListTheOpenedEntriesLatestFirstWithoutDeletedOnes()
		{
			AbEntryAccess access = master.CreateAbEntryAccess(login);
			Company acme = AddCompany("Acme"), bolt = AddCompany("Bolt"), crane = AddCompany("Crane");
			access.AddToRecentEntryList(acme.Key);
			access.AddToRecentEntryList(bolt.Key);
			access.AddToRecentEntryList(crane.Key);
			// Adding acme again moves it to the front instead of listing it twice. The list reads
			// acme, crane, bolt, and deleting bolt leaves acme, crane, which the asserts check in
			// that order with a count of two.
			access.AddToRecentEntryList(acme.Key);
			access.Delete(bolt.Key);
			AbEntryList recent = access.ReadRecentEntryList();
			Assert.Equal(new[] { acme.Key, crane.Key }, new[] { recent[0].Key, recent[1].Key });
			Assert.Equal(2, recent.Count);
		}

		[Fact]
		public void EntriesChosenOneAfterAnotherFromTheRecentListAreAllListed()
		{
			Company acme = AddCompany("Acme"), bolt = AddCompany("Bolt");
			EmployeeRequest.None();
			Valraria.Employee.RecentEntriesList page = new Valraria.Employee.RecentEntriesList();
			HttpSessionState session = EmployeeRequest.Open(page, "RecentEntriesList.aspx", master, login);
			// Page.SetContext is not public, so it is invoked by reflection to bind the page to
			// the current HttpContext that Open set up.
			typeof(Page).GetMethod("SetContext", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
			page.AddKeyToSearchString(acme.Key);
			page.AddKeyToSearchString(bolt.Key);
			// Both keys must be found through the session search string, so the second
			// AddKeyToSearchString call adds to the first rather than replacing it.
			AbEntryList listed = master.CreateAbEntryAccess(login).ReadList((string)session["_ab_searchstring"]);
			Assert.Equal(2, listed.Count);
		}

		[Fact]
		public void AMemberWhoIsNoUserCountsAsDisabled()
		{
			UserAccess users = master.CreateUserAccess(login);
			Assert.False(users.IsDisabledUser(User.GetUserKeyFromId("MASTER")));
			Assert.True(users.IsDisabledUser(User.GetUserKeyFromId("NOBODY")));
			// An unknown id gets the same display name that ComposeDeletedUserDisplayName builds
			// for its user key.
			Assert.Equal(User.ComposeDeletedUserDisplayName(User.GetUserKeyFromId("NOBODY")), master.CreateResourceAccess(login).GetUserDisplayNameById("NOBODY"));
		}
	
		[Fact]
		public void GridDataServerGivesTheAddressBookGridsRowsOfTheSearch()
		{
			HttpSessionState session = Request();
			Company acme = AddCompany("Acme");
			AddCompany("Bolt");
			ColumnSetupWith("Companies", "AbEntry", "Company", "{C.CompanyName}");
			// MakeLIST with only acme's key narrows the search to one of the two companies, so
			// total is 1 although Bolt exists.
			session[ABGridDataProvider.SearchStringSessionID] = MxSearchString.MakeLIST(new[] { acme.Key });
			ABGridDataProvider grid = new ABGridDataProvider(master, login, (User)session["loggedInUser"]);
			IDictionary rows = MaxGrid2DataServerPage.Rows(grid, null, null);
			Assert.Equal(1, rows["total"]);
			Assert.Equal(acme.Key, ((ArrayList)((ArrayList)rows["rows"])[0])[0]);
			Assert.Contains("Acme", ((ArrayList)((ArrayList)rows["rows"])[0]).ToArray());
		}

		[Fact]
		public void AColumnSetupWithAnEmptyColumnShowsEachHeadingOverItsData()
		{
			HttpSessionState session = Request();
			Company acme = AddCompany("Acme");
			// the properties dialog's Add pressed twice: a column with no field before the company's name
			ColumnSetupAccess setups = master.CreateColumnSetupAccess(login);
			ColumnSetup setup = new ColumnSetup();
			setup.Name.Value = "Wide";
			setup.ColumnSetupType.Value = "AbEntry";
			setups.Insert(setup);
			Column empty = new Column(), company = new Column();
			empty.Header.Value = "New column";
			empty.Width.Value = 15;
			company.Header.Value = "Company";
			company.Text.Value = "{C.CompanyName}";
			company.Width.Value = 20;
			// The empty column has a header and a width but no Text, and it comes first in the
			// list.
			setups.UpdateColumnList(setup.Key, new ColumnList { empty, company });
			User me = (User)session["loggedInUser"];
			new Valraria.Employee.ColumnSetupSelection(session, master, login, me).Put(Valraria.Employee.ColumnSetupSelection.Grid.AddressBook, setup.Key);
			session[ABGridDataProvider.SearchStringSessionID] = MxSearchString.MakeKEY(acme.Key);
			IDictionary rows = MaxGrid2DataServerPage.Rows(new ABGridDataProvider(master, login, me), null, null);
			// Only the company column survives. Neither the headings nor the row hold a cell for
			// the empty column, so a row is the key plus "Acme" and each heading lines up with its
			// data.
			Assert.Equal(new ArrayList { "Company" }, rows["columns"]);
			Assert.Equal(new ArrayList { acme.Key, "Acme" }, ((ArrayList)rows["rows"])[0]);
			Assert.Empty(setups.GetAbEntryRunningTotals(setup.Key, new ArrayList { acme.Key }, "en-US"));
		}

		[Fact]
		public void AGridNoPageHasShownGivesTheKeysOfTheSearch()
		{
			HttpSessionState session = Request();
			Company acme = AddCompany("Acme");
			AddCompany("Bolt");
			session[ABGridDataProvider.SearchStringSessionID] = MxSearchString.MakeKEY(acme.Key);
			// AllKeys is read without any earlier call to Rows and still holds exactly the key of
			// the session search.
			Assert.Equal(new ArrayList { acme.Key }, new ABGridDataProvider(master, login, (User)session["loggedInUser"]).AllKeys);
		}

		[Fact]
		public void AnEntryTheMoveContactDialogAddsJoinsTheListTheGridShows()
		{
			Valraria.Employee.Dialogs.AddressBook.MoveContact.MoveContact dialog = new Valraria.Employee.Dialogs.AddressBook.MoveContact.MoveContact();
			HttpSessionState session = EmployeeRequest.Open(dialog, "Dialogs/AddressBook/movecontact.aspx", master, login);
			Company acme = AddCompany("Acme"), bolt = AddCompany("Bolt");
			session[ABGridDataProvider.SearchStringSessionID] = MxSearchString.MakeKEY(acme.Key);
			ABGridDataProvider grid = new ABGridDataProvider(master, login, (User)session["loggedInUser"]);
			// Rows is called once first so the grid has shown a page. Then the dialog's private
			// AddEntryToList is invoked with the "AB" kind and bolt's key, and the second Rows
			// call must count both entries.
			MaxGrid2DataServerPage.Rows(grid, null, null);
			dialog.GetType().GetMethod("AddEntryToList", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(dialog, new object[] { "AB", bolt.Key });
			Assert.Equal(2, MaxGrid2DataServerPage.Rows(grid, null, null)["total"]);
		}

		[Fact]
		public void AFullAccessMemberLowersPublicToReadAccessAndTheListsComeBackByRight()
		{
			HttpSessionState session = Request();
			// The member key string starts with only public ("*" as a user key), so the grid shows
			// a single row.
			SelectedMembersGridDataProvider members = new SelectedMembersGridDataProvider(master, login, (User)session["loggedInUser"],
				(Valraria.Administrator.StrResourceMgr)session["StringResourceManager"], User.GetUserKeyFromId("*"), "", false);
			Assert.Equal(1, MaxGrid2DataServerPage.Rows(members, null, null)["total"]);
			members.AddMember(User.GetUserKeyFromId("MASTER"), "MASTER", SelectedMembersGridDataProvider.Permission.FullAccess);
			// Rebuilding EntityRights from the provider's member rights splits them by right:
			// MASTER has full access, and public drops to read access, shown as the key "User-*".
			EntityRights rights = new EntityRights(members.GetMemberRightCol());
			Assert.Equal("User-MASTER", rights.GetFullAccessMemberListStr());
			Assert.Equal("User-*", rights.GetReadAccessMemberListStr());
			Assert.Equal("MASTER", members.GetMemberNameListStr(rights.GetFullAccessMemberListStr()));
		}

		[Fact]
		public void PublicWithFullAccessKeepsTheOtherFullAccessMembersInTheList()
		{
			HttpSessionState session = Request();
			SelectedMembersGridDataProvider members = new SelectedMembersGridDataProvider(master, login, (User)session["loggedInUser"],
				(Valraria.Administrator.StrResourceMgr)session["StringResourceManager"], User.GetUserKeyFromId("*") + "|" + User.GetUserKeyFromId("MASTER"), "", false);
			Assert.Equal(2, MaxGrid2DataServerPage.Rows(members, null, null)["total"]);
			Assert.Equal("User-*|User-MASTER", new EntityRights(members.GetMemberRightCol()).GetFullAccessMemberListStr());
		}
	}
}
