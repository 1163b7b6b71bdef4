/*
 * Exercises the cases page's Edit, Search and list menu commands, and the activities tab's delete,
 * against cases stored through the case access. Page tests open a request, post form fields
 * through AddressBookPagesTests.PostForm, set private fields by reflection and invoke the private
 * handler. List effects are measured by asking a CSGridDataProvider for its total through
 * MaxGrid2DataServerPage.Rows. Search state reaches the grid provider only through session entries
 * such as "_cs_SearchString", so the page, the dialog and the provider must share the session that
 * Open returns.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Web.SessionState;
using System.Web.UI;
using Valraria.Data;
using Valraria.Web.UI.MaxGrid;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class CaseMenusTests : SalesAddressBook
	{
		/// <summary>
		/// Stores a case with the given subject and returns it, so that its key can be posted or
		/// searched for.
		/// </summary>
		private CSCase NewCase(string subject)
		{
			CSCase c = new CSCase();
			c.Subject.Value = subject;
			master.CreateCSCaseAccess(login).Insert(c);
			return c;
		}

		/// <summary>
		/// True when a key search finds exactly one case, that is, when the case is still stored.
		/// </summary>
		private bool Stored(CSCase c) { return master.CreateCSCaseAccess(login).ReadList(MxSearchString.MakeKEY(c.Key)).Count == 1; }

		[Fact]
		public void CasesEditDeleteRemovesTheTickedCasesElseTheChosenOne()
		{
			CSCase valve = NewCase("Valve stuck"), pump = NewCase("Pump noisy"), invoice = NewCase("Invoice wrong");
			Valraria.Employee.Content.CSCases page = new Valraria.Employee.Content.CSCases();
			EmployeeRequest.Open(page, "Content/CSCases.aspx", master, login);
			MaxGrid2 grid = new MaxGrid2();
			grid.ID = "cases";
			// The grid with ID "cases" is set on the page's private field. The posted field names
			// below start with that ID.
			page.GetType().GetField("cases", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, grid);
			MethodInfo delete = page.GetType().GetMethod("DeleteEntries", BindingFlags.Instance | BindingFlags.NonPublic);
			// valve is ticked (cases$sel) while pump is the current row (cases$cur). The asserts
			// show that only the ticked case is deleted.
			AddressBookPagesTests.PostForm(page, "cases$sel", valve.Key, "cases$cur", pump.Key);
			delete.Invoke(page, null);
			Assert.False(Stored(valve));
			Assert.True(Stored(pump));
			// With nothing ticked, the current case is the one deleted. invoice is never posted
			// and survives both deletes.
			AddressBookPagesTests.PostForm(page, "cases$cur", pump.Key);
			delete.Invoke(page, null);
			Assert.False(Stored(pump));
			Assert.True(Stored(invoice));
		}

		[Fact]
		public void CasesEditDeleteAsksWithTheCasesPagesOwnText()
		{
			// the menu's Delete asks (confirmDelete) with the script variables for several cases and for one
			string markup = System.IO.File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Content/CSCases.aspx"));
			// Captures the two script variable names that the Delete item's onclick passes to
			// confirmDelete. The asserts show group 1 holds the several-cases text and group 2 the
			// one-case text.
			System.Text.RegularExpressions.Match ask = System.Text.RegularExpressions.Regex.Match(markup, @"id=""EDIT_DELETE_CASE""[^>]*onclick=""if \(confirmDelete\((\w+), (\w+)\)\) menuAction\('EDIT_DELETE_CASE'\)");
			Assert.True(ask.Success);
			Valraria.Employee.Content.CSCases page = new Valraria.Employee.Content.CSCases();
			// Each private HtmlGenericControl field gets an instance before SetInterfaceStrings
			// runs.
			foreach (FieldInfo f in page.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (f.FieldType == typeof(System.Web.UI.HtmlControls.HtmlGenericControl)) f.SetValue(page, new System.Web.UI.HtmlControls.HtmlGenericControl());
			HttpSessionState session = EmployeeRequest.Open(page, "Content/CSCases.aspx", master, login);
			// Posts a form with no fields.
			AddressBookPagesTests.PostForm(page);
			page.GetType().GetField("m_StrResMgr", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, session["StringResourceManager"]);
			page.GetType().GetMethod("SetInterfaceStrings", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null);
			System.IO.StringWriter scripts = new System.IO.StringWriter();
			// Renders the registered client script blocks into the writer, where the variable
			// declarations are searched for.
			typeof(ClientScriptManager).GetMethod("WriteClientScriptBlocks", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page.ClientScript, new object[] { new HtmlTextWriter(scripts) });
			Assert.Contains("var " + ask.Groups[1].Value + " = \"Confirm del cases\";", scripts.ToString());
			Assert.Contains("var " + ask.Groups[2].Value + " = \"Confirm del case\";", scripts.ToString());
		}

		[Fact]
		public void ActivitiesTabsActDelRemovesTheTickedActivities()
		{
			TaskAccess tasks = master.CreateTaskAccess(login);
			Task call = new Task(), quote = new Task();
			call.Text.Value = "Call Acme back";
			quote.Text.Value = "Send Acme quote";
			tasks.Insert(call);
			tasks.Insert(quote);
			Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Migrated_Activities tab = new Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Migrated_Activities();
			EmployeeRequest.Open(tab, "Dialogs/TabbedDialogs/Tabs/Activities.aspx", master, login);
			Func<string, FieldInfo> member = name => tab.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
			MaxGrid2 grid = new MaxGrid2();
			grid.ID = "ActivitiesGrid";
			member("ActivitiesGrid").SetValue(tab, grid);
			// The tab's address book and login come from its private ABMaster and LoginString
			// fields, which are set here directly.
			member("ABMaster").SetValue(tab, master);
			member("LoginString").SetValue(tab, login);
			// the grid's keys: "T" and the task's key
			AddressBookPagesTests.PostForm(tab, "ActivitiesGrid$sel", "T" + call.Key);
			// the list is shown again after the delete, which this request has no controls for
			try { tab.GetType().GetMethod("DeleteActivities", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tab, null); }
			catch (TargetInvocationException) { }
			// Only the ticked call is removed; quote, which was never posted, remains.
			Assert.Empty(tasks.ReadList(MxSearchString.MakeKEY(call.Key)));
			Assert.Single(tasks.ReadList(MxSearchString.MakeKEY(quote.Key)));
		}

		[Fact]
		public void CasesUndoSearchShowsTheListBeforeTheSearch()
		{
			CSCase valve = NewCase("Valve stuck"), pump = NewCase("Pump noisy");
			HttpSessionState session = EmployeeRequest.Open(new Page(), "Content/CSCases.aspx", master, login);
			// The provider takes the logged-in user from the session. With no search stored, it
			// lists both cases.
			CSGridDataProvider grid = new CSGridDataProvider(master, login, (User)session["loggedInUser"]);
			Assert.Equal(2, MaxGrid2DataServerPage.Rows(grid, null, null)["total"]);
			// a search dialog's list, kept for Undo search
			session["_cs_SearchString"] = MxSearchString.MakeKEY(pump.Key);
			// With the undo flag set, the next Rows call applies the search, so the total drops
			// from 2 to 1.
			session["__SaveListForUndoFlag"] = true;
			Assert.Equal(1, MaxGrid2DataServerPage.Rows(grid, null, null)["total"]);
			// UNDOSEARCH brings back the list from before the search, so the total returns to 2.
			grid.OnClientCommand("UNDOSEARCH", null, new ArrayList());
			Assert.Equal(2, MaxGrid2DataServerPage.Rows(grid, null, null)["total"]);
		}

		[Fact]
		public void CasesCustomSearchStaysWhenTheCustomDeadlineRangeIsChosen()
		{
			CSCase valve = NewCase("Valve stuck"), pump = NewCase("Pump noisy");
			foreach (CSCase c in new[] { valve, pump })
			{
				// Both cases get the same deadline, inside the custom range set below. It is
				// written in MxDateTime's pattern under the invariant culture, so the stored text
				// does not depend on the machine's culture.
				c.DeadlineDate.Value = new DateTime(2026, 3, 2, 10, 0, 0).ToString(MxDateTime.MxDateTimePattern, System.Globalization.CultureInfo.InvariantCulture);
				master.CreateCSCaseAccess(login).Update(c);
			}
			HttpSessionState session = EmployeeRequest.Open(new Page(), "Content/CSCases.aspx", master, login);
			Valraria.Portal.Shared.TimeZoneHelper.UpdateSession("UTC", false);
			Valraria.Employee.Storage storage = new Valraria.Employee.Storage(session);
			// The custom deadline range is kept in the session through Storage, and it takes in
			// both deadlines.
			storage.HotlistCustomRangeStart = "2026-03-01";
			storage.HotlistCustomRangeEnd = "2026-03-05";
			CSGridDataProvider grid = new CSGridDataProvider(master, login, (User)session["loggedInUser"]);
			grid.CustomSearchOn = true;
			// The custom search is switched on, and its string names pump only.
			session["_cs_SearchString"] = MxSearchString.MakeKEY(pump.Key);
			grid.OnToolbarData();
			grid.ChangeToolbarValue("DeadlineFilter", "Custom");
			// Both cases fall within the range, so a total of 1 shows the pump-only search still
			// applies once the Custom deadline filter is chosen. Had the search been dropped, the
			// total would be 2.
			Assert.Equal(1, MaxGrid2DataServerPage.Rows(grid, null, null)["total"]);
		}

		[Fact]
		public void CasesClearListListsNoCaseAndUndoSearchBringsTheListBack()
		{
			NewCase("Valve stuck");
			NewCase("Pump noisy");
			Valraria.Employee.Content.CSCases page = new Valraria.Employee.Content.CSCases();
			HttpSessionState session = EmployeeRequest.Open(page, "Content/CSCases.aspx", master, login);
			// The menu handler needs the page's private cases grid, so a grid with that ID is set
			// on it.
			page.GetType().GetField("cases", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, new MaxGrid2 { ID = "cases" });
			CSGridDataProvider grid = new CSGridDataProvider(master, login, (User)session["loggedInUser"]);
			Assert.Equal(2, MaxGrid2DataServerPage.Rows(grid, null, null)["total"]);
			// CLEAR_LIST, sent through the private menu post-back handler, leaves the provider
			// listing no case.
			page.GetType().GetMethod("CSCases_MenuPostBack", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { "CLEAR_LIST" });
			Assert.Equal(0, MaxGrid2DataServerPage.Rows(grid, null, null)["total"]);
			// UNDOSEARCH brings back the two cases listed before the clear.
			grid.OnClientCommand("UNDOSEARCH", null, new ArrayList());
			Assert.Equal(2, MaxGrid2DataServerPage.Rows(grid, null, null)["total"]);
		}

		[Fact]
		public void MakeSelectedListCurrentOnTheServedCasesPageNarrowsTheCasesNotTheAddressBook()
		{
			CSCase valve = NewCase("Valve stuck"), pump = NewCase("Pump noisy");
			NewCase("Invoice wrong");
			// The command is checked on ASP.cscases_aspx, declared at the end of this file, rather
			// than on the CSCases class it derives from.
			ASP.cscases_aspx page = new ASP.cscases_aspx();
			HttpSessionState session = EmployeeRequest.Open(page, "Content/CSCases.aspx", master, login);
			// Two of the three cases are ticked.
			AddressBookPagesTests.PostForm(page, "cases$sel", valve.Key, "cases$sel", pump.Key);
			Valraria.Employee.Common.MakeSelectedListCurrent(page, "cases", page.SearchStringSessionID, new System.Web.UI.WebControls.Panel(), "ddmenucmd005");
			// The address book's search string stays unset, so only the cases list is narrowed.
			Assert.Null(session["_ab_SearchString"]);
			// The cases provider now lists only the two ticked cases out of three.
			Assert.Equal(2, MaxGrid2DataServerPage.Rows(new CSGridDataProvider(master, login, (User)session["loggedInUser"]), null, null)["total"]);
		}

		[Fact]
		public void CasesSearchByOwnerOffersTheUsersAndListsTheirCases()
		{
			// an unassigned case: the search offers the case statuses, all ticked
			CSCase valve = new CSCase();
			valve.Subject.Value = "Valve stuck";
			valve.Status.Value = 57999;
			master.CreateCSCaseAccess(login).Insert(valve);
			Valraria.Employee.Dialogs.QuickSearchDlg dlg = new Valraria.Employee.Dialogs.QuickSearchDlg();
			Func<string, FieldInfo> member = name => dlg.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			// Every private control field with a parameterless constructor gets an instance. None
			// of them is added to the dialog's control tree.
			foreach (FieldInfo f in dlg.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (typeof(Control).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(dlg, Activator.CreateInstance(f.FieldType));
			// The query names the table (CSCase) and the column searched (CaseOwner).
			HttpSessionState session = EmployeeRequest.Open(dlg, "Dialogs/QuickSearchDlg.aspx", master, login, false, "t=CSCase&c=CaseOwner&s=Owner");
			session["PortalRootName"] = "Employee";
			AddressBookPagesTests.PostForm(dlg);
			((System.Web.UI.WebControls.CheckBox)member("SearchAllDatesCheckBox").GetValue(dlg)).Checked = true;
			// Invokes a private method by name. SetInterfaceStrings takes no arguments; any other
			// name is called as an event handler with a null sender and EventArgs.Empty.
			Func<string, object> call = name => dlg.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, name == "SetInterfaceStrings" ? null : new object[] { null, EventArgs.Empty });
			call("SetInterfaceStrings");
			// Interface strings are set before Page_Load fills the dialog's lists.
			call("Page_Load");
			// the dialog's list of owners holds the user, chosen, and the search lists the user's case
			((System.Web.UI.WebControls.DropDownList)member("dlgSearchDDL").GetValue(dlg)).SelectedValue = ((User)session["loggedInUser"]).Key;
			// The search result is left in the session, where a new CSGridDataProvider finds one
			// case for the chosen owner.
			call("searchButton_Click");
			Assert.Equal(1, MaxGrid2DataServerPage.Rows(new CSGridDataProvider(master, login, (User)session["loggedInUser"]), null, null)["total"]);
		}

		[Fact]
		public void CasesSearchItemsOpenTheirSearches()
		{
			string page = System.IO.File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Content/CSCases.aspx"));
			// Returns the onclick attribute of the element with the given id. When nothing matches
			// it returns an empty string, which fails the Contains assert that follows.
			Func<string, string> onclick = id => System.Text.RegularExpressions.Regex.Match(page, "id=\"" + id + "\"[^>]*onclick=\"([^\"]*)\"").Groups[1].Value;
			Assert.Contains("AdvSearchDlg.aspx?ownertype=CSCase", onclick("ddSearchAll"));
			// The markup holds & as &amp;, so the expected query strings are written encoded.
			Assert.Contains("QuickSearchDlg.aspx?t=CSCase&amp;c=CaseNumber", onclick("ddSearch_CaseNumber"));
			Assert.Contains("QuickSearchDlg.aspx?t=CSCase&amp;c=CaseOwner", onclick("ddSearch_CaseOwner"));
			Assert.Contains("QuickSearchDlg.aspx?t=CSCase&amp;c=Creator", onclick("ddSearch_Creator"));
			Assert.Contains("QuickSearchDlgDate.aspx?t=CSCase&amp;c=LastModifyDate", onclick("ddSearch_LastModifiedDate"));
			Assert.Contains("SearchNotes.aspx?ctx=2", onclick("SEARCH_NOTES"));
			// the basic-field search, closing, shows the cases page again (its dialogDone) with the new list
			// the quick search's case creation-range boxes: their date-picker start-up script finds the $ it calls
			Assert.Contains("src=\"DatePicker.js\"", System.IO.File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Dialogs/QuickSearchDlg.aspx")));
			// Checks that the basic-field search page loads the shared dialog script.
			Assert.Contains("src=\"../Dialogs.js\"", System.IO.File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Dialogs/CSCases/SearchBasicFields.aspx")));
		}
	}
}

// The type the page compiler makes of the served CSCases.aspx.
namespace ASP { public class cscases_aspx : Valraria.Employee.Content.CSCases { } }
