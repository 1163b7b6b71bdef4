    /*
     * Saves a caller's Task through the Valraria data layer and hands the saved state back in the
     * same ref parameter. The method opens a TaskAccess from the login string and builds a fresh
     * data-layer Task. It copies the caller's values into each field that the fresh Task reports
     * as modifiable, then passes it to Update. After Update returns, each field's value and
     * metadata are copied from the data-layer Task back onto the caller's Task, ending with the
     * task key. A MxException raised inside the try block becomes a false result with an
     * ErrorMessage; on success errMsg is null.
     */
    using System;  
    using System.Web;  
    using System.Web.Services;  
    using System.Web.Services.Protocols;  
    using Valraria.Data;  

    public partial class ValrariaWebServiceData : System.Web.Services.WebService  
    {  
    #region Task  
    /// <summary>
    /// The return value is true unless a MxException is caught, and errMsg is filled only in that
    /// case. Only MxException is caught, so an exception of any other type raised anywhere in the
    /// body leaves the method without a result or an ErrorMessage. pTask is passed by ref so the
    /// caller's own object is replaced field by field with what the data layer holds after Update,
    /// including fields the caller never set.
    /// </summary>
    [WebMethod]
    // Saves changes to a Task.
    public bool TaskAccessUpdate(
        string sLoginString,
        ref Task pTask,
        out ErrorMessage errMsg)
    {
        // The result starts as true and only the catch block sets it to false, so reaching the end
        // of the try block is what makes the call succeed.
        bool bSuccess = true;
        // An out parameter must be assigned on every path, and null is the value a successful call
        // returns; the catch block is the only place an ErrorMessage is created.
        errMsg = null;
        // GetAddressBookMaster, CreateTaskAccess and Update all run inside the try, so a
        // MxException from opening the access object is reported through errMsg in the same way as
        // a failure to save.
        try
        {
            // A new TaskAccess is created for each call from the login string the caller passes,
            // and no access object is kept between calls.
            AddressBookMaster abm = GetAddressBookMaster();
            TaskAccess tasks = abm.CreateTaskAccess(sLoginString);
            // Field labels are not populated on this access object. FieldLabel values copied back
            // to the caller later come from dataTask as the data layer leaves it after Update.
            tasks.PopulateFieldLabels = false;


            // Create a MxObjects object and copy the properties from the Web Service object.
            Valraria.Data.Task dataTask = new Valraria.Data.Task();
            // The key is reset only when the caller sent a non-empty one. A null or empty key
            // leaves dataTask with whatever key a new Task starts with, and the record Update then
            // acts on depends on that.
            if (pTask.Key != null && pTask.Key.Length > 0)
                dataTask.ResetKey(pTask.Key);
            // Each copy-in block tests Modifiable on dataTask, the freshly built data-layer Task,
            // and never reads pTask's own Modifiable flags. A field that the new Task marks as not
            // modifiable keeps whatever dataTask already holds, and the caller's value and Tag for
            // that field are dropped without any error.
            if (dataTask.Timeless.Modifiable)
            {
                // Timeless has no null check, unlike the text-style fields below, so the caller's
                // value is taken exactly as sent.
                dataTask.Timeless.Value = pTask.Timeless.Value;
                // The Tag is copied whenever the field is modifiable, including when the caller's
                // Tag is null.
                dataTask.Timeless.Tag = pTask.Timeless.Tag;
            }
            // RecordId follows the same unguarded pattern as Timeless, so the caller's RecordId
            // value replaces dataTask's whenever the field is modifiable.
            if (dataTask.RecordId.Modifiable)
            {
                dataTask.RecordId.Value = pTask.RecordId.Value;
                dataTask.RecordId.Tag = pTask.RecordId.Tag;
            }
            if (dataTask.Owner.Modifiable)
            {
                // A null Owner value is skipped rather than written, so null cannot clear this
                // field. For example, Value null with Tag "t" leaves dataTask's Owner as it was,
                // sets its Tag to "t", and after Update pTask.Owner.Value is overwritten with
                // whatever Owner dataTask then holds.
                if (pTask.Owner.Value != null)
                    dataTask.Owner.Value = pTask.Owner.Value; 
                dataTask.Owner.Tag = pTask.Owner.Tag;
            }
            if (dataTask.DateTime.Modifiable)
            {
                // A date-time field is sent as three separate parts: time, date and the combined
                // Value. Each part is copied only when it is non-null, so a caller can send a
                // single part and leave the others unchanged.
                if (pTask.DateTime.TimeValue != null)
                    dataTask.DateTime.TimeValue = pTask.DateTime.TimeValue;
                if (pTask.DateTime.DateValue != null)
                    dataTask.DateTime.DateValue = pTask.DateTime.DateValue;
                // Value is assigned after TimeValue and DateValue. When the caller sends all three
                // parts, it is therefore the last assignment this field receives before Update.
                if (pTask.DateTime.Value != null)
                    dataTask.DateTime.Value = pTask.DateTime.Value;
                dataTask.DateTime.Tag = pTask.DateTime.Tag;
            }
            // ScheduledTime is handled like the text fields, not like the date-time fields: it has
            // a single null-guarded Value here. On the way back it carries character limits and
            // user-key flags rather than date patterns.
            if (dataTask.ScheduledTime.Modifiable)
            {
                if (pTask.ScheduledTime.Value != null)
                    dataTask.ScheduledTime.Value = pTask.ScheduledTime.Value; 
                dataTask.ScheduledTime.Tag = pTask.ScheduledTime.Tag;
            }
            // DateOffset and DateOffsetUnit are copied in separate blocks, each with its own
            // Modifiable check. Nothing here makes sure both arrive together, so one can change
            // without the other.
            if (dataTask.DateOffset.Modifiable)
            {
                dataTask.DateOffset.Value = pTask.DateOffset.Value;
                dataTask.DateOffset.Tag = pTask.DateOffset.Tag;
            }
            if (dataTask.DateOffsetUnit.Modifiable)
            {
                dataTask.DateOffsetUnit.Value = pTask.DateOffsetUnit.Value;
                dataTask.DateOffsetUnit.Tag = pTask.DateOffsetUnit.Tag;
            }
            // LeadDateTime uses the same three-part, null-guarded copy as DateTime.
            if (dataTask.LeadDateTime.Modifiable)
            {
                if (pTask.LeadDateTime.TimeValue != null)
                    dataTask.LeadDateTime.TimeValue = pTask.LeadDateTime.TimeValue;
                if (pTask.LeadDateTime.DateValue != null)
                    dataTask.LeadDateTime.DateValue = pTask.LeadDateTime.DateValue;
                if (pTask.LeadDateTime.Value != null)
                    dataTask.LeadDateTime.Value = pTask.LeadDateTime.Value;
                dataTask.LeadDateTime.Tag = pTask.LeadDateTime.Tag;
            }
            // SnoozeEndDateTime follows the same rule: only the non-null parts reach dataTask.
            if (dataTask.SnoozeEndDateTime.Modifiable)
            {
                if (pTask.SnoozeEndDateTime.TimeValue != null)
                    dataTask.SnoozeEndDateTime.TimeValue = pTask.SnoozeEndDateTime.TimeValue;
                if (pTask.SnoozeEndDateTime.DateValue != null)
                    dataTask.SnoozeEndDateTime.DateValue = pTask.SnoozeEndDateTime.DateValue;
                if (pTask.SnoozeEndDateTime.Value != null)
                    dataTask.SnoozeEndDateTime.Value = pTask.SnoozeEndDateTime.Value;
                dataTask.SnoozeEndDateTime.Tag = pTask.SnoozeEndDateTime.Tag;
            }
            // LeadMinutes is copied unguarded, so the caller's value replaces dataTask's whenever
            // the field is modifiable.
            if (dataTask.LeadMinutes.Modifiable)
            {
                dataTask.LeadMinutes.Value = pTask.LeadMinutes.Value;
                dataTask.LeadMinutes.Tag = pTask.LeadMinutes.Tag;
            }
            if (dataTask.Priority.Modifiable)
            {
                // Priority is null-guarded like Owner, so a null priority from the caller leaves
                // dataTask's priority in place.
                if (pTask.Priority.Value != null)
                dataTask.Priority.Value = pTask.Priority.Value; 
                dataTask.Priority.Tag = pTask.Priority.Tag;
            }
            // Completed, Alarm and IconType are copied with no null check, so each reaches
            // dataTask exactly as the caller sent it.
            if (dataTask.Completed.Modifiable)
            {
                dataTask.Completed.Value = pTask.Completed.Value;
                dataTask.Completed.Tag = pTask.Completed.Tag;
            }
            if (dataTask.Alarm.Modifiable)
            {
                dataTask.Alarm.Value = pTask.Alarm.Value;
                dataTask.Alarm.Tag = pTask.Alarm.Tag;
            }
            if (dataTask.IconType.Modifiable)
            {
                dataTask.IconType.Value = pTask.IconType.Value;
                dataTask.IconType.Tag = pTask.IconType.Tag;
            }
            if (dataTask.Text.Modifiable)
            {
                // Only null is skipped here. Any other string, an empty one included, is written
                // to dataTask.Text.
                if (pTask.Text.Value != null)
                    dataTask.Text.Value = pTask.Text.Value; 
                dataTask.Text.Tag = pTask.Text.Tag;
            }
            // CreationDate and Creator are copied in only when the fresh Task marks them
            // modifiable. Whatever the data layer leaves in them after Update is returned to the
            // caller either way.
            if (dataTask.CreationDate.Modifiable)
            {
                if (pTask.CreationDate.TimeValue != null)
                    dataTask.CreationDate.TimeValue = pTask.CreationDate.TimeValue;
                if (pTask.CreationDate.DateValue != null)
                    dataTask.CreationDate.DateValue = pTask.CreationDate.DateValue;
                if (pTask.CreationDate.Value != null)
                    dataTask.CreationDate.Value = pTask.CreationDate.Value;
                dataTask.CreationDate.Tag = pTask.CreationDate.Tag;
            }
            if (dataTask.Creator.Modifiable)
            {
                if (pTask.Creator.Value != null)
                    dataTask.Creator.Value = pTask.Creator.Value; 
                dataTask.Creator.Tag = pTask.Creator.Tag;
            }
            // Parent, ParentKey and ParentContactKey are three independent fields, each with its
            // own Modifiable check and null guard. The code does not make them agree with one
            // another.
            if (dataTask.Parent.Modifiable)
            {
                if (pTask.Parent.Value != null)
                    dataTask.Parent.Value = pTask.Parent.Value; 
                dataTask.Parent.Tag = pTask.Parent.Tag;
            }
            if (dataTask.ParentKey.Modifiable)
            {
                if (pTask.ParentKey.Value != null)
                    dataTask.ParentKey.Value = pTask.ParentKey.Value; 
                dataTask.ParentKey.Tag = pTask.ParentKey.Tag;
            }
            if (dataTask.ParentContactKey.Modifiable)
            {
                if (pTask.ParentContactKey.Value != null)
                    dataTask.ParentContactKey.Value = pTask.ParentContactKey.Value; 
                dataTask.ParentContactKey.Tag = pTask.ParentContactKey.Tag;
            }
            // PersonalActivity is copied unguarded, like the other fields whose values have no
            // null check.
            if (dataTask.PersonalActivity.Modifiable)
            {
                dataTask.PersonalActivity.Value = pTask.PersonalActivity.Value;
                dataTask.PersonalActivity.Tag = pTask.PersonalActivity.Tag;
            }
            // These three flags are copied with no Modifiable check. IsScheduledActionPlanTask is
            // not copied in at all; it only flows back to the caller from dataTask.
            dataTask.IsModifiable = pTask.IsModifiable;
            dataTask.IsTemplated = pTask.IsTemplated;
            dataTask.IsCaseFollowUp = pTask.IsCaseFollowUp;
            // A null OwnerAddressBook from the caller leaves dataTask's own value untouched,
            // matching the null guards on the text-style fields.
            if (pTask.OwnerAddressBook != null)
                dataTask.OwnerAddressBook = pTask.OwnerAddressBook;

            // Call the Valraria data component and handle any problems.
            tasks.Update(dataTask);

                    // Copy properties of the Data Component's object to the  
            // properties of the Web Service's object that are never  
            // modified in the client.  
            pTask.Timeless.Value = dataTask.Timeless.Value;
            // The write-back runs only after Update returns without throwing, so on failure pTask
            // keeps exactly what the caller sent. Field metadata such as Key, option list
            // settings, Mandatory, ResourceId, Modifiable, FieldLabel and FieldName is always
            // taken from dataTask. This overwrites anything the caller placed in those members.
            pTask.Timeless.Key = dataTask.Timeless.Key;
            pTask.Timeless.OptionListDefined = dataTask.Timeless.OptionListDefined;
            pTask.Timeless.OptionListExclusive = dataTask.Timeless.OptionListExclusive;
            pTask.Timeless.Mandatory = dataTask.Timeless.Mandatory;
            pTask.Timeless.OptionListId = dataTask.Timeless.OptionListId;
            pTask.Timeless.ResourceId = dataTask.Timeless.ResourceId;
            pTask.Timeless.Modifiable = dataTask.Timeless.Modifiable;
            pTask.Timeless.FieldLabel = dataTask.Timeless.FieldLabel;
            pTask.Timeless.FieldName = dataTask.Timeless.FieldName;
            pTask.Timeless.Tag = dataTask.Timeless.Tag;
            // Numeric-style fields such as RecordId also return MaximumValue and MinimumValue, the
            // bounds the data layer holds for that field.
            pTask.RecordId.Value = dataTask.RecordId.Value;
            pTask.RecordId.MaximumValue = dataTask.RecordId.MaximumValue;
            pTask.RecordId.MinimumValue = dataTask.RecordId.MinimumValue;
            pTask.RecordId.Key = dataTask.RecordId.Key;
            pTask.RecordId.OptionListDefined = dataTask.RecordId.OptionListDefined;
            pTask.RecordId.OptionListExclusive = dataTask.RecordId.OptionListExclusive;
            pTask.RecordId.Mandatory = dataTask.RecordId.Mandatory;
            pTask.RecordId.OptionListId = dataTask.RecordId.OptionListId;
            pTask.RecordId.ResourceId = dataTask.RecordId.ResourceId;
            pTask.RecordId.Modifiable = dataTask.RecordId.Modifiable;
            pTask.RecordId.FieldLabel = dataTask.RecordId.FieldLabel;
            pTask.RecordId.FieldName = dataTask.RecordId.FieldName;
            pTask.RecordId.Tag = dataTask.RecordId.Tag;
            // Text-style fields return MustBeUserOrGroupKey, MustBeUserKey and the minimum and
            // maximum character counts in place of numeric bounds.
            pTask.Owner.MustBeUserOrGroupKey = dataTask.Owner.MustBeUserOrGroupKey;
            pTask.Owner.MustBeUserKey = dataTask.Owner.MustBeUserKey;
            pTask.Owner.MaximumCharacters = dataTask.Owner.MaximumCharacters;
            pTask.Owner.MinimumCharacters = dataTask.Owner.MinimumCharacters;
            // Owner.Value is written back unconditionally. A null held by dataTask reaches the
            // caller even though a null sent in was ignored.
            pTask.Owner.Value = dataTask.Owner.Value;
            pTask.Owner.Key = dataTask.Owner.Key;
            pTask.Owner.OptionListDefined = dataTask.Owner.OptionListDefined;
            pTask.Owner.OptionListExclusive = dataTask.Owner.OptionListExclusive;
            pTask.Owner.Mandatory = dataTask.Owner.Mandatory;
            pTask.Owner.OptionListId = dataTask.Owner.OptionListId;
            pTask.Owner.ResourceId = dataTask.Owner.ResourceId;
            pTask.Owner.Modifiable = dataTask.Owner.Modifiable;
            pTask.Owner.FieldLabel = dataTask.Owner.FieldLabel;
            pTask.Owner.FieldName = dataTask.Owner.FieldName;
            pTask.Owner.Tag = dataTask.Owner.Tag;
            // Date-time fields return Modifiable and NullPossible before their values. The order
            // has no effect, because every right-hand side reads dataTask.
            pTask.DateTime.Modifiable = dataTask.DateTime.Modifiable;
            pTask.DateTime.NullPossible = dataTask.DateTime.NullPossible;
            // The three parts come back with no null checks, so a part that dataTask holds as null
            // is returned as null even if the caller sent a value.
            pTask.DateTime.TimeValue = dataTask.DateTime.TimeValue;
            pTask.DateTime.DateValue = dataTask.DateTime.DateValue;
            pTask.DateTime.Value = dataTask.DateTime.Value;
            // The three patterns come from static members of MxDateTime rather than from dataTask.
            // They are the same for every date-time field in the reply.
            pTask.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pTask.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pTask.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pTask.DateTime.Key = dataTask.DateTime.Key;
            pTask.DateTime.OptionListDefined = dataTask.DateTime.OptionListDefined;
            pTask.DateTime.OptionListExclusive = dataTask.DateTime.OptionListExclusive;
            pTask.DateTime.Mandatory = dataTask.DateTime.Mandatory;
            pTask.DateTime.OptionListId = dataTask.DateTime.OptionListId;
            pTask.DateTime.ResourceId = dataTask.DateTime.ResourceId;
            pTask.DateTime.FieldLabel = dataTask.DateTime.FieldLabel;
            pTask.DateTime.FieldName = dataTask.DateTime.FieldName;
            pTask.DateTime.Tag = dataTask.DateTime.Tag;
            // ScheduledTime returns the same metadata set as the text fields, with no NullPossible
            // and no date patterns.
            pTask.ScheduledTime.MustBeUserOrGroupKey = dataTask.ScheduledTime.MustBeUserOrGroupKey;
            pTask.ScheduledTime.MustBeUserKey = dataTask.ScheduledTime.MustBeUserKey;
            pTask.ScheduledTime.MaximumCharacters = dataTask.ScheduledTime.MaximumCharacters;
            pTask.ScheduledTime.MinimumCharacters = dataTask.ScheduledTime.MinimumCharacters;
            pTask.ScheduledTime.Value = dataTask.ScheduledTime.Value;
            pTask.ScheduledTime.Key = dataTask.ScheduledTime.Key;
            pTask.ScheduledTime.OptionListDefined = dataTask.ScheduledTime.OptionListDefined;
            pTask.ScheduledTime.OptionListExclusive = dataTask.ScheduledTime.OptionListExclusive;
            pTask.ScheduledTime.Mandatory = dataTask.ScheduledTime.Mandatory;
            pTask.ScheduledTime.OptionListId = dataTask.ScheduledTime.OptionListId;
            pTask.ScheduledTime.ResourceId = dataTask.ScheduledTime.ResourceId;
            pTask.ScheduledTime.Modifiable = dataTask.ScheduledTime.Modifiable;
            pTask.ScheduledTime.FieldLabel = dataTask.ScheduledTime.FieldLabel;
            pTask.ScheduledTime.FieldName = dataTask.ScheduledTime.FieldName;
            pTask.ScheduledTime.Tag = dataTask.ScheduledTime.Tag;
            // DateOffset and DateOffsetUnit each return their own value and bounds. The caller
            // receives both even if only one was sent.
            pTask.DateOffset.Value = dataTask.DateOffset.Value;
            pTask.DateOffset.MaximumValue = dataTask.DateOffset.MaximumValue;
            pTask.DateOffset.MinimumValue = dataTask.DateOffset.MinimumValue;
            pTask.DateOffset.Key = dataTask.DateOffset.Key;
            pTask.DateOffset.OptionListDefined = dataTask.DateOffset.OptionListDefined;
            pTask.DateOffset.OptionListExclusive = dataTask.DateOffset.OptionListExclusive;
            pTask.DateOffset.Mandatory = dataTask.DateOffset.Mandatory;
            pTask.DateOffset.OptionListId = dataTask.DateOffset.OptionListId;
            pTask.DateOffset.ResourceId = dataTask.DateOffset.ResourceId;
            pTask.DateOffset.Modifiable = dataTask.DateOffset.Modifiable;
            pTask.DateOffset.FieldLabel = dataTask.DateOffset.FieldLabel;
            pTask.DateOffset.FieldName = dataTask.DateOffset.FieldName;
            pTask.DateOffset.Tag = dataTask.DateOffset.Tag;
            pTask.DateOffsetUnit.Value = dataTask.DateOffsetUnit.Value;
            pTask.DateOffsetUnit.MaximumValue = dataTask.DateOffsetUnit.MaximumValue;
            pTask.DateOffsetUnit.MinimumValue = dataTask.DateOffsetUnit.MinimumValue;
            pTask.DateOffsetUnit.Key = dataTask.DateOffsetUnit.Key;
            pTask.DateOffsetUnit.OptionListDefined = dataTask.DateOffsetUnit.OptionListDefined;
            pTask.DateOffsetUnit.OptionListExclusive = dataTask.DateOffsetUnit.OptionListExclusive;
            pTask.DateOffsetUnit.Mandatory = dataTask.DateOffsetUnit.Mandatory;
            pTask.DateOffsetUnit.OptionListId = dataTask.DateOffsetUnit.OptionListId;
            pTask.DateOffsetUnit.ResourceId = dataTask.DateOffsetUnit.ResourceId;
            pTask.DateOffsetUnit.Modifiable = dataTask.DateOffsetUnit.Modifiable;
            pTask.DateOffsetUnit.FieldLabel = dataTask.DateOffsetUnit.FieldLabel;
            pTask.DateOffsetUnit.FieldName = dataTask.DateOffsetUnit.FieldName;
            pTask.DateOffsetUnit.Tag = dataTask.DateOffsetUnit.Tag;
            pTask.LeadDateTime.Modifiable = dataTask.LeadDateTime.Modifiable;
            pTask.LeadDateTime.NullPossible = dataTask.LeadDateTime.NullPossible;
            pTask.LeadDateTime.TimeValue = dataTask.LeadDateTime.TimeValue;
            pTask.LeadDateTime.DateValue = dataTask.LeadDateTime.DateValue;
            pTask.LeadDateTime.Value = dataTask.LeadDateTime.Value;
            pTask.LeadDateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pTask.LeadDateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pTask.LeadDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pTask.LeadDateTime.Key = dataTask.LeadDateTime.Key;
            pTask.LeadDateTime.OptionListDefined = dataTask.LeadDateTime.OptionListDefined;
            pTask.LeadDateTime.OptionListExclusive = dataTask.LeadDateTime.OptionListExclusive;
            pTask.LeadDateTime.Mandatory = dataTask.LeadDateTime.Mandatory;
            pTask.LeadDateTime.OptionListId = dataTask.LeadDateTime.OptionListId;
            pTask.LeadDateTime.ResourceId = dataTask.LeadDateTime.ResourceId;
            pTask.LeadDateTime.FieldLabel = dataTask.LeadDateTime.FieldLabel;
            pTask.LeadDateTime.FieldName = dataTask.LeadDateTime.FieldName;
            pTask.LeadDateTime.Tag = dataTask.LeadDateTime.Tag;
            pTask.SnoozeEndDateTime.Modifiable = dataTask.SnoozeEndDateTime.Modifiable;
            pTask.SnoozeEndDateTime.NullPossible = dataTask.SnoozeEndDateTime.NullPossible;
            pTask.SnoozeEndDateTime.TimeValue = dataTask.SnoozeEndDateTime.TimeValue;
            pTask.SnoozeEndDateTime.DateValue = dataTask.SnoozeEndDateTime.DateValue;
            pTask.SnoozeEndDateTime.Value = dataTask.SnoozeEndDateTime.Value;
            pTask.SnoozeEndDateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pTask.SnoozeEndDateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pTask.SnoozeEndDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pTask.SnoozeEndDateTime.Key = dataTask.SnoozeEndDateTime.Key;
            pTask.SnoozeEndDateTime.OptionListDefined = dataTask.SnoozeEndDateTime.OptionListDefined;
            pTask.SnoozeEndDateTime.OptionListExclusive = dataTask.SnoozeEndDateTime.OptionListExclusive;
            pTask.SnoozeEndDateTime.Mandatory = dataTask.SnoozeEndDateTime.Mandatory;
            pTask.SnoozeEndDateTime.OptionListId = dataTask.SnoozeEndDateTime.OptionListId;
            pTask.SnoozeEndDateTime.ResourceId = dataTask.SnoozeEndDateTime.ResourceId;
            pTask.SnoozeEndDateTime.FieldLabel = dataTask.SnoozeEndDateTime.FieldLabel;
            pTask.SnoozeEndDateTime.FieldName = dataTask.SnoozeEndDateTime.FieldName;
            pTask.SnoozeEndDateTime.Tag = dataTask.SnoozeEndDateTime.Tag;
            // LeadMinutes returns its value with its MaximumValue and MinimumValue, in the same
            // order as the other numeric-style fields.
            pTask.LeadMinutes.Value = dataTask.LeadMinutes.Value;
            pTask.LeadMinutes.MaximumValue = dataTask.LeadMinutes.MaximumValue;
            pTask.LeadMinutes.MinimumValue = dataTask.LeadMinutes.MinimumValue;
            pTask.LeadMinutes.Key = dataTask.LeadMinutes.Key;
            pTask.LeadMinutes.OptionListDefined = dataTask.LeadMinutes.OptionListDefined;
            pTask.LeadMinutes.OptionListExclusive = dataTask.LeadMinutes.OptionListExclusive;
            pTask.LeadMinutes.Mandatory = dataTask.LeadMinutes.Mandatory;
            pTask.LeadMinutes.OptionListId = dataTask.LeadMinutes.OptionListId;
            pTask.LeadMinutes.ResourceId = dataTask.LeadMinutes.ResourceId;
            pTask.LeadMinutes.Modifiable = dataTask.LeadMinutes.Modifiable;
            pTask.LeadMinutes.FieldLabel = dataTask.LeadMinutes.FieldLabel;
            pTask.LeadMinutes.FieldName = dataTask.LeadMinutes.FieldName;
            pTask.LeadMinutes.Tag = dataTask.LeadMinutes.Tag;
            pTask.Priority.MustBeUserOrGroupKey = dataTask.Priority.MustBeUserOrGroupKey;
            pTask.Priority.MustBeUserKey = dataTask.Priority.MustBeUserKey;
            pTask.Priority.MaximumCharacters = dataTask.Priority.MaximumCharacters;
            pTask.Priority.MinimumCharacters = dataTask.Priority.MinimumCharacters;
            // The returned priority is dataTask's after Update, so a caller that sent null gets
            // back the value dataTask kept.
            pTask.Priority.Value = dataTask.Priority.Value;
            pTask.Priority.Key = dataTask.Priority.Key;
            pTask.Priority.OptionListDefined = dataTask.Priority.OptionListDefined;
            pTask.Priority.OptionListExclusive = dataTask.Priority.OptionListExclusive;
            pTask.Priority.Mandatory = dataTask.Priority.Mandatory;
            pTask.Priority.OptionListId = dataTask.Priority.OptionListId;
            pTask.Priority.ResourceId = dataTask.Priority.ResourceId;
            pTask.Priority.Modifiable = dataTask.Priority.Modifiable;
            pTask.Priority.FieldLabel = dataTask.Priority.FieldLabel;
            pTask.Priority.FieldName = dataTask.Priority.FieldName;
            pTask.Priority.Tag = dataTask.Priority.Tag;
            // Completed is returned with its bounds like any other numeric-style field, whether or
            // not the caller's value was taken in.
            pTask.Completed.Value = dataTask.Completed.Value;
            pTask.Completed.MaximumValue = dataTask.Completed.MaximumValue;
            pTask.Completed.MinimumValue = dataTask.Completed.MinimumValue;
            pTask.Completed.Key = dataTask.Completed.Key;
            pTask.Completed.OptionListDefined = dataTask.Completed.OptionListDefined;
            pTask.Completed.OptionListExclusive = dataTask.Completed.OptionListExclusive;
            pTask.Completed.Mandatory = dataTask.Completed.Mandatory;
            pTask.Completed.OptionListId = dataTask.Completed.OptionListId;
            pTask.Completed.ResourceId = dataTask.Completed.ResourceId;
            pTask.Completed.Modifiable = dataTask.Completed.Modifiable;
            pTask.Completed.FieldLabel = dataTask.Completed.FieldLabel;
            pTask.Completed.FieldName = dataTask.Completed.FieldName;
            pTask.Completed.Tag = dataTask.Completed.Tag;
            pTask.Alarm.Value = dataTask.Alarm.Value;
            pTask.Alarm.MaximumValue = dataTask.Alarm.MaximumValue;
            pTask.Alarm.MinimumValue = dataTask.Alarm.MinimumValue;
            pTask.Alarm.Key = dataTask.Alarm.Key;
            pTask.Alarm.OptionListDefined = dataTask.Alarm.OptionListDefined;
            pTask.Alarm.OptionListExclusive = dataTask.Alarm.OptionListExclusive;
            pTask.Alarm.Mandatory = dataTask.Alarm.Mandatory;
            pTask.Alarm.OptionListId = dataTask.Alarm.OptionListId;
            pTask.Alarm.ResourceId = dataTask.Alarm.ResourceId;
            pTask.Alarm.Modifiable = dataTask.Alarm.Modifiable;
            pTask.Alarm.FieldLabel = dataTask.Alarm.FieldLabel;
            pTask.Alarm.FieldName = dataTask.Alarm.FieldName;
            pTask.Alarm.Tag = dataTask.Alarm.Tag;
            pTask.IconType.Value = dataTask.IconType.Value;
            pTask.IconType.MaximumValue = dataTask.IconType.MaximumValue;
            pTask.IconType.MinimumValue = dataTask.IconType.MinimumValue;
            pTask.IconType.Key = dataTask.IconType.Key;
            pTask.IconType.OptionListDefined = dataTask.IconType.OptionListDefined;
            pTask.IconType.OptionListExclusive = dataTask.IconType.OptionListExclusive;
            pTask.IconType.Mandatory = dataTask.IconType.Mandatory;
            pTask.IconType.OptionListId = dataTask.IconType.OptionListId;
            pTask.IconType.ResourceId = dataTask.IconType.ResourceId;
            pTask.IconType.Modifiable = dataTask.IconType.Modifiable;
            pTask.IconType.FieldLabel = dataTask.IconType.FieldLabel;
            pTask.IconType.FieldName = dataTask.IconType.FieldName;
            pTask.IconType.Tag = dataTask.IconType.Tag;
            pTask.Text.MustBeUserOrGroupKey = dataTask.Text.MustBeUserOrGroupKey;
            pTask.Text.MustBeUserKey = dataTask.Text.MustBeUserKey;
            pTask.Text.MaximumCharacters = dataTask.Text.MaximumCharacters;
            pTask.Text.MinimumCharacters = dataTask.Text.MinimumCharacters;
            // The returned text is dataTask's, not the caller's. When Text was not modifiable on
            // the way in, this is where the caller's text is replaced.
            pTask.Text.Value = dataTask.Text.Value;
            pTask.Text.Key = dataTask.Text.Key;
            pTask.Text.OptionListDefined = dataTask.Text.OptionListDefined;
            pTask.Text.OptionListExclusive = dataTask.Text.OptionListExclusive;
            pTask.Text.Mandatory = dataTask.Text.Mandatory;
            pTask.Text.OptionListId = dataTask.Text.OptionListId;
            pTask.Text.ResourceId = dataTask.Text.ResourceId;
            pTask.Text.Modifiable = dataTask.Text.Modifiable;
            pTask.Text.FieldLabel = dataTask.Text.FieldLabel;
            pTask.Text.FieldName = dataTask.Text.FieldName;
            pTask.Text.Tag = dataTask.Text.Tag;
            // CreationDate is returned in full even though its copy-in depended on Modifiable, so
            // the caller always sees the creation date dataTask holds after Update.
            pTask.CreationDate.Modifiable = dataTask.CreationDate.Modifiable;
            pTask.CreationDate.NullPossible = dataTask.CreationDate.NullPossible;
            pTask.CreationDate.TimeValue = dataTask.CreationDate.TimeValue;
            pTask.CreationDate.DateValue = dataTask.CreationDate.DateValue;
            pTask.CreationDate.Value = dataTask.CreationDate.Value;
            pTask.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pTask.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pTask.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pTask.CreationDate.Key = dataTask.CreationDate.Key;
            pTask.CreationDate.OptionListDefined = dataTask.CreationDate.OptionListDefined;
            pTask.CreationDate.OptionListExclusive = dataTask.CreationDate.OptionListExclusive;
            pTask.CreationDate.Mandatory = dataTask.CreationDate.Mandatory;
            pTask.CreationDate.OptionListId = dataTask.CreationDate.OptionListId;
            pTask.CreationDate.ResourceId = dataTask.CreationDate.ResourceId;
            pTask.CreationDate.FieldLabel = dataTask.CreationDate.FieldLabel;
            pTask.CreationDate.FieldName = dataTask.CreationDate.FieldName;
            pTask.CreationDate.Tag = dataTask.CreationDate.Tag;
            pTask.Creator.MustBeUserOrGroupKey = dataTask.Creator.MustBeUserOrGroupKey;
            pTask.Creator.MustBeUserKey = dataTask.Creator.MustBeUserKey;
            pTask.Creator.MaximumCharacters = dataTask.Creator.MaximumCharacters;
            pTask.Creator.MinimumCharacters = dataTask.Creator.MinimumCharacters;
            // Creator's value comes back from dataTask in the same way, replacing anything the
            // caller put there.
            pTask.Creator.Value = dataTask.Creator.Value;
            pTask.Creator.Key = dataTask.Creator.Key;
            pTask.Creator.OptionListDefined = dataTask.Creator.OptionListDefined;
            pTask.Creator.OptionListExclusive = dataTask.Creator.OptionListExclusive;
            pTask.Creator.Mandatory = dataTask.Creator.Mandatory;
            pTask.Creator.OptionListId = dataTask.Creator.OptionListId;
            pTask.Creator.ResourceId = dataTask.Creator.ResourceId;
            pTask.Creator.Modifiable = dataTask.Creator.Modifiable;
            pTask.Creator.FieldLabel = dataTask.Creator.FieldLabel;
            pTask.Creator.FieldName = dataTask.Creator.FieldName;
            pTask.Creator.Tag = dataTask.Creator.Tag;
            pTask.Parent.MustBeUserOrGroupKey = dataTask.Parent.MustBeUserOrGroupKey;
            pTask.Parent.MustBeUserKey = dataTask.Parent.MustBeUserKey;
            pTask.Parent.MaximumCharacters = dataTask.Parent.MaximumCharacters;
            pTask.Parent.MinimumCharacters = dataTask.Parent.MinimumCharacters;
            // Parent, ParentKey and ParentContactKey each return their own value and metadata with
            // no cross-check between them.
            pTask.Parent.Value = dataTask.Parent.Value;
            pTask.Parent.Key = dataTask.Parent.Key;
            pTask.Parent.OptionListDefined = dataTask.Parent.OptionListDefined;
            pTask.Parent.OptionListExclusive = dataTask.Parent.OptionListExclusive;
            pTask.Parent.Mandatory = dataTask.Parent.Mandatory;
            pTask.Parent.OptionListId = dataTask.Parent.OptionListId;
            pTask.Parent.ResourceId = dataTask.Parent.ResourceId;
            pTask.Parent.Modifiable = dataTask.Parent.Modifiable;
            pTask.Parent.FieldLabel = dataTask.Parent.FieldLabel;
            pTask.Parent.FieldName = dataTask.Parent.FieldName;
            pTask.Parent.Tag = dataTask.Parent.Tag;
            pTask.ParentKey.MustBeUserOrGroupKey = dataTask.ParentKey.MustBeUserOrGroupKey;
            pTask.ParentKey.MustBeUserKey = dataTask.ParentKey.MustBeUserKey;
            pTask.ParentKey.MaximumCharacters = dataTask.ParentKey.MaximumCharacters;
            pTask.ParentKey.MinimumCharacters = dataTask.ParentKey.MinimumCharacters;
            pTask.ParentKey.Value = dataTask.ParentKey.Value;
            pTask.ParentKey.Key = dataTask.ParentKey.Key;
            pTask.ParentKey.OptionListDefined = dataTask.ParentKey.OptionListDefined;
            pTask.ParentKey.OptionListExclusive = dataTask.ParentKey.OptionListExclusive;
            pTask.ParentKey.Mandatory = dataTask.ParentKey.Mandatory;
            pTask.ParentKey.OptionListId = dataTask.ParentKey.OptionListId;
            pTask.ParentKey.ResourceId = dataTask.ParentKey.ResourceId;
            pTask.ParentKey.Modifiable = dataTask.ParentKey.Modifiable;
            pTask.ParentKey.FieldLabel = dataTask.ParentKey.FieldLabel;
            pTask.ParentKey.FieldName = dataTask.ParentKey.FieldName;
            pTask.ParentKey.Tag = dataTask.ParentKey.Tag;
            pTask.ParentContactKey.MustBeUserOrGroupKey = dataTask.ParentContactKey.MustBeUserOrGroupKey;
            pTask.ParentContactKey.MustBeUserKey = dataTask.ParentContactKey.MustBeUserKey;
            pTask.ParentContactKey.MaximumCharacters = dataTask.ParentContactKey.MaximumCharacters;
            pTask.ParentContactKey.MinimumCharacters = dataTask.ParentContactKey.MinimumCharacters;
            pTask.ParentContactKey.Value = dataTask.ParentContactKey.Value;
            pTask.ParentContactKey.Key = dataTask.ParentContactKey.Key;
            pTask.ParentContactKey.OptionListDefined = dataTask.ParentContactKey.OptionListDefined;
            pTask.ParentContactKey.OptionListExclusive = dataTask.ParentContactKey.OptionListExclusive;
            pTask.ParentContactKey.Mandatory = dataTask.ParentContactKey.Mandatory;
            pTask.ParentContactKey.OptionListId = dataTask.ParentContactKey.OptionListId;
            pTask.ParentContactKey.ResourceId = dataTask.ParentContactKey.ResourceId;
            pTask.ParentContactKey.Modifiable = dataTask.ParentContactKey.Modifiable;
            pTask.ParentContactKey.FieldLabel = dataTask.ParentContactKey.FieldLabel;
            pTask.ParentContactKey.FieldName = dataTask.ParentContactKey.FieldName;
            pTask.ParentContactKey.Tag = dataTask.ParentContactKey.Tag;
            // PersonalActivity is the last field returned, with the same value, bounds and
            // metadata set as the other numeric-style fields.
            pTask.PersonalActivity.Value = dataTask.PersonalActivity.Value;
            pTask.PersonalActivity.MaximumValue = dataTask.PersonalActivity.MaximumValue;
            pTask.PersonalActivity.MinimumValue = dataTask.PersonalActivity.MinimumValue;
            pTask.PersonalActivity.Key = dataTask.PersonalActivity.Key;
            pTask.PersonalActivity.OptionListDefined = dataTask.PersonalActivity.OptionListDefined;
            pTask.PersonalActivity.OptionListExclusive = dataTask.PersonalActivity.OptionListExclusive;
            pTask.PersonalActivity.Mandatory = dataTask.PersonalActivity.Mandatory;
            pTask.PersonalActivity.OptionListId = dataTask.PersonalActivity.OptionListId;
            pTask.PersonalActivity.ResourceId = dataTask.PersonalActivity.ResourceId;
            pTask.PersonalActivity.Modifiable = dataTask.PersonalActivity.Modifiable;
            pTask.PersonalActivity.FieldLabel = dataTask.PersonalActivity.FieldLabel;
            pTask.PersonalActivity.FieldName = dataTask.PersonalActivity.FieldName;
            pTask.PersonalActivity.Tag = dataTask.PersonalActivity.Tag;
            // The task-level flags are overwritten from dataTask, so the caller sees the data
            // layer's IsModifiable and IsTemplated rather than what it sent.
            pTask.IsModifiable = dataTask.IsModifiable;
            pTask.IsTemplated = dataTask.IsTemplated;
            pTask.IsCaseFollowUp = dataTask.IsCaseFollowUp;
            // IsScheduledActionPlanTask is output only: pTask's own value is never read, and this
            // line replaces it.
            pTask.IsScheduledActionPlanTask = dataTask.IsScheduledActionPlanTask;
            // OwnerAddressBook is assigned unconditionally here, so the caller can receive null
            // even after sending a value, if dataTask holds null.
            pTask.OwnerAddressBook = dataTask.OwnerAddressBook;
            // The task key is written last. A caller that sent no key receives the key held by
            // dataTask after Update, and can use it for later updates of the same record.
            pTask.Key = dataTask.Key;
        }
        catch (MxException e)
        {
            // Reaching the catch means the write-back was skipped or stopped, and the result
            // becomes false.
            bSuccess = false;
            // A new ErrorMessage is built only here, carrying the exception's ErrorDetail and
            // ErrorMessage, so the caller gets both texts as raised by the data layer.
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // The single return point yields true after a full pass through the try block, or false
        // after a caught MxException.
        return bSuccess;
    }
    #endregion  
    }  
