/*
 * Reads the list of documents for one campaign on behalf of a caller identified by a login string,
 * and returns it to a web service client as a new array of Document objects. An AddressBookMaster
 * supplies a CampaignAccess bound to the login string, and that object performs the read. The loop
 * then copies each entry into a fresh Document, one field at a time: its value, its limits, its
 * option list settings, its flags, its labels and its tag. An MxException is turned into a false
 * result plus an ErrorMessage. Any other exception type is not caught here and leaves the method.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    /// <summary>
    /// Exposed as a web service operation, so every parameter and the returned Document array must
    /// be serializable. The bool result signals success. ReturnValue is passed by ref and is
    /// replaced once the read succeeds. If an MxException occurs before the array is created, the
    /// caller's array stays as it was passed in. If one occurs partway through the loop, the caller
    /// sees the new array with only the earlier slots filled.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessReadDocumentList(String sLoginString, String sCampaignKey, ref Document[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true; only the MxException handler sets it to false, so any path that
        // completes the loop reports success.
        bool returnResult = true;
        // An out parameter must be assigned on every path before returning. Null here means no
        // error, and only the catch block replaces it with an ErrorMessage.
        errMsg = null;
        try
        {
            // The master object is fetched on every call, and the campaign access is created from
            // it.
            AddressBookMaster AddMaster = GetAddressBookMaster();
            // Binds the access object to the caller's login string, so the read that follows runs
            // under that login rather than a shared identity.
            CampaignAccess mxObject = AddMaster.CreateCampaignAccess(sLoginString);
            // Set before ReadDocumentList so the setting is already in force for that read. The
            // FieldLabel values copied below are whatever the list holds under this setting.
            mxObject.PopulateFieldLabels = false;
            // The campaign key is passed through unchanged. Lookup and any error for an unknown
            // key are handled inside ReadDocumentList, and such an error reaches the handler below
            // only if it is an MxException.
            DocumentList documentList = mxObject.ReadDocumentList(sCampaignKey);
            // The array is sized to exactly the number of entries read. With zero entries the
            // caller gets an empty array rather than null, the loop body never runs, and the
            // method returns true.
            ReturnValue = new Document[documentList.Count];
            // Indexed access keeps ReturnValue[i] and documentList[i] aligned, so the returned
            // order matches the order of the list as read.
            for (int i = 0; i < documentList.Count; i++)
            {
                // Each entry gets its own Document. The lines below write into sub-objects such as
                // RecordId and Owner rather than replacing them, so they rely on the Document
                // constructor having created those sub-objects.
                ReturnValue[i] = new Document();
                // RecordId is copied in the numeric-style shape: Value with MaximumValue and
                // MinimumValue bounds, followed by the shared key, option list, mandatory,
                // modifiable, label, name and tag settings.
                ReturnValue[i].RecordId.Value = documentList[i].RecordId.Value;
                ReturnValue[i].RecordId.MaximumValue = documentList[i].RecordId.MaximumValue;
                ReturnValue[i].RecordId.MinimumValue = documentList[i].RecordId.MinimumValue;
                ReturnValue[i].RecordId.Key = documentList[i].RecordId.Key;
                ReturnValue[i].RecordId.OptionListDefined = documentList[i].RecordId.OptionListDefined;
                ReturnValue[i].RecordId.OptionListExclusive = documentList[i].RecordId.OptionListExclusive;
                ReturnValue[i].RecordId.Mandatory = documentList[i].RecordId.Mandatory;
                ReturnValue[i].RecordId.OptionListId = documentList[i].RecordId.OptionListId;
                ReturnValue[i].RecordId.ResourceId = documentList[i].RecordId.ResourceId;
                ReturnValue[i].RecordId.Modifiable = documentList[i].RecordId.Modifiable;
                ReturnValue[i].RecordId.FieldLabel = documentList[i].RecordId.FieldLabel;
                ReturnValue[i].RecordId.FieldName = documentList[i].RecordId.FieldName;
                ReturnValue[i].RecordId.Tag = documentList[i].RecordId.Tag;
                // Owner uses the text-style shape instead. It carries MustBeUserOrGroupKey and
                // MustBeUserKey constraints and a character range (MinimumCharacters to
                // MaximumCharacters) in place of a numeric range.
                ReturnValue[i].Owner.MustBeUserOrGroupKey = documentList[i].Owner.MustBeUserOrGroupKey;
                ReturnValue[i].Owner.MustBeUserKey = documentList[i].Owner.MustBeUserKey;
                ReturnValue[i].Owner.MaximumCharacters = documentList[i].Owner.MaximumCharacters;
                ReturnValue[i].Owner.MinimumCharacters = documentList[i].Owner.MinimumCharacters;
                ReturnValue[i].Owner.Value = documentList[i].Owner.Value;
                ReturnValue[i].Owner.Key = documentList[i].Owner.Key;
                ReturnValue[i].Owner.OptionListDefined = documentList[i].Owner.OptionListDefined;
                ReturnValue[i].Owner.OptionListExclusive = documentList[i].Owner.OptionListExclusive;
                ReturnValue[i].Owner.Mandatory = documentList[i].Owner.Mandatory;
                ReturnValue[i].Owner.OptionListId = documentList[i].Owner.OptionListId;
                ReturnValue[i].Owner.ResourceId = documentList[i].Owner.ResourceId;
                ReturnValue[i].Owner.Modifiable = documentList[i].Owner.Modifiable;
                ReturnValue[i].Owner.FieldLabel = documentList[i].Owner.FieldLabel;
                ReturnValue[i].Owner.FieldName = documentList[i].Owner.FieldName;
                ReturnValue[i].Owner.Tag = documentList[i].Owner.Tag;
                // Description copies the same text-style set of members as Owner, in the same
                // order.
                ReturnValue[i].Description.MustBeUserOrGroupKey = documentList[i].Description.MustBeUserOrGroupKey;
                ReturnValue[i].Description.MustBeUserKey = documentList[i].Description.MustBeUserKey;
                ReturnValue[i].Description.MaximumCharacters = documentList[i].Description.MaximumCharacters;
                ReturnValue[i].Description.MinimumCharacters = documentList[i].Description.MinimumCharacters;
                ReturnValue[i].Description.Value = documentList[i].Description.Value;
                ReturnValue[i].Description.Key = documentList[i].Description.Key;
                ReturnValue[i].Description.OptionListDefined = documentList[i].Description.OptionListDefined;
                ReturnValue[i].Description.OptionListExclusive = documentList[i].Description.OptionListExclusive;
                ReturnValue[i].Description.Mandatory = documentList[i].Description.Mandatory;
                ReturnValue[i].Description.OptionListId = documentList[i].Description.OptionListId;
                ReturnValue[i].Description.ResourceId = documentList[i].Description.ResourceId;
                ReturnValue[i].Description.Modifiable = documentList[i].Description.Modifiable;
                ReturnValue[i].Description.FieldLabel = documentList[i].Description.FieldLabel;
                ReturnValue[i].Description.FieldName = documentList[i].Description.FieldName;
                ReturnValue[i].Description.Tag = documentList[i].Description.Tag;
                // DateTime copies NullPossible and the separate time, date and combined values
                // from the entry. The three patterns that follow come from somewhere else.
                ReturnValue[i].DateTime.NullPossible = documentList[i].DateTime.NullPossible;
                ReturnValue[i].DateTime.TimeValue = documentList[i].DateTime.TimeValue;
                ReturnValue[i].DateTime.DateValue = documentList[i].DateTime.DateValue;
                ReturnValue[i].DateTime.Value = documentList[i].DateTime.Value;
                // The time, date and date-time patterns are read from static members of
                // Valraria.Data.MxDateTime, not from the list entry. Every Document in the result
                // therefore carries the same three patterns.
                ReturnValue[i].DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[i].DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[i].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                // From here on, DateTime copies the same key, option list, flag, label and tag
                // members as the other fields.
                ReturnValue[i].DateTime.Key = documentList[i].DateTime.Key;
                ReturnValue[i].DateTime.OptionListDefined = documentList[i].DateTime.OptionListDefined;
                ReturnValue[i].DateTime.OptionListExclusive = documentList[i].DateTime.OptionListExclusive;
                ReturnValue[i].DateTime.Mandatory = documentList[i].DateTime.Mandatory;
                ReturnValue[i].DateTime.OptionListId = documentList[i].DateTime.OptionListId;
                ReturnValue[i].DateTime.ResourceId = documentList[i].DateTime.ResourceId;
                ReturnValue[i].DateTime.Modifiable = documentList[i].DateTime.Modifiable;
                ReturnValue[i].DateTime.FieldLabel = documentList[i].DateTime.FieldLabel;
                ReturnValue[i].DateTime.FieldName = documentList[i].DateTime.FieldName;
                ReturnValue[i].DateTime.Tag = documentList[i].DateTime.Tag;
                // Creator is another text-style field, copied member for member like Owner.
                ReturnValue[i].Creator.MustBeUserOrGroupKey = documentList[i].Creator.MustBeUserOrGroupKey;
                ReturnValue[i].Creator.MustBeUserKey = documentList[i].Creator.MustBeUserKey;
                ReturnValue[i].Creator.MaximumCharacters = documentList[i].Creator.MaximumCharacters;
                ReturnValue[i].Creator.MinimumCharacters = documentList[i].Creator.MinimumCharacters;
                ReturnValue[i].Creator.Value = documentList[i].Creator.Value;
                ReturnValue[i].Creator.Key = documentList[i].Creator.Key;
                ReturnValue[i].Creator.OptionListDefined = documentList[i].Creator.OptionListDefined;
                ReturnValue[i].Creator.OptionListExclusive = documentList[i].Creator.OptionListExclusive;
                ReturnValue[i].Creator.Mandatory = documentList[i].Creator.Mandatory;
                ReturnValue[i].Creator.OptionListId = documentList[i].Creator.OptionListId;
                ReturnValue[i].Creator.ResourceId = documentList[i].Creator.ResourceId;
                ReturnValue[i].Creator.Modifiable = documentList[i].Creator.Modifiable;
                ReturnValue[i].Creator.FieldLabel = documentList[i].Creator.FieldLabel;
                ReturnValue[i].Creator.FieldName = documentList[i].Creator.FieldName;
                ReturnValue[i].Creator.Tag = documentList[i].Creator.Tag;
                // IsANote is copied in the numeric-style shape, with Value, MaximumValue and
                // MinimumValue, like RecordId.
                ReturnValue[i].IsANote.Value = documentList[i].IsANote.Value;
                ReturnValue[i].IsANote.MaximumValue = documentList[i].IsANote.MaximumValue;
                ReturnValue[i].IsANote.MinimumValue = documentList[i].IsANote.MinimumValue;
                ReturnValue[i].IsANote.Key = documentList[i].IsANote.Key;
                ReturnValue[i].IsANote.OptionListDefined = documentList[i].IsANote.OptionListDefined;
                ReturnValue[i].IsANote.OptionListExclusive = documentList[i].IsANote.OptionListExclusive;
                ReturnValue[i].IsANote.Mandatory = documentList[i].IsANote.Mandatory;
                ReturnValue[i].IsANote.OptionListId = documentList[i].IsANote.OptionListId;
                ReturnValue[i].IsANote.ResourceId = documentList[i].IsANote.ResourceId;
                ReturnValue[i].IsANote.Modifiable = documentList[i].IsANote.Modifiable;
                ReturnValue[i].IsANote.FieldLabel = documentList[i].IsANote.FieldLabel;
                ReturnValue[i].IsANote.FieldName = documentList[i].IsANote.FieldName;
                ReturnValue[i].IsANote.Tag = documentList[i].IsANote.Tag;
                // NoteText follows the text-style shape, including its character limits.
                ReturnValue[i].NoteText.MustBeUserOrGroupKey = documentList[i].NoteText.MustBeUserOrGroupKey;
                ReturnValue[i].NoteText.MustBeUserKey = documentList[i].NoteText.MustBeUserKey;
                ReturnValue[i].NoteText.MaximumCharacters = documentList[i].NoteText.MaximumCharacters;
                ReturnValue[i].NoteText.MinimumCharacters = documentList[i].NoteText.MinimumCharacters;
                ReturnValue[i].NoteText.Value = documentList[i].NoteText.Value;
                ReturnValue[i].NoteText.Key = documentList[i].NoteText.Key;
                ReturnValue[i].NoteText.OptionListDefined = documentList[i].NoteText.OptionListDefined;
                ReturnValue[i].NoteText.OptionListExclusive = documentList[i].NoteText.OptionListExclusive;
                ReturnValue[i].NoteText.Mandatory = documentList[i].NoteText.Mandatory;
                ReturnValue[i].NoteText.OptionListId = documentList[i].NoteText.OptionListId;
                ReturnValue[i].NoteText.ResourceId = documentList[i].NoteText.ResourceId;
                ReturnValue[i].NoteText.Modifiable = documentList[i].NoteText.Modifiable;
                ReturnValue[i].NoteText.FieldLabel = documentList[i].NoteText.FieldLabel;
                ReturnValue[i].NoteText.FieldName = documentList[i].NoteText.FieldName;
                ReturnValue[i].NoteText.Tag = documentList[i].NoteText.Tag;
                // LongDescription is copied with the same text-style members as Description.
                ReturnValue[i].LongDescription.MustBeUserOrGroupKey = documentList[i].LongDescription.MustBeUserOrGroupKey;
                ReturnValue[i].LongDescription.MustBeUserKey = documentList[i].LongDescription.MustBeUserKey;
                ReturnValue[i].LongDescription.MaximumCharacters = documentList[i].LongDescription.MaximumCharacters;
                ReturnValue[i].LongDescription.MinimumCharacters = documentList[i].LongDescription.MinimumCharacters;
                ReturnValue[i].LongDescription.Value = documentList[i].LongDescription.Value;
                ReturnValue[i].LongDescription.Key = documentList[i].LongDescription.Key;
                ReturnValue[i].LongDescription.OptionListDefined = documentList[i].LongDescription.OptionListDefined;
                ReturnValue[i].LongDescription.OptionListExclusive = documentList[i].LongDescription.OptionListExclusive;
                ReturnValue[i].LongDescription.Mandatory = documentList[i].LongDescription.Mandatory;
                ReturnValue[i].LongDescription.OptionListId = documentList[i].LongDescription.OptionListId;
                ReturnValue[i].LongDescription.ResourceId = documentList[i].LongDescription.ResourceId;
                ReturnValue[i].LongDescription.Modifiable = documentList[i].LongDescription.Modifiable;
                ReturnValue[i].LongDescription.FieldLabel = documentList[i].LongDescription.FieldLabel;
                ReturnValue[i].LongDescription.FieldName = documentList[i].LongDescription.FieldName;
                ReturnValue[i].LongDescription.Tag = documentList[i].LongDescription.Tag;
                // DocumentBytes is copied in the numeric-style shape. Its Value is carried over by
                // plain assignment, like every other member in this loop.
                ReturnValue[i].DocumentBytes.Value = documentList[i].DocumentBytes.Value;
                ReturnValue[i].DocumentBytes.MaximumValue = documentList[i].DocumentBytes.MaximumValue;
                ReturnValue[i].DocumentBytes.MinimumValue = documentList[i].DocumentBytes.MinimumValue;
                ReturnValue[i].DocumentBytes.Key = documentList[i].DocumentBytes.Key;
                ReturnValue[i].DocumentBytes.OptionListDefined = documentList[i].DocumentBytes.OptionListDefined;
                ReturnValue[i].DocumentBytes.OptionListExclusive = documentList[i].DocumentBytes.OptionListExclusive;
                ReturnValue[i].DocumentBytes.Mandatory = documentList[i].DocumentBytes.Mandatory;
                ReturnValue[i].DocumentBytes.OptionListId = documentList[i].DocumentBytes.OptionListId;
                ReturnValue[i].DocumentBytes.ResourceId = documentList[i].DocumentBytes.ResourceId;
                ReturnValue[i].DocumentBytes.Modifiable = documentList[i].DocumentBytes.Modifiable;
                ReturnValue[i].DocumentBytes.FieldLabel = documentList[i].DocumentBytes.FieldLabel;
                ReturnValue[i].DocumentBytes.FieldName = documentList[i].DocumentBytes.FieldName;
                ReturnValue[i].DocumentBytes.Tag = documentList[i].DocumentBytes.Tag;
                // Category uses the text-style shape, with user or group key constraints and
                // character limits.
                ReturnValue[i].Category.MustBeUserOrGroupKey = documentList[i].Category.MustBeUserOrGroupKey;
                ReturnValue[i].Category.MustBeUserKey = documentList[i].Category.MustBeUserKey;
                ReturnValue[i].Category.MaximumCharacters = documentList[i].Category.MaximumCharacters;
                ReturnValue[i].Category.MinimumCharacters = documentList[i].Category.MinimumCharacters;
                ReturnValue[i].Category.Value = documentList[i].Category.Value;
                ReturnValue[i].Category.Key = documentList[i].Category.Key;
                ReturnValue[i].Category.OptionListDefined = documentList[i].Category.OptionListDefined;
                ReturnValue[i].Category.OptionListExclusive = documentList[i].Category.OptionListExclusive;
                ReturnValue[i].Category.Mandatory = documentList[i].Category.Mandatory;
                ReturnValue[i].Category.OptionListId = documentList[i].Category.OptionListId;
                ReturnValue[i].Category.ResourceId = documentList[i].Category.ResourceId;
                ReturnValue[i].Category.Modifiable = documentList[i].Category.Modifiable;
                ReturnValue[i].Category.FieldLabel = documentList[i].Category.FieldLabel;
                ReturnValue[i].Category.FieldName = documentList[i].Category.FieldName;
                ReturnValue[i].Category.Tag = documentList[i].Category.Tag;
                // Type is copied in the numeric-style shape. Its readable counterpart TypeName
                // follows as a text-style field.
                ReturnValue[i].Type.Value = documentList[i].Type.Value;
                ReturnValue[i].Type.MaximumValue = documentList[i].Type.MaximumValue;
                ReturnValue[i].Type.MinimumValue = documentList[i].Type.MinimumValue;
                ReturnValue[i].Type.Key = documentList[i].Type.Key;
                ReturnValue[i].Type.OptionListDefined = documentList[i].Type.OptionListDefined;
                ReturnValue[i].Type.OptionListExclusive = documentList[i].Type.OptionListExclusive;
                ReturnValue[i].Type.Mandatory = documentList[i].Type.Mandatory;
                ReturnValue[i].Type.OptionListId = documentList[i].Type.OptionListId;
                ReturnValue[i].Type.ResourceId = documentList[i].Type.ResourceId;
                ReturnValue[i].Type.Modifiable = documentList[i].Type.Modifiable;
                ReturnValue[i].Type.FieldLabel = documentList[i].Type.FieldLabel;
                ReturnValue[i].Type.FieldName = documentList[i].Type.FieldName;
                ReturnValue[i].Type.Tag = documentList[i].Type.Tag;
                // TypeName copies the same text-style members as the other string fields.
                ReturnValue[i].TypeName.MustBeUserOrGroupKey = documentList[i].TypeName.MustBeUserOrGroupKey;
                ReturnValue[i].TypeName.MustBeUserKey = documentList[i].TypeName.MustBeUserKey;
                ReturnValue[i].TypeName.MaximumCharacters = documentList[i].TypeName.MaximumCharacters;
                ReturnValue[i].TypeName.MinimumCharacters = documentList[i].TypeName.MinimumCharacters;
                ReturnValue[i].TypeName.Value = documentList[i].TypeName.Value;
                ReturnValue[i].TypeName.Key = documentList[i].TypeName.Key;
                ReturnValue[i].TypeName.OptionListDefined = documentList[i].TypeName.OptionListDefined;
                ReturnValue[i].TypeName.OptionListExclusive = documentList[i].TypeName.OptionListExclusive;
                ReturnValue[i].TypeName.Mandatory = documentList[i].TypeName.Mandatory;
                ReturnValue[i].TypeName.OptionListId = documentList[i].TypeName.OptionListId;
                ReturnValue[i].TypeName.ResourceId = documentList[i].TypeName.ResourceId;
                ReturnValue[i].TypeName.Modifiable = documentList[i].TypeName.Modifiable;
                ReturnValue[i].TypeName.FieldLabel = documentList[i].TypeName.FieldLabel;
                ReturnValue[i].TypeName.FieldName = documentList[i].TypeName.FieldName;
                ReturnValue[i].TypeName.Tag = documentList[i].TypeName.Tag;
                // OwnerAddressBook and Key are assigned as whole values rather than member by
                // member. They are the last two assignments for each Document.
                ReturnValue[i].OwnerAddressBook = documentList[i].OwnerAddressBook;
                ReturnValue[i].Key = documentList[i].Key;
            }
        }
        catch (MxException mxEx)
        {
            // Only MxException is handled. The method then reports failure through its bool result
            // and errMsg instead of letting the fault surface to the web service client.
            returnResult = false;
            // A new ErrorMessage is created only on failure, so a non-null errMsg always pairs
            // with a false result.
            errMsg = new ErrorMessage();
            // The exception's ErrorDetail and ErrorMessage are copied as they are, so the client
            // receives the library's own text.
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        // This single return serves both outcomes: true with errMsg null after a full copy, or
        // false with errMsg set after an MxException.
        return returnResult;
    }
}
