/*
 * Checks calendar, hot-list, conflict-check and non-workday behaviour against the access layer and
 * the pages that use it, with appointments for MASTER and a second user. The constructor saves
 * user ANNA straight into the sales.db store in the base class's folder and keeps her key, so she
 * can be an attendee without going through the user access. Book derives both start and end from a
 * length, and CalendarOf reads one user's appointments for a single day. Request opens a portal
 * request whose session the grid and conflict-check tests read. The later tests drive the task
 * grid provider, ConflictCheck, the non-workday page and the data web service.
 */
extern alias webservice;
using System;
using System.Collections;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Data;
using System.Globalization;
using Valraria.Data;
using Xunit;
using Service = webservice::ValrariaWebServiceData;
using ErrorMessage = webservice::ErrorMessage;
using WebOption = webservice::Option;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class CalendarPagesTests : SalesAddressBook
	{
		private readonly AppointmentAccess appointments;
		/// <summary>
		/// The user key of MASTER, in the form the access layer takes in user lists and owner
		/// searches.
		/// </summary>
		private const string Me = "User-MASTER";
		/// <summary>
		/// The key ANNA received when she was saved; it is set only in the constructor.
		/// </summary>
		private readonly string anna;

		public CalendarPagesTests()
		{
			User u = new User();
			u.UserId.Value = "ANNA";
			// Written directly through AbStore on the database file, not through UserAccess.
			new AbStore(System.IO.Path.Combine(folder.Path, "sales.db")).Save(u);
			anna = u.Key;
			appointments = master.CreateAppointmentAccess(login);
		}

		private static string At(DateTime d) { return d.ToString(MxDateTime.MxDateTimePattern, CultureInfo.InvariantCulture); }

		/// <summary>
		/// An AppMember known only by its key.
		/// </summary>
		private static AppMember Member(string key)
		{
			AppMember m = new AppMember();
			m.Key = key;
			return m;
		}

		private Appointment Book(string text, DateTime start, int minutes, params string[] users)
		{
			Appointment a = new Appointment();
			a.Text.Value = text;
			a.DateTime.Value = At(start);
			// The end is the start plus the minutes, so a negative length gives an end before the
			// start, as the refusal test needs.
			a.EndDateTime.Value = At(start.AddMinutes(minutes));
			foreach (string user in users) a.Users.Add(Member(user));
			return a;
		}

		private AppointmentList CalendarOf(string user, DateTime day)
		{
			// Using the same day as both ends of the range reads just that one day.
			return appointments.ReadListSpecial("", user, "", day.ToString("yyyy-MM-dd"), day.ToString("yyyy-MM-dd"), false, 0);
		}

		[Fact]
		public void AnAppointmentWithAnotherUserAndAResourceStandsInBothCalendars()
		{
			master.CreateResourceAccess(login).InsertResource("Projector");
			AppMember projector = appointments.GetAllResources()[0];
			Appointment a = Book("Review", new DateTime(2026, 3, 2, 10, 0, 0), 60, Me, anna);
			a.Resources.Add(projector);
			appointments.Insert(a);

			AppointmentList mine = CalendarOf(Me, new DateTime(2026, 3, 2)), hers = CalendarOf(anna, new DateTime(2026, 3, 2));
			Assert.Single(mine);
			Assert.Single(hers);
			Assert.Equal(a.Key, mine[0].Key);
			// Each user's copy may carry its own key, so the two are compared with
			// IsTheSameAppointment and not by equality.
			Assert.True(AppointmentAccess.IsTheSameAppointment(mine[0].Key, hers[0].Key));
			Assert.Equal(2, hers[0].Users.Count);
			Assert.Equal("Projector", appointments.GetAllResources()[0].DisplayName);
			Assert.Equal(projector.Key, hers[0].Resources[0].Key);
			Assert.Equal(0, hers[0].Rsvp.Value);
			// Nothing on the following day, which shows the read stays within one day.
			Assert.Empty(CalendarOf(Me, new DateTime(2026, 3, 3)));
		}

		[Fact]
		public void OneOccurrenceOfARecurringAppointmentChangesAlone()
		{
			Appointment a = Book("Stand-up", new DateTime(2026, 3, 2, 9, 0, 0), 15, Me);
			a.IsRecurring.Value = 1;
			// Frequency 0 repeats daily here: from 2 to 4 March there is an occurrence on each
			// day, as the reads below show.
			a.RecurringFrequency.Value = 0;
			a.RecurringEndDate.Value = At(new DateTime(2026, 3, 4));
			appointments.Insert(a);
			Appointment second = CalendarOf(Me, new DateTime(2026, 3, 3))[0];
			second.DateTime.Value = At(new DateTime(2026, 3, 3, 11, 0, 0));
			second.EndDateTime.Value = At(new DateTime(2026, 3, 3, 11, 30, 0));
			// With both flags false, only this occurrence moves to 11:00, and 4 March stays at
			// 09:00.
			appointments.Update(second, false, false);

			Assert.Equal("2026-03-03 11:00:00", CalendarOf(Me, new DateTime(2026, 3, 3))[0].DateTime.Value.Substring(0, 19));
			Assert.Equal("2026-03-04 09:00:00", CalendarOf(Me, new DateTime(2026, 3, 4))[0].DateTime.Value.Substring(0, 19));

			Appointment first = CalendarOf(Me, new DateTime(2026, 3, 2))[0];
			first.DateTime.Value = At(new DateTime(2026, 3, 2, 8, 0, 0));
			first.EndDateTime.Value = At(new DateTime(2026, 3, 2, 8, 15, 0));
			// With the last flag true, moving the first occurrence to 08:00 also moves later ones,
			// so 4 March now starts at 08:00.
			appointments.Update(first, false, true);
			Assert.Equal("2026-03-04 08:00:00", CalendarOf(Me, new DateTime(2026, 3, 4))[0].DateTime.Value.Substring(0, 19));
		}

		[Fact]
		public void AnAppointmentThatEndsBeforeItStartsIsRefused()
		{
			Appointment a = Book("Backwards", new DateTime(2026, 3, 2, 10, 0, 0), -30, Me);
			Assert.Throws<MxValidationException>(() => appointments.Insert(a));
			// The refused insert leaves nothing stored for that day.
			Assert.Empty(CalendarOf(Me, new DateTime(2026, 3, 2)));
		}

		[Fact]
		public void TheHotListShowsTheOwnersTasksInItsDefaultViewAndATaskIsReassigned()
		{
			TaskAccess tasks = master.CreateTaskAccess(login);
			Task t = new Task();
			t.Owner.Value = Me;
			t.Text.Value = "Call back";
			// Dated 09:00 on the day the test runs.
			t.DateTime.Value = At(DateTime.Today.AddHours(9));
			tasks.Insert(t);
			ColumnSetupAccess setups = master.CreateColumnSetupAccess(login);
			// The first task column setup is the default hot-list one, as the next assert checks.
			ColumnSetup view = setups.ReadTaskColumnSetupList()[0];
			Assert.Equal(ColumnSetupAccess.DefaultHotlistSetupName, view.Name.Value);

			TaskList read = null;
			AppointmentList appts = null;
			// read and appts come back through ref parameters, and read supplies the task that is
			// reassigned below.
			DataTable table = setups.ReadTaskView(view.Key, MxSearchString.MakeEQ("OwnerKey", Me), 0, "en-US", null, false, ref read, ref appts, false, Me);
			Assert.Equal(t.Key, table.Rows[0]["KEY"]);
			// In the default view the task's text lands in column DATA0003.
			Assert.Equal("Call back", table.Rows[0]["DATA0003"]);

			// Reassign moves ownership, so none is left with MASTER and one is with ANNA.
			tasks.Reassign(read[0], anna);
			Assert.Empty(tasks.ReadList(MxSearchString.MakeEQ("OwnerKey", Me)));
			Assert.Single(tasks.ReadList(MxSearchString.MakeEQ("OwnerKey", anna)));
		}

		[Fact]
		public void TheHotListGridCompletesAndReassignsATask()
		{
			Page page = Request();
			TaskAccess tasks = master.CreateTaskAccess(login);
			Task t = new Task();
			t.Owner.Value = Me;
			t.Text.Value = "Call back";
			t.DateTime.Value = At(DateTime.Today.AddHours(9));
			tasks.Insert(t);
			// The grid takes the logged-in user and the resource manager from the session that
			// Request opened.
			TaskGridDataProvider grid = new TaskGridDataProvider(master, login, (User)page.Session["loggedInUser"], (Valraria.Administrator.StrResourceMgr)page.Session["StringResourceManager"]);
			grid.OnToolbarData();
			// Rows returns a table whose rows entry is a list of row lists, and the first row
			// holds the task's text.
			Assert.Contains("Call back", ((ArrayList)((ArrayList)Valraria.Web.UI.MaxGrid.MaxGrid2DataServerPage.Rows(grid, null, null)["rows"])[0]).ToArray());

			grid.OnClientCommand("COMPLETE", t.Key, new ArrayList { "false", "false", "true" });
			// COMPLETE marks the task done, so Completed reads 1.
			Assert.Equal(1, tasks.ReadList(MxSearchString.MakeEQ("OwnerKey", Me))[0].Completed.Value);
			// REASSIGN takes the target user from the session key ReassignToUser; its argument
			// list is empty here.
			page.Session["ReassignToUser"] = anna;
			grid.OnClientCommand("REASSIGN", t.Key, new ArrayList());
			Assert.Single(tasks.ReadList(MxSearchString.MakeEQ("OwnerKey", anna)));
		}

		[Fact]
		public void TheHotListsViewInAddressBookGivesTheEntryOfATaskWithoutAContact()
		{
			Page page = Request();
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			// The task is made for the company's key and has no contact.
			Task t = new Task(acme.Key);
			t.Owner.Value = Me;
			t.Text.Value = "Call Acme";
			master.CreateTaskAccess(login).Insert(t);
			TaskGridDataProvider grid = new TaskGridDataProvider(master, login, (User)page.Session["loggedInUser"], (Valraria.Administrator.StrResourceMgr)page.Session["StringResourceManager"]);
			grid.OnRowExtraData("VIEWINABBTN", t.Key);
			// The ExtraData entry is an object array whose first item is the company's key.
			Assert.Equal(acme.Key, ((object[])grid.ExtraData["ExtraData"])[0]);
		}

		[Fact]
		public void MyWorkDayCarriesForwardOnlyUnfinishedAppointments()
		{
			// Both appointments lie in the past, and only Done is marked complete. The read from
			// 1900-01-01 to today therefore returns only Open.
			Appointment done = Book("Done", DateTime.Today.AddDays(-2).AddHours(9), 30, Me), open = Book("Open", DateTime.Today.AddDays(-1).AddHours(9), 30, Me);
			appointments.Insert(done);
			appointments.Insert(open);
			appointments.MarkCompleteFull(done.Key, false, true);
			AppointmentList list = appointments.ReadListForMyWorkDay(Me, "1900-01-01", DateTime.Today.ToString("yyyy-MM-dd"), true, 0);
			Assert.Single(list);
			Assert.Equal("Open", list[0].Text.Value);
		}

		/// <summary>A request of the Employee portal's session, logged in as MASTER, with the page that handles it.</summary>
		private Page Request()
		{
			Page page = new Page();
			// Open returns the session, and customization is switched on in it through
			// _CUSTOMIZATION_ON.
			EmployeeRequest.Open(page, "Content/Hotlist.aspx", master, login)["_CUSTOMIZATION_ON"] = "1";
			Valraria.Portal.Shared.TimeZoneHelper.UpdateSession("UTC", false);
			return page;
		}

		[Fact]
		public void ABookingThatOverlapsAnAttendeesAppointmentIsReportedAsAConflict()
		{
			// Review runs from 10:00 to 11:00 with ANNA attending.
			appointments.Insert(Book("Review", new DateTime(2026, 3, 2, 10, 0, 0), 60, Me, anna));
			Page page = Request();
			Appointment other = Book("Lunch", new DateTime(2026, 3, 2, 10, 30, 0), 60, anna);
			AppMemberList attendees = new AppMemberList();
			attendees.Add(Member(anna));
			Valraria.Employee.ConflictCheck check = new Valraria.Employee.ConflictCheck();
			// Prepare loads the attendees' appointments before IsThereAConflict tests any range.
			check.PrepareCheckForAppointments(page, master.CreateUserAccess(login), appointments, master.CreateTaskAccess(login), other, attendees, Me, "");

			// The range asked decides: 10:30 to 11:30 clashes with Review and forms one group,
			// while 14:00 to 15:00 clashes with nothing.
			Assert.True(check.IsThereAConflict(new DateTime(2026, 3, 2, 10, 30, 0), new DateTime(2026, 3, 2, 11, 30, 0)));
			Assert.Single(check.ConflictGroups);
			Assert.False(check.IsThereAConflict(new DateTime(2026, 3, 2, 14, 0, 0), new DateTime(2026, 3, 2, 15, 0, 0)));
		}

		[Fact]
		public void ATenMinuteBookingAtTheTimeOfAnAttendeesAppointmentIsAConflict()
		{
			appointments.Insert(Book("Call", new DateTime(2026, 3, 2, 10, 0, 0), 10, Me, anna));
			Page page = Request();
			AppMemberList attendees = new AppMemberList();
			attendees.Add(Member(anna));
			Valraria.Employee.ConflictCheck check = new Valraria.Employee.ConflictCheck();
			check.PrepareCheckForAppointments(page, master.CreateUserAccess(login), appointments, master.CreateTaskAccess(login), Book("Chat", new DateTime(2026, 3, 2, 10, 0, 0), 10, anna), attendees, Me, "");

			// An identical range, 10:00 to 10:10, still counts as an overlap.
			Assert.True(check.IsThereAConflict(new DateTime(2026, 3, 2, 10, 0, 0), new DateTime(2026, 3, 2, 10, 10, 0)));
		}

		[Fact]
		public void ATaskCheckedOverARangeReportsTheAttendeesAppointment()
		{
			appointments.Insert(Book("Review", new DateTime(2026, 3, 2, 10, 0, 0), 60, Me, anna));
			Page page = Request();
			Task t = new Task();
			t.Owner.Value = anna;
			t.Text.Value = "Call back";
			t.DateTime.Value = At(new DateTime(2026, 3, 2, 10, 30, 0));
			// Each attendee is a list item whose value is the user's key.
			System.Web.UI.WebControls.ListItemCollection attendees = new System.Web.UI.WebControls.ListItemCollection();
			attendees.Add(new System.Web.UI.WebControls.ListItem("ANNA", anna));
			Valraria.Employee.ConflictCheck check = new Valraria.Employee.ConflictCheck();
			check.PrepareCheckForTasks(page, master.CreateUserAccess(login), appointments, master.CreateTaskAccess(login), t, attendees);

			// 10:30 to 10:45 falls inside Review's 10:00 to 11:00.
			Assert.True(check.IsThereAConflict(new DateTime(2026, 3, 2, 10, 30, 0), new DateTime(2026, 3, 2, 10, 45, 0)));
		}

		[Fact]
		public void ANewUserWorksMondayToFridaySoOnlyAWeekendDayIsANonWorkday()
		{
			// as the Administrator's new user page adds one; MASTER is made by the address book's set-up the same way
			User ann = new User();
			ann.UserId.Value = "ANN";
			master.CreateUserAccess(login).Insert(ann, "ann");
			Content_Calendar_CalendarNonWorkdayCheck page = new Content_Calendar_CalendarNonWorkdayCheck();
			// The page runs as ANN, logged in with the password just set.
			EmployeeRequest.Open(page, "Content/Calendar/CalendarNonWorkdayCheck.aspx", master, master.Login("ANN", "ann"), false);
			System.Reflection.MethodInfo check = page.GetType().GetMethod("NonWorkdayCheck", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			Func<DateTime, bool> nonWorkday = day => (bool)check.Invoke(page, new object[] { day, day, "" });
			// 14 and 18 December 2026 are a Monday and a Friday, and 20 December is a Sunday.
			Assert.False(nonWorkday(new DateTime(2026, 12, 14)));
			Assert.False(nonWorkday(new DateTime(2026, 12, 18)));
			Assert.True(nonWorkday(new DateTime(2026, 12, 20)));
			// MASTER, read as the logged-in user, has the same working Monday.
			Assert.True(master.CreateUserAccess(login).ReadLoggedInUser().Calendar.WorkMonday.Value);
		}

		[Fact]
		public void TheDataWebServiceBooksAnAppointmentAndReadsTheHolidays()
		{
			ErrorMessage error = null;
			string key = null;
			// key comes back through the ref parameter. With ANNA as the only user, she becomes
			// the owner, as the reads below check.
			Assert.True(WebServiceTests.InRequest(() => new Service().AppointmentAccessQuickInsert(login, "2026-03-02 09:00:00", 30, "Call", new ArrayList { anna }, new ArrayList(), "Room 1",
				new ArrayList(), new ArrayList(), new ArrayList(), "Bring the offer", false, false, "", 0, 0, 0, ref key, out error)));
			// ReadListSpecial given only the key reads that one appointment.
			Assert.Equal("Room 1", (string)appointments.ReadListSpecial(key, "", "", "", "", false, 0)[0].Locations[0]);
			Assert.Equal(anna, appointments.ReadListSpecial(key, "", "", "", "", false, 0)[0].OwnerId.Value);
			Assert.Equal("Call", appointments.ReadListSpecial(key, "", "", "", "", false, 0)[0].Text.Value);
			Assert.Equal("Bring the offer", appointments.GetDescription(key));

			// The holiday is saved directly as an option of the holiday list, and the service's
			// December-to-January read returns it first.
			new AbStore(Path.Combine(folder.Path, "sales.db")).Save(new Option(AppointmentAccess.HolidayOptionListId, "New Year", "9999-01-01"));
			WebOption[] holidays = null;
			Assert.True(WebServiceTests.InRequest(() => new Service().AppointmentAccessGetHolidays(login, "2026-12-01", "2027-01-31", ref holidays, out error)));
			Assert.Equal("New Year", holidays[0].DisplayValue);
		}
	}
}
