/*
 * Two SOAP web methods on the service class save data for a caller identified by a login string.
 * Each one asks GetAddressBookMaster for the address book master, builds a per-call access object
 * from the login string, turns off field-label population, and makes one data-layer call. Each
 * turns an MxException into a false return with a filled ErrorMessage. The note method also copies
 * a wire-format DefaultNote into a Valraria.Data.DefaultNote before the save and copies every
 * value and its metadata back afterwards. The favorite-list method passes its two strings straight
 * to the data layer and returns nothing beyond the success flag.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

/// <summary>
/// Valraria WebServiceData
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Saves the caller's default note for customer-service cases for the given user key. The
    /// wire-format DefaultNote is copied into a Valraria.Data.DefaultNote, passing only fields the
    /// server marks modifiable. After saving, every field's value and metadata are written back
    /// into the ref parameter, so the caller receives the stored state. Returns false with errMsg
    /// filled only for MxException; any other exception leaves this method unhandled.
    /// </summary>
    [WebMethod]
    public bool NoteAccessSetDefaultCSCaseNote(string sLoginString, ref DefaultNote pDefaultNote, string sUserKey, out ErrorMessage errMsg)
    {
        // ok starts true and only the MxException handler sets it to false, so any run that
        // reaches the end of the try block reports success.
        bool ok = true;
        // errMsg is an out parameter and must be assigned on every path; starting at null means a
        // successful call returns no error object, and only the catch block replaces it.
        errMsg = null;
        try {
            // Get the AddressBook object and initialize the NoteAccess object
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            // The access object is created for this request from the caller's login string, so the
            // save below runs under that login; the method keeps no reference to it after
            // returning.
            NoteAccess pNoteAccess = oAddressBookMaster.CreateNoteAccess(sLoginString);
            // The flag is set before any data call so it applies to SetDefaultCSCaseNote; the
            // FieldLabel values copied back later are whatever the data-layer note holds after
            // that call.
            pNoteAccess.PopulateFieldLabels = false;

            // A new data-layer note is built instead of using the caller's object directly; its
            // Modifiable flags, not the ones the caller sent, decide which incoming fields are
            // accepted below.
            Valraria.Data.DefaultNote pPDefaultNote = new Valraria.Data.DefaultNote();
            // The caller's key is applied only when it is non-null and non-empty; for example Key
            // = "" fails the 0 < Length test, so the note keeps the key it was constructed with.
            if (pDefaultNote.Key != null && 0 < pDefaultNote.Key.Length) {
                pPDefaultNote.ResetKey(pDefaultNote.Key);
            }

            // Every field block below follows one rule: Value and Tag are copied only when the
            // data-layer field reports itself modifiable, so a value sent for a read-only field is
            // silently ignored rather than rejected.
            if (pPDefaultNote.RecordId.Modifiable) {
                // Property not read-only
                pPDefaultNote.RecordId.Value = pDefaultNote.RecordId.Value;
                pPDefaultNote.RecordId.Tag = pDefaultNote.RecordId.Tag;
            }
            if (pPDefaultNote.Owner.Modifiable) {
                // Property not read-only
                if (pDefaultNote.Owner.Value != null) {
                    pPDefaultNote.Owner.Value = pDefaultNote.Owner.Value;
                }
                pPDefaultNote.Owner.Tag = pDefaultNote.Owner.Tag;
            }
            if (pPDefaultNote.ReadAccess.Modifiable) {
                // Property not read-only
                if (pDefaultNote.ReadAccess.Value != null) {
                    pPDefaultNote.ReadAccess.Value = pDefaultNote.ReadAccess.Value;
                }
                pPDefaultNote.ReadAccess.Tag = pDefaultNote.ReadAccess.Tag;
            }
            if (pPDefaultNote.Type.Modifiable) {
                // Property not read-only
                pPDefaultNote.Type.Value = pDefaultNote.Type.Value;
                pPDefaultNote.Type.Tag = pDefaultNote.Type.Tag;
            }
            if (pPDefaultNote.TypeName.Modifiable) {
                // Property not read-only
                if (pDefaultNote.TypeName.Value != null) {
                    pPDefaultNote.TypeName.Value = pDefaultNote.TypeName.Value;
                }
                pPDefaultNote.TypeName.Tag = pDefaultNote.TypeName.Tag;
            }
            if (pPDefaultNote.DateTime.Modifiable) {
                // Property not read-only
                if (pDefaultNote.DateTime.TimeValue != null) {
                    pPDefaultNote.DateTime.TimeValue = pDefaultNote.DateTime.TimeValue;
                }
                if (pDefaultNote.DateTime.DateValue != null) {
                    pPDefaultNote.DateTime.DateValue = pDefaultNote.DateTime.DateValue;
                }
                if (pDefaultNote.DateTime.Value != null) {
                    pPDefaultNote.DateTime.Value = pDefaultNote.DateTime.Value;
                }
                // Tag is copied whenever DateTime is modifiable, even when none of its three
                // values were sent.
                pPDefaultNote.DateTime.Tag = pDefaultNote.DateTime.Tag;
            }
            if (pPDefaultNote.Creator.Modifiable) {
                // Property not read-only
                if (pDefaultNote.Creator.Value != null) {
                    pPDefaultNote.Creator.Value = pDefaultNote.Creator.Value;
                }
                pPDefaultNote.Creator.Tag = pDefaultNote.Creator.Tag;
            }
            if (pPDefaultNote.Category.Modifiable) {
                // Property not read-only
                if (pDefaultNote.Category.Value != null) {
                    pPDefaultNote.Category.Value = pDefaultNote.Category.Value;
                }
                pPDefaultNote.Category.Tag = pDefaultNote.Category.Tag;
            }
            if (pPDefaultNote.Text.Modifiable) {
                // Property not read-only
                if (pDefaultNote.Text.Value != null) {
                    pPDefaultNote.Text.Value = pDefaultNote.Text.Value;
                }
                pPDefaultNote.Text.Tag = pDefaultNote.Text.Tag;
            }
            if (pPDefaultNote.RichText.Modifiable) {
                // Property not read-only
                if (pDefaultNote.RichText.Value != null) {
                    pPDefaultNote.RichText.Value = pDefaultNote.RichText.Value;
                }
                pPDefaultNote.RichText.Tag = pDefaultNote.RichText.Tag;
            }
            if (pPDefaultNote.Important.Modifiable) {
                // Property not read-only
                pPDefaultNote.Important.Value = pDefaultNote.Important.Value;
                pPDefaultNote.Important.Tag = pDefaultNote.Important.Tag;
            }
            // bTextOnly is copied on every call, with no Modifiable check, so the caller's setting
            // always reaches the save.
            pPDefaultNote.bTextOnly = pDefaultNote.bTextOnly;
            // OwnerAddressBook is taken only when the caller supplies one; a null here keeps
            // whatever the new data-layer note started with.
            if (pDefaultNote.OwnerAddressBook != null) {
                pPDefaultNote.OwnerAddressBook = pDefaultNote.OwnerAddressBook;
            }
            // The save runs only after every accepted input is on pPDefaultNote. Nothing is
            // written to the ref parameter before this point, so an MxException thrown here leaves
            // the caller's object as it was sent.
            pNoteAccess.SetDefaultCSCaseNote(pPDefaultNote, sUserKey);
            // Output arguments
            pDefaultNote.RecordId.Modifiable = pPDefaultNote.RecordId.Modifiable;
            pDefaultNote.RecordId.Value = pPDefaultNote.RecordId.Value;
            // RecordId and Type carry MaximumValue and MinimumValue, while the text-style fields
            // carry MaximumCharacters and MinimumCharacters instead.
            pDefaultNote.RecordId.MaximumValue = pPDefaultNote.RecordId.MaximumValue;
            pDefaultNote.RecordId.MinimumValue = pPDefaultNote.RecordId.MinimumValue;
            pDefaultNote.RecordId.Key = pPDefaultNote.RecordId.Key;
            pDefaultNote.RecordId.OptionListDefined = pPDefaultNote.RecordId.OptionListDefined;
            pDefaultNote.RecordId.OptionListExclusive = pPDefaultNote.RecordId.OptionListExclusive;
            pDefaultNote.RecordId.Mandatory = pPDefaultNote.RecordId.Mandatory;
            pDefaultNote.RecordId.OptionListId = pPDefaultNote.RecordId.OptionListId;
            pDefaultNote.RecordId.ResourceId = pPDefaultNote.RecordId.ResourceId;
            pDefaultNote.RecordId.FieldLabel = pPDefaultNote.RecordId.FieldLabel;
            pDefaultNote.RecordId.FieldName = pPDefaultNote.RecordId.FieldName;
            pDefaultNote.RecordId.Tag = pPDefaultNote.RecordId.Tag;
            // Owner, ReadAccess, TypeName, Creator, Category, Text and RichText share one member
            // set, and their blocks list the same members in the same order. A member added to
            // that field type has to be copied in each of the seven blocks or the caller will not
            // see it.
            pDefaultNote.Owner.MustBeUserOrGroupKey = pPDefaultNote.Owner.MustBeUserOrGroupKey;
            pDefaultNote.Owner.MustBeUserKey = pPDefaultNote.Owner.MustBeUserKey;
            pDefaultNote.Owner.MaximumCharacters = pPDefaultNote.Owner.MaximumCharacters;
            pDefaultNote.Owner.MinimumCharacters = pPDefaultNote.Owner.MinimumCharacters;
            pDefaultNote.Owner.Value = pPDefaultNote.Owner.Value;
            pDefaultNote.Owner.Key = pPDefaultNote.Owner.Key;
            pDefaultNote.Owner.OptionListDefined = pPDefaultNote.Owner.OptionListDefined;
            pDefaultNote.Owner.OptionListExclusive = pPDefaultNote.Owner.OptionListExclusive;
            pDefaultNote.Owner.Mandatory = pPDefaultNote.Owner.Mandatory;
            pDefaultNote.Owner.OptionListId = pPDefaultNote.Owner.OptionListId;
            pDefaultNote.Owner.ResourceId = pPDefaultNote.Owner.ResourceId;
            pDefaultNote.Owner.Modifiable = pPDefaultNote.Owner.Modifiable;
            pDefaultNote.Owner.FieldLabel = pPDefaultNote.Owner.FieldLabel;
            pDefaultNote.Owner.FieldName = pPDefaultNote.Owner.FieldName;
            pDefaultNote.Owner.Tag = pPDefaultNote.Owner.Tag;
            pDefaultNote.ReadAccess.MustBeUserOrGroupKey = pPDefaultNote.ReadAccess.MustBeUserOrGroupKey;
            pDefaultNote.ReadAccess.MustBeUserKey = pPDefaultNote.ReadAccess.MustBeUserKey;
            pDefaultNote.ReadAccess.MaximumCharacters = pPDefaultNote.ReadAccess.MaximumCharacters;
            pDefaultNote.ReadAccess.MinimumCharacters = pPDefaultNote.ReadAccess.MinimumCharacters;
            pDefaultNote.ReadAccess.Value = pPDefaultNote.ReadAccess.Value;
            pDefaultNote.ReadAccess.Key = pPDefaultNote.ReadAccess.Key;
            pDefaultNote.ReadAccess.OptionListDefined = pPDefaultNote.ReadAccess.OptionListDefined;
            pDefaultNote.ReadAccess.OptionListExclusive = pPDefaultNote.ReadAccess.OptionListExclusive;
            pDefaultNote.ReadAccess.Mandatory = pPDefaultNote.ReadAccess.Mandatory;
            pDefaultNote.ReadAccess.OptionListId = pPDefaultNote.ReadAccess.OptionListId;
            pDefaultNote.ReadAccess.ResourceId = pPDefaultNote.ReadAccess.ResourceId;
            pDefaultNote.ReadAccess.Modifiable = pPDefaultNote.ReadAccess.Modifiable;
            pDefaultNote.ReadAccess.FieldLabel = pPDefaultNote.ReadAccess.FieldLabel;
            pDefaultNote.ReadAccess.FieldName = pPDefaultNote.ReadAccess.FieldName;
            pDefaultNote.ReadAccess.Tag = pPDefaultNote.ReadAccess.Tag;
            pDefaultNote.Type.Modifiable = pPDefaultNote.Type.Modifiable;
            pDefaultNote.Type.Value = pPDefaultNote.Type.Value;
            pDefaultNote.Type.MaximumValue = pPDefaultNote.Type.MaximumValue;
            pDefaultNote.Type.MinimumValue = pPDefaultNote.Type.MinimumValue;
            pDefaultNote.Type.Key = pPDefaultNote.Type.Key;
            pDefaultNote.Type.OptionListDefined = pPDefaultNote.Type.OptionListDefined;
            pDefaultNote.Type.OptionListExclusive = pPDefaultNote.Type.OptionListExclusive;
            pDefaultNote.Type.Mandatory = pPDefaultNote.Type.Mandatory;
            pDefaultNote.Type.OptionListId = pPDefaultNote.Type.OptionListId;
            pDefaultNote.Type.ResourceId = pPDefaultNote.Type.ResourceId;
            pDefaultNote.Type.FieldLabel = pPDefaultNote.Type.FieldLabel;
            pDefaultNote.Type.FieldName = pPDefaultNote.Type.FieldName;
            pDefaultNote.Type.Tag = pPDefaultNote.Type.Tag;
            pDefaultNote.TypeName.MustBeUserOrGroupKey = pPDefaultNote.TypeName.MustBeUserOrGroupKey;
            pDefaultNote.TypeName.MustBeUserKey = pPDefaultNote.TypeName.MustBeUserKey;
            pDefaultNote.TypeName.MaximumCharacters = pPDefaultNote.TypeName.MaximumCharacters;
            pDefaultNote.TypeName.MinimumCharacters = pPDefaultNote.TypeName.MinimumCharacters;
            pDefaultNote.TypeName.Value = pPDefaultNote.TypeName.Value;
            pDefaultNote.TypeName.Key = pPDefaultNote.TypeName.Key;
            pDefaultNote.TypeName.OptionListDefined = pPDefaultNote.TypeName.OptionListDefined;
            pDefaultNote.TypeName.OptionListExclusive = pPDefaultNote.TypeName.OptionListExclusive;
            pDefaultNote.TypeName.Mandatory = pPDefaultNote.TypeName.Mandatory;
            pDefaultNote.TypeName.OptionListId = pPDefaultNote.TypeName.OptionListId;
            pDefaultNote.TypeName.ResourceId = pPDefaultNote.TypeName.ResourceId;
            pDefaultNote.TypeName.Modifiable = pPDefaultNote.TypeName.Modifiable;
            pDefaultNote.TypeName.FieldLabel = pPDefaultNote.TypeName.FieldLabel;
            pDefaultNote.TypeName.FieldName = pPDefaultNote.TypeName.FieldName;
            pDefaultNote.TypeName.Tag = pPDefaultNote.TypeName.Tag;
            // NullPossible is returned so the caller can tell whether an empty date is allowed for
            // this field; it has no input counterpart above.
            pDefaultNote.DateTime.NullPossible = pPDefaultNote.DateTime.NullPossible;
            pDefaultNote.DateTime.TimeValue = pPDefaultNote.DateTime.TimeValue;
            pDefaultNote.DateTime.DateValue = pPDefaultNote.DateTime.DateValue;
            pDefaultNote.DateTime.Value = pPDefaultNote.DateTime.Value;
            // The three pattern strings come from static members of Valraria.Data.MxDateTime, not
            // from pPDefaultNote.DateTime, so they do not depend on the note that was saved.
            pDefaultNote.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pDefaultNote.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pDefaultNote.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pDefaultNote.DateTime.Key = pPDefaultNote.DateTime.Key;
            pDefaultNote.DateTime.OptionListDefined = pPDefaultNote.DateTime.OptionListDefined;
            pDefaultNote.DateTime.OptionListExclusive = pPDefaultNote.DateTime.OptionListExclusive;
            pDefaultNote.DateTime.Mandatory = pPDefaultNote.DateTime.Mandatory;
            pDefaultNote.DateTime.OptionListId = pPDefaultNote.DateTime.OptionListId;
            pDefaultNote.DateTime.ResourceId = pPDefaultNote.DateTime.ResourceId;
            pDefaultNote.DateTime.Modifiable = pPDefaultNote.DateTime.Modifiable;
            pDefaultNote.DateTime.FieldLabel = pPDefaultNote.DateTime.FieldLabel;
            pDefaultNote.DateTime.FieldName = pPDefaultNote.DateTime.FieldName;
            pDefaultNote.DateTime.Tag = pPDefaultNote.DateTime.Tag;
            pDefaultNote.Creator.MustBeUserOrGroupKey = pPDefaultNote.Creator.MustBeUserOrGroupKey;
            pDefaultNote.Creator.MustBeUserKey = pPDefaultNote.Creator.MustBeUserKey;
            pDefaultNote.Creator.MaximumCharacters = pPDefaultNote.Creator.MaximumCharacters;
            pDefaultNote.Creator.MinimumCharacters = pPDefaultNote.Creator.MinimumCharacters;
            pDefaultNote.Creator.Value = pPDefaultNote.Creator.Value;
            pDefaultNote.Creator.Key = pPDefaultNote.Creator.Key;
            pDefaultNote.Creator.OptionListDefined = pPDefaultNote.Creator.OptionListDefined;
            pDefaultNote.Creator.OptionListExclusive = pPDefaultNote.Creator.OptionListExclusive;
            pDefaultNote.Creator.Mandatory = pPDefaultNote.Creator.Mandatory;
            pDefaultNote.Creator.OptionListId = pPDefaultNote.Creator.OptionListId;
            pDefaultNote.Creator.ResourceId = pPDefaultNote.Creator.ResourceId;
            pDefaultNote.Creator.Modifiable = pPDefaultNote.Creator.Modifiable;
            pDefaultNote.Creator.FieldLabel = pPDefaultNote.Creator.FieldLabel;
            pDefaultNote.Creator.FieldName = pPDefaultNote.Creator.FieldName;
            pDefaultNote.Creator.Tag = pPDefaultNote.Creator.Tag;
            pDefaultNote.Category.MustBeUserOrGroupKey = pPDefaultNote.Category.MustBeUserOrGroupKey;
            pDefaultNote.Category.MustBeUserKey = pPDefaultNote.Category.MustBeUserKey;
            pDefaultNote.Category.MaximumCharacters = pPDefaultNote.Category.MaximumCharacters;
            pDefaultNote.Category.MinimumCharacters = pPDefaultNote.Category.MinimumCharacters;
            pDefaultNote.Category.Value = pPDefaultNote.Category.Value;
            pDefaultNote.Category.Key = pPDefaultNote.Category.Key;
            pDefaultNote.Category.OptionListDefined = pPDefaultNote.Category.OptionListDefined;
            pDefaultNote.Category.OptionListExclusive = pPDefaultNote.Category.OptionListExclusive;
            pDefaultNote.Category.Mandatory = pPDefaultNote.Category.Mandatory;
            pDefaultNote.Category.OptionListId = pPDefaultNote.Category.OptionListId;
            pDefaultNote.Category.ResourceId = pPDefaultNote.Category.ResourceId;
            pDefaultNote.Category.Modifiable = pPDefaultNote.Category.Modifiable;
            pDefaultNote.Category.FieldLabel = pPDefaultNote.Category.FieldLabel;
            pDefaultNote.Category.FieldName = pPDefaultNote.Category.FieldName;
            pDefaultNote.Category.Tag = pPDefaultNote.Category.Tag;
            pDefaultNote.Text.MustBeUserOrGroupKey = pPDefaultNote.Text.MustBeUserOrGroupKey;
            pDefaultNote.Text.MustBeUserKey = pPDefaultNote.Text.MustBeUserKey;
            pDefaultNote.Text.MaximumCharacters = pPDefaultNote.Text.MaximumCharacters;
            pDefaultNote.Text.MinimumCharacters = pPDefaultNote.Text.MinimumCharacters;
            pDefaultNote.Text.Value = pPDefaultNote.Text.Value;
            pDefaultNote.Text.Key = pPDefaultNote.Text.Key;
            pDefaultNote.Text.OptionListDefined = pPDefaultNote.Text.OptionListDefined;
            pDefaultNote.Text.OptionListExclusive = pPDefaultNote.Text.OptionListExclusive;
            pDefaultNote.Text.Mandatory = pPDefaultNote.Text.Mandatory;
            pDefaultNote.Text.OptionListId = pPDefaultNote.Text.OptionListId;
            pDefaultNote.Text.ResourceId = pPDefaultNote.Text.ResourceId;
            pDefaultNote.Text.Modifiable = pPDefaultNote.Text.Modifiable;
            pDefaultNote.Text.FieldLabel = pPDefaultNote.Text.FieldLabel;
            pDefaultNote.Text.FieldName = pPDefaultNote.Text.FieldName;
            pDefaultNote.Text.Tag = pPDefaultNote.Text.Tag;
            pDefaultNote.RichText.MustBeUserOrGroupKey = pPDefaultNote.RichText.MustBeUserOrGroupKey;
            pDefaultNote.RichText.MustBeUserKey = pPDefaultNote.RichText.MustBeUserKey;
            pDefaultNote.RichText.MaximumCharacters = pPDefaultNote.RichText.MaximumCharacters;
            pDefaultNote.RichText.MinimumCharacters = pPDefaultNote.RichText.MinimumCharacters;
            pDefaultNote.RichText.Value = pPDefaultNote.RichText.Value;
            pDefaultNote.RichText.Key = pPDefaultNote.RichText.Key;
            pDefaultNote.RichText.OptionListDefined = pPDefaultNote.RichText.OptionListDefined;
            pDefaultNote.RichText.OptionListExclusive = pPDefaultNote.RichText.OptionListExclusive;
            pDefaultNote.RichText.Mandatory = pPDefaultNote.RichText.Mandatory;
            pDefaultNote.RichText.OptionListId = pPDefaultNote.RichText.OptionListId;
            pDefaultNote.RichText.ResourceId = pPDefaultNote.RichText.ResourceId;
            pDefaultNote.RichText.Modifiable = pPDefaultNote.RichText.Modifiable;
            pDefaultNote.RichText.FieldLabel = pPDefaultNote.RichText.FieldLabel;
            pDefaultNote.RichText.FieldName = pPDefaultNote.RichText.FieldName;
            pDefaultNote.RichText.Tag = pPDefaultNote.RichText.Tag;
            // Important's copy-back has no MaximumValue or MinimumValue lines, unlike RecordId and
            // Type.
            pDefaultNote.Important.Value = pPDefaultNote.Important.Value;
            pDefaultNote.Important.Key = pPDefaultNote.Important.Key;
            pDefaultNote.Important.OptionListDefined = pPDefaultNote.Important.OptionListDefined;
            pDefaultNote.Important.OptionListExclusive = pPDefaultNote.Important.OptionListExclusive;
            pDefaultNote.Important.Mandatory = pPDefaultNote.Important.Mandatory;
            pDefaultNote.Important.OptionListId = pPDefaultNote.Important.OptionListId;
            pDefaultNote.Important.ResourceId = pPDefaultNote.Important.ResourceId;
            pDefaultNote.Important.Modifiable = pPDefaultNote.Important.Modifiable;
            pDefaultNote.Important.FieldLabel = pPDefaultNote.Important.FieldLabel;
            pDefaultNote.Important.FieldName = pPDefaultNote.Important.FieldName;
            pDefaultNote.Important.Tag = pPDefaultNote.Important.Tag;
            // bTextOnly is returned as the data layer left it after the save, which is the value
            // the caller sees even if it differs from what was sent.
            pDefaultNote.bTextOnly = pPDefaultNote.bTextOnly;
            // OwnerAddressBook is copied back even when null, so a caller that sent a value
            // receives whatever the note holds after the save.
            pDefaultNote.OwnerAddressBook = pPDefaultNote.OwnerAddressBook;
            // Key is written last and unconditionally, so a caller that sent a null or empty key
            // receives whatever key pPDefaultNote holds after the save.
            pDefaultNote.Key = pPDefaultNote.Key;
        } catch (MxException ex) {
            // Only MxException reaches this handler; ok becomes false so the return value signals
            // failure.
            ok = false;
            // A new ErrorMessage is built from the exception's ErrorDetail and ErrorMessage, so
            // the client gets both texts through the out parameter.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // True whenever the try block completed; false only after the handler above ran.
        return ok;
    }

    /// <summary>
    /// Set the description of a favorite list.
    /// </summary>
    /// <param name="sLoginString">
    /// login string
    /// </param>
    /// <param name="sFavoriteListKey">
    /// Favorite list key of the list that is to be modified.
    /// </param>
    /// <param name="sDescription">
    /// new description of the favorite list
    /// </param>
    /// <param name="errMsg">
    /// detailed information about the error if call failed
    /// </param>
    /// <returns>
    /// True if call was successful, and 
    /// False if call failed. If call failed, errMsg holds 
    /// detailed information about the error.
    /// </returns>
    [WebMethod()]
    public bool FavoriteListAccessSetDescription(string sLoginString, string sFavoriteListKey, string sDescription, out ErrorMessage errMsg)
    {
        // The success flag follows the same rule as the note method: true unless an MxException is
        // caught.
        bool ok = true;
        // errMsg must be assigned on every path because it is an out parameter; it stays null on
        // success.
        errMsg = null;
        try {
            // Get the AddressBook object and initialize the FavoriteListAccess object
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            // The access object is created from this request's login string and is not kept, so
            // each call to SetDescription runs under the caller's own login.
            FavoriteListAccess pFavoriteListAccess = oAddressBookMaster.CreateFavoriteListAccess(sLoginString);
            // The flag is set before the data call so that SetDescription runs with field labels
            // turned off.
            pFavoriteListAccess.PopulateFieldLabels = false;
            // The key and description are passed through unchanged with no checks here, so null or
            // empty strings reach the data layer as given, and any MxException it raises becomes
            // the false return below.
            pFavoriteListAccess.SetDescription(sFavoriteListKey, sDescription);
        } catch (MxException ex) {
            // Only MxException is converted; the flag turns false and the caller must read errMsg
            // for the reason.
            ok = false;
            // The error object copies both ErrorDetail and ErrorMessage from the exception,
            // matching the note method's handler.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // True when SetDescription returned without an MxException; the method gives back no other
        // data about the list.
        return ok;
    }
}
