/*
 * Exposes five web methods that each forward one operation to an access object from Valraria.Data.
 * Every method follows the same path: get the AddressBookMaster, create the specific access object
 * from the caller's login string, turn off field-label population, then make a single call or
 * property set. An MxException becomes an ErrorMessage and a false result. Any other exception is
 * not caught here and propagates to the service runtime.
 */
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool AbEntryAccessSetDefaultStartupViewEmptyList(string sLoginString, out ErrorMessage errMsg)
    {
        // bRet starts true and only the catch block clears it, so a call that completes without an
        // MxException reports success.
        bool bRet = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            AbEntryAccess abEntAccess = abm.CreateAbEntryAccess(sLoginString);
            abEntAccess.PopulateFieldLabels = false;
            abEntAccess.SetDefaultStartupViewEmptyList();
        }
        catch (MxException mx)
        {
            // On failure errMsg carries the exception's detail and message; on success it stays
            // null as set above.
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mx.ErrorDetail;
            errMsg.Message = mx.ErrorMessage;
        }
        return bRet;
    }

    [WebMethod]
    public bool DocumentAccessGetNextQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            DocumentAccess doc = abm.CreateDocumentAccess(sLoginString);
            doc.PopulateFieldLabels = false;
            // ReturnValue is assigned only after GetNextQuarterEndDate returns, so on an
            // MxException the caller's ref value comes back exactly as it was passed in.
            ReturnValue = doc.GetNextQuarterEndDate();
        }
        catch (MxException mx)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mx.ErrorDetail;
            errMsg.Message = mx.ErrorMessage;
        }
        return bRet;
    }

    [WebMethod]
    public bool TaskAccessSetCarryForward(string sLoginString, bool b, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            TaskAccess t = abm.CreateTaskAccess(sLoginString);
            t.PopulateFieldLabels = false;
            // The flag is applied by setting the CarryForward property alone; no separate save
            // call follows here.
            t.CarryForward = b;
        }
        catch (MxException mx)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mx.ErrorDetail;
            errMsg.Message = mx.ErrorMessage;
        }
        return bRet;
    }

    [WebMethod]
    public bool ColumnSetupAccessGetQ3EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            ColumnSetupAccess columnSetupAccess = abm.CreateColumnSetupAccess(sLoginString);
            columnSetupAccess.PopulateFieldLabels = false;
            // fiscalYear is passed through unchanged, and ReturnValue is untouched if GetQ3EndDate
            // throws.
            ReturnValue = columnSetupAccess.GetQ3EndDate(fiscalYear);
        }
        catch (MxException mx)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mx.ErrorDetail;
            errMsg.Message = mx.ErrorMessage;
        }
        return bRet;
    }

    [WebMethod]
    public bool EmailAccessSaveFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            EmailAccess email = abm.CreateEmailAccess(sLoginString);
            email.PopulateFieldLabels = false;
            // The ref parameter is converted to the Valraria.Data type before saving and
            // converted back afterwards, so the caller receives whatever state fysm holds after
            // the save.
            Valraria.Data.FiscalYearStartMonth fysm = startMonth;
            email.SaveFiscalYearStartMonth(fysm);
            // If the save throws an MxException, this line is skipped and startMonth keeps the
            // caller's original value.
            startMonth = fysm;
        }
        catch (MxException mx)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mx.ErrorDetail;
            errMsg.Message = mx.ErrorMessage;
        }
        return bRet;
    }

}
