/*
 * Inserts a new article record, together with a file name and a byte array, for the user behind a
 * login string, and returns the stored record to the caller. The caller's Article is merged into a
 * fresh library Valraria.Data.Article. Each field object's Modifiable flag decides whether the
 * caller's value is taken, and string and date values are taken only when they are non-null and
 * non-empty. The merged record goes to ArticleAccess.Insert with sFilename and pArray, and
 * afterwards every field's value and settings are copied back into the ref Article. An MxException
 * at any step turns into a false return with errMsg filled in.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Web method that builds a new Valraria article from the caller's values, inserts it together
    /// with the attached file, and sends the saved record back through the same ref parameter. It
    /// returns true on success. It returns false only when the data layer throws MxException, and
    /// in that case errMsg carries the message and detail. Any other exception type is not caught
    /// here and propagates to the ASMX runtime as a SOAP fault.
    /// </summary>
    [WebMethod]
    public bool ArticleAccessInsert(string sLoginString, ref Article pArticle, string sFilename, byte[] pArray, out ErrorMessage errMsg) {
        // bsuccess is cleared only in the catch block, so a try block that runs to the end always
        // returns true.
        bool bsuccess = true;
        // errMsg stays null on success, so callers can test it for null as well as checking the
        // return value.
        errMsg = null;
        // Everything that can raise MxException sits inside this try, from getting the address
        // book master through the last copy-back line.
        try {
            AddressBookMaster abm = GetAddressBookMaster();
            // The access object is created from sLoginString for this call only. A login string
            // the data layer rejects comes back as an MxException and is reported through errMsg.
            ArticleAccess oda = abm.CreateArticleAccess(sLoginString);
            // Field labels are not loaded for this access object. The FieldLabel values copied
            // back to the caller below reflect that setting.
            oda.PopulateFieldLabels = false;
            // The caller's Article is only read and is never handed to the data layer, so the
            // caller's object and the saved record stay separate until the copy-back.
            Valraria.Data.Article oArticle = new Valraria.Data.Article();
            // Each field is copied only when the new record reports it as modifiable. A value the
            // caller sends for a field that is not modifiable is dropped silently, and the
            // record's own default stays in place.
            if (oArticle.RecordId.Modifiable) {
                // The record id is copied as is, with no empty check. A caller sending a default
                // id passes that value to the insert.
                oArticle.RecordId.Value = pArticle.RecordId.Value;
                // Each field's tag is copied in with its value here and copied back out from the
                // record after the insert.
                oArticle.RecordId.Tag = pArticle.RecordId.Tag;
            }
            if (oArticle.Creator.Modifiable) {
                // Null or empty strings are skipped, so they never clear a field. They leave the
                // new record's default value in place. The Tag, by contrast, is always copied,
                // even when the value is skipped.
                if (pArticle.Creator.Value != null && pArticle.Creator.Value != "") {
                    // A value that passes the test is copied as sent. There is no trimming and no
                    // length check against MinimumCharacters or MaximumCharacters.
                    oArticle.Creator.Value = pArticle.Creator.Value;
                }
                oArticle.Creator.Tag = pArticle.Creator.Tag;
            }
            if (oArticle.CreationDate.Modifiable) {
                // Time, date and combined value are assigned in that order, each only when
                // non-empty. When the caller sends all three, the combined Value is written last.
                if (pArticle.CreationDate.TimeValue != null && pArticle.CreationDate.TimeValue != "") {
                    // Example: a caller sending only DateValue, with TimeValue and Value empty,
                    // changes just the date part and keeps the record's default time.
                    oArticle.CreationDate.TimeValue = pArticle.CreationDate.TimeValue;
                }
                if (pArticle.CreationDate.DateValue != null && pArticle.CreationDate.DateValue != "") {
                    oArticle.CreationDate.DateValue = pArticle.CreationDate.DateValue;
                }
                if (pArticle.CreationDate.Value != null && pArticle.CreationDate.Value != "") {
                    oArticle.CreationDate.Value = pArticle.CreationDate.Value;
                }
                // As with the string fields, the tag is copied even when all three date parts were
                // skipped as null or empty.
                oArticle.CreationDate.Tag = pArticle.CreationDate.Tag;
            }
            if (oArticle.LastModifyDate.Modifiable) {
                // LastModifyDate uses the same order as CreationDate: time first, then date, then
                // the combined value, each skipped when null or empty.
                if (pArticle.LastModifyDate.TimeValue != null && pArticle.LastModifyDate.TimeValue != "") {
                    oArticle.LastModifyDate.TimeValue = pArticle.LastModifyDate.TimeValue;
                }
                if (pArticle.LastModifyDate.DateValue != null && pArticle.LastModifyDate.DateValue != "") {
                    oArticle.LastModifyDate.DateValue = pArticle.LastModifyDate.DateValue;
                }
                if (pArticle.LastModifyDate.Value != null && pArticle.LastModifyDate.Value != "") {
                    oArticle.LastModifyDate.Value = pArticle.LastModifyDate.Value;
                }
                oArticle.LastModifyDate.Tag = pArticle.LastModifyDate.Tag;
            }
            // Owner follows the Creator rule: an empty value is skipped and the tag is still
            // copied.
            if (oArticle.Owner.Modifiable) {
                if (pArticle.Owner.Value != null && pArticle.Owner.Value != "") {
                    oArticle.Owner.Value = pArticle.Owner.Value;
                }
                oArticle.Owner.Tag = pArticle.Owner.Tag;
            }
            if (oArticle.Flag.Modifiable) {
                // Flag and Status are copied without the null-or-empty test used for string
                // fields, so whatever value the caller sends replaces the default.
                oArticle.Flag.Value = pArticle.Flag.Value;
                oArticle.Flag.Tag = pArticle.Flag.Tag;
            }
            if (oArticle.Status.Modifiable) {
                oArticle.Status.Value = pArticle.Status.Value;
                oArticle.Status.Tag = pArticle.Status.Tag;
            }
            // Name, Extension, Description, KeyWords, ArticleNumber and Data all follow the
            // Creator rule, where an empty string counts as not supplied. Example: a caller
            // sending Description as an empty string gets the record's default description, not an
            // empty one, so this method cannot store an empty value in these fields.
            if (oArticle.Name.Modifiable) {
                if (pArticle.Name.Value != null && pArticle.Name.Value != "") {
                    oArticle.Name.Value = pArticle.Name.Value;
                }
                oArticle.Name.Tag = pArticle.Name.Tag;
            }
            if (oArticle.Extension.Modifiable) {
                if (pArticle.Extension.Value != null && pArticle.Extension.Value != "") {
                    oArticle.Extension.Value = pArticle.Extension.Value;
                }
                oArticle.Extension.Tag = pArticle.Extension.Tag;
            }
            if (oArticle.Description.Modifiable) {
                if (pArticle.Description.Value != null && pArticle.Description.Value != "") {
                    oArticle.Description.Value = pArticle.Description.Value;
                }
                oArticle.Description.Tag = pArticle.Description.Tag;
            }
            if (oArticle.KeyWords.Modifiable) {
                if (pArticle.KeyWords.Value != null && pArticle.KeyWords.Value != "") {
                    oArticle.KeyWords.Value = pArticle.KeyWords.Value;
                }
                oArticle.KeyWords.Tag = pArticle.KeyWords.Tag;
            }
            if (oArticle.ArticleNumber.Modifiable) {
                if (pArticle.ArticleNumber.Value != null && pArticle.ArticleNumber.Value != "") {
                    oArticle.ArticleNumber.Value = pArticle.ArticleNumber.Value;
                }
                oArticle.ArticleNumber.Tag = pArticle.ArticleNumber.Tag;
            }
            if (oArticle.Data.Modifiable) {
                if (pArticle.Data.Value != null && pArticle.Data.Value != "") {
                    oArticle.Data.Value = pArticle.Data.Value;
                }
                // The Data field is copied like any other string field. The bytes in pArray travel
                // separately and never pass through the Article.
                oArticle.Data.Tag = pArticle.Data.Tag;
            }
            // OwnerAddressBook is a plain string, not a field object, so it has no Modifiable
            // gate. It is only overwritten when the caller supplies a non-empty value.
            if (pArticle.OwnerAddressBook != null && pArticle.OwnerAddressBook != "") {
                // OwnerAddressBook is copied in after all field objects and has no tag.
                oArticle.OwnerAddressBook = pArticle.OwnerAddressBook;
            }
            // The insert runs only after every field has been copied, so the values checked and
            // saved are the merged set below. sFilename and pArray go to the data layer unchanged;
            // nothing in this method checks them for null or empty.
            oda.Insert(oArticle, sFilename, pArray);
            // From here on the caller's object is overwritten with the record as the data layer
            // left it after the insert. That includes generated values such as the record id and
            // key, plus each field's settings (limits, option lists, labels, mandatory flags). If
            // Insert throws, none of these lines run, and pArticle comes back holding only what
            // the caller sent.
            pArticle.RecordId.Modifiable = oArticle.RecordId.Modifiable;
            // RecordId is a numeric field object, so it returns MaximumValue and MinimumValue
            // where the string field objects return character limits.
            pArticle.RecordId.Value = oArticle.RecordId.Value;
            pArticle.RecordId.MaximumValue = oArticle.RecordId.MaximumValue;
            pArticle.RecordId.MinimumValue = oArticle.RecordId.MinimumValue;
            pArticle.RecordId.Key = oArticle.RecordId.Key;
            pArticle.RecordId.OptionListDefined = oArticle.RecordId.OptionListDefined;
            pArticle.RecordId.OptionListExclusive = oArticle.RecordId.OptionListExclusive;
            pArticle.RecordId.Mandatory = oArticle.RecordId.Mandatory;
            pArticle.RecordId.OptionListId = oArticle.RecordId.OptionListId;
            pArticle.RecordId.ResourceId = oArticle.RecordId.ResourceId;
            pArticle.RecordId.FieldLabel = oArticle.RecordId.FieldLabel;
            pArticle.RecordId.FieldName = oArticle.RecordId.FieldName;
            // The tag comes back from the record, so for a field that was not modifiable the
            // caller receives the record's tag instead of the one it sent.
            pArticle.RecordId.Tag = oArticle.RecordId.Tag;
            // String field objects such as Creator return fifteen members: the user-key rules
            // MustBeUserOrGroupKey and MustBeUserKey, the MinimumCharacters and MaximumCharacters
            // limits, the value, and the key, option-list, mandatory, resource, label, name and
            // tag settings.
            pArticle.Creator.Modifiable = oArticle.Creator.Modifiable;
            pArticle.Creator.MustBeUserOrGroupKey = oArticle.Creator.MustBeUserOrGroupKey;
            pArticle.Creator.MustBeUserKey = oArticle.Creator.MustBeUserKey;
            pArticle.Creator.MaximumCharacters = oArticle.Creator.MaximumCharacters;
            pArticle.Creator.MinimumCharacters = oArticle.Creator.MinimumCharacters;
            // Creator.Value is the stored value. If the caller sent an empty creator it was
            // skipped above, so this returns the record's default or whatever the insert filled
            // in.
            pArticle.Creator.Value = oArticle.Creator.Value;
            pArticle.Creator.Key = oArticle.Creator.Key;
            pArticle.Creator.OptionListDefined = oArticle.Creator.OptionListDefined;
            pArticle.Creator.OptionListExclusive = oArticle.Creator.OptionListExclusive;
            pArticle.Creator.Mandatory = oArticle.Creator.Mandatory;
            pArticle.Creator.OptionListId = oArticle.Creator.OptionListId;
            pArticle.Creator.ResourceId = oArticle.Creator.ResourceId;
            pArticle.Creator.FieldLabel = oArticle.Creator.FieldLabel;
            pArticle.Creator.FieldName = oArticle.Creator.FieldName;
            pArticle.Creator.Tag = oArticle.Creator.Tag;
            // Date field objects return NullPossible and the three forms of the value, and have
            // neither character nor numeric limits.
            pArticle.CreationDate.Modifiable = oArticle.CreationDate.Modifiable;
            pArticle.CreationDate.NullPossible = oArticle.CreationDate.NullPossible;
            // All three parts are copied back even if only one was supplied, so the caller sees
            // the time, date and combined value as the record holds them after the insert.
            pArticle.CreationDate.TimeValue = oArticle.CreationDate.TimeValue;
            pArticle.CreationDate.DateValue = oArticle.CreationDate.DateValue;
            // Value is copied after TimeValue and DateValue, in the same order they were assigned
            // on the way in.
            pArticle.CreationDate.Value = oArticle.CreationDate.Value;
            // The date patterns come from the static MxDateTime settings, not from the record.
            // Every date field returned therefore carries the same patterns.
            pArticle.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pArticle.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pArticle.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // Key, OptionListDefined, OptionListExclusive, Mandatory, OptionListId, ResourceId,
            // FieldLabel, FieldName and Tag are returned for date fields just as for string and
            // numeric ones.
            pArticle.CreationDate.Key = oArticle.CreationDate.Key;
            pArticle.CreationDate.OptionListDefined = oArticle.CreationDate.OptionListDefined;
            pArticle.CreationDate.OptionListExclusive = oArticle.CreationDate.OptionListExclusive;
            pArticle.CreationDate.Mandatory = oArticle.CreationDate.Mandatory;
            pArticle.CreationDate.OptionListId = oArticle.CreationDate.OptionListId;
            pArticle.CreationDate.ResourceId = oArticle.CreationDate.ResourceId;
            pArticle.CreationDate.FieldLabel = oArticle.CreationDate.FieldLabel;
            pArticle.CreationDate.FieldName = oArticle.CreationDate.FieldName;
            pArticle.CreationDate.Tag = oArticle.CreationDate.Tag;
            // LastModifyDate comes back in exactly the same shape as CreationDate.
            pArticle.LastModifyDate.Modifiable = oArticle.LastModifyDate.Modifiable;
            pArticle.LastModifyDate.NullPossible = oArticle.LastModifyDate.NullPossible;
            pArticle.LastModifyDate.TimeValue = oArticle.LastModifyDate.TimeValue;
            pArticle.LastModifyDate.DateValue = oArticle.LastModifyDate.DateValue;
            pArticle.LastModifyDate.Value = oArticle.LastModifyDate.Value;
            pArticle.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pArticle.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pArticle.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pArticle.LastModifyDate.Key = oArticle.LastModifyDate.Key;
            pArticle.LastModifyDate.OptionListDefined = oArticle.LastModifyDate.OptionListDefined;
            pArticle.LastModifyDate.OptionListExclusive = oArticle.LastModifyDate.OptionListExclusive;
            pArticle.LastModifyDate.Mandatory = oArticle.LastModifyDate.Mandatory;
            pArticle.LastModifyDate.OptionListId = oArticle.LastModifyDate.OptionListId;
            pArticle.LastModifyDate.ResourceId = oArticle.LastModifyDate.ResourceId;
            pArticle.LastModifyDate.FieldLabel = oArticle.LastModifyDate.FieldLabel;
            pArticle.LastModifyDate.FieldName = oArticle.LastModifyDate.FieldName;
            pArticle.LastModifyDate.Tag = oArticle.LastModifyDate.Tag;
            // Owner is returned as stored. An empty owner sent by the caller was skipped on the
            // way in, so here the caller sees the record's default or the value the insert set.
            pArticle.Owner.Modifiable = oArticle.Owner.Modifiable;
            pArticle.Owner.MustBeUserOrGroupKey = oArticle.Owner.MustBeUserOrGroupKey;
            pArticle.Owner.MustBeUserKey = oArticle.Owner.MustBeUserKey;
            pArticle.Owner.MaximumCharacters = oArticle.Owner.MaximumCharacters;
            pArticle.Owner.MinimumCharacters = oArticle.Owner.MinimumCharacters;
            pArticle.Owner.Value = oArticle.Owner.Value;
            pArticle.Owner.Key = oArticle.Owner.Key;
            pArticle.Owner.OptionListDefined = oArticle.Owner.OptionListDefined;
            pArticle.Owner.OptionListExclusive = oArticle.Owner.OptionListExclusive;
            pArticle.Owner.Mandatory = oArticle.Owner.Mandatory;
            pArticle.Owner.OptionListId = oArticle.Owner.OptionListId;
            pArticle.Owner.ResourceId = oArticle.Owner.ResourceId;
            pArticle.Owner.FieldLabel = oArticle.Owner.FieldLabel;
            pArticle.Owner.FieldName = oArticle.Owner.FieldName;
            pArticle.Owner.Tag = oArticle.Owner.Tag;
            // Flag and Status return MinimumValue and MaximumValue. Their input was copied without
            // any check against these limits in this method.
            pArticle.Flag.Modifiable = oArticle.Flag.Modifiable;
            pArticle.Flag.Value = oArticle.Flag.Value;
            pArticle.Flag.MaximumValue = oArticle.Flag.MaximumValue;
            pArticle.Flag.MinimumValue = oArticle.Flag.MinimumValue;
            pArticle.Flag.Key = oArticle.Flag.Key;
            pArticle.Flag.OptionListDefined = oArticle.Flag.OptionListDefined;
            pArticle.Flag.OptionListExclusive = oArticle.Flag.OptionListExclusive;
            pArticle.Flag.Mandatory = oArticle.Flag.Mandatory;
            pArticle.Flag.OptionListId = oArticle.Flag.OptionListId;
            pArticle.Flag.ResourceId = oArticle.Flag.ResourceId;
            pArticle.Flag.FieldLabel = oArticle.Flag.FieldLabel;
            pArticle.Flag.FieldName = oArticle.Flag.FieldName;
            pArticle.Flag.Tag = oArticle.Flag.Tag;
            pArticle.Status.Modifiable = oArticle.Status.Modifiable;
            // Status.Value is echoed from the record. If the field was modifiable, this is the
            // caller's own value unless the insert changed it.
            pArticle.Status.Value = oArticle.Status.Value;
            pArticle.Status.MaximumValue = oArticle.Status.MaximumValue;
            pArticle.Status.MinimumValue = oArticle.Status.MinimumValue;
            pArticle.Status.Key = oArticle.Status.Key;
            pArticle.Status.OptionListDefined = oArticle.Status.OptionListDefined;
            pArticle.Status.OptionListExclusive = oArticle.Status.OptionListExclusive;
            pArticle.Status.Mandatory = oArticle.Status.Mandatory;
            pArticle.Status.OptionListId = oArticle.Status.OptionListId;
            pArticle.Status.ResourceId = oArticle.Status.ResourceId;
            pArticle.Status.FieldLabel = oArticle.Status.FieldLabel;
            pArticle.Status.FieldName = oArticle.Status.FieldName;
            pArticle.Status.Tag = oArticle.Status.Tag;
            // From Name through Data every field is a string field object and returns the same
            // fifteen members as Creator.
            pArticle.Name.Modifiable = oArticle.Name.Modifiable;
            pArticle.Name.MustBeUserOrGroupKey = oArticle.Name.MustBeUserOrGroupKey;
            pArticle.Name.MustBeUserKey = oArticle.Name.MustBeUserKey;
            pArticle.Name.MaximumCharacters = oArticle.Name.MaximumCharacters;
            pArticle.Name.MinimumCharacters = oArticle.Name.MinimumCharacters;
            // Name.Value, like every string value below, reflects the skip rule: an empty name
            // sent in comes back as whatever the record held.
            pArticle.Name.Value = oArticle.Name.Value;
            pArticle.Name.Key = oArticle.Name.Key;
            pArticle.Name.OptionListDefined = oArticle.Name.OptionListDefined;
            pArticle.Name.OptionListExclusive = oArticle.Name.OptionListExclusive;
            pArticle.Name.Mandatory = oArticle.Name.Mandatory;
            pArticle.Name.OptionListId = oArticle.Name.OptionListId;
            pArticle.Name.ResourceId = oArticle.Name.ResourceId;
            pArticle.Name.FieldLabel = oArticle.Name.FieldLabel;
            pArticle.Name.FieldName = oArticle.Name.FieldName;
            pArticle.Name.Tag = oArticle.Name.Tag;
            pArticle.Extension.Modifiable = oArticle.Extension.Modifiable;
            pArticle.Extension.MustBeUserOrGroupKey = oArticle.Extension.MustBeUserOrGroupKey;
            pArticle.Extension.MustBeUserKey = oArticle.Extension.MustBeUserKey;
            pArticle.Extension.MaximumCharacters = oArticle.Extension.MaximumCharacters;
            pArticle.Extension.MinimumCharacters = oArticle.Extension.MinimumCharacters;
            // Extension comes back as stored. A caller that omitted it or sent an empty string
            // sees the value the record or the insert supplied.
            pArticle.Extension.Value = oArticle.Extension.Value;
            pArticle.Extension.Key = oArticle.Extension.Key;
            pArticle.Extension.OptionListDefined = oArticle.Extension.OptionListDefined;
            pArticle.Extension.OptionListExclusive = oArticle.Extension.OptionListExclusive;
            pArticle.Extension.Mandatory = oArticle.Extension.Mandatory;
            pArticle.Extension.OptionListId = oArticle.Extension.OptionListId;
            pArticle.Extension.ResourceId = oArticle.Extension.ResourceId;
            pArticle.Extension.FieldLabel = oArticle.Extension.FieldLabel;
            pArticle.Extension.FieldName = oArticle.Extension.FieldName;
            pArticle.Extension.Tag = oArticle.Extension.Tag;
            pArticle.Description.Modifiable = oArticle.Description.Modifiable;
            pArticle.Description.MustBeUserOrGroupKey = oArticle.Description.MustBeUserOrGroupKey;
            pArticle.Description.MustBeUserKey = oArticle.Description.MustBeUserKey;
            pArticle.Description.MaximumCharacters = oArticle.Description.MaximumCharacters;
            pArticle.Description.MinimumCharacters = oArticle.Description.MinimumCharacters;
            pArticle.Description.Value = oArticle.Description.Value;
            pArticle.Description.Key = oArticle.Description.Key;
            pArticle.Description.OptionListDefined = oArticle.Description.OptionListDefined;
            pArticle.Description.OptionListExclusive = oArticle.Description.OptionListExclusive;
            pArticle.Description.Mandatory = oArticle.Description.Mandatory;
            pArticle.Description.OptionListId = oArticle.Description.OptionListId;
            pArticle.Description.ResourceId = oArticle.Description.ResourceId;
            pArticle.Description.FieldLabel = oArticle.Description.FieldLabel;
            pArticle.Description.FieldName = oArticle.Description.FieldName;
            pArticle.Description.Tag = oArticle.Description.Tag;
            pArticle.KeyWords.Modifiable = oArticle.KeyWords.Modifiable;
            pArticle.KeyWords.MustBeUserOrGroupKey = oArticle.KeyWords.MustBeUserOrGroupKey;
            pArticle.KeyWords.MustBeUserKey = oArticle.KeyWords.MustBeUserKey;
            pArticle.KeyWords.MaximumCharacters = oArticle.KeyWords.MaximumCharacters;
            pArticle.KeyWords.MinimumCharacters = oArticle.KeyWords.MinimumCharacters;
            // KeyWords is returned as stored, under the same empty-string rule as the other text
            // fields.
            pArticle.KeyWords.Value = oArticle.KeyWords.Value;
            pArticle.KeyWords.Key = oArticle.KeyWords.Key;
            pArticle.KeyWords.OptionListDefined = oArticle.KeyWords.OptionListDefined;
            pArticle.KeyWords.OptionListExclusive = oArticle.KeyWords.OptionListExclusive;
            pArticle.KeyWords.Mandatory = oArticle.KeyWords.Mandatory;
            pArticle.KeyWords.OptionListId = oArticle.KeyWords.OptionListId;
            pArticle.KeyWords.ResourceId = oArticle.KeyWords.ResourceId;
            pArticle.KeyWords.FieldLabel = oArticle.KeyWords.FieldLabel;
            pArticle.KeyWords.FieldName = oArticle.KeyWords.FieldName;
            pArticle.KeyWords.Tag = oArticle.KeyWords.Tag;
            pArticle.ArticleNumber.Modifiable = oArticle.ArticleNumber.Modifiable;
            pArticle.ArticleNumber.MustBeUserOrGroupKey = oArticle.ArticleNumber.MustBeUserOrGroupKey;
            pArticle.ArticleNumber.MustBeUserKey = oArticle.ArticleNumber.MustBeUserKey;
            pArticle.ArticleNumber.MaximumCharacters = oArticle.ArticleNumber.MaximumCharacters;
            pArticle.ArticleNumber.MinimumCharacters = oArticle.ArticleNumber.MinimumCharacters;
            // ArticleNumber comes back as stored, so if the insert assigns one, this is where the
            // caller receives it.
            pArticle.ArticleNumber.Value = oArticle.ArticleNumber.Value;
            pArticle.ArticleNumber.Key = oArticle.ArticleNumber.Key;
            pArticle.ArticleNumber.OptionListDefined = oArticle.ArticleNumber.OptionListDefined;
            pArticle.ArticleNumber.OptionListExclusive = oArticle.ArticleNumber.OptionListExclusive;
            pArticle.ArticleNumber.Mandatory = oArticle.ArticleNumber.Mandatory;
            pArticle.ArticleNumber.OptionListId = oArticle.ArticleNumber.OptionListId;
            pArticle.ArticleNumber.ResourceId = oArticle.ArticleNumber.ResourceId;
            pArticle.ArticleNumber.FieldLabel = oArticle.ArticleNumber.FieldLabel;
            pArticle.ArticleNumber.FieldName = oArticle.ArticleNumber.FieldName;
            pArticle.ArticleNumber.Tag = oArticle.ArticleNumber.Tag;
            // Data is the last field object returned. OwnerAddressBook and Key, which follow, are
            // plain members of the record.
            pArticle.Data.Modifiable = oArticle.Data.Modifiable;
            pArticle.Data.MustBeUserOrGroupKey = oArticle.Data.MustBeUserOrGroupKey;
            pArticle.Data.MustBeUserKey = oArticle.Data.MustBeUserKey;
            pArticle.Data.MaximumCharacters = oArticle.Data.MaximumCharacters;
            pArticle.Data.MinimumCharacters = oArticle.Data.MinimumCharacters;
            // Data.Value is returned as stored, while sFilename and pArray are inputs only and are
            // never written back.
            pArticle.Data.Value = oArticle.Data.Value;
            pArticle.Data.Key = oArticle.Data.Key;
            pArticle.Data.OptionListDefined = oArticle.Data.OptionListDefined;
            pArticle.Data.OptionListExclusive = oArticle.Data.OptionListExclusive;
            pArticle.Data.Mandatory = oArticle.Data.Mandatory;
            pArticle.Data.OptionListId = oArticle.Data.OptionListId;
            pArticle.Data.ResourceId = oArticle.Data.ResourceId;
            pArticle.Data.FieldLabel = oArticle.Data.FieldLabel;
            pArticle.Data.FieldName = oArticle.Data.FieldName;
            pArticle.Data.Tag = oArticle.Data.Tag;
            // OwnerAddressBook is copied back with no check, so a caller that sent none receives
            // the record's own value.
            pArticle.OwnerAddressBook = oArticle.OwnerAddressBook;
            // The record key is copied last. pArticle.Key is never read before the insert, so a
            // key the caller sends has no effect on it and is replaced here.
            pArticle.Key = oArticle.Key;
        } catch (MxException ex) {
            // Only this handler creates errMsg, so a false return and a non-null errMsg always
            // come together.
            bsuccess = false;
            errMsg = new ErrorMessage();
            // The exception is not rethrown, and its detail and message text are all the caller
            // receives.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // Returns false only after an MxException. Any other exception leaves the method before
        // this line.
        return bsuccess;
    }
}
