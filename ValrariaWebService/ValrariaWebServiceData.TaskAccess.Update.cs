    using System;  
    using System.Web;  
    using System.Web.Services;  
    using System.Web.Services.Protocols;  
    using Valraria.Data;  

    public partial class ValrariaWebServiceData : System.Web.Services.WebService  
    {  
    #region Task  
    /// <summary>
    /// Web method that saves one task and hands the stored state back through the same ref
    /// parameter. It returns true with errMsg left null on success. When the data layer throws
    /// MxException it returns false, and errMsg then carries that exception's message and detail.
    /// Any other exception type is not caught here and propagates to the ASMX runtime.
    /// </summary>
    [WebMethod]
    // Saves changes to a Task.
    public bool TaskAccessUpdate(
        string sLoginString,
        ref Task pTask,
        out ErrorMessage errMsg)
    {
        // Success is assumed at the start and cleared only in the MxException handler, so any path
        // that finishes the try block reports true.
        bool bSuccess = true;
        // An out parameter must be assigned on every path. Setting it to null here means a
        // successful call always returns a null error object.
        errMsg = null;
        try
        {
            // The address book and the task access object are created inside the try block. An
            // MxException raised while opening them, for example over the login string, is
            // therefore reported through errMsg like a failed save.
            AddressBookMaster abm = GetAddressBookMaster();
            TaskAccess tasks = abm.CreateTaskAccess(sLoginString);
            // Field labels are not populated on this access object. FieldLabel values copied back
            // to the caller later come from task1 as the data layer leaves it after Update.
            tasks.PopulateFieldLabels = false;


            // Create a MxObjects object and copy the properties from the Web Service object.
            Valraria.Data.Task task1 = new Valraria.Data.Task();
            // The key is reset only when the caller sent a non-empty one. A null or empty key
            // leaves task1 with whatever key a new Task starts with, and the record Update then
            // acts on depends on that.
            if (pTask.Key != null && pTask.Key.Length > 0)
                task1.ResetKey(pTask.Key);
            // Each field is copied only when the fresh task reports it as modifiable. Fields the
            // data layer locks keep their new-object defaults, whatever the caller sent.
            if (task1.Timeless.Modifiable)
            {
                // Timeless, RecordId, DateOffset, DateOffsetUnit, LeadMinutes, Completed, Alarm,
                // IconType and PersonalActivity copy Value with no null check. A null Value from
                // the caller is passed straight through for these fields.
                task1.Timeless.Value = pTask.Timeless.Value;
                task1.Timeless.Tag = pTask.Timeless.Tag;
            }
            if (task1.RecordId.Modifiable)
            {
                task1.RecordId.Value = pTask.RecordId.Value;
                task1.RecordId.Tag = pTask.RecordId.Tag;
            }
            // For Owner and the other reference-like fields, Value is copied only when the caller
            // sent one, so null means leave the default. Tag is copied in every case, even when
            // Value was skipped.
            if (task1.Owner.Modifiable)
            {
                if (pTask.Owner.Value != null)
                    task1.Owner.Value = pTask.Owner.Value; 
                task1.Owner.Tag = pTask.Owner.Tag;
            }
            // Date-time fields accept three parts: TimeValue, DateValue and the combined Value.
            // Each part is assigned only when it is not null. Value is assigned last, so when the
            // caller fills in all three, the combined Value is the final write and can override
            // the separate date and time.
            if (task1.DateTime.Modifiable)
            {
                if (pTask.DateTime.TimeValue != null)
                    task1.DateTime.TimeValue = pTask.DateTime.TimeValue;
                if (pTask.DateTime.DateValue != null)
                    task1.DateTime.DateValue = pTask.DateTime.DateValue;
                // For example, a caller sending DateValue and TimeValue but a null Value gets the
                // date and time applied from the two separate parts. A caller sending only Value
                // gets that single assignment.
                if (pTask.DateTime.Value != null)
                    task1.DateTime.Value = pTask.DateTime.Value;
                task1.DateTime.Tag = pTask.DateTime.Tag;
            }
            if (task1.ScheduledTime.Modifiable)
            {
                if (pTask.ScheduledTime.Value != null)
                    task1.ScheduledTime.Value = pTask.ScheduledTime.Value; 
                task1.ScheduledTime.Tag = pTask.ScheduledTime.Tag;
            }
            if (task1.DateOffset.Modifiable)
            {
                task1.DateOffset.Value = pTask.DateOffset.Value;
                task1.DateOffset.Tag = pTask.DateOffset.Tag;
            }
            if (task1.DateOffsetUnit.Modifiable)
            {
                task1.DateOffsetUnit.Value = pTask.DateOffsetUnit.Value;
                task1.DateOffsetUnit.Tag = pTask.DateOffsetUnit.Tag;
            }
            // LeadDateTime follows the same time, date, then combined order as DateTime above.
            if (task1.LeadDateTime.Modifiable)
            {
                if (pTask.LeadDateTime.TimeValue != null)
                    task1.LeadDateTime.TimeValue = pTask.LeadDateTime.TimeValue;
                if (pTask.LeadDateTime.DateValue != null)
                    task1.LeadDateTime.DateValue = pTask.LeadDateTime.DateValue;
                if (pTask.LeadDateTime.Value != null)
                    task1.LeadDateTime.Value = pTask.LeadDateTime.Value;
                task1.LeadDateTime.Tag = pTask.LeadDateTime.Tag;
            }
            // SnoozeEndDateTime follows the same time, date, then combined order as DateTime
            // above.
            if (task1.SnoozeEndDateTime.Modifiable)
            {
                if (pTask.SnoozeEndDateTime.TimeValue != null)
                    task1.SnoozeEndDateTime.TimeValue = pTask.SnoozeEndDateTime.TimeValue;
                if (pTask.SnoozeEndDateTime.DateValue != null)
                    task1.SnoozeEndDateTime.DateValue = pTask.SnoozeEndDateTime.DateValue;
                if (pTask.SnoozeEndDateTime.Value != null)
                    task1.SnoozeEndDateTime.Value = pTask.SnoozeEndDateTime.Value;
                task1.SnoozeEndDateTime.Tag = pTask.SnoozeEndDateTime.Tag;
            }
            if (task1.LeadMinutes.Modifiable)
            {
                task1.LeadMinutes.Value = pTask.LeadMinutes.Value;
                task1.LeadMinutes.Tag = pTask.LeadMinutes.Tag;
            }
            if (task1.Priority.Modifiable)
            {
                if (pTask.Priority.Value != null)
                task1.Priority.Value = pTask.Priority.Value; 
                task1.Priority.Tag = pTask.Priority.Tag;
            }
            if (task1.Completed.Modifiable)
            {
                task1.Completed.Value = pTask.Completed.Value;
                task1.Completed.Tag = pTask.Completed.Tag;
            }
            if (task1.Alarm.Modifiable)
            {
                task1.Alarm.Value = pTask.Alarm.Value;
                task1.Alarm.Tag = pTask.Alarm.Tag;
            }
            if (task1.IconType.Modifiable)
            {
                task1.IconType.Value = pTask.IconType.Value;
                task1.IconType.Tag = pTask.IconType.Tag;
            }
            if (task1.Text.Modifiable)
            {
                if (pTask.Text.Value != null)
                    task1.Text.Value = pTask.Text.Value; 
                task1.Text.Tag = pTask.Text.Tag;
            }
            // CreationDate is copied only if the data layer reports it modifiable on a new Task.
            // Otherwise the caller's creation date is ignored.
            if (task1.CreationDate.Modifiable)
            {
                if (pTask.CreationDate.TimeValue != null)
                    task1.CreationDate.TimeValue = pTask.CreationDate.TimeValue;
                if (pTask.CreationDate.DateValue != null)
                    task1.CreationDate.DateValue = pTask.CreationDate.DateValue;
                if (pTask.CreationDate.Value != null)
                    task1.CreationDate.Value = pTask.CreationDate.Value;
                task1.CreationDate.Tag = pTask.CreationDate.Tag;
            }
            if (task1.Creator.Modifiable)
            {
                if (pTask.Creator.Value != null)
                    task1.Creator.Value = pTask.Creator.Value; 
                task1.Creator.Tag = pTask.Creator.Tag;
            }
            if (task1.Parent.Modifiable)
            {
                if (pTask.Parent.Value != null)
                    task1.Parent.Value = pTask.Parent.Value; 
                task1.Parent.Tag = pTask.Parent.Tag;
            }
            if (task1.ParentKey.Modifiable)
            {
                if (pTask.ParentKey.Value != null)
                    task1.ParentKey.Value = pTask.ParentKey.Value; 
                task1.ParentKey.Tag = pTask.ParentKey.Tag;
            }
            if (task1.ParentContactKey.Modifiable)
            {
                if (pTask.ParentContactKey.Value != null)
                    task1.ParentContactKey.Value = pTask.ParentContactKey.Value; 
                task1.ParentContactKey.Tag = pTask.ParentContactKey.Tag;
            }
            if (task1.PersonalActivity.Modifiable)
            {
                task1.PersonalActivity.Value = pTask.PersonalActivity.Value;
                task1.PersonalActivity.Tag = pTask.PersonalActivity.Tag;
            }
            // These task-level flags are copied on every call with no Modifiable check, unlike the
            // per-field values above.
            task1.IsModifiable = pTask.IsModifiable;
            task1.IsTemplated = pTask.IsTemplated;
            task1.IsCaseFollowUp = pTask.IsCaseFollowUp;
            // OwnerAddressBook is replaced only when the caller supplied one. A null leaves the
            // default of the new Task.
            if (pTask.OwnerAddressBook != null)
                task1.OwnerAddressBook = pTask.OwnerAddressBook;

            // Call the Valraria data component and handle any problems.
            tasks.Update(task1);

                    // Copy properties of the Data Component's object to the  
            // properties of the Web Service's object that are never  
            // modified in the client.  
            pTask.Timeless.Value = task1.Timeless.Value;
            // The write-back runs only after Update returns without throwing, so on failure pTask
            // keeps exactly what the caller sent. Field metadata such as Key, option list
            // settings, Mandatory, ResourceId, Modifiable, FieldLabel and FieldName is always
            // taken from task1. This overwrites anything the caller placed in those members.
            pTask.Timeless.Key = task1.Timeless.Key;
            pTask.Timeless.OptionListDefined = task1.Timeless.OptionListDefined;
            pTask.Timeless.OptionListExclusive = task1.Timeless.OptionListExclusive;
            pTask.Timeless.Mandatory = task1.Timeless.Mandatory;
            pTask.Timeless.OptionListId = task1.Timeless.OptionListId;
            pTask.Timeless.ResourceId = task1.Timeless.ResourceId;
            pTask.Timeless.Modifiable = task1.Timeless.Modifiable;
            pTask.Timeless.FieldLabel = task1.Timeless.FieldLabel;
            pTask.Timeless.FieldName = task1.Timeless.FieldName;
            pTask.Timeless.Tag = task1.Timeless.Tag;
            pTask.RecordId.Value = task1.RecordId.Value;
            // Numeric fields return MaximumValue and MinimumValue as the data layer reports them,
            // not as the caller sent them.
            pTask.RecordId.MaximumValue = task1.RecordId.MaximumValue;
            pTask.RecordId.MinimumValue = task1.RecordId.MinimumValue;
            pTask.RecordId.Key = task1.RecordId.Key;
            pTask.RecordId.OptionListDefined = task1.RecordId.OptionListDefined;
            pTask.RecordId.OptionListExclusive = task1.RecordId.OptionListExclusive;
            pTask.RecordId.Mandatory = task1.RecordId.Mandatory;
            pTask.RecordId.OptionListId = task1.RecordId.OptionListId;
            pTask.RecordId.ResourceId = task1.RecordId.ResourceId;
            pTask.RecordId.Modifiable = task1.RecordId.Modifiable;
            pTask.RecordId.FieldLabel = task1.RecordId.FieldLabel;
            pTask.RecordId.FieldName = task1.RecordId.FieldName;
            pTask.RecordId.Tag = task1.RecordId.Tag;
            // Fields with character limits also return MustBeUserOrGroupKey, MustBeUserKey,
            // MaximumCharacters and MinimumCharacters. The caller can use these to validate later
            // edits.
            pTask.Owner.MustBeUserOrGroupKey = task1.Owner.MustBeUserOrGroupKey;
            pTask.Owner.MustBeUserKey = task1.Owner.MustBeUserKey;
            pTask.Owner.MaximumCharacters = task1.Owner.MaximumCharacters;
            pTask.Owner.MinimumCharacters = task1.Owner.MinimumCharacters;
            pTask.Owner.Value = task1.Owner.Value;
            pTask.Owner.Key = task1.Owner.Key;
            pTask.Owner.OptionListDefined = task1.Owner.OptionListDefined;
            pTask.Owner.OptionListExclusive = task1.Owner.OptionListExclusive;
            pTask.Owner.Mandatory = task1.Owner.Mandatory;
            pTask.Owner.OptionListId = task1.Owner.OptionListId;
            pTask.Owner.ResourceId = task1.Owner.ResourceId;
            pTask.Owner.Modifiable = task1.Owner.Modifiable;
            pTask.Owner.FieldLabel = task1.Owner.FieldLabel;
            pTask.Owner.FieldName = task1.Owner.FieldName;
            pTask.Owner.Tag = task1.Owner.Tag;
            // In the date-time write-back, Value is assigned last. This mirrors the input order,
            // so on the returned object the combined value is the final write.
            pTask.DateTime.Modifiable = task1.DateTime.Modifiable;
            pTask.DateTime.NullPossible = task1.DateTime.NullPossible;
            pTask.DateTime.TimeValue = task1.DateTime.TimeValue;
            pTask.DateTime.DateValue = task1.DateTime.DateValue;
            pTask.DateTime.Value = task1.DateTime.Value;
            // The three patterns come from static members of MxDateTime rather than from task1.
            // They are the same for every date-time field in the reply.
            pTask.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pTask.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pTask.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pTask.DateTime.Key = task1.DateTime.Key;
            pTask.DateTime.OptionListDefined = task1.DateTime.OptionListDefined;
            pTask.DateTime.OptionListExclusive = task1.DateTime.OptionListExclusive;
            pTask.DateTime.Mandatory = task1.DateTime.Mandatory;
            pTask.DateTime.OptionListId = task1.DateTime.OptionListId;
            pTask.DateTime.ResourceId = task1.DateTime.ResourceId;
            pTask.DateTime.FieldLabel = task1.DateTime.FieldLabel;
            pTask.DateTime.FieldName = task1.DateTime.FieldName;
            pTask.DateTime.Tag = task1.DateTime.Tag;
            pTask.ScheduledTime.MustBeUserOrGroupKey = task1.ScheduledTime.MustBeUserOrGroupKey;
            pTask.ScheduledTime.MustBeUserKey = task1.ScheduledTime.MustBeUserKey;
            pTask.ScheduledTime.MaximumCharacters = task1.ScheduledTime.MaximumCharacters;
            pTask.ScheduledTime.MinimumCharacters = task1.ScheduledTime.MinimumCharacters;
            pTask.ScheduledTime.Value = task1.ScheduledTime.Value;
            pTask.ScheduledTime.Key = task1.ScheduledTime.Key;
            pTask.ScheduledTime.OptionListDefined = task1.ScheduledTime.OptionListDefined;
            pTask.ScheduledTime.OptionListExclusive = task1.ScheduledTime.OptionListExclusive;
            pTask.ScheduledTime.Mandatory = task1.ScheduledTime.Mandatory;
            pTask.ScheduledTime.OptionListId = task1.ScheduledTime.OptionListId;
            pTask.ScheduledTime.ResourceId = task1.ScheduledTime.ResourceId;
            pTask.ScheduledTime.Modifiable = task1.ScheduledTime.Modifiable;
            pTask.ScheduledTime.FieldLabel = task1.ScheduledTime.FieldLabel;
            pTask.ScheduledTime.FieldName = task1.ScheduledTime.FieldName;
            pTask.ScheduledTime.Tag = task1.ScheduledTime.Tag;
            pTask.DateOffset.Value = task1.DateOffset.Value;
            pTask.DateOffset.MaximumValue = task1.DateOffset.MaximumValue;
            pTask.DateOffset.MinimumValue = task1.DateOffset.MinimumValue;
            pTask.DateOffset.Key = task1.DateOffset.Key;
            pTask.DateOffset.OptionListDefined = task1.DateOffset.OptionListDefined;
            pTask.DateOffset.OptionListExclusive = task1.DateOffset.OptionListExclusive;
            pTask.DateOffset.Mandatory = task1.DateOffset.Mandatory;
            pTask.DateOffset.OptionListId = task1.DateOffset.OptionListId;
            pTask.DateOffset.ResourceId = task1.DateOffset.ResourceId;
            pTask.DateOffset.Modifiable = task1.DateOffset.Modifiable;
            pTask.DateOffset.FieldLabel = task1.DateOffset.FieldLabel;
            pTask.DateOffset.FieldName = task1.DateOffset.FieldName;
            pTask.DateOffset.Tag = task1.DateOffset.Tag;
            pTask.DateOffsetUnit.Value = task1.DateOffsetUnit.Value;
            pTask.DateOffsetUnit.MaximumValue = task1.DateOffsetUnit.MaximumValue;
            pTask.DateOffsetUnit.MinimumValue = task1.DateOffsetUnit.MinimumValue;
            pTask.DateOffsetUnit.Key = task1.DateOffsetUnit.Key;
            pTask.DateOffsetUnit.OptionListDefined = task1.DateOffsetUnit.OptionListDefined;
            pTask.DateOffsetUnit.OptionListExclusive = task1.DateOffsetUnit.OptionListExclusive;
            pTask.DateOffsetUnit.Mandatory = task1.DateOffsetUnit.Mandatory;
            pTask.DateOffsetUnit.OptionListId = task1.DateOffsetUnit.OptionListId;
            pTask.DateOffsetUnit.ResourceId = task1.DateOffsetUnit.ResourceId;
            pTask.DateOffsetUnit.Modifiable = task1.DateOffsetUnit.Modifiable;
            pTask.DateOffsetUnit.FieldLabel = task1.DateOffsetUnit.FieldLabel;
            pTask.DateOffsetUnit.FieldName = task1.DateOffsetUnit.FieldName;
            pTask.DateOffsetUnit.Tag = task1.DateOffsetUnit.Tag;
            pTask.LeadDateTime.Modifiable = task1.LeadDateTime.Modifiable;
            pTask.LeadDateTime.NullPossible = task1.LeadDateTime.NullPossible;
            pTask.LeadDateTime.TimeValue = task1.LeadDateTime.TimeValue;
            pTask.LeadDateTime.DateValue = task1.LeadDateTime.DateValue;
            pTask.LeadDateTime.Value = task1.LeadDateTime.Value;
            // LeadDateTime returns the same shared patterns.
            pTask.LeadDateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pTask.LeadDateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pTask.LeadDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pTask.LeadDateTime.Key = task1.LeadDateTime.Key;
            pTask.LeadDateTime.OptionListDefined = task1.LeadDateTime.OptionListDefined;
            pTask.LeadDateTime.OptionListExclusive = task1.LeadDateTime.OptionListExclusive;
            pTask.LeadDateTime.Mandatory = task1.LeadDateTime.Mandatory;
            pTask.LeadDateTime.OptionListId = task1.LeadDateTime.OptionListId;
            pTask.LeadDateTime.ResourceId = task1.LeadDateTime.ResourceId;
            pTask.LeadDateTime.FieldLabel = task1.LeadDateTime.FieldLabel;
            pTask.LeadDateTime.FieldName = task1.LeadDateTime.FieldName;
            pTask.LeadDateTime.Tag = task1.LeadDateTime.Tag;
            pTask.SnoozeEndDateTime.Modifiable = task1.SnoozeEndDateTime.Modifiable;
            pTask.SnoozeEndDateTime.NullPossible = task1.SnoozeEndDateTime.NullPossible;
            pTask.SnoozeEndDateTime.TimeValue = task1.SnoozeEndDateTime.TimeValue;
            pTask.SnoozeEndDateTime.DateValue = task1.SnoozeEndDateTime.DateValue;
            pTask.SnoozeEndDateTime.Value = task1.SnoozeEndDateTime.Value;
            // SnoozeEndDateTime returns the same shared patterns.
            pTask.SnoozeEndDateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pTask.SnoozeEndDateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pTask.SnoozeEndDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pTask.SnoozeEndDateTime.Key = task1.SnoozeEndDateTime.Key;
            pTask.SnoozeEndDateTime.OptionListDefined = task1.SnoozeEndDateTime.OptionListDefined;
            pTask.SnoozeEndDateTime.OptionListExclusive = task1.SnoozeEndDateTime.OptionListExclusive;
            pTask.SnoozeEndDateTime.Mandatory = task1.SnoozeEndDateTime.Mandatory;
            pTask.SnoozeEndDateTime.OptionListId = task1.SnoozeEndDateTime.OptionListId;
            pTask.SnoozeEndDateTime.ResourceId = task1.SnoozeEndDateTime.ResourceId;
            pTask.SnoozeEndDateTime.FieldLabel = task1.SnoozeEndDateTime.FieldLabel;
            pTask.SnoozeEndDateTime.FieldName = task1.SnoozeEndDateTime.FieldName;
            pTask.SnoozeEndDateTime.Tag = task1.SnoozeEndDateTime.Tag;
            pTask.LeadMinutes.Value = task1.LeadMinutes.Value;
            pTask.LeadMinutes.MaximumValue = task1.LeadMinutes.MaximumValue;
            pTask.LeadMinutes.MinimumValue = task1.LeadMinutes.MinimumValue;
            pTask.LeadMinutes.Key = task1.LeadMinutes.Key;
            pTask.LeadMinutes.OptionListDefined = task1.LeadMinutes.OptionListDefined;
            pTask.LeadMinutes.OptionListExclusive = task1.LeadMinutes.OptionListExclusive;
            pTask.LeadMinutes.Mandatory = task1.LeadMinutes.Mandatory;
            pTask.LeadMinutes.OptionListId = task1.LeadMinutes.OptionListId;
            pTask.LeadMinutes.ResourceId = task1.LeadMinutes.ResourceId;
            pTask.LeadMinutes.Modifiable = task1.LeadMinutes.Modifiable;
            pTask.LeadMinutes.FieldLabel = task1.LeadMinutes.FieldLabel;
            pTask.LeadMinutes.FieldName = task1.LeadMinutes.FieldName;
            pTask.LeadMinutes.Tag = task1.LeadMinutes.Tag;
            pTask.Priority.MustBeUserOrGroupKey = task1.Priority.MustBeUserOrGroupKey;
            pTask.Priority.MustBeUserKey = task1.Priority.MustBeUserKey;
            pTask.Priority.MaximumCharacters = task1.Priority.MaximumCharacters;
            pTask.Priority.MinimumCharacters = task1.Priority.MinimumCharacters;
            pTask.Priority.Value = task1.Priority.Value;
            pTask.Priority.Key = task1.Priority.Key;
            pTask.Priority.OptionListDefined = task1.Priority.OptionListDefined;
            pTask.Priority.OptionListExclusive = task1.Priority.OptionListExclusive;
            pTask.Priority.Mandatory = task1.Priority.Mandatory;
            pTask.Priority.OptionListId = task1.Priority.OptionListId;
            pTask.Priority.ResourceId = task1.Priority.ResourceId;
            pTask.Priority.Modifiable = task1.Priority.Modifiable;
            pTask.Priority.FieldLabel = task1.Priority.FieldLabel;
            pTask.Priority.FieldName = task1.Priority.FieldName;
            pTask.Priority.Tag = task1.Priority.Tag;
            pTask.Completed.Value = task1.Completed.Value;
            pTask.Completed.MaximumValue = task1.Completed.MaximumValue;
            pTask.Completed.MinimumValue = task1.Completed.MinimumValue;
            pTask.Completed.Key = task1.Completed.Key;
            pTask.Completed.OptionListDefined = task1.Completed.OptionListDefined;
            pTask.Completed.OptionListExclusive = task1.Completed.OptionListExclusive;
            pTask.Completed.Mandatory = task1.Completed.Mandatory;
            pTask.Completed.OptionListId = task1.Completed.OptionListId;
            pTask.Completed.ResourceId = task1.Completed.ResourceId;
            pTask.Completed.Modifiable = task1.Completed.Modifiable;
            pTask.Completed.FieldLabel = task1.Completed.FieldLabel;
            pTask.Completed.FieldName = task1.Completed.FieldName;
            pTask.Completed.Tag = task1.Completed.Tag;
            pTask.Alarm.Value = task1.Alarm.Value;
            pTask.Alarm.MaximumValue = task1.Alarm.MaximumValue;
            pTask.Alarm.MinimumValue = task1.Alarm.MinimumValue;
            pTask.Alarm.Key = task1.Alarm.Key;
            pTask.Alarm.OptionListDefined = task1.Alarm.OptionListDefined;
            pTask.Alarm.OptionListExclusive = task1.Alarm.OptionListExclusive;
            pTask.Alarm.Mandatory = task1.Alarm.Mandatory;
            pTask.Alarm.OptionListId = task1.Alarm.OptionListId;
            pTask.Alarm.ResourceId = task1.Alarm.ResourceId;
            pTask.Alarm.Modifiable = task1.Alarm.Modifiable;
            pTask.Alarm.FieldLabel = task1.Alarm.FieldLabel;
            pTask.Alarm.FieldName = task1.Alarm.FieldName;
            pTask.Alarm.Tag = task1.Alarm.Tag;
            pTask.IconType.Value = task1.IconType.Value;
            pTask.IconType.MaximumValue = task1.IconType.MaximumValue;
            pTask.IconType.MinimumValue = task1.IconType.MinimumValue;
            pTask.IconType.Key = task1.IconType.Key;
            pTask.IconType.OptionListDefined = task1.IconType.OptionListDefined;
            pTask.IconType.OptionListExclusive = task1.IconType.OptionListExclusive;
            pTask.IconType.Mandatory = task1.IconType.Mandatory;
            pTask.IconType.OptionListId = task1.IconType.OptionListId;
            pTask.IconType.ResourceId = task1.IconType.ResourceId;
            pTask.IconType.Modifiable = task1.IconType.Modifiable;
            pTask.IconType.FieldLabel = task1.IconType.FieldLabel;
            pTask.IconType.FieldName = task1.IconType.FieldName;
            pTask.IconType.Tag = task1.IconType.Tag;
            pTask.Text.MustBeUserOrGroupKey = task1.Text.MustBeUserOrGroupKey;
            pTask.Text.MustBeUserKey = task1.Text.MustBeUserKey;
            pTask.Text.MaximumCharacters = task1.Text.MaximumCharacters;
            pTask.Text.MinimumCharacters = task1.Text.MinimumCharacters;
            pTask.Text.Value = task1.Text.Value;
            pTask.Text.Key = task1.Text.Key;
            pTask.Text.OptionListDefined = task1.Text.OptionListDefined;
            pTask.Text.OptionListExclusive = task1.Text.OptionListExclusive;
            pTask.Text.Mandatory = task1.Text.Mandatory;
            pTask.Text.OptionListId = task1.Text.OptionListId;
            pTask.Text.ResourceId = task1.Text.ResourceId;
            pTask.Text.Modifiable = task1.Text.Modifiable;
            pTask.Text.FieldLabel = task1.Text.FieldLabel;
            pTask.Text.FieldName = task1.Text.FieldName;
            pTask.Text.Tag = task1.Text.Tag;
            pTask.CreationDate.Modifiable = task1.CreationDate.Modifiable;
            pTask.CreationDate.NullPossible = task1.CreationDate.NullPossible;
            pTask.CreationDate.TimeValue = task1.CreationDate.TimeValue;
            pTask.CreationDate.DateValue = task1.CreationDate.DateValue;
            pTask.CreationDate.Value = task1.CreationDate.Value;
            // CreationDate returns the same shared patterns.
            pTask.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pTask.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pTask.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pTask.CreationDate.Key = task1.CreationDate.Key;
            pTask.CreationDate.OptionListDefined = task1.CreationDate.OptionListDefined;
            pTask.CreationDate.OptionListExclusive = task1.CreationDate.OptionListExclusive;
            pTask.CreationDate.Mandatory = task1.CreationDate.Mandatory;
            pTask.CreationDate.OptionListId = task1.CreationDate.OptionListId;
            pTask.CreationDate.ResourceId = task1.CreationDate.ResourceId;
            pTask.CreationDate.FieldLabel = task1.CreationDate.FieldLabel;
            pTask.CreationDate.FieldName = task1.CreationDate.FieldName;
            pTask.CreationDate.Tag = task1.CreationDate.Tag;
            pTask.Creator.MustBeUserOrGroupKey = task1.Creator.MustBeUserOrGroupKey;
            pTask.Creator.MustBeUserKey = task1.Creator.MustBeUserKey;
            pTask.Creator.MaximumCharacters = task1.Creator.MaximumCharacters;
            pTask.Creator.MinimumCharacters = task1.Creator.MinimumCharacters;
            pTask.Creator.Value = task1.Creator.Value;
            pTask.Creator.Key = task1.Creator.Key;
            pTask.Creator.OptionListDefined = task1.Creator.OptionListDefined;
            pTask.Creator.OptionListExclusive = task1.Creator.OptionListExclusive;
            pTask.Creator.Mandatory = task1.Creator.Mandatory;
            pTask.Creator.OptionListId = task1.Creator.OptionListId;
            pTask.Creator.ResourceId = task1.Creator.ResourceId;
            pTask.Creator.Modifiable = task1.Creator.Modifiable;
            pTask.Creator.FieldLabel = task1.Creator.FieldLabel;
            pTask.Creator.FieldName = task1.Creator.FieldName;
            pTask.Creator.Tag = task1.Creator.Tag;
            pTask.Parent.MustBeUserOrGroupKey = task1.Parent.MustBeUserOrGroupKey;
            pTask.Parent.MustBeUserKey = task1.Parent.MustBeUserKey;
            pTask.Parent.MaximumCharacters = task1.Parent.MaximumCharacters;
            pTask.Parent.MinimumCharacters = task1.Parent.MinimumCharacters;
            pTask.Parent.Value = task1.Parent.Value;
            pTask.Parent.Key = task1.Parent.Key;
            pTask.Parent.OptionListDefined = task1.Parent.OptionListDefined;
            pTask.Parent.OptionListExclusive = task1.Parent.OptionListExclusive;
            pTask.Parent.Mandatory = task1.Parent.Mandatory;
            pTask.Parent.OptionListId = task1.Parent.OptionListId;
            pTask.Parent.ResourceId = task1.Parent.ResourceId;
            pTask.Parent.Modifiable = task1.Parent.Modifiable;
            pTask.Parent.FieldLabel = task1.Parent.FieldLabel;
            pTask.Parent.FieldName = task1.Parent.FieldName;
            pTask.Parent.Tag = task1.Parent.Tag;
            pTask.ParentKey.MustBeUserOrGroupKey = task1.ParentKey.MustBeUserOrGroupKey;
            pTask.ParentKey.MustBeUserKey = task1.ParentKey.MustBeUserKey;
            pTask.ParentKey.MaximumCharacters = task1.ParentKey.MaximumCharacters;
            pTask.ParentKey.MinimumCharacters = task1.ParentKey.MinimumCharacters;
            pTask.ParentKey.Value = task1.ParentKey.Value;
            pTask.ParentKey.Key = task1.ParentKey.Key;
            pTask.ParentKey.OptionListDefined = task1.ParentKey.OptionListDefined;
            pTask.ParentKey.OptionListExclusive = task1.ParentKey.OptionListExclusive;
            pTask.ParentKey.Mandatory = task1.ParentKey.Mandatory;
            pTask.ParentKey.OptionListId = task1.ParentKey.OptionListId;
            pTask.ParentKey.ResourceId = task1.ParentKey.ResourceId;
            pTask.ParentKey.Modifiable = task1.ParentKey.Modifiable;
            pTask.ParentKey.FieldLabel = task1.ParentKey.FieldLabel;
            pTask.ParentKey.FieldName = task1.ParentKey.FieldName;
            pTask.ParentKey.Tag = task1.ParentKey.Tag;
            pTask.ParentContactKey.MustBeUserOrGroupKey = task1.ParentContactKey.MustBeUserOrGroupKey;
            pTask.ParentContactKey.MustBeUserKey = task1.ParentContactKey.MustBeUserKey;
            pTask.ParentContactKey.MaximumCharacters = task1.ParentContactKey.MaximumCharacters;
            pTask.ParentContactKey.MinimumCharacters = task1.ParentContactKey.MinimumCharacters;
            pTask.ParentContactKey.Value = task1.ParentContactKey.Value;
            pTask.ParentContactKey.Key = task1.ParentContactKey.Key;
            pTask.ParentContactKey.OptionListDefined = task1.ParentContactKey.OptionListDefined;
            pTask.ParentContactKey.OptionListExclusive = task1.ParentContactKey.OptionListExclusive;
            pTask.ParentContactKey.Mandatory = task1.ParentContactKey.Mandatory;
            pTask.ParentContactKey.OptionListId = task1.ParentContactKey.OptionListId;
            pTask.ParentContactKey.ResourceId = task1.ParentContactKey.ResourceId;
            pTask.ParentContactKey.Modifiable = task1.ParentContactKey.Modifiable;
            pTask.ParentContactKey.FieldLabel = task1.ParentContactKey.FieldLabel;
            pTask.ParentContactKey.FieldName = task1.ParentContactKey.FieldName;
            pTask.ParentContactKey.Tag = task1.ParentContactKey.Tag;
            pTask.PersonalActivity.Value = task1.PersonalActivity.Value;
            pTask.PersonalActivity.MaximumValue = task1.PersonalActivity.MaximumValue;
            pTask.PersonalActivity.MinimumValue = task1.PersonalActivity.MinimumValue;
            pTask.PersonalActivity.Key = task1.PersonalActivity.Key;
            pTask.PersonalActivity.OptionListDefined = task1.PersonalActivity.OptionListDefined;
            pTask.PersonalActivity.OptionListExclusive = task1.PersonalActivity.OptionListExclusive;
            pTask.PersonalActivity.Mandatory = task1.PersonalActivity.Mandatory;
            pTask.PersonalActivity.OptionListId = task1.PersonalActivity.OptionListId;
            pTask.PersonalActivity.ResourceId = task1.PersonalActivity.ResourceId;
            pTask.PersonalActivity.Modifiable = task1.PersonalActivity.Modifiable;
            pTask.PersonalActivity.FieldLabel = task1.PersonalActivity.FieldLabel;
            pTask.PersonalActivity.FieldName = task1.PersonalActivity.FieldName;
            pTask.PersonalActivity.Tag = task1.PersonalActivity.Tag;
            pTask.IsModifiable = task1.IsModifiable;
            pTask.IsTemplated = task1.IsTemplated;
            pTask.IsCaseFollowUp = task1.IsCaseFollowUp;
            // IsScheduledActionPlanTask is only returned, never read from the caller. The stored
            // task decides its value.
            pTask.IsScheduledActionPlanTask = task1.IsScheduledActionPlanTask;
            // OwnerAddressBook is assigned unconditionally here, so the caller can receive null
            // even after sending a value, if task1 holds null.
            pTask.OwnerAddressBook = task1.OwnerAddressBook;
            // The task key is written last. A caller that sent no key receives the key held by
            // task1 after Update, and can use it for later updates of the same record.
            pTask.Key = task1.Key;
        }
        catch (MxException e)
        {
            // Only MxException is mapped to a false result. The partially updated pTask is not
            // rolled back, but the write-back never started, so pTask still holds the caller's
            // input.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // True means Update and the full write-back both completed. False means errMsg is non-null
        // and holds the exception's message and detail.
        return bSuccess;
    }
    #endregion  
    }  
