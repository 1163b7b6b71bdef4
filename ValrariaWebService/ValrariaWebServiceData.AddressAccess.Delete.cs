/*
 * Web methods that each wrap one Valraria.Data call behind the same envelope. Each gets an
 * AddressBookMaster, asks it for an access object tied to the caller's login string, turns
 * PopulateFieldLabels off, and makes one data-layer call. Any result is copied into a ref
 * parameter, field by field where the web-service type differs from the data-layer type. An
 * MxException becomes a false return plus an ErrorMessage holding its detail and message. Other
 * exception types are not caught and propagate to the caller.
 */
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using System.Data.SqlClient;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService {

    /// <summary>
    /// Returns true with errMsg null when Delete completes. The bool reflects only whether an
    /// MxException was thrown, not whether a row matching sKey existed.
    /// </summary>
    [WebMethod]
    public bool AddressAccessDelete(string sLoginString, string sKey, out ErrorMessage errMsg) {
        bool bRet = true;
        // errMsg is an out parameter, so it must be assigned on every path; null here is what a
        // caller sees on success.
        errMsg = null;
        try {
            AddressBookMaster ab = GetAddressBookMaster();
            // A new access object is created on every call from sLoginString, so nothing shown
            // here carries state between web requests.
            Valraria.Data.AddressAccess service = ab.CreateAddressAccess(sLoginString);
            // The flag is set before the operation so the call runs with label population off.
            service.PopulateFieldLabels = false;
            service.Delete(sKey);
        } catch(MxException e) {
            // Only this catch clears bRet, so false always comes paired with a non-null errMsg.
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bRet;
    }

    /// <summary>
    /// Converts the caller's rights into a data-layer RightList, creates them under groupKey, then
    /// overwrites rightList position by position with web-service objects built from what
    /// CreateGroupRights left in the list.
    /// </summary>
    [WebMethod]
    public bool GroupAccessCreateGroupRights(string sLoginString, string groupKey, ref Right[] rightList, out ErrorMessage errMsg) {
        bool bRet = true;
        errMsg = null;
        try {
            AddressBookMaster ab = GetAddressBookMaster();
            Valraria.Data.GroupAccess service = ab.CreateGroupAccess(sLoginString);
            service.PopulateFieldLabels = false;
            Valraria.Data.RightList rl = new Valraria.Data.RightList();
            int index;
            foreach(Right right in rightList) {
                index=0;
                // Each incoming entry becomes a data-layer Right of the same subtype, carrying its
                // permission flags or Access and its RightCode, as well as Key and OwnerAddressBook.
                index = rl.Add(NewEngineRight(right));
                // A null or empty Key is skipped, so that right keeps whatever key it holds after
                // construction.
                if(right.Key != null && right.Key.Length > 0)
                    rl[index].ResetKey(right.Key);
                // A null owner is skipped rather than copied, for the same reason.
                if(right.OwnerAddressBook != null)
                    rl[index].OwnerAddressBook = right.OwnerAddressBook;
            }
            service.CreateGroupRights(groupKey, rl);
            // Results are matched to inputs by index: rl[count] is written back to
            // rightList[count].
            for(int count=0; count<rl.Count; count++) {
                // A null entry in rl produces a null in the caller's array rather than an empty
                // Right.
                if(rl[count] == null)
                    rightList[count] = null;
                else if(rl[count].GetType() == typeof(Valraria.Data.SecurityPermissions)) {
                    // A fresh object replaces the caller's entry rather than updating it. The four
                    // permission flags, RightCode, owner and key are copied. For example, a
                    // SecurityPermissions sent with an empty Key comes back as a new
                    // SecurityPermissions carrying whatever Key rl[count] holds after the create.
                    rightList[count] = new SecurityPermissions();
                    (rightList[count] as SecurityPermissions).Delete = (rl[count] as Valraria.Data.SecurityPermissions).Delete;
                    (rightList[count] as SecurityPermissions).Modify = (rl[count] as Valraria.Data.SecurityPermissions).Modify;
                    (rightList[count] as SecurityPermissions).Insert = (rl[count] as Valraria.Data.SecurityPermissions).Insert;
                    (rightList[count] as SecurityPermissions).Read = (rl[count] as Valraria.Data.SecurityPermissions).Read;
                    (rightList[count] as SecurityPermissions).RightCode = (rl[count] as Valraria.Data.SecurityPermissions).RightCode;
                    (rightList[count] as SecurityPermissions).OwnerAddressBook = (rl[count] as Valraria.Data.SecurityPermissions).OwnerAddressBook;
                    (rightList[count] as SecurityPermissions).Key = (rl[count] as Valraria.Data.SecurityPermissions).Key;
                } else if(rl[count].GetType() == typeof(Valraria.Data.SecurityPrinting)) {
                    // Printing, role and privilege rights carry a single Access value instead of
                    // separate flags, plus RightCode, owner and key.
                    rightList[count] = new SecurityPrinting();
                    (rightList[count] as SecurityPrinting).Access = (rl[count] as Valraria.Data.SecurityPrinting).Access;
                    (rightList[count] as SecurityPrinting).RightCode = (rl[count] as Valraria.Data.SecurityPrinting).RightCode;
                    (rightList[count] as SecurityPrinting).OwnerAddressBook = (rl[count] as Valraria.Data.SecurityPrinting).OwnerAddressBook;
                    (rightList[count] as SecurityPrinting).Key = (rl[count] as Valraria.Data.SecurityPrinting).Key;
                } else if(rl[count].GetType() == typeof(Valraria.Data.SecurityRole)) {
                    rightList[count] = new SecurityRole();
                    (rightList[count] as SecurityRole).Access = (rl[count] as Valraria.Data.SecurityRole).Access;
                    (rightList[count] as SecurityRole).RightCode = (rl[count] as Valraria.Data.SecurityRole).RightCode;
                    (rightList[count] as SecurityRole).OwnerAddressBook = (rl[count] as Valraria.Data.SecurityRole).OwnerAddressBook;
                    (rightList[count] as SecurityRole).Key = (rl[count] as Valraria.Data.SecurityRole).Key;
                } else if(rl[count].GetType() == typeof(Valraria.Data.SecurityPrivilege)) {
                    rightList[count] = new SecurityPrivilege();
                    (rightList[count] as SecurityPrivilege).Access = (rl[count] as Valraria.Data.SecurityPrivilege).Access;
                    (rightList[count] as SecurityPrivilege).RightCode = (rl[count] as Valraria.Data.SecurityPrivilege).RightCode;
                    (rightList[count] as SecurityPrivilege).OwnerAddressBook = (rl[count] as Valraria.Data.SecurityPrivilege).OwnerAddressBook;
                    (rightList[count] as SecurityPrivilege).Key = (rl[count] as Valraria.Data.SecurityPrivilege).Key;
                } else {
                    // The fallback copies only OwnerAddressBook and Key; no RightCode or
                    // permission values reach the caller for these entries.
                    rightList[count] = new Right();
                    rightList[count].OwnerAddressBook = rl[count].OwnerAddressBook;
                    rightList[count].Key = rl[count].Key;
                }
            }
        } catch(MxException e) {
            // If the exception is raised partway through the write-back loop, entries already
            // replaced in rightList stay replaced and the rest remain as the caller sent them.
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bRet;
    }

    /// <summary>
    /// The Q3 end date for fiscalYear comes back as a string in ReturnValue, exactly as the data
    /// layer returns it.
    /// </summary>
    [WebMethod]
    public bool GroupAccessGetQ3EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        bool bRet = true;
        errMsg = null;
        try {
            AddressBookMaster ab = GetAddressBookMaster();
            Valraria.Data.GroupAccess service = ab.CreateGroupAccess(sLoginString);
            service.PopulateFieldLabels = false;
            // If GetQ3EndDate throws, the assignment never happens and ReturnValue keeps the
            // caller's value.
            ReturnValue = service.GetQ3EndDate(fiscalYear);
        } catch(MxException e) {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bRet;
    }

    /// <summary>
    /// Takes no period argument; the data layer's GetNextQuarterEndDate chooses the quarter and its
    /// string result is passed through unchanged.
    /// </summary>
    [WebMethod]
    public bool AddressAccessGetNextQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool bRet = true;
        errMsg = null;
        try {
            AddressBookMaster ab = GetAddressBookMaster();
            Valraria.Data.AddressAccess service = ab.CreateAddressAccess(sLoginString);
            service.PopulateFieldLabels = false;
            ReturnValue = service.GetNextQuarterEndDate();
        } catch(MxException e) {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bRet;
    }

    /// <summary>
    /// Round-trips startMonth through SaveFiscalYearStartMonth so the caller gets back the object
    /// as it stands after the save.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessSaveFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg) {
        bool bRet = true;
        errMsg = null;
        try {
            AddressBookMaster ab = GetAddressBookMaster();
            Valraria.Data.CampaignAccess service = ab.CreateCampaignAccess(sLoginString);
            service.PopulateFieldLabels = false;
            // This assignment and the one after the save depend on conversions between the
            // web-service FiscalYearStartMonth and the Valraria.Data type. The write-back passes
            // whatever the save left in refstartMonth back to the caller.
            Valraria.Data.FiscalYearStartMonth refstartMonth = startMonth;
            service.SaveFiscalYearStartMonth(refstartMonth);
            // If the save throws an MxException, this line is skipped and startMonth keeps the
            // value the caller sent.
            startMonth = refstartMonth;
        } catch(MxException e) {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bRet;
    }

    /// <summary>
    /// Passes bModify straight to the data layer and copies each returned option into a new
    /// web-service Option.
    /// </summary>
    [WebMethod]
    public bool OptionAccessGetUsersLoggedInUserCanSeeOrModifyCalendarOf(string sLoginString, bool bModify, ref Option[] ReturnValue, out ErrorMessage errMsg) {
        bool bRet = true;
        errMsg = null;
        try {
            AddressBookMaster ab = GetAddressBookMaster();
            Valraria.Data.OptionAccess service = ab.CreateOptionAccess(sLoginString);
            service.PopulateFieldLabels = false;
            Valraria.Data.OptionList serviceReturnValue = service.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(bModify);
            // The array is sized to Count, so an empty result gives a zero-length array rather
            // than null.
            ReturnValue = new Option[serviceReturnValue.Count];
            for(int count=0; count<serviceReturnValue.Count; count++) {
                // Each Option is copied field by field; a field added to the data-layer Option
                // reaches callers only if it is also copied here.
                ReturnValue[count] = new Option();
                ReturnValue[count].Tag = serviceReturnValue[count].Tag;
                ReturnValue[count].Default = serviceReturnValue[count].Default;
                ReturnValue[count].Inactive = serviceReturnValue[count].Inactive;
                ReturnValue[count].AlternateSortValue = serviceReturnValue[count].AlternateSortValue;
                ReturnValue[count].FieldValue = serviceReturnValue[count].FieldValue;
                ReturnValue[count].DisplayValue = serviceReturnValue[count].DisplayValue;
                ReturnValue[count].InternalOptionListId = serviceReturnValue[count].InternalOptionListId;
                ReturnValue[count].OptionListId = serviceReturnValue[count].OptionListId;
                ReturnValue[count].OwnerAddressBook = serviceReturnValue[count].OwnerAddressBook;
                ReturnValue[count].Key = serviceReturnValue[count].Key;
            }
        } catch(MxException e) {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bRet;
    }

    /// <summary>
    /// Returns the corporate currency key string from NoteAccess in ReturnValue; on an MxException
    /// ReturnValue is left as sent.
    /// </summary>
    [WebMethod]
    public bool NoteAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool bRet = true;
        errMsg = null;
        try {
            AddressBookMaster ab = GetAddressBookMaster();
            Valraria.Data.NoteAccess service = ab.CreateNoteAccess(sLoginString);
            service.PopulateFieldLabels = false;
            ReturnValue = service.ReadCorporateCurrencyKey();
        } catch(MxException e) {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bRet;
    }

    /// <summary>
    /// The Q1 start date for fiscalYear is returned as a string; on an MxException ReturnValue is
    /// left untouched.
    /// </summary>
    [WebMethod]
    public bool EmailAccessGetQ1StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        bool bRet = true;
        errMsg = null;
        try {
            AddressBookMaster ab = GetAddressBookMaster();
            Valraria.Data.EmailAccess service = ab.CreateEmailAccess(sLoginString);
            service.PopulateFieldLabels = false;
            ReturnValue = service.GetQ1StartDate(fiscalYear);
        } catch(MxException e) {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bRet;
    }

    /// <summary>
    /// Same envelope as the Q1 start date, but the Q1 end date comes from CustomAccess.
    /// </summary>
    [WebMethod]
    public bool CustomAccessGetQ1EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        bool bRet = true;
        errMsg = null;
        try {
            AddressBookMaster ab = GetAddressBookMaster();
            Valraria.Data.CustomAccess service = ab.CreateCustomAccess(sLoginString);
            service.PopulateFieldLabels = false;
            ReturnValue = service.GetQ1EndDate(fiscalYear);
        } catch(MxException e) {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bRet;
    }

    /// <summary>
    /// All nine query arguments are forwarded unchanged and in the same order, with no validation
    /// here. The single string result goes into ReturnValue.
    /// </summary>
    [WebMethod]
    public bool QuotaAccessGetSearchMetricValue(string sLoginString, string metricID, string teamTerritoryLeader, string teamTerritoryLeaderID, string dateRange, string function, string primaryField, string groupBy, string sortBy, int sortOrder, ref string ReturnValue, out ErrorMessage errMsg) {
        bool bRet = true;
        errMsg = null;
        try {
            AddressBookMaster ab = GetAddressBookMaster();
            Valraria.Data.QuotaAccess service = ab.CreateQuotaAccess(sLoginString);
            service.PopulateFieldLabels = false;
            ReturnValue = service.GetSearchMetricValue(metricID, teamTerritoryLeader, teamTerritoryLeaderID, dateRange, function, primaryField, groupBy, sortBy, sortOrder);
        } catch(MxException e) {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bRet;
    }

    /// <summary>
    /// The end date of the current quarter comes from ConfigSettingAccess as a string; on an
    /// MxException ReturnValue keeps its incoming value.
    /// </summary>
    [WebMethod]
    public bool ConfigSettingAccessGetThisQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool bRet = true;
        errMsg = null;
        try {
            AddressBookMaster ab = GetAddressBookMaster();
            Valraria.Data.ConfigSettingAccess service = ab.CreateConfigSettingAccess(sLoginString);
            service.PopulateFieldLabels = false;
            ReturnValue = service.GetThisQuarterEndDate();
        } catch(MxException e) {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bRet;
    }
}
