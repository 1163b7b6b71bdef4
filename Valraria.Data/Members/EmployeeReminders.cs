using System;

namespace Valraria.Data
{
	public partial class MxField
	{
		/// <summary>The value as shown to a user of the current culture.</summary>
		public virtual string ToFriendlyString() { return ToFriendlyString(null); }
	}

	public class AppointmentList : MxList<Appointment> { }

	public partial class UdfSetupTableItemList
	{
		/// <summary>A list of a table's items (UdfSetupTable.Items).</summary>
		public static implicit operator UdfSetupTableItemList(UdfSetupTableItem[] items)
		{
			UdfSetupTableItemList list = new UdfSetupTableItemList();
			list.AddRange(items);
			return list;
		}
	}
}

namespace Valraria.Data
{
	using System.Collections;
	using System.Data;
	using System.Globalization;

	public partial class MxDateTime
	{
		internal static bool TryGet(MxDateTime field, out DateTime value)
		{
			value = DateTime.MinValue;
			return !field.IsEmpty && DateTime.TryParse(field.Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out value);
		}
	}

	public partial class TaskAccess
	{
		public TaskList ReadList(string search) { return ReadActivities(search, 0); }
		public void Update(Task task) { MxDateTime.Join(task.DateTime); CheckDate(task); UpdateObject(task); }
	}

	public partial class AppointmentAccess
	{
		/// <summary>Puts off the alarms of the appointments until the time.</summary>
		public void SnoozeAlarms(ArrayList keys, DateTime until)
		{
			ChangeEach(keys, delegate (Appointment a) { a.SnoozeEndDateTime.Value = until.ToString(MxDateTime.MxDateTimePattern, CultureInfo.InvariantCulture); });
		}

		public void TurnOffAlarm(ArrayList keys)
		{
			ChangeEach(keys, delegate (Appointment a) { a.Alarm.Value = 0; });
		}

		/// <summary>Marks the appointments done; their alarms go off with it.</summary>
		public void MarkComplete(ArrayList keys)
		{
			ChangeEach(keys, delegate (Appointment a) { a.Completed.Value = 1; a.Alarm.Value = 0; });
		}

		private void ChangeEach(ArrayList keys, Action<Appointment> change)
		{
			foreach (string key in keys)
			{
				Appointment a = ReadObject<Appointment>(key);
				change(a);
				UpdateObject(a);
			}
		}
	}

	public partial class UserAccess
	{
		/// <summary>
		/// The user's due alarms: the open tasks (Type 0) and appointments (Type 1) with an alarm whose alarm time
		/// (the lead time, else the start) has come and whose snooze has ended; with their Key, Text, ConcerningKeys
		/// (the parent entry), ScheduledTime, FinishTime and IconType.
		/// </summary>
		public DataTable ReadAlarms(string userKey)
		{
			DataTable table = new DataTable("Alarms");
			table.Columns.Add("Type", typeof(int));
			table.Columns.Add("Key", typeof(string));
			table.Columns.Add("Text", typeof(string));
			table.Columns.Add("ConcerningKeys", typeof(string));
			table.Columns.Add("ScheduledTime", typeof(DateTime));
			table.Columns.Add("FinishTime", typeof(DateTime));
			table.Columns.Add("IconType", typeof(int));
			DateTime now = DateTime.Now;
			foreach (Task t in Store.ReadAll<Task>())
				if (t.Owner.Value == userKey && t.Alarm.Value != 0 && t.Completed.Value != 1 && Due(t.LeadDateTime, t.DateTime, t.SnoozeEndDateTime, now))
					AddAlarm(table, 0, t.Key, t.Text.Value, t.ParentKey.Value, t.DateTime, null, t.IconType.Value);
			foreach (Appointment a in Store.ReadAll<Appointment>())
				if (a.OwnerId.Value == userKey && a.Alarm.Value != 0 && a.Completed.Value != 1 && Due(a.LeadDateTime, a.DateTime, a.SnoozeEndDateTime, now))
					AddAlarm(table, 1, a.Key, a.Text.Value, a.ParentKey.Value, a.DateTime, a.EndDateTime, a.IconType.Value);
			return table;
		}

