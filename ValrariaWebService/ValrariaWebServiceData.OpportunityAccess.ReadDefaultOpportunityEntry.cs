/*
 * Serves one SOAP operation that fetches a user's default values and field settings for a new
 * opportunity from the Valraria.Data library, then returns them in the service's own
 * DefaultOpportunityEntry shape. The steps run in a fixed order: build an address book master,
 * open an OpportunityAccess with the caller's login string, switch off label population, read the
 * entry, and copy it member by member into a fresh result. The 44 field members fall into four
 * layouts (text, numeric, money and date), and each layout is copied with the same list of
 * properties. Nothing is cached or shared between calls, and every object lives for one request
 * only.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// WebService for Valraria OpportunityAccess field metadata wrapper.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Web method that reads the default new-opportunity entry for one user and copies it into the
    /// service's own DefaultOpportunityEntry type. It returns true on success. It returns false
    /// when the library throws MxException, and then errMsg holds the details. Any other exception
    /// is not caught here and reaches the caller as a SOAP fault.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessReadDefaultOpportunityEntry(string sLoginString, string sUserKey, bool bEditOppDefaultEntry, ref DefaultOpportunityEntry ReturnValue, out ErrorMessage errMsg)
    {
        // The result starts as success and only the MxException handler turns it to false. A
        // caller must check this flag before trusting ReturnValue.
        bool RetVal = true;
        // Out parameters must be assigned on every path. Null here means no error, and it stays
        // null unless the catch block below runs.
        errMsg = null;
        // Every library call sits inside this block, so an MxException from GetAddressBookMaster,
        // CreateOpportunityAccess, the read or any property read during the copy ends in the same
        // handler. Example: a login string the library rejects makes CreateOpportunityAccess
        // throw. The method then returns false with errMsg filled, and ReturnValue is exactly what
        // the caller passed in.
        try
        {
            // The address book master and the OpportunityAccess built from it are created on every
            // call. Nothing from an earlier request is reused.
            AddressBookMaster ABMaster = GetAddressBookMaster();
            // The login string is passed through unchanged. Whether it is accepted is decided
            // inside CreateOpportunityAccess, and a rejection thrown as MxException ends up in
            // errMsg.
            OpportunityAccess oppAccess = ABMaster.CreateOpportunityAccess(sLoginString);
            // This is set before ReadDefaultOpportunityEntry so that the read below runs with it.
            // The FieldLabel values copied further down come from that read.
            oppAccess.PopulateFieldLabels = false;
            // bEditOppDefaultEntry is passed straight to the library, so its meaning is whatever
            // ReadDefaultOpportunityEntry gives it. If this call throws, ReturnValue is left
            // exactly as the caller sent it, because the next line has not run yet.
            Valraria.Data.DefaultOpportunityEntry tmpReadDefaultOpportunityEntry = oppAccess.ReadDefaultOpportunityEntry(sUserKey, bEditOppDefaultEntry);
            // From this point the caller's ReturnValue is replaced. If an exception is thrown
            // partway through the copying below, the caller gets a partly filled object together
            // with a false result. Every nested field object, such as ClientId, must already exist
            // after this constructor runs. Otherwise the assignments below throw
            // NullReferenceException, which the MxException handler does not catch.
            ReturnValue = new DefaultOpportunityEntry();
            // Text-style fields carry key-restriction flags and a character-length range, plus the
            // common metadata. The same fifteen properties are copied in the same order for each
            // text field below.
            ReturnValue.ClientId.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.ClientId.MustBeUserOrGroupKey;
            // The two key flags are copied independently. The method checks neither whether both
            // are set nor whether they agree, so a client sees the pair exactly as the read
            // produced it.
            ReturnValue.ClientId.MustBeUserKey = tmpReadDefaultOpportunityEntry.ClientId.MustBeUserKey;
            // MaximumCharacters and MinimumCharacters form the length range for this text field.
            // Both pass through unchanged. Nothing here checks that the minimum is not larger than
            // the maximum, or that Value fits inside the range.
            ReturnValue.ClientId.MaximumCharacters = tmpReadDefaultOpportunityEntry.ClientId.MaximumCharacters;
            // Swapping this line with the one above would change nothing, because neither
            // assignment reads the other value.
            ReturnValue.ClientId.MinimumCharacters = tmpReadDefaultOpportunityEntry.ClientId.MinimumCharacters;
            // Value is copied after the constraints, but the order has no effect here. Each line
            // is a separate property set, and no step in this method compares Value with
            // MaximumCharacters, MinimumCharacters or the option list.
            ReturnValue.ClientId.Value = tmpReadDefaultOpportunityEntry.ClientId.Value;
            // This is the key of the field member. It is separate from the entry-level Key
            // assigned at the very end, and both are taken from the read.
            ReturnValue.ClientId.Key = tmpReadDefaultOpportunityEntry.ClientId.Key;
            // OptionListDefined, OptionListExclusive and OptionListId travel together. Only the id
            // of the list is placed in the result, so the entries of the list are not part of what
            // this method returns.
            ReturnValue.ClientId.OptionListDefined = tmpReadDefaultOpportunityEntry.ClientId.OptionListDefined;
            // OptionListExclusive is copied even when OptionListDefined is false. This method
            // neither skips nor clears list settings for fields that have no list.
            ReturnValue.ClientId.OptionListExclusive = tmpReadDefaultOpportunityEntry.ClientId.OptionListExclusive;
            // Mandatory is copied as read. This method enforces nothing based on it and only
            // passes the setting on to the client.
            ReturnValue.ClientId.Mandatory = tmpReadDefaultOpportunityEntry.ClientId.Mandatory;
            // OptionListId is copied as read, and this method does not check that it refers to an
            // existing list.
            ReturnValue.ClientId.OptionListId = tmpReadDefaultOpportunityEntry.ClientId.OptionListId;
            // ResourceId passes through with the rest of the common metadata. Every field layout
            // in this method ends with the same ten members, Key through Tag, in the same order.
            ReturnValue.ClientId.ResourceId = tmpReadDefaultOpportunityEntry.ClientId.ResourceId;
            // Modifiable is taken from the entry that was read with bEditOppDefaultEntry. This
            // method sets no permission of its own, so a client sees whatever the read returned
            // for this user.
            ReturnValue.ClientId.Modifiable = tmpReadDefaultOpportunityEntry.ClientId.Modifiable;
            // No field gets its label from any other source in this method. If the read left
            // FieldLabel empty, the client receives it empty.
            ReturnValue.ClientId.FieldLabel = tmpReadDefaultOpportunityEntry.ClientId.FieldLabel;
            // FieldName is copied per field like FieldLabel. The result never renames a field, so
            // the name a client sees is the one the read reported.
            ReturnValue.ClientId.FieldName = tmpReadDefaultOpportunityEntry.ClientId.FieldName;
            // Tag closes the fifteen-property text block. No helper copies a whole field, so a
            // property added to the text field type must be added by hand to all 26 text blocks in
            // this method. Otherwise that property keeps its default on the result.
            ReturnValue.ClientId.Tag = tmpReadDefaultOpportunityEntry.ClientId.Tag;
            // Numeric fields such as ContactNumber carry a MinimumValue and MaximumValue range
            // instead of character limits or key flags.
            ReturnValue.ContactNumber.Value = tmpReadDefaultOpportunityEntry.ContactNumber.Value;
            // In the numeric layout, the thirteen properties begin with Value and then the value
            // range. In the text layout, the key flags and character limits come first. The range
            // is copied as read, and nothing checks that Value lies between MinimumValue and
            // MaximumValue.
            ReturnValue.ContactNumber.MaximumValue = tmpReadDefaultOpportunityEntry.ContactNumber.MaximumValue;
            // MinimumValue follows MaximumValue, which is the order used for every numeric and
            // money field in this method.
            ReturnValue.ContactNumber.MinimumValue = tmpReadDefaultOpportunityEntry.ContactNumber.MinimumValue;
            // From Key onward the numeric block has the same ten common members as the text block,
            // so the two layouts differ only in the lines before Key.
            ReturnValue.ContactNumber.Key = tmpReadDefaultOpportunityEntry.ContactNumber.Key;
            ReturnValue.ContactNumber.OptionListDefined = tmpReadDefaultOpportunityEntry.ContactNumber.OptionListDefined;
            ReturnValue.ContactNumber.OptionListExclusive = tmpReadDefaultOpportunityEntry.ContactNumber.OptionListExclusive;
            ReturnValue.ContactNumber.Mandatory = tmpReadDefaultOpportunityEntry.ContactNumber.Mandatory;
            ReturnValue.ContactNumber.OptionListId = tmpReadDefaultOpportunityEntry.ContactNumber.OptionListId;
            ReturnValue.ContactNumber.ResourceId = tmpReadDefaultOpportunityEntry.ContactNumber.ResourceId;
            // Modifiable on a numeric field is copied the same way as on a text field. No field
            // type has its permission changed here.
            ReturnValue.ContactNumber.Modifiable = tmpReadDefaultOpportunityEntry.ContactNumber.Modifiable;
            ReturnValue.ContactNumber.FieldLabel = tmpReadDefaultOpportunityEntry.ContactNumber.FieldLabel;
            ReturnValue.ContactNumber.FieldName = tmpReadDefaultOpportunityEntry.ContactNumber.FieldName;
            // ContactNumber ends here after thirteen assignments. The next field, OpportunityId,
            // returns to the fifteen-property text pattern.
            ReturnValue.ContactNumber.Tag = tmpReadDefaultOpportunityEntry.ContactNumber.Tag;
            // OpportunityId uses the same text-field layout as ClientId.
            ReturnValue.OpportunityId.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.OpportunityId.MustBeUserOrGroupKey;
            // OpportunityId is copied from the default entry as read, including its Value. This
            // method assigns no new id for the opportunity.
            ReturnValue.OpportunityId.MustBeUserKey = tmpReadDefaultOpportunityEntry.OpportunityId.MustBeUserKey;
            ReturnValue.OpportunityId.MaximumCharacters = tmpReadDefaultOpportunityEntry.OpportunityId.MaximumCharacters;
            ReturnValue.OpportunityId.MinimumCharacters = tmpReadDefaultOpportunityEntry.OpportunityId.MinimumCharacters;
            ReturnValue.OpportunityId.Value = tmpReadDefaultOpportunityEntry.OpportunityId.Value;
            ReturnValue.OpportunityId.Key = tmpReadDefaultOpportunityEntry.OpportunityId.Key;
            ReturnValue.OpportunityId.OptionListDefined = tmpReadDefaultOpportunityEntry.OpportunityId.OptionListDefined;
            ReturnValue.OpportunityId.OptionListExclusive = tmpReadDefaultOpportunityEntry.OpportunityId.OptionListExclusive;
            ReturnValue.OpportunityId.Mandatory = tmpReadDefaultOpportunityEntry.OpportunityId.Mandatory;
            ReturnValue.OpportunityId.OptionListId = tmpReadDefaultOpportunityEntry.OpportunityId.OptionListId;
            ReturnValue.OpportunityId.ResourceId = tmpReadDefaultOpportunityEntry.OpportunityId.ResourceId;
            ReturnValue.OpportunityId.Modifiable = tmpReadDefaultOpportunityEntry.OpportunityId.Modifiable;
            ReturnValue.OpportunityId.FieldLabel = tmpReadDefaultOpportunityEntry.OpportunityId.FieldLabel;
            ReturnValue.OpportunityId.FieldName = tmpReadDefaultOpportunityEntry.OpportunityId.FieldName;
            ReturnValue.OpportunityId.Tag = tmpReadDefaultOpportunityEntry.OpportunityId.Tag;
            // ParentName starts a run of eight text fields, ParentName through CompletionComment,
            // with no comments between them. Each block is the same fifteen lines with only the
            // field name changed.
            ReturnValue.ParentName.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.ParentName.MustBeUserOrGroupKey;
            ReturnValue.ParentName.MustBeUserKey = tmpReadDefaultOpportunityEntry.ParentName.MustBeUserKey;
            ReturnValue.ParentName.MaximumCharacters = tmpReadDefaultOpportunityEntry.ParentName.MaximumCharacters;
            ReturnValue.ParentName.MinimumCharacters = tmpReadDefaultOpportunityEntry.ParentName.MinimumCharacters;
            ReturnValue.ParentName.Value = tmpReadDefaultOpportunityEntry.ParentName.Value;
            ReturnValue.ParentName.Key = tmpReadDefaultOpportunityEntry.ParentName.Key;
            ReturnValue.ParentName.OptionListDefined = tmpReadDefaultOpportunityEntry.ParentName.OptionListDefined;
            ReturnValue.ParentName.OptionListExclusive = tmpReadDefaultOpportunityEntry.ParentName.OptionListExclusive;
            ReturnValue.ParentName.Mandatory = tmpReadDefaultOpportunityEntry.ParentName.Mandatory;
            ReturnValue.ParentName.OptionListId = tmpReadDefaultOpportunityEntry.ParentName.OptionListId;
            ReturnValue.ParentName.ResourceId = tmpReadDefaultOpportunityEntry.ParentName.ResourceId;
            ReturnValue.ParentName.Modifiable = tmpReadDefaultOpportunityEntry.ParentName.Modifiable;
            ReturnValue.ParentName.FieldLabel = tmpReadDefaultOpportunityEntry.ParentName.FieldLabel;
            ReturnValue.ParentName.FieldName = tmpReadDefaultOpportunityEntry.ParentName.FieldName;
            ReturnValue.ParentName.Tag = tmpReadDefaultOpportunityEntry.ParentName.Tag;
            // StrategyName is a text member separate from Strategy, which is copied later in the
            // second run of text fields. Both are taken from the read, and neither is derived from
            // the other here.
            ReturnValue.StrategyName.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.StrategyName.MustBeUserOrGroupKey;
            ReturnValue.StrategyName.MustBeUserKey = tmpReadDefaultOpportunityEntry.StrategyName.MustBeUserKey;
            ReturnValue.StrategyName.MaximumCharacters = tmpReadDefaultOpportunityEntry.StrategyName.MaximumCharacters;
            ReturnValue.StrategyName.MinimumCharacters = tmpReadDefaultOpportunityEntry.StrategyName.MinimumCharacters;
            ReturnValue.StrategyName.Value = tmpReadDefaultOpportunityEntry.StrategyName.Value;
            ReturnValue.StrategyName.Key = tmpReadDefaultOpportunityEntry.StrategyName.Key;
            ReturnValue.StrategyName.OptionListDefined = tmpReadDefaultOpportunityEntry.StrategyName.OptionListDefined;
            ReturnValue.StrategyName.OptionListExclusive = tmpReadDefaultOpportunityEntry.StrategyName.OptionListExclusive;
            ReturnValue.StrategyName.Mandatory = tmpReadDefaultOpportunityEntry.StrategyName.Mandatory;
            ReturnValue.StrategyName.OptionListId = tmpReadDefaultOpportunityEntry.StrategyName.OptionListId;
            ReturnValue.StrategyName.ResourceId = tmpReadDefaultOpportunityEntry.StrategyName.ResourceId;
            ReturnValue.StrategyName.Modifiable = tmpReadDefaultOpportunityEntry.StrategyName.Modifiable;
            ReturnValue.StrategyName.FieldLabel = tmpReadDefaultOpportunityEntry.StrategyName.FieldLabel;
            ReturnValue.StrategyName.FieldName = tmpReadDefaultOpportunityEntry.StrategyName.FieldName;
            ReturnValue.StrategyName.Tag = tmpReadDefaultOpportunityEntry.StrategyName.Tag;
            // TeamName is a member distinct from Team and TeamLeader further down. Each is copied
            // on its own, and this method does nothing to keep them consistent with each other.
            ReturnValue.TeamName.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.TeamName.MustBeUserOrGroupKey;
            ReturnValue.TeamName.MustBeUserKey = tmpReadDefaultOpportunityEntry.TeamName.MustBeUserKey;
            ReturnValue.TeamName.MaximumCharacters = tmpReadDefaultOpportunityEntry.TeamName.MaximumCharacters;
            ReturnValue.TeamName.MinimumCharacters = tmpReadDefaultOpportunityEntry.TeamName.MinimumCharacters;
            ReturnValue.TeamName.Value = tmpReadDefaultOpportunityEntry.TeamName.Value;
            ReturnValue.TeamName.Key = tmpReadDefaultOpportunityEntry.TeamName.Key;
            ReturnValue.TeamName.OptionListDefined = tmpReadDefaultOpportunityEntry.TeamName.OptionListDefined;
            ReturnValue.TeamName.OptionListExclusive = tmpReadDefaultOpportunityEntry.TeamName.OptionListExclusive;
            ReturnValue.TeamName.Mandatory = tmpReadDefaultOpportunityEntry.TeamName.Mandatory;
            ReturnValue.TeamName.OptionListId = tmpReadDefaultOpportunityEntry.TeamName.OptionListId;
            ReturnValue.TeamName.ResourceId = tmpReadDefaultOpportunityEntry.TeamName.ResourceId;
            ReturnValue.TeamName.Modifiable = tmpReadDefaultOpportunityEntry.TeamName.Modifiable;
            ReturnValue.TeamName.FieldLabel = tmpReadDefaultOpportunityEntry.TeamName.FieldLabel;
            ReturnValue.TeamName.FieldName = tmpReadDefaultOpportunityEntry.TeamName.FieldName;
            ReturnValue.TeamName.Tag = tmpReadDefaultOpportunityEntry.TeamName.Tag;
            ReturnValue.Objective.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.Objective.MustBeUserOrGroupKey;
            ReturnValue.Objective.MustBeUserKey = tmpReadDefaultOpportunityEntry.Objective.MustBeUserKey;
            // Example of what passes through: if the read reports MinimumCharacters 0 and
            // MaximumCharacters 255 for Objective, the result reports exactly 0 and 255. There is
            // no clamping and no fallback value.
            ReturnValue.Objective.MaximumCharacters = tmpReadDefaultOpportunityEntry.Objective.MaximumCharacters;
            ReturnValue.Objective.MinimumCharacters = tmpReadDefaultOpportunityEntry.Objective.MinimumCharacters;
            ReturnValue.Objective.Value = tmpReadDefaultOpportunityEntry.Objective.Value;
            ReturnValue.Objective.Key = tmpReadDefaultOpportunityEntry.Objective.Key;
            ReturnValue.Objective.OptionListDefined = tmpReadDefaultOpportunityEntry.Objective.OptionListDefined;
            ReturnValue.Objective.OptionListExclusive = tmpReadDefaultOpportunityEntry.Objective.OptionListExclusive;
            ReturnValue.Objective.Mandatory = tmpReadDefaultOpportunityEntry.Objective.Mandatory;
            ReturnValue.Objective.OptionListId = tmpReadDefaultOpportunityEntry.Objective.OptionListId;
            ReturnValue.Objective.ResourceId = tmpReadDefaultOpportunityEntry.Objective.ResourceId;
            ReturnValue.Objective.Modifiable = tmpReadDefaultOpportunityEntry.Objective.Modifiable;
            ReturnValue.Objective.FieldLabel = tmpReadDefaultOpportunityEntry.Objective.FieldLabel;
            ReturnValue.Objective.FieldName = tmpReadDefaultOpportunityEntry.Objective.FieldName;
            ReturnValue.Objective.Tag = tmpReadDefaultOpportunityEntry.Objective.Tag;
            ReturnValue.Comment.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.Comment.MustBeUserOrGroupKey;
            ReturnValue.Comment.MustBeUserKey = tmpReadDefaultOpportunityEntry.Comment.MustBeUserKey;
            ReturnValue.Comment.MaximumCharacters = tmpReadDefaultOpportunityEntry.Comment.MaximumCharacters;
            ReturnValue.Comment.MinimumCharacters = tmpReadDefaultOpportunityEntry.Comment.MinimumCharacters;
            // Comment.Value is carried over as read. Nothing here trims or shortens it, or checks
            // its length against MaximumCharacters.
            ReturnValue.Comment.Value = tmpReadDefaultOpportunityEntry.Comment.Value;
            ReturnValue.Comment.Key = tmpReadDefaultOpportunityEntry.Comment.Key;
            ReturnValue.Comment.OptionListDefined = tmpReadDefaultOpportunityEntry.Comment.OptionListDefined;
            ReturnValue.Comment.OptionListExclusive = tmpReadDefaultOpportunityEntry.Comment.OptionListExclusive;
            ReturnValue.Comment.Mandatory = tmpReadDefaultOpportunityEntry.Comment.Mandatory;
            ReturnValue.Comment.OptionListId = tmpReadDefaultOpportunityEntry.Comment.OptionListId;
            ReturnValue.Comment.ResourceId = tmpReadDefaultOpportunityEntry.Comment.ResourceId;
            ReturnValue.Comment.Modifiable = tmpReadDefaultOpportunityEntry.Comment.Modifiable;
            ReturnValue.Comment.FieldLabel = tmpReadDefaultOpportunityEntry.Comment.FieldLabel;
            ReturnValue.Comment.FieldName = tmpReadDefaultOpportunityEntry.Comment.FieldName;
            ReturnValue.Comment.Tag = tmpReadDefaultOpportunityEntry.Comment.Tag;
            // Creator and ModifiedBy are copied with the key flags MustBeUserOrGroupKey and
            // MustBeUserKey like every other text field. The method treats them no differently
            // from free-text fields such as Comment.
            ReturnValue.Creator.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.Creator.MustBeUserOrGroupKey;
            ReturnValue.Creator.MustBeUserKey = tmpReadDefaultOpportunityEntry.Creator.MustBeUserKey;
            ReturnValue.Creator.MaximumCharacters = tmpReadDefaultOpportunityEntry.Creator.MaximumCharacters;
            ReturnValue.Creator.MinimumCharacters = tmpReadDefaultOpportunityEntry.Creator.MinimumCharacters;
            ReturnValue.Creator.Value = tmpReadDefaultOpportunityEntry.Creator.Value;
            ReturnValue.Creator.Key = tmpReadDefaultOpportunityEntry.Creator.Key;
            ReturnValue.Creator.OptionListDefined = tmpReadDefaultOpportunityEntry.Creator.OptionListDefined;
            ReturnValue.Creator.OptionListExclusive = tmpReadDefaultOpportunityEntry.Creator.OptionListExclusive;
            ReturnValue.Creator.Mandatory = tmpReadDefaultOpportunityEntry.Creator.Mandatory;
            ReturnValue.Creator.OptionListId = tmpReadDefaultOpportunityEntry.Creator.OptionListId;
            ReturnValue.Creator.ResourceId = tmpReadDefaultOpportunityEntry.Creator.ResourceId;
            ReturnValue.Creator.Modifiable = tmpReadDefaultOpportunityEntry.Creator.Modifiable;
            ReturnValue.Creator.FieldLabel = tmpReadDefaultOpportunityEntry.Creator.FieldLabel;
            ReturnValue.Creator.FieldName = tmpReadDefaultOpportunityEntry.Creator.FieldName;
            ReturnValue.Creator.Tag = tmpReadDefaultOpportunityEntry.Creator.Tag;
            ReturnValue.ModifiedBy.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.ModifiedBy.MustBeUserOrGroupKey;
            ReturnValue.ModifiedBy.MustBeUserKey = tmpReadDefaultOpportunityEntry.ModifiedBy.MustBeUserKey;
            ReturnValue.ModifiedBy.MaximumCharacters = tmpReadDefaultOpportunityEntry.ModifiedBy.MaximumCharacters;
            ReturnValue.ModifiedBy.MinimumCharacters = tmpReadDefaultOpportunityEntry.ModifiedBy.MinimumCharacters;
            ReturnValue.ModifiedBy.Value = tmpReadDefaultOpportunityEntry.ModifiedBy.Value;
            ReturnValue.ModifiedBy.Key = tmpReadDefaultOpportunityEntry.ModifiedBy.Key;
            ReturnValue.ModifiedBy.OptionListDefined = tmpReadDefaultOpportunityEntry.ModifiedBy.OptionListDefined;
            ReturnValue.ModifiedBy.OptionListExclusive = tmpReadDefaultOpportunityEntry.ModifiedBy.OptionListExclusive;
            ReturnValue.ModifiedBy.Mandatory = tmpReadDefaultOpportunityEntry.ModifiedBy.Mandatory;
            ReturnValue.ModifiedBy.OptionListId = tmpReadDefaultOpportunityEntry.ModifiedBy.OptionListId;
            ReturnValue.ModifiedBy.ResourceId = tmpReadDefaultOpportunityEntry.ModifiedBy.ResourceId;
            ReturnValue.ModifiedBy.Modifiable = tmpReadDefaultOpportunityEntry.ModifiedBy.Modifiable;
            ReturnValue.ModifiedBy.FieldLabel = tmpReadDefaultOpportunityEntry.ModifiedBy.FieldLabel;
            ReturnValue.ModifiedBy.FieldName = tmpReadDefaultOpportunityEntry.ModifiedBy.FieldName;
            ReturnValue.ModifiedBy.Tag = tmpReadDefaultOpportunityEntry.ModifiedBy.Tag;
            // CompletionComment is the last block of the first text run. The numeric Status block
            // follows.
            ReturnValue.CompletionComment.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.CompletionComment.MustBeUserOrGroupKey;
            ReturnValue.CompletionComment.MustBeUserKey = tmpReadDefaultOpportunityEntry.CompletionComment.MustBeUserKey;
            ReturnValue.CompletionComment.MaximumCharacters = tmpReadDefaultOpportunityEntry.CompletionComment.MaximumCharacters;
            ReturnValue.CompletionComment.MinimumCharacters = tmpReadDefaultOpportunityEntry.CompletionComment.MinimumCharacters;
            ReturnValue.CompletionComment.Value = tmpReadDefaultOpportunityEntry.CompletionComment.Value;
            ReturnValue.CompletionComment.Key = tmpReadDefaultOpportunityEntry.CompletionComment.Key;
            ReturnValue.CompletionComment.OptionListDefined = tmpReadDefaultOpportunityEntry.CompletionComment.OptionListDefined;
            ReturnValue.CompletionComment.OptionListExclusive = tmpReadDefaultOpportunityEntry.CompletionComment.OptionListExclusive;
            ReturnValue.CompletionComment.Mandatory = tmpReadDefaultOpportunityEntry.CompletionComment.Mandatory;
            ReturnValue.CompletionComment.OptionListId = tmpReadDefaultOpportunityEntry.CompletionComment.OptionListId;
            ReturnValue.CompletionComment.ResourceId = tmpReadDefaultOpportunityEntry.CompletionComment.ResourceId;
            ReturnValue.CompletionComment.Modifiable = tmpReadDefaultOpportunityEntry.CompletionComment.Modifiable;
            ReturnValue.CompletionComment.FieldLabel = tmpReadDefaultOpportunityEntry.CompletionComment.FieldLabel;
            ReturnValue.CompletionComment.FieldName = tmpReadDefaultOpportunityEntry.CompletionComment.FieldName;
            ReturnValue.CompletionComment.Tag = tmpReadDefaultOpportunityEntry.CompletionComment.Tag;
            // Status and Reason use the numeric layout with a value range. Their display text is
            // copied separately in StatusName and ReasonName further down.
            ReturnValue.Status.Value = tmpReadDefaultOpportunityEntry.Status.Value;
            // MaximumValue and MinimumValue give the range for Status. StatusName is a separate
            // member copied in the later text run, so a client reading both gets them from two
            // separate places in the result.
            ReturnValue.Status.MaximumValue = tmpReadDefaultOpportunityEntry.Status.MaximumValue;
            ReturnValue.Status.MinimumValue = tmpReadDefaultOpportunityEntry.Status.MinimumValue;
            ReturnValue.Status.Key = tmpReadDefaultOpportunityEntry.Status.Key;
            ReturnValue.Status.OptionListDefined = tmpReadDefaultOpportunityEntry.Status.OptionListDefined;
            ReturnValue.Status.OptionListExclusive = tmpReadDefaultOpportunityEntry.Status.OptionListExclusive;
            ReturnValue.Status.Mandatory = tmpReadDefaultOpportunityEntry.Status.Mandatory;
            ReturnValue.Status.OptionListId = tmpReadDefaultOpportunityEntry.Status.OptionListId;
            ReturnValue.Status.ResourceId = tmpReadDefaultOpportunityEntry.Status.ResourceId;
            ReturnValue.Status.Modifiable = tmpReadDefaultOpportunityEntry.Status.Modifiable;
            ReturnValue.Status.FieldLabel = tmpReadDefaultOpportunityEntry.Status.FieldLabel;
            ReturnValue.Status.FieldName = tmpReadDefaultOpportunityEntry.Status.FieldName;
            ReturnValue.Status.Tag = tmpReadDefaultOpportunityEntry.Status.Tag;
            // Reason has the same thirteen-line numeric block as Status, in the same order.
            // ReasonName is copied later as a text field.
            ReturnValue.Reason.Value = tmpReadDefaultOpportunityEntry.Reason.Value;
            ReturnValue.Reason.MaximumValue = tmpReadDefaultOpportunityEntry.Reason.MaximumValue;
            ReturnValue.Reason.MinimumValue = tmpReadDefaultOpportunityEntry.Reason.MinimumValue;
            ReturnValue.Reason.Key = tmpReadDefaultOpportunityEntry.Reason.Key;
            ReturnValue.Reason.OptionListDefined = tmpReadDefaultOpportunityEntry.Reason.OptionListDefined;
            ReturnValue.Reason.OptionListExclusive = tmpReadDefaultOpportunityEntry.Reason.OptionListExclusive;
            ReturnValue.Reason.Mandatory = tmpReadDefaultOpportunityEntry.Reason.Mandatory;
            ReturnValue.Reason.OptionListId = tmpReadDefaultOpportunityEntry.Reason.OptionListId;
            ReturnValue.Reason.ResourceId = tmpReadDefaultOpportunityEntry.Reason.ResourceId;
            ReturnValue.Reason.Modifiable = tmpReadDefaultOpportunityEntry.Reason.Modifiable;
            ReturnValue.Reason.FieldLabel = tmpReadDefaultOpportunityEntry.Reason.FieldLabel;
            ReturnValue.Reason.FieldName = tmpReadDefaultOpportunityEntry.Reason.FieldName;
            ReturnValue.Reason.Tag = tmpReadDefaultOpportunityEntry.Reason.Tag;
            // Money fields also carry DecimalPlaces, which is copied so that clients round or
            // format the same way the library does.
            ReturnValue.Cost.DecimalPlaces = tmpReadDefaultOpportunityEntry.Cost.DecimalPlaces;
            // In the money layout, DecimalPlaces comes first, then the range, then Value, then the
            // ten common members. That makes fourteen assignments for each of Cost, ActualRevenue,
            // ForecastRevenue and the two corporate revenue fields.
            ReturnValue.Cost.MaximumValue = tmpReadDefaultOpportunityEntry.Cost.MaximumValue;
            ReturnValue.Cost.MinimumValue = tmpReadDefaultOpportunityEntry.Cost.MinimumValue;
            // Cost.Value is copied as read. DecimalPlaces is not applied to it here, so no
            // rounding happens in this method.
            ReturnValue.Cost.Value = tmpReadDefaultOpportunityEntry.Cost.Value;
            ReturnValue.Cost.Key = tmpReadDefaultOpportunityEntry.Cost.Key;
            ReturnValue.Cost.OptionListDefined = tmpReadDefaultOpportunityEntry.Cost.OptionListDefined;
            ReturnValue.Cost.OptionListExclusive = tmpReadDefaultOpportunityEntry.Cost.OptionListExclusive;
            ReturnValue.Cost.Mandatory = tmpReadDefaultOpportunityEntry.Cost.Mandatory;
            ReturnValue.Cost.OptionListId = tmpReadDefaultOpportunityEntry.Cost.OptionListId;
            ReturnValue.Cost.ResourceId = tmpReadDefaultOpportunityEntry.Cost.ResourceId;
            ReturnValue.Cost.Modifiable = tmpReadDefaultOpportunityEntry.Cost.Modifiable;
            ReturnValue.Cost.FieldLabel = tmpReadDefaultOpportunityEntry.Cost.FieldLabel;
            ReturnValue.Cost.FieldName = tmpReadDefaultOpportunityEntry.Cost.FieldName;
            ReturnValue.Cost.Tag = tmpReadDefaultOpportunityEntry.Cost.Tag;
            // ActualRevenue carries its own DecimalPlaces, copied per field. The result therefore
            // holds a separate precision value for each money field rather than one for all.
            ReturnValue.ActualRevenue.DecimalPlaces = tmpReadDefaultOpportunityEntry.ActualRevenue.DecimalPlaces;
            ReturnValue.ActualRevenue.MaximumValue = tmpReadDefaultOpportunityEntry.ActualRevenue.MaximumValue;
            ReturnValue.ActualRevenue.MinimumValue = tmpReadDefaultOpportunityEntry.ActualRevenue.MinimumValue;
            ReturnValue.ActualRevenue.Value = tmpReadDefaultOpportunityEntry.ActualRevenue.Value;
            ReturnValue.ActualRevenue.Key = tmpReadDefaultOpportunityEntry.ActualRevenue.Key;
            ReturnValue.ActualRevenue.OptionListDefined = tmpReadDefaultOpportunityEntry.ActualRevenue.OptionListDefined;
            ReturnValue.ActualRevenue.OptionListExclusive = tmpReadDefaultOpportunityEntry.ActualRevenue.OptionListExclusive;
            ReturnValue.ActualRevenue.Mandatory = tmpReadDefaultOpportunityEntry.ActualRevenue.Mandatory;
            ReturnValue.ActualRevenue.OptionListId = tmpReadDefaultOpportunityEntry.ActualRevenue.OptionListId;
            ReturnValue.ActualRevenue.ResourceId = tmpReadDefaultOpportunityEntry.ActualRevenue.ResourceId;
            ReturnValue.ActualRevenue.Modifiable = tmpReadDefaultOpportunityEntry.ActualRevenue.Modifiable;
            ReturnValue.ActualRevenue.FieldLabel = tmpReadDefaultOpportunityEntry.ActualRevenue.FieldLabel;
            ReturnValue.ActualRevenue.FieldName = tmpReadDefaultOpportunityEntry.ActualRevenue.FieldName;
            ReturnValue.ActualRevenue.Tag = tmpReadDefaultOpportunityEntry.ActualRevenue.Tag;
            // ForecastRevenue has the same fourteen-line money block as ActualRevenue. The two are
            // read from separate members and are not compared.
            ReturnValue.ForecastRevenue.DecimalPlaces = tmpReadDefaultOpportunityEntry.ForecastRevenue.DecimalPlaces;
            ReturnValue.ForecastRevenue.MaximumValue = tmpReadDefaultOpportunityEntry.ForecastRevenue.MaximumValue;
            ReturnValue.ForecastRevenue.MinimumValue = tmpReadDefaultOpportunityEntry.ForecastRevenue.MinimumValue;
            ReturnValue.ForecastRevenue.Value = tmpReadDefaultOpportunityEntry.ForecastRevenue.Value;
            ReturnValue.ForecastRevenue.Key = tmpReadDefaultOpportunityEntry.ForecastRevenue.Key;
            ReturnValue.ForecastRevenue.OptionListDefined = tmpReadDefaultOpportunityEntry.ForecastRevenue.OptionListDefined;
            ReturnValue.ForecastRevenue.OptionListExclusive = tmpReadDefaultOpportunityEntry.ForecastRevenue.OptionListExclusive;
            ReturnValue.ForecastRevenue.Mandatory = tmpReadDefaultOpportunityEntry.ForecastRevenue.Mandatory;
            ReturnValue.ForecastRevenue.OptionListId = tmpReadDefaultOpportunityEntry.ForecastRevenue.OptionListId;
            ReturnValue.ForecastRevenue.ResourceId = tmpReadDefaultOpportunityEntry.ForecastRevenue.ResourceId;
            ReturnValue.ForecastRevenue.Modifiable = tmpReadDefaultOpportunityEntry.ForecastRevenue.Modifiable;
            ReturnValue.ForecastRevenue.FieldLabel = tmpReadDefaultOpportunityEntry.ForecastRevenue.FieldLabel;
            ReturnValue.ForecastRevenue.FieldName = tmpReadDefaultOpportunityEntry.ForecastRevenue.FieldName;
            ReturnValue.ForecastRevenue.Tag = tmpReadDefaultOpportunityEntry.ForecastRevenue.Tag;
            // ProbabilityClosing uses the numeric layout. Its limits come from the library and are
            // not checked here.
            ReturnValue.ProbabilityClosing.Value = tmpReadDefaultOpportunityEntry.ProbabilityClosing.Value;
            // ProbabilityClosing's range passes through as read. Example: a read that reports
            // Value 50 with range 0 to 100 yields the same three numbers in the result, and a
            // Value outside the range would pass through untouched as well.
            ReturnValue.ProbabilityClosing.MaximumValue = tmpReadDefaultOpportunityEntry.ProbabilityClosing.MaximumValue;
            ReturnValue.ProbabilityClosing.MinimumValue = tmpReadDefaultOpportunityEntry.ProbabilityClosing.MinimumValue;
            ReturnValue.ProbabilityClosing.Key = tmpReadDefaultOpportunityEntry.ProbabilityClosing.Key;
            ReturnValue.ProbabilityClosing.OptionListDefined = tmpReadDefaultOpportunityEntry.ProbabilityClosing.OptionListDefined;
            ReturnValue.ProbabilityClosing.OptionListExclusive = tmpReadDefaultOpportunityEntry.ProbabilityClosing.OptionListExclusive;
            ReturnValue.ProbabilityClosing.Mandatory = tmpReadDefaultOpportunityEntry.ProbabilityClosing.Mandatory;
            ReturnValue.ProbabilityClosing.OptionListId = tmpReadDefaultOpportunityEntry.ProbabilityClosing.OptionListId;
            ReturnValue.ProbabilityClosing.ResourceId = tmpReadDefaultOpportunityEntry.ProbabilityClosing.ResourceId;
            ReturnValue.ProbabilityClosing.Modifiable = tmpReadDefaultOpportunityEntry.ProbabilityClosing.Modifiable;
            ReturnValue.ProbabilityClosing.FieldLabel = tmpReadDefaultOpportunityEntry.ProbabilityClosing.FieldLabel;
            ReturnValue.ProbabilityClosing.FieldName = tmpReadDefaultOpportunityEntry.ProbabilityClosing.FieldName;
            // ProbabilityClosing ends the numeric fields that come before the dates. From here the
            // six date fields follow back to back.
            ReturnValue.ProbabilityClosing.Tag = tmpReadDefaultOpportunityEntry.ProbabilityClosing.Tag;
            // Date fields carry NullPossible and separate date and time values alongside Value.
            // All of them are copied as read.
            ReturnValue.StartDate.NullPossible = tmpReadDefaultOpportunityEntry.StartDate.NullPossible;
            // TimeValue, DateValue and Value are copied as three separate members. This method
            // derives none of them from another, so the result holds whatever combination the read
            // returned.
            ReturnValue.StartDate.TimeValue = tmpReadDefaultOpportunityEntry.StartDate.TimeValue;
            ReturnValue.StartDate.DateValue = tmpReadDefaultOpportunityEntry.StartDate.DateValue;
            ReturnValue.StartDate.Value = tmpReadDefaultOpportunityEntry.StartDate.Value;
            // The three patterns come from static members of MxDateTime, not from the field that
            // was read. Every date field in the result therefore gets the same patterns.
            ReturnValue.StartDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            // Each line reads the static member at the moment it runs. That is 18 reads in all,
            // six date fields times three patterns, and none of the 18 pattern values in the
            // result comes from the object that was read.
            ReturnValue.StartDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            ReturnValue.StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // After the patterns, the date block rejoins the ten common members. That makes
            // seventeen assignments per date field: four values, three patterns, and Key through
            // Tag.
            ReturnValue.StartDate.Key = tmpReadDefaultOpportunityEntry.StartDate.Key;
            ReturnValue.StartDate.OptionListDefined = tmpReadDefaultOpportunityEntry.StartDate.OptionListDefined;
            ReturnValue.StartDate.OptionListExclusive = tmpReadDefaultOpportunityEntry.StartDate.OptionListExclusive;
            ReturnValue.StartDate.Mandatory = tmpReadDefaultOpportunityEntry.StartDate.Mandatory;
            ReturnValue.StartDate.OptionListId = tmpReadDefaultOpportunityEntry.StartDate.OptionListId;
            ReturnValue.StartDate.ResourceId = tmpReadDefaultOpportunityEntry.StartDate.ResourceId;
            ReturnValue.StartDate.Modifiable = tmpReadDefaultOpportunityEntry.StartDate.Modifiable;
            ReturnValue.StartDate.FieldLabel = tmpReadDefaultOpportunityEntry.StartDate.FieldLabel;
            ReturnValue.StartDate.FieldName = tmpReadDefaultOpportunityEntry.StartDate.FieldName;
            ReturnValue.StartDate.Tag = tmpReadDefaultOpportunityEntry.StartDate.Tag;
            // CloseDate uses the same date layout, with the same shared patterns.
            ReturnValue.CloseDate.NullPossible = tmpReadDefaultOpportunityEntry.CloseDate.NullPossible;
            // CloseDate, EstimatedCloseDate and DisplayCloseDate are three separate date members,
            // each copied in full from the read. This method does not compute DisplayCloseDate
            // from the other two.
            ReturnValue.CloseDate.TimeValue = tmpReadDefaultOpportunityEntry.CloseDate.TimeValue;
            ReturnValue.CloseDate.DateValue = tmpReadDefaultOpportunityEntry.CloseDate.DateValue;
            ReturnValue.CloseDate.Value = tmpReadDefaultOpportunityEntry.CloseDate.Value;
            // CloseDate reads the three static patterns again instead of copying them from
            // StartDate in the result. Both give the same values unless the statics on MxDateTime
            // change in between.
            ReturnValue.CloseDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            ReturnValue.CloseDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            ReturnValue.CloseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.CloseDate.Key = tmpReadDefaultOpportunityEntry.CloseDate.Key;
            ReturnValue.CloseDate.OptionListDefined = tmpReadDefaultOpportunityEntry.CloseDate.OptionListDefined;
            ReturnValue.CloseDate.OptionListExclusive = tmpReadDefaultOpportunityEntry.CloseDate.OptionListExclusive;
            ReturnValue.CloseDate.Mandatory = tmpReadDefaultOpportunityEntry.CloseDate.Mandatory;
            ReturnValue.CloseDate.OptionListId = tmpReadDefaultOpportunityEntry.CloseDate.OptionListId;
            ReturnValue.CloseDate.ResourceId = tmpReadDefaultOpportunityEntry.CloseDate.ResourceId;
            ReturnValue.CloseDate.Modifiable = tmpReadDefaultOpportunityEntry.CloseDate.Modifiable;
            ReturnValue.CloseDate.FieldLabel = tmpReadDefaultOpportunityEntry.CloseDate.FieldLabel;
            ReturnValue.CloseDate.FieldName = tmpReadDefaultOpportunityEntry.CloseDate.FieldName;
            ReturnValue.CloseDate.Tag = tmpReadDefaultOpportunityEntry.CloseDate.Tag;
            // EstimatedCloseDate uses the same date layout.
            ReturnValue.EstimatedCloseDate.NullPossible = tmpReadDefaultOpportunityEntry.EstimatedCloseDate.NullPossible;
            ReturnValue.EstimatedCloseDate.TimeValue = tmpReadDefaultOpportunityEntry.EstimatedCloseDate.TimeValue;
            ReturnValue.EstimatedCloseDate.DateValue = tmpReadDefaultOpportunityEntry.EstimatedCloseDate.DateValue;
            ReturnValue.EstimatedCloseDate.Value = tmpReadDefaultOpportunityEntry.EstimatedCloseDate.Value;
            ReturnValue.EstimatedCloseDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            ReturnValue.EstimatedCloseDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            ReturnValue.EstimatedCloseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.EstimatedCloseDate.Key = tmpReadDefaultOpportunityEntry.EstimatedCloseDate.Key;
            ReturnValue.EstimatedCloseDate.OptionListDefined = tmpReadDefaultOpportunityEntry.EstimatedCloseDate.OptionListDefined;
            ReturnValue.EstimatedCloseDate.OptionListExclusive = tmpReadDefaultOpportunityEntry.EstimatedCloseDate.OptionListExclusive;
            ReturnValue.EstimatedCloseDate.Mandatory = tmpReadDefaultOpportunityEntry.EstimatedCloseDate.Mandatory;
            ReturnValue.EstimatedCloseDate.OptionListId = tmpReadDefaultOpportunityEntry.EstimatedCloseDate.OptionListId;
            ReturnValue.EstimatedCloseDate.ResourceId = tmpReadDefaultOpportunityEntry.EstimatedCloseDate.ResourceId;
            ReturnValue.EstimatedCloseDate.Modifiable = tmpReadDefaultOpportunityEntry.EstimatedCloseDate.Modifiable;
            ReturnValue.EstimatedCloseDate.FieldLabel = tmpReadDefaultOpportunityEntry.EstimatedCloseDate.FieldLabel;
            ReturnValue.EstimatedCloseDate.FieldName = tmpReadDefaultOpportunityEntry.EstimatedCloseDate.FieldName;
            ReturnValue.EstimatedCloseDate.Tag = tmpReadDefaultOpportunityEntry.EstimatedCloseDate.Tag;
            // DisplayCloseDate uses the same date layout.
            ReturnValue.DisplayCloseDate.NullPossible = tmpReadDefaultOpportunityEntry.DisplayCloseDate.NullPossible;
            ReturnValue.DisplayCloseDate.TimeValue = tmpReadDefaultOpportunityEntry.DisplayCloseDate.TimeValue;
            ReturnValue.DisplayCloseDate.DateValue = tmpReadDefaultOpportunityEntry.DisplayCloseDate.DateValue;
            ReturnValue.DisplayCloseDate.Value = tmpReadDefaultOpportunityEntry.DisplayCloseDate.Value;
            ReturnValue.DisplayCloseDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            ReturnValue.DisplayCloseDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            ReturnValue.DisplayCloseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.DisplayCloseDate.Key = tmpReadDefaultOpportunityEntry.DisplayCloseDate.Key;
            ReturnValue.DisplayCloseDate.OptionListDefined = tmpReadDefaultOpportunityEntry.DisplayCloseDate.OptionListDefined;
            ReturnValue.DisplayCloseDate.OptionListExclusive = tmpReadDefaultOpportunityEntry.DisplayCloseDate.OptionListExclusive;
            ReturnValue.DisplayCloseDate.Mandatory = tmpReadDefaultOpportunityEntry.DisplayCloseDate.Mandatory;
            ReturnValue.DisplayCloseDate.OptionListId = tmpReadDefaultOpportunityEntry.DisplayCloseDate.OptionListId;
            ReturnValue.DisplayCloseDate.ResourceId = tmpReadDefaultOpportunityEntry.DisplayCloseDate.ResourceId;
            ReturnValue.DisplayCloseDate.Modifiable = tmpReadDefaultOpportunityEntry.DisplayCloseDate.Modifiable;
            ReturnValue.DisplayCloseDate.FieldLabel = tmpReadDefaultOpportunityEntry.DisplayCloseDate.FieldLabel;
            ReturnValue.DisplayCloseDate.FieldName = tmpReadDefaultOpportunityEntry.DisplayCloseDate.FieldName;
            ReturnValue.DisplayCloseDate.Tag = tmpReadDefaultOpportunityEntry.DisplayCloseDate.Tag;
            // CreationDate uses the same date layout.
            ReturnValue.CreationDate.NullPossible = tmpReadDefaultOpportunityEntry.CreationDate.NullPossible;
            // CreationDate and LastModifyDate are copied from the default entry like any other
            // date. This method stamps the current time on neither of them.
            ReturnValue.CreationDate.TimeValue = tmpReadDefaultOpportunityEntry.CreationDate.TimeValue;
            ReturnValue.CreationDate.DateValue = tmpReadDefaultOpportunityEntry.CreationDate.DateValue;
            ReturnValue.CreationDate.Value = tmpReadDefaultOpportunityEntry.CreationDate.Value;
            ReturnValue.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            ReturnValue.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            ReturnValue.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.CreationDate.Key = tmpReadDefaultOpportunityEntry.CreationDate.Key;
            ReturnValue.CreationDate.OptionListDefined = tmpReadDefaultOpportunityEntry.CreationDate.OptionListDefined;
            ReturnValue.CreationDate.OptionListExclusive = tmpReadDefaultOpportunityEntry.CreationDate.OptionListExclusive;
            ReturnValue.CreationDate.Mandatory = tmpReadDefaultOpportunityEntry.CreationDate.Mandatory;
            ReturnValue.CreationDate.OptionListId = tmpReadDefaultOpportunityEntry.CreationDate.OptionListId;
            ReturnValue.CreationDate.ResourceId = tmpReadDefaultOpportunityEntry.CreationDate.ResourceId;
            ReturnValue.CreationDate.Modifiable = tmpReadDefaultOpportunityEntry.CreationDate.Modifiable;
            ReturnValue.CreationDate.FieldLabel = tmpReadDefaultOpportunityEntry.CreationDate.FieldLabel;
            ReturnValue.CreationDate.FieldName = tmpReadDefaultOpportunityEntry.CreationDate.FieldName;
            ReturnValue.CreationDate.Tag = tmpReadDefaultOpportunityEntry.CreationDate.Tag;
            // LastModifyDate uses the same date layout.
            ReturnValue.LastModifyDate.NullPossible = tmpReadDefaultOpportunityEntry.LastModifyDate.NullPossible;
            // LastModifyDate is the sixth and final date field. Its block ends the date section,
            // and the second text run follows.
            ReturnValue.LastModifyDate.TimeValue = tmpReadDefaultOpportunityEntry.LastModifyDate.TimeValue;
            ReturnValue.LastModifyDate.DateValue = tmpReadDefaultOpportunityEntry.LastModifyDate.DateValue;
            ReturnValue.LastModifyDate.Value = tmpReadDefaultOpportunityEntry.LastModifyDate.Value;
            ReturnValue.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            ReturnValue.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            ReturnValue.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.LastModifyDate.Key = tmpReadDefaultOpportunityEntry.LastModifyDate.Key;
            ReturnValue.LastModifyDate.OptionListDefined = tmpReadDefaultOpportunityEntry.LastModifyDate.OptionListDefined;
            ReturnValue.LastModifyDate.OptionListExclusive = tmpReadDefaultOpportunityEntry.LastModifyDate.OptionListExclusive;
            ReturnValue.LastModifyDate.Mandatory = tmpReadDefaultOpportunityEntry.LastModifyDate.Mandatory;
            ReturnValue.LastModifyDate.OptionListId = tmpReadDefaultOpportunityEntry.LastModifyDate.OptionListId;
            ReturnValue.LastModifyDate.ResourceId = tmpReadDefaultOpportunityEntry.LastModifyDate.ResourceId;
            ReturnValue.LastModifyDate.Modifiable = tmpReadDefaultOpportunityEntry.LastModifyDate.Modifiable;
            ReturnValue.LastModifyDate.FieldLabel = tmpReadDefaultOpportunityEntry.LastModifyDate.FieldLabel;
            ReturnValue.LastModifyDate.FieldName = tmpReadDefaultOpportunityEntry.LastModifyDate.FieldName;
            ReturnValue.LastModifyDate.Tag = tmpReadDefaultOpportunityEntry.LastModifyDate.Tag;
            // The fields from Rating through RevenueCurrencyKey all use the text-field layout.
            ReturnValue.Rating.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.Rating.MustBeUserOrGroupKey;
            // The second text run holds twelve fields and 180 assignments. No line differs from
            // the ClientId block except the field name.
            ReturnValue.Rating.MustBeUserKey = tmpReadDefaultOpportunityEntry.Rating.MustBeUserKey;
            ReturnValue.Rating.MaximumCharacters = tmpReadDefaultOpportunityEntry.Rating.MaximumCharacters;
            ReturnValue.Rating.MinimumCharacters = tmpReadDefaultOpportunityEntry.Rating.MinimumCharacters;
            ReturnValue.Rating.Value = tmpReadDefaultOpportunityEntry.Rating.Value;
            ReturnValue.Rating.Key = tmpReadDefaultOpportunityEntry.Rating.Key;
            ReturnValue.Rating.OptionListDefined = tmpReadDefaultOpportunityEntry.Rating.OptionListDefined;
            ReturnValue.Rating.OptionListExclusive = tmpReadDefaultOpportunityEntry.Rating.OptionListExclusive;
            ReturnValue.Rating.Mandatory = tmpReadDefaultOpportunityEntry.Rating.Mandatory;
            ReturnValue.Rating.OptionListId = tmpReadDefaultOpportunityEntry.Rating.OptionListId;
            ReturnValue.Rating.ResourceId = tmpReadDefaultOpportunityEntry.Rating.ResourceId;
            ReturnValue.Rating.Modifiable = tmpReadDefaultOpportunityEntry.Rating.Modifiable;
            ReturnValue.Rating.FieldLabel = tmpReadDefaultOpportunityEntry.Rating.FieldLabel;
            ReturnValue.Rating.FieldName = tmpReadDefaultOpportunityEntry.Rating.FieldName;
            ReturnValue.Rating.Tag = tmpReadDefaultOpportunityEntry.Rating.Tag;
            // TeamLeader is a text field whose MustBeUserKey and MustBeUserOrGroupKey are copied
            // like the rest. Any rule about what it may hold is carried in those flags as the read
            // set them, and this method applies none.
            ReturnValue.TeamLeader.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.TeamLeader.MustBeUserOrGroupKey;
            ReturnValue.TeamLeader.MustBeUserKey = tmpReadDefaultOpportunityEntry.TeamLeader.MustBeUserKey;
            ReturnValue.TeamLeader.MaximumCharacters = tmpReadDefaultOpportunityEntry.TeamLeader.MaximumCharacters;
            ReturnValue.TeamLeader.MinimumCharacters = tmpReadDefaultOpportunityEntry.TeamLeader.MinimumCharacters;
            ReturnValue.TeamLeader.Value = tmpReadDefaultOpportunityEntry.TeamLeader.Value;
            ReturnValue.TeamLeader.Key = tmpReadDefaultOpportunityEntry.TeamLeader.Key;
            ReturnValue.TeamLeader.OptionListDefined = tmpReadDefaultOpportunityEntry.TeamLeader.OptionListDefined;
            ReturnValue.TeamLeader.OptionListExclusive = tmpReadDefaultOpportunityEntry.TeamLeader.OptionListExclusive;
            ReturnValue.TeamLeader.Mandatory = tmpReadDefaultOpportunityEntry.TeamLeader.Mandatory;
            ReturnValue.TeamLeader.OptionListId = tmpReadDefaultOpportunityEntry.TeamLeader.OptionListId;
            ReturnValue.TeamLeader.ResourceId = tmpReadDefaultOpportunityEntry.TeamLeader.ResourceId;
            ReturnValue.TeamLeader.Modifiable = tmpReadDefaultOpportunityEntry.TeamLeader.Modifiable;
            ReturnValue.TeamLeader.FieldLabel = tmpReadDefaultOpportunityEntry.TeamLeader.FieldLabel;
            ReturnValue.TeamLeader.FieldName = tmpReadDefaultOpportunityEntry.TeamLeader.FieldName;
            ReturnValue.TeamLeader.Tag = tmpReadDefaultOpportunityEntry.TeamLeader.Tag;
            ReturnValue.Strategy.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.Strategy.MustBeUserOrGroupKey;
            ReturnValue.Strategy.MustBeUserKey = tmpReadDefaultOpportunityEntry.Strategy.MustBeUserKey;
            ReturnValue.Strategy.MaximumCharacters = tmpReadDefaultOpportunityEntry.Strategy.MaximumCharacters;
            ReturnValue.Strategy.MinimumCharacters = tmpReadDefaultOpportunityEntry.Strategy.MinimumCharacters;
            ReturnValue.Strategy.Value = tmpReadDefaultOpportunityEntry.Strategy.Value;
            ReturnValue.Strategy.Key = tmpReadDefaultOpportunityEntry.Strategy.Key;
            ReturnValue.Strategy.OptionListDefined = tmpReadDefaultOpportunityEntry.Strategy.OptionListDefined;
            ReturnValue.Strategy.OptionListExclusive = tmpReadDefaultOpportunityEntry.Strategy.OptionListExclusive;
            ReturnValue.Strategy.Mandatory = tmpReadDefaultOpportunityEntry.Strategy.Mandatory;
            ReturnValue.Strategy.OptionListId = tmpReadDefaultOpportunityEntry.Strategy.OptionListId;
            ReturnValue.Strategy.ResourceId = tmpReadDefaultOpportunityEntry.Strategy.ResourceId;
            ReturnValue.Strategy.Modifiable = tmpReadDefaultOpportunityEntry.Strategy.Modifiable;
            ReturnValue.Strategy.FieldLabel = tmpReadDefaultOpportunityEntry.Strategy.FieldLabel;
            ReturnValue.Strategy.FieldName = tmpReadDefaultOpportunityEntry.Strategy.FieldName;
            ReturnValue.Strategy.Tag = tmpReadDefaultOpportunityEntry.Strategy.Tag;
            // StatusName and the numeric Status are copied from separate members of the read and
            // are not compared here. A client gets the two exactly as the read paired them.
            ReturnValue.StatusName.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.StatusName.MustBeUserOrGroupKey;
            ReturnValue.StatusName.MustBeUserKey = tmpReadDefaultOpportunityEntry.StatusName.MustBeUserKey;
            ReturnValue.StatusName.MaximumCharacters = tmpReadDefaultOpportunityEntry.StatusName.MaximumCharacters;
            ReturnValue.StatusName.MinimumCharacters = tmpReadDefaultOpportunityEntry.StatusName.MinimumCharacters;
            ReturnValue.StatusName.Value = tmpReadDefaultOpportunityEntry.StatusName.Value;
            ReturnValue.StatusName.Key = tmpReadDefaultOpportunityEntry.StatusName.Key;
            ReturnValue.StatusName.OptionListDefined = tmpReadDefaultOpportunityEntry.StatusName.OptionListDefined;
            ReturnValue.StatusName.OptionListExclusive = tmpReadDefaultOpportunityEntry.StatusName.OptionListExclusive;
            ReturnValue.StatusName.Mandatory = tmpReadDefaultOpportunityEntry.StatusName.Mandatory;
            ReturnValue.StatusName.OptionListId = tmpReadDefaultOpportunityEntry.StatusName.OptionListId;
            ReturnValue.StatusName.ResourceId = tmpReadDefaultOpportunityEntry.StatusName.ResourceId;
            ReturnValue.StatusName.Modifiable = tmpReadDefaultOpportunityEntry.StatusName.Modifiable;
            ReturnValue.StatusName.FieldLabel = tmpReadDefaultOpportunityEntry.StatusName.FieldLabel;
            ReturnValue.StatusName.FieldName = tmpReadDefaultOpportunityEntry.StatusName.FieldName;
            ReturnValue.StatusName.Tag = tmpReadDefaultOpportunityEntry.StatusName.Tag;
            // ReasonName follows StatusName in the same text layout. Like Status and StatusName,
            // the numeric Reason and this text member are copied in separate places and never
            // matched against each other here.
            ReturnValue.ReasonName.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.ReasonName.MustBeUserOrGroupKey;
            ReturnValue.ReasonName.MustBeUserKey = tmpReadDefaultOpportunityEntry.ReasonName.MustBeUserKey;
            ReturnValue.ReasonName.MaximumCharacters = tmpReadDefaultOpportunityEntry.ReasonName.MaximumCharacters;
            ReturnValue.ReasonName.MinimumCharacters = tmpReadDefaultOpportunityEntry.ReasonName.MinimumCharacters;
            ReturnValue.ReasonName.Value = tmpReadDefaultOpportunityEntry.ReasonName.Value;
            ReturnValue.ReasonName.Key = tmpReadDefaultOpportunityEntry.ReasonName.Key;
            ReturnValue.ReasonName.OptionListDefined = tmpReadDefaultOpportunityEntry.ReasonName.OptionListDefined;
            ReturnValue.ReasonName.OptionListExclusive = tmpReadDefaultOpportunityEntry.ReasonName.OptionListExclusive;
            ReturnValue.ReasonName.Mandatory = tmpReadDefaultOpportunityEntry.ReasonName.Mandatory;
            ReturnValue.ReasonName.OptionListId = tmpReadDefaultOpportunityEntry.ReasonName.OptionListId;
            ReturnValue.ReasonName.ResourceId = tmpReadDefaultOpportunityEntry.ReasonName.ResourceId;
            ReturnValue.ReasonName.Modifiable = tmpReadDefaultOpportunityEntry.ReasonName.Modifiable;
            ReturnValue.ReasonName.FieldLabel = tmpReadDefaultOpportunityEntry.ReasonName.FieldLabel;
            ReturnValue.ReasonName.FieldName = tmpReadDefaultOpportunityEntry.ReasonName.FieldName;
            ReturnValue.ReasonName.Tag = tmpReadDefaultOpportunityEntry.ReasonName.Tag;
            // ContactKey is a text field, while ContactNumber, copied near the top, is numeric.
            // They are separate members, and this method links neither of them to ContactName.
            ReturnValue.ContactKey.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.ContactKey.MustBeUserOrGroupKey;
            ReturnValue.ContactKey.MustBeUserKey = tmpReadDefaultOpportunityEntry.ContactKey.MustBeUserKey;
            ReturnValue.ContactKey.MaximumCharacters = tmpReadDefaultOpportunityEntry.ContactKey.MaximumCharacters;
            ReturnValue.ContactKey.MinimumCharacters = tmpReadDefaultOpportunityEntry.ContactKey.MinimumCharacters;
            ReturnValue.ContactKey.Value = tmpReadDefaultOpportunityEntry.ContactKey.Value;
            ReturnValue.ContactKey.Key = tmpReadDefaultOpportunityEntry.ContactKey.Key;
            ReturnValue.ContactKey.OptionListDefined = tmpReadDefaultOpportunityEntry.ContactKey.OptionListDefined;
            ReturnValue.ContactKey.OptionListExclusive = tmpReadDefaultOpportunityEntry.ContactKey.OptionListExclusive;
            ReturnValue.ContactKey.Mandatory = tmpReadDefaultOpportunityEntry.ContactKey.Mandatory;
            ReturnValue.ContactKey.OptionListId = tmpReadDefaultOpportunityEntry.ContactKey.OptionListId;
            ReturnValue.ContactKey.ResourceId = tmpReadDefaultOpportunityEntry.ContactKey.ResourceId;
            ReturnValue.ContactKey.Modifiable = tmpReadDefaultOpportunityEntry.ContactKey.Modifiable;
            ReturnValue.ContactKey.FieldLabel = tmpReadDefaultOpportunityEntry.ContactKey.FieldLabel;
            ReturnValue.ContactKey.FieldName = tmpReadDefaultOpportunityEntry.ContactKey.FieldName;
            ReturnValue.ContactKey.Tag = tmpReadDefaultOpportunityEntry.ContactKey.Tag;
            // NextAction and EstimatedNextAction are copied as text fields, not dates. They carry
            // MaximumCharacters and MinimumCharacters, with no NullPossible and no date patterns.
            ReturnValue.NextAction.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.NextAction.MustBeUserOrGroupKey;
            ReturnValue.NextAction.MustBeUserKey = tmpReadDefaultOpportunityEntry.NextAction.MustBeUserKey;
            ReturnValue.NextAction.MaximumCharacters = tmpReadDefaultOpportunityEntry.NextAction.MaximumCharacters;
            ReturnValue.NextAction.MinimumCharacters = tmpReadDefaultOpportunityEntry.NextAction.MinimumCharacters;
            ReturnValue.NextAction.Value = tmpReadDefaultOpportunityEntry.NextAction.Value;
            ReturnValue.NextAction.Key = tmpReadDefaultOpportunityEntry.NextAction.Key;
            ReturnValue.NextAction.OptionListDefined = tmpReadDefaultOpportunityEntry.NextAction.OptionListDefined;
            ReturnValue.NextAction.OptionListExclusive = tmpReadDefaultOpportunityEntry.NextAction.OptionListExclusive;
            ReturnValue.NextAction.Mandatory = tmpReadDefaultOpportunityEntry.NextAction.Mandatory;
            ReturnValue.NextAction.OptionListId = tmpReadDefaultOpportunityEntry.NextAction.OptionListId;
            ReturnValue.NextAction.ResourceId = tmpReadDefaultOpportunityEntry.NextAction.ResourceId;
            ReturnValue.NextAction.Modifiable = tmpReadDefaultOpportunityEntry.NextAction.Modifiable;
            ReturnValue.NextAction.FieldLabel = tmpReadDefaultOpportunityEntry.NextAction.FieldLabel;
            ReturnValue.NextAction.FieldName = tmpReadDefaultOpportunityEntry.NextAction.FieldName;
            ReturnValue.NextAction.Tag = tmpReadDefaultOpportunityEntry.NextAction.Tag;
            ReturnValue.EstimatedNextAction.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.EstimatedNextAction.MustBeUserOrGroupKey;
            ReturnValue.EstimatedNextAction.MustBeUserKey = tmpReadDefaultOpportunityEntry.EstimatedNextAction.MustBeUserKey;
            ReturnValue.EstimatedNextAction.MaximumCharacters = tmpReadDefaultOpportunityEntry.EstimatedNextAction.MaximumCharacters;
            ReturnValue.EstimatedNextAction.MinimumCharacters = tmpReadDefaultOpportunityEntry.EstimatedNextAction.MinimumCharacters;
            ReturnValue.EstimatedNextAction.Value = tmpReadDefaultOpportunityEntry.EstimatedNextAction.Value;
            ReturnValue.EstimatedNextAction.Key = tmpReadDefaultOpportunityEntry.EstimatedNextAction.Key;
            ReturnValue.EstimatedNextAction.OptionListDefined = tmpReadDefaultOpportunityEntry.EstimatedNextAction.OptionListDefined;
            ReturnValue.EstimatedNextAction.OptionListExclusive = tmpReadDefaultOpportunityEntry.EstimatedNextAction.OptionListExclusive;
            ReturnValue.EstimatedNextAction.Mandatory = tmpReadDefaultOpportunityEntry.EstimatedNextAction.Mandatory;
            ReturnValue.EstimatedNextAction.OptionListId = tmpReadDefaultOpportunityEntry.EstimatedNextAction.OptionListId;
            ReturnValue.EstimatedNextAction.ResourceId = tmpReadDefaultOpportunityEntry.EstimatedNextAction.ResourceId;
            ReturnValue.EstimatedNextAction.Modifiable = tmpReadDefaultOpportunityEntry.EstimatedNextAction.Modifiable;
            ReturnValue.EstimatedNextAction.FieldLabel = tmpReadDefaultOpportunityEntry.EstimatedNextAction.FieldLabel;
            ReturnValue.EstimatedNextAction.FieldName = tmpReadDefaultOpportunityEntry.EstimatedNextAction.FieldName;
            ReturnValue.EstimatedNextAction.Tag = tmpReadDefaultOpportunityEntry.EstimatedNextAction.Tag;
            ReturnValue.LostTo.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.LostTo.MustBeUserOrGroupKey;
            ReturnValue.LostTo.MustBeUserKey = tmpReadDefaultOpportunityEntry.LostTo.MustBeUserKey;
            ReturnValue.LostTo.MaximumCharacters = tmpReadDefaultOpportunityEntry.LostTo.MaximumCharacters;
            ReturnValue.LostTo.MinimumCharacters = tmpReadDefaultOpportunityEntry.LostTo.MinimumCharacters;
            ReturnValue.LostTo.Value = tmpReadDefaultOpportunityEntry.LostTo.Value;
            ReturnValue.LostTo.Key = tmpReadDefaultOpportunityEntry.LostTo.Key;
            ReturnValue.LostTo.OptionListDefined = tmpReadDefaultOpportunityEntry.LostTo.OptionListDefined;
            ReturnValue.LostTo.OptionListExclusive = tmpReadDefaultOpportunityEntry.LostTo.OptionListExclusive;
            ReturnValue.LostTo.Mandatory = tmpReadDefaultOpportunityEntry.LostTo.Mandatory;
            ReturnValue.LostTo.OptionListId = tmpReadDefaultOpportunityEntry.LostTo.OptionListId;
            ReturnValue.LostTo.ResourceId = tmpReadDefaultOpportunityEntry.LostTo.ResourceId;
            ReturnValue.LostTo.Modifiable = tmpReadDefaultOpportunityEntry.LostTo.Modifiable;
            ReturnValue.LostTo.FieldLabel = tmpReadDefaultOpportunityEntry.LostTo.FieldLabel;
            ReturnValue.LostTo.FieldName = tmpReadDefaultOpportunityEntry.LostTo.FieldName;
            ReturnValue.LostTo.Tag = tmpReadDefaultOpportunityEntry.LostTo.Tag;
            ReturnValue.ContactName.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.ContactName.MustBeUserOrGroupKey;
            ReturnValue.ContactName.MustBeUserKey = tmpReadDefaultOpportunityEntry.ContactName.MustBeUserKey;
            ReturnValue.ContactName.MaximumCharacters = tmpReadDefaultOpportunityEntry.ContactName.MaximumCharacters;
            ReturnValue.ContactName.MinimumCharacters = tmpReadDefaultOpportunityEntry.ContactName.MinimumCharacters;
            ReturnValue.ContactName.Value = tmpReadDefaultOpportunityEntry.ContactName.Value;
            ReturnValue.ContactName.Key = tmpReadDefaultOpportunityEntry.ContactName.Key;
            ReturnValue.ContactName.OptionListDefined = tmpReadDefaultOpportunityEntry.ContactName.OptionListDefined;
            ReturnValue.ContactName.OptionListExclusive = tmpReadDefaultOpportunityEntry.ContactName.OptionListExclusive;
            ReturnValue.ContactName.Mandatory = tmpReadDefaultOpportunityEntry.ContactName.Mandatory;
            ReturnValue.ContactName.OptionListId = tmpReadDefaultOpportunityEntry.ContactName.OptionListId;
            ReturnValue.ContactName.ResourceId = tmpReadDefaultOpportunityEntry.ContactName.ResourceId;
            ReturnValue.ContactName.Modifiable = tmpReadDefaultOpportunityEntry.ContactName.Modifiable;
            ReturnValue.ContactName.FieldLabel = tmpReadDefaultOpportunityEntry.ContactName.FieldLabel;
            ReturnValue.ContactName.FieldName = tmpReadDefaultOpportunityEntry.ContactName.FieldName;
            ReturnValue.ContactName.Tag = tmpReadDefaultOpportunityEntry.ContactName.Tag;
            // Team is distinct from TeamName and TeamLeader. All three are text fields, each
            // copied in full from its own member of the read.
            ReturnValue.Team.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.Team.MustBeUserOrGroupKey;
            ReturnValue.Team.MustBeUserKey = tmpReadDefaultOpportunityEntry.Team.MustBeUserKey;
            ReturnValue.Team.MaximumCharacters = tmpReadDefaultOpportunityEntry.Team.MaximumCharacters;
            ReturnValue.Team.MinimumCharacters = tmpReadDefaultOpportunityEntry.Team.MinimumCharacters;
            ReturnValue.Team.Value = tmpReadDefaultOpportunityEntry.Team.Value;
            ReturnValue.Team.Key = tmpReadDefaultOpportunityEntry.Team.Key;
            ReturnValue.Team.OptionListDefined = tmpReadDefaultOpportunityEntry.Team.OptionListDefined;
            ReturnValue.Team.OptionListExclusive = tmpReadDefaultOpportunityEntry.Team.OptionListExclusive;
            ReturnValue.Team.Mandatory = tmpReadDefaultOpportunityEntry.Team.Mandatory;
            ReturnValue.Team.OptionListId = tmpReadDefaultOpportunityEntry.Team.OptionListId;
            ReturnValue.Team.ResourceId = tmpReadDefaultOpportunityEntry.Team.ResourceId;
            ReturnValue.Team.Modifiable = tmpReadDefaultOpportunityEntry.Team.Modifiable;
            ReturnValue.Team.FieldLabel = tmpReadDefaultOpportunityEntry.Team.FieldLabel;
            ReturnValue.Team.FieldName = tmpReadDefaultOpportunityEntry.Team.FieldName;
            ReturnValue.Team.Tag = tmpReadDefaultOpportunityEntry.Team.Tag;
            // RevenueCurrencyKey is a text field copied apart from the money fields. Nothing in
            // this method ties it to the DecimalPlaces or Value of Cost or of the revenue fields.
            ReturnValue.RevenueCurrencyKey.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.RevenueCurrencyKey.MustBeUserOrGroupKey;
            ReturnValue.RevenueCurrencyKey.MustBeUserKey = tmpReadDefaultOpportunityEntry.RevenueCurrencyKey.MustBeUserKey;
            ReturnValue.RevenueCurrencyKey.MaximumCharacters = tmpReadDefaultOpportunityEntry.RevenueCurrencyKey.MaximumCharacters;
            ReturnValue.RevenueCurrencyKey.MinimumCharacters = tmpReadDefaultOpportunityEntry.RevenueCurrencyKey.MinimumCharacters;
            ReturnValue.RevenueCurrencyKey.Value = tmpReadDefaultOpportunityEntry.RevenueCurrencyKey.Value;
            ReturnValue.RevenueCurrencyKey.Key = tmpReadDefaultOpportunityEntry.RevenueCurrencyKey.Key;
            ReturnValue.RevenueCurrencyKey.OptionListDefined = tmpReadDefaultOpportunityEntry.RevenueCurrencyKey.OptionListDefined;
            ReturnValue.RevenueCurrencyKey.OptionListExclusive = tmpReadDefaultOpportunityEntry.RevenueCurrencyKey.OptionListExclusive;
            ReturnValue.RevenueCurrencyKey.Mandatory = tmpReadDefaultOpportunityEntry.RevenueCurrencyKey.Mandatory;
            ReturnValue.RevenueCurrencyKey.OptionListId = tmpReadDefaultOpportunityEntry.RevenueCurrencyKey.OptionListId;
            ReturnValue.RevenueCurrencyKey.ResourceId = tmpReadDefaultOpportunityEntry.RevenueCurrencyKey.ResourceId;
            ReturnValue.RevenueCurrencyKey.Modifiable = tmpReadDefaultOpportunityEntry.RevenueCurrencyKey.Modifiable;
            ReturnValue.RevenueCurrencyKey.FieldLabel = tmpReadDefaultOpportunityEntry.RevenueCurrencyKey.FieldLabel;
            ReturnValue.RevenueCurrencyKey.FieldName = tmpReadDefaultOpportunityEntry.RevenueCurrencyKey.FieldName;
            ReturnValue.RevenueCurrencyKey.Tag = tmpReadDefaultOpportunityEntry.RevenueCurrencyKey.Tag;
            // The corporate revenue fields use the money layout with DecimalPlaces, like
            // ActualRevenue and ForecastRevenue.
            ReturnValue.CorporateActualRevenue.DecimalPlaces = tmpReadDefaultOpportunityEntry.CorporateActualRevenue.DecimalPlaces;
            // CorporateActualRevenue has its own DecimalPlaces, MaximumValue and MinimumValue.
            // They are copied from its own member of the read, not from ActualRevenue.
            ReturnValue.CorporateActualRevenue.MaximumValue = tmpReadDefaultOpportunityEntry.CorporateActualRevenue.MaximumValue;
            ReturnValue.CorporateActualRevenue.MinimumValue = tmpReadDefaultOpportunityEntry.CorporateActualRevenue.MinimumValue;
            ReturnValue.CorporateActualRevenue.Value = tmpReadDefaultOpportunityEntry.CorporateActualRevenue.Value;
            ReturnValue.CorporateActualRevenue.Key = tmpReadDefaultOpportunityEntry.CorporateActualRevenue.Key;
            ReturnValue.CorporateActualRevenue.OptionListDefined = tmpReadDefaultOpportunityEntry.CorporateActualRevenue.OptionListDefined;
            ReturnValue.CorporateActualRevenue.OptionListExclusive = tmpReadDefaultOpportunityEntry.CorporateActualRevenue.OptionListExclusive;
            ReturnValue.CorporateActualRevenue.Mandatory = tmpReadDefaultOpportunityEntry.CorporateActualRevenue.Mandatory;
            ReturnValue.CorporateActualRevenue.OptionListId = tmpReadDefaultOpportunityEntry.CorporateActualRevenue.OptionListId;
            ReturnValue.CorporateActualRevenue.ResourceId = tmpReadDefaultOpportunityEntry.CorporateActualRevenue.ResourceId;
            ReturnValue.CorporateActualRevenue.Modifiable = tmpReadDefaultOpportunityEntry.CorporateActualRevenue.Modifiable;
            ReturnValue.CorporateActualRevenue.FieldLabel = tmpReadDefaultOpportunityEntry.CorporateActualRevenue.FieldLabel;
            ReturnValue.CorporateActualRevenue.FieldName = tmpReadDefaultOpportunityEntry.CorporateActualRevenue.FieldName;
            ReturnValue.CorporateActualRevenue.Tag = tmpReadDefaultOpportunityEntry.CorporateActualRevenue.Tag;
            // CorporateForecastRevenue is the fifth and last money field. After it, the method
            // returns to the text layout for CompetitorAssigned and PartnerAssigned.
            ReturnValue.CorporateForecastRevenue.DecimalPlaces = tmpReadDefaultOpportunityEntry.CorporateForecastRevenue.DecimalPlaces;
            ReturnValue.CorporateForecastRevenue.MaximumValue = tmpReadDefaultOpportunityEntry.CorporateForecastRevenue.MaximumValue;
            ReturnValue.CorporateForecastRevenue.MinimumValue = tmpReadDefaultOpportunityEntry.CorporateForecastRevenue.MinimumValue;
            ReturnValue.CorporateForecastRevenue.Value = tmpReadDefaultOpportunityEntry.CorporateForecastRevenue.Value;
            ReturnValue.CorporateForecastRevenue.Key = tmpReadDefaultOpportunityEntry.CorporateForecastRevenue.Key;
            ReturnValue.CorporateForecastRevenue.OptionListDefined = tmpReadDefaultOpportunityEntry.CorporateForecastRevenue.OptionListDefined;
            ReturnValue.CorporateForecastRevenue.OptionListExclusive = tmpReadDefaultOpportunityEntry.CorporateForecastRevenue.OptionListExclusive;
            ReturnValue.CorporateForecastRevenue.Mandatory = tmpReadDefaultOpportunityEntry.CorporateForecastRevenue.Mandatory;
            ReturnValue.CorporateForecastRevenue.OptionListId = tmpReadDefaultOpportunityEntry.CorporateForecastRevenue.OptionListId;
            ReturnValue.CorporateForecastRevenue.ResourceId = tmpReadDefaultOpportunityEntry.CorporateForecastRevenue.ResourceId;
            ReturnValue.CorporateForecastRevenue.Modifiable = tmpReadDefaultOpportunityEntry.CorporateForecastRevenue.Modifiable;
            ReturnValue.CorporateForecastRevenue.FieldLabel = tmpReadDefaultOpportunityEntry.CorporateForecastRevenue.FieldLabel;
            ReturnValue.CorporateForecastRevenue.FieldName = tmpReadDefaultOpportunityEntry.CorporateForecastRevenue.FieldName;
            ReturnValue.CorporateForecastRevenue.Tag = tmpReadDefaultOpportunityEntry.CorporateForecastRevenue.Tag;
            // CompetitorAssigned and PartnerAssigned use the text layout, with fifteen assignments
            // each and nothing special about either.
            ReturnValue.CompetitorAssigned.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.CompetitorAssigned.MustBeUserOrGroupKey;
            ReturnValue.CompetitorAssigned.MustBeUserKey = tmpReadDefaultOpportunityEntry.CompetitorAssigned.MustBeUserKey;
            ReturnValue.CompetitorAssigned.MaximumCharacters = tmpReadDefaultOpportunityEntry.CompetitorAssigned.MaximumCharacters;
            ReturnValue.CompetitorAssigned.MinimumCharacters = tmpReadDefaultOpportunityEntry.CompetitorAssigned.MinimumCharacters;
            ReturnValue.CompetitorAssigned.Value = tmpReadDefaultOpportunityEntry.CompetitorAssigned.Value;
            ReturnValue.CompetitorAssigned.Key = tmpReadDefaultOpportunityEntry.CompetitorAssigned.Key;
            ReturnValue.CompetitorAssigned.OptionListDefined = tmpReadDefaultOpportunityEntry.CompetitorAssigned.OptionListDefined;
            ReturnValue.CompetitorAssigned.OptionListExclusive = tmpReadDefaultOpportunityEntry.CompetitorAssigned.OptionListExclusive;
            ReturnValue.CompetitorAssigned.Mandatory = tmpReadDefaultOpportunityEntry.CompetitorAssigned.Mandatory;
            ReturnValue.CompetitorAssigned.OptionListId = tmpReadDefaultOpportunityEntry.CompetitorAssigned.OptionListId;
            ReturnValue.CompetitorAssigned.ResourceId = tmpReadDefaultOpportunityEntry.CompetitorAssigned.ResourceId;
            ReturnValue.CompetitorAssigned.Modifiable = tmpReadDefaultOpportunityEntry.CompetitorAssigned.Modifiable;
            ReturnValue.CompetitorAssigned.FieldLabel = tmpReadDefaultOpportunityEntry.CompetitorAssigned.FieldLabel;
            ReturnValue.CompetitorAssigned.FieldName = tmpReadDefaultOpportunityEntry.CompetitorAssigned.FieldName;
            ReturnValue.CompetitorAssigned.Tag = tmpReadDefaultOpportunityEntry.CompetitorAssigned.Tag;
            ReturnValue.PartnerAssigned.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.PartnerAssigned.MustBeUserOrGroupKey;
            ReturnValue.PartnerAssigned.MustBeUserKey = tmpReadDefaultOpportunityEntry.PartnerAssigned.MustBeUserKey;
            ReturnValue.PartnerAssigned.MaximumCharacters = tmpReadDefaultOpportunityEntry.PartnerAssigned.MaximumCharacters;
            ReturnValue.PartnerAssigned.MinimumCharacters = tmpReadDefaultOpportunityEntry.PartnerAssigned.MinimumCharacters;
            ReturnValue.PartnerAssigned.Value = tmpReadDefaultOpportunityEntry.PartnerAssigned.Value;
            ReturnValue.PartnerAssigned.Key = tmpReadDefaultOpportunityEntry.PartnerAssigned.Key;
            ReturnValue.PartnerAssigned.OptionListDefined = tmpReadDefaultOpportunityEntry.PartnerAssigned.OptionListDefined;
            ReturnValue.PartnerAssigned.OptionListExclusive = tmpReadDefaultOpportunityEntry.PartnerAssigned.OptionListExclusive;
            ReturnValue.PartnerAssigned.Mandatory = tmpReadDefaultOpportunityEntry.PartnerAssigned.Mandatory;
            ReturnValue.PartnerAssigned.OptionListId = tmpReadDefaultOpportunityEntry.PartnerAssigned.OptionListId;
            ReturnValue.PartnerAssigned.ResourceId = tmpReadDefaultOpportunityEntry.PartnerAssigned.ResourceId;
            ReturnValue.PartnerAssigned.Modifiable = tmpReadDefaultOpportunityEntry.PartnerAssigned.Modifiable;
            ReturnValue.PartnerAssigned.FieldLabel = tmpReadDefaultOpportunityEntry.PartnerAssigned.FieldLabel;
            ReturnValue.PartnerAssigned.FieldName = tmpReadDefaultOpportunityEntry.PartnerAssigned.FieldName;
            ReturnValue.PartnerAssigned.Tag = tmpReadDefaultOpportunityEntry.PartnerAssigned.Tag;
            // Category and Product use the numeric layout. Their names are copied separately in
            // CategoryName and ProductName.
            ReturnValue.Category.Value = tmpReadDefaultOpportunityEntry.Category.Value;
            // Category comes before Product here, while the text members below come in the other
            // order, ProductName then CategoryName. The order has no effect on the result, because
            // each assignment touches only its own member.
            ReturnValue.Category.MaximumValue = tmpReadDefaultOpportunityEntry.Category.MaximumValue;
            ReturnValue.Category.MinimumValue = tmpReadDefaultOpportunityEntry.Category.MinimumValue;
            ReturnValue.Category.Key = tmpReadDefaultOpportunityEntry.Category.Key;
            ReturnValue.Category.OptionListDefined = tmpReadDefaultOpportunityEntry.Category.OptionListDefined;
            ReturnValue.Category.OptionListExclusive = tmpReadDefaultOpportunityEntry.Category.OptionListExclusive;
            ReturnValue.Category.Mandatory = tmpReadDefaultOpportunityEntry.Category.Mandatory;
            ReturnValue.Category.OptionListId = tmpReadDefaultOpportunityEntry.Category.OptionListId;
            ReturnValue.Category.ResourceId = tmpReadDefaultOpportunityEntry.Category.ResourceId;
            ReturnValue.Category.Modifiable = tmpReadDefaultOpportunityEntry.Category.Modifiable;
            ReturnValue.Category.FieldLabel = tmpReadDefaultOpportunityEntry.Category.FieldLabel;
            ReturnValue.Category.FieldName = tmpReadDefaultOpportunityEntry.Category.FieldName;
            ReturnValue.Category.Tag = tmpReadDefaultOpportunityEntry.Category.Tag;
            ReturnValue.Product.Value = tmpReadDefaultOpportunityEntry.Product.Value;
            ReturnValue.Product.MaximumValue = tmpReadDefaultOpportunityEntry.Product.MaximumValue;
            ReturnValue.Product.MinimumValue = tmpReadDefaultOpportunityEntry.Product.MinimumValue;
            ReturnValue.Product.Key = tmpReadDefaultOpportunityEntry.Product.Key;
            ReturnValue.Product.OptionListDefined = tmpReadDefaultOpportunityEntry.Product.OptionListDefined;
            ReturnValue.Product.OptionListExclusive = tmpReadDefaultOpportunityEntry.Product.OptionListExclusive;
            ReturnValue.Product.Mandatory = tmpReadDefaultOpportunityEntry.Product.Mandatory;
            ReturnValue.Product.OptionListId = tmpReadDefaultOpportunityEntry.Product.OptionListId;
            ReturnValue.Product.ResourceId = tmpReadDefaultOpportunityEntry.Product.ResourceId;
            ReturnValue.Product.Modifiable = tmpReadDefaultOpportunityEntry.Product.Modifiable;
            ReturnValue.Product.FieldLabel = tmpReadDefaultOpportunityEntry.Product.FieldLabel;
            ReturnValue.Product.FieldName = tmpReadDefaultOpportunityEntry.Product.FieldName;
            ReturnValue.Product.Tag = tmpReadDefaultOpportunityEntry.Product.Tag;
            // ProductName and CategoryName are copied as text blocks independent of the numeric
            // Product and Category above. This method never checks that a name matches its number.
            ReturnValue.ProductName.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.ProductName.MustBeUserOrGroupKey;
            ReturnValue.ProductName.MustBeUserKey = tmpReadDefaultOpportunityEntry.ProductName.MustBeUserKey;
            ReturnValue.ProductName.MaximumCharacters = tmpReadDefaultOpportunityEntry.ProductName.MaximumCharacters;
            ReturnValue.ProductName.MinimumCharacters = tmpReadDefaultOpportunityEntry.ProductName.MinimumCharacters;
            ReturnValue.ProductName.Value = tmpReadDefaultOpportunityEntry.ProductName.Value;
            ReturnValue.ProductName.Key = tmpReadDefaultOpportunityEntry.ProductName.Key;
            ReturnValue.ProductName.OptionListDefined = tmpReadDefaultOpportunityEntry.ProductName.OptionListDefined;
            ReturnValue.ProductName.OptionListExclusive = tmpReadDefaultOpportunityEntry.ProductName.OptionListExclusive;
            ReturnValue.ProductName.Mandatory = tmpReadDefaultOpportunityEntry.ProductName.Mandatory;
            ReturnValue.ProductName.OptionListId = tmpReadDefaultOpportunityEntry.ProductName.OptionListId;
            ReturnValue.ProductName.ResourceId = tmpReadDefaultOpportunityEntry.ProductName.ResourceId;
            ReturnValue.ProductName.Modifiable = tmpReadDefaultOpportunityEntry.ProductName.Modifiable;
            ReturnValue.ProductName.FieldLabel = tmpReadDefaultOpportunityEntry.ProductName.FieldLabel;
            ReturnValue.ProductName.FieldName = tmpReadDefaultOpportunityEntry.ProductName.FieldName;
            ReturnValue.ProductName.Tag = tmpReadDefaultOpportunityEntry.ProductName.Tag;
            ReturnValue.CategoryName.MustBeUserOrGroupKey = tmpReadDefaultOpportunityEntry.CategoryName.MustBeUserOrGroupKey;
            ReturnValue.CategoryName.MustBeUserKey = tmpReadDefaultOpportunityEntry.CategoryName.MustBeUserKey;
            ReturnValue.CategoryName.MaximumCharacters = tmpReadDefaultOpportunityEntry.CategoryName.MaximumCharacters;
            ReturnValue.CategoryName.MinimumCharacters = tmpReadDefaultOpportunityEntry.CategoryName.MinimumCharacters;
            ReturnValue.CategoryName.Value = tmpReadDefaultOpportunityEntry.CategoryName.Value;
            ReturnValue.CategoryName.Key = tmpReadDefaultOpportunityEntry.CategoryName.Key;
            ReturnValue.CategoryName.OptionListDefined = tmpReadDefaultOpportunityEntry.CategoryName.OptionListDefined;
            ReturnValue.CategoryName.OptionListExclusive = tmpReadDefaultOpportunityEntry.CategoryName.OptionListExclusive;
            ReturnValue.CategoryName.Mandatory = tmpReadDefaultOpportunityEntry.CategoryName.Mandatory;
            ReturnValue.CategoryName.OptionListId = tmpReadDefaultOpportunityEntry.CategoryName.OptionListId;
            ReturnValue.CategoryName.ResourceId = tmpReadDefaultOpportunityEntry.CategoryName.ResourceId;
            ReturnValue.CategoryName.Modifiable = tmpReadDefaultOpportunityEntry.CategoryName.Modifiable;
            ReturnValue.CategoryName.FieldLabel = tmpReadDefaultOpportunityEntry.CategoryName.FieldLabel;
            ReturnValue.CategoryName.FieldName = tmpReadDefaultOpportunityEntry.CategoryName.FieldName;
            ReturnValue.CategoryName.Tag = tmpReadDefaultOpportunityEntry.CategoryName.Tag;
            // NotifyFlag uses the numeric layout with a value range, not a boolean.
            ReturnValue.NotifyFlag.Value = tmpReadDefaultOpportunityEntry.NotifyFlag.Value;
            // NotifyFlag's range is copied like any numeric range. Example: a read giving Value 1
            // with range 0 to 1 returns those same three numbers, unchanged.
            ReturnValue.NotifyFlag.MaximumValue = tmpReadDefaultOpportunityEntry.NotifyFlag.MaximumValue;
            ReturnValue.NotifyFlag.MinimumValue = tmpReadDefaultOpportunityEntry.NotifyFlag.MinimumValue;
            ReturnValue.NotifyFlag.Key = tmpReadDefaultOpportunityEntry.NotifyFlag.Key;
            ReturnValue.NotifyFlag.OptionListDefined = tmpReadDefaultOpportunityEntry.NotifyFlag.OptionListDefined;
            ReturnValue.NotifyFlag.OptionListExclusive = tmpReadDefaultOpportunityEntry.NotifyFlag.OptionListExclusive;
            ReturnValue.NotifyFlag.Mandatory = tmpReadDefaultOpportunityEntry.NotifyFlag.Mandatory;
            ReturnValue.NotifyFlag.OptionListId = tmpReadDefaultOpportunityEntry.NotifyFlag.OptionListId;
            ReturnValue.NotifyFlag.ResourceId = tmpReadDefaultOpportunityEntry.NotifyFlag.ResourceId;
            ReturnValue.NotifyFlag.Modifiable = tmpReadDefaultOpportunityEntry.NotifyFlag.Modifiable;
            ReturnValue.NotifyFlag.FieldLabel = tmpReadDefaultOpportunityEntry.NotifyFlag.FieldLabel;
            ReturnValue.NotifyFlag.FieldName = tmpReadDefaultOpportunityEntry.NotifyFlag.FieldName;
            // This is the last property-by-property assignment. By this point 653 property copies
            // have run: 26 text fields times 15, plus 7 numeric times 13, plus 5 money times 14,
            // plus 6 date times 17.
            ReturnValue.NotifyFlag.Tag = tmpReadDefaultOpportunityEntry.NotifyFlag.Tag;
            // These four members are assigned whole rather than property by property. The result
            // therefore holds whatever the library object holds for them.
            ReturnValue.MonitoringUsers = tmpReadDefaultOpportunityEntry.MonitoringUsers;
            // ParentKey, like the entry-level Key two lines down, is assigned straight from the
            // read. No key is created, looked up or checked in this method.
            ReturnValue.ParentKey = tmpReadDefaultOpportunityEntry.ParentKey;
            // OwnerAddressBook comes from the entry that was read. The ABMaster built at the start
            // is used only to open the OpportunityAccess and is not placed in the result.
            ReturnValue.OwnerAddressBook = tmpReadDefaultOpportunityEntry.OwnerAddressBook;
            // Key is the last assignment in the try block. Once it runs without an exception,
            // RetVal stays true and the method returns with every member filled.
            ReturnValue.Key = tmpReadDefaultOpportunityEntry.Key;
        }
        catch (MxException ex) {
            // Only library errors of type MxException reach this point. They are turned into a
            // false result plus an ErrorMessage, instead of a SOAP fault.
            RetVal = false;
            // A new ErrorMessage is created only on this path. So errMsg is non-null exactly when
            // the method returns false through this handler, and a caller can test either one.
            errMsg = new ErrorMessage();
            // Detail and Message are taken from the exception's own ErrorDetail and ErrorMessage,
            // not from Exception.Message.
            errMsg.Detail = ex.ErrorDetail;
            // Message and Detail are both copied from the caught exception. The exception type and
            // stack trace are not passed on in the ErrorMessage.
            errMsg.Message = ex.ErrorMessage;
        }
        // True means ReturnValue was fully filled and errMsg is null. False means errMsg is set
        // and ReturnValue may be unchanged or only partly filled.
        return RetVal;
    }
}
