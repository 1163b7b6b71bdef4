/*
 * Exposes three web methods that each wrap one call on a data-layer access object and share the
 * same shape. Each gets the AddressBookMaster, creates an access object from the caller's login
 * string, turns off PopulateFieldLabels, and makes a single call. An MxException becomes a false
 * return with an ErrorMessage. ArticleAccessUpdate also builds a fresh data article from the
 * caller's article, copying only fields that report Modifiable, hands it to Update, and then
 * copies values and field metadata back into the ref parameter. Exceptions other than MxException
 * are not caught here and leave the web method.
 */
using System.Web;
using System.Web.Services;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    
    /// <summary>
    /// Returns true when the update completes and false when an MxException is caught. The article
    /// travels both ways through the ref parameter: it is read to build the update and overwritten
    /// with the result. errMsg is null on success and filled on failure.
    /// </summary>
    [WebMethod]
    public bool ArticleAccessUpdate(string sLoginString, ref Article pArticle, out ErrorMessage errMsg)
    {
        // success only turns false inside the catch, so any path that reaches the end without an
        // MxException reports true.
        bool success = true;
        // errMsg is an out parameter and must be assigned on every path. Setting it to null before
        // the try means the success path returns null and only the catch replaces it.
        errMsg = null;
        try {
            // The master is fetched on every call rather than held in a field of this method, so
            // each request builds its own access object from its own login string.
            AddressBookMaster iAddressBookMaster = GetAddressBookMaster();
            ArticleAccess access = iAddressBookMaster.CreateArticleAccess(sLoginString);
            // Each of the three methods sets this to false on its access object before making its
            // single call on it.
            access.PopulateFieldLabels = false;
            // A new data article is the target of the update, and its own Modifiable flags decide
            // which of the caller's fields are carried over. Fields that are skipped keep whatever
            // the new article starts with.
            Valraria.Data.Article dataArticle = new Valraria.Data.Article();
            // The key is reset only for a non-null, non-empty key. For example, a caller that
            // sends null or "" leaves the new article's default key in place. The Modifiable
            // checks below run after this step, so they read the article in its state after any
            // key reset.
            if (pArticle.Key != null && pArticle.Key.Length > 0)
                dataArticle.ResetKey(pArticle.Key);
            // RecordId, Flag and Status copy Value without a null check. Every other field below
            // skips a null Value and keeps the new article's own value instead.
            if (dataArticle.RecordId.Modifiable == true)
            {
                // This copies the Value only when the new article reports RecordId as Modifiable.
                // Otherwise the incoming Value and Tag are ignored.
                dataArticle.RecordId.Value = pArticle.RecordId.Value;
                dataArticle.RecordId.Tag = pArticle.RecordId.Tag;
            }
            if (dataArticle.Creator.Modifiable == true)
            {
                // If the caller sends Creator.Value as null, the default of dataArticle is left as
                // it is, but Tag is still copied because its assignment is outside the null check.
                if (pArticle.Creator.Value != null)
                    dataArticle.Creator.Value = pArticle.Creator.Value;
                dataArticle.Creator.Tag = pArticle.Creator.Tag;
            }
            if (dataArticle.CreationDate.Modifiable == true)
            {
                // Each date field has three separately guarded parts, copied in the order
                // TimeValue, DateValue, Value. A caller can send any subset: a null part leaves
                // that part of dataArticle unchanged, while the non-null parts are still copied.
                if (pArticle.CreationDate.TimeValue != null)
                    dataArticle.CreationDate.TimeValue = pArticle.CreationDate.TimeValue;
                if (pArticle.CreationDate.DateValue != null)
                    dataArticle.CreationDate.DateValue = pArticle.CreationDate.DateValue;
                if (pArticle.CreationDate.Value != null)
                    dataArticle.CreationDate.Value = pArticle.CreationDate.Value;
                // Tag is copied even when all three date parts were null and none of them was
                // copied.
                dataArticle.CreationDate.Tag = pArticle.CreationDate.Tag;
            }
            // Follows the same three-part pattern as CreationDate: TimeValue, then DateValue, then
            // Value, each only when non-null, then Tag unconditionally.
            if (dataArticle.LastModifyDate.Modifiable == true)
            {
                if (pArticle.LastModifyDate.TimeValue != null)
                    dataArticle.LastModifyDate.TimeValue = pArticle.LastModifyDate.TimeValue;
                if (pArticle.LastModifyDate.DateValue != null)
                    dataArticle.LastModifyDate.DateValue = pArticle.LastModifyDate.DateValue;
                if (pArticle.LastModifyDate.Value != null)
                    dataArticle.LastModifyDate.Value = pArticle.LastModifyDate.Value;
                dataArticle.LastModifyDate.Tag = pArticle.LastModifyDate.Tag;
            }
            // Owner follows the same guarded pattern as Creator: a null Value is skipped and Tag
            // is always copied while the field is Modifiable.
            if (dataArticle.Owner.Modifiable == true)
            {
                if (pArticle.Owner.Value != null)
                    dataArticle.Owner.Value = pArticle.Owner.Value;
                dataArticle.Owner.Tag = pArticle.Owner.Tag;
            }
            if (dataArticle.Flag.Modifiable == true)
            {
                // Flag.Value is assigned directly while Modifiable, so whatever the caller sends
                // replaces the default of dataArticle.
                dataArticle.Flag.Value = pArticle.Flag.Value;
                dataArticle.Flag.Tag = pArticle.Flag.Tag;
            }
            if (dataArticle.Status.Modifiable == true)
            {
                // Status.Value is copied in the same unguarded way as Flag.
                dataArticle.Status.Value = pArticle.Status.Value;
                dataArticle.Status.Tag = pArticle.Status.Tag;
            }
            if (dataArticle.Name.Modifiable == true)
            {
                // For Name and the string fields that follow, a null Value means "leave as is"
                // rather than "clear". Clearing would need a non-null value such as an empty
                // string.
                if (pArticle.Name.Value != null)
                    dataArticle.Name.Value = pArticle.Name.Value;
                dataArticle.Name.Tag = pArticle.Name.Tag;
            }
            if (dataArticle.Extension.Modifiable == true)
            {
                // Extension uses the same null-skip rule as Name, so a null incoming Value keeps
                // the default of dataArticle.
                if (pArticle.Extension.Value != null)
                    dataArticle.Extension.Value = pArticle.Extension.Value;
                dataArticle.Extension.Tag = pArticle.Extension.Tag;
            }
            if (dataArticle.Description.Modifiable == true)
            {
                // Description follows the same null-skip rule and always copies Tag while
                // Modifiable.
                if (pArticle.Description.Value != null)
                    dataArticle.Description.Value = pArticle.Description.Value;
                dataArticle.Description.Tag = pArticle.Description.Tag;
            }
            if (dataArticle.KeyWords.Modifiable == true)
            {
                // KeyWords follows the same null-skip rule and always copies Tag while Modifiable.
                if (pArticle.KeyWords.Value != null)
                    dataArticle.KeyWords.Value = pArticle.KeyWords.Value;
                dataArticle.KeyWords.Tag = pArticle.KeyWords.Tag;
            }
            if (dataArticle.ArticleNumber.Modifiable == true)
            {
                // ArticleNumber follows the same null-skip rule and always copies Tag while
                // Modifiable.
                if (pArticle.ArticleNumber.Value != null)
                    dataArticle.ArticleNumber.Value = pArticle.ArticleNumber.Value;
                dataArticle.ArticleNumber.Tag = pArticle.ArticleNumber.Tag;
            }
            if (dataArticle.Data.Modifiable == true)
            {
                // Data is the last gated field and is guarded the same way as the other string
                // fields.
                if (pArticle.Data.Value != null)
                    dataArticle.Data.Value = pArticle.Data.Value;
                dataArticle.Data.Tag = pArticle.Data.Tag;
            }
            // OwnerAddressBook has no Modifiable gate. It is copied whenever it is non-null, and a
            // null leaves the new article's value in place.
            if (pArticle.OwnerAddressBook != null)
                dataArticle.OwnerAddressBook = pArticle.OwnerAddressBook;
            // From here on, every field of pArticle is overwritten from dataArticle. This includes
            // metadata such as Modifiable, Mandatory, character limits and option-list settings,
            // so the caller gets back what the access reports rather than what it sent.
            access.Update(dataArticle);
            // The copy-back is unconditional. Fields that were skipped on input because they were
            // not Modifiable still return their values from dataArticle.
            pArticle.RecordId.Modifiable = dataArticle.RecordId.Modifiable;
            // Alongside the value, RecordId returns its MaximumValue and MinimumValue bounds,
            // option-list settings, Mandatory, resource and label information, so the caller can
            // validate against what the access reports.
            pArticle.RecordId.Value = dataArticle.RecordId.Value;
            pArticle.RecordId.MaximumValue = dataArticle.RecordId.MaximumValue;
            pArticle.RecordId.MinimumValue = dataArticle.RecordId.MinimumValue;
            pArticle.RecordId.Key = dataArticle.RecordId.Key;
            pArticle.RecordId.OptionListDefined = dataArticle.RecordId.OptionListDefined;
            pArticle.RecordId.OptionListExclusive = dataArticle.RecordId.OptionListExclusive;
            pArticle.RecordId.Mandatory = dataArticle.RecordId.Mandatory;
            pArticle.RecordId.OptionListId = dataArticle.RecordId.OptionListId;
            pArticle.RecordId.ResourceId = dataArticle.RecordId.ResourceId;
            pArticle.RecordId.FieldLabel = dataArticle.RecordId.FieldLabel;
            pArticle.RecordId.FieldName = dataArticle.RecordId.FieldName;
            pArticle.RecordId.Tag = dataArticle.RecordId.Tag;
            // Creator returns the metadata used by every text-like field in this copy-back: the
            // user or group key requirements and the minimum and maximum character counts. Owner,
            // Name, Extension, Description, KeyWords, ArticleNumber and Data use the same set.
            pArticle.Creator.Modifiable = dataArticle.Creator.Modifiable;
            pArticle.Creator.MustBeUserOrGroupKey = dataArticle.Creator.MustBeUserOrGroupKey;
            pArticle.Creator.MustBeUserKey = dataArticle.Creator.MustBeUserKey;
            pArticle.Creator.MaximumCharacters = dataArticle.Creator.MaximumCharacters;
            pArticle.Creator.MinimumCharacters = dataArticle.Creator.MinimumCharacters;
            pArticle.Creator.Value = dataArticle.Creator.Value;
            pArticle.Creator.Key = dataArticle.Creator.Key;
            pArticle.Creator.OptionListDefined = dataArticle.Creator.OptionListDefined;
            pArticle.Creator.OptionListExclusive = dataArticle.Creator.OptionListExclusive;
            pArticle.Creator.Mandatory = dataArticle.Creator.Mandatory;
            pArticle.Creator.OptionListId = dataArticle.Creator.OptionListId;
            pArticle.Creator.ResourceId = dataArticle.Creator.ResourceId;
            pArticle.Creator.FieldLabel = dataArticle.Creator.FieldLabel;
            pArticle.Creator.FieldName = dataArticle.Creator.FieldName;
            pArticle.Creator.Tag = dataArticle.Creator.Tag;
            // Date fields return NullPossible in place of character or value limits, along with
            // all three value parts as they stand in dataArticle after Update.
            pArticle.CreationDate.Modifiable = dataArticle.CreationDate.Modifiable;
            pArticle.CreationDate.NullPossible = dataArticle.CreationDate.NullPossible;
            pArticle.CreationDate.TimeValue = dataArticle.CreationDate.TimeValue;
            pArticle.CreationDate.DateValue = dataArticle.CreationDate.DateValue;
            pArticle.CreationDate.Value = dataArticle.CreationDate.Value;
            // The three date patterns come from the static MxDateTime members, not from dataArticle,
            // so both date fields report the same patterns on every call.
            pArticle.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pArticle.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pArticle.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pArticle.CreationDate.Key = dataArticle.CreationDate.Key;
            pArticle.CreationDate.OptionListDefined = dataArticle.CreationDate.OptionListDefined;
            pArticle.CreationDate.OptionListExclusive = dataArticle.CreationDate.OptionListExclusive;
            pArticle.CreationDate.Mandatory = dataArticle.CreationDate.Mandatory;
            pArticle.CreationDate.OptionListId = dataArticle.CreationDate.OptionListId;
            pArticle.CreationDate.ResourceId = dataArticle.CreationDate.ResourceId;
            pArticle.CreationDate.FieldLabel = dataArticle.CreationDate.FieldLabel;
            pArticle.CreationDate.FieldName = dataArticle.CreationDate.FieldName;
            pArticle.CreationDate.Tag = dataArticle.CreationDate.Tag;
            // LastModifyDate is copied back in the same order and with the same members as
            // CreationDate, including the shared static patterns.
            pArticle.LastModifyDate.Modifiable = dataArticle.LastModifyDate.Modifiable;
            pArticle.LastModifyDate.NullPossible = dataArticle.LastModifyDate.NullPossible;
            pArticle.LastModifyDate.TimeValue = dataArticle.LastModifyDate.TimeValue;
            pArticle.LastModifyDate.DateValue = dataArticle.LastModifyDate.DateValue;
            pArticle.LastModifyDate.Value = dataArticle.LastModifyDate.Value;
            pArticle.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pArticle.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pArticle.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pArticle.LastModifyDate.Key = dataArticle.LastModifyDate.Key;
            pArticle.LastModifyDate.OptionListDefined = dataArticle.LastModifyDate.OptionListDefined;
            pArticle.LastModifyDate.OptionListExclusive = dataArticle.LastModifyDate.OptionListExclusive;
            pArticle.LastModifyDate.Mandatory = dataArticle.LastModifyDate.Mandatory;
            pArticle.LastModifyDate.OptionListId = dataArticle.LastModifyDate.OptionListId;
            pArticle.LastModifyDate.ResourceId = dataArticle.LastModifyDate.ResourceId;
            pArticle.LastModifyDate.FieldLabel = dataArticle.LastModifyDate.FieldLabel;
            pArticle.LastModifyDate.FieldName = dataArticle.LastModifyDate.FieldName;
            pArticle.LastModifyDate.Tag = dataArticle.LastModifyDate.Tag;
            // Owner gets the same text-field metadata as Creator.
            pArticle.Owner.Modifiable = dataArticle.Owner.Modifiable;
            pArticle.Owner.MustBeUserOrGroupKey = dataArticle.Owner.MustBeUserOrGroupKey;
            pArticle.Owner.MustBeUserKey = dataArticle.Owner.MustBeUserKey;
            pArticle.Owner.MaximumCharacters = dataArticle.Owner.MaximumCharacters;
            pArticle.Owner.MinimumCharacters = dataArticle.Owner.MinimumCharacters;
            pArticle.Owner.Value = dataArticle.Owner.Value;
            pArticle.Owner.Key = dataArticle.Owner.Key;
            pArticle.Owner.OptionListDefined = dataArticle.Owner.OptionListDefined;
            pArticle.Owner.OptionListExclusive = dataArticle.Owner.OptionListExclusive;
            pArticle.Owner.Mandatory = dataArticle.Owner.Mandatory;
            pArticle.Owner.OptionListId = dataArticle.Owner.OptionListId;
            pArticle.Owner.ResourceId = dataArticle.Owner.ResourceId;
            pArticle.Owner.FieldLabel = dataArticle.Owner.FieldLabel;
            pArticle.Owner.FieldName = dataArticle.Owner.FieldName;
            pArticle.Owner.Tag = dataArticle.Owner.Tag;
            // Flag returns MaximumValue and MinimumValue like RecordId rather than character
            // limits.
            pArticle.Flag.Modifiable = dataArticle.Flag.Modifiable;
            pArticle.Flag.Value = dataArticle.Flag.Value;
            pArticle.Flag.MaximumValue = dataArticle.Flag.MaximumValue;
            pArticle.Flag.MinimumValue = dataArticle.Flag.MinimumValue;
            pArticle.Flag.Key = dataArticle.Flag.Key;
            pArticle.Flag.OptionListDefined = dataArticle.Flag.OptionListDefined;
            pArticle.Flag.OptionListExclusive = dataArticle.Flag.OptionListExclusive;
            pArticle.Flag.Mandatory = dataArticle.Flag.Mandatory;
            pArticle.Flag.OptionListId = dataArticle.Flag.OptionListId;
            pArticle.Flag.ResourceId = dataArticle.Flag.ResourceId;
            pArticle.Flag.FieldLabel = dataArticle.Flag.FieldLabel;
            pArticle.Flag.FieldName = dataArticle.Flag.FieldName;
            pArticle.Flag.Tag = dataArticle.Flag.Tag;
            // Status is copied back with the same members as Flag.
            pArticle.Status.Modifiable = dataArticle.Status.Modifiable;
            pArticle.Status.Value = dataArticle.Status.Value;
            pArticle.Status.MaximumValue = dataArticle.Status.MaximumValue;
            pArticle.Status.MinimumValue = dataArticle.Status.MinimumValue;
            pArticle.Status.Key = dataArticle.Status.Key;
            pArticle.Status.OptionListDefined = dataArticle.Status.OptionListDefined;
            pArticle.Status.OptionListExclusive = dataArticle.Status.OptionListExclusive;
            pArticle.Status.Mandatory = dataArticle.Status.Mandatory;
            pArticle.Status.OptionListId = dataArticle.Status.OptionListId;
            pArticle.Status.ResourceId = dataArticle.Status.ResourceId;
            pArticle.Status.FieldLabel = dataArticle.Status.FieldLabel;
            pArticle.Status.FieldName = dataArticle.Status.FieldName;
            pArticle.Status.Tag = dataArticle.Status.Tag;
            // The remaining text fields, from Name to Data, are copied back member by member in
            // the same order as Creator.
            pArticle.Name.Modifiable = dataArticle.Name.Modifiable;
            pArticle.Name.MustBeUserOrGroupKey = dataArticle.Name.MustBeUserOrGroupKey;
            pArticle.Name.MustBeUserKey = dataArticle.Name.MustBeUserKey;
            pArticle.Name.MaximumCharacters = dataArticle.Name.MaximumCharacters;
            pArticle.Name.MinimumCharacters = dataArticle.Name.MinimumCharacters;
            pArticle.Name.Value = dataArticle.Name.Value;
            pArticle.Name.Key = dataArticle.Name.Key;
            pArticle.Name.OptionListDefined = dataArticle.Name.OptionListDefined;
            pArticle.Name.OptionListExclusive = dataArticle.Name.OptionListExclusive;
            pArticle.Name.Mandatory = dataArticle.Name.Mandatory;
            pArticle.Name.OptionListId = dataArticle.Name.OptionListId;
            pArticle.Name.ResourceId = dataArticle.Name.ResourceId;
            pArticle.Name.FieldLabel = dataArticle.Name.FieldLabel;
            pArticle.Name.FieldName = dataArticle.Name.FieldName;
            pArticle.Name.Tag = dataArticle.Name.Tag;
            pArticle.Extension.Modifiable = dataArticle.Extension.Modifiable;
            pArticle.Extension.MustBeUserOrGroupKey = dataArticle.Extension.MustBeUserOrGroupKey;
            pArticle.Extension.MustBeUserKey = dataArticle.Extension.MustBeUserKey;
            pArticle.Extension.MaximumCharacters = dataArticle.Extension.MaximumCharacters;
            pArticle.Extension.MinimumCharacters = dataArticle.Extension.MinimumCharacters;
            pArticle.Extension.Value = dataArticle.Extension.Value;
            pArticle.Extension.Key = dataArticle.Extension.Key;
            pArticle.Extension.OptionListDefined = dataArticle.Extension.OptionListDefined;
            pArticle.Extension.OptionListExclusive = dataArticle.Extension.OptionListExclusive;
            pArticle.Extension.Mandatory = dataArticle.Extension.Mandatory;
            pArticle.Extension.OptionListId = dataArticle.Extension.OptionListId;
            pArticle.Extension.ResourceId = dataArticle.Extension.ResourceId;
            pArticle.Extension.FieldLabel = dataArticle.Extension.FieldLabel;
            pArticle.Extension.FieldName = dataArticle.Extension.FieldName;
            pArticle.Extension.Tag = dataArticle.Extension.Tag;
            pArticle.Description.Modifiable = dataArticle.Description.Modifiable;
            pArticle.Description.MustBeUserOrGroupKey = dataArticle.Description.MustBeUserOrGroupKey;
            pArticle.Description.MustBeUserKey = dataArticle.Description.MustBeUserKey;
            pArticle.Description.MaximumCharacters = dataArticle.Description.MaximumCharacters;
            pArticle.Description.MinimumCharacters = dataArticle.Description.MinimumCharacters;
            pArticle.Description.Value = dataArticle.Description.Value;
            pArticle.Description.Key = dataArticle.Description.Key;
            pArticle.Description.OptionListDefined = dataArticle.Description.OptionListDefined;
            pArticle.Description.OptionListExclusive = dataArticle.Description.OptionListExclusive;
            pArticle.Description.Mandatory = dataArticle.Description.Mandatory;
            pArticle.Description.OptionListId = dataArticle.Description.OptionListId;
            pArticle.Description.ResourceId = dataArticle.Description.ResourceId;
            pArticle.Description.FieldLabel = dataArticle.Description.FieldLabel;
            pArticle.Description.FieldName = dataArticle.Description.FieldName;
            pArticle.Description.Tag = dataArticle.Description.Tag;
            pArticle.KeyWords.Modifiable = dataArticle.KeyWords.Modifiable;
            pArticle.KeyWords.MustBeUserOrGroupKey = dataArticle.KeyWords.MustBeUserOrGroupKey;
            pArticle.KeyWords.MustBeUserKey = dataArticle.KeyWords.MustBeUserKey;
            pArticle.KeyWords.MaximumCharacters = dataArticle.KeyWords.MaximumCharacters;
            pArticle.KeyWords.MinimumCharacters = dataArticle.KeyWords.MinimumCharacters;
            pArticle.KeyWords.Value = dataArticle.KeyWords.Value;
            pArticle.KeyWords.Key = dataArticle.KeyWords.Key;
            pArticle.KeyWords.OptionListDefined = dataArticle.KeyWords.OptionListDefined;
            pArticle.KeyWords.OptionListExclusive = dataArticle.KeyWords.OptionListExclusive;
            pArticle.KeyWords.Mandatory = dataArticle.KeyWords.Mandatory;
            pArticle.KeyWords.OptionListId = dataArticle.KeyWords.OptionListId;
            pArticle.KeyWords.ResourceId = dataArticle.KeyWords.ResourceId;
            pArticle.KeyWords.FieldLabel = dataArticle.KeyWords.FieldLabel;
            pArticle.KeyWords.FieldName = dataArticle.KeyWords.FieldName;
            pArticle.KeyWords.Tag = dataArticle.KeyWords.Tag;
            pArticle.ArticleNumber.Modifiable = dataArticle.ArticleNumber.Modifiable;
            pArticle.ArticleNumber.MustBeUserOrGroupKey = dataArticle.ArticleNumber.MustBeUserOrGroupKey;
            pArticle.ArticleNumber.MustBeUserKey = dataArticle.ArticleNumber.MustBeUserKey;
            pArticle.ArticleNumber.MaximumCharacters = dataArticle.ArticleNumber.MaximumCharacters;
            pArticle.ArticleNumber.MinimumCharacters = dataArticle.ArticleNumber.MinimumCharacters;
            pArticle.ArticleNumber.Value = dataArticle.ArticleNumber.Value;
            pArticle.ArticleNumber.Key = dataArticle.ArticleNumber.Key;
            pArticle.ArticleNumber.OptionListDefined = dataArticle.ArticleNumber.OptionListDefined;
            pArticle.ArticleNumber.OptionListExclusive = dataArticle.ArticleNumber.OptionListExclusive;
            pArticle.ArticleNumber.Mandatory = dataArticle.ArticleNumber.Mandatory;
            pArticle.ArticleNumber.OptionListId = dataArticle.ArticleNumber.OptionListId;
            pArticle.ArticleNumber.ResourceId = dataArticle.ArticleNumber.ResourceId;
            pArticle.ArticleNumber.FieldLabel = dataArticle.ArticleNumber.FieldLabel;
            pArticle.ArticleNumber.FieldName = dataArticle.ArticleNumber.FieldName;
            pArticle.ArticleNumber.Tag = dataArticle.ArticleNumber.Tag;
            // Data is the last field copied back. Its Value overwrites the caller's even when the
            // incoming Value was null and was skipped on input.
            pArticle.Data.Modifiable = dataArticle.Data.Modifiable;
            pArticle.Data.MustBeUserOrGroupKey = dataArticle.Data.MustBeUserOrGroupKey;
            pArticle.Data.MustBeUserKey = dataArticle.Data.MustBeUserKey;
            pArticle.Data.MaximumCharacters = dataArticle.Data.MaximumCharacters;
            pArticle.Data.MinimumCharacters = dataArticle.Data.MinimumCharacters;
            pArticle.Data.Value = dataArticle.Data.Value;
            pArticle.Data.Key = dataArticle.Data.Key;
            pArticle.Data.OptionListDefined = dataArticle.Data.OptionListDefined;
            pArticle.Data.OptionListExclusive = dataArticle.Data.OptionListExclusive;
            pArticle.Data.Mandatory = dataArticle.Data.Mandatory;
            pArticle.Data.OptionListId = dataArticle.Data.OptionListId;
            pArticle.Data.ResourceId = dataArticle.Data.ResourceId;
            pArticle.Data.FieldLabel = dataArticle.Data.FieldLabel;
            pArticle.Data.FieldName = dataArticle.Data.FieldName;
            pArticle.Data.Tag = dataArticle.Data.Tag;
            // OwnerAddressBook is returned from dataArticle even when the caller sent null and the
            // input copy was skipped.
            pArticle.OwnerAddressBook = dataArticle.OwnerAddressBook;
            // The key is copied last from dataArticle, so a caller that sent no key receives the
            // key the article holds after Update.
            pArticle.Key = dataArticle.Key;
        } catch (MxException e) {
            success = false;
            // A new ErrorMessage carries the exception's detail and message text to the caller. It
            // is created only on this path, so callers can test errMsg for null.
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // This single return serves both paths. The true or false result agrees with whether
        // errMsg was filled.
        return success;
    }
    
    /// <summary>
    /// Passes userKey, baseUrl and deployTempFileFolder unchanged to the user access object, with
    /// no checks here, so null or empty strings reach InitMaxMobileWirelessDeployment as given.
    /// Only the success flag and errMsg come back.
    /// </summary>
    [WebMethod]
    public bool UserAccessInitMaxMobileWirelessDeployment(string sLoginString, string userKey, string baseUrl, string deployTempFileFolder, out ErrorMessage errMsg)
    {
        // success and errMsg follow the same rule as in ArticleAccessUpdate: both change only when
        // an MxException is caught.
        bool success = true;
        errMsg = null;
        try {
            AddressBookMaster iAddressBookMaster = GetAddressBookMaster();
            // A user access object is created here, not an article access object, but it is built
            // from the same login string in the same way.
            UserAccess access = iAddressBookMaster.CreateUserAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // No result is read from this call. Success means it returned without throwing an
            // MxException.
            access.InitMaxMobileWirelessDeployment(userKey, baseUrl, deployTempFileFolder);
        } catch (MxException e) {
            // The failure path builds the ErrorMessage exactly as the other two methods do.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Returns the result of GetQ2StartDate for the given fiscal year through the ref string.
    /// fiscalYear is passed through without any range check.
    /// </summary>
    [WebMethod]
    public bool MECISyncScheduleAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // success starts true and errMsg starts null, in the same pattern as the methods above.
        bool success = true;
        errMsg = null;
        try {
            AddressBookMaster iAddressBookMaster = GetAddressBookMaster();
            MECISyncScheduleAccess access = iAddressBookMaster.CreateMECISyncScheduleAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // ReturnValue is assigned only after GetQ2StartDate returns. If that call, or anything
            // before it, throws an MxException, ReturnValue keeps the value the caller passed in.
            ReturnValue = access.GetQ2StartDate(fiscalYear);
        } catch (MxException e) {
            // On failure the caller gets false and an ErrorMessage, and the ref string is left
            // unchanged.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // Returns the success flag. The start date itself reaches the caller only through
        // ReturnValue.
        return success;
    }
}
