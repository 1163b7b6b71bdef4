/*
 * Exposes three web methods that each get an access object from the address book master using the
 * caller's login string, turn off field labels, and forward the call. The result comes back
 * through a ref parameter. Each method returns true on success. An MxException is turned into an
 * ErrorMessage and makes the method return false, while other exceptions propagate to the caller.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Configuration;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData:
    WebService
{
    [WebMethod]
    public bool AbEntryAccessConvertContactToIndividual(string sLoginString, string contactEntryKey, bool usingAddress, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // retVal starts true, and only the catch block clears it.
        bool retVal = true;
        // errMsg is an out parameter, so it must be assigned on every path, and null means
        // success.
        errMsg = null;
        try
        {
            AddressBookMaster obj = GetAddressBookMaster();
            AbEntryAccess acc = obj.CreateAbEntryAccess(sLoginString);
            acc.PopulateFieldLabels = false;
            ReturnValue = acc.ConvertContactToIndividual(contactEntryKey, usingAddress);
        }
        catch(MxException e)
        {
            // When the call throws, ReturnValue is never assigned, so the caller's ref value comes
            // back unchanged.
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return retVal;
    }

    [WebMethod]
    public bool CompanyLibAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster obj = GetAddressBookMaster();
            CompanyLibAccess acc = obj.CreateCompanyLibAccess(sLoginString);
            acc.PopulateFieldLabels = false;
            // sEffectiveDateTime goes through as an unparsed string, so any date parsing happens
            // inside CalculateCorporateCurrencyEquivalent.
            ReturnValue = acc.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch(MxException e)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return retVal;
    }

    [WebMethod]
    public bool FavoriteListAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster obj = GetAddressBookMaster();
            FavoriteListAccess acc = obj.CreateFavoriteListAccess(sLoginString);
            acc.PopulateFieldLabels = false;
            Valraria.Data.FiscalYearStartMonth monthTmp = month;
            ReturnValue = acc.GetMonthName(monthTmp);
            // GetMonthName gets the local by value, so this write-back hands the same month back
            // to the caller.
            month = monthTmp;
        }
        catch(MxException e)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return retVal;
    }
}
