/*
 * Exposes three SOAP web methods that each answer one fiscal-calendar query for the caller
 * identified by a login string. Each method gets the shared AddressBookMaster, creates the access
 * object it needs from the login string, turns off field-label population, and makes one call. The
 * result is returned through a ref parameter, and the bool return value reports success. An
 * MxException is turned into an ErrorMessage and a false status.
 */
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool CompanyLibAccessGetCurrentFiscalMonth(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
    {
        // The status stays true unless the catch runs, and errMsg is null on success.
        bool status = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            CompanyLibAccess cAccess = abMaster.CreateCompanyLibAccess(sLoginString);
            cAccess.PopulateFieldLabels = false;
            // ReturnValue is assigned only when the call succeeds, so on an MxException the caller
            // gets back its own ref value unchanged.
            ReturnValue = cAccess.GetCurrentFiscalMonth();
        }
        catch (MxException ex)
        {
            // Only MxException is caught here; any other exception type reaches the web service
            // runtime.
            status = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return status;
    }

    [WebMethod]
    public bool ColoringRuleAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, 
        ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool status = true;
        errMsg = null;
        
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            ColoringRuleAccess crAccess = abMaster.CreateColoringRuleAccess(sLoginString);
            crAccess.PopulateFieldLabels = false;

            // The ref month is passed through a local copy, which is written back to the caller
            // after GetMonthName returns.
            FiscalYearStartMonth Month = month;
            ReturnValue = crAccess.GetMonthName(Month);
            month = Month;
        }
        catch (MxException ex)
        {
            status = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return status;
    }

    [WebMethod]
    public bool EntityRightsAccessGetQ3StartDate(string sLoginString, int fiscalYear, ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        bool status = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            EntityRightsAccess eAccess = abMaster.CreateEntityRightsAccess(sLoginString);
            eAccess.PopulateFieldLabels = false;

            // fiscalYear is passed on as given, with no range check in this method.
            ReturnValue = eAccess.GetQ3StartDate(fiscalYear);
        }
        catch (MxException ex)
        {
            status = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return status;
    }
}
