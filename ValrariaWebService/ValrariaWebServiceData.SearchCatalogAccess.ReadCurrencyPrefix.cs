/*
 * Exposes three web methods that each get the address book master, create an access object for the
 * login string, turn off field label population and call one read through the object's MxAccess
 * view. Each one returns true, with the result in ReturnValue and errMsg null. When an MxException
 * is thrown, it returns false, with errMsg filled from the exception's detail and message.
 */
using Valraria.Data;
using System.Web;
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool SearchCatalogAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster ab = GetAddressBookMaster();
            SearchCatalogAccess searchCatalogAccess = ab.CreateSearchCatalogAccess(sLoginString);
            searchCatalogAccess.PopulateFieldLabels = false;
            // If the read throws, this assignment never runs, so ReturnValue keeps the value the
            // caller passed in.
            ReturnValue = (searchCatalogAccess as MxAccess).ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (Valraria.Data.MxException exception)
        {
            // Only MxException is caught; any other exception type propagates out of the web
            // method.
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }
        return retVal;
    }

    [WebMethod]
    public bool AbEntryAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster ab = GetAddressBookMaster();
            AbEntryAccess abEntryAccess = ab.CreateAbEntryAccess(sLoginString);
            abEntryAccess.PopulateFieldLabels = false;
            // Same pattern as the currency read, with fiscalYear passed unchanged to the quarter
            // lookup.
            ReturnValue = (abEntryAccess as MxAccess).GetQ2StartDate(fiscalYear);
        }
        catch (Valraria.Data.MxException exception)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }
        return retVal;
    }

    [WebMethod]
    public bool TaskAccessGetQ3StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster ab = GetAddressBookMaster();
            TaskAccess taskAccess = ab.CreateTaskAccess(sLoginString);
            taskAccess.PopulateFieldLabels = false;
            // The result is stored only if GetQ3StartDate returns without throwing.
            ReturnValue = (taskAccess as MxAccess).GetQ3StartDate(fiscalYear);
        }
        catch (Valraria.Data.MxException exception)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }
        return retVal;
    }
}
