/*
 * Web method that creates a custom-access object from a login string and sets its culture to the
 * given culture string, reporting the outcome through the returned flag and the errMsg out
 * parameter.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool CustomAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        bool success = true;
        // On success errMsg stays null, so callers can test it alongside the returned flag.
        errMsg = null;
        try
        {
            AddressBookMaster mxABMaster = GetAddressBookMaster();
            Valraria.Data.CustomAccess ca = mxABMaster.CreateCustomAccess(sLoginString);
            ca.PopulateFieldLabels = false;
            ca.SetObjectCulture(sCultureString);
        }
        catch (MxException e)
        {
            // Only MxException is caught here and turned into false plus an ErrorMessage; any
            // other exception propagates out of the web method.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return success;
    }
}
