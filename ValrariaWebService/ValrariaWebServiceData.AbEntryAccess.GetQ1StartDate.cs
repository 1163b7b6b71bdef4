/*
 * Two web methods each get the address book master, create an access object bound to the caller's
 * login string with field-label population off, make one read and return its result through a ref
 * parameter. They return true on success; an MxException becomes an ErrorMessage holding its
 * detail and message, and false is returned.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    
#region Web methods – AbEntryAccess

    [WebMethod]
    public bool AbEntryAccessGetQ1StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        // An out parameter must be set on every path; null here means no error.
        errMsg = null;
        try
        {
            AddressBookMaster oAbMaster = GetAddressBookMaster();
            AbEntryAccess objAccess = oAbMaster.CreateAbEntryAccess(sLoginString);
            objAccess.PopulateFieldLabels = false;

            // If this read throws, ReturnValue keeps the value the caller passed in.
            ReturnValue = objAccess.GetQ1StartDate(fiscalYear);
        }
        catch (MxException e)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bSuccess;
    }

    #endregion

#region Web methods – RightAccess

    [WebMethod]
    public bool RightAccessReadFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster oAbMaster = GetAddressBookMaster();
            RightAccess access = oAbMaster.CreateRightAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // The read happens before ReturnValue is touched, so a failure leaves it unchanged.
            FiscalYearStartMonth readValue = access.ReadFiscalYearStartMonth();
            ReturnValue = FiscalYearStartMonth.January;
            ReturnValue = readValue;
        }
        catch (MxException e)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bSuccess;
    }

    #endregion
}
