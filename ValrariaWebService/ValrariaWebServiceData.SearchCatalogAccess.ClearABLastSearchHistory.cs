/*
 * Exposes several data-layer operations as web methods on a partial web service class. Every
 * method follows one sequence: it gets the AddressBookMaster, creates an access object bound to
 * the caller's login string, sets PopulateFieldLabels to false, and makes a single call. Results
 * go back through ref parameters, and the bool return reports success. A Valraria.Data.MxException
 * is turned into an ErrorMessage and a false result. Any other exception type is not caught here
 * and leaves the method.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;
using System.Web.Services.Protocols;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
#region "Common to all Access objects
    [WebMethod]
    public bool DocumentAccessGetQ1EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // The result starts as true, and only the MxException handler sets it to false.
        bool bResult = true;
        // An out parameter must be assigned on every path, so on success the caller receives a
        // null errMsg.
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster mas = GetAddressBookMaster();
            Valraria.Data.DocumentAccess d = mas.CreateDocumentAccess(sLoginString);
            d.PopulateFieldLabels = false;
            // ReturnValue is only assigned when the call succeeds, so after an MxException the
            // caller's ref string keeps whatever it held before.
            ReturnValue = d.GetQ1EndDate(fiscalYear);
        }
        catch (Valraria.Data.MxException eMx)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            // Detail and Message are copied from the exception's ErrorDetail and ErrorMessage, so
            // clients see both texts without receiving the exception itself.
            errMsg.Detail = eMx.ErrorDetail;
            errMsg.Message = eMx.ErrorMessage;
        }
        return (bResult);

    }

[WebMethod]
public bool GroupAccessSaveFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster mas = GetAddressBookMaster();
            Valraria.Data.GroupAccess d = mas.CreateGroupAccess(sLoginString);
            d.PopulateFieldLabels = false;
            // The ref argument goes through a local that is passed to SaveFiscalYearStartMonth and
            // then assigned back. The caller's argument therefore holds the local's value once the
            // save returns, but it is left untouched if the save throws.
            Valraria.Data.FiscalYearStartMonth xStartMonth = startMonth;
            d.SaveFiscalYearStartMonth(xStartMonth);
            startMonth = xStartMonth;
        }
        catch (Valraria.Data.MxException eMx)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = eMx.ErrorDetail;
            errMsg.Message = eMx.ErrorMessage;
        }
        return (bResult);

    }

[WebMethod]
public bool SearchCatalogAccessClearABLastSearchHistory(string sLoginString, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster mas = GetAddressBookMaster();
            Valraria.Data.SearchCatalogAccess d = mas.CreateSearchCatalogAccess(sLoginString);
            d.PopulateFieldLabels = false;
            // This operation returns nothing, so the bool result and errMsg are the caller's only
            // signal of whether the history was cleared.
            d.ClearABLastSearchHistory();
        }
        catch (Valraria.Data.MxException eMx)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = eMx.ErrorDetail;
            errMsg.Message = eMx.ErrorMessage;
        }
        return (bResult);

    }

[WebMethod]
public bool TaskAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster mas = GetAddressBookMaster();
            Valraria.Data.TaskAccess d = mas.CreateTaskAccess(sLoginString);
            d.PopulateFieldLabels = false;
            // The server name comes from the access object created for this login string.
            ReturnValue = d.GetLoggedInDbServer();
        }
        catch (Valraria.Data.MxException eMx)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = eMx.ErrorDetail;
            errMsg.Message = eMx.ErrorMessage;
        }
        return (bResult);

    }

[WebMethod]
public bool QuotaAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster mas = GetAddressBookMaster();
            Valraria.Data.QuotaAccess d = mas.CreateQuotaAccess(sLoginString);
            d.PopulateFieldLabels = false;

            // As in the fiscal-year save above, the month is passed back through the ref parameter
            // after GetMonthName, so the call both returns a name and updates month.
            Valraria.Data.FiscalYearStartMonth xMonth = month;
            ReturnValue = d.GetMonthName(xMonth);
            month = xMonth;
        }
        catch (Valraria.Data.MxException eMx)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = eMx.ErrorDetail;
            errMsg.Message = eMx.ErrorMessage;
        }
        return (bResult);

    }

[WebMethod]
public bool EmailAccessGetBestEmailAddress(string sLoginString, string sParentKey, bool bCheckAll, bool bInherit, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster mas = GetAddressBookMaster();
            Valraria.Data.EmailAccess d = mas.CreateEmailAccess(sLoginString);
            d.PopulateFieldLabels = false;
            // sParentKey, bCheckAll and bInherit are passed straight through with no checks here,
            // so empty or null keys are left to GetBestEmailAddress.
            ReturnValue = d.GetBestEmailAddress(sParentKey, bCheckAll, bInherit);
        }
        catch (Valraria.Data.MxException eMx)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = eMx.ErrorDetail;
            errMsg.Message = eMx.ErrorMessage;
        }
        return (bResult);

    }

    #endregion

}
