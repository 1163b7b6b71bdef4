using System;
using System.Collections;
using System.Data;
using System.Globalization;
using Valraria.Data;
using Valraria.Web.UI.MaxGrid;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class EmployeeS0Tests : SalesAddressBook
	{
		private readonly AbStore store;

		public EmployeeS0Tests()
		{
			store = new AbStore(System.IO.Path.Combine(folder.Path, "sales.db"));
		}

		private static string At(int minutes) { return DateTime.Now.AddMinutes(minutes).ToString(MxDateTime.MxDateTimePattern, CultureInfo.InvariantCulture); }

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

		private static ArrayList Keys(DataTable table)
		{
			ArrayList keys = new ArrayList();
			foreach (DataRow row in table.Rows) keys.Add(row["Key"]);
			return keys;
		}

		[Fact]
		public void ReminderHoldsTheUsersDueOpenAlarms()
		{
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

			appointments.SnoozeAlarms(new ArrayList { meeting.Key }, DateTime.Now.AddMinutes(5));
			Assert.Empty(Keys(users.ReadAlarms("User-MASTER")));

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
			Appointment invitation = SaveAppointment("User-MASTER", "User-ANNA", 60);
			SaveAppointment("User-MASTER", "User-MASTER", 60);
			SaveAppointment("User-MASTER", "User-ANNA", -120);
			UserAccess users = master.CreateUserAccess(login);
			Assert.Equal(new object[] { invitation.Key }, Keys(users.ReadNotifications("User-MASTER")).ToArray());

			AppointmentAccess appointments = master.CreateAppointmentAccess(login);
			Appointment answered = appointments.ReadListSpecial(invitation.Key, "", "", "", "", false, QueryReadOption.ENTRYTYPEONLY)[0];
			answered.Rsvp.Value = 1;
			appointments.Update(answered, false, false);
			Assert.Empty(Keys(users.ReadNotifications("User-MASTER")));
		}

		[Fact]
		public void HelpAboutShowsTheDataEngineVersionAndTheTrial()
		{
			string version = System.Diagnostics.FileVersionInfo.GetVersionInfo(typeof(GlobalAccess).Assembly.Location).FileVersion;
			Assert.Equal(version, new GlobalAccess().GetModuleVersionString("VALRARIA.DATA"));
			Assert.True(new Valraria.License.TrialFullControl(Valraria.License.ProductType.MAXMAA).IsTrialVersion());
		}

		private class EntryGrid : MaxGrid2DataProvider
		{
			public EntryGrid() : base(null, "", null) { }
			public override void OnColumnData()
			{
				if (!ColumnSet.IsEmpty()) return;
				ColumnSet.AddColumn(new MaxGrid2Column("Name", 120));
				ColumnSet.AddColumn(new MaxGrid2Column("Hidden", 0));
			}
			public override DataTable OnInitAll()
			{
				DataTable t = new DataTable();
				foreach (string c in new[] { "KEY", "TYPE", "S0", "D0", "S1", "D1" }) t.Columns.Add(c);
				t.Rows.Add("K1", "Company", "a", "Acme", "x", "secret");
				t.Rows.Add("K2", "Company", "b", "Bolt", "x", "secret");
				t.Rows.Add("K3", "Company", "c", "Crane", "x", "secret");
				return t;
			}
		}

		[Fact]
		public void GridDataServerGivesOnePageOfTheShownColumns()
		{
			IDictionary rows = MaxGrid2DataServerPage.Rows(new EntryGrid(), "1", "2");
			Assert.Equal(new object[] { "Name" }, ((ArrayList)rows["columns"]).ToArray());
			Assert.Equal(3, rows["total"]);
			ArrayList page = (ArrayList)rows["rows"];
			Assert.Single(page);
			Assert.Equal(new object[] { "K3", "Crane" }, ((ArrayList)page[0]).ToArray());
		}

		[Fact]
		public void ListItemsSortByTheirText()
		{
			ArrayList items = new ArrayList { new System.Web.UI.WebControls.ListItem("Visit", "2"), new System.Web.UI.WebControls.ListItem("Call", "1") };
			items.Sort(new Valraria.Employee.Comparers.ListitemTextComparer());
			Assert.Equal("Call", ((System.Web.UI.WebControls.ListItem)items[0]).Text);
		}

		[Fact]
		public void RemoveMarkerShowsRemoveWhateverItHolds()
		{
			MxField marker = new Valraria.Employee.MxRemove();
			marker.Text = "42";
			Assert.Equal("Remove", marker.ToFriendlyString());
		}

		[Fact]
		public void EmailLoggingFindsTheEntriesOfARecipientsAddress()
		{
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			acme.EmailAddress1.Value = "Sales@Acme.example";
			store.Save(acme);
			Company other = new Company();
			other.CompanyName.Value = "Other";
			store.Save(other);

			Valraria.Employee.LoggingDetailSession logging = new Valraria.Employee.LoggingDetailSession();
			logging.Update(new System.Collections.Generic.List<string> { "sales@acme.example", "nobody@example.org" }, true, false,
				master.CreateAbEntryAccess(login), master.CreateEmailAccess(login), null);

			Assert.Single(logging.LoggingDetailTable.Rows);
			Assert.Equal(acme.Key, logging.LoggingDetailTable.Rows[0]["AbKey"]);
			Assert.True(logging.IsRecipient(acme.Key));
		}

		[Fact]
		public void ObjectTypeOfAnEntryKeyIsItsOwnKind()
		{
			Company company = new Company();
			company.CompanyName.Value = "Hartley Ltd";
			master.CreateAbEntryAccess(login).Insert(company);
			Assert.Equal(Valraria.Employee.ObjectType.Company, Valraria.Employee.ObjectType.GetObjectType(company.Key));
			Assert.False(new MxKey(company.Key).IsForObject("AbEntry"));
		}
	}
}
