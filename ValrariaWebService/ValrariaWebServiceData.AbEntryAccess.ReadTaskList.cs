/*
 * Reads the task list of one address book entry and returns it as an array of web service Task
 * objects through a SOAP web method. A login string opens an entry-access object on the address
 * book master, and the entry key chooses whose tasks are read. Each Valraria.Data task is then
 * copied, one property at a time, into a new Task whose field objects mirror the data layer's. The
 * bool result reports success, the ref array carries the tasks, and the out ErrorMessage carries
 * the detail of any MxException. Nothing is kept between calls, because each call builds its own
 * access object.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Security.Principal;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

	/// <summary>
	/// Exposed by the WebMethod attribute, so remote clients call it through the service proxy. The
	/// login string goes only to CreateAbEntryAccess and the entry key goes only to ReadTaskList.
	/// On success the incoming ReturnValue is discarded and replaced. If ReadTaskList throws, the
	/// caller's array comes back untouched. If a copy step throws partway, the caller gets the new,
	/// partly filled array, for example length 3 with item 0 complete, item 1 partial and item 2
	/// null, together with false.
	/// </summary>
	[WebMethod]
	public bool AbEntryAccessReadTaskList( string sLoginString, string sAbEntryKey, ref Task[] ReturnValue, out ErrorMessage errMsg ) {
 
		// If an exception occurs, we will set return value false, and errMsg to
		// the exception that occurred. Otherwise it will be true.
		bool ok = true;
		// An out parameter must be assigned on every path before return. Null is left in place on
		// success, so a caller sees true together with a null errMsg.
		errMsg = null;
		
		// The try spans getting the master, opening access, reading and every copy below. Any
		// MxException raised at any of these stages ends in the catch and a false result.
		// Exceptions of other types are not caught here and leave the method.
		try {
			// This method of communicating with the addressbook is different than the rest of the DML methods, since it uses 
			// the entry access object.
			AddressBookMaster ablink = GetAddressBookMaster();

			// Once we have the ablink, we can establish an access to the system, using the login token as a system user.
			AbEntryAccess _abentryaccess = ablink.CreateAbEntryAccess( sLoginString );

			// For performance reasons, don't need the label lookups.
			_abentryaccess.PopulateFieldLabels = false;

			// Attempt to read the task list.	
			Valraria.Data.TaskList list = _abentryaccess.ReadTaskList( sAbEntryKey );
			// Now copy all retreived tasks (valraria types) into the webservice types (CRMtype) to be serialized out.
			ReturnValue = new Task[ list.Count ];
			// One Task is built per list item, in list order, so ReturnValue[i] always matches
			// list[i]. With a count of 3, indices 0, 1 and 2 are filled. With an empty list the
			// array has length zero, the loop body never runs and the method returns true.
			for( int i = 0; i < list.Count; i ++ ) {
				
				// The assignments below write into members of each field object (Timeless.Value
				// and so on) and never assign the field objects themselves. They therefore depend
				// on the new Task already holding every one of those objects.
				ReturnValue[i] = new Task();
				// Timeless carries only Value plus the ten properties common to all field objects
				// (Key through Tag). It has no range or length properties.
				ReturnValue[i].Timeless.Value = list[i].Timeless.Value;
				// Every field object ends with the same ten properties, copied in the same order:
				// Key, OptionListDefined, OptionListExclusive, Mandatory, OptionListId,
				// ResourceId, Modifiable, FieldLabel, FieldName and Tag. A new common property has
				// to be added in each of the twenty-one field groups.
				ReturnValue[i].Timeless.Key = list[i].Timeless.Key;
				ReturnValue[i].Timeless.OptionListDefined = list[i].Timeless.OptionListDefined;
				ReturnValue[i].Timeless.OptionListExclusive = list[i].Timeless.OptionListExclusive;
				ReturnValue[i].Timeless.Mandatory = list[i].Timeless.Mandatory;
				ReturnValue[i].Timeless.OptionListId = list[i].Timeless.OptionListId;
				ReturnValue[i].Timeless.ResourceId = list[i].Timeless.ResourceId;
				ReturnValue[i].Timeless.Modifiable = list[i].Timeless.Modifiable;
				// FieldLabel is copied exactly as the reader left it after PopulateFieldLabels was
				// set to false. No label is filled in here.
				ReturnValue[i].Timeless.FieldLabel = list[i].Timeless.FieldLabel;
				ReturnValue[i].Timeless.FieldName = list[i].Timeless.FieldName;
				ReturnValue[i].Timeless.Tag = list[i].Timeless.Tag;
				// RecordId is the first field that also has MaximumValue and MinimumValue. Eight
				// fields share this ranged shape: RecordId, DateOffset, DateOffsetUnit,
				// LeadMinutes, Completed, Alarm, IconType and PersonalActivity.
				ReturnValue[i].RecordId.Value = list[i].RecordId.Value;
				// The bounds are copied beside Value but not applied. A Value outside
				// MinimumValue..MaximumValue passes through unchanged.
				ReturnValue[i].RecordId.MaximumValue = list[i].RecordId.MaximumValue;
				ReturnValue[i].RecordId.MinimumValue = list[i].RecordId.MinimumValue;
				ReturnValue[i].RecordId.Key = list[i].RecordId.Key;
				ReturnValue[i].RecordId.OptionListDefined = list[i].RecordId.OptionListDefined;
				ReturnValue[i].RecordId.OptionListExclusive = list[i].RecordId.OptionListExclusive;
				ReturnValue[i].RecordId.Mandatory = list[i].RecordId.Mandatory;
				ReturnValue[i].RecordId.OptionListId = list[i].RecordId.OptionListId;
				ReturnValue[i].RecordId.ResourceId = list[i].RecordId.ResourceId;
				ReturnValue[i].RecordId.Modifiable = list[i].RecordId.Modifiable;
				ReturnValue[i].RecordId.FieldLabel = list[i].RecordId.FieldLabel;
				ReturnValue[i].RecordId.FieldName = list[i].RecordId.FieldName;
				ReturnValue[i].RecordId.Tag = list[i].RecordId.Tag;
				// Owner is the first field with user-key and character-length properties. Eight
				// fields share this shape: Owner, ScheduledTime, Priority, Text, Creator, Parent,
				// ParentKey and ParentContactKey.
				ReturnValue[i].Owner.MustBeUserOrGroupKey = list[i].Owner.MustBeUserOrGroupKey;
				ReturnValue[i].Owner.MustBeUserKey = list[i].Owner.MustBeUserKey;
				// MaximumCharacters and MinimumCharacters are copied as limits only. Value is not
				// checked against them or truncated.
				ReturnValue[i].Owner.MaximumCharacters = list[i].Owner.MaximumCharacters;
				ReturnValue[i].Owner.MinimumCharacters = list[i].Owner.MinimumCharacters;
				ReturnValue[i].Owner.Value = list[i].Owner.Value;
				ReturnValue[i].Owner.Key = list[i].Owner.Key;
				ReturnValue[i].Owner.OptionListDefined = list[i].Owner.OptionListDefined;
				ReturnValue[i].Owner.OptionListExclusive = list[i].Owner.OptionListExclusive;
				ReturnValue[i].Owner.Mandatory = list[i].Owner.Mandatory;
				ReturnValue[i].Owner.OptionListId = list[i].Owner.OptionListId;
				ReturnValue[i].Owner.ResourceId = list[i].Owner.ResourceId;
				ReturnValue[i].Owner.Modifiable = list[i].Owner.Modifiable;
				ReturnValue[i].Owner.FieldLabel = list[i].Owner.FieldLabel;
				ReturnValue[i].Owner.FieldName = list[i].Owner.FieldName;
				ReturnValue[i].Owner.Tag = list[i].Owner.Tag;
				// DateTime is the first of four date-time fields, with DateTime, LeadDateTime,
				// SnoozeEndDateTime and CreationDate. Each one copies NullPossible, TimeValue,
				// DateValue and Value from the item.
				ReturnValue[i].DateTime.NullPossible = list[i].DateTime.NullPossible;
				ReturnValue[i].DateTime.TimeValue = list[i].DateTime.TimeValue;
				ReturnValue[i].DateTime.DateValue = list[i].DateTime.DateValue;
				ReturnValue[i].DateTime.Value = list[i].DateTime.Value;
				// The three pattern properties are read from static members of
				// Valraria.Data.MxDateTime, not from list[i]. Every date-time field of every task
				// in one response therefore receives the same pattern strings.
				ReturnValue[i].DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
				ReturnValue[i].DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
				ReturnValue[i].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				ReturnValue[i].DateTime.Key = list[i].DateTime.Key;
				ReturnValue[i].DateTime.OptionListDefined = list[i].DateTime.OptionListDefined;
				ReturnValue[i].DateTime.OptionListExclusive = list[i].DateTime.OptionListExclusive;
				ReturnValue[i].DateTime.Mandatory = list[i].DateTime.Mandatory;
				ReturnValue[i].DateTime.OptionListId = list[i].DateTime.OptionListId;
				ReturnValue[i].DateTime.ResourceId = list[i].DateTime.ResourceId;
				ReturnValue[i].DateTime.Modifiable = list[i].DateTime.Modifiable;
				ReturnValue[i].DateTime.FieldLabel = list[i].DateTime.FieldLabel;
				ReturnValue[i].DateTime.FieldName = list[i].DateTime.FieldName;
				ReturnValue[i].DateTime.Tag = list[i].DateTime.Tag;
				// ScheduledTime uses the character-limited shape seen on Owner, not the date-time
				// shape. It has no NullPossible, TimeValue, DateValue or pattern properties to
				// copy.
				ReturnValue[i].ScheduledTime.MustBeUserOrGroupKey = list[i].ScheduledTime.MustBeUserOrGroupKey;
				ReturnValue[i].ScheduledTime.MustBeUserKey = list[i].ScheduledTime.MustBeUserKey;
				ReturnValue[i].ScheduledTime.MaximumCharacters = list[i].ScheduledTime.MaximumCharacters;
				ReturnValue[i].ScheduledTime.MinimumCharacters = list[i].ScheduledTime.MinimumCharacters;
				ReturnValue[i].ScheduledTime.Value = list[i].ScheduledTime.Value;
				ReturnValue[i].ScheduledTime.Key = list[i].ScheduledTime.Key;
				ReturnValue[i].ScheduledTime.OptionListDefined = list[i].ScheduledTime.OptionListDefined;
				ReturnValue[i].ScheduledTime.OptionListExclusive = list[i].ScheduledTime.OptionListExclusive;
				ReturnValue[i].ScheduledTime.Mandatory = list[i].ScheduledTime.Mandatory;
				ReturnValue[i].ScheduledTime.OptionListId = list[i].ScheduledTime.OptionListId;
				ReturnValue[i].ScheduledTime.ResourceId = list[i].ScheduledTime.ResourceId;
				ReturnValue[i].ScheduledTime.Modifiable = list[i].ScheduledTime.Modifiable;
				ReturnValue[i].ScheduledTime.FieldLabel = list[i].ScheduledTime.FieldLabel;
				ReturnValue[i].ScheduledTime.FieldName = list[i].ScheduledTime.FieldName;
				ReturnValue[i].ScheduledTime.Tag = list[i].ScheduledTime.Tag;
				// DateOffset uses the ranged shape. It sits next to DateOffsetUnit, whose own
				// Value and bounds come from its separate field object.
				ReturnValue[i].DateOffset.Value = list[i].DateOffset.Value;
				ReturnValue[i].DateOffset.MaximumValue = list[i].DateOffset.MaximumValue;
				ReturnValue[i].DateOffset.MinimumValue = list[i].DateOffset.MinimumValue;
				ReturnValue[i].DateOffset.Key = list[i].DateOffset.Key;
				ReturnValue[i].DateOffset.OptionListDefined = list[i].DateOffset.OptionListDefined;
				ReturnValue[i].DateOffset.OptionListExclusive = list[i].DateOffset.OptionListExclusive;
				ReturnValue[i].DateOffset.Mandatory = list[i].DateOffset.Mandatory;
				ReturnValue[i].DateOffset.OptionListId = list[i].DateOffset.OptionListId;
				ReturnValue[i].DateOffset.ResourceId = list[i].DateOffset.ResourceId;
				ReturnValue[i].DateOffset.Modifiable = list[i].DateOffset.Modifiable;
				ReturnValue[i].DateOffset.FieldLabel = list[i].DateOffset.FieldLabel;
				ReturnValue[i].DateOffset.FieldName = list[i].DateOffset.FieldName;
				ReturnValue[i].DateOffset.Tag = list[i].DateOffset.Tag;
				// DateOffsetUnit is copied independently of DateOffset. Nothing here relates the
				// two values or checks them against each other.
				ReturnValue[i].DateOffsetUnit.Value = list[i].DateOffsetUnit.Value;
				ReturnValue[i].DateOffsetUnit.MaximumValue = list[i].DateOffsetUnit.MaximumValue;
				ReturnValue[i].DateOffsetUnit.MinimumValue = list[i].DateOffsetUnit.MinimumValue;
				ReturnValue[i].DateOffsetUnit.Key = list[i].DateOffsetUnit.Key;
				ReturnValue[i].DateOffsetUnit.OptionListDefined = list[i].DateOffsetUnit.OptionListDefined;
				ReturnValue[i].DateOffsetUnit.OptionListExclusive = list[i].DateOffsetUnit.OptionListExclusive;
				ReturnValue[i].DateOffsetUnit.Mandatory = list[i].DateOffsetUnit.Mandatory;
				ReturnValue[i].DateOffsetUnit.OptionListId = list[i].DateOffsetUnit.OptionListId;
				ReturnValue[i].DateOffsetUnit.ResourceId = list[i].DateOffsetUnit.ResourceId;
				ReturnValue[i].DateOffsetUnit.Modifiable = list[i].DateOffsetUnit.Modifiable;
				ReturnValue[i].DateOffsetUnit.FieldLabel = list[i].DateOffsetUnit.FieldLabel;
				ReturnValue[i].DateOffsetUnit.FieldName = list[i].DateOffsetUnit.FieldName;
				ReturnValue[i].DateOffsetUnit.Tag = list[i].DateOffsetUnit.Tag;
				// LeadDateTime follows the date-time shape. Like DateTime, its pattern properties
				// come from the shared static members and not from the item.
				ReturnValue[i].LeadDateTime.NullPossible = list[i].LeadDateTime.NullPossible;
				ReturnValue[i].LeadDateTime.TimeValue = list[i].LeadDateTime.TimeValue;
				ReturnValue[i].LeadDateTime.DateValue = list[i].LeadDateTime.DateValue;
				ReturnValue[i].LeadDateTime.Value = list[i].LeadDateTime.Value;
				ReturnValue[i].LeadDateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
				ReturnValue[i].LeadDateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
				ReturnValue[i].LeadDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				ReturnValue[i].LeadDateTime.Key = list[i].LeadDateTime.Key;
				ReturnValue[i].LeadDateTime.OptionListDefined = list[i].LeadDateTime.OptionListDefined;
				ReturnValue[i].LeadDateTime.OptionListExclusive = list[i].LeadDateTime.OptionListExclusive;
				ReturnValue[i].LeadDateTime.Mandatory = list[i].LeadDateTime.Mandatory;
				ReturnValue[i].LeadDateTime.OptionListId = list[i].LeadDateTime.OptionListId;
				ReturnValue[i].LeadDateTime.ResourceId = list[i].LeadDateTime.ResourceId;
				ReturnValue[i].LeadDateTime.Modifiable = list[i].LeadDateTime.Modifiable;
				ReturnValue[i].LeadDateTime.FieldLabel = list[i].LeadDateTime.FieldLabel;
				ReturnValue[i].LeadDateTime.FieldName = list[i].LeadDateTime.FieldName;
				ReturnValue[i].LeadDateTime.Tag = list[i].LeadDateTime.Tag;
				// SnoozeEndDateTime is the third date-time field. NullPossible is copied from the
				// item, while the patterns come from the static members.
				ReturnValue[i].SnoozeEndDateTime.NullPossible = list[i].SnoozeEndDateTime.NullPossible;
				ReturnValue[i].SnoozeEndDateTime.TimeValue = list[i].SnoozeEndDateTime.TimeValue;
				ReturnValue[i].SnoozeEndDateTime.DateValue = list[i].SnoozeEndDateTime.DateValue;
				ReturnValue[i].SnoozeEndDateTime.Value = list[i].SnoozeEndDateTime.Value;
				ReturnValue[i].SnoozeEndDateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
				ReturnValue[i].SnoozeEndDateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
				ReturnValue[i].SnoozeEndDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				ReturnValue[i].SnoozeEndDateTime.Key = list[i].SnoozeEndDateTime.Key;
				ReturnValue[i].SnoozeEndDateTime.OptionListDefined = list[i].SnoozeEndDateTime.OptionListDefined;
				ReturnValue[i].SnoozeEndDateTime.OptionListExclusive = list[i].SnoozeEndDateTime.OptionListExclusive;
				ReturnValue[i].SnoozeEndDateTime.Mandatory = list[i].SnoozeEndDateTime.Mandatory;
				ReturnValue[i].SnoozeEndDateTime.OptionListId = list[i].SnoozeEndDateTime.OptionListId;
				ReturnValue[i].SnoozeEndDateTime.ResourceId = list[i].SnoozeEndDateTime.ResourceId;
				ReturnValue[i].SnoozeEndDateTime.Modifiable = list[i].SnoozeEndDateTime.Modifiable;
				ReturnValue[i].SnoozeEndDateTime.FieldLabel = list[i].SnoozeEndDateTime.FieldLabel;
				ReturnValue[i].SnoozeEndDateTime.FieldName = list[i].SnoozeEndDateTime.FieldName;
				ReturnValue[i].SnoozeEndDateTime.Tag = list[i].SnoozeEndDateTime.Tag;
				// LeadMinutes uses the ranged shape. It is copied without reference to
				// LeadDateTime, so the two may disagree and the method will not reconcile them.
				ReturnValue[i].LeadMinutes.Value = list[i].LeadMinutes.Value;
				ReturnValue[i].LeadMinutes.MaximumValue = list[i].LeadMinutes.MaximumValue;
				ReturnValue[i].LeadMinutes.MinimumValue = list[i].LeadMinutes.MinimumValue;
				ReturnValue[i].LeadMinutes.Key = list[i].LeadMinutes.Key;
				ReturnValue[i].LeadMinutes.OptionListDefined = list[i].LeadMinutes.OptionListDefined;
				ReturnValue[i].LeadMinutes.OptionListExclusive = list[i].LeadMinutes.OptionListExclusive;
				ReturnValue[i].LeadMinutes.Mandatory = list[i].LeadMinutes.Mandatory;
				ReturnValue[i].LeadMinutes.OptionListId = list[i].LeadMinutes.OptionListId;
				ReturnValue[i].LeadMinutes.ResourceId = list[i].LeadMinutes.ResourceId;
				ReturnValue[i].LeadMinutes.Modifiable = list[i].LeadMinutes.Modifiable;
				ReturnValue[i].LeadMinutes.FieldLabel = list[i].LeadMinutes.FieldLabel;
				ReturnValue[i].LeadMinutes.FieldName = list[i].LeadMinutes.FieldName;
				ReturnValue[i].LeadMinutes.Tag = list[i].LeadMinutes.Tag;
				// Priority uses the character-limited shape, so its Value travels with
				// MaximumCharacters and MinimumCharacters rather than numeric bounds.
				ReturnValue[i].Priority.MustBeUserOrGroupKey = list[i].Priority.MustBeUserOrGroupKey;
				ReturnValue[i].Priority.MustBeUserKey = list[i].Priority.MustBeUserKey;
				ReturnValue[i].Priority.MaximumCharacters = list[i].Priority.MaximumCharacters;
				ReturnValue[i].Priority.MinimumCharacters = list[i].Priority.MinimumCharacters;
				ReturnValue[i].Priority.Value = list[i].Priority.Value;
				ReturnValue[i].Priority.Key = list[i].Priority.Key;
				ReturnValue[i].Priority.OptionListDefined = list[i].Priority.OptionListDefined;
				ReturnValue[i].Priority.OptionListExclusive = list[i].Priority.OptionListExclusive;
				ReturnValue[i].Priority.Mandatory = list[i].Priority.Mandatory;
				ReturnValue[i].Priority.OptionListId = list[i].Priority.OptionListId;
				ReturnValue[i].Priority.ResourceId = list[i].Priority.ResourceId;
				ReturnValue[i].Priority.Modifiable = list[i].Priority.Modifiable;
				ReturnValue[i].Priority.FieldLabel = list[i].Priority.FieldLabel;
				ReturnValue[i].Priority.FieldName = list[i].Priority.FieldName;
				ReturnValue[i].Priority.Tag = list[i].Priority.Tag;
				// Completed uses the ranged shape. Its Value, MaximumValue and MinimumValue are
				// copied unchanged.
				ReturnValue[i].Completed.Value = list[i].Completed.Value;
				ReturnValue[i].Completed.MaximumValue = list[i].Completed.MaximumValue;
				ReturnValue[i].Completed.MinimumValue = list[i].Completed.MinimumValue;
				ReturnValue[i].Completed.Key = list[i].Completed.Key;
				ReturnValue[i].Completed.OptionListDefined = list[i].Completed.OptionListDefined;
				ReturnValue[i].Completed.OptionListExclusive = list[i].Completed.OptionListExclusive;
				ReturnValue[i].Completed.Mandatory = list[i].Completed.Mandatory;
				ReturnValue[i].Completed.OptionListId = list[i].Completed.OptionListId;
				ReturnValue[i].Completed.ResourceId = list[i].Completed.ResourceId;
				ReturnValue[i].Completed.Modifiable = list[i].Completed.Modifiable;
				ReturnValue[i].Completed.FieldLabel = list[i].Completed.FieldLabel;
				ReturnValue[i].Completed.FieldName = list[i].Completed.FieldName;
				ReturnValue[i].Completed.Tag = list[i].Completed.Tag;
				// Alarm uses the ranged shape. It is copied without regard to LeadMinutes or
				// LeadDateTime.
				ReturnValue[i].Alarm.Value = list[i].Alarm.Value;
				ReturnValue[i].Alarm.MaximumValue = list[i].Alarm.MaximumValue;
				ReturnValue[i].Alarm.MinimumValue = list[i].Alarm.MinimumValue;
				ReturnValue[i].Alarm.Key = list[i].Alarm.Key;
				ReturnValue[i].Alarm.OptionListDefined = list[i].Alarm.OptionListDefined;
				ReturnValue[i].Alarm.OptionListExclusive = list[i].Alarm.OptionListExclusive;
				ReturnValue[i].Alarm.Mandatory = list[i].Alarm.Mandatory;
				ReturnValue[i].Alarm.OptionListId = list[i].Alarm.OptionListId;
				ReturnValue[i].Alarm.ResourceId = list[i].Alarm.ResourceId;
				ReturnValue[i].Alarm.Modifiable = list[i].Alarm.Modifiable;
				ReturnValue[i].Alarm.FieldLabel = list[i].Alarm.FieldLabel;
				ReturnValue[i].Alarm.FieldName = list[i].Alarm.FieldName;
				ReturnValue[i].Alarm.Tag = list[i].Alarm.Tag;
				// IconType uses the ranged shape, and its Value is passed through as is.
				ReturnValue[i].IconType.Value = list[i].IconType.Value;
				ReturnValue[i].IconType.MaximumValue = list[i].IconType.MaximumValue;
				ReturnValue[i].IconType.MinimumValue = list[i].IconType.MinimumValue;
				ReturnValue[i].IconType.Key = list[i].IconType.Key;
				ReturnValue[i].IconType.OptionListDefined = list[i].IconType.OptionListDefined;
				ReturnValue[i].IconType.OptionListExclusive = list[i].IconType.OptionListExclusive;
				ReturnValue[i].IconType.Mandatory = list[i].IconType.Mandatory;
				ReturnValue[i].IconType.OptionListId = list[i].IconType.OptionListId;
				ReturnValue[i].IconType.ResourceId = list[i].IconType.ResourceId;
				ReturnValue[i].IconType.Modifiable = list[i].IconType.Modifiable;
				ReturnValue[i].IconType.FieldLabel = list[i].IconType.FieldLabel;
				ReturnValue[i].IconType.FieldName = list[i].IconType.FieldName;
				ReturnValue[i].IconType.Tag = list[i].IconType.Tag;
				// Text uses the character-limited shape. Its Value is copied in full even if it is
				// longer than MaximumCharacters.
				ReturnValue[i].Text.MustBeUserOrGroupKey = list[i].Text.MustBeUserOrGroupKey;
				ReturnValue[i].Text.MustBeUserKey = list[i].Text.MustBeUserKey;
				ReturnValue[i].Text.MaximumCharacters = list[i].Text.MaximumCharacters;
				ReturnValue[i].Text.MinimumCharacters = list[i].Text.MinimumCharacters;
				ReturnValue[i].Text.Value = list[i].Text.Value;
				ReturnValue[i].Text.Key = list[i].Text.Key;
				ReturnValue[i].Text.OptionListDefined = list[i].Text.OptionListDefined;
				ReturnValue[i].Text.OptionListExclusive = list[i].Text.OptionListExclusive;
				ReturnValue[i].Text.Mandatory = list[i].Text.Mandatory;
				ReturnValue[i].Text.OptionListId = list[i].Text.OptionListId;
				ReturnValue[i].Text.ResourceId = list[i].Text.ResourceId;
				ReturnValue[i].Text.Modifiable = list[i].Text.Modifiable;
				ReturnValue[i].Text.FieldLabel = list[i].Text.FieldLabel;
				ReturnValue[i].Text.FieldName = list[i].Text.FieldName;
				ReturnValue[i].Text.Tag = list[i].Text.Tag;
				// CreationDate is the last of the four date-time fields and gets the same static
				// patterns as the other three.
				ReturnValue[i].CreationDate.NullPossible = list[i].CreationDate.NullPossible;
				ReturnValue[i].CreationDate.TimeValue = list[i].CreationDate.TimeValue;
				ReturnValue[i].CreationDate.DateValue = list[i].CreationDate.DateValue;
				ReturnValue[i].CreationDate.Value = list[i].CreationDate.Value;
				ReturnValue[i].CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
				ReturnValue[i].CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
				ReturnValue[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				ReturnValue[i].CreationDate.Key = list[i].CreationDate.Key;
				ReturnValue[i].CreationDate.OptionListDefined = list[i].CreationDate.OptionListDefined;
				ReturnValue[i].CreationDate.OptionListExclusive = list[i].CreationDate.OptionListExclusive;
				ReturnValue[i].CreationDate.Mandatory = list[i].CreationDate.Mandatory;
				ReturnValue[i].CreationDate.OptionListId = list[i].CreationDate.OptionListId;
				ReturnValue[i].CreationDate.ResourceId = list[i].CreationDate.ResourceId;
				ReturnValue[i].CreationDate.Modifiable = list[i].CreationDate.Modifiable;
				ReturnValue[i].CreationDate.FieldLabel = list[i].CreationDate.FieldLabel;
				ReturnValue[i].CreationDate.FieldName = list[i].CreationDate.FieldName;
				ReturnValue[i].CreationDate.Tag = list[i].CreationDate.Tag;
				// Creator uses the character-limited shape. MustBeUserKey and MustBeUserOrGroupKey
				// are copied as flags and not applied to Value.
				ReturnValue[i].Creator.MustBeUserOrGroupKey = list[i].Creator.MustBeUserOrGroupKey;
				ReturnValue[i].Creator.MustBeUserKey = list[i].Creator.MustBeUserKey;
				ReturnValue[i].Creator.MaximumCharacters = list[i].Creator.MaximumCharacters;
				ReturnValue[i].Creator.MinimumCharacters = list[i].Creator.MinimumCharacters;
				ReturnValue[i].Creator.Value = list[i].Creator.Value;
				ReturnValue[i].Creator.Key = list[i].Creator.Key;
				ReturnValue[i].Creator.OptionListDefined = list[i].Creator.OptionListDefined;
				ReturnValue[i].Creator.OptionListExclusive = list[i].Creator.OptionListExclusive;
				ReturnValue[i].Creator.Mandatory = list[i].Creator.Mandatory;
				ReturnValue[i].Creator.OptionListId = list[i].Creator.OptionListId;
				ReturnValue[i].Creator.ResourceId = list[i].Creator.ResourceId;
				ReturnValue[i].Creator.Modifiable = list[i].Creator.Modifiable;
				ReturnValue[i].Creator.FieldLabel = list[i].Creator.FieldLabel;
				ReturnValue[i].Creator.FieldName = list[i].Creator.FieldName;
				ReturnValue[i].Creator.Tag = list[i].Creator.Tag;
				// Parent, ParentKey and ParentContactKey are three separate field objects, each
				// with its own character-limited shape. Copying one never fills the others.
				ReturnValue[i].Parent.MustBeUserOrGroupKey = list[i].Parent.MustBeUserOrGroupKey;
				ReturnValue[i].Parent.MustBeUserKey = list[i].Parent.MustBeUserKey;
				ReturnValue[i].Parent.MaximumCharacters = list[i].Parent.MaximumCharacters;
				ReturnValue[i].Parent.MinimumCharacters = list[i].Parent.MinimumCharacters;
				ReturnValue[i].Parent.Value = list[i].Parent.Value;
				ReturnValue[i].Parent.Key = list[i].Parent.Key;
				ReturnValue[i].Parent.OptionListDefined = list[i].Parent.OptionListDefined;
				ReturnValue[i].Parent.OptionListExclusive = list[i].Parent.OptionListExclusive;
				ReturnValue[i].Parent.Mandatory = list[i].Parent.Mandatory;
				ReturnValue[i].Parent.OptionListId = list[i].Parent.OptionListId;
				ReturnValue[i].Parent.ResourceId = list[i].Parent.ResourceId;
				ReturnValue[i].Parent.Modifiable = list[i].Parent.Modifiable;
				ReturnValue[i].Parent.FieldLabel = list[i].Parent.FieldLabel;
				ReturnValue[i].Parent.FieldName = list[i].Parent.FieldName;
				ReturnValue[i].Parent.Tag = list[i].Parent.Tag;
				// ParentKey copies its own Value and limits from list[i].ParentKey, independent of
				// the Parent values just copied.
				ReturnValue[i].ParentKey.MustBeUserOrGroupKey = list[i].ParentKey.MustBeUserOrGroupKey;
				ReturnValue[i].ParentKey.MustBeUserKey = list[i].ParentKey.MustBeUserKey;
				ReturnValue[i].ParentKey.MaximumCharacters = list[i].ParentKey.MaximumCharacters;
				ReturnValue[i].ParentKey.MinimumCharacters = list[i].ParentKey.MinimumCharacters;
				ReturnValue[i].ParentKey.Value = list[i].ParentKey.Value;
				ReturnValue[i].ParentKey.Key = list[i].ParentKey.Key;
				ReturnValue[i].ParentKey.OptionListDefined = list[i].ParentKey.OptionListDefined;
				ReturnValue[i].ParentKey.OptionListExclusive = list[i].ParentKey.OptionListExclusive;
				ReturnValue[i].ParentKey.Mandatory = list[i].ParentKey.Mandatory;
				ReturnValue[i].ParentKey.OptionListId = list[i].ParentKey.OptionListId;
				ReturnValue[i].ParentKey.ResourceId = list[i].ParentKey.ResourceId;
				ReturnValue[i].ParentKey.Modifiable = list[i].ParentKey.Modifiable;
				ReturnValue[i].ParentKey.FieldLabel = list[i].ParentKey.FieldLabel;
				ReturnValue[i].ParentKey.FieldName = list[i].ParentKey.FieldName;
				ReturnValue[i].ParentKey.Tag = list[i].ParentKey.Tag;
				// ParentContactKey is copied the same way, from its own field object on the item.
				ReturnValue[i].ParentContactKey.MustBeUserOrGroupKey = list[i].ParentContactKey.MustBeUserOrGroupKey;
				ReturnValue[i].ParentContactKey.MustBeUserKey = list[i].ParentContactKey.MustBeUserKey;
				ReturnValue[i].ParentContactKey.MaximumCharacters = list[i].ParentContactKey.MaximumCharacters;
				ReturnValue[i].ParentContactKey.MinimumCharacters = list[i].ParentContactKey.MinimumCharacters;
				ReturnValue[i].ParentContactKey.Value = list[i].ParentContactKey.Value;
				ReturnValue[i].ParentContactKey.Key = list[i].ParentContactKey.Key;
				ReturnValue[i].ParentContactKey.OptionListDefined = list[i].ParentContactKey.OptionListDefined;
				ReturnValue[i].ParentContactKey.OptionListExclusive = list[i].ParentContactKey.OptionListExclusive;
				ReturnValue[i].ParentContactKey.Mandatory = list[i].ParentContactKey.Mandatory;
				ReturnValue[i].ParentContactKey.OptionListId = list[i].ParentContactKey.OptionListId;
				ReturnValue[i].ParentContactKey.ResourceId = list[i].ParentContactKey.ResourceId;
				ReturnValue[i].ParentContactKey.Modifiable = list[i].ParentContactKey.Modifiable;
				ReturnValue[i].ParentContactKey.FieldLabel = list[i].ParentContactKey.FieldLabel;
				ReturnValue[i].ParentContactKey.FieldName = list[i].ParentContactKey.FieldName;
				ReturnValue[i].ParentContactKey.Tag = list[i].ParentContactKey.Tag;
				// PersonalActivity is the last ranged field. After it only task-level properties
				// remain.
				ReturnValue[i].PersonalActivity.Value = list[i].PersonalActivity.Value;
				ReturnValue[i].PersonalActivity.MaximumValue = list[i].PersonalActivity.MaximumValue;
				ReturnValue[i].PersonalActivity.MinimumValue = list[i].PersonalActivity.MinimumValue;
				ReturnValue[i].PersonalActivity.Key = list[i].PersonalActivity.Key;
				ReturnValue[i].PersonalActivity.OptionListDefined = list[i].PersonalActivity.OptionListDefined;
				ReturnValue[i].PersonalActivity.OptionListExclusive = list[i].PersonalActivity.OptionListExclusive;
				ReturnValue[i].PersonalActivity.Mandatory = list[i].PersonalActivity.Mandatory;
				ReturnValue[i].PersonalActivity.OptionListId = list[i].PersonalActivity.OptionListId;
				ReturnValue[i].PersonalActivity.ResourceId = list[i].PersonalActivity.ResourceId;
				ReturnValue[i].PersonalActivity.Modifiable = list[i].PersonalActivity.Modifiable;
				ReturnValue[i].PersonalActivity.FieldLabel = list[i].PersonalActivity.FieldLabel;
				ReturnValue[i].PersonalActivity.FieldName = list[i].PersonalActivity.FieldName;
				ReturnValue[i].PersonalActivity.Tag = list[i].PersonalActivity.Tag;
				// These properties sit on the Task itself rather than inside a field object, so
				// each needs just one assignment.
				ReturnValue[i].IsModifiable = list[i].IsModifiable;
				ReturnValue[i].IsTemplated = list[i].IsTemplated;
				ReturnValue[i].IsCaseFollowUp = list[i].IsCaseFollowUp;
				ReturnValue[i].IsScheduledActionPlanTask = list[i].IsScheduledActionPlanTask;
				// OwnerAddressBook is copied straight from the item, as read.
				ReturnValue[i].OwnerAddressBook = list[i].OwnerAddressBook;
				// The task-level Key is separate from the Key inside each field object copied
				// above. It is the last assignment for this task before the loop moves to the next
				// index.
				ReturnValue[i].Key = list[i].Key;

			}

		} catch (MxException e) {
			// Setting ok to false is the only way this method signals failure. ReturnValue may
			// still hold whatever was assigned before the exception.
			ok = false;
			// A new ErrorMessage replaces the null set at the start, so a non-null errMsg appears
			// only together with a false result.
			errMsg = new ErrorMessage();
			// Only ErrorDetail and ErrorMessage are taken from the MxException; its other members
			// are not copied.
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
			
		}
		// Returns true unless an MxException was caught. When true, ReturnValue holds exactly one
		// Task per item read.
		return ok;
	}
}
