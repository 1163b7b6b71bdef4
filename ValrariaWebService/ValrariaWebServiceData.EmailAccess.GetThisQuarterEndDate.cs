/*
 * Gets a quarter end date string from an email access object created for the caller's login string
 * and returns it through ReturnValue. Success is reported by the bool result; on an MxException,
 * errMsg carries its detail and message.
 */
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    #region EmailAccess ...


    /// <summary>
    /// Returns the date string for the end date of the current quarter.
    /// </summary>
    /// <param name="sLoginString">The login string.</param>
    [System.Web.Services.WebMethod]
    public bool EmailAccessGetThisQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool ret = true;
        errMsg = null;

        try {
            AddressBookMaster masterMarketing = GetAddressBookMaster();

            EmailAccess access = masterMarketing.CreateEmailAccess(sLoginString) as EmailAccess;
            access.PopulateFieldLabels = false;
            // ReturnValue is assigned only after every earlier call succeeds, so a failure leaves
            // the caller's value untouched.
            ReturnValue = access.GetThisQuarterEndDate();
        } catch (MxException ex) {
            // Only MxException is caught here; other exceptions propagate to the caller.
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return ret;
    }
    #endregion
}
