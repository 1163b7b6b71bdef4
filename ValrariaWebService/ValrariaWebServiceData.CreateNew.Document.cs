/*
 * Builds a new Valraria.Data.Document and copies its field settings into a web-service Document,
 * which goes back to the caller through an out parameter. The caller gets a blank record with its
 * defaults, limits, labels and option-list settings. Each field is copied property by property,
 * grouped by field shape: numeric-style fields carry Value, MaximumValue and MinimumValue, text
 * fields carry character limits and user or group key rules, and the date-time field carries its
 * date, time and pattern settings. Only MxException is caught; it becomes an ErrorMessage plus a
 * false return, while any other exception propagates to the web-service runtime.
 */
using System;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;
using System.Xml.Serialization;

public partial class ValrariaWebServiceData : WebService
{
    /// <summary>
    /// Exposed as a web method, so both out parameters are serialized into the response alongside
    /// the bool result. True means NewDocument is filled and errMsg is null; false means errMsg
    /// holds the failure text.
    /// </summary>
    [WebMethod]
    public bool CreateNewDocument(out Document NewDocument, out ErrorMessage errMsg)
    {
        // C# requires out parameters to be assigned on every path, including the catch path.
        // Starting them at null means a failure before NewDocument is created leaves the caller
        // with null.
        NewDocument = null;
        errMsg = null;
        // Flipped only in the MxException handler; every path that finishes the try block returns
        // true.
        bool scs = true;

        try
        {
        
            // All values sent back come from this freshly constructed instance, so the defaults
            // the client sees are whatever this constructor sets up.
            Valraria.Data.Document document = new Valraria.Data.Document();

            #region ValrariaObjectToNetObjectConversion

            // The field properties of the new object (RecordId, Owner, and so on) are dereferenced
            // straight away, so the Document constructor must create them. A null there would
            // raise a NullReferenceException, which the MxException handler does not catch. If an
            // MxException is thrown after this line, NewDocument keeps whatever was assigned
            // before the throw.
            NewDocument = new Document();

            // RecordId is copied with the numeric-field shape: Value and its
            // MaximumValue/MinimumValue bounds, then the metadata shared by all fields (Key,
            // option-list flags and id, Mandatory, ResourceId, Modifiable, FieldLabel, FieldName,
            // Tag).
            NewDocument.RecordId.Value = document.RecordId.Value;
            NewDocument.RecordId.MaximumValue = document.RecordId.MaximumValue;
            NewDocument.RecordId.MinimumValue = document.RecordId.MinimumValue;
            NewDocument.RecordId.Key = document.RecordId.Key;
            NewDocument.RecordId.OptionListDefined = document.RecordId.OptionListDefined;
            NewDocument.RecordId.OptionListExclusive = document.RecordId.OptionListExclusive;
            NewDocument.RecordId.Mandatory = document.RecordId.Mandatory;
            NewDocument.RecordId.OptionListId = document.RecordId.OptionListId;
            NewDocument.RecordId.ResourceId = document.RecordId.ResourceId;
            NewDocument.RecordId.Modifiable = document.RecordId.Modifiable;
            NewDocument.RecordId.FieldLabel = document.RecordId.FieldLabel;
            NewDocument.RecordId.FieldName = document.RecordId.FieldName;
            NewDocument.RecordId.Tag = document.RecordId.Tag;

            // Owner is copied with the text-field shape: the two key-kind flags and the
            // MaximumCharacters/MinimumCharacters limits come first, then Value and the shared
            // metadata.
            NewDocument.Owner.MustBeUserOrGroupKey = document.Owner.MustBeUserOrGroupKey;
            NewDocument.Owner.MustBeUserKey = document.Owner.MustBeUserKey;
            NewDocument.Owner.MaximumCharacters = document.Owner.MaximumCharacters;
            NewDocument.Owner.MinimumCharacters = document.Owner.MinimumCharacters;
            NewDocument.Owner.Value = document.Owner.Value;
            NewDocument.Owner.Key = document.Owner.Key;
            NewDocument.Owner.OptionListDefined = document.Owner.OptionListDefined;
            NewDocument.Owner.OptionListExclusive = document.Owner.OptionListExclusive;
            NewDocument.Owner.Mandatory = document.Owner.Mandatory;
            NewDocument.Owner.OptionListId = document.Owner.OptionListId;
            NewDocument.Owner.ResourceId = document.Owner.ResourceId;
            NewDocument.Owner.Modifiable = document.Owner.Modifiable;
            NewDocument.Owner.FieldLabel = document.Owner.FieldLabel;
            NewDocument.Owner.FieldName = document.Owner.FieldName;
            NewDocument.Owner.Tag = document.Owner.Tag;

            // Description uses the same text-field shape as Owner, property for property.
            NewDocument.Description.MustBeUserOrGroupKey = document.Description.MustBeUserOrGroupKey;
            NewDocument.Description.MustBeUserKey = document.Description.MustBeUserKey;
            NewDocument.Description.MaximumCharacters = document.Description.MaximumCharacters;
            NewDocument.Description.MinimumCharacters = document.Description.MinimumCharacters;
            NewDocument.Description.Value = document.Description.Value;
            NewDocument.Description.Key = document.Description.Key;
            NewDocument.Description.OptionListDefined = document.Description.OptionListDefined;
            NewDocument.Description.OptionListExclusive = document.Description.OptionListExclusive;
            NewDocument.Description.Mandatory = document.Description.Mandatory;
            NewDocument.Description.OptionListId = document.Description.OptionListId;
            NewDocument.Description.ResourceId = document.Description.ResourceId;
            NewDocument.Description.Modifiable = document.Description.Modifiable;
            NewDocument.Description.FieldLabel = document.Description.FieldLabel;
            NewDocument.Description.FieldName = document.Description.FieldName;
            NewDocument.Description.Tag = document.Description.Tag;

            // The date-time field carries NullPossible plus separate TimeValue, DateValue and
            // combined Value, each copied from the instance.
            NewDocument.DateTime.NullPossible = document.DateTime.NullPossible;
            NewDocument.DateTime.TimeValue = document.DateTime.TimeValue;
            NewDocument.DateTime.DateValue = document.DateTime.DateValue;
            NewDocument.DateTime.Value = document.DateTime.Value;
            // These three patterns are read from static members of MxDateTime, not from
            // document.DateTime. Every Document returned here therefore gets the same class-wide
            // formats.
            NewDocument.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewDocument.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewDocument.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // The shared field metadata follows, in the same order as for the other fields.
            NewDocument.DateTime.Key = document.DateTime.Key;
            NewDocument.DateTime.OptionListDefined = document.DateTime.OptionListDefined;
            NewDocument.DateTime.OptionListExclusive = document.DateTime.OptionListExclusive;
            NewDocument.DateTime.Mandatory = document.DateTime.Mandatory;
            NewDocument.DateTime.OptionListId = document.DateTime.OptionListId;
            NewDocument.DateTime.ResourceId = document.DateTime.ResourceId;
            NewDocument.DateTime.Modifiable = document.DateTime.Modifiable;
            NewDocument.DateTime.FieldLabel = document.DateTime.FieldLabel;
            NewDocument.DateTime.FieldName = document.DateTime.FieldName;
            NewDocument.DateTime.Tag = document.DateTime.Tag;

            // Creator uses the text-field shape, like Owner and Description.
            NewDocument.Creator.MustBeUserOrGroupKey = document.Creator.MustBeUserOrGroupKey;
            NewDocument.Creator.MustBeUserKey = document.Creator.MustBeUserKey;
            NewDocument.Creator.MaximumCharacters = document.Creator.MaximumCharacters;
            NewDocument.Creator.MinimumCharacters = document.Creator.MinimumCharacters;
            NewDocument.Creator.Value = document.Creator.Value;
            NewDocument.Creator.Key = document.Creator.Key;
            NewDocument.Creator.OptionListDefined = document.Creator.OptionListDefined;
            NewDocument.Creator.OptionListExclusive = document.Creator.OptionListExclusive;
            NewDocument.Creator.Mandatory = document.Creator.Mandatory;
            NewDocument.Creator.OptionListId = document.Creator.OptionListId;
            NewDocument.Creator.ResourceId = document.Creator.ResourceId;
            NewDocument.Creator.Modifiable = document.Creator.Modifiable;
            NewDocument.Creator.FieldLabel = document.Creator.FieldLabel;
            NewDocument.Creator.FieldName = document.Creator.FieldName;
            NewDocument.Creator.Tag = document.Creator.Tag;

            // IsANote is copied with the numeric-field shape (Value with Maximum/Minimum bounds),
            // not as a text field.
            NewDocument.IsANote.Value = document.IsANote.Value;
            NewDocument.IsANote.MaximumValue = document.IsANote.MaximumValue;
            NewDocument.IsANote.MinimumValue = document.IsANote.MinimumValue;
            NewDocument.IsANote.Key = document.IsANote.Key;
            NewDocument.IsANote.OptionListDefined = document.IsANote.OptionListDefined;
            NewDocument.IsANote.OptionListExclusive = document.IsANote.OptionListExclusive;
            NewDocument.IsANote.Mandatory = document.IsANote.Mandatory;
            NewDocument.IsANote.OptionListId = document.IsANote.OptionListId;
            NewDocument.IsANote.ResourceId = document.IsANote.ResourceId;
            NewDocument.IsANote.Modifiable = document.IsANote.Modifiable;
            NewDocument.IsANote.FieldLabel = document.IsANote.FieldLabel;
            NewDocument.IsANote.FieldName = document.IsANote.FieldName;
            NewDocument.IsANote.Tag = document.IsANote.Tag;

            // NoteText follows the text-field shape.
            NewDocument.NoteText.MustBeUserOrGroupKey = document.NoteText.MustBeUserOrGroupKey;
            NewDocument.NoteText.MustBeUserKey = document.NoteText.MustBeUserKey;
            NewDocument.NoteText.MaximumCharacters = document.NoteText.MaximumCharacters;
            NewDocument.NoteText.MinimumCharacters = document.NoteText.MinimumCharacters;
            NewDocument.NoteText.Value = document.NoteText.Value;
            NewDocument.NoteText.Key = document.NoteText.Key;
            NewDocument.NoteText.OptionListDefined = document.NoteText.OptionListDefined;
            NewDocument.NoteText.OptionListExclusive = document.NoteText.OptionListExclusive;
            NewDocument.NoteText.Mandatory = document.NoteText.Mandatory;
            NewDocument.NoteText.OptionListId = document.NoteText.OptionListId;
            NewDocument.NoteText.ResourceId = document.NoteText.ResourceId;
            NewDocument.NoteText.Modifiable = document.NoteText.Modifiable;
            NewDocument.NoteText.FieldLabel = document.NoteText.FieldLabel;
            NewDocument.NoteText.FieldName = document.NoteText.FieldName;
            NewDocument.NoteText.Tag = document.NoteText.Tag;

            // LongDescription follows the text-field shape; its MaximumCharacters is passed
            // through unchanged from the source field.
            NewDocument.LongDescription.MustBeUserOrGroupKey = document.LongDescription.MustBeUserOrGroupKey;
            NewDocument.LongDescription.MustBeUserKey = document.LongDescription.MustBeUserKey;
            NewDocument.LongDescription.MaximumCharacters = document.LongDescription.MaximumCharacters;
            NewDocument.LongDescription.MinimumCharacters = document.LongDescription.MinimumCharacters;
            NewDocument.LongDescription.Value = document.LongDescription.Value;
            NewDocument.LongDescription.Key = document.LongDescription.Key;
            NewDocument.LongDescription.OptionListDefined = document.LongDescription.OptionListDefined;
            NewDocument.LongDescription.OptionListExclusive = document.LongDescription.OptionListExclusive;
            NewDocument.LongDescription.Mandatory = document.LongDescription.Mandatory;
            NewDocument.LongDescription.OptionListId = document.LongDescription.OptionListId;
            NewDocument.LongDescription.ResourceId = document.LongDescription.ResourceId;
            NewDocument.LongDescription.Modifiable = document.LongDescription.Modifiable;
            NewDocument.LongDescription.FieldLabel = document.LongDescription.FieldLabel;
            NewDocument.LongDescription.FieldName = document.LongDescription.FieldName;
            NewDocument.LongDescription.Tag = document.LongDescription.Tag;

            // DocumentBytes is copied with the numeric-field shape, the same property set as
            // RecordId and IsANote.
            NewDocument.DocumentBytes.Value = document.DocumentBytes.Value;
            NewDocument.DocumentBytes.MaximumValue = document.DocumentBytes.MaximumValue;
            NewDocument.DocumentBytes.MinimumValue = document.DocumentBytes.MinimumValue;
            NewDocument.DocumentBytes.Key = document.DocumentBytes.Key;
            NewDocument.DocumentBytes.OptionListDefined = document.DocumentBytes.OptionListDefined;
            NewDocument.DocumentBytes.OptionListExclusive = document.DocumentBytes.OptionListExclusive;
            NewDocument.DocumentBytes.Mandatory = document.DocumentBytes.Mandatory;
            NewDocument.DocumentBytes.OptionListId = document.DocumentBytes.OptionListId;
            NewDocument.DocumentBytes.ResourceId = document.DocumentBytes.ResourceId;
            NewDocument.DocumentBytes.Modifiable = document.DocumentBytes.Modifiable;
            NewDocument.DocumentBytes.FieldLabel = document.DocumentBytes.FieldLabel;
            NewDocument.DocumentBytes.FieldName = document.DocumentBytes.FieldName;
            NewDocument.DocumentBytes.Tag = document.DocumentBytes.Tag;

            // Category follows the text-field shape.
            NewDocument.Category.MustBeUserOrGroupKey = document.Category.MustBeUserOrGroupKey;
            NewDocument.Category.MustBeUserKey = document.Category.MustBeUserKey;
            NewDocument.Category.MaximumCharacters = document.Category.MaximumCharacters;
            NewDocument.Category.MinimumCharacters = document.Category.MinimumCharacters;
            NewDocument.Category.Value = document.Category.Value;
            NewDocument.Category.Key = document.Category.Key;
            NewDocument.Category.OptionListDefined = document.Category.OptionListDefined;
            NewDocument.Category.OptionListExclusive = document.Category.OptionListExclusive;
            NewDocument.Category.Mandatory = document.Category.Mandatory;
            NewDocument.Category.OptionListId = document.Category.OptionListId;
            NewDocument.Category.ResourceId = document.Category.ResourceId;
            NewDocument.Category.Modifiable = document.Category.Modifiable;
            NewDocument.Category.FieldLabel = document.Category.FieldLabel;
            NewDocument.Category.FieldName = document.Category.FieldName;
            NewDocument.Category.Tag = document.Category.Tag;

            // Type is copied with the numeric-field shape.
            NewDocument.Type.Value = document.Type.Value;
            NewDocument.Type.MaximumValue = document.Type.MaximumValue;
            NewDocument.Type.MinimumValue = document.Type.MinimumValue;
            NewDocument.Type.Key = document.Type.Key;
            NewDocument.Type.OptionListDefined = document.Type.OptionListDefined;
            NewDocument.Type.OptionListExclusive = document.Type.OptionListExclusive;
            NewDocument.Type.Mandatory = document.Type.Mandatory;
            NewDocument.Type.OptionListId = document.Type.OptionListId;
            NewDocument.Type.ResourceId = document.Type.ResourceId;
            NewDocument.Type.Modifiable = document.Type.Modifiable;
            NewDocument.Type.FieldLabel = document.Type.FieldLabel;
            NewDocument.Type.FieldName = document.Type.FieldName;
            NewDocument.Type.Tag = document.Type.Tag;

            // TypeName follows the text-field shape, the last field block before the
            // document-level properties.
            NewDocument.TypeName.MustBeUserOrGroupKey = document.TypeName.MustBeUserOrGroupKey;
            NewDocument.TypeName.MustBeUserKey = document.TypeName.MustBeUserKey;
            NewDocument.TypeName.MaximumCharacters = document.TypeName.MaximumCharacters;
            NewDocument.TypeName.MinimumCharacters = document.TypeName.MinimumCharacters;
            NewDocument.TypeName.Value = document.TypeName.Value;
            NewDocument.TypeName.Key = document.TypeName.Key;
            NewDocument.TypeName.OptionListDefined = document.TypeName.OptionListDefined;
            NewDocument.TypeName.OptionListExclusive = document.TypeName.OptionListExclusive;
            NewDocument.TypeName.Mandatory = document.TypeName.Mandatory;
            NewDocument.TypeName.OptionListId = document.TypeName.OptionListId;
            NewDocument.TypeName.ResourceId = document.TypeName.ResourceId;
            NewDocument.TypeName.Modifiable = document.TypeName.Modifiable;
            NewDocument.TypeName.FieldLabel = document.TypeName.FieldLabel;
            NewDocument.TypeName.FieldName = document.TypeName.FieldName;
            NewDocument.TypeName.Tag = document.TypeName.Tag;

            // Unlike the blocks above, these two are document-level properties assigned directly
            // rather than property by property. A field added to the Valraria document only
            // reaches clients if it gets its own block in this region.
            NewDocument.OwnerAddressBook = document.OwnerAddressBook;
            // The document's own Key is set last; each field's Key was copied separately within
            // its block.
            NewDocument.Key = document.Key;

            #endregion ValrariaObjectToNetObjectConversion

        }

        catch (MxException MxError)
        {
            // Marks the call as failed. NewDocument is not reset here, so callers should rely on
            // the return value rather than on NewDocument being null.
            scs = false;

            // errMsg is created only on this path; after a successful call it stays null.
            errMsg = new ErrorMessage();

            // Detail and Message come straight from the MxException's ErrorDetail and
            // ErrorMessage, so the client sees exactly what the data layer reported.
            errMsg.Detail = MxError.ErrorDetail;
            errMsg.Message = MxError.ErrorMessage;
        }
        // True unless an MxException was caught; other exceptions never reach this line.
        return scs;
    }
}
