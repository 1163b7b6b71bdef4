/*
 * Builds a blank fax-activity record for a web client. It creates a data-layer
 * Valraria.Data.AutoCampaignFaxActivity and copies its starting values and per-field settings into
 * a new service-side AutoCampaignFaxActivity, which goes back through an out parameter. The one
 * web method works through the fields in turn and copies each one property by property: its value
 * plus settings such as length or value limits, option-list flags, mandatory and modifiable flags,
 * labels and tags. The bool result reports success. An MxException raised while building or
 * copying becomes an ErrorMessage out value and is not rethrown.
 */
using System.Web;
using System.Web.Services;

using System.Web.Services.Protocols;
using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Published as a web service operation that takes no input. Every value comes from a newly
    /// built data-layer object, so the defaults a caller gets are whatever that object's
    /// constructor supplies. Results come back through the two out parameters and the bool return
    /// value.
    /// </summary>
    [WebMethod()]
    public bool CreateNewAutoCampaignFaxActivity(out AutoCampaignFaxActivity NewAutoCampaignFaxActivity, out ErrorMessage errMsg)
    {
        // Starts as success, and only the MxException handler below sets it to false. A true
        // return therefore means every copy statement ran.
        bool bRet = true;
        // C# requires out parameters to be assigned before the method returns. Nulling both at the
        // start covers the catch path, where the activity may never have been created. It also
        // leaves errMsg null on success, so callers can test it.
        NewAutoCampaignFaxActivity = null;
        errMsg = null;
        // Only Valraria.Data.MxException is caught. Any other exception thrown here, whether by a
        // constructor or by a property getter or setter, leaves the method without a return value
        // and reaches the web service caller as an unhandled error.
        try
        {
            // The data-layer object serves only as a template: its constructor supplies the
            // default values and field settings, and the object is dropped when the method ends.
            // It is built before the out object is assigned, so an MxException from this
            // constructor leaves NewAutoCampaignFaxActivity still null.
            Valraria.Data.AutoCampaignFaxActivity el = new Valraria.Data.AutoCampaignFaxActivity();
            // Assigned to the out parameter at once. If a later copy throws MxException, the
            // caller receives this partly filled object together with a false return, so check the
            // bool and not whether the activity is null.
            NewAutoCampaignFaxActivity = new AutoCampaignFaxActivity();
            // The copies below reach straight into sub-objects such as Name and Description, so
            // they rely on this type's constructor having created them. Each property is copied
            // one at a time. Any property not listed here keeps the value the service-side
            // constructor gave it, and a new field on the data class appears in the result only
            // once matching lines are added.
            NewAutoCampaignFaxActivity.Name.MustBeUserOrGroupKey = el.Name.MustBeUserOrGroupKey;
            // MustBeUserOrGroupKey and MustBeUserKey appear only in blocks that also carry
            // character limits. They are passed through without being checked here.
            NewAutoCampaignFaxActivity.Name.MustBeUserKey = el.Name.MustBeUserKey;
            NewAutoCampaignFaxActivity.Name.MaximumCharacters = el.Name.MaximumCharacters;
            NewAutoCampaignFaxActivity.Name.MinimumCharacters = el.Name.MinimumCharacters;
            // Value carries the field's default text. The MinimumCharacters and MaximumCharacters
            // just above are returned with it, giving the client the length bounds that go with
            // this text.
            NewAutoCampaignFaxActivity.Name.Value = el.Name.Value;
            // Key is copied for each field and again for the whole activity at the end. These are
            // separate properties on separate objects.
            NewAutoCampaignFaxActivity.Name.Key = el.Name.Key;
            // Every field block in this method copies the same ten shared properties: Key,
            // OptionListDefined, OptionListExclusive, Mandatory, OptionListId, ResourceId,
            // Modifiable, FieldLabel, FieldName and Tag. The block's length then shows its kind:
            // 15 lines means character limits and key flags, 13 means MinimumValue and
            // MaximumValue, 17 means date-time parts and patterns, and 11 means Value only.
            NewAutoCampaignFaxActivity.Name.OptionListDefined = el.Name.OptionListDefined;
            NewAutoCampaignFaxActivity.Name.OptionListExclusive = el.Name.OptionListExclusive;
            // Mandatory and Modifiable are copied as they are. Nothing in this method checks or
            // enforces them.
            NewAutoCampaignFaxActivity.Name.Mandatory = el.Name.Mandatory;
            NewAutoCampaignFaxActivity.Name.OptionListId = el.Name.OptionListId;
            // ResourceId, FieldLabel and FieldName are copied as the template stores them. They
            // are not looked up, resolved or translated here.
            NewAutoCampaignFaxActivity.Name.ResourceId = el.Name.ResourceId;
            NewAutoCampaignFaxActivity.Name.Modifiable = el.Name.Modifiable;
            NewAutoCampaignFaxActivity.Name.FieldLabel = el.Name.FieldLabel;
            NewAutoCampaignFaxActivity.Name.FieldName = el.Name.FieldName;
            NewAutoCampaignFaxActivity.Name.Tag = el.Name.Tag;
            // Description repeats the Name block property for property, including the two key
            // flags and the character limits, because both sub-objects expose the same set of
            // properties.
            NewAutoCampaignFaxActivity.Description.MustBeUserOrGroupKey = el.Description.MustBeUserOrGroupKey;
            NewAutoCampaignFaxActivity.Description.MustBeUserKey = el.Description.MustBeUserKey;
            NewAutoCampaignFaxActivity.Description.MaximumCharacters = el.Description.MaximumCharacters;
            NewAutoCampaignFaxActivity.Description.MinimumCharacters = el.Description.MinimumCharacters;
            NewAutoCampaignFaxActivity.Description.Value = el.Description.Value;
            NewAutoCampaignFaxActivity.Description.Key = el.Description.Key;
            NewAutoCampaignFaxActivity.Description.OptionListDefined = el.Description.OptionListDefined;
            NewAutoCampaignFaxActivity.Description.OptionListExclusive = el.Description.OptionListExclusive;
            NewAutoCampaignFaxActivity.Description.Mandatory = el.Description.Mandatory;
            NewAutoCampaignFaxActivity.Description.OptionListId = el.Description.OptionListId;
            NewAutoCampaignFaxActivity.Description.ResourceId = el.Description.ResourceId;
            NewAutoCampaignFaxActivity.Description.Modifiable = el.Description.Modifiable;
            NewAutoCampaignFaxActivity.Description.FieldLabel = el.Description.FieldLabel;
            NewAutoCampaignFaxActivity.Description.FieldName = el.Description.FieldName;
            NewAutoCampaignFaxActivity.Description.Tag = el.Description.Tag;            
            // NumberOfDaysToDelayStart is the first range-style block. In place of character
            // limits it carries MinimumValue and MaximumValue next to Value, and it has no user or
            // group key flags.
            NewAutoCampaignFaxActivity.NumberOfDaysToDelayStart.Value = el.NumberOfDaysToDelayStart.Value;
            // The bounds are copied without checking that Value lies between them. Whatever the
            // template holds for the three numbers is passed on unchanged.
            NewAutoCampaignFaxActivity.NumberOfDaysToDelayStart.MaximumValue = el.NumberOfDaysToDelayStart.MaximumValue;
            NewAutoCampaignFaxActivity.NumberOfDaysToDelayStart.MinimumValue = el.NumberOfDaysToDelayStart.MinimumValue;
            NewAutoCampaignFaxActivity.NumberOfDaysToDelayStart.Key = el.NumberOfDaysToDelayStart.Key;
            NewAutoCampaignFaxActivity.NumberOfDaysToDelayStart.OptionListDefined = el.NumberOfDaysToDelayStart.OptionListDefined;
            NewAutoCampaignFaxActivity.NumberOfDaysToDelayStart.OptionListExclusive = el.NumberOfDaysToDelayStart.OptionListExclusive;
            NewAutoCampaignFaxActivity.NumberOfDaysToDelayStart.Mandatory = el.NumberOfDaysToDelayStart.Mandatory;
            NewAutoCampaignFaxActivity.NumberOfDaysToDelayStart.OptionListId = el.NumberOfDaysToDelayStart.OptionListId;
            NewAutoCampaignFaxActivity.NumberOfDaysToDelayStart.ResourceId = el.NumberOfDaysToDelayStart.ResourceId;
            NewAutoCampaignFaxActivity.NumberOfDaysToDelayStart.Modifiable = el.NumberOfDaysToDelayStart.Modifiable;
            NewAutoCampaignFaxActivity.NumberOfDaysToDelayStart.FieldLabel = el.NumberOfDaysToDelayStart.FieldLabel;
            NewAutoCampaignFaxActivity.NumberOfDaysToDelayStart.FieldName = el.NumberOfDaysToDelayStart.FieldName;
            NewAutoCampaignFaxActivity.NumberOfDaysToDelayStart.Tag = el.NumberOfDaysToDelayStart.Tag;
            // StartTime is a date-time field. NullPossible, TimeValue, DateValue and Value come
            // from the template, but its three format patterns do not.
            NewAutoCampaignFaxActivity.StartTime.NullPossible = el.StartTime.NullPossible;
            // TimeValue, DateValue and Value are each assigned on their own; none is derived from
            // the others here. The client receives all three exactly as the template holds them.
            NewAutoCampaignFaxActivity.StartTime.TimeValue = el.StartTime.TimeValue;
            NewAutoCampaignFaxActivity.StartTime.DateValue = el.StartTime.DateValue;
            NewAutoCampaignFaxActivity.StartTime.Value = el.StartTime.Value;
            // The patterns come from static members of Valraria.Data.MxDateTime, not from
            // el.StartTime. Every date-time field in the result therefore gets the same pattern
            // strings, whatever the template instance holds.
            NewAutoCampaignFaxActivity.StartTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewAutoCampaignFaxActivity.StartTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewAutoCampaignFaxActivity.StartTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewAutoCampaignFaxActivity.StartTime.Key = el.StartTime.Key;
            NewAutoCampaignFaxActivity.StartTime.OptionListDefined = el.StartTime.OptionListDefined;
            NewAutoCampaignFaxActivity.StartTime.OptionListExclusive = el.StartTime.OptionListExclusive;
            NewAutoCampaignFaxActivity.StartTime.Mandatory = el.StartTime.Mandatory;
            NewAutoCampaignFaxActivity.StartTime.OptionListId = el.StartTime.OptionListId;
            NewAutoCampaignFaxActivity.StartTime.ResourceId = el.StartTime.ResourceId;
            NewAutoCampaignFaxActivity.StartTime.Modifiable = el.StartTime.Modifiable;
            NewAutoCampaignFaxActivity.StartTime.FieldLabel = el.StartTime.FieldLabel;
            NewAutoCampaignFaxActivity.StartTime.FieldName = el.StartTime.FieldName;
            NewAutoCampaignFaxActivity.StartTime.Tag = el.StartTime.Tag;
            // FinishTime repeats the StartTime block, including the shared static patterns. The
            // two date-time fields therefore always carry identical format patterns in the result.
            NewAutoCampaignFaxActivity.FinishTime.NullPossible = el.FinishTime.NullPossible;
            NewAutoCampaignFaxActivity.FinishTime.TimeValue = el.FinishTime.TimeValue;
            NewAutoCampaignFaxActivity.FinishTime.DateValue = el.FinishTime.DateValue;
            NewAutoCampaignFaxActivity.FinishTime.Value = el.FinishTime.Value;
            NewAutoCampaignFaxActivity.FinishTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewAutoCampaignFaxActivity.FinishTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewAutoCampaignFaxActivity.FinishTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewAutoCampaignFaxActivity.FinishTime.Key = el.FinishTime.Key;
            NewAutoCampaignFaxActivity.FinishTime.OptionListDefined = el.FinishTime.OptionListDefined;
            NewAutoCampaignFaxActivity.FinishTime.OptionListExclusive = el.FinishTime.OptionListExclusive;
            NewAutoCampaignFaxActivity.FinishTime.Mandatory = el.FinishTime.Mandatory;
            NewAutoCampaignFaxActivity.FinishTime.OptionListId = el.FinishTime.OptionListId;
            NewAutoCampaignFaxActivity.FinishTime.ResourceId = el.FinishTime.ResourceId;
            NewAutoCampaignFaxActivity.FinishTime.Modifiable = el.FinishTime.Modifiable;
            NewAutoCampaignFaxActivity.FinishTime.FieldLabel = el.FinishTime.FieldLabel;
            NewAutoCampaignFaxActivity.FinishTime.FieldName = el.FinishTime.FieldName;
            NewAutoCampaignFaxActivity.FinishTime.Tag = el.FinishTime.Tag;
            // The counters from here through NumberOfUnsubscribedClicked are all thirteen-line
            // range-style blocks of Value, MaximumValue and MinimumValue. On a new record they
            // hold only what the template's constructor set.
            NewAutoCampaignFaxActivity.NumberOfSucceededSent.Value = el.NumberOfSucceededSent.Value;
            NewAutoCampaignFaxActivity.NumberOfSucceededSent.MaximumValue = el.NumberOfSucceededSent.MaximumValue;
            NewAutoCampaignFaxActivity.NumberOfSucceededSent.MinimumValue = el.NumberOfSucceededSent.MinimumValue;
            NewAutoCampaignFaxActivity.NumberOfSucceededSent.Key = el.NumberOfSucceededSent.Key;
            NewAutoCampaignFaxActivity.NumberOfSucceededSent.OptionListDefined = el.NumberOfSucceededSent.OptionListDefined;
            NewAutoCampaignFaxActivity.NumberOfSucceededSent.OptionListExclusive = el.NumberOfSucceededSent.OptionListExclusive;
            NewAutoCampaignFaxActivity.NumberOfSucceededSent.Mandatory = el.NumberOfSucceededSent.Mandatory;
            NewAutoCampaignFaxActivity.NumberOfSucceededSent.OptionListId = el.NumberOfSucceededSent.OptionListId;
            NewAutoCampaignFaxActivity.NumberOfSucceededSent.ResourceId = el.NumberOfSucceededSent.ResourceId;
            NewAutoCampaignFaxActivity.NumberOfSucceededSent.Modifiable = el.NumberOfSucceededSent.Modifiable;
            NewAutoCampaignFaxActivity.NumberOfSucceededSent.FieldLabel = el.NumberOfSucceededSent.FieldLabel;
            NewAutoCampaignFaxActivity.NumberOfSucceededSent.FieldName = el.NumberOfSucceededSent.FieldName;
            NewAutoCampaignFaxActivity.NumberOfSucceededSent.Tag = el.NumberOfSucceededSent.Tag;
            // NumberOfFailedSent and NumberOfPendingSent have the same shape as
            // NumberOfSucceededSent. The three are copied separately and nothing here ties their
            // values together. For example, template values of 0, 0 and 0 come back as exactly 0,
            // 0 and 0.
            NewAutoCampaignFaxActivity.NumberOfFailedSent.Value = el.NumberOfFailedSent.Value;
            NewAutoCampaignFaxActivity.NumberOfFailedSent.MaximumValue = el.NumberOfFailedSent.MaximumValue;
            NewAutoCampaignFaxActivity.NumberOfFailedSent.MinimumValue = el.NumberOfFailedSent.MinimumValue;
            NewAutoCampaignFaxActivity.NumberOfFailedSent.Key = el.NumberOfFailedSent.Key;
            NewAutoCampaignFaxActivity.NumberOfFailedSent.OptionListDefined = el.NumberOfFailedSent.OptionListDefined;
            NewAutoCampaignFaxActivity.NumberOfFailedSent.OptionListExclusive = el.NumberOfFailedSent.OptionListExclusive;
            NewAutoCampaignFaxActivity.NumberOfFailedSent.Mandatory = el.NumberOfFailedSent.Mandatory;
            NewAutoCampaignFaxActivity.NumberOfFailedSent.OptionListId = el.NumberOfFailedSent.OptionListId;
            NewAutoCampaignFaxActivity.NumberOfFailedSent.ResourceId = el.NumberOfFailedSent.ResourceId;
            NewAutoCampaignFaxActivity.NumberOfFailedSent.Modifiable = el.NumberOfFailedSent.Modifiable;
            NewAutoCampaignFaxActivity.NumberOfFailedSent.FieldLabel = el.NumberOfFailedSent.FieldLabel;
            NewAutoCampaignFaxActivity.NumberOfFailedSent.FieldName = el.NumberOfFailedSent.FieldName;
            NewAutoCampaignFaxActivity.NumberOfFailedSent.Tag = el.NumberOfFailedSent.Tag;
            NewAutoCampaignFaxActivity.NumberOfPendingSent.Value = el.NumberOfPendingSent.Value;
            NewAutoCampaignFaxActivity.NumberOfPendingSent.MaximumValue = el.NumberOfPendingSent.MaximumValue;
            NewAutoCampaignFaxActivity.NumberOfPendingSent.MinimumValue = el.NumberOfPendingSent.MinimumValue;
            NewAutoCampaignFaxActivity.NumberOfPendingSent.Key = el.NumberOfPendingSent.Key;
            NewAutoCampaignFaxActivity.NumberOfPendingSent.OptionListDefined = el.NumberOfPendingSent.OptionListDefined;
            NewAutoCampaignFaxActivity.NumberOfPendingSent.OptionListExclusive = el.NumberOfPendingSent.OptionListExclusive;
            NewAutoCampaignFaxActivity.NumberOfPendingSent.Mandatory = el.NumberOfPendingSent.Mandatory;
            NewAutoCampaignFaxActivity.NumberOfPendingSent.OptionListId = el.NumberOfPendingSent.OptionListId;
            NewAutoCampaignFaxActivity.NumberOfPendingSent.ResourceId = el.NumberOfPendingSent.ResourceId;
            NewAutoCampaignFaxActivity.NumberOfPendingSent.Modifiable = el.NumberOfPendingSent.Modifiable;
            NewAutoCampaignFaxActivity.NumberOfPendingSent.FieldLabel = el.NumberOfPendingSent.FieldLabel;
            NewAutoCampaignFaxActivity.NumberOfPendingSent.FieldName = el.NumberOfPendingSent.FieldName;
            NewAutoCampaignFaxActivity.NumberOfPendingSent.Tag = el.NumberOfPendingSent.Tag;
            NewAutoCampaignFaxActivity.NumberOfEmailOpened.Value = el.NumberOfEmailOpened.Value;
            NewAutoCampaignFaxActivity.NumberOfEmailOpened.MaximumValue = el.NumberOfEmailOpened.MaximumValue;
            NewAutoCampaignFaxActivity.NumberOfEmailOpened.MinimumValue = el.NumberOfEmailOpened.MinimumValue;
            NewAutoCampaignFaxActivity.NumberOfEmailOpened.Key = el.NumberOfEmailOpened.Key;
            NewAutoCampaignFaxActivity.NumberOfEmailOpened.OptionListDefined = el.NumberOfEmailOpened.OptionListDefined;
            NewAutoCampaignFaxActivity.NumberOfEmailOpened.OptionListExclusive = el.NumberOfEmailOpened.OptionListExclusive;
            NewAutoCampaignFaxActivity.NumberOfEmailOpened.Mandatory = el.NumberOfEmailOpened.Mandatory;
            NewAutoCampaignFaxActivity.NumberOfEmailOpened.OptionListId = el.NumberOfEmailOpened.OptionListId;
            NewAutoCampaignFaxActivity.NumberOfEmailOpened.ResourceId = el.NumberOfEmailOpened.ResourceId;
            NewAutoCampaignFaxActivity.NumberOfEmailOpened.Modifiable = el.NumberOfEmailOpened.Modifiable;
            NewAutoCampaignFaxActivity.NumberOfEmailOpened.FieldLabel = el.NumberOfEmailOpened.FieldLabel;
            NewAutoCampaignFaxActivity.NumberOfEmailOpened.FieldName = el.NumberOfEmailOpened.FieldName;
            NewAutoCampaignFaxActivity.NumberOfEmailOpened.Tag = el.NumberOfEmailOpened.Tag;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked.Value = el.NumberOfEmailUrlClicked.Value;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked.MaximumValue = el.NumberOfEmailUrlClicked.MaximumValue;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked.MinimumValue = el.NumberOfEmailUrlClicked.MinimumValue;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked.Key = el.NumberOfEmailUrlClicked.Key;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked.OptionListDefined = el.NumberOfEmailUrlClicked.OptionListDefined;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked.OptionListExclusive = el.NumberOfEmailUrlClicked.OptionListExclusive;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked.Mandatory = el.NumberOfEmailUrlClicked.Mandatory;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked.OptionListId = el.NumberOfEmailUrlClicked.OptionListId;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked.ResourceId = el.NumberOfEmailUrlClicked.ResourceId;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked.Modifiable = el.NumberOfEmailUrlClicked.Modifiable;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked.FieldLabel = el.NumberOfEmailUrlClicked.FieldLabel;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked.FieldName = el.NumberOfEmailUrlClicked.FieldName;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked.Tag = el.NumberOfEmailUrlClicked.Tag;
            // NumberOfEmailUrlClicked1 to NumberOfEmailUrlClicked4 are four separate fields, each
            // copied in its own block. There is no loop, so any further numbered field would need
            // its own block.
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked1.Value = el.NumberOfEmailUrlClicked1.Value;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked1.MaximumValue = el.NumberOfEmailUrlClicked1.MaximumValue;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked1.MinimumValue = el.NumberOfEmailUrlClicked1.MinimumValue;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked1.Key = el.NumberOfEmailUrlClicked1.Key;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked1.OptionListDefined = el.NumberOfEmailUrlClicked1.OptionListDefined;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked1.OptionListExclusive = el.NumberOfEmailUrlClicked1.OptionListExclusive;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked1.Mandatory = el.NumberOfEmailUrlClicked1.Mandatory;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked1.OptionListId = el.NumberOfEmailUrlClicked1.OptionListId;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked1.ResourceId = el.NumberOfEmailUrlClicked1.ResourceId;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked1.Modifiable = el.NumberOfEmailUrlClicked1.Modifiable;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked1.FieldLabel = el.NumberOfEmailUrlClicked1.FieldLabel;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked1.FieldName = el.NumberOfEmailUrlClicked1.FieldName;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked1.Tag = el.NumberOfEmailUrlClicked1.Tag;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked2.Value = el.NumberOfEmailUrlClicked2.Value;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked2.MaximumValue = el.NumberOfEmailUrlClicked2.MaximumValue;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked2.MinimumValue = el.NumberOfEmailUrlClicked2.MinimumValue;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked2.Key = el.NumberOfEmailUrlClicked2.Key;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked2.OptionListDefined = el.NumberOfEmailUrlClicked2.OptionListDefined;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked2.OptionListExclusive = el.NumberOfEmailUrlClicked2.OptionListExclusive;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked2.Mandatory = el.NumberOfEmailUrlClicked2.Mandatory;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked2.OptionListId = el.NumberOfEmailUrlClicked2.OptionListId;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked2.ResourceId = el.NumberOfEmailUrlClicked2.ResourceId;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked2.Modifiable = el.NumberOfEmailUrlClicked2.Modifiable;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked2.FieldLabel = el.NumberOfEmailUrlClicked2.FieldLabel;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked2.FieldName = el.NumberOfEmailUrlClicked2.FieldName;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked2.Tag = el.NumberOfEmailUrlClicked2.Tag;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked3.Value = el.NumberOfEmailUrlClicked3.Value;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked3.MaximumValue = el.NumberOfEmailUrlClicked3.MaximumValue;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked3.MinimumValue = el.NumberOfEmailUrlClicked3.MinimumValue;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked3.Key = el.NumberOfEmailUrlClicked3.Key;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked3.OptionListDefined = el.NumberOfEmailUrlClicked3.OptionListDefined;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked3.OptionListExclusive = el.NumberOfEmailUrlClicked3.OptionListExclusive;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked3.Mandatory = el.NumberOfEmailUrlClicked3.Mandatory;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked3.OptionListId = el.NumberOfEmailUrlClicked3.OptionListId;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked3.ResourceId = el.NumberOfEmailUrlClicked3.ResourceId;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked3.Modifiable = el.NumberOfEmailUrlClicked3.Modifiable;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked3.FieldLabel = el.NumberOfEmailUrlClicked3.FieldLabel;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked3.FieldName = el.NumberOfEmailUrlClicked3.FieldName;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked3.Tag = el.NumberOfEmailUrlClicked3.Tag;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked4.Value = el.NumberOfEmailUrlClicked4.Value;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked4.MaximumValue = el.NumberOfEmailUrlClicked4.MaximumValue;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked4.MinimumValue = el.NumberOfEmailUrlClicked4.MinimumValue;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked4.Key = el.NumberOfEmailUrlClicked4.Key;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked4.OptionListDefined = el.NumberOfEmailUrlClicked4.OptionListDefined;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked4.OptionListExclusive = el.NumberOfEmailUrlClicked4.OptionListExclusive;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked4.Mandatory = el.NumberOfEmailUrlClicked4.Mandatory;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked4.OptionListId = el.NumberOfEmailUrlClicked4.OptionListId;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked4.ResourceId = el.NumberOfEmailUrlClicked4.ResourceId;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked4.Modifiable = el.NumberOfEmailUrlClicked4.Modifiable;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked4.FieldLabel = el.NumberOfEmailUrlClicked4.FieldLabel;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked4.FieldName = el.NumberOfEmailUrlClicked4.FieldName;
            NewAutoCampaignFaxActivity.NumberOfEmailUrlClicked4.Tag = el.NumberOfEmailUrlClicked4.Tag;
            // NumberOfUnsubscribedClicked is the last range-style block. After it the method goes
            // back to text-style and value-only fields.
            NewAutoCampaignFaxActivity.NumberOfUnsubscribedClicked.Value = el.NumberOfUnsubscribedClicked.Value;
            NewAutoCampaignFaxActivity.NumberOfUnsubscribedClicked.MaximumValue = el.NumberOfUnsubscribedClicked.MaximumValue;
            NewAutoCampaignFaxActivity.NumberOfUnsubscribedClicked.MinimumValue = el.NumberOfUnsubscribedClicked.MinimumValue;
            NewAutoCampaignFaxActivity.NumberOfUnsubscribedClicked.Key = el.NumberOfUnsubscribedClicked.Key;
            NewAutoCampaignFaxActivity.NumberOfUnsubscribedClicked.OptionListDefined = el.NumberOfUnsubscribedClicked.OptionListDefined;
            NewAutoCampaignFaxActivity.NumberOfUnsubscribedClicked.OptionListExclusive = el.NumberOfUnsubscribedClicked.OptionListExclusive;
            NewAutoCampaignFaxActivity.NumberOfUnsubscribedClicked.Mandatory = el.NumberOfUnsubscribedClicked.Mandatory;
            NewAutoCampaignFaxActivity.NumberOfUnsubscribedClicked.OptionListId = el.NumberOfUnsubscribedClicked.OptionListId;
            NewAutoCampaignFaxActivity.NumberOfUnsubscribedClicked.ResourceId = el.NumberOfUnsubscribedClicked.ResourceId;
            NewAutoCampaignFaxActivity.NumberOfUnsubscribedClicked.Modifiable = el.NumberOfUnsubscribedClicked.Modifiable;
            NewAutoCampaignFaxActivity.NumberOfUnsubscribedClicked.FieldLabel = el.NumberOfUnsubscribedClicked.FieldLabel;
            NewAutoCampaignFaxActivity.NumberOfUnsubscribedClicked.FieldName = el.NumberOfUnsubscribedClicked.FieldName;
            NewAutoCampaignFaxActivity.NumberOfUnsubscribedClicked.Tag = el.NumberOfUnsubscribedClicked.Tag;
            // TemplateName is a fifteen-line text-style block with the same properties as Name and
            // Description.
            NewAutoCampaignFaxActivity.TemplateName.MustBeUserOrGroupKey = el.TemplateName.MustBeUserOrGroupKey;
            NewAutoCampaignFaxActivity.TemplateName.MustBeUserKey = el.TemplateName.MustBeUserKey;
            NewAutoCampaignFaxActivity.TemplateName.MaximumCharacters = el.TemplateName.MaximumCharacters;
            NewAutoCampaignFaxActivity.TemplateName.MinimumCharacters = el.TemplateName.MinimumCharacters;
            NewAutoCampaignFaxActivity.TemplateName.Value = el.TemplateName.Value;
            NewAutoCampaignFaxActivity.TemplateName.Key = el.TemplateName.Key;
            NewAutoCampaignFaxActivity.TemplateName.OptionListDefined = el.TemplateName.OptionListDefined;
            NewAutoCampaignFaxActivity.TemplateName.OptionListExclusive = el.TemplateName.OptionListExclusive;
            NewAutoCampaignFaxActivity.TemplateName.Mandatory = el.TemplateName.Mandatory;
            NewAutoCampaignFaxActivity.TemplateName.OptionListId = el.TemplateName.OptionListId;
            NewAutoCampaignFaxActivity.TemplateName.ResourceId = el.TemplateName.ResourceId;
            NewAutoCampaignFaxActivity.TemplateName.Modifiable = el.TemplateName.Modifiable;
            NewAutoCampaignFaxActivity.TemplateName.FieldLabel = el.TemplateName.FieldLabel;
            NewAutoCampaignFaxActivity.TemplateName.FieldName = el.TemplateName.FieldName;
            NewAutoCampaignFaxActivity.TemplateName.Tag = el.TemplateName.Tag;
            // LogSuccessfulActivity carries only Value and the ten shared properties, with no
            // limits or key flags. That gives the eleven-line block shape.
            NewAutoCampaignFaxActivity.LogSuccessfulActivity.Value = el.LogSuccessfulActivity.Value;
            NewAutoCampaignFaxActivity.LogSuccessfulActivity.Key = el.LogSuccessfulActivity.Key;
            NewAutoCampaignFaxActivity.LogSuccessfulActivity.OptionListDefined = el.LogSuccessfulActivity.OptionListDefined;
            NewAutoCampaignFaxActivity.LogSuccessfulActivity.OptionListExclusive = el.LogSuccessfulActivity.OptionListExclusive;
            NewAutoCampaignFaxActivity.LogSuccessfulActivity.Mandatory = el.LogSuccessfulActivity.Mandatory;
            NewAutoCampaignFaxActivity.LogSuccessfulActivity.OptionListId = el.LogSuccessfulActivity.OptionListId;
            NewAutoCampaignFaxActivity.LogSuccessfulActivity.ResourceId = el.LogSuccessfulActivity.ResourceId;
            NewAutoCampaignFaxActivity.LogSuccessfulActivity.Modifiable = el.LogSuccessfulActivity.Modifiable;
            NewAutoCampaignFaxActivity.LogSuccessfulActivity.FieldLabel = el.LogSuccessfulActivity.FieldLabel;
            NewAutoCampaignFaxActivity.LogSuccessfulActivity.FieldName = el.LogSuccessfulActivity.FieldName;
            NewAutoCampaignFaxActivity.LogSuccessfulActivity.Tag = el.LogSuccessfulActivity.Tag;
            // LogUnsuccessfulActivity mirrors LogSuccessfulActivity property for property, with no
            // differences in what is copied.
            NewAutoCampaignFaxActivity.LogUnsuccessfulActivity.Value = el.LogUnsuccessfulActivity.Value;
            NewAutoCampaignFaxActivity.LogUnsuccessfulActivity.Key = el.LogUnsuccessfulActivity.Key;
            NewAutoCampaignFaxActivity.LogUnsuccessfulActivity.OptionListDefined = el.LogUnsuccessfulActivity.OptionListDefined;
            NewAutoCampaignFaxActivity.LogUnsuccessfulActivity.OptionListExclusive = el.LogUnsuccessfulActivity.OptionListExclusive;
            NewAutoCampaignFaxActivity.LogUnsuccessfulActivity.Mandatory = el.LogUnsuccessfulActivity.Mandatory;
            NewAutoCampaignFaxActivity.LogUnsuccessfulActivity.OptionListId = el.LogUnsuccessfulActivity.OptionListId;
            NewAutoCampaignFaxActivity.LogUnsuccessfulActivity.ResourceId = el.LogUnsuccessfulActivity.ResourceId;
            NewAutoCampaignFaxActivity.LogUnsuccessfulActivity.Modifiable = el.LogUnsuccessfulActivity.Modifiable;
            NewAutoCampaignFaxActivity.LogUnsuccessfulActivity.FieldLabel = el.LogUnsuccessfulActivity.FieldLabel;
            NewAutoCampaignFaxActivity.LogUnsuccessfulActivity.FieldName = el.LogUnsuccessfulActivity.FieldName;
            NewAutoCampaignFaxActivity.LogUnsuccessfulActivity.Tag = el.LogUnsuccessfulActivity.Tag;
            // Printer is the fourth and last text-style block, after Name, Description and
            // TemplateName.
            NewAutoCampaignFaxActivity.Printer.MustBeUserOrGroupKey = el.Printer.MustBeUserOrGroupKey;
            NewAutoCampaignFaxActivity.Printer.MustBeUserKey = el.Printer.MustBeUserKey;
            NewAutoCampaignFaxActivity.Printer.MaximumCharacters = el.Printer.MaximumCharacters;
            NewAutoCampaignFaxActivity.Printer.MinimumCharacters = el.Printer.MinimumCharacters;
            NewAutoCampaignFaxActivity.Printer.Value = el.Printer.Value;
            NewAutoCampaignFaxActivity.Printer.Key = el.Printer.Key;
            NewAutoCampaignFaxActivity.Printer.OptionListDefined = el.Printer.OptionListDefined;
            NewAutoCampaignFaxActivity.Printer.OptionListExclusive = el.Printer.OptionListExclusive;
            NewAutoCampaignFaxActivity.Printer.Mandatory = el.Printer.Mandatory;
            NewAutoCampaignFaxActivity.Printer.OptionListId = el.Printer.OptionListId;
            NewAutoCampaignFaxActivity.Printer.ResourceId = el.Printer.ResourceId;
            NewAutoCampaignFaxActivity.Printer.Modifiable = el.Printer.Modifiable;
            NewAutoCampaignFaxActivity.Printer.FieldLabel = el.Printer.FieldLabel;
            NewAutoCampaignFaxActivity.Printer.FieldName = el.Printer.FieldName;
            NewAutoCampaignFaxActivity.Printer.Tag = el.Printer.Tag;
            // From here on, activity-level properties are assigned whole, one statement each, not
            // property by property. Whether the result shares objects with el or holds separate
            // ones depends on those properties' types.
            NewAutoCampaignFaxActivity.TextMessageBody = el.TextMessageBody;
            NewAutoCampaignFaxActivity.MessageBody = el.MessageBody;
            // StatusName and Status are copied independently. Nothing here makes the pair agree
            // beyond taking both from the same template.
            NewAutoCampaignFaxActivity.StatusName = el.StatusName;
            NewAutoCampaignFaxActivity.Status = el.Status;
            NewAutoCampaignFaxActivity.TypeId = el.TypeId;
            // AutoCampaignTemplate and OwnerAddressBook are each assigned as a single value from
            // the template. On a fresh object they hold whatever its constructor set.
            NewAutoCampaignFaxActivity.AutoCampaignTemplate = el.AutoCampaignTemplate;
            NewAutoCampaignFaxActivity.OwnerAddressBook = el.OwnerAddressBook;
            // The activity's own Key is copied last. It is separate from the per-field Key values
            // copied in each block above.
            NewAutoCampaignFaxActivity.Key = el.Key;
        }
        catch (Valraria.Data.MxException mxe)
        {
            // Reached only for MxException. The result is marked as failed, and the exception's
            // text moves into the out error object instead of being rethrown.
            bRet = false;
            // A new ErrorMessage is created only on failure, so errMsg stays null whenever the
            // method returns true.
            errMsg = new ErrorMessage();
            // ErrorDetail and ErrorMessage are copied into Detail and Message. Nothing else from
            // the exception, such as its stack trace, reaches the caller.
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        // A single return point covers both paths. Success gives true, a filled activity and a
        // null errMsg. Failure gives false, errMsg set, and an activity that is null or partly
        // filled depending on where the MxException arose.
        return bRet;
    }
}
