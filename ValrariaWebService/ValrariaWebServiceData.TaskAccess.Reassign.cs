/*
 * Reassigns a stored task to another user through a web method, acting for the login given by the
 * caller. The caller's Task is copied field by field into a new data-layer Task, then passed with
 * the target user key to TaskAccess.Reassign. After that, every field and its constraints is
 * copied back into the same ref parameter, so the reply carries the record as the data layer left
 * it. Copy-in obeys the Modifiable flag of the new server-side task and skips nulls for some
 * fields, while copy-back is unconditional. The steps must run in this order: get the access
 * object, fill the task, reassign, copy back. An MxException at any step becomes a false result
 * with an ErrorMessage.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

        /// <summary>
        /// Hands the task to the user named by sUserKey and sends the result back to the caller
        /// through pTask. It returns true on success. On an MxException it returns false and fills
        /// errMsg. Any other exception is not caught here and reaches the web service runtime.
        /// pTask is a ref parameter, so the caller gets back every field as the data layer left it
        /// after Reassign, together with its constraints.
        /// </summary>
        [WebMethod]
        public bool TaskAccessReassign(string sLoginString, 
   ref Task pTask,
   string sUserKey, out ErrorMessage errMsg)
        {
            // Starts as true and becomes false only in the MxException handler. Any path that
            // finishes the try block returns true.
            bool bRetVal = true;
            // An out parameter has to be assigned on every path. On success errMsg stays null, so
            // callers can check it for null instead of checking the return value.
            errMsg = null;
            // All the work, from getting the access object to the last copy-back, sits in this
            // single try. An MxException from GetAddressBookMaster, CreateTaskAccess, ResetKey, a
            // field setter or Reassign therefore ends the same way: false and a filled errMsg.
            // Nothing writes to pTask before the copy-back, so an MxException raised earlier
            // leaves pTask exactly as sent. A null pTask fails on pTask.Key with a
            // NullReferenceException, which this handler does not catch.
            try
            {
                // The access object is created from the caller's login string. The address book
                // and user rights used by Reassign therefore come from that login, not from the
                // user being assigned.
                AddressBookMaster abmaster = GetAddressBookMaster();
                // The TaskAccess returned here is held only in a local. The label setting below is
                // applied to it before any task is built or passed to it.
                TaskAccess theValrariaData = abmaster.CreateTaskAccess(sLoginString);
                // Turning labels off means FieldLabel may come back empty or default in the field
                // data copied to pTask below. Callers should not count on those labels being
                // filled.
                theValrariaData.PopulateFieldLabels = false;

                // A new Task starts without a key. Unless a key is set next, Reassign has no
                // existing record to work on.
                Valraria.Data.Task ValrariaTask = new Valraria.Data.Task();


                // A null or empty key leaves the new task without a key. The Key.Length check runs
                // only after the null check passes, so a null key never throws here.
                if (pTask.Key != null && pTask.Key.Length > 0)
                {
                    // ResetKey links this in-memory task to the record the caller named. Every
                    // field copy below then applies to that record.
                    ValrariaTask.ResetKey(pTask.Key);
                }
                    // Set the modified values...

                if (ValrariaTask.Timeless.Modifiable) {
          // Timeless has no null guard, so the caller's value always replaces the default. This
          // differs from fields like Owner, where null input keeps the default.
          ValrariaTask.Timeless.Value = pTask.Timeless.Value;
          // Tag is copied in only inside the Modifiable block. For a field that is not modifiable,
          // the caller's Tag is dropped here and later replaced in pTask by the task's own Tag
          // during the copy-back.
          ValrariaTask.Timeless.Tag = pTask.Timeless.Tag;
                }
                // Every Modifiable test reads the new server-side task, never pTask. Setting
                // Modifiable to true on the client's copy cannot unlock a field, and the copy-back
                // overwrites the client's flag with the server's value.
                if (ValrariaTask.RecordId.Modifiable) {
          ValrariaTask.RecordId.Value = pTask.RecordId.Value;
          ValrariaTask.RecordId.Tag = pTask.RecordId.Tag;
                }
                // Owner is taken from the caller here, while the target user arrives separately as
                // sUserKey. The pTask.Owner returned to the caller is read from the task after
                // Reassign has run with sUserKey.
                if (ValrariaTask.Owner.Modifiable) {
          // A null Owner from the caller keeps the default owner of the new task. The Tag is still
          // copied, so a null Value does not stop the Tag from being overwritten.
          if (pTask.Owner.Value != null) { ValrariaTask.Owner.Value = pTask.Owner.Value; }
          ValrariaTask.Owner.Tag = pTask.Owner.Tag;
                }
                // For date fields, time, date and full value are each set only when not null.
                // Value is assigned last, so a non-null Value from the caller wins over the
                // separate date and time parts set just before it.
                if (ValrariaTask.DateTime.Modifiable) {
          // Each date part is checked on its own. If the caller sends only DateValue, only
          // DateValue is set, and TimeValue and Value keep the new task's defaults. If all three
          // are null, the value is left as it was and only the Tag below changes.
          if (pTask.DateTime.TimeValue != null) { ValrariaTask.DateTime.TimeValue = pTask.DateTime.TimeValue; }
          if (pTask.DateTime.DateValue != null) { ValrariaTask.DateTime.DateValue = pTask.DateTime.DateValue; }
          if (pTask.DateTime.Value != null) { ValrariaTask.DateTime.Value = pTask.DateTime.Value; }
          // Tag is assigned even when every date part was null, so a modifiable date field always
          // takes the caller's Tag.
          ValrariaTask.DateTime.Tag = pTask.DateTime.Tag;
                }
                if (ValrariaTask.ScheduledTime.Modifiable) {
          // ScheduledTime is copied like a string-style field, as one Value with a null check and
          // no separate date and time parts. The copy-back likewise returns character limits and
          // key rules for it, not date patterns.
          if (pTask.ScheduledTime.Value != null) { ValrariaTask.ScheduledTime.Value = pTask.ScheduledTime.Value; }
          ValrariaTask.ScheduledTime.Tag = pTask.ScheduledTime.Tag;
                }
                // DateOffset and DateOffsetUnit are copied without a null check. A caller who
                // leaves them out sends whatever default the serializer gives, and that value
                // replaces the task's own.
                if (ValrariaTask.DateOffset.Modifiable) {
          ValrariaTask.DateOffset.Value = pTask.DateOffset.Value;
          ValrariaTask.DateOffset.Tag = pTask.DateOffset.Tag;
                }
                if (ValrariaTask.DateOffsetUnit.Modifiable) {
          // DateOffsetUnit has its own Modifiable check, apart from DateOffset. One of the pair
          // can take the caller's value while the other keeps the task's default, and this method
          // does not bring the two into line.
          ValrariaTask.DateOffsetUnit.Value = pTask.DateOffsetUnit.Value;
          ValrariaTask.DateOffsetUnit.Tag = pTask.DateOffsetUnit.Tag;
                }
                // Same order as DateTime: TimeValue, then DateValue, then Value. Changing the
                // order could let a stale date part overwrite a full value.
                if (ValrariaTask.LeadDateTime.Modifiable) {
          if (pTask.LeadDateTime.TimeValue != null) { ValrariaTask.LeadDateTime.TimeValue = pTask.LeadDateTime.TimeValue; }
          if (pTask.LeadDateTime.DateValue != null) { ValrariaTask.LeadDateTime.DateValue = pTask.LeadDateTime.DateValue; }
          if (pTask.LeadDateTime.Value != null) { ValrariaTask.LeadDateTime.Value = pTask.LeadDateTime.Value; }
          ValrariaTask.LeadDateTime.Tag = pTask.LeadDateTime.Tag;
                }
                if (ValrariaTask.SnoozeEndDateTime.Modifiable) {
          // SnoozeEndDateTime follows the same pattern as the other date fields. A caller who
          // sends null in all three parts changes only its Tag.
          if (pTask.SnoozeEndDateTime.TimeValue != null) { ValrariaTask.SnoozeEndDateTime.TimeValue = pTask.SnoozeEndDateTime.TimeValue; }
          if (pTask.SnoozeEndDateTime.DateValue != null) { ValrariaTask.SnoozeEndDateTime.DateValue = pTask.SnoozeEndDateTime.DateValue; }
          if (pTask.SnoozeEndDateTime.Value != null) { ValrariaTask.SnoozeEndDateTime.Value = pTask.SnoozeEndDateTime.Value; }
          ValrariaTask.SnoozeEndDateTime.Tag = pTask.SnoozeEndDateTime.Tag;
                }
                // LeadMinutes, Completed, Alarm, IconType and PersonalActivity are copied without
                // a null guard, so the caller's values are always used when the field is
                // modifiable.
                if (ValrariaTask.LeadMinutes.Modifiable) {
          // LeadMinutes is copied as sent, separately from LeadDateTime, and this method does not
          // reconcile the two values before Reassign.
          ValrariaTask.LeadMinutes.Value = pTask.LeadMinutes.Value;
          ValrariaTask.LeadMinutes.Tag = pTask.LeadMinutes.Tag;
                }
                if (ValrariaTask.Priority.Modifiable) {
          // Priority, Text, Creator and the Parent fields skip null values. Sending null leaves
          // the task's default in place and does not clear the field.
          if (pTask.Priority.Value != null) { ValrariaTask.Priority.Value = pTask.Priority.Value; }
          ValrariaTask.Priority.Tag = pTask.Priority.Tag;
                }
                if (ValrariaTask.Completed.Modifiable) {
          // Completed is copied without comparing it to the MinimumValue and MaximumValue that the
          // copy-back returns for it. Any range handling happens outside this method.
          ValrariaTask.Completed.Value = pTask.Completed.Value;
          ValrariaTask.Completed.Tag = pTask.Completed.Tag;
                }
                if (ValrariaTask.Alarm.Modifiable) {
          ValrariaTask.Alarm.Value = pTask.Alarm.Value;
          ValrariaTask.Alarm.Tag = pTask.Alarm.Tag;
                }
                if (ValrariaTask.IconType.Modifiable) {
          ValrariaTask.IconType.Value = pTask.IconType.Value;
          ValrariaTask.IconType.Tag = pTask.IconType.Tag;
                }
                if (ValrariaTask.Text.Modifiable) {
          // The guard tests only for null. An empty string passes it and replaces the task's
          // default text, so a client can clear Text by sending an empty string but not by sending
          // null.
          if (pTask.Text.Value != null) { ValrariaTask.Text.Value = pTask.Text.Value; }
          ValrariaTask.Text.Tag = pTask.Text.Tag;
                }
                // CreationDate is copied only if the new task says it may be changed. It uses the
                // same order as the other date fields: time, then date, then full value.
                if (ValrariaTask.CreationDate.Modifiable) {
          if (pTask.CreationDate.TimeValue != null) { ValrariaTask.CreationDate.TimeValue = pTask.CreationDate.TimeValue; }
          if (pTask.CreationDate.DateValue != null) { ValrariaTask.CreationDate.DateValue = pTask.CreationDate.DateValue; }
          if (pTask.CreationDate.Value != null) { ValrariaTask.CreationDate.Value = pTask.CreationDate.Value; }
          ValrariaTask.CreationDate.Tag = pTask.CreationDate.Tag;
                }
                if (ValrariaTask.Creator.Modifiable) {
          // A null Creator keeps whatever creator the new task starts with. A non-null value is
          // handed to the data layer, which decides what Reassign keeps.
          if (pTask.Creator.Value != null) { ValrariaTask.Creator.Value = pTask.Creator.Value; }
          ValrariaTask.Creator.Tag = pTask.Creator.Tag;
                }
                if (ValrariaTask.Parent.Modifiable) {
          // Parent, ParentKey and ParentContactKey are each guarded and copied on their own. A
          // caller who sends only ParentKey sets that one field, and Parent and ParentContactKey
          // keep the new task's defaults.
          if (pTask.Parent.Value != null) { ValrariaTask.Parent.Value = pTask.Parent.Value; }
          ValrariaTask.Parent.Tag = pTask.Parent.Tag;
                }
                if (ValrariaTask.ParentKey.Modifiable) {
          if (pTask.ParentKey.Value != null) { ValrariaTask.ParentKey.Value = pTask.ParentKey.Value; }
          ValrariaTask.ParentKey.Tag = pTask.ParentKey.Tag;
                }
                if (ValrariaTask.ParentContactKey.Modifiable) {
          // As with the other parent fields, sending null here does not clear an existing link.
          // The field is simply left untouched.
          if (pTask.ParentContactKey.Value != null) { ValrariaTask.ParentContactKey.Value = pTask.ParentContactKey.Value; }
          ValrariaTask.ParentContactKey.Tag = pTask.ParentContactKey.Tag;
                }
                if (ValrariaTask.PersonalActivity.Modifiable) {
          // PersonalActivity is the last per-field copy-in. After it come the three task-level
          // flags and the address book, which are not field objects and have no Modifiable test.
          ValrariaTask.PersonalActivity.Value = pTask.PersonalActivity.Value;
          ValrariaTask.PersonalActivity.Tag = pTask.PersonalActivity.Tag;
                }
                // These three flags are set without any Modifiable check or null guard. They
                // always take the caller's values before Reassign.
                ValrariaTask.IsModifiable = pTask.IsModifiable;
                ValrariaTask.IsTemplated = pTask.IsTemplated;
                ValrariaTask.IsCaseFollowUp = pTask.IsCaseFollowUp;

                // Only a non-null address book replaces the default. A null input keeps the one
                // the new task already had.
                if ( pTask.OwnerAddressBook != null ) { ValrariaTask.OwnerAddressBook = pTask.OwnerAddressBook; }
               

                // Everything above only prepares the task. This is the one call that acts on the
                // stored record. If it throws MxException, none of the copy-back below runs, and
                // pTask keeps the values the caller sent.
                theValrariaData.Reassign(ValrariaTask, sUserKey);

                // Set the modified field objects...
                        pTask.Timeless.Modifiable = ValrariaTask.Timeless.Modifiable;
                        // From here on every field is returned whether or not it was copied in,
                        // and Value is assigned with no null guard. A null the data layer holds
                        // after Reassign therefore replaces what the caller sent. Timeless returns
                        // only the members shared by all fields, with no range, length or
                        // date-part data.
                        pTask.Timeless.Value = ValrariaTask.Timeless.Value;
                        pTask.Timeless.Key = ValrariaTask.Timeless.Key;
                        pTask.Timeless.OptionListDefined = ValrariaTask.Timeless.OptionListDefined;
                        pTask.Timeless.OptionListExclusive = ValrariaTask.Timeless.OptionListExclusive;
                        pTask.Timeless.Mandatory = ValrariaTask.Timeless.Mandatory;
                        pTask.Timeless.OptionListId = ValrariaTask.Timeless.OptionListId;
                        pTask.Timeless.ResourceId = ValrariaTask.Timeless.ResourceId;
                        pTask.Timeless.FieldLabel = ValrariaTask.Timeless.FieldLabel;
                        pTask.Timeless.FieldName = ValrariaTask.Timeless.FieldName;
                        pTask.Timeless.Tag = ValrariaTask.Timeless.Tag;
                        pTask.RecordId.Modifiable = ValrariaTask.RecordId.Modifiable;
                        // Worked case: RecordId is not modifiable and the caller sent 42. The
                        // copy-in block was skipped, and this line replaces 42 with the value the
                        // task holds after Reassign.
                        pTask.RecordId.Value = ValrariaTask.RecordId.Value;
                        // Numeric-style fields (RecordId, DateOffset, DateOffsetUnit, LeadMinutes,
                        // Completed, Alarm, IconType, PersonalActivity) return MaximumValue and
                        // MinimumValue. A client can use them to check a value before sending
                        // again.
                        pTask.RecordId.MaximumValue = ValrariaTask.RecordId.MaximumValue;
                        pTask.RecordId.MinimumValue = ValrariaTask.RecordId.MinimumValue;
                        pTask.RecordId.Key = ValrariaTask.RecordId.Key;
                        pTask.RecordId.OptionListDefined = ValrariaTask.RecordId.OptionListDefined;
                        pTask.RecordId.OptionListExclusive = ValrariaTask.RecordId.OptionListExclusive;
                        pTask.RecordId.Mandatory = ValrariaTask.RecordId.Mandatory;
                        pTask.RecordId.OptionListId = ValrariaTask.RecordId.OptionListId;
                        pTask.RecordId.ResourceId = ValrariaTask.RecordId.ResourceId;
                        pTask.RecordId.FieldLabel = ValrariaTask.RecordId.FieldLabel;
                        pTask.RecordId.FieldName = ValrariaTask.RecordId.FieldName;
                        pTask.RecordId.Tag = ValrariaTask.RecordId.Tag;
                        // Owner returns both key rules, MustBeUserOrGroupKey and MustBeUserKey, as
                        // the data layer reports them after Reassign. A client can read them to
                        // know which kind of key the field accepts.
                        pTask.Owner.Modifiable = ValrariaTask.Owner.Modifiable;
                        pTask.Owner.MustBeUserOrGroupKey = ValrariaTask.Owner.MustBeUserOrGroupKey;
                        pTask.Owner.MustBeUserKey = ValrariaTask.Owner.MustBeUserKey;
                        pTask.Owner.MaximumCharacters = ValrariaTask.Owner.MaximumCharacters;
                        pTask.Owner.MinimumCharacters = ValrariaTask.Owner.MinimumCharacters;
                        // This is where the caller sees the owner after Reassign. It replaces the
                        // Owner value the caller sent, even when the caller's value was skipped as
                        // null on the way in.
                        pTask.Owner.Value = ValrariaTask.Owner.Value;
                        pTask.Owner.Key = ValrariaTask.Owner.Key;
                        pTask.Owner.OptionListDefined = ValrariaTask.Owner.OptionListDefined;
                        pTask.Owner.OptionListExclusive = ValrariaTask.Owner.OptionListExclusive;
                        pTask.Owner.Mandatory = ValrariaTask.Owner.Mandatory;
                        pTask.Owner.OptionListId = ValrariaTask.Owner.OptionListId;
                        pTask.Owner.ResourceId = ValrariaTask.Owner.ResourceId;
                        pTask.Owner.FieldLabel = ValrariaTask.Owner.FieldLabel;
                        pTask.Owner.FieldName = ValrariaTask.Owner.FieldName;
                        pTask.Owner.Tag = ValrariaTask.Owner.Tag;
                        pTask.DateTime.Modifiable = ValrariaTask.DateTime.Modifiable;
                        // NullPossible is returned only for the date fields (DateTime,
                        // LeadDateTime, SnoozeEndDateTime, CreationDate). It tells the client
                        // whether the field may be left empty.
                        pTask.DateTime.NullPossible = ValrariaTask.DateTime.NullPossible;
                        // All three date parts are returned, in the same order as on the way in.
                        // The client gets the data layer's own split of the value, not the parts
                        // it sent.
                        pTask.DateTime.TimeValue = ValrariaTask.DateTime.TimeValue;
                        pTask.DateTime.DateValue = ValrariaTask.DateTime.DateValue;
                        pTask.DateTime.Value = ValrariaTask.DateTime.Value;
                        // The date and time patterns come from static MxDateTime members, not from
                        // the task. Every date field therefore gets the same patterns.
                        pTask.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        pTask.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        pTask.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        pTask.DateTime.Key = ValrariaTask.DateTime.Key;
                        pTask.DateTime.OptionListDefined = ValrariaTask.DateTime.OptionListDefined;
                        pTask.DateTime.OptionListExclusive = ValrariaTask.DateTime.OptionListExclusive;
                        pTask.DateTime.Mandatory = ValrariaTask.DateTime.Mandatory;
                        pTask.DateTime.OptionListId = ValrariaTask.DateTime.OptionListId;
                        pTask.DateTime.ResourceId = ValrariaTask.DateTime.ResourceId;
                        pTask.DateTime.FieldLabel = ValrariaTask.DateTime.FieldLabel;
                        pTask.DateTime.FieldName = ValrariaTask.DateTime.FieldName;
                        pTask.DateTime.Tag = ValrariaTask.DateTime.Tag;
                        // ScheduledTime is returned with string-style constraints, which matches
                        // the single-value copy-in used for it above.
                        pTask.ScheduledTime.Modifiable = ValrariaTask.ScheduledTime.Modifiable;
                        // String-style fields return their key rules and character limits as well,
                        // so a client can check input against the limits before sending again.
                        pTask.ScheduledTime.MustBeUserOrGroupKey = ValrariaTask.ScheduledTime.MustBeUserOrGroupKey;
                        pTask.ScheduledTime.MustBeUserKey = ValrariaTask.ScheduledTime.MustBeUserKey;
                        pTask.ScheduledTime.MaximumCharacters = ValrariaTask.ScheduledTime.MaximumCharacters;
                        pTask.ScheduledTime.MinimumCharacters = ValrariaTask.ScheduledTime.MinimumCharacters;
                        pTask.ScheduledTime.Value = ValrariaTask.ScheduledTime.Value;
                        pTask.ScheduledTime.Key = ValrariaTask.ScheduledTime.Key;
                        pTask.ScheduledTime.OptionListDefined = ValrariaTask.ScheduledTime.OptionListDefined;
                        pTask.ScheduledTime.OptionListExclusive = ValrariaTask.ScheduledTime.OptionListExclusive;
                        pTask.ScheduledTime.Mandatory = ValrariaTask.ScheduledTime.Mandatory;
                        pTask.ScheduledTime.OptionListId = ValrariaTask.ScheduledTime.OptionListId;
                        pTask.ScheduledTime.ResourceId = ValrariaTask.ScheduledTime.ResourceId;
                        pTask.ScheduledTime.FieldLabel = ValrariaTask.ScheduledTime.FieldLabel;
                        pTask.ScheduledTime.FieldName = ValrariaTask.ScheduledTime.FieldName;
                        pTask.ScheduledTime.Tag = ValrariaTask.ScheduledTime.Tag;
                        // DateOffset is returned together with its limits, even when the caller's
                        // value was not applied because the field was not modifiable.
                        pTask.DateOffset.Modifiable = ValrariaTask.DateOffset.Modifiable;
                        pTask.DateOffset.Value = ValrariaTask.DateOffset.Value;
                        pTask.DateOffset.MaximumValue = ValrariaTask.DateOffset.MaximumValue;
                        pTask.DateOffset.MinimumValue = ValrariaTask.DateOffset.MinimumValue;
                        pTask.DateOffset.Key = ValrariaTask.DateOffset.Key;
                        pTask.DateOffset.OptionListDefined = ValrariaTask.DateOffset.OptionListDefined;
                        pTask.DateOffset.OptionListExclusive = ValrariaTask.DateOffset.OptionListExclusive;
                        pTask.DateOffset.Mandatory = ValrariaTask.DateOffset.Mandatory;
                        pTask.DateOffset.OptionListId = ValrariaTask.DateOffset.OptionListId;
                        pTask.DateOffset.ResourceId = ValrariaTask.DateOffset.ResourceId;
                        pTask.DateOffset.FieldLabel = ValrariaTask.DateOffset.FieldLabel;
                        pTask.DateOffset.FieldName = ValrariaTask.DateOffset.FieldName;
                        pTask.DateOffset.Tag = ValrariaTask.DateOffset.Tag;
                        // DateOffsetUnit is returned separately from DateOffset, so the client
                        // sees each one's own Modifiable flag and limits.
                        pTask.DateOffsetUnit.Modifiable = ValrariaTask.DateOffsetUnit.Modifiable;
                        pTask.DateOffsetUnit.Value = ValrariaTask.DateOffsetUnit.Value;
                        pTask.DateOffsetUnit.MaximumValue = ValrariaTask.DateOffsetUnit.MaximumValue;
                        pTask.DateOffsetUnit.MinimumValue = ValrariaTask.DateOffsetUnit.MinimumValue;
                        pTask.DateOffsetUnit.Key = ValrariaTask.DateOffsetUnit.Key;
                        pTask.DateOffsetUnit.OptionListDefined = ValrariaTask.DateOffsetUnit.OptionListDefined;
                        pTask.DateOffsetUnit.OptionListExclusive = ValrariaTask.DateOffsetUnit.OptionListExclusive;
                        pTask.DateOffsetUnit.Mandatory = ValrariaTask.DateOffsetUnit.Mandatory;
                        pTask.DateOffsetUnit.OptionListId = ValrariaTask.DateOffsetUnit.OptionListId;
                        pTask.DateOffsetUnit.ResourceId = ValrariaTask.DateOffsetUnit.ResourceId;
                        pTask.DateOffsetUnit.FieldLabel = ValrariaTask.DateOffsetUnit.FieldLabel;
                        pTask.DateOffsetUnit.FieldName = ValrariaTask.DateOffsetUnit.FieldName;
                        pTask.DateOffsetUnit.Tag = ValrariaTask.DateOffsetUnit.Tag;
                        // LeadDateTime gets the same treatment as DateTime, including the shared
                        // static patterns and its own NullPossible flag.
                        pTask.LeadDateTime.Modifiable = ValrariaTask.LeadDateTime.Modifiable;
                        pTask.LeadDateTime.NullPossible = ValrariaTask.LeadDateTime.NullPossible;
                        pTask.LeadDateTime.TimeValue = ValrariaTask.LeadDateTime.TimeValue;
                        pTask.LeadDateTime.DateValue = ValrariaTask.LeadDateTime.DateValue;
                        pTask.LeadDateTime.Value = ValrariaTask.LeadDateTime.Value;
                        pTask.LeadDateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        pTask.LeadDateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        pTask.LeadDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        pTask.LeadDateTime.Key = ValrariaTask.LeadDateTime.Key;
                        pTask.LeadDateTime.OptionListDefined = ValrariaTask.LeadDateTime.OptionListDefined;
                        pTask.LeadDateTime.OptionListExclusive = ValrariaTask.LeadDateTime.OptionListExclusive;
                        pTask.LeadDateTime.Mandatory = ValrariaTask.LeadDateTime.Mandatory;
                        pTask.LeadDateTime.OptionListId = ValrariaTask.LeadDateTime.OptionListId;
                        pTask.LeadDateTime.ResourceId = ValrariaTask.LeadDateTime.ResourceId;
                        pTask.LeadDateTime.FieldLabel = ValrariaTask.LeadDateTime.FieldLabel;
                        pTask.LeadDateTime.FieldName = ValrariaTask.LeadDateTime.FieldName;
                        pTask.LeadDateTime.Tag = ValrariaTask.LeadDateTime.Tag;
                        // SnoozeEndDateTime is returned in full, so a client that sent only a Tag
                        // still gets the stored snooze end back.
                        pTask.SnoozeEndDateTime.Modifiable = ValrariaTask.SnoozeEndDateTime.Modifiable;
                        pTask.SnoozeEndDateTime.NullPossible = ValrariaTask.SnoozeEndDateTime.NullPossible;
                        pTask.SnoozeEndDateTime.TimeValue = ValrariaTask.SnoozeEndDateTime.TimeValue;
                        pTask.SnoozeEndDateTime.DateValue = ValrariaTask.SnoozeEndDateTime.DateValue;
                        pTask.SnoozeEndDateTime.Value = ValrariaTask.SnoozeEndDateTime.Value;
                        pTask.SnoozeEndDateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        pTask.SnoozeEndDateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        pTask.SnoozeEndDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        pTask.SnoozeEndDateTime.Key = ValrariaTask.SnoozeEndDateTime.Key;
                        pTask.SnoozeEndDateTime.OptionListDefined = ValrariaTask.SnoozeEndDateTime.OptionListDefined;
                        pTask.SnoozeEndDateTime.OptionListExclusive = ValrariaTask.SnoozeEndDateTime.OptionListExclusive;
                        pTask.SnoozeEndDateTime.Mandatory = ValrariaTask.SnoozeEndDateTime.Mandatory;
                        pTask.SnoozeEndDateTime.OptionListId = ValrariaTask.SnoozeEndDateTime.OptionListId;
                        pTask.SnoozeEndDateTime.ResourceId = ValrariaTask.SnoozeEndDateTime.ResourceId;
                        pTask.SnoozeEndDateTime.FieldLabel = ValrariaTask.SnoozeEndDateTime.FieldLabel;
                        pTask.SnoozeEndDateTime.FieldName = ValrariaTask.SnoozeEndDateTime.FieldName;
                        pTask.SnoozeEndDateTime.Tag = ValrariaTask.SnoozeEndDateTime.Tag;
                        // LeadMinutes comes back with its own range. That range can differ from
                        // what the client assumed when it sent the value.
                        pTask.LeadMinutes.Modifiable = ValrariaTask.LeadMinutes.Modifiable;
                        pTask.LeadMinutes.Value = ValrariaTask.LeadMinutes.Value;
                        pTask.LeadMinutes.MaximumValue = ValrariaTask.LeadMinutes.MaximumValue;
                        pTask.LeadMinutes.MinimumValue = ValrariaTask.LeadMinutes.MinimumValue;
                        pTask.LeadMinutes.Key = ValrariaTask.LeadMinutes.Key;
                        pTask.LeadMinutes.OptionListDefined = ValrariaTask.LeadMinutes.OptionListDefined;
                        pTask.LeadMinutes.OptionListExclusive = ValrariaTask.LeadMinutes.OptionListExclusive;
                        pTask.LeadMinutes.Mandatory = ValrariaTask.LeadMinutes.Mandatory;
                        pTask.LeadMinutes.OptionListId = ValrariaTask.LeadMinutes.OptionListId;
                        pTask.LeadMinutes.ResourceId = ValrariaTask.LeadMinutes.ResourceId;
                        pTask.LeadMinutes.FieldLabel = ValrariaTask.LeadMinutes.FieldLabel;
                        pTask.LeadMinutes.FieldName = ValrariaTask.LeadMinutes.FieldName;
                        pTask.LeadMinutes.Tag = ValrariaTask.LeadMinutes.Tag;
                        // Priority is a string-style field here. It is returned with character
                        // limits and key rules rather than a numeric range.
                        pTask.Priority.Modifiable = ValrariaTask.Priority.Modifiable;
                        pTask.Priority.MustBeUserOrGroupKey = ValrariaTask.Priority.MustBeUserOrGroupKey;
                        pTask.Priority.MustBeUserKey = ValrariaTask.Priority.MustBeUserKey;
                        pTask.Priority.MaximumCharacters = ValrariaTask.Priority.MaximumCharacters;
                        pTask.Priority.MinimumCharacters = ValrariaTask.Priority.MinimumCharacters;
                        pTask.Priority.Value = ValrariaTask.Priority.Value;
                        pTask.Priority.Key = ValrariaTask.Priority.Key;
                        pTask.Priority.OptionListDefined = ValrariaTask.Priority.OptionListDefined;
                        pTask.Priority.OptionListExclusive = ValrariaTask.Priority.OptionListExclusive;
                        pTask.Priority.Mandatory = ValrariaTask.Priority.Mandatory;
                        pTask.Priority.OptionListId = ValrariaTask.Priority.OptionListId;
                        pTask.Priority.ResourceId = ValrariaTask.Priority.ResourceId;
                        pTask.Priority.FieldLabel = ValrariaTask.Priority.FieldLabel;
                        pTask.Priority.FieldName = ValrariaTask.Priority.FieldName;
                        pTask.Priority.Tag = ValrariaTask.Priority.Tag;
                        // Completed is returned with MinimumValue and MaximumValue, which give the
                        // client the range the data layer reports for this field.
                        pTask.Completed.Modifiable = ValrariaTask.Completed.Modifiable;
                        pTask.Completed.Value = ValrariaTask.Completed.Value;
                        pTask.Completed.MaximumValue = ValrariaTask.Completed.MaximumValue;
                        pTask.Completed.MinimumValue = ValrariaTask.Completed.MinimumValue;
                        pTask.Completed.Key = ValrariaTask.Completed.Key;
                        pTask.Completed.OptionListDefined = ValrariaTask.Completed.OptionListDefined;
                        pTask.Completed.OptionListExclusive = ValrariaTask.Completed.OptionListExclusive;
                        pTask.Completed.Mandatory = ValrariaTask.Completed.Mandatory;
                        pTask.Completed.OptionListId = ValrariaTask.Completed.OptionListId;
                        pTask.Completed.ResourceId = ValrariaTask.Completed.ResourceId;
                        pTask.Completed.FieldLabel = ValrariaTask.Completed.FieldLabel;
                        pTask.Completed.FieldName = ValrariaTask.Completed.FieldName;
                        pTask.Completed.Tag = ValrariaTask.Completed.Tag;
                        // Alarm and IconType below are returned the same way as the other
                        // numeric-style fields.
                        pTask.Alarm.Modifiable = ValrariaTask.Alarm.Modifiable;
                        pTask.Alarm.Value = ValrariaTask.Alarm.Value;
                        pTask.Alarm.MaximumValue = ValrariaTask.Alarm.MaximumValue;
                        pTask.Alarm.MinimumValue = ValrariaTask.Alarm.MinimumValue;
                        pTask.Alarm.Key = ValrariaTask.Alarm.Key;
                        pTask.Alarm.OptionListDefined = ValrariaTask.Alarm.OptionListDefined;
                        pTask.Alarm.OptionListExclusive = ValrariaTask.Alarm.OptionListExclusive;
                        pTask.Alarm.Mandatory = ValrariaTask.Alarm.Mandatory;
                        pTask.Alarm.OptionListId = ValrariaTask.Alarm.OptionListId;
                        pTask.Alarm.ResourceId = ValrariaTask.Alarm.ResourceId;
                        pTask.Alarm.FieldLabel = ValrariaTask.Alarm.FieldLabel;
                        pTask.Alarm.FieldName = ValrariaTask.Alarm.FieldName;
                        pTask.Alarm.Tag = ValrariaTask.Alarm.Tag;
                        pTask.IconType.Modifiable = ValrariaTask.IconType.Modifiable;
                        pTask.IconType.Value = ValrariaTask.IconType.Value;
                        pTask.IconType.MaximumValue = ValrariaTask.IconType.MaximumValue;
                        pTask.IconType.MinimumValue = ValrariaTask.IconType.MinimumValue;
                        pTask.IconType.Key = ValrariaTask.IconType.Key;
                        pTask.IconType.OptionListDefined = ValrariaTask.IconType.OptionListDefined;
                        pTask.IconType.OptionListExclusive = ValrariaTask.IconType.OptionListExclusive;
                        pTask.IconType.Mandatory = ValrariaTask.IconType.Mandatory;
                        pTask.IconType.OptionListId = ValrariaTask.IconType.OptionListId;
                        pTask.IconType.ResourceId = ValrariaTask.IconType.ResourceId;
                        pTask.IconType.FieldLabel = ValrariaTask.IconType.FieldLabel;
                        pTask.IconType.FieldName = ValrariaTask.IconType.FieldName;
                        pTask.IconType.Tag = ValrariaTask.IconType.Tag;
                        // Text returns MaximumCharacters and MinimumCharacters. A client that
                        // cleared Text with an empty string can compare the empty length with
                        // MinimumCharacters here.
                        pTask.Text.Modifiable = ValrariaTask.Text.Modifiable;
                        pTask.Text.MustBeUserOrGroupKey = ValrariaTask.Text.MustBeUserOrGroupKey;
                        pTask.Text.MustBeUserKey = ValrariaTask.Text.MustBeUserKey;
                        pTask.Text.MaximumCharacters = ValrariaTask.Text.MaximumCharacters;
                        pTask.Text.MinimumCharacters = ValrariaTask.Text.MinimumCharacters;
                        pTask.Text.Value = ValrariaTask.Text.Value;
                        pTask.Text.Key = ValrariaTask.Text.Key;
                        pTask.Text.OptionListDefined = ValrariaTask.Text.OptionListDefined;
                        pTask.Text.OptionListExclusive = ValrariaTask.Text.OptionListExclusive;
                        pTask.Text.Mandatory = ValrariaTask.Text.Mandatory;
                        pTask.Text.OptionListId = ValrariaTask.Text.OptionListId;
                        pTask.Text.ResourceId = ValrariaTask.Text.ResourceId;
                        pTask.Text.FieldLabel = ValrariaTask.Text.FieldLabel;
                        pTask.Text.FieldName = ValrariaTask.Text.FieldName;
                        pTask.Text.Tag = ValrariaTask.Text.Tag;
                        // CreationDate is returned even though its copy-in ran only when it was
                        // modifiable, so the client always sees the stored creation date.
                        pTask.CreationDate.Modifiable = ValrariaTask.CreationDate.Modifiable;
                        pTask.CreationDate.NullPossible = ValrariaTask.CreationDate.NullPossible;
                        pTask.CreationDate.TimeValue = ValrariaTask.CreationDate.TimeValue;
                        pTask.CreationDate.DateValue = ValrariaTask.CreationDate.DateValue;
                        pTask.CreationDate.Value = ValrariaTask.CreationDate.Value;
                        pTask.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        pTask.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        pTask.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        pTask.CreationDate.Key = ValrariaTask.CreationDate.Key;
                        pTask.CreationDate.OptionListDefined = ValrariaTask.CreationDate.OptionListDefined;
                        pTask.CreationDate.OptionListExclusive = ValrariaTask.CreationDate.OptionListExclusive;
                        pTask.CreationDate.Mandatory = ValrariaTask.CreationDate.Mandatory;
                        pTask.CreationDate.OptionListId = ValrariaTask.CreationDate.OptionListId;
                        pTask.CreationDate.ResourceId = ValrariaTask.CreationDate.ResourceId;
                        pTask.CreationDate.FieldLabel = ValrariaTask.CreationDate.FieldLabel;
                        pTask.CreationDate.FieldName = ValrariaTask.CreationDate.FieldName;
                        pTask.CreationDate.Tag = ValrariaTask.CreationDate.Tag;
                        // Creator, Parent, ParentKey and ParentContactKey are returned as
                        // string-style fields. This includes values the caller sent as null, which
                        // were never copied in.
                        pTask.Creator.Modifiable = ValrariaTask.Creator.Modifiable;
                        pTask.Creator.MustBeUserOrGroupKey = ValrariaTask.Creator.MustBeUserOrGroupKey;
                        pTask.Creator.MustBeUserKey = ValrariaTask.Creator.MustBeUserKey;
                        pTask.Creator.MaximumCharacters = ValrariaTask.Creator.MaximumCharacters;
                        pTask.Creator.MinimumCharacters = ValrariaTask.Creator.MinimumCharacters;
                        pTask.Creator.Value = ValrariaTask.Creator.Value;
                        pTask.Creator.Key = ValrariaTask.Creator.Key;
                        pTask.Creator.OptionListDefined = ValrariaTask.Creator.OptionListDefined;
                        pTask.Creator.OptionListExclusive = ValrariaTask.Creator.OptionListExclusive;
                        pTask.Creator.Mandatory = ValrariaTask.Creator.Mandatory;
                        pTask.Creator.OptionListId = ValrariaTask.Creator.OptionListId;
                        pTask.Creator.ResourceId = ValrariaTask.Creator.ResourceId;
                        pTask.Creator.FieldLabel = ValrariaTask.Creator.FieldLabel;
                        pTask.Creator.FieldName = ValrariaTask.Creator.FieldName;
                        pTask.Creator.Tag = ValrariaTask.Creator.Tag;
                        // Parent is returned after Reassign with its key rules. A caller can see
                        // whether the data layer left the parent link as sent.
                        pTask.Parent.Modifiable = ValrariaTask.Parent.Modifiable;
                        pTask.Parent.MustBeUserOrGroupKey = ValrariaTask.Parent.MustBeUserOrGroupKey;
                        pTask.Parent.MustBeUserKey = ValrariaTask.Parent.MustBeUserKey;
                        pTask.Parent.MaximumCharacters = ValrariaTask.Parent.MaximumCharacters;
                        pTask.Parent.MinimumCharacters = ValrariaTask.Parent.MinimumCharacters;
                        pTask.Parent.Value = ValrariaTask.Parent.Value;
                        pTask.Parent.Key = ValrariaTask.Parent.Key;
                        pTask.Parent.OptionListDefined = ValrariaTask.Parent.OptionListDefined;
                        pTask.Parent.OptionListExclusive = ValrariaTask.Parent.OptionListExclusive;
                        pTask.Parent.Mandatory = ValrariaTask.Parent.Mandatory;
                        pTask.Parent.OptionListId = ValrariaTask.Parent.OptionListId;
                        pTask.Parent.ResourceId = ValrariaTask.Parent.ResourceId;
                        pTask.Parent.FieldLabel = ValrariaTask.Parent.FieldLabel;
                        pTask.Parent.FieldName = ValrariaTask.Parent.FieldName;
                        pTask.Parent.Tag = ValrariaTask.Parent.Tag;
                        // ParentKey is returned independently of Parent, mirroring the independent
                        // copy-in above.
                        pTask.ParentKey.Modifiable = ValrariaTask.ParentKey.Modifiable;
                        pTask.ParentKey.MustBeUserOrGroupKey = ValrariaTask.ParentKey.MustBeUserOrGroupKey;
                        pTask.ParentKey.MustBeUserKey = ValrariaTask.ParentKey.MustBeUserKey;
                        pTask.ParentKey.MaximumCharacters = ValrariaTask.ParentKey.MaximumCharacters;
                        pTask.ParentKey.MinimumCharacters = ValrariaTask.ParentKey.MinimumCharacters;
                        pTask.ParentKey.Value = ValrariaTask.ParentKey.Value;
                        pTask.ParentKey.Key = ValrariaTask.ParentKey.Key;
                        pTask.ParentKey.OptionListDefined = ValrariaTask.ParentKey.OptionListDefined;
                        pTask.ParentKey.OptionListExclusive = ValrariaTask.ParentKey.OptionListExclusive;
                        pTask.ParentKey.Mandatory = ValrariaTask.ParentKey.Mandatory;
                        pTask.ParentKey.OptionListId = ValrariaTask.ParentKey.OptionListId;
                        pTask.ParentKey.ResourceId = ValrariaTask.ParentKey.ResourceId;
                        pTask.ParentKey.FieldLabel = ValrariaTask.ParentKey.FieldLabel;
                        pTask.ParentKey.FieldName = ValrariaTask.ParentKey.FieldName;
                        pTask.ParentKey.Tag = ValrariaTask.ParentKey.Tag;
                        // ParentContactKey is the last string-style field returned.
                        pTask.ParentContactKey.Modifiable = ValrariaTask.ParentContactKey.Modifiable;
                        pTask.ParentContactKey.MustBeUserOrGroupKey = ValrariaTask.ParentContactKey.MustBeUserOrGroupKey;
                        pTask.ParentContactKey.MustBeUserKey = ValrariaTask.ParentContactKey.MustBeUserKey;
                        pTask.ParentContactKey.MaximumCharacters = ValrariaTask.ParentContactKey.MaximumCharacters;
                        pTask.ParentContactKey.MinimumCharacters = ValrariaTask.ParentContactKey.MinimumCharacters;
                        pTask.ParentContactKey.Value = ValrariaTask.ParentContactKey.Value;
                        pTask.ParentContactKey.Key = ValrariaTask.ParentContactKey.Key;
                        pTask.ParentContactKey.OptionListDefined = ValrariaTask.ParentContactKey.OptionListDefined;
                        pTask.ParentContactKey.OptionListExclusive = ValrariaTask.ParentContactKey.OptionListExclusive;
                        pTask.ParentContactKey.Mandatory = ValrariaTask.ParentContactKey.Mandatory;
                        pTask.ParentContactKey.OptionListId = ValrariaTask.ParentContactKey.OptionListId;
                        pTask.ParentContactKey.ResourceId = ValrariaTask.ParentContactKey.ResourceId;
                        pTask.ParentContactKey.FieldLabel = ValrariaTask.ParentContactKey.FieldLabel;
                        pTask.ParentContactKey.FieldName = ValrariaTask.ParentContactKey.FieldName;
                        pTask.ParentContactKey.Tag = ValrariaTask.ParentContactKey.Tag;
                        // PersonalActivity is the last field object returned. The lines after it
                        // return task-level members that are not field objects.
                        pTask.PersonalActivity.Modifiable = ValrariaTask.PersonalActivity.Modifiable;
                        pTask.PersonalActivity.Value = ValrariaTask.PersonalActivity.Value;
                        pTask.PersonalActivity.MaximumValue = ValrariaTask.PersonalActivity.MaximumValue;
                        pTask.PersonalActivity.MinimumValue = ValrariaTask.PersonalActivity.MinimumValue;
                        pTask.PersonalActivity.Key = ValrariaTask.PersonalActivity.Key;
                        pTask.PersonalActivity.OptionListDefined = ValrariaTask.PersonalActivity.OptionListDefined;
                        pTask.PersonalActivity.OptionListExclusive = ValrariaTask.PersonalActivity.OptionListExclusive;
                        pTask.PersonalActivity.Mandatory = ValrariaTask.PersonalActivity.Mandatory;
                        pTask.PersonalActivity.OptionListId = ValrariaTask.PersonalActivity.OptionListId;
                        pTask.PersonalActivity.ResourceId = ValrariaTask.PersonalActivity.ResourceId;
                        pTask.PersonalActivity.FieldLabel = ValrariaTask.PersonalActivity.FieldLabel;
                        pTask.PersonalActivity.FieldName = ValrariaTask.PersonalActivity.FieldName;
                        pTask.PersonalActivity.Tag = ValrariaTask.PersonalActivity.Tag;
                        // These flags were forced to the caller's values before Reassign. Here
                        // they are replaced with whatever the task holds afterwards, so the reply
                        // shows the data layer's final state.
                        pTask.IsModifiable = ValrariaTask.IsModifiable;
                        pTask.IsTemplated = ValrariaTask.IsTemplated;
                        pTask.IsCaseFollowUp = ValrariaTask.IsCaseFollowUp;
                        // IsScheduledActionPlanTask is returned but was never copied in. The
                        // caller's value has no effect, and the result always comes from the data
                        // layer.
                        pTask.IsScheduledActionPlanTask = ValrariaTask.IsScheduledActionPlanTask;
                        // The address book is returned without a null check. If the task holds
                        // none after Reassign, pTask.OwnerAddressBook becomes null even if the
                        // caller sent one.
                        pTask.OwnerAddressBook = ValrariaTask.OwnerAddressBook;
                        // Key is copied back last, so the caller gets the key of the record
                        // Reassign worked on. That key can be used in later calls.
                        pTask.Key = ValrariaTask.Key;

            }  // End try
            catch (MxException boom)
            {
                // Only MxException is turned into an error result. Anything else leaves this
                // method as an exception.
                bRetVal = false;

                // The ErrorMessage is created only on failure, so a non-null errMsg always goes
                // with a false return value.
                errMsg = new ErrorMessage();
                // ErrorDetail and ErrorMessage come straight from the data layer's exception and
                // are passed on unchanged.
                errMsg.Detail = boom.ErrorDetail;
                // The ErrorMessage property on the exception shares its name with the ErrorMessage
                // type used for errMsg. Its text goes into Message, while ErrorDetail goes into
                // Detail. After this the catch ends and the method returns false.
                errMsg.Message = boom.ErrorMessage; 

            }

            // There is only one return point. The result and errMsg are set above on both paths.
            return bRetVal;
        }
}
