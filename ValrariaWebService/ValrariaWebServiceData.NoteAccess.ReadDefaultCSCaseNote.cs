/*
 * Two SOAP web methods on the partial service class pass data-layer reads through to callers. Each
 * one gets an AddressBookMaster, creates an access object from the caller's login string, turns
 * off field-label population, makes one read call and reports success through the bool return. On
 * failure, error text comes back in the out ErrorMessage. The first method returns a string
 * unchanged. The second copies a note record member by member into a DefaultNote, taking each
 * field's value together with its metadata (limits, option list settings, mandatory and modifiable
 * flags, names, tags).
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    /// <summary>
    /// Reads the last quarter end date as a string. Because ReturnValue is ref rather than out, an
    /// MxException thrown before it is assigned leaves the caller's incoming value in place, and
    /// that value goes back with a false result.
    /// </summary>
    [WebMethod]
    public bool ColumnSetupAccessGetLastQuarterEndDate( string sLoginString, ref string ReturnValue,
            out ErrorMessage errMsg )
    {
        // Starts as success, and only the catch block turns it to false. Callers should check this
        // flag before trusting ReturnValue.
        bool bSuccess = true;
        // An out parameter must be assigned on every path before returning. Null here is what
        // tells the caller no error occurred.
        errMsg = null;
        try
        {
            AddressBookMaster oAbm = GetAddressBookMaster( );
            // The caller's login string is passed to the factory that builds the access object, so
            // each call gets its own access object tied to that string.
            ColumnSetupAccess oColumnsettingaccess = oAbm.CreateColumnSetupAccess( sLoginString );
            // The flag is set before the read call so that the read runs with label population
            // off.
            oColumnsettingaccess.PopulateFieldLabels = false;
            ReturnValue = oColumnsettingaccess.GetLastQuarterEndDate( );
        }
        catch( MxException mxEx )
        {
            bSuccess = false;
            errMsg = new ErrorMessage( );
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        // True means ReturnValue was set by the read. False means errMsg holds the detail and
        // message from the exception.
        return bSuccess;
    }

    /// <summary>
    /// Reads the default note for the given user key and returns a DefaultNote that mirrors the
    /// data-layer Note. The copy covers each field's value plus its metadata, so a client can
    /// enforce the same limits and option lists.
    /// </summary>
    [WebMethod]
    public bool NoteAccessReadDefaultCSCaseNote( string sLoginString, string sUserKey,
            ref DefaultNote ReturnValue, out ErrorMessage errMsg )
    {
        bool bSuccess = true;
        // Same contract as the first method: errMsg stays null unless an MxException is caught.
        errMsg = null;
        try
        {
            AddressBookMaster oAbm = GetAddressBookMaster( );
            NoteAccess oNoteaccess = oAbm.CreateNoteAccess( sLoginString );
            // Field labels are turned off, but FieldLabel is still copied for each field below.
            // Whatever the read leaves in those members is passed through as is.
            oNoteaccess.PopulateFieldLabels = false;
            // If this returns null, or any of its field objects is null, the first dereference
            // below throws NullReferenceException. That is not an MxException, so it escapes the
            // catch.
            Valraria.Data.Note Results = oNoteaccess.ReadDefaultCSCaseNote( sUserKey );
            // The assignments below write straight into ReturnValue.RecordId and the other
            // sub-objects. They therefore depend on the DefaultNote constructor creating those
            // sub-objects. ReturnValue is only replaced once the read has succeeded.
            ReturnValue = new DefaultNote();
            // RecordId is a value-with-range field: Value, MaximumValue and MinimumValue come
            // first, then the metadata block that every field group ends with (Key through Tag).
            // Adding a member to that block means adding it to every group here.
            ReturnValue.RecordId.Value = Results.RecordId.Value;
            ReturnValue.RecordId.MaximumValue = Results.RecordId.MaximumValue;
            ReturnValue.RecordId.MinimumValue = Results.RecordId.MinimumValue;
            ReturnValue.RecordId.Key = Results.RecordId.Key;
            ReturnValue.RecordId.OptionListDefined = Results.RecordId.OptionListDefined;
            ReturnValue.RecordId.OptionListExclusive = Results.RecordId.OptionListExclusive;
            ReturnValue.RecordId.Mandatory = Results.RecordId.Mandatory;
            ReturnValue.RecordId.OptionListId = Results.RecordId.OptionListId;
            ReturnValue.RecordId.ResourceId = Results.RecordId.ResourceId;
            ReturnValue.RecordId.Modifiable = Results.RecordId.Modifiable;
            ReturnValue.RecordId.FieldLabel = Results.RecordId.FieldLabel;
            ReturnValue.RecordId.FieldName = Results.RecordId.FieldName;
            ReturnValue.RecordId.Tag = Results.RecordId.Tag;
            // Owner and the other text-like fields (ReadAccess, TypeName, Creator, Category, Text,
            // RichText) share one shape. They carry the user/group key constraints, the character
            // limits and Value, then the common metadata block.
            ReturnValue.Owner.MustBeUserOrGroupKey = Results.Owner.MustBeUserOrGroupKey;
            ReturnValue.Owner.MustBeUserKey = Results.Owner.MustBeUserKey;
            ReturnValue.Owner.MaximumCharacters = Results.Owner.MaximumCharacters;
            ReturnValue.Owner.MinimumCharacters = Results.Owner.MinimumCharacters;
            ReturnValue.Owner.Value = Results.Owner.Value;
            ReturnValue.Owner.Key = Results.Owner.Key;
            ReturnValue.Owner.OptionListDefined = Results.Owner.OptionListDefined;
            ReturnValue.Owner.OptionListExclusive = Results.Owner.OptionListExclusive;
            ReturnValue.Owner.Mandatory = Results.Owner.Mandatory;
            ReturnValue.Owner.OptionListId = Results.Owner.OptionListId;
            ReturnValue.Owner.ResourceId = Results.Owner.ResourceId;
            ReturnValue.Owner.Modifiable = Results.Owner.Modifiable;
            ReturnValue.Owner.FieldLabel = Results.Owner.FieldLabel;
            ReturnValue.Owner.FieldName = Results.Owner.FieldName;
            ReturnValue.Owner.Tag = Results.Owner.Tag;
            // ReadAccess uses the same text-like shape as Owner, so its members are copied in the
            // same order.
            ReturnValue.ReadAccess.MustBeUserOrGroupKey = Results.ReadAccess.MustBeUserOrGroupKey;
            ReturnValue.ReadAccess.MustBeUserKey = Results.ReadAccess.MustBeUserKey;
            ReturnValue.ReadAccess.MaximumCharacters = Results.ReadAccess.MaximumCharacters;
            ReturnValue.ReadAccess.MinimumCharacters = Results.ReadAccess.MinimumCharacters;
            ReturnValue.ReadAccess.Value = Results.ReadAccess.Value;
            ReturnValue.ReadAccess.Key = Results.ReadAccess.Key;
            ReturnValue.ReadAccess.OptionListDefined = Results.ReadAccess.OptionListDefined;
            ReturnValue.ReadAccess.OptionListExclusive = Results.ReadAccess.OptionListExclusive;
            ReturnValue.ReadAccess.Mandatory = Results.ReadAccess.Mandatory;
            ReturnValue.ReadAccess.OptionListId = Results.ReadAccess.OptionListId;
            ReturnValue.ReadAccess.ResourceId = Results.ReadAccess.ResourceId;
            ReturnValue.ReadAccess.Modifiable = Results.ReadAccess.Modifiable;
            ReturnValue.ReadAccess.FieldLabel = Results.ReadAccess.FieldLabel;
            ReturnValue.ReadAccess.FieldName = Results.ReadAccess.FieldName;
            ReturnValue.ReadAccess.Tag = Results.ReadAccess.Tag;
            // Type has the same shape as RecordId, with Value plus MaximumValue and MinimumValue.
            ReturnValue.Type.Value = Results.Type.Value;
            ReturnValue.Type.MaximumValue = Results.Type.MaximumValue;
            ReturnValue.Type.MinimumValue = Results.Type.MinimumValue;
            ReturnValue.Type.Key = Results.Type.Key;
            ReturnValue.Type.OptionListDefined = Results.Type.OptionListDefined;
            ReturnValue.Type.OptionListExclusive = Results.Type.OptionListExclusive;
            ReturnValue.Type.Mandatory = Results.Type.Mandatory;
            ReturnValue.Type.OptionListId = Results.Type.OptionListId;
            ReturnValue.Type.ResourceId = Results.Type.ResourceId;
            ReturnValue.Type.Modifiable = Results.Type.Modifiable;
            ReturnValue.Type.FieldLabel = Results.Type.FieldLabel;
            ReturnValue.Type.FieldName = Results.Type.FieldName;
            ReturnValue.Type.Tag = Results.Type.Tag;
            // TypeName is copied separately from Type, using the text-like shape with key
            // constraints and character limits.
            ReturnValue.TypeName.MustBeUserOrGroupKey = Results.TypeName.MustBeUserOrGroupKey;
            ReturnValue.TypeName.MustBeUserKey = Results.TypeName.MustBeUserKey;
            ReturnValue.TypeName.MaximumCharacters = Results.TypeName.MaximumCharacters;
            ReturnValue.TypeName.MinimumCharacters = Results.TypeName.MinimumCharacters;
            ReturnValue.TypeName.Value = Results.TypeName.Value;
            ReturnValue.TypeName.Key = Results.TypeName.Key;
            ReturnValue.TypeName.OptionListDefined = Results.TypeName.OptionListDefined;
            ReturnValue.TypeName.OptionListExclusive = Results.TypeName.OptionListExclusive;
            ReturnValue.TypeName.Mandatory = Results.TypeName.Mandatory;
            ReturnValue.TypeName.OptionListId = Results.TypeName.OptionListId;
            ReturnValue.TypeName.ResourceId = Results.TypeName.ResourceId;
            ReturnValue.TypeName.Modifiable = Results.TypeName.Modifiable;
            ReturnValue.TypeName.FieldLabel = Results.TypeName.FieldLabel;
            ReturnValue.TypeName.FieldName = Results.TypeName.FieldName;
            ReturnValue.TypeName.Tag = Results.TypeName.Tag;
            // DateTime has its own shape: NullPossible, separate time and date values, and the
            // combined Value.
            ReturnValue.DateTime.NullPossible = Results.DateTime.NullPossible;
            ReturnValue.DateTime.TimeValue = Results.DateTime.TimeValue;
            ReturnValue.DateTime.DateValue = Results.DateTime.DateValue;
            ReturnValue.DateTime.Value = Results.DateTime.Value;
            // The three pattern members are read from static members of MxDateTime, not from
            // Results. Every note returned therefore carries the same patterns, whatever record
            // was read.
            ReturnValue.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            ReturnValue.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            ReturnValue.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // After the patterns, DateTime gets the same metadata block as the other fields.
            ReturnValue.DateTime.Key = Results.DateTime.Key;
            ReturnValue.DateTime.OptionListDefined = Results.DateTime.OptionListDefined;
            ReturnValue.DateTime.OptionListExclusive = Results.DateTime.OptionListExclusive;
            ReturnValue.DateTime.Mandatory = Results.DateTime.Mandatory;
            ReturnValue.DateTime.OptionListId = Results.DateTime.OptionListId;
            ReturnValue.DateTime.ResourceId = Results.DateTime.ResourceId;
            ReturnValue.DateTime.Modifiable = Results.DateTime.Modifiable;
            ReturnValue.DateTime.FieldLabel = Results.DateTime.FieldLabel;
            ReturnValue.DateTime.FieldName = Results.DateTime.FieldName;
            ReturnValue.DateTime.Tag = Results.DateTime.Tag;
            // Creator uses the text-like shape, with key constraints first and then the common
            // metadata.
            ReturnValue.Creator.MustBeUserOrGroupKey = Results.Creator.MustBeUserOrGroupKey;
            ReturnValue.Creator.MustBeUserKey = Results.Creator.MustBeUserKey;
            ReturnValue.Creator.MaximumCharacters = Results.Creator.MaximumCharacters;
            ReturnValue.Creator.MinimumCharacters = Results.Creator.MinimumCharacters;
            ReturnValue.Creator.Value = Results.Creator.Value;
            ReturnValue.Creator.Key = Results.Creator.Key;
            ReturnValue.Creator.OptionListDefined = Results.Creator.OptionListDefined;
            ReturnValue.Creator.OptionListExclusive = Results.Creator.OptionListExclusive;
            ReturnValue.Creator.Mandatory = Results.Creator.Mandatory;
            ReturnValue.Creator.OptionListId = Results.Creator.OptionListId;
            ReturnValue.Creator.ResourceId = Results.Creator.ResourceId;
            ReturnValue.Creator.Modifiable = Results.Creator.Modifiable;
            ReturnValue.Creator.FieldLabel = Results.Creator.FieldLabel;
            ReturnValue.Creator.FieldName = Results.Creator.FieldName;
            ReturnValue.Creator.Tag = Results.Creator.Tag;
            // Category follows the same text-like copy as Creator.
            ReturnValue.Category.MustBeUserOrGroupKey = Results.Category.MustBeUserOrGroupKey;
            ReturnValue.Category.MustBeUserKey = Results.Category.MustBeUserKey;
            ReturnValue.Category.MaximumCharacters = Results.Category.MaximumCharacters;
            ReturnValue.Category.MinimumCharacters = Results.Category.MinimumCharacters;
            ReturnValue.Category.Value = Results.Category.Value;
            ReturnValue.Category.Key = Results.Category.Key;
            ReturnValue.Category.OptionListDefined = Results.Category.OptionListDefined;
            ReturnValue.Category.OptionListExclusive = Results.Category.OptionListExclusive;
            ReturnValue.Category.Mandatory = Results.Category.Mandatory;
            ReturnValue.Category.OptionListId = Results.Category.OptionListId;
            ReturnValue.Category.ResourceId = Results.Category.ResourceId;
            ReturnValue.Category.Modifiable = Results.Category.Modifiable;
            ReturnValue.Category.FieldLabel = Results.Category.FieldLabel;
            ReturnValue.Category.FieldName = Results.Category.FieldName;
            ReturnValue.Category.Tag = Results.Category.Tag;
            // Text holds the note body under the text-like shape. Its character limits are copied
            // so the client sees the same bounds.
            ReturnValue.Text.MustBeUserOrGroupKey = Results.Text.MustBeUserOrGroupKey;
            ReturnValue.Text.MustBeUserKey = Results.Text.MustBeUserKey;
            ReturnValue.Text.MaximumCharacters = Results.Text.MaximumCharacters;
            ReturnValue.Text.MinimumCharacters = Results.Text.MinimumCharacters;
            ReturnValue.Text.Value = Results.Text.Value;
            ReturnValue.Text.Key = Results.Text.Key;
            ReturnValue.Text.OptionListDefined = Results.Text.OptionListDefined;
            ReturnValue.Text.OptionListExclusive = Results.Text.OptionListExclusive;
            ReturnValue.Text.Mandatory = Results.Text.Mandatory;
            ReturnValue.Text.OptionListId = Results.Text.OptionListId;
            ReturnValue.Text.ResourceId = Results.Text.ResourceId;
            ReturnValue.Text.Modifiable = Results.Text.Modifiable;
            ReturnValue.Text.FieldLabel = Results.Text.FieldLabel;
            ReturnValue.Text.FieldName = Results.Text.FieldName;
            ReturnValue.Text.Tag = Results.Text.Tag;
            // RichText is copied with the same members as Text. Neither value is derived from the
            // other here.
            ReturnValue.RichText.MustBeUserOrGroupKey = Results.RichText.MustBeUserOrGroupKey;
            ReturnValue.RichText.MustBeUserKey = Results.RichText.MustBeUserKey;
            ReturnValue.RichText.MaximumCharacters = Results.RichText.MaximumCharacters;
            ReturnValue.RichText.MinimumCharacters = Results.RichText.MinimumCharacters;
            ReturnValue.RichText.Value = Results.RichText.Value;
            ReturnValue.RichText.Key = Results.RichText.Key;
            ReturnValue.RichText.OptionListDefined = Results.RichText.OptionListDefined;
            ReturnValue.RichText.OptionListExclusive = Results.RichText.OptionListExclusive;
            ReturnValue.RichText.Mandatory = Results.RichText.Mandatory;
            ReturnValue.RichText.OptionListId = Results.RichText.OptionListId;
            ReturnValue.RichText.ResourceId = Results.RichText.ResourceId;
            ReturnValue.RichText.Modifiable = Results.RichText.Modifiable;
            ReturnValue.RichText.FieldLabel = Results.RichText.FieldLabel;
            ReturnValue.RichText.FieldName = Results.RichText.FieldName;
            ReturnValue.RichText.Tag = Results.RichText.Tag;
            // Important carries only Value and the common metadata, with no range or character
            // limits to copy.
            ReturnValue.Important.Value = Results.Important.Value;
            ReturnValue.Important.Key = Results.Important.Key;
            ReturnValue.Important.OptionListDefined = Results.Important.OptionListDefined;
            ReturnValue.Important.OptionListExclusive = Results.Important.OptionListExclusive;
            ReturnValue.Important.Mandatory = Results.Important.Mandatory;
            ReturnValue.Important.OptionListId = Results.Important.OptionListId;
            ReturnValue.Important.ResourceId = Results.Important.ResourceId;
            ReturnValue.Important.Modifiable = Results.Important.Modifiable;
            ReturnValue.Important.FieldLabel = Results.Important.FieldLabel;
            ReturnValue.Important.FieldName = Results.Important.FieldName;
            ReturnValue.Important.Tag = Results.Important.Tag;
            // Record-level members follow the field groups and are assigned directly, not through
            // a field object.
            ReturnValue.bTextOnly = Results.bTextOnly;
			ReturnValue.OwnerAddressBook = Results.OwnerAddressBook;
			// The record's own Key is copied last, separate from the Key inside each field group.
			ReturnValue.Key = Results.Key;

        }
        catch( MxException mxEx )
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }

        // True only when the read and every member copy finished without an MxException.
        return bSuccess;
    }
}
