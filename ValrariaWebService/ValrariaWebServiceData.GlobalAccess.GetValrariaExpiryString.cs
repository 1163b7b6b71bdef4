/*
 * Exposes the expiry string from a new GlobalAccess object as a web method, with a success flag as
 * the return value and failure details in an out error message.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    [WebMethod]
    public bool GlobalAccessGetValrariaExpiryString(ref string ReturnValue, out ErrorMessage errMsg) {

        bool Result = true;
        // Null signals no error; the out parameter must be assigned on every path.
        errMsg = null;

        try {
            GlobalAccess cGlobal = null;
            cGlobal = new GlobalAccess();
            ReturnValue = cGlobal.GetValrariaExpiryString();
        } catch (MxException err) {
            // Only MxException is handled here; ReturnValue keeps its incoming value because the
            // assignment never ran.
            Result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }

        return Result;
    }

}
