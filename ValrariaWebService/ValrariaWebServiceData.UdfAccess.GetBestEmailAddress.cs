/*
 * Two web methods each log in through the address book master with the caller's login string,
 * switch off field-label population, and make one call, returning true on success. An MxException
 * becomes a false return plus an ErrorMessage carrying its detail and message, and errMsg stays
 * null on success.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod()]
    public bool UdfAccessGetBestEmailAddress(string sLoginString, string sParentKey, bool bCheckAll, bool bInherit, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bReturnValue = true;
        // The out parameter must be set on every path, and null here tells the caller no error
        // occurred.
        errMsg = null;

        try
        {
            //instantiate a addressbookmaster 
            AddressBookMaster abMaster = GetAddressBookMaster();

            //login with the login string
            UdfAccess udf = abMaster.CreateUdfAccess(sLoginString);
            udf.PopulateFieldLabels = false;

            // If this call throws, ReturnValue keeps whatever the caller passed in.
            ReturnValue = udf.GetBestEmailAddress(sParentKey, bCheckAll, bInherit);
        }
        catch (MxException e)
        {
            bReturnValue = false;

            //set out parameters
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return (bReturnValue);
    }

    [WebMethod()]
    public bool OpportunityAccessSaveFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg)
    {
        bool bReturnValue = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            OpportunityAccess access = abMaster.CreateOpportunityAccess(sLoginString);
            access.PopulateFieldLabels = false;

            FiscalYearStartMonth inputMonth = startMonth;
            access.SaveFiscalYearStartMonth(inputMonth);
            // startMonth is reassigned only after the save returns, so a failed save leaves the
            // caller's value unchanged.
            startMonth = inputMonth;
        }
        catch (MxException e)
        {
            // Only MxException is caught; any other exception escapes to the web service runtime.
            bReturnValue = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return (bReturnValue);
    }
}
