/*
 * Exposes SOAP web methods that each pass one call into the Valraria.Data library for the caller's
 * login, reporting the outcome as a boolean plus an ErrorMessage. Every method but the search-code
 * one follows the same path: get the AddressBookMaster, ask it for an access object bound to
 * sLoginString, turn off field-label population, make one library call and hand the result back
 * through a ref parameter. An MxException becomes a false result with its detail and message
 * copied into errMsg. The campaign account list method adds a field-by-field copy from library
 * list items into a new CampaignAccount array.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Returns the end date of the first quarter of the fiscal year.
    /// </summary>
    /// <param name="sLoginString">Login string of authenticated user</param>
    /// <param name="fiscalYear">4-digit year</param>
    /// <param name="ReturnValue">Enddate</param>
    /// <param name="errMsg">Error message</param>
    /// <returns>true if successful</returns>
    [WebMethod()]
    public bool CSCaseAccessGetQ1EndDate(string sLoginString, int fiscalYear,
                                    ref string ReturnValue, out ErrorMessage errMsg) {
        // Starts as success, and only the catch block turns it false, so true means the library
        // call returned without raising an MxException.
        bool bResult = true;
        // errMsg is an out parameter and must be assigned on every path; null here is what the
        // caller receives when the call succeeds.
        errMsg = null;
        try {
            // The master and the access object are locals made on each request, so nothing from
            // one call is kept on the service for the next.
            AddressBookMaster ABM = GetAddressBookMaster();
            // The access object is created for the login string given, so the library call below
            // runs in the context of that login.
            CSCaseAccess CSCaseAccess = ABM.CreateCSCaseAccess(sLoginString);
            // This method never reads field labels, so population is switched off before the
            // library call.
            CSCaseAccess.PopulateFieldLabels = false;
            // fiscalYear goes to the library unchanged and the end date comes back as a string, so
            // its format is whatever GetQ1EndDate produces; on an MxException this assignment is
            // skipped and the caller's ReturnValue is left as it was sent.
            ReturnValue = CSCaseAccess.GetQ1EndDate(fiscalYear);
        }
        catch (MxException e) {
            bResult = false;
            // A new ErrorMessage is built and given both texts from the exception; the exception
            // object itself does not travel back to the client.
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bResult;
    }

    /// <summary>
    /// Current Fiscal Month
    /// </summary>
    /// <param name="sLoginString">Login string of authenticated user</param>
    /// <param name="ReturnValue">Current Fiscal Month</param>
    /// <param name="errMsg">Error message</param>
    /// <returns>true if successful</returns>
    [WebMethod()]
    public bool NoteAccessGetCurrentFiscalMonth(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg) {
        bool bResult = true;
        errMsg = null;
        try {
            AddressBookMaster ABM = GetAddressBookMaster();
            // The current fiscal month is read through a NoteAccess object for the same login.
            NoteAccess NoteAccess = ABM.CreateNoteAccess(sLoginString);
            NoteAccess.PopulateFieldLabels = false;
            // ReturnValue is an int passed by ref, so after a failed call the client gets back the
            // integer it sent, which can look like a real month; the bool result is the only sign
            // of failure.
            ReturnValue = NoteAccess.GetCurrentFiscalMonth();
        }
        catch (MxException e) {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bResult;
    }

    /// <summary>
    /// The start date of the previous quarter
    /// </summary>
    /// <param name="sLoginString">Login string of authenticated user</param>
    /// <param name="ReturnValue">Date the previous quarter started</param>
    /// <param name="errMsg">Error message</param>
    /// <returns>true if successful</returns>
    [WebMethod()]
    public bool AbEntryAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool bResult = true;
        errMsg = null;
        try {
            AddressBookMaster ABM = GetAddressBookMaster();
            // Same pattern through an AbEntryAccess object.
            AbEntryAccess AbEntryAccess = ABM.CreateAbEntryAccess(sLoginString);
            AbEntryAccess.PopulateFieldLabels = false;
            // No year argument is taken, so which quarter counts as the previous one is decided
            // entirely inside GetLastQuarterStartDate; the start date returns as a string.
            ReturnValue = AbEntryAccess.GetLastQuarterStartDate();
        }
        catch (MxException e) {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bResult;
    }
    
    /// <summary>
    /// Current Fiscal Year
    /// </summary>
    /// <param name="sLoginString">Login string of authenticated user</param>
    /// <param name="ReturnValue">Current Fiscal Year</param>
    /// <param name="errMsg">Error message</param>
    /// <returns>true if successful</returns>
    [WebMethod()]
    public bool ColumnSetupAccessGetCurrentFiscalYear(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg) {
        bool bResult = true;
        errMsg = null;
        try {
            AddressBookMaster ABM = GetAddressBookMaster();
            // The fiscal year is fetched through a ColumnSetupAccess object rather than the
            // NoteAccess used for the month.
            ColumnSetupAccess ColumnSetupAccess = ABM.CreateColumnSetupAccess(sLoginString);
            ColumnSetupAccess.PopulateFieldLabels = false;
            // As with the month, a failed call leaves the caller's integer in ReturnValue, so the
            // bool result must be checked first.
            ReturnValue = ColumnSetupAccess.GetCurrentFiscalYear();
        }
        catch (MxException e) {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bResult;
    }

    /// <summary>
    /// Returns the end date of the fourth quarter of the fiscal year.
    /// </summary>
    /// <param name="sLoginString">Login string of authenticated user</param>
    /// <param name="fiscalYear">4-digit year</param>
    /// <param name="ReturnValue">Enddate</param>
    /// <param name="errMsg">Error message</param>
    /// <returns>true if successful</returns>
    [WebMethod()]
    public bool ActionPlanAccessGetQ4EndDate(string sLoginString, int fiscalYear,
                                    ref string ReturnValue, out ErrorMessage errMsg) {
        bool bResult = true;
        errMsg = null;
        try {
            AddressBookMaster ABM = GetAddressBookMaster();
            // An ActionPlanAccess object serves the Q4 end date.
            ActionPlanAccess ActionPlanAccess = ABM.CreateActionPlanAccess(sLoginString);
            ActionPlanAccess.PopulateFieldLabels = false;
            // Pairs with the Q1 end date method above: both pass fiscalYear through unchanged and
            // return a library-formatted string, but through different access objects.
            ReturnValue = ActionPlanAccess.GetQ4EndDate(fiscalYear);
        }
        catch (MxException e) {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bResult;
    }

    /// <summary>
    /// Read List of Campaign Accounts from the Address Book, up to the maximum specified.
    /// </summary>
    /// <param name="sLoginString">Login string of authenticated user</param>
    /// <param name="sSearchString">Condition a string, format Field=Value, e.g. LastName=Smith;FirstName=**S*</param>
    /// <param name="iMaxRecords">Maximum number of records to return from Valraria</param>
    /// <param name="ReturnValue">Array of Campaign Account</param>
    /// <param name="errMsg">Error message</param>
    /// <returns>true if successful</returns>
    [WebMethod()]
    public bool CampaignAccountAccessReadList(string sLoginString, string sSearchString, int iMaxRecords,
                                               ref CampaignAccount[] ReturnValue, out ErrorMessage errMsg) {
        // The result flag; the array held in ReturnValue is only replaced once ReadList has
        // returned.
        bool bResult = true;
        errMsg = null;
        try {
            AddressBookMaster ABM = GetAddressBookMaster();
            // The list read runs through a CampaignAccountAccess bound to the caller's login
            // string.
            CampaignAccountAccess CampaignAccountAccess = ABM.CreateCampaignAccountAccess(sLoginString);
            CampaignAccountAccess.PopulateFieldLabels = false;
            // sSearchString and iMaxRecords are handed to ReadList as given; the Count of the
            // returned list drives both the array size and the copy loop below.
            CampaignAccountList CampaignAccountListResult = CampaignAccountAccess.ReadList(sSearchString, iMaxRecords); 
            // The array length equals the list count: three matches give slots 0 to 2, and no
            // matches give a zero-length array, not null. From here on the caller's incoming array
            // has been replaced.
            ReturnValue = new CampaignAccount[CampaignAccountListResult.Count];
            for (int intCampaignAccount = 0; intCampaignAccount < CampaignAccountListResult.Count; intCampaignAccount++) {
                // Each slot gets a new CampaignAccount before any member is written; the
                // assignments that follow write into its StartDate, NextDate, Status and other
                // members, so they depend on the constructor having created them.
                ReturnValue[intCampaignAccount] = new CampaignAccount();
                // StartDate is copied member by member: the null flag, the separate time and date
                // parts and the combined Value first, then the metadata every field carries.
                ReturnValue[intCampaignAccount].StartDate.NullPossible = (CampaignAccountListResult[intCampaignAccount]).StartDate.NullPossible;
                ReturnValue[intCampaignAccount].StartDate.TimeValue = (CampaignAccountListResult[intCampaignAccount]).StartDate.TimeValue;
                ReturnValue[intCampaignAccount].StartDate.DateValue = (CampaignAccountListResult[intCampaignAccount]).StartDate.DateValue;
                ReturnValue[intCampaignAccount].StartDate.Value = (CampaignAccountListResult[intCampaignAccount]).StartDate.Value;
                // The three patterns come from static members of MxDateTime, not from the source
                // item, so every row, and NextDate as well, ends up with identical pattern
                // strings.
                ReturnValue[intCampaignAccount].StartDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[intCampaignAccount].StartDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[intCampaignAccount].StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                // Key through Tag form the metadata block shared by every field: option-list flags
                // and id, whether the field is mandatory or modifiable, its resource id, label,
                // name and tag. The same block repeats for each field below.
                ReturnValue[intCampaignAccount].StartDate.Key = (CampaignAccountListResult[intCampaignAccount]).StartDate.Key;
                ReturnValue[intCampaignAccount].StartDate.OptionListDefined = (CampaignAccountListResult[intCampaignAccount]).StartDate.OptionListDefined;
                ReturnValue[intCampaignAccount].StartDate.OptionListExclusive = (CampaignAccountListResult[intCampaignAccount]).StartDate.OptionListExclusive;
                ReturnValue[intCampaignAccount].StartDate.Mandatory = (CampaignAccountListResult[intCampaignAccount]).StartDate.Mandatory;
                ReturnValue[intCampaignAccount].StartDate.OptionListId = (CampaignAccountListResult[intCampaignAccount]).StartDate.OptionListId;
                ReturnValue[intCampaignAccount].StartDate.ResourceId = (CampaignAccountListResult[intCampaignAccount]).StartDate.ResourceId;
                ReturnValue[intCampaignAccount].StartDate.Modifiable = (CampaignAccountListResult[intCampaignAccount]).StartDate.Modifiable;
                // FieldLabel is copied as it stands on the library item, which was read with
                // PopulateFieldLabels set to false.
                ReturnValue[intCampaignAccount].StartDate.FieldLabel = (CampaignAccountListResult[intCampaignAccount]).StartDate.FieldLabel;
                ReturnValue[intCampaignAccount].StartDate.FieldName = (CampaignAccountListResult[intCampaignAccount]).StartDate.FieldName;
                ReturnValue[intCampaignAccount].StartDate.Tag = (CampaignAccountListResult[intCampaignAccount]).StartDate.Tag;
                // NextDate is copied exactly like StartDate, in the same member order and with the
                // same static patterns.
                ReturnValue[intCampaignAccount].NextDate.NullPossible = (CampaignAccountListResult[intCampaignAccount]).NextDate.NullPossible;
                ReturnValue[intCampaignAccount].NextDate.TimeValue = (CampaignAccountListResult[intCampaignAccount]).NextDate.TimeValue;
                ReturnValue[intCampaignAccount].NextDate.DateValue = (CampaignAccountListResult[intCampaignAccount]).NextDate.DateValue;
                ReturnValue[intCampaignAccount].NextDate.Value = (CampaignAccountListResult[intCampaignAccount]).NextDate.Value;
                ReturnValue[intCampaignAccount].NextDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[intCampaignAccount].NextDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[intCampaignAccount].NextDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[intCampaignAccount].NextDate.Key = (CampaignAccountListResult[intCampaignAccount]).NextDate.Key;
                ReturnValue[intCampaignAccount].NextDate.OptionListDefined = (CampaignAccountListResult[intCampaignAccount]).NextDate.OptionListDefined;
                ReturnValue[intCampaignAccount].NextDate.OptionListExclusive = (CampaignAccountListResult[intCampaignAccount]).NextDate.OptionListExclusive;
                ReturnValue[intCampaignAccount].NextDate.Mandatory = (CampaignAccountListResult[intCampaignAccount]).NextDate.Mandatory;
                ReturnValue[intCampaignAccount].NextDate.OptionListId = (CampaignAccountListResult[intCampaignAccount]).NextDate.OptionListId;
                ReturnValue[intCampaignAccount].NextDate.ResourceId = (CampaignAccountListResult[intCampaignAccount]).NextDate.ResourceId;
                ReturnValue[intCampaignAccount].NextDate.Modifiable = (CampaignAccountListResult[intCampaignAccount]).NextDate.Modifiable;
                ReturnValue[intCampaignAccount].NextDate.FieldLabel = (CampaignAccountListResult[intCampaignAccount]).NextDate.FieldLabel;
                ReturnValue[intCampaignAccount].NextDate.FieldName = (CampaignAccountListResult[intCampaignAccount]).NextDate.FieldName;
                ReturnValue[intCampaignAccount].NextDate.Tag = (CampaignAccountListResult[intCampaignAccount]).NextDate.Tag;
                // Status carries a Value with MaximumValue and MinimumValue bounds instead of date
                // parts; the bounds are copied with the value, so the client receives the same
                // range limits the library item holds.
                ReturnValue[intCampaignAccount].Status.Value = (CampaignAccountListResult[intCampaignAccount]).Status.Value;
                ReturnValue[intCampaignAccount].Status.MaximumValue = (CampaignAccountListResult[intCampaignAccount]).Status.MaximumValue;
                ReturnValue[intCampaignAccount].Status.MinimumValue = (CampaignAccountListResult[intCampaignAccount]).Status.MinimumValue;
                ReturnValue[intCampaignAccount].Status.Key = (CampaignAccountListResult[intCampaignAccount]).Status.Key;
                ReturnValue[intCampaignAccount].Status.OptionListDefined = (CampaignAccountListResult[intCampaignAccount]).Status.OptionListDefined;
                ReturnValue[intCampaignAccount].Status.OptionListExclusive = (CampaignAccountListResult[intCampaignAccount]).Status.OptionListExclusive;
                ReturnValue[intCampaignAccount].Status.Mandatory = (CampaignAccountListResult[intCampaignAccount]).Status.Mandatory;
                ReturnValue[intCampaignAccount].Status.OptionListId = (CampaignAccountListResult[intCampaignAccount]).Status.OptionListId;
                ReturnValue[intCampaignAccount].Status.ResourceId = (CampaignAccountListResult[intCampaignAccount]).Status.ResourceId;
                ReturnValue[intCampaignAccount].Status.Modifiable = (CampaignAccountListResult[intCampaignAccount]).Status.Modifiable;
                ReturnValue[intCampaignAccount].Status.FieldLabel = (CampaignAccountListResult[intCampaignAccount]).Status.FieldLabel;
                ReturnValue[intCampaignAccount].Status.FieldName = (CampaignAccountListResult[intCampaignAccount]).Status.FieldName;
                ReturnValue[intCampaignAccount].Status.Tag = (CampaignAccountListResult[intCampaignAccount]).Status.Tag;
                // ActCount has the same numeric shape as Status and is copied the same way.
                ReturnValue[intCampaignAccount].ActCount.Value = (CampaignAccountListResult[intCampaignAccount]).ActCount.Value;
                ReturnValue[intCampaignAccount].ActCount.MaximumValue = (CampaignAccountListResult[intCampaignAccount]).ActCount.MaximumValue;
                ReturnValue[intCampaignAccount].ActCount.MinimumValue = (CampaignAccountListResult[intCampaignAccount]).ActCount.MinimumValue;
                ReturnValue[intCampaignAccount].ActCount.Key = (CampaignAccountListResult[intCampaignAccount]).ActCount.Key;
                ReturnValue[intCampaignAccount].ActCount.OptionListDefined = (CampaignAccountListResult[intCampaignAccount]).ActCount.OptionListDefined;
                ReturnValue[intCampaignAccount].ActCount.OptionListExclusive = (CampaignAccountListResult[intCampaignAccount]).ActCount.OptionListExclusive;
                ReturnValue[intCampaignAccount].ActCount.Mandatory = (CampaignAccountListResult[intCampaignAccount]).ActCount.Mandatory;
                ReturnValue[intCampaignAccount].ActCount.OptionListId = (CampaignAccountListResult[intCampaignAccount]).ActCount.OptionListId;
                ReturnValue[intCampaignAccount].ActCount.ResourceId = (CampaignAccountListResult[intCampaignAccount]).ActCount.ResourceId;
                ReturnValue[intCampaignAccount].ActCount.Modifiable = (CampaignAccountListResult[intCampaignAccount]).ActCount.Modifiable;
                ReturnValue[intCampaignAccount].ActCount.FieldLabel = (CampaignAccountListResult[intCampaignAccount]).ActCount.FieldLabel;
                ReturnValue[intCampaignAccount].ActCount.FieldName = (CampaignAccountListResult[intCampaignAccount]).ActCount.FieldName;
                ReturnValue[intCampaignAccount].ActCount.Tag = (CampaignAccountListResult[intCampaignAccount]).ActCount.Tag;
                // ActFlag also uses the numeric shape with minimum and maximum bounds.
                ReturnValue[intCampaignAccount].ActFlag.Value = (CampaignAccountListResult[intCampaignAccount]).ActFlag.Value;
                ReturnValue[intCampaignAccount].ActFlag.MaximumValue = (CampaignAccountListResult[intCampaignAccount]).ActFlag.MaximumValue;
                ReturnValue[intCampaignAccount].ActFlag.MinimumValue = (CampaignAccountListResult[intCampaignAccount]).ActFlag.MinimumValue;
                ReturnValue[intCampaignAccount].ActFlag.Key = (CampaignAccountListResult[intCampaignAccount]).ActFlag.Key;
                ReturnValue[intCampaignAccount].ActFlag.OptionListDefined = (CampaignAccountListResult[intCampaignAccount]).ActFlag.OptionListDefined;
                ReturnValue[intCampaignAccount].ActFlag.OptionListExclusive = (CampaignAccountListResult[intCampaignAccount]).ActFlag.OptionListExclusive;
                ReturnValue[intCampaignAccount].ActFlag.Mandatory = (CampaignAccountListResult[intCampaignAccount]).ActFlag.Mandatory;
                ReturnValue[intCampaignAccount].ActFlag.OptionListId = (CampaignAccountListResult[intCampaignAccount]).ActFlag.OptionListId;
                ReturnValue[intCampaignAccount].ActFlag.ResourceId = (CampaignAccountListResult[intCampaignAccount]).ActFlag.ResourceId;
                ReturnValue[intCampaignAccount].ActFlag.Modifiable = (CampaignAccountListResult[intCampaignAccount]).ActFlag.Modifiable;
                ReturnValue[intCampaignAccount].ActFlag.FieldLabel = (CampaignAccountListResult[intCampaignAccount]).ActFlag.FieldLabel;
                ReturnValue[intCampaignAccount].ActFlag.FieldName = (CampaignAccountListResult[intCampaignAccount]).ActFlag.FieldName;
                ReturnValue[intCampaignAccount].ActFlag.Tag = (CampaignAccountListResult[intCampaignAccount]).ActFlag.Tag;
                // ClientName is a text field: whether it must hold a user key or a user-or-group
                // key, and its minimum and maximum character counts, are copied before the Value
                // and the shared metadata.
                ReturnValue[intCampaignAccount].ClientName.MustBeUserOrGroupKey = (CampaignAccountListResult[intCampaignAccount]).ClientName.MustBeUserOrGroupKey;
                ReturnValue[intCampaignAccount].ClientName.MustBeUserKey = (CampaignAccountListResult[intCampaignAccount]).ClientName.MustBeUserKey;
                ReturnValue[intCampaignAccount].ClientName.MaximumCharacters = (CampaignAccountListResult[intCampaignAccount]).ClientName.MaximumCharacters;
                ReturnValue[intCampaignAccount].ClientName.MinimumCharacters = (CampaignAccountListResult[intCampaignAccount]).ClientName.MinimumCharacters;
                ReturnValue[intCampaignAccount].ClientName.Value = (CampaignAccountListResult[intCampaignAccount]).ClientName.Value;
                ReturnValue[intCampaignAccount].ClientName.Key = (CampaignAccountListResult[intCampaignAccount]).ClientName.Key;
                ReturnValue[intCampaignAccount].ClientName.OptionListDefined = (CampaignAccountListResult[intCampaignAccount]).ClientName.OptionListDefined;
                ReturnValue[intCampaignAccount].ClientName.OptionListExclusive = (CampaignAccountListResult[intCampaignAccount]).ClientName.OptionListExclusive;
                ReturnValue[intCampaignAccount].ClientName.Mandatory = (CampaignAccountListResult[intCampaignAccount]).ClientName.Mandatory;
                ReturnValue[intCampaignAccount].ClientName.OptionListId = (CampaignAccountListResult[intCampaignAccount]).ClientName.OptionListId;
                ReturnValue[intCampaignAccount].ClientName.ResourceId = (CampaignAccountListResult[intCampaignAccount]).ClientName.ResourceId;
                ReturnValue[intCampaignAccount].ClientName.Modifiable = (CampaignAccountListResult[intCampaignAccount]).ClientName.Modifiable;
                ReturnValue[intCampaignAccount].ClientName.FieldLabel = (CampaignAccountListResult[intCampaignAccount]).ClientName.FieldLabel;
                ReturnValue[intCampaignAccount].ClientName.FieldName = (CampaignAccountListResult[intCampaignAccount]).ClientName.FieldName;
                ReturnValue[intCampaignAccount].ClientName.Tag = (CampaignAccountListResult[intCampaignAccount]).ClientName.Tag;
                // ClientEmail mirrors ClientName member for member.
                ReturnValue[intCampaignAccount].ClientEmail.MustBeUserOrGroupKey = (CampaignAccountListResult[intCampaignAccount]).ClientEmail.MustBeUserOrGroupKey;
                ReturnValue[intCampaignAccount].ClientEmail.MustBeUserKey = (CampaignAccountListResult[intCampaignAccount]).ClientEmail.MustBeUserKey;
                ReturnValue[intCampaignAccount].ClientEmail.MaximumCharacters = (CampaignAccountListResult[intCampaignAccount]).ClientEmail.MaximumCharacters;
                ReturnValue[intCampaignAccount].ClientEmail.MinimumCharacters = (CampaignAccountListResult[intCampaignAccount]).ClientEmail.MinimumCharacters;
                ReturnValue[intCampaignAccount].ClientEmail.Value = (CampaignAccountListResult[intCampaignAccount]).ClientEmail.Value;
                ReturnValue[intCampaignAccount].ClientEmail.Key = (CampaignAccountListResult[intCampaignAccount]).ClientEmail.Key;
                ReturnValue[intCampaignAccount].ClientEmail.OptionListDefined = (CampaignAccountListResult[intCampaignAccount]).ClientEmail.OptionListDefined;
                ReturnValue[intCampaignAccount].ClientEmail.OptionListExclusive = (CampaignAccountListResult[intCampaignAccount]).ClientEmail.OptionListExclusive;
                ReturnValue[intCampaignAccount].ClientEmail.Mandatory = (CampaignAccountListResult[intCampaignAccount]).ClientEmail.Mandatory;
                ReturnValue[intCampaignAccount].ClientEmail.OptionListId = (CampaignAccountListResult[intCampaignAccount]).ClientEmail.OptionListId;
                ReturnValue[intCampaignAccount].ClientEmail.ResourceId = (CampaignAccountListResult[intCampaignAccount]).ClientEmail.ResourceId;
                ReturnValue[intCampaignAccount].ClientEmail.Modifiable = (CampaignAccountListResult[intCampaignAccount]).ClientEmail.Modifiable;
                ReturnValue[intCampaignAccount].ClientEmail.FieldLabel = (CampaignAccountListResult[intCampaignAccount]).ClientEmail.FieldLabel;
                ReturnValue[intCampaignAccount].ClientEmail.FieldName = (CampaignAccountListResult[intCampaignAccount]).ClientEmail.FieldName;
                ReturnValue[intCampaignAccount].ClientEmail.Tag = (CampaignAccountListResult[intCampaignAccount]).ClientEmail.Tag;
                // OwnerAddressBook and Key are assigned directly on the CampaignAccount rather
                // than on one of its fields, closing the copy for this row.
                ReturnValue[intCampaignAccount].OwnerAddressBook = (CampaignAccountListResult[intCampaignAccount]).OwnerAddressBook;
                ReturnValue[intCampaignAccount].Key = (CampaignAccountListResult[intCampaignAccount]).Key;
            }
        }
        catch (MxException e) {
            // Reached when the list read or the copy raises an MxException; in that case
            // ReturnValue may already hold the new array, so callers must act on the false result
            // rather than on the array.
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bResult;
    }

    /// <summary>
    /// Returns the start date of the second quarter of the fiscal year.
    /// </summary>
    /// <param name="sLoginString">Login string of authenticated user</param>
    /// <param name="fiscalYear">4-digit year</param>
    /// <param name="ReturnValue">Startdate</param>
    /// <param name="errMsg">Error message</param>
    /// <returns>true if successful</returns>
    [WebMethod()]
    public bool ArticleAccessGetQ2StartDate(string sLoginString, int fiscalYear,
                                        ref string ReturnValue, out ErrorMessage errMsg) {
        bool bResult = true;
        errMsg = null;
        try {
            AddressBookMaster ABM = GetAddressBookMaster();
            // An ArticleAccess object serves the Q2 date.
            ArticleAccess ArticleAccess = ABM.CreateArticleAccess(sLoginString);
            ArticleAccess.PopulateFieldLabels = false;
            // Unlike the Q1 and Q4 methods this returns a start date, not an end date, but takes
            // fiscalYear the same way and returns a library-formatted string.
            ReturnValue = ArticleAccess.GetQ2StartDate(fiscalYear);
        }
        catch (MxException e) {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bResult;
    }

    /// <summary>
    /// Currency Symbol
    /// </summary>
    /// <param name="sLoginString">Login string of authenticated user</param>
    /// <param name="sCurrencyKey">Key of Currency</param>
    /// <param name="ReturnValue">Currency Symbol</param>
    /// <param name="errMsg">Error message</param>
    /// <returns>true if successful</returns>
    [WebMethod()]
    public bool CustomAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg) {
        bool bResult = true;
        errMsg = null;
        try {
            AddressBookMaster ABM = GetAddressBookMaster();
            // The currency symbol is read through a CustomAccess object.
            CustomAccess CustomAccess = ABM.CreateCustomAccess(sLoginString);
            CustomAccess.PopulateFieldLabels = false;
            // sCurrencyKey goes to ReadCurrencyPrefix unchanged;
            // ColoringRuleAccessReadCurrencyPrefix reads the same kind of value with the same key
            // argument through a ColoringRuleAccess object.
            ReturnValue = CustomAccess.ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (MxException e) {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bResult;
    }

    /// <summary>
    /// Sets the Email Signature for the User of the current Login 
    /// </summary>
    /// <param name="sLoginString">Login string of authenticated user</param>
    /// <param name="signature">The signature to be set</param>
    /// <param name="applicationFolderPath">The application's root folder path.</param>
    /// <param name="errMsg">Error message</param>
    /// <returns>true if successful</returns>
    [WebMethod()]
    public bool EmailAccessSetEmailSignature(string sLoginString, string signature, string applicationFolderPath, 
                                                out ErrorMessage errMsg) {
        // This method has no ReturnValue: success is reported only by the true result, and errMsg
        // is its only output.
        bool bResult = true;
        errMsg = null;
        try {
            AddressBookMaster ABM = GetAddressBookMaster();
            EmailAccess EmailAccess = ABM.CreateEmailAccess(sLoginString);
            EmailAccess.PopulateFieldLabels = false;
            // signature and applicationFolderPath are both passed straight to SetEmailSignature,
            // which returns nothing here, so a completed call is the only confirmation.
            EmailAccess.SetEmailSignature(signature, applicationFolderPath);
        }
        catch (MxException e) {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bResult;
    }

    /// <summary>
    /// The literal corresponding to 'this month' to use in the DateRange query token
    /// </summary>
    /// <param name="ReturnValue">"this month"</param>
    /// <param name="errMsg">Error message</param>
    /// <returns>true if successful</returns>
    [WebMethod()]
    public bool MxSearchStringGetDateThisMonthCode(ref string ReturnValue, out ErrorMessage errMsg) {
        // The same result-flag and error wrapping is used as in the other methods, so callers can
        // treat every method alike.
        bool bResult = true;
        errMsg = null;
        try {
            // No login string is taken and no access object is created; the code is read from a
            // static member of MxSearchString.
            ReturnValue = MxSearchString.DateThisMonthCode;
        }
        catch (MxException e) {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bResult;
    }
    
}
