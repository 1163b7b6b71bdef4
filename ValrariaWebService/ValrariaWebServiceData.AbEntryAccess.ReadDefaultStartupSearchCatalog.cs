/*
 * Exposes two address-book operations as web methods sharing one pattern: get the address book
 * master, create an access object for the login string, turn field labels off, run the call and
 * return its result through the ref parameter. An MxException becomes a false return with its
 * message and detail copied into errMsg; success returns true with errMsg null.
 */
using Valraria.Data;

using System.Web;
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region AccessCategory
    #region AbEntryAccess Methods
    [WebMethod]
    public bool AbEntryAccessReadDefaultStartupSearchCatalog(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool blnOperationSuccess = true;
        errMsg = null;
        try
        {
            var mxAbMstr = GetAddressBookMaster();
            var mxAbEntryAccess = mxAbMstr.CreateAbEntryAccess(sLoginString);
            mxAbEntryAccess.PopulateFieldLabels = false;
            // If the read throws, ReturnValue keeps whatever value the caller passed in.
            ReturnValue = mxAbEntryAccess.ReadDefaultStartupSearchCatalog();
        }
        catch (MxException mxEx)
        {
            // Only MxException is caught; any other exception propagates to the caller.
            blnOperationSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return blnOperationSuccess;
    }
    #endregion
    #region TeamAccess Methods
    [WebMethod]
    public bool TeamAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        bool blnOperationSuccess = true;
        errMsg = null;
        try
        {
            var mxAbMstr = GetAddressBookMaster();
            var mxTeamAccess = mxAbMstr.CreateTeamAccess(sLoginString);
            mxTeamAccess.PopulateFieldLabels = false;
            // Currency key, amount and date-time string pass through unparsed and unvalidated
            // here.
            ReturnValue = mxTeamAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (MxException mxEx)
        {
            blnOperationSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return blnOperationSuccess;
    }
    #endregion
    #endregion
}
