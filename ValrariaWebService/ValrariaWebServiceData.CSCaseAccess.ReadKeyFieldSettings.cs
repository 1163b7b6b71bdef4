/*
 * Each web method here runs one operation of a Valraria.Data access object for a SOAP caller. All
 * four follow the same path: get an AddressBookMaster from GetAddressBookMaster, ask it for an
 * access object tied to the caller's sLoginString, set PopulateFieldLabels to false, run the one
 * operation, and report how it went. Data comes back through a ref parameter, and the bool result
 * tells the caller whether to read it. An MxException becomes an ErrorMessage out parameter with a
 * false result. Only MxException is caught, so any other exception leaves the web method
 * unhandled. Every call builds its own access object, and nothing is kept between requests.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Passes the seven search arguments to CampaignAccess.GetSearchMetricValue unchanged, in the
    /// same order, and hands back its string through ReturnValue. Because ReturnValue is ref and
    /// not out, a failed call leaves the caller's value in place. Callers therefore have to check
    /// the bool result rather than the string.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessGetSearchMetricValue(string sLoginString, string metricID, string savedSearchToUse, string function, string primaryField, string groupBy, string sortBy, int sortOrder, ref string ReturnValue, out ErrorMessage errMsg) {
        // Starts as success and changes only in the catch block, so reaching the return with true
        // means the operation finished without an MxException.
        bool returnValue = true;

        // An out parameter must be assigned on every path before return; null here is what a
        // successful call reports as its error.
        errMsg = null;

        try {
            AddressBookMaster oAddressBook;
            CampaignAccess obj;
            // The address book master is the factory for every access object these methods use;
            // the login string goes to the Create call, not to the operation itself.
            oAddressBook = GetAddressBookMaster();
            obj = oAddressBook.CreateCampaignAccess(sLoginString);

            // Set on the access object before the operation runs, so the setting is in force for
            // that one call; every method here does the same.
            obj.PopulateFieldLabels = false;
            // The assignment happens only if GetSearchMetricValue returns, so an exception thrown
            // inside it skips this line entirely.
            ReturnValue = obj.GetSearchMetricValue(metricID, savedSearchToUse, function, primaryField, groupBy, sortBy, sortOrder);
        } 
        catch (MxException errValraria) {
            // Only ErrorDetail and ErrorMessage are copied into a fresh ErrorMessage, so the
            // caller gets two fields instead of the exception object. For example, if the library
            // throws while reading, the caller sees false with errMsg.Message set to the library's
            // message.
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = errValraria.ErrorDetail;
            errMsg.Message = errValraria.ErrorMessage;
        }

        // Either true with errMsg null, or false with errMsg filled in; no path returns false with
        // errMsg null.
        return returnValue;

    }

    /// <summary>
    /// Takes no input besides the login string and returns the string from
    /// CSCaseAccess.ReadKeyFieldSettings through ReturnValue, with the same error handling as the
    /// other methods.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessReadKeyFieldSettings(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool returnValue = true;

        errMsg = null;

        try {
            AddressBookMaster oAddressBook;
            CSCaseAccess obj;
            oAddressBook = GetAddressBookMaster();
            // Uses CreateCSCaseAccess rather than CreateCampaignAccess; the rest of the setup is
            // the same as in the campaign method.
            obj = oAddressBook.CreateCSCaseAccess(sLoginString);

            obj.PopulateFieldLabels = false;
            // If ReadKeyFieldSettings throws an MxException, ReturnValue keeps whatever the caller
            // passed in.
            ReturnValue = obj.ReadKeyFieldSettings();
        } 
        catch (MxException errValraria) {
            // Same translation as in the other methods: the bool flips to false and the
            // exception's two text fields go into a new ErrorMessage.
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = errValraria.ErrorDetail;
            errMsg.Message = errValraria.ErrorMessage;
        }

        return returnValue;

    }

    /// <summary>
    /// A write operation with no ref result. The bool return and errMsg are the only things the
    /// caller gets back, so true means SetCSCaseAssignedModifiable returned without an MxException.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessSetCSCaseAssignedModifiable(string sLoginString, bool bAssignedModifiable, out ErrorMessage errMsg) {
        bool returnValue = true;

        errMsg = null;

        try {
            AddressBookMaster oAddressBook;
            CSCaseAccess obj;
            oAddressBook = GetAddressBookMaster();
            // The flag is applied through an access object created for this login, so the change
            // goes through whatever that object does with the login.
            obj = oAddressBook.CreateCSCaseAccess(sLoginString);

            obj.PopulateFieldLabels = false;
            // The value of bAssignedModifiable is passed through without any check, so both true
            // and false reach the library.
            obj.SetCSCaseAssignedModifiable(bAssignedModifiable);
        } 
        catch (MxException errValraria) {
            // A failure here tells the caller the setting may not have been applied; nothing is
            // rolled back in this method.
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = errValraria.ErrorDetail;
            errMsg.Message = errValraria.ErrorMessage;
        }

        return returnValue;

    }

    /// <summary>
    /// Reads the default case note for sUserKey through NoteAccess, then rebuilds it field by field
    /// as the service's DefaultNote returned through ReturnValue.
    /// </summary>
    [WebMethod]
    public bool NoteAccessReadDefaultCSCaseNoteText(string sLoginString, string sUserKey, ref DefaultNote ReturnValue, out ErrorMessage errMsg) {
        bool returnValue = true;

        errMsg = null;

        try {
            AddressBookMaster oAddressBook;
            NoteAccess obj;
            oAddressBook = GetAddressBookMaster();
            // Creates a NoteAccess rather than a CSCaseAccess, even though the note being read is
            // the case note.
            obj = oAddressBook.CreateNoteAccess(sLoginString);

            obj.PopulateFieldLabels = false;
            // The fully qualified name picks the library's DefaultNote for the local variable,
            // keeping it apart from the DefaultNote type used for the ReturnValue parameter.
            Valraria.Data.DefaultNote __ReturnValue = obj.ReadDefaultCSCaseNoteText(sUserKey);
            // Whatever the caller passed in ReturnValue is thrown away here. The lines below write
            // straight into RecordId, Owner and the other members without creating them, so they
            // rely on a new DefaultNote already holding those objects.
            ReturnValue = new DefaultNote();
            // Each sub-field is copied property by property onto the service's own DefaultNote so
            // the web method returns its own type rather than the Valraria.Data one. A property
            // added to either side is not carried over until a line is added here.
            ReturnValue.RecordId.Value = __ReturnValue.RecordId.Value;
            // The sub-fields come in three shapes. RecordId and Type carry MaximumValue and
            // MinimumValue. Owner, ReadAccess, TypeName, Creator, Category, Text and RichText
            // carry MustBeUserOrGroupKey, MustBeUserKey and character limits. Important carries
            // neither. Every sub-field also copies Key, the option-list settings, Mandatory,
            // ResourceId, Modifiable, FieldLabel, FieldName and Tag.
            ReturnValue.RecordId.MaximumValue = __ReturnValue.RecordId.MaximumValue;
            ReturnValue.RecordId.MinimumValue = __ReturnValue.RecordId.MinimumValue;
            ReturnValue.RecordId.Key = __ReturnValue.RecordId.Key;
            ReturnValue.RecordId.OptionListDefined = __ReturnValue.RecordId.OptionListDefined;
            ReturnValue.RecordId.OptionListExclusive = __ReturnValue.RecordId.OptionListExclusive;
            ReturnValue.RecordId.Mandatory = __ReturnValue.RecordId.Mandatory;
            ReturnValue.RecordId.OptionListId = __ReturnValue.RecordId.OptionListId;
            ReturnValue.RecordId.ResourceId = __ReturnValue.RecordId.ResourceId;
            ReturnValue.RecordId.Modifiable = __ReturnValue.RecordId.Modifiable;
            ReturnValue.RecordId.FieldLabel = __ReturnValue.RecordId.FieldLabel;
            ReturnValue.RecordId.FieldName = __ReturnValue.RecordId.FieldName;
            ReturnValue.RecordId.Tag = __ReturnValue.RecordId.Tag;
            // Owner is the first of the sub-fields with character limits; ReadAccess, TypeName,
            // Creator, Category, Text and RichText below copy the same fifteen properties in the
            // same order.
            ReturnValue.Owner.MustBeUserOrGroupKey = __ReturnValue.Owner.MustBeUserOrGroupKey;
            ReturnValue.Owner.MustBeUserKey = __ReturnValue.Owner.MustBeUserKey;
            ReturnValue.Owner.MaximumCharacters = __ReturnValue.Owner.MaximumCharacters;
            ReturnValue.Owner.MinimumCharacters = __ReturnValue.Owner.MinimumCharacters;
            ReturnValue.Owner.Value = __ReturnValue.Owner.Value;
            ReturnValue.Owner.Key = __ReturnValue.Owner.Key;
            ReturnValue.Owner.OptionListDefined = __ReturnValue.Owner.OptionListDefined;
            ReturnValue.Owner.OptionListExclusive = __ReturnValue.Owner.OptionListExclusive;
            ReturnValue.Owner.Mandatory = __ReturnValue.Owner.Mandatory;
            ReturnValue.Owner.OptionListId = __ReturnValue.Owner.OptionListId;
            ReturnValue.Owner.ResourceId = __ReturnValue.Owner.ResourceId;
            ReturnValue.Owner.Modifiable = __ReturnValue.Owner.Modifiable;
            ReturnValue.Owner.FieldLabel = __ReturnValue.Owner.FieldLabel;
            ReturnValue.Owner.FieldName = __ReturnValue.Owner.FieldName;
            ReturnValue.Owner.Tag = __ReturnValue.Owner.Tag;
            ReturnValue.ReadAccess.MustBeUserOrGroupKey = __ReturnValue.ReadAccess.MustBeUserOrGroupKey;
            ReturnValue.ReadAccess.MustBeUserKey = __ReturnValue.ReadAccess.MustBeUserKey;
            ReturnValue.ReadAccess.MaximumCharacters = __ReturnValue.ReadAccess.MaximumCharacters;
            ReturnValue.ReadAccess.MinimumCharacters = __ReturnValue.ReadAccess.MinimumCharacters;
            ReturnValue.ReadAccess.Value = __ReturnValue.ReadAccess.Value;
            ReturnValue.ReadAccess.Key = __ReturnValue.ReadAccess.Key;
            ReturnValue.ReadAccess.OptionListDefined = __ReturnValue.ReadAccess.OptionListDefined;
            ReturnValue.ReadAccess.OptionListExclusive = __ReturnValue.ReadAccess.OptionListExclusive;
            ReturnValue.ReadAccess.Mandatory = __ReturnValue.ReadAccess.Mandatory;
            ReturnValue.ReadAccess.OptionListId = __ReturnValue.ReadAccess.OptionListId;
            ReturnValue.ReadAccess.ResourceId = __ReturnValue.ReadAccess.ResourceId;
            ReturnValue.ReadAccess.Modifiable = __ReturnValue.ReadAccess.Modifiable;
            ReturnValue.ReadAccess.FieldLabel = __ReturnValue.ReadAccess.FieldLabel;
            ReturnValue.ReadAccess.FieldName = __ReturnValue.ReadAccess.FieldName;
            ReturnValue.ReadAccess.Tag = __ReturnValue.ReadAccess.Tag;
            // Type copies the same thirteen properties as RecordId, including MaximumValue and
            // MinimumValue.
            ReturnValue.Type.Value = __ReturnValue.Type.Value;
            ReturnValue.Type.MaximumValue = __ReturnValue.Type.MaximumValue;
            ReturnValue.Type.MinimumValue = __ReturnValue.Type.MinimumValue;
            ReturnValue.Type.Key = __ReturnValue.Type.Key;
            ReturnValue.Type.OptionListDefined = __ReturnValue.Type.OptionListDefined;
            ReturnValue.Type.OptionListExclusive = __ReturnValue.Type.OptionListExclusive;
            ReturnValue.Type.Mandatory = __ReturnValue.Type.Mandatory;
            ReturnValue.Type.OptionListId = __ReturnValue.Type.OptionListId;
            ReturnValue.Type.ResourceId = __ReturnValue.Type.ResourceId;
            ReturnValue.Type.Modifiable = __ReturnValue.Type.Modifiable;
            ReturnValue.Type.FieldLabel = __ReturnValue.Type.FieldLabel;
            ReturnValue.Type.FieldName = __ReturnValue.Type.FieldName;
            ReturnValue.Type.Tag = __ReturnValue.Type.Tag;
            ReturnValue.TypeName.MustBeUserOrGroupKey = __ReturnValue.TypeName.MustBeUserOrGroupKey;
            ReturnValue.TypeName.MustBeUserKey = __ReturnValue.TypeName.MustBeUserKey;
            ReturnValue.TypeName.MaximumCharacters = __ReturnValue.TypeName.MaximumCharacters;
            ReturnValue.TypeName.MinimumCharacters = __ReturnValue.TypeName.MinimumCharacters;
            ReturnValue.TypeName.Value = __ReturnValue.TypeName.Value;
            ReturnValue.TypeName.Key = __ReturnValue.TypeName.Key;
            ReturnValue.TypeName.OptionListDefined = __ReturnValue.TypeName.OptionListDefined;
            ReturnValue.TypeName.OptionListExclusive = __ReturnValue.TypeName.OptionListExclusive;
            ReturnValue.TypeName.Mandatory = __ReturnValue.TypeName.Mandatory;
            ReturnValue.TypeName.OptionListId = __ReturnValue.TypeName.OptionListId;
            ReturnValue.TypeName.ResourceId = __ReturnValue.TypeName.ResourceId;
            ReturnValue.TypeName.Modifiable = __ReturnValue.TypeName.Modifiable;
            ReturnValue.TypeName.FieldLabel = __ReturnValue.TypeName.FieldLabel;
            ReturnValue.TypeName.FieldName = __ReturnValue.TypeName.FieldName;
            ReturnValue.TypeName.Tag = __ReturnValue.TypeName.Tag;
            // DateTime has its own shape: NullPossible, TimeValue, DateValue and Value are copied
            // from the note, before the pattern fields and the common metadata.
            ReturnValue.DateTime.NullPossible = __ReturnValue.DateTime.NullPossible;
            ReturnValue.DateTime.TimeValue = __ReturnValue.DateTime.TimeValue;
            ReturnValue.DateTime.DateValue = __ReturnValue.DateTime.DateValue;
            ReturnValue.DateTime.Value = __ReturnValue.DateTime.Value;
            // The three pattern fields are read from static members of Valraria.Data.MxDateTime,
            // not from the returned note, so every response carries the library's current patterns
            // whatever note was read.
            ReturnValue.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            ReturnValue.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            ReturnValue.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // From here DateTime goes back to the same per-note metadata copied for every other
            // sub-field.
            ReturnValue.DateTime.Key = __ReturnValue.DateTime.Key;
            ReturnValue.DateTime.OptionListDefined = __ReturnValue.DateTime.OptionListDefined;
            ReturnValue.DateTime.OptionListExclusive = __ReturnValue.DateTime.OptionListExclusive;
            ReturnValue.DateTime.Mandatory = __ReturnValue.DateTime.Mandatory;
            ReturnValue.DateTime.OptionListId = __ReturnValue.DateTime.OptionListId;
            ReturnValue.DateTime.ResourceId = __ReturnValue.DateTime.ResourceId;
            ReturnValue.DateTime.Modifiable = __ReturnValue.DateTime.Modifiable;
            ReturnValue.DateTime.FieldLabel = __ReturnValue.DateTime.FieldLabel;
            ReturnValue.DateTime.FieldName = __ReturnValue.DateTime.FieldName;
            ReturnValue.DateTime.Tag = __ReturnValue.DateTime.Tag;
            // Creator, Category, Text and RichText each copy the same fifteen properties as Owner.
            ReturnValue.Creator.MustBeUserOrGroupKey = __ReturnValue.Creator.MustBeUserOrGroupKey;
            ReturnValue.Creator.MustBeUserKey = __ReturnValue.Creator.MustBeUserKey;
            ReturnValue.Creator.MaximumCharacters = __ReturnValue.Creator.MaximumCharacters;
            ReturnValue.Creator.MinimumCharacters = __ReturnValue.Creator.MinimumCharacters;
            ReturnValue.Creator.Value = __ReturnValue.Creator.Value;
            ReturnValue.Creator.Key = __ReturnValue.Creator.Key;
            ReturnValue.Creator.OptionListDefined = __ReturnValue.Creator.OptionListDefined;
            ReturnValue.Creator.OptionListExclusive = __ReturnValue.Creator.OptionListExclusive;
            ReturnValue.Creator.Mandatory = __ReturnValue.Creator.Mandatory;
            ReturnValue.Creator.OptionListId = __ReturnValue.Creator.OptionListId;
            ReturnValue.Creator.ResourceId = __ReturnValue.Creator.ResourceId;
            ReturnValue.Creator.Modifiable = __ReturnValue.Creator.Modifiable;
            ReturnValue.Creator.FieldLabel = __ReturnValue.Creator.FieldLabel;
            ReturnValue.Creator.FieldName = __ReturnValue.Creator.FieldName;
            ReturnValue.Creator.Tag = __ReturnValue.Creator.Tag;
            ReturnValue.Category.MustBeUserOrGroupKey = __ReturnValue.Category.MustBeUserOrGroupKey;
            ReturnValue.Category.MustBeUserKey = __ReturnValue.Category.MustBeUserKey;
            ReturnValue.Category.MaximumCharacters = __ReturnValue.Category.MaximumCharacters;
            ReturnValue.Category.MinimumCharacters = __ReturnValue.Category.MinimumCharacters;
            ReturnValue.Category.Value = __ReturnValue.Category.Value;
            ReturnValue.Category.Key = __ReturnValue.Category.Key;
            ReturnValue.Category.OptionListDefined = __ReturnValue.Category.OptionListDefined;
            ReturnValue.Category.OptionListExclusive = __ReturnValue.Category.OptionListExclusive;
            ReturnValue.Category.Mandatory = __ReturnValue.Category.Mandatory;
            ReturnValue.Category.OptionListId = __ReturnValue.Category.OptionListId;
            ReturnValue.Category.ResourceId = __ReturnValue.Category.ResourceId;
            ReturnValue.Category.Modifiable = __ReturnValue.Category.Modifiable;
            ReturnValue.Category.FieldLabel = __ReturnValue.Category.FieldLabel;
            ReturnValue.Category.FieldName = __ReturnValue.Category.FieldName;
            ReturnValue.Category.Tag = __ReturnValue.Category.Tag;
            ReturnValue.Text.MustBeUserOrGroupKey = __ReturnValue.Text.MustBeUserOrGroupKey;
            ReturnValue.Text.MustBeUserKey = __ReturnValue.Text.MustBeUserKey;
            ReturnValue.Text.MaximumCharacters = __ReturnValue.Text.MaximumCharacters;
            ReturnValue.Text.MinimumCharacters = __ReturnValue.Text.MinimumCharacters;
            ReturnValue.Text.Value = __ReturnValue.Text.Value;
            ReturnValue.Text.Key = __ReturnValue.Text.Key;
            ReturnValue.Text.OptionListDefined = __ReturnValue.Text.OptionListDefined;
            ReturnValue.Text.OptionListExclusive = __ReturnValue.Text.OptionListExclusive;
            ReturnValue.Text.Mandatory = __ReturnValue.Text.Mandatory;
            ReturnValue.Text.OptionListId = __ReturnValue.Text.OptionListId;
            ReturnValue.Text.ResourceId = __ReturnValue.Text.ResourceId;
            ReturnValue.Text.Modifiable = __ReturnValue.Text.Modifiable;
            ReturnValue.Text.FieldLabel = __ReturnValue.Text.FieldLabel;
            ReturnValue.Text.FieldName = __ReturnValue.Text.FieldName;
            ReturnValue.Text.Tag = __ReturnValue.Text.Tag;
            ReturnValue.RichText.MustBeUserOrGroupKey = __ReturnValue.RichText.MustBeUserOrGroupKey;
            ReturnValue.RichText.MustBeUserKey = __ReturnValue.RichText.MustBeUserKey;
            ReturnValue.RichText.MaximumCharacters = __ReturnValue.RichText.MaximumCharacters;
            ReturnValue.RichText.MinimumCharacters = __ReturnValue.RichText.MinimumCharacters;
            ReturnValue.RichText.Value = __ReturnValue.RichText.Value;
            ReturnValue.RichText.Key = __ReturnValue.RichText.Key;
            ReturnValue.RichText.OptionListDefined = __ReturnValue.RichText.OptionListDefined;
            ReturnValue.RichText.OptionListExclusive = __ReturnValue.RichText.OptionListExclusive;
            ReturnValue.RichText.Mandatory = __ReturnValue.RichText.Mandatory;
            ReturnValue.RichText.OptionListId = __ReturnValue.RichText.OptionListId;
            ReturnValue.RichText.ResourceId = __ReturnValue.RichText.ResourceId;
            ReturnValue.RichText.Modifiable = __ReturnValue.RichText.Modifiable;
            ReturnValue.RichText.FieldLabel = __ReturnValue.RichText.FieldLabel;
            ReturnValue.RichText.FieldName = __ReturnValue.RichText.FieldName;
            ReturnValue.RichText.Tag = __ReturnValue.RichText.Tag;
            // Important copies only Value and the common metadata, with no range or
            // character-limit properties.
            ReturnValue.Important.Value = __ReturnValue.Important.Value;
            ReturnValue.Important.Key = __ReturnValue.Important.Key;
            ReturnValue.Important.OptionListDefined = __ReturnValue.Important.OptionListDefined;
            ReturnValue.Important.OptionListExclusive = __ReturnValue.Important.OptionListExclusive;
            ReturnValue.Important.Mandatory = __ReturnValue.Important.Mandatory;
            ReturnValue.Important.OptionListId = __ReturnValue.Important.OptionListId;
            ReturnValue.Important.ResourceId = __ReturnValue.Important.ResourceId;
            ReturnValue.Important.Modifiable = __ReturnValue.Important.Modifiable;
            ReturnValue.Important.FieldLabel = __ReturnValue.Important.FieldLabel;
            ReturnValue.Important.FieldName = __ReturnValue.Important.FieldName;
            ReturnValue.Important.Tag = __ReturnValue.Important.Tag;
            // The three top-level properties of the note are copied last, after every sub-field
            // has been filled.
            ReturnValue.bTextOnly = __ReturnValue.bTextOnly;
            ReturnValue.OwnerAddressBook = __ReturnValue.OwnerAddressBook;
            ReturnValue.Key = __ReturnValue.Key;
        } 
        catch (MxException errValraria) {
            // An MxException from ReadDefaultCSCaseNoteText is thrown before ReturnValue is
            // replaced, so in that case the caller still holds the object it passed in, alongside
            // the false result.
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = errValraria.ErrorDetail;
            errMsg.Message = errValraria.ErrorMessage;
        }

        // On success ReturnValue holds a new DefaultNote filled from the library note, and errMsg
        // is null.
        return returnValue;

    }

}
