/*
 * Exposes SOAP web methods on the partial ValrariaWebServiceData class, each wrapping one call
 * into the Valraria.Data layer. Every method follows the same path: get the AddressBookMaster from
 * GetAddressBookMaster, have it create an access object for the caller's login string, turn off
 * PopulateFieldLabels, make a single call and, where there is a result, hand it back through a ref
 * parameter. The bool return reports the outcome: true with errMsg left null, or false with errMsg
 * filled from a caught MxException. Only MxException is caught, so any other exception leaves the
 * method unhandled. Two methods rebuild the data layer's Resource and DefaultNote objects member
 * by member into the service's own types before returning them.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.UI;
using Valraria.Data;

/// <summary>
/// All Valraria WebServices function calls must exist in some object
/// contained within this class.
/// All functions are labeled with the [WebMethod] attribute.
///
/// To call this class from a web program do the following:
/// Insert a web reference to this web service and then include a
/// statement like this:
///
/// ZMaxVWService.ValrariaWebServiceData mx = new ZMaxVWService.ValrariaWebServiceData();
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Returns, as a string, what UserAccess.GetQ4StartDate gives for fiscalYear. The year is
    /// passed on with no range check. ReturnValue is ref and is assigned only when the call
    /// succeeds, so a failed call leaves it holding whatever the caller sent in.
    /// </summary>
    [WebMethod]
    public bool UserAccessGetQ4StartDate(
        string sLoginString,
        int fiscalYear,
        ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        // Starts as success, and only the MxException handler sets it to false. Any run that
        // completes the try therefore reports true.
        bool vBoolToReturn = true;
        // errMsg is an out parameter and must be assigned before the method returns. Clearing it
        // here means a successful call sends back a null error.
        errMsg = null;
        try
        {
            // A new access object is created from the master on every call, keyed by the login
            // string. The method keeps no access object between requests.
            AddressBookMaster vAbMaster = GetAddressBookMaster();
            UserAccess vUserAccess = vAbMaster.CreateUserAccess(sLoginString);
            // PopulateFieldLabels is turned off before the operation is called, as in every method
            // in this class.
            vUserAccess.PopulateFieldLabels = false;
            ReturnValue = vUserAccess.GetQ4StartDate(fiscalYear);
        }
        catch (MxException mxException)
        {
            // MxException carries a short message and a detail. Both are copied into a new
            // ErrorMessage, which is all the failure information the caller receives.
            vBoolToReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }

        return vBoolToReturn;
    }

    /// <summary>
    /// Deletes the key field list named by sKeyFieldListKey and returns no data. The bool result
    /// alone tells the caller whether the delete finished without an MxException. The key is passed
    /// on unchecked, so an empty or null key reaches DeleteKeyFieldList as it is.
    /// </summary>
    [WebMethod]
    public bool UdfAccessDeleteKeyFieldList(
        string sLoginString,
        string sKeyFieldListKey,
        out ErrorMessage errMsg)
    {
        bool vBoolToReturn = true;
        errMsg = null;
        try
        {
            AddressBookMaster vAbMaster = GetAddressBookMaster();
            UdfAccess vUdfAccess = vAbMaster.CreateUdfAccess(sLoginString);
            vUdfAccess.PopulateFieldLabels = false;
            vUdfAccess.DeleteKeyFieldList(sKeyFieldListKey);
        }
        catch (MxException mxException)
        {
            vBoolToReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }

        return vBoolToReturn;
    }

    /// <summary>
    /// Fetches the resource for resKey and returns it as the service's own Resource type. Copying
    /// starts only after GetResource returns, so an MxException from the lookup leaves ReturnValue
    /// as the caller sent it. A null result would fail at the first read of tempReturn.Name with a
    /// NullReferenceException, which the handler does not catch.
    /// </summary>
    [WebMethod]
    public bool ResourceAccessGetResource(
        string sLoginString,
        string resKey,
        ref Resource ReturnValue,
        out ErrorMessage errMsg)
    {
        bool vBoolToReturn = true;
        errMsg = null;
        try
        {
            AddressBookMaster vAbMaster = GetAddressBookMaster();
            ResourceAccess vResourceAccess = vAbMaster.CreateResourceAccess(sLoginString);
            vResourceAccess.PopulateFieldLabels = false;
            Valraria.Data.Resource tempReturn = vResourceAccess.GetResource(
                resKey);
            // This is the service's own Resource type, separate from Valraria.Data.Resource. Only
            // the fields assigned below cross the wire. A field added to either type has to be
            // copied here by hand, or the caller silently gets its default.
            ReturnValue = new Resource();
            // Name is written one member at a time, so the new Resource must already hold a Name
            // object. The block copies the text-style members (user or group key flags and
            // character limits), then Value, then the ten members that end every field block in
            // this class, Key through Tag.
            ReturnValue.Name.MustBeUserOrGroupKey = tempReturn.Name.MustBeUserOrGroupKey;
            ReturnValue.Name.MustBeUserKey = tempReturn.Name.MustBeUserKey;
            ReturnValue.Name.MaximumCharacters = tempReturn.Name.MaximumCharacters;
            ReturnValue.Name.MinimumCharacters = tempReturn.Name.MinimumCharacters;
            ReturnValue.Name.Value = tempReturn.Name.Value;
            ReturnValue.Name.Key = tempReturn.Name.Key;
            ReturnValue.Name.OptionListDefined = tempReturn.Name.OptionListDefined;
            ReturnValue.Name.OptionListExclusive = tempReturn.Name.OptionListExclusive;
            ReturnValue.Name.Mandatory = tempReturn.Name.Mandatory;
            ReturnValue.Name.OptionListId = tempReturn.Name.OptionListId;
            ReturnValue.Name.ResourceId = tempReturn.Name.ResourceId;
            ReturnValue.Name.Modifiable = tempReturn.Name.Modifiable;
            ReturnValue.Name.FieldLabel = tempReturn.Name.FieldLabel;
            ReturnValue.Name.FieldName = tempReturn.Name.FieldName;
            ReturnValue.Name.Tag = tempReturn.Name.Tag;
            // Type, OwnerAddressBook and Key are each assigned whole in a single step, unlike
            // Name.
            ReturnValue.Type = tempReturn.Type;
            ReturnValue.OwnerAddressBook = tempReturn.OwnerAddressBook;
            ReturnValue.Key = tempReturn.Key;
        }
        catch (MxException mxException)
        {
            vBoolToReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }

        return vBoolToReturn;
    }

    /// <summary>
    /// Reads the default opportunity note for sUserKey and rebuilds it as the service's
    /// DefaultNote, one field block at a time. Every block ends with the same ten members: Key,
    /// OptionListDefined, OptionListExclusive, Mandatory, OptionListId, ResourceId, Modifiable,
    /// FieldLabel, FieldName and Tag. Each block begins with members that depend on the kind of
    /// field.
    /// </summary>
    [WebMethod]
    public bool NoteAccessReadDefaultOpportunityNoteText(
        string sLoginString,
        string sUserKey,
        ref DefaultNote ReturnValue,
        out ErrorMessage errMsg)
    {
        bool vBoolToReturn = true;
        errMsg = null;
        try
        {
            AddressBookMaster vAbMaster = GetAddressBookMaster();
            NoteAccess vNoteAccess = vAbMaster.CreateNoteAccess(sLoginString);
            vNoteAccess.PopulateFieldLabels = false;
            Valraria.Data.DefaultNote tempReturn = vNoteAccess.ReadDefaultOpportunityNoteText(
                sUserKey);
            // This is the service's own DefaultNote, built field by field from
            // Valraria.Data.DefaultNote. Each nested field object (RecordId, Owner, ReadAccess,
            // Type and the rest) must already exist after construction, or the first assignment
            // into it throws outside the MxException handler.
            ReturnValue = new DefaultNote();
            // RecordId carries MinimumValue and MaximumValue bounds instead of character limits.
            ReturnValue.RecordId.Value = tempReturn.RecordId.Value;
            ReturnValue.RecordId.MaximumValue = tempReturn.RecordId.MaximumValue;
            ReturnValue.RecordId.MinimumValue = tempReturn.RecordId.MinimumValue;
            ReturnValue.RecordId.Key = tempReturn.RecordId.Key;
            ReturnValue.RecordId.OptionListDefined = tempReturn.RecordId.OptionListDefined;
            ReturnValue.RecordId.OptionListExclusive = tempReturn.RecordId.OptionListExclusive;
            ReturnValue.RecordId.Mandatory = tempReturn.RecordId.Mandatory;
            ReturnValue.RecordId.OptionListId = tempReturn.RecordId.OptionListId;
            ReturnValue.RecordId.ResourceId = tempReturn.RecordId.ResourceId;
            ReturnValue.RecordId.Modifiable = tempReturn.RecordId.Modifiable;
            ReturnValue.RecordId.FieldLabel = tempReturn.RecordId.FieldLabel;
            ReturnValue.RecordId.FieldName = tempReturn.RecordId.FieldName;
            ReturnValue.RecordId.Tag = tempReturn.RecordId.Tag;
            // Owner, ReadAccess, TypeName, Creator, Category, Text and RichText all use the
            // text-style members: MustBeUserOrGroupKey, MustBeUserKey, MaximumCharacters and
            // MinimumCharacters, then Value.
            ReturnValue.Owner.MustBeUserOrGroupKey = tempReturn.Owner.MustBeUserOrGroupKey;
            ReturnValue.Owner.MustBeUserKey = tempReturn.Owner.MustBeUserKey;
            ReturnValue.Owner.MaximumCharacters = tempReturn.Owner.MaximumCharacters;
            ReturnValue.Owner.MinimumCharacters = tempReturn.Owner.MinimumCharacters;
            ReturnValue.Owner.Value = tempReturn.Owner.Value;
            ReturnValue.Owner.Key = tempReturn.Owner.Key;
            ReturnValue.Owner.OptionListDefined = tempReturn.Owner.OptionListDefined;
            ReturnValue.Owner.OptionListExclusive = tempReturn.Owner.OptionListExclusive;
            ReturnValue.Owner.Mandatory = tempReturn.Owner.Mandatory;
            ReturnValue.Owner.OptionListId = tempReturn.Owner.OptionListId;
            ReturnValue.Owner.ResourceId = tempReturn.Owner.ResourceId;
            ReturnValue.Owner.Modifiable = tempReturn.Owner.Modifiable;
            ReturnValue.Owner.FieldLabel = tempReturn.Owner.FieldLabel;
            ReturnValue.Owner.FieldName = tempReturn.Owner.FieldName;
            ReturnValue.Owner.Tag = tempReturn.Owner.Tag;
            ReturnValue.ReadAccess.MustBeUserOrGroupKey = tempReturn.ReadAccess.MustBeUserOrGroupKey;
            ReturnValue.ReadAccess.MustBeUserKey = tempReturn.ReadAccess.MustBeUserKey;
            ReturnValue.ReadAccess.MaximumCharacters = tempReturn.ReadAccess.MaximumCharacters;
            ReturnValue.ReadAccess.MinimumCharacters = tempReturn.ReadAccess.MinimumCharacters;
            ReturnValue.ReadAccess.Value = tempReturn.ReadAccess.Value;
            ReturnValue.ReadAccess.Key = tempReturn.ReadAccess.Key;
            ReturnValue.ReadAccess.OptionListDefined = tempReturn.ReadAccess.OptionListDefined;
            ReturnValue.ReadAccess.OptionListExclusive = tempReturn.ReadAccess.OptionListExclusive;
            ReturnValue.ReadAccess.Mandatory = tempReturn.ReadAccess.Mandatory;
            ReturnValue.ReadAccess.OptionListId = tempReturn.ReadAccess.OptionListId;
            ReturnValue.ReadAccess.ResourceId = tempReturn.ReadAccess.ResourceId;
            ReturnValue.ReadAccess.Modifiable = tempReturn.ReadAccess.Modifiable;
            ReturnValue.ReadAccess.FieldLabel = tempReturn.ReadAccess.FieldLabel;
            ReturnValue.ReadAccess.FieldName = tempReturn.ReadAccess.FieldName;
            ReturnValue.ReadAccess.Tag = tempReturn.ReadAccess.Tag;
            // Type uses the same value-and-bounds members as RecordId.
            ReturnValue.Type.Value = tempReturn.Type.Value;
            ReturnValue.Type.MaximumValue = tempReturn.Type.MaximumValue;
            ReturnValue.Type.MinimumValue = tempReturn.Type.MinimumValue;
            ReturnValue.Type.Key = tempReturn.Type.Key;
            ReturnValue.Type.OptionListDefined = tempReturn.Type.OptionListDefined;
            ReturnValue.Type.OptionListExclusive = tempReturn.Type.OptionListExclusive;
            ReturnValue.Type.Mandatory = tempReturn.Type.Mandatory;
            ReturnValue.Type.OptionListId = tempReturn.Type.OptionListId;
            ReturnValue.Type.ResourceId = tempReturn.Type.ResourceId;
            ReturnValue.Type.Modifiable = tempReturn.Type.Modifiable;
            ReturnValue.Type.FieldLabel = tempReturn.Type.FieldLabel;
            ReturnValue.Type.FieldName = tempReturn.Type.FieldName;
            ReturnValue.Type.Tag = tempReturn.Type.Tag;
            ReturnValue.TypeName.MustBeUserOrGroupKey = tempReturn.TypeName.MustBeUserOrGroupKey;
            ReturnValue.TypeName.MustBeUserKey = tempReturn.TypeName.MustBeUserKey;
            ReturnValue.TypeName.MaximumCharacters = tempReturn.TypeName.MaximumCharacters;
            ReturnValue.TypeName.MinimumCharacters = tempReturn.TypeName.MinimumCharacters;
            ReturnValue.TypeName.Value = tempReturn.TypeName.Value;
            ReturnValue.TypeName.Key = tempReturn.TypeName.Key;
            ReturnValue.TypeName.OptionListDefined = tempReturn.TypeName.OptionListDefined;
            ReturnValue.TypeName.OptionListExclusive = tempReturn.TypeName.OptionListExclusive;
            ReturnValue.TypeName.Mandatory = tempReturn.TypeName.Mandatory;
            ReturnValue.TypeName.OptionListId = tempReturn.TypeName.OptionListId;
            ReturnValue.TypeName.ResourceId = tempReturn.TypeName.ResourceId;
            ReturnValue.TypeName.Modifiable = tempReturn.TypeName.Modifiable;
            ReturnValue.TypeName.FieldLabel = tempReturn.TypeName.FieldLabel;
            ReturnValue.TypeName.FieldName = tempReturn.TypeName.FieldName;
            ReturnValue.TypeName.Tag = tempReturn.TypeName.Tag;
            // DateTime copies NullPossible and its time, date and combined values before the
            // shared members.
            ReturnValue.DateTime.NullPossible = tempReturn.DateTime.NullPossible;
            ReturnValue.DateTime.TimeValue = tempReturn.DateTime.TimeValue;
            ReturnValue.DateTime.DateValue = tempReturn.DateTime.DateValue;
            ReturnValue.DateTime.Value = tempReturn.DateTime.Value;
            // The three pattern strings are read from static members of Valraria.Data.MxDateTime,
            // not from tempReturn. Every returned note therefore carries the same patterns,
            // whatever the source note holds.
            ReturnValue.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            ReturnValue.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            ReturnValue.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.DateTime.Key = tempReturn.DateTime.Key;
            ReturnValue.DateTime.OptionListDefined = tempReturn.DateTime.OptionListDefined;
            ReturnValue.DateTime.OptionListExclusive = tempReturn.DateTime.OptionListExclusive;
            ReturnValue.DateTime.Mandatory = tempReturn.DateTime.Mandatory;
            ReturnValue.DateTime.OptionListId = tempReturn.DateTime.OptionListId;
            ReturnValue.DateTime.ResourceId = tempReturn.DateTime.ResourceId;
            ReturnValue.DateTime.Modifiable = tempReturn.DateTime.Modifiable;
            ReturnValue.DateTime.FieldLabel = tempReturn.DateTime.FieldLabel;
            ReturnValue.DateTime.FieldName = tempReturn.DateTime.FieldName;
            ReturnValue.DateTime.Tag = tempReturn.DateTime.Tag;
            // Creator is copied with the same text-style member set as Owner.
            ReturnValue.Creator.MustBeUserOrGroupKey = tempReturn.Creator.MustBeUserOrGroupKey;
            ReturnValue.Creator.MustBeUserKey = tempReturn.Creator.MustBeUserKey;
            ReturnValue.Creator.MaximumCharacters = tempReturn.Creator.MaximumCharacters;
            ReturnValue.Creator.MinimumCharacters = tempReturn.Creator.MinimumCharacters;
            ReturnValue.Creator.Value = tempReturn.Creator.Value;
            ReturnValue.Creator.Key = tempReturn.Creator.Key;
            ReturnValue.Creator.OptionListDefined = tempReturn.Creator.OptionListDefined;
            ReturnValue.Creator.OptionListExclusive = tempReturn.Creator.OptionListExclusive;
            ReturnValue.Creator.Mandatory = tempReturn.Creator.Mandatory;
            ReturnValue.Creator.OptionListId = tempReturn.Creator.OptionListId;
            ReturnValue.Creator.ResourceId = tempReturn.Creator.ResourceId;
            ReturnValue.Creator.Modifiable = tempReturn.Creator.Modifiable;
            ReturnValue.Creator.FieldLabel = tempReturn.Creator.FieldLabel;
            ReturnValue.Creator.FieldName = tempReturn.Creator.FieldName;
            ReturnValue.Creator.Tag = tempReturn.Creator.Tag;
            ReturnValue.Category.MustBeUserOrGroupKey = tempReturn.Category.MustBeUserOrGroupKey;
            ReturnValue.Category.MustBeUserKey = tempReturn.Category.MustBeUserKey;
            ReturnValue.Category.MaximumCharacters = tempReturn.Category.MaximumCharacters;
            ReturnValue.Category.MinimumCharacters = tempReturn.Category.MinimumCharacters;
            ReturnValue.Category.Value = tempReturn.Category.Value;
            ReturnValue.Category.Key = tempReturn.Category.Key;
            ReturnValue.Category.OptionListDefined = tempReturn.Category.OptionListDefined;
            ReturnValue.Category.OptionListExclusive = tempReturn.Category.OptionListExclusive;
            ReturnValue.Category.Mandatory = tempReturn.Category.Mandatory;
            ReturnValue.Category.OptionListId = tempReturn.Category.OptionListId;
            ReturnValue.Category.ResourceId = tempReturn.Category.ResourceId;
            ReturnValue.Category.Modifiable = tempReturn.Category.Modifiable;
            ReturnValue.Category.FieldLabel = tempReturn.Category.FieldLabel;
            ReturnValue.Category.FieldName = tempReturn.Category.FieldName;
            ReturnValue.Category.Tag = tempReturn.Category.Tag;
            // Text and RichText are copied as separate blocks, so a change to one member list has
            // to be made in both places.
            ReturnValue.Text.MustBeUserOrGroupKey = tempReturn.Text.MustBeUserOrGroupKey;
            ReturnValue.Text.MustBeUserKey = tempReturn.Text.MustBeUserKey;
            ReturnValue.Text.MaximumCharacters = tempReturn.Text.MaximumCharacters;
            ReturnValue.Text.MinimumCharacters = tempReturn.Text.MinimumCharacters;
            ReturnValue.Text.Value = tempReturn.Text.Value;
            ReturnValue.Text.Key = tempReturn.Text.Key;
            ReturnValue.Text.OptionListDefined = tempReturn.Text.OptionListDefined;
            ReturnValue.Text.OptionListExclusive = tempReturn.Text.OptionListExclusive;
            ReturnValue.Text.Mandatory = tempReturn.Text.Mandatory;
            ReturnValue.Text.OptionListId = tempReturn.Text.OptionListId;
            ReturnValue.Text.ResourceId = tempReturn.Text.ResourceId;
            ReturnValue.Text.Modifiable = tempReturn.Text.Modifiable;
            ReturnValue.Text.FieldLabel = tempReturn.Text.FieldLabel;
            ReturnValue.Text.FieldName = tempReturn.Text.FieldName;
            ReturnValue.Text.Tag = tempReturn.Text.Tag;
            ReturnValue.RichText.MustBeUserOrGroupKey = tempReturn.RichText.MustBeUserOrGroupKey;
            ReturnValue.RichText.MustBeUserKey = tempReturn.RichText.MustBeUserKey;
            ReturnValue.RichText.MaximumCharacters = tempReturn.RichText.MaximumCharacters;
            ReturnValue.RichText.MinimumCharacters = tempReturn.RichText.MinimumCharacters;
            ReturnValue.RichText.Value = tempReturn.RichText.Value;
            ReturnValue.RichText.Key = tempReturn.RichText.Key;
            ReturnValue.RichText.OptionListDefined = tempReturn.RichText.OptionListDefined;
            ReturnValue.RichText.OptionListExclusive = tempReturn.RichText.OptionListExclusive;
            ReturnValue.RichText.Mandatory = tempReturn.RichText.Mandatory;
            ReturnValue.RichText.OptionListId = tempReturn.RichText.OptionListId;
            ReturnValue.RichText.ResourceId = tempReturn.RichText.ResourceId;
            ReturnValue.RichText.Modifiable = tempReturn.RichText.Modifiable;
            ReturnValue.RichText.FieldLabel = tempReturn.RichText.FieldLabel;
            ReturnValue.RichText.FieldName = tempReturn.RichText.FieldName;
            ReturnValue.RichText.Tag = tempReturn.RichText.Tag;
            // Important has only Value ahead of the shared members, with no bounds or length
            // limits.
            ReturnValue.Important.Value = tempReturn.Important.Value;
            ReturnValue.Important.Key = tempReturn.Important.Key;
            ReturnValue.Important.OptionListDefined = tempReturn.Important.OptionListDefined;
            ReturnValue.Important.OptionListExclusive = tempReturn.Important.OptionListExclusive;
            ReturnValue.Important.Mandatory = tempReturn.Important.Mandatory;
            ReturnValue.Important.OptionListId = tempReturn.Important.OptionListId;
            ReturnValue.Important.ResourceId = tempReturn.Important.ResourceId;
            ReturnValue.Important.Modifiable = tempReturn.Important.Modifiable;
            ReturnValue.Important.FieldLabel = tempReturn.Important.FieldLabel;
            ReturnValue.Important.FieldName = tempReturn.Important.FieldName;
            ReturnValue.Important.Tag = tempReturn.Important.Tag;
            // bTextOnly, OwnerAddressBook and Key sit directly on the note and are each assigned
            // whole.
            ReturnValue.bTextOnly = tempReturn.bTextOnly;
            ReturnValue.OwnerAddressBook = tempReturn.OwnerAddressBook;
            ReturnValue.Key = tempReturn.Key;
        }
        catch (MxException mxException)
        {
            // If the read throws an MxException, ReturnValue keeps the caller's value, because the
            // new DefaultNote is created only after the read returns.
            vBoolToReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }

        return vBoolToReturn;
    }

    /// <summary>
    /// Returns GetNextQuarterEndDate as a string. No date or year argument is taken, so the login
    /// string is the only input the caller sends.
    /// </summary>
    [WebMethod]
    public bool ColumnSetupAccessGetNextQuarterEndDate(
        string sLoginString,
        ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        bool vBoolToReturn = true;
        errMsg = null;
        try
        {
            AddressBookMaster vAbMaster = GetAddressBookMaster();
            ColumnSetupAccess vColumnSetupAccess = vAbMaster.CreateColumnSetupAccess(sLoginString);
            vColumnSetupAccess.PopulateFieldLabels = false;
            // The value is assigned straight to ReturnValue. On an MxException the caller's
            // original string comes back, so the bool result has to be checked before the date is
            // used.
            ReturnValue = vColumnSetupAccess.GetNextQuarterEndDate();
        }
        catch (MxException mxException)
        {
            vBoolToReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }

        return vBoolToReturn;
    }

    /// <summary>
    /// Returns the month name from GetMonthName together with the month value it sets. The caller
    /// sends month as ref, but the data-layer call takes it as out, which in C# makes GetMonthName
    /// assign it before use. The value the caller sends in is therefore copied to a local and then
    /// replaced.
    /// </summary>
    [WebMethod]
    public bool UdfAccessGetMonthName(
        string sLoginString,
        ref FiscalYearStartMonth month,
        ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        bool vBoolToReturn = true;
        errMsg = null;
        try
        {
            AddressBookMaster vAbMaster = GetAddressBookMaster();
            UdfAccess vUdfAccess = vAbMaster.CreateUdfAccess(sLoginString);
            vUdfAccess.PopulateFieldLabels = false;
            // The out call writes into this local, not directly into month.
            Valraria.Data.FiscalYearStartMonth tempref_month = month;
            ReturnValue = vUdfAccess.GetMonthName(
                out tempref_month);
            // Copying the local back is what lets the chosen month reach the caller. If
            // GetMonthName throws an MxException, this line is skipped and month keeps the
            // caller's original value.
            month = tempref_month;
        }
        catch (MxException mxException)
        {
            // Failure reporting matches the other methods. Both ref values, month and ReturnValue,
            // are left as sent when the call throws an MxException.
            vBoolToReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }

        return vBoolToReturn;
    }

    /// <summary>
    /// Returns the current fiscal year as an int through ReturnValue. On failure ReturnValue keeps
    /// the caller's value, so callers must check the bool result rather than rely on the number.
    /// </summary>
    [WebMethod]
    public bool EntityRightsAccessGetCurrentFiscalYear(
        string sLoginString,
        ref int ReturnValue,
        out ErrorMessage errMsg)
    {
        bool vBoolToReturn = true;
        errMsg = null;
        try
        {
            AddressBookMaster vAbMaster = GetAddressBookMaster();
            EntityRightsAccess vEntityRightsAccess = vAbMaster.CreateEntityRightsAccess(sLoginString);
            vEntityRightsAccess.PopulateFieldLabels = false;
            // The year comes back unchanged from GetCurrentFiscalYear, with no range check or
            // conversion here.
            ReturnValue = vEntityRightsAccess.GetCurrentFiscalYear();
        }
        catch (MxException mxException)
        {
            vBoolToReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }

        return vBoolToReturn;
    }
}
