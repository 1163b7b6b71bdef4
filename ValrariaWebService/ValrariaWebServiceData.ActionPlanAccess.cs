/*
 * Exposes a SOAP web method that reads the tasks of an action plan template and returns them as an
 * array of Task objects. The call gets the address book master, asks it for an action-plan access
 * object built from the login string, turns field-label population off on that object, and then
 * reads the template task list for the plan key. Each list element is copied member by member into
 * a new Task, one field group at a time. An MxException anywhere in that path becomes a false
 * result with an ErrorMessage holding the exception's detail and message; other exception types
 * are not caught here.
 */
using System;
using System.Web;
using System.Web.Services;

using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns true with ReturnValue replaced by the copied tasks and errMsg left null, or false
    /// with errMsg filled from the caught MxException. ReturnValue is passed by ref, so the
    /// caller's array stays in place only if the failure happens before the new array is created. A
    /// successful read of a plan with no template tasks still returns true, with a zero-length
    /// array.
    /// </summary>
    [WebMethod]
    public bool ActionPlanAccessReadTemplateTaskList(string sLoginString, string PlanKey, ref Task[] ReturnValue, out ErrorMessage errMsg)
	{
		// Starts as true and is cleared only inside the catch, so any run that gets through the
		// whole try block reports success, whether the list held zero tasks or many.
		bool fRetVal = true;
		// errMsg is an out parameter and must be assigned on every path before the method returns;
		// null here is the success value, and only the catch replaces it with an ErrorMessage.
		errMsg = null;

		// The try block covers both the read and the whole copy loop, so an MxException raised
		// while reading a property of a list element also ends in a false result, not only one
		// raised by the read itself.
		try
		{			
			// The master is fetched on each call and used only to create the access object on the
			// next line; nothing from it is kept after the method returns.
			AddressBookMaster Cabm = GetAddressBookMaster();
			// The access object is created from the caller's login string, and the flag set and
			// the read below both go through this one instance.
			ActionPlanAccess actionPlanAccess = Cabm.CreateActionPlanAccess(sLoginString);			
			// The flag is switched off on this access object before the read, so the read runs
			// with it off; moving this line below the ReadTemplateTaskList call would leave that
			// read unaffected. The FieldLabel members copied in the loop carry whatever values the
			// list holds under this setting.
			actionPlanAccess.PopulateFieldLabels = false;
			// The plan key is passed through unchanged; which tasks come back, and in what order,
			// is decided by ReadTemplateTaskList, and the array keeps that same order.
			TaskList taskList = actionPlanAccess.ReadTemplateTaskList(PlanKey);
			
			// The array is sized from Count before the loop, and each slot stays null until the
			// loop fills it. For example, a Count of 3 gives slots 0, 1 and 2, and a Count of 0
			// gives an empty array with no loop passes. If an MxException is thrown partway
			// through the loop, ReturnValue has already been replaced, and slots past the failing
			// index are still null.
			ReturnValue = new Task[taskList.Count];
			// Each pass reads element i through the list's indexer many times, once for every
			// member copied, and writes the matching slot of ReturnValue.
			for(int i=0; i < taskList.Count; i++)
			{
				// The assignments below write into members of Timeless, RecordId and the other
				// groups without creating those objects, so the code depends on a new Task already
				// holding a non-null object for each group. A null group would raise a
				// NullReferenceException, which is not an MxException and so is not caught by this
				// method.
				ReturnValue[i] = new Task();
				// The Timeless group copies Value and then ten descriptive members, Key,
				// OptionListDefined, OptionListExclusive, Mandatory, OptionListId, ResourceId,
				// Modifiable, FieldLabel, FieldName and Tag. Every group below repeats those same
				// ten members after its own type-specific ones.
				ReturnValue[i].Timeless.Value = taskList[i].Timeless.Value;
				ReturnValue[i].Timeless.Key = taskList[i].Timeless.Key;
				ReturnValue[i].Timeless.OptionListDefined = taskList[i].Timeless.OptionListDefined;
				ReturnValue[i].Timeless.OptionListExclusive = taskList[i].Timeless.OptionListExclusive;
				ReturnValue[i].Timeless.Mandatory = taskList[i].Timeless.Mandatory;
				ReturnValue[i].Timeless.OptionListId = taskList[i].Timeless.OptionListId;
				ReturnValue[i].Timeless.ResourceId = taskList[i].Timeless.ResourceId;
				ReturnValue[i].Timeless.Modifiable = taskList[i].Timeless.Modifiable;
				ReturnValue[i].Timeless.FieldLabel = taskList[i].Timeless.FieldLabel;
				ReturnValue[i].Timeless.FieldName = taskList[i].Timeless.FieldName;
				ReturnValue[i].Timeless.Tag = taskList[i].Timeless.Tag;
				// RecordId copies Value together with its MaximumValue and MinimumValue bounds
				// before the shared ten. DateOffset, DateOffsetUnit, LeadMinutes, Completed,
				// Alarm, IconType and PersonalActivity use this same layout.
				ReturnValue[i].RecordId.Value = taskList[i].RecordId.Value;
				ReturnValue[i].RecordId.MaximumValue = taskList[i].RecordId.MaximumValue;
				ReturnValue[i].RecordId.MinimumValue = taskList[i].RecordId.MinimumValue;
				ReturnValue[i].RecordId.Key = taskList[i].RecordId.Key;
				ReturnValue[i].RecordId.OptionListDefined = taskList[i].RecordId.OptionListDefined;
				ReturnValue[i].RecordId.OptionListExclusive = taskList[i].RecordId.OptionListExclusive;
				ReturnValue[i].RecordId.Mandatory = taskList[i].RecordId.Mandatory;
				ReturnValue[i].RecordId.OptionListId = taskList[i].RecordId.OptionListId;
				ReturnValue[i].RecordId.ResourceId = taskList[i].RecordId.ResourceId;
				ReturnValue[i].RecordId.Modifiable = taskList[i].RecordId.Modifiable;
				ReturnValue[i].RecordId.FieldLabel = taskList[i].RecordId.FieldLabel;
				ReturnValue[i].RecordId.FieldName = taskList[i].RecordId.FieldName;
				ReturnValue[i].RecordId.Tag = taskList[i].RecordId.Tag;
				// Owner copies the two key-restriction flags, the MaximumCharacters and
				// MinimumCharacters limits and Value before the shared ten. ScheduledTime,
				// Priority, Text, Creator, Parent, ParentKey and ParentContactKey use this same
				// layout.
				ReturnValue[i].Owner.MustBeUserOrGroupKey = taskList[i].Owner.MustBeUserOrGroupKey;
				ReturnValue[i].Owner.MustBeUserKey = taskList[i].Owner.MustBeUserKey;
				ReturnValue[i].Owner.MaximumCharacters = taskList[i].Owner.MaximumCharacters;
				ReturnValue[i].Owner.MinimumCharacters = taskList[i].Owner.MinimumCharacters;
				ReturnValue[i].Owner.Value = taskList[i].Owner.Value;
				ReturnValue[i].Owner.Key = taskList[i].Owner.Key;
				ReturnValue[i].Owner.OptionListDefined = taskList[i].Owner.OptionListDefined;
				ReturnValue[i].Owner.OptionListExclusive = taskList[i].Owner.OptionListExclusive;
				ReturnValue[i].Owner.Mandatory = taskList[i].Owner.Mandatory;
				ReturnValue[i].Owner.OptionListId = taskList[i].Owner.OptionListId;
				ReturnValue[i].Owner.ResourceId = taskList[i].Owner.ResourceId;
				ReturnValue[i].Owner.Modifiable = taskList[i].Owner.Modifiable;
				ReturnValue[i].Owner.FieldLabel = taskList[i].Owner.FieldLabel;
				ReturnValue[i].Owner.FieldName = taskList[i].Owner.FieldName;
				ReturnValue[i].Owner.Tag = taskList[i].Owner.Tag;
				// DateTime copies NullPossible, TimeValue, DateValue and Value from the source
				// element, then sets the three pattern members, then the shared ten. LeadDateTime,
				// SnoozeEndDateTime and CreationDate use this same layout.
				ReturnValue[i].DateTime.NullPossible = taskList[i].DateTime.NullPossible;
				ReturnValue[i].DateTime.TimeValue = taskList[i].DateTime.TimeValue;
				ReturnValue[i].DateTime.DateValue = taskList[i].DateTime.DateValue;
				ReturnValue[i].DateTime.Value = taskList[i].DateTime.Value;
				// The three pattern members are not read from the source element; they come from
				// static members of Valraria.Data.MxDateTime. Every date group in every returned
				// task therefore carries the same three patterns, whatever the list element holds
				// for them.
				ReturnValue[i].DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
				ReturnValue[i].DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
				ReturnValue[i].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				ReturnValue[i].DateTime.Key = taskList[i].DateTime.Key;
				ReturnValue[i].DateTime.OptionListDefined = taskList[i].DateTime.OptionListDefined;
				ReturnValue[i].DateTime.OptionListExclusive = taskList[i].DateTime.OptionListExclusive;
				ReturnValue[i].DateTime.Mandatory = taskList[i].DateTime.Mandatory;
				ReturnValue[i].DateTime.OptionListId = taskList[i].DateTime.OptionListId;
				ReturnValue[i].DateTime.ResourceId = taskList[i].DateTime.ResourceId;
				ReturnValue[i].DateTime.Modifiable = taskList[i].DateTime.Modifiable;
				ReturnValue[i].DateTime.FieldLabel = taskList[i].DateTime.FieldLabel;
				ReturnValue[i].DateTime.FieldName = taskList[i].DateTime.FieldName;
				ReturnValue[i].DateTime.Tag = taskList[i].DateTime.Tag;
				// ScheduledTime is copied with the same members as Owner, character limits and key
				// flags, not with the date-group members, so no pattern members are set for it
				// here.
				ReturnValue[i].ScheduledTime.MustBeUserOrGroupKey = taskList[i].ScheduledTime.MustBeUserOrGroupKey;
				ReturnValue[i].ScheduledTime.MustBeUserKey = taskList[i].ScheduledTime.MustBeUserKey;
				ReturnValue[i].ScheduledTime.MaximumCharacters = taskList[i].ScheduledTime.MaximumCharacters;
				ReturnValue[i].ScheduledTime.MinimumCharacters = taskList[i].ScheduledTime.MinimumCharacters;
				ReturnValue[i].ScheduledTime.Value = taskList[i].ScheduledTime.Value;
				ReturnValue[i].ScheduledTime.Key = taskList[i].ScheduledTime.Key;
				ReturnValue[i].ScheduledTime.OptionListDefined = taskList[i].ScheduledTime.OptionListDefined;
				ReturnValue[i].ScheduledTime.OptionListExclusive = taskList[i].ScheduledTime.OptionListExclusive;
				ReturnValue[i].ScheduledTime.Mandatory = taskList[i].ScheduledTime.Mandatory;
				ReturnValue[i].ScheduledTime.OptionListId = taskList[i].ScheduledTime.OptionListId;
				ReturnValue[i].ScheduledTime.ResourceId = taskList[i].ScheduledTime.ResourceId;
				ReturnValue[i].ScheduledTime.Modifiable = taskList[i].ScheduledTime.Modifiable;
				ReturnValue[i].ScheduledTime.FieldLabel = taskList[i].ScheduledTime.FieldLabel;
				ReturnValue[i].ScheduledTime.FieldName = taskList[i].ScheduledTime.FieldName;
				ReturnValue[i].ScheduledTime.Tag = taskList[i].ScheduledTime.Tag;
				// DateOffset and the DateOffsetUnit group that follows are copied as two separate
				// numeric groups, each with its own Value and bounds taken from the same list
				// element.
				ReturnValue[i].DateOffset.Value = taskList[i].DateOffset.Value;
				ReturnValue[i].DateOffset.MaximumValue = taskList[i].DateOffset.MaximumValue;
				ReturnValue[i].DateOffset.MinimumValue = taskList[i].DateOffset.MinimumValue;
				ReturnValue[i].DateOffset.Key = taskList[i].DateOffset.Key;
				ReturnValue[i].DateOffset.OptionListDefined = taskList[i].DateOffset.OptionListDefined;
				ReturnValue[i].DateOffset.OptionListExclusive = taskList[i].DateOffset.OptionListExclusive;
				ReturnValue[i].DateOffset.Mandatory = taskList[i].DateOffset.Mandatory;
				ReturnValue[i].DateOffset.OptionListId = taskList[i].DateOffset.OptionListId;
				ReturnValue[i].DateOffset.ResourceId = taskList[i].DateOffset.ResourceId;
				ReturnValue[i].DateOffset.Modifiable = taskList[i].DateOffset.Modifiable;
				ReturnValue[i].DateOffset.FieldLabel = taskList[i].DateOffset.FieldLabel;
				ReturnValue[i].DateOffset.FieldName = taskList[i].DateOffset.FieldName;
				ReturnValue[i].DateOffset.Tag = taskList[i].DateOffset.Tag;
				// DateOffsetUnit is copied in full here, with its own MaximumValue and
				// MinimumValue, independently of the DateOffset group above.
				ReturnValue[i].DateOffsetUnit.Value = taskList[i].DateOffsetUnit.Value;
				ReturnValue[i].DateOffsetUnit.MaximumValue = taskList[i].DateOffsetUnit.MaximumValue;
				ReturnValue[i].DateOffsetUnit.MinimumValue = taskList[i].DateOffsetUnit.MinimumValue;
				ReturnValue[i].DateOffsetUnit.Key = taskList[i].DateOffsetUnit.Key;
				ReturnValue[i].DateOffsetUnit.OptionListDefined = taskList[i].DateOffsetUnit.OptionListDefined;
				ReturnValue[i].DateOffsetUnit.OptionListExclusive = taskList[i].DateOffsetUnit.OptionListExclusive;
				ReturnValue[i].DateOffsetUnit.Mandatory = taskList[i].DateOffsetUnit.Mandatory;
				ReturnValue[i].DateOffsetUnit.OptionListId = taskList[i].DateOffsetUnit.OptionListId;
				ReturnValue[i].DateOffsetUnit.ResourceId = taskList[i].DateOffsetUnit.ResourceId;
				ReturnValue[i].DateOffsetUnit.Modifiable = taskList[i].DateOffsetUnit.Modifiable;
				ReturnValue[i].DateOffsetUnit.FieldLabel = taskList[i].DateOffsetUnit.FieldLabel;
				ReturnValue[i].DateOffsetUnit.FieldName = taskList[i].DateOffsetUnit.FieldName;
				ReturnValue[i].DateOffsetUnit.Tag = taskList[i].DateOffsetUnit.Tag;
				// LeadDateTime takes NullPossible, TimeValue, DateValue and Value from the source
				// element, in the same order as the DateTime group.
				ReturnValue[i].LeadDateTime.NullPossible = taskList[i].LeadDateTime.NullPossible;
				ReturnValue[i].LeadDateTime.TimeValue = taskList[i].LeadDateTime.TimeValue;
				ReturnValue[i].LeadDateTime.DateValue = taskList[i].LeadDateTime.DateValue;
				ReturnValue[i].LeadDateTime.Value = taskList[i].LeadDateTime.Value;
				// As for DateTime, the patterns for LeadDateTime come from the static MxDateTime
				// members and not from the list element.
				ReturnValue[i].LeadDateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
				ReturnValue[i].LeadDateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
				ReturnValue[i].LeadDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				ReturnValue[i].LeadDateTime.Key = taskList[i].LeadDateTime.Key;
				ReturnValue[i].LeadDateTime.OptionListDefined = taskList[i].LeadDateTime.OptionListDefined;
				ReturnValue[i].LeadDateTime.OptionListExclusive = taskList[i].LeadDateTime.OptionListExclusive;
				ReturnValue[i].LeadDateTime.Mandatory = taskList[i].LeadDateTime.Mandatory;
				ReturnValue[i].LeadDateTime.OptionListId = taskList[i].LeadDateTime.OptionListId;
				ReturnValue[i].LeadDateTime.ResourceId = taskList[i].LeadDateTime.ResourceId;
				ReturnValue[i].LeadDateTime.Modifiable = taskList[i].LeadDateTime.Modifiable;
				ReturnValue[i].LeadDateTime.FieldLabel = taskList[i].LeadDateTime.FieldLabel;
				ReturnValue[i].LeadDateTime.FieldName = taskList[i].LeadDateTime.FieldName;
				ReturnValue[i].LeadDateTime.Tag = taskList[i].LeadDateTime.Tag;
				// SnoozeEndDateTime is the third date group per task; its four value members come
				// from the element, and its three pattern members come from the static MxDateTime
				// members.
				ReturnValue[i].SnoozeEndDateTime.NullPossible = taskList[i].SnoozeEndDateTime.NullPossible;
				ReturnValue[i].SnoozeEndDateTime.TimeValue = taskList[i].SnoozeEndDateTime.TimeValue;
				ReturnValue[i].SnoozeEndDateTime.DateValue = taskList[i].SnoozeEndDateTime.DateValue;
				ReturnValue[i].SnoozeEndDateTime.Value = taskList[i].SnoozeEndDateTime.Value;
				ReturnValue[i].SnoozeEndDateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
				ReturnValue[i].SnoozeEndDateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
				ReturnValue[i].SnoozeEndDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				ReturnValue[i].SnoozeEndDateTime.Key = taskList[i].SnoozeEndDateTime.Key;
				ReturnValue[i].SnoozeEndDateTime.OptionListDefined = taskList[i].SnoozeEndDateTime.OptionListDefined;
				ReturnValue[i].SnoozeEndDateTime.OptionListExclusive = taskList[i].SnoozeEndDateTime.OptionListExclusive;
				ReturnValue[i].SnoozeEndDateTime.Mandatory = taskList[i].SnoozeEndDateTime.Mandatory;
				ReturnValue[i].SnoozeEndDateTime.OptionListId = taskList[i].SnoozeEndDateTime.OptionListId;
				ReturnValue[i].SnoozeEndDateTime.ResourceId = taskList[i].SnoozeEndDateTime.ResourceId;
				ReturnValue[i].SnoozeEndDateTime.Modifiable = taskList[i].SnoozeEndDateTime.Modifiable;
				ReturnValue[i].SnoozeEndDateTime.FieldLabel = taskList[i].SnoozeEndDateTime.FieldLabel;
				ReturnValue[i].SnoozeEndDateTime.FieldName = taskList[i].SnoozeEndDateTime.FieldName;
				ReturnValue[i].SnoozeEndDateTime.Tag = taskList[i].SnoozeEndDateTime.Tag;
				// LeadMinutes is copied as a numeric group with its bounds, separately from the
				// LeadDateTime group above.
				ReturnValue[i].LeadMinutes.Value = taskList[i].LeadMinutes.Value;
				ReturnValue[i].LeadMinutes.MaximumValue = taskList[i].LeadMinutes.MaximumValue;
				ReturnValue[i].LeadMinutes.MinimumValue = taskList[i].LeadMinutes.MinimumValue;
				ReturnValue[i].LeadMinutes.Key = taskList[i].LeadMinutes.Key;
				ReturnValue[i].LeadMinutes.OptionListDefined = taskList[i].LeadMinutes.OptionListDefined;
				ReturnValue[i].LeadMinutes.OptionListExclusive = taskList[i].LeadMinutes.OptionListExclusive;
				ReturnValue[i].LeadMinutes.Mandatory = taskList[i].LeadMinutes.Mandatory;
				ReturnValue[i].LeadMinutes.OptionListId = taskList[i].LeadMinutes.OptionListId;
				ReturnValue[i].LeadMinutes.ResourceId = taskList[i].LeadMinutes.ResourceId;
				ReturnValue[i].LeadMinutes.Modifiable = taskList[i].LeadMinutes.Modifiable;
				ReturnValue[i].LeadMinutes.FieldLabel = taskList[i].LeadMinutes.FieldLabel;
				ReturnValue[i].LeadMinutes.FieldName = taskList[i].LeadMinutes.FieldName;
				ReturnValue[i].LeadMinutes.Tag = taskList[i].LeadMinutes.Tag;
				// Priority is copied with the text-group layout, character limits and key flags,
				// not the numeric layout.
				ReturnValue[i].Priority.MustBeUserOrGroupKey = taskList[i].Priority.MustBeUserOrGroupKey;
				ReturnValue[i].Priority.MustBeUserKey = taskList[i].Priority.MustBeUserKey;
				ReturnValue[i].Priority.MaximumCharacters = taskList[i].Priority.MaximumCharacters;
				ReturnValue[i].Priority.MinimumCharacters = taskList[i].Priority.MinimumCharacters;
				ReturnValue[i].Priority.Value = taskList[i].Priority.Value;
				ReturnValue[i].Priority.Key = taskList[i].Priority.Key;
				ReturnValue[i].Priority.OptionListDefined = taskList[i].Priority.OptionListDefined;
				ReturnValue[i].Priority.OptionListExclusive = taskList[i].Priority.OptionListExclusive;
				ReturnValue[i].Priority.Mandatory = taskList[i].Priority.Mandatory;
				ReturnValue[i].Priority.OptionListId = taskList[i].Priority.OptionListId;
				ReturnValue[i].Priority.ResourceId = taskList[i].Priority.ResourceId;
				ReturnValue[i].Priority.Modifiable = taskList[i].Priority.Modifiable;
				ReturnValue[i].Priority.FieldLabel = taskList[i].Priority.FieldLabel;
				ReturnValue[i].Priority.FieldName = taskList[i].Priority.FieldName;
				ReturnValue[i].Priority.Tag = taskList[i].Priority.Tag;
				// Completed, Alarm and IconType, which follow one after another, are each copied
				// as numeric groups with Value, MaximumValue and MinimumValue.
				ReturnValue[i].Completed.Value = taskList[i].Completed.Value;
				ReturnValue[i].Completed.MaximumValue = taskList[i].Completed.MaximumValue;
				ReturnValue[i].Completed.MinimumValue = taskList[i].Completed.MinimumValue;
				ReturnValue[i].Completed.Key = taskList[i].Completed.Key;
				ReturnValue[i].Completed.OptionListDefined = taskList[i].Completed.OptionListDefined;
				ReturnValue[i].Completed.OptionListExclusive = taskList[i].Completed.OptionListExclusive;
				ReturnValue[i].Completed.Mandatory = taskList[i].Completed.Mandatory;
				ReturnValue[i].Completed.OptionListId = taskList[i].Completed.OptionListId;
				ReturnValue[i].Completed.ResourceId = taskList[i].Completed.ResourceId;
				ReturnValue[i].Completed.Modifiable = taskList[i].Completed.Modifiable;
				ReturnValue[i].Completed.FieldLabel = taskList[i].Completed.FieldLabel;
				ReturnValue[i].Completed.FieldName = taskList[i].Completed.FieldName;
				ReturnValue[i].Completed.Tag = taskList[i].Completed.Tag;
				// Alarm is copied in full with its own bounds; only this group's members are set
				// from the element's Alarm group.
				ReturnValue[i].Alarm.Value = taskList[i].Alarm.Value;
				ReturnValue[i].Alarm.MaximumValue = taskList[i].Alarm.MaximumValue;
				ReturnValue[i].Alarm.MinimumValue = taskList[i].Alarm.MinimumValue;
				ReturnValue[i].Alarm.Key = taskList[i].Alarm.Key;
				ReturnValue[i].Alarm.OptionListDefined = taskList[i].Alarm.OptionListDefined;
				ReturnValue[i].Alarm.OptionListExclusive = taskList[i].Alarm.OptionListExclusive;
				ReturnValue[i].Alarm.Mandatory = taskList[i].Alarm.Mandatory;
				ReturnValue[i].Alarm.OptionListId = taskList[i].Alarm.OptionListId;
				ReturnValue[i].Alarm.ResourceId = taskList[i].Alarm.ResourceId;
				ReturnValue[i].Alarm.Modifiable = taskList[i].Alarm.Modifiable;
				ReturnValue[i].Alarm.FieldLabel = taskList[i].Alarm.FieldLabel;
				ReturnValue[i].Alarm.FieldName = taskList[i].Alarm.FieldName;
				ReturnValue[i].Alarm.Tag = taskList[i].Alarm.Tag;
				// IconType is the last numeric group before the Text group; its Value and bounds
				// come from the element's IconType group.
				ReturnValue[i].IconType.Value = taskList[i].IconType.Value;
				ReturnValue[i].IconType.MaximumValue = taskList[i].IconType.MaximumValue;
				ReturnValue[i].IconType.MinimumValue = taskList[i].IconType.MinimumValue;
				ReturnValue[i].IconType.Key = taskList[i].IconType.Key;
				ReturnValue[i].IconType.OptionListDefined = taskList[i].IconType.OptionListDefined;
				ReturnValue[i].IconType.OptionListExclusive = taskList[i].IconType.OptionListExclusive;
				ReturnValue[i].IconType.Mandatory = taskList[i].IconType.Mandatory;
				ReturnValue[i].IconType.OptionListId = taskList[i].IconType.OptionListId;
				ReturnValue[i].IconType.ResourceId = taskList[i].IconType.ResourceId;
				ReturnValue[i].IconType.Modifiable = taskList[i].IconType.Modifiable;
				ReturnValue[i].IconType.FieldLabel = taskList[i].IconType.FieldLabel;
				ReturnValue[i].IconType.FieldName = taskList[i].IconType.FieldName;
				ReturnValue[i].IconType.Tag = taskList[i].IconType.Tag;
				// Text is copied with the text-group layout, including its MaximumCharacters and
				// MinimumCharacters limits.
				ReturnValue[i].Text.MustBeUserOrGroupKey = taskList[i].Text.MustBeUserOrGroupKey;
				ReturnValue[i].Text.MustBeUserKey = taskList[i].Text.MustBeUserKey;
				ReturnValue[i].Text.MaximumCharacters = taskList[i].Text.MaximumCharacters;
				ReturnValue[i].Text.MinimumCharacters = taskList[i].Text.MinimumCharacters;
				ReturnValue[i].Text.Value = taskList[i].Text.Value;
				ReturnValue[i].Text.Key = taskList[i].Text.Key;
				ReturnValue[i].Text.OptionListDefined = taskList[i].Text.OptionListDefined;
				ReturnValue[i].Text.OptionListExclusive = taskList[i].Text.OptionListExclusive;
				ReturnValue[i].Text.Mandatory = taskList[i].Text.Mandatory;
				ReturnValue[i].Text.OptionListId = taskList[i].Text.OptionListId;
				ReturnValue[i].Text.ResourceId = taskList[i].Text.ResourceId;
				ReturnValue[i].Text.Modifiable = taskList[i].Text.Modifiable;
				ReturnValue[i].Text.FieldLabel = taskList[i].Text.FieldLabel;
				ReturnValue[i].Text.FieldName = taskList[i].Text.FieldName;
				ReturnValue[i].Text.Tag = taskList[i].Text.Tag;
				// CreationDate is the fourth date group per task and follows the same order as the
				// other three: NullPossible, TimeValue, DateValue, Value, patterns, then the
				// shared ten.
				ReturnValue[i].CreationDate.NullPossible = taskList[i].CreationDate.NullPossible;
				ReturnValue[i].CreationDate.TimeValue = taskList[i].CreationDate.TimeValue;
				ReturnValue[i].CreationDate.DateValue = taskList[i].CreationDate.DateValue;
				ReturnValue[i].CreationDate.Value = taskList[i].CreationDate.Value;
				// The CreationDate patterns again come from the static MxDateTime members, so all
				// four date groups in a task end up with identical pattern members.
				ReturnValue[i].CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
				ReturnValue[i].CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
				ReturnValue[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				ReturnValue[i].CreationDate.Key = taskList[i].CreationDate.Key;
				ReturnValue[i].CreationDate.OptionListDefined = taskList[i].CreationDate.OptionListDefined;
				ReturnValue[i].CreationDate.OptionListExclusive = taskList[i].CreationDate.OptionListExclusive;
				ReturnValue[i].CreationDate.Mandatory = taskList[i].CreationDate.Mandatory;
				ReturnValue[i].CreationDate.OptionListId = taskList[i].CreationDate.OptionListId;
				ReturnValue[i].CreationDate.ResourceId = taskList[i].CreationDate.ResourceId;
				ReturnValue[i].CreationDate.Modifiable = taskList[i].CreationDate.Modifiable;
				ReturnValue[i].CreationDate.FieldLabel = taskList[i].CreationDate.FieldLabel;
				ReturnValue[i].CreationDate.FieldName = taskList[i].CreationDate.FieldName;
				ReturnValue[i].CreationDate.Tag = taskList[i].CreationDate.Tag;
				// Creator, Parent, ParentKey and ParentContactKey, which follow one after another,
				// are each copied with the text-group layout.
				ReturnValue[i].Creator.MustBeUserOrGroupKey = taskList[i].Creator.MustBeUserOrGroupKey;
				ReturnValue[i].Creator.MustBeUserKey = taskList[i].Creator.MustBeUserKey;
				ReturnValue[i].Creator.MaximumCharacters = taskList[i].Creator.MaximumCharacters;
				ReturnValue[i].Creator.MinimumCharacters = taskList[i].Creator.MinimumCharacters;
				ReturnValue[i].Creator.Value = taskList[i].Creator.Value;
				ReturnValue[i].Creator.Key = taskList[i].Creator.Key;
				ReturnValue[i].Creator.OptionListDefined = taskList[i].Creator.OptionListDefined;
				ReturnValue[i].Creator.OptionListExclusive = taskList[i].Creator.OptionListExclusive;
				ReturnValue[i].Creator.Mandatory = taskList[i].Creator.Mandatory;
				ReturnValue[i].Creator.OptionListId = taskList[i].Creator.OptionListId;
				ReturnValue[i].Creator.ResourceId = taskList[i].Creator.ResourceId;
				ReturnValue[i].Creator.Modifiable = taskList[i].Creator.Modifiable;
				ReturnValue[i].Creator.FieldLabel = taskList[i].Creator.FieldLabel;
				ReturnValue[i].Creator.FieldName = taskList[i].Creator.FieldName;
				ReturnValue[i].Creator.Tag = taskList[i].Creator.Tag;
				// Parent and ParentKey are separate groups on both sides, and each is copied from
				// its own source group with all of its members.
				ReturnValue[i].Parent.MustBeUserOrGroupKey = taskList[i].Parent.MustBeUserOrGroupKey;
				ReturnValue[i].Parent.MustBeUserKey = taskList[i].Parent.MustBeUserKey;
				ReturnValue[i].Parent.MaximumCharacters = taskList[i].Parent.MaximumCharacters;
				ReturnValue[i].Parent.MinimumCharacters = taskList[i].Parent.MinimumCharacters;
				ReturnValue[i].Parent.Value = taskList[i].Parent.Value;
				ReturnValue[i].Parent.Key = taskList[i].Parent.Key;
				ReturnValue[i].Parent.OptionListDefined = taskList[i].Parent.OptionListDefined;
				ReturnValue[i].Parent.OptionListExclusive = taskList[i].Parent.OptionListExclusive;
				ReturnValue[i].Parent.Mandatory = taskList[i].Parent.Mandatory;
				ReturnValue[i].Parent.OptionListId = taskList[i].Parent.OptionListId;
				ReturnValue[i].Parent.ResourceId = taskList[i].Parent.ResourceId;
				ReturnValue[i].Parent.Modifiable = taskList[i].Parent.Modifiable;
				ReturnValue[i].Parent.FieldLabel = taskList[i].Parent.FieldLabel;
				ReturnValue[i].Parent.FieldName = taskList[i].Parent.FieldName;
				ReturnValue[i].Parent.Tag = taskList[i].Parent.Tag;
				// ParentKey is copied with the text-group layout, including its character limits
				// and key flags.
				ReturnValue[i].ParentKey.MustBeUserOrGroupKey = taskList[i].ParentKey.MustBeUserOrGroupKey;
				ReturnValue[i].ParentKey.MustBeUserKey = taskList[i].ParentKey.MustBeUserKey;
				ReturnValue[i].ParentKey.MaximumCharacters = taskList[i].ParentKey.MaximumCharacters;
				ReturnValue[i].ParentKey.MinimumCharacters = taskList[i].ParentKey.MinimumCharacters;
				ReturnValue[i].ParentKey.Value = taskList[i].ParentKey.Value;
				ReturnValue[i].ParentKey.Key = taskList[i].ParentKey.Key;
				ReturnValue[i].ParentKey.OptionListDefined = taskList[i].ParentKey.OptionListDefined;
				ReturnValue[i].ParentKey.OptionListExclusive = taskList[i].ParentKey.OptionListExclusive;
				ReturnValue[i].ParentKey.Mandatory = taskList[i].ParentKey.Mandatory;
				ReturnValue[i].ParentKey.OptionListId = taskList[i].ParentKey.OptionListId;
				ReturnValue[i].ParentKey.ResourceId = taskList[i].ParentKey.ResourceId;
				ReturnValue[i].ParentKey.Modifiable = taskList[i].ParentKey.Modifiable;
				ReturnValue[i].ParentKey.FieldLabel = taskList[i].ParentKey.FieldLabel;
				ReturnValue[i].ParentKey.FieldName = taskList[i].ParentKey.FieldName;
				ReturnValue[i].ParentKey.Tag = taskList[i].ParentKey.Tag;
				// ParentContactKey is the last text-layout group; its members come from the
				// element's ParentContactKey group.
				ReturnValue[i].ParentContactKey.MustBeUserOrGroupKey = taskList[i].ParentContactKey.MustBeUserOrGroupKey;
				ReturnValue[i].ParentContactKey.MustBeUserKey = taskList[i].ParentContactKey.MustBeUserKey;
				ReturnValue[i].ParentContactKey.MaximumCharacters = taskList[i].ParentContactKey.MaximumCharacters;
				ReturnValue[i].ParentContactKey.MinimumCharacters = taskList[i].ParentContactKey.MinimumCharacters;
				ReturnValue[i].ParentContactKey.Value = taskList[i].ParentContactKey.Value;
				ReturnValue[i].ParentContactKey.Key = taskList[i].ParentContactKey.Key;
				ReturnValue[i].ParentContactKey.OptionListDefined = taskList[i].ParentContactKey.OptionListDefined;
				ReturnValue[i].ParentContactKey.OptionListExclusive = taskList[i].ParentContactKey.OptionListExclusive;
				ReturnValue[i].ParentContactKey.Mandatory = taskList[i].ParentContactKey.Mandatory;
				ReturnValue[i].ParentContactKey.OptionListId = taskList[i].ParentContactKey.OptionListId;
				ReturnValue[i].ParentContactKey.ResourceId = taskList[i].ParentContactKey.ResourceId;
				ReturnValue[i].ParentContactKey.Modifiable = taskList[i].ParentContactKey.Modifiable;
				ReturnValue[i].ParentContactKey.FieldLabel = taskList[i].ParentContactKey.FieldLabel;
				ReturnValue[i].ParentContactKey.FieldName = taskList[i].ParentContactKey.FieldName;
				ReturnValue[i].ParentContactKey.Tag = taskList[i].ParentContactKey.Tag;
				// PersonalActivity is the last field group and uses the numeric layout with Value
				// and bounds.
				ReturnValue[i].PersonalActivity.Value = taskList[i].PersonalActivity.Value;
				ReturnValue[i].PersonalActivity.MaximumValue = taskList[i].PersonalActivity.MaximumValue;
				ReturnValue[i].PersonalActivity.MinimumValue = taskList[i].PersonalActivity.MinimumValue;
				ReturnValue[i].PersonalActivity.Key = taskList[i].PersonalActivity.Key;
				ReturnValue[i].PersonalActivity.OptionListDefined = taskList[i].PersonalActivity.OptionListDefined;
				ReturnValue[i].PersonalActivity.OptionListExclusive = taskList[i].PersonalActivity.OptionListExclusive;
				ReturnValue[i].PersonalActivity.Mandatory = taskList[i].PersonalActivity.Mandatory;
				ReturnValue[i].PersonalActivity.OptionListId = taskList[i].PersonalActivity.OptionListId;
				ReturnValue[i].PersonalActivity.ResourceId = taskList[i].PersonalActivity.ResourceId;
				ReturnValue[i].PersonalActivity.Modifiable = taskList[i].PersonalActivity.Modifiable;
				ReturnValue[i].PersonalActivity.FieldLabel = taskList[i].PersonalActivity.FieldLabel;
				ReturnValue[i].PersonalActivity.FieldName = taskList[i].PersonalActivity.FieldName;
				ReturnValue[i].PersonalActivity.Tag = taskList[i].PersonalActivity.Tag;
				// After the field groups, four flags, IsModifiable, IsTemplated, IsCaseFollowUp
				// and IsScheduledActionPlanTask, are copied directly onto the Task rather than
				// into a group.
				ReturnValue[i].IsModifiable = taskList[i].IsModifiable;
				ReturnValue[i].IsTemplated = taskList[i].IsTemplated;
				ReturnValue[i].IsCaseFollowUp = taskList[i].IsCaseFollowUp;
				ReturnValue[i].IsScheduledActionPlanTask = taskList[i].IsScheduledActionPlanTask;
				// OwnerAddressBook is assigned straight across from the element.
				ReturnValue[i].OwnerAddressBook = taskList[i].OwnerAddressBook;
				// This is the task's own Key, which is separate from the Key member copied inside
				// each field group above.
				ReturnValue[i].Key = taskList[i].Key;
			}						
		}
		catch(MxException ex)
		{
			// Only MxException is handled here; the flag is cleared so the method reports failure,
			// and ReturnValue is left as it stood when the exception was thrown.
			fRetVal = false;
			// A new ErrorMessage replaces the null set at the start, so on failure the caller
			// always gets a non-null errMsg.
			errMsg = new ErrorMessage();
			// Detail is taken from the exception's ErrorDetail and Message from its ErrorMessage;
			// no other part of the exception is passed back to the caller.
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;			
		}
		// This is the only return point, reached either after the full copy loop or after the
		// catch has filled errMsg.
		return fRetVal;
	}
}