		/// <summary>
		/// The appointments that another user put in the user's calendar and that the user has not answered (Rsvp 0),
		/// open and not yet over; with their Key, Text, ScheduledTime, FinishTime, Response, WithAbEntryKeys (the entry
		/// they are with), ForEntryKey (the opportunity, case or action plan they are for), RecurringId and Creator.
		/// </summary>
		public DataTable ReadNotifications(string userKey)
		{
			DataTable table = new DataTable("Notifications");
			table.Columns.Add("Key", typeof(string));
			table.Columns.Add("Text", typeof(string));
			table.Columns.Add("ScheduledTime", typeof(DateTime));
			table.Columns.Add("FinishTime", typeof(DateTime));
			table.Columns.Add("Response", typeof(int));
			table.Columns.Add("WithAbEntryKeys", typeof(string));
			table.Columns.Add("ForEntryKey", typeof(string));
			table.Columns.Add("RecurringId", typeof(int));
			table.Columns.Add("Creator", typeof(string));
			DateTime now = DateTime.Now, start, end;
			foreach (Appointment a in Store.ReadAll<Appointment>())
			{
				if (a.OwnerId.Value != userKey || a.Creator.IsEmpty || a.Creator.Value == userKey || a.Rsvp.Value != 0 || a.Completed.Value == 1) continue;
				if (!MxDateTime.TryGet(a.DateTime, out start)) continue;
				if (!MxDateTime.TryGet(a.EndDateTime, out end)) end = start;
				if (end < now) continue;
				string parent = a.ParentKey.Value;
				string type = parent.Length == 0 ? "" : Store.TypeOfKey(parent) ?? "";
				bool forEntry = type == "Opportunity" || type == "CSCase" || type == "ActionPlan";
				table.Rows.Add(a.Key, a.Text.Value, start, end, a.Rsvp.Value, forEntry ? "" : parent, forEntry ? parent : "", a.IsRecurring.Value, a.Creator.Value);
			}
			return table;
		}

		private static bool Due(MxDateTime lead, MxDateTime start, MxDateTime snoozeEnd, DateTime now)
		{
			DateTime at;
			if (!MxDateTime.TryGet(lead, out at) && !MxDateTime.TryGet(start, out at)) return false;
			DateTime snooze;
			return at <= now && (!MxDateTime.TryGet(snoozeEnd, out snooze) || snooze <= now);
		}

		private static void AddAlarm(DataTable table, int type, string key, string text, string concerning, MxDateTime start, MxDateTime finish, int iconType)
		{
			DateTime d;
			table.Rows.Add(type, key, text, concerning, MxDateTime.TryGet(start, out d) ? (object)d : DBNull.Value,
				finish != null && MxDateTime.TryGet(finish, out d) ? (object)d : DBNull.Value, iconType);
		}
	}

	/// <summary>How much of a record a read fills: ENTRYTYPEONLY reads what the entry's type needs, one record.</summary>
	public static class QueryReadOption
	{
		public const int ENTRYTYPEONLY = 1;
	}

	/// <summary>The login may not read the record.</summary>
	[Serializable] public class MxReadRightException : MxException { public MxReadRightException() : base("You do not have the right to read this record.") { } }

	public partial class AppMemberList
	{
		/// <summary>A list of an appointment's members (Appointment.Users, Resources, Locations).</summary>
		public static implicit operator AppMemberList(AppMember[] members)
		{
			AppMemberList list = new AppMemberList();
			if (members != null) list.AddRange(members);
			return list;
		}
	}

	public partial class TaskAccess
	{
		public TaskList ReadList(string search, int max) { return ReadActivities(search, max); }
	}

	public partial class NoteAccess
	{
		/// <summary>Stores the note's fields; it stays with its record when the note names none.</summary>
		public void Update(Note note)
		{
			if (note.ParentKey.IsEmpty) note.ParentKey.Value = ReadObject<Note>(note.Key).ParentKey.Value;
			UpdateObject(note);
		}
	}

	public partial class AppointmentAccess
	{
	}

	[Serializable]
	public class ActionPlanList : MxList<ActionPlan> { }

	public partial class ActionPlanAccess
	{
		/// <summary>The action plan with the key, or the plans scheduled for the entry with the key (its parent or client), as a list.</summary>
		public ActionPlanList ReadList(string actionPlanKey)
		{
			ActionPlanList list = new ActionPlanList();
			foreach (ActionPlan plan in Store.ReadAll<ActionPlan>())
				if (plan.Key == actionPlanKey || (!plan.IsTemplate && (plan.ParentKey.Value == actionPlanKey || plan.ClientKey.Value == actionPlanKey))) list.Add(plan);
			return list;
		}
	}

	public partial class ResourceAccess
	{
		/// <summary>The name shown for the user; the marked id when the user no longer exists.</summary>
		public string GetUserDisplayName(string userKey)
		{
			User u = Store.Read<User>(userKey ?? "");
			return u == null ? User.ComposeDeletedUserDisplayName(userKey) : OptionAccess.UserDisplayName(u);
		}
	}

	public partial class AbEntry
	{
		/// <summary>
		/// The key of the entry as the store holds it, from one that went through a URL or a form (a '+' read back
		/// as a space or as "&amp;plus;"), so that keys from either side compare equal.
		/// </summary>
		public static string ToAbEntryKey(string key)
		{
			return (key ?? "").Trim().Replace("&plus;", "+").Replace(" ", "+");
		}
	}

	public partial class EmailAccess
	{
		/// <summary>Adds to keys the address-book entries whose e-mail address is the address (case does not count).</summary>
		public void ReadAbEntryKeyListForEmailAddress(string emailAddress, ref ArrayList keys)
		{
			string address = (emailAddress ?? "").Trim();
			if (address.Length == 0) return;
			foreach (AbEntry e in AbEntryAccess.AllEntries(Store))
				if (string.Equals(e.EmailAddress1.Value, address, StringComparison.OrdinalIgnoreCase) && !keys.Contains(e.Key)) keys.Add(e.Key);
		}
	}
}
