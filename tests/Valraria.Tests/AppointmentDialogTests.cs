/*
 * Runs the employee portal's appointment pages and dialogs inside a simulated request and checks
 * what they show or store. Each test books appointments through the access object made in the
 * constructor. It then runs a page through Run, which opens the request, may seed the calendar's
 * session date and time zone, copies the current context, request and response into the Page's
 * private fields by reflection, and calls Page_Load. CalendarData wraps Run for the calendar data
 * provider and reads the provider's private Result field instead of the response text. Every test
 * shares the base class's master and login, plus a second user, ANN, who is inserted for each test
 * instance.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>
	/// Tests in the same xUnit collection never run in parallel, so this class and the others
	/// marked "data folder" take turns with the shared data.
	/// </summary>
	[Collection("data folder")]
	public class AppointmentDialogTests : SalesAddressBook
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so this access object and ANN are made again
		/// every time.
		/// </summary>
		private readonly AppointmentAccess appointments;
		/// <summary>
		/// Its UserId is set in the constructor before the insert, and its Key is later passed as
		/// an attendee.
		/// </summary>
		private readonly User ann = new User();

		public AppointmentDialogTests()
		{
			ann.UserId.Value = "ANN";
			// ANN gets the password pw1, which master.Login needs to view the calendar as her.
			master.CreateUserAccess(login).Insert(ann, "pw1");
			appointments = master.CreateAppointmentAccess(login);
		}

		/// <summary>
		/// The invariant culture keeps the string in MxDateTime's pattern whatever culture the
		/// machine uses.
		/// </summary>
		private static string At(DateTime d) { return d.ToString(MxDateTime.MxDateTimePattern, CultureInfo.InvariantCulture); }

		/// <summary>A new appointment from 10:00 for the minutes, with the users, as the dialog's basic-info tab gives it (start and length).</summary>
		private Appointment Book(string text, DateTime start, int minutes, params string[] users)
		{
			Appointment a = new Appointment();
			a.Text.Value = text;
			// Only the start and the length are set. The end is read back after an update: 14:00
			// plus 30 minutes gives 14:30.
			a.DateTime.Value = At(start);
			a.DurationMinutes.Value = minutes;
			// Each user key becomes an AppMember; with no keys, Users stays empty.
			foreach (string user in users) a.Users.Add(new AppMember(user));
			return a;
		}

		/// <summary>The page's text for the request, its Page_Load run as the portal runs it.</summary>
		private string Run(Page page, string path, string userLogin, string query, DateTime? calendarDate = null)
		{
			// Open has to come first, because the session writes below go through
			// HttpContext.Current.
			EmployeeRequest.Open(page, path, master, userLogin, false, query);
			// Only the calendar provider needs this: a UTC time zone and the date the calendar
			// shows, both put in the session.
			if (calendarDate.HasValue)
			{
				Valraria.Portal.Shared.TimeZoneHelper.UpdateSession("UTC", false);
				HttpContext.Current.Session["CalendarSession_CurrentDate"] = calendarDate.Value;
			}
			HttpContext context = HttpContext.Current;
			// Page_Load runs outside the ASP.NET pipeline here, so each private Page field of
			// these three types is filled by type from the current context.
			foreach (FieldInfo f in typeof(Page).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (f.FieldType == typeof(HttpContext)) f.SetValue(page, context);
				else if (f.FieldType == typeof(HttpRequest)) f.SetValue(page, context.Request);
				else if (f.FieldType == typeof(HttpResponse)) f.SetValue(page, context.Response);
			// Both binding flags are given so Page_Load is found whether it is private or public;
			// the page itself is passed as the sender.
			page.GetType().GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(page, new object[] { page, EventArgs.Empty });
			// Returns whatever the page wrote to the response's output writer.
			return context.Response.Output.ToString();
		}

		/// <summary>
		/// By default it asks for appointment data, and the legend test passes CALENDARLEGEND
		/// instead. The date is fixed at 21 December 2026 to match the bookings.
		/// </summary>
		private string CalendarData(string userLogin, string command = "CALENDARDATA&type=appointment")
		{
			Content_Calendar_CalendarDataProvider provider = new Content_Calendar_CalendarDataProvider();
			Run(provider, "Content/Calendar/CalendarDataProvider.aspx", userLogin, "command=" + command, new DateTime(2026, 12, 21));
			// The answer comes from the provider's private Result field, not from the response
			// text that Run returns.
			return (string)typeof(Content_Calendar_CalendarDataProvider).GetField("Result", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(provider);
		}

		[Fact]
		public void ABookingWithAnotherUserAndAResourceShowsInBothCalendars()
		{
			// The resource has to exist before GetAllResources can return it, and it is the only
			// one, at index 0.
			master.CreateResourceAccess(login).InsertResource("Projector");
			// MASTER is given by the literal key User-MASTER and ANN by her Key.
			Appointment a = Book("Quarterly review", new DateTime(2026, 12, 21, 10, 0, 0), 60, "User-MASTER", ann.Key);
			a.Resources.Add(appointments.GetAllResources()[0]);
			appointments.Insert(a, "", "", true);

			// Each call opens its own request, so the second one, logged in as ANN, sees her
			// calendar.
			string mine = CalendarData(login), hers = CalendarData(master.Login("ANN", "pw1"));
			Assert.Contains("'activity':\"Quarterly review\"", mine);
			// In each calendar the same booking lists the viewing user's key as owner.
			Assert.Contains("'owner':\"User-MASTER\"", mine);
			Assert.Contains("'activity':\"Quarterly review\"", hers);
			Assert.Contains("'owner':\"User-ANN\"", hers);
			Assert.Contains("Projector", hers);
		}

		[Fact]
		public void TheCalendarOfAnAddedUserOffersItsUsers()
		{
			// A user other than MASTER also gets the legend's user list, with ANN's id, key and
			// text.
			string legend = CalendarData(master.Login("ANN", "pw1"), "CALENDARLEGEND");
			Assert.Contains("'users':[{'id':\"ANN\",'key':\"User-ANN\",'text':\"ANN\"", legend);
		}

		[Fact]
		public void TheRecurrenceDialogsDatesRepeatTheAppointmentAndOneOccurrenceChangesAlone()
		{
			Appointment a = Book("Weekly sync", new DateTime(2026, 12, 22, 9, 0, 0), 30, "User-MASTER");
			// as the recurrence dialog leaves it: the dates by their parts, weekly
			a.RecurringStartDate.DateValue = "2026-12-22";
			a.RecurringEndDate.DateValue = "2027-01-12";
			// Frequency 1 is weekly, as the comment above says.
			a.RecurringFrequency.Value = 1;
			a.RecurringOccurrences.Value = 1;
			appointments.Insert(a, "", "", false);
			AppointmentList set = appointments.ReadListSpecial("", "User-MASTER", "", "2026-12-01", "2027-01-31", false, 0);
			// Weekly from 22 December to 12 January gives 22 Dec, 29 Dec, 5 Jan and 12 Jan, which
			// is four occurrences inside the read range.
			Assert.Equal(4, set.Count);

			// The list comes back in date order, so index 1 is 29 December and index 2 is 5
			// January.
			Appointment second = set[1];
			// Moves only this occurrence from 09:00 to 14:00. The length stays 30 minutes, so its
			// end should read 14:30.
			second.DateTime.Value = At(new DateTime(2026, 12, 29, 14, 0, 0));
			second.DurationMinutes.Value = 30;
			appointments.Update(second, "", "", false, false);
			AppointmentList after = appointments.ReadListSpecial("", "User-MASTER", "", "2026-12-01", "2027-01-31", false, 0);
			// Substring(0, 19) keeps yyyy-MM-dd HH:mm:ss and drops any fraction of a second the
			// stored format adds.
			Assert.Equal("2026-12-29 14:30:00", after[1].EndDateTime.Value.Substring(0, 19));
			// The next occurrence keeps its 09:00 start, which shows the change stayed with one
			// occurrence.
			Assert.Equal("2027-01-05 09:00:00", after[2].DateTime.Value.Substring(0, 19));
		}

		[Fact]
		public void TheConflictReportListsTheOverlappingAppointment()
		{
			appointments.Insert(Book("Quarterly review", new DateTime(2026, 12, 21, 10, 0, 0), 60, "User-MASTER"), "", "", false);
			Appointment call = Book("Budget call", new DateTime(2026, 12, 21, 15, 0, 0), 30, "User-MASTER");
			appointments.Insert(call, "", "", false);
			// The page gets the key of the appointment being edited plus a proposed start and end.
			// 10:30 to 11:00 overlaps the review from 10:00 to 11:00.
			string query = "key=" + HttpUtility.UrlEncode(call.Key) + "&s=" + HttpUtility.UrlEncode("2026-12-21 10:30") + "&e=" + HttpUtility.UrlEncode("2026-12-21 11:00");

			// The answer is XML with a ConflictRecord for the clash, numbered from 0.
			string report = Run(new Valraria.Employee.Content.CalendarContent.CalendarConflict(), "Content/Calendar/calendarconflict.aspx", login, query);
			Assert.StartsWith("<ConflictData><ConflictRecord ID=\"0\">", report);
			Assert.Contains("Quarterly review", report);
			// UrlEncode writes the colon as %3a, so replacing the encoded times moves the proposal
			// to 13:00 to 14:00. That clashes with nothing, and the page answers just No.
			Assert.Equal("No", Run(new Valraria.Employee.Content.CalendarContent.CalendarConflict(), "Content/Calendar/calendarconflict.aspx", login, query.Replace("10%3a30", "13%3a00").Replace("11%3a00", "14%3a00")));
		}

		[Fact]
		public void TheOlderAppointmentPageRefusesAnEndBeforeTheStart()
		{
			Valraria.Employee.Dialogs.Calendar.AppointmentDlg page = new Valraria.Employee.Dialogs.Calendar.AppointmentDlg();
			// The markup normally builds the controls. Here each WebControl field with a
			// parameterless constructor gets a new instance, so Set has a TextBox to write to.
			foreach (FieldInfo f in page.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (typeof(WebControl).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			EmployeeRequest.Open(page, "Dialogs/Calendar/Appointment.aspx", master, login);
			// ValidateInput uses the string resource manager, which is copied from the session
			// into the page field by hand.
			page.GetType().GetField("m_StrResMgr", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, HttpContext.Current.Session["StringResourceManager"]);
			// A blank appointment for the page to validate against.
			page.GetType().GetField("currentAppt", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, new Appointment());
			Set(page, "appActivity", "Late call");
			Set(page, "appDate", "12/24/2026");
			Set(page, "appFrom", "3:00 PM");
			// Until 2:00 PM comes before the 3:00 PM start on the same day.
			Set(page, "appUntil", "2:00 PM");

			// ValidateInput returns false and registers its message as a startup script under the
			// key alert_msg.
			Assert.False((bool)page.GetType().GetMethod("ValidateInput", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null));
			Assert.True(page.ClientScript.IsStartupScriptRegistered(page.GetType(), "alert_msg"));
		}

		/// <summary>
		/// Writes the Text of a private TextBox field. A missing field, or one that is not a
		/// TextBox, ends in an exception.
		/// </summary>
		private static void Set(object page, string field, string text)
		{
			((TextBox)page.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).Text = text;
		}

		[Fact]
		public void AnAppointmentAddedToANewTemplateIsTheTemplatesWithItsProductsAndCategories()
		{
			// the template page opens the dialog with its new plan's key; such an appointment gets no conflict check and stays with the template
			Valraria.Employee.Dialogs.TabbedDialogs.AppointmentDialog page = new Valraria.Employee.Dialogs.TabbedDialogs.AppointmentDialog();
			// The field dp gets an instance made without running its constructor, so
			// ConstructNewAppointment finds an object there.
			FieldInfo dp = page.GetType().GetField("dp", BindingFlags.Instance | BindingFlags.NonPublic);
			dp.SetValue(page, System.Runtime.Serialization.FormatterServices.GetUninitializedObject(dp.FieldType));
			// A new ActionPlan's key is passed as the key of the plan the dialog was opened for.
			Appointment meeting = (Appointment)page.GetType().GetMethod("ConstructNewAppointment", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { new ActionPlan(true).Key });

			Assert.True(meeting.IsTemplated);
			Assert.Equal(19, Valraria.Employee.ObjectType.GetObjectType(meeting.Key));
			Assert.Contains(master.CreateDetailFieldAccess(login).ReadUdfDefinitionAndUdfList(meeting.Key, true).Cast<UdfDefinition>(), d => d.TypeId == 60028);
		}

		[Fact]
		public void ClosingTheDialogClosesTheWindowOfTheFramePageItRunsIn()
		{
			// the calendar and the action-plan template open the dialog in TabDialogFrame.aspx's frame, which cannot close itself
			Valraria.Employee.Dialogs.TabbedDialogs.AppointmentDialog page = new Valraria.Employee.Dialogs.TabbedDialogs.AppointmentDialog();
			EmployeeRequest.Open(page, "Dialogs/TabbedDialogs/Appointment.aspx", master, login);
			// Close registers its script as a startup script instead of writing it out.
			page.Close();
			System.IO.StringWriter scripts = new System.IO.StringWriter();
			// Nothing is rendered, so ClientScriptManager's non-public WriteStartupScriptBlocks
			// writes the registered blocks into a StringWriter for inspection.
			typeof(ClientScriptManager).GetMethod("WriteStartupScriptBlocks", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page.ClientScript, new object[] { new HtmlTextWriter(scripts) });
			Assert.Contains("top.close();", scripts.ToString());
		}
	}
}
