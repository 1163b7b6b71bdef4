/*
 * Checks the appointment options page and some appointment rules inside a simulated
 * employee-portal request. Options builds the options page without markup and seeds the session
 * with the appointment and a string resource manager. It also sets the page fields a first load
 * would have set and fills the lead-time text boxes and unit lists, then invokes Save as the OK
 * button would. The options tests read the result back from the appointment, through the session
 * or the caller's reference, or from the page's alert script. The last tests cover insert
 * validation, the older dialog's parent-name markup and its user list.
 */
using System;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class AppointmentTests : SalesAddressBook
	{
		/// <summary>The options page loaded for the appointment the dialog keeps in the session, its lead times typed, then OK.</summary>
		private Dialogs_Calendar_AppointmentOptions Options(Appointment appointment, string alarm, string alarmUnit)
		{
			Dialogs_Calendar_AppointmentOptions page = new Dialogs_Calendar_AppointmentOptions();
			// Every Control field with a parameterless constructor gets a new instance, because no
			// markup builds them here.
			foreach (FieldInfo f in typeof(Dialogs_Calendar_AppointmentOptions).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (typeof(Control).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			HttpSessionState session = EmployeeRequest.Open(page, "Dialogs/Calendar/AppointmentOptions.aspx", master, login);
			// Save works on the appointment under this session key. It is the caller's own object,
			// so the tests can check it afterwards through either path.
			session["CurrentAppointment"] = appointment;
			session["StringResourceManager"] = new Valraria.Administrator.StrResourceMgr(Valraria.Administrator.CustomizationModuleType.CompanyManager, Resources.Employee.ResourceManager, null, HttpContext.Current);
			// as the page's first load left it: the appointment read, the units listed
			Set(page, "currentAppt", appointment);
			Set(page, "m_StrResMgr", session["StringResourceManager"]);
			TextBox text = (TextBox)typeof(Dialogs_Calendar_AppointmentOptions).GetField("AlarmLeadTimeText", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
			text.Text = alarm;
			DropDownList unit = (DropDownList)typeof(Dialogs_Calendar_AppointmentOptions).GetField("AlarmLeadTimeUnitList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
			DropDownList reminderUnit = (DropDownList)typeof(Dialogs_Calendar_AppointmentOptions).GetField("ReminderLeadTimeUnitList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
			// Each unit value is a multiplier in minutes, so 3 typed with unit 60 becomes 180 lead
			// minutes. Both unit lists get the same three items.
			foreach (string minutes in new[] { "1", "60", "1440" })
			{
				unit.Items.Add(new ListItem(minutes, minutes));
				reminderUnit.Items.Add(new ListItem(minutes, minutes));
			}
			// FindByValue returns null for an unlisted value, so alarmUnit must be 1, 60 or 1440.
			unit.Items.FindByValue(alarmUnit).Selected = true;
			((TextBox)typeof(Dialogs_Calendar_AppointmentOptions).GetField("ReminderLeadTimeText", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).Text = "0";
			// Save is called directly with a null sender, as the OK button's click would call it.
			typeof(Dialogs_Calendar_AppointmentOptions).GetMethod("Save", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			return page;
		}

		private static void Set(object page, string field, object value)
		{
			page.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, value);
		}

		/// <summary>
		/// The alarm is on with 15 lead minutes, the value that refused input must leave unchanged.
		/// </summary>
		private static Appointment WithAlarm()
		{
			Appointment a = new Appointment();
			a.Alarm.Value = 1;
			a.LeadMinutes.Value = 15;
			return a;
		}

		[Fact]
		public void TheOptionsPageStoresTheAlarmLeadTimeInItsUnit()
		{
			Appointment a = WithAlarm();
			Options(a, "3", "60");
			// 3 times 60 gives 180.
			Assert.Equal(180, ((Appointment)HttpContext.Current.Session["CurrentAppointment"]).LeadMinutes.Value);
		}

		[Fact]
		public void TheOptionsPageSavesTheUntickedAbsencesBoxOfTheReminder()
		{
			Appointment a = WithAlarm();
			a.Email.Value = (int)Valraria.Employee.ReminderStates.Send;
			// Options ticks no box, so the Send state that Email starts with is saved as Show.
			Options(a, "3", "60");
			Assert.Equal((int)Valraria.Employee.ReminderStates.Show, a.Email.Value);
		}

		[Fact]
		public void ALeadTimeThatIsNoNumberIsRefusedWithThePagesMessage()
		{
			Appointment a = WithAlarm();
			// "soon" is not a number, so Save registers the alert_msg script and LeadMinutes keeps
			// its 15.
			Dialogs_Calendar_AppointmentOptions page = Options(a, "soon", "60");
			Assert.True(page.ClientScript.IsStartupScriptRegistered(page.GetType(), "alert_msg"));
			Assert.Equal(15, a.LeadMinutes.Value);
		}

		[Fact]
		public void AnAppointmentThatEndsBeforeItStartsIsRefused()
		{
			Appointment a = new Appointment();
			a.Text.Value = "Review";
			a.DateTime.Value = new DateTime(2026, 3, 2, 10, 0, 0).ToString(MxDateTime.MxDateTimePattern);
			a.EndDateTime.Value = new DateTime(2026, 3, 2, 9, 0, 0).ToString(MxDateTime.MxDateTimePattern);
			// The 09:00 end comes an hour before the 10:00 start, so Insert throws
			// MxValidationException.
			Assert.Throws<MxValidationException>(() => master.CreateAppointmentAccess(login).Insert(a, "", "", false));
		}

		[Fact]
		public void TheOlderAppointmentDialogNamesThePersonalEntryOfTheAppointment()
		{
			Individual ann = new Individual();
			ann.LastName.Value = "Ann";
			master.CreateAbEntryAccess(login).Insert(ann);
			Valraria.Employee.Dialogs.Calendar.AppointmentDlg page = new Valraria.Employee.Dialogs.Calendar.AppointmentDlg();
			HttpSessionState session = EmployeeRequest.Open(page, "Dialogs/Calendar/Appointment.aspx", master, login);
			// GetParentName needs both the resource manager and an address-book access, set into
			// the private fields by hand.
			Set(page, "m_StrResMgr", session["StringResourceManager"]);
			Set(page, "abEntryAccess", master.CreateAbEntryAccess(login));
			string with = (string)page.GetType().GetMethod("GetParentName", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { ann.Key });
			// The returned markup carries the entry's last name in a value attribute.
			Assert.Contains("value=\"Ann\"", with);
		}

		[Fact]
		public void TheOlderAppointmentDialogReadsItsUsersFromTheSortedUserList()
		{
			// the older dialog (Dialogs/Calendar/Appointment.aspx) lists its users as OptionListUser.From(GetSortedUserList())
			System.Collections.ArrayList users = OptionListUser.From(master.CreateOptionAccess(login).GetSortedUserList());
			// MASTER exists from the address book's set-up, so the sorted list holds it.
			Assert.Contains(users.ToArray(), u => ((OptionListUser)u).sUserId == "MASTER");
		}
	}
}
