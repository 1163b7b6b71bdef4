/*
 * Builds the blank template a client needs before creating a new alphanumeric formula user-defined
 * field, and exposes it as an ASMX web method on the partial ValrariaWebServiceData class. The
 * single method constructs a Valraria.Data.UdfSetupAlphanumericFormula. It then copies that
 * object's nested field descriptors, one property at a time, into the service's own serializable
 * type of the same name. No state is shared between calls: each request builds both objects from
 * scratch, and the library object is dropped when the method returns. The caller gets the outcome
 * through the bool return value and two out parameters: one holds the template, the other holds an
 * ErrorMessage when an MxException occurs.
 */
using System.Web;
using Valraria.Data;
using System.Web.Services;
using System.Xml.Serialization;
using System.Web.Services.Protocols;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Hands the client a blank setup for a new alphanumeric formula user-defined field. Every
    /// setting is read from a freshly constructed Valraria.Data.UdfSetupAlphanumericFormula, so
    /// the defaults, bounds and labels come from the library rather than from this service. It
    /// returns true with the template filled in. If an MxException is thrown, it returns false and
    /// errMsg carries the error. Nothing is saved here; the method only reads the library object
    /// and copies from it.
    /// </summary>
    [WebMethod]
    public bool CreateNewUdfSetupAlphanumericFormula(out UdfSetupAlphanumericFormula NewUdfSetupAlphanumericFormula, out ErrorMessage errMsg)
    {
        // Starts as true and is changed only in the catch block, so the method reports failure
        // only for an MxException. A run that reaches the end of the try block returns true with
        // errMsg still null.
        bool result = true;
        // C# requires every out parameter to be assigned before the method returns, including on
        // the catch path. Setting the template to null first means that if the library constructor
        // inside the try block throws an MxException, the caller gets false with a null template.
        NewUdfSetupAlphanumericFormula = null;
        // Stays null on success and is replaced only in the catch block, so a caller can check
        // errMsg for null as well as checking the return value.
        errMsg = null;

        // Only MxException is caught below. Any other exception type thrown while building or
        // copying leaves the method without returning. The ASMX runtime then reports it to the
        // client as a SOAP exception, not as a false result.
        try
        {
            // Every value in the template comes from this object, apart from the three date
            // patterns further down. Its constructor decides the initial values, bounds, labels
            // and flags that the copying reads. If this constructor throws an MxException, nothing
            // has been copied yet.
            Valraria.Data.UdfSetupAlphanumericFormula udfSetupAFObj = new Valraria.Data.UdfSetupAlphanumericFormula();
            // This is the service's own type, distinct from the Valraria.Data type of the same
            // name. It is the one serialized back to the client. The copying below assumes each
            // nested property (MaximumCharacters, Encrypted and the rest) is already created by
            // this constructor. If one were null, the matching assignment would throw a
            // NullReferenceException, which the catch below does not handle. The out parameter is
            // set before any copying, so if an MxException is thrown part-way through, the client
            // receives a partly filled template alongside false.
            NewUdfSetupAlphanumericFormula = new UdfSetupAlphanumericFormula();

            // The top-level MaximumCharacters descriptor is the only one in this method that
            // carries MaximumValue and MinimumValue, so its block has thirteen assignments. It is
            // a separate object from the single MaximumCharacters numbers that text descriptors
            // such as Formula and Name hold further down.
            NewUdfSetupAlphanumericFormula.MaximumCharacters.Value = udfSetupAFObj.MaximumCharacters.Value;
            // The bounds and the Value above pass through exactly as the library constructor set
            // them. The service does not compare them with each other or adjust them before they
            // are serialized.
            NewUdfSetupAlphanumericFormula.MaximumCharacters.MaximumValue = udfSetupAFObj.MaximumCharacters.MaximumValue;
            NewUdfSetupAlphanumericFormula.MaximumCharacters.MinimumValue = udfSetupAFObj.MaximumCharacters.MinimumValue;
            // From Key to Tag is the run of ten properties that all sixteen descriptors in this
            // method share, copied in the same order in each block. They are Key,
            // OptionListDefined, OptionListExclusive, Mandatory, OptionListId, ResourceId,
            // Modifiable, FieldLabel, FieldName and Tag.
            NewUdfSetupAlphanumericFormula.MaximumCharacters.Key = udfSetupAFObj.MaximumCharacters.Key;
            NewUdfSetupAlphanumericFormula.MaximumCharacters.OptionListDefined = udfSetupAFObj.MaximumCharacters.OptionListDefined;
            NewUdfSetupAlphanumericFormula.MaximumCharacters.OptionListExclusive = udfSetupAFObj.MaximumCharacters.OptionListExclusive;
            NewUdfSetupAlphanumericFormula.MaximumCharacters.Mandatory = udfSetupAFObj.MaximumCharacters.Mandatory;
            NewUdfSetupAlphanumericFormula.MaximumCharacters.OptionListId = udfSetupAFObj.MaximumCharacters.OptionListId;
            NewUdfSetupAlphanumericFormula.MaximumCharacters.ResourceId = udfSetupAFObj.MaximumCharacters.ResourceId;
            NewUdfSetupAlphanumericFormula.MaximumCharacters.Modifiable = udfSetupAFObj.MaximumCharacters.Modifiable;
            NewUdfSetupAlphanumericFormula.MaximumCharacters.FieldLabel = udfSetupAFObj.MaximumCharacters.FieldLabel;
            NewUdfSetupAlphanumericFormula.MaximumCharacters.FieldName = udfSetupAFObj.MaximumCharacters.FieldName;
            NewUdfSetupAlphanumericFormula.MaximumCharacters.Tag = udfSetupAFObj.MaximumCharacters.Tag;

            // Encrypted has no bound or length properties. The same holds for Mandatory, Inactive,
            // Company, Individual and Contact further down. Each of these blocks is Value followed
            // by the ten shared properties, eleven assignments in all.
            NewUdfSetupAlphanumericFormula.Encrypted.Value = udfSetupAFObj.Encrypted.Value;
            NewUdfSetupAlphanumericFormula.Encrypted.Key = udfSetupAFObj.Encrypted.Key;
            NewUdfSetupAlphanumericFormula.Encrypted.OptionListDefined = udfSetupAFObj.Encrypted.OptionListDefined;
            NewUdfSetupAlphanumericFormula.Encrypted.OptionListExclusive = udfSetupAFObj.Encrypted.OptionListExclusive;
            NewUdfSetupAlphanumericFormula.Encrypted.Mandatory = udfSetupAFObj.Encrypted.Mandatory;
            NewUdfSetupAlphanumericFormula.Encrypted.OptionListId = udfSetupAFObj.Encrypted.OptionListId;
            NewUdfSetupAlphanumericFormula.Encrypted.ResourceId = udfSetupAFObj.Encrypted.ResourceId;
            NewUdfSetupAlphanumericFormula.Encrypted.Modifiable = udfSetupAFObj.Encrypted.Modifiable;
            NewUdfSetupAlphanumericFormula.Encrypted.FieldLabel = udfSetupAFObj.Encrypted.FieldLabel;
            NewUdfSetupAlphanumericFormula.Encrypted.FieldName = udfSetupAFObj.Encrypted.FieldName;
            NewUdfSetupAlphanumericFormula.Encrypted.Tag = udfSetupAFObj.Encrypted.Tag;

            // Formula is the first of eight text descriptors that carry MustBeUserOrGroupKey,
            // MustBeUserKey and character limits ahead of Value. The others are Name,
            // AlternateSortValue, Creator, RequestedBy, Owner, ReadAccess and ParentFolder. Each
            // of those blocks is fifteen assignments.
            NewUdfSetupAlphanumericFormula.Formula.MustBeUserOrGroupKey = udfSetupAFObj.Formula.MustBeUserOrGroupKey;
            NewUdfSetupAlphanumericFormula.Formula.MustBeUserKey = udfSetupAFObj.Formula.MustBeUserKey;
            // Formula's own MaximumCharacters and MinimumCharacters are assigned directly as
            // single values. This differs from the top-level MaximumCharacters descriptor, whose
            // Value and bounds are copied one by one.
            NewUdfSetupAlphanumericFormula.Formula.MaximumCharacters = udfSetupAFObj.Formula.MaximumCharacters;
            NewUdfSetupAlphanumericFormula.Formula.MinimumCharacters = udfSetupAFObj.Formula.MinimumCharacters;
            // The service supplies no formula text of its own. Value carries whatever default the
            // library constructor assigned.
            NewUdfSetupAlphanumericFormula.Formula.Value = udfSetupAFObj.Formula.Value;
            NewUdfSetupAlphanumericFormula.Formula.Key = udfSetupAFObj.Formula.Key;
            NewUdfSetupAlphanumericFormula.Formula.OptionListDefined = udfSetupAFObj.Formula.OptionListDefined;
            NewUdfSetupAlphanumericFormula.Formula.OptionListExclusive = udfSetupAFObj.Formula.OptionListExclusive;
            NewUdfSetupAlphanumericFormula.Formula.Mandatory = udfSetupAFObj.Formula.Mandatory;
            NewUdfSetupAlphanumericFormula.Formula.OptionListId = udfSetupAFObj.Formula.OptionListId;
            NewUdfSetupAlphanumericFormula.Formula.ResourceId = udfSetupAFObj.Formula.ResourceId;
            NewUdfSetupAlphanumericFormula.Formula.Modifiable = udfSetupAFObj.Formula.Modifiable;
            NewUdfSetupAlphanumericFormula.Formula.FieldLabel = udfSetupAFObj.Formula.FieldLabel;
            NewUdfSetupAlphanumericFormula.Formula.FieldName = udfSetupAFObj.Formula.FieldName;
            NewUdfSetupAlphanumericFormula.Formula.Tag = udfSetupAFObj.Formula.Tag;

            // Name uses the same fifteen-property layout as Formula. A property added to that
            // descriptor type therefore needs a line in each of the eight text blocks, not just
            // one.
            NewUdfSetupAlphanumericFormula.Name.MustBeUserOrGroupKey = udfSetupAFObj.Name.MustBeUserOrGroupKey;
            NewUdfSetupAlphanumericFormula.Name.MustBeUserKey = udfSetupAFObj.Name.MustBeUserKey;
            NewUdfSetupAlphanumericFormula.Name.MaximumCharacters = udfSetupAFObj.Name.MaximumCharacters;
            NewUdfSetupAlphanumericFormula.Name.MinimumCharacters = udfSetupAFObj.Name.MinimumCharacters;
            NewUdfSetupAlphanumericFormula.Name.Value = udfSetupAFObj.Name.Value;
            NewUdfSetupAlphanumericFormula.Name.Key = udfSetupAFObj.Name.Key;
            NewUdfSetupAlphanumericFormula.Name.OptionListDefined = udfSetupAFObj.Name.OptionListDefined;
            NewUdfSetupAlphanumericFormula.Name.OptionListExclusive = udfSetupAFObj.Name.OptionListExclusive;
            NewUdfSetupAlphanumericFormula.Name.Mandatory = udfSetupAFObj.Name.Mandatory;
            NewUdfSetupAlphanumericFormula.Name.OptionListId = udfSetupAFObj.Name.OptionListId;
            NewUdfSetupAlphanumericFormula.Name.ResourceId = udfSetupAFObj.Name.ResourceId;
            NewUdfSetupAlphanumericFormula.Name.Modifiable = udfSetupAFObj.Name.Modifiable;
            NewUdfSetupAlphanumericFormula.Name.FieldLabel = udfSetupAFObj.Name.FieldLabel;
            NewUdfSetupAlphanumericFormula.Name.FieldName = udfSetupAFObj.Name.FieldName;
            NewUdfSetupAlphanumericFormula.Name.Tag = udfSetupAFObj.Name.Tag;

            // Nothing here is derived from Name or Formula. AlternateSortValue is copied like
            // every other text descriptor.
            NewUdfSetupAlphanumericFormula.AlternateSortValue.MustBeUserOrGroupKey = udfSetupAFObj.AlternateSortValue.MustBeUserOrGroupKey;
            NewUdfSetupAlphanumericFormula.AlternateSortValue.MustBeUserKey = udfSetupAFObj.AlternateSortValue.MustBeUserKey;
            NewUdfSetupAlphanumericFormula.AlternateSortValue.MaximumCharacters = udfSetupAFObj.AlternateSortValue.MaximumCharacters;
            NewUdfSetupAlphanumericFormula.AlternateSortValue.MinimumCharacters = udfSetupAFObj.AlternateSortValue.MinimumCharacters;
            NewUdfSetupAlphanumericFormula.AlternateSortValue.Value = udfSetupAFObj.AlternateSortValue.Value;
            NewUdfSetupAlphanumericFormula.AlternateSortValue.Key = udfSetupAFObj.AlternateSortValue.Key;
            NewUdfSetupAlphanumericFormula.AlternateSortValue.OptionListDefined = udfSetupAFObj.AlternateSortValue.OptionListDefined;
            NewUdfSetupAlphanumericFormula.AlternateSortValue.OptionListExclusive = udfSetupAFObj.AlternateSortValue.OptionListExclusive;
            NewUdfSetupAlphanumericFormula.AlternateSortValue.Mandatory = udfSetupAFObj.AlternateSortValue.Mandatory;
            NewUdfSetupAlphanumericFormula.AlternateSortValue.OptionListId = udfSetupAFObj.AlternateSortValue.OptionListId;
            NewUdfSetupAlphanumericFormula.AlternateSortValue.ResourceId = udfSetupAFObj.AlternateSortValue.ResourceId;
            NewUdfSetupAlphanumericFormula.AlternateSortValue.Modifiable = udfSetupAFObj.AlternateSortValue.Modifiable;
            NewUdfSetupAlphanumericFormula.AlternateSortValue.FieldLabel = udfSetupAFObj.AlternateSortValue.FieldLabel;
            NewUdfSetupAlphanumericFormula.AlternateSortValue.FieldName = udfSetupAFObj.AlternateSortValue.FieldName;
            NewUdfSetupAlphanumericFormula.AlternateSortValue.Tag = udfSetupAFObj.AlternateSortValue.Tag;

            // CreationDate is the only date descriptor in the method. Besides the shared ten, it
            // copies NullPossible and three values, TimeValue, DateValue and Value. All three are
            // taken from the library object, not derived from one another here.
            NewUdfSetupAlphanumericFormula.CreationDate.NullPossible = udfSetupAFObj.CreationDate.NullPossible;
            NewUdfSetupAlphanumericFormula.CreationDate.TimeValue = udfSetupAFObj.CreationDate.TimeValue;
            NewUdfSetupAlphanumericFormula.CreationDate.DateValue = udfSetupAFObj.CreationDate.DateValue;
            NewUdfSetupAlphanumericFormula.CreationDate.Value = udfSetupAFObj.CreationDate.Value;
            // The three pattern strings are read from static members of Valraria.Data.MxDateTime,
            // not from udfSetupAFObj.CreationDate. They are the only values in the method not
            // taken from the fresh library object, so they are the same for every template this
            // method returns.
            NewUdfSetupAlphanumericFormula.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewUdfSetupAlphanumericFormula.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewUdfSetupAlphanumericFormula.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewUdfSetupAlphanumericFormula.CreationDate.Key = udfSetupAFObj.CreationDate.Key;
            NewUdfSetupAlphanumericFormula.CreationDate.OptionListDefined = udfSetupAFObj.CreationDate.OptionListDefined;
            NewUdfSetupAlphanumericFormula.CreationDate.OptionListExclusive = udfSetupAFObj.CreationDate.OptionListExclusive;
            NewUdfSetupAlphanumericFormula.CreationDate.Mandatory = udfSetupAFObj.CreationDate.Mandatory;
            NewUdfSetupAlphanumericFormula.CreationDate.OptionListId = udfSetupAFObj.CreationDate.OptionListId;
            NewUdfSetupAlphanumericFormula.CreationDate.ResourceId = udfSetupAFObj.CreationDate.ResourceId;
            NewUdfSetupAlphanumericFormula.CreationDate.Modifiable = udfSetupAFObj.CreationDate.Modifiable;
            NewUdfSetupAlphanumericFormula.CreationDate.FieldLabel = udfSetupAFObj.CreationDate.FieldLabel;
            NewUdfSetupAlphanumericFormula.CreationDate.FieldName = udfSetupAFObj.CreationDate.FieldName;
            NewUdfSetupAlphanumericFormula.CreationDate.Tag = udfSetupAFObj.CreationDate.Tag;

            // Creator, RequestedBy, Owner and ReadAccess follow as four consecutive text blocks.
            // Each keeps its own MustBeUserOrGroupKey and MustBeUserKey values as the library set
            // them. The service adds no rule of its own about which of them must hold a user key.
            NewUdfSetupAlphanumericFormula.Creator.MustBeUserOrGroupKey = udfSetupAFObj.Creator.MustBeUserOrGroupKey;
            NewUdfSetupAlphanumericFormula.Creator.MustBeUserKey = udfSetupAFObj.Creator.MustBeUserKey;
            NewUdfSetupAlphanumericFormula.Creator.MaximumCharacters = udfSetupAFObj.Creator.MaximumCharacters;
            NewUdfSetupAlphanumericFormula.Creator.MinimumCharacters = udfSetupAFObj.Creator.MinimumCharacters;
            NewUdfSetupAlphanumericFormula.Creator.Value = udfSetupAFObj.Creator.Value;
            NewUdfSetupAlphanumericFormula.Creator.Key = udfSetupAFObj.Creator.Key;
            NewUdfSetupAlphanumericFormula.Creator.OptionListDefined = udfSetupAFObj.Creator.OptionListDefined;
            NewUdfSetupAlphanumericFormula.Creator.OptionListExclusive = udfSetupAFObj.Creator.OptionListExclusive;
            NewUdfSetupAlphanumericFormula.Creator.Mandatory = udfSetupAFObj.Creator.Mandatory;
            NewUdfSetupAlphanumericFormula.Creator.OptionListId = udfSetupAFObj.Creator.OptionListId;
            NewUdfSetupAlphanumericFormula.Creator.ResourceId = udfSetupAFObj.Creator.ResourceId;
            NewUdfSetupAlphanumericFormula.Creator.Modifiable = udfSetupAFObj.Creator.Modifiable;
            NewUdfSetupAlphanumericFormula.Creator.FieldLabel = udfSetupAFObj.Creator.FieldLabel;
            NewUdfSetupAlphanumericFormula.Creator.FieldName = udfSetupAFObj.Creator.FieldName;
            NewUdfSetupAlphanumericFormula.Creator.Tag = udfSetupAFObj.Creator.Tag;

            // RequestedBy is copied separately from Creator, and neither is filled from the other,
            // even though both are text descriptors of the same shape.
            NewUdfSetupAlphanumericFormula.RequestedBy.MustBeUserOrGroupKey = udfSetupAFObj.RequestedBy.MustBeUserOrGroupKey;
            NewUdfSetupAlphanumericFormula.RequestedBy.MustBeUserKey = udfSetupAFObj.RequestedBy.MustBeUserKey;
            NewUdfSetupAlphanumericFormula.RequestedBy.MaximumCharacters = udfSetupAFObj.RequestedBy.MaximumCharacters;
            NewUdfSetupAlphanumericFormula.RequestedBy.MinimumCharacters = udfSetupAFObj.RequestedBy.MinimumCharacters;
            NewUdfSetupAlphanumericFormula.RequestedBy.Value = udfSetupAFObj.RequestedBy.Value;
            NewUdfSetupAlphanumericFormula.RequestedBy.Key = udfSetupAFObj.RequestedBy.Key;
            NewUdfSetupAlphanumericFormula.RequestedBy.OptionListDefined = udfSetupAFObj.RequestedBy.OptionListDefined;
            NewUdfSetupAlphanumericFormula.RequestedBy.OptionListExclusive = udfSetupAFObj.RequestedBy.OptionListExclusive;
            NewUdfSetupAlphanumericFormula.RequestedBy.Mandatory = udfSetupAFObj.RequestedBy.Mandatory;
            NewUdfSetupAlphanumericFormula.RequestedBy.OptionListId = udfSetupAFObj.RequestedBy.OptionListId;
            NewUdfSetupAlphanumericFormula.RequestedBy.ResourceId = udfSetupAFObj.RequestedBy.ResourceId;
            NewUdfSetupAlphanumericFormula.RequestedBy.Modifiable = udfSetupAFObj.RequestedBy.Modifiable;
            NewUdfSetupAlphanumericFormula.RequestedBy.FieldLabel = udfSetupAFObj.RequestedBy.FieldLabel;
            NewUdfSetupAlphanumericFormula.RequestedBy.FieldName = udfSetupAFObj.RequestedBy.FieldName;
            NewUdfSetupAlphanumericFormula.RequestedBy.Tag = udfSetupAFObj.RequestedBy.Tag;

            // Owner's Value is the library's default for a new object. The calling user is not put
            // in its place, because this method reads no request context.
            NewUdfSetupAlphanumericFormula.Owner.MustBeUserOrGroupKey = udfSetupAFObj.Owner.MustBeUserOrGroupKey;
            NewUdfSetupAlphanumericFormula.Owner.MustBeUserKey = udfSetupAFObj.Owner.MustBeUserKey;
            NewUdfSetupAlphanumericFormula.Owner.MaximumCharacters = udfSetupAFObj.Owner.MaximumCharacters;
            NewUdfSetupAlphanumericFormula.Owner.MinimumCharacters = udfSetupAFObj.Owner.MinimumCharacters;
            NewUdfSetupAlphanumericFormula.Owner.Value = udfSetupAFObj.Owner.Value;
            NewUdfSetupAlphanumericFormula.Owner.Key = udfSetupAFObj.Owner.Key;
            NewUdfSetupAlphanumericFormula.Owner.OptionListDefined = udfSetupAFObj.Owner.OptionListDefined;
            NewUdfSetupAlphanumericFormula.Owner.OptionListExclusive = udfSetupAFObj.Owner.OptionListExclusive;
            NewUdfSetupAlphanumericFormula.Owner.Mandatory = udfSetupAFObj.Owner.Mandatory;
            NewUdfSetupAlphanumericFormula.Owner.OptionListId = udfSetupAFObj.Owner.OptionListId;
            NewUdfSetupAlphanumericFormula.Owner.ResourceId = udfSetupAFObj.Owner.ResourceId;
            NewUdfSetupAlphanumericFormula.Owner.Modifiable = udfSetupAFObj.Owner.Modifiable;
            NewUdfSetupAlphanumericFormula.Owner.FieldLabel = udfSetupAFObj.Owner.FieldLabel;
            NewUdfSetupAlphanumericFormula.Owner.FieldName = udfSetupAFObj.Owner.FieldName;
            NewUdfSetupAlphanumericFormula.Owner.Tag = udfSetupAFObj.Owner.Tag;

            NewUdfSetupAlphanumericFormula.ReadAccess.MustBeUserOrGroupKey = udfSetupAFObj.ReadAccess.MustBeUserOrGroupKey;
            NewUdfSetupAlphanumericFormula.ReadAccess.MustBeUserKey = udfSetupAFObj.ReadAccess.MustBeUserKey;
            NewUdfSetupAlphanumericFormula.ReadAccess.MaximumCharacters = udfSetupAFObj.ReadAccess.MaximumCharacters;
            NewUdfSetupAlphanumericFormula.ReadAccess.MinimumCharacters = udfSetupAFObj.ReadAccess.MinimumCharacters;
            NewUdfSetupAlphanumericFormula.ReadAccess.Value = udfSetupAFObj.ReadAccess.Value;
            NewUdfSetupAlphanumericFormula.ReadAccess.Key = udfSetupAFObj.ReadAccess.Key;
            NewUdfSetupAlphanumericFormula.ReadAccess.OptionListDefined = udfSetupAFObj.ReadAccess.OptionListDefined;
            NewUdfSetupAlphanumericFormula.ReadAccess.OptionListExclusive = udfSetupAFObj.ReadAccess.OptionListExclusive;
            NewUdfSetupAlphanumericFormula.ReadAccess.Mandatory = udfSetupAFObj.ReadAccess.Mandatory;
            NewUdfSetupAlphanumericFormula.ReadAccess.OptionListId = udfSetupAFObj.ReadAccess.OptionListId;
            NewUdfSetupAlphanumericFormula.ReadAccess.ResourceId = udfSetupAFObj.ReadAccess.ResourceId;
            NewUdfSetupAlphanumericFormula.ReadAccess.Modifiable = udfSetupAFObj.ReadAccess.Modifiable;
            NewUdfSetupAlphanumericFormula.ReadAccess.FieldLabel = udfSetupAFObj.ReadAccess.FieldLabel;
            NewUdfSetupAlphanumericFormula.ReadAccess.FieldName = udfSetupAFObj.ReadAccess.FieldName;
            NewUdfSetupAlphanumericFormula.ReadAccess.Tag = udfSetupAFObj.ReadAccess.Tag;

            // This Mandatory is a descriptor of the setup object, set through its Value. The
            // Mandatory.Mandatory line after Key is the shared per-descriptor flag that every
            // block copies, so the two are separate values.
            NewUdfSetupAlphanumericFormula.Mandatory.Value = udfSetupAFObj.Mandatory.Value;
            NewUdfSetupAlphanumericFormula.Mandatory.Key = udfSetupAFObj.Mandatory.Key;
            NewUdfSetupAlphanumericFormula.Mandatory.OptionListDefined = udfSetupAFObj.Mandatory.OptionListDefined;
            NewUdfSetupAlphanumericFormula.Mandatory.OptionListExclusive = udfSetupAFObj.Mandatory.OptionListExclusive;
            NewUdfSetupAlphanumericFormula.Mandatory.Mandatory = udfSetupAFObj.Mandatory.Mandatory;
            NewUdfSetupAlphanumericFormula.Mandatory.OptionListId = udfSetupAFObj.Mandatory.OptionListId;
            NewUdfSetupAlphanumericFormula.Mandatory.ResourceId = udfSetupAFObj.Mandatory.ResourceId;
            NewUdfSetupAlphanumericFormula.Mandatory.Modifiable = udfSetupAFObj.Mandatory.Modifiable;
            NewUdfSetupAlphanumericFormula.Mandatory.FieldLabel = udfSetupAFObj.Mandatory.FieldLabel;
            NewUdfSetupAlphanumericFormula.Mandatory.FieldName = udfSetupAFObj.Mandatory.FieldName;
            NewUdfSetupAlphanumericFormula.Mandatory.Tag = udfSetupAFObj.Mandatory.Tag;

            // Inactive is a simple Value descriptor like Encrypted. Its default Value is the
            // library's, and the service does not override it.
            NewUdfSetupAlphanumericFormula.Inactive.Value = udfSetupAFObj.Inactive.Value;
            NewUdfSetupAlphanumericFormula.Inactive.Key = udfSetupAFObj.Inactive.Key;
            NewUdfSetupAlphanumericFormula.Inactive.OptionListDefined = udfSetupAFObj.Inactive.OptionListDefined;
            NewUdfSetupAlphanumericFormula.Inactive.OptionListExclusive = udfSetupAFObj.Inactive.OptionListExclusive;
            NewUdfSetupAlphanumericFormula.Inactive.Mandatory = udfSetupAFObj.Inactive.Mandatory;
            NewUdfSetupAlphanumericFormula.Inactive.OptionListId = udfSetupAFObj.Inactive.OptionListId;
            NewUdfSetupAlphanumericFormula.Inactive.ResourceId = udfSetupAFObj.Inactive.ResourceId;
            NewUdfSetupAlphanumericFormula.Inactive.Modifiable = udfSetupAFObj.Inactive.Modifiable;
            NewUdfSetupAlphanumericFormula.Inactive.FieldLabel = udfSetupAFObj.Inactive.FieldLabel;
            NewUdfSetupAlphanumericFormula.Inactive.FieldName = udfSetupAFObj.Inactive.FieldName;
            NewUdfSetupAlphanumericFormula.Inactive.Tag = udfSetupAFObj.Inactive.Tag;

            // ParentFolder is the last text block. After it, only simple Value descriptors and
            // direct properties remain.
            NewUdfSetupAlphanumericFormula.ParentFolder.MustBeUserOrGroupKey = udfSetupAFObj.ParentFolder.MustBeUserOrGroupKey;
            NewUdfSetupAlphanumericFormula.ParentFolder.MustBeUserKey = udfSetupAFObj.ParentFolder.MustBeUserKey;
            NewUdfSetupAlphanumericFormula.ParentFolder.MaximumCharacters = udfSetupAFObj.ParentFolder.MaximumCharacters;
            NewUdfSetupAlphanumericFormula.ParentFolder.MinimumCharacters = udfSetupAFObj.ParentFolder.MinimumCharacters;
            NewUdfSetupAlphanumericFormula.ParentFolder.Value = udfSetupAFObj.ParentFolder.Value;
            NewUdfSetupAlphanumericFormula.ParentFolder.Key = udfSetupAFObj.ParentFolder.Key;
            NewUdfSetupAlphanumericFormula.ParentFolder.OptionListDefined = udfSetupAFObj.ParentFolder.OptionListDefined;
            NewUdfSetupAlphanumericFormula.ParentFolder.OptionListExclusive = udfSetupAFObj.ParentFolder.OptionListExclusive;
            NewUdfSetupAlphanumericFormula.ParentFolder.Mandatory = udfSetupAFObj.ParentFolder.Mandatory;
            NewUdfSetupAlphanumericFormula.ParentFolder.OptionListId = udfSetupAFObj.ParentFolder.OptionListId;
            NewUdfSetupAlphanumericFormula.ParentFolder.ResourceId = udfSetupAFObj.ParentFolder.ResourceId;
            NewUdfSetupAlphanumericFormula.ParentFolder.Modifiable = udfSetupAFObj.ParentFolder.Modifiable;
            NewUdfSetupAlphanumericFormula.ParentFolder.FieldLabel = udfSetupAFObj.ParentFolder.FieldLabel;
            NewUdfSetupAlphanumericFormula.ParentFolder.FieldName = udfSetupAFObj.ParentFolder.FieldName;
            NewUdfSetupAlphanumericFormula.ParentFolder.Tag = udfSetupAFObj.ParentFolder.Tag;

            // Company, Individual and Contact are three eleven-assignment blocks in a row. The
            // direct ToCompany, ToIndividual and ToContact properties copied at the end are
            // separate members of the setup object and are not derived from these descriptors
            // here.
            NewUdfSetupAlphanumericFormula.Company.Value = udfSetupAFObj.Company.Value;
            NewUdfSetupAlphanumericFormula.Company.Key = udfSetupAFObj.Company.Key;
            NewUdfSetupAlphanumericFormula.Company.OptionListDefined = udfSetupAFObj.Company.OptionListDefined;
            NewUdfSetupAlphanumericFormula.Company.OptionListExclusive = udfSetupAFObj.Company.OptionListExclusive;
            NewUdfSetupAlphanumericFormula.Company.Mandatory = udfSetupAFObj.Company.Mandatory;
            NewUdfSetupAlphanumericFormula.Company.OptionListId = udfSetupAFObj.Company.OptionListId;
            NewUdfSetupAlphanumericFormula.Company.ResourceId = udfSetupAFObj.Company.ResourceId;
            NewUdfSetupAlphanumericFormula.Company.Modifiable = udfSetupAFObj.Company.Modifiable;
            NewUdfSetupAlphanumericFormula.Company.FieldLabel = udfSetupAFObj.Company.FieldLabel;
            NewUdfSetupAlphanumericFormula.Company.FieldName = udfSetupAFObj.Company.FieldName;
            NewUdfSetupAlphanumericFormula.Company.Tag = udfSetupAFObj.Company.Tag;

            NewUdfSetupAlphanumericFormula.Individual.Value = udfSetupAFObj.Individual.Value;
            NewUdfSetupAlphanumericFormula.Individual.Key = udfSetupAFObj.Individual.Key;
            NewUdfSetupAlphanumericFormula.Individual.OptionListDefined = udfSetupAFObj.Individual.OptionListDefined;
            NewUdfSetupAlphanumericFormula.Individual.OptionListExclusive = udfSetupAFObj.Individual.OptionListExclusive;
            NewUdfSetupAlphanumericFormula.Individual.Mandatory = udfSetupAFObj.Individual.Mandatory;
            NewUdfSetupAlphanumericFormula.Individual.OptionListId = udfSetupAFObj.Individual.OptionListId;
            NewUdfSetupAlphanumericFormula.Individual.ResourceId = udfSetupAFObj.Individual.ResourceId;
            NewUdfSetupAlphanumericFormula.Individual.Modifiable = udfSetupAFObj.Individual.Modifiable;
            NewUdfSetupAlphanumericFormula.Individual.FieldLabel = udfSetupAFObj.Individual.FieldLabel;
            NewUdfSetupAlphanumericFormula.Individual.FieldName = udfSetupAFObj.Individual.FieldName;
            NewUdfSetupAlphanumericFormula.Individual.Tag = udfSetupAFObj.Individual.Tag;

            NewUdfSetupAlphanumericFormula.Contact.Value = udfSetupAFObj.Contact.Value;
            NewUdfSetupAlphanumericFormula.Contact.Key = udfSetupAFObj.Contact.Key;
            NewUdfSetupAlphanumericFormula.Contact.OptionListDefined = udfSetupAFObj.Contact.OptionListDefined;
            NewUdfSetupAlphanumericFormula.Contact.OptionListExclusive = udfSetupAFObj.Contact.OptionListExclusive;
            NewUdfSetupAlphanumericFormula.Contact.Mandatory = udfSetupAFObj.Contact.Mandatory;
            NewUdfSetupAlphanumericFormula.Contact.OptionListId = udfSetupAFObj.Contact.OptionListId;
            NewUdfSetupAlphanumericFormula.Contact.ResourceId = udfSetupAFObj.Contact.ResourceId;
            NewUdfSetupAlphanumericFormula.Contact.Modifiable = udfSetupAFObj.Contact.Modifiable;
            NewUdfSetupAlphanumericFormula.Contact.FieldLabel = udfSetupAFObj.Contact.FieldLabel;
            NewUdfSetupAlphanumericFormula.Contact.FieldName = udfSetupAFObj.Contact.FieldName;
            NewUdfSetupAlphanumericFormula.Contact.Tag = udfSetupAFObj.Contact.Tag;

            // Everything from here to Key is a direct property of the setup object, not a nested
            // descriptor, so each takes one assignment. Any property of the service type that has
            // no line in this method keeps whatever its own constructor gave it. Adding a setting
            // to either type therefore also means adding a copy line here.
            NewUdfSetupAlphanumericFormula.ToContact = udfSetupAFObj.ToContact;
            NewUdfSetupAlphanumericFormula.ToIndividual = udfSetupAFObj.ToIndividual;
            NewUdfSetupAlphanumericFormula.ToCompany = udfSetupAFObj.ToCompany;
            // ForResult through ForAbEntry are each copied on their own. The service does not
            // combine them or require any of them to be set.
            NewUdfSetupAlphanumericFormula.ForResult = udfSetupAFObj.ForResult;
            NewUdfSetupAlphanumericFormula.ForUser = udfSetupAFObj.ForUser;
            NewUdfSetupAlphanumericFormula.ForCampaign = udfSetupAFObj.ForCampaign;
            NewUdfSetupAlphanumericFormula.ForCSCase = udfSetupAFObj.ForCSCase;
            NewUdfSetupAlphanumericFormula.ForOpportunity = udfSetupAFObj.ForOpportunity;
            NewUdfSetupAlphanumericFormula.ForAbEntry = udfSetupAFObj.ForAbEntry;
            NewUdfSetupAlphanumericFormula.Deletable = udfSetupAFObj.Deletable;
            NewUdfSetupAlphanumericFormula.OwnerAddressBook = udfSetupAFObj.OwnerAddressBook;
            // Key is copied last. It is the setup object's own key, distinct from the Key inside
            // each descriptor above. For a fresh library object it holds whatever the constructor
            // set, and nothing here looks one up or assigns one.
            NewUdfSetupAlphanumericFormula.Key = udfSetupAFObj.Key;
        }
        catch (MxException e)
        {
            // Reached only for an MxException. The template out parameter is not cleared here, so
            // what the client receives depends on where the throw happened.
            result = false;
            // A new ErrorMessage is built only in this branch, so errMsg is non-null exactly when
            // the method returns false.
            errMsg = new ErrorMessage();
            // Detail and Message come from the exception's ErrorDetail and ErrorMessage properties
            // rather than from Exception.Message. The client therefore receives the library's
            // error text split into two parts.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // Three outcomes reach the caller. With no exception, it gets true, a filled template and
        // a null errMsg. An MxException in the library constructor gives false, a null template
        // and a filled errMsg. An MxException while reading Owner.Value gives false, with every
        // block from MaximumCharacters through RequestedBy already copied.
        return result;
    }
}
