/*
 * Exposes a web method that stores a default campaign note for a user key and hands the stored
 * result back to the caller. The caller's note is copied field by field into a new data-layer
 * note, but only into fields the new note reports as Modifiable. A note-access object built from
 * the login string stores that note. Each field's value and metadata are then copied back into the
 * caller's ref parameter. Only MxException is caught and turned into an ErrorMessage with a false
 * result; any other exception leaves the method.
 */
using System;
using Valraria.Data;
using System.Web.Services;
using System.Web;
using System.Web.Services.Protocols;
using System.Web.SessionState;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns true with errMsg null on success. On an MxException it returns false with errMsg
    /// filled, and pDefaultNote is left as the caller sent it, because it is only read before the
    /// store call and is written only after that call returns.
    /// </summary>
    [WebMethod]
    public bool NoteAccessSetDefaultCampaignNote(string sLoginString, ref DefaultNote pDefaultNote, string sUserKey, out ErrorMessage errMsg)
    {
        // Starts as success; only the MxException handler sets it to false.
        bool iStatus = true;
        // An out parameter must be assigned on every path, so it is set to null up front and
        // replaced only in the handler.
        errMsg = null;
        try
        {
            AddressBookMaster ABMaster = GetAddressBookMaster();

            // A new access object is created from the login string on every call; nothing is
            // shared between calls through it.
            NoteAccess Obj = ABMaster.CreateNoteAccess( sLoginString );
            // Set on the access object before it is used to store the note.
            Obj.PopulateFieldLabels = false;
            // Starts from a fresh data-layer note rather than converting the caller's object, so
            // only values copied below reach the store call.
            Valraria.Data.DefaultNote oMxNote = new Valraria.Data.DefaultNote();
	    // A null or zero-length key is skipped, and the new note keeps whatever key it was created
	    // with; for example, a Key of "" never calls ResetKey.
	    if (pDefaultNote.Key != null && pDefaultNote.Key.Length > 0) 
	    {
		    oMxNote.ResetKey(pDefaultNote.Key);
	    }
	    // Every field copy below is guarded by the new note's Modifiable flag, not the caller's,
	    // so a client cannot set a field the data layer marks as fixed; that field keeps its own
	    // value and tag.
	    if(oMxNote.RecordId.Modifiable)
	    {
	    	// RecordId, Type and Important copy Value without a null check, while the other fields
	    	// skip a null Value so the new note keeps its own. Within a modifiable field the Tag
	    	// is always copied, even when the Value is skipped.
	    	oMxNote.RecordId.Value = pDefaultNote.RecordId.Value;
	    	oMxNote.RecordId.Tag = pDefaultNote.RecordId.Tag;
	    }
	    if(oMxNote.Owner.Modifiable)
	    {
	    	// A null Owner value from the client leaves the new note's owner as it was created
	    	// instead of clearing it.
	    	if (pDefaultNote.Owner.Value != null)
	    		oMxNote.Owner.Value = pDefaultNote.Owner.Value;
	    	oMxNote.Owner.Tag = pDefaultNote.Owner.Tag;
	    }
	    if(oMxNote.ReadAccess.Modifiable)
	    {
	    	if (pDefaultNote.ReadAccess.Value != null)
	    		oMxNote.ReadAccess.Value = pDefaultNote.ReadAccess.Value;
	    	oMxNote.ReadAccess.Tag = pDefaultNote.ReadAccess.Tag;
	    }
	    if(oMxNote.Type.Modifiable)
	    {
	    	oMxNote.Type.Value = pDefaultNote.Type.Value;
	    	oMxNote.Type.Tag = pDefaultNote.Type.Tag;
	    }
	    if(oMxNote.TypeName.Modifiable)
	    {
	    	if (pDefaultNote.TypeName.Value != null)
	    		oMxNote.TypeName.Value = pDefaultNote.TypeName.Value;
	    	oMxNote.TypeName.Tag = pDefaultNote.TypeName.Tag;
	    }
	    if(oMxNote.DateTime.Modifiable)
	    {
	    	// The time, date and combined parts are checked and copied separately, so a client
	    	// that sends only a date leaves the note's own time and combined value in place.
	    	if (pDefaultNote.DateTime.TimeValue != null)
	    		oMxNote.DateTime.TimeValue = pDefaultNote.DateTime.TimeValue;
	    	if (pDefaultNote.DateTime.DateValue != null)
	    		oMxNote.DateTime.DateValue = pDefaultNote.DateTime.DateValue;
	    	if (pDefaultNote.DateTime.Value != null)
	    		oMxNote.DateTime.Value = pDefaultNote.DateTime.Value;
	    	oMxNote.DateTime.Tag = pDefaultNote.DateTime.Tag;
	    }
	    if(oMxNote.Creator.Modifiable)
	    {
	    	if (pDefaultNote.Creator.Value != null)
	    		oMxNote.Creator.Value = pDefaultNote.Creator.Value;
	    	oMxNote.Creator.Tag = pDefaultNote.Creator.Tag;
	    }
	    if(oMxNote.Category.Modifiable)
	    {
	    	if (pDefaultNote.Category.Value != null)
	    		oMxNote.Category.Value = pDefaultNote.Category.Value;
	    	oMxNote.Category.Tag = pDefaultNote.Category.Tag;
	    }
	    if(oMxNote.Text.Modifiable)
	    {
	    	if (pDefaultNote.Text.Value != null)
	    		oMxNote.Text.Value = pDefaultNote.Text.Value;
	    	oMxNote.Text.Tag = pDefaultNote.Text.Tag;
	    }
	    if(oMxNote.RichText.Modifiable)
	    {
	    	if (pDefaultNote.RichText.Value != null)
	    		oMxNote.RichText.Value = pDefaultNote.RichText.Value;
	    	oMxNote.RichText.Tag = pDefaultNote.RichText.Tag;
	    }
	    if(oMxNote.Important.Modifiable)
	    {
	    	oMxNote.Important.Value = pDefaultNote.Important.Value;
	    	oMxNote.Important.Tag = pDefaultNote.Important.Tag;
	    }
	    // bTextOnly is copied unconditionally, while OwnerAddressBook is copied only when the
	    // client sent one.
	    oMxNote.bTextOnly = pDefaultNote.bTextOnly;
	    if (pDefaultNote.OwnerAddressBook != null)
	    	oMxNote.OwnerAddressBook = pDefaultNote.OwnerAddressBook;

            // This is the only call that persists anything. If it throws MxException, control
            // jumps to the handler and none of the write-back below runs.
            Obj.SetDefaultCampaignNote( oMxNote,sUserKey );
            // From here the whole note is copied back without Modifiable checks or null guards,
            // including fields the client could not change, so the caller receives the note's
            // state after the store call. This covers each value, its Modifiable flag, limits,
            // Mandatory flag, option-list settings, resource id, label, name and tag.
            pDefaultNote.RecordId.Modifiable = oMxNote.RecordId.Modifiable;
            pDefaultNote.RecordId.Value = oMxNote.RecordId.Value;
            // Numeric fields such as RecordId and Type carry MinimumValue and MaximumValue ranges,
            // while text-like fields below carry character limits instead.
            pDefaultNote.RecordId.MaximumValue = oMxNote.RecordId.MaximumValue;
            pDefaultNote.RecordId.MinimumValue = oMxNote.RecordId.MinimumValue;
            pDefaultNote.RecordId.Key = oMxNote.RecordId.Key;
            pDefaultNote.RecordId.OptionListDefined = oMxNote.RecordId.OptionListDefined;
            pDefaultNote.RecordId.OptionListExclusive = oMxNote.RecordId.OptionListExclusive;
            pDefaultNote.RecordId.Mandatory = oMxNote.RecordId.Mandatory;
            pDefaultNote.RecordId.OptionListId = oMxNote.RecordId.OptionListId;
            pDefaultNote.RecordId.ResourceId = oMxNote.RecordId.ResourceId;
            pDefaultNote.RecordId.FieldLabel = oMxNote.RecordId.FieldLabel;
            pDefaultNote.RecordId.FieldName = oMxNote.RecordId.FieldName;
            pDefaultNote.RecordId.Tag = oMxNote.RecordId.Tag;
            // Text-like fields such as Owner, ReadAccess, TypeName, Creator, Category, Text and
            // RichText carry MustBeUserOrGroupKey, MustBeUserKey and
            // MinimumCharacters/MaximumCharacters.
            pDefaultNote.Owner.MustBeUserOrGroupKey = oMxNote.Owner.MustBeUserOrGroupKey;
            pDefaultNote.Owner.MustBeUserKey = oMxNote.Owner.MustBeUserKey;
            pDefaultNote.Owner.MaximumCharacters = oMxNote.Owner.MaximumCharacters;
            pDefaultNote.Owner.MinimumCharacters = oMxNote.Owner.MinimumCharacters;
            // A null owner on the stored note overwrites the caller's value here, unlike the
            // inbound copy, which skipped nulls.
            pDefaultNote.Owner.Value = oMxNote.Owner.Value;
            pDefaultNote.Owner.Key = oMxNote.Owner.Key;
            pDefaultNote.Owner.OptionListDefined = oMxNote.Owner.OptionListDefined;
            pDefaultNote.Owner.OptionListExclusive = oMxNote.Owner.OptionListExclusive;
            pDefaultNote.Owner.Mandatory = oMxNote.Owner.Mandatory;
            pDefaultNote.Owner.OptionListId = oMxNote.Owner.OptionListId;
            pDefaultNote.Owner.ResourceId = oMxNote.Owner.ResourceId;
            pDefaultNote.Owner.Modifiable = oMxNote.Owner.Modifiable;
            pDefaultNote.Owner.FieldLabel = oMxNote.Owner.FieldLabel;
            pDefaultNote.Owner.FieldName = oMxNote.Owner.FieldName;
            pDefaultNote.Owner.Tag = oMxNote.Owner.Tag;
            pDefaultNote.ReadAccess.MustBeUserOrGroupKey = oMxNote.ReadAccess.MustBeUserOrGroupKey;
            pDefaultNote.ReadAccess.MustBeUserKey = oMxNote.ReadAccess.MustBeUserKey;
            pDefaultNote.ReadAccess.MaximumCharacters = oMxNote.ReadAccess.MaximumCharacters;
            pDefaultNote.ReadAccess.MinimumCharacters = oMxNote.ReadAccess.MinimumCharacters;
            pDefaultNote.ReadAccess.Value = oMxNote.ReadAccess.Value;
            pDefaultNote.ReadAccess.Key = oMxNote.ReadAccess.Key;
            pDefaultNote.ReadAccess.OptionListDefined = oMxNote.ReadAccess.OptionListDefined;
            pDefaultNote.ReadAccess.OptionListExclusive = oMxNote.ReadAccess.OptionListExclusive;
            pDefaultNote.ReadAccess.Mandatory = oMxNote.ReadAccess.Mandatory;
            pDefaultNote.ReadAccess.OptionListId = oMxNote.ReadAccess.OptionListId;
            pDefaultNote.ReadAccess.ResourceId = oMxNote.ReadAccess.ResourceId;
            pDefaultNote.ReadAccess.Modifiable = oMxNote.ReadAccess.Modifiable;
            pDefaultNote.ReadAccess.FieldLabel = oMxNote.ReadAccess.FieldLabel;
            pDefaultNote.ReadAccess.FieldName = oMxNote.ReadAccess.FieldName;
            pDefaultNote.ReadAccess.Tag = oMxNote.ReadAccess.Tag;
            pDefaultNote.Type.Modifiable = oMxNote.Type.Modifiable;
            pDefaultNote.Type.Value = oMxNote.Type.Value;
            pDefaultNote.Type.MaximumValue = oMxNote.Type.MaximumValue;
            pDefaultNote.Type.MinimumValue = oMxNote.Type.MinimumValue;
            pDefaultNote.Type.Key = oMxNote.Type.Key;
            pDefaultNote.Type.OptionListDefined = oMxNote.Type.OptionListDefined;
            pDefaultNote.Type.OptionListExclusive = oMxNote.Type.OptionListExclusive;
            pDefaultNote.Type.Mandatory = oMxNote.Type.Mandatory;
            pDefaultNote.Type.OptionListId = oMxNote.Type.OptionListId;
            pDefaultNote.Type.ResourceId = oMxNote.Type.ResourceId;
            pDefaultNote.Type.FieldLabel = oMxNote.Type.FieldLabel;
            pDefaultNote.Type.FieldName = oMxNote.Type.FieldName;
            pDefaultNote.Type.Tag = oMxNote.Type.Tag;
            pDefaultNote.TypeName.MustBeUserOrGroupKey = oMxNote.TypeName.MustBeUserOrGroupKey;
            pDefaultNote.TypeName.MustBeUserKey = oMxNote.TypeName.MustBeUserKey;
            pDefaultNote.TypeName.MaximumCharacters = oMxNote.TypeName.MaximumCharacters;
            pDefaultNote.TypeName.MinimumCharacters = oMxNote.TypeName.MinimumCharacters;
            pDefaultNote.TypeName.Value = oMxNote.TypeName.Value;
            pDefaultNote.TypeName.Key = oMxNote.TypeName.Key;
            pDefaultNote.TypeName.OptionListDefined = oMxNote.TypeName.OptionListDefined;
            pDefaultNote.TypeName.OptionListExclusive = oMxNote.TypeName.OptionListExclusive;
            pDefaultNote.TypeName.Mandatory = oMxNote.TypeName.Mandatory;
            pDefaultNote.TypeName.OptionListId = oMxNote.TypeName.OptionListId;
            pDefaultNote.TypeName.ResourceId = oMxNote.TypeName.ResourceId;
            pDefaultNote.TypeName.Modifiable = oMxNote.TypeName.Modifiable;
            pDefaultNote.TypeName.FieldLabel = oMxNote.TypeName.FieldLabel;
            pDefaultNote.TypeName.FieldName = oMxNote.TypeName.FieldName;
            pDefaultNote.TypeName.Tag = oMxNote.TypeName.Tag;
            // DateTime has NullPossible instead of range or length limits, and all three of its
            // value parts are returned.
            pDefaultNote.DateTime.NullPossible = oMxNote.DateTime.NullPossible;
            pDefaultNote.DateTime.TimeValue = oMxNote.DateTime.TimeValue;
            pDefaultNote.DateTime.DateValue = oMxNote.DateTime.DateValue;
            pDefaultNote.DateTime.Value = oMxNote.DateTime.Value;
            // The three pattern strings are read from static members of MxDateTime, not from the
            // note instance, so every response carries the same patterns regardless of the note.
            pDefaultNote.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pDefaultNote.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pDefaultNote.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pDefaultNote.DateTime.Key = oMxNote.DateTime.Key;
            pDefaultNote.DateTime.OptionListDefined = oMxNote.DateTime.OptionListDefined;
            pDefaultNote.DateTime.OptionListExclusive = oMxNote.DateTime.OptionListExclusive;
            pDefaultNote.DateTime.Mandatory = oMxNote.DateTime.Mandatory;
            pDefaultNote.DateTime.OptionListId = oMxNote.DateTime.OptionListId;
            pDefaultNote.DateTime.ResourceId = oMxNote.DateTime.ResourceId;
            pDefaultNote.DateTime.Modifiable = oMxNote.DateTime.Modifiable;
            pDefaultNote.DateTime.FieldLabel = oMxNote.DateTime.FieldLabel;
            pDefaultNote.DateTime.FieldName = oMxNote.DateTime.FieldName;
            pDefaultNote.DateTime.Tag = oMxNote.DateTime.Tag;
            pDefaultNote.Creator.MustBeUserOrGroupKey = oMxNote.Creator.MustBeUserOrGroupKey;
            pDefaultNote.Creator.MustBeUserKey = oMxNote.Creator.MustBeUserKey;
            pDefaultNote.Creator.MaximumCharacters = oMxNote.Creator.MaximumCharacters;
            pDefaultNote.Creator.MinimumCharacters = oMxNote.Creator.MinimumCharacters;
            pDefaultNote.Creator.Value = oMxNote.Creator.Value;
            pDefaultNote.Creator.Key = oMxNote.Creator.Key;
            pDefaultNote.Creator.OptionListDefined = oMxNote.Creator.OptionListDefined;
            pDefaultNote.Creator.OptionListExclusive = oMxNote.Creator.OptionListExclusive;
            pDefaultNote.Creator.Mandatory = oMxNote.Creator.Mandatory;
            pDefaultNote.Creator.OptionListId = oMxNote.Creator.OptionListId;
            pDefaultNote.Creator.ResourceId = oMxNote.Creator.ResourceId;
            pDefaultNote.Creator.Modifiable = oMxNote.Creator.Modifiable;
            pDefaultNote.Creator.FieldLabel = oMxNote.Creator.FieldLabel;
            pDefaultNote.Creator.FieldName = oMxNote.Creator.FieldName;
            pDefaultNote.Creator.Tag = oMxNote.Creator.Tag;
            pDefaultNote.Category.MustBeUserOrGroupKey = oMxNote.Category.MustBeUserOrGroupKey;
            pDefaultNote.Category.MustBeUserKey = oMxNote.Category.MustBeUserKey;
            pDefaultNote.Category.MaximumCharacters = oMxNote.Category.MaximumCharacters;
            pDefaultNote.Category.MinimumCharacters = oMxNote.Category.MinimumCharacters;
            pDefaultNote.Category.Value = oMxNote.Category.Value;
            pDefaultNote.Category.Key = oMxNote.Category.Key;
            pDefaultNote.Category.OptionListDefined = oMxNote.Category.OptionListDefined;
            pDefaultNote.Category.OptionListExclusive = oMxNote.Category.OptionListExclusive;
            pDefaultNote.Category.Mandatory = oMxNote.Category.Mandatory;
            pDefaultNote.Category.OptionListId = oMxNote.Category.OptionListId;
            pDefaultNote.Category.ResourceId = oMxNote.Category.ResourceId;
            pDefaultNote.Category.Modifiable = oMxNote.Category.Modifiable;
            pDefaultNote.Category.FieldLabel = oMxNote.Category.FieldLabel;
            pDefaultNote.Category.FieldName = oMxNote.Category.FieldName;
            pDefaultNote.Category.Tag = oMxNote.Category.Tag;
            pDefaultNote.Text.MustBeUserOrGroupKey = oMxNote.Text.MustBeUserOrGroupKey;
            pDefaultNote.Text.MustBeUserKey = oMxNote.Text.MustBeUserKey;
            pDefaultNote.Text.MaximumCharacters = oMxNote.Text.MaximumCharacters;
            pDefaultNote.Text.MinimumCharacters = oMxNote.Text.MinimumCharacters;
            pDefaultNote.Text.Value = oMxNote.Text.Value;
            pDefaultNote.Text.Key = oMxNote.Text.Key;
            pDefaultNote.Text.OptionListDefined = oMxNote.Text.OptionListDefined;
            pDefaultNote.Text.OptionListExclusive = oMxNote.Text.OptionListExclusive;
            pDefaultNote.Text.Mandatory = oMxNote.Text.Mandatory;
            pDefaultNote.Text.OptionListId = oMxNote.Text.OptionListId;
            pDefaultNote.Text.ResourceId = oMxNote.Text.ResourceId;
            pDefaultNote.Text.Modifiable = oMxNote.Text.Modifiable;
            pDefaultNote.Text.FieldLabel = oMxNote.Text.FieldLabel;
            pDefaultNote.Text.FieldName = oMxNote.Text.FieldName;
            pDefaultNote.Text.Tag = oMxNote.Text.Tag;
            pDefaultNote.RichText.MustBeUserOrGroupKey = oMxNote.RichText.MustBeUserOrGroupKey;
            pDefaultNote.RichText.MustBeUserKey = oMxNote.RichText.MustBeUserKey;
            pDefaultNote.RichText.MaximumCharacters = oMxNote.RichText.MaximumCharacters;
            pDefaultNote.RichText.MinimumCharacters = oMxNote.RichText.MinimumCharacters;
            pDefaultNote.RichText.Value = oMxNote.RichText.Value;
            pDefaultNote.RichText.Key = oMxNote.RichText.Key;
            pDefaultNote.RichText.OptionListDefined = oMxNote.RichText.OptionListDefined;
            pDefaultNote.RichText.OptionListExclusive = oMxNote.RichText.OptionListExclusive;
            pDefaultNote.RichText.Mandatory = oMxNote.RichText.Mandatory;
            pDefaultNote.RichText.OptionListId = oMxNote.RichText.OptionListId;
            pDefaultNote.RichText.ResourceId = oMxNote.RichText.ResourceId;
            pDefaultNote.RichText.Modifiable = oMxNote.RichText.Modifiable;
            pDefaultNote.RichText.FieldLabel = oMxNote.RichText.FieldLabel;
            pDefaultNote.RichText.FieldName = oMxNote.RichText.FieldName;
            pDefaultNote.RichText.Tag = oMxNote.RichText.Tag;
            // Important returns only a value and the shared metadata; it has no range or length
            // limits.
            pDefaultNote.Important.Value = oMxNote.Important.Value;
            pDefaultNote.Important.Key = oMxNote.Important.Key;
            pDefaultNote.Important.OptionListDefined = oMxNote.Important.OptionListDefined;
            pDefaultNote.Important.OptionListExclusive = oMxNote.Important.OptionListExclusive;
            pDefaultNote.Important.Mandatory = oMxNote.Important.Mandatory;
            pDefaultNote.Important.OptionListId = oMxNote.Important.OptionListId;
            pDefaultNote.Important.ResourceId = oMxNote.Important.ResourceId;
            pDefaultNote.Important.Modifiable = oMxNote.Important.Modifiable;
            pDefaultNote.Important.FieldLabel = oMxNote.Important.FieldLabel;
            pDefaultNote.Important.FieldName = oMxNote.Important.FieldName;
            pDefaultNote.Important.Tag = oMxNote.Important.Tag;
            // bTextOnly and OwnerAddressBook are copied back unconditionally, so a null
            // OwnerAddressBook on the stored note replaces the caller's.
            pDefaultNote.bTextOnly = oMxNote.bTextOnly;
            pDefaultNote.OwnerAddressBook = oMxNote.OwnerAddressBook;
            // Copied last, so the caller gets the note's key as it stands after the store call.
            // That key may be the one set by ResetKey, or whatever key the note holds if the
            // client sent none.
            pDefaultNote.Key = oMxNote.Key;
        }
        catch (Valraria.Data.MxException e)
        {
            // Only MxException lands here; the partly built note and the access object are simply
            // abandoned, and no field of pDefaultNote has been written.
            iStatus = false;
            // The error is reported through a new ErrorMessage carrying the exception's detail and
            // message, so the client receives it in the response rather than as a fault.
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;

        }
        // True unless the handler ran. Any exception other than MxException leaves the method
        // before reaching this line.
        return iStatus;
    }
}
