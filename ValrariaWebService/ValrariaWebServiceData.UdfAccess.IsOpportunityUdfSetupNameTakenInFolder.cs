/*
 * Exposes operations of the Valraria.Data library as SOAP web methods on the partial
 * ValrariaWebServiceData service. Each method forwards one library call and reports the outcome in
 * the same shape. Most methods get the AddressBookMaster from GetAddressBookMaster, create an
 * access object from the caller's login string, switch off PopulateFieldLabels, make one call and
 * put the result in a ref parameter. Library results whose types differ from the service's wire
 * types are copied member by member into new service objects. A completed method returns true with
 * a null errMsg, and returns false with errMsg filled only when MxException is thrown.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;
using System.Resources;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns the current quarter's start date as the string the appointment access produces. If
    /// MxException is thrown before the assignment, ReturnValue keeps the value the caller passed
    /// in, so callers must test the bool result rather than the string.
    /// </summary>
    [WebMethod]
    public bool AppointmentAccessGetThisQuarterStartDate(string sLoginString,ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Success is assumed up front and errMsg is cleared, so only the catch block below can
        // make the result false. A null errMsg therefore means success to the caller.
        bool isSuccessful = true;
        errMsg = null;
        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            AppointmentAccess appointmentaccess = ab.CreateAppointmentAccess(sLoginString);
            // Field labels are switched off on the access object before the read. Every method in
            // this file that creates an access object does the same before its single call.
            appointmentaccess.PopulateFieldLabels = false;
            ReturnValue = appointmentaccess.GetThisQuarterStartDate();
        }
        catch (Valraria.Data.MxException ex)
        {
            // Only MxException is turned into errMsg. Any other exception type escapes the web
            // method and is reported by the ASP.NET web service framework as a SOAP fault rather
            // than through the bool result.
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccessful;
    }
    /// <summary>
    /// Passes a caller-supplied ResourceManager to the AddressBookMaster itself rather than to a
    /// per-login access object, so no login string is taken. There is no ReturnValue, and true
    /// means only that no MxException was thrown.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterSetAlternateExceptionStringsMessagesResourceManager(ResourceManager rm,out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        errMsg = null;
        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            ab.SetAlternateExceptionStringsMessagesResourceManager(rm);
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccessful;
    }
    /// <summary>
    /// Passes the search catalog key through and returns the full search string read for it. On
    /// failure ReturnValue stays as the caller passed it.
    /// </summary>
    [WebMethod]
    public bool SearchCatalogAccessReadFullSearchString(string sLoginString,string sSearchCatalog,ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        errMsg = null;
        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            SearchCatalogAccess searchcatalogaccess = ab.CreateSearchCatalogAccess(sLoginString);
            searchcatalogaccess.PopulateFieldLabels = false;
            ReturnValue = searchcatalogaccess.ReadFullSearchString(sSearchCatalog);
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccessful;
    }
    /// <summary>
    /// Returns the current fiscal month as an int. On MxException ReturnValue keeps the caller's
    /// value, so a zero or stale number does not by itself signal failure.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessGetCurrentFiscalMonth(string sLoginString, ref int ReturnValue,out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        errMsg = null;
        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            AbEntryAccess abentryaccess = ab.CreateAbEntryAccess(sLoginString);
            abentryaccess.PopulateFieldLabels = false;
            ReturnValue = abentryaccess.GetCurrentFiscalMonth();
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccessful;
    }
    /// <summary>
    /// Returns whether max exchange distribution is enabled. If the method returns false, a false
    /// ReturnValue means only that the read failed, not that the feature is off.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessCheckMaxExchangeDistributionEnabled(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        errMsg = null;
        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            AbEntryAccess abentryaccess = ab.CreateAbEntryAccess(sLoginString);
            abentryaccess.PopulateFieldLabels = false;
            ReturnValue = abentryaccess.CheckMaxExchangeDistributionEnabled();
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccessful;
    }
    /// <summary>
    /// Reads a static member of MxSearchString without getting the AddressBookMaster or using any
    /// login. The catch only takes effect if reading that member throws MxException.
    /// </summary>
    [WebMethod]
    public bool MxSearchStringGetDateNextCalendarYearCode(ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        errMsg = null;
        try
        {
            ReturnValue = MxSearchString.DateNextCalendarYearCode;
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccessful;
    }
    /// <summary>
    /// Reads the rights for entityKey and rebuilds them as the service's own EntityRights type.
    /// </summary>
    [WebMethod]
    public bool EntityRightsAccessRead(string sLoginString,string entityKey,ref EntityRights ReturnValue,out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        errMsg = null;
        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            EntityRightsAccess entityrightsaccess = ab.CreateEntityRightsAccess(sLoginString);
            entityrightsaccess.PopulateFieldLabels = false;
            // The library result is held in a local, and only Type, ReadAccessMembers and
            // FullAccessMembers are carried to the new service object. Any other member of the
            // library result does not reach the caller.
            Valraria.Data.EntityRights temp_ReturnValue = entityrightsaccess.Read(entityKey);
            // ReturnValue is replaced by a new object, so any EntityRights the caller passed in is
            // discarded rather than filled in.
            ReturnValue = new EntityRights();
            ReturnValue.Type = temp_ReturnValue.Type;
            ReturnValue.ReadAccessMembers = temp_ReturnValue.ReadAccessMembers;
            ReturnValue.FullAccessMembers = temp_ReturnValue.FullAccessMembers;
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccessful;
    }
    /// <summary>
    /// Converts a sales team key string to its int form through the option access and returns that
    /// int.
    /// </summary>
    [WebMethod]
    public bool OptionAccessSalesTeamKeyToInt(string sLoginString,string sSalesTeamKey,ref int ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        errMsg = null;
        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            OptionAccess optionaccess = ab.CreateOptionAccess(sLoginString);
            optionaccess.PopulateFieldLabels = false;
            ReturnValue = optionaccess.SalesTeamKeyToInt(sSalesTeamKey);
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccessful;
    }
    /// <summary>
    /// Returns the fiscal year start month that the opportunity access reads.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessReadFiscalYearStartMonth(string sLoginString,ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        errMsg = null;
        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            OpportunityAccess opportunityaccess = ab.CreateOpportunityAccess(sLoginString);
            opportunityaccess.PopulateFieldLabels = false;
            Valraria.Data.FiscalYearStartMonth temp_ReturnValue = opportunityaccess.ReadFiscalYearStartMonth();
            ReturnValue = FiscalYearStartMonth.January;
            // The month read from the library overwrites the January placeholder set just above,
            // so on success the caller always receives the library's value.
            ReturnValue = temp_ReturnValue;
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccessful;
    }
    /// <summary>
    /// Returns the second quarter start date for the given fiscalYear. The year is passed through
    /// unchecked, so any range rule is whatever CompanyLibAccess enforces.
    /// </summary>
    [WebMethod]
    public bool CompanyLibAccessGetQ2StartDate(string sLoginString,int fiscalYear,ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        errMsg = null;
        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            CompanyLibAccess companylibaccess = ab.CreateCompanyLibAccess(sLoginString);
            companylibaccess.PopulateFieldLabels = false;
            ReturnValue = companylibaccess.GetQ2StartDate(fiscalYear);
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccessful;
    }
    /// <summary>
    /// Has the same shape as the Q2 method but reads the third quarter start date through a
    /// currency access object, again passing fiscalYear through unchanged.
    /// </summary>
    [WebMethod]
    public bool CurrencyAccessGetQ3StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        errMsg = null;
        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            CurrencyAccess currencyaccess = ab.CreateCurrencyAccess(sLoginString);
            currencyaccess.PopulateFieldLabels = false;
            ReturnValue = currencyaccess.GetQ3StartDate(fiscalYear);
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccessful;
    }
    /// <summary>
    /// Checks whether a sync schedule record exists for the given user id, sync table and parent,
    /// which are passed to RecordExists in that order.
    /// </summary>
    [WebMethod]
    public bool MECISyncScheduleAccessRecordExists(string sLoginString,string sUserId,string sSyncTable,string sParent,ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        errMsg = null;
        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            MECISyncScheduleAccess mecisyncscheduleaccess = ab.CreateMECISyncScheduleAccess(sLoginString);
            mecisyncscheduleaccess.PopulateFieldLabels = false;
            ReturnValue = mecisyncscheduleaccess.RecordExists(sUserId,sSyncTable,sParent);
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccessful;
    }
    /// <summary>
    /// Returns the fourth quarter end date for fiscalYear through the config setting access. On
    /// failure ReturnValue is left as passed.
    /// </summary>
    [WebMethod]
    public bool ConfigSettingAccessGetQ4EndDate(string sLoginString,int fiscalYear,ref string ReturnValue,out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        errMsg = null;
        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            ConfigSettingAccess configsettingaccess = ab.CreateConfigSettingAccess(sLoginString);
            configsettingaccess.PopulateFieldLabels = false;
            ReturnValue = configsettingaccess.GetQ4EndDate(fiscalYear);
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccessful;
    }
    /// <summary>
    /// Asks whether name is already used by an opportunity UDF setup in folderKey. ignoreKey is
    /// passed through unchanged as the third argument.
    /// </summary>
    [WebMethod]
    public bool UdfAccessIsOpportunityUdfSetupNameTakenInFolder(string sLoginString,string folderKey,string name,string ignoreKey,ref bool ReturnValue,out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        errMsg = null;
        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            UdfAccess udfaccess = ab.CreateUdfAccess(sLoginString);
            udfaccess.PopulateFieldLabels = false;
            ReturnValue = udfaccess.IsOpportunityUdfSetupNameTakenInFolder(folderKey,name,ignoreKey);
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccessful;
    }
    /// <summary>
    /// Reads the currency prefix for sCurrencyKey through a task access object and returns it as a
    /// string.
    /// </summary>
    [WebMethod]
    public bool TaskAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey,ref string ReturnValue,out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        errMsg = null;
        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            TaskAccess taskaccess = ab.CreateTaskAccess(sLoginString);
            taskaccess.PopulateFieldLabels = false;
            ReturnValue = taskaccess.ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccessful;
    }
    /// <summary>
    /// Turns logging to note for address book entries on or off according to bEnable. Nothing is
    /// returned beyond the success flag.
    /// </summary>
    [WebMethod]
    public bool UdfAccessEnableLogToNoteForAbEntry(string sLoginString, bool bEnable, out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        errMsg = null;
        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            UdfAccess udfaccess = ab.CreateUdfAccess(sLoginString);
            udfaccess.PopulateFieldLabels = false;
            udfaccess.EnableLogToNoteForAbEntry(bEnable);
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccessful;
    }
    /// <summary>
    /// Returns the next quarter's end date as the string the action plan access produces.
    /// </summary>
    [WebMethod]
    public bool ActionPlanAccessGetNextQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        errMsg = null;
        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            ActionPlanAccess actionplanaccess = ab.CreateActionPlanAccess(sLoginString);
            actionplanaccess.PopulateFieldLabels = false;
            ReturnValue = actionplanaccess.GetNextQuarterEndDate();
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccessful;
    }
    /// <summary>
    /// Returns the Q2 start date for fiscalYear through a user access object, in the same way as
    /// CompanyLibAccessGetQ2StartDate.
    /// </summary>
    [WebMethod]
    public bool UserAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        errMsg = null;
        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            UserAccess useraccess = ab.CreateUserAccess(sLoginString);
            useraccess.PopulateFieldLabels = false;
            ReturnValue = useraccess.GetQ2StartDate(fiscalYear);
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccessful;
    }
    /// <summary>
    /// Returns the Q2 start date for fiscalYear through an email access object. Only the access
    /// type differs from the other Q2 methods.
    /// </summary>
    [WebMethod]
    public bool EmailAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        errMsg = null;
        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            EmailAccess emailaccess = ab.CreateEmailAccess(sLoginString);
            emailaccess.PopulateFieldLabels = false;
            ReturnValue = emailaccess.GetQ2StartDate(fiscalYear);
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccessful;
    }
    /// <summary>
    /// Returns the message body text stored under messageBodyKey through the campaign access.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessReadMessageBodyText(string sLoginString, string messageBodyKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        errMsg = null;
        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            CampaignAccess campaignaccess = ab.CreateCampaignAccess(sLoginString);
            campaignaccess.PopulateFieldLabels = false;
            ReturnValue = campaignaccess.ReadMessageBodyText(messageBodyKey);
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccessful;
    }
    /// <summary>
    /// Saves a coloring rule's search string from a service-side ColoringRuleData, then writes the
    /// saved state back into the caller's RuleData, which is why it is passed by ref. RuleData and
    /// its TextColor, BackColor and Priority members must be non-null. A null one raises
    /// NullReferenceException, which the MxException handler does not catch.
    /// </summary>
    [WebMethod]
    public bool ColoringRuleAccessSaveColoringRuleDataSearchString(string sLoginString, ref ColoringRuleData RuleData, out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        errMsg = null;
        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            ColoringRuleAccess coloringruleaccess = ab.CreateColoringRuleAccess(sLoginString);
            coloringruleaccess.PopulateFieldLabels = false;
            // A new library object is built rather than converting RuleData as a whole, so only
            // the members set below reach the save.
            Valraria.Data.ColoringRuleData temp_RuleData = new Valraria.Data.ColoringRuleData();
            
            // The key is applied only when it is non-null and non-empty. For a null key or a key
            // of "", the library object keeps the key it was constructed with.
            if ((RuleData.Key != null) && (RuleData.Key.Length > 0) )
            {
                temp_RuleData.ResetKey(RuleData.Key);
            }
            // The Modifiable flag tested is the new library object's, not the caller's, so a
            // caller cannot push a value into a field the library marks unmodifiable. When the
            // flag is false, the caller's Value and Tag for that field are ignored.
            if (temp_RuleData.TextColor.Modifiable)
            {
                temp_RuleData.TextColor.Value = RuleData.TextColor.Value;
                temp_RuleData.TextColor.Tag = RuleData.TextColor.Tag;
            }
            if (temp_RuleData.BackColor.Modifiable)
            {
                temp_RuleData.BackColor.Value = RuleData.BackColor.Value;
                temp_RuleData.BackColor.Tag = RuleData.BackColor.Tag;
            }            
             
            // Priority follows the same rule as the two colours: Value and Tag are copied only
            // when the library field is modifiable.
            if (temp_RuleData.Priority.Modifiable)
            {
                temp_RuleData.Priority.Value = RuleData.Priority.Value;
                temp_RuleData.Priority.Tag = RuleData.Priority.Tag;
            }
            // A null OwnerAddressBook is skipped, so the library object's own value stays in place
            // instead of being overwritten with null.
            if (RuleData.OwnerAddressBook != null)
            {
                temp_RuleData.OwnerAddressBook = RuleData.OwnerAddressBook;
            }
            // The save runs on the library object. Whatever state that object holds afterwards is
            // what the copy-back below returns to the caller.
            coloringruleaccess.SaveColoringRuleDataSearchString(temp_RuleData);
            
            // Every metadata member of TextColor is copied back, including Modifiable, the limits,
            // the option list settings and the labels. After the call the caller's field describes
            // the library's field rather than what was sent.
            RuleData.TextColor.Modifiable = temp_RuleData.TextColor.Modifiable;
            RuleData.TextColor.Value = temp_RuleData.TextColor.Value;
            RuleData.TextColor.MaximumValue = temp_RuleData.TextColor.MaximumValue;
            RuleData.TextColor.MinimumValue = temp_RuleData.TextColor.MinimumValue;
            RuleData.TextColor.Key = temp_RuleData.TextColor.Key;
            RuleData.TextColor.OptionListDefined = temp_RuleData.TextColor.OptionListDefined;
            RuleData.TextColor.OptionListExclusive = temp_RuleData.TextColor.OptionListExclusive;
            RuleData.TextColor.Mandatory = temp_RuleData.TextColor.Mandatory;
            RuleData.TextColor.OptionListId = temp_RuleData.TextColor.OptionListId;
            RuleData.TextColor.ResourceId = temp_RuleData.TextColor.ResourceId;
            RuleData.TextColor.FieldLabel = temp_RuleData.TextColor.FieldLabel;
            RuleData.TextColor.FieldName = temp_RuleData.TextColor.FieldName;
            RuleData.TextColor.Tag = temp_RuleData.TextColor.Tag;
           

                // BackColor is copied back member by member in the same way as TextColor, so the
                // caller's BackColor also ends up matching the library's.
                RuleData.BackColor.Modifiable = temp_RuleData.BackColor.Modifiable;
                RuleData.BackColor.Value = temp_RuleData.BackColor.Value;
                RuleData.BackColor.MaximumValue = temp_RuleData.BackColor.MaximumValue;
                RuleData.BackColor.MinimumValue = temp_RuleData.BackColor.MinimumValue;
                RuleData.BackColor.Key = temp_RuleData.BackColor.Key;
                RuleData.BackColor.OptionListDefined = temp_RuleData.BackColor.OptionListDefined;
                RuleData.BackColor.OptionListExclusive = temp_RuleData.BackColor.OptionListExclusive;
                RuleData.BackColor.Mandatory = temp_RuleData.BackColor.Mandatory;
                RuleData.BackColor.OptionListId = temp_RuleData.BackColor.OptionListId;
                RuleData.BackColor.ResourceId = temp_RuleData.BackColor.ResourceId;
                RuleData.BackColor.FieldLabel = temp_RuleData.BackColor.FieldLabel;
                RuleData.BackColor.FieldName = temp_RuleData.BackColor.FieldName;
                RuleData.BackColor.Tag = temp_RuleData.BackColor.Tag;
            

            // Priority is copied back the same way, overwriting all thirteen of the caller's
            // Priority members.
            RuleData.Priority.Modifiable = temp_RuleData.Priority.Modifiable;
            RuleData.Priority.Value = temp_RuleData.Priority.Value;
            RuleData.Priority.MaximumValue = temp_RuleData.Priority.MaximumValue;
            RuleData.Priority.MinimumValue = temp_RuleData.Priority.MinimumValue;
            RuleData.Priority.Key = temp_RuleData.Priority.Key;
            RuleData.Priority.OptionListDefined = temp_RuleData.Priority.OptionListDefined;
            RuleData.Priority.OptionListExclusive = temp_RuleData.Priority.OptionListExclusive;
            RuleData.Priority.Mandatory = temp_RuleData.Priority.Mandatory;
            RuleData.Priority.OptionListId = temp_RuleData.Priority.OptionListId;
            RuleData.Priority.ResourceId = temp_RuleData.Priority.ResourceId;
            RuleData.Priority.FieldLabel = temp_RuleData.Priority.FieldLabel;
            RuleData.Priority.FieldName = temp_RuleData.Priority.FieldName;
            RuleData.Priority.Tag = temp_RuleData.Priority.Tag;
            // OwnerAddressBook and Key come back last. Key holds whatever key the library object
            // has after saving, which need not be the one the caller sent.
            RuleData.OwnerAddressBook = temp_RuleData.OwnerAddressBook;
            RuleData.Key = temp_RuleData.Key;
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
       return isSuccessful;
    }
    /// <summary>
    /// Returns the friendly name the user access reports for the user id sId.
    /// </summary>
    [WebMethod]
    public bool UserAccessGetUsersFriendlyName(string sLoginString, string sId, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        errMsg = null;
        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            UserAccess useraccess = ab.CreateUserAccess(sLoginString);
            useraccess.PopulateFieldLabels = false;
            ReturnValue = useraccess.GetUsersFriendlyName(sId);
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccessful;
    }
    /// <summary>
    /// Returns the next quarter's end date through a campaign account access object.
    /// </summary>
    [WebMethod]
    public bool CampaignAccountAccessGetNextQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        errMsg = null;
        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            CampaignAccountAccess campaignaccountaccess = ab.CreateCampaignAccountAccess(sLoginString);
            campaignaccountaccess.PopulateFieldLabels = false;
            ReturnValue = campaignaccountaccess.GetNextQuarterEndDate();
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccessful;

    }
    /// <summary>
    /// Reads the announcement list and returns it as an array of service Option objects.
    /// </summary>
    [WebMethod]
    public bool DocumentAccessReadAnnouncementList(string sLoginString, ref Option[] ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        errMsg = null;
        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            DocumentAccess documentaccess = ab.CreateDocumentAccess(sLoginString);
            documentaccess.PopulateFieldLabels = false;
            Valraria.Data.OptionList temp_ReturnValue = documentaccess.ReadAnnouncementList();
            // The array is sized to the list's Count, so an empty list gives a zero-length array
            // rather than null.
            ReturnValue = new Option[temp_ReturnValue.Count];
            // Each library option is copied into a new Option member by member, keeping list
            // order, so index i in the array matches index i in the list.
            for (int i = 0; i < temp_ReturnValue.Count; ++i)
            {
                ReturnValue[i] = new Option();
                ReturnValue[i].Tag = temp_ReturnValue[i].Tag;
                ReturnValue[i].Default = temp_ReturnValue[i].Default;
                ReturnValue[i].Inactive = temp_ReturnValue[i].Inactive;
                ReturnValue[i].AlternateSortValue = temp_ReturnValue[i].AlternateSortValue;
                ReturnValue[i].FieldValue = temp_ReturnValue[i].FieldValue;
                ReturnValue[i].DisplayValue = temp_ReturnValue[i].DisplayValue;
                ReturnValue[i].InternalOptionListId = temp_ReturnValue[i].InternalOptionListId;
                ReturnValue[i].OptionListId = temp_ReturnValue[i].OptionListId;
                ReturnValue[i].OwnerAddressBook = temp_ReturnValue[i].OwnerAddressBook;
                ReturnValue[i].Key = temp_ReturnValue[i].Key;
            }
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccessful;

    }
}
