/*
 * Two web methods each get an address book master, create an access object for the caller's login
 * string, turn off field label population, and return one value through the ref parameter. The
 * bool result reports success, and a caught MxException becomes an ErrorMessage instead, leaving
 * the ref value as the caller passed it.
 */
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    [WebMethod]
    public bool ColoringRuleAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        // The out parameter must be set on every path, so it starts null; null means no error.
        errMsg = null;

        try
        {
            AddressBookMaster master = this.GetAddressBookMaster();
            ColoringRuleAccess access = master.CreateColoringRuleAccess(sLoginString);
            ((MxAccess)access).PopulateFieldLabels = false;
            ReturnValue = ((MxAccess)access).GetLoggedInUserKey();
        }
        catch (MxException mxEx)
        {
            // Only MxException is caught here; any other exception leaves the method uncaught.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return result;
    }

    [WebMethod]
    public bool TaskAccessReadTaskCount(string sLoginString, string parentKey, ref int ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        // As above, errMsg stays null unless the catch fills it.
        errMsg = null;

        try
        {
            AddressBookMaster master = this.GetAddressBookMaster();
            TaskAccess access = master.CreateTaskAccess(sLoginString);
            ((MxAccess)access).PopulateFieldLabels = false;
            ReturnValue = access.ReadTaskCount(parentKey);
        }
        catch (MxException mxEx)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return result;
    }
}
