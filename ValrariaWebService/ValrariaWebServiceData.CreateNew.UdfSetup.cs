/*
 * Builds a new Valraria.Data UdfSetup and copies its starting state into the service-side UdfSetup
 * object, which is returned through an out parameter. For each field, the value and any
 * type-specific limits come from the typed property on the source. The common metadata (key,
 * option list settings, mandatory and modifiable flags, label, name, tag) is read through an
 * MxField reference to the same field. After the fields, the plain flags, the owner address book
 * and the object key are copied. An MxException turns into a false result with a filled
 * ErrorMessage.
 */
using System.Web.Services;
using Mx = Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Exposed as an ASMX web method, so the two out parameters reach the caller as part of the
    /// SOAP response along with the bool. The bool is the only success signal: on success errMsg
    /// stays null, and on an MxException it carries the error text.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool CreateNewUdfSetup(out UdfSetup NewUdfSetup, out ErrorMessage errMsg) {
        // Starts as true and is set to false only by the MxException handler, so any path that
        // finishes the try block reports success.
        bool success = true;
        // C# requires both out parameters to be definitely assigned on every return path. Setting
        // them here covers the catch path, which assigns only errMsg.
        NewUdfSetup = null;
        // Stays null on success, which lets callers test errMsg as well as the return value.
        errMsg = null;
        try {
            // Every value copied below is whatever this freshly constructed object holds, so the
            // result is a template of defaults rather than data loaded by key. An MxException
            // thrown here is caught below with NewUdfSetup still null.
            Mx.UdfSetup source = new Mx.UdfSetup();
            // Once this line has run, an MxException in any later step returns false with
            // NewUdfSetup partly filled, not null. The assignments below also require each field
            // sub-object, such as NewUdfSetup.Name, to be non-null after construction. A
            // NullReferenceException is not an MxException, so it is not caught here.
            NewUdfSetup = new UdfSetup();
            // Reassigned before each field block and used to read the properties common to all
            // fields, so those lines are identical from block to block. Only the typed property is
            // needed for the text-style settings that the base type does not expose.
            Mx.MxField field;

            // Text-style field pattern: the two key constraint flags, the minimum and maximum
            // character counts and the value come from the typed property, and the remaining ten
            // properties come through field. AlternateSortValue, Creator, RequestedBy, Owner,
            // ReadAccess and ParentFolder repeat this exact shape.
            field = source.Name;
            NewUdfSetup.Name.MustBeUserOrGroupKey = source.Name.MustBeUserOrGroupKey;
            NewUdfSetup.Name.MustBeUserKey = source.Name.MustBeUserKey;
            NewUdfSetup.Name.MaximumCharacters = source.Name.MaximumCharacters;
            NewUdfSetup.Name.MinimumCharacters = source.Name.MinimumCharacters;
            NewUdfSetup.Name.Value = source.Name.Value;
            NewUdfSetup.Name.Key = field.Key;
            NewUdfSetup.Name.OptionListDefined = field.OptionListDefined;
            NewUdfSetup.Name.OptionListExclusive = field.OptionListExclusive;
            NewUdfSetup.Name.Mandatory = field.Mandatory;
            NewUdfSetup.Name.OptionListId = field.OptionListId;
            NewUdfSetup.Name.ResourceId = field.ResourceId;
            NewUdfSetup.Name.Modifiable = field.Modifiable;
            NewUdfSetup.Name.FieldLabel = field.FieldLabel;
            NewUdfSetup.Name.FieldName = field.FieldName;
            NewUdfSetup.Name.Tag = field.Tag;

            // Same shape as Name. When adding a property to the text-field copy, every block of
            // this shape has to be changed the same way, or the fields will carry different
            // metadata.
            field = source.AlternateSortValue;
            NewUdfSetup.AlternateSortValue.MustBeUserOrGroupKey = source.AlternateSortValue.MustBeUserOrGroupKey;
            NewUdfSetup.AlternateSortValue.MustBeUserKey = source.AlternateSortValue.MustBeUserKey;
            NewUdfSetup.AlternateSortValue.MaximumCharacters = source.AlternateSortValue.MaximumCharacters;
            NewUdfSetup.AlternateSortValue.MinimumCharacters = source.AlternateSortValue.MinimumCharacters;
            NewUdfSetup.AlternateSortValue.Value = source.AlternateSortValue.Value;
            NewUdfSetup.AlternateSortValue.Key = field.Key;
            NewUdfSetup.AlternateSortValue.OptionListDefined = field.OptionListDefined;
            NewUdfSetup.AlternateSortValue.OptionListExclusive = field.OptionListExclusive;
            NewUdfSetup.AlternateSortValue.Mandatory = field.Mandatory;
            NewUdfSetup.AlternateSortValue.OptionListId = field.OptionListId;
            NewUdfSetup.AlternateSortValue.ResourceId = field.ResourceId;
            NewUdfSetup.AlternateSortValue.Modifiable = field.Modifiable;
            NewUdfSetup.AlternateSortValue.FieldLabel = field.FieldLabel;
            NewUdfSetup.AlternateSortValue.FieldName = field.FieldName;
            NewUdfSetup.AlternateSortValue.Tag = field.Tag;

            // Date field pattern: NullPossible, the separate time and date parts and the combined
            // value come from the instance, followed by the three format patterns and the common
            // metadata.
            field = source.CreationDate;
            NewUdfSetup.CreationDate.NullPossible = source.CreationDate.NullPossible;
            NewUdfSetup.CreationDate.TimeValue = source.CreationDate.TimeValue;
            NewUdfSetup.CreationDate.DateValue = source.CreationDate.DateValue;
            NewUdfSetup.CreationDate.Value = source.CreationDate.Value;
            // The three patterns are read from static members of MxDateTime, not from
            // source.CreationDate. Every date field would therefore receive the same patterns
            // whatever its own settings are.
            NewUdfSetup.CreationDate.MxTimePattern = Mx.MxDateTime.MxTimePattern;
            NewUdfSetup.CreationDate.MxDatePattern = Mx.MxDateTime.MxDatePattern;
            NewUdfSetup.CreationDate.MxDateTimePattern = Mx.MxDateTime.MxDateTimePattern;
            // From here the date block copies the same ten common properties as the text blocks,
            // in the same order.
            NewUdfSetup.CreationDate.Key = field.Key;
            NewUdfSetup.CreationDate.OptionListDefined = field.OptionListDefined;
            NewUdfSetup.CreationDate.OptionListExclusive = field.OptionListExclusive;
            NewUdfSetup.CreationDate.Mandatory = field.Mandatory;
            NewUdfSetup.CreationDate.OptionListId = field.OptionListId;
            NewUdfSetup.CreationDate.ResourceId = field.ResourceId;
            NewUdfSetup.CreationDate.Modifiable = field.Modifiable;
            NewUdfSetup.CreationDate.FieldLabel = field.FieldLabel;
            NewUdfSetup.CreationDate.FieldName = field.FieldName;
            NewUdfSetup.CreationDate.Tag = field.Tag;

            // Same text-field shape as Name, applied to Creator.
            field = source.Creator;
            NewUdfSetup.Creator.MustBeUserOrGroupKey = source.Creator.MustBeUserOrGroupKey;
            NewUdfSetup.Creator.MustBeUserKey = source.Creator.MustBeUserKey;
            NewUdfSetup.Creator.MaximumCharacters = source.Creator.MaximumCharacters;
            NewUdfSetup.Creator.MinimumCharacters = source.Creator.MinimumCharacters;
            NewUdfSetup.Creator.Value = source.Creator.Value;
            NewUdfSetup.Creator.Key = field.Key;
            NewUdfSetup.Creator.OptionListDefined = field.OptionListDefined;
            NewUdfSetup.Creator.OptionListExclusive = field.OptionListExclusive;
            NewUdfSetup.Creator.Mandatory = field.Mandatory;
            NewUdfSetup.Creator.OptionListId = field.OptionListId;
            NewUdfSetup.Creator.ResourceId = field.ResourceId;
            NewUdfSetup.Creator.Modifiable = field.Modifiable;
            NewUdfSetup.Creator.FieldLabel = field.FieldLabel;
            NewUdfSetup.Creator.FieldName = field.FieldName;
            NewUdfSetup.Creator.Tag = field.Tag;

            // Same text-field shape as Name, applied to RequestedBy.
            field = source.RequestedBy;
            NewUdfSetup.RequestedBy.MustBeUserOrGroupKey = source.RequestedBy.MustBeUserOrGroupKey;
            NewUdfSetup.RequestedBy.MustBeUserKey = source.RequestedBy.MustBeUserKey;
            NewUdfSetup.RequestedBy.MaximumCharacters = source.RequestedBy.MaximumCharacters;
            NewUdfSetup.RequestedBy.MinimumCharacters = source.RequestedBy.MinimumCharacters;
            NewUdfSetup.RequestedBy.Value = source.RequestedBy.Value;
            NewUdfSetup.RequestedBy.Key = field.Key;
            NewUdfSetup.RequestedBy.OptionListDefined = field.OptionListDefined;
            NewUdfSetup.RequestedBy.OptionListExclusive = field.OptionListExclusive;
            NewUdfSetup.RequestedBy.Mandatory = field.Mandatory;
            NewUdfSetup.RequestedBy.OptionListId = field.OptionListId;
            NewUdfSetup.RequestedBy.ResourceId = field.ResourceId;
            NewUdfSetup.RequestedBy.Modifiable = field.Modifiable;
            NewUdfSetup.RequestedBy.FieldLabel = field.FieldLabel;
            NewUdfSetup.RequestedBy.FieldName = field.FieldName;
            NewUdfSetup.RequestedBy.Tag = field.Tag;

            // Same text-field shape as Name, applied to Owner.
            field = source.Owner;
            NewUdfSetup.Owner.MustBeUserOrGroupKey = source.Owner.MustBeUserOrGroupKey;
            NewUdfSetup.Owner.MustBeUserKey = source.Owner.MustBeUserKey;
            NewUdfSetup.Owner.MaximumCharacters = source.Owner.MaximumCharacters;
            NewUdfSetup.Owner.MinimumCharacters = source.Owner.MinimumCharacters;
            NewUdfSetup.Owner.Value = source.Owner.Value;
            NewUdfSetup.Owner.Key = field.Key;
            NewUdfSetup.Owner.OptionListDefined = field.OptionListDefined;
            NewUdfSetup.Owner.OptionListExclusive = field.OptionListExclusive;
            NewUdfSetup.Owner.Mandatory = field.Mandatory;
            NewUdfSetup.Owner.OptionListId = field.OptionListId;
            NewUdfSetup.Owner.ResourceId = field.ResourceId;
            NewUdfSetup.Owner.Modifiable = field.Modifiable;
            NewUdfSetup.Owner.FieldLabel = field.FieldLabel;
            NewUdfSetup.Owner.FieldName = field.FieldName;
            NewUdfSetup.Owner.Tag = field.Tag;

            // Same text-field shape as Name, applied to ReadAccess, including both key constraint
            // flags.
            field = source.ReadAccess;
            NewUdfSetup.ReadAccess.MustBeUserOrGroupKey = source.ReadAccess.MustBeUserOrGroupKey;
            NewUdfSetup.ReadAccess.MustBeUserKey = source.ReadAccess.MustBeUserKey;
            NewUdfSetup.ReadAccess.MaximumCharacters = source.ReadAccess.MaximumCharacters;
            NewUdfSetup.ReadAccess.MinimumCharacters = source.ReadAccess.MinimumCharacters;
            NewUdfSetup.ReadAccess.Value = source.ReadAccess.Value;
            NewUdfSetup.ReadAccess.Key = field.Key;
            NewUdfSetup.ReadAccess.OptionListDefined = field.OptionListDefined;
            NewUdfSetup.ReadAccess.OptionListExclusive = field.OptionListExclusive;
            NewUdfSetup.ReadAccess.Mandatory = field.Mandatory;
            NewUdfSetup.ReadAccess.OptionListId = field.OptionListId;
            NewUdfSetup.ReadAccess.ResourceId = field.ResourceId;
            NewUdfSetup.ReadAccess.Modifiable = field.Modifiable;
            NewUdfSetup.ReadAccess.FieldLabel = field.FieldLabel;
            NewUdfSetup.ReadAccess.FieldName = field.FieldName;
            NewUdfSetup.ReadAccess.Tag = field.Tag;

            // This field has no length or key constraints, so only Value and the common metadata
            // are copied. NewUdfSetup.Mandatory.Value is the setup's own mandatory setting, while
            // NewUdfSetup.Mandatory.Mandatory is the metadata flag saying whether that field
            // itself must be filled.
            field = source.Mandatory;
            NewUdfSetup.Mandatory.Value = source.Mandatory.Value;
            NewUdfSetup.Mandatory.Key = field.Key;
            NewUdfSetup.Mandatory.OptionListDefined = field.OptionListDefined;
            NewUdfSetup.Mandatory.OptionListExclusive = field.OptionListExclusive;
            NewUdfSetup.Mandatory.Mandatory = field.Mandatory;
            NewUdfSetup.Mandatory.OptionListId = field.OptionListId;
            NewUdfSetup.Mandatory.ResourceId = field.ResourceId;
            NewUdfSetup.Mandatory.Modifiable = field.Modifiable;
            NewUdfSetup.Mandatory.FieldLabel = field.FieldLabel;
            NewUdfSetup.Mandatory.FieldName = field.FieldName;
            NewUdfSetup.Mandatory.Tag = field.Tag;

            // Same value-plus-metadata shape as Mandatory, applied to Inactive.
            field = source.Inactive;
            NewUdfSetup.Inactive.Value = source.Inactive.Value;
            NewUdfSetup.Inactive.Key = field.Key;
            NewUdfSetup.Inactive.OptionListDefined = field.OptionListDefined;
            NewUdfSetup.Inactive.OptionListExclusive = field.OptionListExclusive;
            NewUdfSetup.Inactive.Mandatory = field.Mandatory;
            NewUdfSetup.Inactive.OptionListId = field.OptionListId;
            NewUdfSetup.Inactive.ResourceId = field.ResourceId;
            NewUdfSetup.Inactive.Modifiable = field.Modifiable;
            NewUdfSetup.Inactive.FieldLabel = field.FieldLabel;
            NewUdfSetup.Inactive.FieldName = field.FieldName;
            NewUdfSetup.Inactive.Tag = field.Tag;

            // Same text-field shape as Name, applied to ParentFolder.
            field = source.ParentFolder;
            NewUdfSetup.ParentFolder.MustBeUserOrGroupKey = source.ParentFolder.MustBeUserOrGroupKey;
            NewUdfSetup.ParentFolder.MustBeUserKey = source.ParentFolder.MustBeUserKey;
            NewUdfSetup.ParentFolder.MaximumCharacters = source.ParentFolder.MaximumCharacters;
            NewUdfSetup.ParentFolder.MinimumCharacters = source.ParentFolder.MinimumCharacters;
            NewUdfSetup.ParentFolder.Value = source.ParentFolder.Value;
            NewUdfSetup.ParentFolder.Key = field.Key;
            NewUdfSetup.ParentFolder.OptionListDefined = field.OptionListDefined;
            NewUdfSetup.ParentFolder.OptionListExclusive = field.OptionListExclusive;
            NewUdfSetup.ParentFolder.Mandatory = field.Mandatory;
            NewUdfSetup.ParentFolder.OptionListId = field.OptionListId;
            NewUdfSetup.ParentFolder.ResourceId = field.ResourceId;
            NewUdfSetup.ParentFolder.Modifiable = field.Modifiable;
            NewUdfSetup.ParentFolder.FieldLabel = field.FieldLabel;
            NewUdfSetup.ParentFolder.FieldName = field.FieldName;
            NewUdfSetup.ParentFolder.Tag = field.Tag;

            // Company, Individual and Contact each copy only Value and the common metadata, with
            // no character limits or key constraints.
            field = source.Company;
            NewUdfSetup.Company.Value = source.Company.Value;
            NewUdfSetup.Company.Key = field.Key;
            NewUdfSetup.Company.OptionListDefined = field.OptionListDefined;
            NewUdfSetup.Company.OptionListExclusive = field.OptionListExclusive;
            NewUdfSetup.Company.Mandatory = field.Mandatory;
            NewUdfSetup.Company.OptionListId = field.OptionListId;
            NewUdfSetup.Company.ResourceId = field.ResourceId;
            NewUdfSetup.Company.Modifiable = field.Modifiable;
            NewUdfSetup.Company.FieldLabel = field.FieldLabel;
            NewUdfSetup.Company.FieldName = field.FieldName;
            NewUdfSetup.Company.Tag = field.Tag;

            // Same value-plus-metadata shape as Company.
            field = source.Individual;
            NewUdfSetup.Individual.Value = source.Individual.Value;
            NewUdfSetup.Individual.Key = field.Key;
            NewUdfSetup.Individual.OptionListDefined = field.OptionListDefined;
            NewUdfSetup.Individual.OptionListExclusive = field.OptionListExclusive;
            NewUdfSetup.Individual.Mandatory = field.Mandatory;
            NewUdfSetup.Individual.OptionListId = field.OptionListId;
            NewUdfSetup.Individual.ResourceId = field.ResourceId;
            NewUdfSetup.Individual.Modifiable = field.Modifiable;
            NewUdfSetup.Individual.FieldLabel = field.FieldLabel;
            NewUdfSetup.Individual.FieldName = field.FieldName;
            NewUdfSetup.Individual.Tag = field.Tag;

            // Same value-plus-metadata shape as Company. This is the last per-field block before
            // the plain properties.
            field = source.Contact;
            NewUdfSetup.Contact.Value = source.Contact.Value;
            NewUdfSetup.Contact.Key = field.Key;
            NewUdfSetup.Contact.OptionListDefined = field.OptionListDefined;
            NewUdfSetup.Contact.OptionListExclusive = field.OptionListExclusive;
            NewUdfSetup.Contact.Mandatory = field.Mandatory;
            NewUdfSetup.Contact.OptionListId = field.OptionListId;
            NewUdfSetup.Contact.ResourceId = field.ResourceId;
            NewUdfSetup.Contact.Modifiable = field.Modifiable;
            NewUdfSetup.Contact.FieldLabel = field.FieldLabel;
            NewUdfSetup.Contact.FieldName = field.FieldName;
            NewUdfSetup.Contact.Tag = field.Tag;

            // These are plain properties, not MxField objects, so each is a single assignment with
            // no metadata.
            NewUdfSetup.ToContact = source.ToContact;
            NewUdfSetup.ToIndividual = source.ToIndividual;
            NewUdfSetup.ToCompany = source.ToCompany;
            NewUdfSetup.ForResult = source.ForResult;
            NewUdfSetup.ForUser = source.ForUser;
            NewUdfSetup.ForCampaign = source.ForCampaign;
            NewUdfSetup.ForCSCase = source.ForCSCase;
            NewUdfSetup.ForOpportunity = source.ForOpportunity;
            NewUdfSetup.ForAbEntry = source.ForAbEntry;
            // Deletable is read from the freshly constructed source like every other value here.
            NewUdfSetup.Deletable = source.Deletable;

            // Both assignments are implicit upcasts, which only compile if Mx.UdfSetup derives
            // from MxAbObject and MxObject. Reading through these base-typed references binds to
            // the members declared on those types, not to any same-named member that UdfSetup
            // might declare.
            Mx.MxAbObject abObject = source;
            Mx.MxObject mxObject = source;
            // Taken from the base object, not from the field blocks above. It is separate from the
            // Owner field copied earlier.
            NewUdfSetup.OwnerAddressBook = abObject.OwnerAddressBook;
            // The object key comes from MxObject. It is distinct from the per-field Key values,
            // which come from each MxField.
            NewUdfSetup.Key = mxObject.Key;
        } catch (Mx.MxException ex) {
            // Only MxException reaches this handler. Other exception types propagate to the web
            // service runtime instead of being turned into an ErrorMessage.
            success = false;
            // Built only on this path, so a non-null errMsg always pairs with a false return
            // value.
            errMsg = new ErrorMessage();
            // Both texts are copied from the exception's own ErrorDetail and ErrorMessage
            // properties.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // True unless the handler above ran. NewUdfSetup may still be non-null when this is false,
        // so callers should check the return value first.
        return success;
    }
}
