/*
 * Each web method here exposes one data-layer call as a SOAP operation, and all of them follow the
 * same pattern. Most get the address book master, create a typed access object from the caller's
 * login string, turn off PopulateFieldLabels, make a single call, and copy the result into a ref
 * parameter. Only Valraria.Data.MxException is caught: it becomes an ErrorMessage and a false
 * return, while any other exception leaves the method. Results that use data-layer types are
 * converted to the service's types, either by a cast or, for territories, by copying every
 * property.
 */
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    
    /// <remarks/>
    [System.Web.Services.WebMethod]
    public bool CompanyLibAccessReadFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg) {
        // Starts as true and only the MxException handler clears it, so the returned bool is the
        // caller's success signal; an exception of any other type is not caught and propagates out
        // of the web method.
        bool success = true;
        // errMsg is an out parameter and must be assigned on every path; setting null first means
        // callers see a null errMsg exactly when the method returns true.
        errMsg = null;
        try {
            // A new access object is created from the caller's login string on each request rather
            // than being kept in a field, so each call works with the login it was given.
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.CompanyLibAccess access = addressBookMaster.CreateCompanyLibAccess(sLoginString);
            // Set right after creation so it is already in force when the read below runs; every
            // access object obtained from the address book master in this class is set the same
            // way before its one call.
            access.PopulateFieldLabels = false;
            Valraria.Data.FiscalYearStartMonth startMonth = access.ReadFiscalYearStartMonth();
            // The explicit cast converts the data-layer FiscalYearStartMonth into the service's
            // type of the same name; because ReturnValue is ref, a throw from the read leaves the
            // caller's original value in place.
            ReturnValue = (FiscalYearStartMonth)startMonth;
        } catch (Valraria.Data.MxException ex) {
            success = false;
            // Only the exception's ErrorDetail and ErrorMessage text are copied into the reply;
            // the exception object itself does not cross the service boundary.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // Callers must check this bool before reading ReturnValue, since on failure ReturnValue
        // was never assigned by this method.
        return success;
    }
    
    /// <remarks/>
    [System.Web.Services.WebMethod]
    public bool GlobalAccessGetModuleVersionString(string sModuleName, ref string ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            // Unlike the other methods, this one takes no login string and constructs GlobalAccess
            // directly instead of going through the address book master, and it does not touch
            // PopulateFieldLabels.
            Valraria.Data.GlobalAccess globalAccess = new Valraria.Data.GlobalAccess();
            // sModuleName is passed through unchecked; what the data layer does with an unknown or
            // null name decides whether an MxException comes back as errMsg.
            ReturnValue = globalAccess.GetModuleVersionString(sModuleName);
        } catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }
    
    /// <remarks/>
    [System.Web.Services.WebMethod]
    public bool EntityRightsAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref string ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.EntityRightsAccess access = addressBookMaster.CreateEntityRightsAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // month arrives as the service's FiscalYearStartMonth and is cast into the data-layer
            // type before the call, the reverse of the conversion in the fiscal-year read above.
            Valraria.Data.FiscalYearStartMonth selectedMonth = (Valraria.Data.FiscalYearStartMonth)month;
            // selectedMonth is passed without the ref keyword, so the call cannot reassign the
            // local variable; only the returned string is the real result.
            ReturnValue = access.GetMonthName(selectedMonth);
            // Casts the local back into month through the reverse conversion, so the ref parameter
            // is written even though the call did not reassign selectedMonth; if GetMonthName
            // throws, this line is skipped and month keeps the caller's value.
            month = (FiscalYearStartMonth)selectedMonth;
        } catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }
    
    /// <remarks/>
    [System.Web.Services.WebMethod]
    public bool CompanyLibAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.CompanyLibAccess access = addressBookMaster.CreateCompanyLibAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // Same CompanyLibAccess route as the fiscal-year read; the string result goes straight
            // into ReturnValue with no conversion.
            ReturnValue = access.GetLoggedInDbServer();
        } catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }
    
    /// <remarks/>
    [System.Web.Services.WebMethod]
    public bool DetailFieldAccessSaveDependencies(string sLoginString, string MasterItemKey, System.Collections.ArrayList DependentItems, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.DetailFieldAccess access = addressBookMaster.CreateDetailFieldAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // MasterItemKey and the DependentItems ArrayList are handed over exactly as received,
            // with no null or content checks; with no result to return, true only means
            // SaveDependencies raised no MxException.
            access.SaveDependencies(MasterItemKey, DependentItems);
        } catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }
    
    /// <remarks/>
    [System.Web.Services.WebMethod]
    public bool CampaignAccessDeleteAutoCampaignTemplate(string sLoginString, string autoCampTemplateKey, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.CampaignAccess access = addressBookMaster.CreateCampaignAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // The template key is passed through unchanged; as with the save above, success is
            // reported solely by the absence of an MxException.
            access.DeleteAutoCampaignTemplate(autoCampTemplateKey);
        } catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }
    
    /// <remarks/>
    [System.Web.Services.WebMethod]
    public bool TerritoryAccessReadList(string sLoginString, string sSearchString, int iMaxRecords, ref Territory[] ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.TerritoryAccess access = addressBookMaster.CreateTerritoryAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // sSearchString and iMaxRecords go to the data layer as given, so any limit or
            // matching rule for them is applied there and not here.
            Valraria.Data.TerritoryList territories = access.ReadList(sSearchString, iMaxRecords);
            // ReturnValue is replaced only after ReadList succeeds, so a failed read leaves the
            // caller's array untouched; an empty list gives a zero-length array rather than null,
            // for example Count 0 skips the loop entirely.
            ReturnValue = new Territory[territories.Count];
            // Index i lines up with the source list position, so with Count 3 the loop runs i = 0,
            // 1, 2 and fills ReturnValue[0] to ReturnValue[2] in the same order as ReadList
            // returned them.
            for (int i = 0; i < territories.Count; i++) {
                var source = territories[i];
                // The copy below writes into target.Name, target.AccountManager and the other
                // field objects without creating them, so it depends on the Territory constructor
                // having created each one first.
                Territory target = new Territory();
                // Stored in the array before its fields are filled; since the array holds the same
                // reference, the assignments that follow still land in ReturnValue[i].
                ReturnValue[i] = target;
                
                // The four text-like fields, Name, AccountManager, AlternateSortValue, Creator and
                // ModifiedBy, each copy the same fifteen properties, covering key rules, character
                // limits, option-list settings and label data, one property at a time.
                target.Name.MustBeUserOrGroupKey = source.Name.MustBeUserOrGroupKey;
                target.Name.MustBeUserKey = source.Name.MustBeUserKey;
                target.Name.MaximumCharacters = source.Name.MaximumCharacters;
                target.Name.MinimumCharacters = source.Name.MinimumCharacters;
                target.Name.Value = source.Name.Value;
                target.Name.Key = source.Name.Key;
                target.Name.OptionListDefined = source.Name.OptionListDefined;
                target.Name.OptionListExclusive = source.Name.OptionListExclusive;
                target.Name.Mandatory = source.Name.Mandatory;
                target.Name.OptionListId = source.Name.OptionListId;
                target.Name.ResourceId = source.Name.ResourceId;
                target.Name.Modifiable = source.Name.Modifiable;
                target.Name.FieldLabel = source.Name.FieldLabel;
                target.Name.FieldName = source.Name.FieldName;
                target.Name.Tag = source.Name.Tag;
                
                target.AccountManager.MustBeUserOrGroupKey = source.AccountManager.MustBeUserOrGroupKey;
                target.AccountManager.MustBeUserKey = source.AccountManager.MustBeUserKey;
                target.AccountManager.MaximumCharacters = source.AccountManager.MaximumCharacters;
                target.AccountManager.MinimumCharacters = source.AccountManager.MinimumCharacters;
                target.AccountManager.Value = source.AccountManager.Value;
                target.AccountManager.Key = source.AccountManager.Key;
                target.AccountManager.OptionListDefined = source.AccountManager.OptionListDefined;
                target.AccountManager.OptionListExclusive = source.AccountManager.OptionListExclusive;
                target.AccountManager.Mandatory = source.AccountManager.Mandatory;
                target.AccountManager.OptionListId = source.AccountManager.OptionListId;
                target.AccountManager.ResourceId = source.AccountManager.ResourceId;
                target.AccountManager.Modifiable = source.AccountManager.Modifiable;
                target.AccountManager.FieldLabel = source.AccountManager.FieldLabel;
                target.AccountManager.FieldName = source.AccountManager.FieldName;
                target.AccountManager.Tag = source.AccountManager.Tag;
                
                target.AlternateSortValue.MustBeUserOrGroupKey = source.AlternateSortValue.MustBeUserOrGroupKey;
                target.AlternateSortValue.MustBeUserKey = source.AlternateSortValue.MustBeUserKey;
                target.AlternateSortValue.MaximumCharacters = source.AlternateSortValue.MaximumCharacters;
                target.AlternateSortValue.MinimumCharacters = source.AlternateSortValue.MinimumCharacters;
                target.AlternateSortValue.Value = source.AlternateSortValue.Value;
                target.AlternateSortValue.Key = source.AlternateSortValue.Key;
                target.AlternateSortValue.OptionListDefined = source.AlternateSortValue.OptionListDefined;
                target.AlternateSortValue.OptionListExclusive = source.AlternateSortValue.OptionListExclusive;
                target.AlternateSortValue.Mandatory = source.AlternateSortValue.Mandatory;
                target.AlternateSortValue.OptionListId = source.AlternateSortValue.OptionListId;
                target.AlternateSortValue.ResourceId = source.AlternateSortValue.ResourceId;
                target.AlternateSortValue.Modifiable = source.AlternateSortValue.Modifiable;
                target.AlternateSortValue.FieldLabel = source.AlternateSortValue.FieldLabel;
                target.AlternateSortValue.FieldName = source.AlternateSortValue.FieldName;
                target.AlternateSortValue.Tag = source.AlternateSortValue.Tag;
                
                target.Creator.MustBeUserOrGroupKey = source.Creator.MustBeUserOrGroupKey;
                target.Creator.MustBeUserKey = source.Creator.MustBeUserKey;
                target.Creator.MaximumCharacters = source.Creator.MaximumCharacters;
                target.Creator.MinimumCharacters = source.Creator.MinimumCharacters;
                target.Creator.Value = source.Creator.Value;
                target.Creator.Key = source.Creator.Key;
                target.Creator.OptionListDefined = source.Creator.OptionListDefined;
                target.Creator.OptionListExclusive = source.Creator.OptionListExclusive;
                target.Creator.Mandatory = source.Creator.Mandatory;
                target.Creator.OptionListId = source.Creator.OptionListId;
                target.Creator.ResourceId = source.Creator.ResourceId;
                target.Creator.Modifiable = source.Creator.Modifiable;
                target.Creator.FieldLabel = source.Creator.FieldLabel;
                target.Creator.FieldName = source.Creator.FieldName;
                target.Creator.Tag = source.Creator.Tag;
                
                // Date fields take a different property set: NullPossible plus separate TimeValue,
                // DateValue and combined Value, then the shared option-list and label properties.
                target.CreationDate.NullPossible = source.CreationDate.NullPossible;
                target.CreationDate.TimeValue = source.CreationDate.TimeValue;
                target.CreationDate.DateValue = source.CreationDate.DateValue;
                target.CreationDate.Value = source.CreationDate.Value;
                // The three patterns are read from static members of Valraria.Data.MxDateTime
                // rather than from the source field, so every date field in every row gets the
                // same patterns regardless of the source values.
                target.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                target.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                target.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                target.CreationDate.Key = source.CreationDate.Key;
                target.CreationDate.OptionListDefined = source.CreationDate.OptionListDefined;
                target.CreationDate.OptionListExclusive = source.CreationDate.OptionListExclusive;
                target.CreationDate.Mandatory = source.CreationDate.Mandatory;
                target.CreationDate.OptionListId = source.CreationDate.OptionListId;
                target.CreationDate.ResourceId = source.CreationDate.ResourceId;
                target.CreationDate.Modifiable = source.CreationDate.Modifiable;
                target.CreationDate.FieldLabel = source.CreationDate.FieldLabel;
                target.CreationDate.FieldName = source.CreationDate.FieldName;
                target.CreationDate.Tag = source.CreationDate.Tag;
                
                target.ModifiedBy.MustBeUserOrGroupKey = source.ModifiedBy.MustBeUserOrGroupKey;
                target.ModifiedBy.MustBeUserKey = source.ModifiedBy.MustBeUserKey;
                target.ModifiedBy.MaximumCharacters = source.ModifiedBy.MaximumCharacters;
                target.ModifiedBy.MinimumCharacters = source.ModifiedBy.MinimumCharacters;
                target.ModifiedBy.Value = source.ModifiedBy.Value;
                target.ModifiedBy.Key = source.ModifiedBy.Key;
                target.ModifiedBy.OptionListDefined = source.ModifiedBy.OptionListDefined;
                target.ModifiedBy.OptionListExclusive = source.ModifiedBy.OptionListExclusive;
                target.ModifiedBy.Mandatory = source.ModifiedBy.Mandatory;
                target.ModifiedBy.OptionListId = source.ModifiedBy.OptionListId;
                target.ModifiedBy.ResourceId = source.ModifiedBy.ResourceId;
                target.ModifiedBy.Modifiable = source.ModifiedBy.Modifiable;
                target.ModifiedBy.FieldLabel = source.ModifiedBy.FieldLabel;
                target.ModifiedBy.FieldName = source.ModifiedBy.FieldName;
                target.ModifiedBy.Tag = source.ModifiedBy.Tag;
                
                target.LastModifyDate.NullPossible = source.LastModifyDate.NullPossible;
                target.LastModifyDate.TimeValue = source.LastModifyDate.TimeValue;
                target.LastModifyDate.DateValue = source.LastModifyDate.DateValue;
                target.LastModifyDate.Value = source.LastModifyDate.Value;
                // Same static pattern assignment as for CreationDate, keeping LastModifyDate
                // formatted consistently with the other date fields.
                target.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                target.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                target.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                target.LastModifyDate.Key = source.LastModifyDate.Key;
                target.LastModifyDate.OptionListDefined = source.LastModifyDate.OptionListDefined;
                target.LastModifyDate.OptionListExclusive = source.LastModifyDate.OptionListExclusive;
                target.LastModifyDate.Mandatory = source.LastModifyDate.Mandatory;
                target.LastModifyDate.OptionListId = source.LastModifyDate.OptionListId;
                target.LastModifyDate.ResourceId = source.LastModifyDate.ResourceId;
                target.LastModifyDate.Modifiable = source.LastModifyDate.Modifiable;
                target.LastModifyDate.FieldLabel = source.LastModifyDate.FieldLabel;
                target.LastModifyDate.FieldName = source.LastModifyDate.FieldName;
                target.LastModifyDate.Tag = source.LastModifyDate.Tag;
                
                target.LastApplyDate.NullPossible = source.LastApplyDate.NullPossible;
                target.LastApplyDate.TimeValue = source.LastApplyDate.TimeValue;
                target.LastApplyDate.DateValue = source.LastApplyDate.DateValue;
                target.LastApplyDate.Value = source.LastApplyDate.Value;
                // LastApplyDate is the third date field and follows the identical copy order,
                // including the static patterns in place of per-row values.
                target.LastApplyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                target.LastApplyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                target.LastApplyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                target.LastApplyDate.Key = source.LastApplyDate.Key;
                target.LastApplyDate.OptionListDefined = source.LastApplyDate.OptionListDefined;
                target.LastApplyDate.OptionListExclusive = source.LastApplyDate.OptionListExclusive;
                target.LastApplyDate.Mandatory = source.LastApplyDate.Mandatory;
                target.LastApplyDate.OptionListId = source.LastApplyDate.OptionListId;
                target.LastApplyDate.ResourceId = source.LastApplyDate.ResourceId;
                target.LastApplyDate.Modifiable = source.LastApplyDate.Modifiable;
                target.LastApplyDate.FieldLabel = source.LastApplyDate.FieldLabel;
                target.LastApplyDate.FieldName = source.LastApplyDate.FieldName;
                target.LastApplyDate.Tag = source.LastApplyDate.Tag;
                
                // CatchAll copies a shorter list: it has no MustBeUser, MustBeUserOrGroupKey or
                // character-limit properties, only value, key, option-list and label data.
                target.CatchAll.Value = source.CatchAll.Value;
                target.CatchAll.Key = source.CatchAll.Key;
                target.CatchAll.OptionListDefined = source.CatchAll.OptionListDefined;
                target.CatchAll.OptionListExclusive = source.CatchAll.OptionListExclusive;
                target.CatchAll.Mandatory = source.CatchAll.Mandatory;
                target.CatchAll.OptionListId = source.CatchAll.OptionListId;
                target.CatchAll.ResourceId = source.CatchAll.ResourceId;
                target.CatchAll.Modifiable = source.CatchAll.Modifiable;
                target.CatchAll.FieldLabel = source.CatchAll.FieldLabel;
                target.CatchAll.FieldName = source.CatchAll.FieldName;
                target.CatchAll.Tag = source.CatchAll.Tag;
                
                // The territory's own OwnerAddressBook and Key are copied last, as plain values
                // rather than field objects.
                target.OwnerAddressBook = source.OwnerAddressBook;
                target.Key = source.Key;
            }
        } catch (Valraria.Data.MxException ex) {
            // A failure here can follow a partly completed copy, since ReturnValue has already
            // been replaced by the new array; callers should ignore ReturnValue whenever false
            // comes back.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }
    
    /// <remarks/>
    [System.Web.Services.WebMethod]
    public bool EmailAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.EmailAccess access = addressBookMaster.CreateEmailAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // The quarter start date comes back as a string straight from the data layer; its
            // format is whatever GetLastQuarterStartDate produces and is not changed here.
            ReturnValue = access.GetLastQuarterStartDate();
        } catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }
    
    /// <remarks/>
    [System.Web.Services.WebMethod]
    public bool AppointmentAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.AppointmentAccess access = addressBookMaster.CreateAppointmentAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // fiscalYear is passed through as an int with no range check, so invalid years are
            // only rejected if the data layer raises an MxException for them.
            ReturnValue = access.GetQ2StartDate(fiscalYear);
        } catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }
    
    /// <remarks/>
    [System.Web.Services.WebMethod]
    public bool NewsItemAccessGetQ1EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.NewsItemAccess access = addressBookMaster.CreateNewsItemAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // Same shape as the Q2 start date call but through NewsItemAccess; the string result
            // is returned unaltered.
            ReturnValue = access.GetQ1EndDate(fiscalYear);
        } catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }
    
    /// <remarks/>
    [System.Web.Services.WebMethod]
    public bool QuotaAccessGetDescription(string sLoginString, string quotaKey, ref string ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.QuotaAccess access = addressBookMaster.CreateQuotaAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // quotaKey is passed through unchanged, and the description string is copied into
            // ReturnValue only if GetDescription returns without throwing.
            ReturnValue = access.GetDescription(quotaKey);
        } catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }
}
