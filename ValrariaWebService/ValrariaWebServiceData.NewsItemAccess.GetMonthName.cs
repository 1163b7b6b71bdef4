/*
 * Exposes a web method that builds a news-item access object from the login string and returns the
 * name of the given fiscal-year start month through the ref ReturnValue. An MxException becomes an
 * ErrorMessage and a false result.
 */
using System.Web;
using System.Web.Services;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool NewsItemAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // default to success.
        bool returnValue = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
            Valraria.Data.NewsItemAccess NewsItemAccessObj = addressBookMaster.CreateNewsItemAccess(sLoginString);
            NewsItemAccessObj.PopulateFieldLabels = false;

            Valraria.Data.FiscalYearStartMonth monthLocal = month;
            ReturnValue = NewsItemAccessObj.GetMonthName(monthLocal);
            // The local is copied back so the ref parameter round-trips to the caller.
            month = monthLocal;
        }
        catch (Valraria.Data.MxException ex)
        {
            // Only MxException is caught here, and any other exception propagates out of the
            // method.
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return returnValue;
    }

}
