using System;
using System.Collections;
using System.Globalization;

namespace Valraria.Data
{
	public partial class MxDateTime
	{
		/// <summary>Fills DateValue and TimeValue (invariant "yyyy-MM-dd" and "HH:mm:ss") from the value, as the activity lists show them; an empty value empties them.</summary>
		internal static void Split(MxDateTime field)
		{
			DateTime d;
			if (field.IsEmpty) field.DateValue = field.TimeValue = "";
			if (!TryGet(field, out d)) return;
			field.DateValue = d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
			field.TimeValue = d.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
		}
	}

	public partial class OptionList
	{
		/// <summary>Removes the option at the index.</summary>
		public void Remove(int index) { RemoveAt(index); }
	}

	public partial class TaskAccess
	{
		/// <summary>
		/// Whether the task meets the search. A KEY term names the task, or the record it belongs to (its parent or
		/// parent contact), so KEY(entry key) gives the entry's tasks.
		/// </summary>
		private bool MatchesActivity(string search, Task task)
		{
			if (string.IsNullOrEmpty(search) || MxSearchString.Parse(search) == null) return true;
			System.Collections.Generic.IDictionary<string, string> values = AbStore.Values(task);
			values["OwnerKey"] = task.Owner.Value;
			foreach (string key in new string[] { task.Key, task.ParentKey.Value, task.ParentContactKey.Value })
				if (!string.IsNullOrEmpty(key) && MxSearchString.Matches(search, key, values, InFavoriteList)) return true;
			return false;
		}

		/// <summary>The tasks that meet the search, their dates split and modifiable when the login's user owns them.</summary>
		private TaskList ReadActivities(string search, int max)
		{
			TaskList list = new TaskList();
			foreach (Task t in Store.ReadAll<Task>())
				if ((max <= 0 || list.Count < max) && MatchesActivity(search, t))
				{
					MxDateTime.Split(t.DateTime);
					t.IsModifiable = t.Owner.Value == UserKey;
					list.Add(t);
				}
			return list;
		}

		/// <summary>The tasks that meet the search and that one of the action plans scheduled (the plan's key in their Parent or ParentKey); without plans, those that meet the search.</summary>
		public TaskList ReadList(string search, ArrayList actionPlanKeys, int max)
		{
			TaskList list = new TaskList();
			foreach (Task t in ReadActivities(search, 0))
				if ((max <= 0 || list.Count < max) && (actionPlanKeys == null || actionPlanKeys.Contains(t.ParentKey.Value) || actionPlanKeys.Contains(t.Parent.Value))) list.Add(t);
			return list;
		}

		/// <summary>The tasks that meet the search and that the action plan scheduled.</summary>
		public TaskList ReadList(string search, string actionPlanKey, int max)
		{
			return ReadList(search, new ArrayList(new string[] { actionPlanKey }), max);
		}

		/// <summary>Stores a new task (the hot list's and the wireless portal's task dialogs); one that names no owner is the login's user's.</summary>
		public void Insert(Task task)
		{
			if (string.IsNullOrEmpty(task.Owner.Value)) task.Owner.Value = UserKey;
			MxDateTime.Join(task.DateTime);
			CheckDate(task);
			InsertObject(task);
		}

		/// <summary>Refuses a date that the task could not be read back with: the value goes through the field's text, as the read sets it.</summary>
		private static void CheckDate(Task task) { task.DateTime.Text = task.DateTime.Value; }

		public void Delete(string key) { DeleteObject<Task>(key); }
	}

	public partial class AppointmentAccess
	{
		private ArrayList sortedUsers;

		/// <summary>The users sorted by name (the session's cache of OptionAccess), kept with the access.</summary>
		public void SetSortedUserList(object users) { sortedUsers = users as ArrayList; }

		public void Delete(string key) { Delete(key, false, false); }

		/// <summary>Whether the user (by key) owns the appointment or attends it.</summary>
		private static bool OfUser(Appointment a, string userKey)
		{
			if (a.OwnerId.Value == userKey) return true;
			if (a.Users != null)
				foreach (AppMember m in a.Users)
					if (m.Key == userKey) return true;
			return false;
		}

		/// <summary>
		/// Readies a read appointment for the lists: its start and end split, its owner as its member when it holds none, and
		/// modifiable when the login's user owns or attends it.
		/// </summary>
		internal void ForList(Appointment a)
		{
			MxDateTime.Split(a.DateTime);
			MxDateTime.Split(a.EndDateTime);
			if ((a.Users == null || a.Users.Length == 0) && !a.OwnerId.IsEmpty)
			{
				AppMember owner = new AppMember();
				owner.Key = a.OwnerId.Value;
				owner.Id = User.GetUserIdFromKey(a.OwnerId.Value);
				a.Users = new AppMember[] { owner };
			}
			a.IsModifiable = OfUser(a, UserKey);
		}

