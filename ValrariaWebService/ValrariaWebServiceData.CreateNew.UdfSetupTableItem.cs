/*
 * Builds a new Valraria.Data.UdfSetupTableItem and copies its starting state into the service's
 * own UdfSetupTableItem, which the caller receives through an out parameter. The copy runs one
 * sub-object at a time (Name, AlternateSortValue, CreationDate, Creator, RequestedBy,
 * IsSystemField, IsInactive, Owner, ReadAccess, Default) and then two item-level members. Each
 * copy carries both the field's value and its metadata, such as the mandatory and modifiable
 * flags, option-list settings and labels. The bool result reports success, and an MxException is
 * turned into an ErrorMessage instead of being thrown to the SOAP caller.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

/// <summary>
/// Exposes Valraria.Data objects to SOAP callers by copying them into the service's own types, one
/// property at a time.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    #region API Calls

    // ========== CreateNewUdfSetupTableItem ========== //
    [WebMethod]
    public bool CreateNewUdfSetupTableItem(out UdfSetupTableItem NewUdfSetupTableItem, out ErrorMessage errMsg)
    {
        // The result starts as true, and only the MxException handler below sets it to false.
        bool ret = true;
        // C# requires both out parameters to be assigned before the method returns, so they get
        // null here before anything in the try block can throw.
        NewUdfSetupTableItem = null;
        errMsg = null;

        // The try block covers both building the data-layer item and the copy, so an MxException
        // from either step is caught by the same handler.
        try
        {
            // populate the class
            Valraria.Data.UdfSetupTableItem NewMxItem = new Valraria.Data.UdfSetupTableItem();
            // Every copy below writes straight into sub-objects such as NewUdfSetupTableItem.Name.
            // This depends on this constructor having created them. A null sub-object would raise
            // a NullReferenceException, which the handler below does not catch. If an exception
            // occurs after this line, the out parameter already holds a partly filled object, so
            // callers should check the returned bool rather than testing for null.
            NewUdfSetupTableItem = new UdfSetupTableItem();
            // populate the fields
            NewUdfSetupTableItem.Name.MustBeUserOrGroupKey = NewMxItem.Name.MustBeUserOrGroupKey;
            NewUdfSetupTableItem.Name.MustBeUserKey = NewMxItem.Name.MustBeUserKey;
            NewUdfSetupTableItem.Name.MaximumCharacters = NewMxItem.Name.MaximumCharacters;
            NewUdfSetupTableItem.Name.MinimumCharacters = NewMxItem.Name.MinimumCharacters;
            NewUdfSetupTableItem.Name.Value = NewMxItem.Name.Value;
            NewUdfSetupTableItem.Name.Key = NewMxItem.Name.Key;
            NewUdfSetupTableItem.Name.OptionListDefined = NewMxItem.Name.OptionListDefined;
            NewUdfSetupTableItem.Name.OptionListExclusive = NewMxItem.Name.OptionListExclusive;
            NewUdfSetupTableItem.Name.Mandatory = NewMxItem.Name.Mandatory;
            NewUdfSetupTableItem.Name.OptionListId = NewMxItem.Name.OptionListId;
            NewUdfSetupTableItem.Name.ResourceId = NewMxItem.Name.ResourceId;
            NewUdfSetupTableItem.Name.Modifiable = NewMxItem.Name.Modifiable;
            NewUdfSetupTableItem.Name.FieldLabel = NewMxItem.Name.FieldLabel;
            NewUdfSetupTableItem.Name.FieldName = NewMxItem.Name.FieldName;
            NewUdfSetupTableItem.Name.Tag = NewMxItem.Name.Tag;
            // AlternateSortValue takes the same fifteen properties, in the same order, as the Name
            // block above.
            NewUdfSetupTableItem.AlternateSortValue.MustBeUserOrGroupKey = NewMxItem.AlternateSortValue.MustBeUserOrGroupKey;
            NewUdfSetupTableItem.AlternateSortValue.MustBeUserKey = NewMxItem.AlternateSortValue.MustBeUserKey;
            NewUdfSetupTableItem.AlternateSortValue.MaximumCharacters = NewMxItem.AlternateSortValue.MaximumCharacters;
            NewUdfSetupTableItem.AlternateSortValue.MinimumCharacters = NewMxItem.AlternateSortValue.MinimumCharacters;
            NewUdfSetupTableItem.AlternateSortValue.Value = NewMxItem.AlternateSortValue.Value;
            NewUdfSetupTableItem.AlternateSortValue.Key = NewMxItem.AlternateSortValue.Key;
            NewUdfSetupTableItem.AlternateSortValue.OptionListDefined = NewMxItem.AlternateSortValue.OptionListDefined;
            NewUdfSetupTableItem.AlternateSortValue.OptionListExclusive = NewMxItem.AlternateSortValue.OptionListExclusive;
            NewUdfSetupTableItem.AlternateSortValue.Mandatory = NewMxItem.AlternateSortValue.Mandatory;
            NewUdfSetupTableItem.AlternateSortValue.OptionListId = NewMxItem.AlternateSortValue.OptionListId;
            NewUdfSetupTableItem.AlternateSortValue.ResourceId = NewMxItem.AlternateSortValue.ResourceId;
            NewUdfSetupTableItem.AlternateSortValue.Modifiable = NewMxItem.AlternateSortValue.Modifiable;
            NewUdfSetupTableItem.AlternateSortValue.FieldLabel = NewMxItem.AlternateSortValue.FieldLabel;
            NewUdfSetupTableItem.AlternateSortValue.FieldName = NewMxItem.AlternateSortValue.FieldName;
            NewUdfSetupTableItem.AlternateSortValue.Tag = NewMxItem.AlternateSortValue.Tag;
            // CreationDate has no character limits or key flags. It carries NullPossible and
            // separate TimeValue and DateValue, as well as Value.
            NewUdfSetupTableItem.CreationDate.NullPossible = NewMxItem.CreationDate.NullPossible;
            NewUdfSetupTableItem.CreationDate.TimeValue = NewMxItem.CreationDate.TimeValue;
            NewUdfSetupTableItem.CreationDate.DateValue = NewMxItem.CreationDate.DateValue;
            NewUdfSetupTableItem.CreationDate.Value = NewMxItem.CreationDate.Value;
            // The three patterns are read through the MxDateTime type name, not from
            // NewMxItem.CreationDate, so they are static values, the same for every item. They are
            // still written onto this item's CreationDate.
            NewUdfSetupTableItem.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewUdfSetupTableItem.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewUdfSetupTableItem.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // From here the date field takes the same ten shared metadata properties as every
            // other field.
            NewUdfSetupTableItem.CreationDate.Key = NewMxItem.CreationDate.Key;
            NewUdfSetupTableItem.CreationDate.OptionListDefined = NewMxItem.CreationDate.OptionListDefined;
            NewUdfSetupTableItem.CreationDate.OptionListExclusive = NewMxItem.CreationDate.OptionListExclusive;
            NewUdfSetupTableItem.CreationDate.Mandatory = NewMxItem.CreationDate.Mandatory;
            NewUdfSetupTableItem.CreationDate.OptionListId = NewMxItem.CreationDate.OptionListId;
            NewUdfSetupTableItem.CreationDate.ResourceId = NewMxItem.CreationDate.ResourceId;
            NewUdfSetupTableItem.CreationDate.Modifiable = NewMxItem.CreationDate.Modifiable;
            NewUdfSetupTableItem.CreationDate.FieldLabel = NewMxItem.CreationDate.FieldLabel;
            NewUdfSetupTableItem.CreationDate.FieldName = NewMxItem.CreationDate.FieldName;
            NewUdfSetupTableItem.CreationDate.Tag = NewMxItem.CreationDate.Tag;
            // Creator uses the full fifteen-property text-field set, the same as Name.
            NewUdfSetupTableItem.Creator.MustBeUserOrGroupKey = NewMxItem.Creator.MustBeUserOrGroupKey;
            NewUdfSetupTableItem.Creator.MustBeUserKey = NewMxItem.Creator.MustBeUserKey;
            NewUdfSetupTableItem.Creator.MaximumCharacters = NewMxItem.Creator.MaximumCharacters;
            NewUdfSetupTableItem.Creator.MinimumCharacters = NewMxItem.Creator.MinimumCharacters;
            NewUdfSetupTableItem.Creator.Value = NewMxItem.Creator.Value;
            NewUdfSetupTableItem.Creator.Key = NewMxItem.Creator.Key;
            NewUdfSetupTableItem.Creator.OptionListDefined = NewMxItem.Creator.OptionListDefined;
            NewUdfSetupTableItem.Creator.OptionListExclusive = NewMxItem.Creator.OptionListExclusive;
            NewUdfSetupTableItem.Creator.Mandatory = NewMxItem.Creator.Mandatory;
            NewUdfSetupTableItem.Creator.OptionListId = NewMxItem.Creator.OptionListId;
            NewUdfSetupTableItem.Creator.ResourceId = NewMxItem.Creator.ResourceId;
            NewUdfSetupTableItem.Creator.Modifiable = NewMxItem.Creator.Modifiable;
            NewUdfSetupTableItem.Creator.FieldLabel = NewMxItem.Creator.FieldLabel;
            NewUdfSetupTableItem.Creator.FieldName = NewMxItem.Creator.FieldName;
            NewUdfSetupTableItem.Creator.Tag = NewMxItem.Creator.Tag;
            // RequestedBy is another text-style field and is copied with the same fifteen
            // properties.
            NewUdfSetupTableItem.RequestedBy.MustBeUserOrGroupKey = NewMxItem.RequestedBy.MustBeUserOrGroupKey;
            NewUdfSetupTableItem.RequestedBy.MustBeUserKey = NewMxItem.RequestedBy.MustBeUserKey;
            NewUdfSetupTableItem.RequestedBy.MaximumCharacters = NewMxItem.RequestedBy.MaximumCharacters;
            NewUdfSetupTableItem.RequestedBy.MinimumCharacters = NewMxItem.RequestedBy.MinimumCharacters;
            NewUdfSetupTableItem.RequestedBy.Value = NewMxItem.RequestedBy.Value;
            NewUdfSetupTableItem.RequestedBy.Key = NewMxItem.RequestedBy.Key;
            NewUdfSetupTableItem.RequestedBy.OptionListDefined = NewMxItem.RequestedBy.OptionListDefined;
            NewUdfSetupTableItem.RequestedBy.OptionListExclusive = NewMxItem.RequestedBy.OptionListExclusive;
            NewUdfSetupTableItem.RequestedBy.Mandatory = NewMxItem.RequestedBy.Mandatory;
            NewUdfSetupTableItem.RequestedBy.OptionListId = NewMxItem.RequestedBy.OptionListId;
            NewUdfSetupTableItem.RequestedBy.ResourceId = NewMxItem.RequestedBy.ResourceId;
            NewUdfSetupTableItem.RequestedBy.Modifiable = NewMxItem.RequestedBy.Modifiable;
            NewUdfSetupTableItem.RequestedBy.FieldLabel = NewMxItem.RequestedBy.FieldLabel;
            NewUdfSetupTableItem.RequestedBy.FieldName = NewMxItem.RequestedBy.FieldName;
            NewUdfSetupTableItem.RequestedBy.Tag = NewMxItem.RequestedBy.Tag;
            // IsSystemField has neither character limits nor user/group key flags, so only Value
            // and the ten shared metadata properties are copied, eleven in all.
            NewUdfSetupTableItem.IsSystemField.Value = NewMxItem.IsSystemField.Value;
            NewUdfSetupTableItem.IsSystemField.Key = NewMxItem.IsSystemField.Key;
            NewUdfSetupTableItem.IsSystemField.OptionListDefined = NewMxItem.IsSystemField.OptionListDefined;
            NewUdfSetupTableItem.IsSystemField.OptionListExclusive = NewMxItem.IsSystemField.OptionListExclusive;
            NewUdfSetupTableItem.IsSystemField.Mandatory = NewMxItem.IsSystemField.Mandatory;
            NewUdfSetupTableItem.IsSystemField.OptionListId = NewMxItem.IsSystemField.OptionListId;
            NewUdfSetupTableItem.IsSystemField.ResourceId = NewMxItem.IsSystemField.ResourceId;
            NewUdfSetupTableItem.IsSystemField.Modifiable = NewMxItem.IsSystemField.Modifiable;
            NewUdfSetupTableItem.IsSystemField.FieldLabel = NewMxItem.IsSystemField.FieldLabel;
            NewUdfSetupTableItem.IsSystemField.FieldName = NewMxItem.IsSystemField.FieldName;
            NewUdfSetupTableItem.IsSystemField.Tag = NewMxItem.IsSystemField.Tag;
            // IsInactive has the same eleven-property shape as IsSystemField.
            NewUdfSetupTableItem.IsInactive.Value = NewMxItem.IsInactive.Value;
            NewUdfSetupTableItem.IsInactive.Key = NewMxItem.IsInactive.Key;
            NewUdfSetupTableItem.IsInactive.OptionListDefined = NewMxItem.IsInactive.OptionListDefined;
            NewUdfSetupTableItem.IsInactive.OptionListExclusive = NewMxItem.IsInactive.OptionListExclusive;
            NewUdfSetupTableItem.IsInactive.Mandatory = NewMxItem.IsInactive.Mandatory;
            NewUdfSetupTableItem.IsInactive.OptionListId = NewMxItem.IsInactive.OptionListId;
            NewUdfSetupTableItem.IsInactive.ResourceId = NewMxItem.IsInactive.ResourceId;
            NewUdfSetupTableItem.IsInactive.Modifiable = NewMxItem.IsInactive.Modifiable;
            NewUdfSetupTableItem.IsInactive.FieldLabel = NewMxItem.IsInactive.FieldLabel;
            NewUdfSetupTableItem.IsInactive.FieldName = NewMxItem.IsInactive.FieldName;
            NewUdfSetupTableItem.IsInactive.Tag = NewMxItem.IsInactive.Tag;
            // Owner goes back to the fifteen-property text-field set.
            NewUdfSetupTableItem.Owner.MustBeUserOrGroupKey = NewMxItem.Owner.MustBeUserOrGroupKey;
            NewUdfSetupTableItem.Owner.MustBeUserKey = NewMxItem.Owner.MustBeUserKey;
            NewUdfSetupTableItem.Owner.MaximumCharacters = NewMxItem.Owner.MaximumCharacters;
            NewUdfSetupTableItem.Owner.MinimumCharacters = NewMxItem.Owner.MinimumCharacters;
            NewUdfSetupTableItem.Owner.Value = NewMxItem.Owner.Value;
            NewUdfSetupTableItem.Owner.Key = NewMxItem.Owner.Key;
            NewUdfSetupTableItem.Owner.OptionListDefined = NewMxItem.Owner.OptionListDefined;
            NewUdfSetupTableItem.Owner.OptionListExclusive = NewMxItem.Owner.OptionListExclusive;
            NewUdfSetupTableItem.Owner.Mandatory = NewMxItem.Owner.Mandatory;
            NewUdfSetupTableItem.Owner.OptionListId = NewMxItem.Owner.OptionListId;
            NewUdfSetupTableItem.Owner.ResourceId = NewMxItem.Owner.ResourceId;
            NewUdfSetupTableItem.Owner.Modifiable = NewMxItem.Owner.Modifiable;
            NewUdfSetupTableItem.Owner.FieldLabel = NewMxItem.Owner.FieldLabel;
            NewUdfSetupTableItem.Owner.FieldName = NewMxItem.Owner.FieldName;
            NewUdfSetupTableItem.Owner.Tag = NewMxItem.Owner.Tag;
            // ReadAccess is copied with the same fifteen properties as Owner.
            NewUdfSetupTableItem.ReadAccess.MustBeUserOrGroupKey = NewMxItem.ReadAccess.MustBeUserOrGroupKey;
            NewUdfSetupTableItem.ReadAccess.MustBeUserKey = NewMxItem.ReadAccess.MustBeUserKey;
            NewUdfSetupTableItem.ReadAccess.MaximumCharacters = NewMxItem.ReadAccess.MaximumCharacters;
            NewUdfSetupTableItem.ReadAccess.MinimumCharacters = NewMxItem.ReadAccess.MinimumCharacters;
            NewUdfSetupTableItem.ReadAccess.Value = NewMxItem.ReadAccess.Value;
            NewUdfSetupTableItem.ReadAccess.Key = NewMxItem.ReadAccess.Key;
            NewUdfSetupTableItem.ReadAccess.OptionListDefined = NewMxItem.ReadAccess.OptionListDefined;
            NewUdfSetupTableItem.ReadAccess.OptionListExclusive = NewMxItem.ReadAccess.OptionListExclusive;
            NewUdfSetupTableItem.ReadAccess.Mandatory = NewMxItem.ReadAccess.Mandatory;
            NewUdfSetupTableItem.ReadAccess.OptionListId = NewMxItem.ReadAccess.OptionListId;
            NewUdfSetupTableItem.ReadAccess.ResourceId = NewMxItem.ReadAccess.ResourceId;
            NewUdfSetupTableItem.ReadAccess.Modifiable = NewMxItem.ReadAccess.Modifiable;
            NewUdfSetupTableItem.ReadAccess.FieldLabel = NewMxItem.ReadAccess.FieldLabel;
            NewUdfSetupTableItem.ReadAccess.FieldName = NewMxItem.ReadAccess.FieldName;
            NewUdfSetupTableItem.ReadAccess.Tag = NewMxItem.ReadAccess.Tag;
            // Default carries MaximumValue and MinimumValue in place of the character counts and
            // has no user/group key flags. Otherwise it takes Value and the ten shared metadata
            // properties.
            NewUdfSetupTableItem.Default.Value = NewMxItem.Default.Value;
            NewUdfSetupTableItem.Default.MaximumValue = NewMxItem.Default.MaximumValue;
            NewUdfSetupTableItem.Default.MinimumValue = NewMxItem.Default.MinimumValue;
            NewUdfSetupTableItem.Default.Key = NewMxItem.Default.Key;
            NewUdfSetupTableItem.Default.OptionListDefined = NewMxItem.Default.OptionListDefined;
            NewUdfSetupTableItem.Default.OptionListExclusive = NewMxItem.Default.OptionListExclusive;
            NewUdfSetupTableItem.Default.Mandatory = NewMxItem.Default.Mandatory;
            NewUdfSetupTableItem.Default.OptionListId = NewMxItem.Default.OptionListId;
            NewUdfSetupTableItem.Default.ResourceId = NewMxItem.Default.ResourceId;
            NewUdfSetupTableItem.Default.Modifiable = NewMxItem.Default.Modifiable;
            NewUdfSetupTableItem.Default.FieldLabel = NewMxItem.Default.FieldLabel;
            NewUdfSetupTableItem.Default.FieldName = NewMxItem.Default.FieldName;
            NewUdfSetupTableItem.Default.Tag = NewMxItem.Default.Tag;
            // OwnerAddressBook and Key belong to the item itself, not to a field sub-object, and
            // each is assigned whole in one step rather than property by property.
            NewUdfSetupTableItem.OwnerAddressBook = NewMxItem.OwnerAddressBook;
            // For a newly constructed item this is whatever key the Valraria.Data constructor set.
            NewUdfSetupTableItem.Key = NewMxItem.Key;
        }
        catch (MxException ex)
        {
            // Only MxException reaches this handler. Any other exception type leaves the method
            // uncaught.
            ret = false;
            // The error object is created only on failure, so on success errMsg keeps the null
            // given to it at the start.
            errMsg = new ErrorMessage();
            // ErrorDetail and ErrorMessage are copied from the exception into the service's own
            // ErrorMessage type, which is returned through the out parameter.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // This returns true when the whole copy finished and false after an MxException. It is the
        // only return, so both outcomes pass through it.
        return ret;
    }
    #endregion
}
