/*
 * Exposes three web methods that share one pattern: get the address book master, create an access
 * object from the login string, turn off field label population, then return one string through
 * the ref parameter. Each method returns true on success. An MxException becomes an ErrorMessage
 * and a false return, while any other exception propagates to the caller.
 */
using System.Web;
using System.Web.Services;

using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    [WebMethod]
    public bool CurrencyAccessGetThisQuarterEndDate(
        string sLoginString,
        ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        bool rtnVal = true;
        // errMsg is an out parameter and must be assigned on every path; null here means success.
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            CurrencyAccess maxAccess = abm.CreateCurrencyAccess(sLoginString);
            // Set before the read so the call runs with field label population off.
            maxAccess.PopulateFieldLabels = false;
            ReturnValue = maxAccess.GetThisQuarterEndDate();
        }
        catch (MxException mxEx)
        {
            // ReturnValue keeps the caller's incoming value, because the failing call threw before
            // the assignment.
            rtnVal = false;
            errMsg = new ErrorMessage();
            // The error's detail and message are copied into separate fields for the caller.
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }

        return rtnVal;
    }


    [WebMethod]
    public bool ColoringRuleAccessGetNextQuarterStartDate(
        string sLoginString,
        ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        bool rtnVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            ColoringRuleAccess maxAccess = abm.CreateColoringRuleAccess(sLoginString);
            maxAccess.PopulateFieldLabels = false;
            ReturnValue = maxAccess.GetNextQuarterStartDate();
        }
        catch (MxException mxEx)
        {
            rtnVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }

        return rtnVal;
    }


    [WebMethod]
    public bool MECISyncScheduleAccessReadCurrencyPrefix(
        string sLoginString,
        string sCurrencyKey,
        ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        bool rtnVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            MECISyncScheduleAccess maxAccess = abm.CreateMECISyncScheduleAccess(sLoginString);
            maxAccess.PopulateFieldLabels = false;
            // sCurrencyKey is passed to the read unchanged, with no check in this method.
            ReturnValue = maxAccess.ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (MxException mxEx)
        {
            rtnVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }

        return rtnVal;
    }
}