		private static bool TryDate(string text, out DateTime date)
		{
			return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) || DateTime.TryParse(text, out date);
		}

		/// <summary>
		/// The appointments with the key (any when empty) of the owner or attendee (any when empty) between from and until
		/// (each when given), without the completed ones with ignoreCompleted, that belong to the entry parentKey (its
		/// parent or one of its entries) and, with orParent, those of the action plans too; without a parent, those of
		/// the plans only.
		/// </summary>
		public AppointmentList ReadListSpecial(string key, string ownerKey, string parentKey, ArrayList actionPlanKeys, string from, string until, bool ignoreCompleted, bool orParent, int readOption)
		{
			AppointmentList list = new AppointmentList();
			DateTime start, end, d;
			bool hasFrom = TryDate(from, out start);
			bool hasUntil = TryDate(until, out end);
			foreach (Appointment a in AllAppointments())
			{
				if (!string.IsNullOrEmpty(key) && a.Key != key) continue;
				if (!string.IsNullOrEmpty(ownerKey) && !OfUser(a, ownerKey)) continue;
				if (ignoreCompleted && a.Completed.Value == 1) continue;
				if (hasFrom && MxDateTime.TryGet(a.EndDateTime, out d) && d < start) continue;
				if (hasUntil && MxDateTime.TryGet(a.DateTime, out d) && d > end) continue;
				bool ofParent = !string.IsNullOrEmpty(parentKey) && (a.ParentKey.Value == parentKey || (a.AbEntryKeys != null && a.AbEntryKeys.Contains(parentKey)));
				bool ofPlan = actionPlanKeys != null && actionPlanKeys.Contains(a.ParentKey.Value);
				if (string.IsNullOrEmpty(parentKey) ? !ofPlan : !(ofParent || (orParent && ofPlan))) continue;
				ForList(a);
				list.Add(a);
			}
			return list;
		}

		public AppointmentList ReadListSpecial(string key, string ownerKey, string parentKey, ArrayList actionPlanKeys, string from, string until, bool ignoreCompleted, int readOption)
		{
			return ReadListSpecial(key, ownerKey, parentKey, actionPlanKeys, from, until, ignoreCompleted, false, readOption);
		}

		public AppointmentList ReadListSpecial(string key, string ownerKey, string parentKey, string actionPlanKey, string from, string until, bool ignoreCompleted, int readOption)
		{
			return ReadListSpecial(key, ownerKey, parentKey, new ArrayList(new string[] { actionPlanKey }), from, until, ignoreCompleted, false, readOption);
		}
	}

	public partial class ActionPlanAccess
	{
		/// <summary>
		/// The action plans of the entry (their parent or client) that start between from and until (invariant or
		/// current-culture dates), of a case with withCases, an opportunity with withOpportunities and other records
		/// with withAddressBook, and of the owners in users (any when it is empty; its keys or values are user keys).
		/// </summary>
		public ActionPlanList ReadList(string entryKey, string from, string until, bool withAddressBook, bool withCases, bool withOpportunities, Hashtable users)
		{
			ActionPlanList list = new ActionPlanList();
			DateTime start, end, d;
			bool hasFrom = DateTime.TryParse(from, CultureInfo.InvariantCulture, DateTimeStyles.None, out start) || DateTime.TryParse(from, out start);
			bool hasUntil = DateTime.TryParse(until, CultureInfo.InvariantCulture, DateTimeStyles.None, out end) || DateTime.TryParse(until, out end);
			foreach (ActionPlan p in Store.ReadAll<ActionPlan>())
			{
				if (p.IsTemplate || (p.ParentKey.Value != entryKey && p.ClientKey.Value != entryKey)) continue;
				if (hasFrom && MxDateTime.TryGet(p.StartDate, out d) && d < start) continue;
				if (hasUntil && MxDateTime.TryGet(p.StartDate, out d) && d > end) continue;
				string parent = p.ParentKey.Value ?? "";
				bool isCase = parent.StartsWith("CSCase"), isOpportunity = parent.StartsWith("Opportunity");
				if (isCase ? !withCases : isOpportunity ? !withOpportunities : !withAddressBook) continue;
				if (users != null && users.Count > 0 && !users.ContainsKey(p.Owner.Value ?? "") && !users.ContainsValue(p.Owner.Value)) continue;
				list.Add(p);
			}
			return list;
		}
	}

	public partial class UserAccess
	{
		/// <summary>The users whose hot lists the user may change (the user first).</summary>
		public UserList ReadHotlistUserModifyList(string userKey)
		{
			UserList list = new UserList();
			foreach (User u in CalendarUsers(userKey, true, true)) list.Add(u);
			return list;
		}
	}
}
