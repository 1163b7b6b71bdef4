/*
 * Web service entry that passes an array of keys to MxSearchString.MakeLIST and returns its string
 * through ReturnValue, reporting MxException failures as false plus an ErrorMessage.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool MxSearchStringMakeLIST(string[] sKeys, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;
        try
        {
        // Because ReturnValue is ref, a thrown MxException leaves the caller's value unchanged.
        ReturnValue = Valraria.Data.MxSearchString.MakeLIST(sKeys);
        }
        catch (Valraria.Data.MxException ex)
        {
            // Only MxException is caught here; other exceptions propagate.
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return ret;
    }
}
