/*
 * Passes bVal to SetShowTreeViewSetting on a DetailFieldAccess built from the login string,
 * returning true on success or false with an error message.
 */
using System.Web;
using System.Web.Services;
using System.Security;
//Valraria specific
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool DetailFieldAccessSetShowTreeViewSetting(string sLoginString, bool bVal, out ErrorMessage errMsg)
    {
        bool result = true;
        // An out parameter must be assigned on every path, so it stays null on success.
        errMsg = null;
        try
        {
            AddressBookMaster addrBookMaster = GetAddressBookMaster();
            DetailFieldAccess access1 = addrBookMaster.CreateDetailFieldAccess(sLoginString);
            access1.PopulateFieldLabels = false;
            access1.SetShowTreeViewSetting(bVal);
        }
        catch (MxException mxExc)
        {
            // Only MxException is turned into a false result; any other exception propagates.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxExc.ErrorDetail;
            errMsg.Message = mxExc.ErrorMessage;
        }

        return result;
    }
}
