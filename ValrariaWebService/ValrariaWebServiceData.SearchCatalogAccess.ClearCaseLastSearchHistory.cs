/*
 * Exposes single operations of several data-access objects as SOAP web methods that report success
 * as a bool and failure through an ErrorMessage out parameter. Each method gets the
 * AddressBookMaster, asks it for an access object bound to the caller's login string, turns off
 * field-label population, and makes one call. An MxException from any of these steps is turned
 * into a false result with its detail and message copied out. Other exception types are not caught
 * and leave the method.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    //OptionAccess GetLastQuarterStartDate
    [WebMethod]
    public bool OptionAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        // The out parameter has to be assigned on every path that returns, so it starts as null
        // and stays null when the call succeeds.
        errMsg = null;
        try
        {
            AddressBookMaster AddressBookMaster = GetAddressBookMaster();
            OptionAccess OptionAccess = AddressBookMaster.CreateOptionAccess(sLoginString);
            // Field labels are switched off before the call, so the access object is already set
            // up that way when GetLastQuarterStartDate runs.
            OptionAccess.PopulateFieldLabels = false;
            // ReturnValue is assigned only after the call returns, so if it throws, the caller's
            // ref value is left as it was.
            ReturnValue = OptionAccess.GetLastQuarterStartDate();
        }
        catch (MxException me)
        {
            // Only MxException is reported through errMsg; its ErrorDetail and ErrorMessage are
            // copied into a new ErrorMessage.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = me.ErrorDetail;
            errMsg.Message = me.ErrorMessage;
        }
        return bSuccess;
    }

    //ConfigSettingAccess GetQ2EndDate
    [WebMethod]
    public bool ConfigSettingAccessGetQ2EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster AddressBookMaster = GetAddressBookMaster();
            ConfigSettingAccess ConfigSettingAccess = AddressBookMaster.CreateConfigSettingAccess(sLoginString);
            ConfigSettingAccess.PopulateFieldLabels = false;
            // fiscalYear is passed through without a range check here, so any check happens inside
            // GetQ2EndDate.
            ReturnValue = ConfigSettingAccess.GetQ2EndDate(fiscalYear);
        }
        catch (MxException me)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = me.ErrorDetail;
            errMsg.Message = me.ErrorMessage;
        }
        return bSuccess;
    }

    //UdfAccess GetLogNoteForAbEntry
    [WebMethod]
    public bool UdfAccessGetLogNoteForAbEntry(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster AddressBookMaster = GetAddressBookMaster();
            UdfAccess UdfAccess = AddressBookMaster.CreateUdfAccess(sLoginString);
            UdfAccess.PopulateFieldLabels = false;
            // No argument other than the login is sent, so which entry's note comes back depends
            // on the access object created from sLoginString.
            ReturnValue = UdfAccess.GetLogNoteForAbEntry();
        }
        catch (MxException me)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = me.ErrorDetail;
            errMsg.Message = me.ErrorMessage;
        }
        return bSuccess;
    }

    //TeamAccess SaveFiscalYearStartMonth
    [WebMethod]
    public bool TeamAccessSaveFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster AddressBookMaster = GetAddressBookMaster();
            TeamAccess TeamAccess = AddressBookMaster.CreateTeamAccess(sLoginString);
            TeamAccess.PopulateFieldLabels = false;
            // The value is copied to a local, passed to the save, and then assigned back to the
            // ref parameter. If FiscalYearStartMonth is a reference type, changes made inside the
            // save reach the caller; if it is a value type, the caller gets back the value it
            // sent.
            FiscalYearStartMonth tmpVar0 = startMonth;
            TeamAccess.SaveFiscalYearStartMonth(tmpVar0);
            startMonth = tmpVar0;
        }
        catch (MxException me)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = me.ErrorDetail;
            errMsg.Message = me.ErrorMessage;
        }
        return bSuccess;
    }

    //SearchCatalogAccess ClearCaseLastSearchHistory
    [WebMethod]
    public bool SearchCatalogAccessClearCaseLastSearchHistory(string sLoginString, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster AddressBookMaster = GetAddressBookMaster();
            SearchCatalogAccess SearchCatalogAccess = AddressBookMaster.CreateSearchCatalogAccess(sLoginString);
            SearchCatalogAccess.PopulateFieldLabels = false;
            // The clear returns nothing, so the bool result is the caller's only sign that it
            // worked.
            SearchCatalogAccess.ClearCaseLastSearchHistory();
        }
        catch (MxException me)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = me.ErrorDetail;
            errMsg.Message = me.ErrorMessage;
        }
        return bSuccess;
    }

    //SearchCatalogAccess ReadSearchString
    [WebMethod]
    public bool SearchCatalogAccessReadSearchString(string sLoginString, string sSearchCatalog, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster AddressBookMaster = GetAddressBookMaster();
            SearchCatalogAccess SearchCatalogAccess = AddressBookMaster.CreateSearchCatalogAccess(sLoginString);
            SearchCatalogAccess.PopulateFieldLabels = false;
            // sSearchCatalog is sent as given, and the string that comes back is returned through
            // ReturnValue.
            ReturnValue = SearchCatalogAccess.ReadSearchString(sSearchCatalog);
        }
        catch (MxException me)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = me.ErrorDetail;
            errMsg.Message = me.ErrorMessage;
        }
        // The result is true unless an MxException was caught, in which case errMsg is set.
        return bSuccess;
    }
}
