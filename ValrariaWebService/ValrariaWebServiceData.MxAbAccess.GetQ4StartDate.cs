/*
 * Two web methods return a fiscal year's fourth-quarter start or end date as a string through the
 * ref parameter. Each catches only MxException, then returns false and copies that exception's
 * detail and message into errMsg.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    [WebMethod]
    public bool MxAbAccessGetQ4StartDate(int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        // The out parameter must be assigned on every path, so success leaves it null.
        errMsg = null;
        try
        {
            MxAbAccess oMxAbAccess = null;
            oMxAbAccess = new MxAbAccess();
            oMxAbAccess.PopulateFieldLabels = false; 
            ReturnValue = oMxAbAccess.GetQ4StartDate(fiscalYear);
        }
        catch (MxException mxEx)
        {
            // ReturnValue keeps whatever the caller passed in, because it is a ref parameter.
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return bRetVal;
    }

    [WebMethod]
    public bool TeamAccessGetQ4EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster oMaster = GetAddressBookMaster();
            // Unlike the start-date method, the access object comes from the login string.
            TeamAccess oAccess = oMaster.CreateTeamAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;
            ReturnValue = oAccess.GetQ4EndDate(fiscalYear);
        }
        catch (MxException mxEx)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return bRetVal;
    }
}
