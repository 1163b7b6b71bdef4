/*
 * Exposes web methods that each forward one request to a data-access object and report the outcome
 * as a bool plus an ErrorMessage. Every method follows the same sequence: get the
 * AddressBookMaster, create an access object bound to the caller's login string, set
 * PopulateFieldLabels to false, make one call, and pass any result back through a ref parameter.
 * An MxException thrown anywhere in that sequence becomes a false return, with errMsg built from
 * the exception's ErrorDetail and ErrorMessage. Other exception types are not caught here and
 * propagate to the caller. The group-list method is the only one that rebuilds a returned
 * collection, copying each item field by field into a new array.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Returns the groups for the logged-in user as new Group objects whose values are copied from
    /// the list the access object returns, so the caller gets no references into that list.
    /// </summary>
    [WebMethod]
    public bool OptionAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg) {
        // Only the catch sets this to false, so any path that finishes without an MxException
        // reports success.
        bool bReturn = true;
        // errMsg is an out parameter and must be assigned before every return; null is what a
        // successful call leaves behind.
        errMsg = null;
        try {
            // A new access object is created on each request and held only in a local, so nothing
            // carries over between web calls.
            AddressBookMaster oMaster = GetAddressBookMaster();
            // The login string is used twice: once to create the access object and again as the
            // argument to the query below.
            OptionAccess access = oMaster.CreateOptionAccess( sLoginString); 
            // This is set before the query, so the query runs with the option off; the FieldLabel
            // values copied below are whatever the returned items carry.
            access.PopulateFieldLabels = false;
            GroupList oValue = access.GetGroupListForLoggedInUser(sLoginString);
            // The array is sized from the list count, so an empty list gives a zero-length array,
            // not null. Because ReturnValue is assigned before the loop, the caller already sees
            // this array while it is still being filled.
            ReturnValue = new Group[oValue.Count];
            for (int i = 0; i < oValue.Count; i++) {
                // The writes below reach into InternalGroupId, Name and Id on the new Group, so
                // they rely on the Group constructor creating those objects. A
                // NullReferenceException here would not be caught by the MxException handler.
                ReturnValue[i] = new Group();
                // The same fifteen properties are copied, in the same order, for each of
                // InternalGroupId, Name and Id. Adding a property to the field type means adding a
                // line to all three blocks.
                ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = oValue[i].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i].InternalGroupId.MustBeUserKey = oValue[i].InternalGroupId.MustBeUserKey;
                ReturnValue[i].InternalGroupId.MaximumCharacters = oValue[i].InternalGroupId.MaximumCharacters;
                ReturnValue[i].InternalGroupId.MinimumCharacters = oValue[i].InternalGroupId.MinimumCharacters;
                ReturnValue[i].InternalGroupId.Value = oValue[i].InternalGroupId.Value;
                ReturnValue[i].InternalGroupId.Key = oValue[i].InternalGroupId.Key;
                ReturnValue[i].InternalGroupId.OptionListDefined = oValue[i].InternalGroupId.OptionListDefined;
                ReturnValue[i].InternalGroupId.OptionListExclusive = oValue[i].InternalGroupId.OptionListExclusive;
                ReturnValue[i].InternalGroupId.Mandatory = oValue[i].InternalGroupId.Mandatory;
                ReturnValue[i].InternalGroupId.OptionListId = oValue[i].InternalGroupId.OptionListId;
                ReturnValue[i].InternalGroupId.ResourceId = oValue[i].InternalGroupId.ResourceId;
                ReturnValue[i].InternalGroupId.Modifiable = oValue[i].InternalGroupId.Modifiable;
                ReturnValue[i].InternalGroupId.FieldLabel = oValue[i].InternalGroupId.FieldLabel;
                ReturnValue[i].InternalGroupId.FieldName = oValue[i].InternalGroupId.FieldName;
                ReturnValue[i].InternalGroupId.Tag = oValue[i].InternalGroupId.Tag;
                // This block copies the Name field with the same fifteen assignments used for
                // InternalGroupId.
                ReturnValue[i].Name.MustBeUserOrGroupKey = oValue[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = oValue[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = oValue[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = oValue[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = oValue[i].Name.Value;
                ReturnValue[i].Name.Key = oValue[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = oValue[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = oValue[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = oValue[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = oValue[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = oValue[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = oValue[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = oValue[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = oValue[i].Name.FieldName;
                ReturnValue[i].Name.Tag = oValue[i].Name.Tag;
                // This block copies the Id field, again with the same fifteen assignments.
                ReturnValue[i].Id.MustBeUserOrGroupKey = oValue[i].Id.MustBeUserOrGroupKey;
                ReturnValue[i].Id.MustBeUserKey = oValue[i].Id.MustBeUserKey;
                ReturnValue[i].Id.MaximumCharacters = oValue[i].Id.MaximumCharacters;
                ReturnValue[i].Id.MinimumCharacters = oValue[i].Id.MinimumCharacters;
                ReturnValue[i].Id.Value = oValue[i].Id.Value;
                ReturnValue[i].Id.Key = oValue[i].Id.Key;
                ReturnValue[i].Id.OptionListDefined = oValue[i].Id.OptionListDefined;
                ReturnValue[i].Id.OptionListExclusive = oValue[i].Id.OptionListExclusive;
                ReturnValue[i].Id.Mandatory = oValue[i].Id.Mandatory;
                ReturnValue[i].Id.OptionListId = oValue[i].Id.OptionListId;
                ReturnValue[i].Id.ResourceId = oValue[i].Id.ResourceId;
                ReturnValue[i].Id.Modifiable = oValue[i].Id.Modifiable;
                ReturnValue[i].Id.FieldLabel = oValue[i].Id.FieldLabel;
                ReturnValue[i].Id.FieldName = oValue[i].Id.FieldName;
                ReturnValue[i].Id.Tag = oValue[i].Id.Tag;
                // Apart from the three field objects, only OwnerAddressBook and Key are copied at
                // the top level of each Group.
                ReturnValue[i].OwnerAddressBook = oValue[i].OwnerAddressBook;
                ReturnValue[i].Key = oValue[i].Key;
            }
        } catch (MxException oMxException) {
            // This runs on an MxException from any step above. If the exception came from inside
            // the copy loop, ReturnValue keeps the new array, and entries after the failing index
            // are still null.
            bReturn = false;
            errMsg = new ErrorMessage();
            // The exception's ErrorDetail and ErrorMessage are mapped onto a new ErrorMessage;
            // nothing else from the exception is passed on.
            errMsg.Detail = oMxException.ErrorDetail;
            errMsg.Message = oMxException.ErrorMessage;
        }
        return bReturn;
    }
    
    /// <summary>
    /// Gets a display string for a FiscalYearStartMonth. month is declared ref, but the code only
    /// passes it through a local and writes it back.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref string ReturnValue, out ErrorMessage errMsg) {
        bool bReturn = true;
        errMsg = null;
        try {
            AddressBookMaster oMaster = GetAddressBookMaster();
            CSCaseAccess access = oMaster.CreateCSCaseAccess( sLoginString); 
            access.PopulateFieldLabels = false;
            // xmonth is passed to GetMonthName without ref, so the call cannot rebind the
            // variable. The write-back therefore returns the same month value the caller sent.
            FiscalYearStartMonth xmonth;
            xmonth = month;
            // If GetMonthName throws, the catch runs before the write-back, so both month and
            // ReturnValue keep the caller's values.
            ReturnValue = access.GetMonthName(xmonth);
            month = xmonth;
        } catch (MxException oMxException) {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxException.ErrorDetail;
            errMsg.Message = oMxException.ErrorMessage;
        }
        return bReturn;
    }
    
    /// <summary>
    /// folderKey, name and ignoreKey are passed to the access object unchanged. The answer arrives
    /// in ReturnValue, while the method's own bool only says whether the call completed without an
    /// MxException.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessIsCSCaseUdfSetupNameTakenInFolder(string sLoginString, string folderKey, string name, string ignoreKey, ref bool ReturnValue, out ErrorMessage errMsg) {
        bool bReturn = true;
        errMsg = null;
        try {
            AddressBookMaster oMaster = GetAddressBookMaster();
            DetailFieldAccess access = oMaster.CreateDetailFieldAccess( sLoginString); 
            access.PopulateFieldLabels = false;
            // A false ReturnValue and a failed call are separate outcomes; on failure ReturnValue
            // is left as the caller supplied it.
            ReturnValue = access.IsCSCaseUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        } catch (MxException oMxException) {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxException.ErrorDetail;
            errMsg.Message = oMxException.ErrorMessage;
        }
        return bReturn;
    }
    
    /// <summary>
    /// This method has no ReturnValue, so the bool and errMsg are the only signal of whether the
    /// move ran.
    /// </summary>
    [WebMethod]
    public bool UdfAccessUdfSetupMoveDown(string sLoginString, string udfSetupKey, out ErrorMessage errMsg) {
        bool bReturn = true;
        errMsg = null;
        try {
            AddressBookMaster oMaster = GetAddressBookMaster();
            UdfAccess access = oMaster.CreateUdfAccess( sLoginString); 
            access.PopulateFieldLabels = false;
            // udfSetupKey is passed unchecked; any rejection of the key shows up only if the
            // access object throws an MxException.
            access.UdfSetupMoveDown(udfSetupKey);
        } catch (MxException oMxException) {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxException.ErrorDetail;
            errMsg.Message = oMxException.ErrorMessage;
        }
        return bReturn;
    }
    
    /// <summary>
    /// fiscalYear is passed through as given, and the Q4 end date comes back as a string formatted
    /// by the access object.
    /// </summary>
    [WebMethod]
    public bool CampaignAccountAccessGetQ4EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        bool bReturn = true;
        errMsg = null;
        try {
            AddressBookMaster oMaster = GetAddressBookMaster();
            CampaignAccountAccess access = oMaster.CreateCampaignAccountAccess( sLoginString); 
            access.PopulateFieldLabels = false;
            // ReturnValue is assigned only after the call returns, so a failure leaves the
            // caller's string unchanged.
            ReturnValue = access.GetQ4EndDate(fiscalYear);
        } catch (MxException oMxException) {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxException.ErrorDetail;
            errMsg.Message = oMxException.ErrorMessage;
        }
        return bReturn;
    }
    
    /// <summary>
    /// The only input is the login string; the quarter start date is worked out by the access
    /// object.
    /// </summary>
    [WebMethod]
    public bool TeamAccessGetNextQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool bReturn = true;
        errMsg = null;
        try {
            AddressBookMaster oMaster = GetAddressBookMaster();
            TeamAccess access = oMaster.CreateTeamAccess( sLoginString); 
            access.PopulateFieldLabels = false;
            ReturnValue = access.GetNextQuarterStartDate();
        } catch (MxException oMxException) {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxException.ErrorDetail;
            errMsg.Message = oMxException.ErrorMessage;
        }
        return bReturn;
    }
    
    /// <summary>
    /// Same shape as the Q4 methods, but it asks a NewsItemAccess for the Q2 end date of
    /// fiscalYear.
    /// </summary>
    [WebMethod]
    public bool NewsItemAccessGetQ2EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        bool bReturn = true;
        errMsg = null;
        try {
            AddressBookMaster oMaster = GetAddressBookMaster();
            NewsItemAccess access = oMaster.CreateNewsItemAccess( sLoginString); 
            access.PopulateFieldLabels = false;
            ReturnValue = access.GetQ2EndDate(fiscalYear);
        } catch (MxException oMxException) {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxException.ErrorDetail;
            errMsg.Message = oMxException.ErrorMessage;
        }
        return bReturn;
    }
    
    /// <summary>
    /// Deletes by sKey and returns no value; success means only that no MxException was thrown.
    /// </summary>
    [WebMethod]
    public bool NewsItemAccessDelete(string sLoginString, string sKey, out ErrorMessage errMsg) {
        bool bReturn = true;
        errMsg = null;
        try {
            AddressBookMaster oMaster = GetAddressBookMaster();
            NewsItemAccess access = oMaster.CreateNewsItemAccess( sLoginString); 
            access.PopulateFieldLabels = false;
            access.Delete(sKey);
        } catch (MxException oMxException) {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxException.ErrorDetail;
            errMsg.Message = oMxException.ErrorMessage;
        }
        return bReturn;
    }
    
    /// <summary>
    /// Returns the logged-in user's key, with the user identified through the login string used to
    /// create the access object.
    /// </summary>
    [WebMethod]
    public bool SearchCatalogAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool bReturn = true;
        errMsg = null;
        try {
            AddressBookMaster oMaster = GetAddressBookMaster();
            SearchCatalogAccess access = oMaster.CreateSearchCatalogAccess( sLoginString); 
            access.PopulateFieldLabels = false;
            ReturnValue = access.GetLoggedInUserKey();
        } catch (MxException oMxException) {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxException.ErrorDetail;
            errMsg.Message = oMxException.ErrorMessage;
        }
        return bReturn;
    }
    
    /// <summary>
    /// Same as CampaignAccountAccessGetQ4EndDate, except the call goes through a CampaignAccess
    /// object.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessGetQ4EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        bool bReturn = true;
        errMsg = null;
        try {
            AddressBookMaster oMaster = GetAddressBookMaster();
            CampaignAccess access = oMaster.CreateCampaignAccess( sLoginString); 
            access.PopulateFieldLabels = false;
            ReturnValue = access.GetQ4EndDate(fiscalYear);
        } catch (MxException oMxException) {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxException.ErrorDetail;
            errMsg.Message = oMxException.ErrorMessage;
        }
        return bReturn;
    }
    
    /// <summary>
    /// sCurrencyKey goes straight to ReadCurrencyPrefix, and the prefix string is returned through
    /// ReturnValue.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg) {
        bool bReturn = true;
        errMsg = null;
        try {
            AddressBookMaster oMaster = GetAddressBookMaster();
            CSCaseAccess access = oMaster.CreateCSCaseAccess( sLoginString); 
            access.PopulateFieldLabels = false;
            ReturnValue = access.ReadCurrencyPrefix(sCurrencyKey);
        } catch (MxException oMxException) {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxException.ErrorDetail;
            errMsg.Message = oMxException.ErrorMessage;
        }
        return bReturn;
    }
    
    /// <summary>
    /// The flag comes back in ReturnValue. As with the other bool queries, the method's own return
    /// value only reports whether the call completed.
    /// </summary>
    [WebMethod]
    public bool EmailAccessIsEmailLoggingDefinedForLoggedInUser(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg) {
        bool bReturn = true;
        errMsg = null;
        try {
            AddressBookMaster oMaster = GetAddressBookMaster();
            EmailAccess access = oMaster.CreateEmailAccess( sLoginString); 
            access.PopulateFieldLabels = false;
            ReturnValue = access.IsEmailLoggingDefinedForLoggedInUser();
        } catch (MxException oMxException) {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxException.ErrorDetail;
            errMsg.Message = oMxException.ErrorMessage;
        }
        return bReturn;
    }
    
    /// <summary>
    /// This is the EmailAccess version of the Q4 end date lookup, with the same argument and the
    /// same string result.
    /// </summary>
    [WebMethod]
    public bool EmailAccessGetQ4EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        bool bReturn = true;
        errMsg = null;
        try {
            AddressBookMaster oMaster = GetAddressBookMaster();
            EmailAccess access = oMaster.CreateEmailAccess( sLoginString); 
            access.PopulateFieldLabels = false;
            ReturnValue = access.GetQ4EndDate(fiscalYear);
        } catch (MxException oMxException) {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxException.ErrorDetail;
            errMsg.Message = oMxException.ErrorMessage;
        }
        return bReturn;
    }
    
    /// <summary>
    /// Reads the fiscal year start month into a local before copying it to ReturnValue. If the read
    /// throws, ReturnValue keeps the caller's value.
    /// </summary>
    [WebMethod]
    public bool CustomAccessReadFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg) {
        bool bReturn = true;
        errMsg = null;
        try {
            AddressBookMaster oMaster = GetAddressBookMaster();
            CustomAccess access = oMaster.CreateCustomAccess( sLoginString); 
            access.PopulateFieldLabels = false;
            FiscalYearStartMonth xReturnValue;
            xReturnValue = access.ReadFiscalYearStartMonth();
            ReturnValue = xReturnValue;
        } catch (MxException oMxException) {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxException.ErrorDetail;
            errMsg.Message = oMxException.ErrorMessage;
        }
        return bReturn;
    }
}
