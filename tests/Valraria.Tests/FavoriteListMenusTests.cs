/*
 * Tests the Add to and Remove from favourite list menu items of the cases and address book pages.
 * The first test checks the pages' markup and script. It then sets the session keys
 * favoriteListModifyListKey and favoriteListModifyKeyMode that the dialog's OK leaves behind, and
 * runs the grid providers' client commands. With SELECTED the command takes the provider's
 * Selection, and with CURRENT it takes the key argument. The second test drives the cases page's
 * ModifyFavoriteList with posted form fields instead, using cases$sel for ticked rows and
 * cases$cur for the chosen row. Visible counts from FavoriteListAccess show each result.
 */
using System.Collections;
using System.Reflection;
using System.Web.SessionState;
using System.Web.UI;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class FavoriteListMenusTests : SalesAddressBook
	{
		[Fact]
		public void CasesAndAddressBookFavoriteListItemsChooseTheListThenTheGridAddsOrRemovesTheRows()
		{
			foreach (string page in new[] { "CSCases.aspx", "AddressBook.aspx" })
			{
				string markup = System.IO.File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Content/" + page));
				// Both pages must route the two menu items through favListDlg, passing the mode
				// and the grid command that runs after the dialog.
				Assert.Contains("onclick=\"favListDlg('ADD', 'AddToFavoriteList'); return false;\"", markup);
				Assert.Contains("onclick=\"favListDlg('REM', 'RemoveFromFavoriteList'); return false;\"", markup);
				Assert.Contains("function favListDlg(mode, cmd) { favoriteListDialog('", markup);
			}
			Assert.Contains("openDlg('FavoriteListsModify.aspx?usgctx=", System.IO.File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Content/GridMenu.js")));
			CSCase valve = new CSCase();
			valve.Subject.Value = "Valve stuck";
			master.CreateCSCaseAccess(login).Insert(valve);
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			FavoriteListAccess lists = master.CreateFavoriteListAccess(login);
			FavoriteList urgent = new FavoriteList();
			urgent.Name.Value = "Urgent";
			lists.Insert(urgent);
			HttpSessionState session = EmployeeRequest.Open(new Page(), "Content/CSCases.aspx", master, login);
			User user = (User)session["loggedInUser"];
			// the dialog's OK keeps the list and the rows it takes (the ticked ones, else the chosen one) for the grid's command
			session["favoriteListModifyListKey"] = urgent.Key;
			session["favoriteListModifyKeyMode"] = "SELECTED";
			CSGridDataProvider cases = new CSGridDataProvider(master, login, user);
			cases.Selection = new ArrayList { valve.Key };
			cases.OnClientCommand("AddToFavoriteList", null, new ArrayList());
			// Both keys are set again before each command, as the dialog's OK would set them, so
			// each command does not depend on what the previous one left.
			session["favoriteListModifyListKey"] = urgent.Key;
			session["favoriteListModifyKeyMode"] = "CURRENT";
			// In CURRENT mode the row comes from the key argument, here a company on the address
			// book grid.
			new ABGridDataProvider(master, login, user).OnClientCommand("AddToFavoriteList", acme.Key, new ArrayList());
			Assert.Equal(1, lists.GetNumberOfVisibleCSCases(urgent.Key));
			// The one list now holds one case and one entry, each counted separately.
			Assert.Equal(1, lists.GetNumberOfVisibleAbEntries(urgent.Key));
			session["favoriteListModifyListKey"] = urgent.Key;
			session["favoriteListModifyKeyMode"] = "CURRENT";
			cases.OnClientCommand("RemoveFromFavoriteList", valve.Key, new ArrayList());
			Assert.Equal(0, lists.GetNumberOfVisibleCSCases(urgent.Key));
		}

		[Fact]
		public void CasesPageAddsTheTickedCasesToTheFavoriteListAndRemovesTheChosenOne()
		{
			CSCase valve = new CSCase(), pump = new CSCase();
			valve.Subject.Value = "Valve stuck";
			pump.Subject.Value = "Pump noisy";
			master.CreateCSCaseAccess(login).Insert(valve);
			master.CreateCSCaseAccess(login).Insert(pump);
			FavoriteListAccess lists = master.CreateFavoriteListAccess(login);
			FavoriteList urgent = new FavoriteList();
			urgent.Name.Value = "Urgent";
			lists.Insert(urgent);
			Valraria.Employee.Content.CSCases page = new Valraria.Employee.Content.CSCases();
			HttpSessionState session = EmployeeRequest.Open(page, "Content/CSCases.aspx", master, login);
			Valraria.Web.UI.MaxGrid.MaxGrid2 grid = new Valraria.Web.UI.MaxGrid.MaxGrid2();
			grid.ID = "cases";
			// The grid's ID matches the cases$ prefix of the posted field names, and it is put
			// into the page's private field where ModifyFavoriteList finds it.
			page.GetType().GetField("cases", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, grid);
			MethodInfo modify = page.GetType().GetMethod("ModifyFavoriteList", BindingFlags.Instance | BindingFlags.NonPublic);
			session["favoriteListModifyListKey"] = urgent.Key;
			// Both cases are posted as ticked, and true asks ModifyFavoriteList to add them.
			AddressBookPagesTests.PostForm(page, "cases$sel", valve.Key, "cases$sel", pump.Key);
			modify.Invoke(page, new object[] { true });
			Assert.Equal(2, lists.GetNumberOfVisibleCSCases(urgent.Key));
			session["favoriteListModifyListKey"] = urgent.Key;
			// Only the chosen row is posted. false removes it, leaving the one case added earlier.
			AddressBookPagesTests.PostForm(page, "cases$cur", pump.Key);
			modify.Invoke(page, new object[] { false });
			Assert.Equal(1, lists.GetNumberOfVisibleCSCases(urgent.Key));
		}
	}
}
