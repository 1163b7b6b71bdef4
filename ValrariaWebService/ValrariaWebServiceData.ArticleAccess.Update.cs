using System.Web;
using System.Web.Services;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    
    /// <summary>
    /// Updates one article through an ArticleAccess and writes the stored state back into the ref
    /// parameter. It returns true with errMsg null on success. An MxException gives false and fills
    /// errMsg, and pArticle may then be only partly written back. Any other exception type is not
    /// caught here and reaches the caller.
    /// </summary>
    [WebMethod]
    public bool ArticleAccessUpdate(string sLoginString, ref Article pArticle, out ErrorMessage errMsg)
    {
        // This stays true unless the MxException handler below runs.
        bool success = true;
        errMsg = null;
        try {
            // A new access is created from the login string on every call, so each web request
            // carries its own session string.
            AddressBookMaster iAddressBookMaster = GetAddressBookMaster();
            ArticleAccess access = iAddressBookMaster.CreateArticleAccess(sLoginString);
            // Field labels are not requested, so the FieldLabel values copied back after the
            // update come from an access with this option turned off.
            access.PopulateFieldLabels = false;
            // A fresh Article is filled instead of passing the caller's object to Update. Only
            // fields that report Modifiable on this new object take the caller's data, so values
            // sent for read-only fields are dropped rather than sent to the store.
            Valraria.Data.Article pArticle1 = new Valraria.Data.Article();
            // The key is reset only for a non-null, non-empty key. Otherwise the new Article keeps
            // whatever key its constructor gave it.
            if (pArticle.Key != null && pArticle.Key.Length > 0)
                pArticle1.ResetKey(pArticle.Key);
            // Each block below follows one pattern. It is skipped when the field on the new
            // Article is not Modifiable, and inside the block the Tag is always copied.
            if (pArticle1.RecordId.Modifiable == true)
            {
                // RecordId, Flag and Status values are copied without a null check, unlike the
                // string and date fields below.
                pArticle1.RecordId.Value = pArticle.RecordId.Value;
                pArticle1.RecordId.Tag = pArticle.RecordId.Tag;
            }
            if (pArticle1.Creator.Modifiable == true)
            {
                // A null incoming value is skipped, so the new Article keeps its default rather
                // than being set to null. A caller cannot clear this field by sending null.
                if (pArticle.Creator.Value != null)
                    pArticle1.Creator.Value = pArticle.Creator.Value;
                pArticle1.Creator.Tag = pArticle.Creator.Tag;
            }
            if (pArticle1.CreationDate.Modifiable == true)
            {
                // TimeValue, DateValue and Value are each copied only when non-null, in that
                // order. When all three are sent, Value is the last write to the field.
                if (pArticle.CreationDate.TimeValue != null)
                    pArticle1.CreationDate.TimeValue = pArticle.CreationDate.TimeValue;
                if (pArticle.CreationDate.DateValue != null)
                    pArticle1.CreationDate.DateValue = pArticle.CreationDate.DateValue;
                if (pArticle.CreationDate.Value != null)
                    pArticle1.CreationDate.Value = pArticle.CreationDate.Value;
                pArticle1.CreationDate.Tag = pArticle.CreationDate.Tag;
            }
            if (pArticle1.LastModifyDate.Modifiable == true)
            {
                // This follows the same null-skipping order as CreationDate: TimeValue, DateValue,
                // then Value.
                if (pArticle.LastModifyDate.TimeValue != null)
                    pArticle1.LastModifyDate.TimeValue = pArticle.LastModifyDate.TimeValue;
                if (pArticle.LastModifyDate.DateValue != null)
                    pArticle1.LastModifyDate.DateValue = pArticle.LastModifyDate.DateValue;
                if (pArticle.LastModifyDate.Value != null)
                    pArticle1.LastModifyDate.Value = pArticle.LastModifyDate.Value;
                pArticle1.LastModifyDate.Tag = pArticle.LastModifyDate.Tag;
            }
            if (pArticle1.Owner.Modifiable == true)
            {
                if (pArticle.Owner.Value != null)
                    pArticle1.Owner.Value = pArticle.Owner.Value;
                pArticle1.Owner.Tag = pArticle.Owner.Tag;
            }
            if (pArticle1.Flag.Modifiable == true)
            {
                // Flag and Status take the incoming value even when it equals the type's default,
                // because there is no null test on these fields.
                pArticle1.Flag.Value = pArticle.Flag.Value;
                pArticle1.Flag.Tag = pArticle.Flag.Tag;
            }
            if (pArticle1.Status.Modifiable == true)
            {
                pArticle1.Status.Value = pArticle.Status.Value;
                pArticle1.Status.Tag = pArticle.Status.Tag;
            }
            if (pArticle1.Name.Modifiable == true)
            {
                if (pArticle.Name.Value != null)
                    pArticle1.Name.Value = pArticle.Name.Value;
                pArticle1.Name.Tag = pArticle.Name.Tag;
            }
            if (pArticle1.Extension.Modifiable == true)
            {
                if (pArticle.Extension.Value != null)
                    pArticle1.Extension.Value = pArticle.Extension.Value;
                pArticle1.Extension.Tag = pArticle.Extension.Tag;
            }
            if (pArticle1.Description.Modifiable == true)
            {
                if (pArticle.Description.Value != null)
                    pArticle1.Description.Value = pArticle.Description.Value;
                pArticle1.Description.Tag = pArticle.Description.Tag;
            }
            if (pArticle1.KeyWords.Modifiable == true)
            {
                if (pArticle.KeyWords.Value != null)
                    pArticle1.KeyWords.Value = pArticle.KeyWords.Value;
                pArticle1.KeyWords.Tag = pArticle.KeyWords.Tag;
            }
            if (pArticle1.ArticleNumber.Modifiable == true)
            {
                if (pArticle.ArticleNumber.Value != null)
                    pArticle1.ArticleNumber.Value = pArticle.ArticleNumber.Value;
                pArticle1.ArticleNumber.Tag = pArticle.ArticleNumber.Tag;
            }
            if (pArticle1.Data.Modifiable == true)
            {
                if (pArticle.Data.Value != null)
                    pArticle1.Data.Value = pArticle.Data.Value;
                pArticle1.Data.Tag = pArticle.Data.Tag;
            }
            // OwnerAddressBook is set only when the caller supplied one, independent of any
            // Modifiable flag.
            if (pArticle.OwnerAddressBook != null)
                pArticle1.OwnerAddressBook = pArticle.OwnerAddressBook;
            // From here on, every field of pArticle is overwritten from pArticle1. This includes
            // metadata such as Modifiable, Mandatory, character limits and option-list settings,
            // so the caller gets back what the access reports rather than what it sent.
            access.Update(pArticle1);
            // The copy-back is unconditional. Fields that were skipped on input because they were
            // not Modifiable still return their values from pArticle1.
            pArticle.RecordId.Modifiable = pArticle1.RecordId.Modifiable;
            pArticle.RecordId.Value = pArticle1.RecordId.Value;
            pArticle.RecordId.MaximumValue = pArticle1.RecordId.MaximumValue;
            pArticle.RecordId.MinimumValue = pArticle1.RecordId.MinimumValue;
            pArticle.RecordId.Key = pArticle1.RecordId.Key;
            pArticle.RecordId.OptionListDefined = pArticle1.RecordId.OptionListDefined;
            pArticle.RecordId.OptionListExclusive = pArticle1.RecordId.OptionListExclusive;
            pArticle.RecordId.Mandatory = pArticle1.RecordId.Mandatory;
            pArticle.RecordId.OptionListId = pArticle1.RecordId.OptionListId;
            pArticle.RecordId.ResourceId = pArticle1.RecordId.ResourceId;
            pArticle.RecordId.FieldLabel = pArticle1.RecordId.FieldLabel;
            pArticle.RecordId.FieldName = pArticle1.RecordId.FieldName;
            pArticle.RecordId.Tag = pArticle1.RecordId.Tag;
            pArticle.Creator.Modifiable = pArticle1.Creator.Modifiable;
            pArticle.Creator.MustBeUserOrGroupKey = pArticle1.Creator.MustBeUserOrGroupKey;
            pArticle.Creator.MustBeUserKey = pArticle1.Creator.MustBeUserKey;
            pArticle.Creator.MaximumCharacters = pArticle1.Creator.MaximumCharacters;
            pArticle.Creator.MinimumCharacters = pArticle1.Creator.MinimumCharacters;
            pArticle.Creator.Value = pArticle1.Creator.Value;
            pArticle.Creator.Key = pArticle1.Creator.Key;
            pArticle.Creator.OptionListDefined = pArticle1.Creator.OptionListDefined;
            pArticle.Creator.OptionListExclusive = pArticle1.Creator.OptionListExclusive;
            pArticle.Creator.Mandatory = pArticle1.Creator.Mandatory;
            pArticle.Creator.OptionListId = pArticle1.Creator.OptionListId;
            pArticle.Creator.ResourceId = pArticle1.Creator.ResourceId;
            pArticle.Creator.FieldLabel = pArticle1.Creator.FieldLabel;
            pArticle.Creator.FieldName = pArticle1.Creator.FieldName;
            pArticle.Creator.Tag = pArticle1.Creator.Tag;
            pArticle.CreationDate.Modifiable = pArticle1.CreationDate.Modifiable;
            pArticle.CreationDate.NullPossible = pArticle1.CreationDate.NullPossible;
            pArticle.CreationDate.TimeValue = pArticle1.CreationDate.TimeValue;
            pArticle.CreationDate.DateValue = pArticle1.CreationDate.DateValue;
            pArticle.CreationDate.Value = pArticle1.CreationDate.Value;
            // The three date patterns come from the static MxDateTime members, not from pArticle1,
            // so both date fields report the same patterns on every call.
            pArticle.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pArticle.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pArticle.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pArticle.CreationDate.Key = pArticle1.CreationDate.Key;
            pArticle.CreationDate.OptionListDefined = pArticle1.CreationDate.OptionListDefined;
            pArticle.CreationDate.OptionListExclusive = pArticle1.CreationDate.OptionListExclusive;
            pArticle.CreationDate.Mandatory = pArticle1.CreationDate.Mandatory;
            pArticle.CreationDate.OptionListId = pArticle1.CreationDate.OptionListId;
            pArticle.CreationDate.ResourceId = pArticle1.CreationDate.ResourceId;
            pArticle.CreationDate.FieldLabel = pArticle1.CreationDate.FieldLabel;
            pArticle.CreationDate.FieldName = pArticle1.CreationDate.FieldName;
            pArticle.CreationDate.Tag = pArticle1.CreationDate.Tag;
            pArticle.LastModifyDate.Modifiable = pArticle1.LastModifyDate.Modifiable;
            pArticle.LastModifyDate.NullPossible = pArticle1.LastModifyDate.NullPossible;
            pArticle.LastModifyDate.TimeValue = pArticle1.LastModifyDate.TimeValue;
            pArticle.LastModifyDate.DateValue = pArticle1.LastModifyDate.DateValue;
            pArticle.LastModifyDate.Value = pArticle1.LastModifyDate.Value;
            // These patterns are taken from MxDateTime, the same source as the CreationDate
            // patterns above.
            pArticle.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pArticle.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pArticle.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pArticle.LastModifyDate.Key = pArticle1.LastModifyDate.Key;
            pArticle.LastModifyDate.OptionListDefined = pArticle1.LastModifyDate.OptionListDefined;
            pArticle.LastModifyDate.OptionListExclusive = pArticle1.LastModifyDate.OptionListExclusive;
            pArticle.LastModifyDate.Mandatory = pArticle1.LastModifyDate.Mandatory;
            pArticle.LastModifyDate.OptionListId = pArticle1.LastModifyDate.OptionListId;
            pArticle.LastModifyDate.ResourceId = pArticle1.LastModifyDate.ResourceId;
            pArticle.LastModifyDate.FieldLabel = pArticle1.LastModifyDate.FieldLabel;
            pArticle.LastModifyDate.FieldName = pArticle1.LastModifyDate.FieldName;
            pArticle.LastModifyDate.Tag = pArticle1.LastModifyDate.Tag;
            pArticle.Owner.Modifiable = pArticle1.Owner.Modifiable;
            pArticle.Owner.MustBeUserOrGroupKey = pArticle1.Owner.MustBeUserOrGroupKey;
            pArticle.Owner.MustBeUserKey = pArticle1.Owner.MustBeUserKey;
            pArticle.Owner.MaximumCharacters = pArticle1.Owner.MaximumCharacters;
            pArticle.Owner.MinimumCharacters = pArticle1.Owner.MinimumCharacters;
            pArticle.Owner.Value = pArticle1.Owner.Value;
            pArticle.Owner.Key = pArticle1.Owner.Key;
            pArticle.Owner.OptionListDefined = pArticle1.Owner.OptionListDefined;
            pArticle.Owner.OptionListExclusive = pArticle1.Owner.OptionListExclusive;
            pArticle.Owner.Mandatory = pArticle1.Owner.Mandatory;
            pArticle.Owner.OptionListId = pArticle1.Owner.OptionListId;
            pArticle.Owner.ResourceId = pArticle1.Owner.ResourceId;
            pArticle.Owner.FieldLabel = pArticle1.Owner.FieldLabel;
            pArticle.Owner.FieldName = pArticle1.Owner.FieldName;
            pArticle.Owner.Tag = pArticle1.Owner.Tag;
            pArticle.Flag.Modifiable = pArticle1.Flag.Modifiable;
            pArticle.Flag.Value = pArticle1.Flag.Value;
            pArticle.Flag.MaximumValue = pArticle1.Flag.MaximumValue;
            pArticle.Flag.MinimumValue = pArticle1.Flag.MinimumValue;
            pArticle.Flag.Key = pArticle1.Flag.Key;
            pArticle.Flag.OptionListDefined = pArticle1.Flag.OptionListDefined;
            pArticle.Flag.OptionListExclusive = pArticle1.Flag.OptionListExclusive;
            pArticle.Flag.Mandatory = pArticle1.Flag.Mandatory;
            pArticle.Flag.OptionListId = pArticle1.Flag.OptionListId;
            pArticle.Flag.ResourceId = pArticle1.Flag.ResourceId;
            pArticle.Flag.FieldLabel = pArticle1.Flag.FieldLabel;
            pArticle.Flag.FieldName = pArticle1.Flag.FieldName;
            pArticle.Flag.Tag = pArticle1.Flag.Tag;
            pArticle.Status.Modifiable = pArticle1.Status.Modifiable;
            pArticle.Status.Value = pArticle1.Status.Value;
            pArticle.Status.MaximumValue = pArticle1.Status.MaximumValue;
            pArticle.Status.MinimumValue = pArticle1.Status.MinimumValue;
            pArticle.Status.Key = pArticle1.Status.Key;
            pArticle.Status.OptionListDefined = pArticle1.Status.OptionListDefined;
            pArticle.Status.OptionListExclusive = pArticle1.Status.OptionListExclusive;
            pArticle.Status.Mandatory = pArticle1.Status.Mandatory;
            pArticle.Status.OptionListId = pArticle1.Status.OptionListId;
            pArticle.Status.ResourceId = pArticle1.Status.ResourceId;
            pArticle.Status.FieldLabel = pArticle1.Status.FieldLabel;
            pArticle.Status.FieldName = pArticle1.Status.FieldName;
            pArticle.Status.Tag = pArticle1.Status.Tag;
            pArticle.Name.Modifiable = pArticle1.Name.Modifiable;
            pArticle.Name.MustBeUserOrGroupKey = pArticle1.Name.MustBeUserOrGroupKey;
            pArticle.Name.MustBeUserKey = pArticle1.Name.MustBeUserKey;
            pArticle.Name.MaximumCharacters = pArticle1.Name.MaximumCharacters;
            pArticle.Name.MinimumCharacters = pArticle1.Name.MinimumCharacters;
            pArticle.Name.Value = pArticle1.Name.Value;
            pArticle.Name.Key = pArticle1.Name.Key;
            pArticle.Name.OptionListDefined = pArticle1.Name.OptionListDefined;
            pArticle.Name.OptionListExclusive = pArticle1.Name.OptionListExclusive;
            pArticle.Name.Mandatory = pArticle1.Name.Mandatory;
            pArticle.Name.OptionListId = pArticle1.Name.OptionListId;
            pArticle.Name.ResourceId = pArticle1.Name.ResourceId;
            pArticle.Name.FieldLabel = pArticle1.Name.FieldLabel;
            pArticle.Name.FieldName = pArticle1.Name.FieldName;
            pArticle.Name.Tag = pArticle1.Name.Tag;
            pArticle.Extension.Modifiable = pArticle1.Extension.Modifiable;
            pArticle.Extension.MustBeUserOrGroupKey = pArticle1.Extension.MustBeUserOrGroupKey;
            pArticle.Extension.MustBeUserKey = pArticle1.Extension.MustBeUserKey;
            pArticle.Extension.MaximumCharacters = pArticle1.Extension.MaximumCharacters;
            pArticle.Extension.MinimumCharacters = pArticle1.Extension.MinimumCharacters;
            pArticle.Extension.Value = pArticle1.Extension.Value;
            pArticle.Extension.Key = pArticle1.Extension.Key;
            pArticle.Extension.OptionListDefined = pArticle1.Extension.OptionListDefined;
            pArticle.Extension.OptionListExclusive = pArticle1.Extension.OptionListExclusive;
            pArticle.Extension.Mandatory = pArticle1.Extension.Mandatory;
            pArticle.Extension.OptionListId = pArticle1.Extension.OptionListId;
            pArticle.Extension.ResourceId = pArticle1.Extension.ResourceId;
            pArticle.Extension.FieldLabel = pArticle1.Extension.FieldLabel;
            pArticle.Extension.FieldName = pArticle1.Extension.FieldName;
            pArticle.Extension.Tag = pArticle1.Extension.Tag;
            pArticle.Description.Modifiable = pArticle1.Description.Modifiable;
            pArticle.Description.MustBeUserOrGroupKey = pArticle1.Description.MustBeUserOrGroupKey;
            pArticle.Description.MustBeUserKey = pArticle1.Description.MustBeUserKey;
            pArticle.Description.MaximumCharacters = pArticle1.Description.MaximumCharacters;
            pArticle.Description.MinimumCharacters = pArticle1.Description.MinimumCharacters;
            pArticle.Description.Value = pArticle1.Description.Value;
            pArticle.Description.Key = pArticle1.Description.Key;
            pArticle.Description.OptionListDefined = pArticle1.Description.OptionListDefined;
            pArticle.Description.OptionListExclusive = pArticle1.Description.OptionListExclusive;
            pArticle.Description.Mandatory = pArticle1.Description.Mandatory;
            pArticle.Description.OptionListId = pArticle1.Description.OptionListId;
            pArticle.Description.ResourceId = pArticle1.Description.ResourceId;
            pArticle.Description.FieldLabel = pArticle1.Description.FieldLabel;
            pArticle.Description.FieldName = pArticle1.Description.FieldName;
            pArticle.Description.Tag = pArticle1.Description.Tag;
            pArticle.KeyWords.Modifiable = pArticle1.KeyWords.Modifiable;
            pArticle.KeyWords.MustBeUserOrGroupKey = pArticle1.KeyWords.MustBeUserOrGroupKey;
            pArticle.KeyWords.MustBeUserKey = pArticle1.KeyWords.MustBeUserKey;
            pArticle.KeyWords.MaximumCharacters = pArticle1.KeyWords.MaximumCharacters;
            pArticle.KeyWords.MinimumCharacters = pArticle1.KeyWords.MinimumCharacters;
            pArticle.KeyWords.Value = pArticle1.KeyWords.Value;
            pArticle.KeyWords.Key = pArticle1.KeyWords.Key;
            pArticle.KeyWords.OptionListDefined = pArticle1.KeyWords.OptionListDefined;
            pArticle.KeyWords.OptionListExclusive = pArticle1.KeyWords.OptionListExclusive;
            pArticle.KeyWords.Mandatory = pArticle1.KeyWords.Mandatory;
            pArticle.KeyWords.OptionListId = pArticle1.KeyWords.OptionListId;
            pArticle.KeyWords.ResourceId = pArticle1.KeyWords.ResourceId;
            pArticle.KeyWords.FieldLabel = pArticle1.KeyWords.FieldLabel;
            pArticle.KeyWords.FieldName = pArticle1.KeyWords.FieldName;
            pArticle.KeyWords.Tag = pArticle1.KeyWords.Tag;
            pArticle.ArticleNumber.Modifiable = pArticle1.ArticleNumber.Modifiable;
            pArticle.ArticleNumber.MustBeUserOrGroupKey = pArticle1.ArticleNumber.MustBeUserOrGroupKey;
            pArticle.ArticleNumber.MustBeUserKey = pArticle1.ArticleNumber.MustBeUserKey;
            pArticle.ArticleNumber.MaximumCharacters = pArticle1.ArticleNumber.MaximumCharacters;
            pArticle.ArticleNumber.MinimumCharacters = pArticle1.ArticleNumber.MinimumCharacters;
            pArticle.ArticleNumber.Value = pArticle1.ArticleNumber.Value;
            pArticle.ArticleNumber.Key = pArticle1.ArticleNumber.Key;
            pArticle.ArticleNumber.OptionListDefined = pArticle1.ArticleNumber.OptionListDefined;
            pArticle.ArticleNumber.OptionListExclusive = pArticle1.ArticleNumber.OptionListExclusive;
            pArticle.ArticleNumber.Mandatory = pArticle1.ArticleNumber.Mandatory;
            pArticle.ArticleNumber.OptionListId = pArticle1.ArticleNumber.OptionListId;
            pArticle.ArticleNumber.ResourceId = pArticle1.ArticleNumber.ResourceId;
            pArticle.ArticleNumber.FieldLabel = pArticle1.ArticleNumber.FieldLabel;
            pArticle.ArticleNumber.FieldName = pArticle1.ArticleNumber.FieldName;
            pArticle.ArticleNumber.Tag = pArticle1.ArticleNumber.Tag;
            pArticle.Data.Modifiable = pArticle1.Data.Modifiable;
            pArticle.Data.MustBeUserOrGroupKey = pArticle1.Data.MustBeUserOrGroupKey;
            pArticle.Data.MustBeUserKey = pArticle1.Data.MustBeUserKey;
            pArticle.Data.MaximumCharacters = pArticle1.Data.MaximumCharacters;
            pArticle.Data.MinimumCharacters = pArticle1.Data.MinimumCharacters;
            pArticle.Data.Value = pArticle1.Data.Value;
            pArticle.Data.Key = pArticle1.Data.Key;
            pArticle.Data.OptionListDefined = pArticle1.Data.OptionListDefined;
            pArticle.Data.OptionListExclusive = pArticle1.Data.OptionListExclusive;
            pArticle.Data.Mandatory = pArticle1.Data.Mandatory;
            pArticle.Data.OptionListId = pArticle1.Data.OptionListId;
            pArticle.Data.ResourceId = pArticle1.Data.ResourceId;
            pArticle.Data.FieldLabel = pArticle1.Data.FieldLabel;
            pArticle.Data.FieldName = pArticle1.Data.FieldName;
            pArticle.Data.Tag = pArticle1.Data.Tag;
            // OwnerAddressBook is returned from pArticle1 even when the caller sent null and the
            // input copy was skipped.
            pArticle.OwnerAddressBook = pArticle1.OwnerAddressBook;
            // The article key is written back last. An MxException thrown by any earlier statement
            // leaves the caller's original key in place.
            pArticle.Key = pArticle1.Key;
        } catch (MxException e) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return success;
    }
    
    /// <summary>
    /// Runs InitMaxMobileWirelessDeployment for userKey under the caller's session. The three
    /// strings are passed through unchanged, so any checks on them happen inside that call. It
    /// returns true with errMsg null on success. An MxException gives false and fills errMsg.
    /// </summary>
    [WebMethod]
    public bool UserAccessInitMaxMobileWirelessDeployment(string sLoginString, string userKey, string baseUrl, string deployTempFileFolder, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try {
            AddressBookMaster iAddressBookMaster = GetAddressBookMaster();
            UserAccess access = iAddressBookMaster.CreateUserAccess(sLoginString);
            // Field labels are turned off as in the other methods, though this call returns no
            // field data.
            access.PopulateFieldLabels = false;
            // Nothing is returned from this call, so success means only that no MxException was
            // thrown.
            access.InitMaxMobileWirelessDeployment(userKey, baseUrl, deployTempFileFolder);
        } catch (MxException e) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Reads the second fiscal quarter's start date for fiscalYear as a string through a
    /// MECISyncScheduleAccess. It returns true with errMsg null on success. An MxException gives
    /// false and fills errMsg.
    /// </summary>
    [WebMethod]
    public bool MECISyncScheduleAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try {
            AddressBookMaster iAddressBookMaster = GetAddressBookMaster();
            // The access is created from the login string on each call, so each request carries
            // its own session.
            MECISyncScheduleAccess access = iAddressBookMaster.CreateMECISyncScheduleAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // The string is passed through as returned by GetQ2StartDate, with no parsing or
            // formatting here, so its format is set by that call.
            ReturnValue = access.GetQ2StartDate(fiscalYear);
        } catch (MxException e) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return success;
    }
}
