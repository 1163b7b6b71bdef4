/*
 * Exposes MxSearchString.DateNextWeekCode as a web method that hands the value back through
 * ReturnValue and reports success as a bool, turning an MxException into an ErrorMessage.
 */
using Valraria;
using Valraria.Data;
using System.Web.Security;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    [System.Web.Services.WebMethod]
    public bool MxSearchStringGetDateNextWeekCode(ref string ReturnValue, out ErrorMessage errMsg)
    {
        //initialize variable
        bool bType = true;
        errMsg = null;

        try
        {
            //call coder code method
            ReturnValue = MxSearchString.DateNextWeekCode;
        }
        catch (MxException ex)
        {
            // Only MxException is caught; other exceptions propagate, and on failure ReturnValue
            // keeps whatever the caller passed in.
            bType = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        //return type
        return bType;
    }

}
