/*
 * Serves a web method that builds a default task on the server through Valraria.Data and hands the
 * client a separately created copy of it. CreateNewTask constructs a Valraria.Data.Task, creates
 * an empty result Task, then copies twenty-one field groups one member at a time: each value
 * together with its rules (limits, mandatory and modifiable flags, option list settings, resource
 * id, label, name and tag), followed by record-level flags and the key. Control leaves in one of
 * two ways: true with NewTask filled and errMsg null, or false with errMsg built from an
 * MxException. Any other exception type is not caught here and leaves the method.
 */
using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    /// <summary>
    /// Returns a blank task from the server together with each field's rules, so a client can build
    /// its form and check input before saving. The result is true with NewTask filled in, or false
    /// with errMsg describing an Valraria.Data failure.
    /// </summary>
    [WebMethod]
    public bool CreateNewTask(out Task NewTask, out ErrorMessage errMsg)
    {
        // Starts as false so the result becomes true only once the server task has been built. The
        // catch block also sets it back to false, so a failure after that point still reports
        // false.
        bool functionReturnValue = false;

        // Both out parameters must be assigned on every path before the method returns. Setting
        // them to null before the try means the success path leaves errMsg null. On the failure
        // path NewTask stays null unless the exception comes after the result object is created.
        NewTask = null;
        errMsg = null;
        // Only MxException is handled below. The try covers both the server construction and the
        // whole copy, so a Valraria.Data failure at any step lands in the same handler.
        try
        {
            // The server-side task is the single source of every default value and rule copied
            // below. It is written with its full name, so it resolves to the Valraria.Data type
            // whatever the unqualified Task name resolves to in this file. If this constructor
            // throws MxException, NewTask is still null when the method returns false.
            Valraria.Data.Task serverT = new Valraria.Data.Task();

            // Set to true before the copy starts. If an MxException arises during copying, the
            // handler resets it to false, but NewTask then keeps the partly filled object rather
            // than null. Callers should therefore judge success by the return value, not by
            // whether NewTask is null.
            functionReturnValue = true;

            // Every assignment below writes into member objects of this new instance, so its
            // constructor must already have created them. A missing one would raise
            // NullReferenceException, which is not an MxException and is not caught here.
            NewTask = new Task();


            // Timeless carries only the metadata shared by every group: value, key, option list
            // settings, mandatory and modifiable flags, resource id, label, name and tag. It has
            // no numeric limits, character limits or date patterns.
            NewTask.Timeless.Value = serverT.Timeless.Value;
            NewTask.Timeless.Key = serverT.Timeless.Key;
            // OptionListDefined, OptionListExclusive and OptionListId are copied as a set for
            // every group. The client therefore gets all three option list settings of a field
            // together, as the server instance holds them.
            NewTask.Timeless.OptionListDefined = serverT.Timeless.OptionListDefined;
            NewTask.Timeless.OptionListExclusive = serverT.Timeless.OptionListExclusive;
            NewTask.Timeless.Mandatory = serverT.Timeless.Mandatory;
            NewTask.Timeless.OptionListId = serverT.Timeless.OptionListId;
            NewTask.Timeless.ResourceId = serverT.Timeless.ResourceId;
            NewTask.Timeless.Modifiable = serverT.Timeless.Modifiable;
            // FieldLabel, FieldName and Tag are plain copies in every group; nothing in this
            // method changes or formats them.
            NewTask.Timeless.FieldLabel = serverT.Timeless.FieldLabel;
            NewTask.Timeless.FieldName = serverT.Timeless.FieldName;
            NewTask.Timeless.Tag = serverT.Timeless.Tag;
            // RecordId is the first of eight groups that also copy MaximumValue and MinimumValue;
            // the others are DateOffset, DateOffsetUnit, LeadMinutes, Completed, Alarm, IconType
            // and PersonalActivity. The bounds travel with the default value, so a client can
            // range-check input without another call.
            NewTask.RecordId.Value = serverT.RecordId.Value;
            NewTask.RecordId.MaximumValue = serverT.RecordId.MaximumValue;
            NewTask.RecordId.MinimumValue = serverT.RecordId.MinimumValue;
            NewTask.RecordId.Key = serverT.RecordId.Key;
            NewTask.RecordId.OptionListDefined = serverT.RecordId.OptionListDefined;
            NewTask.RecordId.OptionListExclusive = serverT.RecordId.OptionListExclusive;
            // Mandatory and Modifiable are read from the server instance for each field. A change
            // on the server to which fields are required or editable therefore reaches the client
            // through this copy without any edit here.
            NewTask.RecordId.Mandatory = serverT.RecordId.Mandatory;
            NewTask.RecordId.OptionListId = serverT.RecordId.OptionListId;
            NewTask.RecordId.ResourceId = serverT.RecordId.ResourceId;
            NewTask.RecordId.Modifiable = serverT.RecordId.Modifiable;
            NewTask.RecordId.FieldLabel = serverT.RecordId.FieldLabel;
            NewTask.RecordId.FieldName = serverT.RecordId.FieldName;
            NewTask.RecordId.Tag = serverT.RecordId.Tag;
            // Owner is the first of eight groups that also copy MustBeUserOrGroupKey,
            // MustBeUserKey, MaximumCharacters and MinimumCharacters; the rest are ScheduledTime,
            // Priority, Text, Creator, Parent, ParentKey and ParentContactKey. For these groups
            // character limits, not numeric bounds, are what travel to the client.
            NewTask.Owner.MustBeUserOrGroupKey = serverT.Owner.MustBeUserOrGroupKey;
            NewTask.Owner.MustBeUserKey = serverT.Owner.MustBeUserKey;
            NewTask.Owner.MaximumCharacters = serverT.Owner.MaximumCharacters;
            NewTask.Owner.MinimumCharacters = serverT.Owner.MinimumCharacters;
            // Value is copied after the rule members in these groups, but each line only reads
            // serverT. The order of assignment on the server side therefore does not affect what
            // is read.
            NewTask.Owner.Value = serverT.Owner.Value;
            NewTask.Owner.Key = serverT.Owner.Key;
            NewTask.Owner.OptionListDefined = serverT.Owner.OptionListDefined;
            NewTask.Owner.OptionListExclusive = serverT.Owner.OptionListExclusive;
            NewTask.Owner.Mandatory = serverT.Owner.Mandatory;
            NewTask.Owner.OptionListId = serverT.Owner.OptionListId;
            NewTask.Owner.ResourceId = serverT.Owner.ResourceId;
            NewTask.Owner.Modifiable = serverT.Owner.Modifiable;
            NewTask.Owner.FieldLabel = serverT.Owner.FieldLabel;
            NewTask.Owner.FieldName = serverT.Owner.FieldName;
            NewTask.Owner.Tag = serverT.Owner.Tag;
            // DateTime is the first of four groups that also copy NullPossible, TimeValue,
            // DateValue and three patterns; the others are LeadDateTime, SnoozeEndDateTime and
            // CreationDate.
            NewTask.DateTime.NullPossible = serverT.DateTime.NullPossible;
            // TimeValue and DateValue are copied separately from Value. The client therefore
            // receives all three exactly as the server instance holds them, rather than the parts
            // being worked out from Value here.
            NewTask.DateTime.TimeValue = serverT.DateTime.TimeValue;
            NewTask.DateTime.DateValue = serverT.DateTime.DateValue;
            NewTask.DateTime.Value = serverT.DateTime.Value;
            // The three patterns come from Valraria.Data.MxDateTime as class-level members, not
            // from serverT. Every date group therefore receives the same patterns whatever the
            // server instance holds, and a change there changes all four groups together.
            NewTask.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewTask.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewTask.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewTask.DateTime.Key = serverT.DateTime.Key;
            NewTask.DateTime.OptionListDefined = serverT.DateTime.OptionListDefined;
            NewTask.DateTime.OptionListExclusive = serverT.DateTime.OptionListExclusive;
            NewTask.DateTime.Mandatory = serverT.DateTime.Mandatory;
            NewTask.DateTime.OptionListId = serverT.DateTime.OptionListId;
            NewTask.DateTime.ResourceId = serverT.DateTime.ResourceId;
            NewTask.DateTime.Modifiable = serverT.DateTime.Modifiable;
            NewTask.DateTime.FieldLabel = serverT.DateTime.FieldLabel;
            NewTask.DateTime.FieldName = serverT.DateTime.FieldName;
            NewTask.DateTime.Tag = serverT.DateTime.Tag;
            // ScheduledTime uses the character-limited layout, not the date layout. It gets
            // MustBeUserOrGroupKey, MustBeUserKey and character limits, and no NullPossible or
            // patterns.
            NewTask.ScheduledTime.MustBeUserOrGroupKey = serverT.ScheduledTime.MustBeUserOrGroupKey;
            NewTask.ScheduledTime.MustBeUserKey = serverT.ScheduledTime.MustBeUserKey;
            NewTask.ScheduledTime.MaximumCharacters = serverT.ScheduledTime.MaximumCharacters;
            NewTask.ScheduledTime.MinimumCharacters = serverT.ScheduledTime.MinimumCharacters;
            NewTask.ScheduledTime.Value = serverT.ScheduledTime.Value;
            NewTask.ScheduledTime.Key = serverT.ScheduledTime.Key;
            NewTask.ScheduledTime.OptionListDefined = serverT.ScheduledTime.OptionListDefined;
            NewTask.ScheduledTime.OptionListExclusive = serverT.ScheduledTime.OptionListExclusive;
            NewTask.ScheduledTime.Mandatory = serverT.ScheduledTime.Mandatory;
            NewTask.ScheduledTime.OptionListId = serverT.ScheduledTime.OptionListId;
            NewTask.ScheduledTime.ResourceId = serverT.ScheduledTime.ResourceId;
            NewTask.ScheduledTime.Modifiable = serverT.ScheduledTime.Modifiable;
            NewTask.ScheduledTime.FieldLabel = serverT.ScheduledTime.FieldLabel;
            NewTask.ScheduledTime.FieldName = serverT.ScheduledTime.FieldName;
            NewTask.ScheduledTime.Tag = serverT.ScheduledTime.Tag;
            // DateOffset and DateOffsetUnit are separate groups, each with its own MaximumValue
            // and MinimumValue. The client receives the bounds of the offset and of its unit
            // independently.
            NewTask.DateOffset.Value = serverT.DateOffset.Value;
            NewTask.DateOffset.MaximumValue = serverT.DateOffset.MaximumValue;
            NewTask.DateOffset.MinimumValue = serverT.DateOffset.MinimumValue;
            NewTask.DateOffset.Key = serverT.DateOffset.Key;
            NewTask.DateOffset.OptionListDefined = serverT.DateOffset.OptionListDefined;
            NewTask.DateOffset.OptionListExclusive = serverT.DateOffset.OptionListExclusive;
            NewTask.DateOffset.Mandatory = serverT.DateOffset.Mandatory;
            NewTask.DateOffset.OptionListId = serverT.DateOffset.OptionListId;
            NewTask.DateOffset.ResourceId = serverT.DateOffset.ResourceId;
            NewTask.DateOffset.Modifiable = serverT.DateOffset.Modifiable;
            NewTask.DateOffset.FieldLabel = serverT.DateOffset.FieldLabel;
            NewTask.DateOffset.FieldName = serverT.DateOffset.FieldName;
            NewTask.DateOffset.Tag = serverT.DateOffset.Tag;
            NewTask.DateOffsetUnit.Value = serverT.DateOffsetUnit.Value;
            NewTask.DateOffsetUnit.MaximumValue = serverT.DateOffsetUnit.MaximumValue;
            NewTask.DateOffsetUnit.MinimumValue = serverT.DateOffsetUnit.MinimumValue;
            NewTask.DateOffsetUnit.Key = serverT.DateOffsetUnit.Key;
            NewTask.DateOffsetUnit.OptionListDefined = serverT.DateOffsetUnit.OptionListDefined;
            NewTask.DateOffsetUnit.OptionListExclusive = serverT.DateOffsetUnit.OptionListExclusive;
            NewTask.DateOffsetUnit.Mandatory = serverT.DateOffsetUnit.Mandatory;
            NewTask.DateOffsetUnit.OptionListId = serverT.DateOffsetUnit.OptionListId;
            NewTask.DateOffsetUnit.ResourceId = serverT.DateOffsetUnit.ResourceId;
            NewTask.DateOffsetUnit.Modifiable = serverT.DateOffsetUnit.Modifiable;
            NewTask.DateOffsetUnit.FieldLabel = serverT.DateOffsetUnit.FieldLabel;
            NewTask.DateOffsetUnit.FieldName = serverT.DateOffsetUnit.FieldName;
            NewTask.DateOffsetUnit.Tag = serverT.DateOffsetUnit.Tag;
            // LeadDateTime repeats the date layout, taking the same shared patterns as DateTime.
            NewTask.LeadDateTime.NullPossible = serverT.LeadDateTime.NullPossible;
            NewTask.LeadDateTime.TimeValue = serverT.LeadDateTime.TimeValue;
            NewTask.LeadDateTime.DateValue = serverT.LeadDateTime.DateValue;
            NewTask.LeadDateTime.Value = serverT.LeadDateTime.Value;
            NewTask.LeadDateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewTask.LeadDateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewTask.LeadDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewTask.LeadDateTime.Key = serverT.LeadDateTime.Key;
            NewTask.LeadDateTime.OptionListDefined = serverT.LeadDateTime.OptionListDefined;
            NewTask.LeadDateTime.OptionListExclusive = serverT.LeadDateTime.OptionListExclusive;
            NewTask.LeadDateTime.Mandatory = serverT.LeadDateTime.Mandatory;
            NewTask.LeadDateTime.OptionListId = serverT.LeadDateTime.OptionListId;
            NewTask.LeadDateTime.ResourceId = serverT.LeadDateTime.ResourceId;
            NewTask.LeadDateTime.Modifiable = serverT.LeadDateTime.Modifiable;
            NewTask.LeadDateTime.FieldLabel = serverT.LeadDateTime.FieldLabel;
            NewTask.LeadDateTime.FieldName = serverT.LeadDateTime.FieldName;
            NewTask.LeadDateTime.Tag = serverT.LeadDateTime.Tag;
            // SnoozeEndDateTime is the third date group. NullPossible is copied here too, so the
            // client learns from the server whether this value may be left empty.
            NewTask.SnoozeEndDateTime.NullPossible = serverT.SnoozeEndDateTime.NullPossible;
            NewTask.SnoozeEndDateTime.TimeValue = serverT.SnoozeEndDateTime.TimeValue;
            NewTask.SnoozeEndDateTime.DateValue = serverT.SnoozeEndDateTime.DateValue;
            NewTask.SnoozeEndDateTime.Value = serverT.SnoozeEndDateTime.Value;
            NewTask.SnoozeEndDateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewTask.SnoozeEndDateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewTask.SnoozeEndDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewTask.SnoozeEndDateTime.Key = serverT.SnoozeEndDateTime.Key;
            NewTask.SnoozeEndDateTime.OptionListDefined = serverT.SnoozeEndDateTime.OptionListDefined;
            NewTask.SnoozeEndDateTime.OptionListExclusive = serverT.SnoozeEndDateTime.OptionListExclusive;
            NewTask.SnoozeEndDateTime.Mandatory = serverT.SnoozeEndDateTime.Mandatory;
            NewTask.SnoozeEndDateTime.OptionListId = serverT.SnoozeEndDateTime.OptionListId;
            NewTask.SnoozeEndDateTime.ResourceId = serverT.SnoozeEndDateTime.ResourceId;
            NewTask.SnoozeEndDateTime.Modifiable = serverT.SnoozeEndDateTime.Modifiable;
            NewTask.SnoozeEndDateTime.FieldLabel = serverT.SnoozeEndDateTime.FieldLabel;
            NewTask.SnoozeEndDateTime.FieldName = serverT.SnoozeEndDateTime.FieldName;
            NewTask.SnoozeEndDateTime.Tag = serverT.SnoozeEndDateTime.Tag;
            // LeadMinutes uses the numeric layout, so its minimum and maximum come straight from
            // the server instance.
            NewTask.LeadMinutes.Value = serverT.LeadMinutes.Value;
            NewTask.LeadMinutes.MaximumValue = serverT.LeadMinutes.MaximumValue;
            NewTask.LeadMinutes.MinimumValue = serverT.LeadMinutes.MinimumValue;
            NewTask.LeadMinutes.Key = serverT.LeadMinutes.Key;
            NewTask.LeadMinutes.OptionListDefined = serverT.LeadMinutes.OptionListDefined;
            NewTask.LeadMinutes.OptionListExclusive = serverT.LeadMinutes.OptionListExclusive;
            NewTask.LeadMinutes.Mandatory = serverT.LeadMinutes.Mandatory;
            NewTask.LeadMinutes.OptionListId = serverT.LeadMinutes.OptionListId;
            NewTask.LeadMinutes.ResourceId = serverT.LeadMinutes.ResourceId;
            NewTask.LeadMinutes.Modifiable = serverT.LeadMinutes.Modifiable;
            NewTask.LeadMinutes.FieldLabel = serverT.LeadMinutes.FieldLabel;
            NewTask.LeadMinutes.FieldName = serverT.LeadMinutes.FieldName;
            NewTask.LeadMinutes.Tag = serverT.LeadMinutes.Tag;
            // Priority uses the character-limited layout. Its MaximumCharacters and
            // MinimumCharacters travel as the server instance sets them.
            NewTask.Priority.MustBeUserOrGroupKey = serverT.Priority.MustBeUserOrGroupKey;
            NewTask.Priority.MustBeUserKey = serverT.Priority.MustBeUserKey;
            NewTask.Priority.MaximumCharacters = serverT.Priority.MaximumCharacters;
            NewTask.Priority.MinimumCharacters = serverT.Priority.MinimumCharacters;
            NewTask.Priority.Value = serverT.Priority.Value;
            NewTask.Priority.Key = serverT.Priority.Key;
            NewTask.Priority.OptionListDefined = serverT.Priority.OptionListDefined;
            NewTask.Priority.OptionListExclusive = serverT.Priority.OptionListExclusive;
            NewTask.Priority.Mandatory = serverT.Priority.Mandatory;
            NewTask.Priority.OptionListId = serverT.Priority.OptionListId;
            NewTask.Priority.ResourceId = serverT.Priority.ResourceId;
            NewTask.Priority.Modifiable = serverT.Priority.Modifiable;
            NewTask.Priority.FieldLabel = serverT.Priority.FieldLabel;
            NewTask.Priority.FieldName = serverT.Priority.FieldName;
            NewTask.Priority.Tag = serverT.Priority.Tag;
            // Completed, Alarm and IconType each use the numeric layout. Each group repeats the
            // same thirteen members in the same order.
            NewTask.Completed.Value = serverT.Completed.Value;
            NewTask.Completed.MaximumValue = serverT.Completed.MaximumValue;
            NewTask.Completed.MinimumValue = serverT.Completed.MinimumValue;
            NewTask.Completed.Key = serverT.Completed.Key;
            NewTask.Completed.OptionListDefined = serverT.Completed.OptionListDefined;
            NewTask.Completed.OptionListExclusive = serverT.Completed.OptionListExclusive;
            NewTask.Completed.Mandatory = serverT.Completed.Mandatory;
            NewTask.Completed.OptionListId = serverT.Completed.OptionListId;
            NewTask.Completed.ResourceId = serverT.Completed.ResourceId;
            NewTask.Completed.Modifiable = serverT.Completed.Modifiable;
            NewTask.Completed.FieldLabel = serverT.Completed.FieldLabel;
            NewTask.Completed.FieldName = serverT.Completed.FieldName;
            NewTask.Completed.Tag = serverT.Completed.Tag;
            // Alarm uses the numeric layout, as Completed does.
            NewTask.Alarm.Value = serverT.Alarm.Value;
            NewTask.Alarm.MaximumValue = serverT.Alarm.MaximumValue;
            NewTask.Alarm.MinimumValue = serverT.Alarm.MinimumValue;
            NewTask.Alarm.Key = serverT.Alarm.Key;
            NewTask.Alarm.OptionListDefined = serverT.Alarm.OptionListDefined;
            NewTask.Alarm.OptionListExclusive = serverT.Alarm.OptionListExclusive;
            NewTask.Alarm.Mandatory = serverT.Alarm.Mandatory;
            NewTask.Alarm.OptionListId = serverT.Alarm.OptionListId;
            NewTask.Alarm.ResourceId = serverT.Alarm.ResourceId;
            NewTask.Alarm.Modifiable = serverT.Alarm.Modifiable;
            NewTask.Alarm.FieldLabel = serverT.Alarm.FieldLabel;
            NewTask.Alarm.FieldName = serverT.Alarm.FieldName;
            NewTask.Alarm.Tag = serverT.Alarm.Tag;
            // IconType uses the numeric layout, like Completed and Alarm.
            NewTask.IconType.Value = serverT.IconType.Value;
            NewTask.IconType.MaximumValue = serverT.IconType.MaximumValue;
            NewTask.IconType.MinimumValue = serverT.IconType.MinimumValue;
            NewTask.IconType.Key = serverT.IconType.Key;
            NewTask.IconType.OptionListDefined = serverT.IconType.OptionListDefined;
            NewTask.IconType.OptionListExclusive = serverT.IconType.OptionListExclusive;
            NewTask.IconType.Mandatory = serverT.IconType.Mandatory;
            NewTask.IconType.OptionListId = serverT.IconType.OptionListId;
            NewTask.IconType.ResourceId = serverT.IconType.ResourceId;
            NewTask.IconType.Modifiable = serverT.IconType.Modifiable;
            NewTask.IconType.FieldLabel = serverT.IconType.FieldLabel;
            NewTask.IconType.FieldName = serverT.IconType.FieldName;
            NewTask.IconType.Tag = serverT.IconType.Tag;
            // Text uses the character-limited layout, so its default Value arrives together with
            // the character limits that apply to it.
            NewTask.Text.MustBeUserOrGroupKey = serverT.Text.MustBeUserOrGroupKey;
            NewTask.Text.MustBeUserKey = serverT.Text.MustBeUserKey;
            NewTask.Text.MaximumCharacters = serverT.Text.MaximumCharacters;
            NewTask.Text.MinimumCharacters = serverT.Text.MinimumCharacters;
            NewTask.Text.Value = serverT.Text.Value;
            NewTask.Text.Key = serverT.Text.Key;
            NewTask.Text.OptionListDefined = serverT.Text.OptionListDefined;
            NewTask.Text.OptionListExclusive = serverT.Text.OptionListExclusive;
            NewTask.Text.Mandatory = serverT.Text.Mandatory;
            NewTask.Text.OptionListId = serverT.Text.OptionListId;
            NewTask.Text.ResourceId = serverT.Text.ResourceId;
            NewTask.Text.Modifiable = serverT.Text.Modifiable;
            NewTask.Text.FieldLabel = serverT.Text.FieldLabel;
            NewTask.Text.FieldName = serverT.Text.FieldName;
            NewTask.Text.Tag = serverT.Text.Tag;
            // CreationDate's Value, DateValue and TimeValue are whatever the server constructor
            // put in serverT, copied unchanged; this method sets no date of its own.
            NewTask.CreationDate.NullPossible = serverT.CreationDate.NullPossible;
            NewTask.CreationDate.TimeValue = serverT.CreationDate.TimeValue;
            NewTask.CreationDate.DateValue = serverT.CreationDate.DateValue;
            NewTask.CreationDate.Value = serverT.CreationDate.Value;
            NewTask.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewTask.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewTask.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewTask.CreationDate.Key = serverT.CreationDate.Key;
            NewTask.CreationDate.OptionListDefined = serverT.CreationDate.OptionListDefined;
            NewTask.CreationDate.OptionListExclusive = serverT.CreationDate.OptionListExclusive;
            NewTask.CreationDate.Mandatory = serverT.CreationDate.Mandatory;
            NewTask.CreationDate.OptionListId = serverT.CreationDate.OptionListId;
            NewTask.CreationDate.ResourceId = serverT.CreationDate.ResourceId;
            NewTask.CreationDate.Modifiable = serverT.CreationDate.Modifiable;
            NewTask.CreationDate.FieldLabel = serverT.CreationDate.FieldLabel;
            NewTask.CreationDate.FieldName = serverT.CreationDate.FieldName;
            NewTask.CreationDate.Tag = serverT.CreationDate.Tag;
            // Creator uses the character-limited layout, including both MustBeUserKey and
            // MustBeUserOrGroupKey flags as the server sets them.
            NewTask.Creator.MustBeUserOrGroupKey = serverT.Creator.MustBeUserOrGroupKey;
            NewTask.Creator.MustBeUserKey = serverT.Creator.MustBeUserKey;
            NewTask.Creator.MaximumCharacters = serverT.Creator.MaximumCharacters;
            NewTask.Creator.MinimumCharacters = serverT.Creator.MinimumCharacters;
            NewTask.Creator.Value = serverT.Creator.Value;
            NewTask.Creator.Key = serverT.Creator.Key;
            NewTask.Creator.OptionListDefined = serverT.Creator.OptionListDefined;
            NewTask.Creator.OptionListExclusive = serverT.Creator.OptionListExclusive;
            NewTask.Creator.Mandatory = serverT.Creator.Mandatory;
            NewTask.Creator.OptionListId = serverT.Creator.OptionListId;
            NewTask.Creator.ResourceId = serverT.Creator.ResourceId;
            NewTask.Creator.Modifiable = serverT.Creator.Modifiable;
            NewTask.Creator.FieldLabel = serverT.Creator.FieldLabel;
            NewTask.Creator.FieldName = serverT.Creator.FieldName;
            NewTask.Creator.Tag = serverT.Creator.Tag;
            // Parent, ParentKey and ParentContactKey are three separate character-limited groups,
            // each copied with its own flags and limits.
            NewTask.Parent.MustBeUserOrGroupKey = serverT.Parent.MustBeUserOrGroupKey;
            NewTask.Parent.MustBeUserKey = serverT.Parent.MustBeUserKey;
            NewTask.Parent.MaximumCharacters = serverT.Parent.MaximumCharacters;
            NewTask.Parent.MinimumCharacters = serverT.Parent.MinimumCharacters;
            NewTask.Parent.Value = serverT.Parent.Value;
            NewTask.Parent.Key = serverT.Parent.Key;
            NewTask.Parent.OptionListDefined = serverT.Parent.OptionListDefined;
            NewTask.Parent.OptionListExclusive = serverT.Parent.OptionListExclusive;
            NewTask.Parent.Mandatory = serverT.Parent.Mandatory;
            NewTask.Parent.OptionListId = serverT.Parent.OptionListId;
            NewTask.Parent.ResourceId = serverT.Parent.ResourceId;
            NewTask.Parent.Modifiable = serverT.Parent.Modifiable;
            NewTask.Parent.FieldLabel = serverT.Parent.FieldLabel;
            NewTask.Parent.FieldName = serverT.Parent.FieldName;
            NewTask.Parent.Tag = serverT.Parent.Tag;
            // ParentKey uses the same fifteen members as Parent, copied independently from the
            // matching server group.
            NewTask.ParentKey.MustBeUserOrGroupKey = serverT.ParentKey.MustBeUserOrGroupKey;
            NewTask.ParentKey.MustBeUserKey = serverT.ParentKey.MustBeUserKey;
            NewTask.ParentKey.MaximumCharacters = serverT.ParentKey.MaximumCharacters;
            NewTask.ParentKey.MinimumCharacters = serverT.ParentKey.MinimumCharacters;
            NewTask.ParentKey.Value = serverT.ParentKey.Value;
            NewTask.ParentKey.Key = serverT.ParentKey.Key;
            NewTask.ParentKey.OptionListDefined = serverT.ParentKey.OptionListDefined;
            NewTask.ParentKey.OptionListExclusive = serverT.ParentKey.OptionListExclusive;
            NewTask.ParentKey.Mandatory = serverT.ParentKey.Mandatory;
            NewTask.ParentKey.OptionListId = serverT.ParentKey.OptionListId;
            NewTask.ParentKey.ResourceId = serverT.ParentKey.ResourceId;
            NewTask.ParentKey.Modifiable = serverT.ParentKey.Modifiable;
            NewTask.ParentKey.FieldLabel = serverT.ParentKey.FieldLabel;
            NewTask.ParentKey.FieldName = serverT.ParentKey.FieldName;
            NewTask.ParentKey.Tag = serverT.ParentKey.Tag;
            // ParentContactKey is the last character-limited group.
            NewTask.ParentContactKey.MustBeUserOrGroupKey = serverT.ParentContactKey.MustBeUserOrGroupKey;
            NewTask.ParentContactKey.MustBeUserKey = serverT.ParentContactKey.MustBeUserKey;
            NewTask.ParentContactKey.MaximumCharacters = serverT.ParentContactKey.MaximumCharacters;
            NewTask.ParentContactKey.MinimumCharacters = serverT.ParentContactKey.MinimumCharacters;
            NewTask.ParentContactKey.Value = serverT.ParentContactKey.Value;
            NewTask.ParentContactKey.Key = serverT.ParentContactKey.Key;
            NewTask.ParentContactKey.OptionListDefined = serverT.ParentContactKey.OptionListDefined;
            NewTask.ParentContactKey.OptionListExclusive = serverT.ParentContactKey.OptionListExclusive;
            NewTask.ParentContactKey.Mandatory = serverT.ParentContactKey.Mandatory;
            NewTask.ParentContactKey.OptionListId = serverT.ParentContactKey.OptionListId;
            NewTask.ParentContactKey.ResourceId = serverT.ParentContactKey.ResourceId;
            NewTask.ParentContactKey.Modifiable = serverT.ParentContactKey.Modifiable;
            NewTask.ParentContactKey.FieldLabel = serverT.ParentContactKey.FieldLabel;
            NewTask.ParentContactKey.FieldName = serverT.ParentContactKey.FieldName;
            NewTask.ParentContactKey.Tag = serverT.ParentContactKey.Tag;
            // PersonalActivity is the last of the eight groups with numeric bounds and the last
            // field group copied.
            NewTask.PersonalActivity.Value = serverT.PersonalActivity.Value;
            NewTask.PersonalActivity.MaximumValue = serverT.PersonalActivity.MaximumValue;
            NewTask.PersonalActivity.MinimumValue = serverT.PersonalActivity.MinimumValue;
            NewTask.PersonalActivity.Key = serverT.PersonalActivity.Key;
            NewTask.PersonalActivity.OptionListDefined = serverT.PersonalActivity.OptionListDefined;
            NewTask.PersonalActivity.OptionListExclusive = serverT.PersonalActivity.OptionListExclusive;
            NewTask.PersonalActivity.Mandatory = serverT.PersonalActivity.Mandatory;
            NewTask.PersonalActivity.OptionListId = serverT.PersonalActivity.OptionListId;
            NewTask.PersonalActivity.ResourceId = serverT.PersonalActivity.ResourceId;
            NewTask.PersonalActivity.Modifiable = serverT.PersonalActivity.Modifiable;
            NewTask.PersonalActivity.FieldLabel = serverT.PersonalActivity.FieldLabel;
            NewTask.PersonalActivity.FieldName = serverT.PersonalActivity.FieldName;
            NewTask.PersonalActivity.Tag = serverT.PersonalActivity.Tag;
            // After the twenty-one field groups, record-level settings are copied as single values
            // with no rule metadata attached.
            NewTask.IsModifiable = serverT.IsModifiable;
            NewTask.IsTemplated = serverT.IsTemplated;
            NewTask.IsCaseFollowUp = serverT.IsCaseFollowUp;
            NewTask.IsScheduledActionPlanTask = serverT.IsScheduledActionPlanTask;
            // OwnerAddressBook is copied by a single assignment, as the flags above are.
            NewTask.OwnerAddressBook = serverT.OwnerAddressBook;

            // The task's own Key is assigned last. It is separate from the per-field Key members
            // copied in each group above.
            NewTask.Key = serverT.Key;


        }
        catch (MxException e)
        {
            // Resets the result even if the try block already set it to true, so any MxException
            // yields false.
            functionReturnValue = false;

            // errMsg is created only on this path; on success it stays null.
            errMsg = new ErrorMessage();

            // Only ErrorDetail and ErrorMessage are copied from the exception into errMsg.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // Returns true only when the constructor and every copy finished without an exception. For
        // example, an MxException in the constructor gives false, NewTask null and errMsg set,
        // while one during copying gives false with NewTask partly filled.
        return functionReturnValue;
    }
}
