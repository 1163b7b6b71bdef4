/*
 * Exposes two address-book operations as web methods on a partial web service class. Both methods
 * follow the same path: get an AddressBookMaster, create an access object from the caller's login
 * string, set PopulateFieldLabels to false, then call the library operation. The document-list
 * method then copies every member of each returned document, one by one, into a new Document array
 * that it hands back through a ref parameter. The appointment method only forwards its arguments.
 * Both report failure by returning false and filling an ErrorMessage from a caught MxException;
 * any other exception type is not caught and reaches the web service runtime.
 */
using System;
using System.Web.Services;
using System.ComponentModel;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Reads the documents attached to the address-book entry named by sAbEntryKey and returns them
    /// in ReturnValue. The bool result is the success flag, and errMsg carries details when it is
    /// false. When the read succeeds, the incoming ReturnValue is replaced entirely. If an
    /// MxException is thrown before the array is allocated, the caller's original ReturnValue is
    /// left untouched. If it is thrown partway through the copy loop, ReturnValue holds a correctly
    /// sized array whose later slots are still null.
    /// </summary>
    [WebMethodAttribute()]
    public bool AbEntryAccessReadDocumentList(string sLoginString, string sAbEntryKey, ref Document[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as success; only the MxException handler below sets it to false, so every path
        // that completes the try block returns true.
        bool returnValue = true;
        // An out parameter must be assigned on every path before the method returns. Assigning
        // null up front means callers see null on success and a populated object only on failure.
        errMsg = null;
        try
        {
            // A fresh master and access object are obtained on every call. Nothing is cached
            // between requests in this method, and the login string is the only caller identity
            // passed to the library.
            AddressBookMaster server = this.GetAddressBookMaster();
            AbEntryAccess access = server.CreateAbEntryAccess(sLoginString);
            // The flag is turned off before the read. FieldLabel is still copied for every field
            // below, so the copied labels are whatever the library produces with this flag off.
            access.PopulateFieldLabels = false;
            DocumentList dl = access.ReadDocumentList(sAbEntryKey);
            // The array length matches the library list exactly. An entry with no documents yields
            // a zero-length array rather than null. For example, dl.Count of 3 allocates slots 0
            // to 2, and the loop fills each one in order.
            ReturnValue = new Document[dl.Count];
            for (int i = 0; i < dl.Count; i++)
            {
                // Each slot needs its own Document before any member can be set. The assignments
                // that follow write straight into members such as RecordId and Owner without
                // creating them. This relies on the Document constructor having already created
                // those sub-objects; otherwise the first write throws a NullReferenceException,
                // which the MxException handler does not catch.
                ReturnValue[i] = new Document();

                #region RecordId
                // RecordId uses the member set that pairs Value with MaximumValue and MinimumValue
                // bounds, plus the shared field metadata. That metadata is Key, the option-list
                // flags and id, Mandatory, ResourceId, Modifiable, FieldLabel, FieldName and Tag.
                ReturnValue[i].RecordId.Value = dl[i].RecordId.Value;
                ReturnValue[i].RecordId.MaximumValue = dl[i].RecordId.MaximumValue;
                ReturnValue[i].RecordId.MinimumValue = dl[i].RecordId.MinimumValue;
                ReturnValue[i].RecordId.Key = dl[i].RecordId.Key;
                ReturnValue[i].RecordId.OptionListDefined = dl[i].RecordId.OptionListDefined;
                ReturnValue[i].RecordId.OptionListExclusive = dl[i].RecordId.OptionListExclusive;
                ReturnValue[i].RecordId.Mandatory = dl[i].RecordId.Mandatory;
                ReturnValue[i].RecordId.OptionListId = dl[i].RecordId.OptionListId;
                ReturnValue[i].RecordId.ResourceId = dl[i].RecordId.ResourceId;
                ReturnValue[i].RecordId.Modifiable = dl[i].RecordId.Modifiable;
                ReturnValue[i].RecordId.FieldLabel = dl[i].RecordId.FieldLabel;
                ReturnValue[i].RecordId.FieldName = dl[i].RecordId.FieldName;
                ReturnValue[i].RecordId.Tag = dl[i].RecordId.Tag;
                #endregion
                #region Owner
                // Owner uses the member set that carries character limits and the MustBeUserKey
                // and MustBeUserOrGroupKey constraints instead of numeric bounds. Description,
                // Creator, NoteText, LongDescription, Category and TypeName below are copied with
                // this same member list.
                ReturnValue[i].Owner.MustBeUserOrGroupKey = dl[i].Owner.MustBeUserOrGroupKey;
                ReturnValue[i].Owner.MustBeUserKey = dl[i].Owner.MustBeUserKey;
                ReturnValue[i].Owner.MaximumCharacters = dl[i].Owner.MaximumCharacters;
                ReturnValue[i].Owner.MinimumCharacters = dl[i].Owner.MinimumCharacters;
                ReturnValue[i].Owner.Value = dl[i].Owner.Value;
                ReturnValue[i].Owner.Key = dl[i].Owner.Key;
                ReturnValue[i].Owner.OptionListDefined = dl[i].Owner.OptionListDefined;
                ReturnValue[i].Owner.OptionListExclusive = dl[i].Owner.OptionListExclusive;
                ReturnValue[i].Owner.Mandatory = dl[i].Owner.Mandatory;
                ReturnValue[i].Owner.OptionListId = dl[i].Owner.OptionListId;
                ReturnValue[i].Owner.ResourceId = dl[i].Owner.ResourceId;
                ReturnValue[i].Owner.Modifiable = dl[i].Owner.Modifiable;
                ReturnValue[i].Owner.FieldLabel = dl[i].Owner.FieldLabel;
                ReturnValue[i].Owner.FieldName = dl[i].Owner.FieldName;
                ReturnValue[i].Owner.Tag = dl[i].Owner.Tag;
                #endregion
                #region Description
                // Same member list as Owner, so a new member added to one of these groups has to
                // be added to each group that shares its shape.
                ReturnValue[i].Description.MustBeUserOrGroupKey = dl[i].Description.MustBeUserOrGroupKey;
                ReturnValue[i].Description.MustBeUserKey = dl[i].Description.MustBeUserKey;
                ReturnValue[i].Description.MaximumCharacters = dl[i].Description.MaximumCharacters;
                ReturnValue[i].Description.MinimumCharacters = dl[i].Description.MinimumCharacters;
                ReturnValue[i].Description.Value = dl[i].Description.Value;
                ReturnValue[i].Description.Key = dl[i].Description.Key;
                ReturnValue[i].Description.OptionListDefined = dl[i].Description.OptionListDefined;
                ReturnValue[i].Description.OptionListExclusive = dl[i].Description.OptionListExclusive;
                ReturnValue[i].Description.Mandatory = dl[i].Description.Mandatory;
                ReturnValue[i].Description.OptionListId = dl[i].Description.OptionListId;
                ReturnValue[i].Description.ResourceId = dl[i].Description.ResourceId;
                ReturnValue[i].Description.Modifiable = dl[i].Description.Modifiable;
                ReturnValue[i].Description.FieldLabel = dl[i].Description.FieldLabel;
                ReturnValue[i].Description.FieldName = dl[i].Description.FieldName;
                ReturnValue[i].Description.Tag = dl[i].Description.Tag;
                #endregion
                #region DateTime
                // The date-time group copies NullPossible and the separate date, time and combined
                // values from the source document.
                ReturnValue[i].DateTime.NullPossible = dl[i].DateTime.NullPossible;
                ReturnValue[i].DateTime.TimeValue = dl[i].DateTime.TimeValue;
                ReturnValue[i].DateTime.DateValue = dl[i].DateTime.DateValue;
                ReturnValue[i].DateTime.Value = dl[i].DateTime.Value;
                // These three patterns are read from static members of Valraria.Data.MxDateTime,
                // not from dl[i]. As a result, every document in the returned array receives
                // identical pattern values.
                ReturnValue[i].DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[i].DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[i].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                // From here the date-time group copies the same shared metadata members as the
                // other field groups.
                ReturnValue[i].DateTime.Key = dl[i].DateTime.Key;
                ReturnValue[i].DateTime.OptionListDefined = dl[i].DateTime.OptionListDefined;
                ReturnValue[i].DateTime.OptionListExclusive = dl[i].DateTime.OptionListExclusive;
                ReturnValue[i].DateTime.Mandatory = dl[i].DateTime.Mandatory;
                ReturnValue[i].DateTime.OptionListId = dl[i].DateTime.OptionListId;
                ReturnValue[i].DateTime.ResourceId = dl[i].DateTime.ResourceId;
                ReturnValue[i].DateTime.Modifiable = dl[i].DateTime.Modifiable;
                ReturnValue[i].DateTime.FieldLabel = dl[i].DateTime.FieldLabel;
                ReturnValue[i].DateTime.FieldName = dl[i].DateTime.FieldName;
                ReturnValue[i].DateTime.Tag = dl[i].DateTime.Tag;
                #endregion
                #region Creator
                // Creator repeats the Owner member list exactly.
                ReturnValue[i].Creator.MustBeUserOrGroupKey = dl[i].Creator.MustBeUserOrGroupKey;
                ReturnValue[i].Creator.MustBeUserKey = dl[i].Creator.MustBeUserKey;
                ReturnValue[i].Creator.MaximumCharacters = dl[i].Creator.MaximumCharacters;
                ReturnValue[i].Creator.MinimumCharacters = dl[i].Creator.MinimumCharacters;
                ReturnValue[i].Creator.Value = dl[i].Creator.Value;
                ReturnValue[i].Creator.Key = dl[i].Creator.Key;
                ReturnValue[i].Creator.OptionListDefined = dl[i].Creator.OptionListDefined;
                ReturnValue[i].Creator.OptionListExclusive = dl[i].Creator.OptionListExclusive;
                ReturnValue[i].Creator.Mandatory = dl[i].Creator.Mandatory;
                ReturnValue[i].Creator.OptionListId = dl[i].Creator.OptionListId;
                ReturnValue[i].Creator.ResourceId = dl[i].Creator.ResourceId;
                ReturnValue[i].Creator.Modifiable = dl[i].Creator.Modifiable;
                ReturnValue[i].Creator.FieldLabel = dl[i].Creator.FieldLabel;
                ReturnValue[i].Creator.FieldName = dl[i].Creator.FieldName;
                ReturnValue[i].Creator.Tag = dl[i].Creator.Tag;
                #endregion
                #region IsANote
                // IsANote is copied with the same Value, MaximumValue and MinimumValue member set
                // as RecordId.
                ReturnValue[i].IsANote.Value = dl[i].IsANote.Value;
                ReturnValue[i].IsANote.MaximumValue = dl[i].IsANote.MaximumValue;
                ReturnValue[i].IsANote.MinimumValue = dl[i].IsANote.MinimumValue;
                ReturnValue[i].IsANote.Key = dl[i].IsANote.Key;
                ReturnValue[i].IsANote.OptionListDefined = dl[i].IsANote.OptionListDefined;
                ReturnValue[i].IsANote.OptionListExclusive = dl[i].IsANote.OptionListExclusive;
                ReturnValue[i].IsANote.Mandatory = dl[i].IsANote.Mandatory;
                ReturnValue[i].IsANote.OptionListId = dl[i].IsANote.OptionListId;
                ReturnValue[i].IsANote.ResourceId = dl[i].IsANote.ResourceId;
                ReturnValue[i].IsANote.Modifiable = dl[i].IsANote.Modifiable;
                ReturnValue[i].IsANote.FieldLabel = dl[i].IsANote.FieldLabel;
                ReturnValue[i].IsANote.FieldName = dl[i].IsANote.FieldName;
                ReturnValue[i].IsANote.Tag = dl[i].IsANote.Tag;
                #endregion
                #region NoteText
                // NoteText repeats the Owner member list.
                ReturnValue[i].NoteText.MustBeUserOrGroupKey = dl[i].NoteText.MustBeUserOrGroupKey;
                ReturnValue[i].NoteText.MustBeUserKey = dl[i].NoteText.MustBeUserKey;
                ReturnValue[i].NoteText.MaximumCharacters = dl[i].NoteText.MaximumCharacters;
                ReturnValue[i].NoteText.MinimumCharacters = dl[i].NoteText.MinimumCharacters;
                ReturnValue[i].NoteText.Value = dl[i].NoteText.Value;
                ReturnValue[i].NoteText.Key = dl[i].NoteText.Key;
                ReturnValue[i].NoteText.OptionListDefined = dl[i].NoteText.OptionListDefined;
                ReturnValue[i].NoteText.OptionListExclusive = dl[i].NoteText.OptionListExclusive;
                ReturnValue[i].NoteText.Mandatory = dl[i].NoteText.Mandatory;
                ReturnValue[i].NoteText.OptionListId = dl[i].NoteText.OptionListId;
                ReturnValue[i].NoteText.ResourceId = dl[i].NoteText.ResourceId;
                ReturnValue[i].NoteText.Modifiable = dl[i].NoteText.Modifiable;
                ReturnValue[i].NoteText.FieldLabel = dl[i].NoteText.FieldLabel;
                ReturnValue[i].NoteText.FieldName = dl[i].NoteText.FieldName;
                ReturnValue[i].NoteText.Tag = dl[i].NoteText.Tag;
                #endregion
                #region LongDescription
                // LongDescription repeats the Owner member list.
                ReturnValue[i].LongDescription.MustBeUserOrGroupKey = dl[i].LongDescription.MustBeUserOrGroupKey;
                ReturnValue[i].LongDescription.MustBeUserKey = dl[i].LongDescription.MustBeUserKey;
                ReturnValue[i].LongDescription.MaximumCharacters = dl[i].LongDescription.MaximumCharacters;
                ReturnValue[i].LongDescription.MinimumCharacters = dl[i].LongDescription.MinimumCharacters;
                ReturnValue[i].LongDescription.Value = dl[i].LongDescription.Value;
                ReturnValue[i].LongDescription.Key = dl[i].LongDescription.Key;
                ReturnValue[i].LongDescription.OptionListDefined = dl[i].LongDescription.OptionListDefined;
                ReturnValue[i].LongDescription.OptionListExclusive = dl[i].LongDescription.OptionListExclusive;
                ReturnValue[i].LongDescription.Mandatory = dl[i].LongDescription.Mandatory;
                ReturnValue[i].LongDescription.OptionListId = dl[i].LongDescription.OptionListId;
                ReturnValue[i].LongDescription.ResourceId = dl[i].LongDescription.ResourceId;
                ReturnValue[i].LongDescription.Modifiable = dl[i].LongDescription.Modifiable;
                ReturnValue[i].LongDescription.FieldLabel = dl[i].LongDescription.FieldLabel;
                ReturnValue[i].LongDescription.FieldName = dl[i].LongDescription.FieldName;
                ReturnValue[i].LongDescription.Tag = dl[i].LongDescription.Tag;
                #endregion
                #region DocumentBytes
                // DocumentBytes uses the RecordId member set, so only its Value, bounds and
                // metadata are transferred here.
                ReturnValue[i].DocumentBytes.Value = dl[i].DocumentBytes.Value;
                ReturnValue[i].DocumentBytes.MaximumValue = dl[i].DocumentBytes.MaximumValue;
                ReturnValue[i].DocumentBytes.MinimumValue = dl[i].DocumentBytes.MinimumValue;
                ReturnValue[i].DocumentBytes.Key = dl[i].DocumentBytes.Key;
                ReturnValue[i].DocumentBytes.OptionListDefined = dl[i].DocumentBytes.OptionListDefined;
                ReturnValue[i].DocumentBytes.OptionListExclusive = dl[i].DocumentBytes.OptionListExclusive;
                ReturnValue[i].DocumentBytes.Mandatory = dl[i].DocumentBytes.Mandatory;
                ReturnValue[i].DocumentBytes.OptionListId = dl[i].DocumentBytes.OptionListId;
                ReturnValue[i].DocumentBytes.ResourceId = dl[i].DocumentBytes.ResourceId;
                ReturnValue[i].DocumentBytes.Modifiable = dl[i].DocumentBytes.Modifiable;
                ReturnValue[i].DocumentBytes.FieldLabel = dl[i].DocumentBytes.FieldLabel;
                ReturnValue[i].DocumentBytes.FieldName = dl[i].DocumentBytes.FieldName;
                ReturnValue[i].DocumentBytes.Tag = dl[i].DocumentBytes.Tag;
                #endregion
                #region Category
                // Category repeats the Owner member list.
                ReturnValue[i].Category.MustBeUserOrGroupKey = dl[i].Category.MustBeUserOrGroupKey;
                ReturnValue[i].Category.MustBeUserKey = dl[i].Category.MustBeUserKey;
                ReturnValue[i].Category.MaximumCharacters = dl[i].Category.MaximumCharacters;
                ReturnValue[i].Category.MinimumCharacters = dl[i].Category.MinimumCharacters;
                ReturnValue[i].Category.Value = dl[i].Category.Value;
                ReturnValue[i].Category.Key = dl[i].Category.Key;
                ReturnValue[i].Category.OptionListDefined = dl[i].Category.OptionListDefined;
                ReturnValue[i].Category.OptionListExclusive = dl[i].Category.OptionListExclusive;
                ReturnValue[i].Category.Mandatory = dl[i].Category.Mandatory;
                ReturnValue[i].Category.OptionListId = dl[i].Category.OptionListId;
                ReturnValue[i].Category.ResourceId = dl[i].Category.ResourceId;
                ReturnValue[i].Category.Modifiable = dl[i].Category.Modifiable;
                ReturnValue[i].Category.FieldLabel = dl[i].Category.FieldLabel;
                ReturnValue[i].Category.FieldName = dl[i].Category.FieldName;
                ReturnValue[i].Category.Tag = dl[i].Category.Tag;
                #endregion
                #region Type
                // Type uses the RecordId member set. TypeName, in the next group, carries the
                // string-style member list.
                ReturnValue[i].Type.Value = dl[i].Type.Value;
                ReturnValue[i].Type.MaximumValue = dl[i].Type.MaximumValue;
                ReturnValue[i].Type.MinimumValue = dl[i].Type.MinimumValue;
                ReturnValue[i].Type.Key = dl[i].Type.Key;
                ReturnValue[i].Type.OptionListDefined = dl[i].Type.OptionListDefined;
                ReturnValue[i].Type.OptionListExclusive = dl[i].Type.OptionListExclusive;
                ReturnValue[i].Type.Mandatory = dl[i].Type.Mandatory;
                ReturnValue[i].Type.OptionListId = dl[i].Type.OptionListId;
                ReturnValue[i].Type.ResourceId = dl[i].Type.ResourceId;
                ReturnValue[i].Type.Modifiable = dl[i].Type.Modifiable;
                ReturnValue[i].Type.FieldLabel = dl[i].Type.FieldLabel;
                ReturnValue[i].Type.FieldName = dl[i].Type.FieldName;
                ReturnValue[i].Type.Tag = dl[i].Type.Tag;
                #endregion
                #region TypeName
                // TypeName repeats the Owner member list.
                ReturnValue[i].TypeName.MustBeUserOrGroupKey = dl[i].TypeName.MustBeUserOrGroupKey;
                ReturnValue[i].TypeName.MustBeUserKey = dl[i].TypeName.MustBeUserKey;
                ReturnValue[i].TypeName.MaximumCharacters = dl[i].TypeName.MaximumCharacters;
                ReturnValue[i].TypeName.MinimumCharacters = dl[i].TypeName.MinimumCharacters;
                ReturnValue[i].TypeName.Value = dl[i].TypeName.Value;
                ReturnValue[i].TypeName.Key = dl[i].TypeName.Key;
                ReturnValue[i].TypeName.OptionListDefined = dl[i].TypeName.OptionListDefined;
                ReturnValue[i].TypeName.OptionListExclusive = dl[i].TypeName.OptionListExclusive;
                ReturnValue[i].TypeName.Mandatory = dl[i].TypeName.Mandatory;
                ReturnValue[i].TypeName.OptionListId = dl[i].TypeName.OptionListId;
                ReturnValue[i].TypeName.ResourceId = dl[i].TypeName.ResourceId;
                ReturnValue[i].TypeName.Modifiable = dl[i].TypeName.Modifiable;
                ReturnValue[i].TypeName.FieldLabel = dl[i].TypeName.FieldLabel;
                ReturnValue[i].TypeName.FieldName = dl[i].TypeName.FieldName;
                ReturnValue[i].TypeName.Tag = dl[i].TypeName.Tag;
                #endregion
                // OwnerAddressBook and Key sit directly on the document rather than inside a field
                // group, so they are copied as whole values.
                ReturnValue[i].OwnerAddressBook = dl[i].OwnerAddressBook;
                ReturnValue[i].Key = dl[i].Key;
            }
        }
        catch (MxException e)
        {
            // Only MxException is translated into a false result. Exceptions of other types thrown
            // by the master, the access object or the copy loop leave this method uncaught.
            returnValue = false;
            
            // The error object is built only here, so a non-null errMsg always coincides with a
            // false return. Its Detail and Message come straight from the exception's ErrorDetail
            // and ErrorMessage.
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // A single exit point returns true unless the handler above ran.
        return returnValue;
    }

    /// <summary>
    /// Changes the description of the appointment identified by appointmentKey to the text in
    /// activity. forAllRecurring is passed unchanged to the library, and any effect it has on
    /// recurring appointments is decided there. No data is returned beyond the success flag and
    /// errMsg.
    /// </summary>
    [WebMethodAttribute()]
    public bool AppointmentAccessSetDescription(string sLoginString, string appointmentKey, string activity, bool forAllRecurring, out ErrorMessage errMsg)
    {
        // Defaults to success, as in the read method above; only the MxException handler sets it
        // to false.
        bool returnValue = true;
        // Assigned before the try block so that the out parameter is set on every path; it stays
        // null when the update succeeds.
        errMsg = null;
        try
        {
            AddressBookMaster server = this.GetAddressBookMaster();
            // Uses the same login-string pattern as the read method, but through an appointment
            // access object instead of an address-book entry access object.
            AppointmentAccess access = server.CreateAppointmentAccess(sLoginString);
            // Set to false before the update, the same way the read method does before its read.
            access.PopulateFieldLabels = false;
            // The whole update is this one call. If it throws an MxException, the handler below
            // reports the failure; otherwise the method returns true with errMsg still null.
            access.SetDescription(appointmentKey, activity, forAllRecurring);
        }
        catch (MxException e)
        {
            // Same translation as the read method: the exception's ErrorDetail and ErrorMessage
            // are copied into a new ErrorMessage, and the result becomes false.
            returnValue = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // Returns true unless an MxException was caught.
        return returnValue;
    }
}
