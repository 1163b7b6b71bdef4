/*
 * Builds a blank automated-campaign activity for a SOAP caller. It constructs the data-layer
 * object and copies its defaults into the service's own contract type, member by member. String
 * fields bring their length limits and key flags, numeric fields a value range, date-time fields
 * separate date, time and combined values plus shared format patterns, and flag fields only their
 * value. Each group ends with the common option-list, mandatory, label, name and tag members.
 * Nothing is stored or looked up by key, and the only state read besides the new instance is
 * static data on the data-layer classes. The outcome reaches the caller through the boolean result
 * and the two out parameters.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// Web method that returns a blank automated-campaign activity built from the data layer's
	/// defaults, so a caller gets each field's value and rules before filling it in. The return
	/// value is true on success and false when the data layer throws an MxException, and in that
	/// case errMsg carries the detail.
	/// </summary>
	[WebMethod]
    public bool CreateNewAutoCampaignActivity(out AutoCampaignActivity NewAutoCampaignActivity, out ErrorMessage errMsg)
    {
        // Starts as true and turns false only in the MxException handler, so any path that leaves
        // the try block normally reports success.
        bool flag = true;
        // Out parameters must be assigned on every path before the method returns, so both start
        // as null. On failure the caller still receives null here, or a partly filled object if
        // the exception came after the allocation below.
        NewAutoCampaignActivity = null;
        // Stays null on success, so callers can treat a non-null errMsg as the sign of a failure.
        errMsg = null;
        // Every copy below sits in one try block, so an MxException from any property getter stops
        // copying at that line. Fields after it keep the contract type's own defaults, while those
        // before it already hold the data layer's values.
        try
        {
            // Constructing the data-layer object is what produces the defaults and field rules
            // copied below. Any MxException raised here or while reading its properties is caught
            // further down.
            Valraria.Data.AutoCampaignActivity activity = new Valraria.Data.AutoCampaignActivity();
            // This is the web-service contract type, a different class from the Valraria.Data one
            // above even though the names match. Its field members are read straight away, so its
            // constructor has to create them or the next line would fail with a null reference
            // that the MxException handler does not catch.
            NewAutoCampaignActivity = new AutoCampaignActivity();
            // String-type fields copy the whole rule set: the user or group key flags, the
            // character limits, the value and key, the option-list settings, the mandatory and
            // modifiable flags, and the label, name and tag. Leaving one out would hand callers
            // that rule at the contract type's own default, not the data layer's.
            NewAutoCampaignActivity.Name.MustBeUserOrGroupKey = activity.Name.MustBeUserOrGroupKey;
            // MustBeUserKey is copied beside MustBeUserOrGroupKey rather than derived from it, so
            // the two flags reach the caller exactly as the data layer sets them, even in a
            // combination where one is true and the other false.
            NewAutoCampaignActivity.Name.MustBeUserKey = activity.Name.MustBeUserKey;
            // The two character limits are copied as a pair with no check between them. A range
            // of, say, 1 to 50 on the data-layer object arrives as exactly 1 to 50, and the method
            // never tests the default Value against it.
            NewAutoCampaignActivity.Name.MaximumCharacters = activity.Name.MaximumCharacters;
            NewAutoCampaignActivity.Name.MinimumCharacters = activity.Name.MinimumCharacters;
            // Value is copied as it stands with no trimming or substitution, so a null or empty
            // default on the data-layer field is passed to the caller unchanged.
            NewAutoCampaignActivity.Name.Value = activity.Name.Value;
            NewAutoCampaignActivity.Name.Key = activity.Name.Key;
            // OptionListDefined and OptionListExclusive are flags for the same option list that
            // OptionListId, copied three lines down, identifies. The three belong together, so
            // leaving one out gives the caller an incomplete picture of the list.
            NewAutoCampaignActivity.Name.OptionListDefined = activity.Name.OptionListDefined;
            NewAutoCampaignActivity.Name.OptionListExclusive = activity.Name.OptionListExclusive;
            // Mandatory is only carried over. The method itself never acts on it, so whether Name
            // must be filled is left entirely to whoever reads the returned object.
            NewAutoCampaignActivity.Name.Mandatory = activity.Name.Mandatory;
            NewAutoCampaignActivity.Name.OptionListId = activity.Name.OptionListId;
            // ResourceId is copied as an opaque value and is not resolved into anything here, so
            // the caller receives it next to FieldLabel and FieldName exactly as the data layer
            // holds them.
            NewAutoCampaignActivity.Name.ResourceId = activity.Name.ResourceId;
            // Modifiable is copied independently of Mandatory, so a field may arrive required but
            // not editable, or the reverse, exactly as the data layer marks it.
            NewAutoCampaignActivity.Name.Modifiable = activity.Name.Modifiable;
            NewAutoCampaignActivity.Name.FieldLabel = activity.Name.FieldLabel;
            // FieldName is read from the data-layer field instead of being written out in this
            // method, so a change to it in the data layer reaches callers without any edit here.
            NewAutoCampaignActivity.Name.FieldName = activity.Name.FieldName;
            // Tag closes every field group. A member added to the field types has to be added by
            // hand to each group in this method, because nothing here copies members generically.
            NewAutoCampaignActivity.Name.Tag = activity.Name.Tag;
            // Same set of members as Name, copied for Description.
            NewAutoCampaignActivity.Description.MustBeUserOrGroupKey = activity.Description.MustBeUserOrGroupKey;
            // Description's key flags are read from its own members, not from Name's, so the two
            // fields may differ in whether they must hold a user or group key.
            NewAutoCampaignActivity.Description.MustBeUserKey = activity.Description.MustBeUserKey;
            // Description keeps its own character limits, so a range that differs from Name's, for
            // example 0 to 2000 against 1 to 50, is passed through separately.
            NewAutoCampaignActivity.Description.MaximumCharacters = activity.Description.MaximumCharacters;
            NewAutoCampaignActivity.Description.MinimumCharacters = activity.Description.MinimumCharacters;
            // Each group reads from the matching member of activity. Copying Name's value into
            // Description by mistake would still compile, since both use the same layout, so the
            // member names on both sides of every line must match.
            NewAutoCampaignActivity.Description.Value = activity.Description.Value;
            NewAutoCampaignActivity.Description.Key = activity.Description.Key;
            NewAutoCampaignActivity.Description.OptionListDefined = activity.Description.OptionListDefined;
            NewAutoCampaignActivity.Description.OptionListExclusive = activity.Description.OptionListExclusive;
            // Description's Mandatory flag is read on its own, so it can differ from Name's.
            NewAutoCampaignActivity.Description.Mandatory = activity.Description.Mandatory;
            NewAutoCampaignActivity.Description.OptionListId = activity.Description.OptionListId;
            NewAutoCampaignActivity.Description.ResourceId = activity.Description.ResourceId;
            NewAutoCampaignActivity.Description.Modifiable = activity.Description.Modifiable;
            NewAutoCampaignActivity.Description.FieldLabel = activity.Description.FieldLabel;
            NewAutoCampaignActivity.Description.FieldName = activity.Description.FieldName;
            NewAutoCampaignActivity.Description.Tag = activity.Description.Tag;
            // Numeric fields copy the value with its minimum and maximum in place of character
            // limits and key flags, followed by the same option-list, mandatory, label and tag
            // members.
            NewAutoCampaignActivity.NumberOfDaysToDelayStart.Value = activity.NumberOfDaysToDelayStart.Value;
            // MaximumValue and MinimumValue are copied without being compared to Value. A default
            // of 0 with a range of 0 to 365, and a default of 400 with the same range, would both
            // pass through untouched.
            NewAutoCampaignActivity.NumberOfDaysToDelayStart.MaximumValue = activity.NumberOfDaysToDelayStart.MaximumValue;
            NewAutoCampaignActivity.NumberOfDaysToDelayStart.MinimumValue = activity.NumberOfDaysToDelayStart.MinimumValue;
            NewAutoCampaignActivity.NumberOfDaysToDelayStart.Key = activity.NumberOfDaysToDelayStart.Key;
            NewAutoCampaignActivity.NumberOfDaysToDelayStart.OptionListDefined = activity.NumberOfDaysToDelayStart.OptionListDefined;
            NewAutoCampaignActivity.NumberOfDaysToDelayStart.OptionListExclusive = activity.NumberOfDaysToDelayStart.OptionListExclusive;
            // Whether a delay must be given comes only from this copied Mandatory flag. The method
            // adds no rule of its own for the delay field.
            NewAutoCampaignActivity.NumberOfDaysToDelayStart.Mandatory = activity.NumberOfDaysToDelayStart.Mandatory;
            NewAutoCampaignActivity.NumberOfDaysToDelayStart.OptionListId = activity.NumberOfDaysToDelayStart.OptionListId;
            NewAutoCampaignActivity.NumberOfDaysToDelayStart.ResourceId = activity.NumberOfDaysToDelayStart.ResourceId;
            NewAutoCampaignActivity.NumberOfDaysToDelayStart.Modifiable = activity.NumberOfDaysToDelayStart.Modifiable;
            NewAutoCampaignActivity.NumberOfDaysToDelayStart.FieldLabel = activity.NumberOfDaysToDelayStart.FieldLabel;
            NewAutoCampaignActivity.NumberOfDaysToDelayStart.FieldName = activity.NumberOfDaysToDelayStart.FieldName;
            NewAutoCampaignActivity.NumberOfDaysToDelayStart.Tag = activity.NumberOfDaysToDelayStart.Tag;
            // Date-time fields copy the nullability flag and the separate time, date and combined
            // values, followed by the same common members.
            NewAutoCampaignActivity.StartTime.NullPossible = activity.StartTime.NullPossible;
            // TimeValue, DateValue and Value are three separate reads, and none is built from the
            // others here. If the data layer's parts and combined value disagree, the caller sees
            // that disagreement as it is.
            NewAutoCampaignActivity.StartTime.TimeValue = activity.StartTime.TimeValue;
            // DateValue and TimeValue are set as members of their own on the contract object, so a
            // caller can read either part without splitting the combined Value.
            NewAutoCampaignActivity.StartTime.DateValue = activity.StartTime.DateValue;
            NewAutoCampaignActivity.StartTime.Value = activity.StartTime.Value;
            // These three patterns come from static members of MxDateTime rather than from this
            // activity, so every date-time field returns the same format strings, whatever the
            // individual field holds.
            NewAutoCampaignActivity.StartTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewAutoCampaignActivity.StartTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewAutoCampaignActivity.StartTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewAutoCampaignActivity.StartTime.Key = activity.StartTime.Key;
            NewAutoCampaignActivity.StartTime.OptionListDefined = activity.StartTime.OptionListDefined;
            NewAutoCampaignActivity.StartTime.OptionListExclusive = activity.StartTime.OptionListExclusive;
            // NullPossible and Mandatory are both copied for StartTime, so a caller sees as two
            // separate flags whether an empty start time is allowed and whether it must be filled.
            NewAutoCampaignActivity.StartTime.Mandatory = activity.StartTime.Mandatory;
            NewAutoCampaignActivity.StartTime.OptionListId = activity.StartTime.OptionListId;
            NewAutoCampaignActivity.StartTime.ResourceId = activity.StartTime.ResourceId;
            NewAutoCampaignActivity.StartTime.Modifiable = activity.StartTime.Modifiable;
            NewAutoCampaignActivity.StartTime.FieldLabel = activity.StartTime.FieldLabel;
            NewAutoCampaignActivity.StartTime.FieldName = activity.StartTime.FieldName;
            NewAutoCampaignActivity.StartTime.Tag = activity.StartTime.Tag;
            // Same set as StartTime. The pattern lines again read the shared MxDateTime statics.
            NewAutoCampaignActivity.FinishTime.NullPossible = activity.FinishTime.NullPossible;
            // FinishTime's parts are copied apart from StartTime's, and the method never compares
            // the two. A default finish earlier than the default start would pass through
            // unchanged.
            NewAutoCampaignActivity.FinishTime.TimeValue = activity.FinishTime.TimeValue;
            NewAutoCampaignActivity.FinishTime.DateValue = activity.FinishTime.DateValue;
            NewAutoCampaignActivity.FinishTime.Value = activity.FinishTime.Value;
            // These pattern lines repeat the StartTime ones. If the source of a pattern changes,
            // both date-time groups need the same edit.
            NewAutoCampaignActivity.FinishTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewAutoCampaignActivity.FinishTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewAutoCampaignActivity.FinishTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewAutoCampaignActivity.FinishTime.Key = activity.FinishTime.Key;
            // FinishTime reads its own option-list members, so it need not share a list with
            // StartTime.
            NewAutoCampaignActivity.FinishTime.OptionListDefined = activity.FinishTime.OptionListDefined;
            NewAutoCampaignActivity.FinishTime.OptionListExclusive = activity.FinishTime.OptionListExclusive;
            NewAutoCampaignActivity.FinishTime.Mandatory = activity.FinishTime.Mandatory;
            NewAutoCampaignActivity.FinishTime.OptionListId = activity.FinishTime.OptionListId;
            NewAutoCampaignActivity.FinishTime.ResourceId = activity.FinishTime.ResourceId;
            NewAutoCampaignActivity.FinishTime.Modifiable = activity.FinishTime.Modifiable;
            NewAutoCampaignActivity.FinishTime.FieldLabel = activity.FinishTime.FieldLabel;
            NewAutoCampaignActivity.FinishTime.FieldName = activity.FinishTime.FieldName;
            NewAutoCampaignActivity.FinishTime.Tag = activity.FinishTime.Tag;
            // The counters from here to NumberOfUnsubscribedClicked all use the numeric layout,
            // copying value, minimum and maximum first.
            NewAutoCampaignActivity.NumberOfSucceededSent.Value = activity.NumberOfSucceededSent.Value;
            // On a new, unsaved activity the counters carry whatever start value the data-layer
            // constructor gives. The method does not reset them to zero.
            NewAutoCampaignActivity.NumberOfSucceededSent.MaximumValue = activity.NumberOfSucceededSent.MaximumValue;
            NewAutoCampaignActivity.NumberOfSucceededSent.MinimumValue = activity.NumberOfSucceededSent.MinimumValue;
            NewAutoCampaignActivity.NumberOfSucceededSent.Key = activity.NumberOfSucceededSent.Key;
            NewAutoCampaignActivity.NumberOfSucceededSent.OptionListDefined = activity.NumberOfSucceededSent.OptionListDefined;
            NewAutoCampaignActivity.NumberOfSucceededSent.OptionListExclusive = activity.NumberOfSucceededSent.OptionListExclusive;
            // Counters get the full rule set, including Mandatory and Modifiable. Dropping those
            // lines would leave the contract type's defaults in their place.
            NewAutoCampaignActivity.NumberOfSucceededSent.Mandatory = activity.NumberOfSucceededSent.Mandatory;
            NewAutoCampaignActivity.NumberOfSucceededSent.OptionListId = activity.NumberOfSucceededSent.OptionListId;
            NewAutoCampaignActivity.NumberOfSucceededSent.ResourceId = activity.NumberOfSucceededSent.ResourceId;
            NewAutoCampaignActivity.NumberOfSucceededSent.Modifiable = activity.NumberOfSucceededSent.Modifiable;
            NewAutoCampaignActivity.NumberOfSucceededSent.FieldLabel = activity.NumberOfSucceededSent.FieldLabel;
            NewAutoCampaignActivity.NumberOfSucceededSent.FieldName = activity.NumberOfSucceededSent.FieldName;
            NewAutoCampaignActivity.NumberOfSucceededSent.Tag = activity.NumberOfSucceededSent.Tag;
            // NumberOfFailedSent follows with the same thirteen-member layout. Each counter is a
            // separate group, so a counter added to the data layer reaches callers only after its
            // own group is written here.
            NewAutoCampaignActivity.NumberOfFailedSent.Value = activity.NumberOfFailedSent.Value;
            // Each counter's range comes from that counter's own group, so two counters may carry
            // different limits.
            NewAutoCampaignActivity.NumberOfFailedSent.MaximumValue = activity.NumberOfFailedSent.MaximumValue;
            NewAutoCampaignActivity.NumberOfFailedSent.MinimumValue = activity.NumberOfFailedSent.MinimumValue;
            NewAutoCampaignActivity.NumberOfFailedSent.Key = activity.NumberOfFailedSent.Key;
            NewAutoCampaignActivity.NumberOfFailedSent.OptionListDefined = activity.NumberOfFailedSent.OptionListDefined;
            NewAutoCampaignActivity.NumberOfFailedSent.OptionListExclusive = activity.NumberOfFailedSent.OptionListExclusive;
            NewAutoCampaignActivity.NumberOfFailedSent.Mandatory = activity.NumberOfFailedSent.Mandatory;
            NewAutoCampaignActivity.NumberOfFailedSent.OptionListId = activity.NumberOfFailedSent.OptionListId;
            NewAutoCampaignActivity.NumberOfFailedSent.ResourceId = activity.NumberOfFailedSent.ResourceId;
            NewAutoCampaignActivity.NumberOfFailedSent.Modifiable = activity.NumberOfFailedSent.Modifiable;
            NewAutoCampaignActivity.NumberOfFailedSent.FieldLabel = activity.NumberOfFailedSent.FieldLabel;
            NewAutoCampaignActivity.NumberOfFailedSent.FieldName = activity.NumberOfFailedSent.FieldName;
            NewAutoCampaignActivity.NumberOfFailedSent.Tag = activity.NumberOfFailedSent.Tag;
            // Succeeded, failed and pending counts are copied independently, so the method does
            // not check that they add up to any total.
            NewAutoCampaignActivity.NumberOfPendingSent.Value = activity.NumberOfPendingSent.Value;
            NewAutoCampaignActivity.NumberOfPendingSent.MaximumValue = activity.NumberOfPendingSent.MaximumValue;
            NewAutoCampaignActivity.NumberOfPendingSent.MinimumValue = activity.NumberOfPendingSent.MinimumValue;
            NewAutoCampaignActivity.NumberOfPendingSent.Key = activity.NumberOfPendingSent.Key;
            NewAutoCampaignActivity.NumberOfPendingSent.OptionListDefined = activity.NumberOfPendingSent.OptionListDefined;
            NewAutoCampaignActivity.NumberOfPendingSent.OptionListExclusive = activity.NumberOfPendingSent.OptionListExclusive;
            NewAutoCampaignActivity.NumberOfPendingSent.Mandatory = activity.NumberOfPendingSent.Mandatory;
            NewAutoCampaignActivity.NumberOfPendingSent.OptionListId = activity.NumberOfPendingSent.OptionListId;
            NewAutoCampaignActivity.NumberOfPendingSent.ResourceId = activity.NumberOfPendingSent.ResourceId;
            NewAutoCampaignActivity.NumberOfPendingSent.Modifiable = activity.NumberOfPendingSent.Modifiable;
            NewAutoCampaignActivity.NumberOfPendingSent.FieldLabel = activity.NumberOfPendingSent.FieldLabel;
            NewAutoCampaignActivity.NumberOfPendingSent.FieldName = activity.NumberOfPendingSent.FieldName;
            NewAutoCampaignActivity.NumberOfPendingSent.Tag = activity.NumberOfPendingSent.Tag;
            // NumberOfEmailOpened and the click counters below use the same numeric layout, and
            // only the member name changes from group to group.
            NewAutoCampaignActivity.NumberOfEmailOpened.Value = activity.NumberOfEmailOpened.Value;
            NewAutoCampaignActivity.NumberOfEmailOpened.MaximumValue = activity.NumberOfEmailOpened.MaximumValue;
            NewAutoCampaignActivity.NumberOfEmailOpened.MinimumValue = activity.NumberOfEmailOpened.MinimumValue;
            NewAutoCampaignActivity.NumberOfEmailOpened.Key = activity.NumberOfEmailOpened.Key;
            NewAutoCampaignActivity.NumberOfEmailOpened.OptionListDefined = activity.NumberOfEmailOpened.OptionListDefined;
            NewAutoCampaignActivity.NumberOfEmailOpened.OptionListExclusive = activity.NumberOfEmailOpened.OptionListExclusive;
            NewAutoCampaignActivity.NumberOfEmailOpened.Mandatory = activity.NumberOfEmailOpened.Mandatory;
            NewAutoCampaignActivity.NumberOfEmailOpened.OptionListId = activity.NumberOfEmailOpened.OptionListId;
            NewAutoCampaignActivity.NumberOfEmailOpened.ResourceId = activity.NumberOfEmailOpened.ResourceId;
            NewAutoCampaignActivity.NumberOfEmailOpened.Modifiable = activity.NumberOfEmailOpened.Modifiable;
            NewAutoCampaignActivity.NumberOfEmailOpened.FieldLabel = activity.NumberOfEmailOpened.FieldLabel;
            NewAutoCampaignActivity.NumberOfEmailOpened.FieldName = activity.NumberOfEmailOpened.FieldName;
            NewAutoCampaignActivity.NumberOfEmailOpened.Tag = activity.NumberOfEmailOpened.Tag;
            // The unnumbered NumberOfEmailUrlClicked is a group of its own, separate from the
            // numbered ones that follow, and it is copied before them.
            NewAutoCampaignActivity.NumberOfEmailUrlClicked.Value = activity.NumberOfEmailUrlClicked.Value;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked.MaximumValue = activity.NumberOfEmailUrlClicked.MaximumValue;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked.MinimumValue = activity.NumberOfEmailUrlClicked.MinimumValue;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked.Key = activity.NumberOfEmailUrlClicked.Key;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked.OptionListDefined = activity.NumberOfEmailUrlClicked.OptionListDefined;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked.OptionListExclusive = activity.NumberOfEmailUrlClicked.OptionListExclusive;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked.Mandatory = activity.NumberOfEmailUrlClicked.Mandatory;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked.OptionListId = activity.NumberOfEmailUrlClicked.OptionListId;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked.ResourceId = activity.NumberOfEmailUrlClicked.ResourceId;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked.Modifiable = activity.NumberOfEmailUrlClicked.Modifiable;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked.FieldLabel = activity.NumberOfEmailUrlClicked.FieldLabel;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked.FieldName = activity.NumberOfEmailUrlClicked.FieldName;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked.Tag = activity.NumberOfEmailUrlClicked.Tag;
            // The numbered click counters follow the same layout and are copied one by one,
            // because each is a separate member on both sides.
            NewAutoCampaignActivity.NumberOfEmailUrlClicked1.Value = activity.NumberOfEmailUrlClicked1.Value;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked1.MaximumValue = activity.NumberOfEmailUrlClicked1.MaximumValue;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked1.MinimumValue = activity.NumberOfEmailUrlClicked1.MinimumValue;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked1.Key = activity.NumberOfEmailUrlClicked1.Key;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked1.OptionListDefined = activity.NumberOfEmailUrlClicked1.OptionListDefined;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked1.OptionListExclusive = activity.NumberOfEmailUrlClicked1.OptionListExclusive;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked1.Mandatory = activity.NumberOfEmailUrlClicked1.Mandatory;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked1.OptionListId = activity.NumberOfEmailUrlClicked1.OptionListId;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked1.ResourceId = activity.NumberOfEmailUrlClicked1.ResourceId;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked1.Modifiable = activity.NumberOfEmailUrlClicked1.Modifiable;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked1.FieldLabel = activity.NumberOfEmailUrlClicked1.FieldLabel;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked1.FieldName = activity.NumberOfEmailUrlClicked1.FieldName;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked1.Tag = activity.NumberOfEmailUrlClicked1.Tag;
            // Each numbered counter must read from the member with the same number. Reading
            // NumberOfEmailUrlClicked1 into NumberOfEmailUrlClicked2 would compile and silently
            // give the caller the wrong rules.
            NewAutoCampaignActivity.NumberOfEmailUrlClicked2.Value = activity.NumberOfEmailUrlClicked2.Value;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked2.MaximumValue = activity.NumberOfEmailUrlClicked2.MaximumValue;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked2.MinimumValue = activity.NumberOfEmailUrlClicked2.MinimumValue;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked2.Key = activity.NumberOfEmailUrlClicked2.Key;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked2.OptionListDefined = activity.NumberOfEmailUrlClicked2.OptionListDefined;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked2.OptionListExclusive = activity.NumberOfEmailUrlClicked2.OptionListExclusive;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked2.Mandatory = activity.NumberOfEmailUrlClicked2.Mandatory;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked2.OptionListId = activity.NumberOfEmailUrlClicked2.OptionListId;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked2.ResourceId = activity.NumberOfEmailUrlClicked2.ResourceId;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked2.Modifiable = activity.NumberOfEmailUrlClicked2.Modifiable;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked2.FieldLabel = activity.NumberOfEmailUrlClicked2.FieldLabel;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked2.FieldName = activity.NumberOfEmailUrlClicked2.FieldName;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked2.Tag = activity.NumberOfEmailUrlClicked2.Tag;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked3.Value = activity.NumberOfEmailUrlClicked3.Value;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked3.MaximumValue = activity.NumberOfEmailUrlClicked3.MaximumValue;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked3.MinimumValue = activity.NumberOfEmailUrlClicked3.MinimumValue;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked3.Key = activity.NumberOfEmailUrlClicked3.Key;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked3.OptionListDefined = activity.NumberOfEmailUrlClicked3.OptionListDefined;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked3.OptionListExclusive = activity.NumberOfEmailUrlClicked3.OptionListExclusive;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked3.Mandatory = activity.NumberOfEmailUrlClicked3.Mandatory;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked3.OptionListId = activity.NumberOfEmailUrlClicked3.OptionListId;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked3.ResourceId = activity.NumberOfEmailUrlClicked3.ResourceId;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked3.Modifiable = activity.NumberOfEmailUrlClicked3.Modifiable;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked3.FieldLabel = activity.NumberOfEmailUrlClicked3.FieldLabel;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked3.FieldName = activity.NumberOfEmailUrlClicked3.FieldName;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked3.Tag = activity.NumberOfEmailUrlClicked3.Tag;
            // NumberOfEmailUrlClicked4 is the last numbered counter copied. A further numbered
            // member on either side would not be carried over without its own block.
            NewAutoCampaignActivity.NumberOfEmailUrlClicked4.Value = activity.NumberOfEmailUrlClicked4.Value;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked4.MaximumValue = activity.NumberOfEmailUrlClicked4.MaximumValue;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked4.MinimumValue = activity.NumberOfEmailUrlClicked4.MinimumValue;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked4.Key = activity.NumberOfEmailUrlClicked4.Key;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked4.OptionListDefined = activity.NumberOfEmailUrlClicked4.OptionListDefined;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked4.OptionListExclusive = activity.NumberOfEmailUrlClicked4.OptionListExclusive;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked4.Mandatory = activity.NumberOfEmailUrlClicked4.Mandatory;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked4.OptionListId = activity.NumberOfEmailUrlClicked4.OptionListId;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked4.ResourceId = activity.NumberOfEmailUrlClicked4.ResourceId;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked4.Modifiable = activity.NumberOfEmailUrlClicked4.Modifiable;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked4.FieldLabel = activity.NumberOfEmailUrlClicked4.FieldLabel;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked4.FieldName = activity.NumberOfEmailUrlClicked4.FieldName;
            NewAutoCampaignActivity.NumberOfEmailUrlClicked4.Tag = activity.NumberOfEmailUrlClicked4.Tag;
            // NumberOfUnsubscribedClicked is the last numeric group. The next group switches back
            // to the string layout, with character limits in place of a value range.
            NewAutoCampaignActivity.NumberOfUnsubscribedClicked.Value = activity.NumberOfUnsubscribedClicked.Value;
            NewAutoCampaignActivity.NumberOfUnsubscribedClicked.MaximumValue = activity.NumberOfUnsubscribedClicked.MaximumValue;
            NewAutoCampaignActivity.NumberOfUnsubscribedClicked.MinimumValue = activity.NumberOfUnsubscribedClicked.MinimumValue;
            NewAutoCampaignActivity.NumberOfUnsubscribedClicked.Key = activity.NumberOfUnsubscribedClicked.Key;
            NewAutoCampaignActivity.NumberOfUnsubscribedClicked.OptionListDefined = activity.NumberOfUnsubscribedClicked.OptionListDefined;
            NewAutoCampaignActivity.NumberOfUnsubscribedClicked.OptionListExclusive = activity.NumberOfUnsubscribedClicked.OptionListExclusive;
            NewAutoCampaignActivity.NumberOfUnsubscribedClicked.Mandatory = activity.NumberOfUnsubscribedClicked.Mandatory;
            NewAutoCampaignActivity.NumberOfUnsubscribedClicked.OptionListId = activity.NumberOfUnsubscribedClicked.OptionListId;
            NewAutoCampaignActivity.NumberOfUnsubscribedClicked.ResourceId = activity.NumberOfUnsubscribedClicked.ResourceId;
            NewAutoCampaignActivity.NumberOfUnsubscribedClicked.Modifiable = activity.NumberOfUnsubscribedClicked.Modifiable;
            NewAutoCampaignActivity.NumberOfUnsubscribedClicked.FieldLabel = activity.NumberOfUnsubscribedClicked.FieldLabel;
            NewAutoCampaignActivity.NumberOfUnsubscribedClicked.FieldName = activity.NumberOfUnsubscribedClicked.FieldName;
            NewAutoCampaignActivity.NumberOfUnsubscribedClicked.Tag = activity.NumberOfUnsubscribedClicked.Tag;
            // TemplateName uses the string layout, the same as Name and Description.
            NewAutoCampaignActivity.TemplateName.MustBeUserOrGroupKey = activity.TemplateName.MustBeUserOrGroupKey;
            NewAutoCampaignActivity.TemplateName.MustBeUserKey = activity.TemplateName.MustBeUserKey;
            // TemplateName's own character limits are read, not Name's, so a template name can
            // have a different allowed length.
            NewAutoCampaignActivity.TemplateName.MaximumCharacters = activity.TemplateName.MaximumCharacters;
            NewAutoCampaignActivity.TemplateName.MinimumCharacters = activity.TemplateName.MinimumCharacters;
            // TemplateName.Value is copied apart from the AutoCampaignTemplate member further
            // down, and the method never keeps the two in step.
            NewAutoCampaignActivity.TemplateName.Value = activity.TemplateName.Value;
            NewAutoCampaignActivity.TemplateName.Key = activity.TemplateName.Key;
            NewAutoCampaignActivity.TemplateName.OptionListDefined = activity.TemplateName.OptionListDefined;
            NewAutoCampaignActivity.TemplateName.OptionListExclusive = activity.TemplateName.OptionListExclusive;
            NewAutoCampaignActivity.TemplateName.Mandatory = activity.TemplateName.Mandatory;
            NewAutoCampaignActivity.TemplateName.OptionListId = activity.TemplateName.OptionListId;
            NewAutoCampaignActivity.TemplateName.ResourceId = activity.TemplateName.ResourceId;
            NewAutoCampaignActivity.TemplateName.Modifiable = activity.TemplateName.Modifiable;
            NewAutoCampaignActivity.TemplateName.FieldLabel = activity.TemplateName.FieldLabel;
            NewAutoCampaignActivity.TemplateName.FieldName = activity.TemplateName.FieldName;
            NewAutoCampaignActivity.TemplateName.Tag = activity.TemplateName.Tag;
            // The two logging flags carry no length or range members, so only the value and the
            // common members are copied.
            NewAutoCampaignActivity.LogSuccessfulActivity.Value = activity.LogSuccessfulActivity.Value;
            // A flag group goes straight from Value to Key because it has no range or length to
            // copy. That gives eleven members, against thirteen for a numeric group, fifteen for a
            // string group and sixteen for a date-time group.
            NewAutoCampaignActivity.LogSuccessfulActivity.Key = activity.LogSuccessfulActivity.Key;
            NewAutoCampaignActivity.LogSuccessfulActivity.OptionListDefined = activity.LogSuccessfulActivity.OptionListDefined;
            NewAutoCampaignActivity.LogSuccessfulActivity.OptionListExclusive = activity.LogSuccessfulActivity.OptionListExclusive;
            NewAutoCampaignActivity.LogSuccessfulActivity.Mandatory = activity.LogSuccessfulActivity.Mandatory;
            NewAutoCampaignActivity.LogSuccessfulActivity.OptionListId = activity.LogSuccessfulActivity.OptionListId;
            NewAutoCampaignActivity.LogSuccessfulActivity.ResourceId = activity.LogSuccessfulActivity.ResourceId;
            NewAutoCampaignActivity.LogSuccessfulActivity.Modifiable = activity.LogSuccessfulActivity.Modifiable;
            NewAutoCampaignActivity.LogSuccessfulActivity.FieldLabel = activity.LogSuccessfulActivity.FieldLabel;
            NewAutoCampaignActivity.LogSuccessfulActivity.FieldName = activity.LogSuccessfulActivity.FieldName;
            NewAutoCampaignActivity.LogSuccessfulActivity.Tag = activity.LogSuccessfulActivity.Tag;
            // LogUnsuccessfulActivity is copied apart from LogSuccessfulActivity, so the two
            // logging defaults can differ and both reach the caller as set.
            NewAutoCampaignActivity.LogUnsuccessfulActivity.Value = activity.LogUnsuccessfulActivity.Value;
            NewAutoCampaignActivity.LogUnsuccessfulActivity.Key = activity.LogUnsuccessfulActivity.Key;
            NewAutoCampaignActivity.LogUnsuccessfulActivity.OptionListDefined = activity.LogUnsuccessfulActivity.OptionListDefined;
            NewAutoCampaignActivity.LogUnsuccessfulActivity.OptionListExclusive = activity.LogUnsuccessfulActivity.OptionListExclusive;
            NewAutoCampaignActivity.LogUnsuccessfulActivity.Mandatory = activity.LogUnsuccessfulActivity.Mandatory;
            NewAutoCampaignActivity.LogUnsuccessfulActivity.OptionListId = activity.LogUnsuccessfulActivity.OptionListId;
            NewAutoCampaignActivity.LogUnsuccessfulActivity.ResourceId = activity.LogUnsuccessfulActivity.ResourceId;
            NewAutoCampaignActivity.LogUnsuccessfulActivity.Modifiable = activity.LogUnsuccessfulActivity.Modifiable;
            NewAutoCampaignActivity.LogUnsuccessfulActivity.FieldLabel = activity.LogUnsuccessfulActivity.FieldLabel;
            NewAutoCampaignActivity.LogUnsuccessfulActivity.FieldName = activity.LogUnsuccessfulActivity.FieldName;
            NewAutoCampaignActivity.LogUnsuccessfulActivity.Tag = activity.LogUnsuccessfulActivity.Tag;
            // Template_In_Library is read through the type, not the instance, so it is a static of
            // the data-layer class and the same for every call.
            NewAutoCampaignActivity.Template_In_Library = Valraria.Data.AutoCampaignActivity.Template_In_Library;
            // The remaining members are plain values copied directly with no field rules around
            // them.
            NewAutoCampaignActivity.TextMessageBody = activity.TextMessageBody;
            // TextMessageBody and MessageBody are separate members copied one after the other, and
            // neither is derived from the other here.
            NewAutoCampaignActivity.MessageBody = activity.MessageBody;
            NewAutoCampaignActivity.StatusName = activity.StatusName;
            // Status and StatusName are read separately from activity, so the method does not
            // check that the name matches the status.
            NewAutoCampaignActivity.Status = activity.Status;
            NewAutoCampaignActivity.TypeId = activity.TypeId;
            // AutoCampaignTemplate and OwnerAddressBook are assigned whole, with none of the
            // member-by-member copying used for the field groups above.
            NewAutoCampaignActivity.AutoCampaignTemplate = activity.AutoCampaignTemplate;
            NewAutoCampaignActivity.OwnerAddressBook = activity.OwnerAddressBook;
            // The key is copied last. A blank activity has not been saved yet, so this is whatever
            // the data-layer constructor assigns.
            NewAutoCampaignActivity.Key = activity.Key;
        }
        catch (MxException ex)
        {
            // Only MxException is handled here. Any other exception escapes the method, and
            // ASP.NET then reports it to the caller as a SOAP fault instead of a false result.
            flag = false;
            // A fresh ErrorMessage is created only on failure, so callers read Detail and Message
            // from it only when the method returns false.
            errMsg = new ErrorMessage();
            // ErrorDetail goes to Detail and the exception's ErrorMessage property goes to
            // Message. That ErrorMessage is a property of the exception, not the ErrorMessage type
            // created on the line above.
            errMsg.Detail = ex.ErrorDetail;
            // Only these two members are filled, so no other data from the exception reaches the
            // caller.
            errMsg.Message = ex.ErrorMessage;
        }
        // This is false only when the handler above has run.
        return flag;
    }
}
