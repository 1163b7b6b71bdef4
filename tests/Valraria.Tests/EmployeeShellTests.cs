/*
 * Tests for the Employee portal's data and shell code, run against the address book that the
 * SalesAddressBook base provides as `folder`, `master` and `login`. Records are written straight
 * to an AbStore opened on sales.db in that folder. They are then read back through the access
 * objects that `master` creates for `login`, so each test checks what the portal would see. Small
 * helpers build tasks, appointments, group members and time strings relative to now. The last
 * tests stand up a session, or a whole page request through EmployeeRequest, because the portal
 * code reads its address book and login from the session.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>
	/// xUnit runs the classes of one named collection one after another, so these tests never share
	/// the data folder with another class in "data folder" at the same time.
	/// </summary>
	[Collection("data folder")]
	public class EmployeeShellTests : SalesAddressBook
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so each test opens its own store on the same
		/// sales.db.
		/// </summary>
		private readonly AbStore store;

		public EmployeeShellTests()
		{
			store = new AbStore(System.IO.Path.Combine(folder.Path, "sales.db"));
		}

		/// <summary>
		/// Gives the current time shifted by `minutes`, in the store's date pattern with invariant
		/// culture, so -5 means due five minutes ago and 30 means half an hour ahead.
		/// </summary>
		private static string At(int minutes) { return DateTime.Now.AddMinutes(minutes).ToString(MxDateTime.MxDateTimePattern, CultureInfo.InvariantCulture); }

		/// <summary>
		/// `alarm` and `completed` are the 1/0 flags the reminder test varies one at a time.
		/// </summary>
		private Task SaveTask(string owner, int minutes, int alarm, int completed)
		{
			Task t = new Task();
			t.Owner.Value = owner;
			t.DateTime.Value = At(minutes);
			t.Alarm.Value = alarm;
			t.Completed.Value = completed;
			t.Text.Value = "Call back";
			store.Save(t);
			return t;
		}

		/// <summary>
		/// The appointment lasts one hour, has its alarm on, is open and has Rsvp 0, which the
		/// notification test treats as unanswered.
		/// </summary>
		private Appointment SaveAppointment(string owner, string creator, int minutes)
		{
			Appointment a = new Appointment();
			a.OwnerId.Value = owner;
			a.Creator.Value = creator;
			a.DateTime.Value = At(minutes);
			a.EndDateTime.Value = At(minutes + 60);
			a.Alarm.Value = 1;
			a.Completed.Value = 0;
			a.Rsvp.Value = 0;
			a.Text.Value = "Review";
			store.Save(a);
			return a;
		}

		/// <summary>
		/// Keeps the rows' order, so assertions on the result also check the order the query
		/// returned.
		/// </summary>
		private static ArrayList Keys(DataTable table)
		{
			ArrayList keys = new ArrayList();
			foreach (DataRow row in table.Rows) keys.Add(row["Key"]);
			return keys;
		}

		[Fact]
		public void UpdatingAnUnknownUserFails()
		{
			UserAccess access = master.CreateUserAccess(login);
			User nobody = new User();
			nobody.Key = "User-NOBODY";
			Assert.Throws<MxRecordNotFoundException>(() => access.Update(nobody));
		}

		[Fact]
		public void ModuleMenuIsWrittenAsJson()
		{
			MenuBar bar = new MenuBar();
			MenuButton edit = new MenuButton("Edit", "Edit");
			edit.Add("EDIT_ADD", "Add");
			edit.AddSeparator();
			bar.Add(edit);
			// A separator is written with an empty id, the title SEPARATOR and an isSeparator
			// flag, after the items added before it.
			Assert.Equal("[{'id':\"Edit\",'title':\"Edit\",'items':[{'id':\"EDIT_ADD\",'title':\"Add\"},{'id':\"\",'title':\"SEPARATOR\",'isSeparator':\"true\"}]}]", bar.ToString());
		}

		[Fact]
		public void RestrictedUniverseHoldsTheUserAndTheMembersOfTheUsersGroups()
		{
			Group sales = new Group();
			sales.Name.Value = "Sales";
			store.Save(sales);
			store.Save(Member(sales.Key, "User-MASTER"));
			store.Save(Member(sales.Key, "User-ANNA"));
			store.Save(Member("Group-OTHER", "User-BOB"));
			OptionAccess options = master.CreateOptionAccess(login);
			// Even when the universe is not restricted, the key list below is still built from the
			// user's groups.
			Assert.False(options.IsUserAndGroupUniverseRestricted());
			System.Collections.ArrayList keys = options.ReadUserAndGroupUniverseKeyList();
			// the groups a new address book gives MASTER have no other members
			foreach (Group g in store.ReadAll<Group>()) if (!g.InternalGroupId.IsEmpty) keys.Remove(g.Key);
			// BOB is left out because his only group is one MASTER is not in; the order is the
			// user, then the group, then its other member.
			Assert.Equal(new object[] { "User-MASTER", sales.Key, "User-ANNA" }, keys.ToArray());
		}

		[Fact]
		public void ReminderHoldsTheUsersDueOpenAlarms()
		{
			// Only this task should count: each of the next four differs from it in one thing (in
			// the future, alarm off, completed, another owner).
			Task due = SaveTask("User-MASTER", -5, 1, 0);
			SaveTask("User-MASTER", 30, 1, 0);
			SaveTask("User-MASTER", -5, 0, 0);
			SaveTask("User-MASTER", -5, 1, 1);
			SaveTask("User-ANNA", -5, 1, 0);
			Appointment meeting = SaveAppointment("User-MASTER", "User-MASTER", -1);

			DataTable alarms = master.CreateUserAccess(login).ReadAlarms("User-MASTER");

			Assert.Equal(new object[] { due.Key, meeting.Key }, Keys(alarms).ToArray());
			// the follow-up prompt after completing one tells tasks from appointments by the key
			Assert.Equal(Valraria.Employee.ObjectType.Task, Valraria.Employee.ObjectType.GetObjectType(due.Key));
			Assert.Equal(Valraria.Employee.ObjectType.Appointment, Valraria.Employee.ObjectType.GetObjectType(meeting.Key));
		}

		[Fact]
		public void SnoozedAlarmComesBackWhenTheSnoozeEnds()
		{
			Appointment meeting = SaveAppointment("User-MASTER", "User-MASTER", -1);
			AppointmentAccess appointments = master.CreateAppointmentAccess(login);
			UserAccess users = master.CreateUserAccess(login);

			// A snooze that ends five minutes from now hides the alarm that was already due.
			appointments.SnoozeAlarms(new ArrayList { meeting.Key }, DateTime.Now.AddMinutes(5));
			Assert.Empty(Keys(users.ReadAlarms("User-MASTER")));

			// Setting the snooze end to a minute ago brings the same alarm back.
			appointments.SnoozeAlarms(new ArrayList { meeting.Key }, DateTime.Now.AddMinutes(-1));
			Assert.Equal(new object[] { meeting.Key }, Keys(users.ReadAlarms("User-MASTER")).ToArray());
		}

		[Fact]
		public void SnoozingAnAppointmentThatIsGoneFails()
		{
			AppointmentAccess appointments = master.CreateAppointmentAccess(login);
			Assert.Throws<MxRecordNotFoundException>(() => appointments.SnoozeAlarms(new ArrayList { "Appointment-GONE" }, DateTime.Now));
		}

		[Fact]
		public void NotificationHoldsInvitationsUntilTheyAreAnswered()
		{
			// Only an appointment created by someone else, in the future, counts as an invitation;
			// the next two are the user's own and one already past.
			Appointment invitation = SaveAppointment("User-MASTER", "User-ANNA", 60);
			SaveAppointment("User-MASTER", "User-MASTER", 60);
			SaveAppointment("User-MASTER", "User-ANNA", -120);
			UserAccess users = master.CreateUserAccess(login);
			Assert.Equal(new object[] { invitation.Key }, Keys(users.ReadNotifications("User-MASTER")).ToArray());

			AppointmentAccess appointments = master.CreateAppointmentAccess(login);
			// Reads the stored record again so that the update starts from the saved values and
			// not from the helper's object.
			Appointment answered = appointments.ReadListSpecial(invitation.Key, "", "", "", "", false, QueryReadOption.ENTRYTYPEONLY)[0];
			answered.Rsvp.Value = 1;
			appointments.Update(answered, false, false);
			Assert.Empty(Keys(users.ReadNotifications("User-MASTER")));
		}

		[Fact]
		public void HelpAboutShowsTheDataEngineVersionAndTheTrial()
		{
			// Both module names are expected to give the data assembly's file version, and an
			// unknown name an empty string.
			string version = System.Diagnostics.FileVersionInfo.GetVersionInfo(typeof(GlobalAccess).Assembly.Location).FileVersion;
			GlobalAccess global = new GlobalAccess();
			Assert.Equal(version, global.GetModuleVersionString("VALRARIA.DATA"));
			Assert.Equal(version, global.GetModuleVersionString("MAACCESS"));
			Assert.Equal("", global.GetModuleVersionString("OTHER"));
			Assert.True(new Valraria.License.TrialFullControl(Valraria.License.ProductType.MAXMAA).IsTrialVersion());
		}

		[Fact]
		public void ImagePathsFollowThePortalFolderLastSet()
		{
			// Setting two folders in turn shows that each call replaces the one before it.
			foreach (string root in new[] { "/Valraria/Employee", "/Employee" })
			{
				Valraria.Employee.Images.SetPortalFolderName(root);
				Assert.Equal(root + "/images/ABGrid/ico_company.png", Valraria.Employee.MaxData.getImageUrlByType(Valraria.Employee.MaxData.tyCompany, false));
			}
			foreach (string root in new[] { "/partner", "/external" })
			{
				Valraria.External.Images.SetPortalFolderName(root);
				Assert.Equal(root + "/images/spacer.gif", Valraria.External.Images.Common.SpacerImage);
			}
		}

		[Fact]
		public void ListItemsSortByTheirText()
		{
			// The items are added with their text out of order, so only a sort on Text puts "Call"
			// first.
			ArrayList items = new ArrayList { new System.Web.UI.WebControls.ListItem("Visit", "2"), new System.Web.UI.WebControls.ListItem("Call", "1") };
			items.Sort(new Valraria.Employee.Comparers.ListitemTextComparer());
			Assert.Equal("Call", ((System.Web.UI.WebControls.ListItem)items[0]).Text);
		}

		[Fact]
		public void LinksAreSavedAndReadBack()
		{
			Assert.Contains("http://example.org/", SaveLinks(1));
		}

		[Fact]
		public void LongLinkListsAreStoredInPiecesAndJoinedBack()
		{
			// Sixty links make XML of more than 2000 characters; finding the last one, "Link 59",
			// shows that every piece was read back.
			string xml = SaveLinks(60);
			Assert.True(xml.Length > 2000);
			Assert.Contains("Link 59", xml);
		}

		/// <summary>Saves a group of links through the portal's link access and reads them back as XML.</summary>
		private string SaveLinks(int count)
		{
			// A bare session container, which needs no request context.
			System.Web.SessionState.HttpSessionStateContainer state = new System.Web.SessionState.HttpSessionStateContainer("s",
				new System.Web.SessionState.SessionStateItemCollection(), null, 20, true,
				System.Web.HttpCookieMode.UseCookies, System.Web.SessionState.SessionStateMode.InProc, false);
			// HttpSessionState has no public constructor, so it is created by reflection around
			// the container.
			System.Web.SessionState.HttpSessionState session = (System.Web.SessionState.HttpSessionState)Activator.CreateInstance(
				typeof(System.Web.SessionState.HttpSessionState), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
				null, new object[] { state }, null);
			// Only the address book and the login are put in, as the link access reads them from
			// the session.
			session["maxAb"] = master;
			session["loginString"] = login;

			// A Groups table and a Links table tied by GroupID, with one group holding all `count`
			// links.
			System.Data.DataSet links = new System.Data.DataSet("ExtLinksDS");
			System.Data.DataTable groups = links.Tables.Add("Groups");
			groups.Columns.Add("GroupID");
			groups.Columns.Add("Group");
			System.Data.DataTable rows = links.Tables.Add("Links");
			rows.Columns.Add("GroupID");
			rows.Columns.Add("LinkID");
			rows.Columns.Add("Link");
			rows.Columns.Add("URL");
			groups.Rows.Add("G1", "Work");
			for (int i = 0; i < count; i++)
				rows.Rows.Add("G1", "L" + i, "Link " + i, "http://example.org/");
			new Valraria.Employee.ExtLinkAccess(links, session).Save();
			// A new, empty DataSet makes sure the XML comes from what was stored and not from the
			// data just saved.
			return new Valraria.Employee.ExtLinkAccess(new System.Data.DataSet(), session).ReadLinksToXml();
		}

		[Fact]
		public void PreferencesCancelAfterTheSessionEndedClosesTheDialog()
		{
			// the session that the dialog's Cancel posts to has ended: it holds no login
			var page = new Valraria.Employee.Dialogs.Preferences.Preferences();
			System.Web.SessionState.HttpSessionState session = EmployeeRequest.Open(page, "Dialogs/Preferences/preferences.aspx", master, login);
			// Removing the login and address book makes the session look as it does after it has
			// ended.
			session.Remove("loginString");
			session.Remove("maxAb");
			// With no request pipeline running, the page is bound to the current context through
			// ASP.NET's non-public SetContext, so ClientScript works.
			typeof(System.Web.UI.Page).GetMethod("SetContext", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(page, new object[] { System.Web.HttpContext.Current });
			page.GetType().GetMethod("btnCancelSave_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			// The handler is expected to register the "closeme" script, which closes the dialog,
			// rather than fail for lack of a login.
			Assert.True(page.ClientScript.IsClientScriptBlockRegistered(page.GetType(), "closeme"));
		}

		/// <summary>
		/// The key joins both keys with a slash, e.g. "Group-OTHER/User-BOB".
		/// </summary>
		private static GroupMember Member(string groupKey, string userKey)
		{
			GroupMember m = new GroupMember();
			m.GroupKey.Value = groupKey;
			m.UserKey.Value = userKey;
			m.Key = groupKey + "/" + userKey;
			return m;
		}
	}
}
