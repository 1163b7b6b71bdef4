/*
 * Builds a blank numeric user-defined field setup for a web service client. It creates a default
 * Valraria.Data.UdfSetupNumeric and copies its values and field metadata, member by member, into
 * the service's own UdfSetupNumeric type. The single web method takes no input. It returns the
 * template through an out parameter and reports success through its bool result, turning library
 * errors into an ErrorMessage out parameter. Control runs in one straight pass: create the library
 * object, create the service object, copy each member in a fixed block, then return. Both objects
 * are local to one request, so nothing is shared between calls.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Xml.Schema;

using Valraria.Data;

/// <summary>
/// This namespace becomes the XML namespace of the service's WSDL and SOAP messages, so changing it
/// breaks clients generated against the current value.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    #region UdfSetupNumeric

    /// <summary>
    /// The WebMethod attribute publishes this as a SOAP operation. The two out parameters appear in
    /// the response message beside the bool result, so renaming or reordering them changes the
    /// contract clients were built against.
    /// </summary>
    [WebMethod]
    public bool CreateNewUdfSetupNumeric(out UdfSetupNumeric NewUdfSetupNumeric, out ErrorMessage errMsg) {
        // This starts true and only the catch block below clears it, so any path that leaves the
        // try normally reports success.
        bool success = true;
        // Out parameters must be assigned on every path before the method returns, so both start
        // as null here. That covers a failure thrown before the template is created.
        NewUdfSetupNumeric = null;
        // On success errMsg stays null, so a true result together with a null ErrorMessage is the
        // normal outcome a client sees.
        errMsg = null;
        // Only Valraria.Data.MxException is caught here. Any other exception leaves the method
        // unhandled, and the web service framework answers with a SOAP fault instead of a normal
        // response, so the out values never reach the client.
        try {
            // This library object is the only source of defaults. Its construction is the only
            // input, so every call yields the same template apart from whatever the library itself
            // varies. The full qualification tells it apart from the service type of the same name
            // created on the next line.
            Valraria.Data.UdfSetupNumeric mxUdfSetupNumeric = new Valraria.Data.UdfSetupNumeric();
            // From here on a failure leaves this object assigned but partly copied. The returned
            // flag is the only reliable signal of a complete template.
            NewUdfSetupNumeric = new UdfSetupNumeric();

            #region Set values on the client

            // DecimalPlaces gets its value together with its own minimum and maximum. This lets a
            // client check a chosen precision before sending the setup back.
            NewUdfSetupNumeric.DecimalPlaces.Value = mxUdfSetupNumeric.DecimalPlaces.Value;
            // The range is copied exactly as the library object holds it, and nothing here
            // compares Value against MinimumValue or MaximumValue. A client that checks precision
            // gets the library's bounds, whatever they are.
            NewUdfSetupNumeric.DecimalPlaces.MaximumValue = mxUdfSetupNumeric.DecimalPlaces.MaximumValue;
            NewUdfSetupNumeric.DecimalPlaces.MinimumValue = mxUdfSetupNumeric.DecimalPlaces.MinimumValue;
            // From Key onward each member block copies the same common tail: Key, the option list
            // settings, Mandatory, ResourceId, Modifiable, FieldLabel, FieldName and Tag. A
            // property left out of a block keeps whatever value the service type's own constructor
            // gives it.
            NewUdfSetupNumeric.DecimalPlaces.Key = mxUdfSetupNumeric.DecimalPlaces.Key;
            // OptionListDefined and OptionListExclusive are copied alongside OptionListId two
            // lines below. A client therefore receives the list flags and the list identifier
            // together for each member.
            NewUdfSetupNumeric.DecimalPlaces.OptionListDefined = mxUdfSetupNumeric.DecimalPlaces.OptionListDefined;
            NewUdfSetupNumeric.DecimalPlaces.OptionListExclusive = mxUdfSetupNumeric.DecimalPlaces.OptionListExclusive;
            // This is the per-member Mandatory flag of DecimalPlaces. It is a different property
            // from the setup's own Mandatory member, which is copied further down.
            NewUdfSetupNumeric.DecimalPlaces.Mandatory = mxUdfSetupNumeric.DecimalPlaces.Mandatory;
            NewUdfSetupNumeric.DecimalPlaces.OptionListId = mxUdfSetupNumeric.DecimalPlaces.OptionListId;
            NewUdfSetupNumeric.DecimalPlaces.ResourceId = mxUdfSetupNumeric.DecimalPlaces.ResourceId;
            // Modifiable is passed through as the library object reports it for a new setup. A
            // client that honours it can tell which members of the template it may edit.
            NewUdfSetupNumeric.DecimalPlaces.Modifiable = mxUdfSetupNumeric.DecimalPlaces.Modifiable;
            // FieldLabel and FieldName are copied as two separate strings; neither is derived from
            // the other in this method.
            NewUdfSetupNumeric.DecimalPlaces.FieldLabel = mxUdfSetupNumeric.DecimalPlaces.FieldLabel;
            NewUdfSetupNumeric.DecimalPlaces.FieldName = mxUdfSetupNumeric.DecimalPlaces.FieldName;
            // Tag closes the DecimalPlaces block and is assigned as is, whatever value the library
            // object stores in it.
            NewUdfSetupNumeric.DecimalPlaces.Tag = mxUdfSetupNumeric.DecimalPlaces.Tag;
            // Text-like members carry length limits and user or group key rules. These are copied
            // so the client can enforce the same input rules the library would.
            NewUdfSetupNumeric.Name.MustBeUserOrGroupKey = mxUdfSetupNumeric.Name.MustBeUserOrGroupKey;
            // Both key-rule flags are copied as independent values, so a client receives
            // MustBeUserKey and MustBeUserOrGroupKey for Name even when only one of them is set.
            NewUdfSetupNumeric.Name.MustBeUserKey = mxUdfSetupNumeric.Name.MustBeUserKey;
            // The character limits reach the client unchanged. For example, if the library object
            // held 1 and 50, a client applying them would reject an empty Name and one of 51
            // characters, matching the library object's bounds.
            NewUdfSetupNumeric.Name.MaximumCharacters = mxUdfSetupNumeric.Name.MaximumCharacters;
            NewUdfSetupNumeric.Name.MinimumCharacters = mxUdfSetupNumeric.Name.MinimumCharacters;
            // Name.Value carries the library object's starting name. A client that sends the
            // template back without editing it submits that same value.
            NewUdfSetupNumeric.Name.Value = mxUdfSetupNumeric.Name.Value;
            NewUdfSetupNumeric.Name.Key = mxUdfSetupNumeric.Name.Key;
            NewUdfSetupNumeric.Name.OptionListDefined = mxUdfSetupNumeric.Name.OptionListDefined;
            NewUdfSetupNumeric.Name.OptionListExclusive = mxUdfSetupNumeric.Name.OptionListExclusive;
            NewUdfSetupNumeric.Name.Mandatory = mxUdfSetupNumeric.Name.Mandatory;
            NewUdfSetupNumeric.Name.OptionListId = mxUdfSetupNumeric.Name.OptionListId;
            NewUdfSetupNumeric.Name.ResourceId = mxUdfSetupNumeric.Name.ResourceId;
            NewUdfSetupNumeric.Name.Modifiable = mxUdfSetupNumeric.Name.Modifiable;
            NewUdfSetupNumeric.Name.FieldLabel = mxUdfSetupNumeric.Name.FieldLabel;
            NewUdfSetupNumeric.Name.FieldName = mxUdfSetupNumeric.Name.FieldName;
            NewUdfSetupNumeric.Name.Tag = mxUdfSetupNumeric.Name.Tag;
            // AlternateSortValue uses the same text-member block as Name, property for property. A
            // change to one block usually belongs in the other as well.
            NewUdfSetupNumeric.AlternateSortValue.MustBeUserOrGroupKey = mxUdfSetupNumeric.AlternateSortValue.MustBeUserOrGroupKey;
            NewUdfSetupNumeric.AlternateSortValue.MustBeUserKey = mxUdfSetupNumeric.AlternateSortValue.MustBeUserKey;
            NewUdfSetupNumeric.AlternateSortValue.MaximumCharacters = mxUdfSetupNumeric.AlternateSortValue.MaximumCharacters;
            NewUdfSetupNumeric.AlternateSortValue.MinimumCharacters = mxUdfSetupNumeric.AlternateSortValue.MinimumCharacters;
            // Value is copied in the middle of the block. Each line is an independent assignment
            // from the matching library property, so none depends on an earlier one.
            NewUdfSetupNumeric.AlternateSortValue.Value = mxUdfSetupNumeric.AlternateSortValue.Value;
            NewUdfSetupNumeric.AlternateSortValue.Key = mxUdfSetupNumeric.AlternateSortValue.Key;
            NewUdfSetupNumeric.AlternateSortValue.OptionListDefined = mxUdfSetupNumeric.AlternateSortValue.OptionListDefined;
            NewUdfSetupNumeric.AlternateSortValue.OptionListExclusive = mxUdfSetupNumeric.AlternateSortValue.OptionListExclusive;
            NewUdfSetupNumeric.AlternateSortValue.Mandatory = mxUdfSetupNumeric.AlternateSortValue.Mandatory;
            NewUdfSetupNumeric.AlternateSortValue.OptionListId = mxUdfSetupNumeric.AlternateSortValue.OptionListId;
            NewUdfSetupNumeric.AlternateSortValue.ResourceId = mxUdfSetupNumeric.AlternateSortValue.ResourceId;
            NewUdfSetupNumeric.AlternateSortValue.Modifiable = mxUdfSetupNumeric.AlternateSortValue.Modifiable;
            NewUdfSetupNumeric.AlternateSortValue.FieldLabel = mxUdfSetupNumeric.AlternateSortValue.FieldLabel;
            NewUdfSetupNumeric.AlternateSortValue.FieldName = mxUdfSetupNumeric.AlternateSortValue.FieldName;
            // Tag ends the AlternateSortValue block, in the same position as in every other member
            // block.
            NewUdfSetupNumeric.AlternateSortValue.Tag = mxUdfSetupNumeric.AlternateSortValue.Tag;
            // Date members carry both split date and time values and the combined value. All three
            // are copied as they stand, so they stay consistent only if the library's values are.
            NewUdfSetupNumeric.CreationDate.NullPossible = mxUdfSetupNumeric.CreationDate.NullPossible;
            // NullPossible is copied first, before any date value, so the service object carries
            // the library's setting for whether CreationDate may be empty.
            NewUdfSetupNumeric.CreationDate.TimeValue = mxUdfSetupNumeric.CreationDate.TimeValue;
            NewUdfSetupNumeric.CreationDate.DateValue = mxUdfSetupNumeric.CreationDate.DateValue;
            // The combined Value is assigned after TimeValue and DateValue, so the last date
            // assignment on the service object is the combined one.
            NewUdfSetupNumeric.CreationDate.Value = mxUdfSetupNumeric.CreationDate.Value;
            // The three format patterns are read from static members of MxDateTime rather than
            // from this instance. They are therefore the same for every date field the service
            // returns.
            NewUdfSetupNumeric.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewUdfSetupNumeric.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewUdfSetupNumeric.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // From Key on, CreationDate gets the same common metadata tail as the numeric and text
            // members. Only its date values and patterns differ.
            NewUdfSetupNumeric.CreationDate.Key = mxUdfSetupNumeric.CreationDate.Key;
            NewUdfSetupNumeric.CreationDate.OptionListDefined = mxUdfSetupNumeric.CreationDate.OptionListDefined;
            NewUdfSetupNumeric.CreationDate.OptionListExclusive = mxUdfSetupNumeric.CreationDate.OptionListExclusive;
            NewUdfSetupNumeric.CreationDate.Mandatory = mxUdfSetupNumeric.CreationDate.Mandatory;
            NewUdfSetupNumeric.CreationDate.OptionListId = mxUdfSetupNumeric.CreationDate.OptionListId;
            NewUdfSetupNumeric.CreationDate.ResourceId = mxUdfSetupNumeric.CreationDate.ResourceId;
            NewUdfSetupNumeric.CreationDate.Modifiable = mxUdfSetupNumeric.CreationDate.Modifiable;
            NewUdfSetupNumeric.CreationDate.FieldLabel = mxUdfSetupNumeric.CreationDate.FieldLabel;
            NewUdfSetupNumeric.CreationDate.FieldName = mxUdfSetupNumeric.CreationDate.FieldName;
            NewUdfSetupNumeric.CreationDate.Tag = mxUdfSetupNumeric.CreationDate.Tag;
            // Creator begins a run of members that use the full text-member block, with key rules
            // and character limits. RequestedBy, Owner and ReadAccess follow it and copy the same
            // fifteen properties.
            NewUdfSetupNumeric.Creator.MustBeUserOrGroupKey = mxUdfSetupNumeric.Creator.MustBeUserOrGroupKey;
            NewUdfSetupNumeric.Creator.MustBeUserKey = mxUdfSetupNumeric.Creator.MustBeUserKey;
            NewUdfSetupNumeric.Creator.MaximumCharacters = mxUdfSetupNumeric.Creator.MaximumCharacters;
            NewUdfSetupNumeric.Creator.MinimumCharacters = mxUdfSetupNumeric.Creator.MinimumCharacters;
            NewUdfSetupNumeric.Creator.Value = mxUdfSetupNumeric.Creator.Value;
            NewUdfSetupNumeric.Creator.Key = mxUdfSetupNumeric.Creator.Key;
            NewUdfSetupNumeric.Creator.OptionListDefined = mxUdfSetupNumeric.Creator.OptionListDefined;
            NewUdfSetupNumeric.Creator.OptionListExclusive = mxUdfSetupNumeric.Creator.OptionListExclusive;
            NewUdfSetupNumeric.Creator.Mandatory = mxUdfSetupNumeric.Creator.Mandatory;
            NewUdfSetupNumeric.Creator.OptionListId = mxUdfSetupNumeric.Creator.OptionListId;
            NewUdfSetupNumeric.Creator.ResourceId = mxUdfSetupNumeric.Creator.ResourceId;
            NewUdfSetupNumeric.Creator.Modifiable = mxUdfSetupNumeric.Creator.Modifiable;
            NewUdfSetupNumeric.Creator.FieldLabel = mxUdfSetupNumeric.Creator.FieldLabel;
            NewUdfSetupNumeric.Creator.FieldName = mxUdfSetupNumeric.Creator.FieldName;
            NewUdfSetupNumeric.Creator.Tag = mxUdfSetupNumeric.Creator.Tag;
            // RequestedBy repeats the Creator block line for line, reading only from the library's
            // RequestedBy member.
            NewUdfSetupNumeric.RequestedBy.MustBeUserOrGroupKey = mxUdfSetupNumeric.RequestedBy.MustBeUserOrGroupKey;
            NewUdfSetupNumeric.RequestedBy.MustBeUserKey = mxUdfSetupNumeric.RequestedBy.MustBeUserKey;
            NewUdfSetupNumeric.RequestedBy.MaximumCharacters = mxUdfSetupNumeric.RequestedBy.MaximumCharacters;
            NewUdfSetupNumeric.RequestedBy.MinimumCharacters = mxUdfSetupNumeric.RequestedBy.MinimumCharacters;
            NewUdfSetupNumeric.RequestedBy.Value = mxUdfSetupNumeric.RequestedBy.Value;
            NewUdfSetupNumeric.RequestedBy.Key = mxUdfSetupNumeric.RequestedBy.Key;
            NewUdfSetupNumeric.RequestedBy.OptionListDefined = mxUdfSetupNumeric.RequestedBy.OptionListDefined;
            NewUdfSetupNumeric.RequestedBy.OptionListExclusive = mxUdfSetupNumeric.RequestedBy.OptionListExclusive;
            NewUdfSetupNumeric.RequestedBy.Mandatory = mxUdfSetupNumeric.RequestedBy.Mandatory;
            NewUdfSetupNumeric.RequestedBy.OptionListId = mxUdfSetupNumeric.RequestedBy.OptionListId;
            NewUdfSetupNumeric.RequestedBy.ResourceId = mxUdfSetupNumeric.RequestedBy.ResourceId;
            NewUdfSetupNumeric.RequestedBy.Modifiable = mxUdfSetupNumeric.RequestedBy.Modifiable;
            NewUdfSetupNumeric.RequestedBy.FieldLabel = mxUdfSetupNumeric.RequestedBy.FieldLabel;
            NewUdfSetupNumeric.RequestedBy.FieldName = mxUdfSetupNumeric.RequestedBy.FieldName;
            NewUdfSetupNumeric.RequestedBy.Tag = mxUdfSetupNumeric.RequestedBy.Tag;
            // Owner.Value is whatever the library object holds at construction, and the client
            // receives it without any change made here.
            NewUdfSetupNumeric.Owner.MustBeUserOrGroupKey = mxUdfSetupNumeric.Owner.MustBeUserOrGroupKey;
            NewUdfSetupNumeric.Owner.MustBeUserKey = mxUdfSetupNumeric.Owner.MustBeUserKey;
            NewUdfSetupNumeric.Owner.MaximumCharacters = mxUdfSetupNumeric.Owner.MaximumCharacters;
            NewUdfSetupNumeric.Owner.MinimumCharacters = mxUdfSetupNumeric.Owner.MinimumCharacters;
            NewUdfSetupNumeric.Owner.Value = mxUdfSetupNumeric.Owner.Value;
            NewUdfSetupNumeric.Owner.Key = mxUdfSetupNumeric.Owner.Key;
            NewUdfSetupNumeric.Owner.OptionListDefined = mxUdfSetupNumeric.Owner.OptionListDefined;
            NewUdfSetupNumeric.Owner.OptionListExclusive = mxUdfSetupNumeric.Owner.OptionListExclusive;
            NewUdfSetupNumeric.Owner.Mandatory = mxUdfSetupNumeric.Owner.Mandatory;
            NewUdfSetupNumeric.Owner.OptionListId = mxUdfSetupNumeric.Owner.OptionListId;
            NewUdfSetupNumeric.Owner.ResourceId = mxUdfSetupNumeric.Owner.ResourceId;
            NewUdfSetupNumeric.Owner.Modifiable = mxUdfSetupNumeric.Owner.Modifiable;
            NewUdfSetupNumeric.Owner.FieldLabel = mxUdfSetupNumeric.Owner.FieldLabel;
            NewUdfSetupNumeric.Owner.FieldName = mxUdfSetupNumeric.Owner.FieldName;
            NewUdfSetupNumeric.Owner.Tag = mxUdfSetupNumeric.Owner.Tag;
            // ReadAccess gets the user or group key flags like the person members, so any key rule
            // the library places on it also reaches the client.
            NewUdfSetupNumeric.ReadAccess.MustBeUserOrGroupKey = mxUdfSetupNumeric.ReadAccess.MustBeUserOrGroupKey;
            NewUdfSetupNumeric.ReadAccess.MustBeUserKey = mxUdfSetupNumeric.ReadAccess.MustBeUserKey;
            NewUdfSetupNumeric.ReadAccess.MaximumCharacters = mxUdfSetupNumeric.ReadAccess.MaximumCharacters;
            NewUdfSetupNumeric.ReadAccess.MinimumCharacters = mxUdfSetupNumeric.ReadAccess.MinimumCharacters;
            NewUdfSetupNumeric.ReadAccess.Value = mxUdfSetupNumeric.ReadAccess.Value;
            NewUdfSetupNumeric.ReadAccess.Key = mxUdfSetupNumeric.ReadAccess.Key;
            NewUdfSetupNumeric.ReadAccess.OptionListDefined = mxUdfSetupNumeric.ReadAccess.OptionListDefined;
            NewUdfSetupNumeric.ReadAccess.OptionListExclusive = mxUdfSetupNumeric.ReadAccess.OptionListExclusive;
            NewUdfSetupNumeric.ReadAccess.Mandatory = mxUdfSetupNumeric.ReadAccess.Mandatory;
            NewUdfSetupNumeric.ReadAccess.OptionListId = mxUdfSetupNumeric.ReadAccess.OptionListId;
            NewUdfSetupNumeric.ReadAccess.ResourceId = mxUdfSetupNumeric.ReadAccess.ResourceId;
            NewUdfSetupNumeric.ReadAccess.Modifiable = mxUdfSetupNumeric.ReadAccess.Modifiable;
            NewUdfSetupNumeric.ReadAccess.FieldLabel = mxUdfSetupNumeric.ReadAccess.FieldLabel;
            NewUdfSetupNumeric.ReadAccess.FieldName = mxUdfSetupNumeric.ReadAccess.FieldName;
            NewUdfSetupNumeric.ReadAccess.Tag = mxUdfSetupNumeric.ReadAccess.Tag;
            // Mandatory, Inactive, Company, Individual and Contact expose only the common member
            // metadata. They have no character limits or key rules to copy.
            NewUdfSetupNumeric.Mandatory.Value = mxUdfSetupNumeric.Mandatory.Value;
            // The Mandatory member's Value is copied first, then its Key and the rest of the
            // common tail, just as for the other plain members.
            NewUdfSetupNumeric.Mandatory.Key = mxUdfSetupNumeric.Mandatory.Key;
            NewUdfSetupNumeric.Mandatory.OptionListDefined = mxUdfSetupNumeric.Mandatory.OptionListDefined;
            NewUdfSetupNumeric.Mandatory.OptionListExclusive = mxUdfSetupNumeric.Mandatory.OptionListExclusive;
            // Mandatory.Mandatory is the per-member flag of the Mandatory member itself. It is
            // separate from the Value copied three lines above.
            NewUdfSetupNumeric.Mandatory.Mandatory = mxUdfSetupNumeric.Mandatory.Mandatory;
            NewUdfSetupNumeric.Mandatory.OptionListId = mxUdfSetupNumeric.Mandatory.OptionListId;
            NewUdfSetupNumeric.Mandatory.ResourceId = mxUdfSetupNumeric.Mandatory.ResourceId;
            NewUdfSetupNumeric.Mandatory.Modifiable = mxUdfSetupNumeric.Mandatory.Modifiable;
            NewUdfSetupNumeric.Mandatory.FieldLabel = mxUdfSetupNumeric.Mandatory.FieldLabel;
            NewUdfSetupNumeric.Mandatory.FieldName = mxUdfSetupNumeric.Mandatory.FieldName;
            NewUdfSetupNumeric.Mandatory.Tag = mxUdfSetupNumeric.Mandatory.Tag;
            // Inactive.Value is the library object's starting state for a new setup and passes
            // through unchanged.
            NewUdfSetupNumeric.Inactive.Value = mxUdfSetupNumeric.Inactive.Value;
            NewUdfSetupNumeric.Inactive.Key = mxUdfSetupNumeric.Inactive.Key;
            NewUdfSetupNumeric.Inactive.OptionListDefined = mxUdfSetupNumeric.Inactive.OptionListDefined;
            NewUdfSetupNumeric.Inactive.OptionListExclusive = mxUdfSetupNumeric.Inactive.OptionListExclusive;
            NewUdfSetupNumeric.Inactive.Mandatory = mxUdfSetupNumeric.Inactive.Mandatory;
            NewUdfSetupNumeric.Inactive.OptionListId = mxUdfSetupNumeric.Inactive.OptionListId;
            NewUdfSetupNumeric.Inactive.ResourceId = mxUdfSetupNumeric.Inactive.ResourceId;
            NewUdfSetupNumeric.Inactive.Modifiable = mxUdfSetupNumeric.Inactive.Modifiable;
            NewUdfSetupNumeric.Inactive.FieldLabel = mxUdfSetupNumeric.Inactive.FieldLabel;
            NewUdfSetupNumeric.Inactive.FieldName = mxUdfSetupNumeric.Inactive.FieldName;
            NewUdfSetupNumeric.Inactive.Tag = mxUdfSetupNumeric.Inactive.Tag;
            // ParentFolder gets the full text-member block with key rules and character limits,
            // even though it sits among the plain members in this sequence.
            NewUdfSetupNumeric.ParentFolder.MustBeUserOrGroupKey = mxUdfSetupNumeric.ParentFolder.MustBeUserOrGroupKey;
            NewUdfSetupNumeric.ParentFolder.MustBeUserKey = mxUdfSetupNumeric.ParentFolder.MustBeUserKey;
            NewUdfSetupNumeric.ParentFolder.MaximumCharacters = mxUdfSetupNumeric.ParentFolder.MaximumCharacters;
            NewUdfSetupNumeric.ParentFolder.MinimumCharacters = mxUdfSetupNumeric.ParentFolder.MinimumCharacters;
            NewUdfSetupNumeric.ParentFolder.Value = mxUdfSetupNumeric.ParentFolder.Value;
            NewUdfSetupNumeric.ParentFolder.Key = mxUdfSetupNumeric.ParentFolder.Key;
            NewUdfSetupNumeric.ParentFolder.OptionListDefined = mxUdfSetupNumeric.ParentFolder.OptionListDefined;
            NewUdfSetupNumeric.ParentFolder.OptionListExclusive = mxUdfSetupNumeric.ParentFolder.OptionListExclusive;
            NewUdfSetupNumeric.ParentFolder.Mandatory = mxUdfSetupNumeric.ParentFolder.Mandatory;
            NewUdfSetupNumeric.ParentFolder.OptionListId = mxUdfSetupNumeric.ParentFolder.OptionListId;
            NewUdfSetupNumeric.ParentFolder.ResourceId = mxUdfSetupNumeric.ParentFolder.ResourceId;
            NewUdfSetupNumeric.ParentFolder.Modifiable = mxUdfSetupNumeric.ParentFolder.Modifiable;
            NewUdfSetupNumeric.ParentFolder.FieldLabel = mxUdfSetupNumeric.ParentFolder.FieldLabel;
            NewUdfSetupNumeric.ParentFolder.FieldName = mxUdfSetupNumeric.ParentFolder.FieldName;
            NewUdfSetupNumeric.ParentFolder.Tag = mxUdfSetupNumeric.ParentFolder.Tag;
            // The Company, Individual and Contact members are separate from the ToCompany,
            // ToIndividual and ToContact flags set further down. Both sets are copied, and nothing
            // in this method relates one to the other.
            NewUdfSetupNumeric.Company.Value = mxUdfSetupNumeric.Company.Value;
            NewUdfSetupNumeric.Company.Key = mxUdfSetupNumeric.Company.Key;
            NewUdfSetupNumeric.Company.OptionListDefined = mxUdfSetupNumeric.Company.OptionListDefined;
            NewUdfSetupNumeric.Company.OptionListExclusive = mxUdfSetupNumeric.Company.OptionListExclusive;
            NewUdfSetupNumeric.Company.Mandatory = mxUdfSetupNumeric.Company.Mandatory;
            NewUdfSetupNumeric.Company.OptionListId = mxUdfSetupNumeric.Company.OptionListId;
            NewUdfSetupNumeric.Company.ResourceId = mxUdfSetupNumeric.Company.ResourceId;
            NewUdfSetupNumeric.Company.Modifiable = mxUdfSetupNumeric.Company.Modifiable;
            NewUdfSetupNumeric.Company.FieldLabel = mxUdfSetupNumeric.Company.FieldLabel;
            NewUdfSetupNumeric.Company.FieldName = mxUdfSetupNumeric.Company.FieldName;
            NewUdfSetupNumeric.Company.Tag = mxUdfSetupNumeric.Company.Tag;
            // Individual copies the same eleven plain-member properties as Company, from Value
            // through Tag.
            NewUdfSetupNumeric.Individual.Value = mxUdfSetupNumeric.Individual.Value;
            NewUdfSetupNumeric.Individual.Key = mxUdfSetupNumeric.Individual.Key;
            NewUdfSetupNumeric.Individual.OptionListDefined = mxUdfSetupNumeric.Individual.OptionListDefined;
            NewUdfSetupNumeric.Individual.OptionListExclusive = mxUdfSetupNumeric.Individual.OptionListExclusive;
            NewUdfSetupNumeric.Individual.Mandatory = mxUdfSetupNumeric.Individual.Mandatory;
            NewUdfSetupNumeric.Individual.OptionListId = mxUdfSetupNumeric.Individual.OptionListId;
            NewUdfSetupNumeric.Individual.ResourceId = mxUdfSetupNumeric.Individual.ResourceId;
            NewUdfSetupNumeric.Individual.Modifiable = mxUdfSetupNumeric.Individual.Modifiable;
            NewUdfSetupNumeric.Individual.FieldLabel = mxUdfSetupNumeric.Individual.FieldLabel;
            NewUdfSetupNumeric.Individual.FieldName = mxUdfSetupNumeric.Individual.FieldName;
            NewUdfSetupNumeric.Individual.Tag = mxUdfSetupNumeric.Individual.Tag;
            // Contact is the last plain-member block. After it, only whole-template values remain
            // to be copied.
            NewUdfSetupNumeric.Contact.Value = mxUdfSetupNumeric.Contact.Value;
            NewUdfSetupNumeric.Contact.Key = mxUdfSetupNumeric.Contact.Key;
            NewUdfSetupNumeric.Contact.OptionListDefined = mxUdfSetupNumeric.Contact.OptionListDefined;
            NewUdfSetupNumeric.Contact.OptionListExclusive = mxUdfSetupNumeric.Contact.OptionListExclusive;
            NewUdfSetupNumeric.Contact.Mandatory = mxUdfSetupNumeric.Contact.Mandatory;
            NewUdfSetupNumeric.Contact.OptionListId = mxUdfSetupNumeric.Contact.OptionListId;
            NewUdfSetupNumeric.Contact.ResourceId = mxUdfSetupNumeric.Contact.ResourceId;
            NewUdfSetupNumeric.Contact.Modifiable = mxUdfSetupNumeric.Contact.Modifiable;
            NewUdfSetupNumeric.Contact.FieldLabel = mxUdfSetupNumeric.Contact.FieldLabel;
            NewUdfSetupNumeric.Contact.FieldName = mxUdfSetupNumeric.Contact.FieldName;
            NewUdfSetupNumeric.Contact.Tag = mxUdfSetupNumeric.Contact.Tag;
            // These flags state which record kinds the new field may be attached to, as plain
            // values on the template itself rather than as field members.
            NewUdfSetupNumeric.ToContact = mxUdfSetupNumeric.ToContact;
            // Each flag is a single assignment. A new flag added to both types needs its own line
            // here, or the client gets the service type's default for it.
            NewUdfSetupNumeric.ToIndividual = mxUdfSetupNumeric.ToIndividual;
            NewUdfSetupNumeric.ToCompany = mxUdfSetupNumeric.ToCompany;
            // The For flags follow the To flags and are copied one by one in the same way.
            NewUdfSetupNumeric.ForResult = mxUdfSetupNumeric.ForResult;
            NewUdfSetupNumeric.ForUser = mxUdfSetupNumeric.ForUser;
            NewUdfSetupNumeric.ForCampaign = mxUdfSetupNumeric.ForCampaign;
            NewUdfSetupNumeric.ForCSCase = mxUdfSetupNumeric.ForCSCase;
            NewUdfSetupNumeric.ForOpportunity = mxUdfSetupNumeric.ForOpportunity;
            NewUdfSetupNumeric.ForAbEntry = mxUdfSetupNumeric.ForAbEntry;
            // Whether the setup can be deleted and which address book owns it are copied as the
            // library's defaults for a new setup, not as values chosen by the caller.
            NewUdfSetupNumeric.Deletable = mxUdfSetupNumeric.Deletable;
            // OwnerAddressBook is assigned in a single statement, as a whole value, instead of
            // property by property like the field members above.
            NewUdfSetupNumeric.OwnerAddressBook = mxUdfSetupNumeric.OwnerAddressBook;
            // The template's key is taken from the new library object. The client sends it back
            // unchanged to tie the saved setup to this template.
            NewUdfSetupNumeric.Key = mxUdfSetupNumeric.Key;

            #endregion

        } catch (Valraria.Data.MxException nsEx) {
            // Clearing success here is the only way the method reports failure through its return
            // value.
            success = false;
            // The library's message and detail are passed through as they are, so the client sees
            // the same text the library produced.
            errMsg = new ErrorMessage();
            // The catch leaves NewUdfSetupNumeric as it was when the exception occurred. It is
            // null if the library object's constructor threw, otherwise the partly filled service
            // object, and it is returned next to errMsg and a false result.
            errMsg.Detail = nsEx.ErrorDetail;
            // The text is read from the exception's ErrorMessage property, not from the standard
            // Exception.Message property.
            errMsg.Message = nsEx.ErrorMessage;
        }

        // This returns true only when every copy above completed without an MxException.
        return success;
    
    }

    #endregion
}
