/*
 * Exposes four data operations as web methods. Each one gets an address book master, uses the
 * caller's login string to create an access object, turns off PopulateFieldLabels on it, and
 * forwards its remaining arguments to the matching method on that object. Values come back through
 * ref parameters, and the bool return reports success. Only MxException is caught: it makes the
 * method return false and fills errMsg with the exception's detail and message. Any other
 * exception propagates to the caller.
 */
using System.Web.Services;
using System;
using Valraria;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool ConfigSettingAccessGetMyWorkDayShowDashboards(string sLoginString, string sUserKey, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        // An out parameter must be assigned on every path, so errMsg starts as null and stays null
        // when the call succeeds.
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster thisAddressBookMaster = GetAddressBookMaster();
            ConfigSettingAccess thisConfigSettingAccess = thisAddressBookMaster.CreateConfigSettingAccess(sLoginString);
            thisConfigSettingAccess.PopulateFieldLabels = false;
            // ReturnValue is assigned only if the call returns normally; after an MxException the
            // caller keeps whatever value it passed in.
            ReturnValue = thisConfigSettingAccess.GetMyWorkDayShowDashboards(sUserKey);
        }
        catch (Valraria.Data.MxException ex)
        {
            // Callers should check the bool result before trusting ReturnValue, since a failure
            // leaves it unchanged.
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bResult;
    }

    [WebMethod]
    public bool FavoriteListAccessGetQ1EndDate(string sLoginString, int fiscalYear, ref System.String ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster thisAddressBookMaster = GetAddressBookMaster();
            FavoriteListAccess thisFavoriteListAccess = thisAddressBookMaster.CreateFavoriteListAccess(sLoginString);
            thisFavoriteListAccess.PopulateFieldLabels = false;
            // fiscalYear is passed through unchanged, so any range checking happens inside
            // GetQ1EndDate.
            ReturnValue = thisFavoriteListAccess.GetQ1EndDate(fiscalYear);
        }
        catch (Valraria.Data.MxException ex)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bResult;
    }

    [WebMethod]
    public bool ArticleAccessReadCorporateCurrencyKey(string sLoginString, ref System.String ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster thisAddressBookMaster = GetAddressBookMaster();
            ArticleAccess thisArticleAccess = thisAddressBookMaster.CreateArticleAccess(sLoginString);
            thisArticleAccess.PopulateFieldLabels = false;
            ReturnValue = thisArticleAccess.ReadCorporateCurrencyKey();
        }
        catch (Valraria.Data.MxException ex)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bResult;
    }

    [WebMethod]
    public bool AppointmentAccessDelete(string sLoginString, System.String sKey, System.Boolean bForAllGroup, System.Boolean bForAllRecurring, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster thisAddressBookMaster = GetAddressBookMaster();
            AppointmentAccess thisAppointmentAccess = thisAddressBookMaster.CreateAppointmentAccess(sLoginString);
            thisAppointmentAccess.PopulateFieldLabels = false;
            // Delete returns nothing, so this method reports only success or the caught error.
            thisAppointmentAccess.Delete(sKey, bForAllGroup, bForAllRecurring);
        }
        catch (Valraria.Data.MxException ex)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bResult;
    }
}
