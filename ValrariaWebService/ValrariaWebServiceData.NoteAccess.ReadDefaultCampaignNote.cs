/*
 * Reads the default campaign note for one user key through the data layer and hands it back to a
 * web-service caller as a DefaultNote. The method gets an address-book master, creates a
 * NoteAccess for the login string, reads the note, then copies it member by member into
 * ReturnValue. The copy is made this way because Note and DefaultNote are separate types, so the
 * note object itself cannot be assigned to the ref parameter. Success is reported by returning
 * true with errMsg left null. An MxException is turned into false plus a filled ErrorMessage.
 */
using System;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    //--------------------------------------------------------------------------
    #region Note Access
    //--------------------------------------------------------------------------

    [WebMethod]
    public bool NoteAccessReadDefaultCampaignNote(string sLoginString, string sUserKey, ref DefaultNote ReturnValue, out ErrorMessage errMsg)
    {
        // The out parameter has to be assigned on every path, so it is cleared first; a caller
        // that gets true therefore always sees errMsg as null.
        errMsg = null;
        // Only MxException is caught below; an exception of any other type is not handled here and
        // leaves the method instead of producing a false return.
        try
        {
            // Every data-layer object used by this method comes from the master returned here, so
            // the note access below is created from it rather than on its own.
            Valraria.Data.AddressBookMaster abMaster = GetAddressBookMaster();

            // The login string is handed straight to the data layer when the access object is
            // created; this method does no checking of its own on it.
            Valraria.Data.NoteAccess objNoteAccess = abMaster.CreateNoteAccess(sLoginString);
            // The flag is set before the read on the next line, so the note is read with this
            // setting in force, and the FieldLabel values copied below are whatever the note holds
            // under it.
            objNoteAccess.PopulateFieldLabels = false;
            // The user key selects whose default campaign note is read; the result feeds every
            // assignment that follows, and nothing here tests it for null before its members are
            // read.
            Valraria.Data.Note objNote = objNoteAccess.ReadDefaultCampaignNote(sUserKey);

            // A new DefaultNote replaces whatever the caller passed in. If an MxException arises
            // after this point, the caller's variable still holds this object, with only the
            // members copied before the failure filled in. If it arises earlier, the variable is
            // left as the caller passed it.
            ReturnValue = new DefaultNote();
            // Eleven field groups are copied in the same pattern, each group taking its value,
            // key, option-list settings, Mandatory and Modifiable flags, resource id, field label,
            // field name and tag. The groups differ only in their limits: RecordId and Type carry
            // MaximumValue and MinimumValue, and DateTime and Important carry neither kind.
            ReturnValue.RecordId.Value = objNote.RecordId.Value;
            ReturnValue.RecordId.MaximumValue = objNote.RecordId.MaximumValue;
            ReturnValue.RecordId.MinimumValue = objNote.RecordId.MinimumValue;
            ReturnValue.RecordId.Key = objNote.RecordId.Key;
            ReturnValue.RecordId.OptionListDefined = objNote.RecordId.OptionListDefined;
            ReturnValue.RecordId.OptionListExclusive = objNote.RecordId.OptionListExclusive;
            ReturnValue.RecordId.Mandatory = objNote.RecordId.Mandatory;
            ReturnValue.RecordId.OptionListId = objNote.RecordId.OptionListId;
            ReturnValue.RecordId.ResourceId = objNote.RecordId.ResourceId;
            ReturnValue.RecordId.Modifiable = objNote.RecordId.Modifiable;
            ReturnValue.RecordId.FieldLabel = objNote.RecordId.FieldLabel;
            ReturnValue.RecordId.FieldName = objNote.RecordId.FieldName;
            ReturnValue.RecordId.Tag = objNote.RecordId.Tag;
            // Owner, ReadAccess, TypeName, Creator, Category, Text and RichText each copy the same
            // fifteen members. They carry MaximumCharacters and MinimumCharacters in place of
            // value limits, along with the MustBeUserOrGroupKey and MustBeUserKey flags, so a
            // client can apply the same entry rules the note defines.
            ReturnValue.Owner.MustBeUserOrGroupKey = objNote.Owner.MustBeUserOrGroupKey;
            ReturnValue.Owner.MustBeUserKey = objNote.Owner.MustBeUserKey;
            ReturnValue.Owner.MaximumCharacters = objNote.Owner.MaximumCharacters;
            ReturnValue.Owner.MinimumCharacters = objNote.Owner.MinimumCharacters;
            ReturnValue.Owner.Value = objNote.Owner.Value;
            ReturnValue.Owner.Key = objNote.Owner.Key;
            ReturnValue.Owner.OptionListDefined = objNote.Owner.OptionListDefined;
            ReturnValue.Owner.OptionListExclusive = objNote.Owner.OptionListExclusive;
            ReturnValue.Owner.Mandatory = objNote.Owner.Mandatory;
            ReturnValue.Owner.OptionListId = objNote.Owner.OptionListId;
            ReturnValue.Owner.ResourceId = objNote.Owner.ResourceId;
            ReturnValue.Owner.Modifiable = objNote.Owner.Modifiable;
            ReturnValue.Owner.FieldLabel = objNote.Owner.FieldLabel;
            ReturnValue.Owner.FieldName = objNote.Owner.FieldName;
            ReturnValue.Owner.Tag = objNote.Owner.Tag;
            ReturnValue.ReadAccess.MustBeUserOrGroupKey = objNote.ReadAccess.MustBeUserOrGroupKey;
            ReturnValue.ReadAccess.MustBeUserKey = objNote.ReadAccess.MustBeUserKey;
            ReturnValue.ReadAccess.MaximumCharacters = objNote.ReadAccess.MaximumCharacters;
            ReturnValue.ReadAccess.MinimumCharacters = objNote.ReadAccess.MinimumCharacters;
            ReturnValue.ReadAccess.Value = objNote.ReadAccess.Value;
            ReturnValue.ReadAccess.Key = objNote.ReadAccess.Key;
            ReturnValue.ReadAccess.OptionListDefined = objNote.ReadAccess.OptionListDefined;
            ReturnValue.ReadAccess.OptionListExclusive = objNote.ReadAccess.OptionListExclusive;
            ReturnValue.ReadAccess.Mandatory = objNote.ReadAccess.Mandatory;
            ReturnValue.ReadAccess.OptionListId = objNote.ReadAccess.OptionListId;
            ReturnValue.ReadAccess.ResourceId = objNote.ReadAccess.ResourceId;
            ReturnValue.ReadAccess.Modifiable = objNote.ReadAccess.Modifiable;
            ReturnValue.ReadAccess.FieldLabel = objNote.ReadAccess.FieldLabel;
            ReturnValue.ReadAccess.FieldName = objNote.ReadAccess.FieldName;
            ReturnValue.ReadAccess.Tag = objNote.ReadAccess.Tag;
            // Type uses the same thirteen-member shape as RecordId, with MaximumValue and
            // MinimumValue as its limits. A new member added to one of these groups in the data
            // layer only reaches the client once a matching line is added here.
            ReturnValue.Type.Value = objNote.Type.Value;
            ReturnValue.Type.MaximumValue = objNote.Type.MaximumValue;
            ReturnValue.Type.MinimumValue = objNote.Type.MinimumValue;
            ReturnValue.Type.Key = objNote.Type.Key;
            ReturnValue.Type.OptionListDefined = objNote.Type.OptionListDefined;
            ReturnValue.Type.OptionListExclusive = objNote.Type.OptionListExclusive;
            ReturnValue.Type.Mandatory = objNote.Type.Mandatory;
            ReturnValue.Type.OptionListId = objNote.Type.OptionListId;
            ReturnValue.Type.ResourceId = objNote.Type.ResourceId;
            ReturnValue.Type.Modifiable = objNote.Type.Modifiable;
            ReturnValue.Type.FieldLabel = objNote.Type.FieldLabel;
            ReturnValue.Type.FieldName = objNote.Type.FieldName;
            ReturnValue.Type.Tag = objNote.Type.Tag;
            ReturnValue.TypeName.MustBeUserOrGroupKey = objNote.TypeName.MustBeUserOrGroupKey;
            ReturnValue.TypeName.MustBeUserKey = objNote.TypeName.MustBeUserKey;
            ReturnValue.TypeName.MaximumCharacters = objNote.TypeName.MaximumCharacters;
            ReturnValue.TypeName.MinimumCharacters = objNote.TypeName.MinimumCharacters;
            ReturnValue.TypeName.Value = objNote.TypeName.Value;
            ReturnValue.TypeName.Key = objNote.TypeName.Key;
            ReturnValue.TypeName.OptionListDefined = objNote.TypeName.OptionListDefined;
            ReturnValue.TypeName.OptionListExclusive = objNote.TypeName.OptionListExclusive;
            ReturnValue.TypeName.Mandatory = objNote.TypeName.Mandatory;
            ReturnValue.TypeName.OptionListId = objNote.TypeName.OptionListId;
            ReturnValue.TypeName.ResourceId = objNote.TypeName.ResourceId;
            ReturnValue.TypeName.Modifiable = objNote.TypeName.Modifiable;
            ReturnValue.TypeName.FieldLabel = objNote.TypeName.FieldLabel;
            ReturnValue.TypeName.FieldName = objNote.TypeName.FieldName;
            ReturnValue.TypeName.Tag = objNote.TypeName.Tag;
            // The DateTime group carries NullPossible and separate TimeValue and DateValue members
            // alongside Value. Each is copied on its own line, so the client receives all three
            // values exactly as the note holds them, with no recombining done here.
            ReturnValue.DateTime.NullPossible = objNote.DateTime.NullPossible;
            ReturnValue.DateTime.TimeValue = objNote.DateTime.TimeValue;
            ReturnValue.DateTime.DateValue = objNote.DateTime.DateValue;
            ReturnValue.DateTime.Value = objNote.DateTime.Value;
            // These three patterns are read from static members of MxDateTime rather than from
            // objNote.DateTime. Every response therefore carries the same class-level patterns,
            // whatever note is read.
            ReturnValue.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            ReturnValue.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            ReturnValue.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.DateTime.Key = objNote.DateTime.Key;
            ReturnValue.DateTime.OptionListDefined = objNote.DateTime.OptionListDefined;
            ReturnValue.DateTime.OptionListExclusive = objNote.DateTime.OptionListExclusive;
            ReturnValue.DateTime.Mandatory = objNote.DateTime.Mandatory;
            ReturnValue.DateTime.OptionListId = objNote.DateTime.OptionListId;
            ReturnValue.DateTime.ResourceId = objNote.DateTime.ResourceId;
            ReturnValue.DateTime.Modifiable = objNote.DateTime.Modifiable;
            ReturnValue.DateTime.FieldLabel = objNote.DateTime.FieldLabel;
            ReturnValue.DateTime.FieldName = objNote.DateTime.FieldName;
            ReturnValue.DateTime.Tag = objNote.DateTime.Tag;
            ReturnValue.Creator.MustBeUserOrGroupKey = objNote.Creator.MustBeUserOrGroupKey;
            ReturnValue.Creator.MustBeUserKey = objNote.Creator.MustBeUserKey;
            ReturnValue.Creator.MaximumCharacters = objNote.Creator.MaximumCharacters;
            ReturnValue.Creator.MinimumCharacters = objNote.Creator.MinimumCharacters;
            ReturnValue.Creator.Value = objNote.Creator.Value;
            ReturnValue.Creator.Key = objNote.Creator.Key;
            ReturnValue.Creator.OptionListDefined = objNote.Creator.OptionListDefined;
            ReturnValue.Creator.OptionListExclusive = objNote.Creator.OptionListExclusive;
            ReturnValue.Creator.Mandatory = objNote.Creator.Mandatory;
            ReturnValue.Creator.OptionListId = objNote.Creator.OptionListId;
            ReturnValue.Creator.ResourceId = objNote.Creator.ResourceId;
            ReturnValue.Creator.Modifiable = objNote.Creator.Modifiable;
            ReturnValue.Creator.FieldLabel = objNote.Creator.FieldLabel;
            ReturnValue.Creator.FieldName = objNote.Creator.FieldName;
            ReturnValue.Creator.Tag = objNote.Creator.Tag;
            ReturnValue.Category.MustBeUserOrGroupKey = objNote.Category.MustBeUserOrGroupKey;
            ReturnValue.Category.MustBeUserKey = objNote.Category.MustBeUserKey;
            ReturnValue.Category.MaximumCharacters = objNote.Category.MaximumCharacters;
            ReturnValue.Category.MinimumCharacters = objNote.Category.MinimumCharacters;
            ReturnValue.Category.Value = objNote.Category.Value;
            ReturnValue.Category.Key = objNote.Category.Key;
            ReturnValue.Category.OptionListDefined = objNote.Category.OptionListDefined;
            ReturnValue.Category.OptionListExclusive = objNote.Category.OptionListExclusive;
            ReturnValue.Category.Mandatory = objNote.Category.Mandatory;
            ReturnValue.Category.OptionListId = objNote.Category.OptionListId;
            ReturnValue.Category.ResourceId = objNote.Category.ResourceId;
            ReturnValue.Category.Modifiable = objNote.Category.Modifiable;
            ReturnValue.Category.FieldLabel = objNote.Category.FieldLabel;
            ReturnValue.Category.FieldName = objNote.Category.FieldName;
            ReturnValue.Category.Tag = objNote.Category.Tag;
            ReturnValue.Text.MustBeUserOrGroupKey = objNote.Text.MustBeUserOrGroupKey;
            ReturnValue.Text.MustBeUserKey = objNote.Text.MustBeUserKey;
            ReturnValue.Text.MaximumCharacters = objNote.Text.MaximumCharacters;
            ReturnValue.Text.MinimumCharacters = objNote.Text.MinimumCharacters;
            ReturnValue.Text.Value = objNote.Text.Value;
            ReturnValue.Text.Key = objNote.Text.Key;
            ReturnValue.Text.OptionListDefined = objNote.Text.OptionListDefined;
            ReturnValue.Text.OptionListExclusive = objNote.Text.OptionListExclusive;
            ReturnValue.Text.Mandatory = objNote.Text.Mandatory;
            ReturnValue.Text.OptionListId = objNote.Text.OptionListId;
            ReturnValue.Text.ResourceId = objNote.Text.ResourceId;
            ReturnValue.Text.Modifiable = objNote.Text.Modifiable;
            ReturnValue.Text.FieldLabel = objNote.Text.FieldLabel;
            ReturnValue.Text.FieldName = objNote.Text.FieldName;
            ReturnValue.Text.Tag = objNote.Text.Tag;
            ReturnValue.RichText.MustBeUserOrGroupKey = objNote.RichText.MustBeUserOrGroupKey;
            ReturnValue.RichText.MustBeUserKey = objNote.RichText.MustBeUserKey;
            ReturnValue.RichText.MaximumCharacters = objNote.RichText.MaximumCharacters;
            ReturnValue.RichText.MinimumCharacters = objNote.RichText.MinimumCharacters;
            ReturnValue.RichText.Value = objNote.RichText.Value;
            ReturnValue.RichText.Key = objNote.RichText.Key;
            ReturnValue.RichText.OptionListDefined = objNote.RichText.OptionListDefined;
            ReturnValue.RichText.OptionListExclusive = objNote.RichText.OptionListExclusive;
            ReturnValue.RichText.Mandatory = objNote.RichText.Mandatory;
            ReturnValue.RichText.OptionListId = objNote.RichText.OptionListId;
            ReturnValue.RichText.ResourceId = objNote.RichText.ResourceId;
            ReturnValue.RichText.Modifiable = objNote.RichText.Modifiable;
            ReturnValue.RichText.FieldLabel = objNote.RichText.FieldLabel;
            ReturnValue.RichText.FieldName = objNote.RichText.FieldName;
            ReturnValue.RichText.Tag = objNote.RichText.Tag;
            // Important copies eleven members and has no limit members at all, only the value,
            // key, option-list settings, flags, resource id, label, name and tag.
            ReturnValue.Important.Value = objNote.Important.Value;
            ReturnValue.Important.Key = objNote.Important.Key;
            ReturnValue.Important.OptionListDefined = objNote.Important.OptionListDefined;
            ReturnValue.Important.OptionListExclusive = objNote.Important.OptionListExclusive;
            ReturnValue.Important.Mandatory = objNote.Important.Mandatory;
            ReturnValue.Important.OptionListId = objNote.Important.OptionListId;
            ReturnValue.Important.ResourceId = objNote.Important.ResourceId;
            ReturnValue.Important.Modifiable = objNote.Important.Modifiable;
            ReturnValue.Important.FieldLabel = objNote.Important.FieldLabel;
            ReturnValue.Important.FieldName = objNote.Important.FieldName;
            ReturnValue.Important.Tag = objNote.Important.Tag;
            // The last three members sit on the note itself rather than inside a field group:
            // bTextOnly, the owning address book and the note's own key, which the client needs to
            // refer back to this note.
            ReturnValue.bTextOnly = objNote.bTextOnly;
            ReturnValue.OwnerAddressBook = objNote.OwnerAddressBook;
            ReturnValue.Key = objNote.Key;
            // True is reached only after every assignment above has finished, so a true result
            // means ReturnValue is fully populated.
            return true;

        }
        catch (Valraria.Data.MxException ex)
        {
            // A fresh ErrorMessage is built only when an MxException is caught, so errMsg is
            // non-null only on this path. Its Detail and Message come from the exception's
            // ErrorDetail and ErrorMessage.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // This line is reached only after the catch block has run, because the try block always
        // ends in its own return. A caller getting false can therefore rely on errMsg being set.
        return false;
    }
    //--------------------------------------------------------------------------
    #endregion
}
