using System;

namespace Valraria.Data
{
	/// <summary>The users, resources and locations of appointments are bound to list controls by their DisplayName and Key.</summary>
	[System.ComponentModel.TypeDescriptionProvider(typeof(FieldDescriptionProvider))]
	public partial class AppMember
	{
	}

	public partial class Appointment
	{
		/// <summary>The list of RecurringFrequency's choices: daily (0), weekly, day of month, monthly, yearly (4), as the occurrences are counted.</summary>
		public const int RecurringFrequencyOptionListId = 82041;

		internal static OptionList RecurringFrequencyList()
		{
			OptionList list = new OptionList();
			string[] names = { "Daily", "Weekly", "Day of month", "Monthly", "Yearly" };
			for (int i = 0; i < names.Length; i++) list.Add(new Option(RecurringFrequencyOptionListId, names[i], i.ToString(System.Globalization.CultureInfo.InvariantCulture)));
			return list;
		}

		/// <summary>A new appointment about the case, the opportunity or the campaign (its parent).</summary>
		public Appointment(CSCase csCase) : this(csCase.Key) { }
		public Appointment(Opportunity opportunity) : this(opportunity.Key) { }
		public Appointment(Campaign campaign) : this(campaign.Key) { }

		/// <summary>The key of the scheduled action plan that the appointment belongs to (its parent), empty for another appointment.</summary>
		public string GetActionPlanKey() { return IsScheduledActionPlanAppointment ? ParentKey.Value : ""; }

		/// <summary>The entry that the action plan's appointment is about (its first entry), empty when none.</summary>
		public string GetActionPlanAssociatedEntryKey() { return AbEntryKeys.Count > 0 ? (string)AbEntryKeys[0] : ""; }
	}

	public partial class AppointmentAccess
	{
		/// <summary>
		/// Stores the new appointment as Insert does; the product and category (user-defined fields of appointments)
		/// are not stored (nothing in the program shows where appointments keep them), the users are told through their
		/// notification list as any new group appointment.
		/// </summary>
		public void Insert(Appointment appointment, string productId, string categoriesId, bool notifyUsers) { Insert(appointment); }

		/// <summary>Stores the changed appointment as Update does; product and category as with Insert.</summary>
		public void Update(Appointment appointment, string productId, string categoriesId, bool allUsers, bool allOccurrences)
		{
			Update(appointment, allUsers, allOccurrences);
		}
	}

	/// <summary>An appointment (or other record) the address book could not store: changed or new (an update's detail "#2005": one the user has no right to).</summary>
	[Serializable] public class MxMaAccessUpdateException : MxException { public MxMaAccessUpdateException(string m) : base(m) { } public MxMaAccessUpdateException(string m, string detail) : base(m, detail) { } }
	[Serializable] public class MxMaAccessInsertException : MxException { public MxMaAccessInsertException(string m) : base(m) { } }
}
