/*
 * Builds a blank article for a web-service client by creating a fresh Valraria.Data.Article and
 * copying each of its fields into the service's own Article type, which the web method hands back
 * through an out parameter. Every field block copies the shared MxField settings (key, option-list
 * settings, mandatory and modifiable flags, label, name, tag) plus the settings of its kind: value
 * range, text length and user or group key rules, or date and time values with format patterns.
 * Data flows one way, from the library object to the out object, and the service stores nothing
 * between calls.
 */
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <remarks/>
    [System.Web.Services.WebMethod]
    public bool CreateNewArticle(out Article NewArticle, out ErrorMessage errMsg) {
        // The result starts as true and only the MxException handler turns it false, so a normal
        // run through every copy step reports success.
        bool success = true;
        // Both out parameters must be assigned before any exit, so they start as null; errMsg
        // stays null on success, and NewArticle stays null if constructing the source object
        // fails.
        NewArticle = null;
        errMsg = null;
        // Only MxException is caught below, so any other exception raised by these property reads
        // or writes leaves the web method without a return value.
        try {
            // The library object is created and never saved or changed here, so its default values
            // and field rules are what the client receives as the starting state of a new article.
            Valraria.Data.Article source = new Valraria.Data.Article();
            // The copy code writes straight into members such as NewArticle.RecordId, so those
            // nested field objects must already exist once the Article constructor returns. If one
            // is null, the write fails with an exception that the handler below does not catch.
            NewArticle = new Article();
            // Holds the current source field as its MxField base type, so the common settings at
            // the end of every block are read the same way for each field kind.
            Valraria.Data.MxField field;

            // Each block follows the same order: point field at the source member, copy the
            // kind-specific settings through the typed member, then copy the common settings
            // through field. Adding a field to the article means adding one more block of this
            // shape.
            field = source.RecordId;
            // Range-style field: the current value is copied together with its minimum and
            // maximum, so the client sees the same bounds the library object holds.
            NewArticle.RecordId.Value = source.RecordId.Value;
            NewArticle.RecordId.MaximumValue = source.RecordId.MaximumValue;
            NewArticle.RecordId.MinimumValue = source.RecordId.MinimumValue;
            NewArticle.RecordId.Key = field.Key;
            NewArticle.RecordId.OptionListDefined = field.OptionListDefined;
            NewArticle.RecordId.OptionListExclusive = field.OptionListExclusive;
            NewArticle.RecordId.Mandatory = field.Mandatory;
            NewArticle.RecordId.OptionListId = field.OptionListId;
            NewArticle.RecordId.ResourceId = field.ResourceId;
            NewArticle.RecordId.Modifiable = field.Modifiable;
            NewArticle.RecordId.FieldLabel = field.FieldLabel;
            NewArticle.RecordId.FieldName = field.FieldName;
            NewArticle.RecordId.Tag = field.Tag;

            // Text-style field: besides the value, it carries minimum and maximum character counts
            // and two flags, MustBeUserKey and MustBeUserOrGroupKey, which are copied unchanged.
            field = source.Creator;
            NewArticle.Creator.MustBeUserOrGroupKey = source.Creator.MustBeUserOrGroupKey;
            NewArticle.Creator.MustBeUserKey = source.Creator.MustBeUserKey;
            NewArticle.Creator.MaximumCharacters = source.Creator.MaximumCharacters;
            NewArticle.Creator.MinimumCharacters = source.Creator.MinimumCharacters;
            NewArticle.Creator.Value = source.Creator.Value;
            NewArticle.Creator.Key = field.Key;
            NewArticle.Creator.OptionListDefined = field.OptionListDefined;
            NewArticle.Creator.OptionListExclusive = field.OptionListExclusive;
            NewArticle.Creator.Mandatory = field.Mandatory;
            NewArticle.Creator.OptionListId = field.OptionListId;
            NewArticle.Creator.ResourceId = field.ResourceId;
            NewArticle.Creator.Modifiable = field.Modifiable;
            NewArticle.Creator.FieldLabel = field.FieldLabel;
            NewArticle.Creator.FieldName = field.FieldName;
            NewArticle.Creator.Tag = field.Tag;

            // Date-style field: NullPossible and the separate date and time values are copied
            // along with the combined value.
            field = source.CreationDate;
            NewArticle.CreationDate.NullPossible = source.CreationDate.NullPossible;
            NewArticle.CreationDate.TimeValue = source.CreationDate.TimeValue;
            NewArticle.CreationDate.DateValue = source.CreationDate.DateValue;
            NewArticle.CreationDate.Value = source.CreationDate.Value;
            // The three patterns come from static members of Valraria.Data.MxDateTime, not from
            // the source field, so every date field gets the same pattern strings no matter which
            // field is being copied.
            NewArticle.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewArticle.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewArticle.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewArticle.CreationDate.Key = field.Key;
            NewArticle.CreationDate.OptionListDefined = field.OptionListDefined;
            NewArticle.CreationDate.OptionListExclusive = field.OptionListExclusive;
            NewArticle.CreationDate.Mandatory = field.Mandatory;
            NewArticle.CreationDate.OptionListId = field.OptionListId;
            NewArticle.CreationDate.ResourceId = field.ResourceId;
            NewArticle.CreationDate.Modifiable = field.Modifiable;
            NewArticle.CreationDate.FieldLabel = field.FieldLabel;
            NewArticle.CreationDate.FieldName = field.FieldName;
            NewArticle.CreationDate.Tag = field.Tag;

            // Same date-style copy as CreationDate, including the same static patterns.
            field = source.LastModifyDate;
            NewArticle.LastModifyDate.NullPossible = source.LastModifyDate.NullPossible;
            NewArticle.LastModifyDate.TimeValue = source.LastModifyDate.TimeValue;
            NewArticle.LastModifyDate.DateValue = source.LastModifyDate.DateValue;
            NewArticle.LastModifyDate.Value = source.LastModifyDate.Value;
            NewArticle.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewArticle.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewArticle.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewArticle.LastModifyDate.Key = field.Key;
            NewArticle.LastModifyDate.OptionListDefined = field.OptionListDefined;
            NewArticle.LastModifyDate.OptionListExclusive = field.OptionListExclusive;
            NewArticle.LastModifyDate.Mandatory = field.Mandatory;
            NewArticle.LastModifyDate.OptionListId = field.OptionListId;
            NewArticle.LastModifyDate.ResourceId = field.ResourceId;
            NewArticle.LastModifyDate.Modifiable = field.Modifiable;
            NewArticle.LastModifyDate.FieldLabel = field.FieldLabel;
            NewArticle.LastModifyDate.FieldName = field.FieldName;
            NewArticle.LastModifyDate.Tag = field.Tag;

            // Same text-style copy as Creator, with value, length limits and key-rule flags.
            field = source.Owner;
            NewArticle.Owner.MustBeUserOrGroupKey = source.Owner.MustBeUserOrGroupKey;
            NewArticle.Owner.MustBeUserKey = source.Owner.MustBeUserKey;
            NewArticle.Owner.MaximumCharacters = source.Owner.MaximumCharacters;
            NewArticle.Owner.MinimumCharacters = source.Owner.MinimumCharacters;
            NewArticle.Owner.Value = source.Owner.Value;
            NewArticle.Owner.Key = field.Key;
            NewArticle.Owner.OptionListDefined = field.OptionListDefined;
            NewArticle.Owner.OptionListExclusive = field.OptionListExclusive;
            NewArticle.Owner.Mandatory = field.Mandatory;
            NewArticle.Owner.OptionListId = field.OptionListId;
            NewArticle.Owner.ResourceId = field.ResourceId;
            NewArticle.Owner.Modifiable = field.Modifiable;
            NewArticle.Owner.FieldLabel = field.FieldLabel;
            NewArticle.Owner.FieldName = field.FieldName;
            NewArticle.Owner.Tag = field.Tag;

            // Same range-style copy as RecordId: value, minimum and maximum.
            field = source.Flag;
            NewArticle.Flag.Value = source.Flag.Value;
            NewArticle.Flag.MaximumValue = source.Flag.MaximumValue;
            NewArticle.Flag.MinimumValue = source.Flag.MinimumValue;
            NewArticle.Flag.Key = field.Key;
            NewArticle.Flag.OptionListDefined = field.OptionListDefined;
            NewArticle.Flag.OptionListExclusive = field.OptionListExclusive;
            NewArticle.Flag.Mandatory = field.Mandatory;
            NewArticle.Flag.OptionListId = field.OptionListId;
            NewArticle.Flag.ResourceId = field.ResourceId;
            NewArticle.Flag.Modifiable = field.Modifiable;
            NewArticle.Flag.FieldLabel = field.FieldLabel;
            NewArticle.Flag.FieldName = field.FieldName;
            NewArticle.Flag.Tag = field.Tag;

            // Range-style again, copied the same way as Flag.
            field = source.Status;
            NewArticle.Status.Value = source.Status.Value;
            NewArticle.Status.MaximumValue = source.Status.MaximumValue;
            NewArticle.Status.MinimumValue = source.Status.MinimumValue;
            NewArticle.Status.Key = field.Key;
            NewArticle.Status.OptionListDefined = field.OptionListDefined;
            NewArticle.Status.OptionListExclusive = field.OptionListExclusive;
            NewArticle.Status.Mandatory = field.Mandatory;
            NewArticle.Status.OptionListId = field.OptionListId;
            NewArticle.Status.ResourceId = field.ResourceId;
            NewArticle.Status.Modifiable = field.Modifiable;
            NewArticle.Status.FieldLabel = field.FieldLabel;
            NewArticle.Status.FieldName = field.FieldName;
            NewArticle.Status.Tag = field.Tag;

            // The remaining blocks, from Name through Data, are all text-style and repeat the
            // Creator pattern field by field.
            field = source.Name;
            NewArticle.Name.MustBeUserOrGroupKey = source.Name.MustBeUserOrGroupKey;
            NewArticle.Name.MustBeUserKey = source.Name.MustBeUserKey;
            NewArticle.Name.MaximumCharacters = source.Name.MaximumCharacters;
            NewArticle.Name.MinimumCharacters = source.Name.MinimumCharacters;
            NewArticle.Name.Value = source.Name.Value;
            NewArticle.Name.Key = field.Key;
            NewArticle.Name.OptionListDefined = field.OptionListDefined;
            NewArticle.Name.OptionListExclusive = field.OptionListExclusive;
            NewArticle.Name.Mandatory = field.Mandatory;
            NewArticle.Name.OptionListId = field.OptionListId;
            NewArticle.Name.ResourceId = field.ResourceId;
            NewArticle.Name.Modifiable = field.Modifiable;
            NewArticle.Name.FieldLabel = field.FieldLabel;
            NewArticle.Name.FieldName = field.FieldName;
            NewArticle.Name.Tag = field.Tag;

            field = source.Extension;
            NewArticle.Extension.MustBeUserOrGroupKey = source.Extension.MustBeUserOrGroupKey;
            NewArticle.Extension.MustBeUserKey = source.Extension.MustBeUserKey;
            NewArticle.Extension.MaximumCharacters = source.Extension.MaximumCharacters;
            NewArticle.Extension.MinimumCharacters = source.Extension.MinimumCharacters;
            NewArticle.Extension.Value = source.Extension.Value;
            NewArticle.Extension.Key = field.Key;
            NewArticle.Extension.OptionListDefined = field.OptionListDefined;
            NewArticle.Extension.OptionListExclusive = field.OptionListExclusive;
            NewArticle.Extension.Mandatory = field.Mandatory;
            NewArticle.Extension.OptionListId = field.OptionListId;
            NewArticle.Extension.ResourceId = field.ResourceId;
            NewArticle.Extension.Modifiable = field.Modifiable;
            NewArticle.Extension.FieldLabel = field.FieldLabel;
            NewArticle.Extension.FieldName = field.FieldName;
            NewArticle.Extension.Tag = field.Tag;

            field = source.Description;
            NewArticle.Description.MustBeUserOrGroupKey = source.Description.MustBeUserOrGroupKey;
            NewArticle.Description.MustBeUserKey = source.Description.MustBeUserKey;
            NewArticle.Description.MaximumCharacters = source.Description.MaximumCharacters;
            NewArticle.Description.MinimumCharacters = source.Description.MinimumCharacters;
            NewArticle.Description.Value = source.Description.Value;
            NewArticle.Description.Key = field.Key;
            NewArticle.Description.OptionListDefined = field.OptionListDefined;
            NewArticle.Description.OptionListExclusive = field.OptionListExclusive;
            NewArticle.Description.Mandatory = field.Mandatory;
            NewArticle.Description.OptionListId = field.OptionListId;
            NewArticle.Description.ResourceId = field.ResourceId;
            NewArticle.Description.Modifiable = field.Modifiable;
            NewArticle.Description.FieldLabel = field.FieldLabel;
            NewArticle.Description.FieldName = field.FieldName;
            NewArticle.Description.Tag = field.Tag;

            field = source.KeyWords;
            NewArticle.KeyWords.MustBeUserOrGroupKey = source.KeyWords.MustBeUserOrGroupKey;
            NewArticle.KeyWords.MustBeUserKey = source.KeyWords.MustBeUserKey;
            NewArticle.KeyWords.MaximumCharacters = source.KeyWords.MaximumCharacters;
            NewArticle.KeyWords.MinimumCharacters = source.KeyWords.MinimumCharacters;
            NewArticle.KeyWords.Value = source.KeyWords.Value;
            NewArticle.KeyWords.Key = field.Key;
            NewArticle.KeyWords.OptionListDefined = field.OptionListDefined;
            NewArticle.KeyWords.OptionListExclusive = field.OptionListExclusive;
            NewArticle.KeyWords.Mandatory = field.Mandatory;
            NewArticle.KeyWords.OptionListId = field.OptionListId;
            NewArticle.KeyWords.ResourceId = field.ResourceId;
            NewArticle.KeyWords.Modifiable = field.Modifiable;
            NewArticle.KeyWords.FieldLabel = field.FieldLabel;
            NewArticle.KeyWords.FieldName = field.FieldName;
            NewArticle.KeyWords.Tag = field.Tag;

            field = source.ArticleNumber;
            NewArticle.ArticleNumber.MustBeUserOrGroupKey = source.ArticleNumber.MustBeUserOrGroupKey;
            NewArticle.ArticleNumber.MustBeUserKey = source.ArticleNumber.MustBeUserKey;
            NewArticle.ArticleNumber.MaximumCharacters = source.ArticleNumber.MaximumCharacters;
            NewArticle.ArticleNumber.MinimumCharacters = source.ArticleNumber.MinimumCharacters;
            NewArticle.ArticleNumber.Value = source.ArticleNumber.Value;
            NewArticle.ArticleNumber.Key = field.Key;
            NewArticle.ArticleNumber.OptionListDefined = field.OptionListDefined;
            NewArticle.ArticleNumber.OptionListExclusive = field.OptionListExclusive;
            NewArticle.ArticleNumber.Mandatory = field.Mandatory;
            NewArticle.ArticleNumber.OptionListId = field.OptionListId;
            NewArticle.ArticleNumber.ResourceId = field.ResourceId;
            NewArticle.ArticleNumber.Modifiable = field.Modifiable;
            NewArticle.ArticleNumber.FieldLabel = field.FieldLabel;
            NewArticle.ArticleNumber.FieldName = field.FieldName;
            NewArticle.ArticleNumber.Tag = field.Tag;

            // Data is the last per-field block, and after it only object-level members remain to
            // be copied.
            field = source.Data;
            NewArticle.Data.MustBeUserOrGroupKey = source.Data.MustBeUserOrGroupKey;
            NewArticle.Data.MustBeUserKey = source.Data.MustBeUserKey;
            NewArticle.Data.MaximumCharacters = source.Data.MaximumCharacters;
            NewArticle.Data.MinimumCharacters = source.Data.MinimumCharacters;
            NewArticle.Data.Value = source.Data.Value;
            NewArticle.Data.Key = field.Key;
            NewArticle.Data.OptionListDefined = field.OptionListDefined;
            NewArticle.Data.OptionListExclusive = field.OptionListExclusive;
            NewArticle.Data.Mandatory = field.Mandatory;
            NewArticle.Data.OptionListId = field.OptionListId;
            NewArticle.Data.ResourceId = field.ResourceId;
            NewArticle.Data.Modifiable = field.Modifiable;
            NewArticle.Data.FieldLabel = field.FieldLabel;
            NewArticle.Data.FieldName = field.FieldName;
            NewArticle.Data.Tag = field.Tag;

            // Both variables refer to the same source object; viewing it through its base types
            // selects the OwnerAddressBook and Key members those types declare, even if Article
            // declares members with the same names.
            Valraria.Data.MxAbObject abObject = source;
            Valraria.Data.MxObject mxObject = source;
            // The address book that owns the object is copied as a whole, not field by field.
            NewArticle.OwnerAddressBook = abObject.OwnerAddressBook;
            // The object-level key, not any per-field key, becomes NewArticle.Key.
            NewArticle.Key = mxObject.Key;
        } catch (Valraria.Data.MxException ex) {
            // The failure is reported through the return value and errMsg rather than by letting
            // the exception reach the web service caller.
            success = false;
            errMsg = new ErrorMessage();
            // Detail and message are copied as separate strings from the exception's ErrorDetail
            // and ErrorMessage, so the client receives both parts.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // True means every field block and both object-level copies finished; false means an
        // MxException stopped the copy and errMsg holds its text.
        return success;
    }
}
