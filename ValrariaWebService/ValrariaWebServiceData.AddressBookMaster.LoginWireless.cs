/*
 * Exposes three web methods that each fetch an AddressBookMaster through GetAddressBookMaster,
 * make one call, and pass its string result back through the ref ReturnValue parameter. Two of
 * them first create an access object from the caller's login string, while the login method passes
 * the user id and password straight through. Each returns true with errMsg null on success. An
 * MxException becomes an ErrorMessage and a false result, and other exceptions propagate to the
 * caller.
 */
using System;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public Boolean CustomizationAccessReadCurrencyPrefix(String sLoginString, String sCurrencyKey, ref String ReturnValue, out ErrorMessage errMsg)
    {
        Boolean blnRes = true;
        // The out parameter must be assigned on every path, and null here means no error.
        errMsg = null;
        try
        {
            AddressBookMaster abmObj = this.GetAddressBookMaster();
            CustomizationAccess caObj = abmObj.CreateCustomizationAccess(sLoginString);
            caObj.PopulateFieldLabels = false;
            // Because ReturnValue is ref, it keeps whatever the caller sent if the call throws
            // before this assignment.
            ReturnValue = caObj.ReadCurrencyPrefix(sCurrencyKey);

        }
        catch (MxException ex)
        {
            blnRes = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;

        }
        return blnRes;

    }
    
    [WebMethod]
    public Boolean NewsItemAccessGetQ4EndDate(String sLoginString, Int32 fiscalYear, ref String ReturnValue, out ErrorMessage errMsg)
    {
        Boolean blnRes = true;
        errMsg = null;
        try
        {
            AddressBookMaster abmObj = this.GetAddressBookMaster();
            NewsItemAccess niaObj = abmObj.CreateNewsItemAccess(sLoginString);
            niaObj.PopulateFieldLabels = false;
            ReturnValue = niaObj.GetQ4EndDate(fiscalYear);

        }
        catch (MxException ex)
        {
            blnRes = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;

        }
        return blnRes;

    }

    [WebMethod]
    public Boolean AddressBookMasterLoginWireless(String sUserId, String sPassword, ref String ReturnValue, out ErrorMessage errMsg)
    {
        Boolean blnRes = true;
        errMsg = null;
        try
        {
            AddressBookMaster abmObj = this.GetAddressBookMaster();
            // No login string is needed here because the credentials themselves are passed.
            ReturnValue = abmObj.LoginWireless(sUserId, sPassword);

        }
        catch (MxException ex)
        {
            blnRes = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;

        }
        return blnRes;

    }
}
