/*
 * Exposes three web methods on the partial ValrariaWebServiceData class that read values through
 * the Valraria.Data layer. Each follows the same path: get an AddressBookMaster from
 * GetAddressBookMaster, create an access object for the caller's login string, set
 * PopulateFieldLabels to false, call one read method, and hand the result back through a ref
 * parameter. Success returns true with errMsg null. An MxException becomes false plus an
 * ErrorMessage holding the exception's ErrorDetail and ErrorMessage, while other exception types
 * are not caught here. The two quarter-date methods pass a string straight through, and the note
 * reader copies a library DefaultNote into the web-service DefaultNote one property at a time.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using Valraria.Data;

using System.Web.Services.Description;
using System.Web.Services.Discovery;
using System.Web.Services.Protocols;


public partial class ValrariaWebServiceData : WebService
{

    /// <summary>
    /// READ
    /// Reads the start date of Q3
    /// </summary>
    /// <param name="sLoginString">
    /// Login string for database connections
    /// </param>
    /// <param name="fiscalYear">
    /// Fiscal year in YYYY format
    /// </param>
    /// <param name="ReturnValue">
    /// Value of the field with the name UDF_WF_Q3StartDate for the company profile (PersonKey 0) of the fiscal year
    /// </param>
    /// <returns>
    /// Returns true for a successful database access. Any errors during database access results in a false.
    /// </returns>
    /// <param name="errMsg">
    /// Error detail when there are errors during database access.
    /// </param>
    [WebMethod]
    public bool UdfAccessGetQ3StartDate(string sLoginString,
            int fiscalYear,
            ref String ReturnValue,
            out ErrorMessage errMsg)
    {
    // Starts as true and only the MxException handler turns it false, so reaching the return
    // without an MxException means success.
    bool bReturnValue = true;
    // errMsg is an out parameter and must be assigned on every path; setting it to null first
    // means a successful call always reports no error object.
    errMsg = null;

    // Only MxException is handled below; any other exception type leaves the method without
    // setting the bool result and is not turned into an ErrorMessage.
    try
    {
        AddressBookMaster mxDataSource;
        UdfAccess mxAccess;

        // A fresh data source and access object are obtained on every call, so nothing from this
        // lookup is kept between requests by this method.
        mxDataSource = this.GetAddressBookMaster();
        // The caller's login string is handed to the access object as given; this method does not
        // check it before use.
        mxAccess = mxDataSource.CreateUdfAccess( sLoginString );
        // Configured before the read so the setting is already in place when GetQ3StartDate runs.
        mxAccess.PopulateFieldLabels = false;

        // ReturnValue is ref, so it is assigned only when GetQ3StartDate returns; if that call
        // throws, the caller keeps whatever string it passed in. For example, a failure for fiscal
        // year 2024 yields false, a filled errMsg and the caller's original ReturnValue.
        ReturnValue = mxAccess.GetQ3StartDate(fiscalYear);
    }
    catch( MxException e )
    {
        //Database failure handling
        bReturnValue = false;
        // The error object is built only in this handler, which is why errMsg stays null on
        // success.
        errMsg = new ErrorMessage();
        // Both fields are copied from the caught exception, so the client receives the data
        // layer's own detail and message text.
        errMsg.Detail = e.ErrorDetail;
        errMsg.Message = e.ErrorMessage;
    }

    // The bool result is the only success signal; clients should test it before trusting
    // ReturnValue.
    return bReturnValue;
    }

    /// <summary>
    /// READ
    /// Reads the "Default Opportunity Note" group's field values of a specific user. Current value of the fields are updated with the values found in the record.
    /// </summary>
    /// <param name="sLoginString">
    /// Login string for database connections
    /// </param>
    /// <param name="ReturnValue">
    /// "Default Opportunity Note" group record.
    /// </param>
    /// <param name="sUserKey">
    /// Record identifier of the user
    /// </param>
    /// <returns>
    /// Returns true for a successful database access. Any errors during database access results in a false.
    /// </returns>
    /// <param name="errMsg">
    /// Error detail when there are errors during database access.
    /// </param>
    [WebMethod]
    public bool NoteAccessReadDefaultOpportunityNote(string sLoginString,
            String sUserKey,
            ref global::DefaultNote ReturnValue,
            out ErrorMessage errMsg)
    {
    // Same success and failure contract as the Q3 reader: true unless an MxException is caught.
    bool bReturnValue = true;
    // Assigned up front because the out parameter must be set even when the try block completes
    // normally.
    errMsg = null;

    // An MxException thrown by the read, or later during the property copy, ends up in the handler
    // below.
    try
    {
        AddressBookMaster mxDataSource;
        NoteAccess mxAccess;
        Valraria.Data.DefaultNote mxObject;

        // Each call builds its own data source and NoteAccess, so nothing is shared with the other
        // methods in this class.
        mxDataSource = this.GetAddressBookMaster();
        // The note access object is created with the caller's login string, just as the other
        // readers do for their access types.
        mxAccess = mxDataSource.CreateNoteAccess( sLoginString );
        // Set before ReadDefaultOpportunityNote so the read runs with this setting already
        // applied.
        mxAccess.PopulateFieldLabels = false;

        // The user key is passed through unchanged. If this read throws, ReturnValue is not
        // replaced and the caller's object comes back with false.
        mxObject = mxAccess.ReadDefaultOpportunityNote(sUserKey);

        // The web-service DefaultNote is a separate type from Valraria.Data.DefaultNote, so
        // values are copied property by property instead of returning the library object. The
        // assignments below write into sub-objects such as RecordId and Owner, so they rely on
        // this constructor having created them. From here on ReturnValue is replaced, so an
        // MxException raised later in the copy would return this partly filled object along with
        // false.
        ReturnValue = new global::DefaultNote();
        // RecordId is copied as a numeric-style field: along with Value it carries MaximumValue
        // and MinimumValue, followed by the shared field metadata (Key, option list settings,
        // Mandatory, ResourceId, Modifiable, FieldLabel, FieldName, Tag).
        ReturnValue.RecordId.Value                  = mxObject.RecordId.Value;
        ReturnValue.RecordId.MaximumValue           = mxObject.RecordId.MaximumValue;
        ReturnValue.RecordId.MinimumValue           = mxObject.RecordId.MinimumValue;
        ReturnValue.RecordId.Key                    = mxObject.RecordId.Key;
        ReturnValue.RecordId.OptionListDefined      = mxObject.RecordId.OptionListDefined;
        ReturnValue.RecordId.OptionListExclusive    = mxObject.RecordId.OptionListExclusive;
        ReturnValue.RecordId.Mandatory              = mxObject.RecordId.Mandatory;
        ReturnValue.RecordId.OptionListId           = mxObject.RecordId.OptionListId;
        ReturnValue.RecordId.ResourceId             = mxObject.RecordId.ResourceId;
        ReturnValue.RecordId.Modifiable             = mxObject.RecordId.Modifiable;
        ReturnValue.RecordId.FieldLabel             = mxObject.RecordId.FieldLabel;
        ReturnValue.RecordId.FieldName              = mxObject.RecordId.FieldName;
        ReturnValue.RecordId.Tag                    = mxObject.RecordId.Tag;
        // Owner is copied as a text-style field: MustBeUserOrGroupKey, MustBeUserKey and the
        // MaximumCharacters and MinimumCharacters limits come before Value and the shared
        // metadata. ReadAccess, TypeName, Creator, Category, Text and RichText below use the same
        // set of properties.
        ReturnValue.Owner.MustBeUserOrGroupKey      = mxObject.Owner.MustBeUserOrGroupKey;
        ReturnValue.Owner.MustBeUserKey             = mxObject.Owner.MustBeUserKey;
        ReturnValue.Owner.MaximumCharacters         = mxObject.Owner.MaximumCharacters;
        ReturnValue.Owner.MinimumCharacters         = mxObject.Owner.MinimumCharacters;
        ReturnValue.Owner.Value                     = mxObject.Owner.Value;
        ReturnValue.Owner.Key                       = mxObject.Owner.Key;
        ReturnValue.Owner.OptionListDefined         = mxObject.Owner.OptionListDefined;
        ReturnValue.Owner.OptionListExclusive       = mxObject.Owner.OptionListExclusive;
        ReturnValue.Owner.Mandatory                 = mxObject.Owner.Mandatory;
        ReturnValue.Owner.OptionListId              = mxObject.Owner.OptionListId;
        ReturnValue.Owner.ResourceId                = mxObject.Owner.ResourceId;
        ReturnValue.Owner.Modifiable                = mxObject.Owner.Modifiable;
        ReturnValue.Owner.FieldLabel                = mxObject.Owner.FieldLabel;
        ReturnValue.Owner.FieldName                 = mxObject.Owner.FieldName;
        ReturnValue.Owner.Tag                       = mxObject.Owner.Tag;
        // ReadAccess follows the same text-style copy as Owner, so changes to one block's property
        // list usually apply to every text-style block.
        ReturnValue.ReadAccess.MustBeUserOrGroupKey = mxObject.ReadAccess.MustBeUserOrGroupKey;
        ReturnValue.ReadAccess.MustBeUserKey        = mxObject.ReadAccess.MustBeUserKey;
        ReturnValue.ReadAccess.MaximumCharacters    = mxObject.ReadAccess.MaximumCharacters;
        ReturnValue.ReadAccess.MinimumCharacters    = mxObject.ReadAccess.MinimumCharacters;
        ReturnValue.ReadAccess.Value                = mxObject.ReadAccess.Value;
        ReturnValue.ReadAccess.Key                  = mxObject.ReadAccess.Key;
        ReturnValue.ReadAccess.OptionListDefined    = mxObject.ReadAccess.OptionListDefined;
        ReturnValue.ReadAccess.OptionListExclusive  = mxObject.ReadAccess.OptionListExclusive;
        ReturnValue.ReadAccess.Mandatory            = mxObject.ReadAccess.Mandatory;
        ReturnValue.ReadAccess.OptionListId         = mxObject.ReadAccess.OptionListId;
        ReturnValue.ReadAccess.ResourceId           = mxObject.ReadAccess.ResourceId;
        ReturnValue.ReadAccess.Modifiable           = mxObject.ReadAccess.Modifiable;
        ReturnValue.ReadAccess.FieldLabel           = mxObject.ReadAccess.FieldLabel;
        ReturnValue.ReadAccess.FieldName            = mxObject.ReadAccess.FieldName;
        ReturnValue.ReadAccess.Tag                  = mxObject.ReadAccess.Tag;
        // Type uses the numeric-style set like RecordId, carrying MaximumValue and MinimumValue
        // instead of character limits.
        ReturnValue.Type.Value                      = mxObject.Type.Value;
        ReturnValue.Type.MaximumValue               = mxObject.Type.MaximumValue;
        ReturnValue.Type.MinimumValue               = mxObject.Type.MinimumValue;
        ReturnValue.Type.Key                        = mxObject.Type.Key;
        ReturnValue.Type.OptionListDefined          = mxObject.Type.OptionListDefined;
        ReturnValue.Type.OptionListExclusive        = mxObject.Type.OptionListExclusive;
        ReturnValue.Type.Mandatory                  = mxObject.Type.Mandatory;
        ReturnValue.Type.OptionListId               = mxObject.Type.OptionListId;
        ReturnValue.Type.ResourceId                 = mxObject.Type.ResourceId;
        ReturnValue.Type.Modifiable                 = mxObject.Type.Modifiable;
        ReturnValue.Type.FieldLabel                 = mxObject.Type.FieldLabel;
        ReturnValue.Type.FieldName                  = mxObject.Type.FieldName;
        ReturnValue.Type.Tag                        = mxObject.Type.Tag;
        // TypeName is copied with the text-style property set.
        ReturnValue.TypeName.MustBeUserOrGroupKey   = mxObject.TypeName.MustBeUserOrGroupKey;
        ReturnValue.TypeName.MustBeUserKey          = mxObject.TypeName.MustBeUserKey;
        ReturnValue.TypeName.MaximumCharacters      = mxObject.TypeName.MaximumCharacters;
        ReturnValue.TypeName.MinimumCharacters      = mxObject.TypeName.MinimumCharacters;
        ReturnValue.TypeName.Value                  = mxObject.TypeName.Value;
        ReturnValue.TypeName.Key                    = mxObject.TypeName.Key;
        ReturnValue.TypeName.OptionListDefined      = mxObject.TypeName.OptionListDefined;
        ReturnValue.TypeName.OptionListExclusive    = mxObject.TypeName.OptionListExclusive;
        ReturnValue.TypeName.Mandatory              = mxObject.TypeName.Mandatory;
        ReturnValue.TypeName.OptionListId           = mxObject.TypeName.OptionListId;
        ReturnValue.TypeName.ResourceId             = mxObject.TypeName.ResourceId;
        ReturnValue.TypeName.Modifiable             = mxObject.TypeName.Modifiable;
        ReturnValue.TypeName.FieldLabel             = mxObject.TypeName.FieldLabel;
        ReturnValue.TypeName.FieldName              = mxObject.TypeName.FieldName;
        ReturnValue.TypeName.Tag                    = mxObject.TypeName.Tag;
        // The DateTime block is the only one with NullPossible, TimeValue and DateValue in
        // addition to Value, so all four are copied to keep the date and time parts in the
        // response.
        ReturnValue.DateTime.NullPossible           = mxObject.DateTime.NullPossible;
        ReturnValue.DateTime.TimeValue              = mxObject.DateTime.TimeValue;
        ReturnValue.DateTime.DateValue              = mxObject.DateTime.DateValue;
        ReturnValue.DateTime.Value                  = mxObject.DateTime.Value;
        // The three pattern properties are read from the MxDateTime type itself, not from
        // mxObject.DateTime, so they are the same for every record this method returns.
        ReturnValue.DateTime.MxTimePattern          = Valraria.Data.MxDateTime.MxTimePattern;
        ReturnValue.DateTime.MxDatePattern          = Valraria.Data.MxDateTime.MxDatePattern;
        ReturnValue.DateTime.MxDateTimePattern      = Valraria.Data.MxDateTime.MxDateTimePattern;
        // After the patterns, DateTime receives the same shared metadata as the other field
        // blocks.
        ReturnValue.DateTime.Key                    = mxObject.DateTime.Key;
        ReturnValue.DateTime.OptionListDefined      = mxObject.DateTime.OptionListDefined;
        ReturnValue.DateTime.OptionListExclusive    = mxObject.DateTime.OptionListExclusive;
        ReturnValue.DateTime.Mandatory              = mxObject.DateTime.Mandatory;
        ReturnValue.DateTime.OptionListId           = mxObject.DateTime.OptionListId;
        ReturnValue.DateTime.ResourceId             = mxObject.DateTime.ResourceId;
        ReturnValue.DateTime.Modifiable             = mxObject.DateTime.Modifiable;
        ReturnValue.DateTime.FieldLabel             = mxObject.DateTime.FieldLabel;
        ReturnValue.DateTime.FieldName              = mxObject.DateTime.FieldName;
        ReturnValue.DateTime.Tag                    = mxObject.DateTime.Tag;
        // Creator is copied with the text-style property set.
        ReturnValue.Creator.MustBeUserOrGroupKey    = mxObject.Creator.MustBeUserOrGroupKey;
        ReturnValue.Creator.MustBeUserKey           = mxObject.Creator.MustBeUserKey;
        ReturnValue.Creator.MaximumCharacters       = mxObject.Creator.MaximumCharacters;
        ReturnValue.Creator.MinimumCharacters       = mxObject.Creator.MinimumCharacters;
        ReturnValue.Creator.Value                   = mxObject.Creator.Value;
        ReturnValue.Creator.Key                     = mxObject.Creator.Key;
        ReturnValue.Creator.OptionListDefined       = mxObject.Creator.OptionListDefined;
        ReturnValue.Creator.OptionListExclusive     = mxObject.Creator.OptionListExclusive;
        ReturnValue.Creator.Mandatory               = mxObject.Creator.Mandatory;
        ReturnValue.Creator.OptionListId            = mxObject.Creator.OptionListId;
        ReturnValue.Creator.ResourceId              = mxObject.Creator.ResourceId;
        ReturnValue.Creator.Modifiable              = mxObject.Creator.Modifiable;
        ReturnValue.Creator.FieldLabel              = mxObject.Creator.FieldLabel;
        ReturnValue.Creator.FieldName               = mxObject.Creator.FieldName;
        ReturnValue.Creator.Tag                     = mxObject.Creator.Tag;
        // Category is copied with the text-style property set.
        ReturnValue.Category.MustBeUserOrGroupKey   = mxObject.Category.MustBeUserOrGroupKey;
        ReturnValue.Category.MustBeUserKey          = mxObject.Category.MustBeUserKey;
        ReturnValue.Category.MaximumCharacters      = mxObject.Category.MaximumCharacters;
        ReturnValue.Category.MinimumCharacters      = mxObject.Category.MinimumCharacters;
        ReturnValue.Category.Value                  = mxObject.Category.Value;
        ReturnValue.Category.Key                    = mxObject.Category.Key;
        ReturnValue.Category.OptionListDefined      = mxObject.Category.OptionListDefined;
        ReturnValue.Category.OptionListExclusive    = mxObject.Category.OptionListExclusive;
        ReturnValue.Category.Mandatory              = mxObject.Category.Mandatory;
        ReturnValue.Category.OptionListId           = mxObject.Category.OptionListId;
        ReturnValue.Category.ResourceId             = mxObject.Category.ResourceId;
        ReturnValue.Category.Modifiable             = mxObject.Category.Modifiable;
        ReturnValue.Category.FieldLabel             = mxObject.Category.FieldLabel;
        ReturnValue.Category.FieldName              = mxObject.Category.FieldName;
        ReturnValue.Category.Tag                    = mxObject.Category.Tag;
        // Text is copied with the text-style property set; its character limits travel with it, so
        // clients can see the allowed length alongside the value.
        ReturnValue.Text.MustBeUserOrGroupKey       = mxObject.Text.MustBeUserOrGroupKey;
        ReturnValue.Text.MustBeUserKey              = mxObject.Text.MustBeUserKey;
        ReturnValue.Text.MaximumCharacters          = mxObject.Text.MaximumCharacters;
        ReturnValue.Text.MinimumCharacters          = mxObject.Text.MinimumCharacters;
        ReturnValue.Text.Value                      = mxObject.Text.Value;
        ReturnValue.Text.Key                        = mxObject.Text.Key;
        ReturnValue.Text.OptionListDefined          = mxObject.Text.OptionListDefined;
        ReturnValue.Text.OptionListExclusive        = mxObject.Text.OptionListExclusive;
        ReturnValue.Text.Mandatory                  = mxObject.Text.Mandatory;
        ReturnValue.Text.OptionListId               = mxObject.Text.OptionListId;
        ReturnValue.Text.ResourceId                 = mxObject.Text.ResourceId;
        ReturnValue.Text.Modifiable                 = mxObject.Text.Modifiable;
        ReturnValue.Text.FieldLabel                 = mxObject.Text.FieldLabel;
        ReturnValue.Text.FieldName                  = mxObject.Text.FieldName;
        ReturnValue.Text.Tag                        = mxObject.Text.Tag;
        // RichText is copied with the text-style property set, separately from Text, so the plain
        // and rich versions of the note both reach the client.
        ReturnValue.RichText.MustBeUserOrGroupKey   = mxObject.RichText.MustBeUserOrGroupKey;
        ReturnValue.RichText.MustBeUserKey          = mxObject.RichText.MustBeUserKey;
        ReturnValue.RichText.MaximumCharacters      = mxObject.RichText.MaximumCharacters;
        ReturnValue.RichText.MinimumCharacters      = mxObject.RichText.MinimumCharacters;
        ReturnValue.RichText.Value                  = mxObject.RichText.Value;
        ReturnValue.RichText.Key                    = mxObject.RichText.Key;
        ReturnValue.RichText.OptionListDefined      = mxObject.RichText.OptionListDefined;
        ReturnValue.RichText.OptionListExclusive    = mxObject.RichText.OptionListExclusive;
        ReturnValue.RichText.Mandatory              = mxObject.RichText.Mandatory;
        ReturnValue.RichText.OptionListId           = mxObject.RichText.OptionListId;
        ReturnValue.RichText.ResourceId             = mxObject.RichText.ResourceId;
        ReturnValue.RichText.Modifiable             = mxObject.RichText.Modifiable;
        ReturnValue.RichText.FieldLabel             = mxObject.RichText.FieldLabel;
        ReturnValue.RichText.FieldName              = mxObject.RichText.FieldName;
        ReturnValue.RichText.Tag                    = mxObject.RichText.Tag;
        // Important carries only Value plus the shared metadata, with no range or character
        // limits, so there is nothing else to copy for this field.
        ReturnValue.Important.Value                 = mxObject.Important.Value;
        ReturnValue.Important.Key                   = mxObject.Important.Key;
        ReturnValue.Important.OptionListDefined     = mxObject.Important.OptionListDefined;
        ReturnValue.Important.OptionListExclusive   = mxObject.Important.OptionListExclusive;
        ReturnValue.Important.Mandatory             = mxObject.Important.Mandatory;
        ReturnValue.Important.OptionListId          = mxObject.Important.OptionListId;
        ReturnValue.Important.ResourceId            = mxObject.Important.ResourceId;
        ReturnValue.Important.Modifiable            = mxObject.Important.Modifiable;
        ReturnValue.Important.FieldLabel            = mxObject.Important.FieldLabel;
        ReturnValue.Important.FieldName             = mxObject.Important.FieldName;
        ReturnValue.Important.Tag                   = mxObject.Important.Tag;
        // The last three properties sit directly on the note rather than inside a field block. Any
        // property not assigned in this list keeps the constructor's default in the response, so a
        // new DefaultNote property needs its own line here.
        ReturnValue.bTextOnly                       = mxObject.bTextOnly;
        ReturnValue.OwnerAddressBook                = mxObject.OwnerAddressBook;
        ReturnValue.Key                             = mxObject.Key;
    }
    catch( MxException e )
    {
        //Database failure handling
        bReturnValue = false;
        // Built only when an MxException is caught. If the exception came during the copy,
        // ReturnValue has already been replaced, as the comment above the constructor call notes.
        errMsg = new ErrorMessage();
        errMsg.Detail = e.ErrorDetail;
        errMsg.Message = e.ErrorMessage;
    }

    // Callers must check this flag, because ReturnValue may hold either their original object or a
    // partly filled one when it is false.
    return bReturnValue;
    }

    /// <summary>
    /// READ
    /// Reads the end date of Q1
    /// </summary>
    /// <param name="sLoginString">
    /// Login string for database connections
    /// </param>
    /// <param name="fiscalYear">
    /// Fiscal year in YYYY format
    /// </param>
    /// <param name="ReturnValue">
    /// Value of the field with the name UDF_WF_Q1EndDate for the company profile (PersonKey 0) of the fiscal year
    /// </param>
    /// <returns>
    /// Returns true for a successful database access. Any errors during database access results in a false.
    /// </returns>
    /// <param name="errMsg">
    /// Error detail when there are errors during database access.
    /// </param>
    [WebMethod]
    public bool MECISyncScheduleAccessGetQ1EndDate(string sLoginString,
            int fiscalYear,
            ref String ReturnValue,
            out ErrorMessage errMsg)
    {
    // Same true-unless-MxException contract as the other two readers.
    bool bReturnValue = true;
    // Keeps the out parameter assigned on the success path.
    errMsg = null;

    try
    {
        AddressBookMaster mxDataSource;
        MECISyncScheduleAccess mxAccess;

        // A new data source is fetched on each call, as in the other methods.
        mxDataSource = this.GetAddressBookMaster();
        // The Q1 end date is read through a MECISyncScheduleAccess object, not the UdfAccess used
        // for the Q3 start date.
        mxAccess = mxDataSource.CreateMECISyncScheduleAccess( sLoginString );
        // Applied before GetQ1EndDate runs, in the same order as the other readers.
        mxAccess.PopulateFieldLabels = false;

        // The fiscal year integer is passed through without any range check here. If GetQ1EndDate
        // throws, ReturnValue keeps the caller's string.
        ReturnValue = mxAccess.GetQ1EndDate(fiscalYear);
    }
    catch( MxException e )
    {
        //Database failure handling
        bReturnValue = false;
        // Filled from the caught MxException so the client sees the data layer's detail and
        // message.
        errMsg = new ErrorMessage();
        errMsg.Detail = e.ErrorDetail;
        errMsg.Message = e.ErrorMessage;
    }

    // A false result means errMsg is set and ReturnValue was not updated by this call.
    return bReturnValue;
    }
}
