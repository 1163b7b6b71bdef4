/*
 * Builds a Valraria.Data.AutoCampaignPrintActivity with its parameterless constructor and returns
 * its state to a web caller as the unqualified AutoCampaignPrintActivity type, copying member by
 * member. The work happens in one pass. It constructs the data-layer source, creates the empty
 * target and publishes it through the out parameter, copies each sub-object's value and field
 * metadata group by group, and then copies the top-level members. The caller gets a bool plus two
 * out parameters and should check the bool before trusting either one. Only
 * Valraria.Data.MxException is turned into an ErrorMessage. Any other exception type is not caught
 * here and leaves the method.
 */
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// The WebMethod attribute exposes this method as an operation of the ASMX service, so the
    /// returned bool and both out parameters make up the response a client receives. The method
    /// takes no input from the caller. Every call starts from whatever the data layer's
    /// parameterless constructor produces, not from stored or submitted data.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool CreateNewAutoCampaignPrintActivity( out AutoCampaignPrintActivity NewAutoCampaignPrintActivity, out ErrorMessage errMsg ) {
        // Success starts as true, and the catch block is the only place that sets it to false. Any
        // path that finishes the try block normally therefore reports success.
        bool Success = true;
        // C# requires every out parameter to be assigned on every path before the method returns.
        // Setting both to null here, before the try, satisfies that rule for the catch path too.
        // For example, if the constructor of the source object throws, the target is never created
        // and the caller receives null here.
        NewAutoCampaignPrintActivity = null;
        // errMsg stays null unless the catch block replaces it, so a null errMsg together with a
        // true result marks a normal completion.
        errMsg = null;
        // One try block covers construction of both objects and every copy line. An MxException
        // raised by any of them lands in the single catch below, and the copying stops at the
        // point of the throw.
        try {
            // This is the source of every value copied below. It comes only from the parameterless
            // constructor, and nothing here reads a database or caller input, so the copied values
            // are exactly what that constructor leaves. If this construction throws an
            // MxException, the next line never runs and the out parameter keeps the null set
            // above.
            Valraria.Data.AutoCampaignPrintActivity NewAutoCampaignPrintActivityInfo = new Valraria.Data.AutoCampaignPrintActivity( );
            // The target is stored straight into the out parameter, before any copying. The lines
            // below write into sub-objects such as Name and Description rather than replacing
            // them, so those sub-objects must already exist once this constructor returns. Because
            // the target is published first, a later MxException still hands the caller this
            // partly filled object.
            NewAutoCampaignPrintActivity = new AutoCampaignPrintActivity( );
            // Note that we cannot simply cast a Valraria.Data.AutoCampaignPrintActivity as a AutoCampaignPrintActivity, nor vice versa
            NewAutoCampaignPrintActivity.Name.MustBeUserOrGroupKey = NewAutoCampaignPrintActivityInfo.Name.MustBeUserOrGroupKey;
            // Together with the line above, this starts the text-field layout of fifteen members:
            // MustBeUserOrGroupKey, MustBeUserKey, MaximumCharacters, MinimumCharacters, Value,
            // and then the ten members shared by all groups (Key through Tag). Description,
            // TemplateName and Printer repeat the same fifteen lines in the same order. A member
            // added to this field type needs a matching line in all four text groups.
            NewAutoCampaignPrintActivity.Name.MustBeUserKey = NewAutoCampaignPrintActivityInfo.Name.MustBeUserKey;
            // The character limits are copied as plain values, one member at a time. Nothing in
            // this method checks Value against MinimumCharacters or MaximumCharacters, so the
            // target receives the source's limits and content exactly as they are, even if they
            // disagree.
            NewAutoCampaignPrintActivity.Name.MaximumCharacters = NewAutoCampaignPrintActivityInfo.Name.MaximumCharacters;
            NewAutoCampaignPrintActivity.Name.MinimumCharacters = NewAutoCampaignPrintActivityInfo.Name.MinimumCharacters;
            // Value is copied directly and is not trimmed, validated or defaulted here. An empty
            // or null source value passes through unchanged.
            NewAutoCampaignPrintActivity.Name.Value = NewAutoCampaignPrintActivityInfo.Name.Value;
            // Key starts the tail of ten members shared by all sub-object groups in this method:
            // Key, OptionListDefined, OptionListExclusive, Mandatory, OptionListId, ResourceId,
            // Modifiable, FieldLabel, FieldName and Tag.
            NewAutoCampaignPrintActivity.Name.Key = NewAutoCampaignPrintActivityInfo.Name.Key;
            // The option-list members are not adjacent in the copy: Mandatory sits between
            // OptionListExclusive and OptionListId. When editing a group, check for all three
            // option-list lines, not only these two.
            NewAutoCampaignPrintActivity.Name.OptionListDefined = NewAutoCampaignPrintActivityInfo.Name.OptionListDefined;
            NewAutoCampaignPrintActivity.Name.OptionListExclusive = NewAutoCampaignPrintActivityInfo.Name.OptionListExclusive;
            NewAutoCampaignPrintActivity.Name.Mandatory = NewAutoCampaignPrintActivityInfo.Name.Mandatory;
            NewAutoCampaignPrintActivity.Name.OptionListId = NewAutoCampaignPrintActivityInfo.Name.OptionListId;
            // ResourceId, Modifiable, FieldLabel and FieldName are copied one to one. A member
            // left out of a group here simply keeps whatever value the target's own constructor
            // gave it, with no error raised.
            NewAutoCampaignPrintActivity.Name.ResourceId = NewAutoCampaignPrintActivityInfo.Name.ResourceId;
            NewAutoCampaignPrintActivity.Name.Modifiable = NewAutoCampaignPrintActivityInfo.Name.Modifiable;
            NewAutoCampaignPrintActivity.Name.FieldLabel = NewAutoCampaignPrintActivityInfo.Name.FieldLabel;
            NewAutoCampaignPrintActivity.Name.FieldName = NewAutoCampaignPrintActivityInfo.Name.FieldName;
            // Tag closes the group. The copy is flat, member by member, because one type cannot be
            // cast to the other, and each listed member needs its own assignment.
            NewAutoCampaignPrintActivity.Name.Tag = NewAutoCampaignPrintActivityInfo.Name.Tag;
            // Description repeats Name's fifteen-member text layout line for line. Comparing the
            // two blocks side by side is the quickest way to spot a member missed when the layout
            // changes.
            NewAutoCampaignPrintActivity.Description.MustBeUserOrGroupKey = NewAutoCampaignPrintActivityInfo.Description.MustBeUserOrGroupKey;
            NewAutoCampaignPrintActivity.Description.MustBeUserKey = NewAutoCampaignPrintActivityInfo.Description.MustBeUserKey;
            NewAutoCampaignPrintActivity.Description.MaximumCharacters = NewAutoCampaignPrintActivityInfo.Description.MaximumCharacters;
            NewAutoCampaignPrintActivity.Description.MinimumCharacters = NewAutoCampaignPrintActivityInfo.Description.MinimumCharacters;
            NewAutoCampaignPrintActivity.Description.Value = NewAutoCampaignPrintActivityInfo.Description.Value;
            NewAutoCampaignPrintActivity.Description.Key = NewAutoCampaignPrintActivityInfo.Description.Key;
            NewAutoCampaignPrintActivity.Description.OptionListDefined = NewAutoCampaignPrintActivityInfo.Description.OptionListDefined;
            NewAutoCampaignPrintActivity.Description.OptionListExclusive = NewAutoCampaignPrintActivityInfo.Description.OptionListExclusive;
            NewAutoCampaignPrintActivity.Description.Mandatory = NewAutoCampaignPrintActivityInfo.Description.Mandatory;
            NewAutoCampaignPrintActivity.Description.OptionListId = NewAutoCampaignPrintActivityInfo.Description.OptionListId;
            NewAutoCampaignPrintActivity.Description.ResourceId = NewAutoCampaignPrintActivityInfo.Description.ResourceId;
            NewAutoCampaignPrintActivity.Description.Modifiable = NewAutoCampaignPrintActivityInfo.Description.Modifiable;
            NewAutoCampaignPrintActivity.Description.FieldLabel = NewAutoCampaignPrintActivityInfo.Description.FieldLabel;
            NewAutoCampaignPrintActivity.Description.FieldName = NewAutoCampaignPrintActivityInfo.Description.FieldName;
            NewAutoCampaignPrintActivity.Description.Tag = NewAutoCampaignPrintActivityInfo.Description.Tag;
            // This starts the numeric layout of thirteen members: Value, MaximumValue,
            // MinimumValue, then the shared ten from Key to Tag. There are no MustBe or
            // character-limit members here. The ten counter groups from NumberOfSucceededSent
            // through NumberOfUnsubscribedClicked use the same thirteen lines in the same order.
            NewAutoCampaignPrintActivity.NumberOfDaysToDelayStart.Value = NewAutoCampaignPrintActivityInfo.NumberOfDaysToDelayStart.Value;
            // The bounds are copied but not applied. A source Value outside MinimumValue to
            // MaximumValue reaches the caller as it is, because this method makes no range check.
            NewAutoCampaignPrintActivity.NumberOfDaysToDelayStart.MaximumValue = NewAutoCampaignPrintActivityInfo.NumberOfDaysToDelayStart.MaximumValue;
            NewAutoCampaignPrintActivity.NumberOfDaysToDelayStart.MinimumValue = NewAutoCampaignPrintActivityInfo.NumberOfDaysToDelayStart.MinimumValue;
            NewAutoCampaignPrintActivity.NumberOfDaysToDelayStart.Key = NewAutoCampaignPrintActivityInfo.NumberOfDaysToDelayStart.Key;
            NewAutoCampaignPrintActivity.NumberOfDaysToDelayStart.OptionListDefined = NewAutoCampaignPrintActivityInfo.NumberOfDaysToDelayStart.OptionListDefined;
            NewAutoCampaignPrintActivity.NumberOfDaysToDelayStart.OptionListExclusive = NewAutoCampaignPrintActivityInfo.NumberOfDaysToDelayStart.OptionListExclusive;
            NewAutoCampaignPrintActivity.NumberOfDaysToDelayStart.Mandatory = NewAutoCampaignPrintActivityInfo.NumberOfDaysToDelayStart.Mandatory;
            NewAutoCampaignPrintActivity.NumberOfDaysToDelayStart.OptionListId = NewAutoCampaignPrintActivityInfo.NumberOfDaysToDelayStart.OptionListId;
            NewAutoCampaignPrintActivity.NumberOfDaysToDelayStart.ResourceId = NewAutoCampaignPrintActivityInfo.NumberOfDaysToDelayStart.ResourceId;
            NewAutoCampaignPrintActivity.NumberOfDaysToDelayStart.Modifiable = NewAutoCampaignPrintActivityInfo.NumberOfDaysToDelayStart.Modifiable;
            NewAutoCampaignPrintActivity.NumberOfDaysToDelayStart.FieldLabel = NewAutoCampaignPrintActivityInfo.NumberOfDaysToDelayStart.FieldLabel;
            NewAutoCampaignPrintActivity.NumberOfDaysToDelayStart.FieldName = NewAutoCampaignPrintActivityInfo.NumberOfDaysToDelayStart.FieldName;
            NewAutoCampaignPrintActivity.NumberOfDaysToDelayStart.Tag = NewAutoCampaignPrintActivityInfo.NumberOfDaysToDelayStart.Tag;
            // This starts the date-time layout of seventeen members: NullPossible, TimeValue,
            // DateValue, Value, the three pattern members, and then the shared ten. FinishTime
            // uses the same seventeen lines. NullPossible is copied like any other flag, and this
            // method does nothing different when the source allows a null time.
            NewAutoCampaignPrintActivity.StartTime.NullPossible = NewAutoCampaignPrintActivityInfo.StartTime.NullPossible;
            // TimeValue, DateValue and Value are each copied from their own source member. None of
            // them is derived from another here, so each side keeps its three values exactly as
            // the source held them.
            NewAutoCampaignPrintActivity.StartTime.TimeValue = NewAutoCampaignPrintActivityInfo.StartTime.TimeValue;
            NewAutoCampaignPrintActivity.StartTime.DateValue = NewAutoCampaignPrintActivityInfo.StartTime.DateValue;
            NewAutoCampaignPrintActivity.StartTime.Value = NewAutoCampaignPrintActivityInfo.StartTime.Value;
            // Unlike every other member in the group, the three patterns are read from
            // Valraria.Data.MxDateTime itself, not from the source's StartTime. StartTime and
            // FinishTime therefore both receive the type-level patterns, whatever the source
            // instance holds for them.
            NewAutoCampaignPrintActivity.StartTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewAutoCampaignPrintActivity.StartTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewAutoCampaignPrintActivity.StartTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewAutoCampaignPrintActivity.StartTime.Key = NewAutoCampaignPrintActivityInfo.StartTime.Key;
            NewAutoCampaignPrintActivity.StartTime.OptionListDefined = NewAutoCampaignPrintActivityInfo.StartTime.OptionListDefined;
            NewAutoCampaignPrintActivity.StartTime.OptionListExclusive = NewAutoCampaignPrintActivityInfo.StartTime.OptionListExclusive;
            NewAutoCampaignPrintActivity.StartTime.Mandatory = NewAutoCampaignPrintActivityInfo.StartTime.Mandatory;
            NewAutoCampaignPrintActivity.StartTime.OptionListId = NewAutoCampaignPrintActivityInfo.StartTime.OptionListId;
            NewAutoCampaignPrintActivity.StartTime.ResourceId = NewAutoCampaignPrintActivityInfo.StartTime.ResourceId;
            NewAutoCampaignPrintActivity.StartTime.Modifiable = NewAutoCampaignPrintActivityInfo.StartTime.Modifiable;
            NewAutoCampaignPrintActivity.StartTime.FieldLabel = NewAutoCampaignPrintActivityInfo.StartTime.FieldLabel;
            NewAutoCampaignPrintActivity.StartTime.FieldName = NewAutoCampaignPrintActivityInfo.StartTime.FieldName;
            NewAutoCampaignPrintActivity.StartTime.Tag = NewAutoCampaignPrintActivityInfo.StartTime.Tag;
            // FinishTime mirrors StartTime member for member, including taking the three patterns
            // from Valraria.Data.MxDateTime rather than from the source instance.
            NewAutoCampaignPrintActivity.FinishTime.NullPossible = NewAutoCampaignPrintActivityInfo.FinishTime.NullPossible;
            NewAutoCampaignPrintActivity.FinishTime.TimeValue = NewAutoCampaignPrintActivityInfo.FinishTime.TimeValue;
            NewAutoCampaignPrintActivity.FinishTime.DateValue = NewAutoCampaignPrintActivityInfo.FinishTime.DateValue;
            NewAutoCampaignPrintActivity.FinishTime.Value = NewAutoCampaignPrintActivityInfo.FinishTime.Value;
            // These pattern assignments again use the static values. A change to how patterns
            // reach the client has to be made in both the StartTime and FinishTime blocks.
            NewAutoCampaignPrintActivity.FinishTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewAutoCampaignPrintActivity.FinishTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewAutoCampaignPrintActivity.FinishTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewAutoCampaignPrintActivity.FinishTime.Key = NewAutoCampaignPrintActivityInfo.FinishTime.Key;
            NewAutoCampaignPrintActivity.FinishTime.OptionListDefined = NewAutoCampaignPrintActivityInfo.FinishTime.OptionListDefined;
            NewAutoCampaignPrintActivity.FinishTime.OptionListExclusive = NewAutoCampaignPrintActivityInfo.FinishTime.OptionListExclusive;
            NewAutoCampaignPrintActivity.FinishTime.Mandatory = NewAutoCampaignPrintActivityInfo.FinishTime.Mandatory;
            NewAutoCampaignPrintActivity.FinishTime.OptionListId = NewAutoCampaignPrintActivityInfo.FinishTime.OptionListId;
            NewAutoCampaignPrintActivity.FinishTime.ResourceId = NewAutoCampaignPrintActivityInfo.FinishTime.ResourceId;
            NewAutoCampaignPrintActivity.FinishTime.Modifiable = NewAutoCampaignPrintActivityInfo.FinishTime.Modifiable;
            NewAutoCampaignPrintActivity.FinishTime.FieldLabel = NewAutoCampaignPrintActivityInfo.FinishTime.FieldLabel;
            NewAutoCampaignPrintActivity.FinishTime.FieldName = NewAutoCampaignPrintActivityInfo.FinishTime.FieldName;
            NewAutoCampaignPrintActivity.FinishTime.Tag = NewAutoCampaignPrintActivityInfo.FinishTime.Tag;
            // NumberOfSucceededSent uses the thirteen-member numeric layout. The counter groups
            // that follow, for failed, pending, opened, URL-clicked and unsubscribed, differ only
            // in the property name.
            NewAutoCampaignPrintActivity.NumberOfSucceededSent.Value = NewAutoCampaignPrintActivityInfo.NumberOfSucceededSent.Value;
            NewAutoCampaignPrintActivity.NumberOfSucceededSent.MaximumValue = NewAutoCampaignPrintActivityInfo.NumberOfSucceededSent.MaximumValue;
            NewAutoCampaignPrintActivity.NumberOfSucceededSent.MinimumValue = NewAutoCampaignPrintActivityInfo.NumberOfSucceededSent.MinimumValue;
            NewAutoCampaignPrintActivity.NumberOfSucceededSent.Key = NewAutoCampaignPrintActivityInfo.NumberOfSucceededSent.Key;
            NewAutoCampaignPrintActivity.NumberOfSucceededSent.OptionListDefined = NewAutoCampaignPrintActivityInfo.NumberOfSucceededSent.OptionListDefined;
            NewAutoCampaignPrintActivity.NumberOfSucceededSent.OptionListExclusive = NewAutoCampaignPrintActivityInfo.NumberOfSucceededSent.OptionListExclusive;
            NewAutoCampaignPrintActivity.NumberOfSucceededSent.Mandatory = NewAutoCampaignPrintActivityInfo.NumberOfSucceededSent.Mandatory;
            NewAutoCampaignPrintActivity.NumberOfSucceededSent.OptionListId = NewAutoCampaignPrintActivityInfo.NumberOfSucceededSent.OptionListId;
            NewAutoCampaignPrintActivity.NumberOfSucceededSent.ResourceId = NewAutoCampaignPrintActivityInfo.NumberOfSucceededSent.ResourceId;
            NewAutoCampaignPrintActivity.NumberOfSucceededSent.Modifiable = NewAutoCampaignPrintActivityInfo.NumberOfSucceededSent.Modifiable;
            NewAutoCampaignPrintActivity.NumberOfSucceededSent.FieldLabel = NewAutoCampaignPrintActivityInfo.NumberOfSucceededSent.FieldLabel;
            NewAutoCampaignPrintActivity.NumberOfSucceededSent.FieldName = NewAutoCampaignPrintActivityInfo.NumberOfSucceededSent.FieldName;
            NewAutoCampaignPrintActivity.NumberOfSucceededSent.Tag = NewAutoCampaignPrintActivityInfo.NumberOfSucceededSent.Tag;
            // NumberOfFailedSent is copied with the same thirteen numeric lines as the group
            // above. No counter is summed, compared or derived from another here; each moves
            // across on its own.
            NewAutoCampaignPrintActivity.NumberOfFailedSent.Value = NewAutoCampaignPrintActivityInfo.NumberOfFailedSent.Value;
            NewAutoCampaignPrintActivity.NumberOfFailedSent.MaximumValue = NewAutoCampaignPrintActivityInfo.NumberOfFailedSent.MaximumValue;
            NewAutoCampaignPrintActivity.NumberOfFailedSent.MinimumValue = NewAutoCampaignPrintActivityInfo.NumberOfFailedSent.MinimumValue;
            NewAutoCampaignPrintActivity.NumberOfFailedSent.Key = NewAutoCampaignPrintActivityInfo.NumberOfFailedSent.Key;
            NewAutoCampaignPrintActivity.NumberOfFailedSent.OptionListDefined = NewAutoCampaignPrintActivityInfo.NumberOfFailedSent.OptionListDefined;
            NewAutoCampaignPrintActivity.NumberOfFailedSent.OptionListExclusive = NewAutoCampaignPrintActivityInfo.NumberOfFailedSent.OptionListExclusive;
            NewAutoCampaignPrintActivity.NumberOfFailedSent.Mandatory = NewAutoCampaignPrintActivityInfo.NumberOfFailedSent.Mandatory;
            NewAutoCampaignPrintActivity.NumberOfFailedSent.OptionListId = NewAutoCampaignPrintActivityInfo.NumberOfFailedSent.OptionListId;
            NewAutoCampaignPrintActivity.NumberOfFailedSent.ResourceId = NewAutoCampaignPrintActivityInfo.NumberOfFailedSent.ResourceId;
            NewAutoCampaignPrintActivity.NumberOfFailedSent.Modifiable = NewAutoCampaignPrintActivityInfo.NumberOfFailedSent.Modifiable;
            NewAutoCampaignPrintActivity.NumberOfFailedSent.FieldLabel = NewAutoCampaignPrintActivityInfo.NumberOfFailedSent.FieldLabel;
            NewAutoCampaignPrintActivity.NumberOfFailedSent.FieldName = NewAutoCampaignPrintActivityInfo.NumberOfFailedSent.FieldName;
            NewAutoCampaignPrintActivity.NumberOfFailedSent.Tag = NewAutoCampaignPrintActivityInfo.NumberOfFailedSent.Tag;
            // NumberOfPendingSent follows the numeric layout. Its Value reaches the target without
            // any link to the succeeded or failed counts.
            NewAutoCampaignPrintActivity.NumberOfPendingSent.Value = NewAutoCampaignPrintActivityInfo.NumberOfPendingSent.Value;
            NewAutoCampaignPrintActivity.NumberOfPendingSent.MaximumValue = NewAutoCampaignPrintActivityInfo.NumberOfPendingSent.MaximumValue;
            NewAutoCampaignPrintActivity.NumberOfPendingSent.MinimumValue = NewAutoCampaignPrintActivityInfo.NumberOfPendingSent.MinimumValue;
            NewAutoCampaignPrintActivity.NumberOfPendingSent.Key = NewAutoCampaignPrintActivityInfo.NumberOfPendingSent.Key;
            NewAutoCampaignPrintActivity.NumberOfPendingSent.OptionListDefined = NewAutoCampaignPrintActivityInfo.NumberOfPendingSent.OptionListDefined;
            NewAutoCampaignPrintActivity.NumberOfPendingSent.OptionListExclusive = NewAutoCampaignPrintActivityInfo.NumberOfPendingSent.OptionListExclusive;
            NewAutoCampaignPrintActivity.NumberOfPendingSent.Mandatory = NewAutoCampaignPrintActivityInfo.NumberOfPendingSent.Mandatory;
            NewAutoCampaignPrintActivity.NumberOfPendingSent.OptionListId = NewAutoCampaignPrintActivityInfo.NumberOfPendingSent.OptionListId;
            NewAutoCampaignPrintActivity.NumberOfPendingSent.ResourceId = NewAutoCampaignPrintActivityInfo.NumberOfPendingSent.ResourceId;
            NewAutoCampaignPrintActivity.NumberOfPendingSent.Modifiable = NewAutoCampaignPrintActivityInfo.NumberOfPendingSent.Modifiable;
            NewAutoCampaignPrintActivity.NumberOfPendingSent.FieldLabel = NewAutoCampaignPrintActivityInfo.NumberOfPendingSent.FieldLabel;
            NewAutoCampaignPrintActivity.NumberOfPendingSent.FieldName = NewAutoCampaignPrintActivityInfo.NumberOfPendingSent.FieldName;
            NewAutoCampaignPrintActivity.NumberOfPendingSent.Tag = NewAutoCampaignPrintActivityInfo.NumberOfPendingSent.Tag;
            // NumberOfEmailOpened is copied the same way. These are separate named members, so
            // each one needs its own full block rather than a loop.
            NewAutoCampaignPrintActivity.NumberOfEmailOpened.Value = NewAutoCampaignPrintActivityInfo.NumberOfEmailOpened.Value;
            NewAutoCampaignPrintActivity.NumberOfEmailOpened.MaximumValue = NewAutoCampaignPrintActivityInfo.NumberOfEmailOpened.MaximumValue;
            NewAutoCampaignPrintActivity.NumberOfEmailOpened.MinimumValue = NewAutoCampaignPrintActivityInfo.NumberOfEmailOpened.MinimumValue;
            NewAutoCampaignPrintActivity.NumberOfEmailOpened.Key = NewAutoCampaignPrintActivityInfo.NumberOfEmailOpened.Key;
            NewAutoCampaignPrintActivity.NumberOfEmailOpened.OptionListDefined = NewAutoCampaignPrintActivityInfo.NumberOfEmailOpened.OptionListDefined;
            NewAutoCampaignPrintActivity.NumberOfEmailOpened.OptionListExclusive = NewAutoCampaignPrintActivityInfo.NumberOfEmailOpened.OptionListExclusive;
            NewAutoCampaignPrintActivity.NumberOfEmailOpened.Mandatory = NewAutoCampaignPrintActivityInfo.NumberOfEmailOpened.Mandatory;
            NewAutoCampaignPrintActivity.NumberOfEmailOpened.OptionListId = NewAutoCampaignPrintActivityInfo.NumberOfEmailOpened.OptionListId;
            NewAutoCampaignPrintActivity.NumberOfEmailOpened.ResourceId = NewAutoCampaignPrintActivityInfo.NumberOfEmailOpened.ResourceId;
            NewAutoCampaignPrintActivity.NumberOfEmailOpened.Modifiable = NewAutoCampaignPrintActivityInfo.NumberOfEmailOpened.Modifiable;
            NewAutoCampaignPrintActivity.NumberOfEmailOpened.FieldLabel = NewAutoCampaignPrintActivityInfo.NumberOfEmailOpened.FieldLabel;
            NewAutoCampaignPrintActivity.NumberOfEmailOpened.FieldName = NewAutoCampaignPrintActivityInfo.NumberOfEmailOpened.FieldName;
            NewAutoCampaignPrintActivity.NumberOfEmailOpened.Tag = NewAutoCampaignPrintActivityInfo.NumberOfEmailOpened.Tag;
            // NumberOfEmailUrlClicked is the unnumbered member of a family that continues with the
            // suffixes 1 to 4 below. Each is a distinct property with its own thirteen lines.
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked.Value = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked.Value;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked.MaximumValue = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked.MaximumValue;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked.MinimumValue = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked.MinimumValue;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked.Key = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked.Key;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked.OptionListDefined = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked.OptionListDefined;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked.OptionListExclusive = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked.OptionListExclusive;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked.Mandatory = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked.Mandatory;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked.OptionListId = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked.OptionListId;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked.ResourceId = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked.ResourceId;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked.Modifiable = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked.Modifiable;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked.FieldLabel = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked.FieldLabel;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked.FieldName = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked.FieldName;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked.Tag = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked.Tag;
            // NumberOfEmailUrlClicked1 through NumberOfEmailUrlClicked4 are separate named
            // members, not an indexed collection. Supporting another one means adding another
            // complete thirteen-line block, and the compiler will not report a forgotten block.
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked1.Value = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked1.Value;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked1.MaximumValue = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked1.MaximumValue;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked1.MinimumValue = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked1.MinimumValue;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked1.Key = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked1.Key;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked1.OptionListDefined = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked1.OptionListDefined;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked1.OptionListExclusive = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked1.OptionListExclusive;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked1.Mandatory = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked1.Mandatory;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked1.OptionListId = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked1.OptionListId;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked1.ResourceId = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked1.ResourceId;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked1.Modifiable = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked1.Modifiable;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked1.FieldLabel = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked1.FieldLabel;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked1.FieldName = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked1.FieldName;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked1.Tag = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked1.Tag;
            // NumberOfEmailUrlClicked2 repeats the numeric layout. Only the property name changes
            // from the block above.
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked2.Value = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked2.Value;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked2.MaximumValue = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked2.MaximumValue;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked2.MinimumValue = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked2.MinimumValue;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked2.Key = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked2.Key;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked2.OptionListDefined = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked2.OptionListDefined;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked2.OptionListExclusive = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked2.OptionListExclusive;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked2.Mandatory = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked2.Mandatory;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked2.OptionListId = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked2.OptionListId;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked2.ResourceId = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked2.ResourceId;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked2.Modifiable = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked2.Modifiable;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked2.FieldLabel = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked2.FieldLabel;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked2.FieldName = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked2.FieldName;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked2.Tag = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked2.Tag;
            // NumberOfEmailUrlClicked3 repeats the numeric layout.
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked3.Value = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked3.Value;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked3.MaximumValue = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked3.MaximumValue;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked3.MinimumValue = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked3.MinimumValue;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked3.Key = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked3.Key;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked3.OptionListDefined = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked3.OptionListDefined;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked3.OptionListExclusive = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked3.OptionListExclusive;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked3.Mandatory = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked3.Mandatory;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked3.OptionListId = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked3.OptionListId;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked3.ResourceId = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked3.ResourceId;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked3.Modifiable = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked3.Modifiable;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked3.FieldLabel = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked3.FieldLabel;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked3.FieldName = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked3.FieldName;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked3.Tag = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked3.Tag;
            // NumberOfEmailUrlClicked4 is the last of the numbered family, with the same thirteen
            // lines.
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked4.Value = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked4.Value;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked4.MaximumValue = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked4.MaximumValue;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked4.MinimumValue = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked4.MinimumValue;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked4.Key = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked4.Key;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked4.OptionListDefined = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked4.OptionListDefined;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked4.OptionListExclusive = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked4.OptionListExclusive;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked4.Mandatory = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked4.Mandatory;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked4.OptionListId = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked4.OptionListId;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked4.ResourceId = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked4.ResourceId;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked4.Modifiable = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked4.Modifiable;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked4.FieldLabel = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked4.FieldLabel;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked4.FieldName = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked4.FieldName;
            NewAutoCampaignPrintActivity.NumberOfEmailUrlClicked4.Tag = NewAutoCampaignPrintActivityInfo.NumberOfEmailUrlClicked4.Tag;
            // NumberOfUnsubscribedClicked is the final numeric group. After it the copy returns to
            // the text layout with TemplateName.
            NewAutoCampaignPrintActivity.NumberOfUnsubscribedClicked.Value = NewAutoCampaignPrintActivityInfo.NumberOfUnsubscribedClicked.Value;
            NewAutoCampaignPrintActivity.NumberOfUnsubscribedClicked.MaximumValue = NewAutoCampaignPrintActivityInfo.NumberOfUnsubscribedClicked.MaximumValue;
            NewAutoCampaignPrintActivity.NumberOfUnsubscribedClicked.MinimumValue = NewAutoCampaignPrintActivityInfo.NumberOfUnsubscribedClicked.MinimumValue;
            NewAutoCampaignPrintActivity.NumberOfUnsubscribedClicked.Key = NewAutoCampaignPrintActivityInfo.NumberOfUnsubscribedClicked.Key;
            NewAutoCampaignPrintActivity.NumberOfUnsubscribedClicked.OptionListDefined = NewAutoCampaignPrintActivityInfo.NumberOfUnsubscribedClicked.OptionListDefined;
            NewAutoCampaignPrintActivity.NumberOfUnsubscribedClicked.OptionListExclusive = NewAutoCampaignPrintActivityInfo.NumberOfUnsubscribedClicked.OptionListExclusive;
            NewAutoCampaignPrintActivity.NumberOfUnsubscribedClicked.Mandatory = NewAutoCampaignPrintActivityInfo.NumberOfUnsubscribedClicked.Mandatory;
            NewAutoCampaignPrintActivity.NumberOfUnsubscribedClicked.OptionListId = NewAutoCampaignPrintActivityInfo.NumberOfUnsubscribedClicked.OptionListId;
            NewAutoCampaignPrintActivity.NumberOfUnsubscribedClicked.ResourceId = NewAutoCampaignPrintActivityInfo.NumberOfUnsubscribedClicked.ResourceId;
            NewAutoCampaignPrintActivity.NumberOfUnsubscribedClicked.Modifiable = NewAutoCampaignPrintActivityInfo.NumberOfUnsubscribedClicked.Modifiable;
            NewAutoCampaignPrintActivity.NumberOfUnsubscribedClicked.FieldLabel = NewAutoCampaignPrintActivityInfo.NumberOfUnsubscribedClicked.FieldLabel;
            NewAutoCampaignPrintActivity.NumberOfUnsubscribedClicked.FieldName = NewAutoCampaignPrintActivityInfo.NumberOfUnsubscribedClicked.FieldName;
            NewAutoCampaignPrintActivity.NumberOfUnsubscribedClicked.Tag = NewAutoCampaignPrintActivityInfo.NumberOfUnsubscribedClicked.Tag;
            // TemplateName uses the fifteen-member text layout, including MustBeUserOrGroupKey,
            // MustBeUserKey and the character limits.
            NewAutoCampaignPrintActivity.TemplateName.MustBeUserOrGroupKey = NewAutoCampaignPrintActivityInfo.TemplateName.MustBeUserOrGroupKey;
            NewAutoCampaignPrintActivity.TemplateName.MustBeUserKey = NewAutoCampaignPrintActivityInfo.TemplateName.MustBeUserKey;
            NewAutoCampaignPrintActivity.TemplateName.MaximumCharacters = NewAutoCampaignPrintActivityInfo.TemplateName.MaximumCharacters;
            NewAutoCampaignPrintActivity.TemplateName.MinimumCharacters = NewAutoCampaignPrintActivityInfo.TemplateName.MinimumCharacters;
            NewAutoCampaignPrintActivity.TemplateName.Value = NewAutoCampaignPrintActivityInfo.TemplateName.Value;
            NewAutoCampaignPrintActivity.TemplateName.Key = NewAutoCampaignPrintActivityInfo.TemplateName.Key;
            NewAutoCampaignPrintActivity.TemplateName.OptionListDefined = NewAutoCampaignPrintActivityInfo.TemplateName.OptionListDefined;
            NewAutoCampaignPrintActivity.TemplateName.OptionListExclusive = NewAutoCampaignPrintActivityInfo.TemplateName.OptionListExclusive;
            NewAutoCampaignPrintActivity.TemplateName.Mandatory = NewAutoCampaignPrintActivityInfo.TemplateName.Mandatory;
            NewAutoCampaignPrintActivity.TemplateName.OptionListId = NewAutoCampaignPrintActivityInfo.TemplateName.OptionListId;
            NewAutoCampaignPrintActivity.TemplateName.ResourceId = NewAutoCampaignPrintActivityInfo.TemplateName.ResourceId;
            NewAutoCampaignPrintActivity.TemplateName.Modifiable = NewAutoCampaignPrintActivityInfo.TemplateName.Modifiable;
            NewAutoCampaignPrintActivity.TemplateName.FieldLabel = NewAutoCampaignPrintActivityInfo.TemplateName.FieldLabel;
            NewAutoCampaignPrintActivity.TemplateName.FieldName = NewAutoCampaignPrintActivityInfo.TemplateName.FieldName;
            NewAutoCampaignPrintActivity.TemplateName.Tag = NewAutoCampaignPrintActivityInfo.TemplateName.Tag;
            // This starts the shortest layout, eleven members: Value followed by the shared ten.
            // There are no bounds, limits or patterns to copy. LogUnsuccessfulActivity uses the
            // same eleven lines.
            NewAutoCampaignPrintActivity.LogSuccessfulActivity.Value = NewAutoCampaignPrintActivityInfo.LogSuccessfulActivity.Value;
            NewAutoCampaignPrintActivity.LogSuccessfulActivity.Key = NewAutoCampaignPrintActivityInfo.LogSuccessfulActivity.Key;
            NewAutoCampaignPrintActivity.LogSuccessfulActivity.OptionListDefined = NewAutoCampaignPrintActivityInfo.LogSuccessfulActivity.OptionListDefined;
            NewAutoCampaignPrintActivity.LogSuccessfulActivity.OptionListExclusive = NewAutoCampaignPrintActivityInfo.LogSuccessfulActivity.OptionListExclusive;
            NewAutoCampaignPrintActivity.LogSuccessfulActivity.Mandatory = NewAutoCampaignPrintActivityInfo.LogSuccessfulActivity.Mandatory;
            NewAutoCampaignPrintActivity.LogSuccessfulActivity.OptionListId = NewAutoCampaignPrintActivityInfo.LogSuccessfulActivity.OptionListId;
            NewAutoCampaignPrintActivity.LogSuccessfulActivity.ResourceId = NewAutoCampaignPrintActivityInfo.LogSuccessfulActivity.ResourceId;
            NewAutoCampaignPrintActivity.LogSuccessfulActivity.Modifiable = NewAutoCampaignPrintActivityInfo.LogSuccessfulActivity.Modifiable;
            NewAutoCampaignPrintActivity.LogSuccessfulActivity.FieldLabel = NewAutoCampaignPrintActivityInfo.LogSuccessfulActivity.FieldLabel;
            NewAutoCampaignPrintActivity.LogSuccessfulActivity.FieldName = NewAutoCampaignPrintActivityInfo.LogSuccessfulActivity.FieldName;
            NewAutoCampaignPrintActivity.LogSuccessfulActivity.Tag = NewAutoCampaignPrintActivityInfo.LogSuccessfulActivity.Tag;
            // LogUnsuccessfulActivity mirrors LogSuccessfulActivity. The two flags are copied
            // independently, and nothing here keeps them consistent with each other.
            NewAutoCampaignPrintActivity.LogUnsuccessfulActivity.Value = NewAutoCampaignPrintActivityInfo.LogUnsuccessfulActivity.Value;
            NewAutoCampaignPrintActivity.LogUnsuccessfulActivity.Key = NewAutoCampaignPrintActivityInfo.LogUnsuccessfulActivity.Key;
            NewAutoCampaignPrintActivity.LogUnsuccessfulActivity.OptionListDefined = NewAutoCampaignPrintActivityInfo.LogUnsuccessfulActivity.OptionListDefined;
            NewAutoCampaignPrintActivity.LogUnsuccessfulActivity.OptionListExclusive = NewAutoCampaignPrintActivityInfo.LogUnsuccessfulActivity.OptionListExclusive;
            NewAutoCampaignPrintActivity.LogUnsuccessfulActivity.Mandatory = NewAutoCampaignPrintActivityInfo.LogUnsuccessfulActivity.Mandatory;
            NewAutoCampaignPrintActivity.LogUnsuccessfulActivity.OptionListId = NewAutoCampaignPrintActivityInfo.LogUnsuccessfulActivity.OptionListId;
            NewAutoCampaignPrintActivity.LogUnsuccessfulActivity.ResourceId = NewAutoCampaignPrintActivityInfo.LogUnsuccessfulActivity.ResourceId;
            NewAutoCampaignPrintActivity.LogUnsuccessfulActivity.Modifiable = NewAutoCampaignPrintActivityInfo.LogUnsuccessfulActivity.Modifiable;
            NewAutoCampaignPrintActivity.LogUnsuccessfulActivity.FieldLabel = NewAutoCampaignPrintActivityInfo.LogUnsuccessfulActivity.FieldLabel;
            NewAutoCampaignPrintActivity.LogUnsuccessfulActivity.FieldName = NewAutoCampaignPrintActivityInfo.LogUnsuccessfulActivity.FieldName;
            NewAutoCampaignPrintActivity.LogUnsuccessfulActivity.Tag = NewAutoCampaignPrintActivityInfo.LogUnsuccessfulActivity.Tag;
            // Printer is the fourth and last group with the fifteen-member text layout. Like the
            // others, its Value and limits pass through unchecked.
            NewAutoCampaignPrintActivity.Printer.MustBeUserOrGroupKey = NewAutoCampaignPrintActivityInfo.Printer.MustBeUserOrGroupKey;
            NewAutoCampaignPrintActivity.Printer.MustBeUserKey = NewAutoCampaignPrintActivityInfo.Printer.MustBeUserKey;
            NewAutoCampaignPrintActivity.Printer.MaximumCharacters = NewAutoCampaignPrintActivityInfo.Printer.MaximumCharacters;
            NewAutoCampaignPrintActivity.Printer.MinimumCharacters = NewAutoCampaignPrintActivityInfo.Printer.MinimumCharacters;
            NewAutoCampaignPrintActivity.Printer.Value = NewAutoCampaignPrintActivityInfo.Printer.Value;
            NewAutoCampaignPrintActivity.Printer.Key = NewAutoCampaignPrintActivityInfo.Printer.Key;
            NewAutoCampaignPrintActivity.Printer.OptionListDefined = NewAutoCampaignPrintActivityInfo.Printer.OptionListDefined;
            NewAutoCampaignPrintActivity.Printer.OptionListExclusive = NewAutoCampaignPrintActivityInfo.Printer.OptionListExclusive;
            NewAutoCampaignPrintActivity.Printer.Mandatory = NewAutoCampaignPrintActivityInfo.Printer.Mandatory;
            NewAutoCampaignPrintActivity.Printer.OptionListId = NewAutoCampaignPrintActivityInfo.Printer.OptionListId;
            NewAutoCampaignPrintActivity.Printer.ResourceId = NewAutoCampaignPrintActivityInfo.Printer.ResourceId;
            NewAutoCampaignPrintActivity.Printer.Modifiable = NewAutoCampaignPrintActivityInfo.Printer.Modifiable;
            NewAutoCampaignPrintActivity.Printer.FieldLabel = NewAutoCampaignPrintActivityInfo.Printer.FieldLabel;
            NewAutoCampaignPrintActivity.Printer.FieldName = NewAutoCampaignPrintActivityInfo.Printer.FieldName;
            NewAutoCampaignPrintActivity.Printer.Tag = NewAutoCampaignPrintActivityInfo.Printer.Tag;
            // From here on, top-level members are assigned in a single statement each instead of
            // member by member. This compiles only because both classes declare these members with
            // assignable types, while the sub-objects above needed field-by-field copies.
            // TextMessageBody and MessageBody are copied separately, and neither is built from the
            // other.
            NewAutoCampaignPrintActivity.TextMessageBody = NewAutoCampaignPrintActivityInfo.TextMessageBody;
            NewAutoCampaignPrintActivity.MessageBody = NewAutoCampaignPrintActivityInfo.MessageBody;
            // StatusName and Status are copied as two independent members. This method does not
            // check that the name matches the status.
            NewAutoCampaignPrintActivity.StatusName = NewAutoCampaignPrintActivityInfo.StatusName;
            NewAutoCampaignPrintActivity.Status = NewAutoCampaignPrintActivityInfo.Status;
            // TypeId is copied as the source constructor left it, with no type chosen or checked
            // here.
            NewAutoCampaignPrintActivity.TypeId = NewAutoCampaignPrintActivityInfo.TypeId;
            // AutoCampaignTemplate and OwnerAddressBook are assigned whole, unlike Name and the
            // other groups, which are rebuilt member by member inside an already constructed
            // target.
            NewAutoCampaignPrintActivity.AutoCampaignTemplate = NewAutoCampaignPrintActivityInfo.AutoCampaignTemplate;
            NewAutoCampaignPrintActivity.OwnerAddressBook = NewAutoCampaignPrintActivityInfo.OwnerAddressBook;
            // Key is written last, after every other member. If an MxException happens anywhere
            // above, the target's Key keeps the value from the target's own constructor.
            NewAutoCampaignPrintActivity.Key = NewAutoCampaignPrintActivityInfo.Key;
        } catch ( Valraria.Data.MxException ex ) {
            // This is reached only for Valraria.Data.MxException. Example: if reading a Printer
            // member throws, the caller gets false and the target already holds Name through
            // LogUnsuccessfulActivity, but the top-level members from TextMessageBody to Key are
            // untouched.
            Success = false;
            // A fresh ErrorMessage is created for each failure, so its members not set below keep
            // whatever the ErrorMessage constructor gives them.
            errMsg = new ErrorMessage( );
            // The mapping crosses names: the exception's ErrorDetail goes to Detail and its
            // ErrorMessage goes to Message. Swapping the two lines would change what callers show
            // as the summary and as the detail.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // This returns true when the try block finished and false only after the MxException
        // handler ran. The out parameters have already been set on both paths by this point.
        return Success;
    }
}
