/*
 * Checks the activities grid for one company, the date-range and text filters, and how a task's
 * parent entry is named, each against the sales address book that the base class provides. The
 * constructor reads the logged-in user into me, opens an employee request on a plain page and
 * stores the company Acme, so every test starts from that one company. AddTask and Grid both build
 * on those two fields. Grid rows come from MaxGrid2DataServerPage.Rows as a dictionary: its "rows"
 * entry is a list of row lists and its "total" is their count. Handlers and Page members that are
 * not public are reached by reflection.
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
	/// <summary>
	/// The test classes here share the "data folder" collection, so xUnit runs them one after
	/// another, not in parallel.
	/// </summary>
	[Collection("data folder")]
	public class ActivitiesGridTests : SalesAddressBook
	{
		private readonly User me;
		private readonly Company acme = new Company();

		public ActivitiesGridTests()
		{
			me = master.CreateUserAccess(login).ReadLoggedInUser();
			// Later steps read HttpContext.Current and its session, such as the string resource
			// manager in the last test, so the request must be open before they run.
			EmployeeRequest.Open(new Page(), "Dialogs/TabbedDialogs/Dialog.aspx", master, login);
			// The user's time zone, as the portal's time-zone choice keeps it; the date filter counts its days in it.
			Valraria.Portal.Shared.TimeZoneHelper.UpdateSession("UTC", false);
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
		}

		/// <summary>
		/// Stores a task owned by me under parentKey. The tests pass 0 for completed on an open
		/// task and 1 on a done one, and the returned task carries the key that Insert gave it.
		/// </summary>
		private Task AddTask(string parentKey, string text, int completed)
		{
			Task t = new Task();
			t.Text.Value = text;
			t.Owner.Value = me.Key;
			t.ParentKey.Value = parentKey;
			t.DateTime.Value = "2026-12-14 09:30:00";
			t.Completed.Value = completed;
			master.CreateTaskAccess(login).Insert(t);
			return t;
		}

		private ActivitiesGridDataProvider Grid()
		{
			// ParentKey limits the rows to Acme's activities, which is why Bolt's task never
			// shows; OnToolbarData runs before any rows are read.
			ActivitiesGridDataProvider grid = new ActivitiesGridDataProvider(master, login, me);
			grid.ParentKey = acme.Key;
			grid.OnToolbarData();
			return grid;
		}

		/// <summary>
		/// Takes column 1 of each row, the activity's text, and sorts the list so asserts don't
		/// depend on row order. Rows with the texts Meet Acme then Call Acme give [Call Acme, Meet
		/// Acme].
		/// </summary>
		private static ArrayList Texts(IDictionary rows)
		{
			ArrayList texts = new ArrayList();
			foreach (ArrayList row in (ArrayList)rows["rows"]) texts.Add(row[1]);
			texts.Sort();
			return texts;
		}

		[Fact]
		public void TheGridListsTheCompanysTasksAndWithTheBoxItsAppointments()
		{
			AddTask(acme.Key, "Call Acme", 0);
			Company bolt = new Company();
			bolt.CompanyName.Value = "Bolt";
			master.CreateAbEntryAccess(login).Insert(bolt);
			AddTask(bolt.Key, "Call Bolt", 0);
			Appointment meeting = new Appointment();
			meeting.Text.Value = "Meet Acme";
			meeting.OwnerId.Value = me.Key;
			meeting.ParentKey.Value = acme.Key;
			meeting.DateTime.Value = "2026-12-15 14:00:00";
			meeting.EndDateTime.Value = "2026-12-15 15:00:00";
			AppMember member = new AppMember();
			member.Key = me.Key;
			member.Id = me.UserId.Value;
			meeting.Users = new AppMember[] { member };
			master.CreateAppointmentAccess(login).Insert(meeting);

			ActivitiesGridDataProvider grid = Grid();
			// Without the appointments box, only the open task under Acme is listed.
			Assert.Equal(new ArrayList { "Call Acme" }, Texts(MaxGrid2DataServerPage.Rows(grid, null, null)));
			grid.ChangeToolbarValue("ShowAppointmentsChk", "1");
			IDictionary rows = MaxGrid2DataServerPage.Rows(grid, null, null);
			Assert.Equal(new ArrayList { "Call Acme", "Meet Acme" }, Texts(rows));
			// Column 0 holds the row's key. For an appointment it is the appointment's key
			// prefixed with A; tasks take the prefix T.
			Assert.Equal("A" + meeting.Key, ((ArrayList)((ArrayList)rows["rows"])[1])[0]);
		}

		[Fact]
		public void CompletedTasksShowOnlyWithTheBoxAndAMissingRowStaysWhenDeleting()
		{
			Task done = AddTask(acme.Key, "Sent offer", 1);
			ActivitiesGridDataProvider grid = Grid();
			// The only task is completed, so without the box the grid is empty.
			Assert.Equal(0, MaxGrid2DataServerPage.Rows(grid, null, null)["total"]);
			grid.ChangeToolbarValue("ShowCompletedChk", "1");
			Assert.Equal(new ArrayList { "Sent offer" }, Texts(MaxGrid2DataServerPage.Rows(grid, null, null)));

			// One key names the stored task and the other no record. Only the first lands in
			// RecordsToRemove, and the missing one doesn't stop the call.
			grid.OnDeleteRecords(new ArrayList { "T" + done.Key, "TTask-missing" });
			Assert.Equal(new ArrayList { "T" + done.Key }, grid.RecordsToRemove);
			// After the delete the grid lists nothing, even with completed tasks shown.
			Assert.Equal(0, MaxGrid2DataServerPage.Rows(grid, null, null)["total"]);
		}

		[Fact]
		public void CustomerTabsDateFilterChangeIsRaisedOnceThePageHasLoaded()
		{
			Page page = new Page();
			Valraria.Web.UI.MaxGridBase grid = new Valraria.Web.UI.MaxGridBase();
			grid.ID = "ActivitiesGrid";
			page.Controls.Add(grid);
			string changed = null;
			grid.FilterChange += delegate(object sender, string id) { changed = id; };
			// the filter's change (onDateRangeFilterChange) posts the grid its PostBackChangeValue
			((IPostBackEventHandler)grid).RaisePostBackEvent(new Valraria.Web.UI.MaxGridFilter("ActivityDateRangeFilter", "Filter:", null, "Today").PostBackChangeValue);
			Assert.Null(changed);
			// OnLoadComplete is protected on Page, so reflection calls it as the page's life cycle
			// would. The change held since the post-back is raised only here.
			typeof(Page).GetMethod("OnLoadComplete", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(page, new object[] { EventArgs.Empty });
			Assert.Equal("ActivityDateRangeFilter", changed);
		}

		[Fact]
		public void TheActivitiesFilterKeepsATextGivenOrClearedWithoutDates()
		{
			Valraria.Employee.Dialogs.Hotlist.ActivitiesFilter dialog = new Valraria.Employee.Dialogs.Hotlist.ActivitiesFilter();
			HttpSessionState session = EmployeeRequest.Open(dialog, "Dialogs/Hotlist/ActivitiesFilter.aspx", master, login);
			AddressBookPagesTests.PostForm(dialog);
			Func<string, System.Reflection.FieldInfo> member = name => dialog.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			member("StartDateTextBox").SetValue(dialog, new Valraria.Web.UI.MaxDatePicker());
			member("EndDateTextbox").SetValue(dialog, new Valraria.Web.UI.MaxDatePicker());
			System.Web.UI.WebControls.TextBox text = new System.Web.UI.WebControls.TextBox();
			member("textSearchText").SetValue(dialog, text);
			member("m_StrResMgr").SetValue(dialog, session["StringResourceManager"]);
			Valraria.Employee.Storage storage = new Valraria.Employee.Storage(session);
			// A typed text, then an empty one: each must reach the session storage, and the empty
			// one clears the earlier text.
			foreach (string typed in new[] { "Call Acme", "" })
			{
				text.Text = typed;
				dialog.GetType().GetMethod("btnOk_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
				Assert.Equal(typed, storage.TextFilter);
			}
		}

		[Fact]
		public void ACustomDateRangeWithNoDatesYetFiltersUpToToday()
		{
			// the cases' deadline filter, before any range was kept in the session
			Valraria.Employee.DateRange.Init(new Page(), "DeadlineDate", false, "MM/dd/yyyy");
			string filter = Valraria.Employee.DateRange.CreateFilterRange("Custom", "", "");
			// Only the fixed start bound is checked; the end that follows depends on the day the
			// test runs.
			Assert.StartsWith("RANGE(DeadlineDate, \"1900-01-01\", ", filter);
		}

		[Fact]
		public void ACustomerTasksCustomDateRangeWithNoDatesYetFiltersToday()
		{
			// the customer portal's activities tab, before any range was kept in the session
			Page page = new Page();
			typeof(Page).GetMethod("SetContext", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
			Valraria.External.DateRange.Init(page, "DateTime", true, "MM/dd/yyyy");
			// The result is expected in yyyy-MM-dd although Init was given MM/dd/yyyy, with today
			// as both bounds.
			string today = DateTime.Today.ToString("yyyy-MM-dd");
			Assert.Equal("RANGE(DateTime, \"" + today + "\", \"" + today + "\") ", Valraria.External.DateRange.CreateFilterRange("Custom", "", ""));
		}

		[Fact]
		public void ATasksCaseWithoutAContactGivesItsEntryAsTheClient()
		{
			CSCase c = new CSCase();
			c.Subject.Value = "Printer jams";
			// The case's parent is Acme and no contact is set.
			c.ParentKey = acme.Key;
			master.CreateCSCaseAccess(login).Insert(c);
			Task t = AddTask(c.Key, "Call about the printer", 0);

			Valraria.Employee.Content.ParentListManager parents = new Valraria.Employee.Content.ParentListManager(master, login, me);
			// Prepare is given the task before its parent is looked up by the case's key.
			parents.Prepare(t);
			string name = "", contact = "", key = "";
			parents.GetParentName(c.Key, ref name, ref contact, ref key, (Valraria.Administrator.StrResourceMgr)HttpContext.Current.Session["StringResourceManager"]);
			// Acme's name and key come back even though the parent passed in is the case.
			Assert.Equal("Acme", name);
			Assert.Equal(acme.Key, key);
		}
	}
}
