/*
 * Exposes two web methods that share one shape: get the AddressBookMaster, create an access object
 * from the caller's login string, turn field-label population off, run a single operation, and
 * turn any MxException into a false return plus an ErrorMessage out value. The note method builds
 * a fresh Valraria.Data.DefaultNote from the caller's note, copying only fields the new object
 * reports as modifiable. It saves that note and then writes every field, with its metadata, back
 * into the ref parameter. The quota method returns one date string through its ref parameter.
 * Exceptions of any other type are not caught here and leave the web method.
 */
using System;
using System.Security;
using Valraria.Data;
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns true when the save succeeds; pDefaultNote is then overwritten with the saved note's
    /// state. Returns false with errMsg filled when the save throws MxException.
    /// </summary>
    [WebMethod]
    public Boolean NoteAccessSetDefaultAbEntryNote(String sLoginString, ref DefaultNote pDefaultNote, String sUserKey, out ErrorMessage errMsg)
    {
        // Starts as true; only the catch block sets it to false.
        bool bReturn = true;
        // An out parameter must be assigned on every path, so it is set to null before the try;
        // null on return means success.
        errMsg = null;
        try
        {
            AddressBookMaster objDict = GetAddressBookMaster();
            NoteAccess objNoteAccess = objDict.CreateNoteAccess(sLoginString);
            objNoteAccess.PopulateFieldLabels = false;
            // The caller's object is never handed to objNoteAccess; all input reaches the save
            // through this new instance, which is filled field by field below.
            Valraria.Data.DefaultNote np = new Valraria.Data.DefaultNote();
            // The key is applied only when it is non-null and non-empty, so a missing or empty key
            // leaves np with the key it was constructed with.
            if (pDefaultNote.Key != null && pDefaultNote.Key.Length > 0)
            {
                np.ResetKey(pDefaultNote.Key);
            }
            // Each field's guard reads Modifiable from np, not from the caller's note, so a caller
            // cannot make a field writable by sending Modifiable set to true.
            if (np.RecordId.Modifiable)
            {
                // RecordId, Type and Important copy Value with no null check, unlike the other
                // fields, which skip a null Value.
                np.RecordId.Value = pDefaultNote.RecordId.Value;
                np.RecordId.Tag = pDefaultNote.RecordId.Tag;
            }
            if (np.Owner.Modifiable)
            {
                // A null incoming Value leaves np's constructed value in place, but the Tag below
                // is copied whether or not the value was, including a null Tag.
                if (pDefaultNote.Owner.Value != null)
                {
                    np.Owner.Value = pDefaultNote.Owner.Value;
                }
                np.Owner.Tag = pDefaultNote.Owner.Tag;
            }
            if (np.ReadAccess.Modifiable)
            {
                if (pDefaultNote.ReadAccess.Value != null)
                {
                    np.ReadAccess.Value = pDefaultNote.ReadAccess.Value;
                }
                np.ReadAccess.Tag = pDefaultNote.ReadAccess.Tag;
            }
            if (np.Type.Modifiable)
            {
                np.Type.Value = pDefaultNote.Type.Value;
                np.Type.Tag = pDefaultNote.Type.Tag;
            }
            if (np.TypeName.Modifiable)
            {
                if (pDefaultNote.TypeName.Value != null)
                {
                    np.TypeName.Value = pDefaultNote.TypeName.Value;
                }
                np.TypeName.Tag = pDefaultNote.TypeName.Tag;
            }
            // DateTime carries three separate parts, each copied only when non-null, so a caller
            // can send just a date or just a time and the other parts stay at np's defaults.
            if (np.DateTime.Modifiable)
            {
                if (pDefaultNote.DateTime.TimeValue != null)
                {
                    np.DateTime.TimeValue = pDefaultNote.DateTime.TimeValue;
                }
                if (pDefaultNote.DateTime.DateValue != null)
                {
                    np.DateTime.DateValue = pDefaultNote.DateTime.DateValue;
                }
                if (pDefaultNote.DateTime.Value != null)
                {
                    np.DateTime.Value = pDefaultNote.DateTime.Value;
                }
                np.DateTime.Tag = pDefaultNote.DateTime.Tag;
            }
            if (np.Creator.Modifiable)
            {
                if (pDefaultNote.Creator.Value != null)
                {
                    np.Creator.Value = pDefaultNote.Creator.Value;
                }
                np.Creator.Tag = pDefaultNote.Creator.Tag;
            }
            if (np.Category.Modifiable)
            {
                if (pDefaultNote.Category.Value != null)
                {
                    np.Category.Value = pDefaultNote.Category.Value;
                }
                np.Category.Tag = pDefaultNote.Category.Tag;
            }
            if (np.Text.Modifiable)
            {
                if (pDefaultNote.Text.Value != null)
                {
                    np.Text.Value = pDefaultNote.Text.Value;
                }
                np.Text.Tag = pDefaultNote.Text.Tag;
            }
            if (np.RichText.Modifiable)
            {
                if (pDefaultNote.RichText.Value != null)
                {
                    np.RichText.Value = pDefaultNote.RichText.Value;
                }
                np.RichText.Tag = pDefaultNote.RichText.Tag;
            }
            if (np.Important.Modifiable)
            {
                np.Important.Value = pDefaultNote.Important.Value;
                np.Important.Tag = pDefaultNote.Important.Tag;
            }
            // bTextOnly is not gated by any Modifiable check and is always copied.
            np.bTextOnly = pDefaultNote.bTextOnly;
            // A null OwnerAddressBook from the caller is skipped, keeping np's value; on the way
            // back it is copied unconditionally.
            if (pDefaultNote.OwnerAddressBook != null)
            {
                np.OwnerAddressBook = pDefaultNote.OwnerAddressBook;
            }
            // If this throws MxException, control jumps to the catch, none of the copy-back below
            // runs, and pDefaultNote stays exactly as the caller sent it.
            objNoteAccess.SetDefaultAbEntryNote(np, sUserKey);
            // From here on, every field of pDefaultNote is overwritten from np, so the caller
            // receives the note as it stood after the save, including values the save may have
            // assigned, such as the record id, and the field rules np reports.
            pDefaultNote.RecordId.Value = np.RecordId.Value;
            // Numeric fields such as RecordId, Type and Important return their allowed range
            // through MaximumValue and MinimumValue. Text fields instead return MaximumCharacters
            // and MinimumCharacters.
            pDefaultNote.RecordId.MaximumValue = np.RecordId.MaximumValue;
            pDefaultNote.RecordId.MinimumValue = np.RecordId.MinimumValue;
            pDefaultNote.RecordId.Key = np.RecordId.Key;
            pDefaultNote.RecordId.OptionListDefined = np.RecordId.OptionListDefined;
            pDefaultNote.RecordId.OptionListExclusive = np.RecordId.OptionListExclusive;
            pDefaultNote.RecordId.Mandatory = np.RecordId.Mandatory;
            pDefaultNote.RecordId.OptionListId = np.RecordId.OptionListId;
            pDefaultNote.RecordId.ResourceId = np.RecordId.ResourceId;
            pDefaultNote.RecordId.Modifiable = np.RecordId.Modifiable;
            pDefaultNote.RecordId.FieldLabel = np.RecordId.FieldLabel;
            pDefaultNote.RecordId.FieldName = np.RecordId.FieldName;
            pDefaultNote.RecordId.Tag = np.RecordId.Tag;
            // Text fields such as Owner, ReadAccess, TypeName, Creator, Category, Text and
            // RichText also return whether their value must be a user key or a user-or-group key.
            pDefaultNote.Owner.MustBeUserOrGroupKey = np.Owner.MustBeUserOrGroupKey;
            pDefaultNote.Owner.MustBeUserKey = np.Owner.MustBeUserKey;
            pDefaultNote.Owner.MaximumCharacters = np.Owner.MaximumCharacters;
            pDefaultNote.Owner.MinimumCharacters = np.Owner.MinimumCharacters;
            // Values are copied back even when null. A null Value the caller sent, which was
            // skipped on the way in, comes back as whatever np held.
            pDefaultNote.Owner.Value = np.Owner.Value;
            pDefaultNote.Owner.Key = np.Owner.Key;
            pDefaultNote.Owner.OptionListDefined = np.Owner.OptionListDefined;
            pDefaultNote.Owner.OptionListExclusive = np.Owner.OptionListExclusive;
            pDefaultNote.Owner.Mandatory = np.Owner.Mandatory;
            pDefaultNote.Owner.OptionListId = np.Owner.OptionListId;
            pDefaultNote.Owner.ResourceId = np.Owner.ResourceId;
            pDefaultNote.Owner.Modifiable = np.Owner.Modifiable;
            pDefaultNote.Owner.FieldLabel = np.Owner.FieldLabel;
            pDefaultNote.Owner.FieldName = np.Owner.FieldName;
            pDefaultNote.Owner.Tag = np.Owner.Tag;
            pDefaultNote.ReadAccess.MustBeUserOrGroupKey = np.ReadAccess.MustBeUserOrGroupKey;
            pDefaultNote.ReadAccess.MustBeUserKey = np.ReadAccess.MustBeUserKey;
            pDefaultNote.ReadAccess.MaximumCharacters = np.ReadAccess.MaximumCharacters;
            pDefaultNote.ReadAccess.MinimumCharacters = np.ReadAccess.MinimumCharacters;
            pDefaultNote.ReadAccess.Value = np.ReadAccess.Value;
            pDefaultNote.ReadAccess.Key = np.ReadAccess.Key;
            pDefaultNote.ReadAccess.OptionListDefined = np.ReadAccess.OptionListDefined;
            pDefaultNote.ReadAccess.OptionListExclusive = np.ReadAccess.OptionListExclusive;
            pDefaultNote.ReadAccess.Mandatory = np.ReadAccess.Mandatory;
            pDefaultNote.ReadAccess.OptionListId = np.ReadAccess.OptionListId;
            pDefaultNote.ReadAccess.ResourceId = np.ReadAccess.ResourceId;
            pDefaultNote.ReadAccess.Modifiable = np.ReadAccess.Modifiable;
            pDefaultNote.ReadAccess.FieldLabel = np.ReadAccess.FieldLabel;
            pDefaultNote.ReadAccess.FieldName = np.ReadAccess.FieldName;
            pDefaultNote.ReadAccess.Tag = np.ReadAccess.Tag;
            pDefaultNote.Type.Value = np.Type.Value;
            pDefaultNote.Type.MaximumValue = np.Type.MaximumValue;
            pDefaultNote.Type.MinimumValue = np.Type.MinimumValue;
            pDefaultNote.Type.Key = np.Type.Key;
            pDefaultNote.Type.OptionListDefined = np.Type.OptionListDefined;
            pDefaultNote.Type.OptionListExclusive = np.Type.OptionListExclusive;
            pDefaultNote.Type.Mandatory = np.Type.Mandatory;
            pDefaultNote.Type.OptionListId = np.Type.OptionListId;
            pDefaultNote.Type.ResourceId = np.Type.ResourceId;
            pDefaultNote.Type.Modifiable = np.Type.Modifiable;
            pDefaultNote.Type.FieldLabel = np.Type.FieldLabel;
            pDefaultNote.Type.FieldName = np.Type.FieldName;
            pDefaultNote.Type.Tag = np.Type.Tag;
            pDefaultNote.TypeName.MustBeUserOrGroupKey = np.TypeName.MustBeUserOrGroupKey;
            pDefaultNote.TypeName.MustBeUserKey = np.TypeName.MustBeUserKey;
            pDefaultNote.TypeName.MaximumCharacters = np.TypeName.MaximumCharacters;
            pDefaultNote.TypeName.MinimumCharacters = np.TypeName.MinimumCharacters;
            pDefaultNote.TypeName.Value = np.TypeName.Value;
            pDefaultNote.TypeName.Key = np.TypeName.Key;
            pDefaultNote.TypeName.OptionListDefined = np.TypeName.OptionListDefined;
            pDefaultNote.TypeName.OptionListExclusive = np.TypeName.OptionListExclusive;
            pDefaultNote.TypeName.Mandatory = np.TypeName.Mandatory;
            pDefaultNote.TypeName.OptionListId = np.TypeName.OptionListId;
            pDefaultNote.TypeName.ResourceId = np.TypeName.ResourceId;
            pDefaultNote.TypeName.Modifiable = np.TypeName.Modifiable;
            pDefaultNote.TypeName.FieldLabel = np.TypeName.FieldLabel;
            pDefaultNote.TypeName.FieldName = np.TypeName.FieldName;
            pDefaultNote.TypeName.Tag = np.TypeName.Tag;
            // DateTime returns NullPossible and its three value parts instead of range or length
            // limits.
            pDefaultNote.DateTime.NullPossible = np.DateTime.NullPossible;
            pDefaultNote.DateTime.TimeValue = np.DateTime.TimeValue;
            pDefaultNote.DateTime.DateValue = np.DateTime.DateValue;
            pDefaultNote.DateTime.Value = np.DateTime.Value;
            // The three patterns come from static members of Valraria.Data.MxDateTime, not from
            // np. Every returned DateTime therefore carries the same patterns, whatever note was
            // saved.
            pDefaultNote.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pDefaultNote.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pDefaultNote.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pDefaultNote.DateTime.Key = np.DateTime.Key;
            pDefaultNote.DateTime.OptionListDefined = np.DateTime.OptionListDefined;
            pDefaultNote.DateTime.OptionListExclusive = np.DateTime.OptionListExclusive;
            pDefaultNote.DateTime.Mandatory = np.DateTime.Mandatory;
            pDefaultNote.DateTime.OptionListId = np.DateTime.OptionListId;
            pDefaultNote.DateTime.ResourceId = np.DateTime.ResourceId;
            pDefaultNote.DateTime.Modifiable = np.DateTime.Modifiable;
            pDefaultNote.DateTime.FieldLabel = np.DateTime.FieldLabel;
            pDefaultNote.DateTime.FieldName = np.DateTime.FieldName;
            pDefaultNote.DateTime.Tag = np.DateTime.Tag;
            pDefaultNote.Creator.MustBeUserOrGroupKey = np.Creator.MustBeUserOrGroupKey;
            pDefaultNote.Creator.MustBeUserKey = np.Creator.MustBeUserKey;
            pDefaultNote.Creator.MaximumCharacters = np.Creator.MaximumCharacters;
            pDefaultNote.Creator.MinimumCharacters = np.Creator.MinimumCharacters;
            pDefaultNote.Creator.Value = np.Creator.Value;
            pDefaultNote.Creator.Key = np.Creator.Key;
            pDefaultNote.Creator.OptionListDefined = np.Creator.OptionListDefined;
            pDefaultNote.Creator.OptionListExclusive = np.Creator.OptionListExclusive;
            pDefaultNote.Creator.Mandatory = np.Creator.Mandatory;
            pDefaultNote.Creator.OptionListId = np.Creator.OptionListId;
            pDefaultNote.Creator.ResourceId = np.Creator.ResourceId;
            pDefaultNote.Creator.Modifiable = np.Creator.Modifiable;
            pDefaultNote.Creator.FieldLabel = np.Creator.FieldLabel;
            pDefaultNote.Creator.FieldName = np.Creator.FieldName;
            pDefaultNote.Creator.Tag = np.Creator.Tag;
            pDefaultNote.Category.MustBeUserOrGroupKey = np.Category.MustBeUserOrGroupKey;
            pDefaultNote.Category.MustBeUserKey = np.Category.MustBeUserKey;
            pDefaultNote.Category.MaximumCharacters = np.Category.MaximumCharacters;
            pDefaultNote.Category.MinimumCharacters = np.Category.MinimumCharacters;
            pDefaultNote.Category.Value = np.Category.Value;
            pDefaultNote.Category.Key = np.Category.Key;
            pDefaultNote.Category.OptionListDefined = np.Category.OptionListDefined;
            pDefaultNote.Category.OptionListExclusive = np.Category.OptionListExclusive;
            pDefaultNote.Category.Mandatory = np.Category.Mandatory;
            pDefaultNote.Category.OptionListId = np.Category.OptionListId;
            pDefaultNote.Category.ResourceId = np.Category.ResourceId;
            pDefaultNote.Category.Modifiable = np.Category.Modifiable;
            pDefaultNote.Category.FieldLabel = np.Category.FieldLabel;
            pDefaultNote.Category.FieldName = np.Category.FieldName;
            pDefaultNote.Category.Tag = np.Category.Tag;
            pDefaultNote.Text.MustBeUserOrGroupKey = np.Text.MustBeUserOrGroupKey;
            pDefaultNote.Text.MustBeUserKey = np.Text.MustBeUserKey;
            pDefaultNote.Text.MaximumCharacters = np.Text.MaximumCharacters;
            pDefaultNote.Text.MinimumCharacters = np.Text.MinimumCharacters;
            pDefaultNote.Text.Value = np.Text.Value;
            pDefaultNote.Text.Key = np.Text.Key;
            pDefaultNote.Text.OptionListDefined = np.Text.OptionListDefined;
            pDefaultNote.Text.OptionListExclusive = np.Text.OptionListExclusive;
            pDefaultNote.Text.Mandatory = np.Text.Mandatory;
            pDefaultNote.Text.OptionListId = np.Text.OptionListId;
            pDefaultNote.Text.ResourceId = np.Text.ResourceId;
            pDefaultNote.Text.Modifiable = np.Text.Modifiable;
            pDefaultNote.Text.FieldLabel = np.Text.FieldLabel;
            pDefaultNote.Text.FieldName = np.Text.FieldName;
            pDefaultNote.Text.Tag = np.Text.Tag;
            pDefaultNote.RichText.MustBeUserOrGroupKey = np.RichText.MustBeUserOrGroupKey;
            pDefaultNote.RichText.MustBeUserKey = np.RichText.MustBeUserKey;
            pDefaultNote.RichText.MaximumCharacters = np.RichText.MaximumCharacters;
            pDefaultNote.RichText.MinimumCharacters = np.RichText.MinimumCharacters;
            pDefaultNote.RichText.Value = np.RichText.Value;
            pDefaultNote.RichText.Key = np.RichText.Key;
            pDefaultNote.RichText.OptionListDefined = np.RichText.OptionListDefined;
            pDefaultNote.RichText.OptionListExclusive = np.RichText.OptionListExclusive;
            pDefaultNote.RichText.Mandatory = np.RichText.Mandatory;
            pDefaultNote.RichText.OptionListId = np.RichText.OptionListId;
            pDefaultNote.RichText.ResourceId = np.RichText.ResourceId;
            pDefaultNote.RichText.Modifiable = np.RichText.Modifiable;
            pDefaultNote.RichText.FieldLabel = np.RichText.FieldLabel;
            pDefaultNote.RichText.FieldName = np.RichText.FieldName;
            pDefaultNote.RichText.Tag = np.RichText.Tag;
            // Important, like RecordId and Type, has no range or length metadata copied back, only
            // its value, option-list settings, flags, labels and tag.
            pDefaultNote.Important.Value = np.Important.Value;
            pDefaultNote.Important.Key = np.Important.Key;
            pDefaultNote.Important.OptionListDefined = np.Important.OptionListDefined;
            pDefaultNote.Important.OptionListExclusive = np.Important.OptionListExclusive;
            pDefaultNote.Important.Mandatory = np.Important.Mandatory;
            pDefaultNote.Important.OptionListId = np.Important.OptionListId;
            pDefaultNote.Important.ResourceId = np.Important.ResourceId;
            pDefaultNote.Important.Modifiable = np.Important.Modifiable;
            pDefaultNote.Important.FieldLabel = np.Important.FieldLabel;
            pDefaultNote.Important.FieldName = np.Important.FieldName;
            pDefaultNote.Important.Tag = np.Important.Tag;
            // Both values are written back even when null. A caller that sent a non-null
            // OwnerAddressBook can still receive null if np holds null after the save.
            pDefaultNote.bTextOnly = np.bTextOnly;
            pDefaultNote.OwnerAddressBook = np.OwnerAddressBook;
            // The key is copied last, so the caller ends up holding np's key after the save, which
            // later calls can pass back in.
            pDefaultNote.Key = np.Key;
        }
        catch (MxException err)
        {
            // Only MxException is caught. Any other exception type leaves the method without a
            // bool result, and errMsg is never filled.
            bReturn = false;
            errMsg = new ErrorMessage();
            // Detail and Message are taken directly from the exception, so the caller sees the
            // data layer's own error text.
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        return bReturn;
    }

    /// <summary>
    /// Returns true and sets ReturnValue to the string from QuotaAccess.GetThisQuarterEndDate.
    /// Returns false with errMsg filled when that call, or creating the access object, throws
    /// MxException.
    /// </summary>
    [WebMethod]
    public Boolean QuotaAccessGetThisQuarterEndDate(String sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Same result convention as the note method: true unless the catch runs.
        bool bReturn = true;
        errMsg = null;
        try
        {
            AddressBookMaster objDict = GetAddressBookMaster();
            // Uses the same login string handling as the note method, creating a QuotaAccess
            // instead of a NoteAccess from the shared AddressBookMaster.
            QuotaAccess objQuotaAccess = objDict.CreateQuotaAccess(sLoginString);
            objQuotaAccess.PopulateFieldLabels = false;
            // ReturnValue is a ref parameter and is assigned only here. If an MxException is
            // thrown first, it keeps the value the caller passed in, so callers should check the
            // bool result before using it.
            ReturnValue = objQuotaAccess.GetThisQuarterEndDate();
        }
        catch (MxException err)
        {
            // Builds the ErrorMessage the same way as the note method, so both methods report
            // failures in one format.
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        return bReturn;
    }
}
