/*
 * Creates a fresh Valraria.Data.CustomChild with its parameterless constructor and transfers its
 * state, field group by field group, onto the web service's own CustomChild, which reaches the
 * caller through an out parameter. Control runs straight down one try block: construct the library
 * object, construct the service object, run a long series of property assignments, then return.
 * The only state involved is the two local objects and the two out parameters, and nothing is kept
 * on the service instance between calls. Library failures surface through an ErrorMessage out
 * value, and any other exception passes out of the method.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    /// <summary>
    /// Web method that builds a new, empty custom child record through the Valraria.Data library
    /// and returns it as the service's own CustomChild type, along with each field's value and
    /// settings. The return value is true unless the library raises an MxException. In that case it
    /// is false and errMsg carries the library's message and detail. Nothing in this method saves
    /// the record; the caller only receives the defaults the library object starts with.
    /// </summary>
    [WebMethod]
    public bool CreateNewCustomChild(out CustomChild NewCustomChild, out ErrorMessage errMsg)
    {
        // Starts as success, and only the catch block changes it, so a run that reaches the end of
        // the try returns this initial value.
        bool retVal = true;
        // C# requires every out parameter to be assigned on every path before the method returns.
        // Setting both to null first meets that rule for the exception path, where the try may
        // stop before either is set, and it gives the caller a defined value to test.
        NewCustomChild = null;
        // On the success path errMsg stays null, so a caller can use a non-null errMsg as a
        // failure signal alongside the false return value.
        errMsg = null;

        // Everything from construction to the last assignment sits in one try. An MxException
        // raised by the library constructor or by any property getter ends the copy at that point
        // and jumps to the catch. Only MxException is caught. Any other exception type, including
        // a NullReferenceException from a missing member object, passes out of the web method to
        // the ASP.NET web service runtime, which reports it to the client as a SOAP fault.
        try
        {
            // The library object supplies every value and setting that the assignments below read.
            // It is built with no arguments, so the caller receives whatever the parameterless
            // constructor sets up. It is a local that goes out of scope when the method returns,
            // so the copy below is the only way its state reaches the client.
            Valraria.Data.CustomChild mxCustomChild = new Valraria.Data.CustomChild();

            // Assigned to the out parameter before copying starts. If an MxException interrupts
            // the copy, NewCustomChild is left pointing at this partly filled object rather than
            // null. Callers should therefore use the returned bool, not a null check on
            // NewCustomChild, to tell success from failure.
            NewCustomChild = new CustomChild();

            // Each field group is copied one property at a time. Every assignment reads
            // NewCustomChild.CustomId and sets a property on it, so that member object must
            // already exist once new CustomChild() returns, and the same holds for each of the 32
            // groups below. A null member would throw NullReferenceException, which the catch does
            // not handle. A property or field added to the library's CustomChild does not reach
            // the caller until a matching line is written here.
            NewCustomChild.CustomId.MustBeUserOrGroupKey = mxCustomChild.CustomId.MustBeUserOrGroupKey;
            // MustBeUserOrGroupKey and MustBeUserKey are forwarded as two independent flags. The
            // method does not reconcile them when both are set.
            NewCustomChild.CustomId.MustBeUserKey = mxCustomChild.CustomId.MustBeUserKey;
            // MaximumCharacters and MinimumCharacters are assigned as plain values. The method
            // does not check that the minimum is below the maximum or that Value fits between
            // them, so any such rule is left to whatever later uses the record.
            NewCustomChild.CustomId.MaximumCharacters = mxCustomChild.CustomId.MaximumCharacters;
            NewCustomChild.CustomId.MinimumCharacters = mxCustomChild.CustomId.MinimumCharacters;
            // Value carries the field's default content as the library constructor left it.
            // Nothing here fills in or replaces it, so whatever the constructor chose is exactly
            // what the caller sees.
            NewCustomChild.CustomId.Value = mxCustomChild.CustomId.Value;
            // Key belongs to this individual field and is separate from the record-level Key
            // assigned at the end of the try. Both are assigned, so the caller receives the
            // field's own Key and the record's Key.
            NewCustomChild.CustomId.Key = mxCustomChild.CustomId.Key;
            // The ten properties from Key to Tag appear in the same order in every field group,
            // whatever its type: Key, OptionListDefined, OptionListExclusive, Mandatory,
            // OptionListId, ResourceId, Modifiable, FieldLabel, FieldName and Tag. Only the
            // properties before Key differ between text, number, date and currency groups, so a
            // group's type can be read from its first lines.
            NewCustomChild.CustomId.OptionListDefined = mxCustomChild.CustomId.OptionListDefined;
            NewCustomChild.CustomId.OptionListExclusive = mxCustomChild.CustomId.OptionListExclusive;
            // Mandatory and Modifiable are only forwarded here, and this method does no checking
            // of its own against them.
            NewCustomChild.CustomId.Mandatory = mxCustomChild.CustomId.Mandatory;
            // OptionListId is forwarded alongside OptionListDefined and OptionListExclusive, but
            // no option list is loaded or attached here. The client receives only these three
            // settings for each field.
            NewCustomChild.CustomId.OptionListId = mxCustomChild.CustomId.OptionListId;
            // ResourceId is assigned as read, and nothing in this method looks it up or resolves
            // it.
            NewCustomChild.CustomId.ResourceId = mxCustomChild.CustomId.ResourceId;
            NewCustomChild.CustomId.Modifiable = mxCustomChild.CustomId.Modifiable;
            // FieldLabel and FieldName are both forwarded, so the client gets both for every
            // field, taken from the library object without alteration.
            NewCustomChild.CustomId.FieldLabel = mxCustomChild.CustomId.FieldLabel;
            NewCustomChild.CustomId.FieldName = mxCustomChild.CustomId.FieldName;
            // Tag closes the CustomId group. Every group ends on Tag, which makes the boundary
            // between groups easy to find when adding or removing a field.
            NewCustomChild.CustomId.Tag = mxCustomChild.CustomId.Tag;
            // CustomNumber is the first number-type group. It has no character limits or user-key
            // flags, only Value, MaximumValue and MinimumValue before the shared ten. A number
            // group therefore has 13 assignments, against 15 for a text group such as CustomId.
            NewCustomChild.CustomNumber.Value = mxCustomChild.CustomNumber.Value;
            // In number groups Value is written before MaximumValue and MinimumValue, while
            // currency groups write it after them. The assignments run strictly in the written
            // order, so keep each group's existing sequence when editing.
            NewCustomChild.CustomNumber.MaximumValue = mxCustomChild.CustomNumber.MaximumValue;
            NewCustomChild.CustomNumber.MinimumValue = mxCustomChild.CustomNumber.MinimumValue;
            // Within the number group the shared ten start here at Key, in the same order as in
            // the text groups.
            NewCustomChild.CustomNumber.Key = mxCustomChild.CustomNumber.Key;
            NewCustomChild.CustomNumber.OptionListDefined = mxCustomChild.CustomNumber.OptionListDefined;
            NewCustomChild.CustomNumber.OptionListExclusive = mxCustomChild.CustomNumber.OptionListExclusive;
            NewCustomChild.CustomNumber.Mandatory = mxCustomChild.CustomNumber.Mandatory;
            NewCustomChild.CustomNumber.OptionListId = mxCustomChild.CustomNumber.OptionListId;
            NewCustomChild.CustomNumber.ResourceId = mxCustomChild.CustomNumber.ResourceId;
            NewCustomChild.CustomNumber.Modifiable = mxCustomChild.CustomNumber.Modifiable;
            NewCustomChild.CustomNumber.FieldLabel = mxCustomChild.CustomNumber.FieldLabel;
            NewCustomChild.CustomNumber.FieldName = mxCustomChild.CustomNumber.FieldName;
            NewCustomChild.CustomNumber.Tag = mxCustomChild.CustomNumber.Tag;
            // ParentKey uses the same text-type property set as CustomId, so it carries the
            // character limits and both user-key flags as well as a Value. Whatever the library
            // constructor placed in ParentKey.Value is what the caller gets, and no parent is
            // looked up or linked here.
            NewCustomChild.ParentKey.MustBeUserOrGroupKey = mxCustomChild.ParentKey.MustBeUserOrGroupKey;
            NewCustomChild.ParentKey.MustBeUserKey = mxCustomChild.ParentKey.MustBeUserKey;
            NewCustomChild.ParentKey.MaximumCharacters = mxCustomChild.ParentKey.MaximumCharacters;
            NewCustomChild.ParentKey.MinimumCharacters = mxCustomChild.ParentKey.MinimumCharacters;
            NewCustomChild.ParentKey.Value = mxCustomChild.ParentKey.Value;
            NewCustomChild.ParentKey.Key = mxCustomChild.ParentKey.Key;
            NewCustomChild.ParentKey.OptionListDefined = mxCustomChild.ParentKey.OptionListDefined;
            NewCustomChild.ParentKey.OptionListExclusive = mxCustomChild.ParentKey.OptionListExclusive;
            NewCustomChild.ParentKey.Mandatory = mxCustomChild.ParentKey.Mandatory;
            NewCustomChild.ParentKey.OptionListId = mxCustomChild.ParentKey.OptionListId;
            NewCustomChild.ParentKey.ResourceId = mxCustomChild.ParentKey.ResourceId;
            NewCustomChild.ParentKey.Modifiable = mxCustomChild.ParentKey.Modifiable;
            NewCustomChild.ParentKey.FieldLabel = mxCustomChild.ParentKey.FieldLabel;
            NewCustomChild.ParentKey.FieldName = mxCustomChild.ParentKey.FieldName;
            NewCustomChild.ParentKey.Tag = mxCustomChild.ParentKey.Tag;
            // Creator, like Owner, ReadAccess and ModifiedBy below, is copied from the new library
            // object exactly as constructed. This method does not put the calling user into it, so
            // any value here comes from the library's own defaults.
            NewCustomChild.Creator.MustBeUserOrGroupKey = mxCustomChild.Creator.MustBeUserOrGroupKey;
            NewCustomChild.Creator.MustBeUserKey = mxCustomChild.Creator.MustBeUserKey;
            NewCustomChild.Creator.MaximumCharacters = mxCustomChild.Creator.MaximumCharacters;
            NewCustomChild.Creator.MinimumCharacters = mxCustomChild.Creator.MinimumCharacters;
            NewCustomChild.Creator.Value = mxCustomChild.Creator.Value;
            NewCustomChild.Creator.Key = mxCustomChild.Creator.Key;
            NewCustomChild.Creator.OptionListDefined = mxCustomChild.Creator.OptionListDefined;
            NewCustomChild.Creator.OptionListExclusive = mxCustomChild.Creator.OptionListExclusive;
            NewCustomChild.Creator.Mandatory = mxCustomChild.Creator.Mandatory;
            NewCustomChild.Creator.OptionListId = mxCustomChild.Creator.OptionListId;
            NewCustomChild.Creator.ResourceId = mxCustomChild.Creator.ResourceId;
            NewCustomChild.Creator.Modifiable = mxCustomChild.Creator.Modifiable;
            NewCustomChild.Creator.FieldLabel = mxCustomChild.Creator.FieldLabel;
            NewCustomChild.Creator.FieldName = mxCustomChild.Creator.FieldName;
            NewCustomChild.Creator.Tag = mxCustomChild.Creator.Tag;
            // CreationDate is the first of six date-type groups: CreationDate, Date1 to Date4 and
            // LastModifyDate. Each date group has 17 assignments: NullPossible, TimeValue,
            // DateValue and Value from the instance, three format patterns, then the shared ten.
            // There are 13 text groups of 15, 9 number groups of 13, 6 date groups of 17 and 4
            // currency groups of 14. The try therefore copies 195 + 117 + 102 + 56 = 470 field
            // properties, plus OwnerAddressBook and the record Key.
            NewCustomChild.CreationDate.NullPossible = mxCustomChild.CreationDate.NullPossible;
            // TimeValue and DateValue are assigned before Value, so Value is the last of these
            // four to be set. All three are forwarded separately and are not recombined here.
            NewCustomChild.CreationDate.TimeValue = mxCustomChild.CreationDate.TimeValue;
            NewCustomChild.CreationDate.DateValue = mxCustomChild.CreationDate.DateValue;
            // Value is forwarded as the library constructor produced it, alongside NullPossible.
            // This method does not substitute the current date or time.
            NewCustomChild.CreationDate.Value = mxCustomChild.CreationDate.Value;
            // The three patterns are read from static members of Valraria.Data.MxDateTime, not
            // from mxCustomChild.CreationDate. Every date group therefore receives the same three
            // patterns, read at the time of this call, so all six date fields share one set.
            NewCustomChild.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewCustomChild.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewCustomChild.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // From Key onward the date group follows the same ten shared properties as the text
            // and number groups.
            NewCustomChild.CreationDate.Key = mxCustomChild.CreationDate.Key;
            NewCustomChild.CreationDate.OptionListDefined = mxCustomChild.CreationDate.OptionListDefined;
            NewCustomChild.CreationDate.OptionListExclusive = mxCustomChild.CreationDate.OptionListExclusive;
            NewCustomChild.CreationDate.Mandatory = mxCustomChild.CreationDate.Mandatory;
            NewCustomChild.CreationDate.OptionListId = mxCustomChild.CreationDate.OptionListId;
            NewCustomChild.CreationDate.ResourceId = mxCustomChild.CreationDate.ResourceId;
            NewCustomChild.CreationDate.Modifiable = mxCustomChild.CreationDate.Modifiable;
            NewCustomChild.CreationDate.FieldLabel = mxCustomChild.CreationDate.FieldLabel;
            NewCustomChild.CreationDate.FieldName = mxCustomChild.CreationDate.FieldName;
            NewCustomChild.CreationDate.Tag = mxCustomChild.CreationDate.Tag;
            // Owner is a text-type group with the user-key flags. Like Creator, it holds only the
            // constructor's default, and this method does not set it from the request.
            NewCustomChild.Owner.MustBeUserOrGroupKey = mxCustomChild.Owner.MustBeUserOrGroupKey;
            NewCustomChild.Owner.MustBeUserKey = mxCustomChild.Owner.MustBeUserKey;
            NewCustomChild.Owner.MaximumCharacters = mxCustomChild.Owner.MaximumCharacters;
            NewCustomChild.Owner.MinimumCharacters = mxCustomChild.Owner.MinimumCharacters;
            NewCustomChild.Owner.Value = mxCustomChild.Owner.Value;
            NewCustomChild.Owner.Key = mxCustomChild.Owner.Key;
            NewCustomChild.Owner.OptionListDefined = mxCustomChild.Owner.OptionListDefined;
            NewCustomChild.Owner.OptionListExclusive = mxCustomChild.Owner.OptionListExclusive;
            NewCustomChild.Owner.Mandatory = mxCustomChild.Owner.Mandatory;
            NewCustomChild.Owner.OptionListId = mxCustomChild.Owner.OptionListId;
            NewCustomChild.Owner.ResourceId = mxCustomChild.Owner.ResourceId;
            NewCustomChild.Owner.Modifiable = mxCustomChild.Owner.Modifiable;
            NewCustomChild.Owner.FieldLabel = mxCustomChild.Owner.FieldLabel;
            NewCustomChild.Owner.FieldName = mxCustomChild.Owner.FieldName;
            NewCustomChild.Owner.Tag = mxCustomChild.Owner.Tag;
            // ReadAccess is copied as a text-type group. Its two key flags and its Value go to the
            // caller exactly as read from mxCustomChild.ReadAccess.
            NewCustomChild.ReadAccess.MustBeUserOrGroupKey = mxCustomChild.ReadAccess.MustBeUserOrGroupKey;
            NewCustomChild.ReadAccess.MustBeUserKey = mxCustomChild.ReadAccess.MustBeUserKey;
            NewCustomChild.ReadAccess.MaximumCharacters = mxCustomChild.ReadAccess.MaximumCharacters;
            NewCustomChild.ReadAccess.MinimumCharacters = mxCustomChild.ReadAccess.MinimumCharacters;
            NewCustomChild.ReadAccess.Value = mxCustomChild.ReadAccess.Value;
            NewCustomChild.ReadAccess.Key = mxCustomChild.ReadAccess.Key;
            NewCustomChild.ReadAccess.OptionListDefined = mxCustomChild.ReadAccess.OptionListDefined;
            NewCustomChild.ReadAccess.OptionListExclusive = mxCustomChild.ReadAccess.OptionListExclusive;
            NewCustomChild.ReadAccess.Mandatory = mxCustomChild.ReadAccess.Mandatory;
            NewCustomChild.ReadAccess.OptionListId = mxCustomChild.ReadAccess.OptionListId;
            NewCustomChild.ReadAccess.ResourceId = mxCustomChild.ReadAccess.ResourceId;
            NewCustomChild.ReadAccess.Modifiable = mxCustomChild.ReadAccess.Modifiable;
            NewCustomChild.ReadAccess.FieldLabel = mxCustomChild.ReadAccess.FieldLabel;
            NewCustomChild.ReadAccess.FieldName = mxCustomChild.ReadAccess.FieldName;
            NewCustomChild.ReadAccess.Tag = mxCustomChild.ReadAccess.Tag;
            // ApplicationId comes from the library object like every other field, not from the web
            // request or the service instance, so it reflects only the library's default.
            NewCustomChild.ApplicationId.MustBeUserOrGroupKey = mxCustomChild.ApplicationId.MustBeUserOrGroupKey;
            NewCustomChild.ApplicationId.MustBeUserKey = mxCustomChild.ApplicationId.MustBeUserKey;
            NewCustomChild.ApplicationId.MaximumCharacters = mxCustomChild.ApplicationId.MaximumCharacters;
            NewCustomChild.ApplicationId.MinimumCharacters = mxCustomChild.ApplicationId.MinimumCharacters;
            NewCustomChild.ApplicationId.Value = mxCustomChild.ApplicationId.Value;
            NewCustomChild.ApplicationId.Key = mxCustomChild.ApplicationId.Key;
            NewCustomChild.ApplicationId.OptionListDefined = mxCustomChild.ApplicationId.OptionListDefined;
            NewCustomChild.ApplicationId.OptionListExclusive = mxCustomChild.ApplicationId.OptionListExclusive;
            NewCustomChild.ApplicationId.Mandatory = mxCustomChild.ApplicationId.Mandatory;
            NewCustomChild.ApplicationId.OptionListId = mxCustomChild.ApplicationId.OptionListId;
            NewCustomChild.ApplicationId.ResourceId = mxCustomChild.ApplicationId.ResourceId;
            NewCustomChild.ApplicationId.Modifiable = mxCustomChild.ApplicationId.Modifiable;
            NewCustomChild.ApplicationId.FieldLabel = mxCustomChild.ApplicationId.FieldLabel;
            NewCustomChild.ApplicationId.FieldName = mxCustomChild.ApplicationId.FieldName;
            NewCustomChild.ApplicationId.Tag = mxCustomChild.ApplicationId.Tag;
            // Name and Description are ordinary text-type groups whose character limits come from
            // the library. A client that checks input length can use these forwarded
            // MaximumCharacters and MinimumCharacters values.
            NewCustomChild.Name.MustBeUserOrGroupKey = mxCustomChild.Name.MustBeUserOrGroupKey;
            NewCustomChild.Name.MustBeUserKey = mxCustomChild.Name.MustBeUserKey;
            NewCustomChild.Name.MaximumCharacters = mxCustomChild.Name.MaximumCharacters;
            NewCustomChild.Name.MinimumCharacters = mxCustomChild.Name.MinimumCharacters;
            NewCustomChild.Name.Value = mxCustomChild.Name.Value;
            NewCustomChild.Name.Key = mxCustomChild.Name.Key;
            NewCustomChild.Name.OptionListDefined = mxCustomChild.Name.OptionListDefined;
            NewCustomChild.Name.OptionListExclusive = mxCustomChild.Name.OptionListExclusive;
            NewCustomChild.Name.Mandatory = mxCustomChild.Name.Mandatory;
            NewCustomChild.Name.OptionListId = mxCustomChild.Name.OptionListId;
            NewCustomChild.Name.ResourceId = mxCustomChild.Name.ResourceId;
            NewCustomChild.Name.Modifiable = mxCustomChild.Name.Modifiable;
            NewCustomChild.Name.FieldLabel = mxCustomChild.Name.FieldLabel;
            NewCustomChild.Name.FieldName = mxCustomChild.Name.FieldName;
            NewCustomChild.Name.Tag = mxCustomChild.Name.Tag;
            // Description is another text-type group, copied with the same 15 assignments as Name.
            NewCustomChild.Description.MustBeUserOrGroupKey = mxCustomChild.Description.MustBeUserOrGroupKey;
            NewCustomChild.Description.MustBeUserKey = mxCustomChild.Description.MustBeUserKey;
            NewCustomChild.Description.MaximumCharacters = mxCustomChild.Description.MaximumCharacters;
            NewCustomChild.Description.MinimumCharacters = mxCustomChild.Description.MinimumCharacters;
            NewCustomChild.Description.Value = mxCustomChild.Description.Value;
            NewCustomChild.Description.Key = mxCustomChild.Description.Key;
            NewCustomChild.Description.OptionListDefined = mxCustomChild.Description.OptionListDefined;
            NewCustomChild.Description.OptionListExclusive = mxCustomChild.Description.OptionListExclusive;
            NewCustomChild.Description.Mandatory = mxCustomChild.Description.Mandatory;
            NewCustomChild.Description.OptionListId = mxCustomChild.Description.OptionListId;
            NewCustomChild.Description.ResourceId = mxCustomChild.Description.ResourceId;
            NewCustomChild.Description.Modifiable = mxCustomChild.Description.Modifiable;
            NewCustomChild.Description.FieldLabel = mxCustomChild.Description.FieldLabel;
            NewCustomChild.Description.FieldName = mxCustomChild.Description.FieldName;
            NewCustomChild.Description.Tag = mxCustomChild.Description.Tag;
            // Text1 to Text4 are four parallel text-type groups, each copied with the same 15
            // assignments. When editing one of them, the same change usually belongs in the other
            // three and in the other text groups, so that all the groups stay aligned.
            NewCustomChild.Text1.MustBeUserOrGroupKey = mxCustomChild.Text1.MustBeUserOrGroupKey;
            NewCustomChild.Text1.MustBeUserKey = mxCustomChild.Text1.MustBeUserKey;
            NewCustomChild.Text1.MaximumCharacters = mxCustomChild.Text1.MaximumCharacters;
            NewCustomChild.Text1.MinimumCharacters = mxCustomChild.Text1.MinimumCharacters;
            NewCustomChild.Text1.Value = mxCustomChild.Text1.Value;
            NewCustomChild.Text1.Key = mxCustomChild.Text1.Key;
            NewCustomChild.Text1.OptionListDefined = mxCustomChild.Text1.OptionListDefined;
            NewCustomChild.Text1.OptionListExclusive = mxCustomChild.Text1.OptionListExclusive;
            NewCustomChild.Text1.Mandatory = mxCustomChild.Text1.Mandatory;
            NewCustomChild.Text1.OptionListId = mxCustomChild.Text1.OptionListId;
            NewCustomChild.Text1.ResourceId = mxCustomChild.Text1.ResourceId;
            NewCustomChild.Text1.Modifiable = mxCustomChild.Text1.Modifiable;
            NewCustomChild.Text1.FieldLabel = mxCustomChild.Text1.FieldLabel;
            NewCustomChild.Text1.FieldName = mxCustomChild.Text1.FieldName;
            NewCustomChild.Text1.Tag = mxCustomChild.Text1.Tag;
            NewCustomChild.Text2.MustBeUserOrGroupKey = mxCustomChild.Text2.MustBeUserOrGroupKey;
            NewCustomChild.Text2.MustBeUserKey = mxCustomChild.Text2.MustBeUserKey;
            NewCustomChild.Text2.MaximumCharacters = mxCustomChild.Text2.MaximumCharacters;
            NewCustomChild.Text2.MinimumCharacters = mxCustomChild.Text2.MinimumCharacters;
            NewCustomChild.Text2.Value = mxCustomChild.Text2.Value;
            NewCustomChild.Text2.Key = mxCustomChild.Text2.Key;
            NewCustomChild.Text2.OptionListDefined = mxCustomChild.Text2.OptionListDefined;
            NewCustomChild.Text2.OptionListExclusive = mxCustomChild.Text2.OptionListExclusive;
            NewCustomChild.Text2.Mandatory = mxCustomChild.Text2.Mandatory;
            NewCustomChild.Text2.OptionListId = mxCustomChild.Text2.OptionListId;
            NewCustomChild.Text2.ResourceId = mxCustomChild.Text2.ResourceId;
            NewCustomChild.Text2.Modifiable = mxCustomChild.Text2.Modifiable;
            NewCustomChild.Text2.FieldLabel = mxCustomChild.Text2.FieldLabel;
            NewCustomChild.Text2.FieldName = mxCustomChild.Text2.FieldName;
            NewCustomChild.Text2.Tag = mxCustomChild.Text2.Tag;
            NewCustomChild.Text3.MustBeUserOrGroupKey = mxCustomChild.Text3.MustBeUserOrGroupKey;
            NewCustomChild.Text3.MustBeUserKey = mxCustomChild.Text3.MustBeUserKey;
            NewCustomChild.Text3.MaximumCharacters = mxCustomChild.Text3.MaximumCharacters;
            NewCustomChild.Text3.MinimumCharacters = mxCustomChild.Text3.MinimumCharacters;
            NewCustomChild.Text3.Value = mxCustomChild.Text3.Value;
            NewCustomChild.Text3.Key = mxCustomChild.Text3.Key;
            NewCustomChild.Text3.OptionListDefined = mxCustomChild.Text3.OptionListDefined;
            NewCustomChild.Text3.OptionListExclusive = mxCustomChild.Text3.OptionListExclusive;
            NewCustomChild.Text3.Mandatory = mxCustomChild.Text3.Mandatory;
            NewCustomChild.Text3.OptionListId = mxCustomChild.Text3.OptionListId;
            NewCustomChild.Text3.ResourceId = mxCustomChild.Text3.ResourceId;
            NewCustomChild.Text3.Modifiable = mxCustomChild.Text3.Modifiable;
            NewCustomChild.Text3.FieldLabel = mxCustomChild.Text3.FieldLabel;
            NewCustomChild.Text3.FieldName = mxCustomChild.Text3.FieldName;
            NewCustomChild.Text3.Tag = mxCustomChild.Text3.Tag;
            // Text4 closes the run of four text groups. Number1 follows directly with no shared
            // helper between them, so each group's lines must be edited in place.
            NewCustomChild.Text4.MustBeUserOrGroupKey = mxCustomChild.Text4.MustBeUserOrGroupKey;
            NewCustomChild.Text4.MustBeUserKey = mxCustomChild.Text4.MustBeUserKey;
            NewCustomChild.Text4.MaximumCharacters = mxCustomChild.Text4.MaximumCharacters;
            NewCustomChild.Text4.MinimumCharacters = mxCustomChild.Text4.MinimumCharacters;
            NewCustomChild.Text4.Value = mxCustomChild.Text4.Value;
            NewCustomChild.Text4.Key = mxCustomChild.Text4.Key;
            NewCustomChild.Text4.OptionListDefined = mxCustomChild.Text4.OptionListDefined;
            NewCustomChild.Text4.OptionListExclusive = mxCustomChild.Text4.OptionListExclusive;
            NewCustomChild.Text4.Mandatory = mxCustomChild.Text4.Mandatory;
            NewCustomChild.Text4.OptionListId = mxCustomChild.Text4.OptionListId;
            NewCustomChild.Text4.ResourceId = mxCustomChild.Text4.ResourceId;
            NewCustomChild.Text4.Modifiable = mxCustomChild.Text4.Modifiable;
            NewCustomChild.Text4.FieldLabel = mxCustomChild.Text4.FieldLabel;
            NewCustomChild.Text4.FieldName = mxCustomChild.Text4.FieldName;
            NewCustomChild.Text4.Tag = mxCustomChild.Text4.Tag;
            // Number1 to Number8 repeat CustomNumber's 13-line number pattern eight times, one
            // block per field, and each block reads only its own library field.
            NewCustomChild.Number1.Value = mxCustomChild.Number1.Value;
            NewCustomChild.Number1.MaximumValue = mxCustomChild.Number1.MaximumValue;
            NewCustomChild.Number1.MinimumValue = mxCustomChild.Number1.MinimumValue;
            NewCustomChild.Number1.Key = mxCustomChild.Number1.Key;
            NewCustomChild.Number1.OptionListDefined = mxCustomChild.Number1.OptionListDefined;
            NewCustomChild.Number1.OptionListExclusive = mxCustomChild.Number1.OptionListExclusive;
            NewCustomChild.Number1.Mandatory = mxCustomChild.Number1.Mandatory;
            NewCustomChild.Number1.OptionListId = mxCustomChild.Number1.OptionListId;
            NewCustomChild.Number1.ResourceId = mxCustomChild.Number1.ResourceId;
            NewCustomChild.Number1.Modifiable = mxCustomChild.Number1.Modifiable;
            NewCustomChild.Number1.FieldLabel = mxCustomChild.Number1.FieldLabel;
            NewCustomChild.Number1.FieldName = mxCustomChild.Number1.FieldName;
            NewCustomChild.Number1.Tag = mxCustomChild.Number1.Tag;
            // Each NumberN block reads from the matching mxCustomChild.NumberN. A mismatched
            // source name in a copied block would send one field's settings under another field's
            // name, so check both sides of each line when editing.
            NewCustomChild.Number2.Value = mxCustomChild.Number2.Value;
            NewCustomChild.Number2.MaximumValue = mxCustomChild.Number2.MaximumValue;
            NewCustomChild.Number2.MinimumValue = mxCustomChild.Number2.MinimumValue;
            NewCustomChild.Number2.Key = mxCustomChild.Number2.Key;
            NewCustomChild.Number2.OptionListDefined = mxCustomChild.Number2.OptionListDefined;
            NewCustomChild.Number2.OptionListExclusive = mxCustomChild.Number2.OptionListExclusive;
            NewCustomChild.Number2.Mandatory = mxCustomChild.Number2.Mandatory;
            NewCustomChild.Number2.OptionListId = mxCustomChild.Number2.OptionListId;
            NewCustomChild.Number2.ResourceId = mxCustomChild.Number2.ResourceId;
            NewCustomChild.Number2.Modifiable = mxCustomChild.Number2.Modifiable;
            NewCustomChild.Number2.FieldLabel = mxCustomChild.Number2.FieldLabel;
            NewCustomChild.Number2.FieldName = mxCustomChild.Number2.FieldName;
            NewCustomChild.Number2.Tag = mxCustomChild.Number2.Tag;
            NewCustomChild.Number3.Value = mxCustomChild.Number3.Value;
            NewCustomChild.Number3.MaximumValue = mxCustomChild.Number3.MaximumValue;
            NewCustomChild.Number3.MinimumValue = mxCustomChild.Number3.MinimumValue;
            NewCustomChild.Number3.Key = mxCustomChild.Number3.Key;
            NewCustomChild.Number3.OptionListDefined = mxCustomChild.Number3.OptionListDefined;
            NewCustomChild.Number3.OptionListExclusive = mxCustomChild.Number3.OptionListExclusive;
            NewCustomChild.Number3.Mandatory = mxCustomChild.Number3.Mandatory;
            NewCustomChild.Number3.OptionListId = mxCustomChild.Number3.OptionListId;
            NewCustomChild.Number3.ResourceId = mxCustomChild.Number3.ResourceId;
            NewCustomChild.Number3.Modifiable = mxCustomChild.Number3.Modifiable;
            NewCustomChild.Number3.FieldLabel = mxCustomChild.Number3.FieldLabel;
            NewCustomChild.Number3.FieldName = mxCustomChild.Number3.FieldName;
            NewCustomChild.Number3.Tag = mxCustomChild.Number3.Tag;
            NewCustomChild.Number4.Value = mxCustomChild.Number4.Value;
            NewCustomChild.Number4.MaximumValue = mxCustomChild.Number4.MaximumValue;
            NewCustomChild.Number4.MinimumValue = mxCustomChild.Number4.MinimumValue;
            NewCustomChild.Number4.Key = mxCustomChild.Number4.Key;
            NewCustomChild.Number4.OptionListDefined = mxCustomChild.Number4.OptionListDefined;
            NewCustomChild.Number4.OptionListExclusive = mxCustomChild.Number4.OptionListExclusive;
            NewCustomChild.Number4.Mandatory = mxCustomChild.Number4.Mandatory;
            NewCustomChild.Number4.OptionListId = mxCustomChild.Number4.OptionListId;
            NewCustomChild.Number4.ResourceId = mxCustomChild.Number4.ResourceId;
            NewCustomChild.Number4.Modifiable = mxCustomChild.Number4.Modifiable;
            NewCustomChild.Number4.FieldLabel = mxCustomChild.Number4.FieldLabel;
            NewCustomChild.Number4.FieldName = mxCustomChild.Number4.FieldName;
            NewCustomChild.Number4.Tag = mxCustomChild.Number4.Tag;
            NewCustomChild.Number5.Value = mxCustomChild.Number5.Value;
            NewCustomChild.Number5.MaximumValue = mxCustomChild.Number5.MaximumValue;
            NewCustomChild.Number5.MinimumValue = mxCustomChild.Number5.MinimumValue;
            NewCustomChild.Number5.Key = mxCustomChild.Number5.Key;
            NewCustomChild.Number5.OptionListDefined = mxCustomChild.Number5.OptionListDefined;
            NewCustomChild.Number5.OptionListExclusive = mxCustomChild.Number5.OptionListExclusive;
            NewCustomChild.Number5.Mandatory = mxCustomChild.Number5.Mandatory;
            NewCustomChild.Number5.OptionListId = mxCustomChild.Number5.OptionListId;
            NewCustomChild.Number5.ResourceId = mxCustomChild.Number5.ResourceId;
            NewCustomChild.Number5.Modifiable = mxCustomChild.Number5.Modifiable;
            NewCustomChild.Number5.FieldLabel = mxCustomChild.Number5.FieldLabel;
            NewCustomChild.Number5.FieldName = mxCustomChild.Number5.FieldName;
            NewCustomChild.Number5.Tag = mxCustomChild.Number5.Tag;
            NewCustomChild.Number6.Value = mxCustomChild.Number6.Value;
            NewCustomChild.Number6.MaximumValue = mxCustomChild.Number6.MaximumValue;
            NewCustomChild.Number6.MinimumValue = mxCustomChild.Number6.MinimumValue;
            NewCustomChild.Number6.Key = mxCustomChild.Number6.Key;
            NewCustomChild.Number6.OptionListDefined = mxCustomChild.Number6.OptionListDefined;
            NewCustomChild.Number6.OptionListExclusive = mxCustomChild.Number6.OptionListExclusive;
            NewCustomChild.Number6.Mandatory = mxCustomChild.Number6.Mandatory;
            NewCustomChild.Number6.OptionListId = mxCustomChild.Number6.OptionListId;
            NewCustomChild.Number6.ResourceId = mxCustomChild.Number6.ResourceId;
            NewCustomChild.Number6.Modifiable = mxCustomChild.Number6.Modifiable;
            NewCustomChild.Number6.FieldLabel = mxCustomChild.Number6.FieldLabel;
            NewCustomChild.Number6.FieldName = mxCustomChild.Number6.FieldName;
            NewCustomChild.Number6.Tag = mxCustomChild.Number6.Tag;
            NewCustomChild.Number7.Value = mxCustomChild.Number7.Value;
            NewCustomChild.Number7.MaximumValue = mxCustomChild.Number7.MaximumValue;
            NewCustomChild.Number7.MinimumValue = mxCustomChild.Number7.MinimumValue;
            NewCustomChild.Number7.Key = mxCustomChild.Number7.Key;
            NewCustomChild.Number7.OptionListDefined = mxCustomChild.Number7.OptionListDefined;
            NewCustomChild.Number7.OptionListExclusive = mxCustomChild.Number7.OptionListExclusive;
            NewCustomChild.Number7.Mandatory = mxCustomChild.Number7.Mandatory;
            NewCustomChild.Number7.OptionListId = mxCustomChild.Number7.OptionListId;
            NewCustomChild.Number7.ResourceId = mxCustomChild.Number7.ResourceId;
            NewCustomChild.Number7.Modifiable = mxCustomChild.Number7.Modifiable;
            NewCustomChild.Number7.FieldLabel = mxCustomChild.Number7.FieldLabel;
            NewCustomChild.Number7.FieldName = mxCustomChild.Number7.FieldName;
            NewCustomChild.Number7.Tag = mxCustomChild.Number7.Tag;
            NewCustomChild.Number8.Value = mxCustomChild.Number8.Value;
            NewCustomChild.Number8.MaximumValue = mxCustomChild.Number8.MaximumValue;
            NewCustomChild.Number8.MinimumValue = mxCustomChild.Number8.MinimumValue;
            NewCustomChild.Number8.Key = mxCustomChild.Number8.Key;
            NewCustomChild.Number8.OptionListDefined = mxCustomChild.Number8.OptionListDefined;
            NewCustomChild.Number8.OptionListExclusive = mxCustomChild.Number8.OptionListExclusive;
            NewCustomChild.Number8.Mandatory = mxCustomChild.Number8.Mandatory;
            NewCustomChild.Number8.OptionListId = mxCustomChild.Number8.OptionListId;
            NewCustomChild.Number8.ResourceId = mxCustomChild.Number8.ResourceId;
            NewCustomChild.Number8.Modifiable = mxCustomChild.Number8.Modifiable;
            NewCustomChild.Number8.FieldLabel = mxCustomChild.Number8.FieldLabel;
            NewCustomChild.Number8.FieldName = mxCustomChild.Number8.FieldName;
            NewCustomChild.Number8.Tag = mxCustomChild.Number8.Tag;
            // Date1 to Date4 follow the CreationDate pattern, so each of them also gets the static
            // MxDateTime patterns instead of anything read from the instance.
            NewCustomChild.Date1.NullPossible = mxCustomChild.Date1.NullPossible;
            NewCustomChild.Date1.TimeValue = mxCustomChild.Date1.TimeValue;
            NewCustomChild.Date1.DateValue = mxCustomChild.Date1.DateValue;
            NewCustomChild.Date1.Value = mxCustomChild.Date1.Value;
            NewCustomChild.Date1.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewCustomChild.Date1.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewCustomChild.Date1.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCustomChild.Date1.Key = mxCustomChild.Date1.Key;
            NewCustomChild.Date1.OptionListDefined = mxCustomChild.Date1.OptionListDefined;
            NewCustomChild.Date1.OptionListExclusive = mxCustomChild.Date1.OptionListExclusive;
            NewCustomChild.Date1.Mandatory = mxCustomChild.Date1.Mandatory;
            NewCustomChild.Date1.OptionListId = mxCustomChild.Date1.OptionListId;
            NewCustomChild.Date1.ResourceId = mxCustomChild.Date1.ResourceId;
            NewCustomChild.Date1.Modifiable = mxCustomChild.Date1.Modifiable;
            NewCustomChild.Date1.FieldLabel = mxCustomChild.Date1.FieldLabel;
            NewCustomChild.Date1.FieldName = mxCustomChild.Date1.FieldName;
            NewCustomChild.Date1.Tag = mxCustomChild.Date1.Tag;
            // Date2 is copied with the same 17 assignments as Date1, again taking the patterns
            // from MxDateTime.
            NewCustomChild.Date2.NullPossible = mxCustomChild.Date2.NullPossible;
            NewCustomChild.Date2.TimeValue = mxCustomChild.Date2.TimeValue;
            NewCustomChild.Date2.DateValue = mxCustomChild.Date2.DateValue;
            NewCustomChild.Date2.Value = mxCustomChild.Date2.Value;
            NewCustomChild.Date2.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewCustomChild.Date2.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewCustomChild.Date2.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCustomChild.Date2.Key = mxCustomChild.Date2.Key;
            NewCustomChild.Date2.OptionListDefined = mxCustomChild.Date2.OptionListDefined;
            NewCustomChild.Date2.OptionListExclusive = mxCustomChild.Date2.OptionListExclusive;
            NewCustomChild.Date2.Mandatory = mxCustomChild.Date2.Mandatory;
            NewCustomChild.Date2.OptionListId = mxCustomChild.Date2.OptionListId;
            NewCustomChild.Date2.ResourceId = mxCustomChild.Date2.ResourceId;
            NewCustomChild.Date2.Modifiable = mxCustomChild.Date2.Modifiable;
            NewCustomChild.Date2.FieldLabel = mxCustomChild.Date2.FieldLabel;
            NewCustomChild.Date2.FieldName = mxCustomChild.Date2.FieldName;
            NewCustomChild.Date2.Tag = mxCustomChild.Date2.Tag;
            NewCustomChild.Date3.NullPossible = mxCustomChild.Date3.NullPossible;
            NewCustomChild.Date3.TimeValue = mxCustomChild.Date3.TimeValue;
            NewCustomChild.Date3.DateValue = mxCustomChild.Date3.DateValue;
            NewCustomChild.Date3.Value = mxCustomChild.Date3.Value;
            NewCustomChild.Date3.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewCustomChild.Date3.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewCustomChild.Date3.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCustomChild.Date3.Key = mxCustomChild.Date3.Key;
            NewCustomChild.Date3.OptionListDefined = mxCustomChild.Date3.OptionListDefined;
            NewCustomChild.Date3.OptionListExclusive = mxCustomChild.Date3.OptionListExclusive;
            NewCustomChild.Date3.Mandatory = mxCustomChild.Date3.Mandatory;
            NewCustomChild.Date3.OptionListId = mxCustomChild.Date3.OptionListId;
            NewCustomChild.Date3.ResourceId = mxCustomChild.Date3.ResourceId;
            NewCustomChild.Date3.Modifiable = mxCustomChild.Date3.Modifiable;
            NewCustomChild.Date3.FieldLabel = mxCustomChild.Date3.FieldLabel;
            NewCustomChild.Date3.FieldName = mxCustomChild.Date3.FieldName;
            NewCustomChild.Date3.Tag = mxCustomChild.Date3.Tag;
            NewCustomChild.Date4.NullPossible = mxCustomChild.Date4.NullPossible;
            NewCustomChild.Date4.TimeValue = mxCustomChild.Date4.TimeValue;
            NewCustomChild.Date4.DateValue = mxCustomChild.Date4.DateValue;
            NewCustomChild.Date4.Value = mxCustomChild.Date4.Value;
            NewCustomChild.Date4.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewCustomChild.Date4.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewCustomChild.Date4.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCustomChild.Date4.Key = mxCustomChild.Date4.Key;
            NewCustomChild.Date4.OptionListDefined = mxCustomChild.Date4.OptionListDefined;
            NewCustomChild.Date4.OptionListExclusive = mxCustomChild.Date4.OptionListExclusive;
            NewCustomChild.Date4.Mandatory = mxCustomChild.Date4.Mandatory;
            NewCustomChild.Date4.OptionListId = mxCustomChild.Date4.OptionListId;
            NewCustomChild.Date4.ResourceId = mxCustomChild.Date4.ResourceId;
            NewCustomChild.Date4.Modifiable = mxCustomChild.Date4.Modifiable;
            NewCustomChild.Date4.FieldLabel = mxCustomChild.Date4.FieldLabel;
            NewCustomChild.Date4.FieldName = mxCustomChild.Date4.FieldName;
            NewCustomChild.Date4.Tag = mxCustomChild.Date4.Tag;
            // Currency1 is the first of four currency-type groups. Its extra property is
            // DecimalPlaces, and its Value comes after DecimalPlaces and both limits, which is the
            // reverse of the number groups, where Value leads.
            NewCustomChild.Currency1.DecimalPlaces = mxCustomChild.Currency1.DecimalPlaces;
            NewCustomChild.Currency1.MaximumValue = mxCustomChild.Currency1.MaximumValue;
            NewCustomChild.Currency1.MinimumValue = mxCustomChild.Currency1.MinimumValue;
            // Value and its limits are forwarded without rounding to DecimalPlaces. Any rounding
            // or range check is left to whatever consumes the record.
            NewCustomChild.Currency1.Value = mxCustomChild.Currency1.Value;
            NewCustomChild.Currency1.Key = mxCustomChild.Currency1.Key;
            NewCustomChild.Currency1.OptionListDefined = mxCustomChild.Currency1.OptionListDefined;
            NewCustomChild.Currency1.OptionListExclusive = mxCustomChild.Currency1.OptionListExclusive;
            NewCustomChild.Currency1.Mandatory = mxCustomChild.Currency1.Mandatory;
            NewCustomChild.Currency1.OptionListId = mxCustomChild.Currency1.OptionListId;
            NewCustomChild.Currency1.ResourceId = mxCustomChild.Currency1.ResourceId;
            NewCustomChild.Currency1.Modifiable = mxCustomChild.Currency1.Modifiable;
            NewCustomChild.Currency1.FieldLabel = mxCustomChild.Currency1.FieldLabel;
            NewCustomChild.Currency1.FieldName = mxCustomChild.Currency1.FieldName;
            NewCustomChild.Currency1.Tag = mxCustomChild.Currency1.Tag;
            // Currency2 to Currency4 repeat Currency1's 14 assignments, each reading only its own
            // library field.
            NewCustomChild.Currency2.DecimalPlaces = mxCustomChild.Currency2.DecimalPlaces;
            NewCustomChild.Currency2.MaximumValue = mxCustomChild.Currency2.MaximumValue;
            NewCustomChild.Currency2.MinimumValue = mxCustomChild.Currency2.MinimumValue;
            NewCustomChild.Currency2.Value = mxCustomChild.Currency2.Value;
            NewCustomChild.Currency2.Key = mxCustomChild.Currency2.Key;
            NewCustomChild.Currency2.OptionListDefined = mxCustomChild.Currency2.OptionListDefined;
            NewCustomChild.Currency2.OptionListExclusive = mxCustomChild.Currency2.OptionListExclusive;
            NewCustomChild.Currency2.Mandatory = mxCustomChild.Currency2.Mandatory;
            NewCustomChild.Currency2.OptionListId = mxCustomChild.Currency2.OptionListId;
            NewCustomChild.Currency2.ResourceId = mxCustomChild.Currency2.ResourceId;
            NewCustomChild.Currency2.Modifiable = mxCustomChild.Currency2.Modifiable;
            NewCustomChild.Currency2.FieldLabel = mxCustomChild.Currency2.FieldLabel;
            NewCustomChild.Currency2.FieldName = mxCustomChild.Currency2.FieldName;
            NewCustomChild.Currency2.Tag = mxCustomChild.Currency2.Tag;
            NewCustomChild.Currency3.DecimalPlaces = mxCustomChild.Currency3.DecimalPlaces;
            NewCustomChild.Currency3.MaximumValue = mxCustomChild.Currency3.MaximumValue;
            NewCustomChild.Currency3.MinimumValue = mxCustomChild.Currency3.MinimumValue;
            NewCustomChild.Currency3.Value = mxCustomChild.Currency3.Value;
            NewCustomChild.Currency3.Key = mxCustomChild.Currency3.Key;
            NewCustomChild.Currency3.OptionListDefined = mxCustomChild.Currency3.OptionListDefined;
            NewCustomChild.Currency3.OptionListExclusive = mxCustomChild.Currency3.OptionListExclusive;
            NewCustomChild.Currency3.Mandatory = mxCustomChild.Currency3.Mandatory;
            NewCustomChild.Currency3.OptionListId = mxCustomChild.Currency3.OptionListId;
            NewCustomChild.Currency3.ResourceId = mxCustomChild.Currency3.ResourceId;
            NewCustomChild.Currency3.Modifiable = mxCustomChild.Currency3.Modifiable;
            NewCustomChild.Currency3.FieldLabel = mxCustomChild.Currency3.FieldLabel;
            NewCustomChild.Currency3.FieldName = mxCustomChild.Currency3.FieldName;
            NewCustomChild.Currency3.Tag = mxCustomChild.Currency3.Tag;
            // Currency4 is the last currency group. After it come ModifiedBy and LastModifyDate,
            // which return to the text and date patterns.
            NewCustomChild.Currency4.DecimalPlaces = mxCustomChild.Currency4.DecimalPlaces;
            NewCustomChild.Currency4.MaximumValue = mxCustomChild.Currency4.MaximumValue;
            NewCustomChild.Currency4.MinimumValue = mxCustomChild.Currency4.MinimumValue;
            NewCustomChild.Currency4.Value = mxCustomChild.Currency4.Value;
            NewCustomChild.Currency4.Key = mxCustomChild.Currency4.Key;
            NewCustomChild.Currency4.OptionListDefined = mxCustomChild.Currency4.OptionListDefined;
            NewCustomChild.Currency4.OptionListExclusive = mxCustomChild.Currency4.OptionListExclusive;
            NewCustomChild.Currency4.Mandatory = mxCustomChild.Currency4.Mandatory;
            NewCustomChild.Currency4.OptionListId = mxCustomChild.Currency4.OptionListId;
            NewCustomChild.Currency4.ResourceId = mxCustomChild.Currency4.ResourceId;
            NewCustomChild.Currency4.Modifiable = mxCustomChild.Currency4.Modifiable;
            NewCustomChild.Currency4.FieldLabel = mxCustomChild.Currency4.FieldLabel;
            NewCustomChild.Currency4.FieldName = mxCustomChild.Currency4.FieldName;
            NewCustomChild.Currency4.Tag = mxCustomChild.Currency4.Tag;
            // ModifiedBy and LastModifyDate, like Creator and CreationDate, are forwarded with the
            // library defaults. This method does not stamp the caller or the current time into
            // them.
            NewCustomChild.ModifiedBy.MustBeUserOrGroupKey = mxCustomChild.ModifiedBy.MustBeUserOrGroupKey;
            NewCustomChild.ModifiedBy.MustBeUserKey = mxCustomChild.ModifiedBy.MustBeUserKey;
            NewCustomChild.ModifiedBy.MaximumCharacters = mxCustomChild.ModifiedBy.MaximumCharacters;
            NewCustomChild.ModifiedBy.MinimumCharacters = mxCustomChild.ModifiedBy.MinimumCharacters;
            NewCustomChild.ModifiedBy.Value = mxCustomChild.ModifiedBy.Value;
            NewCustomChild.ModifiedBy.Key = mxCustomChild.ModifiedBy.Key;
            NewCustomChild.ModifiedBy.OptionListDefined = mxCustomChild.ModifiedBy.OptionListDefined;
            NewCustomChild.ModifiedBy.OptionListExclusive = mxCustomChild.ModifiedBy.OptionListExclusive;
            NewCustomChild.ModifiedBy.Mandatory = mxCustomChild.ModifiedBy.Mandatory;
            NewCustomChild.ModifiedBy.OptionListId = mxCustomChild.ModifiedBy.OptionListId;
            NewCustomChild.ModifiedBy.ResourceId = mxCustomChild.ModifiedBy.ResourceId;
            NewCustomChild.ModifiedBy.Modifiable = mxCustomChild.ModifiedBy.Modifiable;
            NewCustomChild.ModifiedBy.FieldLabel = mxCustomChild.ModifiedBy.FieldLabel;
            NewCustomChild.ModifiedBy.FieldName = mxCustomChild.ModifiedBy.FieldName;
            NewCustomChild.ModifiedBy.Tag = mxCustomChild.ModifiedBy.Tag;
            // LastModifyDate is the sixth and last date group, copied with the same 17 assignments
            // as CreationDate.
            NewCustomChild.LastModifyDate.NullPossible = mxCustomChild.LastModifyDate.NullPossible;
            NewCustomChild.LastModifyDate.TimeValue = mxCustomChild.LastModifyDate.TimeValue;
            NewCustomChild.LastModifyDate.DateValue = mxCustomChild.LastModifyDate.DateValue;
            NewCustomChild.LastModifyDate.Value = mxCustomChild.LastModifyDate.Value;
            NewCustomChild.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewCustomChild.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewCustomChild.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCustomChild.LastModifyDate.Key = mxCustomChild.LastModifyDate.Key;
            NewCustomChild.LastModifyDate.OptionListDefined = mxCustomChild.LastModifyDate.OptionListDefined;
            NewCustomChild.LastModifyDate.OptionListExclusive = mxCustomChild.LastModifyDate.OptionListExclusive;
            NewCustomChild.LastModifyDate.Mandatory = mxCustomChild.LastModifyDate.Mandatory;
            NewCustomChild.LastModifyDate.OptionListId = mxCustomChild.LastModifyDate.OptionListId;
            NewCustomChild.LastModifyDate.ResourceId = mxCustomChild.LastModifyDate.ResourceId;
            NewCustomChild.LastModifyDate.Modifiable = mxCustomChild.LastModifyDate.Modifiable;
            NewCustomChild.LastModifyDate.FieldLabel = mxCustomChild.LastModifyDate.FieldLabel;
            NewCustomChild.LastModifyDate.FieldName = mxCustomChild.LastModifyDate.FieldName;
            NewCustomChild.LastModifyDate.Tag = mxCustomChild.LastModifyDate.Tag;
            // OwnerAddressBook and Key are assigned directly on the record rather than through a
            // field group, so they carry none of the Mandatory, Modifiable or option-list settings
            // the groups have. OwnerAddressBook is assigned as a whole in a single statement and
            // is not taken apart here.
            NewCustomChild.OwnerAddressBook = mxCustomChild.OwnerAddressBook;
            // This is the record's own Key, not any field's. It is assigned last, so once it is
            // set the object is fully populated and the method goes on to return with retVal still
            // true.
            NewCustomChild.Key = mxCustomChild.Key;
        }
        catch (MxException mxEx)
        {
            // This catch can be reached from any point in the try, including the library
            // constructor, so the return value alone does not tell the caller how far the copy
            // got.
            retVal = false;
            // A new ErrorMessage replaces the null assigned at the start. It is created only on
            // this path, so a non-null errMsg and a false return always occur together.
            errMsg = new ErrorMessage();
            // Only ErrorDetail and ErrorMessage are transferred from the caught MxException. The
            // text reaching the client is exactly what the library placed on those two properties.
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }

        // This is the single exit point: retVal is true on success and false after an MxException.
        // In both cases both out parameters have been assigned, as C# requires.
        return retVal;
    }
}
