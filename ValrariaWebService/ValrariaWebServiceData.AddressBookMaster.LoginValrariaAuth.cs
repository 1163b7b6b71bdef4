using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Login to the specified address book.
    /// </summary>
    /// <param name="sAddressBookKey">the name of the address book to login to</param>
    /// <param name="bAdminAuthentication">set to true if login in as administrator</param>
    /// <param name="ReturnValue">remote token (server name) to be used in any future communications</param>
    /// <returns>true if successful or error message</returns>
    [WebMethod]
    public bool AddressBookMasterLoginValrariaAuth(string sAddressBookKey, bool bAdminAuthentication,
        ref string ReturnValue, out ErrorMessage errMsg) {
        bool bRetVal = true;
        // An out parameter must be assigned on every path, so it starts null; callers see null
        // whenever the login succeeds.
        errMsg = null;

        // Only MxException is caught; any other exception from GetAddressBookMaster or the login
        // propagates to the web service runtime rather than coming back as false with an error
        // message.
        try {
            AddressBookMaster ab = GetAddressBookMaster();
            // On failure ReturnValue keeps whatever value the caller passed in.
            ReturnValue = ab.LoginValrariaAuth(sAddressBookKey, bAdminAuthentication);
        }

        catch (MxException err) {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }

        return bRetVal;
    }
}
