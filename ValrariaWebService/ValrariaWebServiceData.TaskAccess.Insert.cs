/*
 * Creates a task through a web method and hands the stored result back to the caller. The caller's
 * Task arrives by ref and is first used as input. Its values are copied into a fresh server-side
 * Task, but only into fields that the fresh task reports as Modifiable, and empty strings are
 * skipped. The fresh task is then passed to the task access object's Insert. Afterwards every
 * field of it, including metadata such as keys, limits, option-list settings and labels, is copied
 * back over the caller's Task. Failures raised as MxException are turned into a false return plus
 * an ErrorMessage out value instead of a fault.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.SessionState;
using System.Xml.Schema;
using Valraria.Data;

/// <summary>
/// Valraria - Data Web Service
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    // new task session connect
    [WebMethod]
    public bool TaskAccessInsert( string sLoginString, ref Task pTask, string sParentKey, string sSecondaryKey, out ErrorMessage errMsg )
    {
        // Starts as success and flips to false only in the MxException handler, so any path that
        // reaches the end of the try block reports true.
        bool bReturn = true;
        // An out parameter must be assigned on every path, so it is cleared up front; callers can
        // rely on errMsg being null whenever the method returns true.
        errMsg = null;
   
        try
        {
            // Every call builds its task access from this master, so nothing about the login or
            // task carries over between calls through this method.
            AddressBookMaster ABMaster = GetAddressBookMaster();
            // The login string is handed straight to the master, and the access object it returns
            // performs the Insert further down; the method never inspects the login itself.
            TaskAccess accTask = ABMaster.CreateTaskAccess( sLoginString );
            // Set before any task is built or inserted; FieldLabel values are still copied back to
            // the caller later, whatever this setting leaves in them.
            accTask.PopulateFieldLabels = false;
            // The parent and secondary keys from the call only seed the constructor. A non-empty,
            // modifiable ParentKey value in pTask can still overwrite the parent key further down.
            Valraria.Data.Task newTask = new Valraria.Data.Task( sParentKey, sSecondaryKey );

            // initialize Task data
						if (newTask.Timeless.Modifiable)
						{
							// The Modifiable flag is read from the fresh task, not from pTask, so
							// the server-side object decides which incoming values are accepted
							// and the caller's own Modifiable flags are ignored.
							newTask.Timeless.Value = pTask.Timeless.Value;
							newTask.Timeless.Tag = pTask.Timeless.Tag;
						}
						if (newTask.RecordId.Modifiable)
						{
							// Fields with minimum and maximum limits, such as RecordId, are copied
							// without an emptiness test. Whatever pTask holds, default or not,
							// replaces the constructor's value whenever the field is modifiable.
							newTask.RecordId.Value = pTask.RecordId.Value;
							newTask.RecordId.Tag = pTask.RecordId.Tag;
						}
						if (newTask.Owner.Modifiable)
						{
							// String fields are copied only when non-empty, so null or "" means
							// keep the constructor's value. For example, an Owner of "" leaves
							// newTask's own Owner in place, and that value is what
							// pTask.Owner.Value holds after the copy-back.
							if( pTask.Owner.Value != null && pTask.Owner.Value != "" )
							{
								newTask.Owner.Value = pTask.Owner.Value;
							}
							// Tag is copied even when Value was skipped, so a caller can attach a
							// Tag without supplying a value.
							newTask.Owner.Tag = pTask.Owner.Tag;
						}
						if (newTask.DateTime.Modifiable)
						{
							// Date-time fields carry three parts, and each part is copied on its
							// own only when it is non-empty. A caller can send just a date, just a
							// time, or a combined value.
							if( pTask.DateTime.TimeValue != null && pTask.DateTime.TimeValue != "" )
							{
								newTask.DateTime.TimeValue = pTask.DateTime.TimeValue;
							}
							if( pTask.DateTime.DateValue != null && pTask.DateTime.DateValue != "" )
							{
								newTask.DateTime.DateValue = pTask.DateTime.DateValue;
							}
							// The combined Value is written last, so when all three parts are
							// non-empty it is the final assignment this field receives.
							if( pTask.DateTime.Value != null && pTask.DateTime.Value != "" )
							{
								newTask.DateTime.Value = pTask.DateTime.Value;
							}
							newTask.DateTime.Tag = pTask.DateTime.Tag;
						}
						if (newTask.ScheduledTime.Modifiable)
						{
							// ScheduledTime is handled like the plain string fields: a null or
							// empty value keeps the constructor's value, and its Tag is still
							// taken.
							if( pTask.ScheduledTime.Value != null && pTask.ScheduledTime.Value != "" )
							{
								newTask.ScheduledTime.Value = pTask.ScheduledTime.Value;
							}
							newTask.ScheduledTime.Tag = pTask.ScheduledTime.Tag;
						}
						if (newTask.DateOffset.Modifiable)
						{
							// DateOffset and DateOffsetUnit are copied unconditionally inside
							// their Modifiable checks, so a zero or default offset from the caller
							// overwrites whatever the constructor set.
							newTask.DateOffset.Value = pTask.DateOffset.Value;
							newTask.DateOffset.Tag = pTask.DateOffset.Tag;
						}
						if (newTask.DateOffsetUnit.Modifiable)
						{
							newTask.DateOffsetUnit.Value = pTask.DateOffsetUnit.Value;
							newTask.DateOffsetUnit.Tag = pTask.DateOffsetUnit.Tag;
						}
						if (newTask.LeadDateTime.Modifiable)
						{
							// Same three-part rule as DateTime: each non-empty part of
							// LeadDateTime is copied separately, and Value is assigned last.
							if( pTask.LeadDateTime.TimeValue != null && pTask.LeadDateTime.TimeValue != "" )
							{
								newTask.LeadDateTime.TimeValue = pTask.LeadDateTime.TimeValue;
							}
							if( pTask.LeadDateTime.DateValue != null && pTask.LeadDateTime.DateValue != "" )
							{
								newTask.LeadDateTime.DateValue = pTask.LeadDateTime.DateValue;
							}
							if( pTask.LeadDateTime.Value != null && pTask.LeadDateTime.Value != "" )
							{
								newTask.LeadDateTime.Value = pTask.LeadDateTime.Value;
							}
							newTask.LeadDateTime.Tag = pTask.LeadDateTime.Tag;
						}
						if (newTask.SnoozeEndDateTime.Modifiable)
						{
							// SnoozeEndDateTime follows the same per-part rule, so an empty part
							// keeps the constructor's value instead of clearing it.
							if( pTask.SnoozeEndDateTime.TimeValue != null && pTask.SnoozeEndDateTime.TimeValue != "" )
							{
								newTask.SnoozeEndDateTime.TimeValue = pTask.SnoozeEndDateTime.TimeValue;
							}
							if( pTask.SnoozeEndDateTime.DateValue != null && pTask.SnoozeEndDateTime.DateValue != "" )
							{
								newTask.SnoozeEndDateTime.DateValue = pTask.SnoozeEndDateTime.DateValue;
							}
							if( pTask.SnoozeEndDateTime.Value != null && pTask.SnoozeEndDateTime.Value != "" )
							{
								newTask.SnoozeEndDateTime.Value = pTask.SnoozeEndDateTime.Value;
							}
							newTask.SnoozeEndDateTime.Tag = pTask.SnoozeEndDateTime.Tag;
						}
						if (newTask.LeadMinutes.Modifiable)
						{
							// LeadMinutes, Completed, Alarm, IconType and PersonalActivity have no
							// emptiness test, so the caller's value is taken as sent whenever the
							// field is modifiable.
							newTask.LeadMinutes.Value = pTask.LeadMinutes.Value;
							newTask.LeadMinutes.Tag = pTask.LeadMinutes.Tag;
						}
						if (newTask.Priority.Modifiable)
						{
							// Priority is a string-style field here, so an empty priority falls
							// back to the constructor's value.
							if( pTask.Priority.Value != null && pTask.Priority.Value != "" )
							{
								newTask.Priority.Value = pTask.Priority.Value;
							}
							newTask.Priority.Tag = pTask.Priority.Tag;
						}
						if (newTask.Completed.Modifiable)
						{
							// A completed flag or count sent by the caller is taken as is when
							// modifiable, with no emptiness test.
							newTask.Completed.Value = pTask.Completed.Value;
							newTask.Completed.Tag = pTask.Completed.Tag;
						}
						if (newTask.Alarm.Modifiable)
						{
							newTask.Alarm.Value = pTask.Alarm.Value;
							newTask.Alarm.Tag = pTask.Alarm.Tag;
						}
						if (newTask.IconType.Modifiable)
						{
							newTask.IconType.Value = pTask.IconType.Value;
							newTask.IconType.Tag = pTask.IconType.Tag;
						}
						if (newTask.Text.Modifiable)
						{
							// An empty Text is skipped, not written, so an insert cannot blank out
							// a text the constructor supplied.
							if( pTask.Text.Value != null && pTask.Text.Value != "" )
							{
								newTask.Text.Value = pTask.Text.Value;
							}
							newTask.Text.Tag = pTask.Text.Tag;
						}
						if (newTask.CreationDate.Modifiable)
						{
							// CreationDate and Creator are only taken from the caller when the
							// fresh task marks them modifiable. Otherwise whatever newTask holds
							// is kept, and it is copied back over the caller's values after the
							// insert.
							if( pTask.CreationDate.TimeValue != null && pTask.CreationDate.TimeValue != "" )
							{
								newTask.CreationDate.TimeValue = pTask.CreationDate.TimeValue;
							}
							if( pTask.CreationDate.DateValue != null && pTask.CreationDate.DateValue != "" )
							{
								newTask.CreationDate.DateValue = pTask.CreationDate.DateValue;
							}
							if( pTask.CreationDate.Value != null && pTask.CreationDate.Value != "" )
							{
								newTask.CreationDate.Value = pTask.CreationDate.Value;
							}
							newTask.CreationDate.Tag = pTask.CreationDate.Tag;
						}
						if (newTask.Creator.Modifiable)
						{
							// A null or empty Creator keeps the constructor's value, following the
							// same string rule as the fields above.
							if( pTask.Creator.Value != null && pTask.Creator.Value != "" )
							{
								newTask.Creator.Value = pTask.Creator.Value;
							}
							newTask.Creator.Tag = pTask.Creator.Tag;
						}
						if (newTask.Parent.Modifiable)
						{
							// Parent is copied only if non-empty and modifiable; it is separate
							// from ParentKey and ParentContactKey, which follow.
							if( pTask.Parent.Value != null && pTask.Parent.Value != "" )
							{
								newTask.Parent.Value = pTask.Parent.Value;
							}
							newTask.Parent.Tag = pTask.Parent.Tag;
						}
						if (newTask.ParentKey.Modifiable)
						{
							// This is the second source for the parent key after the constructor
							// argument. A non-empty modifiable value from the caller wins, so the
							// sParentKey argument matters only when this field is empty or locked.
							if( pTask.ParentKey.Value != null && pTask.ParentKey.Value != "" )
							{
								newTask.ParentKey.Value = pTask.ParentKey.Value;
							}
							newTask.ParentKey.Tag = pTask.ParentKey.Tag;
						}
						if (newTask.ParentContactKey.Modifiable)
						{
							// ParentContactKey uses the same non-empty rule, so an empty value
							// leaves the constructor's value untouched.
							if( pTask.ParentContactKey.Value != null && pTask.ParentContactKey.Value != "" )
							{
								newTask.ParentContactKey.Value = pTask.ParentContactKey.Value;
							}
							newTask.ParentContactKey.Tag = pTask.ParentContactKey.Tag;
						}
						if (newTask.PersonalActivity.Modifiable)
						{
							// PersonalActivity is copied without an emptiness test, like the other
							// fields with numeric limits.
							newTask.PersonalActivity.Value = pTask.PersonalActivity.Value;
							newTask.PersonalActivity.Tag = pTask.PersonalActivity.Tag;
						}
						// These three task-level flags bypass any Modifiable check and are always
						// taken from the caller.
						newTask.IsModifiable = pTask.IsModifiable;
						newTask.IsTemplated = pTask.IsTemplated;
						newTask.IsCaseFollowUp = pTask.IsCaseFollowUp;
					// OwnerAddressBook is not a field object, so it has no Modifiable check; only
					// the emptiness test guards it, and an empty value keeps the constructor's
					// address book.
					if( pTask.OwnerAddressBook != null && pTask.OwnerAddressBook != "" )
					{
						newTask.OwnerAddressBook = pTask.OwnerAddressBook;
					}

            // The single call that acts on the data. If it throws MxException, control jumps to
            // the handler before the copy-back, so pTask keeps exactly what the caller sent.
            accTask.Insert( newTask );

            // From here every value is read from newTask after Insert, so anything Insert or the
            // constructor set, including values the copy-in skipped, overwrites the caller's copy.
            // Along with Value, each field's metadata is also copied: Key, option-list settings,
            // Mandatory, ResourceId, FieldLabel and FieldName.
            pTask.Timeless.Modifiable = newTask.Timeless.Modifiable;
            pTask.Timeless.Value = newTask.Timeless.Value;
            pTask.Timeless.Key = newTask.Timeless.Key;
            pTask.Timeless.OptionListDefined = newTask.Timeless.OptionListDefined;
            pTask.Timeless.OptionListExclusive = newTask.Timeless.OptionListExclusive;
            pTask.Timeless.Mandatory = newTask.Timeless.Mandatory;
            pTask.Timeless.OptionListId = newTask.Timeless.OptionListId;
            pTask.Timeless.ResourceId = newTask.Timeless.ResourceId;
            pTask.Timeless.FieldLabel = newTask.Timeless.FieldLabel;
            pTask.Timeless.FieldName = newTask.Timeless.FieldName;
            pTask.Timeless.Tag = newTask.Timeless.Tag;
            // Fields with numeric limits also get MaximumValue and MinimumValue back, so the
            // caller learns the allowed range even though only Value was sent.
            pTask.RecordId.Modifiable = newTask.RecordId.Modifiable;
            pTask.RecordId.Value = newTask.RecordId.Value;
            pTask.RecordId.MaximumValue = newTask.RecordId.MaximumValue;
            pTask.RecordId.MinimumValue = newTask.RecordId.MinimumValue;
            pTask.RecordId.Key = newTask.RecordId.Key;
            pTask.RecordId.OptionListDefined = newTask.RecordId.OptionListDefined;
            pTask.RecordId.OptionListExclusive = newTask.RecordId.OptionListExclusive;
            pTask.RecordId.Mandatory = newTask.RecordId.Mandatory;
            pTask.RecordId.OptionListId = newTask.RecordId.OptionListId;
            pTask.RecordId.ResourceId = newTask.RecordId.ResourceId;
            pTask.RecordId.FieldLabel = newTask.RecordId.FieldLabel;
            pTask.RecordId.FieldName = newTask.RecordId.FieldName;
            pTask.RecordId.Tag = newTask.RecordId.Tag;
            // String-style fields also return their character limits and the user or group key
            // requirements. Owner.Value now holds newTask's value, which may differ from what was
            // sent.
            pTask.Owner.Modifiable = newTask.Owner.Modifiable;
            pTask.Owner.MustBeUserOrGroupKey = newTask.Owner.MustBeUserOrGroupKey;
            pTask.Owner.MustBeUserKey = newTask.Owner.MustBeUserKey;
            pTask.Owner.MaximumCharacters = newTask.Owner.MaximumCharacters;
            pTask.Owner.MinimumCharacters = newTask.Owner.MinimumCharacters;
            pTask.Owner.Value = newTask.Owner.Value;
            pTask.Owner.Key = newTask.Owner.Key;
            pTask.Owner.OptionListDefined = newTask.Owner.OptionListDefined;
            pTask.Owner.OptionListExclusive = newTask.Owner.OptionListExclusive;
            pTask.Owner.Mandatory = newTask.Owner.Mandatory;
            pTask.Owner.OptionListId = newTask.Owner.OptionListId;
            pTask.Owner.ResourceId = newTask.Owner.ResourceId;
            pTask.Owner.FieldLabel = newTask.Owner.FieldLabel;
            pTask.Owner.FieldName = newTask.Owner.FieldName;
            pTask.Owner.Tag = newTask.Owner.Tag;
            // Date-time fields return NullPossible and all three value parts; each part comes back
            // even where the copy-in skipped it.
            pTask.DateTime.Modifiable = newTask.DateTime.Modifiable;
            pTask.DateTime.NullPossible = newTask.DateTime.NullPossible;
            pTask.DateTime.TimeValue = newTask.DateTime.TimeValue;
            pTask.DateTime.DateValue = newTask.DateTime.DateValue;
            pTask.DateTime.Value = newTask.DateTime.Value;
            // The three patterns are read from static members of MxDateTime rather than from
            // newTask. Every date-time field the caller receives therefore carries the same
            // patterns.
            pTask.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pTask.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pTask.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pTask.DateTime.Key = newTask.DateTime.Key;
            pTask.DateTime.OptionListDefined = newTask.DateTime.OptionListDefined;
            pTask.DateTime.OptionListExclusive = newTask.DateTime.OptionListExclusive;
            pTask.DateTime.Mandatory = newTask.DateTime.Mandatory;
            pTask.DateTime.OptionListId = newTask.DateTime.OptionListId;
            pTask.DateTime.ResourceId = newTask.DateTime.ResourceId;
            pTask.DateTime.FieldLabel = newTask.DateTime.FieldLabel;
            pTask.DateTime.FieldName = newTask.DateTime.FieldName;
            pTask.DateTime.Tag = newTask.DateTime.Tag;
            // ScheduledTime returns the character-limit group of properties, matching how it was
            // handled on the way in.
            pTask.ScheduledTime.Modifiable = newTask.ScheduledTime.Modifiable;
            pTask.ScheduledTime.MustBeUserOrGroupKey = newTask.ScheduledTime.MustBeUserOrGroupKey;
            pTask.ScheduledTime.MustBeUserKey = newTask.ScheduledTime.MustBeUserKey;
            pTask.ScheduledTime.MaximumCharacters = newTask.ScheduledTime.MaximumCharacters;
            pTask.ScheduledTime.MinimumCharacters = newTask.ScheduledTime.MinimumCharacters;
            pTask.ScheduledTime.Value = newTask.ScheduledTime.Value;
            pTask.ScheduledTime.Key = newTask.ScheduledTime.Key;
            pTask.ScheduledTime.OptionListDefined = newTask.ScheduledTime.OptionListDefined;
            pTask.ScheduledTime.OptionListExclusive = newTask.ScheduledTime.OptionListExclusive;
            pTask.ScheduledTime.Mandatory = newTask.ScheduledTime.Mandatory;
            pTask.ScheduledTime.OptionListId = newTask.ScheduledTime.OptionListId;
            pTask.ScheduledTime.ResourceId = newTask.ScheduledTime.ResourceId;
            pTask.ScheduledTime.FieldLabel = newTask.ScheduledTime.FieldLabel;
            pTask.ScheduledTime.FieldName = newTask.ScheduledTime.FieldName;
            pTask.ScheduledTime.Tag = newTask.ScheduledTime.Tag;
            // DateOffset and DateOffsetUnit return their value ranges along with the value.
            pTask.DateOffset.Modifiable = newTask.DateOffset.Modifiable;
            pTask.DateOffset.Value = newTask.DateOffset.Value;
            pTask.DateOffset.MaximumValue = newTask.DateOffset.MaximumValue;
            pTask.DateOffset.MinimumValue = newTask.DateOffset.MinimumValue;
            pTask.DateOffset.Key = newTask.DateOffset.Key;
            pTask.DateOffset.OptionListDefined = newTask.DateOffset.OptionListDefined;
            pTask.DateOffset.OptionListExclusive = newTask.DateOffset.OptionListExclusive;
            pTask.DateOffset.Mandatory = newTask.DateOffset.Mandatory;
            pTask.DateOffset.OptionListId = newTask.DateOffset.OptionListId;
            pTask.DateOffset.ResourceId = newTask.DateOffset.ResourceId;
            pTask.DateOffset.FieldLabel = newTask.DateOffset.FieldLabel;
            pTask.DateOffset.FieldName = newTask.DateOffset.FieldName;
            pTask.DateOffset.Tag = newTask.DateOffset.Tag;
            pTask.DateOffsetUnit.Modifiable = newTask.DateOffsetUnit.Modifiable;
            pTask.DateOffsetUnit.Value = newTask.DateOffsetUnit.Value;
            pTask.DateOffsetUnit.MaximumValue = newTask.DateOffsetUnit.MaximumValue;
            pTask.DateOffsetUnit.MinimumValue = newTask.DateOffsetUnit.MinimumValue;
            pTask.DateOffsetUnit.Key = newTask.DateOffsetUnit.Key;
            pTask.DateOffsetUnit.OptionListDefined = newTask.DateOffsetUnit.OptionListDefined;
            pTask.DateOffsetUnit.OptionListExclusive = newTask.DateOffsetUnit.OptionListExclusive;
            pTask.DateOffsetUnit.Mandatory = newTask.DateOffsetUnit.Mandatory;
            pTask.DateOffsetUnit.OptionListId = newTask.DateOffsetUnit.OptionListId;
            pTask.DateOffsetUnit.ResourceId = newTask.DateOffsetUnit.ResourceId;
            pTask.DateOffsetUnit.FieldLabel = newTask.DateOffsetUnit.FieldLabel;
            pTask.DateOffsetUnit.FieldName = newTask.DateOffsetUnit.FieldName;
            pTask.DateOffsetUnit.Tag = newTask.DateOffsetUnit.Tag;
            // LeadDateTime returns the same set as DateTime, with the shared static patterns.
            pTask.LeadDateTime.Modifiable = newTask.LeadDateTime.Modifiable;
            pTask.LeadDateTime.NullPossible = newTask.LeadDateTime.NullPossible;
            pTask.LeadDateTime.TimeValue = newTask.LeadDateTime.TimeValue;
            pTask.LeadDateTime.DateValue = newTask.LeadDateTime.DateValue;
            pTask.LeadDateTime.Value = newTask.LeadDateTime.Value;
            pTask.LeadDateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pTask.LeadDateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pTask.LeadDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pTask.LeadDateTime.Key = newTask.LeadDateTime.Key;
            pTask.LeadDateTime.OptionListDefined = newTask.LeadDateTime.OptionListDefined;
            pTask.LeadDateTime.OptionListExclusive = newTask.LeadDateTime.OptionListExclusive;
            pTask.LeadDateTime.Mandatory = newTask.LeadDateTime.Mandatory;
            pTask.LeadDateTime.OptionListId = newTask.LeadDateTime.OptionListId;
            pTask.LeadDateTime.ResourceId = newTask.LeadDateTime.ResourceId;
            pTask.LeadDateTime.FieldLabel = newTask.LeadDateTime.FieldLabel;
            pTask.LeadDateTime.FieldName = newTask.LeadDateTime.FieldName;
            pTask.LeadDateTime.Tag = newTask.LeadDateTime.Tag;
            // SnoozeEndDateTime is copied back in full, so an empty part the caller sent is
            // replaced by whatever newTask holds.
            pTask.SnoozeEndDateTime.Modifiable = newTask.SnoozeEndDateTime.Modifiable;
            pTask.SnoozeEndDateTime.NullPossible = newTask.SnoozeEndDateTime.NullPossible;
            pTask.SnoozeEndDateTime.TimeValue = newTask.SnoozeEndDateTime.TimeValue;
            pTask.SnoozeEndDateTime.DateValue = newTask.SnoozeEndDateTime.DateValue;
            pTask.SnoozeEndDateTime.Value = newTask.SnoozeEndDateTime.Value;
            pTask.SnoozeEndDateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pTask.SnoozeEndDateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pTask.SnoozeEndDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pTask.SnoozeEndDateTime.Key = newTask.SnoozeEndDateTime.Key;
            pTask.SnoozeEndDateTime.OptionListDefined = newTask.SnoozeEndDateTime.OptionListDefined;
            pTask.SnoozeEndDateTime.OptionListExclusive = newTask.SnoozeEndDateTime.OptionListExclusive;
            pTask.SnoozeEndDateTime.Mandatory = newTask.SnoozeEndDateTime.Mandatory;
            pTask.SnoozeEndDateTime.OptionListId = newTask.SnoozeEndDateTime.OptionListId;
            pTask.SnoozeEndDateTime.ResourceId = newTask.SnoozeEndDateTime.ResourceId;
            pTask.SnoozeEndDateTime.FieldLabel = newTask.SnoozeEndDateTime.FieldLabel;
            pTask.SnoozeEndDateTime.FieldName = newTask.SnoozeEndDateTime.FieldName;
            pTask.SnoozeEndDateTime.Tag = newTask.SnoozeEndDateTime.Tag;
            // From LeadMinutes on, Modifiable is copied after the value instead of first; both
            // sides read only from newTask, so the order does not change the result.
            pTask.LeadMinutes.Value = newTask.LeadMinutes.Value;
            pTask.LeadMinutes.MaximumValue = newTask.LeadMinutes.MaximumValue;
            pTask.LeadMinutes.MinimumValue = newTask.LeadMinutes.MinimumValue;
            pTask.LeadMinutes.Key = newTask.LeadMinutes.Key;
            pTask.LeadMinutes.OptionListDefined = newTask.LeadMinutes.OptionListDefined;
            pTask.LeadMinutes.OptionListExclusive = newTask.LeadMinutes.OptionListExclusive;
            pTask.LeadMinutes.Mandatory = newTask.LeadMinutes.Mandatory;
            pTask.LeadMinutes.OptionListId = newTask.LeadMinutes.OptionListId;
            pTask.LeadMinutes.ResourceId = newTask.LeadMinutes.ResourceId;
            pTask.LeadMinutes.Modifiable = newTask.LeadMinutes.Modifiable;
            pTask.LeadMinutes.FieldLabel = newTask.LeadMinutes.FieldLabel;
            pTask.LeadMinutes.FieldName = newTask.LeadMinutes.FieldName;
            pTask.LeadMinutes.Tag = newTask.LeadMinutes.Tag;
            // Priority is returned with its character limits and key requirements, so the caller
            // receives the limits alongside the value now held.
            pTask.Priority.MustBeUserOrGroupKey = newTask.Priority.MustBeUserOrGroupKey;
            pTask.Priority.MustBeUserKey = newTask.Priority.MustBeUserKey;
            pTask.Priority.MaximumCharacters = newTask.Priority.MaximumCharacters;
            pTask.Priority.MinimumCharacters = newTask.Priority.MinimumCharacters;
            pTask.Priority.Value = newTask.Priority.Value;
            pTask.Priority.Key = newTask.Priority.Key;
            pTask.Priority.OptionListDefined = newTask.Priority.OptionListDefined;
            pTask.Priority.OptionListExclusive = newTask.Priority.OptionListExclusive;
            pTask.Priority.Mandatory = newTask.Priority.Mandatory;
            pTask.Priority.OptionListId = newTask.Priority.OptionListId;
            pTask.Priority.ResourceId = newTask.Priority.ResourceId;
            pTask.Priority.Modifiable = newTask.Priority.Modifiable;
            pTask.Priority.FieldLabel = newTask.Priority.FieldLabel;
            pTask.Priority.FieldName = newTask.Priority.FieldName;
            pTask.Priority.Tag = newTask.Priority.Tag;
            // Completed, Alarm and IconType each return their value together with their
            // MinimumValue and MaximumValue.
            pTask.Completed.Value = newTask.Completed.Value;
            pTask.Completed.MaximumValue = newTask.Completed.MaximumValue;
            pTask.Completed.MinimumValue = newTask.Completed.MinimumValue;
            pTask.Completed.Key = newTask.Completed.Key;
            pTask.Completed.OptionListDefined = newTask.Completed.OptionListDefined;
            pTask.Completed.OptionListExclusive = newTask.Completed.OptionListExclusive;
            pTask.Completed.Mandatory = newTask.Completed.Mandatory;
            pTask.Completed.OptionListId = newTask.Completed.OptionListId;
            pTask.Completed.ResourceId = newTask.Completed.ResourceId;
            pTask.Completed.Modifiable = newTask.Completed.Modifiable;
            pTask.Completed.FieldLabel = newTask.Completed.FieldLabel;
            pTask.Completed.FieldName = newTask.Completed.FieldName;
            pTask.Completed.Tag = newTask.Completed.Tag;
            pTask.Alarm.Value = newTask.Alarm.Value;
            pTask.Alarm.MaximumValue = newTask.Alarm.MaximumValue;
            pTask.Alarm.MinimumValue = newTask.Alarm.MinimumValue;
            pTask.Alarm.Key = newTask.Alarm.Key;
            pTask.Alarm.OptionListDefined = newTask.Alarm.OptionListDefined;
            pTask.Alarm.OptionListExclusive = newTask.Alarm.OptionListExclusive;
            pTask.Alarm.Mandatory = newTask.Alarm.Mandatory;
            pTask.Alarm.OptionListId = newTask.Alarm.OptionListId;
            pTask.Alarm.ResourceId = newTask.Alarm.ResourceId;
            pTask.Alarm.Modifiable = newTask.Alarm.Modifiable;
            pTask.Alarm.FieldLabel = newTask.Alarm.FieldLabel;
            pTask.Alarm.FieldName = newTask.Alarm.FieldName;
            pTask.Alarm.Tag = newTask.Alarm.Tag;
            pTask.IconType.Value = newTask.IconType.Value;
            pTask.IconType.MaximumValue = newTask.IconType.MaximumValue;
            pTask.IconType.MinimumValue = newTask.IconType.MinimumValue;
            pTask.IconType.Key = newTask.IconType.Key;
            pTask.IconType.OptionListDefined = newTask.IconType.OptionListDefined;
            pTask.IconType.OptionListExclusive = newTask.IconType.OptionListExclusive;
            pTask.IconType.Mandatory = newTask.IconType.Mandatory;
            pTask.IconType.OptionListId = newTask.IconType.OptionListId;
            pTask.IconType.ResourceId = newTask.IconType.ResourceId;
            pTask.IconType.Modifiable = newTask.IconType.Modifiable;
            pTask.IconType.FieldLabel = newTask.IconType.FieldLabel;
            pTask.IconType.FieldName = newTask.IconType.FieldName;
            pTask.IconType.Tag = newTask.IconType.Tag;
            // Text.Value is overwritten with newTask's text, so a caller that sent "" receives the
            // constructor's text back.
            pTask.Text.MustBeUserOrGroupKey = newTask.Text.MustBeUserOrGroupKey;
            pTask.Text.MustBeUserKey = newTask.Text.MustBeUserKey;
            pTask.Text.MaximumCharacters = newTask.Text.MaximumCharacters;
            pTask.Text.MinimumCharacters = newTask.Text.MinimumCharacters;
            pTask.Text.Value = newTask.Text.Value;
            pTask.Text.Key = newTask.Text.Key;
            pTask.Text.OptionListDefined = newTask.Text.OptionListDefined;
            pTask.Text.OptionListExclusive = newTask.Text.OptionListExclusive;
            pTask.Text.Mandatory = newTask.Text.Mandatory;
            pTask.Text.OptionListId = newTask.Text.OptionListId;
            pTask.Text.ResourceId = newTask.Text.ResourceId;
            pTask.Text.Modifiable = newTask.Text.Modifiable;
            pTask.Text.FieldLabel = newTask.Text.FieldLabel;
            pTask.Text.FieldName = newTask.Text.FieldName;
            pTask.Text.Tag = newTask.Text.Tag;
            // CreationDate returns all three parts. Where the field was not modifiable, these are
            // newTask's values rather than the caller's.
            pTask.CreationDate.Modifiable = newTask.CreationDate.Modifiable;
            pTask.CreationDate.NullPossible = newTask.CreationDate.NullPossible;
            pTask.CreationDate.TimeValue = newTask.CreationDate.TimeValue;
            pTask.CreationDate.DateValue = newTask.CreationDate.DateValue;
            pTask.CreationDate.Value = newTask.CreationDate.Value;
            pTask.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pTask.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pTask.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pTask.CreationDate.Key = newTask.CreationDate.Key;
            pTask.CreationDate.OptionListDefined = newTask.CreationDate.OptionListDefined;
            pTask.CreationDate.OptionListExclusive = newTask.CreationDate.OptionListExclusive;
            pTask.CreationDate.Mandatory = newTask.CreationDate.Mandatory;
            pTask.CreationDate.OptionListId = newTask.CreationDate.OptionListId;
            pTask.CreationDate.ResourceId = newTask.CreationDate.ResourceId;
            pTask.CreationDate.FieldLabel = newTask.CreationDate.FieldLabel;
            pTask.CreationDate.FieldName = newTask.CreationDate.FieldName;
            pTask.CreationDate.Tag = newTask.CreationDate.Tag;
            // Creator is copied back in full; if it was not modifiable on the way in, the caller's
            // value is replaced here.
            pTask.Creator.MustBeUserOrGroupKey = newTask.Creator.MustBeUserOrGroupKey;
            pTask.Creator.MustBeUserKey = newTask.Creator.MustBeUserKey;
            pTask.Creator.MaximumCharacters = newTask.Creator.MaximumCharacters;
            pTask.Creator.MinimumCharacters = newTask.Creator.MinimumCharacters;
            pTask.Creator.Value = newTask.Creator.Value;
            pTask.Creator.Key = newTask.Creator.Key;
            pTask.Creator.OptionListDefined = newTask.Creator.OptionListDefined;
            pTask.Creator.OptionListExclusive = newTask.Creator.OptionListExclusive;
            pTask.Creator.Mandatory = newTask.Creator.Mandatory;
            pTask.Creator.OptionListId = newTask.Creator.OptionListId;
            pTask.Creator.ResourceId = newTask.Creator.ResourceId;
            pTask.Creator.Modifiable = newTask.Creator.Modifiable;
            pTask.Creator.FieldLabel = newTask.Creator.FieldLabel;
            pTask.Creator.FieldName = newTask.Creator.FieldName;
            pTask.Creator.Tag = newTask.Creator.Tag;
            // Parent, ParentKey and ParentContactKey each return the string-field property set.
            // ParentKey.Value shows the key that was actually used, whether it came from the
            // constructor argument or the caller.
            pTask.Parent.MustBeUserOrGroupKey = newTask.Parent.MustBeUserOrGroupKey;
            pTask.Parent.MustBeUserKey = newTask.Parent.MustBeUserKey;
            pTask.Parent.MaximumCharacters = newTask.Parent.MaximumCharacters;
            pTask.Parent.MinimumCharacters = newTask.Parent.MinimumCharacters;
            pTask.Parent.Value = newTask.Parent.Value;
            pTask.Parent.Key = newTask.Parent.Key;
            pTask.Parent.OptionListDefined = newTask.Parent.OptionListDefined;
            pTask.Parent.OptionListExclusive = newTask.Parent.OptionListExclusive;
            pTask.Parent.Mandatory = newTask.Parent.Mandatory;
            pTask.Parent.OptionListId = newTask.Parent.OptionListId;
            pTask.Parent.ResourceId = newTask.Parent.ResourceId;
            pTask.Parent.Modifiable = newTask.Parent.Modifiable;
            pTask.Parent.FieldLabel = newTask.Parent.FieldLabel;
            pTask.Parent.FieldName = newTask.Parent.FieldName;
            pTask.Parent.Tag = newTask.Parent.Tag;
            // If the caller's ParentKey was empty, this returns the key that came from the
            // sParentKey constructor argument.
            pTask.ParentKey.MustBeUserOrGroupKey = newTask.ParentKey.MustBeUserOrGroupKey;
            pTask.ParentKey.MustBeUserKey = newTask.ParentKey.MustBeUserKey;
            pTask.ParentKey.MaximumCharacters = newTask.ParentKey.MaximumCharacters;
            pTask.ParentKey.MinimumCharacters = newTask.ParentKey.MinimumCharacters;
            pTask.ParentKey.Value = newTask.ParentKey.Value;
            pTask.ParentKey.Key = newTask.ParentKey.Key;
            pTask.ParentKey.OptionListDefined = newTask.ParentKey.OptionListDefined;
            pTask.ParentKey.OptionListExclusive = newTask.ParentKey.OptionListExclusive;
            pTask.ParentKey.Mandatory = newTask.ParentKey.Mandatory;
            pTask.ParentKey.OptionListId = newTask.ParentKey.OptionListId;
            pTask.ParentKey.ResourceId = newTask.ParentKey.ResourceId;
            pTask.ParentKey.Modifiable = newTask.ParentKey.Modifiable;
            pTask.ParentKey.FieldLabel = newTask.ParentKey.FieldLabel;
            pTask.ParentKey.FieldName = newTask.ParentKey.FieldName;
            pTask.ParentKey.Tag = newTask.ParentKey.Tag;
            // ParentContactKey completes the group of key-like string fields returned with their
            // limits.
            pTask.ParentContactKey.MustBeUserOrGroupKey = newTask.ParentContactKey.MustBeUserOrGroupKey;
            pTask.ParentContactKey.MustBeUserKey = newTask.ParentContactKey.MustBeUserKey;
            pTask.ParentContactKey.MaximumCharacters = newTask.ParentContactKey.MaximumCharacters;
            pTask.ParentContactKey.MinimumCharacters = newTask.ParentContactKey.MinimumCharacters;
            pTask.ParentContactKey.Value = newTask.ParentContactKey.Value;
            pTask.ParentContactKey.Key = newTask.ParentContactKey.Key;
            pTask.ParentContactKey.OptionListDefined = newTask.ParentContactKey.OptionListDefined;
            pTask.ParentContactKey.OptionListExclusive = newTask.ParentContactKey.OptionListExclusive;
            pTask.ParentContactKey.Mandatory = newTask.ParentContactKey.Mandatory;
            pTask.ParentContactKey.OptionListId = newTask.ParentContactKey.OptionListId;
            pTask.ParentContactKey.ResourceId = newTask.ParentContactKey.ResourceId;
            pTask.ParentContactKey.Modifiable = newTask.ParentContactKey.Modifiable;
            pTask.ParentContactKey.FieldLabel = newTask.ParentContactKey.FieldLabel;
            pTask.ParentContactKey.FieldName = newTask.ParentContactKey.FieldName;
            pTask.ParentContactKey.Tag = newTask.ParentContactKey.Tag;
            // PersonalActivity is the last field object; its value and range come back like the
            // other numeric fields.
            pTask.PersonalActivity.Value = newTask.PersonalActivity.Value;
            pTask.PersonalActivity.MaximumValue = newTask.PersonalActivity.MaximumValue;
            pTask.PersonalActivity.MinimumValue = newTask.PersonalActivity.MinimumValue;
            pTask.PersonalActivity.Key = newTask.PersonalActivity.Key;
            pTask.PersonalActivity.OptionListDefined = newTask.PersonalActivity.OptionListDefined;
            pTask.PersonalActivity.OptionListExclusive = newTask.PersonalActivity.OptionListExclusive;
            pTask.PersonalActivity.Mandatory = newTask.PersonalActivity.Mandatory;
            pTask.PersonalActivity.OptionListId = newTask.PersonalActivity.OptionListId;
            pTask.PersonalActivity.ResourceId = newTask.PersonalActivity.ResourceId;
            pTask.PersonalActivity.Modifiable = newTask.PersonalActivity.Modifiable;
            pTask.PersonalActivity.FieldLabel = newTask.PersonalActivity.FieldLabel;
            pTask.PersonalActivity.FieldName = newTask.PersonalActivity.FieldName;
            pTask.PersonalActivity.Tag = newTask.PersonalActivity.Tag;
            // The three flags the copy-in took unconditionally are echoed back from newTask.
            pTask.IsModifiable = newTask.IsModifiable;
            pTask.IsTemplated = newTask.IsTemplated;
            pTask.IsCaseFollowUp = newTask.IsCaseFollowUp;
            // This flag is returned to the caller but is never read from pTask on the way in, so
            // only newTask's value reaches the caller.
            pTask.IsScheduledActionPlanTask = newTask.IsScheduledActionPlanTask;
						// Unlike the copy-in, this has no emptiness test, so the caller always
						// receives newTask's address book, even an empty one.
						pTask.OwnerAddressBook = newTask.OwnerAddressBook;
						// The task's own Key comes back last; it is read from newTask after
						// Insert, and it is never copied in from the caller.
						pTask.Key = newTask.Key;

        }
        catch( MxException mxE )
        {
            // return error
            bReturn = false;
            // Only MxException is caught here; any other exception type propagates out of the web
            // method. This is the only place errMsg becomes non-null.
            errMsg = new ErrorMessage();
            errMsg.Detail = mxE.ErrorDetail;
            errMsg.Message = mxE.ErrorMessage;
        }

        // True after the copy-back has run; false only when an MxException was caught, in which
        // case errMsg holds its message and detail.
        return bReturn;
    }
}
