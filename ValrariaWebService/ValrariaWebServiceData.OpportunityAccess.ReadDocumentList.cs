/*
 * Exposes several Valraria data-access operations as web methods that all share one calling
 * convention: each returns a bool success flag, hands its result back through a ref parameter, and
 * reports MxException failures through an out ErrorMessage. Most methods get an AddressBookMaster
 * from GetAddressBookMaster, create an access object bound to the caller's login string, switch
 * off field-label population, and then call a single operation on it.
 * OpportunityAccessReadDocumentList also rebuilds every returned document, property by property,
 * into a new Document array for the response. Only MxException is caught, so any other exception
 * leaves the method unhandled.
 */
using System;
using System.Web.Services;
using Valraria.Data;

/// <summary>
///  This class implements all of the web methods that are defined for the MCL database access methods.
///  The MCL database access methods are designed to allow applications to access databases in your Valraria Enterprise Edition CRM system
///  without the need to understand the internal structure or workings of a Valraria database.
///  These web methods are the bottom-most layer in the set of software that is used when running Valraria Enterprise Edition Web Access.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Return the full name of the Valraria Enterprise Edition CRM server as well as the name of the database that has been opened using the MCL database access methods.
    /// MxAbAccess.GetLoggedInDbServer()
    /// </summary> 
    [WebMethod]
    public bool MxAbAccessGetLoggedInDbServer(ref string ReturnValue, out ErrorMessage errMsg)
    {
        // The flag starts true and is cleared only in the catch block, so reaching the return
        // without an MxException means success.
        bool blnSuccess = true;
        // errMsg is an out parameter and must be assigned on every path; null tells the caller
        // that no error occurred.
        errMsg = null;

        try
        {
            // Unlike the other methods here, MxAbAccess is constructed directly, without a login
            // string or the AddressBookMaster.
            MxAbAccess mxAbAccess = null;
            mxAbAccess = new MxAbAccess();
            // Label population is turned off before the query is made, the same as on every other
            // access object in this class.
            mxAbAccess.PopulateFieldLabels = false;
            // If GetLoggedInDbServer throws, this assignment never runs and ReturnValue keeps
            // whatever value the caller passed in.
            ReturnValue = mxAbAccess.GetLoggedInDbServer();
        }

        catch (MxException mxe)
        {
            // Failure path: the flag is cleared and the exception's detail and message are copied
            // into a new ErrorMessage for the caller.
            blnSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }

        // Callers should test this flag before they trust ReturnValue, because on failure
        // ReturnValue was not updated by the operation.
        return blnSuccess;
    }

    /// <summary>
    /// Retrieve a list of all documents attached to a specific opportunity, represented by an Opportunity object.
    /// OpportunityAccess.ReadDocumentList(System.String)
    /// </summary> 
    [WebMethod]
    public bool OpportunityAccessReadDocumentList(string sLoginString, string sOpportunityKey, ref Document[] ReturnValue, out ErrorMessage errMsg)
    {
        // Same success-flag convention as the other web methods: true unless the MxException
        // handler runs.
        bool blnSuccess = true;
        errMsg = null;

        try
        {
            // The master object creates the access object below, and the caller's login string is
            // passed on to CreateOpportunityAccess.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            OpportunityAccess opportunityAccess = addressBookMaster.CreateOpportunityAccess(sLoginString);
            // Label population is disabled before ReadDocumentList runs, so the documents are read
            // under that setting.
            opportunityAccess.PopulateFieldLabels = false;
            // sOpportunityKey selects which opportunity's attached documents are read; if the read
            // throws MxException, ReturnValue is left as the caller sent it.
            DocumentList documentList = opportunityAccess.ReadDocumentList(sOpportunityKey);
            // The array is sized exactly to the list count, so an opportunity with no documents
            // yields an empty array rather than null. For example, a list of 3 documents gives
            // indexes 0 to 2.
            ReturnValue = new Document[documentList.Count];
            // Each source document at index i is copied into the response element at the same
            // index, so the order of the list is kept.
            for (int i = 0; i < documentList.Count; i++)
            {
                // A fresh Document is made for each element. The nested assignments that follow
                // write into its sub-objects, such as RecordId and Owner, so those sub-objects
                // must be non-null on a new Document. A NullReferenceException would not be caught
                // by the MxException handler.
                ReturnValue[i] = new Document();
                // RecordId uses the numeric field shape: Value plus MaximumValue and MinimumValue,
                // followed by the metadata that every field carries (Key, option-list flags and
                // id, Mandatory, ResourceId, Modifiable, FieldLabel, FieldName, Tag).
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
                // Owner uses the text field shape: user or group key constraints and character
                // limits replace the numeric bounds, and then Value and the common metadata
                // follow.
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
                // Description is copied with the same text field shape as Owner.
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
                // DateTime copies NullPossible, the separate time and date parts, and the combined
                // Value from the source document.
                ReturnValue[i].DateTime.NullPossible = documentList[i].DateTime.NullPossible;
                ReturnValue[i].DateTime.TimeValue = documentList[i].DateTime.TimeValue;
                ReturnValue[i].DateTime.DateValue = documentList[i].DateTime.DateValue;
                ReturnValue[i].DateTime.Value = documentList[i].DateTime.Value;
                // The three pattern properties are read from static members of
                // Valraria.Data.MxDateTime, not from documentList[i], so every element in the
                // array gets the same patterns whatever the source document holds.
                ReturnValue[i].DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[i].DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[i].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                // After the patterns, DateTime receives the common metadata in the same order used
                // for the other fields.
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
                // Creator follows the text field shape, the same as Owner and Description.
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
                // IsANote follows the numeric shape, with its value bounds copied alongside Value.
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
                // NoteText is copied with the text field shape.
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
                // LongDescription is copied with the text field shape, including its character
                // limits.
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
                // DocumentBytes follows the numeric shape: Value with MaximumValue and
                // MinimumValue, then the common metadata.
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
                // Category follows the text field shape.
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
                // Type follows the numeric shape, like RecordId and IsANote.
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
                // TypeName follows the text field shape and carries the same metadata set as Type.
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
                // OwnerAddressBook and Key are plain properties of the document rather than field
                // objects, so they are assigned directly. Any Document property not set in this
                // loop keeps whatever value a new Document starts with.
                ReturnValue[i].OwnerAddressBook = documentList[i].OwnerAddressBook;
                ReturnValue[i].Key = documentList[i].Key;
            }
        }

        catch (MxException mxe)
        {
            // If the exception is raised after the array was allocated, ReturnValue already refers
            // to the new array, which may be only partly filled. The caller should rely on the
            // returned flag, not on the array's contents.
            blnSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }

        // True only when the read and the whole copy loop finished without an MxException.
        return blnSuccess;
    }

    /// <summary>
    /// Returns the name of the month based on the ordinal month of the year specified.
    /// TeamAccess.GetMonthName(Valraria.Data.FiscalYearStartMonth)
    /// </summary> 
    [WebMethod]
    public bool TeamAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Same success-flag convention as the other web methods.
        bool blnSuccess = true;
        errMsg = null;

        try
        {
            // The team access object is bound to the caller's login string through the shared
            // AddressBookMaster.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            TeamAccess teamAccess = addressBookMaster.CreateTeamAccess(sLoginString);
            // Label population is turned off before the lookup.
            teamAccess.PopulateFieldLabels = false;
            // month1 is passed to GetMonthName by value and is never reassigned. The write-back
            // below therefore leaves month holding the same value it arrived with, and the ref
            // parameter only echoes the input back to the caller.
            FiscalYearStartMonth month1 = month;
            // The month name comes back as a string in ReturnValue. If the call throws, both
            // ReturnValue and month keep the caller's values.
            ReturnValue = teamAccess.GetMonthName(month1);
            month = month1;
        }

        catch (MxException mxe)
        {
            // The failure path copies the exception's detail and message, the same as in every
            // other method here.
            blnSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }

        // The caller must check this flag, because a failed call leaves ReturnValue unchanged.
        return blnSuccess;
    }

    /// <summary>
    /// Determines whether a user is a member of a team.
    /// TeamAccess.IsMemberOf(System.String,System.String)
    /// </summary> 
    [WebMethod]
    public bool TeamAccessIsMemberOf(string sLoginString, string teamKey, string userKey, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        // Same success-flag convention as the other web methods.
        bool blnSuccess = true;
        errMsg = null;

        try
        {
            // The access object is created for the caller's login string before the membership
            // test runs.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            TeamAccess teamAccess = addressBookMaster.CreateTeamAccess(sLoginString);
            teamAccess.PopulateFieldLabels = false;
            // teamKey and userKey are passed through unchanged. Because ReturnValue is only
            // written when the call succeeds, the returned flag is what tells a caller "not a
            // member" (false with success) apart from a failed call (flag false).
            ReturnValue = teamAccess.IsMemberOf(teamKey, userKey);
        }

        catch (MxException mxe)
        {
            // On failure the ErrorMessage carries the exception's detail and message, and
            // ReturnValue keeps the caller's value.
            blnSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }

        // The returned flag reports whether the call succeeded, not whether the user is a member.
        return blnSuccess;
    }

    /// <summary>
    /// Returns the accounting year for the current date.
    /// TerritoryAccess.GetCurrentFiscalYear()
    /// </summary> 
    [WebMethod]
    public bool TerritoryAccessGetCurrentFiscalYear(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
    {
        // Same success-flag convention as the other web methods.
        bool blnSuccess = true;
        errMsg = null;

        try
        {
            // The territory access object is created from the caller's login string through the
            // shared master.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            TerritoryAccess territoryAccess = addressBookMaster.CreateTerritoryAccess(sLoginString);
            territoryAccess.PopulateFieldLabels = false;
            // No date is passed in, so the year is worked out entirely inside TerritoryAccess. The
            // int result is returned through ReturnValue only when no MxException occurs.
            ReturnValue = territoryAccess.GetCurrentFiscalYear();
        }

        catch (MxException mxe)
        {
            // The failure path copies the exception's detail and message into a new ErrorMessage.
            blnSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }

        // On failure ReturnValue still holds the integer the caller sent in.
        return blnSuccess;
    }
}
