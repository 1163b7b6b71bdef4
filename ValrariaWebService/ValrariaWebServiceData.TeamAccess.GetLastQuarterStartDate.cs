/*
 * Builds a TeamAccess from the caller's login string and passes back its last quarter start date
 * through the ref parameter, turning an MxException into an ErrorMessage and a false result.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Data.Common;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    [WebMethod]
    public bool TeamAccessGetLastQuarterStartDate(
         string sLoginString, 
         ref string ReturnValue, 
         out ErrorMessage errMsg){

        bool bReturn = true;
        // An out parameter must be assigned on every path, and null here signals success.
        errMsg = null;

        try{
            AddressBookMaster MaxApp = GetAddressBookMaster();
            TeamAccess ta = MaxApp.CreateTeamAccess(sLoginString);
            ta.PopulateFieldLabels = false;
            ReturnValue = ta.GetLastQuarterStartDate();
        }catch(MxException ex){
            // Only MxException is caught, so other exceptions reach the caller, and ReturnValue
            // keeps its incoming value.
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bReturn;
    }
}
