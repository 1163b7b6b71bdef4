/*
 * Exposes five SOAP web methods that each take an AddressBookMaster, ask it for an access object
 * bound to the caller's login string, turn off field-label population, and forward one call to the
 * data library. Where a call yields data, it reaches the client through a ref parameter, and the
 * bool return reports success. An MxException is turned into an ErrorMessage out parameter
 * carrying its detail and message, with false returned. Any other exception is not caught here and
 * propagates to the web-service runtime.
 */
using System.Web;
using System.Web.Services;

using Valraria.Data;

/// <summary>
/// This Webservice contains methods which can be exposed for use by the client applications
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{


    [WebMethod()]
    public bool SearchCatalogAccessGetLastQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ReturnBool = default(bool);
        // As an out parameter, errMsg must be set on every path, and null on success tells the
        // client there is no error.
        errMsg = null;

        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            SearchCatalogAccess oSearchCatalogAccess = oAddressBookMaster.CreateSearchCatalogAccess(sLoginString);
            oSearchCatalogAccess.PopulateFieldLabels = false;

            // The incoming ReturnValue is ignored and overwritten. If the call throws, the client
            // gets back whatever value it sent.
            ReturnValue = oSearchCatalogAccess.GetLastQuarterEndDate();
            ReturnBool = true;
        }

        catch (MxException ex)
        {
            // Only MxException's ErrorDetail and ErrorMessage are copied into the ErrorMessage
            // that goes back to the client.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;

            return false;
        }

        return ReturnBool;
    }


    [WebMethod()]
    public bool SearchCatalogAccessReadSearchCatalogKey(string sLoginString, string searchCatalogAlternateID, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ReturnBool = default(bool);
        errMsg = null;

        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            SearchCatalogAccess oSearchCatalogAccess = oAddressBookMaster.CreateSearchCatalogAccess(sLoginString);
            oSearchCatalogAccess.PopulateFieldLabels = false;

            // The alternate ID is handed to the library unchanged, and the key it reads is
            // returned as a string.
            ReturnValue = oSearchCatalogAccess.ReadSearchCatalogKey(searchCatalogAlternateID);
            ReturnBool = true;
        }

        catch (MxException ex)
        {
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;

            return false;
        }

        return ReturnBool;
    }


    [WebMethod()]
    public bool UserAccessSaveFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg)
    {
        bool ReturnBool = default(bool);
        errMsg = null;

        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            UserAccess oUserAccess = oAddressBookMaster.CreateUserAccess(sLoginString);
            oUserAccess.PopulateFieldLabels = false;

            // The web-service FiscalYearStartMonth type is converted to the Valraria.Data type
            // through an implicit conversion, so the library never sees the SOAP proxy type.
            Valraria.Data.FiscalYearStartMonth dataStartMonth = startMonth;
            oUserAccess.SaveFiscalYearStartMonth(dataStartMonth);

            // This converts back through the opposite implicit conversion, so any values the save
            // sets on the data object reach the client through the ref parameter.
            startMonth = dataStartMonth;

            ReturnBool = true;
        }

        catch (MxException ex)
        {
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;

            return false;
        }

        return ReturnBool;
    }

    [WebMethod()]
    public bool AbEntryAccessUpdateCompetitorsAndPartners(string sLoginString, string sourceKey, string targetKey, out ErrorMessage errMsg)
    {
        bool ReturnBool = default(bool);
        errMsg = null;

        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            AbEntryAccess oAbEntryAccess = oAddressBookMaster.CreateAbEntryAccess(sLoginString);
            oAbEntryAccess.PopulateFieldLabels = false;

            // No value comes back from this call, so the bool alone tells the client the update
            // finished.
            oAbEntryAccess.UpdateCompetitorsAndPartners(sourceKey, targetKey);

            ReturnBool = true;
        }

        catch (MxException ex)
        {
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;

            return false;
        }

        return ReturnBool;
    }


    [WebMethod()]
    public bool CompanyLibAccessGetQ3EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ReturnBool = default(bool);
        errMsg = null;

        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            CompanyLibAccess oCompanyLibAccess = oAddressBookMaster.CreateCompanyLibAccess(sLoginString);
            ((MxAccess)oCompanyLibAccess).PopulateFieldLabels = false;
            // The access object is cast to MxAccess to reach PopulateFieldLabels and GetQ3EndDate.
            // A failed cast would raise InvalidCastException, which the MxException handler does
            // not catch.
            ReturnValue = ((MxAccess)oCompanyLibAccess).GetQ3EndDate(fiscalYear);
            ReturnBool = true;
        }

        catch (MxException ex)
        {
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;

            return false;
        }

        return ReturnBool;
    }
}
