/*
 * Forwards each web call to one data-layer access object and reports failure through a bool result
 * plus an error object. Every method follows the same path: it gets the AddressBookMaster, creates
 * an access object bound to the caller's login string, turns off field labels, makes a single call
 * and, where there is one, copies the result into a ref parameter. Only MxException is caught, and
 * any other exception leaves the method.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData
    : System.Web.Services.WebService
{
    [WebMethod]
    public bool ResourceAccessGetQ4StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        // errMsg is an out parameter, so it must be assigned on every path, and null here tells
        // the caller the call succeeded.
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            Valraria.Data.ResourceAccess acc = abm.CreateResourceAccess(sLoginString);

            // Performance Improvement - don't populate field labels
            acc.PopulateFieldLabels = false;

            // If GetQ4StartDate throws, this assignment never runs and ReturnValue keeps whatever
            // value the caller passed in.
            ReturnValue = acc.GetQ4StartDate(fiscalYear);
        }
        catch (MxException ex)
        {
            result = false;

            // Populate errMsg object with error message and detail
            errMsg = new ErrorMessage();
            // Detail and Message are copied from the exception so the caller receives both without
            // needing the exception object.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return result;
    }

    [WebMethod]
    public bool UdfAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            UdfAccess acc = abm.CreateUdfAccess(sLoginString);

            // Performance Improvement - don't populate field labels
            acc.PopulateFieldLabels = false;

            // sEffectiveDateTime is passed on unchanged as a string, and no parsing or validation
            // happens in this method.
            ReturnValue = acc.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (MxException ex)
        {
            result = false;

            // Populate errMsg object with error message and detail
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return result;
    }

    [WebMethod]
    public bool AbEntryAccessGetListFromLastMESession(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            AbEntryAccess acc = abm.CreateAbEntryAccess(sLoginString);

            // Performance Improvement - don't populate field labels
            acc.PopulateFieldLabels = false;

            // As in the other methods, a thrown MxException skips this line, so ReturnValue is
            // left as the caller supplied it.
            ReturnValue = acc.GetListFromLastMESession();
        }
        catch (MxException ex)
        {
            result = false;

            // Populate errMsg object with error message and detail
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return result;
    }

    [WebMethod]
    public bool QuotaAccessGetNextQuarterEndDate(string sLoginString, ref  string ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            QuotaAccess acc = abm.CreateQuotaAccess(sLoginString);

            // Performance Improvement - don't populate field labels
            acc.PopulateFieldLabels = false;

            // Only the login string goes in; the method takes no other argument.
            ReturnValue = acc.GetNextQuarterEndDate();
        }
        catch (MxException ex)
        {
            result = false;

            // Populate errMsg object with error message and detail
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return result;
    }

    /// <summary>
    /// Unlike the others, this method has no ReturnValue, so the bool result is the only sign that
    /// the delete went through.
    /// </summary>
    [WebMethod]
    public bool ColumnSetupAccessDelete(string sLoginString, string sKey, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            ColumnSetupAccess acc = abm.CreateColumnSetupAccess(sLoginString);

            // Performance Improvement - don't populate field labels
            acc.PopulateFieldLabels = false;

            // sKey is passed as it arrives, with no null or empty check in this method.
            acc.Delete(sKey);
        }
        catch (MxException ex)
        {
            result = false;

            // Populate errMsg object with error message and detail
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // result stays true unless the catch block ran.
        return result;
    }
}
