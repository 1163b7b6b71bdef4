/*
 * Web method that creates a detail field access for the login string and passes its this-quarter
 * start date back through ReturnValue, turning an MxException into a false result with an
 * ErrorMessage.
 */
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.Services;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// This method retrieves the data required.
    /// </summary>
    /// <returns>A boolean to indicate if the method completes successfully.</returns>
    [WebMethod]
    public bool DetailFieldAccessGetThisQuarterStartDate(
    string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool bResult = true;
        errMsg = null;

        try {
            AddressBookMaster abm = GetAddressBookMaster();

            DetailFieldAccess dfa = abm.CreateDetailFieldAccess(sLoginString);
            dfa.PopulateFieldLabels = false;

            ReturnValue = dfa.GetThisQuarterStartDate();
        } catch (MxException ex) {
            // Only MxException is caught; when it is, ReturnValue keeps the value the caller
            // passed in.
            bResult = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bResult;
    }
}
