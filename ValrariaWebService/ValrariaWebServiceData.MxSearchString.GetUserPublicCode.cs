using System.Web;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// Valraria Web Services (Data)
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService  {
    ///--------------------------------------------------------------------------------
    /// <summary>Get user public code from MxSearchString
    /// </summary>
    /// <param name="ReturnValue">public code of the user (Ref)</param>
    /// <param name="errMsg">error from Valraria Data Layer</param>
    /// <returns>Success</returns>
    [WebMethod]
    public bool MxSearchStringGetUserPublicCode(ref string ReturnValue, out ErrorMessage errMsg) {
        bool Success = true;
        // errMsg stays null on success.
        errMsg = null;
        try {
            // On an MxException ReturnValue keeps whatever the caller passed in, since it is a ref
            // parameter and is only assigned on success.
            ReturnValue = MxSearchString.UserPublicCode;
        } catch (MxException exc) {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }
        return Success;
    }

}
