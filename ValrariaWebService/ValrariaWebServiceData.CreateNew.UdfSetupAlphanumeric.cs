/*
 * Exposes a web operation that hands the caller a default-filled UdfSetupAlphanumeric and takes no
 * input. It builds a Valraria.Data.UdfSetupAlphanumeric with its parameterless constructor. It
 * then copies that object's members, nested field by nested field, into the object returned
 * through the out parameter. The out parameter is serialized back to the client with the bool
 * result. An MxException raised anywhere in that work becomes a false return plus an ErrorMessage;
 * no other exception type is handled here.
 */
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// The WebMethod attribute publishes this as a service operation, and both out parameters
    /// travel back in the response alongside the bool. The bool is the success flag. Clients should
    /// test it before using NewUdfSetupAlphanumeric, because after a failure the out object may
    /// already be partly filled.
    /// </summary>
    [WebMethod]
    public bool CreateNewUdfSetupAlphanumeric(out UdfSetupAlphanumeric NewUdfSetupAlphanumeric, out ErrorMessage errMsg)
    {
        // Starts as success, and only the MxException handler changes it. A call that runs every
        // copy line therefore returns true.
        bool res = true;
        // Out parameters must be definitely assigned on every path, including the one through the
        // catch. This null is what the caller receives if an MxException is raised before the
        // result object is created, for example inside the source constructor.
        NewUdfSetupAlphanumeric = null;
        // Stays null on success, so a non-null errMsg only ever accompanies a false result.
        errMsg = null;

        // Construction and every copy step sit inside this block. An MxException from the
        // constructors, or from any getter or setter below, stops the copy at that line and jumps
        // to the handler, leaving the remaining members as the result constructor set them.
        try
        {
            // This object is the only source of values: whatever its constructor sets becomes the
            // default the client sees. It is written fully qualified, while the out type is
            // written without a namespace.
            Valraria.Data.UdfSetupAlphanumeric newUdfSetupAlphanumeric = new Valraria.Data.UdfSetupAlphanumeric();
            // The result is stored in the out parameter before it is filled, so each copy line
            // writes straight into what the caller receives. Every following line reaches through
            // a nested member such as MaximumCharacters or Name. Those members must therefore be
            // non-null after both constructors run. A null one would throw NullReferenceException,
            // which the MxException handler does not catch.
            NewUdfSetupAlphanumeric = new UdfSetupAlphanumeric();
            // MaximumCharacters is copied part by part: its Value and its MaximumValue and
            // MinimumValue bounds, then the metadata that every nested field here shares. That
            // shared metadata is Key, the option-list values, Mandatory, ResourceId, Modifiable,
            // FieldLabel, FieldName and Tag. A member added to that shared set needs a line in
            // each group below, or the result keeps its own constructor's value for it.
            NewUdfSetupAlphanumeric.MaximumCharacters.Value = newUdfSetupAlphanumeric.MaximumCharacters.Value;
            NewUdfSetupAlphanumeric.MaximumCharacters.MaximumValue = newUdfSetupAlphanumeric.MaximumCharacters.MaximumValue;
            NewUdfSetupAlphanumeric.MaximumCharacters.MinimumValue = newUdfSetupAlphanumeric.MaximumCharacters.MinimumValue;
            NewUdfSetupAlphanumeric.MaximumCharacters.Key = newUdfSetupAlphanumeric.MaximumCharacters.Key;
            // OptionListDefined, OptionListExclusive and OptionListId are carried over as three
            // independent values. Nothing here checks that they agree with one another.
            NewUdfSetupAlphanumeric.MaximumCharacters.OptionListDefined = newUdfSetupAlphanumeric.MaximumCharacters.OptionListDefined;
            NewUdfSetupAlphanumeric.MaximumCharacters.OptionListExclusive = newUdfSetupAlphanumeric.MaximumCharacters.OptionListExclusive;
            NewUdfSetupAlphanumeric.MaximumCharacters.Mandatory = newUdfSetupAlphanumeric.MaximumCharacters.Mandatory;
            NewUdfSetupAlphanumeric.MaximumCharacters.OptionListId = newUdfSetupAlphanumeric.MaximumCharacters.OptionListId;
            NewUdfSetupAlphanumeric.MaximumCharacters.ResourceId = newUdfSetupAlphanumeric.MaximumCharacters.ResourceId;
            NewUdfSetupAlphanumeric.MaximumCharacters.Modifiable = newUdfSetupAlphanumeric.MaximumCharacters.Modifiable;
            // FieldLabel and FieldName are copied as two separate values, so the result gets both
            // exactly as the source constructor set them.
            NewUdfSetupAlphanumeric.MaximumCharacters.FieldLabel = newUdfSetupAlphanumeric.MaximumCharacters.FieldLabel;
            NewUdfSetupAlphanumeric.MaximumCharacters.FieldName = newUdfSetupAlphanumeric.MaximumCharacters.FieldName;
            NewUdfSetupAlphanumeric.MaximumCharacters.Tag = newUdfSetupAlphanumeric.MaximumCharacters.Tag;
            // Encrypted has only Value plus the shared metadata. It has no numeric bounds and no
            // character limits, so its group is shorter than the MaximumCharacters group.
            NewUdfSetupAlphanumeric.Encrypted.Value = newUdfSetupAlphanumeric.Encrypted.Value;
            NewUdfSetupAlphanumeric.Encrypted.Key = newUdfSetupAlphanumeric.Encrypted.Key;
            NewUdfSetupAlphanumeric.Encrypted.OptionListDefined = newUdfSetupAlphanumeric.Encrypted.OptionListDefined;
            NewUdfSetupAlphanumeric.Encrypted.OptionListExclusive = newUdfSetupAlphanumeric.Encrypted.OptionListExclusive;
            NewUdfSetupAlphanumeric.Encrypted.Mandatory = newUdfSetupAlphanumeric.Encrypted.Mandatory;
            NewUdfSetupAlphanumeric.Encrypted.OptionListId = newUdfSetupAlphanumeric.Encrypted.OptionListId;
            NewUdfSetupAlphanumeric.Encrypted.ResourceId = newUdfSetupAlphanumeric.Encrypted.ResourceId;
            NewUdfSetupAlphanumeric.Encrypted.Modifiable = newUdfSetupAlphanumeric.Encrypted.Modifiable;
            NewUdfSetupAlphanumeric.Encrypted.FieldLabel = newUdfSetupAlphanumeric.Encrypted.FieldLabel;
            NewUdfSetupAlphanumeric.Encrypted.FieldName = newUdfSetupAlphanumeric.Encrypted.FieldName;
            NewUdfSetupAlphanumeric.Encrypted.Tag = newUdfSetupAlphanumeric.Encrypted.Tag;
            // Name opens the text-style groups. These add MustBeUserOrGroupKey, MustBeUserKey and
            // MaximumCharacters/MinimumCharacters limits to Value and the shared metadata.
            // AlternateSortValue, Creator, RequestedBy, Owner, ReadAccess and ParentFolder repeat
            // this exact set.
            NewUdfSetupAlphanumeric.Name.MustBeUserOrGroupKey = newUdfSetupAlphanumeric.Name.MustBeUserOrGroupKey;
            NewUdfSetupAlphanumeric.Name.MustBeUserKey = newUdfSetupAlphanumeric.Name.MustBeUserKey;
            // This MaximumCharacters belongs to Name and is assigned as one value. The top-level
            // MaximumCharacters above is a field object whose parts are copied one by one; the two
            // are unrelated.
            NewUdfSetupAlphanumeric.Name.MaximumCharacters = newUdfSetupAlphanumeric.Name.MaximumCharacters;
            NewUdfSetupAlphanumeric.Name.MinimumCharacters = newUdfSetupAlphanumeric.Name.MinimumCharacters;
            NewUdfSetupAlphanumeric.Name.Value = newUdfSetupAlphanumeric.Name.Value;
            NewUdfSetupAlphanumeric.Name.Key = newUdfSetupAlphanumeric.Name.Key;
            NewUdfSetupAlphanumeric.Name.OptionListDefined = newUdfSetupAlphanumeric.Name.OptionListDefined;
            NewUdfSetupAlphanumeric.Name.OptionListExclusive = newUdfSetupAlphanumeric.Name.OptionListExclusive;
            NewUdfSetupAlphanumeric.Name.Mandatory = newUdfSetupAlphanumeric.Name.Mandatory;
            NewUdfSetupAlphanumeric.Name.OptionListId = newUdfSetupAlphanumeric.Name.OptionListId;
            NewUdfSetupAlphanumeric.Name.ResourceId = newUdfSetupAlphanumeric.Name.ResourceId;
            NewUdfSetupAlphanumeric.Name.Modifiable = newUdfSetupAlphanumeric.Name.Modifiable;
            NewUdfSetupAlphanumeric.Name.FieldLabel = newUdfSetupAlphanumeric.Name.FieldLabel;
            NewUdfSetupAlphanumeric.Name.FieldName = newUdfSetupAlphanumeric.Name.FieldName;
            NewUdfSetupAlphanumeric.Name.Tag = newUdfSetupAlphanumeric.Name.Tag;
            // Same member set as Name, but read from the source's own AlternateSortValue. Each
            // group copies only from its matching source member, so defaults never cross between
            // fields.
            NewUdfSetupAlphanumeric.AlternateSortValue.MustBeUserOrGroupKey = newUdfSetupAlphanumeric.AlternateSortValue.MustBeUserOrGroupKey;
            NewUdfSetupAlphanumeric.AlternateSortValue.MustBeUserKey = newUdfSetupAlphanumeric.AlternateSortValue.MustBeUserKey;
            NewUdfSetupAlphanumeric.AlternateSortValue.MaximumCharacters = newUdfSetupAlphanumeric.AlternateSortValue.MaximumCharacters;
            NewUdfSetupAlphanumeric.AlternateSortValue.MinimumCharacters = newUdfSetupAlphanumeric.AlternateSortValue.MinimumCharacters;
            NewUdfSetupAlphanumeric.AlternateSortValue.Value = newUdfSetupAlphanumeric.AlternateSortValue.Value;
            NewUdfSetupAlphanumeric.AlternateSortValue.Key = newUdfSetupAlphanumeric.AlternateSortValue.Key;
            NewUdfSetupAlphanumeric.AlternateSortValue.OptionListDefined = newUdfSetupAlphanumeric.AlternateSortValue.OptionListDefined;
            NewUdfSetupAlphanumeric.AlternateSortValue.OptionListExclusive = newUdfSetupAlphanumeric.AlternateSortValue.OptionListExclusive;
            NewUdfSetupAlphanumeric.AlternateSortValue.Mandatory = newUdfSetupAlphanumeric.AlternateSortValue.Mandatory;
            NewUdfSetupAlphanumeric.AlternateSortValue.OptionListId = newUdfSetupAlphanumeric.AlternateSortValue.OptionListId;
            NewUdfSetupAlphanumeric.AlternateSortValue.ResourceId = newUdfSetupAlphanumeric.AlternateSortValue.ResourceId;
            NewUdfSetupAlphanumeric.AlternateSortValue.Modifiable = newUdfSetupAlphanumeric.AlternateSortValue.Modifiable;
            NewUdfSetupAlphanumeric.AlternateSortValue.FieldLabel = newUdfSetupAlphanumeric.AlternateSortValue.FieldLabel;
            NewUdfSetupAlphanumeric.AlternateSortValue.FieldName = newUdfSetupAlphanumeric.AlternateSortValue.FieldName;
            NewUdfSetupAlphanumeric.AlternateSortValue.Tag = newUdfSetupAlphanumeric.AlternateSortValue.Tag;
            // CreationDate has a shape of its own. NullPossible, TimeValue, DateValue and the
            // combined Value all come from the new object's CreationDate.
            NewUdfSetupAlphanumeric.CreationDate.NullPossible = newUdfSetupAlphanumeric.CreationDate.NullPossible;
            NewUdfSetupAlphanumeric.CreationDate.TimeValue = newUdfSetupAlphanumeric.CreationDate.TimeValue;
            NewUdfSetupAlphanumeric.CreationDate.DateValue = newUdfSetupAlphanumeric.CreationDate.DateValue;
            NewUdfSetupAlphanumeric.CreationDate.Value = newUdfSetupAlphanumeric.CreationDate.Value;
            // The three format patterns are not read from the new object's CreationDate but from
            // the MxDateTime type itself. The result therefore gets whatever patterns that type
            // holds at the moment of the call, regardless of the source instance.
            NewUdfSetupAlphanumeric.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewUdfSetupAlphanumeric.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewUdfSetupAlphanumeric.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // After the date-specific values, CreationDate takes the same shared metadata block as
            // the other nested fields.
            NewUdfSetupAlphanumeric.CreationDate.Key = newUdfSetupAlphanumeric.CreationDate.Key;
            NewUdfSetupAlphanumeric.CreationDate.OptionListDefined = newUdfSetupAlphanumeric.CreationDate.OptionListDefined;
            NewUdfSetupAlphanumeric.CreationDate.OptionListExclusive = newUdfSetupAlphanumeric.CreationDate.OptionListExclusive;
            NewUdfSetupAlphanumeric.CreationDate.Mandatory = newUdfSetupAlphanumeric.CreationDate.Mandatory;
            NewUdfSetupAlphanumeric.CreationDate.OptionListId = newUdfSetupAlphanumeric.CreationDate.OptionListId;
            NewUdfSetupAlphanumeric.CreationDate.ResourceId = newUdfSetupAlphanumeric.CreationDate.ResourceId;
            NewUdfSetupAlphanumeric.CreationDate.Modifiable = newUdfSetupAlphanumeric.CreationDate.Modifiable;
            NewUdfSetupAlphanumeric.CreationDate.FieldLabel = newUdfSetupAlphanumeric.CreationDate.FieldLabel;
            NewUdfSetupAlphanumeric.CreationDate.FieldName = newUdfSetupAlphanumeric.CreationDate.FieldName;
            NewUdfSetupAlphanumeric.CreationDate.Tag = newUdfSetupAlphanumeric.CreationDate.Tag;
            // Creator, RequestedBy, Owner and ReadAccess follow in turn, each with the full
            // text-style member set. A change to that set has to be repeated in all four, as well
            // as in Name, AlternateSortValue and ParentFolder.
            NewUdfSetupAlphanumeric.Creator.MustBeUserOrGroupKey = newUdfSetupAlphanumeric.Creator.MustBeUserOrGroupKey;
            NewUdfSetupAlphanumeric.Creator.MustBeUserKey = newUdfSetupAlphanumeric.Creator.MustBeUserKey;
            NewUdfSetupAlphanumeric.Creator.MaximumCharacters = newUdfSetupAlphanumeric.Creator.MaximumCharacters;
            NewUdfSetupAlphanumeric.Creator.MinimumCharacters = newUdfSetupAlphanumeric.Creator.MinimumCharacters;
            NewUdfSetupAlphanumeric.Creator.Value = newUdfSetupAlphanumeric.Creator.Value;
            NewUdfSetupAlphanumeric.Creator.Key = newUdfSetupAlphanumeric.Creator.Key;
            NewUdfSetupAlphanumeric.Creator.OptionListDefined = newUdfSetupAlphanumeric.Creator.OptionListDefined;
            NewUdfSetupAlphanumeric.Creator.OptionListExclusive = newUdfSetupAlphanumeric.Creator.OptionListExclusive;
            NewUdfSetupAlphanumeric.Creator.Mandatory = newUdfSetupAlphanumeric.Creator.Mandatory;
            NewUdfSetupAlphanumeric.Creator.OptionListId = newUdfSetupAlphanumeric.Creator.OptionListId;
            NewUdfSetupAlphanumeric.Creator.ResourceId = newUdfSetupAlphanumeric.Creator.ResourceId;
            NewUdfSetupAlphanumeric.Creator.Modifiable = newUdfSetupAlphanumeric.Creator.Modifiable;
            NewUdfSetupAlphanumeric.Creator.FieldLabel = newUdfSetupAlphanumeric.Creator.FieldLabel;
            NewUdfSetupAlphanumeric.Creator.FieldName = newUdfSetupAlphanumeric.Creator.FieldName;
            NewUdfSetupAlphanumeric.Creator.Tag = newUdfSetupAlphanumeric.Creator.Tag;
            NewUdfSetupAlphanumeric.RequestedBy.MustBeUserOrGroupKey = newUdfSetupAlphanumeric.RequestedBy.MustBeUserOrGroupKey;
            NewUdfSetupAlphanumeric.RequestedBy.MustBeUserKey = newUdfSetupAlphanumeric.RequestedBy.MustBeUserKey;
            NewUdfSetupAlphanumeric.RequestedBy.MaximumCharacters = newUdfSetupAlphanumeric.RequestedBy.MaximumCharacters;
            NewUdfSetupAlphanumeric.RequestedBy.MinimumCharacters = newUdfSetupAlphanumeric.RequestedBy.MinimumCharacters;
            NewUdfSetupAlphanumeric.RequestedBy.Value = newUdfSetupAlphanumeric.RequestedBy.Value;
            NewUdfSetupAlphanumeric.RequestedBy.Key = newUdfSetupAlphanumeric.RequestedBy.Key;
            NewUdfSetupAlphanumeric.RequestedBy.OptionListDefined = newUdfSetupAlphanumeric.RequestedBy.OptionListDefined;
            NewUdfSetupAlphanumeric.RequestedBy.OptionListExclusive = newUdfSetupAlphanumeric.RequestedBy.OptionListExclusive;
            NewUdfSetupAlphanumeric.RequestedBy.Mandatory = newUdfSetupAlphanumeric.RequestedBy.Mandatory;
            NewUdfSetupAlphanumeric.RequestedBy.OptionListId = newUdfSetupAlphanumeric.RequestedBy.OptionListId;
            NewUdfSetupAlphanumeric.RequestedBy.ResourceId = newUdfSetupAlphanumeric.RequestedBy.ResourceId;
            NewUdfSetupAlphanumeric.RequestedBy.Modifiable = newUdfSetupAlphanumeric.RequestedBy.Modifiable;
            NewUdfSetupAlphanumeric.RequestedBy.FieldLabel = newUdfSetupAlphanumeric.RequestedBy.FieldLabel;
            NewUdfSetupAlphanumeric.RequestedBy.FieldName = newUdfSetupAlphanumeric.RequestedBy.FieldName;
            NewUdfSetupAlphanumeric.RequestedBy.Tag = newUdfSetupAlphanumeric.RequestedBy.Tag;
            NewUdfSetupAlphanumeric.Owner.MustBeUserOrGroupKey = newUdfSetupAlphanumeric.Owner.MustBeUserOrGroupKey;
            NewUdfSetupAlphanumeric.Owner.MustBeUserKey = newUdfSetupAlphanumeric.Owner.MustBeUserKey;
            NewUdfSetupAlphanumeric.Owner.MaximumCharacters = newUdfSetupAlphanumeric.Owner.MaximumCharacters;
            NewUdfSetupAlphanumeric.Owner.MinimumCharacters = newUdfSetupAlphanumeric.Owner.MinimumCharacters;
            NewUdfSetupAlphanumeric.Owner.Value = newUdfSetupAlphanumeric.Owner.Value;
            NewUdfSetupAlphanumeric.Owner.Key = newUdfSetupAlphanumeric.Owner.Key;
            NewUdfSetupAlphanumeric.Owner.OptionListDefined = newUdfSetupAlphanumeric.Owner.OptionListDefined;
            NewUdfSetupAlphanumeric.Owner.OptionListExclusive = newUdfSetupAlphanumeric.Owner.OptionListExclusive;
            NewUdfSetupAlphanumeric.Owner.Mandatory = newUdfSetupAlphanumeric.Owner.Mandatory;
            NewUdfSetupAlphanumeric.Owner.OptionListId = newUdfSetupAlphanumeric.Owner.OptionListId;
            NewUdfSetupAlphanumeric.Owner.ResourceId = newUdfSetupAlphanumeric.Owner.ResourceId;
            NewUdfSetupAlphanumeric.Owner.Modifiable = newUdfSetupAlphanumeric.Owner.Modifiable;
            NewUdfSetupAlphanumeric.Owner.FieldLabel = newUdfSetupAlphanumeric.Owner.FieldLabel;
            NewUdfSetupAlphanumeric.Owner.FieldName = newUdfSetupAlphanumeric.Owner.FieldName;
            NewUdfSetupAlphanumeric.Owner.Tag = newUdfSetupAlphanumeric.Owner.Tag;
            // ReadAccess is copied with the same user/group key flags as Owner and Creator. Those
            // flags are taken over as set by the constructor, not derived here.
            NewUdfSetupAlphanumeric.ReadAccess.MustBeUserOrGroupKey = newUdfSetupAlphanumeric.ReadAccess.MustBeUserOrGroupKey;
            NewUdfSetupAlphanumeric.ReadAccess.MustBeUserKey = newUdfSetupAlphanumeric.ReadAccess.MustBeUserKey;
            NewUdfSetupAlphanumeric.ReadAccess.MaximumCharacters = newUdfSetupAlphanumeric.ReadAccess.MaximumCharacters;
            NewUdfSetupAlphanumeric.ReadAccess.MinimumCharacters = newUdfSetupAlphanumeric.ReadAccess.MinimumCharacters;
            NewUdfSetupAlphanumeric.ReadAccess.Value = newUdfSetupAlphanumeric.ReadAccess.Value;
            NewUdfSetupAlphanumeric.ReadAccess.Key = newUdfSetupAlphanumeric.ReadAccess.Key;
            NewUdfSetupAlphanumeric.ReadAccess.OptionListDefined = newUdfSetupAlphanumeric.ReadAccess.OptionListDefined;
            NewUdfSetupAlphanumeric.ReadAccess.OptionListExclusive = newUdfSetupAlphanumeric.ReadAccess.OptionListExclusive;
            NewUdfSetupAlphanumeric.ReadAccess.Mandatory = newUdfSetupAlphanumeric.ReadAccess.Mandatory;
            NewUdfSetupAlphanumeric.ReadAccess.OptionListId = newUdfSetupAlphanumeric.ReadAccess.OptionListId;
            NewUdfSetupAlphanumeric.ReadAccess.ResourceId = newUdfSetupAlphanumeric.ReadAccess.ResourceId;
            NewUdfSetupAlphanumeric.ReadAccess.Modifiable = newUdfSetupAlphanumeric.ReadAccess.Modifiable;
            NewUdfSetupAlphanumeric.ReadAccess.FieldLabel = newUdfSetupAlphanumeric.ReadAccess.FieldLabel;
            NewUdfSetupAlphanumeric.ReadAccess.FieldName = newUdfSetupAlphanumeric.ReadAccess.FieldName;
            NewUdfSetupAlphanumeric.ReadAccess.Tag = newUdfSetupAlphanumeric.ReadAccess.Tag;
            // Mandatory is itself a nested field object, and it also carries the shared Mandatory
            // member. The outer Mandatory.Value and the inner Mandatory.Mandatory are two separate
            // values, copied separately.
            NewUdfSetupAlphanumeric.Mandatory.Value = newUdfSetupAlphanumeric.Mandatory.Value;
            NewUdfSetupAlphanumeric.Mandatory.Key = newUdfSetupAlphanumeric.Mandatory.Key;
            NewUdfSetupAlphanumeric.Mandatory.OptionListDefined = newUdfSetupAlphanumeric.Mandatory.OptionListDefined;
            NewUdfSetupAlphanumeric.Mandatory.OptionListExclusive = newUdfSetupAlphanumeric.Mandatory.OptionListExclusive;
            NewUdfSetupAlphanumeric.Mandatory.Mandatory = newUdfSetupAlphanumeric.Mandatory.Mandatory;
            NewUdfSetupAlphanumeric.Mandatory.OptionListId = newUdfSetupAlphanumeric.Mandatory.OptionListId;
            NewUdfSetupAlphanumeric.Mandatory.ResourceId = newUdfSetupAlphanumeric.Mandatory.ResourceId;
            NewUdfSetupAlphanumeric.Mandatory.Modifiable = newUdfSetupAlphanumeric.Mandatory.Modifiable;
            NewUdfSetupAlphanumeric.Mandatory.FieldLabel = newUdfSetupAlphanumeric.Mandatory.FieldLabel;
            NewUdfSetupAlphanumeric.Mandatory.FieldName = newUdfSetupAlphanumeric.Mandatory.FieldName;
            NewUdfSetupAlphanumeric.Mandatory.Tag = newUdfSetupAlphanumeric.Mandatory.Tag;
            // Inactive has the same Value-plus-metadata shape as Encrypted and Mandatory, with no
            // character limits.
            NewUdfSetupAlphanumeric.Inactive.Value = newUdfSetupAlphanumeric.Inactive.Value;
            NewUdfSetupAlphanumeric.Inactive.Key = newUdfSetupAlphanumeric.Inactive.Key;
            NewUdfSetupAlphanumeric.Inactive.OptionListDefined = newUdfSetupAlphanumeric.Inactive.OptionListDefined;
            NewUdfSetupAlphanumeric.Inactive.OptionListExclusive = newUdfSetupAlphanumeric.Inactive.OptionListExclusive;
            NewUdfSetupAlphanumeric.Inactive.Mandatory = newUdfSetupAlphanumeric.Inactive.Mandatory;
            NewUdfSetupAlphanumeric.Inactive.OptionListId = newUdfSetupAlphanumeric.Inactive.OptionListId;
            NewUdfSetupAlphanumeric.Inactive.ResourceId = newUdfSetupAlphanumeric.Inactive.ResourceId;
            NewUdfSetupAlphanumeric.Inactive.Modifiable = newUdfSetupAlphanumeric.Inactive.Modifiable;
            NewUdfSetupAlphanumeric.Inactive.FieldLabel = newUdfSetupAlphanumeric.Inactive.FieldLabel;
            NewUdfSetupAlphanumeric.Inactive.FieldName = newUdfSetupAlphanumeric.Inactive.FieldName;
            NewUdfSetupAlphanumeric.Inactive.Tag = newUdfSetupAlphanumeric.Inactive.Tag;
            // ParentFolder uses the text-style member set, including MustBeUserOrGroupKey and
            // MustBeUserKey, rather than the shorter Value-plus-metadata shape.
            NewUdfSetupAlphanumeric.ParentFolder.MustBeUserOrGroupKey = newUdfSetupAlphanumeric.ParentFolder.MustBeUserOrGroupKey;
            NewUdfSetupAlphanumeric.ParentFolder.MustBeUserKey = newUdfSetupAlphanumeric.ParentFolder.MustBeUserKey;
            NewUdfSetupAlphanumeric.ParentFolder.MaximumCharacters = newUdfSetupAlphanumeric.ParentFolder.MaximumCharacters;
            NewUdfSetupAlphanumeric.ParentFolder.MinimumCharacters = newUdfSetupAlphanumeric.ParentFolder.MinimumCharacters;
            NewUdfSetupAlphanumeric.ParentFolder.Value = newUdfSetupAlphanumeric.ParentFolder.Value;
            NewUdfSetupAlphanumeric.ParentFolder.Key = newUdfSetupAlphanumeric.ParentFolder.Key;
            NewUdfSetupAlphanumeric.ParentFolder.OptionListDefined = newUdfSetupAlphanumeric.ParentFolder.OptionListDefined;
            NewUdfSetupAlphanumeric.ParentFolder.OptionListExclusive = newUdfSetupAlphanumeric.ParentFolder.OptionListExclusive;
            NewUdfSetupAlphanumeric.ParentFolder.Mandatory = newUdfSetupAlphanumeric.ParentFolder.Mandatory;
            NewUdfSetupAlphanumeric.ParentFolder.OptionListId = newUdfSetupAlphanumeric.ParentFolder.OptionListId;
            NewUdfSetupAlphanumeric.ParentFolder.ResourceId = newUdfSetupAlphanumeric.ParentFolder.ResourceId;
            NewUdfSetupAlphanumeric.ParentFolder.Modifiable = newUdfSetupAlphanumeric.ParentFolder.Modifiable;
            NewUdfSetupAlphanumeric.ParentFolder.FieldLabel = newUdfSetupAlphanumeric.ParentFolder.FieldLabel;
            NewUdfSetupAlphanumeric.ParentFolder.FieldName = newUdfSetupAlphanumeric.ParentFolder.FieldName;
            NewUdfSetupAlphanumeric.ParentFolder.Tag = newUdfSetupAlphanumeric.ParentFolder.Tag;
            // Company, Individual and Contact each copy Value plus the shared metadata, the same
            // shape as Encrypted and Inactive.
            NewUdfSetupAlphanumeric.Company.Value = newUdfSetupAlphanumeric.Company.Value;
            NewUdfSetupAlphanumeric.Company.Key = newUdfSetupAlphanumeric.Company.Key;
            NewUdfSetupAlphanumeric.Company.OptionListDefined = newUdfSetupAlphanumeric.Company.OptionListDefined;
            NewUdfSetupAlphanumeric.Company.OptionListExclusive = newUdfSetupAlphanumeric.Company.OptionListExclusive;
            NewUdfSetupAlphanumeric.Company.Mandatory = newUdfSetupAlphanumeric.Company.Mandatory;
            NewUdfSetupAlphanumeric.Company.OptionListId = newUdfSetupAlphanumeric.Company.OptionListId;
            NewUdfSetupAlphanumeric.Company.ResourceId = newUdfSetupAlphanumeric.Company.ResourceId;
            NewUdfSetupAlphanumeric.Company.Modifiable = newUdfSetupAlphanumeric.Company.Modifiable;
            NewUdfSetupAlphanumeric.Company.FieldLabel = newUdfSetupAlphanumeric.Company.FieldLabel;
            NewUdfSetupAlphanumeric.Company.FieldName = newUdfSetupAlphanumeric.Company.FieldName;
            NewUdfSetupAlphanumeric.Company.Tag = newUdfSetupAlphanumeric.Company.Tag;
            NewUdfSetupAlphanumeric.Individual.Value = newUdfSetupAlphanumeric.Individual.Value;
            NewUdfSetupAlphanumeric.Individual.Key = newUdfSetupAlphanumeric.Individual.Key;
            NewUdfSetupAlphanumeric.Individual.OptionListDefined = newUdfSetupAlphanumeric.Individual.OptionListDefined;
            NewUdfSetupAlphanumeric.Individual.OptionListExclusive = newUdfSetupAlphanumeric.Individual.OptionListExclusive;
            NewUdfSetupAlphanumeric.Individual.Mandatory = newUdfSetupAlphanumeric.Individual.Mandatory;
            NewUdfSetupAlphanumeric.Individual.OptionListId = newUdfSetupAlphanumeric.Individual.OptionListId;
            NewUdfSetupAlphanumeric.Individual.ResourceId = newUdfSetupAlphanumeric.Individual.ResourceId;
            NewUdfSetupAlphanumeric.Individual.Modifiable = newUdfSetupAlphanumeric.Individual.Modifiable;
            NewUdfSetupAlphanumeric.Individual.FieldLabel = newUdfSetupAlphanumeric.Individual.FieldLabel;
            NewUdfSetupAlphanumeric.Individual.FieldName = newUdfSetupAlphanumeric.Individual.FieldName;
            NewUdfSetupAlphanumeric.Individual.Tag = newUdfSetupAlphanumeric.Individual.Tag;
            // Contact is the last nested field object; after it, only top-level members remain.
            NewUdfSetupAlphanumeric.Contact.Value = newUdfSetupAlphanumeric.Contact.Value;
            NewUdfSetupAlphanumeric.Contact.Key = newUdfSetupAlphanumeric.Contact.Key;
            NewUdfSetupAlphanumeric.Contact.OptionListDefined = newUdfSetupAlphanumeric.Contact.OptionListDefined;
            NewUdfSetupAlphanumeric.Contact.OptionListExclusive = newUdfSetupAlphanumeric.Contact.OptionListExclusive;
            NewUdfSetupAlphanumeric.Contact.Mandatory = newUdfSetupAlphanumeric.Contact.Mandatory;
            NewUdfSetupAlphanumeric.Contact.OptionListId = newUdfSetupAlphanumeric.Contact.OptionListId;
            NewUdfSetupAlphanumeric.Contact.ResourceId = newUdfSetupAlphanumeric.Contact.ResourceId;
            NewUdfSetupAlphanumeric.Contact.Modifiable = newUdfSetupAlphanumeric.Contact.Modifiable;
            NewUdfSetupAlphanumeric.Contact.FieldLabel = newUdfSetupAlphanumeric.Contact.FieldLabel;
            NewUdfSetupAlphanumeric.Contact.FieldName = newUdfSetupAlphanumeric.Contact.FieldName;
            NewUdfSetupAlphanumeric.Contact.Tag = newUdfSetupAlphanumeric.Contact.Tag;
            // From here on, top-level members are assigned whole, with no parts copied one by one.
            // For any of them that is a reference type, the result ends up pointing at the same
            // object the source held.
            NewUdfSetupAlphanumeric.ToContact = newUdfSetupAlphanumeric.ToContact;
            NewUdfSetupAlphanumeric.ToIndividual = newUdfSetupAlphanumeric.ToIndividual;
            NewUdfSetupAlphanumeric.ToCompany = newUdfSetupAlphanumeric.ToCompany;
            // The For flags are copied in a run just like the To flags. Each takes the source
            // constructor's value independently, and nothing checks combinations of them.
            NewUdfSetupAlphanumeric.ForResult = newUdfSetupAlphanumeric.ForResult;
            NewUdfSetupAlphanumeric.ForUser = newUdfSetupAlphanumeric.ForUser;
            NewUdfSetupAlphanumeric.ForCampaign = newUdfSetupAlphanumeric.ForCampaign;
            NewUdfSetupAlphanumeric.ForCSCase = newUdfSetupAlphanumeric.ForCSCase;
            NewUdfSetupAlphanumeric.ForOpportunity = newUdfSetupAlphanumeric.ForOpportunity;
            NewUdfSetupAlphanumeric.ForAbEntry = newUdfSetupAlphanumeric.ForAbEntry;
            // Deletable and OwnerAddressBook are also passed through unchanged from the source.
            NewUdfSetupAlphanumeric.Deletable = newUdfSetupAlphanumeric.Deletable;
            NewUdfSetupAlphanumeric.OwnerAddressBook = newUdfSetupAlphanumeric.OwnerAddressBook;
            // Key comes from the source constructor like every other value. This method assigns no
            // key of its own, so the key the client sees is whatever that constructor produced.
            NewUdfSetupAlphanumeric.Key = newUdfSetupAlphanumeric.Key;
        }
        catch (MxException me)
        {
            // Reached only for MxException. The out object is not reset here. After a failure
            // part-way through the copy, NewUdfSetupAlphanumeric can hold a partly filled object
            // instead of null; the false result is what tells the caller not to use it.
            res = false;

            // The exception's ErrorDetail and ErrorMessage are moved into a new ErrorMessage so
            // they reach the client through the out parameter. The exception itself is not
            // rethrown, so the call still completes normally from the service's point of view.
            errMsg = new ErrorMessage();
            errMsg.Detail = me.ErrorDetail;
            errMsg.Message = me.ErrorMessage;
        }

        // Returns true when every copy line ran, and false only after an MxException was caught.
        return res;
    }
}
