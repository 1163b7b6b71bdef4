/*
 * Exposes four address-book operations as SOAP web methods that report failure through a bool plus
 * an ErrorMessage instead of a fault. Three of them get an AddressBookMaster, create an access
 * object for the caller's login string, turn off field-label population, and then make a single
 * call on it. The fourth reads a value from MxSearchString with no login at all. All four share
 * the same MxException handling pattern.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    [WebMethod]
    public bool FavoriteListAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        bool success = true;
        // errMsg is an out parameter, so it must be assigned on every path; a null value tells the
        // caller there was no error.
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            FavoriteListAccess favoriteListAccess = addressBookMaster.CreateFavoriteListAccess(
                sLoginString);
            favoriteListAccess.PopulateFieldLabels = false;
            favoriteListAccess.SetObjectCulture(sCultureString);
        }
        catch (MxException mxe)
        {
            // Only MxException is turned into an ErrorMessage here. Any other exception escapes to
            // the web service runtime.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return success;
    }
    [WebMethod]
    public bool AbEntryAccessComposeSearchStringForContactList(string sLoginString, string parentKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            AbEntryAccess abEntryAccess = addressBookMaster.CreateAbEntryAccess(
                sLoginString);
            abEntryAccess.PopulateFieldLabels = false;
            // ReturnValue is assigned only if the call returns normally. On an MxException the
            // caller gets back the ref value it sent in.
            ReturnValue = abEntryAccess.ComposeSearchStringForContactList(parentKey);
        }
        catch (MxException mxe)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return success;
    }
    [WebMethod]
    public bool AddressAccessGetQ1StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            AddressAccess addressAccess = addressBookMaster.CreateAddressAccess(
                sLoginString);
            addressAccess.PopulateFieldLabels = false;
            // fiscalYear is passed through unchecked, and the start date comes back as a string.
            ReturnValue = addressAccess.GetQ1StartDate(fiscalYear);
        }
        catch (MxException mxe)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return success;
    }
    [WebMethod]
    public bool MxSearchStringGetDateCurrentCalendarYearCode(ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            // No login string or access object is involved; the code is read directly from
            // MxSearchString.
            ReturnValue = MxSearchString.DateCurrentCalendarYearCode;
        }
        catch (MxException mxe)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return success;
    }
}
