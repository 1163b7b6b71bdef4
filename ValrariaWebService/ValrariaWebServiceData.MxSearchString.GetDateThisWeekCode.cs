/*
 * Exposes Valraria.Data lookups as web methods that report success through a bool return and hand
 * back data through a ref parameter. The first method reads DateThisWeekCode straight off
 * MxSearchString. Every other method gets an AddressBookMaster, creates an access object from the
 * caller's login string, turns off PopulateFieldLabels and makes one call. Results are copied into
 * service-side types where needed. Only MxException is caught and turned into an ErrorMessage with
 * a false return; any other exception leaves the method.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Needs no login string and builds no access object, unlike the other methods here.
    /// </summary>
    [WebMethod]
    public bool MxSearchStringGetDateThisWeekCode(ref string ReturnValue, out ErrorMessage errMsg) {
        bool returnCode = true;
        // An out parameter must be assigned on every path, so errMsg is set to null up front;
        // callers can treat null as "no error" whenever the method returns true.
        errMsg = null;
        
        try {        
            // ReturnValue is ref, so if this read throws, the caller's original string is left
            // unchanged.
            ReturnValue = MxSearchString.DateThisWeekCode;
        }   
        catch(MxException exception) {
            // On failure the bool is the signal; ReturnValue is not reset, so callers must check
            // the return before using it.
            returnCode = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }
        
        // Reaches here on both paths: true with errMsg null, or false with errMsg filled from the
        // exception.
        return returnCode;
    }

    /// <summary>
    /// The currency key, amount and effective date string are passed through unparsed; any
    /// validation or conversion happens inside CalculateCorporateCurrencyEquivalent.
    /// </summary>
    [WebMethod]
    public bool CustomAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg) {
        bool returnCode = true;
        errMsg = null;
        
        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            CustomAccess customAccess = addressBookMaster.CreateCustomAccess(sLoginString);
            // Set before the call, as in each method here that creates an access object.
            customAccess.PopulateFieldLabels = false;

            // ReturnValue is assigned only after the call succeeds, so an MxException leaves the
            // caller's double untouched.
            ReturnValue = customAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }

        catch(MxException exception) {
            returnCode = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }
	
        return returnCode;
    }

    [WebMethod]
    public bool CampaignAccessGetMessageBodyDescription(string sLoginString, string messageBodyKey, ref string ReturnValue, out ErrorMessage errMsg) {
        bool returnCode = true;
        errMsg = null;
        
        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            CampaignAccess campaignAccess = addressBookMaster.CreateCampaignAccess(sLoginString);
            campaignAccess.PopulateFieldLabels = false;

            // The message body key goes through as given, and the description string comes back
            // unchanged.
            ReturnValue = campaignAccess.GetMessageBodyDescription(messageBodyKey);
        }

        catch(MxException exception) {
            returnCode = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }
	
        return returnCode;
    }

    [WebMethod]
    public bool CSCaseAccessReadFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg) {
        bool returnCode = true;
        errMsg = null;
        
        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            CSCaseAccess cSCaseAccess = addressBookMaster.CreateCSCaseAccess(sLoginString);
            cSCaseAccess.PopulateFieldLabels = false;

            // The data layer returns its own FiscalYearStartMonth enum, which is distinct from the
            // service's type of the same name.
            Valraria.Data.FiscalYearStartMonth valrariaReturnValue = cSCaseAccess.ReadFiscalYearStartMonth();
            ReturnValue = FiscalYearStartMonth.January;
            // An explicit cast between enums maps by underlying number, so both enums must keep
            // the same numeric values; an unmatched value would still cast without error and
            // arrive as an unnamed number.
            ReturnValue = (FiscalYearStartMonth)valrariaReturnValue;
        }

        catch(MxException exception) {
            returnCode = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }
	
        return returnCode;
    }

    [WebMethod]
    public bool UdfAccessGetLastQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool returnCode = true;
        errMsg = null;
        
        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            UdfAccess udfAccess = addressBookMaster.CreateUdfAccess(sLoginString);
            udfAccess.PopulateFieldLabels = false;

            // The date comes back as a string, not a DateTime, so its format is whatever
            // GetLastQuarterEndDate produces.
            ReturnValue = udfAccess.GetLastQuarterEndDate();
        }

        catch(MxException exception) {
            returnCode = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }
	
        return returnCode;
    }

    [WebMethod]
    public bool GroupAccessGetGroupPermissionRights(string sLoginString, string groupKey, ref Right[] ReturnValue, out ErrorMessage errMsg) {
        bool returnCode = true;
        errMsg = null;
        
        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            GroupAccess groupAccess = addressBookMaster.CreateGroupAccess(sLoginString);
            groupAccess.PopulateFieldLabels = false;

            // The list can hold several subclasses of Right, and each entry is copied into the
            // service-side class with the same name.
            Valraria.Data.RightList valrariaReturnValue = groupAccess.GetGroupPermissionRights(groupKey);
            // The array length equals the list's Count, so an empty list gives an empty array
            // rather than null, and indexes line up one to one.
            ReturnValue = new Right[valrariaReturnValue.Count];
            for (int rowCounter = 0; rowCounter < valrariaReturnValue.Count; rowCounter++) {
                    // Null entries stay null at the same index instead of being skipped.
                    if(valrariaReturnValue[rowCounter] == null)
                        ReturnValue[rowCounter] = null;
                    else if (valrariaReturnValue[rowCounter].GetType() == typeof(Valraria.Data.SecurityPermissions)) {
                        // GetType() equality matches only the exact class; a further subclass of
                        // SecurityPermissions would not match here and would fall through to the
                        // plain Right branch.
                        ReturnValue[rowCounter] = new SecurityPermissions();
                        (ReturnValue[rowCounter] as SecurityPermissions).Delete = (valrariaReturnValue[rowCounter] as Valraria.Data.SecurityPermissions).Delete;
                        (ReturnValue[rowCounter] as SecurityPermissions).Modify = (valrariaReturnValue[rowCounter] as Valraria.Data.SecurityPermissions).Modify;
                        (ReturnValue[rowCounter] as SecurityPermissions).Insert = (valrariaReturnValue[rowCounter] as Valraria.Data.SecurityPermissions).Insert;
                        (ReturnValue[rowCounter] as SecurityPermissions).Read = (valrariaReturnValue[rowCounter] as Valraria.Data.SecurityPermissions).Read;
                        (ReturnValue[rowCounter] as SecurityPermissions).RightCode = (valrariaReturnValue[rowCounter] as Valraria.Data.SecurityPermissions).RightCode;
                        (ReturnValue[rowCounter] as SecurityPermissions).OwnerAddressBook = (valrariaReturnValue[rowCounter] as Valraria.Data.SecurityPermissions).OwnerAddressBook;
                        (ReturnValue[rowCounter] as SecurityPermissions).Key = (valrariaReturnValue[rowCounter] as Valraria.Data.SecurityPermissions).Key;
                    }
                    else if (valrariaReturnValue[rowCounter].GetType() == typeof(Valraria.Data.SecurityPrinting)) {
                        // SecurityPrinting, SecurityRole and SecurityPrivilege each copy Access,
                        // RightCode, OwnerAddressBook and Key, but they stay separate branches
                        // because each must create its own service type.
                        ReturnValue[rowCounter] = new SecurityPrinting();
                        (ReturnValue[rowCounter] as SecurityPrinting).Access = (valrariaReturnValue[rowCounter] as Valraria.Data.SecurityPrinting).Access;
                        (ReturnValue[rowCounter] as SecurityPrinting).RightCode = (valrariaReturnValue[rowCounter] as Valraria.Data.SecurityPrinting).RightCode;
                        (ReturnValue[rowCounter] as SecurityPrinting).OwnerAddressBook = (valrariaReturnValue[rowCounter] as Valraria.Data.SecurityPrinting).OwnerAddressBook;
                        (ReturnValue[rowCounter] as SecurityPrinting).Key = (valrariaReturnValue[rowCounter] as Valraria.Data.SecurityPrinting).Key;
                    }
                    else if (valrariaReturnValue[rowCounter].GetType() == typeof(Valraria.Data.SecurityRole)) {
                        ReturnValue[rowCounter] = new SecurityRole();
                        (ReturnValue[rowCounter] as SecurityRole).Access = (valrariaReturnValue[rowCounter] as Valraria.Data.SecurityRole).Access;
                        (ReturnValue[rowCounter] as SecurityRole).RightCode = (valrariaReturnValue[rowCounter] as Valraria.Data.SecurityRole).RightCode;
                        (ReturnValue[rowCounter] as SecurityRole).OwnerAddressBook = (valrariaReturnValue[rowCounter] as Valraria.Data.SecurityRole).OwnerAddressBook;
                        (ReturnValue[rowCounter] as SecurityRole).Key = (valrariaReturnValue[rowCounter] as Valraria.Data.SecurityRole).Key;
                    }
                    else if (valrariaReturnValue[rowCounter].GetType() == typeof(Valraria.Data.SecurityPrivilege)) {
                        // Same four-field copy as the two branches above, for SecurityPrivilege.
                        ReturnValue[rowCounter] = new SecurityPrivilege();
                        (ReturnValue[rowCounter] as SecurityPrivilege).Access = (valrariaReturnValue[rowCounter] as Valraria.Data.SecurityPrivilege).Access;
                        (ReturnValue[rowCounter] as SecurityPrivilege).RightCode = (valrariaReturnValue[rowCounter] as Valraria.Data.SecurityPrivilege).RightCode;
                        (ReturnValue[rowCounter] as SecurityPrivilege).OwnerAddressBook = (valrariaReturnValue[rowCounter] as Valraria.Data.SecurityPrivilege).OwnerAddressBook;
                        (ReturnValue[rowCounter] as SecurityPrivilege).Key = (valrariaReturnValue[rowCounter] as Valraria.Data.SecurityPrivilege).Key;
                    }
                    else {
                        // Any unrecognized type becomes a plain Right with only OwnerAddressBook
                        // and Key, so subclass-specific fields are dropped for it.
                        ReturnValue[rowCounter] = new Right();
                        ReturnValue[rowCounter].OwnerAddressBook = valrariaReturnValue[rowCounter].OwnerAddressBook;
                        ReturnValue[rowCounter].Key = valrariaReturnValue[rowCounter].Key;
                    }
            }
        }

        catch(MxException exception) {
            // If the exception comes from GetGroupPermissionRights, ReturnValue still holds the
            // caller's array, because it is reassigned only after that call returns.
            returnCode = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }
	
        return returnCode;
    }

    [WebMethod]
    public bool CSCaseAccessIsUserNotificationTemplateDefinedForCSCaseAssign(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg) {
        bool returnCode = true;
        errMsg = null;
        
        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            CSCaseAccess cSCaseAccess = addressBookMaster.CreateCSCaseAccess(sLoginString);
            cSCaseAccess.PopulateFieldLabels = false;

            // The bool from the access object is returned as-is; false here is a valid answer,
            // separate from the method's own false return that signals failure.
            ReturnValue = cSCaseAccess.IsUserNotificationTemplateDefinedForCSCaseAssign();
        }

        catch(MxException exception) {
            returnCode = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }
	
        return returnCode;
    }

    [WebMethod]
    public bool QuotaAccessGetQ1StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        bool returnCode = true;
        errMsg = null;
        
        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            QuotaAccess quotaAccess = addressBookMaster.CreateQuotaAccess(sLoginString);
            quotaAccess.PopulateFieldLabels = false;

            // fiscalYear is passed as an int without range checks, and the start date comes back
            // as a string.
            ReturnValue = quotaAccess.GetQ1StartDate(fiscalYear);
        }

        catch(MxException exception) {
            // Same error mapping as the other methods: ErrorDetail goes to Detail and ErrorMessage
            // goes to Message.
            returnCode = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }
	
        return returnCode;
    }

}
