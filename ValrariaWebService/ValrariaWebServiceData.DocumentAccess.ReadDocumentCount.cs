/*
 * Exposes three web methods that share one pattern: build an access object for the login string
 * through the address book master, switch off field label population, call one lookup, and hand
 * its result back through a ref parameter. Each returns true when the lookup completes. An
 * MxException is caught and turned into an ErrorMessage, and the method returns false. Other
 * exceptions are not caught.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool DocumentAccessReadDocumentCount(
        string sLoginString,
        string parentKey,
    ref Int32 ReturnValue,
    out ErrorMessage errMsg)
    {
        bool success = true;
        // errMsg is an out parameter, so it must be set before any exit; null is what callers get
        // on success.
        errMsg = null;
        try
        {
            AddressBookMaster AB = GetAddressBookMaster();
            // Create DocumentAccess object
            DocumentAccess LoginObj = AB.CreateDocumentAccess(sLoginString);
            LoginObj.PopulateFieldLabels = false;

            // Call ReadDocumentCount method
            ReturnValue = LoginObj.ReadDocumentCount(parentKey);
        }
        catch (MxException Ex)
        {
            success = false;
            // The ErrorMessage is created only on failure and copies the exception's detail and
            // message text.
            errMsg = new ErrorMessage();  
            errMsg.Detail = Ex.ErrorDetail;
            errMsg.Message = Ex.ErrorMessage;
        }
        return success;
    }

    [WebMethod]
    public bool OpportunityAccessGetQ4StartDate(
        string sLoginString,
        Int32 fiscalYear,
    ref string ReturnValue,
    out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster AB = GetAddressBookMaster();
            // Create OpportunityAccess object
            OpportunityAccess LoginObj = AB.CreateOpportunityAccess(sLoginString);
            LoginObj.PopulateFieldLabels = false;

            // Call GetQ4StartDate method
            ReturnValue = LoginObj.GetQ4StartDate(fiscalYear);
        }
        catch (MxException Ex)
        {
            success = false;
            errMsg = new ErrorMessage();  
            errMsg.Detail = Ex.ErrorDetail;
            errMsg.Message = Ex.ErrorMessage;
        }
        return success;
    }

    [WebMethod]
    public bool MECISyncScheduleAccessGetMonthName(
        string sLoginString,
    ref FiscalYearStartMonth month,
    ref string ReturnValue,
    out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster AB = GetAddressBookMaster();
            // Create MECISyncScheduleAccess object
            MECISyncScheduleAccess LoginObj = AB.CreateMECISyncScheduleAccess(sLoginString);
            LoginObj.PopulateFieldLabels = false;

            // month is copied to a local, passed without ref, and then assigned back, so the
            // caller receives the same month it sent.
            Valraria.Data.FiscalYearStartMonth _month = month;
            ReturnValue = LoginObj.GetMonthName(_month);
            month = _month;
        }
        catch (MxException Ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = Ex.ErrorDetail;
            errMsg.Message = Ex.ErrorMessage;
        }

        // This is false only when the catch block above ran.
        return success;
    }
}
