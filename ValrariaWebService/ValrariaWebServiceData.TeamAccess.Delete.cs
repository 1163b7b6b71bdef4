/*
 * Exposes three web methods that each build an access object for the given login from the address
 * book master, turn off field-label population and make one call on it. Each reports success
 * through its Boolean result. An MxException is turned into an ErrorMessage carrying its detail
 * and message, while any other exception passes to the caller.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    // WEB METHODS

    [WebMethod()]
    public Boolean SearchCatalogAccessGetThisQuarterStartDate(String sLoginString, ref String ReturnValue, out ErrorMessage errMsg)
    {
        Boolean bSuccess    = true;
        // errMsg is an out parameter, so it must be assigned on every path; null means no error
        // occurred.
        errMsg = null;
        try
        {
            AddressBookMaster ab                    = GetAddressBookMaster();
            SearchCatalogAccess SearchCatalogAccess = ab.CreateSearchCatalogAccess(sLoginString);
            SearchCatalogAccess.PopulateFieldLabels = false;
            // ReturnValue is a ref parameter assigned only after the call returns, so if
            // GetThisQuarterStartDate throws, the caller keeps the value it passed in.
            ReturnValue                             = SearchCatalogAccess.GetThisQuarterStartDate();
        }

        catch (MxException exception)
        {
            bSuccess            = false;
            // A false result always comes with a filled errMsg, which is how callers tell the
            // failure apart.
            errMsg              = new ErrorMessage();
            errMsg.Detail       = exception.ErrorDetail;
            errMsg.Message      = exception.ErrorMessage;
        }
        return bSuccess;
    }

    [WebMethod()]
    public Boolean TeamAccessDelete(String sLoginString, String teamKey, out ErrorMessage errMsg)
    {
        Boolean bSuccess    = true;
        errMsg = null;
        try
        {
            AddressBookMaster ab            = GetAddressBookMaster();
            TeamAccess TeamAccess          = ab.CreateTeamAccess(sLoginString);
            TeamAccess.PopulateFieldLabels = false;
            // Delete yields no value here, so success means only that no MxException was raised.
            TeamAccess.Delete(teamKey);
        }
        catch (MxException exception)
        {
            bSuccess            = false;
            errMsg              = new ErrorMessage();
            errMsg.Detail       = exception.ErrorDetail;
            errMsg.Message      = exception.ErrorMessage;
        }
        return bSuccess;
    }

    [WebMethod()]
    public Boolean EntityRightsAccessReadCorporateCurrencyKey(String sLoginString, ref String ReturnValue, out ErrorMessage errMsg)
    {
        Boolean bSuccess    = true;
        errMsg              = null;
        try
        {
            AddressBookMaster ab                    = GetAddressBookMaster();
            EntityRightsAccess EntityRightsAccess   = ab.CreateEntityRightsAccess(sLoginString);
            EntityRightsAccess.PopulateFieldLabels  = false;
            // As in the first method, a throw here leaves the caller's ReturnValue unchanged.
            ReturnValue                             = EntityRightsAccess.ReadCorporateCurrencyKey();
        }
        catch (MxException exception)
        {
            bSuccess            = false;
            errMsg              = new ErrorMessage();
            errMsg.Detail       = exception.ErrorDetail;
            errMsg.Message      = exception.ErrorMessage;
        }
        return bSuccess;
    }

}
