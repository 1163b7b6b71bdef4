using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace Valraria.Data
{
	public partial class AppMemberList
	{
		public int Length { get { return Count; } }

		public static implicit operator AppMember[](AppMemberList list) { return list == null ? null : list.ToArray(); }
	}

	/// <summary>
	/// The kinds of the records an appointment is with, as the object type numbers of the portals' ObjectType give them:
	/// a company, an individual, a company's contact, a case, an opportunity; no key is of a location.
	/// </summary>
	public static class MxObjectType
	{
		public const int PersonType = 10;
		public const int CsCaseType = 2;
		public const int OpportunityType = 3;
		public const int ContactType = 12;
		public const int ClientSiteContactType = 11;
		public const int LocationType = -3;
	}

	/// <summary>The object types as the conflict check and the quotas page name them.</summary>
	public static class MxObjType
	{
		public const int MX_OBJ_APPOINTMENT = 8;
		public const int MX_OBJ_TASK = 9;
		public const int MX_OBJ_QUOTA_SUM = 23;
	}

	/// <summary>The record types that a new key is taken for.</summary>
	public static class MxDataType
	{
		public const int APPOINTMENT = 8;
		public const int TASK = 9;
	}

	/// <summary>The kinds of calendar records (Appointment.Type).</summary>
	public enum AppointmentType
	{
		Appointment = 0,
		Task = 1
	}

	/// <summary>The calendar view a user opens first (User.Calendar.DefaultCalendarView).</summary>
	public enum DefaultCalendarView
	{
		Daily = 0,
		Weekly = 1,
		Monthly = 2,
		Agenda = 3
	}


	public partial class AppMember
	{
		/// <summary>The member's key: for a location typed as text, the text.</summary>
		public static explicit operator string(AppMember member) { return member == null ? null : member.Key; }
	}

	public partial class LocationList
	{
		/// <summary>Adds the member with the key (a location typed as text is its own key).</summary>
		public int Add(string key) { return Add(new AppMember(key)); }
	}

	public partial class AppMemberList
	{
		/// <summary>The member with the key; an MxException when the list holds none.</summary>
		public AppMember GetItem(string key)
		{
			foreach (AppMember member in this)
				if (member.Key == key) return member;
			throw new MxException("No member with the key " + key + ".");
		}
	}

	public partial class MxInteger
	{
		public MxInteger(string fieldName, string label, int minimumValue, int maximumValue, bool modifiable)
		{
			FieldName = fieldName;
			FieldLabel = label;
			MinimumValue = minimumValue;
			MaximumValue = maximumValue;
			Modifiable = modifiable;
		}
	}

	public partial class Appointment
	{
		public Appointment() { }

		/// <summary>A new appointment with the entry (an address-book entry's key), or for the record (a case's, an opportunity's ...).</summary>
		public Appointment(string parentKey)
		{
			if (new MxKey(parentKey).IsOfKind("AbEntry")) AbEntryKeys.Add(parentKey);
			else ParentKey.Value = parentKey ?? "";
			// an appointment of an action plan is one of the plan's activities, kept with the plan until the plan is stored
			if (new MxKey(parentKey).IsForObject("ActionPlan")) { Key = "ActionPlanTemplateAppointment-"; IsTemplated = true; }
		}

		private static OptionList Numbered(params string[] names)
		{
			OptionList list = new OptionList();
			for (int i = 0; i < names.Length; i++) list.Add(new Option(0, names[i], (i + 1).ToString(CultureInfo.InvariantCulture)));
			return list;
		}

		/// <summary>
		/// The choices of RecurringOccurrences for the frequency: every 1 to 4 weeks (weekly), the first to the last
		/// of the month (day of month, monthly).
		/// </summary>
		public OptionList GetRecurringOccurrencesList(MxInteger frequency)
		{
			switch (frequency.Value)
			{
				case 1: return Numbered("1", "2", "3", "4");
				case 2: case 3: return Numbered("First", "Second", "Third", "Fourth", "Last");
				default: return new OptionList();
			}
		}

		/// <summary>The choices of RecurringDayOfWeek for the frequency: the days of the week (day of month also "Day" and "Weekday").</summary>
		public OptionList GetRecurringDayOfWeekList(MxInteger frequency)
		{
			if (frequency.Value < 1 || frequency.Value > 3) return new OptionList();
			OptionList list = new OptionList();
			for (int i = 0; i < 7; i++) list.Add(new Option(0, CultureInfo.InvariantCulture.DateTimeFormat.DayNames[i], i.ToString(CultureInfo.InvariantCulture)));
			if (frequency.Value == 2)
			{
				list.Add(new Option(0, "Day", "7"));
				list.Add(new Option(0, "Weekday", "8"));
			}
			return list;
		}
	}

	public partial class Task
	{
		public Task() { }

		/// <summary>A new task for the record (an entry, a case, an opportunity ...).</summary>
		public Task(string parentKey) : this(parentKey, "") { }

		/// <summary>A new task for the record (its parent), with the contact it is with.</summary>
		public Task(string parentKey, string parentContactKey)
		{
			ParentKey.Value = parentKey ?? "";
			ParentContactKey.Value = parentContactKey ?? "";
			// a task of an action plan is one of the plan's activities, kept with the plan until the plan is stored
			if (new MxKey(parentKey).IsForObject("ActionPlan")) Key = "ActionPlanTemplateTask-";
		}
	}

	public partial class TaskAccess
	{
		public void SetCarryForwardFlag(bool carryForward) { CarryForward = carryForward; }
	}

	public partial class AppointmentAccess
	{
		/// <summary>Whether the user's unfinished appointments are carried forward to today (the user's setting).</summary>
		public bool CarryForward
		{
			get { return UserSetting("CarryForwardAppointments") == "1"; }
			set { SaveSettingString(UserKey, "CarryForwardAppointments", value ? "1" : "0"); }
		}

		/// <summary>The name of the time zone that logged activities are shown in (the setting the tasks keep).</summary>
		public string LoggingTimeZoneDisplay { get { return UserSetting("LoggingTimeZoneDisplay"); } set { SaveSettingString(UserKey, "LoggingTimeZoneDisplay", value); } }

		/// <summary>
		/// Books an appointment at the time (MX date) for the users (the login's user when none), with the entries,
		/// the location (a location's key or its name as text) and the resources; gives back its key.
		/// </summary>
		public string QuickInsert(string dateTime, int durationMinutes, string subject, ArrayList userKeyList, ArrayList abEntryKeyList, string locationKeyOrString,
			ArrayList resourceKeyList, ArrayList productKeyList, ArrayList categoryKeyList, string description, bool isPrivate, bool isCompleted, string priority,
			int icon, int alarmLeadMinutes, int notificationLeadMinutes)
		{
			DateTime start;
			if (!TryDate(dateTime, out start)) throw new MxValidationException("The appointment has no start.");
			Appointment a = new Appointment();
			a.DateTime.Value = MxDate(start);
			a.EndDateTime.Value = MxDate(start.AddMinutes(durationMinutes));
			a.Text.Value = subject ?? "";
			if (userKeyList != null) foreach (string key in userKeyList) a.Users.Add(new AppMember(key));
			if (abEntryKeyList != null) a.AbEntryKeys.AddRange(abEntryKeyList);
			if (!string.IsNullOrEmpty(locationKeyOrString)) a.Locations.Add(locationKeyOrString);
			if (resourceKeyList != null) foreach (string key in resourceKeyList) a.Resources.Add(new AppMember(key));
			a.Private.Value = isPrivate ? 1 : 0;
			a.Completed.Value = isCompleted ? 1 : 0;
			a.Priority.Value = priority ?? "";
			a.IconType.Value = icon;
			a.Alarm.Value = alarmLeadMinutes > 0 ? 1 : 0;
			a.LeadMinutes.Value = alarmLeadMinutes;
			a.Email.Value = notificationLeadMinutes > 0 ? 1 : 0;
			a.LeadEmailMinutes.Value = notificationLeadMinutes;
			Insert(a);
			if (!string.IsNullOrEmpty(description))
			{
				SetDescription(a.Key, description, false);
				foreach (string key in newOrphanKeys.Keys) SetDescription(key, description, false);
			}
			return a.Key;
		}
	}

	public partial class UserAccess
	{
		/// <summary>The users whose calendars the user may read (the user first), with the user's legend colours.</summary>
		public AppMemberList ReadCalendarAppMemberReadList(string userKey)
		{
			AppMemberList list = new AppMemberList();
			foreach (User u in CalendarUsers(userKey, false, false)) list.Add(AppointmentAccess.WithLegend(this, userKey, u));
			return list;
		}

		/// <summary>The users whose calendars the user may change (the user first).</summary>
		public UserList ReadCalendarUserModifyList(string userKey)
		{
			UserList list = new UserList();
			foreach (User u in CalendarUsers(userKey, false, true)) list.Add(u);
			return list;
		}

		/// <summary>The user and the users whose calendars (or hot lists) the user may see (or change).</summary>
		private List<User> CalendarUsers(string userKey, bool hotlist, bool modify)
		{
			User me = Store.Read<User>(userKey ?? "");
			List<User> list = new List<User>();
			if (me == null) return list;
			OptionAccess options = new OptionAccess(LoginString);
			list.Add(me);
			foreach (User u in Store.ReadAll<User>())
			{
				if (u.Key == me.Key) continue;
				string grant = hotlist ? (modify ? u.Calendar.HotlistUserModify.Value : u.Calendar.HotlistUserBusy.Value)
					: (modify ? u.Calendar.UserModify.Value : u.Calendar.UserBusy.Value);
				if (options.Allows(me, grant)) list.Add(u);
			}
			return list;
		}
	}

	public partial class OptionAccess
	{
		internal bool Allows(User me, string grant) { return Allowed(me, grant); }
	}

	public partial class AppointmentAccess
	{
		/// <summary>The address book's holidays are the options of this list: the holiday's name, its date (year 9999: every year).</summary>
		public const int HolidayOptionListId = 82040;

		private const string MembersTable = "CREATE TABLE IF NOT EXISTS AppointmentMembers (AppKey TEXT, Kind TEXT, MemberKey TEXT, Id TEXT, Rsvp TEXT)";
		private Hashtable newOrphanKeys = new Hashtable();

		/// <summary>The member with the login user's legend colour and check for it (its calendar setting; no colour when none is set).</summary>
		internal static AppMember WithLegend(MxAccess access, string userKey, AppMember member)
		{
			string setting = access.SettingString(userKey + "|CalendarLegend", member.Key);
			string[] parts = setting.Split('|');
			if (parts.Length == 2)
			{
				member.ColorRef = parts[0];
				int check;
				member.LegendCheck = int.TryParse(parts[1], out check) ? check : 0;
			}
			if (member.ColorRef == null) member.ColorRef = "";
			if (string.IsNullOrEmpty(member.Id)) member.Id = member is User ? ((User)member).UserId.Value : member.Key;
			if (string.IsNullOrEmpty(member.DisplayName)) member.DisplayName = member is User ? OptionAccess.UserDisplayName((User)member) : member.DisplayName;
			return member;
		}

		/// <summary>Keeps the member's legend colour and check for the login's user.</summary>
		public void UpdateAppMember(AppMember member)
		{
			SaveSettingString(UserKey + "|CalendarLegend", member.Key, (member.ColorRef ?? "") + "|" + member.LegendCheck.ToString(CultureInfo.InvariantCulture));
		}

		private AppMemberList Members(ResourceType type)
		{
			AppMemberList list = new AppMemberList();
			foreach (Resource r in Store.ReadAll<Resource>())
				if (r.Type == type)
				{
					AppMember m = new AppMember();
					m.Key = r.Key;
					m.Id = r.Key;
					m.DisplayName = r.Name.Value;
					list.Add(WithLegend(this, UserKey, m));
				}
			return list;
		}

		public AppMemberList GetAllLocations() { return Members(ResourceType.Locations); }

		public AppMemberList GetAllResources() { return Members(ResourceType.Resources); }

		/// <summary>The holidays between the dates (MX dates; any when empty): each as the holiday's name and date.</summary>
		public OptionList GetHolidays(string startDate, string endDate)
		{
			DateTime start, end, d;
			bool hasStart = TryDate(startDate, out start), hasEnd = TryDate(endDate, out end);
			OptionList list = new OptionList();
			foreach (Option o in Store.ReadAll<Option>())
			{
				if (o.OptionListId != HolidayOptionListId || !TryDate(o.FieldValue, out d)) continue;
				if (d.Year != 9999 && ((hasStart && d < start.Date) || (hasEnd && d > end.Date))) continue;
				list.Add(o);
			}
			return list;
		}

		/// <summary>
		/// Whether the two keys are of the same appointment: the same record or copies of one group appointment (the
		/// copies' keys share the group's part before the last '_': "Appointment-&lt;group&gt;_&lt;n&gt;").
		/// </summary>
		public static bool IsTheSameAppointment(string key1, string key2)
		{
			if (string.IsNullOrEmpty(key1) || string.IsNullOrEmpty(key2)) return false;
			return key1 == key2 || (GroupOfKey(key1).Length > 0 && GroupOfKey(key1) == GroupOfKey(key2));
		}

		private static string GroupOfKey(string key)
		{
			int i = key.LastIndexOf('_');
			return i < 0 ? "" : key.Substring(0, i);
		}

		public static bool IsTheSameAppointment(Appointment a, Appointment b)
		{
			return a != null && b != null && (IsTheSameAppointment(a.Key, b.Key) || SameGroup(a, b));
		}

		/// <summary>The description (the note) of the appointment, as SetDescription keeps it.</summary>
		public string GetDescription(string key)
		{
			if (Store.Read<ActionPlanAppointment>(key ?? "") == null) ReadObject<Appointment>(key);
			return SettingString("AppointmentDescription", key);
		}

		/// <summary>The keys of the appointments that the last insert or update added (new attendees' copies, new occurrences); cleared by the call.</summary>
		public Hashtable RetrieveNewOrphanKeys()
		{
			Hashtable keys = newOrphanKeys;
			newOrphanKeys = new Hashtable();
			return keys;
		}

		/// <summary>The appointments of the keys that still exist, as the lists show them.</summary>
		public AppointmentList ReadListRefresh(ArrayList keys)
		{
			AppointmentList list = new AppointmentList();
			foreach (string key in keys)
			{
				Appointment a = Store.Read<Appointment>(key ?? "");
				if (a == null) continue;
				ReadMembers(a);
				ForList(a);
				list.Add(a);
			}
			return list;
		}

		/// <summary>All appointments with their members.</summary>
		internal List<Appointment> AllAppointments()
		{
			Store.Execute(MembersTable);
			Dictionary<string, Appointment> byKey = new Dictionary<string, Appointment>();
			List<Appointment> all = Store.ReadAll<Appointment>();
			foreach (Appointment a in all) byKey[a.Key] = a;
			using (Mono.Data.Sqlite.SqliteConnection con = Store.Open())
			using (Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand("SELECT AppKey, Kind, MemberKey, Id, Rsvp FROM AppointmentMembers ORDER BY rowid", con))
			using (Mono.Data.Sqlite.SqliteDataReader r = cmd.ExecuteReader())
				while (r.Read())
				{
					Appointment a;
					if (byKey.TryGetValue(r.GetString(0), out a)) AddMember(a, r.GetString(1), r.GetString(2), r.GetString(3), r.GetString(4));
				}
			Dictionary<string, string> names = new Dictionary<string, string>();
			foreach (Appointment a in all) Name(a, names);
			return all;
		}

		/// <summary>Gives the appointment's members the names of their users, resources and locations (a location typed as text is its name).</summary>
		private void Name(Appointment a, Dictionary<string, string> names)
		{
			foreach (AppMemberList list in new AppMemberList[] { a.Users, a.Resources, a.Locations })
				foreach (AppMember m in list)
				{
					string name;
					if (!names.TryGetValue(m.Key, out name))
					{
						User u = m.Key.StartsWith("User-") ? Store.Read<User>(m.Key) : null;
						Resource res = u == null ? Store.Read<Resource>(m.Key) : null;
						name = u != null ? OptionAccess.UserDisplayName(u) : res != null ? res.Name.Value : ActionPlan.IsGenericCurrentUser(m.Key) ? "Current User" : m.Key;
						names[m.Key] = name;
					}
					m.DisplayName = name;
				}
		}

		private static AppMemberList MemberList(Appointment a, string kind)
		{
			return kind == "R" ? a.Resources : kind == "L" ? a.Locations : a.Users;
		}

		/// <summary>Adds a stored member: a user, resource or location, or (kind "E") an address-book entry the appointment is with, by key and name.</summary>
		private static void AddMember(Appointment a, string kind, string key, string id, string rsvp)
		{
			if (kind == "E")
			{
				a.AbEntryKeys.Add(key);
				a.AbEntryNames.Add(id);
			}
			else MemberList(a, kind).Add(Member(key, id, rsvp));
		}

		internal static AppMember Member(string key, string id, string rsvp)
		{
			AppMember m = new AppMember();
			m.Key = key;
			m.Id = id;
			m.DisplayRsvp = rsvp;
			return m;
		}

		internal void ReadMembers(Appointment a)
		{
			Store.Execute(MembersTable);
			a.Users = new AppMemberList();
			a.Resources = new AppMemberList();
			a.Locations = new AppMemberList();
			a.AbEntryKeys = new ArrayList();
			a.AbEntryNames = new ArrayList();
			using (Mono.Data.Sqlite.SqliteConnection con = Store.Open())
			using (Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand("SELECT Kind, MemberKey, Id, Rsvp FROM AppointmentMembers WHERE AppKey = @p0 ORDER BY rowid", con))
			{
				cmd.Parameters.AddWithValue("@p0", a.Key);
				using (Mono.Data.Sqlite.SqliteDataReader r = cmd.ExecuteReader())
					while (r.Read()) AddMember(a, r.GetString(0), r.GetString(1), r.GetString(2), r.GetString(3));
			}
			Name(a, new Dictionary<string, string>());
		}

		internal void SaveMembers(Appointment a)
		{
			Store.Execute(MembersTable);
			Store.Execute("DELETE FROM AppointmentMembers WHERE AppKey = @p0", a.Key);
			foreach (string kind in new string[] { "U", "R", "L" })
				foreach (AppMember m in MemberList(a, kind))
					Store.Execute("INSERT INTO AppointmentMembers (AppKey, Kind, MemberKey, Id, Rsvp) VALUES (@p0, @p1, @p2, @p3, @p4)",
						a.Key, kind, m.Key ?? "", m.Id ?? (kind == "U" ? User.GetUserIdFromKey(m.Key) : m.Key) ?? "", m.DisplayRsvp ?? "");
			for (int i = 0; i < a.AbEntryKeys.Count; i++)
				Store.Execute("INSERT INTO AppointmentMembers (AppKey, Kind, MemberKey, Id, Rsvp) VALUES (@p0, 'E', @p1, @p2, '')",
					a.Key, Convert.ToString(a.AbEntryKeys[i]), i < a.AbEntryNames.Count ? Convert.ToString(a.AbEntryNames[i]) : "");
		}

		private static DateTime EndOfDayWhenDateOnly(DateTime d) { return d.TimeOfDay == TimeSpan.Zero ? d.AddDays(1).AddTicks(-1) : d; }

		/// <summary>
		/// The appointments with the key (any when empty) in the calendar of the owner (any when empty), of the parent
		/// entry (any when empty), that end on or after from and start on or before until (each when given; a date
		/// alone counts to the end of its day), without the completed ones with ignoreCompleted.
		/// </summary>
		public AppointmentList ReadListSpecial(string key, string ownerKey, string parentKey, string from, string until, bool ignoreCompleted, int readOption)
		{
			AppointmentList list = new AppointmentList();
			DateTime start, end, d;
			bool hasFrom = TryDate(from, out start);
			bool hasUntil = TryDate(until, out end);
			if (hasUntil) end = EndOfDayWhenDateOnly(end);
			foreach (Appointment a in AllAppointments())
			{
				if (!string.IsNullOrEmpty(key) && a.Key != key) continue;
				if (!string.IsNullOrEmpty(ownerKey) && a.OwnerId.Value != ownerKey) continue;
				if (!string.IsNullOrEmpty(parentKey) && a.ParentKey.Value != parentKey && (a.AbEntryKeys == null || !a.AbEntryKeys.Contains(parentKey))) continue;
				if (ignoreCompleted && a.Completed.Value == 1) continue;
				if (hasFrom && MxDateTime.TryGet(a.EndDateTime, out d) && d < start) continue;
				if (hasUntil && MxDateTime.TryGet(a.DateTime, out d) && d > end) continue;
				ForList(a);
				list.Add(a);
			}
			return list;
		}

		/// <summary>
		/// My work day's appointments of the user between the dates (MX dates), at most limit (all when 0 or less); with
		/// carryForward only the unfinished ones.
		/// </summary>
		public AppointmentList ReadListForMyWorkDay(string userKey, string from, string until, bool carryForward, int limit)
		{
			AppointmentList list = new AppointmentList();
			foreach (Appointment a in ReadListSpecial("", userKey, "", from, until, carryForward, 0))
				if (limit <= 0 || list.Count < limit) list.Add(a);
			return list;
		}

		/// <summary>Marks the appointment done or not done (its alarm goes off when done), with forAllOccurrences all of its recurring set.</summary>
		public void MarkCompleteFull(string key, bool forAllOccurrences, bool complete)
		{
			foreach (Appointment a in Affected(ReadObject<Appointment>(key), false, forAllOccurrences))
			{
				a.Completed.Value = complete ? 1 : 0;
				if (complete) a.Alarm.Value = 0;
				SaveObject(a);
			}
		}

		/// <summary>The starts of the occurrences of a recurring appointment (its own start alone when it does not recur).</summary>
		private static List<DateTime> Occurrences(Appointment a, DateTime first)
		{
			List<DateTime> starts = new List<DateTime>();
			DateTime until;
			if (a.IsRecurring.Value != 1 || !MxDateTime.TryGet(a.RecurringEndDate, out until)) { starts.Add(first); return starts; }
			until = EndOfDayWhenDateOnly(until);
			int step = Math.Max(1, a.RecurringOccurrences.Value);
			for (int i = 0; starts.Count < 366; i++)
			{
				DateTime d;
				switch (a.RecurringFrequency.Value)
				{
					case 1: d = first.AddDays(7 * step * i); break;
					case 2: case 3: d = first.AddMonths(i); break;
					case 4: d = first.AddYears(i); break;
					default: d = first.AddDays(i); break;
				}
				if (d > until) break;
				if (a.RecurringFrequency.Value == 0 && a.RecurringSkipWeekend.Value == 1 && (d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday)) continue;
				if (a.RecurringFrequency.Value == 4 && a.RecurringMoveToWeekday.Value == 1)
					d = d.DayOfWeek == DayOfWeek.Saturday ? d.AddDays(-1) : d.DayOfWeek == DayOfWeek.Sunday ? d.AddDays(1) : d;
				starts.Add(d);
			}
			return starts;
		}

		private static string MxDate(DateTime d) { return d.ToString(MxDateTime.MxDateTimePattern, CultureInfo.InvariantCulture); }

		/// <summary>A copy of the appointment's fields and members.</summary>
		private static Appointment Copy(Appointment a)
		{
			Appointment c = new Appointment();
			foreach (System.Reflection.FieldInfo f in typeof(Appointment).GetFields())
			{
				MxField from = f.GetValue(a) as MxField, to = f.GetValue(c) as MxField;
				if (from != null && to != null) to.Text = from.Text;
			}
			c.OwnerAddressBook = a.OwnerAddressBook;
			c.Users.AddRange(a.Users);
			c.Resources.AddRange(a.Resources);
			c.Locations.AddRange(a.Locations);
			c.AbEntryKeys = new ArrayList(a.AbEntryKeys);
			c.AbEntryNames = new ArrayList(a.AbEntryNames);
			return c;
		}

		/// <summary>The users whose calendars the appointment goes in: its members, else its owner.</summary>
		private ArrayList Attendees(Appointment a)
		{
			ArrayList keys = new ArrayList();
			foreach (AppMember m in a.Users)
				if (!string.IsNullOrEmpty(m.Key) && !keys.Contains(m.Key)) keys.Add(m.Key);
			if (keys.Count == 0) keys.Add(a.OwnerId.IsEmpty ? UserKey : a.OwnerId.Value);
			return keys;
		}

		/// <summary>Stores the copy of an occurrence (its start given) for the user.</summary>
		private Appointment InsertCopy(Appointment a, string group, int occurrence, string userKey, DateTime start, TimeSpan length, ArrayList users)
		{
			Appointment c = Copy(a);
			c.Key = "Appointment-" + group + "." + occurrence.ToString(CultureInfo.InvariantCulture) + "_" + (users.IndexOf(userKey) + 1).ToString(CultureInfo.InvariantCulture);
			c.OwnerId.Value = userKey;
			c.IsGroup.Value = users.Count > 1 ? 1 : 0;
			c.Rsvp.Value = userKey == c.Creator.Value ? 1 : 0;
			c.DateTime.Value = MxDate(start);
			c.EndDateTime.Value = MxDate(start + length);
			if (a.LeadMinutes.Value > 0) c.LeadDateTime.Value = MxDate(start.AddMinutes(-a.LeadMinutes.Value));
			c.Users = new AppMemberList();
			foreach (string key in users) c.Users.Add(Member(key, User.GetUserIdFromKey(key), key == c.Creator.Value ? "1" : "0"));
			InsertObject(c);
			SaveMembers(c);
			newOrphanKeys[c.Key] = c.OwnerId.Value;
			return c;
		}

		/// <summary>
		/// Stores a new appointment: a copy in the calendar of each of its users (a group appointment), and with a
		/// recurrence one for each occurrence until the recurrence's end; the appointment takes the key of the first
		/// copy that its owner holds.
		/// </summary>
		public void Insert(Appointment appointment)
		{
			DateTime start, end;
			if (!MxDateTime.TryGet(appointment.DateTime, out start)) throw new MxValidationException("The appointment has no start.");
			if (!MxDateTime.TryGet(appointment.EndDateTime, out end)) end = start.AddMinutes(Math.Max(0, appointment.DurationMinutes.Value));
			if (end < start) throw new MxValidationException("The appointment ends before it starts.");
			newOrphanKeys = new Hashtable();
			// the recurrence dialog sets the recurrence's dates by their parts; an appointment with a recurrence end recurs
			MxDateTime.Join(appointment.RecurringStartDate);
			MxDateTime.Join(appointment.RecurringEndDate);
			if (!appointment.RecurringEndDate.IsEmpty) appointment.IsRecurring.Value = 1;
			if (appointment.OwnerId.IsEmpty) appointment.OwnerId.Value = UserKey;
			if (appointment.Creator.IsEmpty) appointment.Creator.Value = UserKey;
			if (appointment.CreationDate.IsEmpty) appointment.CreationDate.Value = MxDate(DateTime.Now);
			if (appointment.IsRecurring.Value == 1 && appointment.RecurringStartDate.IsEmpty) appointment.RecurringStartDate.Value = MxDate(start.Date);
			ArrayList users = Attendees(appointment);
			string group = AbStore.NewKey();
			List<DateTime> starts = Occurrences(appointment, start);
			string ownKey = null;
			for (int i = 0; i < starts.Count; i++)
				foreach (string user in users)
				{
					Appointment c = InsertCopy(appointment, group, i, user, starts[i], end - start, users);
					if (ownKey == null && user == appointment.OwnerId.Value) ownKey = c.Key;
				}
			appointment.Key = ownKey ?? "Appointment-" + group + ".0_1";
			newOrphanKeys.Remove(appointment.Key);
		}

		/// <summary>
		/// Stores the changed appointment, and with allUsers its group's copies in the other users' calendars (users
		/// added to its members get a copy, removed ones lose theirs), and with allOccurrences the other occurrences of
		/// its recurring set (each keeps its own day and takes the new time and length).
		/// </summary>
		public void Update(Appointment appointment, bool allUsers, bool allOccurrences)
		{
			DateTime start, end;
			if (!MxDateTime.TryGet(appointment.DateTime, out start)) throw new MxValidationException("The appointment has no start.");
			Appointment stored = ReadObject<Appointment>(appointment.Key);
			// the dialogs give the new time as start and length (DurationMinutes), leaving the end as it was read
			if (appointment.DurationMinutes.Value > 0 && appointment.EndDateTime.Text == stored.EndDateTime.Text) end = start.AddMinutes(appointment.DurationMinutes.Value);
			else if (!MxDateTime.TryGet(appointment.EndDateTime, out end)) end = start;
			if (end < start) throw new MxValidationException("The appointment ends before it starts.");
			appointment.EndDateTime.Value = MxDate(end);
			newOrphanKeys = new Hashtable();
			ArrayList users = Attendees(appointment);
			foreach (Appointment other in Affected(stored, allUsers, allOccurrences))
			{
				Appointment target = other.Key == appointment.Key ? appointment : Copy(appointment);
				DateTime day;
				if (other.Key != appointment.Key)
				{
					target.Key = other.Key;
					target.OwnerId.Value = other.OwnerId.Value;
					target.Rsvp.Value = other.Rsvp.Value;
					if (!MxDateTime.TryGet(other.DateTime, out day)) day = start;
					day = other.DateTime.Text == stored.DateTime.Text ? start : day.Date + start.TimeOfDay;
					target.DateTime.Value = MxDate(day);
					target.EndDateTime.Value = MxDate(day + (end - start));
				}
				if (allUsers && !users.Contains(target.OwnerId.Value) && users.Count > 0 && target.Key != appointment.Key)
				{
					Store.Delete(typeof(Appointment), target.Key);
					continue;
				}
				target.IsGroup.Value = users.Count > 1 ? 1 : 0;
				UpdateObject(target);
				SaveMembers(target);
			}
			if (!allUsers) return;
			// users added to the members get a copy of the appointment
			ArrayList holders = new ArrayList();
			foreach (Appointment other in Affected(ReadObject<Appointment>(appointment.Key), true, false)) holders.Add(other.OwnerId.Value);
			string group = GroupOfKey(appointment.Key);
			foreach (string user in users)
				if (!holders.Contains(user))
				{
					Appointment c = Copy(appointment);
					c.Key = (group.Length > 0 ? group : appointment.Key) + "_" + AbStore.NewKey().Substring(0, 6);
					c.OwnerId.Value = user;
					c.Rsvp.Value = 0;
					c.IsGroup.Value = 1;
					InsertObject(c);
					SaveMembers(c);
					newOrphanKeys[c.Key] = user;
				}
		}
	}

	public partial class TaskAccess
	{
		/// <summary>Gives the task to another user (its owner).</summary>
		public void Reassign(Task task, string userKey)
		{
			Task stored = ReadObject<Task>(task.Key);
			stored.Owner.Value = userKey;
			UpdateObject(stored);
			task.Owner.Value = userKey;
		}

		/// <summary>The keys of the tasks that meet the search.</summary>
		public ArrayList ReadKeyList(string search)
		{
			ArrayList keys = new ArrayList();
			foreach (Task t in ReadActivities(search, 0)) keys.Add(t.Key);
			return keys;
		}
	}

	public partial class ColumnSetupAccess
	{
		public const string DefaultHotlistSetupName = "*Default Hotlist View";

		/// <summary>Gives the address book the hot list's default column setup when it has no hot-list setup yet.</summary>
		internal void EnsureDefaultTaskSetup()
		{
			EnsureDefaultSetup("Task", DefaultHotlistSetupName, new string[,] { { "Done", "{H.COMPLETED}", "6" }, { "Date", "{H.DATETIME}", "24" }, { "Activity", "{H.TEXT}", "60" }, { "Priority", "{H.PRIORITY}", "10" } });
		}

		/// <summary>Gives the address book a column setup of the type (the name, the columns' headers, texts and widths) when it has none of that type yet.</summary>
		internal void EnsureDefaultSetup(string type, string name, string[,] defaults)
		{
			foreach (ColumnSetup s in Store.ReadAll<ColumnSetup>())
				if (s.ColumnSetupType.Value == type) return;
			ColumnSetup setup = new ColumnSetup();
			setup.Name.Value = name;
			setup.ColumnSetupType.Value = type;
			Insert(setup);
			ColumnList columns = new ColumnList();
			for (int i = 0; i < defaults.GetLength(0); i++)
			{
				Column c = new Column();
				c.Header.Value = defaults[i, 0];
				c.Text.Value = defaults[i, 1];
				c.Width.Value = int.Parse(defaults[i, 2], CultureInfo.InvariantCulture);
				columns.Add(c);
			}
			UpdateColumnList(setup.Key, columns);
		}

		/// <summary>
		/// The hot list: the tasks that meet the search, with carryForward also the owner's unfinished tasks of days
		/// before the range, and with showAppointments the appointments of the calendar that appointmentSearch names
		/// ("&lt;owner key&gt;|&lt;start&gt;|&lt;end&gt;"), in the setup's columns ("{H.&lt;field&gt;}" is the record's field);
		/// the tasks and appointments read are given back in tasks and appointments.
		/// </summary>
		public DataTable ReadTaskView(string columnSetupKey, string search, int max, string cultureName, Hashtable usersAndGroups, bool carryForward,
			ref TaskList tasks, ref AppointmentList appointments, bool showAppointments, string appointmentSearch)
		{
			SetObjectCulture(cultureName);
			string[] parts = (appointmentSearch ?? "").Split('|');
			string owner = parts[0];
			DateTime start;
			bool hasStart = parts.Length > 1 && DateTime.TryParse(parts[1], CultureInfo.InvariantCulture, DateTimeStyles.None, out start);
			TaskAccess taskAccess = new TaskAccess(LoginString);
			tasks = taskAccess.ReadList(search, max);
			if (carryForward && hasStart)
			{
				DateTime.TryParse(parts[1], CultureInfo.InvariantCulture, DateTimeStyles.None, out start);
				foreach (Task t in taskAccess.ReadList(MxSearchString.MakeEQ("OwnerKey", owner)))
				{
					DateTime d;
					if (t.Completed.Value != 1 && MxDateTime.TryGet(t.DateTime, out d) && d < start && !tasks.Contains(t)) tasks.Add(t);
				}
			}
			ArrayList records = new ArrayList(tasks);
			appointments = new AppointmentList();
			if (showAppointments && parts.Length > 2)
			{
				appointments = new AppointmentAccess(LoginString).ReadListSpecial("", owner, "", parts[1], parts[2], false, 0);
				records.AddRange(appointments);
			}
			return View(columnSetupKey, records, usersAndGroups);
		}

		/// <summary>The totals of the hot-list setup's columns over the tasks of the keys, by column key (see GetAbEntryRunningTotals).</summary>
		public Hashtable GetTaskRunningTotals(string columnSetupKey, ArrayList keys, string cultureName)
		{
			if (keys == null || keys.Count == 0) return new Hashtable();
			TaskList tasks = null;
			AppointmentList appointments = null;
			DataTable view = ReadTaskView(columnSetupKey, MxSearchString.MakeLIST(keys), 0, cultureName, null, false, ref tasks, ref appointments, false, "");
			return Totals(columnSetupKey, view, cultureName);
		}
	}
}

namespace Valraria.Data
{

	public partial class OpportunityAccess
	{

	}

	public partial class AddressBookMaster
	{
		/// <summary>The mobile login: the user's ID and password, as the other logins take them.</summary>
		public string LoginMaxMobile(string userId, string password) { return Login(userId, password); }
	}
}

namespace Valraria.Data
{
	/// <summary>An option list that a field needs is not defined in the address book.</summary>
	[Serializable] public class MxOptionListDefinedException : MxException { public MxOptionListDefinedException(string m) : base(m) { } }

	public partial class Task
	{
		/// <summary>The key of the scheduled action plan that the task belongs to (its Parent), empty for another task.</summary>
		public string GetActionPlanKey() { return IsScheduledActionPlanTask ? Parent.Value : ""; }
	}
}
